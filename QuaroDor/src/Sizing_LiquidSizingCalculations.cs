/*
 * Sizes a liquid control valve. Inputs are converted to bar, kelvin, millimetres, kg/h and m³/h,
 * and valve data is filled from database lookups. From these come the pressure drop, Ff, choked
 * drop, cavitation index, required Cv, velocities, noise and outlet temperature.
 * CalculateSizingParameters runs the steps in a fixed order, and each step reads fields the
 * previous one wrote in the shared structures passed by ref. Cv starts from the plain liquid
 * equation and is then corrected by either a laminar Reynolds search or a piping-factor iteration.
 * Most methods catch their own exceptions, append the message to a global string and report it, so
 * a failure leaves partial results instead of throwing.
 */
#region USING DIRECTIVES

using System;
using SGlobal;
using QuaroDor;
using Microsoft.Office.Interop.Excel;
using Range = Microsoft.Office.Interop.Excel.Range;
using Worksheet = Microsoft.Office.Interop.Excel.Worksheet;
using Workbooks = Microsoft.Office.Interop.Excel.Workbooks;
using System.Reflection;
using Excel = Microsoft.Office.Interop.Excel;
#endregion

namespace QuaroDor
{
    /// <summary>
    /// Besides the caller's structures, this class shares state through the excel field, PreCv and
    /// the SGlobal statics that the Cv method writes (kinematic viscosity and the laminar or
    /// turbulent labels).
    /// </summary>
    public class Sizing_LiquidSizingCalculations
    {
        #region Constants

        /// <summary>
        /// Cv constant for Q in m³/h and pressures in bar, used as Cv = Q / N1 * sqrt(Gf / ΔP). For
        /// example 8.65 m³/h at a 1 bar drop and Gf 1 gives Cv 10.
        /// </summary>
        private const double N1 = 8.65E-01;
        /// <summary>
        /// Enters the Reynolds-number correction as FL²Cv² / (N2·d⁴) with d in mm. It also forms C1
        /// = N2 / (Cv/d²)² in the Fps search.
        /// </summary>
        private double N2 = 2.14 * Math.Pow(10, -3);
        /// <summary>
        /// Leading constant of the Reynolds number computed in
        /// Calculate_LaminarCvWithRaynoldsNumber.
        /// </summary>
        private double N4 = 7.6 * Math.Pow(10, -2);
        private const double N18 = 1.0E+00;
        /// <summary>
        /// Used in C2 = 1 + N32·(Cv/d²)^(2/3) when Cv/d² is 0.016 or less. A ratio of 0.008 gives
        /// C2 of about 6.08.
        /// </summary>
        private double N32 = 1.27 * Math.Pow(10, 2);
        private double N33 = 5.58 * Math.Pow(10, 1);
        private const double Tc = 647.3;
        /// <summary>
        /// Calculate_Ff declares a parameter also named Pc, which hides this constant inside that
        /// method, so Ff uses the caller's argument.
        /// </summary>
        private const double Pc = 221.2;
        private const double Hc = 70.1204;
        private const double Vc = 0.00317;

        #endregion
        #region Declarations

        Sizing_GetDataFromDatabase objGetLiquidDataFromDatabase;
        clsGetObjectsClass objObjectClass;
        clsUnitsConversion objUnitsConversion;
        /// <summary>
        /// Created at field initialisation, so it exists even if the constructor's lookups fail. It
        /// supplies the pressure drop, the Fp coefficients, Fp and FLp, and MinimumNonZero.
        /// </summary>
        Sizing_CommonFunctions objSizingCommon = new Sizing_CommonFunctions();
        private double PreCv;
        #endregion

        #region Constructor
        /// <summary>
        /// Gets the database and unit helpers from a clsGetObjectsClass instance. If that fails,
        /// the error is reported and those fields stay null, so later calls fail inside their own
        /// catch blocks.
        /// </summary>
        public Sizing_LiquidSizingCalculations()
        {
            try
            {
                objObjectClass = new clsGetObjectsClass();
                objGetLiquidDataFromDatabase = objObjectClass.clsGetLiquidDataFromDatabase_Instance();
                objUnitsConversion = objObjectClass.clsUnitsConversion_Instance();
            }
            catch (Exception ex)
            {
                // The message is appended with the method name to a shared string and then passed
                // to clsException.catchErr. Most methods here end with this pattern, so callers
                // must inspect that string rather than expect an exception.
                clsGlobalVariables.objclsGlobalVariables.ExceptionMessage += ex.Message + "  " + "Sizing_LiquidSizingCalculations()";
                clsException.catchErr(ex);
            }
        }
        #endregion

        #region Functions
        /// <summary>
        /// Runs the whole sizing in place on the four structures. The caller fills P1, P2 or
        /// DeltaP, Pv, Pc, T1, Gf, Viscosity, W or Q with their units, and the sizes. Results
        /// include Cv, Kv, FlowStateCondition, velocities, Lp, the warning flags and
        /// T2_StandardUnit.
        /// </summary>
        public void CalculateSizingParameters(ref Sizing_DataStructures.sizingDataFromUserInput _sizingDataFromUserInput,
                                              ref Sizing_DataStructures.sizingDataFromDatabase _sizingDataFromDatabase, 
                                              ref Sizing_DataStructures.sizingParameters _sizingParameters,
                                              ref Sizing_DataStructures.defaultData _defaultData)
        {
            try
            {
                clsGlobalVariables.objclsGlobalVariables.SetMyCulture();
                    // The default cavitation limit applies until SetDataFromDatabase replaces it
                    // with a per-valve limit from the database.
                    _sizingParameters.Kc_Limit = 0.65;
                // The CV, KV and FLOW types complete the pressure set here, in the user's own
                // unit. With isCalculateOutletPressure, P2 = P1 − DeltaP, so 10 − 3 gives 7. A
                // null calculationType throws at ToUpper and is reported by the catch below.
                if (_sizingDataFromUserInput.calculationType.ToUpper() == "CV" || _sizingDataFromUserInput.calculationType.ToUpper() == "KV" || _sizingDataFromUserInput.calculationType.ToUpper() == "FLOW")
                {
                    // When both flags are set, only the drop is computed and P2 is left as given.
                    if (_sizingDataFromUserInput.isCalculatePressureDrop)
                    {
                        _sizingParameters.DeltaP = objSizingCommon.Calculate_DeltaP(_sizingParameters.P1, _sizingParameters.P2);
                    }
                    else if (_sizingDataFromUserInput.isCalculateOutletPressure)
                    {
                        _sizingParameters.P2 = Calculate_P2(_sizingParameters.P1, _sizingParameters.DeltaP);
                    }
                }

                // Order matters: unit conversion must precede the database step, which overwrites
                // several diameters in mm and rebuilds the flow rate from converted W or Q.
                ConvertInputsToSpecificUnits(ref _sizingDataFromUserInput, ref _sizingDataFromDatabase, ref _sizingParameters, ref _defaultData);

                SetDataFromDatabase(ref _sizingDataFromUserInput, ref _sizingDataFromDatabase, ref _sizingParameters, ref _defaultData);

                if (_sizingDataFromUserInput.calculationType.ToUpper() == "CV" || _sizingDataFromUserInput.calculationType.ToUpper() == "KV" || _sizingDataFromUserInput.calculationType.ToUpper() == "FLOW")
                {
                    // The drop in bar is recomputed from the converted absolute pressures, because
                    // the drop computed above is still in the user's pressure unit.
                    _sizingParameters.DeltaP_InStandardUnit = objSizingCommon.Calculate_DeltaP(_sizingParameters.P1_InStandardUnit, _sizingParameters.P2_InStandardUnit);
                }
                // KSummation and Ki are filled by ref from the mm diameters that
                // SetDataFromDatabase just replaced. Calculate_TurbulantCvISA later passes them to
                // Calculate_FpFlp, so this call must stay after the database step.
                objSizingCommon.Calculate_FpCoefficients(_sizingParameters.InletPipeDia_InStandardUnit, _sizingParameters.OutletPipeDia_InStandardUnit,
                                                    _sizingParameters.ValveInletDia_InStandardUnit, _sizingParameters.ValveOutletDia_InStandardUnit,
                                                    ref _sizingParameters.KSummation, ref _sizingParameters.Ki);
                // With an initial calculation or no stored FL, a preliminary default drives
                // DeltaPMax; the Cv step later refetches FL.
                if (_sizingParameters.FL == 0 || _sizingDataFromUserInput.valveLine == "Initial Calculation")
                {
                    _sizingParameters.FL = _defaultData.defaultPreliminaryFL;
                }
                // Ff needs Pv and Pc in one unit. Both are in bar here because the conversion step
                // used the same vapour-pressure unit for both.
                _sizingParameters.Ff = Calculate_Ff(_sizingParameters.Pv_InStandardUnit, _sizingParameters.Pc_InStandardUnit);

                if (_sizingDataFromUserInput.calculationType.ToUpper() == "CV" || _sizingDataFromUserInput.calculationType.ToUpper() == "KV" || _sizingDataFromUserInput.calculationType.ToUpper() == "FLOW")
                {
                    // This DeltaPMax uses the preliminary or stored FL. For CV and KV it is
                    // recomputed inside the Cv method once FL has been looked up.
                    _sizingParameters.DeltaPMax = Calculate_DeltaPMax(_sizingParameters.Ff, _sizingParameters.P1_InStandardUnit, _sizingParameters.Pv_InStandardUnit, _sizingParameters.FL);
                }
                if (_sizingDataFromUserInput.calculationType.ToUpper() == "CV" || _sizingDataFromUserInput.calculationType.ToUpper() == "KV" || _sizingDataFromUserInput.calculationType.ToUpper() == "FLOW")
                {
                    // Kc uses the bar drop recomputed above, so the cavitation test in
                    // Calculate_NoiseAndVelocity compares a dimensionless ratio against Kc_Limit.
                    _sizingParameters.Kc = Calculate_Kc(_sizingParameters.DeltaP_InStandardUnit, _sizingParameters.P1_InStandardUnit, _sizingParameters.Pv_InStandardUnit);
                }

                // Calculate_Cv refetches FL and Fd, computes the Reynolds number, sets IsChoked
                // and FlowStateCondition, and fills Cv, Kv and the velocities.
                if ((_sizingDataFromUserInput.calculationType.ToUpper() == "CV")  || (_sizingDataFromUserInput.calculationType.ToUpper() == "KV"))
                {
					Calculate_Cv(ref _sizingDataFromUserInput, ref _sizingDataFromDatabase, ref _sizingParameters, ref _defaultData);
				}

                // Noise and velocity run for every calculation type, but Cv and flow state come
                // only from the CV/KV branch, so other types use whatever values were already
                // present.
                Calculate_NoiseAndVelocity(ref _sizingDataFromUserInput, ref _sizingDataFromDatabase, ref _sizingParameters, _defaultData);

                // A flow state of 0, the turbulent result, has no database text and shows as
                // empty.
                if (_sizingParameters.FlowStateCondition != 0)
				    _sizingDataFromDatabase.flowState = objGetLiquidDataFromDatabase.GetFlowState_FromDatabase(_sizingParameters.FlowStateCondition, _defaultData.languageID);
                else
                    _sizingDataFromDatabase.flowState = "";

                // Get Temperature.
                double Pressure = objUnitsConversion.convertPressureFromBarA(_sizingParameters.P1_InStandardUnit, "MPa a");
                // The P1 conversion above is overwritten; outlet enthalpy and temperature are both
                // evaluated at P2 in MPa.
                Pressure = objUnitsConversion.convertPressureFromBarA(_sizingParameters.P2_InStandardUnit, "MPa a");

                // The outlet temperature comes from a constant-enthalpy drop: enthalpy at P2 and
                // the inlet temperature, then temperature back at P2 from that enthalpy.
                double OutletHVAPOR = SGlobal.clsGlobalVariables.HBPT(ref Pressure, ref _sizingParameters.Temperature_InStandardUnit);
                // HBPT and TBPH take their arguments by ref, so Pressure and OutletHVAPOR must be
                // variables. The inlet temperature field is passed by ref as well.
                _sizingParameters.T2_StandardUnit = SGlobal.clsGlobalVariables.TBPH(ref Pressure, ref OutletHVAPOR);
            }
            catch (Exception ex)
            {
                clsGlobalVariables.objclsGlobalVariables.ExceptionMessage += ex.Message + "  " + "CalculateSizingParameters()";
                clsException.catchErr(ex);
            }
            return;
        }

        /// <summary>
        /// Returns Cv unchanged when isKv is false. Otherwise it treats the argument as a Kv value
        /// and converts it to Cv with the units helper.
        /// </summary>
        public double GetCvKvValue(bool isKv, double Cv)
        {
            if (!isKv)
            {
                return Cv;
            }
            if (isKv)
            {
                return objUnitsConversion.convertKvToCv(Cv, "CV");
            }
            return Cv;
        }


