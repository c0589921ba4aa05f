/*
 * Converts engineering quantities between unit labels passed as strings: valve coefficients,
 * density, viscosity, liquid and gas flow, length, pressure, velocity, enthalpy, specific volume
 * and temperature. Most methods are a single switch on the label that maps a value to or from one
 * base unit, such as kg/h, kg/s, m3/h, Pa a, bar a, psig, K, °F, inches, mm, m, kg/m3 or
 * centipoise. The two-label methods chain a "to base" call into a "from base" call:
 * convertDensity, convertViscosity, ConvertPressure, convertPressure, ConvertTemperature and
 * ConvertLength. Every switch starts from 0. An unmatched label therefore returns 0 where the
 * switch has no default branch, and returns the input unchanged where it has one. Two valve-size
 * lookups query a database through RetriveData, which reuses a command and adapter held in
 * instance fields, so one instance must not run overlapping queries.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;

using SGlobal;



namespace QuaroDor
{
    /// <summary>
    /// All conversion methods compute only from their arguments and hold no state between calls.
    /// Only RetriveData and the two valve-size lookups touch the instance fields, so conversions
    /// can be called in any order on any instance.
    /// </summary>
    public class clsUnitsConversion
    {


        #region "Variable Declaration"
            /// <summary>
            /// Replaced by a new connection on every RetriveData call and closed in that call's
            /// finally block; no other method reads it.
            /// </summary>
            OleDbConnection objCon;
            /// <summary>
            /// Created once per instance and reused by every query, which is why RetriveData clears
            /// its parameter collection before adding new ones; two queries running at once on one
            /// instance would overwrite each other's text and parameters.
            /// </summary>
            OleDbCommand objCmd = new OleDbCommand();
            /// <summary>
            /// Also shared across queries; RetriveData points its SelectCommand at objCmd on every
            /// call before Fill runs, so the adapter always executes the most recently prepared
            /// command.
            /// </summary>
            OleDbDataAdapter objDA = new OleDbDataAdapter();
        #endregion


        #region "Public Methods"


            /// <summary>
            /// convertCvToKv
            /// </summary>
            /// <param name="Cv"></param>
            /// <param name="str_Kv"></param>
            /// <returns></returns>
            public double convertCvToKv(double Cv, string str_Kv)
            {
                // rtn starts at 0, so a target label other than "KV" or "CV" returns 0 rather than
                // the input. ToUpper makes the match case-insensitive, so "kv" and "Kv" work as
                // well. A null label throws from ToUpper, and nothing here catches it.
                double rtn = 0;
                switch (str_Kv.ToUpper())
                {
                    case "KV":
                        // Example: Cv 10 becomes 8.65 Kv. The factors 0.865 here and 1.156 in
                        // convertKvToCv multiply to about 0.99994, so converting there and back
                        // lands within 0.01 percent of the start.
                        rtn = Cv * 0.865;
                        break;
                    case "CV":
                        // A target of "CV" means the value is already a Cv and is returned as
                        // given.
                        rtn =  Cv;
                        break;
                }
                return rtn;
            }


            /// <summary>
            /// convertKvToCv
            /// </summary>
            /// <param name="Kv"></param>
            /// <param name="str_Cv"></param>
            /// <returns></returns>
            public double convertKvToCv(double Kv, string str_Cv)
            {
                // Mirrors convertCvToKv: the label names the target unit, matching ignores case,
                // an unknown label yields 0, and a null label throws from ToUpper.
                double rtn = 0;
                switch (str_Cv.ToUpper())
                {
                    case "CV":
                        // Example: Kv 10 becomes 11.56 Cv; a "KV" target returns the Kv unchanged.
                        rtn = Kv * 1.156;
                        break;
                    case "KV":
                        rtn = Kv;
                        break;
                }
                return rtn;
            }

        /// <summary>
        /// RetriveData
        /// </summary>
        /// <param name="str_Query"></param>
        /// <returns></returns>
            public DataSet RetriveData(string str_Query)
            {
                // The query runs with an empty parameter array, so the text is sent with no bound
                // values and must not contain the ? placeholders that the private overload binds.
                return RetriveData(str_Query, new OleDbParameter[0]);
            }

        /// <summary>
        /// RetriveData with query parameters
        /// </summary>
        /// <param name="str_Query"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
            private DataSet RetriveData(string str_Query, OleDbParameter[] parameters)
            {
                // The connection string is read from the global settings object on every call, so
                // a change there takes effect from the next query on.
                string conn = clsGlobalVariables.objclsGlobalVariables.sInputConnString;
                // A fresh connection per call means nothing stays open between queries; objCon
                // only ever refers to the latest one.
                objCon = new OleDbConnection(conn);
                DataSet DS_Res = new DataSet();
                try
                {
                    // If Open or Fill throws, control jumps to the catch and DS_Res is returned as
                    // filled so far, usually with no tables at all; callers test Tables.Count
                    // before reading rows.
                    objCon.Open();
                    objCmd.Connection = objCon;
                    objCmd.CommandType = CommandType.Text;
                    objCmd.CommandText = str_Query;
                    // The command object is reused, so the previous call's parameters must be
                    // removed first. OleDb binds by position, so leftover parameters would shift
                    // every new value into the wrong placeholder.
                    objCmd.Parameters.Clear();
                    // OleDb fills the ? placeholders in the order the parameters appear. The array
                    // order must therefore match the order of placeholders in the query text, and
                    // the parameter names act only as labels.
                    objCmd.Parameters.AddRange(parameters);
                    objDA.SelectCommand = objCmd;
                    DS_Res.Clear();
                    // Fill adds one table per result set returned by the query; a single SELECT
                    // gives Tables[0].
                    objDA.Fill(DS_Res);
                    // The connection is closed here on success and again in finally, so it is
                    // released whether or not the query failed.
                    objCon.Close();
                }
                catch (Exception ex)
                {
                    // Failures go to clsException.catchErr and are not rethrown. A caller can tell
                    // a failed query from a query with no rows only by inspecting the returned
                    // DataSet.
                    clsException.catchErr(ex);
                }
                finally
                {
                    objCon.Close();
                }
                return DS_Res;
            }


            /// <summary>
            /// convert from kg/m3 to other density
            /// </summary>
            /// <param name="densityKgM3"></param>
            /// <param name="densityUM"></param>
            /// <returns></returns>
            public double convertDensityFromKg3H(double densityKgM3, string densityUM)
            {
                // Labels are matched exactly, including case and the superscript forms, and an
                // unknown label yields 0. The condition-suffixed labels that convertDensityToKg3H
                // accepts are not listed here, so asking for one of them as output gives 0.
                double rtn = 0;
                switch (densityUM)
                {
                    case "kg/m3":
                    case "kg/m³":
                        rtn = densityKgM3;
                        break;
                    case "lb/ft³":
                    case "lb/ft3":
                    case "lbs/ft3":
                        // Dividing by 16.0185 kg/m3 per lb/ft3: 1000 kg/m3 becomes about 62.43
                        // lb/ft3.
                        rtn = densityKgM3 / 16.0185;
                        break;
                }
                return rtn;
            }


            /// <summary>
            /// convert density
            /// </summary>
            /// <param name="density"></param>
            /// <param name="densityUMIn"></param>
            /// <param name="densityUMOut"></param>
            /// <returns></returns>
            public double convertDensity(double density, string densityUMIn, string densityUMOut)
            {
                // Routes through kg/m3, so an unknown label on either side gives 0. Example: 62.4
                // "lb/ft3" becomes 999.55 kg/m3, and an output of "kg/m³" returns 999.55.
                double rtn = 0;
                rtn = convertDensityToKg3H(density, densityUMIn);
                rtn = convertDensityFromKg3H(rtn, densityUMOut);
                return rtn;
            }


            /// <summary>
            /// convert from centipoise to other viscosity
            /// </summary>
            /// <param name="viscosity"></param>
            /// <param name="viscosityUM"></param>
            /// <param name="Gf"></param>
            /// <returns></returns>
            public double convertViscosityFromCentipoise(double viscosity, string viscosityUM, double Gf)
            {
                // ToLower makes the labels case-insensitive. The default branch returns the value
                // as given, so centipoise, or any label not listed, passes through. Gf divides in
                // every converting case; a Gf of 0 produces infinity or NaN, because double
                // division does not throw. A null label throws from ToLower.
                double rtn = 0;
                switch (viscosityUM.ToLower())
                {
                    case "mm2/s":
                    case "centistokes":
                        // Kinematic equals dynamic divided by Gf: 10 cP with Gf 0.8 gives 12.5
                        // mm2/s, the same number as centistokes.
                        rtn = viscosity / Gf; // mm2/s == centistokes
                        break;
                    case "ssu":
                        // SSU is taken as 4.63 times the centistokes value: 10 cP with Gf 0.8
                        // gives 12.5 cSt, which is 57.875 SSU.
                        rtn = viscosity * 4.63 / Gf;
                        break;
                    case "m2/s":
                        // Centistokes times 10^-6 gives m2/s: 10 cP with Gf 0.8 gives 1.25e-5
                        // m2/s.
                        rtn = viscosity / Gf * Math.Pow(10, -6);
                        break;
                    default:
                        rtn = viscosity;
                        break;
                }
                return rtn;
            }


            /// <summary>
            /// convert viscosity to centipoise
            /// </summary>
            /// <param name="viscosity"></param>
            /// <param name="viscosityUM"></param>
            /// <param name="Gf"></param>
            /// <returns></returns>
            public double convertViscosityToCentipoise(double viscosity, string viscosityUM, double Gf)
            {
                // The inverse of convertViscosityFromCentipoise for mm2/s, centistokes, ssu and
                // m2/s, with the same Gf handling. Labels are lower-cased before matching, and
                // anything that matches no case falls to the default and is returned unchanged.
                double rtn = 0;
                switch (viscosityUM.ToLower())
                {
                    case "mPas":
                        rtn = viscosity;
                        break;
                    case "mm2/s":
                    case "centistokes":
                        // 12.5 mm2/s with Gf 0.8 gives back 10 cP.
                        rtn = viscosity * Gf; // mm2/s == centistokes
                        break;
                    case "ssu":
                        // 57.875 SSU with Gf 0.8: 57.875 × 0.8 / 4.63 = 10 cP.
                        rtn = viscosity * Gf / 4.63;
                        break;
                    case "m2/s":
                        // Dividing by 10^-6 multiplies by one million: 1.25e-5 m2/s with Gf 0.8
                        // gives 10 cP.
                        rtn = viscosity * Gf / Math.Pow(10, -6);
                        break;
                    default:
                        rtn = viscosity;
                        break;
                }
                return rtn;
            }


            /// <summary>
            /// convertViscosity
            /// </summary>
            /// <param name="viscosity"></param>
            /// <param name="viscosityUOMIn"></param>
            /// <param name="viscosityUOMOut"></param>
            /// <param name="Gf"></param>
            /// <returns></returns>
            public double convertViscosity(double viscosity, string viscosityUOMIn, string viscosityUOMOut, double Gf)
            {
                // Both steps use the same Gf, so for two kinematic units the Gf factors cancel.
                // Example: 12.5 centistokes to ssu with Gf 0.8 goes 12.5 → 10 cP → 57.875. The
                // catch only rethrows with "throw;", so exceptions such as a null label reach the
                // caller with their stack intact.
                double rtn = 0;
                try
                {
                    rtn = convertViscosityToCentipoise(viscosity, viscosityUOMIn, Gf);
                    rtn = convertViscosityFromCentipoise(rtn, viscosityUOMOut, Gf);
                }
                catch (Exception)
                { throw; }
                return rtn;
            }


            /// <summary>
            /// convert density to Kg/m3
            /// </summary>
            /// <param name="densityIN"></param>
            /// <param name="densityUM"></param>
            /// <returns></returns>
            public double convertDensityToKg3H(double densityIN, string densityUM)
            {
                // Matching is exact. The two condition-suffixed labels contain two spaces before
                // "60 F" and must match character for character. They are treated like the plain
                // labels, with no correction for the stated conditions. An unknown label yields 0.
                double rtn = 0;
                switch (densityUM)
                {
                    case "kg/m3":
                    case "kg/m3 14.7 psi a  60 F":
                    case "kg/m³":
                        rtn = densityIN;
                        break;
                    case "lb/ft3":
                    case "lbs/ft3":
                    case "lb/ft³":
                    case "lb/ft3 14.7 psi a  60 F":
                        // Multiplying by 16.0185: 62.4 lb/ft3 becomes about 999.55 kg/m3.
                        rtn = densityIN * 16.0185;
                        break;
                }
                return rtn;
            }

            /// <summary>
            /// convertFlowRateFromKgh
            /// </summary>
            /// <param name="flowKgh"></param>
            /// <param name="flowUM"></param>
            /// <param name="inletDensityKgM3"></param>
            /// <returns></returns>
            public double convertFlowRateFromKgh(double flowKgh, string flowUM, double inletDensityKgM3)
            {
                // Volume labels divide the mass flow by inletDensityKgM3 to get m3/h and then
                // scale; mass labels ignore density. A density of 0 gives infinity for volume
                // labels. An unknown label yields 0. This method accepts the same labels as
                // convertFlowRateToKgh and undoes it exactly for each of them.
                double rtn = 0;
                switch (flowUM)
                {
                    case "m3/s":
                        // Example: 3600 kg/h at 1000 kg/m3 is 3.6 m3/h, which divided by 3600 s/h
                        // gives 0.001 m3/s.
                        rtn = flowKgh / (inletDensityKgM3 * 3600);
                        break;
                    case "m3/h":
                    case "m3/hr":
                        rtn = flowKgh / inletDensityKgM3;
                        break;
                    case "cm3/h":
                    case "cm3/hr":
                        // One m3 is 1,000,000 cm3: 3600 kg/h at 1000 kg/m3 gives 3,600,000 cm3/h,
                        // and the cm3/s case below gives 1000.
                        rtn = flowKgh * 1000000 / inletDensityKgM3;
                        break;
                    case "cm3/s":
                        rtn = flowKgh * 1000000 / inletDensityKgM3 / 3600;
                        break;
                    case "m3/min":
                        rtn = flowKgh / (inletDensityKgM3 * 60);
                        break;
                    case "L/s":
                    case "l/s":
                        // 1000 L per m3 over 3600 s: 3600 kg/h at 1000 kg/m3 gives 1 L/s.
                        rtn = (1000 * flowKgh) / (inletDensityKgM3 * 3600);
                        break;
                    case "L/min":
                    case "l/min":
                    case "l/m":
                        rtn = (1000 * flowKgh) / (inletDensityKgM3 * 60);
                        break;
                    case "L/h":
                    case "l/h":
                    case "l/hr":
                    case "liter/hr":
                        rtn = (1000 * flowKgh) / inletDensityKgM3;
                        break;
                    case "ft3/min":
                    case "scfm":
                        // Uses 35.3147 ft3 per m3. 3.6 m3/h is 127.13 ft3/h, and dividing by 60
                        // gives 2.1189 ft3/min. "scfm" gets the same number, with no temperature
                        // or pressure term.
                        rtn = (35.3147 * flowKgh) / (inletDensityKgM3 * 60);
                        break;
                    case "ft3/hr":
                    case "ft³/hr":
                    case "scfh":
                        rtn = (35.3147 * flowKgh) / ((inletDensityKgM3));
                        break;
                    case "MM scfd": 
                    case "MMscfd":
                        // 847.5528 equals 35.3147 × 24, so this is ft3/h × 24 / 1,000,000: 3.6
                        // m3/h gives about 0.003051 MMscfd.
                        rtn = (847.5528 * flowKgh) / (inletDensityKgM3 * 1000000);
                        break;
                    case "scfd":
                        // Dividing by density/24 is the same as multiplying by 24: 3.6 m3/h gives
                        // 127.13 × 24 ≈ 3051.19 scfd.
                        rtn = (35.3147 * flowKgh) / (inletDensityKgM3 / 24);
                        break;
                    case "gpm":
                        // Uses 264.172 US gallons per m3, per minute: 3.6 m3/h is 951.02 gal/h,
                        // which is about 15.85 gpm.
                        rtn = (264.1720 * flowKgh) / (inletDensityKgM3 * 60);
                        break;
                    case "kg/s":
                        rtn = flowKgh / 3600;
                        break;
                    case "kg/h":
                    case "kg/hr":
                        rtn = flowKgh;
                        break;
                    case "lb/h":
                    case "lbs/h":
                    case "lb/hr":
                        // 2.20462 lb per kg: 100 kg/h gives 220.462 lb/h.
                        rtn = flowKgh * 2.20462;
                        break;
                    case "t/h":
                        rtn = flowKgh / 1000;
                        break;
                    case "t/d":
                        // Tonnes per day are kg/h × 24 / 1000: 1000 kg/h gives 24 t/d.
                        rtn = (24 * flowKgh) / 1000;
                        break;
                    case "bbl/h":
                        // Gallons per hour divided by 42 gallons per barrel: 3.6 m3/h gives 951.02
                        // / 42 ≈ 22.64 bbl/h.
                        rtn = (264.172 * flowKgh) / (inletDensityKgM3 * 42);
                        break;
                    case "bbl/d":
                        // 6340.128 equals 264.172 × 24, so this is gallons per day over 42: 3.6
                        // m3/h gives about 543.44 bbl/d.
                        rtn = (6340.128 * flowKgh) / (inletDensityKgM3 * 42);
                        break;
                    case "bbl/d(uk)":
                        // The same gallons per day as bbl/d, divided by 43.2342 instead of 42.
                        rtn = 6340.128 * flowKgh / (inletDensityKgM3 * 43.2342);
                        break;
                }
                return rtn;
            }

        /// <summary>
        /// convertGasFlowRateToKgh
        /// </summary>
        /// <param name="flowIn"></param>
        /// <param name="flowUM"></param>
        /// <param name="inletDensityKgM3"></param>
        /// <param name="dbl_T1"></param>
        /// <param name="dbl_P1"></param>
        /// <param name="dbl_Z"></param>
        /// <returns></returns>
            public double convertGasFlowRateToKgh(double flowIn, string flowUM, double inletDensityKgM3, double dbl_T1, double dbl_P1, double dbl_Z)
            {
                // Volume labels multiply by density and Z. The normal and standard labels also
                // scale by T1 and P1 against fixed reference figures, while mass labels ignore T1,
                // P1 and Z entirely. An unknown label yields 0. Only an exact 0 triggers the
                // defaults below; small or negative values pass through unchanged.
                double rtn = 0;
                // P1 is a divisor in the standard-volume cases, so a 0 is replaced before use; T1
                // and Z get their own substitutes in the same way.
                if (dbl_P1 == 0) { dbl_P1 = 2.0265; }
                if (dbl_Z == 0) { dbl_Z = 1; }
                if (dbl_T1 == 0) { dbl_T1 = 293.15; }
                switch (flowUM)
                {
                    case "m3/h":
                    case "m3/hr":
                        // Actual volume times density times Z: 100 m3/h at 1.2 kg/m3 with Z 1
                        // gives 120 kg/h, and Z 0.9 gives 108.
                        rtn = inletDensityKgM3 * dbl_Z * flowIn;
                        break;
                    case "m3/s":
                        rtn = inletDensityKgM3 * dbl_Z * flowIn * 3600;
                        break;
                    case "cm3/h":
                        // One million cm3 per m3: 1,000,000 cm3/h at 1.2 kg/m3 with Z 1 gives 1.2
                        // kg/h.
                        rtn = inletDensityKgM3 * dbl_Z * flowIn / 1000000;
                        break;
                    case "Nm3/h":
                    case "Nm3/hr":
                        // flow × density × Z × (T1 / 273.15) × (1.01325 / P1). With the defaults
                        // T1 293.15 and P1 2.0265, the ratio 1.01325 / 2.0265 is exactly 0.5, so
                        // 100 Nm3/h at density 1 gives 100 × 0.5 × 1.07322 ≈ 53.66 kg/h.
                        rtn = (flowIn * dbl_T1 * 1.01325 * inletDensityKgM3 * dbl_Z) / (dbl_P1 * 273.15);
                        break;
                    case "sm3/h":
                        // Same shape as the Nm3/h case, with 288.75 in place of 273.15 as the
                        // reference temperature.
                        rtn = (flowIn * dbl_T1 * 1.01325 * inletDensityKgM3 * dbl_Z) / (dbl_P1 * 288.75);
                        break;
                    case "scfm":
                        // The scfh formula times 60 for per-minute input. 35.3147 turns ft3 into
                        // m3, and 1.0156 and 288.71 take the place of 1.01325 and 273.15.
                        rtn = (flowIn * dbl_T1 * 1.0156 * inletDensityKgM3 * 60 * dbl_Z) / (dbl_P1 * 288.71 * 35.3147);
                        break;
                    case "scfh":
                        rtn = (flowIn * dbl_T1 * 1.0156 * inletDensityKgM3 * dbl_Z) / (dbl_P1 * 288.71 * 35.3147);
                        break;
                    case "MM scfd": 
                    case "MMscfd":
                        // The scfh formula times 1,000,000 and divided by 24, for millions of
                        // standard cubic feet per day.
                        rtn = (flowIn * dbl_T1 * 1.0156 * inletDensityKgM3 * dbl_Z * 1000000) / (dbl_P1 * 288.71 * 35.3147 * 24);
                        break;
                    case "scfd":
                        // Dividing by 24 inside the numerator makes 24 scfd equal to 1 scfh.
                        rtn = (flowIn * dbl_T1 * 1.0156 * inletDensityKgM3 / 24 * dbl_Z) / (dbl_P1 * 288.71 * 35.3147);
                        break;
                    case "kg/s":
                        rtn = flowIn * 3600;
                        break;
                    case "kg/h":
                        rtn = flowIn;
                        break;
                    case "lb/h":
                    case "lbs/h":
                        // 220.462 lb/h gives 100 kg/h.
                        rtn = flowIn / 2.20462;
                        break;
                    case "t/h":
                        rtn = flowIn * 1000;
                        break;
                    case "t/d":
                        // 24 t/d gives 1000 kg/h.
                        rtn = flowIn * 1000 / 24;
                        break;
                    case "acfh":
                        // Actual cubic feet become m3 by dividing by 35.3147 and are then weighted
                        // by density and Z, with no T1 or P1 term; acfm below adds × 60.
                        rtn = flowIn * inletDensityKgM3 * dbl_Z / 35.3147;
                        break;
                    case "acfm":
                        rtn = flowIn * inletDensityKgM3 * dbl_Z * 60 / 35.3147;
                        break;
                }
                return rtn;
            }


        /// <summary>
        /// convertGasFlowRateFromKgh
        /// </summary>
        /// <param name="flowKgh"></param>
        /// <param name="flowUM"></param>
        /// <param name="inletDensityKgM3"></param>
        /// <param name="dbl_T1"></param>
        /// <param name="dbl_P1"></param>
        /// <param name="dbl_Z"></param>
        /// <returns></returns>
            public double convertGasFlowRateFromKgh(double flowKgh, string flowUM, double inletDensityKgM3, double dbl_T1, double dbl_P1, double dbl_Z)
            {
                // Uses the same zero substitutes as convertGasFlowRateToKgh. For every label both
                // accept, a call here with the same density, T1, P1 and Z returns exactly what was
                // given there. "cm3/hr" is accepted only here; an unknown label yields 0.
                double rtn = 0;
                if (dbl_P1 == 0) { dbl_P1 = 2.0265; }
                if (dbl_Z == 0) { dbl_Z = 1; }
                if (dbl_T1 == 0) { dbl_T1 = 293.15; }
                switch (flowUM)
                {
                    case "m3/h":
                    case "m3/hr":
                        // 120 kg/h at 1.2 kg/m3 with Z 1 gives 100 m3/h.
                        rtn = flowKgh / (inletDensityKgM3 * dbl_Z);
                        break;
                    case "m3/s":
                        rtn = flowKgh / (inletDensityKgM3 * dbl_Z) / 3600;
                        break;
                    case "cm3/h":
                    case "cm3/hr":
                        rtn = flowKgh * 1000000 / (inletDensityKgM3 * dbl_Z);
                        break;
                    case "acfh":
                        // Actual m3 times 35.3147 ft3 per m3: 120 kg/h at 1.2 kg/m3 with Z 1 gives
                        // 3531.47 acfh.
                        rtn = flowKgh * 35.3147 / (inletDensityKgM3 * dbl_Z);
                        break;
                    case "acfm":
                        rtn = flowKgh * 35.3147 / (inletDensityKgM3 * 60 * dbl_Z);
                        break;
                    case "scfm":
                        // The scfm formula of convertGasFlowRateToKgh solved for flow: P1, 288.71
                        // and 35.3147 move to the numerator, and T1, 1.0156, density, 60 and Z
                        // move to the denominator.
                        rtn = flowKgh * dbl_P1 * 288.71 * 35.3147 / (dbl_T1 * 1.0156 * inletDensityKgM3 * 60 * dbl_Z);
                        break;
                    case "scfh":
                        rtn = flowKgh * dbl_P1 * 288.71 * 35.3147 / (dbl_T1 * 1.0156 * inletDensityKgM3 * dbl_Z);
                        break;
                    case "MM scfd":
                    case "MMscfd":
                        rtn = flowKgh * dbl_P1 * 288.71 * 35.3147 * 24 / (dbl_T1 * 1.0156 * inletDensityKgM3 * 1000000 * dbl_Z);
                        break;
                    case "scfd":
                        rtn = flowKgh * dbl_P1 * 288.71 * 35.3147 / (dbl_T1 * 1.0156 * inletDensityKgM3 / 24 * dbl_Z);
                        break;
                    case "Nm3/h":
                    case "Nm3/hr":
                        // Example with the defaults, density 1 and Z 1: 53.66 kg/h × 2.0265 ×
                        // 273.15 / (293.15 × 1.01325) ≈ 100 Nm3/h, undoing the matching example in
                        // convertGasFlowRateToKgh.
                        rtn = flowKgh * dbl_P1 * 273.15 / (dbl_T1 * 1.01325 * inletDensityKgM3 * dbl_Z);
                        break;
                    case "sm3/h":
                        rtn = flowKgh * dbl_P1 * 288.75 / (dbl_T1 * 1.01325 * inletDensityKgM3 * dbl_Z);
                        break;
                    case "kg/s":
                        rtn = flowKgh / 3600;
                        break;
                    case "kg/h":
                        rtn = flowKgh;
                        break;
                    case "lb/h":
                    case "lbs/h":
                        // 100 kg/h gives 220.462 lb/h.
                        rtn = flowKgh * 2.20462;
                        break;
                    case "t/h":
                        rtn = flowKgh / 1000;
                        break;
                    case "t/d":
                        rtn = 24 * flowKgh / 1000;
                        break;
                }
                return rtn;
            }


            /// <summary>
            /// convertFlowRateFromKgs
            /// </summary>
            /// <param name="flowKgs"></param>
            /// <param name="flowUM"></param>
            /// <param name="inletDensityKgM3"></param>
            /// <returns></returns>
            public double convertFlowRateFromKgs(double flowKgs, string flowUM, double inletDensityKgM3)
            {
                // Each volume factor is the matching convertFlowRateFromKgh expression evaluated
                // at 3600 kg/h. For example, 35.3147 × 3600 = 127132.92 for ft3/hr and 264.172 ×
                // 3600 / 60 = 15850.32 for gpm. The label set equals convertFlowRateToKgs and each
                // case undoes it exactly. An unknown label yields 0, including the per-hour
                // spellings "cm3/hr", "liter/hr", "kg/hr" and "lb/hr", which only the kg/h methods
                // list.
                double rtn = 0;
                switch (flowUM)
                {
                    case "m3/s":
                        rtn = flowKgs / inletDensityKgM3;
                        break;
                    case "m3/h":
                    case "m3/hr":
                        // 1 kg/s at 1000 kg/m3 is 0.001 m3/s, which times 3600 gives 3.6 m3/h.
                        rtn = 3600.0000 * flowKgs / inletDensityKgM3;
                        break;
                    case "cm3/h":
                        rtn = 3600.0000 * flowKgs * 1000000 / inletDensityKgM3;
                        break;
                    case "m3/min":
                        rtn = 60 * flowKgs / inletDensityKgM3;
                        break;
                    case "L/s":
                    case "l/s":
                        rtn = 1000 * flowKgs / inletDensityKgM3;
                        break;
                    case "L/min":
                    case "l/min":
                    case "l/m":
                        // 60 s/min times 1000 L/m3: 1 kg/s at 1000 kg/m3 gives 60 L/min.
                        rtn = 60000 * flowKgs / inletDensityKgM3;
                        break;
                    case "L/h":
                    case "l/h":
                    case "l/hr":
                        rtn = 3600000.0000 * flowKgs / inletDensityKgM3;
                        break;
                    case "ft3/min":
                    case "scfm":
                        // 35.3147 × 60 = 2118.882 ft3 per minute for each m3/s; "scfm" shares it
                        // with no temperature or pressure term.
                        rtn = 2118.882 * flowKgs / inletDensityKgM3;
                        break;
                    case "ft3/hr":
                    case "scfh":
                        rtn = 127132.9200 * flowKgs / inletDensityKgM3;
                        break;
                    case "MM scfd":
                    case "MMscfd":
                        // 3051190.08 equals 847.5528 × 3600, the per-hour MMscfd factor scaled to
                        // per-second input.
                        rtn = 3051190.0800 * flowKgs / (inletDensityKgM3 * 1000000);
                        break;
                    case "scfd":
                        // The ft3/hr figure times 24: 1 kg/s at 1000 kg/m3 gives 127.13 × 24 ≈
                        // 3051.19 scfd.
                        rtn = 127132.9200 * flowKgs * 24 / inletDensityKgM3;
                        break;
                    case "gpm":
                        rtn = 15850.3200 * flowKgs / inletDensityKgM3;
                        break;
                    case "kg/s":
                        rtn = flowKgs;
                        break;
                    case "kg/h":
                        rtn = flowKgs * 3600;
                        break;
                    case "lb/h":
                    case "lbs/h":
                        // 1 kg/s is 3600 kg/h, which is 7936.632 lb/h.
                        rtn = flowKgs * 2.20462 * 3600;
                        break;
                    case "t/h":
                        rtn = 3600 * flowKgs / 1000;
                        break;
                    case "t/d":
                        // 86400 s per day: 1 kg/s gives 86.4 t/d.
                        rtn = 86400 * flowKgs / 1000;
                        break;
                    case "bbl/h":
                        // 951019.2 equals 264.172 × 3600 gallons per hour for each m3/s, and
                        // dividing by 42 gives barrels.
                        rtn = 951019.2 * flowKgs / (inletDensityKgM3 * 42);
                        break;
                    case "bbl/d":
                        // 22824460.8 equals 951019.2 × 24, gallons per day for each m3/s.
                        rtn = 22824460.8 * flowKgs / (inletDensityKgM3 * 42);
                        break;
                    case "bbl/d(uk)":
                        rtn = 22824460.8 * flowKgs / (inletDensityKgM3 * 43.2342);
                        break;
                }
                return rtn;
            }


            /// <summary>
            /// convertFlowRateToKgs
            /// </summary>
            /// <param name="flowIn"></param>
            /// <param name="flowUM"></param>
            /// <param name="inletDensityKgM3"></param>
            /// <returns></returns>
            public double convertFlowRateToKgs(double flowIn, string flowUM, double inletDensityKgM3)
            {
                // Each case divides by the factor convertFlowRateFromKgs multiplies by, so both
                // methods share one label set and undo each other exactly. An unknown label yields
                // 0, and a density of 0 gives 0 for every volume label.
                double rtn = 0;
                switch (flowUM)
                {
                    case "m3/s":
                        rtn = inletDensityKgM3 * flowIn;
                        break;
                    case "m3/h":
                    case "m3/hr":
                        // 3.6 m3/h at 1000 kg/m3 gives 1 kg/s.
                        rtn = inletDensityKgM3 * flowIn / 3600;
                        break;
                    case "cm3/h":
                        rtn = inletDensityKgM3 * flowIn / 1000000 / 3600;
                        break;
                    case "m3/min":
                        rtn = inletDensityKgM3 * flowIn / 60;
                        break;
                    case "L/s":
                    case "l/s":
                        rtn = inletDensityKgM3 * flowIn / 1000;
                        break;
                    case "L/min":
                    case "l/min":
                    case "l/m":
                        rtn = (inletDensityKgM3 * flowIn) / 60000;
                        break;
                    case "L/h":
                    case "l/h":
                    case "l/hr":
                        rtn = (inletDensityKgM3 * flowIn) / 3600000.0000;
                        break;
                    case "ft3/min":
                    case "scfm":
                        rtn = inletDensityKgM3 * flowIn / 2118.882;
                        break;
                    case "ft3/hr":
                    case "scfh":
                        rtn = inletDensityKgM3 * flowIn / 127132.9200;
                        break;
                    case "MM scfd":
                    case "MMscfd":
                        // Math.Pow(10, 6) is exactly 1,000,000, so 1 MMscfd at density 1 gives 1e6
                        // / 3051190.08 ≈ 0.3277 kg/s.
                        rtn = (inletDensityKgM3 * flowIn * Math.Pow(10, 6)) / 3051190.0800;
                        break;
                    case "scfd":
                        // Divides by the ft3/hr factor and then by 24, undoing the × 24 in
                        // convertFlowRateFromKgs.
                        rtn = inletDensityKgM3 * flowIn / 127132.9200 / 24;
                        break;
                    case "gpm":
                        rtn = inletDensityKgM3 * flowIn / 15850.3200;
                        break;
                    case "kg/s":
                        rtn = flowIn;
                        break;
                    case "kg/h":
                        rtn = flowIn / 3600;
                        break;
                    case "lb/h":
                    case "lbs/h":
                        // 7936.632 lb/h gives back 1 kg/s.
                        rtn = flowIn / 2.20462 / 3600;
                        break;
                    case "t/h":
                        rtn = flowIn * 1000 / 3600;
                        break;
                    case "t/d":
                        rtn = flowIn * 1000 / 86400;
                        break;
                    case "bbl/h":
                        rtn = (inletDensityKgM3 * flowIn * 42) / 951019.2;
                        break;
                    case "bbl/d":
                        rtn = (inletDensityKgM3 * flowIn * 42) / 22824460.8;
                        break;
                    case "bbl/d(uk)":
                        rtn = (inletDensityKgM3 * flowIn * 43.2342) / 22824460.8;
                        break;
                }
                return rtn;
            }


            /// <summary>
            /// convert from m to other length 
            /// </summary>
            /// <param name="lengthM"></param>
            /// <param name="lengthUM"></param>
            /// <returns></returns>
            public double convertLengthFromM(double lengthM, string lengthUM)
            {
                // Labels are case-sensitive and limited to mm, m, cm, ft and in; anything else,
                // such as "M", yields 0. Feet and inches go through millimetres: 1 m gives 1000 /
                // 304.8 ≈ 3.28084 ft and 1000 / 25.4 ≈ 39.3701 in.
                double rtn = 0;
                switch (lengthUM)
                {
                    case "mm":
                        rtn = lengthM * 1000;
                        break;
                    case "m":
                        rtn = lengthM;
                        break;
                    case "cm":
                        rtn = lengthM * 100;
                        break;
                    case "ft":
                        rtn = lengthM * 1000 / 304.8;
                        break;
                    case "in":
                        rtn = lengthM * 1000 / 25.4;
                        break;
                }
                return rtn;
            }

            /// <summary>
            /// convert from mm to other length
            /// </summary>
            /// <param name="lengthMM"></param>
            /// <param name="lengthUM"></param>
            /// <returns></returns>
            public double convertLengthFromMM(double lengthMM, string lengthUM)
            {
                // Same labels as convertLengthFromM, with an unknown label giving 0: 304.8 mm
                // gives 1 ft, and 25.4 mm gives 1 in.
                double rtn = 0;
                switch (lengthUM)
                {
                    case "mm":
                        rtn = lengthMM;
                        break;
                    case "m":
                        rtn = lengthMM / 1000;
                        break;
                    case "cm":
                        rtn = lengthMM / 10;
                        break;
                    case "ft":
                        rtn = lengthMM / 304.8;
                        break;
                    case "in":
                        rtn = lengthMM / 25.4;
                        break;
                }
                return rtn;
            }

            /// <summary>
            /// convert to meter
            /// </summary>
            /// <param name="lengthIn"></param>
            /// <param name="lengthUM"></param>
            /// <returns></returns>
            public double convertLengthToM(double lengthIn, string lengthUM)
            {
                // Inverse of convertLengthFromM for the same five labels: 1 ft gives 304.8 / 1000
                // = 0.3048 m, and 1 in gives 0.0254 m.
                double rtn = 0;
                switch (lengthUM)
                {
                    case "mm":
                        rtn = lengthIn / 1000;
                        break;
                    case "m":
                        rtn = lengthIn;
                        break;
                    case "cm":
                        rtn = lengthIn / 100;
                        break;
                    case "ft":
                        rtn = (304.8 * lengthIn) / 1000;
                        break;
                    case "in":
                        rtn = (25.4 * lengthIn) / 1000;
                        break;
                }
                return rtn;
            }

            /// <summary>
            /// convertLengthToMM
            /// </summary>
            /// <param name="lengthIn"></param>
            /// <param name="str_LengthUM"></param>
            /// <returns></returns>
            public double convertLengthToMM(double lengthIn, string str_LengthUM)
            {
                // Feet use 12 × 25.4 = 304.8 mm, the same figure as the other metre and millimetre
                // methods, so these four methods agree exactly with one another. An unknown label
                // yields 0.
                double rtn = 0;
                switch (str_LengthUM)
                {
                    case "mm":
                        rtn = lengthIn;
                        break;
                    case "m":
                        rtn = lengthIn * 1000;
                        break;
                    case "cm":
                        rtn = lengthIn * 10;
                        break;
                    case "ft":
                        rtn = lengthIn * 12 * 25.4;
                        break;
                    case "in":
                        rtn = lengthIn * 25.4;
                        break;
                }
                return rtn;
            }


            /// <summary>
            /// convertFlowRateToKgh
            /// </summary>
            /// <param name="flowIn"></param>
            /// <param name="flowUM"></param>
            /// <param name="inletDensityKgM3"></param>
            /// <returns></returns>
            public double convertFlowRateToKgh(double flowIn, string flowUM, double inletDensityKgM3)
            {
                // Exact inverse of convertFlowRateFromKgh over the same labels. Volume labels
                // multiply by inletDensityKgM3, mass labels ignore it, and an unknown label yields
                // 0. Example: 3.6 m3/h at 1000 kg/m3 gives 3600 kg/h.
                double rtn = 0;
                switch (flowUM)
                {
                    case "m3/s":
                        rtn = inletDensityKgM3 * flowIn * 3600;
                        break;
                    case "m3/h":
                    case "m3/hr":
                        rtn = inletDensityKgM3 * flowIn;
                        break;
                    case "cm3/h":
                    case "cm3/hr":
                        rtn = inletDensityKgM3 * flowIn / 1000000;
                        break;
                    case "cm3/s":
                        // Divide by 1,000,000 to reach m3, then multiply by 3600 for per hour:
                        // 1000 cm3/s at 1000 kg/m3 gives 3600 kg/h.
                        rtn = inletDensityKgM3 * flowIn / 1000000 * 3600;
                        break;
                    case "m3/min":
                        rtn = inletDensityKgM3 * flowIn * 60;
                        break;
                    case "L/s":
                    case "l/s":
                        rtn = (inletDensityKgM3 * flowIn * 3600) / 1000;
                        break;
                    case "L/min":
                    case "l/min":
                    case "l/m":
                        rtn = (inletDensityKgM3 * flowIn * 60) / 1000;
                        break;
                    case "L/h":
                    case "l/h":
                    case "l/hr":
                    case "liter/hr":
                        rtn = (inletDensityKgM3 * flowIn) / 1000;
                        break;
                    case "ft3/min":
                    case "scfm":
                        // 1 ft3/min at 1000 kg/m3: 60 / 35.3147 ≈ 1.699 m3/h, or about 1699 kg/h.
                        rtn = inletDensityKgM3 * flowIn * 60 / 35.3147;
                        break;
                    case "ft3/hr":
                    case "ft³/hr":
                    case "scfh":
                        rtn = inletDensityKgM3 * flowIn / 35.3147;
                        break;
                    case "MM scfd":
                    case "MMscfd":
                        // 847.5528 is 35.3147 × 24, so 1 MMscfd at density 1 gives 1e6 / 847.5528
                        // ≈ 1179.87 kg/h.
                        rtn = (inletDensityKgM3 * flowIn * Math.Pow(10, 6)) / 847.5528;
                        break;
                    case "scfd":
                        // Divides by 24 and then by 35.3147, the reverse of the × 24 used for scfd
                        // in convertFlowRateFromKgh.
                        rtn = inletDensityKgM3 * flowIn / 24 / 35.3147;
                        break;
                    case "gpm":
                        rtn = inletDensityKgM3 * flowIn * 60 / 264.1720;
                        break;
                    case "kg/s":
                        rtn = flowIn * 3600;
                        break;
                    case "kg/h":
                    case "kg/hr":
                        rtn = flowIn;
                        break;
                    case "lb/h":
                    case "lbs/h":
                    case "lb/hr":
                        rtn = flowIn / 2.20462;
                        break;
                    case "t/h":
                        rtn = flowIn * 1000;
                        break;
                    case "t/d":
                        // 24 t/d gives 1000 kg/h.
                        rtn = flowIn * 1000 / 24;
                        break;
                    case "bbl/h":
                        rtn = (inletDensityKgM3 * flowIn * 42) / 264.1720;
                        break;
                    case "bbl/d":
                        // 6340.128 is 264.172 × 24 gallons per day for each m3/h, so 543.44 bbl/d
                        // at 1000 kg/m3 gives about 3600 kg/h.
                        rtn = (inletDensityKgM3 * flowIn * 42) / 6340.1280;
                        break;
                    case "bbl/d(uk)":
                        rtn = (inletDensityKgM3 * flowIn * 43.2342) / 6340.1280;
                        break;
                }
                return rtn;
            }
            /// <summary>
            /// convertPressureFromPaA
            /// </summary>
            /// <param name="pressurePaA"></param>
            /// <param name="pressureInputUM"></param>
            /// <returns></returns>
            public double convertPressureFromPaA(double pressurePaA, string pressureInputUM)
            {
                // Gauge labels subtract 101325 Pa before scaling, while absolute labels only
                // scale. "Atm" matches with a capital A only. There is no default, so an unknown
                // label, including "Pa", yields 0. This method uses the same labels as
                // convertPressureToPaA and multiplies by the factors that one divides by.
                double rtn = 0;
                switch (pressureInputUM)
                {
                    case "Atm":
                        // 101325 Pa a gives 1 Atm.
                        rtn = pressurePaA / 101325;
                        break;
                    case "psi g":
                    case "psig":
                        // 201325 Pa a is 100000 Pa above 101325, which gives 14.5038 psig; 101325
                        // Pa a gives 0 in every gauge unit.
                        rtn = (pressurePaA - 101325) * 0.000145038;
                        break;
                    case "kgf/cm2 g":
                        rtn = (pressurePaA - 101325) * 0.0000101972;
                        break;
                    case "kPa g":
                        rtn = (pressurePaA - 101325) * 0.001;
                        break;
                    case "MPa g":
                        rtn = (pressurePaA - 101325) * 0.000001;
                        break;
                    case "bar g":
                        // 201325 Pa a gives 1 bar g.
                        rtn = (pressurePaA - 101325) * 0.00001;
                        break;
                    case "mmH2O g":
                        rtn = (pressurePaA - 101325) * 0.101972;
                        break;
                    case "mH2O g":
                        rtn = (pressurePaA - 101325) * 0.000101972;
                        break;
                    case "cmH2O g":
                        rtn = (pressurePaA - 101325) * 0.0101972;
                        break;
                    case "inH2O g":
                        rtn = (pressurePaA - 101325) * 0.00401463;
                        break;
                    case "mmHg g":
                        rtn = (pressurePaA - 101325) * 0.00750062;
                        break;
                    case "cmHg g":
                        rtn = (pressurePaA - 101325) * 0.000750062;
                        break;
                    case "inHg g":
                        rtn = (pressurePaA - 101325) * 0.0002953;
                        break;
                    case "psi a":
                        // Absolute scaling only: 101325 Pa a gives about 14.696 psi a.
                        rtn = pressurePaA * 0.000145038;
                        break;
                    case "kgf/cm2 a":
                        rtn = pressurePaA * 0.0000101972;
                        break;
                    case "kPa a":
                        rtn = pressurePaA * 0.001;
                        break;
                    case "MPa a":
                        rtn = pressurePaA * 0.000001;
                        break;
                    case "bar a":
                        rtn = pressurePaA * 0.00001;
                        break;
                    case "mmH2O a":
                        rtn = pressurePaA * 0.101972;
                        break;
                    case "mH2O a":
                        rtn = pressurePaA * 0.000101972;
                        break;
                    case "cmH2O a":
                        rtn = pressurePaA * 0.0101972;
                        break;
                    case "inH2O a":
                        rtn = pressurePaA * 0.00401463;
                        break;
                    case "mmHg a":
                        rtn = pressurePaA * 0.00750062;
                        break;
                    case "cmHg a":
                        rtn = pressurePaA * 0.000750062;
                        break;
                    case "inHg a":
                        rtn = pressurePaA * 0.0002953;
                        break;
                }
                return rtn;
            }

            /// <summary>
            /// convertPressureToPaA
            /// </summary>
            /// <param name="pressureInput"></param>
            /// <param name="pressureInputUM"></param>
            /// <returns></returns>
            public double convertPressureToPaA(double pressureInput, string pressureInputUM)
            {
                // Gauge labels divide by the factor and add 101325 Pa, while absolute labels only
                // divide. An unknown label yields 0. Example: 0 psig gives 101325 Pa a.
                double rtn = 0;
                switch (pressureInputUM)
                {
                    case "Atm":
                        rtn = pressureInput * 101325;
                        break;
                    case "psi g":
                    case "psig":
                        rtn = (pressureInput / 0.000145038) + 101325;
                        break;
                    case "kgf/cm2 g":
                        rtn = (pressureInput / 0.0000101972) + 101325;
                        break;
                    case "kPa g":
                        rtn = (pressureInput / 0.001) + 101325;
                        break;
                    case "MPa g":
                        rtn = (pressureInput / 0.000001) + 101325;
                        break;
                    case "bar g":
                        // 1 bar g is 100000 Pa, plus 101325, giving 201325 Pa a.
                        rtn = (pressureInput / 0.00001) + 101325;
                        break;
                    case "mmH2O g":
                        rtn = (pressureInput / 0.101972) + 101325;
                        break;
                    case "mH2O g":
                        rtn = (pressureInput / 0.000101972) + 101325;
                        break;
                    case "cmH2O g":
                        rtn = (pressureInput / 0.0101972) + 101325;
                        break;
                    case "inH2O g":
                        rtn = (pressureInput / 0.00401463) + 101325;
                        break;
                    case "mmHg g":
                        rtn = (pressureInput / 0.00750062) + 101325;
                        break;
                    case "cmHg g":
                        rtn = (pressureInput / 0.000750062) + 101325;
                        break;
                    case "inHg g":
                        rtn = (pressureInput / 0.0002953) + 101325;
                        break;
                    case "psi a":
                        // 14.5038 psi a gives 100000 Pa a.
                        rtn = pressureInput / 0.000145038;
                        break;
                    case "kgf/cm2 a":
                        rtn = pressureInput / 0.0000101972;
                        break;
                    case "kPa a":
                        rtn = pressureInput / 0.001;
                        break;
                    case "MPa a":
                        rtn = pressureInput / 0.000001;
                        break;
                    case "bar a":
                        rtn = pressureInput / 0.00001;
                        break;
                    case "mmH2O a":
                        rtn = (pressureInput / 0.101972);
                        break;
                    case "mH2O a":
                        rtn = pressureInput / 0.000101972;
                        break;
                    case "cmH2O a":
                        rtn = pressureInput / 0.0101972;
                        break;
                    case "inH2O a":
                        rtn = pressureInput / 0.00401463;
                        break;
                    case "mmHg a":
                        rtn = pressureInput / 0.00750062;
                        break;
                    case "cmHg a":
                        rtn = pressureInput / 0.000750062;
                        break;
                    case "inHg a":
                        rtn = pressureInput / 0.0002953;
                        break;
                }
                return rtn;
            }

            /// <summary>
            /// convertPressureToBarA
            /// </summary>
            /// <param name="pressureInput"></param>
            /// <param name="pressureInputUM"></param>
            /// <returns></returns>
            public double convertPressureToBarA_Actuator(double pressureInput, string pressureInputUM)
            {
                // No atmospheric offset is applied, so a gauge label and its absolute twin return
                // the same number: 14.50377 "psig" and 14.50377 "psia" both give 1. The default
                // returns the input unchanged, which covers "bar a" and any unlisted label.
                // "kPa[g]", "kPa[a]" and "psia" are read here; convertPressureFromBarA_Actuator
                // has no case for them and returns its input.
                double rtn = 0;
                switch (pressureInputUM)
                {
                    case "Atm":
                        // 1 Atm gives 1.01325 bar.
                        rtn = pressureInput * 1.01325;
                        break;
                    case "psi g":
                    case "psig":
                        // 14.50377 psi per bar: 29.00754 psig gives 2.
                        rtn = (pressureInput / 14.50377);
                        break;
                    case "kgf/cm2 g":
                        rtn = pressureInput / 1.01972;
                        break;
                    case "kPa g":
                    case "kPa[g]":
                        // 100 kPa per bar: 250 "kPa g" or "kPa[g]" gives 2.5.
                        rtn = pressureInput / 100;
                        break;
                    case "MPa g":
                        // Dividing by 0.1 multiplies by 10: 0.5 MPa gives 5 bar.
                        rtn = pressureInput / 0.1;
                        break;
                    case "bar g":
                        rtn = pressureInput;
                        break;
                    case "mmH2O g":
                        rtn = (pressureInput / 10197.2);
                        break;
                    case "mH2O g":
                        rtn = (pressureInput / 10.1972);
                        break;
                    case "cmH2O g":
                        rtn = (pressureInput / 1019.72);
                        break;
                    case "inH2O g":
                        rtn = (pressureInput / 401.463);
                        break;
                    case "mmHg g":
                        rtn = (pressureInput / 750.062);
                        break;
                    case "cmHg g":
                        rtn = pressureInput / 75.0062;
                        break;
                    case "inHg g":
                        rtn = (pressureInput / 29.53);
                        break;
                    case "psi a":
                    case "psia":
                        rtn = pressureInput / 14.50377;
                        break;
                    case "kgf/cm2 a":
                        rtn = pressureInput / 1.01972;
                        break;
                    case "kPa a":
                    case "kPa[a]":
                        rtn = pressureInput / 100;
                        break;
                    case "MPa a":
                        rtn = pressureInput / 0.1;
                        break;
                    case "mmH2O a":
                        rtn = (pressureInput / 10197.2);
                        break;
                    case "mH2O a":
                        rtn = (pressureInput / 10.1972);
                        break;
                    case "cmH2O a":
                        rtn = (pressureInput / 1019.72);
                        break;
                    case "inH2O a":
                        rtn = (pressureInput / 401.463);
                        break;
                    case "mmHg a":
                        rtn = (pressureInput / 750.062);
                        break;
                    case "cmHg a":
                        rtn = pressureInput / 75.0062;
                        break;
                    case "inHg a":
                        rtn = (pressureInput / 29.53);
                        break;
                    default:
                        rtn = pressureInput;
                        break;
                }
                return rtn;
            }

        /// <summary>
        /// convertPressureFromBarA
        /// </summary>
        /// <param name="pressureBarA"></param>
        /// <param name="pressureInputUM"></param>
        /// <returns></returns>
            public double convertPressureFromBarA_Actuator(double pressureBarA, string pressureInputUM)
            {
                // Multiplies by the same factors convertPressureToBarA_Actuator divides by, again
                // with no gauge offset. For every label both methods list, a value converted there
                // and back returns unchanged. The default returns the bar value as given.
                double rtn = 0;
                switch (pressureInputUM)
                {
                    case "Atm":
                        rtn = pressureBarA / 1.01325;
                        break;
                    case "psi g":
                    case "psig":
                        // 2 bar gives 29.00754 for both "psig" and "psi a".
                        rtn = pressureBarA * 14.50377;
                        break;
                    case "kgf/cm2 g":
                        rtn = pressureBarA * 1.01972;
                        break;
                    case "kPa g":
                        rtn = pressureBarA * 100;
                        break;
                    case "MPa g":
                        // Multiplying by 0.1: 5 bar gives 0.5 MPa.
                        rtn = pressureBarA * 0.1;
                        break;
                    case "bar g":
                        rtn = pressureBarA;
                        break;
                    case "mmH2O g":
                        rtn = pressureBarA * 10197.2;
                        break;
                    case "mH2O g":
                        rtn = pressureBarA * 10.1972;
                        break;
                    case "cmH2O g":
                        rtn = pressureBarA * 1019.72;
                        break;
                    case "inH2O g":
                        rtn = pressureBarA * 401.463;
                        break;
                    case "mmHg g":
                        rtn = pressureBarA * 750.062;
                        break;
                    case "cmHg g":
                        rtn = pressureBarA * 75.0062;
                        break;
                    case "inHg g":
                        rtn = pressureBarA * 29.53;
                        break;
                    case "psi a":
                        rtn = pressureBarA * 14.50377;
                        break;
                    case "kgf/cm2 a":
                        rtn = pressureBarA * 1.01972;
                        break;
                    case "kPa a":
                        rtn = pressureBarA * 100;
                        break;
                    case "MPa a":
                        rtn = pressureBarA * 0.1;
                        break;
                    case "mmH2O a":
                        rtn = pressureBarA * 10197.2;
                        break;
                    case "mH2O a":
                        rtn = pressureBarA * 10.1972;
                        break;
                    case "cmH2O a":
                        rtn = pressureBarA * 1019.72;
                        break;
                    case "inH2O a":
                        rtn = pressureBarA * 401.463;
                        break;
                    case "mmHg a":
                        rtn = pressureBarA * 750.062;
                        break;
                    case "cmHg a":
                        rtn = pressureBarA * 75.0062;
                        break;
                    case "inHg a":
                        rtn = pressureBarA * 29.53;
                        break;
                    default:
                        rtn = pressureBarA;
                        break;
                }
                return rtn;
            }

            /// <summary>
            /// convertVelocityFromMetric
            /// </summary>
            /// <param name="velocityMPS"></param>
            /// <param name="velocityUM"></param>
            /// <returns></returns>
            public double convertVelocityFromMetric(double velocityMPS, string velocityUM)
            {
                // Only "m/s" and "ft/s" are recognised; anything else yields 0. Example: 1 m/s
                // gives 3.28084 ft/s.
                double rtn = 0;
                switch (velocityUM)
                {
                    case "m/s":
                        rtn = velocityMPS;
                        break;
                    case "ft/s":
                        rtn = velocityMPS * 3.28084;
                        break;
                }
                return rtn;
            }


            /// <summary>
            /// convertVelocityToMetric
            /// </summary>
            /// <param name="velocityIN"></param>
            /// <param name="velocityUM"></param>
            /// <returns></returns>
            public double convertVelocityToMetric(double velocityIN, string velocityUM)
            {
                // Inverse of convertVelocityFromMetric: 3.28084 ft/s gives 1 m/s, and an unknown
                // label yields 0.
                double rtn = 0;
                switch (velocityUM)
                {
                    case "m/s":
                        rtn = velocityIN;
                        break;
                    case "ft/s":
                        rtn = velocityIN / 3.28084;
                        break;
                }
                return rtn;
            }

            /// <summary>
            /// convertEnthalpyFromMetric
            /// </summary>
            /// <param name="enthalpyMetric"></param>
            /// <param name="enthalpyUM"></param>
            /// <returns></returns>
            public double convertEnthalpyFromMetric(double enthalpyMetric, string enthalpyUM)
            {
                // Only "kJ/kg" and "BTU/lb" are recognised; anything else yields 0. Example: 100
                // kJ/kg gives about 42.99 BTU/lb.
                double rtn = 0;
                switch (enthalpyUM)
                {
                    case "kJ/kg":
                        rtn = enthalpyMetric;
                        break;
                    case "BTU/lb":
                        rtn = 0.429923 * enthalpyMetric;
                        break;
                }
                return rtn;
            }


            /// <summary>
            /// convertPressureFromBarA
            /// </summary>
            /// <param name="pressureBarA"></param>
            /// <param name="pressureInputUM"></param>
            /// <returns></returns>
            public double convertPressureFromBarA(double pressureBarA, string pressureInputUM)
            {
                // Gauge labels subtract 1.01325 bar before scaling, while absolute labels only
                // scale. The default returns the bar a value as given, which covers "bar a" and
                // any unlisted label. This method shares its labels with convertPressureToBarA,
                // and each case undoes the other exactly. "Atm" and "atm" are both accepted.
                double rtn = 0;
                switch (pressureInputUM)
                {
                    case "pa uber":
                    case "pa g":
                        // Pascal gauge: 2.01325 bar a is 1 bar g, and dividing by 0.00001 gives
                        // 100000 Pa g.
                        rtn = (pressureBarA - 1.01325) / 0.00001;
                        break;
                    case "pa abs":
                    case "pa a":
                        // 1 bar a gives 100000 Pa a.
                        rtn = pressureBarA * 100000;
                        break;
                    case "Atm":
                    case "atm":
                        rtn = pressureBarA / 1.01325;
                        break;
                    case "psi g":
                    case "psig":
                        // 2.01325 bar a gives 14.50377 psig; 1.01325 bar a gives 0 in every gauge
                        // unit.
                        rtn = (pressureBarA - 1.01325) * 14.50377;
                        break;
                    case "kgf/cm2 g":
                        rtn = (pressureBarA - 1.01325) * 1.01972;
                        break;
                    case "kPa g":
                        rtn = (pressureBarA - 1.01325) * 100;
                        break;
                    case "MPa g":
                        rtn = (pressureBarA - 1.01325) * 0.1;
                        break;
                    case "bar g":
                    case "bar uber":
                        // "bar g" and "bar uber" share this case: 3 bar a gives 1.98675 bar g.
                        rtn = (pressureBarA - 1.01325);
                        break;
                    case "mmH2O g":
                        rtn = (pressureBarA - 1.01325) * 10197.2;
                        break;
                    case "mH2O g":
                        rtn = (pressureBarA - 1.01325) * 10.1972;
                        break;
                    case "cmH2O g":
                        rtn = (pressureBarA - 1.01325) * 1019.72;
                        break;
                    case "inH2O g":
                        rtn = (pressureBarA - 1.01325) * 401.463;
                        break;
                    case "mmHg g":
                        rtn = (pressureBarA - 1.01325) * 750.062;
                        break;
                    case "cmHg g":
                        rtn = (pressureBarA - 1.01325) * 75.0062;
                        break;
                    case "inHg g":
                        rtn = (pressureBarA - 1.01325) * 29.53;
                        break;
                    case "psi a":
                    case "psia":
                        // "psi a" and "psia" share this case: 1 bar a gives 14.50377.
                        rtn = pressureBarA * 14.50377;
                        break;
                    case "kgf/cm2 a":
                        rtn = pressureBarA * 1.01972;
                        break;
                    case "kPa a":
                        rtn = pressureBarA * 100;
                        break;
                    case "MPa a":
                        rtn = pressureBarA * 0.1;
                        break;
                    case "mmH2O a":
                        rtn = pressureBarA * 10197.2;
                        break;
                    case "mH2O a":
                        rtn = pressureBarA * 10.1972;
                        break;
                    case "cmH2O a":
                        rtn = pressureBarA * 1019.72;
                        break;
                    case "inH2O a":
                        rtn = pressureBarA * 401.463;
                        break;
                    case "mmHg a":
                        rtn = pressureBarA * 750.062;
                        break;
                    case "cmHg a":
                        rtn = pressureBarA * 75.0062;
                        break;
                    case "inHg a":
                        rtn = pressureBarA * 29.53;
                        break;
                    default:
                        rtn = pressureBarA;
                        break;
                }
                return rtn;
            }


            /// <summary>
            /// convertPressureToBarA
            /// </summary>
            /// <param name="pressureInput"></param>
            /// <param name="pressureInputUM"></param>
            /// <returns></returns>
            public double convertPressureToBarA(double pressureInput, string pressureInputUM)
            {
                // Gauge labels divide by the factor and add 1.01325 bar, while absolute labels
                // only divide. The default returns the input unchanged. Example: 0 psig gives
                // 1.01325 bar a, and 1 bar g gives 2.01325 bar a.
                double rtn = 0;
                switch (pressureInputUM)
                {
                    case "pa uber":
                    case "pa g":
                        // Pa gauge: 100000 / 100000 + 1.01325 gives 2.01325 bar a.
                        rtn = pressureInput / 100000 + 1.01325;
                        break;
                    case "pa abs":
                    case "pa a":
                        rtn = pressureInput / 100000;
                        break;
                    case "Atm":
                    case "atm":
                        rtn = pressureInput * 1.01325;
                        break;
                    case "psi g":
                    case "psig":
                        rtn = (pressureInput / 14.50377) + 1.01325;
                        break;
                    case "kgf/cm2 g":
                        rtn = (pressureInput / 1.01972) + 1.01325;
                        break;
                    case "kPa g":
                        // 100 kPa g is 1 bar, plus 1.01325, giving 2.01325 bar a.
                        rtn = (pressureInput / 100) + 1.01325;
                        break;
                    case "MPa g":
                        rtn = (pressureInput / 0.1) + 1.01325;
                        break;
                    case "bar g":
                    case "bar uber":
                        rtn = (pressureInput) + 1.01325;
                        break;
                    case "mmH2O g":
                        rtn = (pressureInput / 10197.2) + 1.01325;
                        break;
                    case "mH2O g":
                        rtn = (pressureInput / 10.1972) + 1.01325;
                        break;
                    case "cmH2O g":
                        rtn = (pressureInput / 1019.72) + 1.01325;
                        break;
                    case "inH2O g":
                        rtn = (pressureInput / 401.463) + 1.01325;
                        break;
                    case "mmHg g":
                        rtn = (pressureInput / 750.062) + 1.01325;
                        break;
                    case "cmHg g":
                        rtn = pressureInput / 75.0062 + 1.01325;
                        break;
                    case "inHg g":
                        rtn = (pressureInput / 29.53) + 1.01325;
                        break;
                    case "psi a":
                    case "psia":
                        // 14.50377 psia gives 1 bar a with no offset.
                        rtn = pressureInput / 14.50377;
                        break;
                    case "kgf/cm2 a":
                        rtn = pressureInput / 1.01972;
                        break;
                    case "kPa a":
                        rtn = pressureInput / 100;
                        break;
                    case "MPa a":
                        rtn = pressureInput / 0.1;
                        break;
                    case "mmH2O a":
                        rtn = (pressureInput / 10197.2);
                        break;
                    case "mH2O a":
                        rtn = (pressureInput / 10.1972);
                        break;
                    case "cmH2O a":
                        rtn = (pressureInput / 1019.72);
                        break;
                    case "inH2O a":
                        rtn = (pressureInput / 401.463);
                        break;
                    case "mmHg a":
                        rtn = (pressureInput / 750.062);
                        break;
                    case "cmHg a":
                        rtn = pressureInput / 75.0062;
                        break;
                    case "inHg a":
                        rtn = (pressureInput / 29.53);
                        break;
                    default:
                        rtn = pressureInput;
                        break;
                }
                return rtn;
            }

            /// <summary>
            /// convertSpecVolFromMetric
            /// </summary>
            /// <param name="specVolMetric"></param>
            /// <param name="specVolUM"></param>
            /// <returns></returns>
            public double convertSpecVolFromMetric(double specVolMetric, string specVolUM)
            {
                // Only "m3/kg" and "ft3/lb" are recognised; anything else yields 0. Example: 1
                // m3/kg gives 16.0185 ft3/lb.
                double rtn = 0;
                switch (specVolUM)
                {
                    case "m3/kg":
                        rtn = specVolMetric;
                        break;
                    case "ft3/lb":
                        rtn = 16.0185 * specVolMetric;
                        break;
                }
                return rtn;
            }

            /// <summary>
            /// convertSpecVolToMetric
            /// </summary>
            /// <param name="specVolMetric"></param>
            /// <param name="specVolUM"></param>
            /// <returns></returns>
            public double convertSpecVolToMetric(double specVolMetric, string specVolUM)
            {
                // Despite its name, specVolMetric holds the value in specVolUM here, and the
                // result is in m3/kg: 16.0185 ft3/lb gives 1. An unknown label yields 0.
                double rtn = 0;
                switch (specVolUM)
                {
                    case "m3/kg":
                        rtn = specVolMetric;
                        break;
                    case "ft3/lb":
                        rtn = specVolMetric / 16.0185;
                        break;
                }
                return rtn;
            }

        /// <summary>
        /// convertTemperatureFromDegK
        /// </summary>
        /// <param name="degK"></param>
        /// <param name="degInputUM"></param>
        /// <returns></returns>
            public double convertTemperatureFromDegK(double degK, string degInputUM)
            {
                // ToLower lets "Deg C" and "°C" match the lower-case labels. The default returns
                // the kelvin value, so "k" or any unlisted label passes through. A null label
                // throws from ToLower.
                double rtn = 0;
                switch (degInputUM.ToLower())
                {
                    case "deg c":
                    case "°c":
                        // Subtracts 273: 373 K gives 100 deg C.
                        rtn = degK - 273;
                        break;
                    case "deg f":
                    case "°f":
                        // 1.8 × (373 − 273) + 32 gives 212 deg F.
                        rtn = 1.8 * (degK - 273) + 32;
                        break;
                    case "deg r":
                    case "°r":
                        // Rankine is 1.8 times kelvin: 300 K gives 540 deg R.
                        rtn = 1.8 * degK;
                        break;
                    default:
                        rtn = degK;
                        break;
                }
                return rtn;
            }

            /// <summary>
            /// convertTemperatureToDegK
            /// </summary>
            /// <param name="degInput"></param>
            /// <param name="degInputUM"></param>
            /// <returns></returns>
            public double convertTemperatureToDegK(double degInput, string degInputUM)
            {
                // Labels are lower-cased like in convertTemperatureFromDegK, and the default
                // returns the input unchanged, so a kelvin input passes through. A null label
                // throws from ToLower.
                double rtn = 0;
                switch (degInputUM.ToLower())
                {
                    case "deg c":
                    case "°c":
                        // 25 deg C gives 298.15 K.
                        rtn = degInput + 273.15;
                        break;
                    case "deg f":
                    case "°f":
                        // 9.0000 is a double literal, so 5 / 9.0000 ≈ 0.5556. Written as 5 / 9 it
                        // would be integer division giving 0, and every input would come out as
                        // 273.15. Example: 212 deg F gives 373.15 K.
                        rtn = (5 / 9.0000) * (degInput - 32) + 273.15;
                        break;
                    case "deg r":
                    case "°r":
                        // 540 deg R gives 300 K.
                        rtn = degInput / 1.8;
                        break;
                    default:
                        rtn = degInput;
                        break;
                }
                return rtn;
            }


            /// <summary>
            /// linear interpolation
            /// </summary>
            /// <param name="dbl_IV"></param>
            /// <param name="dbl_IVLB"></param>
            /// <param name="dbl_IVUB"></param>
            /// <param name="dbl_DVLB"></param>
            /// <param name="dbl_DVUB"></param>
            /// <returns></returns>
            public double Interpolate(double dbl_IV, double dbl_IVLB, double dbl_IVUB, double dbl_DVLB, double dbl_DVUB)
            {
                // Straight-line interpolation with no clamping, so an IV outside [IVLB, IVUB] is
                // extrapolated along the same line. Example: IV 35 between bounds 30 and 40 with
                // values 2 and 4 gives 2 + (2 / 10) × 5 = 3.
                double dbl_DV = 0;
                // Equal bounds would divide by zero below, so the upper dependent value is
                // returned instead.
                if ((dbl_IVUB - dbl_IVLB) == 0) { dbl_DV = dbl_DVUB; }
                else { dbl_DV = dbl_DVLB + ((dbl_DVUB - dbl_DVLB) / (dbl_IVUB - dbl_IVLB) * (dbl_IV - dbl_IVLB)); }
                return dbl_DV;
            }

            /// <summary>
            /// GetBounds
            /// </summary>
            /// <param name="dbl_IVLB"></param>
            /// <param name="dbl_IVUB"></param>
            /// <param name="dbl_IV"></param>
            /// <param name="dbl_Interval"></param>
            public void GetBounds(out double dbl_IVLB, out double dbl_IVUB, double dbl_IV, double dbl_Interval)
            {
                // Both out parameters are assigned on every path, so callers need no initial
                // values. An interval of 0 or less leaves both bounds at 0.
                double temp_LB = 0; double temp_UB = 0;

                if (dbl_Interval > 0)
                {
                    // Floors IV and rounds it down to a multiple of the interval. IV 37.6 with
                    // interval 10 gives 37 − 37 % 10 = 30 as the lower bound and 40 as the upper.
                    temp_LB = (Math.Floor(dbl_IV)) - Math.Floor(dbl_IV) % (dbl_Interval);
                    temp_UB = temp_LB + (dbl_Interval);
                }
                dbl_IVLB = temp_LB;
                dbl_IVUB = temp_UB;
            }


            /// <summary>
            /// convertDensityToKgM3AtInlet
            /// </summary>
            /// <param name="dbl_Density"></param>
            /// <param name="DensityUM"></param>
            /// <param name="dbl_T1"></param>
            /// <param name="dbl_P1"></param>
            /// <returns></returns>
            public double convertDensityToKgM3AtInlet(double dbl_Density, string DensityUM, double dbl_T1, double dbl_P1)
            {
                // Labels are matched exactly. The reference-condition labels scale the density by
                // a constant times P1 / T1, while the "P1, T1" labels are treated as already at
                // inlet conditions and only converted to kg/m3. An unknown label yields 0. A T1 of
                // 0 gives infinity or NaN without an exception, so the catch never sees that case.
                double dns = 0;
                try
                {
                    switch (DensityUM)
                    {
                        case "kg/m3 1 bar a, 0 C":
                        case "kg/m3 1 bar, 0 deg C":
                            // With the reference temperature 273 in the numerator, a T1 of 273
                            // leaves only the P1 factor: 1.293 with P1 2 and T1 273 gives 2.586,
                            // and with P1 1 it stays 1.293.
                            dns = dbl_Density * 273 * dbl_P1 / dbl_T1;
                            break;
                        case "lb/ft3 14.7 psi a, 60 F":
                        case "lb/ft3 14.73 psi a, 60 F":
                            dns = dbl_Density * 4553 * dbl_P1 / dbl_T1;
                            break;
                        case "lb/ft3 1 bar a, 0 C":
                            // The lb/ft3 value is first multiplied by 16.0185 to reach kg/m3 and
                            // then scaled exactly like the kg/m3 "1 bar a, 0 C" case.
                            dns = dbl_Density * 16.0185 * 273 * dbl_P1 / dbl_T1;
                            break;
                        case "kg/m3 14.7 psi a, 60 F":
                            dns = dbl_Density * 284.23 * dbl_P1 / dbl_T1;
                            break;
                        case "lb/ft3 P1, T1":
                            // Already at inlet conditions, so only the unit changes: 0.075 lb/ft3
                            // gives about 1.2014 kg/m3.
                            dns = dbl_Density * 16.0185;
                            break;
                        case "kg/m3 P1, T1":
                            dns = dbl_Density;
                            break;
                    }
                }
                catch (Exception ex)
                { clsException.catchErr(ex); }
                return dns;
            }

        /// <summary>
        /// convertFlowRatetoM3H
        /// </summary>
        /// <param name="flowIn"></param>
        /// <param name="flowUM"></param>
        /// <returns></returns>
            public double convertFlowRatetoM3H(double flowIn, string flowUM)
            {
                // The volume-only counterpart of convertFlowRateToKgh. Each shared label uses the
                // same factor with density taken as 1, so 3.6 "L/s" gives 12.96 m3/h in both. Mass
                // labels are not listed, and like any unknown label they yield 0.
                double rtn = 0;
                switch (flowUM)
                {
                    case "m3/s":
                        rtn = flowIn * 3600;
                        break;
                    case "m3/h":
                    case "m3/hr":
                        rtn = flowIn;
                        break;
                    case "cm3/h":
                    case "cm3/hr":
                        rtn = flowIn / 1000000;
                        break;
                    case "m3/min":
                        rtn = flowIn * 60;
                        break;
                    case "L/s":
                    case "l/s":
                        rtn = (flowIn * 3600) / 1000;
                        break;
                    case "L/min":
                    case "l/min":
                    case "l/m":
                        rtn = (flowIn * 60) / 1000;
                        break;
                    case "L/h":
                    case "l/h":
                    case "l/hr":
                        rtn = (flowIn) / 1000;
                        break;
                    case "ft3/min":
                    case "scfm":
                        // 1 ft3/min gives 60 / 35.3147 ≈ 1.699 m3/h.
                        rtn = flowIn * 60 / 35.3147;
                        break;
                    case "ft3/hr":
                    case "scfh":
                        rtn = flowIn / 35.3147;
                        break;
                    case "MM scfd":
                    case "MMscfd":
                        rtn = flowIn * Math.Pow(10, 6) / 847.5528;
                        break;
                    case "scfd":
                        rtn = flowIn / 24 / 35.3147;
                        break;
                    case "gpm":
                        rtn = flowIn * 60 / 264.1720;
                        break;
                    case "bbl/h":
                        rtn = (flowIn * 42) / 264.1720;
                        break;
                    case "bbl/d":
                        rtn = (flowIn * 42) / 6340.1280;
                        break;
                    case "bbl/d(uk)":
                        rtn = (flowIn * 43.2342) / 6340.1280;
                        break;
                    case "cm3/s":
                        // 1 cm3/s is 3600 cm3/h, which is 0.0036 m3/h; 3.6 / 1000 gives the same
                        // figure.
                        rtn = flowIn * 3.6 / 1000;
                        break;
                }
                return rtn;
            }

        /// <summary>
        /// convertFlowRateFromM3H
        /// </summary>
        /// <param name="flowIn"></param>
        /// <param name="flowUM"></param>
        /// <returns></returns>
            public double convertFlowRateFromM3H(double flowIn, string flowUM)
            {
                // Inverse of convertFlowRatetoM3H for the labels both list. "cm3/hr" and "cm3/s"
                // appear only in convertFlowRatetoM3H and yield 0 here, as does any unknown label.
                double rtn = 0;
                switch (flowUM)
                {
                    case "m3/s":
                        rtn = flowIn / 3600;
                        break;
                    case "m3/h":
                    case "m3/hr":
                        rtn = flowIn;
                        break;
                    case "cm3/h":
                        rtn = flowIn * 1000000;
                        break;
                    case "m3/min":
                        rtn = flowIn / 60;
                        break;
                    case "L/s":
                    case "l/s":
                        // Dividing by 3.6 equals × 1000 / 3600: 3.6 m3/h gives 1 L/s.
                        rtn = flowIn / 3.6;
                        break;
                    case "L/min":
                    case "l/min":
                    case "l/m":
                        rtn = (flowIn * 1000) / 60;
                        break;
                    case "L/h":
                    case "l/h":
                    case "l/hr":
                        rtn = flowIn * 1000;
                        break;
                    case "ft3/min":
                    case "scfm":
                        rtn = (flowIn * 35.3147) / 60;
                        break;
                    case "ft3/hr":
                    case "scfh":
                        rtn = flowIn * 35.3147;
                        break;
                    case "MM scfd":
                    case "MMscfd":
                        // Dividing by (1e6 / 847.5528) is the same as × 847.5528 / 1e6, undoing
                        // the matching case in convertFlowRatetoM3H.
                        rtn = flowIn / (Math.Pow(10, 6) / 847.5528);
                        break;
                    case "scfd":
                        rtn = flowIn * 35.3147 * 24;
                        break;
                    case "gpm":
                        // 3.6 m3/h × 264.172 / 60 gives about 15.85 gpm.
                        rtn = flowIn * 264.172 / 60;
                        break;
                    case "bbl/h":
                        rtn = (flowIn * 264.1720) / 42;
                        break;
                    case "bbl/d":
                        rtn = (flowIn * 6340.1280) / 42;
                        break;
                    case "bbl/d(uk)":
                        rtn = (flowIn * 6340.1280) / 43.2342;
                        break;
                }
                return rtn;
            }

        /// <summary>
        /// ConvertPressureToPSIG
        /// </summary>
        /// <param name="dbl_Pressure"></param>
        /// <param name="str_UM"></param>
        /// <returns></returns>
            public double ConvertPressureToPSIG(double dbl_Pressure, string str_UM)
            {
                // Gauge labels only scale to psi, while absolute labels scale and then subtract
                // 14.6959 psi. There is no default, so an unknown label yields 0, and a null label
                // matches no case and yields 0 as well. Only "Atm" and "atm" accept two cases.
                // Example: 1 bar g gives 14.5038 psig, and 1 bar a gives 14.5038 − 14.6959 =
                // −0.1921 psig.
                double temp = 0;
                switch (str_UM)
                {
                    case "pa uber":
                        temp = (dbl_Pressure * 0.000145037738) + 1;
                        break;
                    case "pa abs":
                        // 101325 Pa abs × 0.000145037738 ≈ 14.6959 psi a, which is about 0 psig.
                        temp = (dbl_Pressure * 0.000145037738) - 14.6959;
                        break;
                    case "Atm":
                    case "atm":
                        // 1 atm gives 14.69595 − 14.6959 ≈ 0.00005 psig.
                        temp = (dbl_Pressure * 14.69595) - 14.6959;
                        break;
                    case "psi g":
                    case "psig":
                        temp = (dbl_Pressure);
                        break;
                    case "kgf/cm2 g":
                        // 14.22333 psi per kgf/cm2: 1 kgf/cm2 g gives 14.22333 psig.
                        temp = (dbl_Pressure * 14.22333);
                        break;
                    case "kPa g":
                        temp = (dbl_Pressure * 0.145038);
                        break;
                    case "MPa g":
                        temp = (dbl_Pressure * 145.038);
                        break;
                    case "bar g":
                    case "barg":
                    case "bar uber":
                        temp = (dbl_Pressure * 14.5038);
                        break;
                    case "mmH2O g":
                        // 703.07 mmH2O make 1 psi, so 703.07 mmH2O g gives 1 psig; the mH2O and
                        // cmH2O cases use the same figure scaled by 1000 and 10.
                        temp = (dbl_Pressure / 703.07);
                        break;
                    case "mH2O g":
                        temp = (dbl_Pressure / 0.70307);
                        break;
                    case "cmH2O g":
                        temp = (dbl_Pressure / 70.307);
                        break;
                    case "inH2O g":
                        // 27.6799 inH2O per psi; the mercury cases use 51.7149 mmHg and 2.03602
                        // inHg per psi.
                        temp = (dbl_Pressure / 27.6799);
                        break;
                    case "mmHg g":
                        temp = (dbl_Pressure / 51.7149);
                        break;
                    case "cmHg g":
                        temp = (dbl_Pressure / 5.17149);
                        break;
                    case "inHg g":
                        temp = (dbl_Pressure / 2.03602);
                        break;
                    case "psi a":
                    case "psia":
                        // Multiplying by 1 leaves psi a unchanged before the offset: 14.6959 psia
                        // gives 0 psig.
                        temp = (dbl_Pressure * 1 - 14.6959);
                        break;
                    case "kgf/cm2 a":
                        temp = (dbl_Pressure * 14.22333) - 14.6959;
                        break;
                    case "kPa a":
                        temp = (dbl_Pressure * 0.145038) - 14.6959;
                        break;
                    case "MPa a":
                        temp = (dbl_Pressure * 145.038) - 14.6959;
                        break;
                    case "bar a":
                    case "bar abs":
                        temp = (dbl_Pressure * 14.5038) - 14.6959;
                        break;
                    case "mmH2O a":
                        temp = (dbl_Pressure / 703.07) - 14.6959;
                        break;
                    case "mH2O a":
                        temp = (dbl_Pressure / 0.70307) - 14.6959;
                        break;
                    case "cmH2O a":
                        temp = (dbl_Pressure / 70.307) - 14.6959;
                        break;
                    case "inH2O a":
                        temp = (dbl_Pressure / 27.6799) - 14.6959;
                        break;
                    case "mmHg a":
                        temp = (dbl_Pressure / 51.7149) - 14.6959;
                        break;
                    case "cmHg a":
                        temp = (dbl_Pressure / 5.17149) - 14.6959;
                        break;
                    case "inHg a":
                        temp = (dbl_Pressure / 2.03602) - 14.6959;
                        break;
                }
                return temp;
            }

            /// <summary>
            /// ConvertPressureFromPSIG
            /// </summary>
            /// <param name="dbl_Pressure"></param>
            /// <param name="str_UM"></param>
            /// <returns></returns>
            public double ConvertPressureFromPSIG(double dbl_Pressure, string str_UM)
            {
                // Each case reverses the matching case of ConvertPressureToPSIG: gauge labels
                // rescale, and absolute labels add 14.6959 back first. "psia" and "barg" are
                // accepted only by ConvertPressureToPSIG and yield 0 here, like any unknown or
                // null label.
                double temp = 0;
                try
                {
                    switch (str_UM)
                    {
                        case "pa uber":
                            // For "pa uber", 1 is subtracted before scaling, undoing the forward
                            // conversion.
                            temp = (dbl_Pressure - 1) / 0.000145037738;
                            break;
                        case "pa abs":
                            // 0 psig plus 14.6959 gives 14.6959 psi a, and dividing by
                            // 0.000145037738 gives about 101325 Pa abs.
                            temp = ((dbl_Pressure + 14.6959) / 0.000145037738);
                            break;
                        case "Atm":
                        case "atm":
                            // Example: 0 psig gives about 1.0000 here.
                            temp = (dbl_Pressure + 14.6959) / 14.69595;
                            break;
                        case "psi g":
                        case "psig":
                            temp = dbl_Pressure;
                            break;
                        case "kgf/cm2 g":
                            temp = (dbl_Pressure / 14.22333);
                            break;
                        case "kPa g":
                            temp = (dbl_Pressure / 0.145038);
                            break;
                        case "MPa g":
                            temp = (dbl_Pressure / 145.038);
                            break;
                        case "bar g":
                        case "bar uber":
                            // 29.0076 psig divided by 14.5038 gives 2 bar g.
                            temp = (dbl_Pressure / 14.5038);
                            break;
                        case "mmH2O g":
                            temp = (dbl_Pressure * 703.07);
                            break;
                        case "mH2O g":
                            temp = (dbl_Pressure * 0.70307);
                            break;
                        case "cmH2O g":
                            temp = (dbl_Pressure * 70.307);
                            break;
                        case "inH2O g":
                            temp = (dbl_Pressure * 27.6799);
                            break;
                        case "mmHg g":
                            temp = (dbl_Pressure * 51.7149);
                            break;
                        case "cmHg g":
                            temp = (dbl_Pressure * 5.17149);
                            break;
                        case "inHg g":
                            temp = (dbl_Pressure * 2.03602);
                            break;
                        case "psi a":
                            // 0 psig gives 14.6959 psi a.
                            temp = (dbl_Pressure + 14.6959);
                            break;
                        case "kgf/cm2 a":
                            temp = ((dbl_Pressure + 14.6959) / 14.22333);
                            break;
                        case "kPa a":
                            temp = ((dbl_Pressure + 14.6959) / 0.145038);
                            break;
                        case "MPa a":
                            temp = ((dbl_Pressure + 14.6959) / 145.038);
                            break;
                        case "bar a":
                        case "bar abs":
                            // 0 psig gives 14.6959 / 14.5038 ≈ 1.01325 bar a.
                            temp = ((dbl_Pressure + 14.6959) / 14.5038);
                            break;
                        case "mmH2O a":
                            // 0 psig is 14.6959 psi a, which times 703.07 gives about 10332 mmH2O
                            // a.
                            temp = ((dbl_Pressure + 14.6959) * 703.07);
                            break;
                        case "mH2O a":
                            temp = ((dbl_Pressure + 14.6959) * 0.70307);
                            break;
                        case "cmH2O a":
                            temp = ((dbl_Pressure + 14.6959) * 70.307);
                            break;
                        case "inH2O a":
                            temp = ((dbl_Pressure + 14.6959) * 27.6799);
                            break;
                        case "mmHg a":
                            temp = ((dbl_Pressure + 14.6959) * 51.7149);
                            break;
                        case "cmHg a":
                            temp = ((dbl_Pressure + 14.6959) * 5.17149);
                            break;
                        case "inHg a":
                            temp = ((dbl_Pressure + 14.6959) * 2.03602);
                            break;
                    }
                }
                catch (Exception ex)
                { clsException.catchErr(ex); }
                return temp;
            }

            /// <summary>
            /// ConvertLengthToInches
            /// </summary>
            /// <param name="dbl_Length"></param>
            /// <param name="str_UM"></param>
            /// <returns></returns>
            public double ConvertLengthToInches(double dbl_Length, string str_UM)
            {
                // Factors are inches per unit: 1 m gives 39.3701 in, 1 cm gives 0.393701 and 1 mm
                // gives the rounded 0.03937. An unknown or null label matches no case and yields
                // 0.
                double temp = 0;
                try
                {
                    switch (str_UM)
                    {
                        case "mm":
                            temp = dbl_Length * 0.03937;
                            break;
                        case "m":
                            temp = dbl_Length * 39.3701;
                            break;
                        case "cm":
                            temp = dbl_Length * 0.393701;
                            break;
                        case "ft":
                            temp = dbl_Length * 12;
                            break;
                        case "in":
                            temp = dbl_Length;
                            break;
                    }
                }
                catch (Exception ex)
                { clsException.catchErr(ex); }
                return temp;
            }

            /// <summary>
            /// ConvertLengthFromInches
            /// </summary>
            /// <param name="dbl_Length"></param>
            /// <param name="str_UM"></param>
            /// <returns></returns>
            public double ConvertLengthFromInches(double dbl_Length, string str_UM)
            {
                // Divides by the same factors ConvertLengthToInches multiplies by. Because the mm
                // factor is rounded, 1 m converted to inches and back out as mm gives 39.3701 /
                // 0.03937 ≈ 1000.0025. An unknown label yields 0.
                double temp = 0;
                try
                {
                    switch (str_UM)
                    {
                        case "mm":
                            temp = dbl_Length / 0.03937;
                            break;
                        case "m":
                            temp = dbl_Length / 39.3701;
                            break;
                        case "cm":
                            temp = dbl_Length / 0.393701;
                            break;
                        case "ft":
                            temp = dbl_Length / 12;
                            break;
                        case "in":
                            temp = dbl_Length;
                            break;
                    }
                }
                catch (Exception ex)
                { clsException.catchErr(ex); }
                return temp;
            }

        /// <summary>
        /// ConvertTemperatureToDegF
        /// </summary>
        /// <param name="dbl_Temperature"></param>
        /// <param name="str_UM"></param>
        /// <returns></returns>
            public double ConvertTemperatureToDegF(double dbl_Temperature, string str_UM)
            {
                // The input label is lower-cased, so "Deg C", "°C" and "K" all match. There is no
                // default, so an unknown label yields 0. A null label throws from ToLower inside
                // the try; the exception goes to clsException.catchErr and 0 is returned.
                double temp = 0;
                try
                {
                    switch (str_UM.ToLower())
                    {
                        case "deg k":
                        case "k":
                            // 300 K gives 1.8 × 300 − 459.67 = 80.33 deg F.
                            temp = (1.8 * dbl_Temperature) - 459.67;
                            break;
                        case "deg c":
                        case "°c":
                            // 100 deg C gives 212 deg F.
                            temp = (1.8 * dbl_Temperature) + 32;
                            break;
                        case "deg r":
                        case "°r":
                            // 540 deg R gives 80.33 deg F.
                            temp = dbl_Temperature - 459.67;
                            break;
                        case "deg f":
                        case "°f":
                            temp = dbl_Temperature;
                            break;
                    }
                }
                catch (Exception ex)
                { clsException.catchErr(ex); }
                return temp;
            }

            /// <summary>
            /// ConvertTemperatureFromDegF
            /// </summary>
            /// <param name="dbl_Temperature"></param>
            /// <param name="str_UM"></param>
            /// <returns></returns>
            public double ConvertTemperatureFromDegF(double dbl_Temperature, string str_UM)
            {
                // Labels are matched as written, with no ToLower: "deg C" works, while "deg c",
                // "°C" and "°F" match no case and yield 0. 0.55555556 stands in for 5/9.
                double temp = 0;
                try
                {
                    switch (str_UM)
                    {
                        case "deg K":
                        case "K":
                            // 212 deg F: 0.55555556 × 671.67 ≈ 373.15 K.
                            temp = 0.55555556 * (dbl_Temperature + 459.67);
                            break;
                        case "deg C":
                            // 212 deg F: 0.55555556 × 180 ≈ 100 deg C.
                            temp = 0.55555556 * (dbl_Temperature - 32);
                            break;
                        case "deg R":
                        case "°R":
                            temp = dbl_Temperature + 459.67;
                            break;
                        case "deg F":
                            temp = dbl_Temperature;
                            break;
                    }
                }
                catch (Exception ex)
                { clsException.catchErr(ex); }
                return temp;
            }

            /// <summary>
            /// ConvertPressure
            /// </summary>
            /// <param name="dbl_InputNumber"></param>
            /// <param name="str_InputUM"></param>
            /// <param name="str_OutputUM"></param>
            /// <returns></returns>
            public double ConvertPressure(double dbl_InputNumber, string str_InputUM, string str_OutputUM)
            {
                // Routes through psig: ConvertPressureToPSIG, then ConvertPressureFromPSIG. A
                // label accepted by only one side yields 0. Exceptions go to clsException.catchErr
                // and the result stays 0. Example: 2 bar g gives 29.0076 psig, which gives 200 kPa
                // g.
                double temp_OutputNumber = 0; double temp_Output = 0;
                try
                {
                    temp_OutputNumber = ConvertPressureToPSIG(dbl_InputNumber, str_InputUM);
                    temp_Output = ConvertPressureFromPSIG(temp_OutputNumber, str_OutputUM);
                }
                catch (Exception ex)
                { clsException.catchErr(ex); }
                return temp_Output;
            }

            /// <summary>
            /// ConvertTemperature
            /// </summary>
            /// <param name="dbl_InputNumber"></param>
            /// <param name="str_InputUM"></param>
            /// <param name="str_OutputUM"></param>
            /// <returns></returns>
            public double ConvertTemperature(double dbl_InputNumber, string str_InputUM, string str_OutputUM)
            {
                // Routes through deg F. The input label is matched ignoring case, the output label
                // case-sensitively. Example: 100 "°c" gives 212 deg F, which with an output of
                // "deg K" gives about 373.15; with an output of "deg k" it gives 0.
                double temp_OutputNumber = 0; double temp_Output = 0;
                try
                {
                    temp_OutputNumber = ConvertTemperatureToDegF(dbl_InputNumber, str_InputUM);
                    temp_Output = ConvertTemperatureFromDegF(temp_OutputNumber, str_OutputUM);
                }
                catch (Exception ex)
                { clsException.catchErr(ex); }
                return temp_Output;
            }

            /// <summary>
            /// To convert Valve Size In TO Valve Size MM
            /// </summary>
            /// <param name="dbl_valveSize"></param>
            /// <returns></returns>
            public double convertValveSizeToMM(double dbl_valveSize)
            {
                // Looks up the millimetre size for an inch size in VALVESIZE_M and returns the
                // first column of the first row. No matching row, or a failed query, leaves the
                // result at 0. The query has no ORDER BY, so if several distinct values match, the
                // row read first is whichever the database returns first.
                String str_SQL = String.Empty;
                DataSet myDataSet = new DataSet(); double valSizeMM = 0;
                str_SQL = "SELECT DISTINCT VALVE_SIZEMM FROM VALVESIZE_M WHERE VALVE_SIZEIN = ?";
                try
                {
                    myDataSet.Clear();
                    // The single ? placeholder receives dbl_valveSize by position, as described in
                    // RetriveData. The returned DataSet replaces the one created above.
                    myDataSet = RetriveData(str_SQL, new OleDbParameter[] { new OleDbParameter("@VALVE_SIZEIN", dbl_valveSize) });
                    try
                    {
                        // Tables.Count is checked first because a failed query leaves
                        // RetriveData's DataSet with no tables at all.
                        if (myDataSet.Tables.Count > 0 && myDataSet.Tables[0].Rows.Count > 0)
                        {
                            valSizeMM = Convert.ToDouble(myDataSet.Tables[0].Rows[0][0].ToString());
                        }
                    }
                    catch (Exception ex)
                    { clsException.catchErr(ex); }
                }
                catch (Exception ex)
                { clsException.catchErr(ex); }
                return valSizeMM;
            }

            /// <summary>
            /// To convert Valve Size MM TO Valve Size In
            /// </summary>
            /// <param name="dbl_valveSize"></param>
            /// <returns></returns>
            public double convertValveSizeToINCH(double dbl_valveSize)
            {
                // Mirror of convertValveSizeToMM, reading VALVESIZEIN from VALVESIZE_REF for a
                // millimetre size. The local named valSizeMM holds the inch value found; 0 is
                // returned when nothing matches or the query fails.
                String str_SQL = String.Empty;
                DataSet myDataSet = new DataSet(); double valSizeMM = 0;
                str_SQL = "SELECT DISTINCT VALVESIZEIN FROM VALVESIZE_REF WHERE VALVE_SIZEMM = ?";
                try
                {
                    myDataSet.Clear();
                    myDataSet = RetriveData(str_SQL, new OleDbParameter[] { new OleDbParameter("@VALVE_SIZEMM", dbl_valveSize) });
                    try
                    {
                        if (myDataSet.Tables.Count > 0 && myDataSet.Tables[0].Rows.Count > 0)
                        {
                            // Same parsing path as in convertValveSizeToMM, so a DBNull or
                            // unparsable cell leaves 0.
                            valSizeMM = Convert.ToDouble(myDataSet.Tables[0].Rows[0][0].ToString());
                        }
                    }
                    catch (Exception ex)
                    { clsException.catchErr(ex); }
                }
                catch (Exception ex)
                { clsException.catchErr(ex); }
                return valSizeMM;
            }

            /// <summary>
            /// To convert pressure Input TO Metric
            /// </summary>
            /// <param name="dbl_InputNumber"></param>
            /// <param name="str_InputUM"></param>
            /// <param name="str_OutputUM"></param>
            /// <returns></returns>
            public double convertPressure(double dbl_InputNumber, string str_InputUM, string str_OutputUM)
            {
                // Same psig chain as ConvertPressure but without a try block of its own.
                // ConvertPressureFromPSIG still catches inside itself, and a label known to only
                // one side still gives 0.
                double temp_OutputNumber = 0;
                temp_OutputNumber = ConvertPressureToPSIG(dbl_InputNumber, str_InputUM);
                return ConvertPressureFromPSIG(temp_OutputNumber, str_OutputUM);
            }

            /// <summary>
            /// To convert Length Input TO another length unit
            /// </summary>
            /// <param name="dbl_InputNumber"></param>
            /// <param name="str_InputUM"></param>
            /// <param name="str_OutputUM"></param>
            /// <returns></returns>
            public double ConvertLength(double dbl_InputNumber, string str_InputUM, string str_OutputUM)
            {
                // Routes through inches, so only mm, m, cm, ft and in are understood, and an
                // unknown label on either side yields 0. Example: 1 ft gives 12 in, which gives 12
                // / 0.393701 ≈ 30.48 cm.
                double temp_OutputNumber = 0; double temp_Output = 0;
                try
                {
                    temp_OutputNumber = ConvertLengthToInches(dbl_InputNumber, str_InputUM);
                    temp_Output = ConvertLengthFromInches(temp_OutputNumber, str_OutputUM);
                }
                catch (Exception ex)
                { clsException.catchErr(ex); }
                return temp_Output;
            }

        /// <summary>
        /// convert to specyfic gravity
        /// </summary>
        /// <param name="dbl_Density"></param>
        /// <param name="str_DensityUM"></param>
        /// <param name="dbl_T1"></param>
        /// <param name="dbl_P1"></param>
        /// <returns></returns>
            public double convertSpGr(double dbl_Density, string str_DensityUM, double dbl_T1, double dbl_P1)
            {
                // Labels are matched exactly, and each case scales the density by its own
                // constant; an unknown label yields 0. The two "P1, T1" or "IN" cases also bring
                // in T1 and P1. "MW" divides the given number by 29.97 instead.
                double temp = 0;
                switch (str_DensityUM)
                {
                    case "kg/m3 1 bar, 0 deg C":
                    case "kg/m3 STD":
                        temp = dbl_Density * 0.773;
                        break;
                    case "lb/ft3 14.73 psi a, 60 F":
                    case "lb/ft3 STD":
                        temp = dbl_Density * 13.11;
                        break;
                    case "lb/ft3 P1, T1":
                    case "lb/ft3 IN":
                        // Evaluation runs left to right, so (T1 − 32) * 5 is already a double
                        // before / 9 and no integer division happens. A T1 of 212 becomes 180 × 5
                        // / 9 + 273 = 373 before the division by 21.73 × P1.
                        temp = dbl_Density * ((dbl_T1 - 32) * 5/9 + 273) / (21.73 * dbl_P1);
                        break;
                    case "kg/m3 P1, T1":
                    case "kg/m3 IN":
                        // Adds 273 to T1 directly, with no °F step: a T1 of 27 gives 300 / (348.4
                        // × P1) as the multiplier.
                        temp = dbl_Density * (dbl_T1 + 273) / (348.4 * dbl_P1);
                        break;
                    case "MW":
                        temp = dbl_Density / 29.97;
                        break; 
                }
                return temp;
            }

        /// <summary>
        /// convertGasFlowRateToth
        /// </summary>
        /// <param name="flowIn"></param>
        /// <param name="flowUM"></param>
        /// <param name="SpGr"></param>
        /// <param name="dbl_T1"></param>
        /// <param name="dbl_P1"></param>
        /// <param name="dbl_Z"></param>
        /// <returns></returns>
            public double convertGasFlowRateToth(double flowIn, string flowUM, double SpGr, double dbl_T1, double dbl_P1, double dbl_Z)
            {
               // The result is in t/h. The "m3/h", "acfh" and "acfm" cases delegate to
               // convertGasFlowRateToKgh, passing SpGr as its density argument, so that method's
               // zero defaults for T1, P1 and Z apply. The other volume labels use SpGr times a
               // fixed factor, and mass labels ignore SpGr. An unknown label yields 0.
               double rtn = 0;
                switch (flowUM)
                {
                    case "m3/h":
                    case "m3/hr":
                        // Example: 1000 m3/h with SpGr 1.2 and Z 1 gives 1200 from
                        // convertGasFlowRateToKgh, divided by 1000 to give 1.2 t/h.
                        rtn = convertGasFlowRateToKgh(flowIn, flowUM, SpGr, dbl_T1, dbl_P1, dbl_Z) / 1000;
                        break;
                    case "Nm3/h":
                    case "Nm3/hr":
                        // 1000 Nm3/h with SpGr 1 gives 1000 × 0.001293 = 1.293 t/h; sm3/h below
                        // uses 0.001223 the same way.
                        rtn = flowIn * (0.001293 * SpGr);
                        break;
                    case "sm3/h":
                        rtn = flowIn * (0.001223 * SpGr);
                        break;
                    case "scfm":
                        // Per minute times 60 gives per hour; each scfh counts 0.0346 × SpGr /
                        // 1000 t/h.
                        rtn = flowIn * 60 * (0.0346 * SpGr / 1000);
                        break;
                    case "scfh":
                        rtn = flowIn * (0.0346 * SpGr / 1000);
                        break;
                    case "MM scfd":
                    case "MMscfd":
                        // MMscfd times 1,000,000 and divided by 24 gives scfh, then the same scfh
                        // factor applies.
                        rtn = flowIn * 1000000 / 24 * (0.0346 * SpGr / 1000);
                        break;
                    case "scfd":
                        rtn = flowIn / 24 * (0.0346 * SpGr / 1000);
                        break;
                    case "kg/s":
                        // 1 kg/s gives 3600 kg/h, which is 3.6 t/h.
                        rtn = flowIn * 3.6;
                        break;
                    case "kg/h":
                        rtn = flowIn / 1000;
                        break;
                    case "lb/h":
                    case "lbs/h":
                        // 0.000454 t per lb: 1000 lb/h gives 0.454 t/h.
                        rtn = flowIn * 0.000454;
                        break;
                    case "t/h":
                        rtn = flowIn;
                        break;
                    case "t/d":
                        rtn = flowIn / 24;
                        break;
                    case "acfh":
                    case "acfm":
                        rtn = convertGasFlowRateToKgh(flowIn, flowUM, SpGr, dbl_T1, dbl_P1, dbl_Z) / 1000;
                        break;

                }
                return rtn;
            }

        /// <summary>
        /// convertPressureFromBar
        /// </summary>
        /// <param name="pressureBarA"></param>
        /// <param name="pressureInputUM"></param>
        /// <returns></returns>
            public double convertPressureFromBar(double pressureBarA, string pressureInputUM)
            {
                // No gauge offset is applied, so a "g" label and its "a" twin share one factor,
                // and pascal labels multiply by 100000. Example: 2 bar gives 29.00754 for psig and
                // psia alike. The default returns the bar value as given. The labels match
                // convertPressureToBar, and each case undoes it exactly.
                double rtn = 0;
                switch (pressureInputUM)
                {
                    case "pa abs":
                    case "pa a":
                    case "pa uber":
                    case "pa g":
                        rtn = pressureBarA * 100000;
                        break;
                    case "Atm":
                    case "atm":
                        rtn = pressureBarA / 1.01325;
                        break;
                    case "psi g":
                    case "psig":
                    case "psi a":
                    case "psia":
                        // 2 bar gives 29.00754 whether the label is gauge or absolute.
                        rtn = pressureBarA * 14.50377;
                        break;
                    case "kgf/cm2 g":
                    case "kgf/cm2 a":
                        rtn = pressureBarA * 1.01972;
                        break;
                    case "kPa g":
                    case "kPa a":
                        rtn = pressureBarA * 100;
                        break;
                    case "MPa g":
                    case "MPa a":
                        rtn = pressureBarA * 0.1;
                        break;
                    case "mmH2O g":
                    case "mmH2O a":
                        rtn = pressureBarA * 10197.2;
                        break;
                    case "mH2O g":
                    case "mH2O a":
                        rtn = pressureBarA * 10.1972;
                        break;
                    case "cmH2O g":
                    case "cmH2O a":
                        rtn = pressureBarA * 1019.72;
                        break;
                    case "inH2O g":
                    case "inH2O a":
                        rtn = pressureBarA * 401.463;
                        break;
                    case "mmHg g":
                    case "mmHg a":
                        rtn = pressureBarA * 750.062;
                        break;
                    case "cmHg g":
                    case "cmHg a":
                        rtn = pressureBarA * 75.0062;
                        break;
                    case "inHg g":
                    case "inHg a":
                        rtn = pressureBarA * 29.53;
                        break;
                    default:
                        rtn = pressureBarA;
                        break;
                }
                return rtn;
            }


            /// <summary>
            /// convertPressureToBarA
            /// </summary>
            /// <param name="pressureInput"></param>
            /// <param name="pressureInputUM"></param>
            /// <returns></returns>
            public double convertPressureToBar(double pressureInput, string pressureInputUM)
            {
                // Inverse of convertPressureFromBar with the same labels and no gauge offset; the
                // default returns the input unchanged. Example: 29.00754 psig or psia gives 2 bar.
                double rtn = 0;
                switch (pressureInputUM)
                {
                    case "pa abs":
                    case "pa a":
                    case "pa uber":
                    case "pa g":
                        // All four pascal labels divide by 100000: 250000 gives 2.5 bar.
                        rtn = pressureInput / 100000;
                        break;
                    case "Atm":
                    case "atm":
                        rtn = (pressureInput) * 1.01325;
                        break;
                    case "psi g":
                    case "psia":
                    case "psi a":
                    case "psig":
                        rtn = (pressureInput / 14.50377);
                        break;
                    case "kgf/cm2 a":
                    case "kgf/cm2 g":
                        rtn = pressureInput / 1.01972;
                        break;
                    case "kPa g":
                    case "kPa a":
                        rtn = pressureInput / 100;
                        break;
                    case "MPa g":
                    case "MPa a":
                        rtn = pressureInput / 0.1;
                        break;
                    case "mmH2O g":
                    case "mmH2O a":
                        rtn = (pressureInput / 10197.2);
                        break;
                    case "mH2O g":
                    case "mH2O a":
                        rtn = (pressureInput / 10.1972);
                        break;
                    case "cmH2O g":
                    case "cmH2O a":
                        rtn = (pressureInput / 1019.72);
                        break;
                    case "inH2O g":
                    case "inH2O a":
                        rtn = (pressureInput / 401.463);
                        break;
                    case "mmHg g":
                    case "mmHg a":
                        rtn = (pressureInput / 750.062);
                        break;
                    case "cmHg g":
                    case "cmHg a":
                        rtn = pressureInput / 75.0062;
                        break;
                    case "inHg g":
                    case "inHg a":
                        rtn = (pressureInput / 29.53);
                        break;
                    default:
                        rtn = pressureInput;
                        break;
                }
                return rtn;
            }
        #endregion

        #region "Variable Declaration"
        public static string str_DbPath = String.Empty;
        #endregion
    }
}
