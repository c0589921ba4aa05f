/*
 * The Save and Compare Revision toolbar handlers of the sizing window, sharing the
 * global-variables singleton (project name, line ID, revision ID, save and quick-sizing flags) and
 * the clsObjectClass helper objects. Save checks the fluid name, then either opens the revision
 * dialog for an existing line item or stores a new one, first creating a project file from the
 * template database if no project is open. Compare can save pending changes, opens the comparison
 * dialog, then resolves the current line and revision again. Both handlers then rebuild the
 * line-item combo, reload the sizing and valve-finder panels and reset the toolbar buttons.
 */
using System.IO;
using System.Data;
using System.Windows;
using Microsoft.Win32;
using System.Windows.Input;
using System.Drawing.Imaging;
using System.Windows.Controls;
using System.Windows.Controls.DataVisualization.Charting;
using Control = System.Windows.Controls.Control;
using Label = System.Windows.Controls.Label;
using MessageBox = System.Windows.MessageBox;
using Path = System.IO.Path;
using System;
using System.IO.IsolatedStorage;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using System.Windows.Forms;
using Application = System.Windows.Application;
using Button = System.Windows.Controls.Button;
using ComboBox = System.Windows.Controls.ComboBox;
using ComboBoxItem = System.Windows.Controls.ComboBoxItem;
using ListBox = System.Windows.Controls.ListBox;
using RadioButton = System.Windows.Controls.RadioButton;
using TextBox = System.Windows.Controls.TextBox;
using TreeViewItem = System.Windows.Controls.TreeViewItem;
using UserControl = System.Windows.Controls.UserControl;


namespace Bratemex
{
    /// <summary>
    /// Interaction logic for frmSizingSelection.xaml
    /// </summary>
    public partial class frmSizingSelection : Window
    {
        #region Button Event Handelers
        /// <summary>
        /// Event handler for Save button click
        /// </summary>
        private void mnuItemsave_Click(object sender, RoutedEventArgs e)
        {
            // When the fluid selection's value is "57", a non-blank other-fluid name is required;
            // otherwise the field turns red, a localized message opens and nothing is saved.
            if (cmboxFluidName.SelectedValue.ToString() == "57" && 
                txtOtherFluidName.Text.Length >= 0 &&
                String.IsNullOrWhiteSpace(txtOtherFluidName.Text))
            {
                txtOtherFluidName.Background = (Brush)new BrushConverter().ConvertFromString("#FFB7052d");
                // Pumps pending Windows messages before the modal message box opens.
                System.Windows.Forms.Application.DoEvents();
                string sErrMsg = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resPlsEntrFluidName, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                frmMessageBox.ShowMsg(sErrMsg, string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resServiceConditions, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol), frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Info);
                return;
            }


