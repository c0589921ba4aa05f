/*
 * Two menu handlers of the sizing window. The first switches the window into quick-sizing mode: it
 * may save pending changes, unlocks and detaches any open project file, clears the shared sizing
 * state, and resets the controls to gas/vapor defaults. The second copies the open project to a
 * new .mkp file the user picks and points the shared project path at it. It also saves the current
 * line item there when there is unsaved work, then reloads the line-item list and the dependent
 * panels. Both handlers read and write the shared clsGlobalVariables.objclsGlobalVariables
 * singleton, so the project name, file path, line ID and revision ID must stay consistent from
 * step to step.
 */
using System;
using System.Data.OleDb;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Controls.DataVisualization.Charting;
using QuaroDor;
using SGlobal;
using Microsoft.Reporting.WinForms;
using System.Windows.Markup;
using System.Windows.Threading;
using Microsoft.Win32;
using Bratemex.LanguageResources;
using System.Windows.Resources;
using System.Windows.Media.Effects;
using Ionic.Zip;
using System.Windows.Media.Media3D;
namespace Bratemex
{
    /// <summary>
    /// Interaction logic for frmSizingSelection.xaml
    /// </summary>
    public partial class frmSizingSelection : Window
    {
        /// <summary>
        /// Handles the quick sizing menu. G_bIsDataChanged is read before any reset takes place,
        /// and it is cleared only after all resets and the unit selection, so the fresh defaults
        /// count as unchanged data.
        /// </summary>
        private void mnuQuickSizing_Click(object sender, RoutedEventArgs e)
        {          
            // Sets the quick-sizing mode flag and marks the data as unsaved. The menu item stays
            // disabled while this mode is active.
            clsGlobalVariables.objclsGlobalVariables.bQuickSizing = true;
            clsGlobalVariables.objclsGlobalVariables.bIsDataSaved=false;
            clsGlobalVariables.Sizing.G_bIsUserChange=false;
            IsMsgShown = false;
            mnuQuickSizing.IsEnabled = false;
            // Shows quick sizing with its active image and gives the Project, Utilities and Valve
            // Finder buttons their normal images.
            mnuQuickSizing.Background = clsGlobalVariables.GetBrushImage(@baseDir + "/Images/button_over_active_Quick_Sizing.png");
            MnuPrj.Background = clsGlobalVariables.GetBrushImage(@baseDir + "/Images/button_normal_Project.png");
            MnuUti.Background = clsGlobalVariables.GetBrushImage(@baseDir + "/Images/button_normal_Utilities.png");
            btnValvefinder.Background = clsGlobalVariables.GetBrushImage(@baseDir + "/Images/button_normal_Valve_Finder.png");
            // Pending changes are resolved before the project is left. A named project that
            // already holds a sizing line item saves through the revision dialog; in every other
            // case the user gets a yes/no question.
            if (clsGlobalVariables.objclsGlobalVariables.G_bIsDataChanged)
            {
                if (clsGlobalVariables.objclsGlobalVariables.G_sProjectName != "" && clsObjectClass.objclsSaveData.IsLineItemExist("sizing"))
                {
                    // The dialog is modal and owned by this window, so the handler waits for it to
                    // close before it detaches from the project.
                    frmSaveRevision objfrmSaveRevision = new frmSaveRevision();
                    objfrmSaveRevision.Owner = this;
                    objfrmSaveRevision.ShowDialog();
                }
                else if (frmMessageBox.ShowMsg(String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resDoUWanttoSave, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol), "ValvePilot", frmMessageBox.MessageBoxButtons.YesNo, frmMessageBox.MessageBoxIcons.Question) == System.Windows.Forms.DialogResult.Yes)
                {
                    // The save helper is created on first use because SaveLineItem is called on
                    // it.
                    if (clsObjectClass.objclsSaveData == null)
                    {
                        clsObjectClass.clsSaveData_Instance();
                    }
                    clsObjectClass.objclsSaveData.SaveLineItem();
                    clsGlobalVariables.objclsGlobalVariables.bIsLineItemSaved = true;                    
                    clsGlobalVariables.objclsGlobalVariables.bIsDataSaved = true; 
                    // A null path means no project file is open, so no lock needs releasing. After
                    // unlocking, the project name is emptied and the title falls back to sTitle.
                    if (clsGlobalVariables.objclsGlobalVariables.sProjectFilePath != null)
                    {
                        clsObjectClass.objCommon.UnlockProject(clsGlobalVariables.objclsGlobalVariables.sProjectFilePath);
                        clsGlobalVariables.objclsGlobalVariables.G_sProjectName = string.Empty;
                        this.Title = sTitle ?? string.Empty;
                    }
                    // Hides the save button, calls SetMenueVisibility with all three flags false,
                    // and disables the item menu with its greyed image.
                    btnSave.Visibility = Visibility.Hidden;
                   
                    SetMenueVisibility(false, false, false);                   
                    MnuItm.IsEnabled = false;
                    MnuItm.Background = clsGlobalVariables.GetBrushImage(@baseDir + "/Images/button_disable_Item.png");
                   
                }
                else
                {
                    // The user declined to save, so the changes are dropped and the window
                    // detaches in the same way as above.
                    if (clsGlobalVariables.objclsGlobalVariables.sProjectFilePath != null)
                    {
                        clsObjectClass.objCommon.UnlockProject(clsGlobalVariables.objclsGlobalVariables.sProjectFilePath);
                        clsGlobalVariables.objclsGlobalVariables.G_sProjectName = string.Empty;
                        this.Title = sTitle ?? string.Empty;
                    }
                    btnSave.Visibility = Visibility.Hidden;

                    SetMenueVisibility(false, false, false);
                    MnuItm.IsEnabled = false;
                    MnuItm.Background = clsGlobalVariables.GetBrushImage(@baseDir + "/Images/button_disable_Item.png");

                }
            }

