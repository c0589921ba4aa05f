/*
 * Runs the sizing window's inlet-side logic: it loads the unit and option combos, decides whether
 * the inlet fluid is liquid, gas or steam, and converts entered flow rates when the flow unit
 * changes. The fluid is classified by comparing each row's inlet pressure with the vapour pressure
 * that GetPv computes, and flow-rate unit lists are reloaded when that type changes. The methods
 * share static Sizing globals (G_sInputFluidType, G_sFluidId, G_sFlowrateUOM) and per-row arrays
 * whose column 0 holds a row's entered text and column 1 its unit. DetermineFluidType sets
 * sLiduidOrGasState and the row flow units that setFlowrate_onUnitChange later reads, and
 * FillCombos runs that check before it loads the flow units. Each method catches its own
 * exceptions and shows them in a message box instead of passing them on.
 */
#region USING_DIRECTIVES
using System;
using System.Resources;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;
using Microsoft.Win32;
using System.Globalization;
using System.Windows.Resources;
using System.Windows.Markup;
using System.Windows.Input.StylusPlugIns;
using SPLPDFMerger;
using Ionic.Zip;
using System.Xml.XPath;
using System.Xml.Serialization;
#endregion

namespace Bratemex
{
    /// <summary>
    /// Interaction logic for frmSizingSelection.xaml
    /// </summary>
    public partial class frmSizingSelection : Window
    {
        #region FUNCTIONS