            // Shows the active image while the save runs; the normal image is restored near the
            // end of the handler, or after the new-project dialog if that returns early.
            mnuItemsave.Background = new ImageBrush { ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_over_active_Save.png", UriKind.Absolute)), Stretch = Stretch.None, TileMode = TileMode.None };

            // The save-data object is created on demand, because the existence checks and
            // SaveLineItem below depend on it.
            if (clsObjectClass.objclsSaveData == null)
            {
                clsObjectClass.clsSaveData_Instance();
            }

            if (SGlobal.clsGlobalVariables.objclsGlobalVariables.bQuickSizing && SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sProjectName != "")                
            {
                SGlobal.clsGlobalVariables.objclsGlobalVariables.G_iLineID = clsObjectClass.objCommon.GetMaxLineId()+1;
            }

            // Without a project there is nothing to number against, so the line starts at 1; a
            // project file created below also sets it to 1.
            if (SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sProjectName == "" ||
                SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sProjectName == string.Empty)
            {
                SGlobal.clsGlobalVariables.objclsGlobalVariables.G_iLineID = 1;
            }

            // With a project open and a line item already in the sizing table, the save becomes a
            // revision save handled by frmSaveRevision, and the plain save below is skipped.
            if (SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sProjectName != "" && 
                clsObjectClass.objclsSaveData.IsLineItemExist("sizing"))
            {
                frmSaveRevision frmSaveRevObj = new frmSaveRevision();
                frmSaveRevObj.Owner = this;
                frmSaveRevObj.ShowDialog();
            }
            else
            {
                #region Create New Project If not available
                // No project is open yet: the user picks a new .mkp file, which is made from the
                // template database before the line item can be stored.
                if (SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sProjectName == "" ||
                    SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sProjectName == string.Empty)
                {
                    System.Windows.Forms.SaveFileDialog objNewSaveFileDialog = new System.Windows.Forms.SaveFileDialog();
                    
                    objNewSaveFileDialog.Filter = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resProjectFile, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + "|*.mkp";
                    objNewSaveFileDialog.Title = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resCalNewPrj, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                    // Starts the dialog in the user's documents folder under a ValvePilot
                    // subfolder.
                    objNewSaveFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\ValvePilot\\";
                    objNewSaveFileDialog.ValidateNames = true;

                    DialogResult objDialogResult = objNewSaveFileDialog.ShowDialog();

                    if (objDialogResult == System.Windows.Forms.DialogResult.OK)
                    {
                        try
                        {
                            System.IO.FileInfo newFile = new System.IO.FileInfo(objNewSaveFileDialog.FileName);
                            // For a chosen file "Pump.mkp" the project name becomes "Pump" and the
                            // file name "Pump.mkp"; Replace removes every ".mkp" in the name.
                            SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sProjectName = newFile.Name.Trim().Replace(".mkp", "");
                            SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sProjectFileName = newFile.Name.Trim();
                            SGlobal.clsGlobalVariables.objclsGlobalVariables.G_iLineID = 1;
                            string fileName = SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sProjectFileName.ToString();
                            string path = newFile.Directory.ToString();
                            string projectTemplateMDB = SGlobal.clsGlobalVariables.objclsGlobalVariables.sDBPath + "\\Database\\BratemexTemplate.mdb";
                            // The project file is made only if the template database exists;
                            // otherwise the names above stay set but no file or path is written.
                            if (File.Exists(projectTemplateMDB))
                            {
                                // File.Copy without the overwrite flag throws when the target
                                // exists, so any file already at the chosen path is deleted first.
                                if (File.Exists(path + @"\" + fileName))
                                {
                                    File.Delete(path + @"\" + fileName);
                                }
                                File.Copy(projectTemplateMDB, path + @"\" + fileName);

                                // The path is stored before GetConnectionString is called, so the
                                // global connection string is rebuilt once the new project path is
                                // in place.
                                SGlobal.clsGlobalVariables.objclsGlobalVariables.sProjectFilePath = path + @"\" + fileName;

                                //Set the global connection string ...

                                clsObjectClass.objCommon.GetConnectionString();
                            }
                        }
                        
                        catch (Exception Ex)
                        {
                            // On any failure the names are cleared, so the check below returns
                            // without saving into a half-made project.
                            MessageBox.Show("mnuNew : " + Ex.Message);
                            SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sProjectName = "";
                            SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sProjectFileName = "";
                        }
                    }

                    // Runs whether the dialog was confirmed or cancelled.
                    mnuItemsave.Background = new ImageBrush { ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Save.png", UriKind.Absolute)), Stretch = Stretch.None, TileMode = TileMode.None };

                    if (SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sProjectName != "" &&
                        SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sProjectName != string.Empty)
                    {
                        // The window title gets the project name, e.g. "<sTitle> : Pump".
                        Title = sTitle + " : " + SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sProjectName;
                    }
                    else
                    {
                        // Cancelled or failed creation ends the handler here, before any data is
                        // saved or buttons reset.
                        return;
                    }
                }
                #endregion

                // Leaving quick sizing: its banner is hidden, the line-item combo and
                // all-revisions box appear, the previous/next buttons are hidden, and Add is
                // enabled again.
                if (SGlobal.clsGlobalVariables.objclsGlobalVariables.bQuickSizing)
                {
                    txtQuickSizing.Visibility = Visibility.Hidden;
                    mnuQuickSizing.Background = new ImageBrush { ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Quick_Sizing.png", UriKind.Absolute)), Stretch = Stretch.None, TileMode = TileMode.None };

                    cboLineItemList.Visibility = Visibility.Visible;
                    chkShowAllRev.Visibility = Visibility.Visible;
                    btnPrevious.Visibility = Visibility.Hidden;
                    btnNextB.Visibility = Visibility.Hidden;

                    bIsLineItemAdded = false;
                    mnuItemADD.IsEnabled = true;
                    mnuItemADD.Background = new ImageBrush
                    {
                        ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Add.png", UriKind.Absolute)),
                        Stretch = Stretch.None,
                        TileMode = TileMode.None
                    };

                    // Adds an entry "1[Rev 0]" with LineIDTemp 1 to a copy of the combo's rows and
                    // binds that copy, so the first line shows before the list is reloaded from
                    // the project.
                    if (cboLineItemList.ItemsSource != null)
                    {
                        DataTable dt = ((DataView)cboLineItemList.ItemsSource).ToTable();

                        DataRow dr = dt.NewRow();
                        dr["LineID"] = "1[Rev 0]";
                        dr["LineIDTemp"] = 1;
                        dt.Rows.Add(dr);
                        // bInLoadLineIdList is held true only while BindComboBox runs.
                        bInLoadLineIdList = true;
                        clsObjectClass.objCommon.BindComboBox(ref cboLineItemList, dt);
                        bInLoadLineIdList = false;

                    }
                }

                // A plain save always starts at revision 0 with an empty revision comment.
                SGlobal.clsGlobalVariables.objclsGlobalVariables.G_iRevisionID = 0;
                SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sRevisionComment = "";

                if (clsObjectClass.objclsSaveData == null)
                {
                    clsObjectClass.clsSaveData_Instance();
                }

                // After the store, the flags mark the line item and data as saved and the entry as
                // not a revision save.
                clsObjectClass.objclsSaveData.SaveLineItem();
                SGlobal.clsGlobalVariables.objclsGlobalVariables.bIsLineItemSaved = true;
                SGlobal.clsGlobalVariables.objclsGlobalVariables.bIsDataSaved = true;
                isAddItemSaved = true;
                SGlobal.clsGlobalVariables.objclsGlobalVariables.bSavedAsRevision = false;

                // Single-revision view: the list is reloaded and the line shown before the save is
                // selected again; bInInitializeComponent is held true for the whole rebuild.
                if (chkShowAllRev.IsChecked==false)
                {
                    this.bInInitializeComponent = true;
                    string LineItemDesc = string.Empty;


                    if (this.cboLineItemList.Text != string.Empty)
                    {
                        // Keeps the part before '[', e.g. "5[Rev 2]" gives "5"; text without '['
                        // makes Substring throw, since IndexOf returns -1.
                        LineItemDesc = this.cboLineItemList.Text.Trim().Substring(0, this.cboLineItemList.Text.Trim().IndexOf('[')).ToString();
                    }

                    clsObjectClass.objclquaroDorSelection.LoadProjectLineItem(ref this.cboLineItemList);
                    if (this.cboLineItemList.Items.Count > 0)
                    {
                        cboLineItemList.Visibility = Visibility.Visible;
                        chkShowAllRev.Visibility = Visibility.Visible;
                    }

                    // Selects the first reloaded entry that begins with the kept ID plus "[Rev",
                    // e.g. "5[Rev 0]"; an empty kept ID matches the first entry.
                    foreach (DataRow dr in ((DataView)cboLineItemList.ItemsSource).ToTable().Rows)
                    {
                        if (dr["LineID"].ToString().StartsWith(LineItemDesc + "[Rev"))
                        {
                            cboLineItemList.Text = dr["LineID"].ToString();
                            break;
                        }
                    }

                    DataTable dt = ((DataView)cboLineItemList.ItemsSource).ToTable();
                    // Highest LineIDTemp in the list; the int cast needs a non-empty table, since
                    // Compute gives DBNull when there are no rows.
                    int IcurrentLine = (int)dt.Compute("Max(LineIDTemp)", "");

                    // When a row is selected, the highest line becomes current, e.g. a maximum of
                    // 7 sets G_iLineID to 7 and selects value "7".
                    if (cboLineItemList.SelectedValue != null && IcurrentLine != 0)
                    {
                        SGlobal.clsGlobalVariables.objclsGlobalVariables.G_iLineID = IcurrentLine;
                        cboLineItemList.SelectedValue = IcurrentLine.ToString();
                    }

                    // G_iLineID is read back from the selected value, so it always matches
                    // whatever the combo finally holds.
                    if (cboLineItemList.SelectedValue != null)
                    {
                        SGlobal.clsGlobalVariables.objclsGlobalVariables.G_iLineID = Convert.ToInt32(this.cboLineItemList.SelectedValue.ToString());
                    }

                    this.bInInitializeComponent = false;

                }
                else
                {
                    // All-revisions view: the combo's values are line descriptions, so the shown
                    // text is kept, the list is reloaded with revisions and that description
                    // selected again.
                    string iLINEDESC = cboLineItemList.Text;
                    this.bInInitializeComponent = true;
                    cboLineItemList.ItemsSource = null;
                    cboLineItemList.Items.Clear();
                    clsObjectClass.objclquaroDorSelection.LoadProjectLineItemWithRev(ref cboLineItemList);
                    cboLineItemList.SelectedValue = iLINEDESC;
                    // Single quotes are doubled so the description can sit inside the SQL string
                    // literal; the first matching LineIndex row supplies line and revision IDs.
                    string sqry = "Select LineID,RevisionID From LineIndex Where LineItemDesc = '" + iLINEDESC.Replace("'", "''") + "'";
                    DataTable dt = clsObjectClass.objCommon.FillDataTable(sqry, SGlobal.clsGlobalVariables.objclsGlobalVariables.sProjectConnString);
                    // Rows[0] needs the description to be found in LineIndex; an empty result
                    // throws here.
                    SGlobal.clsGlobalVariables.objclsGlobalVariables.G_iLineID = Convert.ToInt32(dt.Rows[0][0]);
                    SGlobal.clsGlobalVariables.objclsGlobalVariables.G_iRevisionID = Convert.ToInt32(dt.Rows[0][1]);
                    bInInitializeComponent = false;

                }

            }
            // With at least one line in the list, the sizing data is loaded again; PED, sizing and
            // valve-finder panels are filled only if bIquaroDorDataLoaded was set by
            // SetSizingData.
            if (cboLineItemList.Items.Count > 0)
            {
                clsObjectClass.objclquaroDorSelection.SetSizingData();
                if (SGlobal.clsGlobalVariables.objclsGlobalVariables.bIquaroDorDataLoaded)
                {
                    clsObjectClass.objclquaroDorSelection.SetPEDData();
                    LoadSizingData();
                    clsObjectClass.objclquaroDorSelection.SetValvefinderData();
                    LoadValveFinderData();
                }

                txtQuickSizing.Visibility = Visibility.Hidden;

                cboLineItemList.Visibility = Visibility.Visible;
                chkShowAllRev.Visibility = Visibility.Visible;
                // After the reload the form matches the stored data, so the change flag is
                // cleared.
                SGlobal.clsGlobalVariables.objclsGlobalVariables.G_bIsDataChanged = false;
                bIsLineItemAdded = false;

            }

            // Compare Revision is enabled or disabled by the selection helper's check, with a
            // matching button image.
            if (clsObjectClass.objclquaroDorSelection.IsCompareRevisionEnable())
            {
                mnuItemCompare.IsEnabled = true;
                mnuItemCompare.Background = new ImageBrush
                {
                    ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Compare_Revision.png", UriKind.Absolute)),
                    Stretch = Stretch.None,
                    TileMode = TileMode.None
                };
            }
            else
            {
                mnuItemCompare.IsEnabled = false;
                mnuItemCompare.Background = new ImageBrush
                {
                    ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_disable_Compare_Revision.png", UriKind.Absolute)),
                    Stretch = Stretch.None,
                    TileMode = TileMode.None
                };
            }

            // Once LineIndex holds a line item, Delete, Copy, Save As and Export to CSV are
            // enabled; this handler never disables them.
            if (clsObjectClass.objclsSaveData.IsLineItemExist("LineIndex"))
            {
                mnuItemDelete.IsEnabled = true;
                mnuItemDelete.Background = new ImageBrush
                {
                    ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Delete.png", UriKind.Absolute)),
                    Stretch = Stretch.None,
                    TileMode = TileMode.None
                };

                mnuItemCopy.IsEnabled = true;
                mnuItemCopy.Background = new ImageBrush
                {
                    ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Copy.png", UriKind.Absolute)),
                    Stretch = Stretch.None,
                    TileMode = TileMode.None
                };
                mnuSaveAs.IsEnabled = true;
                mnuSaveAs.Background = new ImageBrush
                {
                    ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Save_As.png", UriKind.Absolute)),
                    Stretch = Stretch.None,
                    TileMode = TileMode.None
                };

                mnuExportToCsv.IsEnabled = true;
                mnuExportToCsv.Background = new ImageBrush
                {
                    ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Export_to_CSV.png", UriKind.Absolute)),
                    Stretch = Stretch.None,
                    TileMode = TileMode.None
                };
            }

            // Any save leaves quick-sizing mode, resets the Save and Add buttons and updates
            // previous/next through EnableDisableNextPrev.
            SGlobal.clsGlobalVariables.objclsGlobalVariables.bQuickSizing = false;

            mnuItemsave.Background = new ImageBrush { ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Save.png", UriKind.Absolute)), Stretch = Stretch.None, TileMode = TileMode.None };
            bIsLineItemAdded = false;
            mnuItemADD.IsEnabled = true;
            mnuItemADD.Background = new ImageBrush
            {
                ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Add.png", UriKind.Absolute)),
                Stretch = Stretch.None,
                TileMode = TileMode.None
            };
            EnableDisableNextPrev();
        }

        /// <summary>
        /// Opens the revision comparison and afterwards sets the current line and revision again
        /// from the combo, reloading all panels to match.
        /// </summary>
        private void mnuItemCompare_Click(object sender, RoutedEventArgs e)
        {
            // Active image while the comparison runs; the normal one is set at the end.
            mnuItemCompare.Background = new ImageBrush { ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_over_active_Compare_Revision.png", UriKind.Absolute)), Stretch = Stretch.None, TileMode = TileMode.None };

            // Unsaved changes are handled before comparing: an existing line item opens the
            // revision dialog, otherwise the user is asked whether to save it as a new line item.
            if (SGlobal.clsGlobalVariables.objclsGlobalVariables.G_bIsDataChanged)
            {
                if (SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sProjectName != "" &&
                    clsObjectClass.objclsSaveData.IsLineItemExist("sizing"))
                {
                    frmSaveRevision frmSaveRevObj = new frmSaveRevision();
                    frmSaveRevObj.Owner = this;
                    frmSaveRevObj.ShowDialog();
                }
                else if (frmMessageBox.ShowMsg(string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resWant2SaveConfig, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol), "ValvePilot", frmMessageBox.MessageBoxButtons.YesNo, frmMessageBox.MessageBoxIcons.Question) == System.Windows.Forms.DialogResult.Yes)
                {
                    if (clsObjectClass.objclsSaveData == null)
                    {
                        clsObjectClass.clsSaveData_Instance();
                    }

                    clsObjectClass.objclsSaveData.SaveLineItem();
                }
            }

            frmRevisionCompare frmObj = new frmRevisionCompare();
            frmObj.Owner = this;
            // The wait cursor is set just before the modal comparison dialog opens.
            Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
            frmObj.ShowDialog();

            // Single-revision view: the selected line ID is kept, the list reloaded, and the entry
            // starting with that ID and "[" is shown again.
            if (chkShowAllRev.IsChecked==false)
            {
                bInInitializeComponent = true;
                // Needs a selected item; a null SelectedValue throws here.
                string sLineID = cboLineItemList.SelectedValue.ToString();
                cboLineItemList.ItemsSource = null;
                cboLineItemList.Items.Clear();

                SetFlowTextBoxes();
 
                clsObjectClass.objclquaroDorSelection.LoadProjectLineItem(ref cboLineItemList);


                // The loop does not break, so if several entries start with e.g. "5[", the last
                // one is shown.
                foreach (DataRow dr in ((DataView)cboLineItemList.ItemsSource).ToTable().Rows)
                {
                    if (dr["LineID"].ToString().StartsWith(sLineID + "["))
                    {
                        cboLineItemList.Text = dr["LineID"].ToString();
                    }
                }

                bInInitializeComponent = false;

                // The current line is taken from the combo after the rebuild, so it follows
                // whatever entry the loop selected.
                SGlobal.clsGlobalVariables.objclsGlobalVariables.G_iLineID = Convert.ToInt32(cboLineItemList.SelectedValue.ToString());

            }
            // All-revisions view: the selected description is looked up in LineIndex for its line
            // ID, and the entry is reselected by its "line[Rev n]" value.
            if (chkShowAllRev.IsChecked == true)
            {
                string sLineDesc = clsObjectClass.objfrmSizingSelection.cboLineItemList.SelectedValue.ToString();
                bInInitializeComponent = true;
                cboLineItemList.ItemsSource = null;
                cboLineItemList.Items.Clear();
                clsObjectClass.objclquaroDorSelection.LoadProjectLineItemWithRev(ref clsObjectClass.objfrmSizingSelection.cboLineItemList);
                cboLineItemList.SelectedValue = sLineDesc;
                string sqry = "Select LineID,RevisionID From LineIndex Where LineItemDesc = '" + sLineDesc.Replace("'", "''") + "'";
                DataTable dt = clsObjectClass.objCommon.FillDataTable(sqry, SGlobal.clsGlobalVariables.objclsGlobalVariables.sProjectConnString);
                SGlobal.clsGlobalVariables.objclsGlobalVariables.G_iLineID = Convert.ToInt32(dt.Rows[0][0]);
                // When bSaveAsCompareRevision is set, the newest revision of the line becomes
                // current; otherwise the revision stored with the description is used.
                if (SGlobal.clsGlobalVariables.objclsGlobalVariables.bSaveAsCompareRevision)
                {
                    SGlobal.clsGlobalVariables.objclsGlobalVariables.G_iRevisionID = clsObjectClass.objCommon.GetMaxRevId(SGlobal.clsGlobalVariables.objclsGlobalVariables.G_iLineID);
                }
                else
                {
                    SGlobal.clsGlobalVariables.objclsGlobalVariables.G_iRevisionID = Convert.ToInt32(dt.Rows[0][1]);
                }

                sLineDesc = SGlobal.clsGlobalVariables.objclsGlobalVariables.G_iLineID + "[Rev " + SGlobal.clsGlobalVariables.objclsGlobalVariables.G_iRevisionID + "]";

                cboLineItemList.SelectedValue = sLineDesc;
                bInInitializeComponent = false;

                // Viewing an older revision than the newest sets bSavedAsRevision, e.g. revision 1
                // when the newest is 3; revision 3 clears it.
                int iRevisionId = clsObjectClass.objCommon.GetMaxRevId(SGlobal.clsGlobalVariables.objclsGlobalVariables.G_iLineID);

                if (SGlobal.clsGlobalVariables.objclsGlobalVariables.G_iRevisionID < iRevisionId)
                {
                    SGlobal.clsGlobalVariables.objclsGlobalVariables.bSavedAsRevision = true;
                }
                else
                {
                    SGlobal.clsGlobalVariables.objclsGlobalVariables.bSavedAsRevision = false;
                }

                // Both save buttons are enabled again after an all-revisions compare.
                mnuItemsave.IsEnabled = true;
                mnuItemsave.Background = new ImageBrush { ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Save.png", UriKind.Absolute)), Stretch = Stretch.None, TileMode = TileMode.None };

                btnSave.IsEnabled = true;
                btnSave.Background = new ImageBrush { ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Save_icon.png", UriKind.Absolute)), Stretch = Stretch.None, TileMode = TileMode.None };
            }

            // Valve-finder fields are cleared before the sizing data is reloaded, so values from
            // the previous line do not remain when nothing new is loaded.
            ClearValveFinderdata();

            clsObjectClass.objclquaroDorSelection.SetSizingData();


            // Sizing, valve-finder and safety-valve data are filled only if SetSizingData set the
            // loaded flag.
            if (SGlobal.clsGlobalVariables.objclsGlobalVariables.bIquaroDorDataLoaded)
            {

                LoadSizingData();

                clsObjectClass.objclquaroDorSelection.SetValvefinderData();

                clsObjectClass.objclquaroDorSelection.SetSafetyValveData();

                LoadValveFinderData();

                
            }

            // A non-empty article shows the valve selection fields and the active Valve Finder
            // image; an empty one hides them and shows the normal image.
            if (SGlobal.clsGlobalVariables.ValveFinder.Instance().sArticle != String.Empty)
            {
                lblArticle.Visibility = lblValveSelection.Visibility = Visibility.Visible;
                txtblkApplication.Visibility = Visibility.Visible;
                txtMaterial.Visibility = Visibility.Visible;
                comboMaterial.Visibility = Visibility.Visible;
                txtConnection.Visibility = Visibility.Visible;
                comboConn.Visibility = Visibility.Visible;
                txtElastomers.Visibility = Visibility.Visible;
                comboElasto.Visibility = Visibility.Visible;
                txtblkType.Visibility = Visibility.Visible;
                brdType.Visibility = Visibility.Visible;
                txtblkType.Visibility = Visibility.Visible;
                brdApplication.Visibility = Visibility.Visible;
                txtArtDescription.Visibility = Visibility.Visible;
                TreeViewApplicationType.Visibility = Visibility.Visible;
                txtTypeDescription.Visibility = Visibility.Visible;
                btnValvefinder.Background = new ImageBrush { ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_over_active_Valve_Finder.png", UriKind.Absolute)), Stretch = Stretch.None, TileMode = TileMode.None };
            }
            else
            {
                lblArticle.Visibility = lblValveSelection.Visibility = Visibility.Hidden;
                txtblkApplication.Visibility = Visibility.Hidden;
                txtMaterial.Visibility = Visibility.Hidden;
                comboMaterial.Visibility = Visibility.Hidden;
                txtConnection.Visibility = Visibility.Hidden;
                comboConn.Visibility = Visibility.Hidden;
                txtElastomers.Visibility = Visibility.Hidden;
                comboElasto.Visibility = Visibility.Hidden;
                txtblkType.Visibility = Visibility.Hidden;
                brdType.Visibility = Visibility.Hidden;
                txtblkType.Visibility = Visibility.Hidden;
                brdApplication.Visibility = Visibility.Hidden;
                txtArtDescription.Visibility = Visibility.Hidden;
                TreeViewApplicationType.Visibility = Visibility.Hidden;
                txtTypeDescription.Visibility = Visibility.Hidden;

                btnValvefinder.Background = new ImageBrush { ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Valve_Finder.png", UriKind.Absolute)), Stretch = Stretch.None, TileMode = TileMode.None };
            }

            // After the reload the form matches the stored data, so the change flag is cleared and
            // the Compare button image reset.
            EnableDisableNextPrev();
            SGlobal.clsGlobalVariables.objclsGlobalVariables.G_bIsDataChanged = false;
            mnuItemCompare.Background = new ImageBrush { ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Compare_Revision.png", UriKind.Absolute)), Stretch = Stretch.None, TileMode = TileMode.None };
        }
        #endregion
    }
}
