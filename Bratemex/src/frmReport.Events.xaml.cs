/*
 * Event handlers for a report window that lists a project's line items in a grid with a leading
 * Selection checkbox column and turns the checked items into PDF spec sheets. btnSavePDF_Click
 * loads the sizing data, collects the checked rows' line, revision, project mode and description
 * into shared lists, and counts the expected sheets. It then chooses an output location: a save
 * dialog, the hidden TEMP_DIR1 folder for report-form and quick-sizing calls, or TEMP_DIR for
 * show-report. It calls GenerateSpecSheet per item and either merges the sheets staged in TEMP_DIR
 * into one PDF that is opened and optionally printed, or leaves separate files in a folder. The
 * grid and header checkbox handlers keep "select all" in step with the rows, using the
 * bIsCheckedAll and bIsUncheckedAll flags so that setting the header from code does not rewrite
 * every row. ShowProjectLineItemWithRev rebuilds the grid with one row per sizing revision.
 */
#region NameSpaces
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Controls;
using System.Data;
using Microsoft.Win32;
using System.IO;
using Microsoft.Reporting.WinForms;
using SPLPDFMerger;
using SApp = System.Windows.Application;
using SGlobal;
using System.Windows.Threading;
using System.Windows.Controls.Primitives;
using System.Diagnostics;
using Ionic.Zip;
#endregion

namespace Bratemex
{
    /// <summary>
    /// Interaction logic for frmReport.xaml
    /// </summary>
    public partial class frmReport : System.Windows.Window
    {
        #region Events

