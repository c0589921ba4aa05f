/*
 * Computes fluid properties for valve sizing: liquid vapour pressure, critical pressure, density
 * and viscosity; gas molecular weight, compressibility and density; and steam viscosity. Each
 * method reads fluid constants through the shared objclsGetLiquidDataFromDatabase reader and
 * converts units through objclsUnitsConversion, both created in the constructor. The liquid
 * methods work internally in DegK and bar a, then convert pressures back to the caller's
 * pressureUnit. Fluid ids 38 and 39, and 40 in the gas and steam methods, use the
 * clsGlobalVariables routines PBT, TBP, VBPX, DBPT and VNUBPT, whose -99999 result becomes NaN.
 * Results return through ref parameters, and most methods report failures through the global
 * ExceptionMessage and clsException.catchErr rather than throwing.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using SGlobal;
namespace QuaroDor
{
    public class Sizing_CalculateThermoDynamicProperties
    {
        /// <summary>
        /// Factory used only by the constructor to obtain the data reader and the unit converter
        /// held in the two fields below.
        /// </summary>
        clsGetObjectsClass objclsObjectClass = new clsGetObjectsClass();
        /// <summary>
        /// Shared reader for every fluid lookup in this class;
        /// Get_LiquidThermoDynamicPropertiesFromDatabase, Calculate_ThermoDynamicProperties and the
        /// non-40 path of Get_GasProperties call closeConnection on it once their lookups are done.
        /// </summary>
        Sizing_GetDataFromDatabase objclsGetLiquidDataFromDatabase;
        clsUnitsConversion objclsUnitsConversion;

        string strSqlQuery = string.Empty;
        #region Construtors and Destructors

        /// <summary>
        /// If either factory call throws, the message is appended to the global ExceptionMessage
        /// and any field not yet assigned stays null.
        /// </summary>
        public Sizing_CalculateThermoDynamicProperties()
        {
            try
            {
                objclsUnitsConversion = objclsObjectClass.clsUnitsConversion_Instance();
                objclsGetLiquidDataFromDatabase = objclsObjectClass.clsGetLiquidDataFromDatabase_Instance();
            }
            catch (Exception ex)
            {
                clsGlobalVariables.objclsGlobalVariables.ExceptionMessage +=
                    (ex.Message + "  Sizing_CalculateThermoDynamicProperties()");

                clsException.catchErr(ex);
            }
        }
        #endregion
        /// <summary>
        /// Procedure to Calculate the Viscosity, Rho and Fluid Vapour Pressure
        /// </summary>
        /// <param name="_fluidName"> Fluid Name</param>
        /// <param name="_fluidId">Fluid ID</param>
        /// <param name="temperatureUnit"> Temperature Units</param>
        /// <param name="pressureUnit"> Pressure Units</param>
        /// <param name="_fluidTypeId"> Fluid Type ID</param>
        /// <param name="P1"> Pressure In</param>
        /// <param name="T1"> Temperature In</param>
        /// <param name="Pv"> Vapour Pressure</param>
        /// <param name="Pc"> Critical Pressure</param>
        /// <param name="Gf"> Rho/Density</param>
        /// <param name="Viscosity"> Kinametic Viscosity</param>
        public void Get_LiquidThermoDynamicPropertiesFromDatabase(string _fluidName, double _fluidId, string temperatureUnit, string pressureUnit, double _fluidTypeId, double P1, double T1, ref double Pv, ref double Pc, ref double Gf, ref double Viscosity
                                                            , bool isSat)
        {
            double _outputViscosity = 1;
            double _gfs = 0;
            double _deltaT = 0;
            try
            {
                //Temp has to be in DegK for Internal Calculations
                double _workingTemp = objclsUnitsConversion.convertTemperatureToDegK(T1, temperatureUnit);

                // _deltaT keeps the DegK temperature, because the Tr ratio below divides by it.
                _deltaT = _workingTemp;
                objclsUnitsConversion.convertTemperatureFromDegK(_deltaT, "deg C");

                double _AC_UserResults = 0;
                double _AC_UserResults1 = 0;
                double B00 = 0;
                double f0 = 0;
                double fu = 0;

                double _zra = 0;

                double Tr = 0;
                double log_Psat_Pc = 0;

                clsGetObjectsClass objclsGetObjects = new clsGetObjectsClass();
                objclsGetObjects.clsGetLiquidDataFromDatabase_Instance();

                // Fills _AC_UserResults, Pc, _AC_UserResults1 and _zra for the fluid; Pc is
                // treated as kPa a from here on.
                objclsGetLiquidDataFromDatabase.GetAcentricFactor_FromDatabase(_fluidId, ref _AC_UserResults,
                                                                                    ref Pc, ref _AC_UserResults1, ref _zra);

                // A zero _AC_UserResults selects the stored vapour pressure instead of the
                // correlation.
                if (_AC_UserResults != 0)
                {
                    // Tr is the DegK temperature divided by _AC_UserResults1, and exp(B00 +
                    // _AC_UserResults·f0) scales Pc. At Tr = 1 the log terms vanish, leaving B00 ≈
                    // 0.000007 and f0 ≈ 0.00007, so Pv comes out almost exactly equal to Pc.
                    Tr = _deltaT / _AC_UserResults1;
                    B00 = 5.92714 - (6.09648 / Tr) - (1.28862 * Math.Log(Tr)) + (0.169347 * Math.Pow(Tr, 6));
                    f0 = 15.2518 - (15.6875 / Tr) - (13.4721 * Math.Log(Tr)) + (0.43577 * Math.Pow(Tr, 6));
                    fu = B00 + (_AC_UserResults * f0);

                    log_Psat_Pc = Math.Exp(fu);
                    Pv = log_Psat_Pc * Pc;
                    // The product carries the kPa a unit of Pc and is converted to bar a, so both
                    // branches pass bar a to the conversions below.
                    Pv = objclsUnitsConversion.convertPressureToBarA(Pv, "kPa a");
                }
                else
                {
                    objclsGetLiquidDataFromDatabase.GetVapourPressure_FromDatabase(_fluidId, ref Pv);
                    Pv = objclsUnitsConversion.convertPressureToBarA(Pv, "kPa a");
                }
                // Pc and Pv are converted through bar a into the caller's pressureUnit; zero
                // values skip the conversion and are returned as 0.
                if (Pc != 0)
                {
                    Pc = objclsUnitsConversion.convertPressureToBarA(Pc, "kPa a");

                    Pc = objclsUnitsConversion.convertPressureFromBarA(Pc, pressureUnit);
                }
                if (Pv != 0)
                {
                    Pv = objclsUnitsConversion.convertPressureFromBarA(Pv, pressureUnit);
                }
                objclsGetLiquidDataFromDatabase.GetDensity_FromDatabase(_fluidId, ref _gfs);
                // The stored density is scaled by 1/1000, the same step the other density paths
                // apply.
                _gfs = _gfs / 1000;

                objclsGetLiquidDataFromDatabase.Getkinameticviscosity_FromDatabase(_fluidId, ref _outputViscosity);
                // The stored kinematic viscosity in m2/s is turned into centipoise using the
                // density; a zero density is replaced by 0.001 for this call only, and Gf still
                // receives 0.
                _outputViscosity = objclsUnitsConversion.convertViscosityToCentipoise(_outputViscosity,
                                                                                     "m2/s",
                                                                                     _gfs == 0 ? 0.001 : _gfs);
                Viscosity = _outputViscosity; Gf = _gfs;
                objclsGetLiquidDataFromDatabase.closeConnection();
            }
            catch (Exception ex)
            {
                clsGlobalVariables.objclsGlobalVariables.ExceptionMessage +=
                    (ex.Message + "  Calculate_ThermoDynamicProperties()");
                clsException.catchErr(ex);
            }
        }
        /// <summary>
        /// Procedure to Calculate the Viscosity, Rho and Fluid Vapour Pressure
        /// </summary>
        /// <param name="_fluidName">Fluid Name</param>
        /// <param name="_fluidId">Fluid ID</param>
        /// <param name="temperatureUnit">Temperature Units</param>
        /// <param name="pressureUnit">Pressure Units</param>
        /// <param name="_fluidTypeId">Fluid Type ID</param>
        /// <param name="P1">Pressure In</param>
        /// <param name="T1">Temperature In</param>
        /// <param name="Pv">Vapour Pressure</param>
        /// <param name="Pc">Critical Pressure</param>
        public void GetPv(string _fluidName, double _fluidId, string temperatureUnit, string pressureUnit, double _fluidTypeId,
                                                            double P1, double T1, ref double Pv, ref double Pc)
        {
            try
            {

                // Here Pc is returned exactly as the lookup below leaves it, without the kPa a to
                // pressureUnit conversion the other methods apply.
                double _AC_UserResults = 0;
                double _AC_UserResults1 = 0;
                double B00 = 0;
                double f0 = 0;
                double fu = 0;

                double _zra = 0;
                double Tr = 0;
                double log_Psat_Pc = 0;

                //Temp has to be in DegK for Internal Calculations
                double _workingTemp = objclsUnitsConversion.convertTemperatureToDegK(T1, temperatureUnit);

                double _deltaT = _workingTemp;

                clsGetObjectsClass objclsGetObjects = new clsGetObjectsClass();
                objclsGetObjects.clsGetLiquidDataFromDatabase_Instance();

                objclsGetLiquidDataFromDatabase.GetAcentricFactor_FromDatabase(_fluidId, ref _AC_UserResults,
                                                                                    ref Pc, ref _AC_UserResults1, ref _zra);

                // For fluid id 38 or fluid type 4 no correlation runs and the incoming Pv is kept;
                // it is still converted below if it is non-zero.
                if ((_fluidId != 38) && (_fluidTypeId != 4))
                {
                    // The correlation runs first unconditionally, and the _AC_UserResults test
                    // that follows then either recomputes it or replaces it with the stored value,
                    // so the last assignment decides Pv.
                    Tr = _deltaT / _AC_UserResults1;
                    B00 = 5.92714 - (6.09648 / Tr) - (1.28862 * Math.Log(Tr)) + (0.169347 * Math.Pow(Tr, 6));
                    f0 = 15.2518 - (15.6875 / Tr) - (13.4721 * Math.Log(Tr)) + (0.43577 * Math.Pow(Tr, 6));
                    fu = B00 + (_AC_UserResults * f0);

                    log_Psat_Pc = Math.Exp(fu);
                    Pv = log_Psat_Pc * Pc;
                    Pv = objclsUnitsConversion.convertPressureToBarA(Pv, "kPa a");

                    if (_AC_UserResults != 0)
                    {
                        Tr = _deltaT / _AC_UserResults1;
                        B00 = 5.92714 - (6.09648 / Tr) - (1.28862 * Math.Log(Tr)) + (0.169347 * Math.Pow(Tr, 6));
                        f0 = 15.2518 - (15.6875 / Tr) - (13.4721 * Math.Log(Tr)) + (0.43577 * Math.Pow(Tr, 6));
                        fu = B00 + (_AC_UserResults * f0);

                        log_Psat_Pc = Math.Exp(fu);
                        Pv = log_Psat_Pc * Pc;
                        Pv = objclsUnitsConversion.convertPressureToBarA(Pv, "kPa a");
                    }
                    else
                    {
                        objclsGetLiquidDataFromDatabase.GetVapourPressure_FromDatabase(_fluidId, ref Pv);
                        Pv = objclsUnitsConversion.convertPressureToBarA(Pv, "kPa a");
                    }
                }

                if (Pv != 0)
                {
                    Pv = objclsUnitsConversion.convertPressureFromBarA(Pv, pressureUnit);
                }
            }
            catch (Exception ex)
            {
                // Failures appear in a message box instead of the global ExceptionMessage, and
                // nothing is rethrown to the caller.
                MessageBox.Show(ex.ToString());
            }
        }
        /// <summary>
        /// Revised to get Values from Database to avoid from the Issue of Liquid Gf vs Rho
        /// </summary>
        public void Calculate_ThermoDynamicProperties(string _fluidName, double _fluidId, string temperatureUnit, string pressureUnit, double _fluidTypeId,
                                                            double P1, double T1, ref double Pv, ref double Pc, ref double Gf, ref double Viscosity
                                                            , bool isSat)
        {
            double _outputViscosity = 1;
            double _gfs = 0;
            double _deltaT = 0;
            try
            {
                //Temp has to be in DegK for Internal Calculations
                double _workingTemp = objclsUnitsConversion.convertTemperatureToDegK(T1, temperatureUnit);

                _deltaT = _workingTemp;
                objclsUnitsConversion.convertTemperatureFromDegK(_deltaT, "deg C");

                double _AC_UserResults = 0;
                double _AC_UserResults1 = 0;
                double B00 = 0;
                double f0 = 0;
                double fu = 0;

                double _zra = 0;

                double Tr = 0;
                double log_Psat_Pc = 0;

                clsGetObjectsClass objclsGetObjects = new clsGetObjectsClass();
                objclsGetObjects.clsGetLiquidDataFromDatabase_Instance();
                //Get the Lumped Values from the Database
                if (_fluidId != 39)
                {
                    // Fluid id 39 skips this lookup, so its Pc keeps the value passed in and
                    // _AC_UserResults stays 0, which leaves Tr at 0.
                    objclsGetLiquidDataFromDatabase.GetAcentricFactor_FromDatabase(_fluidId, ref _AC_UserResults,
                                                                                    ref Pc, ref _AC_UserResults1, ref _zra);
                }

                // Fluid id 38 and fluid type 4 get no Pv here. Ids 38 and 39 get Pv from PBT
                // below, which overrides whatever this block set for 39.
                if ((_fluidId != 38) && (_fluidTypeId != 4))
                {
                    if (_AC_UserResults != 0)
                    {
                        Tr = _deltaT / _AC_UserResults1;
                        B00 = 5.92714 - (6.09648 / Tr) - (1.28862 * Math.Log(Tr)) + (0.169347 * Math.Pow(Tr, 6));
                        f0 = 15.2518 - (15.6875 / Tr) - (13.4721 * Math.Log(Tr)) + (0.43577 * Math.Pow(Tr, 6));
                        fu = B00 + (_AC_UserResults * f0);

                        log_Psat_Pc = Math.Exp(fu);
                        Pv = log_Psat_Pc * Pc;
                        Pv = objclsUnitsConversion.convertPressureToBarA(Pv, "kPa a");
                    }
                    else
                    {
                        objclsGetLiquidDataFromDatabase.GetVapourPressure_FromDatabase(_fluidId, ref Pv);
                        Pv = objclsUnitsConversion.convertPressureToBarA(Pv, "kPa a");
                    }
                }

                if ((_fluidId == 38) || (_fluidId == 39))
                {
                    // PBT takes the DegK temperature and signals failure with -99999, which is
                    // mapped to NaN; a valid result is treated as MPa a.
                    if (clsGlobalVariables.PBT(ref _deltaT) == -99999)
                    {
                        Pv = double.NaN;
                    }
                    else
                    {
                        Pv = clsGlobalVariables.PBT(ref _deltaT);
                    }
                    Pv = objclsUnitsConversion.convertPressureToBarA(Pv, "MPa a");
                }

                // _tempBarA keeps Pc in bar a for the density step below; it stays 0 when no Pc
                // was found.
                double _tempBarA = 0;

                if (Pc != 0)
                {
                    Pc = objclsUnitsConversion.convertPressureToBarA(Pc, "kPa a");
                    _tempBarA = Pc;

                    Pc = objclsUnitsConversion.convertPressureFromBarA(Pc, pressureUnit);
                }
                if (Pv != 0)
                {
                    Pv = objclsUnitsConversion.convertPressureFromBarA(Pv, pressureUnit);
                }

                if (_fluidId != 38 && _fluidTypeId != 4)
                {
                    double _zRx = 0;
                    double Cx = 0;
                    double R = 8314;
                    double _rho2 = 0;
                    double _p = 0;

                    //ZRA is Stored in DB
                    _zRx = objclsGetLiquidDataFromDatabase.GetZRA_FromDatabase(_fluidId);

                    if (_zRx != 0)
                    {
                        // Cx = 1 + (1 − Tr)^(2/7) reuses Tr from the vapour-pressure step. When
                        // that step did not set Tr, Tr is 0 and Cx is 2; for Tr above 1, Math.Pow
                        // of a negative base with this exponent returns NaN.
                        Cx = 1 + System.Math.Pow((1 - Tr), (2.0 / 7.0));
                        _p = objclsUnitsConversion.convertPressureFromBarA(_tempBarA, "MPa a");

                        // Pc in MPa a times 10^6 gives Pa, which is divided by R = 8314 times
                        // _AC_UserResults1 and by _zRx^Cx. The result is then multiplied by _zra
                        // from the first lookup and divided by 1000.
                        _rho2 = _p * System.Math.Pow(10, 6) / (R * _AC_UserResults1) * (1 / System.Math.Pow(_zRx, Cx));
                        _rho2 = _rho2 * _zra;
                        _gfs = _rho2 / 1000;
                    }
                    else
                    {
                        objclsGetLiquidDataFromDatabase.GetDensity_FromDatabase(_fluidId, ref _gfs);
                        _gfs = _gfs / 1000;
                    }
                }
                ///Steam
                if (_fluidId == 38 && _fluidTypeId != 4)
                {
                    // P1 is converted from the caller's unit through bar a to MPa a, the unit the
                    // steam routines receive here.
                    double _P = objclsUnitsConversion.convertPressureToBarA(P1, pressureUnit);
                    _P = objclsUnitsConversion.convertPressureFromBarA(_P, "MPa a");

                    double TBP = clsGlobalVariables.TBP(ref _P);

                    // The saturated path is taken when isSat is set, or when the DegK temperature
                    // and TBP share a whole-number part; for example, 373.9 and 373.2 both
                    // truncate to 373.
                    if (System.Math.Truncate(_deltaT) == System.Math.Truncate(TBP) || isSat)
                    {
                        Double _PPP = 0;
                        Double _D = 0;

                        _D = Convert.ToDouble(clsGlobalVariables.VBPX(ref _P, ref _PPP));

                        // The VBPX result is inverted to give the density.
                        _gfs = 1 / _D;
                    }
                    else
                    {
                        _gfs = Convert.ToDouble(clsGlobalVariables.DBPT(ref _P, ref _deltaT));

                    }

                    if (_gfs == -99999)
                    {
                        _gfs = double.NaN;
                    }
                    else
                    {
                        _gfs = _gfs / 1000; //Change from kg/m^3 to kg/l
                    }
                }

                if ((_fluidId != 38) && (_fluidTypeId != 4))
                {
                    double _VB = 0;
                    double _Db = 0;
                    double _MinViscosity = 0;
                    double _MaxViscosity = 0;
                    double _MinViscosityTemperature = 0;
                    double _MaxViscosityTemperature = 0;

                    // The values are filled as minimum viscosity, maximum viscosity, then the
                    // maximum and minimum viscosity temperatures; the fit below needs both
                    // temperatures to be non-zero.
                    objclsGetLiquidDataFromDatabase.getMinMaxViscosity(_fluidId, ref _MinViscosity, ref _MaxViscosity,
                                                                        ref _MaxViscosityTemperature, ref _MinViscosityTemperature);
                    //'Check if we have proper min max    
                    if (_MaxViscosityTemperature != 0 && _MinViscosityTemperature != 0)
                    {
                        // _VB = min·max·ln(maxT/minT)/(max − min) and _Db = maxT/exp(_VB/min). The
                        // viscosity is _Db·exp(_VB/T) at the DegK temperature, scaled by 1000.
                        _VB = _MinViscosity * _MaxViscosity * System.Math.Log(_MaxViscosityTemperature / _MinViscosityTemperature) / (_MaxViscosity - _MinViscosity);
                        _Db = _MaxViscosityTemperature / System.Math.Exp(_VB / _MinViscosity);
                        _outputViscosity = _Db * System.Math.Exp(_VB / _deltaT);

                        _outputViscosity = _outputViscosity * 1000;
                    }
                    else
                    {
                        objclsGetLiquidDataFromDatabase.Getkinameticviscosity_FromDatabase(_fluidId, ref _outputViscosity);
                        // Here _gfs is passed exactly as computed above, without the 0.001
                        // substitution used in Get_LiquidThermoDynamicPropertiesFromDatabase.
                        _outputViscosity = objclsUnitsConversion.convertViscosityToCentipoise(_outputViscosity, "m2/s", _gfs);
                    }
                }

                if ((_fluidId == 38) && (_fluidTypeId != 4))
                {
                    double _P2 = objclsUnitsConversion.convertPressureToBarA(P1, pressureUnit);
                    _P2 = objclsUnitsConversion.convertPressureFromBarA(_P2, "MPa a");
                    double tbp = clsGlobalVariables.TBP(ref _P2);

                    // Above TBP the temperature is lowered to TBP rounded to 0.1 before the
                    // viscosity lookup, unless TBP returned -99999; for example, 400.0 with a TBP
                    // of 373.124 becomes 373.1. This runs after the density step, so only the
                    // viscosity uses the clamped value.
                    if (_deltaT > tbp & tbp != -99999)
                    {
                        _deltaT = Math.Round(tbp, 1);
                    }

                    _outputViscosity = Convert.ToDouble(clsGlobalVariables.VNUBPT(ref _P2, ref _deltaT));
                    if (_outputViscosity == -99999)
                    {
                        _outputViscosity = double.NaN;
                    }
                }

                // If an exception occurs earlier, neither Viscosity nor Gf is assigned and the
                // caller keeps its own values, although Pv and Pc may already have changed.
                Viscosity = _outputViscosity; Gf = _gfs;

                objclsGetLiquidDataFromDatabase.closeConnection();
            }
            catch (Exception ex)
            {
                clsGlobalVariables.objclsGlobalVariables.ExceptionMessage +=
                        (ex.Message + "  Calculate_ThermoDynamicProperties()");
                clsException.catchErr(ex);
            }
        }
        /// <summary>
        /// Procedure to Calculate the Gas Properties for Sizing
        /// </summary>
        /// <param name="_FluidID">Fluid ID</param>
        /// <param name="_fluidName">Fluid Name</param>
        /// <param name="temperatureUnit">Temperature Units</param>
        /// <param name="pressureUnit">Pressure Units</param>
        /// <param name="P1">Pressure In</param>
        /// <param name="T1">Temperature In</param>
        /// <param name="Mw"> Molecular Weight</param>
        /// <param name="k">Kp</param>
        /// <param name="Pc">Critical Pressure</param>
        /// <param name="Z">Z</param>
        public void Get_GasProperties(double _FluidID, string _fluidName,
                                            string temperatureUnit, string pressureUnit,
                                            double P1, double T1, ref double Mw, ref double k, ref double Pc, ref double Z, ref double rho1)
        {

            double _omi = 0;
            double _WorkinTemperatrue = 0;
            double _WorkinPressure = 0;


            // R1 cancels out of rho1, because it appears only as Mw/R1 multiplied back by R1.
            double R1 = 28.97;

            try
            {
                // For fluid id 40 only Mw is set, to 18; k, Pc, Z and rho1 keep the caller's
                // values and no lookup runs.
                if (_FluidID == 40) //If Fluid is Steam
                {
                    Mw = 18;
                }
                else if (_FluidID != 40)
                {
                    // _omi read here is passed to Calculate_Z as its second argument.
                    objclsGetLiquidDataFromDatabase.GetGasProperties_FromDatabase(_FluidID, ref Pc, ref _omi, ref Mw, ref k);

                    Pc = objclsUnitsConversion.convertPressureToBarA(Pc, "kPa a");
                    _WorkinTemperatrue = objclsUnitsConversion.convertTemperatureToDegK(T1, temperatureUnit);
                    _WorkinPressure = objclsUnitsConversion.convertPressureToBarA(P1, pressureUnit);

                    Z = Calculate_Z(_WorkinTemperatrue, _omi, _WorkinPressure, Pc);

                    objclsGetLiquidDataFromDatabase.closeConnection();

                    double _b8 = (Mw / R1);

                    // rho1 = Mw·(P·100)/(8.314·T·Z), with P in bar a so that P·100 is kPa. For
                    // example, Mw 28.97, 1 bar a, 288.15 K and Z = 1 give about 1.209.
                    rho1 = (R1 / 8.314 * (_b8 * (_WorkinPressure * 100) / (_WorkinTemperatrue * Z)));
                }
            }
            catch (Exception ex)
            {
                clsGlobalVariables.objclsGlobalVariables.ExceptionMessage +=
                    (ex.Message + "  Get_GasProperties()");
                clsException.catchErr(ex);
            }
        }

        /// <summary>
        /// Returns the stored viscosity when all four range values are zero. Otherwise it fits y =
        /// lzeroc·x^lb through the points (minv, ay) and (byv, by), evaluates it at _workinTemp and
        /// multiplies by 1000. Any single non-zero value among the four selects the fit, and no
        /// exception is caught here.
        /// </summary>
        public double Calculate_GasViscosity(double _workinTemp, double _fluidId)
        {
            double Result;

            double B = 0;
            double minv = 0;
            double byv = 0;
            double ay = 0;
            double by = 0;

            double visM = 0;
            double lb = 0;
            double lzeroc = 0;

            //Get Max/Min v, by ,viscosities from DB.
            objclsGetLiquidDataFromDatabase.getMinMaxViscosity(_fluidId, ref minv, ref byv, ref ay, ref by);

            if (minv == 0 && byv == 0 && ay == 0 && by == 0)
            {
                objclsGetLiquidDataFromDatabase.Getkinameticviscosity_FromDatabase(_fluidId, ref visM);
                Result = visM;
            }
            else
            {
                lb = (Math.Log(by / (double)ay)) / (Math.Log(byv / (double)minv));
                lzeroc = (ay / Math.Pow(minv, lb)); //L0C - Lowercase
                B = (double)(lzeroc * Math.Pow(_workinTemp, lb));
                B = B * 1000;
                Result = B;
            }
            return Result;
        }
        /// <summary>
        /// Procedure to Calculate the Steam Viscosity for Sizing
        /// </summary>
        /// <param name="T1">Temperature In</param>
        /// <param name="temperatureUnit">Temperature Units</param>
        /// <param name="_fluidId">Fluid ID</param>
        /// <param name="P1">Pressure In</param>
        /// <param name="pressureUnit">Pressure Units</param>
        public double Calculate_SteamViscosity(double T1, string temperatureUnit, double _fluidId, double P1, string pressureUnit)
        {
            // Stays 0 for any fluid id other than 40.
            double result = 0;
            double _WorkingTemp = 0;

            try
            {
                //'Temp has to be in DegK for Internal Calculations
                _WorkingTemp = objclsUnitsConversion.convertTemperatureToDegK(T1, temperatureUnit);

                if (_fluidId == 40) //If Fluid is Steam
                {
                    double _workingPressure = objclsUnitsConversion.convertPressureToBarA(P1, pressureUnit);
                    _workingPressure = objclsUnitsConversion.convertPressureFromBarA(_workingPressure, "MPa a");
                    double tbp = clsGlobalVariables.TBP(ref _workingPressure);

                    // Above TBP the temperature is lowered to TBP rounded to 0.1 before VNUBPT,
                    // unless TBP returned -99999.
                    if (_WorkingTemp > tbp && tbp != -99999)
                    {
                        _WorkingTemp = Math.Round(tbp, 1);
                    }

                    double _viscosity = Convert.ToDouble(clsGlobalVariables.VNUBPT(ref _workingPressure, ref _WorkingTemp));
                    if (_viscosity == -99999)
                    {
                        result = double.NaN;
                    }
                    else
                    {
                        // VNUBPT's result is scaled by 10^-6, and its -99999 failure value becomes
                        // NaN before any scaling.
                        result = _viscosity * Math.Pow(10, -6);
                    }
                }
            }
            catch (Exception)
            {
                // The exception passes to the caller with its original stack trace kept.
                throw;
            }
            return result;
        }
        /// <param name="Ti"> Temperature</param>
        /// <param name="Tc"> Critical Temperature</param>
        /// <param name="P"> Pressure</param>
        /// <param name="Pc"> Critical Pressure</param>
        public double Calculate_Z(double Ti, double Tc, double P, double Pc)
        {
            // Works in reduced form: Tri = Ti/Tc, Pr = P/Pc, a5 = 4.934/Tri^1.5 and b =
            // 0.0867·Pr/Tri.
            double b = 0;
            double a = 1;
            double fa = 0;
            double fb = 0;
            double a5 = 0;
            double Tri = 0;
            double Pr = 0;
            double Z = 0;
            try
            {
                Tri = Ti / Tc;
                Pr = P / Pc;
                a5 = 4.934 / Math.Pow(Tri, 1.5);
                b = 0.0867 * (Pr / Tri);

                // Takes exactly two Newton steps starting from a = 1, with no convergence test. fa
                // is the residual 1 + b − a − b·a5/(b + a) + b²·a5/(b·a + a²), and fb is its
                // derivative.
                for (int i = 0; i < 2; i++)
                {
                    fa = 1 + b - a - ((b * a5) / (b + a)) + (Math.Pow(b, 2) * a5) / (b * a + Math.Pow(a, 2));
                    fb = b * a5 / Math.Pow(b + a, 2) - (Math.Pow(b, 2) * a5 * (2 * a + b)) / Math.Pow((Math.Pow(a, 2) + b * a), 2) - 1;
                    Z = a - fa / fb;
                    a = Z;

                }
                // Returns the right-hand side at the second iterate, which equals Z plus any
                // residual left. With P = 0, b is 0, each step gives Z = 1, and 1 is returned.
                Ti = 1 + b - (b * a5) / (b + Z) + (Math.Pow(b, 2) * a5) / (b * Z + Math.Pow(Z, 2));
                return Ti;
            }
            catch (Exception ex)
            {
                clsGlobalVariables.objclsGlobalVariables.ExceptionMessage +=
                  (ex.Message + "  Calculate_Z()");
                clsException.catchErr(ex);
                // Returns 0 on failure; a zero Tc or Pc yields Infinity or NaN in double
                // arithmetic rather than an exception.
                return 0;
            }
        }
    }
}
