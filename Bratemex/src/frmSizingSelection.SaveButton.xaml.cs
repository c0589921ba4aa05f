/*
 * Handles the save button of the sizing window and the menu and button state around it. The click
 * handler checks the fluid name, sets the line ID, and then takes one of two paths. If a project
 * is open and a sizing line item exists, it opens a revision dialog and reloads the data.
 * Otherwise it creates a project file from a template database when needed, saves the line item
 * and rebuilds the line-item combo. It then sets the enabled state and images of the item menu
 * entries. State is shared through the global variables singleton (project name, line and revision
 * IDs, saved and changed flags) and through the objects held by clsObjectClass. Two helpers switch
 * the controls between quick-sizing and project mode and copy a per-user preferences database, and
 * the project menu button opens or closes its submenu.
 */
using System;
using System.Linq;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

using System.Windows.Forms;
using System.Data;

using SGlobal;
using Bratemex;

namespace Bratemex
{
    /// <summary>
    /// Interaction logic for frmSizingSelection.xaml
    /// </summary>
    public partial class frmSizingSelection : Window
    {
        #region ButtonEvents
        /// <summary>
        /// The order matters here: validate the fluid name, choose the line ID, save through either
        /// the revision path or the new-item path, rebuild the line-item list, then set the menu
        /// enablement from what the project now contains. Every exit after the validation step
        /// leaves the save button with its normal image.
        /// </summary>
        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            // Stops the save before anything is written when the fluid combo's selected value is
            // "57" and the other-fluid text box is empty or only whitespace. SelectedValue must
            // not be null here, because ToString is called on it directly.
            if (cmboxFluidName.SelectedValue.ToString() == "57" && txtOtherFluidName.Text.Length >= 0 && string.IsNullOrWhiteSpace(txtOtherFluidName.Text))
            {
                // Marks the empty text box with a background color built from a hex string, so the
                // user can see which field the message refers to.
                txtOtherFluidName.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#FFB7052d");
                // Processes pending Windows Forms messages before the modal message box opens.
                System.Windows.Forms.Application.DoEvents();
                // The resource text is formatted with the preferred culture and receives the
                // culture symbol as its format argument. The same pattern is used for the title
                // and for the save dialog strings.
                string sMessage = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, global::Bratemex.LanguageResources.Resource.resPlsEntrFluidName, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                frmMessageBox.ShowMsg(sMessage, string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, global::Bratemex.LanguageResources.Resource.resServiceConditions, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol), frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Info);
                return;
            }
            // Shows the active save image while the save runs. It is set back to the normal image
            // at the end of the handler, and also in the new-project branch before that branch can
            // return early.
            btnSave.Background = new ImageBrush
            {
                ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_over_active_Save_icon.png", UriKind.Absolute)),
                Stretch = System.Windows.Media.Stretch.None,
                TileMode = System.Windows.Media.TileMode.None,
            };

            // The save-data object is created on first use, because the existence check below
            // calls it.
            if (clsObjectClass.objclsSaveData == null)
            {
                clsObjectClass.clsSaveData_Instance();
            }

            if (clsGlobalVariables.objclsGlobalVariables.bQuickSizing && SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sProjectName != "")
            {
                clsGlobalVariables.objclsGlobalVariables.G_iLineID = clsObjectClass.objCommon.GetMaxLineId() + 1;
            }
            // With no project open the line ID is always 1. This overrides the quick-sizing
            // assignment above, which only runs when a project name exists.
            if (SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sProjectName == "" || SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sProjectName == string.Empty)
            {
                SGlobal.clsGlobalVariables.objclsGlobalVariables.G_iLineID = 1;
            }

