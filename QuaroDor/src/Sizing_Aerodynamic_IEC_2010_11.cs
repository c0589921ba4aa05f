/*
 * Predicts control-valve aerodynamic noise from gas flow data using the IEC 60534-8-3 equations,
 * for single-stage and multi-stage trims, with or without a step-by-step Excel report. Each entry
 * point computes pressure ratios and picks one of five regimes by comparing X with Xc, Xvcc, XB
 * and XCE. That regime's method gives the acoustic power Wa and a peak frequency. The entry point
 * then derives the outlet sonic velocity, Mach numbers, the velocity correction Lg and the
 * internal level Lpi, spreads Lpi over 33 frequency bands with pipe-wall transmission loss, and
 * sums the bands into the level SL. The report variants share the excel field with the ExportData,
 * ExportHeading and ExportArray helpers, so excel must exist before any of them runs.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;
using SGlobal;

namespace QuaroDor
{
    /// <summary>
    /// This module calculates the Aerodynamic noise according to IEC 2010
    /// </summary>
    public class Sizing_Aerodynamic_IEC_2010_11
    {
        /// <summary>
        /// Database helper that the multi-stage methods call for the cage parameters (including Cn
        /// and Fd) and for the insulation reduction added to SL.
        /// </summary>
        private Sizing_GetDataFromDatabase objGetGasDataFromDatabase;
        private clsGetObjectsClass objObjectClass;
        private clsUnitsConversion objUnitsConversion;
        private Sizing_CalculateThermoDynamicProperties objCalculateProperties;
        private Sizing_CommonFunctions objSizingCommon;

        #region Constructor

        /// <summary>
        /// default constructor to instantiate global variables
        /// </summary>
        public Sizing_Aerodynamic_IEC_2010_11()
        {
            // Requests the shared global instance when none exists; every catch block below
            // appends to clsGlobalVariables.objclsGlobalVariables.ExceptionMessage and needs that
            // instance.
            if (clsGlobalVariables.objclsGlobalVariables == null)
            {
                clsGlobalVariables.GetclsGlobalVariablesInstance();
            }
            // The helper objects come from the clsGetObjectsClass factory rather than from direct
            // construction.
            objObjectClass = new clsGetObjectsClass();
            objGetGasDataFromDatabase = objObjectClass.clsGetLiquidDataFromDatabase_Instance();
            objUnitsConversion = objObjectClass.clsUnitsConversion_Instance();
            objCalculateProperties = objObjectClass.clsPvCalculation_Instance();
            objSizingCommon = objObjectClass.Sizing_CommonFunctions_Instance();
        }

        #endregion

        #region Calculations

        private string[,] arrNoise = new string[15, 3];

        /// <summary>
        /// This procedure calculates the pressure factors such as X,Pvc,Xvvc and XC
        /// </summary>
        public void Calculate_PressureRatios(double P1, double P2, double Flp, double Fp, double k, out double X, out double Pvc, out double Xvcc, out double Xc, out double Alpha, out double XB, out double XCE)
        {
            // Every output is zeroed first, so all out parameters are assigned even if an
            // exception ends the body early, and callers see zeros rather than leftover values.
            X = 0; Pvc = 0; Xvcc = 0; Xc = 0; Alpha = 0; XB = 0; XCE = 0;
            try
            {
                // X is the relative pressure drop. P1 must be nonzero, and P2 > P1 makes X
                // negative, which then falls into Regime I. Example: P1 = 1,000,000 Pa and P2 =
                // 600,000 Pa give X = 0.4.
                X = (P1 - P2) / P1;
                // Pvc divides X by (Flp/Fp)^2. With X = 0.4 and Flp/Fp = 0.9, Pvc = 1e6 * (1 -
                // 0.4/0.81) ≈ 506,000 Pa. A large X can drive this below zero, and the next step
                // then falls back to P2.
                Pvc = P1 * (1 - (X / (Math.Pow(Flp / Fp, 2))));
                if (Pvc < 0) { Pvc = P2; }
                // Xvcc depends on k alone. For k = 1.4, (2/2.4)^3.5 ≈ 0.528, so Xvcc ≈ 0.472. With
                // k = 1 the exponent k/(k-1) divides by zero, which gives an infinite exponent in
                // double arithmetic rather than an exception.
                Xvcc = 1 - (Math.Pow(2 / (k + 1), k / (k - 1)));
                Xc = (Math.Pow((Flp / Fp), 2)) * Xvcc;
                // Alpha feeds XB, XCE and the jet Mach number Mj. In the same example, (1 -
                // 0.472)/(1 - 0.382) ≈ 0.855.
                Alpha = (1 - Xvcc) / (1 - Xc);
                // XB is the upper bound of Regime III. For k = 1.4, (1/1.4)^3.5 ≈ 0.308, so with
                // Alpha ≈ 0.855, XB ≈ 1 - 0.308/0.855 ≈ 0.640.
                XB = 1 - (1 / Alpha) * (Math.Pow((1 / k), k / (k - 1)));
                // XCE is the upper bound of Regime IV. With Alpha ≈ 0.855, XCE = 1 - 1/18.8 ≈
                // 0.947. The callers' else-if chain compares X with Xc, Xvcc, XB and XCE in that
                // order, so the example X = 0.4 (between 0.382 and 0.472) lands in Regime II.
                XCE = 1 - (1 / (22 * Alpha));
            }
            catch (Exception ex)
            {
                // A failure is passed to clsException.catchErr and appended to the global
                // ExceptionMessage, tagged with the method name. The outputs then keep the zeros
                // or partial values already set.
                clsException.catchErr(ex);
                clsGlobalVariables.objclsGlobalVariables.ExceptionMessage += ex.Message + "  Calculate_PressureRatios()";
            }
        }
        /// <summary>
        /// This procedure determines the regime 1 (Low pressure) result
        /// </summary>
        public void Calculate_Regime1(double P1, double T1, double k, double X, double Pvc, double InletDensity, double MassFlowRate, double Dj, double MW, double Flp, double Fp, double An,
                                         double Stp, out double Wm, out double Tvc, out double Cvc, out double Mvc, out double Eta1, out double PeakFrequency, out double Wa, out double Lwi, double Wo)
        {
            // All outputs start at zero so that the out parameters stay assigned when an exception
            // skips the body.
            Wa = 0; PeakFrequency = 0; Lwi = 0; Wm = 0; Eta1 = 0; Tvc = 0; Cvc = 0; Mvc = 0;
            try
            {
                // With k = 1, the (k-1)/k exponents and 2/(k-1) would divide by zero; nudging k
                // keeps them finite. k is a value parameter, so the change stays inside this call.
                if (k == 1) { k = 1.000001; }
                // Cvc takes k * P1/InletDensity times the ratio (1 - X/(Flp/Fp)^2)^((k-1)/k). With
                // X = 0.3 and Flp/Fp = 0.9, the base is 1 - 0.3/0.81 ≈ 0.630. A base at or below
                // zero gives NaN here instead of throwing.
                Cvc = Math.Sqrt(k * (P1 / InletDensity) * (Math.Pow((1 - (X / (Math.Pow((Flp / Fp), 2)))), ((k - 1) / k))));
                // Mvc raises the same base to (1-k)/k; the outer Math.Pow(..., 1) leaves the value
                // unchanged. For k = 1.4 and base 0.630, 0.630^(-0.2857) ≈ 1.141, so Mvc = sqrt(5
                // * 0.141) ≈ 0.84.
                Mvc = Math.Sqrt((2 / (k - 1)) * (Math.Pow((Math.Pow((1 - (X / (Math.Pow((Flp / Fp), 2)))), ((1 - k) / k)) - 1), 1)));
                // Tvc applies the same ratio to T1 and is returned for reporting.
                Tvc = T1 * (Math.Pow((1 - (X / (Math.Pow((Flp / Fp), 2)))), ((k - 1) / k)));
                // Eta1 multiplies 10^An by (Flp/Fp)^2 and by Mvc cubed. With An = -4.2 from the
                // lookup, 10^An ≈ 6.3e-5, and Mvc = 0.84 adds a factor of about 0.59.
                Eta1 = 1 * Math.Pow(10, An) * Math.Pow((Flp / Fp), 2) * Math.Pow(Mvc, 3);
                // The peak frequency divides by the jet diameter Dj, so Dj = 0 makes it infinite.
                PeakFrequency = (Stp * Mvc * Cvc) / (Dj);
                // Wm is the stream power of the mass flow at the speed Mvc*Cvc; doubling that
                // speed quadruples Wm.
                Wm = MassFlowRate * Math.Pow((Mvc * Cvc), 2) / 2;
                Wa = Eta1 * Wm;
                // Lwi is the level in dB relative to Wo. The callers pass Wo = 1e-12, so Wa = 1e-3
                // gives 10 * log10(1e9) = 90 dB. Wa = 0 gives negative infinity.
                Lwi = 10 * Math.Log10(Wa / Wo);
            }
            catch (Exception ex)
            {
                clsException.catchErr(ex);
                clsGlobalVariables.objclsGlobalVariables.ExceptionMessage += ex.Message + "  Calculate_Regime1()";
            }
        }
        /// <summary>
        /// This procedure determines the regime 2 (Medium pressure) result
        /// </summary>
        public void Calculate_Regime2(double P1, double P2, double X, double Xvcc, double Dj, double Cvcc, double Wms, double Mj, double Flp, double Fp, double An,
                                         double Stp, out double PeakFrequency, out double Wa, out double Lwi, out double Eta2, double Wo)
        {
            Eta2 = 0; Wa = 0; PeakFrequency = 0; Lwi = 0;
            try
            {
                // Eta2 scales with X/Xvcc and with Mj raised to 6.6*(Flp/Fp)^2. Mj comes from
                // Calculate_CommonRegime2thru4, which the callers must run first. For Flp/Fp = 0.9
                // the exponent is 6.6 * 0.81 ≈ 5.35.
                Eta2 = 1 * Math.Pow(10, An) * (X / Xvcc) * (Math.Pow(Mj, (6.6 * (Math.Pow(Flp / Fp, 2)))));
                // Unlike Regime I, the peak frequency here uses the jet Mach number Mj and the
                // speed Cvcc from Calculate_CommonRegime2thru4.
                PeakFrequency = (Stp * Mj * Cvcc) / (Dj);
                // Wms is the Wm returned by Calculate_CommonRegime2thru4, that is MassFlowRate *
                // Cvcc^2 / 2, so it does not change with X.
                Wa = Eta2 * Wms;
                Lwi = 10 * Math.Log10(Wa / Wo);
            }
            catch (Exception ex)
            {
                clsException.catchErr(ex);
                clsGlobalVariables.objclsGlobalVariables.ExceptionMessage += ex.Message + "  Calculate_Regime2()";
            }
        }
        /// <summary>
        /// This procedure determines the regime 3 result
        /// </summary>
        public void Calculate_Regime3(double Mj, double Flp, double Fp, double Wms, double Dj, double Cvcc, double An,
                                       double Stp, out double PeakFrequency, double Fl, out double Wa, out double Lwi, out double Eta3, double Wo)
        {
            Eta3 = 0; Wa = 0; PeakFrequency = 0; Lwi = 0;
            try
            {
                // Eta3 equals Eta2 without the X/Xvcc factor, so the two agree at X = Xvcc, the
                // boundary between Regimes II and III.
                Eta3 = 1 * Math.Pow(10, An) * (Math.Pow(Mj, (6.6 * (Math.Pow(Flp / Fp, 2)))));
                PeakFrequency = (Stp * Mj * Cvcc) / (Dj);
                Wa = Eta3 * Wms;
                Lwi = 10 * Math.Log10(Wa / Wo);
            }
            catch (Exception ex)
            {
                clsException.catchErr(ex);
                clsGlobalVariables.objclsGlobalVariables.ExceptionMessage += ex.Message + "  Calculate_Regime3()";
            }
        }
        /// <summary>
        /// This procedure determines the regime 4 result
        /// </summary>
        public void Calculate_Regime4(double Mj, double Flp, double Fp, double Wms, double Dj, double Cvcc, double An,
                                                double Stp, out double PeakFrequency, out double Wa, out double Lwi, out double Eta4, double Wo)
        {
            Eta4 = 0; Wa = 0; PeakFrequency = 0; Lwi = 0;
            try
            {
                // Eta4 replaces Mj^(6.6 F^2) with (Mj^2/2) * sqrt(2)^(6.6 F^2), where F = Flp/Fp.
                // With Mj = 1.5 and F = 0.9, that is 1.125 * 2^2.67 ≈ 7.2 times 10^An.
                Eta4 = 1 * Math.Pow(10, An) * ((Math.Pow(Mj, 2)) / 2) * (Math.Pow(Math.Sqrt(2), (6.6 * (Math.Pow(Flp / Fp, 2)))));
                // The denominator is Dj * sqrt(Mj^2 - 1), so Mj must exceed 1: at Mj = 1 the
                // result is infinite and below 1 it is NaN. Mj = 1.5 gives sqrt(1.25) ≈ 1.118, and
                // the factor 1.4 then applies.
                PeakFrequency = (1.4 * Stp * Cvcc) / (Dj * Math.Sqrt((Math.Pow(Mj, 2)) - 1));
                Wa = Eta4 * Wms;
                Lwi = 10 * Math.Log10(Wa / Wo);
            }
            catch (Exception ex)
            {
                clsException.catchErr(ex);
                clsGlobalVariables.objclsGlobalVariables.ExceptionMessage += ex.Message + "  Calculate_Regime4()";
            }
        }
        /// <summary>
        ///This procedure determines the regime 5 result
        /// </summary>
        public void Calculate_Regime5(double P1, double T1, double InletDensity, double Flp, double Fp, double Dj, double k, double MW, double MassFlowRate, double An,
                                                          double Stp, out double Wm, out double PeakFrequency, out double Wa, out double Lwi, out double Eta5, out double Tvcc, out double Cvcc, out double Mj5, double Wo)
        {
            Mj5 = 0; Eta5 = 0; Tvcc = 0; Cvcc = 0; Wm = 0; Wa = 0; PeakFrequency = 0; Lwi = 0;
            try
            {
                // Regime V computes its own Tvcc and Cvcc with the same formulas as
                // Calculate_CommonRegime2thru4 instead of calling it.
                Tvcc = (2 * T1) / (k + 1);
                Cvcc = Math.Sqrt((2 * k) / (k + 1) * (P1 / InletDensity));
                Wm = (MassFlowRate * (Math.Pow(Cvcc, 2))) / 2;
                // Mj5 depends on k alone, using the same 22 that appears in XCE. For k = 1.4,
                // 22^(0.2857) ≈ 2.418, so Mj5 = sqrt(5 * 1.418) ≈ 2.66, and the pressure ratio no
                // longer enters.
                Mj5 = (
                 Math.Pow((2 / (k - 1)) * (((Math.Pow(22, ((k - 1) / k)) - 1))), .5));
                // Eta5 has the same form as Eta4 but uses Mj5, so the efficiency stays fixed for
                // every X above XCE.
                Eta5 = 1 * Math.Pow(10, An) * ((Math.Pow(Mj5, 2)) / 2) * (Math.Pow(Math.Sqrt(2), (6.6 * (Math.Pow(Flp / Fp, 2)))));
                // With Mj5 ≈ 2.66 for k = 1.4, sqrt(Mj5^2 - 1) ≈ 2.47 in the denominator.
                PeakFrequency = (1.4 * Stp * Cvcc) / (Dj * Math.Sqrt((Math.Pow(Mj5, 2)) - 1));
                Wa = Eta5 * Wm;
                Lwi = 10 * Math.Log10(Wa / Wo);
            }
            catch (Exception ex)
            {
                clsException.catchErr(ex);
                clsGlobalVariables.objclsGlobalVariables.ExceptionMessage += ex.Message + "  Calculate_Regime5()";
            }
        }
        /// <summary>
        /// This procedure determines the common outputs in regime 2 thru 4
        /// </summary>
        public void Calculate_CommonRegime2thru4(double P1, double P2, double T1, double k, double MassFlowRate, double MW, double X, double Alpha, double InletDensity,
                                                       out double Tvcc, out double Cvcc, out double Wm, out double Mj)
        {
            Tvcc = 0; Cvcc = 0; Wm = 0; Mj = 0;
            try
            {
                // Tvcc and Cvcc depend only on T1, k and P1/InletDensity, not on X, so Regimes II
                // to IV share them. For k = 1.4, Tvcc = T1 / 1.2.
                Tvcc = 2 * T1 / (k + 1);
                // The multi-stage callers pass Pn and the last-stage density as P1 and
                // InletDensity, which changes Cvcc and Wm accordingly.
                Cvcc = Math.Sqrt(2 * k / (k + 1) * (P1 / InletDensity));
                Wm = MassFlowRate * Math.Pow(Cvcc, 2) / 2;
                // Mj grows with X through 1/(Alpha*(1 - X)). With Alpha ≈ 0.855 and X = 0.4, the
                // base is 1.949 and its (k-1)/k power is about 1.210, so Mj = sqrt(5 * 0.210) ≈
                // 1.02. X = 1 divides by zero.
                Mj = Math.Sqrt(2 / (k - 1) * (Math.Pow((1 / (Alpha * (1 - X))), ((k - 1) / k)) - 1));
            }
            catch (Exception ex)
            {
                clsException.catchErr(ex);
                clsGlobalVariables.objclsGlobalVariables.ExceptionMessage += ex.Message + "  Calculate_CommonRegime2thru4()";
            }
        }
        /// <summary>
        ///This procedure calculates the jet diameter of any valve in outletpipe
        /// </summary>
        private double Calculate_StdJetDia(double Fd, double calculatedCv, double Flp, double Fp)
        {
            double Dj = 0;
            try
            {
                // Dj grows with the square root of Cv*Flp/Fp. Fd = 1, Cv = 100 and Flp/Fp = 0.9
                // give 0.0046 * sqrt(90) ≈ 0.0436. The single-stage callers turn Fd = 0 into 1
                // before this call.
                Dj = 0.0046 * Fd * Math.Sqrt(calculatedCv * (Flp / Fp));
            }
            catch (Exception ex)
            {
                clsException.catchErr(ex);
                clsGlobalVariables.objclsGlobalVariables.ExceptionMessage += ex.Message + "  Calculate_StdJetDia()";
            }
            return Dj;
        }
        /// <summary>
        /// This procedure determines the outlet sonic velocity
        /// </summary>
        public double Calculate_OutletSonicVelocity(double k, double T2, double MW)
        {
            double C2 = 0;
            try
            {
                // 8314 is the universal gas constant in J/(kmol K), so MW must be in kg/kmol and
                // T2 in kelvin. k = 1.4, T2 = 300 and MW = 28.97 give about 347 m/s.
                C2 = Math.Pow((8314 * k * T2) / MW, 0.5);
            }
            catch (Exception ex)
            {
                clsException.catchErr(ex);
                clsGlobalVariables.objclsGlobalVariables.ExceptionMessage += ex.Message + "  Calculate_OutletSonicVelocity()";
            }
            return C2;
        }

        /// <summary>
        /// This procedure determines both normal and choked condition mach number
        /// </summary>
        public double Calculate_MachNo(double MassFlowRate, double ValveOutletDia_m, double OutletDensity, double C2)
        {
            double Mo = 0;
            try
            {
                // Mass flow divided by density and by the area pi*d^2/4 gives the mean velocity,
                // which is then divided by C2. 10 kg/s through d = 0.2 m at 5 kg/m^3 and C2 = 343
                // m/s gives about 0.186. The callers use this for the valve outlet, the seat ring
                // and the pipe inside diameter; d = 0 gives infinity.
                Mo = (4 * MassFlowRate) / (Math.PI * Math.Pow(ValveOutletDia_m, 2) * OutletDensity * C2);
            }
            catch (Exception ex)
            {
                clsException.catchErr(ex);
                clsGlobalVariables.objclsGlobalVariables.ExceptionMessage += ex.Message + "  Calculate_MachNo()";
            }
            return Mo;
        }
        /// <summary>
        /// This procedure calculates the pipe velocity correction factor
        /// </summary>
        public double Calculate_PipeVelocityCorrection(double MassFlowRate, double Di, double OutletDensity, double C2)
        {
            double M2 = 0; double Lg = 0;
            try
            {
                M2 = (4 * MassFlowRate) / (Math.PI * Math.Pow(Di, 2) * OutletDensity * C2);
                // M2 is capped at 0.3 before the log, so Lg never exceeds 16 * log10(1/0.7) ≈ 2.48
                // dB, and M2 = 0 gives 0. The callers cap their reported M2 at the same 0.3.
                if (M2 > 0.3) { M2 = 0.3; }
                Lg = 16 * Math.Log10(1 / (1 - M2));
            }
            catch (Exception ex)
            {
                clsException.catchErr(ex);
                clsGlobalVariables.objclsGlobalVariables.ExceptionMessage += ex.Message + "  Calculate_PipeVelocityCorrection()";
            }
            return Lg;
        }
        /// <summary>
        /// This procedure calculates the external sound pressure level and sound level
        /// </summary>
        public double Calculate_SPL(double[,] Lpe1m_fi, double[] DeltaLA_fi)
        {
            double SL2 = 0, SPL = 0;
            try
            {
                // The loop is fixed at 33 bands, matching the 33-entry frequency list, Lpe1m_fi
                // and DeltaLA_fi that the callers build. Shorter arrays throw inside the try and
                // SPL stays 0.
                for (int i = 0; i < 33; i++)
                {
                    // Each band level gets its own DeltaLA_fi correction and is turned from dB
                    // into a power ratio before summing; only column 0 of Lpe1m_fi is read.
                    SL2 = SL2 + Math.Pow(10, ((Lpe1m_fi[i, 0] + DeltaLA_fi[i]) / 10));
                }
                // Converting the sum back to dB gives the combined level: two bands at 80 dB and
                // nothing else give about 83 dB. All bands at negative infinity give negative
                // infinity.
                SPL = 10 * Math.Log10(SL2);

            }
            catch (Exception ex)
            {
                clsException.catchErr(ex);
                clsGlobalVariables.objclsGlobalVariables.ExceptionMessage += ex.Message + "  Calculate_SPL()";
            }
            return SPL;
        }
        /// <summary>
        /// This procedure calculates the internal sound pressure level
        /// </summary>
        public double Calculate_InternalSPL(double Wa, double OutletDensity, double C2, double Di, double Lg)
        {
            double Lpi = 0;
            try
            {
                // Lpi adds the velocity correction Lg to a level computed from Wa * density * C2 /
                // Di^2. Wa = 0, which happens when no regime ran, gives negative infinity rather
                // than an exception.
                Lpi = 10 * Math.Log10((3.2E+009) * Wa * OutletDensity * C2 / Math.Pow(Di, 2)) + Lg;
            }
            catch (Exception ex)
            {
                clsException.catchErr(ex);
                clsGlobalVariables.objclsGlobalVariables.ExceptionMessage += ex.Message + "  Calculate_MachNo()";
            }
            return Lpi;
        }
        /// <summary>
        /// This procedure calculates the predicted internal sound pressure level and the valve internal transmission loss
        /// </summary>
        public void Calculate_ValveInternalSoundPressure_And_TransmissionLoss(double C2, double OutletDensity, double Di, double PipeWallThickness,
                                                                               double Pa, double PeakFrequency, double ValveOutletDia_m,
                                                                               double Lpi, double[] fi, double Ps, double rhos, double fs,
                                                                               ref double Fr, ref double Fo, ref double Fg, ref double DeltaTL, ref double[,] Lpi_fi, ref double[,] EtaS_fi,
                                                                               ref double[,] TL_fi, ref double[,] Gx_fi, ref double[,] Gy_fi, ref double[,] Lpe1m_fi)
        {
            try
            {
                // A zero ambient pressure falls back to 101325 Pa so that Pa/Ps in the loss term
                // stays positive. Pa is a value parameter, so the caller's variable is unchanged.
                if (Pa == 0) { Pa = 101325; }
                // Fr depends only on Di: Di = 0.2 m gives 5000/(pi*0.2) ≈ 7958 Hz. Fr, Fo, Fg and
                // DeltaTL are ref outputs that the report methods print.
                Fr = 5000 / (Math.PI * Di);
                // Fo scales Fr/4 by C2 relative to 343 m/s. With C2 = 343, Fo ≈ 1990 Hz for the Di
                // = 0.2 m example.
                Fo = (Fr / 4) * (C2 / 343);
                // Fg depends only on the wall thickness: 0.008 m gives about 1622 Hz, and a zero
                // thickness gives infinity.
                Fg = (Math.Sqrt(3) * Math.Pow(343, 2)) / (Math.PI * PipeWallThickness * 5000);

                // DeltaTL is 0 above 0.15 m, a cubic in the outlet diameter from 0.05 to 0.15 m,
                // and 9 below 0.05 m. The cubic gives about 8.99 at 0.05 m, 1.54 at 0.1 m and 0.95
                // at 0.15 m. A NaN diameter matches no branch and leaves DeltaTL as it was passed
                // in.
                if (ValveOutletDia_m > 0.15)
                {
                    DeltaTL = 0;
                }
                else if (ValveOutletDia_m >= 0.05 && ValveOutletDia_m <= 0.15)
                {
                    DeltaTL = -16660 * Math.Pow(ValveOutletDia_m, 3) + 6370 * Math.Pow(ValveOutletDia_m, 2) - 813 * ValveOutletDia_m + 35.8;
                }
                else if (ValveOutletDia_m < 0.05)
                {
                    DeltaTL = 9;
                }
                // The loop runs over fi.Length, so every output array needs at least that many
                // rows. The callers pass 33 frequencies and 33-by-1 arrays, which are filled in
                // place.
                for (int i = 0; i < fi.Length; i++)
                {
                    // The band level peaks near PeakFrequency. At fi = PeakFrequency the two
                    // factors are 1.177 and 1.308, so Lpi_fi = Lpi - 8 - 1.87 dB. Far above the
                    // peak the level falls with exponent 2.5, and far below it falls with exponent
                    // 1.7.
                    Lpi_fi[i, 0] = Lpi - 8 - 10 * Math.Log10((1 + (Math.Pow((fi[i] / (2 * PeakFrequency)), 2.5))) * (1 + Math.Pow((PeakFrequency / (2 * fi[i])), 1.7)));

                    // Gx and Gy are piecewise. Below Fo, Gx follows (Fo/Fr)^(2/3) * (fi/Fo)^4 and
                    // Gy is fixed by Fo/Fg, capped at 1. From Fo upward, Gx rises as sqrt(fi/Fr)
                    // until Fr, Gy rises as fi/Fg until Fg, and both then hold at 1.
                    if (fi[i] < Fo)
                    {
                        Gx_fi[i, 0] = Math.Pow(Fo / Fr, 2.0 / 3.0) * Math.Pow(fi[i] / Fo, 4);
                        if (Fo < Fg)
                        {
                            Gy_fi[i, 0] = Fo / Fg;
                        }
                        else if (Fo >= Fg)
                        {
                            Gy_fi[i, 0] = 1;
                        }
                    }
                    else if (fi[i] >= Fo)
                    {
                        if (fi[i] < Fr)
                        {
                            Gx_fi[i, 0] = Math.Pow(fi[i] / Fr, 0.5);
                        }
                        else if (fi[i] >= Fr)
                        {
                            Gx_fi[i, 0] = 1;
                        }
                        if (fi[i] < Fg)
                        {
                            Gy_fi[i, 0] = fi[i] / Fg;
                        }
                        else if (fi[i] >= Fg)
                        {
                            Gy_fi[i, 0] = 1;
                        }
                    }
                    // EtaS falls with the square root of frequency. With fs = 1, as the callers
                    // pass it, fi = 1000 Hz gives sqrt(1e-5) ≈ 0.0032.
                    EtaS_fi[i, 0] = Math.Sqrt(fs / (100 * fi[i]));
                    // TL_fi combines (C2/(wall*fi))^2, Gx, a damping term built from rhos and EtaS
                    // over 415*Gy, and Pa/Ps, then subtracts DeltaTL; DeltaTL must therefore be
                    // set before the loop. Gy is 0 only when Fo or fi is 0, and that would divide
                    // by zero here.
                    TL_fi[i, 0] = (10 * (Math.Log10(8.25 * Math.Pow(10, -7) * Math.Pow((C2 / (PipeWallThickness * fi[i])), 2) *
                        (Gx_fi[i, 0] / (((OutletDensity * C2 + 2 * Math.PI * PipeWallThickness * fi[i] * rhos * EtaS_fi[i, 0]) / (415 * Gy_fi[i, 0])) + 1)) * (Pa / Ps)))) - DeltaTL;
                    // The last term moves the level from the pipe wall out to 1 m. With Di = 0.2 m
                    // and a 0.008 m wall, log10(2.216/0.216) ≈ 1.011, so about 10.1 dB is
                    // subtracted.
                    Lpe1m_fi[i, 0] = Lpi_fi[i, 0] + TL_fi[i, 0] - 10 * Math.Log10(((Di + 2 * PipeWallThickness + 2) / (Di + 2 * PipeWallThickness)));

                }
            }
            catch (Exception ex)
            {
                // An exception here leaves the arrays filled only up to the band that failed, and
                // the rest keep their previous contents.
                clsException.catchErr(ex);
                clsGlobalVariables.objclsGlobalVariables.ExceptionMessage += ex.Message + "  Calculate_TransmissionLoss()";
            }
        }

        /// <summary>
        /// This procedure calculates the predicted internal sound pressure level and the valve internal transmission loss in high mach number condition
        /// </summary>
        public void Clause7_Calculate_ValveInternalSoundPressure_And_TransmissionLoss(double C2, double OutletDensity, double Di, double PipeWallThickness,
                                                                                    double Pa, double PeakFrequency, double Fpr, double ValveOutletDia_m,
                                                                                    double Lpi, double[] fi, double Ps, double rhos, double fs,
                                                                                    ref double Fr, ref double Fo, ref double Fg, ref double DeltaTL, ref double[,] Lpi_fi, ref double[,] EtaS_fi, ref double[,] TL_fi,
                                                                                    ref double[,] Gx_fi, ref double[,] Gy_fi, ref double[,] Lpe1m_fi, double LpiR, ref double[,] LpiR_fi, ref double[,] LpiS_fi)
        {
            try
            {
                if (Pa == 0) { Pa = 101325; }
                // Fr, Fo, Fg and DeltaTL are computed exactly as in
                // Calculate_ValveInternalSoundPressure_And_TransmissionLoss, from the same inputs.
                Fr = 5000 / (Math.PI * Di);
                Fo = (Fr / 4) * (C2 / 343);
                Fg = (Math.Sqrt(3) * Math.Pow(343, 2)) / (Math.PI * PipeWallThickness * 5000);

                if (ValveOutletDia_m > 0.15)
                {
                    DeltaTL = 0;
                }
                else if (ValveOutletDia_m >= 0.05 && ValveOutletDia_m <= 0.15)
                {
                    DeltaTL = -16660 * Math.Pow(ValveOutletDia_m, 3) + 6370 * Math.Pow(ValveOutletDia_m, 2) - 813 * ValveOutletDia_m + 35.8;
                }
                else if (ValveOutletDia_m < 0.05)
                {
                    DeltaTL = 9;
                }
                for (int i = 0; i < fi.Length; i++)
                {
                    // LpiR_fi spreads the high-Mach level LpiR over the bands with the same curve
                    // shape, but centred on Fpr from Clause7_HighMachCorrection instead of
                    // PeakFrequency.
                    LpiR_fi[i, 0] = LpiR - 8 - 10 * Math.Log10((1 + (Math.Pow((fi[i] / (2 * Fpr)), 2.5))) * (1 + Math.Pow((Fpr / (2 * fi[i])), 1.7)));
                    Lpi_fi[i, 0] = Lpi - 8 - 10 * Math.Log10((1 + (Math.Pow((fi[i] / (2 * PeakFrequency)), 2.5))) * (1 + Math.Pow((PeakFrequency / (2 * fi[i])), 1.7)));
                    // The two spectra add as powers. Equal band levels of 80 dB combine to about
                    // 83 dB, and a band 10 dB below the other adds only about 0.4 dB.
                    LpiS_fi[i, 0] = 10 * Math.Log10(Math.Pow(10, Lpi_fi[i, 0] / 10) + Math.Pow(10, LpiR_fi[i, 0] / 10));
                    if (fi[i] < Fo)
                    {
                        Gx_fi[i, 0] = Math.Pow(Fo / Fr, 2.0 / 3.0) * Math.Pow(fi[i] / Fo, 4);
                        if (Fo < Fg)
                        {
                            Gy_fi[i, 0] = Fo / Fg;
                        }
                        else if (Fo >= Fg)
                        {
                            Gy_fi[i, 0] = 1;
                        }
                    }
                    else if (fi[i] >= Fo)
                    {
                        if (fi[i] < Fr)
                        {
                            Gx_fi[i, 0] = Math.Pow(fi[i] / Fr, 0.5);
                        }
                        else if (fi[i] >= Fr)
                        {
                            Gx_fi[i, 0] = 1;
                        }
                        if (fi[i] < Fg)
                        {
                            Gy_fi[i, 0] = fi[i] / Fg;
                        }
                        else if (fi[i] >= Fg)
                        {
                            Gy_fi[i, 0] = 1;
                        }
                    }
                    EtaS_fi[i, 0] = Math.Sqrt(fs / (100 * fi[i]));
                    TL_fi[i, 0] = (10 * (Math.Log10(8.25 * Math.Pow(10, -7) * Math.Pow((C2 / (PipeWallThickness * fi[i])), 2) *
                        (Gx_fi[i, 0] / (((OutletDensity * C2 + 2 * Math.PI * PipeWallThickness * fi[i] * rhos * EtaS_fi[i, 0]) / (415 * Gy_fi[i, 0])) + 1)) * (Pa / Ps)))) - DeltaTL;
                    // Unlike the standard version, the 1 m level starts from the combined LpiS_fi,
                    // so the high-Mach contribution reaches the summed level SL.
                    Lpe1m_fi[i, 0] = LpiS_fi[i, 0] + TL_fi[i, 0] - 10 * Math.Log10(((Di + 2 * PipeWallThickness + 2) / (Di + 2 * PipeWallThickness)));

                }
            }
            catch (Exception ex)
            {
                clsException.catchErr(ex);
                clsGlobalVariables.objclsGlobalVariables.ExceptionMessage += ex.Message + "  Calculate_TransmissionLoss()";
            }
        }

        /// <summary>
        /// This procedure determines the high mach number correction values and the internal sound pressure level of the valve outlet
        /// </summary>
        public void Clause7_HighMachCorrection(double valveInsideDia_m, double MassFlowRate, double OutletDensity, double PaPa, double OutletPipeOD_m, double OutletPipeWallThickness_m, double ValveOutletDia_m,
                                               double C2, double Lg, double LpAe1m, double An, double Stp, double Di, double b, out double Up, out double Ur, out double Wmr, out double War, out double Fpr,
                                               out double Mr, out double Nr, out double Lpir)
        {
            // This local k is a diameter-ratio term, not the gas heat-capacity ratio used by the
            // other methods.
            double k = 0;
            Up = 0; Ur = 0; Wmr = 0; War = 0; Fpr = 0; Mr = 0; Nr = 0; Lpir = 0;
            try
            {
                // A zero valve inside diameter falls back to ValveOutletDia_m. Every caller passes
                // valveInsideDia_m = 0, so the outlet diameter argument is what is used.
                if (valveInsideDia_m == 0)
                {
                    valveInsideDia_m = ValveOutletDia_m;
                }
                // Up is the mean velocity in the pipe of inside diameter Di, capped at 0.8 * C2;
                // 0.8 * 343 m/s is about 274 m/s.
                Up = 4 * MassFlowRate / (Math.PI * OutletDensity * Math.Pow(Di, 2));

                if (Up > (0.8 * C2))
                {
                    Up = 0.8 * C2;
                }
                // Ur scales Up by the area ratio Di^2/d^2 and divides by b, which the callers pass
                // as 0.93. Di = 0.2 m, d = 0.1 m and Up = 50 m/s give 50 * 4 / 0.93 ≈ 215 m/s,
                // which is then capped at C2.
                Ur = (Up * Math.Pow(Di, 2)) / (b * Math.Pow(valveInsideDia_m, 2));


                if (Ur > C2)
                {
                    Ur = C2;
                }
                // In the 0.1/0.2 example, k = 1 - 0.25 = 0.75, so the Wmr factor k^2 + 0.2 is
                // 0.7625.
                k = 1 - (Math.Pow(valveInsideDia_m, 2) / Math.Pow(Di, 2));

                Wmr = (MassFlowRate * Math.Pow(Ur, 2) / 2) * (Math.Pow(k, 2) + 0.2);
                // Fpr is the peak frequency of this contribution and centres LpiR_fi in the
                // Clause7 spectrum method; d = 0 would make it infinite.
                Fpr = (Stp * Ur) / valveInsideDia_m;

                // Because Ur is capped at C2, Mr does not exceed 1 when C2 is positive.
                Mr = Ur / C2;
                Nr = 1 * Math.Pow(10, An) * Math.Pow(Mr, 3);

                War = Nr * Wmr;

                // LpiR uses the same expression and the same Lg as Calculate_InternalSPL, with War
                // in place of Wa.
                Lpir = (10 * Math.Log10(3.2E+9 * War * OutletDensity * C2 / Math.Pow(Di, 2))) + Lg;

            }
            catch (Exception ex)
            {
                clsException.catchErr(ex);
                clsGlobalVariables.objclsGlobalVariables.ExceptionMessage += ex.Message + "  HighMachCorrection()";
            }


        }
        #endregion
        #region Excel Calculations

        private clsExcel.clsExcelBase excel;

        /// <summary>
        /// This procedure creates the excel for single stage aerodynamic noise calculation
        /// </summary>
        public void aerodynamicNoise_IEC60534_8_3_Excel(double Fp, double Flp, string str_ValveLine, double lValveModel_ID, double InletDensity, double OutletDensity, double FL,
            double PaPa, double P1Pa, double P2Pa, double MassFlowRate, double T1, double k, double MW, double OutletPipeOD_m, double OutletPipeWallThickness_m,
            string str_OutletPipeSchedule, double calculatedCv, double ratedCV, double ValveDia, double ValveInletDia_m, double ValveOutletDia_m, double InletPipeDia_m,
            double OutletPipeDia_m, string str_LengthUM, double insulationID, double thicknessID, out double M2, out double Mo, out double SL, double SeatRingDia, out double MseatDia,
            out double SLInitial, double Fd, double valveSizeID, double ratingID, double trimSizeID, double trimCharID, double fluidTypeID, double cageTypeID, double valveModelID, double T2, double VSonic, bool IsFromOrifice, string oldRegime, double Gg, double Z,string ServiceConditionName)
        {
            // The out values are zeroed before the try so they stay defined if any step fails.
            Mo = 0; M2 = 0; SL = 0; MseatDia = 0; SLInitial = 0;
            double X = 0, Pvc = 0, Xvcc = 0, Xc = 0, Alpha = 0, XB = 0, XCE = 0;
            double Wm = 0, Tvc = 0, Cvc = 0, Mvc = 0, Eta1 = 0, PeakFrequency = 0, Wa = 0, Lwi = 0;
            double An = 0, Stp = 0;
            double Dj = 0;
            double Tvcc = 0, Cvcc = 0, Mj = 0;
            double Eta2 = 0, Eta3 = 0, Eta4 = 0, Eta5 = 0;
            double Mj5 = 0;
            double DeltaLA = 0;
            double Di = 0, Fr = 0, Fo = 0, Fg = 0, DeltaTL = 0;
            double valveInsideDia_m = 0, LpAe1m = 0;
            // These are the 33 band centre frequencies, from 12.5 Hz to 20 kHz. Each per-band
            // array below has 33 rows in one column so that it can be written straight into a
            // worksheet column.
            double[] f = new double[] { 12.5, 16, 20, 25, 31.5, 40, 50, 63, 80, 100, 125, 160, 200, 250, 315, 400, 500, 630, 800, 1000, 1250, 1600, 2000, 2500, 3150, 4000, 5000, 6300, 8000, 10000, 12500, 16000, 20000 };
            double[,] Lpi_fi = new double[33, 1];
            double[,] EtaS_fi = new double[33, 1];
            double[,] TL_fi = new double[33, 1];
            double[,] Gx_fi = new double[33, 1];
            double[,] Gy_fi = new double[33, 1];
            double[,] Lpe1m_fi = new double[33, 1];
            double[,] LpiR_fi = new double[33, 1];
            double[,] LpiS_fi = new double[33, 1];
            // One dB correction for each entry of f, matched by index; Calculate_SPL adds each
            // correction to the matching band before summing.
            double[] DeltaLA_fi = new double[]{-63.4, -56.7, -50.5, -44.7, -39.4, -34.6, -30.2, -26.2, -22.5, -19.1, -16.1, -13.4, -10.9, -8.6,
                                                -6.6, -4.8, -3.2, -1.9, -0.8, 0, 0.6, 1.0, 1.2, 1.3, 1.2, 1.0, 0.5, -0.1, -1.1, -2.5, -4.3, -6.6, -9.3};

            // Wo is the 1e-12 reference for Lwi and is passed to every regime method.
            double Wo = Math.Pow(10, -12);
            double LpiR = 0;
            string Valveregime = string.Empty;
            try
            {
                // When no outlet temperature is given, T2 comes from an isentropic expansion from
                // P1 to P2 and the outlet density is recomputed from it with Gg and Z. A supplied
                // T2 keeps the caller's OutletDensity. Example: T1 = 300 K, P2/P1 = 0.6 and k =
                // 1.4 give T2 ≈ 300 * 0.864 ≈ 259 K.
                if (T2 == 0)
                {
                    T2 = T1 * Math.Pow((P2Pa / P1Pa), ((k - 1) / k));
                    OutletDensity = (28.97 / 8.314) * ((Gg * P2Pa * 0.001) / (T2 * Z));
                }
                // GetAnAndStpValues_AerodynamicNoise_FromDatabase sets An = -4.2 and Stp = 0.19
                // whatever model id it receives.
                GetAnAndStpValues_AerodynamicNoise_FromDatabase(valveModelID, ref An, ref Stp);
                // Without a valve line, the valve inlet and outlet diameters are taken from the
                // pipe diameters.
                if (String.IsNullOrEmpty(str_ValveLine))
                {
                    ValveInletDia_m = InletPipeDia_m;
                    ValveOutletDia_m = OutletPipeDia_m;
                }
                // Fd = 0 is treated as 1 so the jet diameter does not become zero.
                if (Fd == 0) { Fd = 1; }
                // Di is the outlet pipe inside diameter; the same expression is written out again
                // inline in later calls.
                Di = OutletPipeOD_m - 2 * OutletPipeWallThickness_m;
                double p1_pa = P1Pa;

                // The pressure ratios must come before the regime test below, which compares X
                // with Xc, Xvcc, XB and XCE.
                Calculate_PressureRatios(p1_pa, P2Pa, Flp, Fp, k, out X, out Pvc, out Xvcc, out Xc, out Alpha, out XB, out XCE);
                // excel is created here, and every export call must come after it: the helpers
                // write to excel.worksheet, and ExportData swallows its own errors, so an earlier
                // call would write nothing without any sign of failure.
                excel = new clsExcel.clsExcelBase();
                int iRowIndex = 1;
                ExportData(iRowIndex, "Aerodynamic Noise Calculation IEC 2010_2011");
                // Excel limits sheet names to 31 characters, so a long ServiceConditionName makes
                // this assignment throw, and the catch at the end then skips the rest of the
                // report.
                excel.worksheet.Name = ServiceConditionName+ "_Noise Calculations_"+1;
                // Writing iRowIndex = iRowIndex + 1 as the argument both advances the counter and
                // passes the new row, so each item takes the next row down.
                ExportData(iRowIndex = iRowIndex + 1, "ValveModel:" + str_ValveLine);
                ExportData(iRowIndex = iRowIndex + 1, "Fp", "", Fp);
                ExportData(iRowIndex = iRowIndex + 1, "Flp", "", Flp);
                ExportData(iRowIndex = iRowIndex + 1, "FL", "", FL);
                ExportData(iRowIndex = iRowIndex + 1, "Required Cv", "", calculatedCv);
                // Column B holds the formula only as display text for the reader; column C holds
                // the value that was actually computed.
                ExportData(iRowIndex = iRowIndex + 1, "T2", "T1 * ((P2Pa / P1Pa)^(k - 1) / k)", T2);
                ExportData(iRowIndex = iRowIndex + 1, "Inlet Density", "(28.97 / 8.314) * ((Gg * (p1_pa * 0.001))/ (T2 * Z))", InletDensity);
                ExportData(iRowIndex = iRowIndex + 1, "OutletDensity", "(28.97 / 8.314) * ((Gg * (P2_pa * 0.001))/ (T2 * Z))", OutletDensity);
                ExportData(iRowIndex = iRowIndex + 1, "Fd", "", Fd);
                ExportData(iRowIndex = iRowIndex + 1, "Di", "OutletPipeOD_m - 2 * OutletPipeWallThickness_m", Di);
                ExportData(iRowIndex = iRowIndex + 1, "Alpha", "(1 - Xvcc) / (1 - Xc)", Alpha);
                ExportData(iRowIndex = iRowIndex + 1, "X", "X = (P1 - P2) / P1", X);
                ExportData(iRowIndex = iRowIndex + 1, "Xvcc", "1 - ((2 / (k + 1))^(k / (k - 1)))", Xvcc);
                ExportData(iRowIndex = iRowIndex + 1, "Xc", "((Flp / Fp)^2)) * Xvcc", Xc);
                ExportData(iRowIndex = iRowIndex + 1, "XB", "1 - (1 / Alpha) * ((1 / k)^(k / (k - 1)))", XB);
                ExportData(iRowIndex = iRowIndex + 1, "XCE", "1 - (1 / (22 * Alpha))", XCE);
                ExportData(iRowIndex = iRowIndex + 1, "Pvc", "P1 * (1 - (X / (((Flp / Fp)^2))))", Pvc);
                ExportData(iRowIndex = iRowIndex + 1, "An", "", An);
                ExportData(iRowIndex = iRowIndex + 1, "Stp", "", Stp);

                // Two model and cage id pairs use the Eq(26) jet diameter with a
                // length-to-diameter ratio in place of Flp/Fp, and all others use
                // Calculate_StdJetDia. With L/d = 1 the factor under the root is 0.9 - 0.06 =
                // 0.84.
                if (lValveModel_ID == 1 && cageTypeID == 102)
                {
                    double L_over_d = 1;
                    Dj = 0.0046 * Fd * (Math.Sqrt(calculatedCv * (0.9 - (0.06 * L_over_d))));
                    ExportData(iRowIndex = iRowIndex + 1, "Dj", "Eq(26):(0.0046 * Fd) * Math.Sqrt(calculatedCv * (0.9 - 0.06 * (lOverd)))", Dj);
                }
                else if (lValveModel_ID == 9 && cageTypeID == 109)
                {
                    double L_over_d = 1;
                    // valveSizeID 105 selects L/d = 3.5, giving a factor of 0.69; any other size
                    // uses 4, giving 0.66.
                    if (valveSizeID == 105) { L_over_d = 3.5; }
                    else { L_over_d = 4; }
                    Dj = 0.0046 * Fd * (Math.Sqrt(calculatedCv * (0.9 - (0.06 * L_over_d))));
                    ExportData(iRowIndex = iRowIndex + 1, "Dj", "Eq(26):(0.0046 * Fd) * Math.Sqrt(calculatedCv * (0.9 - 0.06 * (lOverd)))", Dj);
                }
                else
                {
                    Dj = Calculate_StdJetDia(Fd, calculatedCv, Flp, Fp);// jet diameter
                    ExportData(iRowIndex = iRowIndex + 1, "Dj", "Eq(9):(0.0046 * Fd) * Sqrt(calculatedCv * (Flp / Fp))", Dj);
                }

                // The regime tests follow the ascending bounds from Calculate_PressureRatios, and
                // only one branch runs. If X is NaN, every comparison is false, no regime runs,
                // and Wa and PeakFrequency stay 0.
                if (X <= Xc)
                {
                    Valveregime = "Regime I (Table 3 – Overview of regime dependent equations)";
                    Calculate_Regime1(p1_pa, T1, k, X, Pvc, InletDensity, MassFlowRate, Dj, MW, Flp, Fp, An, Stp, out Wm, out Tvc, out Cvc, out Mvc, out Eta1, out PeakFrequency, out Wa, out Lwi, Wo);
                    ExportData(iRowIndex = iRowIndex + 1, Valveregime);
                    ExportData(iRowIndex = iRowIndex + 1, "PeakFrequency", "(Stp * Mvc * Cvc) / Dj", PeakFrequency);
                    ExportData(iRowIndex = iRowIndex + 1, "Wa", "Eta1 * Wm", Wa);
                    ExportData(iRowIndex = iRowIndex + 1, "Wm", "(MassFlowRate * ((Mvc * Cvc), 2)) / 2", Wm);
                    ExportData(iRowIndex = iRowIndex + 1, "Lwi", "10 * Log10(Wa / Wo)", Lwi);
                    ExportData(iRowIndex = iRowIndex + 1, "Tvc", "T1 * ((1 - (X / (((Flp / Fp)^2))))^(k - 1) / k)", Tvc);
                    ExportData(iRowIndex = iRowIndex + 1, "Cvc", "Sqrt(k * (P1 / InletDensity) * ((1 - (X / (((Flp / Fp)^2))))^(k - 1) / k))", Cvc);
                    ExportData(iRowIndex = iRowIndex + 1, "Mvc", "Sqrt((2 / (k - 1)) * (Pow((1 - (X / (((Flp / Fp)^2))))^((1 - k) / k)) - 1))", Mvc);
                }
                else if (Xc < X && X <= Xvcc)
                {
                    Valveregime = "Regime II (Table 3 – Overview of regime dependent equations)";
                    // Regimes II to IV first get Tvcc, Cvcc, Wm and Mj from
                    // Calculate_CommonRegime2thru4, then pass Cvcc, Wm and Mj into their own
                    // method, so the order of the two calls matters.
                    Calculate_CommonRegime2thru4(p1_pa, P2Pa, T1, k, MassFlowRate, MW, X, Alpha, InletDensity, out Tvcc, out Cvcc, out Wm, out Mj);
                    Calculate_Regime2(p1_pa, P2Pa, X, Xvcc, Dj, Cvcc, Wm, Mj, Flp, Fp, An, Stp, out PeakFrequency, out Wa, out Lwi, out Eta2, Wo);
                    ExportData(iRowIndex = iRowIndex + 1, Valveregime);
                    ExportData(iRowIndex = iRowIndex + 1, "Tvcc", "(2 * T1) / (k + 1)", Tvcc);
                    ExportData(iRowIndex = iRowIndex + 1, "Cvcc", "Sqrt(((2 * k) / (k + 1)) * (P1 / InletDensity))", Cvcc);
                    ExportData(iRowIndex = iRowIndex + 1, "PeakFrequency", " (Stp * Mj * Cvcc) / Dj", PeakFrequency);
                    ExportData(iRowIndex = iRowIndex + 1, "Wa", "Eta * Wm", Wa);
                    ExportData(iRowIndex = iRowIndex + 1, "Wm", "(MassFlowRate * (Cvcc^ 2)) / 2", Wm);
                    ExportData(iRowIndex = iRowIndex + 1, "Lwi", "10 * Log10(Wa / Wo)", Lwi);
                    ExportData(iRowIndex = iRowIndex + 1, "Wo", "(10^-12)", Wo);
                    ExportData(iRowIndex = iRowIndex + 1, "Mj", "Sqrt((2 / (k - 1)) * (((1 / (Alpha * (1 - X)))^((k - 1) / k)) - 1))", Mj);
                }
                else if (Xvcc < X && X <= XB)
                {
                    Valveregime = "Regime III (Table 3 – Overview of regime dependent equations)";
                    Calculate_CommonRegime2thru4(p1_pa, P2Pa, T1, k, MassFlowRate, MW, X, Alpha, InletDensity, out Tvcc, out Cvcc, out Wm, out Mj);
                    Calculate_Regime3(Mj, Flp, Fp, Wm, Dj, Cvcc, An, Stp, out PeakFrequency, FL, out Wa, out Lwi, out Eta3, Wo);
                    ExportData(iRowIndex = iRowIndex + 1, Valveregime);
                    ExportData(iRowIndex = iRowIndex + 1, "Tvcc", "(2 * T1) / (k + 1)", Tvcc);
                    ExportData(iRowIndex = iRowIndex + 1, "Cvcc", "Sqrt(((2 * k) / (k + 1)) * (P1 / InletDensity))", Cvcc);
                    ExportData(iRowIndex = iRowIndex + 1, "PeakFrequency", " (Stp * Mj * Cvcc) / Dj", PeakFrequency);
                    ExportData(iRowIndex = iRowIndex + 1, "Wa", "Eta * Wm", Wa);
                    ExportData(iRowIndex = iRowIndex + 1, "Wm", "(MassFlowRate * (Cvcc^ 2)) / 2", Wm);
                    ExportData(iRowIndex = iRowIndex + 1, "Lwi", "10 * Log10(Wa / Wo)", Lwi);
                    ExportData(iRowIndex = iRowIndex + 1, "Wo", "(10^-12)", Wo);
                    ExportData(iRowIndex = iRowIndex + 1, "Mj", "Sqrt((2 / (k - 1)) * (((1 / (Alpha * (1 - X)))^((k - 1) / k)) - 1))", Mj);
                }
                else if (XB < X && X <= XCE)
                {
                    Valveregime = "Regime IV (Table 3 – Overview of regime dependent equations)";
                    Calculate_CommonRegime2thru4(p1_pa, P2Pa, T1, k, MassFlowRate, MW, X, Alpha, InletDensity, out Tvcc, out Cvcc, out Wm, out Mj);
                    Calculate_Regime4(Mj, Flp, Fp, Wm, Dj, Cvcc, An, Stp, out PeakFrequency, out Wa, out Lwi, out Eta4, Wo);
                    ExportData(iRowIndex = iRowIndex + 1, Valveregime);
                    ExportData(iRowIndex = iRowIndex + 1, "Tvcc", "(2 * T1) / (k + 1)", Tvcc);
                    ExportData(iRowIndex = iRowIndex + 1, "Cvcc", "Sqrt(((2 * k) / (k + 1)) * (P1 / InletDensity))", Cvcc);
                    ExportData(iRowIndex = iRowIndex + 1, "PeakFrequency", " (Stp * Mj * Cvcc) / Dj", PeakFrequency);
                    ExportData(iRowIndex = iRowIndex + 1, "Wa", "Eta * Wm", Wa);
                    ExportData(iRowIndex = iRowIndex + 1, "Wm", "(MassFlowRate * (Cvcc^ 2)) / 2", Wm);
                    ExportData(iRowIndex = iRowIndex + 1, "Lwi", "10 * Log10(Wa / Wo)", Lwi);
                    ExportData(iRowIndex = iRowIndex + 1, "Wo", "(10^-12)", Wo);
                    ExportData(iRowIndex = iRowIndex + 1, "Mj", "Sqrt((2 / (k - 1)) * (((1 / (Alpha * (1 - X)))^((k - 1) / k)) - 1))", Mj);
                }
                else if (XCE < X)
                {
                    Valveregime = "Regime V (Table 3 – Overview of regime dependent equations)";
                    // Regime V computes its own Cvcc and Mj5 and does not call
                    // Calculate_CommonRegime2thru4.
                    Calculate_Regime5(p1_pa, T1, InletDensity, Flp, Fp, Dj, k, MW, MassFlowRate, An, Stp, out Wm, out PeakFrequency, out Wa, out Lwi, out Eta5, out Tvcc, out Cvcc, out Mj5, Wo);
                    ExportData(iRowIndex = iRowIndex + 1, Valveregime);
                    ExportData(iRowIndex = iRowIndex + 1, "Tvcc", "(2 * T1) / (k + 1)", Tvcc);
                    ExportData(iRowIndex = iRowIndex + 1, "Cvcc", "Sqrt(((2 * k) / (k + 1)) * (P1 / InletDensity))", Cvcc);
                    ExportData(iRowIndex = iRowIndex + 1, "PeakFrequency", " (Stp * Mj * Cvcc) / Dj", PeakFrequency);
                    ExportData(iRowIndex = iRowIndex + 1, "Wa", "Eta * Wm", Wa);
                    ExportData(iRowIndex = iRowIndex + 1, "Wm", "(MassFlowRate * (Cvcc^ 2)) / 2", Wm);
                    ExportData(iRowIndex = iRowIndex + 1, "Lwi", "10 * Log10(Wa / Wo)", Lwi);
                    ExportData(iRowIndex = iRowIndex + 1, "Wo", "(10^-12)", Wo);
                    ExportData(iRowIndex = iRowIndex + 1, "Mj5", "(((2 / (k - 1)) * (((22^((k - 1) / k)) - 1)))^0.5)", Mj5);
                }

                // OutletPipeSizeDia_m carries the valve outlet diameter into the Mo calculation
                // and into the high-Mach correction as the fallback inside diameter.
                double OutletPipeSizeDia_m = ValveOutletDia_m;
                if (OutletPipeSizeDia_m == 0) { OutletPipeSizeDia_m = ValveOutletDia_m; }
                double C2 = Calculate_OutletSonicVelocity(k, T2, MW);
                // Mo is clamped to 1, and the clamped value is what the 0.3 test below sees.
                // MseatDia uses the seat ring diameter and is returned unclamped.
                Mo = Calculate_MachNo(MassFlowRate, OutletPipeSizeDia_m, OutletDensity, C2); if (Mo > 1) { Mo = 1; }
                MseatDia = Calculate_MachNo(MassFlowRate, SeatRingDia, OutletDensity, C2);
                // M2 uses the pipe inside diameter and is clamped to 0.3 for the output, the same
                // cap that Calculate_PipeVelocityCorrection applies internally.
                M2 = Calculate_MachNo(MassFlowRate, OutletPipeOD_m - 2 * OutletPipeWallThickness_m, OutletDensity, C2);
                if (M2 > 0.3)
                { M2 = 0.3; }
                double Lg = Calculate_PipeVelocityCorrection(MassFlowRate, OutletPipeOD_m - 2 * OutletPipeWallThickness_m, OutletDensity, C2);
                // Lpi depends on Wa from whichever regime ran, so the regime chain must run before
                // this call.
                double Lpi = Calculate_InternalSPL(Wa, OutletDensity, C2, OutletPipeOD_m - 2 * OutletPipeWallThickness_m, Lg);

                // Above Mo = 0.3, a second spectrum driven by the valve outlet velocity is added
                // to the regime spectrum; otherwise only the regime spectrum is used.
                if (Mo > 0.3)
                {
                    double MachLimit = 0;
                    // MachLimit comes from GetMachlimit_AerodynamicNoise_FromDatabase. The two
                    // branches below make the same calls, and a value other than 0.2 or 0.3 runs
                    // neither, leaving every band array at zero.
                    GetMachlimit_AerodynamicNoise_FromDatabase(lValveModel_ID, ref MachLimit);

                    if (MachLimit == 0.2)
                    {
                        // Clause7_HighMachCorrection must run first, because its Fpr and LpiR
                        // outputs feed the spectrum call that follows; b is passed as 0.93.
                        Clause7_HighMachCorrection(valveInsideDia_m, MassFlowRate, OutletDensity, PaPa, OutletPipeOD_m, OutletPipeWallThickness_m, OutletPipeSizeDia_m, C2, Lg, LpAe1m, An, Stp,
                                                     OutletPipeOD_m - 2 * OutletPipeWallThickness_m, 0.93, out double Up, out double Ur, out double Wmr, out double War, out double Fpr, out double Mr, out double Nr, out LpiR);
                        // Ps = 101325, rhos = 8000 and fs = 1 are fixed arguments, and the report
                        // rows below print the same literal values.
                        Clause7_Calculate_ValveInternalSoundPressure_And_TransmissionLoss(C2, OutletDensity, OutletPipeOD_m - 2 * OutletPipeWallThickness_m, OutletPipeWallThickness_m, PaPa, PeakFrequency, Fpr, ValveOutletDia_m, Lpi, f, 101325, 8000, 1, ref Fr, ref Fo, ref Fg, ref DeltaTL, ref Lpi_fi, ref EtaS_fi, ref TL_fi, ref Gx_fi, ref Gy_fi, ref Lpe1m_fi, LpiR, ref LpiR_fi, ref LpiS_fi);

                        ExportData(iRowIndex = iRowIndex + 1, "Eq(34):Up", "(4 * MassFlowRate) / (PI * OutletDensity * ((Di^ 2)))", Up);
                        ExportData(iRowIndex = iRowIndex + 1, "Eq(35):Ur", "(Up * ((Di^ 2))) / (b * (valveInsideDia_m^ 2))", Ur);
                        ExportData(iRowIndex = iRowIndex + 1, "Eq(36):Wmr", "((MassFlowRate * Ur^ 2) / 2) * ((1 - (valveInsideDia_m^ 2)) / Di^ 2)^ 2)) + 0.2)", Wmr);
                        ExportData(iRowIndex = iRowIndex + 1, "Eq(37):Fpr", "(Stp * Ur) / valveInsideDia_m", Fpr);
                        ExportData(iRowIndex = iRowIndex + 1, "Eq(39):Mr", "Ur / C2", Mr);
                        ExportData(iRowIndex = iRowIndex + 1, "Eq(38):Nr", "(1* 10^An * Mr^3", Nr);
                        ExportData(iRowIndex = iRowIndex + 1, "Eq(40):War", "Nr * Wmr", War);
                        ExportData(iRowIndex = iRowIndex + 1, "Eq(41):LpiR", "10 * Math.Log10(((3200000000.0) * War * OutletDensity * C2) / (Math.Pow(Di, 2)))+Lg", LpiR);
                    }
                    else if (MachLimit == 0.3)
                    {
                        Clause7_HighMachCorrection(valveInsideDia_m, MassFlowRate, OutletDensity, PaPa, OutletPipeOD_m, OutletPipeWallThickness_m, OutletPipeSizeDia_m, C2, Lg, LpAe1m, An, Stp,
                                                     OutletPipeOD_m - 2 * OutletPipeWallThickness_m, 0.93, out double Up, out double Ur, out double Wmr, out double War, out double Fpr, out double Mr, out double Nr, out LpiR);
                        Clause7_Calculate_ValveInternalSoundPressure_And_TransmissionLoss(C2, OutletDensity, OutletPipeOD_m - 2 * OutletPipeWallThickness_m, OutletPipeWallThickness_m, PaPa, PeakFrequency, Fpr, ValveOutletDia_m, Lpi, f, 101325, 8000, 1, ref Fr, ref Fo, ref Fg, ref DeltaTL, ref Lpi_fi, ref EtaS_fi, ref TL_fi, ref Gx_fi, ref Gy_fi, ref Lpe1m_fi, LpiR, ref LpiR_fi, ref LpiS_fi);

                        ExportData(iRowIndex = iRowIndex + 1, "Eq(34):Up", "(4 * MassFlowRate) / (PI * OutletDensity * ((Di^ 2)))", Up);
                        ExportData(iRowIndex = iRowIndex + 1, "Eq(35):Ur", "(Up * ((Di^ 2))) / (b * (valveInsideDia_m^ 2))", Ur);
                        ExportData(iRowIndex = iRowIndex + 1, "Eq(36):Wmr", "((MassFlowRate * Ur^ 2) / 2) * ((1 - (valveInsideDia_m^ 2)) / Di^ 2)^ 2)) + 0.2)", Wmr);
                        ExportData(iRowIndex = iRowIndex + 1, "Eq(37):Fpr", "(Stp * Ur) / valveInsideDia_m", Fpr);
                        ExportData(iRowIndex = iRowIndex + 1, "Eq(39):Mr", "Ur / C2", Mr);
                        ExportData(iRowIndex = iRowIndex + 1, "Eq(38):Nr", "(1* 10^An * Mr^3", Nr);
                        ExportData(iRowIndex = iRowIndex + 1, "Eq(40):War", "Nr * Wmr", War);
                        ExportData(iRowIndex = iRowIndex + 1, "Eq(41):LpiR", "10 * Math.Log10(((3200000000.0) * War * OutletDensity * C2) / (Math.Pow(Di, 2)))+Lg", LpiR);
                    }

                }
                else
                {
                    Calculate_ValveInternalSoundPressure_And_TransmissionLoss(C2, OutletDensity, OutletPipeOD_m - 2 * OutletPipeWallThickness_m, OutletPipeWallThickness_m, PaPa, PeakFrequency, ValveOutletDia_m, Lpi, f, 101325, 8000, 1, ref Fr, ref Fo, ref Fg, ref DeltaTL, ref Lpi_fi, ref EtaS_fi, ref TL_fi, ref Gx_fi, ref Gy_fi, ref Lpe1m_fi);
                }

                // The report gets SL rounded to one decimal. SLInitial stays 0, and no insulation
                // reduction is applied in this method, unlike the multi-stage methods.
                double SPL1 = Calculate_SPL(Lpe1m_fi, DeltaLA_fi);
                SL = SPL1; SL = Math.Round(SPL1, 1);

                ExportData(iRowIndex = iRowIndex + 1, "Eq(14):C2", "(((8314 * k * T2) / MW)^0.5)", C2);
                ExportData(iRowIndex = iRowIndex + 1, "Eq(15):Mo", "(4 * MassFlowRate) / (PI * ((ValveOutletDia_m)^2) * OutletDensity * C2)", Mo);
                ExportData(iRowIndex = iRowIndex + 1, "Eq(17):M2", "(4 * MassFlowRate) / (PI * ((Di^2)) * OutletDensity * C2)", M2);
                ExportData(iRowIndex = iRowIndex + 1, "Eq(16):Lg", "16 * Log10(1 / (1 - M2))", Lg);
                ExportData(iRowIndex = iRowIndex + 1, "Eq(18):Lpi", "10 *Log10(((3200000000.0) * Wa * OutletDensity * C2) / ((Di^2))) + Lg", Lpi);
                ExportData(iRowIndex = iRowIndex + 1, "Ps", "", 101325);
                ExportData(iRowIndex = iRowIndex + 1, "fs", "", 1);
                ExportData(iRowIndex = iRowIndex + 1, "Eq(20b):DeltaTL", "-16660 * (ValveOutletDia_m^3) + 6370 * (ValveOutletDia_m^2) - 813 * ValveOutletDia_m + 35.8", DeltaTL);
                ExportData(iRowIndex = iRowIndex + 1, "Eq(21):Fr", "5000 / (PI * Di)", Fr);
                ExportData(iRowIndex = iRowIndex + 1, "Eq(22):Fo", "(Fr / 4) * (C2 / 343)", Fo);
                ExportData(iRowIndex = iRowIndex + 1, "Eq(23):Fg", "(Sqrt(3) * ((343^2))) / (PI * PipeWallThickness * 5000)", Fg);
                ExportData(iRowIndex = iRowIndex + 1, "rhos", "", 8000);
                ExportData(iRowIndex = iRowIndex + 1, string.Empty);
                ExportData(iRowIndex = iRowIndex + 1, "Predicted Noise Level");
                ExportData(iRowIndex = iRowIndex + 1, "Eq(25):LpAe1m", "10 * Log10(10^((Lpe1m_fi[i, 0] + DeltaLA_fi[i]) / 10))", SPL1);
                // DeltaLA is never assigned after its declaration here, so the Reduction row
                // always shows 0.
                ExportData(iRowIndex = iRowIndex + 1, "Reduction", "", DeltaLA);
                ExportData(iRowIndex = iRowIndex + 1, "Predicted Noise Level", "", SL);
                Range c1 = default(Range);
                Range range = default(Range);
                // Borders are drawn on columns A to C down to iRowIndex, which now holds the last
                // row written.
                c1 = excel.worksheet.Range["A" + 1, "A" + iRowIndex]; c1.Borders.Color = 0;
                c1 = excel.worksheet.Range["B" + 1, "B" + iRowIndex]; c1.Borders.Color = 0;
                c1 = excel.worksheet.Range["C" + 1, "C" + iRowIndex]; c1.Borders.Color = 0;
                int icolIndex = 0;
                int iSheetRowIndex = 1;

                Range c3 = default(Range);
                Range c4 = default(Range);

                // A second sheet is added after the last one and made current, so the following
                // ExportData calls write to it.
                excel.workbook.Sheets.Add(Type.Missing, excel.workbook.Sheets[excel.workbook.Sheets.Count], Type.Missing, Type.Missing);
                excel.worksheet = (Worksheet)excel.workbook.Sheets[excel.workbook.Sheets.Count];
                excel.worksheet.Name = ServiceConditionName + "_Noise Calculations_" + 2;
                iRowIndex = 1;
                // Columns A and B of the second sheet list the 33 frequencies in rows 2 to 34,
                // lining up with the band arrays written beside them.
                ExportData(iRowIndex, "(fi)");
                for (icolIndex = 0; icolIndex < f.Length; icolIndex++)
                {
                    ExportData(iRowIndex = iRowIndex + 1, "f(" + (icolIndex + 1) + ")", f[icolIndex]);
                }
                c1 = excel.worksheet.Range["A" + 1, "A" + iRowIndex]; c1.Borders.Color = 0;
                c1 = excel.worksheet.Range["B" + 1, "B" + iRowIndex]; c1.Borders.Color = 0;

                // iSheetRowIndex serves as a column number. The headings go to row 1 of columns 4,
                // 6, 8 and so on up to 18, leaving a blank column between arrays, and each 33-row
                // array fills rows 2 to 34 of its column.
                iSheetRowIndex = iSheetRowIndex + 3;
                ExportHeading("Lpi(fi)", 1, iSheetRowIndex, ref c3, ref c4, ref range);
                ExportArray(Lpi_fi, 2, Lpi_fi.Length + 1, iSheetRowIndex, ref c3, ref c4, ref range);

                iSheetRowIndex = iSheetRowIndex + 2;
                ExportHeading("EtaS(fi)", 1, iSheetRowIndex, ref c3, ref c4, ref range);
                ExportArray(EtaS_fi, 2, EtaS_fi.Length + 1, iSheetRowIndex, ref c3, ref c4, ref range);

                iSheetRowIndex = iSheetRowIndex + 2;
                ExportHeading("Gx(fi)", 1, iSheetRowIndex, ref c3, ref c4, ref range);
                ExportArray(Gx_fi, 2, Gx_fi.Length + 1, iSheetRowIndex, ref c3, ref c4, ref range);

                iSheetRowIndex = iSheetRowIndex + 2;
                ExportHeading("Gy(fi)", 1, iSheetRowIndex, ref c3, ref c4, ref range);
                ExportArray(Gy_fi, 2, Gy_fi.Length + 1, iSheetRowIndex, ref c3, ref c4, ref range);

                iSheetRowIndex = iSheetRowIndex + 2;
                ExportHeading("TL(fi)", 1, iSheetRowIndex, ref c3, ref c4, ref range);
                ExportArray(TL_fi, 2, TL_fi.Length + 1, iSheetRowIndex, ref c3, ref c4, ref range);

                iSheetRowIndex = iSheetRowIndex + 2;
                ExportHeading("Lpe1m(fi)", 1, iSheetRowIndex, ref c3, ref c4, ref range);
                ExportArray(Lpe1m_fi, 2, Lpe1m_fi.Length + 1, iSheetRowIndex, ref c3, ref c4, ref range);

                iSheetRowIndex = iSheetRowIndex + 2;
                ExportHeading("LpiR(fi)", 1, iSheetRowIndex, ref c3, ref c4, ref range);
                // LpiR_fi and LpiS_fi stay zero unless the high-Mach branch ran.
                ExportArray(LpiR_fi, 2, Lpi_fi.Length + 1, iSheetRowIndex, ref c3, ref c4, ref range);

                iSheetRowIndex = iSheetRowIndex + 2;
                ExportHeading("LpiS(fi)", 1, iSheetRowIndex, ref c3, ref c4, ref range);
                ExportArray(LpiS_fi, 2, Lpi_fi.Length + 1, iSheetRowIndex, ref c3, ref c4, ref range);

                // Any earlier file in the user's Documents folder is deleted first so that SaveAs
                // writes a new file under the same name. If that file is open elsewhere,
                // File.Delete throws and the catch ends the export.
                if (File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\" + ServiceConditionName + ".xlsx"))
                {
                    File.Delete(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\" + ServiceConditionName + ".xlsx");
                }
                excel.workbook.SaveAs(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\" + ServiceConditionName + ".xlsx", Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Microsoft.Office.Interop.Excel.XlSaveAsAccessMode.xlNoChange, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                // Closing the workbook, pumping pending window messages and calling DisposeObjects
                // end the Excel session; an exception earlier in the try skips all three.
                excel.workbook.Close(Type.Missing, Type.Missing, Type.Missing); System.Windows.Forms.Application.DoEvents();
                excel.DisposeObjects();
            }
            catch (Exception ex)
            {
                clsException.catchErr(ex);
                clsGlobalVariables.objclsGlobalVariables.ExceptionMessage += ex.Message + "  aerodynamicNoise()";
            }
        }

        /// <summary>
        /// This procedure calculates the single stage aerodynamic noise
        /// </summary>
        public void aerodynamicNoise_IEC60534_8_3(double Fp, double Flp, string str_ValveLine, double lValveModel_ID, double InletDensity, double OutletDensity, double FL, double PaPa,
            double P1Pa, double P2Pa, double MassFlowRate, double T1, double k, double MW, double OutletPipeOD_m, double OutletPipeWallThickness_m, string str_OutletPipeSchedule, double calculatedCv,
            double ratedCV, double ValveDia, double ValveInletDia_m, double ValveOutletDia_m, double InletPipeDia_m, double OutletPipeDia_m, string str_LengthUM, double insulationID, double thicknessID,
            out double M2, out double Mo, out double SL, double SeatRingDia, out double MseatDia, out double SLInitial, double Fd, double valveSizeID, double ratingID, double trimSizeID, double trimCharID,
            double fluidTypeID, double cageTypeID, double valveModelID, double T2, double VSonic, bool IsFromOrifice, string oldRegime,double Gg,double Z,string ServiceConditionName)
        {
            // Runs the same calculation as aerodynamicNoise_IEC60534_8_3_Excel without writing a
            // report, so a formula change must be made in both methods.
            Mo = 0; M2 = 0; SL = 0; MseatDia = 0; SLInitial = 0;
            double X = 0, Pvc = 0, Xvcc = 0, Xc = 0, Alpha = 0, XB = 0, XCE = 0;
            double Wm = 0, Tvc = 0, Cvc = 0, Mvc = 0, Eta1 = 0, PeakFrequency = 0, Wa = 0, Lwi = 0;
            double An = 0, Stp = 0;
            double Dj = 0;
            double Tvcc = 0, Cvcc = 0, Mj = 0;
            double Eta2 = 0, Eta3 = 0, Eta4 = 0, Eta5 = 0;
            double Mj5 = 0;
            double Di = 0, Fr = 0, Fo = 0, Fg = 0, DeltaTL = 0;
            double valveInsideDia_m = 0, LpAe1m = 0;
            double[] f = new double[] { 12.5, 16, 20, 25, 31.5, 40, 50, 63, 80, 100, 125, 160, 200, 250, 315, 400, 500, 630, 800, 1000, 1250, 1600, 2000, 2500, 3150, 4000, 5000, 6300, 8000, 10000, 12500, 16000, 20000 };
            double[,] Lpi_fi = new double[33, 1];
            double[,] EtaS_fi = new double[33, 1];
            double[,] TL_fi = new double[33, 1];
            double[,] Gx_fi = new double[33, 1];
            double[,] Gy_fi = new double[33, 1];
            double[,] Lpe1m_fi = new double[33, 1];
            double[,] LpiR_fi = new double[33, 1];
            double[,] LpiS_fi = new double[33, 1];
            double[] DeltaLA_fi = new double[]{-63.4, -56.7, -50.5, -44.7, -39.4, -34.6, -30.2, -26.2, -22.5, -19.1, -16.1, -13.4, -10.9, -8.6,
                                                -6.6, -4.8, -3.2, -1.9, -0.8, 0, 0.6, 1.0, 1.2, 1.3, 1.2, 1.0, 0.5, -0.1, -1.1, -2.5, -4.3, -6.6, -9.3};

            double Wo = Math.Pow(10, -12);
            double LpiR = 0;
            try
            {
                // As in the report version, T2 and OutletDensity are recomputed only when T2 is 0.
                if (T2 == 0)
                {
                    T2 = T1 * Math.Pow((P2Pa / P1Pa), ((k - 1) / k));
                    OutletDensity = (28.97 / 8.314) * ((Gg * P2Pa * 0.001) / (T2 * Z));
                }
                GetAnAndStpValues_AerodynamicNoise_FromDatabase(valveModelID, ref An, ref Stp);
                if (String.IsNullOrEmpty(str_ValveLine))
                {
                    ValveInletDia_m = InletPipeDia_m;
                    ValveOutletDia_m = OutletPipeDia_m;
                }
                if (Fd == 0) { Fd = 1; }
                Di = OutletPipeOD_m - 2 * OutletPipeWallThickness_m;
                double p1_pa = P1Pa;

                Calculate_PressureRatios(p1_pa, P2Pa, Flp, Fp, k, out X, out Pvc, out Xvcc, out Xc, out Alpha, out XB, out XCE);
                // The jet diameter follows the same id rules as the report version: Eq(26) with
                // L/d for the two listed pairs, Calculate_StdJetDia otherwise.
                if (lValveModel_ID == 1 && cageTypeID == 102)
                {
                    double L_over_d = 1;
                    Dj = 0.0046 * Fd * (Math.Sqrt(calculatedCv * (0.9 - (0.06 * L_over_d))));
                }
                else if (lValveModel_ID == 9 && cageTypeID == 109)
                {
                    double L_over_d = 1;
                    if (valveSizeID == 105) { L_over_d = 3.5; } else { L_over_d = 4; }
                    Dj = 0.0046 * Fd * (Math.Sqrt(calculatedCv * (0.9 - (0.06 * L_over_d))));
                }
                else
                {
                    Dj = Calculate_StdJetDia(Fd, calculatedCv, Flp, Fp);// jet diameter
                }

                // Only Wa and PeakFrequency from the chosen regime feed the steps below; the other
                // regime outputs stay local.
                if (X <= Xc)
                {
                    Calculate_Regime1(p1_pa, T1, k, X, Pvc, InletDensity, MassFlowRate,
                                        Dj, MW, Flp, Fp, An, Stp, out Wm, out Tvc, out Cvc, out Mvc, out Eta1, out PeakFrequency, out Wa, out Lwi, Wo);
                }
                else if (Xc < X && X <= Xvcc)
                {
                    Calculate_CommonRegime2thru4(p1_pa, P2Pa, T1, k, MassFlowRate, MW,
                                                        X, Alpha, InletDensity, out Tvcc, out Cvcc, out Wm, out Mj);
                    Calculate_Regime2(p1_pa, P2Pa, X, Xvcc, Dj, Cvcc, Wm, Mj, Flp, Fp, An, Stp, out PeakFrequency, out Wa, out Lwi, out Eta2, Wo);
                }
                else if (Xvcc < X && X <= XB)
                {
                    Calculate_CommonRegime2thru4(p1_pa, P2Pa, T1, k, MassFlowRate, MW,
                                                        X, Alpha, InletDensity, out Tvcc, out Cvcc, out Wm, out Mj);
                    Calculate_Regime3(Mj, Flp, Fp, Wm, Dj, Cvcc, An, Stp, out PeakFrequency, FL, out Wa, out Lwi, out Eta3, Wo);
                }
                else if (XB < X && X <= XCE)
                {
                    Calculate_CommonRegime2thru4(p1_pa, P2Pa, T1, k, MassFlowRate, MW,
                                                                X, Alpha, InletDensity, out Tvcc, out Cvcc, out Wm, out Mj);
                    Calculate_Regime4(Mj, Flp, Fp, Wm, Dj, Cvcc, An, Stp, out PeakFrequency, out Wa, out Lwi, out Eta4, Wo);
                }
                else if (XCE < X)
                {
                    Calculate_Regime5(p1_pa, T1, InletDensity, Flp, Fp, Dj, k, MW, MassFlowRate, An, Stp, out Wm, out PeakFrequency, out Wa, out Lwi, out Eta5, out Tvcc, out Cvcc, out Mj5, Wo);
                }
                double OutletPipeSizeDia_m = ValveOutletDia_m;
                if (OutletPipeSizeDia_m == 0) { OutletPipeSizeDia_m = ValveOutletDia_m; }
                double C2 = Calculate_OutletSonicVelocity(k, T2, MW);

                // Mo is clamped to 1 before the 0.3 test, as in the report version.
                Mo = Calculate_MachNo(MassFlowRate, OutletPipeSizeDia_m, OutletDensity, C2); if (Mo > 1) { Mo = 1; }
                MseatDia = Calculate_MachNo(MassFlowRate, SeatRingDia, OutletDensity, C2);
                M2 = Calculate_MachNo(MassFlowRate, OutletPipeOD_m - 2 * OutletPipeWallThickness_m, OutletDensity, C2);
                if (M2 > 0.3)
                { M2 = 0.3; }
                double Lg = Calculate_PipeVelocityCorrection(MassFlowRate, OutletPipeOD_m - 2 * OutletPipeWallThickness_m, OutletDensity, C2);
                double Lpi = Calculate_InternalSPL(Wa, OutletDensity, C2, OutletPipeOD_m - 2 * OutletPipeWallThickness_m, Lg);

                // The high-Mach path and the MachLimit lookup match the report version; with
                // MachLimit at 0.3 the second branch runs.
                if (Mo > 0.3)
                {
                    double MachLimit = 0;
                    GetMachlimit_AerodynamicNoise_FromDatabase(lValveModel_ID, ref MachLimit);

                    if (MachLimit == 0.2)
                    {
                        Clause7_HighMachCorrection(valveInsideDia_m, MassFlowRate, OutletDensity, PaPa, OutletPipeOD_m, OutletPipeWallThickness_m, OutletPipeSizeDia_m, C2, Lg, LpAe1m, An, Stp,
                                                     OutletPipeOD_m - 2 * OutletPipeWallThickness_m, 0.93, out double Up, out double Ur, out double Wmr, out double War, out double Fpr, out double Mr, out double Nr, out LpiR);
                        Clause7_Calculate_ValveInternalSoundPressure_And_TransmissionLoss(C2, OutletDensity, OutletPipeOD_m - 2 * OutletPipeWallThickness_m, OutletPipeWallThickness_m, PaPa, PeakFrequency, Fpr, ValveOutletDia_m, Lpi, f, 101325, 8000, 1, ref Fr, ref Fo, ref Fg, ref DeltaTL, ref Lpi_fi, ref EtaS_fi, ref TL_fi, ref Gx_fi, ref Gy_fi, ref Lpe1m_fi, LpiR, ref LpiR_fi, ref LpiS_fi);

                    }
                    else if (MachLimit == 0.3)
                    {
                        Clause7_HighMachCorrection(valveInsideDia_m, MassFlowRate, OutletDensity, PaPa, OutletPipeOD_m, OutletPipeWallThickness_m, OutletPipeSizeDia_m, C2, Lg, LpAe1m, An, Stp,
                                                     OutletPipeOD_m - 2 * OutletPipeWallThickness_m, 0.93, out double Up, out double Ur, out double Wmr, out double War, out double Fpr, out double Mr, out double Nr, out LpiR);
                        Clause7_Calculate_ValveInternalSoundPressure_And_TransmissionLoss(C2, OutletDensity, OutletPipeOD_m - 2 * OutletPipeWallThickness_m, OutletPipeWallThickness_m, PaPa, PeakFrequency, Fpr, ValveOutletDia_m, Lpi, f, 101325, 8000, 1, ref Fr, ref Fo, ref Fg, ref DeltaTL, ref Lpi_fi, ref EtaS_fi, ref TL_fi, ref Gx_fi, ref Gy_fi, ref Lpe1m_fi, LpiR, ref LpiR_fi, ref LpiS_fi);
                    }
                }
                else
                {
                    Calculate_ValveInternalSoundPressure_And_TransmissionLoss(C2, OutletDensity, OutletPipeOD_m - 2 * OutletPipeWallThickness_m, OutletPipeWallThickness_m, PaPa, PeakFrequency, ValveOutletDia_m, Lpi, f, 101325, 8000, 1, ref Fr, ref Fo, ref Fg, ref DeltaTL, ref Lpi_fi, ref EtaS_fi, ref TL_fi, ref Gx_fi, ref Gy_fi, ref Lpe1m_fi);
                }

                // Calculate_SPL sums the 33 corrected band levels into one level.
                double SPL1 = Calculate_SPL(Lpe1m_fi, DeltaLA_fi);
                // SL is returned unrounded here, while the report version rounds it to one
                // decimal; SLInitial stays 0.
                SL = SPL1;

            }
            catch (Exception ex)
            {
                clsException.catchErr(ex);
                clsGlobalVariables.objclsGlobalVariables.ExceptionMessage += ex.Message + "  aerodynamicNoise()";
            }
        }

        /// <summary>
        /// This procedure creates the excel for multi stage aerodynamic noise calculation
        /// </summary>
        public void AerodynamicNoise_MultiStage_IEC60534_8_3_Excel(double Fp, double Flp, double lValveModel_ID, double lng_IECTrimStyleID, string str_ValveLine, double RW,
            long lng_trimType_ID, long lng_Cv_Curve_ID, long lng_FD_DATA_ID, string str_flowDirection, string str_ANSIRating, double InletDensity,
            double OutletDensity, double FL, double PaPa, double P1Pa, double P2Pa, double MassFlowRate, double T1, double k, double MW, double OutletPipeOD_m, double OutletPipeWallThickness_m, string str_OutletPipeSchedule,
            double calculatedCv, double ratedCV, double ValveDia, double ValveInletDia_m, double ValveOutletDia_m, double InletPipeDia_m, double OutletPipeDia_m, string str_LengthUM, double insulationID, double thicknessID, out double M2,
            out double Mo, out double SL, double SeatRingDia, out double MseatDia, out double SLInitial, double Fd, double valveSizeID, double trimSizeID, double trimCharID, double fluidTypeID, double cageTypeID, double ratingID, double T2, double VSonic, double Gg, double Z,string ServiceConditionName)
        {
            Mo = 0; M2 = 0; SL = 0; MseatDia = 0; SLInitial = 0;
            double X = 0, Pvc = 0, Xvcc = 0, Xc = 0, Alpha = 0, XB = 0, XCE = 0;
            double Wm = 0, Tvc = 0, Cvc = 0, Mvc = 0, Eta1 = 0, PeakFrequency = 0, Wa = 0, Lwi = 0;
            double An = 0, Stp = 0;
            double Dj = 0;
            double Tvcc = 0, Cvcc = 0, Mj = 0;
            double Eta2 = 0, Eta3 = 0, Eta4 = 0, Eta5 = 0;
            double Mj5 = 0;
            double Di = 0, Fr = 0, Fo = 0, Fg = 0, DeltaTL = 0;
            double LpiR = 0, Pn = 0, Cn = 0, Mjn = 0;
            double density_multistage = 0;
            double valveInsideDia_m = 0, LpAe1m = 0;

            double[] f = new double[] { 12.5, 16, 20, 25, 31.5, 40, 50, 63, 80, 100, 125, 160, 200, 250, 315, 400, 500, 630, 800, 1000, 1250, 1600, 2000, 2500, 3150, 4000, 5000, 6300, 8000, 10000, 12500, 16000, 20000 };
            double[,] Lpi_fi = new double[33, 1];
            double[,] EtaS_fi = new double[33, 1];
            double[,] TL_fi = new double[33, 1];
            double[,] Gx_fi = new double[33, 1];
            double[,] Gy_fi = new double[33, 1];
            double[,] Lpe1m_fi = new double[33, 1];
            double[,] LpiR_fi = new double[33, 1];
            double[,] LpiS_fi = new double[33, 1];
            double[] DeltaLA_fi = new double[]{-63.4, -56.7, -50.5, -44.7, -39.4, -34.6, -30.2, -26.2, -22.5, -19.1, -16.1, -13.4, -10.9, -8.6,
                                                -6.6, -4.8, -3.2, -1.9, -0.8, 0, 0.6, 1.0, 1.2, 1.3, 1.2, 1.0, 0.5, -0.1, -1.1, -2.5, -4.3, -6.6, -9.3};

            double Wo = Math.Pow(10, -12);
            string Valveregime = String.Empty;
            // excel is created before the try. Exceptions in this method go to a message box
            // rather than to clsException and ExceptionMessage.
            excel = new clsExcel.clsExcelBase();
            int iRowIndex = 1;
            try
            {
                if (String.IsNullOrEmpty(str_ValveLine))
                {
                    ValveInletDia_m = InletPipeDia_m;
                    ValveOutletDia_m = OutletPipeDia_m;
                }
                Di = OutletPipeOD_m - 2 * OutletPipeWallThickness_m;
                // arrCage starts as five zeros, and only cageTypeID 110 fills it (and updates Fd)
                // from the database.
                double[] arrCage = new double[5];
                if (cageTypeID == 110)
                {
                    objGetGasDataFromDatabase.getDSeriesMultiStageNoiseParameter(valveSizeID, ratingID, trimSizeID, fluidTypeID, cageTypeID, trimCharID, ref arrCage, ref Fd);
                }

                // Cn, taken from index 3, is the last-stage value that Pn and Dj are based on.
                // With Cn = 0, the divisions by Cn below give infinity instead of throwing.
                Cn = arrCage[3];
                if (T2 == 0)
                {
                    T2 = T1 * Math.Pow((P2Pa / P1Pa), ((k - 1) / k));
                    OutletDensity = (28.97 / 8.314) * ((Gg * P2Pa * 0.001) / (T2 * Z));
                }
                // This lookup gets lValveModel_ID; the constants it returns do not depend on the
                // id.
                GetAnAndStpValues_AerodynamicNoise_FromDatabase(lValveModel_ID, ref An, ref Stp);
                ExportData(iRowIndex, "Aerodynamic Noise Calculation IEC 2010_2011");
                excel.worksheet.Name = ServiceConditionName + "_Noise Calculations_" + 1;
                ExportData(iRowIndex = iRowIndex + 1, "ValveModel:" + str_ValveLine);
                ExportData(iRowIndex = iRowIndex + 1, "Fp", "", Fp);
                ExportData(iRowIndex = iRowIndex + 1, "Flp", "", Flp);
                ExportData(iRowIndex = iRowIndex + 1, "FL", "", FL);
                ExportData(iRowIndex = iRowIndex + 1, "Required Cv", "", calculatedCv);
                ExportData(iRowIndex = iRowIndex + 1, "T2", "T1 * ((P2Pa / P1Pa)^(k - 1) / k)", T2);
                ExportData(iRowIndex = iRowIndex + 1, "Inlet Density", "(28.97 / 8.314) * ((Gg * (p1_pa * 0.001))/ (T1 * Z))", InletDensity);
                ExportData(iRowIndex = iRowIndex + 1, "OutletDensity", "(28.97 / 8.314) * ((Gg * (P2Pa * 0.001))/ (T2 * Z))", OutletDensity);
                ExportData(iRowIndex = iRowIndex + 1, "Fd", "", Fd);
                ExportData(iRowIndex = iRowIndex + 1, "Cn(Last Stage)", "", Cn);
                ExportData(iRowIndex = iRowIndex + 1, "Di", "OutletPipeOD_m - 2 * OutletPipeWallThickness_m", Di);
                //IEC60534 8.2.2 article 21
                if ((P1Pa / P2Pa) >= 2)
                {
                    // For P1/P2 >= 2, Pn first combines P1*Cv/(1.155*Cn) and P2 in quadrature.
                    // Example: P1 = 2e6, P2 = 5e5, Cv = 100 and Cn = 150 give about 1.258e6 Pa.
                    Pn = Math.Sqrt(Math.Pow(((P1Pa * calculatedCv) / (1.155 * Cn)), 2) + Math.Pow(P2Pa, 2));
                    // If that estimate reaches 2*P2, the simpler P1*Cv/Cn is used instead. In the
                    // example, 1.258e6 >= 1e6, so Pn = 2e6 * 100/150 ≈ 1.333e6 Pa.
                    if (Pn >= 2 * P2Pa)
                    {
                        Pn = P1Pa * (calculatedCv / Cn);
                        ExportData(iRowIndex = iRowIndex + 1, "Pn(pa)", "P1Pa * (calculatedCv / Cn)", Pn);
                    }
                    else
                    {
                        ExportData(iRowIndex = iRowIndex + 1, "Pn(pa)", "Sqrt(Math.Pow(((P1Pa * calculatedCv) / (1.155 * Cn)), 2) + Math.Pow(P2Pa, 2))", Pn);
                    }
                }
                else if ((P1Pa / P2Pa) < 2)
                {
                    // For P1/P2 < 2, the squared pressures are weighted by (Cv/Cn)^2. P1 = 1e6, P2
                    // = 6e5 and Cv/Cn = 0.5 give sqrt(0.25 * 6.4e11 + 3.6e11) ≈ 7.21e5 Pa. P2 = 0
                    // makes the ratio infinite and takes the first branch.
                    Pn = Math.Sqrt(Math.Pow((calculatedCv / Cn), 2) * (Math.Pow(P1Pa, 2) - Math.Pow(P2Pa, 2)) + Math.Pow(P2Pa, 2));
                    ExportData(iRowIndex = iRowIndex + 1, "Pn(pa)", "Sqrt(Math.Pow((calculatedCv / Cn), 2) * (Math.Pow(P1Pa, 2) - Math.Pow(P2Pa, 2)) + Math.Pow(P2Pa, 2))", Pn);
                }


                // calculated_pressure_drop holds Pn, a pressure rather than a difference, and is
                // passed below wherever the single-stage path passes P1.
                double calculated_pressure_drop = Pn;

                if (cageTypeID == 110)
                {
                    // The last-stage density scales the inlet density by Pn/P1. For any cage other
                    // than 110 it stays 0, so every pressure-over-density term below divides by
                    // zero.
                    density_multistage = InletDensity * (calculated_pressure_drop / P1Pa);
                }

                if (cageTypeID == 110)
                {
                    // Dj is based on the last-stage Cn and FL: Fd = 1, Cn = 150 and FL = 0.9 give
                    // 0.0046 * sqrt(135) ≈ 0.0534. For any cage other than 110, Dj stays 0.
                    Dj = 0.0046 * Fd * Math.Sqrt(Cn * FL);
                }
                // With Pn as the upstream pressure, X = (Pn - P2)/Pn covers only the last stage.
                // Pn = 1.333e6 and P2 = 5e5 give X ≈ 0.625.
                Calculate_PressureRatios(calculated_pressure_drop, P2Pa, Flp, Fp, k, out X, out Pvc, out Xvcc, out Xc, out Alpha, out XB, out XCE);
                ExportData(iRowIndex = iRowIndex + 1, "density multistage(Last Stage Density)", "InletDensity * (PnPa / P1Pa)", density_multistage);
                ExportData(iRowIndex = iRowIndex + 1, "An", "", An);
                ExportData(iRowIndex = iRowIndex + 1, "Stp", "", Stp);
                ExportData(iRowIndex = iRowIndex + 1, "Alpha", "(1 - Xvcc) / (1 - Xc)", Alpha);
                ExportData(iRowIndex = iRowIndex + 1, "X", "X = (Pn - P2) / Pn", X);
                ExportData(iRowIndex = iRowIndex + 1, "Xvcc", "1 - ((2 / (k + 1))^(k / (k - 1)))", Xvcc);
                ExportData(iRowIndex = iRowIndex + 1, "Xc", "((Flp / Fp)^2)) * Xvcc", Xc);
                ExportData(iRowIndex = iRowIndex + 1, "XB", "1 - (1 / Alpha) * ((1 / k)^(k / (k - 1)))", XB);
                ExportData(iRowIndex = iRowIndex + 1, "XCE", "1 - (1 / (22 * Alpha))", XCE);
                ExportData(iRowIndex = iRowIndex + 1, "Pvc", "Pn * (1 - (X / (((Flp / Fp)^2))))", Pvc);
                ExportData(iRowIndex = iRowIndex + 1, "Dj", "(0.0046 * Fd) * Sqrt(calculatedCv * (Flp / Fp))", Dj);
                // Each regime method receives Pn and the last-stage density in place of P1 and
                // InletDensity; the regime bounds are the same as in the single-stage path.
                if (X <= Xc)
                {
                    Valveregime = "Regime I";
                    Calculate_Regime1(calculated_pressure_drop, T1, k, X, Pvc, density_multistage, MassFlowRate, Dj, MW, Flp, Fp, An, Stp, out Wm, out Tvc, out Cvc, out Mvc, out Eta1, out PeakFrequency, out Wa, out Lwi, Wo);
                    ExportData(iRowIndex = iRowIndex + 1, Valveregime);
                    ExportData(iRowIndex = iRowIndex + 1, "Wa", "Eta1 * Wm", Wa);
                    ExportData(iRowIndex = iRowIndex + 1, "Wm", "(MassFlowRate * ((Mvc * Cvc), 2)) / 2", Wm);
                    ExportData(iRowIndex = iRowIndex + 1, "Lwi", "10 * Log10(Wa / Wo)", Lwi);
                    ExportData(iRowIndex = iRowIndex + 1, "Tvc", "T1 * ((1 - (X / (((Flp / Fp)^2))))^(k - 1) / k)", Tvc);
                    ExportData(iRowIndex = iRowIndex + 1, "Cvc", "Sqrt(k * (Pn / density_multistage) * ((1 - (X / (((Flp / Fp)^2))))^(k - 1) / k))", Cvc);
                    ExportData(iRowIndex = iRowIndex + 1, "Mvc", "Sqrt((2 / (k - 1)) * (Pow((1 - (X / (((Flp / Fp)^2))))^((1 - k) / k)) - 1))", Mvc);

                }
                else if (Xc < X && X <= Xvcc)
                {
                    Valveregime = "Regime II";
                    Calculate_CommonRegime2thru4(calculated_pressure_drop, P2Pa, T1, k, MassFlowRate, MW, X, Alpha, density_multistage, out Tvcc, out Cvcc, out Wm, out Mj);
                    Calculate_Regime2(calculated_pressure_drop, P2Pa, X, Xvcc, Dj, Cvcc, Wm, Mj, Flp, Fp, An, Stp, out PeakFrequency, out Wa, out Lwi, out Eta2, Wo);
                    ExportData(iRowIndex = iRowIndex + 1, Valveregime);
                    ExportData(iRowIndex = iRowIndex + 1, "Tvcc", "(2 * T1) / (k + 1)", Tvcc);
                    ExportData(iRowIndex = iRowIndex + 1, "Cvcc", "Sqrt(((2 * k) / (k + 1)) * (P1 / InletDensity))", Cvcc);
                    ExportData(iRowIndex = iRowIndex + 1, "Wa", "Eta * Wm", Wa);
                    ExportData(iRowIndex = iRowIndex + 1, "Wm", "(MassFlowRate * (Cvcc^ 2)) / 2", Wm);
                    ExportData(iRowIndex = iRowIndex + 1, "Lwi", "10 * Log10(Wa / Wo)", Lwi);
                    ExportData(iRowIndex = iRowIndex + 1, "Wo", "(10^-12)", Wo);

                }
                else if (Xvcc < X && X <= XB)
                {
                    Valveregime = "Regime III";
                    Calculate_CommonRegime2thru4(calculated_pressure_drop, P2Pa, T1, k, MassFlowRate, MW, X, Alpha, density_multistage, out Tvcc, out Cvcc, out Wm, out Mj);
                    Calculate_Regime3(Mj, Flp, Fp, Wm, Dj, Cvcc, An, Stp, out PeakFrequency, FL, out Wa, out Lwi, out Eta3, Wo);
                    ExportData(iRowIndex = iRowIndex + 1, Valveregime);
                    ExportData(iRowIndex = iRowIndex + 1, "Tvcc", "(2 * T1) / (k + 1)", Tvcc);
                    ExportData(iRowIndex = iRowIndex + 1, "Cvcc", "Sqrt(((2 * k) / (k + 1)) * (P1 / InletDensity))", Cvcc);
                    ExportData(iRowIndex = iRowIndex + 1, "Wa", "Eta * Wm", Wa);
                    ExportData(iRowIndex = iRowIndex + 1, "Wm", "(MassFlowRate * (Cvcc^ 2)) / 2", Wm);
                    ExportData(iRowIndex = iRowIndex + 1, "Lwi", "10 * Log10(Wa / Wo)", Lwi);
                    ExportData(iRowIndex = iRowIndex + 1, "Wo", "(10^-12)", Wo);

                }
                else if (XB < X && X <= XCE)
                {
                    Valveregime = "Regime IV";
                    Calculate_CommonRegime2thru4(calculated_pressure_drop, P2Pa, T1, k, MassFlowRate, MW, X, Alpha, density_multistage, out Tvcc, out Cvcc, out Wm, out Mj);
                    Calculate_Regime4(Mj, Flp, Fp, Wm, Dj, Cvcc, An, Stp, out PeakFrequency, out Wa, out Lwi, out Eta4, Wo);
                    ExportData(iRowIndex = iRowIndex + 1, Valveregime);
                    ExportData(iRowIndex = iRowIndex + 1, "Tvcc", "(2 * T1) / (k + 1)", Tvcc);
                    ExportData(iRowIndex = iRowIndex + 1, "Cvcc", "Sqrt(((2 * k) / (k + 1)) * (P1 / InletDensity))", Cvcc);
                    ExportData(iRowIndex = iRowIndex + 1, "Wa", "Eta * Wm", Wa);
                    ExportData(iRowIndex = iRowIndex + 1, "Wm", "(MassFlowRate * (Cvcc^ 2)) / 2", Wm);
                    ExportData(iRowIndex = iRowIndex + 1, "Lwi", "10 * Log10(Wa / Wo)", Lwi);
                    ExportData(iRowIndex = iRowIndex + 1, "Wo", "(10^-12)", Wo);

                }
                else if (XCE < X)
                {
                    Valveregime = "Regime V";
                    Calculate_Regime5(calculated_pressure_drop, T1, density_multistage, Flp, Fp, Dj, k, MW, MassFlowRate, An, Stp, out Wm, out PeakFrequency, out Wa, out Lwi, out Eta5, out Tvcc, out Cvcc, out Mj5, Wo);
                    ExportData(iRowIndex = iRowIndex + 1, Valveregime);
                    ExportData(iRowIndex = iRowIndex + 1, "Tvcc", "(2 * T1) / (k + 1)", Tvcc);
                    ExportData(iRowIndex = iRowIndex + 1, "Cvcc", "Sqrt(((2 * k) / (k + 1)) * (P1 / InletDensity))", Cvcc);
                    ExportData(iRowIndex = iRowIndex + 1, "Wa", "Eta * Wm", Wa);
                    ExportData(iRowIndex = iRowIndex + 1, "Wm", "(MassFlowRate * (Cvcc^ 2)) / 2", Wm);
                    ExportData(iRowIndex = iRowIndex + 1, "Lwi", "10 * Log10(Wa / Wo)", Lwi);
                    ExportData(iRowIndex = iRowIndex + 1, "Wo", "(10^-12)", Wo);

                }

                if (Cvc == 0)
                {
                    Cvc = Math.Sqrt(k * (calculated_pressure_drop / density_multistage) * Math.Pow(1 - X / Math.Pow(Flp / Fp, 2), (k - 1) / k));
                    ExportData(iRowIndex = iRowIndex + 1, "Cvc", "Sqrt(k * (Pn / density_multistage) * ((1 - (X / (((Flp / Fp)^2))))^(k - 1) / k))", Cvc);
                }
                // Mjn uses FL squared in place of (Flp/Fp)^2, and X/FL^2 reaching 1 makes it
                // infinite or NaN. Example: k = 1.4, X = 0.3 and FL = 0.9 give a base of 0.630, a
                // power of about 1.141 and Mjn = sqrt(5 * 0.141) ≈ 0.84.
                Mjn = Math.Sqrt(2 / (k - 1) * (Math.Pow(1 - X / Math.Pow(FL, 2), (1 - k) / k) - 1));
                ExportData(iRowIndex = iRowIndex + 1, "Mjn", "Sqrt((2 / (k - 1)) * (Math.Pow((1 - (X / Math.Pow(FL, 2))), ((1 - k) / k)) - 1))", Mjn);
                // This overwrites the regime's PeakFrequency, so the spectrum is centred on
                // Stp*Mjn*Cvc/Dj whichever regime ran.
                PeakFrequency = Stp * Mjn * Cvc / Dj;
                ExportData(iRowIndex = iRowIndex + 1, "PeakFrequency", " (Stp * Mjn * Cvc) / Dj", PeakFrequency);

                var C2 = Calculate_OutletSonicVelocity(k, T2, MW);
                // Unlike the single-stage path, Mo is not clamped to 1 here, and the high-Mach
                // threshold below is a fixed 0.2 with no MachLimit lookup.
                Mo = Calculate_MachNo(MassFlowRate, ValveOutletDia_m, OutletDensity, C2);
                MseatDia = Calculate_MachNo(MassFlowRate, SeatRingDia, OutletDensity, C2);
                M2 = Calculate_MachNo(MassFlowRate, OutletPipeOD_m - 2 * OutletPipeWallThickness_m, OutletDensity, C2);
                if (M2 > 0.3)
                { M2 = 0.3; }
                var Lg = Calculate_PipeVelocityCorrection(MassFlowRate, OutletPipeOD_m - 2 * OutletPipeWallThickness_m, OutletDensity, C2);
                var Lpi = Calculate_InternalSPL(Wa, OutletDensity, C2, OutletPipeOD_m - 2 * OutletPipeWallThickness_m, Lg);

                ExportData(iRowIndex = iRowIndex + 1, "C2", "(((8314 * k * T2) / MW)^0.5)", C2);
                ExportData(iRowIndex = iRowIndex + 1, "Mo", "(4 * MassFlowRate) / (PI * ((ValveOutletDia_m)^2) * OutletDensity * C2)", Mo);
                ExportData(iRowIndex = iRowIndex + 1, "M2", "(4 * MassFlowRate) / (PI * ((Di^2)) * OutletDensity * C2)", M2);
                ExportData(iRowIndex = iRowIndex + 1, "Lg", "16 * Log10(1 / (1 - M2))", Lg);
                ExportData(iRowIndex = iRowIndex + 1, "Lpi", "10 *Log10(((3200000000.0) * Wa * OutletDensity * C2) / ((Di^2))) + Lg", Lpi);
                ExportData(iRowIndex = iRowIndex + 1, "Ps", "", 101325);
                ExportData(iRowIndex = iRowIndex + 1, "fs", "", 1);

                // The high-Mach path passes ValveOutletDia_m as the fallback inside diameter for
                // Clause7_HighMachCorrection, then centres LpiR_fi on the Fpr it returns.
                if (Mo > 0.2)
                {
                    Clause7_HighMachCorrection(valveInsideDia_m, MassFlowRate, OutletDensity, PaPa, OutletPipeOD_m, OutletPipeWallThickness_m, ValveOutletDia_m, C2, Lg, LpAe1m, An, Stp,
                              OutletPipeOD_m - 2 * OutletPipeWallThickness_m, 0.93, out double Up, out double Ur, out double Wmr, out double War, out double Fpr, out double Mr, out double Nr, out LpiR);
                    Clause7_Calculate_ValveInternalSoundPressure_And_TransmissionLoss(C2, OutletDensity, OutletPipeOD_m - 2 * OutletPipeWallThickness_m, OutletPipeWallThickness_m, PaPa, PeakFrequency, Fpr, ValveOutletDia_m, Lpi, f, 101325, 8000, 1, ref Fr, ref Fo, ref Fg, ref DeltaTL, ref Lpi_fi, ref EtaS_fi, ref TL_fi, ref Gx_fi, ref Gy_fi, ref Lpe1m_fi, LpiR, ref LpiR_fi, ref LpiS_fi);
                    ExportData(iRowIndex = iRowIndex + 1, "Up", "(4 * MassFlowRate) / (PI * OutletDensity * ((Di^ 2)))", Up);
                    ExportData(iRowIndex = iRowIndex + 1, "Ur", "(Up * ((Di^ 2))) / (b * (valveInsideDia_m^ 2))", Ur);
                    ExportData(iRowIndex = iRowIndex + 1, "Wmr", "((MassFlowRate * Ur^ 2) / 2) * ((1 - (valveInsideDia_m^ 2)) / Di^ 2)^ 2)) + 0.2)", Wmr);
                    ExportData(iRowIndex = iRowIndex + 1, "Fpr", "(Stp * Ur) / valveInsideDia_m", Fpr);
                    ExportData(iRowIndex = iRowIndex + 1, "Mr", "Ur / C2", Mr);
                    ExportData(iRowIndex = iRowIndex + 1, "Nr", "(1* 10^An * Mr^3", Nr);
                    ExportData(iRowIndex = iRowIndex + 1, "War", "Nr * Wmr", War);
                    ExportData(iRowIndex = iRowIndex + 1, "LpiR", "10 * Math.Log10(((3200000000.0) * War * OutletDensity * C2) / (Math.Pow(Di, 2)))+Lg", LpiR);
                }
                else
                {
                    Calculate_ValveInternalSoundPressure_And_TransmissionLoss(C2, OutletDensity, OutletPipeOD_m - 2 * OutletPipeWallThickness_m, OutletPipeWallThickness_m, PaPa, PeakFrequency, ValveOutletDia_m, Lpi, f, 101325, 8000, 1, ref Fr, ref Fo, ref Fg, ref DeltaTL, ref Lpi_fi, ref EtaS_fi, ref TL_fi, ref Gx_fi, ref Gy_fi, ref Lpe1m_fi);
                }

                double SPL1 = Calculate_SPL(Lpe1m_fi, DeltaLA_fi);
                SL = SPL1;
                // SLInitial keeps the summed level, and SL adds the database reduction for the
                // insulation and thickness ids, so the sign of that value decides whether SL rises
                // or falls.
                double dbReduction = objGetGasDataFromDatabase.GetDBAReduction(insulationID, thicknessID); SLInitial = SL; SL = SL + dbReduction;
                ExportData(iRowIndex = iRowIndex + 1, "DeltaTL", "-16660 * (ValveOutletDia_m^3) + 6370 * (ValveOutletDia_m^2) - 813 * ValveOutletDia_m + 35.8", DeltaTL);
                ExportData(iRowIndex = iRowIndex + 1, "Fr", "5000 / (PI * Di)", Fr);
                ExportData(iRowIndex = iRowIndex + 1, "Fo", "(Fr / 4) * (C2 / 343)", Fo);
                ExportData(iRowIndex = iRowIndex + 1, "Fg", "(Sqrt(3) * ((343^2))) / (PI * PipeWallThickness * 5000)", Fg);
                ExportData(iRowIndex = iRowIndex + 1, "rhos", "", 8000);
                ExportData(iRowIndex = iRowIndex + 1, string.Empty);
                ExportData(iRowIndex = iRowIndex + 1, "Predicted Noise Level");
                ExportData(iRowIndex = iRowIndex + 1, "LpAe1m", "10 * Log10(10^((Lpe1m_fi[i, 0] + DeltaLA_fi[i]) / 10))", SPL1);
                ExportData(iRowIndex = iRowIndex + 1, "Reduction", "", dbReduction);
                ExportData(iRowIndex = iRowIndex + 1, "Predicted Noise Level", "", SL);
                Range c1 = default(Range);
                Range range = default(Range);
                c1 = excel.worksheet.Range["A" + 1, "A" + iRowIndex]; c1.Borders.Color = 0;
                c1 = excel.worksheet.Range["B" + 1, "B" + iRowIndex]; c1.Borders.Color = 0;
                c1 = excel.worksheet.Range["C" + 1, "C" + iRowIndex]; c1.Borders.Color = 0;
                int icolIndex = 0;
                int iSheetRowIndex = 1;

                Range c3 = default(Range);
                Range c4 = default(Range);

                // The second sheet has the same layout as in the single-stage report: frequencies
                // in columns A and B, and band arrays in every second column starting at D.
                excel.workbook.Sheets.Add(Type.Missing, excel.workbook.Sheets[excel.workbook.Sheets.Count], Type.Missing, Type.Missing);
                excel.worksheet = (Worksheet)excel.workbook.Sheets[excel.workbook.Sheets.Count];
                excel.worksheet.Name = ServiceConditionName + "_Noise Calculations_" + 2;
                iRowIndex = 1;
                ExportData(iRowIndex, "(fi)");
                for (icolIndex = 0; icolIndex < f.Length; icolIndex++)
                {
                    ExportData(iRowIndex = iRowIndex + 1, "f(" + (icolIndex + 1) + ")", f[icolIndex]);
                }
                c1 = excel.worksheet.Range["A" + 1, "A" + iRowIndex]; c1.Borders.Color = 0;
                c1 = excel.worksheet.Range["B" + 1, "B" + iRowIndex]; c1.Borders.Color = 0;

                iSheetRowIndex = iSheetRowIndex + 3;
                ExportHeading("Lpi(fi)", 1, iSheetRowIndex, ref c3, ref c4, ref range);
                ExportArray(Lpi_fi, 2, Lpi_fi.Length + 1, iSheetRowIndex, ref c3, ref c4, ref range);

                iSheetRowIndex = iSheetRowIndex + 2;
                ExportHeading("EtaS(fi)", 1, iSheetRowIndex, ref c3, ref c4, ref range);
                ExportArray(EtaS_fi, 2, EtaS_fi.Length + 1, iSheetRowIndex, ref c3, ref c4, ref range);

                iSheetRowIndex = iSheetRowIndex + 2;
                ExportHeading("Gx(fi)", 1, iSheetRowIndex, ref c3, ref c4, ref range);
                ExportArray(Gx_fi, 2, Gx_fi.Length + 1, iSheetRowIndex, ref c3, ref c4, ref range);

                iSheetRowIndex = iSheetRowIndex + 2;
                ExportHeading("Gy(fi)", 1, iSheetRowIndex, ref c3, ref c4, ref range);
                ExportArray(Gy_fi, 2, Gy_fi.Length + 1, iSheetRowIndex, ref c3, ref c4, ref range);

                iSheetRowIndex = iSheetRowIndex + 2;
                ExportHeading("TL(fi)", 1, iSheetRowIndex, ref c3, ref c4, ref range);
                ExportArray(TL_fi, 2, TL_fi.Length + 1, iSheetRowIndex, ref c3, ref c4, ref range);

                iSheetRowIndex = iSheetRowIndex + 2;
                ExportHeading("Lpe1m(fi)", 1, iSheetRowIndex, ref c3, ref c4, ref range);
                ExportArray(Lpe1m_fi, 2, Lpe1m_fi.Length + 1, iSheetRowIndex, ref c3, ref c4, ref range);

                iSheetRowIndex = iSheetRowIndex + 2;
                ExportHeading("LpiR(fi)", 1, iSheetRowIndex, ref c3, ref c4, ref range);
                ExportArray(LpiR_fi, 2, Lpi_fi.Length + 1, iSheetRowIndex, ref c3, ref c4, ref range);

                iSheetRowIndex = iSheetRowIndex + 2;
                ExportHeading("LpiS(fi)", 1, iSheetRowIndex, ref c3, ref c4, ref range);
                ExportArray(LpiS_fi, 2, Lpi_fi.Length + 1, iSheetRowIndex, ref c3, ref c4, ref range);
                // Both report methods save to ServiceConditionName.xlsx in the Documents folder,
                // so running either one replaces the other's file for the same service condition.
                if (File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\" + ServiceConditionName + ".xlsx"))
                {
                    File.Delete(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\" + ServiceConditionName + ".xlsx");
                }
                excel.workbook.SaveAs(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\" + ServiceConditionName + ".xlsx", Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Microsoft.Office.Interop.Excel.XlSaveAsAccessMode.xlNoChange, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                excel.workbook.Close(Type.Missing, Type.Missing, Type.Missing); System.Windows.Forms.Application.DoEvents();
                excel.DisposeObjects();
            }
            catch (Exception ex)
            {
                // Errors are shown in a message box prefixed with the method name, not logged
                // through clsException.
                MessageBox.Show("AerodynamicNoise_MultiStage" + ex.Message);
            }
        }

        /// <summary>
        /// This procedure calculates the multi stage aerodynamic noise
        /// </summary>
        public void AerodynamicNoise_MultiStage_IEC60534_8_3(double Fp, double Flp, double lValveModel_ID, double lng_IECTrimStyleID, string str_ValveLine, double RW,
            long lng_trimType_ID, long lng_Cv_Curve_ID, long lng_FD_DATA_ID, string str_flowDirection, string str_ANSIRating, double InletDensity,
            double OutletDensity, double FL, double PaPa, double P1Pa, double P2Pa, double MassFlowRate, double T1, double k, double MW, double OutletPipeOD_m, double OutletPipeWallThickness_m, string str_OutletPipeSchedule,
            double calculatedCv, double ratedCV, double ValveDia, double ValveInletDia_m, double ValveOutletDia_m, double InletPipeDia_m, double OutletPipeDia_m, string str_LengthUM, double insulationID, double thicknessID, out double M2,
            out double Mo, out double SL, double SeatRingDia, out double MseatDia, out double SLInitial, double Fd, double valveSizeID, double trimSizeID, double trimCharID, double fluidTypeID, double cageTypeID, double ratingID, double T2, double VSonic, double Gg, double Z,string ServiceConditionName)
        {
            // Runs the same multi-stage calculation as the report version without Excel output;
            // formula changes belong in both methods.
            Mo = 0; M2 = 0; SL = 0; MseatDia = 0; SLInitial = 0;
            double X = 0, Pvc = 0, Xvcc = 0, Xc = 0, Alpha = 0, XB = 0, XCE = 0;
            double Wm = 0, Tvc = 0, Cvc = 0, Mvc = 0, Eta1 = 0, PeakFrequency = 0, Wa = 0, Lwi = 0;
            double An = 0, Stp = 0;
            double Dj = 0;
            double Tvcc = 0, Cvcc = 0, Mj = 0;
            double Eta2 = 0, Eta3 = 0, Eta4 = 0, Eta5 = 0;
            double Mj5 = 0;
            double Di = 0, Fr = 0, Fo = 0, Fg = 0, DeltaTL = 0;
            double density_multistage = 0;
            double Pn = 0;
            double Cn = 0;
            double Mjn = 0;
            double valveInsideDia_m = 0, LpAe1m = 0;
            double[] f = new double[] { 12.5, 16, 20, 25, 31.5, 40, 50, 63, 80, 100, 125, 160, 200, 250, 315, 400, 500, 630, 800, 1000, 1250, 1600, 2000, 2500, 3150, 4000, 5000, 6300, 8000, 10000, 12500, 16000, 20000 };
            double[,] Lpi_fi = new double[33, 1];
            double[,] EtaS_fi = new double[33, 1];
            double[,] TL_fi = new double[33, 1];
            double[,] Gx_fi = new double[33, 1];
            double[,] Gy_fi = new double[33, 1];
            double[,] Lpe1m_fi = new double[33, 1];
            double[,] LpiR_fi = new double[33, 1];
            double[,] LpiS_fi = new double[33, 1];
            double[] DeltaLA_fi = new double[]{-63.4, -56.7, -50.5, -44.7, -39.4, -34.6, -30.2, -26.2, -22.5, -19.1, -16.1, -13.4, -10.9, -8.6,
                                                -6.6, -4.8, -3.2, -1.9, -0.8, 0, 0.6, 1.0, 1.2, 1.3, 1.2, 1.0, 0.5, -0.1, -1.1, -2.5, -4.3, -6.6, -9.3};

            double Wo = Math.Pow(10, -12);
            double LpiR = 0;
            try
            {
                if (String.IsNullOrEmpty(str_ValveLine))
                {
                    ValveInletDia_m = InletPipeDia_m;
                    ValveOutletDia_m = OutletPipeDia_m;
                }
                Di = OutletPipeOD_m - 2 * OutletPipeWallThickness_m;
                double[] arrCage = new double[5];
                if (cageTypeID == 110)
                {
                    objGetGasDataFromDatabase.getDSeriesMultiStageNoiseParameter(valveSizeID, ratingID, trimSizeID, fluidTypeID, cageTypeID, trimCharID, ref arrCage, ref Fd);
                }

                // Cn comes from arrCage index 3 and is zero unless cageTypeID is 110.
                Cn = arrCage[3];
                if (T2 == 0)
                {
                    T2 = T1 * Math.Pow((P2Pa / P1Pa), ((k - 1) / k));
                    OutletDensity = (28.97 / 8.314) * ((Gg * P2Pa * 0.001) / (T2 * Z));
                }
                GetAnAndStpValues_AerodynamicNoise_FromDatabase(lValveModel_ID, ref An, ref Stp);
                //IEC60534 8.2.2 article 21
                if ((P1Pa / P2Pa) >= 2)
                {
                    // Pn follows the same two-branch rule as the report version, depending on
                    // whether P1/P2 reaches 2.
                    Pn = Math.Sqrt(Math.Pow(((P1Pa * calculatedCv) / (1.155 * Cn)), 2) + Math.Pow(P2Pa, 2));
                    if (Pn >= 2 * P2Pa)
                    {
                        Pn = P1Pa * (calculatedCv / Cn);
                    }
                }
                else if ((P1Pa / P2Pa) < 2)
                {
                    Pn = Math.Sqrt(Math.Pow((calculatedCv / Cn), 2) * (Math.Pow(P1Pa, 2) - Math.Pow(P2Pa, 2)) + Math.Pow(P2Pa, 2));
                }


                double calculated_pressure_drop = Pn;

                if (cageTypeID == 110)
                {
                    density_multistage = InletDensity * (calculated_pressure_drop / P1Pa);
                }

                if (cageTypeID == 110)
                {
                    Dj = 0.0046 * Fd * Math.Sqrt(Cn * FL);
                }

                Calculate_PressureRatios(calculated_pressure_drop, P2Pa, Flp, Fp, k, out X, out Pvc, out Xvcc, out Xc, out Alpha, out XB, out XCE);

                if (X <= Xc)
                {
                    Calculate_Regime1(calculated_pressure_drop, T1, k, X, Pvc, density_multistage, MassFlowRate, Dj, MW, Flp, Fp, An, Stp, out Wm, out Tvc, out Cvc, out Mvc, out Eta1, out PeakFrequency, out Wa, out Lwi, Wo);


                }
                else if (Xc < X && X <= Xvcc)
                {
                    Calculate_CommonRegime2thru4(calculated_pressure_drop, P2Pa, T1, k, MassFlowRate, MW, X, Alpha, density_multistage, out Tvcc, out Cvcc, out Wm, out Mj);

                    Calculate_Regime2(calculated_pressure_drop, P2Pa, X, Xvcc, Dj, Cvcc, Wm, Mj, Flp, Fp, An, Stp, out PeakFrequency, out Wa, out Lwi, out Eta2, Wo);

                }
                else if (Xvcc < X && X <= XB)
                {
                    Calculate_CommonRegime2thru4(calculated_pressure_drop, P2Pa, T1, k, MassFlowRate, MW, X, Alpha, density_multistage, out Tvcc, out Cvcc, out Wm, out Mj);
                    Calculate_Regime3(Mj, Flp, Fp, Wm, Dj, Cvcc, An, Stp, out PeakFrequency, FL, out Wa, out Lwi, out Eta3, Wo);

                }
                else if (XB < X && X <= XCE)
                {
                    Calculate_CommonRegime2thru4(calculated_pressure_drop, P2Pa, T1, k, MassFlowRate, MW, X, Alpha, density_multistage, out Tvcc, out Cvcc, out Wm, out Mj);
                    Calculate_Regime4(Mj, Flp, Fp, Wm, Dj, Cvcc, An, Stp, out PeakFrequency, out Wa, out Lwi, out Eta4, Wo);

                }
                else if (XCE < X)
                {
                    Calculate_Regime5(calculated_pressure_drop, T1, density_multistage, Flp, Fp, Dj, k, MW, MassFlowRate, An, Stp, out Wm, out PeakFrequency, out Wa, out Lwi, out Eta5, out Tvcc, out Cvcc, out Mj5, Wo);

                }

                if (Cvc == 0)
                {
                    Cvc = Math.Sqrt(k * (calculated_pressure_drop / density_multistage) * Math.Pow(1 - X / Math.Pow(Flp / Fp, 2), (k - 1) / k));
                }
                Mjn = Math.Sqrt(2 / (k - 1) * (Math.Pow(1 - X / Math.Pow(FL, 2), (1 - k) / k) - 1));
                // The spectrum is centred on this Mjn-based peak frequency, which replaces the
                // value from the regime method.
                PeakFrequency = Stp * Mjn * Cvc / Dj;

                var C2 = Calculate_OutletSonicVelocity(k, T2, MW);

                Mo = Calculate_MachNo(MassFlowRate, ValveOutletDia_m, OutletDensity, C2);
                MseatDia = Calculate_MachNo(MassFlowRate, SeatRingDia, OutletDensity, C2);
                M2 = Calculate_MachNo(MassFlowRate, OutletPipeOD_m - 2 * OutletPipeWallThickness_m, OutletDensity, C2);
                if (M2 > 0.3)
                { M2 = 0.3; }
                var Lg = Calculate_PipeVelocityCorrection(MassFlowRate, OutletPipeOD_m - 2 * OutletPipeWallThickness_m, OutletDensity, C2);
                var Lpi = Calculate_InternalSPL(Wa, OutletDensity, C2, OutletPipeOD_m - 2 * OutletPipeWallThickness_m, Lg);


                // The fixed 0.2 threshold applies to the unclamped Mo, as in the report version.
                if (Mo > 0.2)
                {
                    Clause7_HighMachCorrection(valveInsideDia_m, MassFlowRate, OutletDensity, PaPa, OutletPipeOD_m, OutletPipeWallThickness_m, ValveOutletDia_m, C2, Lg, LpAe1m, An, Stp,
                                                 OutletPipeOD_m - 2 * OutletPipeWallThickness_m, 0.93, out double Up, out double Ur, out double Wmr, out double War, out double Fpr, out double Mr, out double Nr, out LpiR);
                    Clause7_Calculate_ValveInternalSoundPressure_And_TransmissionLoss(C2, OutletDensity, OutletPipeOD_m - 2 * OutletPipeWallThickness_m, OutletPipeWallThickness_m, PaPa, PeakFrequency, Fpr, ValveOutletDia_m, Lpi, f, 101325, 8000, 1, ref Fr, ref Fo, ref Fg, ref DeltaTL, ref Lpi_fi, ref EtaS_fi, ref TL_fi, ref Gx_fi, ref Gy_fi, ref Lpe1m_fi, LpiR, ref LpiR_fi, ref LpiS_fi);

                }
                else
                {
                    Calculate_ValveInternalSoundPressure_And_TransmissionLoss(C2, OutletDensity, OutletPipeOD_m - 2 * OutletPipeWallThickness_m, OutletPipeWallThickness_m, PaPa, PeakFrequency, ValveOutletDia_m, Lpi, f, 101325, 8000, 1, ref Fr, ref Fo, ref Fg, ref DeltaTL, ref Lpi_fi, ref EtaS_fi, ref TL_fi, ref Gx_fi, ref Gy_fi, ref Lpe1m_fi);
                }

                double SPL1 = Calculate_SPL(Lpe1m_fi, DeltaLA_fi);
                SL = SPL1;

                // SLInitial is the level before insulation, and SL adds the database reduction to
                // it.
                double dbReduction = objGetGasDataFromDatabase.GetDBAReduction(insulationID, thicknessID); SLInitial = SL; SL = SL + dbReduction;
            }
            catch (Exception ex)
            {
                MessageBox.Show("AerodynamicNoise_MultiStage" + ex.Message);
            }
        }

        #endregion

        #region Common area for both aero and hydrodynamic noise

        /// <summary>
        /// This procedure exports a value with its name to excel
        /// </summary>
        private void ExportData(int iRowIndex, string Calculation, double CalculatedValue)
        {
            try
            {
                // Writes the label to column A and the value to column B of whichever sheet is
                // current.
                excel.worksheet.Cells[iRowIndex, 1] = Calculation;
                excel.worksheet.Cells[iRowIndex, 2] = CalculatedValue;
            }
            catch (Exception ex)
            {
                // Any error, including a null excel, is caught here, and ex.ToString() discards
                // its result, so a failed write leaves the cell empty without any report.
                ex.ToString();
            }
        }

        /// <summary>
        ///This procedure exports the values to excel
        /// </summary>
        public void ExportData(int iRowIndex, string Heading)
        {
            try
            {
                // The heading goes into column A, and the A:B cells of that row are merged,
                // bordered and shaded DarkKhaki.
                excel.worksheet.Cells[iRowIndex, 1] = Heading;
                Microsoft.Office.Interop.Excel.Range c3 = null;
                c3 = excel.worksheet.Range["A" + iRowIndex, "B" + iRowIndex]; c3.Borders.Color = 0; c3.MergeCells = true; c3.Interior.Color = System.Drawing.Color.DarkKhaki.ToArgb();
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
        }
        /// <summary>
        /// This procedure gets the An and Stp values for respective valve model
        /// </summary>
        private void GetAnAndStpValues_AerodynamicNoise_FromDatabase(double valveModelID, ref double An, ref double Stp)
        {
            try
            {
                // An and Stp are fixed constants; valveModelID does not affect them.
                An = -4.2;  // Noise correlation constant
                Stp = 0.19; // Strouhal number at maximum sound generation from the jet
            }
            catch (Exception)
            {

                throw;
            }
        }

        /// <summary>
        /// This procedure gets the Mach number limit for respective valve model
        /// </summary>
        private void GetMachlimit_AerodynamicNoise_FromDatabase(double valveModelID, ref double MachLimit)
        {
            try
            {
                // MachLimit is set to 0.3 for every model id, and the single-stage callers compare
                // it exactly with 0.2 and 0.3.
                MachLimit = 0.3;
            }
            catch (Exception)
            {

                throw;
            }
        }
        /// <summary>
        /// This procedure export the values to Excel
        /// </summary>
        private void ExportData(int iRowIndex, string Calculation, string Formula, double CalculatedValue)
        {
            try
            {
                // Writes a three-column row: the label in A, the formula text in B and the value
                // in C. The report methods draw borders over these same three columns.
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
        /// This procedure exports the values in excel with its units
        /// </summary>
        private void ExportDataWithUom(int iRowIndex, string ServiceCondition, string CalculatedValueWithUOM)
        {
            try
            {
                excel.worksheet.Cells[iRowIndex, 1] = ServiceCondition;
                excel.worksheet.Cells[iRowIndex, 2] = CalculatedValueWithUOM;
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
        }
        /// <summary>
        ///This procedure exports the calculated data to the excel
        /// </summary>
        private void ExportHeading(string Heading, int iRowIndex, int icolIndex, ref Microsoft.Office.Interop.Excel.Range c1, ref Microsoft.Office.Interop.Excel.Range c2, ref Microsoft.Office.Interop.Excel.Range range)
        {
            // Writes the heading at row iRowIndex and column icolIndex; the callers pass row 1 and
            // the column their array goes into.
            excel.worksheet.Cells[iRowIndex, icolIndex] = Heading;
            c1 = (Microsoft.Office.Interop.Excel.Range)excel.worksheet.Cells[iRowIndex, icolIndex];
            c2 = (Microsoft.Office.Interop.Excel.Range)excel.worksheet.Cells[iRowIndex, icolIndex];
            // c1 and c2 are the same cell, so the range is that one cell; the ref parameters
            // return the Range objects to the caller.
            range = (Microsoft.Office.Interop.Excel.Range)excel.worksheet.get_Range(c1, c2);
            range.Interior.Color = System.Drawing.Color.DarkKhaki.ToArgb();
            range.Borders.Color = 0;
        }
        /// <summary>
        /// Writes a two-dimensional array into one column from istartRowIndex to iEndRowIndex. The
        /// range needs as many rows as the array, so the callers pass Length + 1 as the end row for
        /// a 33-by-1 array starting at row 2. Unlike ExportData, errors here reach the caller's
        /// catch.
        /// </summary>
        private void ExportArray(double[,] darray, int istartRowIndex, int iEndRowIndex, int icolIndex, ref Microsoft.Office.Interop.Excel.Range c1, ref Microsoft.Office.Interop.Excel.Range c2, ref Microsoft.Office.Interop.Excel.Range range)
        {
            c1 = (Microsoft.Office.Interop.Excel.Range)excel.worksheet.Cells[istartRowIndex, icolIndex];
            c2 = (Microsoft.Office.Interop.Excel.Range)excel.worksheet.Cells[iEndRowIndex, icolIndex];
            range = (Microsoft.Office.Interop.Excel.Range)excel.worksheet.get_Range(c1, c2);
            range.Borders.Color = 0;
            // Assigning a [rows, 1] array to Range.Value fills the column in one call; a range
            // longer than the array gets #N/A in the extra cells.
            range.Value = darray;
        }

        #endregion
    }
}
