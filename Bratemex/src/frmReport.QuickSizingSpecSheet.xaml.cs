/*
 * Builds the one data row behind the quick sizing specification sheet.
 * UpdateQuickSizingSpecSheetDataTable reads sizing results, fluid properties, the valve selection,
 * user preferences and localized resource captions from shared global objects. It writes them into
 * a new row of the caller's table, appends the row, keeps the table in dtSizing_SV and hands it to
 * SetData. Most values arrive as ready-made strings and are copied as they are; only noise levels,
 * velocity pairs and pipe and flange sizes are reformatted or parsed. Part-way through, the thread
 * culture is switched to the preferred language, so later number parsing follows that culture. Any
 * exception stops the row from being added and shows the error text in a message box.
 */
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Net.Mail;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using QuaroDor;
using SGlobal;
using System.Data.SqlClient;
using Ionic.Zip;
using System.IO.Compression;
using System.Windows.Interop;
namespace Bratemex
{
    public partial class frmReport : System.Windows.Window
    {
        /// <summary>
        /// Fills one row of dtSpecSheet from global sizing and valve finder state, then appends it.
        /// The table must already define every column named below, because the DataRow string
        /// indexer throws for an unknown column name. The table is passed by ref, but this method
        /// only adds a row to it and never replaces it.
        /// </summary>
        private void UpdateQuickSizingSpecSheetDataTable(ref DataTable dtSpecSheet, int iRow)
        {
            // Everything runs inside one try block. The first exception anywhere skips all
            // remaining assignments and the Rows.Add at the end, so the table gets no row and the
            // error text is shown instead. Causes include a missing column, a null global string,
            // an empty dtVersion or an unparsable number.
            try
            {
                // NewRow only creates a row with the table's schema. The row is not part of
                // dtSpecSheet until Rows.Add near the end, so any column not assigned on the path
                // taken keeps its schema default, which is DBNull unless the column defines
                // something else.
                dr = dtSpecSheet.NewRow();

                #region Blank Row value
                // In quick sizing mode the line id cell is left blank. Otherwise it shows the line
                // id followed by the revision in brackets; for example, line id 12 with revision 3
                // gives "12[Rev 3]", with no space before the bracket.
                if (!clsGlobalVariables.objclsGlobalVariables.bQuickSizing)
                {
                    dr["LineId"] = clsGlobalVariables.objclsGlobalVariables.G_iLineID + "[Rev "
                        + clsGlobalVariables.objclsGlobalVariables.G_iRevisionID + "]";

                }
                else
                {
                    dr["LineId"] = "";
                }


                // The test compares with string.Empty, so a null project name goes to the else
                // branch, where ToString throws and the outer catch takes over. A named project
                // has every comma turned into a dot, so "Plant A, Unit 2" becomes "Plant A. Unit
                // 2".
                if (clsGlobalVariables.objclsGlobalVariables.G_sProjectName == string.Empty)
                {
                    // Every localized text in this method is built the same way. The resource
                    // string is the format, the preferred culture symbol is argument {0], and
                    // formatting uses the preferred culture. A resource that has no {0}
                    // placeholder simply ignores the symbol.
                    dr["ProjectName"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resQuickSizingHeader,
                     clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                }
                else
                {
                    dr["ProjectName"] = clsGlobalVariables.objclsGlobalVariables.G_sProjectName.ToString().Replace(",", ".");
                }

                // A regulator type of 101 selects the resPreRedValve text. Every other value,
                // including 0, selects resBckPrsRegValve. The same test on 101 decides further
                // down whether the reduction ratio columns are written.
                if (clsGlobalVariables.ValveFinder.Instance().iRegulatorType == 101)
                {
                    dr["RegulatorType"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resPreRedValve,
                     clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                }
                else
                {
                    dr["RegulatorType"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resBckPrsRegValve,
                    clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                }

                // The plain fluid name is written first and replaced just below when a separate
                // other-fluid name is set. That name must not be null, because its Length is read;
                // a non-empty one gives the localized "Other" text, " - " and the name.
                dr["FluidName"] = clsGlobalVariables.Sizing.G_sFluidName;

                // The raw input fluid type is stored here only briefly. The next block always
                // overwrites InputFluidType with a localized liquid or gas text.
                dr["InputFluidType"] = clsGlobalVariables.Sizing.G_sInputFluidType;

                if (clsGlobalVariables.Sizing.G_sOtherFluidName.Length > 0)
                {
                    dr["FluidName"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resOther,
                     clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + " - " + clsGlobalVariables.Sizing.G_sOtherFluidName;
                }
                // Liquid and Water both map to code "L" and the localized liquid text. Any other
                // value, including "Gas", "Steam", an empty string or a differently cased
                // "liquid", maps to "G" and the gas text, because the comparisons are exact.
                if (clsGlobalVariables.Sizing.G_sInputFluidType == "Liquid" || clsGlobalVariables.Sizing.G_sInputFluidType == "Water")
                {
                    dr["FluidType"] = "L";
                    dr["InputFluidType"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resLiquid,
                     clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                }
                else
                {
                    dr["FluidType"] = "G";
                    dr["InputFluidType"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resGas,
                     clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                }

                // The output side is coded separately with the same rule. A liquid input can
                // therefore still produce "G" here when the output fluid type string is something
                // other than Liquid or Water.
                if (clsGlobalVariables.Sizing.G_sOutputFluidType == "Liquid" || clsGlobalVariables.Sizing.G_sOutputFluidType == "Water")
                {
                    dr["OutputFluidType"] = "L";
                }
                else
                {
                    dr["OutputFluidType"] = "G";
                }
                dr["TagNo"] = clsGlobalVariables.Sizing.G_sTagDescription;

                // BuildVersion is read from appSettings. If the key is missing, the indexer
                // returns null, ToString throws, and the method ends through the outer catch
                // without adding a row.
                dr["VersionReleaseDate"] = "Application Version : " + ConfigurationSettings.AppSettings["BuildVersion"].ToString();

                dr["lblReleaseDate"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resReleaseDate,
                    clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + " :";
                // The build version is joined with two spaces to the BuildDate of the first row of
                // dtVersion, which must hold at least one row. The "/" in the pattern stands for
                // the current culture's date separator, and any "/" in the result is then replaced
                // by ".". A culture that uses "/" therefore yields a dd.MM.yyyy style date.
                dr["ReleaseDate"] = ConfigurationSettings.AppSettings["BuildVersion"].ToString() + "  " + Convert.ToDateTime(dtVersion.Rows[0]["BuildDate"]).ToString("dd/MM/yyyy").Replace("/", ".");

                #endregion

                #region Operating conditions
                // Operating conditions are copied as the strings the sizing step already produced,
                // with no parsing or unit conversion. An empty string stays empty, and the
                // velocity and flange checks below use that emptiness to tell which of min, norm
                // and max were entered.
                dr["InletPressureMin"] = clsGlobalVariables.Sizing.G_sInletPressureMin;
                dr["InletPressureNorm"] = clsGlobalVariables.Sizing.G_sInletPressureNorm;
                dr["InletPressureMax"] = clsGlobalVariables.Sizing.G_sInletPressureMax;

                dr["OutletPressureMin"] = clsGlobalVariables.Sizing.G_sOutletPressureMin;
                dr["OutletPressureNorm"] = clsGlobalVariables.Sizing.G_sOutletPressureNorm;
                dr["OutletPressureMax"] = clsGlobalVariables.Sizing.G_sOutletPressureMax;

                dr["TemperatureMin"] = clsGlobalVariables.Sizing.G_sTemperatureMin;
                dr["TemperatureNorm"] = clsGlobalVariables.Sizing.G_sTemperatureNorm;
                dr["TemperatureMax"] = clsGlobalVariables.Sizing.G_sTemperatureMax;

                dr["FlowrateMin"] = clsGlobalVariables.Sizing.G_sFlowrateMin;
                dr["FlowrateNorm"] = clsGlobalVariables.Sizing.G_sFlowrateNorm;
                dr["FlowrateMax"] = clsGlobalVariables.Sizing.G_sFlowrateMax;

                // Relative density for non-steam fluids: any value other than the exact text "0"
                // is copied. An exact "0" is shown as "0" only when the user changed fluid
                // properties, and as a blank otherwise. The test is on text, so "0.0" does not
                // count as zero and is copied.
                if (clsGlobalVariables.Sizing.G_sInputFluidType != "Steam")

                {
                    if (clsGlobalVariables.Sizing.G_sRelativeDensityMin != "0")
                    {
                        dr["RelativeDensityMin"] = clsGlobalVariables.Sizing.G_sRelativeDensityMin;
                    }
                    else
                    {
                        if (clsGlobalVariables.Sizing.G_bIsUserChange)
                        {
                            dr["RelativeDensityMin"] = "0";
                        }
                        else
                        {
                            dr["RelativeDensityMin"] = "";
                        }
                    }
                    if (clsGlobalVariables.Sizing.G_sRelativeDensityNorm != "0")
                    {
                        dr["RelativeDensityNorm"] = clsGlobalVariables.Sizing.G_sRelativeDensityNorm;
                    }
                    else
                    {
                        if (clsGlobalVariables.Sizing.G_bIsUserChange)
                        {
                            dr["RelativeDensityNorm"] = "0";
                        }
                        else
                        {
                            dr["RelativeDensityNorm"] = "";
                        }
                    }
                    if (clsGlobalVariables.Sizing.G_sRelativeDensityMax != "0")
                    {
                        dr["RelativeDensityMax"] = clsGlobalVariables.Sizing.G_sRelativeDensityMax;
                    }
                    else
                    {
                        if (clsGlobalVariables.Sizing.G_bIsUserChange)
                        {
                            dr["RelativeDensityMax"] = "0";
                        }
                        else
                        {
                            dr["RelativeDensityMax"] = "";
                        }
                    }
                }
                else
                {
                    // For steam, a cell is written only when the value is the exact text "0",
                    // using the same user-change rule. Any other steam value leaves the column at
                    // its row default.
                    if (clsGlobalVariables.Sizing.G_sRelativeDensityMin == "0")
                    {
                        if (clsGlobalVariables.Sizing.G_bIsUserChange)
                        {
                            dr["RelativeDensityMin"] = "0";
                        }
                        else
                        {
                            dr["RelativeDensityMin"] = "";
                        }
                    }
                    if (clsGlobalVariables.Sizing.G_sRelativeDensityNorm == "0")
                    {
                        if (clsGlobalVariables.Sizing.G_bIsUserChange)
                        {
                            dr["RelativeDensityNorm"] = "0";
                        }
                        else
                        {
                            dr["RelativeDensityNorm"] = "";
                        }
                    }
                    if (clsGlobalVariables.Sizing.G_sRelativeDensityMax == "0")
                    {
                        if (clsGlobalVariables.Sizing.G_bIsUserChange)
                        {
                            dr["RelativeDensityMax"] = "0";
                        }
                        else
                        {
                            dr["RelativeDensityMax"] = "";
                        }
                    }
                }
                #endregion

                #region Operating calculations
                // Kv, Cv and Kvs results are copied unchanged for all three cases. The Cv cells
                // take their values from the G_sCvs globals.
                dr["KvMin"] = clsGlobalVariables.Sizing.G_sKvMin;
                dr["KvNorm"] = clsGlobalVariables.Sizing.G_sKvNorm;
                dr["KvMax"] = clsGlobalVariables.Sizing.G_sKvMax;
                dr["CvMin"] = clsGlobalVariables.Sizing.G_sCvsMin;
                dr["CvNorm"] = clsGlobalVariables.Sizing.G_sCvsNorm;
                dr["CvMax"] = clsGlobalVariables.Sizing.G_sCvsMax;
                dr["KvsMin"] = clsGlobalVariables.Sizing.G_sKvsMin;
                dr["KvsNorm"] = clsGlobalVariables.Sizing.G_sKvsNorm;
                dr["KvsMax"] = clsGlobalVariables.Sizing.G_sKvsMax;
                // A velocity cell is filled only when that case's inlet pressure text is
                // non-empty, so a case that was not entered stays blank. Each cell reads "inlet /
                // outlet", and an exact "0" on either side becomes "CNC*". For example, inlet
                // "3.2" with outlet "0" gives "3.2 / CNC*", and both zero give "CNC* / CNC*".
                if (Convert.ToString(dr["InletPressureMin"]) != "")
                {

                    if (clsGlobalVariables.Sizing.G_sInletVelocityMin != "0" && clsGlobalVariables.Sizing.G_sOutletVelocityMin != "0")
                    {
                        dr["VelocityMin"] = clsGlobalVariables.Sizing.G_sInletVelocityMin + " / " + clsGlobalVariables.Sizing.G_sOutletVelocityMin;
                    }
                    else if (clsGlobalVariables.Sizing.G_sInletVelocityMin == "0" && clsGlobalVariables.Sizing.G_sOutletVelocityMin != "0")
                    {
                        dr["VelocityMin"] = "CNC* / " + clsGlobalVariables.Sizing.G_sOutletVelocityMin;
                    }
                    else if (clsGlobalVariables.Sizing.G_sInletVelocityMin != "0" && clsGlobalVariables.Sizing.G_sOutletVelocityMin == "0")
                    {
                        dr["VelocityMin"] = clsGlobalVariables.Sizing.G_sInletVelocityMin + " / CNC*";
                    }
                    else
                    {
                        dr["VelocityMin"] = "CNC* / CNC*";
                    }
                }
                // The same rule applies to the norm case. The check reads the row cell rather than
                // the global, so the pressure columns must be assigned before this point.
                if (Convert.ToString(dr["InletPressureNorm"]) != "")
                {
                    if (clsGlobalVariables.Sizing.G_sInletVelocityNorm != "0" && clsGlobalVariables.Sizing.G_sOutletVelocityNorm != "0")
                    {
                        dr["VelocityNorm"] = clsGlobalVariables.Sizing.G_sInletVelocityNorm + " / " + clsGlobalVariables.Sizing.G_sOutletVelocityNorm;
                    }
                    else if (clsGlobalVariables.Sizing.G_sInletVelocityNorm == "0" && clsGlobalVariables.Sizing.G_sOutletVelocityNorm != "0")
                    {
                        dr["VelocityNorm"] = "CNC* / " + clsGlobalVariables.Sizing.G_sOutletVelocityNorm;
                    }
                    else if (clsGlobalVariables.Sizing.G_sInletVelocityNorm != "0" && clsGlobalVariables.Sizing.G_sOutletVelocityNorm == "0")
                    {
                        dr["VelocityNorm"] = clsGlobalVariables.Sizing.G_sInletVelocityNorm + " / CNC*";
                    }
                    else
                    {
                        dr["VelocityNorm"] = "CNC* / CNC*";
                    }
                }
                // The same rule applies to the max case, guarded by the max inlet pressure cell.
                if (Convert.ToString(dr["InletPressureMax"]) != "")
                {
                    if (clsGlobalVariables.Sizing.G_sInletVelocityMax != "0" && clsGlobalVariables.Sizing.G_sOutletVelocityMax != "0")
                    {
                        dr["VelocityMax"] = clsGlobalVariables.Sizing.G_sInletVelocityMax + " / " + clsGlobalVariables.Sizing.G_sOutletVelocityMax;
                    }
                    else if (clsGlobalVariables.Sizing.G_sInletVelocityMax == "0" && clsGlobalVariables.Sizing.G_sOutletVelocityMax != "0")
                    {
                        dr["VelocityMax"] = "CNC* / " + clsGlobalVariables.Sizing.G_sOutletVelocityMax;
                    }
                    else if (clsGlobalVariables.Sizing.G_sInletVelocityMax != "0" && clsGlobalVariables.Sizing.G_sOutletVelocityMax == "0")
                    {
                        dr["VelocityMax"] = clsGlobalVariables.Sizing.G_sInletVelocityMax + " / CNC*";
                    }
                    else
                    {
                        dr["VelocityMax"] = "CNC* / CNC*";
                    }
                }

                // The raw noise strings are stored first, so every cell still holds a value even
                // if the conversion below throws part-way through.
                dr["NoiseMin"] = clsGlobalVariables.Sizing.G_sNoiseMin;
                dr["NoiseNorm"] = clsGlobalVariables.Sizing.G_sNoiseNorm;
                dr["NoiseMax"] = clsGlobalVariables.Sizing.G_sNoiseMax;

                // Noise conversion has its own try block, so a bad noise value only shows a
                // message and the row is still built. Min, norm and max are converted in that
                // order; if norm throws, min is already converted while norm and max keep their
                // raw text.
                try
                {
                    #region Noise_Convention
                    // Each noise value maps as follows. Null or empty stays unchanged, and "< 70"
                    // and "CNC*" stay as they are. A number below 70 becomes "< 70", and a number
                    // above 70 is rounded to a whole number with Math.Round's default
                    // round-half-to-even. Exactly 70 keeps its original text; for example, "65.3"
                    // gives "< 70", "82.6" gives "83" and "82.5" gives "82".
                    var sNoiseMin_ = clsGlobalVariables.Sizing.G_sNoiseMin;
                    if (!string.IsNullOrEmpty(sNoiseMin_))
                    {
                        if (sNoiseMin_ == "< 70")
                        {
                            sNoiseMin_ = "< 70";
                        }
                        else if (sNoiseMin_ == "CNC*")
                        {
                            sNoiseMin_ = "CNC*";
                        }
                        else
                        {
                            if (Convert.ToDouble(sNoiseMin_) < 70)
                            {
                                sNoiseMin_ = "< 70";
                            }
                            else if (Convert.ToDouble(sNoiseMin_) > 70)
                            {
                                sNoiseMin_ = Math.Round(Convert.ToDouble(sNoiseMin_)).ToString();
                            }
                        }

                    }
                    dr["NoiseMin"] = sNoiseMin_;

                    // The norm noise value follows the same mapping; its result replaces the raw
                    // text stored above.
                    var sNoiseNorm_ = clsGlobalVariables.Sizing.G_sNoiseNorm;
                    if (!string.IsNullOrEmpty(sNoiseNorm_))
                    {
                        if (sNoiseNorm_ == "< 70")
                        {
                            sNoiseNorm_ = "< 70";
                        }
                        else if (sNoiseNorm_ == "CNC*")
                        {
                            sNoiseNorm_ = "CNC*";
                        }
                        else
                        {
                            if (Convert.ToDouble(sNoiseNorm_) < 70)
                            {
                                sNoiseNorm_ = "< 70";
                            }
                            else if (Convert.ToDouble(sNoiseNorm_) > 70)
                            {
                                sNoiseNorm_ = Math.Round(Convert.ToDouble(sNoiseNorm_)).ToString();
                            }
                        }

                    }
                    dr["NoiseNorm"] = sNoiseNorm_;

                    // The max noise value follows the same mapping as min and norm.
                    var sNoiseMax_ = clsGlobalVariables.Sizing.G_sNoiseMax;
                    if (!string.IsNullOrEmpty(sNoiseMax_))
                    {
                        if (sNoiseMax_ == "< 70")
                        {
                            sNoiseMax_ = "< 70";
                        }
                        else if (sNoiseMax_ == "CNC*")
                        {
                            sNoiseMax_ = "CNC*";
                        }
                        else
                        {
                            if (Convert.ToDouble(sNoiseMax_) < 70)
                            {
                                sNoiseMax_ = "< 70";
                            }
                            else if (Convert.ToDouble(sNoiseMax_) > 70)
                            {
                                sNoiseMax_ = Math.Round(Convert.ToDouble(sNoiseMax_)).ToString();
                            }
                        }

                    }
                    dr["NoiseMax"] = sNoiseMax_;
                    #endregion
                }
                catch (Exception ex)
                {
                    // The full exception text is shown under a fixed English title. Execution then
                    // continues with the flashing fields, and the unconverted noise cells keep
                    // their raw text.
                    frmMessageBox.ShowMsg(ex.ToString(), "Noise Conversion Error",
                                              frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
                }

                // The flashing cells show each case's warning string unchanged. Only the
                // cavitation check further down looks inside these strings.
                dr["FlashingMin"] = clsGlobalVariables.Sizing.G_sWarningMin;
                dr["FlashingNorm"] = clsGlobalVariables.Sizing.G_sWarningNorm;
                dr["FlashingMax"] = clsGlobalVariables.Sizing.G_sWarningMax;
                // Flange diameters are built as "inlet / outlet" from two GetFlangeDiameterValue
                // calls with the "mmin" argument, again only for cases that have an inlet
                // pressure. The min text is parsed again near the end, where the number before its
                // first "(" is taken as the inlet flange size in mm.
                if (Convert.ToString(dr["InletPressureMin"]) != "")
                {
                    dr["FlangeDiameterMin"] = GetFlangeDiameterValue("mmin", clsGlobalVariables.Sizing.G_sInletFlangeDiameterMin) + " / " + GetFlangeDiameterValue("mmin", clsGlobalVariables.Sizing.G_sOutletFlangeDiameterMin);
                }

                if (Convert.ToString(dr["InletPressureNorm"]) != "")
                {
                    dr["FlangeDiameterNorm"] = GetFlangeDiameterValue("mmin", clsGlobalVariables.Sizing.G_sInletFlangeDiameterNorm) + " / " + GetFlangeDiameterValue("mmin", clsGlobalVariables.Sizing.G_sOutletFlangeDiameterNorm);
                }

                if (Convert.ToString(dr["InletPressureMax"]) != "")
                {
                    dr["FlangeDiameterMax"] = GetFlangeDiameterValue("mmin", clsGlobalVariables.Sizing.G_sInletFlangeDiameterMax) + " / " + GetFlangeDiameterValue("mmin", clsGlobalVariables.Sizing.G_sOutletFlangeDiameterMax);
                }

                // Unit columns get their display text from GetDisplayUnitValue, keyed by a
                // quantity category. For liquids, the InletPressureUOM result is reused below as
                // the unit of vapour and critical pressure.
                dr["InletPressureUOM"] = GetDisplayUnitValue(Convert.ToString(clsGlobalVariables.Sizing.G_sInletPressureUOM), "Pressure");
                dr["OutletPressureUOM"] = GetDisplayUnitValue(Convert.ToString(clsGlobalVariables.Sizing.G_sOutletPressureUOM), "Pressure");
                dr["TemperatureUOM"] = GetDisplayUnitValue(Convert.ToString(clsGlobalVariables.Sizing.G_sTemperatureUOM), "Temperature");

                if (Convert.ToString(dr["PipeSizeUOM"]) == "in")
                {
                    dr["PipeSizeUOM"] = "inches";
                }
                dr["VelocityUOM"] = GetDisplayUnitValue(Convert.ToString(clsGlobalVariables.Sizing.G_sVelocityUOM), "Velocity");
                dr["RelativeDensityUOM"] = GetDisplayUnitValue(Convert.ToString(clsGlobalVariables.Sizing.G_sRelDensityUOM), "Density");
                dr["AbsoluteViscosityUOM"] = GetDisplayUnitValue(Convert.ToString(clsGlobalVariables.Sizing.G_sAbsoluteViscosityUOM), "Viscosity");
                // Pipe sizes come from GetAttributeValue with the "mmin" argument. The final block
                // expects both results to contain "(" and parses the number in front of it.
                dr["PipeSizeMin"] = GetAttributeValue("mmin", Convert.ToString(clsGlobalVariables.Sizing.G_sPipeSizeMin));
                dr["PipeSizeMax"] = GetAttributeValue("mmin", Convert.ToString(clsGlobalVariables.Sizing.G_sPipeSizeMax));

                // Valve velocity limits use the same "inlet / outlet" and "CNC*" rule as pipe
                // velocities. Unlike those, they are written for all three cases without checking
                // the inlet pressure, so an unused case shows "CNC* / CNC*" when both limits are
                // "0".
                if (clsGlobalVariables.Sizing.G_sFlangeInletVelocityMin != "0" && clsGlobalVariables.Sizing.G_sFlangeOutletVelocityMin != "0")
                {
                    dr["VelocityLimitMin"] = clsGlobalVariables.Sizing.G_sFlangeInletVelocityMin + " / " + clsGlobalVariables.Sizing.G_sFlangeOutletVelocityMin;
                }
                else if (clsGlobalVariables.Sizing.G_sFlangeInletVelocityMin == "0" && clsGlobalVariables.Sizing.G_sFlangeOutletVelocityMin != "0")
                {
                    dr["VelocityLimitMin"] = "CNC* / " + clsGlobalVariables.Sizing.G_sFlangeOutletVelocityMin;
                }
                else if (clsGlobalVariables.Sizing.G_sFlangeInletVelocityMin != "0" && clsGlobalVariables.Sizing.G_sFlangeOutletVelocityMin == "0")
                {
                    dr["VelocityLimitMin"] = clsGlobalVariables.Sizing.G_sFlangeInletVelocityMin + " / CNC*";
                }
                else
                {
                    dr["VelocityLimitMin"] = "CNC* / CNC*";
                }

                if (clsGlobalVariables.Sizing.G_sFlangeInletVelocityNorm != "0" && clsGlobalVariables.Sizing.G_sFlangeOutletVelocityNorm != "0")
                {
                    dr["VelocityLimitNorm"] = clsGlobalVariables.Sizing.G_sFlangeInletVelocityNorm + " / " + clsGlobalVariables.Sizing.G_sFlangeOutletVelocityNorm;
                }
                else if (clsGlobalVariables.Sizing.G_sFlangeInletVelocityNorm == "0" && clsGlobalVariables.Sizing.G_sFlangeOutletVelocityNorm != "0")
                {
                    dr["VelocityLimitNorm"] = "CNC* / " + clsGlobalVariables.Sizing.G_sFlangeOutletVelocityNorm;
                }
                else if (clsGlobalVariables.Sizing.G_sFlangeInletVelocityNorm != "0" && clsGlobalVariables.Sizing.G_sFlangeOutletVelocityNorm == "0")
                {
                    dr["VelocityLimitNorm"] = clsGlobalVariables.Sizing.G_sFlangeInletVelocityNorm + " / CNC*";
                }
                else
                {
                    dr["VelocityLimitNorm"] = "CNC* / CNC*";
                }

                if (clsGlobalVariables.Sizing.G_sFlangeInletVelocityMax != "0" && clsGlobalVariables.Sizing.G_sFlangeOutletVelocityMax != "0")
                {
                    dr["VelocityLimitMax"] = clsGlobalVariables.Sizing.G_sFlangeInletVelocityMax + " / " + clsGlobalVariables.Sizing.G_sFlangeOutletVelocityMax;
                }
                else if (clsGlobalVariables.Sizing.G_sFlangeInletVelocityMax == "0" && clsGlobalVariables.Sizing.G_sFlangeOutletVelocityMax != "0")
                {
                    dr["VelocityLimitMax"] = "CNC* / " + clsGlobalVariables.Sizing.G_sFlangeOutletVelocityMax;
                }
                else if (clsGlobalVariables.Sizing.G_sFlangeInletVelocityMax != "0" && clsGlobalVariables.Sizing.G_sFlangeOutletVelocityMax == "0")
                {
                    dr["VelocityLimitMax"] = clsGlobalVariables.Sizing.G_sFlangeInletVelocityMax + " / CNC*";
                }
                else
                {
                    dr["VelocityLimitMax"] = "CNC* / CNC*";
                }

                // Valve selection cells. When sType is null, nothing is written and the columns
                // keep their defaults; an empty type blanks all three. Otherwise, a non-null
                // article of exactly 4 characters also blanks them, and a null article with a
                // non-empty type writes nothing.
                if (clsGlobalVariables.ValveFinder.Instance().sType != null)
                {
                    if (clsGlobalVariables.ValveFinder.Instance().sType.ToString() == string.Empty)
                    {
                        dr["ValveType"] = "";
                        dr["ArticleNumber"] = "";
                        dr["ArticleDescription"] = "";
                    }

                    else if (clsGlobalVariables.ValveFinder.Instance().sArticle != null)
                    {
                        if (clsGlobalVariables.ValveFinder.Instance().sArticle.Length == 4)
                        {
                            dr["ValveType"] = "";
                            dr["ArticleNumber"] = "";
                            dr["ArticleDescription"] = "";
                        }
                        else
                        {
                            // Here the type is known to be non-empty, so the inner check always
                            // passes and the article number is copied. The description is written
                            // only when both the type and article cells are non-empty; an empty
                            // article therefore gives a blank description.
                            dr["ValveType"] = clsGlobalVariables.ValveFinder.Instance().sType;
                            if (clsGlobalVariables.ValveFinder.Instance().sType.ToString() != string.Empty)
                            {
                                dr["ArticleNumber"] = clsGlobalVariables.ValveFinder.Instance().sArticle;
                            }


                            if (Convert.ToString(dr["ValveType"]).Length > 0 && Convert.ToString(dr["ArticleNumber"]).Length > 0)
                            {
                                dr["ArticleDescription"] = clsGlobalVariables.ValveFinder.Instance().sArticleDescription;
                            }
                            else
                            {
                                dr["ArticleDescription"] = "";
                            }
                        }
                    }
                }
                // Reduction ratios are written only for regulator type 101. Note that the min
                // value goes into the column named ReductionRatio, with no Min suffix; for other
                // types all three columns keep their defaults.
                if (clsGlobalVariables.ValveFinder.Instance().iRegulatorType == 101)
                {
                    dr["ReductionRatio"] = clsGlobalVariables.Sizing.G_sReductionRatioMin;
                    dr["ReductionRatioNorm"] = clsGlobalVariables.Sizing.G_sReductionRatioNorm;
                    dr["ReductionRatioMax"] = clsGlobalVariables.Sizing.G_sReductionRatioMax;
                }
                // Fixed captions have a superscript mark (¹, ² or ³) appended after the localized
                // text. Each lblCaption…S column holds the short symbol printed beside its
                // caption, such as Lp, D or Cvs.
                dr["Caption5"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resPredNoisePressLevel,
                 clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + "³";
                dr["lblCaption5S"] = "Lp";
                dr["Caption6"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resPipeSize,
                  clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + "²";
                dr["lblCaption6S"] = "D";
                dr["Caption7"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resCvsValue,
                  clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + "¹";
                dr["lblCaption7S"] = "Cvs";

                dr["KvValueLabel"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resKvValue,
                  clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + "¹";

                // For liquid and water, caption slots 1, 2 and 4 hold vapour pressure, critical
                // pressure and viscosity. The gas branch below puts different properties into the
                // same columns, so the report layout stays fixed while the meaning of those
                // columns changes with fluid type.
                if (clsGlobalVariables.Sizing.G_sInputFluidType == "Liquid" || clsGlobalVariables.Sizing.G_sInputFluidType == "Water")
                {
                    dr["Caption1"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resVapourPressure,
                     clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                    dr["lblCaption1S"] = "Pv";
                    dr["Caption2"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resCriticalPressure,
                     clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                    dr["lblCaption2S"] = "Pc";

                    dr["Caption4"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resKinematicViscosity,
                     clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                    dr["lblCaption4S"] = "v";


                    // This switch sets the final viscosity caption. "mPas" and any unit text not
                    // listed take the absolute viscosity caption, while the four listed kinematic
                    // units take the kinematic caption. Matching uses the display text from
                    // GetDisplayUnitValue, so a case fires only when that text equals one of these
                    // strings exactly.
                    switch (dr["AbsoluteViscosityUOM"].ToString())
                    {
                        case "mPas":
                        default:
                            dr["Caption4"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resAbsViscosity,
                             clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                            dr["lblCaption4S"] = "v";
                            break;
                        case "cSt (Centistokes)":
                        case "mm²/s":
                        case "SSU":
                        case "m²/s":
                            dr["Caption4"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resKinematicViscosity,
                             clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                            dr["lblCaption4S"] = "v";
                            break;
                    }
                    // Vapour pressures are copied unchanged. Critical pressures and viscosities
                    // follow the zero rule: an exact "0" shows "0" after a user change and a blank
                    // otherwise, and any other text is copied.
                    dr["VapourPressureMin"] = clsGlobalVariables.Sizing.G_sVapourPressureMin;
                    dr["VapourPressureNorm"] = clsGlobalVariables.Sizing.G_sVapourPressureNorm;
                    dr["VapourPressureMax"] = clsGlobalVariables.Sizing.G_sVapourPressureMax;

                    if (clsGlobalVariables.Sizing.G_sCriticalPressureMin == "0")
                    {
                        if (clsGlobalVariables.Sizing.G_bIsUserChange)
                        {
                            dr["CriticalPressureMin"] = "0";
                        }
                        else
                        {
                            dr["CriticalPressureMin"] = "";
                        }
                    }
                    else
                    {
                        dr["CriticalPressureMin"] = clsGlobalVariables.Sizing.G_sCriticalPressureMin;
                    }

                    if (clsGlobalVariables.Sizing.G_sCriticalPressureNorm == "0")
                    {
                        if (clsGlobalVariables.Sizing.G_bIsUserChange)
                        {
                            dr["CriticalPressureNorm"] = "0";
                        }
                        else
                        {
                            dr["CriticalPressureNorm"] = "";
                        }
                    }
                    else
                    {
                        dr["CriticalPressureNorm"] = clsGlobalVariables.Sizing.G_sCriticalPressureNorm;
                    }

                    if (clsGlobalVariables.Sizing.G_sCriticalPressureMax == "0")
                    {
                        if (clsGlobalVariables.Sizing.G_bIsUserChange)
                        {
                            dr["CriticalPressureMax"] = "0";
                        }
                        else
                        {
                            dr["CriticalPressureMax"] = "";
                        }
                    }
                    else
                    {
                        dr["CriticalPressureMax"] = clsGlobalVariables.Sizing.G_sCriticalPressureMax;

                    }

                    if (clsGlobalVariables.Sizing.G_sViscosityMin == "0")
                    {
                        if (clsGlobalVariables.Sizing.G_bIsUserChange)
                        {
                            dr["ViscosityMin"] = "0";
                        }
                        else
                        {
                            dr["ViscosityMin"] = "";
                        }
                    }
                    else
                    {
                        dr["ViscosityMin"] = clsGlobalVariables.Sizing.G_sViscosityMin;
                    }

                    if (clsGlobalVariables.Sizing.G_sViscosityNorm == "0")
                    {
                        if (clsGlobalVariables.Sizing.G_bIsUserChange)
                        {
                            dr["ViscosityNorm"] = "0";
                        }
                        else
                        {
                            dr["ViscosityNorm"] = "";
                        }
                    }
                    else
                    {

                        dr["ViscosityNorm"] = clsGlobalVariables.Sizing.G_sViscosityNorm;
                    }

                    if (clsGlobalVariables.Sizing.G_sViscosityMax == "0")
                    {
                        if (clsGlobalVariables.Sizing.G_bIsUserChange)
                        {
                            dr["ViscosityMax"] = "0";
                        }
                        else
                        {
                            dr["ViscosityMax"] = "";
                        }
                    }
                    else
                    {
                        dr["ViscosityMax"] = clsGlobalVariables.Sizing.G_sViscosityMax;
                    }

                    // Vapour and critical pressure take the inlet pressure unit. This copy must
                    // come after InletPressureUOM is assigned, or it would copy an empty default.
                    dr["VapourPressureUOM"] = dr["InletPressureUOM"];
                    dr["CriticalPressureUOM"] = dr["InletPressureUOM"];
                }
                else if (clsGlobalVariables.Sizing.G_sInputFluidType == "Gas" || clsGlobalVariables.Sizing.G_sInputFluidType == "Steam")
                {
                    dr["Caption1"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resSpHeatRatio,
                     clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                    dr["lblCaption1S"] = "Fy";
                    dr["Caption2"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resMoleWeight,
                     clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                    dr["lblCaption2S"] = "M";

                    dr["Caption4"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resCompressibilityFactor,
                     clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                    dr["lblCaption4S"] = "Z";

                    dr["VapourPressureMin"] = clsGlobalVariables.Sizing.G_sSpecificHeatRatioMin;
                    dr["VapourPressureNorm"] = clsGlobalVariables.Sizing.G_sSpecificHeatRatioNorm;
                    dr["VapourPressureMax"] = clsGlobalVariables.Sizing.G_sSpecificHeatRatioMax;


                    if (clsGlobalVariables.Sizing.G_sMolecularWtMin == "0")
                    {
                        if (clsGlobalVariables.Sizing.G_bIsUserChange)
                        {
                            dr["CriticalPressureMin"] = "0";
                        }
                        else
                        {
                            dr["CriticalPressureMin"] = "";
                        }
                    }
                    else
                    {
                        dr["CriticalPressureMin"] = clsGlobalVariables.Sizing.G_sMolecularWtMin;
                    }

                    if (clsGlobalVariables.Sizing.G_sMolecularWtNorm == "0")
                    {
                        if (clsGlobalVariables.Sizing.G_bIsUserChange)
                        {
                            dr["CriticalPressureNorm"] = "0";
                        }
                        else
                        {
                            dr["CriticalPressureNorm"] = "";
                        }
                    }
                    else
                    {
                        dr["CriticalPressureNorm"] = clsGlobalVariables.Sizing.G_sMolecularWtNorm;
                    }

                    if (clsGlobalVariables.Sizing.G_sMolecularWtMax == "0")
                    {
                        if (clsGlobalVariables.Sizing.G_bIsUserChange)
                        {
                            dr["CriticalPressureMax"] = "0";
                        }
                        else
                        {
                            dr["CriticalPressureMax"] = "";
                        }
                    }
                    else
                    {
                        dr["CriticalPressureMax"] = clsGlobalVariables.Sizing.G_sMolecularWtMax;

                    }

                    if (clsGlobalVariables.Sizing.G_sCompressZMin == "0")
                    {
                        if (clsGlobalVariables.Sizing.G_bIsUserChange)
                        {
                            dr["ViscosityMin"] = "0";
                        }
                        else
                        {
                            dr["ViscosityMin"] = "";
                        }
                    }
                    else
                    {
                        dr["ViscosityMin"] = clsGlobalVariables.Sizing.G_sCompressZMin;
                    }

                    if (clsGlobalVariables.Sizing.G_sCompressZNorm == "0")
                    {
                        if (clsGlobalVariables.Sizing.G_bIsUserChange)
                        {
                            dr["ViscosityNorm"] = "0";
                        }
                        else
                        {
                            dr["ViscosityNorm"] = "";
                        }
                    }
                    else
                    {
                        dr["ViscosityNorm"] = clsGlobalVariables.Sizing.G_sCompressZNorm;
                    }

                    if (clsGlobalVariables.Sizing.G_sCompressZMax == "0")
                    {
                        if (clsGlobalVariables.Sizing.G_bIsUserChange)
                        {
                            dr["ViscosityMax"] = "0";
                        }
                        else
                        {
                            dr["ViscosityMax"] = "";
                        }
                    }
                    else
                    {
                        dr["ViscosityMax"] = clsGlobalVariables.Sizing.G_sCompressZMax;
                    }

                    // The units follow the new meanings: molecular weight is shown in kg/Kmol,
                    // while the ratio and Z columns get no unit. AbsoluteViscosityUOM is cleared
                    // here even though a display unit was looked up for it earlier.
                    dr["VapourPressureUOM"] = "";
                    dr["CriticalPressureUOM"] = "kg/Kmol";
                    dr["AbsoluteViscosityUOM"] = "";
                }
                // sLiquidType stays empty unless one of the three fluid branches below runs. An
                // empty value is treated as non-mass when the flow symbol is chosen.
                string sLiquidType = string.Empty;
                // The helper is fetched from objObjectClass. Its GetFlowType_FromDatabase result
                // is used only in the comparison with "Mass" below.
                Sizing_GetDataFromDatabase QuaroDor = objObjectClass.clsGetLiquidDataFromDatabase_Instance();
                // Here the fluid type is compared with enum member names rather than string
                // literals. Each fluid kind passes its own category to both lookups, such as
                // "LIQUIDFLOW" with "LiquidFlow", or "SteamFLOW" with "SteamFlow".
                if (clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Liquid.ToString() || clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Water.ToString())
                {
                    sLiquidType = QuaroDor.GetFlowType_FromDatabase(clsGlobalVariables.Sizing.G_sFlowrateUOM, "LIQUIDFLOW");
                    dr["FlowrateUOM"] = GetDisplayUnitValue(Convert.ToString(clsGlobalVariables.Sizing.G_sFlowrateUOM), "LiquidFlow");
                }
                else if (clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Gas.ToString())
                {
                    sLiquidType = QuaroDor.GetFlowType_FromDatabase(clsGlobalVariables.Sizing.G_sFlowrateUOM, "GASFLOW");
                    dr["FlowrateUOM"] = GetDisplayUnitValue(Convert.ToString(clsGlobalVariables.Sizing.G_sFlowrateUOM), "GasFlow");
                }
                else if (clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Steam.ToString())
                {
                    sLiquidType = QuaroDor.GetFlowType_FromDatabase(clsGlobalVariables.Sizing.G_sFlowrateUOM, "SteamFLOW");
                    dr["FlowrateUOM"] = GetDisplayUnitValue(Convert.ToString(clsGlobalVariables.Sizing.G_sFlowrateUOM), "SteamFlow");
                }
                Thread.CurrentThread.CurrentCulture = clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo;
                Thread.CurrentThread.CurrentUICulture = clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo;
                // Both branches use the same flow rate caption. Only the symbol differs: W when
                // the lookup returned "Mass", and Q for anything else, including an empty result.
                if (sLiquidType == "Mass")
                {
                    dr["Caption3"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resFlowRt,
                     clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                    dr["lblCaption3S"] = "W";
                }
                else if (sLiquidType != "Mass")
                {
                    dr["Caption3"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resFlowRt,
                     clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                    dr["lblCaption3S"] = "Q";
                }

                #endregion

                #region Additional Information
                // Submitter details come from the user preference singleton. The report date is
                // today's date, turned into the same dd.MM.yyyy style as the build date by the
                // same slash replacement.
                dr["SubmittedBy"] = clsGlobalVariables.UserPreferances.Instance().sUserName;
                dr["Company"] = clsGlobalVariables.UserPreferances.Instance().sCompanyName;
                dr["ContactInfo"] = clsGlobalVariables.UserPreferances.Instance().sUserContact;
                dr["UserEmail"] = clsGlobalVariables.UserPreferances.Instance().sUserEmail;
                dr["Date"] = System.DateTime.Now.Date.ToString("dd/MM/yyyy").Replace("/", ".");
                dr["PageFooter"] = sPageFooter;
                #endregion
                #region Warning Message
                // The culture is set again before the warning texts are built. This has no further
                // effect unless something in between changed it.
                Thread.CurrentThread.CurrentCulture = clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo;
                Thread.CurrentThread.CurrentUICulture = clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo;
                // If any case's warning string contains "Cavitation", the message is first
                // blanked. The warning id checks below then overwrite it when id 2 or id 3 is
                // present; id 2 wins because it is tested first.
                if (clsGlobalVariables.Sizing.G_sWarningMin.Contains("Cavitation") || clsGlobalVariables.Sizing.G_sWarningNorm.Contains("Cavitation") || clsGlobalVariables.Sizing.G_sWarningMax.Contains("Cavitation"))
                {
                    dr["CavitationMessage"] = "";
                }
                if (clsGlobalVariables.objclsGlobalVariables.WarningsId.Contains("2"))
                {
                    dr["CavitationMessage"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resTheConeStellit,
                     clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                }
                else if (clsGlobalVariables.objclsGlobalVariables.WarningsId.Contains("3"))
                {
                    dr["CavitationMessage"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resConeAndSeat,
                     clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                }
                // With no valve size and warning 4, the message gives the pipe extension, for
                // example the localized text followed by " to 150 mm.". With a nonzero valve size
                // whose text differs from the PipeSizeMin cell, the message lists the upstream and
                // downstream pipe sizes instead. The final block may still clear or rewrite this
                // message.
                if (clsGlobalVariables.ValveFinder.Instance().iValveSize == 0 && clsGlobalVariables.objclsGlobalVariables.WarningsId.Contains("4"))
                {
                    dr["PipeExtensionMessage"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resPipeExtension,
                     clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + " to " + clsGlobalVariables.Sizing.G_sPipeExtension + ".";
                }
                else if (Convert.ToString(clsGlobalVariables.ValveFinder.Instance().iValveSize) != "0" && Convert.ToString(dr["PipeSizeMin"]) != Convert.ToString(clsGlobalVariables.ValveFinder.Instance().iValveSize))
                {
                    dr["PipeExtensionMessage"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resUpstream,
                     clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + " " + dr["PipeSizeMin"] + " " + string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resDownstream,
                     clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + " " + dr["PipeSizeMax"];
                }
                // The vapour pressure note is added only when the helper reports the current fluid
                // id as one of its extra fluids. The fluid id is converted to a string first.
                if (obj.IsExtraFluidForBratemexProperties(Convert.ToString(clsGlobalVariables.Sizing.G_sFluidId)))
                {
                    dr["VapourPressureMessage"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resVapourTakenAt20dec,
                     clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                }
                // Warning id 5 adds the pressure-loss note. Without it, the column keeps its
                // default.
                if (clsGlobalVariables.objclsGlobalVariables.WarningsId.Contains("5"))
                {
                    dr["PressureLossMessage"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resPressureLossCalNot,
                     clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                }
                #endregion

                #region Multiple language change


                #region Specification


                // Static labels for the sheet follow. Header field labels get " :" appended, while
                // table captions such as inlet pressure or velocity are used without a suffix.
                dr["lblProjectName"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resProName,
                 clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + " :";
                dr["lblRegulatorType"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resRegTyp,
                 clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + " :";
                dr["lblTagNo"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resTagNo,
                 clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + " :";
                dr["lblLineItem"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resLineItem,
                 clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + " :";
                dr["lblFluidName"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resFluidNm,
                 clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + " :";
                dr["lblFluidState"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resFluidState1,
                 clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + " :";

                dr["lblInletPressure"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resInletPressureP1,
                 clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);

                dr["lblOutlatPressure"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resOutletPressurep2,
                 clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);

                dr["lblTemprature"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resTempt1,
                 clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                dr["lblDensity"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resDensity,
                 clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                dr["lblPipVelData"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resPipeVelocity,
                 clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                dr["lblPipUpStreamDownStream"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resPipUpDownStreamVelC,
                 clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                dr["lblReqKvs"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resReqKvs,
                 clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                dr["lblCalulations"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resCalculations,
                 clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                dr["lblFlangeDia"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resFlangeDia,
                 clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                dr["lblvalveInOutVelo"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resValveInOutvelo,
                 clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                dr["lblRedRatio"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resReductionRatio,
                 clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                dr["lblWorning"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resWarning,
                 clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                dr["lblInfoMsg"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resInfoMsg,
               clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                dr["lblCavitation"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resCavitation,
                clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                dr["lblPipeExtention"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resPipeExtension,
              clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                dr["lblVapourPressure"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resVapourPressure,
              clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                dr["lblPressureLoss"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resPressLoss,
                 clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);

                // The article labels follow the article cells. They are blanked when the type is
                // empty or the article has exactly 4 characters, and shown otherwise. A null
                // article always shows the labels; Convert.ToString turns a null type into an
                // empty string rather than throwing.
                if (clsGlobalVariables.ValveFinder.Instance().sArticle != null)
                {
                    if (Convert.ToString(clsGlobalVariables.ValveFinder.Instance().sType) == string.Empty || clsGlobalVariables.ValveFinder.Instance().sArticle.Length == 4)
                    {
                        dr["lblValveType"] = "";
                        dr["lblArticleNo"] = "";
                        dr["lblArticleDesc"] = "";
                    }
                    else
                    {
                        dr["lblValveType"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resValveType,
                         clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + ":";
                        dr["lblArticleNo"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resArticleNo,
                         clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + ":";
                        dr["lblArticleDesc"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resArticleDescription,
                         clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + ":";
                    }
                }
                else
                {
                    dr["lblValveType"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resValveType,
                         clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + ":";
                    dr["lblArticleNo"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resArticleNo,
                     clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + ":";
                    dr["lblArticleDesc"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resArticleDescription,
                     clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + ":";
                }

                #endregion


                #region Additional

                dr["lblSpecification"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resSpecification,
               clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);

                dr["lblSubmittedBy"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resSubmittedBy,
                 clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + " :";
                dr["lblCompany"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resCompany,
                 clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + " :";
                dr["lblContactNo"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resContactInfo,
                 clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + " :";
                dr["lblUserEmail"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resUserEmail,
                 clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + " :";
                dr["lblReportGeneration"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resReportGenDate,
                 clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + " :";
                dr["lblStanderdUser"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resStandardsUsed,
                 clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                dr["lblCNC"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resCNC,
                 clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                dr["lblNoLiability"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resNoLiability,
                 clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                dr["lblUnits"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resUnits,
                 clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                dr["lblSolution"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resSolution,
                 clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                dr["lblSizingProperties"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.requaroDorProperties,
                 clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                dr["lblApplicationVersion"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resApplicationVersion,
               clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + " :";
                dr["lblValveDataVersion"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resValveDataVersion,
               clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + " :";

                // ValveDataVersion holds the product database version. VGversion, set further
                // down, holds the valve finder database version, so the two version cells come
                // from different globals.
                dr["ValveDataVersion"] = clsGlobalVariables.objclsGlobalVariables.G_sProductDBVersion;
                // After a user change, lblNotes carries the user-change text, lblMsgUserChange
                // carries resNote1, and lblSrNo28 is set to "29"; that cell is written only in
                // this branch. Without a user change, resNote1 moves up to lblNotes and the second
                // note is blank.
                if (clsGlobalVariables.Sizing.G_bIsUserChange)
                {
                    dr["lblNotes"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resFluidPropChangedbyUser,
                     clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + "";
                    dr["lblMsgUserChange"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resNote1,
                     clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + "";
                    dr["lblSrNo28"] = "29";



                }
                else
                {
                    dr["lblNotes"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resNote1,
                     clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                    dr["lblMsgUserChange"] = "";
                }


                // Section headings and the Min, Norm and Max column headers are localized in the
                // same way as all other captions.
                dr["lblServiceCodition"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resServiceConditions,
                clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                dr["lblLine"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resLine,
                 clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                dr["lblOurSolution"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resOurSolu,
                 clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                dr["lblCommon"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resCommon,
                 clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                dr["lblValveFinder"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resValveFinder,
                 clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                dr["lblForGas"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resForGasLiqid,
                 clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                dr["lblInlet"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resInlet,
                 clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                dr["lblOutlet"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resOutlet,
                 clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                dr["lblMin"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resMin,
                 clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                dr["lblNorm"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resNorm,
                 clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                dr["lblMax"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resMax,
                 clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                #endregion

                #endregion

                #region Laminar
                // Laminar flow indicators are copied unchanged for each case. The lblFlow caption
                // is the fixed English word "Flow", not a resource.
                dr["lblFlow"] = "Flow";
                dr["FlowMin"] = clsGlobalVariables.Sizing.G_sLaminarMin;
                dr["FlowNorm"] = clsGlobalVariables.Sizing.G_sLaminarNorm;
                dr["FlowMax"] = clsGlobalVariables.Sizing.G_sLaminarMax;
                #endregion

                // Application repeats the ReleaseDate text, which is the build version plus the
                // build date.
                dr["Application"] = dr["ReleaseDate"].ToString();

                // The variant generator label is fixed English text, and its value comes from the
                // valve finder database version.
                dr["lblVGversion"] = "Variant Generator Version :";
                dr["VGversion"] = clsGlobalVariables.objclsGlobalVariables.G_sValveFinderDBversion;
                string sPipeSizeMin, sFlangeDiaInlet;
                sPipeSizeMin = dr["PipeSizeMin"].ToString();
                sFlangeDiaInlet = dr["FlangeDiameterMin"].ToString();
                // The final block runs only when both the min pipe size and the min flange
                // diameter cells are non-empty, which needs a min inlet pressure. It parses sizes
                // in mm to decide whether the pipe extension message stays.
                if (sPipeSizeMin != string.Empty && sFlangeDiaInlet != string.Empty)
                {
                    string sPipeSizeMinMM, sPipeSizeMaxMM, sPipeExtension, sArticle;
                    bool isPipeExtension, isArticleNumber;
                    double dPipeSizeMinMM, dPipeSizeMaxMM, dPipeMaxMM, dflangeInletMM;
                    sPipeSizeMinMM = dr["PipeSizeMin"].ToString();
                    sPipeSizeMaxMM = dr["PipeSizeMax"].ToString();
                    // G_sPipeExtension and sSelectedArticle must be non-null here. Whether each is
                    // empty sets one of the two flags that choose the branch further down.
                    sPipeExtension = clsGlobalVariables.Sizing.G_sPipeExtension.ToString();
                    sArticle = clsGlobalVariables.ValveFinder.Instance().sSelectedArticle;
                    isPipeExtension = false;
                    isArticleNumber = false;

                    if (sPipeExtension == string.Empty)
                    {
                        isPipeExtension = false;
                    }
                    else
                    {
                        isPipeExtension = true;
                    }
                    if (sArticle == string.Empty)
                    {
                        isArticleNumber = false;
                    }
                    else
                    {
                        isArticleNumber = true;
                    }

                    dPipeSizeMinMM = 0;
                    dPipeSizeMaxMM = 0;
                    dPipeMaxMM = 0;
                    dflangeInletMM = 0;
                    int iBracket = 0;

                    // The number before the first "(" is taken, so a text like "50 (2")" gives 50.
                    // This requires a "(": without one, IndexOf returns -1, Substring throws, and
                    // the outer catch ends the method before the row is added.
                    iBracket = sPipeSizeMinMM.IndexOf('(');
                    sPipeSizeMinMM = sPipeSizeMinMM.Substring(0, iBracket).Trim();
                    dPipeSizeMinMM = Convert.ToDouble(sPipeSizeMinMM);


                    iBracket = sPipeSizeMaxMM.IndexOf('(');
                    sPipeSizeMaxMM = sPipeSizeMaxMM.Substring(0, iBracket).Trim();
                    dPipeSizeMaxMM = Convert.ToDouble(sPipeSizeMaxMM);

                    // dPipeMaxMM is the larger of the two pipe sizes; for example, 50 and 80 give
                    // 80.
                    if (dPipeSizeMinMM > dPipeSizeMaxMM)
                        dPipeMaxMM = dPipeSizeMinMM;
                    else
                        dPipeMaxMM = dPipeSizeMaxMM;

                    // sFlangeDiaInlet still holds the whole "inlet / outlet" text, so cutting at
                    // the first "(" leaves only the inlet size. It is parsed only when "(" appears
                    // after position 0; otherwise dflangeInletMM stays 0. If the larger pipe is
                    // narrower than the inlet flange, the message is cleared, so pipes 50 and 80
                    // with a 100 flange clear it.
                    iBracket = sFlangeDiaInlet.IndexOf('(');
                    if (iBracket > 0)
                    {
                        sFlangeDiaInlet = sFlangeDiaInlet.Substring(0, iBracket).Trim();
                        dflangeInletMM = Convert.ToDouble(sFlangeDiaInlet);
                        if (dPipeMaxMM < dflangeInletMM)
                        {
                            dr["PipeExtensionMessage"] = "";
                        }
                    }


                    // The same test runs whenever an extension is set, with or without an article:
                    // strip "mm" and parse, so "150 mm" gives 150. An extension smaller than the
                    // inlet flange size clears the message; otherwise the extension message is
                    // written again, overriding any clearing above. With no extension, the message
                    // stays as the earlier steps left it.
                    string sPipeExtensionmm;
                    double dPipeExtension;
                    sPipeExtensionmm = string.Empty;
                    dPipeExtension = 0;
                    // When dflangeInletMM stayed 0, no non-negative extension is below it, so this
                    // path always writes the extension message.
                    if (isPipeExtension && !isArticleNumber)
                    {
                        sPipeExtensionmm = sPipeExtension.Replace("mm", "").Trim().ToString();
                        dPipeExtension = Convert.ToDouble(sPipeExtensionmm);

                        if (dPipeExtension < dflangeInletMM)
                        {
                            dr["PipeExtensionMessage"] = "";
                        }
                        else
                        {
                            dr["PipeExtensionMessage"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resPipeExtension,
                             clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + " to " + clsGlobalVariables.Sizing.G_sPipeExtension + ".";
                        }
                    }
                    else if (isPipeExtension)
                    {
                        if (isArticleNumber)
                        {
                            sPipeExtensionmm = sPipeExtension.Replace("mm", "").Trim().ToString();
                            dPipeExtension = Convert.ToDouble(sPipeExtensionmm);

                            if (dPipeExtension < dflangeInletMM)
                            {
                                dr["PipeExtensionMessage"] = "";
                            }
                            else
                            {
                                dr["PipeExtensionMessage"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resPipeExtension,
                                 clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + " to " + clsGlobalVariables.Sizing.G_sPipeExtension + ".";
                            }
                        }
                    }
                }

                // Only now does the row join the table. An exception anywhere above means the
                // table gets no row from this call.
                dtSpecSheet.Rows.Add(dr);

                // dtSizing_SV then refers to the same DataTable object rather than a copy. Changes
                // that SetData or later code make to dtSpecSheet are visible through it too.
                dtSizing_SV = dtSpecSheet;

                // SetData is called only after the row has been added, so it receives the table
                // with the completed row.
                SetData(ref dtSpecSheet);
            }
            catch (Exception ex)
            {
                // A failure shows the full exception text in an error box, and the method then
                // returns normally. Because the method is void, callers cannot tell from its
                // result that no row was added.
                frmMessageBox.ShowMsg(ex.ToString(), "Report Error",
                                                  frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }
    }
}