            // Runs whether or not changes were pending, so quick sizing always starts detached
            // from any project file.
            if (clsGlobalVariables.objclsGlobalVariables.sProjectFilePath != null)
            {
                clsObjectClass.objCommon.UnlockProject(clsGlobalVariables.objclsGlobalVariables.sProjectFilePath);
                clsGlobalVariables.objclsGlobalVariables.G_sProjectName = string.Empty;
                this.Title = sTitle ?? string.Empty;
            }
            btnSave.Visibility = Visibility.Hidden;

            SetMenueVisibility(false, false, false);
            MnuItm.IsEnabled = false;
            MnuItm.Background = clsGlobalVariables.GetBrushImage(@baseDir + "/Images/button_disable_Item.png");
            // In quick sizing a text label takes the place of the line-item combo and the
            // show-all-revisions checkbox.
            txtQuickSizing.Visibility = Visibility.Visible;
            cboLineItemList.Visibility = Visibility.Hidden;
            chkShowAllRev.Visibility = Visibility.Hidden;           
            // Sets the fluid type to gas/vapor in both the shared sizing data and sPrevFluidType.
            sPrevFluidType= clsGlobalVariables.Sizing.G_sInputFluidType =clsGlobalVariables.e_FluidType.GasVapor.ToString();
            InitializeValues();
            cboLineItemList.ItemsSource = null;
            isServiceConditionEmpty = false;
            lblCNCMessage.Visibility = System.Windows.Visibility.Hidden;
            lblFlashingMessage.Visibility = System.Windows.Visibility.Hidden;
            txtWarningMsg.Visibility = System.Windows.Visibility.Hidden;
            // Selects the first fluid, then clears the service-condition, fluid-property, sizing
            // and valve-finder data and resets the PED and pressure-loss state.
            cmboxFluidName.SelectedIndex = 0;
            ClearServiceConditionTxtBx();
            ClearFluidPropertiesTxtBx();
            ClearSizingGlobalData();
            ClearValveFinderdata();
            objclscommon.InitializePED();
            objclscommon.InitializePressureLoss();
            SetFlowTextBoxes();
            SetVisibilityValveDiagram(false);
            clsGlobalVariables.Sizing.G_sInputFluidType = clsGlobalVariables.e_FluidType.GasVapor.ToString();
            // Fills the flow-rate unit list with gas-flow units before the user preferences are
            // applied, then selects the preferred gas flow unit and copies it into the shared
            // sizing data.
            clsObjectClass.objclquaroDorSelection.PopFlowrate(cboFlowRateUOM, clsGlobalVariables.e_CboProperty.GasFlow.ToString());
            SetUomsAsPreferences();
            cboFlowRateUOM.SelectedValue = clsGlobalVariables.UserPreferances.Instance().sGasFlowRateUOM;          
            clsGlobalVariables.Sizing.G_sFlowrateUOM = cboFlowRateUOM.SelectedValue.ToString();
            clsGlobalVariables.objclsGlobalVariables.G_bIsDataChanged = false;