        /// <summary>
        /// Reloads every combo of the form from the selection object. The fluid type is settled
        /// before the flow-rate units are loaded, because G_sInputFluidType decides which flow list
        /// is used. When bIscallFromModeChange is set, the fluid re-check is skipped and the
        /// velocity unit list is left as it is.
        /// </summary>
        private void FillCombos()
        {
            try
            {
                // Each combo's ItemsSource is cleared before its Pop call fills it again, so the
                // list is rebuilt from scratch. The same pattern repeats for the other combos
                // below.
                cmboxFluidName.ItemsSource = null;
                clsObjectClass.objclquaroDorSelection.PopFluidName(cmboxFluidName);

                cboSimilarFluidListForOther.ItemsSource = null;
                clsObjectClass.objclquaroDorSelection.PopFluidNameWithoutOther(cboSimilarFluidListForOther);

                cboFluidStateForOther.ItemsSource = null;
                clsObjectClass.objclquaroDorSelection.PopFluidType(cboFluidStateForOther);

                cboInletPressureUOM.ItemsSource = null;
                clsObjectClass.objclquaroDorSelection.PopPressureUOM(cboInletPressureUOM);

                cboOutletPressureUOM.ItemsSource = null;
                clsObjectClass.objclquaroDorSelection.PopPressureUOM(cboOutletPressureUOM);

                cboTempUOM.ItemsSource = null;
                clsObjectClass.objclquaroDorSelection.PopTemperatureUOM(cboTempUOM);

                // Runs the inlet check on row 1 before the flow units are loaded, so the branch
                // below sees the type derived from the current entries. A mode change skips this
                // and keeps the stored type.
                if (!bIscallFromModeChange)
                    DetermineFluidType(1);

                // An empty type falls back to Gas, so a fresh form gets the gas flow units.
                if (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == "")
                    SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType = SGlobal.clsGlobalVariables.e_FluidType.Gas.ToString();

                // LiquidFromTwoPhase shares the liquid flow list, and steam has its own. A type
                // other than these four leaves cboFlowRateUOM as it was, because this combo's
                // ItemsSource is not cleared here.
                if (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.Liquid.ToString() || SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.LiquidFromTwoPhase.ToString())
                    clsObjectClass.objclquaroDorSelection.PopFlowrate(cboFlowRateUOM, "LiquidFlow");
                else if (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.Gas.ToString())
                    clsObjectClass.objclquaroDorSelection.PopFlowrate(cboFlowRateUOM, "GasFlow");
                else if (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.Steam.ToString())
                    clsObjectClass.objclquaroDorSelection.PopFlowrate(cboFlowRateUOM, "SteamFlow");
                

                cboInletPipeSize.ItemsSource = null;
                // Both pipe size lists are loaded in the "mm" unit.
                clsObjectClass.objclquaroDorSelection.PopPipeSize(cboInletPipeSize, "mm");

                cboOutletPipeSize.ItemsSource = null;
                clsObjectClass.objclquaroDorSelection.PopPipeSize(cboOutletPipeSize, "mm");

                cboDensityUOM.ItemsSource = null;
                clsObjectClass.objclquaroDorSelection.PopDensityUOM(cboDensityUOM);

                cboAbsoluteViscosityUOM.ItemsSource = null;
                clsObjectClass.objclquaroDorSelection.PopAbsoluteViscosityUOM(cboAbsoluteViscosityUOM);

                // During a mode change the velocity unit combo is not reloaded, so its current
                // list and selection stay.
                if (!bIscallFromModeChange)
                {
                    this.cboVelocityOrPipeSizeUOM.ItemsSource = null;
                    clsObjectClass.objclquaroDorSelection.PopVelocityUoms(cboVelocityOrPipeSizeUOM);
                }

                // bInInitializeComponent is true only while the regulator type list loads. If the
                // Pop call throws, the reset below is skipped and the flag stays true.
                bInInitializeComponent = true;
                this.comboxRegulatorType.ItemsSource = null;
                clsObjectClass.objclquaroDorSelection.PopRegulatorType(comboxRegulatorType);
                bInInitializeComponent = false;

              
                // The first entry of the velocity-or-pipe-size combo is selected on every call,
                // including after a mode change.
                this.cboVelocityOrPipeSize.SelectedIndex = 0;
            


            }
            catch (Exception ex)
            {
                // Errors are shown with the full exception text and are not rethrown, so a failure
                // leaves the combos loaded up to the call that failed.
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }

        /// <summary>
        /// Check the case  user has directly entered the value in flow rate text box.
        /// </summary>
        /// <param name="txtNo"></param>
        private void DetermineFluidType(int txtNo)
        {
            // Holds the flow unit selected before any reload in this method. It is put back
            // further down when the fluid type turns out to be unchanged.
            string sUnitFlowrate = string.Empty;
            try
            {
                if (cboFlowRateUOM.SelectedValue != null)
                {
                    sUnitFlowrate = cboFlowRateUOM.SelectedValue.ToString();
                }
                SGlobal.clsGlobalVariables.objclsGlobalVariables.ResetMachineCurrentCulture();
                // With fluid id "57" the whole classification is skipped and only the flow-type
                // label at the end is refreshed.
                if (SGlobal.clsGlobalVariables.Sizing.G_sFluidId != "57")
                {
                    // Row controls are found by name, so txtNo 1 to 3 picks the matching row. A
                    // number outside that range gives null and a NullReferenceException, which the
                    // catch below reports.
                    TextBox txtInletPressure = (TextBox)pnlServiceCondition.FindName("txtInletPressure" + txtNo);
                    TextBox txtTemperature = (TextBox)pnlServiceCondition.FindName("txtTemperature" + txtNo);
                    TextBox txtVapourPressure = (TextBox)pnlServiceCondition.FindName("txtVapourPressure" + txtNo);

                    double dInletPressure, dVapourPressure;

                    // The row needs both inlet pressure and temperature. If either is empty,
                    // nothing is classified, and sPrevFluidType, the row units and the outlet
                    // state keep their earlier values.
                    if (txtInletPressure.Text != "" && txtTemperature.Text != "")
                    {
                        dInletPressure = Convert.ToDouble(txtInletPressure.Text);
                        clsObjectClass.objclquaroDorSelection.GetFluidNameFromId(SGlobal.clsGlobalVariables.Sizing.G_sFluidId);
                        // An empty vapour pressure counts as 0. This text-box value goes to the
                        // outlet check unless the default branch replaces it with a computed one.
                        dVapourPressure = Convert.ToDouble(txtVapourPressure.Text == "" ? "0" : txtVapourPressure.Text);
                        // Convert.ToInt32 throws on a non-numeric id, and control then passes to
                        // the catch at the end.
                        int iFluidId = Convert.ToInt32(SGlobal.clsGlobalVariables.Sizing.G_sFluidId);
                        switch (iFluidId)
                        {
                            // Fluid id 38 is always treated as a liquid. The liquid
                            // flow units are reloaded only when neither the previous type nor the
                            // previous similar-fluid type was Liquid, so a unit the user already
                            // chose for a liquid stays selected.
                            case 38:
                                SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType = SGlobal.clsGlobalVariables.e_FluidType.Liquid.ToString();
                                txtFluidType.Text = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resFlStInComp, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                                if (sPrevFluidTypeTemp != SGlobal.clsGlobalVariables.e_FluidType.Liquid.ToString() && sPrevFluidTypeForSimilar != SGlobal.clsGlobalVariables.e_FluidType.Liquid.ToString())
                                {
                                    clsObjectClass.objclquaroDorSelection.PopFlowrate(cboFlowRateUOM, "LiquidFlow");
                                    this.cboFlowRateUOM.SelectedValue = SGlobal.clsGlobalVariables.UserPreferances.Instance().sLiquidFlowRateUOM == null ? cboFlowRateUOM.SelectedValue : SGlobal.clsGlobalVariables.UserPreferances.Instance().sLiquidFlowRateUOM;
                                }
                                // Properties are recalculated only for the row being edited.
                                CommonThermodynamicPropCalc(txtNo);
                                break;
                            // Fluid id 40 sets both the inlet and outlet types to Steam. Steam
                            // units are reloaded only when the previous type differs, and the
                            // saved steam preference wins over the current selection when one
                            // exists. No property calculation runs for this case.
                            case 40:
                                SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType = SGlobal.clsGlobalVariables.Sizing.G_sOutputFluidType = SGlobal.clsGlobalVariables.e_FluidType.Steam.ToString();
                                txtFluidType.Text = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resFlStComp, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);// "Fluid State : Compressible";
                                if (sPrevFluidType != SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType)
                                {
                                    clsObjectClass.objclquaroDorSelection.PopFlowrate(cboFlowRateUOM, "SteamFlow");
                                    this.cboFlowRateUOM.SelectedValue = SGlobal.clsGlobalVariables.UserPreferances.Instance().sSteamUOM == null ? cboFlowRateUOM.SelectedValue : SGlobal.clsGlobalVariables.UserPreferances.Instance().sSteamUOM;
                                }
                                break;

                            default:
                                // Any other fluid is classified by comparing inlet pressure with
                                // the vapour pressure GetPv returns through dPvBarAValue. GetPv
                                // receives the fluid name and id plus the row's temperature and
                                // pressure with their units.
                                QuaroDor.Sizing_CalculateThermoDynamicProperties clsCalculatePvRefObject = this.objObjectClass.clsPvCalculation_Instance();

                                double dlnPsatEq, dPvBarAValue;
                                dlnPsatEq = 0.0;
                                dPvBarAValue = 0.0;

                                // Each of the three rows with both values set is checked in order.
                                // The first row whose inlet pressure is below its vapour pressure
                                // makes the type Gas and stops the loop, while rows at or above it
                                // give Liquid. Rows missing a value are skipped, so when all rows
                                // are empty the stored type stays. Example: row 1 at 5 with vapour
                                // pressure 3 gives Liquid, then row 2 at 2 with vapour pressure 4
                                // gives Gas, and row 3 is not checked.
                                if (SGlobal.clsGlobalVariables.G_iProjectMode != 1) //For multipath. 
                                {
                                    for (int i = 1; i <= 3; i++)
                                    {
                                        dPvBarAValue = 0.0;
                                        dlnPsatEq = 0.0;
                                        if (arrInletPressure[(i - 1), 0] != "" && arrInletPressure[(i - 1), 0] != null && arrTemperature[(i - 1), 0] != "" && arrTemperature[(i - 1), 0] != null)
                                        {
                                            // Column 0 holds the entered text and column 1 its
                                            // unit. A "(Sat)" suffix is removed from the
                                            // temperature before it is parsed.
                                            clsCalculatePvRefObject.GetPv(SGlobal.clsGlobalVariables.Sizing.G_sFluidName, Convert.ToDouble( SGlobal.clsGlobalVariables.Sizing.G_sFluidId), arrTemperature[(i - 1), 1], arrInletPressure[(i - 1), 1],
                                                5.0, Convert.ToDouble(arrInletPressure[(i - 1), 0]), Convert.ToDouble(arrTemperature[(i - 1), 0].Replace("(Sat)", "")), ref dPvBarAValue, ref dlnPsatEq);
                                            dVapourPressure = dPvBarAValue;
                                            dInletPressure = Convert.ToDouble(arrInletPressure[(i - 1), 0]);
                                            if (dInletPressure < dVapourPressure)
                                            {
                                                SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType = SGlobal.clsGlobalVariables.e_FluidType.Gas.ToString();
                                                break;
                                            }
                                            else
                                            {
                                                SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType = SGlobal.clsGlobalVariables.e_FluidType.Liquid.ToString();
                                            }
                                        }
                                    }

                                    // The vapour pressure handed to the outlet check comes from
                                    // the edited row. If that row is incomplete, dVapourPressure
                                    // keeps the value from the last filled row of the loop above,
                                    // or the text-box value if no row was filled.
                                    if (arrInletPressure[(txtNo - 1), 0] != "" && arrInletPressure[(txtNo - 1), 0] != null && arrTemperature[(txtNo - 1), 0] != "" && arrTemperature[(txtNo - 1), 0] != null)
                                    {
                                        clsCalculatePvRefObject.GetPv(SGlobal.clsGlobalVariables.Sizing.G_sFluidName, Convert.ToDouble(SGlobal.clsGlobalVariables.Sizing.G_sFluidId), arrTemperature[(txtNo - 1), 1], arrInletPressure[(txtNo - 1), 1],
                                                5.0, Convert.ToDouble(arrInletPressure[(txtNo - 1), 0]), Convert.ToDouble(arrTemperature[(txtNo - 1), 0].Replace("(Sat)", "")), ref dPvBarAValue, ref dlnPsatEq);
                                        dVapourPressure = dPvBarAValue;
                                    }

                                    //Loop Calculations has to be done in function CommonThermodynamicPropCalc(txtNo);
                                    for (int i = 1; i <= 3; i++)
                                    {
                                        // Properties are recalculated for every row whose text
                                        // boxes hold both values, not only for the edited row.
                                        txtInletPressure = (TextBox)pnlServiceCondition.FindName("txtInletPressure" + i);
                                        txtTemperature = (TextBox)pnlServiceCondition.FindName("txtTemperature" + i);
                                        if (txtInletPressure.Text != "" && txtTemperature.Text != "")
                                        {
                                            CommonThermodynamicPropCalc(i);
                                        }
                                    }
                                }
                                else if (SGlobal.clsGlobalVariables.G_iProjectMode == 1)   //For Standard  Project
                                {
                                    clsCalculatePvRefObject.GetPv(SGlobal.clsGlobalVariables.Sizing.G_sFluidName, Convert.ToDouble(SGlobal.clsGlobalVariables.Sizing.G_sFluidId), arrTemperature[(txtNo - 1), 1], arrInletPressure[(txtNo - 1), 1],
                                                5.0, Convert.ToDouble(arrInletPressure[(txtNo - 1), 0]), Convert.ToDouble(arrTemperature[(txtNo - 1), 0].Replace("(Sat)", "")), ref dPvBarAValue, ref dlnPsatEq);
                                    dInletPressure = Convert.ToDouble(arrInletPressure[(txtNo - 1), 0]);
                                    dVapourPressure = dPvBarAValue;
                                    if (dInletPressure < dVapourPressure)
                                    {
                                        SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType = SGlobal.clsGlobalVariables.e_FluidType.Gas.ToString();
                                    }
                                    else
                                    {
                                        SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType = SGlobal.clsGlobalVariables.e_FluidType.Liquid.ToString();
                                    }
                                    CommonThermodynamicPropCalc(txtNo);

                                }
                                //Refresh the flow rate units when the brief fluid type changes
                                if (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.Liquid.ToString())
                                {
                                    // The type is already Liquid here, so these nested tests
                                    // reduce to one rule. Liquid units are reloaded only when
                                    // neither sPrevFluidTypeTemp nor sPrevFluidType is
                                    // LiquidFromTwoPhase, and the type changed or the label still
                                    // shows the plain fluid-state text. The liquid unit preference
                                    // is applied when it is set.
                                    if (sPrevFluidTypeTemp != SGlobal.clsGlobalVariables.e_FluidType.Liquid.ToString() || SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType != SGlobal.clsGlobalVariables.e_FluidType.LiquidFromTwoPhase.ToString())
                                    {
                                        if (sPrevFluidTypeTemp != SGlobal.clsGlobalVariables.e_FluidType.LiquidFromTwoPhase.ToString() || SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType != SGlobal.clsGlobalVariables.e_FluidType.Liquid.ToString())
                                        {
                                            if (sPrevFluidType != SGlobal.clsGlobalVariables.e_FluidType.Liquid.ToString() || SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType != SGlobal.clsGlobalVariables.e_FluidType.LiquidFromTwoPhase.ToString())
                                            {
                                                if (sPrevFluidType != SGlobal.clsGlobalVariables.e_FluidType.LiquidFromTwoPhase.ToString() || SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType != SGlobal.clsGlobalVariables.e_FluidType.Liquid.ToString())
                                                {
                                                    if (sPrevFluidType != SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType || txtFluidType.Text == string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resFluidState, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol))
                                                    {
                                                        clsObjectClass.objclquaroDorSelection.PopFlowrate(cboFlowRateUOM, "LiquidFlow");
                                                        this.cboFlowRateUOM.SelectedValue = SGlobal.clsGlobalVariables.UserPreferances.Instance().sLiquidFlowRateUOM == null ? cboFlowRateUOM.SelectedValue : SGlobal.clsGlobalVariables.UserPreferances.Instance().sLiquidFlowRateUOM;
                                                        txtFluidType.Text = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resFlStInComp, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                                                    }
                                                }

                                            }
                                        }
                                    }
                                }
                                if (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.Gas.ToString())
                                {

                                    // Gas units are reloaded when the type changed or the label
                                    // still shows the plain fluid-state text, unless the label
                                    // already reads the literal compressible text. Coming from
                                    // Steam forces the reload in either case, since steam uses a
                                    // separate unit list.
                                    if (sPrevFluidType != SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType || txtFluidType.Text == string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resFluidState, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol))
                                    {
                                        if (txtFluidType.Text != "Fluid State : Compressible")
                                        {
                                            clsObjectClass.objclquaroDorSelection.PopFlowrate(cboFlowRateUOM, "GasFlow");
                                            this.cboFlowRateUOM.SelectedValue = SGlobal.clsGlobalVariables.UserPreferances.Instance().sGasFlowRateUOM == null ? cboFlowRateUOM.SelectedValue : SGlobal.clsGlobalVariables.UserPreferances.Instance().sGasFlowRateUOM;
                                            txtFluidType.Text = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resFlStComp, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                                        }
                                        if (sPrevFluidType == "Steam")
                                        {
                                            clsObjectClass.objclquaroDorSelection.PopFlowrate(cboFlowRateUOM, "GasFlow");
                                            this.cboFlowRateUOM.SelectedValue = SGlobal.clsGlobalVariables.UserPreferances.Instance().sGasFlowRateUOM == null ? cboFlowRateUOM.SelectedValue : SGlobal.clsGlobalVariables.UserPreferances.Instance().sGasFlowRateUOM;
                                            txtFluidType.Text = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resFlStComp, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                                        }
                                    }
                                }
                                // Whatever the branches above did, the label ends up showing
                                // compressible for Gas and incompressible for any other type.
                                if (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.Gas.ToString())
                                {
                                    txtFluidType.Text = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resFlStComp, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                                }
                                else
                                {
                                    txtFluidType.Text = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resFlStInComp, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                                }

                                break;
                        }

                        // Reloading a list can change its selection. When the type matches the
                        // previous one, the unit chosen before this method ran is put back. The
                        // similar-fluid combo's visibility decides whether
                        // sPrevFluidTypeForSimilar or sPrevFluidType is the reference.
                        if (cboSimilarFluidListForOther.IsVisible)
                        {
                            if (sPrevFluidTypeForSimilar == SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType && !string.IsNullOrEmpty(sUnitFlowrate))
                            {
                                cboFlowRateUOM.SelectedValue = sUnitFlowrate;
                            }
                        }
                        else
                        {
                            if (sPrevFluidType == SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType && !string.IsNullOrEmpty(sUnitFlowrate))
                            {
                                cboFlowRateUOM.SelectedValue = sUnitFlowrate;
                            }
                        }

                        // Updated only after all comparisons against the old value, so the next
                        // call compares against this call's result.
                        sPrevFluidType = SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType;
                        ShowFluidProperties();
                        // The outlet state is derived from the same row and from the vapour
                        // pressure settled above.
                        DetermineFluidType_Outlet(txtNo, dVapourPressure);
                        SetValveDiagramText();
                        // A null selection keeps the earlier G_sFlowrateUOM, and that value is
                        // then written as the unit of all three rows.
                        if (cboFlowRateUOM.SelectedValue != null)
                        {
                            SGlobal.clsGlobalVariables.Sizing.G_sFlowrateUOM = cboFlowRateUOM.SelectedValue.ToString();
                        }

                        arrFlowRate[2, 1] = arrFlowRate[0, 1] = arrFlowRate[1, 1] = SGlobal.clsGlobalVariables.Sizing.G_sFlowrateUOM;
                        // setFlowrate_onUnitChange picks its conversion from this value, so it
                        // reflects the type found here.
                        sLiduidOrGasState = SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType;
                    }
                }

