/*
 * Handles the sizing window's "other fluid" inputs. It sets a default temperature for a new
 * template, checks a user-typed fluid name, switches the fluid between gas and liquid, shows or
 * hides fluid properties, and moves between a custom fluid and one treated as similar to a listed
 * fluid. Most handlers do nothing unless bIsDataLoaded is true, and the code clears that flag
 * around its own selection changes so they are not handled as user edits. A state change refills
 * the flow-rate unit combo, applies the user's preferred unit if one is set, and copies that unit
 * into all three arrFlowRate rows and the global sizing state before the properties are shown
 * again. Every method catches exceptions and shows them in an error dialog.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using QuaroDor;
using MessageBox = System.Windows.Forms.MessageBox;
using TextBox = System.Windows.Controls.TextBox;
using Label = System.Windows.Controls.Label;
using Control = System.Windows.Controls.Control;

namespace Bratemex
{
    /// <summary>
    /// Interaction logic for frmSizingSelection.xaml
    /// </summary>
    public partial class frmSizingSelection : Window
    {
        #region Private Methods
        /// <summary>
        /// Default Temperature Value for New Template.
        /// </summary>
        /// <param name="txtNo">Textbox Number</param>
        private void SetDefaultTempValue(int txtNo)
        {
            // The default of 25 is in deg C. Any other selected unit converts it and rounds to 4
            // decimals, so a Fahrenheit unit would give 77.
            double llResult = 25;
            TextBox oTxtBox=null;

            try
            {

                // The unit is lower-cased before the check, so "Deg C" or "DEG C" also skip the
                // conversion.
                if (cboTempUOM.SelectedValue.ToString().ToLower() != "deg c")
                {
                    llResult = Math.Round(objUnitconv.ConvertTemperature(25, "deg C", cboTempUOM.SelectedValue.ToString()), 4);
                }

                // Project mode 1 always writes the first textbox and row 0 and ignores txtNo.
                // Modes 2 and 3 use txtNo, which is 1-based, so txtNo 3 finds "txtTemperature3"
                // and writes row 2. Any other mode writes nothing.
                if (SGlobal.clsGlobalVariables.G_iProjectMode == 1)
                {
                    // The chained assignment puts the same string in the textbox and in column 0.
                    // Column 1 keeps the unit the value is expressed in.
                    arrTemperature[0, 0] = txtTemperature1.Text = llResult.ToString();
                    arrTemperature[0, 1] = cboTempUOM.SelectedValue.ToString();
                }
                else if (SGlobal.clsGlobalVariables.G_iProjectMode == 2 || SGlobal.clsGlobalVariables.G_iProjectMode==3)
                {
                    // If no element with that name exists in pnlServiceCondition, the cast result
                    // is null and the next line throws. The catch below reports it.
                    oTxtBox = (TextBox)pnlServiceCondition.FindName("txtTemperature" + txtNo.ToString());
                    arrTemperature[txtNo - 1, 0] = oTxtBox.Text = llResult.ToString();
                    arrTemperature[txtNo - 1, 1] = cboTempUOM.SelectedValue.ToString();
                }

            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
            finally
            {
                oTxtBox = null;
            }

        }
        #endregion
        #region "Events"
        /// <summary>
        /// Gets user defined fluid name
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtOtherFluidName_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                // The background is reset to white on every keystroke, so any earlier highlight is
                // cleared once the user edits.
                txtOtherFluidName.Background = System.Windows.Media.Brushes.White;

                // The class allows digits, letters, spaces and a hyphen. Because of *, an empty
                // string also matches, so an emptied box passes and is stored.
                if (!System.Text.RegularExpressions.Regex.IsMatch(txtOtherFluidName.Text, "^[0-9 a-z A-Z -]*$"))
                {
                    // Pending window messages are pumped before the modal message box opens.
                    System.Windows.Forms.Application.DoEvents();
                    string sMsg;
                    sMsg = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resPlsEntrFluidName, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                    frmMessageBox.ShowMsg(sMsg, string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resOtherFluName, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol),
                        frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Info);
                    // Clearing the text raises TextChanged again with an empty string. That call
                    // passes the check and stores an empty name in G_sOtherFluidName. The return
                    // then stops the rejected text from being stored.
                    txtOtherFluidName.Text = string.Empty;
                    return;
                }
                SGlobal.clsGlobalVariables.Sizing.G_sOtherFluidName = txtOtherFluidName.Text;
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }
        /// <summary>
        /// Get Fluid state for user define fluid
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cboFluidStateForOther_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // Changes made while bIsDataLoaded is false are ignored. This includes selections
                // the code sets during loading or in other handlers.
                if (bIsDataLoaded)
                {
                    //Reset Fluid Property Values Here
                    ClearFluidPropertiesTxtBx();
                    // The unit is captured before the combo is refilled, so a change of unit can
                    // be detected afterwards.
                    string sFlowrateUnit = cboFlowRateUOM.SelectedValue.ToString();
                    // The selection is compared with the enum member names. A value matching
                    // neither Gas nor Liquid leaves the unit alone but still clears and redisplays
                    // the properties.
                    if (cboFluidStateForOther.SelectedValue.ToString() == SGlobal.clsGlobalVariables.e_FluidType.Gas.ToString())
                    {
                        sPrevFliudState = txtFluidType.Text = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resFlStComp, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                        sPrevFluidType = SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType = SGlobal.clsGlobalVariables.e_FluidType.Gas.ToString();
                        clsObjectClass.objclquaroDorSelection.PopFlowrate(cboFlowRateUOM, "GasFlow");
                        // A null preference keeps whatever selection the refilled combo already
                        // holds.
                        cboFlowRateUOM.SelectedValue = SGlobal.clsGlobalVariables.UserPreferances.Instance().sGasFlowRateUOM == null ? cboFlowRateUOM.SelectedValue : SGlobal.clsGlobalVariables.UserPreferances.Instance().sGasFlowRateUOM;
                        SGlobal.clsGlobalVariables.Sizing.G_sFlowrateUOM = cboFlowRateUOM.SelectedValue.ToString();
                        // All three flow-rate cases share one unit, stored in column 1 of each
                        // row.
                        arrFlowRate[0, 1] = arrFlowRate[1, 1] = arrFlowRate[2, 1] = cboFlowRateUOM.SelectedValue.ToString();
                    }
                    else if (cboFluidStateForOther.SelectedValue.ToString() == SGlobal.clsGlobalVariables.e_FluidType.Liquid.ToString())
                    {
                        sPrevFliudState = txtFluidType.Text = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resFlStInComp, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                        sPrevFluidType = SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType = SGlobal.clsGlobalVariables.e_FluidType.Liquid.ToString();
                        clsObjectClass.objclquaroDorSelection.PopFlowrate(cboFlowRateUOM, "LiquidFlow");
                        cboFlowRateUOM.SelectedValue = SGlobal.clsGlobalVariables.UserPreferances.Instance().sLiquidFlowRateUOM == null ? cboFlowRateUOM.SelectedValue : SGlobal.clsGlobalVariables.UserPreferances.Instance().sLiquidFlowRateUOM;
                        SGlobal.clsGlobalVariables.Sizing.G_sFlowrateUOM = cboFlowRateUOM.SelectedValue.ToString();
                        arrFlowRate[0, 1] = arrFlowRate[1, 1] = arrFlowRate[2, 1] = cboFlowRateUOM.SelectedValue.ToString();
                    }

                    ShowFluidProperties();
                    // Only the unit changes, not the numbers. A flow of 10 typed before switching
                    // from liquid to gas stays 10 in the gas unit. The user is told only if at
                    // least one total-flowrate box is non-empty.
                    if (sFlowrateUnit != cboFlowRateUOM.SelectedValue.ToString())
                    {
                        if (txtTotalFlowrate1.Text != "" || txtTotalFlowrate2.Text != "" || txtTotalFlowrate3.Text!= "")
                        {
                            System.Windows.Forms.Application.DoEvents();
                            frmMessageBox.ShowMsg("Fluid state changed and appropriate UOM has been set, flowrate value not converted.", "Flow Rate", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Info);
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
        /// Checking and unchecking differ only in the value stored in bShowProperties. Both then
        /// call ShowFluidProperties.
        /// </summary>
        private void chkShowProperties_Checked(object sender, System.Windows.RoutedEventArgs e)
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
        private void chkShowProperties_Unchecked(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                bShowProperties = false;
                ShowFluidProperties();

            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }

        private void chkMyFluidSimilarTo_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {

                if (bIsDataLoaded)
                {

                    // Changing the fluid makes earlier results stale. The user-change and message
                    // flags are reset here.
                    SGlobal.clsGlobalVariables.Sizing.G_bIsUserChange = false;
                    IsMsgShown = false;
                    // This block runs only when a calculation has already been done. It marks the
                    // result for recalculation and hides the warning text.
                    if (isCalculatedFlg)
                    {
                        isCalculatedFlg = false;
                        btnCalculate.Content = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resReCalculate, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                        // The content was just set to the ReCalculate text, so this branch runs
                        // only if the Calculate text formats to the same string. In both branches
                        // width plus left margin is 190 (79 + 111 and 93 + 97), so the button's
                        // right edge stays in place.
                        if (btnCalculate.Content.ToString() == string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resCalculate, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol))
                        {
                            btnCalculate.Background = new System.Windows.Media.ImageBrush
                            {
                                ImageSource = new System.Windows.Media.Imaging.BitmapImage(new Uri(clsObjectClass.objfrmSizingSelection.baseDir + @"/Images/button_normal_Calculate.png", UriKind.Absolute))
                            };
                            btnCalculate.Width = 79;
                            btnCalculate.Margin = new System.Windows.Thickness(111, 16, 0, 0);
                        }
                        else
                        {
                            btnCalculate.Background = new System.Windows.Media.ImageBrush
                            {
                                ImageSource = new System.Windows.Media.Imaging.BitmapImage(new Uri(clsObjectClass.objfrmSizingSelection.baseDir + @"/Images/button_normal_Recalculate.png", UriKind.Absolute))
                            };
                            btnCalculate.Width = 93;
                            btnCalculate.Margin = new System.Windows.Thickness(97, 16, 0, 0);
                        }
                        SGlobal.clsGlobalVariables.Sizing.G_bIsRecalculate = true;
                        txtWarningMsg.Visibility = System.Windows.Visibility.Hidden;
                    }

                    // Grid rows, valve-finder data and output sizing data are cleared because they
                    // were computed for the previous fluid.
                    BindSizingGrid_RESET();
                    ClearValveFinderdata();
                    ClearOutputSizingGlobalData();

                    // Only one of the two selectors is visible at a time: the similar-fluid list
                    // while this box is checked, the state combo otherwise.
                    cboSimilarFluidListForOther.Visibility = System.Windows.Visibility.Visible;
                    cboFluidStateForOther.Visibility = System.Windows.Visibility.Hidden;
                    txtFluidType.Text = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resFluidState, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);

                    // Clearing bIsDataLoaded around the programmatic selection keeps handlers that
                    // test the flag from acting on it. The flag is restored straight after.
                    bIsDataLoaded = false;
                    cboSimilarFluidListForOther.SelectedValue = 29;
                    bIsDataLoaded = true;

                    // The same id is stored as both the current and the previous fluid id, and the
                    // name is looked up from it.
                    SGlobal.clsGlobalVariables.Sizing.G_sFluidId = SGlobal.clsGlobalVariables.Sizing.G_sPrevFluidId = 29.ToString();
                    SGlobal.clsGlobalVariables.Sizing.G_sFluidName = clsObjectClass.objclquaroDorSelection.GetFluidNameFromId(SGlobal.clsGlobalVariables.Sizing.G_sFluidId);

                    // Similar-fluid mode always starts as gas, with gas flow units on all three
                    // cases.
                    SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType = SGlobal.clsGlobalVariables.e_FluidType.Gas.ToString();
                    clsObjectClass.objclquaroDorSelection.PopFlowrate(cboFlowRateUOM, "GasFlow");
                    cboFlowRateUOM.SelectedValue = SGlobal.clsGlobalVariables.UserPreferances.Instance().sGasFlowRateUOM == null ? cboFlowRateUOM.SelectedValue : SGlobal.clsGlobalVariables.UserPreferances.Instance().sGasFlowRateUOM;
                    arrFlowRate[0, 1] = arrFlowRate[1, 1] = arrFlowRate[2, 1] = cboFlowRateUOM.SelectedValue.ToString();
                    SGlobal.clsGlobalVariables.Sizing.G_sFlowrateUOM = cboFlowRateUOM.SelectedValue.ToString();

                    //Set All Temperatures as Custom Values
                    for (byte b = 1; b <= 3; b++)
                    {
                        // Rows 0 to 2 stand for the three cases. Only column 0 of each
                        // custom-property array is set to "-1".
                        IscustVapour[b - 1, 0] =  "-1";
                        IscustDensity[b - 1, 0] = "-1";
                        IscustVisco[b - 1, 0]  = "-1";
                        IscustCritical[b - 1, 0]  = "-1";

                    }

                    // The fluid type is worked out for each of the three cases only after the
                    // custom markers are set.
                    DetermineFluidType(1);
                    DetermineFluidType(2);
                    DetermineFluidType(3);
                    
                    // The state text that results is kept as the previous state.
                    sPrevFliudState = txtFluidType.Text;
                }
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }

        private void chkMyFluidSimilarTo_Unchecked(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {

                if (bIsDataLoaded)
                {
                    cboFluidStateForOther.Visibility = System.Windows.Visibility.Visible;
                    // If index 0 differs from the current one, WPF raises SelectionChanged here.
                    // bIsDataLoaded is still true, so handlers that test it run.
                    cboFluidStateForOther.SelectedIndex = 0;
                    cboSimilarFluidListForOther.Visibility = System.Windows.Visibility.Hidden;
                    chkShowProperties.Visibility = System.Windows.Visibility.Visible;
                    // Only temperature boxes whose text carries the "(Sat)" marker are rewritten
                    // through getTempfromText. The others keep their text.
                    if (txtTemperature1.Text.Contains("(Sat)"))
                    {
                        txtTemperature1.Text = getTempfromText(txtTemperature1.Text);

                    }

                    if (txtTemperature2.Text.Contains("(Sat)"))
                    {
                        txtTemperature2.Text = getTempfromText(txtTemperature2.Text);

                    }

                    if (txtTemperature3.Text.Contains("(Sat)"))
                    {
                        txtTemperature3.Text = getTempfromText(txtTemperature3.Text);

                    }
                    // The fluid id goes back to the one selected in cmboxFluidName. A null
                    // selection throws, and the catch below reports it.
                    SGlobal.clsGlobalVariables.Sizing.G_sFluidId = SGlobal.clsGlobalVariables.Sizing.G_sPrevFluidId = cmboxFluidName.SelectedValue.ToString();
                    SGlobal.clsGlobalVariables.Sizing.G_sFluidName = clsObjectClass.objclquaroDorSelection.GetFluidNameFromId(SGlobal.clsGlobalVariables.Sizing.G_sFluidId);

                    // Leaving similar-fluid mode always sets the input type to liquid with liquid
                    // flow units, whatever the state combo now shows.
                    SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType = SGlobal.clsGlobalVariables.e_FluidType.Liquid.ToString();
                    clsObjectClass.objclquaroDorSelection.PopFlowrate(cboFlowRateUOM, "LiquidFlow");
                    cboFlowRateUOM.SelectedValue = SGlobal.clsGlobalVariables.UserPreferances.Instance().sLiquidFlowRateUOM == null ? cboFlowRateUOM.SelectedValue : SGlobal.clsGlobalVariables.UserPreferances.Instance().sLiquidFlowRateUOM ;
                    arrFlowRate[0, 1] = arrFlowRate[1, 1] = arrFlowRate[2, 1] = cboFlowRateUOM.SelectedValue.ToString();
                    SGlobal.clsGlobalVariables.Sizing.G_sFlowrateUOM = cboFlowRateUOM.SelectedValue.ToString();

                    // Old property values are cleared before they are shown again, so no values
                    // from the similar fluid remain.
                    ClearFluidPropertiesTxtBx();
                    ShowFluidProperties();
                }
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }
        #endregion
    }
}