        /// <summary>
        /// Button click event to print grid data
        /// </summary>
        public void btnSavePDF_Click(object sender, RoutedEventArgs e)
        {
            // In quick sizing mode the method behaves as if called from the report form: the save
            // dialog is skipped and output goes to the hidden TEMP_DIR1 folder. The finally block
            // resets the flag.
            if (clsGlobalVariables.objclsGlobalVariables.bQuickSizing)
            {
                bIsCallFromReportForm = true;
            }
            try
            {
                bool bIsPartOfSheetPrint = false;
                // Holds the per-sheet files found in TEMP_DIR when merging; the finally block
                // clears it.
                string[] DelFiles = null;


                // The shared sizing selection form must exist because its line item combo box is
                // read below when nothing is selected.
                if (clsObjectClass.objfrmSizingSelection == null)
                    clsObjectClass.frmSizingSelection_Instance();


                // Version data and user preferences are loaded on every path; the preference row
                // later decides whether the print dialog is offered.
                dtVersion = GetVersionData();
                dtUserPreferances = GetData("UserPreferances", 0);

                // By operator precedence this is (not quick sizing AND not called from the report
                // form) OR show-report. These are the cases that reload per-row data and read the
                // grid selection.
                if (clsGlobalVariables.objclsGlobalVariables.bQuickSizing == false && !bIsCallFromReportForm || IsShowReport is true)
                {
                    try
                    {
                        // With revisions shown, Sizing and ValveFinder are loaded with mode 3,
                        // otherwise with mode 1. The loop below reads dtSizing.Rows[j] by grid row
                        // index, so this table is expected to follow the grid's row order.
                        if (chkWithRevisions.IsChecked == true)
                        {
                            dtSizing = GetData("Sizing", 3);
                        }
                        else
                        {
                            dtSizing = GetData("Sizing", 1);
                        }

                        dtPED = GetData("PED", 2);

                        if (chkWithRevisions.IsChecked == true)
                        {
                            dtValveFinder = GetData("ValveFinder", 3);
                        }
                        else
                        {
                            dtValveFinder = GetData("ValveFinder", 1);
                        }
                        dtUserPreferances = GetData("UserPreferances", 0);
                    }
                    catch (Exception eE)
                    {
                        // A load failure is reported but does not stop the method.
                        frmMessageBox.ShowMsg(eE.ToString(), "Report Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
                    }

                    // These lists are shared fields that drive GenerateSpecSheet later. Clearing
                    // them keeps a previous run's selection from carrying over.
                    iListLineId.Clear();
                    iRevisionId.Clear();
                    iListProjectMode.Clear();
                    sLineItemDesc.Clear();

                    for (int j = 0; j < dataGrid1.Items.Count; j++)
                    {
                        // Column 0 of each grid row is the Selection flag. For example, if rows 0
                        // and 2 are checked, each list ends up with two entries taken from
                        // dtSizing rows 0 and 2, and the descriptions come from dt rows 0 and 2.
                        bIsPartOfSheetPrint = Convert.ToBoolean((dataGrid1.Items[j] as DataRowView).Row.ItemArray[0]);

                        if (bIsPartOfSheetPrint)
                        {
                            iListLineId.Add(Convert.ToInt32(dtSizing.Rows[j]["LineId"]));
                            iRevisionId.Add(Convert.ToInt32(dtSizing.Rows[j]["RevisionId"]));
                            iListProjectMode.Add(Convert.ToInt32(dtSizing.Rows[j]["ProjectMode"]));
                            sLineItemDesc.Add(Convert.ToString(dt.Rows[j]["LineItemDesc"]));
                        }
                    }


                    // If nothing is checked in a named, non-quick-sizing project, the method
                    // returns without generating anything. The warning appears only when the
                    // sizing form's line item combo box is visible.
                    if (iListLineId.Count < 1 && Convert.ToString(clsGlobalVariables.objclsGlobalVariables.G_sProjectName).Length > 0 && clsGlobalVariables.objclsGlobalVariables.bQuickSizing == false)
                    {
                        if (clsObjectClass.objfrmSizingSelection == null)
                            clsObjectClass.frmSizingSelection_Instance();

                        if (clsObjectClass.objfrmSizingSelection.cboLineItemList.Visibility is System.Windows.Visibility.Visible)
                        {
                            frmMessageBox.ShowMsg(string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resSelOneLiIt, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol), "Report", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Info);
                        }
                        return;
                    }
                }


                // The expected sheet count, rebuilt on each click. It is only used to size the
                // progress step.
                iTotalSheet = 0;

                // Quick sizing or unsaved changes: the count comes from the in-memory SafetyValve
                // flags. One base sheet is counted plus one each for PED and SRV, so both flags
                // give 3, either flag gives 2, and neither gives 1.
                if (clsGlobalVariables.objclsGlobalVariables.bQuickSizing || clsGlobalVariables.objclsGlobalVariables.G_bIsDataChanged)
                {
                    if (clsGlobalVariables.SafetyValve.IsPEDCalculated)
                    {
                        if (clsGlobalVariables.SafetyValve.IsSRVCalculated)
                        {
                            iTotalSheet = 3;
                        }
                        else
                        {
                            iTotalSheet = 2;
                        }
                    }
                    else if (clsGlobalVariables.SafetyValve.IsSRVCalculated)
                    {
                        iTotalSheet = 2;
                    }
                    else
                    {
                        iTotalSheet = 1;
                    }
                }
                else if (bIsCallFromReportForm)
                {
                    // Report-form call: the flags for the current global line and revision are
                    // read from the project database. Without a connection string the table stays
                    // empty and the count stays 0, which is raised to 1 below.
                    DataTable dtSizing = new DataTable();
                    if (clsGlobalVariables.objclsGlobalVariables.sProjectConnString != null)
                    {
                        string sQuery = "";
                        sQuery = "SELECT IsSRVCalculated,IsPEDCalculated,FluidId FROM Sizing WHERE LineID=" + clsGlobalVariables.objclsGlobalVariables.G_iLineID + " AND RevisionID=" + clsGlobalVariables.objclsGlobalVariables.G_iRevisionID;
                        dtSizing = clsObjectClass.objCommon.FillDataTable(sQuery, clsGlobalVariables.objclsGlobalVariables.sProjectConnString);
                    }

                    if (dtSizing.Rows.Count > 0)
                    {
                        // One base sheet, plus one for each flag whose text equals "true"
                        // regardless of case.
                        iTotalSheet = iTotalSheet + 1;
                        if (dtSizing.Rows[0]["IsSRVCalculated"].ToString().ToLower() == "true")
                        {
                            iTotalSheet = iTotalSheet + 1;
                        }
                        if (dtSizing.Rows[0]["IsPEDCalculated"].ToString().ToLower() == "true")
                        {
                            iTotalSheet = iTotalSheet + 1;
                        }
                    }
                }
                else //For show report
                {
                    // Show-report path: each selected line/revision adds a base sheet, one more if
                    // PED is calculated, and one more if SRV is calculated and FluidId is not 31.
                    // dr[0] is read directly, so each pair is expected to match a dtSizing row.
                    DataRow[] dr;
                    for (int j = 0; j < iListLineId.Count; j++)
                    {
                        dr = dtSizing.Select("LineId = " + iListLineId[j] + "AND RevisionID = " + iRevisionId[j]);
                        if (Convert.ToBoolean(dr[0]["IsPEDCalculated"]))
                        {
                            iTotalSheet = iTotalSheet + 1;
                        }

                        dr = dtSizing.Select("LineId = " + iListLineId[j] + "AND RevisionID = " + iRevisionId[j]);
                        if (Convert.ToBoolean(dr[0]["IsSRVCalculated"]))
                        {
                            string fld = dr[0]["FluidId"].ToString();
                            int FldId;
                            FldId = 31;
                            if (fld != FldId.ToString())
                            {
                                iTotalSheet = iTotalSheet + 1;
                            }
                        }
                        iTotalSheet = iTotalSheet + 1;


                    }
                }



                iSheet = 0;

                // Zero sheets is raised to 1 so that dividing 100 by the count below never divides
                // by zero.
                if (iTotalSheet == 0)
                {
                    iTotalSheet = 1;
                }


                // Save path: the long time string with colons replaced by underscores gives a
                // filename-safe suffix, such as 14_05_09.
                if (IsShowReport is false)
                {
                    sTimeStamp = System.DateTime.Now.ToLongTimeString().Replace(":", "_");

                    SaveFileDialog dlg = new SaveFileDialog();
                    dlg.DefaultExt = ".pdf";
                    dlg.Filter = clsGlobalVariables.G_sAppTitle + "(.pdf) |*.pdf";
                    dlg.Title = "ValvePilot Save";


                    if (clsGlobalVariables.objclsGlobalVariables.G_sProjectName != null && clsGlobalVariables.objclsGlobalVariables.G_sProjectName != "")
                    {
                        // The default name is the project name, or QuickSizing when there is none,
                        // plus the timestamp. FileInfo.Name drops any directory part, and ".ssp"
                        // is removed from the suggested name.
                        fileInfo = new FileInfo(clsGlobalVariables.objclsGlobalVariables.G_sProjectName + "_" + sTimeStamp);
                    }
                    else
                    {
                        fileInfo = new FileInfo("QuickSizing_" + sTimeStamp);
                    }
                    dlg.FileName = fileInfo.Name.Replace(".ssp", "");

                    // For separate files the name has no extension because it later becomes a
                    // folder name. A merged output gets ".pdf".
                    if (rdbSeparatePdfFiles.IsChecked == true)
                    {
                        dlg.FileName = dlg.FileName;
                    }
                    else
                    {
                        dlg.FileName = dlg.FileName + ".pdf";
                    }

                    // The dialog is shown only when the method is not called from the report form;
                    // report-form calls write to TEMP_DIR1 instead.
                    bool? bIsTrue = false;

                    if (bIsCallFromReportForm == false)
                    {
                        bIsTrue = dlg.ShowDialog();
                        // The timestamp is taken again after the dialog closes, so the
                        // separate-files folder suffix reflects the moment the user confirmed.
                        sTimeStamp = System.DateTime.Now.ToLongTimeString().Replace(":", "_");
                        if (bIsTrue == true)
                        {
                            try
                            {
                                fileInfo = new FileInfo(dlg.FileName);

                                // For separate files "_" plus the timestamp is appended to the
                                // chosen name. Every ".pdf" is removed before a single one is
                                // appended, so both "a.pdf" and "a" become "a.pdf".
                                if (rdbSeparatePdfFiles.IsChecked == true)
                                {
                                    fileInfo = new FileInfo(dlg.FileName + "_" + sTimeStamp);
                                }

                                SelectedFileName = fileInfo.Name.ToString().Replace(".pdf", "") + ".pdf";
                                SelectedFilePath = fileInfo.Directory.ToString();
                            }
                            catch (IOException eE)
                            {
                                frmMessageBox.ShowMsg(eE.ToString(), "Report Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
                            }
                        }
                        else
                        {
                            // Cancelling returns before any folder is created or any sheet is
                            // generated.
                            dlg = null;
                            return; //added 03-07-2021 for prevent of Save file Dialog box yes on close.
                        }
                    }
                    else
                    {
                        // Creates the hidden TEMP_DIR1 under the application folder. The name
                        // comes from the default FileInfo built above, which holds the project or
                        // QuickSizing name plus the timestamp.
                        DirectoryInfo di = System.IO.Directory.CreateDirectory(AppDomain.CurrentDomain.BaseDirectory + "\\TEMP_DIR1");
                        di.Attributes = FileAttributes.Hidden | FileAttributes.Directory;
                        SelectedFileName = fileInfo.Name.ToString().Replace(".pdf", "") + ".pdf";
                        SelectedFilePath = AppDomain.CurrentDomain.BaseDirectory;
                    }

                    fileInfo = null;
                    dlg = null;

                }
                else
                {
                    // Show-report writes to TEMP_DIR under the application folder, named after the
                    // project plus the timestamp. The name has no extension yet; ".pdf" is
                    // appended before merging.
                    sTimeStamp = System.DateTime.Now.ToLongTimeString().Replace(":", "_");
                    SelectedFileName = clsGlobalVariables.objclsGlobalVariables.G_sProjectName + "_" + sTimeStamp;
                    SelectedFilePath = AppDomain.CurrentDomain.BaseDirectory + "\\TEMP_DIR";
                }

                // Merge mode deletes and recreates a hidden TEMP_DIR under the output path so that
                // it holds only this run's sheets, which are then merged. For show-report the
                // output path already ends in TEMP_DIR, so the staging folder is nested inside it.
                if (rdbMerge.IsChecked == true)
                {
                    try
                    {
                        if (Directory.Exists(SelectedFilePath + "\\TEMP_DIR") == true)
                        {
                            Directory.Delete(SelectedFilePath + "\\TEMP_DIR", true);
                        }
                        DirectoryInfo di = System.IO.Directory.CreateDirectory(SelectedFilePath + "\\TEMP_DIR");
                        di.Attributes = FileAttributes.Hidden | FileAttributes.Directory;

                    }
                    catch (Exception eE)
                    {
                        // If a file is locked, the user is told and the method stops. Any other
                        // failure here is ignored and generation goes on. Collect runs before the
                        // message check.
                        System.GC.Collect();
                        if (eE.Message.ToString().Contains("The process cannot access the file"))
                        {
                            frmMessageBox.ShowMsg(string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resGivFliIsOpen, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol), "Report", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Info);
                            return;
                        }
                    }

                }
                else if (rdbSeparatePdfFiles.IsChecked == true)
                {
                    // Separate files go into a folder named after the chosen file without ".pdf",
                    // under the output path.
                    Directory.CreateDirectory(SelectedFilePath + "\\" + SelectedFileName.Replace(".pdf", ""));
                }

                // Divides 100 by the sheet count; three sheets give a share of 100/3.
                dDelayCount = iTotalSheet;
                dDelayCount = 100 / dDelayCount;
                // Disabled while sheets are generated so the click cannot re-enter; the finally
                // block enables it again.
                btnSavePDF.IsEnabled = false;

                sPageFooter = string.Empty;

                Mouse.OverrideCursor = Cursors.Wait;
                try
                {
                    if (clsGlobalVariables.objclsGlobalVariables.G_sProjectName != null && clsGlobalVariables.objclsGlobalVariables.G_sProjectName != "" && clsGlobalVariables.objclsGlobalVariables.bQuickSizing == false && !bIsCallFromReportForm)
                    {
                        for (int j = 0; j < iListLineId.Count; j++)
                        {
                            GenerateSpecSheet(iListLineId[j], iListProjectMode[j], sLineItemDesc[j], iRevisionId[j]);

                            SetProgressBarValue();
                        }
                    }
                    else if (IsShowReport is true)
                    {
                        for (int j = 0; j < iListLineId.Count; j++)
                        {
                            GenerateSpecSheet(iListLineId[j], iListProjectMode[j], sLineItemDesc[j], iRevisionId[j]);

                            SetProgressBarValue();
                        }
                    }
                    else if (clsGlobalVariables.objclsGlobalVariables.bQuickSizing || bIsCallFromReportForm)
                    {
                        GenerateSpecSheet(0, clsGlobalVariables.G_iProjectMode, "", clsGlobalVariables.objclsGlobalVariables.G_iRevisionID);
                        SetProgressBarValue();
                    }

                    // Every file staged in TEMP_DIR is passed to Add, and Merge writes them into
                    // one output stream. That stream goes to the chosen path, or to TEMP_DIR1 for
                    // report-form calls. Process.Start then opens the file through its shell
                    // association.
                    if (rdbMerge.IsChecked == true)
                    {
                        DelFiles = Directory.GetFiles(SelectedFilePath + "\\TEMP_DIR");
                        pbReportProgressBar.Value = 100;

                        if (DelFiles.Length > 0)
                        {
                            Add(DelFiles);
                            if (!SelectedFileName.EndsWith(".pdf"))
                            {
                                SelectedFileName = SelectedFileName + ".pdf";
                            }
                            FileStream OutputStream;
                            if (bIsCallFromReportForm == false)
                            {
                                OutputStream = new FileStream(SelectedFilePath + "\\" + SelectedFileName, FileMode.Create, FileAccess.Write);
                            }
                            else
                            {
                                OutputStream = new FileStream(AppDomain.CurrentDomain.BaseDirectory + "\\TEMP_DIR1\\" + SelectedFileName, FileMode.Create, FileAccess.Write);
                            }

                            Merge(OutputStream);
                            OutputStream.Close();
                            OutputStream.Dispose();
                            OutputStream = null;

                        }

                        if (bIsCallFromReportForm == false)
                        {
                            Process.Start(SelectedFilePath + "\\" + SelectedFileName);
                        }
                        else
                        {
                            Process.Start(AppDomain.CurrentDomain.BaseDirectory + "\\TEMP_DIR1\\" + SelectedFileName);
                        }

                    }
                    else
                    {
                        // Separate files: the user is only told which folder now holds the
                        // reports.
                        frmMessageBox.ShowMsg(string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resRepStroed, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + " " + SelectedFilePath + "\\" + SelectedFileName.Replace(".pdf", "") + "  !!! ", "Report", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Info);
                    }

                    // Clears the data sources so the next report starts with an empty data source
                    // list.
                    _reportViewer.LocalReport.DataSources.Clear();

                    // Sleeps for as many milliseconds as the progress bar value, which is 100 in
                    // merge mode because it was set above. Merge mode then waits one more second
                    // before removing TEMP_DIR, and a failed delete is swallowed after a garbage
                    // collection.
                    System.Threading.Thread.Sleep(Convert.ToInt32(pbReportProgressBar.Value));
                    if (rdbMerge.IsChecked == true)
                    {
                        System.Threading.Thread.Sleep(1000);
                        try
                        {
                            if (Directory.Exists(SelectedFilePath + "\\TEMP_DIR") == true)
                            {
                                Directory.Delete(SelectedFilePath + "\\TEMP_DIR", true);
                            }

                        }
                        catch (Exception eE)
                        {
                            System.GC.Collect();
                        }
                    }

                    bool bPrintAgree = false;

                    string sPDFFilePath = string.Empty;
                    // The path of the merged PDF that the print step uses: the chosen folder, or
                    // TEMP_DIR1 for report-form calls.
                    if (bIsCallFromReportForm == false)
                    {
                        sPDFFilePath = SelectedFilePath + "\\" + SelectedFileName;
                    }
                    else
                    {
                        sPDFFilePath = AppDomain.CurrentDomain.BaseDirectory + "\\TEMP_DIR1\\" + SelectedFileName;
                    }




                    // Printing is offered only when a preference row exists, the output is not
                    // separate files, and ShowPrintDialoug is true. If the WPF print dialog is
                    // accepted, the shell "PrintTo" verb is started on the PDF in a hidden window.
                    if (dtUserPreferances.Rows.Count > 0)
                    {
                        if (rdbSeparatePdfFiles.IsChecked != true && Convert.ToBoolean(dtUserPreferances.Rows[0]["ShowPrintDialoug"]) == true)
                        {
                            System.Windows.Controls.PrintDialog printDialog = new System.Windows.Controls.PrintDialog();

                            bPrintAgree = (bool)printDialog.ShowDialog();
                            if (bPrintAgree == true)
                            {
                                Process p = new Process();
                                p.StartInfo = new ProcessStartInfo()
                                {
                                    CreateNoWindow = true,
                                    Verb = "PrintTo",
                                    FileName = sPDFFilePath,
                                    WindowStyle = ProcessWindowStyle.Hidden
                                };
                                p.Start();
                            }
                        }
                    }
                }
                catch (Exception eE)
                {
                    // A locked output file gets its own message; any other failure gets the
                    // generic message. Either way the method returns.
                    if (eE.Message.ToString().Contains("The process cannot access the file"))
                    {
                        frmMessageBox.ShowMsg(string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resGivFliIsOpen, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol), "Report", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Info);
                    }
                    else
                    {
                        frmMessageBox.ShowMsg("Application is not available to open report.", "Report", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Info);
                    }
                    return;
                }
                finally
                {
                    // Always restores the cursor, the button and the progress state, and resets
                    // the report-form flag so that the next click starts in the default mode.
                    Mouse.OverrideCursor = Cursors.Arrow;
                    btnSavePDF.IsEnabled = true;
                    if (DelFiles != null)
                    {
                        Array.Clear(DelFiles, 0, DelFiles.Length);
                        DelFiles = null;
                    }

                    dDelayCount = 0;
                    pbReportProgressBar.Value = 0;
                    iProgressValue = 0;
                    bIsCallFromReportForm = false;

                }
            }
            catch (Exception eE)
            {
                // Catches failures outside the inner try, such as in data loading, the selection
                // loop, sheet counting or folder setup.
                System.Windows.MessageBox.Show("btnSavePDF_Click Error:" + eE.Message);
            }

        }





