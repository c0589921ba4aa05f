/*
 * Handles the Report menu click on the sizing selection window. It settles any unsaved sizing
 * change, rebuilds the line-item list when needed, reloads the sizing and valve-finder data for
 * the chosen line, then shows the report window modally and restores the menu buttons. The work
 * passes through shared global state: G_iLineID and G_iRevisionID pick the line item and revision
 * to load. The local copies GlobalLineID and GlobalRevId are written back after the clear and
 * reset calls, so the reload targets the chosen line. The flags bIsNavigating,
 * bInInitializeComponent, bIsReportClick and bIsLISavedFromReport mark phases of this handler that
 * other members of the window can test.
 */
using System;
using System.Linq;
using System.Windows;
using SGlobal;
using System.Windows.Media.Imaging;
using System.CodeDom.Compiler;
using System.Windows.Controls;
using System.Media;
using System.Windows.Threading;
using System.Windows.Media;
using SPLPDFMerger;
using Ionic.Zip;
using System.Data;
using Ionic.Zlib;


namespace Bratemex
{
    /// <summary>
    /// Interaction logic for frmSizingSelection.xaml
    /// </summary>
    public partial class frmSizingSelection : Window
    {
        #region [All Event]


        private void mnuReport_click(object sender, RoutedEventArgs e)
        {
            // Stays true for the whole handler and is cleared only after the report window has
            // closed and the menu buttons are restored.
            bIsNavigating = true;
            int GlobalLineID = 0;
            int GlobalRevId = 0;

            setSelectedButtonBackground(sender, e);
            SetMenueVisibility(false, false, false);

            // The locals start from the current globals, so the line and revision in use before
            // the click are reinstated later if no branch below changes them.
            GlobalLineID = clsGlobalVariables.objclsGlobalVariables.G_iLineID;
            GlobalRevId = clsGlobalVariables.objclsGlobalVariables.G_iRevisionID;

            // This compares against the shared white brush by reference. The save and reload block
            // runs only when the quick sizing menu's background is some other brush object.
            if (mnuQuickSizing.Background != Brushes.White)
            {
                // The save and reload work happens only when there are unsaved changes and a
                // project is open. Otherwise control goes straight to the project-level reload
                // below.
                if ((clsGlobalVariables.objclsGlobalVariables.G_bIsDataChanged) && clsGlobalVariables.objclsGlobalVariables.G_sProjectName != "")
                {
                    // The save helper is created lazily, so it must exist before IsLineItemExist
                    // or SaveLineItem is called.
                    if (clsObjectClass.objclsSaveData == null)
                        clsObjectClass.clsSaveData_Instance();

                    if (clsGlobalVariables.objclsGlobalVariables.G_sProjectName != "" && clsObjectClass.objclsSaveData.IsLineItemExist("sizing"))
                    {
                        // When a sizing line item already exists, saving is handed to the modal
                        // save-revision dialog. The IDs are read again after it returns, so any
                        // IDs it leaves in the globals are carried forward.
                        frmSaveRevision frmSaveRevisionName = new frmSaveRevision();
                        frmSaveRevisionName.Owner = this;
                        frmSaveRevisionName.ShowDialog();

                        GlobalLineID = clsGlobalVariables.objclsGlobalVariables.G_iLineID;
                        GlobalRevId = clsGlobalVariables.objclsGlobalVariables.G_iRevisionID;
                    }
                    else if (frmMessageBox.ShowMsg(string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resWant2SaveConfig, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol), "ValvePilot",
                           frmMessageBox.MessageBoxButtons.YesNo, frmMessageBox.MessageBoxIcons.Question) == System.Windows.Forms.DialogResult.Yes)
                    {

                        // Reached when the user answers Yes to the save prompt. The flag stays set
                        // through the save and is cleared once the Yes/No branches finish.
                        bIsLISavedFromReport = true;

                        if (clsObjectClass.objclsSaveData == null)
                            clsObjectClass.clsSaveData_Instance();

                        // In quick sizing with a project open, the new line gets the next free ID.
                        // For example, a highest existing ID of 4 gives 5.
                        if ((clsGlobalVariables.objclsGlobalVariables.bQuickSizing) && clsGlobalVariables.objclsGlobalVariables.G_sProjectName != "")
                            clsGlobalVariables.objclsGlobalVariables.G_iLineID = clsObjectClass.objCommon.GetMaxLineId() + 1;

                        // With no project name, the line ID is forced to 1. The two comparisons
                        // test the same empty value.
                        if (clsGlobalVariables.objclsGlobalVariables.G_sProjectName == "" || clsGlobalVariables.objclsGlobalVariables.G_sProjectName == string.Empty)
                            clsGlobalVariables.objclsGlobalVariables.G_iLineID = 1;

                        // SaveLineItem runs after the line ID is settled above. The locals are
                        // copied only after the save, so they hold the IDs that were actually
                        // stored.
                        clsObjectClass.objclsSaveData.SaveLineItem();
                        GlobalLineID = clsGlobalVariables.objclsGlobalVariables.G_iLineID;
                        GlobalRevId = clsGlobalVariables.objclsGlobalVariables.G_iRevisionID;
                        clsGlobalVariables.objclsGlobalVariables.bIsLineItemSaved = true;

                        clsGlobalVariables.objclsGlobalVariables.bIsDataSaved = true;

                        // The list is filled only when nothing is selected. It lists every
                        // revision when the "show all revisions" box is checked; a null checkbox
                        // state counts as unchecked.
                        if (cboLineItemList.SelectedValue == null)
                        {
                            if ((chkShowAllRev.IsChecked ?? false) && chkShowAllRev.IsChecked != null)
                                clsObjectClass.objclquaroDorSelection.LoadProjectLineItemWithRev(ref cboLineItemList);
                            else
                                clsObjectClass.objclquaroDorSelection.LoadProjectLineItem(ref cboLineItemList);
                        }

                        // Leaving quick sizing mode: the list is reloaded, the quick sizing text
                        // box is replaced by the line-item list and its checkbox, and the quick
                        // sizing flag is cleared.
                        if (txtQuickSizing.Visibility == Visibility.Visible)
                        {
                            clsObjectClass.objclquaroDorSelection.LoadProjectLineItem(ref cboLineItemList);

                            txtQuickSizing.Visibility = Visibility.Hidden;
                            cboLineItemList.Visibility = Visibility.Visible;
                            chkShowAllRev.Visibility = Visibility.Visible;

                            clsGlobalVariables.objclsGlobalVariables.bQuickSizing = false;
                        }
                        // Once a LineIndex entry exists, the Delete, Add, Copy, Save As and Export
                        // buttons are enabled and given their normal images.
                        if (clsObjectClass.objclsSaveData.IsLineItemExist("LineIndex"))
                        {
                            mnuItemDelete.IsEnabled = true;
                            mnuItemDelete.Background = new ImageBrush { ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Delete.png", UriKind.Absolute)), Stretch = Stretch.None, TileMode = TileMode.None };
                            mnuItemADD.IsEnabled = true;
                            mnuItemADD.Background = new ImageBrush { ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Add.png", UriKind.Absolute)), Stretch = Stretch.None, TileMode = TileMode.None };
                            mnuItemCopy.IsEnabled = true;
                            mnuItemCopy.Background = new ImageBrush { ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Copy.png", UriKind.Absolute)), Stretch = Stretch.None, TileMode = TileMode.None };
                            mnuSaveAs.IsEnabled = true;
                            mnuSaveAs.Background = new ImageBrush { ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Save_As.png", UriKind.Absolute)), Stretch = Stretch.None, TileMode = TileMode.None };
                            mnuExportToCsv.IsEnabled = true;
                            mnuExportToCsv.Background = new ImageBrush { ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Export_to_CSV.png", UriKind.Absolute)), Stretch = Stretch.None, TileMode = TileMode.None };
                        }
                    }
                    else
                    {
                        // Reached when the user answers No. The list is rebuilt and its last entry
                        // is selected. When all revisions are shown, the IDs come from a lookup by
                        // the selected description.
                        if ((chkShowAllRev.IsChecked ?? false) && chkShowAllRev.IsChecked != null)
                        {
                            // This flag is set while the list is rebuilt and is cleared once the
                            // IDs are settled.
                            bInInitializeComponent = true;
                            // ItemsSource is set to null first because WPF does not allow
                            // Items.Clear on a control that is bound to an items source.
                            cboLineItemList.ItemsSource = null;
                            cboLineItemList.Items.Clear();

                            clsObjectClass.objclquaroDorSelection.LoadProjectLineItemWithRev(ref cboLineItemList);
                            // The last entry is selected. With no entries the index becomes -1,
                            // which leaves nothing selected.
                            cboLineItemList.SelectedIndex = cboLineItemList.Items.Count - 1;

                            string sQuery = "Select LineID,RevisionID From LineIndex Where LineItemDesc = '" + Convert.ToString(cboLineItemList.SelectedValue).Replace("'", "''") + "'";
                            DataTable dt = clsObjectClass.objCommon.FillDataTable(sQuery, clsGlobalVariables.objclsGlobalVariables.sProjectConnString);

                            clsGlobalVariables.objclsGlobalVariables.G_iLineID = Convert.ToInt32(dt.Rows[0][0]);
                            clsGlobalVariables.objclsGlobalVariables.G_iRevisionID = Convert.ToInt32(dt.Rows[0][1]);

                            GlobalLineID = clsGlobalVariables.objclsGlobalVariables.G_iLineID;
                            GlobalRevId = clsGlobalVariables.objclsGlobalVariables.G_iRevisionID;
                            bInInitializeComponent = false;
                            bIsLineItemAdded = false;
                        }
                        else
                        {
                            bInInitializeComponent = true;
                            cboLineItemList.ItemsSource = null;
                            cboLineItemList.Items.Clear();
                            SetFlowTextBoxes();
                            clsObjectClass.objclquaroDorSelection.LoadProjectLineItem(ref cboLineItemList);

                            // The revision is taken as the highest one stored for the current line
                            // before the selection changes. It is set again below for the newly
                            // selected line.
                            clsGlobalVariables.objclsGlobalVariables.G_iRevisionID = clsObjectClass.objCommon.GetMaxRevId(clsGlobalVariables.objclsGlobalVariables.G_iLineID);

                            if (cboLineItemList.Items.Count > 0)
                            {
                                cboLineItemList.SelectedIndex = cboLineItemList.Items.Count - 1;
                                string sSelectedText = cboLineItemList.SelectedValue.ToString();

                                // This scans the table behind the list for a LineID text that
                                // starts with the selected value followed by "[". For example, a
                                // selected value of 3 matches "3[...". When several rows match,
                                // the last one sets the displayed text.
                                foreach (DataRow dr in ((DataView)cboLineItemList.ItemsSource).ToTable().Rows)
                                {
                                    if (dr["LineID"].ToString().StartsWith(sSelectedText + "["))
                                    {
                                        cboLineItemList.Text = dr["LineID"].ToString();
                                    }
                                }
                                // In this mode the selected value is the numeric line ID. The
                                // revision is then set to the highest one stored for that line.
                                clsGlobalVariables.objclsGlobalVariables.G_iLineID = Convert.ToInt32(cboLineItemList.SelectedValue.ToString());
                                clsGlobalVariables.objclsGlobalVariables.G_iRevisionID = clsObjectClass.objCommon.GetMaxRevId(clsGlobalVariables.objclsGlobalVariables.G_iLineID);
                            }

                            GlobalLineID = clsGlobalVariables.objclsGlobalVariables.G_iLineID;
                            GlobalRevId = clsGlobalVariables.objclsGlobalVariables.G_iRevisionID;
                            bInInitializeComponent = false;
                            bIsLineItemAdded = false;
                        }
                    }

                    bIsLISavedFromReport = false;

                    // The window data is cleared and reset first, and only then are the saved IDs
                    // written back. The IDs must come after the clearing so that SetSizingData
                    // reads the line chosen above.
                    ClearValveFinderdata();
                    ClearSizingGlobalData();
                    ClearServiceConditionTxtBx();
                    ResetUI();

                    clsGlobalVariables.objclsGlobalVariables.G_iLineID = GlobalLineID;
                    clsGlobalVariables.objclsGlobalVariables.G_iRevisionID = GlobalRevId;

                    // SetSizingData decides bIquaroDorDataLoaded, which gates the loads that
                    // follow.
                    clsObjectClass.objclquaroDorSelection.SetSizingData();

                    if (clsGlobalVariables.objclsGlobalVariables.bIquaroDorDataLoaded)
                    {
                        LoadSizingData();
                        clsObjectClass.objclquaroDorSelection.SetValvefinderData();
                        clsObjectClass.objclquaroDorSelection.SetSafetyValveData();
                        // bIsReportClick is true only around this call to LoadValveFinderData. The
                        // matching loads further down run without it.
                        bIsReportClick = true;
                        LoadValveFinderData();
                        bIsReportClick = false;
                        EnableDisableNextPrev();
                    }

                    // Marks the data as unchanged after the reload. The project block below still
                    // runs whenever a project is open.
                    clsGlobalVariables.objclsGlobalVariables.G_bIsDataChanged = false;
                }
            }

            // This runs whether or not the save block above ran. If a line item was added, the
            // list is rebuilt and the last entry is loaded; otherwise the current line is just
            // reloaded.
            if (!string.IsNullOrEmpty(clsGlobalVariables.objclsGlobalVariables.G_sProjectName))
            {
                if (bIsLineItemAdded)
                {
                    if ((chkShowAllRev.IsChecked ?? false) && chkShowAllRev.IsChecked != null)
                    {
                        bInInitializeComponent = true;
                        cboLineItemList.ItemsSource = null;
                        cboLineItemList.Items.Clear();

                        clsObjectClass.objclquaroDorSelection.LoadProjectLineItemWithRev(ref cboLineItemList);
                        
                        // The last entry is selected only when the list has entries.
                        if (cboLineItemList.Items.Count > 0)
                        { 
                            cboLineItemList.SelectedIndex = cboLineItemList.Items.Count - 1; 
                        }

                        // The IDs are looked up by the selected description in the same way as in
                        // the save block above, with single quotes doubled.
                        string sQuery = "Select LineID,RevisionID From LineIndex Where LineItemDesc = '" + Convert.ToString(cboLineItemList.SelectedValue).Replace("'", "''") + "'";
                        DataTable dt = clsObjectClass.objCommon.FillDataTable(sQuery, clsGlobalVariables.objclsGlobalVariables.sProjectConnString);

                        clsGlobalVariables.objclsGlobalVariables.G_iLineID = Convert.ToInt32(dt.Rows[0][0]);
                        clsGlobalVariables.objclsGlobalVariables.G_iRevisionID = Convert.ToInt32(dt.Rows[0][1]);

                        GlobalLineID = clsGlobalVariables.objclsGlobalVariables.G_iLineID;
                        GlobalRevId = clsGlobalVariables.objclsGlobalVariables.G_iRevisionID;
                        bInInitializeComponent = false;
                    }
                    else
                    {
                        bInInitializeComponent = true;
                        cboLineItemList.ItemsSource = null;
                        cboLineItemList.Items.Clear();
                        SetFlowTextBoxes();
                        clsObjectClass.objclquaroDorSelection.LoadProjectLineItem(ref cboLineItemList);
                        if (cboLineItemList.Items.Count > 0)
                        {
                            cboLineItemList.SelectedIndex = cboLineItemList.Items.Count - 1;
                        }
                        // Convert.ToInt32 returns 0 for a null value, so an empty list gives line
                        // ID 0 here. The display-text scan below is skipped when nothing is
                        // selected.
                        clsGlobalVariables.objclsGlobalVariables.G_iLineID = Convert.ToInt32(cboLineItemList.SelectedValue);
                        clsGlobalVariables.objclsGlobalVariables.G_iRevisionID = clsObjectClass.objCommon.GetMaxRevId(clsGlobalVariables.objclsGlobalVariables.G_iLineID);
                        if (cboLineItemList.SelectedValue != null)
                        {
                            string sSelectedText = cboLineItemList.SelectedValue.ToString();

                            foreach (DataRow dr in ((DataView)cboLineItemList.ItemsSource).ToTable().Rows)
                            {
                                if (dr["LineID"].ToString().StartsWith(sSelectedText + "["))
                                {
                                    cboLineItemList.Text = dr["LineID"].ToString();
                                }
                            }
                        }
                   
                        GlobalLineID = clsGlobalVariables.objclsGlobalVariables.G_iLineID;
                        GlobalRevId = clsGlobalVariables.objclsGlobalVariables.G_iRevisionID;
                        bInInitializeComponent = false;
                    }

                    // Same order as above: clear and reset, write back the chosen IDs, then reload
                    // through SetSizingData.
                    ClearValveFinderdata();
                    ClearSizingGlobalData();
                    ClearServiceConditionTxtBx();
                    ResetUI();

                    clsGlobalVariables.objclsGlobalVariables.G_iLineID = GlobalLineID;
                    clsGlobalVariables.objclsGlobalVariables.G_iRevisionID = GlobalRevId;

                    clsObjectClass.objclquaroDorSelection.SetSizingData();

                    if (clsGlobalVariables.objclsGlobalVariables.bIquaroDorDataLoaded)
                    {
                        LoadSizingData();
                        clsObjectClass.objclquaroDorSelection.SetValvefinderData();
                        clsObjectClass.objclquaroDorSelection.SetSafetyValveData();
                        LoadValveFinderData();
                        EnableDisableNextPrev();
                    }

                    clsGlobalVariables.objclsGlobalVariables.G_bIsDataChanged = false;
                }
                else
                {
                    // No line item was added, so the current IDs are reloaded without rebuilding
                    // the list.
                    clsObjectClass.objclquaroDorSelection.SetSizingData();

                    if (clsGlobalVariables.objclsGlobalVariables.bIquaroDorDataLoaded)
                    {
                        LoadSizingData();
                        clsObjectClass.objclquaroDorSelection.SetValvefinderData();
                        clsObjectClass.objclquaroDorSelection.SetSafetyValveData();
                        LoadValveFinderData();
                        EnableDisableNextPrev();
                    }

                    clsGlobalVariables.objclsGlobalVariables.G_bIsDataChanged = false;
                }
            }
            // The line-item list and its checkbox are shown only when the list has at least one
            // entry.
            if ((cboLineItemList.Items.Count) > 0)
            {
                cboLineItemList.Visibility = Visibility.Visible;
                chkShowAllRev.Visibility = Visibility.Visible;
            }
            else
            {
                cboLineItemList.Visibility = Visibility.Hidden;
        
                chkShowAllRev.Visibility = Visibility.Hidden;

                if (clsGlobalVariables.objclsGlobalVariables.G_sProjectName != "")
                {
                    clsGlobalVariables.objclsGlobalVariables.G_iLineID = 1;
                    clsGlobalVariables.objclsGlobalVariables.G_iRevisionID = 0;
                    clsGlobalVariables.objclsGlobalVariables.G_sRevisionComment = "";
                    ClearValveFinderdata();

                    objclscommon.InitializePED();
                    clsObjectClass.objCommon.InitializeData();
                    clsGlobalVariables.Sizing.G_sInputFluidType = clsGlobalVariables.e_FluidType.L.ToString();
                    SetMode();
                    SetFlowTextBoxes();
                }
            }

            // The report window is modal, so the rest of this handler runs only after it closes.
            frmReport frmReportID = new frmReport();
            frmReportID.Owner = this;

            frmReportID.ShowDialog();

            bInInitializeComponent = false;

            // The Report button gets its normal image back.
            mnuReport.Background = new ImageBrush { ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Report.png", UriKind.Absolute)), Stretch = Stretch.None, TileMode = TileMode.None };

            // The edit and export buttons are enabled whenever the list has entries, whichever
            // path was taken above.
            if (cboLineItemList.Items.Count > 0)
            {
                mnuItemDelete.IsEnabled = true;
                mnuItemDelete.Background = new ImageBrush { ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Delete.png", UriKind.Absolute)), Stretch = Stretch.None, TileMode = TileMode.None };
                mnuItemADD.IsEnabled = true;
                mnuItemADD.Background = new ImageBrush { ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Add.png", UriKind.Absolute)), Stretch = Stretch.None, TileMode = TileMode.None };
                mnuItemCopy.IsEnabled = true;
                mnuItemCopy.Background = new ImageBrush { ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Copy.png", UriKind.Absolute)), Stretch = Stretch.None, TileMode = TileMode.None };
                mnuSaveAs.IsEnabled = true;
                mnuSaveAs.Background = new ImageBrush { ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Save_As.png", UriKind.Absolute)), Stretch = Stretch.None, TileMode = TileMode.None };
                mnuExportToCsv.IsEnabled = true;
                mnuExportToCsv.Background = new ImageBrush { ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Export_to_CSV.png", UriKind.Absolute)), Stretch = Stretch.None, TileMode = TileMode.None };
            }

            bIsNavigating = false;

            if (!string.IsNullOrEmpty(clsGlobalVariables.objclsGlobalVariables.G_sProjectName))
            {
                // bSavedAsRevision is true when the current revision is older than the newest
                // stored for the line. For example, revision 1 with a highest of 3 gives true, and
                // revision 3 gives false.
                int RevId = clsObjectClass.objCommon.GetMaxRevId(clsGlobalVariables.objclsGlobalVariables.G_iLineID);

                if ((clsGlobalVariables.objclsGlobalVariables.G_iRevisionID < RevId))
                {
                    clsGlobalVariables.objclsGlobalVariables.bSavedAsRevision = true;
                }
                else
                {
                    clsGlobalVariables.objclsGlobalVariables.bSavedAsRevision = false;
                }
            }
            // Cleared so the next click does not rebuild the list unless a line item is added
            // again.
            bIsLineItemAdded = false;
        }
        #endregion
    }
}
