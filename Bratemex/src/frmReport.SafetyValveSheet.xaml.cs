/*
 * Fills report data for a safety-valve sheet and prepares the report viewer.
 * UpdateSafetyValveSheetSheetDataTable builds a single DataRow from one of two sources: the sizing
 * and safety-valve globals, or a SafetyValve database row fetched through GetSafetyValveData. It
 * gates the Min, Norm and Max cells by which inlet pressures the sizing row in dtSizing_SV holds,
 * then adds the row and passes the table to SetData. It shares form fields such as dr,
 * dtSafetyValve, dtSizing_SV, dtVersion and sQueryString with the rest of the partial class, so
 * dtSizing_SV and dtVersion must hold a row before it runs. SetLocalReportPath resets the viewer
 * and points it at a report file, and CreateSpecSheetDataTable defines the string columns of a
 * spec sheet table; failures in each method are shown through frmMessageBox rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using Microsoft.Reporting.WinForms;

namespace Bratemex
{
    public partial class frmReport : Window
    {
        #region Save Excel Information to Report Datatable
        /// <summary>
        /// Appends one row to the passed report table and then hands the table to SetData. The
        /// source of the values is chosen by bIsCallFromReportForm: when it is set, values come
        /// from the in-memory sizing and safety-valve globals; otherwise they come from the
        /// SafetyValve database row for line iRow and revision iRevision. The table must already
        /// have every column written below, or the first unknown column throws into the catch and
        /// no row is added.
        /// </summary>
        private void UpdateSafetyValveSheetSheetDataTable(ref DataTable dtSafetyValveheet, int iRow, int iRevision)
        {
            // Any exception ends in the message box below, including Rows[0] on an empty
            // dtSizing_SV, dtVersion or dtSafetyValve. The partly filled row is then discarded,
            // because Rows.Add is the last step.
            try
            {
                // bMin, bNorm and bMax record which operating points the sizing row has an inlet
                // pressure for. Several Min, Norm and Max cells below are written only when the
                // matching flag is set, so a point with no inlet pressure leaves those cells
                // DBNull.
                bool bMin = false;
                bool bNorm = false;
                bool bMax = false;
                // True means every value comes from globals. In that mode dtSafetyValve is neither
                // reloaded nor read anywhere below, so a table left over from an earlier call has
                // no effect.
                bool bIsNIDD = false;
                if (bIsCallFromReportForm)
                {
                    bIsNIDD = true;
                }
                else
                {
                    // iRow is passed as the LineID filter. If the query fails, GetSafetyValveData
                    // returns an empty table with no columns, and the first Rows[0] read below
                    // throws into the catch.
                    dtSafetyValve = GetSafetyValveData(iRow, iRevision);
                    bIsNIDD = false;
                }

                // ToString on a DBNull cell yields an empty string, so a null inlet pressure and
                // an empty one both count as absent.
                if (dtSizing_SV.Rows[0]["InletPressureMin"].ToString() != string.Empty)
                {
                    bMin = true;
                }
                if (dtSizing_SV.Rows[0]["InletPressureNorm"].ToString() != string.Empty)
                {
                    bNorm = true;
                }
                if (dtSizing_SV.Rows[0]["InletPressureMax"].ToString() != string.Empty)
                {
                    bMax = true;
                }
                // dr is a form field, not a local. It is replaced with a fresh row on each call,
                // so cells skipped below start as DBNull rather than keeping values from an
                // earlier report.
                dr = dtSafetyValveheet.NewRow();

                // Labels are formatted from localized resources with the preferred culture and its
                // symbol; the trailing " :" is appended after formatting.
                dr["lblApplicationVersion"] = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resApplicationVersion, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + " :";
                dr["lblValveDataVersion"] = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resValveDataVersion, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + " :";
                dr["ValveDataVersion"] = SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sProductDBVersion;

                // This label is fixed English text, unlike the resource-based labels above it.
                dr["lblVGversion"] = "Variant Generator Version :";
                dr["VGversion"] = SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sValveFinderDBversion;

                string sLineTag = string.Empty;
                // In quick sizing the line id cell is blank. Otherwise only the part before the
                // first '-' is shown, so "L12-B" becomes "L12" and "L12" stays as it is; an empty
                // line id leaves the LineId cell DBNull.
                if (!SGlobal.clsGlobalVariables.objclsGlobalVariables.bQuickSizing)
                {
                    sLineTag = dtSizing_SV.Rows[0]["LineId"].ToString();

                    if (sLineTag != string.Empty)
                    {
                        int iInd = sLineTag.IndexOf('-');
                        if (iInd != -1)
                        {
                            // Remove(iInd, Length - iInd) cuts from the dash to the end of the
                            // string, so the dash itself is dropped as well.
                            sLineTag = sLineTag.Remove(iInd, sLineTag.Length - iInd);
                            dr["LineId"] = sLineTag;
                        }
                        else
                        {
                            dr["LineId"] = sLineTag;
                        }
                    }
                }
                else
                {
                    dr["LineId"] = "";
                }

                // Every comma in the project name is replaced with a period before it reaches the
                // report.
                dr["ProjectName"] = dtSizing_SV.Rows[0]["ProjectName"].ToString().Replace(",", ".");
                dr["lblArticleNo"] = "Article No.:";
                dr["ArticleNo"] = dtSizing_SV.Rows[0]["ArticleNumber"];

                dr["lblReleaseDate"] = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resReleaseDate, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + " :";
                // The cell is the BuildVersion app setting, two spaces, then the BuildDate from
                // the first dtVersion row. In the format string '/' stands for the current
                // culture's date separator; where that separator is '/', Replace turns the output
                // into the dd.MM.yyyy shape. A missing BuildVersion key or an unconvertible
                // BuildDate throws into the catch.
                dr["ReleaseDate"] = System.Configuration.ConfigurationSettings.AppSettings["BuildVersion"].ToString() + "  " + Convert.ToDateTime(dtVersion.Rows[0]["BuildDate"]).ToString("dd/MM/yyyy").Replace("/", ".");

                dr["TagNo"] = dtSizing_SV.Rows[0]["TagNo"];
                // The user details come from the UserPreferances singleton, not from the project
                // database.
                dr["SubmittedBy"] = SGlobal.clsGlobalVariables.UserPreferances.Instance().sUserName;
                dr["Company"] = SGlobal.clsGlobalVariables.UserPreferances.Instance().sCompanyName;
                dr["ContactInfo"] = SGlobal.clsGlobalVariables.UserPreferances.Instance().sUserContact;
                dr["UserEmail"] = SGlobal.clsGlobalVariables.UserPreferances.Instance().sUserEmail;
                // The report date is today's local date, formatted the same way as the release
                // date.
                dr["ReportDate"] = System.DateTime.Now.Date.ToString("dd/MM/yyyy").Replace("/", ".");
                dr["PageFooter"] = sPageFooter;
                // In global mode the unit code passes through GetDisplayUnitValue with the
                // "Pressure" category; in database mode the stored MaxPressUOM text is copied
                // unchanged.
                if (bIsNIDD)
                {

                    dr["MaxP1UOM"] = GetDisplayUnitValue(Convert.ToString(SGlobal.clsGlobalVariables.Sizing.G_sInletPressureUOM), "Pressure");
                }
                else
                {
                    dr["MaxP1UOM"] = dtSafetyValve.Rows[0]["MaxPressUOM"];
                }
                // The Min column of this line receives the maximum value (SafetyValve.dMax or
                // MaxPressMax); the Norm and Max columns further down are filled from the same
                // value, each gated by its own flag. In database mode an empty MaxPressMax leaves
                // this cell DBNull.
                if (bMin)
                {
                    if (bIsNIDD)
                    {
                        dr["MaxP1MinVal"] = SGlobal.clsGlobalVariables.SafetyValve.dMax;
                    }
                    else
                    {
                        if (dtSafetyValve.Rows[0]["MaxPressMax"].ToString() != string.Empty)
                        {
                            dr["MaxP1MinVal"] = dtSafetyValve.Rows[0]["MaxPressMax"].ToString();
                        }
                    }
                }
                // The minimum inlet pressure is written whether or not bMin is set, so it may be
                // an empty string. In database mode the unit reuses MaxPressUOM.
                if (bIsNIDD)
                {
                    dr["InletPressUOM"] = GetDisplayUnitValue(Convert.ToString(SGlobal.clsGlobalVariables.Sizing.G_sInletPressureUOM), "Pressure");
                    dr["InletPressMinVal"] = SGlobal.clsGlobalVariables.SafetyValve.sPsvMin;
                }
                else
                {
                    dr["InletPressUOM"] = dtSafetyValve.Rows[0]["MaxPressUOM"].ToString();
                    dr["InletPressMinVal"] = dtSafetyValve.Rows[0]["SetPressureMin"].ToString();
                }

                // The fluid-type line has no unit, so its unit cell is always blank.
                dr["FluidTypeUOM"] = "";
                // An exact, case-sensitive "Water" is shown as the localized liquid label; any
                // other fluid type is shown verbatim.
                if (bMin)
                {
                    if (bIsNIDD)
                    {
                        if (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == "Water")
                        {
                            dr["FluidTypeMinVal"] = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resLiquid, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                        }
                        else
                        {
                            dr["FluidTypeMinVal"] = SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType;
                        }
                    }
                    else
                    {
                        if (dtSafetyValve.Rows[0]["FluidState"].ToString() == "Water")
                        {
                            dr["FluidTypeMinVal"] = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resLiquid, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                        }
                        else
                        {
                            dr["FluidTypeMinVal"] = dtSafetyValve.Rows[0]["FluidState"].ToString();
                        }
                    }
                }
                // The unit category follows the fluid type. Casting 1 and 5 to e_FluidType and
                // calling ToString gives member names that are compared with the fluid-type
                // string: 1 and 5 map to LiquidFlow, 2 to GasFlow and 3 to SteamFlow. Any other
                // fluid type leaves FlowrateUOM DBNull, while the minimum flow rate is still
                // written.
                if (bIsNIDD)
                {
                    if (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == ((SGlobal.clsGlobalVariables.e_FluidType)1).ToString() || SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == ((SGlobal.clsGlobalVariables.e_FluidType)5).ToString())
                    {
                        dr["FlowrateUOM"] = GetDisplayUnitValue(SGlobal.clsGlobalVariables.Sizing.G_sFlowrateUOM, "LiquidFlow");
                    }
                    else if (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == ((SGlobal.clsGlobalVariables.e_FluidType)2).ToString())
                    {
                        dr["FlowrateUOM"] = GetDisplayUnitValue(SGlobal.clsGlobalVariables.Sizing.G_sFlowrateUOM, "GasFlow");
                    }
                    else if (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == ((SGlobal.clsGlobalVariables.e_FluidType)3).ToString())
                    {
                        dr["FlowrateUOM"] = GetDisplayUnitValue(SGlobal.clsGlobalVariables.Sizing.G_sFlowrateUOM, "SteamFlow");
                    }

                    dr["FlowRateMinVal"] = SGlobal.clsGlobalVariables.Sizing.G_sFlowrateMin;
                }
                else
                {
                    // This is the same category choice as in global mode, keyed on the stored
                    // FluidState and the stored FlowRateUOM code.
                    if (dtSafetyValve.Rows[0]["FluidState"].ToString() == ((SGlobal.clsGlobalVariables.e_FluidType)1).ToString() || dtSafetyValve.Rows[0]["FluidState"].ToString() == ((SGlobal.clsGlobalVariables.e_FluidType)5).ToString())
                    {
                        dr["FlowrateUOM"] = GetDisplayUnitValue(dtSafetyValve.Rows[0]["FlowRateUOM"].ToString(), "LiquidFlow");
                    }
                    else if (dtSafetyValve.Rows[0]["FluidState"].ToString() == ((SGlobal.clsGlobalVariables.e_FluidType)2).ToString())
                    {
                        dr["FlowrateUOM"] = GetDisplayUnitValue(dtSafetyValve.Rows[0]["FlowRateUOM"].ToString(), "GasFlow");
                    }
                    else if (dtSafetyValve.Rows[0]["FluidState"].ToString() == ((SGlobal.clsGlobalVariables.e_FluidType)3).ToString())
                    {
                        dr["FlowrateUOM"] = GetDisplayUnitValue(dtSafetyValve.Rows[0]["FlowRateUOM"].ToString(), "SteamFlow");
                    }
                    dr["FlowRateMinVal"] = dtSafetyValve.Rows[0]["FlowRateMin"].ToString();
                }
                //KvValuesUOM
                if (bIsNIDD)
                {
                    // Kv units are the fixed text "m3/h" in both modes. The minimum Kv is written
                    // unconditionally, while the minimum Kvs below is gated by bMin.
                    dr["KvValuesUOM"] = "m3/h";
                    dr["KvValuesMinVal"] = SGlobal.clsGlobalVariables.Sizing.G_sKvMin;
                }
                else
                {
                    dr["KvValuesUOM"] = "m3/h";
                    dr["KvValuesMinVal"] = dtSafetyValve.Rows[0]["KvValuesMin"].ToString();
                }
                //KvsValuesUOM

                if (bIsNIDD)
                {
                    dr["KvsValuesUOM"] = "m3/h";
                    if (bMin)
                    {
                        // Here the global Kvs value is stored as it is, while the Norm and Max
                        // cells later receive its ToString() text.
                        dr["KvsValuesMinVal"] = SGlobal.clsGlobalVariables.objclsGlobalVariables.G_dValveKvs;
                    }
                }
                else
                {
                    dr["KvsValuesUOM"] = "m3/h";
                    if (bMin)
                    {
                        dr["KvsValuesMinVal"] = dtSafetyValve.Rows[0]["KvsValuesMin"].ToString();
                    }
                }
                //MinDesnUOM
                if (bIsNIDD)
                {
                    // This uses the same fluid-type category choice as FlowrateUOM. In global mode
                    // the unit code is the flow-rate unit; in database mode it is the stored
                    // MinDesPressureUOM, still passed with a flow category.
                    if (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == ((SGlobal.clsGlobalVariables.e_FluidType)1).ToString() || SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == ((SGlobal.clsGlobalVariables.e_FluidType)5).ToString())
                    {
                        dr["MinDesnUOM"] = GetDisplayUnitValue(SGlobal.clsGlobalVariables.Sizing.G_sFlowrateUOM, "LiquidFlow");
                    }
                    else if (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == ((SGlobal.clsGlobalVariables.e_FluidType)2).ToString())
                    {
                        dr["MinDesnUOM"] = GetDisplayUnitValue(SGlobal.clsGlobalVariables.Sizing.G_sFlowrateUOM, "GasFlow");
                    }
                    else if (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == ((SGlobal.clsGlobalVariables.e_FluidType)3).ToString())
                    {
                        dr["MinDesnUOM"] = GetDisplayUnitValue(SGlobal.clsGlobalVariables.Sizing.G_sFlowrateUOM, "SteamFlow");
                    }
                }
                else
                {
                    if (dtSafetyValve.Rows[0]["FluidState"].ToString() == ((SGlobal.clsGlobalVariables.e_FluidType)1).ToString() || dtSafetyValve.Rows[0]["FluidState"].ToString() == ((SGlobal.clsGlobalVariables.e_FluidType)5).ToString())
                    {
                        dr["MinDesnUOM"] = GetDisplayUnitValue(dtSafetyValve.Rows[0]["MinDesPressureUOM"].ToString(),"LiquidFlow");
                    }
                    else if (dtSafetyValve.Rows[0]["FluidState"].ToString() == ((SGlobal.clsGlobalVariables.e_FluidType)2).ToString())
                    {
                        dr["MinDesnUOM"] = GetDisplayUnitValue(dtSafetyValve.Rows[0]["MinDesPressureUOM"].ToString(), "GasFlow");
                    }
                    else if (dtSafetyValve.Rows[0]["FluidState"].ToString() == ((SGlobal.clsGlobalVariables.e_FluidType)3).ToString())
                    {
                        dr["MinDesnUOM"] = GetDisplayUnitValue(dtSafetyValve.Rows[0]["MinDesPressureUOM"].ToString(), "SteamFlow");
                    }
                }
                if (bMin)
                {
                    if (bIsNIDD)
                    {
                        // This is gated by bMin, like the other Min cells that depend on an
                        // operating point.
                        dr["MinDesnMinVal"] = SGlobal.clsGlobalVariables.SafetyValve.sQsvMin;
                    }
                    else
                    {
                        dr["MinDesnMinVal"] = dtSafetyValve.Rows[0]["MinDesPressureMin"].ToString();
                    }
                }


                // When iProjectModeForReport is 1, only the Min set is filled and every Norm and
                // Max cell stays DBNull. Any other value also fills the Norm and Max cells below.
                if (iProjectModeForReport != 1)
                {
                    if (bNorm)
                    {
                        if (bIsNIDD)
                        {
                            dr["MaxP1NormVal"] = SGlobal.clsGlobalVariables.SafetyValve.dMax;
                        }
                        else
                        {
                            if (dtSafetyValve.Rows[0]["MaxPressMax"].ToString() != string.Empty)
                            {
                                dr["MaxP1NormVal"] = dtSafetyValve.Rows[0]["MaxPressMax"].ToString();
                            }
                        }
                    }
                    if (bMax)
                    {
                        if (bIsNIDD)
                        {
                            dr["MaxP1MaxVal"] = SGlobal.clsGlobalVariables.SafetyValve.dMax;
                        }
                        else
                        {
                            // Unlike the Min and Norm branches, there is no empty check here, so
                            // an empty MaxPressMax is written as an empty string instead of being
                            // left DBNull.
                            dr["MaxP1MaxVal"] = dtSafetyValve.Rows[0]["MaxPressMax"].ToString();
                        }
                    }
                    //InlPresUOM
                    if (bIsNIDD)
                    {
                        // The Norm and Max inlet pressures are written regardless of bNorm and
                        // bMax.
                        dr["InletPressNormVal"] = SGlobal.clsGlobalVariables.SafetyValve.sPsvNorm;
                        dr["InletPressMaxVal"] = SGlobal.clsGlobalVariables.SafetyValve.sPsvMax;
                    }
                    else
                    {
                        dr["InletPressNormVal"] = dtSafetyValve.Rows[0]["SetPressureNorm"].ToString();
                        dr["InletPressMaxVal"] = dtSafetyValve.Rows[0]["SetPressureMax"].ToString();

                    }

                    // The sizing row's FluidName is checked first, without regard to case because
                    // of ToLower. "water" there selects the localized liquid label in both modes;
                    // only otherwise does the mode decide the text.
                    if (dtSizing_SV.Rows[0]["FluidName"].ToString().ToLower() == "water")
                    {
                        if (bNorm)
                        {
                            dr["FluidTypeNormVal"] = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resLiquid, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                        }
                        if (bMax)
                        {
                            dr["FluidTypeMaxVal"] = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resLiquid, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                        }

                    }
                    else
                    {
                        if (bIsNIDD)
                        {
                            // Global mode repeats the water check against G_sFluidName and
                            // otherwise shows the input fluid type.
                            if (SGlobal.clsGlobalVariables.Sizing.G_sFluidName.ToString().ToLower() == "water")
                            {
                                if (bNorm)
                                {
                                    dr["FluidTypeNormVal"] = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resLiquid, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                                }
                                if (bMax)
                                {
                                    dr["FluidTypeMaxVal"] = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resLiquid, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                                }

                            }
                            else
                            {
                                if (bNorm)
                                {
                                    dr["FluidTypeNormVal"] = SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType.ToString();
                                }
                                if (bMax)
                                {
                                    dr["FluidTypeMaxVal"] = SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType.ToString();
                                }
                            }
                        }
                        else
                        {
                            if (bNorm)
                            {
                                // Database mode shows FluidState verbatim here, without the
                                // "Water"-to-liquid mapping used for the Min cell.
                                dr["FluidTypeNormVal"] = dtSafetyValve.Rows[0]["FluidState"].ToString();
                            }
                            if (bMax)
                            {
                                dr["FluidTypeMaxVal"] = dtSafetyValve.Rows[0]["FluidState"].ToString();
                            }
                        }
                    }
                    if (bIsNIDD)
                    {
                        // The Norm and Max flow-rate cells, like the Kv cells below, are written
                        // without checking bNorm or bMax.
                        dr["FlowRateNormVal"] = SGlobal.clsGlobalVariables.Sizing.G_sFlowrateNorm;
                        dr["FlowRateMaxVal"] = SGlobal.clsGlobalVariables.Sizing.G_sFlowrateMax;
                    }
                    else
                    {
                        dr["FlowRateNormVal"] = dtSafetyValve.Rows[0]["FlowRateNorm"].ToString();
                        dr["FlowRateMaxVal"] = dtSafetyValve.Rows[0]["FlowRateMax"].ToString();

                    }

                    //KvValuesUOM
                    if (bIsNIDD)
                    {
                        dr["KvValuesNormVal"] = SGlobal.clsGlobalVariables.Sizing.G_sKvNorm;
                        dr["KvValuesMaxVal"] = SGlobal.clsGlobalVariables.Sizing.G_sKvMax;
                    }
                    else
                    {
                        dr["KvValuesNormVal"] = dtSafetyValve.Rows[0]["KvValuesNorm"].ToString();
                        dr["KvValuesMaxVal"] = dtSafetyValve.Rows[0]["KvValuesMax"].ToString();
                    }
                    if (bIsNIDD)
                    {
                        if (bNorm)
                        {
                            // The Kvs Norm and Max cells are gated by their flags. In global mode
                            // each present point repeats the single G_dValveKvs value.
                            dr["KvsValuesNormVal"] = SGlobal.clsGlobalVariables.objclsGlobalVariables.G_dValveKvs.ToString();
                        }
                        if (bMax)
                        {
                            dr["KvsValuesMaxVal"] = SGlobal.clsGlobalVariables.objclsGlobalVariables.G_dValveKvs.ToString();
                        }

                    }
                    else
                    {
                        if (bNorm)
                        {
                            dr["KvsValuesNormVal"] = dtSafetyValve.Rows[0]["KvsValuesNorm"].ToString();
                        }
                        if (bMax)
                        {
                            dr["KvsValuesMaxVal"] = dtSafetyValve.Rows[0]["KvsValuesMax"].ToString();
                        }
                    }
                    if (bIsNIDD)
                    {
                        // These cells are written unconditionally within the non-1 project mode,
                        // without checking bNorm or bMax.
                        dr["MinDesnNormVal"] = SGlobal.clsGlobalVariables.SafetyValve.sQsvNorm;
                        dr["MinDesnMaxVal"] = SGlobal.clsGlobalVariables.SafetyValve.sQsvMax;
                    }
                    else
                    {
                        dr["MinDesnNormVal"] = dtSafetyValve.Rows[0]["MinDesPressureNorm"].ToString();
                        dr["MinDesnMaxVal"] = dtSafetyValve.Rows[0]["MinDesPressureMax"].ToString();
                    }
                }
                // The row is added only after every cell has been set. SetData then receives the
                // table by reference.
                dtSafetyValveheet.Rows.Add(dr);

                SetData(ref dtSafetyValveheet);
            }
            catch (Exception err)
            {
                // The full exception text is shown and nothing is rethrown, so the caller carries
                // on with a table that lacks this row.
                frmMessageBox.ShowMsg(err.ToString(), "Report Error:UpdateSafetyValveSheetSheetDataTable()", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);

            }
        }
        #endregion


        #region "Global Variables"

        /// <summary>
        /// Returns Safety valve data in DataTable Format
        /// </summary>
        /// <returns></returns>
        private DataTable GetSafetyValveData(int LineID, int iRevision)
        {
            // The table is created before the try, so a failing query still returns a non-null
            // table that has no columns and no rows.
            DataTable tbl = new DataTable();
            try
            {

                // The query text is kept in the form field sQueryString and selects every
                // SafetyValve column for the given line and revision. The result can hold zero,
                // one or several rows; UpdateSafetyValveSheetSheetDataTable reads only the first.
                sQueryString = " Select * FROM SafetyValve WHERE LineID=" + LineID + "AND RevisionID=" + iRevision;
                // FillDataTable runs the query against the project database, using the connection
                // string held in the global settings.
                tbl = clsObjectClass.objCommon.FillDataTable(sQueryString, SGlobal.clsGlobalVariables.objclsGlobalVariables.sProjectConnString);

            }
            catch (Exception err)
            {
                frmMessageBox.ShowMsg(err.ToString(), "Report Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);

            }
            return tbl;

        }

        /// <summary>
        /// Setting LocalReportPath and setting the ProcessingMode to Local
        /// </summary>
        /// <param name="sReportPath"></param>
        private void SetLocalReportPath(string sReportPath)
        {
            // The data sources are cleared and the viewer reset before the new path is set, so
            // nothing bound for a previously shown report remains. ProcessingMode and
            // EnableExternalImages come after Reset because Reset returns the control to its
            // default values.
            this._reportViewer.LocalReport.DataSources.Clear();
            this._reportViewer.Reset();
            this._reportViewer.ProcessingMode = ProcessingMode.Local;
            // This lets image items in the report definition load images from outside the
            // definition, such as file paths.
            this._reportViewer.LocalReport.EnableExternalImages = true;
            // The report file is looked up in a Report folder under the application's base
            // directory; sReportPath is a file name relative to that folder.
            this._reportViewer.LocalReport.ReportPath = AppDomain.CurrentDomain.BaseDirectory + @"\Report\" + sReportPath;

        }

        #endregion

        #region "User Defined Functions"


        /// <summary>
        /// Create a SpecSheet datatable
        /// </summary>
        /// <param name="dtSpecSheet"></param>
        private void CreateSpecSheetDataTable(ref DataTable dtSpecSheet)
        {
            // Each Add(name) creates a column of type string. The names must match, character for
            // character, the fields used by the report definition and by the code that fills this
            // table. A name already present raises DuplicateNameException, so calling this twice
            // on one table stops at the first column and shows the message box, and any columns
            // added before a failure stay in the table.
            try
            {
                dtSpecSheet.Columns.Add("LineId");
                dtSpecSheet.Columns.Add("ProjectName");
                dtSpecSheet.Columns.Add("RegulatorType");
                dtSpecSheet.Columns.Add("FluidName");
                dtSpecSheet.Columns.Add("FluidType");
                dtSpecSheet.Columns.Add("OutputFluidType");
                dtSpecSheet.Columns.Add("TagNo");
                // Most measured quantities get a Min, Norm and Max column; each block below
                // follows that triplet pattern, with a few exceptions such as the two-column
                // PipeSize pair.
                dtSpecSheet.Columns.Add("InletPressureMin");
                dtSpecSheet.Columns.Add("InletPressureNorm");
                dtSpecSheet.Columns.Add("InletPressureMax");
                dtSpecSheet.Columns.Add("OutletPressureMin");
                dtSpecSheet.Columns.Add("OutletPressureNorm");
                dtSpecSheet.Columns.Add("OutletPressureMax");
                dtSpecSheet.Columns.Add("TemperatureMin");
                dtSpecSheet.Columns.Add("TemperatureMax");
                dtSpecSheet.Columns.Add("TemperatureNorm");
                dtSpecSheet.Columns.Add("FlowrateMin");
                dtSpecSheet.Columns.Add("FlowrateNorm");
                dtSpecSheet.Columns.Add("FlowrateMax");
                dtSpecSheet.Columns.Add("VapourPressureMin");
                dtSpecSheet.Columns.Add("VapourPressureNorm");
                dtSpecSheet.Columns.Add("VapourPressureMax");
                dtSpecSheet.Columns.Add("CriticalPressureMin");
                dtSpecSheet.Columns.Add("CriticalPressureNorm");
                dtSpecSheet.Columns.Add("CriticalPressureMax");
                dtSpecSheet.Columns.Add("RelativeDensityMax");
                dtSpecSheet.Columns.Add("RelativeDensityNorm");
                dtSpecSheet.Columns.Add("RelativeDensityMin");
                dtSpecSheet.Columns.Add("ViscosityMin");
                dtSpecSheet.Columns.Add("ViscosityNorm");
                dtSpecSheet.Columns.Add("ViscosityMax");
                dtSpecSheet.Columns.Add("KvMin");
                dtSpecSheet.Columns.Add("KvNorm");
                dtSpecSheet.Columns.Add("KvMax");
                dtSpecSheet.Columns.Add("KvsMin");
                dtSpecSheet.Columns.Add("KvsNorm");
                dtSpecSheet.Columns.Add("KvsMax");
                dtSpecSheet.Columns.Add("CvMin");
                dtSpecSheet.Columns.Add("CvNorm");
                dtSpecSheet.Columns.Add("CvMax");
                dtSpecSheet.Columns.Add("VelocityMin");
                dtSpecSheet.Columns.Add("VelocityNorm");
                dtSpecSheet.Columns.Add("VelocityMax");
                dtSpecSheet.Columns.Add("NoiseMin");
                dtSpecSheet.Columns.Add("NoiseNorm");
                dtSpecSheet.Columns.Add("NoiseMax");
                dtSpecSheet.Columns.Add("FlashingMin");
                dtSpecSheet.Columns.Add("FlashingNorm");
                dtSpecSheet.Columns.Add("FlashingMax");
                dtSpecSheet.Columns.Add("FlangeDiameterMin");
                dtSpecSheet.Columns.Add("FlangeDiameterNorm");
                dtSpecSheet.Columns.Add("FlangeDiameterMax");
                dtSpecSheet.Columns.Add("PipeSizeMin");
                dtSpecSheet.Columns.Add("PipeSizeMax");
                dtSpecSheet.Columns.Add("VelocityLimitMin");
                dtSpecSheet.Columns.Add("VelocityLimitNorm");
                dtSpecSheet.Columns.Add("VelocityLimitMax");
                // These columns hold the unit text for the value columns above, one per quantity
                // rather than one per Min, Norm or Max.
                dtSpecSheet.Columns.Add("InletPressureUOM");
                dtSpecSheet.Columns.Add("OutletPressureUOM");
                dtSpecSheet.Columns.Add("TemperatureUOM");
                dtSpecSheet.Columns.Add("FlowrateUOM");
                dtSpecSheet.Columns.Add("PipeSizeUOM");
                dtSpecSheet.Columns.Add("VelocityUOM");
                dtSpecSheet.Columns.Add("RelativeDensityUOM");
                dtSpecSheet.Columns.Add("AbsoluteViscosityUOM");
                dtSpecSheet.Columns.Add("VapourPressureUOM");
                dtSpecSheet.Columns.Add("CriticalPressureUOM");
                dtSpecSheet.Columns.Add("ValveType");
                dtSpecSheet.Columns.Add("ArticleNumber");
                dtSpecSheet.Columns.Add("Application");
                dtSpecSheet.Columns.Add("ArticleDescription");
                // Caption1 to Caption7 hold values, and they pair with the lblCaption1S to
                // lblCaption7S label columns added further down.
                dtSpecSheet.Columns.Add("Caption1");
                dtSpecSheet.Columns.Add("Caption2");
                dtSpecSheet.Columns.Add("Caption3");
                dtSpecSheet.Columns.Add("Caption4");
                dtSpecSheet.Columns.Add("Caption5");
                dtSpecSheet.Columns.Add("Caption6");
                dtSpecSheet.Columns.Add("Caption7");
                dtSpecSheet.Columns.Add("KvValueLabel");
                dtSpecSheet.Columns.Add("SubmittedBy");
                dtSpecSheet.Columns.Add("Company");
                dtSpecSheet.Columns.Add("ContactInfo");
                dtSpecSheet.Columns.Add("Date");
                dtSpecSheet.Columns.Add("PageFooter");
                dtSpecSheet.Columns.Add("VersionReleaseDate");
                dtSpecSheet.Columns.Add("ReleaseDate");
                dtSpecSheet.Columns.Add("UserEmail");
                dtSpecSheet.Columns.Add("CavitationMessage");
                dtSpecSheet.Columns.Add("PipeExtensionMessage");
                dtSpecSheet.Columns.Add("VapourPressureMessage");
                dtSpecSheet.Columns.Add("PressureLossMessage");
                dtSpecSheet.Columns.Add("ReductionRatio");
                dtSpecSheet.Columns.Add("InputFluidType");


                dtSpecSheet.Columns.Add("ReductionRatioNorm");
                dtSpecSheet.Columns.Add("ReductionRatioMax");


                //Label Variables

                dtSpecSheet.Columns.Add("lblProjectName");
                // From here on the columns hold caption text for the report's labels, kept apart
                // from the value columns above.
                dtSpecSheet.Columns.Add("lblRegulatorType");
                dtSpecSheet.Columns.Add("lblTagNo");
                dtSpecSheet.Columns.Add("lblLineItem");
                dtSpecSheet.Columns.Add("lblFluidState");
                dtSpecSheet.Columns.Add("lblInletPressure");
                dtSpecSheet.Columns.Add("lblOutlatPressure");
                dtSpecSheet.Columns.Add("lblTemprature");
                dtSpecSheet.Columns.Add("lblDensity");
                dtSpecSheet.Columns.Add("lblPipVelData");
                dtSpecSheet.Columns.Add("lblPipUpStreamDownStream");
                dtSpecSheet.Columns.Add("lblReqKvs");
                dtSpecSheet.Columns.Add("lblCalulations");
                dtSpecSheet.Columns.Add("lblFlangeDia");
                dtSpecSheet.Columns.Add("lblvalveInOutVelo");
                dtSpecSheet.Columns.Add("lblRedRatio");
                dtSpecSheet.Columns.Add("lblWorning");
                dtSpecSheet.Columns.Add("lblInfoMsg");
                dtSpecSheet.Columns.Add("lblCavitation");
                dtSpecSheet.Columns.Add("lblPipeExtention");
                dtSpecSheet.Columns.Add("lblVapourPressure");
                dtSpecSheet.Columns.Add("lblPressureLoss");
                dtSpecSheet.Columns.Add("lblValveType");
                dtSpecSheet.Columns.Add("lblArticleNo");
                dtSpecSheet.Columns.Add("lblArticleDesc");
                dtSpecSheet.Columns.Add("lblSpecification");
                dtSpecSheet.Columns.Add("lblSubmittedBy");
                dtSpecSheet.Columns.Add("lblContactNo");
                dtSpecSheet.Columns.Add("lblCompany");
                dtSpecSheet.Columns.Add("lblReportGeneration");
                dtSpecSheet.Columns.Add("lblUserEmail");
                dtSpecSheet.Columns.Add("lblStanderdUser");
                dtSpecSheet.Columns.Add("lblFluidName");
                dtSpecSheet.Columns.Add("lblCNC");
                dtSpecSheet.Columns.Add("lblNoLiability");
                dtSpecSheet.Columns.Add("lblCaption1S");
                dtSpecSheet.Columns.Add("lblCaption2S");
                dtSpecSheet.Columns.Add("lblCaption3S");
                dtSpecSheet.Columns.Add("lblCaption4S");
                dtSpecSheet.Columns.Add("lblCaption5S");
                dtSpecSheet.Columns.Add("lblCaption6S");
                dtSpecSheet.Columns.Add("lblCaption7S");
                dtSpecSheet.Columns.Add("lblUnits");
                dtSpecSheet.Columns.Add("lblSolution");
                dtSpecSheet.Columns.Add("lblSizingProperties");
                dtSpecSheet.Columns.Add("lblApplicationVersion");
                dtSpecSheet.Columns.Add("lblValveDataVersion");
                dtSpecSheet.Columns.Add("lblNotes");
                dtSpecSheet.Columns.Add("lblServiceCodition");
                dtSpecSheet.Columns.Add("lblLine");
                dtSpecSheet.Columns.Add("lblOurSolution");
                dtSpecSheet.Columns.Add("lblCommon");
                dtSpecSheet.Columns.Add("lblValveFinder");
                dtSpecSheet.Columns.Add("lblForGas");
                dtSpecSheet.Columns.Add("lblInlet");
                dtSpecSheet.Columns.Add("lblOutlet");
                dtSpecSheet.Columns.Add("lblReleaseDate");
                dtSpecSheet.Columns.Add("lblMin");
                dtSpecSheet.Columns.Add("lblNorm");
                dtSpecSheet.Columns.Add("lblMax");
                dtSpecSheet.Columns.Add("lblMsgUserChange");
                dtSpecSheet.Columns.Add("lblSrNo28");
                dtSpecSheet.Columns.Add("lblFlow");


                // The flow and version columns are added after the label block. The version
                // columns share their names with the cells that
                // UpdateSafetyValveSheetSheetDataTable writes for the safety-valve sheet.
                dtSpecSheet.Columns.Add("FlowMin");
                dtSpecSheet.Columns.Add("FlowNorm");
                dtSpecSheet.Columns.Add("FlowMax");
                dtSpecSheet.Columns.Add("ValveDataVersion");
                dtSpecSheet.Columns.Add("lblVGversion");
                dtSpecSheet.Columns.Add("VGversion");

            }
            catch (Exception err)
            {
                // Errors are only shown; the caller receives whatever columns were added before
                // the failure.
                frmMessageBox.ShowMsg(err.ToString(), "Report Error:CreateSpecSheetDataTable()", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);

            }

        }

        #endregion
    }
}
