/*
 * Builds one localised row of a valve specification sheet for a given line and revision, and
 * appends it to the table the caller passes in. The row is filled from rows selected out of the
 * form's sizing, valve-finder and line-index tables, plus version data, user preferences and
 * global settings; resource strings formatted for the preferred language supply the captions.
 * Numeric results are mostly copied as text and reshaped for display: velocities and flange
 * diameters become "inlet / outlet" pairs, a zero velocity shows as "CNC*", noise is rounded or
 * reported as "< 70", and warning ids choose the cavitation and pipe-extension messages. The work
 * goes through shared form fields (dr, drSizing, drValveFinder, drLineIndex, dtSizing_SV and
 * others), so after a call they hold the state of the last row built. Once the row is added, the
 * table is stored in dtSizing_SV and passed to SetData.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Security.Policy;
using QuaroDor;
using SGlobal;
using Ionic.Zip;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Windows.Forms.Integration;
using System.Windows.Controls.DataVisualization.Charting;
using Microsoft.Reporting.WinForms;


namespace Bratemex
{
    /// <summary>
    /// Interaction logic for frmReport.xaml
    /// </summary>
    public partial class frmReport : Window
    {

        /// <summary>
        /// Fills one new row of dtSpecSheet for line iRow at revision iRevision. The table is only
        /// changed by Rows.Add near the end, so a failure before that leaves it as it was. The
        /// parameter is passed by ref but is never reassigned here; only its rows are changed. iRow
        /// and iRevision are placed straight into DataTable.Select filter text, so they must be ids
        /// that exist in dtSizing, dtValveFinder and dt.
        /// </summary>
        private void UpdateSpecSheetDataTable(ref DataTable dtSpecSheet, int iRow, int iRevision)
        {
            // Every step sits in one try. Any exception skips the rest of the method, including
            // Rows.Add and SetData. The catch at the end shows the exception in a message box, and
            // the field dr is left holding a row that is partly filled and never added.
            try
            {
                // dr is a form field, not a local. NewRow gives it the columns of dtSpecSheet, so
                // every column name written below must exist in that table, or the indexer throws.
                dr = dtSpecSheet.NewRow();
                // Select returns an empty array when nothing matches. The code reads drSizing[0]
                // and drValveFinder[0] without checking the length, so a line/revision pair
                // missing from either table ends in the outer catch, and no row is added.
                drSizing = dtSizing.Select("LineId = " + iRow + " AND RevisionID=" + iRevision);
                drValveFinder = dtValveFinder.Select("LineId = " + iRow + " AND RevisionID=" + iRevision);
                // The line-index table names its revision column LineRevisionID, not RevisionID.
                // Unlike the two arrays above, drLineIndex is checked for length before use.
                drLineIndex = dt.Select("LineId = " + iRow + " AND LineRevisionID=" + iRevision);
                // Commas in the project name are turned into dots before it reaches the sheet.
                dr["ProjectName"] = drSizing[0]["ProjectName"].ToString().Replace(",", ".");
                string sPipePipingSpec = "";
                // If no line-index row matches, sPipePipingSpec stays empty, and the LineId column
                // of the new row is never assigned.
                if (drLineIndex.Length > 0)
                {
                    sPipePipingSpec = drLineIndex[0]["LineItemDesc"].ToString();
                }
                if (sPipePipingSpec != String.Empty)
                {
                    // The shown line id is the part of LineItemDesc before the first hyphen. For
                    // example, "A12-300-CS" becomes "A12". A description without a hyphen is used
                    // whole.
                    int index = sPipePipingSpec.IndexOf('-');

                    if (index != -1)
                    {
                        // Remove(index, Length - index) cuts everything from the hyphen to the
                        // end. A description that starts with a hyphen therefore becomes an empty
                        // LineId.
                        sPipePipingSpec = sPipePipingSpec.Remove(index, sPipePipingSpec.Length - index);

                        dr["LineId"] = sPipePipingSpec;

                    }

                    else
                    {
                        dr["LineId"] = sPipePipingSpec;
                    }
                }

                // Regulator type 101 picks the pressure-reducing valve caption, and any other
                // number picks the back-pressure caption. The same 101 test decides below whether
                // reduction ratios are filled. A DBNull value cannot go through Convert.ToInt32
                // and ends in the outer catch.
                if (Convert.ToInt32(drValveFinder[0]["RegulatorType"]) == 101)
                {
                    // Every localised text in this method is made the same way. The resource
                    // string is used as the format, with the preferred-language culture and
                    // sPrefLangCultureSymbol as its only argument. A resource without placeholders
                    // comes back unchanged.
                    dr["RegulatorType"] = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resPreRedValve, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                }
                else
                {
                    dr["RegulatorType"] = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resBckPrsRegValve, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                }

                // The stored fluid name is written first and is replaced just below when a
                // user-entered name exists.
                dr["FluidName"] = drSizing[0]["FluidName"];

                // A non-empty OtherFluidName wins over FluidName. The sheet then shows the
                // localised "other" word, " - ", and the user's name, for example "Other - Brine"
                // in English.
                if (Convert.ToString(drSizing[0]["OtherFluidName"]).Length > 0)
                {
                    dr["FluidName"] = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resOther, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + " - " + drSizing[0]["OtherFluidName"];
                }

                // Fluid state is reduced to two codes: "L" for Liquid or Water, and "G" for
                // everything else, including Gas, Steam and any other or empty value.
                if (drSizing[0]["InputFluidType"].ToString() == "Liquid" || drSizing[0]["InputFluidType"].ToString() == "Water")
                {
                    dr["FluidType"] = "L";
                    dr["InputFluidType"] = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resLiquid, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                }
                else
                {
                    dr["FluidType"] = "G";
                    dr["InputFluidType"] = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resGas, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                }
                // The output state uses the same L/G rule, but it is read from OutputFluidType, so
                // inlet and outlet can differ.
                if (Convert.ToString(drSizing[0]["OutputFluidType"]) == "Liquid" || Convert.ToString(drSizing[0]["OutputFluidType"]) == "Water")
                {
                    dr["OutputFluidType"] = "L";
                }
                else
                {
                    dr["OutputFluidType"] = "G";
                }
                dr["TagNo"] = drSizing[0]["TagDescription"];
                // This prefix is a fixed English text and is not taken from the language
                // resources.
                dr["VersionReleaseDate"] = "Application Version : " + dtVersion.Rows[0]["VersionNo"];
                dr["lblReleaseDate"] = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resReleaseDate, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + " :";
                // The release text is the BuildVersion app setting, two spaces, and the build date
                // from dtVersion. The "/" in a custom date format is replaced by the culture's
                // date separator, so the following Replace produces dots only when that separator
                // is "/".
                dr["ReleaseDate"] = System.Configuration.ConfigurationSettings.AppSettings["BuildVersion"].ToString() + "  " + Convert.ToDateTime(dtVersion.Rows[0]["BuildDate"]).ToString("dd/MM/yyyy").Replace('/', '.');

                dr["InletPressureMin"] = drSizing[0]["InletPressureMin"];
                dr["InletPressureNorm"] = drSizing[0]["InletPressureNorm"];
                dr["InletPressureMax"] = drSizing[0]["InletPressureMax"];
                dr["OutletPressureMin"] = drSizing[0]["OutletPressureMin"];
                dr["OutletPressureNorm"] = drSizing[0]["OutletPressureNorm"];
                dr["OutletPressureMax"] = drSizing[0]["OutletPressureMax"];
                dr["TemperatureMin"] = drSizing[0]["TemperatureMin"];
                dr["TemperatureNorm"] = drSizing[0]["TemperatureNorm"];
                dr["TemperatureMax"] = drSizing[0]["TemperatureMax"];
                dr["FlowrateMin"] = drSizing[0]["FlowrateMin"];
                dr["FlowrateNorm"] = drSizing[0]["FlowrateNorm"];
                dr["FlowrateMax"] = drSizing[0]["FlowrateMax"];
                // Steam rows show blank relative densities. Liquid, water, gas and any other type
                // copy the three stored values.
                if (Convert.ToString(drSizing[0]["InputFluidType"]) != "Steam")
                {
                    dr["RelativeDensityMin"] = drSizing[0]["RelativeDensityMin"];
                    dr["RelativeDensityNorm"] = drSizing[0]["RelativeDensityNorm"];
                    dr["RelativeDensityMax"] = drSizing[0]["RelativeDensityMax"];
                }
                else
                {
                    dr["RelativeDensityMin"] = "";
                    dr["RelativeDensityNorm"] = "";
                    dr["RelativeDensityMax"] = "";
                }
                dr["KvMin"] = drSizing[0]["KvMin"];
                dr["KvNorm"] = drSizing[0]["KvNorm"];
                dr["KvMax"] = drSizing[0]["KvMax"];
                // The Cv columns of the sheet are fed from the sizing table's Cvs columns, while
                // the Kvs columns further down keep their own names.
                dr["CvMin"] = drSizing[0]["CvsMin"];
                dr["CvNorm"] = drSizing[0]["CvsNorm"];
                dr["CvMax"] = drSizing[0]["CvsMax"];
                dr["KvsMin"] = drSizing[0]["KvsMin"];
                dr["KvsNorm"] = drSizing[0]["KvsNorm"];
                dr["KvsMax"] = drSizing[0]["KvsMax"];
                // A velocity pair is written only when the matching inlet pressure was copied as
                // non-empty text. If it is empty, VelocityMin stays unassigned on the row.
                if (Convert.ToString(dr["InletPressureMin"]).Length > 0)
                {
                    // Only the exact text "0" counts as no result, and such a side is shown as
                    // "CNC*". For example, inlet "3.2" and outlet "0" give "3.2 / CNC*", and both
                    // "0" gives "CNC* / CNC*".
                    if (Convert.ToString(drSizing[0]["InletVelocityMin"]) != "0" && Convert.ToString(drSizing[0]["OutletVelocityMin"]) != "0")
                    {
                        dr["VelocityMin"] = drSizing[0]["InletVelocityMin"] + " / " + drSizing[0]["OutletVelocityMin"];
                    }
                    else if (Convert.ToString(drSizing[0]["InletVelocityMin"]) == "0" && Convert.ToString(drSizing[0]["OutletVelocityMin"]) != "0")
                    {
                        dr["VelocityMin"] = "CNC* / " + drSizing[0]["OutletVelocityMin"];
                    }
                    else if (Convert.ToString(drSizing[0]["InletVelocityMin"]) != "0" && Convert.ToString(drSizing[0]["OutletVelocityMin"]) == "0")
                    {
                        dr["VelocityMin"] = drSizing[0]["InletVelocityMin"] + " / CNC*";
                    }
                    else
                    {
                        dr["VelocityMin"] = "CNC* / CNC*";
                    }
                }
                // Same pairing rule as for the minimum, gated on InletPressureNorm and built from
                // the Norm velocity columns.
                if (Convert.ToString(dr["InletPressureNorm"]).Length > 0)
                { 
                    if (Convert.ToString(drSizing[0]["InletVelocityNorm"]) != "0" && Convert.ToString(drSizing[0]["OutletVelocityNorm"]) != "0")
                    {
                        dr["VelocityNorm"] = drSizing[0]["InletVelocityNorm"] + " / " + drSizing[0]["OutletVelocityNorm"];
                    }
                    else if (Convert.ToString(drSizing[0]["InletVelocityNorm"]) == "0" && Convert.ToString(drSizing[0]["OutletVelocityNorm"]) != "0")
                    {
                        dr["VelocityNorm"] = "CNC* / " + drSizing[0]["OutletVelocityNorm"];
                    }
                    else if (Convert.ToString(drSizing[0]["InletVelocityNorm"]) != "0" && Convert.ToString(drSizing[0]["OutletVelocityNorm"]) == "0")
                    {
                        dr["VelocityNorm"] = drSizing[0]["InletVelocityNorm"] + " / CNC*";
                    }
                    else
                    {
                        dr["VelocityNorm"] = "CNC* / CNC*";
                    }
                }
                // Same pairing rule again, gated on InletPressureMax and built from the Max
                // velocity columns.
                if (Convert.ToString(dr["InletPressureMax"]).Length > 0)
                {
                    if (Convert.ToString(drSizing[0]["InletVelocityMax"]) != "0" && Convert.ToString(drSizing[0]["OutletVelocityMax"]) != "0")
                    {
                        dr["VelocityMax"] = drSizing[0]["InletVelocityMax"] + " / " + drSizing[0]["OutletVelocityMax"];
                    }
                    else if (Convert.ToString(drSizing[0]["InletVelocityMax"]) == "0" && Convert.ToString(drSizing[0]["OutletVelocityMax"]) != "0")
                    {
                        dr["VelocityMax"] = "CNC* / " + drSizing[0]["OutletVelocityMax"];
                    }
                    else if (Convert.ToString(drSizing[0]["InletVelocityMax"]) != "0" && Convert.ToString(drSizing[0]["OutletVelocityMax"]) == "0")
                    {
                        dr["VelocityMax"] = drSizing[0]["InletVelocityMax"] + " / CNC*";
                    }
                    else
                    {
                        dr["VelocityMax"] = "CNC* / CNC*";
                    }

                }

                // Raw noise values are copied first. If the conversion below fails partway, the
                // field that failed and any later ones keep these raw values, while the fields
                // converted before it keep their new text.
                dr["NoiseMin"] = drSizing[0]["NoiseMin"];
                dr["NoiseNorm"] = drSizing[0]["NoiseNorm"];
                dr["NoiseMax"] = drSizing[0]["NoiseMax"];
                // This inner try keeps a bad noise value from stopping the whole sheet. Its catch
                // shows a message, and building the row then continues.
                try
                {

                    // Each noise value goes through the same mapping. "< 70" and "CNC*" pass
                    // through unchanged. A number below 70 becomes "< 70", and a number above 70
                    // is rounded to a whole number. An empty string is left as it is.
                    string noiseConversion = drSizing[0]["NoiseMin"].ToString();
                    if (!string.IsNullOrEmpty(noiseConversion))
                    {
                        if (noiseConversion == "< 70")
                        {
                            noiseConversion = "< 70";
                        }
                        else if (noiseConversion == "CNC*")
                        {
                            noiseConversion = "CNC*";
                        }
                        else if (Convert.ToDouble(noiseConversion) < 70)
                        {
                            noiseConversion = "< 70";
                        }
                        else if (Convert.ToDouble(noiseConversion) > 70)
                        {
                            // Math.Round rounds to the nearest whole number, and halves go to the
                            // even neighbour: 84.6 gives "85" and 84.5 gives "84". A value of
                            // exactly 70 matches no branch and keeps its original text, for
                            // example "70.0".
                            noiseConversion = Math.Round(Convert.ToDouble(noiseConversion)).ToString();
                        }
                    }
                    dr["NoiseMin"] = noiseConversion;

                    // The normal-case noise value follows the same mapping as the minimum.
                    noiseConversion = drSizing[0]["NoiseNorm"].ToString();
                    if (!string.IsNullOrEmpty(noiseConversion))
                    {
                        if (noiseConversion == "< 70")
                        {
                            noiseConversion = "< 70";
                        }
                        else if (noiseConversion == "CNC*")
                        {
                            noiseConversion = "CNC*";
                        }
                        else if (Convert.ToDouble(noiseConversion) < 70)
                        {
                            noiseConversion = "< 70";
                        }
                        else if (Convert.ToDouble(noiseConversion) > 70)
                        {
                            noiseConversion = Math.Round(Convert.ToDouble(noiseConversion)).ToString();
                        }
                    }
                    dr["NoiseNorm"] = noiseConversion;

                    // The maximum noise value follows the same mapping as the minimum.
                    noiseConversion = drSizing[0]["NoiseMax"].ToString();
                    if (!string.IsNullOrEmpty(noiseConversion))
                    {
                        if (noiseConversion == "< 70")
                        {
                            noiseConversion = "< 70";
                        }
                        else if (noiseConversion == "CNC*")
                        {
                            noiseConversion = "CNC*";
                        }
                        else if (Convert.ToDouble(noiseConversion) < 70)
                        {
                            noiseConversion = "< 70";
                        }
                        else if (Convert.ToDouble(noiseConversion) > 70)
                        {
                            noiseConversion = Math.Round(Convert.ToDouble(noiseConversion)).ToString();
                        }
                    }
                    dr["NoiseMax"] = noiseConversion;
                }
                catch (Exception ex)
                {
                    // ShowMsg is given the full exception text, stack included. Execution then
                    // continues with the flashing columns.
                    frmMessageBox.ShowMsg(ex.ToString(), "Noise Conversion Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
                }
                // The flashing columns of the sheet take the sizing table's Warning columns as
                // they are. Those same Warning texts are scanned for "Cavitation" further down.
                dr["FlashingMin"] = drSizing[0]["WarningMin"];
                dr["FlashingNorm"] = drSizing[0]["WarningNorm"];
                dr["FlashingMax"] = drSizing[0]["WarningMax"];
                // Flange diameters are written as "inlet / outlet", each side passed through
                // GetFlangeDiameterValue with the "mmin" key. Like the velocities, each case is
                // filled only when its inlet pressure is non-empty, and the Pipe Extension Check
                // below relies on FlangeDiameterMin.
                if (Convert.ToString(dr["InletPressureMin"]).Length > 0)
                {
                    dr["FlangeDiameterMin"] = GetFlangeDiameterValue("mmin", Convert.ToString(drSizing[0]["InletFlangeDiameterMin"])) + " / " + GetFlangeDiameterValue("mmin", Convert.ToString(drSizing[0]["OutletFlangeDiameterMin"]));
                }
                if (Convert.ToString(dr["InletPressureNorm"]).Length > 0)
                {
                    dr["FlangeDiameterNorm"] = GetFlangeDiameterValue("mmin", Convert.ToString(drSizing[0]["InletFlangeDiameterNorm"])) + " / " + GetFlangeDiameterValue("mmin", Convert.ToString(drSizing[0]["OutletFlangeDiameterNorm"]));
                }
                if (Convert.ToString(dr["InletPressureMax"]).Length > 0)
                {
                    dr["FlangeDiameterMax"] = GetFlangeDiameterValue("mmin", Convert.ToString(drSizing[0]["InletFlangeDiameterMax"])) + " / " + GetFlangeDiameterValue("mmin", Convert.ToString(drSizing[0]["OutletFlangeDiameterMax"]));
                }

                // GetDisplayUnitValue turns each stored unit code into display text, using the
                // category passed as the second argument.
                dr["InletPressureUOM"] = GetDisplayUnitValue(Convert.ToString(drSizing[0]["InletPressureUOM"]), "Pressure");
                dr["OutletPressureUOM"] = GetDisplayUnitValue(Convert.ToString(drSizing[0]["OutletPressureUOM"]), "Pressure");
                dr["TemperatureUOM"] = GetDisplayUnitValue(Convert.ToString(drSizing[0]["TemperatureUOM"]), "Temperature");
                // The flow unit category comes from the fluid type, matched against the names of
                // the e_FluidType members. A type matching none of Liquid, Water, Gas or Steam
                // leaves FlowrateUOM unassigned.
                if (drSizing[0]["InputFluidType"].ToString() == SGlobal.clsGlobalVariables.e_FluidType.Liquid.ToString() || drSizing[0]["InputFluidType"].ToString() == SGlobal.clsGlobalVariables.e_FluidType.Water.ToString())
                {
                    dr["FlowrateUOM"] = GetDisplayUnitValue(Convert.ToString(drSizing[0]["FlowrateUOM"]), "LiquidFlow");
                }
                else if (drSizing[0]["InputFluidType"].ToString() == SGlobal.clsGlobalVariables.e_FluidType.Gas.ToString())
                {
                    dr["FlowrateUOM"] = GetDisplayUnitValue(Convert.ToString(drSizing[0]["FlowrateUOM"]), "GasFlow");
                }
                else if (drSizing[0]["InputFluidType"].ToString() == SGlobal.clsGlobalVariables.e_FluidType.Steam.ToString())
                {
                    dr["FlowrateUOM"] = GetDisplayUnitValue(Convert.ToString(drSizing[0]["FlowrateUOM"]), "SteamFlow");
                }
                // Pipe size units are copied as stored, except that "in" is spelled out as
                // "inches".
                dr["PipeSizeUOM"] = Convert.ToString(drSizing[0]["PipeSizeUOM"]);
                if (Convert.ToString(drSizing[0]["PipeSizeUOM"]) == "in")
                {
                    dr["PipeSizeUOM"] = "inches";
                }
                dr["VelocityUOM"] = GetDisplayUnitValue(Convert.ToString(drSizing[0]["VelocityUOM"]), "Velocity");
                dr["RelativeDensityUOM"] = GetDisplayUnitValue(Convert.ToString(drSizing[0]["RelDensityUOM"]), "Density");
                // The display text written here is what the viscosity caption switch below tests.
                // The gas/steam branch later blanks this column.
                dr["AbsoluteViscosityUOM"] = GetDisplayUnitValue(Convert.ToString(drSizing[0]["AbsoluteViscosityUOM"]), "Viscosity");
                // The pipe sizes come back from GetAttributeValue. The Pipe Extension Check parses
                // the number in front of the first "(" in these texts, so it depends on this
                // format.
                dr["PipeSizeMin"] = GetAttributeValue("mmin", Convert.ToString(drSizing[0]["PipeSizeMin"]));
                dr["PipeSizeMax"] = GetAttributeValue("mmin", Convert.ToString(drSizing[0]["PipeSizeMax"]));
                // The velocity limit pairs use the same "0" tests on InletVelocity and
                // OutletVelocity as above, but they show the FlangeInlet and FlangeOutlet velocity
                // values. Unlike the velocity pairs, they are not gated on the inlet pressures and
                // are always written.
                if (Convert.ToString(drSizing[0]["InletVelocityMin"]) != "0" && Convert.ToString(drSizing[0]["OutletVelocityMin"]) != "0")
                {
                    dr["VelocityLimitMin"] = Convert.ToString(drSizing[0]["FlangeInletVelocityMin"]) + " / " + drSizing[0]["FlangeOutletVelocityMin"];
                }
                else if (Convert.ToString(drSizing[0]["InletVelocityMin"]) == "0" && Convert.ToString(drSizing[0]["OutletVelocityMin"]) != "0")
                {
                    dr["VelocityLimitMin"] = "CNC* / " + drSizing[0]["FlangeOutletVelocityMin"];
                }
                else if (Convert.ToString(drSizing[0]["InletVelocityMin"]) != "0" && Convert.ToString(drSizing[0]["OutletVelocityMin"]) == "0")
                {
                    dr["VelocityLimitMin"] = Convert.ToString(drSizing[0]["FlangeInletVelocityMin"]) + " / CNC*";
                }
                else
                {
                    dr["VelocityLimitMin"] = "CNC* / CNC*";
                }
                // Normal-case limit pair, built by the same rule from the Norm columns.
                if (Convert.ToString(drSizing[0]["InletVelocityNorm"]) != "0" && Convert.ToString(drSizing[0]["OutletVelocityNorm"]) != "0")
                {
                    dr["VelocityLimitNorm"] = Convert.ToString(drSizing[0]["FlangeInletVelocityNorm"]) + " / " + drSizing[0]["FlangeOutletVelocityNorm"];
                }
                else if (Convert.ToString(drSizing[0]["InletVelocityNorm"]) == "0" && Convert.ToString(drSizing[0]["OutletVelocityNorm"]) != "0")
                {
                    dr["VelocityLimitNorm"] = "CNC* / " + drSizing[0]["FlangeOutletVelocityNorm"];
                }
                else if (Convert.ToString(drSizing[0]["InletVelocityNorm"]) != "0" && Convert.ToString(drSizing[0]["OutletVelocityNorm"]) == "0")
                {
                    dr["VelocityLimitNorm"] = Convert.ToString(drSizing[0]["FlangeInletVelocityNorm"]) + " / CNC*";
                }
                else
                {
                    dr["VelocityLimitNorm"] = "CNC* / CNC*";
                }
                // Maximum-case limit pair, built by the same rule from the Max columns.
                if (Convert.ToString(drSizing[0]["InletVelocityMax"]) != "0" && Convert.ToString(drSizing[0]["OutletVelocityMax"]) != "0")
                {
                    dr["VelocityLimitMax"] = Convert.ToString(drSizing[0]["FlangeInletVelocityMax"]) + " / " + drSizing[0]["FlangeOutletVelocityMax"];
                }
                else if (Convert.ToString(drSizing[0]["InletVelocityMax"]) == "0" && Convert.ToString(drSizing[0]["OutletVelocityMax"]) != "0")
                {
                    dr["VelocityLimitMax"] = "CNC* / " + drSizing[0]["FlangeOutletVelocityMax"];
                }
                else if (Convert.ToString(drSizing[0]["InletVelocityMax"]) != "0" && Convert.ToString(drSizing[0]["OutletVelocityMax"]) == "0")
                {
                    dr["VelocityLimitMax"] = Convert.ToString(drSizing[0]["FlangeInletVelocityMax"]) + " / CNC*";
                }
                else
                {
                    dr["VelocityLimitMax"] = "CNC* / CNC*";
                }
                // Commas in the valve type become dots, as with the project name. An empty type
                // marks that no valve was found, and this decides below whether the article
                // number, description and their labels are shown.
                dr["ValveType"] = Convert.ToString(drValveFinder[0]["Type"].ToString().Replace(',', '.'));

                if (dr["ValveType"].ToString() != String.Empty)
                {
                    dr["ArticleNumber"] = Convert.ToString(drValveFinder[0]["Article"]);
                }
                else
                {
                    dr["ArticleNumber"] = "";
                }
                // Reduction ratios are filled only for regulator type 101. For other types these
                // three columns stay unassigned. The minimum goes to the column named
                // ReductionRatio, without a suffix.
                if (Convert.ToInt32(drValveFinder[0]["RegulatorType"]) == 101)
                {
                    dr["ReductionRatio"] = Convert.ToString(drSizing[0]["ReductionRatioMin"]);
                    dr["ReductionRatioNorm"] = Convert.ToString(drSizing[0]["ReductionRatioNorm"]);
                    dr["ReductionRatioMax"] = Convert.ToString(drSizing[0]["ReductionRatioMax"]);
                }
                // The superscript digits are added to the caption text itself, and the short
                // symbols beside each caption are fixed strings that are not localised.
                dr["Caption5"] = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resPredNoisePressLevel, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + "³";
                dr["lblCaption5S"] = "Lp";
                dr["Caption6"] = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resPipeSize, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + "²";
                dr["lblCaption6S"] = "D";
                dr["Caption7"] = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resCvsValue, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + "¹";
                dr["lblCaption7S"] = "Cvs";
                dr["KvValueLabel"] = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resKvValue, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + "¹";
                // Captions 1, 2 and 4, and the three property rows under them, depend on the
                // fluid. Liquids and water show vapour pressure, critical pressure and viscosity.
                // Gas and steam put other properties into the same columns.
                if (Convert.ToString(drSizing[0]["InputFluidType"]) == "Liquid" || Convert.ToString(drSizing[0]["InputFluidType"]) == "Water")
                {
                    dr["Caption1"] = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resVapourPressure, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                    dr["lblCaption1S"] = "Pv";
                    dr["Caption2"] = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resCriticalPressure, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                    dr["lblCaption2S"] = "Pc";
                    dr["Caption4"] = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resKinematicViscosity, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                    dr["lblCaption4S"] = "v";

                    // The switch tests the display unit set from AbsoluteViscosityUOM above.
                    // Kinematic units switch the caption back to kinematic viscosity. "mPas" and
                    // any unit not listed get the absolute viscosity caption.
                    switch (dr["AbsoluteViscosityUOM"].ToString())
                    { 
                        case "mPas":
                        {
                            dr["Caption4"] = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resAbsViscosity, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                            dr["lblCaption4S"] = "v";
                            break;
                        }
                        // These four labels are matched as exact display strings, so a change in
                        // the text GetDisplayUnitValue returns would send them to the default
                        // case.
                        case "cSt (Centistokes)":
                        case "mm²/s":
                        case "SSU":
                        case "m²/s":
                        {
                            dr["Caption4"] = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resKinematicViscosity ,SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                            dr["lblCaption4S"] = "v";
                            break;
                        }
                        // Any other unit, including an empty one, is treated as absolute
                        // viscosity.
                        default:
                            {
                               dr["Caption4"] = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resAbsViscosity, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                               dr["lblCaption4S"] = "v";
                                break;
                            }
                    
                    }

                    // The liquid property values are copied as stored for all three cases.
                    dr["VapourPressureMin"] = drSizing[0]["VapourPressureMin"];
                    dr["VapourPressureNorm"] = drSizing[0]["VapourPressureNorm"];
                    dr["VapourPressureMax"] = drSizing[0]["VapourPressureMax"];
                    dr["CriticalPressureMin"] = drSizing[0]["CriticalPressureMin"];
                    dr["CriticalPressureNorm"] = drSizing[0]["CriticalPressureNorm"];
                    dr["CriticalPressureMax"] = drSizing[0]["CriticalPressureMax"];
                    dr["ViscosityMin"] = drSizing[0]["ViscosityMin"];
                    dr["ViscosityNorm"] = drSizing[0]["ViscosityNorm"];
                    dr["ViscosityMax"] = drSizing[0]["ViscosityMax"];
                    // Vapour and critical pressure are shown in the inlet pressure unit, which is
                    // already in display form.
                    dr["VapourPressureUOM"] = dr["InletPressureUOM"];
                    dr["CriticalPressureUOM"] = dr["InletPressureUOM"];
                }
                else if (Convert.ToString(drSizing[0]["InputFluidType"]) == "Gas" || Convert.ToString(drSizing[0]["InputFluidType"]) == "Steam")
                {
                    // For gas and steam the liquid columns are reused. VapourPressure* holds the
                    // specific heat ratio, CriticalPressure* the molecular weight, and Viscosity*
                    // the compressibility factor Z. This lets one report layout serve both
                    // branches.
                    dr["Caption1"] = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resSpHeatRatio, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                    dr["lblCaption1S"] = "Fy";
                    dr["Caption2"] = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resMoleWeight, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                    dr["lblCaption2S"] = "M";
                    dr["Caption4"] = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resCompressibilityFactor, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                    dr["lblCaption4S"] = "Z";
                    dr["VapourPressureMin"] = drSizing[0]["SpecificHeatRatioMin"];
                    dr["VapourPressureNorm"] = drSizing[0]["SpecificHeatRatioNorm"];
                    dr["VapourPressureMax"] = drSizing[0]["SpecificHeatRatioMax"];
                    dr["CriticalPressureMin"] = drSizing[0]["MolecularWtMin"];
                    dr["CriticalPressureNorm"] = drSizing[0]["MolecularWtNorm"];
                    dr["CriticalPressureMax"] = drSizing[0]["MolecularWtMax"];
                    dr["ViscosityMin"] = drSizing[0]["CompressZMin"];
                    dr["ViscosityNorm"] = drSizing[0]["CompressZNorm"];
                    dr["ViscosityMax"] = drSizing[0]["CompressZMax"];
                    // The molecular weight unit is fixed as "kg/Kmol". The ratio and Z have no
                    // unit, so those columns are set to empty, including the viscosity unit set
                    // earlier.
                    dr["VapourPressureUOM"] = "";
                    dr["CriticalPressureUOM"] = "kg/Kmol";
                    dr["AbsoluteViscosityUOM"] = "";
                }

                // sFlowType stays empty when the fluid type is none of the four known names, and
                // an empty type is then treated like any non-mass flow.
                string sFlowType = string.Empty;
                // The flow type is looked up from the stored flow-rate unit. The second argument
                // is "LIQUIDFLOW" for liquids and water and "GASFLOW" for gas and steam.
                QuaroDor.Sizing_GetDataFromDatabase db_clsGetLiquidDataFromDatabase = objObjectClass.clsGetLiquidDataFromDatabase_Instance();
                if ((Convert.ToString(drSizing[0]["InputFluidType"]) == "Liquid") || (Convert.ToString(drSizing[0]["InputFluidType"]) == "Water"))
                {
                    sFlowType = db_clsGetLiquidDataFromDatabase.GetFlowType_FromDatabase(Convert.ToString(drSizing[0]["FlowrateUOM"]), "LIQUIDFLOW");
                }
                else if (Convert.ToString(drSizing[0]["InputFluidType"]) == "Gas" || Convert.ToString(drSizing[0]["InputFluidType"]) == "Steam")
                {
                    sFlowType = db_clsGetLiquidDataFromDatabase.GetFlowType_FromDatabase(Convert.ToString(drSizing[0]["FlowrateUOM"]), "GASFLOW");
                }
                SGlobal.clsGlobalVariables.objclsGlobalVariables.ResetMachineCurrentCulture();
                // Both branches use the same flow-rate caption. Only the symbol differs: "W" when
                // the lookup returns "Mass", and "Q" otherwise.
                if (sFlowType == "Mass")
                {
                    dr["Caption3"] = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resFlowRt, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                    dr["lblCaption3S"] = "W";
                }
                else
                {
                    // This test is always true inside the else, so every non-mass flow type, empty
                    // included, gets "Q".
                    if (sFlowType != "Mass")
                    {
                        dr["Caption3"] = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resFlowRt, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                        dr["lblCaption3S"] = "Q";
                    }
                }

                // The field sArticleDescription is cleared. The text actually shown comes from
                // sArtDescription, set below.
                sArticleDescription = "";
                // When ArtDescKvs holds one of these two phrases (an English and a German
                // opening), that text is shown as the article description in place of the
                // catalogue text.
                if (Convert.ToString(drValveFinder[0]["ArtDescKvs"]).Contains("This valve") || Convert.ToString(drValveFinder[0]["ArtDescKvs"]).Contains("Dieses Ventil ist nicht geeignet"))
                {

                    dr["ArticleDescription"] = Convert.ToString(drValveFinder[0]["ArtDescKvs"]);
                }

                else
                {
                    // A catalogue description is looked up only when both a valve type and an
                    // article number are present. Otherwise ArticleDescription is left unassigned.
                    if (Convert.ToString(dr["ValveType"]).Length > 0 && Convert.ToString(dr["ArticleNumber"]).Length > 0)
                    {
                        // The description is stored as RTF. Loading it into a WinForms RichTextBox
                        // and reading Text gives the plain text without formatting codes.
                        System.Windows.Forms.RichTextBox rtb = new System.Windows.Forms.RichTextBox();

                        // GetAttributeValue returns "-1" when there is no description, and that
                        // becomes an empty RTF. The lookup is run twice, once for the test and
                        // once for the value.
                        rtb.Rtf = GetAttributeValue("ArticleDesc", Convert.ToString(drValveFinder[0]["Article"])).ToString() == "-1" ? "" : GetAttributeValue("ArticleDesc", Convert.ToString(drValveFinder[0]["Article"])).ToString();
                        sArtDescription = rtb.Text;

                        dr["ArticleDescription"] = sArtDescription;
                    }
                }
                // Submitter details come from the first user-preference row, if there is one. With
                // no rows, these four columns stay unassigned.
                if (dtUserPreferances.Rows.Count > 0)
                {
                    dr["SubmittedBy"] = dtUserPreferances.Rows[0]["UserName"];
                    dr["Company"] = dtUserPreferances.Rows[0]["CompanyName"];
                    dr["ContactInfo"] = dtUserPreferances.Rows[0]["UserContact"];
                    dr["UserEmail"] = dtUserPreferances.Rows[0]["UserEmail"];
                }

                // Today's date uses the same dd/MM/yyyy pattern and slash-to-dot step as the build
                // date above.
                dr["Date"] = DateTime.Now.Date.ToString("dd/MM/yyyy").Replace('/', '.');
                dr["PageFooter"] = sPageFooter;
                
                #region Warning msg

                // Any "Cavitation" text in the three warnings first blanks the cavitation message.
                // The WarningsId tests below can then overwrite it.
                if (Convert.ToString(drSizing[0]["WarningMin"]).Contains("Cavitation") || Convert.ToString(drSizing[0]["WarningNorm"]).Contains("Cavitation") || Convert.ToString(drSizing[0]["WarningMax"]).Contains("Cavitation"))
                {
                    dr["CavitationMessage"] = "";
                }

                // WarningsId is searched as text with Contains, so any id string containing the
                // digit counts. For example, "2,5" gives the stellite cone message here and the
                // pressure-loss message further down. If both 2 and 3 are present, only the "2"
                // message is kept.
                if (Convert.ToString(drSizing[0]["WarningsId"]).Contains("2"))
                {
                    dr["CavitationMessage"] = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resTheConeStellit, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                }
                else if (Convert.ToString(drSizing[0]["WarningsId"]).Contains("3"))
                {
                    dr["CavitationMessage"] = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resConeAndSeat, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                }
                // A valve size of "0" with warning 4 gives a "pipe extension to X." message, but
                // only when the row has a PipeExtension value. A nonzero valve size that differs
                // from the minimum pipe size text gives an upstream/downstream size message
                // instead. The Pipe Extension Check near the end can still clear or replace this.
                if (Convert.ToString(drValveFinder[0]["ValveSize"]) == "0" && Convert.ToString(drSizing[0]["WarningsId"]).Contains("4"))
                {
                    if (Convert.ToString(drSizing[0]["PipeExtension"]) != string.Empty)
                    {
                        dr["PipeExtensionMessage"] = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resPipeExtension, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + " to " + Convert.ToString(drSizing[0]["PipeExtension"]) + ".";
                    }
                }
                else if (Convert.ToString(drValveFinder[0]["ValveSize"]) != "0" && Convert.ToString(dr["PipeSizeMin"]) != Convert.ToString(drValveFinder[0]["ValveSize"]))
                {
                    // The message puts the localised upstream word and PipeSizeMin first, then the
                    // downstream word and PipeSizeMax, each part separated by a single space.
                    dr["PipeExtensionMessage"] = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resUpstream, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + " " + dr["PipeSizeMin"] + " " + string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resDownstream, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + " " + dr["PipeSizeMax"];
                }

                #endregion

                // This note says the vapour pressure was taken at 20 °C. It is added only for
                // fluids that IsExtraFluidForBratemexProperties reports.
                if (obj.IsExtraFluidForBratemexProperties(Convert.ToString(drSizing[0]["FluidId"])))
                {
                    dr["VapourPressureMessage"] = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resVapourTakenAt20dec, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                }

                // Warning 5, found by the same Contains search, adds the note that the pressure
                // loss could not be calculated.
                if (Convert.ToString(drSizing[0]["WarningsId"]).Contains( "5"))
                {
                    dr["PressureLossMessage"] = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resPressureLossCalNot, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                }

                #region Specification Sheet Rows
                // From here on, static labels for the report layout are filled. Most are
                // localised, and those printed before a value get a trailing " :".
                dr["lblProjectName"] = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resProName, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + " :";
                dr["lblRegulatorType"] = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resRegTyp, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + " :";
                dr["lblTagNo"] = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resTagNo, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + " :";
                dr["lblLineItem"] = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resLineItem, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + " :";
                dr["lblFluidName"] = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resFluidNm, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + " :";
                dr["lblFluidState"] = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resFluidState1, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + " :";
                dr["lblInletPressure"] = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resInletPressureP1, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                dr["lblOutlatPressure"] = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resOutletPressurep2, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                dr["lblTemprature"] = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resTempt1, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                dr["lblDensity"] = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resDensity, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                dr["lblPipVelData"] = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resPipeVelocity, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                dr["lblPipUpStreamDownStream"] = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resPipUpDownStreamVelC, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                dr["lblReqKvs"] = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resReqKvs, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                dr["lblCalulations"] = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resCalculations, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                dr["lblFlangeDia"] = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resFlangeDia, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                dr["lblvalveInOutVelo"] = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resValveInOutvelo, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                dr["lblRedRatio"] = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resReductionRatio, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                dr["lblWorning"] = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resWarning, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                dr["lblInfoMsg"] = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resInfoMsg, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                dr["lblCavitation"] = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resCavitation, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                dr["lblPipeExtention"] = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resPipeExtension, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                dr["lblVapourPressure"] = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resVapourPressure, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                dr["lblPressureLoss"] = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resPressLoss, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                // The valve type, article number and article description labels are blanked when
                // the valve finder returned no type, so the report shows no empty headings.
                if (drValveFinder[0]["Type"].ToString() == String.Empty)
                {
                    dr["lblValveType"] = "";
                    dr["lblArticleNo"] = "";
                    dr["lblArticleDesc"] = "";
                }
                else
                {
                    dr["lblValveType"] = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resValveType, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + " :";
                    dr["lblArticleNo"] = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resArticleNo, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + " :";
                    dr["lblArticleDesc"] = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resArticleDescription, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + " :";
                }

                dr["lblSpecification"] = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resSpecification, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                dr["lblSubmittedBy"] = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resSubmittedBy, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + " :";
                dr["lblCompany"] = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resCompany, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + " :";
                dr["lblContactNo"] = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resContactInfo, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + " :";
                dr["lblUserEmail"] = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resUserEmail, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + " :";

                dr["lblReportGeneration"] = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resReportGenDate, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + " :";
                dr["lblStanderdUser"] = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resStandardsUsed, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                dr["lblCNC"] = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resCNC, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                dr["lblNoLiability"] = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resNoLiability, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                dr["lblUnits"] = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resUnits, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                dr["lblUnits"] = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resUnits, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                dr["lblSolution"] = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resSolution, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                dr["lblSizingProperties"] = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.requaroDorProperties, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                dr["lblApplicationVersion"] = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resApplicationVersion, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + " :";
                dr["lblValveDataVersion"] = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resValveDataVersion, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + " :";
                // IsUserChange is optional in the sizing table. When the column is missing, the
                // row is treated as unchanged.
                if (dtSizing.Columns.Contains("IsUserChange"))
                {
                    // The text is compared case-insensitively with "true", so "True" and "TRUE"
                    // both match. Any other text counts as false.
                    if (Convert.ToString(drSizing[0]["IsUserChange"]).ToLower() == "true")
                    {
                        dr["lblNotes"] = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resFluidPropChangedbyUser, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                        dr["lblMsgUserChange"] = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resNote1, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                        // When the user changed fluid properties, the general note moves to
                        // lblMsgUserChange, the changed-properties note takes lblNotes, and
                        // lblSrNo28 is set to "29". In the other branches lblSrNo28 is never
                        // assigned.
                        dr["lblSrNo28"] = "29";
                    }
                    else
                    {
                        dr["lblNotes"] = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resNote1, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                        dr["lblMsgUserChange"] = "";
                    }
                }
                else
                {
                    dr["lblNotes"] = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resNote1, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                    dr["lblMsgUserChange"] = "";

                }

                // The flow columns are optional in the sizing table and are copied only when
                // FlowMin exists. The label "Flow" is fixed English text.
                if (dtSizing.Columns.Contains("FlowMin"))
                {
                    dr["lblFlow"] = "Flow";
                    dr["FlowMin"] = Convert.ToString(drSizing[0]["FlowMin"]);
                    dr["FlowNorm"] = Convert.ToString(drSizing[0]["FlowNorm"]);
                    dr["FlowMax"] = Convert.ToString(drSizing[0]["FlowMax"]);
                }

                #region Localised

                // These are the section headings and the Min/Norm/Max column headers, all
                // localised in the same way as the labels above.
                dr["lblServiceCodition"] = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resServiceConditions, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                dr["lblLine"] = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resLine, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                dr["lblOurSolution"] = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resOurSolu, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                dr["lblCommon"] = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resCommon, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                dr["lblValveFinder"] = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resValveFinder, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                dr["lblForGas"] = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resForGasLiqid, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                dr["lblInlet"] = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resInlet, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                dr["lblOutlet"] = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resOutlet, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                dr["lblMin"] = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resMin, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                dr["lblNorm"] = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resNorm, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                dr["lblMax"] = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resMax, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                #endregion
                #endregion

                #region Pipe Extension Check
                {
                    // This block can change PipeExtensionMessage again. It runs only when both
                    // PipeSizeMin and FlangeDiameterMin were filled, which needs a non-empty
                    // InletPressureMin.
                    string sPipeSizeCheck = dr["PipeSizeMin"].ToString();
                    string sFlangeDiameter = dr["FlangeDiameterMin"].ToString();
                    if (sPipeSizeCheck != string.Empty && sFlangeDiameter != string.Empty)
                    {
                        string sPipeSizeMin = dr["PipeSizeMin"].ToString();
                        string sPipeSizeMax = dr["PipeSizeMax"].ToString();
                        // Two settings come from global state, not from this row: the current pipe
                        // extension and the article selected in the valve finder. A row built for
                        // an older revision is still checked against those current values.
                        string sPipeExtension = SGlobal.clsGlobalVariables.Sizing.G_sPipeExtension.ToString();
                        string sSelected_Article = SGlobal.clsGlobalVariables.ValveFinder.Instance().sSelectedArticle;
                        bool pipeExtBool = false;
                        bool articleBool = false;
                        // pipeExtBool and articleBool only record whether each global string is
                        // non-empty.
                        if (sPipeExtension == string.Empty)
                        {
                            pipeExtBool = false;
                        }
                        else
                        {
                            pipeExtBool = true;
                        }
                        if (sSelected_Article == string.Empty)
                        {
                            articleBool = false;
                        }
                        else
                        {
                            articleBool = true;
                        }
                        // flangevalue stays 0.0 unless the flange text has a "(" after at least
                        // one other character. With 0, the extension test below can never clear
                        // the message for a non-negative extension.
                        double PipeSizeMin = 0.0;
                        double PipeSizeMax = 0.0;
                        double GreaterOfPipeSizes = 0.0;
                        double flangevalue = 0.0;
                        int iPos = 0;
                        //To convert min value of pipe size to double
                        iPos = sPipeSizeMin.IndexOf('(');
                        // Each pipe size must contain "(" with a number in front. For example, "50
                        // (2\")" gives 50. Without a "(", IndexOf returns -1, Substring throws,
                        // and the outer catch stops the row from being added.
                        sPipeSizeMin = sPipeSizeMin.Substring(0, iPos).Trim();
                        PipeSizeMin = Convert.ToDouble(sPipeSizeMin);
                        //To convert max value of pipe size to double
                        iPos = sPipeSizeMax.IndexOf('(');
                        sPipeSizeMax = sPipeSizeMax.Substring(0, iPos).Trim();
                        PipeSizeMax = Convert.ToDouble(sPipeSizeMax);
                        //To check which is greater in pipe size 
                        if (PipeSizeMin > PipeSizeMax)
                        {
                            // The larger of the minimum and maximum pipe sizes is compared with
                            // the flange. For example, 50 and 65 give 65.
                            GreaterOfPipeSizes = PipeSizeMin;
                        }
                        else
                        {
                            GreaterOfPipeSizes = PipeSizeMax;
                        }
                        //To convert flange diameter value to double
                        iPos = sFlangeDiameter.IndexOf('(');
                        // FlangeDiameterMin is "inlet / outlet", so the number parsed is the text
                        // before the first "(". This is the inlet part when the inlet value
                        // contains a parenthesis. A "(" at position 0, or no "(" at all, skips the
                        // parse.
                        if (iPos > 0)
                        {
                            sFlangeDiameter = sFlangeDiameter.Substring(0, iPos).Trim();
                            flangevalue = Convert.ToDouble(sFlangeDiameter);
                            // A flange wider than the larger pipe clears any pipe-extension
                            // message. For example, pipes of 50 and 65 with a flange of 80 clear
                            // it.
                            if (GreaterOfPipeSizes < flangevalue)
                            {
                                dr["PipeExtensionMessage"] = "";
                            }
                        }
                        string sPipeExt = string.Empty;
                        double dPipeExt = 0.0;
                        // Both branches, with or without a selected article, apply the same test
                        // whenever the global pipe extension is set. With no extension set, the
                        // message is left as decided above.
                        if (pipeExtBool == true && articleBool == false)
                        {
                            sPipeExt = sPipeExtension.Replace("mm", "").Trim().ToString();
                            // The extension text must be a number once "mm" is removed. For
                            // example, "100 mm" gives 100. Other text throws FormatException and
                            // ends in the outer catch.
                            dPipeExt = Convert.ToDouble(sPipeExt);
                            // An extension shorter than the flange clears the message. Otherwise
                            // the "pipe extension to X." message is written again, but only when
                            // the row has its own PipeExtension value. For example, with a flange
                            // of 80, an extension of 100 mm restores it, even if the check above
                            // had cleared it.
                            if (dPipeExt < flangevalue)
                            {
                                dr["PipeExtensionMessage"] = "";
                            }
                            else
                            {
                                if (Convert.ToString(drSizing[0]["PipeExtension"]) != string.Empty)
                                {
                                    dr["PipeExtensionMessage"] = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resPipeExtension, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + " to " + Convert.ToString(drSizing[0]["PipeExtension"]) + ".";
                               }
                            }
                        }
                        else if (pipeExtBool == true)
                        {
                            // Same test as the branch without a selected article, using the same
                            // global extension value.
                            if (articleBool == true)
                            {
                                sPipeExt = sPipeExtension.Replace("mm", "").Trim().ToString();
                                dPipeExt = Convert.ToDouble(sPipeExt);
                                if (dPipeExt < flangevalue)
                                {
                                    dr["PipeExtensionMessage"] = "";
                                }
                                else
                                {
                                    if (Convert.ToString(drSizing[0]["PipeExtension"]) != string.Empty)
                                    {
                                        dr["PipeExtensionMessage"] = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resPipeExtension, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + " to " + Convert.ToString(drSizing[0]["PipeExtension"]) + ".";
                                    }
                                }
                            }
                        }
                   }
                }
                #endregion

                // The Application column repeats the release text built earlier, build version
                // plus build date.
                dr["Application"] = (dr["ReleaseDate"]).ToString();
                // This caption is fixed English text. The two version columns take their values
                // from global settings.
                dr["lblVGversion"] = "Variant Generator Version :";

                dr["VGversion"] = SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sValveFinderDBversion;
                dr["ValveDataVersion"] = SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sProductDBVersion;

                // The row becomes part of the table only here. Every exception thrown before this
                // line leaves dtSpecSheet without a new row.
                dtSpecSheet.Rows.Add(dr);
                // dtSizing_SV is given the same DataTable object, not a copy, so it sees every row
                // later added to the caller's table.
                dtSizing_SV = dtSpecSheet;

                // SetData receives the table after the new row is added. An exception thrown
                // inside it is also reported by the catch below, but the row stays added.
                SetData(ref dtSpecSheet);
            }
            catch (Exception ex)
            {
                // Any failure is reported with its full exception text under the caption "Report
                // Error", and the method returns normally, so callers get no signal that the row
                // is missing.
                frmMessageBox.ShowMsg(ex.ToString(), "Report Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }
    }
}
