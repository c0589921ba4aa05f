/*
 * Runs an upgrade while the window is being built, then records the given version string in the
 * project database. The constructor hides the completion label and check marks, calls
 * UpdateVersion, shows them again, and writes the version to both the LineIndex and Version
 * tables. An exception at any step is shown in an error message box instead of being thrown.
 */
using System;
using System.Windows;

namespace Bratemex
{    
    public partial class frmUpdateVersion
    {
        public frmUpdateVersion(string sVersion)
        {
            try
            {
                InitializeComponent();
                // These become visible only if UpdateVersion returns without throwing.
                lblUpdateComplete.Visibility = Visibility.Hidden;
                check1.Visibility = Visibility.Hidden;
                check2.Visibility = Visibility.Hidden;
                //  update controller version here
                clsObjectClass.clsUpgrade_Instance();
                clsObjectClass.objclsUpgrade.UpdateVersion();

                lblUpdateComplete.Visibility = Visibility.Visible;
                check1.Visibility = Visibility.Visible;
                check2.Visibility = Visibility.Visible;

                //  final touch to this version update round is to change version id in db
                var sSafeVersion = (sVersion ?? string.Empty).Replace("'", "''");
                // Single quotes were doubled so the value fits inside the quoted literal, e.g. 2'1
                // becomes 2''1; with no WHERE, every LineIndex row is set.
                var sQuery = "UPDATE [LineIndex] SET " +
                             "[Version] = '" + sSafeVersion + "'";
                clsObjectClass.objCommon.ExecuteQuery(sQuery, SGlobal.clsGlobalVariables.objclsGlobalVariables.sProjectConnString);

                sQuery = "SELECT * FROM [Version]";
                var dt = clsObjectClass.objCommon.FillDataTable(sQuery, SGlobal.clsGlobalVariables.objclsGlobalVariables.sProjectConnString);
                // A Version table with any rows gets all of them updated; an empty table gets one
                // row inserted.
                sQuery = dt.Rows.Count > 0 ? "UPDATE [Version] SET [VersionNo] = '" + sSafeVersion + "'" : "INSERT INTO [Version] VALUES('" + sSafeVersion + "')";
                clsObjectClass.objCommon.ExecuteQuery(sQuery, SGlobal.clsGlobalVariables.objclsGlobalVariables.sProjectConnString);
            }
            catch (Exception ex)
            {
                // Steps after the failing one do not run.
                frmMessageBox.ShowMsg("Error:frmUpdateVersion()" + ex, "ValvePilot", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }

        private void btnFinishUpdate_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
