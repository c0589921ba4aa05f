/*
 * Checks the service-condition inputs (pressures, temperature and pipe size or velocity) and
 * returns whether sizing may go on. It reads the cached arrays arrInletPressure, arrOutletPressure
 * and arrTemperature, where column 0 of a row holds the typed text and column 1 its unit. It
 * converts the values through objUnitconv and tests them against fixed limits in a set order. The
 * global project mode picks which rows are read, and mode 1 may reorder the typed pressures first.
 * The first failing rule ends the call with false, after a frmMessageBox message or, when
 * bIsValveFinderClick is set and comboConn is visible, after hiding the selection controls.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.DataVisualization.Charting;
using System.Windows.Media;
using System.Windows.Media.Imaging;


using Bratemex;

namespace Bratemex
{
    public partial class frmSizingSelection : Window
    {
        #region Common Validation Functions

        /// <summary>
        /// Returns true only when every rule passes, and each check is reached only if the earlier
        /// ones passed, so at most one failure is reported per call. itxtNo is the 1-based row read
        /// in project modes 2 and 3 and in the steam check; in those modes a value below 1 or past
        /// the last row throws, and the catch returns false. The call can change form state even
        /// when it returns false: in mode 1 it may swap the pressure text boxes and array cells,
        /// and it fills an empty temperature cell from the form.
        /// </summary>
        private bool ValidateInletPressureTemperature(int itxtNo)
        {
            // All four start at 0, so a project mode other than 1, 2 or 3 leaves them at 0. The
            // lower-bound pressure check then rejects the input before any temperature is read.
            double dIPress1 = 0, dIPress2 = 0, dOPress1 = 0, dOPress2 = 0;
            try
            {
                dIPress1 = 0; dIPress2 = 0; dOPress1 = 0; dOPress2 = 0;

                // Mode 1 works on two points, rows 0 and 2 of each pressure array, shown in the
                // fields numbered 1 and 3. Both rows are parsed and converted to one common unit
                // so inlet and outlet can be compared even when typed in different units.
                if (SGlobal.clsGlobalVariables.G_iProjectMode == 1)
                {
                    SGlobal.clsGlobalVariables.objclsGlobalVariables.SetMyCulture();
                    dIPress1 = Convert.ToDouble(arrInletPressure[0, 0].Replace(',', '.'));
                    dIPress2 = Convert.ToDouble(arrInletPressure[2, 0].Replace(',', '.'));
                    dOPress1 = Convert.ToDouble(arrOutletPressure[0, 0].Replace(',', '.'));
                    dOPress2 = Convert.ToDouble(arrOutletPressure[2, 0].Replace(',', '.'));

                    // Each value is converted with the unit string in column 1 of its own row and
                    // rounded to 5 decimals, so a converted 2.1234567 becomes 2.12346. The later
                    // equality and 0.001 tests work on these rounded numbers.
                    dIPress1 = Math.Round(objUnitconv.convertPressureToBarA(dIPress1, arrInletPressure[0, 1]), 5);
                    dIPress2 = Math.Round(objUnitconv.convertPressureToBarA(dIPress2, arrInletPressure[2, 1]), 5);

                    dOPress1 = Math.Round(objUnitconv.convertPressureToBarA(dOPress1, arrOutletPressure[0, 1]), 5);
                    dOPress2 = Math.Round(objUnitconv.convertPressureToBarA(dOPress2, arrOutletPressure[2, 1]), 5);
                    // The culture is reset only after all four conversions, so the unit
                    // conversions also run under the culture set by SetMyCulture.
                    SGlobal.clsGlobalVariables.objclsGlobalVariables.ResetMachineCurrentCulture();

                    // If the row 2 inlet is lower than the row 0 inlet after conversion, the two
                    // texts trade places so row 0 ends as the lower point. Example: field 1 holds
                    // 10 and field 3 holds 5 in the same unit; 5 < 10, so field 1 becomes 5 and
                    // field 3 becomes 10. The numbers are then rebuilt from the swapped text
                    // rather than exchanged directly.
                    if (dIPress2 < dIPress1)
                    {
                        string sTxtInPress = txtInletPressure1.Text;

                        // The chained assignment writes the same text to the text box and to
                        // column 0 of the array, keeping the cache in step with what is shown.
                        // sTxtInPress keeps field 1's old text so it survives the overwrite.
                        arrInletPressure[0, 0] = txtInletPressure1.Text = txtInletPressure3.Text;
                        arrInletPressure[2, 0] = txtInletPressure3.Text = sTxtInPress;

                        SGlobal.clsGlobalVariables.objclsGlobalVariables.SetMyCulture();
                        dIPress1 = Convert.ToDouble(txtInletPressure1.Text.ToString().Replace(',', '.')); dIPress2 = Convert.ToDouble(txtInletPressure3.Text.ToString().Replace(',', '.'));
                        SGlobal.clsGlobalVariables.objclsGlobalVariables.ResetMachineCurrentCulture();
                        // DetermineFluidType(1) runs once the swapped inlet text is already in the
                        // text boxes and the array. It runs before the values are converted again.
                        DetermineFluidType(1);

                        // The conversion repeats with the unit cells of rows 0 and 2 as they
                        // stand, giving the inlet values that all later checks use.
                        dIPress1 = Math.Round(objUnitconv.convertPressureToBarA(dIPress1, arrInletPressure[0, 1]), 5);
                        dIPress2 = Math.Round(objUnitconv.convertPressureToBarA(dIPress2, arrInletPressure[2, 1]), 5);
                    }

                    // The outlet pair gets the same reordering, without a DetermineFluidType call.
                    // When each pair's rows share a unit, dIPress1 and dOPress1 then hold the
                    // lower values and dIPress2 and dOPress2 the higher ones.
                    if (dOPress2 < dOPress1)
                    {
                        string sTxtOpPress = txtOutletPressure1.Text;

                        arrOutletPressure[0, 0] = txtOutletPressure1.Text = txtOutletPressure3.Text;
                        arrOutletPressure[2, 0] = txtOutletPressure3.Text = sTxtOpPress;

                        SGlobal.clsGlobalVariables.objclsGlobalVariables.SetMyCulture();
                        // As for the inlet, the swapped outlet text is parsed again from the text
                        // boxes rather than taken from the earlier numbers.
                        dOPress1 = Convert.ToDouble(txtOutletPressure1.Text.ToString().Replace(',', '.'));
                        dOPress2 = Convert.ToDouble(txtOutletPressure3.Text.ToString().Replace(',', '.'));
                        SGlobal.clsGlobalVariables.objclsGlobalVariables.ResetMachineCurrentCulture();

                        dOPress1 = Math.Round(objUnitconv.convertPressureToBarA(dOPress1, arrOutletPressure[0, 1]), 5);
                        dOPress2 = Math.Round(objUnitconv.convertPressureToBarA(dOPress2, arrOutletPressure[2, 1]), 5);
                    }
                }
                else if (SGlobal.clsGlobalVariables.G_iProjectMode == 2 || SGlobal.clsGlobalVariables.G_iProjectMode == 3)
                {
                    SGlobal.clsGlobalVariables.objclsGlobalVariables.SetMyCulture();
                    dIPress1 = Convert.ToDouble(arrInletPressure[itxtNo - 1, 0].Replace(',', '.'));
                    dOPress1 = Convert.ToDouble(arrOutletPressure[itxtNo - 1, 0].Replace(',', '.'));

                    // Each converted value is copied into both variables of its pair, so the
                    // four-value limit checks below behave the same as in mode 1. The inlet-outlet
                    // comparison then tests this row's inlet against its own outlet.
                    dIPress2 = dIPress1 = Math.Round(objUnitconv.convertPressureToBarA(dIPress1, arrInletPressure[itxtNo - 1, 1]), 5);
                    dOPress2 = dOPress1 = Math.Round(objUnitconv.convertPressureToBarA(dOPress1, arrOutletPressure[itxtNo - 1, 1]), 5);
                    SGlobal.clsGlobalVariables.objclsGlobalVariables.ResetMachineCurrentCulture();
                }

                // Any converted pressure under 0.001 fails, so a typed 0 or a negative value stops
                // here; exactly 0.001 passes.
                if (dIPress1 < 0.001 || dIPress2 < 0.001 || dOPress1 < 0.001 || dOPress2 < 0.001)
                {
                    // In a valve-finder run with comboConn visible, a failure is shown by clearing
                    // and hiding the selection controls instead of opening a message box. With
                    // comboConn not visible, or outside a valve-finder run, the message box is
                    // used. The pressure upper limit, temperature limits and pipe-size check
                    // repeat this pattern.
                    if (bIsValveFinderClick)
                    {
                        if (comboConn.Visibility == Visibility.Visible)
                        {
                            lblArticle.Text = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resArticleDescription, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                            lblValveSelection.Text = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resValveSelection, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                            // Both labels end blank and hidden, whatever the formatted resource
                            // text was.
                            lblArticle.Text = lblValveSelection.Text = "  ";
                            // The hidden controls cover the article and valve-selection labels,
                            // the application, type, material, connection and elastomer areas, the
                            // descriptions and the application tree. Because comboConn is hidden
                            // too, a later failing call in the same run finds it not visible and
                            // shows the message box instead.
                            lblArticle.Visibility = lblValveSelection.Visibility = System.Windows.Visibility.Hidden;                            
                            txtblkApplication.Visibility = System.Windows.Visibility.Hidden;
                            txtMaterial.Visibility = System.Windows.Visibility.Hidden;
                            comboMaterial.Visibility = System.Windows.Visibility.Hidden;
                            txtConnection.Visibility = System.Windows.Visibility.Hidden;
                            comboConn.Visibility = System.Windows.Visibility.Hidden;
                            txtElastomers.Visibility = System.Windows.Visibility.Hidden;
                            comboElasto.Visibility = System.Windows.Visibility.Hidden;
                            txtblkType.Visibility = System.Windows.Visibility.Hidden;
                            brdType.Visibility = System.Windows.Visibility.Hidden;
                            txtblkType.Visibility = System.Windows.Visibility.Hidden;
                            brdApplication.Visibility = System.Windows.Visibility.Hidden;
                            txtArtDescription.Visibility = System.Windows.Visibility.Hidden;
                            TreeViewApplicationType.Visibility = System.Windows.Visibility.Hidden;
                            txtTypeDescription.Visibility = System.Windows.Visibility.Hidden;
                            TreeViewApplicationType.Visibility = System.Windows.Visibility.Hidden;
                            // The valve-finder button gets its normal image back, loaded from the
                            // Images folder under baseDir as an absolute URI. If baseDir does not
                            // form an absolute URI, the Uri constructor throws and the catch
                            // returns false.
                            btnValvefinder.Background = new ImageBrush
                            {
                                ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Valve_Finder.png", UriKind.Absolute)),
                                Stretch = Stretch.None,
                                TileMode = TileMode.None
                            };
                        }
                        else
                        {
                            // The message and its resServiceConditions title are formatted with
                            // PrefmyLangCultureInfo and sPrefLangCultureSymbol. The same text is
                            // built under either decimal separator of the current culture.
                            if (SGlobal.clsGlobalVariables.objclsGlobalVariables.CurrentCulture.NumberFormat.NumberDecimalSeparator == ".")
                            {
                                // DoEvents lets pending window messages run before the modal
                                // message box opens, so earlier UI changes can be processed first.
                                System.Windows.Forms.Application.DoEvents();
                                string sErrorMsg = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resProgWorkwithPress001, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                                frmMessageBox.ShowMsg(sErrorMsg, String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resServiceConditions, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol), frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Info);
                            }
                            if (SGlobal.clsGlobalVariables.objclsGlobalVariables.CurrentCulture.NumberFormat.NumberDecimalSeparator == ",")
                            {
                                System.Windows.Forms.Application.DoEvents();                                
                                string sErrorMsg = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resProgWorkwithPress001, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                                frmMessageBox.ShowMsg(sErrorMsg, String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resServiceConditions, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol), frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Info);
                            }
                        }
                    }
                    else
                    {
                        if (SGlobal.clsGlobalVariables.objclsGlobalVariables.CurrentCulture.NumberFormat.NumberDecimalSeparator == ".")
                        {
                            System.Windows.Forms.Application.DoEvents();                            
                            string sErrorMsg = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resProgWorkwithPress001, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                            frmMessageBox.ShowMsg(sErrorMsg, String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resServiceConditions, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol), frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Info);
                        }
                        if (SGlobal.clsGlobalVariables.objclsGlobalVariables.CurrentCulture.NumberFormat.NumberDecimalSeparator == ",")
                        {
                            System.Windows.Forms.Application.DoEvents();                            
                            string sErrorMsg = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resProgWorkwithPress001, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                            frmMessageBox.ShowMsg(sErrorMsg, String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resServiceConditions, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol), frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Info);
                        }
                    }
                    // After either the control reset or the message, the call reports failure and
                    // the remaining checks are skipped.
                    return false;
                }

                // The lower inlet dIPress1 is tested against the higher outlet dOPress2, so in
                // mode 1 the lowest inlet point is compared with the highest outlet point. An
                // exact match goes to the else branch and always fails.
                if (dIPress1 != dOPress2)
                {
                    // Adding 0.001 and truncating to three decimals lets a small inlet surplus
                    // pass while an outlet surplus fails. Example: inlet 5.0 and outlet 4.9995
                    // give 0.0015, times 1000 is 1.5, truncated to 1, back to 0.001, which is not
                    // below 0.001 and passes. Inlet 5.0 and outlet 5.0005 give 0.0005, then 0.5,
                    // then 0, which fails. Any outlet clearly above the inlet gives a negative
                    // result and fails.
                    if (Math.Truncate((dIPress1 + 0.001 - dOPress2) * 1000) / 1000 < 0.001)
                    {
                        // This uses resDiffBetwP1P2, the same message as for equal pressures, so
                        // an outlet above the inlet and an exactly equal pair read the same to the
                        // user.
                        System.Windows.Forms.Application.DoEvents();                        
                        string sErrorMsg = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resDiffBetwP1P2, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                        frmMessageBox.ShowMsg(sErrorMsg, String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resServiceConditions, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol), frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Info);
                        return false;
                    }
                }
                else
                {
                    // Equal pressures always fail. Here the comboConn test is written the other
                    // way round from the other checks (Hidden leads to the message), but the
                    // outcome matches: a hidden combo gets the message and a visible one gets the
                    // control reset.
                    if (bIsValveFinderClick)
                    {
                        if (comboConn.Visibility == Visibility.Hidden)
                        {
                            System.Windows.Forms.Application.DoEvents();
                            string sErrorMsg = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resDiffBetwP1P2, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                            frmMessageBox.ShowMsg(sErrorMsg, String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resServiceConditions, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol), frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Info);
                        }
                        else
                        {
                            lblArticle.Text = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resArticleDescription, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                            lblValveSelection.Text = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resValveSelection, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                            lblArticle.Text = lblValveSelection.Text = "  ";
                            lblArticle.Visibility = lblValveSelection.Visibility = System.Windows.Visibility.Hidden;
                            txtblkApplication.Visibility = System.Windows.Visibility.Hidden;
                            txtMaterial.Visibility = System.Windows.Visibility.Hidden;
                            comboMaterial.Visibility = System.Windows.Visibility.Hidden;
                            txtConnection.Visibility = System.Windows.Visibility.Hidden;
                            comboConn.Visibility = System.Windows.Visibility.Hidden;
                            txtElastomers.Visibility = System.Windows.Visibility.Hidden;
                            comboElasto.Visibility = System.Windows.Visibility.Hidden;
                            txtblkType.Visibility = System.Windows.Visibility.Hidden;
                            brdType.Visibility = System.Windows.Visibility.Hidden;
                            txtblkType.Visibility = System.Windows.Visibility.Hidden;
                            brdApplication.Visibility = System.Windows.Visibility.Hidden;
                            txtArtDescription.Visibility = System.Windows.Visibility.Hidden;
                            TreeViewApplicationType.Visibility = System.Windows.Visibility.Hidden;
                            txtTypeDescription.Visibility = System.Windows.Visibility.Hidden;
                            TreeViewApplicationType.Visibility = System.Windows.Visibility.Hidden;
                            btnValvefinder.Background = new ImageBrush
                            {
                                ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Valve_Finder.png", UriKind.Absolute)),
                                Stretch = Stretch.None,
                                TileMode = TileMode.None
                            };
                        }
                    }
                    else
                    {
                            System.Windows.Forms.Application.DoEvents();
                            string sErrorMsg = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resDiffBetwP1P2, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                            frmMessageBox.ShowMsg(sErrorMsg, String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resServiceConditions, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol), frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Info);                            
                    }
                    // This return covers every equal-pressure case, in and out of a valve-finder
                    // run.
                    return false;
                }

                // Any converted pressure above 1381 fails; 1381 itself passes. Because this check
                // follows the difference check, equal pressures above 1381 get the difference
                // message, not this one.
                if (dIPress1 > 1381 || dIPress2 > 1381 || dOPress1 > 1381 || dOPress2 > 1381)
                {
                    if (bIsValveFinderClick)
                    {
                        if (comboConn.Visibility == Visibility.Visible)
                        {
                            lblArticle.Text = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resArticleDescription, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                            lblValveSelection.Text = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resValveSelection, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                            lblArticle.Text = lblValveSelection.Text = "  ";
                            lblArticle.Visibility = lblValveSelection.Visibility = System.Windows.Visibility.Hidden;
                            txtblkApplication.Visibility = System.Windows.Visibility.Hidden;
                            txtMaterial.Visibility = System.Windows.Visibility.Hidden;
                            comboMaterial.Visibility = System.Windows.Visibility.Hidden;
                            txtConnection.Visibility = System.Windows.Visibility.Hidden;
                            comboConn.Visibility = System.Windows.Visibility.Hidden;
                            txtElastomers.Visibility = System.Windows.Visibility.Hidden;
                            comboElasto.Visibility = System.Windows.Visibility.Hidden;
                            txtblkType.Visibility = System.Windows.Visibility.Hidden;
                            brdType.Visibility = System.Windows.Visibility.Hidden;
                            txtblkType.Visibility = System.Windows.Visibility.Hidden;
                            brdApplication.Visibility = System.Windows.Visibility.Hidden;
                            txtArtDescription.Visibility = System.Windows.Visibility.Hidden;
                            TreeViewApplicationType.Visibility = System.Windows.Visibility.Hidden;
                            txtTypeDescription.Visibility = System.Windows.Visibility.Hidden;
                            TreeViewApplicationType.Visibility = System.Windows.Visibility.Hidden;
                            btnValvefinder.Background = new ImageBrush
                            {
                                ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Valve_Finder.png", UriKind.Absolute)),
                                Stretch = Stretch.None,
                                TileMode = TileMode.None
                            };
                        }
                        else
                        {
                            // The upper-limit message resProgWorkwithPressHr1381 is shown without
                            // any decimal-separator test, unlike the lower-limit message.
                            System.Windows.Forms.Application.DoEvents();
                            string sErrorMsg = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resProgWorkwithPressHr1381, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                            frmMessageBox.ShowMsg(sErrorMsg, String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resServiceConditions, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol), frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Info);
                        }
                    }
                    else
                    {
                        System.Windows.Forms.Application.DoEvents();
                        string sErrorMsg = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resProgWorkwithPressHr1381, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                        frmMessageBox.ShowMsg(sErrorMsg, String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resServiceConditions, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol), frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Info);
                    }
                    return false;
                }
                // dTemperature stays 0 for any other project mode, but those modes have already
                // returned false at the lower pressure check.
                double dTemperature = 0;
                if (SGlobal.clsGlobalVariables.G_iProjectMode == 1)
                {
                    // An empty cached temperature is filled from txtTemperature1 and the unit
                    // selected in cboTempUOM before parsing. If SelectedValue is null, ToString
                    // throws and the catch returns false.
                    if (arrTemperature[0, 0] == "")
                    {
                        // Column 1 takes the unit as text, the same unit-string layout the
                        // pressure arrays use for their conversions.
                        arrTemperature[0, 0] = txtTemperature1.Text;
                        arrTemperature[0, 1] = cboTempUOM.SelectedValue.ToString();
                    }
                    SGlobal.clsGlobalVariables.objclsGlobalVariables.ResetMachineCurrentCulture();
                    // Here the text is parsed after ResetMachineCurrentCulture and without the
                    // comma-to-dot swap used for pressures, so it is read with whatever culture is
                    // current after that reset. A "(Sat)" marker is removed first, so "180(Sat)"
                    // becomes "180". Other non-numeric text throws and the catch returns false.
                    dTemperature = Convert.ToDouble(arrTemperature[0, 0].Replace("(Sat)", ""));
                    // The converted temperature is not rounded, unlike the pressures and the later
                    // steam re-read.
                    dTemperature = objUnitconv.convertTemperatureToDegK(dTemperature, arrTemperature[0, 1]);
                }
                else if (SGlobal.clsGlobalVariables.G_iProjectMode == 2 || SGlobal.clsGlobalVariables.G_iProjectMode == 3)
                {
                    // As in mode 1, an empty cell in row itxtNo - 1 is filled from txtTemperature1
                    // and cboTempUOM; the same text box is used whatever itxtNo is.
                    if (arrTemperature[itxtNo - 1, 0] == "")
                    {
                        arrTemperature[itxtNo - 1, 0] = txtTemperature1.Text;
                        arrTemperature[itxtNo - 1, 1] = cboTempUOM.SelectedValue.ToString();
                    }

                    // This branch makes no culture call, so the parse uses whatever culture is
                    // current when it runs.
                    dTemperature = Convert.ToDouble(arrTemperature[itxtNo - 1, 0].Replace("(Sat)", ""));
                    dTemperature = objUnitconv.convertTemperatureToDegK(dTemperature, arrTemperature[itxtNo - 1, 1]);
                }

                // Converted temperatures below 208 fail; 208 itself passes.
                if (dTemperature < 208)
                {
                    if (bIsValveFinderClick)
                    {
                        if (comboConn.Visibility == Visibility.Visible)
                        {
                            lblArticle.Text = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resArticleDescription, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                            lblValveSelection.Text = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resValveSelection, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                            lblArticle.Text = lblValveSelection.Text = "  ";
                            lblArticle.Visibility = lblValveSelection.Visibility = System.Windows.Visibility.Hidden;
                            txtblkApplication.Visibility = System.Windows.Visibility.Hidden;
                            txtMaterial.Visibility = System.Windows.Visibility.Hidden;
                            comboMaterial.Visibility = System.Windows.Visibility.Hidden;
                            txtConnection.Visibility = System.Windows.Visibility.Hidden;
                            comboConn.Visibility = System.Windows.Visibility.Hidden;
                            txtElastomers.Visibility = System.Windows.Visibility.Hidden;
                            comboElasto.Visibility = System.Windows.Visibility.Hidden;
                            txtblkType.Visibility = System.Windows.Visibility.Hidden;
                            brdType.Visibility = System.Windows.Visibility.Hidden;
                            txtblkType.Visibility = System.Windows.Visibility.Hidden;
                            brdApplication.Visibility = System.Windows.Visibility.Hidden;
                            txtArtDescription.Visibility = System.Windows.Visibility.Hidden;
                            TreeViewApplicationType.Visibility = System.Windows.Visibility.Hidden;
                            txtTypeDescription.Visibility = System.Windows.Visibility.Hidden;
                            TreeViewApplicationType.Visibility = System.Windows.Visibility.Hidden;
                            btnValvefinder.Background = new ImageBrush
                            {
                                ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Valve_Finder.png", UriKind.Absolute)),
                                Stretch = Stretch.None,
                                TileMode = TileMode.None
                            };
                        }
                        else
                        {
                            // The lower-limit temperature message resTempCanNotLess208 is shown
                            // without any decimal-separator test.
                            System.Windows.Forms.Application.DoEvents();
                            string sErrorMsg = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resTempCanNotLess208, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                            frmMessageBox.ShowMsg(sErrorMsg, String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resServiceConditions, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol), frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Info);
                        }
                    }
                    else
                    {
                        System.Windows.Forms.Application.DoEvents();
                        string sErrorMsg = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resTempCanNotLess208, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                        frmMessageBox.ShowMsg(sErrorMsg, String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resServiceConditions, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol), frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Info);
                    }
                    return false;
                }

                // Converted temperatures above 1023.15 fail, so the accepted band is 208 to
                // 1023.15 inclusive. A value of 1023.15 passes; 1023.16 fails.
                if (dTemperature > 1023.15)
                {
                    if (bIsValveFinderClick)
                    {
                        if (comboConn.Visibility == Visibility.Visible)
                        {
                            lblArticle.Text = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resArticleDescription, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                            lblValveSelection.Text = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resValveSelection, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                            lblArticle.Text = lblValveSelection.Text = "  ";
                            lblArticle.Visibility = lblValveSelection.Visibility = System.Windows.Visibility.Hidden;
                            txtblkApplication.Visibility = System.Windows.Visibility.Hidden;
                            txtMaterial.Visibility = System.Windows.Visibility.Hidden;
                            comboMaterial.Visibility = System.Windows.Visibility.Hidden;
                            txtConnection.Visibility = System.Windows.Visibility.Hidden;
                            comboConn.Visibility = System.Windows.Visibility.Hidden;
                            txtElastomers.Visibility = System.Windows.Visibility.Hidden;
                            comboElasto.Visibility = System.Windows.Visibility.Hidden;
                            txtblkType.Visibility = System.Windows.Visibility.Hidden;
                            brdType.Visibility = System.Windows.Visibility.Hidden;
                            txtblkType.Visibility = System.Windows.Visibility.Hidden;
                            brdApplication.Visibility = System.Windows.Visibility.Hidden;
                            txtArtDescription.Visibility = System.Windows.Visibility.Hidden;
                            TreeViewApplicationType.Visibility = System.Windows.Visibility.Hidden;
                            txtTypeDescription.Visibility = System.Windows.Visibility.Hidden;
                            TreeViewApplicationType.Visibility = System.Windows.Visibility.Hidden;
                            btnValvefinder.Background = new ImageBrush
                            {
                                ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Valve_Finder.png", UriKind.Absolute)),
                                Stretch = Stretch.None,
                                TileMode = TileMode.None
                            };
                        }
                        else
                        {
                            // As with the lower pressure limit, this message is built the same way
                            // under either decimal separator.
                            if (SGlobal.clsGlobalVariables.objclsGlobalVariables.CurrentCulture.NumberFormat.NumberDecimalSeparator == ".")
                            {
                                System.Windows.Forms.Application.DoEvents();
                                string sErrorMsg = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resTempCanNotGr1023, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                                frmMessageBox.ShowMsg(sErrorMsg, String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resServiceConditions, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol), frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Info);
                            }
                            if (SGlobal.clsGlobalVariables.objclsGlobalVariables.CurrentCulture.NumberFormat.NumberDecimalSeparator == ",")
                            {
                                System.Windows.Forms.Application.DoEvents();
                                string sErrorMsg = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resTempCanNotGr1023, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                                frmMessageBox.ShowMsg(sErrorMsg, String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resServiceConditions, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol), frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Info);
                            }
                        }
                    }
                    else
                    {
                        if (SGlobal.clsGlobalVariables.objclsGlobalVariables.CurrentCulture.NumberFormat.NumberDecimalSeparator == ".")
                        {
                            System.Windows.Forms.Application.DoEvents();
                            string sErrorMsg = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resTempCanNotGr1023, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                            frmMessageBox.ShowMsg(sErrorMsg, String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resServiceConditions, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol), frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Info);
                        }
                        if (SGlobal.clsGlobalVariables.objclsGlobalVariables.CurrentCulture.NumberFormat.NumberDecimalSeparator == ",")
                        {
                            System.Windows.Forms.Application.DoEvents();
                            string sErrorMsg = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resTempCanNotGr1023, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                            frmMessageBox.ShowMsg(sErrorMsg, String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resServiceConditions, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol), frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Info);
                        }
                    }
                    // Only temperatures inside the band reach the fluid and pipe checks.
                    return false;
                }

                // Steam gets a tighter lower bound. The fluid type is matched by comparing the
                // global string with the Steam enum name.
                if (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.Steam.ToString())
                {
                    // The temperature is read again from row itxtNo - 1 in every mode, so in mode
                    // 1 the row checked here depends on the itxtNo passed in rather than on row 0.
                    dTemperature = Convert.ToDouble(arrTemperature[itxtNo - 1, 0].Replace("(Sat)", ""));
                    // The re-read value is rounded to 4 decimals before the test. A converted
                    // 273.14996 rounds to 273.15 and passes, while 273.1499 stays as it is and
                    // fails.
                    dTemperature = Math.Round(objUnitconv.convertTemperatureToDegK(dTemperature, arrTemperature[itxtNo - 1, 1]), 4);
                    if (dTemperature < 273.15)
                    {
                        if (SGlobal.clsGlobalVariables.objclsGlobalVariables.CurrentCulture.NumberFormat.NumberDecimalSeparator == ".")
                        {
                            System.Windows.Forms.Application.DoEvents();
                            string sErrorMsg = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resTempCanNotLess273, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                            frmMessageBox.ShowMsg(sErrorMsg, String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resServiceConditions, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol), frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Info);
                        }
                        if (SGlobal.clsGlobalVariables.objclsGlobalVariables.CurrentCulture.NumberFormat.NumberDecimalSeparator == ",")
                        {
                            System.Windows.Forms.Application.DoEvents();
                            string sErrorMsg = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resTempCanNotLess273, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                            frmMessageBox.ShowMsg(sErrorMsg, String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resServiceConditions, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol), frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Info);
                        }
                        // A steam temperature below 273.15 returns false after the message. This
                        // check has no valve-finder branch and never touches the selection
                        // controls.
                        return false;
                    }
                }

                // When the first entry of cboVelocityOrPipeSize is selected, the fields numbered 1
                // and 3 must both be above 0. With any other entry they are not checked here, in
                // every project mode.
                if (cboVelocityOrPipeSize.SelectedIndex == 0)
                {
                    // These texts are parsed with the current culture and no separator swap. Empty
                    // or non-numeric text throws, so the catch shows the exception and returns
                    // false instead of the velocity message.
                    if (Convert.ToDouble(txtPipeSizeOrVelocity1.Text) <= 0 || Convert.ToDouble(txtPipeSizeOrVelocity3.Text) <= 0)
                    {
                        // Failures here follow the same valve-finder pattern as the limit checks,
                        // with resInvalidInputVelocity as the message.
                        if (bIsValveFinderClick)
                        {
                            if (comboConn.Visibility == Visibility.Visible)
                            {
                                lblArticle.Text = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resArticleDescription, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                                lblValveSelection.Text = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resValveSelection, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                                lblArticle.Text = lblValveSelection.Text = "  ";
                                lblArticle.Visibility = lblValveSelection.Visibility = System.Windows.Visibility.Hidden;
                                txtblkApplication.Visibility = System.Windows.Visibility.Hidden;
                                txtMaterial.Visibility = System.Windows.Visibility.Hidden;
                                comboMaterial.Visibility = System.Windows.Visibility.Hidden;
                                txtConnection.Visibility = System.Windows.Visibility.Hidden;
                                comboConn.Visibility = System.Windows.Visibility.Hidden;
                                txtElastomers.Visibility = System.Windows.Visibility.Hidden;
                                comboElasto.Visibility = System.Windows.Visibility.Hidden;
                                txtblkType.Visibility = System.Windows.Visibility.Hidden;
                                brdType.Visibility = System.Windows.Visibility.Hidden;
                                txtblkType.Visibility = System.Windows.Visibility.Hidden;
                                brdApplication.Visibility = System.Windows.Visibility.Hidden;
                                txtArtDescription.Visibility = System.Windows.Visibility.Hidden;
                                TreeViewApplicationType.Visibility = System.Windows.Visibility.Hidden;
                                txtTypeDescription.Visibility = System.Windows.Visibility.Hidden;
                                TreeViewApplicationType.Visibility = System.Windows.Visibility.Hidden;
                                btnValvefinder.Background = new ImageBrush
                                {
                                    ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Valve_Finder.png", UriKind.Absolute)),
                                    Stretch = Stretch.None,
                                    TileMode = TileMode.None
                                };
                            }
                            else
                            {
                                System.Windows.Forms.Application.DoEvents();
                                string sErrorMsg = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resInvalidInputVelocity, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                                frmMessageBox.ShowMsg(sErrorMsg, String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resServiceConditions, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol), frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Info);
                            }
                        }
                        else
                        {
                                System.Windows.Forms.Application.DoEvents();
                                string sErrorMsg = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resInvalidInputVelocity, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                                frmMessageBox.ShowMsg(sErrorMsg, String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resServiceConditions, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol), frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Info);
                        }
                        // One non-positive field is enough to fail: 0 in either field, or -1 in
                        // one and 5 in the other, both end here.
                        return false;
                    }
                }

            }
            catch (Exception ex)
            {
                // Any exception from parsing, array indexing, unit conversion or image loading
                // ends here. The full exception text is shown in an error box with the error icon.
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
                // Returning false after the error box puts exceptions on the same failure path as
                // a failed rule, so callers need no separate handling.
                return false;
            }
            // True is reached only when every rule passed.
            return true;
        }

        #endregion 
    }
}