                // Runs on every call, including for fluid "57" and for incomplete rows. The
                // selected unit is looked up in the liquid table for Liquid or LiquidFromTwoPhase
                // and in the gas table for Gas or Steam. Any other type keeps the earlier
                // flowType.
                QuaroDor.Sizing_GetDataFromDatabase objSizing_GetDataFromDatabase = this.objObjectClass.clsGetLiquidDataFromDatabase_Instance();
                if (cboFlowRateUOM.SelectedValue != null)
                {
                    if (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.Liquid.ToString() || SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.LiquidFromTwoPhase.ToString())
                    {
                        _sizingDataFromDatabase.flowType = objSizing_GetDataFromDatabase.GetFlowType_FromDatabase(cboFlowRateUOM.SelectedValue.ToString(), "LIQUIDFLOW");
                    }
                    else if (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.Gas.ToString() || SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.Steam.ToString())
                    {
                        _sizingDataFromDatabase.flowType = objSizing_GetDataFromDatabase.GetFlowType_FromDatabase(cboFlowRateUOM.SelectedValue.ToString(), "GASFLOW");
                    }

                    // A "Mass" flow type labels the flow rate W, and any other flow type labels it
                    // Q.
                    if (_sizingDataFromDatabase.flowType == "Mass")
                    {
                        lblFlowrate.Text = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resFlowRt, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + ", W";
                    }
                    else if (_sizingDataFromDatabase.flowType != "Mass")
                    {
                        lblFlowrate.Text = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resFlowRt, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + ", Q";
                    }
                }
            }
            catch (Exception ex)
            {
                // A parse or lookup error ends the method here with a message, and later steps
                // such as the outlet check do not run.
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }

