/*
 * Event handlers of the sizing selection window that copy edited inputs into per-row arrays and
 * the shared clsGlobalVariables.Sizing fields, convert displayed values when a unit combo changes,
 * and mark the project data as changed. Each row array keeps the entered text in column 0 and its
 * unit in column 1, and rows 0, 1 and 2 feed the Min, Norm and Max globals. Most handlers do
 * nothing unless bIsDataLoaded is true, so clearing that flag while the form is being filled keeps
 * these writes from firing. When isCalculatedFlg is set, many edits call the SetBtnRecalculate
 * helpers. Any exception is shown in the error message box instead of being rethrown.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms.Integration;
using SGlobal;
using QuaroDor;

namespace Bratemex
{
    /// <summary>
    /// Interaction logic for frmSizingSelection.xaml
    /// </summary>
    public partial class frmSizingSelection : Window
    {

        #region Events

        #region Forms and Controls Events

        #region Missed Leave Out Events

        /// <summary>
        /// Runs when the second critical pressure or molecular weight box loses focus. It
        /// normalises the decimal separator, records the text and the inlet pressure unit in row 1,
        /// and stores the value as the Norm global for the current fluid type while clearing the
        /// global for the other meaning.
        /// </summary>
        private void txtCriticalPressureOrMolecularWt2_LostFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                if (bIsDataLoaded)
                {
                    // In a culture whose decimal separator is a comma, typed dots become commas
                    // first, so "12.5" becomes "12,5" before setDecimalText formats the box.
                    if (clsGlobalVariables.objclsGlobalVariables.CurrentCulture.NumberFormat.NumberDecimalSeparator == ",")
                        txtCriticalPressureOrMolecularWt2.Text = txtCriticalPressureOrMolecularWt2.Text.ToString().Replace('.', ',');
                    setDecimalText(txtCriticalPressureOrMolecularWt2);
                    arrcriticalPressureOrMoleculatwt[1, 0] = txtCriticalPressureOrMolecularWt2.Text;
                    // Row 1 takes the inlet pressure unit because this value is read in that unit.
                    // A null SelectedValue makes ToString throw, which ends in the catch below.
                    arrcriticalPressureOrMoleculatwt[1, 1] = cboInletPressureUOM.SelectedValue.ToString();
                    // Only Liquid and Gas write a global. Any other fluid type leaves both Norm
                    // globals as they were.
                    if (clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Liquid.ToString())
                    {
                        clsGlobalVariables.Sizing.G_sCriticalPressureNorm = txtCriticalPressureOrMolecularWt2.Text;
                        clsGlobalVariables.Sizing.G_sMolecularWtNorm = string.Empty;
                    }
                    else if (clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Gas.ToString())
                    {
                        clsGlobalVariables.Sizing.G_sMolecularWtNorm = txtCriticalPressureOrMolecularWt2.Text;
                        clsGlobalVariables.Sizing.G_sCriticalPressureNorm = string.Empty;
                    }
                }
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }

        /// <summary>
        /// Same steps as the second box, but for row 2 and the Max globals of critical pressure or
        /// molecular weight.
        /// </summary>
        private void txtCriticalPressureOrMolecularWt3_LostFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                if (bIsDataLoaded)
                {
                    if (clsGlobalVariables.objclsGlobalVariables.CurrentCulture.NumberFormat.NumberDecimalSeparator == ",")
                        txtCriticalPressureOrMolecularWt3.Text = txtCriticalPressureOrMolecularWt3.Text.ToString().Replace('.', ',');
                    setDecimalText(txtCriticalPressureOrMolecularWt3);
                    arrcriticalPressureOrMoleculatwt[2, 0] = txtCriticalPressureOrMolecularWt3.Text;
                    arrcriticalPressureOrMoleculatwt[2, 1] = cboInletPressureUOM.SelectedValue.ToString();
                    if (clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Liquid.ToString())
                    {
                        clsGlobalVariables.Sizing.G_sCriticalPressureMax = txtCriticalPressureOrMolecularWt3.Text;
                        clsGlobalVariables.Sizing.G_sMolecularWtMax = string.Empty;
                    }
                    else if (clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Gas.ToString())
                    {
                        clsGlobalVariables.Sizing.G_sMolecularWtMax = txtCriticalPressureOrMolecularWt3.Text;
                        clsGlobalVariables.Sizing.G_sCriticalPressureMax = string.Empty;
                    }
                }
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }

        /// <summary>
        /// Rewrites the three outlet pressure boxes in the inlet pressure unit, but only when the
        /// new outlet unit equals the inlet unit. With differing units the boxes keep their
        /// numbers, and only a matching choice sets the data-changed flag.
        /// </summary>
        private void cboOutletPressureUOM_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if (bIsDataLoaded == true)
                {
                    if (cboInletPressureUOM.SelectedValue.ToString() == cboOutletPressureUOM.SelectedValue.ToString())
                    {
                        clsGlobalVariables.objclsGlobalVariables.ResetMachineCurrentCulture();
                        double d = 0;
                        // Empty boxes are skipped, so a blank row stays blank and is never parsed.
                        if (txtOutletPressure1.Text != "")
                        {
                            // The source is the stored row value with its recorded unit, not the
                            // box text, so each unit change starts from the entered figure.
                            // Rounding to 5 places turns 1.2345678 into 1.23457.
                            d = Convert.ToDouble(arrOutletPressure[0, 0]);
                            txtOutletPressure1.Text = Math.Round(ConvertPressure(d, arrOutletPressure[0, 1], cboInletPressureUOM.SelectedValue.ToString()), 5).ToString();
                        }
                        if (txtOutletPressure2.Text != "")
                        {
                            d = Convert.ToDouble(arrOutletPressure[1, 0]);
                            txtOutletPressure2.Text = Math.Round(ConvertPressure(d, arrOutletPressure[1, 1], cboInletPressureUOM.SelectedValue.ToString()), 5).ToString();
                        }
                        if (txtOutletPressure3.Text != "")
                        {
                            d = Convert.ToDouble(arrOutletPressure[2, 0]);
                            txtOutletPressure3.Text = Math.Round(ConvertPressure(d, arrOutletPressure[2, 1], cboInletPressureUOM.SelectedValue.ToString()), 5).ToString();
                        }
                        clsGlobalVariables.objclsGlobalVariables.G_bIsDataChanged = true;
                    }
                }
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }

        /// <summary>
        /// Converts each filled temperature box from the value and unit held in arrTemperature to
        /// the newly chosen unit, rounded to 4 places, and stores the new unit globally.
        /// </summary>
        private void cboTempUOM_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if (bIsDataLoaded == true)
                {
                    if (cboTempUOM.SelectedValue != null)
                    {
                        // The culture reset comes first because the conversions below parse and
                        // print numbers with the thread's current culture.
                        clsGlobalVariables.objclsGlobalVariables.ResetMachineCurrentCulture();
                        // A row converts only when both the box and its stored value are
                        // non-empty. The "(Sat)" marker is stripped before parsing. arrTemperature
                        // is not rewritten here, so each later unit change converts again from the
                        // last recorded entry rather than from rounded display text.
                        if ((txtTemperature1.Text != "") && (arrTemperature[0, 0] != ""))
                        {
                            txtTemperature1.Text = Math.Round((objUnitconv.ConvertTemperature(Convert.ToDouble(arrTemperature[0, 0].Replace("(Sat)", "")), arrTemperature[0, 1], cboTempUOM.SelectedValue.ToString())), 4).ToString();
                            // Only row 0 is mirrored into the PED array, in the new unit and
                            // without the "(Sat)" marker.
                            arrTemperaturePED[0, 0] = txtTemperature1.Text.Replace("(Sat)", "");
                            arrTemperaturePED[0, 1] = cboTempUOM.SelectedValue.ToString();
                        }
                        if ((txtTemperature2.Text != "") && (arrTemperature[1, 0] != ""))
                            txtTemperature2.Text = Math.Round((objUnitconv.ConvertTemperature(Convert.ToDouble(arrTemperature[1, 0].Replace("(Sat)", "")), arrTemperature[1, 1], cboTempUOM.SelectedValue.ToString())), 4).ToString();
                        if ((txtTemperature3.Text != "") && (arrTemperature[2, 0] != ""))
                            txtTemperature3.Text = Math.Round((objUnitconv.ConvertTemperature(Convert.ToDouble(arrTemperature[2, 0].Replace("(Sat)", "")), arrTemperature[2, 1], cboTempUOM.SelectedValue.ToString())), 4).ToString();

                        clsGlobalVariables.Sizing.G_sTemperatureUOM = cboTempUOM.SelectedValue.ToString();
                        clsGlobalVariables.objclsGlobalVariables.G_bIsDataChanged = true;
                        // A temperature unit change makes earlier PED and SRV results stale, so
                        // both calculated flags are cleared.
                        clsGlobalVariables.SafetyValve.IsPEDCalculated = false;
                        clsGlobalVariables.SafetyValve.IsSRVCalculated = false;
                    }
                    // The recalculate prompt is refreshed even when no unit was selected, as long
                    // as a calculation has run.
                    if (isCalculatedFlg == true)
                        SetBtnRecalculate_CmbBox();
                }
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }

        /// <summary>
        /// Looks up whether the chosen flow unit measures mass or volume, relabels the flow rate
        /// field to match, and stores the unit globally, clearing the PED and SRV calculated flags.
        /// </summary>
        private void cboFlowRateUOM_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if ((bIsDataLoaded == true) && (cboFlowRateUOM.SelectedValue != null))
                {
                    // The culture reset comes before the database lookup and again after it, so
                    // the label formatting below uses the reset culture.
                    clsGlobalVariables.objclsGlobalVariables.ResetMachineCurrentCulture();
                    sFlowrateUom = cboFlowRateUOM.SelectedValue.ToString();
                    QuaroDor.Sizing_GetDataFromDatabase _objSizing_GetDataFromDatabase = objObjectClass.clsGetLiquidDataFromDatabase_Instance();
                    // The lookup uses the LIQUIDFLOW category for Computable and UnCompressible
                    // fluids and GASFLOW for Compressible and DualPhase. For any other fluid type,
                    // flowType keeps its earlier value.
                    if ((clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Computable.ToString()) || clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.UnCompressible.ToString())
                        _sizingDataFromDatabase.flowType = _objSizing_GetDataFromDatabase.GetFlowType_FromDatabase(cboFlowRateUOM.SelectedValue.ToString(), "LIQUIDFLOW");
                    else if ((clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Compressible.ToString()) || (clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.DualPhase.ToString()))
                        _sizingDataFromDatabase.flowType = _objSizing_GetDataFromDatabase.GetFlowType_FromDatabase(cboFlowRateUOM.SelectedValue.ToString(), "GASFLOW");
                    clsGlobalVariables.objclsGlobalVariables.ResetMachineCurrentCulture();
                    // A "Mass" flow type suffixes the localised label with W. Any other value,
                    // null included, gives Q.
                    if (_sizingDataFromDatabase.flowType == "Mass")
                        lblFlowrate.Text = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resFlowRt, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + ", W";
                    else if (_sizingDataFromDatabase.flowType != "Mass")
                        lblFlowrate.Text = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resFlowRt, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + ", Q";

                    // The chosen unit is remembered in strOldcboFlowUnit, and the recalculate
                    // prompt is refreshed if a calculation has run.
                    strOldcboFlowUnit = cboFlowRateUOM.SelectedValue.ToString();

                    if (isCalculatedFlg == true)
                        SetBtnRecalculate_CmbBox();

                    if ((cboFlowRateUOM.SelectedValue) != null)
                        clsGlobalVariables.Sizing.G_sFlowrateUOM = cboFlowRateUOM.SelectedValue.ToString();

                    clsGlobalVariables.objclsGlobalVariables.G_bIsDataChanged = true;
                    clsGlobalVariables.SafetyValve.IsPEDCalculated = false;
                    clsGlobalVariables.SafetyValve.IsSRVCalculated = false;

                    // sPreviousFlowType is filled only while it is still empty, so it keeps the
                    // flow type from the first unit picked after loading.
                    if (sPreviousFlowType == "")
                        sPreviousFlowType = _sizingDataFromDatabase.flowType;
                }
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }

        /// <summary>
        /// The bShowProperties flag is set before ShowFluidProperties runs, so the flag is already
        /// true during that call.
        /// </summary>
        private void btnShowProperties_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                bShowProperties = true;
                ShowFluidProperties();
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }

        /// <summary>
        /// Runs when the project mode drop-down closes. It acts only when the chosen text differs
        /// from sPreviousMode, which this handler does not update.
        /// </summary>
        private void cboProjectMode_DropDownClosed(object sender, EventArgs e)
        {
            try
            {
                if (cboProjectMode.Text != sPreviousMode)
                {
                    // bIsDataLoaded is false while SetMode runs, so the change handlers it sets
                    // off return early instead of writing globals. It is set back to true
                    // afterwards, but an exception in SetMode skips that step.
                    bIsDataLoaded = false;
                    SetMode();
                    bIsDataLoaded = true;
                    clsGlobalVariables.objclsGlobalVariables.G_bIsDataChanged = true;
                    // After a mode switch, the fluid-state text goes back to the resource label
                    // and the fluid type is reset to Compressible.
                    txtFluidType.Text = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resFluidState, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                    clsGlobalVariables.Sizing.G_sInputFluidType = clsGlobalVariables.e_FluidType.Compressible.ToString();                    
                }
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }

        private void cboVelocityOrPipeSize_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }


        /// <summary>
        /// Runs when the normal temperature box loses focus. It records the value, runs the
        /// temperature-leave steps, redetects the fluid type, updates velocity limits, and warns if
        /// the fluid state change left the flow rate unconverted.
        /// </summary>
        private void txtTemperature2_LostFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                if (bIsDataLoaded)
                {
                    // Nothing is redone when neither the text nor the unit differs from row 1, so
                    // leaving the box without an edit does not redetect the fluid type.
                    if (txtTemperature2.Text != arrTemperature[1, 0] || arrTemperature[1, 1] != cboTempUOM.SelectedValue.ToString())
                    {
                        setDecimalText(txtTemperature2);
                        // Here setDecimalText runs before the dot-to-comma swap, the reverse of
                        // the critical pressure handlers. The swap happens only when a comma
                        // culture meets a dot in the text.
                        if ((clsGlobalVariables.objclsGlobalVariables.CurrentCulture.NumberFormat.NumberDecimalSeparator == ",") && (txtTemperature2.Text.Contains(".")))
                            txtTemperature2.Text = txtTemperature2.Text.Replace(".", ",");
                        arrTemperature[1, 0] = txtTemperature2.Text;
                        arrTemperature[1, 1] = cboTempUOM.SelectedValue.ToString();
                        // Flow row 0 is captured from the first flow box and its unit before
                        // onTempLeave runs.
                        arrFlowRate[0, 0] = txtTotalFlowrate1.Text;
                        arrFlowRate[0, 1] = cboFlowRateUOM.SelectedValue.ToString();
                        onTempLeave(2);
                        // In project mode 3 with an empty box, onTempLeave(2) runs a second time.
                        if (((clsGlobalVariables.G_iProjectMode == 3) && (txtTemperature2.Text == "")))
                            onTempLeave(2);
                        if (txtTemperature2.Text != "")
                        {
                            // The three previous-type fields take the fluid type before
                            // DetermineFluidType(2) may change it. sPrevFluidTypeTemp is compared
                            // below to detect a state change.
                            sPrevFluidType = sPrevFluidTypeForSimilar = sPrevFluidTypeTemp = clsGlobalVariables.Sizing.G_sInputFluidType;
                            DetermineFluidType(2);
                        }
                        if (txtTemperature2.Text != "")
                        {
                            // Project modes 2 and 3 recompute the velocity limits of the first and
                            // third velocity boxes from the inlet and outlet pressure rows.
                            if ((clsGlobalVariables.G_iProjectMode == 2) || (clsGlobalVariables.G_iProjectMode == 3))
                            {
                                SetVelocityLimit_ExpertMode(txtPipeSizeOrVelocity1, arrInletPressure);
                                SetVelocityLimit_ExpertMode(txtPipeSizeOrVelocity3, arrOutletPressure);
                            }
                        }
                        // The notice needs at least one filled flow box, a recorded previous type,
                        // and a type change outside the pairs Computable/UnCompressible and
                        // Compressible/DualPhase. Switches inside a pair stay silent; a switch
                        // from UnCompressible to Compressible shows the notice.
                        if ((txtTotalFlowrate1.Text != "") || (txtTotalFlowrate2.Text != "") || (txtTotalFlowrate3.Text != ""))
                        {
                            if ((sPrevFluidTypeTemp != clsGlobalVariables.Sizing.G_sInputFluidType) && (sPrevFluidTypeTemp != ""))
                            {
                                if ((sPrevFluidTypeTemp == clsGlobalVariables.e_FluidType.Computable.ToString()) && (clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.UnCompressible.ToString()))
                                {
                                }
                                else if ((sPrevFluidTypeTemp == clsGlobalVariables.e_FluidType.UnCompressible.ToString()) && (clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Computable.ToString()))
                                {
                                }
                                else if ((sPrevFluidTypeTemp == clsGlobalVariables.e_FluidType.Compressible.ToString()) && (clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.DualPhase.ToString()))
                                {
                                }
                                else if ((sPrevFluidTypeTemp == clsGlobalVariables.e_FluidType.DualPhase.ToString()) && (clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Compressible.ToString()))
                                {
                                }
                                else
                                {
                                    if (txtTemperature2.Text != string.Empty)
                                    {
                                        // DoEvents lets pending WinForms messages run before the
                                        // notice is displayed.
                                        System.Windows.Forms.Application.DoEvents();
                                        frmMessageBox.ShowMsg("Fluid state changed and appropriate UOM has been set, flowrate value not converted.", "Flow Rate", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Info);
                                    }
                                }
                            }
                        }
                        // The Norm temperature global is written only for a non-empty box, so
                        // clearing the box keeps the previous global.
                        if (txtTemperature2.Text != "")
                        {
                            clsGlobalVariables.Sizing.G_sTemperatureNorm = txtTemperature2.Text;
                        }
                    }
                    // sPrevFliudState is taken from the fluid-state text only while it is empty or
                    // still "Fluid State*", so later calls keep the first real state. This step
                    // runs even when the edit check above skipped the update.
                    if (sPrevFliudState == "" || sPrevFliudState == "Fluid State*") {
                        sPrevFliudState = txtFluidType.Text;
                    }
                }
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }

        #endregion


        /// <summary>
        /// Records the first velocity or pipe size box in row 0 and in the Min velocity limit
        /// global on every text change.
        /// </summary>
        private void txtPipeSizeOrVelocity1_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                if (bIsDataLoaded == true)
                {
                    // With box 3 hidden, the single visible value serves as both limits and is
                    // copied to box 3 and row 2. Assigning box 3's Text can also raise that box's
                    // own TextChanged handler.
                    if (txtPipeSizeOrVelocity3.Visibility == Visibility.Hidden)
                    {
                        txtPipeSizeOrVelocity3.Text = txtPipeSizeOrVelocity1.Text;
                        arrVelocityLimit[2, 0] = txtPipeSizeOrVelocity3.Text;
                        // Units are recorded only when the selector is at index 0. At any other
                        // index, column 1 keeps whatever it held before.
                        if (cboVelocityOrPipeSize.SelectedIndex == 0)
                            arrVelocityLimit[2, 1] = cboVelocityOrPipeSizeUOM.SelectedValue.ToString();
                    }
                    arrVelocityLimit[0, 0] = txtPipeSizeOrVelocity1.Text;
                    if (cboVelocityOrPipeSize.SelectedIndex == 0)
                        arrVelocityLimit[0, 1] = cboVelocityOrPipeSizeUOM.SelectedValue.ToString();
                    clsGlobalVariables.objclsGlobalVariables.G_bIsDataChanged = true;
                    // An empty box leaves G_sVelocityLimitMin at its previous value instead of
                    // clearing it.
                    if (txtPipeSizeOrVelocity1.Text != "")
                    {
                        clsGlobalVariables.Sizing.G_sVelocityLimitMin = txtPipeSizeOrVelocity1.Text;
                    }

                    if (isCalculatedFlg == true)
                        SetBtnRecalculate_Txtbox(txtPipeSizeOrVelocity3);
                }
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);

            }
        }

        /// <summary>
        /// Records the third velocity or pipe size box in row 2. Unlike box 1, it stores the unit
        /// whatever the selector index. The Max global is updated only for non-empty text.
        /// </summary>
        private void txtPipeSizeOrVelocity3_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                if (bIsDataLoaded == true)
                {
                    arrVelocityLimit[2, 0] = txtPipeSizeOrVelocity3.Text;
                    arrVelocityLimit[2, 1] = cboVelocityOrPipeSizeUOM.SelectedValue.ToString();
                    clsGlobalVariables.objclsGlobalVariables.G_bIsDataChanged = true;
                    if (txtPipeSizeOrVelocity3.Text != "")
                    {
                        clsGlobalVariables.Sizing.G_sVelocityLimitMax = txtPipeSizeOrVelocity3.Text;
                    }
                    if (isCalculatedFlg == true)
                        SetBtnRecalculate_Txtbox(txtPipeSizeOrVelocity3);
                }
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }

        /// <summary>
        /// Copies the chosen inlet pipe size to the outlet combo, to both columns of arrPipeSize
        /// row 0, and to the PED inlet array.
        /// </summary>
        private void cboInletPipeSize_DropDownClosed(object sender, EventArgs e)
        {
            try
            {
                string sOldPipeSize = clsGlobalVariables.Sizing.G_sPipeSizeMin;
                object sNewPipeSize = cboInletPipeSize.SelectedValue;

                if (bIsDataLoaded == true)
                {
                    cboOutletPipeSize.SelectedValue = cboInletPipeSize.SelectedValue;
                    // Picking an inlet size therefore overwrites any outlet size chosen earlier.
                    // Picking an outlet size afterwards changes only column 1.
                    arrInletPipeSizePED[0, 0] = arrPipeSize[0, 1] = arrPipeSize[0, 0] = cboInletPipeSize.SelectedValue.ToString();
                }
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }

        /// <summary>
        /// Stores the chosen outlet pipe size in column 1 of arrPipeSize row 0, leaving the inlet
        /// size in column 0.
        /// </summary>
        private void cboOutletPipeSize_DropDownClosed(object sender, EventArgs e)
        {
            try
            {
                if (bIsDataLoaded == true)
                {
                    arrPipeSize[0, 1] = cboOutletPipeSize.SelectedValue.ToString();
                }
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);

            }
        }


        #region Vapour Pressure or Specific heat ratio

        /// <summary>
        /// Keeps the Min vapour pressure or specific heat ratio global in step with the first box
        /// on each text change and marks the data as changed.
        /// </summary>
        private void txtVapourPressure1_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                if (bIsDataLoaded == true)
                {
                    // The recalculate prompt appears only when a stored row value exists and the
                    // text now differs from it. A null stored entry counts as no previous input.
                    if (isCalculatedFlg == true)
                        if ((arrVapourPressureOrSpecificHeatRatio[0, 0] != txtVapourPressure1.Text) && arrVapourPressureOrSpecificHeatRatio[0, 0] != null)
                            SetBtnRecalculate_Txtbox(txtVapourPressure1);

                    // This box holds vapour pressure for liquid fluid types and specific heat
                    // ratio for compressible ones. The global for the other meaning is cleared,
                    // and other fluid types (steam) write neither.
                    if (clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Liquid.ToString())
                    {
                        clsGlobalVariables.Sizing.G_sVapourPressureMin = txtVapourPressure1.Text;
                        clsGlobalVariables.Sizing.G_sSpecificHeatRatioMin = string.Empty;
                    }
                    else if (clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Gas.ToString())
                    {
                        clsGlobalVariables.Sizing.G_sSpecificHeatRatioMin = txtVapourPressure1.Text;
                        clsGlobalVariables.Sizing.G_sVapourPressureMin = string.Empty;
                    }
                    // The data-changed flag is set for every fluid type, including types that
                    // write neither global.
                    clsGlobalVariables.objclsGlobalVariables.G_bIsDataChanged = true;
                }
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }
        /// <summary>
        /// Same handling as the first box, for row 1 and the Norm globals of vapour pressure or
        /// specific heat ratio.
        /// </summary>
        private void txtVapourPressure2_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                if (bIsDataLoaded == true)
                {
                    if (isCalculatedFlg == true)
                        if ((arrVapourPressureOrSpecificHeatRatio[1, 0] != txtVapourPressure2.Text) && arrVapourPressureOrSpecificHeatRatio[1, 0] != null)
                            SetBtnRecalculate_Txtbox(txtVapourPressure2);

                    if (clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Liquid.ToString())
                    {
                        clsGlobalVariables.Sizing.G_sVapourPressureNorm = txtVapourPressure2.Text;
                        clsGlobalVariables.Sizing.G_sSpecificHeatRatioNorm = string.Empty;
                    }
                    else if (clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Gas.ToString())
                    {
                        clsGlobalVariables.Sizing.G_sSpecificHeatRatioNorm = txtVapourPressure2.Text;
                        clsGlobalVariables.Sizing.G_sVapourPressureNorm = string.Empty;
                    }
                    clsGlobalVariables.objclsGlobalVariables.G_bIsDataChanged = true;
                }
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }
        /// <summary>
        /// Same handling as the first box, for row 2 and the Max globals of vapour pressure or
        /// specific heat ratio.
        /// </summary>
        private void txtVapourPressure3_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                if (bIsDataLoaded == true)
                {
                    if (isCalculatedFlg == true)
                        if (arrVapourPressureOrSpecificHeatRatio[2, 0] != txtVapourPressure3.Text && arrVapourPressureOrSpecificHeatRatio[2, 0] != null)
                            SetBtnRecalculate_Txtbox(txtVapourPressure3);

                    if (clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Liquid.ToString())
                    {
                        clsGlobalVariables.Sizing.G_sVapourPressureMax = txtVapourPressure3.Text;
                        clsGlobalVariables.Sizing.G_sSpecificHeatRatioMax = string.Empty;
                    }
                    else if (clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Gas.ToString())
                    {
                        clsGlobalVariables.Sizing.G_sSpecificHeatRatioMax = txtVapourPressure3.Text;
                        clsGlobalVariables.Sizing.G_sVapourPressureMax = string.Empty;
                    }
                    clsGlobalVariables.objclsGlobalVariables.G_bIsDataChanged = true;
                }
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }

        #endregion

        #region Critial Pressure or Molecular Weight

        /// <summary>
        /// Keeps the Min critical pressure or molecular weight global in step with the first box on
        /// each text change, for Liquid or Gas only, and marks the data as changed.
        /// </summary>
        private void txtCriticalPressureOrMolecularWt1_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                if (bIsDataLoaded == true)
                {
                    // The recalculate prompt needs a finished calculation, a stored row 0 value,
                    // and text that differs from that value.
                    if ((isCalculatedFlg == true) && txtCriticalPressureOrMolecularWt1.Text != arrcriticalPressureOrMoleculatwt[0, 0] && arrcriticalPressureOrMoleculatwt[0, 0] != null)
                        SetBtnRecalculate_Txtbox(txtCriticalPressureOrMolecularWt1);
                    if (clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Liquid.ToString())
                    {
                        clsGlobalVariables.Sizing.G_sCriticalPressureMin = txtCriticalPressureOrMolecularWt1.Text;
                        clsGlobalVariables.Sizing.G_sMolecularWtMin = string.Empty;
                    }
                    else if (clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Gas.ToString())
                    {
                        clsGlobalVariables.Sizing.G_sMolecularWtMin = txtCriticalPressureOrMolecularWt1.Text;
                        clsGlobalVariables.Sizing.G_sCriticalPressureMin = string.Empty;
                    }
                    clsGlobalVariables.objclsGlobalVariables.G_bIsDataChanged = true;
                }
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }

        /// <summary>
        /// Same as the first box, for row 1 and the Norm globals. The LostFocus handler above
        /// writes the same globals after normalising the separator, so the value stored last is the
        /// formatted text.
        /// </summary>
        private void txtCriticalPressureOrMolecularWt2_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                if (bIsDataLoaded == true)
                {
                    if ((isCalculatedFlg == true) && txtCriticalPressureOrMolecularWt2.Text != arrcriticalPressureOrMoleculatwt[1, 0] && arrcriticalPressureOrMoleculatwt[1, 0] != null)
                        SetBtnRecalculate_Txtbox(txtCriticalPressureOrMolecularWt2);
                    if (clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Liquid.ToString())
                    {
                        clsGlobalVariables.Sizing.G_sCriticalPressureNorm = txtCriticalPressureOrMolecularWt2.Text;
                        clsGlobalVariables.Sizing.G_sMolecularWtNorm = string.Empty;
                    }
                    else if (clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Gas.ToString())
                    {
                        clsGlobalVariables.Sizing.G_sMolecularWtNorm = txtCriticalPressureOrMolecularWt2.Text;
                        clsGlobalVariables.Sizing.G_sCriticalPressureNorm = string.Empty;
                    }
                    clsGlobalVariables.objclsGlobalVariables.G_bIsDataChanged = true;
                }
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }

        #endregion

        #endregion
        #endregion
    }
}
