/*
 * Handles the New command of the sizing selection window by creating a fresh .mkp project from the
 * template database. It first offers to save pending edits, records the open project's name, line,
 * revision and file name, and shows a save dialog. On OK it unlocks the old file, copies
 * BratemexTemplate.mdb to the chosen path, rebuilds the connection string and resets globals and
 * controls. On Cancel it rebuilds the open project's line item combo. State is shared through
 * clsGlobalVariables and the helper objects on clsObjectClass, bInInitializeComponent brackets
 * each programmatic combo reload, and bSavedAsRevision is recomputed last.
 */
using System;
using System.Linq;
using System.Windows.Threading;
using System.IO;
using SGlobal;
using System.Data;
using System.IO.Ports;
using WinForms = System.Windows.Forms;
using System.Windows;
using System.Windows.Media.Animation;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Bratemex
{
    public partial class frmSizingSelection : System.Windows.Window
    {
        #region New
        /// <summary>
        /// Starts a new project: optionally saves pending changes in the open one, asks for a new
        /// .mkp path, copies the template database there and resets the screen. Cancelling the
        /// dialog restores the open project's line items and selection instead of clearing them.
        /// </summary>
        private void mnuNew_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Everything runs inside one try. Exceptions not caught by the inner handlers, such as
            // those from the save prompt or the cancel-path lookups, end the handler with an error
            // box, and any state changed before the throw is left as it is.
            try
            {
                System.Windows.Forms.DialogResult dlgResult;
                System.Windows.Forms.SaveFileDialog fileDialog;

                // Captured before any prompt runs. Only the file-level error path below restores
                // it; the other restore paths use sTProjName, which is taken after the save
                // prompt.
                string sPrjName = clsGlobalVariables.objclsGlobalVariables.G_sProjectName;
                clsGlobalVariables.objclsGlobalVariables.bIsDataSaved = false;
                clsGlobalVariables.Sizing.G_bIsUserChange = false;
                this.IsMsgShown = false;
                // The New button shows its active image while the handler runs. It is set back to
                // the normal image as soon as the file dialog closes, whatever the result.
                this.mnuNew.Background = new ImageBrush
                {
                    ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_over_active_New.png",
                    UriKind.Absolute)),
                    Stretch = Stretch.None,
                    TileMode = TileMode.None
                };
                // objclsSaveData is created on demand because IsLineItemExist and SaveLineItem
                // below are called on it.
                if (clsObjectClass.objclsSaveData == null)
                {
                    clsObjectClass.clsSaveData_Instance();
                }

                #region Save as revision crtl+v - Start
                // Pending edits are offered for saving only when a project is open. With no
                // project name, the changes are dropped without a prompt.
                if (clsGlobalVariables.objclsGlobalVariables.G_bIsDataChanged && (clsGlobalVariables.objclsGlobalVariables.G_sProjectName != ""))
                {
                    // If a sizing line item already exists, saving goes through the revision
                    // dialog; otherwise the user is asked whether to save the configuration.
                    if ((clsGlobalVariables.objclsGlobalVariables.G_sProjectName != "") && clsObjectClass.objclsSaveData.IsLineItemExist("sizing"))
                    {
                        //Pop up to save as revision
                        System.Windows.Window wndSaveRevision = new frmSaveRevision();
                        // Owner is set before ShowDialog so the revision dialog stays above this
                        // window. ShowDialog blocks until it closes, and the handler then goes on
                        // to the new-project dialog whatever the user chose there.
                        wndSaveRevision.Owner = this;
                        wndSaveRevision.ShowDialog();
                    }
                    else
                    {
                        // The prompt text comes from a resource formatted with the preferred
                        // culture and its symbol. Only Yes saves; No drops the pending changes and
                        // continues to the new-project dialog.
                        if (frmMessageBox.ShowMsg(string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resWant2SaveConfig, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol), "ValvePilot", frmMessageBox.MessageBoxButtons.YesNo, frmMessageBox.MessageBoxIcons.Question) == System.Windows.Forms.DialogResult.Yes)
                        {
                            // This branch cannot be reached, because the enclosing condition
                            // already requires a non-empty project name. It keeps the same
                            // template-copy steps as the main path.
                            if (clsGlobalVariables.objclsGlobalVariables.G_sProjectName == string.Empty)
                            {
                                fileDialog = new System.Windows.Forms.SaveFileDialog();
                                //Filter only .mkp files when opening the dialog
                                fileDialog.Filter = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resProjectFile, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + "|*.mkp";
                                fileDialog.Title = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resCalNewPrj, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                                fileDialog.InitialDirectory = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\" + "ValvePilot" + "\\";
                                fileDialog.ValidateNames = true;
                                dlgResult = fileDialog.ShowDialog(); //Shows the dialog

                                if (dlgResult == System.Windows.Forms.DialogResult.OK)
                                {
                                    try
                                    {
                                        FileInfo finfoFolder = new FileInfo(fileDialog.FileName);
                                        clsGlobalVariables.objclsGlobalVariables.G_sProjectName = finfoFolder.Name.Trim().Replace(".mkp", "");
                                        clsGlobalVariables.objclsGlobalVariables.G_sProjectFileName = finfoFolder.Name.Trim();
                                        clsGlobalVariables.objclsGlobalVariables.G_iLineID = 1;

                                        string filename = clsGlobalVariables.objclsGlobalVariables.G_sProjectFileName.ToString();
                                        string dirName = finfoFolder.Directory.ToString();
                                        string strpath = string.Empty;

                                        strpath = clsGlobalVariables.objclsGlobalVariables.sDBPath + "\\Database\\BratemexTemplate.mdb";

                                        if (File.Exists(strpath))
                                        {
                                            if (File.Exists(dirName + "\\" + filename))
                                            {
                                                IsProjectWithsamenameExist = true;
                                                File.Delete(dirName + "\\" + filename);
                                            }
                                            else
                                            {
                                                IsProjectWithsamenameExist = false;
                                            }
                                            File.Copy(strpath, (dirName + "\\" + filename));
                                            clsGlobalVariables.objclsGlobalVariables.sProjectFilePath = dirName + "\\" + filename;
                                            clsObjectClass.objCommon.GetConnectionString();
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        clsGlobalVariables.objclsGlobalVariables.G_sProjectName = "";
                                        System.Windows.MessageBox.Show("mnuNew : " + ex.Message);
                                    }
                                }
                                this.Title = sTitle + " : " + clsGlobalVariables.objclsGlobalVariables.G_sProjectName;
                            }

                            // Quick sizing is switched off, then the line item is saved into the
                            // project that is open now, because no new path has been chosen yet at
                            // this point.
                            clsGlobalVariables.objclsGlobalVariables.bQuickSizing = false;

                            if (clsObjectClass.objclsSaveData == null)
                            {
                                clsObjectClass.clsSaveData_Instance();
                            }
                            clsObjectClass.objclsSaveData.SaveLineItem();
                            clsGlobalVariables.objclsGlobalVariables.bIsLineItemSaved = true;
                            clsGlobalVariables.objclsGlobalVariables.bIsDataSaved = true;
                            // bInInitializeComponent is set while the combo is refilled so that
                            // its selection handlers can skip their work during the reload.
                            this.bInInitializeComponent = true;
                            clsObjectClass.objclquaroDorSelection.LoadProjectLineItem(ref this.cboLineItemList);
                            this.bInInitializeComponent = false;
                            // The combo and the show-all-revisions checkbox become visible only
                            // when the project has at least one line item.
                            if (cboLineItemList.Items.Count > 0)
                            {
                                this.cboLineItemList.Visibility = System.Windows.Visibility.Visible;
                                this.chkShowAllRev.Visibility = System.Windows.Visibility.Visible;
                            }
                            // Save As and Export to CSV are enabled once a line item has been
                            // saved.
                            this.mnuSaveAs.IsEnabled = true;
                            this.mnuSaveAs.Background = new ImageBrush
                            {
                                ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Save_As.png", UriKind.Absolute)),
                                Stretch = Stretch.None,
                                TileMode = TileMode.None
                            };
                            this.mnuExportToCsv.IsEnabled = true;
                            this.mnuExportToCsv.Background = new ImageBrush
                            {
                                ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Export_to_CSV.png", UriKind.Absolute)),
                                Stretch = Stretch.None,
                                TileMode = TileMode.None
                            };
                        }
                    }
                }
                #endregion Save as revision crtl+v - Ends

                // Project name, line and revision are captured before the dialog so they can be
                // restored if the chosen name is rejected or the save fails.
                string sTProjName = clsGlobalVariables.objclsGlobalVariables.G_sProjectName;
                int intLineID = clsGlobalVariables.objclsGlobalVariables.G_iLineID;
                int intRevID = clsGlobalVariables.objclsGlobalVariables.G_iRevisionID;
                string sTProjFileName = clsGlobalVariables.objclsGlobalVariables.G_sProjectFileName;

                // The dialog filters on *.mkp with a localized description and starts in the
                // ValvePilot folder under the user's Personal folder. ValidateNames makes it
                // accept only valid file names.
                fileDialog = new System.Windows.Forms.SaveFileDialog();
                //Filter only .mkp files when opening the dialog
                fileDialog.Filter = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resProjectFile, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + "|*.mkp";
                fileDialog.Title = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resCalNewPrj, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                fileDialog.InitialDirectory = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\" + "ValvePilot" + "\\";
                fileDialog.ValidateNames = true;
                // This is the WinForms SaveFileDialog, so its result is a
                // System.Windows.Forms.DialogResult rather than a WPF nullable bool.
                dlgResult = fileDialog.ShowDialog(); //Shows the dialog
                this.mnuNew.Background = new ImageBrush
                {
                    ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_New.png",
                    UriKind.Absolute)),
                    Stretch = Stretch.None,
                    TileMode = TileMode.None
                };
                // OK creates the new project; any other result takes the cancel path further
                // below.
                if (dlgResult == System.Windows.Forms.DialogResult.OK)
                {
                    try
                    {
                        // FileInfo.Name is the file name with its extension and no folder, and
                        // Directory is the folder the new file is written to.
                        FileInfo finfoFolder = new FileInfo(fileDialog.FileName);
                        // The check is case-sensitive, so "Plant.MKP" is rejected as unsupported.
                        if (!finfoFolder.Name.EndsWith(".mkp"))
                        {
                            frmMessageBox.ShowMsg("File format is not supported.", "Sizing Selection", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Info);
                            // Only the name needs restoring, because the file name and line ID
                            // have not been changed yet at this point. Returning also skips the
                            // bSavedAsRevision update at the end.
                            clsGlobalVariables.objclsGlobalVariables.G_sProjectName = sTProjName;
                            this.mnuNew.Background = new ImageBrush
                            {
                                ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_New.png",
                                UriKind.Absolute)),
                                Stretch = Stretch.None,
                                TileMode = TileMode.None
                            };
                            return;
                        }


                        // Both safety valve calculation flags are cleared before anything else
                        // changes, so they are already false if a later step throws.
                        clsGlobalVariables.SafetyValve.IsPEDCalculated = false;
                        clsGlobalVariables.SafetyValve.IsSRVCalculated = false;

                        // The lock on the current project file is released before its path is
                        // replaced; after line 215 the old path is no longer known here.
                        if (clsGlobalVariables.objclsGlobalVariables.sProjectFilePath != null)
                        {
                            clsObjectClass.objCommon.UnlockProject(clsGlobalVariables.objclsGlobalVariables.sProjectFilePath);
                        }

                        // The name is stripped of ".mkp" and the extension is added back. For
                        // example, "Plant.mkp" gives G_sProjectName "Plant" and G_sProjectFileName
                        // "Plant.mkp". Replace removes every ".mkp", so "a.mkp.mkp" becomes "a".
                        clsGlobalVariables.objclsGlobalVariables.G_sProjectName = finfoFolder.Name.Trim().Replace(".mkp", "");
                        clsGlobalVariables.objclsGlobalVariables.G_sProjectFileName = clsGlobalVariables.objclsGlobalVariables.G_sProjectName.Trim();
                        clsGlobalVariables.objclsGlobalVariables.G_sProjectFileName = clsGlobalVariables.objclsGlobalVariables.G_sProjectFileName + ".mkp";
                        clsGlobalVariables.objclsGlobalVariables.G_iLineID = 1;

                        // The path written is the chosen folder plus the rebuilt file name. For
                        // "Plant.mkp" in a folder D, that is D\Plant.mkp.
                        string filename = clsGlobalVariables.objclsGlobalVariables.G_sProjectFileName.ToString();
                        string dirName = finfoFolder.Directory.ToString();
                        string strpath = string.Empty;

                        // The template is taken from a Database subfolder under sDBPath.
                        strpath = clsGlobalVariables.objclsGlobalVariables.sDBPath + "\\Database\\BratemexTemplate.mdb";

                        // If the template is missing, nothing is copied and sProjectFilePath still
                        // points to the old file, but the screen below is reset anyway.
                        if (File.Exists(strpath))
                        {
                            // An existing file with the chosen name is deleted and overwritten by
                            // a fresh template copy, and its contents are lost. The
                            // SaveFileDialog's overwrite prompt is the only confirmation.
                            if (File.Exists(dirName + "\\" + filename))
                            {
                                IsProjectWithsamenameExist = true;
                                File.Delete(dirName + "\\" + filename);
                            }
                            else
                            {
                                IsProjectWithsamenameExist = false;
                            }
                            // File.Copy is called without the overwrite argument, so it relies on
                            // the delete above having removed any file of that name. If the delete
                            // or the copy throws, the catch below takes over with sProjectFilePath
                            // unchanged.
                            File.Copy(strpath, (dirName + "\\" + filename));
                            // sProjectFilePath is assigned only after the copy succeeds.
                            clsGlobalVariables.objclsGlobalVariables.sProjectFilePath = dirName + "\\" + filename;

                            // Rebuilds the connection string from the new sProjectFilePath, so it
                            // must run after the copy and the path assignment.
                            clsObjectClass.objCommon.GetConnectionString();
                            // The new project starts outside quick sizing and unsaved. The Save
                            // button, Quick Sizing, Item and item Save menus are made visible or
                            // enabled with their normal images.
                            clsGlobalVariables.objclsGlobalVariables.bQuickSizing = false;
                            clsGlobalVariables.objclsGlobalVariables.bIsDataSaved = false;
                            this.btnSave.Visibility = System.Windows.Visibility.Visible;
                            this.mnuQuickSizing.IsEnabled = true;
                            this.mnuQuickSizing.Background = new ImageBrush
                            {
                                ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Quick_Sizing.png",
UriKind.Absolute)),
                                Stretch = Stretch.None,
                                TileMode = TileMode.None
                            };
                            this.MnuItm.IsEnabled = true;
                            this.MnuItm.Background = new ImageBrush
                            {
                                ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Item.png",
UriKind.Absolute)),
                                Stretch = Stretch.None,
                                TileMode = TileMode.None
                            };
                            // bSavedAsRevision is cleared here and recomputed at the end of the
                            // handler from the line's highest revision.
                            clsGlobalVariables.objclsGlobalVariables.bSavedAsRevision = false;
                            this.mnuItemsave.IsEnabled = true;
                            this.mnuItemsave.Background = new ImageBrush
                            {
                                ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Save.png", UriKind.Absolute)),
                                Stretch = Stretch.None,
                                TileMode = TileMode.None
                            };
                            this.btnSave.IsEnabled = true;
                            this.btnSave.Background = new ImageBrush
                            {
                                ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Save_icon.png", UriKind.Absolute)),
                                Stretch = Stretch.None,
                                TileMode = TileMode.None
                            };
                            // The old project's line items are unbound from the combo, so none of
                            // them stay listed for the new project.
                            cboLineItemList.ItemsSource = null;
                        }
                        // The article and valve selection labels are blanked with two spaces and
                        // left visible, while the application, material, connection, elastomer and
                        // type controls are hidden.
                        lblArticle.Text = "  ";
                        lblValveSelection.Text = "  ";
                        lblArticle.Visibility = lblValveSelection.Visibility = Visibility.Visible;
                        txtblkApplication.Visibility = Visibility.Hidden;
                        txtMaterial.Visibility = Visibility.Hidden;
                        comboMaterial.Visibility = Visibility.Hidden;
                        txtConnection.Visibility = Visibility.Hidden;
                        comboConn.Visibility = Visibility.Hidden;
                        txtElastomers.Visibility = Visibility.Hidden;
                        comboElasto.Visibility = Visibility.Hidden;
                        txtblkType.Visibility = Visibility.Hidden;
                        this.brdType.Visibility = Visibility.Hidden;
                        this.txtblkType.Visibility = Visibility.Hidden;
                        this.brdApplication.Visibility = Visibility.Hidden;
                        this.txtArtDescription.Visibility = Visibility.Hidden;
                        this.TreeViewApplicationType.Visibility = Visibility.Hidden;
                        this.txtTypeDescription.Visibility = Visibility.Hidden;
                        this.TreeViewApplicationType.Visibility = Visibility.Hidden;
                        // Images set after this call replace any that SetButtonBackgroundOnLoad
                        // assigned to the same buttons, leaving New normal, Item active and Quick
                        // Sizing normal.
                        SetButtonBackgroundOnLoad();
                        this.mnuNew.Background = new ImageBrush
                        {
                            ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_New.png",
UriKind.Absolute)),
                            Stretch = Stretch.None,
                            TileMode = TileMode.None
                        };
                        this.MnuItm.Background = new ImageBrush
                        {
                            ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_over_active_Item.png",
                            UriKind.Absolute)),
                            Stretch = Stretch.None,
                            TileMode = TileMode.None
                        };
                        mnuQuickSizing.Background = new ImageBrush
                        {
                            ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Quick_Sizing.png",
UriKind.Absolute)),
                            Stretch = Stretch.None,
                            TileMode = TileMode.None
                        };
                        // Export to CSV is disabled here. Within this handler, only the save
                        // prompt above enables it.
                        mnuExportToCsv.IsEnabled = false;
                        mnuExportToCsv.Background = new ImageBrush
                        {
                            ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_disable_Export_to_CSV.png", UriKind.Absolute)),
                            Stretch = Stretch.None,
                            TileMode = TileMode.None
                        };
                        SetMenueVisibility(false, true, false);
                    }
                    catch (Exception ex)
                    {
                        // A message that contains the new file name is treated as a file-level
                        // error, such as a locked or in-use file. The earlier project's name, file
                        // name and line are restored, its file locked again, and the method exits
                        // before the screen is reset.
                        if (ex.Message.ToString().Contains(clsGlobalVariables.objclsGlobalVariables.G_sProjectFileName.ToString()))
                        {
                            frmMessageBox.ShowMsg(ex.Message.ToString(), "ValvePilot", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Info);
                            clsGlobalVariables.objclsGlobalVariables.G_sProjectFileName = sTProjFileName;
                            clsGlobalVariables.objclsGlobalVariables.G_iLineID = intLineID;
                            if (clsGlobalVariables.objclsGlobalVariables.sProjectFilePath != null)
                            {
                                // LockProject is given sProjectConnString here, while
                                // UnlockProject above was given the file path.
                                clsObjectClass.objCommon.LockProject(clsGlobalVariables.objclsGlobalVariables.sProjectConnString);
                            }
                            // In quick-sizing mode there was no real project, so the name is
                            // cleared rather than restored.
                            if (clsGlobalVariables.objclsGlobalVariables.bQuickSizing)
                            {
                                clsGlobalVariables.objclsGlobalVariables.G_sProjectName = "";
                            }
                            else
                            {
                                // sPrjName, captured at entry, is used here rather than
                                // sTProjName.
                                clsGlobalVariables.objclsGlobalVariables.G_sProjectName = sPrjName;
                            }
                            return;
                        }
                        else
                        {
                            // Other exceptions are only shown. There is no return, so execution
                            // continues to the name check below with whatever state the failed
                            // step left.
                            System.Windows.MessageBox.Show("mnuNew : " + ex.Message);
                        }

                    }
                    // The project name is empty here when the template was missing or the copy
                    // failed without matching the file-name check.
                    if (clsGlobalVariables.objclsGlobalVariables.G_sProjectName != string.Empty)
                    {
                        clsGlobalVariables.objclsGlobalVariables.G_iLineID = 1;
                        clsGlobalVariables.objclsGlobalVariables.G_iRevisionID = 0;
                        clsGlobalVariables.objclsGlobalVariables.G_sRevisionComment = "";
                        ClearValveFinderdata();
                        objclscommon.InitializePED();
                        clsObjectClass.objCommon.InitializeData();
                        // The fluid type is set after InitializeData, so Steam is the value that
                        // remains whatever InitializeData does; the enum's ToString gives the
                        // member name "Steam".
                        clsGlobalVariables.Sizing.G_sInputFluidType = (clsGlobalVariables.e_FluidType.Steam).ToString();
                        // SetMode and SetFlowTextBoxes run after the fluid type is set, so both
                        // see Steam.
                        SetMode();
                        SetFlowTextBoxes();
                        this.Title = sTitle + ": " + clsGlobalVariables.objclsGlobalVariables.G_sProjectName;
                        // The combo is refilled from the new project's database through the
                        // connection string rebuilt after the copy.
                        clsObjectClass.objclquaroDorSelection.LoadProjectLineItem(ref this.cboLineItemList);
                        // A freshly copied template can already hold line items. The Item menu is
                        // then shown active and G_bIsDataChanged is set so the next action offers
                        // saving.
                        if (cboLineItemList.Items.Count > 0)
                        {
                            clsGlobalVariables.objclsGlobalVariables.bQuickSizing = false;
                            EnableDisableMunuItemQuick();
                            this.MnuPrj.FontWeight = FontWeights.Normal;
                            this.MnuUti.FontWeight = FontWeights.Normal;
                            SetMenueVisibility(false, true, false);
                            this.MnuItm.Background = new ImageBrush
                            {
                                ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_over_active_Item.png",
                                UriKind.Absolute)),
                                Stretch = Stretch.None,
                                TileMode = TileMode.None
                            };
                            this.MnuPrj.Background = new ImageBrush
                            {
                                ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Project.png", UriKind.Absolute)),
                                Stretch = Stretch.None,
                                TileMode = TileMode.None
                            };
                            // Compare Revision is disabled for the new project.
                            this.mnuItemCompare.IsEnabled = false;
                            this.mnuItemCompare.Background = new ImageBrush
                            {
                                ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_disable_Compare_Revision.png",
                                UriKind.Absolute)),
                                Stretch = Stretch.None,
                                TileMode = TileMode.None
                            };
                            clsGlobalVariables.objclsGlobalVariables.G_bIsDataChanged = true;
                            //Code to delete empty .mkp file.
                            if (sTProjName != "" && !(IsProjectWithsamenameExist))
                            {
                                if (IsProjectWithsamenameExist == false)
                                {
                                    // The earlier project is assumed to sit in the default
                                    // ValvePilot folder under Personal; a project opened from
                                    // another folder is not found here and is left in place.
                                    string sConnStr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + System.Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\ValvePilot" + "\\" + sTProjName + ".mkp" + ";User Id=;Password=;";
                                    // A file with no line items is removed so that creating a new
                                    // project does not leave an empty project file behind. This
                                    // only runs when the new file did not overwrite one with the
                                    // same name.
                                    if (clsObjectClass.objCommon.GetLineCount(sConnStr) <= 0)
                                    {
                                        if (File.Exists(System.Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\ValvePilot" + "\\" + sTProjName + ".mkp"))
                                            File.Delete(System.Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\ValvePilot" + "\\" + sTProjName + ".mkp");
                                    }
                                }
                            }
                        }
                        else
                        {
                            // With no line items, quick sizing is switched off, and the quick
                            // sizing text, the combo and its checkbox are hidden.
                            clsGlobalVariables.objclsGlobalVariables.bQuickSizing = false;
                            EnableDisableMunuItemQuick();
                            this.txtQuickSizing.Visibility = System.Windows.Visibility.Hidden;
                            this.cboLineItemList.Visibility = System.Windows.Visibility.Hidden;
                            this.chkShowAllRev.Visibility = System.Windows.Visibility.Hidden;
                            // The checkbox is unchecked inside the same bInInitializeComponent
                            // bracket used for the combo reloads, so the new project starts with
                            // revisions hidden.
                            this.bInInitializeComponent = true;
                            this.chkShowAllRev.IsChecked = false;
                            this.bInInitializeComponent = false;
                        }
                    }
                    else
                    {
                        // A non-empty name is required to continue, so the previously open
                        // project's name, line and revision are put back.
                        clsGlobalVariables.objclsGlobalVariables.G_sProjectName = sTProjName;
                        clsGlobalVariables.objclsGlobalVariables.G_iLineID = intLineID;
                        clsGlobalVariables.objclsGlobalVariables.G_iRevisionID = intRevID;
                        // Controls are restored only when a project was open before. With
                        // sTProjName empty, the screen keeps the reset applied above. Otherwise
                        // the combo and checkbox are shown again, and the previous/next buttons
                        // and the quick sizing text are hidden.
                        if (sTProjName != "")
                        {
                            this.cboLineItemList.Visibility = System.Windows.Visibility.Visible;
                            this.chkShowAllRev.Visibility = Visibility.Visible;
                            this.btnPrevious.Visibility = System.Windows.Visibility.Hidden;
                            this.btnNextB.Visibility = System.Windows.Visibility.Hidden;
                            this.txtQuickSizing.Visibility = Visibility.Hidden;
                            this.mnuQuickSizing.Background = new ImageBrush
                            {
                                ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Quick_Sizing.png",
UriKind.Absolute)),
                                Stretch = Stretch.None,
                                TileMode = TileMode.None
                            };
                            // For the restored project, bIsLineItemAdded is cleared, Add is
                            // enabled, and Compare Revision and Delete are disabled.
                            this.bIsLineItemAdded = false;
                            this.mnuItemADD.IsEnabled = true;
                            this.mnuItemADD.Background = new ImageBrush
                            {
                                ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Add.png",
UriKind.Absolute)),
                                Stretch = Stretch.None,
                                TileMode = TileMode.None
                            };
                            this.mnuItemCompare.IsEnabled = false;
                            this.mnuItemCompare.Background = new ImageBrush
                            {
                                ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_disable_Compare_Revision.png", UriKind.Absolute)),
                                Stretch = Stretch.None,
                                TileMode = TileMode.None
                            };
                            this.mnuItemDelete.IsEnabled = false;
                            this.mnuItemDelete.Background = new ImageBrush
                            {
                                ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_disable_Delete.png", UriKind.Absolute)),
                                Stretch = Stretch.None,
                                TileMode = TileMode.None
                            };
                        }

                    }
                }
                else
                {
                    // Cancel path: if a project is open, its line items are reloaded and the
                    // previous selection is restored as closely as possible.
                    if (clsGlobalVariables.objclsGlobalVariables.G_sProjectName != "")
                    {
                        // The items counted are those still in the combo from the open project,
                        // because on Cancel nothing has been reloaded yet.
                        if (cboLineItemList.Items.Count > 0)
                        {
                            txtQuickSizing.Visibility = Visibility.Hidden;
                            this.cboLineItemList.Visibility = System.Windows.Visibility.Visible;
                            this.chkShowAllRev.Visibility = Visibility.Visible;
                            // Cancelling clears the change flag, and Add, Copy, Delete and Save As
                            // are enabled again.
                            clsGlobalVariables.objclsGlobalVariables.G_bIsDataChanged = false;
                            this.mnuItemADD.IsEnabled = true;
                            this.mnuItemADD.Background = new ImageBrush
                            {
                                ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Add.png",
                                UriKind.Absolute)),
                                Stretch = Stretch.None,
                                TileMode = TileMode.None
                            };
                            this.mnuItemCopy.IsEnabled = true;
                            this.mnuItemCopy.Background = new ImageBrush
                            {
                                ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Copy.png",
UriKind.Absolute)),
                                Stretch = Stretch.None,
                                TileMode = TileMode.None
                            };
                            this.mnuItemDelete.IsEnabled = true;
                            this.mnuItemDelete.Background = new ImageBrush
                            {
                                ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Delete.png",
                                UriKind.Absolute)),
                                Stretch = Stretch.None,
                                TileMode = TileMode.None
                            };
                            this.mnuSaveAs.IsEnabled = true;
                            this.mnuSaveAs.Background = new ImageBrush
                            {
                                ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Save_As.png", UriKind.Absolute)),
                                Stretch = Stretch.None,
                                TileMode = TileMode.None
                            };
                            // With "show all revisions" checked, combo entries are descriptions of
                            // the form "<LineID>[Rev <RevisionID>]", for example "3[Rev 2]". The
                            // IDs are looked up from the selected description.
                            if (chkShowAllRev.IsChecked == true)
                            {
                                string sTLID = clsGlobalVariables.objclsGlobalVariables.G_iLineID + "[Rev " + clsGlobalVariables.objclsGlobalVariables.G_iRevisionID + "]";
                                // The guard stays raised until the final selection is made, so the
                                // intermediate SelectedIndex and SelectedValue changes all happen
                                // under it. ItemsSource is cleared before Items.Clear because WPF
                                // throws when Items is modified while ItemsSource is set.
                                this.bInInitializeComponent = true;
                                this.cboLineItemList.ItemsSource = null;
                                this.cboLineItemList.Items.Clear();
                                // The combo is refilled with revision-qualified descriptions, so
                                // selection below works on description strings rather than line
                                // IDs.
                                clsObjectClass.objclquaroDorSelection.LoadProjectLineItemWithRev(ref this.cboLineItemList);
                                // After an add, the last (newest) entry is selected; otherwise the
                                // entry for the current line and revision is selected.
                                if (bIsLineItemAdded == true)
                                {
                                    if (cboLineItemList.Items.Count > 0)
                                    {
                                        cboLineItemList.SelectedIndex = cboLineItemList.Items.Count - 1;
                                    }
                                }
                                else
                                {
                                    this.cboLineItemList.SelectedValue = sTLID;
                                }
                                // The first lookup reads LineID and RevisionID for whatever ended
                                // up selected. After an add these are the newest entry's IDs, and
                                // sTLID is rebuilt from them.
                                if (cboLineItemList.Items.Count > 0)
                                {
                                    string strQuery2 = "";
                                    // The selected description is the LineItemDesc key in the
                                    // project's LineIndex table, and quotes in it are doubled
                                    // before it goes into the SQL.
                                    strQuery2 = "Select LineID,RevisionID From LineIndex Where LineItemDesc = '" + Convert.ToString(this.cboLineItemList.SelectedValue).Replace("'", "''") + "'";
                                    DataTable dt = clsObjectClass.objCommon.FillDataTable(strQuery2, clsGlobalVariables.objclsGlobalVariables.sProjectConnString);
                                    // Rows[0] assumes the selected description exists in
                                    // LineIndex. An unmatched or null selection makes this throw,
                                    // which is caught by the outer handler.
                                    clsGlobalVariables.objclsGlobalVariables.G_iLineID = Convert.ToInt32(dt.Rows[0][0]);
                                    clsGlobalVariables.objclsGlobalVariables.G_iRevisionID = Convert.ToInt32(dt.Rows[0][1]);
                                    sTLID = clsGlobalVariables.objclsGlobalVariables.G_iLineID + "[Rev " + clsGlobalVariables.objclsGlobalVariables.G_iRevisionID + "]";
                                }
                                if (cboLineItemList.Items.Count > 0)
                                {
                                    // The second pass checks that the rebuilt description exists
                                    // in LineIndex before it is selected.
                                    string strQuery1 = "Select LineID,RevisionID From LineIndex Where LineItemDesc = '" + sTLID + "'";
                                    DataTable dtnew = clsObjectClass.objCommon.FillDataTable(strQuery1, clsGlobalVariables.objclsGlobalVariables.sProjectConnString);

                                    // If the rebuilt description is not found, the first entry is
                                    // selected so that the lookup below finds a row.
                                    if (dtnew.Rows.Count == 0)
                                    {
                                        cboLineItemList.SelectedIndex = 0;
                                    }
                                    else
                                    {
                                        cboLineItemList.SelectedValue = sTLID;
                                    }



                                    // The IDs are read once more from the final selection, so
                                    // G_iLineID and G_iRevisionID match the entry left selected,
                                    // including after the index-0 fallback.
                                    string strQuery2 = "";
                                    strQuery2 = "Select LineID,RevisionID From LineIndex Where LineItemDesc = '" + Convert.ToString(this.cboLineItemList.SelectedValue).Replace("'", "''") + "'";
                                    dtnew = clsObjectClass.objCommon.FillDataTable(strQuery2, clsGlobalVariables.objclsGlobalVariables.sProjectConnString);
                                    clsGlobalVariables.objclsGlobalVariables.G_iLineID = Convert.ToInt32(dtnew.Rows[0][0]);
                                    clsGlobalVariables.objclsGlobalVariables.G_iRevisionID = Convert.ToInt32(dtnew.Rows[0][1]);
                                }
                                this.bInInitializeComponent = false;
                            }
                            else
                            {
                                this.bInInitializeComponent = true;
                                // The current line ID is kept before the combo is cleared, so the
                                // same line can be reselected after the reload.
                                int TmpID = clsGlobalVariables.objclsGlobalVariables.G_iLineID;
                                this.cboLineItemList.ItemsSource = null;
                                this.cboLineItemList.Items.Clear();
                                SetFlowTextBoxes();
                                clsObjectClass.objclquaroDorSelection.LoadProjectLineItem(ref this.cboLineItemList);
                                if (cboLineItemList.Items.Count > 0)
                                {
                                    // Without revisions, the combo's values are line IDs. If TmpID
                                    // is no longer present, the selection falls back to the last
                                    // line.
                                    this.cboLineItemList.SelectedValue = TmpID;

                                    if (cboLineItemList.SelectedValue == null)
                                    {
                                        cboLineItemList.SelectedIndex = cboLineItemList.Items.Count - 1;
                                    }

                                    clsGlobalVariables.objclsGlobalVariables.G_iLineID = Convert.ToInt32(cboLineItemList.SelectedValue);
                                    // The revision shown defaults to the highest revision of the
                                    // selected line.
                                    clsGlobalVariables.objclsGlobalVariables.G_iRevisionID = clsObjectClass.objCommon.GetMaxRevId(clsGlobalVariables.objclsGlobalVariables.G_iLineID);

                                    // The selected line ID as text, e.g. "3", is the prefix
                                    // matched against the bound rows below.
                                    string sTmpId = cboLineItemList.SelectedValue.ToString();

                                    // The displayed text is set to the matching "<id>[" entry in
                                    // the bound view. This assumes ItemsSource is a DataView with
                                    // a LineID column.
                                    foreach (DataRow dtrow in ((DataView)cboLineItemList.ItemsSource).ToTable().Rows)
                                    {
                                        // With sTmpId "3", the entry "3[Rev 2]" matches but
                                        // "31[Rev 0]" does not, because the bracket must follow
                                        // the ID directly. The loop has no break, so if several
                                        // rows match, the text of the last one is kept.
                                        if (dtrow["LineID"].ToString().StartsWith(sTmpId + "["))
                                        {
                                            this.cboLineItemList.Text = dtrow["LineID"].ToString();
                                        }
                                    }
                                }
                                this.bInInitializeComponent = false;
                            }
                            // bIsLineItemAdded is reset after it has chosen the selection above,
                            // so the next reload selects the current line instead of the newest
                            // entry.
                            bIsLineItemAdded = false;
                            // Valve finder data, sizing globals and service condition boxes are
                            // cleared before SetSizingData reloads the selected line, so no
                            // earlier values remain if no data is found.
                            ClearValveFinderdata();
                            ClearSizingGlobalData();
                            ClearServiceConditionTxtBx();
                            // SetSizingData sets bIquaroDorDataLoaded; the sizing and valve finder
                            // screens are reloaded only when it reports data.
                            clsObjectClass.objclquaroDorSelection.SetSizingData();

                            if (clsGlobalVariables.objclsGlobalVariables.bIquaroDorDataLoaded)
                            {
                                // Loading runs in this order: the sizing screen, then the line's
                                // valve finder and safety valve data, then the valve finder screen
                                // and the next/previous buttons.
                                LoadSizingData();
                                clsObjectClass.objclquaroDorSelection.SetValvefinderData();
                                clsObjectClass.objclquaroDorSelection.SetSafetyValveData();
                                LoadValveFinderData();
                                EnableDisableNextPrev();
                                // bIsDataSaved is set only when data was actually loaded.
                                clsGlobalVariables.objclsGlobalVariables.bIsDataSaved = true;
                            }
                            // The change flag is cleared whether or not data loaded, so reloading
                            // the line does not count as an unsaved edit.
                            clsGlobalVariables.objclsGlobalVariables.G_bIsDataChanged = false;
                        }
                        else
                        {
                            // The project is open but has no line items, so the inputs are reset
                            // to defaults with steam as the fluid type.
                            this.cboLineItemList.Visibility = System.Windows.Visibility.Hidden;
                            this.chkShowAllRev.Visibility = System.Windows.Visibility.Hidden;
                            clsGlobalVariables.objclsGlobalVariables.G_iLineID = 1;
                            clsGlobalVariables.objclsGlobalVariables.G_iRevisionID = 0;
                            clsGlobalVariables.objclsGlobalVariables.G_sRevisionComment = "";
                            ClearValveFinderdata();
                            objclscommon.InitializePED();
                            clsObjectClass.objCommon.InitializeData();
                            clsGlobalVariables.Sizing.G_sInputFluidType = (clsGlobalVariables.e_FluidType.Steam).ToString();
                            SetMode();
                            SetFlowTextBoxes();
                        }
                    }
                }
                //Setting Enable Sabe as revision
                if (!string.IsNullOrEmpty(clsGlobalVariables.objclsGlobalVariables.G_sProjectName))
                {
                    // bSavedAsRevision is true only while an older revision is shown. For example,
                    // revision 1 with a maximum of 3 gives true, and revision 3 gives false.
                    int MaxRevId = clsObjectClass.objCommon.GetMaxRevId(clsGlobalVariables.objclsGlobalVariables.G_iLineID);
                    if (clsGlobalVariables.objclsGlobalVariables.G_iRevisionID < MaxRevId)
                    {
                        clsGlobalVariables.objclsGlobalVariables.bSavedAsRevision = true;
                    }
                    else
                    {
                        clsGlobalVariables.objclsGlobalVariables.bSavedAsRevision = false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure not handled above is shown with its full exception text instead of
                // escaping the click handler.
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }
        #endregion
    }
}
