/*
 * Handles two menu actions on the sizing selection window: copying the current line item into a
 * new one, and exporting project data to CSV. Both first deal with unsaved edits flagged by
 * G_bIsDataChanged, either through the revision dialog when a sizing line item already exists or
 * through a yes/no save prompt. The form is then refilled by calling SetSizingData,
 * LoadSizingData, SetValvefinderData, SetSafetyValveData and LoadValveFinderData in that order,
 * the loaders running only when bIquaroDorDataLoaded is set. Copy then saves the data under the
 * next line ID and reselects it in the line item combo, while export writes the file and reloads
 * the form.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Bratemex;
using System.Data;



namespace Bratemex
{
    /// <summary>
    /// Interaction logic for frmSizingSelection.xaml
    /// </summary>
    public partial class frmSizingSelection : Window
    {
        #region Copy Line Item
        /// <summary>
        /// Copies the current line item into a new line item with the next free line ID and
        /// revision 0, then reselects it in the combo. Unsaved edits are settled first, by saving,
        /// by a revision, or by reloading the stored data. Any exception is caught and its full
        /// text is shown in an error message box instead of being rethrown.
        /// </summary>
        private void mnuItemCopy_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                IsMsgShown = false;
                // The pressed image stays on the button while the copy runs and is swapped back to
                // the normal image once it completes.
                mnuItemCopy.Background = new ImageBrush { ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_over_active_Copy.png", UriKind.Absolute)), Stretch = Stretch.None, TileMode = TileMode.None };
                if (SGlobal.clsGlobalVariables.objclsGlobalVariables.G_bIsDataChanged)
                {
                    // The save object is created on first use, so IsLineItemExist below has an
                    // instance to call.
                    if (clsObjectClass.objclsSaveData == null)
                    {
                        clsObjectClass.clsSaveData_Instance();
                    }
                    // When a project is named and a sizing line item already exists, the edits go
                    // through the revision dialog. Otherwise the user is asked whether to save.
                    if ((SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sProjectName != "") && (clsObjectClass.objclsSaveData.IsLineItemExist("sizing")))
                    {
                        frmSaveRevision objfrmSaveRevision = new frmSaveRevision();
                        objfrmSaveRevision.Owner = this;
                        objfrmSaveRevision.ShowDialog();
                    }
                    else if (frmMessageBox.ShowMsg(string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, global::Bratemex.LanguageResources.Resource.resDoUWanttoSave, 
                        SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol),
                        "ValvePilot", frmMessageBox.MessageBoxButtons.YesNo, frmMessageBox.MessageBoxIcons.Question) == System.Windows.Forms.DialogResult.Yes)
                    {
                        if (clsObjectClass.objclsSaveData == null)
                        {
                            clsObjectClass.clsSaveData_Instance();
                        }
                        // On Yes, the edited item is saved under its current line ID before the
                        // copy is made, and the saved flags record that.
                        clsObjectClass.objclsSaveData.SaveLineItem();
                        SGlobal.clsGlobalVariables.objclsGlobalVariables.bIsLineItemSaved = true;
                        SGlobal.clsGlobalVariables.objclsGlobalVariables.bIsDataSaved = true;
                        isAddItemSaved = true;
                    }
                    else
                    {
                        // On No, the valve finder fields are cleared. The stored sizing data is
                        // reloaded only for a loaded item that is not a new addition, so the copy
                        // does not carry the unsaved edits.
                        ClearValveFinderdata();
                        if (!(bIsAddNewItem) && bIsDataLoaded)
                        {
                            clsObjectClass.objclquaroDorSelection.SetSizingData();
                            if (SGlobal.clsGlobalVariables.objclsGlobalVariables.bIquaroDorDataLoaded)
                            {
                                LoadSizingData();
                            }
                        }
                        if (SGlobal.clsGlobalVariables.objclsGlobalVariables.bIquaroDorDataLoaded)
                        {
                            
                            clsObjectClass.objclquaroDorSelection.SetValvefinderData();
                            clsObjectClass.objclquaroDorSelection.SetSafetyValveData();
                            // The article border and labels are shown only when the valve finder
                            // holds a non-empty article.
                            if (SGlobal.clsGlobalVariables.ValveFinder.Instance().sArticle != string.Empty)
                            {
                                borderSelection.Visibility = Visibility.Visible;
                                BorderArticle.Visibility = Visibility.Visible;
                                lblArticle.Visibility = lblValveSelection.Visibility = Visibility.Visible;
                            }
                            LoadValveFinderData();
                        }
                    }
                }
                // This runs on every path, changed or not. The form and sizing globals are cleared
                // and refilled from the global objects, so the copy reflects what they hold.
                ClearValveFinderdata();
                ClearSizingGlobalData();
                ClearServiceConditionTxtBx();
                clsObjectClass.objclquaroDorSelection.SetSizingData();
                if (SGlobal.clsGlobalVariables.objclsGlobalVariables.bIquaroDorDataLoaded)
                {
                    LoadSizingData();
                    clsObjectClass.objclquaroDorSelection.SetValvefinderData();
                    clsObjectClass.objclquaroDorSelection.SetSafetyValveData();
                    LoadValveFinderData();
                }
                // The flag is cleared so the reload above does not count as an unsaved edit.
                SGlobal.clsGlobalVariables.objclsGlobalVariables.G_bIsDataChanged = false;

                // The SRV and PED flags are read for the current line and revision before the IDs
                // change below, so the copy keeps them. Only row 0 is read. For example, a stored
                // "True" lowercases to "true" and sets the flag, while any other text, including
                // an empty value, clears it.
                DataTable dtQuerySizing = new DataTable();
                // Without a project connection string the table stays empty, and both SafetyValve
                // flags keep their previous values.
                if (SGlobal.clsGlobalVariables.objclsGlobalVariables.sProjectConnString != null)
                {
                    string sSelectCmd = "SELECT IsSRVCalculated,IsPEDCalculated,FluidId FROM Sizing WHERE LineID=" + SGlobal.clsGlobalVariables.objclsGlobalVariables.G_iLineID + " AND RevisionID=" + SGlobal.clsGlobalVariables.objclsGlobalVariables.G_iRevisionID + "";
                    dtQuerySizing = clsObjectClass.objCommon.FillDataTable(sSelectCmd, SGlobal.clsGlobalVariables.objclsGlobalVariables.sProjectConnString);
                }
                if (dtQuerySizing.Rows.Count > 0)
                {
                    if (dtQuerySizing.Rows[0]["IsSRVCalculated"].ToString().ToLower() == "true")
                    {
                        SGlobal.clsGlobalVariables.SafetyValve.IsSRVCalculated = true;
                    }
                    else
                    {
                        SGlobal.clsGlobalVariables.SafetyValve.IsSRVCalculated = false;
                    }
                    if (dtQuerySizing.Rows[0]["IsPEDCalculated"].ToString().ToLower() == "true")
                    {
                        SGlobal.clsGlobalVariables.SafetyValve.IsPEDCalculated = true;
                    }
                    else
                    {
                        SGlobal.clsGlobalVariables.SafetyValve.IsPEDCalculated = false;
                    }
                }

                SGlobal.clsGlobalVariables.objclsGlobalVariables.G_iLineID = clsObjectClass.objCommon.GetMaxLineId() + 1;
                SGlobal.clsGlobalVariables.objclsGlobalVariables.G_iRevisionID = 0;
                SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sRevisionComment = "";

                if (clsObjectClass.objclsSaveData == null)
                {
                    clsObjectClass.clsSaveData_Instance();
                }
                // The copy is stored under the new IDs. bSavedAsRevision is cleared because this
                // is a new line item rather than a revision.
                clsObjectClass.objclsSaveData.SaveLineItem();
                SGlobal.clsGlobalVariables.objclsGlobalVariables.bIsLineItemSaved = true;
                SGlobal.clsGlobalVariables.objclsGlobalVariables.bIsDataSaved = true;
                isAddItemSaved = true;
                SGlobal.clsGlobalVariables.objclsGlobalVariables.bSavedAsRevision = false;

                // The combo is emptied and refilled. bInInitializeComponent stays true until the
                // end of the handler and is reset to false there.
                if (chkShowAllRev.IsChecked == false)
                {
                    bInInitializeComponent = true;
                    string sLineID = SGlobal.clsGlobalVariables.objclsGlobalVariables.G_iLineID.ToString();
                    cboLineItemList.ItemsSource = null;
                    cboLineItemList.Items.Clear();
                    clsObjectClass.objclquaroDorSelection.LoadProjectLineItem(ref cboLineItemList);
                    DataTable dt = ((DataView)cboLineItemList.ItemsSource).ToTable();
                    if (dt.Rows.Count > 0)
                    {

                        foreach (DataRow dr in dt.Rows)
                        {
                            if (dr["LineID"].ToString().StartsWith(sLineID + "["))
                            {
                                cboLineItemList.Text = dr["LineID"].ToString();
                            }
                        }
                    }
                    // The global ID is read back from the combo's selected value. If nothing is
                    // selected, the call throws and the catch shows the error.
                    SGlobal.clsGlobalVariables.objclsGlobalVariables.G_iLineID = Convert.ToInt32(cboLineItemList.SelectedValue.ToString());
                }
                else
                {
                    bInInitializeComponent = true;
                    cboLineItemList.ItemsSource = null;
                    cboLineItemList.Items.Clear();
                    // With all revisions listed, the selected value is a line item description.
                    // LineIndex is queried by that description, with single quotes doubled for the
                    // SQL literal. Row 0 of the result supplies both the line ID and the revision
                    // ID, and an empty result throws into the catch.
                    clsObjectClass.objclquaroDorSelection.LoadProjectLineItemWithRev(ref cboLineItemList);
                    string sDesc = cboLineItemList.SelectedValue.ToString();
                    string sSelectString = "Select LineID,RevisionID From LineIndex Where LineItemDesc = '" + sDesc.Replace("'", "''") + "'";
                    DataTable dtqry = clsObjectClass.objCommon.FillDataTable(sSelectString, SGlobal.clsGlobalVariables.objclsGlobalVariables.sProjectConnString);
                    SGlobal.clsGlobalVariables.objclsGlobalVariables.G_iLineID = Convert.ToInt32(dtqry.Rows[0][0]);
                    SGlobal.clsGlobalVariables.objclsGlobalVariables.G_iRevisionID = Convert.ToInt32(dtqry.Rows[0][1]);
                    bInInitializeComponent = false;
                }
                // The new item exists, so Delete is enabled. Compare is enabled or disabled
                // according to IsCompareRevisionEnable.
                mnuItemDelete.IsEnabled = true;
                mnuItemDelete.Background = new ImageBrush { ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Delete.png", UriKind.Absolute)), Stretch = Stretch.None, TileMode = TileMode.None };
                if (clsObjectClass.objclquaroDorSelection.IsCompareRevisionEnable())
                {
                    mnuItemCompare.IsEnabled = true;
                    mnuItemCompare.Background = new ImageBrush { ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Compare_Revision.png", UriKind.Absolute)), Stretch = Stretch.None, TileMode = TileMode.None };
                }
                else
                {
                    mnuItemCompare.IsEnabled = false;
                    mnuItemCompare.Background = new ImageBrush { ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_disable_Compare_Revision.png", UriKind.Absolute)), Stretch = Stretch.None, TileMode = TileMode.None };
                }
                // The next and previous buttons are updated for the newly selected item.
                EnableDisableNextPrev();
                bInInitializeComponent = false;
                mnuItemCopy.Background = new ImageBrush { ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Copy.png", UriKind.Absolute)), Stretch = Stretch.None, TileMode = TileMode.None };

            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }
        #endregion

        /// <summary>
        /// Exports project data to CSV, passing the show-all-revisions checkbox state to
        /// ExportToCSV. Unsaved edits are handled first, and only when a project is named. The
        /// export itself runs on every path, after which the form is reloaded for the current item.
        /// </summary>
        private void mnuExportToCsv_Click(object sender, RoutedEventArgs e)
        {
            mnuExportToCsv.Background = new ImageBrush { ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_over_active_Export_to_CSV.png", UriKind.Absolute)), Stretch = Stretch.None, TileMode = TileMode.None };
            System.Windows.Forms.DialogResult result;
            if (SGlobal.clsGlobalVariables.objclsGlobalVariables.G_bIsDataChanged && SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sProjectName != "")
            {
                if (clsObjectClass.objclsSaveData == null)
                {
                    clsObjectClass.clsSaveData_Instance();
                }
                // The project name is already known to be non-empty here, so in effect this branch
                // depends only on whether a sizing line item exists.
                if ((SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sProjectName != "") && (clsObjectClass.objclsSaveData.IsLineItemExist("sizing")))
                {
                    frmSaveRevision objfrmSaveRevision = new frmSaveRevision();
                    objfrmSaveRevision.Owner = this;
                    objfrmSaveRevision.ShowDialog();
                }
                else
                {
                    // On No, nothing is saved at this point, and the reload below refills the form
                    // from the global objects.
                    result = frmMessageBox.ShowMsg(string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, global::Bratemex.LanguageResources.Resource.resWant2SaveConfig, 
                        SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol),
                        "ValvePilot", frmMessageBox.MessageBoxButtons.YesNo, frmMessageBox.MessageBoxIcons.Question);
                    if (result == System.Windows.Forms.DialogResult.Yes)
                    {
                        if (clsObjectClass.objclsSaveData == null)
                        {
                            clsObjectClass.clsSaveData_Instance();
                        }
                        clsObjectClass.objclsSaveData.SaveLineItem();
                    }
                }

                if (SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sProjectName != "")
                {
                    // When line items exist, the current item is reloaded, including PED data. The
                    // combo and revision checkbox then replace the quick sizing box, and the line
                    // item buttons are enabled. With no line items, the combo and checkbox are
                    // hidden.
                    if (cboLineItemList.Items.Count > 0)
                    {

                        clsObjectClass.objclquaroDorSelection.SetSizingData();
                        if (SGlobal.clsGlobalVariables.objclsGlobalVariables.bIquaroDorDataLoaded)
                        {
                            clsObjectClass.objclquaroDorSelection.SetPEDData();
                            LoadSizingData();
                            clsObjectClass.objclquaroDorSelection.SetValvefinderData();
                            clsObjectClass.objclquaroDorSelection.SetSafetyValveData();
                            LoadValveFinderData();
                        }

                        txtQuickSizing.Visibility = Visibility.Hidden;
                        cboLineItemList.Visibility = Visibility.Visible;
                        chkShowAllRev.Visibility = Visibility.Visible;
                        // The flag is cleared here because the form now shows the reloaded data
                        // rather than edits.
                        SGlobal.clsGlobalVariables.objclsGlobalVariables.G_bIsDataChanged = false;

                        // Add, Copy, Delete and Save As are enabled together, each with its normal
                        // image, since a saved line item is now selected.
                        bIsLineItemAdded = false;
                        mnuItemADD.IsEnabled = true;
                        mnuItemADD.Background = new ImageBrush { ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Add.png", UriKind.Absolute)), Stretch = Stretch.None, TileMode = TileMode.None };
                        mnuItemCopy.IsEnabled = true;
                        mnuItemCopy.Background = new ImageBrush { ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Copy.png", UriKind.Absolute)), Stretch = Stretch.None, TileMode = TileMode.None };
                        mnuItemDelete.IsEnabled = true;
                        mnuItemDelete.Background = new ImageBrush { ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Delete.png", UriKind.Absolute)), Stretch = Stretch.None, TileMode = TileMode.None };
                        mnuSaveAs.IsEnabled = true;
                        mnuSaveAs.Background = new ImageBrush { ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Save_As.png", UriKind.Absolute)), Stretch = Stretch.None, TileMode = TileMode.None };
                    }
                    else
                    {
                        cboLineItemList.Visibility = Visibility.Hidden;
                        chkShowAllRev.Visibility = Visibility.Hidden;
                    }
                }

            }
            // The exporter object is created on first use, following the same pattern as the save
            // object.
            if (clsObjectClass.objclsExportTocsv == null)
            {
                clsObjectClass.clsExportTocsv_Instance();
            }
            // The wait cursor covers only the export call. A null IsChecked converts to false, so
            // an indeterminate checkbox exports without all revisions.
            Mouse.OverrideCursor = Cursors.Wait;
            clsObjectClass.objclsExportTocsv.ExportToCSV(Convert.ToBoolean(chkShowAllRev.IsChecked));
            Mouse.OverrideCursor = Cursors.Arrow;
            // After the export, the form is reloaded for the selected item and the changed flag is
            // cleared, but only when the combo has items. Otherwise the form is left as it was.
            if (cboLineItemList.Items.Count > 0)
            {
                clsObjectClass.objclquaroDorSelection.SetSizingData();
                if (SGlobal.clsGlobalVariables.objclsGlobalVariables.bIquaroDorDataLoaded)
                {
                    LoadSizingData();
                    clsObjectClass.objclquaroDorSelection.SetValvefinderData();
                    clsObjectClass.objclquaroDorSelection.SetSafetyValveData();
                    LoadValveFinderData();
                    EnableDisableNextPrev();
                }
                SGlobal.clsGlobalVariables.objclsGlobalVariables.G_bIsDataChanged = false;
            }
            // The button returns to its normal image only after the export and reload have
            // finished.
            mnuExportToCsv.Background = new ImageBrush { ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Export_to_CSV.png", UriKind.Absolute)), Stretch = Stretch.None, TileMode = TileMode.None };
        }
    }
}
