using System;
using QuaroDor;
using SGlobal;
using Xunit;

namespace Bratemex.Tests
{
    /// <summary>
    /// The calculation jobs of QuaroDor that run without the product database, reached through
    /// clsGetObjectsClass as the program reaches them. Expected values are worked from the
    /// formulas of IEC 60534-2-1 and the unit definitions.
    /// </summary>
    public class LibraryCalculationTests
    {
        private readonly clsGetObjectsClass objects;

        public LibraryCalculationTests()
        {
            clsGlobalVariables.GetclsGlobalVariablesInstance();
            objects = new clsGetObjectsClass();
        }

        [Fact]
        public void UnitsConversion_PressureTemperatureAndFlow()
        {
            clsUnitsConversion uc = objects.clsUnitsConversion_Instance();
            Assert.Equal(2.01325, uc.convertPressureToBarA(1, "bar g"), 5);
            Assert.Equal(2.01325, uc.convertPressureToBarA(14.50377, "psig"), 5);
            Assert.Equal(1.0, uc.convertPressureToBarA(100, "kPa a"), 6);
            Assert.Equal(373.15, uc.convertTemperatureToDegK(100, "Deg C"), 6);
            Assert.Equal(373.15, uc.convertTemperatureToDegK(212, "deg F"), 6);
            Assert.Equal(540.0, uc.convertTemperatureFromDegK(300, "deg R"), 6);
            Assert.Equal(6.0, uc.convertFlowRatetoM3H(100, "l/min"), 6);
            Assert.Equal(36.0, uc.convertFlowRatetoM3H(10, "l/s"), 6);
            // 100 Nm3/h at 2.0265 bar a and 273.15 K is 50 m3/h actual, 100 kg/h at 2 kg/m3.
            Assert.Equal(100.0, uc.convertGasFlowRateToKgh(100, "Nm3/h", 2, 273.15, 2.0265, 1), 6);
            // Absolute pascals and atmospheres keep the atmosphere between gauge and absolute.
            Assert.Equal(0.0, uc.ConvertPressure(101325, "pa abs", "psig"), 3);
            Assert.Equal(1.0, uc.ConvertPressure(0, "psig", "atm"), 4);
            Assert.Equal(101325.0, uc.ConvertPressure(0, "psig", "pa abs"), 0);
            Assert.Equal(373.15, uc.convertTemperatureToDegK(212, "°F"), 6);
            // 1 MMscfd is 1e6/24 scfh at 0.0346 kg per scf of SpGr 1.
            Assert.Equal(1.44167, uc.convertGasFlowRateToth(1, "MMscfd", 1, 288.15, 1.01325, 1), 5);
            Assert.Equal(16.0185, uc.convertDensityToKgM3AtInlet(1, "lb/ft3 1 bar a, 0 C", 273, 1), 4);
        }

        [Fact]
        public void UnitsConversion_UnknownUnits()
        {
            clsUnitsConversion uc = objects.clsUnitsConversion_Instance();
            // Pressure and temperature pass an unknown unit through; flow gives 0.
            Assert.Equal(7.5, uc.convertPressureToBarA(7.5, "bar a"));
            Assert.Equal(300.0, uc.convertTemperatureToDegK(300, "K"));
            Assert.Equal(0.0, uc.convertFlowRatetoM3H(10, "furlong/fortnight"));
            Assert.Equal(0.0, uc.convertGasFlowRateToKgh(10, "furlong/fortnight", 1, 300, 5, 1));
        }

        [Fact]
        public void Liquid_CriticalPressureRatioAndChokedDrop()
        {
            Sizing_LiquidSizingCalculations liquid = objects.clsLiquidSizingCalculations_Instance();
            // Ff = 0.96 - 0.28 * sqrt(1 / 221.2) = 0.941174
            double Ff = liquid.Calculate_Ff(1, 221.2);
            Assert.Equal(0.941174, Ff, 5);
            // FL^2 * (P1 - Ff * Pv) = 0.81 * (10 - 0.941174) = 7.337649
            Assert.Equal(7.337649, liquid.Calculate_DeltaPMax(Ff, 10, 1, 0.9), 5);
        }