            // A project is open and a line item exists for "sizing": the save becomes a revision
            // through the dialog, and the new-item path in the else branch is skipped.
            if (SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sProjectName != "" && clsObjectClass.objclsSaveData.IsLineItemExist("sizing"))
            {
                frmSaveRevision objfrmSaveRevision = new frmSaveRevision();
                objfrmSaveRevision.Owner = this;
                // ShowDialog blocks until the revision dialog closes. The reload below runs
                // regardless of how the dialog was closed, because its result is not checked.
                objfrmSaveRevision.ShowDialog();
                if (cboLineItemList.Items.Count > 0)
                {
                    clsObjectClass.objclquaroDorSelection.SetSizingData();
                    // PED, sizing and valve finder data are reloaded only when the global
                    // data-loaded flag is set.
                    if (clsGlobalVariables.objclsGlobalVariables.bIquaroDorDataLoaded)
                    {
                        clsObjectClass.objclquaroDorSelection.SetPEDData();
                        LoadSizingData();
                        clsObjectClass.objclquaroDorSelection.SetValvefinderData();
                        // Both calculated flags are captured before LoadValveFinderData and
                        // written back after it. Whatever values that call leaves in them are
                        // therefore replaced by the values held before it ran.
                        bool bPED = SGlobal.clsGlobalVariables.SafetyValve.IsPEDCalculated;
                        bool bSRV = SGlobal.clsGlobalVariables.SafetyValve.IsSRVCalculated;
                        LoadValveFinderData();
                        SGlobal.clsGlobalVariables.SafetyValve.IsPEDCalculated = bPED;
                        SGlobal.clsGlobalVariables.SafetyValve.IsSRVCalculated = bSRV;
                    }
                }
            }