            // Both labels stay visible but show two spaces, which leaves their layout in place
            // with no text.
            lblArticle.Visibility = lblValveSelection.Visibility=Visibility.Visible;
            lblArticle.Text= lblValveSelection.Text = "  ";

            // Hides the application, material, connection, elastomer and type selectors along with
            // the application tree until a new selection fills them.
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

            borderSelection.Visibility = Visibility.Visible;
            BorderArticle.Visibility = Visibility.Visible;
            // Sets the Calculate button's localized text, image, width and margin for the
            // quick-sizing layout.
            btnCalculate.Content = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resCalculate, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);

            btnCalculate.Background = new ImageBrush { ImageSource = new BitmapImage(new Uri(clsObjectClass.objfrmSizingSelection.baseDir + "/Images/button_normal_Calculate.png", UriKind.Absolute)) };

            btnCalculate.Width = 79;

            btnCalculate.Margin = new Thickness(111, 16, 0, 0);

            // From here on no project connection or file path is attached, and the PED and
            // safety-valve results are marked as not calculated.
            clsGlobalVariables.objclsGlobalVariables.sProjectConnString = null;
            clsGlobalVariables.objclsGlobalVariables.sProjectFilePath = null;
            clsGlobalVariables.SafetyValve.IsPEDCalculated = false;
            clsGlobalVariables.SafetyValve.IsSRVCalculated = false;

            // Compare revision is disabled because no project revisions are loaded.
            mnuItemCompare.IsEnabled = false;
            mnuItemCompare.Background = clsGlobalVariables.GetBrushImage(@baseDir + "/Images/button_disable_Compare_Revision.png");


