/*
 * Handles the Open project command of the sizing selection window. It takes the user from an
 * optional save of unsaved work, through choosing a project file, to a form refilled from that
 * project. Before the open dialog appears, changed data in a named project leads either to the
 * save revision dialog or to a yes/no prompt that saves the line item or blanks the form. A chosen
 * file becomes the current project through shared state in clsGlobalVariables (name, file name,
 * path, connection string), and a version check can offer an upgrade or abandon the open. Later
 * sections read that shared state, chiefly G_bIsProjectOpen, G_iLineID and G_iRevisionID, to
 * rebuild the line item list, reload sizing and valve finder data and choose which menu buttons
 * are enabled.
 */
using System;
using System.IO;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Media.Animation;
using QuaroDor;
using SGlobal;
using Ionic.Zip;




namespace Bratemex
{
    public partial class frmSizingSelection : Window
    {
        /// <summary>
        /// The early returns inside the open step skip every later section, so none of them
        /// rebuilds the list or updates the menus. Any exception, including the one rethrown by the
        /// open step, ends in the single error box at the bottom.
        /// </summary>
        private void mnuLoad_Click(object sender, RoutedEventArgs e)
        {


            try
            {
                // bIsLoadProject stays true while the load runs and is cleared once the chosen
                // file has been accepted, and again at the end. The two saved flags start false
                // and become true only on paths that save or reload line items.
                clsGlobalVariables.objclsGlobalVariables.bIsLoadProject = true;
                clsGlobalVariables.objclsGlobalVariables.bIsLineItemSaved = false;
                clsGlobalVariables.objclsGlobalVariables.bIsDataSaved = false;
           
                // The Open button shows its active image while the command runs. The normal image
                // is restored near the end, and also on those early returns that reset it
                // themselves.
                mnuLoad.Background = new ImageBrush
                {

                    ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_over_active_Open.png", UriKind.Absolute)),
                    Stretch = Stretch.None,
                    TileMode = TileMode.None
                };

                // This variable is shared by the save dialog and the open dialog. The open
                // dialog's result overwrites it, so after that point only the last dialog's
                // outcome is tested.
                System.Windows.Forms.DialogResult result;

                // The save step runs only when data has changed and a project name is set. With no
                // project name, unsaved changes are not offered for saving here and the open
                // dialog follows at once.
                if (clsGlobalVariables.objclsGlobalVariables.G_bIsDataChanged == true && clsGlobalVariables.objclsGlobalVariables.G_sProjectName != "")
                {

                    // When the project already holds sizing line items, the save revision dialog
                    // handles saving, shown modally with this window as owner. Otherwise the user
                    // is asked whether to save the configuration.
                    if (clsGlobalVariables.objclsGlobalVariables.G_sProjectName!="" && clsObjectClass.objclsSaveData.IsLineItemExist("sizing"))
                    {
                        frmSaveRevision frmsaaverey = new frmSaveRevision();
                        frmsaaverey.Owner = this;
                        frmsaaverey.ShowDialog();
                        
                    }
                    else
                    {
                        // Yes saves the current line item and reloads it into the form. No blanks
                        // the sizing inputs without writing anything. Either way G_bIsDataChanged
                        // ends false.
                        if (frmMessageBox.ShowMsg(string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,LanguageResources.Resource.resWant2SaveConfig, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol), "ValvePilot", frmMessageBox.MessageBoxButtons.YesNo, frmMessageBox.MessageBoxIcons.Question) == System.Windows.Forms.DialogResult.Yes)
                        {
                            // With no project name, a new project file is first created from the
                            // template database and only then is the line item saved.
                            if (clsGlobalVariables.objclsGlobalVariables.G_sProjectName == string.Empty)
                            {
                                System.Windows.Forms.SaveFileDialog moSaveDialog = new System.Windows.Forms.SaveFileDialog();
                                moSaveDialog.Filter = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resProjectFile, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + "|*.mkp";
                                moSaveDialog.Title =string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resCalNewPrj, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                                // The save dialog starts in a fixed subfolder of the user's
                                // Documents folder and offers only the .mkp extension.
                                moSaveDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\ValvePilot\\";
                                moSaveDialog.ValidateNames = true;
                                result = moSaveDialog.ShowDialog();
                                if (result == System.Windows.Forms.DialogResult.OK)
                                {
                                    try
                                    {
                                        FileInfo projectfile = new FileInfo(moSaveDialog.FileName);
                                        // The project name is the file name with every ".mkp"
                                        // removed, so "Plant.mkp" gives "Plant". Line numbering
                                        // restarts at 1 for the new file.
                                        clsGlobalVariables.objclsGlobalVariables.G_sProjectName = projectfile.Name.Trim().Replace(".mkp", "");
                                        clsGlobalVariables.objclsGlobalVariables.G_sProjectFileName =projectfile.Name.Trim();
                                        clsGlobalVariables.objclsGlobalVariables.G_iLineID = 1;

                                        string G_sProjectFileName = clsGlobalVariables.objclsGlobalVariables.G_sProjectFileName.ToString();
                                        // The new project file is a copy of the template database,
                                        // placed in the folder the user chose and given the chosen
                                        // file name.
                                        string DestinationPath = projectfile.Directory.ToString();
                                        string SourceFilePath = clsGlobalVariables.objclsGlobalVariables.sDBPath + "\\Database\\BratemexTemplate.mdb";

                                        // If the template is missing, no file is written and
                                        // sProjectFilePath and the connection string stay as they
                                        // were, although the project name already refers to the
                                        // new file.
                                        if (File.Exists(SourceFilePath))
                                        {
                                            // File.Copy without the overwrite flag throws when the
                                            // target exists. Deleting first therefore replaces an
                                            // existing file of that name with a fresh template.
                                            if (File.Exists(DestinationPath + "\\" + G_sProjectFileName))
                                            { File.Delete(DestinationPath + "\\" + G_sProjectFileName); }
                                            File.Copy(SourceFilePath, DestinationPath + "\\" + G_sProjectFileName);
                                            clsGlobalVariables.objclsGlobalVariables.sProjectFilePath = DestinationPath + "\\" + G_sProjectFileName;
                                            // The connection string is recomputed after
                                            // sProjectFilePath changes, so that later database
                                            // calls reach the new file.
                                            clsObjectClass.objCommon.GetConnectionString();
                                        }
                                   
                      

                                    }
                                    catch (Exception ex)
                                    {
                                        // On failure the project name is cleared, so the window
                                        // does not name a project that was never created. The
                                        // error text is shown with a "mnuNew" prefix.
                                        clsGlobalVariables.objclsGlobalVariables.G_sProjectName = "";
                                        MessageBox.Show("mnuNew : " + ex.Message);
                                    }



                                }

                                // The title is set whether or not the save dialog was confirmed.
                                // After a cancel it shows an empty project name.
                                this.Title = sTitle + " :" + clsGlobalVariables.objclsGlobalVariables.G_sProjectName;

                                mnuQuickSizing.Background = new ImageBrush
                                {

                                    ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Quick_Sizing.png", UriKind.Absolute)),
                                    Stretch = Stretch.None,
                                    TileMode = TileMode.None

                                };
                            }

                            // The save data object is created on first use, and SaveLineItem is
                            // called on it right after.
                            if (clsObjectClass.objclsSaveData == null)
                            {
                                clsObjectClass.clsSaveData_Instance();
                            }
                            clsObjectClass.objclsSaveData.SaveLineItem();

                            // Unchecked, the list shows one entry per line item. Checked, it shows
                            // every revision, with entries formatted like "3[Rev 2]".
                            if (chkShowAllRev.IsChecked == false)
                            {

                                clsGlobalVariables.objclsGlobalVariables.bIsLineItemSaved = true;
                                clsGlobalVariables.objclsGlobalVariables.bIsDataSaved = true;
                                // bInInitializeComponent is true exactly while the list is
                                // refilled and is reset right after.
                                bInInitializeComponent = true;
                                clsObjectClass.objclquaroDorSelection.LoadProjectLineItem(ref cboLineItemList);
                                bInInitializeComponent = false;
                                // The list and the show all revisions check box become visible
                                // only when the reload found at least one line item.
                                if (this.cboLineItemList.Items.Count > 0)
                                {
                                    cboLineItemList.Visibility = Visibility.Visible;
                                    chkShowAllRev.Visibility = Visibility.Visible;
                                    
                                }
                                
                       
                            }
                            else
                            {
                          
                                //for showing all Rev items
                                
                                bInInitializeComponent = true;
                                cboLineItemList.ItemsSource = null;
                                cboLineItemList.Items.Clear();
                                int lngId = clsGlobalVariables.objclsGlobalVariables.G_iLineID;
                                int revID = clsGlobalVariables.objclsGlobalVariables.G_iRevisionID;
                             
                                clsObjectClass.objclquaroDorSelection.LoadProjectLineItemWithRev(ref cboLineItemList);
                                cboLineItemList.SelectedValue = lngId + "[Rev " + clsGlobalVariables.objclsGlobalVariables.G_iRevisionID + "]";
                                clsGlobalVariables.objclsGlobalVariables.G_iLineID = lngId;
                                clsGlobalVariables.objclsGlobalVariables.G_iRevisionID = revID;
                                bInInitializeComponent = false;
                            }
               
                            // The form's valve finder, sizing and service condition data are
                            // cleared before SetSizingData runs. The form is filled again only
                            // when bIquaroDorDataLoaded reports that data was loaded.
                            ClearValveFinderdata();
                            ClearSizingGlobalData();
                            ClearServiceConditionTxtBx();
                            clsObjectClass.objclquaroDorSelection.SetSizingData();

                            if (clsGlobalVariables.objclsGlobalVariables.bIquaroDorDataLoaded == true)
                            {
                                LoadSizingData();
                                clsObjectClass.objclquaroDorSelection.SetValvefinderData();
                                clsObjectClass.objclquaroDorSelection.SetSafetyValveData();
                                LoadValveFinderData();

                                EnableDisableNextPrev();

                            }
                            // After saving, the data counts as unchanged and Save As becomes
                            // available.
                            clsGlobalVariables.objclsGlobalVariables.G_bIsDataChanged = false;
                            this.mnuSaveAs.IsEnabled = true;
                            this.mnuSaveAs.Background = new ImageBrush
                             {

                                 ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Save_As.png", UriKind.Absolute)),
                                 Stretch = Stretch.None,
                                 TileMode = TileMode.None

                             };

                        }
                        else { 
                            // The user chose not to save. The inputs are blanked and PED and
                            // pressure loss are reinitialised. The Calculate button gets its
                            // localized text, normal image, width 79 and a fixed margin. Nothing
                            // is written to the project.
                            isServiceConditionEmpty = false;
                            #region setting null to items in sizing
                            lblCNCMessage.Visibility = System.Windows.Visibility.Collapsed;
                            lblFlashingMessage.Visibility = System.Windows.Visibility.Collapsed;
                            ClearServiceConditionTxtBx();
                            ClearFluidPropertiesTxtBx();
                            ClearSizingGlobalData();
                            ClearValveFinderdata();
                            objclscommon.InitializePED();
                            objclscommon.InitializePressureLoss();
                         
                            
                            btnCalculate.Content = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resCalculate,clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                            btnCalculate.Background = (ImageBrush)new ImageBrush
                             {
                                 ImageSource = new BitmapImage(new Uri(clsObjectClass.objfrmSizingSelection.baseDir + "/Images/button_normal_Calculate.png", UriKind.Absolute))   
                             };

                            btnCalculate.Width = 79;
                            btnCalculate.Margin = new Thickness(111, 16, 0, 0);
                            #endregion
                             // Discarding the changes counts as having no pending change.
                             clsGlobalVariables.objclsGlobalVariables.G_bIsDataChanged = false;
                             }
                    }
                }
                // LockProject receives the current project's path whenever one is set, before the
                // user picks another file.
                if(clsGlobalVariables.objclsGlobalVariables.sProjectFilePath!=null)
                clsObjectClass.objCommon.LockProject(clsGlobalVariables.objclsGlobalVariables.sProjectFilePath);
    
                System.Windows.Forms.OpenFileDialog LoadDialog = new System.Windows.Forms.OpenFileDialog();
                // Opening starts in the same Documents subfolder used for saving and lists only
                // .mkp files.
                LoadDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\ValvePilot\\";
                LoadDialog.FileName = "";
                LoadDialog.Title = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resCalOpenPrj, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                LoadDialog.Filter = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resProjectFile, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + "|*.mkp";
                result = LoadDialog.ShowDialog();
                if (result == System.Windows.Forms.DialogResult.OK)
                {
                    // These two values are restored on each path that abandons the open after
                    // GetConnectionString has pointed at the new file: a declined upgrade,
                    // bProjectToOpen being false, and any exception.
                    string previousConnstring=clsGlobalVariables.objclsGlobalVariables.sProjectConnString;
                    string previousprjname = clsGlobalVariables.objclsGlobalVariables.G_sProjectName;

                    try
                    {
                        FileInfo file = new FileInfo(LoadDialog.FileName);
                        string name = file.Name;
                        // The extension test is case-sensitive, so a file named "Plant.MKP" is
                        // rejected with a message. This return comes before bIsLoadProject is
                        // cleared, so that flag keeps the true value set at the start.
                        if (!name.EndsWith(".mkp"))
                        {
                            frmMessageBox.ShowMsg("File format is not supported.", "Sizing Selection", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Info);
                            mnuLoad.Background = new ImageBrush
                            {

                                ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Open.png", UriKind.Absolute)),
                                Stretch = Stretch.None,
                                TileMode = TileMode.None
                            };
                            return;
                        }
                        if (name != string.Empty)
                        {
                            // The last four characters, the extension, are dropped. "Plant.mkp"
                            // has length 9, so Substring(0, 5) yields "Plant".
                            if (name.Substring(name.Length - 4, 4) == ".mkp")
                            {

                                clsGlobalVariables.objclsGlobalVariables.G_sProjectName = name.Substring(0, name.Length - 4);
                            }
                            clsGlobalVariables.objclsGlobalVariables.G_sProjectFileName =name;
                            // The path and connection string switch to the chosen file here,
                            // before the version check, so the check reads the chosen project's
                            // database.
                            clsGlobalVariables.objclsGlobalVariables.sProjectFilePath = file.Directory + "\\" + clsGlobalVariables.objclsGlobalVariables.G_sProjectFileName;
                            clsObjectClass.objCommon.GetConnectionString(); 
                            
                            // The load flag is cleared as soon as the file is accepted, not only
                            // at the end of the handler.
                            clsGlobalVariables.objclsGlobalVariables.bIsLoadProject = false;

                            // A true result leads to the upgrade prompt. Yes shows
                            // frmUpdateVersion modally with the application version and then
                            // continues the open. No restores the previous state and leaves.
                            if (CheckVersionCompatibility())
                            {

                                if (frmMessageBox.ShowMsg("The Project database version not matches with application database version.\nDo you want to upgrade database ?", "ValvePilot", frmMessageBox.MessageBoxButtons.YesNo, frmMessageBox.MessageBoxIcons.Question) == System.Windows.Forms.DialogResult.Yes)
                                {
                                    clsObjectClass.frmUpdateVersion_Instance();
                                    frmUpdateVersion updateVarsion = new frmUpdateVersion(clsGlobalVariables.objclsGlobalVariables.G_sAppVersion);

                                    updateVarsion.ShowDialog();
                                }
                                else
                                {
                                    // Declining the upgrade restores the previous connection string
                                    // and project name and returns. The Open button image is set
                                    // back before returning.
                                    bProjectToOpen = false;
                                    clsGlobalVariables.objclsGlobalVariables.sProjectConnString = previousConnstring;
                                    clsGlobalVariables.objclsGlobalVariables.G_sProjectName = previousprjname;
                                    mnuLoad.Background = new ImageBrush
                                    {
                                        ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Open.png", UriKind.Absolute)),
                                        Stretch = Stretch.None,
                                        TileMode = TileMode.None
                                    };
                                    return; 
                                }
                            }


                            // bProjectToOpen decides whether the open goes ahead. When it is
                            // false, the previous connection string and project name are restored
                            // and the handler returns without touching the form.
                            if (bProjectToOpen)
                            {
                                // A freshly opened project starts on line item 1.
                                clsGlobalVariables.objclsGlobalVariables.G_iLineID = 1;
                                // The window title combines the application version, the build
                                // date, the product and valve finder database versions, and the
                                // file name without ".mkp".
                                this.Title = "ValvePilot – Bratemex GmbH - " + clsGlobalVariables.objclsGlobalVariables.G_sAppVersion + " " + string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resDated, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + " " + clsObjectClass.objCommon.GetBuildDate() + "    DB " + clsGlobalVariables.objclsGlobalVariables.G_sProductDBVersion + "    VG " + clsGlobalVariables.objclsGlobalVariables.G_sValveFinderDBversion + " : " + name.Replace(".mkp", "");
                                // G_bIsProjectOpen routes the handler into the full reload section
                                // below, which clears the flag again when done.
                                clsGlobalVariables.objclsGlobalVariables.G_bIsProjectOpen = true;
                                bInInitializeComponent = true;
                                // The show all revisions box is unchecked while
                                // bInInitializeComponent is true, so the list later loads one
                                // entry per line item.
                                chkShowAllRev.IsChecked = false;
                                bInInitializeComponent = false;

                                // Save, the Save icon button, Quick Sizing and Item are enabled
                                // and given their normal images for the opened project.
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
                                btnSave.Visibility = Visibility.Visible; 
                                this.mnuQuickSizing.IsEnabled = true;
                                this.mnuQuickSizing.Background = new ImageBrush
                                {
                                    ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Quick_Sizing.png", UriKind.Absolute)),
                                    Stretch = Stretch.None,
                                    TileMode = TileMode.None
                                };

                                this.MnuItm.IsEnabled = true;
                                this.MnuItm.Background = new ImageBrush
                                {
                                    ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Item.png", UriKind.Absolute)),
                                    Stretch = Stretch.None,
                                    TileMode = TileMode.None
                                };
                            }
                            else
                            {
                                clsGlobalVariables.objclsGlobalVariables.sProjectConnString = previousConnstring;
                                clsGlobalVariables.objclsGlobalVariables.G_sProjectName = previousprjname;
                                return;
                            }
                        }
                        else
                        {
                            // DoEvents lets pending window messages run before the message box
                            // appears.
                            System.Windows.Forms.Application.DoEvents();
                            frmMessageBox.ShowMsg(string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resPlsSelectPrjName, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol), "ValvePilot", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Info);                           
                        }
                        // The article labels are blanked here and filled again near the end if an
                        // article is present.
                        lblArticle.Text = "  ";
                        lblValveSelection.Text = "  ";
                    }
                    catch (Exception)
                    {
                        clsGlobalVariables.objclsGlobalVariables.sProjectConnString = previousConnstring;
                        clsGlobalVariables.objclsGlobalVariables.G_sProjectName = previousprjname;
                        // After the previous connection string and project name are restored, the
                        // exception is rethrown to the outer catch, which displays it.
                        throw;
                    }
                }

