/*
 * Plain data carriers for a sizing calculation: structs that group the inputs, limits,
 * intermediate values and results that other code reads and writes, and enums that give numeric
 * codes to flow states and valve kinds. None of these types has a method, constructor or check, so
 * each field holds whatever its last writer stored, and an unwritten field is 0, false or null.
 * The structs are value types: assigning one, or passing it without ref, copies every field, so a
 * callee's changes reach the caller only through ref, out or a returned copy.
 */
using System;
namespace QuaroDor
{
    /// <summary>
    /// Serves only as an enclosing scope, so callers write Sizing_DataStructures.DSHParameters and
    /// so on; the class has no fields of its own, so an instance of it carries no state.
    /// </summary>
    public class Sizing_DataStructures
    {

        /// <summary>
        /// Has the same fields as PRDSParameters except OutPressure; the two are distinct types, so
        /// one converts to the other only by copying fields one by one.
        /// </summary>
        public struct DSHParameters
        {
            public double InFlowRate, OutFlowRate, SWFlowRate, InPressure, SWPressure;
            public double InTemperature, OutTemperature, SWTemperature, InEnthalpy, OutEnthalpy, SWEnthalpy;
            public double VelocityLimit;
        }

        /// <summary>
        /// Codes run from 1 to 13 with no member for 0, so default(FlowStateCondition), or a zero
        /// int cast to it, names no member and falls to the default branch of a switch. Enum.Parse
        /// by name is case-sensitive unless told otherwise, so "flashing" fails where "Flashing"
        /// succeeds.
        /// </summary>
        public enum FlowStateCondition
        {
            subcritical = 1,
            cavitating = 2,
            Flashing = 3,
            incipient = 4,
            laminar = 5,
            transitional = 6,
            acceptableCavitation = 7,
            cavitationLevelExceed = 8,
            pressureTooHigh = 9,
            soundLevelTooHigh = 10,
            cageVelocityTooHigh = 11,
            bodyVelocityTooHigh = 12,
            critical = 13
        }

        /// <summary>
        /// Most figures come as a Plate field and a Valve field, for Cv, velocity, noise and Mach
        /// values, so one copy of the struct holds both sides for comparison.
        /// </summary>
        public struct OrificeParameters
        {
            public double SystemSPL, machLim, d2, sysP1, sysP2, Pi, v2;
            public double MaxPlateCv, PlateCv, PlateVelocity, PlateMachNumber, PlateNoise,
                ValveCv, ValveVelocity, ValveNoise;
            public double orificePlateSizeID, orificeSchId, orificePlateSize;
            public double OriginalSysP1, deltaPbyP1;
            /// <summary>
            /// IsError and Warning are strings, not flags, and start as null, so a test on them
            /// must handle null as well as empty text.
            /// </summary>
            public string IsError, Warning;
            public double ValveInletVelocity, ValveBodyVelocity, PlateInletVelocity, PlateBodyVelocity;
            public double ValveInletMach, ValveBodyMach, ValveOutletMach, PlateInletMach, PlateBodyMach;
        }

        public struct PRDSParameters
        {
            public double InFlowRate, OutFlowRate, SWFlowRate, InPressure, OutPressure, SWPressure;
            public double InTemperature, OutTemperature, SWTemperature, InEnthalpy, OutEnthalpy, SWEnthalpy;
            public double VelocityLimit;
        }

        /// <summary>
        /// Values start at 111, so default(ValveType) is 0 and names no member; casting any int,
        /// even one outside 111 to 113, succeeds without error.
        /// </summary>
        public enum ValveType
        {
            Mixing = 111,
            Diverting = 112,
            MixingShortened = 113
        }

        /// <summary>
        /// The language is held both as text and as an Int32 ID, and nothing here ties the two
        /// together, so code that sets one must set the other.
        /// </summary>
        public struct defaultData
        {
            public double defaultMaxLiquidVelocity, defaultMaxSoundLevel, defaultPreliminaryFL, defaultMaxDesignPressure;
            public string language;
            public Int32 languageID;
        }

