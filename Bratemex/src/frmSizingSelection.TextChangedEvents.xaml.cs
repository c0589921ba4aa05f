/*
 * Event handlers for the sizing form's service-condition text boxes and its inlet-pressure unit
 * combo box. Every handler does nothing until bIsDataLoaded is true. After that, each one copies
 * the entered text into matching SGlobal.clsGlobalVariables.Sizing fields, chosen by fluid type
 * where a box serves two quantities. Several handlers also cache value and unit pairs in the
 * form's two-column arrays, where column 0 holds the value and column 1 the unit. Once a
 * calculation has run (isCalculatedFlg), edits call SetBtnRecalculate_Txtbox or
 * SetBtnRecalculate_CmbBox, and most handlers set G_bIsDataChanged. The unit combo reads those
 * caches to convert inlet and outlet values into the new unit. Exceptions are caught in each
 * handler and shown through frmMessageBox.
 */
using System;
using System.Data.OleDb;
using System.Windows;
using System.Windows.Controls;
using SGlobal;
using System.Data.SqlClient;
using Microsoft.Win32;




namespace Bratemex
{
    /// <summary>
    /// Interaction logic for frmSizingSelection.xaml
    /// </summary>
    public partial class frmSizingSelection : Window
    {
        #region Combo box and Text box events
        /// <summary>
        /// Changing the text in the Max Critical Pressure/Molecular Wt text box
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtCriticalPressureOrMolecularWt3_TextChanged(object sender, TextChangedEventArgs e)
        { 
            // Any exception raised in the handler body is caught below and shown in an error box,
            // so it never leaves the WPF event.
            try
            {
                // While bIsDataLoaded is false the handler returns without effect, so text set
                // before that point neither updates the globals nor sets G_bIsDataChanged.
                if (this.bIsDataLoaded == true)
                {
                    // A differing value marks the box for recalculation only after a calculation
                    // has been done; before that, edits just update the globals.
                    if (this.isCalculatedFlg == true)
                    {
                        // The Max value change is checked against the stored Max value,
                        // arrcriticalPressureOrMoleculatwt[2, 0], and marks the Max box for
                        // recalculation.
                        if (this.txtCriticalPressureOrMolecularWt3.Text != arrcriticalPressureOrMoleculatwt[2, 0])
                        {
                            // A null cached value means there is no baseline yet, so the first
                            // entry never marks the box. This handler never writes the cache, so
                            // every keystroke is compared with the same stored value.
                            if (arrcriticalPressureOrMoleculatwt[2, 0] != null)
                            {
                                SetBtnRecalculate_Txtbox(this.txtCriticalPressureOrMolecularWt3);
                            }
                        }
                    }
                    // The fluid type decides which global receives the text and blanks the other
                    // one of the pair. For example, Gas with "28.97" sets G_sMolecularWtMax to
                    // "28.97" and G_sCriticalPressureMax to "". For any other fluid type neither
                    // global is touched.
                    if (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == Convert.ToString(clsGlobalVariables.e_FluidType.Liquid))
                    {
                        SGlobal.clsGlobalVariables.Sizing.G_sCriticalPressureMax = txtCriticalPressureOrMolecularWt3.Text;
                        SGlobal.clsGlobalVariables.Sizing.G_sMolecularWtMax = string.Empty;
                    }
                    else if (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == Convert.ToString(clsGlobalVariables.e_FluidType.Gas))
                    {
                        SGlobal.clsGlobalVariables.Sizing.G_sMolecularWtMax = txtCriticalPressureOrMolecularWt3.Text;
                        SGlobal.clsGlobalVariables.Sizing.G_sCriticalPressureMax = "";
                    }

                    // Set on every accepted edit, whatever the fluid type, including when neither
                    // branch above ran.
                    SGlobal.clsGlobalVariables.objclsGlobalVariables.G_bIsDataChanged = true;
                }
            }
            catch (Exception _Err)
            {
                // _Err.ToString() includes the exception type and stack trace in the message text.
                frmMessageBox.ShowMsg(_Err.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }
        /// <summary>
        /// Changing text in the Min Density text box
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtDensity1_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                if (this.bIsDataLoaded == true)
                {
                    if (this.isCalculatedFlg == true)
                    {
                        // Compares against the cached Min density. The cache is overwritten just
                        // below, so after the first edit each keystroke is compared with the
                        // previous text.
                        if (this.txtDensity1.Text != arrDensity[0, 0])
                        {
                            if (arrDensity[0, 0] != null)
                            {
                                SetBtnRecalculate_Txtbox(this.txtDensity1);
                            }
                        }
                    }
                    // Caches the value together with the density unit currently selected. If no
                    // unit is selected, SelectedValue.ToString() throws; the text is then already
                    // cached, but the global below is not set.
                    arrDensity[0, 0] = txtDensity1.Text;
                    arrDensity[0, 1] = cboDensityUOM.SelectedValue.ToString();
                    // The Min density is stored as G_sRelativeDensityMin whatever the fluid type;
                    // the density handlers do not branch on fluid type.
                    SGlobal.clsGlobalVariables.Sizing.G_sRelativeDensityMin = txtDensity1.Text;
                    SGlobal.clsGlobalVariables.objclsGlobalVariables.G_bIsDataChanged = true;
                }
            }
            catch (Exception _Err)
            {
                frmMessageBox.ShowMsg(_Err.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }

        /// <summary>
        /// Changing text in the Norm Density text box
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtDensity2_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                if (this.bIsDataLoaded == true)
                {
                    if (this.isCalculatedFlg == true)
                    {
                        // arrDensity[1, 0] is not written by this handler, so the comparison stays
                        // against whatever value is stored there.
                        if (this.txtDensity2.Text != arrDensity[1, 0])
                        {
                            if (arrDensity[1, 0] != null)
                            {
                                SetBtnRecalculate_Txtbox(this.txtDensity2);
                            }
                        }
                    }
                    // The raw text is stored, including empty or non-numeric input; no parsing
                    // happens here.
                    SGlobal.clsGlobalVariables.Sizing.G_sRelativeDensityNorm = txtDensity2.Text;
                    SGlobal.clsGlobalVariables.objclsGlobalVariables.G_bIsDataChanged = true;
                }
            }
            catch (Exception _Err)
            {
                frmMessageBox.ShowMsg(_Err.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }
        /// <summary>
        /// Changing text in the Max Density text box
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtDensity3_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                if (this.bIsDataLoaded == true)
                {
                    if (this.isCalculatedFlg == true)
                    {
                        // As with Norm, the Max cache arrDensity[2, 0] is only read here, never
                        // updated.
                        if (this.txtDensity3.Text != arrDensity[2, 0])
                        {
                            if (arrDensity[2, 0] != null)
                            {
                                SetBtnRecalculate_Txtbox(this.txtDensity3);
                            }
                        }
                    }
                    // The raw Max density text is copied unparsed into G_sRelativeDensityMax.
                    SGlobal.clsGlobalVariables.Sizing.G_sRelativeDensityMax = txtDensity3.Text;
                    SGlobal.clsGlobalVariables.objclsGlobalVariables.G_bIsDataChanged = true;
                }
            }
            catch (Exception _Err)
            {
                frmMessageBox.ShowMsg(_Err.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }
        /// <summary>
        /// Changing the text in the Min viscosity/ Compressibility Factor(Z) text box
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtAbsoluteViscosityOrZ1_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                if (this.bIsDataLoaded == true)
                {
                    if (this.isCalculatedFlg == true)
                    {
                        // The same comparison against a cached value. The box holds viscosity or
                        // compressibility factor Z, depending on fluid type.
                        if (this.txtAbsoluteViscosityOrZ1.Text != arrViscosityOrCompressZ[0, 0])
                        {
                            if (arrViscosityOrCompressZ[0, 0] != null)
                            {
                                SetBtnRecalculate_Txtbox(this.txtAbsoluteViscosityOrZ1);
                            }
                        }
                    }
                    // Caches the value with the viscosity unit. The cache is refreshed before the
                    // fluid-type branch, so it is updated even when the fluid type matches neither
                    // branch.
                    arrViscosityOrCompressZ[0, 0] = txtAbsoluteViscosityOrZ1.Text;
                    arrViscosityOrCompressZ[0, 1] = cboAbsoluteViscosityUOM.SelectedValue.ToString();
                    // Liquid stores the text as viscosity, and Gas stores it as Z. The other
                    // member of the pair is cleared, so only one of them is ever non-empty after
                    // this handler.
                    if (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == Convert.ToString(clsGlobalVariables.e_FluidType.Liquid))
                    {
                        SGlobal.clsGlobalVariables.Sizing.G_sViscosityMin = txtAbsoluteViscosityOrZ1.Text;
                        SGlobal.clsGlobalVariables.Sizing.G_sCompressZMin = string.Empty;
                    }
                    else if (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == Convert.ToString(clsGlobalVariables.e_FluidType.Gas))
                    {
                        SGlobal.clsGlobalVariables.Sizing.G_sCompressZMin = txtAbsoluteViscosityOrZ1.Text;
                        SGlobal.clsGlobalVariables.Sizing.G_sViscosityMin = string.Empty;
                    }
                }
            }
            catch (Exception _Err)
            {
                frmMessageBox.ShowMsg(_Err.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }
        /// <summary>
        /// Changing the text in the Norm viscosity/ Compressibility Factor(Z) text box
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtAbsoluteViscosityOrZ2_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                if (this.bIsDataLoaded == true)
                {
                    if (this.isCalculatedFlg == true)
                    {
                        // Norm column of the viscosity/Z cache; row 1 of arrViscosityOrCompressZ.
                        if (this.txtAbsoluteViscosityOrZ2.Text != arrViscosityOrCompressZ[1, 0])
                        {
                            if (arrViscosityOrCompressZ[1, 0] != null)
                            {
                                SetBtnRecalculate_Txtbox(this.txtAbsoluteViscosityOrZ2);
                            }
                        }
                    }
                    // The cache is refreshed with the new text, so later changes compare against
                    // it.
                    arrViscosityOrCompressZ[1, 0] = txtAbsoluteViscosityOrZ2.Text;
                    arrViscosityOrCompressZ[1, 1] = cboAbsoluteViscosityUOM.SelectedValue.ToString();
                    // Same Liquid/Gas split as the Min box, writing the Norm globals.
                    if (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == Convert.ToString(clsGlobalVariables.e_FluidType.Liquid))
                    {
                        SGlobal.clsGlobalVariables.Sizing.G_sViscosityNorm = txtAbsoluteViscosityOrZ2.Text;
                        SGlobal.clsGlobalVariables.Sizing.G_sCompressZNorm = string.Empty;
                    }
                    else if (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == Convert.ToString(clsGlobalVariables.e_FluidType.Gas))
                    {
                        SGlobal.clsGlobalVariables.Sizing.G_sCompressZNorm = txtAbsoluteViscosityOrZ2.Text;
                        SGlobal.clsGlobalVariables.Sizing.G_sViscosityNorm = string.Empty;
                    }
                }
            }
            catch (Exception _Err)
            {
                frmMessageBox.ShowMsg(_Err.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }
        /// <summary>
        /// Changing the text in the Max viscosity/ Compressibility Factor(Z) text box
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtAbsoluteViscosityOrZ3_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                if (this.bIsDataLoaded == true)
                {
                    if (this.isCalculatedFlg == true)
                    {
                        // Max column of the viscosity/Z cache; row 2 of arrViscosityOrCompressZ.
                        if (this.txtAbsoluteViscosityOrZ3.Text != arrViscosityOrCompressZ[2, 0])
                        {
                            if (arrViscosityOrCompressZ[2, 0] != null)
                            {
                                SetBtnRecalculate_Txtbox(this.txtAbsoluteViscosityOrZ3);
                            }
                        }
                    }

                    // The cache is written with the new text and the current viscosity unit.
                    arrViscosityOrCompressZ[2, 0] = txtAbsoluteViscosityOrZ3.Text;
                    arrViscosityOrCompressZ[2, 1] = cboAbsoluteViscosityUOM.SelectedValue.ToString();
                    // Liquid writes G_sViscosityMax and Gas writes G_sCompressZMax; the unused one
                    // is set to string.Empty.
                    if (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == Convert.ToString(clsGlobalVariables.e_FluidType.Liquid))
                    {
                        SGlobal.clsGlobalVariables.Sizing.G_sViscosityMax = txtAbsoluteViscosityOrZ3.Text;
                        SGlobal.clsGlobalVariables.Sizing.G_sCompressZMax = string.Empty;
                    }
                    else if (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == Convert.ToString(clsGlobalVariables.e_FluidType.Gas))
                    {
                        SGlobal.clsGlobalVariables.Sizing.G_sCompressZMax = txtAbsoluteViscosityOrZ3.Text;
                        SGlobal.clsGlobalVariables.Sizing.G_sViscosityMax = string.Empty;
                    }
                }
            }
            catch (Exception _Err)
            {
                frmMessageBox.ShowMsg(_Err.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }
        /// <summary>
        /// Handles Max temperature edits. When the Max inlet pressure is filled, it recomputes
        /// temperature-dependent values for column 3 before storing the text and refreshing the
        /// fluid property display.
        /// </summary>
        private void txtTemperature3_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                if (this.bIsDataLoaded == true)
                {
                    // The parsed value is used only as the TryParse target; the text itself is
                    // what gets stored.
                    double dbTemp = 0;
                    // Recalculation needs a Max inlet pressure. With that box empty, only the
                    // global is stored and the display refreshed.
                    if (txtInletPressure3.Text != string.Empty)
                    {
                        // Text containing "(Sat)" marks a saturated condition. It is not parsed as
                        // a number, and isSat is set before OnTemperaturechange runs.
                        if (txtTemperature3.Text.Contains("(Sat)"))
                        {
                            isSat = true;
                            OnTemperaturechange(3);
                            // The fluid id is compared as the string "40". For that id only
                            // OnTemperaturechange runs, and CommonThermodynamicPropCalc is
                            // skipped.
                            if (SGlobal.clsGlobalVariables.Sizing.G_sFluidId != 40.ToString())
                            {
                                CommonThermodynamicPropCalc(3);
                            }
                        }
                        else
                        {
                            isSat = false;
                            // Non-numeric text such as "12a" sets isTempFlg to false and skips
                            // both calculations. This method never sets isTempFlg back to true.
                            if (!double.TryParse(txtTemperature3.Text, out dbTemp))
                            {
                                isTempFlg = false;
                            }
                            else
                            {
                                OnTemperaturechange(3);
                                if (SGlobal.clsGlobalVariables.Sizing.G_sFluidId != 40.ToString())
                                {
                                    CommonThermodynamicPropCalc(3);
                                }
                            }
                        }

                    }
                    // Stored whatever the input, including empty or non-numeric text.
                    SGlobal.clsGlobalVariables.Sizing.G_sTemperatureMax = txtTemperature3.Text;
                    ShowFluidProperties();
                    // Unlike the property boxes, there is no comparison with a cached value here.
                    // Any edit after a calculation marks the box.
                    if (isCalculatedFlg == true)
                    {
                        SetBtnRecalculate_Txtbox(this.txtTemperature3);
                    }
                    SGlobal.clsGlobalVariables.objclsGlobalVariables.G_bIsDataChanged = true;
                                        
                }
            }
            catch (Exception _Err)
            {
                frmMessageBox.ShowMsg(_Err.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }
        /// <summary>
        /// Changing the text in the all Inlet pressure text boxes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtInletPressureBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // The cast runs before the try block. A sender that is not a TextBox throws outside
            // the catch. The three inlet boxes share this handler.
            TextBox tb = (TextBox)sender;
            try
            {
                if (this.bIsDataLoaded == true)
                {
                    // Dispatch is by control Name. A name not listed stores nothing but still
                    // marks recalculation and sets G_bIsDataChanged.
                    switch (tb.Name)
                    {
                        case "txtInletPressure1":
                            SGlobal.clsGlobalVariables.Sizing.G_sInletPressureMin = txtInletPressure1.Text;
                            break;
                        case "txtInletPressure2":
                            SGlobal.clsGlobalVariables.Sizing.G_sInletPressureNorm = txtInletPressure2.Text;
                            break;

                        case "txtInletPressure3":
                            SGlobal.clsGlobalVariables.Sizing.G_sInletPressureMax = txtInletPressure3.Text;
                            break;
                    }
                    // There is no cached-value comparison, so any edit after a calculation marks
                    // the sending box.
                    if (this.isCalculatedFlg == true)
                    {
                        SetBtnRecalculate_Txtbox(tb);
                    }
                    SGlobal.clsGlobalVariables.objclsGlobalVariables.G_bIsDataChanged = true;
                }
            }
            catch (Exception _Err)
            {
                frmMessageBox.ShowMsg(_Err.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }
        /// <summary>
        /// Changing the text in the all Flow rate text boxes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtFlowrateBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // The sender cast happens outside the try block; the three flow-rate boxes share this
            // handler.
            TextBox tb = (TextBox)sender;
            try
            {
                if (this.bIsDataLoaded == true)
                {
                    // Each case updates both the global and the arrFlowRate cache row for its
                    // column (0 Min, 1 Norm, 2 Max), paired with the current flow-rate unit.
                    switch (tb.Name)
                    {
                        case "txtTotalFlowrate1":
                            SGlobal.clsGlobalVariables.Sizing.G_sFlowrateMin = txtTotalFlowrate1.Text;
                            arrFlowRate[0, 0] = txtTotalFlowrate1.Text;
                            // A null SelectedValue throws here after the global is written. The
                            // catch then skips the recalculation and data-changed flags.
                            arrFlowRate[0, 1] = cboFlowRateUOM.SelectedValue.ToString();
                            break;
                        case "txtTotalFlowrate2":
                            SGlobal.clsGlobalVariables.Sizing.G_sFlowrateNorm = txtTotalFlowrate2.Text;
                            arrFlowRate[1, 0] = txtTotalFlowrate2.Text;
                            arrFlowRate[1, 1] = cboFlowRateUOM.SelectedValue.ToString();
                            break;

                        case "txtTotalFlowrate3":
                            SGlobal.clsGlobalVariables.Sizing.G_sFlowrateMax = txtTotalFlowrate3.Text;
                            arrFlowRate[2, 0] = txtTotalFlowrate3.Text;
                            arrFlowRate[2, 1] = cboFlowRateUOM.SelectedValue.ToString();
                            break;
                    }
                    if (this.isCalculatedFlg == true)
                    {
                        SetBtnRecalculate_Txtbox(tb);
                    }
                    SGlobal.clsGlobalVariables.objclsGlobalVariables.G_bIsDataChanged = true;
                }
            }
            catch (Exception _Err)
            {
                frmMessageBox.ShowMsg(_Err.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }

        /// <summary>
        ///change outlet pressure
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtOutletpressureBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Shared by the three outlet pressure boxes; the cast is outside the try block.
            TextBox tb = (TextBox)sender;
            try
            {
                if (this.bIsDataLoaded == true)
                {
                    switch (tb.Name)
                    {
                        case "txtOutletPressure1":
                            SGlobal.clsGlobalVariables.Sizing.G_sOutletPressureMin = txtOutletPressure1.Text;
                            break;
                        case "txtOutletPressure2":
                            SGlobal.clsGlobalVariables.Sizing.G_sOutletPressureNorm = txtOutletPressure2.Text;
                            break;

                        case "txtOutletPressure3":
                            SGlobal.clsGlobalVariables.Sizing.G_sOutletPressureMax = txtOutletPressure3.Text;
                            break;
                    }
                    int iColumnNo;
                    // The column number is the last character of the Name, so "txtOutletPressure2"
                    // gives 2. A Name not ending in a digit throws FormatException, which the
                    // catch handles.
                    iColumnNo = Convert.ToInt32(tb.Name.Substring(tb.Name.Length - 1));
                    TextBox txtbox = null;
                    // In project mode 1, only vapour pressure box 1 is read, and the outlet fluid
                    // type is determined only when the edited box is column 3. Editing
                    // txtOutletPressure2 in that mode calls nothing.
                    if (SGlobal.clsGlobalVariables.G_iProjectMode == 1)
                    {
                        // FindName returns null when no element has that name, and reading Text
                        // from null then throws into the catch.
                        txtbox = (TextBox)pnlServiceCondition.FindName("txtVapourPressure" + 1);
                        if (txtbox.Text != "")
                        {
                            if (iColumnNo == 3)
                            {
                                DetermineFluidType_Outlet(iColumnNo, Convert.ToDouble(txtbox.Text));
                            }
                        }
                    }
                    else
                    {
                        // In other modes each column reads its own vapour box, so
                        // txtOutletPressure2 pairs with txtVapourPressure2.
                        txtbox = (TextBox)pnlServiceCondition.FindName("txtVapourPressure" + iColumnNo);
                        if (txtbox.Text != "")
                        {

                            DetermineFluidType_Outlet(iColumnNo, Convert.ToDouble(txtbox.Text));
                        }
                    }
                    // The valve diagram text is refreshed after any fluid-type determination, so
                    // it reflects the new outlet state.
                    SetValveDiagramText();
                    if (this.isCalculatedFlg == true)
                    {
                        // Marks the edited box for recalculation without comparing it to a cached
                        // value.
                        SetBtnRecalculate_Txtbox(tb);
                    }
                    SGlobal.clsGlobalVariables.objclsGlobalVariables.G_bIsDataChanged = true;
                }
            }
            catch (Exception _Err)
            {
                frmMessageBox.ShowMsg(_Err.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }

        /// <summary>
        /// GotFocus of textbox event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtBox_GotFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                // arrSetTabValue[0, 0] holds a saved value and arrSetTabValue[0, 1] a name
                // fragment. They are used to refill one matching box when it receives focus empty.
                TextBox tb = (TextBox)sender;
                // String.Contains("") is true, so after the pair has been cleared an empty box
                // takes this branch and receives the empty saved value.
                if (tb.Text == "" && tb.Name.Contains(arrSetTabValue[0, 1]))
                {
                    // The saved value is copied into the box, and both cells are then cleared so
                    // it is restored only once.
                    tb.Text = arrSetTabValue[0, 0];
                    arrSetTabValue[0, 0] = "";
                    arrSetTabValue[0, 1] = "";

                }
                else if (tb.Text != "" && tb.Name.Contains(arrSetTabValue[0, 1]))
                {
                    // A non-empty matching box keeps its own text. The pair still ends cleared.
                    arrSetTabValue[0, 0] = tb.Text;
                    arrSetTabValue[0, 0] = "";
                    arrSetTabValue[0, 1] = "";
                }
                else
                {
                    // Every branch leaves both cells empty, so a saved value survives at most one
                    // focus event.
                    arrSetTabValue[0, 0] = "";
                    arrSetTabValue[0, 1] = "";
                }
                // All text is selected so that typing replaces the value rather than appending to
                // it.
                tb.SelectAll();
            }
            catch (Exception _Err)
            {
                frmMessageBox.ShowMsg(_Err.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }

        /// <summary>
        /// Changing the measurement of the all Inlet Pressure textboxes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cboInletPressureUOM_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // Reused for each box: it holds the cached value read from its array before
                // conversion.
                double tempvalue = 0;
                // Liquid1 and Liquid2 hold vapour and critical pressures, whose values and labels
                // follow the inlet pressure unit.
                bool bIsLiquidPressure = SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == Convert.ToString(clsGlobalVariables.e_FluidType.Liquid1) || SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == Convert.ToString(clsGlobalVariables.e_FluidType.Liquid2);
                if (bIsDataLoaded == true)
                {
                    SGlobal.clsGlobalVariables.objclsGlobalVariables.ResetMachineCurrentCulture();
                    // A null selection skips all conversions and label updates. The recalculation
                    // and changed flags below still run.
                    if (cboInletPressureUOM.SelectedValue != null)
                    {
                        // Conversion starts from the cached arrInletPressure pair, not the box
                        // text. The source unit is therefore the unit stored with that value.
                        if (txtInletPressure1.Text != "")
                        {
                            tempvalue = Convert.ToDouble(arrInletPressure[0, 0]);
                            // For example, with the cache holding ("10", "A") and the selection
                            // changed to "B", the box shows ConvertPressure(10, "A", "B") rounded
                            // to 5 places. The cache becomes that value with "B", and the box is
                            // then rounded again to GetNoOfDecimalPoints places for display, so
                            // the cache keeps more precision than the box.
                            txtInletPressure1.Text = Math.Round(ConvertPressure(tempvalue, arrInletPressure[0, 1], cboInletPressureUOM.SelectedValue.ToString()), 5).ToString();
                            arrInletPressure[0, 0] = txtInletPressure1.Text;
                            arrInletPressure[0, 1] = cboInletPressureUOM.SelectedValue.ToString();
                            txtInletPressure1.Text = Math.Round(Convert.ToDouble(txtInletPressure1.Text), GetNoOfDecimalPoints(Convert.ToDouble(txtInletPressure1.Text))).ToString();
                            // This conversion runs only for Liquid1 and Liquid2, and only when the
                            // label shows vapour pressure. For other fluid types the box holds a
                            // quantity that is not a pressure.
                            if (txtVapourPressure1.Text != "" && lblVapourPressureOrSpecificheatratio.Text == "Vapour Pressure,Pv " && bIsLiquidPressure)
                            {
                                // Vapour and critical pressure convert from their box text using
                                // sPrevInletPressureUom as the source unit. That field must still
                                // hold the old unit at this point; it is updated only after all
                                // conversions.
                                txtVapourPressure1.Text = Math.Round(ConvertPressure(Convert.ToDouble(txtVapourPressure1.Text), sPrevInletPressureUom, cboInletPressureUOM.SelectedValue.ToString()), 5).ToString();
                            }
                            // The label must match exactly, including the trailing space;
                            // otherwise the box holds molecular weight and is left unconverted.
                            if (txtCriticalPressureOrMolecularWt1.Text != "" && lblCriticalPressureOrMolecularwt.Text == "Critical Pressure,Pc " && bIsLiquidPressure)
                            {
                                txtCriticalPressureOrMolecularWt1.Text = Math.Round(ConvertPressure(Convert.ToDouble(txtCriticalPressureOrMolecularWt1.Text), sPrevInletPressureUom, cboInletPressureUOM.SelectedValue.ToString()), 5).ToString();
                            }
                        }
                        if (txtInletPressure2.Text != "")
                        {
                            tempvalue = Convert.ToDouble(arrInletPressure[1, 0]);
                            txtInletPressure2.Text = Math.Round(ConvertPressure(tempvalue, arrInletPressure[1, 1], cboInletPressureUOM.SelectedValue.ToString()), 5).ToString();
                            arrInletPressure[1, 0] = txtInletPressure2.Text;
                            arrInletPressure[1, 1] = cboInletPressureUOM.SelectedValue.ToString();
                            txtInletPressure2.Text = Math.Round(Convert.ToDouble(txtInletPressure2.Text), GetNoOfDecimalPoints(Convert.ToDouble(txtInletPressure2.Text))).ToString();
                            if (txtVapourPressure2.Text != "" && lblVapourPressureOrSpecificheatratio.Text == "Vapour Pressure,Pv " && bIsLiquidPressure)
                            {
                                txtVapourPressure2.Text = Math.Round(ConvertPressure(Convert.ToDouble(txtVapourPressure2.Text), sPrevInletPressureUom, cboInletPressureUOM.SelectedValue.ToString()), 5).ToString();
                            }
                            if (txtCriticalPressureOrMolecularWt2.Text != "" && lblCriticalPressureOrMolecularwt.Text == "Critical Pressure,Pc " && bIsLiquidPressure)
                            {
                                txtCriticalPressureOrMolecularWt2.Text = Math.Round(ConvertPressure(Convert.ToDouble(txtCriticalPressureOrMolecularWt2.Text), sPrevInletPressureUom, cboInletPressureUOM.SelectedValue.ToString()), 5).ToString();
                            }
                        }
                        if (txtInletPressure3.Text != "")
                        {
                            tempvalue = Convert.ToDouble(arrInletPressure[2, 0]);
                            // The chained assignment also stores the Max inlet value in
                            // arrInletPressurePED row 0. That value is the 5-decimal result before
                            // display rounding, paired with the new unit.
                            arrInletPressurePED[0, 0] = txtInletPressure3.Text = Math.Round(ConvertPressure(tempvalue, arrInletPressure[2, 1], cboInletPressureUOM.SelectedValue.ToString()), 5).ToString();
                            arrInletPressurePED[0, 1] = cboInletPressureUOM.SelectedValue.ToString();
                            arrInletPressure[2, 0] = txtInletPressure3.Text;
                            arrInletPressure[2, 1] = cboInletPressureUOM.SelectedValue.ToString();
                            txtInletPressure3.Text = Math.Round(Convert.ToDouble(txtInletPressure3.Text), GetNoOfDecimalPoints(Convert.ToDouble(txtInletPressure3.Text))).ToString();
                            if (txtVapourPressure3.Text != "" && lblVapourPressureOrSpecificheatratio.Text == "Vapour Pressure,Pv " && bIsLiquidPressure)
                            {
                                txtVapourPressure3.Text = Math.Round(ConvertPressure(Convert.ToDouble(txtVapourPressure3.Text), sPrevInletPressureUom, cboInletPressureUOM.SelectedValue.ToString()), 5).ToString();
                            }
                            if (txtCriticalPressureOrMolecularWt3.Text != "" && lblCriticalPressureOrMolecularwt.Text == "Critical Pressure,Pc " && bIsLiquidPressure)
                            {
                                txtCriticalPressureOrMolecularWt3.Text = Math.Round(ConvertPressure(Convert.ToDouble(txtCriticalPressureOrMolecularWt3.Text), sPrevInletPressureUom, cboInletPressureUOM.SelectedValue.ToString()), 5).ToString();
                            }
                        }
                        // Outlet pressures are converted into the inlet unit using
                        // arrOutletPressure, so inlet and outlet always share one unit after this
                        // handler.
                        if (txtOutletPressure1.Text != "")
                        {
                            tempvalue = Convert.ToDouble(arrOutletPressure[0, 0]);
                            txtOutletPressure1.Text = Math.Round(ConvertPressure(tempvalue, arrOutletPressure[0, 1], cboInletPressureUOM.SelectedValue.ToString()), 5).ToString();
                            arrOutletPressure[0, 0] = txtOutletPressure1.Text;
                            arrOutletPressure[0, 1] = cboInletPressureUOM.SelectedValue.ToString();
                            txtOutletPressure1.Text = Math.Round(Convert.ToDouble(txtOutletPressure1.Text), GetNoOfDecimalPoints(Convert.ToDouble(txtOutletPressure1.Text))).ToString();
                        }
                        if (txtOutletPressure2.Text != "")
                        {
                            tempvalue = Convert.ToDouble(arrOutletPressure[1, 0]);
                            txtOutletPressure2.Text = Math.Round(ConvertPressure(tempvalue, arrOutletPressure[1, 1], cboInletPressureUOM.SelectedValue.ToString()), 5).ToString();
                            arrOutletPressure[1, 0] = txtOutletPressure2.Text;
                            arrOutletPressure[1, 1] = cboInletPressureUOM.SelectedValue.ToString();
                            txtOutletPressure2.Text = Math.Round(Convert.ToDouble(txtOutletPressure2.Text), GetNoOfDecimalPoints(Convert.ToDouble(txtOutletPressure2.Text))).ToString();
                        }
                        if (txtOutletPressure3.Text != "")
                        {
                            tempvalue = Convert.ToDouble(arrOutletPressure[2, 0]);
                            txtOutletPressure3.Text = Math.Round(ConvertPressure(tempvalue, arrOutletPressure[2, 1], cboInletPressureUOM.SelectedValue.ToString()), 5).ToString();
                            arrOutletPressure[2, 0] = txtOutletPressure3.Text;
                            arrOutletPressure[2, 1] = cboInletPressureUOM.SelectedValue.ToString();
                            txtOutletPressure3.Text = Math.Round(Convert.ToDouble(txtOutletPressure3.Text), GetNoOfDecimalPoints(Convert.ToDouble(txtOutletPressure3.Text))).ToString();
                        }



                        // The culture is restored only after all boxes are converted. An exception
                        // before this line skips it.
                        SGlobal.clsGlobalVariables.objclsGlobalVariables.SetMyCulture();

                        string sResult = "";
                        // Looks up the display text for the selected pressure unit. Single quotes
                        // in the value are doubled so they stay inside the SQL string literal.
                        sql = "SELECT UnitsDisplay FROM Units_S WHERE UnitsFor = 'Pressure'" + "AND UnitsValue='" + cboInletPressureUOM.SelectedValue.ToString().Replace("'", "''") + "'";
                        // Convert.ToString turns a null query result into an empty string, which
                        // then blanks the unit labels.
                        sResult = Convert.ToString(clsObjectClass.objCommon.GetQueryValue(sql, SGlobal.clsGlobalVariables.objclsGlobalVariables.objOleDbConnInput));

                        // The outlet label always follows the inlet unit. The vapour and critical
                        // labels follow it only for Liquid1 and Liquid2.
                        lblOutletPressureUOM.Text = sResult;
                        if (bIsLiquidPressure)
                        {
                            lblCriticalPressureUOM.Text = lblVapourPressureUOM.Text = sResult;
                        }
                        // Updated last because the vapour and critical conversions above use it as
                        // the unit the boxes are currently shown in.
                        sPrevInletPressureUom = cboInletPressureUOM.SelectedValue.ToString();
                        // One selection sets both the inlet and outlet unit globals to the same
                        // value.
                        SGlobal.clsGlobalVariables.Sizing.G_sOutletPressureUOM = SGlobal.clsGlobalVariables.Sizing.G_sInletPressureUOM = cboInletPressureUOM.SelectedValue.ToString();
                    }
                    if (this.isCalculatedFlg == true)
                    {
                        // The combo-box variant marks recalculation for a unit change rather than
                        // for a single text box.
                        SetBtnRecalculate_CmbBox();
                    }
                    SGlobal.clsGlobalVariables.objclsGlobalVariables.G_bIsDataChanged = true;
                    // The PED and SRV calculated flags are cleared on every unit change after
                    // load, even when no box held a value to convert.
                    SGlobal.clsGlobalVariables.SafetyValve.IsPEDCalculated = false;
                    SGlobal.clsGlobalVariables.SafetyValve.IsSRVCalculated = false;
                }
            }
            catch (Exception _Err)
            {
                frmMessageBox.ShowMsg(_Err.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }


        #endregion Combo box events
    }
}
