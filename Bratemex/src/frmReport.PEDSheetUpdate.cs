/*
 * Builds the data for a localized PED sheet report, shows it in the form's report viewer, and
 * writes it to PDF, with lookup helpers that turn stored IDs and unit codes into display text.
 * UpdatePEDSheetDataTable reads the entries for one line and revision from tables the form holds
 * (sizing, valve finder, line index, PED, user preferences) and appends one filled row to the
 * caller's table. AssignReportDataSourceToReport then binds a copy of that table to the viewer and
 * refreshes it. After that, CreatePDFFile renders the viewer's local report and writes it below
 * SelectedFilePath. The lookup helpers build SQL text, run it through the shared query helper, and
 * fall back to an empty string. Errors are shown in a message box instead of being rethrown,
 * except in ToSqlNumber and GetApplication.
 */
namespace Bratemex
{
    #region Name Space References
    using System;
    using System.IO;
    using System.Windows;
    using System.Configuration;
    using System.Data;
    using System.Globalization;
    using System.Windows.Controls;
    using Microsoft.Win32;
    using Microsoft.Reporting.WinForms;
    #endregion

    /// <summary>
    /// Interaction logic for frmReport.xaml
    /// </summary>
    public partial class frmReport : Window
    {
        /// <summary>
        /// Appends one row for line iRow at revision iRevision to dtSpecSheet, which must already
        /// have every column named below; the DataRow indexer throws for any it lacks. The sizing,
        /// valve finder and PED matches are read at index 0 without a length check, so a line or
        /// revision missing from any of them throws, the error is shown, and no row is added.
        /// </summary>
        private void UpdatePEDSheetDataTable(ref DataTable dtSpecSheet, int iRow, int iRevision)
        {
            try
            {
                // dr is a form field, not a local. NewRow gives it the table's schema but does not
                // attach it; the row joins the table only at the Rows.Add call at the end.
                dr = dtSpecSheet.NewRow();

                // The filters are plain DataTable.Select expressions built from the two integers.
                // For example, iRow 5 and iRevision 2 give "LineId = 5 AND RevisionID=2". The
                // results go into form fields that other report code can also see.
                drSizing = dtSizing.Select("LineId = " + iRow + " AND RevisionID=" + iRevision);
                drValveFinder = dtValveFinder.Select("LineId = " + iRow + " AND RevisionID=" + iRevision);
                // The line index table keys revisions by LineRevisionID rather than RevisionID.
                // Its match is optional and is checked before use further down.
                drLineIndex = dt.Select("LineId = " + iRow + " AND LineRevisionID=" + iRevision);
                drPED = dtPED.Select("LineId = " + iRow + " AND RevisionID=" + iRevision);

                // Each label is formatted with the preferred culture, and the culture symbol is
                // the only format argument. A resource containing {0} receives the symbol; one
                // with no placeholder comes out unchanged.
                dr["lblReleaseDate"] = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resReleaseDate, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + " : ";
                // Combines the BuildVersion app setting, two spaces, and the first row's
                // BuildDate. In a custom format "/" becomes the culture's date separator, and the
                // Replace turns any remaining slashes into dots, so a date of day 7, month 3
                // begins "07.03.".
                dr["ReleaseDate"] = System.Configuration.ConfigurationSettings.AppSettings["BuildVersion"].ToString() + "  " + Convert.ToDateTime(dtVersion.Rows[0]["BuildDate"]).ToString("dd/MM/yyyy").Replace("/", ".");
                // Commas in the project name are turned into dots.
                dr["ProjectName"] = drSizing[0]["ProjectName"].ToString().Replace(",", ".");

                // Only the PRE product type gets the first resource text; every other stored
                // value, whatever it is, falls to the second.
                if (Convert.ToInt32(drValveFinder[0]["RegulatorType"]) == (int)enumProductType.PRE)
                {
                    dr["RegulatorType"] = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resPreRedValve, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                }
                else
                {
                    dr["RegulatorType"] = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resBckPrsRegValve, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                }

                // The tag column is copied as stored. The query below reads the same tag
                // description again, this time from the project database through the shared
                // helper.
                dr["TagNo"] = drSizing[0]["TagDescription"];

                string sSql = "SELECT TagDescription FROM Sizing where LineID = " + iRow + " AND RevisionID=" + iRevision;
                // The re-read tag text is used only to strip the tag suffix from the line item
                // description.
                string strTagNo = clsObjectClass.objCommon.GetQueryValue(sSql, SGlobal.clsGlobalVariables.objclsGlobalVariables.sProjectConnString).ToString();

                if (drLineIndex.Length > 0)
                {
                    dr["LineItemNo"] = drLineIndex[0]["LineItemDesc"].ToString().Replace("- " + strTagNo, "");
                }

                // The PED values are copied as stored, including their original column spelling.
                // Any value formatting is left to the report.
                dr["ArticleNo"] = drPED[0]["ArticalNumber"];
                dr["Diagram"] = drPED[0]["Diagram"];
                // Convert.ToString turns DBNull into an empty string, so these two columns never
                // hold DBNull; the other PED copies can.
                dr["Dievice"] = Convert.ToString(drPED[0]["DeviceSafety"]);
                dr["GasLiquid"] = Convert.ToString(drPED[0]["GasorLiquid"]);
                dr["Group"] = drPED[0]["GroupId"];
                dr["Pressure"] = drPED[0]["PressurePN"];
                dr["Temperature"] = drPED[0]["Temperature"];
                dr["NominalDiameter"] = drPED[0]["NominalDiameter"];
                dr["PressureChamber"] = drPED[0]["PressureChamberVolume"];
                dr["PEDCategory"] = drPED[0]["PEDCategory"];
                // The message value is always empty; only its label, lblPEDCategoryMSG, is filled
                // further down.
                dr["PEDCategoryMessage"] = "";
                dr["PEDText"] = drPED[0]["PEDText"];
                dr["Code"] = drPED[0]["Code"];
                // Only the first preferences row is used. When the table is empty, the four
                // contact columns are left unset and the row is still added.
                if (dtUserPreferances.Rows.Count > 0)
                {
                    dr["SubmittedBy"] = dtUserPreferances.Rows[0]["UserName"];
                    dr["Company"] = dtUserPreferances.Rows[0]["CompanyName"];
                    dr["ContactInfo"] = dtUserPreferances.Rows[0]["UserContact"];
                    dr["UserEmail"] = dtUserPreferances.Rows[0]["UserEmail"];
                }
                // Today's date goes through the same format and slash-to-dot replacement as the
                // release date, giving the dd.MM.yyyy form.
                dr["ReportDate"] = DateTime.Now.Date.ToString("dd/MM/yyyy").Replace("/", ".");
                // sPageFooter is a form field, copied as it stands when this row is built.
                dr["PageFooter"] = sPageFooter;

                // Unit codes are copied raw from the PED row, not converted through
                // GetDisplayUnitValue.
                dr["PressureUnit"] = drPED[0]["PressurePNUOM"];
                dr["TemperatureUnit"] = drPED[0]["TemperatureUOM"];
                dr["PipeSizeUnit"] = drPED[0]["NominalDiameterUOM"];


                // From here on, each lbl column receives its own resource text, formatted the same
                // way as the release date label.
                dr["lblProjectName"] = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resProName, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                dr["lblRegulatorType"] = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resRegTyp, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                dr["lblTagNo"] = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resTagNo, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                dr["lblLineItem"] = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resLineItem, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                dr["lblAttributes"] = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resAtt, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                dr["lblArticalNo"] = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resArticleNo, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                dr["lblDiagram"] = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resDiagram, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                dr["lblDesignWithSafetyFn"] = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resDeviceWithSafefun, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                dr["lblGasLiquid"] = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resGasLiquid, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                dr["lblGroup"] = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resGroup, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                dr["lblPressure"] = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resPressure, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                dr["lblTemperature"] = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resTemperaturemax, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                dr["lblNomialDiameter"] = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resNominalDia, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                dr["lblPressureChamberV"] = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resPressChamberVolum, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                dr["lblPEDCategory"] = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resPEDCategory, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                dr["lblPEDCategoryMSG"] = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resPEDCategoryMsg, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                dr["lblCode"] = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resCode, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                dr["lblPEDText"] = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resPEDText, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                dr["lblSubmitBy"] = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resSubmittedBy, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                dr["lblCompany"] = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resCompany, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                dr["lblContact"] = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resContactInfo, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                dr["lblUserEmail"] = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resUserEmail, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                dr["lblReportGenDate"] = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resReportGenDate, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                dr["lblGroupInfo"] = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resGroupInfo, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                dr["lblGroup1"] = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resGroup1, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                dr["lblGroup2"] = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resGroup2, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                dr["lblNoLiability"] = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resNoLiability, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                dr["lblUnits"] = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resUnits, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                dr["lblGroup1Line"] = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resGroup1line, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                dr["lblGroup2Line"] = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resGroup2line, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                dr["lblallOtherMedia"] = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resAllothMed, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                dr["lblPED"] = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resPressureEquiDevice, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                // The two version labels get " :" appended here, while their values are set
                // separately.
                dr["lblApplicationVersion"] = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resApplicationVersion, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + " :";
                dr["lblValveDataVersion"] = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resValveDataVersion, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + " :";
                dr["ValveDataVersion"] = SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sProductDBVersion;
                // This label is a fixed English literal and does not change with the preferred
                // language.
                dr["lblVGversion"] = "Variant Generator Version :";
                // lblVGversion is paired with the valve finder database version held in the global
                // variables.
                dr["VGversion"] = SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sValveFinderDBversion;
                dr["lblPEDAttributes"] = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resPEDAttribute, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);

                // Reached only when every assignment above succeeded, so a failure leaves
                // dtSpecSheet without a partial row.
                dtSpecSheet.Rows.Add(dr);
            }
            catch (System.Exception ex)
            {
                // Execution continues after the message, so a caller looping over lines can end up
                // with fewer rows than lines.
                frmMessageBox.ShowMsg(ex.ToString(), "Report Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }

        /// <summary>
        /// Binds dtTable to the report viewer under sDataSetName, which has to match the dataset
        /// name in the report definition. rdDataSource is replaced through ref so the caller keeps
        /// the new source.
        /// </summary>
        private void AssignReportDataSourceToReport(ref ReportDataSource rdDataSource, string sDataSetName, ref DataTable dtTable)
        {
            try
            {
                // Binding a copy means later changes to dtTable, such as rows added for the next
                // line, do not reach the report already bound.
                rdDataSource = new ReportDataSource(sDataSetName, dtTable.Copy());

                // Clearing first leaves this data source as the only one the report can see.
                this._reportViewer.LocalReport.DataSources.Clear();
                this._reportViewer.LocalReport.DataSources.Add(rdDataSource);
                // RefreshReport reprocesses the report with the newly bound data, so this call
                // must come after Add.
                this._reportViewer.RefreshReport();
            }
            catch (System.Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Report Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }

        /// <summary>
        /// Renders whatever the viewer currently holds, so the data source must be assigned first.
        /// The page is 210 by 297 mm with small margins, and the PDF goes to a path chosen by the
        /// merge radio button.
        /// </summary>
        private void CreatePDFFile(string sTempFileName)
        {
            Warning[] warnings = null;
            string[] streamids = null;
            string Filename = null;
            string MimeType = null;
            string Encoding = null;
            // deviceInfo is a form field; it is rebuilt here and set back to null in the finally
            // block.
            deviceInfo = "";

            deviceInfo = "<DeviceInfo>" +
                                 "  <OutputFormat>PDF</OutputFormat>" +
                                 "  <PageWidth>210mm</PageWidth>" +
                                 "  <PageHeight>297mm</PageHeight>" +
                                 "  <MarginTop>0.2in</MarginTop>" +
                                 "  <MarginLeft>0.2in</MarginLeft>" +
                                 "  <MarginRight>0in</MarginRight>" +
                                 "  <MarginBottom>0.1in</MarginBottom>" +
                             "</DeviceInfo>";
            byte[] bytes = null;
            FileStream fs = null;
            try
            {
                // Render returns the whole PDF as one byte array. The encoding, MIME type, file
                // name, stream IDs and warnings it outputs are not used, only cleared.
                bytes = _reportViewer.LocalReport.Render("PDF", deviceInfo, out Encoding, out MimeType, out Filename, out streamids, out warnings);
                string path = "";

                // In merge mode each file goes to a TEMP_DIR folder under SelectedFilePath.
                // Otherwise it goes to a folder named after the chosen file. For example,
                // SelectedFileName "Project.pdf" with sTempFileName "Line1" gives
                // Project\Line1.pdf under SelectedFilePath.
                if (rdbMerge.IsChecked == true)
                {
                    path = SelectedFilePath + "\\TEMP_DIR\\" + sTempFileName + ".pdf";
                }
                else
                {
                    // Replace strips every ".pdf" in the name, not just a trailing one. FileStream
                    // does not create folders, so the target folder must already exist, or the
                    // write fails and its error is shown.
                    path = SelectedFilePath + "\\" + SelectedFileName.Replace(".pdf", "") + "\\" + sTempFileName + ".pdf";
                }

                // The explicit delete happens only in merge mode. In both modes FileMode.Create
                // truncates an existing file, so the old content is replaced either way.
                if (System.IO.File.Exists(path))
                {
                    if (rdbMerge.IsChecked == true)
                    {
                        System.IO.File.Delete(path);
                    }
                }
                fs = new FileStream(path, System.IO.FileMode.Create);
                fs.Write(bytes, 0, bytes.Length);
            }
            catch (System.Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Report Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
            finally
            {
                // The stream is closed even when Render or Write threw, so a half-written file is
                // not left locked.
                if (fs != null)
                {
                    fs.Close();
                    fs.Dispose();
                }

                if (streamids != null)
                    System.Array.Clear(streamids, 0, streamids.Length);

                if (warnings != null)
                    System.Array.Clear(warnings, 0, warnings.Length);

                if (bytes != null)
                {
                    // The PDF bytes are zeroed and the array shrunk to length zero before the
                    // reference is dropped.
                    System.Array.Clear(bytes, 0, bytes.Length);
                    System.Array.Resize(ref bytes, 0);
                }

                streamids = null;
                warnings = null;
                Filename = null;
                MimeType = null;
                Encoding = null;
                bytes = null;
                deviceInfo = null;
            }
        }

        /// <summary>
        /// Looks up the display text for a unit value within the category sUnitsFor in Units_S. A
        /// null argument is treated as empty, and single quotes are doubled, so O'x is sent as
        /// 'O''x'.
        /// </summary>
        public string GetDisplayUnitValue(string sUnitValue, string sUnitsFor)
        {
            string retVal = "";

            try
            {
                string SQLUnits = string.Empty;

                SQLUnits = " SELECT  UnitsDisplay " +
                " FROM    Units_S " +
                " WHERE  UnitsValue = " + "'" + (sUnitValue ?? "").Replace("'", "''") + "'" +
                "   AND   UnitsFor = " + "'" + (sUnitsFor ?? "").Replace("'", "''") + "'";

                // The result is cast to string, so a non-string return throws; the error is shown
                // and the empty string is returned.
                retVal = (string)clsObjectClass.objCommon.GetQueryValue(SQLUnits, SGlobal.clsGlobalVariables.objclsGlobalVariables.sInputConnString);

                // Two long viscosity names are cut to their symbols, for example "cP (CentiPoise)"
                // becomes "cP". Any other text is returned unchanged.
                if (retVal == "cP (CentiPoise)")
                {
                    retVal = "cP";
                }
                else if (retVal == "cSt (Centistokes)")
                {
                    retVal = "cSt";
                }
            }
            catch (System.Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Report Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }

            return retVal;
        }

        /// <summary>
        /// sUOM picks the lookup. "mm" and "in" read ValveSize_Ref by ValveSizeID, "mmin" reads
        /// PipeSize_Ref by PipeSizeID, and "ArticleDesc" reads article text. The result is the
        /// first value returned, or an empty string.
        /// </summary>
        public string GetAttributeValue(string sUOM, string sAttributeId)
        {
            string sReturnStr = string.Empty;
            string SQL = string.Empty;
            object obj = "";

            try
            {
                // ArticleDesc is excluded here so it reaches the branch below even when
                // sAttributeId is empty.
                if ((sUOM != "ArticleDesc") && sAttributeId != "")
                {
                    if (sUOM.ToString() == "mm")
                    {
                        SQL = " SELECT  ValveSizeMM " +
                                        " FROM    ValveSize_Ref " +
                               " WHERE  ValveSizeID = " + ToSqlNumber(sAttributeId);
                    }
                    else if (sUOM.ToString() == "in")
                    {
                        SQL = " SELECT  ValveSizePrintDesc " +
                                        " FROM    ValveSize_Ref " +
                               " WHERE  ValveSizeID = " + ToSqlNumber(sAttributeId);

                    }
                    else if (sUOM.ToString() == "mmin")
                    {
                        SQL = " SELECT  PipeSizePrintDesc " +
                                   " FROM    PipeSize_Ref " +
                                  " WHERE  PipeSizeID = " + ToSqlNumber(sAttributeId);

                    }
                }
                else if (sUOM == "ArticleDesc")
                {
                    // Keeps the text before the first '(' and trims it, so "AB123 (DN50)" becomes
                    // "AB123". Text without '(' makes IndexOf return -1 and Substring throw; the
                    // error is shown and the empty string returned.
                    sAttributeId = sAttributeId.Substring(0, sAttributeId.IndexOf('(')).ToString().TrimEnd();

                    // Only the exact language name "English" selects the English column; every
                    // other preferred language reads the other text column.
                    if (SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefCultureLanguage == "English")
                    {
                        SQL = " Select Article_Text_Eng From VeriantGenerator_Data where Article ='" + ((sAttributeId.Trim() != "") ? sAttributeId.Trim().Replace("'", "''") + "'" : "0");
                    }
                    else
                    {
                        SQL = " Select Article_Text_Deu From VeriantGenerator_Data where Article ='" + ((sAttributeId.Trim() != "") ? sAttributeId.Trim().Replace("'", "''") + "'" : "0");
                    }
                }


                obj = clsObjectClass.objCommon.GetQueryValue(SQL, SGlobal.clsGlobalVariables.objclsGlobalVariables.sInputConnString);

                // A null query result leaves the empty string in place.
                if (obj != null)
                {
                    sReturnStr = obj.ToString();
                }
            }
            catch (System.Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Report Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
            finally
            {
                SQL = null;
            }

            return sReturnStr;
        }

        /// <summary>
        /// Works like GetAttributeValue's size branches, but matches rows on the millimetre size
        /// itself rather than an ID, so sAttributeId holds a number such as "50". An empty unit or
        /// value returns an empty string without querying.
        /// </summary>
        private string GetFlangeDiameterValue(string sUOM, string sAttributeId)
        {
            string sReturnStr = string.Empty;
            string SQL = string.Empty;
            object obj = "";

            try
            {
                if (sUOM != "" && sAttributeId != "")
                {
                    if (sUOM.ToString() == "mm")
                    {
                        SQL = " SELECT  ValveSizeMM " +
                                        " FROM    ValveSize_Ref " +
                               " WHERE  ValveSizeMM = " + ToSqlNumber(sAttributeId);
                    }
                    else if (sUOM.ToString() == "in")
                    {
                        SQL = " SELECT  ValveSizePrintDesc " +
                                        " FROM    ValveSize_Ref " +
                               " WHERE  ValveSizeMM = " + ToSqlNumber(sAttributeId);

                    }
                    else if (sUOM.ToString() == "mmin")
                    {
                        SQL = " SELECT  PipeSizePrintDesc " +
                                   " FROM    PipeSize_Ref " +
                                  " WHERE  PipeSizeMM = " + ToSqlNumber(sAttributeId);

                    }

                    // The query runs only inside the guard above. An unrecognized unit code
                    // reaches it with SQL still empty.
                    obj = clsObjectClass.objCommon.GetQueryValue(SQL, SGlobal.clsGlobalVariables.objclsGlobalVariables.sInputConnString);

                    if (obj != null)
                    {
                        sReturnStr = obj.ToString();
                    }
                }
            }
            catch (System.Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Report Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
            finally
            {
                SQL = null;
            }

            return sReturnStr;
        }

        /// <summary>
        /// Returns the trimmed text unchanged once it parses as an invariant decimal with only an
        /// optional sign and decimal point. " 50 " gives "50" and "-2.5" passes, while "1,000" or
        /// "1e3" throw FormatException. Empty or blank text gives "0".
        /// </summary>
        private static string ToSqlNumber(string sValue)
        {
            string s = sValue.Trim();
            if (s == "")
            {
                return "0";
            }

            decimal dValue;
            if (!decimal.TryParse(s, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out dValue))
            {
                throw new FormatException("Invalid numeric value: " + s);
            }

            // The original trimmed text is returned instead of the parsed decimal, so the value in
            // the SQL keeps its exact written form.
            return s;
        }

        /// <summary>
        /// Reads the Notes row for a valve type and fluid name from ValveTypeNote_L. There is no
        /// try/catch here, so errors, including Substring on a valve type shorter than five
        /// characters, reach the caller.
        /// </summary>
        private string GetApplication(string sValveType, string FluidType)
        {
            string SQL = " SELECT Notes FROM ValveTypeNote_L WHERE  ";

            // DM is checked before UV, so a string containing both uses the DM type ID.
            if (sValveType.Contains("DM"))
            {
                SQL = SQL + " ValveType_ID = " + (int)enumValveType.DM;
            }
            else if (sValveType.Contains("UV"))
            {
                SQL = SQL + " ValveType_ID = " + (int)enumValveType.UV;
            }
            // The type code is the three characters after the first two. For example, "DM152X"
            // gives "152".
            SQL = SQL + " AND Type = '" + sValveType.Substring(2, 3).Replace("'", "''") + "'";

            int iFluid_TypeID = 0;
            // Matching is exact and case-sensitive. Any other text, including null, maps to the
            // None fluid type.
            switch (FluidType)
            {
                case "Liquid":
                    iFluid_TypeID = (int)enumFluidType.Liquid;
                    break;
                case "Gas":
                    iFluid_TypeID = (int)enumFluidType.Gas;
                    break;
                case "Steam":
                    iFluid_TypeID = (int)enumFluidType.Steam;
                    break;
                default:
                    iFluid_TypeID = (int)enumFluidType.None;
                    break;
            }

            SQL = SQL + " AND FLUID_TYPE_ID = " + iFluid_TypeID;

            DataTable dtRetVal = null;

            // This query goes through the shared input connection object, while the other lookups
            // pass a connection string.
            dtRetVal = clsObjectClass.objCommon.FillDataTable(SQL, SGlobal.clsGlobalVariables.objclsGlobalVariables.objOleDbConnInput);

            if (dtRetVal != null && dtRetVal.Rows.Count > 0)
            {
                // Only the first matching row's Notes is returned; no match or a null table gives
                // an empty string.
                return dtRetVal.Rows[0]["Notes"].ToString();
            }
            else
            {
                return string.Empty;
            }
        }
    }
}
