/*
 * Replaces the rows of VeriantGenerator_Data in the input database with the rows of the
 * VeriantGenerator sheet of VeriantGenerator.xls under sDBPath. It then appends the Material_Ref
 * and Connection_Ref rows from the same workbook whose IDs are above the highest ID already
 * stored, and records the server's valve finder version. CopyValveFinderData opens one OleDb
 * connection and transaction and passes both by ref to UpdateMaterialData and
 * UpdateConnectionData, so their inserts share it. Each step reports success as a bool, and a step
 * runs only if every earlier one succeeded. One Commit or Rollback at the end decides the result
 * string.
 */
using System;

namespace Bratemex
{
    /// <summary>
    /// Imports a downloaded valve finder (VeriantGenerator) sheet into the product database, for
    /// both update windows.
    /// </summary>
    class clsDownload
    {
        /// <summary>
        /// Holds the SQL text of the statement most recently built by any method of this instance.
        /// Each method overwrites it before use, so it only reflects the statement just built.
        /// </summary>
        private string sQuery = "";

        /// <summary>
        /// Builds the OleDb connection string for the workbook, choosing a provider by file
        /// extension: Jet 4.0 with Excel 8.0 for .xls, ACE 12.0 with Excel 12.0 for .xlsx, and Jet
        /// text for .txt. Any other extension, or an exception while building the path, gives an
        /// empty string. HDR=Yes makes the first sheet row supply the column names that callers
        /// read, such as dr["Article"] and dr["MaterialID"].
        /// </summary>
        private string GetExcelConnString()
        {
            string strfilePath = "";
            string strSourceConnectionString = "";
            try
            {
                // The file name is fixed, so the result depends only on sDBPath. Because the name
                // ends in .xls, the first branch below supplies the string.
                strfilePath = SGlobal.clsGlobalVariables.objclsGlobalVariables.sDBPath + "\\VeriantGenerator.xls";        
                if (System.IO.Path.GetExtension(strfilePath) == ".xls")
                {
                    strSourceConnectionString = @"Provider=Microsoft.Jet.OLEDB.4.0;"
                                               + @"Data Source=" + strfilePath + ";" + "Extended Properties=\"Excel 8.0;"
                                               + @"HDR=Yes;IMEX=2""";
                }
                else if (System.IO.Path.GetExtension(strfilePath) == ".xlsx")
                {
                    strSourceConnectionString = @"Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + strfilePath + ";Extended Properties='Excel 12.0;HDR=YES;IMEX=1;';";
                }
                else if (System.IO.Path.GetExtension(strfilePath) == ".txt")
                {
                    strSourceConnectionString = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + strfilePath +
                        ";Extended Properties='text;HDR=YES;'";
                }
                else
                {
                    strSourceConnectionString = "";
                }
            }
            catch (Exception ex)
            {

            }
            return strSourceConnectionString;
        }

