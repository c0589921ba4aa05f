/*
 * Brings an existing project database up to the table layout described by an XSD file kept beside
 * the program. UpdateVersion loads that schema, creates any tables the database lacks through
 * AddTable, then passes seven named tables one at a time to UpdateTable. UpdateTable drops columns
 * the schema no longer has, compacts the file, and adds the columns it is missing. GetDataType and
 * AddConstraint turn schema column types and primary keys into Jet SQL text, and CompactDataBase
 * rewrites the database file through JRO. All SQL runs through clsObjectClass.objCommon, and each
 * method catches its own exceptions and shows them in a message box rather than throwing.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.IO;

namespace Bratemex
{
    class clsUpgrade
    {
        #region Public Methods

        public void UpdateVersion()
        {
            // The schema file must sit in the UpdatedXSDVersion folder under the program's base
            // directory. If it cannot be read, ReadXml throws and the whole upgrade ends in the
            // catch below.
            string sPath = System.AppDomain.CurrentDomain.BaseDirectory + "\\UpdatedXSDVersion\\UpdatedTempVer.xsd";
            string sSqlQuery = ";";
            DataTable dtSchema = null;
            try
            {
                DataRow[] dtRows;
                DataSet dsXsd = new DataSet();
                dsXsd.ReadXml(sPath);

                OleDbConnection connectionVF = new OleDbConnection();
                connectionVF.ConnectionString = SGlobal.clsGlobalVariables.objclsGlobalVariables.sProjectConnString;
                // The fourth restriction filters on TABLE_TYPE, so only ordinary user tables are
                // listed, not views or system tables.
                string[] restrictions = new string[] { null, null, null, "Table" };
                connectionVF.Open();
                dtSchema = connectionVF.GetSchema("Tables", restrictions);
                // The connection is closed straight after the schema query; the later steps pass
                // connection strings to objCommon instead of reusing it.
                connectionVF.Close();
                foreach (DataTable dt in dsXsd.Tables)
                {
                    // Each DataTable converts to its table name here, so every XSD table is looked
                    // up by name in the schema list. A table with no match is created whole by
                    // AddTable.
                    dtRows = dtSchema.Select("TABLE_NAME = '" + dt + "'");
                    if (dtRows == null || dtRows.Length == 0)
                    {
                        AddTable(dt);
                    }
                }

                DataTable dtAccess = new DataTable();
                // WHERE 1 = 0 returns no rows, only the column layout, which is all UpdateTable
                // needs to compare against the XSD table.
                sSqlQuery = "SELECT * FROM LineIndex WHERE 1 = 0";
                dtAccess = clsObjectClass.objCommon.FillDataTable(sSqlQuery, SGlobal.clsGlobalVariables.objclsGlobalVariables.GetProjectFilePath());
                // IsDefault is false, so any compaction inside UpdateTable works on the project
                // file, not the defaults library.
                UpdateTable(dtAccess, dsXsd.Tables["LineIndex"], "LineIndex", SGlobal.clsGlobalVariables.objclsGlobalVariables.GetProjectFilePath(), false);
                dtAccess.Dispose();

                dtAccess = new DataTable();
                sSqlQuery = "SELECT * FROM Sizing WHERE 1 = 0";
                dtAccess = clsObjectClass.objCommon.FillDataTable(sSqlQuery, SGlobal.clsGlobalVariables.objclsGlobalVariables.GetProjectFilePath());
                UpdateTable(dtAccess, dsXsd.Tables["Sizing"], "Sizing", SGlobal.clsGlobalVariables.objclsGlobalVariables.GetProjectFilePath(), false);
                dtAccess.Dispose();

                sSqlQuery = "SELECT * FROM SafetyValve WHERE 1 = 0";
                dtAccess = clsObjectClass.objCommon.FillDataTable(sSqlQuery, SGlobal.clsGlobalVariables.objclsGlobalVariables.GetProjectFilePath());
                UpdateTable(dtAccess, dsXsd.Tables["SafetyValve"], "SafetyValve", SGlobal.clsGlobalVariables.objclsGlobalVariables.GetProjectFilePath(), false);
                dtAccess.Dispose();

                dtAccess = new DataTable();
                // PED is processed after Sizing and SafetyValve. Its revision pass in UpdateTable
                // therefore reads Sizing flags and updates SafetyValve rows whose columns already
                // match the schema.
                sSqlQuery = "SELECT * FROM PED WHERE 1 = 0";
                dtAccess = clsObjectClass.objCommon.FillDataTable(sSqlQuery, SGlobal.clsGlobalVariables.objclsGlobalVariables.GetProjectFilePath());
                UpdateTable(dtAccess, dsXsd.Tables["PED"], "PED", SGlobal.clsGlobalVariables.objclsGlobalVariables.GetProjectFilePath(), false);
                dtAccess.Dispose();

                dtAccess = new DataTable();
                sSqlQuery = "SELECT * FROM PressureLoss WHERE 1 = 0";
                dtAccess = clsObjectClass.objCommon.FillDataTable(sSqlQuery, SGlobal.clsGlobalVariables.objclsGlobalVariables.GetProjectFilePath());
                UpdateTable(dtAccess, dsXsd.Tables["PressureLoss"], "PressureLoss", SGlobal.clsGlobalVariables.objclsGlobalVariables.GetProjectFilePath(), false);
                dtAccess.Dispose();

                dtAccess = new DataTable();
                sSqlQuery = "SELECT * FROM ValveFinder WHERE 1 = 0";
                dtAccess = clsObjectClass.objCommon.FillDataTable(sSqlQuery, SGlobal.clsGlobalVariables.objclsGlobalVariables.GetProjectFilePath());
                UpdateTable(dtAccess, dsXsd.Tables["ValveFinder"], "ValveFinder", SGlobal.clsGlobalVariables.objclsGlobalVariables.GetProjectFilePath(), false);
                dtAccess.Dispose();

                sSqlQuery = "SELECT * FROM Version WHERE 1 = 0";
                dtAccess = clsObjectClass.objCommon.FillDataTable(sSqlQuery, SGlobal.clsGlobalVariables.objclsGlobalVariables.GetProjectFilePath());
                UpdateTable(dtAccess, dsXsd.Tables["Version"], "Version", SGlobal.clsGlobalVariables.objclsGlobalVariables.GetProjectFilePath(), false);
                dtAccess.Dispose();
            }
            catch (Exception ex)
            {
                // Any failure stops the remaining tables; tables handled before the failure keep
                // their changes.
                frmMessageBox.ShowMsg(ex.ToString(), "clsUpgrade Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }

        #endregion Public Methods

        #region Private Methods

        public void AddTable(DataTable dtAdd)
        {
            string sSqlQuery = "";
            int i = 0;
            try
            {
                // Example: table T with columns A (Int32) and B (String) and primary key A gives
                // "CREATE TABLE T( A Integer , B String , CONSTRAINT T_PK PRIMARY KEY(A) )".
                // Column names come from Caption.
                sSqlQuery = "CREATE TABLE " + dtAdd.TableName + "( ";
                // The loop stops one short of the last column, leaving i on the last index so that
                // column is added without a trailing separator. A table with no columns makes
                // Columns[0] fail and ends in the catch.
                for (i = 0; i < dtAdd.Columns.Count - 1; i++)
                {
                    // The schema MaxLength is passed here, so memo-length strings get a Memo column;
                    // other strings become "String".
                    sSqlQuery = sSqlQuery + dtAdd.Columns[i].Caption + " " + GetDataType(dtAdd.Columns[i].DataType.ToString(), dtAdd.Columns[i].MaxLength) + " , ";
                }
                sSqlQuery = sSqlQuery + dtAdd.Columns[i].Caption + " " + GetDataType(dtAdd.Columns[i].DataType.ToString(), dtAdd.Columns[i].MaxLength);

                // AddConstraint returns an empty string when the table has no primary key, so
                // nothing is added.
                sSqlQuery += AddConstraint(dtAdd);

                sSqlQuery += " )";
                // Runs against the project connection string, the same database that UpdateVersion
                // listed tables from.
                clsObjectClass.objCommon.ExecuteQuery(sSqlQuery, SGlobal.clsGlobalVariables.objclsGlobalVariables.sProjectConnString);
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.Message + " ClsUpgrade:AddTable", "ValvePilot", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }

        public string GetDataType(string sXsdDataType, int iMaxLength)
        {
            string sAccessDataType = "";
            try
            {
                // Matches on the full .NET type name from DataType.ToString(). Any type not listed
                // below, such as System.Decimal or System.Int64, falls to the default and becomes
                // String.
                switch (sXsdDataType)
                {
                    case "System.String":
                        // Only this exact MaxLength gives Memo; every other length, including the
                        // DataColumn default of -1, maps to String.
                        if (iMaxLength == 536870910)
                        {
                            sAccessDataType = "Memo";
                        }
                        else
                        {
                            sAccessDataType = "String";
                        }
                        break;

                    case "System.Int32":
                        sAccessDataType = "Integer";
                        break;

                    case "System.Boolean":
                        sAccessDataType = "Bit";
                        break;

                    case "System.Double":
                        sAccessDataType = "Double";
                        break;

                    case "System.Int16":
                        sAccessDataType = "SMALLINT";
                        break;

                    case "System.DateTime":
                        sAccessDataType = "Date";
                        break;

                    case "System.Byte":
                        sAccessDataType = "Byte";
                        break;

                    case "System.Byte[]":
                        // Byte arrays are stored as OLE Object columns.
                        sAccessDataType = "oleObject";
                        break;

                    default:
                        sAccessDataType = "String";
                        break;
                }
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "clsUpgrade Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
            return sAccessDataType;
        }

        private string AddConstraint(DataTable dtPrice)
        {
            string SqlQuery = "";
            try
            {
                DataColumn[] dtTemp = dtPrice.PrimaryKey;

                if (dtTemp != null && dtTemp.Length > 0)
                {
                    int i = 0;
                    // dtPrice.ToString() yields the table name, so the constraint is named
                    // <table>_PK. A key on LineID and RevisionID in table Sizing builds " ,
                    // CONSTRAINT Sizing_PK PRIMARY KEY(LineID,RevisionID)".
                    SqlQuery = " , CONSTRAINT " + dtPrice.ToString() + "_PK PRIMARY KEY(";
                    // Same pattern as AddTable: the loop leaves i on the last key column, which is
                    // added with the closing parenthesis instead of a comma.
                    for (i = 0; i < dtTemp.Length - 1; i++)
                    {
                        SqlQuery = SqlQuery + dtTemp[i].Caption + ",";
                    }
                    SqlQuery = SqlQuery + dtTemp[i].Caption + ")";
                }
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "clsUpgrade Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
            return SqlQuery;
        }

        public void UpdateTable(DataTable dtAccess, DataTable dtXsd, string sTableName, string sConString, bool IsDefault)
        {
            try
            {
                int xsdMl = 0;
                string sqlString = "";
                string type = "";
                string caption = "";

                // First pass: every database column whose caption is absent from the XSD table is
                // dropped before any new column is added.
                for (int i = 0; i < dtAccess.Columns.Count; i++)
                {
                    caption = dtAccess.Columns[i].Caption.ToString();
                    if (!dtXsd.Columns.Contains(dtAccess.Columns[i].Caption.ToString()))
                    {
                        sqlString = "ALTER TABLE " + sTableName + " DROP COLUMN [" + dtAccess.Columns[i].Caption + "]";
                        clsObjectClass.objCommon.ExecuteQuery(sqlString, sConString);
                    }
                }

                // The shared project connection is closed so the file is not held open while
                // CompactDataBase deletes and replaces it.
                if ((SGlobal.clsGlobalVariables.objclsGlobalVariables != null) && (SGlobal.clsGlobalVariables.objclsGlobalVariables.objOleDbConnProject != null))
                {
                    clsObjectClass.objCommon.CloseConnection(SGlobal.clsGlobalVariables.objclsGlobalVariables.objOleDbConnProject);
                }

                CompactDataBase(IsDefault);

                // The column list is read again after the drops and the compaction, so the add
                // pass compares against what the file now holds.
                sqlString = "SELECT * FROM " + sTableName + " WHERE 1 = 0";
                dtAccess = clsObjectClass.objCommon.FillDataTable(sqlString, sConString);

                for (int i = 0; i < dtXsd.Columns.Count; i++)
                {
                    xsdMl = dtXsd.Columns[i].MaxLength;
                    // The Jet type comes from the XSD column, so a new column gets whatever
                    // GetDataType picks for its .NET type and MaxLength.
                    type = GetDataType(dtXsd.Columns[i].DataType.ToString(), xsdMl);
                    caption = dtXsd.Columns[i].Caption.ToString();
                    if (!dtAccess.Columns.Contains(dtXsd.Columns[i].Caption.ToString()))
                    {
                        sqlString = "ALTER TABLE " + sTableName + " ADD COLUMN [" + dtXsd.Columns[i].Caption + "] " + type;
                        clsObjectClass.objCommon.ExecuteQuery(sqlString, sConString);
                        // From schema index 201 on, meaning the 202nd column and later, the file
                        // is compacted again after each column added.
                        if (i > 200)
                        {
                            CompactDataBase(IsDefault);
                        }
                    }
                }
                // This extra step runs only for the PED table, with the name compared
                // case-insensitively. For each line, PED and safety-valve rows move to the line's
                // latest Sizing revision, and the calculated flags are cleared on older revisions.
                if (sTableName.ToUpper() == "PED")
                {
                    sqlString = "SELECT DISTINCT LineId,Max(RevisionId) As MaxRevisionId FROM Sizing Group By LineId";
                    DataTable dtLineIdRev = clsObjectClass.objCommon.FillDataTable(sqlString, sConString);
                    foreach (DataRow drLineRev in dtLineIdRev.Rows)
                    {
                        string upSql = "";
                        int iLineId = Convert.ToInt32(drLineRev["LineID"]);
                        int iMaxRevId = Convert.ToInt32(drLineRev["MaxRevisionId"]);

                        bool bIsPEDCalculated = false;
                        bool bIsSRVCalculated = false;

                        DataTable dtCalculatedDetails = new DataTable();
                        sqlString = "SELECT IsPEDCalculated,IsSRVCalculated FROM Sizing WHERE LineID=" + iLineId + " AND RevisionID=" + iMaxRevId;
                        dtCalculatedDetails = clsObjectClass.objCommon.FillDataTable(sqlString, sConString);

                        // The flags are compared as text, so a Boolean True reads as "true" after
                        // ToLower. DBNull gives an empty string and leaves the flag false.
                        if (dtCalculatedDetails.Rows[0]["IsPEDCalculated"].ToString().ToLower() == "true")
                        {
                            bIsPEDCalculated = true;
                        }

                        if (dtCalculatedDetails.Rows[0]["IsSRVCalculated"].ToString().ToLower() == "true")
                        {
                            bIsSRVCalculated = true;
                        }

                        if (bIsPEDCalculated)
                        {
                            upSql = "UPDATE PED SET RevisionID=" + iMaxRevId + " WHERE LineID=" + iLineId;
                            clsObjectClass.objCommon.ExecuteQuery(upSql, sConString);
                        }

                        if (bIsSRVCalculated)
                        {
                            upSql = "UPDATE SafetyValve SET RevisionID=" + iMaxRevId + " WHERE LineID=" + iLineId;
                            clsObjectClass.objCommon.ExecuteQuery(upSql, sConString);
                        }

                        upSql = "UPDATE Sizing SET IsPEDCalculated=False,IsSRVCalculated=False WHERE LineID=" + iLineId + " AND RevisionID <>" + iMaxRevId;
                        clsObjectClass.objCommon.ExecuteQuery(upSql, sConString);
                    }
                }
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "clsUpgrade Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }

        public void CompactDataBase(bool IsDefault)
        {
            try
            {
                string sConString = "";
                string sFileName = "";
                string sPathWithFileName = "";

                // Project mode: the value from GetProjectFilePath is the source given to JRO, and
                // the file at sProjectFilePath is the one replaced afterwards. G_sProjectFileName
                // only names the temporary file.
                if (!IsDefault)
                {
                    sConString = SGlobal.clsGlobalVariables.objclsGlobalVariables.GetProjectFilePath();
                    sFileName = SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sProjectFileName;
                    sPathWithFileName = SGlobal.clsGlobalVariables.objclsGlobalVariables.sProjectFilePath;
                }
                else
                {
                    sConString = SGlobal.clsGlobalVariables.objclsGlobalVariables.sLibraryConnString;
                    // ReleaseType from the application settings picks the library file, both in
                    // the user's Documents folder. "Beta" in any letter case selects
                    // Defaults_Test.lib; any other value selects Defaults.lib. A missing setting
                    // throws and ends in the catch.
                    if (System.Configuration.ConfigurationManager.AppSettings["ReleaseType"].ToString().ToLower() == "beta")
                    {
                        sFileName = "Defaults_Test";
                        sPathWithFileName = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Defaults_Test.lib";
                    }
                    else
                    {
                        sFileName = "Defaults";
                        sPathWithFileName = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Defaults.lib";
                    }
                }
                // The compacted copy is written to <name>Compact.csp in the Documents folder, for
                // example Defaults_TestCompact.csp for a beta library.
                string tempLocation = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\" + sFileName + "Compact.csp";
                string strDBTempLocation = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + System.Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\" + sFileName + "Compact.csp" + ";User Id=;Password=;";
                JRO.JetEngine jro;
                // Creates the JRO Jet engine through COM from its class ID.
                jro = (JRO.JetEngine)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("DE88C160-FF2C-11D1-BB6F-00C04FAE22DA")));

                // A temp file left from an earlier run is removed first, because CompactDatabase
                // needs a destination that does not exist yet.
                if (System.IO.File.Exists(tempLocation))
                {
                    System.IO.File.Delete(tempLocation);
                }
                jro.CompactDatabase(sConString, strDBTempLocation);
                // The original is deleted only after compaction has succeeded, and the compacted
                // copy then takes its path. If CompactDatabase throws, the original file is left
                // untouched.
                System.IO.File.Delete(sPathWithFileName);
                System.IO.File.Move(tempLocation, sPathWithFileName);
            }
            catch (Exception exp)
            {
                frmMessageBox.ShowMsg(exp.ToString(), "clsUpgrade Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }

        #endregion Private Methods
    }
}
