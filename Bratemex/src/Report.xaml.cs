/*
 * Builds a Jet/ACE SQL query from the first rows of drSizing and drValveFinder to find a matching
 * article in VeriantGenerator_Data, and converts the English RTF text of the first match into
 * plain text in sArticleDescription. Numbers are parsed while ResetMachineCurrentCulture is in
 * effect, but are concatenated into the SQL text between SetMyCulture and
 * ResetMachineCurrentCulture calls, so decimal formatting in the query follows whatever culture
 * SetMyCulture selects. The file also advances the report progress bar in steps based on the
 * number of line items in iListLineId, and fills every caption and column header from the language
 * resources.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows;
using System.Windows.Controls;
using OpenFileDialog = System.Windows.Forms.OpenFileDialog;
using SaveFileDialog = System.Windows.Forms.SaveFileDialog;
using System.Threading;
using System.Windows.Media;
using System.Windows.Forms;
using SGlobal;
using System.Windows.Interop;
using System.Linq;
using Ionic.Zip;
using System.Runtime.CompilerServices;

using bb = System.Windows.Media.Color;
using Microsoft.Reporting.WinForms;

using System.Net.NetworkInformation;
using QuaroDor;

using System.Drawing.Imaging;
using Point = System.Windows.Point;
using System.Net.Mail;
using Attachment = System.Net.Mail.Attachment;

namespace Bratemex
{
    /// <summary>
    /// Interaction logic for frmReport.xaml
    /// </summary>
    public partial class frmReport : System.Windows.Window
    {
        /// <summary>
        /// To get the Article Description based on the Article no.
        /// </summary>
        private void GetArtDescription()
        {
            // The sizing selection form is created on demand because its ConvertPressure and
            // GetPipeSizeFromDatabase methods are used further down.
            if (clsObjectClass.objfrmSizingSelection == null)
                clsObjectClass.frmSizingSelection_Instance();

            string sSql;
            try
            {
                // The WHERE clause is left open here. The regulator-type condition that follows
                // supplies its first term, and every later condition starts with AND.
                sSql = " SELECT LEFT(Article, 4) As NewArticle1, Article As NewArticle " +
                    " ,Pressure_Ratingl_Outlet , Pressure_Rating_Inlet " +
                    " ,LEFT(Description,5) As Type  " +
                    " ,Body_Material " + 
                    " ,Inlet_Connection " + 
                    " , Article_Text_Eng , Article_Text_Deu , Connection_New , Material_New " +
                    " ,ValveSize_mm ,Inlet_Pressure,Inlet_Pressure_Sonder," +
                    " Outlet_Pressure,Outlet_Pressure_Sonder," +
                    " Kvs_Value,Kvs_Value_Sonder,ART_KEGELART,ART_KEGELART_S,ART_STEU,ART_STEU_S,ART_STEU2,ART_STEU2_S,ART_STEU3,ART_STEU3_S,ART_STEU4,ART_STEU4_S, " +
                    " ART_TMAX,ART_TMAX_S,ART_TMIN,ART_TMIN_S,ART_KEGELART_New,ART_STEU_New , Material_New , Connection_New FROM " +
                    "   VeriantGenerator_Data  WHERE ";

                // This splits articles by the integer value of their first four characters. For
                // example, "6312…" gives 6312, which is below 6400 and so falls in GroupA, while
                // "6450…" falls in GroupB.
                if (Convert.ToInt32(drValveFinder[0]["RegulatorType"]) == ((int)ValveType.GroupA))
                    sSql += " CInt(LEFT(Article, 4)) <6400";
                else if (Convert.ToInt32(drValveFinder[0]["RegulatorType"]) == ((int)ValveType.GroupB))
                    sSql += " CInt(LEFT(Article, 4)) >=6400";

                #region Search with ValveFinder Parameters

                int iFluidType = 0;
                String sInputFluidType;
                sInputFluidType = Convert.ToString(drSizing[0]["InputFluidType"]);

                // English and German fluid names map to the same ID: liquids and water become 1,
                // gas becomes 2, and steam becomes 3. Any other text becomes 0.
                switch (sInputFluidType)
                {
                    case "Liquid":
                    case "Flüssigkeit":
                    case "Water":
                    case "Wasser":
                        iFluidType = 1;
                        break;
                    case "Gas":
                        iFluidType = 2;
                        break;
                    case "Steam":
                    case "Dampf":
                        iFluidType = 3;
                        break;
                    default:
                        iFluidType = 0;
                        break;
                }

                // This keeps only descriptions whose characters 3 to 5 are listed in
                // ValveTypeNote_L for this fluid ID and for the regulator type held by the
                // ValveFinder singleton.
                sSql += " AND Mid(Description,3,3) IN ( Select Type from ValveTypeNote_L Where FLUID_TYPE_ID = " + iFluidType + " AND ValveType_ID = " + Convert.ToInt32(SGlobal.clsGlobalVariables.ValveFinder.Instance().iRegulatorType) + ") ";

                double iMaxPressData;
                double iMinPressData;
                double iMinSecPressData;
                double iMaxSecPressData;
                double[] iMinPressArray;
                double[] iSecPressArray;
                string MaxPrsUOM;
                string MinPrsUOM;
                int i;

                // Trackers that search for a maximum start at 0, and trackers that search for a
                // minimum start at double.MaxValue. Despite their names, iMaxPressData holds the
                // largest inlet value, iMinSecPressData the smallest inlet value, iMinPressData
                // the largest outlet value, and iMaxSecPressData the smallest outlet value.
                iMaxPressData = 0.00;
                iMinSecPressData = double.MaxValue;
                iMinPressData = 0.00;
                iMaxSecPressData = double.MaxValue;

                iMinPressArray = new double[3];
                iSecPressArray = new double[3];

                // Pressures are parsed with the machine culture in effect, before any switch to
                // the preferred culture.
                SGlobal.clsGlobalVariables.objclsGlobalVariables.ResetMachineCurrentCulture();

                // A blank field leaves 0 in its array slot. That 0 then becomes the minimum in the
                // loop below, and the filter that depends on that minimum is skipped by its != 0
                // check.
                if (Convert.ToString(drSizing[0]["InletPressureMin"]).Length > 0)
                    iMinPressArray[0] = Convert.ToDouble(drSizing[0]["InletPressureMin"]);
                if (Convert.ToString(drSizing[0]["InletPressureNorm"]).Length > 0)
                    iMinPressArray[1] = Convert.ToDouble(drSizing[0]["InletPressureNorm"]);
                if (Convert.ToString(drSizing[0]["InletPressureMax"]).Length > 0)
                    iMinPressArray[2] = Convert.ToDouble(drSizing[0]["InletPressureMax"]);
                if (Convert.ToString(drSizing[0]["OutletPressureMin"]).Length > 0)
                    iSecPressArray[0] = Convert.ToDouble(drSizing[0]["OutletPressureMin"]);
                if (Convert.ToString(drSizing[0]["OutletPressureNorm"]).Length > 0)
                    iSecPressArray[1] = Convert.ToDouble(drSizing[0]["OutletPressureNorm"]);
                if (Convert.ToString(drSizing[0]["OutletPressureMax"]).Length > 0)
                    iSecPressArray[2] = Convert.ToDouble(drSizing[0]["OutletPressureMax"]);

                MaxPrsUOM = drSizing[0]["InletPressureUOM"].ToString();
                MinPrsUOM = drSizing[0]["OutletPressureUOM"].ToString();

                // Worked example: inlet values 4, 6 and 8 give iMaxPressData = 8 and
                // iMinSecPressData = 4. Outlet values 1, 1.5 and 2 give iMinPressData = 2 and
                // iMaxSecPressData = 1.
                for (i = 0; i < 3; i++)
                {
                    if (iMaxPressData < Convert.ToDouble(iMinPressArray[i]))
                        iMaxPressData = Convert.ToDouble(iMinPressArray[i]);
                    if (iMinSecPressData > Convert.ToDouble(iMinPressArray[i]))
                        iMinSecPressData = Convert.ToDouble(iMinPressArray[i]);
                    if (iMinPressData < Convert.ToDouble(iSecPressArray[i]))
                        iMinPressData = Convert.ToDouble(iSecPressArray[i]);
                    if (iMaxSecPressData > Convert.ToDouble(iSecPressArray[i]))
                        iMaxSecPressData = Convert.ToDouble(iSecPressArray[i]);
                }

                // The largest inlet pressure, converted to bar g and rounded to 5 decimals, must
                // not exceed the inlet rating. Where Pressure_Rating_Inlet is -9999, the integer
                // of Pressure_Rating_Inlet_S is used instead.
                if (iMaxPressData != 0)
                {
                    if (MaxPrsUOM.ToString().Trim() != "bar g")
                        iMaxPressData = System.Math.Round(clsObjectClass.objfrmSizingSelection.ConvertPressure(iMaxPressData, MaxPrsUOM, "bar g"), 5);

                    SGlobal.clsGlobalVariables.objclsGlobalVariables.SetMyCulture();
                    sSql += " AND (iif(Pressure_Rating_Inlet = -9999 ," + Convert.ToDouble(iMaxPressData) + "<= CINT(Pressure_Rating_Inlet_S)  ," + Convert.ToDouble(iMaxPressData) + "<= Pressure_Rating_Inlet))";
                    SGlobal.clsGlobalVariables.objclsGlobalVariables.ResetMachineCurrentCulture();

                }

                // Rows whose ratings are marked -1 are always excluded, whether or not a pressure
                // was entered.
                sSql += " AND Pressure_Rating_Inlet <> -1 AND Pressure_Ratingl_Outlet  <> -1";

                // For GroupB, both bounds come from the outlet side. The valve's Inlet_Pressure
                // must be at or below the smallest outlet value, and its Outlet_Pressure must be
                // at or above the largest outlet value.
                if (Convert.ToInt32(drValveFinder[0]["RegulatorType"]) == (int)ValveType.GroupB)
                {
                    // Both outlet values are converted with the outlet unit. A value of 0 is left
                    // unconverted, because the filters below skip it anyway.
                    if (MinPrsUOM.Trim() != "bar g")
                    {
                        if (iMaxSecPressData != 0)
                            iMaxSecPressData = System.Math.Round(clsObjectClass.objfrmSizingSelection.ConvertPressure(iMaxSecPressData, MinPrsUOM, "bar g"), 5);
                        if (iMinPressData != 0)
                            iMinPressData = System.Math.Round(clsObjectClass.objfrmSizingSelection.ConvertPressure(iMinPressData, MinPrsUOM, "bar g"), 5);
                    }

                    SGlobal.clsGlobalVariables.objclsGlobalVariables.SetMyCulture();

                    if (iMaxSecPressData != 0)
                        sSql += " AND (iif(Inlet_Pressure=-9999 ,CINT(Inlet_Pressure_Sonder) <= " + Convert.ToDouble(iMaxSecPressData) + ", Inlet_Pressure <= " + Convert.ToDouble(iMaxSecPressData) + "))";
                    if (iMinPressData != 0)
                        sSql += " AND (iif(Outlet_Pressure=-9999 ,CINT(Outlet_Pressure_Sonder) >= " + Convert.ToDouble(iMinPressData) + ", Outlet_Pressure >= " + Convert.ToDouble(iMinPressData) + "))";

                    SGlobal.clsGlobalVariables.objclsGlobalVariables.ResetMachineCurrentCulture();
                }
                else if (Convert.ToInt32(drValveFinder[0]["RegulatorType"]) == (int)ValveType.GroupA)
                {
                    // Only the smallest inlet value needs converting here, because iMaxPressData
                    // was already converted to bar g in the inlet rating step above.
                    if (MaxPrsUOM.Trim() != "bar g")
                    {
                        if (iMinSecPressData != 0)
                            iMinSecPressData = System.Math.Round(clsObjectClass.objfrmSizingSelection.ConvertPressure(iMinSecPressData, MaxPrsUOM, "bar g"), 5);
                    }

                    SGlobal.clsGlobalVariables.objclsGlobalVariables.SetMyCulture();

                    // For GroupA, both bounds come from the inlet side. Inlet_Pressure must not
                    // exceed the smallest inlet value, and Outlet_Pressure must reach the largest
                    // inlet value. A -9999 marker switches either check to its _Sonder column.
                    if (iMinSecPressData != 0)
                        sSql += " AND (iif(Inlet_Pressure=-9999 ,CINT(Inlet_Pressure_Sonder) <= " + Convert.ToDouble(iMinSecPressData) + ", Inlet_Pressure <= " + Convert.ToDouble(iMinSecPressData) + "))";
                    if (iMaxPressData != 0)
                        sSql += " AND (iif(Outlet_Pressure=-9999 , CINT(Outlet_Pressure_Sonder) >=" + Convert.ToDouble(iMaxPressData) + ", Outlet_Pressure >= " + Convert.ToDouble(iMaxPressData) + "))";

                    SGlobal.clsGlobalVariables.objclsGlobalVariables.ResetMachineCurrentCulture();
                }


                sSql += " AND Inlet_Pressure <> -1 AND Outlet_Pressure  <> -1";


                double dKvsValue;
                dKvsValue = 0;

                // The required Kvs is the largest of the three sizing results. Entries that are
                // empty or hold "NaN", "Infinity" or "Could not be calculated" are ignored, and if
                // all three are ignored the value stays 0.
                if (drSizing[0]["KvsMin"].ToString() != "NaN" && drSizing[0]["KvsMin"].ToString() != "Could not be calculated" && drSizing[0]["KvsMin"].ToString() != "Infinity" && Convert.ToString(drSizing[0]["KvsMin"]).Length > 0)
                {
                    if (dKvsValue < Convert.ToDouble(drSizing[0]["KvsMin"]))
                        dKvsValue = Convert.ToDouble(drSizing[0]["KvsMin"]);
                }
                if (drSizing[0]["KvsNorm"].ToString() != "NaN" && drSizing[0]["KvsNorm"].ToString() != "Could not be calculated" && drSizing[0]["KvsNorm"].ToString() != "Infinity" && Convert.ToString(drSizing[0]["KvsNorm"]).Length > 0)
                {
                    if (dKvsValue < Convert.ToDouble(drSizing[0]["KvsNorm"]))
                        dKvsValue = Convert.ToDouble(drSizing[0]["KvsNorm"]);
                }
                if (drSizing[0]["KvsMax"].ToString() != "NaN" && drSizing[0]["KvsMax"].ToString() != "Could not be calculated" && drSizing[0]["KvsMax"].ToString() != "Infinity" && Convert.ToString(drSizing[0]["KvsMax"]).Length > 0)
                {
                    if (dKvsValue < Convert.ToDouble(drSizing[0]["KvsMax"]))
                        dKvsValue = Convert.ToDouble(drSizing[0]["KvsMax"]);
                }

                SGlobal.clsGlobalVariables.objclsGlobalVariables.SetMyCulture();
                // The valve qualifies when the required Kvs is at least 10% of its Kvs and
                // strictly below it. For example, a required value of 3 matches Kvs_Value 10 (3 >=
                // 1 and 3 < 10) but not Kvs_Value 40 (3 < 4). A value of 0 adds no Kvs range
                // condition.
                if (dKvsValue != 0 && dKvsValue.ToString() != "Infinity" && dKvsValue.ToString().ToUpper() != "NAN")
                {
                    sSql += " AND (iif(Kvs_Value = -9999 , " + dKvsValue + " >= (CINT(Kvs_Value_Sonder) *10/100) AND " + dKvsValue + "< CINT(Kvs_Value_Sonder) ," + dKvsValue + " >= (Kvs_Value *10/100) AND " + dKvsValue + "< Kvs_Value))";
                }
                SGlobal.clsGlobalVariables.objclsGlobalVariables.ResetMachineCurrentCulture();
                sSql += " AND Kvs_Value <> -1";


                if (Convert.ToInt32(drValveFinder[0]["RegulatorType"]) == ((int)ValveType.GroupB))
                {
                    double iReductionRatio;
                    iReductionRatio = 0;

                    // The reduction ratio is the minimum inlet pressure divided by the maximum
                    // outlet pressure, taken from the raw entered values without unit conversion.
                    // For example, 10 / 2 = 5 keeps valves whose ReductionRatio is at least 5.
                    iReductionRatio = Convert.ToDouble(iMinPressArray[0]) / Convert.ToDouble(iSecPressArray[2]);
                    sSql += " AND ReductionRatio <> '-1'";

                    // The placeholder values '-9999', '-8888' and 'keine Angaben' always pass. If
                    // the division gives Infinity or NaN, for instance when the outlet maximum is
                    // 0, only these placeholders remain inside the parenthesis, which is closed
                    // after the culture reset.
                    sSql += " AND (ReductionRatio = '-9999' OR ReductionRatio = 'keine Angaben' OR ReductionRatio = '-8888'";
                    SGlobal.clsGlobalVariables.objclsGlobalVariables.SetMyCulture();
                    if (iReductionRatio.ToString() != "Infinity" && iReductionRatio.ToString().ToUpper() != "NAN" && iReductionRatio.ToString() != "NaN")
                    {
                        sSql += " OR " + iReductionRatio + "<= CINT(ReductionRatio)";
                    }
                    SGlobal.clsGlobalVariables.objclsGlobalVariables.ResetMachineCurrentCulture();
                    sSql += ")";
                }


                // GetPipeSizeFromDatabase takes all three variables by reference. Whatever it
                // leaves in dPipeSize must equal ValveSize_mm exactly.
                if (Convert.ToString(drSizing[0]["PipeSizeMin"]) != "")
                {
                    double dPipeSize = 0;
                    string sScheduleNo = string.Empty;
                    double iPipeSizeMin = Convert.ToDouble(drSizing[0]["PipeSizeMin"]);
                    clsObjectClass.objfrmSizingSelection.GetPipeSizeFromDatabase(ref dPipeSize, ref sScheduleNo, ref iPipeSizeMin);

                    sSql += " AND " + dPipeSize + " = ValveSize_mm ";
                }

                double iTempMaxMaxData = 0;
                double iTempMaxData = 0;
                double iTempMinData = 0;
                // The minimum is seeded from TemperatureMin and the maximum from TemperatureMax,
                // after removing any "(Sat)" suffix. For example, -10, 20 and 150 give a minimum
                // of -10 and a maximum of 150. If a seed field is blank, its seed stays 0 and
                // takes part in the comparison, so a blank minimum with a normal value of 20
                // leaves the minimum at 0.
                if (Convert.ToString(drSizing[0]["TemperatureMin"]) != "")
                {
                    iTempMinData = Convert.ToDouble(Convert.ToString(drSizing[0]["TemperatureMin"]).Replace("(Sat)", ""));
                }
                if (Convert.ToString(drSizing[0]["TemperatureNorm"]) != "")
                {
                    if (iTempMinData > Convert.ToDouble(Convert.ToString(drSizing[0]["TemperatureNorm"]).Replace("(Sat)", "")))
                        iTempMinData = Convert.ToDouble(Convert.ToString(drSizing[0]["TemperatureNorm"]).Replace("(Sat)", ""));
                }
                if (Convert.ToString(drSizing[0]["TemperatureMax"]) != "")
                {
                    if (iTempMinData > Convert.ToDouble(Convert.ToString(drSizing[0]["TemperatureMax"]).Replace("(Sat)", "")))
                        iTempMinData = Convert.ToDouble(Convert.ToString(drSizing[0]["TemperatureMax"]).Replace("(Sat)", ""));
                }

                if (Convert.ToString(drSizing[0]["TemperatureMax"]) != "")
                {
                    iTempMaxMaxData = Convert.ToDouble(Convert.ToString(drSizing[0]["TemperatureMax"]).Replace("(Sat)", ""));
                }
                if (Convert.ToString(drSizing[0]["TemperatureNorm"]) != "")
                {
                    if (iTempMaxMaxData < Convert.ToDouble(Convert.ToString(drSizing[0]["TemperatureNorm"]).Replace("(Sat)", "")))
                        iTempMaxMaxData = Convert.ToDouble(Convert.ToString(drSizing[0]["TemperatureNorm"]).Replace("(Sat)", ""));
                }
                if (Convert.ToString(drSizing[0]["TemperatureMin"]) != "")
                {
                    if (iTempMaxMaxData < Convert.ToDouble(Convert.ToString(drSizing[0]["TemperatureMin"]).Replace("(Sat)", "")))
                        iTempMaxMaxData = Convert.ToDouble(Convert.ToString(drSizing[0]["TemperatureMin"]).Replace("(Sat)", ""));
                }

                // Both limits are converted from the entered unit to deg C and rounded to 4
                // decimals before they go into the query.
                iTempMinData = System.Math.Round(objUnitconv.ConvertTemperature(iTempMinData, Convert.ToString(drSizing[0]["TemperatureUOM"]), "deg C"), 4);
                iTempMaxData = System.Math.Round(objUnitconv.ConvertTemperature(iTempMaxMaxData, Convert.ToString(drSizing[0]["TemperatureUOM"]), "deg C"), 4);

                SGlobal.clsGlobalVariables.objclsGlobalVariables.SetMyCulture();

                // The valve's minimum temperature must lie strictly below the lowest operating
                // temperature, and its maximum strictly above the highest. Rows marked -9999 use
                // the _S columns instead, and a limit of exactly 0 adds no condition.
                if (iTempMinData != 0)
                {
                    sSql += " AND  IIF(ART_TMIN <> -9999 , ART_TMIN < " + iTempMinData + ",  ART_TMIN_S < " + iTempMinData + ")";
                }
                if (iTempMaxData != 0)
                {
                    sSql += " AND  IIF(ART_TMAX <> -9999 , ART_TMAX > " + iTempMaxData + ",  ART_TMAX_S > " + iTempMaxData + ")";
                }

                SGlobal.clsGlobalVariables.objclsGlobalVariables.ResetMachineCurrentCulture();

                SGlobal.clsGlobalVariables.objclsGlobalVariables.SetMyCulture();

                // The material, connection and elastomer filters that follow are built under the
                // culture set just above.
                string sMaterialType;
                string sValveConnector;
                string sElastomer;
                sMaterialType = drValveFinder[0]["Material"].ToString();
                sValveConnector = drValveFinder[0]["Connection"].ToString();
                sElastomer = Convert.ToString(drValveFinder[0]["Elastomers"]);
                // A selection of "0" means no preference. Single quotes are doubled so that the
                // value stays inside the SQL string literal.
                if (sMaterialType != "0")
                {
                    sSql = sSql + " AND Material_New = '" + sMaterialType.Replace("'", "''") + "'";
                }
                // Placeholder material and description values are always excluded, even when no
                // material was chosen.
                sSql += " AND Material_New <> 'SONDER' AND  Material_New <> '-9999' AND  Material_New <> '-1' ";
                sSql += " AND Description <> 'SONDER'  AND  Description <> '-9999' AND  Description <> '-1' ";

                if (sValveConnector != "0")
                {
                    sSql = sSql + " AND Connection_New = '" + sValveConnector.Replace("'", "''") + "'";
                }
                // Placeholder connection values are likewise always excluded, whether or not a
                // connection was chosen.
                sSql += " AND Connection_New <> 'SONDER' AND  Connection_New <> '-9999' AND  Connection_New <> '-1' ";

                // An elastomer other than "0", the localized "all" text or FEP is matched as a
                // prefix in either the plug column or the control column.
                if (sElastomer != "0")
                {
                    if (sElastomer.ToUpper() != string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resAll, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol))
                    {
                        if (sElastomer.ToUpper() != "FEP")
                        {
                            sSql = sSql + " AND ( ART_KEGELART_New LIKE '" + sElastomer.Replace("'", "''") + "%'";
                            sSql = sSql + " OR ART_STEU_New  LIKE '" + sElastomer.Replace("'", "''") + "%' )";

                        }
                    }
                }
                // FEP is matched exactly in either column rather than as a prefix.
                if (sElastomer.ToUpper() == "FEP")
                {
                    sSql = sSql + " AND ( ART_KEGELART_New = '" + sElastomer.Replace("'", "''") + "'";
                    sSql = sSql + " OR ART_STEU_New =  '" + sElastomer.Replace("'", "''") + "' )";
                }

                // A flashing or cavitation warning at any of the three operating points limits the
                // plug types to the two armored variants.
                if (Convert.ToString(drSizing[0]["WarningMin"]).ToLower() == "flashing" || Convert.ToString(drSizing[0]["WarningNorm"]).ToLower() == "flashing" || Convert.ToString(drSizing[0]["WarningMax"]).ToLower() == "flashing" ||
                    Convert.ToString(drSizing[0]["WarningMin"]).ToLower() == "cavitation" || Convert.ToString(drSizing[0]["WarningNorm"]).ToLower() == "cavitation" || Convert.ToString(drSizing[0]["WarningMax"]).ToLower() == "cavitation")
                {
                    sSql += " AND (ART_KEGELART_New = 'metallisch, Kegel gepanzert' OR ART_KEGELART_New = 'metallisch gepanzert, mit Drosselansatz')";
                }

                // A pressure drop above 25 and up to 35 applies the same armored restriction.
                // Above 35, the row must have ART_KEGELART set to SONDER and one of the two
                // variants where both seat and plug are armored. At 25 or below, no plug
                // restriction is added.
                if (clsObjectClass.objclquaroDorSelection.CalPressureDrop() > 25 && clsObjectClass.objclquaroDorSelection.CalPressureDrop() <= 35)
                {
                    sSql += " AND (ART_KEGELART_New = 'metallisch, Kegel gepanzert' OR ART_KEGELART_New = 'metallisch gepanzert, mit Drosselansatz')";
                }
                else if(clsObjectClass.objclquaroDorSelection.CalPressureDrop() > 35)
                {
                    sSql += " AND (ART_KEGELART = 'SONDER' AND  (ART_KEGELART_New = 'metallisch, Kegel und Sitz gepanzert' OR ART_KEGELART_New = 'metallisch, Sitz und Kegel gepanzert'))";
                }

                #endregion

                // The query runs on objOleDbConnInput and only the first matching row is used. A
                // WinForms RichTextBox turns its RTF text into plain text. With no rows,
                // sArticleDescription keeps its earlier value.
                System.Data.DataTable dtArtDesc = clsObjectClass.objCommon.FillDataTable(sSql, SGlobal.clsGlobalVariables.objclsGlobalVariables.objOleDbConnInput);
                if ((dtArtDesc != null) && (dtArtDesc.Rows.Count > 0))
                {
                    System.Windows.Forms.RichTextBox rTextBox = new System.Windows.Forms.RichTextBox();                    
                    rTextBox.Rtf = dtArtDesc.Rows[0]["Article_Text_Eng"].ToString();
                    sArticleDescription = rTextBox.Text;
                }

            }
            catch (Exception e)
            {
                // Any failure while parsing, converting or querying shows the full exception text
                // in a dialog, and the description is left unchanged.
                frmMessageBox.ShowMsg(e.ToString(), "Report Error", Bratemex.frmMessageBox.MessageBoxButtons.OK, Bratemex.frmMessageBox.MessageBoxIcons.Error, true);
            }
        }        

        #region "Events"
              
        /// <summary>
        /// To set the progress bar values based on the number of pdf files.
        /// </summary>
        private void SetProgressBarValue()
        {
            try
            {
                // Each call adds an equal share of the bar's maximum per line item. For example, a
                // maximum of 100 with 4 items adds 25 per call.
                iProgressValue = iProgressValue + (pbReportProgressBar.Maximum / iListLineId.Count);
                // Values above 100 are clamped so that the bar never overflows its range.
                if (iProgressValue > 100)
                {
                    this.pbReportProgressBar.Value = 100;
                    // DoEvents processes pending window messages so the bar repaints while report
                    // generation keeps the UI thread busy.
                    System.Windows.Forms.Application.DoEvents();
                }
                else
                {
                    try
                    {
                        this.pbReportProgressBar.Value = iProgressValue;
                        System.Windows.Forms.Application.DoEvents();
                    }
                    catch
                    {
                        // If setting the value and pumping messages throws, the value is set again
                        // without calling DoEvents.
                        this.pbReportProgressBar.Value = iProgressValue;
                    }
                }
                // The pause in milliseconds equals the current bar value, so the pauses grow as
                // the bar fills. With four items they are 25, 50, 75 and 100 ms.
                System.Threading.Thread.Sleep(Convert.ToInt32(pbReportProgressBar.Value));
                System.Windows.Forms.Application.DoEvents();
            }
            catch (Exception e)
            {
                frmMessageBox.ShowMsg(e.ToString(), "Report Error", Bratemex.frmMessageBox.MessageBoxButtons.OK, Bratemex.frmMessageBox.MessageBoxIcons.Error, true);

            }
        }
            
        /// <summary>
        /// To set the UI language coversion
        /// </summary>
        private void SetUILanguage()
        {
            try
            {
                // Each caption is formatted from its resource string using the preferred language
                // culture, with the culture symbol passed as the format argument.
                lblPrintOption.Content = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resPrintOption, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                rdbMerge.Content = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resMerge, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                rdbSeparatePdfFiles.Content = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resSeparatePDF, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                lblQuickSizing.Content = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resQuickSizingHeader, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                chkSelectAll.Content = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resSelectAll, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                lblReportProgress.Content = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resReportProgress, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                btnSavePDF.Content = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resSavePdf, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                btnGeneratePDF.Content = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resGeneratePDF, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                btnClose.Content = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resClose, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);

                // The grid must already have at least two columns. The first holds the selection
                // check and the second the line item description.
                dataGrid1.Columns[0].Header = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resSelection, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                dataGrid1.Columns[1].Header = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resLineItemDesc, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);

                Title = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resSpecSheetReport, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
            }
            catch (Exception e)
            {
                // Unlike the other methods, a failure here shows only the exception message, in a
                // standard message box.
                System.Windows.MessageBox.Show("SetUILanguage Error:" + e.Message);
            }

        }

        #endregion               
    }     
}
