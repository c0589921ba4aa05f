/*
 * Handles a change of the similar-fluid selection on the sizing window. It records the chosen
 * fluid id and name in the shared sizing globals, resets the sizing grid, and works out the fluid
 * type again so that the flow rate unit list, the arrFlowRate unit column, G_sFlowrateUOM and the
 * fluid-state label all match the new fluid. For up to three inlet rows it either reworks the
 * temperature and fluid type from an entered inlet pressure, or derives the type by density and
 * rebuilds the unit list when the type moved between gas, liquid and steam. A switch between
 * Liquid and Molten_Sulfur is not treated as a type change, and for it the unit selected before
 * the change is restored. Any exception is shown in an error dialog and then swallowed.
 */
using Bratemex.LanguageResources;
using SGlobal;
using System;
using System.Configuration;
using System.IO.Ports;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Bratemex;
using System.Windows.Forms;
namespace Bratemex
{
    /// <summary>
    /// Interaction logic for frmSizingSelection.xaml
    /// </summary>
    public partial class frmSizingSelection : Window
    {
        /// <summary>
        /// Runs on every selection change of cboSimilarFluidListForOther, and the order of its
        /// steps matters. The previous fluid type and unit are captured before DetermineFluidType
        /// or DetermineFluidForDensity can change G_sInputFluidType. The id-specific overrides for
        /// 38, 40 and the gas check run after those calls, so they win. Near the end,
        /// G_sFlowrateUOM and the arrFlowRate unit column are written again from the combo, so they
        /// hold the unit the combo finally shows.
        /// </summary>
        private void cboSimilarFluidListForOther_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // Until bIsDataLoaded is set, the handler does nothing. Selection changes raised
                // while the window is still filling its controls are therefore ignored.
                if (bIsDataLoaded)
                {

                    string sPrevFluidType = String.Empty;
                    // Marks the programmatic changes below as not coming from the user and resets
                    // IsMsgShown. The id 40 branch clears both flags again after its
                    // OnInletPressureLeave calls.
                    SGlobal.clsGlobalVariables.Sizing.G_bIsUserChange = false;
                    IsMsgShown = false;
                    // Holds the fluid type from before this change. Every later comparison against
                    // G_sInputFluidType uses it to decide whether to rebuild the unit list.
                    // Example: Gas before and Liquid after loads the LiquidFlow list.
                    sPrevFluidTypeForSimilar = SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType;
                    // Despite its name, sPrevFluidType receives the flow rate unit selected before
                    // the change. It is compared with the new unit before the info message, and it
                    // is put back on a Liquid/Molten_Sulfur switch. SelectedValue must be non-null
                    // here, or ToString throws into the catch block.
                    sPrevFluidType = cboFlowRateUOM.SelectedValue.ToString();
                    //Wrkset1
                    ClearFluidPropertiesTxtBx(); //Bug Fix 20160524 - Fluid form Fields was not cleared when fluid is not selected.
                    cboVelocityOrPipeSize.SelectedIndex = 0;
                    string sPrevUOM = cboFlowRateUOM.SelectedValue.ToString();
                    // The check box is shown by default. For id 40 it is hidden again further
                    // down.
                    chkShowProperties.Visibility = Visibility.Visible;
                    // The fluid id is kept as the selected value's string. All later id checks
                    // compare text, so 38.ToString() and "15" match only that exact text.
                    SGlobal.clsGlobalVariables.Sizing.G_sFluidId = cboSimilarFluidListForOther.SelectedValue.ToString();
                    // The display name is looked up from the id just stored, so the two shared
                    // globals stay in step.
                    SGlobal.clsGlobalVariables.Sizing.G_sFluidName = clsObjectClass.objclquaroDorSelection.GetFluidNameFromId(SGlobal.clsGlobalVariables.Sizing.G_sFluidId);
                    // Reselecting the same fluid skips everything below. G_sPrevFluidId is updated
                    // near the end, so the next change compares against this selection.
                    if (SGlobal.clsGlobalVariables.Sizing.G_sFluidId != SGlobal.clsGlobalVariables.Sizing.G_sPrevFluidId)//Wrkset2
                    {
                        // For id 31 the valve finder button is hidden. The application, type,
                        // material, connection and elastomer selectors are hidden too, while the
                        // selection and article borders stay visible. Any other id only makes the
                        // button visible again and leaves the other controls as they are.
                        if (SGlobal.clsGlobalVariables.Sizing.G_sFluidId == 31.ToString())
                        {
                            btnValvefinder.Visibility = Visibility.Hidden;
                            lblArticle.Visibility = lblValveSelection.Visibility = Visibility.Visible;
                            // Both labels stay visible, but their text is set to blank spaces.
                            lblArticle.Text = lblValveSelection.Text = "  ";
                            txtblkApplication.Visibility = Visibility.Hidden;

                            txtMaterial.Visibility = Visibility.Hidden;
                            comboMaterial.Visibility = Visibility.Hidden;

                            txtConnection.Visibility = Visibility.Hidden;
                            comboConn.Visibility = Visibility.Hidden;

                            txtElastomers.Visibility = Visibility.Hidden;
                            comboElasto.Visibility = Visibility.Hidden;

                            txtblkType.Visibility = Visibility.Hidden;
                            brdType.Visibility = Visibility.Hidden;

                            txtblkType.Visibility = Visibility.Hidden;
                            brdApplication.Visibility = Visibility.Hidden;
                            txtArtDescription.Visibility = Visibility.Hidden;
                            TreeViewApplicationType.Visibility = Visibility.Hidden;
                            borderSelection.Visibility = Visibility.Visible;
                            BorderArticle.Visibility = Visibility.Visible;
                            // The button background is reset to its normal image even while the
                            // button is hidden, so it shows that image when another fluid makes it
                            // visible. The path from baseDir must form an absolute URI, or the Uri
                            // constructor throws.
                            btnValvefinder.Background = new System.Windows.Media.ImageBrush()
                            {
                                ImageSource = new System.Windows.Media.Imaging.BitmapImage(new Uri(baseDir + "/Images/button_normal_Valve_Finder.png", UriKind.Absolute)),
                                Stretch = Stretch.None,
                                TileMode = TileMode.None
                            };
                        }
                        else
                        {
                            btnValvefinder.Visibility = Visibility.Visible;
                        }
                        // SetBtnRecalculate_CmbBox is called only when a calculation was already
                        // made, and before the results grid is cleared.
                        if (isCalculatedFlg)
                        {
                            SetBtnRecalculate_CmbBox();
                        }
                        //Wrkset3
                        grdSizing.ItemsSource = null;
                        // Results from the previous fluid are dropped: the grid source is nulled
                        // just above, and the grid is then rebound in its reset state.
                        BindSizingGrid_RESET();
                        // The label starts with the generic fluid-state text, formatted with the
                        // preferred culture. Later branches replace it with the compressible or
                        // incompressible text when they force the fluid type.
                        txtFluidType.Text = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Resource.resFluidState, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                        // This block runs only in project mode 3 and walks the three inlet rows in
                        // turn. Other modes skip it and rely only on the id and type checks that
                        // follow.
                        if (SGlobal.clsGlobalVariables.G_iProjectMode == 3)
                        {
                            // If row 1 has an inlet pressure, its temperature is settled and
                            // DetermineFluidType runs. If not, only DetermineFluidForDensity runs,
                            // and the unit list is updated right here when the type moved.
                            if (txtInletPressure1.Text != "")
                            {
                                // dbloldInletPress is zeroed before each row with a pressure is
                                // reworked for the new fluid.
                                dbloldInletPress = 0;
                                // For ids 38 and 40, the row temperature is cleared and refilled
                                // by SetDefaultTempValue. Row 0 of arrTemperature keeps the text
                                // in column 0 and the cboTempUOM unit in column 1. Other ids pass
                                // the existing text through getTempfromText.
                                if (SGlobal.clsGlobalVariables.Sizing.G_sFluidId == 38.ToString() || SGlobal.clsGlobalVariables.Sizing.G_sFluidId == 40.ToString())
                                {
                                    arrTemperature[0, 0] = txtTemperature1.Text = "";
                                    SetDefaultTempValue(1);
                                    // The temperature unit is stored after SetDefaultTempValue, so
                                    // it records the unit shown once the default is in place.
                                    arrTemperature[0, 1] = cboTempUOM.SelectedValue.ToString();
                                }
                                else
                                {
                                    txtTemperature1.Text = getTempfromText(txtTemperature1.Text);
                                }
                                // Runs after the temperature step, so it sees the cleared,
                                // defaulted or reworked temperature text of row 1.
                                DetermineFluidType(1);
                            }
                            else
                            {
                                // Whatever this sets in G_sInputFluidType is compared with
                                // sPrevFluidTypeForSimilar by the checks below.
                                DetermineFluidForDensity(1);
                                //Setting UOM when Fluid Type is changed
                                if (!(sPrevFluidTypeForSimilar == SGlobal.clsGlobalVariables.e_FluidType.Liquid.ToString() && SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.Molten_Sulfur.ToString()))
                                {
                                    if (!(sPrevFluidTypeForSimilar == SGlobal.clsGlobalVariables.e_FluidType.Molten_Sulfur.ToString() && SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.Liquid.ToString()))
                                    {
                                        // The list is rebuilt only on a real change of type.
                                        // Example: Liquid before and Gas now loads GasFlow and
                                        // selects sGasFlowRateUOM. If that preference is null,
                                        // whatever selection PopFlowrate left is kept.
                                        if (sPrevFluidTypeForSimilar != SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType)
                                        {

                                            //Fluid Type Change
                                            if (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == "Gas")
                                            {
                                                clsObjectClass.objclquaroDorSelection.PopFlowrate(cboFlowRateUOM, "GasFlow");
                                                // The next line needs a non-null SelectedValue. With
                                                // a null preference, the selection left after
                                                // PopFlowrate is used.
                                                cboFlowRateUOM.SelectedValue = SGlobal.clsGlobalVariables.UserPreferances.Instance().sGasFlowRateUOM == null ? cboFlowRateUOM.SelectedValue : SGlobal.clsGlobalVariables.UserPreferances.Instance().sGasFlowRateUOM;
                                                // Column 1 of all three flow rate rows gets the same
                                                // unit. Column 0 holds the flow values, which are
                                                // copied from the text boxes later.
                                                arrFlowRate[0, 1] = arrFlowRate[1, 1] = arrFlowRate[2, 1] = cboFlowRateUOM.SelectedValue.ToString();
                                                SGlobal.clsGlobalVariables.Sizing.G_sFlowrateUOM = cboFlowRateUOM.SelectedValue.ToString();
                                            }
                                            else if (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.Liquid.ToString())
                                            {
                                                clsObjectClass.objclquaroDorSelection.PopFlowrate(cboFlowRateUOM, "LiquidFlow");
                                                // Same pattern as the gas branch, using the
                                                // LiquidFlow list and the sLiquidFlowRateUOM
                                                // preference.
                                                cboFlowRateUOM.SelectedValue = SGlobal.clsGlobalVariables.UserPreferances.Instance().sLiquidFlowRateUOM == null ? cboFlowRateUOM.SelectedValue : SGlobal.clsGlobalVariables.UserPreferances.Instance().sLiquidFlowRateUOM;
                                                arrFlowRate[0, 1] = arrFlowRate[1, 1] = arrFlowRate[2, 1] = cboFlowRateUOM.SelectedValue.ToString();
                                                SGlobal.clsGlobalVariables.Sizing.G_sFlowrateUOM = cboFlowRateUOM.SelectedValue.ToString();
                                            }
                                        }
                                    }
                                }

                            }
                            //Inlet 2
                            if (txtInletPressure2.Text != "")
                            {
                                // Row 2 repeats the row 1 steps with txtInletPressure2,
                                // txtTemperature2 and row 1 of arrTemperature, passing 2 to the
                                // type and density methods.
                                dbloldInletPress = 0;
                                if (SGlobal.clsGlobalVariables.Sizing.G_sFluidId == 38.ToString() || SGlobal.clsGlobalVariables.Sizing.G_sFluidId == 40.ToString())
                                {
                                    arrTemperature[1, 0] = txtTemperature2.Text = "";
                                    SetDefaultTempValue(2);
                                    // Row 2's temperature unit goes into arrTemperature[1, 1],
                                    // taken from the same shared cboTempUOM.
                                    arrTemperature[1, 1] = cboTempUOM.SelectedValue.ToString();
                                }
                                else
                                {
                                    txtTemperature2.Text = getTempfromText(txtTemperature2.Text);
                                }
                                DetermineFluidType(2);

                            }
                            else
                            {
                                // sPrevFluidTypeForSimilar is not updated between rows. If row 1
                                // already switched the list, this row rebuilds it again with the
                                // same preferred unit.
                                DetermineFluidForDensity(2);
                                //Setting UOM when Fluid Type is changed
                                if (!(sPrevFluidTypeForSimilar == SGlobal.clsGlobalVariables.e_FluidType.Liquid.ToString() && SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.Molten_Sulfur.ToString()))
                                {
                                    if (!(sPrevFluidTypeForSimilar == SGlobal.clsGlobalVariables.e_FluidType.Molten_Sulfur.ToString() && SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.Liquid.ToString()))
                                    {
                                        if (sPrevFluidTypeForSimilar != SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType)
                                        {
                                            //Fluid Type Change
                                            if (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == "Gas")
                                            {
                                                // The branches for row 2 are identical to row 1's,
                                                // so whichever row runs last decides the selection.
                                                clsObjectClass.objclquaroDorSelection.PopFlowrate(cboFlowRateUOM, "GasFlow");
                                                cboFlowRateUOM.SelectedValue = SGlobal.clsGlobalVariables.UserPreferances.Instance().sGasFlowRateUOM == null ? cboFlowRateUOM.SelectedValue : SGlobal.clsGlobalVariables.UserPreferances.Instance().sGasFlowRateUOM;
                                                arrFlowRate[0, 1] = arrFlowRate[1, 1] = arrFlowRate[2, 1] = cboFlowRateUOM.SelectedValue.ToString();
                                                SGlobal.clsGlobalVariables.Sizing.G_sFlowrateUOM = cboFlowRateUOM.SelectedValue.ToString();
                                            }
                                            else if (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.Liquid.ToString())
                                            {
                                                clsObjectClass.objclquaroDorSelection.PopFlowrate(cboFlowRateUOM, "LiquidFlow");
                                                cboFlowRateUOM.SelectedValue = SGlobal.clsGlobalVariables.UserPreferances.Instance().sLiquidFlowRateUOM == null ? cboFlowRateUOM.SelectedValue : SGlobal.clsGlobalVariables.UserPreferances.Instance().sLiquidFlowRateUOM;
                                                arrFlowRate[0, 1] = arrFlowRate[1, 1] = arrFlowRate[2, 1] = cboFlowRateUOM.SelectedValue.ToString();
                                                SGlobal.clsGlobalVariables.Sizing.G_sFlowrateUOM = cboFlowRateUOM.SelectedValue.ToString();
                                            }
                                        }
                                    }
                                }
                            }
                            //Inlet 3
                            if (txtInletPressure3.Text != "")
                            {
                                // Row 3 repeats the same steps with txtInletPressure3,
                                // txtTemperature3, row 2 of arrTemperature and the argument 3.
                                dbloldInletPress = 0;
                                if (SGlobal.clsGlobalVariables.Sizing.G_sFluidId == 38.ToString() || SGlobal.clsGlobalVariables.Sizing.G_sFluidId == 40.ToString())
                                {
                                    arrTemperature[2, 0] = txtTemperature3.Text = "";
                                    SetDefaultTempValue(3);
                                    arrTemperature[2, 1] = cboTempUOM.SelectedValue.ToString();
                                }
                                else
                                {
                                    txtTemperature3.Text = getTempfromText(txtTemperature3.Text);
                                }
                                DetermineFluidType(3);

                            }
                            else
                            {
                                // The type used here is the one left by row 3's
                                // DetermineFluidForDensity call, still compared with the type from
                                // before the whole change.
                                DetermineFluidForDensity(3);
                                //Setting UOM when Fluid Type is changed
                                if (!(sPrevFluidTypeForSimilar == SGlobal.clsGlobalVariables.e_FluidType.Liquid.ToString() && SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.Molten_Sulfur.ToString()))
                                {
                                    if (!(sPrevFluidTypeForSimilar == SGlobal.clsGlobalVariables.e_FluidType.Molten_Sulfur.ToString() && SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.Liquid.ToString()))
                                    {
                                        if (sPrevFluidTypeForSimilar != SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType)
                                        {
                                            //Fluid Type Change
                                            if (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == "Gas")
                                            {
                                                clsObjectClass.objclquaroDorSelection.PopFlowrate(cboFlowRateUOM, "GasFlow");
                                                cboFlowRateUOM.SelectedValue = SGlobal.clsGlobalVariables.UserPreferances.Instance().sGasFlowRateUOM == null ? cboFlowRateUOM.SelectedValue : SGlobal.clsGlobalVariables.UserPreferances.Instance().sGasFlowRateUOM;
                                                arrFlowRate[0, 1] = arrFlowRate[1, 1] = arrFlowRate[2, 1] = cboFlowRateUOM.SelectedValue.ToString();
                                                SGlobal.clsGlobalVariables.Sizing.G_sFlowrateUOM = cboFlowRateUOM.SelectedValue.ToString();
                                            }
                                            else if (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.Liquid.ToString())
                                            {
                                                clsObjectClass.objclquaroDorSelection.PopFlowrate(cboFlowRateUOM, "LiquidFlow");
                                                cboFlowRateUOM.SelectedValue = SGlobal.clsGlobalVariables.UserPreferances.Instance().sLiquidFlowRateUOM == null ? cboFlowRateUOM.SelectedValue : SGlobal.clsGlobalVariables.UserPreferances.Instance().sLiquidFlowRateUOM;
                                                arrFlowRate[0, 1] = arrFlowRate[1, 1] = arrFlowRate[2, 1] = cboFlowRateUOM.SelectedValue.ToString();
                                                SGlobal.clsGlobalVariables.Sizing.G_sFlowrateUOM = cboFlowRateUOM.SelectedValue.ToString();
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        //Bug Fix 20160525 - Fluidstate change when one of the fluid is Molten Sulfur.
                        if (SGlobal.clsGlobalVariables.Sizing.G_sFluidId == 38.ToString())
                        {
                            // For id 38 the type is forced to Liquid and the incompressible label
                            // is shown. This overrides whatever the row steps decided.
                            SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType = SGlobal.clsGlobalVariables.e_FluidType.Liquid.ToString();
                            txtFluidType.Text = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Resource.resFlStInComp, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                            //Setting UOM when Fluid Type is changed
                            if (!(sPrevFluidTypeForSimilar == SGlobal.clsGlobalVariables.e_FluidType.Liquid.ToString() && SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.Liquid.ToString()))
                            {
                                // The type was just set to Liquid, so the list is rebuilt only
                                // when the previous type was neither Liquid nor Molten_Sulfur.
                                // Example: Gas before reloads LiquidFlow, while Liquid before
                                // keeps the list.
                                if (!(sPrevFluidTypeForSimilar == SGlobal.clsGlobalVariables.e_FluidType.Molten_Sulfur.ToString() && SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.Liquid.ToString()))
                                {

                                    clsObjectClass.objclquaroDorSelection.PopFlowrate(cboFlowRateUOM, "LiquidFlow");
                                    cboFlowRateUOM.SelectedValue = SGlobal.clsGlobalVariables.UserPreferances.Instance().sLiquidFlowRateUOM == null ? cboFlowRateUOM.SelectedValue : SGlobal.clsGlobalVariables.UserPreferances.Instance().sLiquidFlowRateUOM;
                                    // arrFlowRate is not written here. Its unit column is
                                    // refreshed from the combo further down.
                                    SGlobal.clsGlobalVariables.Sizing.G_sFlowrateUOM = cboFlowRateUOM.SelectedValue.ToString();

                                }
                            }
                        }
                        // For id 40 the type is forced to Steam, the properties check box is
                        // hidden, the SteamFlow list is loaded with the sSteamUOM preference, and
                        // the compressible label is shown.
                        if (SGlobal.clsGlobalVariables.Sizing.G_sFluidId == 40.ToString())
                        {
                            chkShowProperties.Visibility = Visibility.Hidden;
                            SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType = SGlobal.clsGlobalVariables.e_FluidType.Steam.ToString();
                            txtFluidType.Text = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Resource.resFlStComp, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                            clsObjectClass.objclquaroDorSelection.PopFlowrate(cboFlowRateUOM, "SteamFlow");
                            cboFlowRateUOM.SelectedValue = SGlobal.clsGlobalVariables.UserPreferances.Instance().sSteamUOM == null ? cboFlowRateUOM.SelectedValue : SGlobal.clsGlobalVariables.UserPreferances.Instance().sSteamUOM;
                            // This one chained assignment stores the unit in G_sFlowrateUOM and in
                            // the unit column of all three rows.
                            arrFlowRate[0, 1] = arrFlowRate[1, 1] = arrFlowRate[2, 1] = SGlobal.clsGlobalVariables.Sizing.G_sFlowrateUOM = cboFlowRateUOM.SelectedValue.ToString();
                            // OnInletPressureLeave runs again under the Steam type: for row 1 only
                            // in mode 1, and for rows 1 to 3 in modes 2 and 3.
                            if (SGlobal.clsGlobalVariables.G_iProjectMode == 1)
                            {
                                OnInletPressureLeave(1);
                            }
                            else if (SGlobal.clsGlobalVariables.G_iProjectMode == 2 || SGlobal.clsGlobalVariables.G_iProjectMode == 3)
                            {
                                OnInletPressureLeave(1);
                                OnInletPressureLeave(2);
                                OnInletPressureLeave(3);
                            }
                            // Cleared again after the OnInletPressureLeave calls, leaving both
                            // flags as they were set at the start of the handler.
                            SGlobal.clsGlobalVariables.Sizing.G_bIsUserChange = false;
                            IsMsgShown = false;
                        }//Wrkset4


                        // Falls back to the first unit when nothing is selected after the list
                        // rebuilds, so the ToString calls below have a value.
                        if (cboFlowRateUOM.SelectedValue == null)
                        {
                            cboFlowRateUOM.SelectedIndex = 0;
                        }
                        // IsFluidStateGas overrides the row results. When the id is reported as
                        // gas and the type differs from the one before, the type becomes Gas, with
                        // the GasFlow list, the gas preference and the compressible label.
                        if (sPrevFluidTypeForSimilar != SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType && clsObjectClass.objclquaroDorSelection.IsFluidStateGas(SGlobal.clsGlobalVariables.Sizing.G_sFluidId))
                        {
                            SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType = SGlobal.clsGlobalVariables.e_FluidType.Gas.ToString();
                            clsObjectClass.objclquaroDorSelection.PopFlowrate(cboFlowRateUOM, "GasFlow");
                            cboFlowRateUOM.SelectedValue = SGlobal.clsGlobalVariables.UserPreferances.Instance().sGasFlowRateUOM == null ? cboFlowRateUOM.SelectedValue : SGlobal.clsGlobalVariables.UserPreferances.Instance().sGasFlowRateUOM;
                            SGlobal.clsGlobalVariables.Sizing.G_sFlowrateUOM = cboFlowRateUOM.SelectedValue.ToString();
                            txtFluidType.Text = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Resource.resFlStComp, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);

                        }
                        // Id 40 is forced to Steam a second time, after the gas check. This way
                        // the gas branch above cannot leave it as Gas.
                        if (SGlobal.clsGlobalVariables.Sizing.G_sFluidId == 40.ToString())
                        {
                            SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType = SGlobal.clsGlobalVariables.e_FluidType.Steam.ToString();
                            clsObjectClass.objclquaroDorSelection.PopFlowrate(cboFlowRateUOM, "SteamFlow");
                            cboFlowRateUOM.SelectedValue = SGlobal.clsGlobalVariables.UserPreferances.Instance().sSteamUOM == null ? cboFlowRateUOM.SelectedValue : SGlobal.clsGlobalVariables.UserPreferances.Instance().sSteamUOM;
                            arrFlowRate[0, 1] = arrFlowRate[1, 1] = arrFlowRate[2, 1] = cboFlowRateUOM.SelectedValue.ToString();
                            SGlobal.clsGlobalVariables.Sizing.G_sFlowrateUOM = cboFlowRateUOM.SelectedValue.ToString();
                        }
                        // After a real type change into Liquid or Molten_Sulfur, the LiquidFlow
                        // list and sLiquidFlowRateUOM are applied, except for the
                        // Liquid/Molten_Sulfur swap. Example: Gas before and Molten_Sulfur now
                        // loads LiquidFlow.
                        if (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.Molten_Sulfur.ToString() || SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.Liquid.ToString())
                        {
                            if (sPrevFluidTypeForSimilar != SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType)
                            {
                                if (!(sPrevFluidTypeForSimilar == SGlobal.clsGlobalVariables.e_FluidType.Liquid.ToString() && SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.Molten_Sulfur.ToString()))
                                {
                                    if (!(sPrevFluidTypeForSimilar == SGlobal.clsGlobalVariables.e_FluidType.Molten_Sulfur.ToString() && SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.Liquid.ToString()))
                                    {
                                        clsObjectClass.objclquaroDorSelection.PopFlowrate(cboFlowRateUOM, "LiquidFlow");
                                        cboFlowRateUOM.SelectedValue = SGlobal.clsGlobalVariables.UserPreferances.Instance().sLiquidFlowRateUOM == null ? cboFlowRateUOM.SelectedValue : SGlobal.clsGlobalVariables.UserPreferances.Instance().sLiquidFlowRateUOM;
                                        arrFlowRate[0, 1] = arrFlowRate[1, 1] = arrFlowRate[2, 1] = cboFlowRateUOM.SelectedValue.ToString();
                                        SGlobal.clsGlobalVariables.Sizing.G_sFlowrateUOM = cboFlowRateUOM.SelectedValue.ToString();
                                    }
                                }
                            }

                        }
                        // Recorded only after the id change is fully handled, so the next
                        // selection change can tell whether the id moved.
                        SGlobal.clsGlobalVariables.Sizing.G_sPrevFluidId = SGlobal.clsGlobalVariables.Sizing.G_sFluidId;

                        // These run after the type and units are settled, so they work from the
                        // new fluid id and type.
                        ShowFluidProperties();
                        SetValveDiagramText();
                        // txtPipeSizeOrVelocity1 is paired with arrInletPressure, and
                        // txtPipeSizeOrVelocity3 with arrOutletPressure.
                        SetVelocityLimit_ExpertMode(txtPipeSizeOrVelocity1, arrInletPressure);
                        SetVelocityLimit_ExpertMode(txtPipeSizeOrVelocity3, arrOutletPressure);
                        // Each arrFlowRate row is one inlet, with the flow text in column 0 and
                        // the unit in column 1. Both are copied from the controls as they stand,
                        // so a value typed under the old unit is kept unchanged.
                        arrFlowRate[0, 0] = txtTotalFlowrate1.Text;
                        arrFlowRate[1, 0] = txtTotalFlowrate2.Text;
                        arrFlowRate[2, 0] = txtTotalFlowrate3.Text;
                        arrFlowRate[0, 1] = arrFlowRate[1, 1] = arrFlowRate[2, 1] = cboFlowRateUOM.SelectedValue.ToString();
                        // For ids other than 38 and 40, temperatures are passed through
                        // getTempfromText: only row 1 in mode 1, and all three rows in the other
                        // modes.
                        if (SGlobal.clsGlobalVariables.Sizing.G_sFluidId != 40.ToString() && SGlobal.clsGlobalVariables.Sizing.G_sFluidId != 38.ToString())
                        {
                            if (SGlobal.clsGlobalVariables.G_iProjectMode == 1)
                            {
                                txtTemperature1.Text = getTempfromText(txtTemperature1.Text);
                            }
                            else
                            {
                                txtTemperature1.Text = getTempfromText(txtTemperature1.Text);
                                txtTemperature2.Text = getTempfromText(txtTemperature2.Text);
                                txtTemperature3.Text = getTempfromText(txtTemperature3.Text);
                            }
                        }
                        // An empty row 1 temperature triggers a second density-based pass. When
                        // sPrevFluidTypeTemp is not empty and the type really moved, the unit
                        // list, label and preferred unit are set up again.
                        if (txtTemperature1.Text == "")
                        {

                            DetermineFluidForDensity(1);
                            if (sPrevFluidTypeTemp != "")
                            {
                                if (!(sPrevFluidTypeForSimilar == SGlobal.clsGlobalVariables.e_FluidType.Liquid.ToString() && SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.Molten_Sulfur.ToString()))
                                {
                                    if (!(sPrevFluidTypeForSimilar == SGlobal.clsGlobalVariables.e_FluidType.Molten_Sulfur.ToString() && SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.Liquid.ToString()))
                                    {
                                        if (sPrevFluidTypeForSimilar != SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType)
                                        {
                                            // First loads the list for the new type. Any type that
                                            // is neither Gas nor Liquid gets SteamFlow.
                                            if (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.Gas.ToString())
                                            {
                                                clsObjectClass.objclquaroDorSelection.PopFlowrate(cboFlowRateUOM, "GasFlow");
                                            }
                                            else if (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.Liquid.ToString())
                                            {
                                                clsObjectClass.objclquaroDorSelection.PopFlowrate(cboFlowRateUOM, "LiquidFlow");
                                            }
                                            else
                                            {
                                                clsObjectClass.objclquaroDorSelection.PopFlowrate(cboFlowRateUOM, "SteamFlow");
                                            }
                                            // Resets to the generic fluid-state text. The gas
                                            // branch below may switch it to the compressible text.
                                            txtFluidType.Text = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Resource.resFluidState, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);

                                            // Ids 15, 23 and 46 are forced to Gas here, whatever
                                            // DetermineFluidForDensity set.
                                            if (SGlobal.clsGlobalVariables.Sizing.G_sFluidId == "15" || SGlobal.clsGlobalVariables.Sizing.G_sFluidId == "23" || SGlobal.clsGlobalVariables.Sizing.G_sFluidId == "46")
                                            {
                                                SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType = SGlobal.clsGlobalVariables.e_FluidType.Gas.ToString();
                                                clsObjectClass.objclquaroDorSelection.PopFlowrate(cboFlowRateUOM, "GasFlow");
                                            }
                                            // These checks run one after another on the possibly
                                            // updated type, so a list may be loaded more than
                                            // once. The last block that matches decides the
                                            // selected unit.
                                            if (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.Liquid.ToString() || SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.Molten_Sulfur.ToString()) //20160525 - Fluidstate change when Molten Sulfur
                                            {
                                                clsObjectClass.objclquaroDorSelection.PopFlowrate(cboFlowRateUOM, "LiquidFlow");
                                                cboFlowRateUOM.SelectedValue = SGlobal.clsGlobalVariables.UserPreferances.Instance().sLiquidFlowRateUOM == null ? cboFlowRateUOM.SelectedValue : SGlobal.clsGlobalVariables.UserPreferances.Instance().sLiquidFlowRateUOM;
                                                arrFlowRate[0, 1] = arrFlowRate[1, 1] = arrFlowRate[2, 1] = cboFlowRateUOM.SelectedValue.ToString();
                                            }
                                            if (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.Steam.ToString())
                                            {
                                                clsObjectClass.objclquaroDorSelection.PopFlowrate(cboFlowRateUOM, "SteamFlow");
                                                // This is the only block in this branch that also
                                                // writes G_sFlowrateUOM. The others rely on the
                                                // write just after the branch.
                                                cboFlowRateUOM.SelectedValue = SGlobal.clsGlobalVariables.UserPreferances.Instance().sSteamUOM == null ? cboFlowRateUOM.SelectedValue : SGlobal.clsGlobalVariables.UserPreferances.Instance().sSteamUOM;
                                                SGlobal.clsGlobalVariables.Sizing.G_sFlowrateUOM = cboFlowRateUOM.SelectedValue.ToString();
                                                arrFlowRate[0, 1] = arrFlowRate[1, 1] = arrFlowRate[2, 1] = cboFlowRateUOM.SelectedValue.ToString();
                                            }
                                            // The Gas list is reloaded only when sPrevFliudState,
                                            // the label saved by the previous selection, is not
                                            // the literal compressible text.
                                            if (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.Gas.ToString() && sPrevFliudState != "Fluid State : Compressible")
                                            {
                                                clsObjectClass.objclquaroDorSelection.PopFlowrate(cboFlowRateUOM, "GasFlow");
                                                cboFlowRateUOM.SelectedValue = SGlobal.clsGlobalVariables.UserPreferances.Instance().sGasFlowRateUOM == null ? cboFlowRateUOM.SelectedValue : SGlobal.clsGlobalVariables.UserPreferances.Instance().sGasFlowRateUOM;
                                                arrFlowRate[0, 1] = arrFlowRate[1, 1] = arrFlowRate[2, 1] = cboFlowRateUOM.SelectedValue.ToString();
                                            }

                                            // The closing if/else picks the preferred unit for the
                                            // type (gas, steam, or liquid for everything else) and
                                            // copies it to the arrFlowRate unit column.
                                            if (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.Gas.ToString()) //Bug Fix - 20160524 -GasFlow
                                            {
                                                if (SGlobal.clsGlobalVariables.Sizing.G_sFluidId == "null" || SGlobal.clsGlobalVariables.Sizing.G_sFluidId == "null")
                                                {
                                                    txtFluidType.Text = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Resource.resFlStComp, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                                                }
                                                else
                                                {
                                                    // Preferred units are assigned here. A missing
                                                    // preference keeps the current selection.
                                                    cboFlowRateUOM.SelectedValue = SGlobal.clsGlobalVariables.UserPreferances.Instance().sGasFlowRateUOM == null ? cboFlowRateUOM.SelectedValue : SGlobal.clsGlobalVariables.UserPreferances.Instance().sGasFlowRateUOM;
                                                    arrFlowRate[0, 1] = arrFlowRate[1, 1] = arrFlowRate[2, 1] = cboFlowRateUOM.SelectedValue.ToString();
                                                }
                                            }//Bug Fix - 20160524 - Steam Flow and Liquid Flow
                                            else if (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.Steam.ToString())
                                            {
                                                // A null steam preference keeps the current
                                                // selection, as with the other preferences.
                                                cboFlowRateUOM.SelectedValue = SGlobal.clsGlobalVariables.UserPreferances.Instance().sSteamUOM == null ? cboFlowRateUOM.SelectedValue : SGlobal.clsGlobalVariables.UserPreferances.Instance().sSteamUOM;
                                                arrFlowRate[0, 1] = arrFlowRate[1, 1] = arrFlowRate[2, 1] = cboFlowRateUOM.SelectedValue.ToString();
                                            }
                                            else
                                            {
                                                cboFlowRateUOM.SelectedValue = SGlobal.clsGlobalVariables.UserPreferances.Instance().sLiquidFlowRateUOM == null ? cboFlowRateUOM.SelectedValue : SGlobal.clsGlobalVariables.UserPreferances.Instance().sLiquidFlowRateUOM;
                                                arrFlowRate[0, 1] = arrFlowRate[1, 1] = arrFlowRate[2, 1] = cboFlowRateUOM.SelectedValue.ToString();

                                            }
                                        }
                                    }
                                }
                            }

                        }
                        // Written from the combo once more, because several branches above change
                        // the selection without updating G_sFlowrateUOM.
                        SGlobal.clsGlobalVariables.Sizing.G_sFlowrateUOM = cboFlowRateUOM.SelectedValue.ToString();
                        // The info message needs all of these: some flow rate was entered, the
                        // type really changed (not the Liquid/Molten_Sulfur swap), and the unit
                        // now differs from the one before. Example: 10 entered with a liquid unit
                        // and a gas fluid chosen: the unit switches and the 10 stays as typed.
                        if (txtTotalFlowrate1.Text != "" || txtTotalFlowrate2.Text != "" || txtTotalFlowrate3.Text != "")
                        {
                            if (sPrevFluidTypeForSimilar != SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType)
                            {
                                if (!(sPrevFluidTypeForSimilar == SGlobal.clsGlobalVariables.e_FluidType.Liquid.ToString() && SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.Molten_Sulfur.ToString()))
                                {
                                    if (!(sPrevFluidTypeForSimilar == SGlobal.clsGlobalVariables.e_FluidType.Molten_Sulfur.ToString() && SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.Liquid.ToString()))
                                    {
                                        if (sPrevFluidTypeForSimilar != SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType && sPrevFluidTypeForSimilar != cboFlowRateUOM.SelectedValue.ToString() && sPrevFluidType != cboFlowRateUOM.SelectedValue.ToString())
                                        {
                                            // Processes pending window messages before the modal
                                            // message box opens.
                                            System.Windows.Forms.Application.DoEvents();
                                            frmMessageBox.ShowMsg("Fluid state changed and appropriate UOM has been set, flowrate value not converted.", "Flow Rate", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Info);
                                        }
                                    }
                                }
                            }
                        }
                        // On a Liquid/Molten_Sulfur swap, the unit selected before the change is
                        // put back, and G_sFlowrateUOM and the arrFlowRate unit column follow it.
                        // Example: Liquid with a user-picked unit, then Molten_Sulfur: that unit
                        // is selected again.
                        if (sPrevFluidTypeForSimilar == SGlobal.clsGlobalVariables.e_FluidType.Molten_Sulfur.ToString() && SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.Liquid.ToString()
                            || sPrevFluidTypeForSimilar == SGlobal.clsGlobalVariables.e_FluidType.Liquid.ToString() && SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.Molten_Sulfur.ToString())
                        {
                            cboFlowRateUOM.SelectedValue = sPrevFluidType;
                            arrFlowRate[0, 1] = arrFlowRate[1, 1] = arrFlowRate[2, 1] = SGlobal.clsGlobalVariables.Sizing.G_sFlowrateUOM = cboFlowRateUOM.SelectedValue.ToString();
                        }


                        // Marks the project data as changed whenever a different fluid id was
                        // handled.
                        SGlobal.clsGlobalVariables.objclsGlobalVariables.G_bIsDataChanged = true;

                        // The final label is kept so the next change can compare it in the gas
                        // check of the empty-temperature branch.
                        sPrevFliudState = txtFluidType.Text;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, including a null SelectedValue reaching ToString, is shown with
                // its full text. The handler then returns, leaving globals and controls as far as
                // they got.
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
                return;
            }
        }
    }
}
