/*
 * Turns stored or in-memory sizing data for line items into PDF report sheets, and loads and joins
 * PDF files. GenerateSpecSheet is the main path: it picks an RDLC layout, fills a DataTable built
 * by a Create… method, binds it to the report and writes a PDF, then adds a safety valve sheet and
 * a PED sheet when their flags are set. The fields iSheet, iTotalSheet and sPageFooter carry the
 * running "Page n of m" numbering across sheets and calls. GetData and SetData rewrite decimal
 * separators in loaded values to match the current culture. Add fills listView1 with PDF parts and
 * Merge later reads that list, so Add must run first.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using SGlobal;
using System.IO;
using SPLPDFMerger;
using System.Drawing.Printing;
using Ionic.Zip;
using Microsoft.Reporting.WinForms;
using System.Drawing.Imaging;
using GlobalVariables = SGlobal.clsGlobalVariables;

namespace Bratemex
{
    /// <summary>
    /// Interaction logic for frmReport.xaml
    /// </summary>
    public partial class frmReport : System.Windows.Window
    {
        private FileInfo fileInfo;
        /// <summary>
        /// Data source for the spec sheet; it is passed by reference to
        /// AssignReportDataSourceToReport each time a spec sheet is bound.
        /// </summary>
        private ReportDataSource rdSpecSheet;
        /// <summary>
        /// Shared by both the safety valve sheet and the PED sheet: each binding replaces the
        /// source passed in before the next PDF is written.
        /// </summary>
        private ReportDataSource rdPEDSheet;
        private DataRow dr;
        private DataRow[] drSizing;
        private DataRow[] drValveFinder;
        private DataRow[] drLineIndex;
        private DataRow[] drPED;
        private QuaroDor.clsGetObjectsClass objObjectClass = new QuaroDor.clsGetObjectsClass();
        private clquaroDorSelection obj = new clquaroDorSelection();
        private QuaroDor.clsUnitsConversion objUnitconv = new QuaroDor.clsUnitsConversion();
        private string deviceInfo = string.Empty;
        public int QuaroDor { get; set; } 
        private DataTable dt = new DataTable();
        private DataTable dtSizing = new DataTable();
        private DataTable dtSizing_SV = new DataTable();
        private DataTable dtSafetyValve = new DataTable();
        private DataTable dtValveFinder = new DataTable();
        private DataTable dtUserPreferances = new DataTable();
        private DataTable dtVersion = new DataTable();
        private DataTable dtPED = new DataTable();
        /// <summary>
        /// Set by GetData on every call: the project connection string for flags 1 to 3, the
        /// preference connection string for any other flag.
        /// </summary>
        string sProjectConnString = string.Empty;
        /// <summary>
        /// Used by GetVersionData; GetData and GenerateSpecSheet declare local variables of the
        /// same name, so they leave this field unchanged.
        /// </summary>
        string sQueryString = string.Empty;
        private string SelectedFileName, SelectedFilePath;
        /// <summary>
        /// Built fresh by Add with one item per loaded PDF, each item's Tag holding its
        /// ProjectPart; Merge walks these items in order.
        /// </summary>
        public System.Windows.Forms.ListView listView1;
        /// <summary>
        /// Replaced at the start of Add and set to null in its finally block, so after Add returns
        /// only listView1 still refers to the loaded parts.
        /// </summary>
        private Project objProject = new Project("");
        public string sArtDescription = string.Empty;
        string sArticleDescription = string.Empty;
        List<int> iListLineId = new List<int>();
        List<int> iRevisionId = new List<int>();
        List<int> iListProjectMode = new List<int>();
        List<string> sLineItemDesc = new List<string>();

        double dDelayCount, iProgressValue;
        /// <summary>
        /// Running sheet counter, incremented once for each spec, safety valve or PED sheet before
        /// its footer is built; it is not reset here, so numbering continues across calls.
        /// </summary>
        int iSheet = 0;
        /// <summary>
        /// Total page count shown in every footer; GenerateSpecSheet reads it but never sets it.
        /// </summary>
        int iTotalSheet = 0;
        int iProjectModeForReport;
        /// <summary>
        /// Rebuilt just before each sheet is rendered, e.g. iSheet 3 and iTotalSheet 5 give "Page 3
        /// of 5".
        /// </summary>
        string sPageFooter = string.Empty;
        string sTimeStamp = string.Empty;
        /// <summary>
        /// When true, GenerateSpecSheet fills the spec and PED sheets through the quick-sizing
        /// methods even if a project is open.
        /// </summary>
        public bool bIsCallFromReportForm = false;
        public static bool IsShowReport = false;
        bool bIsUncheckedAll = true;
        bool bIsCheckedAll = true;

      

       
        /// <summary>
        /// Consruct a PDF Report Generation window.
        /// This window lists all the checked line item in LineItemGrid and let user to select
        /// select line items which needs to be included in report. 
        /// </summary>
        public frmReport()
        {
            // Any failure during construction is shown in a message box instead of being thrown,
            // so the window object is still returned.
            try
            {
                InitializeComponent();
                SetUILanguage();
                // Revision selection is offered only outside quick-sizing mode.
                if (GlobalVariables.objclsGlobalVariables.bQuickSizing)
                {
                    chkWithRevisions.Visibility = Visibility.Collapsed;
                }
                else
                {
                    chkWithRevisions.Visibility = Visibility.Visible;

                }
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show("frmReport Error:" + ex.Message);
            }
        }
        /// <summary>
        /// Rewrites decimal separators in the first row only, in place through the ref table. With
        /// "." as the culture separator, "2,5" becomes "2.5"; with "," as the separator, "2.5"
        /// becomes "2,5". Columns that hold text, dates or versions are excluded so their dots or
        /// commas stay. Any other separator leaves the row unchanged.
        /// </summary>
        private void SetData(ref DataTable dtSpecSheet)
        {
            // An empty table has no row 0, so nothing is touched.
            if (dtSpecSheet.Rows.Count > 0)
            {
                if (GlobalVariables.objclsGlobalVariables.CurrentCulture.NumberFormat.NumberDecimalSeparator == ".")
                {
                    for (int i = 0; i < dtSpecSheet.Columns.Count; i++)
                    {
                        // Every comma in a matching value is replaced, not just one; WarningsId
                        // and TagDescription keep their commas.
                        if (Convert.ToString(dtSpecSheet.Rows[0][i]).Contains(",") && dtSpecSheet.Columns[i].ColumnName != "WarningsId" && dtSpecSheet.Columns[i].ColumnName != "TagDescription")
                        {
                            dtSpecSheet.Rows[0][i] = dtSpecSheet.Rows[0][i].ToString().Replace(',', '.');
                        }
                    }
                }
                else if (GlobalVariables.objclsGlobalVariables.CurrentCulture.NumberFormat.NumberDecimalSeparator == ",")
                {
                    for (int i = 0; i < dtSpecSheet.Columns.Count; i++)
                    {
                        // Any column whose name contains "Date" is skipped, along with the listed
                        // label, message, e-mail, description, version and project name columns.
                        if (dtSpecSheet.Rows[0][i].ToString().Contains(".") && dtSpecSheet.Columns[i].ColumnName != "TagDescription" &&
                            !dtSpecSheet.Columns[i].ColumnName.Contains("Date") &&
                            dtSpecSheet.Columns[i].ColumnName != "PressureLossMessage" &&
                            dtSpecSheet.Columns[i].ColumnName != "VapourPressureMessage" &&
                            dtSpecSheet.Columns[i].ColumnName != "PipeExtensionMessage" && dtSpecSheet.Columns[i].ColumnName != "UserEmail" && dtSpecSheet.Columns[i].ColumnName != "ArticleDescription"

                            && dtSpecSheet.Columns[i].ColumnName != "lblNoLiability" && dtSpecSheet.Columns[i].ColumnName != "lblFluidState" && dtSpecSheet.Columns[i].ColumnName != "lblTagNo" && dtSpecSheet.Columns[i].ColumnName != "lblPipUpStreamDownStream" && dtSpecSheet.Columns[i].ColumnName != "lblCNC" && dtSpecSheet.Columns[i].ColumnName != "lblArticleNo"
                            && dtSpecSheet.Columns[i].ColumnName.Trim() != "ValveType" && dtSpecSheet.Columns[i].ColumnName.Trim() != "lblNotes" && dtSpecSheet.Columns[i].ColumnName.Trim() != "VGversion"
                            && dtSpecSheet.Columns[i].ColumnName.Trim() != "ValveDataVersion" && dtSpecSheet.Columns[i].ColumnName.Trim() != "ProjectName"
                            )
                        {
                            dtSpecSheet.Rows[0][i] = dtSpecSheet.Rows[0][i].ToString().Replace('.', ',');
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Add selected pdf files for merging
        /// </summary>
        /// <param name="files"></param>
        private void Add(string[] files)
        {
            try
            {
                objProject = new Project("");
                listView1 = new System.Windows.Forms.ListView();
                foreach (string file in files)
                    if (file.ToLower().EndsWith(".pdf"))
                    {
                        // DoEvents pumps the Windows Forms message queue between the load steps so
                        // the UI keeps responding while files are read.
                        System.Windows.Forms.Application.DoEvents();
                        ProjectPart pp = new ProjectPart();
                        pp.Load(file);
                        System.Windows.Forms.Application.DoEvents();
                        objProject.Parts.Add(pp);
                        listView1.Items.Add(pp.ListViewItem);
                        System.Windows.Forms.Application.DoEvents();
                        pp = null;
                   }
            }
            catch (Exception ex)
            {
                // Items added before the failure stay in listView1, so a later Merge still joins
                // them.
                frmMessageBox.ShowMsg(ex.ToString(), "Report Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
            finally
            {
                objProject = null;
            }
        }
        /// <summary>
        /// Merge Selected PDF Files with output file path
        /// </summary>
        /// <param name="output"></param>
        private void Merge(System.IO.Stream output)
        {
            PdfSplitterMerger merger = null;
            try
            {
                System.Windows.Forms.Application.DoEvents();
                merger = new PdfSplitterMerger(output);
                System.Windows.Forms.Application.DoEvents();
                System.IO.FileStream fs = null;
                foreach (System.Windows.Forms.ListViewItem item in listView1.Items)
                {
                    // Each item is selected as it is processed, which shows progress in the list.
                    listView1.Focus();
                    item.Selected = true;
                    System.Windows.Forms.Application.DoEvents();
                    ProjectPart pp = item.Tag as ProjectPart;
                    System.Windows.Forms.Application.DoEvents();
                    // Each source file is opened only while its pages are added and is disposed
                    // before the next file, so at most one stays open.
                    fs = System.IO.File.OpenRead(pp.path);
                    merger.Add(fs, pp.Pages);
                    fs.Dispose();
                    pp = null;
                }
                System.Windows.Forms.Application.DoEvents();
                // Finish runs only after every part has been added; if an earlier part throws, it
                // is skipped and the error is shown.
                merger.Finish();
                System.Windows.Forms.Application.DoEvents();
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Report Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
            finally
            {
                merger = null;
            }
        }
        /// <summary>
        /// Loads a table and matches its decimal separators to the current culture. iFlag 1 returns
        /// only the newest revision of each line in the current project; 2 returns all rows of the
        /// project ordered by LineID; 3 orders them by LineID then RevisionId; any other value
        /// returns the whole table from the preference database. Example: LineID 5 stored with
        /// RevisionID 0, 1 and 2 gives only the RevisionID 2 row under flag 1 and all three rows
        /// under flags 2 and 3.
        /// </summary>
        private DataTable GetData(string sTableName, int iFlag)
        {
            // Run before clsObjectClass.objCommon is used below.
            clsObjectClass.clsCommon_Instance();
            DataTable dtData = new DataTable();
            if (iFlag == 1 || iFlag == 2 || iFlag == 3)
            {
                sProjectConnString = GlobalVariables.objclsGlobalVariables.sProjectConnString;
            }
            else
            {
                sProjectConnString = GlobalVariables.objclsGlobalVariables.sPrefConnString;
            }
            string sQueryString = string.Empty;
            try
            {
                // A null project name counts as empty, and single quotes are doubled so the name
                // stays inside the quoted literal, e.g. A'B becomes A''B.
                string sProjectName = (GlobalVariables.objclsGlobalVariables.G_sProjectName ?? string.Empty).Replace("'", "''");
                if (iFlag == 1)
                {
                    // The subquery picks the highest RevisionID for the same LineID and project,
                    // so each line appears once.
                    sQueryString = " Select * FROM " + sTableName + " Where ProjectName = '" + sProjectName + "'  And   " + sTableName + ".RevisionID = (  SELECT Max(e.RevisionID)  FROM " + sTableName + " e  Where e.LineID =  " + sTableName + ".LineID  AND ProjectName = '" + sProjectName + "' )          Order By LineID";
                }
                else if (iFlag == 2)
                {
                    sQueryString = " Select * FROM " + sTableName + " Where ProjectName = '" + sProjectName + "'          Order By LineID";
                }
                else if ((iFlag == 3))
                {
                    sQueryString = " Select * FROM " + sTableName + " Where ProjectName = '" + sProjectName + "'          Order By LineID,RevisionId";
                }
                else
                {
                    sQueryString = " Select * FROM " + sTableName;
                }

                // With a null connection string no query runs and the empty table is returned.
                if (sProjectConnString != null)
                {
                    dtData = clsObjectClass.objCommon.FillDataTable(sQueryString, sProjectConnString);
                }
                if (dtData.Rows.Count > 0)
                {
                    for (int i = 0; i < dtData.Rows.Count; i++)
                    {
                        // Same separator rewrite as SetData, but for every row and with a shorter
                        // list of excluded columns.
                        if (GlobalVariables.objclsGlobalVariables.CurrentCulture.NumberFormat.NumberDecimalSeparator == ".")
                        {
                            for (int j = 0; j < dtData.Columns.Count; j++)
                            {
                                if (Convert.ToString(dtData.Rows[i][j]).Contains(",") && dtData.Columns[j].ColumnName != "WarningsId" && dtData.Columns[j].ColumnName != "TagDescription")
                                {
                                    dtData.Rows[i][j] = dtData.Rows[i][j].ToString().Replace(',', '.');
                                }
                            }
                        }
                        else if (GlobalVariables.objclsGlobalVariables.CurrentCulture.NumberFormat.NumberDecimalSeparator == ",")
                        {
                            for (int j = 0; j < dtData.Columns.Count; j++)
                            {
                                if (dtData.Rows[i][j].ToString().Contains(".") && dtData.Columns[j].ColumnName != "TagDescription"
                                    && dtData.Columns[j].ColumnName != "ArtDescKvs" && dtData.Columns[j].ColumnName != "UserEmail"
                                    && !dtData.Columns[j].ColumnName.Contains("Date") && dtData.Columns[j].ColumnName.Trim() != "ProjectName"
                                    && dtData.Columns[j].ColumnName.Trim() != "VGversion" && dtData.Columns[j].ColumnName.Trim() != "ValveDataVersion")
                                {
                                    dtData.Rows[i][j] = dtData.Rows[i][j].ToString().Replace('.', ',');
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // After an error the method still returns dtData, which may be empty or partly
                // converted.
                frmMessageBox.ShowMsg(ex.ToString(), "Report Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
            return dtData;
        }
        /// <summary>
        /// Reads the whole Version table from the input database; after an error the empty table is
        /// returned.
        /// </summary>
        private DataTable GetVersionData()
        {
            DataTable dtVersion = new DataTable();
            try
            {
                sQueryString = " Select * FROM Version";
                dtVersion = clsObjectClass.objCommon.FillDataTable(sQueryString, GlobalVariables.objclsGlobalVariables.sInputConnString);
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Report Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
            return dtVersion;
        }
        /// <summary>
        /// Renders the sheets for one line item and revision: a spec sheet every time, then a
        /// safety valve sheet and a PED sheet when their flags are set. Each sheet advances iSheet,
        /// gets its own footer and is written as a separate PDF. iProjectMode 1 selects the basic
        /// spec layout; every other value selects the full one.
        /// </summary>
        private void GenerateSpecSheet(int iLineId, int iProjectMode, string sLineItemDesc, int iRevision)
        {
            try
            {
                DataTable dtSpecSheet = new DataTable();

                if (iProjectMode == 1)
                {
                    SetLocalReportPath("SpecSheetBasic.rdlc");
                }
                else
                {
                    SetLocalReportPath("SpecSheet.rdlc");
                }
                // The counter advances before the footer is built, so the first sheet of a run
                // with iSheet at 0 shows page 1.
                iSheet = iSheet + 1;
                iProjectModeForReport = iProjectMode;
                int iLineItemID = 0;
                // A line id of 0 means the line currently selected in the global state.
                if (iLineId == 0)
                {
                    iLineItemID = GlobalVariables.objclsGlobalVariables.G_iLineID;
                }
                else
                {
                    iLineItemID = iLineId;
                }
                DataTable dtLineItem = new DataTable();
                // Without a project name no flags are read, dtLineItem stays empty, and the flag
                // choice below falls back to the global safety valve values.
                if (GlobalVariables.objclsGlobalVariables.G_sProjectName != null && GlobalVariables.objclsGlobalVariables.G_sProjectName != "")
                {
                    string sQueryString = "SELECT IsSRVCalculated,IsPEDCalculated,FluidId FROM Sizing WHERE LineID=" + iLineItemID + " AND RevisionID = " + iRevision;
                    dtLineItem = clsObjectClass.objCommon.FillDataTable(sQueryString, GlobalVariables.objclsGlobalVariables.sProjectConnString);
                }
                CreateSpecSheetDataTable(ref dtSpecSheet);
                sPageFooter = "Page " + iSheet + " of " + iTotalSheet;
                // Stored project data is used only with an open project, outside quick sizing, and
                // when not called from the report form; otherwise the quick-sizing fill runs.
                if (GlobalVariables.objclsGlobalVariables.G_sProjectName != null && GlobalVariables.objclsGlobalVariables.G_sProjectName != "" && !GlobalVariables.objclsGlobalVariables.bQuickSizing && !bIsCallFromReportForm)
                {
                    UpdateSpecSheetDataTable(ref dtSpecSheet, iLineItemID,iRevision);
                }
                else
                {
                    UpdateQuickSizingSpecSheetDataTable(ref dtSpecSheet, iLineItemID);
                }
                AssignReportDataSourceToReport(ref rdSpecSheet, "DataSet", ref dtSpecSheet);
                string revNo = "";
                // The revision suffix is added only when separate PDF files are chosen, e.g.
                // revision 2 gives "_Rev2".
                if (rdbSeparatePdfFiles.IsChecked == true)
                {
                    revNo = "_Rev" + iRevision;
                }
                if (!GlobalVariables.objclsGlobalVariables.bQuickSizing)
                {
                    CreatePDFFile(DateTime.Now.ToString("yyyyMMddhhmmssffff").Replace("/", "") + "_" + iLineItemID.ToString() + revNo + "_SPEC");
                }
                else
                {
                    CreatePDFFile(DateTime.Now.ToString("yyyyMMddhhmmssffff").Replace("/", "") + "_" + iLineItemID.ToString() + revNo + "_SPEC");
                }

                /// Include safety valve and PED sizing sheet
                bool bSV = false;
                bool bPED = false;
                // In quick sizing, or when data has changed, the in-memory SafetyValve flags
                // decide; otherwise the stored Sizing row decides; with no row, the global flags
                // are used.
                if (GlobalVariables.objclsGlobalVariables.bQuickSizing || GlobalVariables.objclsGlobalVariables.G_bIsDataChanged)
                {
                    if (GlobalVariables.SafetyValve.IsSRVCalculated == true)
                    {
                        bSV = true;
                    }
                    else
                    {
                        bSV = false;
                    }
                    if (GlobalVariables.SafetyValve.IsPEDCalculated == true)
                    {
                        bPED = true;
                    }
                    else
                    {
                        bPED = false;
                    }
                }
                else if (dtLineItem.Rows.Count > 0)
                {
                    // The stored value is compared as text, so "True" or "true" count as set and
                    // anything else, including DBNull, counts as not set.
                    if (dtLineItem.Rows[0]["IsSRVCalculated"].ToString().ToLower() == "true")
                    {
                        bSV = true;
                    }
                    else
                    {
                        bSV = false;
                    }
                    if (dtLineItem.Rows[0]["IsPEDCalculated"].ToString().ToLower() == "true")
                    {
                        bPED = true;
                    }
                    else
                    {
                        bPED = false;
                    }
                }
                else
                {
                    bPED = GlobalVariables.SafetyValve.IsPEDCalculated;
                    bSV = GlobalVariables.SafetyValve.IsSRVCalculated;
                }
                // The safety valve sheet takes the next page number and its own PDF, marked "_SV".
                if (bSV == true)
                {
                    DataTable dtSafetyValveheet = new DataTable();
                    iSheet = iSheet + 1;
                    sPageFooter = "Page " + iSheet + " of " + iTotalSheet;
                    SetLocalReportPath("SafetyValveSheet.rdlc");
                    CreateSafetyValveSheetDataTable(ref dtSafetyValveheet);
                    UpdateSafetyValveSheetSheetDataTable(ref dtSafetyValveheet, iLineItemID,iRevision);
                    AssignReportDataSourceToReport(ref rdPEDSheet, "DataSet", ref dtSafetyValveheet);
                    CreatePDFFile(DateTime.Now.ToString("yyyyMMddhhmmssffff").Replace("/", "") + "_" + iLineItemID.ToString()+revNo+ "_SV");
                }
                // Both branches below take the same steps; in each, the project fill or the
                // quick-sizing fill is chosen by the same condition used for the spec sheet.
                if (bPED == true)
                {
                    DataTable dtPEDSheet = new DataTable();
                    if (GlobalVariables.objclsGlobalVariables.G_sProjectName != null && GlobalVariables.objclsGlobalVariables.G_sProjectName != "" && !GlobalVariables.objclsGlobalVariables.bQuickSizing && !bIsCallFromReportForm)
                    {
                        iSheet = iSheet + 1;
                        sPageFooter = "Page " + iSheet + " of " + iTotalSheet;
                        SetLocalReportPath("PEDSheet.rdlc");
                        CreatePEDSheetDataTable(ref dtPEDSheet);
                        if (GlobalVariables.objclsGlobalVariables.G_sProjectName != null && GlobalVariables.objclsGlobalVariables.G_sProjectName != "" && !GlobalVariables.objclsGlobalVariables.bQuickSizing && !bIsCallFromReportForm)
                        {
                            UpdatePEDSheetDataTable(ref dtPEDSheet, iLineItemID,iRevision);
                        }
                        else
                        {
                            UpdateQuickSizingPEDSheetDataTable(ref dtPEDSheet, iLineItemID);
                        }
                        AssignReportDataSourceToReport(ref rdPEDSheet, "DataSet", ref dtPEDSheet);
                        CreatePDFFile(DateTime.Now.ToString("yyyyMMddhhmmssffff").Replace("/", "") + "_" + iLineItemID.ToString()+revNo+ "_PED");
                    }
                    else
                    {
                        iSheet = iSheet + 1;
                        sPageFooter = "Page " + iSheet + " of " + iTotalSheet;
                        SetLocalReportPath("PEDSheet.rdlc");
                        CreatePEDSheetDataTable(ref dtPEDSheet);
                        if (GlobalVariables.objclsGlobalVariables.G_sProjectName != null && GlobalVariables.objclsGlobalVariables.G_sProjectName != "" && !GlobalVariables.objclsGlobalVariables.bQuickSizing && !bIsCallFromReportForm)
                        {
                            UpdatePEDSheetDataTable(ref dtPEDSheet, iLineItemID,iRevision);
                        }
                        else
                        {
                            UpdateQuickSizingPEDSheetDataTable(ref dtPEDSheet, iLineItemID);
                        }
                        AssignReportDataSourceToReport(ref rdPEDSheet, "DataSet", ref dtPEDSheet);
                        CreatePDFFile(DateTime.Now.ToString("yyyyMMddhhmmssffff").Replace("/", "") + "_" + iLineItemID.ToString() + revNo + "_PED");
                    }
                }
            }
            catch (Exception ex)
            {
                // One handler covers all sheets, so a failure skips the sheets still to come while
                // iSheet keeps any increments already made.
                frmMessageBox.ShowMsg(ex.ToString(), "Report Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }
        /// <summary>
        /// Defines the columns of the safety valve sheet table: header fields first, then four
        /// columns (unit, minimum, normal, maximum) for each measured quantity, then version
        /// fields. Columns.Add with only a name creates string columns. Calling it twice on one
        /// table throws on the duplicate names, which the handler shows.
        /// </summary>
        private void CreateSafetyValveSheetDataTable(ref DataTable dtSafetyValveheet)
        {
            try
            {
                dtSafetyValveheet.Columns.Add("lblApplicationVersion");
                dtSafetyValveheet.Columns.Add("lblValveDataVersion");
                dtSafetyValveheet.Columns.Add("LineId");
                dtSafetyValveheet.Columns.Add("ProjectName");
                dtSafetyValveheet.Columns.Add("TagNo");
                dtSafetyValveheet.Columns.Add("lblReleaseDate");
                dtSafetyValveheet.Columns.Add("ReleaseDate");
                dtSafetyValveheet.Columns.Add("lblArticleNo");
                dtSafetyValveheet.Columns.Add("ArticleNo");
                dtSafetyValveheet.Columns.Add("SubmittedBy");
                dtSafetyValveheet.Columns.Add("Company");
                dtSafetyValveheet.Columns.Add("ContactInfo");
                dtSafetyValveheet.Columns.Add("UserEmail");
                dtSafetyValveheet.Columns.Add("ReportDate");
                dtSafetyValveheet.Columns.Add("PageFooter");

                // Each quantity below follows the same UOM, MinVal, NormVal, MaxVal pattern, so a
                // new quantity needs all four names.
                dtSafetyValveheet.Columns.Add("MaxP1UOM");
                dtSafetyValveheet.Columns.Add("MaxP1MinVal");
                dtSafetyValveheet.Columns.Add("MaxP1NormVal");
                dtSafetyValveheet.Columns.Add("MaxP1MaxVal");

                dtSafetyValveheet.Columns.Add("InletPressUOM");
                dtSafetyValveheet.Columns.Add("InletPressMinVal");
                dtSafetyValveheet.Columns.Add("InletPressNormVal");
                dtSafetyValveheet.Columns.Add("InletPressMaxVal");


                dtSafetyValveheet.Columns.Add("FluidTypeUOM");
                dtSafetyValveheet.Columns.Add("FluidTypeMinVal");
                dtSafetyValveheet.Columns.Add("FluidTypeNormVal");
                dtSafetyValveheet.Columns.Add("FluidTypeMaxVal");




                dtSafetyValveheet.Columns.Add("FlowRateUOM");
                dtSafetyValveheet.Columns.Add("FlowRateMinVal");
                dtSafetyValveheet.Columns.Add("FlowRateNormVal");
                dtSafetyValveheet.Columns.Add("FlowRateMaxVal");

                dtSafetyValveheet.Columns.Add("KvValuesUOM");
                dtSafetyValveheet.Columns.Add("KvValuesMinVal");
                dtSafetyValveheet.Columns.Add("KvValuesNormVal");
                dtSafetyValveheet.Columns.Add("KvValuesMaxVal");

                dtSafetyValveheet.Columns.Add("KvsValuesUOM");
                dtSafetyValveheet.Columns.Add("KvsValuesMinVal");
                dtSafetyValveheet.Columns.Add("KvsValuesNormVal");
                dtSafetyValveheet.Columns.Add("KvsValuesMaxVal");

                dtSafetyValveheet.Columns.Add("MinDesnUOM");
                dtSafetyValveheet.Columns.Add("MinDesnMinVal");
                dtSafetyValveheet.Columns.Add("MinDesnNormVal");
                dtSafetyValveheet.Columns.Add("MinDesnMaxVal");

                dtSafetyValveheet.Columns.Add("ValveDataVersion");
                dtSafetyValveheet.Columns.Add("lblVGversion");
                dtSafetyValveheet.Columns.Add("VGversion");
            }
            catch (Exception ex)
            {
                // The method name in the caption tells this failure apart from the other report
                // errors.
                frmMessageBox.ShowMsg(ex.ToString(), "Report Error:CreateSafetyValveSheetDataTable()", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }
    }
}