            // Looks up whether the selected flow unit is a mass unit. The LIQUIDFLOW table is used
            // for liquid or steam and the GASFLOW table for gas/vapor or real steam.
            QuaroDor.Sizing_GetDataFromDatabase clsInstanceDegC_LIQUIDFLOW;
            clsInstanceDegC_LIQUIDFLOW = objObjectClass.clsGetLiquidDataFromDatabase_Instance();
            if (clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Liquid.ToString() || clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Steam.ToString())
            {
                _sizingDataFromDatabase.flowType = clsInstanceDegC_LIQUIDFLOW.GetFlowType_FromDatabase(cboFlowRateUOM.SelectedValue.ToString(), "LIQUIDFLOW");
            }
            else if (clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.GasVapor.ToString() || clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.RealSteam.ToString())
            {
                _sizingDataFromDatabase.flowType = clsInstanceDegC_LIQUIDFLOW.GetFlowType_FromDatabase(cboFlowRateUOM.SelectedValue.ToString(), "GASFLOW");
            }
            // For example, a "Mass" result gives the flow-rate text followed by ", W". Any other
            // result, including an empty one, gives ", Q".
            if (_sizingDataFromDatabase.flowType == "Mass")
                this.lblFlowrate.Text = String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resFlowRt, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + ", W";
            else if (_sizingDataFromDatabase.flowType != "Mass")
                this.lblFlowrate.Text =  String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resFlowRt, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + ", Q"; 
        }
        /// <summary>
        /// Handles Save As. The project name, file name, path, line ID and revision ID are captured
        /// first so the inner catch can restore all of them if switching to the new file fails.
        /// </summary>
        private void mnuSaveAs_Click(object sender, RoutedEventArgs e)
        {            
            if (clsObjectClass.objclsSaveData == null)
            {
                clsObjectClass.clsSaveData_Instance();
            }
            mnuSaveAs.Background = clsGlobalVariables.GetBrushImage(@baseDir + "/Images/button_over_active_Save_As.png");

            try
            {
              // sOldFileName and sOldProjPath later hold the source and destination of the file
              // copy, and count receives the result of the project-name update.
              string sOldFileName = "";
              string sOldProjPath = "";
              string sOldprojectName =  SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sProjectName;
              string sOldprojectFileName = SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sProjectFileName;
              string sOldprojectFilePath = SGlobal.clsGlobalVariables.objclsGlobalVariables.sProjectFilePath;
              int iOldG_iLineID=SGlobal.clsGlobalVariables.objclsGlobalVariables.G_iLineID;
              int iOldG_iRevisionID=SGlobal.clsGlobalVariables.objclsGlobalVariables.G_iRevisionID;
              int count = 0;
             // A WinForms save dialog filtered to .mkp files, opening in a subfolder of the user's
             // Documents folder, with name validation on.
             System.Windows.Forms.SaveFileDialog fileDialog = new System.Windows.Forms.SaveFileDialog();            
             fileDialog.Filter = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resProjectFile, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + "|*.mkp";
             fileDialog.Title = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resCalNewPrj, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);

             fileDialog.InitialDirectory = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\ValvePilot\\";
             fileDialog.ValidateNames = true;
             System.Windows.Forms.DialogResult rs = fileDialog.ShowDialog();
            if (rs == System.Windows.Forms.DialogResult.OK)
            {
                try
                {
                    FileInfo finfo = new FileInfo(fileDialog.FileName);
                    // Nothing shared has changed yet at this point, so rejecting the name only
                    // reports it, restores the name and resets the button image.
                    if (!finfo.Name.EndsWith(".mkp"))
                    {
                        frmMessageBox.ShowMsg("File format is not supported.", "Sizing Selection",frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Info);
                        SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sProjectName = sOldprojectName;
                        mnuSaveAs.Background = clsGlobalVariables.GetBrushImage(@baseDir + "/Images/button_normal_Save_As.png");
                        return;
                    }
                    // Derives the project name and file name from the chosen file. For example, a
                    // file named "Plant A.mkp" gives the name "Plant A" and the file name "Plant
                    // A.mkp". The line ID starts at 1.
                    SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sProjectName = finfo.Name.Trim().Replace(".mkp", "");
                    SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sProjectFileName = SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sProjectName.Trim();
                    SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sProjectFileName = SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sProjectFileName + ".mkp";
                    SGlobal.clsGlobalVariables.objclsGlobalVariables.G_iLineID = 1;
                   
                    // The currently open project is unlocked before the shared path moves to the
                    // new file.
                    if (clsGlobalVariables.objclsGlobalVariables.sProjectFilePath != null)
                    {
                        clsObjectClass.objCommon.UnlockProject(clsGlobalVariables.objclsGlobalVariables.sProjectFilePath);
                    }
                    string strFileName = SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sProjectFileName.ToString();
                    string sSelectDir = finfo.Directory.ToString();
                    // Builds the template path and the target path from the dialog's folder and
                    // the rebuilt file name.
                    string sSourceFile = SGlobal.clsGlobalVariables.objclsGlobalVariables.sDBPath + "\\Database\\BratemexTemplate.mdb";                   
                    string strPrjFilePath = sSelectDir + "\\" + strFileName;
                    // When the template exists, an existing target file is deleted so the copy
                    // below can create it again. A target equal to the current project path is
                    // kept, so saving a project onto itself deletes nothing.
                    if (File.Exists(sSourceFile))
                    {
                        if (File.Exists(sSelectDir + "\\" + strFileName) && SGlobal.clsGlobalVariables.objclsGlobalVariables.sProjectFilePath != strPrjFilePath) 
                        {
                            File.Delete(sSelectDir + "\\" + strFileName);
                        }                                               
                    }
                    // The shared path now names the new file.
                    SGlobal.clsGlobalVariables.objclsGlobalVariables.sProjectFilePath = sSelectDir + "\\" + strFileName;
                }
                catch (Exception ex)
                {
                    // Reports the error and restores all five captured values so the window keeps
                    // working on the previous project.
                    System.Windows.MessageBox.Show(ex.Message);
                    SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sProjectName = sOldprojectName;
                    SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sProjectFileName = sOldprojectFileName;
                    SGlobal.clsGlobalVariables.objclsGlobalVariables.sProjectFilePath = sOldprojectFilePath;
                     SGlobal.clsGlobalVariables.objclsGlobalVariables.G_iLineID=iOldG_iLineID;
                     SGlobal.clsGlobalVariables.objclsGlobalVariables.G_iRevisionID = iOldG_iRevisionID;
                    mnuSaveAs.Background = clsGlobalVariables.GetBrushImage(@baseDir + "/Images/button_normal_Save_As.png");
                    return;
                }

                // Called once the shared path names the new file.
                clsObjectClass.objCommon.GetConnectionString();               
                // The copy runs only when the old project file exists and the new one does not.
                // With no project open the old path is null, File.Exists returns false and nothing
                // is copied.
                sOldFileName = sOldprojectFilePath;
                sOldProjPath = SGlobal.clsGlobalVariables.objclsGlobalVariables.sProjectFilePath;
                
                if (File.Exists(sOldFileName) && !File.Exists(sOldProjPath))
                {
                    File.Copy(sOldFileName, sOldProjPath);
                     // The project name inside the copied file is updated. A result of -1 deletes
                     // the new copy.
                     count = clsObjectClass.objclsSaveData.UpdateSaveasProjectName();

                    if (count == -1)
                    {
                        File.Delete(SGlobal.clsGlobalVariables.objclsGlobalVariables.sProjectFilePath);
                    }
                }
                // The line ID is restored from the snapshot, which undoes the 1 set above, and the
                // shared path ends as the dialog's full file name.
                SGlobal.clsGlobalVariables.objclsGlobalVariables.sProjectFilePath = sOldprojectFilePath;
                SGlobal.clsGlobalVariables.objclsGlobalVariables.G_iLineID = iOldG_iLineID;
                SGlobal.clsGlobalVariables.objclsGlobalVariables.sProjectFilePath = fileDialog.FileName;
                // Gets the latest revision of the current line, used below to decide whether the
                // save needs a new revision number.
                int iLatestRevision = clsObjectClass.objCommon.GetMaxRevId(SGlobal.clsGlobalVariables.objclsGlobalVariables.G_iLineID);
                SGlobal.clsGlobalVariables.objclsGlobalVariables.bSavedAsRevision = false;
                // When a line item was added or data changed, the current line is saved into the
                // new file. G_bIsSaveAsRev is set to bSavedAsRevision (just set to false) for this
                // save only and restored afterwards.
                if (bIsLineItemAdded || SGlobal.clsGlobalVariables.objclsGlobalVariables.G_bIsDataChanged)
                {
                    bool bIsSavedAsRev = SGlobal.clsGlobalVariables.objclsGlobalVariables.G_bIsSaveAsRev;
                    SGlobal.clsGlobalVariables.objclsGlobalVariables.G_bIsSaveAsRev = SGlobal.clsGlobalVariables.objclsGlobalVariables.bSavedAsRevision;

                    // A revision older than the latest one is saved as the latest plus one. For
                    // example, revision 2 with a latest of 4 is saved as 5.
                    if (SGlobal.clsGlobalVariables.objclsGlobalVariables.G_iRevisionID < iLatestRevision)
                    {
                        SGlobal.clsGlobalVariables.objclsGlobalVariables.G_iRevisionID = clsObjectClass.objCommon.GetMaxRevId(SGlobal.clsGlobalVariables.objclsGlobalVariables.G_iLineID) + 1;
                    }
                    if (clsObjectClass.objclsSaveData == null)
                    {
                        clsObjectClass.clsSaveData_Instance();
                    }
                    clsObjectClass.objclsSaveData.SaveLineItem();
                    SGlobal.clsGlobalVariables.objclsGlobalVariables.G_bIsSaveAsRev = bIsSavedAsRev;
                }
                // With no data changes, the line is still saved in the same way when a
                // pressure-loss calculation was performed.
                if (!clsGlobalVariables.objclsGlobalVariables.G_bIsDataChanged)
                {
                    if (clsGlobalVariables.objclsGlobalVariables.IsPressLossPerformed)
                    {
                        bool bIsSavedAsRev = SGlobal.clsGlobalVariables.objclsGlobalVariables.G_bIsSaveAsRev;
                        SGlobal.clsGlobalVariables.objclsGlobalVariables.G_bIsSaveAsRev = SGlobal.clsGlobalVariables.objclsGlobalVariables.bSavedAsRevision;
                        if (SGlobal.clsGlobalVariables.objclsGlobalVariables.G_iRevisionID < iLatestRevision)
                        {
                            SGlobal.clsGlobalVariables.objclsGlobalVariables.G_iRevisionID = clsObjectClass.objCommon.GetMaxRevId(SGlobal.clsGlobalVariables.objclsGlobalVariables.G_iLineID) + 1;
                        }
                        if (clsObjectClass.objclsSaveData == null)
                        {
                            clsObjectClass.clsSaveData_Instance();
                        }
                        clsObjectClass.objclsSaveData.SaveLineItem();
                        SGlobal.clsGlobalVariables.objclsGlobalVariables.G_bIsSaveAsRev = bIsSavedAsRev;
                    }
                }                                                                 
                // The title shows the application version, the localized date text, the build
                // date, the product and valve-finder database versions, and the new project name.
                this.Title = "ValvePilot – Bratemex GmbH - " + clsGlobalVariables.objclsGlobalVariables.G_sAppVersion + " " + String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resDated, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + " " + clsObjectClass.objCommon.GetBuildDate() + "    DB " + clsGlobalVariables.objclsGlobalVariables.G_sProductDBVersion + "    VG " + clsGlobalVariables.objclsGlobalVariables.G_sValveFinderDBversion + " : " + clsGlobalVariables.objclsGlobalVariables.G_sProjectName;
                // bInInitializeComponent stays true while the line-item list is rebuilt from the
                // project and the revision ID is moved to the latest one; it is cleared
                // afterwards.
                bInInitializeComponent = true;
                cboLineItemList.ItemsSource = null;
                cboLineItemList.Items.Clear();
                clsObjectClass.objclquaroDorSelection.LoadProjectLineItem(ref cboLineItemList);
                chkShowAllRev.IsChecked = false;
                SGlobal.clsGlobalVariables.objclsGlobalVariables.G_iRevisionID = clsObjectClass.objCommon.GetMaxRevId(SGlobal.clsGlobalVariables.objclsGlobalVariables.G_iLineID);
                bInInitializeComponent = false;
                // The line-item combo and checkbox appear only when the project has line items.
                if (cboLineItemList.Items.Count > 0)
                {
                    cboLineItemList.Visibility = Visibility.Visible;
                    chkShowAllRev.Visibility = Visibility.Visible;
                }
                ClearValveFinderdata();
                objclscommon.InitializePED();
                // Sizing data is reapplied only when no new item is being added and data has been
                // loaded. The full reload of sizing, PED, valve-finder and safety-valve data also
                // needs bIquaroDorDataLoaded.
                if (!bIsAddNewItem && bIsDataLoaded)
                {
                    clsObjectClass.objclquaroDorSelection.SetSizingData();
                }
                if (!bIsAddNewItem && bIsDataLoaded && clsGlobalVariables.objclsGlobalVariables.bIquaroDorDataLoaded)
                {
                    LoadSizingData();
                    clsObjectClass.objclquaroDorSelection.SetPEDData();
                    clsObjectClass.objclquaroDorSelection.SetValvefinderData();
                    clsObjectClass.objclquaroDorSelection.SetSafetyValveData();
                    // The selection borders and labels are shown when a valve-finder article is
                    // set; otherwise the labels are blanked with two spaces.
                    if (clsGlobalVariables.ValveFinder.Instance().sArticle != string.Empty)
                    {
                        borderSelection.Visibility = Visibility.Visible;
                        BorderArticle.Visibility = Visibility.Visible;
                        lblArticle.Visibility = lblValveSelection.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        lblArticle.Text = "  ";
                        lblValveSelection.Text = "  ";
                    }
                    LoadValveFinderData();
                }
                // The reloaded state counts as unchanged.
                clsGlobalVariables.objclsGlobalVariables.G_bIsDataChanged = false;
                // The article and valve-selection captions are shown only while the connection
                // selector is visible, and are blanked otherwise.
                if (comboConn.Visibility == Visibility.Visible)
                {
                    lblArticle.Text = String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resArticleDescription, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                    lblValveSelection.Text = String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resValveSelection, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                }
                else
                {
                    lblArticle.Text = "  ";
                    lblValveSelection.Text = "  ";
                }
                bIsLineItemAdded = false;
                
            }
            else
            {

                // The dialog was cancelled. If the project has line items, the line-item combo
                // takes the place of the quick-sizing label.
                if (cboLineItemList.Items.Count > 0)
                {
                    txtQuickSizing.Visibility = Visibility.Hidden;
                    cboLineItemList.Visibility = Visibility.Visible;
                    chkShowAllRev.Visibility = Visibility.Visible;
                }
            }
            }
            catch (Exception ex)
            {
                // Shows the full exception text, stack trace included. The values captured at the
                // start are not restored on this path.
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
            // Reached on every path except the two early returns inside the inner try. The button
            // image is reset first.
            mnuSaveAs.Background = clsGlobalVariables.GetBrushImage(@baseDir + "/Images/button_normal_Save_As.png");
            // When no line item is pending, Add, Delete, Copy and Export to CSV are enabled if the
            // list has items and disabled with greyed images if it is empty. After a successful
            // save bIsLineItemAdded has already been reset, so this always runs.
            if (!bIsLineItemAdded)
            {
                if (cboLineItemList.Items.Count > 0)
                {
                    mnuItemADD.IsEnabled = true;
                    mnuItemADD.Background = clsGlobalVariables.GetBrushImage(@baseDir + "/Images/button_normal_Add.png");
                    mnuItemDelete.IsEnabled = true;
                    mnuItemDelete.Background = clsGlobalVariables.GetBrushImage(@baseDir + "/Images/button_normal_Delete.png");
                    mnuItemCopy.IsEnabled = true;
                    mnuItemCopy.Background = clsGlobalVariables.GetBrushImage(@baseDir + "/Images/button_normal_Copy.png");
                    mnuExportToCsv.IsEnabled = true;
                    mnuExportToCsv.Background = clsGlobalVariables.GetBrushImage(@baseDir + "/Images/button_normal_Export_to_CSV.png");
                }
                else
                {
                    mnuItemADD.IsEnabled = false;
                    mnuItemADD.Background = clsGlobalVariables.GetBrushImage(@baseDir + "/Images/button_disable_Add.png");
                    mnuItemDelete.IsEnabled = false;
                    mnuItemDelete.Background = clsGlobalVariables.GetBrushImage(@baseDir + "/Images/button_disable_Delete.png");
                    mnuItemCopy.IsEnabled = false;
                    mnuItemCopy.Background = clsGlobalVariables.GetBrushImage(@baseDir + "/Images/button_disable_Copy.png");
                    mnuExportToCsv.IsEnabled = false;
                    mnuExportToCsv.Background = clsGlobalVariables.GetBrushImage(@baseDir + "/Images/button_disable_Export_to_CSV.png");
                }
            }

        }
    }
}
