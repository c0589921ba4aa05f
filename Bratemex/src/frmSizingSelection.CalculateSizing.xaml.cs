/*
 * Runs the sizing calculation for the sizing selection window, switches between pipe-size and
 * velocity-limit input, and turns warning IDs into on-screen text. CalculateSizing validates
 * inputs by project mode (1 basic, 2 expert, 3 PED), showing a message and returning on the first
 * failure. It then sends liquid or gas data to the matching calculation step by fluid-type string,
 * updates the pipe size combos and the optional pipe extension, checks velocities and updates the
 * Calculate button. Warnings travel in the shared comma-separated string WarningsId:
 * CheckVelocityExceed may append "1," before ShowAllWarningMessagequaroDor writes one line per ID.
 * ClearAllData resets form, global and PED state and derives the fluid type again.
 */
#define DEBUG

using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.DataVisualization.Charting;

using QuaroDor;
using SGlobal;

using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Windows.Media;



namespace Bratemex
{
    public partial class frmSizingSelection : Window
    {
        // ReSharper disable InconsistentNaming
        private void rbPipeSize_Checked(object sender, RoutedEventArgs e)
        {
            // In pipe-size mode the first size/velocity box stays visible, but both it and
            // txtPipeSizeOrVelocity3 are disabled while the inlet and outlet pipe size combos
            // become editable.
            txtPipeSizeOrVelocity1.Visibility = Visibility.Visible;
            txtPipeSizeOrVelocity1.IsEnabled = txtPipeSizeOrVelocity3.IsEnabled = false;
            
            cboInletPipeSize.IsEnabled = cboOutletPipeSize.IsEnabled = true;

            try
            {
              
                // Only the enable and visibility toggles above run before the form data is loaded;
                // the global sizing state changes only once bIsDataLoaded is true.
                if (bIsDataLoaded == true)
                {
                    // Once a calculation has run, a mode switch goes through
                    // SetBtnRecalculate_CmbBox before the globals below are changed.
                    if (isCalculatedFlg == true)                    
                    {
                        SetBtnRecalculate_CmbBox();
                    }
                    // "1" records pipe-size mode in the shared sizing state that the calculation
                    // reads.
                    clsGlobalVariables.Sizing.G_sIsSelected_VelocityLimitOrPipeSize = "1";
                    imgVelocityLimitInfo.Visibility = Visibility.Hidden;

                    cboInletPipeSize.Visibility = cboOutletPipeSize.Visibility = Visibility.Visible;
                    
                    // A null or empty unit falls back to "mm/(inch)", so the assignments below
                    // always carry a unit.
                    if (clsGlobalVariables.Sizing.G_sPipeSizeUOM == "" || clsGlobalVariables.Sizing.G_sPipeSizeUOM == null)
                    {
                        clsGlobalVariables.Sizing.G_sPipeSizeUOM = "mm/(inch)";
                    }

                    string strPipeSizeUOM = clsGlobalVariables.Sizing.G_sPipeSizeUOM;
                    // The chained assignment writes the unit to row 0, column 1 of
                    // arrInletPipeSizePED and also back to the global.
                    arrInletPipeSizePED[0, 1] = clsGlobalVariables.Sizing.G_sPipeSizeUOM = strPipeSizeUOM;
                    // With no stored pipe sizes yet, both slots take the inlet combo's current
                    // value, so inlet and outlet start out equal. If SelectedValue is null here,
                    // ToString throws and the catch below shows the error.
                    if (arrPipeSize[0, 0] == null && arrPipeSize[0, 1] == null)
                    {
                        arrPipeSize[0, 0] = cboInletPipeSize.SelectedValue.ToString();
                        arrPipeSize[0, 1] = cboInletPipeSize.SelectedValue.ToString();
                    }
                    // The stored pair is pushed back into the combos, and the inlet value is also
                    // copied into row 0, column 0 of arrInletPipeSizePED.
                    cboInletPipeSize.SelectedValue = arrInletPipeSizePED[0, 0] = arrPipeSize[0, 0];
                    cboOutletPipeSize.SelectedValue = arrPipeSize[0, 1];

                    // The inlet size becomes the global minimum and the outlet size the global
                    // maximum.
                    clsGlobalVariables.Sizing.G_sPipeSizeMin = arrPipeSize[0, 0];
                    clsGlobalVariables.Sizing.G_sPipeSizeMax = arrPipeSize[0, 1];

                }
            }
            catch (Exception ex)
            {
                // Every exception is shown in full in an error box, and the handler then returns
                // normally.
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }

        /// <summary>
        /// A pass runs in a fixed order: validation, calculation dispatch, post-processing, then
        /// warning output. Any validation failure returns before the wait cursor is set, so nothing
        /// is calculated and the cursor stays unchanged.
        /// </summary>
        private void CalculateSizing()
        {

            // i walks the service condition points 1 to 3 in the expert and PED validation loops
            // below.
            int i = 0;
            try
            {
                lblFlashingMessage.Visibility = System.Windows.Visibility.Hidden;
                

                //Reset to machine culture after calculation
                clsGlobalVariables.objclsGlobalVariables.ResetMachineCurrentCulture();

                i = 0;
                // The warning text is reset to its heading on every run, because
                // ShowAllWarningMessagequaroDor only appends to it.
                txtWarningMsg.Text = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resWarSugg, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                // The warning box stays hidden until ShowAllWarningMessagequaroDor finds an ID it
                // displays.
                txtWarningMsg.Visibility = System.Windows.Visibility.Hidden;

                //Validate the entered sizing inputs based on Project mode
                if (clsGlobalVariables.G_iProjectMode == 1) //basic mode
                {
                    // ValidateBasicMode_Input returns true when the service conditions are empty,
                    // which is handled in the else branch. With inputs present, basic mode checks
                    // pressure and temperature for point 1 only.
                    if (ValidateBasicMode_Input() == false)
                    {
                        if (ValidateInletPressureTemperature(1) == false)
                        {
                            return;
                        }
                    }
                    else
                    {
                        // DoEvents lets pending Windows Forms messages run before the modal
                        // message box opens.
                        System.Windows.Forms.Application.DoEvents();
                        string strErrService = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resPlsEntrSerCon, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                        frmMessageBox.ShowMsg(strErrService, string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resServiceConditions, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol), frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Info);
                        // Only this basic-mode path sets the flag to true; a run that reaches the
                        // calculation sets it back to false.
                        isServiceConditionEmpty = true;
                        return;
                    }
                    // Gas and steam skip this check. For the other fluid types, empty fluid
                    // properties at point 1 stop the run.
                    if (ValidateEmptyFluidProperties_Basic_ExpertMode(1) == true && clsGlobalVariables.Sizing.G_sInputFluidType != (clsGlobalVariables.e_FluidType.Gas).ToString() && clsGlobalVariables.Sizing.G_sInputFluidType != (clsGlobalVariables.e_FluidType.Steam).ToString())
                    {
                        System.Windows.Forms.Application.DoEvents();
                        string strErrService = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resTempOutStdCal, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                        frmMessageBox.ShowMsg(strErrService, string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resServiceConditions, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol), frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Info);
                        return;
                    }
                }
                else if (clsGlobalVariables.G_iProjectMode == 2 || clsGlobalVariables.G_iProjectMode == 3) // expert & ped modes
                {
                    // With fluid value "57" selected, an empty txtOtherFluidName is painted with
                    // the error brush and the run stops before any other expert-mode validation.
                    if (cmboxFluidName.SelectedValue.ToString() == "57" && txtOtherFluidName.Text == "")
                    {
                        txtOtherFluidName.Background = (Brush)new BrushConverter().ConvertFromString("#FFB7052d"); ;
                        
                        System.Windows.Forms.Application.DoEvents();
                        string strErrService = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resPlsEntrFluidName, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                        frmMessageBox.ShowMsg(strErrService, string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resServiceConditions, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol), frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Info);
                        return;
                    }

                    if (ValidateExpertMode_Input() == false)
                    {
                        #region Set default Velocity if limited and unedited
                        // In velocity-limit mode, each IscustVelocityLimit row whose first column
                        // is still "-1" gets a default limit from SetVelocityLimit_ExpertMode. Row
                        // 0 uses the inlet pressures and row 1 the outlet pressures.
                        if (rbVelocityLimit.IsChecked == true)
                        {
                            if (IscustVelocityLimit[0, 0] == "-1")
                                SetVelocityLimit_ExpertMode(txtPipeSizeOrVelocity1, arrInletPressure);
                            if (IscustVelocityLimit[1, 0] == "-1")
                                SetVelocityLimit_ExpertMode(txtPipeSizeOrVelocity3, arrOutletPressure);
                        }
                        #endregion

                        i = 1;
                        // Points 1 to 3 are checked in turn, and pressure and temperature are
                        // validated only where txtInletPressureN has text; the first failing point
                        // ends the run. For example, if only points 1 and 3 are filled, point 2 is
                        // skipped. FindName must find each of the three boxes, or the cast result
                        // is null and the Text access throws.
                        for (; i <= 3; i++)
                        {
                            TextBox inletpressureTextBox = (TextBox)pnlServiceCondition.FindName("txtInletPressure" + i);
                            if (inletpressureTextBox.Text != string.Empty)
                            {
                                if (ValidateInletPressureTemperature(i) == false)
                                {
                                    return;
                                }

                            }
                        }
                    }
                    else
                    {
                        System.Windows.Forms.Application.DoEvents();
                        string strErrService = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resPlsEntrSerCon, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                        frmMessageBox.ShowMsg(strErrService, string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resServiceConditions, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol), frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Info);
                        return;
                    }
                    // In expert mode (2) and PED mode (3) the same empty-property check runs for
                    // each point but shows a different message. Gas and steam are exempt here too.
                    i = 1;
                    // Every point is checked here, including points whose pressure box is empty,
                    // and the first point that fails stops the run.
                    for (; i <= 3; i++)
                    {
                        if (ValidateEmptyFluidProperties_Basic_ExpertMode(i) == true && clsGlobalVariables.Sizing.G_sInputFluidType != (clsGlobalVariables.e_FluidType.Gas).ToString() && clsGlobalVariables.Sizing.G_sInputFluidType != (clsGlobalVariables.e_FluidType.Steam).ToString())
                        {
                            if (clsGlobalVariables.G_iProjectMode == 2)
                            {
                                System.Windows.Forms.Application.DoEvents();
                                string strErrService = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resTempOutStdCal, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                                frmMessageBox.ShowMsg(strErrService, string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resServiceConditions, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol), frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Info);
                                return;
                            }
                            else if (clsGlobalVariables.G_iProjectMode == 3)
                            {
                                System.Windows.Forms.Application.DoEvents();
                                string strErrService = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resPlsEntrFlProper, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                                frmMessageBox.ShowMsg(strErrService, string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resServiceConditions, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol), frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Info);
                                return;
                            }
                        }
                    }
                    
                }
                #region show alert msg when Pipe size radio button is selected
                // The pipe-size notice appears only when no article is selected, and its text is a
                // fixed string rather than a language resource.
                if (rbPipeSize.IsChecked == true) // this condition satisfy only if Pipe size radio button is checked.
                {
                        if (!bIsArticleSelected)
                        {
                            System.Windows.Forms.Application.DoEvents();
                            frmMessageBox.ShowMsg("The next calculation is based on the Pipe Size.", "Sizing", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Info);
                        }
                }
                #endregion

                #region Calculate Sizing

                // The wait cursor is set only after all validation has passed, and it is cleared
                // at the end of the method on both the normal and the exception path.
                Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                isServiceConditionEmpty = false;
                // The match covers both English and German fluid-type names. Any other value skips
                // both calculation steps, but the steps that follow still run.
                switch (clsGlobalVariables.Sizing.G_sInputFluidType)
                {
                    case "Water":
                    case "Wasser":
                    case "Liquid":
                    case "Flüssigkeit":
                        GetInitialDataForLiquidCalculation();
                        break;
                    case "Gas":
                    case "Steam":
                    case "Dampf":
                        GetInitialDataForGasCalculation();
                        break;
                    default:
                        break;
                }

                //Reset to machine culture after calculation
                clsGlobalVariables.objclsGlobalVariables.ResetMachineCurrentCulture();

                // The pipe size combos are updated after the culture reset, so values are handled
                // in the machine culture.
                SetPipeSizeComboAfterCalculation();
                                
                #region Get Pipe extension
                // A pipe extension is fetched only for regulator type value "101"; for other types
                // G_sPipeExtension is not refreshed by this method.
                if (comboxRegulatorType.SelectedValue.ToString() == "101") {
                    GetPipeExtension();
                }
                
                #endregion Get Pipe extension
                #region Check VelocityLimit Exceed
                
                // This must come before ShowAllWarningMessagequaroDor, because it may add warning 1
                // to WarningsId.
                CheckVelocityExceed();
                
                #endregion Check VelocityLimit Exceed

                // The valve diagram text is set after the velocity check and before the button and
                // warnings are updated.
                SetValveDiagramText();

                // Setting this flag makes a later rbPipeSize_Checked call go through
                // SetBtnRecalculate_CmbBox.
                isCalculatedFlg = true;

                // If the button does not show the localized Calculate text, that text is restored
                // and G_bIsRecalculate is cleared. The inner comparison runs just after the
                // assignment, so this path gets the Calculate image, width 79 and left margin 111.
                if (btnCalculate.Content.ToString() != string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resCalculate, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol))
                {
                    btnCalculate.Content = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resCalculate, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                    clsGlobalVariables.Sizing.G_bIsRecalculate = false;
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
                }

                // Runs last so that the text includes every ID added during the calculation and by
                // CheckVelocityExceed.
                ShowAllWarningMessagequaroDor();
                #endregion Calculate Sizing
            }

            catch (Exception ex)
            {
                
                // The cursor is cleared here as well, so an exception thrown after the wait cursor
                // was set does not leave it busy.
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
                Mouse.OverrideCursor = null;
            }
            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Builds warning text from WarningsId, one "\n# " line per ID, appended to the heading
        /// that CalculateSizing resets. The trailing comma is trimmed before the split, for example
        /// "1,4," becomes "1,4" and then ["1", "4"], so no empty ID reaches Convert.ToInt32. A
        /// non-numeric ID throws and the error box is shown.
        /// </summary>
        private void ShowAllWarningMessagequaroDor()
        {
            string s1 = string.Empty;
            try
            {
                if (clsGlobalVariables.objclsGlobalVariables.WarningsId != string.Empty)
                {
                    s1 = clsGlobalVariables.objclsGlobalVariables.WarningsId.TrimEnd(',');
                    string[] strArrWarID;
                    strArrWarID = s1.Split(',');
                    for (int nWarnings = 0; nWarnings < strArrWarID.Length; nWarnings++)
                    {
                        // IDs 5 and 6 are left to the pressure-loss label, so they neither show a
                        // line nor make the box visible.
                        if (strArrWarID[nWarnings] != "5" && strArrWarID[nWarnings] != "6")
                        {
                            txtWarningMsg.Visibility = Visibility.Visible;
                        // ID 4 carries G_sPipeExtension: for tr-TR the value replaces the
                        // "ToReplace" marker in the message, and for other cultures it is added
                        // after a space.
                        if (strArrWarID[nWarnings] == "4")
                        {
                            if (clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol == "tr-TR")
                            {
                                txtWarningMsg.Text += "\n# " + objclscommon.GetWarningMsg(Convert.ToInt32(strArrWarID[nWarnings])).ToString().Replace("ToReplace", clsGlobalVariables.Sizing.G_sPipeExtension) + " ";
                            }
                            else
                            {
                                txtWarningMsg.Text += "\n# " + objclscommon.GetWarningMsg(Convert.ToInt32(strArrWarID[nWarnings])).ToString() + " " + clsGlobalVariables.Sizing.G_sPipeExtension;
                            }
                        }
                        else
                        {
                            // For all other IDs, tr-TR still runs the "ToReplace" substitution,
                            // while other cultures use the message text unchanged.
                            if (clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol == "tr-TR")
                            {
                                txtWarningMsg.Text += "\n# " + objclscommon.GetWarningMsg(Convert.ToInt32(strArrWarID[nWarnings])).ToString().Replace("ToReplace", clsGlobalVariables.Sizing.G_sPipeExtension) + " ";
                            }
                            else
                            {
                                txtWarningMsg.Text += "\n# " + objclscommon.GetWarningMsg(Convert.ToInt32(strArrWarID[nWarnings])).ToString();
                            }
                        }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }

        /// <summary>
        /// Controls the separate pressure-loss label from WarningsId. Contains('5') tests single
        /// characters, so any ID containing the digit 5 turns this branch on.
        /// </summary>
        private void ShowAllWarningMessagesPressureLoss()
        {
            string s1 = string.Empty;
            try
            {
                if (clsGlobalVariables.objclsGlobalVariables.WarningsId != string.Empty)
                {
                    if (clsGlobalVariables.objclsGlobalVariables.WarningsId.Contains('5'))
                    {
                        #region green warning Visibility
                        // The label is filled and shown only while btnPressureLoss is visible;
                        // otherwise the label keeps its current state.
                        if (btnPressureLoss.Visibility.ToString() == "Visible")
                        {
                            txtBPresssureWarning.Content = objclscommon.GetWarningMsg(5);
                            txtBPresssureWarning.Visibility = System.Windows.Visibility.Visible;
                        }
                        #endregion green warning Visibility
                    }
                    else
                    {
                        #region green warning Visibility
                        {
                            // String Replace removes every "5," and "6," substring, for example
                            // "1,5,6," becomes "1,". This keeps those IDs out of WarningsId once
                            // the label is hidden.
                            txtBPresssureWarning.Visibility = System.Windows.Visibility.Hidden;
                            clsGlobalVariables.objclsGlobalVariables.WarningsId = clsGlobalVariables.objclsGlobalVariables.WarningsId.Replace("5,", "");
                            clsGlobalVariables.objclsGlobalVariables.WarningsId = clsGlobalVariables.objclsGlobalVariables.WarningsId.Replace("6,", "");
                        }
                        #endregion green warning Visibility
                    }
                }
            }

            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }

        /// <summary>
        /// Adds warning ID 1 when any of the six inlet or outlet velocities (min, norm, max) is at
        /// or above the lower velocity limit in m/s. Velocity values that are empty strings are
        /// skipped.
        /// </summary>
        private void CheckVelocityExceed()
        {
            string sTempLimitMin = string.Empty;
            try
            {
                if (cboVelocityOrPipeSizeUOM.SelectedValue.ToString() == "ft/s")
                {
                    if (txtPipeSizeOrVelocity1.Text != "")
                    {
                        sTempLimitMin = Math.Round(Convert.ToDouble(objUnitconv.convertVelocityToMetric(Convert.ToDouble(arrVelocityLimit[0, 0]), "ft/s").ToString()), 4).ToString();
                    }
                }
                else // m/s
                {
                    sTempLimitMin = clsGlobalVariables.Sizing.G_sVelocityLimitMin;
                }
                if (clsGlobalVariables.Sizing.G_sInletVelocityMin != string.Empty && Convert.ToDouble(clsGlobalVariables.Sizing.G_sInletVelocityMin) >= Convert.ToDouble(sTempLimitMin) ||
                    clsGlobalVariables.Sizing.G_sInletVelocityNorm != string.Empty && Convert.ToDouble(clsGlobalVariables.Sizing.G_sInletVelocityNorm) >= Convert.ToDouble(sTempLimitMin) ||
                    clsGlobalVariables.Sizing.G_sInletVelocityMax != string.Empty && Convert.ToDouble(clsGlobalVariables.Sizing.G_sInletVelocityMax) >= Convert.ToDouble(sTempLimitMin) ||
                    clsGlobalVariables.Sizing.G_sOutletVelocityMin != string.Empty && Convert.ToDouble(clsGlobalVariables.Sizing.G_sOutletVelocityMin) >= Convert.ToDouble(sTempLimitMin) ||
                    clsGlobalVariables.Sizing.G_sOutletVelocityNorm != string.Empty && Convert.ToDouble(clsGlobalVariables.Sizing.G_sOutletVelocityNorm) >= Convert.ToDouble(sTempLimitMin) ||
                    clsGlobalVariables.Sizing.G_sOutletVelocityMax != string.Empty && Convert.ToDouble(clsGlobalVariables.Sizing.G_sOutletVelocityMax) >= Convert.ToDouble(sTempLimitMin))
                {
                    // The substring check keeps "1," from being appended again when WarningsId
                    // already holds it from an earlier run.
                    if (!clsGlobalVariables.objclsGlobalVariables.WarningsId.Contains("1"))
                    {
                        clsGlobalVariables.objclsGlobalVariables.WarningsId += "1,";
                    }
                }
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
            // The culture is reset after both the normal and the exception path.
            clsGlobalVariables.objclsGlobalVariables.ResetMachineCurrentCulture();
        }
        private void btnDeleteAllInput_Click(object sender, RoutedEventArgs e)
        {
            // Clearing is the whole click action: no confirmation is asked and ClearAllData
            // handles its own errors.
            ClearAllData();
        }
        
        /// <summary>
        /// Resets flags, text boxes, global sizing data and valve-finder data, then reinitializes
        /// PED and pressure loss. Afterwards it sets the fluid type again from the fluid combos and
        /// returns the Calculate button to its normal look.
        /// </summary>
        private void ClearAllData()
        {
            try
            {
                #region Clear Sizing Calculation Parameters
                #region Declaring and Initializing All Required Elements
                IsMsgShown = false;
                clsGlobalVariables.Sizing.G_bIsUserChange = false;
                bNoValveAvailable = false;

                isServiceConditionEmpty = false;
                lblCNCMessage.Visibility = System.Windows.Visibility.Hidden;
                txtWarningMsg.Visibility = System.Windows.Visibility.Hidden;
                lblFlashingMessage.Visibility = System.Windows.Visibility.Hidden;

                #endregion
                ClearServiceConditionTxtBx();
                ClearFluidPropertiesTxtBx();                
                ClearSizingGlobalData();
                ClearValveFinderdata();

                objclscommon.InitializePED();
                objclscommon.InitializePressureLoss();
                // For fluid value "57", an unchecked similar-to box takes the fluid type from
                // cboFluidStateForOther. A checked box maps water to Liquid and saturated steam to
                // Gas, each with its matching text; any other similar fluid leaves the type
                // unchanged.
                if (cmboxFluidName.SelectedValue.ToString() == "57")
                {
                    if (false == chkMyFluidSimilarTo.IsChecked)
                    {
                        clsGlobalVariables.Sizing.G_sInputFluidType = cboFluidStateForOther.SelectedValue.ToString();
                    }
                    else if (true == chkMyFluidSimilarTo.IsChecked)
                    {
                        if (cboSimilarFluidListForOther.SelectedValue.ToString() == ((int)clsGlobalVariables.e_FluidNames.Water).ToString())
                        {
                            clsGlobalVariables.Sizing.G_sInputFluidType = (clsGlobalVariables.e_FluidType.Liquid).ToString();
                            txtFluidType.Text = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resFlStInComp, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                        }
                        else if (cboSimilarFluidListForOther.SelectedValue.ToString() == ((int)clsGlobalVariables.e_FluidNames.Saturated_steam).ToString())
                        {
                            clsGlobalVariables.Sizing.G_sInputFluidType = (clsGlobalVariables.e_FluidType.Gas).ToString();
                            txtFluidType.Text = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resFlStComp, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                        }
                    }
                }

                SetVisibilityValveDiagram(false);                

                // Water or saturated steam selected directly sets the type the same way. This runs
                // after the "57" block, so for these fluids it decides the final value.
                if (cmboxFluidName.SelectedValue.ToString() == ((int)clsGlobalVariables.e_FluidNames.Water).ToString())
                {
                    clsGlobalVariables.Sizing.G_sInputFluidType = (clsGlobalVariables.e_FluidType.Liquid).ToString();
                    txtFluidType.Text = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resFlStInComp, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                }

                else if (cmboxFluidName.SelectedValue.ToString() == ((int)clsGlobalVariables.e_FluidNames.Saturated_steam).ToString())
                {
                    clsGlobalVariables.Sizing.G_sInputFluidType = (clsGlobalVariables.e_FluidType.Gas).ToString();
                    txtFluidType.Text = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resFlStComp, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                }

                // Resets the velocity/pipe-size selector to its first entry.
                cboVelocityOrPipeSize.SelectedIndex = 0;
                btnCalculate.Content = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resCalculate, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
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
                // A save-data instance is created when none exists, so later saving has an object
                // to use.
                if (clsObjectClass.objclsSaveData == null)
                {
                    clsObjectClass.clsSaveData_Instance();
                }
                if (clsGlobalVariables.ValveFinder.Instance().sSelectedArticle != null)
                {
                    clsGlobalVariables.SafetyValve.IsPEDCalculated = false;
                }
                // The previous PED flag is kept in bIsPED before it is cleared. IsPEDCalculated is
                // cleared only while an article is selected, but IsSRVCalculated is always
                // cleared.
                Boolean bIsPED = clsGlobalVariables.PED.InstancePED().bIsPEDExist;
                clsGlobalVariables.PED.InstancePED().bIsPEDExist = false;
                if (clsGlobalVariables.ValveFinder.Instance().sSelectedArticle != null)
                {
                    clsGlobalVariables.SafetyValve.IsPEDCalculated = false;
                }
                clsGlobalVariables.SafetyValve.IsSRVCalculated = false;                
                #endregion Clear Sizing Calculation Parameters

                SetFlowTextBoxes();

                // Clearing the stored previous fluid state means the next comparison against it
                // starts from an empty string.
                sPrevFliudState = string.Empty;
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }

    }
}
