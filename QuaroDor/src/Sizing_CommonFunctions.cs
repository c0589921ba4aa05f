using System;
using SGlobal;

namespace QuaroDor
{
    /// <summary>
    /// IEC 60534-2-1 functions shared by the liquid and the gas sizing: pressure drop, the piping
    /// geometry factor Fp with the combined factor FLp, and the reducer loss coefficients.
    /// </summary>
    public class Sizing_CommonFunctions
    {
        #region Constants

        // N2 for Cv with diameters in mm.
        private double N2 = 2.14 * Math.Pow(10, -3);

        #endregion

        #region Functions

        public double Calculate_DeltaP(double P1, double P2)
        {
            return P1 - P2;
        }

        /// <summary>
        /// Reducer loss coefficients from pipe and valve diameters (mm): ζ1 = 0.5(1−(d/D1)²)²,
        /// ζ2 = (1−(d/D2)²)², ζB = 1−(d/D)⁴; ΣK = ζ1+ζ2+ζB1−ζB2 and Ki = ζ1+ζB1. A pipe diameter
        /// of 0 counts as line size.
        /// </summary>
        public void Calculate_FpCoefficients(double InletPipeDia, double OutletPipeDia, double ValveInletDia, double ValveOutletDia, ref double KSummation, ref double Ki)
        {
            try
            {
                double Ratio1 = InletPipeDia > 0 ? Math.Pow(ValveInletDia / InletPipeDia, 2) : 1;
                double Ratio2 = OutletPipeDia > 0 ? Math.Pow(ValveOutletDia / OutletPipeDia, 2) : 1;
                double K1 = 0.5 * Math.Pow(1 - Ratio1, 2);
                double K2 = Math.Pow(1 - Ratio2, 2);
                double KB1 = 1 - Math.Pow(Ratio1, 2);
                double KB2 = 1 - Math.Pow(Ratio2, 2);
                KSummation = K1 + K2 + KB1 - KB2;
                Ki = K1 + KB1;
            }
            catch (Exception ex)
            {
                clsGlobalVariables.objclsGlobalVariables.ExceptionMessage += ex.Message + "  " + "Calculate_FpCoefficients()";
                clsException.catchErr(ex);
            }
        }

        /// <summary>
        /// Fp = 1/√(1 + ΣK/N2·(C/d²)²) and FLp = FL/√(1 + FL²/N2·Ki·(C/d²)²), d in mm.
        /// </summary>
        public void Calculate_FpFlp(double ValveInletDia, double KSummation, double Ki, double Cv, double FL, ref double Fp, ref double FLp)
        {
            try
            {
                double CvByDia = Math.Pow(Cv / Math.Pow(ValveInletDia, 2), 2);
                Fp = 1 / Math.Sqrt(1 + KSummation / N2 * CvByDia);
                FLp = FL / Math.Sqrt(1 + Math.Pow(FL, 2) / N2 * Ki * CvByDia);
            }
            catch (Exception ex)
            {
                clsGlobalVariables.objclsGlobalVariables.ExceptionMessage += ex.Message + "  " + "Calculate_FpFlp()";
                clsException.catchErr(ex);
            }
        }

        public double MinimumNonZero(params double[] Values)
        {
            double result = 0;
            foreach (double value in Values)
            {
                if (value != 0 && (result == 0 || value < result))
                {
                    result = value;
                }
            }
            return result;
        }

        #endregion
    }
}