        /// <summary>
        /// Converts the Pressure as required .
        /// </summary>
        /// <param name="dbl_InputNumber"></param>
        /// <param name="str_InputUM"></param>
        /// <param name="str_OutputUM"></param>
        /// <returns></returns>
        public double ConvertPressure(double dbl_InputNumber, string str_InputUM, string str_OutputUM)
        {
            // Converts in two steps through bar absolute, so any two units the converter knows can
            // be paired. If either step throws, the message is shown and 0 is returned.
            double dBarAValue = 0.0;
            double dDestinationValue = 0.0;
            try
            {
                dBarAValue = objUnitconv.convertPressureToBarA(dbl_InputNumber, str_InputUM);
                dDestinationValue = objUnitconv.convertPressureFromBarA(dBarAValue, str_OutputUM);
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
            return dDestinationValue;
        }

        ///Functions which calculates Flowrates
        private void setFlowrate_onUnitChange()
        {
            // Rewrites each row's flow rate in the newly selected flow unit. A row's previous unit
            // is in arrFlowRate column 1 and its running converted value is in dConvertedFlowRate.
            // Repeated unit changes therefore convert from the last exact result rather than from
            // the rounded text shown.
            try
            {
                double dtempFlow = 0.0, dtempFlow1 = 0.0;
                double dInletPress, dTemp, dDens, dViscosity, dzFactor;
                int IloopFor = 3;

                // Nothing happens until an old flow unit is known and the temperature, inlet
                // pressure and flow units are all selected.
                if (strOldcboFlowUnit != string.Empty && cboTempUOM.SelectedValue != null && cboInletPressureUOM.SelectedValue != null && cboFlowRateUOM.SelectedValue != null)
                {
                    // Standard projects convert row 1 only, and other modes convert all three
                    // rows.
                    if (SGlobal.clsGlobalVariables.G_iProjectMode == 1)
                    {
                        IloopFor = 1;
                    }
                    for (byte i = 1; i <= IloopFor; i++)
                    {
                        TextBox txtInletPressure = (TextBox)pnlServiceCondition.FindName("txtInletPressure" + i);
                        TextBox txtTemperature = (TextBox)pnlServiceCondition.FindName("txtTemperature" + i);
                        TextBox txtVapourPressure = (TextBox)pnlServiceCondition.FindName("txtVapourPressure" + i);
                        TextBox txtCriticalPressure = (TextBox)pnlServiceCondition.FindName("txtCriticalPressureOrMolecularWt" + i);
                        TextBox txtViscosity = (TextBox)pnlServiceCondition.FindName("txtAbsoluteViscosityOrZ" + i);
                        TextBox txtDensity = (TextBox)pnlServiceCondition.FindName("txtDensity" + i);
                        TextBox txtFlowRate = (TextBox)pnlServiceCondition.FindName("txtTotalFlowrate" + i);

                        //Check the FlowRate field is empty to avoid conversions when there is no flowrate
                        if (txtFlowRate.Text != string.Empty)
                        {
                            // TryParse leaves 0 for empty or non-numeric text, so a missing value
                            // reaches the formulas below as zero.
                            double.TryParse(arrFlowRate[i - 1, 0], out dtempFlow);
                            double.TryParse(arrInletPressure[i - 1, 0], out dInletPress);
                            double.TryParse(getTempfromText(txtTemperature.Text), out dTemp);
                            double.TryParse(txtDensity.Text, out dDens);
                            double.TryParse(txtViscosity.Text, out dViscosity);
                            double.TryParse(txtCriticalPressure.Text, out dzFactor);

                            if (txtDensity.Text != "")
                            {
                                // Density is converted from G_sRelDensityUOM to kg/m3, rounded to
                                // five places, and then rounded again to the number of places
                                // GetNoOfDecimalPoints gives.
                                dDens = System.Math.Round(objUnitconv.convertDensity(Convert.ToDouble(txtDensity.Text), SGlobal.clsGlobalVariables.Sizing.G_sRelDensityUOM, "kg/m3"), 5);
                                dDens = System.Math.Round(dDens, clsObjectClass.objfrmSizingSelection.GetNoOfDecimalPoints(dDens));
                            }
                            if (txtTemperature.Text != "")
                            {
                                // Temperature is converted to kelvin with the selected unit. An
                                // empty box leaves dTemp at 0.
                                dTemp = objUnitconv.convertTemperatureToDegK(dTemp, cboTempUOM.SelectedValue.ToString());
                            }
                            if (txtInletPressure.Text != "")
                            {
                                // Every row's pressure is converted with the unit stored for row
                                // 1.
                                dInletPress = objUnitconv.convertPressureToBarA(dInletPress, arrInletPressure[0, 1]);
                            }

                            // When there is no density, one is estimated from pressure in bar
                            // times 100, temperature, and the two box values. Example: dzFactor
                            // 28.97, 1 barA, 300 K and dViscosity 1 give 3.4845 × 100 / 300, about
                            // 1.16. If temperature or dViscosity is 0, the division gives infinity
                            // or NaN, which the check below handles.
                            if (dDens == 0)
                            {
                                double constantforZ;
                                constantforZ = dzFactor / 28.97;
                                dDens = 3.484484002886697 * ((constantforZ * (dInletPress * 100)) / (dTemp * dViscosity));
                            }
                            // A row's first conversion, or one following an invalid result, starts
                            // from the parsed row value. The comparison with "n. def." catches the
                            // NaN text that some cultures produce.
                            if (SGlobal.clsGlobalVariables.objclsGlobalVariables.dConvertedFlowRate[i - 1] == 0 || SGlobal.clsGlobalVariables.objclsGlobalVariables.dConvertedFlowRate[i - 1].ToString() == "NaN" || SGlobal.clsGlobalVariables.objclsGlobalVariables.dConvertedFlowRate[i - 1].ToString() == "n. def.")
                            {
                                SGlobal.clsGlobalVariables.objclsGlobalVariables.dConvertedFlowRate[i - 1] = dtempFlow;
                            }
                            // Fluid id 40 takes the steam path, which does not use density. For
                            // other fluids, a NaN or infinite density is recalculated through the form's
                            // density routines, and sLiduidOrGasState is refreshed from the fluid
                            // type those routines set.
                            if (SGlobal.clsGlobalVariables.Sizing.G_sFluidId != "40")
                            {
                                if (dDens.ToString() == "NaN" || dDens.ToString() == "n. def." || double.IsInfinity(dDens))
                                {
                                    CalculateDensity(1);
                                    DetermineFluidForDensity(1);
                                    dDens = System.Math.Round(SGlobal.clsGlobalVariables.objclsGlobalVariables.dDensityForFlowUom, GetNoOfDecimalPoints(SGlobal.clsGlobalVariables.objclsGlobalVariables.dDensityForFlowUom));
                                    sLiduidOrGasState = SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType;
                                }
                            }
                            // The state set by DetermineFluidType picks the conversion. With no
                            // recognised state, iFluidType stays 0, no conversion runs and
                            // dtempFlow keeps the parsed row value.
                            int iFluidType = 0;
                            if (sLiduidOrGasState == SGlobal.clsGlobalVariables.e_FluidType.Liquid.ToString() || sLiduidOrGasState == SGlobal.clsGlobalVariables.e_FluidType.LiquidFromTwoPhase.ToString())
                            {
                                iFluidType = 1;
                            }
                            else if (sLiduidOrGasState == SGlobal.clsGlobalVariables.e_FluidType.Gas.ToString())
                            {
                                iFluidType = 2;
                            }
                            else if (sLiduidOrGasState == SGlobal.clsGlobalVariables.e_FluidType.Steam.ToString())
                            {
                                iFluidType = 3;
                            }

                            switch (iFluidType)
                            {
                                case 1:
                                case 5:
                                    // Liquid flow goes from the row's old unit to kg/h and then to
                                    // the selected unit, with density used in both steps. The
                                    // result becomes the row's new running value.
                                    dtempFlow = objUnitconv.convertFlowRateFromKgh(objUnitconv.convertFlowRateToKgh(SGlobal.clsGlobalVariables.objclsGlobalVariables.dConvertedFlowRate[i - 1], arrFlowRate[i - 1, 1], dDens), cboFlowRateUOM.SelectedValue.ToString(), dDens);
                                    SGlobal.clsGlobalVariables.objclsGlobalVariables.dConvertedFlowRate[i - 1] = dtempFlow;
                                    break;
                                case 2:
                                    // A zero dViscosity is replaced by the global dZfactor before
                                    // the gas conversion. That conversion also takes density,
                                    // temperature in kelvin and pressure in bar.
                                    if (dViscosity == 0)
                                    {
                                        dViscosity = SGlobal.clsGlobalVariables.objclsGlobalVariables.dZfactor;
                                    }
                                    dtempFlow = objUnitconv.convertGasFlowRateFromKgh(objUnitconv.convertGasFlowRateToKgh(SGlobal.clsGlobalVariables.objclsGlobalVariables.dConvertedFlowRate[i - 1], arrFlowRate[i - 1, 1], dDens, dTemp, dInletPress, dViscosity), cboFlowRateUOM.SelectedValue.ToString(), dDens, dTemp, dInletPress, dViscosity);
                                    SGlobal.clsGlobalVariables.objclsGlobalVariables.dConvertedFlowRate[i - 1] = dtempFlow;
                                    break;
                                case 3:
                                    // Steam passes 0 for density and for the last argument, so
                                    // only temperature and pressure are supplied.
                                    dtempFlow = objUnitconv.convertGasFlowRateFromKgh(objUnitconv.convertGasFlowRateToKgh(SGlobal.clsGlobalVariables.objclsGlobalVariables.dConvertedFlowRate[i - 1], arrFlowRate[i - 1, 1], 0, dTemp, dInletPress, 0), cboFlowRateUOM.SelectedValue.ToString(), 0, dTemp, dInletPress, 0);
                                    SGlobal.clsGlobalVariables.objclsGlobalVariables.dConvertedFlowRate[i - 1] = dtempFlow;
                                    break;
                            }

                            // Remove conversion value is  Infinity , NaN conditions and  also change the conversion value based on global culture setting
                            dtempFlow = Double.IsInfinity(dtempFlow) ? System.Convert.ToDouble(double.Parse(txtFlowRate.Text.Replace(',', '.'), CultureInfo.InvariantCulture).ToString(System.Globalization.CultureInfo.CurrentCulture)) : dtempFlow;
                            dtempFlow = Double.IsNaN(dtempFlow) ? System.Convert.ToDouble(double.Parse(txtFlowRate.Text.Replace(',', '.'), CultureInfo.InvariantCulture).ToString(System.Globalization.CultureInfo.CurrentCulture)) : dtempFlow;
                            // A zero result keeps the typed value and records the new unit for the
                            // row. A non-zero result is rounded with GetNoOfDecimalPoints and
                            // shown. Since dtempFlow1 is reset after every row, the else branch is
                            // taken for any non-zero result.
                            if (dtempFlow == 0)
                            {
                                dtempFlow1 = System.Convert.ToDouble(double.Parse(txtFlowRate.Text.Replace(',', '.'), CultureInfo.InvariantCulture).ToString(System.Globalization.CultureInfo.CurrentCulture));
                                arrFlowRate[i - 1, 1] = cboFlowRateUOM.SelectedValue.ToString();
                            }
                            else if (dtempFlow1 == 0)
                            {
                                dtempFlow1 = System.Math.Round(dtempFlow, GetNoOfDecimalPoints(dtempFlow));
                            }
                            // Writing "0" first makes the text change even when the new value
                            // equals the current text.
                            txtFlowRate.Text = "0";
                            txtFlowRate.Text = dtempFlow1.ToString();
                        }

                        // Reset for each row so that one row's shown value does not carry into the
                        // next.
                        dtempFlow1 = 0.0;
                    }
                }

            }
            catch (Exception ex)
            {
                // A failure stops the remaining rows, and rows already converted keep their new
                // values.
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }
        #endregion
    }
}