        /// <summary>
        /// Runs the whole import and returns "Data Downloaded Successfully" after a commit or
        /// "Error" after a rollback. Any step that reports failure stops the chain. Exceptions
        /// inside the try are shown in a message box and also end as "Error".
        /// </summary>
        public string CopyValveFinderData()
        {
            string strExcelConnString = "";
            System.Data.DataTable ValveFinderdt = new System.Data.DataTable();

            string strMessage = "";

            // Open and BeginTransaction run before the try, so an exception from either reaches
            // the caller instead of producing "Error". sInputConnString names the same database
            // that UpdateVFVersion later writes through its own connection string.
            System.Data.OleDb.OleDbConnection conn = new System.Data.OleDb.OleDbConnection(SGlobal.clsGlobalVariables.objclsGlobalVariables.sInputConnString);
            conn.Open();
            
            System.Data.OleDb.OleDbTransaction objTrx = conn.BeginTransaction();
            // Starts true and becomes false at the first failing step; every later step is skipped
            // once it is false.
            bool blnIsDataInserted = true;       
            try
            {
                //Call function to Execute given Query
                sQuery = "DELETE FROM VeriantGenerator_Data";
          
                // The delete is given conn and objTrx like the inserts that follow, so it is
                // committed or rolled back together with them at the end.
                clsObjectClass.objCommon.ExecuteQuery(sQuery, conn, objTrx);
              


                //Get Connetctionstring
                strExcelConnString = GetExcelConnString();
               //Call Function  to Excel Data into DataTable
                sQuery = "SELECT * FROM [VeriantGenerator$]";
                // FillDataTable reads the sheet through the workbook connection string, not
                // through conn. The sheet is addressed as [VeriantGenerator$].
                ValveFinderdt = clsObjectClass.objCommon.FillDataTable(sQuery, strExcelConnString);

                // Each sheet row becomes one INSERT built by concatenation. Every cell follows the
                // same rule: empty text, including a DBNull cell whose ToString is empty, is
                // written as -1; otherwise single quotes are doubled so the text stays inside its
                // SQL literal. The VALUES list is positional, so a column added to or moved in the
                // column list must be changed in the value list at the same place.
                foreach (System.Data.DataRow dr in ValveFinderdt.Rows)
                {
                    // Text columns are wrapped in single quotes, so an empty cell becomes '-1'.
                    // Kvs, pressure, pressure rating, ART_TMAX/ART_TMIN, ValveSize_mm and
                    // ReductionRatio_New values are unquoted, so an empty cell becomes the number
                    // -1. In the unquoted Kvs, pressure, rating, ValveSize_mm and
                    // ReductionRatio_New values a decimal comma becomes a point, e.g. "2,5" gives
                    // 2.5. Max_Permitted_OutIn_Pres_S, ReductionRatio and ReductionRatio_S get
                    // that conversion but stay quoted, and ART_TMAX and ART_TMIN values are
                    // written as read.
                    sQuery = "INSERT INTO  VeriantGenerator_Data "
                             + "(Article,Description,Delivery_Time_Indetifier,Article_Status, "
                             + "Outlet_Connection,Outlet_Connection_Sonder,ValveSize,ValveSize_Sonder, "
                             + "Inlet_Connection,Inlet_Connection_Sonder,ART_KEGELART,ART_KEGELART_S,Kvs_Value,Kvs_Value_Sonder,Inlet_Pressure,Inlet_Pressure_Sonder,Outlet_Pressure,Outlet_Pressure_Sonder, "
                             + "Max_Permitted_OutIn_Pres, Max_Permitted_OutIn_Pres_S,Pressure_Ratingl_Outlet,Pressure_Ratingl_Outlet_S,Pressure_Rating_Inlet,Pressure_Rating_Inlet_S,ReductionRatio,ReductionRatio_S, "
                             + "ART_STEU,ART_STEU_S,ART_STEU2,ART_STEU2_S,ART_STEU3,ART_STEU3_S,ART_STEU4,ART_STEU4_S, "                             
                             + "ART_TMAX,ART_TMAX_S,ART_TMIN,ART_TMIN_S," 
                             + "General_Material,Body_Material,Body_Material_Sonder,General_Material_Sonder,Article_Text_Deu, "
                             + "Article_Text_Eng,Material_New,Connection_New,ValveSize_New "
                             + ",ART_KEGELART_New,ART_STEU_New,ValveSize_mm,ReductionRatio_New,categories"
                             + ") "
                             + "VALUES "
                             + "('" + (string.IsNullOrEmpty(dr["Article"].ToString()) ? "-1" : dr["Article"].ToString().Replace("'", "''")) + "','" 
                             + (string.IsNullOrEmpty(dr["Description"].ToString()) ? "-1" : dr["Description"].ToString().Replace("'", "''")) + "','" 
                             + (string.IsNullOrEmpty(dr["Delivery_Time_Indetifier"].ToString()) ? "-1" : dr["Delivery_Time_Indetifier"].ToString().Replace("'", "''")) + "','" 
                             + (string.IsNullOrEmpty(dr["Article_Status"].ToString()) ? "-1" : dr["Article_Status"].ToString().Replace("'", "''")) + "','" 
                             + (string.IsNullOrEmpty(dr["Outlet_Connection"].ToString()) ? "-1" : dr["Outlet_Connection"].ToString().Replace("'", "''")) + "','" 
                             + (string.IsNullOrEmpty(dr["Outlet_Connection_Sonder"].ToString()) ? "-1" : dr["Outlet_Connection_Sonder"].ToString().Replace("'", "''")) + "','" 
                             + (string.IsNullOrEmpty(dr["ValveSize"].ToString()) ? "-1" : dr["ValveSize"].ToString().Replace("'", "''")) + "','" 
                             + (string.IsNullOrEmpty(dr["ValveSize_Sonder"].ToString()) ? "-1" : dr["ValveSize_Sonder"].ToString().Replace("'", "''")) + "','" 
                             + (string.IsNullOrEmpty(dr["Inlet_Connection"].ToString()) ? "-1" : dr["Inlet_Connection"].ToString().Replace("'", "''")) + "','" 
                             + (string.IsNullOrEmpty(dr["Inlet_Connection_Sonder"].ToString()) ? "-1" : dr["Inlet_Connection_Sonder"].ToString().Replace("'", "''")) + "','" 
                             + (string.IsNullOrEmpty(dr["ART_KEGELART"].ToString()) ? "-1" : dr["ART_KEGELART"].ToString().Replace("'", "''")) + "','" 
                             + (string.IsNullOrEmpty(dr["ART_KEGELART_S"].ToString()) ? "-1" : dr["ART_KEGELART_S"].ToString().Replace("'", "''")) + "'," 
                             + (string.IsNullOrEmpty(dr["Kvs_Value"].ToString()) ? "-1" : dr["Kvs_Value"].ToString().Replace("'", "''").Replace(",", ".")) + "," 
                             + (string.IsNullOrEmpty(dr["Kvs_Value_Sonder"].ToString()) ? "-1" : dr["Kvs_Value_Sonder"].ToString().Replace("'", "''").Replace(",", ".")) + "," 
                             + (string.IsNullOrEmpty(dr["Inlet_Pressure"].ToString()) ? "-1" : dr["Inlet_Pressure"].ToString().Replace("'", "''").Replace(",", ".")) + "," 
                             + (string.IsNullOrEmpty(dr["Inlet_Pressure_Sonder"].ToString()) ? "-1" : dr["Inlet_Pressure_Sonder"].ToString().Replace("'", "''").Replace(",", ".")) + "," 
                             + (string.IsNullOrEmpty(dr["Outlet_Pressure"].ToString()) ? "-1" : dr["Outlet_Pressure"].ToString().Replace("'", "''").Replace(",", ".")) + "," 
                             + (string.IsNullOrEmpty(dr["Outlet_Pressure_Sonder"].ToString()) ? "-1" : dr["Outlet_Pressure_Sonder"].ToString().Replace("'", "''").Replace(",", ".")) + "," 
                             + (string.IsNullOrEmpty(dr["Max_Permitted_OutIn_Pres"].ToString()) ? "-1" : dr["Max_Permitted_OutIn_Pres"].ToString().Replace("'", "''").Replace(",", ".")) + ",'" 
                             + (string.IsNullOrEmpty(dr["Max_Permitted_OutIn_Pres_S"].ToString()) ? "-1" : dr["Max_Permitted_OutIn_Pres_S"].ToString().Replace("'", "''").Replace(",", ".")) + "'," 
                             + (string.IsNullOrEmpty(dr["Pressure_Ratingl_Outlet"].ToString()) ? "-1" : dr["Pressure_Ratingl_Outlet"].ToString().Replace("'", "''").Replace(",", ".")) + "," 
                             + (string.IsNullOrEmpty(dr["Pressure_Ratingl_Outlet_S"].ToString()) ? "-1" : dr["Pressure_Ratingl_Outlet_S"].ToString().Replace("'", "''").Replace(",", ".")) + "," 
                             + (string.IsNullOrEmpty(dr["Pressure_Rating_Inlet"].ToString()) ? "-1" : dr["Pressure_Rating_Inlet"].ToString().Replace("'", "''").Replace(",", ".")) + "," 
                             + (string.IsNullOrEmpty(dr["Pressure_Rating_Inlet_S"].ToString()) ? "-1" : dr["Pressure_Rating_Inlet_S"].ToString().Replace("'", "''").Replace(",", ".")) + ",'" 
                             + (string.IsNullOrEmpty(dr["ReductionRatio"].ToString()) ? "-1" : dr["ReductionRatio"].ToString().Replace("'", "''").Replace(",", ".")) + "','" 
                             + (string.IsNullOrEmpty(dr["ReductionRatio_S"].ToString()) ? "-1" : dr["ReductionRatio_S"].ToString().Replace("'", "''").Replace(",", ".")) + "','" 
                             + (string.IsNullOrEmpty(dr["ART_STEU"].ToString()) ? "-1" : dr["ART_STEU"].ToString().Replace("'", "''")) + "','" 
                             + (string.IsNullOrEmpty(dr["ART_STEU_S"].ToString()) ? "-1" : dr["ART_STEU_S"].ToString().Replace("'", "''")) + "','" 
                             + (string.IsNullOrEmpty(dr["ART_STEU2"].ToString()) ? "-1" : dr["ART_STEU2"].ToString().Replace("'", "''")) + "','" 
                             + (string.IsNullOrEmpty(dr["ART_STEU2_S"].ToString()) ? "-1" : dr["ART_STEU2_S"].ToString().Replace("'", "''")) + "','" 
                             + (string.IsNullOrEmpty(dr["ART_STEU3"].ToString()) ? "-1" : dr["ART_STEU3"].ToString().Replace("'", "''")) + "','" 
                             + (string.IsNullOrEmpty(dr["ART_STEU3_S"].ToString()) ? "-1" : dr["ART_STEU3_S"].ToString().Replace("'", "''")) + "','" 
                             + (string.IsNullOrEmpty(dr["ART_STEU4"].ToString()) ? "-1" : dr["ART_STEU4"].ToString().Replace("'", "''")) + "','" 
                             + (string.IsNullOrEmpty(dr["ART_STEU4_S"].ToString()) ? "-1" : dr["ART_STEU4_S"].ToString().Replace("'", "''")) + "'," 
                             + (string.IsNullOrEmpty(dr["ART_TMAX"].ToString()) ? "-1" : dr["ART_TMAX"].ToString().Replace("'", "''")) + "," 
                             + (string.IsNullOrEmpty(dr["ART_TMAX_S"].ToString()) ? "-1" : dr["ART_TMAX_S"].ToString().Replace("'", "''")) + "," 
                             + (string.IsNullOrEmpty(dr["ART_TMIN"].ToString()) ? "-1" : dr["ART_TMIN"].ToString().Replace("'", "''")) + "," 
                             + (string.IsNullOrEmpty(dr["ART_TMIN_S"].ToString()) ? "-1" : dr["ART_TMIN_S"].ToString().Replace("'", "''")) + ",'" 
                             + (string.IsNullOrEmpty(dr["General_Material"].ToString()) ? "-1" : dr["General_Material"].ToString().Replace("'", "''")) + "','" 
                             + (string.IsNullOrEmpty(dr["Body_Material"].ToString()) ? "-1" : dr["Body_Material"].ToString().Replace("'", "''")) + "','" 
                             + (string.IsNullOrEmpty(dr["Body_Material_Sonder"].ToString()) ? "-1" : dr["Body_Material_Sonder"].ToString().Replace("'", "''")) + "','" 
                             + (string.IsNullOrEmpty(dr["General_Material_Sonder"].ToString()) ? "-1" : dr["General_Material_Sonder"].ToString().Replace("'", "''")) + "','"
                             + (string.IsNullOrEmpty(dr["Article_Text_Deu"].ToString()) ? "-1" : dr["Article_Text_Deu"].ToString().Replace("'", "''")) + "','" 
                             + (string.IsNullOrEmpty(dr["Article_Text_Eng"].ToString()) ? "-1" : dr["Article_Text_Eng"].ToString().Replace("'", "''")) + "','"
                             + (string.IsNullOrEmpty(dr["Material_New"].ToString()) ? "-1" : dr["Material_New"].ToString().Replace("'", "''")) + "','"
                             + (string.IsNullOrEmpty(dr["Connection_New"].ToString()) ? "-1" : dr["Connection_New"].ToString().Replace("'", "''")) + "','"
                             + (string.IsNullOrEmpty(dr["ValveSize_New"].ToString()) ? "-1" : dr["ValveSize_New"].ToString().Replace("'", "''")) + "','"
                             + (string.IsNullOrEmpty(dr["ART_KEGELART_New"].ToString()) ? "-1" : dr["ART_KEGELART_New"].ToString().Replace("'", "''")) + "' ,'"
                             + (string.IsNullOrEmpty(dr["ART_STEU_New"].ToString()) ? "-1" : dr["ART_STEU_New"].ToString().Replace("'", "''")) + "' ,"
                             + (string.IsNullOrEmpty(dr["ValveSize_mm"].ToString()) ? "-1" : dr["ValveSize_mm"].ToString().Replace("'", "''")).Replace(",", ".") + ","
                             + (string.IsNullOrEmpty(dr["ReductionRatio_New"].ToString()) ? "-1" : dr["ReductionRatio_New"].ToString().Replace("'", "''")).Replace(",", ".") + ",'"
                             + (string.IsNullOrEmpty(dr["categories"].ToString()) ? "-1" : dr["categories"].ToString().Replace("'", "''")) + "')";

                    // A -1 from ExecuteQuery counts as failure. The loop stops at that row, and
                    // the cleared flag leads to a rollback, so no row inserted before it is kept.
                    if (clsObjectClass.objCommon.ExecuteQuery(sQuery, conn, objTrx) == -1)
                    {
                        blnIsDataInserted = false;
                        break;
                    }

                }

                // The reference-table steps and the version update run only after every sheet row
                // was inserted. Each runs only if the one before returned true: materials, then
                // connections, then the version.
                if (blnIsDataInserted == true)
                {
                    blnIsDataInserted = UpdateMaterialData(ref conn, ref objTrx);
                    if (blnIsDataInserted == true)
                    {
                        blnIsDataInserted = UpdateConnectionData(ref conn, ref objTrx);
                        if (blnIsDataInserted == true)
                        {
                            // UpdateVFVersion is not given conn or objTrx, but a false result from
                            // it still rolls back everything done on conn.
                            blnIsDataInserted = this.UpdateVFVersion();
                        }
                    }
                }

                // Commit happens only here, when all steps returned true. Any false result leads
                // to Rollback and the "Error" string.
                if (blnIsDataInserted == true)
                {
                    objTrx.Commit();
                    strMessage = "Data Downloaded Successfully";
                }
                else
                {
                    objTrx.Rollback();
                    strMessage = "Error";
                }

            }
            catch (Exception ix)
            {
                // An exception rolls back the whole import, including the initial delete, and its
                // message is shown before "Error" is returned.
                objTrx.Rollback();
                System.Windows.Forms.MessageBox.Show(ix.Message);
                strMessage = "Error";
            }
            finally
            {
                // The connection is closed and the sheet table disposed on every path, after
                // Commit or Rollback has already run.
                conn.Close();
                ValveFinderdt.Dispose();
            }

            return strMessage;
        }