        /// <summary>
        /// Identifier fields such as cvCurveID are doubles, so comparing one with an int key first
        /// converts the int to double; an unset ID reads 0.0.
        /// </summary>
        public struct sizingDataFromDatabase
        {
            public string flowType;
            public double inletPipeDiameterStandardUnit, outletPipeDiameterStandardUnit, valveDiameterStandardUnit, maxRatedCv;
            public double sizingDataCodeID, cvCurveID, noiseDataID, RW, trimTypeID, cageTypeID, FLDataID, XtDataID, FDDataID;
            public double inletPipeDiameterID, outletPipeDiameterID, valveDiameterID, valveInletDiameterID, valveOutletDiameterID;
            public string ratingClass;
            public double trimCharID, trimFormID, trimSizeID;
            public string flowState;
            public double IECTrimTypeID, KcLimitID, ServicesID, insulationID, thicknessID, fluidID, valveTypeId;
        }

        /// <summary>
        /// Several choices are kept both as text and as an ID, for example trimType with trimTypeID
        /// and flowDirection with flowDirectionID; the struct does not keep such pairs in step, and
        /// unit fields are strings it never checks.
        /// </summary>
        public struct sizingDataFromUserInput
        {
            public bool calcFlowRate;
            public Int32 brandID;
            public string calculationType;
            public bool isCalculatePressureDrop;
            public bool isCalculateOutletPressure;
            public string pressureUnit;
            public string vaporPressureUnit;
            public string temperatureUnit;
            public string valveSizeUnit;
            public string velocityUnit;
            public string densityUnit;
            public string fluidName;
            public string fluidListType;
            public string fluidType;
            public double valveModelID;
            public double valveSize;
            public double valveSizeID;
            public string valveLine;
            public double valveLineID;
            public double ratedCV;
            public double adjustantCV;
            public string trimType;
            public double trimTypeID;
            public string trimChar;
            public double trimCharID;
            public string rating;
            public double ratingClassID;
            public double ratingStandardID;
            public double strokeID;
            public double plugTypeID;
            public string flowDirection;
            public double flowDirectionID;
            public string bodyMaterial;
            public double bodyMaterialID;
            public double fluidTypeID;
            public double calculationTypeID;
            public double inletPipeSize;
            public double outletPipeSize;
            public double inletPipeSizeId, outletPipeSizeId;
            public double inletPipeOD, outletPipeOD;
            public double inletPipeWallThickness, outletPipeWallThickness;
            public string outletPipeSchedule;
            public double inletPipeScheduleId, outletPipeScheduleId;
            public string ServiceCondName;
        }

        /// <summary>
        /// With this many fields, each copy made by assignment or by-value passing is large, and
        /// writing to a copy leaves the original unchanged, so code that fills it step by step
        /// should work on one variable or pass it by ref.
        /// </summary>
        public struct sizingParameters
        {
            public bool IsMolecularWeightAvail;
            public bool IsSpecificGravityAvail;
            public bool IsDensityAvail;
            public bool IsForLeakage, IsLeakageExistingValve, IsBackPressure, IsKv;
            public double Noise;
            /// <summary>
            /// An Int32, not the FlowStateCondition enum, so codes are stored by cast, e.g.
            /// (Int32)FlowStateCondition.Flashing is 3; its initial 0 matches no member.
            /// </summary>
            public Int32 FlowStateCondition;
            public string ServiceType;
            public string WUnit;
            public string QUnit;
            public double ValveSize_InMM;
            public double ValveInletDia_InStandardUnit, ValveOutletDia_InStandardUnit;
            public double InletPipeDia_InStandardUnit, OutletPipeDia_InStandardUnit, InletPipeOD_InStandardUnit, OutletPipeOD_InStandardUnit;
            public double InletPipeID_IN, OutletPipeID_IN;
            public double InletPipeWallThickness_InStandardUnit, OutletPipeWallThickness_InStandardUnit;
            public double P1_InStandardUnit, P2_InStandardUnit, Pv_InStandardUnit, Pc_InStandardUnit;
            public double Temperature_InStandardUnit, W_InStandardUnit, W_InKgh, Q_InStandardUnit, MaxVelocity_InStandardUnit, VSonic;
            public double P1_InPa, P2_InPa, Pv_InPa, Pc_InPa;
            public double Velocity_InUserSpecifiedUnit, MaxVelocityDiameter_InUserSpecifiedUnit;
            public double ValveInletDia_InInch, ValveOutletDia_InInch;
            public double InletPipeDia_InInch, OutletPipeDia_InInch;
            public double InletPipeDia_MM, OutletPipeDia_MM;
            public double P1_Inpsia, P2_Inpsia;
            public double InletVelocity, Cv, Kv, UnCorrectedCv, Kc, Kc_Limit, Velocity_Limit, Q, W;
            public double T1, T2, T2_StandardUnit, P1, P2, DeltaP, DeltaP_InStandardUnit, Pv, Pc, Tc, Tc_InStandardUnit;
            public double FL, FLc, LpInitial, Lp, Fp, FLp;
            public double KSummation, Ki, Viscosity, Gf, Fb, RaynoldsNumber, DeltaPMax, Ff, Fd;