                // This is the full reload for a project opened just now. It is reached only when
                // the open succeeded, because every abandoned open returns earlier.
                if (clsGlobalVariables.objclsGlobalVariables.G_bIsProjectOpen)
                {
                    // The project name stored in the LineIndex table is compared with the name
                    // taken from the file. When they differ, for example after the file was copied
                    // under another name, UpdateSaveasProjectName is called, creating the save
                    // data object first if needed.
                    sql = "SELECT ProjectName FROM LineIndex";
                    string prjName = Convert.ToString(clsObjectClass.objCommon.GetQueryValue(sql, clsGlobalVariables.objclsGlobalVariables.sProjectConnString));

                    if (prjName != clsGlobalVariables.objclsGlobalVariables.G_sProjectName)
                    {
                        if (clsObjectClass.objclsSaveData == null)
                        {
                            clsObjectClass.clsSaveData_Instance();
                        }
                        clsObjectClass.objclsSaveData.UpdateSaveasProjectName();
                    }

                    // The form is cleared first. The line item list is then rebuilt and
                    // G_iRevisionID set to the highest revision of the current line, before
                    // SetSizingData and the loaders fill the form.
                    ClearAllData();
                    objclscommon.InitializePED();
                    ClearValveFinderdata();
                    ClearSizingGlobalData();
                    txtTagNo.Text = "";
                    bInInitializeComponent = true;
                    cboLineItemList.ItemsSource = null;
                    cboLineItemList.Items.Clear();
                    clsObjectClass.objclquaroDorSelection.LoadProjectLineItem(ref cboLineItemList);

                    clsGlobalVariables.objclsGlobalVariables.G_iRevisionID = clsObjectClass.objCommon.GetMaxRevId(clsGlobalVariables.objclsGlobalVariables.G_iLineID);
                    bInInitializeComponent = false;
                    clsObjectClass.objclquaroDorSelection.SetSizingData();

                    if (clsGlobalVariables.objclsGlobalVariables.bIquaroDorDataLoaded == true)
                    {
                        // Unlike the other reload paths, this one also calls SetPEDData and
                        // records the input fluid type in sPrevFluidType.
                        clsObjectClass.objclquaroDorSelection.SetPEDData();
                        LoadSizingData();
                        clsObjectClass.objclquaroDorSelection.SetValvefinderData();
                        clsObjectClass.objclquaroDorSelection.SetSafetyValveData();
                        sPrevFluidType = clsGlobalVariables.Sizing.G_sInputFluidType;

                        // Within both article branches, the Valve Finder image depends only on
                        // whether comboMaterial is visible: visible gives the active image,
                        // otherwise the normal one.
                        if (clsGlobalVariables.ValveFinder.Instance().sArticle != string.Empty)
                        {
                            borderSelection.Visibility = Visibility.Visible;
                            BorderArticle.Visibility = Visibility.Visible;
                            if (comboMaterial.Visibility == Visibility.Visible)
                            {
                                btnValvefinder.Background = new ImageBrush
                                {
                                    ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_over_active_Valve_Finder.png", UriKind.Absolute)),
                                    Stretch = Stretch.None,
                                    TileMode = TileMode.None
                                };
                            }
                            else
                            {
                                btnValvefinder.Background = new ImageBrush
                                {
                                    ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Valve_Finder.png", UriKind.Absolute)),
                                    Stretch = Stretch.None,
                                    TileMode = TileMode.None
                                };
                            }
                        }
                        else
                        {
                            if (comboMaterial.Visibility == Visibility.Visible)
                            {
                                btnValvefinder.Background = new ImageBrush
                                {
                                    ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_over_active_Valve_Finder.png", UriKind.Absolute)),
                                    Stretch = Stretch.None,
                                    TileMode = TileMode.None
                                };
                            }
                            else
                            {
                                btnValvefinder.Background = new ImageBrush
                                {
                                    ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Valve_Finder.png", UriKind.Absolute)),
                                    Stretch = Stretch.None,
                                    TileMode = TileMode.None
                                };
                            }
                        }
                        LoadValveFinderData();
                    }

                    // Whether or not data was loaded, the navigation buttons and button images are
                    // refreshed and quick sizing mode is switched off.
                    EnableDisableNextPrev();
                    SetButtonBackgroundOnLoad();
                    clsGlobalVariables.objclsGlobalVariables.bQuickSizing = false;
                    // An empty project gets default inputs: Save As disabled, units from the
                    // preferences, the first fluid name, the preferred gas flow rate unit, and the
                    // first inlet and outlet pipe sizes.
                    if (this.cboLineItemList.Items.Count == 0)
                    {
                        EnableDisableMunuItemQuick();
                        this.txtQuickSizing.Visibility = Visibility.Collapsed;
                        this.mnuSaveAs.IsEnabled = false;
                        this.mnuSaveAs.Background = new ImageBrush
                        {
                            ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_disable_Save_As.png", UriKind.Absolute)),
                            Stretch = Stretch.None,
                            TileMode = TileMode.None
                        };
                        
                        SetUomsAsPreferences();
                        cmboxFluidName.ItemsSource = null;
                        // ItemsSource is cleared before PopFluidName fills the fluid names, and
                        // index 0 is then selected.
                        clsObjectClass.objclquaroDorSelection.PopFluidName(this.cmboxFluidName);
                        cmboxFluidName.SelectedIndex = 0;
                        cboFlowRateUOM.SelectedValue = clsGlobalVariables.UserPreferances.Instance().sGasFlowRateUOM;
                        cboInletPipeSize.SelectedIndex = 0;
                        cboOutletPipeSize.SelectedIndex = 0;
                    }
                    else
                    {
                        // A project that has line items counts as saved on open.
                        clsGlobalVariables.objclsGlobalVariables.bQuickSizing = false;
                        //to enable quick sizing disable menu
                        EnableDisableMunuItemQuick();
                        clsGlobalVariables.objclsGlobalVariables.bIsDataSaved = true;
                    }

                    MnuPrj.FontWeight = FontWeights.Normal;
                    MnuUti.FontWeight = FontWeights.Normal;

                    SetMenueVisibility(false, true, false);
                    // Compare Revision is enabled only when IsCompareRevisionEnable reports true.
                    // Both branches set the matching image.
                    if (clsObjectClass.objclquaroDorSelection.IsCompareRevisionEnable())
                    {
                        this.mnuItemCompare.IsEnabled = true;
                        this.mnuItemCompare.Background = new ImageBrush
                         {
                             ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Compare_Revision.png", UriKind.Absolute)),
                             Stretch = Stretch.None,
                             TileMode = TileMode.None
                         };
                    }
                    else
                    {
                        this.mnuItemCompare.IsEnabled = false;
                        this.mnuItemCompare.Background = new ImageBrush
                        {
                            ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_disable_Compare_Revision.png", UriKind.Absolute)),
                            Stretch = Stretch.None,
                            TileMode = TileMode.None
                        };
                    }
                    // Delete, Save As, Copy and Export to CSV are enabled when LineIndex has line
                    // items. Otherwise they keep the state set earlier, including Save As disabled
                    // for an empty list.
                    if (clsObjectClass.objclsSaveData.IsLineItemExist("LineIndex"))
                    {
                        this.mnuItemDelete.IsEnabled = true;
                        this.mnuItemDelete.Background = new ImageBrush
                         {
                             ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Delete.png", UriKind.Absolute)),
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

                        this.mnuItemCopy.IsEnabled = true;
                        this.mnuItemCopy.Background = new ImageBrush
                        {
                            ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Copy.png", UriKind.Absolute)),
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
                        SetMenueVisibility(false, true, false);
                    }
                    // Both flags are cleared, so a later call does not take this branch until
                    // another file is opened.
                    clsGlobalVariables.objclsGlobalVariables.G_bIsProjectOpen = false;
                    clsGlobalVariables.objclsGlobalVariables.G_bIsDataChanged = false;
                }
                else if (clsGlobalVariables.objclsGlobalVariables.G_sProjectName != "")
                {
                    // This branch runs when no file was opened this time but a project is current,
                    // for example after the save prompt when the open dialog was cancelled. It
                    // rebuilds the list and reloads the current line item.
                    if (cboLineItemList.Items.Count > 0)
                    {
                        this.txtQuickSizing.Visibility = Visibility.Collapsed;
                        cboLineItemList.Visibility = Visibility.Visible;
                        chkShowAllRev.Visibility = Visibility.Visible;
                        clsGlobalVariables.objclsGlobalVariables.G_bIsDataChanged = false;

                        this.mnuItemADD.IsEnabled = true;
                        this.mnuItemADD.Background = new ImageBrush
                        {
                            ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Add.png", UriKind.Absolute)),
                            Stretch = Stretch.None,
                            TileMode = TileMode.None
                        };
                        this.mnuItemCopy.IsEnabled = true;
                        this.mnuItemCopy.Background = new ImageBrush
                        {
                            ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Copy.png", UriKind.Absolute)),
                            Stretch = Stretch.None,
                            TileMode = TileMode.None
                        };
                        this.mnuItemDelete.IsEnabled = true;
                        this.mnuItemDelete.Background = new ImageBrush
                        {
                            ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Delete.png", UriKind.Absolute)),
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

                        // With all revisions shown, the entry "line[Rev revision]" that was
                        // selected before is selected again after the reload. After a line item
                        // has just been added, the last entry is selected instead.
                        if (chkShowAllRev.IsChecked == true)
                        {
                          
                            //for showing all Rev items
                            string selectedItem = clsGlobalVariables.objclsGlobalVariables.G_iLineID + "[Rev " + clsGlobalVariables.objclsGlobalVariables.G_iRevisionID + "]";
                            bInInitializeComponent = true;
                            cboLineItemList.ItemsSource = null;
                            cboLineItemList.Items.Clear();
                           
                            clsObjectClass.objclquaroDorSelection.LoadProjectLineItemWithRev(ref cboLineItemList);
                            if (bIsLineItemAdded)
                            {
                                if (cboLineItemList.Items.Count > 0)
                                    cboLineItemList.SelectedIndex = cboLineItemList.Items.Count - 1;
                            }
                            else
                            {
                                // for clicking on show all revision
                                cboLineItemList.SelectedValue = selectedItem;
                            }

                            if (cboLineItemList.Items.Count > 0)
                            {
                                
                                // The selected entry's text is used to look up its line and
                                // revision IDs. If LineItemDesc matches no row, the IDs are left
                                // as they are.
                                DataTable tableDatas = new DataTable();
                                string region = "";
                                // The selected text goes into the SQL with single quotes doubled,
                                // so a description containing an apostrophe still forms one string
                                // literal.
                                region = "Select LineID,RevisionID From LineIndex Where LineItemDesc = '" + Convert.ToString(cboLineItemList.SelectedValue).Replace("'", "''") + "'";
                                tableDatas = clsObjectClass.objCommon.FillDataTable(region, clsGlobalVariables.objclsGlobalVariables.sProjectConnString);
                                if (tableDatas.Rows.Count > 0)
                                {
                                    clsGlobalVariables.objclsGlobalVariables.G_iLineID = Convert.ToInt32(tableDatas.Rows[0][0]);
                                    clsGlobalVariables.objclsGlobalVariables.G_iRevisionID = Convert.ToInt32(tableDatas.Rows[0][1]);
                                    selectedItem = clsGlobalVariables.objclsGlobalVariables.G_iLineID + "[Rev " + clsGlobalVariables.objclsGlobalVariables.G_iRevisionID + "]";
                                }
                            }

                            // set revisionid here
                            if (cboLineItemList.Items.Count > 0)
                            {
                                // The rebuilt text is checked against LineIndex, and if no row has
                                // it as a description, the first entry is selected instead. The
                                // IDs are then read from the row of whatever is selected, so that
                                // lookup must return a row. An empty result throws and reaches the
                                // outer catch.
                                string strquery = "Select LineID,RevisionID From LineIndex Where LineItemDesc = '" + selectedItem.Replace("'", "''") + "'";
                                DataTable countdatatable = clsObjectClass.objCommon.FillDataTable(strquery, clsGlobalVariables.objclsGlobalVariables.sProjectConnString);

                                if (countdatatable.Rows.Count == 0)
                                {
                                    cboLineItemList.SelectedIndex = 0;
                                }
                                else
                                {
                                    cboLineItemList.SelectedValue = selectedItem;
                                }
                                strquery = "";
                                countdatatable = null;
                                strquery = "Select LineID,RevisionID From LineIndex Where LineItemDesc = '" + Convert.ToString(cboLineItemList.SelectedValue).Replace("'", "''") + "'";
                                countdatatable = clsObjectClass.objCommon.FillDataTable(strquery, clsGlobalVariables.objclsGlobalVariables.sProjectConnString);
                                clsGlobalVariables.objclsGlobalVariables.G_iLineID = Convert.ToInt32(countdatatable.Rows[0][0]);
                                clsGlobalVariables.objclsGlobalVariables.G_iRevisionID = Convert.ToInt32(countdatatable.Rows[0][1]);
                            }
                            bInInitializeComponent = false;
                        }
                        else
                        {
                            // In one-entry-per-line mode, the previous line ID is selected again.
                            // If it is not in the list, the last entry is used, and the revision
                            // becomes the highest revision of that line.
                            bInInitializeComponent = true;
                            int lngId1 = clsGlobalVariables.objclsGlobalVariables.G_iLineID;
                            cboLineItemList.ItemsSource = null;
                            cboLineItemList.Items.Clear();
                            SetFlowTextBoxes();
                            //for populating from Save As
                            clsObjectClass.objclquaroDorSelection.LoadProjectLineItem(ref cboLineItemList);
                            if (cboLineItemList.Items.Count > 0)
                            {
                                cboLineItemList.SelectedValue = lngId1;
                                if (cboLineItemList.SelectedValue == null)
                                    cboLineItemList.SelectedIndex = cboLineItemList.Items.Count - 1;
                                clsGlobalVariables.objclsGlobalVariables.G_iLineID = Convert.ToInt32(cboLineItemList.SelectedValue);
                                clsGlobalVariables.objclsGlobalVariables.G_iRevisionID = clsObjectClass.objCommon.GetMaxRevId(clsGlobalVariables.objclsGlobalVariables.G_iLineID);
                                string selectItem = cboLineItemList.SelectedValue.ToString();

                                // ItemsSource must be a DataView here for the cast to succeed.
                                // Each LineID text that starts with the selected ID plus "[" sets
                                // the combo text, so "3" matches "3[Rev 1]" but not "30[Rev 1]".
                                // With several matches, the last row wins.
                                foreach (System.Data.DataRow dr in ((System.Data.DataView)cboLineItemList.ItemsSource).ToTable().Rows)
                                {
                                    if (dr["LineID"].ToString().StartsWith(selectItem + "["))
                                    {
                                        cboLineItemList.Text = dr["LineID"].ToString();

                                    }

                                }
                            }
                            bInInitializeComponent = false;
                        }
                        // bIsLineItemAdded is consumed here, so the next rebuild goes back to
                        // selecting the previous entry again.
                        bIsLineItemAdded = false;
                        ClearValveFinderdata();
                        ClearSizingGlobalData();
                        ClearServiceConditionTxtBx();
                       

                        // As on the other paths, the form is cleared before SetSizingData, and the
                        // loaders run only when bIquaroDorDataLoaded is true.
                        clsObjectClass.objclquaroDorSelection.SetSizingData();

                        if (clsGlobalVariables.objclsGlobalVariables.bIquaroDorDataLoaded == true)
                        {
                            LoadSizingData();
                            clsObjectClass.objclquaroDorSelection.SetValvefinderData();
                            clsObjectClass.objclquaroDorSelection.SetSafetyValveData();
                            LoadValveFinderData();

                            EnableDisableNextPrev();

                        }
                        // After the reload, the current line item counts as saved and unchanged.
                        clsGlobalVariables.objclsGlobalVariables.G_bIsDataChanged = false;
                        clsGlobalVariables.objclsGlobalVariables.bIsDataSaved = true;
                    }
                    else
                    {
                        cboLineItemList.Visibility = Visibility.Collapsed;
                        chkShowAllRev.Visibility = Visibility.Collapsed;
                        clsGlobalVariables.objclsGlobalVariables.G_iLineID = 1;
                        clsGlobalVariables.objclsGlobalVariables.G_iRevisionID = 0;
                        clsGlobalVariables.objclsGlobalVariables.G_sRevisionComment = "";
                        ClearValveFinderdata();
                        objclscommon.InitializePED();
                        clsObjectClass.objCommon.InitializeData();
                        clsGlobalVariables.Sizing.G_sInputFluidType = clsGlobalVariables.e_FluidType.Gas.ToString();

                        SetMode();
                        SetFlowTextBoxes();
                    }
                }
                // The Open button returns to its normal image on every path that reaches this
                // point.
                mnuLoad.Background = new ImageBrush
                {

                    ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Open.png", UriKind.Absolute)),
                    Stretch = Stretch.None,
                    TileMode = TileMode.None
                };

                // Export to CSV follows the visibility of the line item list.
                if (cboLineItemList.Visibility == Visibility.Visible)
                {
                    this.mnuExportToCsv.IsEnabled = true;
                    this.mnuExportToCsv.Background = new ImageBrush
                    {
                        ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Export_to_CSV.png", UriKind.Absolute)),
                        Stretch = Stretch.None,
                        TileMode = TileMode.None
                    };
                }
                else
                {
                    this.mnuExportToCsv.IsEnabled = false;
                    this.mnuExportToCsv.Background = new ImageBrush
                    {
                        ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_disable_Export_to_CSV.png", UriKind.Absolute)),
                        Stretch = Stretch.None,
                        TileMode = TileMode.None
                    };
                }

                // The valve selection fields are shown only when an article is set. Null and empty
                // both count as no article.
                if (clsGlobalVariables.ValveFinder.Instance().sArticle != string.Empty && clsGlobalVariables.ValveFinder.Instance().sArticle != null)
                {
                   
                    this.lblArticle.Text =string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resArticleDescription, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                    this.lblValveSelection.Text = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resValveSelection, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                    this.lblArticle.Visibility = Visibility.Visible;
                    this.lblValveSelection.Visibility = Visibility.Visible;

                    #region to set labels visible

                    this.txtblkApplication.Visibility = Visibility.Visible;
                    this.txtMaterial.Visibility = Visibility.Visible;
                    this.comboMaterial.Visibility = Visibility.Visible;
                    this.txtConnection.Visibility = Visibility.Visible;
                    this.comboConn.Visibility = Visibility.Visible;
                    this.txtElastomers.Visibility = Visibility.Visible;
                    this.comboElasto.Visibility = Visibility.Visible;
                    this.txtblkType.Visibility = Visibility.Visible;
                    this.brdType.Visibility = Visibility.Visible;
                    this.txtblkType.Visibility = Visibility.Visible;
                    this.brdApplication.Visibility = Visibility.Visible;
                    this.txtArtDescription.Visibility = Visibility.Visible;
                    this.TreeViewApplicationType.Visibility = Visibility.Visible;
                    this.txtTypeDescription.Visibility = Visibility.Visible;
                    #endregion


                    this.btnValvefinder.Background = new ImageBrush
                        {
                            ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_over_active_Valve_Finder.png", UriKind.Absolute)),
                            Stretch = Stretch.None,
                            TileMode = TileMode.None
                        };
                  
                }
                else
                {
                    this.lblArticle.Text = "  ";
                    this.lblValveSelection.Text = "  ";
                    //to set labels invisible
                    this.txtblkApplication.Visibility = Visibility.Collapsed;
                    this.txtMaterial.Visibility = Visibility.Collapsed;
                    this.comboMaterial.Visibility = Visibility.Collapsed;
                    this.txtConnection.Visibility = Visibility.Collapsed;
                    this.comboConn.Visibility = Visibility.Collapsed;
                    this.txtElastomers.Visibility = Visibility.Collapsed;
                    this.comboElasto.Visibility = Visibility.Collapsed;
                    this.txtblkType.Visibility = Visibility.Collapsed;
                    this.brdType.Visibility = Visibility.Collapsed;
                    this.txtblkType.Visibility = Visibility.Collapsed;
                    this.brdApplication.Visibility = Visibility.Collapsed;
                    this.txtArtDescription.Visibility = Visibility.Collapsed;
                    this.TreeViewApplicationType.Visibility = Visibility.Collapsed;
                    this.txtTypeDescription.Visibility = Visibility.Collapsed;

                    this.btnValvefinder.Background = new ImageBrush
                    {
                        ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Valve_Finder.png", UriKind.Absolute)),
                        Stretch = Stretch.None,
                        TileMode = TileMode.None
                    };
                }
                // bSavedAsRevision marks whether an older revision is current. Revision 1 of a
                // line whose highest revision is 3 gives true; revision 3 of 3 gives false. With
                // no project name, the flag keeps its earlier value.
                if (!string.IsNullOrEmpty(clsGlobalVariables.objclsGlobalVariables.G_sProjectName))
                {
                    int maxRevId = clsObjectClass.objCommon.GetMaxRevId(clsGlobalVariables.objclsGlobalVariables.G_iLineID);
                    if (clsGlobalVariables.objclsGlobalVariables.G_iRevisionID < maxRevId)
                    {
                        clsGlobalVariables.objclsGlobalVariables.bSavedAsRevision = true;
                    }
                    else
                    {
                        clsGlobalVariables.objclsGlobalVariables.bSavedAsRevision = false;
                    }
                }
                // The load flag is cleared at the end of a normal run.
                clsGlobalVariables.objclsGlobalVariables.bIsLoadProject = false;
               
            }
            catch (Exception ex)
            {
                // The full exception text, including the stack trace, is shown. The handler then
                // returns normally, and whatever state was set before the failure stays in place.
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }
    }
}