            else
            {
                // No project is open yet, so the user first chooses where the new project file
                // will be created.
                if (SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sProjectName == "" || SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sProjectName == string.Empty)
                {
                    SaveFileDialog f = new SaveFileDialog();
                    // The filter pairs a localized label with the *.mkp pattern, so only that
                    // extension is offered.
                    f.Filter = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, global::Bratemex.LanguageResources.Resource.resProjectFile, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + "|*.mkp";
                    f.Title = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, global::Bratemex.LanguageResources.Resource.resCalNewPrj, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                    // Starts the dialog in a fixed subfolder of the user's Personal (Documents)
                    // folder.
                    f.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\ValvePilot\";
                    f.ValidateNames = true;
                    DialogResult createSaveDialogResult = f.ShowDialog();
                    if (createSaveDialogResult == System.Windows.Forms.DialogResult.OK)
                    {
                        try
                        {
                            // The project name, file name and line ID are assigned before the
                            // template copy. If the copy fails, the catch reports the error and
                            // clears the project name.
                            FileInfo myFileInfo = new FileInfo(f.FileName);
                            // The project name is the file name with ".mkp" removed, for example
                            // "Plant A.mkp" gives "Plant A". The file name keeps its extension,
                            // and the line ID restarts at 1 for the new project.
                            SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sProjectName = myFileInfo.Name.Trim().Replace(".mkp", "");
                            SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sProjectFileName = myFileInfo.Name.Trim();
                            SGlobal.clsGlobalVariables.objclsGlobalVariables.G_iLineID = 1;

                            string sProjectFileName = SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sProjectFileName.ToString();
                            string sProjectFileFolderPath = myFileInfo.Directory.ToString();
                            // The new project file is a copy of the template database found under
                            // the configured database path.
                            string sDBPath = SGlobal.clsGlobalVariables.objclsGlobalVariables.sDBPath + @"\Database\BratemexTemplate.mdb";
                            // If the template file is missing, nothing is copied and
                            // sProjectFilePath is not set, but the project name assigned above
                            // stays in place.
                            if (File.Exists(sDBPath))
                            {
                                // The file the user chose is deleted first, because File.Copy
                                // without the overwrite argument throws when the destination
                                // already exists.
                                if (File.Exists(sProjectFileFolderPath + "\\" + sProjectFileName))
                                {
                                    File.Delete(sProjectFileFolderPath + "\\" + sProjectFileName);
                                }
                                File.Copy(sDBPath, sProjectFileFolderPath + "\\" + sProjectFileName);
                                SGlobal.clsGlobalVariables.objclsGlobalVariables.sProjectFilePath = sProjectFileFolderPath + "\\" + sProjectFileName;
                                // Runs only after the new project file path has been stored in the
                                // global variables.
                                clsObjectClass.objCommon.GetConnectionString();
                            }
                        }
                        catch (Exception ex)
                        {
                            // Clearing the project name makes the name check after the dialog
                            // fail, so the handler returns without saving the line item.
                            SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sProjectName = "";
                            System.Windows.MessageBox.Show("mnuNew : " + ex.Message);
                        }
                    }
                    // Restores the normal save image whether the dialog was confirmed, cancelled
                    // or failed.
                    btnSave.Background = new ImageBrush
                    {
                        ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Save_icon.png", UriKind.Absolute)),
                        Stretch = System.Windows.Media.Stretch.None,
                        TileMode = System.Windows.Media.TileMode.None,

                    };
                    // The window title shows the project name. A cancelled dialog or a failed copy
                    // leaves the name empty, and the handler then stops here.
                    if (SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sProjectName != "")
                    {
                        Title = sTitle + " : " + SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sProjectName;
                    }
                    else
                    {
                        return;
                    }
                }
                // With a project open, the window leaves quick-sizing mode: the quick-sizing label
                // is hidden and the line-item combo and show-all-revisions box become visible.
                if (SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sProjectName != string.Empty)
                {
                    txtQuickSizing.Visibility = Visibility.Hidden;
                    mnuQuickSizing.Background = new ImageBrush
                    {
                        ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Quick_Sizing.png", UriKind.Absolute)),
                        Stretch = System.Windows.Media.Stretch.None,
                        TileMode = System.Windows.Media.TileMode.None,
                    };
                    cboLineItemList.Visibility = Visibility.Visible;
                    chkShowAllRev.Visibility = Visibility.Visible;
                    // The initial line-item list is built only when the line ID is 1, which is the
                    // value every new-project and no-project path sets above.
                    if (SGlobal.clsGlobalVariables.objclsGlobalVariables.G_iLineID == 1)
                    {
                        SetInitialLineItemList();
                    }
                    btnPrevious.Visibility = Visibility.Hidden;
                    btnNextB.Visibility = Visibility.Hidden;
                    bIsLineItemAdded = false;
                    mnuItemADD.IsEnabled = true;
                    mnuItemADD.Background = new ImageBrush
                    {
                        ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Add.png", UriKind.Absolute)),
                        Stretch = System.Windows.Media.Stretch.None,
                        TileMode = System.Windows.Media.TileMode.None,
                    };
                    MnuItm.FontWeight = FontWeights.Normal;
                    MnuUti.FontWeight = FontWeights.Normal;
                    // This is the same call MnuPrj_Click makes when it opens the project submenu.
                    SetMenueVisibility(true, false, false);
                }
                // Quick sizing, the revision ID and the revision comment are reset before
                // SaveLineItem runs, so the save sees revision 0 with an empty comment.
                clsGlobalVariables.objclsGlobalVariables.bQuickSizing = false;
                clsGlobalVariables.objclsGlobalVariables.G_iRevisionID = 0;
                clsGlobalVariables.objclsGlobalVariables.G_sRevisionComment = "";
                // The save-data object is checked again here, because this path can be reached
                // after a new project was created.
                if (clsObjectClass.objclsSaveData == null)
                {
                    clsObjectClass.clsSaveData_Instance();
                }

                // The saved flags and isAddItemSaved are set only after SaveLineItem returns. If
                // it throws, they keep their earlier values.
                clsObjectClass.objclsSaveData.SaveLineItem();
                clsGlobalVariables.objclsGlobalVariables.bIsLineItemSaved = true;
                clsGlobalVariables.objclsGlobalVariables.bIsDataSaved = true;
                isAddItemSaved = true;
                clsGlobalVariables.objclsGlobalVariables.bSavedAsRevision = false;
                {
                    // IsChecked is a nullable bool, so only an explicit false takes this branch. A
                    // checked or indeterminate box rebuilds the list with all revisions.
                    if (chkShowAllRev.IsChecked == false)
                    {
                        // An empty combo text skips the refresh, because the line number is read
                        // from that text.
                        if (cboLineItemList.Text != "")
                        {
                            // bInInitializeComponent is held true while the combo is rebuilt and
                            // set back to false when the rebuild is done.
                            bInInitializeComponent = true;
                            // Keeps the line number before the bracket, so "3[Rev 1] - Pump" gives
                            // "3".
                            string sLineItem = cboLineItemList.Text.Trim().Substring(0, cboLineItemList.Text.Trim().IndexOf('[')).ToString();
                            clsObjectClass.objclquaroDorSelection.LoadProjectLineItem(ref cboLineItemList);
                            SGlobal.clsGlobalVariables.objclsGlobalVariables.bIsLineItemSaved = false;
                            if (((System.Data.DataView)cboLineItemList.ItemsSource).ToTable().Rows.Count <= 0)
                            {
                                DataTable dtLine = ((System.Data.DataView)cboLineItemList.ItemsSource).ToTable();
                                DataRow drNewLine = dtLine.NewRow();

                                if (SGlobal.clsGlobalVariables.Sizing.G_sTagDescription != string.Empty)
                                {
                                    // With the tag description "Pump" the entry reads "1[Rev 0] -
                                    // Pump". Without a description it is just "1[Rev 0]".
                                    drNewLine["LineID"] = "1[Rev 0]" + " - " + SGlobal.clsGlobalVariables.Sizing.G_sTagDescription;
                                }
                                else
                                {
                                    drNewLine["LineID"] = "1[Rev 0]";
                                }
                                // LineIDTemp holds the numeric line ID for the added row.
                                drNewLine["LineIDTemp"] = 1;
                                dtLine.Rows.Add(drNewLine);
                                // bInLoadLineIdList is true only while BindComboBox rebinds the
                                // combo.
                                bInLoadLineIdList = true;
                                clsObjectClass.objCommon.BindComboBox(ref cboLineItemList, dtLine);
                                bInLoadLineIdList = false;
                            }
                            else
                            {
                                // Selects the first row of the same line: "3[Rev" matches "3[Rev
                                // 2] - Pump" but not "13[Rev 0]", because StartsWith compares from
                                // the first character.
                                foreach (DataRow linecomboitem in ((System.Data.DataView)cboLineItemList.ItemsSource).ToTable().Rows)
                                {
                                    if (linecomboitem["LineID"].ToString().StartsWith(sLineItem + "[Rev"))
                                    {
                                        cboLineItemList.Text = linecomboitem["LineID"].ToString();
                                        break;
                                    }
                                }
                                // This selection replaces the match found above: with more than
                                // one item the last entry is selected, otherwise the first.
                                if (cboLineItemList.Items.Count > 1)
                                {
                                    cboLineItemList.SelectedIndex = cboLineItemList.Items.Count - 1;
                                }
                                else
                                {
                                    cboLineItemList.SelectedIndex = 0;
                                }
                                // The global line ID comes from the selected value, which must
                                // convert to an integer.
                                SGlobal.clsGlobalVariables.objclsGlobalVariables.G_iLineID = Convert.ToInt32(cboLineItemList.SelectedValue.ToString());
                            }
                            bInInitializeComponent = false;
                        }
                    }
                    else
                    {
                        // In show-all-revisions mode the list is rebuilt and the previous text is
                        // reselected. Line and revision IDs are then looked up by that
                        // description. Single quotes are doubled so the description is a valid SQL
                        // literal. The IDs are updated only when a matching row is found.
                        string sLineID = cboLineItemList.Text;
                        bInInitializeComponent = true;
                        // ItemsSource is cleared first, because WPF throws when Items is changed
                        // while an ItemsSource is bound.
                        cboLineItemList.ItemsSource = null;
                        cboLineItemList.Items.Clear();
                        clsObjectClass.objclquaroDorSelection.LoadProjectLineItemWithRev(ref cboLineItemList);
                        // Reselects the earlier text by value in the rebuilt list.
                        cboLineItemList.SelectedValue = sLineID;
                        string sQ = "Select LineID,RevisionID From LineIndex Where LineItemDesc = '" + sLineID.Replace("'", "''") + "'";
                        // Queries the project database through the project connection string. Only
                        // the first matching row supplies the line and revision IDs.
                        DataTable dt = clsObjectClass.objCommon.FillDataTable(sQ, SGlobal.clsGlobalVariables.objclsGlobalVariables.sProjectConnString);
                        if (dt != null && dt.Rows.Count > 0)
                        {
                            SGlobal.clsGlobalVariables.objclsGlobalVariables.G_iLineID = Convert.ToInt32(dt.Rows[0][0]);
                            SGlobal.clsGlobalVariables.objclsGlobalVariables.G_iRevisionID = Convert.ToInt32(dt.Rows[0][1]);
                        }
                        bInInitializeComponent = false;
                    }
                }
            }
            // Runs after both save paths: with at least one line item present, the project
            // controls are shown and the data-changed flag is cleared.
            if (cboLineItemList.Items.Count > 0)
            {
                txtQuickSizing.Visibility = Visibility.Hidden;
                cboLineItemList.Visibility = Visibility.Visible;
                chkShowAllRev.Visibility = Visibility.Visible;
                clsGlobalVariables.objclsGlobalVariables.G_bIsDataChanged = false;
                bIsLineItemAdded = false;
            }
            // The compare entry is enabled or disabled, and given the matching image, according to
            // IsCompareRevisionEnable.
            if (clsObjectClass.objclquaroDorSelection.IsCompareRevisionEnable())
            {
                mnuItemCompare.IsEnabled = true;
                mnuItemCompare.Background = new ImageBrush
                {
                    ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Compare_Revision.png", UriKind.Absolute)),
                    Stretch = System.Windows.Media.Stretch.None,
                    TileMode = System.Windows.Media.TileMode.None,
                };
            }
            else
            {
                mnuItemCompare.IsEnabled = false;
                mnuItemCompare.Background = new ImageBrush
                {
                    ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_disable_Compare_Revision.png", UriKind.Absolute)),
                    Stretch = System.Windows.Media.Stretch.None,
                    TileMode = System.Windows.Media.TileMode.None,
                };
            }

