/*
 * Sizes a gas or steam control valve and predicts its aerodynamic noise. CalculateSizingParameters
 * drives one pass: it settles P2 or the pressure drop, converts inputs to bar a, kelvin, kg/h and
 * mm (ConvertInputsToSpecificUnits), then loads database keys and diameters (SetDataFromDatabase).
 * It computes Cv through a density-path method, a Reynolds-number search and an Fp iteration, then
 * velocities, Fd, noise and the limit flags. Every method reads and writes the same ref structs,
 * so each step depends on fields that earlier steps set. Calculate_Velocities and
 * Calculate_SteamVelocity can lower P2 and re-enter CalculateSizingParameters.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SGlobal;
using QuaroDor;

namespace QuaroDor
{
    /// <summary>
    /// The only instance fields are constants and helper references set in the constructor; every
    /// per-calculation value travels in the ref structs passed to each method.
    /// </summary>
    public class Sizing_GaquaroDorCalculations
    {

        /// <summary>
        /// Used only in Calculate_StdJetDia, as the multiplier of Fd·√(Cv·Flp/Fp).
        /// </summary>
        private const double N14 = 4.6 / 1000;
        /// <summary>
        /// These fixed Tc and Pc values are what every Calculate_Z call in this class receives,
        /// whatever fluid is being sized.
        /// </summary>
        private const double Tc = 647; //In degK
        private const double Pc = 221.19; //In Bar A
        private const double Hc = 70.1204; //In BTU/lb
        private const double Vc = 0.00317; //In ft3/lb
        //Unit Conversion Factor as per IEC60534
        double N18 = 1;
        /// <summary>
        /// N2 and N4 feed the Reynolds-number expression in Calculate_LaminarCvWithRaynoldsNumber;
        /// N2 also sets a2 = N2/a1² in the large-Kv branch there.
        /// </summary>
        double N2 = 2.14 * Math.Pow(10, -3);
        double N4 = 7.6 *  Math.Pow(10, -2);
        /// <summary>
        /// N6 is the factor in every turbulent flow and coefficient expression here, W =
        /// N6·Cv·Fp·Y·√(X·P1·rho1), and in the rearrangements of it that solve for the coefficient.
        /// </summary>
        double N6 = 27.3;
        /// <summary>
        /// N27 and N22 appear only in the KCheck step of the laminar search: N22 when
        /// Q_InStandardUnit is non-zero and N27 otherwise.
        /// </summary>
        double N27 = 6.7 * Math.Pow(10, 1);
        double N22 = 1.59 * Math.Pow(10, 3);
        double N16 = 4.89 * Math.Pow(10, 4);
        /// <summary>
        /// N32 enters a2 = 1 + N32·a1^0.66 in the small-Kv branch of the laminar search.
        /// </summary>
        double N32 = 1.27 * Math.Pow(10, 2);
        double N33 = 5.58 * Math.Pow(10, 1);

        /// <summary>
        /// Divides Mw to form Gg and appears in the repeated density form
        /// (airMw/8.314)·Gg·(P·100)/(T·Z); with Gg = 1, P = 10 bar a, T = 300 K and Z = 1 that
        /// gives about 11.6.
        /// </summary>
        double airMw = 28.97;

        //Class Objects

        Sizing_GetDataFromDatabase objGetGasDataFromDatabase;

        /// <summary>
        /// Factory used in the constructor to obtain every other helper below.
        /// </summary>
        clsGetObjectsClass objObjectClass;

        /// <summary>
        /// Converts pressure, temperature, flow, length, density, specific volume and velocity;
        /// most steps convert to bar a, K, kg/h or mm before calculating.
        /// </summary>
        clsUnitsConversion objUnitsConversion;

        /// <summary>
        /// Supplies Calculate_Z for the density-path methods and Calculate_GasViscosity for the
        /// laminar coefficient step.
        /// </summary>
        Sizing_CalculateThermoDynamicProperties objCalculateProperties;
        
        /// <summary>
        /// Shared helpers for the pressure drop, the Fp coefficients, the Fp/FLp update and
        /// MinimumNonZero in the laminar search.
        /// </summary>
        Sizing_CommonFunctions objSizingCommon;

        /// <summary>
        /// Performs the noise calculation that CalculateSizingParameters calls; aerodynamicNoise in
        /// this class is a separate routine with its own regime helpers.
        /// </summary>
        Sizing_Aerodynamic_IEC_2010_11 objSizing_Aerodynamic_IEC_2010_11;

        clsExcel.clsExcelBase excel;
        //methods and properties as per IEC60534

        public Sizing_GaquaroDorCalculations()
        {

            // The global singleton must exist before any method runs, because every catch block
            // and several steps read SGlobal.clsGlobalVariables.objclsGlobalVariables.
            if ((SGlobal.clsGlobalVariables.objclsGlobalVariables == null))
            {
                SGlobal.clsGlobalVariables.GetclsGlobalVariablesInstance();
            }

            //Create an object of class which is responsible for getting Objects of required class
            objObjectClass = new clsGetObjectsClass();

            // The database helper comes from clsGetLiquidDataFromDatabase_Instance and serves the
            // FL, Xt, Fd, size-ID, sizing-code, Mach-limit and flow-state lookups used below.
            objGetGasDataFromDatabase = objObjectClass.clsGetLiquidDataFromDatabase_Instance();

            objUnitsConversion = objObjectClass.clsUnitsConversion_Instance();

            objCalculateProperties = objObjectClass.clsPvCalculation_Instance();

            objSizingCommon = objObjectClass.Sizing_CommonFunctions_Instance();

            objSizing_Aerodynamic_IEC_2010_11 = objObjectClass.Sizing_Aerodynamic_IEC_2010_11_Instance();

        }
        /// <summary>
        /// Method To Calculate Sizing Parameters With Raynlds Number
        /// </summary>
        public void CalculateSizingParameters(ref Sizing_DataStructures.sizingDataFromUserInput _sizingDataFromUserInput, ref Sizing_DataStructures.sizingDataFromDatabase _sizingDataFromDatabase, ref Sizing_DataStructures.sizingParameters _sizingParameters, ref Sizing_DataStructures.defaultData _defaultData, bool IsFromOrifice)
        {
            // An exception from any step below ends the pass; its message and the method name are
            // appended to the global ExceptionMessage and passed to clsException.catchErr, leaving
            // the structs partly updated.
            try
            {
                SGlobal.clsGlobalVariables.objclsGlobalVariables.SetMyCulture();

                // For CV, KV and FLOW runs the pressures are settled first, still in user units:
                // either DeltaP from P1 and P2, or P2 from P1 and DeltaP. P1 and P2 calculation
                // types skip this block.
                if (_sizingDataFromUserInput.calculationType.ToUpper() == "CV" || _sizingDataFromUserInput.calculationType.ToUpper() == "KV" || _sizingDataFromUserInput.calculationType.ToUpper() == "FLOW")
                {
                    //if isClaculatePressureDrop is checked then get DeltaP from P1 and P2
                    //Else if isCalculateOutletPressure is checked then calculate P2 from P1 and Delta P
                    if (_sizingDataFromUserInput.isCalculatePressureDrop)
                    {
                        // Calculate_DeltaP receives P1 and P2 in the user's pressure unit, so
                        // DeltaP is in that unit as well.
                        _sizingParameters.DeltaP = objSizingCommon.Calculate_DeltaP(_sizingParameters.P1, _sizingParameters.P2);

                    }
                    else if (_sizingDataFromUserInput.isCalculateOutletPressure && !IsFromOrifice)//Check if  we are calculating Outlet Pressure from Pressure Drop
                    {
                        // IsFromOrifice stops P2 from being rebuilt from DeltaP; otherwise P1 = 10
                        // and DeltaP = 3 give P2 = 7.
                        _sizingParameters.P2 = Calculate_P2(_sizingParameters.P1, _sizingParameters.DeltaP);
                    }
                }
                //1.Convert Inputs To Specific Units For Calculation
                ConvertInputsToSpecificUnits(ref _sizingDataFromUserInput, ref _sizingDataFromDatabase, ref _sizingParameters, ref _defaultData);

                //2.Get All Data From DataBase
                SetDataFromDatabase(ref _sizingDataFromUserInput, ref _sizingDataFromDatabase, ref _sizingParameters, ref _defaultData);
                // DeltaP is recomputed in bar a after the conversion step, because the DeltaP set
                // above is in user units while the Fd lookup and the laminar KCheck read
                // DeltaP_InStandardUnit.
                if (_sizingDataFromUserInput.calculationType.ToUpper() == "CV" || _sizingDataFromUserInput.calculationType.ToUpper() == "KV" || _sizingDataFromUserInput.calculationType.ToUpper() == "FLOW")
                {
                    _sizingParameters.DeltaP_InStandardUnit = objSizingCommon.Calculate_DeltaP(_sizingParameters.P1_InStandardUnit, _sizingParameters.P2_InStandardUnit);
                }

                //3.Modification To make FP Coefficients Common For Inlet And Outlet
                objSizingCommon.Calculate_FpCoefficients(_sizingParameters.InletPipeDia_InStandardUnit, _sizingParameters.OutletPipeDia_InStandardUnit, _sizingParameters.ValveInletDia_InStandardUnit, _sizingParameters.ValveOutletDia_InStandardUnit, ref _sizingParameters.KSummation, ref _sizingParameters.Ki);
                
                //4.If FL is zero(as for ball valve) then assume default value
                if (_sizingParameters.FL == 0 || _sizingDataFromUserInput.valveLine == "Initial Calculation")
                {
                    // FL of zero, or any initial calculation, takes the default preliminary FL,
                    // and Xt is forced to 0.75 at the same time. In CV and KV runs the laminar
                    // coefficient step then reads FL and Xt from the database, using 0.9 and 0.75
                    // when those lookups return zero.
                    _sizingParameters.FL = _defaultData.defaultPreliminaryFL;
                    _sizingParameters.Xt = 0.75;
                }

                //8. Calculate Cv for all calculation types(Cv,Flow)
                if (_sizingDataFromUserInput.calculationType.ToUpper() == "CV" || _sizingDataFromUserInput.calculationType.ToUpper() == "KV")
                {
                    // Only CV and KV runs size the valve here; FLOW, P1 and P2 runs continue with
                    // the Cv already held in _sizingParameters.
                    Calculate_Cv(ref _sizingDataFromUserInput, ref _sizingDataFromDatabase,ref _sizingParameters);
                }
                //10. Calculate Velocities
                if (_sizingDataFromUserInput.fluidType.ToLower() == SGlobal.clsGlobalVariables.e_FluidType.Steam.ToString().ToLower())
                {
                    // Steam velocities use rho1 and rho2, which CvCalculation_Set5 sets in CV and
                    // KV runs; other fluids take the volume-based method below.
                    Calculate_SteamVelocity_New(ref _sizingParameters);
                }
                else
                {
                    // The flow passed is W_InStandardUnit, or Q_InStandardUnit when no mass flow
                    // is present; Calculate_Velocities_New converts it from kg/h to Nm3/h.
                    Calculate_Velocities_New((_sizingParameters.W_InStandardUnit == 0) ? _sizingParameters.Q_InStandardUnit : _sizingParameters.W_InStandardUnit, ref _sizingDataFromUserInput, ref _sizingDataFromDatabase, ref _sizingParameters, ref _defaultData, IsFromOrifice);
                }
                // Each diameter and thickness here is a mm field divided by 1000. They go to the
                // noise routine in the argument positions matching these local names, so
                // dbl_ValveSize carries InletPipeDia_InStandardUnit and dbl_SeatRingDia carries
                // OutletPipeDia_InStandardUnit.
                double dbl_ValveSize = _sizingParameters.InletPipeDia_InStandardUnit / 1000;
                double dbl_SeatRingDia = _sizingParameters.OutletPipeDia_InStandardUnit / 1000;
                double dbl_MaxVelocityDiameter =  _sizingParameters.ValveInletDia_InStandardUnit / 1000;
                double dbl_Velocity_Diameter = _sizingParameters.ValveOutletDia_InStandardUnit / 1000;
                double dbl_OutletPipeWallThickness = _sizingParameters.OutletPipeWallThickness_InStandardUnit / 1000;
                double dbl_OutletPipeDia = _sizingParameters.OutletPipeOD_InStandardUnit / 1000;
                // The flow is converted from kg/h to kg/s for the noise routine, using rho1, T, P1
                // and Z.
                double dblFlowRate = objUnitsConversion.convertGasFlowRateFromKgh(_sizingParameters.FlowRate_InStandardUnit, "kg/s", _sizingParameters.rho1, _sizingParameters.Temperature_InStandardUnit, _sizingParameters.P1_InStandardUnit, _sizingParameters.Z);

                if (_sizingDataFromUserInput.fluidType.ToLower() == SGlobal.clsGlobalVariables.e_FluidType.Steam.ToString().ToLower())
                {
                    // For steam rho2 is the inverse of V2, so V2 = 0.2 gives 5. It is set after
                    // the steam velocity call, which therefore used the rho2 already in the
                    // struct.
                    _sizingParameters.rho2 = 1 / _sizingParameters.V2;
                }
                else
                {
                    // Same density form as rho1 but at P2, keeping the inlet T and Z. Halving P2
                    // halves rho2: about 11.6 at 10 bar a and 300 K with Gg = 1 becomes about 5.8
                    // at 5 bar a.
                    _sizingParameters.rho2 = ((airMw / 8.314) * (_sizingParameters.Gg * (_sizingParameters.P2_InStandardUnit * 100) / (_sizingParameters.Temperature_InStandardUnit * _sizingParameters.Z)));
                }

                // Kv is refreshed from the final Cv so that the Fd lookup and ErrorCheck see a
                // matching pair.
                _sizingParameters.Kv = objUnitsConversion.convertCvToKv(_sizingParameters.Cv, "KV");
                // The Fd lookup is keyed by Kv or Cv according to IsKv, together with the ratio
                // DeltaP/P1 in bar a, for example 3/10 = 0.3.
                if (_sizingParameters.IsKv)
                {
                    _sizingParameters.Fd = objGetGasDataFromDatabase.GetFd_FromDatabase(_sizingDataFromUserInput.valveModelID, _sizingDataFromDatabase.FDDataID, _sizingDataFromDatabase.cvCurveID, _sizingParameters.Kv, _sizingDataFromUserInput.ratedCV, _sizingDataFromUserInput.valveModelID, (_sizingParameters.DeltaP_InStandardUnit / _sizingParameters.P1_InStandardUnit), _sizingDataFromDatabase.cageTypeID);
                }
                else
                {
                    _sizingParameters.Fd = objGetGasDataFromDatabase.GetFd_FromDatabase(_sizingDataFromUserInput.valveModelID, _sizingDataFromDatabase.FDDataID, _sizingDataFromDatabase.cvCurveID, _sizingParameters.Cv, _sizingDataFromUserInput.ratedCV, _sizingDataFromUserInput.valveModelID, (_sizingParameters.DeltaP_InStandardUnit / _sizingParameters.P1_InStandardUnit), _sizingDataFromDatabase.cageTypeID);
                }
                double Pa = 0;

                // P1 and P2 are converted to Pa again from the current bar a values, since the
                // noise routine takes pascals.
                _sizingParameters.P1_InPa = objUnitsConversion.convertPressureFromBarA(_sizingParameters.P1_InStandardUnit, "pa a");
                _sizingParameters.P2_InPa = objUnitsConversion.convertPressureFromBarA(_sizingParameters.P2_InStandardUnit, "pa a");

                // Pa is converted from bar a, but a zero Pa field falls back to 101325 Pa, one
                // standard atmosphere.
                Pa = objUnitsConversion.convertPressureFromBarA(_sizingParameters.Pa, "pa a");
                if(_sizingParameters.Pa == 0)
                {
                    Pa = 101325;
                }

                // ConditionalComponentName is passed empty to both noise calls.
                string ConditionalComponentName = string.Empty;
                //11.Calculate Lpa_e1_m, M2, Mo, OutletPipeVelocityCorrection, Lpa_1_4_m
                if (!SGlobal.clsGlobalVariables.Sizing.G_bIsExcelCreate)
                {
                    // Outside Excel creation the noise routine is called with the literal valve
                    // line "Initial Calculation". It writes M2, Mo, Noise, MseatDia and SLInitial
                    // through out parameters.
                    objSizing_Aerodynamic_IEC_2010_11.aerodynamicNoise_IEC60534_8_3(_sizingParameters.Fp, _sizingParameters.FLp, "Initial Calculation", _sizingDataFromUserInput.valveModelID, _sizingParameters.rho1, _sizingParameters.rho2, _sizingParameters.FL, Pa, _sizingParameters.P1_InPa, _sizingParameters.P2_InPa, dblFlowRate, _sizingParameters.Temperature_InStandardUnit, _sizingParameters.k, _sizingParameters.Mw, dbl_OutletPipeDia, dbl_OutletPipeWallThickness, _sizingDataFromUserInput.outletPipeSchedule, _sizingParameters.Cv, _sizingDataFromUserInput.ratedCV, _sizingParameters.ValveSize_InMM, dbl_MaxVelocityDiameter, dbl_Velocity_Diameter, dbl_ValveSize, dbl_SeatRingDia, _sizingDataFromUserInput.valveSizeUnit, _sizingDataFromDatabase.insulationID, _sizingDataFromDatabase.thicknessID, out _sizingParameters.M2, out _sizingParameters.Mo, out _sizingParameters.Noise, _sizingParameters.SeatRingDia, out _sizingParameters.MseatDia, out _sizingParameters.SLInitial, _sizingParameters.Fd, _sizingDataFromUserInput.valveSizeID, _sizingDataFromUserInput.ratingClassID, _sizingDataFromDatabase.trimSizeID, _sizingDataFromDatabase.trimCharID, _sizingDataFromUserInput.fluidTypeID, _sizingDataFromDatabase.cageTypeID, _sizingDataFromUserInput.valveModelID, _sizingParameters.T2_StandardUnit, _sizingParameters.VSonic, false, ConditionalComponentName, _sizingParameters.Gg,_sizingParameters.Z, _sizingDataFromUserInput.ServiceCondName);
                }

                if (SGlobal.clsGlobalVariables.Sizing.G_bIsExcelCreate)
                {
                    // The Excel variant receives the real valveLine. The two conditions are
                    // opposite, so exactly one noise call runs per pass.
                    objSizing_Aerodynamic_IEC_2010_11.aerodynamicNoise_IEC60534_8_3_Excel(_sizingParameters.Fp, _sizingParameters.FLp,  _sizingDataFromUserInput.valveLine, _sizingDataFromUserInput.valveModelID, _sizingParameters.rho1, _sizingParameters.rho2, _sizingParameters.FL, Pa, _sizingParameters.P1_InPa, _sizingParameters.P2_InPa, dblFlowRate, _sizingParameters.Temperature_InStandardUnit, _sizingParameters.k, _sizingParameters.Mw, dbl_OutletPipeDia, dbl_OutletPipeWallThickness, _sizingDataFromUserInput.outletPipeSchedule, _sizingParameters.Cv, _sizingDataFromUserInput.ratedCV, _sizingParameters.ValveSize_InMM, dbl_MaxVelocityDiameter, dbl_Velocity_Diameter, dbl_ValveSize, dbl_SeatRingDia, _sizingDataFromUserInput.valveSizeUnit, _sizingDataFromDatabase.insulationID, _sizingDataFromDatabase.thicknessID, out _sizingParameters.M2, out _sizingParameters.Mo, out _sizingParameters.Noise, _sizingParameters.SeatRingDia, out _sizingParameters.MseatDia, out _sizingParameters.SLInitial, _sizingParameters.Fd, _sizingDataFromUserInput.valveSizeID, _sizingDataFromUserInput.ratingClassID, _sizingDataFromDatabase.trimSizeID, _sizingDataFromDatabase.trimCharID, _sizingDataFromUserInput.fluidTypeID, _sizingDataFromDatabase.cageTypeID, _sizingDataFromUserInput.valveModelID, _sizingParameters.T2_StandardUnit, _sizingParameters.VSonic, false, ConditionalComponentName, _sizingParameters.Gg, _sizingParameters.Z, _sizingDataFromUserInput.ServiceCondName);
                }
                //12.Error Checking
                ErrorCheck(_sizingDataFromUserInput.bodyMaterialID, _sizingDataFromUserInput.ratingClassID, _sizingDataFromDatabase.trimTypeID, _sizingParameters.Mo, _sizingParameters.M2, _sizingDataFromUserInput.fluidType, _sizingParameters.FlowStateCondition, _sizingDataFromUserInput.trimType, _sizingParameters.Cv, _sizingParameters.Kv, _sizingParameters.IsKv, _sizingDataFromUserInput.ratedCV, _sizingDataFromUserInput.valveLine, _sizingDataFromDatabase.ratingClass, _sizingDataFromUserInput.bodyMaterial, _sizingParameters.T1, _sizingParameters.P1, _sizingParameters.P2, _sizingDataFromUserInput.pressureUnit, _sizingDataFromUserInput.temperatureUnit, _sizingParameters.ValveInletDia_InStandardUnit, (_sizingParameters.MaxVelocity_InStandardUnit / 1000), _sizingParameters.SL, _defaultData.defaultMaxSoundLevel, 1, ref _sizingParameters.IsRatedCvLess, ref _sizingParameters.errorMessageNo, _sizingParameters.ValveInletDia_InStandardUnit);

                //Now Diverting Calculation
                //If Diverting is true, then replace Mach/Velocities of Port-A with Port-B values
                if (_sizingParameters.isCalculateFlowforDiverting && _sizingDataFromDatabase.valveTypeId == 112)
                {
                    // For a diverting calculation on valve type 112, the Port-A inlet and body
                    // values replace the current ones outright. Outlet velocity and Mach below are
                    // replaced only when the Port-A value is positive and larger.
                    _sizingParameters.InletVelocity = _sizingParameters.InletVelocity_PortA;
                    _sizingParameters.BodyVelocity = _sizingParameters.BodyVelocity_PortA;
                    _sizingParameters.InletMach = _sizingParameters.InletMach_PortA;
                    _sizingParameters.BodyMach = _sizingParameters.BodyMach_PortA;
                    //If Port-A Outlet velocity is greater than port-B, then replace
                    if (_sizingParameters.OutletVelocity_PortA > 0 && _sizingParameters.OutletVelocity_PortA > _sizingParameters.OutletVelocity)
                    {
                        _sizingParameters.OutletVelocity = _sizingParameters.OutletVelocity_PortA;
                    }
                    if (_sizingParameters.OutletMach_PortA > 0 && _sizingParameters.OutletMach_PortA > _sizingParameters.OutletMach)
                    {
                        _sizingParameters.OutletMach = _sizingParameters.OutletMach_PortA;
                    }
                }
                //Check for Velocity Exceeding
                _sizingParameters.HighestVelocity = _sizingParameters.InletVelocity;
                // HighestVelocity starts at InletVelocity. BodyVelocity replaces it when larger
                // than the inlet, and OutletVelocity replaces it whenever it exceeds BodyVelocity;
                // inlet 20, body 30 and outlet 25 give 30.
                if (_sizingParameters.InletVelocity < _sizingParameters.BodyVelocity)
                {
                    _sizingParameters.HighestVelocity = _sizingParameters.BodyVelocity;
                }
                if (_sizingParameters.BodyVelocity < _sizingParameters.OutletVelocity)
                {
                    _sizingParameters.HighestVelocity = _sizingParameters.OutletVelocity;
                }

                // Velocity_Limit is held as a multiplier of VSonic. It is saved here, scaled to a
                // velocity for the comparison and restored afterwards, so a later pass starts from
                // the same multiplier instead of an already scaled value.
                double limitVel = _sizingParameters.Velocity_Limit;
                if (_sizingDataFromUserInput.velocityUnit == "m/s")
                {
                    // For m/s users the product is treated as ft/s and converted; a limit of 0.3
                    // with VSonic 1000 gives 300, about 91.4 m/s.
                    _sizingParameters.Velocity_Limit = objUnitsConversion.convertVelocityToMetric((_sizingParameters.Velocity_Limit * _sizingParameters.VSonic), "ft/s");
                }
                else
                {
                    _sizingParameters.Velocity_Limit = (_sizingParameters.Velocity_Limit * _sizingParameters.VSonic);
                }
                // A limit of zero turns the velocity check off.
                if (_sizingParameters.HighestVelocity > _sizingParameters.Velocity_Limit && _sizingParameters.Velocity_Limit > 0)
                {
                    _sizingParameters.IsVelocityExceed = true;
                }
                _sizingParameters.Velocity_Limit = limitVel;
                //Check for cavitation
                if (Math.Round(_sizingParameters.Kc, 2) > _sizingParameters.Kc_Limit && _sizingParameters.Kc_Limit > 0)
                {
                    // Kc is rounded to two places before the comparison, so 0.454 against a limit
                    // of 0.45 does not flag, while 0.456 rounds to 0.46 and sets IsCavitation. A
                    // zero limit disables the check.
                    _sizingParameters.IsCavitation = true;
                }
                //Check for sound level exceeding
                if (_sizingParameters.isCalculateFlowforDiverting && _sizingDataFromDatabase.valveTypeId == 112 && _sizingParameters.SPL_PortA > 0 && _sizingParameters.SPL_PortA > _sizingParameters.SL)
                {
                    // In a diverting run, a positive Port-A sound level replaces SL when it is
                    // larger, before the sound limit test.
                    _sizingParameters.SL = _sizingParameters.SPL_PortA;
                }
                // SL is rounded to a whole number first: 85.4 against a limit of 85 does not flag,
                // while 85.6 rounds to 86 and does. A zero default limit disables the flag.
                if (Math.Round(_sizingParameters.SL, 0) > _defaultData.defaultMaxSoundLevel && _defaultData.defaultMaxSoundLevel > 0)
                {
                    _sizingParameters.IsSoundExceed = true;
                }

                //13. Get Flow State
                _sizingDataFromDatabase.flowState = objGetGasDataFromDatabase.GetFlowState_FromDatabase(_sizingParameters.FlowStateCondition, _defaultData.languageID);

                //Calculating Volume To Put TableFormat in Inlet And Outlet Conditions Block
                if (_sizingDataFromUserInput.fluidType.ToLower() != SGlobal.clsGlobalVariables.e_FluidType.Steam.ToString().ToLower())
                {
                    // For fluids other than steam, the pressures in MPa feed the SGlobal VBPT
                    // calls for V1 and V2 at the inlet temperature. The HBPT result at the outlet
                    // pressure then goes to TBPH for T2_StandardUnit.
                    double dblPressureInMPaInlet = objUnitsConversion.convertPressureFromBarA(_sizingParameters.P1_InStandardUnit, "MPa a");
                    double dblPressureInMPaOutlet = objUnitsConversion.convertPressureFromBarA(_sizingParameters.P2_InStandardUnit, "MPa a");
                    _sizingParameters.V1 = SGlobal.clsGlobalVariables.VBPT(ref dblPressureInMPaInlet, ref _sizingParameters.Temperature_InStandardUnit);
                    _sizingParameters.V2 = SGlobal.clsGlobalVariables.VBPT(ref dblPressureInMPaOutlet, ref _sizingParameters.Temperature_InStandardUnit);
                    double dblOutletEnthalpy = SGlobal.clsGlobalVariables.HBPT(ref dblPressureInMPaOutlet, ref _sizingParameters.Temperature_InStandardUnit);
                    _sizingParameters.T2_StandardUnit = SGlobal.clsGlobalVariables.TBPH(ref dblPressureInMPaOutlet, ref dblOutletEnthalpy);
                }
            }
            catch (Exception ex)
            {
                //Store the exception message with the method name
                SGlobal.clsGlobalVariables obj = SGlobal.clsGlobalVariables.objclsGlobalVariables;
                // The method name is appended after the exception text so that the global message
                // shows which step failed.
                obj.ExceptionMessage = obj.ExceptionMessage + ex.Message + "  " + "CalculateSizingParameters()";
                clsException.catchErr(ex);
            }
        }
        /// <summary>
        /// Method To Calculate Cv Value From Kv
        /// </summary>
        public double GetCvKvValue(bool isKv, double Cv)
        {
            // Returns Cv unchanged when isKv is false; otherwise the value is treated as Kv and
            // converted with convertKvToCv.
            if (!isKv)
                return Cv;
            if (isKv)
                return objUnitsConversion.convertKvToCv(Cv, "CV");
            return Cv;
        }

        /// <summary>
        /// Converts user inputs to working units: lengths to mm and inches, pressures to bar a, Pa
        /// and psi a, temperature to K, mass flow to kg/h, volume flow to m3/h and the default
        /// velocity to m/s. Results go only into the ref structs. Any exception is caught and
        /// dropped, leaving the remaining fields at their earlier values.
        /// </summary>
        public void ConvertInputsToSpecificUnits(ref Sizing_DataStructures.sizingDataFromUserInput _sizingDataFromUserInput, ref Sizing_DataStructures.sizingDataFromDatabase _sizingDataFromDatabase, ref Sizing_DataStructures.sizingParameters _sizingParameters, ref Sizing_DataStructures.defaultData _defaultData)
        {
            try
            {
                // valveSizeUnit is overwritten with "in" in the caller's struct. Every length
                // below is therefore read as inches, and the non-mm branch in SetDataFromDatabase
                // is taken.
                _sizingDataFromUserInput.valveSizeUnit = "in";

                // ValveSize_InMM and both valve diameters start from valveSize;
                // SetDataFromDatabase later replaces them with database-backed values.
                _sizingParameters.ValveSize_InMM = objUnitsConversion.convertLengthToMM(_sizingDataFromUserInput.valveSize, _sizingDataFromUserInput.valveSizeUnit);
                
                //Upstream Block
                _sizingParameters.ValveInletDia_InStandardUnit = objUnitsConversion.convertLengthToMM(_sizingDataFromUserInput.valveSize, _sizingDataFromUserInput.valveSizeUnit);
                // When valveSize is 0, the inch diameters fall back to the inlet and outlet pipe
                // sizes.
                _sizingParameters.ValveInletDia_InInch = objUnitsConversion.ConvertLengthToInches((_sizingDataFromUserInput.valveSize == 0) ? _sizingDataFromUserInput.inletPipeSize : _sizingDataFromUserInput.valveSize, _sizingDataFromUserInput.valveSizeUnit);
                _sizingParameters.ValveOutletDia_InInch = objUnitsConversion.ConvertLengthToInches((_sizingDataFromUserInput.valveSize == 0) ? _sizingDataFromUserInput.outletPipeSize : _sizingDataFromUserInput.valveSize, _sizingDataFromUserInput.valveSizeUnit);
                // The pipe ID fields are converted in place from their own current values.
                _sizingParameters.InletPipeID_IN = objUnitsConversion.ConvertLengthToInches(_sizingParameters.InletPipeID_IN, _sizingDataFromUserInput.valveSizeUnit);
                _sizingParameters.OutletPipeID_IN = objUnitsConversion.ConvertLengthToInches(_sizingParameters.OutletPipeID_IN, _sizingDataFromUserInput.valveSizeUnit);
                _sizingParameters.InletPipeDia_InInch = objUnitsConversion.ConvertLengthToInches(_sizingDataFromUserInput.inletPipeSize, _sizingDataFromUserInput.valveSizeUnit);
                _sizingParameters.OutletPipeDia_InInch = objUnitsConversion.ConvertLengthToInches(_sizingDataFromUserInput.outletPipeSize, _sizingDataFromUserInput.valveSizeUnit);
                //Downstream Block
                _sizingParameters.ValveOutletDia_InStandardUnit = objUnitsConversion.convertLengthToMM(_sizingDataFromUserInput.valveSize, _sizingDataFromUserInput.valveSizeUnit);
                
                // Pipe sizes, outside diameters and wall thicknesses in mm; SetDataFromDatabase
                // overwrites the two pipe diameters again.
                _sizingParameters.InletPipeDia_InStandardUnit = objUnitsConversion.convertLengthToMM(_sizingDataFromUserInput.inletPipeSize, _sizingDataFromUserInput.valveSizeUnit);
                _sizingParameters.OutletPipeDia_InStandardUnit = objUnitsConversion.convertLengthToMM(_sizingDataFromUserInput.outletPipeSize, _sizingDataFromUserInput.valveSizeUnit);
                _sizingParameters.InletPipeOD_InStandardUnit = objUnitsConversion.convertLengthToMM(_sizingDataFromUserInput.inletPipeOD, _sizingDataFromUserInput.valveSizeUnit);
                _sizingParameters.OutletPipeOD_InStandardUnit = objUnitsConversion.convertLengthToMM(_sizingDataFromUserInput.outletPipeOD, _sizingDataFromUserInput.valveSizeUnit);
                _sizingParameters.InletPipeWallThickness_InStandardUnit = objUnitsConversion.convertLengthToMM(_sizingDataFromUserInput.inletPipeWallThickness, _sizingDataFromUserInput.valveSizeUnit);
                _sizingParameters.OutletPipeWallThickness_InStandardUnit = objUnitsConversion.convertLengthToMM(_sizingDataFromUserInput.outletPipeWallThickness, _sizingDataFromUserInput.valveSizeUnit);

                //A. Convert to Bar Absolute
                _sizingParameters.P1_InStandardUnit = objUnitsConversion.convertPressureToBarA(_sizingParameters.P1, _sizingDataFromUserInput.pressureUnit);
                _sizingParameters.P2_InStandardUnit = objUnitsConversion.convertPressureToBarA(_sizingParameters.P2, _sizingDataFromUserInput.pressureUnit);
                // Pc is converted here with vaporPressureUnit; in CV and KV runs Calculate_Cv
                // converts Pc again with pressureUnit and replaces this value.
                _sizingParameters.Pc_InStandardUnit = objUnitsConversion.convertPressureToBarA(_sizingParameters.Pc, _sizingDataFromUserInput.vaporPressureUnit);
                //B. Convert to DEG K
                _sizingParameters.Temperature_InStandardUnit = objUnitsConversion.convertTemperatureToDegK(_sizingParameters.T1, _sizingDataFromUserInput.temperatureUnit);
                //C. Convert to Kg/H
                _sizingParameters.W_InStandardUnit = objUnitsConversion.convertFlowRateToKgh(_sizingParameters.W, _sizingParameters.WUnit, (_sizingParameters.Gf * 1000));
                // W_InStandardUnit was converted with Gf·1000 as the density. W_InKgh keeps that
                // value because SetDataFromDatabase and the density-path methods later overwrite
                // W_InStandardUnit.
                _sizingParameters.W_InKgh = _sizingParameters.W_InStandardUnit;
                //D. Convert to M3/H
                _sizingParameters.Q_InStandardUnit = objUnitsConversion.convertFlowRatetoM3H(_sizingParameters.Q, _sizingParameters.QUnit);
                
                //E. Convert to m/s
                _sizingParameters.MaxVelocity_InStandardUnit = objUnitsConversion.convertVelocityToMetric(_defaultData.defaultMaxLiquidVelocity, _sizingDataFromUserInput.velocityUnit);
                
                //F. Convert to Pa for noise calc
                _sizingParameters.P1_InPa = objUnitsConversion.convertPressureFromBarA(_sizingParameters.P1_InStandardUnit, "pa a");
                _sizingParameters.P2_InPa = objUnitsConversion.convertPressureFromBarA(_sizingParameters.P2_InStandardUnit, "pa a");
                _sizingParameters.Pc_InPa = objUnitsConversion.convertPressureFromBarA(_sizingParameters.Pc_InStandardUnit, "pa a");
                _sizingParameters.Velocity_InUserSpecifiedUnit = objUnitsConversion.convertVelocityFromMetric(_sizingParameters.MaxVelocity_InStandardUnit, _sizingDataFromUserInput.velocityUnit);
                // The psi a values convert directly from the user values and unit, not through bar
                // a.
                _sizingParameters.P1_Inpsia = objUnitsConversion.convertPressure( _sizingParameters.P1 , _sizingDataFromUserInput.pressureUnit, "psi a");
                _sizingParameters.P2_Inpsia = objUnitsConversion.convertPressure(_sizingParameters.P2, _sizingDataFromUserInput.pressureUnit, "psi a");
                
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Clears the flow or pressure inputs that the chosen calculation does not use, and derives
        /// FlowRate_InStandardUnit. It then resolves valve and pipe diameters with their database
        /// IDs, the pipe inside diameters, the sizing code with its curve IDs, and the velocity
        /// limit. It must run after ConvertInputsToSpecificUnits, whose _InStandardUnit values it
        /// reads and partly overwrites.
        /// </summary>
        public void SetDataFromDatabase(ref Sizing_DataStructures.sizingDataFromUserInput _sizingDataFromUserInput, ref Sizing_DataStructures.sizingDataFromDatabase _sizingDataFromDatabase, ref Sizing_DataStructures.sizingParameters _sizingParameters, ref Sizing_DataStructures.defaultData _defaultData)
        {
            try
            {
                //Data for how to calculate
                //Depending on the values entered for calculating Cv, as below
                if (_sizingDataFromDatabase.flowType.ToUpper() == "MASS" && (_sizingDataFromUserInput.calculationType.ToUpper() == "CV" || _sizingDataFromUserInput.calculationType.ToUpper() == "KV"))
                {
                    // The database flowType decides which of W and Q survives: MASS keeps W and
                    // clears Q, VOLUME keeps Q and clears W. P1 and P2 runs also zero the pressure
                    // being solved for.
                    _sizingParameters.Q = 0;
                    _sizingParameters.Q_InStandardUnit = 0;
                    _sizingParameters.QUnit = "";
                }
                else if (_sizingDataFromDatabase.flowType.ToUpper() == "VOLUME" && (_sizingDataFromUserInput.calculationType.ToUpper() == "CV" || _sizingDataFromUserInput.calculationType.ToUpper() == "KV"))
                {
                    _sizingParameters.W = 0;
                    _sizingParameters.W_InStandardUnit = 0;
                    _sizingParameters.WUnit = "";
                }
                else if (_sizingDataFromDatabase.flowType.ToUpper() == "MASS" && _sizingDataFromUserInput.calculationType.ToUpper() == "P1")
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
                    // FLOW runs zero both flows, since flow is the result. The unit of the
                    // matching flow type survives: WUnit for MASS and QUnit for VOLUME.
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
                //Now as Q and W are Mutually Exclusive then the Q value must be converted to kg by
                //multiplying with gf
                if (_sizingParameters.Q == 0)
                {
                    // When Q is zero, W in kg/h becomes m3/h using the density 1000·Gf; otherwise
                    // Q_InStandardUnit is used as it is. Calculate_Cv replaces this value in CV
                    // and KV runs.
                    _sizingParameters.FlowRate_InStandardUnit = objUnitsConversion.convertFlowRateFromKgh(_sizingParameters.W_InStandardUnit, "m3/h", 1000 * _sizingParameters.Gf);
                }
                else
                {
                    _sizingParameters.FlowRate_InStandardUnit = _sizingParameters.Q_InStandardUnit;
                }
                
                //Diameter Block Start
                //If User Selects Valve Size in Metric then convert it to in, and
                //call database methods with inch values to get the ID for it
                //If Not then as is called for getting ID

                //Uinit Conversion
                if (_sizingDataFromUserInput.valveSizeUnit != "mm")
                {
                    // Sizes go through the database helper's mm conversion. Of the two
                    // valveDiameter assignments, the second is the one kept, and it falls back to
                    // the outlet pipe size when valveSize is 0.
                    _sizingDataFromDatabase.inletPipeDiameterStandardUnit = objGetGasDataFromDatabase.convertValveSizeToMM(_sizingDataFromUserInput.inletPipeSize);
                    _sizingDataFromDatabase.outletPipeDiameterStandardUnit = objGetGasDataFromDatabase.convertValveSizeToMM(_sizingDataFromUserInput.outletPipeSize);
                    _sizingDataFromDatabase.valveDiameterStandardUnit = objGetGasDataFromDatabase.convertValveSizeToMM((_sizingDataFromUserInput.valveSize == 0) ? _sizingDataFromUserInput.inletPipeSize : _sizingDataFromUserInput.valveSize);
                    _sizingDataFromDatabase.valveDiameterStandardUnit = objGetGasDataFromDatabase.convertValveSizeToMM((_sizingDataFromUserInput.valveSize == 0) ? _sizingDataFromUserInput.outletPipeSize : _sizingDataFromUserInput.valveSize);
                }
                else
                {
                    // Sizes already in mm are copied, and here a zero valveSize falls back to the
                    // inlet pipe size.
                    _sizingDataFromDatabase.inletPipeDiameterStandardUnit = _sizingDataFromUserInput.inletPipeSize;
                    _sizingDataFromDatabase.outletPipeDiameterStandardUnit = _sizingDataFromUserInput.outletPipeSize;
                    _sizingDataFromDatabase.valveDiameterStandardUnit = (_sizingDataFromUserInput.valveSize == 0) ? _sizingDataFromUserInput.inletPipeSize : _sizingDataFromUserInput.valveSize;
                }
                // These replace the mm diameters set in ConvertInputsToSpecificUnits, and the
                // valve inlet and outlet start equal.
                _sizingParameters.InletPipeDia_InStandardUnit = _sizingDataFromDatabase.inletPipeDiameterStandardUnit;
                _sizingParameters.OutletPipeDia_InStandardUnit = _sizingDataFromDatabase.outletPipeDiameterStandardUnit;
                _sizingParameters.ValveInletDia_InStandardUnit = _sizingDataFromDatabase.valveDiameterStandardUnit;
                _sizingParameters.ValveOutletDia_InStandardUnit = _sizingDataFromDatabase.valveDiameterStandardUnit;
                _sizingParameters.ValveSize_InMM = _sizingDataFromDatabase.valveDiameterStandardUnit;

                // valveSizeID is looked up by the mm size, while the pipe and valve diameter IDs
                // below use the raw sizes with the user unit.
                _sizingDataFromUserInput.valveSizeID = objGetGasDataFromDatabase.GetValveSizeID_FromDatabase(_sizingParameters.ValveSize_InMM, "mm");

                _sizingDataFromDatabase.inletPipeDiameterID = objGetGasDataFromDatabase.GetValveSizeID_FromDatabase(_sizingDataFromUserInput.inletPipeSize, _sizingDataFromUserInput.valveSizeUnit);
                _sizingDataFromDatabase.outletPipeDiameterID = objGetGasDataFromDatabase.GetValveSizeID_FromDatabase(_sizingDataFromUserInput.outletPipeSize, _sizingDataFromUserInput.valveSizeUnit);
                _sizingDataFromDatabase.valveDiameterID = objGetGasDataFromDatabase.GetValveSizeID_FromDatabase(_sizingDataFromUserInput.valveSize, _sizingDataFromUserInput.valveSizeUnit);
                // Valve inlet and outlet IDs are looked up only for a non-zero valveSize;
                // otherwise they keep whatever the struct already held.
                if (_sizingDataFromUserInput.valveSize != 0)
                {
                    _sizingDataFromDatabase.valveInletDiameterID = objGetGasDataFromDatabase.GetValveSizeID_FromDatabase(_sizingDataFromUserInput.valveSize, _sizingDataFromUserInput.valveSizeUnit);
                    _sizingDataFromDatabase.valveOutletDiameterID = objGetGasDataFromDatabase.GetValveSizeID_FromDatabase(_sizingDataFromUserInput.valveSize, _sizingDataFromUserInput.valveSizeUnit);
                }
                if (_sizingDataFromUserInput.valveSizeUnit != "mm")
                {
                    // With non-mm units, ValveSize_InMM is re-read from the database using
                    // valveSizeID.
                    _sizingParameters.ValveSize_InMM = objGetGasDataFromDatabase.GetValveSizeFromID_FromDatabase(_sizingDataFromUserInput.valveSizeID, "mm");
                }
                // A zero pipe ID is built as OD minus twice the wall, so OD 4.5 and wall 0.237
                // give 4.026. Inputs in mm are first converted to inches, which also changes the
                // values stored in the caller's struct.
                if (_sizingParameters.InletPipeID_IN == 0)
                {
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

                // A non-zero valve inlet or outlet ID replaces that diameter with the database mm
                // size for the ID.
                if (_sizingDataFromDatabase.valveInletDiameterID != 0)
                {
                    _sizingParameters.ValveInletDia_InStandardUnit = objGetGasDataFromDatabase.GetValveSizeFromID_FromDatabase(_sizingDataFromDatabase.valveInletDiameterID, "mm");
                }
                if (_sizingDataFromDatabase.valveOutletDiameterID != 0)
                {
                    _sizingParameters.ValveOutletDia_InStandardUnit = objGetGasDataFromDatabase.GetValveSizeFromID_FromDatabase(_sizingDataFromDatabase.valveOutletDiameterID, "mm");
                }
                //Diameter Block End

                //Get SizingDataCodeID
                if (_sizingDataFromUserInput.valveLine.Trim() == "")
                {
                    // A blank valve line marks an initial calculation. The fixed sizing code
                    // 10000, flow direction 1 and maxRatedCv 0 are used instead of a database
                    // search.
                    _sizingDataFromUserInput.valveLine = "Initial Calculation";
                    _sizingDataFromDatabase.sizingDataCodeID = 10000;
                    _sizingDataFromUserInput.flowDirectionID = 1;
                    _sizingDataFromDatabase.maxRatedCv = 0;
                }
                else
                {
                    // A named valve line finds its sizing code from the line, trim, size, cage,
                    // valve type, rating, plug, standard and stroke IDs, and reads its rating
                    // class.
                    _sizingDataFromDatabase.sizingDataCodeID = objGetGasDataFromDatabase.GetSizingDataCodeID_FromDatabase(_sizingDataFromUserInput.valveLineID, _sizingDataFromUserInput.trimTypeID, _sizingDataFromUserInput.flowDirectionID, _sizingDataFromUserInput.valveSizeID, _sizingDataFromDatabase.trimCharID, _sizingDataFromDatabase.trimFormID, _sizingDataFromDatabase.trimSizeID, _sizingDataFromDatabase.cageTypeID, _sizingDataFromDatabase.valveTypeId, _sizingDataFromUserInput.ratingClassID, _sizingDataFromUserInput.plugTypeID, _sizingDataFromUserInput.ratingStandardID, _sizingDataFromUserInput.strokeID);
                    _sizingDataFromDatabase.ratingClass = objGetGasDataFromDatabase.GetRatingClass_FromDatabase(_sizingDataFromUserInput.ratingClassID);
                }

                //Get CVCurveID, FLDataID, XTDataID etc
                objGetGasDataFromDatabase.GetSizingDataCodes_FromDatabase(_sizingDataFromDatabase.sizingDataCodeID, ref _sizingDataFromDatabase.cvCurveID, ref _sizingDataFromDatabase.FLDataID, ref _sizingDataFromDatabase.FDDataID, ref _sizingDataFromDatabase.XtDataID, ref _sizingDataFromDatabase.RW, ref _sizingDataFromDatabase.trimTypeID, ref _sizingDataFromDatabase.KcLimitID);
                // The curve and data IDs loaded just above key the later FL, Xt and Fd lookups.
                // The velocity limit comes from the body material only for a named line; an
                // initial calculation keeps the existing Velocity_Limit.
                if (_sizingDataFromUserInput.valveLine != "Initial Calculation")
                {
                    _sizingParameters.Velocity_Limit = objGetGasDataFromDatabase.GetMachNumberLimit_FromDatabase(_sizingDataFromUserInput.bodyMaterialID);
                }
            }
            catch (Exception ex)
            {
                //Store the exception message with the method name
                SGlobal.clsGlobalVariables obj = SGlobal.clsGlobalVariables.objclsGlobalVariables;
                obj.ExceptionMessage = obj.ExceptionMessage + ex.Message + "  " + "SetDataFromDatabase()";
                clsException.catchErr(ex);
            }
        }
        /// <summary>
        /// Method To Calculate Uncorrected Cv Value
        /// </summary>
        public double Calculate_UnCorrectedCv( ref Sizing_DataStructures.sizingDataFromUserInput _sizingDataFromUserInput, ref Sizing_DataStructures.sizingDataFromDatabase _sizingDataFromDatabase, ref Sizing_DataStructures.sizingParameters _sizingParameters)
        {
            double Ci = 0;

            try
            {  //Calculate CV assuming Laminar Flow
                // The laminar method returns the coefficient for the current flow, after either
                // the Reynolds search or the turbulent Fp iteration. Fp and FLp are then updated
                // from that value, so later steps see factors that match the returned Ci. On
                // exception the current Ci is returned.
                Ci = Calculate_LaminarCvWithRaynoldsNumber( ref _sizingDataFromUserInput, ref _sizingDataFromDatabase, ref _sizingParameters);

                //calculate Fp and F'p from the Cv obtained
                objSizingCommon.Calculate_FpFlp(_sizingParameters.ValveInletDia_InStandardUnit, _sizingParameters.KSummation, _sizingParameters.Ki, Ci, _sizingParameters.FL, ref _sizingParameters.Fp, ref _sizingParameters.FLp);
                
                return Ci;
            }
            catch (Exception ex)
            {
                //Store the exception message with the method name
                SGlobal.clsGlobalVariables obj = SGlobal.clsGlobalVariables.objclsGlobalVariables;
                obj.ExceptionMessage = obj.ExceptionMessage + ex.Message + "  " + "Calculate_UnCorrectedCv()";
                clsException.catchErr(ex);
            }
            return Ci;
        }
        /// <summary>
        /// Method To Calculate Cv Value
        /// </summary>
        public void Calculate_Cv(ref Sizing_DataStructures.sizingDataFromUserInput _sizingDataFromUserInput, ref Sizing_DataStructures.sizingDataFromDatabase _sizingDataFromDatabase, ref Sizing_DataStructures.sizingParameters _sizingParameters)
        {
            try
            {
                // The flow unit selects the density path below: WUnit when QUnit is empty,
                // otherwise QUnit.
                string densityUOM = _sizingDataFromUserInput.densityUnit;
                string flowUOM = "";
                if (_sizingParameters.QUnit == "")
                {
                    flowUOM = _sizingParameters.WUnit;
                }
                else
                {
                    flowUOM = _sizingParameters.QUnit;
                }

                // A negative FL is set to 0; the laminar step later reads FL from the database.
                if (_sizingParameters.FL <= 0)
                {
                    _sizingParameters.FL = 0;
                }

                //Assume ratio of specific heat
                if (_sizingParameters.k == 0)
                {
                    // A zero k defaults to 1.4, which makes Fk = 1 below.
                    _sizingParameters.k = 1.4;
                }


                // Pc and Tc are converted with the user pressure and temperature units, replacing
                // the Pc value from ConvertInputsToSpecificUnits.
                _sizingParameters.Pc_InStandardUnit = objUnitsConversion.convertPressureToBarA(_sizingParameters.Pc, _sizingDataFromUserInput.pressureUnit);
                _sizingParameters.Tc_InStandardUnit = objUnitsConversion.convertTemperatureToDegK(_sizingParameters.Tc, _sizingDataFromUserInput.temperatureUnit);

                //If molecular weight then take molecular weight
                //If Specif gravity calculate molecular weight first and proceed
                
                if (_sizingDataFromUserInput.fluidType.ToLower() == SGlobal.clsGlobalVariables.e_FluidType.Steam.ToString().ToLower())
                {
                    // Steam takes its own path whatever the density unit. Mw 18 is set here, and
                    // CvCalculation_Set5 then sets 18.016.
                    _sizingParameters.Mw = 18;
                    CvCalculation_Set5(ref _sizingParameters, _sizingDataFromUserInput.temperatureUnit);
                }

                else if (densityUOM == "kg/m3 1 bar, 0 deg C" || densityUOM == "lb/ft3 1 bar a, 0 C" || densityUOM == "kg/m3 1 bar a, 0 C" || densityUOM == "kg/m3 P1, T1" || densityUOM == "kg/m3 STD" || densityUOM == "kg/m3 IN"
                    || densityUOM == "lb/ft3 STD" || densityUOM == "lb/ft3 IN" || densityUOM == "lb/ft3 14.73 psi a, 60 F" || densityUOM == "lb/ft3 14.7 psi a, 60 F" || densityUOM == "kg/m3 14.7 psi a, 60 F" || densityUOM == "lb/ft3 P1, T1")
                {
                    // A density given in kg/m3 or lb/ft3 at a stated condition goes through
                    // CvCalculation_Set1, which converts it to rho1 at inlet conditions and
                    // derives Mw from it.
                    CvCalculation_Set1(ref _sizingParameters, _sizingDataFromUserInput.densityUnit);
                }
                else if (densityUOM == "MW")
                {
                    // With MW as the density unit, mass-flow units go to Set2 and volume-flow
                    // units to Set3. Any other unit runs neither, leaving rho1 and the flow fields
                    // as they were.
                    if (flowUOM == "lb/h" || flowUOM == "kg/h" || flowUOM == "kg/s" || flowUOM == "t/d" || flowUOM == "t/h")
                    {
                        CvCalculation_Set2(ref _sizingParameters);
                    }
                    else if (flowUOM == "scfh" || flowUOM == "scfm" || flowUOM == "acfh" || flowUOM == "acfm" || flowUOM == "MM scfd" || flowUOM == "scfd" || flowUOM == "m3/h" || flowUOM == "m3/hr" || flowUOM == "Nm3/h" || flowUOM == "Nm3/hr" || flowUOM == "sm3/h" || flowUOM == "m3/s")
                    {
                        CvCalculation_Set3(ref _sizingParameters);
                    }
                }
                else if (densityUOM == "G")
                {
                    // G with a volume-flow unit goes to Set4. m3/s appears only in the MW list,
                    // and G with a mass unit runs no Set method.
                    if (flowUOM == "scfh" || flowUOM == "scfm" || flowUOM == "acfh" || flowUOM == "acfm" || flowUOM == "MM scfd" || flowUOM == "scfd" || flowUOM == "m3/h" || flowUOM == "m3/hr" || flowUOM == "Nm3/h" || flowUOM == "Nm3/hr" || flowUOM == "sm3/h")
                    {
                        CvCalculation_Set4(ref _sizingParameters);
                    }
                }
                //Assume Fp initail to 1
                _sizingParameters.Fp = 1;

                // Fp starts at 1 and Xtp equals Xt before the laminar step; Calculate_TurbulantCv
                // refines Fp later when the valve and pipe diameters differ.
                _sizingParameters.Xtp = _sizingParameters.Xt;
                //28. Calculate X
                _sizingParameters.X = (_sizingParameters.P1_InStandardUnit - _sizingParameters.P2_InStandardUnit) / _sizingParameters.P1_InStandardUnit;
                //29. Calculate Fk
                _sizingParameters.Fk = _sizingParameters.k / 1.4;
                
                // X is clamped to Fk·Xtp. With k = 1.4 (Fk = 1), Xtp = 0.75 and P1 = 10 bar a, P2
                // = 4 gives X = 0.6, which stays; P2 = 2 gives 0.8, clamped to 0.75.
                if ((_sizingParameters.X > (_sizingParameters.Fk * _sizingParameters.Xtp)))
                {
                    _sizingParameters.X = (_sizingParameters.Fk * _sizingParameters.Xtp);
                }
                // The flow passed to the coefficient step is W_InStandardUnit when QUnit is empty,
                // otherwise Q_InStandardUnit. Set1, Set2, Set4 and Set5 write W_InStandardUnit,
                // and Set3 writes Q_InStandardUnit.
                if (_sizingParameters.QUnit == "")
                {
                    _sizingParameters.FlowRate_InStandardUnit = _sizingParameters.W_InStandardUnit;
                }
                else
                {
                    _sizingParameters.FlowRate_InStandardUnit = _sizingParameters.Q_InStandardUnit;
                }

                // UnCorrectedCv and Cv receive the same value, and Kv is derived from it.
                _sizingParameters.UnCorrectedCv = Calculate_UnCorrectedCv( ref _sizingDataFromUserInput, ref _sizingDataFromDatabase, ref _sizingParameters);

                _sizingParameters.Cv = _sizingParameters.UnCorrectedCv;
                _sizingParameters.Cv = _sizingParameters.UnCorrectedCv;

                _sizingParameters.Kv = objUnitsConversion.convertCvToKv(_sizingParameters.Cv, "KV");
            }
            catch (Exception ex)
            {
                //Store the exception message with the method name
                SGlobal.clsGlobalVariables obj = SGlobal.clsGlobalVariables.objclsGlobalVariables;
                obj.ExceptionMessage = obj.ExceptionMessage + ex.Message + "  " + "Calculate_Cv()";
                clsException.catchErr(ex);
            }
        }
        /// <summary>
        /// Density path for a density stated at a reference condition: rho1 is taken to inlet
        /// conditions, then Mw = 0.08314·rho1·T/P1. rho1 = 11.615, T = 300 K and P1 = 10 bar a give
        /// Mw ≈ 28.97.
        /// </summary>
        private void CvCalculation_Set1(ref Sizing_DataStructures.sizingParameters _sizingParameters, String densityUnit)
        {
            double Z = 1;
            //This Z is by default one for Hydrocarbon and water

            try
            {
                //Density converted to Kg/M3
                _sizingParameters.rho1 = objUnitsConversion.convertDensityToKgM3AtInlet(_sizingParameters.rho, densityUnit, _sizingParameters.Temperature_InStandardUnit, _sizingParameters.P1_InStandardUnit);
                
                _sizingParameters.Mw = 0.08314 * _sizingParameters.rho1 * _sizingParameters.Temperature_InStandardUnit / _sizingParameters.P1_InStandardUnit;

                // The flow conversion receives the local Z of 1, not the struct Z.
                _sizingParameters.W_InStandardUnit = objUnitsConversion.convertGasFlowRateToKgh(_sizingParameters.W, _sizingParameters.WUnit, _sizingParameters.rho1, _sizingParameters.Temperature_InStandardUnit, _sizingParameters.P1_InStandardUnit, Z);
                _sizingParameters.FlowRate_InStandardUnit = _sizingParameters.W_InStandardUnit;
            }
            catch (Exception ex)
            {
                //Store the exception message with the method name
                SGlobal.clsGlobalVariables obj = SGlobal.clsGlobalVariables.objclsGlobalVariables;
                obj.ExceptionMessage = obj.ExceptionMessage + ex.Message + "  " + "CvCalculation_Set1()";
                clsException.catchErr(ex);

            }
        }
        /// <summary>
        /// For MW with a mass-flow unit, one of three inputs fills in the others. With molecular
        /// weight, Gg = Mw/28.97 and rho1 follows from P1, T and the struct Z. With Gg, Z is
        /// computed only when it is zero, then Mw and rho1 follow. With density, Z is always
        /// recomputed and Gg and Mw come from rho1. Finally W is converted to kg/h and becomes the
        /// flow rate.
        /// </summary>
        private void CvCalculation_Set2(ref Sizing_DataStructures.sizingParameters _sizingParameters)
        {
            try
            {
                if (_sizingParameters.IsMolecularWeightAvail == true)
                {
                    _sizingParameters.Gg = _sizingParameters.Mw / 28.97;
                    _sizingParameters.rho1 = ((airMw / 8.314) * (_sizingParameters.Gg * (_sizingParameters.P1_InStandardUnit * 100) / (_sizingParameters.Temperature_InStandardUnit * _sizingParameters.Z)));
                }
                else if (_sizingParameters.IsSpecificGravityAvail == true)
                {
                    if (_sizingParameters.Z == 0)
                    {
                        _sizingParameters.Z = objCalculateProperties.Calculate_Z(_sizingParameters.Temperature_InStandardUnit, Tc, _sizingParameters.P1_InStandardUnit, Pc);
                    }
                    _sizingParameters.Mw = 28.97 * _sizingParameters.Gg;
                    _sizingParameters.rho1 = (28.97 / 8.314) * (_sizingParameters.Gg * (_sizingParameters.P1_InStandardUnit * 100) / (_sizingParameters.Temperature_InStandardUnit * _sizingParameters.Z));
                }
                else if (_sizingParameters.IsDensityAvail == true)
                {
                    //In case User Directly Supplies the Density then Gg can be calculated directly
                    _sizingParameters.Z = objCalculateProperties.Calculate_Z(_sizingParameters.Temperature_InStandardUnit, Tc, _sizingParameters.P1_InStandardUnit, Pc);
                    // This inverts the density form: rho1 = 11.615 at 10 bar a, 300 K and Z = 1
                    // gives Gg ≈ 1.000 and Mw ≈ 28.97.
                    _sizingParameters.Gg = (_sizingParameters.rho1 * (8.314 / 28.97) * (_sizingParameters.Z * _sizingParameters.Temperature_InStandardUnit / (_sizingParameters.P1_InStandardUnit * 100)));
                    _sizingParameters.Mw = 28.97 * _sizingParameters.Gg;
                }
                //39. Convert flowrate to KG / H
                _sizingParameters.W_InStandardUnit = objUnitsConversion.convertGasFlowRateToKgh(_sizingParameters.W, _sizingParameters.WUnit, _sizingParameters.rho1, _sizingParameters.Temperature_InStandardUnit, _sizingParameters.P1_InStandardUnit, _sizingParameters.Z);
                _sizingParameters.FlowRate_InStandardUnit = _sizingParameters.W_InStandardUnit;
            }
            catch (Exception ex)
            {
                //Store the exception message with the method name
                SGlobal.clsGlobalVariables obj = SGlobal.clsGlobalVariables.objclsGlobalVariables;
                obj.ExceptionMessage = obj.ExceptionMessage + ex.Message + "  " + "CvCalculation_Set2()";
                clsException.catchErr(ex);
            }
        }
        /// <summary>
        /// Same three inputs as Set2, for volume-flow units. With molecular weight, rho1 is
        /// computed only when it is still zero. With Gg or density, Z is always recomputed from the
        /// fixed Tc and Pc. The flow converted is Q, or W when Q is zero, and the result goes to
        /// Q_InStandardUnit.
        /// </summary>
        private void CvCalculation_Set3(ref Sizing_DataStructures.sizingParameters _sizingParameters)
        {
            try
            {
                if (_sizingParameters.IsMolecularWeightAvail == true)
                {
                    _sizingParameters.Gg = _sizingParameters.Mw / airMw;
                    if (_sizingParameters.rho1 == 0)
                    {
                        _sizingParameters.rho1 = ((28.97 / 8.314) * (_sizingParameters.Gg * (_sizingParameters.P1_InStandardUnit * 100) / (_sizingParameters.Temperature_InStandardUnit * _sizingParameters.Z)));
                    }
                }
                else if (_sizingParameters.IsSpecificGravityAvail == true)
                {
                    _sizingParameters.Z = objCalculateProperties.Calculate_Z(_sizingParameters.Temperature_InStandardUnit, Tc, _sizingParameters.P1_InStandardUnit, Pc);
                    _sizingParameters.Mw = 28.97 * _sizingParameters.Gg;
                    _sizingParameters.rho1 = (28.97 / 8.314) * (_sizingParameters.Gg * (_sizingParameters.P1_InStandardUnit * 100) / (_sizingParameters.Temperature_InStandardUnit * _sizingParameters.Z));
                }
                else if (_sizingParameters.IsDensityAvail == true)
                {
                    //In Case User Selects option to enter density then use Z to convert from Density to SG
                    _sizingParameters.Z = objCalculateProperties.Calculate_Z(_sizingParameters.Temperature_InStandardUnit, Tc, _sizingParameters.P1_InStandardUnit, Pc);
                    _sizingParameters.Gg = (_sizingParameters.rho1 * (8.314 / airMw) * (_sizingParameters.Z * _sizingParameters.Temperature_InStandardUnit / (_sizingParameters.P1_InStandardUnit * 100)));
                    _sizingParameters.Mw = airMw * _sizingParameters.Gg;
                }
                _sizingParameters.Q_InStandardUnit = objUnitsConversion.convertGasFlowRateToKgh((_sizingParameters.Q == 0) ? _sizingParameters.W : _sizingParameters.Q, _sizingParameters.QUnit, _sizingParameters.rho1, _sizingParameters.Temperature_InStandardUnit, _sizingParameters.P1_InStandardUnit, _sizingParameters.Z);
                _sizingParameters.FlowRate_InStandardUnit = _sizingParameters.Q_InStandardUnit;
            }
            catch (Exception ex)
            {
                //Store the exception message with the method name
                SGlobal.clsGlobalVariables obj = SGlobal.clsGlobalVariables.objclsGlobalVariables;
                obj.ExceptionMessage = obj.ExceptionMessage + ex.Message + "  " + "CvCalculation_Set3()";
                clsException.catchErr(ex);
            }
        }
        /// <summary>
        /// Used for G with volume flow. Here rho1 is always recomputed on the molecular-weight path
        /// while Z is not, and the converted Q is stored in W_InStandardUnit.
        /// </summary>
        private void CvCalculation_Set4(ref Sizing_DataStructures.sizingParameters _sizingParameters)
        {
            try
            {
                if (_sizingParameters.IsMolecularWeightAvail == true)
                {
                    _sizingParameters.Gg = _sizingParameters.Mw / airMw;
                    _sizingParameters.rho1 = ((airMw / 8.314) * (_sizingParameters.Gg * (_sizingParameters.P1_InStandardUnit * 100) / (_sizingParameters.Temperature_InStandardUnit * _sizingParameters.Z)));
                }
                else if (_sizingParameters.IsSpecificGravityAvail == true)
                {
                    _sizingParameters.Z = objCalculateProperties.Calculate_Z(_sizingParameters.Temperature_InStandardUnit, Tc, _sizingParameters.P1_InStandardUnit, Pc);
                    _sizingParameters.Mw = airMw * _sizingParameters.Gg;
                    _sizingParameters.rho1 = ((28.97 / 8.314) * (_sizingParameters.Gg * (_sizingParameters.P1_InStandardUnit * 100) / (_sizingParameters.Temperature_InStandardUnit * _sizingParameters.Z)));
                }
                else if (_sizingParameters.IsDensityAvail == true)
                {
                    //In case User Directly Supplies the Density then Gg can be calculated directly
                    _sizingParameters.Z = objCalculateProperties.Calculate_Z(_sizingParameters.Temperature_InStandardUnit, Tc, _sizingParameters.P1_InStandardUnit, Pc);
                    _sizingParameters.Gg = (_sizingParameters.rho1 * (8.314 / airMw) * (_sizingParameters.Z * _sizingParameters.Temperature_InStandardUnit / (_sizingParameters.P1_InStandardUnit * 100)));
                    _sizingParameters.Mw = airMw * _sizingParameters.Gg;

                }
                //39. Convert flowrate to KG / H
                _sizingParameters.W_InStandardUnit = objUnitsConversion.convertGasFlowRateToKgh(_sizingParameters.Q, _sizingParameters.QUnit, _sizingParameters.rho1, _sizingParameters.Temperature_InStandardUnit, _sizingParameters.P1_InStandardUnit, _sizingParameters.Z);
                _sizingParameters.FlowRate_InStandardUnit = _sizingParameters.W_InStandardUnit;
            }
            catch (Exception ex)
            {
                //Store the exception message with the method name
                SGlobal.clsGlobalVariables obj = SGlobal.clsGlobalVariables.objclsGlobalVariables;
                obj.ExceptionMessage = obj.ExceptionMessage + ex.Message + "  " + "CvCalculation_Set4()";
                clsException.catchErr(ex);
            }
        }
        /// <summary>
        /// Steam path. T1 gets the TBP result at P1 when no temperature was given,
        /// SteamPropertyCalculation supplies V1 and V2, and rho1 = 1/V1 and rho2 = 1/V2. k is the
        /// CPBPT/CVBPT ratio, and W, or Q when W is zero, is converted to kg/h.
        /// </summary>
        private void CvCalculation_Set5(ref Sizing_DataStructures.sizingParameters _sizingParameters,String tempUnit)
        {
            double TBP = 0;
            String SteamCondition = "";
            double Tsuperheat=0;
            double P2Enthalpy = 0;
            double T1 = 0;
            
            try
            {
                double P1 = objUnitsConversion.convertPressureFromBarA(_sizingParameters.P1_InStandardUnit, "MPa a");
                TBP = SGlobal.clsGlobalVariables.TBP(ref P1);
                // A zero T1 is replaced by the TBP result at P1 in MPa and written back in the
                // user temperature unit, so the struct shows the value that was used.
                if (_sizingParameters.T1 == 0)
                {
                    T1 = TBP;
                    _sizingParameters.T1 = objUnitsConversion.convertTemperatureFromDegK(T1, tempUnit);
                }
                else
                {
                    T1 = objUnitsConversion.convertTemperatureToDegK(_sizingParameters.T1, tempUnit);
                }
                SteamPropertyCalculation(_sizingParameters.P1_InStandardUnit, _sizingParameters.P2_InStandardUnit, T1, out _sizingParameters.V1, out _sizingParameters.V2, out Tsuperheat, out SteamCondition, out P2Enthalpy);
                _sizingParameters.Mw = 18.016;
                _sizingParameters.Gg = _sizingParameters.Mw / airMw;
                // k is evaluated at P1 and Temperature_InStandardUnit, not at the local T1 used
                // for the volumes.
                _sizingParameters.k = (Convert.ToDouble(SGlobal.clsGlobalVariables.CPBPT(ref P1, ref _sizingParameters.Temperature_InStandardUnit)) / Convert.ToDouble(SGlobal.clsGlobalVariables.CVBPT(ref P1, ref _sizingParameters.Temperature_InStandardUnit)));
                _sizingParameters.rho1 = 1 / _sizingParameters.V1;
                _sizingParameters.rho2 = 1 / _sizingParameters.V2;
                // Z comes from the fixed Tc and Pc and is used only in the flow conversion below.
                _sizingParameters.Z = objCalculateProperties.Calculate_Z(_sizingParameters.Temperature_InStandardUnit, Tc, _sizingParameters.P1_InStandardUnit, Pc);
                _sizingParameters.W_InStandardUnit = objUnitsConversion.convertGasFlowRateToKgh((_sizingParameters.W == 0) ? _sizingParameters.Q : _sizingParameters.W, _sizingParameters.WUnit, _sizingParameters.rho1, T1, _sizingParameters.P1_InStandardUnit, _sizingParameters.Z);
                _sizingParameters.FlowRate_InStandardUnit = _sizingParameters.W_InStandardUnit;
            }
            catch (Exception ex)
            {
                //Store the exception message with the method name
                SGlobal.clsGlobalVariables obj = SGlobal.clsGlobalVariables.objclsGlobalVariables;
                obj.ExceptionMessage = obj.ExceptionMessage + ex.Message + "  " + "CvCalculation_Set5()";
                clsException.catchErr(ex);
            }
        }
        /// <summary>
        /// Classifies the inlet state from T1 against the TBP result at P1. For a saturated or
        /// superheated state it fills V1 and V2 from VBPT at P1 and at P2 with the same T1, and
        /// OutletEnthalpy from H2BP at P2. Every out parameter starts at 0 or empty, so a liquid
        /// state or an exception returns those values.
        /// </summary>
        public void SteamPropertyCalculation(double P1, double P2 , double T1 ,out double V1, out double V2, out double Tsuperheat, out string str_SteamCondition, out double OutletEnthalpy)
        {
            double TBP = 0;
            V1 = 0;
            V2 = 0;
            Tsuperheat = 0;
            str_SteamCondition = string.Empty;
            OutletEnthalpy = 0;
            
            try
            {
                Tsuperheat = 0;
                double dblTempVariable = objUnitsConversion.convertPressureFromBarA(P1, "MPa a");
                double dblTempVariable2 = objUnitsConversion.convertPressureFromBarA(P2, "MPa a");
                TBP = SGlobal.clsGlobalVariables.TBP(ref dblTempVariable);
                // Saturated covers T1 from TBP down to just above TBP − 5; lower is Liquid, and
                // above TBP is Superheated with Tsuperheat = T1 − TBP. With TBP = 453, T1 = 450 is
                // Saturated, 440 is Liquid, and 460 is Superheated with Tsuperheat 7.
                if (T1 == TBP || (T1 > (TBP - 5) && T1 < TBP))
                {
                    str_SteamCondition = "Saturated";
                }
                else if (T1 < (TBP - 5))
                {
                    str_SteamCondition = "Liquid";
                }
                else if (T1 > TBP)
                {
                    str_SteamCondition = "Superheated";
                    Tsuperheat = T1 - TBP;
                }
                if (str_SteamCondition == "Superheated" || str_SteamCondition == "Saturated")
                {
                    V1 = SGlobal.clsGlobalVariables.VBPT(ref dblTempVariable, ref T1);
                    V2 = SGlobal.clsGlobalVariables.VBPT(ref dblTempVariable2, ref T1);
                    OutletEnthalpy = SGlobal.clsGlobalVariables.H2BP(ref dblTempVariable2);
                }
            }
            catch (Exception ex)
            {
                //Store the exception message with the method name
                SGlobal.clsGlobalVariables obj = SGlobal.clsGlobalVariables.objclsGlobalVariables;
                obj.ExceptionMessage = obj.ExceptionMessage + ex.Message + "  " + "SteamPropertyCalculation()";
                clsException.catchErr(ex);
            }

        }
        /// <summary>
        /// rho1 is taken to inlet conditions from the given density and unit, then Mw =
        /// 0.08314·rho1·T1/P1 using the struct field T1.
        /// </summary>
        private void FlowCalculation_Set1(ref Sizing_DataStructures.sizingParameters _sizingParameters, String DensityUOM)
        {
            try
            {
                //34.Convert rho in kg / m3 AT P1 T1
                _sizingParameters.rho1 = objUnitsConversion.convertDensityToKgM3AtInlet(_sizingParameters.rho, DensityUOM, _sizingParameters.Temperature_InStandardUnit, _sizingParameters.P1_InStandardUnit);

                _sizingParameters.Mw = 0.08314 * _sizingParameters.rho1 * _sizingParameters.T1 / _sizingParameters.P1_InStandardUnit;
            }
            catch (Exception ex)
            {
                //Store the exception message with the method name
                SGlobal.clsGlobalVariables obj = SGlobal.clsGlobalVariables.objclsGlobalVariables;
                obj.ExceptionMessage = obj.ExceptionMessage + ex.Message + "  " + "FlowCalculation_Set1()";
                clsException.catchErr(ex);
            }

        }
        /// <summary>
        /// Converts Tc and Pc with the given units, then sets Gg = Mw/airMw and rho1 from P1, T and
        /// Z; Mw 44 gives Gg ≈ 1.519.
        /// </summary>
        private void FlowCalculation_Set2(ref Sizing_DataStructures.sizingParameters _sizingParameters, String TemperatureUOM, String PressureUOM)
        {
            try
            {
                _sizingParameters.Tc_InStandardUnit = objUnitsConversion.convertTemperatureToDegK(_sizingParameters.Tc, TemperatureUOM);
                _sizingParameters.Pc_InStandardUnit = objUnitsConversion.convertPressureToBarA(_sizingParameters.Pc, PressureUOM);

                _sizingParameters.Gg = (_sizingParameters.Mw / airMw);

                _sizingParameters.rho1 = ((airMw / 8.314) * (_sizingParameters.Gg * (_sizingParameters.P1_InStandardUnit * 100) / (_sizingParameters.Temperature_InStandardUnit * _sizingParameters.Z)));
            }
            catch (Exception ex)
            {
                //Store the exception message with the method name
                SGlobal.clsGlobalVariables obj = SGlobal.clsGlobalVariables.objclsGlobalVariables;
                obj.ExceptionMessage = obj.ExceptionMessage + ex.Message + "  " + "FlowCalculation_Set2()";
                clsException.catchErr(ex);
            }

        }
        /// <summary>
        /// As FlowCalculation_Set2, but when P1 is not positive rho1 falls back to
        /// 0.07528·Mw/28.97. Q_InStandardUnit is then converted to kg/h in place using that rho1.
        /// </summary>
        private void FlowCalculation_Set3(ref Sizing_DataStructures.sizingParameters _sizingParameters, String TemperatureUOM, String PressureUOM)
        {
            try
            {
                _sizingParameters.Tc_InStandardUnit = objUnitsConversion.convertTemperatureToDegK(_sizingParameters.Tc, TemperatureUOM);
                _sizingParameters.Pc_InStandardUnit = objUnitsConversion.convertPressureToBarA(_sizingParameters.Pc, PressureUOM);

                _sizingParameters.Gg = (_sizingParameters.Mw / airMw);
                if (_sizingParameters.P1_InStandardUnit > 0)
                {
                    _sizingParameters.rho1 = ((airMw / 8.314) * (_sizingParameters.Gg * (_sizingParameters.P1_InStandardUnit * 100) / (_sizingParameters.Temperature_InStandardUnit * _sizingParameters.Z)));
                }
                else
                {
                    _sizingParameters.rho1 = 0.07528 * _sizingParameters.Mw / 28.97;
                }
                _sizingParameters.Q_InStandardUnit = objUnitsConversion.convertFlowRateToKgh(_sizingParameters.Q_InStandardUnit, _sizingParameters.QUnit, _sizingParameters.rho1);
            }
            catch (Exception ex)
            {
                //Store the exception message with the method name
                SGlobal.clsGlobalVariables obj = SGlobal.clsGlobalVariables.objclsGlobalVariables;
                obj.ExceptionMessage = obj.ExceptionMessage + ex.Message + "  " + "FlowCalculation_Set3()";
                clsException.catchErr(ex);
            }

        }
        /// <summary>
        /// Mw = airMw·Gg and rho1 from P1, T and the struct Z; Gg = 0.6 gives Mw ≈ 17.38.
        /// </summary>
        private void FlowCalculation_Set4(ref Sizing_DataStructures.sizingParameters _sizingParameters)
        {
            try
            {

                _sizingParameters.Mw = airMw * _sizingParameters.Gg;
                _sizingParameters.rho1 = ((airMw / 8.314) * (_sizingParameters.Gg * (_sizingParameters.P1_InStandardUnit * 100) / (_sizingParameters.Temperature_InStandardUnit * _sizingParameters.Z)));
            }
            catch (Exception ex)
            {
                //Store the exception message with the method name
                SGlobal.clsGlobalVariables obj = SGlobal.clsGlobalVariables.objclsGlobalVariables;
                obj.ExceptionMessage = obj.ExceptionMessage + ex.Message + "  " + "FlowCalculation_Set4()";
                clsException.catchErr(ex);
            }
        }
        /// <summary>
        /// Steam flow path: a zero T1 takes the TBP value at P1. SteamPropertyCalculation writes
        /// its first volume into rho1, which is then inverted, so 0.2 leaves rho1 = 5. Mw is set to
        /// 18 and k to 1.3.
        /// </summary>
        private void FlowCalculation_Set5(ref Sizing_DataStructures.sizingParameters _sizingParameters, String TemperatureUOM)
        {
            double TBP = 0;
            String SteamCondition = "";
            double Tsuperheat = 0;
            double T1 = 0;
            double P2Enthalpy = 0;
            try
            {

                if (_sizingParameters.T1 == 0)
                {
                    double P1 = objUnitsConversion.convertPressureFromBarA(_sizingParameters.P1_InStandardUnit, "MPa a");
                    TBP = SGlobal.clsGlobalVariables.TBP(ref P1);
                    T1 = TBP;
                    _sizingParameters.T1 = objUnitsConversion.convertTemperatureFromDegK(T1, TemperatureUOM);
                }
                else
                {
                    T1 = objUnitsConversion.convertTemperatureToDegK(_sizingParameters.T1, TemperatureUOM);
                }

                SteamPropertyCalculation(_sizingParameters.P1_InStandardUnit, _sizingParameters.P2_InStandardUnit, T1, out _sizingParameters.rho1, out _sizingParameters.V2, out Tsuperheat, out SteamCondition, out P2Enthalpy);
                _sizingParameters.rho1 = 1 / _sizingParameters.rho1;
                _sizingParameters.Mw = 18;
                _sizingParameters.k = 1.3;
            }
            catch (Exception ex)
            {
                //Store the exception message with the method name
                SGlobal.clsGlobalVariables obj = SGlobal.clsGlobalVariables.objclsGlobalVariables;
                obj.ExceptionMessage = obj.ExceptionMessage + ex.Message + "  " + "FlowCalculation_Set5()";
                clsException.catchErr(ex);
            }

        }

        /// <summary>
        /// Method To Calculate Gas Flow Rate
        /// </summary>
        private void Calculate_GasFlowRate(double P1, double P2, double k, double Fp, double Xtp, double Xm, double Fm, double Ym, double Cv, double rho1, ref double W, ref int flowStateFlag)
        {

            double k1 = 0;

            try
            {
                // W = N6·Cv·Fp·Ym·√(Xm·P1·rho1). With Cv 100, Fp 1, Ym 0.8, Xm 0.3, P1 10 and rho1
                // 11.6, √34.8 ≈ 5.90, so W ≈ 27.3·100·0.8·5.90 ≈ 12,880.
                W = N6 * Cv * Fp * Ym * Math.Sqrt(Xm * P1 * rho1);

                // flowStateFlag becomes 1 when Xm is below k1·Xtp and 13 otherwise; results reach
                // the caller only through the ref arguments.
                if (Xm < (k1 * Xtp))
                {
                    flowStateFlag = 1;
                }
                else
                {
                    flowStateFlag = 13;
                }
            }
            catch (Exception ex)
            {
                //Store the exception message with the method name
                SGlobal.clsGlobalVariables obj = SGlobal.clsGlobalVariables.objclsGlobalVariables;
                obj.ExceptionMessage = obj.ExceptionMessage + ex.Message + "  " + "Calculate_GasFlowRate()";
                clsException.catchErr(ex);
            }
        }
        /// <summary>
        /// Method To Calculate Inlet Pressure For Gas Sizing
        /// </summary>
        public double Calculate_InletPressureGas(double Cv, double P2, double W, double T1, double K, double G, double FL, double Alpha, double Di, double Do, double Xtp, double Fp, double Z, ref String str_Msg)
        {
            // Solves for P1 given Cv, P2 and W. A first estimate k uses the choked form; if the
            // drop ratio from that estimate exceeds Fk·Xtp, the flow is reported critical and k is
            // returned. Otherwise a trigonometric cubic root gives G1 and P1 = P2/(1 − G1²). T1 +
            // 273 is used throughout, so T1 is expected in degrees Celsius here.
            double Calculate_InletPressureGasRet = new double();
            // Calculate inlet pressure for gases
            //Inputs-Cv,P2,W,T1,K,G,Alpha,Di,Do,Xtp


            double k = 0;
            double x = 0;
            double z_Tur = 0;
            double B = 0;
            double C = 0;
            double D = 0;
            double E = 0;
            double F = 0;
            double G1 = 0;

            try
            {
                // z_Tur = K/1.4, so K = 1.3 gives about 0.929.
                z_Tur = K / 1.4;
                //Calculate Flow Rate Coefficient Cg
                k = Alpha * 2.94 * W * Math.Pow((T1 + 273) * Z / (G * z_Tur * Xtp), 0.5) / (Fp * Cv);

                // x is the drop ratio if the estimate k were the inlet pressure; k = 10 and P2 = 4
                // give 0.6, which is compared with z_Tur·Xtp to choose the branch.
                x = (k - P2) / k;

                if (x > (z_Tur * Xtp))
                {
                    // str_Msg is a ref parameter, so the caller sees "critical".
                    str_Msg = "critical";
                    Calculate_InletPressureGasRet = k;

                }
                else
                {
                    // C is the flow term without the Xtp root. B, E and F set up the trigonometric
                    // form, whose angle D (in degrees, with π taken as 3.142) picks the root
                    // through the +240° term. G1² equals the drop ratio (P1 − P2)/P1, so G1 = 0.5
                    // with P2 = 6 gives P1 = 8.
                    C = Alpha * 1.96 * W * Math.Pow(((T1 + 273) * Z / G), 0.5) / (Fp * Cv);

                    B = 3 * z_Tur * Xtp * C / P2;
                    E = B * (z_Tur * Xtp - 1) / 2 + Math.Pow(B, 3) / 27;
                    F = Math.Pow(z_Tur * Xtp + Math.Pow(B, 2) / 9, 1.5);
                    D = 180 * Math.Acos(E / F) / 3.142;
                    G1 = 2 * Math.Pow(z_Tur * Xtp + Math.Pow(B, 2) / 9, 0.5) * Math.Cos(3.142 * (D / 3 + 240) / 180) + B / 3;
                    Calculate_InletPressureGasRet = P2 / (1 - Math.Pow(G1, 2));
                }

            }
            catch (Exception ex)
            {
                //Store the exception message with the method name
                SGlobal.clsGlobalVariables obj = SGlobal.clsGlobalVariables.objclsGlobalVariables;
                obj.ExceptionMessage = obj.ExceptionMessage + ex.Message + "  " + "Calculate_InletPressureGas()";
                clsException.catchErr(ex);
            }
            return Calculate_InletPressureGasRet;
        }
        /// <summary>
        /// Method To Calculate Outlet Pressure For Gas
        /// </summary>
        public double Calculate_OutletPressureGas(double Cv, double P1, double W, double T1, double K, double G, double FL, double Alpha, double Di, double Do, double Xtp, double Fp, double Z, String str_Msg)
        {
            // Finds the outlet pressure X1 for a given Cv, P1 and W by stepping the pressure drop
            // 1 % at a time. It stops when the coefficient computed from the drop is within 0.01
            // of Cv, or after 50,000 passes. Alpha is forced to 1 and T1 + 273 is used. X1 is
            // returned, and it stays 0 on exception.
            double Calculate_OutletPressureGasRet = new double();
            double Cg;
            double k;
            double X;
            double Z_Tur;
            double X1 = 0;
            double A, B, C, D;

            double F;

            double Rho2;
            double E;
            double i = 0;//For Loop Counter

            try
            {
                Alpha = 1;
                Z_Tur = K / 1.4;
                // Cg is the flow term at the choked drop, divided by Fp·P1. A Cv below Cg is
                // raised by 0.001 per pass until it reaches Cg.
                Cg = Alpha * 2.94 * W * Math.Pow((T1 + 273) * Z / (G * Z_Tur * Xtp), 0.5) / (Fp * P1);

                while (Cv < Cg)
                {
                    str_Msg = "Valve Cv too small";
                    Cv = Cv + 0.001;
                }


                // The critical branch runs only when Cv equals Cg exactly.
                if (Cv == Cg)
                {

                    // The critical branch starts from the choked pressure drop P1*(1 - Fk*Xtp). It
                    // then moves P2 by 1 % of the drop per pass toward the Cv match. Like the
                    // subcritical loop below, it gives up after 50000 passes.
                    X1 = P1 * (1 - Z_Tur * Xtp);
                    str_Msg = "Critical P2 <";
                    while (true)
                    {
                        // Each pass takes A = P1 − X1, k = A/P1 and X = 1 − k/(3·Z_Tur·Xtp),
                        // computes C and compares it with Cv. F > 0 enlarges the drop and F < 0
                        // shrinks it; A = 2 bar with F > 0 gives E = 2.02, so X1 = P1 − 2.02.
                        A = P1 - X1;
                        k = A / P1;
                        // Rho2 is G·airMw, a fixed value for the whole search.
                        Rho2 = G * airMw;
                        X = 1 - k / (3 * Z_Tur * Xtp);
                        C = (W * Math.Pow((T1 + 273) * Z / (k * Rho2), 0.5) / (Fp * P1 * X * 0.0948));
                        F = C - Cv;

                        i = i + 1;
                        if (Math.Abs(F) < 0.01 || i > 50000)//1% tolerance
                        {
                            break;
                        }
                        E = A + A * 0.01 * F / Math.Abs(F);
                        X1 = P1 - E;
                    }
                }
                else
                {
                    // The subcritical start point comes from the trigonometric root: B² is the
                    // drop ratio, so X1 = P1·(1 − B²). The same 1 % search then refines it.
                    D = Math.Pow((T1 + 273) * Z / G, 0.5);
                    C = Alpha * 1.96 * W * D / (Fp * P1 * Cv);
                    E = 2 * Math.Pow(Z_Tur * Xtp, 0.5);
                    D = -3 * C / E;
                    A = 180 * Math.Acos(D) / 3.142;
                    B = 2 * Math.Pow(Z_Tur * Xtp, 0.5) * Math.Cos(((A / 3 + 240) * 3.142) / 180);
                    X1 = P1 * (1 - Math.Pow(B, 2));
                    while (true)
                    {
                        A = P1 - X1;
                        k = A / P1;
                        Rho2 = G * 28.97;
                        X = 1 - k / (3 * Z_Tur * Xtp);
                        C = (W * Math.Pow((T1 + 273) * Z / (k * Rho2), 0.5) / (Fp * P1 * X * 0.0948));
                        F = C - Cv;
                        i = i + 1;
                        Console.Write(i.ToString());
                        if (Math.Abs(F) < 0.01 || i > 50000)//1% tolerance, or stop after the iteration limit
                        {
                            break;
                        }
                        E = A + A * 0.01 * F / Math.Abs(F);
                        X1 = P1 - E;
                    }
                }
            }
            catch (Exception ex)
            {
                //Store the exception message with the method name
                SGlobal.clsGlobalVariables obj = SGlobal.clsGlobalVariables.objclsGlobalVariables;
                obj.ExceptionMessage = obj.ExceptionMessage + ex.Message + "  " + "Calculate_OutletPressureGas()";
                clsException.catchErr(ex);
            }

            Calculate_OutletPressureGasRet = X1;
            return Calculate_OutletPressureGasRet;
        }
        /// <summary>
        /// A plain difference in whatever unit the two arguments share: 12.5 and 2.5 give 10. A
        /// DeltaP larger than P1 yields a negative result.
        /// </summary>
        public double Calculate_P2(double P1, double DeltaP)
        {
            return (P1 - DeltaP);
        }
        /// <summary>
        /// Y = 1 − X/(3·Fk·Xt) with Fk = k/1.4, held between 0.667 and 1. With k = 1.4 and Xt =
        /// 0.75, X = 0.3 gives 0.867, while X = 0.8 gives 0.644, which is raised to 0.667. A
        /// negative X gives more than 1 and is cut to 1.
        /// </summary>
        public double Calculate_Y(double X, double Xt, double k)
        {
            double Z_Tur = 0;

            double y = 0;

            try
            {
                Z_Tur = k / 1.4;

                y = 1 - X / (3 * Z_Tur * Xt);

                if (y < 0.667)
                {
                    y = 0.667;
                }
                else if (y > 1)
                {
                    y = 1;
                }
            }
            catch (Exception ex)
            {
                //Store the exception message with the method name
                SGlobal.clsGlobalVariables obj = SGlobal.clsGlobalVariables.objclsGlobalVariables;
                obj.ExceptionMessage = obj.ExceptionMessage + ex.Message + "  " + "Calculate_Y()";
                clsException.catchErr(ex);
            }

            return y;
        }
        /// <summary>
        /// Xtp = Xt/Fp² · 0.00214·d⁴/(Xt·Ki·Cv² + 0.00214·d⁴). With Ki = 0 and Fp = 1 it equals Xt,
        /// and a larger Ki·Cv² lowers it. X is then (P1 − P2)/P1, clamped to Xtp·k/1.4.
        /// </summary>
        public void Calculate_Xtp(double P1, double P2, double Cv, double Ki, double ValveInletDia, double FL, double Fm, double Fp, double k, double Xt, ref double X, ref double Xtp)
        {
            try
            {
                //Fp factor and specific heat ratio are included
                Xtp = Xt / Math.Pow(Fp, 2) * (0.00214 * Math.Pow(ValveInletDia, 4) / (Xt * Ki * Math.Pow(Cv, 2) + 0.00214 * Math.Pow(ValveInletDia, 4)));
                X = (P1 - P2) / P1;
                if (X > (Xtp * k / 1.4))
                {
                    X = Xtp * k / 1.4;
                }

            }
            catch (Exception ex)
            {
                //Store the exception message with the method name
                SGlobal.clsGlobalVariables obj = SGlobal.clsGlobalVariables.objclsGlobalVariables;
                obj.ExceptionMessage = obj.ExceptionMessage + ex.Message + "  " + "Calculate_Xtp()";
                clsException.catchErr(ex);
            }
        }

        /// <summary>
        /// Method To Calculate Cv For Laminar Flow
        /// </summary>
        public double Calculate_LaminarCvWithRaynoldsNumber(ref Sizing_DataStructures.sizingDataFromUserInput _sizingDataFromUserInput, ref Sizing_DataStructures.sizingDataFromDatabase _sizingDataFromDatabase, ref Sizing_DataStructures.sizingParameters _sizingParameters)
        {
            // Computes the turbulent coefficient KvBarN for the current X. Outside diverting and
            // leakage runs it then checks the Reynolds number: below 10,000 it searches upward for
            // a laminar coefficient, otherwise it returns the turbulent value, refined for Fp when
            // the valve and pipe diameters differ. Besides the return value it sets Viscosity, FL,
            // Xt, Y, IsChoked, Kv, Fd, RaynoldsNumber, FlowStateCondition and the global laminar
            // labels.
            double KvBarN = 0;

            double KvNew = 0;

            double siftingMu = 0;
            double KvModified = 0;
            double FLModified=0;

            try
            {
                //calculating Kinematic Viscosity
                _sizingParameters.Viscosity = objCalculateProperties.Calculate_GasViscosity(_sizingParameters.Temperature_InStandardUnit, _sizingDataFromDatabase.fluidID);

                // siftingMu = 0.001·Viscosity/(1000·Gg) is also stored in the global
                // G_dKinameticViscosity. It divides by Gg, so the density path must have set Gg
                // first.
                SGlobal.clsGlobalVariables.G_dKinameticViscosity = siftingMu = 0.001 * _sizingParameters.Viscosity / (1000 * _sizingParameters.Gg);

                // FL is looked up with the Cv currently in the struct, and a zero result becomes
                // 0.9.
                _sizingParameters.FL = objGetGasDataFromDatabase.GetFL_FromDatabase(_sizingDataFromUserInput.valveLine, _sizingDataFromUserInput.valveModelID, _sizingDataFromDatabase.FLDataID, _sizingDataFromDatabase.cvCurveID, _sizingDataFromUserInput.ratedCV, _sizingParameters.Cv);
                if (_sizingParameters.FL == 0){
                    _sizingParameters.FL = 0.9;
                }
                // FLModified is 0 at this point in every call, so this copies FL into it.
                if (FLModified == 0)
                {
                    FLModified = _sizingParameters.FL;
                }
                else
                {
                    _sizingParameters.FL = FLModified;
                }
                _sizingParameters.Kv = objUnitsConversion.convertCvToKv(_sizingParameters.Cv, "KV");
                // Xt is looked up by Kv or Cv according to IsKv, and a zero result becomes 0.75.
                if (_sizingParameters.IsKv)
                {
                    _sizingParameters.Xt = objGetGasDataFromDatabase.GetXt_FromDatabase(_sizingDataFromUserInput.valveLine, _sizingDataFromUserInput.valveModelID, _sizingDataFromDatabase.XtDataID, _sizingDataFromDatabase.cvCurveID, _sizingDataFromUserInput.ratedCV, _sizingParameters.Kv);
                }
                else
                {
                    _sizingParameters.Xt = objGetGasDataFromDatabase.GetXt_FromDatabase(_sizingDataFromUserInput.valveLine, _sizingDataFromUserInput.valveModelID, _sizingDataFromDatabase.XtDataID, _sizingDataFromDatabase.cvCurveID, _sizingDataFromUserInput.ratedCV, _sizingParameters.Cv);
                }
                if(_sizingParameters.Xt == 0)
                {
                    _sizingParameters.Xt = 0.75;
                }
                // Below Fk·Xt the coefficient uses Y from Calculate_Y with the actual X. At or
                // above it the flow is choked, with Y = 0.667 and Fk·Xt in place of X. For flow
                // 12,880, Y 0.8, X 0.3, P1 10 and rho1 11.6: 12,880/(27.3·0.8·5.90) ≈ 100.
                if (_sizingParameters.X < (_sizingParameters.Fk * _sizingParameters.Xt))
                {
                    _sizingParameters.Y = Calculate_Y(_sizingParameters.X, _sizingParameters.Xt, _sizingParameters.k);
                    KvBarN = _sizingParameters.FlowRate_InStandardUnit / (N6 * _sizingParameters.Y * Math.Sqrt(_sizingParameters.X * _sizingParameters.P1_InStandardUnit * _sizingParameters.rho1));
                    _sizingParameters.IsChoked = false;
                }
                else
                {
                    _sizingParameters.Y = 0.667;
                    KvBarN = _sizingParameters.FlowRate_InStandardUnit / (_sizingParameters.Y * N6 * Math.Sqrt(_sizingParameters.Fk * _sizingParameters.Xt * _sizingParameters.P1_InStandardUnit * _sizingParameters.rho1));
                    _sizingParameters.IsChoked = true;
                }

                // Diverting and leakage runs return KvBarN without the Reynolds check.
                if(_sizingParameters.isCalculateFlowforDiverting == false)
                {
                    if(_sizingParameters.IsForLeakage == false)
                    {
                        KvNew = KvBarN;

                        bool LoopInitialize = true;

                        // For a blank or initial-calculation line, Fd is 1 and the FL read above
                        // is used. For a named line, FL and Xt are re-read with KvBarN as the
                        // coefficient (converted to Kv first when IsKv), with the same 0.9 and
                        // 0.75 fallbacks, and Fd is still set to 1.
                        if (_sizingDataFromUserInput.valveLine =="" || _sizingDataFromUserInput.valveLine=="Initial Calculation")
                        {
                            _sizingParameters.Fd = 1;
                            FLModified = _sizingParameters.FL;
                        }
                        else
                        {

                            KvModified = objUnitsConversion.convertCvToKv(KvNew, "KV"); 

                            if (_sizingParameters.IsKv)
                            {
                                _sizingParameters.FL = objGetGasDataFromDatabase.GetFL_FromDatabase(_sizingDataFromUserInput.valveLine, _sizingDataFromUserInput.valveModelID, _sizingDataFromDatabase.FLDataID, _sizingDataFromDatabase.cvCurveID, _sizingDataFromUserInput.ratedCV,KvModified);
                                _sizingParameters.Xt = objGetGasDataFromDatabase.GetXt_FromDatabase(_sizingDataFromUserInput.valveLine, _sizingDataFromUserInput.valveModelID, _sizingDataFromDatabase.XtDataID, _sizingDataFromDatabase.cvCurveID, _sizingDataFromUserInput.ratedCV, KvModified);
                            }
                            else
                            {
                                _sizingParameters.FL = objGetGasDataFromDatabase.GetFL_FromDatabase(_sizingDataFromUserInput.valveLine, _sizingDataFromUserInput.valveModelID, _sizingDataFromDatabase.FLDataID, _sizingDataFromDatabase.cvCurveID, _sizingDataFromUserInput.ratedCV, KvNew);
                                _sizingParameters.Xt = objGetGasDataFromDatabase.GetXt_FromDatabase(_sizingDataFromUserInput.valveLine, _sizingDataFromUserInput.valveModelID, _sizingDataFromDatabase.XtDataID, _sizingDataFromDatabase.cvCurveID, _sizingDataFromUserInput.ratedCV, KvNew);
                            }

                            if (_sizingParameters.FL == 0)
                            {
                                _sizingParameters.FL = 0.9;
                            }
                            if (_sizingParameters.Xt == 0)
                            {
                                _sizingParameters.Xt = 0.75;
                            }
                            KvModified = objUnitsConversion.convertCvToKv(KvNew, "KV"); 

                            _sizingParameters.Fd = 1;

                            if (FLModified == 0)
                            {
                                FLModified = _sizingParameters.FL;
                            }
                        }

                        // Re = N4·Fd·W/(siftingMu·√(FL·Kv)) · (FL²·Kv²/(N2·d⁴) + 1)^¼, with d the
                        // valve inlet diameter in its standard unit. The fourth-root factor grows
                        // as Kv rises relative to d², so a large coefficient in a small body
                        // raises Re.
                        _sizingParameters.RaynoldsNumber = N4 * _sizingParameters.Fd * _sizingParameters.FlowRate_InStandardUnit / (siftingMu * Math.Sqrt(FLModified * KvNew)) * Math.Pow(Math.Pow(FLModified, 2) * Math.Pow(KvNew, 2) / (N2 * Math.Pow(_sizingParameters.ValveInletDia_InStandardUnit,4)) + 1, (double)1 / 4);

                        // 0 < Re < 10,000 is treated as laminar. The label goes to the global slot
                        // for the current service condition, and "Basic Mode" shares the Min slot.
                        // A zero or negative Re falls to the turbulent branch.
                        if (_sizingParameters.RaynoldsNumber > 0 && _sizingParameters.RaynoldsNumber < 10000)
                        {
                            if (_sizingDataFromUserInput.ServiceCondName == "Basic Mode")
                            {
                                SGlobal.clsGlobalVariables.Sizing.G_sLaminarMin = "Laminar";
                            }
                            if (_sizingDataFromUserInput.ServiceCondName == "Min")
                            {
                                SGlobal.clsGlobalVariables.Sizing.G_sLaminarMin = "Laminar";
                            }
                            if (_sizingDataFromUserInput.ServiceCondName == "Norm")
                            {
                                SGlobal.clsGlobalVariables.Sizing.G_sLaminarNorm = "Laminar";
                            }
                            if (_sizingDataFromUserInput.ServiceCondName == "Max")
                            {
                                SGlobal.clsGlobalVariables.Sizing.G_sLaminarMax = "Laminar";
                            }

                            // The search starts at 1.3·KvBarN and grows 30 % per failed pass:
                            // KvBarN = 10 gives 13, 16.9, 21.97 and so on.
                            KvNew = KvNew * 1.3;

                            double valveInsideDia = _sizingParameters.ValveInletDia_InStandardUnit;
                            double a1 = 0;
                            double a2 = 0;
                            double a3 = 0;
                            double N30_local = 0;
                            double Lam = 0;
                            double KCheck = 0;
                            double RaynoldsNumber_Backup = 0;

                            
                            // Each pass recomputes Re for the current KvNew, picks the Lam formula
                            // by Kv/d² and Re, then computes KCheck. It returns KvNew once
                            // KCheck/Lam ≤ KvNew. If Re comes out exactly equal to the previous
                            // pass, it returns that earlier pass's KCheck instead.
                            while (LoopInitialize)
                            {
                                _sizingParameters.RaynoldsNumber = (N4 * _sizingParameters.Fd * _sizingParameters.FlowRate_InStandardUnit / (siftingMu * Math.Sqrt(FLModified * KvNew)) * Math.Pow((Math.Pow(FLModified, 2) * Math.Pow(KvNew,2)) / (N2 * Math.Pow(_sizingParameters.ValveInletDia_InStandardUnit, 4)) + 1, 0.25));

                                if (RaynoldsNumber_Backup == _sizingParameters.RaynoldsNumber)
                                {
                                    return KCheck;
                                }

                                // Kv/d² above 0.016·N18, with N18 = 1, selects the first formula
                                // set. Kv 50 with d 50 gives 0.02 and goes here, while Kv 20 with
                                // d 50 gives 0.008 and goes to the else branch.
                                if (((KvNew / Math.Pow(valveInsideDia, 2))> (0.016 * N18)))
                                {
                                    //15-8 - Choking of Laminar flow calculation
                                    if (_sizingParameters.RaynoldsNumber >= 10)
                                    {
                                        // Here a1 is capped at 0.047 and a2 = N2/a1². N30_local is
                                        // capped at 1, and Lam is objSizingCommon.MinimumNonZero
                                        // of it and a3. a3 contains log10(Re/10000), which is
                                        // negative for every Re reaching this point, so a3 is
                                        // below 1.
                                        a1 = KvNew / Math.Pow(valveInsideDia, 2);
                                        if ((a1 > 0.047))
                                        {
                                            a1 = 0.047;
                                        }
                                        a2 = N2 / Math.Pow(a1, 2);
                                        a3 = 1 + 0.33 * Math.Pow(FLModified, 0.5) / Math.Pow(a2, 0.25) * Math.Log10(_sizingParameters.RaynoldsNumber / 10000);
                                        N30_local = 0.026 / FLModified * Math.Sqrt(a2 * _sizingParameters.RaynoldsNumber);
                                        if (N30_local > 1)
                                        {
                                            N30_local = 1;
                                        }
                                        Lam = objSizingCommon.MinimumNonZero(N30_local, a3);
                                    }
                                    else if (_sizingParameters.RaynoldsNumber < 10)
                                    {
                                        // Below Re 10 only the first candidate is used, capped at
                                        // 1.
                                        a1 = KvNew / Math.Pow(valveInsideDia, 2);
                                        a2 = N2 / Math.Pow(a1, 2);
                                        Lam = 0.026 / FLModified * Math.Sqrt(a2 * _sizingParameters.RaynoldsNumber);
                                        if (Lam > 1)
                                        {
                                            Lam = 1;
                                        }
                                    }
                                }
                                else
                                {
                                    //12-8 - Choking of Laminar flow calculation
                                    if (_sizingParameters.RaynoldsNumber >= 10)
                                    {
                                        a1 = KvNew / Math.Pow(valveInsideDia, 2);
                                        // In this branch a2 = 1 + N32·a1^0.66 instead of N2/a1²,
                                        // and Lam is selected the same way.
                                        a2 =  1 + (N32 * Math.Pow(a1, 0.66));
                                        a3 = 1 + 0.33 * Math.Pow(FLModified, 0.5) / Math.Pow(a2, 0.25) * Math.Log10(_sizingParameters.RaynoldsNumber / 10000);
                                        N30_local = 0.026 / FLModified * Math.Sqrt(a2 * _sizingParameters.RaynoldsNumber);

                                        if (N30_local > 1)
                                        {
                                            N30_local = 1;
                                        }
                                        Lam = objSizingCommon.MinimumNonZero(N30_local, a3);
                                    }
                                    else if (_sizingParameters.RaynoldsNumber < 10)
                                    {
                                        a1 = KvNew / Math.Pow(valveInsideDia, 2);
                                        a2 = 1 + (N32 * Math.Pow(a1,0.66));
                                        Lam = 0.026 / FLModified * Math.Sqrt(a2 * _sizingParameters.RaynoldsNumber);
                                        if (Lam > 1)
                                        {
                                            Lam = 1;
                                        }
                                    }
                                }
                                // With a non-zero Q_InStandardUnit, KCheck uses the N22 form with
                                // Mw·T under the root; otherwise it uses the N27 form with Mw in
                                // the denominator. Both divide by DeltaP·(P1 + P2) in bar a, which
                                // CalculateSizingParameters sets before this step in CV and KV
                                // runs.
                                if (_sizingParameters.Q_InStandardUnit != 0)
                                {
                                    KCheck = _sizingParameters.FlowRate_InStandardUnit / (N22 * Lam) * Math.Sqrt(((_sizingParameters.Mw * _sizingParameters.Temperature_InStandardUnit) / (_sizingParameters.DeltaP_InStandardUnit * (_sizingParameters.P1_InStandardUnit + _sizingParameters.P2_InStandardUnit))));
                                }
                                else
                                {
                                    KCheck = _sizingParameters.FlowRate_InStandardUnit / (N27 * Lam) * Math.Sqrt(_sizingParameters.Temperature_InStandardUnit / (_sizingParameters.DeltaP_InStandardUnit * (_sizingParameters.P1_InStandardUnit + _sizingParameters.P2_InStandardUnit) * _sizingParameters.Mw));
                                }

                                // The search succeeds when KCheck/Lam does not exceed the trial
                                // coefficient. Otherwise Re is remembered and KvNew grows by 30 %.
                                if (KCheck / Lam <= KvNew)
                                {
                                    LoopInitialize = false;
                                    return KvNew;
                                }
                                else
                                {
                                    RaynoldsNumber_Backup = _sizingParameters.RaynoldsNumber;
                                    KvNew = KvNew + (KvNew * 0.3);
                                }

                            }

                        }
                        else
                        {
                            // Turbulent result: the service condition is labelled and
                            // FlowStateCondition cleared. KvBarN is refined for Fp only when the
                            // valve inlet diameter differs from the inlet pipe diameter.
                            if (_sizingDataFromUserInput.ServiceCondName == "Basic Mode")
                            {
                                SGlobal.clsGlobalVariables.Sizing.G_sLaminarMin = "Turbulent";
                            }
                            if (_sizingDataFromUserInput.ServiceCondName == "Min")
                            {
                                SGlobal.clsGlobalVariables.Sizing.G_sLaminarMin = "Turbulent";
                            }
                            if (_sizingDataFromUserInput.ServiceCondName == "Norm")
                            {
                                SGlobal.clsGlobalVariables.Sizing.G_sLaminarNorm = "Turbulent";
                            }
                            if (_sizingDataFromUserInput.ServiceCondName == "Max")
                            {
                                SGlobal.clsGlobalVariables.Sizing.G_sLaminarMax = "Turbulent";
                            }

                            double retVal = KvBarN;

                            _sizingParameters.FlowStateCondition = 0;

                            if (_sizingParameters.ValveInletDia_InStandardUnit != _sizingParameters.InletPipeDia_InStandardUnit)
                            {
                                retVal = Calculate_TurbulantCv(ref _sizingDataFromUserInput, ref _sizingDataFromDatabase, ref _sizingParameters, retVal);
                            }

                            return retVal;
                        }
                    }
                    else
                    {
                        return KvBarN;
                    }
                }
                else
                {
                    return KvBarN;
                }

            }
            catch (Exception ex)
            {
                // On exception the last KvNew is returned, which is 0 if the failure came before
                // it was first set.
                clsException.catchErr(ex);
                SGlobal.clsGlobalVariables obj = SGlobal.clsGlobalVariables.objclsGlobalVariables;
                obj.ExceptionMessage = obj.ExceptionMessage + ex.Message + "  " + "Calculate_LaminarCvWithRaynoldsNumber()";
                
            }
            return KvNew;
        }
        /// <summary>
        /// Method To Calculate Cv Value For Gas Or Vapour /Turbulant Flow
        /// </summary>
        public double Calculate_TurbulantCv(ref Sizing_DataStructures.sizingDataFromUserInput _sizingDataFromUserInput, ref Sizing_DataStructures.sizingDataFromDatabase _sizingDataFromDatabase, ref Sizing_DataStructures.sizingParameters _sizingParameters, double Ci)
        {
            // Fixed-point iteration on Fp: each pass recomputes Fp and FLp from the current Ci,
            // then Cv from the choked or non-choked form. While Ci/Cv is below 0.99, Cv becomes
            // the next Ci; otherwise Cv is returned. Ci 100 might give Cv 105 (ratio 0.952,
            // repeat), then 105.8 (ratio 0.992, returned). A Cv below Ci returns at once.
            double Cv = 0;
            bool LoopInitialize = true;
            _sizingParameters.Fp = 1;

            try
            {
                while (LoopInitialize)
                {
                    objSizingCommon.Calculate_FpFlp(_sizingParameters.ValveInletDia_InStandardUnit, _sizingParameters.KSummation, _sizingParameters.Ki, Ci, _sizingParameters.FL, ref _sizingParameters.Fp, ref _sizingParameters.FLp);
                    // Choking compares X with Fk·Xtp. The choked form uses 0.667 and Fk·Xtp in
                    // place of Y and X and sets FlowStateCondition to Choked; otherwise Y and X
                    // are used and the state is 0.
                    if (_sizingParameters.X >= (_sizingParameters.Fk * _sizingParameters.Xtp))
                    {
                        Cv = _sizingParameters.FlowRate_InStandardUnit / (0.667 * N6 * _sizingParameters.Fp * Math.Sqrt(_sizingParameters.Fk * _sizingParameters.Xtp * _sizingParameters.P1_InStandardUnit * _sizingParameters.rho1));
                        _sizingParameters.FlowStateCondition = (int)SGlobal.clsGlobalVariables.Sizing.e_FlowState.Choked;
                    }
                    else
                    {
                        Cv = _sizingParameters.FlowRate_InStandardUnit / (N6 * _sizingParameters.Fp * _sizingParameters.Y * Math.Sqrt(_sizingParameters.X * _sizingParameters.P1_InStandardUnit * _sizingParameters.rho1));
                        _sizingParameters.FlowStateCondition = 0;
                    }
                    
                    
                    if ((Ci / Cv < 0.99))
                    {
                        Ci = Cv;
                    }
                    else
                    {
                        LoopInitialize = true;
                        return Cv;
                    }
                }
            }
            catch (Exception ex)
            {
                clsException.catchErr(ex);
                SGlobal.clsGlobalVariables obj = SGlobal.clsGlobalVariables.objclsGlobalVariables;
                obj.ExceptionMessage = obj.ExceptionMessage + ex.Message + "  " + "Calculate_TurbulantCv()";
            }
            return Cv;
        }

        /// <summary>
        /// Computes a noise level with this class's own helpers. The pressure thresholds pick one
        /// of five regimes, each giving acoustic power WaPa and a peak frequency. These feed the
        /// internal level, transmission loss and velocity correction, which combine into LpAe1m.
        /// Mach numbers at the valve outlet, seat ring and pipe are returned too, and SL gets a
        /// high-Mach correction for a named line above Mach 0.2.
        /// </summary>
        public void aerodynamicNoise(double Fp, double Flp, double lValveModel_ID, double lng_IECTrimStyleID, String str_ValveLine, double RW, long lng_trimType_ID, long lng_Cv_Curve_ID,long lng_FD_DATA_ID, String str_flowDirection, String str_ANSIRating, double InletDensity, double OutletDensity, double FL, double PaPa, double P1Pa, double P2Pa, double MassFlowRate, double T1, double k, double MW, double OutletPipeOD_m, double OutletPipeWallThickness_m, String str_OutletPipeSchedule, double calculatedCv, double ratedCV, double ValveDia, double ValveInletDia_m, double ValveOutletDia_m, double InletPipeDia_m, double OutletPipeDia_m, String str_LengthUM, double insulationID, double thicknessID, out double M2, out double Mo, out double SL, double SeatRingDia, out double MseatDia, out double SLInitial, double Fd, double valveSizeID,double ratingID,double trimSizeID,double trimCharID,double fluidTypeID,double cageTypeID,double valveModelID,double T2, double VSonic, ref double Noise)
        {

            Mo = 0;
            M2 = 0;
            SL = 0;
            MseatDia = 0;
            SLInitial = 0;
            // An RW of zero defaults to 0.25.
            if(RW == 0)
            {
                RW = 0.25;
            }

            double PvcPa = 0;
            double P2cPa = 0;
            double InletPipeThickness_m = 0;
            double PvccPa = 0;
            double P2bPa = 0;
            double Alpha = 0;
            double WaPa = 0;
            double P2ce_Pa = 0;

            double PeakFrequency = 0;
            double Mj;
            double Wms;
            double Tvcc;
            double Cvcc;
            double C2 = 0;
            double Lpi;
            double TL;
            double Lg;
            double Idel_m = 0;
            double LpAe1m;

            try
            {
                // The incoming Flp and Fp are replaced with 0.9 and 1, so every regime below works
                // with Flp/Fp = 0.9.
                Flp = 0.9;
                Fp = 1;
                // With no valve line, the pipe diameters stand in for the valve inlet and outlet
                // diameters.
                if(string.IsNullOrEmpty(str_ValveLine))
                {
                    ValveInletDia_m = InletPipeDia_m;
                    ValveOutletDia_m = OutletPipeDia_m;
                }
                // An Fd of zero becomes 1 so that the jet diameter is not zero.
                if(Fd == 0)
                {
                    Fd = 1;
                }
                // InletPipeThickness_m is the outlet pipe OD minus two walls, that is, its inside
                // diameter; it is the diameter used for M2 and the pipe terms below.
                InletPipeThickness_m = OutletPipeOD_m - (2 * OutletPipeWallThickness_m);

                double localPaPa = PaPa;
                double localP1Pa = P1Pa;
                double localP2Pa = P2Pa;
                double localInletDensity = InletDensity;
                double localMassFlowRate = MassFlowRate;
                double localOutletPipeWallThickness_m = OutletPipeWallThickness_m;
                double localOutletPipeOD_m = OutletPipeOD_m;
                double localValveOutletDia_m = ValveOutletDia_m;
                                
                
                // Example with P1 = 1,000,000 Pa, k = 1.4 and Flp/Fp = 0.9: Pvcc ≈ 528,300, P2c ≈
                // 617,900, Alpha ≈ 0.855, P2b ≈ 360,200 and P2ce ≈ 53,200. P2 = 450,000 then falls
                // in regime 3. The branches test from the highest threshold down.
                Calculate_PressureRatios(localP1Pa, localP2Pa, Flp, Fp, k, out PvcPa, out PvccPa, out P2cPa, out Alpha, out P2bPa, out P2ce_Pa);
                double Dj = Calculate_StdJetDia(Fd, calculatedCv, Flp, Fp);
                if (localP2Pa >= P2cPa)
                {
                    Calculate_Regime1(localP1Pa, T1, k, PvcPa, localInletDensity, localMassFlowRate, Dj, MW, RW, Flp, Fp, out WaPa, out PeakFrequency);
                }
                else if (P2cPa > localP2Pa && localP2Pa >= PvccPa)
                {
                    Calculate_CommonRegime2thru4(localP1Pa, localP2Pa, T1, k, localMassFlowRate, MW, Alpha, out Tvcc, out Cvcc, out Wms, out Mj);
                    Calculate_Regime2(localP1Pa, localP2Pa, PvccPa, Dj, Cvcc, Wms, Mj, Flp, Fp, RW, out WaPa, out PeakFrequency);
                }
                else if (PvccPa > localP2Pa && localP2Pa >= P2bPa)
                {
                    Calculate_CommonRegime2thru4(localP1Pa, localP2Pa, T1, k, localMassFlowRate, MW, Alpha, out Tvcc, out Cvcc, out Wms, out Mj);
                    Calculate_Regime3(Mj, Flp, Fp, Wms, Dj, Cvcc, RW, out WaPa, out PeakFrequency, FL);
                }
                else if (P2bPa > localP2Pa && localP2Pa >= P2ce_Pa)
                {
                    Calculate_CommonRegime2thru4(localP1Pa, localP2Pa, T1, k, localMassFlowRate, MW, Alpha, out Tvcc, out Cvcc, out Wms, out Mj);
                    Calculate_Regime4(Mj, Flp, Fp, Wms, Dj, Cvcc, RW, out WaPa, out PeakFrequency);
                }
                else if (P2ce_Pa > localP2Pa)
                {
                    Calculate_Regime5(T1, Flp, Fp, Dj, k, MW, localMassFlowRate, RW, out WaPa,out PeakFrequency);
                }

                double ValveOutletDia = ValveOutletDia_m;
                if (ValveOutletDia == 0)
                {
                    ValveOutletDia = localValveOutletDia_m;
                }
                /* Step V */

                C2 = Calculate_OutletSonicVelocity(k, T2, MW);
                // Mo, MseatDia and M2 all use the outlet sonic velocity C2 at T2 and
                // OutletDensity, and differ only in diameter. Calculate_MachNo caps each at 1.
                Mo = Calculate_MachNo(localMassFlowRate, ValveOutletDia, OutletDensity, C2);
                MseatDia = Calculate_MachNo(localMassFlowRate, SeatRingDia, OutletDensity, C2);

                /* Step 2 */
                M2 = Calculate_MachNo(localMassFlowRate, InletPipeThickness_m, OutletDensity, C2);
                // Lpi, TL and Lg are computed at the pipe inside diameter and combined by
                // Calculate_SPL into LpAe1m.
                Lpi = Calculate_InternalSPL(WaPa, OutletDensity, C2, InletPipeThickness_m);
                TL = Calculate_TransmissionLoss(C2, OutletDensity, InletPipeThickness_m, OutletPipeWallThickness_m, PaPa, PeakFrequency);
                Lg = Calculate_PipeVelocityCorrection( localMassFlowRate, InletPipeThickness_m, OutletDensity, C2);
                LpAe1m = Calculate_SPL(Lpi, TL, Lg, InletPipeThickness_m, OutletPipeWallThickness_m);

                //Step 12
                if ((Mo > 0.3 || Mo > 0.2) || (M2 > .3 || M2 > .2))
                {
                    // The enclosing test reduces to Mo > 0.2 or M2 > 0.2. A named line with a
                    // positive LpAe1m gets HighMachCorrection, a named line with LpAe1m ≤ 0 gets
                    // SL 0, and any other case takes SL = LpAe1m.
                    if (!string.IsNullOrEmpty(str_ValveLine))
                    {
                        if ((LpAe1m > 0))
                        {
                            // Idel_m is still 0 here, so HighMachCorrection uses the valve outlet
                            // diameter as its inside diameter.
                            SL = HighMachCorrection(Idel_m, localMassFlowRate, OutletDensity, PaPa, localOutletPipeOD_m, localOutletPipeWallThickness_m, localValveOutletDia_m, C2, Lg, LpAe1m);
                        }
                        else
                        {
                            SL = 0;
                        }

                    }
                    else
                    {
                        SL = LpAe1m;
                    }
                }
                else
                {
                    SL = LpAe1m;
                }

                //Rounding-off to 1 decimal
                Noise = System.Math.Round(LpAe1m, 1);
            }
            catch (System.Exception exc)
            {
                clsException.catchErr(exc);
                SGlobal.clsGlobalVariables obj = SGlobal.clsGlobalVariables.objclsGlobalVariables;
                obj.ExceptionMessage = obj.ExceptionMessage + exc.Message + "  " + "aerodynamicNoise()";
            }
        }

        /// <summary>
        /// The pipe velocity, scaled by Idel²/(0.93·d²) and capped at C2, gives K_new. K_new drives
        /// the power term Xsi, scaled by 0.001·M³, plus an internal level and a transmission loss
        /// at frequency 0.2·K_new/d, which together give Ae. LpAe1m and Ae are then added as
        /// energies. An exception returns 0.
        /// </summary>
        public double HighMachCorrection(double valveInsideDia_m, double MassFlowRate, double OutletDensity, double PaPa, double OutletPipeOD_m, double OutletPipeWallThickness_m, double ValveOutletDia_m, double C2, double Lg, double LpAe1m)
        {
            double Idel_m = 0;
            double MComp = 0;
            double K_new = 0;
            double Xsi = 0;
            double TL_att = 0;
            double Lpb = 0;
            double Lpc = 0;
            double Ae = 0;
            double Lpae1m = 0;
            double HighMachCorrectionRet = new double();
            try
            {
                // A zero valve diameter falls back to ValveOutletDia_m.
                if (valveInsideDia_m == 0)
                {
                    valveInsideDia_m = ValveOutletDia_m;
                }
                Idel_m = OutletPipeOD_m - (2 * OutletPipeWallThickness_m);
                MComp = 4 * MassFlowRate / (System.Math.PI * OutletDensity * System.Math.Pow(Idel_m, 2));
                K_new = MComp * System.Math.Pow(Idel_m, 2) / (0.93 * System.Math.Pow(valveInsideDia_m, 2));
                // K_new is capped at C2, so M = K_new/C2 never exceeds 1.
                if (K_new > C2)
                {
                    K_new = C2;
                }
                double tempValue = 1 - System.Math.Pow(valveInsideDia_m, 2) / System.Math.Pow(Idel_m, 2);
                Xsi = MassFlowRate * System.Math.Pow(K_new, 2) / 2 * (System.Math.Pow(tempValue, 2) + 0.2);
                double Strouhal = 0.2 * K_new / valveInsideDia_m;
                double M = K_new / C2;
                double CorrectionFactor = 0.001 * System.Math.Pow(M, 3);
                Lpb = CorrectionFactor * Xsi;
                Lpc = 10 * System.Math.Log10(3.2 * System.Math.Pow(10, 9) * Lpb * OutletDensity * C2 / System.Math.Pow(Idel_m, 2));
                TL_att = Calculate_TransmissionLoss(C2, OutletDensity, Idel_m, OutletPipeWallThickness_m, PaPa, Strouhal);
                Ae = 5 + Lpc + TL_att + Lg - 10 * System.Math.Log10((Idel_m + 2 * OutletPipeWallThickness_m + 2) / (Idel_m + 2 * OutletPipeWallThickness_m));
                // Energy sum 10·log10(10^(L/10) + 10^(Ae/10)): 80 and 80 give 83.0, and 80 and 70
                // give 80.4.
                Lpae1m = 10 * System.Math.Log10(System.Math.Pow(10, LpAe1m / 10) + System.Math.Pow(10, Ae / 10));
            }
            catch (System.Exception exc)
            {
                clsException.catchErr(exc);
                SGlobal.clsGlobalVariables obj = SGlobal.clsGlobalVariables.objclsGlobalVariables;
                obj.ExceptionMessage = obj.ExceptionMessage + exc.Message + "  " + "HighMachCorrection()";
            }
            HighMachCorrectionRet = Lpae1m;
            return HighMachCorrectionRet;
        }
        /// <summary>
        /// Dj = N14·Fd·√(Cv·Flp/Fp); Fd 1, Cv 100 and Flp/Fp 0.9 give 0.0046·√90 ≈ 0.0436.
        /// </summary>
        private double Calculate_StdJetDia(double Fd, double calculatedCv, double Flp, double Fp)
        {
            double Calculate_StdJetDiaRet = new double();
            try
            {
                Calculate_StdJetDiaRet = N14 * Fd * System.Math.Sqrt(calculatedCv * (Flp / Fp));
            }
            catch (System.Exception exc)
            {
                clsException.catchErr(exc);
                SGlobal.clsGlobalVariables obj = SGlobal.clsGlobalVariables.objclsGlobalVariables;
                obj.ExceptionMessage = obj.ExceptionMessage + exc.Message + "  " + "Calculate_StdJetDia()";
            }
            return Calculate_StdJetDiaRet;
        }
        /// <summary>
        /// Pvc is P1 minus the drop times (Fp/Flp)², replaced by P2 if negative. Pvcc =
        /// P1·(2/(k+1))^(k/(k−1)), about 0.528·P1 at k = 1.4. P2c, Alpha = Pvcc/P2c, P2b and P2ce =
        /// P1/(22·Alpha) follow. Every output starts at 0 and stays 0 if an exception occurs.
        /// </summary>
        public void Calculate_PressureRatios(double P1, double P2, double Flp, double Fp, double k, out double Pvc, out double Pvcc, out double P2c, out double Alpha, out double P2b, out double P2ce)
        {
            Pvc = 0;
            Pvcc = 0;
            P2c = 0;
            Alpha = 0;
            P2b = 0;
            P2ce = 0;
            try
            {
                Pvc = (P1 - ((P1 - P2) / (System.Math.Pow((Flp / Fp), 2))));
                if (Pvc < 0)
                {
                    Pvc = P2;
                }
                Pvcc = P1 * (System.Math.Pow((2 / (k + 1)), (k / (k - 1))));
                P2c = P1 - (System.Math.Pow((Flp / Fp), 2)) * (P1 - Pvcc);
                Alpha = Pvcc / P2c;
                P2b = (P1 / (Alpha)) * (System.Math.Pow((1 / k), (k / (k - 1))));
                P2ce = P1 / (22 * Alpha);
            }
            catch (System.Exception exc)
            {
                clsException.catchErr(exc);
                SGlobal.clsGlobalVariables obj = SGlobal.clsGlobalVariables.objclsGlobalVariables;
                obj.ExceptionMessage = obj.ExceptionMessage + exc.Message + "  " + "Calculate_PressureRatios()";
            }
        }
        /// <summary>
        /// Regime 1 (P2 ≥ P2c): Uvc comes from the ratio Pvc/P1, with Psi = W·Uvc²/2 and a local
        /// speed Mvc from T1·(Pvc/P1)^((k−1)/k). Wa = 1e-4·(Uvc/Mvc)^3.6·RW·Psi·(Flp/Fp)²; a speed
        /// ratio of 0.5 gives a factor of about 8.25e-6. The peak frequency is 0.2·Uvc/Dj.
        /// </summary>
        public void Calculate_Regime1(double P1, double T1, double k, double Pvc, double InletDensity, double MassFlowRate, double Dj, double MW, double RW, double Flp, double Fp, out double Wa, out double PeakFrequency)
        {

            double Uvc = 0;
            double Psi = 0;
            double Cvc = 0;
            double Mvc = 0;
            double MvcNew = 0;
            Wa = 0;
            PeakFrequency = 0;
            try
            {
                // A k of exactly 1 is nudged to 1.000001 to avoid division by zero in k/(k − 1).
                if (k == 1)
                {
                    k = 1.000001;
                }
                Uvc = System.Math.Sqrt((2 * (k / (k - 1)) * (1 - System.Math.Pow(Pvc / P1, (k - 1) / k))) * (P1 / InletDensity));
                Psi = MassFlowRate * System.Math.Pow(Uvc, 2) / 2;
                Cvc = T1 * System.Math.Pow((Pvc / P1), ((k - 1) / k));
                Mvc = System.Math.Sqrt((k * 8314 * Cvc) / MW);
                MvcNew = Uvc / Mvc;
                double CorrectionFactor3 = 0.0001 * System.Math.Pow(MvcNew, 3.6);
                Wa = CorrectionFactor3 * RW * Psi * System.Math.Pow(Flp / Fp, 2);
                PeakFrequency = 0.2 * Uvc / Dj;
            }
            catch (System.Exception exc)
            {
                clsException.catchErr(exc);
                SGlobal.clsGlobalVariables obj = SGlobal.clsGlobalVariables.objclsGlobalVariables;
                obj.ExceptionMessage = obj.ExceptionMessage + exc.Message + "  " + "Calculate_Regime1()";
            }
        }
        /// <summary>
        /// Overload that also returns Uvc and Cvc. For the Lowdb cage type, Uvc uses pN and rhoN
        /// instead of P1 and InletDensity. Here Mvc holds the temperature term and Cvc the speed
        /// term, so the roles of those two names are reversed from the other overload.
        /// </summary>
        public void Calculate_Regime1(double P1, double T1, double k, double Pvc, double InletDensity, double MassFlowRate, double Dj, double MW, double RW, double Flp, double Fp,out double Wa, out double PeakFrequency, double cageType,double pN, double rhoN, out double Uvc, out double Cvc)
        {

            Uvc = 0;
            double Psi = 0;
            Cvc = 0;
            double Mvc = 0;
            double MvcNew = 0;
            Wa = 0;
            PeakFrequency = 0;
            try
            {
                if (k == 1)
                {
                    k = 1.000001;
                }
                if (cageType == (int)SGlobal.clsGlobalVariables.Sizing.e_cageType.Lowdb)
                {
                    Uvc = System.Math.Sqrt(2 * (k / (k - 1)) * (1 - System.Math.Pow(Pvc / pN, (k - 1) / k)) * (pN / rhoN));
                }
                else
                {
                    Uvc = System.Math.Sqrt(2 * (k / (k - 1)) * (1 - System.Math.Pow(Pvc / P1, (k - 1) / k)) * (P1 / InletDensity));
                }
                Psi = MassFlowRate * System.Math.Pow(Uvc, 2) / 2;
                Mvc = T1 * System.Math.Pow((Pvc / P1), ((k - 1) / k));
                Cvc = System.Math.Sqrt((k * 8314 * Mvc) / MW);
                MvcNew = Uvc / Cvc;
                double CorrectionFactor3 = 0.0001 * System.Math.Pow(MvcNew, 3.6);
                Wa = CorrectionFactor3 * RW * Psi * System.Math.Pow(Flp / Fp, 2);
                PeakFrequency = 0.2 * Uvc / Dj;
            }
            catch (System.Exception exc)
            {
                clsException.catchErr(exc);
                SGlobal.clsGlobalVariables obj = SGlobal.clsGlobalVariables.objclsGlobalVariables;
                obj.ExceptionMessage = obj.ExceptionMessage + exc.Message + "  " + "Calculate_Regime1()";
            }
        }
        /// <summary>
        /// Regime 2 (P2c &gt; P2 ≥ Pvcc): Wa = 1e-4·Mj^(6.6·(Flp/Fp)²)·RW·Wms times (P1 − P2)/(P1 −
        /// Pvcc). With Flp/Fp = 0.9 the exponent is 5.346, and the fraction runs from 0.81 at P2c
        /// to 1 at Pvcc.
        /// </summary>
        public void Calculate_Regime2(double P1, double P2, double Pvcc, double Dj, double Cvcc, double Wms, double Mj, double Flp, double Fp, double RW, out double Wa, out double PeakFrequency)
        {
            Wa = 0;
            PeakFrequency = 0;

            try
            {
                double CorrectionFactor4 = 0.0001 * System.Math.Pow(Mj, 6.6 * System.Math.Pow((Flp / Fp), 2));
                Wa = CorrectionFactor4 * RW * Wms * ((P1 - P2) / (P1 - Pvcc));
                PeakFrequency = 0.2 * Mj * Cvcc / Dj;
            }
            catch(System.Exception exc)
            {
                clsException.catchErr(exc);
                SGlobal.clsGlobalVariables obj = SGlobal.clsGlobalVariables.objclsGlobalVariables;
                obj.ExceptionMessage = obj.ExceptionMessage + exc.Message + "  " + "Calculate_Regime2()";
            }
        }
        /// <summary>
        /// Regime 3 (Pvcc &gt; P2 ≥ P2b): same correction and frequency as regime 2, without the
        /// pressure fraction.
        /// </summary>
        public void Calculate_Regime3(double Mj, double Flp, double Fp, double Wms, double Dj, double Cvcc, double RW, out double Wa, out double PeakFrequency,double Fl)
        {
            Wa = 0;
            PeakFrequency = 0;
            try
            {
                double CorrectionFactor4 = 0.0001 * System.Math.Pow(Mj, 6.6 * System.Math.Pow((Flp / Fp), 2));
                Wa = CorrectionFactor4 * Wms * RW;
                PeakFrequency = 0.2 * Mj * Cvcc / Dj;
            }
            catch (System.Exception exc)
            {
                clsException.catchErr(exc);
                SGlobal.clsGlobalVariables obj = SGlobal.clsGlobalVariables.objclsGlobalVariables;
                obj.ExceptionMessage = obj.ExceptionMessage + exc.Message + "  " + "Calculate_Regime3()";
            }
        }
        /// <summary>
        /// Regime 4 (P2b &gt; P2 ≥ P2ce): the factor is 1e-4·(Mj²/2)·√2^(6.6·(Flp/Fp)²), and the
        /// peak frequency 0.35·Cvcc/(1.25·Dj·√(Mj² − 1)) needs Mj &gt; 1.
        /// </summary>
        public void Calculate_Regime4(double Mj, double Flp, double Fp, double Wms, double Dj, double Cvcc, double RW, out double Wa, out double PeakFrequency)
        {
            Wa = 0;
            PeakFrequency = 0;
            try
            {
                double CorrectionFactor5 = 0.0001 * (System.Math.Pow(Mj, 2) / 2) * System.Math.Pow(System.Math.Sqrt(2), (6.6 * System.Math.Pow((Flp / Fp), 2)));
                Wa = CorrectionFactor5 * Wms * RW;
                double A = 0.35 * Cvcc;
                double B = 1.25 * Dj * (System.Math.Sqrt(System.Math.Pow(Mj, 2) - 1));
                PeakFrequency = A / B;
            }
            catch (System.Exception exc)
            {
                clsException.catchErr(exc);
                SGlobal.clsGlobalVariables obj = SGlobal.clsGlobalVariables.objclsGlobalVariables;
                obj.ExceptionMessage = obj.ExceptionMessage + exc.Message + "  " + "Calculate_Regime4()";
            }
        }
        /// <summary>
        /// Regime 5 (P2 &lt; P2ce): Mj is replaced by Me fixed at a pressure ratio of 22, which
        /// equals the Mj the common step gives at P2 = P2ce, so the result no longer depends on P2.
        /// At k = 1.4, Me ≈ 2.66.
        /// </summary>
        public void Calculate_Regime5(double T1, double Flp, double Fp, double Dj, double k, double MW, double MassFlowRate, double RW, out double Wa,out double PeakFrequency)
        {
            double Me = 0;
            double Wenm = 0;
            double Te = 0;
            double Ce = 0;
            Wa = 0;
            PeakFrequency = 0;
            try
            {
                Te = (2 * T1) / (k + 1);
                Ce = System.Math.Sqrt((k * 8314 * Te) / MW);
                Wenm = MassFlowRate * System.Math.Pow(Ce, 2) / 2;
                Me = System.Math.Pow(2 / (k - 1) * (System.Math.Pow(22, ((k - 1) / k)) - 1), 0.5);
                double CorrectionFactor5 = 0.0001 * (System.Math.Pow(Me, 2) / 2) * System.Math.Pow(System.Math.Sqrt(2), (6.6 * System.Math.Pow((Flp / Fp), 2)));
                Wa = CorrectionFactor5 * Wenm * RW;
                double A = 0.35 * Ce;
                double B = 1.25 * Dj * (System.Math.Pow((Me * Me) - 1, 0.5));
                PeakFrequency = A / B;
            }
            catch (System.Exception exc)
            {
                clsException.catchErr(exc);
                SGlobal.clsGlobalVariables obj = SGlobal.clsGlobalVariables.objclsGlobalVariables;
                obj.ExceptionMessage = obj.ExceptionMessage + exc.Message + "  " + "Calculate_Regime5()";
            }
        }
        /// <summary>
        /// Shared by regimes 2–4: Tvcc = 2·T1/(k + 1), so 300 K at k = 1.4 gives 250 K; Cvcc
        /// follows from it, and Wms = W·Cvcc²/2. At P2 = P2c, P1/(Alpha·P2) = P1/Pvcc, which makes
        /// Mj exactly 1 for any k.
        /// </summary>
        public void Calculate_CommonRegime2thru4(double P1, double P2, double T1, double k, double MassFlowRate, double MW, double Alpha, out double Tvcc, out double Cvcc, out double Wms, out double Mj)
        {
            Tvcc = 0;
            Cvcc = 0;
            Wms = 0;
            Mj = 0;
            try
            {
                Tvcc = (2 * T1) / (k + 1);
                Cvcc = System.Math.Sqrt((k * 8314 * Tvcc) / MW);
                Wms = MassFlowRate * System.Math.Pow(Cvcc, 2) / 2;
                Mj = System.Math.Sqrt((2 / (k - 1)) * (System.Math.Pow((P1 / (Alpha * P2)), ((k - 1) / k)) - 1));
            }
            catch (System.Exception exc)
            {
                clsException.catchErr(exc);
                SGlobal.clsGlobalVariables obj = SGlobal.clsGlobalVariables.objclsGlobalVariables;
                obj.ExceptionMessage = obj.ExceptionMessage + exc.Message + "  " + "Calculate_CommonRegime2thru4()";
            }
        }
        /// <summary>
        /// √(8314·k·T2/MW); k 1.4, T2 300 and MW 28.97 give about 347.
        /// </summary>
        public double Calculate_OutletSonicVelocity(double k, double T2, double MW)
        {
            double Calculate_OutletSonicVelocityRet = new double();
            try
            {
                Calculate_OutletSonicVelocityRet = System.Math.Pow(((8314 * k * T2) / MW), 0.5);
            }
            catch (System.Exception exc)
            {
                clsException.catchErr(exc);
                SGlobal.clsGlobalVariables obj = SGlobal.clsGlobalVariables.objclsGlobalVariables;
                obj.ExceptionMessage = obj.ExceptionMessage + exc.Message + "  " + "Calculate_OutletSonicVelocity()";
            }
            return Calculate_OutletSonicVelocityRet;
        }
        /// <summary>
        /// 4·W/(π·d²·rho·C2), capped at 1; W 1, d 0.1, rho 5 and C2 300 give about 0.085.
        /// </summary>
        public double Calculate_MachNo(double MassFlowRate, double ValveOutletDia_m, double OutletDensity, double C2)
        {
            double Calculate_MachNoRet = new double();
            try
            {
                Calculate_MachNoRet = ((4.0 * MassFlowRate) / (System.Math.PI * System.Math.Pow(ValveOutletDia_m, 2) * OutletDensity * C2));
                if (Calculate_MachNoRet > 1)
                {
                    Calculate_MachNoRet = 1;
                }
            }
            catch (System.Exception exc)
            {
                clsException.catchErr(exc);
                SGlobal.clsGlobalVariables obj = SGlobal.clsGlobalVariables.objclsGlobalVariables;
                obj.ExceptionMessage = obj.ExceptionMessage + exc.Message + "  " + "Calculate_MachNo()";
            }
            return Calculate_MachNoRet;
        }
        /// <summary>
        /// Velocity method in US units: specific volumes in ft3/lb, flow in lb/h, pipe IDs in
        /// inches. It computes inlet, outlet and body velocities, VSonic and Mach numbers. When the
        /// outlet velocity exceeds 0.9·VSonic, it derives a lower P2 and re-runs
        /// CalculateSizingParameters with IsBackPressure set.
        /// </summary>
        public void Calculate_Velocities(double W, ref Sizing_DataStructures.sizingDataFromUserInput _sizingDataFromUserInput, ref Sizing_DataStructures.sizingDataFromDatabase _sizingDataFromDatabase, ref Sizing_DataStructures.sizingParameters _sizingParameters, ref Sizing_DataStructures.defaultData _defaultData,bool IsFromOrifice)
        {
            double SonicConstant = 3.0557749073643903;
            double GasConstant = 1545.4;
            double GasConstantNew = 0;
            double SpecificVolumeInlet_Ft3Lb = 0;
            double SpecificVolumeOutlet_Ft3Lb = 0;
            double OutletTempFtD = 0;
            double FlowRateLbh = 0;
            double P1_PSI = 0;
            double P2_PSI = 0;
            double SpecificVolumeBackPressure_Ft3Lb = 0;
            try
            {
                //Calculate Inlet Temperature In Deg R
                objUnitsConversion.convertTemperatureFromDegK(_sizingParameters.Temperature_InStandardUnit, "deg r");
                //Calculate Outlet Temperature Using Isentropic Relationship
                P1_PSI = objUnitsConversion.convertPressureFromBarA(_sizingParameters.P1_InStandardUnit, "psi a");
                P2_PSI = objUnitsConversion.convertPressureFromBarA(_sizingParameters.P2_InStandardUnit, "psi a");
                //Calculate Gas Conastant
                GasConstantNew = GasConstant / _sizingParameters.Mw;
                SpecificVolumeInlet_Ft3Lb = objUnitsConversion.convertSpecVolFromMetric(1 / _sizingParameters.rho1, "ft3/lb");

                // The outlet specific volume is v1·(P1/P2)^(1/k); P1/P2 = 2 with k = 1.4 gives
                // about 1.64·v1. The outlet temperature is v2·144·P2/(1545.4/Mw), converted from
                // deg R to K.
                SpecificVolumeOutlet_Ft3Lb = SpecificVolumeInlet_Ft3Lb * System.Math.Pow(P1_PSI / P2_PSI, (1 / _sizingParameters.k));
                // OutletTemp is calculated seperately to get T2 correctly in case of backpressue
                OutletTempFtD = SpecificVolumeOutlet_Ft3Lb * 144 * P2_PSI / GasConstantNew;
                OutletTempFtD = objUnitsConversion.convertTemperatureToDegK(OutletTempFtD, "deg r");

                //Get Flow Rate In LB/Hr
                FlowRateLbh = objUnitsConversion.convertFlowRateFromKgh(W, "lb/h", _sizingParameters.rho);
                //Now Calculate The Inlet Velocities
                _sizingParameters.InletVelocity = (SonicConstant * (FlowRateLbh * SpecificVolumeInlet_Ft3Lb / System.Math.Pow(_sizingParameters.InletPipeID_IN, 2))) / 60;
                // With IsBackPressure already true, the outlet velocity is pinned at 0.9 of the
                // VSonic from the previous pass.
                if (!_sizingParameters.IsBackPressure)
                {
                    _sizingParameters.OutletVelocity = (SonicConstant * (FlowRateLbh * SpecificVolumeOutlet_Ft3Lb / System.Math.Pow(_sizingParameters.OutletPipeID_IN, 2))) / 60;
                }
                else
                {
                    _sizingParameters.OutletVelocity = _sizingParameters.VSonic * 0.9;
                }
                // A zero valve inlet diameter makes the body velocity equal the outlet velocity;
                // otherwise the body velocity uses the outlet specific volume through the valve
                // inlet diameter.
                if (_sizingParameters.ValveInletDia_InInch == 0) // For Butterfly Element Redimesioned
                {
                    _sizingParameters.BodyVelocity = _sizingParameters.OutletVelocity;
                }
                else
                {
                    _sizingParameters.BodyVelocity = (SonicConstant * (FlowRateLbh * SpecificVolumeOutlet_Ft3Lb / System.Math.Pow(_sizingParameters.ValveInletDia_InInch, 2))) / 60;
                }

                //Now Calculate The Sonic Velocities
                _sizingParameters.VSonic = (60 * (System.Math.Sqrt(32.17 * _sizingParameters.k * GasConstantNew * OutletTempFtD))) / 60;

                _sizingParameters.InletMach = _sizingParameters.InletVelocity / ((60 * (System.Math.Sqrt(32.17 * _sizingParameters.k * GasConstantNew * _sizingParameters.Temperature_InStandardUnit))) / 60);
                _sizingParameters.BodyMach = _sizingParameters.BodyVelocity / (_sizingParameters.VSonic);
                _sizingParameters.OutletMach = _sizingParameters.OutletVelocity / (_sizingParameters.VSonic);
                //If Outlet Velocity Is Greater Than 0.9 Then Calculate Reversed P2 And T2 And recalculate
                //all parameters
                if (_sizingParameters.OutletVelocity > 0.9 * _sizingParameters.VSonic)
                {
                    // IsBackPressure is set before re-entry. The new P2 inverts the relation
                    // above, P2 = P1/(v_bp/v1)^k. It is accepted only outside orifice runs, below
                    // P1 and not equal to -99999; otherwise the flag is cleared.
                    _sizingParameters.IsBackPressure = true;
                    SpecificVolumeBackPressure_Ft3Lb = 2.827433388230814 * (_sizingParameters.VSonic * 60) * System.Math.Pow(_sizingParameters.OutletPipeID_IN, 2) / (9.6 * FlowRateLbh);
                    double P2_Calc_PSI = P1_PSI / System.Math.Pow(SpecificVolumeBackPressure_Ft3Lb / SpecificVolumeInlet_Ft3Lb, _sizingParameters.k);
                    double P2_BarA = objUnitsConversion.convertPressureToBarA(P2_Calc_PSI, "psi a");
                    if (!IsFromOrifice && P2_BarA < _sizingParameters.P1_InStandardUnit && P2_Calc_PSI != -99999)
                    {
                        _sizingParameters.P2_InStandardUnit = objUnitsConversion.convertPressureToBarA(P2_Calc_PSI, "psi a");
                        _sizingParameters.P2 = objUnitsConversion.convertPressureFromBarA(_sizingParameters.P2_InStandardUnit, _sizingDataFromUserInput.pressureUnit);
                        _sizingParameters.P2_Inpsia = P2_Calc_PSI;
                        _sizingParameters.P2_InPa = objUnitsConversion.convertPressureFromBarA(_sizingParameters.P2_InStandardUnit, "kPa a");

                        //Changed to M/S
                        if (_sizingDataFromUserInput.velocityUnit == "m/s")
                        {
                            // Velocities are converted to m/s before the recursive call.
                            _sizingParameters.InletVelocity = objUnitsConversion.convertVelocityToMetric(_sizingParameters.InletVelocity, "ft/s");
                            _sizingParameters.BodyVelocity = objUnitsConversion.convertVelocityToMetric(_sizingParameters.BodyVelocity, "ft/s");
                            _sizingParameters.OutletVelocity = objUnitsConversion.convertVelocityToMetric(_sizingParameters.OutletVelocity, "ft/s");

                        }
                        //Calculate all sizing parameters with the calculated P2 value
                        CalculateSizingParameters(ref _sizingDataFromUserInput, ref _sizingDataFromDatabase, ref _sizingParameters, ref _defaultData, IsFromOrifice);
                    }
                    else
                    {
                        _sizingParameters.IsBackPressure = false;
                        if (_sizingDataFromUserInput.velocityUnit == "m/s")
                        {
                            _sizingParameters.InletVelocity = objUnitsConversion.convertVelocityToMetric(_sizingParameters.InletVelocity, "ft/s");
                            _sizingParameters.BodyVelocity = objUnitsConversion.convertVelocityToMetric(_sizingParameters.BodyVelocity, "ft/s");
                            _sizingParameters.OutletVelocity = objUnitsConversion.convertVelocityToMetric(_sizingParameters.OutletVelocity, "ft/s");

                        }
                    }
                }
                else
                {
                    _sizingParameters.IsBackPressure = false;

                    //Changed to M/S
                    if (_sizingDataFromUserInput.velocityUnit == "m/s")
                    {
                        _sizingParameters.InletVelocity = objUnitsConversion.convertVelocityToMetric(_sizingParameters.InletVelocity, "ft/s");
                        _sizingParameters.BodyVelocity = objUnitsConversion.convertVelocityToMetric(_sizingParameters.BodyVelocity, "ft/s");
                        _sizingParameters.OutletVelocity = objUnitsConversion.convertVelocityToMetric(_sizingParameters.OutletVelocity, "ft/s");

                    }
                }
            }
            catch (Exception ex)
            {
                //Store the exception message with the method name
                SGlobal.clsGlobalVariables obj = SGlobal.clsGlobalVariables.objclsGlobalVariables;
                obj.ExceptionMessage = obj.ExceptionMessage + ex.Message + "  " + "Calculate_LiquidVelocities()";
                clsException.catchErr(ex);
            }

        }
        /// <summary>
        /// W is converted to Nm3/h, then scaled to flow at P1 and at P2 by T/(P·273), keeping the
        /// same T for both. Velocity = 354·V/D² with InletPipeDia_MM and OutletPipeDia_MM. Vn 1000,
        /// T 300 K, P1 10 and P2 5 bar a give 109.9 and 219.8. Body velocity, VSonic and back
        /// pressure are left unchanged.
        /// </summary>
        public void Calculate_Velocities_New(double W, ref Sizing_DataStructures.sizingDataFromUserInput _sizingDataFromUserInput, ref Sizing_DataStructures.sizingDataFromDatabase _sizingDataFromDatabase, ref Sizing_DataStructures.sizingParameters _sizingParameters, ref Sizing_DataStructures.defaultData _defaultData,bool IsFromOrifice)
        {
            try
            {
                double Volume_Inlet_Calculated = 0;
                double Volume_Outlet_Calculated = 0;
                double Volume_Normal = 0;
                double P1_AfterConversion = 0;
                double P2_AfterConversion = 0;

                //When Qb is in nm3/hr
                Volume_Normal = objUnitsConversion.convertGasFlowRateFromKgh(W, "Nm3/h", _sizingParameters.rho1, _sizingParameters.Temperature_InStandardUnit, _sizingParameters.P1_InStandardUnit, _sizingParameters.Z);
                P1_AfterConversion = _sizingParameters.P1_InStandardUnit;
                P2_AfterConversion = _sizingParameters.P2_InStandardUnit;
                double T1_AfterConversion = _sizingParameters.Temperature_InStandardUnit;
                Volume_Inlet_Calculated = Volume_Normal * T1_AfterConversion / (P1_AfterConversion * 273);
                Volume_Outlet_Calculated = Volume_Normal * T1_AfterConversion / (P2_AfterConversion * 273);
                _sizingParameters.InletVelocity = 354 * Volume_Inlet_Calculated / (System.Math.Pow(_sizingParameters.InletPipeDia_MM, 2));
                _sizingParameters.OutletVelocity = 354 * Volume_Outlet_Calculated / (System.Math.Pow(_sizingParameters.OutletPipeDia_MM, 2));

            }
            catch (Exception ex)
            {
                //Store the exception message with the method name
                SGlobal.clsGlobalVariables obj = SGlobal.clsGlobalVariables.objclsGlobalVariables;
                obj.ExceptionMessage = obj.ExceptionMessage + ex.Message + "  " + "Calculate_LiquidVelocities()";
                clsException.catchErr(ex);
            }

        }
        
        /// <summary>
        /// Steam velocity: the flow in kg/h divided by rho1 and by rho2 gives inlet and outlet
        /// volume flow, then 354·V/D² as in Calculate_Velocities_New. rho1 and rho2 must already be
        /// set.
        /// </summary>
        public void Calculate_SteamVelocity_New(ref Sizing_DataStructures.sizingParameters _sizingParameters)
        {
            try
            {
                double Volume_Inlet_Calculated = 0;
                double Volume_Outlet_Calculated = 0;
                double Flow = 0;

                //When Qb is given in Kg/hr
                if (_sizingParameters.QUnit == "")
                {
                    Flow = objUnitsConversion.convertFlowRateToKgh(_sizingParameters.W, _sizingParameters.WUnit, _sizingParameters.rho1);
                }
                else
                {
                    Flow = objUnitsConversion.convertFlowRateToKgh(_sizingParameters.Q, _sizingParameters.QUnit, _sizingParameters.rho1);
                }
                //Calculate The Volume AT Inlet And Outlet
                Volume_Inlet_Calculated = Flow / _sizingParameters.rho1;
                Volume_Outlet_Calculated = Flow / _sizingParameters.rho2;

                _sizingParameters.InletVelocity = 354 * Volume_Inlet_Calculated / (System.Math.Pow(_sizingParameters.InletPipeDia_MM, 2));
                _sizingParameters.OutletVelocity = 354 * Volume_Outlet_Calculated / (System.Math.Pow(_sizingParameters.OutletPipeDia_MM, 2));
            }
            catch (Exception ex)
            {
                //Store the exception message with the method name
                SGlobal.clsGlobalVariables obj = SGlobal.clsGlobalVariables.objclsGlobalVariables;
                obj.ExceptionMessage = obj.ExceptionMessage + ex.Message + "  " + "Calculate_LiquidVelocities()";
                clsException.catchErr(ex);
            }
        }
        /// <summary>
        /// Method To Calculate Steam Velocities
        /// </summary>
        private void Calculate_SteamVelocity(ref Sizing_DataStructures.sizingDataFromUserInput _sizingDataFromUserInput, ref Sizing_DataStructures.sizingDataFromDatabase _sizingDataFromDatabase, ref Sizing_DataStructures.sizingParameters _sizingParameters, ref Sizing_DataStructures.defaultData _defaultData, double FlowRate,bool IsFromOrifice)
        {
            // Steam velocities, VSonic and Mach numbers from V1 and V2 in ft3/lb. When outlet Mach
            // exceeds 0.9 and no back pressure is active, P2 is recomputed through PBVH and the
            // whole sizing re-runs. Exceptions are caught without being recorded.
            double IPTemp = _sizingParameters.Temperature_InStandardUnit;
            double OPTemp;

            double CalculatedSecificEnthalpy = 0;

            double P2_ActualAfterMach = 0;

            double SonicConstant = 3.0557749073643903;
            double d1 = _sizingParameters.InletPipeID_IN;
            double d2 = _sizingParameters.OutletPipeID_IN;

            
            try
            {

                OPTemp = IPTemp;

                // Inletpressure_btm is P2 in MPa and Outletpressure_btm is P1 in MPa. HBPT at P1
                // and the inlet temperature gives OutletEnthalpy, which is passed with P2 to TBPH
                // for T2 and to VBPH for V2.
                double Inletpressure_btm = objUnitsConversion.convertPressureFromBarA(_sizingParameters.P2_InStandardUnit, "MPa a");
                double Outletpressure_btm = objUnitsConversion.convertPressureFromBarA(_sizingParameters.P1_InStandardUnit, "MPa a");

                double TBP = SGlobal.clsGlobalVariables.TBP(ref Inletpressure_btm);
                CalculatedSecificEnthalpy = SGlobal.clsGlobalVariables.HBPT(ref Outletpressure_btm, ref OPTemp);
                double OutletEnthalpy = CalculatedSecificEnthalpy;
                CalculatedSecificEnthalpy = CalculatedSecificEnthalpy * 0.429923;

                _sizingParameters.T2_StandardUnit = SGlobal.clsGlobalVariables.TBPH(ref Inletpressure_btm, ref OutletEnthalpy);
                _sizingParameters.T2 = objUnitsConversion.convertTemperatureFromDegK(_sizingParameters.T2_StandardUnit, _sizingDataFromUserInput.temperatureUnit);
                _sizingParameters.V2 = SGlobal.clsGlobalVariables.VBPH(ref Inletpressure_btm, ref OutletEnthalpy);
                double FlowRate_Lb = 0;
                double Flow = 0;
                // Mass flow is converted to kg/h with density Gf·1000 and then to lb/h; with a
                // volume unit, the FlowRate argument is converted instead.
                if (_sizingParameters.QUnit == "")
                {
                    FlowRate_Lb = objUnitsConversion.convertFlowRateToKgh(_sizingParameters.W, _sizingParameters.WUnit, _sizingParameters.Gf*1000);
                    Flow = objUnitsConversion.convertFlowRateFromKgh(FlowRate_Lb, "lb/h", 1000);
                }
                else
                {
                    Flow = objUnitsConversion.convertFlowRateFromKgh(FlowRate, "lb/h", 1000);
                }


                //Calculate Inlet Temperature In Deg R
                IPTemp = objUnitsConversion.convertTemperatureFromDegK(_sizingParameters.Temperature_InStandardUnit, "deg r");


                double P1_PSI = objUnitsConversion.convertPressureFromBarA(_sizingParameters.P1_InStandardUnit, "psi a");
                double P2_PSI = objUnitsConversion.convertPressureFromBarA(_sizingParameters.P2_InStandardUnit, "psi a");
                double SpecificVolumeInlet_Ft3Lb = objUnitsConversion.convertSpecVolFromMetric(_sizingParameters.V1, "ft3/lb");
                double SpecificVolumeOutlet_Ft3Lb = objUnitsConversion.convertSpecVolFromMetric(_sizingParameters.V2, "ft3/lb");

                //Now Calculate The V1 Velocities
                _sizingParameters.InletVelocity = (SonicConstant * (Flow * SpecificVolumeInlet_Ft3Lb / System.Math.Pow(d1, 2))) / 60;
                if (!_sizingParameters.IsBackPressure)
                {
                    _sizingParameters.OutletVelocity = (SonicConstant * (Flow * SpecificVolumeOutlet_Ft3Lb / System.Math.Pow(d2, 2))) / 60;
                }
                else
                {
                    _sizingParameters.OutletVelocity = _sizingParameters.VSonic * 0.9;
                }

                //For Calculating The Sonic Vel
                _sizingParameters.VSonic = (4650 * (System.Math.Sqrt((_sizingParameters.P2_Inpsia * SpecificVolumeOutlet_Ft3Lb)))) / 60;

                // OutletMachNumber is taken before the m/s conversion below, so it is a ratio of
                // ft/s values; VSonic above uses the current P2_Inpsia and outlet volume.
                double OutletMachNumber = _sizingParameters.OutletVelocity / _sizingParameters.VSonic;

                if (_sizingParameters.ValveInletDia_InInch == 0) // For Butterfly Element Redimesioned
                {
                    _sizingParameters.BodyVelocity = _sizingParameters.OutletVelocity;
                }
                else
                {
                    _sizingParameters.BodyVelocity = (SonicConstant * (Flow * SpecificVolumeOutlet_Ft3Lb / System.Math.Pow(_sizingParameters.ValveInletDia_InInch, 2))) / 60;
                }
                _sizingParameters.InletMach = _sizingParameters.InletVelocity / ((4650 * (System.Math.Sqrt((_sizingParameters.P1_Inpsia * SpecificVolumeInlet_Ft3Lb))) / 60));
                _sizingParameters.BodyMach = _sizingParameters.BodyVelocity / ((4650 * System.Math.Sqrt((_sizingParameters.P2_Inpsia * SpecificVolumeOutlet_Ft3Lb)) / 60));
                _sizingParameters.OutletMach = OutletMachNumber;

                if (_sizingDataFromUserInput.velocityUnit == "m/s")
                {
                    _sizingParameters.InletVelocity = objUnitsConversion.convertVelocityToMetric(_sizingParameters.InletVelocity, "ft/s");
                    _sizingParameters.BodyVelocity = objUnitsConversion.convertVelocityToMetric(_sizingParameters.BodyVelocity, "ft/s");
                    _sizingParameters.OutletVelocity = objUnitsConversion.convertVelocityToMetric(_sizingParameters.OutletVelocity, "ft/s");
                }

                // The !IsBackPressure condition keeps this block from running when the flag is
                // already set. The flag is set here and cleared again if the new P2 is rejected.
                if (OutletMachNumber > 0.9 && !_sizingParameters.IsBackPressure)
                {
                    _sizingParameters.IsBackPressure = true;
                    // v2_Actual is built from VSonic, d2 and Flow, converted to metric, and passed
                    // with OutletEnthalpy to PBVH for a P2 in MPa. That P2 is accepted outside
                    // orifice runs when it is below P1 and not equal to -99999.
                    double v2_Actual = 2.827433388230814 * (_sizingParameters.VSonic * 60) * System.Math.Pow(d2, 2) / (9.6 * Flow);
                    double Velocity_Actual = objUnitsConversion.convertSpecVolToMetric(v2_Actual, "ft3/lb");
                    P2_ActualAfterMach = SGlobal.clsGlobalVariables.PBVH(ref Velocity_Actual, ref OutletEnthalpy);

                    double P2_InBarA = objUnitsConversion.convertPressureToBarA(P2_ActualAfterMach,"MPa a");
                    
                    if(!IsFromOrifice && P2_InBarA < _sizingParameters.P1_InStandardUnit && P2_ActualAfterMach != -99999)        //For checking If outlet Pressure BELOW inlet Pressure
                    {
                        _sizingParameters.P2_InStandardUnit = objUnitsConversion.convertPressureToBarA(P2_ActualAfterMach, "MPa a");
                        _sizingParameters.P2 = objUnitsConversion.convertPressureFromBarA(_sizingParameters.P2_InStandardUnit, _sizingDataFromUserInput.pressureUnit);
                        _sizingParameters.P2_Inpsia = objUnitsConversion.convertPressureFromBarA(_sizingParameters.P2_InStandardUnit, "psi a");
                        _sizingParameters.P2_InPa = objUnitsConversion.convertPressureFromBarA(_sizingParameters.P2_InStandardUnit, "kPa a");
                        CalculateSizingParameters(ref _sizingDataFromUserInput, ref _sizingDataFromDatabase, ref _sizingParameters, ref _defaultData, IsFromOrifice);
                    }
                    else
                    {
                        _sizingParameters.IsBackPressure = false;
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Method To Calculate Internal SPL.
        /// </summary>
        public double Calculate_InternalSPL(double Wa, double OutletDensity, double C2, double Di)
        {
            // Lpi = 10·log10(3.2e9·Wa·rho2·C2/Di²); doubling Wa adds about 3 dB, and halving Di
            // adds about 6 dB.
            double Calculate_InternalSPLRet = new double();
            try
            {
                Calculate_InternalSPLRet = 10 * System.Math.Log10(3.2 * System.Math.Pow(10, 9) * Wa * OutletDensity * C2 / System.Math.Pow(Di, 2));
            }
            catch (Exception ex)
            {
                clsException.catchErr(ex);
                //Store the exception message with the method name
                SGlobal.clsGlobalVariables obj = SGlobal.clsGlobalVariables.objclsGlobalVariables;
                obj.ExceptionMessage = obj.ExceptionMessage + ex.Message + "  " + "Calculate_MachNo()";
            }
            return Calculate_InternalSPLRet;
        }
        /// <summary>
        /// Method To Calculate Transmission Loss
        /// </summary>
        public double Calculate_TransmissionLoss(double C2, double OutletDensity, double Di, double PipeWallThickness, double Pa, double PeakFrequency)
        {
            // Ring, coincidence and critical frequencies from Di, C2 and wall thickness set Bcorr
            // and factor1 for the band the peak frequency falls in. With Di 0.1 m, wall 0.005 m
            // and C2 343: f_ring ≈ 15,900, f_coin ≈ 3,980 and f_crit ≈ 2,590.
            double Calculate_TransmissionLossRet = new double();
            double f_ring, f_crit, f_coin;
            double Bcorr = 0;
            double factor1 = 0;
            try
            {
                // A zero ambient pressure becomes 101325 Pa, which makes the last factor in the
                // formula 1.
                if (Pa == 0)
                {
                    Pa = 101325;
                }
                f_ring = 5000 / (System.Math.PI * Di);
                f_coin = (f_ring / 4) * (C2 / 343);
                f_crit = (System.Math.Sqrt(3) * System.Math.Pow(343, 2) / (System.Math.PI * PipeWallThickness * 5000));
                // Below f_coin, Bcorr = (f_coin/f_ring)^(2/3)·(f/f_coin)^4; from f_coin up to
                // f_ring it is (f/f_ring)^(2/3), and above f_ring it is 1. factor1 is f_coin, or f
                // at or above f_coin, divided by f_crit, capped at 1.
                if (PeakFrequency < f_coin)
                {
                    Bcorr = System.Math.Pow(f_coin / f_ring, 2.0 / 3) * System.Math.Pow(PeakFrequency / f_coin, 4);
                    if (f_coin < f_crit)
                    {
                        factor1 = f_coin / f_crit;
                    }
                    else if (f_coin >= f_crit)
                    {
                        factor1 = 1;
                    }
                }
                else if (PeakFrequency >= f_coin)
                {
                    if (PeakFrequency < f_ring)
                    {
                        Bcorr = System.Math.Pow(PeakFrequency / f_ring, 2.0 / 3);
                    }
                    else if (PeakFrequency >= f_ring)
                    {
                        Bcorr = 1;
                    }
                    if (PeakFrequency < f_crit)
                    {
                        factor1 = PeakFrequency / f_crit;
                    }
                    else if (PeakFrequency >= f_crit)
                    {
                        factor1 = 1;
                    }
                }
                Calculate_TransmissionLossRet = 10 * System.Math.Log10(7.6 * System.Math.Pow(10, -7) * System.Math.Pow(C2 / (PipeWallThickness * PeakFrequency), 2) * (Bcorr / (OutletDensity * C2 / (415 * factor1) + 1)) * (Pa / 101325));
            }
            catch (Exception ex)
            {
                clsException.catchErr(ex);
                //Store the exception message with the method name
                SGlobal.clsGlobalVariables obj = SGlobal.clsGlobalVariables.objclsGlobalVariables;
                obj.ExceptionMessage = obj.ExceptionMessage + ex.Message + "  " + "Calculate_TransmissionLoss()";
            }
            return Calculate_TransmissionLossRet;
        }
        /// <summary>
        /// Method To Calculate Pipe Velocity Correction
        /// </summary>
        public double Calculate_PipeVelocityCorrection(double MassFlowRate, double Di, double OutletDensity, double C2)
        {
            // Lg = 16·log10(1/(1 − M)) with M capped at 0.85: M 0.5 gives about 4.8 dB, and the
            // cap gives about 13.2 dB.
            double MachFlowRateInCrossSectionalArea = 0;
            double PipeVelocityCorrection = 0;

            try
            {
                MachFlowRateInCrossSectionalArea = 4.0 * MassFlowRate / (System.Math.PI * System.Math.Pow(Di, 2) * OutletDensity * C2);
                if (MachFlowRateInCrossSectionalArea > 0.85)
                {
                    MachFlowRateInCrossSectionalArea = 0.85;
                }
                PipeVelocityCorrection = 16 * System.Math.Log10(1 / (1 - MachFlowRateInCrossSectionalArea));
            }
            catch (Exception ex)
            {
                clsException.catchErr(ex);
                //Store the exception message with the method name
                SGlobal.clsGlobalVariables obj = SGlobal.clsGlobalVariables.objclsGlobalVariables;
                obj.ExceptionMessage = obj.ExceptionMessage + ex.Message + "  " + "Calculate_PipeVelocityCorrection()";
            }
            return PipeVelocityCorrection;
        }
        /// <summary>
        /// LpAe1m = 5 + Lpi + TL + Lg minus 10·log10((Di + 2 + 2t)/(Di + 2t)); Di 0.1 m and t 0.005
        /// m subtract about 12.8 dB.
        /// </summary>
        public double Calculate_SPL(double Lpi, double TL, double Lg, double Di, double OutletPipeWallThickness_m)
        {
            double Lpi_out;
            double Lpae_1m = 0;
            try
            {
                Lpi_out = 5 + Lpi + TL + Lg;
                Lpae_1m = Lpi_out - 10 * System.Math.Log10((Di + 2 + 2 * OutletPipeWallThickness_m) / (Di + 2 * OutletPipeWallThickness_m));
            }
            catch (Exception ex)
            {
                clsException.catchErr(ex);
                //Store the exception message with the method name
                SGlobal.clsGlobalVariables obj = SGlobal.clsGlobalVariables.objclsGlobalVariables;
                obj.ExceptionMessage = obj.ExceptionMessage + ex.Message + "  " + "Calculate_SPL()";
            }
            return Lpae_1m;
        }
        // *************************************************************************
        // Checks the calculated Cv/Kv against the rated value
        // *************************************************************************
        private void ErrorCheck(double BodyMatlId, double RatingId, double TrimType_ID, double Mo, double M2, String str_FluidType, int int_flowStateFlag, String str_trimType, double Cv, double Kv, bool isKv, double ratedCV, String str_ValveLine, String str_rating, String str_BodyMaterial, double Temperature, double P1, double P2, String str_pressureUM, String str_temperatureUM, double ValveDia, double MaxVelocityDiameter, double SL, double MaxLimitSL, double language, ref bool IsRatedCvLess, ref double ErrorNumber,double ValveInletDia)
        {
            // Rounds the coefficient chosen by isKv and sets IsRatedCvLess when a positive rated
            // value is below it. Kv and Cv are by-value copies, so the rounding affects only this
            // comparison. IsRatedCvLess is only ever set to true here, never cleared.
            try
            {
                if (isKv)
                {
                    if (Kv == System.Double.NaN || System.Double.IsInfinity(Kv))
                    {
                        Kv = 0;
                    }
                    // Rounding bands: up to 5 keeps two places, or three when two places give 0,
                    // so 0.0042 becomes 0.004. Over 5 up to 100 keeps one place (57.34 → 57.3),
                    // and over 100 keeps none (245.6 → 246). A rated 100 against 100.4, which
                    // rounds to 100, does not flag.
                    if (Kv >= 0 && Kv <= 5)
                    {
                        if (System.Math.Round(Kv, 2) == 0)
                            Kv = System.Math.Round(Kv, 3);
                        else
                            Kv = System.Math.Round(Kv, 2);
                    }
                    else if (Kv > 5 && Kv <= 100)
                    {
                        Kv = System.Math.Round(Kv, 1);
                    }
                    else if (Kv > 100)
                    {
                        Kv = System.Math.Round(Kv, 0);
                    }
                    if (ratedCV < Kv && ratedCV > 0)
                    {
                        IsRatedCvLess = true;
                    }
                }
                else
                {
                    if (Cv == System.Double.NaN || System.Double.IsInfinity(Cv))
                    {
                        Cv = 0;
                    }
                    // Cv uses the same bands as Kv above and is compared against the same ratedCV.
                    if (Cv >= 0 && Cv <= 5)
                    {
                        if (System.Math.Round(Cv, 2) == 0)
                            Cv = System.Math.Round(Cv, 3);
                        else
                            Cv = System.Math.Round(Cv, 2);
                    }
                    else if (Cv > 5 && Cv <= 100)
                    {
                        Cv = System.Math.Round(Cv, 1);
                    }
                    else if (Cv > 100)
                    {
                        Cv = System.Math.Round(Cv, 0);
                    }
                    if (ratedCV < Cv && ratedCV > 0)
                    {
                        IsRatedCvLess = true;
                    }
                }
            }
            catch (Exception ex)
            {
                //Store the exception message with the method name
                SGlobal.clsGlobalVariables obj = SGlobal.clsGlobalVariables.objclsGlobalVariables;
                obj.ExceptionMessage = obj.ExceptionMessage + ex.Message + "  " + "ErrorCheck()";
                clsException.catchErr(ex);
            }

        }
    }
}