        /// <summary>
        /// Asks the web service for the server's valve finder database version, passing the stored
        /// procedure name, the current G_sValveFinderDBversion and sSqlDBConnStr. The answer is
        /// written into the local Version table. Returns false if the update reports -1 or anything
        /// throws, and in the exception case the message is shown first.
        /// </summary>
        private bool UpdateVFVersion()
        {
            string strVersion = "";
            try
            {
                strVersion = clsObjectClass.objclsSplashScreen.objWebService.GetSeverDBVersion("sp_GetValveFinderDBUpdates", SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sValveFinderDBversion, SGlobal.clsGlobalVariables.objclsGlobalVariables.sSqlDBConnStr);


                // The UPDATE has no WHERE clause, so ValveDataVersion is set on every row of
                // Version. Quotes in the returned text are doubled.
                sQuery = "UPDATE Version SET ValveDataVersion = '" + System.Convert.ToString(strVersion).Replace("'", "''") + "'";
                // This overload receives a connection string rather than conn and objTrx, so the
                // statement runs over a connection separate from the import's.
                if (clsObjectClass.objCommon.ExecuteQuery(sQuery, SGlobal.clsGlobalVariables.objclsGlobalVariables.sInputConnString) == -1)
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Copies new material rows from the workbook into the database. It reads the highest
        /// MaterialID stored in the database, selects only the workbook rows with a larger
        /// MaterialID, and inserts them with their own IDs. For example, a stored maximum of 12
        /// with workbook IDs 1 to 15 inserts rows 13, 14 and 15. Rows already present are never
        /// updated, and when the workbook has no newer IDs nothing is inserted and the method
        /// returns true.
        /// </summary>
        private bool UpdateMaterialData(ref System.Data.OleDb.OleDbConnection conn, ref System.Data.OleDb.OleDbTransaction objTrs)
        {
            int MaterialID = 0;
            System.Data.DataTable Materialdt = new System.Data.DataTable();
            bool blnIsDataInserted = true;

            try
            {
                string strExcelConnString = GetExcelConnString();
                //Call Function to Get Maximum Value of MaterialID
                sQuery = "SELECT MAX(MaterialID) FROM Material_Ref";
                // The maximum is read on conn within objTrs, so it comes from the database, not
                // from the workbook.
                MaterialID = System.Convert.ToInt32(clsObjectClass.objCommon.GetQueryValue(sQuery, conn, objTrs));
                sQuery = "SELECT * FROM Material_Ref WHERE MaterialID > " + MaterialID;
                // The same table name is queried through the workbook connection string, so this
                // SELECT runs against the workbook rather than the database.
                Materialdt = clsObjectClass.objCommon.FillDataTable(sQuery, strExcelConnString);

                // A null or empty table is not an error; the method falls through and returns
                // true.
                if (Materialdt != null)
                {
                    if (Materialdt.Rows.Count > 0)
                    {
                        foreach (System.Data.DataRow dr in Materialdt.Rows)
                        {
                            // MaterialID is inserted unquoted, as read from the workbook, and the
                            // two text columns have their single quotes doubled. Convert.ToString
                            // turns a DBNull cell into an empty string.
                            sQuery = "INSERT INTO Material_Ref  (MaterialID,Material_English,Material_German) VALUES  (" + System.Convert.ToString(dr["MaterialID"]) + ",'" + System.Convert.ToString(dr["Material_English"]).Replace("'", "''") + "','" + System.Convert.ToString(dr["Material_German"]).Replace("'", "''") + "')";
                            // The first failed insert ends the loop and returns false, which makes
                            // CopyValveFinderData roll back the whole import.
                            if (clsObjectClass.objCommon.ExecuteQuery(sQuery, conn, objTrs) == -1)
                            {
                                blnIsDataInserted = false;
                                break;
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Exceptions are shown and turned into a false return rather than rethrown, so the
                // caller's rollback path handles them.
                System.Windows.Forms.MessageBox.Show(ex.Message);
                blnIsDataInserted = false;
            }
            return blnIsDataInserted;
        }

        /// <summary>
        /// Works like UpdateMaterialData for Connection_Ref. The highest ConnectionID in the
        /// database sets the cutoff, and only workbook rows above it are inserted with their
        /// ConnectionID, Connection_English and Connection_German values. It uses the caller's conn
        /// and objTrs, so its inserts are committed or rolled back with the rest of the import.
        /// </summary>
        private bool UpdateConnectionData(ref System.Data.OleDb.OleDbConnection conn, ref System.Data.OleDb.OleDbTransaction objTrs)
        {
            int ConnectionID = 0;
            System.Data.DataTable Connectiondt = new System.Data.DataTable();
            bool blnIsDataInserted = true;

            try
            {
                string strExcelConnString = GetExcelConnString();
                //Call Function to Get Maximum Value of ConnectionID
                sQuery = "SELECT MAX(ConnectionID) FROM Connection_Ref";
                ConnectionID = System.Convert.ToInt32(clsObjectClass.objCommon.GetQueryValue(sQuery, conn, objTrs));
                // For example, a stored maximum of 40 gives WHERE ConnectionID > 40, run against
                // the workbook.
                sQuery = "SELECT * FROM Connection_Ref WHERE ConnectionID > " + ConnectionID;
                Connectiondt = clsObjectClass.objCommon.FillDataTable(sQuery, strExcelConnString);

                if (Connectiondt != null)
                {
                    if (Connectiondt.Rows.Count > 0)
                    {
                        foreach (System.Data.DataRow dr in Connectiondt.Rows)
                        {
                            sQuery = "INSERT INTO Connection_Ref  (ConnectionID,Connection_English,Connection_German) VALUES  (" + System.Convert.ToString(dr["ConnectionID"]) + ",'" + System.Convert.ToString(dr["Connection_English"]).Replace("'", "''") + "','" + System.Convert.ToString(dr["Connection_German"]).Replace("'", "''") + "')";
                            if (clsObjectClass.objCommon.ExecuteQuery(sQuery, conn, objTrs) == -1)
                            {
                                blnIsDataInserted = false;
                                break;
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
                blnIsDataInserted = false;
            }
            return blnIsDataInserted;
        }
    }
}
