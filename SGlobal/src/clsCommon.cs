/*
 * Shared data-access and reset helpers. Most methods build SQL text by string concatenation and
 * run it through a GetQueryValue, ExecuteQuery, FillDataTable or GetDataReader overload. Those
 * overloads share one OleDbConnection, OleDbCommand, adapter and DataTable held in instance
 * fields, so each call rebinds and then closes or disposes what the previous call left there.
 * Connection strings and the long-lived input, library and project connections live on the static
 * clsGlobalVariables.objclsGlobalVariables instance, which every clsCommon shares. Failures are
 * caught and shown in a message box, and an empty, null, zero or -1 value is returned instead of
 * an exception. The Initialize methods clear the sizing, valve finder, pressure loss and PED
 * fields on clsGlobalVariables so a new calculation starts from blank values.
 */
using System;
using System.Linq;
using System.Text;
using System.Data.OleDb;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Windows.Controls;
namespace SGlobal
{
    /// <summary>
    /// Per-instance state is only the four data-access fields and the two SQL scratch strings;
    /// everything else it reads or writes is global on clsGlobalVariables.
    /// </summary>
    public class clsCommon
    {
        #region Declarations
        /// <summary>
        /// Command reused by most query methods. It is created on first need and disposed in their
        /// finally blocks, but the field keeps the reference and later calls set its connection,
        /// text and transaction again.
        /// </summary>
        OleDbCommand cmd;
        /// <summary>
        /// Adapter created inside each FillDataTable overload and disposed in that call's finally
        /// block.
        /// </summary>
        OleDbDataAdapter da;
        /// <summary>
        /// Instance connection created by GetConnection with no connection string; each call sets
        /// ConnectionString to the database it needs before opening it. Some FillDataTable
        /// overloads declare a local or parameter of the same name, which hides this field inside
        /// them.
        /// </summary>
        OleDbConnection objOledbCon;
        /// <summary>
        /// Holds the table from the last fill. DisposeFillDataTable releases it before each new
        /// fill, and callers receive a Copy of it, never this object.
        /// </summary>
        DataTable dt;
        /// <summary>
        /// Object Variable For Class/Module clsGlobalVariables Containing the Object of the structure clsGlobalVariables 
        /// </summary>
        public clsGlobalVariables objclsGlobalVariables;
        /// <summary>
        /// Input Connection String
        /// </summary>
        public string sInputConString;
        /// <summary>
        /// Library Connection String
        /// </summary>
        public string sLibraryConString;
        /// <summary>
        /// View Style : Silver, Khaki, Office 2007
        /// </summary>
        public string sVisualStyle;
        /// <summary>
        /// Scratch text for the SQL built by several methods, overwritten on every call.
        /// </summary>
        string sql = "";
        /// <summary>
        /// Second scratch query string, used by the line, revision, count, valve size and language
        /// lookups.
        /// </summary>
        string sQuery = String.Empty;

        #endregion

        #region Constructor

        /// <summary>
        /// Instantiate the object of this class
        /// </summary>
        public clsCommon()
        {
            // The instance field is never assigned before this test, so construction always
            // reaches the singleton call. The lines after it read the static
            // clsGlobalVariables.objclsGlobalVariables, which must therefore be set by then.
            if (objclsGlobalVariables == null)
            {
                clsGlobalVariables.GetclsGlobalVariablesInstance();
            }
            // Reads BuildVersion from the application config. If the key is missing, ToString
            // throws, and since the constructor has no catch the exception reaches the code that
            // creates the instance.
            clsGlobalVariables.objclsGlobalVariables.G_sAppVersion = System.Configuration.ConfigurationSettings.AppSettings["BuildVersion"].ToString();

            // Both database versions come from the Version table of the input database through
            // GetVersionS. Each construction therefore opens and closes that database twice, and a
            // failed lookup leaves the field empty after a message box.
            clsGlobalVariables.objclsGlobalVariables.G_sProductDBVersion = GetVersionS("VersionNo", clsGlobalVariables.objclsGlobalVariables.sInputConnString);
            clsGlobalVariables.objclsGlobalVariables.G_sValveFinderDBversion = GetVersionS("ValveDataVersion", clsGlobalVariables.objclsGlobalVariables.sInputConnString);
        }

        #endregion

        #region GetVersionS:
        /// <summary>
        /// Returns one column of the Version table as text. sColumnName is spliced into the SQL, so
        /// it must be a plain column name. ExecuteScalar reads only the first row. A NULL cell
        /// gives an empty string. No row or a failed query gives null, whose ToString throws here;
        /// the catch reports it and the method returns an empty string.
        /// </summary>
        public string GetVersionS(string sColumnName, string sConn)
        {
            string sRetVal = string.Empty;
            try
            {
                sql = "SELECT " + sColumnName + " FROM Version";
                sRetVal = GetQueryValue(sql, sConn).ToString();
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message + "clsCommon :GetVersionS");
            }
            return sRetVal;
        }
        #endregion

        #region GetConnectionString()
        /// <summary>
        /// Builds a Jet OLE DB connection string with blank user and password for the file at
        /// sProjectFilePath and stores it on the singleton, whether or not the file exists.
        /// </summary>
        public void GetConnectionString()
        {
            try
            {
                clsGlobalVariables.objclsGlobalVariables.sProjectConnString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + clsGlobalVariables.objclsGlobalVariables.sProjectFilePath + ";User Id=;Password=;";
                if (File.Exists(clsGlobalVariables.objclsGlobalVariables.sProjectFilePath))
                {
                    // LockProject toggles the shared project connection: it opens the connection
                    // when it is closed and closes it otherwise. Calling this method twice in a
                    // row therefore leaves the project connection closed.
                    LockProject(clsGlobalVariables.objclsGlobalVariables.sProjectConnString);
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message + "clsCommon :GetConnectionForInput");
            }
        }

        #endregion

        #region GetConnectionForInput()
        /// <summary>
        /// This method is used to open the input database connection
        /// </summary>
        /// <returns></returns>
        public OleDbConnection GetConnectionForInput()
        {
            try
            {
                // The shared input connection is created once from sInputConnString and reused by
                // every later call from any instance.
                if (clsGlobalVariables.objclsGlobalVariables.objOleDbConnInput == null)
                {
                    clsGlobalVariables.objclsGlobalVariables.objOleDbConnInput = new OleDbConnection(clsGlobalVariables.objclsGlobalVariables.sInputConnString);
                }
                // Only the Closed state triggers Open. A connection in any other state is returned
                // as it is.
                if (clsGlobalVariables.objclsGlobalVariables.objOleDbConnInput.State == ConnectionState.Closed)
                {
                    clsGlobalVariables.objclsGlobalVariables.objOleDbConnInput.Open();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "clsCommon :GetConnectionForInput");
            }
            // Returned even after a failure. The caller may get a connection that is still closed,
            // or null if creating it threw.
            return clsGlobalVariables.objclsGlobalVariables.objOleDbConnInput;
        }
        #endregion