        /// <summary>
        /// Button Click Event to close the report screen
        /// </summary>
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            // Updates the shared sizing form's selected-button background through
            // setSelectedButtonBackground before closing this window.
            if (clsObjectClass.objfrmSizingSelection == null)
                clsObjectClass.frmSizingSelection_Instance();

            clsObjectClass.objfrmSizingSelection.setSelectedButtonBackground(sender, e);

            Close();
        }

        /// <summary>
        /// Calls the method on form load
        /// </summary> 
        private void Window_Loaded(System.Object sender, RoutedEventArgs e)
        {
            // The grid is filled when the window loads.
            ShowProjectLineItem();
        }

        private void CheckRow_Checked(object sender, RoutedEventArgs e)
        {

        }


        /// <summary>
        /// On Is Check change of header checkbox state
        /// </summary>
        private void chkSelectAll_Checked(object sender, RoutedEventArgs e)
        {
            // bIsCheckedAll is false only while OnChecked checks the header from code. In that
            // case this handler does nothing; otherwise it writes -1 to every row's Selection and
            // rebinds the grid so the row checkboxes redraw.
            if (bIsCheckedAll == true)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    dr["selection"] = -1;
                }
                dataGrid1.ItemsSource = dt.DefaultView;
            }
        }


        /// <summary>
        /// Unckecks all the checkbox in the datagrid using header checkbox
        /// </summary>
        private void chkSelectAll_Unchecked(object sender, RoutedEventArgs e)
        {
            // The same guard idea as the select-all handler: when OnUnchecked clears the header
            // from code, the rows are left alone; otherwise every Selection is set to 0 and the
            // grid rebound.
            if (bIsUncheckedAll == true)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    dr["selection"] = 0;
                }
                dataGrid1.ItemsSource = dt.DefaultView;
            }
        }

        /// <summary>
        /// Checks the header checkbox when all rows are selected
        /// </summary>
        private void OnChecked(object sender, RoutedEventArgs e)
        {
            // Counts the checked rows through column 0; for example, 4 checked out of 4 rows
            // checks the header. The guard flag is switched off around that assignment so
            // chkSelectAll_Checked does not rewrite the rows. The line and mode lists are cleared
            // here and rebuilt by btnSavePDF_Click.
            bool bIsPartOfSheetPrint = false;
            iListLineId.Clear();
            iListProjectMode.Clear();
            int SelectionCount = 0;//To Overcome header event 
            for (int j = 0; j < dataGrid1.Items.Count; j++)
            {
                bIsPartOfSheetPrint = Convert.ToBoolean((dataGrid1.Items[j] as DataRowView).Row.ItemArray[0]);

                if (bIsPartOfSheetPrint)
                {
                    SelectionCount++;
                }
            }
            if (SelectionCount >= dataGrid1.Items.Count)
            {
                bIsCheckedAll = false;
                chkSelectAll.IsChecked = true;
                bIsCheckedAll = true;
            }
        }

        private void OnUnchecked(object sender, RoutedEventArgs e)
        {
            // Any row being unchecked clears the header. The guard stops chkSelectAll_Unchecked
            // from unchecking every other row.
            bIsUncheckedAll = false;
            chkSelectAll.IsChecked = false;
            bIsUncheckedAll = true;
        }

        /// <summary>
        /// To open the report for the selected line items
        /// </summary>
        private void btnGeneratePDF_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // If the grid has rows, the save path runs with IsShowReport set, so output goes to
            // TEMP_DIR without a save dialog; the flag is reset afterwards. An empty grid hands
            // off to the sizing form's ShowReport.
            if (dataGrid1 != null && dataGrid1.Items.Count > 0)
            {
                IsShowReport = true;
                btnSavePDF_Click(sender, e);
                IsShowReport = false;
                return;
            }
            frmSizingSelection sizingSelection = clsObjectClass.objfrmSizingSelection;
            sizingSelection.ShowReport(e);
        }


        /// <summary>
        /// PDF Print options form enable and disable events
        /// </summary>
        private void rdbSeparatePdfFiles_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            // Separate-files mode hides the generate button and moves the save button to a
            // different margin. The null check lets this handler run while btnGeneratePDF is not
            // yet assigned.
            if (btnGeneratePDF != null)
            {
                if (btnGeneratePDF.Visibility == System.Windows.Visibility.Visible)
                {
                    btnGeneratePDF.Visibility = System.Windows.Visibility.Hidden;
                }
                btnSavePDF.Margin = new System.Windows.Thickness(287, 291, 0, 0);

            }
        }

        /// <summary>
        /// Merge mode shows the generate button again and moves the save button back to its
        /// merge-mode margin.
        /// </summary>
        private void rdbMerge_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            if (btnGeneratePDF != null)
            {
                if (btnGeneratePDF.Visibility == System.Windows.Visibility.Hidden)
                {
                    btnGeneratePDF.Visibility = System.Windows.Visibility.Visible;
                }
                btnSavePDF.Margin = new System.Windows.Thickness(287, 317, 0, 0);
            }
        }
        /// <summary>
        /// Puts back the button's leave brushes, parsed from hex strings on each event.
        /// </summary>
        private void btnGeneratePDF_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            (sender as System.Windows.Controls.Button).Background = (System.Windows.Media.Brush)new BrushConverter().ConvertFromString("#626668");
            (sender as System.Windows.Controls.Button).Foreground = System.Windows.Media.Brushes.White;
        }

        /// <summary>
        /// Sets the hover brushes each time the mouse moves over the button.
        /// </summary>
        private void btnGeneratePDF_MouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            (sender as System.Windows.Controls.Button).Background = (System.Windows.Media.Brush)new BrushConverter().ConvertFromString("#C3C3C3");
            (sender as System.Windows.Controls.Button).Foreground = (System.Windows.Media.Brush)new BrushConverter().ConvertFromString("#626668");
        }

        private void dataGrid1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Works on a copy of the bound view. If the selected row's container exists, it is
            // painted green and its Selection text is toggled between "true" and "false". The
            // header checkbox is set from the checked count, and the grid is then rebound to the
            // copy.
            System.Data.DataTable dt1 = new System.Data.DataTable();

            if (dataGrid1.ItemsSource != null)
                dt1 = ((System.Data.DataView)dataGrid1.ItemsSource).ToTable();

            DataGridRow row = dataGrid1.ItemContainerGenerator.ContainerFromIndex(dataGrid1.SelectedIndex) as DataGridRow;
            if (row != null)
            {
                row.Background = System.Windows.Media.Brushes.Green;
                if (dt1.Rows[dataGrid1.SelectedIndex]["Selection"].ToString().ToLower() == "false")
                {
                    dt1.Rows[dataGrid1.SelectedIndex]["Selection"] = "true";
                }
                else
                {
                    dt1.Rows[dataGrid1.SelectedIndex]["Selection"] = "false";
                }
            }

            bool bIsPartOfSheetPrint = false;
            int SelectionCount = 0;

            for (int j = 0; j < dataGrid1.Items.Count; j++)
            {
                bIsPartOfSheetPrint = Convert.ToBoolean((dataGrid1.Items[j] as DataRowView).Row.ItemArray[0]);

                if (bIsPartOfSheetPrint)
                {
                    SelectionCount = SelectionCount + 1;
                }
            }
            // Any unchecked row clears the header; all rows checked sets it.
            if (SelectionCount < dataGrid1.Items.Count)
            {
                chkSelectAll.IsChecked = false;
            }
            else
            {
                chkSelectAll.IsChecked = true; ;
            }

            dataGrid1.ItemsSource = dt1.DefaultView;


        }

        #region checkbox event

        private void dataGrid1_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void dataGrid1_KeyUp(object sender, KeyEventArgs e)
        {
        }
        #endregion
        #endregion

        private void chkWithRevisions_Checked(object sender, RoutedEventArgs e)
        {
            // Switching to revisions clears the header checkbox and rebuilds the grid with one row
            // per sizing revision.
            chkSelectAll.IsChecked = false;
            ShowProjectLineItemWithRev();
        }
        private void ShowProjectLineItemWithRev()
        {
            // For each distinct LineID, Sizing rows are counted and the LineIndex rows for that
            // line are read. For each of the first RowCount rows, the Sizing TagDescription for
            // that line and revision is looked up. For example, a line with two Sizing rows adds
            // two grid rows, described "<LineItemDesc> - <tag>".
            clsObjectClass.clsCommon_Instance();


            // Clearing and rebinding empties the grid first. In quick sizing no query runs and dt
            // stays empty, which leads to the hidden-controls branch below.
            dt.Clear();


            sProjectConnString = clsGlobalVariables.objclsGlobalVariables.sProjectConnString;

            try
            {
                // clear grid
                dataGrid1.ItemsSource = dt.DefaultView;
                sQueryString = "Select DISTINCT LineID From LineIndex Order By LineID";

                if (sProjectConnString != null && clsGlobalVariables.objclsGlobalVariables.bQuickSizing == false)
                {
                    dt = clsObjectClass.objCommon.FillDataTable(sQueryString, sProjectConnString);
                }

                string sLineItemDesc = "";
                DataTable dtFinal = new DataTable();
                // Selection must stay the first column, because every handler reads ItemArray[0]
                // as the row's selection flag.
                dtFinal.Columns.Add("Selection", typeof(bool));
                dtFinal.Columns.Add("LineID", typeof(int));
                dtFinal.Columns.Add("LineItemDesc", typeof(string));
                dtFinal.Columns.Add("LineRevisionID", typeof(string));

                DataTable dtResult = new DataTable();

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    int RowCount = 0;
                    string sQuery;
                    sQuery = "SELECT COUNT(*) FROM Sizing where LineID = " + Convert.ToInt32(dt.Rows[i]["LineID"].ToString());
                    RowCount = Convert.ToInt32(clsObjectClass.objCommon.GetQueryValue(sQuery, clsGlobalVariables.objclsGlobalVariables.sProjectConnString).ToString());


                    sQuery = "SELECT false as Selection,LineID,LineItemDesc,RevisionId FROM LineIndex where LineID = " + Convert.ToInt32(dt.Rows[i]["LineID"].ToString());
                    dtResult = clsObjectClass.objCommon.FillDataTable(sQuery, sProjectConnString);

                    // Reads dtResult.Rows[j] for j up to the Sizing count, so LineIndex is
                    // expected to hold at least that many rows for the line.
                    for (int j = 0; j < RowCount; j++)
                    {
                        sQuery = "SELECT TagDescription FROM Sizing where LineID = " + Convert.ToInt32(dtResult.Rows[j]["LineID"].ToString()) + " AND RevisionID = " + Convert.ToInt32(dtResult.Rows[j]["RevisionID"].ToString());
                        sLineItemDesc = clsObjectClass.objCommon.GetQueryValue(sQuery, clsGlobalVariables.objclsGlobalVariables.sProjectConnString).ToString();

                        DataRow dr;
                        dr = dtFinal.NewRow();
                        dtFinal.Rows.Add(dr);
                        // The new row is filled through its index after being added. AcceptChanges
                        // marks each row unchanged.
                        int InsertRow = dtFinal.Rows.Count - 1;
                        dtFinal.Rows[InsertRow]["Selection"] = dtResult.Rows[j]["Selection"];
                        dtFinal.Rows[InsertRow]["LineID"] = dtResult.Rows[j]["LineID"];
                        dtFinal.Rows[InsertRow]["LineItemDesc"] = dtResult.Rows[j]["LineItemDesc"].ToString() + " - " + sLineItemDesc;
                        dtFinal.Rows[InsertRow]["LineRevisionID"] = dtResult.Rows[j]["RevisionID"];
                        dtFinal.AcceptChanges();
                    }
                }
                // The new table replaces dt, so the other handlers and the save path index this
                // per-revision layout.
                dt = dtFinal;
                // bind grid 
                dataGrid1.ItemsSource = dt.DefaultView;

                // With no rows, the revision, select-all and print-option controls are hidden. The
                // quick sizing label appears only when the project name is empty.
                if (dt.Rows.Count < 1)
                {
                    chkWithRevisions.Visibility = chkSelectAll.Visibility = System.Windows.Visibility.Hidden;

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
            catch (Exception err)
            {
                // Load errors are shown with the method name as the title, and the grid keeps
                // whatever was bound before.
                frmMessageBox.ShowMsg(err.ToString(), "ShowProjectLineItemWithRev()", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }
    }
}
