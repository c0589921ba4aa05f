/*
 * Restores a saved set of service conditions into the sizing form and the shared global sizing
 * state, and runs the sizing calculation and valve search when Calculate is clicked. The paste
 * path reads parallel string arrays. In most of them, rows 0, 1 and 2 feed the minimum, normal and
 * maximum fields from column 0, and column 1 holds the unit. Each value is written both to a text
 * box and to SGlobal.clsGlobalVariables.Sizing, and flow-rate units are then chosen to suit the
 * fluid type. The calculate path resets per-run flags, calls CalculateSizing, keeps the largest
 * finite Kvs of the three cases for the valve finder, refreshes it, and may show a contact
 * message.
 */
#region NameSpaces
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.DataVisualization;
using System.Windows.Controls.DataVisualization.Charting;
using System.Resources;
using System.Configuration;
using System.Media;
using clsObjectClass = Bratemex.clsObjectClass;
#endregion
namespace Bratemex
{
    /// <summary>
    /// Interaction logic for frmSizingSelection.xaml
    /// </summary>
    /// 
    public partial class frmSizingSelection : Window
    {
        /// <summary>
        /// This Function Used to Paste type of Service and Condition while changing mode 
        /// </summary>
        public void PasteServiceConditionOnModeChange()
        {
            try
            {
                comboxRegulatorType.SelectedValue = iRegulatorType;
                // Row 0's flow-rate unit is captured before any fluid-type logic runs, so it can
                // be reapplied to all three flow rows once the unit list is rebuilt further down.
                string sFRpsiaVal = string.Empty;
                sFRpsiaVal = arrFlowRate[0, 1];
                // The valve finder gets the same regulator type that the combo has just been
                // given.
                SGlobal.clsGlobalVariables.ValveFinder.Instance().iRegulatorType = iRegulatorType;

                // One chained assignment puts the stored fluid id into the current-id global, the
                // previous-id global and the combo selection. The fluid name is then read back
                // from the combo's text, so it is only right when the combo holds an item for that
                // id.
                cmboxFluidName.SelectedValue = SGlobal.clsGlobalVariables.Sizing.G_sFluidId = SGlobal.clsGlobalVariables.Sizing.G_sPrevFluidId = sPrevFluidId;
                SGlobal.clsGlobalVariables.Sizing.G_sFluidName = cmboxFluidName.Text;

                // Fluid id "40" forces the input fluid type to Steam before any of the
                // type-dependent steps below run.
                if (SGlobal.clsGlobalVariables.Sizing.G_sFluidId == "40")
                {
                    SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType = SGlobal.clsGlobalVariables.e_FluidType.Steam.ToString();
                }
                // Each pressure row goes to its text box and its global in one chained assignment.
                // Only row 0's unit is applied. The outlet unit label copies the inlet combo's
                // text, so inlet and outlet always show one shared unit.
                SGlobal.clsGlobalVariables.Sizing.G_sInletPressureMin = txtInletPressure1.Text = arrInletPressure[0, 0]; SGlobal.clsGlobalVariables.Sizing.G_sInletPressureNorm = txtInletPressure2.Text = arrInletPressure[1, 0]; SGlobal.clsGlobalVariables.Sizing.G_sInletPressureMax = txtInletPressure3.Text = arrInletPressure[2, 0];
                SGlobal.clsGlobalVariables.Sizing.G_sOutletPressureMin = txtOutletPressure1.Text = arrOutletPressure[0, 0]; SGlobal.clsGlobalVariables.Sizing.G_sOutletPressureNorm = txtOutletPressure2.Text = arrOutletPressure[1, 0]; SGlobal.clsGlobalVariables.Sizing.G_sOutletPressureMax = txtOutletPressure3.Text = arrOutletPressure[2, 0];
                cboInletPressureUOM.SelectedValue = arrInletPressure[0, 1]; lblOutletPressureUOM.Text = cboInletPressureUOM.Text;


                // Temperatures follow the same pattern as pressures, and only row 0's unit is used
                // for the combo and the global.
                SGlobal.clsGlobalVariables.Sizing.G_sTemperatureMin = txtTemperature1.Text = arrTemperature[0, 0]; SGlobal.clsGlobalVariables.Sizing.G_sTemperatureNorm = txtTemperature2.Text = arrTemperature[1, 0];
                SGlobal.clsGlobalVariables.Sizing.G_sTemperatureMax = txtTemperature3.Text = arrTemperature[2, 0]; cboTempUOM.SelectedValue = arrTemperature[0, 1];

                SGlobal.clsGlobalVariables.Sizing.G_sTemperatureUOM = arrTemperature[0, 1];

                // Row 0's viscosity and density units are selected and stored globally before the
                // values are filled, because the conversions below target these units.
                cboAbsoluteViscosityUOM.SelectedValue = SGlobal.clsGlobalVariables.Sizing.G_sAbsoluteViscosityUOM = arrViscosityOrCompressZ[0, 1];
                cboDensityUOM.SelectedValue = SGlobal.clsGlobalVariables.Sizing.G_sRelDensityUOM = arrDensity[0, 1];

                // The fluid type is recorded here before DetermineFluidType can change it, and
                // recorded again after the density steps.
                sPrevFluidType = SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType;

                // sViscUOM and sDenUOM keep row 0's units. Every row's viscosity is converted into
                // sViscUOM, and every density row is labelled with sDenUOM.
                string sViscUOM = arrViscosityOrCompressZ[0, 1], sDenUOM = arrDensity[0, 1]; double dDensity = 0, dViscosity = 0; string sCalViscosity;
                // DetermineFluidType runs for rows 1, 2 and 3 in turn, before the density and
                // viscosity boxes are filled.
                DetermineFluidType(1);
                DetermineFluidType(2);
                DetermineFluidType(3);
                // An empty density row leaves its box untouched. A filled row is parsed and
                // rounded to the number of decimals GetNoOfDecimalPoints returns for that same
                // value.
                if (!string.IsNullOrEmpty(arrDensity[0, 0]))
                    txtDensity1.Text = Math.Round(Convert.ToDouble(arrDensity[0, 0]), GetNoOfDecimalPoints(Convert.ToDouble(arrDensity[0, 0]))).ToString();
                if (!string.IsNullOrEmpty(arrDensity[1, 0]))
                    txtDensity2.Text = Math.Round(Convert.ToDouble(arrDensity[1, 0]), GetNoOfDecimalPoints(Convert.ToDouble(arrDensity[1, 0]))).ToString();
                if (!string.IsNullOrEmpty(arrDensity[2, 0]))
                    txtDensity3.Text = Math.Round(Convert.ToDouble(arrDensity[2, 0]), GetNoOfDecimalPoints(Convert.ToDouble(arrDensity[2, 0]))).ToString();

                // All three density rows take row 0's unit label. Only the label changes; the
                // stored values are not converted.
                cboDensityUOM.SelectedValue = arrDensity[2, 1] = arrDensity[1, 1] = arrDensity[0, 1] = sDenUOM;


                // A viscosity row is converted only when both its viscosity and its density are
                // present. Otherwise the box and the array entry keep whatever they held.
                if (!string.IsNullOrEmpty(arrViscosityOrCompressZ[0, 0]) && !string.IsNullOrEmpty(arrDensity[0, 0]))
                {
                    dDensity = 0;
                    // The density is converted to kg/m3 and divided by 1000 before being passed to
                    // the viscosity conversion. For example, 850 kg/m3 becomes 0.85.
                    dDensity = objUnitconv.convertDensity(Convert.ToDouble(arrDensity[0, 0]), arrDensity[0, 1], "kg/m3") / 1000;
                    // The unrounded converted value is kept as text so it can be written back into
                    // the array. The globals filled at the end then use the converted figure, not
                    // the original one.
                    sCalViscosity = objUnitconv.convertViscosity(Convert.ToDouble(arrViscosityOrCompressZ[0, 0]), arrViscosityOrCompressZ[0, 1], sViscUOM, dDensity).ToString();
                    // The displayed value is rounded twice: first to 10 decimals, then again to
                    // the count GetNoOfDecimalPoints returns for that result.
                    txtAbsoluteViscosityOrZ1.Text = Math.Round(objUnitconv.convertViscosity(Convert.ToDouble(arrViscosityOrCompressZ[0, 0]), arrViscosityOrCompressZ[0, 1], sViscUOM, dDensity), 10).ToString();
                    txtAbsoluteViscosityOrZ1.Text = Math.Round(Convert.ToDouble(txtAbsoluteViscosityOrZ1.Text), GetNoOfDecimalPoints(Convert.ToDouble(txtAbsoluteViscosityOrZ1.Text))).ToString();
                    arrViscosityOrCompressZ[0, 0] = sCalViscosity;
                }
                // Row 1 works like row 0 but converts from row 1's own unit into row 0's unit. The
                // local named dViscosity carries the density here.
                if (!string.IsNullOrEmpty(arrViscosityOrCompressZ[1, 0]) && !string.IsNullOrEmpty(arrDensity[1, 0]))
                {
                    dViscosity = 0;
                    dViscosity = objUnitconv.convertDensity(Convert.ToDouble(arrDensity[1, 0]), arrDensity[1, 1], "kg/m3") / 1000;
                    sCalViscosity = objUnitconv.convertViscosity(Convert.ToDouble(arrViscosityOrCompressZ[1, 0]), arrViscosityOrCompressZ[1, 1], sViscUOM, dViscosity).ToString();
                    txtAbsoluteViscosityOrZ2.Text = Math.Round(objUnitconv.convertViscosity(Convert.ToDouble(arrViscosityOrCompressZ[1, 0]), arrViscosityOrCompressZ[1, 1], sViscUOM, dViscosity), 10).ToString();
                    txtAbsoluteViscosityOrZ2.Text = Math.Round(Convert.ToDouble(txtAbsoluteViscosityOrZ2.Text), GetNoOfDecimalPoints(Convert.ToDouble(txtAbsoluteViscosityOrZ2.Text))).ToString();
                    arrViscosityOrCompressZ[1, 0] = sCalViscosity;
                }
                // Row 2 repeats the same conversion, from its own unit into sViscUOM.
                if (!string.IsNullOrEmpty(arrViscosityOrCompressZ[2, 0]) && !string.IsNullOrEmpty(arrDensity[2, 0]))
                {
                    dViscosity = 0;
                    dViscosity = objUnitconv.convertDensity(Convert.ToDouble(arrDensity[2, 0]), arrDensity[2, 1], "kg/m3") / 1000;
                    sCalViscosity = objUnitconv.convertViscosity(Convert.ToDouble(arrViscosityOrCompressZ[2, 0]), arrViscosityOrCompressZ[2, 1], sViscUOM, dViscosity).ToString();
                    txtAbsoluteViscosityOrZ3.Text = Math.Round(objUnitconv.convertViscosity(Convert.ToDouble(arrViscosityOrCompressZ[2, 0]), arrViscosityOrCompressZ[2, 1], sViscUOM, dViscosity), 10).ToString();
                    txtAbsoluteViscosityOrZ3.Text = Math.Round(Convert.ToDouble(txtAbsoluteViscosityOrZ3.Text), GetNoOfDecimalPoints(Convert.ToDouble(txtAbsoluteViscosityOrZ3.Text))).ToString();
                    arrViscosityOrCompressZ[2, 0] = sCalViscosity;
                }

                // All three rows are now expressed in sViscUOM, so each row's unit column is set
                // to it. This has to come after the conversions, because they read the old per-row
                // units.
                cboAbsoluteViscosityUOM.SelectedValue = arrViscosityOrCompressZ[2, 1] = arrViscosityOrCompressZ[1, 1] = arrViscosityOrCompressZ[0, 1] = sViscUOM;

                // DetermineFluidForDensity runs only for rows whose temperature box is empty. Rows
                // with a temperature are skipped.
                if (txtTemperature1.Text == "")
                {
                    DetermineFluidForDensity(1);
                }
                if (txtTemperature2.Text == "")
                {
                    DetermineFluidForDensity(2);
                }
                if (txtTemperature3.Text == "")
                {
                    DetermineFluidForDensity(3);
                }

                // The fluid type is captured again now that DetermineFluidType and
                // DetermineFluidForDensity have had their chance to change it.
                sPrevFluidType = SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType;
                // As per client requriment changes has been made 
                cboFlowRateUOM.SelectedValue = arrFlowRate[2, 1] = arrFlowRate[1, 1] = arrFlowRate[0, 1] = sFRpsiaVal;
                // The global flow unit takes row 0's unit, which was just set to the value
                // captured at the start.
                SGlobal.clsGlobalVariables.Sizing.G_sFlowrateUOM = arrFlowRate[0, 1];

                //As per the client requiriment changes has been made during paste functionality (start)..
                if (SGlobal.clsGlobalVariables.Sizing.G_sFluidId == "15" || SGlobal.clsGlobalVariables.Sizing.G_sFluidId == "23" || SGlobal.clsGlobalVariables.Sizing.G_sFluidId == "46")
                {
                    // Fluid ids "15", "23" and "46" force the Gas type and load the gas flow-unit
                    // list. Because the type is now Gas, the Gas branch below also runs.
                    SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType = SGlobal.clsGlobalVariables.e_FluidType.Gas.ToString(); clsObjectClass.objclquaroDorSelection.PopFlowrate(cboFlowRateUOM, "GasFlow");
                }
                // Water and Unknown share the liquid flow-unit list. After each list is loaded,
                // the stored unit is selected again, since reloading replaces the combo's items.
                if (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.Water.ToString() || SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.Unknown.ToString())
                {
                    clsObjectClass.objclquaroDorSelection.PopFlowrate(cboFlowRateUOM, "LiquidFlow"); cboFlowRateUOM.SelectedValue = arrFlowRate[0, 1];
                }
                // Steam loads the steam flow-unit list and then reselects the stored unit.
                if (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.Steam.ToString())
                {
                    clsObjectClass.objclquaroDorSelection.PopFlowrate(cboFlowRateUOM, "SteamFlow"); cboFlowRateUOM.SelectedValue = arrFlowRate[0, 1];
                }

                if (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.Gas.ToString())
                {
                    //As per client requirement changed the flowrate UOM during fluid list change (Latest satnd. ver 7.16)
                    clsObjectClass.objclquaroDorSelection.PopFlowrate(cboFlowRateUOM, "GasFlow"); cboFlowRateUOM.SelectedValue = arrFlowRate[0, 1];
                    // A null selection means the stored unit is not in the gas list. The user's
                    // preferred gas unit is used instead; if there is no preference, the selection
                    // stays null.
                    if (cboFlowRateUOM.SelectedValue == null)
                    {
                        cboFlowRateUOM.SelectedValue = SGlobal.clsGlobalVariables.UserPreferances.Instance().sGasFlowRateUOM == null ? cboFlowRateUOM.SelectedValue : SGlobal.clsGlobalVariables.UserPreferances.Instance().sGasFlowRateUOM;
                        // The notice appears only when all three flow boxes are filled. Those
                        // boxes still hold the values from before the paste, because the new flow
                        // values are written after this block.
                        if (txtTotalFlowrate1.Text != string.Empty && txtTotalFlowrate2.Text != string.Empty && txtTotalFlowrate3.Text != string.Empty)
                        {
                            // DoEvents processes pending window messages before the modal message
                            // box opens.
                            System.Windows.Forms.Application.DoEvents();
                            frmMessageBox.ShowMsg("Fluid state changed and appropriate UOM has been set, flowrate value not converted.", "Flow Rate", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Info);
                        }
                    }
                }
                // Flow values are written only after the unit list and its selection are settled.
                // The values are copied as stored, without any unit conversion.
                SGlobal.clsGlobalVariables.Sizing.G_sFlowrateMin = txtTotalFlowrate1.Text = arrFlowRate[0, 0];
                SGlobal.clsGlobalVariables.Sizing.G_sFlowrateNorm = txtTotalFlowrate2.Text = arrFlowRate[1, 0];
                SGlobal.clsGlobalVariables.Sizing.G_sFlowrateMax = txtTotalFlowrate3.Text = arrFlowRate[2, 0];
                //As per client requiriment changes has been made during paste functionality (End)..

                if (txtInletPressure1.Text != string.Empty && txtInletPressure2.Text != string.Empty && txtInletPressure3.Text != string.Empty)//For avoiding flow rate problems With Steam Fluid
                {
                    // When all three inlet pressures are filled, the stored unit is selected again
                    // in whichever list is currently loaded. The same fallback to the preferred
                    // gas unit, and the same notice, apply whatever the fluid type is.
                    cboFlowRateUOM.SelectedValue = arrFlowRate[0, 1];

                    if (cboFlowRateUOM.SelectedValue == null)
                    {
                        cboFlowRateUOM.SelectedValue = SGlobal.clsGlobalVariables.UserPreferances.Instance().sGasFlowRateUOM == null ? cboFlowRateUOM.SelectedValue : SGlobal.clsGlobalVariables.UserPreferances.Instance().sGasFlowRateUOM;
                        if (txtTotalFlowrate1.Text != string.Empty && txtTotalFlowrate2.Text != string.Empty && txtTotalFlowrate3.Text != string.Empty)
                        {
                            System.Windows.Forms.Application.DoEvents();
                            frmMessageBox.ShowMsg("Fluid state changed and appropriate UOM has been set, flowrate value not converted.", "Flow Rate", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Info);
                        }
                    }
                }
                else if (txtInletPressure1.Text == string.Empty && txtInletPressure2.Text == string.Empty && txtInletPressure3.Text == string.Empty && SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.Steam.ToString())
                {
                    // When all three inlet pressures are empty and the fluid is Steam, the steam
                    // list is reloaded and the stored unit reselected. Partly filled pressures
                    // take neither branch.
                    clsObjectClass.objclquaroDorSelection.PopFlowrate(cboFlowRateUOM, "SteamFlow"); cboFlowRateUOM.SelectedValue = arrFlowRate[0, 1];
                }
                // SetVelocityLimit_ExpertMode gets the minimum box with the inlet pressures and
                // the maximum box with the outlet pressures. The very next statement then writes
                // the stored velocity values into those same two boxes.
                SetVelocityLimit_ExpertMode(txtPipeSizeOrVelocity1, arrInletPressure);
                SetVelocityLimit_ExpertMode(txtPipeSizeOrVelocity3, arrOutletPressure);

                // Only rows 0 and 2 of the velocity array are used, for the minimum and maximum
                // limits; there is no normal value.
                SGlobal.clsGlobalVariables.Sizing.G_sVelocityLimitMin = txtPipeSizeOrVelocity1.Text = arrVelocityLimit[0, 0]; SGlobal.clsGlobalVariables.Sizing.G_sVelocityLimitMax = txtPipeSizeOrVelocity3.Text = arrVelocityLimit[2, 0];
                cboVelocityOrPipeSizeUOM.SelectedValue = SGlobal.clsGlobalVariables.Sizing.G_sVelocityUOM = arrVelocityLimit[0, 1];

                // In pipe-size mode, the selection flag is set to "1". Inlet and outlet sizes both
                // come from row 0, using columns 0 and 1; unlike the other arrays, column 1 here
                // is a value and not a unit.
                if (rbPipeSize.IsChecked == true)
                {
                    SGlobal.clsGlobalVariables.Sizing.G_sIsSelected_VelocityLimitOrPipeSize = "1";
                    cboInletPipeSize.SelectedValue = (SGlobal.clsGlobalVariables.Sizing.G_sPipeSizeMin = arrPipeSize[0, 0]);
                    cboOutletPipeSize.SelectedValue = (SGlobal.clsGlobalVariables.Sizing.G_sPipeSizeMax = arrPipeSize[0, 1]);
                }
                // For Gas and Steam, the viscosity array supplies compressibility Z and the
                // critical-pressure array supplies molecular weight, both rounded. The specific
                // heat ratio is copied as stored text, without rounding or an empty check.
                if (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.Gas.ToString() || SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.Steam.ToString())
                {
                    if (!string.IsNullOrEmpty(arrViscosityOrCompressZ[0, 0]))
                        SGlobal.clsGlobalVariables.Sizing.G_sCompressZMin = Math.Round(Convert.ToDouble(arrViscosityOrCompressZ[0, 0]), GetNoOfDecimalPoints(Convert.ToDouble(arrViscosityOrCompressZ[0, 0]))).ToString();
                    if (!string.IsNullOrEmpty(arrViscosityOrCompressZ[1, 0]))
                        SGlobal.clsGlobalVariables.Sizing.G_sCompressZNorm = Math.Round(Convert.ToDouble(arrViscosityOrCompressZ[1, 0]), GetNoOfDecimalPoints(Convert.ToDouble(arrViscosityOrCompressZ[1, 0]))).ToString();
                    if (!string.IsNullOrEmpty(arrViscosityOrCompressZ[2, 0]))
                        SGlobal.clsGlobalVariables.Sizing.G_sCompressZMax = Math.Round(Convert.ToDouble(arrViscosityOrCompressZ[2, 0]), GetNoOfDecimalPoints(Convert.ToDouble(arrViscosityOrCompressZ[2, 0]))).ToString();
                    if (!string.IsNullOrEmpty(arrcriticalPressureOrMoleculatwt[0, 0]))
                        SGlobal.clsGlobalVariables.Sizing.G_sMolecularWtMin = Math.Round(Convert.ToDouble(arrcriticalPressureOrMoleculatwt[0, 0]), GetNoOfDecimalPoints(Convert.ToDouble(arrcriticalPressureOrMoleculatwt[0, 0]))).ToString();
                    if (!string.IsNullOrEmpty(arrcriticalPressureOrMoleculatwt[1, 0]))
                        SGlobal.clsGlobalVariables.Sizing.G_sMolecularWtNorm = Math.Round(Convert.ToDouble(arrcriticalPressureOrMoleculatwt[1, 0]), GetNoOfDecimalPoints(Convert.ToDouble(arrcriticalPressureOrMoleculatwt[1, 0]))).ToString();
                    if (!string.IsNullOrEmpty(arrcriticalPressureOrMoleculatwt[2, 0]))
                        SGlobal.clsGlobalVariables.Sizing.G_sMolecularWtMax = Math.Round(Convert.ToDouble(arrcriticalPressureOrMoleculatwt[2, 0]), GetNoOfDecimalPoints(Convert.ToDouble(arrcriticalPressureOrMoleculatwt[2, 0]))).ToString();


                    SGlobal.clsGlobalVariables.Sizing.G_sSpecificHeatRatioMin = arrVapourPressureOrSpecificHeatRatio[0, 0]; SGlobal.clsGlobalVariables.Sizing.G_sSpecificHeatRatioNorm = arrVapourPressureOrSpecificHeatRatio[1, 0]; SGlobal.clsGlobalVariables.Sizing.G_sSpecificHeatRatioMax = arrVapourPressureOrSpecificHeatRatio[2, 0];
                }
                else
                {
                    // For every other fluid type, the same arrays supply vapour pressure, critical
                    // pressure and viscosity. Each empty row leaves its global unchanged.
                    if (!string.IsNullOrEmpty(arrVapourPressureOrSpecificHeatRatio[0, 0]))
                        SGlobal.clsGlobalVariables.Sizing.G_sVapourPressureMin = Math.Round(Convert.ToDouble(arrVapourPressureOrSpecificHeatRatio[0, 0]), GetNoOfDecimalPoints(Convert.ToDouble(arrVapourPressureOrSpecificHeatRatio[0, 0]))).ToString();
                    if (!string.IsNullOrEmpty(arrVapourPressureOrSpecificHeatRatio[1, 0]))
                        SGlobal.clsGlobalVariables.Sizing.G_sVapourPressureNorm = Math.Round(Convert.ToDouble(arrVapourPressureOrSpecificHeatRatio[1, 0]), GetNoOfDecimalPoints(Convert.ToDouble(arrVapourPressureOrSpecificHeatRatio[1, 0]))).ToString();
                    if (!string.IsNullOrEmpty(arrVapourPressureOrSpecificHeatRatio[2, 0]))
                        SGlobal.clsGlobalVariables.Sizing.G_sVapourPressureMax = Math.Round(Convert.ToDouble(arrVapourPressureOrSpecificHeatRatio[2, 0]), GetNoOfDecimalPoints(Convert.ToDouble(arrVapourPressureOrSpecificHeatRatio[2, 0]))).ToString();
                    if (!string.IsNullOrEmpty(arrcriticalPressureOrMoleculatwt[0, 0]))
                        SGlobal.clsGlobalVariables.Sizing.G_sCriticalPressureMin = Math.Round(Convert.ToDouble(arrcriticalPressureOrMoleculatwt[0, 0]), GetNoOfDecimalPoints(Convert.ToDouble(arrcriticalPressureOrMoleculatwt[0, 0]))).ToString();
                    if (!string.IsNullOrEmpty(arrcriticalPressureOrMoleculatwt[1, 0]))
                        SGlobal.clsGlobalVariables.Sizing.G_sCriticalPressureNorm = Math.Round(Convert.ToDouble(arrcriticalPressureOrMoleculatwt[1, 0]), GetNoOfDecimalPoints(Convert.ToDouble(arrcriticalPressureOrMoleculatwt[1, 0]))).ToString();
                    if (!string.IsNullOrEmpty(arrcriticalPressureOrMoleculatwt[2, 0]))
                        SGlobal.clsGlobalVariables.Sizing.G_sCriticalPressureMax = Math.Round(Convert.ToDouble(arrcriticalPressureOrMoleculatwt[2, 0]), GetNoOfDecimalPoints(Convert.ToDouble(arrcriticalPressureOrMoleculatwt[2, 0]))).ToString();
                    // These viscosity globals receive the values that were converted into sViscUOM
                    // earlier in this method.
                    if (!string.IsNullOrEmpty(arrViscosityOrCompressZ[0, 0]))
                        SGlobal.clsGlobalVariables.Sizing.G_sViscosityMin = Math.Round(Convert.ToDouble(arrViscosityOrCompressZ[0, 0]), GetNoOfDecimalPoints(Convert.ToDouble(arrViscosityOrCompressZ[0, 0]))).ToString();
                    if (!string.IsNullOrEmpty(arrViscosityOrCompressZ[1, 0]))
                        SGlobal.clsGlobalVariables.Sizing.G_sViscosityNorm = Math.Round(Convert.ToDouble(arrViscosityOrCompressZ[1, 0]), GetNoOfDecimalPoints(Convert.ToDouble(arrViscosityOrCompressZ[1, 0]))).ToString();
                    if (!string.IsNullOrEmpty(arrViscosityOrCompressZ[2, 0]))
                        SGlobal.clsGlobalVariables.Sizing.G_sViscosityMax = Math.Round(Convert.ToDouble(arrViscosityOrCompressZ[2, 0]), GetNoOfDecimalPoints(Convert.ToDouble(arrViscosityOrCompressZ[2, 0]))).ToString();
                }

                // Relative density globals are filled for every fluid type, and empty rows leave
                // them unchanged.
                if (!string.IsNullOrEmpty(arrDensity[0, 0]))
                    SGlobal.clsGlobalVariables.Sizing.G_sRelativeDensityMin = Math.Round(Convert.ToDouble(arrDensity[0, 0]), GetNoOfDecimalPoints(Convert.ToDouble(arrDensity[0, 0]))).ToString();
                if (!string.IsNullOrEmpty(arrDensity[1, 0]))
                    SGlobal.clsGlobalVariables.Sizing.G_sRelativeDensityNorm = Math.Round(Convert.ToDouble(arrDensity[1, 0]), GetNoOfDecimalPoints(Convert.ToDouble(arrDensity[1, 0]))).ToString();
                if (!string.IsNullOrEmpty(arrDensity[2, 0]))
                    SGlobal.clsGlobalVariables.Sizing.G_sRelativeDensityMax = Math.Round(Convert.ToDouble(arrDensity[2, 0]), GetNoOfDecimalPoints(Convert.ToDouble(arrDensity[2, 0]))).ToString();
                // The tag description is taken from the tag box, which this method does not
                // change.
                SGlobal.clsGlobalVariables.Sizing.G_sTagDescription = txtTagNo.Text;
            }
            catch (Exception ex)
            {
                // The full exception text, including the stack trace, is shown. The method then
                // returns normally, with no rollback of the steps already done.
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }

        /// <summary>
        /// This Function is responsible to Validate and process Sizing Calculation
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCalculate_Click(object sender, RoutedEventArgs e)
        {
            // These flags are cleared first so values from an earlier click don't carry over.
            // bNoValveAvailable and bPlsContactMank are read again at the end of this handler.
            bIsValveFinderClick = false;
            bPlsContactMank = false;
            bNoValveAvailable = false;
            SGlobal.clsGlobalVariables.Sizing.G_bIsExcelCreate = false;
            bIsArticleSelected = false;
            // Pressure-loss data is reset before the new calculation.
            objclscommon.InitializePressureLoss();
            IsSetdecimalText = false;
            // The machine culture is restored before sizing runs, and again after the valve finder
            // has been refreshed.
            SGlobal.clsGlobalVariables.objclsGlobalVariables.ResetMachineCurrentCulture();       
            SGlobal.clsGlobalVariables.ValveFinder.Instance().dReductionRatio = 0;
            // The warning text is rebuilt from the language resource in the preferred culture,
            // then hidden until something shows it.
            txtWarningMsg.Text = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resWarSugg, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
            txtWarningMsg.Visibility = Visibility.Hidden;
            // The warnings id is cleared so warnings from an earlier run aren't kept.
            SGlobal.clsGlobalVariables.objclsGlobalVariables.WarningsId = string.Empty;
            // ValveSize to 0
            SGlobal.clsGlobalVariables.ValveFinder.Instance().iValveSize = 0;
            // Validations and Setting for Globalsizing properties
            CalculateSizing();

            // Setting the Max Kvs Value for search
            SGlobal.clsGlobalVariables.ValveFinder.Instance().dPrevKvs = 0;
            // The first entry seeds the maximum only when it is not Infinity, and is compared with
            // itself at i = 0.
            SGlobal.clsGlobalVariables.ValveFinder.Instance().dPrevKvs = arrKvs[0].ToString() != "Infinity" ? Convert.ToDouble(arrKvs[0]) : 0;
            // Only the first three entries are checked, and "Infinity" entries are skipped. For
            // example, {Infinity, 2.5, 4} gives a seed of 0, then 2.5, then 4. If all three are
            // Infinity, the value stays 0.
            for (int i = 0; i < 3; i++)
            {
                if (arrKvs[i].ToString() != "Infinity")
                {
                    if (SGlobal.clsGlobalVariables.ValveFinder.Instance().dPrevKvs < Convert.ToDouble(arrKvs[i]))
                    {
                        SGlobal.clsGlobalVariables.ValveFinder.Instance().dPrevKvs = Convert.ToDouble(arrKvs[i]);
                    }
                }
            }
            // The valve finder is cleared and refreshed only after dPrevKvs and iValveSize have
            // been reset for this click.
            ClearValveFinderdata();
            RefreshValveFinder();
            SGlobal.clsGlobalVariables.objclsGlobalVariables.ResetMachineCurrentCulture();
            // PED existence is cleared on every click.
            SGlobal.clsGlobalVariables.PED.InstancePED().bIsPEDExist = false;

            // The PED-calculated flag is cleared only when the data has changed, whereas the
            // SRV-calculated flag is cleared every time.
            if (SGlobal.clsGlobalVariables.objclsGlobalVariables.G_bIsDataChanged)
            {
                SGlobal.clsGlobalVariables.SafetyValve.IsPEDCalculated = false;
            }
            SGlobal.clsGlobalVariables.SafetyValve.IsSRVCalculated = false;
            // The contact message needs all of these to hold: no application types listed, a valve
            // available, service conditions filled in, the connection combo visible, and
            // bPlsContactMank false.
            if (TreeViewApplicationType.Items.Count <= 0)
            {
                if (!bNoValveAvailable)
                {
                    if (!isServiceConditionEmpty)
                    {
                        if (comboConn.Visibility == Visibility.Visible)
                        {
                            if (!bPlsContactMank)
                            {
                                // For saturated steam, if any of the twelve property boxes is
                                // empty, the handler returns without any message.
                                if (SGlobal.clsGlobalVariables.Sizing.G_sFluidName == SGlobal.clsGlobalVariables.e_FluidNames.Saturated_steam.ToString())
                                {
                                    if (txtVapourPressure1.Text == string.Empty || txtVapourPressure2.Text == string.Empty || txtVapourPressure3.Text == string.Empty ||
                                        txtCriticalPressureOrMolecularWt1.Text == string.Empty || txtCriticalPressureOrMolecularWt2.Text == string.Empty || txtCriticalPressureOrMolecularWt3.Text == string.Empty ||
                                        txtDensity1.Text == string.Empty || txtDensity2.Text == string.Empty || txtDensity3.Text == string.Empty ||
                                        txtAbsoluteViscosityOrZ1.Text == string.Empty || txtAbsoluteViscosityOrZ2.Text == string.Empty || txtAbsoluteViscosityOrZ3.Text == string.Empty)
                                    {
                                        return;
                                    }
                                }
                                // The message is shown only when isCalculatedFlg is set. Pending
                                // window messages are processed first, and both the text and the
                                // title come from language resources in the preferred culture.
                                if (isCalculatedFlg)
                                {
                                    System.Windows.Forms.Application.DoEvents();
                                    string sMsg = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resPlsContWelvatec, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                                    frmMessageBox.ShowMsg(sMsg, string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resValveFinder, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol), frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Info);
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