        /// <summary>
        /// Fills each _InStandardUnit field from the raw inputs: lengths in mm, pressures in bar
        /// absolute, temperature in K, mass flow in kg/h, volume flow in m³/h and velocity in
        /// metric. It also writes Pa copies for the noise step and psia copies, and it forces
        /// valveSizeUnit, which later methods test.
        /// </summary>
        public void ConvertInputsToSpecificUnits(ref Sizing_DataStructures.sizingDataFromUserInput _sizingDataFromUserInput,
                                                  ref Sizing_DataStructures.sizingDataFromDatabase _sizingDataFromDatabase,
                                                  ref Sizing_DataStructures.sizingParameters _sizingParameters,
                                                  ref Sizing_DataStructures.defaultData _defaultData)
        {
            try
            {
                // The valve size unit is forced to inches, so every length below is read as inches
                // and the "mm" branches in SetDataFromDatabase are not taken for this call.
                _sizingDataFromUserInput.valveSizeUnit = "in";
                // With valveSize 0 these mm values are 0. SetDataFromDatabase later replaces
                // ValveSize_InMM and both valve diameters with database sizes, so these values
                // hold only until then.
                _sizingParameters.ValveSize_InMM = objUnitsConversion.convertLengthToMM(_sizingDataFromUserInput.valveSize, _sizingDataFromUserInput.valveSizeUnit);
                //standard value is MM
                _sizingParameters.ValveInletDia_InStandardUnit = objUnitsConversion.convertLengthToMM(_sizingDataFromUserInput.valveSize, _sizingDataFromUserInput.valveSizeUnit);
                // When no valve size is given, the pipe sizes stand in for the valve bore in the
                // inch values.
                _sizingParameters.ValveInletDia_InInch = objUnitsConversion.ConvertLengthToInches(((_sizingDataFromUserInput.valveSize == 0) ? _sizingDataFromUserInput.inletPipeSize : _sizingDataFromUserInput.valveSize), _sizingDataFromUserInput.valveSizeUnit);
                _sizingParameters.ValveOutletDia_InInch = objUnitsConversion.ConvertLengthToInches(((_sizingDataFromUserInput.valveSize == 0) ? _sizingDataFromUserInput.outletPipeSize : _sizingDataFromUserInput.valveSize), _sizingDataFromUserInput.valveSizeUnit);

                // The pipe IDs are converted in place from their current value, so whatever the
                // caller stored is read as being in the forced inch unit.
                _sizingParameters.InletPipeID_IN = objUnitsConversion.ConvertLengthToInches(_sizingParameters.InletPipeID_IN, _sizingDataFromUserInput.valveSizeUnit);
                _sizingParameters.OutletPipeID_IN = objUnitsConversion.ConvertLengthToInches(_sizingParameters.OutletPipeID_IN, _sizingDataFromUserInput.valveSizeUnit);

                _sizingParameters.InletPipeDia_InInch = objUnitsConversion.ConvertLengthToInches(_sizingDataFromUserInput.inletPipeSize, _sizingDataFromUserInput.valveSizeUnit);
                _sizingParameters.OutletPipeDia_InInch = objUnitsConversion.ConvertLengthToInches(_sizingDataFromUserInput.outletPipeSize, _sizingDataFromUserInput.valveSizeUnit);

                // The outlet valve diameter comes from the same valve size as the inlet one.
                _sizingParameters.ValveOutletDia_InStandardUnit = objUnitsConversion.convertLengthToMM(_sizingDataFromUserInput.valveSize, _sizingDataFromUserInput.valveSizeUnit);
                _sizingParameters.InletPipeDia_InStandardUnit = objUnitsConversion.convertLengthToMM(_sizingDataFromUserInput.inletPipeSize, _sizingDataFromUserInput.valveSizeUnit);
                _sizingParameters.OutletPipeDia_InStandardUnit = objUnitsConversion.convertLengthToMM(_sizingDataFromUserInput.outletPipeSize, _sizingDataFromUserInput.valveSizeUnit);
                // OD and wall thickness in mm feed the noise step, which derives the outlet bore
                // in metres from them.
                _sizingParameters.InletPipeOD_InStandardUnit = objUnitsConversion.convertLengthToMM(_sizingDataFromUserInput.inletPipeOD, _sizingDataFromUserInput.valveSizeUnit);
                _sizingParameters.OutletPipeOD_InStandardUnit = objUnitsConversion.convertLengthToMM(_sizingDataFromUserInput.outletPipeOD, _sizingDataFromUserInput.valveSizeUnit);
                _sizingParameters.InletPipeWallThickness_InStandardUnit = objUnitsConversion.convertLengthToMM(_sizingDataFromUserInput.inletPipeWallThickness, _sizingDataFromUserInput.valveSizeUnit);
                _sizingParameters.OutletPipeWallThickness_InStandardUnit = objUnitsConversion.convertLengthToMM(_sizingDataFromUserInput.outletPipeWallThickness, _sizingDataFromUserInput.valveSizeUnit);


                // P1 and P2 use pressureUnit while Pv and Pc use vaporPressureUnit. The two groups
                // may arrive in different units and still meet in bar.
                _sizingParameters.P1_InStandardUnit = objUnitsConversion.convertPressureToBarA(_sizingParameters.P1, _sizingDataFromUserInput.pressureUnit);

                _sizingParameters.P2_InStandardUnit = objUnitsConversion.convertPressureToBarA(_sizingParameters.P2, _sizingDataFromUserInput.pressureUnit);
                _sizingParameters.Pv_InStandardUnit = objUnitsConversion.convertPressureToBarA(_sizingParameters.Pv, _sizingDataFromUserInput.vaporPressureUnit);
                _sizingParameters.Pc_InStandardUnit = objUnitsConversion.convertPressureToBarA(_sizingParameters.Pc, _sizingDataFromUserInput.vaporPressureUnit);

                // T1 becomes kelvin here. The outlet-temperature step at the end of
                // CalculateSizingParameters passes this field to HBPT.
                _sizingParameters.Temperature_InStandardUnit = objUnitsConversion.convertTemperatureToDegK(_sizingParameters.T1, _sizingDataFromUserInput.temperatureUnit);

                // Mass flow is converted to kg/h using density 1000*Gf in kg/m³.
                _sizingParameters.W_InStandardUnit = objUnitsConversion.convertFlowRateToKgh(_sizingParameters.W, _sizingParameters.WUnit, _sizingParameters.Gf * 1000);
               
                // W_InKgh keeps the kg/h value because SetDataFromDatabase may overwrite
                // W_InStandardUnit with a volume flow.
                _sizingParameters.W_InKgh = _sizingParameters.W_InStandardUnit;
                
                // Q in m³/h. A zero Q later makes the mass flow drive the flow rate.
                _sizingParameters.Q_InStandardUnit = objUnitsConversion.convertFlowRatetoM3H(_sizingParameters.Q, _sizingParameters.QUnit);

                // The default maximum velocity is read as being in the user's velocity unit and
                // stored in metric.
                _sizingParameters.MaxVelocity_InStandardUnit = objUnitsConversion.convertVelocityToMetric(_defaultData.defaultMaxLiquidVelocity, _sizingDataFromUserInput.velocityUnit);

                // These Pa values feed Xf, the limited drop and the other noise terms. They are
                // derived from the bar values, not from the raw input.
                _sizingParameters.P1_InPa = objUnitsConversion.convertPressureFromBarA(_sizingParameters.P1_InStandardUnit, "pa a");
                _sizingParameters.P2_InPa = objUnitsConversion.convertPressureFromBarA(_sizingParameters.P2_InStandardUnit, "pa a");
                _sizingParameters.Pv_InPa = objUnitsConversion.convertPressureFromBarA(_sizingParameters.Pv_InStandardUnit, "pa a");
                _sizingParameters.Pc_InPa = objUnitsConversion.convertPressureFromBarA(_sizingParameters.Pc_InStandardUnit, "pa a");

                //velocity in display unit
                _sizingParameters.Velocity_InUserSpecifiedUnit = objUnitsConversion.convertVelocityFromMetric(_sizingParameters.MaxVelocity_InStandardUnit, _sizingDataFromUserInput.velocityUnit);

                // These psia values come straight from the raw P1 and P2 in the user's unit.
                // FlashingVelocity uses P2_Inpsia for the sonic speed.
                _sizingParameters.P1_Inpsia = objUnitsConversion.convertPressure(_sizingParameters.P1, _sizingDataFromUserInput.pressureUnit, "psi a");
                _sizingParameters.P2_Inpsia = objUnitsConversion.convertPressure(_sizingParameters.P2, _sizingDataFromUserInput.pressureUnit, "psi a");

            }
            catch (Exception ex)
            {
                clsGlobalVariables.objclsGlobalVariables.ExceptionMessage += ex.Message + "  " + "ConvertInputsToSpecificUnits()";
                clsException.catchErr(ex);
            }
        }
        /// <summary>
        /// Prepares the lookup-dependent data. It clears whichever flow and pressure the
        /// calculation type is to produce and builds FlowRate_InStandardUnit in m³/h. It replaces
        /// the diameters with database sizes, derives missing pipe IDs, and fetches the sizing data
        /// code, its child IDs, the Kc limit and the velocity limit. It must run after
        /// ConvertInputsToSpecificUnits, whose kg/h and m³/h values it reads.
        /// </summary>
        public void SetDataFromDatabase(    ref Sizing_DataStructures.sizingDataFromUserInput _sizingDataFromUserInput,
                                            ref Sizing_DataStructures.sizingDataFromDatabase _sizingDataFromDatabase,
                                            ref Sizing_DataStructures.sizingParameters _sizingParameters,
                                            ref Sizing_DataStructures.defaultData _defaultData)
        {
            try
            {
                // For CV and KV the flow type decides which quantity is given, and the other is
                // zeroed. With flowType MASS, the Q == 0 test further down therefore takes the
                // mass path. Comparisons are case-insensitive through ToUpper.
                if (_sizingDataFromDatabase.flowType.ToUpper() == "MASS")
                {
                    if (_sizingDataFromUserInput.calculationType.ToUpper() == "CV" || _sizingDataFromUserInput.calculationType.ToUpper() == "KV")
                    {
                        _sizingParameters.Q = 0;
                        _sizingParameters.Q_InStandardUnit = 0;
                        _sizingParameters.QUnit = "";
                    }
                }
                else if (_sizingDataFromDatabase.flowType.ToUpper() == "VOLUME")
                {
                    if (_sizingDataFromUserInput.calculationType.ToUpper() == "CV" || _sizingDataFromUserInput.calculationType.ToUpper() == "KV")
                    {
                        _sizingParameters.W = 0;
                        _sizingParameters.W_InStandardUnit = 0;
                        _sizingParameters.WUnit = "";
                    }
                }

                // For P1 and P2 calculations the unknown pressure is zeroed along with the unused
                // flow. For FLOW both flows are zeroed, but the unit string of the flow type
                // survives; for example WUnit is kept for MASS.
                if (_sizingDataFromDatabase.flowType.ToUpper() == "MASS" && _sizingDataFromUserInput.calculationType.ToUpper() == "P1")
                {
                    _sizingParameters.Q = 0;
                    _sizingParameters.Q_InStandardUnit = 0;
                    _sizingParameters.QUnit = "";
                    _sizingParameters.P1 = 0;
                    _sizingParameters.P1_InStandardUnit = 0;
                }
                else if (_sizingDataFromDatabase.flowType.ToUpper() == "VOLUME" && _sizingDataFromUserInput.calculationType.ToUpper() == "P1")
                {
                    _sizingParameters.W = 0;
                    _sizingParameters.W_InStandardUnit = 0;
                    _sizingParameters.WUnit = "";
                    _sizingParameters.P1 = 0;
                    _sizingParameters.P1_InStandardUnit = 0;
                }
                else if (_sizingDataFromDatabase.flowType.ToUpper() == "MASS" && _sizingDataFromUserInput.calculationType.ToUpper() == "P2")
                {
                    _sizingParameters.Q = 0;
                    _sizingParameters.Q_InStandardUnit = 0;
                    _sizingParameters.QUnit = "";
                    _sizingParameters.P2 = 0;
                    _sizingParameters.P2_InStandardUnit = 0;
                }
                else if (_sizingDataFromDatabase.flowType.ToUpper() == "VOLUME" && _sizingDataFromUserInput.calculationType.ToUpper() == "P2")
                {
                    _sizingParameters.W = 0;
                    _sizingParameters.W_InStandardUnit = 0;
                    _sizingParameters.WUnit = "";
                    _sizingParameters.P2 = 0;
                    _sizingParameters.P2_InStandardUnit = 0;

                }
                else if (_sizingDataFromDatabase.flowType.ToUpper() == "MASS" && _sizingDataFromUserInput.calculationType.ToUpper() == "FLOW")
                {
                    _sizingParameters.W = 0;
                    _sizingParameters.W_InStandardUnit = 0;
                    _sizingParameters.Q = 0;
                    _sizingParameters.Q_InStandardUnit = 0;
                    _sizingParameters.QUnit = "";
                }
                else if (_sizingDataFromDatabase.flowType.ToUpper() == "VOLUME" && _sizingDataFromUserInput.calculationType.ToUpper() == "FLOW")
                {
                    _sizingParameters.Q = 0;
                    _sizingParameters.Q_InStandardUnit = 0;
                    _sizingParameters.W = 0;
                    _sizingParameters.W_InStandardUnit = 0;
                    _sizingParameters.WUnit = "";
                }
                // Q of zero means mass input: the volume flow is derived from kg/h and density.
                // W_InStandardUnit is then overwritten with m³/h, and the mass value is kept in
                // W_InKgh.
                if (_sizingParameters.Q == 0)
                {
                    // For example 36000 kg/h with Gf 1 gives 36 m³/h. This also runs for FLOW,
                    // where both W and Q were just zeroed, so the flow rate becomes 0.
                    _sizingParameters.FlowRate_InStandardUnit = objUnitsConversion.convertFlowRateFromKgh(_sizingParameters.W_InStandardUnit, "m3/h", 1000 * _sizingParameters.Gf);
                    _sizingParameters.W_InKgh = _sizingParameters.W_InStandardUnit;
                    _sizingParameters.W_InStandardUnit = _sizingParameters.FlowRate_InStandardUnit;
                }
                else
                {
                    _sizingParameters.FlowRate_InStandardUnit = _sizingParameters.Q_InStandardUnit;
                }
                // valveSizeUnit was forced to "in" by the conversion step, so on the normal path
                // this branch runs and turns each size into mm through the database's size table.
                if (_sizingDataFromUserInput.valveSizeUnit != "mm")
                {
                    _sizingDataFromDatabase.inletPipeDiameterStandardUnit = objGetLiquidDataFromDatabase.convertValveSizeToMM(_sizingDataFromUserInput.inletPipeSize);
                    _sizingDataFromDatabase.outletPipeDiameterStandardUnit = objGetLiquidDataFromDatabase.convertValveSizeToMM(_sizingDataFromUserInput.outletPipeSize);
                    // The second assignment replaces the first; with no valve size, the valve
                    // diameter follows the outlet pipe.
                    _sizingDataFromDatabase.valveDiameterStandardUnit = objGetLiquidDataFromDatabase.convertValveSizeToMM(_sizingDataFromUserInput.valveSize == 0 ? _sizingDataFromUserInput.inletPipeSize : _sizingDataFromUserInput.valveSize);
                    _sizingDataFromDatabase.valveDiameterStandardUnit = objGetLiquidDataFromDatabase.convertValveSizeToMM(_sizingDataFromUserInput.valveSize == 0 ? _sizingDataFromUserInput.outletPipeSize : _sizingDataFromUserInput.valveSize);
                }
                else
                {
                    // In mm the sizes are used exactly as given.
                    _sizingDataFromDatabase.inletPipeDiameterStandardUnit = _sizingDataFromUserInput.inletPipeSize;
                    _sizingDataFromDatabase.outletPipeDiameterStandardUnit = _sizingDataFromUserInput.outletPipeSize;
                    _sizingDataFromDatabase.valveDiameterStandardUnit = _sizingDataFromUserInput.valveSize == 0 ? _sizingDataFromUserInput.inletPipeSize : _sizingDataFromUserInput.valveSize;
                }

                // These overwrite the mm values from ConvertInputsToSpecificUnits, so
                // Calculate_FpCoefficients and the Reynolds number use the database sizes.
                _sizingParameters.InletPipeDia_InStandardUnit = _sizingDataFromDatabase.inletPipeDiameterStandardUnit;
                _sizingParameters.OutletPipeDia_InStandardUnit = _sizingDataFromDatabase.outletPipeDiameterStandardUnit;
                _sizingParameters.ValveInletDia_InStandardUnit = _sizingDataFromDatabase.valveDiameterStandardUnit;
                _sizingParameters.ValveOutletDia_InStandardUnit = _sizingDataFromDatabase.valveDiameterStandardUnit;
                _sizingParameters.ValveSize_InMM = _sizingDataFromDatabase.valveDiameterStandardUnit;

                // Size IDs for both pipes and the valve, looked up by nominal size and unit.
                _sizingDataFromDatabase.inletPipeDiameterID = objGetLiquidDataFromDatabase.GetValveSizeID_FromDatabase(_sizingDataFromUserInput.inletPipeSize, _sizingDataFromUserInput.valveSizeUnit);
                _sizingDataFromDatabase.outletPipeDiameterID = objGetLiquidDataFromDatabase.GetValveSizeID_FromDatabase(_sizingDataFromUserInput.outletPipeSize, _sizingDataFromUserInput.valveSizeUnit);
                _sizingDataFromDatabase.valveDiameterID = objGetLiquidDataFromDatabase.GetValveSizeID_FromDatabase(_sizingDataFromUserInput.valveSize, _sizingDataFromUserInput.valveSizeUnit);
                // Without a valve size, the valve inlet and outlet IDs keep whatever the structure
                // held. The tests further down use them only when they are nonzero.
                if (_sizingDataFromUserInput.valveSize != 0)
                {
                    _sizingDataFromDatabase.valveInletDiameterID = objGetLiquidDataFromDatabase.GetValveSizeID_FromDatabase(_sizingDataFromUserInput.valveSize, _sizingDataFromUserInput.valveSizeUnit);
                    _sizingDataFromDatabase.valveOutletDiameterID = objGetLiquidDataFromDatabase.GetValveSizeID_FromDatabase(_sizingDataFromUserInput.valveSize, _sizingDataFromUserInput.valveSizeUnit);
                }

                if (_sizingDataFromUserInput.valveSizeUnit != "mm")
                {
                    // ValveSize_InMM is replaced again, from valveSizeID, overriding the value set
                    // a few lines up. The noise step reads it as the valve diameter d.
                    _sizingParameters.ValveSize_InMM = objGetLiquidDataFromDatabase.GetValveSizeFromID_FromDatabase(_sizingDataFromUserInput.valveSizeID, "mm");
                }




                // A zero pipe ID is rebuilt as OD − 2*wall, in inches. For example 4.5 in OD with
                // 0.237 in wall gives 4.026 in.
                if (_sizingParameters.InletPipeID_IN == 0)
                {
                    // In mm mode, OD and wall are converted to inches in place in the user-input
                    // structure, so any later read of these fields sees inches.
                    if (_sizingDataFromUserInput.valveSizeUnit == "mm")
                    {
                        _sizingDataFromUserInput.inletPipeOD = objUnitsConversion.ConvertLengthToInches(_sizingDataFromUserInput.inletPipeOD, "mm");
                        _sizingDataFromUserInput.inletPipeWallThickness = objUnitsConversion.ConvertLengthToInches(_sizingDataFromUserInput.inletPipeWallThickness, "mm");
                    }
                    _sizingParameters.InletPipeID_IN = _sizingDataFromUserInput.inletPipeOD - (2 * _sizingDataFromUserInput.inletPipeWallThickness);
                }

                if (_sizingParameters.OutletPipeID_IN == 0)
                {
                    if (_sizingDataFromUserInput.valveSizeUnit == "mm")
                    {
                        _sizingDataFromUserInput.outletPipeOD = objUnitsConversion.ConvertLengthToInches(_sizingDataFromUserInput.outletPipeOD, "mm");
                        _sizingDataFromUserInput.outletPipeWallThickness = objUnitsConversion.ConvertLengthToInches(_sizingDataFromUserInput.outletPipeWallThickness, "mm");
                    }
                    _sizingParameters.OutletPipeID_IN = _sizingDataFromUserInput.outletPipeOD - (2 * _sizingDataFromUserInput.outletPipeWallThickness);
                }

                // A nonzero valve inlet or outlet ID gives the final valve diameters in mm. These
                // replace the values copied from valveDiameterStandardUnit.
                if (_sizingDataFromDatabase.valveInletDiameterID != 0)
                {
                    _sizingParameters.ValveInletDia_InStandardUnit = objGetLiquidDataFromDatabase.GetValveSizeFromID_FromDatabase(_sizingDataFromDatabase.valveInletDiameterID, "mm");
                }
                if (_sizingDataFromDatabase.valveOutletDiameterID != 0)
                {
                    _sizingParameters.ValveOutletDia_InStandardUnit = objGetLiquidDataFromDatabase.GetValveSizeFromID_FromDatabase(_sizingDataFromDatabase.valveOutletDiameterID, "mm");
                }

                // A blank valve line starts an initial calculation with fixed code 10000, flow
                // direction 1 and no rated Cv.
                if (_sizingDataFromUserInput.valveLine.Trim() == "")
                {
                    _sizingDataFromUserInput.valveLine = "Initial Calculation";
                    _sizingDataFromDatabase.sizingDataCodeID = 10000;
                    _sizingDataFromUserInput.flowDirectionID = 1;

                    _sizingDataFromDatabase.maxRatedCv = 0;
                    
                }
                else
                {
                    // The sizing data code is resolved from the valve line, trim, flow direction,
                    // size, cage, valve type, rating, plug and stroke IDs. The rating class text
                    // is fetched alongside it.
                    _sizingDataFromDatabase.sizingDataCodeID = objGetLiquidDataFromDatabase.GetSizingDataCodeID_FromDatabase(_sizingDataFromUserInput.valveLineID, _sizingDataFromUserInput.trimTypeID,
                                                                                                                    _sizingDataFromUserInput.flowDirectionID, _sizingDataFromUserInput.valveSizeID,
                                                                                                                    _sizingDataFromDatabase.trimCharID, _sizingDataFromDatabase.trimFormID, _sizingDataFromDatabase.trimSizeID, _sizingDataFromDatabase.cageTypeID,
                                                                                                                    _sizingDataFromDatabase.valveTypeId, 
                                                                                                                    _sizingDataFromUserInput.ratingClassID, _sizingDataFromUserInput.plugTypeID, _sizingDataFromUserInput.ratingStandardID, _sizingDataFromUserInput.strokeID);
                    _sizingDataFromDatabase.ratingClass = objGetLiquidDataFromDatabase.GetRatingClass_FromDatabase(_sizingDataFromUserInput.ratingClassID);
                }


                // The code ID fans out by ref into the Cv curve, FL, Fd and Xt data IDs, RW, trim
                // type and Kc limit IDs. The FL and Fd lookups in the Cv and noise methods depend
                // on these.
                objGetLiquidDataFromDatabase.GetSizingDataCodes_FromDatabase(_sizingDataFromDatabase.sizingDataCodeID, ref _sizingDataFromDatabase.cvCurveID,
                                                            ref _sizingDataFromDatabase.FLDataID, ref _sizingDataFromDatabase.FDDataID, ref _sizingDataFromDatabase.XtDataID,
                                                            ref _sizingDataFromDatabase.RW, ref _sizingDataFromDatabase.trimTypeID, ref _sizingDataFromDatabase.KcLimitID);

                // The initial calculation keeps 0.65, the same default CalculateSizingParameters
                // set on entry. Other lines take the limit stored for KcLimitID.
                if (_sizingDataFromUserInput.valveLine == "Initial Calculation" || _sizingDataFromUserInput.valveLine == "")
                {
                    _sizingParameters.Kc_Limit = 0.65;
                    
                }
                else
                {
                    _sizingParameters.Kc_Limit = objGetLiquidDataFromDatabase.GetKcLimit_FromDatabase(_sizingDataFromDatabase.KcLimitID);
                }

                // Only a real valve line fetches a velocity limit. An initial calculation keeps
                // whatever Velocity_Limit the structure already held.
                if (_sizingDataFromUserInput.valveLine != "Initial Calculation")
                {
                    double tempServices = 0;
                    double tempCvRated = 0;
                    // Fluid type 5 maps to service 1 for the velocity-limit lookup. The rated Cv
                    // sent with it is always 0.
                    if (_sizingDataFromUserInput.fluidTypeID == 5) //others
                    {
                        tempServices = 1;
                    }
                    else
                    {
                        tempServices = _sizingDataFromUserInput.fluidTypeID;
                    }
                    _sizingParameters.Velocity_Limit = objGetLiquidDataFromDatabase.GetVelocityLimit_FromDatabase(_sizingDataFromDatabase.ServicesID, _sizingDataFromUserInput.bodyMaterialID, tempCvRated, tempServices);
                }
            }
            catch (Exception ex)
            {
                clsGlobalVariables.objclsGlobalVariables.ExceptionMessage += ex.Message + "  " + "SetDataFromDatabase()";
                clsException.catchErr(ex);
            }
        }
        