            // Delete, copy, save-as and CSV export are enabled when a "LineIndex" item exists.
            // This method never disables them when none exists.
            if (clsObjectClass.objclsSaveData.IsLineItemExist("LineIndex"))
            {
                mnuItemDelete.IsEnabled = true;
                mnuItemDelete.Background = new ImageBrush
                {
                    ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Delete.png", UriKind.Absolute)),
                    Stretch = System.Windows.Media.Stretch.None,
                    TileMode = System.Windows.Media.TileMode.None,
                };
                mnuItemCopy.IsEnabled = true;
                mnuItemCopy.Background = new ImageBrush
                {
                    ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Copy.png", UriKind.Absolute)),
                    Stretch = System.Windows.Media.Stretch.None,
                    TileMode = System.Windows.Media.TileMode.None,
                };
                mnuSaveAs.IsEnabled = true;
                mnuSaveAs.Background = new ImageBrush
                {
                    ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Save_As.png", UriKind.Absolute)),
                    Stretch = System.Windows.Media.Stretch.None,
                    TileMode = System.Windows.Media.TileMode.None,
                };
                mnuExportToCsv.IsEnabled = true;
                mnuExportToCsv.Background = new ImageBrush
                {
                    ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Export_to_CSV.png", UriKind.Absolute)),
                    Stretch = System.Windows.Media.Stretch.None,
                    TileMode = System.Windows.Media.TileMode.None,
                };
            }

