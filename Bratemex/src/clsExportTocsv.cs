/*
 * Builds a table that compares sizing attributes across line items, writes it as a CSV file in the
 * user's documents folder, and opens the file when an Excel.Application registration is found.
 * ExportToCSV is the entry point. It sets strFilePath, calls GetAllAtrributes to fill the shared
 * dtCompare table, checks the target with IsFileinUse and passes the table to CreateCSVFile.
 * GetAllAtrributes reads the attribute list from RevisionCompare in the input database and gets
 * the line columns from GetAllLineId. It fills each cell with queries against the project
 * database, using GetHeading, GetDisplayUnitValue and GetFluidState to turn raw values into
 * display text. Errors in each step are shown with frmMessageBox and are not thrown to the caller.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Bratemex.LanguageResources;
using Microsoft.Win32;

namespace Bratemex
{
    /// <summary>
    /// Keeps state for one export in its fields: ExportToCSV and GetAllAtrributes set them and the
    /// other methods read them, so the private helpers only work after ExportToCSV has set
    /// strFilePath.
    /// </summary>
    class clsExportTocsv
    {
        /// <summary>
        /// Comparison table built by GetAllAtrributes. The first column holds labels, and there is
        /// one more column per line, or per line and revision. ExportToCSV disposes it and sets it
        /// to null at the end of every call, so each export builds it again.
        /// </summary>
        private System.Data.DataTable dtCompare;
        /// <summary>
        /// Full path of the target CSV. ExportToCSV sets it before IsFileinUse and CreateCSVFile
        /// read it, so those two must not be called first.
        /// </summary>
        private string strFilePath;
        /// <summary>
        /// Scratch SQL text shared by GetAllLineId, GetAllAtrributes and its nested lookups. Each
        /// builder overwrites it before use, so its value between calls means nothing.
        /// </summary>
        string sQuery = "";

        /// <summary>
        /// This function is used to  export the table: "Compare data" data to CSV.
        /// </summary>
        public void ExportToCSV(bool bShowAllRevision)
        {
            // Any exception from the steps below ends in this method's catch and is shown as a
            // message, so the method never throws to its caller. This includes exceptions from
            // IsFileinUse other than IOException.
            try
            {

                // An empty project name is replaced in the global settings, not only here, so
                // later code that reads G_sProjectName also sees 'Quick_Sizing'.
                if (SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sProjectName == String.Empty)
                {
                    SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sProjectName = "Quick_Sizing";
                }

                // Example: with project name 'P1' the target is <Documents>\ValvePilot\P1.csv. The
                // same name is used on every export of that project, so each export replaces the
                // file written before.
                strFilePath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "\\ValvePilot\\" + SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sProjectName + ".csv";

                // GetAllAtrributes() - method to retrieve all the column names
                GetAllAtrributes(bShowAllRevision);

                // The return value of GetAllAtrributes is ignored; the result is read from the
                // dtCompare field it sets. Renaming the first column to the localized attribute
                // label makes the header row written by CreateCSVFile show that text instead of
                // 'Attribute'.
                if (dtCompare != null)
                {
                    dtCompare.Columns[0].ColumnName = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Resource.resAtt, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                }
                // When GetAllAtrributes builds the table it always adds a blank spacer row and a
                // note row. A non-null table therefore always passes this row check, and the
                // no-data message appears when no line IDs were found and dtCompare stayed null.
                if (dtCompare != null && dtCompare.Rows.Count > 0)
                {
                    // A key named Excel.Application under HKEY_CLASSES_ROOT is taken as the sign
                    // that a spreadsheet program is registered. Only then is the written file
                    // opened after the success message.
                    RegistryKey objRegistryKey = Registry.ClassesRoot;
                    RegistryKey objRegistryKey1 = objRegistryKey.OpenSubKey("Excel.Application");
                    bool blnMSExcelInstallStatus = (objRegistryKey1 == null) ? false : true;

                    // The target is tested for exclusive access first. If another process holds it
                    // open, nothing is written and the user gets a message that names the full
                    // path.
                    if (IsFileinUse() == false)
                    {
                        // On failure CreateCSVFile has already shown its own error box and returns
                        // false. This branch then adds the general cannot-export message.
                        if (CreateCSVFile(dtCompare))
                        {
                            frmMessageBox.ShowMsg(String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Resource.resDtExSucces, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol), "ValvePilot", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Info);
                                if(blnMSExcelInstallStatus)
                                {
                                    DirectoryInfo finfo = new DirectoryInfo(strFilePath);
                                    String strExtension = finfo.Name;
                                    // Process.Start is given the file path rather than a program.
                                    // The shell then opens the file with whatever application is
                                    // registered for its extension.
                                    System.Diagnostics.Process.Start(strFilePath);
                                }
                        }
                        else
                        {
                            frmMessageBox.ShowMsg(String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Resource.resCanNotExpData, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol), "ValvePilot", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Info);
                        }
                    }
                    else
                    {
                        // The message is built from two localized fragments with the full file
                        // path placed between them.
                        frmMessageBox.ShowMsg(String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Resource.resThefile, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + " " + System.Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\ValvePilot\\" + SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sProjectName + ".csv " + String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Resource.resToexportdata, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol), "ValvePilot", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Info);
                    }
                }
                else if (dtCompare == null || dtCompare.Rows.Count <= 0)
                {
                    // Complement of the check above: reached when no table was built or the table
                    // has no rows.
                    frmMessageBox.ShowMsg(String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Resource.resNoDataAvai, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol), "ValvePilot", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Info);
                }

            }
            catch (Exception ErrorObj)
            {
                // Shows the full exception text, stack trace included, in an error box titled with
                // the class name.
                frmMessageBox.ShowMsg(ErrorObj.ToString(), "clsExportTocsv Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
            finally
            {
                // Runs on success and on failure alike. Clearing the field matters because
                // GetAllAtrributes only assigns dtCompare when it finds line IDs. Without this, a
                // table from an earlier export would be written again by a later call that finds
                // none.
                if (dtCompare != null)
                {
                    dtCompare.Dispose();
                    dtCompare = null;
                }
            }
        }

        /// <summary>
        /// This function is used to get the Is File in use status for specifeid CSV file
        /// </summary>
        /// <returns> Is File in use or not Status is returned</returns>
        protected virtual bool IsFileinUse()
        {
            // A file that does not exist counts as not in use, so a first export goes straight on
            // to CreateCSVFile.
            if (System.IO.File.Exists(strFilePath))
            {
                FileInfo file = new FileInfo(strFilePath);
                FileStream stream = null;
                try
                {
                    // Opening with FileShare.None fails with an IOException while any other handle
                    // to the file is open, for example a spreadsheet still showing it. Other
                    // exception types, such as access denied, are not caught here and reach the
                    // catch in ExportToCSV.
                    stream = file.Open(FileMode.Open, FileAccess.ReadWrite, FileShare.None);
                }
                catch (IOException)
                {
                    //the file is unavailable because it is:
                    //still being written to
                    //or being processed by another thread
                    //or does not exist (has already been processed)
                    return true;
                }
                finally
                {
                    // The test stream is closed before the method returns, so the check itself
                    // does not keep the file locked when CreateCSVFile opens it.
                    if (stream != null)
                        stream.Close();
                }
            }
            // Reached when the file does not exist or when the exclusive open succeeded.
            return false;
        }

        /// <summary>
        /// This function is used to create CSV file based on the "CompareData" datatable.
        /// </summary>
        /// <param name="dt">A "CompareData" datatable is obtained from "GetAllAtrributes()" method</param>
        /// <returns>Return the status of the opearation</returns>
        private bool CreateCSVFile(DataTable dt)
        {
            try
            {
                // ResetMachineCurrentCulture runs before the delimiter checks below read
                // CurrentCulture from the same global object, so the delimiter follows the culture
                // as it stands after this call.
                SGlobal.clsGlobalVariables.objclsGlobalVariables.ResetMachineCurrentCulture();
                // append is false, so an existing file of the same name is overwritten.
                // Encoding.UTF8 writes a byte order mark at the start of the file.
                StreamWriter stream = new StreamWriter(strFilePath, false, Encoding.UTF8);
                int i, j;
                int iColCount = dt.Columns.Count;
                int iRowCount = dt.Rows.Count;
                for (i = 0; i < iColCount; i++)
                {
                    // Writing a DataColumn writes its ToString text, which for a column without an
                    // expression is its name. Example header: the localized attribute label, then
                    // '12[Rev 3]'.
                    stream.Write(dt.Columns[i]);
                    if (i < iColCount - 1)
                    {
                        // The delimiter follows the decimal separator. When the separator is ',',
                        // as in German cultures, fields are split by ';' so a value such as '12,5'
                        // stays one field; otherwise fields are split by ','. No delimiter follows
                        // the last column.
                        if (SGlobal.clsGlobalVariables.objclsGlobalVariables.CurrentCulture.NumberFormat.NumberDecimalSeparator==",")
                        {
                            stream.Write(";");
                        }
                        else
                        {
                            stream.Write(",");
                        }
                    }
                }
                // Writing two newlines leaves one empty line between the header and the first data
                // row.
                stream.Write(stream.NewLine);
                stream.Write(stream.NewLine);
                foreach (DataRow row in dt.Rows)
                {
                    for (j = 0; j < iColCount; j++)
                    {
                        // In a row whose first cell is 'Warnings' and whose second cell holds a
                        // quote or a comma, commas in the cells are turned into semicolons. The
                        // DataRow itself is changed, not only the text written to the file.
                        if (row[1].ToString().IndexOfAny(new char[] { '"', ',' }) != -1 && row[0].ToString() == "Warnings")
                        {
                            row[j] = row[j].ToString().Replace(",", ";");
                        }
                        // DBNull cells are written as nothing, leaving only their delimiters. This
                        // covers the line cells of heading and note rows, which GetAllAtrributes
                        // never sets.
                        if (!Convert.IsDBNull(row[j]))
                        {
                            stream.Write(row[j].ToString());
                        }
                        if (j < iColCount - 1)
                        {
                            if (SGlobal.clsGlobalVariables.objclsGlobalVariables.CurrentCulture.NumberFormat.NumberDecimalSeparator==",")
                            {
                                stream.Write(";");
                            }
                            else
                            {
                                stream.Write(",");
                            }
                        }
                    }
                    // Each data row ends with the writer's newline, so the row count in the file
                    // equals the table's row count plus the header and the empty line.
                    stream.Write(stream.NewLine);
                }
                // Closing flushes the buffered text to disk. The method returns true only after
                // that step has succeeded.
                stream.Close();
                return true;
            }
            catch (Exception objErr)
            {
                // On any error the exception text is shown here and false goes back to
                // ExportToCSV, which adds its own message.
                frmMessageBox.ShowMsg(objErr.ToString(), "clsExportTocsv Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
            return false;
        }

        /// <summary>
        /// This function is used to Retrieve Heading based on Group Id
        /// </summary>
        /// <param name="iGrID">Each Attribute will be assigned with unique group id</param>
        /// <returns>Return the Heading as string based on Group Id</returns>
        private string GetHeading(int iGrID)
        {
            string strHeading = "";
            try
            {
                // The id is matched as text. Ids 1 to 8 each map to a localized section heading,
                // and any other id gives an empty string; for example 4 gives the minimum service
                // condition heading and 9 gives ''.
                string strGroupId=iGrID.ToString();
                switch (strGroupId)
                {
                    case "1":
                        strHeading = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Resource.resLineItemInfo, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                        break;
                    case "2":
                        strHeading = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Resource.resFluidData, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                        break;
                    case "3":
                        strHeading = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Resource.resPipeData, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                        break;
                    case "4":
                        strHeading = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Resource.resServCondMin, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                        break;
                    case "5":
                        strHeading = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Resource.resServCondNorm, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                        break;
                    case "6":
                        strHeading = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Resource.resServCondMax, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                        break;
                    case "7":
                        strHeading = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Resource.resRegulatorData, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                        break;
                    case "8":
                        strHeading = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Resource.resValveData, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                        break;
                    // An unknown group id gives an empty heading, so its heading row in the table
                    // shows a blank label.
                    default:
                        strHeading = "";
                        break;
                }
            }
            catch (Exception)
            {
                
            }
            // The empty string is also returned when formatting a resource throws, because the
            // catch drops the exception.
            return strHeading;
        }

        /// <summary>
        /// This function is used to GetAllAtrributes and Updates the "CompareData" datatable 
        /// using column names, attribut value, attribute UOM(unit of measurement).
        /// </summary>
        /// <returns>Returns the "CompareData" datatable</returns>
        private DataTable GetAllAtrributes(bool bShowAllRevision)
        {
            try
            {
                // Two near-identical passes follow, and they differ only in the revision behind
                // each line column. With bShowAllRevision, each LineIndex row gives its own column
                // and revision. Otherwise each distinct line gets one column, for the revision
                // returned by GetMaxRevId.
                if (bShowAllRevision)
                {
                    // The description column is picked by the preferred culture suffix and aliased
                    // to AttributesDesc, so the rest of the code reads one name in any language.
                    // Ordering by GroupID and then Sequence keeps each group's attributes
                    // together, which the heading rows below rely on.
                    sQuery = "SELECT AttributeColumnName,AttributeIdColumnName,AttributesDesc_" + SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefCultureLanguage + " AS AttributesDesc,";
                    sQuery = sQuery + "AttributesRef_TableName,ProjectTableName,ProjectColumnName,AttributeUOMColumn,Sequence,GroupID,IsLanguageDependent FROM RevisionCompare";
                    sQuery = sQuery + "  ORDER BY GroupID ,Sequence";

                    // Attribute metadata comes from the input database. The per-line values come
                    // from the project database.
                    DataTable dtAttributes = clsObjectClass.objCommon.FillDataTable(sQuery, SGlobal.clsGlobalVariables.objclsGlobalVariables.sInputConnString);
                    DataTable dtCompareValues;
                    DataRow drNewDtRow;

                    string sFluidname = "";
                    string strAttVal = "";
                    string sProjAtt = "";
                    string sProjAttValue = "";
                    // Holds the unit read for the last pipe size or flange row, so the later unit
                    // step for the same cell can append it.
                    string sFlanngeDiameterAttrUOM = "";

                    // In this mode the result holds LineID and RevisionID pairs. If it is empty,
                    // dtCompare is never created and stays null.
                    DataTable dtLineID = GetAllLineId(bShowAllRevision);
                    if (dtLineID != null && dtLineID.Rows.Count > 0)
                    {
                        dtCompare = new System.Data.DataTable();
                        // Label column. ExportToCSV later renames it to the localized attribute
                        // text.
                        dtCompare.Columns.Add("Attribute", Type.GetType("System.String"));

                        foreach (DataRow drLineid in dtLineID.Rows)
                        {
                            dtCompare.Columns.Add(drLineid[0] + "[Rev " + drLineid[1] + "]");
                        }

                        // Last GroupID seen. Starting at 0 means the first attribute always gets a
                        // heading row unless its group id is 0.
                        int iAttDesc = 0;

                        foreach (DataRow drAtt in dtAttributes.Rows)
                        {
                            // Example: attributes with groups 1, 1, 2 give heading 1, attribute,
                            // attribute, heading 2, attribute. A heading row carries only its
                            // label, and its line cells stay DBNull.
                            if (Convert.ToInt32(drAtt["GroupId"]) != iAttDesc)
                            {
                                iAttDesc = Convert.ToInt32(drAtt["GroupId"]);
                                drNewDtRow = dtCompare.NewRow();
                                drNewDtRow["Attribute"] = GetHeading(iAttDesc);
                                dtCompare.Rows.Add(drNewDtRow);
                            }
                            drNewDtRow = dtCompare.NewRow();
                            // Each attribute gets one row. Its line cells are filled in the inner
                            // loop, and the row is added to the table only after every line has
                            // been processed.
                            drNewDtRow["Attribute"] = drAtt["AttributesDesc"].ToString();

                            foreach (DataRow drLineid in dtLineID.Rows)
                            {
                                // Reset for each cell, so a value from the previous line never
                                // carries over when the lookups below find nothing.
                                strAttVal = "";
                                sQuery = "SELECT [" + drAtt["ProjectColumnName"] + "] As  AttributesDesc ";
                                // A UOM entry containing '[' is literal unit text, not a column
                                // name, so an empty AttUOM is selected here and the literal is
                                // appended later. Otherwise the unit column is read next to the
                                // value.
                                if (drAtt["AttributeUOMColumn"].ToString() != "" && !drAtt["AttributeUOMColumn"].ToString().Contains('['))
                                {
                                    sQuery = sQuery + ", [" + drAtt["AttributeUOMColumn"] + "] AS AttUOM";
                                }
                                else
                                {
                                    sQuery = sQuery + ", '' AS AttUOM";
                                }
                                // The filter is this line's LineID and its RevisionID from
                                // LineIndex. Only the first row of the result is used.
                                sQuery = sQuery + " from " + drAtt["ProjectTableName"] + " where  LineID =" + drLineid["LineID"] + " AND RevisionID = " + Convert.ToInt32(drLineid[1]) + "";
                                dtCompareValues = clsObjectClass.objCommon.FillDataTable(sQuery, SGlobal.clsGlobalVariables.objclsGlobalVariables.sProjectConnString);

                                // Attributes without a reference table hold the display value
                                // directly. An empty value leaves the cell empty for the steps
                                // that follow.
                                if (dtCompareValues != null && dtCompareValues.Rows.Count > 0 && drAtt["AttributesRef_TableName"].ToString() == "" && dtCompareValues.Rows[0]["AttributesDesc"].ToString() != "")
                                {
                                    strAttVal = dtCompareValues.Rows[0]["AttributesDesc"].ToString();
                                    // An inlet or outlet velocity of exactly '0' is shown as
                                    // 'CNC*' instead of a number.
                                    if (drAtt["AttributesDesc"].ToString() == "Inlet Velocity" || drAtt["AttributesDesc"].ToString() == "Outlet Velocity")
                                    {
                                        if (strAttVal == "0")
                                        {
                                            strAttVal = "CNC*";
                                        }
                                    }
                                    // Date columns are reformatted as two-digit day, abbreviated
                                    // month and four-digit year. The month name comes from the
                                    // thread's current culture.
                                    if (dtCompareValues.Columns["AttributesDesc"].DataType == typeof(DateTime))
                                    {
                                        DateTime dtConv = Convert.ToDateTime(strAttVal);

                                        strAttVal = dtConv.ToString("dd-MMM-yyyy");
                                    }
                                }
                                else if (dtCompareValues != null && dtCompareValues.Rows.Count > 0 && drAtt["AttributesRef_TableName"].ToString() != "" && dtCompareValues.Rows[0]["AttributesDesc"].ToString() != "")
                                {
                                    // With a reference table, the stored value is an id. It is put
                                    // into a second query against the input database that fetches
                                    // the display text.
                                    strAttVal = dtCompareValues.Rows[0]["AttributesDesc"].ToString();
                                    sQuery = "SELECT [";

                                    // Language-dependent reference columns carry the culture
                                    // suffix, so the column read is the configured name followed
                                    // by '_' and the preferred language code.
                                    if (Convert.ToBoolean(drAtt["IsLanguageDependent"].ToString()))
                                    {
                                        sQuery = sQuery + drAtt["AttributeColumnName"] + "_" + SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefCultureLanguage + "";
                                    }
                                    else
                                    {
                                        sQuery = sQuery + drAtt["AttributeColumnName"] + "";
                                    }
                                    // The id is inserted without quotes, so this lookup expects
                                    // numeric ids.
                                    sQuery = sQuery + "] FROM " + drAtt["AttributesRef_TableName"] + " where [" + drAtt["AttributeIdColumnName"] + "] = " + strAttVal + "";

                                    strAttVal = clsObjectClass.objCommon.GetQueryValue(sQuery, SGlobal.clsGlobalVariables.objclsGlobalVariables.sInputConnString).ToString();
                                    // For fluid name attributes, a non-empty OtherFluidName in
                                    // this line's Sizing row takes precedence and is shown as
                                    // 'Other-' followed by that name.
                                    if (drAtt["AttributeColumnName"].ToString().ToLower().Contains("fluidname"))
                                    {
                                        sQuery = "SELECT OtherFluidName FROM Sizing  where  LineID =" + drLineid["LineID"] + " AND RevisionID = " + Convert.ToInt32(drLineid[1]) + "";
                                        sFluidname = Convert.ToString(clsObjectClass.objCommon.GetQueryValue(sQuery, SGlobal.clsGlobalVariables.objclsGlobalVariables.sProjectConnString));
                                        if (sFluidname != "")
                                        {
                                            strAttVal = "Other-" + sFluidname;
                                        }

                                    }
                                }

                                // Pipe size and flange diameter rows are matched by their English
                                // or German description. Their value is replaced by the text
                                // GetFlangeSize_mmAndInches returns, and an empty value is passed
                                // as 0.
                                if (drAtt["AttributesDesc"].ToString() == "Inlet Pipe Size" || drAtt["AttributesDesc"].ToString() == "Eingangsdurchmesser" || drAtt["AttributesDesc"].ToString() == "Outlet Pipe Size"
                                    || drAtt["AttributesDesc"].ToString() == "Ausgangsdurchmesser" || drAtt["AttributesDesc"].ToString() == "Inlet Flange Diameter"
                                    || drAtt["AttributesDesc"].ToString() == "Eingangsflanschdurchmesser" || drAtt["AttributesDesc"].ToString() == "Outlet Flange Diameter"
                                    || drAtt["AttributesDesc"].ToString() == "Ausgangsflanschdurchmesser")
                                {
                                    sFlanngeDiameterAttrUOM = dtCompareValues.Rows[0]["AttUOM"].ToString();
                                    // The units conversion object is created on demand before the
                                    // size conversion runs.
                                    if (clsObjectClass.objclsUnitsConversion == null)
                                    {
                                        clsObjectClass.clsUnitsConversion_Instance();
                                    }
                                    strAttVal = clsObjectClass.objclquaroDorSelection.GetFlangeSize_mmAndInches(Convert.ToDouble(strAttVal != "" ? strAttVal : "0"));
                                }
                                // The reduction ratio is blanked for a line when the Temperature
                                // attribute of the same group has no value in that line's Sizing
                                // row.
                                if (drAtt["AttributesDesc"].ToString() == "Reduction Ratio")
                                {
                                    // Finds the project column name of the Temperature attribute
                                    // in the same group, so its value can be checked in Sizing.
                                    sQuery = "SELECT [ProjectColumnName] FROM RevisionCompare where AttributesDesc = 'Temperature' AND GroupId = " + drAtt["GroupId"].ToString() + "";
                                    sProjAtt = clsObjectClass.objCommon.GetQueryValue(sQuery, SGlobal.clsGlobalVariables.objclsGlobalVariables.sInputConnString).ToString();

                                    if (sProjAtt != "")
                                    {
                                        sQuery = "SELECT [" + sProjAtt + "]  ";
                                        sQuery = sQuery + " from Sizing where  LineID =" + drLineid["LineID"] + " AND RevisionID = " + Convert.ToInt32(drLineid[1]) + "";
                                        sProjAttValue = clsObjectClass.objCommon.GetQueryValue(sQuery, SGlobal.clsGlobalVariables.objclsGlobalVariables.sProjectConnString).ToString();
                                    }
                                    if (sProjAttValue == "")
                                    {
                                        strAttVal = "";
                                    }
                                }
                                else if (drAtt["AttributesDesc"].ToString() == "Pipe Upstream Velocity" || drAtt["AttributesDesc"].ToString() == "Eintrittsgeschwindigkeit" || drAtt["AttributesDesc"].ToString() == "Pipe Downstream Velocity"
                                    || drAtt["AttributesDesc"].ToString() == "Austrittsgeschwindigkeit" || drAtt["AttributesDesc"].ToString() == "Valve Inlet Velocity"
                                    || drAtt["AttributesDesc"].ToString() == "Ventileintrittsgeschwindigkeit" || drAtt["AttributesDesc"].ToString() == "Valve Outlet Velocity"
                                    || drAtt["AttributesDesc"].ToString() == "Ventilaustrittsgeschwindigkeit")
                                {
                                    // Pipe and valve velocities, in English or German, get the
                                    // same 'CNC*' marker for a value of exactly '0'.
                                    if (strAttVal == "0")
                                    {
                                        strAttVal = "CNC*";
                                    }
                                }
                                else if (drAtt["AttributesDesc"].ToString() == "Connection" || drAtt["AttributesDesc"].ToString() == "Anschluesse")
                                {
                                    // A connection value of '0' is shown as the localized text for
                                    // all connections.
                                    if (strAttVal == "0")
                                    {
                                        strAttVal = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Resource.resAll, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                                    }
                                }
                                // Units are appended only when the raw value is not empty.
                                // Example: value '5' with a unit code gives '5 ' followed by the
                                // unit text. Inlet and outlet pressure codes are first translated
                                // through Units_S for 'Pressure' by GetDisplayUnitValue; other
                                // codes are appended as read.
                                if (!drAtt["AttributeUOMColumn"].ToString().Contains('[') && dtCompareValues.Rows[0]["AttributesDesc"].ToString() != "")
                                {
                                    if (drAtt["ProjectColumnName"].ToString() == "InletPressureMin" || drAtt["ProjectColumnName"].ToString() == "InletPressureNorm" ||
                                        drAtt["ProjectColumnName"].ToString() == "InletPressureMax" || drAtt["ProjectColumnName"].ToString() == "OutletPressureMin" ||
                                        drAtt["ProjectColumnName"].ToString() == "OutletPressureNorm" || drAtt["ProjectColumnName"].ToString() == "OutletPressureMax")
                                    {
                                        strAttVal = strAttVal + " " + GetDisplayUnitValue(dtCompareValues.Rows[0]["AttUOM"].ToString(), "Pressure");
                                    }
                                    else
                                    {
                                        strAttVal = strAttVal + " " + dtCompareValues.Rows[0]["AttUOM"].ToString();
                                    }
                                }
                                else if (drAtt["AttributeUOMColumn"].ToString().Contains('[') && dtCompareValues.Rows[0]["AttributesDesc"].ToString() != "")
                                {
                                    // For literal bracketed units, flange rows use the unit read
                                    // together with the size. Other rows append the literal
                                    // itself, brackets included, unless the value has become
                                    // 'CNC*'.
                                    if (drAtt["AttributesDesc"].ToString() == "Inlet Flange Diameter" || drAtt["AttributesDesc"].ToString() == "Eingangsflanschdurchmesser" || drAtt["AttributesDesc"].ToString() == "Outlet Flange Diameter"
                                        || drAtt["AttributesDesc"].ToString() == "Ausgangsflanschdurchmesser")
                                    {
                                        strAttVal = strAttVal + " " + sFlanngeDiameterAttrUOM;
                                    }
                                    else if (strAttVal.Trim() != "CNC*")
                                    {
                                        strAttVal = strAttVal + " " + drAtt["AttributeUOMColumn"].ToString();
                                    }
                                }
                                // Matched on the row label, so both the English and the German
                                // description go through GetFluidState.
                                if (drNewDtRow["Attribute"].ToString() == "Fluid State" || drNewDtRow["Attribute"].ToString() == "Aggregatzustand")
                                {
                                    strAttVal = GetFluidState(strAttVal);
                                }
                                // A value containing a comma is wrapped in double quotes, so a
                                // comma-delimited file keeps it in one field.
                                if (strAttVal.Contains(','))
                                {
                                    strAttVal = "\"" + strAttVal + "\"";
                                }

                                // Decimal separators are then aligned with the culture: '12.5 bar'
                                // becomes '12,5 bar' when the separator is ',', and '12,5' becomes
                                // '12.5' when it is '.'. ValveFinder rows, tags and warnings are
                                // not touched. This runs after quoting, so quotes added above stay
                                // even when the comma is replaced.
                                if (strAttVal != "" && drAtt["ProjectTableName"].ToString() != "ValveFinder")
                                {
                                    if (drAtt["AttributesDesc"].ToString() != "Tag" && drAtt["AttributesDesc"].ToString() != "TAG")
                                    {
                                        if (drAtt["AttributesDesc"].ToString() != "Warning" && drAtt["AttributesDesc"].ToString() != "Warnung")
                                        {
                                            if (SGlobal.clsGlobalVariables.objclsGlobalVariables.CurrentCulture.NumberFormat.NumberDecimalSeparator == "." && strAttVal.Contains(','))
                                            {
                                                strAttVal = strAttVal.Replace(',', '.');
                                            }
                                            else if (SGlobal.clsGlobalVariables.objclsGlobalVariables.CurrentCulture.NumberFormat.NumberDecimalSeparator == "," && strAttVal.Contains('.'))
                                            {
                                                strAttVal = strAttVal.Replace('.', ',');
                                            }
                                        }
                                    }
                                }
                                // Tag values are prefixed with an apostrophe, so every tag cell
                                // starts with one, including an empty tag.
                                if (drAtt["AttributesDesc"].ToString() == "Tag" || drAtt["AttributesDesc"].ToString() == "TAG")
                                {
                                    if (strAttVal != "" || strAttVal == string.Empty)
                                    {
                                        strAttVal = "'" + strAttVal;
                                    }
                                }
                                // The cell is addressed with the same '<LineID>[Rev <n>]' text
                                // used to create its column.
                                drNewDtRow[drLineid[0] + "[Rev " + Convert.ToInt32(drLineid[1]) + "]"] = strAttVal.ToString();
                            }
                            dtCompare.Rows.Add(drNewDtRow);
                        }
                        // After all attributes, a spacer row with a single blank label and a
                        // localized note row close the table.
                        drNewDtRow = dtCompare.NewRow();
                        drNewDtRow["Attribute"] = " ";
                        dtCompare.Rows.Add(drNewDtRow);

                        drNewDtRow = dtCompare.NewRow();

                        drNewDtRow["Attribute"] = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Resource.resNote, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                        dtCompare.Rows.Add(drNewDtRow);
                    }
                }
                else if (!bShowAllRevision)
                {
                    // Same attribute list and ordering as in the all-revision pass.
                    sQuery = "SELECT AttributeColumnName,AttributeIdColumnName,AttributesDesc_" + SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefCultureLanguage + " AS AttributesDesc,";
                    sQuery = sQuery + "AttributesRef_TableName,ProjectTableName,ProjectColumnName,AttributeUOMColumn,Sequence,GroupID,IsLanguageDependent FROM RevisionCompare";
                    sQuery = sQuery + "  ORDER BY GroupID ,Sequence";

                    DataTable dtAttributes = clsObjectClass.objCommon.FillDataTable(sQuery, SGlobal.clsGlobalVariables.objclsGlobalVariables.sInputConnString);
                    DataTable dtCompareValues;
                    DataRow drNewDtRow;

                    string sFluidname = "";
                    string strAttVal = "";
                    string sProjAtt = "";
                    string sProjAttValue = "";
                    string sFlanngeDiameterAttrUOM = "";

                    // In this mode only distinct LineIDs come back, with no revision column.
                    DataTable dtLineID = GetAllLineId(bShowAllRevision);
                    if (dtLineID != null && dtLineID.Rows.Count > 0)
                    {
                        dtCompare = new System.Data.DataTable();
                        dtCompare.Columns.Add("Attribute", Type.GetType("System.String"));

                        foreach (DataRow drLineid in dtLineID.Rows)
                        {
                            dtCompare.Columns.Add(drLineid[0] + "[Rev " + clsObjectClass.objCommon.GetMaxRevId(Convert.ToInt32(drLineid[0])) + "]");
                        }

                        int iAttDesc = 0;

                        foreach (DataRow drAtt in dtAttributes.Rows)
                        {
                            if (Convert.ToInt32(drAtt["GroupId"]) != iAttDesc)
                            {
                                iAttDesc = Convert.ToInt32(drAtt["GroupId"]);
                                drNewDtRow = dtCompare.NewRow();
                                drNewDtRow["Attribute"] = GetHeading(iAttDesc);
                                dtCompare.Rows.Add(drNewDtRow);
                            }
                            drNewDtRow = dtCompare.NewRow();
                            drNewDtRow["Attribute"] = drAtt["AttributesDesc"].ToString();

                            // From here each cell goes through the same steps as in the
                            // all-revision pass. Only the revision used in the queries comes from
                            // GetMaxRevId.
                            foreach (DataRow drLineid in dtLineID.Rows)
                            {
                                strAttVal = "";
                                sQuery = "SELECT [" + drAtt["ProjectColumnName"] + "] As  AttributesDesc ";
                                if (drAtt["AttributeUOMColumn"].ToString() != "" && !drAtt["AttributeUOMColumn"].ToString().Contains('['))
                                {
                                    sQuery = sQuery + ", [" + drAtt["AttributeUOMColumn"] + "] AS AttUOM";
                                }
                                else
                                {
                                    sQuery = sQuery + ", '' AS AttUOM";
                                }
                                // GetMaxRevId is asked again for every cell. Column key and
                                // queried revision therefore agree as long as the maximum revision
                                // does not change during the export.
                                sQuery = sQuery + " from " + drAtt["ProjectTableName"] + " where  LineID =" + drLineid["LineID"] + " AND RevisionID = " + clsObjectClass.objCommon.GetMaxRevId(Convert.ToInt32(drLineid[0])) + "";
                                dtCompareValues = clsObjectClass.objCommon.FillDataTable(sQuery, SGlobal.clsGlobalVariables.objclsGlobalVariables.sProjectConnString);

                                if (dtCompareValues != null && dtCompareValues.Rows.Count > 0 && drAtt["AttributesRef_TableName"].ToString() == "" && dtCompareValues.Rows[0]["AttributesDesc"].ToString() != "")
                                {
                                    strAttVal = dtCompareValues.Rows[0]["AttributesDesc"].ToString();
                                    if (drAtt["AttributesDesc"].ToString() == "Inlet Velocity" || drAtt["AttributesDesc"].ToString() == "Outlet Velocity")
                                    {
                                        if (strAttVal == "0")
                                        {
                                            strAttVal = "CNC*";
                                        }
                                    }
                                    if (dtCompareValues.Columns["AttributesDesc"].DataType == typeof(DateTime))
                                    {
                                        DateTime dtConv = Convert.ToDateTime(strAttVal);

                                        strAttVal = dtConv.ToString("dd-MMM-yyyy");
                                    }
                                }
                                else if (dtCompareValues != null && dtCompareValues.Rows.Count > 0 && drAtt["AttributesRef_TableName"].ToString() != "" && dtCompareValues.Rows[0]["AttributesDesc"].ToString() != "")
                                {
                                    strAttVal = dtCompareValues.Rows[0]["AttributesDesc"].ToString();
                                    sQuery = "SELECT [";

                                    if (Convert.ToBoolean(drAtt["IsLanguageDependent"].ToString()))
                                    {
                                        sQuery = sQuery + drAtt["AttributeColumnName"] + "_" + SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefCultureLanguage + "";
                                    }
                                    else
                                    {
                                        sQuery = sQuery + drAtt["AttributeColumnName"] + "";
                                    }
                                    sQuery = sQuery + "] FROM " + drAtt["AttributesRef_TableName"] + " where [" + drAtt["AttributeIdColumnName"] + "] = " + strAttVal + "";

                                    strAttVal = clsObjectClass.objCommon.GetQueryValue(sQuery, SGlobal.clsGlobalVariables.objclsGlobalVariables.sInputConnString).ToString();
                                    if (drAtt["AttributeColumnName"].ToString().ToLower().Contains("fluidname"))
                                    {
                                        // The OtherFluidName override is read from the latest
                                        // revision of the line, as found by GetMaxRevId.
                                        sQuery = "SELECT OtherFluidName FROM Sizing  where  LineID =" + drLineid["LineID"] + " AND RevisionID = " + clsObjectClass.objCommon.GetMaxRevId(Convert.ToInt32(drLineid[0])) + "";
                                        sFluidname = Convert.ToString(clsObjectClass.objCommon.GetQueryValue(sQuery, SGlobal.clsGlobalVariables.objclsGlobalVariables.sProjectConnString));
                                        if (sFluidname != "")
                                        {
                                            strAttVal = "Other-" + sFluidname;
                                        }

                                    }
                                }

                                if (drAtt["AttributesDesc"].ToString() == "Inlet Pipe Size" || drAtt["AttributesDesc"].ToString() == "Eingangsdurchmesser" || drAtt["AttributesDesc"].ToString() == "Outlet Pipe Size"
                                    || drAtt["AttributesDesc"].ToString() == "Ausgangsdurchmesser" || drAtt["AttributesDesc"].ToString() == "Inlet Flange Diameter"
                                    || drAtt["AttributesDesc"].ToString() == "Eingangsflanschdurchmesser" || drAtt["AttributesDesc"].ToString() == "Outlet Flange Diameter"
                                    || drAtt["AttributesDesc"].ToString() == "Ausgangsflanschdurchmesser")
                                {
                                    sFlanngeDiameterAttrUOM = dtCompareValues.Rows[0]["AttUOM"].ToString();
                                    if (clsObjectClass.objclsUnitsConversion == null)
                                    {
                                        clsObjectClass.clsUnitsConversion_Instance();
                                    }
                                    strAttVal = clsObjectClass.objclquaroDorSelection.GetFlangeSize_mmAndInches(Convert.ToDouble(strAttVal != "" ? strAttVal : "0"));
                                }
                                if (drAtt["AttributesDesc"].ToString() == "Reduction Ratio")
                                {
                                    sQuery = "SELECT [ProjectColumnName] FROM RevisionCompare where AttributesDesc = 'Temperature' AND GroupId = " + drAtt["GroupId"].ToString() + "";
                                    sProjAtt = clsObjectClass.objCommon.GetQueryValue(sQuery, SGlobal.clsGlobalVariables.objclsGlobalVariables.sInputConnString).ToString();

                                    if (sProjAtt != "")
                                    {
                                        sQuery = "SELECT [" + sProjAtt + "]  ";
                                        // The Temperature value for the reduction ratio check is
                                        // read from the latest revision of the line.
                                        sQuery = sQuery + " from Sizing where  LineID =" + drLineid["LineID"] + " AND RevisionID = " + clsObjectClass.objCommon.GetMaxRevId(Convert.ToInt32(drLineid[0])) + "";
                                        sProjAttValue = clsObjectClass.objCommon.GetQueryValue(sQuery, SGlobal.clsGlobalVariables.objclsGlobalVariables.sProjectConnString).ToString();
                                    }
                                    if (sProjAttValue == "")
                                    {
                                        strAttVal = "";
                                    }
                                }
                                else if (drAtt["AttributesDesc"].ToString() == "Pipe Upstream Velocity" || drAtt["AttributesDesc"].ToString() == "Eintrittsgeschwindigkeit" || drAtt["AttributesDesc"].ToString() == "Pipe Downstream Velocity"
                                    || drAtt["AttributesDesc"].ToString() == "Austrittsgeschwindigkeit" || drAtt["AttributesDesc"].ToString() == "Valve Inlet Velocity"
                                    || drAtt["AttributesDesc"].ToString() == "Ventileintrittsgeschwindigkeit" || drAtt["AttributesDesc"].ToString() == "Valve Outlet Velocity"
                                    || drAtt["AttributesDesc"].ToString() == "Ventilaustrittsgeschwindigkeit")
                                {
                                    if (strAttVal == "0")
                                    {
                                        strAttVal = "CNC*";
                                    }
                                }
                                else if (drAtt["AttributesDesc"].ToString() == "Connection" || drAtt["AttributesDesc"].ToString() == "Anschluesse")
                                {
                                    if (strAttVal == "0")
                                    {
                                        strAttVal = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Resource.resAll, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                                    }
                                }
                                if (!drAtt["AttributeUOMColumn"].ToString().Contains('[') && dtCompareValues.Rows[0]["AttributesDesc"].ToString() != "")
                                {
                                    if (drAtt["ProjectColumnName"].ToString() == "InletPressureMin" || drAtt["ProjectColumnName"].ToString() == "InletPressureNorm" ||
                                        drAtt["ProjectColumnName"].ToString() == "InletPressureMax" || drAtt["ProjectColumnName"].ToString() == "OutletPressureMin" ||
                                        drAtt["ProjectColumnName"].ToString() == "OutletPressureNorm" || drAtt["ProjectColumnName"].ToString() == "OutletPressureMax")
                                    {
                                        strAttVal = strAttVal + " " + GetDisplayUnitValue(dtCompareValues.Rows[0]["AttUOM"].ToString(), "Pressure");
                                    }
                                    else
                                    {
                                        strAttVal = strAttVal + " " + dtCompareValues.Rows[0]["AttUOM"].ToString();
                                    }
                                }
                                else if (drAtt["AttributeUOMColumn"].ToString().Contains('[') && dtCompareValues.Rows[0]["AttributesDesc"].ToString() != "")
                                {
                                    if (drAtt["AttributesDesc"].ToString() == "Inlet Flange Diameter" || drAtt["AttributesDesc"].ToString() == "Eingangsflanschdurchmesser" || drAtt["AttributesDesc"].ToString() == "Outlet Flange Diameter"
                                        || drAtt["AttributesDesc"].ToString() == "Ausgangsflanschdurchmesser")
                                    {
                                        strAttVal = strAttVal + " " + sFlanngeDiameterAttrUOM;
                                    }
                                    else if (strAttVal.Trim() != "CNC*")
                                    {
                                        strAttVal = strAttVal + " " + drAtt["AttributeUOMColumn"].ToString();
                                    }
                                }
                                if (drNewDtRow["Attribute"].ToString() == "Fluid State" || drNewDtRow["Attribute"].ToString() == "Aggregatzustand")
                                {
                                    strAttVal = GetFluidState(strAttVal);
                                }
                                if (strAttVal.Contains(','))
                                {
                                    strAttVal = "\"" + strAttVal + "\"";
                                }

                                if (strAttVal != "" && drAtt["ProjectTableName"].ToString() != "ValveFinder")
                                {
                                    if (drAtt["AttributesDesc"].ToString() != "Tag" && drAtt["AttributesDesc"].ToString() != "TAG")
                                    {
                                        if (drAtt["AttributesDesc"].ToString() != "Warning" && drAtt["AttributesDesc"].ToString() != "Warnung")
                                        {
                                            if (SGlobal.clsGlobalVariables.objclsGlobalVariables.CurrentCulture.NumberFormat.NumberDecimalSeparator == "." && strAttVal.Contains(','))
                                            {
                                                strAttVal = strAttVal.Replace(',', '.');
                                            }
                                            else if (SGlobal.clsGlobalVariables.objclsGlobalVariables.CurrentCulture.NumberFormat.NumberDecimalSeparator == "," && strAttVal.Contains('.'))
                                            {
                                                strAttVal = strAttVal.Replace('.', ',');
                                            }
                                        }
                                    }
                                }
                                if (drAtt["AttributesDesc"].ToString() == "Tag" || drAtt["AttributesDesc"].ToString() == "TAG")
                                {
                                    if (strAttVal != "" || strAttVal == string.Empty)
                                    {
                                        strAttVal = "'" + strAttVal;
                                    }
                                }
                                // The key is rebuilt with GetMaxRevId and matches the column name
                                // created for this line.
                                drNewDtRow[drLineid[0] + "[Rev " + clsObjectClass.objCommon.GetMaxRevId(Convert.ToInt32(drLineid[0])) + "]"] = strAttVal.ToString();
                            }
                            dtCompare.Rows.Add(drNewDtRow);
                        }
                        // Same closing spacer row and note row as in the all-revision pass.
                        drNewDtRow = dtCompare.NewRow();
                        drNewDtRow["Attribute"] = " ";
                        dtCompare.Rows.Add(drNewDtRow);

                        drNewDtRow = dtCompare.NewRow();

                        drNewDtRow["Attribute"] = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Resource.resNote, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                        dtCompare.Rows.Add(drNewDtRow);
                    }
                }
            }
            catch (Exception ErrObj)
            {
                // After an error the message is shown and the current dtCompare is returned. A
                // table that was already created keeps the rows added so far, and ExportToCSV may
                // still write it.
                frmMessageBox.ShowMsg(ErrObj.ToString(), "clsExportTocsv Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
            // ExportToCSV reads the field rather than this return value.
            return dtCompare;
        }

        /// <summary>
        /// This function is used to get display unit using unit value and unit for
        /// </summary>
        /// <param name="sUnitValue">Preferred Unit is passed as parameter</param>
        /// <param name="sUnitsFor">Unit for(which unit  we want Unit value) is passed as parameter</param>
        /// <returns>Returns Unit of measurement as string</returns>
        public string GetDisplayUnitValue(string sUnitValue, string sUnitsFor)
        {
            string sReturnValue = "";
            try
            {
                string strSQL = string.Empty;
                // Single quotes in both arguments are doubled, and null arguments become empty
                // strings, so each argument stays inside its SQL string literal.
                strSQL = " SELECT  UnitsDisplay "
                                + " FROM    Units_S "
                                + " WHERE  UnitsValue = '" + (sUnitValue ?? "").Replace("'", "''") + "' "
                                + "   AND   UnitsFor = '" + (sUnitsFor ?? "").Replace("'", "''") + "'";

                // The cast needs GetQueryValue to return a string. Any other result, or a failing
                // query, ends in the empty catch and the method returns ''.
                sReturnValue = (string)clsObjectClass.objCommon.GetQueryValue(strSQL, SGlobal.clsGlobalVariables.objclsGlobalVariables.sInputConnString);
                // Viscosity display texts are cut down to the unit symbol, for example 'cP
                // (CentiPoise)' becomes 'cP'. All other texts are returned as read.
                if (sReturnValue == "cP (CentiPoise)")
                {
                    sReturnValue = "cP";
                }
                else if (sReturnValue == "cSt (Centistokes)")
                {
                    sReturnValue = "cSt";
                }
            }
            catch (Exception)
            {

            }
            // The result is an empty string when no Units_S row matched or the lookup failed.
            return sReturnValue;
        }

        /// <summary>
        /// This function is used to GetFluidState and Updates the attribute value 
        /// </summary>
        /// <returns>Returns the localized fluid state</returns>
        private string GetFluidState(string sAttrValue)
        {
            try
            {
                // The input is trimmed and upper-cased before matching, so ' steam ' counts as
                // STEAM. WATER and LIQUID give the localized liquid text and GAS and STEAM give
                // the gas text. Any other value, an empty one included, also gives the liquid
                // text.
                switch (sAttrValue.ToUpper().Trim())
                {
                    case "WATER":
                    case "LIQUID":
                        sAttrValue = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Resource.resLiquid, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                        break;
                    case "GAS":
                    case "STEAM":
                        sAttrValue = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Resource.resGas1, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                        break;
                    default:
                        sAttrValue = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Resource.resLiquid, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                        break;
                }
            }
            catch (Exception ErrMsg)
            {
                // A null input throws when upper-cased; the message is shown and null is returned
                // unchanged.
                frmMessageBox.ShowMsg(ErrMsg.ToString(), "clsExportTocsv Error",frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error,true);
            }
            return sAttrValue;
        }
        /// <summary>
        /// This function is used to GetAllLineId - to retrieve all the Line ID's. 
        /// </summary>
        /// <returns>Returns the "DataTable" of Line ID's</returns>
        private DataTable GetAllLineId(bool bShowAllRevision)
        {
            // Starts as an empty table, so callers get zero rows rather than null when the query
            // throws before assigning.
            DataTable dtLineID = new DataTable();
            try
            {
                // In all-revision mode each LineID and RevisionID pair is a row, sorted by line
                // and then revision, which sets the column order of the export. Otherwise only
                // distinct LineIDs are returned, with no ORDER BY.
                if (bShowAllRevision)
                {
                    sQuery = "SELECT DISTINCT LineID,RevisionID FROM LineIndex order by LineID ASC,RevisionID ASC";
                }
                else
                {
                    sQuery = "SELECT DISTINCT LineID FROM LineIndex";
                }

                // Line IDs come from the project database, the same one later queried for the cell
                // values.
                dtLineID = clsObjectClass.objCommon.FillDataTable(sQuery, SGlobal.clsGlobalVariables.objclsGlobalVariables.sProjectConnString);
            }
            catch (Exception ErrMsg)
            {
                // The error is shown and the empty table is returned, so GetAllAtrributes builds
                // no dtCompare.
                frmMessageBox.ShowMsg(ErrMsg.ToString(), "clsExportTocsv Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
            return dtLineID;
        }    
    }
}
