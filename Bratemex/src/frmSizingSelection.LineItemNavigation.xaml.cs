/*
 * Handles moving between a project's line items in the sizing window, plus the pressure-loss,
 * graph and tag-description controls. Next and Previous first settle unsaved changes: a revision
 * dialog if the line item already exists, otherwise a yes/no save prompt. They then pick the
 * neighbouring LineIDTemp from the combo's table and select it by setting the combo text. After
 * each move, EnableDisableNextPrev recomputes the buttons. The flags bInInitializeComponent and
 * bInLoadLineIdList are set while the combo is repopulated, so that these handlers ignore it.
 * G_bIsDataChanged is the shared dirty flag: tag edits set it and navigation clears it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Data;
using SGlobal;
using System.Windows.Threading;
using Bratemex;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using Ionic.Zip;

namespace Bratemex
{
    /// <summary>
    /// Interaction logic for frmSizingSelection.xaml
    /// </summary>
    public partial class frmSizingSelection : Window
    {
        /// <summary>
        /// Moves to the line item whose LineIDTemp is the next higher one. It runs only when
        /// something is selected and the combo is not being rebuilt.
        /// </summary>
        private void btnNextB_Click(object sender, RoutedEventArgs e)
        {
            if (cboLineItemList.SelectedValue != null && !bInInitializeComponent && !bInLoadLineIdList)
            {
                if (clsGlobalVariables.objclsGlobalVariables.G_bIsDataChanged == true)
                {
                    if (clsObjectClass.objclsSaveData == null)
                    {
                        clsObjectClass.clsSaveData_Instance();
                    }
                    // For an existing line item, the revision dialog handles saving, and the dirty
                    // flag is cleared whatever the user chose there. For a new one, only a Yes
                    // answer saves. On No nothing is saved, and the flag is still cleared further
                    // down.
                    if (clsObjectClass.objclsSaveData.IsLineItemExist("sizing") == true)
                    {
                        frmSaveRevision objfrmSaveRevision = new frmSaveRevision();
                        objfrmSaveRevision.Owner = this;
                        objfrmSaveRevision.ShowDialog();
                        clsGlobalVariables.objclsGlobalVariables.G_bIsDataChanged = false;
                    }
                    else if (frmMessageBox.ShowMsg(string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, global::Bratemex.LanguageResources.Resource.resDoUWanttoSave, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol), "ValvePilot", frmMessageBox.MessageBoxButtons.YesNo, frmMessageBox.MessageBoxIcons.Question) == System.Windows.Forms.DialogResult.Yes)
                    {
                        if (clsObjectClass.objclsSaveData == null)
                        {
                            clsObjectClass.clsSaveData_Instance();
                        }
                        clsObjectClass.objclsSaveData.SaveLineItem();
                    }

                }
                // ToTable copies the view into a table so Select can filter it. The filter
                // compares LineIDTemp numerically against the selected value's text.
                DataTable dtComboContent = ((DataView)cboLineItemList.ItemsSource).ToTable();
                // Needs at least two rows and one row above the current value; otherwise the
                // selection stays where it is.
                if (dtComboContent != null && dtComboContent.Rows.Count > 1 && dtComboContent.Select("LineIDTemp > " + cboLineItemList.SelectedValue.ToString()).Length > 0)
                {
                    String sDesDataLineIDTemp = dtComboContent.Select("LineIDTemp > " + cboLineItemList.SelectedValue.ToString(), "LineIDTemp ASC")[0]["LineIDTemp"].ToString();
                    foreach (DataRow dr in dtComboContent.Rows)
                    {
                        if (dr["LineID"].ToString().StartsWith(sDesDataLineIDTemp + "["))
                        {
                            cboLineItemList.Text = dr["LineID"].ToString();
                        }
                    }
                }

                // These steps run whether or not a move happened: PED data is refreshed, the dirty
                // flag is cleared, the button state is recomputed and Delete is enabled.
                clsObjectClass.objclquaroDorSelection.SetPEDData();
                clsGlobalVariables.objclsGlobalVariables.G_bIsDataChanged = false;
                EnableDisableNextPrev();
                mnuItemDelete.IsEnabled = true;
                mnuItemDelete.Background = new ImageBrush { ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Delete.png", UriKind.Absolute)), Stretch = Stretch.None, TileMode = TileMode.None };
            }
        }

        private void btnPrevious_Click(object sender, RoutedEventArgs e)
        {
            string sLineIDTemp = "";
            bool bIsLineMoved = false;
            if (cboLineItemList.SelectedValue != null && !bInInitializeComponent && !bInLoadLineIdList)
            {
                if (clsGlobalVariables.objclsGlobalVariables.G_bIsDataChanged == true)
                {
                    if (clsObjectClass.objclsSaveData == null)
                    {
                        clsObjectClass.clsSaveData_Instance();
                    }
                    if (clsObjectClass.objclsSaveData.IsLineItemExist("sizing") == true)
                    {
                        frmSaveRevision objfrmSaveRevision = new frmSaveRevision();
                        objfrmSaveRevision.Owner = this;
                        objfrmSaveRevision.ShowDialog();
                        clsGlobalVariables.objclsGlobalVariables.G_bIsDataChanged = false;
                    }
                    else if (frmMessageBox.ShowMsg(string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, global::Bratemex.LanguageResources.Resource.resWant2SaveConfig, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol), "ValvePilot", frmMessageBox.MessageBoxButtons.YesNo, frmMessageBox.MessageBoxIcons.Question) == System.Windows.Forms.DialogResult.Yes)
                    {
                        if (clsObjectClass.objclsSaveData == null)
                        {
                            clsObjectClass.clsSaveData_Instance();
                        }
                        clsObjectClass.objclsSaveData.SaveLineItem();
                    }
                    else
                    {
                        // Declining to save reloads the combo through LoadProjectLineItem while
                        // bInInitializeComponent is set. The value that was selected is remembered
                        // in sLineIDTemp, so the search below can start from it.
                        bInInitializeComponent = true;
                        sLineIDTemp = cboLineItemList.SelectedValue.ToString();
                        cboLineItemList.ItemsSource = null;
                        cboLineItemList.Items.Clear();
                        clsObjectClass.objclquaroDorSelection.LoadProjectLineItem(ref cboLineItemList);
                        bInInitializeComponent = false;
                        clsGlobalVariables.objclsGlobalVariables.G_bIsDataChanged = false;
                    }
                }
                DataTable dtComboContent = ((DataView)cboLineItemList.ItemsSource).ToTable();
                if (dtComboContent != null && dtComboContent.Rows.Count > 1)
                {
                    if (cboLineItemList.SelectedValue.ToString() != "1" || sLineIDTemp != "")
                    {
                        if (sLineIDTemp == "")
                        {
                            DataRow[] drPrev = dtComboContent.Select("LineIDTemp < " + cboLineItemList.SelectedValue.ToString(), "LineIDTemp DESC");
                            // If nothing lies below the current value, sLineIDTemp takes the
                            // current value, so the same line is reselected.
                            sLineIDTemp = drPrev.Length > 0 ? drPrev[0]["LineIDTemp"].ToString() : cboLineItemList.SelectedValue.ToString();
                        }
                        else
                        {
                            // After a reload, the search starts from the remembered value. If
                            // nothing lies below it, sLineIDTemp keeps that value, and the line
                            // that was selected before the reload is chosen again.
                            DataRow[] drPrev = dtComboContent.Select("LineIDTemp < " + sLineIDTemp, "LineIDTemp DESC");
                            if (drPrev.Length > 0)
                                sLineIDTemp = drPrev[0]["LineIDTemp"].ToString();
                        }

                        foreach (DataRow dr in dtComboContent.Rows)
                        {
                            if (dr["LineID"].ToString().StartsWith(sLineIDTemp + "["))
                            {
                                cboLineItemList.Text = dr["LineID"].ToString();
                            }
                        }
                        bIsLineMoved = true;
                    }
                }
                if (dtComboContent != null && !bIsLineMoved)
                {
                    if (cboLineItemList.SelectedValue.ToString() == "1")
                    {
                        // Only "1" reaches here, so G_iLineID becomes 1. The revision comes from
                        // GetRevisionNo.
                        clsGlobalVariables.objclsGlobalVariables.G_iLineID = System.Convert.ToInt32(cboLineItemList.SelectedValue.ToString());
                        clsGlobalVariables.objclsGlobalVariables.G_iRevisionID = clsObjectClass.objclquaroDorSelection.GetRevisionNo();

                        ClearValveFinderdata();

                        // Sizing data is applied only when no new item is being added and the
                        // window's data is already loaded. The further loads also need
                        // bIquaroDorDataLoaded.
                        if (!bIsAddNewItem && bIsDataLoaded)
                        {
                            clsObjectClass.objclquaroDorSelection.SetSizingData();
                        }
                        if (!bIsAddNewItem && bIsDataLoaded && clsGlobalVariables.objclsGlobalVariables.bIquaroDorDataLoaded)
                        {
                            LoadSizingData();
                            clsObjectClass.objclquaroDorSelection.SetValvefinderData();
                            clsObjectClass.objclquaroDorSelection.SetSafetyValveData();
                            // The selection and article panels are shown only when the valve
                            // finder holds a non-empty article.
                            if (clsGlobalVariables.ValveFinder.Instance().sArticle != string.Empty)
                            {
                                borderSelection.Visibility = System.Windows.Visibility.Visible;
                                BorderArticle.Visibility = System.Windows.Visibility.Visible;
                                lblArticle.Visibility = lblValveSelection.Visibility = System.Windows.Visibility.Visible;
                            }

                            LoadValveFinderData();
                            
                        }
                        if (clsObjectClass.objclquaroDorSelection.IsCompareRevisionEnable() == true)
                        {
                            mnuItemCompare.IsEnabled = true;
                            mnuItemCompare.Background = new ImageBrush { ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Compare_Revision.png", UriKind.Absolute)), Stretch = Stretch.None, TileMode = TileMode.None };
                        }
                        else
                        {
                            mnuItemCompare.IsEnabled = false;
                            mnuItemCompare.Background = new ImageBrush { ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_disable_Compare_Revision.png", UriKind.Absolute)), Stretch = Stretch.None, TileMode = TileMode.None };
                        }
                    }
                }
                clsGlobalVariables.objclsGlobalVariables.G_bIsDataChanged = false;
                clsObjectClass.objclquaroDorSelection.SetPEDData();
                EnableDisableNextPrev();
                mnuItemDelete.IsEnabled = true;
                mnuItemDelete.Background = new ImageBrush { ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Delete.png", UriKind.Absolute)), Stretch = Stretch.None, TileMode = TileMode.None };
            }

        }

        /// <summary>
        /// Next and Previous show for a project whose line items are listed one a line (without
        /// all revisions); each is enabled while the list holds a line after or before the
        /// selected one.
        /// </summary>
        private void EnableDisableNextPrev()
        {
            // Both buttons start hidden and disabled, and they stay so unless every condition
            // below holds.
            Visibility visNextPrev = Visibility.Hidden;
            btnNextB.IsEnabled = btnPrevious.IsEnabled = false;
            if (clsGlobalVariables.objclsGlobalVariables.G_sProjectName != "" && !clsGlobalVariables.objclsGlobalVariables.bQuickSizing && chkShowAllRev.IsChecked == false
                && cboLineItemList.SelectedValue != null && cboLineItemList.ItemsSource is DataView && ((DataView)cboLineItemList.ItemsSource).Table.Columns.Contains("LineIDTemp"))
            {
                DataTable dtComboContent = ((DataView)cboLineItemList.ItemsSource).Table;
                visNextPrev = Visibility.Visible;
                // Example: with LineIDTemp values 1, 2 and 3 and value 1 selected, Next is enabled
                // and Previous is disabled. This check reads the view's underlying Table, while
                // the click handlers read a ToTable copy of the view.
                btnNextB.IsEnabled = dtComboContent.Select("LineIDTemp > " + cboLineItemList.SelectedValue.ToString()).Length > 0;
                btnPrevious.IsEnabled = dtComboContent.Select("LineIDTemp < " + cboLineItemList.SelectedValue.ToString()).Length > 0;
            }
            btnNextB.Visibility = btnPrevious.Visibility = visNextPrev;
        }

        /// <summary>
        /// Prepends a row for a new line item, numbered one above the highest existing line ID.
        /// With a maximum of 4, the row is "5[Rev 0]" with LineIDTemp 5. InsertAt(0) places it
        /// first in the list. If the list is empty, the single default row is used instead. If
        /// there is no ItemsSource, nothing changes.
        /// </summary>
        private void SetLineItemListComboForAdd()
        {
            if (cboLineItemList.ItemsSource != null)
            {
                DataTable dtSource = ((DataView)cboLineItemList.ItemsSource).ToTable();
                if (dtSource != null && dtSource.Rows.Count > 0)
                {
                    DataRow dr = dtSource.NewRow();
                    // GetMaxLineId is called once for each column, so both calls have to return
                    // the same maximum for LineID and LineIDTemp to agree.
                    dr["LineID"] = (clsObjectClass.objCommon.GetMaxLineId() + 1) + "[Rev 0]";
                    dr["LineIDTemp"] = (clsObjectClass.objCommon.GetMaxLineId() + 1);
                    dtSource.Rows.InsertAt(dr, 0);
                    // The combo is rebound to a fresh copy of the extended table.
                    clsObjectClass.objCommon.BindComboBox(ref cboLineItemList, dtSource.DefaultView.ToTable());
                }
                else if (dtSource.Rows.Count <= 0)
                {
                    SetInitialLineItemList();
                }
            }
        }

        /// <summary>
        /// Builds the one-row list used when nothing else exists, "1[Rev 0]" with LineIDTemp 1, in
        /// the same two-column shape the navigation code filters on.
        /// </summary>
        private void SetInitialLineItemList()
        {
            try
            {
                DataTable dt = new DataTable();
                dt.Columns.Add("LineID");
                dt.Columns.Add("LineIDTemp");
                DataRow dr = dt.NewRow();
                dr["LineID"] = "1[Rev 0]";
                dr["LineIDTemp"] = 1;
                dt.Rows.Add(dr);
                // bInLoadLineIdList makes Next and Previous ignore any clicks while the combo is
                // rebound.
                bInLoadLineIdList = true;

                clsObjectClass.objCommon.BindComboBox(ref cboLineItemList, dt);
                bInLoadLineIdList = false;
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }

        }
        /// <summary>
        /// Clears the pressure-loss warning, then opens the pressure-loss window. The button shows
        /// its active image while the window is open and its normal image afterwards.
        /// </summary>
        private void btnPressureLoss_Click(object sender, RoutedEventArgs e)
        {
            btnPressureLoss.Background = new ImageBrush { ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_over_active_Pressure_Loss.png", UriKind.Absolute)), Stretch = Stretch.None, TileMode = TileMode.None };
            txtBPresssureWarning.Visibility = Visibility.Hidden;
            // WarningsId is a comma-separated string. Every occurrence of "5," and of "6," is
            // removed from it.
            clsGlobalVariables.objclsGlobalVariables.WarningsId = clsGlobalVariables.objclsGlobalVariables.WarningsId.Replace("5,", "");
            clsGlobalVariables.objclsGlobalVariables.WarningsId = clsGlobalVariables.objclsGlobalVariables.WarningsId.Replace("6,", "");
            try
            {
                // The window opens only when a calculation has run and the inlet pressure is
                // non-zero. Otherwise the user is asked to calculate and select an article first.
                if (clsGlobalVariables.ValveFinder.Instance().dInletPressuer != 0 && isCalculatedFlg)
                {
                    if (clsObjectClass.objfrmPressureLoss == null)
                    {
                        clsObjectClass.frmPressureLoss_Instance();
                    }
                    clsObjectClass.objfrmPressureLoss.Owner = this;
                    clsObjectClass.objfrmPressureLoss.ShowDialog();
                }
                else
                {
                    System.Windows.Forms.Application.DoEvents();
                    string sHandover = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, global::Bratemex.LanguageResources.Resource.resPlsCalandSeArticle, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                    frmMessageBox.ShowMsg(sHandover, String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, global::Bratemex.LanguageResources.Resource.resPressureLoss, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol), frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Info);
                }

            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
            finally
            {
                // The reference is dropped even after a failure, so the next click creates a new
                // window; a closed WPF window cannot be shown again.
                clsObjectClass.objfrmPressureLoss = null;
            }

            btnPressureLoss.Background = new ImageBrush { ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Pressure_Loss.png", UriKind.Absolute)), Stretch = Stretch.None, TileMode = TileMode.None };
        }

       

        private void btnGraph_Click(object sender, RoutedEventArgs e)
        {
            btnGraph.Background = new ImageBrush { ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_over_active_diagram_Icon.png", UriKind.Absolute)), Stretch = Stretch.None, TileMode = TileMode.None };
            // The graph needs the valve's Kvs and its inlet and outlet pressures; if any is zero,
            // the user is sent to the valve finder instead.
            if (clsGlobalVariables.objclsGlobalVariables.G_dValveKvs == 0
                || clsGlobalVariables.objclsGlobalVariables.G_dValveInletPres == 0 
                || clsGlobalVariables.objclsGlobalVariables.G_dValveOutletPres == 0)
            {
                System.Windows.Forms.Application.DoEvents();
                frmMessageBox.ShowMsg(string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, global::Bratemex.LanguageResources.Resource.resPlsSelValveFinder, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol), "ValvePilot", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Info);
                
            }
            else
            {
                frmGraph objfrmGraph = new frmGraph();
                objfrmGraph.Owner = this;
                objfrmGraph.ShowDialog();
            }
            btnGraph.Background = new ImageBrush { ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_diagram_Icon.png", UriKind.Absolute)), Stretch = Stretch.None, TileMode = TileMode.None };
        }
        private void txtTagNo_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Edits made before the window's data is loaded are ignored, so filling the box
            // programmatically does not mark data as changed.
            if (bIsDataLoaded)
            {
                // The pattern allows letters, digits, spaces and the listed punctuation. Text with
                // any other character is still accepted if it contains '-', '"' or '\'. Otherwise
                // a message is shown and the box is cleared.
                if (!Regex.IsMatch(txtTagNo.Text, @"^[0-9 a-z A-Z ( $ ! @ % ^ & * ( ) _ : ; , . ' ? / > < # { } ]*$"))
                {
                    if (txtTagNo.Text.Contains('-') || txtTagNo.Text.Contains('"') || txtTagNo.Text.Contains('\\'))
                    {
                        clsGlobalVariables.Sizing.G_sTagDescription = txtTagNo.Text;
                    }
                    else
                    {
                        System.Windows.Forms.Application.DoEvents();
                        frmMessageBox.ShowMsg(string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, global::Bratemex.LanguageResources.Resource.resPlsEnterTagDesc, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol)+"!", "Tag Description", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Info);
                        // Setting Text raises this handler again with an empty string, which the
                        // pattern's * accepts, so an empty tag is stored by that nested call.
                        txtTagNo.Text = string.Empty;
                        return;
                    }
                }
                else
                {
                    string sTemp = txtTagNo.Text;

                    if (sTemp.Contains('\''))
                    {
                        // The apostrophe is allowed by the pattern but not kept. The last
                        // character is trimmed, so "AB'" becomes "AB", and the caret returns to
                        // the end. This assignment also re-raises the handler.
                        txtTagNo.Text = sTemp.Remove(sTemp.Length - 1, 1);
                        txtTagNo.Focus();
                        txtTagNo.SelectionStart = txtTagNo.Text.Length;
                    }

                    clsGlobalVariables.Sizing.G_sTagDescription = txtTagNo.Text;
                }
                // Any accepted edit marks the data as changed, so moving to another line item will
                // offer to save it first.
                clsGlobalVariables.objclsGlobalVariables.G_bIsDataChanged = true;
            }
        }
    }
}
