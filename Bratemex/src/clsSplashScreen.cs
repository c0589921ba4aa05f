/*
 * Keeps a local CompatibilityCheck table in step with a server copy, and reports whether the
 * running app, product database and variant generator versions appear together in it.
 * CompairCompatibilityData is the entry point: it stops quietly unless the machine is online and
 * the server database answers, then calls UpdateLocalCompatibility, which pulls the server rows
 * through the shared web service proxy and rewrites the local table. ChkAllVersionCompatible reads
 * only the local table, so its answer reflects whatever the last refresh left there.
 */
using System;
using System.Data;
using System.Windows;
using System.Security.Principal;
using System.Threading;
using System.Windows.Threading;
using System.Windows.Automation.Peers;
using System.Windows.Interop;

namespace Bratemex
{ 
    class clsSplashScreen
    { 
        /// <summary>
        /// Scratch text for the SQL each method builds; every method assigns it before use, so its
        /// value between calls means nothing.
        /// </summary>
        private string  sQuery       = "";


        /// <summary>
        /// frmUpdate and UpdateLocalCompatibility reach the web service through
        /// clsObjectClass.objclsSplashScreen.objWebService, so that shared instance's proxy and
        /// timeout serve them all.
        /// </summary>
        public ValvePilotServiceNew.NordatorService objWebService = new ValvePilotServiceNew.NordatorService();

        public clsSplashScreen()
        {
            objWebService.Timeout = 8000;
        }

        public void CompairCompatibilityData()
        {
            try
            {
                // Both checks return before any query runs, so when offline or with the server
                // database unreachable the local table is left as it was.
                if (!clsDownLoadVF.IsConnectedToInternet())
                    return;

                if (!objWebService.isDBaseConnected(SGlobal.clsGlobalVariables.objclsGlobalVariables.sSqlDBConnStr))
                    return;
                sQuery = "SELECT count(*) FROM CompatibilityCheck";
                Convert.ToInt32(clsObjectClass.objCommon.GetQueryValue(sQuery, SGlobal.clsGlobalVariables.objclsGlobalVariables.sAppCntrlConStr));
                Convert.ToInt32(clsObjectClass.objclsSplashScreen.objWebService.GetSqlDBQueryValue(sQuery,SGlobal.clsGlobalVariables.objclsGlobalVariables.sSqlDBConnStr) );
                // Its true or false result is not looked at; failures inside it show only through
                // its own message box.
                UpdateLocalCompatibility();
            }
            catch (Exception)
            {
                
            }
        }

        /// <summary>
        /// Replaces every local row with the server rows. Returns false, with the table untouched,
        /// when the server reports an error or no rows; also false if the delete or any insert
        /// fails, leaving the table partly filled.
        /// </summary>
        public bool UpdateLocalCompatibility()
        {
            bool success = true;
            DataTable dtblCompatibility = new DataTable();
            string sErrorMsg = string.Empty;
            try
            {
                dtblCompatibility = clsObjectClass.objclsSplashScreen.objWebService.GetCompatibilityData(ref sErrorMsg, SGlobal.clsGlobalVariables.objclsGlobalVariables.sSqlDBConnStr);
                // An error text from the server counts as failure even if rows came back.
                if (!string.IsNullOrEmpty(sErrorMsg) || dtblCompatibility == null || dtblCompatibility.Rows.Count == 0)
                    return false;
                sQuery = "";
                sQuery = "DELETE FROM CompatibilityCheck";
                // ExecuteQuery returning -1 is read as failure; any other value, including 0 rows
                // deleted from an empty table, lets the inserts go ahead.
                if (clsObjectClass.objCommon.ExecuteQuery(sQuery, SGlobal.clsGlobalVariables.objclsGlobalVariables.sAppCntrlConStr) != -1)
                { 
                    foreach (DataRow dr in dtblCompatibility.Rows)
                    {
                        // CheckID goes in unquoted as an integer, so a non-numeric value throws
                        // and ends in the catch; the text columns have single quotes doubled, so
                        // 1.0'b is written as '1.0''b'.
                        sQuery = "INSERT INTO [CompatibilityCheck] ([CheckID],[AppVersion],[AppDBVersion],[ValveFinderDBVersion],[CreatedDate]) VALUES (" + Convert.ToInt32(dr["CheckID"].ToString()) + " , '" + dr["AppVersion"].ToString().Replace("'", "''") + "' , '" + dr["AppDBVersion"].ToString().Replace("'", "''") + "' , '" + dr["ValveFinderDBVersion"].ToString().Replace("'", "''") + "' , '" + dr["CreatedDate"].ToString().Replace("'", "''") + "')";
                        if (clsObjectClass.objCommon.ExecuteQuery(sQuery, SGlobal.clsGlobalVariables.objclsGlobalVariables.sAppCntrlConStr) == -1)
                        {
                            success = false;
                            break;
                        }
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Shows the full exception text, stack trace included, and the method then reports
                // false.
                frmMessageBox.ShowMsg(ex.ToString(), "clsSplashScreen Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
                success = false;
            }
            return success;
        }
        
        public bool ChkAllVersionCompatible()
        {
            DataTable dtbl = new DataTable();
            try
            {
                // A match needs all three stored strings to equal the current values exactly; with
                // app 2.0, DB 5 and generator 7, a row holding 2.0, 5 and 8 does not count.
                sQuery = "SELECT * FROM CompatibilityCheck WHERE  AppVersion = '" + Convert.ToString(SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sAppVersion).Replace("'", "''") +
                         "' AND AppDBVersion = '" + Convert.ToString(SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sProductDBVersion).Replace("'", "''") + "' AND ValveFinderDBVersion = '" + Convert.ToString(SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sValveFinderDBversion).Replace("'", "''") + "'"; 
                dtbl = clsObjectClass.objCommon.FillDataTable(sQuery, SGlobal.clsGlobalVariables.objclsGlobalVariables.sAppCntrlConStr);
                if (dtbl != null && dtbl.Rows.Count > 0)
                {
                    return true; 
                }

            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "clsSplashScreen Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
            finally
            {
                // Also runs on the true return, so the table is disposed on every path.
                if (dtbl != null)
                    dtbl.Dispose();
            }
            return false;
        }
        
    }
}