        /// <summary>
        /// Returns the Cv from Calculate_LaminarCvWithRaynoldsNumber and then sets
        /// FlowStateCondition from the pressures alone. Any state that method left, including 0
        /// from its turbulent branch or 3 from the piping iteration, is replaced here by 1 or 3.
        /// </summary>
        public double Calculate_UnCorrectedCv(ref Sizing_DataStructures.sizingDataFromUserInput _sizingDataFromUserInput,
                                              ref Sizing_DataStructures.sizingDataFromDatabase _sizingDataFromDatabase,
                                              ref Sizing_DataStructures.sizingParameters _sizingParameters)
        {
            double Cv = 0;
            try
            {
                    Cv = Calculate_LaminarCvWithRaynoldsNumber(ref _sizingDataFromUserInput, ref _sizingDataFromDatabase, ref _sizingParameters);
				// The caller assigns this same value to UnCorrectedCv again.
				_sizingParameters.UnCorrectedCv = Cv;

                // State 1 is the default and is kept for every drop below vapour pressure; only P2
                // < Pv gives state 3. P2 exactly equal to Pv stays 1.
                _sizingParameters.FlowStateCondition = 1; // its not critical - default.
                // For example P2 of 0.5 bar with Pv of 1 bar gives state 3. Both later branches
                // assign 1, the same value as the default.
                if (_sizingParameters.P2_InStandardUnit < _sizingParameters.Pv_InStandardUnit)
                {
                    _sizingParameters.FlowStateCondition = 3;
                }
                else if (_sizingParameters.DeltaP_InStandardUnit > _sizingParameters.DeltaPMax && _sizingParameters.P2_InStandardUnit > _sizingParameters.Pv_InStandardUnit)
                {
                    _sizingParameters.FlowStateCondition = 1;
                }
                else if (_sizingParameters.DeltaP_InStandardUnit <= _sizingParameters.DeltaPMax && _sizingParameters.P2_InStandardUnit > _sizingParameters.Pv_InStandardUnit)
                {
                    _sizingParameters.FlowStateCondition = 1;
                }

                return Cv;

            }
            catch (Exception ex)
            {
                clsGlobalVariables.objclsGlobalVariables.ExceptionMessage += ex.Message + "  " + "Calculate_UnCorrectedCv()";
                clsException.catchErr(ex);
            }
            return Cv;
        }

		/// <summary>
		/// Sets Cv, velocities and Kv for the CV and KV types. Calculate_NoiseAndVelocity later
		/// overwrites InletVelocity and OutletVelocity with its own metric formula, so of the
		/// velocities written here only BodyVelocity is kept.
		/// </summary>
		public void Calculate_Cv(ref Sizing_DataStructures.sizingDataFromUserInput _sizingDataFromUserInput,
												ref Sizing_DataStructures.sizingDataFromDatabase _sizingDataFromDatabase,
												ref Sizing_DataStructures.sizingParameters _sizingParameters,
												ref Sizing_DataStructures.defaultData _defaultData)
		{
			try
			{
				_sizingParameters.UnCorrectedCv = Calculate_UnCorrectedCv(ref _sizingDataFromUserInput, ref _sizingDataFromDatabase, ref _sizingParameters);

				_sizingParameters.Cv = _sizingParameters.UnCorrectedCv;
				_sizingParameters.Cv = _sizingParameters.UnCorrectedCv;

                // W_InKgh is passed as the mass flow, so mass input is used at its kg/h value.
                // Q_InStandardUnit is used only when W_InKgh is not positive.
                Calculate_LiquidVelocities(_sizingParameters.Q_InStandardUnit, _sizingParameters.W_InKgh, _sizingParameters.Gf, _sizingParameters.InletPipeID_IN, _sizingParameters.OutletPipeID_IN, _sizingParameters.SeatRingDia,
                                          ref _sizingParameters.InletVelocity, ref _sizingParameters.BodyVelocity, ref _sizingParameters.OutletVelocity, 
                                        _sizingParameters.P2_InStandardUnit, _sizingDataFromUserInput.velocityUnit, _sizingParameters.ValveInletDia_InInch);

				// Kv is derived from the final Cv by the units helper.
				_sizingParameters.Kv = objUnitsConversion.convertCvToKv(_sizingParameters.Cv, "KV");

				_sizingParameters.Kv = objUnitsConversion.convertCvToKv(_sizingParameters.Cv, "KV");

				
			}
			catch (Exception ex)
			{
				clsGlobalVariables.objclsGlobalVariables.ExceptionMessage += ex.Message + "  " + "Calculate_Cv()";
				clsException.catchErr(ex);
			}
			return;
		}
        
        /// <summary>
        /// Ff falls as Pv approaches Pc: Pv = 0 gives 0.96 and Pv = Pc gives 0.68. Math.Sqrt
        /// returns NaN rather than throwing for a negative ratio, so the catch seldom runs.
        /// </summary>
        public double Calculate_Ff(double Pv, double Pc)
        {
            double Ff = 0;
            try
            {
                // Liquid critical pressure ratio factor Ff = 0.96 − 0.28*sqrt(Pv/Pc). For example
                // Pv/Pc = 0.25 gives 0.96 − 0.14 = 0.82. Pv and Pc must be in the same unit, and a
                // zero Pc makes the ratio infinite or NaN.
                Ff = 0.96 - (0.28 * System.Math.Sqrt(Pv / Pc));

            }
            catch (Exception ex)
            {
                clsGlobalVariables.objclsGlobalVariables.ExceptionMessage += ex.Message + "  " + "Calculate_P2()";
                clsException.catchErr(ex);
            }
            return Ff;
        }
        /// <summary>
        /// P2 comes out in the same unit as the inputs. A drop larger than P1 gives a negative P2.
        /// </summary>
        public double Calculate_P2(double P1, double DeltaP)
        {
            return P1 - DeltaP;
        }
        public double Calculate_DeltaPMax(double Ff, double P1, double Pv, double FL)
        {
            // Largest useful drop before choking, FL² * (P1 − Ff*Pv). For example FL 0.9, P1 10,
            // Ff 0.9, Pv 1 gives 0.81 * 9.1, about 7.37 bar.
            return ((P1 - (Ff * Pv)) * System.Math.Pow(FL, 2));
        }
        public double Calculate_Kc(double DeltaP, double P1, double Pv)
        {
            // Cavitation index ΔP / (P1 − Pv). It is compared against Kc_Limit (0.65 by default)
            // to raise the cavitation warning, and it divides by zero when P1 equals Pv.
            return DeltaP / (P1 - Pv);
        }
        /// <summary>
        /// Returns the largest nonzero argument. For example (0, 3, 7) gives 7 and (0, 0) gives 0.
        /// </summary>
        public double MaximumNonZero(params double[] Values)
        {
            double result = 0;
            try
            {
                // A sentinel below any valid entry; zeros are skipped, so an all-zero or empty
                // input maps back to 0. Negative values larger than the sentinel are still chosen.
                result = -99999999; // some default value less than zero.
                foreach (double value in Values)
                {
                    if (value != 0 && value > result)
                    {
                        result = value;
                    }
                }
                if (result == -99999999)
                    result = 0;
            }
            catch (Exception ex)
            {
                clsGlobalVariables.objclsGlobalVariables.ExceptionMessage += ex.Message + "  " + "MaximumNonZero()";
                clsException.catchErr(ex);
            }
            return result;
        }

