/*
 * Starts a new, empty line item in the sizing window when the Add menu item is clicked, after
 * first dealing with any unsaved work. If data has changed or no project is named yet, it shows
 * the revision-save dialog, or asks whether to save. A Yes answer saves the current line item and
 * a No answer reloads the line item list. Either answer may first create a project file by copying
 * a template database. Then every remaining path runs the same reset: global sizing and valve data
 * are cleared, the next line ID is taken as the highest stored ID plus one with revision 0, and
 * the menu buttons and controls are put into their new-item state. State is shared through the
 * SGlobal global variables, the clsObjectClass objects and this window's flags.
 */
using System;
using System.Data;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Media.Animation;
using Bratemex.LanguageResources;
using Microsoft.Reporting.WinForms;
using Bratemex;

namespace Bratemex
{
    /// <summary>
    /// Interaction logic for frmSizingSelection.xaml
    /// </summary>
    public partial class frmSizingSelection : System.Windows.Window
    {
        /// <summary>
        /// Returns before the reset only when the project name is still empty after the save-file
        /// dialog, because the dialog was cancelled or creating the file threw. Every other path
        /// ends in the new-item reset at the bottom.
        /// </summary>
        private void mnuItemADD_Click(object sender, RoutedEventArgs e)
        {
            // isAddItemSaved becomes true only in the Yes branch, after SaveLineItem has run, so
            // later code can tell whether this click saved the previous item.
            isAddItemSaved = false;

            bIsLineItemAdded = true;
            IsMsgShown = false;

            {
                // The active image shows while the handler runs; the reset further down replaces
                // it with the disabled image.
                mnuItemADD.Background = new ImageBrush() { ImageSource = new BitmapImage(new Uri(@"" + baseDir + "/Images/button_over_active_Add.png", UriKind.Absolute)), Stretch = Stretch.None, TileMode = TileMode.None };
                
                // The save prompt appears only when there are unsaved changes or no project has a
                // name; otherwise control goes straight to the reset.
                if (SGlobal.clsGlobalVariables.objclsGlobalVariables.G_bIsDataChanged || SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sProjectName == "")
                {

                    // For a named project that already has a sizing line item, the modal
                    // revision-save dialog replaces the yes/no question. Its result is not
                    // checked, so the reset follows whatever the user chose.
                    if (SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sProjectName != "" && clsObjectClass.objclsSaveData.IsLineItemExist("sizing"))
                    {
                        frmSaveRevision objfrmSaveRevision = new frmSaveRevision();
                        objfrmSaveRevision.Owner = this;
                        objfrmSaveRevision.ShowDialog();
                    }

                    else if (frmMessageBox.ShowMsg(System.String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Resource.resWant2SaveConfig, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol), "ValvePilot", frmMessageBox.MessageBoxButtons.YesNo, frmMessageBox.MessageBoxIcons.Question) == System.Windows.Forms.DialogResult.Yes)
                    {

                        // Yes answer: without a project name, the user picks a file to create
                        // before the save can happen.
                        if (SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sProjectName == string.Empty)
                        {                            
                            System.Windows.Forms.SaveFileDialog saveProjectDialog = new System.Windows.Forms.SaveFileDialog();
                            // The localized description is joined to the *.mkp pattern with a
                            // pipe, the "description|pattern" form SaveFileDialog expects.
                            saveProjectDialog.Filter = System.String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Resource.resProjectFile, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + "|*.mkp";                            
                            saveProjectDialog.Title = System.String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Resource.resCalNewPrj, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                            // The dialog opens in a subfolder of the user's personal documents
                            // folder.
                            saveProjectDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\ValvePilot\\";
                            saveProjectDialog.ValidateNames = true;
                            System.Windows.Forms.DialogResult result = saveProjectDialog.ShowDialog();
                            if (result == System.Windows.Forms.DialogResult.OK)
                            {
                                try
                                {
                                    FileInfo objFile = new FileInfo(saveProjectDialog.FileName);
                                    // The project name is the file name without its extension,
                                    // e.g. "Plant A.mkp" gives name "Plant A" and file name "Plant
                                    // A.mkp". A fresh project starts at line ID 1.
                                    SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sProjectName = objFile.Name.Trim().Replace(".mkp", "");
                                    SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sProjectFileName = objFile.Name.Trim();
                                    SGlobal.clsGlobalVariables.objclsGlobalVariables.G_iLineID = 1;

                                    string sProjectName = SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sProjectFileName.ToString();
                                    string sProjectFolder = objFile.Directory.ToString();
                                    string sTemplate = SGlobal.clsGlobalVariables.objclsGlobalVariables.sDBPath + @"\Database\BratemexTemplate.mdb";

                                    // The project file is created only when the template exists.
                                    // An existing file at the target is deleted first, because
                                    // File.Copy without the overwrite flag throws when the
                                    // destination exists.
                                    if (System.IO.File.Exists(sTemplate))
                                    {
                                        if (System.IO.File.Exists(sProjectFolder + "\\" + sProjectName))
                                        {
                                            System.IO.File.Delete(sProjectFolder + "\\" + sProjectName);
                                        }

                                        System.IO.File.Copy(sTemplate, sProjectFolder + "\\" + sProjectName);
                                        SGlobal.clsGlobalVariables.objclsGlobalVariables.sProjectFilePath = sProjectFolder + "\\" + sProjectName;

                                        // GetConnectionString is called only after
                                        // sProjectFilePath points at the copied file.
                                        clsObjectClass.objCommon.GetConnectionString();
                                    }
                                }
                                catch (System.Exception excep)
                                {
                                    // Clearing the name on failure makes the empty-name check
                                    // below return, so nothing is saved into a half-created
                                    // project.
                                    SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sProjectName = "";
                                    MessageBox.Show("mnuNew : " + excep.Message);
                                }
                            }
                            
                            this.Title = sTitle + " :" + SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sProjectName;
                            // Leaves without saving or resetting when no project name was set.
                            if (SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sProjectName == "")
                            {
                                return;
                            }
                        }

                        // The save-data object is created on demand if it does not exist yet.
                        if (clsObjectClass.objclsSaveData == null)
                            clsObjectClass.clsSaveData_Instance();

                        // After SaveLineItem, both global saved flags and isAddItemSaved are
                        // raised to record that the previous item was stored.
                        clsObjectClass.objclsSaveData.SaveLineItem();

                        SGlobal.clsGlobalVariables.objclsGlobalVariables.bIsLineItemSaved = true;
                        SGlobal.clsGlobalVariables.objclsGlobalVariables.bIsDataSaved = true;

                        isAddItemSaved = true;

                    }  
                    
                    else
                    {

                        // No answer: the flag stays raised while the line item list is rebuilt and
                        // is cleared at the end of this branch, or before the early return.
                        bInInitializeComponent = true;                      
                          
                        if (SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sProjectName == "" || SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sProjectName == string.Empty)
                        {
                            // The same project-file creation as in the Yes branch, used so that
                            // the reset below runs against a named project.
                            System.Windows.Forms.SaveFileDialog saveProjectDialog = new System.Windows.Forms.SaveFileDialog();
                            saveProjectDialog.Filter = System.String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Resource.resProjectFile, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + "|*.mkp";
                            saveProjectDialog.Title = System.String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Resource.resCalNewPrj, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                            saveProjectDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\ValvePilot\\";
                            saveProjectDialog.ValidateNames = true;
                            System.Windows.Forms.DialogResult result = saveProjectDialog.ShowDialog();
                            if (result == System.Windows.Forms.DialogResult.OK)
                            {
                                try
                                {
                                    FileInfo objFile = new FileInfo(saveProjectDialog.FileName);
                                    // The project name is again the file name with ".mkp" removed,
                                    // and line IDs restart at 1.
                                    SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sProjectName = objFile.Name.Trim().Replace(".mkp", "");
                                    SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sProjectFileName = objFile.Name.Trim();
                                    SGlobal.clsGlobalVariables.objclsGlobalVariables.G_iLineID = 1;

                                    string sProjectName = SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sProjectFileName.ToString();
                                    string sProjectFolder = objFile.Directory.ToString();
                                    string sTemplate = SGlobal.clsGlobalVariables.objclsGlobalVariables.sDBPath + @"\Database\BratemexTemplate.mdb";

                                    // Any existing file is deleted before the template is copied
                                    // over it, as in the Yes branch.
                                    if (System.IO.File.Exists(sTemplate))
                                    {
                                        if (System.IO.File.Exists(sProjectFolder + "\\" + sProjectName))
                                        {
                                            System.IO.File.Delete(sProjectFolder + "\\" + sProjectName);
                                        }

                                        System.IO.File.Copy(sTemplate, sProjectFolder + "\\" + sProjectName);
                                        SGlobal.clsGlobalVariables.objclsGlobalVariables.sProjectFilePath = sProjectFolder + "\\" + sProjectName;

                                        // The connection string is refreshed only after the new
                                        // project path is stored.
                                        clsObjectClass.objCommon.GetConnectionString();
                                    }
                                }
                                catch (System.Exception excep)
                                {
                                    // An empty name here triggers the early return a few lines
                                    // below.
                                    SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sProjectName = "";
                                    MessageBox.Show("mnuNew : " + excep.Message);
                                }
                            }

                            this.Title = sTitle + " : " + SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sProjectName;
                            // Leaving here when the dialog was cancelled clears
                            // bInInitializeComponent first, since the reset below it is
                            // skipped.
                            if (SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sProjectName == "")
                            {
                                bInInitializeComponent = false;
                                return;
                            }
                        }

                        // The current selection is captured before the list is reloaded;
                        // a missing selection yields an empty string.
                        string sLineItem = Convert.ToString(cboLineItemList.SelectedValue);

                        // There are two reload modes. Without "show all revisions", the saved
                        // selection is matched by prefix, e.g. "3" matches "3[Rev 2]" but not
                        // "13[Rev 0]". If several rows match, the last one in the table sets the
                        // text.
                        if (chkShowAllRev.IsChecked == false)
                        {
                            // ItemsSource is cleared before Items.Clear, because WPF does not
                            // allow Items to be changed while an ItemsSource is bound.
                            cboLineItemList.ItemsSource = null;
                            cboLineItemList.Items.Clear();
                            clsObjectClass.objclquaroDorSelection.LoadProjectLineItem(ref cboLineItemList);
                            
                            SetFlowTextBoxes();
                            // The cast relies on LoadProjectLineItem leaving a DataView as the
                            // ItemsSource; any other source type would throw here.
                            if (((DataView)cboLineItemList.ItemsSource).ToTable().Rows.Count > 0)
                            {
                                foreach (DataRow dr in ((DataView)cboLineItemList.ItemsSource).ToTable().Rows)
                                {
                                    // The "[Rev " suffix is part of the match, so a plain ID such
                                    // as "3" cannot match the start of "30[Rev 1]".
                                    if (dr["LineID"].ToString().StartsWith(sLineItem + "[Rev "))
                                    {
                                        cboLineItemList.Text = dr["LineID"].ToString();
                                    }
                                }
                            }
                        }
                        else
                        {
                            // With all revisions listed, each entry has its own value, so the
                            // earlier selection is restored directly through SelectedValue.
                            bInInitializeComponent = true;
                            cboLineItemList.ItemsSource = null;
                            cboLineItemList.Items.Clear();                      
                            clsObjectClass.objclquaroDorSelection.LoadProjectLineItemWithRev(ref cboLineItemList);                   
                            cboLineItemList.SelectedValue = sLineItem;
                            
                        }
                        // Reached by both reload modes, so the flag is always lowered after the
                        // list is rebuilt.
                        bInInitializeComponent = false;
                    }
                }


                // Everything from here runs for every path that did not return early: quick sizing
                // is hidden and the line item controls are shown.
                txtQuickSizing.Visibility = Visibility.Hidden;
                mnuQuickSizing.Background = new ImageBrush() { ImageSource = new BitmapImage(new Uri(@"" + baseDir + "/Images/button_normal_Quick_Sizing.png", UriKind.Absolute)), Stretch = Stretch.None, TileMode = TileMode.None };                
                    
                cboLineItemList.Visibility = Visibility.Visible;
                chkShowAllRev.Visibility = Visibility.Visible;
                // The next and previous buttons are hidden while a new item is being entered.
                btnNextB.Visibility = Visibility.Hidden;
                btnPrevious.Visibility = Visibility.Hidden;

                // Add, Copy and Delete are disabled and Save is enabled, so the new item must be
                // saved before another one can be added or the new one copied or deleted.
                mnuItemADD.IsEnabled = false;
                mnuItemADD.Background = new ImageBrush() { ImageSource = new BitmapImage(new Uri(@"" + baseDir + "/Images/button_disable_Add.png", UriKind.Absolute)), Stretch = Stretch.None, TileMode = TileMode.None };
                mnuItemCopy.IsEnabled = false;
                mnuItemCopy.Background = new ImageBrush() { ImageSource = new BitmapImage(new Uri(@"" + baseDir + "/Images/button_disable_Copy.png", UriKind.Absolute)), Stretch = Stretch.None, TileMode = TileMode.None };
                mnuItemDelete.IsEnabled = false;
                mnuItemDelete.Background = new ImageBrush() { ImageSource = new BitmapImage(new Uri(@"" + baseDir + "/Images/button_disable_Delete.png", UriKind.Absolute)), Stretch = Stretch.None, TileMode = TileMode.None };
                mnuItemsave.IsEnabled = true;
                mnuItemsave.Background = new ImageBrush() { ImageSource = new BitmapImage(new Uri(@"" + baseDir + "/Images/button_normal_Save.png", UriKind.Absolute)), Stretch = Stretch.None, TileMode = TileMode.None };
                btnSave.IsEnabled = true;
                btnSave.Background = new ImageBrush() { ImageSource = new BitmapImage(new Uri(@"" + baseDir + "/Images/button_normal_Save_icon.png", UriKind.Absolute)), Stretch = Stretch.None, TileMode = TileMode.None };

                // The new line ID is the highest stored ID plus one, e.g. 4 when the highest is 3.
                // It is set again after the clearing calls below.
                SGlobal.clsGlobalVariables.objclsGlobalVariables.G_iLineID = clsObjectClass.objCommon.GetMaxLineId() + 1;

                // A new item starts at revision 0 with no revision comment.
                SGlobal.clsGlobalVariables.objclsGlobalVariables.G_iRevisionID = 0;
                SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sRevisionComment = "";

                // Valve finder data, sizing globals and the PED data are reset before the defaults
                // are loaded.
                ClearValveFinderdata();
                ClearSizingGlobalData();
                objclscommon.InitializePED();

                SGlobal.clsGlobalVariables.objclsGlobalVariables.G_iLineID = clsObjectClass.objCommon.GetMaxLineId() + 1;
                
                // After the data is initialized, gas is set as the default fluid type and SetMode
                // then updates the window for that mode.
                clsObjectClass.objCommon.InitializeData();
                SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType = SGlobal.clsGlobalVariables.e_FluidType.GAS.ToString();
                SetMode();

                bIsDataLoaded = true;
                // Compare Revision is disabled because a revision-0 item has nothing to compare
                // against.
                mnuItemCompare.IsEnabled = false;
                mnuItemCompare.Background = new ImageBrush() { ImageSource = new BitmapImage(new Uri(@"" + baseDir + "/Images/button_disable_Compare_Revision.png", UriKind.Absolute)), Stretch = Stretch.None, TileMode = TileMode.None };
                // The combo is editable but read-only so that it can show text that is not in its
                // list.
                cboLineItemList.IsEditable = true;
                cboLineItemList.IsReadOnly = true;


                // The combo text uses the same "ID[Rev n]" form that the prefix match above relies
                // on, e.g. "4[Rev 0]" when the highest stored ID is 3.
                cboLineItemList.Text = (clsObjectClass.objCommon.GetMaxLineId() + 1).ToString() + "[Rev 0]";
                txtTagNo.Text = "";

                // The flags mark the item as unsaved and not yet calculated for PED or SRV, and
                // clear the user-change and message-shown states, so later prompts start fresh.
                bIsAddNewItem = false;

                SGlobal.clsGlobalVariables.objclsGlobalVariables.bIsLineItemSaved = false;
                SGlobal.clsGlobalVariables.objclsGlobalVariables.bIsDataSaved = false;
                SGlobal.clsGlobalVariables.SafetyValve.IsPEDCalculated = false;
                SGlobal.clsGlobalVariables.SafetyValve.IsSRVCalculated = false;
                SGlobal.clsGlobalVariables.Sizing.G_bIsUserChange = false;
                IsMsgShown = false;
                // The flow text boxes are refreshed again now that the sizing data has been reset.
                SetFlowTextBoxes();

                // The article and valve selection labels are blanked with spaces but kept visible.
                lblArticle.Text = "  ";
                lblValveSelection.Text = "  ";

                lblArticle.Visibility = lblValveSelection.Visibility = Visibility.Visible;
                // The application, material, connection, elastomer and type controls are hidden
                // until a new selection is made.
                txtblkApplication.Visibility = txtMaterial.Visibility = comboMaterial.Visibility = txtConnection.Visibility = comboConn.Visibility = txtElastomers.Visibility = comboElasto.Visibility = Visibility.Hidden;
                txtblkType.Visibility = brdType.Visibility = txtblkType.Visibility = brdApplication.Visibility = Visibility.Hidden;
                txtArtDescription.Visibility = TreeViewApplicationType.Visibility = txtTypeDescription.Visibility = TreeViewApplicationType.Visibility = Visibility.Hidden;
                // Save As and CSV export are disabled until the new item has data.
                mnuSaveAs.IsEnabled = false;
                mnuSaveAs.Background = new ImageBrush() { ImageSource = new BitmapImage(new Uri(@"" + baseDir + "/Images/button_disable_Save_As.png", UriKind.Absolute)), Stretch = Stretch.None, TileMode = TileMode.None };
                mnuExportToCsv.IsEnabled = false;
                mnuExportToCsv.Background = new ImageBrush() { ImageSource = new BitmapImage(new Uri(@"" + baseDir + "/Images/button_disable_Export_to_CSV.png", UriKind.Absolute)), Stretch = Stretch.None, TileMode = TileMode.None };
                btnValvefinder.Background = new ImageBrush() { ImageSource = new BitmapImage(new Uri(@"" + baseDir + "/Images/button_normal_Valve_Finder.png", UriKind.Absolute)), Stretch = Stretch.None, TileMode = TileMode.None };
                //Reset the valve family to the preferred regulator type when a new item is added
                comboxRegulatorType.SelectedValue = (SGlobal.clsGlobalVariables.UserPreferances.Instance().sRegulatorID == null) ? comboxRegulatorType.SelectedValue : SGlobal.clsGlobalVariables.UserPreferances.Instance().sRegulatorID;
                // The regulator type is read from the combo after the preference has been applied.
                // Convert.ToInt32 gives 0 for a null value and throws for text that is not
                // numeric.
                SGlobal.clsGlobalVariables.ValveFinder.Instance().iRegulatorType = System.Convert.ToInt32(comboxRegulatorType.SelectedValue);
            }
        }
    }   
}