        private static double TurbulentCv(clsGetObjectsClass objects, double pipeDia, double P2)
        {
            Sizing_CommonFunctions common = objects.Sizing_CommonFunctions_Instance();
            Sizing_LiquidSizingCalculations liquid = objects.clsLiquidSizingCalculations_Instance();
            var input = new Sizing_DataStructures.sizingDataFromUserInput();
            var fromDatabase = new Sizing_DataStructures.sizingDataFromDatabase();
            var p = new Sizing_DataStructures.sizingParameters();
            p.Q_InStandardUnit = 100; p.Gf = 1; p.FL = 0.9;
            p.P1_InStandardUnit = 10; p.P2_InStandardUnit = P2; p.Pv_InStandardUnit = 0.0317;
            p.ValveInletDia_InStandardUnit = 100;
            p.DeltaP_InStandardUnit = common.Calculate_DeltaP(p.P1_InStandardUnit, p.P2_InStandardUnit);
            p.Ff = liquid.Calculate_Ff(p.Pv_InStandardUnit, 221.2);
            common.Calculate_FpCoefficients(pipeDia, pipeDia, 100, 100, ref p.KSummation, ref p.Ki);
            double initialCv = p.Q_InStandardUnit / 0.865 * Math.Sqrt(p.Gf / p.DeltaP_InStandardUnit);
            return liquid.Calculate_TurbulantCvISA(ref input, ref fromDatabase, ref p, initialCv);
        }

        [Fact]
        public void Liquid_TurbulentCv_WithReducers()
        {
            // 100 m3/h water, 1 bar drop, 100 mm valve in 150 mm pipe: sum of K = 0.46296,
            // Fp = 0.98544 at the converged Cv = 117.32 (IEC 60534-2-1, Cv = Q / (N1 Fp) sqrt(Gf / dP)).
            Assert.Equal(117.32, TurbulentCv(objects, 150, 9), 0);
        }

        [Fact]
        public void Liquid_TurbulentCv_LineSizeAndChoked()
        {
            // Line-size pipe: Fp = 1, Cv = 100 / 0.865 = 115.607.
            Assert.Equal(115.607, TurbulentCv(objects, 100, 9), 2);
            // A pipe diameter of 0 (none entered) counts as line size too.
            Assert.Equal(115.607, TurbulentCv(objects, 0, 9), 2);
            // 9 bar drop exceeds FL^2 (P1 - Ff Pv) = 8.075: Cv = Q / (N1 FL) sqrt(Gf / (P1 - Ff Pv)) = 40.682.
            Assert.Equal(40.682, TurbulentCv(objects, 100, 1), 2);
        }

        [Fact]
        public void CommonFunctions_MinimumNonZero()
        {
            Sizing_CommonFunctions common = objects.Sizing_CommonFunctions_Instance();
            Assert.Equal(0.4, common.MinimumNonZero(0, 0.7, 0.4));
            Assert.Equal(0.0, common.MinimumNonZero(0, 0));
        }

        [Fact]
        public void Excel_InsertData_FailedWriteReachesTheCaller()
        {
            // A writer whose workbook was never created can't write the cell; the caller is told.
            clsExcel.clsExcelBase excel = new clsExcel.clsExcelBase(false);
            bool bThrown = false;
            try
            {
                excel.InsertData(new clsExcel.clsExcelBE(1, 1, "P1", "A1", "A1", "", false, 10));
            }
            catch (NullReferenceException)
            {
                bThrown = true;
            }
            Assert.True(bThrown);
        }

        [Fact]
        public void Thermo_CompressibilityFactor()
        {
            // Redlich-Kwong at Tr = 1.5, Pr = 1: the real root of
            // Z^3 - Z^2 + (A - B - B^2) Z - A B = 0 with A = 0.42748 Pr / Tr^2.5, B = 0.08664 Pr / Tr is 0.90724.
            Sizing_CalculateThermoDynamicProperties thermo = objects.clsPvCalculation_Instance();
            Assert.Equal(0.9072, thermo.Calculate_Z(450, 300, 50, 50), 3);
        }
    }
}
