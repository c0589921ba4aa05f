/*
 * Decides whether the selected fluid enters as gas or liquid, then stores the density and Z factor
 * values that other code reads from clsGlobalVariables.objclsGlobalVariables.
 * DetermineFluidForDensity is the entry point: it branches on the numeric fluid id, sets
 * clsGlobalVariables.Sizing.G_sInputFluidType, and then calls CalculateDensity for one condition
 * row or for rows 1 to 3. CalculateDensity reads that fluid type back and asks a
 * Sizing_CalculateThermoDynamicProperties instance for properties at a fixed pressure string and
 * temperature string, in "K" and "bar a". Both methods reset the machine culture before parsing
 * any numbers. Exceptions raised inside their try blocks are shown in an error message box and are
 * not rethrown.
 */
using SGlobal;
using QuaroDor;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace Bratemex
{
    /// <summary>Interaction logic for frmSizingSelection.xaml</summary>
    public partial class frmSizingSelection : Window, IComponentConnector
    {
        /// <summary>
        /// Computes density for condition row txtNo and writes it to dDensityForFlowUom, plus
        /// dZfactor for gas. It depends on G_sInputFluidType having been set first, which
        /// DetermineFluidForDensity does before calling it.
        /// </summary>
        public void CalculateDensity(int txtNo)
        {
            // FindName returns null for a missing name, and casting null to TextBox gives null.
            // These lookups sit outside the try, so an exception thrown here reaches the caller.
            TextBox pTemparature = (TextBox)this.pnlServiceCondition.FindName(("txtTemperature" + txtNo));
            TextBox pVp = (TextBox)this.pnlServiceCondition.FindName(("txtVapourPressure" + txtNo));
            TextBox txtCriticalPressureOrMolecularWt = (TextBox)this.pnlServiceCondition.FindName(("txtCriticalPressureOrMolecularWt" + txtNo));
            TextBox txtAbsoluteViscosityOrZ = (TextBox)this.pnlServiceCondition.FindName(("txtAbsoluteViscosityOrZ" + txtNo));
            TextBox txtDensity = (TextBox)this.pnlServiceCondition.FindName(("txtDensity" + txtNo));
            Sizing_CalculateThermoDynamicProperties  objSizingMech = this.objObjectClass.clsPvCalculation_Instance();
            clsGlobalVariables.objclsGlobalVariables.ResetMachineCurrentCulture();
		    try
		    {
                // These are non-empty literals, so they always pass the empty and "-" checks on
                // the next line. Only the fluid-name check can skip the calculation.
                string sTf = "2.0265";
                string sTempUOM = "293.15";
                // string.Equals is ordinal and case-sensitive, so the calculation is skipped only
                // when the fluid name exactly equals the lower-cased G_sOtherDesc.
                if ((!string.Equals(sTf, string.Empty)) && (!string.Equals(sTempUOM, string.Empty)) && (!string.Equals(clsGlobalVariables.Sizing.G_sFluidName, clsGlobalVariables.G_sOtherDesc.ToLower())) && (!string.Equals(sTempUOM, string.Empty)) && (!string.Equals(sTempUOM, "-")) && (sTempUOM != null))
                {
                    string sActualTemp = this.getTempfromText(sTempUOM);
                    // These start at zero and are filled only through the ref arguments of the
                    // calls below.
                    double dTinkel = 0;
                    double dMoleculerWt = 0;
                    double dZ = 0;
                    double dDensity = 0;
                    double dViscosity = 0;
                    double dPfFromClass = 0;
                    double dZFromClass = 0;
                    // When isTempFlg is false, no shared value is changed.
                    if (isTempFlg == true)
                    {                         
                        // SelectedIndex is -1 when nothing is chosen, so both unit combo boxes
                        // need a selection before anything is calculated.
                        if ((!string.Equals(sTempUOM.Trim(), string.Empty)) && (sTempUOM != null) && (this.cboInletPressureUOM.SelectedIndex >= 0) && (this.cboTempUOM.SelectedIndex >= 0))
                        {

                            // Three type strings take the liquid path: Liquid, Other (which case
                            // 38 in DetermineFluidForDensity sets), or the localized resFluidState
                            // text formatted with the preferred culture symbol.
                            if ((clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Liquid.ToString()) || (clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Other.ToString()) || clsGlobalVariables.Sizing.G_sInputFluidType == string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, global::Bratemex.LanguageResources.Resource.resFluidState ,clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol))
                            {
                                // The id is compared as text, so only the exact string "57" is
                                // excluded here.
                                if (clsGlobalVariables.Sizing.G_sFluidId != "57")
                                {
                                    // The fluid id is also parsed as a double, so a non-numeric id
                                    // throws FormatException, which is caught below.
                                    objSizingMech.Calculate_ThermoDynamicProperties(clsGlobalVariables.Sizing.G_sFluidName, Convert.ToDouble(double.Parse(clsGlobalVariables.Sizing.G_sFluidId.Replace(',', '.'), CultureInfo.InvariantCulture).ToString(CultureInfo.CurrentCulture)), "K", "bar a", 5, Convert.ToDouble(double.Parse(sTf.Replace(',', '.'), CultureInfo.InvariantCulture).ToString(CultureInfo.CurrentCulture)), Convert.ToDouble(double.Parse(sActualTemp.Replace(',', '.'),CultureInfo.InvariantCulture).ToString(CultureInfo.CurrentCulture)), ref dPfFromClass, ref dZFromClass, ref dDensity, ref dViscosity, isSat);
                                    // The stored value is 1000 times the returned density, so a
                                    // result of 0.998 is stored as 998.
                                    clsGlobalVariables.objclsGlobalVariables.dDensityForFlowUom = dDensity * 1000;
                                }
                            }

                            else if ((clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Gas.ToString()) && (clsGlobalVariables.Sizing.G_sFluidId != "57") && (clsGlobalVariables.Sizing.G_sFluidId != "") && (clsGlobalVariables.Sizing.G_sFluidId != "41"))
                            {
                                // This is reached only for the Gas type and for ids other than
                                // "57", "" and "41". The empty check matters because parsing ""
                                // would throw.
                                objSizingMech.Get_GasProperties(Convert.ToDouble(double.Parse(clsGlobalVariables.Sizing.G_sFluidId.Replace(',', '.'), CultureInfo.InvariantCulture).ToString(CultureInfo.CurrentCulture)), clsGlobalVariables.Sizing.G_sFluidName, "K", "bar a", Convert.ToDouble(double.Parse(sTf.Replace(',', '.'), CultureInfo.InvariantCulture).ToString(CultureInfo.CurrentCulture)), Convert.ToDouble(double.Parse(sActualTemp.Replace(',', '.'), CultureInfo.InvariantCulture).ToString(CultureInfo.CurrentCulture)), ref dTinkel, ref dMoleculerWt, ref dZFromClass, ref dViscosity, ref dZ);
                                // Unlike the liquid branch, no factor of 1000 is applied to this
                                // value.
                                clsGlobalVariables.objclsGlobalVariables.dDensityForFlowUom = dZ;
                                clsGlobalVariables.objclsGlobalVariables.dZfactor = dViscosity;
                            }
                        }
                    }                                     
                }                
		    }
            catch (Exception Ex)
            {
                // Exception.ToString includes the stack trace. Because nothing is rethrown, the
                // caller carries on as if the call had succeeded.
                frmMessageBox.ShowMsg(Ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
            finally
            {
                objSizingMech = null;
            }
            
        }

        /// <summary>
        /// Reads G_sFluidId and may change G_sInputFluidType, G_sOutputFluidType and the flow-rate
        /// unit list. G_iProjectMode decides whether rows 1 to 3 or only row txtNo get a density.
        /// </summary>
        public void DetermineFluidForDensity(int txtNo)
        {
            /*
             This function finds out fluid type and stores it to variable for finding density value. 
            */

            try
            {
                clsGlobalVariables.objclsGlobalVariables.ResetMachineCurrentCulture();
                
                // Id "57" skips all the work below and leaves the fluid type unchanged.
                if ((clsGlobalVariables.Sizing.G_sFluidId != "57"))
                {                    
                    TextBox objInletPressure = (TextBox)this.pnlServiceCondition.FindName(("txtInletPressure" + txtNo));
                    TextBox objTemp = (TextBox)this.pnlServiceCondition.FindName(("txtTemperature" + txtNo));
                    TextBox objVapourPressure = (TextBox)this.pnlServiceCondition.FindName(("txtVapourPressure" + txtNo));
                    string sTf = "2.0265";
                    string sTempUOM = "293.15";
                    
                    if ((sTf != "" && sTempUOM != ""))
                    {
                        double dTf = Convert.ToDouble(double.Parse(sTf.Replace(',', '.'), CultureInfo.InvariantCulture).ToString(CultureInfo.CurrentCulture));
                        string sFluidName = clsObjectClass.objclquaroDorSelection.GetFluidNameFromId(clsGlobalVariables.Sizing.G_sFluidId);
                        // Empty text counts as zero. Non-numeric text throws FormatException, and
                        // a control that was not found throws NullReferenceException; both are
                        // caught at the end of the method.
                        double dPvalue = Convert.ToDouble(objVapourPressure.Text == "" ? "0" : objVapourPressure.Text);
                        // An id that is not an integer throws here before any fluid type is set.
                        switch (Convert.ToInt32(clsGlobalVariables.Sizing.G_sFluidId))
                        {
                            case 38:
                                // CalculateDensity treats Other the same way as Liquid, so this
                                // fluid goes through the liquid property calculation.
                                clsGlobalVariables.Sizing.G_sInputFluidType = clsGlobalVariables.e_FluidType.Other.ToString();
                                // if user selected the OTHER fluid type, no need of going to below loop, just calculate the density, all based on this data. 
                                this.CalculateDensity(txtNo);
                                break;
                            case 40:
                                // No density is calculated for this case, and CalculateDensity has
                                // no Water branch.
                                clsGlobalVariables.Sizing.G_sInputFluidType = clsGlobalVariables.Sizing.G_sOutputFluidType = clsGlobalVariables.e_FluidType.Water.ToString();
                                // The list is repopulated only when the fluid type changes, so
                                // repeated calls with the same type keep the current unit
                                // selection.
                                if (sPrevFluidType != clsGlobalVariables.Sizing.G_sInputFluidType)
                                {
                                    clsObjectClass.objclquaroDorSelection.PopFlowrate(cboFlowRateUOM, "SteamFlow");
                                    // If the steam unit preference is null, the current selection
                                    // is kept.
                                    cboFlowRateUOM.SelectedValue = (((clsGlobalVariables.UserPreferances.Instance().sSteamUOM == null))) ? cboFlowRateUOM.SelectedValue : (object)clsGlobalVariables.UserPreferances.Instance().sSteamUOM;
                                }
                                break;
                            default:
                                {
                                    Sizing_CalculateThermoDynamicProperties  objSizingMech = this.objObjectClass.clsPvCalculation_Instance();
                                    double dPvcel = 0;
                                    double dTinkel = 0;
                                    if (1 != clsGlobalVariables.G_iProjectMode)
                                    {
                                        // The loop stops as soon as a pass sets Gas. Otherwise the
                                        // last pass leaves the type as Liquid.
                                        for (int iConditionNo = 1; iConditionNo <= 3; iConditionNo++)
                                        {
                                            dPvcel = 0;
                                            dTinkel = 0;
                                            if (sTf != "" && sTf != null && sTempUOM != "" && sTempUOM != null)
                                            {
                                                // "(Sat)" is stripped from the temperature text
                                                // before parsing. The vapour pressure comes back in
                                                // dPvcel.
                                                objSizingMech.GetPv(clsGlobalVariables.Sizing.G_sFluidName, Convert.ToDouble(double.Parse(clsGlobalVariables.Sizing.G_sFluidId.Replace(',', '.'), CultureInfo.InvariantCulture).ToString(CultureInfo.CurrentCulture)), "K", "bar a", 5, Convert.ToDouble(double.Parse(sTf.Replace(',', '.'), CultureInfo.InvariantCulture).ToString(CultureInfo.CurrentCulture)), Convert.ToDouble(double.Parse(sTempUOM.Replace("(Sat)", "").Replace(',', '.'),CultureInfo.InvariantCulture).ToString(CultureInfo.CurrentCulture)), ref dPvcel, ref dTinkel);
                                                dPvalue = dPvcel;
                                                dTf = Convert.ToDouble(double.Parse(sTf.Replace(',', '.'), CultureInfo.InvariantCulture).ToString(CultureInfo.CurrentCulture));
                                                // The fluid is a gas when the pressure is below the
                                                // vapour pressure. For example, a pressure of 2
                                                // against a vapour pressure of 3 gives Gas, while
                                                // equal values give Liquid.
                                                if (dTf <  dPvalue)
                                                {
                                                    clsGlobalVariables.Sizing.G_sInputFluidType = clsGlobalVariables.e_FluidType.Gas.ToString();
                                                    break ;				
                                                }
                                                else
                                                {
                                                    clsGlobalVariables.Sizing.G_sInputFluidType = clsGlobalVariables.e_FluidType.Liquid.ToString();
                                                }
                                            }

                                        }
                                        // This runs after the type is settled, because
                                        // CalculateDensity branches on it. Rows 1 to 3 are all
                                        // calculated, whatever txtNo is.
                                        for (int iConditionNo = 1; iConditionNo <= 3; iConditionNo++)
                                        {
                                            TextBox objInletPressure1 = (TextBox)this.pnlServiceCondition.FindName(("txtInletPressure" + iConditionNo));
                                            TextBox objTemp1 = (TextBox)this.pnlServiceCondition.FindName(("txtTemperature" + iConditionNo));
                                            if (sTf != "" && sTempUOM != "")
                                            {
                                                CalculateDensity(iConditionNo);
                                            }
                                        }
                                    }
                                    else if (1 == clsGlobalVariables.G_iProjectMode)
                                    {
                                        // This is the single-condition path: the same
                                        // vapour-pressure test, followed by a density only for row
                                        // txtNo.
                                        objSizingMech.GetPv(clsGlobalVariables.Sizing.G_sFluidName, Convert.ToDouble(double.Parse(clsGlobalVariables.Sizing.G_sFluidId.Replace(',', '.'), CultureInfo.InvariantCulture).ToString(CultureInfo.CurrentCulture)), "K", "bar a", 5, Convert.ToDouble(double.Parse(sTf.Replace(',', '.'), CultureInfo.InvariantCulture).ToString(CultureInfo.CurrentCulture)), Convert.ToDouble(double.Parse(sTempUOM.Replace("(Sat)", "").Replace(',', '.'), CultureInfo.InvariantCulture).ToString(CultureInfo.CurrentCulture)), ref dPvcel, ref dTinkel);
                                        dTf = Convert.ToDouble(double.Parse(sTf.Replace(',', '.'), CultureInfo.InvariantCulture).ToString(CultureInfo.CurrentCulture));
                                        dPvalue = dPvcel;
                                        if (dTf < dPvalue)
                                        {
                                            clsGlobalVariables.Sizing.G_sInputFluidType = clsGlobalVariables.e_FluidType.Gas.ToString();
                                        }
                                        else
                                        {
                                            clsGlobalVariables.Sizing.G_sInputFluidType = clsGlobalVariables.e_FluidType.Liquid.ToString();
                                        }
                                        CalculateDensity(txtNo);
                                    }
                                    break;
                                }
                        }

                    }

                }
            }
            catch (Exception Ex)
            {

                // A failure partway through can leave G_sInputFluidType already changed while no
                // density has been stored.
                frmMessageBox.ShowMsg(Ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }
    }
}