        /// <summary>
        /// Returns the required Cv. It first applies the plain liquid equation, choked or not, then
        /// refetches FL and Fd for that Cv and computes the Reynolds number. Below 10000 it
        /// searches upward for a laminar Cv; otherwise it may run the piping-factor iteration.
        /// Diverting and leakage cases return the plain Cv. It writes FL, Fd, DeltaPMax,
        /// DeltaP_InStandardUnit, IsChoked, RaynoldsNumber and FlowStateCondition.
        /// </summary>
        public double Calculate_LaminarCvWithRaynoldsNumber(ref Sizing_DataStructures.sizingDataFromUserInput _sizingDataFromUserInput,
                                                                        ref Sizing_DataStructures.sizingDataFromDatabase _sizingDataFromDatabase,
                                                                        ref Sizing_DataStructures.sizingParameters _sizingParameters)
        {

            // tempFL starts at 0, so the first test below copies the looked-up FL into it.
            double kinViscosity = 0, Cv = 0, Kv = 0, tempFL = 0;

            try
            {
                // Kinematic viscosity in m²/s, taken from viscosity in cP and density 1000*Gf in
                // kg/m³. It is also written to the shared global. For example 1 cP at Gf 1 gives
                // 1e-6.
                kinViscosity = SGlobal.clsGlobalVariables.G_dKinameticViscosity = 0.001 *  _sizingParameters.Viscosity / (1000 * _sizingParameters.Gf);

                // This Kv comes from the Cv already in the structure, so the first FL lookup uses
                // the caller's earlier Cv, not the Cv computed below.
                _sizingParameters.Kv = objUnitsConversion.convertCvToKv(_sizingParameters.Cv, "KV");
                if (_sizingParameters.IsKv)
                {
                    // FL is looked up from the valve line, model, FL data, Cv curve and rated Cv.
                    // With IsKv set, Kv is passed in place of Cv.
                    _sizingParameters.FL = objGetLiquidDataFromDatabase.GetFL_FromDatabase(_sizingDataFromUserInput.valveLine, _sizingDataFromUserInput.valveModelID, _sizingDataFromDatabase.FLDataID, _sizingDataFromDatabase.cvCurveID, _sizingDataFromUserInput.ratedCV, _sizingParameters.Kv);
                }
                else
                {
                    _sizingParameters.FL = objGetLiquidDataFromDatabase.GetFL_FromDatabase(_sizingDataFromUserInput.valveLine, _sizingDataFromUserInput.valveModelID, _sizingDataFromDatabase.FLDataID, _sizingDataFromDatabase.cvCurveID, _sizingDataFromUserInput.ratedCV, _sizingParameters.Cv);
                }
                // A missing FL (zero from the lookup) falls back to 0.9 so that DeltaPMax and the
                // choked Cv do not collapse to zero or divide by zero.
                if (_sizingParameters.FL == 0)
                {
                    _sizingParameters.FL = 0.9;
                }
                if (tempFL == 0)
                {
                    tempFL = _sizingParameters.FL;
                }
                else
                {
                    _sizingParameters.FL = tempFL;
                }
                // DeltaPMax uses tempFL, which is the FL just looked up or its 0.9 fallback. It
                // replaces the preliminary value from CalculateSizingParameters.
                _sizingParameters.DeltaPMax = Calculate_DeltaPMax(_sizingParameters.Ff, _sizingParameters.P1_InStandardUnit, _sizingParameters.Pv_InStandardUnit, tempFL);
                // The drop is recomputed from the bar pressures, so the comparison below does not
                // depend on what the caller left in this field.
                _sizingParameters.DeltaP_InStandardUnit = objSizingCommon.Calculate_DeltaP( _sizingParameters.P1_InStandardUnit, _sizingParameters.P2_InStandardUnit);

                // A drop exactly equal to DeltaPMax counts as choked.
                if (_sizingParameters.DeltaP_InStandardUnit < _sizingParameters.DeltaPMax)
                {
                    _sizingParameters.IsChoked  = false;
                    // Non-choked liquid Cv = Q / N1 * sqrt(Gf / ΔP), with Q in m³/h and ΔP in bar.
                    // For example Q = 10, Gf = 1, ΔP = 1 gives about 11.56. PreCv keeps this value
                    // only on this path.
                    PreCv = Cv = _sizingParameters.FlowRate_InStandardUnit / N1 * Math.Sqrt(_sizingParameters.Gf / _sizingParameters.DeltaP_InStandardUnit);
                }
                else
                {
                    _sizingParameters.IsChoked = true;
                    // Choked liquid Cv uses the largest usable drop, P1 − Ff * Pv, in place of ΔP
                    // and divides by FL. For example Q = 10, FL = 0.9, Gf = 1, P1 − Ff*Pv = 4
                    // gives about 6.42.
                    Cv = _sizingParameters.FlowRate_InStandardUnit / (N1 * _sizingParameters.FL) * Math.Sqrt(_sizingParameters.Gf / (_sizingParameters.P1_InStandardUnit - _sizingParameters.Ff * _sizingParameters.Pv_InStandardUnit));
                }
                // Diverting-flow and leakage calculations stop here with the plain Cv. They skip
                // the FL refetch, the Reynolds number and the laminar labels.
                if (!_sizingParameters.isCalculateFlowforDiverting)
                {
                    if (!_sizingParameters.IsForLeakage)
                    {
                        bool nFlag = true;
                        // An initial calculation has no valve-specific data, so Fd is taken as 1;
                        // a real valve line looks FL and Fd up for the Cv found above.
                        if (_sizingDataFromUserInput.valveLine == "" || _sizingDataFromUserInput.valveLine == "Initial Calculation")
                        {
                            _sizingParameters.Fd = 1;
                            tempFL = _sizingParameters.FL;
                        }
                        else
                        {
                            // For a real valve line, FL and Fd are looked up at the new Cv, or at
                            // its Kv when IsKv is set. Fd also takes the pressure ratio ΔP/P1 and
                            // the cage type; for example 4 bar over 10 bar gives a ratio of 0.4.
                            Kv = objUnitsConversion.convertCvToKv(Cv, "KV");
                            if (_sizingParameters.IsKv)
                            {
                                _sizingParameters.FL = objGetLiquidDataFromDatabase.GetFL_FromDatabase(_sizingDataFromUserInput.valveLine, _sizingDataFromUserInput.valveModelID, _sizingDataFromDatabase.FLDataID, _sizingDataFromDatabase.cvCurveID, _sizingDataFromUserInput.ratedCV, Kv);
                            }
                            else
                            {
                                _sizingParameters.FL = objGetLiquidDataFromDatabase.GetFL_FromDatabase(_sizingDataFromUserInput.valveLine, _sizingDataFromUserInput.valveModelID, _sizingDataFromDatabase.FLDataID, _sizingDataFromDatabase.cvCurveID, _sizingDataFromUserInput.ratedCV, Cv);
                            }
                            if (_sizingParameters.FL == 0)
                            {
                                _sizingParameters.FL = 0.9;
                            }
                            Kv = objUnitsConversion.convertCvToKv(Cv, "KV");
                            if (_sizingParameters.IsKv)
                            {
                                _sizingParameters.Fd = objGetLiquidDataFromDatabase.GetFd_FromDatabase(_sizingDataFromUserInput.valveModelID, _sizingDataFromDatabase.FDDataID, _sizingDataFromDatabase.cvCurveID, Kv, _sizingDataFromUserInput.ratedCV,
                                                        _sizingDataFromUserInput.valveModelID, _sizingParameters.DeltaP_InStandardUnit / _sizingParameters.P1_InStandardUnit, _sizingDataFromDatabase.cageTypeID);
                            }
                            else
                            {
                                _sizingParameters.Fd = objGetLiquidDataFromDatabase.GetFd_FromDatabase(_sizingDataFromUserInput.valveModelID, _sizingDataFromDatabase.FDDataID, _sizingDataFromDatabase.cvCurveID, Cv, _sizingDataFromUserInput.ratedCV,
                                                       _sizingDataFromUserInput.valveModelID, _sizingParameters.DeltaP_InStandardUnit / _sizingParameters.P1_InStandardUnit, _sizingDataFromDatabase.cageTypeID);
                            }
                        }

                        // tempFL was set from the first FL lookup, so this test does not pick up
                        // the FL just refetched. The Reynolds number and Fps below use that first
                        // FL, while DeltaPMax inside the loop uses the refetched one.
                        if (tempFL == 0)
                        {
                            tempFL = _sizingParameters.FL;
                        }
                        // Reynolds number from flow, valve style modifier Fd, kinematic viscosity,
                        // the liquid recovery factor and Cv, with the inlet diameter in the
                        // correction term. A value from 1 up to 9999 takes the laminar branch
                        // below; zero, a negative value or 10000 and above takes the turbulent
                        // branch.
                        _sizingParameters.RaynoldsNumber = N4 * _sizingParameters.Fd * _sizingParameters.FlowRate_InStandardUnit / (kinViscosity * Math.Sqrt(tempFL * Cv)) *
                                                            Math.Pow(((Math.Pow(tempFL, 2)) * (Math.Pow(Cv, 2)) / (N2 * (Math.Pow(_sizingParameters.ValveInletDia_InStandardUnit, 4))) + 1), 0.25);

                        double Fps = 0;
                        // For example a Reynolds number of 5000 enters the laminar search, while
                        // 20000 goes to the turbulent branch.
                        if (_sizingParameters.RaynoldsNumber > 0 && _sizingParameters.RaynoldsNumber < 10000)
                        {
                            // The label goes to a slot chosen by the service condition name. Basic
                            // Mode shares the Min slot, and any other name sets no label.
                            if (_sizingDataFromUserInput.ServiceCondName == "Basic Mode")  SGlobal.clsGlobalVariables.Sizing.G_sLaminarMin = "Laminar";
                            if (_sizingDataFromUserInput.ServiceCondName == "Min")     SGlobal.clsGlobalVariables.Sizing.G_sLaminarMin = "Laminar";
                            if (_sizingDataFromUserInput.ServiceCondName == "Norm")    SGlobal.clsGlobalVariables.Sizing.G_sLaminarNorm = "Laminar";
                            if (_sizingDataFromUserInput.ServiceCondName == "Max")     SGlobal.clsGlobalVariables.Sizing.G_sLaminarMax = "Laminar";

                            // The laminar search starts at 1.3 times the turbulent Cv, so the
                            // first trial is already larger than the plain result. For example a
                            // turbulent Cv of 10 starts the search at 13.
                            Cv = Cv * 1.3;

                            // tcv and dRaynoldsNumber start at 0. The repeat test compares each
                            // pass's Reynolds number with the previous pass.
                            double dRaynoldsNumber = 0, tcv = 0;

                            // Iterative search for Cv: each pass grows Cv by 30 % and recomputes
                            // the Reynolds number and the Reynolds factor Fps. It stops when the
                            // Cv from Fps (tcv) no longer exceeds the trial Cv, or when the
                            // Reynolds number repeats exactly between passes; only those two exits
                            // leave the loop.
                            while (nFlag)
                            {
                                // The Reynolds number is recomputed for the current trial Cv with
                                // the same inputs as the first evaluation above.
                                _sizingParameters.RaynoldsNumber = N4 * _sizingParameters.Fd * _sizingParameters.FlowRate_InStandardUnit / (kinViscosity * Math.Sqrt(tempFL * Cv)) * Math.Pow(((Math.Pow(tempFL, 2)) * (Math.Pow(Cv, 2)) / (N2 * (Math.Pow(_sizingParameters.ValveInletDia_InStandardUnit, 4))) + 1), 0.25);


                                if (dRaynoldsNumber == _sizingParameters.RaynoldsNumber)
                                {
                                    // An unchanged Reynolds number means Cv growth has stopped
                                    // affecting it. This path returns the last tcv rather than the
                                    // trial Cv.
                                    return tcv;
                                }

                                // qt holds the trial Cv, Reyn the current Reynolds number and diam
                                // the valve inlet diameter in mm, for the Fps formulas below.
                                double qt = Cv;
                                double Reyn = _sizingParameters.RaynoldsNumber;
                                double diam = _sizingParameters.ValveInletDia_InStandardUnit;
                                double IdRatio, C1, Co;
                                double InnerTerm;
                                // The ratio Cv / d² picks the form of the C term: above 0.016 it
                                // is N2 / ratio², at or below it is 1 + N32 * ratio^(2/3). In the
                                // first form the ratio is capped at 0.047 when the Reynolds number
                                // is 10 or more.
                                if (qt / Math.Pow(diam, 2) > 0.016)
                                {
                                    if (Reyn >= 10)
                                    {
                                        IdRatio = qt / Math.Pow(diam, 2);
                                        if (IdRatio > 0.047)
                                        {
                                            IdRatio = 0.047;
                                        }
                                        // For example a ratio of 0.02 gives C1 = 0.00214 / 0.0004
                                        // = 5.35. A ratio capped at 0.047 gives about 0.97.
                                        C1 = N2 / Math.Pow((IdRatio), 2);
                                        // InnerTerm uses log10(Re / 10000), so it is below 1
                                        // whenever Re < 10000, which is always true in this
                                        // branch. Fps is the smaller nonzero of this term and Co.
                                        InnerTerm = 1 + 0.33 * Math.Pow(tempFL, 0.5) / Math.Pow(C1, 0.25) * Math.Log10(Reyn / 10000);

                                        // Co is clamped to 1 on the next line, so Fps here never
                                        // exceeds 1.
                                        Co = 0.026 / tempFL * Math.Sqrt(C1 * Reyn);
                                        if (Co > 1)
                                            Co = 1;
                                        Fps = objSizingCommon.MinimumNonZero(Co, InnerTerm);
                                    }
                                    else
                                    {
                                        // Below a Reynolds number of 10 only the laminar form is
                                        // used, without the 0.047 cap. With C1 = 5.35, Re = 5 and
                                        // FL 0.9, Fps = 0.0289 * sqrt(26.75), about 0.149.
                                        if (Reyn < 10)
                                        {
                                            IdRatio = qt / Math.Pow(diam, 2);

                                            C1 = N2 / Math.Pow((IdRatio), 2);

                                            Fps = 0.026 / tempFL * Math.Sqrt(C1 * Reyn);
                                            if (Fps > 1)
                                                Fps = 1;
                                        }
                                    }
                                }
                                else
                                {
                                    if (Reyn >= 10)
                                    {
                                        IdRatio = qt / Math.Pow(diam, 2);
                                        // For example a ratio of 0.008 gives 0.008^(2/3) = 0.04
                                        // and C2 = 1 + 127 * 0.04 = 6.08.
                                        double C2 = 1 + N32 * Math.Pow(IdRatio, 0.6666666);
                                        // With C2 = 6.08, FL 0.9 and Re = 10, InnerTerm = 1 + 0.33
                                        // * 0.949 / 1.570 * (−3), about 0.40. It rises toward 1 as
                                        // Re approaches 10000.
                                        InnerTerm = 1 + 0.33 * Math.Pow(tempFL, 0.5) / Math.Pow(C2, 0.25) * Math.Log10(Reyn / 10000);

                                        Co = 0.026 / tempFL * Math.Sqrt(C2 * Reyn);
                                        if (Co > 1)
                                            Co = 1;
                                        // Fps is the smaller nonzero of the capped Co and
                                        // InnerTerm, as computed by the common helper.
                                        Fps = objSizingCommon.MinimumNonZero(Co, InnerTerm);
                                    }
                                    else
                                    {
                                        if (Reyn < 10)
                                        {
                                            IdRatio = qt / Math.Pow(diam, 2);

                                            double C2 = 1 + N32 * Math.Pow(IdRatio, 0.6666666);

                                            Fps = 0.026 / tempFL * Math.Sqrt(C2 * Reyn);
                                            if (Fps > 1)
                                                Fps = 1;
                                        }
                                    }
                                    // This block repeats the Reynolds-number test just above with
                                    // the same inputs, so Fps ends with the same value it had
                                    // after the first block.
                                    if (Reyn >= 10)
                                    {
                                        IdRatio = qt / Math.Pow(diam, 2);
                                        double C2 = 1 + N32 * Math.Pow(IdRatio, 0.6666666);
                                        InnerTerm = 1 + 0.33 * Math.Pow(tempFL, 0.5) / Math.Pow(C2, 0.25) * Math.Log10(Reyn / 10000);

                                        Co = 0.026 / tempFL * Math.Sqrt(C2 * Reyn);
                                        if (Co > 1)
                                            Co = 1;
                                        Fps = objSizingCommon.MinimumNonZero(Co, InnerTerm);
                                    }
                                    else
                                    {
                                        if (Reyn < 10)
                                        {
                                            IdRatio = qt / Math.Pow(diam, 2);

                                            double C2 = 1 + N32 * Math.Pow(IdRatio, 0.6666666);

                                            Fps = 0.026 / tempFL * Math.Sqrt(C2 * Reyn);
                                            if (Fps > 1)
                                                Fps = 1;
                                        }
                                    }
                                }

                                // DeltaPMax is refreshed on each pass with the current FL but does
                                // not enter tcv.
                                _sizingParameters.DeltaPMax = Calculate_DeltaPMax(_sizingParameters.Ff, _sizingParameters.P1_InStandardUnit, _sizingParameters.Pv_InStandardUnit, _sizingParameters.FL);

                                // Cv as predicted by the current Reynolds factor. Because Fps is
                                // at most 1, tcv is at least the non-choked Cv divided by Fps, and
                                // it shrinks as Cv grows and Fps rises toward 1.
                                tcv = _sizingParameters.FlowRate_InStandardUnit / (N1 * Fps) * Math.Sqrt(_sizingParameters.Gf / _sizingParameters.DeltaP_InStandardUnit);

                                // Convergence: the trial Cv is at least as large as the
                                // Reynolds-corrected requirement, so the trial value is the one
                                // returned, not tcv.
                                if (tcv <= qt)
                                {
                                    nFlag = false;
                                    return qt;
                                }

                                // Each step is a 30 % growth: 13 becomes 16.9, then 21.97, so
                                // convergence is geometric in the number of passes.
                                Cv = Cv + Cv * 0.3;

                                // The Reynolds number of this pass is kept for the repeat test at
                                // the top of the next pass.
                                dRaynoldsNumber = _sizingParameters.RaynoldsNumber;
                            }

                        }
                        else
                        {
                            // Same slot rule as the laminar labels: Basic Mode writes the Min
                            // slot.
                            if (_sizingDataFromUserInput.ServiceCondName == "Basic Mode") SGlobal.clsGlobalVariables.Sizing.G_sLaminarMin = "Turbulent";
                            if (_sizingDataFromUserInput.ServiceCondName == "Min") SGlobal.clsGlobalVariables.Sizing.G_sLaminarMin = "Turbulent";
                            if (_sizingDataFromUserInput.ServiceCondName == "Norm") SGlobal.clsGlobalVariables.Sizing.G_sLaminarNorm = "Turbulent";
                            if (_sizingDataFromUserInput.ServiceCondName == "Max") SGlobal.clsGlobalVariables.Sizing.G_sLaminarMax = "Turbulent";
                            // The piping correction runs only when the valve bore and the inlet
                            // pipe bore differ; with equal bores Fp is 1 and the turbulent Cv
                            // stands as it is.
                            if (_sizingParameters.ValveInletDia_InStandardUnit != _sizingParameters.InletPipeDia_InStandardUnit)
                            {
                                // The plain Cv seeds the piping iteration, and the iteration's
                                // result replaces it. FL, Fp, FLp, KSummation and Ki from the
                                // structure drive that iteration.
                                Cv = Calculate_TurbulantCvISA(ref _sizingDataFromUserInput, ref _sizingDataFromDatabase, ref _sizingParameters, Cv);
                            }
                            // Flow state 0 marks turbulent sizing. The caller then leaves the
                            // flow-state text empty, and no noise case in the switch matches it.
                            _sizingParameters.FlowStateCondition = 0;
                            return Cv;
                        }
                    }
                    else
                    {
                        return Cv;
                    }
                }
                else
                {
                    return Cv;
                }
            }
            catch (Exception ex)
            {
                clsGlobalVariables.objclsGlobalVariables.ExceptionMessage += ex.Message + "  " + "Calculate_LaminarCvWithRaynoldsNumber()";
                clsException.catchErr(ex);
            }
            return Cv;
        }
         
