/*
 * Builds the list of a project's line items that the report form offers for selection. It reads
 * the latest revision of each line for the current project, then looks up a tag description in the
 * Sizing table for each line. It appends that tag to the line's description in a new table, which
 * is bound to dataGrid1. When the list is empty, it hides the selection and print-option controls,
 * and shows lblQuickSizing only if no project name is set. Unchecking chkWithRevisions clears
 * chkSelectAll and reruns the same load while bInInitializeComponent on the sizing selection form
 * is true.
 */
using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Data.SqlClient;
using System.Windows.Controls.DataVisualization.Charting;
using System.Windows.Media.Effects;
using Microsoft.Reporting.WinForms; 
using QuaroDor;
using SGlobal;


namespace Bratemex
{
    /// <summary>
    /// Interaction logic for frmReport.xaml
    /// </summary>
    public partial class frmReport : Window
    {
		#region To auto generate REPORTS with unlimited number of Line ID & Tags
		/// <summary>
        /// shows the project Line Item from access table.
        /// </summary> 
        private void ShowProjectLineItem()
        {
            clsObjectClass.clsCommon_Instance();     
            dt.Clear();
            sProjectConnString = clsGlobalVariables.objclsGlobalVariables.sProjectConnString;
            try
            {
                dataGrid1.ItemsSource = dt.DefaultView;
                // Single quotes are doubled so the name can sit inside the SQL string literal, and
                // a null name becomes empty.
                string sProjectName = (clsGlobalVariables.objclsGlobalVariables.G_sProjectName ?? string.Empty).Replace("'", "''");
                // The correlated subquery keeps a row only when its RevisionID equals the highest
                // RevisionID for the same LineID in this project, so each line appears once. The
                // constant false gives every row an unchecked Selection value.
                sQueryString = " Select  false as Selection, RevisionID, LineID,LineItemDesc  From    LineIndex " +
                                " Where  ProjectName ='" + sProjectName +"' And     LineIndex.RevisionID = " +
                                " (  Select  Max(e.RevisionID)  From    LineIndex e  Where  e.LineID = LineIndex.LineID " +
                                "  AND     ProjectName ='" + sProjectName + "')    Order By LineID";
                // With no connection string, or with quick sizing loaded, dt keeps the rows
                // cleared above, so the loop below runs zero times and the empty-list branch
                // follows.
                if ((sProjectConnString != null) && (clsGlobalVariables.objclsGlobalVariables.bQuickSizing == false))
                {
                    dt = clsObjectClass.objCommon.FillDataTable(sQueryString, sProjectConnString);
                }
                string sQuery1 = "";
                DataTable dtShowLineWithTags = new DataTable();
                dtShowLineWithTags.Columns.Add("Selection", typeof(bool));
                dtShowLineWithTags.Columns.Add("LineID", typeof(Int32));
                dtShowLineWithTags.Columns.Add("LineItemDesc", typeof(string));
                dtShowLineWithTags.Columns.Add("LineRevisionID", typeof(string));
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    int iRevisionID = 0;
                    // Counts the Sizing rows for this line whose RevisionID is not zero. That
                    // count is then used as the RevisionID in the next query; for example, a count
                    // of 2 reads the tag where RevisionID = 2.
                    string sQueryLineID = "SELECT COUNT(*) FROM Sizing where LineID = " + Convert.ToInt32(dt.Rows[i]["LineID"].ToString()) + " AND RevisionID <> 0 ";
                    iRevisionID = Convert.ToInt32(clsObjectClass.objCommon.GetQueryValue(sQueryLineID, clsGlobalVariables.objclsGlobalVariables.sProjectConnString).ToString());

                    sQueryLineID = "SELECT TagDescription FROM Sizing where LineID = " + Convert.ToInt32(dt.Rows[i]["LineID"].ToString()) + " AND RevisionID = " + iRevisionID + "";
                    sQuery1 = clsObjectClass.objCommon.GetQueryValue(sQueryLineID, clsGlobalVariables.objclsGlobalVariables.sProjectConnString).ToString();

                    // The row is appended before it is filled, so Rows[i] refers to it, because
                    // one row is added for each source row in order.
                    DataRow dr = dtShowLineWithTags.NewRow();
                    dtShowLineWithTags.Rows.Add(dr);
                    dtShowLineWithTags.Rows[i]["Selection"] = dt.Rows[i]["Selection"];
                    dtShowLineWithTags.Rows[i]["LineID"] = dt.Rows[i]["LineID"];
                    // Joins the description and the tag with " - ", e.g. "Line A - T1".
                    dtShowLineWithTags.Rows[i]["LineItemDesc"] = dt.Rows[i]["LineItemDesc"] + " - " + sQuery1;
                    // Copies the RevisionID into LineRevisionID, which is typed as a string in
                    // this table.
                    dtShowLineWithTags.Rows[i]["LineRevisionID"] = dt.Rows[i]["RevisionID"];
                    dtShowLineWithTags.AcceptChanges();
                  
                }
                // Replaces dt so that later code reads the new columns rather than the query
                // result.
                dt = dtShowLineWithTags;
                dataGrid1.ItemsSource = dt.DefaultView;
                if (dt.Rows.Count < 1)
                {
                    chkSelectAll.Visibility = chkWithRevisions.Visibility = System.Windows.Visibility.Hidden;
                    //just to check which sizing is loaded...don't display this LineItem list if Quick sizing is loaded
                    if (clsGlobalVariables.objclsGlobalVariables.G_sProjectName != string.Empty)
                    {
                    lblQuickSizing.Visibility = System.Windows.Visibility.Hidden;
                    }
                    else
                    {
                     lblQuickSizing.Visibility = System.Windows.Visibility.Visible;
                    }
                    lblPrintOption.Visibility = System.Windows.Visibility.Hidden;
                    rdbMerge.Visibility = System.Windows.Visibility.Hidden;
                    rdbSeparatePdfFiles.Visibility = System.Windows.Visibility.Hidden;
                }
                else
                {
                    lblQuickSizing.Visibility = System.Windows.Visibility.Hidden;
                }
            }
            catch (Exception ex)
            {
                // Any failure inside the try block shows the full exception text. The grid keeps
                // whatever was bound last.
                frmMessageBox.ShowMsg(ex.ToString(), "Report Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }

        /// <summary>
        /// Reloads the line item list showing only the latest revision of each line.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkWithRevisions_Unchecked(object sender, RoutedEventArgs e)
        {
            // The flag stays raised while the list reloads and is lowered afterwards.
            clsObjectClass.objfrmSizingSelection.bInInitializeComponent = true;
            // The rebuilt rows all start with Selection false, so Select All is cleared to match
            // them.
            this.chkSelectAll.IsChecked = false;
            ShowProjectLineItem();
            clsObjectClass.objfrmSizingSelection.bInInitializeComponent = false;
        }
        #endregion
    }
}