            public double HolesPerCv, LDRatio, XFZ, DeltaLfc, PctTravel;
            public double FlowRate_InStandardUnit;
            public double errorMessageNo;
            public double Mw, k, rho, Pa, rho1, rho2, Gg, Z, Fk;
            public double X, Xt, Xtp, Y, Fm, V1;
            public double V2, Mo, M2;
            public double MseatDia, SLInitial, SL;
            public double DSonic, D3rdSonic;
            public double HighestVelocity, BodyVelocity, OutletVelocity;
            public double SeatRingDia;
            public double InletMach, BodyMach, OutletMach;
            public string ExceptionMessage;
            public bool IsRatedCvLess;
            public bool IsCavitation, IsVelocityExceed, IsSoundExceed, IsChoked;
            public double FlowWgas, FlowWgas_InStandardUnit, FlowWtotal, FlowWtotal_InStandardUnit, Xm;
            public double spWeightGas, InletDensity, DPLiquid, DPGas;
            public bool isCalculateFlowforDiverting, travelRelativePortA, travelRelativePortB;
            public double QPortA_InStandardUnit, WPortA_InStandardUnit, QPortB_InStandardUnit, WPortB_InStandardUnit;
            public double QPortA, WPortA, QPortB, WPortB;
            public double PctTravel_PortA, PctTravel_PortB;
            public double Cv_PortA, Cv_PortB;
            public double P2PortA_InStandardUnit, P2PortB_InStandardUnit;
            public double deltaPPortA_InStandardUnit, deltaPPortB_InStandardUnit;
            public double OutletVelocity_PortA, OutletVelocity_PortB;
            public double InletVelocity_PortA, InletVelocity_PortB, BodyVelocity_PortA, BodyVelocity_PortB;
            public double OutletMach_PortA, OutletMach_PortB;
            public double InletMach_PortA, InletMach_PortB, BodyMach_PortA, BodyMach_PortB;
            public double SPL_PortA, SPL_PortB;
            public double Liq_Fd, Liq_M, Liq_Pfluid, Liq_Do;
            public double Liq_Di, Liq_d, Liq_d0, Liq_tp;
            public double Liq_ringFrequency, Liq_DeltaP_InPa, Liq_Xf, Liq_deltaPc, Liq_UncorrectedXFZ, Liq_XFZ, Liq_Dj;
            public double Liq_Uvc, Liq_Wm, Liq_nTurb, Liq_nCav, Liq_Wa;
            public double Liq_TLfr, Liq_LpiInitial, Liq_NSTR, Liq_fpTurb, Liq_fpCav, Liq_deltaTLfpturb, Liq_TLTurb, Liq_TLCav, Liq_LpAe;
            public double Liq_reduction, Liq_FinalLpAe;
            public double Gas_Fd, Gas_Di, Gas_Pvc, Gas_Pvcc, Gas_P2c, Gas_Alpha;
            public double Gas_P2b, Gas_P2ce, Gas_Dj, Gas_Tvcc, Gas_Cvcc, Gas_Wms, Gas_Mj, Gas_Wa, Gas_PeakFrequency;
            public double Gas_C2, Gas_Mo, Gas_M2, Gas_Lpi, Gas_Fr, Gas_Fo, Gas_Fg, Gas_Gx, Gas_Gy, Gas_TL, Gas_Lg, Gas_LpAe, Gas_LpAe1m, Gas_LpS;
            public double Gas_reduction, Gas_SLInitial, Gas_SL;
        }
    }
}