        /// <summary>
        /// Returns Cv corrected for fittings between valve and pipe, with tempCv2 as the current
        /// estimate. Each pass computes Fp and FLp for that estimate, the choked drop with
        /// fittings, the flow state, and a new Cv from the choked or non-choked equation. When
        /// neither Q nor W is positive, both equations return 0, and the ratio test then ends the
        /// loop with 0.
        /// </summary>
        public double Calculate_TurbulantCvISA(ref Sizing_DataStructures.sizingDataFromUserInput _sizingDataFromUserInput,
                                              ref Sizing_DataStructures.sizingDataFromDatabase _sizingDataFromDatabase,
                                              ref Sizing_DataStructures.sizingParameters _sizingParameters,
                                              double tempCv2)
        {
            double Cv = 0;
            bool nFlag = true;
            double DeltaPMax = 0;
            double tempCv = 0;
            try
            {
                // Fixed-point iteration: Fp and FLp depend on Cv, and Cv depends on them. It
                // repeats while the previous Cv is less than 99 % of the new one, meaning Cv is
                // still growing by more than about 1 %.
                while (nFlag)
                {
                    // tempCv is the estimate handed to Calculate_FpFlp for this pass.
                    tempCv = tempCv2;
                    // Fp and FLp are written by ref into the structure, so CvEquation4 and
                    // CvEquation2 read the values for this pass's estimate.
                    objSizingCommon.Calculate_FpFlp(_sizingParameters.ValveInletDia_InStandardUnit, _sizingParameters.KSummation, _sizingParameters.Ki, tempCv, _sizingParameters.FL, ref _sizingParameters.Fp, ref _sizingParameters.FLp);

                    // Choked drop with fittings: (FLp/Fp)² * (P1 − Ff*Pv). For example FLp/Fp =
                    // 0.85 and 10 bar gives 7.225 bar.
                    DeltaPMax = System.Math.Pow((_sizingParameters.FLp / _sizingParameters.Fp), 2) * (_sizingParameters.P1_InStandardUnit - (_sizingParameters.Ff * _sizingParameters.Pv_InStandardUnit));

                    // Flashing (state 3) is set once P2 is below vapour pressure and is not
                    // overwritten by the choked or non-choked branches that follow.
                    if (_sizingParameters.P2_InStandardUnit < _sizingParameters.Pv_InStandardUnit)
                    {
                        _sizingParameters.FlowStateCondition = 3;
                    }
                    // A drop equal to the choked drop takes the choked equation.
                    if (_sizingParameters.DeltaP_InStandardUnit >= DeltaPMax)
                    {
                        if (_sizingParameters.FlowStateCondition != 3)
                        {
                            _sizingParameters.FlowStateCondition = 1;
                        }
                        Cv = CvEquation4(ref _sizingParameters);
                    }
                    else
                    {
                        if (_sizingParameters.FlowStateCondition != 3)
                        {
                            _sizingParameters.FlowStateCondition = 1;
                        }
                        Cv = CvEquation2(ref _sizingParameters);
                    }

                    // For example an estimate of 10 and a new Cv of 10.5 give 0.952, so the loop
                    // continues with 10.5. A new Cv of 10.05 gives 0.995 and is returned. A new Cv
                    // smaller than the estimate gives a ratio above 1 and is returned at once.
                    if (tempCv2 / Cv < 0.99)
                    {
                        tempCv2 = Cv;
                    }
                    else
                    {
                        return Cv;
                    }
                }
            }
            catch (Exception ex)
            {
                clsGlobalVariables.objclsGlobalVariables.ExceptionMessage += ex.Message + "  " + "Calculate_TurbulantCv()";
                clsException.catchErr(ex);
            }
            return Cv;
        }
        /// <summary>
        /// Choked Cv with the piping-corrected FLp, using the drop P1 − Ff*Pv in bar. The W test
        /// reads W_InStandardUnit, which holds m³/h for mass input after SetDataFromDatabase, but
        /// the mass formula itself uses W_InKgh.
        /// </summary>
        private double CvEquation4(ref Sizing_DataStructures.sizingParameters _sizingParameters)
        {
            double Cv = 0;
            try
            {
                if (_sizingParameters.Q_InStandardUnit > 0)
                {
                    // Volume-flow choked Cv with FLp, with Q in m³/h and pressures in bar. When W
                    // is also positive, the mass-flow form below overwrites it.
                    Cv = _sizingParameters.Q_InStandardUnit / (N1 * _sizingParameters.FLp) * Math.Sqrt(_sizingParameters.Gf / (_sizingParameters.P1_InStandardUnit - _sizingParameters.Ff * _sizingParameters.Pv_InStandardUnit)); //Critical
                }
                if (_sizingParameters.W_InStandardUnit > 0)
                {
                    // Mass-flow form: W in kg/h over 27.3 * FLp * sqrt(ΔP * ρ), with ρ = 1000*Gf
                    // in kg/m³. For example W = 10000, FLp = 0.9, ΔP = 4, Gf = 1 gives 10000 /
                    // (27.3*0.9*63.25), about 6.43.
                    Cv = _sizingParameters.W_InKgh / (27.3 * _sizingParameters.FLp) / Math.Sqrt((_sizingParameters.P1_InStandardUnit - _sizingParameters.Ff * _sizingParameters.Pv_InStandardUnit) * _sizingParameters.Gf * 1000);//Critical
                }
            }
            catch (Exception ex)
            {
                clsGlobalVariables.objclsGlobalVariables.ExceptionMessage += ex.Message + "  " + "CalculateCv_Critical()";
                clsException.catchErr(ex);
            }
            return Cv;
        }
        /// <summary>
        /// Non-choked Cv with the piping factor Fp and the actual drop P1 − P2 in bar. As in
        /// CvEquation4, a positive W replaces the volume result.
        /// </summary>
        private double CvEquation2( ref Sizing_DataStructures.sizingParameters _sizingParameters)
        {
            double Cv = 0;
            try
            {
                if (_sizingParameters.Q_InStandardUnit > 0)
                {
                    // For example Q = 10 m³/h, Fp 1, Gf 1 and a 1 bar drop give 10 / 0.865, about
                    // 11.56. P2 equal to P1 gives infinity, since double division does not throw.
                    Cv = _sizingParameters.Q_InStandardUnit / (N1 * _sizingParameters.Fp) * Math.Sqrt(_sizingParameters.Gf / (_sizingParameters.P1_InStandardUnit - _sizingParameters.P2_InStandardUnit));
                }
                if (_sizingParameters.W_InStandardUnit > 0)
                {
                    // Same mass-flow form as the choked case, with Fp and the actual drop P1 − P2
                    // in place of the choked drop.
                    Cv = (_sizingParameters.W_InKgh) / ((27.3 * _sizingParameters.Fp * (Math.Sqrt((_sizingParameters.P1_InStandardUnit - _sizingParameters.P2_InStandardUnit) * _sizingParameters.Gf * 1000))));
                }
            }
            catch (Exception ex)
            {
                clsGlobalVariables.objclsGlobalVariables.ExceptionMessage += ex.Message + "  " + "CalculateCv_Critical()";
                clsException.catchErr(ex);
            }
            return Cv;
        }

        #region Noise & Velocity calculations
        /// <summary>
        /// Adds the label in column A and the value in column B of row iRowIndex, as two clsExcelBE
        /// entries inserted through the excel object. It needs the excel field to be set, and the
        /// empty catch swallows any error, including a null excel.
        /// </summary>
        private void ExportData(int iRowIndex, string Calculation, double CalculatedValue)
        {
            try
            {
                clsExcel.clsExcelBE beData = null;


                beData = new clsExcel.clsExcelBE(iRowIndex, SGlobal.clsGlobalVariables.excelCalArgument1,
                                                Calculation, "A" + iRowIndex, "A" + iRowIndex, "", true, 10);
                excel.InsertData(beData);

                beData = new clsExcel.clsExcelBE(iRowIndex, SGlobal.clsGlobalVariables.excelCalArgument2,
                                                 CalculatedValue.ToString(), "B" + iRowIndex, "B" + iRowIndex, "", true, 10);
                excel.InsertData(beData);


            }
            catch (Exception ex)
            {
                ex.ToString();
            }
        }

        /// <summary>
        /// Set only by Calculate_HydrodynamicNoiseISA_ExcelTest. All ExportData overloads write
        /// through it.
        /// </summary>
        clsExcel.clsExcelBase excel;

