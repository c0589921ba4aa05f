/*
 * Builds gas-sizing inputs from the form, runs the sizing library and shows its results in the
 * grid and the flow-regime labels. GetInitialDataForGasCalculation drives each pass: it clears old
 * data and has a fill method load the shared _sizingDataFromUserInput, _sizingDataFromDatabase,
 * _sizingParameters and _defaultData objects. It then passes them by ref to
 * CalculateSizingParameters and reads the results back through SetCalculatedValues. Basic mode
 * runs one pass; expert mode runs up to three, for the minimum, normal and maximum columns.
 * DeterminePipeSizeFromVelocityLimit gives a pipe diameter in millimetres when a velocity limit is
 * entered instead of pipe sizes.
 */
using System;
using System.Xml.Serialization;
using System.Windows;
using System.Windows.Controls;
using QuaroDor;
using System.Windows.Media;

namespace Bratemex
{
    /// <summary>
    /// Interaction logic for frmSizingSelection.xaml
    /// </summary>
    public partial class frmSizingSelection : Window
    {
        #region Calculation Related Methods

        /// <summary>
        /// Runs the calculation passes for the current project mode and binds their results to the
        /// sizing grid. Any exception stops the remaining steps and is shown in a message box, so
        /// the grid may stay unbound.
        /// </summary>
        private void GetInitialDataForGasCalculation()
        {
            try
            {
                string sStart;
                sStart = System.DateTime.Now.ToString();
                // One library object serves every pass; all inputs reach it through the shared
                // fields passed by ref, not through its own state.
                Sizing_GaquaroDorCalculations objGasCalculationLibrary = objObjectClass.clsGaquaroDorCalculations_Instance();
                // The three rows start empty, so a column whose pass never runs still binds as an
                // empty row.
                string[] arrMinData = new string[] { };
                string[] arrNormalData = new string[] { };
                string[] arrMaxData = new string[] { };

                // For Basic Mode
                if (SGlobal.clsGlobalVariables.G_iProjectMode == 1)
                {
                    _sizingParameters.IsBackPressure = false;
                    // Clearing first keeps values from an earlier calculation from leaking into
                    // this pass.
                    ClearPreviousData();
                    // Basic mode always fills from the first row of the input arrays; the argument
                    // 1 marks this as the single, minimum-column pass.
                    SetDataFromUserSelection(1);
                    // This block must follow the fill call, because that call reloads Mw from the
                    // molecular-weight field. When Mw is non-zero, the flags mark molecular weight
                    // as the only available property, and Mw is copied into Gg and rho with Pa
                    // zeroed before the library reads them.
                    if (_sizingParameters.Mw != 0)
                    {
                        _sizingParameters.IsMolecularWeightAvail = true;
                        _sizingParameters.IsSpecificGravityAvail = false;
                        _sizingParameters.IsDensityAvail = false;
                        _sizingParameters.Gg = _sizingParameters.Mw;
                        _sizingParameters.rho = _sizingParameters.Mw;
                        _sizingParameters.Pa = 0;
                    }

                    // The library call sits between SetMyCulture and ResetMachineCurrentCulture,
                    // so only the calculation runs under the application culture.
                    SGlobal.clsGlobalVariables.objclsGlobalVariables.SetMyCulture();
                    objGasCalculationLibrary.CalculateSizingParameters(ref _sizingDataFromUserInput, ref _sizingDataFromDatabase, ref _sizingParameters, ref _defaultData, false);
                    SGlobal.clsGlobalVariables.objclsGlobalVariables.ResetMachineCurrentCulture();

                    // The kinematic viscosity global holds one value at a time, so it is copied
                    // into the minimum slot right after this pass.
                    SGlobal.clsGlobalVariables.Sizing.G_dKinameticViscosityMin = SGlobal.clsGlobalVariables.G_dKinameticViscosity;

                    // Passing true tells SetCalculatedValues the calculation ran; index 1 selects
                    // the minimum column.
                    SetCalculatedValues(ref arrMinData, true, 1);

                    string[][] strArrSizingData;
                    // Row order is minimum, normal, maximum; in basic mode only the first row has
                    // data.
                    strArrSizingData = new string[][] { arrMinData, arrNormalData, arrMaxData };

                    BindSizingGrid_BasicMode(strArrSizingData);
                    // The fluid id is stored as text, so the Air enum value is converted to its
                    // integer string before comparing.
                    if (SGlobal.clsGlobalVariables.Sizing.G_sFluidId == ((int)SGlobal.clsGlobalVariables.e_FluidNames.Air).ToString())
                    {
                        // rho1 is rounded to the digit count GetNoOfDecimalPoints returns for it,
                        // and stored as text for the minimum column.
                        SGlobal.clsGlobalVariables.Sizing.G_sRelativeDensityMin = Math.Round(_sizingParameters.rho1, GetNoOfDecimalPoints(_sizingParameters.rho1)).ToString();
                    }

                    // The flow-regime label is shown only when the calculation left a non-empty
                    // regime text; otherwise the labels keep their earlier visibility.
                    if (SGlobal.clsGlobalVariables.Sizing.G_sLaminarMin != string.Empty)
                    {
                        txtFlow.Visibility = Visibility.Visible;
                        if (SGlobal.clsGlobalVariables.Sizing.G_sLaminarMin == "Laminar")
                        {
                            txtLaminorMin.Foreground = new SolidColorBrush(Colors.Black);
                        }
                        else
                        {
                            txtLaminorMin.Foreground = new SolidColorBrush(Colors.Black);
                        }
                        txtLaminorMin.Visibility = Visibility.Visible;
                        txtLaminorMin.Text = SGlobal.clsGlobalVariables.Sizing.G_sLaminarMin;
                    }
                }
                else
                {
                    // Expert mode has three service columns, numbered 1 to 3, matching the
                    // txtInletPressure1..3 boxes.
                    int iNoOfCalculationToBeCarriedOut = 3; //L, N, H Type Service
                    // bCalculated records whether this column's calculation ran, so
                    // SetCalculatedValues and the rho1 copy can tell a skipped column from a
                    // computed one.
                    bool bCalculated = false;
                    _sizingParameters.IsBackPressure = false;
                    // i is both the column number and the suffix of the control names looked up
                    // below.
                    for (byte i = 1; i <= iNoOfCalculationToBeCarriedOut; i++)
                    {
                        ClearPreviousData();
                        bCalculated = false;
                        // The inlet-pressure box for column i is looked up by name; a blank box
                        // means the column is skipped.
                        System.Windows.Controls.TextBox txtTemp = (System.Windows.Controls.TextBox)pnlServiceCondition.FindName("txtInletPressure" + i);
                        if (txtTemp.Text != "")
                        {
                            // The fill method is called with the column index, so each pass reads
                            // that column's inputs.
                            SetDataFromUserSelection_ExpertMode(i);
                            // Same rule as in basic mode: this block runs after the fill call so a
                            // non-zero Mw overrides the property flags and Gg, rho and Pa before
                            // the library runs.
                            if (_sizingParameters.Mw != 0)
                            {
                                _sizingParameters.IsMolecularWeightAvail = true;
                                _sizingParameters.IsSpecificGravityAvail = false;
                                _sizingParameters.IsDensityAvail = false;
                                _sizingParameters.Gg = _sizingParameters.Mw;
                                _sizingParameters.rho = _sizingParameters.Mw;
                                _sizingParameters.Pa = 0;
                            }
                            objGasCalculationLibrary.CalculateSizingParameters(ref _sizingDataFromUserInput, ref _sizingDataFromDatabase, ref _sizingParameters, ref _defaultData, false);
                            bCalculated = true;
                            SGlobal.clsGlobalVariables.objclsGlobalVariables.ResetMachineCurrentCulture();

                        }
                        // Each branch stores results for one column: arrMinData for 1,
                        // arrNormalData for 2, arrMaxData for 3. The viscosity global is copied
                        // into its slot whether or not the column was calculated, while rho1 is
                        // copied only for Air and only after a real calculation.
                        if (i == 1)
                        {
                            SetCalculatedValues(ref arrMinData, bCalculated, i);
                            SGlobal.clsGlobalVariables.Sizing.G_dKinameticViscosityMin = SGlobal.clsGlobalVariables.G_dKinameticViscosity;
                            if (SGlobal.clsGlobalVariables.Sizing.G_sFluidId == ((int)SGlobal.clsGlobalVariables.e_FluidNames.Air).ToString())
                            {
                                if (bCalculated)
                                {
                                    SGlobal.clsGlobalVariables.Sizing.G_sRelativeDensityMin = Math.Round(_sizingParameters.rho1, GetNoOfDecimalPoints(_sizingParameters.rho1)).ToString();
                                }
                            }
                        }
                        else if (i == 2)
                        {
                            SetCalculatedValues(ref arrNormalData, bCalculated, i);
                            SGlobal.clsGlobalVariables.Sizing.G_dKinameticViscosityNorm = SGlobal.clsGlobalVariables.G_dKinameticViscosity;
                            if (SGlobal.clsGlobalVariables.Sizing.G_sFluidId == ((int)SGlobal.clsGlobalVariables.e_FluidNames.Air).ToString())
                            {
                                if (bCalculated)
                                {
                                    SGlobal.clsGlobalVariables.Sizing.G_sRelativeDensityNorm = Math.Round(_sizingParameters.rho1, GetNoOfDecimalPoints(_sizingParameters.rho1)).ToString();
                                }
                            }
                        }
                        else if (i == 3)
                        {
                            SetCalculatedValues(ref arrMaxData, bCalculated, i);
                            SGlobal.clsGlobalVariables.Sizing.G_dKinameticViscosityMax = SGlobal.clsGlobalVariables.G_dKinameticViscosity;
                            if (SGlobal.clsGlobalVariables.Sizing.G_sFluidId == ((int)SGlobal.clsGlobalVariables.e_FluidNames.Air).ToString())
                            {
                                if (bCalculated)
                                {
                                    SGlobal.clsGlobalVariables.Sizing.G_sRelativeDensityMax = Math.Round(_sizingParameters.rho1, GetNoOfDecimalPoints(_sizingParameters.rho1)).ToString();
                                }
                            }
                        }
                    }
                    // The three rows are bound together after the loop, so a skipped column
                    // appears as whatever SetCalculatedValues put in its row with bCalculated
                    // false.
                    string[][] strArrSizingData;
                    strArrSizingData = new string[][] { arrMinData, arrNormalData, arrMaxData };

                    BindSizingGrid_ExpertMode(strArrSizingData);

                    // Each column's regime text shows its own label; any non-empty column also
                    // reveals the shared txtFlow and lblFlowrate, so one computed column is enough
                    // to show them.
                    if (SGlobal.clsGlobalVariables.Sizing.G_sLaminarMin != string.Empty)
                    {
                        txtFlow.Visibility = Visibility.Visible;
                        lblFlowrate.Visibility = Visibility.Visible;
                        if (SGlobal.clsGlobalVariables.Sizing.G_sLaminarMin == "Laminar")
                        {
                            txtLaminorMin.Foreground = new SolidColorBrush(Colors.Black);
                        }
                        else
                        {
                            txtLaminorMin.Foreground = new SolidColorBrush(Colors.Black);
                        }
                        txtLaminorMin.Visibility = Visibility.Visible;
                        txtLaminorMin.Text = SGlobal.clsGlobalVariables.Sizing.G_sLaminarMin;
                    }
                    if (SGlobal.clsGlobalVariables.Sizing.G_sLaminarNorm != string.Empty)
                    {
                        txtFlow.Visibility = Visibility.Visible;
                        lblFlowrate.Visibility = Visibility.Visible;
                        if (SGlobal.clsGlobalVariables.Sizing.G_sLaminarNorm == "Laminar")
                        {
                            txtLaminorNormal.Foreground = new SolidColorBrush(Colors.Black);
                        }
                        else
                        {
                            txtLaminorNormal.Foreground = new SolidColorBrush(Colors.Black);
                        }
                        txtLaminorNormal.Visibility = Visibility.Visible;
                        txtLaminorNormal.Text = SGlobal.clsGlobalVariables.Sizing.G_sLaminarNorm;
                    }
                    if (SGlobal.clsGlobalVariables.Sizing.G_sLaminarMax != string.Empty)
                    {
                        txtFlow.Visibility = Visibility.Visible;
                        lblFlowrate.Visibility = Visibility.Visible;
                        if (SGlobal.clsGlobalVariables.Sizing.G_sLaminarMax == "Laminar")
                        {
                            txtLaminorMax.Foreground = new SolidColorBrush(Colors.Black);
                        }
                        else
                        {
                            txtLaminorMax.Foreground = new SolidColorBrush(Colors.Black);
                        }
                        txtLaminorMax.Visibility = Visibility.Visible;
                        txtLaminorMax.Text = SGlobal.clsGlobalVariables.Sizing.G_sLaminarMax;
                    }
                }
            }
            catch (Exception ex)
            {
                // The full exception text, stack trace included, is shown; no partial results are
                // rolled back.
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }

        /// <summary>
        /// This Function will Set all User selected value to one object. This object is passed to Calculation function.
        /// </summary>
        public void SetDataFromUserSelection(int inttxtno)
        {

            // Locals reused by the pipe and valve lookups; each lookup receives them by ref and
            // may change them.
            string sInletPipeSize = "";
            string sOutletPipeSize = "";
            double dInletPipeSize = 0;
            double dOutletPipeSize = 0;
            double dValve = 0;

            SGlobal.clsGlobalVariables.objclsGlobalVariables.ResetMachineCurrentCulture();

            try
            {
                // Fixed defaults for every basic-mode run; nothing below overwrites them.
                _defaultData.defaultMaxSoundLevel = 85;
                _defaultData.defaultPreliminaryFL = 0.9;
                _defaultData.language = SGlobal.clsGlobalVariables.objclsGlobalVariables.G_strEnglish;

                _sizingDataFromUserInput.calculationType = "Cv";
                _sizingDataFromUserInput.valveLine = "";
                _sizingDataFromUserInput.isCalculatePressureDrop = true;
                _sizingDataFromUserInput.isCalculateOutletPressure = false;
                _sizingDataFromUserInput.densityUnit = "MW";
                _sizingDataFromUserInput.calculationTypeID = 1;
                _sizingDataFromUserInput.fluidType = SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType;
                _sizingDataFromUserInput.fluidName = SGlobal.clsGlobalVariables.Sizing.G_sFluidName;
                _sizingDataFromDatabase.fluidID = Convert.ToDouble(SGlobal.clsGlobalVariables.Sizing.G_sFluidId);
                //Get Pressure Unit
                _sizingDataFromUserInput.pressureUnit = arrInletPressure[0, 1];
                _sizingDataFromUserInput.vaporPressureUnit = arrInletPressure[0, 1];
                _sizingDataFromUserInput.temperatureUnit = arrTemperature[0, 1];
                _sizingParameters.QUnit = arrFlowRate[0, 1];
                _sizingParameters.WUnit = arrFlowRate[0, 1];
                _sizingParameters.P1 = Convert.ToDouble(arrInletPressure[0, 0]);

                // P2 is converted into the inlet pressure unit when the units differ, so P1 and P2
                // always share pressureUnit; for example, an outlet of 100 kPa with a bar inlet
                // becomes P2 = 1.
                if (arrOutletPressure[2, 1] != arrInletPressure[0, 1])
                {
                    _sizingParameters.P2 = objUnitconv.ConvertPressure(Convert.ToDouble(arrOutletPressure[2, 0]), arrOutletPressure[2, 1], arrInletPressure[0, 1]);
                }
                else
                {
                    _sizingParameters.P2 = Convert.ToDouble(arrOutletPressure[2, 0]);
                }

                _sizingParameters.Q = Convert.ToDouble(arrFlowRate[0, 0]);
                _sizingParameters.W = Convert.ToDouble(arrFlowRate[0, 0]);
                // A "(Sat)" marker is removed before parsing, so "180(Sat)" gives T1 = 180.
                _sizingParameters.T1 = Convert.ToDouble(arrTemperature[0, 0].Replace("(Sat)", ""));
                if (_sizingDataFromUserInput.fluidType == SGlobal.clsGlobalVariables.e_FluidType.Liquid.ToString() || _sizingDataFromUserInput.fluidType == SGlobal.clsGlobalVariables.e_FluidType.DirectSteam.ToString())
                {
                    // Liquid and direct steam read their flow type from the liquid table; gas and
                    // steam use the gas table below. This value later decides between mass and
                    // volume flow.
                    _sizingDataFromDatabase.flowType = objGetDataFromDatabase.GetFlowType_FromDatabase(arrFlowRate[0, 1], "LIQUIDFLOW");
                    // Only the vapour-pressure unit is compared with the inlet unit; when they
                    // differ, Pv and Pc are each converted from their own unit, and when they
                    // match, blank fields become 0.
                    if (arrVapourPressureOrSpecificHeatRatio[0, 1] != arrInletPressure[0, 1])
                    {
                        _sizingParameters.Pv = ConvertPressure(Convert.ToDouble(arrVapourPressureOrSpecificHeatRatio[0, 0]), arrVapourPressureOrSpecificHeatRatio[0, 1], arrInletPressure[0, 1]);
                        _sizingParameters.Pc = ConvertPressure(Convert.ToDouble(arrcriticalPressureOrMoleculatwt[0, 0]), arrcriticalPressureOrMoleculatwt[0, 1], arrInletPressure[0, 1]);
                    }
                    else
                    {
                        _sizingParameters.Pv = arrVapourPressureOrSpecificHeatRatio[0, 0] == "" ? 0 : Convert.ToDouble(arrVapourPressureOrSpecificHeatRatio[0, 0]);
                        _sizingParameters.Pc = arrcriticalPressureOrMoleculatwt[0, 0] == "" ? 0 : Convert.ToDouble(arrcriticalPressureOrMoleculatwt[0, 0]);
                    }
                    // Density is brought to kg/m3 and then divided by 1000, so 998 kg/m3 gives Gf
                    // = 0.998. Gf must be set first, because the viscosity conversion below takes
                    // it as an argument.
                    _sizingParameters.Gf = objUnitconv.convertDensity(arrDensity[0, 0] == "" ? 0 : Convert.ToDouble(arrDensity[0, 0]), arrDensity[0, 1], "kg/m3");
                    _sizingParameters.Gf = _sizingParameters.Gf / 1000;
                    _sizingParameters.Viscosity = objUnitconv.convertViscosity(arrViscosityOrCompressZ[0, 0] == "" ? 0 : Convert.ToDouble(arrViscosityOrCompressZ[0, 0]), arrViscosityOrCompressZ[0, 1], "Centipoise", _sizingParameters.Gf);
                }
                else if (_sizingDataFromUserInput.fluidType == SGlobal.clsGlobalVariables.e_FluidType.Gas.ToString() || _sizingDataFromUserInput.fluidType == SGlobal.clsGlobalVariables.e_FluidType.Steam.ToString())
                {
                    _sizingDataFromDatabase.flowType = objGetDataFromDatabase.GetFlowType_FromDatabase(arrFlowRate[0, 1], "GASFLOW");
                    // For a gas the shared input arrays hold Mw, k and Z in place of
                    // critical pressure, vapour pressure and viscosity. Blank fields become 0.
                    if (_sizingDataFromUserInput.fluidType == SGlobal.clsGlobalVariables.e_FluidType.Gas.ToString())
                    {
                        // Steam sets only the flow type here; Mw, k, Z and rho1 are filled for Gas
                        // alone.
                        _sizingParameters.Mw = arrcriticalPressureOrMoleculatwt[0, 0] == "" ? 0 : Convert.ToDouble(arrcriticalPressureOrMoleculatwt[0, 0]);
                        _sizingParameters.k = arrVapourPressureOrSpecificHeatRatio[0, 0] == "" ? 0 : Convert.ToDouble(arrVapourPressureOrSpecificHeatRatio[0, 0]);
                        _sizingParameters.Z = arrViscosityOrCompressZ[0, 0] == "" ? 0 : Convert.ToDouble(arrViscosityOrCompressZ[0, 0]);
                        _sizingParameters.rho1 = objUnitconv.convertDensity(arrDensity[0, 0] == "" ? 0 : Convert.ToDouble(arrDensity[0, 0]), arrDensity[0, 1], "kg/m3");
                    }
                }
                // Exactly one of W and Q carries the entered rate: "Mass" puts it in W and zeroes
                // Q, any other flow type puts it in Q and zeroes W. This overrides both values set
                // earlier.
                if (_sizingDataFromDatabase.flowType == "Mass")
                {
                    _sizingParameters.W = Convert.ToDouble(arrFlowRate[0, 0]);
                    _sizingParameters.Q = 0;
                }
                else if (_sizingDataFromDatabase.flowType != "Mass")
                {
                    _sizingParameters.W = 0;
                    _sizingParameters.Q = Convert.ToDouble(arrFlowRate[0, 0]);
                }


                // Pipe sizes come from the two combo boxes when the flag is "1" and from the
                // velocity limit when it is "0"; any other value leaves the pipe fields untouched.
                _sizingDataFromUserInput.velocityUnit = "m/s";
                //Calculate and Assign Pipe size.
                if (SGlobal.clsGlobalVariables.Sizing.G_sIsSelected_VelocityLimitOrPipeSize == "1")
                {
                    //Get pipe OD and thickness
                    dValve = Convert.ToDouble(cboInletPipeSize.SelectedValue);
                    // dValve starts as the combo's selected value and is passed by ref, so the id
                    // stored next is whatever the lookup leaves in it.
                    GetPipeSizeFromDatabase(ref dInletPipeSize, ref sInletPipeSize, ref dValve);

                    objGetDataFromDatabase.GetPipeODWallThickness_FromDatabase(dValve, 1, "in", ref _sizingDataFromUserInput.inletPipeOD, ref _sizingDataFromUserInput.inletPipeWallThickness);
                    _sizingDataFromUserInput.inletPipeSizeId = dValve;

                    dValve = Convert.ToDouble(cboOutletPipeSize.SelectedValue);
                    GetPipeSizeFromDatabase(ref dOutletPipeSize, ref sOutletPipeSize, ref dValve);

                    objGetDataFromDatabase.GetPipeODWallThickness_FromDatabase(dValve, 1, "in", ref _sizingDataFromUserInput.outletPipeOD, ref _sizingDataFromUserInput.outletPipeWallThickness);
                    _sizingDataFromUserInput.outletPipeSizeId = dValve;

                    // The size text from the lookup is reformatted and parsed, and the same number
                    // goes into both the user-input and parameter objects.
                    _sizingDataFromUserInput.inletPipeSize = _sizingParameters.InletPipeID_IN = Convert.ToDouble(ChangeSizeFormate(sInletPipeSize));
                    _sizingDataFromUserInput.outletPipeSize = _sizingParameters.OutletPipeID_IN = Convert.ToDouble(ChangeSizeFormate(sOutletPipeSize));

                    _sizingParameters.InletPipeDia_MM = dInletPipeSize;
                    _sizingParameters.OutletPipeDia_MM = dOutletPipeSize;

                }
                else if (SGlobal.clsGlobalVariables.Sizing.G_sIsSelected_VelocityLimitOrPipeSize == "0")
                {
                    // The inlet diameter is computed from velocity box 1 at inlet pressure P1 and
                    // temperature T1, using flow row 1.
                    DeterminePipeSizeFromVelocityLimit(ref dInletPipeSize, Convert.ToDouble(txtPipeSizeOrVelocity1.Text), 1, _sizingParameters.P1, _sizingDataFromUserInput.pressureUnit, _sizingParameters.T1, _sizingDataFromUserInput.temperatureUnit);

                    // The id and text are reset so that only the computed diameter goes into this
                    // lookup.
                    dValve = 0;
                    sInletPipeSize = "";
                    GetPipeSizeFromDatabase(ref dInletPipeSize, ref sInletPipeSize, ref dValve);

                    objGetDataFromDatabase.GetPipeODWallThickness_FromDatabase(dValve, 1, "in", ref _sizingDataFromUserInput.inletPipeOD, ref _sizingDataFromUserInput.inletPipeWallThickness);
                    _sizingDataFromUserInput.inletPipeSizeId = dValve;

                    if (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.Liquid.ToString() || SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.DirectSteam.ToString())
                    {
                        // Outlet size uses the same velocity box as the inlet, but with P2.
                        DeterminePipeSizeFromVelocityLimit(ref dOutletPipeSize, Convert.ToDouble(txtPipeSizeOrVelocity1.Text), 1, _sizingParameters.P2, _sizingDataFromUserInput.pressureUnit, _sizingParameters.T1, _sizingDataFromUserInput.temperatureUnit);

                        dValve = 0;
                        sOutletPipeSize = "";
                        GetPipeSizeFromDatabase(ref dOutletPipeSize, ref sOutletPipeSize, ref dValve);

                        objGetDataFromDatabase.GetPipeODWallThickness_FromDatabase(dValve, 1, "in", ref _sizingDataFromUserInput.outletPipeOD, ref _sizingDataFromUserInput.outletPipeWallThickness);
                        _sizingDataFromUserInput.valveSizeID = _sizingDataFromUserInput.outletPipeSizeId = dValve;
                    }
                    else if (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.Gas.ToString() || SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.Steam.ToString())
                    {
                        // Gas and steam take the outlet velocity limit from
                        // txtPipeSizeOrVelocity3, not from box 1.
                        DeterminePipeSizeFromVelocityLimit(ref dOutletPipeSize, Convert.ToDouble(txtPipeSizeOrVelocity3.Text), 1, _sizingParameters.P2, _sizingDataFromUserInput.pressureUnit, _sizingParameters.T1, _sizingDataFromUserInput.temperatureUnit);

                        dValve = 0;
                        sOutletPipeSize = "";
                        GetPipeSizeFromDatabase(ref dOutletPipeSize, ref sOutletPipeSize, ref dValve);

                        objGetDataFromDatabase.GetPipeODWallThickness_FromDatabase(dValve, 1, "in", ref _sizingDataFromUserInput.outletPipeOD, ref _sizingDataFromUserInput.outletPipeWallThickness);
                        _sizingDataFromUserInput.valveSizeID = _sizingDataFromUserInput.outletPipeSizeId = dValve;
                    }
                    // These assignments follow both fluid branches, so outlet size text stays
                    // empty and parses as whatever ChangeSizeFormate returns for it when the fluid
                    // type matches neither branch.
                    _sizingDataFromUserInput.inletPipeSize = _sizingParameters.InletPipeID_IN = Convert.ToDouble(ChangeSizeFormate(sInletPipeSize));
                    _sizingDataFromUserInput.outletPipeSize = _sizingParameters.OutletPipeID_IN = Convert.ToDouble(ChangeSizeFormate(sOutletPipeSize));

                    _sizingParameters.InletPipeDia_MM = dInletPipeSize;
                    _sizingParameters.OutletPipeDia_MM = dOutletPipeSize;
                }
                // Both branches set valveSizeID, so this block decides the final valve id over the
                // values set in the pipe-size branches. A valve size of 0 means the valve takes
                // the inlet pipe's size and id.
                if (SGlobal.clsGlobalVariables.ValveFinder.Instance().iValveSize == 0)
                {
                    _sizingDataFromUserInput.valveSize = _sizingDataFromUserInput.inletPipeSize;
                    _sizingDataFromUserInput.valveSizeID = _sizingDataFromUserInput.inletPipeSizeId;
                }
                else
                {
                    // The inlet locals are reused for the valve lookup; this is harmless because
                    // the inlet values were already copied into the shared objects above.
                    dInletPipeSize = SGlobal.clsGlobalVariables.ValveFinder.Instance().iValveSize;
                    sInletPipeSize = string.Empty;
                    dValve = 0;
                    GetPipeSizeFromDatabase(ref dInletPipeSize, ref sInletPipeSize, ref dValve);
                    _sizingDataFromUserInput.valveSize = Convert.ToDouble(ChangeSizeFormate(sInletPipeSize));
                    _sizingDataFromUserInput.valveSizeID = dValve;
                }

                _sizingDataFromUserInput.ServiceCondName = "Basic Mode";

            }
            catch (Exception ex)
            {
                // The exception does not reach the caller, which goes on to calculate with
                // whatever fields were set before the failure.
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }


        /// <summary>
        /// Computes a diameter for the flow in row itxtFlowrateNo (1-based) at the given velocity
        /// limit and writes it to PipeSizemm. If the flow text is empty or an exception occurs,
        /// PipeSizemm keeps the value passed in.
        /// </summary>
        private void DeterminePipeSizeFromVelocityLimit(ref double PipeSizemm, double Velocitylimit, int itxtFlowrateNo, double pressure, string pressureUnit, double temperature, string temperatureUnit)
        {
            try
            {
                if (arrFlowRate[itxtFlowrateNo - 1, 0] != string.Empty && arrFlowRate[itxtFlowrateNo - 1, 0] != null)
                {
                    // Velocitylimit is passed by value, so converting it to metric here does not
                    // affect the caller's number.
                    Velocitylimit = objUnitconv.convertVelocityToMetric(Velocitylimit, cboVelocityOrPipeSizeUOM.SelectedValue.ToString());
                    if (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.Liquid.ToString() || SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.DirectSteam.ToString())
                    {
                        double Density = 0;
                        double flowrate = 0;

                        // A blank density is left at 0 and passed to both flow conversions as it
                        // is.
                        if (arrDensity[itxtFlowrateNo - 1, 0] != null && arrDensity[itxtFlowrateNo - 1, 0] != "")
                        {
                            Density = objUnitconv.convertDensity(Convert.ToDouble(arrDensity[itxtFlowrateNo - 1, 0]), arrDensity[itxtFlowrateNo - 1, 1], "kg/m3");
                        }
                        // The entered flow goes through kg/h to m3/hr, so any entered unit ends up
                        // as a volume rate.
                        flowrate = objUnitconv.convertFlowRateToKgh(Convert.ToDouble(arrFlowRate[itxtFlowrateNo - 1, 0]), arrFlowRate[itxtFlowrateNo - 1, 1], Density);
                        flowrate = objUnitconv.convertFlowRateFromKgh(flowrate, "m3/hr", Density);

                        // Example: 36 m3/hr at 2 m/s gives 18.8 × √18 ≈ 18.8 × 4.243 ≈ 79.8 mm. A
                        // zero velocity with positive flow yields infinity as a double, not an
                        // exception.
                        PipeSizemm = 18.8 * (Math.Sqrt(flowrate / Velocitylimit));
                    }
                    else if (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.Gas.ToString() || SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.Steam.ToString())
                    {
                        double dRho1 = 0;
                        double dQ1 = 0;
                        double dDensity = 0;
                        double dPressureBar = 0;
                        double dTempDegK = 0;
                        double dSpecificVol;
                        if (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.Gas.ToString())
                        {
                            // The row's flow is converted to Nm3/hr through ConvertFlowRate, which
                            // takes the row number rather than a value.
                            dQ1 = ConvertFlowRate(itxtFlowrateNo, "Nm3/hr");
                            dRho1 = dQ1;
                            dPressureBar = ConvertPressure(pressure, pressureUnit, "bar a");
                            dTempDegK = objUnitconv.convertTemperatureToDegK(temperature, temperatureUnit);
                            // Example: 1000 Nm3/hr at 546 K and 2 bar a gives 1000 × 546 / (2 ×
                            // 273) = 1000, and then 18.8 × √(1000 / 20) ≈ 132.9 mm at 20 m/s.
                            dDensity = dRho1 * dTempDegK / (dPressureBar * 273.0);
                            PipeSizemm = 18.8 * (Math.Sqrt(dDensity / Velocitylimit));
                        }
                        else if (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.Steam.ToString())
                        {
                            dTempDegK = objUnitconv.convertTemperatureToDegK(temperature, temperatureUnit);
                            double dPressureMPa = ConvertPressure(pressure, pressureUnit, "MPa a");
                            // VBPT takes MPa a and kelvin, which is why pressure and temperature
                            // are converted first; its arguments are passed by ref.
                            double dSpecificVolM3byKg = SGlobal.clsGlobalVariables.VBPT(ref dPressureMPa, ref dTempDegK);  // pressure should MPa a and temp should be in deg K
                            dSpecificVol = 1 / dSpecificVolM3byKg;
                            dRho1 = ConvertFlowRate(itxtFlowrateNo, "kg/h");
                            // Dividing by the reciprocal multiplies the kg/h flow by VBPT's
                            // result; for example, 500 kg/h with a result of 0.2 gives 100.
                            dDensity = dRho1 / dSpecificVol;
                            PipeSizemm = 18.8 * (Math.Sqrt(dDensity / Velocitylimit));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure leaves PipeSizemm unchanged, and the caller goes on with that value.
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }
        #endregion Calculation Related Methods
    }
}