        #region GetWarningMsg()
        /// <summary>
        /// This function return the warning message string for input message id.
        /// </summary>
        /// <param name="MessageId"></param>
        /// <returns></returns>
        public string GetWarningMsg(int MessageId)
        {
            string sReturnValue = string.Empty;
            try
            {
                // The column is picked by appending sPrefCultureLanguage to WarningMsg_; for
                // example, a value of German selects WarningMsg_German. The row is filtered by
                // both message id and iLanguageId, so the two settings must agree.
                sql = "SELECT WarningMsg_" + clsGlobalVariables.objclsGlobalVariables.sPrefCultureLanguage + " FROM Warnings_Ref WHERE WarningMsgId=" + MessageId + " AND LanguageId=" + clsGlobalVariables.objclsGlobalVariables.iLanguageId;
                // If no row matches, ExecuteScalar gives null and ToString throws. The catch then
                // shows a message and the method returns an empty string.
                sReturnValue = GetQueryValue(sql, clsGlobalVariables.objclsGlobalVariables.sInputConnString).ToString();
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message + "clsCommon :GetWarningMsg");
            }
            return sReturnValue;
        }
        #endregion

        #region GetBuildDate()
        public string GetBuildDate()
        {
            // Starts as today's date, so a failed lookup still returns a date in the same
            // dd-MMM-yyyy form: two-digit day, abbreviated month name in the current culture,
            // four-digit year.
            string sRetVal = DateTime.Today.ToString("dd-MMM-yyyy");
            try
            {
                sql = "SELECT BuildDate FROM Version";
                // Convert.ToDateTime turns a null result (no row) into DateTime.MinValue rather
                // than throwing. A NULL BuildDate is DBNull, which throws, so the default date
                // stays.
                sRetVal = Convert.ToDateTime(GetQueryValue(sql, clsGlobalVariables.objclsGlobalVariables.sInputConnString)).ToString("dd-MMM-yyyy");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "clsCommon :GetVersion");
            }
            return sRetVal;
        }
        #endregion

        #region GetConnectionForLibrary()
        /// <summary>
        /// This method is used to open the library database connection
        /// </summary>
        /// <returns></returns>
        public OleDbConnection GetConnectionForLibrary()
        {
            try
            {
                // Same lazy pattern as the input connection: one shared library connection,
                // created from sLibraryConnString on first use.
                if (clsGlobalVariables.objclsGlobalVariables.objOleDbConnLibrary == null)
                {
                    clsGlobalVariables.objclsGlobalVariables.objOleDbConnLibrary = new OleDbConnection(clsGlobalVariables.objclsGlobalVariables.sLibraryConnString);
                }
                // Opened only from Closed. On failure the caller gets the connection back
                // unopened, or null if it was never created.
                if (clsGlobalVariables.objclsGlobalVariables.objOleDbConnLibrary.State == ConnectionState.Closed)
                {
                    clsGlobalVariables.objclsGlobalVariables.objOleDbConnLibrary.Open();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "clsCommon :GetConnectionForLibrary");
            }
            return clsGlobalVariables.objclsGlobalVariables.objOleDbConnLibrary;
        }
        #endregion

        #region CloseConnection()
        /// <summary>
        /// This method is used to close the database connection
        /// </summary>
        /// <param name="objCon"></param>
        public void CloseConnection(OleDbConnection objCon)
        {
            try
            {
                // Only an open connection is closed and disposed. A null connection, or one
                // already closed, is left exactly as it is and is not disposed.
                if ((objCon != null) && (objCon.State == System.Data.ConnectionState.Open))
                {
                    objCon.Close();
                    objCon.Dispose();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "clsCommon :CloseConnection");
            }
        }
        #endregion

        #region GetConnection()
        // Instantiate the connection object
        public OleDbConnection GetConnection()
        {
            try
            {
                // The connection is created without a connection string. Every caller sets
                // ConnectionString itself before calling Open.
                if (objOledbCon == null)
                    objOledbCon = new OleDbConnection();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "clsCommon :GetConnection");
            }
            return objOledbCon;
        }
        #endregion

        #region ExecuteQuery()
        /// <summary>
        /// Runs an INSERT, UPDATE, DELETE or similar statement against the database named by
        /// conString on the instance connection. Returns the affected-row count, or -1 when
        /// anything fails.
        /// </summary>
        public int ExecuteQuery(string sSql, string conString)
        {
            int iRowAffected = -1;
            try
            {

                // ConnectionString can only be changed on a closed connection, so an open instance
                // connection is closed before it is pointed at conString.
                if (objOledbCon.State.Equals(ConnectionState.Open))
                    objOledbCon.Close();

                objOledbCon = this.GetConnection();

                objOledbCon.ConnectionString = conString;
                objOledbCon.Open();
                if (cmd == null)
                    cmd = new OleDbCommand();
                // The shared command is rebound here each time because another method may have
                // left it pointing at a different connection or text.
                cmd.Connection = objOledbCon;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = sSql;
                iRowAffected = cmd.ExecuteNonQuery();
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, clsGlobalVariables.objclsGlobalVariables.G_sErrorTitle);
            }
            finally
            {
                // The instance connection is closed after every call, so no connection stays open
                // between statements. Each statement is committed on its own.
                objOledbCon.Close();
                cmd.Dispose();
            }
            return iRowAffected;
        }
        /// <summary>
        /// Runs a statement on the caller's connection within the caller's transaction. The caller
        /// keeps ownership of both: it opens the connection, commits or rolls back, and gets -1
        /// back after a failure.
        /// </summary>
        public int ExecuteQuery(string sSql, OleDbConnection objConnection, OleDbTransaction objOleDBTrans)
        {
            int iRowAffected = -1;
            try
            {
                if (cmd == null)
                    cmd = new OleDbCommand();
                cmd.Connection = objConnection;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = sSql;
                // OleDb rejects a command on a connection with a pending transaction unless the
                // command carries that transaction, so it is set on every call. Null means no
                // transaction.
                cmd.Transaction = objOleDBTrans;
                iRowAffected = cmd.ExecuteNonQuery();
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, clsGlobalVariables.objclsGlobalVariables.G_sErrorTitle);
            }
            finally
            {
                // The instance connection is closed only when it is not the connection passed in.
                // The caller's connection, and its open transaction, stay untouched.
                if (objOledbCon != objConnection)
                    objOledbCon.Close();
                cmd.Dispose();
            }
            return iRowAffected;
        }
        #endregion

        #region GetQueryValue()
        /// <summary>
        /// executes the query and returns the scalar value(object variable) 
        /// </summary>
        /// <param name="sSql"></param>
        /// <param name="conString"></param>
        /// <returns></returns>
        public object GetQueryValue(string sSql, string conString)
        {
            object objRetValue = null;
            try
            {

                // Whether the instance connection is open or not, both branches end with it open
                // to conString. This is needed because ConnectionString may only be assigned while
                // the connection is closed.
                objOledbCon = this.GetConnection();
                if (objOledbCon.State != ConnectionState.Open)
                {
                    objOledbCon.ConnectionString = conString;
                    objOledbCon.Open();
                }
                else
                {
                    objOledbCon.Close();
                    objOledbCon.ConnectionString = conString;
                    objOledbCon.Open();
                }
                if (cmd == null)
                    cmd = new OleDbCommand();
                cmd.Connection = objOledbCon;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = sSql;
                // ExecuteScalar returns the first column of the first row. It gives null when
                // there are no rows and DBNull.Value for a NULL cell. Callers that call ToString
                // on the result therefore throw for no rows, but get an empty string for a NULL
                // cell.
                objRetValue = cmd.ExecuteScalar();
            }
            catch (Exception Ex)
            {
                MessageBox.Show("function: GetQueryValue  " + Ex.Message, "Bratemex Error");
            }
            finally
            {
                cmd.Dispose();
                // Closed on every call, so each scalar lookup opens and closes its database again.
                objOledbCon.Close();
            }
            // Null after a failure, once the message box has been shown.
            return objRetValue;
        }//End of GetQueryValue()
        #endregion

        /// <summary>
        /// Gets the internal required value from the valve size table
        /// </summary>
        /// <param name="dbl_valveSize"></param>
        /// <returns></returns>
        public string convertValveSizeToINCH(double dbl_valveSize)
        {
            string sInch = "";
            try
            {
                // The millimetre size is written with double.ToString in the current culture.
                // Whole sizes such as 50 come out as 50, while fractional sizes use the culture's
                // decimal separator, which has to match how ValveSizeMM is compared in SQL.
                sQuery = "SELECT DISTINCT ValveSizePrintDesc FROM ValveSize_Ref WHERE ValveSizeMM = " + dbl_valveSize.ToString();
                // DISTINCT combined with ExecuteScalar keeps only the first description. No match
                // gives null, whose ToString throws; the catch reports it and an empty string is
                // returned.
                sInch = this.GetQueryValue(sQuery, clsGlobalVariables.objclsGlobalVariables.sInputConnString).ToString();

            }
            catch (Exception es)
            {
                MessageBox.Show(es.Message+"clsCommon");
            }

            return sInch;
        }

        #region GetQueryValue(sSql,conn,oleTrans)
        /// <summary>
        /// GetQueryValue(cmd,conn,oleTrans) overload method will execute the given sql and returns object of the and accept 3 input parameters
        /// </summary>
        /// <param name="sSql"></param>
        /// <param name="conn"></param>
        /// <param name="oleTrans"></param>
        /// <returns></returns>
        public object GetQueryValue(string sSql, OleDbConnection conn, OleDbTransaction oleTrans)
        {
            // Uses the caller's connection and transaction exactly as given. It never opens or
            // closes the connection, so the connection must already be open.
            object objRetValue = null;
            try
            {
                if (cmd == null)
                    cmd = new OleDbCommand();
                cmd.Connection = conn;
                cmd.Transaction = oleTrans;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = sSql;
                objRetValue = cmd.ExecuteScalar();
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, "Bratemex Error");
            }
            finally
            {
                // Only the shared command is disposed. The connection and transaction stay with
                // the caller.
                cmd.Dispose();
            }
            return objRetValue;
        }
        #endregion

        #region FillDataTable(sql, conString,oleTrans)
        /// <summary>
        /// Returns dataTable in response to the executed sqldataadapter using given sql query and 
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="conString"></param>
        /// <returns></returns>
        public DataTable FillDataTable(string sql, string conString, OleDbTransaction oleTrans)
        {
            // With a transaction, the query runs on that transaction's own connection, inside the
            // transaction. Without one, a new connection is built from conString and owned by this
            // call. The local variable hides the objOledbCon field.
            OleDbConnection objOledbCon = (oleTrans != null) ? oleTrans.Connection : new OleDbConnection(conString);
            try
            {
                // Releases the table from the previous fill before a new one is allocated into the
                // same field.
                DisposeFillDataTable();
                dt = new DataTable();
                if (objOledbCon.State == ConnectionState.Closed)
                    objOledbCon.Open();
                // This overload does not create cmd. It reuses the command field set up by an
                // earlier call.
                cmd.Connection = objOledbCon;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = sql;
                cmd.Transaction = oleTrans;
                da = new OleDbDataAdapter();
                da.SelectCommand = cmd;
                da.Fill(dt);
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, clsGlobalVariables.objclsGlobalVariables.G_sErrorTitle);
            }
            finally
            {
                cmd.Dispose();
                da.Dispose();
                // Only a connection this method created is closed. A transaction's connection
                // belongs to the caller and is left open.
                if (oleTrans == null)
                    objOledbCon.Close();
            }
            // A copy is returned, so the next call disposing dt does not touch the caller's table.
            // After a failed fill the copy is the empty table.
            return dt.Copy();
        }//End of FillDataTable(sql, conString)
        #endregion


        #region OpenConnection()
        /// <summary>
        /// This method is used to open the database connection
        /// </summary>
        /// <param name="conString"></param>
        public void OpenConnection(string conString)
        {
            try
            {
                // Points the instance connection at conString and leaves it open for later calls;
                // closeConnection closes it. Because ConnectionString can only change while
                // closed, an open connection is closed first.
                if (objOledbCon.State == ConnectionState.Open)
                {
                    objOledbCon.Close();
                }

                objOledbCon.ConnectionString = conString;
                objOledbCon.Open();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "clsCommon :OpenConnection");
            }
        }
        #endregion

        #region closeConnection()
        public void closeConnection()
        {
            // Closes the instance connection without any error handling, so any exception goes
            // straight to the caller.
            objOledbCon.Close();
        }
        #endregion

        #region GetDataReader(sql,conString)
        /// <summary>
        /// GetDataReader(sql,conString) method accepts query and returns dataReader object of the Query accpeting 2 input parameter
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="conString"></param>
        /// <returns></returns>
        public OleDbDataReader GetDataReader(string sql, string conString)
        {
            try
            {
                // A new command replaces the cmd field each time; only the connection object is
                // kept between calls.
                objOledbCon = this.GetConnection();
                cmd = new OleDbCommand();
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = sql;
                cmd.Connection = objOledbCon;
                // The connection is reopened only when it is open to a different database. If it
                // is already open to conString, it is reused as it is.
                if (objOledbCon.State == ConnectionState.Open && objOledbCon.ConnectionString != conString)
                    objOledbCon.Close();
                if (objOledbCon.State != ConnectionState.Open)
                {
                    objOledbCon.ConnectionString = conString;
                    objOledbCon.Open();
                }
                // The reader is created without CloseConnection, so closing it leaves the instance
                // connection open on this object. Until the reader is closed, that connection
                // cannot run another command.
                return cmd.ExecuteReader();
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, clsGlobalVariables.objclsGlobalVariables.G_sErrorTitle);
            }
            finally
            {
                cmd.Dispose();
            }
            // Reached only when the try block failed. It runs the command again with
            // CloseConnection, so closing the returned reader also closes the connection. Any
            // exception here is not caught.
            return cmd.ExecuteReader(System.Data.CommandBehavior.CloseConnection);
        }//End of GetDataReader(sql,conString)
        #endregion

        #region GetDataReaderValue()
        public OleDbDataReader GetDataReaderValue(string query, string ConnectionString)
        {
            try
            {
                // A new connection is built when none exists or the existing one is not open. An
                // already open connection is reused even if it was opened on a different database
                // than ConnectionString.
                if (objOledbCon == null)
                {
                    objOledbCon = new OleDbConnection(ConnectionString);
                    objOledbCon.Open();
                }
                else if (objOledbCon.State != ConnectionState.Open)
                {
                    objOledbCon = new OleDbConnection(ConnectionString);
                    objOledbCon.Open();
                }

                // A fresh command per call, left with the default Text command type.
                cmd = new OleDbCommand();
                cmd.CommandText = query;
                cmd.Connection = objOledbCon;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "clsCommon");
            }
            // Executed outside the try block, so a failure here reaches the caller. Closing the
            // reader does not close the connection.
            return cmd.ExecuteReader();
        }
        #endregion

        #region FillDataTable(sql,conString)
        /// <summary>
        /// FillDataTable(sql,conString) will execute the query and returns data table accepting two input arguments
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="conString"></param>
        /// <returns></returns>
        public DataTable FillDataTable(string sql, string conString)
        {
            // The local connection hides the field and belongs to this call. DataAdapter.Fill
            // opens a closed connection itself and closes it again when done.
            OleDbConnection objOledbCon = new OleDbConnection(conString);
            try
            {
                da = new OleDbDataAdapter(sql, objOledbCon);
                // The old table is released before the new one is built; the adapter is already
                // created at this point.
                DisposeFillDataTable();
                dt = new DataTable();
                da.Fill(dt);
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message + "clsCommon");
            }
            finally
            {
                da.Dispose();
                da = null;
                // After Fill the connection is normally closed again, so this check only matters
                // after an error. The connection is disposed in every case because this method
                // owns it.
                if (objOledbCon.State == System.Data.ConnectionState.Open)
                {
                    objOledbCon.Close();
                }
                objOledbCon.Dispose();
            }
            // After a failed fill, the empty or partly filled table is copied, so callers always
            // receive a table rather than null.
            return dt.Copy();
        }
        #endregion

        #region DisposeFillDataTable()
        /// <summary>
        /// Disposes and clears the shared dt field. Does nothing when dt is already null.
        /// </summary>
        public void DisposeFillDataTable()
        {
            try
            {
                if (dt != null)
                {
                    dt.Dispose();
                    dt = null;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "clsCommon :DisposeFillDataTable");
            }
        }
        #endregion

        #region RowCount()
        /// <summary>
        /// Counts rows by loading the whole result into a DataTable, so every row is read. A failed
        /// query counts as 0 because FillDataTable returns an empty table.
        /// </summary>
        public int RowCount(string sql, string conString)
        {
            return FillDataTable(sql, conString).Rows.Count;
        }
        #endregion

        #region FillDataTable(sql,objOledbCon)
        public DataTable FillDataTable(string sql, OleDbConnection objOledbCon)
        {
            // A new connection is built from the given connection's string instead of using it
            // directly. The caller's connection state, and any transaction on it, stay untouched,
            // and the query runs outside that transaction.
            OleDbConnection objClone = new OleDbConnection(objOledbCon.ConnectionString);
            try
            {
                da = new OleDbDataAdapter(sql, objClone);
                DisposeFillDataTable();
                dt = new DataTable();
                da.Fill(dt);
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, clsGlobalVariables.objclsGlobalVariables.G_sErrorTitle);
            }
            finally
            {
                da.Dispose();
                da = null;
                if (objClone.State == System.Data.ConnectionState.Open)
                {
                    objClone.Close();
                }
                // The clone belongs to this call, so it is closed if needed and always disposed.
                objClone.Dispose();
                objClone = null;
            }
            return dt.Copy();
        }
        #endregion

        #region GetQueryValue(sSql,objOledbCon)
        /// <summary>
        /// Opens the caller's connection when it is Closed, but never closes it. After this call
        /// the connection stays open and remains the caller's to close.
        /// </summary>
        public object GetQueryValue(string sSql, OleDbConnection objOledbCon)
        {
            object objRetValue = null;
            try
            {
                if (objOledbCon.State == ConnectionState.Closed)
                    objOledbCon.Open();
                if (cmd == null)
                    cmd = new OleDbCommand();

                cmd.Connection = objOledbCon;

                cmd.CommandType = CommandType.Text;
                cmd.CommandText = sSql;
                // The command is not given a transaction here, so the connection passed in must
                // not have a pending transaction.
                objRetValue = cmd.ExecuteScalar();
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, "Bratemex Error");
            }
            finally
            {
                cmd.Dispose();
            }
            return objRetValue;
        }
        #endregion

        #region GetWrappedText()
        /// <summary>
        /// Splits Text into lines no longer than LineLength, breaking at the last comma, space or
        /// colon inside each window. The separator used for a break is dropped from the output.
        /// </summary>
        public string GetWrappedText(string Text, int LineLength)
        {
            // Text is read before the try block, so a null Text throws to the caller instead of
            // showing a message.
            int TextLength = Text.Length;
            int CharIndex = 0;
            StringBuilder SB = new StringBuilder();
            try
            {
                // Loops while at least LineLength characters remain. LineLength 0 divides by zero;
                // the catch reports it and returns an empty string.
                while ((TextLength - CharIndex) / LineLength >= 1)
                {
                    // Takes a LineLength-character window and finds its last separator. Example:
                    // "ab cd ef" with LineLength 4 has window "ab c" with the space at 2, so "ab"
                    // is emitted and CharIndex becomes 3. The next window "cd e" gives "cd" and
                    // CharIndex 6, leaving 2 characters.
                    int NumChars = Text.Substring(CharIndex, LineLength).LastIndexOfAny(new char[] { ',', ' ', ':' });
                    // iSkip steps over the separator at the break, so it does not start the next
                    // line.
                    int iSkip = 1;
                    if (NumChars == -1)
                    {
                        NumChars = LineLength;  //if no , or space (special char.s "," , " ", ":" ) LineLength is assigned to NumChars
                        iSkip = 0;
                    }
                    // AppendLine adds Environment.NewLine. A separator at the very start of a
                    // window gives NumChars 0 and therefore an empty line.
                    SB.AppendLine(Text.Substring(CharIndex, NumChars));
                    CharIndex = CharIndex + NumChars + iSkip;
                }
                // The remainder shorter than LineLength (in the example, "ef") is appended with no
                // newline after it.
                SB.Append(Text.Substring(CharIndex));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "clsCommon :GetWrappedText");
            }
            return SB.ToString();
        }
        #endregion

        #region BindComboBox()
        /// <summary>
        /// Binds a WPF ComboBox to the table's default view. The first column's caption is
        /// displayed and the second column's caption is the selected value path, so the table needs
        /// at least two columns whose captions name real columns.
        /// </summary>
        public void BindComboBox(ref System.Windows.Controls.ComboBox cmbBox, DataTable dtTable)
        {
            try
            {
                // Clearing ItemsSource first forces the control to rebind even if the same view is
                // passed again.
                cmbBox.ItemsSource = null;
                cmbBox.ItemsSource = dtTable.DefaultView;
                cmbBox.DisplayMemberPath = dtTable.Columns[0].Caption.ToString(); // To Display in the ComboBox
                cmbBox.SelectedValuePath = dtTable.Columns[1].Caption.ToString();
                // Selects the first row right after binding.
                cmbBox.SelectedIndex = 0;
                if (dtTable != null)
                {
                    dtTable.Dispose();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "clsCommon :BindComboBox");
            }

        }
        #endregion

        #region GetMaxLineId()

        /// <summary>
        /// This function returns the user defined Max Line Id
        /// </summary>
        /// <returns>retunrs the MAX LineId </returns>
        public int GetMaxLineId()
        {
            // MAX over an empty LineIndex returns one NULL. That arrives as DBNull, whose ToString
            // is empty, and the empty string is mapped to 0 below.
            string sRetVal = string.Empty;
            try
            {
                sQuery = "SELECT MAX(LineID) FROM LineIndex ";
                sRetVal = GetQueryValue(sQuery, clsGlobalVariables.objclsGlobalVariables.sProjectConnString).ToString();
                if (Convert.ToString(sRetVal) == "")
                {
                    sRetVal = "0";
                }

            }
            catch (Exception Ex)
            {
                System.Windows.MessageBox.Show(Ex.Message + "clsCommon : GetMaxLineId");
            }
            // Converts the resulting text, for example "7" to 7, or "0" when the table is empty.
            return Convert.ToInt32(sRetVal);
        }

        #endregion

        #region GetMaxRevId()

        /// <summary>
        /// This function returns the user defined Max Revision Id
        /// </summary>
        /// <returns>retunrs the MAX Revision ID </returns>
        public int GetMaxRevId(int iLineId)
        {
            // Same empty-to-0 mapping as GetMaxLineId, applied to one line.
            string sRetVal = string.Empty;
            try
            {
                sQuery = "SELECT MAX(RevisionID) FROM LineIndex WHERE LineID = " + iLineId;
                sRetVal = GetQueryValue(sQuery, clsGlobalVariables.objclsGlobalVariables.sProjectConnString).ToString();
                if (Convert.ToString(sRetVal) == "")
                {
                    sRetVal = "0";
                }

            }
            catch (Exception Ex)
            {
                System.Windows.MessageBox.Show(Ex.Message + "clsCommon : GetMaxRevId");
            }
            return Convert.ToInt32(sRetVal);
        }

        #endregion

        #region GetLineCount()
        /// <summary>
        /// Gets the number of lines stored in the LineIndex table of the given database.
        /// </summary>
        /// <returns>returns the number of rows in LineIndex.</returns>
        public int GetLineCount(string sConnString)
        {
            int iRetVal = 0;
            try
            {
                 // COUNT(*) always returns a single row, so an empty table gives 0 rather than
                 // null. The count is taken from the database named by sConnString.
                 sQuery = "SELECT COUNT(*) FROM LineIndex";
                // Returns 0 after any failure, because iRetVal keeps its starting value.
                iRetVal = Convert.ToInt32(GetQueryValue(sQuery,sConnString).ToString());
            }
            catch (Exception Ex)
            {
                System.Windows.MessageBox.Show(Ex.Message + "clsCommon : GetLineCount");
            }
            return iRetVal;
        }
        #endregion

        #region IsProjectExist()

        /// <summary>
        /// This function is used to check whether project is already exist or not
        /// </summary>
        /// <param name="sProjectName"></param>
        /// <returns></returns>
        public bool IsProjectExist(string sProjectName)
        {
            try
            {
                // Looks in a fixed subfolder of the user's Documents folder
                // (SpecialFolder.Personal). If the folder is missing, GetFiles throws; the catch
                // reports it and false is returned.
                DirectoryInfo objDirInfo = new DirectoryInfo(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\ValvePilot");
                FileInfo[] objFileinfo = objDirInfo.GetFiles("*.mkp");
                FileInfo objFile;
                foreach (FileInfo tempFileInfo in objFileinfo)
                {
                    objFile = tempFileInfo;
                    // Compares whole file names, including the .mkp extension, case-sensitively
                    // after trimming. The caller must pass a name like Plant.mkp, not Plant.
                    if (sProjectName.Trim() == objFile.Name.Trim())
                    {
                        return true;
                    }
                }
            }
            catch (Exception Ex)
            {
                System.Windows.MessageBox.Show(Ex.Message + "clsCommon : GetMaxLineId");
            }
            return false;
        }

        #endregion

        #region init

        /// <summary>
        /// This funcition will Initialize all the sizing and Vale finder. 
        /// </summary>
        public void InitializeData()
        {
            // Resets the four groups in this order. Each reset method has its own catch, so a
            // failure in one group is reported and the remaining groups are still reset.
            try
            {
                InitializeSizingData();
                InitializeValveFinderData();
                InitializePressureLoss();
                InitializePED();
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message + "clsCommon:InitializeData");
            }
        }

        /// <summary>
        /// This function will initialize valve finder data.
        /// </summary>
        public void InitializeValveFinderData()
        {
            try
            {
                // Instance() is called again for each field, and the field is cleared on the
                // object returned by that call.
                clsGlobalVariables.ValveFinder.Instance().sMaterial = string.Empty;
                clsGlobalVariables.ValveFinder.Instance().sConnection = string.Empty;
                clsGlobalVariables.ValveFinder.Instance().sCategories = string.Empty;
                clsGlobalVariables.ValveFinder.Instance().sType = string.Empty;
                clsGlobalVariables.ValveFinder.Instance().sArticle = string.Empty;
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message+"clsCommon:InitializeValveFinderData");
            }
        }

        /// <summary>
        /// This function nitialize all the sizing data object.
        /// </summary>
        public void InitializeSizingData()
        {
            try
            {
                // Clears every sizing input, unit and result to an empty string so the next sizing
                // starts blank. G_bIsRecalculate is set to false.
                clsGlobalVariables.Sizing.G_sFluidName = string.Empty;
                clsGlobalVariables.Sizing.G_sOtherFluidName = string.Empty;
                clsGlobalVariables.Sizing.G_sFluidId = string.Empty;
                clsGlobalVariables.Sizing.G_sInletPressureUOM = string.Empty;
                clsGlobalVariables.Sizing.G_sOutletPressureUOM = string.Empty;
                clsGlobalVariables.Sizing.G_sTemperatureUOM = string.Empty;
                clsGlobalVariables.Sizing.G_sFlowrateUOM = string.Empty;
                clsGlobalVariables.Sizing.G_sAbsoluteViscosityUOM = string.Empty;
                clsGlobalVariables.Sizing.G_sRelDensityUOM = string.Empty;
                clsGlobalVariables.Sizing.G_sPipeSizeUOM = string.Empty;
                clsGlobalVariables.Sizing.G_sVelocityUOM = string.Empty;
                clsGlobalVariables.Sizing.G_sInletPressureMin = string.Empty;
                clsGlobalVariables.Sizing.G_sInletPressureNorm = string.Empty;
                clsGlobalVariables.Sizing.G_sInletPressureMax = string.Empty;
                clsGlobalVariables.Sizing.G_sOutletPressureMin = string.Empty;
                clsGlobalVariables.Sizing.G_sOutletPressureNorm = string.Empty;
                clsGlobalVariables.Sizing.G_sOutletPressureMax = string.Empty;
                clsGlobalVariables.Sizing.G_sTemperatureMin = string.Empty;
                clsGlobalVariables.Sizing.G_sTemperatureNorm = string.Empty;
                clsGlobalVariables.Sizing.G_sTemperatureMax = string.Empty;
                clsGlobalVariables.Sizing.G_sFlowrateMin = string.Empty;
                clsGlobalVariables.Sizing.G_sFlowrateNorm = string.Empty;
                clsGlobalVariables.Sizing.G_sFlowrateMax = string.Empty;
                clsGlobalVariables.Sizing.G_sVapourPressureMin = string.Empty;
                clsGlobalVariables.Sizing.G_sVapourPressureNorm = string.Empty;
                clsGlobalVariables.Sizing.G_sVapourPressureMax = string.Empty;
                clsGlobalVariables.Sizing.G_sCriticalPressureMin = string.Empty;
                clsGlobalVariables.Sizing.G_sCriticalPressureNorm = string.Empty;
                clsGlobalVariables.Sizing.G_sCriticalPressureMax = string.Empty;
                clsGlobalVariables.Sizing.G_sSpecificHeatRatioMin = string.Empty;
                clsGlobalVariables.Sizing.G_sSpecificHeatRatioNorm = string.Empty;
                clsGlobalVariables.Sizing.G_sSpecificHeatRatioMax = string.Empty;
                clsGlobalVariables.Sizing.G_sMolecularWtMin = string.Empty;
                clsGlobalVariables.Sizing.G_sMolecularWtNorm = string.Empty;
                clsGlobalVariables.Sizing.G_sMolecularWtMax = string.Empty;
                clsGlobalVariables.Sizing.G_sCompressZMin = string.Empty;
                clsGlobalVariables.Sizing.G_sCompressZNorm = string.Empty;
                clsGlobalVariables.Sizing.G_sCompressZMax = string.Empty;
                clsGlobalVariables.Sizing.G_sViscosityMin = string.Empty;
                clsGlobalVariables.Sizing.G_sViscosityNorm = string.Empty;
                clsGlobalVariables.Sizing.G_sViscosityMax = string.Empty;
                clsGlobalVariables.Sizing.G_sRelativeDensityMax = string.Empty;
                clsGlobalVariables.Sizing.G_sRelativeDensityMin = string.Empty;
                clsGlobalVariables.Sizing.G_sRelativeDensityNorm = string.Empty;
                clsGlobalVariables.Sizing.G_sVelocityLimitMax = string.Empty;
                clsGlobalVariables.Sizing.G_sVelocityLimitMin = string.Empty;
                clsGlobalVariables.Sizing.G_sPipeSizeMax = string.Empty;
                clsGlobalVariables.Sizing.G_sPipeSizeMin = string.Empty;
                clsGlobalVariables.Sizing.G_sCvMin = string.Empty;
                clsGlobalVariables.Sizing.G_sCvNorm = string.Empty;
                clsGlobalVariables.Sizing.G_sCvMax = string.Empty;
                clsGlobalVariables.Sizing.G_sKvMin = string.Empty;
                clsGlobalVariables.Sizing.G_sKvNorm = string.Empty;
                clsGlobalVariables.Sizing.G_sKvMax = string.Empty;
                clsGlobalVariables.Sizing.G_sKvsMin = string.Empty;
                clsGlobalVariables.Sizing.G_sKvsNorm = string.Empty;
                clsGlobalVariables.Sizing.G_sKvsMax = string.Empty;
                clsGlobalVariables.Sizing.G_sNoiseMin = string.Empty;
                clsGlobalVariables.Sizing.G_sNoiseNorm = string.Empty;
                clsGlobalVariables.Sizing.G_sNoiseMax = string.Empty;
                clsGlobalVariables.Sizing.G_sInletVelocityMin = string.Empty;
                clsGlobalVariables.Sizing.G_sInletVelocityNorm = string.Empty;
                clsGlobalVariables.Sizing.G_sInletVelocityMax = string.Empty;
                clsGlobalVariables.Sizing.G_sOutletVelocityMin = string.Empty;
                clsGlobalVariables.Sizing.G_sOutletVelocityNorm = string.Empty;
                clsGlobalVariables.Sizing.G_sOutletVelocityMax = string.Empty;
                clsGlobalVariables.Sizing.G_sInletFlangeDiameterMin = string.Empty;
                clsGlobalVariables.Sizing.G_sInletFlangeDiameterNorm = string.Empty;
                clsGlobalVariables.Sizing.G_sInletFlangeDiameterMax = string.Empty;
                clsGlobalVariables.Sizing.G_sOutletFlangeDiameterMin = string.Empty;
                clsGlobalVariables.Sizing.G_sOutletFlangeDiameterNorm = string.Empty;
                clsGlobalVariables.Sizing.G_sOutletFlangeDiameterMax = string.Empty;
                clsGlobalVariables.Sizing.G_sFlashingMin = string.Empty;
                clsGlobalVariables.Sizing.G_sFlashingNorm = string.Empty;
                clsGlobalVariables.Sizing.G_sFlashingMax = string.Empty;
                clsGlobalVariables.Sizing.G_sIsSelected_VelocityLimitOrPipeSize = string.Empty;
                clsGlobalVariables.Sizing.G_sTagDescription = string.Empty;
                clsGlobalVariables.Sizing.G_bIsRecalculate = false;
                clsGlobalVariables.Sizing.G_sCavitationMin = string.Empty;
                clsGlobalVariables.Sizing.G_sCavitationNorm = string.Empty;
                clsGlobalVariables.Sizing.G_sCavitationMax = string.Empty;
                clsGlobalVariables.Sizing.G_sWarningMessage = string.Empty;
                clsGlobalVariables.Sizing.G_sPipeExtension = string.Empty;
                clsGlobalVariables.Sizing.G_sReductionRatio = string.Empty;
                // The warning id list lives on the global instance, not on Sizing, but is cleared
                // as part of the same sizing reset.
                clsGlobalVariables.objclsGlobalVariables.WarningsId = string.Empty;
                //flange
                clsGlobalVariables.Sizing.G_sFlangeInletVelocityMin = string.Empty;
                clsGlobalVariables.Sizing.G_sFlangeInletVelocityNorm = string.Empty;
                clsGlobalVariables.Sizing.G_sFlangeInletVelocityMax = string.Empty;
                clsGlobalVariables.Sizing.G_sFlangeOutletVelocityMin = string.Empty;
                clsGlobalVariables.Sizing.G_sFlangeOutletVelocityNorm = string.Empty;
                clsGlobalVariables.Sizing.G_sFlangeOutletVelocityMax = string.Empty;
                clsGlobalVariables.Sizing.G_sReductionRatioMin = string.Empty;
                clsGlobalVariables.Sizing.G_sReductionRatioNorm = string.Empty;
                clsGlobalVariables.Sizing.G_sReductionRatioMax = string.Empty;
                //cv/s
                clsGlobalVariables.Sizing.G_sCvsMin = string.Empty;
                clsGlobalVariables.Sizing.G_sCvsNorm = string.Empty;
                clsGlobalVariables.Sizing.G_sCvsMax = string.Empty;                
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message + "clsCommon:InitializeSizingData");
            }
        }


        #endregion

        #region InitializePressureLoss()
        public void InitializePressureLoss()
        {
            try
            {
                // Clears every pressure loss input, result and warning to empty text.
                clsGlobalVariables.PressureLoss.sFlowrateMin = string.Empty;
                clsGlobalVariables.PressureLoss.sFlowrateNorm = string.Empty;
                clsGlobalVariables.PressureLoss.sFlowrateMax = string.Empty;
                clsGlobalVariables.PressureLoss.sDensityMin = string.Empty;
                clsGlobalVariables.PressureLoss.sDensityNorm = string.Empty;
                clsGlobalVariables.PressureLoss.sDensityMax = string.Empty;
                clsGlobalVariables.PressureLoss.sInletPressureMin = string.Empty;
                clsGlobalVariables.PressureLoss.sInletPressureNorm = string.Empty;
                clsGlobalVariables.PressureLoss.sInletPressureMax = string.Empty;
                clsGlobalVariables.PressureLoss.skinematicViscosityMin = string.Empty;
                clsGlobalVariables.PressureLoss.skinematicViscosityNorm = string.Empty;
                clsGlobalVariables.PressureLoss.skinematicViscosityMax = string.Empty;
                clsGlobalVariables.PressureLoss.sMaxPermissibleMin = string.Empty;
                clsGlobalVariables.PressureLoss.sMaxPermissibleNorm = string.Empty;
                clsGlobalVariables.PressureLoss.sMaxPermissibleMax = string.Empty;
                clsGlobalVariables.PressureLoss.sPipeSize = string.Empty;
                clsGlobalVariables.PressureLoss.sPressureLossMin = string.Empty;
                clsGlobalVariables.PressureLoss.sPressureLoseNorm = string.Empty;
                clsGlobalVariables.PressureLoss.sPressureLoseMax = string.Empty;
                clsGlobalVariables.PressureLoss.sWarningMin = string.Empty;
                clsGlobalVariables.PressureLoss.sWarningNorm = string.Empty;
                clsGlobalVariables.PressureLoss.sWarningMax = string.Empty;
                clsGlobalVariables.PressureLoss.sWarningMessage = string.Empty;
                // Also marks pressure loss as not yet performed, alongside clearing its values.
                clsGlobalVariables.objclsGlobalVariables.IsPressLossPerformed = false;
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message + "clsCommon");
            }
        }
        #endregion

        #region InitializePED()
        public void InitializePED()
        {
            try
            {
                // All PED text values are set to empty; iGroup is set to 0 and bIsPEDExist to
                // false.
                clsGlobalVariables.PED.InstancePED().sArticalNumber = string.Empty;
                clsGlobalVariables.PED.InstancePED().sDiagram = string.Empty;
                clsGlobalVariables.PED.InstancePED().sDeviceSafetyFun = string.Empty;
                clsGlobalVariables.PED.InstancePED().sGasorLiquid = string.Empty;
                clsGlobalVariables.PED.InstancePED().iGroup = 0;
                clsGlobalVariables.PED.InstancePED().sPressurePN = string.Empty;
                clsGlobalVariables.PED.InstancePED().sPressurePNUOM = string.Empty;
                clsGlobalVariables.PED.InstancePED().sTemperature = string.Empty;
                clsGlobalVariables.PED.InstancePED().sTemperatureUOM = string.Empty;
                clsGlobalVariables.PED.InstancePED().sNominalDiameter = string.Empty;
                clsGlobalVariables.PED.InstancePED().sNominalDiameterUOM = string.Empty;
                clsGlobalVariables.PED.InstancePED().sPressureChamberVolume = string.Empty;
                clsGlobalVariables.PED.InstancePED().sPEDCategory = string.Empty;
                clsGlobalVariables.PED.InstancePED().sPEDCategoryMsg = string.Empty;
                clsGlobalVariables.PED.InstancePED().sCode = string.Empty;
                clsGlobalVariables.PED.InstancePED().sPEDText = string.Empty;
                clsGlobalVariables.PED.InstancePED().bIsPEDExist = false;
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message + "clsCommon");
            }
        }
        #endregion

        #region GetCultureLanguage()
        /// <summary>
        /// This function returns the language based on the culture string
        /// </summary>
        /// <param name="sCulture"></param>
        /// <returns></returns>
        public string GetCultureLanguage(string sCulture)
        {
            string sLanguage = string.Empty;
            // Matching is exact and case-sensitive. A culture such as en-GB or en-us, or null,
            // falls through to English. Italian and Spanish are returned as Italiano and Espanol.
            switch (sCulture)
            {
                case "en-US":
                    sLanguage = "English";
                    break;
                case "de-DE":
                    sLanguage = "German";
                    break;
                case "fr-FR":
                    sLanguage = "French";
                    break;
                case "it-IT":
                    sLanguage = "Italiano";
                    break;
                case "zh-CN":
                    sLanguage = "Chinese";
                    break;
                case "tr-TR":
                    sLanguage = "Turkish";
                    break;
                case "es-ES":
                    sLanguage = "Espanol";
                    break;
                case "ru-RU":
                    sLanguage = "Russian";
                    break;
                case "nl-NL":
                    sLanguage = "Dutch";
                    break;
                case "et-EE":
                    sLanguage = "Estonian";
                    break;
                default:
                    sLanguage = "English";
                    break;
            }
            return sLanguage;
        }
        #endregion
        #region GetPrefLanguageSymbol()
        public string GetPrefLanguageSymbol()
        {
            int iLanguageCode = 0;
            string sLanguageSymbol = "";
            try
            {
                // Reads the stored language id from the preferences database. Ids 1 to 10 map to
                // the same cultures, in the same order, that GetCultureLanguage lists.
                sQuery = "SELECT LanguageID FROM UserPreferances";
                // No row gives null, which Convert.ToInt32 turns into 0 and so into en-US. A NULL
                // cell is DBNull, which throws; after the message box an empty string is returned.
                iLanguageCode = Convert.ToInt32(GetQueryValue(sQuery, clsGlobalVariables.objclsGlobalVariables.sPrefConnString));
                switch (iLanguageCode)
                {
                    case 1:
                        sLanguageSymbol = "en-US";
                        break;
                    case 2:
                        sLanguageSymbol = "de-DE";
                        break;
                    case 3:
                        sLanguageSymbol = "fr-FR";
                        break;
                    case 4:
                        sLanguageSymbol = "it-IT";
                        break;
                    case 5:
                        sLanguageSymbol = "zh-CN";
                        break;
                    case 6:
                        sLanguageSymbol = "tr-TR";
                        break;
                    case 7:
                        sLanguageSymbol = "es-ES";
                        break;
                    case 8:
                        sLanguageSymbol = "ru-RU";
                        break;
                    case 9:
                        sLanguageSymbol = "nl-NL";
                        break;
                    case 10:
                        sLanguageSymbol = "et-EE";
                        break;
                    default:
                        // Any id outside 1 to 10, including 0, falls back to en-US.
                        sLanguageSymbol = "en-US";
                        break;
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "clsCommon");
            }
            return sLanguageSymbol;
        }
        #endregion

        #region LockProject()
        public void LockProject(string sProjectConnection)
        {
            try
            {
                // Holding this shared project connection open is what this class treats as locking
                // the project; UnlockProject closes it. The connection string is always taken from
                // sProjectConnString.
                if (clsGlobalVariables.objclsGlobalVariables.objOleDbConnProject == null)
                {
                    clsGlobalVariables.objclsGlobalVariables.objOleDbConnProject = new OleDbConnection(clsGlobalVariables.objclsGlobalVariables.sProjectConnString);
                }
                // Works as a toggle. A Closed connection is pointed at the current project string
                // and opened; a connection in any other state is closed.
                if (clsGlobalVariables.objclsGlobalVariables.objOleDbConnProject.State == System.Data.ConnectionState.Closed)
                {
                    // Reassigned on every open, so a project file chosen after the connection was
                    // created is used. Assignment is only allowed while the connection is closed.
                    clsGlobalVariables.objclsGlobalVariables.objOleDbConnProject.ConnectionString = clsGlobalVariables.objclsGlobalVariables.sProjectConnString;
                    clsGlobalVariables.objclsGlobalVariables.objOleDbConnProject.Open();
                }
                else
                {
                    clsGlobalVariables.objclsGlobalVariables.objOleDbConnProject.Close();
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "clsCommon :OpenConnection");
            }
        }
        #endregion

        #region UnlockProject()
        public void UnlockProject(string sProjectConnection)
        {
            try
            {
                if (clsGlobalVariables.objclsGlobalVariables.objOleDbConnProject == null)
                {
                    clsGlobalVariables.objclsGlobalVariables.objOleDbConnProject = new OleDbConnection(clsGlobalVariables.objclsGlobalVariables.sProjectConnString);
                }

                // Closes only an open project connection. Unlike LockProject it never opens
                // anything, so repeated calls leave the connection closed.
                if (clsGlobalVariables.objclsGlobalVariables.objOleDbConnProject.State == System.Data.ConnectionState.Open)
                {
                    clsGlobalVariables.objclsGlobalVariables.objOleDbConnProject.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "clsCommon :OpenConnection");
            }
        }
        #endregion

        #region isDBaseConnected()

        /// <summary>
        /// Probes the SQL Server connection string sSqlDBConnStr. Returns true only when Open
        /// succeeds. Any exception, including an empty or malformed string, gives false without a
        /// message.
        /// </summary>
        public static bool isDBaseConnected()
        {


            bool _isConnected = false;
            System.Data.SqlClient.SqlConnection conLocal = new System.Data.SqlClient.SqlConnection(); ;
            System.Data.SqlClient.SqlCommand DBCom = new System.Data.SqlClient.SqlCommand();
            try
            {
                conLocal.ConnectionString = clsGlobalVariables.objclsGlobalVariables.sSqlDBConnStr;
                conLocal.Open();
                _isConnected = true;
                conLocal.Close();

            }
            catch
            {
                _isConnected = false;
            }
            finally
            {
                // The connection is disposed whether the open worked or not.
                conLocal.Dispose();
            }

            return _isConnected;

        }
        #endregion

        #region GetVersion()

        public string GetVersion(string sDependency, string sConn)
        {
            // Before reading, copies the control file from the Database subfolder of sDBPath up to
            // sDBPath itself, but only when the upper copy is missing and the lower one exists.
            if (File.Exists(clsGlobalVariables.objclsGlobalVariables.sDBPath + "\\BrateMexApp.cntrl") == false)
            {
                if (File.Exists(clsGlobalVariables.objclsGlobalVariables.sDBPath + "\\Database\\BrateMexApp.cntrl") == true)
                {
                    // The copy is named with .Cntrl. Windows file names are case-insensitive, so
                    // the existence check above finds it next time. This runs outside the try
                    // block, so an IO error reaches the caller.
                    File.Copy(clsGlobalVariables.objclsGlobalVariables.sDBPath + "\\Database\\BrateMexApp.cntrl", clsGlobalVariables.objclsGlobalVariables.sDBPath + "\\BrateMexApp.Cntrl");
                }
            }


            string sRetVersion = string.Empty;
            try
            {

                // ORDER BY CheckID DESC combined with ExecuteScalar yields the requested column
                // from the row with the highest CheckID. The column name is spliced into the SQL.
                sql = "SELECT " + sDependency + " FROM CompatibilityCheck ORDER BY CheckID DESC";
                sRetVersion = this.GetQueryValue(sql, sConn).ToString();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "clsCommon :GetVersion");
            }
            return sRetVersion;
        }

        #endregion

        #region Version()

        public string GetSQLVersion(string sTableName, string sConn)
        {
            string sRetVersion = string.Empty;


            try
            {


                // The subquery finds the largest VersionID, so the version of the newest row is
                // returned. The table name is inserted into the SQL text twice.
                sql = "SELECT Version FROM " + sTableName + " WHERE VersionID=(SELECT MAX(VersionID) FROM " + sTableName + ")";
                // Runs through GetSqlDBQueryValue on its own SQL Server connection, sharing
                // nothing with the OleDb fields. A null result makes ToString throw; the catch
                // reports it and an empty string is returned.
                sRetVersion = this.GetSqlDBQueryValue(sql, sConn).ToString();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "clsCommon :GetVersion");
            }
            return sRetVersion;
        }
        #endregion

        public string GetSeverDBVersion(string sProcedure, string strCurrVersion)
        {
            string Result = "";
            string strRetUrl = "";

            try
            {
                string strQuery = string.Empty;
                System.Data.SqlClient.SqlConnection objMySqlCon = null;
                System.Data.SqlClient.SqlCommand objmyCmd = null;
                System.Data.SqlClient.SqlDataReader objmyReader = null;
                string strConnectionString = clsGlobalVariables.objclsGlobalVariables.sSqlDBConnStr;
                try
                {
                    objMySqlCon = new System.Data.SqlClient.SqlConnection(strConnectionString);
                }
                catch
                {
                    // A malformed connection string makes the SqlConnection constructor throw; the
                    // method then returns an empty string with no message.
                    return Result;
                }

                try
                {
                    objmyCmd = new System.Data.SqlClient.SqlCommand(sProcedure);

                    objmyCmd.Connection = objMySqlCon;
                    objmyCmd.CommandType = CommandType.StoredProcedure;
                    objmyCmd.Parameters.AddWithValue("@CurrentVer", strCurrVersion);
                    objMySqlCon.Open();
                    // CloseConnection makes the connection close once the reader is closed.
                    objmyReader = objmyCmd.ExecuteReader(CommandBehavior.CloseConnection);
                    if (objmyReader.HasRows)
                    {
                        // Only the first row is read; the break leaves the loop right after it.
                        while (objmyReader.Read())
                        {
                            strRetUrl = objmyReader[0].ToString();
                            break;

                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message + "clsCommon");
                    // Returns the empty result after the message. The finally block below still
                    // runs first.
                    return strRetUrl;
                }
                finally
                {
                    // Close and Dispose here release the connection even when reading failed part
                    // way. Closing a connection that is already closed does nothing.
                    objMySqlCon.Close();
                    if (objmyReader != null)
                        objmyReader.Dispose();
                    objMySqlCon.Dispose();
                }
                return strRetUrl;

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            return strRetUrl;
        }
        #region -GetSQLversion

        /// <summary>
        /// Runs a scalar query on SQL Server using a connection and command created per call, so it
        /// shares no state with the OleDb fields. Returns null after a failure or when there are no
        /// rows, and DBNull for a NULL cell.
        /// </summary>
        public object GetSqlDBQueryValue(string sSql, string sConString)

        {
            System.Data.SqlClient.SqlConnection conLocal = new System.Data.SqlClient.SqlConnection();
            System.Data.SqlClient.SqlCommand cmdLocal = new System.Data.SqlClient.SqlCommand();
            object objRetVal = null;
            try
            {
                conLocal.ConnectionString = sConString;
                conLocal.Open();
                cmdLocal.Connection = conLocal;
                cmdLocal.CommandType = CommandType.Text;
                cmdLocal.CommandText = sSql;
                objRetVal = cmdLocal.ExecuteScalar();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "clsCommon");
            }
            finally
            {
                // The local connection and command are released on every path, so nothing stays
                // open after the call.
                conLocal.Close();
                conLocal.Dispose();

                cmdLocal.Dispose();
            }

            return objRetVal;
        }
        #endregion

        #region FillDataTable(sql, conString,oleTrans)
        /// <summary>
        /// Returns dataTable in response to the executed sqldataadapter using given sql query and 
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="conString"></param>
        /// <returns></returns>
        public DataTable FillDataTable(string sql, ref OleDbConnection objOledbCon, ref OleDbTransaction oleTrans)
        {
            try
            {
                // Opens the caller's connection if it is closed and leaves it open afterwards. The
                // caller owns the connection and the transaction, which this method never
                // reassigns.
                if (objOledbCon.State.Equals(ConnectionState.Closed))
                    objOledbCon.Open();

                DisposeFillDataTable();
                dt = new DataTable();

                // Reuses the shared command field and binds it to the caller's transaction, so the
                // read sees that transaction's own changes.
                cmd.Connection = objOledbCon;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = sql;
                cmd.Transaction = oleTrans;
                da = new OleDbDataAdapter();
                da.SelectCommand = cmd;
                da.Fill(dt);
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, clsGlobalVariables.objclsGlobalVariables.G_sErrorTitle);
            }
            finally
            {
                cmd.Dispose();
                // Only the command and adapter are released here; the connection remains open for
                // the caller's transaction.
                da.Dispose();
            }
            // Returns a copy so later fills that dispose dt leave this result intact.
            return dt.Copy();
        }

        /// <summary>
        ///Returns the project version
        /// </summary>
        /// <param name="sColumnName"></param>
        /// <param name="sConn"></param>
        /// <returns></returns>
        public string GetProjectVersionS(string sColumnName, string sConn)
        {
            // Reads the project version from the first LineIndex row's Version column when that
            // column exists and the table has rows. Otherwise it falls back to VersionNo in the
            // Version table. The result is empty if neither gives a value.
            string sRetVal = string.Empty;
            try
            {
                // SELECT * loads every line row, and Columns.Contains decides whether this project
                // database has a Version column at all.
                sql = "SELECT * FROM LineIndex";
                // If LineIndex is missing, FillDataTable shows the error and returns an empty
                // table, so the fallback below is used.
                DataTable dtPrjVer = FillDataTable(sql, sConn);
                if (dtPrjVer.Columns.Contains("Version") && dtPrjVer.Rows.Count>0)
                {
                    sRetVal = dtPrjVer.Rows[0]["Version"].ToString();
                }
                else
                {
                    // Used when LineIndex has no Version column or has no rows. Only the first
                    // Version row is read.
                    sql = "SELECT VersionNo FROM Version";
                    dtPrjVer = FillDataTable(sql, sConn);
                    if (dtPrjVer.Columns.Contains("VersionNo") && dtPrjVer.Rows.Count > 0)
                    {
                        sRetVal = dtPrjVer.Rows[0]["VersionNo"].ToString();
                    }
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message + "clsCommon :GetProjectVersionS");
            }
            return sRetVal;
        }
        #endregion

        /// <summary>
        /// Static text shared by every instance of the class, starting empty.
        /// </summary>
        public static string svalue = "";
    }//End of class clsCommon
}