        /// <summary>
        /// Runs the same hydrodynamic noise calculation as Calculate_HydrodynamicNoiseISA, but
        /// writes each intermediate value, its formula text and its result to one worksheet row. It
        /// then saves the workbook in the Documents folder under the service condition name and
        /// releases the Excel objects. Row numbers advance with ++excelRowCount, one row per
        /// exported value.
        /// </summary>
        private double Calculate_HydrodynamicNoiseISA_ExcelTest(ref Sizing_DataStructures.sizingDataFromUserInput _sizingDataFromUserInput,
                                                    ref Sizing_DataStructures.sizingDataFromDatabase _sizingDataFromDatabase,
                                                    ref Sizing_DataStructures.sizingParameters _sizingParameters,
                                                    double tempP2, string ServiceConditionName)
        {
            // A new Excel wrapper is created on each call and replaces the previous one in the
            // field.
            excel = new clsExcel.clsExcelBase();
            int excelRowCount = 1;

            // The sheet name takes the service condition name. Excel limits sheet names to 31
            // characters, and a longer name throws here before the try block.
            ExportData(excelRowCount, "Hydrodynamic Noise ISA");

            excel.worksheet.Name = ServiceConditionName + "_Noise Calculations";

            // Fixed model inputs, by their use: rW scales Wm into Wa, c0 and rp enter the
            // transmission loss, cL enters nTurb and LpiInitial, G_dFpname scales the jet diameter
            // Dj, and N34 divides NSTR.
            double Pfluid = 0, Wm=0, Q = 0, M = 0, Do = 0, Di = 0, d = 0, d0 = 0, tp = 0, ringFrequency = 0,
                Xf = 0, deltaPc = 0, Xfz = 0, Dj=0, Uvc=0, Lpe = 0,
                nTurb = 0, nCav = 0, Wa = 0, TLfr = 0 , LpiInitial = 0  , NSTR=0 ,
                fpTurb=0 ,fpCav=0,  rW=0.25, _XFZ=0, c0 = 343, cL = 1498,
                rp = 1.293,
                G_dFpname=0.0046,
                N34=1.17;
            try
            {
                // Fd is refetched at the final Cv, or at its Kv when IsKv is set, with the ΔP/P1
                // ratio in bar. A lookup result of 0 falls back to 1.
                _sizingParameters.Kv = objUnitsConversion.convertCvToKv(_sizingParameters.Cv, "KV");
                if (_sizingParameters.IsKv)
                {
                    _sizingParameters.Fd = objGetLiquidDataFromDatabase.GetFd_FromDatabase(_sizingDataFromUserInput.valveModelID, _sizingDataFromDatabase.FDDataID, _sizingDataFromDatabase.cvCurveID, _sizingParameters.Kv, _sizingDataFromUserInput.ratedCV, _sizingDataFromUserInput.valveModelID,
                                                                _sizingParameters.DeltaP_InStandardUnit / _sizingParameters.P1_InStandardUnit, _sizingDataFromDatabase.cageTypeID);
                }
                else
                {
                    _sizingParameters.Fd = objGetLiquidDataFromDatabase.GetFd_FromDatabase(_sizingDataFromUserInput.valveModelID, _sizingDataFromDatabase.FDDataID, _sizingDataFromDatabase.cvCurveID, _sizingParameters.Cv, _sizingDataFromUserInput.ratedCV, _sizingDataFromUserInput.valveModelID,
                                                                 _sizingParameters.DeltaP_InStandardUnit / _sizingParameters.P1_InStandardUnit, _sizingDataFromDatabase.cageTypeID);
                }
                if (_sizingParameters.Fd == 0)
                {
                    _sizingParameters.Fd = 1;
                }
                
                _sizingParameters.Liq_Fd = _sizingParameters.Fd;

                // M is the mass flow in kg/s. 36000 kg/h gives 10, and 36 m³/h at Gf 1 also gives
                // 36 * 1000 / 3600 = 10.
                if (_sizingParameters.W_InKgh > 0)
                {
                    Q = _sizingParameters.W_InKgh / 3600;
                }
                else
                {
                    Q = (_sizingParameters.Q_InStandardUnit * _sizingParameters.Gf * 1000) / 3600;
                }

                _sizingParameters.Liq_M = M = Q;
                Pfluid = 1000 * _sizingParameters.Gf;
                _sizingParameters.Liq_Pfluid = Pfluid;
                // Outer diameter and bore of the outlet pipe, in metres. For example OD 114.3 mm
                // with a 6.02 mm wall gives Di = 0.10226 m.
                Do = _sizingParameters.OutletPipeOD_InStandardUnit / 1000;
                Di = (_sizingParameters.OutletPipeOD_InStandardUnit - 2 * _sizingParameters.OutletPipeWallThickness_InStandardUnit) / 1000;
                _sizingParameters.Liq_Do = Do;
                _sizingParameters.Liq_Di = Di;

                // A non-positive outlet bore, from missing OD or wall data, returns −1 before any
                // logarithm or division by Di.
                if (Di <= 0)
                {
                    Lpe = -1; 
                    return Lpe;
                }

                // d is the valve size in metres and d0 the seat ring diameter converted from
                // inches. A zero seat ring makes d0 equal d below.
                d = _sizingParameters.ValveSize_InMM / 1000;
                d0 = objUnitsConversion.convertLengthToMM(_sizingParameters.SeatRingDia, "in") / 1000;
                tp = _sizingParameters.OutletPipeWallThickness_InStandardUnit / 1000;
                _sizingParameters.Liq_d = d;
                _sizingParameters.Liq_d0 = d0;
                _sizingParameters.Liq_Di = Di;
                _sizingParameters.Liq_tp = tp;
                // Pipe ring frequency 5000/(π*Di) with Di in metres. For example Di = 0.1 gives
                // about 15915 Hz.
                ringFrequency = 5000 / (Math.PI * Di);
                double DeltaP = _sizingParameters.P1_InPa - _sizingParameters.P2_InPa;

                _sizingParameters.Liq_ringFrequency = ringFrequency;

                _sizingParameters.Liq_DeltaP_InPa = DeltaP;

                if (_sizingParameters.SeatRingDia == 0)
                {
                    d0 = d;
                    _sizingParameters.Liq_d0 = d0;
                }

                // Xf is the drop divided by the drop available to vapour pressure: 0 with no drop,
                // 1 or more at or beyond P2 ≤ Pv.
                Xf = DeltaP / (_sizingParameters.P1_InPa - _sizingParameters.Pv_InPa);

                // Each of these ExportData calls writes the name, the formula text and the value
                // into one row, matching the calculation on the line before it.
                ExportData(++excelRowCount, "Xf", "(DeltaP_InPa) / (P1_InPa - Pv_InPa)", Xf);
                _sizingParameters.Liq_Xf = Xf;

                // The drop used for noise is limited to the choked drop FL²*(P1 − Pv).
                if ((_sizingParameters.P1_InPa - _sizingParameters.P2_InPa) < (Math.Pow(_sizingParameters.FL, 2) * (_sizingParameters.P1_InPa - _sizingParameters.Pv_InPa)))
                {
                    deltaPc = _sizingParameters.P1_InPa - _sizingParameters.P2_InPa;
                }
                else
                {
                    deltaPc = Math.Pow(_sizingParameters.FL, 2) * (_sizingParameters.P1_InPa - _sizingParameters.Pv_InPa);
                }
                ExportData(++excelRowCount, "Delta PC", "Pow(FL, 2) * (P1_InPa - Pv_InPa)", deltaPc);
                _sizingParameters.Liq_deltaPc = deltaPc;

                // Incipient cavitation ratio from Fd, Cv and FL. The next line scales it by (6e5
                // Pa / P1)^0.125; for example P1 = 6e5 Pa leaves it unchanged.
                Xfz = 0.90 / (Math.Sqrt(1 + 3 * _sizingParameters.Fd * Math.Sqrt( (_sizingParameters.Cv/(1.17*_sizingParameters.FL)) )));
                ExportData(++excelRowCount, "Required Cv", "", _sizingParameters.Cv);
                ExportData(++excelRowCount, "Xfz", "0.90 / Sqrt(1 + ((3 * Fd) * Sqrt(Cv / (1.17 * FL))))", Xfz);

                _XFZ = Xfz * Math.Pow(( 6 * Math.Pow(10,5) / _sizingParameters.P1_InPa), 0.125);
                ExportData(++excelRowCount, "Xfzp1", " UncorrectedXFZ * Pow(((6 * Pow(10, 5)) / P1_InPa), 0.125)", _XFZ);
                _sizingParameters.Liq_UncorrectedXFZ = Xfz;
                _sizingParameters.Liq_XFZ = _XFZ;

                // For example Fd 1, Cv 100 and FL 0.9 give 0.0046 * sqrt(90), about 0.0436.
                Dj = G_dFpname * _sizingParameters.Fd * Math.Sqrt(_sizingParameters.Cv * _sizingParameters.FL);
                ExportData(++excelRowCount, "Dj", "N14 * Fd * Sqrt(Cv * FL)", Dj);

                // Vena contracta velocity from the limited drop and density. For example ΔPc = 5e5
                // Pa, ρ = 1000, FL = 0.9 gives sqrt(1000)/0.9, about 35.1 m/s.
                Uvc = 1 / _sizingParameters.FL * Math.Sqrt((2 * deltaPc) / Pfluid);
                ExportData(++excelRowCount, "Uvc", "(1 / FL) * Sqrt((2 * deltaPc) / Pfluid)", Uvc);

                // Mechanical stream power M*Uvc²*FL²/2. For example M = 10, Uvc = 35.1 and FL 0.9
                // give about 4990.
                Wm = M * Math.Pow(Uvc, 2) * Math.Pow(_sizingParameters.FL, 2) /2;
                ExportData(++excelRowCount, "Wm", "M * Pow(Uvc, 2) * Pow(FL, 2) / 2;", Wm);

                // For Uvc = 35.1 this gives 1e-4 * 35.1 / 1498, about 2.34e-6.
                nTurb = 0.0001 * (Uvc / cL);
                ExportData(++excelRowCount, "nTurb", "0.0001 * (Uvc / cL)", nTurb);

                // Cavitation efficiency. It is computed before the branch test; when Xf < XFZ, (Xf
                // − XFZ)^1.5 is NaN, but that value is then used only in the turbulent-free terms
                // of the other branches.
                nCav = (0.32 * nTurb * Math.Sqrt(((_sizingParameters.P1_InPa - _sizingParameters.P2_InPa) / deltaPc) * (1 / _XFZ))
                            * Math.Pow(2.71828182845904, (5 * _XFZ)) 
                            * Math.Pow(((1 - _XFZ) / (1 - Xf)),0.5) 
                            * Math.Pow((Xf / _XFZ),5) 
                            * Math.Pow((Xf - _XFZ),1.5));
                ExportData(++excelRowCount, "nCav", "0.32*nTurb*Sqrt(((P1_InPa-P2_InPa)/deltaPc)*(1/XFZ))*Pow(2.71828182845904,(5*XFZ))*Pow(((1-XFZ)/(1-Xf)),0.5)*Pow((Xf/XFZ),5)*Pow((Xf-XFZ),1.5)", nCav);

                // Three regimes: below XFZ is turbulent only, between XFZ and Xf < 1 is turbulence
                // plus cavitation, and otherwise (flashing) noise is set to 0 and the method
                // returns.
                if ((_sizingParameters.P1_InPa - _sizingParameters.P2_InPa) < (_XFZ * (_sizingParameters.P1_InPa - _sizingParameters.Pv_InPa)))
                {
                    // Turbulent-only branch: the drop is below the incipient cavitation drop _XFZ
                    // * (P1 − Pv).
                    Wa = (nTurb * Wm * rW);
                    ExportData(++excelRowCount, "Wa", "nTurb * Wm * rW", Wa);
                }
                else if (((_sizingParameters.P1_InPa - _sizingParameters.P2_InPa) >= (_XFZ * (_sizingParameters.P1_InPa - _sizingParameters.Pv_InPa))) && (Xf < 1))
                {
                    Wa = ( (nTurb + nCav) * Wm * rW);
                    ExportData(++excelRowCount, "Wa", "(nTurb + nCav) * Wm * rW", Wa);
                } 
                else
                {
                    // This exit writes its row without advancing the row counter and returns from
                    // inside the try block. Neither the save steps nor the final ExportData after
                    // the catch run on this path.
                    Lpe = 0;
					ExportData(excelRowCount, "Noise/Flashing : Not calculated", Lpe);
                    return Lpe;
                }
                // Transmission loss term using air sound speed 343 m/s, air density 1.293 kg/m³
                // and the pipe wall thickness tp.
                TLfr = -10 - (Math.Log10((3.9E+07 * tp) / (c0 * rp * Di)) * 10);
                ExportData(++excelRowCount, "TLfr", "(-10) - (Math.Log10((Cp * Pp * tp) / (Co * Po * Di)) * 10)", TLfr);
                // Internal level in dB from Wa, fluid density, cL and the bore squared. A larger
                // Wa or a smaller Di raises it.
                LpiInitial = Math.Log10((3.2 * Math.Pow(10, 9) * Wa * Pfluid * cL) / Math.Pow(Di, 2)) * 10;
                ExportData(++excelRowCount, "LpiInitial", "Log10((3.2 * Pow(10, 9) * Wa * Pfluid * cL) / Pow(Di, 2)) * 10", LpiInitial);

                // NSTR falls with (P1 − Pv) to the power 0.57 and is divided by d and d0 in
                // metres, so a zero seat ring enters only through the d0 = d fallback above.
                NSTR = ( (0.036 * Math.Pow(_sizingParameters.FL, 2) * _sizingParameters.Cv * Math.Pow(_sizingParameters.Fd,0.75))
                        / (N34 * Math.Pow(_XFZ,1.5) * d * d0)) * Math.Pow((1 / (_sizingParameters.P1_InPa - _sizingParameters.Pv_InPa)),0.57);
                ExportData(++excelRowCount, "NSTR", "((0.036 * Pow(FL, 2) * Cv * Pow(Fd, 0.75))/ (N34 * Pow(XFZ, 1.5) * d * d0))* Pow((1 / (P1_InPa - Pv_InPa)), 0.57)", NSTR);

                // fpTurb is the turbulent peak frequency built from NSTR, Uvc and Dj. fpCav scales
                // it by 6 and by where Xf sits between XFZ and 1.
                fpTurb = NSTR * Uvc / Dj;
                ExportData(++excelRowCount, "fpTurb", "NSTR * Uvc / Dj", fpTurb);
                fpCav = 6 * fpTurb * Math.Pow(((1 - Xf) / (1 - _XFZ)), 2) * Math.Pow((_XFZ / Xf), 2.5);
                ExportData(++excelRowCount, "fpCav", "6 * fpTurb * Pow(((1 - Xf) / (1 - XFZ)), 2) * Pow((XFZ / Xf), 2.5)", fpCav);

                // Ring-frequency correction, -20*log10(fr/fp + (fp/fr)²), which penalises peak
                // frequencies far from the pipe ring frequency.
                double ringFunction = Math.Log10(ringFrequency / fpTurb + Math.Pow(fpTurb / ringFrequency, 2)) * -20;

                double LpiCav = TLfr + ringFunction;

                // The cavitation addition is 10*log10(250 * fpCav^1.5 / fpTurb² * nCav / (nTurb +
                // nCav)). Only the cavitating branch below uses it.
                double LpiTurCav = LpiCav + Math.Log10((250 * (Math.Pow(fpCav, 1.5) / Math.Pow(fpTurb, 2)) * (nCav / (nTurb + nCav))) ) * 10;

                if ((_sizingParameters.P1_InPa - _sizingParameters.P2_InPa) < (_XFZ * (_sizingParameters.P1_InPa - _sizingParameters.Pv_InPa)))
                {
                    // The last term is a distance correction over Di + 2*tp, with the 2 taken in
                    // metres.
                    Lpe = (LpiInitial + LpiCav) - 10 * Math.Log10((Di + 2 * tp + 2) / (Di + 2 * tp));
                    ExportData(++excelRowCount, "LpAe", "LpiInitial + TLTurb - (10 * Log10((Di + (2 * tp) + 2) / (Di + (2 * tp))))", Lpe);
                }
                else if (((_sizingParameters.P1_InPa - _sizingParameters.P2_InPa) >= (_XFZ * (_sizingParameters.P1_InPa - _sizingParameters.Pv_InPa))) && (Xf < 1))
                {
                    Lpe = (LpiInitial + LpiTurCav) - 10 * Math.Log10((Di + 2 * tp + 2) / (Di + 2 * tp));
                    ExportData(++excelRowCount, "LpAe", "LpiInitial + TLCav - (10 * Log10((Di + (2 * tp) + 2) / (Di + (2 * tp))))", Lpe);
                }

                // Noise keeps one decimal, while the returned Lpe is unrounded. The caller stores
                // the return value in Lp.
                _sizingParameters.Noise = System.Math.Round(Lpe, 1);
                ExportData(++excelRowCount, "Predicted Noise Level", "", _sizingParameters.Noise);

                // An existing workbook of the same name in the Documents folder is deleted first
                // so that SaveAs does not stop at an overwrite prompt.
                if (System.IO.File.Exists(System.Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\" + ServiceConditionName + ".xlsx"))
                {
                    System.IO.File.Delete(System.Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\" + ServiceConditionName + ".xlsx");
                }
                // SaveAs writes ServiceConditionName.xlsx in the Documents folder. Close is then
                // called with all of its optional arguments passed as Missing.
                excel.workbook.SaveAs(System.Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\" + ServiceConditionName + ".xlsx");
                excel.workbook.Close(System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value);

                // DoEvents lets pending Windows messages run after the workbook closes and before
                // the Excel objects are released.
                System.Windows.Forms.Application.DoEvents();

                excel.DisposeObjects();
            }
            catch (Exception ex)
            {
                clsGlobalVariables.objclsGlobalVariables.ExceptionMessage += ex.Message + "  " + "Calculate_HydrodynamicNoise()";
                clsException.catchErr(ex);
            }

            // This runs after DisposeObjects or after an exception; the write is inside
            // ExportData's own catch, so any failure there is swallowed.
            ExportData(excelRowCount, "Noise", _sizingParameters.Noise);

            return Lpe;
        }

        /// <summary>
        /// Computes the valve's hydrodynamic noise level in dB from the final Cv, FL, Fd, pressures
        /// in Pa, density and outlet pipe geometry, storing each intermediate in a Liq_ field. It
        /// returns −1 when the outlet bore is not positive. It returns 0 when the drop is at or
        /// beyond the cavitation threshold with Xf of 1 or more. Otherwise it returns the level,
        /// also rounded into Noise. The outlet pressure is read from P2_InPa in the structure.
        /// </summary>
        private double Calculate_HydrodynamicNoiseISA(ref Sizing_DataStructures.sizingDataFromUserInput _sizingDataFromUserInput,
                                                    ref Sizing_DataStructures.sizingDataFromDatabase _sizingDataFromDatabase,
                                                    ref Sizing_DataStructures.sizingParameters _sizingParameters,
                                                    double tempP2)
        {
            double Pfluid = 0, Wm = 0, Q = 0, M = 0, Do = 0, Di = 0, d = 0, d0 = 0, tp = 0, ringFrequency = 0,
                Xf = 0, deltaPc = 0, Xfz = 0, Dj = 0, Uvc = 0, Lpe = 0,
                nTurb = 0, nCav = 0, Wa = 0, TLfr = 0, LpiInitial = 0, NSTR = 0,
                fpTurb = 0, fpCav = 0;
            double rW = 0.25;
            double _XFZ = 0;


            double c0 = 343, cL = 1498, _p = 1.293;
            double G_dFpname = 0.0046,
                N34 = 1.17;
            try
            {
                // As in the spreadsheet variant, Fd comes from the database at the final Cv and
                // falls back to 1.
                _sizingParameters.Kv = objUnitsConversion.convertCvToKv(_sizingParameters.Cv, "KV");
                if (_sizingParameters.IsKv)
                {
                    _sizingParameters.Fd = objGetLiquidDataFromDatabase.GetFd_FromDatabase(_sizingDataFromUserInput.valveModelID, _sizingDataFromDatabase.FDDataID, _sizingDataFromDatabase.cvCurveID, _sizingParameters.Kv, _sizingDataFromUserInput.ratedCV, _sizingDataFromUserInput.valveModelID,
                                                                _sizingParameters.DeltaP_InStandardUnit / _sizingParameters.P1_InStandardUnit, _sizingDataFromDatabase.cageTypeID);
                }
                else
                {
                    _sizingParameters.Fd = objGetLiquidDataFromDatabase.GetFd_FromDatabase(_sizingDataFromUserInput.valveModelID, _sizingDataFromDatabase.FDDataID, _sizingDataFromDatabase.cvCurveID, _sizingParameters.Cv, _sizingDataFromUserInput.ratedCV, _sizingDataFromUserInput.valveModelID,
                                                                 _sizingParameters.DeltaP_InStandardUnit / _sizingParameters.P1_InStandardUnit, _sizingDataFromDatabase.cageTypeID);
                }
                if (_sizingParameters.Fd == 0)
                {
                    _sizingParameters.Fd = 1;
                }

                _sizingParameters.Liq_Fd = _sizingParameters.Fd;

                // Mass flow in kg/s, preferring W_InKgh when it is positive.
                if (_sizingParameters.W_InKgh > 0)
                {
                    Q = _sizingParameters.W_InKgh / 3600;
                }
                else
                {
                    Q = (_sizingParameters.Q_InStandardUnit * _sizingParameters.Gf * 1000) / 3600;
                }

                _sizingParameters.Liq_M = M = Q;
                Pfluid = 1000 * _sizingParameters.Gf;
                _sizingParameters.Liq_Pfluid = Pfluid;
                Do = _sizingParameters.OutletPipeOD_InStandardUnit / 1000;
                Di = (_sizingParameters.OutletPipeOD_InStandardUnit - 2 * _sizingParameters.OutletPipeWallThickness_InStandardUnit) / 1000;
                _sizingParameters.Liq_Do = Do;
                _sizingParameters.Liq_Di = Di;

                // Both early returns leave Noise unchanged, so the caller's Lp becomes −1 or 0
                // while Noise keeps its earlier value.
                if (Di <= 0)
                {
                    Lpe = -1;
                    return Lpe;
                }
                // Valve diameter d and seat diameter d0, in metres. ValveSize_InMM is the size set
                // by SetDataFromDatabase.
                d = _sizingParameters.ValveSize_InMM / 1000;
                d0 = objUnitsConversion.convertLengthToMM(_sizingParameters.SeatRingDia, "in") / 1000;

                tp = _sizingParameters.OutletPipeWallThickness_InStandardUnit / 1000;
                _sizingParameters.Liq_d = d;
                _sizingParameters.Liq_d0 = d0;
                _sizingParameters.Liq_Di = Di;
                _sizingParameters.Liq_tp = tp;
              
                // Ring frequency of the outlet pipe. For Di = 0.1023 m it is about 15560 Hz.
                ringFrequency = 5000 / (Math.PI * Di);
                double DeltaP = _sizingParameters.P1_InPa - _sizingParameters.P2_InPa;

                _sizingParameters.Liq_ringFrequency = ringFrequency;

                _sizingParameters.Liq_DeltaP_InPa = DeltaP;
                
                

                if (_sizingParameters.SeatRingDia == 0)
                {
                    d0 = d;
                    _sizingParameters.Liq_d0 = d0;
                }

                // For example P1 = 10e5 Pa, P2 = 6e5 Pa and Pv = 0.2e5 Pa give Xf = 4e5 / 9.8e5,
                // about 0.41.
                Xf = DeltaP / (_sizingParameters.P1_InPa - _sizingParameters.Pv_InPa);
                
                _sizingParameters.Liq_Xf = Xf;

                // With FL 0.9 the limit is 0.81 * 9.8e5 = 7.94e5 Pa. That is above the 4e5 Pa
                // drop, so deltaPc stays 4e5 Pa.
                if ((_sizingParameters.P1_InPa - _sizingParameters.P2_InPa) < (Math.Pow(_sizingParameters.FL, 2) * (_sizingParameters.P1_InPa - _sizingParameters.Pv_InPa)))
                {
                    deltaPc = _sizingParameters.P1_InPa - _sizingParameters.P2_InPa;
                }
                else
                {
                    deltaPc = Math.Pow(_sizingParameters.FL, 2) * (_sizingParameters.P1_InPa - _sizingParameters.Pv_InPa);
                }
                _sizingParameters.Liq_deltaPc = deltaPc;

                // For Fd 1, Cv 100 and FL 0.9 the inner root is sqrt(100 / 1.053), about 9.75,
                // giving Xfz = 0.9 / sqrt(30.2), about 0.164.
                Xfz = 0.90 / (Math.Sqrt(1 + 3 * _sizingParameters.Fd * Math.Sqrt((_sizingParameters.Cv / (1.17 * _sizingParameters.FL)))));

                // At P1 = 10e5 Pa the factor is 0.6^0.125, about 0.938, so _XFZ is about 0.154. A
                // lower P1 raises it.
                _XFZ = Xfz * Math.Pow((6 * Math.Pow(10, 5) / _sizingParameters.P1_InPa), 0.125);
                _sizingParameters.Liq_UncorrectedXFZ = Xfz;
                _sizingParameters.Liq_XFZ = _XFZ;

                Dj = G_dFpname * _sizingParameters.Fd * Math.Sqrt(_sizingParameters.Cv * _sizingParameters.FL);


                // With deltaPc = 4e5 Pa, density 1000 and FL 0.9, Uvc = sqrt(800) / 0.9, about
                // 31.4 m/s.
                Uvc = 1 / _sizingParameters.FL * Math.Sqrt((2 * deltaPc) / Pfluid);
               
                Wm = M * Math.Pow(Uvc, 2) * Math.Pow(_sizingParameters.FL, 2) / 2;
              
                nTurb = 0.0001 * (Uvc / cL);
               
                    // In the worked case Xf of 0.41 exceeds _XFZ of 0.154, so this is a real
                    // number and the cavitating branch below uses it.
                    nCav = (0.32 * nTurb * Math.Sqrt(((_sizingParameters.P1_InPa - _sizingParameters.P2_InPa) / deltaPc) * (1 / _XFZ))
                                * Math.Pow(2.71828182845904, (5 * _XFZ))
                                * Math.Pow(((1 - _XFZ) / (1 - Xf)), 0.5)
                                * Math.Pow((Xf / _XFZ), 5)
                                * Math.Pow((Xf - _XFZ), 1.5));

                // The worked case has a 4e5 Pa drop against _XFZ * 9.8e5, about 1.51e5 Pa, with Xf
                // below 1, so it takes the turbulence-plus-cavitation branch.
                if ((_sizingParameters.P1_InPa - _sizingParameters.P2_InPa) < (_XFZ * (_sizingParameters.P1_InPa - _sizingParameters.Pv_InPa)))
                {
                    Wa = (nTurb * Wm * rW);
                  
                }
                else if (((_sizingParameters.P1_InPa - _sizingParameters.P2_InPa) >= (_XFZ * (_sizingParameters.P1_InPa - _sizingParameters.Pv_InPa))) && (Xf < 1))
                {
                    Wa = ((nTurb + nCav) * Wm * rW);
                   
                }
                else
                {
                    // Xf of 1 or more above the threshold returns 0 without writing Noise.
                    Lpe = 0;
                    
                    return Lpe;
                }
                // For tp = 6.02 mm and Di = 0.1023 m the log argument is 234780 / 45.4, about
                // 5175, so TLfr is about −47.1 dB.
                TLfr = -10 - (Math.Log10((3.9E+07 * tp) / (c0 * _p * Di)) * 10);

                LpiInitial = Math.Log10((3.2 * Math.Pow(10, 9) * Wa * Pfluid * cL) / Math.Pow(Di, 2)) * 10;

                NSTR = ((0.036 * Math.Pow(_sizingParameters.FL, 2) * _sizingParameters.Cv * Math.Pow(_sizingParameters.Fd, 0.75))
                        / (N34 * Math.Pow(_XFZ, 1.5) * d * d0)) * Math.Pow((1 / (_sizingParameters.P1_InPa - _sizingParameters.Pv_InPa)), 0.57);
               
                fpTurb = NSTR * Uvc / Dj;
               
                fpCav = 6 * fpTurb * Math.Pow(((1 - Xf) / (1 - _XFZ)), 2) * Math.Pow((_XFZ / Xf), 2.5);
              
                // The ring function is −20*log10(fr/fp + (fp/fr)²). A peak frequency equal to the
                // ring frequency gives −20*log10(2), about −6 dB.
                double ringFunction = Math.Log10(ringFrequency / fpTurb + Math.Pow(fpTurb / ringFrequency, 2)) * -20;
                double LpiCav = TLfr + ringFunction;

                double LpiTurCav = LpiCav + Math.Log10((250 * (Math.Pow(fpCav, 1.5) / Math.Pow(fpTurb, 2)) * (nCav / (nTurb + nCav)))) * 10;

                // The final term subtracts 10*log10((Di + 2tp + 2) / (Di + 2tp)). With Di + 2tp =
                // 0.1143 m that is 10*log10(18.5), about 12.7 dB.
                if ((_sizingParameters.P1_InPa - _sizingParameters.P2_InPa) < (_XFZ * (_sizingParameters.P1_InPa - _sizingParameters.Pv_InPa)))
                {
                    Lpe = (LpiInitial + LpiCav) - 10 * Math.Log10((Di + 2 * tp + 2) / (Di + 2 * tp));
                }
                else if (((_sizingParameters.P1_InPa - _sizingParameters.P2_InPa) >= (_XFZ * (_sizingParameters.P1_InPa - _sizingParameters.Pv_InPa))) && (Xf < 1))
                {
                    Lpe = (LpiInitial + LpiTurCav) - 10 * Math.Log10((Di + 2 * tp + 2) / (Di + 2 * tp));
                }

                // Rounded to one decimal into Noise; the unrounded Lpe is what the method returns.
                _sizingParameters.Noise = System.Math.Round(Lpe, 1);
                
            }
            catch (Exception ex)
            {
                clsGlobalVariables.objclsGlobalVariables.ExceptionMessage += ex.Message + "  " + "Calculate_HydrodynamicNoise()";
                clsException.catchErr(ex);
            }


            return Lpe;
        }
        
        #endregion
        /// <summary>
        /// Returns inlet, body and outlet velocities through ref parameters. They are computed in
        /// ft/s from flow in US gallons per minute and diameters in inches, then converted when the
        /// unit is m/s. Mass flow W in kg/h takes precedence over Q in m³/h. With neither one
        /// positive, flowRate stays 0 and the velocities are 0 for nonzero bores.
        /// </summary>
        public void Calculate_LiquidVelocities(double Q, double W, double Gf, double InletPipeID_IN, double OutletPipeID_IN, double SeatRingDia,
                                                ref double InletVelocity, ref double BodyVelocity, ref double OutletVelocity, double P2, string velocityUnit, double ValveInletDia_InInch)
        {
            double flowRate = 0;
            try
            {
                if (W > 0)
                {
                    flowRate = objUnitsConversion.convertFlowRateFromKgh(W, "gpm", Gf * 1000);
                }
                else if (Q > 0)
                {
                    flowRate = objUnitsConversion.convertFlowRateFromM3H(Q, "gpm");
                    
                }
				// 0.4085 * gpm / ID² in inches gives ft/s. For example 100 gpm in a 2 in ID gives
				// 10.2 ft/s. A zero pipe ID divides by zero.
				InletVelocity = ((0.4085) * flowRate) / (Math.Pow(InletPipeID_IN, 2));
				// A zero valve diameter makes the body velocity equal to the inlet pipe velocity.
				if (ValveInletDia_InInch == 0)
				{
					BodyVelocity = InletVelocity;
				}
				else
				{
					BodyVelocity = ((0.4085) * flowRate) / (Math.Pow(ValveInletDia_InInch, 2));
				}
                OutletVelocity = ((0.4085) * flowRate) / (Math.Pow(OutletPipeID_IN, 2));


                // Only "m/s" is converted; any other unit string leaves the values in ft/s.
                if (velocityUnit == "m/s")
                {
                    InletVelocity = objUnitsConversion.convertVelocityToMetric(InletVelocity, "ft/s");
					BodyVelocity = objUnitsConversion.convertVelocityToMetric(BodyVelocity, "ft/s");
                    OutletVelocity = objUnitsConversion.convertVelocityToMetric(OutletVelocity, "ft/s");
                }
            }
            catch (Exception ex)
            {
                clsGlobalVariables.objclsGlobalVariables.ExceptionMessage += ex.Message + "  " + "Calculate_LiquidVelocities()";
                clsException.catchErr(ex);
            }
        }
        /// <summary>
        /// Metric variant: velocities in m/s from flow in m³/h and bores in mm, converted to ft/s
        /// only when velocityUnit is "ft/s". Mass flow W in kg/h is turned into volume with density
        /// 1000*Gf and takes precedence over Q. A zero bore gives infinity or NaN rather than an
        /// exception.
        /// </summary>
        public void Calculate_LiquidVelocities_New(double Q, double W, double Gf, double InletPipeSize_MM, double OutletPipeSize_MM,
                                                            ref double InletVelocity, ref double OutletVelocity, string velocityUnit)
        {
            double flowRate = 0;
            try
            {

                if (W > 0)
                {
                    flowRate = objUnitsConversion.convertFlowRateFromKgh(W, "m3/hr", Gf * 1000);
                }
                else if (Q > 0)
                {
                    flowRate = Q;
                }
                // 354 * m³/h / d² in mm gives m/s. For example 10 m³/h in a 50 mm bore gives 1.416
                // m/s.
                InletVelocity = ((354f) * flowRate) / (Math.Pow(InletPipeSize_MM, 2));
                OutletVelocity = ((354f) * flowRate) / (Math.Pow(OutletPipeSize_MM, 2));


                if (velocityUnit == "ft/s")
                {
                    InletVelocity = objUnitsConversion.convertVelocityFromMetric(InletVelocity, "ft/s");
                    OutletVelocity = objUnitsConversion.convertVelocityFromMetric(OutletVelocity, "ft/s");
                }
            }
            catch (Exception ex)
            {
                clsGlobalVariables.objclsGlobalVariables.ExceptionMessage += ex.Message + "  " + "Calculate_LiquidVelocities()";
                clsException.catchErr(ex);
            }
        }

        /// <summary>
        /// Finishes the results. It sets metric inlet and outlet velocities, the noise level for
        /// the listed flow states, and port A values for diverting valve type 112. It then finds
        /// the highest velocity and sets the velocity, cavitation and sound warnings. The three
        /// warning flags are only set to true here, so a cleared flag must come from the caller's
        /// structure.
        /// </summary>
        private void Calculate_NoiseAndVelocity(ref Sizing_DataStructures.sizingDataFromUserInput _sizingDataFromUserInput,
                                                ref Sizing_DataStructures.sizingDataFromDatabase _sizingDataFromDatabase,
                                                ref Sizing_DataStructures.sizingParameters _sizingParameters,
                                                Sizing_DataStructures.defaultData _defaultData)
        {
            try
            {

                // This replaces any InletVelocity and OutletVelocity from Calculate_Cv;
                // BodyVelocity is not written here.
                Calculate_LiquidVelocities_New(_sizingParameters.Q_InStandardUnit, _sizingParameters.W_InKgh, _sizingParameters.Gf,
                                                _sizingParameters.InletPipeDia_MM, _sizingParameters.OutletPipeDia_MM,
                                               ref _sizingParameters.InletVelocity,ref _sizingParameters.OutletVelocity, 
                                               _sizingDataFromUserInput.velocityUnit);

                // Flow state 0, the turbulent result, matches no case, so Lp keeps its previous
                // value.
                switch (_sizingParameters.FlowStateCondition)
                {
                    // Every listed state runs the same noise method with the same arguments.
                    case (int)clsGlobalVariables.FlowStateCondition.NotCritical:
                        _sizingParameters.Lp = Calculate_HydrodynamicNoiseISA(ref _sizingDataFromUserInput, ref _sizingDataFromDatabase, ref _sizingParameters, _sizingParameters.P2_InPa);
                        break;
                    case (int)clsGlobalVariables.FlowStateCondition.Flowing_Critical:
                        _sizingParameters.Lp = Calculate_HydrodynamicNoiseISA(ref _sizingDataFromUserInput, ref _sizingDataFromDatabase, ref _sizingParameters, _sizingParameters.P2_InPa);
                        break;
                    case (int)clsGlobalVariables.FlowStateCondition.RaynoldsDecreased100:
                        _sizingParameters.Lp = Calculate_HydrodynamicNoiseISA(ref _sizingDataFromUserInput, ref _sizingDataFromDatabase, ref _sizingParameters, _sizingParameters.P2_InPa);
                        break;
                    case (int)clsGlobalVariables.FlowStateCondition.Resize:
                        _sizingParameters.Lp = Calculate_HydrodynamicNoiseISA(ref _sizingDataFromUserInput, ref _sizingDataFromDatabase, ref _sizingParameters, _sizingParameters.P2_InPa);
                        break;
                    case (int)clsGlobalVariables.FlowStateCondition.Interpolated:
                        _sizingParameters.Lp = Calculate_HydrodynamicNoiseISA(ref _sizingDataFromUserInput, ref _sizingDataFromDatabase, ref _sizingParameters, _sizingParameters.P2_InPa);
                        break;
                }

                // For valve type 112 in diverting mode, the port A velocities replace inlet and
                // body; outlet values take the larger of the two.
                if (_sizingParameters.isCalculateFlowforDiverting && _sizingDataFromDatabase.valveTypeId == 112)
                {
                    _sizingParameters.InletVelocity = _sizingParameters.InletVelocity_PortA;
                    _sizingParameters.BodyVelocity = _sizingParameters.BodyVelocity_PortA;
                    _sizingParameters.InletMach = _sizingParameters.InletMach_PortA;
                    _sizingParameters.BodyMach = _sizingParameters.BodyMach_PortA;

                    // A port A outlet value replaces the computed one only when it is positive and
                    // larger.
                    if (_sizingParameters.OutletVelocity_PortA > 0 && _sizingParameters.OutletVelocity_PortA > _sizingParameters.OutletVelocity)
                    {
                        _sizingParameters.OutletVelocity = _sizingParameters.OutletVelocity_PortA;
                    }

                    if (_sizingParameters.OutletMach_PortA > 0 && _sizingParameters.OutletMach_PortA > _sizingParameters.OutletMach)
                    {
                        _sizingParameters.OutletMach = _sizingParameters.OutletMach_PortA;
                    }
                }

                // Highest of the inlet, body and outlet velocities. For example 2.1, 3.4 and 2.8
                // give 3.4.
                _sizingParameters.HighestVelocity = _sizingParameters.InletVelocity;
                if (_sizingParameters.InletVelocity < _sizingParameters.BodyVelocity)
                {
                    _sizingParameters.HighestVelocity = _sizingParameters.BodyVelocity;
                }
                if (_sizingParameters.HighestVelocity < _sizingParameters.OutletVelocity)
                {
                    _sizingParameters.HighestVelocity = _sizingParameters.OutletVelocity;
                }
                objUnitsConversion.convertPressureFromBarA(_sizingParameters.DeltaP_InStandardUnit, "psia");
                // The limit is converted from ft/s on every call, so repeated calls with the same
                // structure convert it again.
                if (_sizingDataFromUserInput.velocityUnit == "m/s")
                {
                    _sizingParameters.Velocity_Limit = objUnitsConversion.convertVelocityToMetric(_sizingParameters.Velocity_Limit, "ft/s");
                }
                // The velocity is rounded to one decimal before the comparison, and a zero limit
                // means no check.
                if (Math.Round(_sizingParameters.HighestVelocity, 1) > _sizingParameters.Velocity_Limit && _sizingParameters.Velocity_Limit > 0)
                {
                    _sizingParameters.IsVelocityExceed = true;
                }

                // For example a 4 bar drop with P1 of 10 and Pv of 1 gives Kc 0.444, below 0.65. A
                // 7 bar drop gives 0.778 and sets the cavitation flag. A zero limit disables the
                // check.
                if (_sizingParameters.Kc_Limit > 0 && _sizingParameters.Kc > _sizingParameters.Kc_Limit) //Warn as exceeds Cavitation value
                {
                    _sizingParameters.IsCavitation = true;
                }

                if (_sizingParameters.isCalculateFlowforDiverting && _sizingDataFromDatabase.valveTypeId == 112)
                {
                    // The port A sound level replaces Lp only when it is positive and higher.
                    if (_sizingParameters.SPL_PortA > 0 && _sizingParameters.SPL_PortA > _sizingParameters.Lp)
                    {
                        _sizingParameters.Lp = _sizingParameters.SPL_PortA;
                    }
                }
                // The sound level is rounded to whole dB before the comparison, and a zero maximum
                // disables the check.
                if (System.Math.Round(_sizingParameters.Lp, 0) > _defaultData.defaultMaxSoundLevel && _defaultData.defaultMaxSoundLevel > 0)
                {
                    _sizingParameters.IsSoundExceed = true;
                }

            }
            catch (Exception ex)
            {
                clsGlobalVariables.objclsGlobalVariables.ExceptionMessage += ex.Message + "  " + "Calculate_NoiseAndVelocity()";
                clsException.catchErr(ex);
            }
        }
        #region Notes
        /// <summary>
        /// Computes a two-phase outlet velocity and Mach number from the SGlobal property
        /// functions, at outlet pressure and inlet temperature. When the Mach number passes 0.9 and
        /// IsBackPressure is false, it searches for a back pressure. If one is found, it reruns
        /// CalculateSizingParameters with P2 set to that pressure and IsBackPressure set.
        /// </summary>
        private void FlashingVelocity(ref Sizing_DataStructures.sizingDataFromUserInput _sizingDataFromUserInput,
                                                ref Sizing_DataStructures.sizingDataFromDatabase _sizingDataFromDatabase,
                                                ref Sizing_DataStructures.sizingParameters _sizingParameters,
                                                ref Sizing_DataStructures.defaultData _defaultData, double FlowRate)
        {
            // Working copies of the outlet pressure in bar, the inlet temperature, the flow rate
            // argument and the outlet pipe bore in inches.
            double tempP2 = _sizingParameters.P2_InStandardUnit;
            double tempTemp = _sizingParameters.Temperature_InStandardUnit;
            double pAir = FlowRate;
            double BDIn = _sizingParameters.OutletPipeID_IN;

            double Z1_hf = 0;
            double Z1_hg = 0;
            double Z2_hg = 0;
            double Z2_spVf = 0;
            double Z1_Quality = 0;
            double mach_act = 0;
            double _CptPressureV = 0;
            double _CptPressureB = 0;
            try
            {
                double d1 = tempTemp;
                double p1 = objUnitsConversion.convertPressureFromBarA(tempP2, "MPa a");
                SGlobal.clsGlobalVariables.TBP(ref p1);

                // H1BT_val keeps the unscaled H1BT result for the XBPH call below, while Z1_hf
                // holds it multiplied by 0.429923.
                Z1_hf = SGlobal.clsGlobalVariables.H1BT(ref d1) ;
                double H1BT_val = Z1_hf;
                Z1_hf = Z1_hf * 0.429923;

                Z1_hg = SGlobal.clsGlobalVariables.H1BP( ref p1 ) ;
                Z1_hg = Z1_hg * 0.429923;

                Z2_hg = SGlobal.clsGlobalVariables.H2BP( ref p1) ;
                double H2BT_val = Z2_hg;
                Z2_hg = Z2_hg * 0.429923;

                // Z1_Quality is the XBPH result at outlet pressure for the H1BT value. It
                // multiplies the mass flow to give qom.
                Z1_Quality = SGlobal.clsGlobalVariables.XBPH( ref p1 , ref H1BT_val) ;
                Z2_spVf = SGlobal.clsGlobalVariables.V2BP ( ref p1 );
                Console.Write(" vf2 " + Z2_spVf.ToString());
                                

                double qo = 0;
                // FlowRate is converted to lb/h with a density of 1000.
                qo = objUnitsConversion.convertFlowRateFromKgh(pAir, "lb/h", 1000);
                
                double qom = qo * Z1_Quality;

                // The V2BP specific volume is converted to ft³/lb to match lb/h in the velocity
                // formula.
                double newSpVapor = objUnitsConversion.convertSpecVolFromMetric(Z2_spVf, "ft3/lb");
                                
                //Not back pressure case
                if( _sizingParameters.IsBackPressure == false )
                {
                    // Two-phase outlet velocity from vapour mass flow in lb/h, specific volume in
                    // ft³/lb and bore in inches, giving ft/s.
                    _sizingParameters.OutletVelocity = (9.6 / Math.PI) * ((qom * newSpVapor) / Math.Pow(BDIn, 2)) / 60;
                }//Back pressure 
                else
                {
                    _sizingParameters.OutletVelocity = _sizingParameters.VSonic * 0.9;
                }
                // The sonic speed is updated after the back-pressure branch read it, so that
                // branch uses the value from the previous call.
                _sizingParameters.VSonic = 4650F * Math.Sqrt(_sizingParameters.P2_Inpsia * newSpVapor) / 60;
                // Mach number is taken from ft/s values, before the optional m/s conversion below
                // changes OutletVelocity.
                mach_act = _sizingParameters.OutletVelocity / _sizingParameters.VSonic;
                
                _sizingParameters.OutletMach = mach_act;
                if (_sizingDataFromUserInput.velocityUnit == "m/s")
                {
                    _sizingParameters.OutletVelocity = objUnitsConversion.convertVelocityToMetric(_sizingParameters.OutletVelocity, "ft/s");
                }
                // Above Mach 0.9, the back pressure that limits the outlet to 0.9 sonic is found
                // and the whole sizing is rerun at that P2, but only if it stays below P1 and is
                // valid.
                if (mach_act > 0.9 && _sizingParameters.IsBackPressure == false)
                {
                    double newSpVolTemp = 0;
                    _sizingParameters.IsBackPressure = true;
                    // _CptPressureV inverts the velocity formula for 0.9 times VSonic, giving a
                    // specific volume in ft³/lb. It is converted to metric and passed with the
                    // H2BP value to PBVH for a pressure.
                    _CptPressureV = (0.9 * Math.PI) * (_sizingParameters.VSonic * 60 ) * Math.Pow(BDIn, 2) / (9.6*qom);
                    newSpVolTemp = objUnitsConversion.convertSpecVolToMetric(_CptPressureV, "ft3/lb");
                    _CptPressureB = SGlobal.clsGlobalVariables.PBVH(ref newSpVolTemp, ref H2BT_val);
                    
                    double quality = SGlobal.clsGlobalVariables.XBPH(ref _CptPressureB ,ref H2BT_val);
                    bool quality1 = false;
                    // Enthalpy is stepped up 1 unit at a time until quality reaches 1; −99999 is
                    // the sentinel for an invalid state. The step back then returns to the last
                    // enthalpy with quality below 1.
                    while (quality < 1 && quality != -99999)
                    {

                        quality1 = true;
                        H2BT_val = H2BT_val + 1.0;
                        quality = SGlobal.clsGlobalVariables.XBPH(ref _CptPressureB, ref H2BT_val);
                    }
                    if (quality1 == true)
                    {
                        // One step back restores the last enthalpy with quality below 1, and the
                        // pressure is recomputed for it.
                        H2BT_val = H2BT_val - 1;
                        _CptPressureB = SGlobal.clsGlobalVariables.PBVH(ref newSpVolTemp, ref H2BT_val);
                    }
                    double _Temp_CptPressureB = objUnitsConversion.convertPressureToBarA(_CptPressureB, "MPa a");
                    // The found pressure is used only when it is below P1 in bar and is not the
                    // −99999 sentinel.
                    if (_Temp_CptPressureB < _sizingParameters.P1_InStandardUnit && _CptPressureB != -99999)
                    {
                        _sizingParameters.P2_InStandardUnit = objUnitsConversion.convertPressureToBarA(_CptPressureB, "MPa a");
                        _sizingParameters.P2 = objUnitsConversion.convertPressureFromBarA(_sizingParameters.P2_InStandardUnit, _sizingDataFromUserInput.pressureUnit);
                        _sizingParameters.P2_Inpsia = objUnitsConversion.convertPressureFromBarA(_sizingParameters.P2_InStandardUnit, "psi a");
                        _sizingParameters.P2_InPa = objUnitsConversion.convertPressureFromBarA(_sizingParameters.P2_InStandardUnit, "kPa a");
                        // The rerun uses the new P2 in every unit. IsBackPressure stays true, so a
                        // later call to this method takes the 0.9-sonic branch.
                        CalculateSizingParameters( ref _sizingDataFromUserInput, ref _sizingDataFromDatabase, ref _sizingParameters, ref _defaultData);
                    }
                    else
                    {
                        // Without a usable pressure the flag is cleared, so a later call may
                        // search again.
                        _sizingParameters.IsBackPressure = false;
                    }
                }
                
                
            }
            catch (Exception ex)
            {
                clsGlobalVariables.objclsGlobalVariables.ExceptionMessage += ex.Message + "  " + "Flashing()";
                clsException.catchErr(ex);
            }
        }

        /// <summary>
        /// Gives Q in m³/h and W in kg/h for the current Cv under choked conditions. FL is used
        /// when the valve equals the pipe size and FLp otherwise. For example Cv 10, FL 0.9, P1 −
        /// Ff*Pv = 4 bar and Gf 1 give Q = 0.865 * 0.9 * 10 * 2 = 15.57 m³/h.
        /// </summary>
        private void CalculateFlowRate_Flashing(ref Sizing_DataStructures.sizingParameters _sizingParameters)
        {
            try
            {
                if (_sizingParameters.InletPipeDia_InStandardUnit - _sizingParameters.ValveInletDia_InStandardUnit == 0)
                {
                    // Choked flow for given Cv: the inverse of the choked Cv formula, with FL when
                    // the pipe equals the valve and FLp otherwise.
                    _sizingParameters.Q_InStandardUnit = (N1 * _sizingParameters.FL * _sizingParameters.Cv * (Math.Sqrt((_sizingParameters.P1_InStandardUnit - (_sizingParameters.Ff * _sizingParameters.Pv_InStandardUnit)) / _sizingParameters.Gf)));
                    // For the same inputs, W = 27.3 * 0.9 * 10 * sqrt(4 * 1000), about 15540 kg/h.
                    _sizingParameters.W_InStandardUnit = (27.3 * _sizingParameters.FL * _sizingParameters.Cv * (Math.Sqrt((_sizingParameters.P1_InStandardUnit - (_sizingParameters.Ff * _sizingParameters.Pv_InStandardUnit)) * _sizingParameters.Gf * 1000)));
                }
                else
                {
                    _sizingParameters.Q_InStandardUnit = (N1 * (_sizingParameters.FLp) * _sizingParameters.Cv * (Math.Sqrt(((_sizingParameters.P1_InStandardUnit) - ( (_sizingParameters.Ff) * ( _sizingParameters.Pv_InStandardUnit) )) / ((double)_sizingParameters.Gf))));
                    _sizingParameters.W_InStandardUnit = (27.3 * (_sizingParameters.FLp) * _sizingParameters.Cv * (Math.Sqrt(((_sizingParameters.P1_InStandardUnit) - ((_sizingParameters.Ff) * (_sizingParameters.Pv_InStandardUnit))) * (_sizingParameters.Gf) * 1000)));

                    
                }
            }
            catch (Exception ex)
            {
                clsGlobalVariables.objclsGlobalVariables.ExceptionMessage += ex.Message + "  " + "CalculateFlowRate_Flashing()";
                clsException.catchErr(ex);
            }
        }

        /// <summary>
        /// Same choked-flow equations as CalculateFlowRate_Flashing, choosing FL or FLp by
        /// comparing the pipe and valve inlet diameters.
        /// </summary>
        private void CalculateFlowRate_Critical(ref Sizing_DataStructures.sizingParameters _sizingParameters)
        {
            try
            {
                if (_sizingParameters.InletPipeDia_InStandardUnit - _sizingParameters.ValveInletDia_InStandardUnit == 0)
                {
                    _sizingParameters.Q_InStandardUnit = (N1 * _sizingParameters.FL * _sizingParameters.Cv * (Math.Sqrt((_sizingParameters.P1_InStandardUnit - (_sizingParameters.Ff * _sizingParameters.Pv_InStandardUnit)) / _sizingParameters.Gf)));
                    _sizingParameters.W_InStandardUnit = (27.3 * _sizingParameters.FL * _sizingParameters.Cv * (Math.Sqrt((_sizingParameters.P1_InStandardUnit - (_sizingParameters.Ff * _sizingParameters.Pv_InStandardUnit)) * _sizingParameters.Gf * 1000)));

                }
                else
                {
                    _sizingParameters.Q_InStandardUnit = (N1 * (_sizingParameters.FLp)  * _sizingParameters.Cv * ((Math.Sqrt((_sizingParameters.P1_InStandardUnit - (_sizingParameters.Ff * _sizingParameters.Pv_InStandardUnit)) / (double)_sizingParameters.Gf))));
                    _sizingParameters.W_InStandardUnit = (27.3 * (_sizingParameters.FLp) * _sizingParameters.Cv * (Math.Sqrt((_sizingParameters.P1_InStandardUnit - (_sizingParameters.Ff * _sizingParameters.Pv_InStandardUnit)) * _sizingParameters.Gf * 1000)));

                }
            }
            catch (Exception ex)
            {
                clsGlobalVariables.objclsGlobalVariables.ExceptionMessage += ex.Message + "  " + "CalculateFlowRate_Critical()";
                clsException.catchErr(ex);
            }
        }

        /// <summary>
        /// Writes the name, formula text and value directly into columns 1 to 3 of the given row
        /// through the worksheet's Cells. Errors are swallowed.
        /// </summary>
        private void ExportData(int iRowIndex, string Calculation, string Formula, double CalculatedValue)
        {
            try
            {
                excel.worksheet.Cells[iRowIndex, 1] = Calculation;
                excel.worksheet.Cells[iRowIndex, 2] = Formula;
                excel.worksheet.Cells[iRowIndex, 3] = CalculatedValue;
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
        }
        /// <summary>
        /// Writes a heading into column A of the row. The khaki fill and border colour are applied
        /// to A and B after they are merged.
        /// </summary>
        public void ExportData(int iRowIndex, string Heading)
        {
            try
            {
                excel.worksheet.Cells[iRowIndex, 1] = Heading;

                Range Rngresult;
                // The heading row merges columns A and B and is filled in a khaki colour with
                // black borders.
                Rngresult = (Range)excel.worksheet.Range["A" + iRowIndex, "B" + iRowIndex];
                Rngresult.Borders.Color = 0;
                Rngresult.MergeCells = true;
                Rngresult.Interior.Color = System.Drawing.Color.DarkKhaki.ToArgb();
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
        }
        #endregion

        #endregion

        /// <summary>
        /// Non-choked flow for the current Cv. FL plays no part, and Fp multiplies both results
        /// when the pipe and valve diameters differ.
        /// </summary>
        private void CalculateFlowRate_SubCritical(ref Sizing_DataStructures.sizingParameters _sizingParameters)
        {
            try
            {
                if (_sizingParameters.InletPipeDia_InStandardUnit - _sizingParameters.ValveInletDia_InStandardUnit == 0)
                {
                    // Non-choked flow for given Cv: Q = N1*Cv*sqrt(ΔP/Gf). For example Cv 10, ΔP
                    // 1, Gf 1 gives 8.65 m³/h.
                    _sizingParameters.Q_InStandardUnit = (N1 * _sizingParameters.Cv * Math.Sqrt((_sizingParameters.DeltaP_InStandardUnit) / (_sizingParameters.Gf)));
                    // For Cv 10, a 1 bar drop and Gf 1, W = 27.3 * 10 * sqrt(1000), about 8633
                    // kg/h.
                    _sizingParameters.W_InStandardUnit = 27.3 * _sizingParameters.Cv * Math.Sqrt((_sizingParameters.DeltaP_InStandardUnit) * (_sizingParameters.Gf) * 1000) ;
                }
                else
                {
                    _sizingParameters.Q_InStandardUnit = (N1 * _sizingParameters.Fp * _sizingParameters.Cv * Math.Sqrt((_sizingParameters.DeltaP_InStandardUnit) / (_sizingParameters.Gf)));
                    _sizingParameters.W_InStandardUnit = 27.3 * (_sizingParameters.Fp) * _sizingParameters.Cv * Math.Sqrt((_sizingParameters.DeltaP_InStandardUnit) * (_sizingParameters.Gf) * 1000);
                }
            }
            catch (Exception ex)
            {
                clsGlobalVariables.objclsGlobalVariables.ExceptionMessage += ex.Message + "  " + "CalculateFlowRate_SubCritical()";
                clsException.catchErr(ex);
            }
        }
    }
}
