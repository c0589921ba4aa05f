/*
 * Converts and gathers the service-condition values entered on the sizing selection window. It
 * works between per-row text boxes, named with a row number suffix, and the window's
 * two-dimensional arrays, where column 0 holds a row's value text and column 1 its unit.
 * ConvertFlowRate reads one row's stored flow rate and fluid properties, normalises temperature,
 * pressure and density, and returns the flow in another unit. FetchPEDData copies the highest
 * inlet pressure and its temperature into the PED arrays, SetWarning shows or hides the
 * inlet-pressure warning from the shared warning id string, and CopyServiceConditionOnModeChange
 * fills the arrays from the controls when a higher project mode is picked. Every method catches
 * any exception and shows its full text in an error message box instead of rethrowing.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using QuaroDor;
using SGlobal;

namespace Bratemex
{
    /// <summary>
    /// Interaction logic for frmSizingSelection.xaml
    /// </summary>
    public partial class frmSizingSelection : Window
    {
        #region Conversion of flow

        /// <summary>
        /// Returns row itxtNo's flow rate (1-based, matching the control name suffix and array row
        /// itxtNo - 1), converted out of that row's stored unit. It returns 0 when the row's total
        /// flow rate box is empty or an exception is caught. The value converted is the stored text
        /// in arrFlowRate, not the box, which is read only as a fallback.
        /// </summary>
        public double ConvertFlowRate(int itxtNo, string flowrateUomOut)
        {
            double dFlowrateAltered = 0;
            double dFlowrate = 0;
            TextBox txtInletPressure;
            TextBox txtTemperature;
            TextBox txtVapourPressure;
            TextBox txtCriticalPressureOrMolecularWt;
            TextBox txtAbsoluteViscosityOrZ;
            TextBox txtDensity;

            TextBox txtTotalFlowrate;
            try
            {
                //convert flowrate from arrFlowRate position 1 to 0;

                txtInletPressure = (TextBox)pnlServiceCondition.FindName("txtInletPressure" + itxtNo);

                txtTemperature = (TextBox)pnlServiceCondition.FindName("txtTemperature" + itxtNo);

                txtVapourPressure = (TextBox)pnlServiceCondition.FindName("txtVapourPressure" + itxtNo);

                txtCriticalPressureOrMolecularWt = (TextBox)pnlServiceCondition.FindName("txtCriticalPressureOrMolecularWt" + itxtNo);

                txtAbsoluteViscosityOrZ = (TextBox)pnlServiceCondition.FindName("txtAbsoluteViscosityOrZ" + itxtNo);

                txtDensity = (TextBox)pnlServiceCondition.FindName("txtDensity" + itxtNo);

                // FindName returns null when no element has the name, so an itxtNo without
                // matching controls makes the first Text access below throw, and the method
                // returns 0.
                txtTotalFlowrate = (TextBox)pnlServiceCondition.FindName("txtTotalFlowrate" + itxtNo);




                double dFlowratein;
                double dInletPressure;
                double dTemperature;
                double dDensity;
                double dCriticalPressureOrMolecularWt;
                double dAbsoluteViscosity;

                if (txtTotalFlowrate.Text != string.Empty)
                {
                    // TryParse leaves 0 when the text is not a number, so unparsable values become
                    // 0 instead of throwing. Flow and inlet pressure come from the arrays; the
                    // other properties come from the row's boxes. Pressure is converted using the
                    // first row's unit, arrInletPressure[0, 1].
                    Double.TryParse(arrFlowRate[itxtNo - 1, 0], out dFlowrate);
                    Double.TryParse(arrInletPressure[itxtNo - 1, 0], out dInletPressure);
                    Double.TryParse(getTempfromText(txtTemperature.Text), out dTemperature);
                    Double.TryParse(txtDensity.Text, out dDensity);
                    Double.TryParse(txtAbsoluteViscosityOrZ.Text, out dAbsoluteViscosity);
                    Double.TryParse(txtCriticalPressureOrMolecularWt.Text, out dCriticalPressureOrMolecularWt);

                    // Temperature converted to Kelvin.
                    dTemperature = objUnitconv.convertTemperatureToDegK(dTemperature, cboTempUOM.SelectedValue.ToString());

                    // Inlet pressure converted to Bar
                    dInletPressure = objUnitconv.convertPressureToBarA(dInletPressure, arrInletPressure[0, 1]);

                    // Density converted to kg/m3.
                    // The inlet pressure, viscosity & compressibility unit is changed in sizing parameter.
                    if (txtDensity.Text != "")
                    {

                        dDensity = Math.Round(objUnitconv.convertDensity(Convert.ToDouble(txtDensity.Text), clsGlobalVariables.Sizing.G_sRelDensityUOM, "kg/m3"),5);
                        dDensity = Math.Round(dDensity, clsObjectClass.objfrmSizingSelection.GetNoOfDecimalPoints(dDensity));
                    }

                    //Convert Z to specific Volume here
                    if (dDensity == 0)
                    {
                        // With no density, one is derived from the molecular weight, inlet
                        // pressure, Kelvin temperature and the viscosity/Z box. Example: 28.97, 1
                        // bar, 300 K and Z 1 give a ratio of 1 and 3.484484 × (1 × 100 / 300) ≈
                        // 1.1615. A zero temperature or Z makes the division yield infinity or
                        // NaN.
                        double dSpecificVolume = dCriticalPressureOrMolecularWt / 28.97;
                        dDensity = 3.484484002886697 * (dSpecificVolume * (dInletPressure * 100) / (dTemperature * dAbsoluteViscosity));

                    }

                    // Any fluid type other than liquid, gas or steam leaves the index at 0.
                    // No case then matches, and the parsed flow rate is returned unconverted.
                    int fluidIndex = 0;

                    // Fluid type is matched against the exact enum name string, so the comparison
                    // is case-sensitive.
                    if (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Liquid.ToString())
                    {
                        fluidIndex = 1;
                    }
                    else if (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Gas.ToString())
                    {
                        fluidIndex = 2;
                    }
                    else if (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Steam.ToString())
                    {
                        fluidIndex = 3;
                    }


                    switch (fluidIndex)
                    {

                        // Liquid flow passes through kg/h using the density times 1000. It is
                        // returned in the first row's stored unit, arrFlowRate[0, 1], not in
                        // flowrateUomOut.
                        case 1:
                        case 5:
                            //Convert user entered flow rate to Kgh
                            dFlowratein = objUnitconv.convertFlowRateToKgh(dFlowrate, arrFlowRate[itxtNo - 1, 1], dDensity * 1000);
                            dFlowrate = objUnitconv.convertFlowRateFromKgh(dFlowratein, arrFlowRate[0, 1], dDensity*1000);
                            break;
                        // Only the gas branch converts into flowrateUomOut. Density, Kelvin
                        // temperature, bar inlet pressure and the viscosity/Z value feed both
                        // conversions.
                        case 2:
                            //Convert user entered flow rate to Kgh
                            dFlowratein = objUnitconv.convertGasFlowRateToKgh(dFlowrate, arrFlowRate[itxtNo - 1, 1], dDensity, dTemperature, dInletPressure, dAbsoluteViscosity);
                            dFlowrate = objUnitconv.convertGasFlowRateFromKgh(dFlowratein, flowrateUomOut, dDensity, dTemperature, dInletPressure, dAbsoluteViscosity);
                            break;
                        case 3: //convert Steam Flow Rate
                            // Steam passes 0 for density and viscosity/Z, so only temperature and
                            // pressure affect the conversion. As with liquid, the target is the
                            // first row's unit.
                            dFlowratein = objUnitconv.convertGasFlowRateToKgh(dFlowrate, arrFlowRate[itxtNo - 1, 1], 0, dTemperature, dInletPressure, 0);
                            dFlowrate = objUnitconv.convertGasFlowRateFromKgh(dFlowratein, arrFlowRate[0, 1], 0, dTemperature, dInletPressure, 0);
                            break;
                    }

                    dFlowrate = (Double.IsInfinity(dFlowrate)) ? Convert.ToDouble(txtTotalFlowrate.Text) : dFlowrate;
                    dFlowrate = (Double.IsNaN(dFlowrate)) ? Convert.ToDouble(txtTotalFlowrate.Text) : dFlowrate;

                    // A zero result, including a stored flow of 0 or an unparsable stored value,
                    // also falls back to the box's number. The row's stored unit is then reset to
                    // the flow rate unit combo's selection, when one is chosen.
                    if (dFlowrate == 0)
                    {
                        dFlowrateAltered = Convert.ToDouble(txtTotalFlowrate.Text);
                        if (cboFlowRateUOM.SelectedValue != null)
                        {
                            arrFlowRate[itxtNo - 1, 1] = cboFlowRateUOM.SelectedValue.ToString();
                        }
                    }
                    else if (dFlowrateAltered == 0)
                    {
                        // Otherwise the converted value is rounded to 4 decimals; for example
                        // 12.345678 becomes 12.3457.
                        dFlowrateAltered = Math.Round(dFlowrate, 4);
                    }
                }
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);

            }

            // A 0 here means an empty flow box, a caught exception, or a fallback box value of 0.
            return dFlowrateAltered;
        }
        #endregion

        // Added for PED To send Inlet pressure based on Pressure and Temperature
        #region FetchPEDData

        public void FetchPEDData()
        {
            // Scans rows 1 to 3 in order and keeps the entry whose inlet pressure exceeds the
            // highest seen so far, starting from 0. Numbers are compared as typed, with no unit
            // conversion. Ties keep the earlier row, and if row 1 is empty a later row is taken
            // only when its pressure is above 0.
            double dInletPressure = 0;
            try
            {
                // Row 1, when filled, is taken first whatever its value, and its temperature text
                // is stored with it.
                if (txtInletPressure1.Text != "")
                {
                    dInletPressure = Convert.ToDouble(txtInletPressure1.Text);
                    arrInletPressurePED[0, 0] = txtInletPressure1.Text;
                    arrTemperaturePED[0, 0] = txtTemperature1.Text;
                }
                if (txtInletPressure2.Text != "" && dInletPressure < Convert.ToDouble(txtInletPressure2.Text))
                {
                    dInletPressure = Convert.ToDouble(txtInletPressure2.Text);
                    arrInletPressurePED[0, 0] = txtInletPressure2.Text;
                    arrTemperaturePED[0, 0] = txtTemperature2.Text;
                }
                if (txtInletPressure3.Text != "" && dInletPressure < Convert.ToDouble(txtInletPressure3.Text))
                {
                    dInletPressure = Convert.ToDouble(txtInletPressure3.Text);
                    arrInletPressurePED[0, 0] = txtInletPressure3.Text;
                    arrTemperaturePED[0, 0] = txtTemperature3.Text;
                }
                arrInletPressurePED[0, 1] = cboInletPressureUOM.SelectedValue.ToString();
                arrTemperaturePED[0, 1] = cboTempUOM.SelectedValue.ToString();
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);

            }
        }
        #endregion

        /// <summary>
        /// Shows the inlet-pressure warning label with message 5 when the shared warning id string
        /// contains a 5, and hides it otherwise. An empty id string leaves the label as it is.
        /// </summary>
        private void SetWarning()
        {
            string sWarn = string.Empty;
            try
            {

                if (clsGlobalVariables.objclsGlobalVariables.WarningsId != string.Empty)
                {

                    // Contains here is the LINQ character search, so it matches the digit 5
                    // anywhere in the id string.
                    if (clsGlobalVariables.objclsGlobalVariables.WarningsId.Contains('5'))//If IP<BP then set warning
                    {
                        txtBPresssureWarning.Content = objclscommon.GetWarningMsg(5);
                        txtBPresssureWarning.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        txtBPresssureWarning.Visibility = Visibility.Hidden;
                        clsGlobalVariables.objclsGlobalVariables.WarningsId = clsGlobalVariables.objclsGlobalVariables.WarningsId.Replace("5,", "");

                    }

                }
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);

            }
        }

        /// <summary>
        /// Added for G2000FK - to copy the service Conditions when the current mode is changed(single - 3 Conditions, Multi - 1 Conditions)
        /// </summary>
        public void CopyServiceConditionOnModeChange()
        {
            try
            {
                // Runs only when the mode picked in the combo is numerically higher than the
                // current global mode; any other change copies nothing. SelectedValue is cast to
                // int, so a null or non-int selection throws and is reported by the catch.
                if ((int)cboProjectMode.SelectedValue > clsGlobalVariables.G_iProjectMode)
                {
                    // Keeps the fluid id in use before the mode change in sPrevFluidId.
                    sPrevFluidId = clsGlobalVariables.Sizing.G_sFluidId;
                    // Added For G2000FK -- Start
                    arrPipeSize[0, 0] = cboInletPipeSize.SelectedValue.ToString();
                    arrPipeSize[0, 1] = cboOutletPipeSize.SelectedValue.ToString();

                    // Density units are copied to all three rows. Viscosity units are copied only
                    // for liquid or amine fluids, matched against the upper-case enum names.
                    arrDensity[0, 1] = arrDensity[1, 1] = arrDensity[2, 1] = cboDensityUOM.SelectedValue.ToString();

                    if (clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.LIQUID.ToString() || clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.AMINE.ToString())
                    {
                        arrViscosityOrCompressZ[0, 1] = arrViscosityOrCompressZ[1, 1] = arrViscosityOrCompressZ[2, 1] = cboAbsoluteViscosityUOM.SelectedValue.ToString();
                    }
                    // Velocity limit units go to rows 0 and 2 only.
                    arrVelocityLimit[0, 1] = arrVelocityLimit[2, 1] = cboVelocityOrPipeSizeUOM.SelectedValue.ToString();
                    // Regulator type is taken from the ValveFinder singleton's current setting.
                    iRegulatorType = clsGlobalVariables.ValveFinder.Instance().iRegulatorType;
                    // The branch follows the mode being left, which G_iProjectMode still holds at
                    // this point.
                    switch (clsGlobalVariables.G_iProjectMode)
                    {
                        // Leaving mode 1, the first row's inlet and outlet pressure values are
                        // copied to the second row only. Temperature and flow from the row 1 boxes
                        // fill all three rows. Outlet pressure units come from the inlet pressure
                        // unit combo.
                        case 1: //Multi mode
                            arrInletPressure[1, 0] = arrInletPressure[0, 0];
                            arrInletPressure[2, 1] = arrInletPressure[1, 1] = arrInletPressure[0, 1] = cboInletPressureUOM.SelectedValue.ToString();
                            arrOutletPressure[1, 0] = arrOutletPressure[0, 0];
                            arrOutletPressure[2, 1] = arrOutletPressure[1, 1] = arrOutletPressure[0, 1] = cboInletPressureUOM.SelectedValue.ToString();

                            arrTemperature[2, 0] = arrTemperature[1, 0] = arrTemperature[0, 0] = txtTemperature1.Text;
                            arrTemperature[2, 1] = arrTemperature[1, 1] = arrTemperature[0, 1] = cboTempUOM.SelectedValue.ToString();
                            arrFlowRate[2, 0] = arrFlowRate[1, 0] = arrFlowRate[0, 0] = txtTotalFlowrate1.Text;
                            arrFlowRate[2, 1] = arrFlowRate[1, 1] = arrFlowRate[0, 1] = cboFlowRateUOM.SelectedValue.ToString();
                            break;

                        // Leaving mode 2, each row's temperature and flow come from its own box.
                        // Pressure values are left as they are, and only pressure units are
                        // refreshed across the rows.
                        case 2: // Single mode
                            arrInletPressure[2, 1] = arrInletPressure[1, 1] = arrInletPressure[0, 1] = cboInletPressureUOM.SelectedValue.ToString();
                            arrOutletPressure[2, 1] = arrOutletPressure[1, 1] = arrOutletPressure[0, 1] = cboInletPressureUOM.SelectedValue.ToString();
                            arrTemperature[0, 0] = txtTemperature1.Text;
                            arrTemperature[1, 0] = txtTemperature2.Text;
                            arrTemperature[2, 0] = txtTemperature3.Text;
                            arrTemperature[2, 1] = arrTemperature[1, 1] = arrTemperature[0, 1] = cboTempUOM.SelectedValue.ToString();
                            arrFlowRate[0, 0] = txtTotalFlowrate1.Text;
                            arrFlowRate[1, 0] = txtTotalFlowrate2.Text;
                            arrFlowRate[2, 0] = txtTotalFlowrate3.Text;
                            arrFlowRate[2, 1] = arrFlowRate[1, 1] = arrFlowRate[0, 1] = cboFlowRateUOM.SelectedValue.ToString();
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);

            }

        }




    }

}
