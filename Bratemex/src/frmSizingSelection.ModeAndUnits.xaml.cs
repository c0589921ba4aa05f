/*
 * Handles the sizing window's project-mode switch, its input layout, its unit defaults and the
 * per-row lookup of fluid properties. SetMode drives a mode change: it clears or carries over the
 * service conditions, then calls SetSizingTextBoxesVisibility and SetUomsAsPreferences, and
 * finally pastes any carried values. Mode 1 shows one input column, while modes 2 and 3 show
 * three, and only mode 3 lets the user edit the fluid property boxes. State is shared through the
 * clsGlobalVariables.Sizing globals, G_iProjectMode and the row arrays such as arrInletPressure,
 * where column 0 holds the entered text and column 1 its unit. CommonThermodynamicPropCalc reads
 * one row of those arrays and writes the computed properties back through
 * SetPropertiesToTextboxes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Controls.DataVisualization.Charting;
using QuaroDor;
using SGlobal;
using System.Drawing.Printing;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Web.Services;
using Ionic.Zip;
using System.Drawing.Imaging;
using SPLPDFMerger;
using System.Reflection.Emit;
using System.Windows.Media.Media3D;
using Microsoft.Win32;
using System.Windows.Ink;

namespace Bratemex
{
    /// <summary>
    /// Interaction logic for frmSizingSelection.xaml
    /// </summary>
    public partial class frmSizingSelection : Window
    {
        #region Page methods
        /// <summary>
        /// Rebuilds the whole sizing form for the mode now picked in cboProjectMode. Service
        /// conditions are kept only when the new mode value is higher than the previous one. Any
        /// exception is shown in the error box and ends the rebuild early, so the steps after it do
        /// not run.
        /// </summary>
        private void SetMode()
        {
            try
            {
                // Read first because the combos are refilled further down this method, and this
                // unit is written back into arrFlowRate when the copied values are pasted.
                string sCopyFlowUOM = string.Empty;
                if (cboFlowRateUOM.SelectedValue != null)
                {
                    sCopyFlowUOM = cboFlowRateUOM.SelectedValue.ToString();
                }

                // These flags stay false while the form is rebuilt; bIsDataLoaded returns to true
                // only when the whole method runs without an exception.
                IsSetdecimalText = false;
                isCalculatedFlg = false;
                bIsDataLoaded = false;
                // G_iProjectMode still holds the previous mode here, because
                // SetSizingTextBoxesVisibility updates it later. Going from 3 to 2 (2 <= 3) clears
                // everything, while going from 1 to 2 (2 > 1) copies the conditions for pasting.
                if ((int)cboProjectMode.SelectedValue <= clsGlobalVariables.G_iProjectMode)
                {
                    ClearServiceConditionTxtBx();
                    ClearFluidPropertiesTxtBx();
                    rbVelocityLimit.IsChecked = true;
                    txtPipeSizeOrVelocity1.IsEnabled = true;
                    txtPipeSizeOrVelocity3.IsEnabled = true;
                    // Each chained assignment empties both the global limit and the matching array
                    // cell, for the first row (min) and the third row (max).
                    arrVelocityLimit[0, 0] = clsGlobalVariables.Sizing.G_sVelocityLimitMin = string.Empty;
                    arrVelocityLimit[2, 0] = clsGlobalVariables.Sizing.G_sVelocityLimitMax = string.Empty;
                    IsPasteOnModeChange = false;
                }
                else
                {
                    // Moving to a higher mode keeps the entered data, and IsPasteOnModeChange
                    // tells the end of this method to paste it back.
                    CopyServiceConditionOnModeChange();
                    IsPasteOnModeChange = true;
                }
                lblFlashingMessage.Visibility = Visibility.Hidden;
                lblCNCMessage.Visibility = Visibility.Hidden;
                ClearSizingGlobalData();
                // The fluid state starts as Gas after every mode change.
                sLiduidOrGasState = Convert.ToString(clsGlobalVariables.e_FluidType.Gas);
                clsGlobalVariables.objclsGlobalVariables.ResetMachineCurrentCulture();
                chkShowProperties.Visibility = Visibility.Visible;
                // Width and left margin are paired so the button's right edge stays in place: 111
                // + 79 = 190 for Calculate and 97 + 93 = 190 for Recalculate.
                btnCalculate.Content = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                                        LanguageResources.Resource.resCalculate, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                if (btnCalculate.Content.ToString() == string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resCalculate, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol))
                {
                    btnCalculate.Background = new ImageBrush { ImageSource = new BitmapImage(new Uri(clsObjectClass.objfrmSizingSelection.baseDir + "/Images/button_normal_Calculate.png", UriKind.Absolute)) };
                    btnCalculate.Width = 79;
                    btnCalculate.Margin = new Thickness(111, 16, 0, 0);
                }
                else
                {
                    btnCalculate.Background = new ImageBrush { ImageSource = new BitmapImage(new Uri(clsObjectClass.objfrmSizingSelection.baseDir + "/Images/button_normal_Recalculate.png", UriKind.Absolute)) };
                    btnCalculate.Width = 93;
                    btnCalculate.Margin = new Thickness(97, 16, 0, 0);
                }
                 
                clsGlobalVariables.Sizing.G_sOtherFluidName = string.Empty;
                clsGlobalVariables.Sizing.G_bIsRecalculate = false;
                // Must run after the comparison above, since it overwrites G_iProjectMode with the
                // new mode. It also sets up the grid columns that BindSizingGrid_RESET fills.
                SetSizingTextBoxesVisibility();
                FillCombos();
                InitializeValues();
                if (cboVelocityOrPipeSize.IsEnabled == false)
                {
                    cboVelocityOrPipeSize.IsEnabled = true;
                }
                // Detaches the old rows before the grid is rebound for the new mode.
                grdSizing.ItemsSource = null;
                BindSizingGrid_RESET();
                sPreviousMode = cboProjectMode.Text;
                SetUomsAsPreferences();
                // The fluid type is restored first, so the branch below can reload the flow-rate
                // unit list for that state. The list is reloaded before
                // PasteServiceConditionOnModeChange puts the copied values back.
                if (IsPasteOnModeChange)
                {
                    clsGlobalVariables.Sizing.G_sInputFluidType = sCopyFluidState; 
                    // The same copied unit goes into all three rows, so min, normal and max share
                    // one flow unit after the paste.
                    arrFlowRate[0, 1] = arrFlowRate[1, 1] = arrFlowRate[2, 1] = sCopyFlowUOM;
                    if (clsGlobalVariables.Sizing.G_sInputFluidType == Convert.ToString(clsGlobalVariables.e_FluidType.Liquid) || clsGlobalVariables.Sizing.G_sInputFluidType == Convert.ToString(clsGlobalVariables.e_FluidType.Liquid_Condensing))
                    {
                        clsObjectClass.objclquaroDorSelection.PopFlowrate(cboFlowRateUOM, "LiquidFlow");
                    }
                    else if (clsGlobalVariables.Sizing.G_sInputFluidType == Convert.ToString(clsGlobalVariables.e_FluidType.Gas))
                    {
                        clsObjectClass.objclquaroDorSelection.PopFlowrate(cboFlowRateUOM, "GasFlow");
                    }
                    else if (clsGlobalVariables.Sizing.G_sInputFluidType == Convert.ToString(clsGlobalVariables.e_FluidType.Steam))
                    {
                        clsObjectClass.objclquaroDorSelection.PopFlowrate(cboFlowRateUOM, "SteamFlow");
                    }
                    PasteServiceConditionOnModeChange();
                }
                ShowFluidProperties();
                // The valve-finder controls come back only if they were hidden and the fluid id is
                // not "31"; otherwise they keep their current visibility.
                if (btnValvefinder.Visibility == System.Windows.Visibility.Hidden)
                {
                    if (clsGlobalVariables.Sizing.G_sFluidId != 31.ToString())
                    {
                        btnValvefinder.Visibility = Visibility.Visible;
                        borderSelection.Visibility = Visibility.Visible;
                        BorderArticle.Visibility = Visibility.Visible;
                        lblArticle.Visibility = lblValveSelection.Visibility = Visibility.Visible;
                    }
                }
                bIsDataLoaded = true;
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
            // Sits outside the try, so the data-changed flag is cleared even when the rebuild
            // failed.
            clsGlobalVariables.objclsGlobalVariables.G_bIsDataChanged = false;
        }

        /// <summary>
        /// "mPas" and any unit not listed, including null, go through default to the
        /// absolute-viscosity label. The four kinematic units switch the label to kinematic
        /// viscosity.
        /// </summary>
        private void SetViscosityLabel(string ViscosityUOM)
        {
            switch (ViscosityUOM)
            {
                case "mPas":
                default:
                    lblAbsoluteViscosityOrComressibilityFactor.Text = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resAbsViscosity, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                    break;
                case "centistokes":
                case "mm2/s":
                case "ssu":
                case "m2/s":
                    lblAbsoluteViscosityOrComressibilityFactor.Text = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resKinematicViscosity, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                    break;
            }
        }

        /// <summary>
        /// Each unit combo takes the user's preferred value when one is stored and otherwise keeps
        /// its current selection. The result is then copied into the Sizing globals. If a combo
        /// ends up with no selection, ToString throws; the error box is shown and every later unit
        /// is left unset.
        /// </summary>
        private void SetUomsAsPreferences()
        {
            try
            {
                // Outlet pressure always uses the inlet pressure unit.
                cboOutletPressureUOM.SelectedValue = cboInletPressureUOM.SelectedValue = clsGlobalVariables.UserPreferances.Instance().sPressureUOM == null ? cboInletPressureUOM.SelectedValue : clsGlobalVariables.UserPreferances.Instance().sPressureUOM;
                lblOutletPressureUOM.Text = cboInletPressureUOM.Text;               
                // For liquids, the vapour and critical pressure labels show the inlet pressure
                // unit as well.
                if (clsGlobalVariables.Sizing.G_sInputFluidType == Convert.ToString(clsGlobalVariables.e_FluidType.Liquid))
                {
                    lblOutletPressureUOM.Text = lblVapourPressureUOM.Text = lblCriticalPressureUOM.Text = cboInletPressureUOM.Text;
                }
                clsGlobalVariables.Sizing.G_sOutletPressureUOM = clsGlobalVariables.Sizing.G_sInletPressureUOM = cboInletPressureUOM.SelectedValue.ToString();
                cboTempUOM.SelectedValue = clsGlobalVariables.UserPreferances.Instance().sTempreatureUOM == null ? cboTempUOM.SelectedValue : clsGlobalVariables.UserPreferances.Instance().sTempreatureUOM;
                clsGlobalVariables.Sizing.G_sTemperatureUOM = cboTempUOM.SelectedValue.ToString();
                clsGlobalVariables.Sizing.G_sFlowrateUOM = cboFlowRateUOM.SelectedValue.ToString();
                cboVelocityOrPipeSizeUOM.SelectedValue = clsGlobalVariables.UserPreferances.Instance().sVelocityUOM == null ? cboVelocityOrPipeSizeUOM.SelectedValue : clsGlobalVariables.UserPreferances.Instance().sVelocityUOM;
                clsGlobalVariables.Sizing.G_sVelocityUOM = clsGlobalVariables.Sizing.G_sVelocityUOM = cboVelocityOrPipeSizeUOM.SelectedValue.ToString();
                comboxRegulatorType.SelectedValue = clsGlobalVariables.UserPreferances.Instance().sRegulatorID == null ? comboxRegulatorType.SelectedValue : clsGlobalVariables.UserPreferances.Instance().sRegulatorID;                
                // The regulator type chosen in the combo is also stored as an integer for the
                // valve finder.
                clsGlobalVariables.ValveFinder.Instance().iRegulatorType = Convert.ToInt32(comboxRegulatorType.SelectedValue);
                // The pipe-size unit is fixed and does not come from the preferences.
                clsGlobalVariables.Sizing.G_sPipeSizeUOM = "mm/(inch)";
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }

        /// <summary>
        /// Lays out the service-condition panel and the sizing grid for modes 1, 2 and 3, and
        /// records that mode in G_iProjectMode. The first lines are defaults for every mode; any
        /// other mode value gets only these defaults and leaves G_iProjectMode unchanged.
        /// </summary>
        private void SetSizingTextBoxesVisibility()
        {
            txtOtherFluidName.Visibility = Visibility.Hidden; cboFluidStateForOther.Visibility = Visibility.Hidden;
            txtWarningMsg.Visibility = Visibility.Hidden;
            grpFluidName.Height = 100; brdFliudName.Height = 100;
            SetVisibilityValveDiagram(false);
            try
            {
                // The cast throws if no mode is selected; the catch shows that error and leaves
                // the defaults in place.
                if ((int)cboProjectMode.SelectedValue == 1)
                {
                    clsGlobalVariables.G_iProjectMode = 1;
                    txtOtherFluidName.Visibility = Visibility.Hidden; 
                    // Mode 1 shows grid columns 0 to 2 only.
                    grdSizing.Columns[3].Visibility = grdSizing.Columns[4].Visibility = grdSizing.Columns[5].Visibility = Visibility.Hidden;
                    grdSizing.Columns[2].Visibility = Visibility.Visible;
                    // 255 + 92 + 210 = 557, the same total as the modes 2 and 3 layout of 180 + 92
                    // + 3 × 95 = 557, so the grid keeps its width.
                    grdSizing.Columns[0].Width = 255; grdSizing.Columns[1].Width = 92; grdSizing.Columns[2].Width = 210;
                    lblNormal.Visibility = Visibility.Hidden; txtInletPressure2.Visibility = Visibility.Hidden; txtOutletPressure2.Visibility = Visibility.Hidden;
                    // With a single value per field, the first box is widened to 175 across three
                    // columns and boxes 2 and 3 are hidden. Modes 2 and 3 use 55 per box instead.
                    txtTemperature1.Width = 175; Grid.SetColumnSpan(txtTemperature1, 3); txtTemperature2.Visibility = Visibility.Hidden; txtTemperature3.Visibility = Visibility.Hidden;
                    txtTotalFlowrate1.Width = 175; Grid.SetColumnSpan(txtTotalFlowrate1, 3); txtTotalFlowrate2.Visibility = Visibility.Hidden; txtTotalFlowrate3.Visibility = Visibility.Hidden;
                    // Vapour and critical pressure are hidden in mode 1, and density and viscosity
                    // are shown but read-only.
                    txtVapourPressure1.Width = 175; Grid.SetColumnSpan(txtVapourPressure1, 3); txtVapourPressure1.IsEnabled = false; txtVapourPressure1.Visibility = Visibility.Hidden; txtVapourPressure2.Visibility = Visibility.Hidden; txtVapourPressure3.Visibility = Visibility.Hidden;
                    txtCriticalPressureOrMolecularWt1.Width = 175; Grid.SetColumnSpan(txtCriticalPressureOrMolecularWt1, 3); txtCriticalPressureOrMolecularWt1.IsEnabled = false; txtCriticalPressureOrMolecularWt1.Visibility = Visibility.Hidden; txtCriticalPressureOrMolecularWt2.Visibility = Visibility.Hidden; txtCriticalPressureOrMolecularWt3.Visibility = Visibility.Hidden;
                    Grid.SetColumnSpan(txtPipeSizeOrVelocity1, 3); txtPipeSizeOrVelocity2.Visibility = Visibility.Hidden;
                    txtDensity1.Width = 175;  Grid.SetColumnSpan(txtDensity1, 3); txtDensity1.IsEnabled = false;
                    txtAbsoluteViscosityOrZ1.Width = 175; Grid.SetColumnSpan(txtAbsoluteViscosityOrZ1, 3); txtAbsoluteViscosityOrZ1.IsEnabled = false;
                    txtTemperature1.TextAlignment = txtTotalFlowrate1.TextAlignment = txtVapourPressure1.TextAlignment = txtCriticalPressureOrMolecularWt1.TextAlignment = TextAlignment.Center;
                }
                else if ((int)cboProjectMode.SelectedValue == 2)
                {
                    clsGlobalVariables.G_iProjectMode = 2;
                    txtOtherFluidName.Visibility = Visibility.Hidden; 
                    // Modes 2 and 3 swap grid column 2 for columns 3 to 5, one for each of the
                    // three input rows.
                    grdSizing.Columns[3].Visibility = grdSizing.Columns[4].Visibility = grdSizing.Columns[5].Visibility = Visibility.Visible;
                    grdSizing.Columns[2].Visibility = Visibility.Hidden;
                    grdSizing.Columns[0].Width = 180; grdSizing.Columns[1].Width = 92; grdSizing.Columns[3].Width = 95; grdSizing.Columns[4].Width = 95; grdSizing.Columns[5].Width = 95;
                    lblNormal.Visibility = Visibility.Visible; txtInletPressure2.Visibility = Visibility.Visible; txtOutletPressure2.Visibility = Visibility.Visible;
                    txtTemperature1.Width = 55; Grid.SetColumnSpan(txtTemperature1,3); txtTemperature2.Visibility = Visibility.Visible; txtTemperature3.Visibility = Visibility.Visible;
                    txtTotalFlowrate1.Width = 55; Grid.SetColumnSpan(txtTotalFlowrate1,3); txtTotalFlowrate2.Visibility = Visibility.Visible; txtTotalFlowrate3.Visibility = Visibility.Visible;
                    // In mode 2 all property boxes are read-only, so their values can only come
                    // from the calculation.
                    txtVapourPressure1.Width = 55; Grid.SetColumnSpan(txtVapourPressure1,3); txtVapourPressure1.IsEnabled = false; txtVapourPressure2.IsEnabled = false; txtVapourPressure3.IsEnabled = false;
                    txtCriticalPressureOrMolecularWt1.Width = 55; Grid.SetColumnSpan(txtCriticalPressureOrMolecularWt1,3); txtCriticalPressureOrMolecularWt1.IsEnabled = false; txtCriticalPressureOrMolecularWt2.IsEnabled = false; txtCriticalPressureOrMolecularWt3.IsEnabled = false;
                    Grid.SetColumnSpan(txtPipeSizeOrVelocity1, 3);
                    txtDensity1.Width = 55; Grid.SetColumnSpan(txtDensity1, 3); txtDensity1.IsEnabled = false; txtDensity2.IsEnabled = false; txtDensity3.IsEnabled = false;
                    txtAbsoluteViscosityOrZ1.Width = 55; Grid.SetColumnSpan(txtAbsoluteViscosityOrZ1, 3); txtAbsoluteViscosityOrZ1.IsEnabled = false; txtAbsoluteViscosityOrZ2.IsEnabled = false; txtAbsoluteViscosityOrZ3.IsEnabled = false;
                }
                else if ((int)cboProjectMode.SelectedValue == 3)
                {
                    clsGlobalVariables.G_iProjectMode = 3;
                    // Mode 3 forces the property panel on and enables every property box, so the
                    // user can enter properties by hand.
                    chkShowProperties.IsChecked = true;
                    grdSizing.Columns[3].Visibility = grdSizing.Columns[4].Visibility = grdSizing.Columns[5].Visibility = Visibility.Visible;
                    grdSizing.Columns[2].Visibility = Visibility.Hidden;
                    grdSizing.Columns[0].Width = 180; grdSizing.Columns[1].Width = 92; grdSizing.Columns[3].Width = 95; grdSizing.Columns[4].Width = 95; grdSizing.Columns[5].Width = 95;
                    lblNormal.Visibility = Visibility.Visible; txtInletPressure2.Visibility = Visibility.Visible; txtOutletPressure2.Visibility = Visibility.Visible;
                    txtTemperature1.Width = 55; Grid.SetColumnSpan(txtTemperature1, 3); txtTemperature2.Visibility = Visibility.Visible; txtTemperature3.Visibility = Visibility.Visible;
                    txtTotalFlowrate1.Width = 55; Grid.SetColumnSpan(txtTotalFlowrate1, 3); txtTotalFlowrate2.Visibility = Visibility.Visible; txtTotalFlowrate3.Visibility = Visibility.Visible;
                    txtVapourPressure1.Width = 55; Grid.SetColumnSpan(txtVapourPressure1, 3); txtVapourPressure1.IsEnabled = true; txtVapourPressure2.IsEnabled = true; txtVapourPressure3.IsEnabled = true;
                    txtCriticalPressureOrMolecularWt1.Width = 55; Grid.SetColumnSpan(txtCriticalPressureOrMolecularWt1, 3); txtCriticalPressureOrMolecularWt1.IsEnabled = true; txtCriticalPressureOrMolecularWt2.IsEnabled = true; txtCriticalPressureOrMolecularWt3.IsEnabled = true;
                    Grid.SetColumnSpan(txtPipeSizeOrVelocity1, 3); 
                    txtDensity1.Width = 55; Grid.SetColumnSpan(txtDensity1, 3); txtDensity1.IsEnabled = true; txtDensity2.IsEnabled = true; txtDensity3.IsEnabled = true;
                    txtAbsoluteViscosityOrZ1.Width = 55; Grid.SetColumnSpan(txtAbsoluteViscosityOrZ1, 3); txtAbsoluteViscosityOrZ1.IsEnabled = true; txtAbsoluteViscosityOrZ2.IsEnabled = true; txtAbsoluteViscosityOrZ3.IsEnabled = true;
                }                
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }               

        /// <summary>
        /// Computes fluid properties for one input row; txtNo is 1, 2 or 3 and selects array row
        /// txtNo - 1. Nothing is computed when pressure or temperature is empty, when the
        /// temperature is "-", or when the fluid is the "other" entry. Errors, including failed
        /// number parsing, go to the error box.
        /// </summary>
        private void CommonThermodynamicPropCalc(int txtNo)
        {
            // The row's text boxes are found by name, so the XAML names must end in the same 1 to
            // 3 suffix.
            TextBox txtT = (TextBox)pnlServiceCondition.FindName("txtTemperature" + txtNo);
            TextBox txtPvap = (TextBox)pnlServiceCondition.FindName("txtVapourPressure" + txtNo);
            TextBox txtPcritOrMw = (TextBox)pnlServiceCondition.FindName("txtCriticalPressureOrMolecularWt" + txtNo);
            TextBox txtViscOrZ = (TextBox)pnlServiceCondition.FindName("txtAbsoluteViscosityOrZ" + txtNo);
            TextBox txtDensity = (TextBox)pnlServiceCondition.FindName("txtDensity" + txtNo);
            Sizing_CalculateThermoDynamicProperties objPV = objObjectClass.clsPvCalculation_Instance();
            clsGlobalVariables.objclsGlobalVariables.ResetMachineCurrentCulture();
            try
            {                
                // A null inlet pressure becomes empty, so the string comparisons below treat it as
                // missing input.
                arrInletPressure[txtNo - 1, 0] = arrInletPressure[txtNo - 1, 0] != null ? arrInletPressure[txtNo - 1, 0] : string.Empty;
                if (arrInletPressure[txtNo - 1, 0] != string.Empty && arrTemperature[txtNo - 1, 0] != string.Empty && clsGlobalVariables.Sizing.G_sFluidName != clsGlobalVariables.G_sOtherDesc.ToLower() && arrTemperature[txtNo - 1, 0] != string.Empty
                    && arrTemperature[txtNo - 1, 0] != "-" && arrTemperature[txtNo - 1, 0] != null)
                {
                    // The temperature text goes through getTempfromText before parsing. Properties
                    // are computed only while isTempFlg is set.
                    string tempTemperature = getTempfromText(arrTemperature[txtNo - 1, 0] != null ? arrTemperature[txtNo - 1, 0] : string.Empty);
                    if (isTempFlg == true)
                    {
                        double dblTempPv = 0, dblDensity = 0, dblViscOrZ = 0, dblPcritOrmw = 0;
                        double dblTempDensity = 0, dblTempViscOrZ = 0, dblTempPcritOrMw = 0, dblTempPvap = 0;
                        // Both unit combos must have a selection, since their units (column 1 of
                        // the arrays) are passed to the calculations.
                        if (arrTemperature[txtNo - 1, 0].Trim() != "" && arrTemperature[txtNo - 1, 0] != null
                            && cboInletPressureUOM.SelectedIndex >= 0 && cboTempUOM.SelectedIndex >= 0)
                        {
                            // The liquid path also runs when the fluid type equals the localized
                            // fluid-state text.
                            if (clsGlobalVariables.Sizing.G_sInputFluidType == Convert.ToString(clsGlobalVariables.e_FluidType.Liquid) ||
                                clsGlobalVariables.Sizing.G_sInputFluidType == Convert.ToString(clsGlobalVariables.e_FluidType.Liquid_Condensing) ||
                                 clsGlobalVariables.Sizing.G_sInputFluidType == string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resFluidState, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol))
                            {
                                // Fluid id "57" is excluded from the liquid calculation.
                                if (clsGlobalVariables.Sizing.G_sFluidId != "57")
                                {
                                    objPV.Calculate_ThermoDynamicProperties(clsGlobalVariables.Sizing.G_sFluidName, Convert.ToDouble(clsGlobalVariables.Sizing.G_sFluidId),
                                        arrTemperature[txtNo - 1, 1], arrInletPressure[txtNo - 1, 1], 5, Convert.ToDouble(arrInletPressure[txtNo - 1, 0]),
                                        Convert.ToDouble(tempTemperature), ref dblTempPvap, ref dblTempViscOrZ, ref dblTempDensity, ref dblTempPcritOrMw, isSat);
                                    // Density is scaled by 1000 before it is displayed.
                                    SetPropertiesToTextboxes(dblTempPvap, dblTempViscOrZ, dblTempDensity * 1000, dblTempPcritOrMw, txtNo);
                                }
                            }
                            // The gas path skips fluid ids "57", "41" and an empty id.
                            if (clsGlobalVariables.Sizing.G_sInputFluidType == Convert.ToString(clsGlobalVariables.e_FluidType.Gas) && clsGlobalVariables.Sizing.G_sFluidId != "57" && clsGlobalVariables.Sizing.G_sFluidId != "" && clsGlobalVariables.Sizing.G_sFluidId != "41")
                            {
                                objPV.Get_GasProperties(Convert.ToDouble(clsGlobalVariables.Sizing.G_sFluidId), clsGlobalVariables.Sizing.G_sFluidName, arrTemperature[txtNo - 1, 1], arrInletPressure[txtNo - 1, 1],
                                    Convert.ToDouble(arrInletPressure[txtNo - 1, 0]), Convert.ToDouble(tempTemperature), ref dblTempPcritOrMw, ref dblTempViscOrZ,
                                    ref dblTempPvap, ref dblTempDensity, ref dblDensity);
                                // The four values are passed in a different order than in the
                                // liquid branch, and SetPropertiesToTextboxes takes them by
                                // position. The order in each branch decides which box gets which
                                // value.
                                SetPropertiesToTextboxes(dblTempViscOrZ, dblTempPcritOrMw, dblDensity, dblTempDensity, txtNo); 
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
            finally
            {
                // Drops this method's reference to the calculator whether or not the calculation
                // succeeded.
                objPV = null;
            }
        }
        #endregion Functions
    }
}