            // The project and utility menu fonts go back to normal, and the menu visibility
            // switches to the same state EnableDisableMunuItemQuick uses when a project is open.
            MnuPrj.FontWeight = FontWeights.Normal;
            MnuUti.FontWeight = FontWeights.Normal;
            SetMenueVisibility(false, true, false);
            // SetButtonBackgroundOnLoad runs first, and the valve finder image is then overridden:
            // active when the material combo is visible, normal otherwise.
            SetButtonBackgroundOnLoad();
            if (comboMaterial.Visibility == Visibility.Visible)
            {
                btnValvefinder.Background = new ImageBrush
                {
                    ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_over_active_Valve_Finder.png", UriKind.Absolute)),
                    Stretch = System.Windows.Media.Stretch.None,
                    TileMode = System.Windows.Media.TileMode.None,
                };
            }
            else
            {
                btnValvefinder.Background = new ImageBrush
                {
                    ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Valve_Finder.png", UriKind.Absolute)),
                    Stretch = System.Windows.Media.Stretch.None,
                    TileMode = System.Windows.Media.TileMode.None,
                };
            }
            // Returns the save button to its normal image at the end of every path that reaches
            // this point.
            btnSave.Background = new ImageBrush
            {
                ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Save_icon.png", UriKind.Absolute)),
                Stretch = System.Windows.Media.Stretch.None,
                TileMode = System.Windows.Media.TileMode.None,
            };
        }

        /// <summary>
        /// Switches the controls between quick sizing and normal mode according to the global
        /// bQuickSizing flag. In quick sizing, the line-item controls are hidden and add, copy and
        /// delete are disabled. Otherwise these controls follow whether the line-item combo has any
        /// entries.
        /// </summary>
        private void EnableDisableMunuItemQuick()
        {
            if (clsGlobalVariables.objclsGlobalVariables.bQuickSizing)
            {
                txtQuickSizing.Visibility = Visibility.Visible;
                mnuQuickSizing.Background = new ImageBrush
                {
                    ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Quick_Sizing.png", UriKind.Absolute)),
                    Stretch = System.Windows.Media.Stretch.None,
                    TileMode = System.Windows.Media.TileMode.None,
                };
                cboLineItemList.Visibility = Visibility.Hidden;
                chkShowAllRev.Visibility = Visibility.Hidden;
                btnNextB.Visibility = Visibility.Hidden;
                btnPrevious.Visibility = Visibility.Hidden;

                mnuItemADD.IsEnabled = false;
                mnuItemADD.Background = new ImageBrush
                {
                    ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_disable_Add.png", UriKind.Absolute)),
                    Stretch = System.Windows.Media.Stretch.None,
                    TileMode = System.Windows.Media.TileMode.None,
                };

                // The item button first gets its active image. When no project is open, this image
                // is replaced by the normal one below.
                MnuItm.Background = new ImageBrush
                {
                    ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_over_active_Item.png", UriKind.Absolute)),
                    Stretch = System.Windows.Media.Stretch.None,
                    TileMode = System.Windows.Media.TileMode.None,
                };
                mnuItemCopy.IsEnabled = false;
                mnuItemCopy.Background = new ImageBrush
                {
                    ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_disable_Copy.png", UriKind.Absolute)),
                    Stretch = System.Windows.Media.Stretch.None,
                    TileMode = System.Windows.Media.TileMode.None,
                };

                mnuItemDelete.IsEnabled = false;
                mnuItemDelete.Background = new ImageBrush
                {
                    ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_disable_Delete.png", UriKind.Absolute)),
                    Stretch = System.Windows.Media.Stretch.None,
                    TileMode = System.Windows.Media.TileMode.None,
                };

                // With no project, every submenu is closed. With a project, the item submenu is
                // shown and the project button gets its normal image.
                if (SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sProjectName == string.Empty)
                {
                    SetMenueVisibility(false, false, false);
                    MnuItm.Background = new ImageBrush
                    {
                        ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Item.png", UriKind.Absolute)),
                        Stretch = System.Windows.Media.Stretch.None,
                        TileMode = System.Windows.Media.TileMode.None,
                    };
                }
                else
                {
                    SetMenueVisibility(false, true, false);
                    MnuPrj.Background = new ImageBrush
                    {
                        ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Project.png", UriKind.Absolute)),
                        Stretch = System.Windows.Media.Stretch.None,
                        TileMode = System.Windows.Media.TileMode.None,
                    };
                    MnuItm.Background = new ImageBrush
                    {
                        ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_over_active_Item.png", UriKind.Absolute)),
                        Stretch = System.Windows.Media.Stretch.None,
                        TileMode = System.Windows.Media.TileMode.None,
                    };
                }
            }
            else
            {
                txtQuickSizing.Visibility = Visibility.Hidden;
                mnuQuickSizing.Background = new ImageBrush
                {
                    ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Quick_Sizing.png", UriKind.Absolute)),
                    Stretch = System.Windows.Media.Stretch.None,
                    TileMode = System.Windows.Media.TileMode.None,
                };
                // Outside quick sizing, the combo and the show-all-revisions box are visible only
                // when the combo has at least one entry.
                if (cboLineItemList.Items.Count > 0)
                {
                    cboLineItemList.Visibility = Visibility.Visible;
                    chkShowAllRev.Visibility = Visibility.Visible;
                }
                else
                {
                    cboLineItemList.Visibility = Visibility.Hidden;
                    chkShowAllRev.Visibility = Visibility.Hidden;
                }
                btnNextB.Visibility = Visibility.Hidden;
                btnPrevious.Visibility = Visibility.Hidden;

                // Add, copy and delete are enabled only when line items exist. Compare is disabled
                // when the list is empty but left unchanged when it has entries.
                if (cboLineItemList.Items.Count > 0)
                {
                    mnuItemADD.IsEnabled = true;
                    mnuItemADD.Background = new ImageBrush
                    {
                        ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Add.png", UriKind.Absolute)),
                        Stretch = System.Windows.Media.Stretch.None,
                        TileMode = System.Windows.Media.TileMode.None,
                    };

                    mnuItemCopy.IsEnabled = true;
                    mnuItemCopy.Background = new ImageBrush
                    {
                        ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Copy.png", UriKind.Absolute)),
                        Stretch = System.Windows.Media.Stretch.None,
                        TileMode = System.Windows.Media.TileMode.None,
                    };

                    mnuItemDelete.IsEnabled = true;
                    mnuItemDelete.Background = new ImageBrush
                    {
                        ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Delete.png", UriKind.Absolute)),
                        Stretch = System.Windows.Media.Stretch.None,
                        TileMode = System.Windows.Media.TileMode.None,
                    };
                }
                else
                {
                    mnuItemADD.IsEnabled = false;
                    mnuItemADD.Background = new ImageBrush
                    {
                        ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_disable_Add.png", UriKind.Absolute)),
                        Stretch = System.Windows.Media.Stretch.None,
                        TileMode = System.Windows.Media.TileMode.None,
                    };
                    mnuItemCopy.IsEnabled = false;
                    mnuItemCopy.Background = new ImageBrush
                    {
                        ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_disable_Copy.png", UriKind.Absolute)),
                        Stretch = System.Windows.Media.Stretch.None,
                        TileMode = System.Windows.Media.TileMode.None,
                    };

                    mnuItemDelete.IsEnabled = false;
                    mnuItemDelete.Background = new ImageBrush
                    {
                        ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_disable_Delete.png", UriKind.Absolute)),
                        Stretch = System.Windows.Media.Stretch.None,
                        TileMode = System.Windows.Media.TileMode.None,
                    };
                    mnuItemCompare.IsEnabled = false;
                    mnuItemCompare.Background = new ImageBrush
                    {
                        ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_disable_Compare_Revision.png", UriKind.Absolute)),
                        Stretch = System.Windows.Media.Stretch.None,
                        TileMode = System.Windows.Media.TileMode.None,
                    };
                }
            }
        }
        /// <summary>
        /// Creates the preferences folder under the user's Personal folder if needed and copies the
        /// preferences database there from the configured database path. Any exception is shown in
        /// full in an error message box instead of propagating.
        /// </summary>
        private void CopyProjectPrefFile()
        {
            try
            {
                if (!Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.Personal).ToString() + @"\ValvePilot"))
                {
                    Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Personal).ToString() + @"\ValvePilot");
                }
                if (!Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.Personal).ToString() + @"\ValvePilot\Preferences"))
                {
                    Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Personal).ToString() + "\\ValvePilot\\Preferences");
                }
                // The source database sits under the configured database path, and the destination
                // is in the per-user preferences folder.
                string sSourceDBPath = SGlobal.clsGlobalVariables.objclsGlobalVariables.sDBPath + @"\Database\BratemexPreferences.mdb";
                string sDesDBPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal).ToString() + "\\ValvePilot\\Preferences\\BratemexPreferences.mdb";
                if (File.Exists(sSourceDBPath))
                {
                    // An existing per-user copy is never overwritten, so preferences the user has
                    // already stored are kept.
                    if (!File.Exists(sDesDBPath))
                    {
                        File.Copy(sSourceDBPath, sDesDBPath);
                    }
                }
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }

        /// <summary>
        /// The visibility of mnuNew stands for the whole project submenu: hidden opens the submenu
        /// and visible closes it. Any other visibility value changes neither the submenu nor the
        /// project button image.
        /// </summary>
        private void MnuPrj_Click(object sender, RoutedEventArgs e)
        {
            // setSelectedButtonBackground runs before the toggle, so the project button images set
            // below replace anything it set on that button.
            setSelectedButtonBackground(sender, e);
            if (mnuNew.Visibility == Visibility.Hidden)
            {
                MnuItm.FontWeight = FontWeights.Normal;
                MnuUti.FontWeight = FontWeights.Normal;
                SetMenueVisibility(true, false, false);
                MnuPrj.Background = new ImageBrush
                {
                    ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_over_active_Project.png", UriKind.Absolute)),
                    Stretch = System.Windows.Media.Stretch.None,
                    TileMode = System.Windows.Media.TileMode.None,
                };
            }
            else if (mnuNew.Visibility == Visibility.Visible)
            {
                MnuPrj.FontWeight = FontWeights.Normal;
                // Hides the five project entries one by one, which leaves the item and utility
                // submenus as they were.
                mnuNew.Visibility = Visibility.Hidden;
                mnuLoad.Visibility = Visibility.Hidden;
                mnuSaveAs.Visibility = Visibility.Hidden;
                mnuSettings.Visibility = Visibility.Hidden;
                mnuExit.Visibility = Visibility.Hidden;
                MnuPrj.Background = new ImageBrush
                {
                    ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Project.png", UriKind.Absolute)),
                    Stretch = System.Windows.Media.Stretch.None,
                    TileMode = System.Windows.Media.TileMode.None,
                };
            }
            // In quick sizing, the quick-sizing button shows its active image only while the
            // quick-sizing label is visible.
            if (clsGlobalVariables.objclsGlobalVariables.bQuickSizing)
            {
                if (txtQuickSizing.Visibility == Visibility.Visible)
                {
                    mnuQuickSizing.Background = new ImageBrush
                    {
                        ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_over_active_Quick_Sizing.png", UriKind.Absolute)),
                        Stretch = System.Windows.Media.Stretch.None,
                        TileMode = System.Windows.Media.TileMode.None,
                    };
                }
                else
                {
                    mnuQuickSizing.Background = new ImageBrush
                    {
                        ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Quick_Sizing.png", UriKind.Absolute)),
                        Stretch = System.Windows.Media.Stretch.None,
                        TileMode = System.Windows.Media.TileMode.None,
                    };
                }
            }
        }
        #endregion ButtonEvents
    }
}
