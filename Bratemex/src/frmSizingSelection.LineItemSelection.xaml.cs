/*
 * Handles a change of the selected line item in the sizing window. Before switching, it offers to
 * save unsaved edits: through the revision dialog when the line already has sizing data, or
 * through a yes/no prompt that saves it as a line item. It then rebuilds the line item list,
 * reselects the stored choice and sets the shared G_iLineID and G_iRevisionID. From those IDs it
 * refills the sizing, PED, safety valve and valve finder state. The show-all-revisions checkbox
 * selects one of two parallel paths: the plain list, where the revision comes from GetMaxRevId, or
 * the list with revisions, where both IDs are read from LineIndex by description. Both paths end
 * by restoring menu buttons, valve finder controls and the PED/SRV flags from the Sizing table,
 * then clearing the global changed flag.
 */
using SGlobal;
using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Ionic.Zip;

namespace Bratemex
{
    public partial class frmSizingSelection : Window
    {

        /// <summary>
        /// Called by WPF whenever cboLineItemList's selection changes, including changes caused by
        /// this method's own list rebuilds and SelectedValue assignments. Those nested calls return
        /// at the guard below while bInInitializeComponent is true. Nothing is returned; every
        /// result is written to the shared global variables and to the window's controls.
        /// </summary>
        private void cboLineItemList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

            // Every step runs inside this try, so a failing database call, conversion or loader
            // skips all remaining steps and is reported by the catch at the bottom rather than
            // escaping the event handler.
            try
            {
                // IsChecked is a nullable bool, so only an explicit false selects this plain-list
                // path; both true and an indeterminate null take the with-revisions path in the
                // else branch.
                if (chkShowAllRev.IsChecked == false)
                {
                    // Set before the guard, so it is true after every call of this handler,
                    // including calls the guard then ignores.
                    bIsNavigating = true;
                    // Skips all work while the list is empty or being filled. SelectedValue is
                    // null right after a clear, and the two flags are raised around programmatic
                    // reloads, which would otherwise re-enter this handler in the middle of its
                    // own rebuild.
                    if (cboLineItemList.SelectedValue != null && !bInInitializeComponent && !bInLoadLineIdList)
                    {
                        // The choice is copied to the global first because the saves and rebuilds
                        // below clear the combo box; this stored value is what the final reselect
                        // uses.
                        SGlobal.clsGlobalVariables.objclsGlobalVariables.sSelectedLineItem = cboLineItemList.SelectedValue.ToString();
                        // check if any data is modifed
                        if (SGlobal.clsGlobalVariables.objclsGlobalVariables.G_bIsDataChanged)
                        {
                            // check if lineitem is saved to project database
                            if (clsObjectClass.objclsSaveData.IsLineItemExist("sizing"))
                            {
                                // The flag is raised only for the lifetime of the modal revision
                                // dialog and lowered as soon as ShowDialog returns, so it is true
                                // only while that dialog is open from this handler.
                                SGlobal.clsGlobalVariables.objclsGlobalVariables.bIscmbLineItemSavedChange = true;
                                frmSaveRevision objfrmSaveRevision = new frmSaveRevision();
                                objfrmSaveRevision.Owner = this;
                                // Owner ties the dialog to this window so it stays above it.
                                // ShowDialog blocks until the dialog closes, so the rebuild below
                                // runs only after anything done in the dialog.
                                objfrmSaveRevision.ShowDialog();
                                SGlobal.clsGlobalVariables.objclsGlobalVariables.bIscmbLineItemSavedChange = false;
                            }
                            else
                            {
                                // Reached when the line has no saved sizing data yet. The prompt
                                // text is the localized resource formatted with the preferred
                                // culture. Only Yes saves; No drops the edits but still resets the
                                // PED and SRV flags and rebuilds the list.
                                if (frmMessageBox.ShowMsg(string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, global::Bratemex.LanguageResources.Resource.resDoUWanttoSave, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol), "ValvePilot", frmMessageBox.MessageBoxButtons.YesNo, frmMessageBox.MessageBoxIcons.Question) == System.Windows.Forms.DialogResult.Yes)
                                {
                                    // Creates the shared save object on demand before SaveLineItem
                                    // is called on it.
                                    if (clsObjectClass.objclsSaveData == null)
                                    {
                                        clsObjectClass.clsSaveData_Instance();
                                    }
                                    // Saving can change the list entries, so the combo box is
                                    // rebuilt straight after and the old entry located again by
                                    // its text.
                                    clsObjectClass.objclsSaveData.SaveLineItem();
                                    // Raised around the rebuild so the selection changes fired by
                                    // clearing and refilling the list return at the guard instead
                                    // of re-entering this handler.
                                    bInInitializeComponent = true;
                                    // save the old value in order to get always position of item
                                    string sLineDescOld = cboLineItemList.SelectedValue.ToString();
                                    // ItemsSource must be detached before Items.Clear, because WPF
                                    // does not allow the Items collection to be changed while an
                                    // ItemsSource is in use.
                                    cboLineItemList.ItemsSource = null;
                                    cboLineItemList.Items.Clear();
                                    SetFlowTextBoxes();

                                    // The loader refills the combo box through the ref parameter
                                    // and must leave a DataView as its ItemsSource. The cast on
                                    // the next line throws for any other source type, which ends
                                    // in the catch block.
                                    clsObjectClass.objclquaroDorSelection.LoadProjectLineItem(ref cboLineItemList);

                                    // Copying the view into a table gives a plain row collection
                                    // to search by the LineID column.
                                    DataTable dt = ((DataView)cboLineItemList.ItemsSource).ToTable();

                                    foreach (DataRow drLineItm in dt.Rows)
                                    {
                                        // Matches entries whose LineID text begins with the old
                                        // value followed by '['. For an old value of "5", "5[A]"
                                        // matches but "50[A]" does not, because the bracket must
                                        // come right after the value. The loop does not stop at a
                                        // hit, so when several rows match, the last one wins.
                                        if (drLineItm["LineID"].ToString().StartsWith(sLineDescOld + "["))
                                        {
                                            // Assigned while bInInitializeComponent is still true,
                                            // so any selection change it triggers returns at the
                                            // guard.
                                            cboLineItemList.Text = drLineItm["LineID"].ToString();
                                        }
                                    }
                                    // Lowered before the menu updates; the common rebuild further
                                    // down raises it again.
                                    bInInitializeComponent = false;

                                    // After a save, the menu buttons are switched on only if the
                                    // line item is found in LineIndex. Without such a row they
                                    // keep whatever state they already had.
                                    if (clsObjectClass.objclsSaveData.IsLineItemExist("LineIndex"))
                                    {
                                        // bIsLineItemAdded is lowered every time this handler
                                        // re-enables the Add button, both here and in the later
                                        // menu blocks.
                                        bIsLineItemAdded = false;
                                        mnuItemADD.IsEnabled = true;
                                        // Each button's look is an ImageBrush over a PNG under
                                        // baseDir/Images, drawn unstretched and untiled; the
                                        // "normal" image always pairs with IsEnabled set to true.
                                        mnuItemADD.Background = new ImageBrush()
                                        {
                                            ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Add.png", UriKind.Absolute)),
                                            Stretch = Stretch.None,
                                            TileMode = TileMode.None
                                        };

                                        // allow add,delete and All
                                        mnuItemDelete.IsEnabled = true;
                                        // Delete gets its normal image once enabled; Copy, Save As
                                        // and Export follow with the same enable-plus-image
                                        // pattern.
                                        mnuItemDelete.Background = new ImageBrush()
                                        {
                                            ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Delete.png", UriKind.Absolute)),
                                            Stretch = Stretch.None,
                                            TileMode = TileMode.None
                                        };
                                        // Copy is enabled under the same LineIndex condition as
                                        // Add and Delete.
                                        mnuItemCopy.IsEnabled = true;
                                        mnuItemCopy.Background = new ImageBrush()
                                        {
                                            ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Copy.png", UriKind.Absolute)),
                                            Stretch = Stretch.None,
                                            TileMode = TileMode.None
                                        };

                                        // Save As is enabled under the same condition.
                                        mnuSaveAs.IsEnabled = true;
                                        mnuSaveAs.Background = new ImageBrush()
                                        {
                                            ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Save_As.png", UriKind.Absolute)),
                                            Stretch = Stretch.None,
                                            TileMode = TileMode.None
                                        };

                                        // Export to CSV completes the set of five buttons enabled
                                        // after a successful save.
                                        mnuExportToCsv.IsEnabled = true;
                                        mnuExportToCsv.Background = new ImageBrush()
                                        {
                                            ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Export_to_CSV.png", UriKind.Absolute)),
                                            Stretch = Stretch.None,
                                            TileMode = TileMode.None
                                        };
                                    }
                                }
                                else
                                {
                                    // it will avoid valid safety valve meggase if selctd line has specific fluid type
                                    SGlobal.clsGlobalVariables.SafetyValve.IsPEDCalculated = false;
                                    // With both flags false, any later check of these flags sees
                                    // no completed PED or SRV calculation until the Sizing table
                                    // is read again near the end of this path.
                                    SGlobal.clsGlobalVariables.SafetyValve.IsSRVCalculated = false;
                                    bInInitializeComponent = true;
                                    // Read before the list is cleared, because SelectedValue is
                                    // lost once ItemsSource is set to null.
                                    string sLineDescOld = cboLineItemList.SelectedValue.ToString();
                                    cboLineItemList.ItemsSource = null;
                                    cboLineItemList.Items.Clear();
                                    SetFlowTextBoxes();
                                    // Rebuilt through the same loader as in the save path, so the
                                    // DataView cast below holds here too.
                                    clsObjectClass.objclquaroDorSelection.LoadProjectLineItem(ref cboLineItemList);
                                    DataTable dt = ((DataView)cboLineItemList.ItemsSource).ToTable();
                                    foreach (DataRow drLineItm in dt.Rows)
                                    {
                                        // Same prefix rule as in the save path: the old value plus
                                        // '[' must begin the LineID text, and the last matching
                                        // row is kept.
                                        if (drLineItm["LineID"].ToString().StartsWith(sLineDescOld + "["))
                                        {
                                            cboLineItemList.Text = drLineItm["LineID"].ToString();
                                        }
                                    }
                                    // Lowered again; only the menu updates remain in this No path
                                    // before the common rebuild below.
                                    bInInitializeComponent = false;

                                    // Unlike the Yes path, which checks LineIndex, this path
                                    // enables the menu buttons whenever the rebuilt list has at
                                    // least one entry. An empty list leaves them unchanged.
                                    if (cboLineItemList.Items.Count > 0)
                                    {
                                        // Lowered together with re-enabling Add, as in the other
                                        // menu blocks.
                                        bIsLineItemAdded = false;
                                        mnuItemADD.IsEnabled = true;
                                        mnuItemADD.Background = new ImageBrush()
                                        {
                                            ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Add.png", UriKind.Absolute)),
                                            Stretch = Stretch.None,
                                            TileMode = TileMode.None
                                        };

                                        // allow add,delete and All
                                        mnuItemDelete.IsEnabled = true;
                                        mnuItemDelete.Background = new ImageBrush()
                                        {
                                            ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Delete.png", UriKind.Absolute)),
                                            Stretch = Stretch.None,
                                            TileMode = TileMode.None
                                        };
                                        mnuItemCopy.IsEnabled = true;
                                        mnuItemCopy.Background = new ImageBrush()
                                        {
                                            ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Copy.png", UriKind.Absolute)),
                                            Stretch = Stretch.None,
                                            TileMode = TileMode.None
                                        };

                                        mnuSaveAs.IsEnabled = true;
                                        mnuSaveAs.Background = new ImageBrush()
                                        {
                                            ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Save_As.png", UriKind.Absolute)),
                                            Stretch = Stretch.None,
                                            TileMode = TileMode.None
                                        };

                                        mnuExportToCsv.IsEnabled = true;
                                        mnuExportToCsv.Background = new ImageBrush()
                                        {
                                            ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Export_to_CSV.png", UriKind.Absolute)),
                                            Stretch = Stretch.None,
                                            TileMode = TileMode.None
                                        };
                                    }
                                }
                            }
                        }

                        // Every outcome meets here: a save through the dialog, Yes, No, or no
                        // pending edits at all. The list is always rebuilt and the stored choice
                        // reselected, so the combo box reflects the database after any save.
                        SetFlowTextBoxes();
                        // Raised again before the final rebuild, for the same re-entry reason as
                        // the earlier rebuilds.
                        bInInitializeComponent = true;
                        // Detach and clear in this order, as above; both raise selection changes
                        // that the flag set just before swallows.
                        cboLineItemList.ItemsSource = null;
                        cboLineItemList.Items.Clear();
                        // Refills the plain list through the ref parameter.
                        clsObjectClass.objclquaroDorSelection.LoadProjectLineItem(ref cboLineItemList);

                        // Reselects by value from the global stored at the top, since the
                        // selection itself was lost in the clear.
                        cboLineItemList.SelectedValue = SGlobal.clsGlobalVariables.objclsGlobalVariables.sSelectedLineItem;
                        // Lowered only after the reselect, so the selection change caused by the
                        // assignment above is ignored.
                        bInInitializeComponent = false;
                        // In this plain-list path the selected value must be an integer string
                        // holding the LineID. Anything else makes Convert.ToInt32 throw, which
                        // ends in the catch block.
                        SGlobal.clsGlobalVariables.objclsGlobalVariables.G_iLineID = Convert.ToInt32(cboLineItemList.SelectedValue.ToString());
                        // The revision is not taken from the list entry; it is whatever
                        // GetMaxRevId returns for the new line, so this path shows that revision.
                        SGlobal.clsGlobalVariables.objclsGlobalVariables.G_iRevisionID = clsObjectClass.objCommon.GetMaxRevId(SGlobal.clsGlobalVariables.objclsGlobalVariables.G_iLineID);

                        // The resets run before any loader below. G_iLineID and G_iRevisionID must
                        // already be set at this point, because the Set and Load calls that follow
                        // read the line and revision from them.
                        ClearValveFinderdata();
                        // PED state is initialized through the window's common helper before
                        // SetPEDData may refill it.
                        objclscommon.InitializePED();
                        // Sizing data is copied from the project only when no new item is being
                        // added and data has already been loaded into the window.
                        if (!bIsAddNewItem && bIsDataLoaded)
                        {
                            clsObjectClass.objclquaroDorSelection.SetSizingData();
                        }

                        // The newly loaded line counts as saved.
                        SGlobal.clsGlobalVariables.objclsGlobalVariables.bIsDataSaved = true;
                        // Chained assignment: both the previous and the current fluid state take
                        // the loaded line's fluid type, so they are equal right after a switch.
                        sPrevFluidType = sLiduidOrGasState = SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType;
                        // LoadSizingData and SetPEDData need all three conditions;
                        // bIquaroDorDataLoaded alone still triggers the valve finder and safety
                        // valve loads in the next block.
                        if (!bIsAddNewItem && bIsDataLoaded && SGlobal.clsGlobalVariables.objclsGlobalVariables.bIquaroDorDataLoaded)
                        {
                            // Runs after SetSizingData, so it uses the sizing values just set for
                            // the new line.
                            LoadSizingData();
                            clsObjectClass.objclquaroDorSelection.SetPEDData();
                        }
                        if (SGlobal.clsGlobalVariables.objclsGlobalVariables.bIquaroDorDataLoaded == true)
                        {
                            // SetValvefinderData runs before the article test, so the test reads
                            // the value it leaves in the ValveFinder singleton.
                            clsObjectClass.objclquaroDorSelection.SetValvefinderData();
                            clsObjectClass.objclquaroDorSelection.SetSafetyValveData();
                            // With an article present, the selection and article borders and both
                            // labels become visible; the detailed valve finder controls are
                            // handled by the same test further down.
                            if (SGlobal.clsGlobalVariables.ValveFinder.Instance().sArticle != string.Empty)
                            {
                                borderSelection.Visibility = System.Windows.Visibility.Visible;
                                BorderArticle.Visibility = System.Windows.Visibility.Visible;
                                lblArticle.Visibility = lblValveSelection.Visibility = System.Windows.Visibility.Visible;

                            }
                            else
                            {
                                // Without an article, both labels are blanked to two spaces.
                                lblArticle.Text = "  ";
                                lblValveSelection.Text = "  ";
                            }
                            // LoadValveFinderData runs whether or not an article was found.
                            LoadValveFinderData();
                        }
                        // Cleared after the loaders, so the switch ends with no pending change and
                        // the next selection does not prompt to save the data just loaded. It is
                        // cleared once more at the end.
                        SGlobal.clsGlobalVariables.objclsGlobalVariables.G_bIsDataChanged = false;
                        if (SGlobal.clsGlobalVariables.ValveFinder.Instance().sArticle != string.Empty)
                        {
                            // Label text follows the same article check that decides the panel
                            // visibility in the block below.
                            lblArticle.Text = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, global::Bratemex.LanguageResources.Resource.resArticleDescription, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                            // Both captions come from localized resources formatted with the
                            // preferred culture, matching the article description label.
                            lblValveSelection.Text = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, global::Bratemex.LanguageResources.Resource.resValveSelection, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                        }
                        else
                        {
                            // Same two-space blanking as in the block above, applied here to
                            // whatever state the loaders left.
                            lblArticle.Text = "  ";
                            lblValveSelection.Text = "  ";
                        }
                        // Compare Revision is the only menu button this handler can also disable.
                        // Its disabled state gets a separate image rather than relying on
                        // IsEnabled alone.
                        if (clsObjectClass.objclquaroDorSelection.IsCompareRevisionEnable())
                        {
                            mnuItemCompare.IsEnabled = true;
                            mnuItemCompare.Background = new ImageBrush()
                            {
                                ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Compare_Revision.png", UriKind.Absolute)),
                                Stretch = Stretch.None,
                                TileMode = TileMode.None
                            };
                        }
                        else
                        {
                            // Disabled with the dedicated disabled image whenever
                            // IsCompareRevisionEnable reports false for the newly loaded line.
                            mnuItemCompare.IsEnabled = false;
                            mnuItemCompare.Background = new ImageBrush()
                            {
                                ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_disable_Compare_Revision.png", UriKind.Absolute)),
                                Stretch = Stretch.None,
                                TileMode = TileMode.None
                            };
                        }

                        // The valve finder controls are shown or hidden as one group by the
                        // article test.
                        if (SGlobal.clsGlobalVariables.ValveFinder.Instance().sArticle != string.Empty)
                        {
                            lblArticle.Visibility = System.Windows.Visibility.Visible;
                            lblValveSelection.Visibility = System.Windows.Visibility.Visible;
                            txtblkApplication.Visibility = System.Windows.Visibility.Visible;
                            txtMaterial.Visibility = System.Windows.Visibility.Visible;
                            comboMaterial.Visibility = System.Windows.Visibility.Visible;
                            txtConnection.Visibility = System.Windows.Visibility.Visible;
                            comboConn.Visibility = System.Windows.Visibility.Visible;
                            txtElastomers.Visibility = System.Windows.Visibility.Visible;
                            comboElasto.Visibility = System.Windows.Visibility.Visible;
                            txtblkType.Visibility = System.Windows.Visibility.Visible;
                            brdType.Visibility = System.Windows.Visibility.Visible;
                            txtblkType.Visibility = System.Windows.Visibility.Visible;
                            brdApplication.Visibility = System.Windows.Visibility.Visible;
                            txtArtDescription.Visibility = System.Windows.Visibility.Visible;
                            TreeViewApplicationType.Visibility = System.Windows.Visibility.Visible;
                            txtTypeDescription.Visibility = System.Windows.Visibility.Visible;
                            btnValvefinder.Background = new ImageBrush()
                            {
                                ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_over_active_Valve_Finder.png", UriKind.Absolute)),
                                Stretch = Stretch.None,
                                TileMode = TileMode.None
                            };
                        }
                        else
                        {
                            // Hidden, unlike Collapsed, keeps each control's layout space, so the
                            // window layout does not shift when no article is loaded.
                            lblArticle.Visibility = System.Windows.Visibility.Hidden;
                            lblValveSelection.Visibility = System.Windows.Visibility.Hidden;
                            txtblkApplication.Visibility = System.Windows.Visibility.Hidden;
                            txtMaterial.Visibility = System.Windows.Visibility.Hidden;
                            comboMaterial.Visibility = System.Windows.Visibility.Hidden;
                            txtConnection.Visibility = System.Windows.Visibility.Hidden;
                            comboConn.Visibility = System.Windows.Visibility.Hidden;
                            txtElastomers.Visibility = System.Windows.Visibility.Hidden;
                            comboElasto.Visibility = System.Windows.Visibility.Hidden;
                            txtblkType.Visibility = System.Windows.Visibility.Hidden;
                            brdType.Visibility = System.Windows.Visibility.Hidden;
                            txtblkType.Visibility = System.Windows.Visibility.Hidden;
                            brdApplication.Visibility = System.Windows.Visibility.Hidden;
                            txtArtDescription.Visibility = System.Windows.Visibility.Hidden;
                            TreeViewApplicationType.Visibility = System.Windows.Visibility.Hidden;
                            txtTypeDescription.Visibility = System.Windows.Visibility.Hidden;
                            // The normal valve finder image pairs with the hidden controls; the
                            // active image above pairs with the visible ones.
                            btnValvefinder.Background = new ImageBrush()
                            {
                                ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Valve_Finder.png", UriKind.Absolute)),
                                Stretch = Stretch.None,
                                TileMode = TileMode.None
                            };
                        }

                        // Reads the calculated flags for exactly the line and revision loaded
                        // above, using the integer IDs held in the globals.
                        string sQry = "SELECT IsPEDCalculated,IsSRVCalculated FROM Sizing WHERE LineID=" + SGlobal.clsGlobalVariables.objclsGlobalVariables.G_iLineID + " AND RevisionID=" + SGlobal.clsGlobalVariables.objclsGlobalVariables.G_iRevisionID;
                        // Runs against the project connection string, the same database the line
                        // list is loaded from.
                        DataTable dtValveStatus = clsObjectClass.objCommon.FillDataTable(sQry, SGlobal.clsGlobalVariables.objclsGlobalVariables.sProjectConnString);
                        // Both flags are forced false first, so a line without a Sizing row, or
                        // with any value other than a case-insensitive "true", ends with them
                        // false.
                        SGlobal.clsGlobalVariables.SafetyValve.IsPEDCalculated = false;
                        SGlobal.clsGlobalVariables.SafetyValve.IsSRVCalculated = false;
                        // An empty result keeps both flags false; only the first row is examined
                        // when more than one matches.
                        if (dtValveStatus.Rows.Count > 0)
                        {
                            // The column is compared as text after ToLower. A boolean True becomes
                            // "True" and then "true" and sets the flag, while DBNull gives an
                            // empty string and leaves it false.
                            if (dtValveStatus.Rows[0]["IsPEDCalculated"].ToString().ToLower() == "true")
                            {
                                SGlobal.clsGlobalVariables.SafetyValve.IsPEDCalculated = true;
                            }
                            // The SRV flag follows the same text rule, independently of the PED
                            // flag.
                            if (dtValveStatus.Rows[0]["IsSRVCalculated"].ToString().ToLower() == "true")
                            {
                                SGlobal.clsGlobalVariables.SafetyValve.IsSRVCalculated = true;
                            }
                        }

                        // comboMaterial's visibility was set by the article test above, so this
                        // picks the same valve finder image that block chose.
                        if (comboMaterial.Visibility == System.Windows.Visibility.Visible)
                        {
                            btnValvefinder.Background = new ImageBrush()
                            {
                                ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_over_active_Valve_Finder.png", UriKind.Absolute)),
                                Stretch = Stretch.None,
                                TileMode = TileMode.None
                            };
                        }
                        else
                        {
                            btnValvefinder.Background = new ImageBrush()
                            {
                                ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Valve_Finder.png", UriKind.Absolute)),
                                Stretch = Stretch.None,
                                TileMode = TileMode.None
                            };
                        }
                        // The full set of line item buttons is enabled whenever the rebuilt list
                        // is non-empty, whatever happened at the save prompt. An empty list leaves
                        // their earlier state.
                        if (cboLineItemList.Items.Count > 0)
                        {
                            // allow delete
                            mnuItemDelete.IsEnabled = true;
                            mnuItemDelete.Background = new ImageBrush()
                            {
                                ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Delete.png", UriKind.Absolute)),
                                Stretch = Stretch.None,
                                TileMode = TileMode.None
                            };

                            // allow add revision

                            bIsLineItemAdded = false;
                            // Add is re-enabled together with lowering bIsLineItemAdded.
                            mnuItemADD.IsEnabled = true;
                            mnuItemADD.Background = new ImageBrush()
                            {
                                ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Add.png", UriKind.Absolute)),
                                Stretch = Stretch.None,
                                TileMode = TileMode.None
                            };

                            // allow copy
                            mnuItemCopy.IsEnabled = true;
                            mnuItemCopy.Background = new ImageBrush()
                            {
                                ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Copy.png", UriKind.Absolute)),
                                Stretch = Stretch.None,
                                TileMode = TileMode.None
                            };

                            // allow saveas
                            mnuSaveAs.IsEnabled = true;
                            mnuSaveAs.Background = new ImageBrush()
                            {
                                ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Save_As.png", UriKind.Absolute)),
                                Stretch = Stretch.None,
                                TileMode = TileMode.None
                            };

                            // allow export
                            mnuExportToCsv.IsEnabled = true;
                            mnuExportToCsv.Background = new ImageBrush()
                            {
                                ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Export_to_CSV.png", UriKind.Absolute)),
                                Stretch = Stretch.None,
                                TileMode = TileMode.None
                            };
                        }

                        // Called only after the list has been rebuilt and the new item reselected,
                        // so it sees the final list and selection.
                        EnableDisableNextPrev();
                        // Cleared once more after all the UI and flag updates above, so none of
                        // them leave a pending change behind.
                        SGlobal.clsGlobalVariables.objclsGlobalVariables.G_bIsDataChanged = false;
                    }
                }
                else
                {

                    // The with-revisions path keeps the same guard and flag handling. It differs
                    // in how the list is loaded, how G_iLineID and G_iRevisionID are found, and in
                    // maintaining bSavedAsRevision.
                    bIsNavigating = true;
                    // Same re-entry guard as in the plain path; the rebuild below raises
                    // bInInitializeComponent around its own clear and refill.
                    if (cboLineItemList.SelectedValue != null && !bInInitializeComponent && !bInLoadLineIdList)
                    {
                        SGlobal.clsGlobalVariables.objclsGlobalVariables.sSelectedLineItem = cboLineItemList.SelectedValue.ToString();
                        // check if any data is modifed
                        if (SGlobal.clsGlobalVariables.objclsGlobalVariables.G_bIsDataChanged)
                        {
                            // check if lineitem is saved to project database
                            if (clsObjectClass.objclsSaveData.IsLineItemExist("sizing"))
                            {
                                // bSavedAsRevision is set at the end of each switch in this path,
                                // from the comparison of the loaded revision with the line's
                                // maximum. When it is false, the dialog opens with the
                                // line-item-switch flag raised.
                                if (!SGlobal.clsGlobalVariables.objclsGlobalVariables.bSavedAsRevision)
                                {
                                    SGlobal.clsGlobalVariables.objclsGlobalVariables.bIscmbLineItemSavedChange = true;
                                    frmSaveRevision objfrmSaveRevision = new frmSaveRevision();
                                    objfrmSaveRevision.Owner = this;
                                    objfrmSaveRevision.ShowDialog();
                                    // Lowered as soon as the modal dialog closes, as in the plain
                                    // path.
                                    SGlobal.clsGlobalVariables.objclsGlobalVariables.bIscmbLineItemSavedChange = false;
                                }
                                else
                                {
                                    // When bSavedAsRevision is true, the dialog opens without the
                                    // switch flag, and only if a project name is set. With an
                                    // empty project name, no dialog is shown and the pending edits
                                    // are not saved before the switch.
                                    if (SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sProjectName != "" && clsObjectClass.objclsSaveData.IsLineItemExist("sizing"))
                                    {
                                        // Same owned modal dialog as above; the rebuild below
                                        // waits until it closes.
                                        frmSaveRevision objfrmSaveRevision = new frmSaveRevision();
                                        objfrmSaveRevision.Owner = this;
                                        objfrmSaveRevision.ShowDialog();
                                    }
                                }

                            }
                            else
                            {
                                // Same localized save prompt as in the plain path, shown when the
                                // line has no sizing data yet.
                                if (frmMessageBox.ShowMsg(string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, global::Bratemex.LanguageResources.Resource.resDoUWanttoSave, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol), "ValvePilot", frmMessageBox.MessageBoxButtons.YesNo, frmMessageBox.MessageBoxIcons.Question) == System.Windows.Forms.DialogResult.Yes)
                                {
                                    if (clsObjectClass.objclsSaveData == null)
                                    {
                                        clsObjectClass.clsSaveData_Instance();
                                    }
                                    // After saving, this path does not rebuild the list before the
                                    // lookup; it reselects the stored value and reads LineIndex
                                    // directly.
                                    clsObjectClass.objclsSaveData.SaveLineItem();

                                    cboLineItemList.SelectedValue = SGlobal.clsGlobalVariables.objclsGlobalVariables.sSelectedLineItem;

                                    // In this path the selected value is a line item description,
                                    // not a LineID. It is matched against LineItemDesc, with each
                                    // single quote doubled so it stays inside the SQL string
                                    // literal: O'Ring becomes O''Ring.
                                    string sQuery = "Select LineID,RevisionID From LineIndex Where LineItemDesc = '" + SGlobal.clsGlobalVariables.objclsGlobalVariables.sSelectedLineItem.Replace("'", "''") + "'";
                                    // Queried on the project connection, like every other lookup
                                    // in this handler.
                                    DataTable dt = clsObjectClass.objCommon.FillDataTable(sQuery, SGlobal.clsGlobalVariables.objclsGlobalVariables.sProjectConnString);
                                    // Only the first row is read, and a description with no
                                    // LineIndex row makes Rows[0] throw, ending in the catch
                                    // block. Columns 0 and 1 are LineID and RevisionID, in the
                                    // order of the SELECT.
                                    SGlobal.clsGlobalVariables.objclsGlobalVariables.G_iLineID = Convert.ToInt32(dt.Rows[0][0]);
                                    SGlobal.clsGlobalVariables.objclsGlobalVariables.G_iRevisionID = Convert.ToInt32(dt.Rows[0][1]);

                                    // As in the plain path, after a save the buttons are enabled
                                    // only once the line is present in LineIndex.
                                    if (clsObjectClass.objclsSaveData.IsLineItemExist("LineIndex"))
                                    {
                                        // Lowered alongside re-enabling Add, matching every other
                                        // menu block in this handler.
                                        bIsLineItemAdded = false;
                                        mnuItemADD.IsEnabled = true;
                                        mnuItemADD.Background = new ImageBrush()
                                        {
                                            ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Add.png", UriKind.Absolute)),
                                            Stretch = Stretch.None,
                                            TileMode = TileMode.None
                                        };

                                        // allow add,delete and All
                                        mnuItemDelete.IsEnabled = true;
                                        mnuItemDelete.Background = new ImageBrush()
                                        {
                                            ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Delete.png", UriKind.Absolute)),
                                            Stretch = Stretch.None,
                                            TileMode = TileMode.None
                                        };
                                        mnuItemCopy.IsEnabled = true;
                                        mnuItemCopy.Background = new ImageBrush()
                                        {
                                            ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Copy.png", UriKind.Absolute)),
                                            Stretch = Stretch.None,
                                            TileMode = TileMode.None
                                        };

                                        mnuSaveAs.IsEnabled = true;
                                        mnuSaveAs.Background = new ImageBrush()
                                        {
                                            ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Save_As.png", UriKind.Absolute)),
                                            Stretch = Stretch.None,
                                            TileMode = TileMode.None
                                        };

                                        mnuExportToCsv.IsEnabled = true;
                                        mnuExportToCsv.Background = new ImageBrush()
                                        {
                                            ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Export_to_CSV.png", UriKind.Absolute)),
                                            Stretch = Stretch.None,
                                            TileMode = TileMode.None
                                        };
                                    }
                                }
                                else
                                {
                                    // it will avoid valid safety valve meggase if selctd line has specific fluid type
                                    SGlobal.clsGlobalVariables.SafetyValve.IsPEDCalculated = false;
                                    // Resets both flags on the No answer, as the comment above
                                    // explains for the plain path.
                                    SGlobal.clsGlobalVariables.SafetyValve.IsSRVCalculated = false;
                                    // The No path also skips the save but still resolves both IDs
                                    // from LineIndex, so G_iLineID and G_iRevisionID match the
                                    // chosen description before the rebuild.
                                    cboLineItemList.SelectedValue = SGlobal.clsGlobalVariables.objclsGlobalVariables.sSelectedLineItem;

                                    string sQuery = "Select LineID,RevisionID From LineIndex Where LineItemDesc = '" + SGlobal.clsGlobalVariables.objclsGlobalVariables.sSelectedLineItem.Replace("'", "''") + "'";
                                    DataTable dt = clsObjectClass.objCommon.FillDataTable(sQuery, SGlobal.clsGlobalVariables.objclsGlobalVariables.sProjectConnString);
                                    SGlobal.clsGlobalVariables.objclsGlobalVariables.G_iLineID = Convert.ToInt32(dt.Rows[0][0]);
                                    SGlobal.clsGlobalVariables.objclsGlobalVariables.G_iRevisionID = Convert.ToInt32(dt.Rows[0][1]);

                                    // Here too, the No path enables the buttons whenever the list
                                    // is non-empty rather than on a LineIndex check.
                                    if (cboLineItemList.Items.Count > 0)
                                    {
                                        bIsLineItemAdded = false;
                                        mnuItemADD.IsEnabled = true;
                                        mnuItemADD.Background = new ImageBrush()
                                        {
                                            ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Add.png", UriKind.Absolute)),
                                            Stretch = Stretch.None,
                                            TileMode = TileMode.None
                                        };

                                        // allow add,delete and All
                                        mnuItemDelete.IsEnabled = true;
                                        mnuItemDelete.Background = new ImageBrush()
                                        {
                                            ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Delete.png", UriKind.Absolute)),
                                            Stretch = Stretch.None,
                                            TileMode = TileMode.None
                                        };
                                        mnuItemCopy.IsEnabled = true;
                                        mnuItemCopy.Background = new ImageBrush()
                                        {
                                            ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Copy.png", UriKind.Absolute)),
                                            Stretch = Stretch.None,
                                            TileMode = TileMode.None
                                        };

                                        mnuSaveAs.IsEnabled = true;
                                        mnuSaveAs.Background = new ImageBrush()
                                        {
                                            ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Save_As.png", UriKind.Absolute)),
                                            Stretch = Stretch.None,
                                            TileMode = TileMode.None
                                        };

                                        mnuExportToCsv.IsEnabled = true;
                                        mnuExportToCsv.Background = new ImageBrush()
                                        {
                                            ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Export_to_CSV.png", UriKind.Absolute)),
                                            Stretch = Stretch.None,
                                            TileMode = TileMode.None
                                        };
                                    }

                                }
                            }
                        }


                        // The common part of this path starts here and is reached after any save
                        // outcome or when there were no pending edits.
                        SetFlowTextBoxes();
                        bInInitializeComponent = true;
                        cboLineItemList.ItemsSource = null;
                        // Cleared after detaching ItemsSource, under the guard flag raised just
                        // above.
                        cboLineItemList.Items.Clear();
                        //load item with revision 
                        clsObjectClass.objclquaroDorSelection.LoadProjectLineItemWithRev(ref cboLineItemList);
                        // The rebuild goes through LoadProjectLineItemWithRev, and the stored
                        // description is then reselected by value.
                        cboLineItemList.SelectedValue = SGlobal.clsGlobalVariables.objclsGlobalVariables.sSelectedLineItem;
                        // Lowered only after the reselect, so its selection change is ignored.
                        bInInitializeComponent = false;


                        // The IDs are looked up again after the rebuild. In this path the revision
                        // comes from the LineIndex row for the description, so an older revision
                        // can be loaded, whereas the plain path always uses GetMaxRevId.
                        string sQuery1 = "Select LineID,RevisionID From LineIndex Where LineItemDesc = '" + SGlobal.clsGlobalVariables.objclsGlobalVariables.sSelectedLineItem.Replace("'", "''") + "'";
                        DataTable dt1 = clsObjectClass.objCommon.FillDataTable(sQuery1, SGlobal.clsGlobalVariables.objclsGlobalVariables.sProjectConnString);
                        // Throws into the catch block when the description has no LineIndex row,
                        // as in the lookups above.
                        SGlobal.clsGlobalVariables.objclsGlobalVariables.G_iLineID = Convert.ToInt32(dt1.Rows[0][0]);
                        SGlobal.clsGlobalVariables.objclsGlobalVariables.G_iRevisionID = Convert.ToInt32(dt1.Rows[0][1]);

                        // Reset before the loaders, with both IDs already set from LineIndex.
                        ClearValveFinderdata();
                        objclscommon.InitializePED();
                        if (!bIsAddNewItem && bIsDataLoaded)
                        {
                            clsObjectClass.objclquaroDorSelection.SetSizingData();
                        }

                        SGlobal.clsGlobalVariables.objclsGlobalVariables.bIsDataSaved = true;
                        // Only the current fluid state is set here; sPrevFluidType keeps its
                        // earlier value, unlike the plain path, which sets both.
                        sLiduidOrGasState = SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType;
                        // Same three-condition gate as in the plain path, now for the revision
                        // read from LineIndex.
                        if (!bIsAddNewItem && bIsDataLoaded && SGlobal.clsGlobalVariables.objclsGlobalVariables.bIquaroDorDataLoaded)
                        {
                            LoadSizingData();
                            clsObjectClass.objclquaroDorSelection.SetPEDData();
                        }
                        // Valve finder and safety valve data are loaded under the same flag and in
                        // the same order as in the plain path.
                        if (SGlobal.clsGlobalVariables.objclsGlobalVariables.bIquaroDorDataLoaded == true)
                        {
                            clsObjectClass.objclquaroDorSelection.SetValvefinderData();
                            clsObjectClass.objclquaroDorSelection.SetSafetyValveData();
                            // The article test again reads the ValveFinder singleton after
                            // SetValvefinderData has run.
                            if (SGlobal.clsGlobalVariables.ValveFinder.Instance().sArticle != string.Empty)
                            {
                                borderSelection.Visibility = System.Windows.Visibility.Visible;
                                BorderArticle.Visibility = System.Windows.Visibility.Visible;
                                lblArticle.Visibility = lblValveSelection.Visibility = System.Windows.Visibility.Visible;

                            }
                            else
                            {
                                lblArticle.Text = "  ";
                                lblValveSelection.Text = "  ";
                            }
                            LoadValveFinderData();
                        }
                        SGlobal.clsGlobalVariables.objclsGlobalVariables.G_bIsDataChanged = false;
                        // Label captions are filled from localized resources only when an article
                        // exists; otherwise they are blanked to two spaces.
                        if (SGlobal.clsGlobalVariables.ValveFinder.Instance().sArticle != string.Empty)
                        {
                            lblArticle.Text = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, global::Bratemex.LanguageResources.Resource.resArticleDescription, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                            lblValveSelection.Text = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, global::Bratemex.LanguageResources.Resource.resValveSelection, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                        }
                        else
                        {
                            lblArticle.Text = "  ";
                            lblValveSelection.Text = "  ";
                        }
                        // Compare Revision is enabled or disabled for the loaded line and
                        // revision, each state with its own image.
                        if (clsObjectClass.objclquaroDorSelection.IsCompareRevisionEnable())
                        {
                            mnuItemCompare.IsEnabled = true;
                            mnuItemCompare.Background = new ImageBrush()
                            {
                                ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Compare_Revision.png", UriKind.Absolute)),
                                Stretch = Stretch.None,
                                TileMode = TileMode.None
                            };
                        }
                        else
                        {
                            // Disabled with the dedicated disabled image when
                            // IsCompareRevisionEnable returns false.
                            mnuItemCompare.IsEnabled = false;
                            mnuItemCompare.Background = new ImageBrush()
                            {
                                ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_disable_Compare_Revision.png", UriKind.Absolute)),
                                Stretch = Stretch.None,
                                TileMode = TileMode.None
                            };
                        }

                        // The valve finder controls are shown or hidden together by the article
                        // test, as in the plain path.
                        if (SGlobal.clsGlobalVariables.ValveFinder.Instance().sArticle != string.Empty)
                        {
                            lblArticle.Visibility = System.Windows.Visibility.Visible;
                            lblValveSelection.Visibility = System.Windows.Visibility.Visible;
                            txtblkApplication.Visibility = System.Windows.Visibility.Visible;
                            txtMaterial.Visibility = System.Windows.Visibility.Visible;
                            comboMaterial.Visibility = System.Windows.Visibility.Visible;
                            txtConnection.Visibility = System.Windows.Visibility.Visible;
                            comboConn.Visibility = System.Windows.Visibility.Visible;
                            txtElastomers.Visibility = System.Windows.Visibility.Visible;
                            comboElasto.Visibility = System.Windows.Visibility.Visible;
                            txtblkType.Visibility = System.Windows.Visibility.Visible;
                            brdType.Visibility = System.Windows.Visibility.Visible;
                            txtblkType.Visibility = System.Windows.Visibility.Visible;
                            brdApplication.Visibility = System.Windows.Visibility.Visible;
                            txtArtDescription.Visibility = System.Windows.Visibility.Visible;
                            TreeViewApplicationType.Visibility = System.Windows.Visibility.Visible;
                            txtTypeDescription.Visibility = System.Windows.Visibility.Visible;
                            btnValvefinder.Background = new ImageBrush()
                            {
                                ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_over_active_Valve_Finder.png", UriKind.Absolute)),
                                Stretch = Stretch.None,
                                TileMode = TileMode.None
                            };
                        }
                        else
                        {
                            // Hidden keeps the controls' layout space, so the window layout does
                            // not move.
                            lblArticle.Visibility = System.Windows.Visibility.Hidden;
                            lblValveSelection.Visibility = System.Windows.Visibility.Hidden;
                            txtblkApplication.Visibility = System.Windows.Visibility.Hidden;
                            txtMaterial.Visibility = System.Windows.Visibility.Hidden;
                            comboMaterial.Visibility = System.Windows.Visibility.Hidden;
                            txtConnection.Visibility = System.Windows.Visibility.Hidden;
                            comboConn.Visibility = System.Windows.Visibility.Hidden;
                            txtElastomers.Visibility = System.Windows.Visibility.Hidden;
                            comboElasto.Visibility = System.Windows.Visibility.Hidden;
                            txtblkType.Visibility = System.Windows.Visibility.Hidden;
                            brdType.Visibility = System.Windows.Visibility.Hidden;
                            txtblkType.Visibility = System.Windows.Visibility.Hidden;
                            brdApplication.Visibility = System.Windows.Visibility.Hidden;
                            txtArtDescription.Visibility = System.Windows.Visibility.Hidden;
                            TreeViewApplicationType.Visibility = System.Windows.Visibility.Hidden;
                            txtTypeDescription.Visibility = System.Windows.Visibility.Hidden;
                            btnValvefinder.Background = new ImageBrush()
                            {
                                ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Valve_Finder.png", UriKind.Absolute)),
                                Stretch = Stretch.None,
                                TileMode = TileMode.None
                            };
                        }

                        // Reads the PED and SRV flags for the revision taken from LineIndex, which
                        // may be older than the line's newest.
                        string sQry = "SELECT IsPEDCalculated,IsSRVCalculated FROM Sizing WHERE LineID=" + SGlobal.clsGlobalVariables.objclsGlobalVariables.G_iLineID + " AND RevisionID=" + SGlobal.clsGlobalVariables.objclsGlobalVariables.G_iRevisionID;
                        DataTable dtValveStatus = clsObjectClass.objCommon.FillDataTable(sQry, SGlobal.clsGlobalVariables.objclsGlobalVariables.sProjectConnString);
                        SGlobal.clsGlobalVariables.SafetyValve.IsPEDCalculated = false;
                        SGlobal.clsGlobalVariables.SafetyValve.IsSRVCalculated = false;
                        // No matching Sizing row leaves both flags false after the reset just
                        // above.
                        if (dtValveStatus.Rows.Count > 0)
                        {
                            // Same text comparison: "True" or "true" sets the flag, while DBNull
                            // and any other value leave it false.
                            if (dtValveStatus.Rows[0]["IsPEDCalculated"].ToString().ToLower() == "true")
                            {
                                SGlobal.clsGlobalVariables.SafetyValve.IsPEDCalculated = true;
                            }
                            if (dtValveStatus.Rows[0]["IsSRVCalculated"].ToString().ToLower() == "true")
                            {
                                SGlobal.clsGlobalVariables.SafetyValve.IsSRVCalculated = true;
                            }
                        }

                        // Uses the same image choice as the visibility block above, because
                        // comboMaterial was just shown or hidden by the article test.
                        if (comboMaterial.Visibility == System.Windows.Visibility.Visible)
                        {
                            btnValvefinder.Background = new ImageBrush()
                            {
                                ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_over_active_Valve_Finder.png", UriKind.Absolute)),
                                Stretch = Stretch.None,
                                TileMode = TileMode.None
                            };
                        }
                        else
                        {
                            btnValvefinder.Background = new ImageBrush()
                            {
                                ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Valve_Finder.png", UriKind.Absolute)),
                                Stretch = Stretch.None,
                                TileMode = TileMode.None
                            };
                        }
                        // Every line item button is enabled whenever the rebuilt list has entries;
                        // an empty list keeps their earlier state.
                        if (cboLineItemList.Items.Count > 0)
                        {
                            // allow delete
                            mnuItemDelete.IsEnabled = true;
                            mnuItemDelete.Background = new ImageBrush()
                            {
                                ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Delete.png", UriKind.Absolute)),
                                Stretch = Stretch.None,
                                TileMode = TileMode.None
                            };

                            // allow add revision

                            bIsLineItemAdded = false;
                            // Add is re-enabled while bIsLineItemAdded is lowered.
                            mnuItemADD.IsEnabled = true;
                            mnuItemADD.Background = new ImageBrush()
                            {
                                ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Add.png", UriKind.Absolute)),
                                Stretch = Stretch.None,
                                TileMode = TileMode.None
                            };

                            // allow copy
                            mnuItemCopy.IsEnabled = true;
                            mnuItemCopy.Background = new ImageBrush()
                            {
                                ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Copy.png", UriKind.Absolute)),
                                Stretch = Stretch.None,
                                TileMode = TileMode.None
                            };

                            // allow saveas
                            mnuSaveAs.IsEnabled = true;
                            mnuSaveAs.Background = new ImageBrush()
                            {
                                ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Save_As.png", UriKind.Absolute)),
                                Stretch = Stretch.None,
                                TileMode = TileMode.None
                            };

                            // allow export
                            mnuExportToCsv.IsEnabled = true;
                            mnuExportToCsv.Background = new ImageBrush()
                            {
                                ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Export_to_CSV.png", UriKind.Absolute)),
                                Stretch = Stretch.None,
                                TileMode = TileMode.None
                            };
                        }

                        // Runs after the final list and selection are in place, as in the plain
                        // path.
                        EnableDisableNextPrev();
                        // Cleared here so the next switch sees no pending change from the loads
                        // above.
                        SGlobal.clsGlobalVariables.objclsGlobalVariables.G_bIsDataChanged = false;

                        // Only this path compares the loaded revision with the line's maximum. The
                        // next switch in this path reads the result to decide how the revision
                        // dialog is opened.
                        int iMaxRevLineId = clsObjectClass.objCommon.GetMaxRevId(SGlobal.clsGlobalVariables.objclsGlobalVariables.G_iLineID);
                        // For a line whose maximum revision is 3, loading revision 2 gives 2 < 3
                        // and sets the flag true; loading revision 3 sets it false.
                        if (SGlobal.clsGlobalVariables.objclsGlobalVariables.G_iRevisionID < iMaxRevLineId)
                        {
                            // An older revision than the maximum is now on screen.
                            SGlobal.clsGlobalVariables.objclsGlobalVariables.bSavedAsRevision = true;
                        }
                        else
                        {
                            // The loaded revision equals or exceeds the maximum GetMaxRevId
                            // reports.
                            SGlobal.clsGlobalVariables.objclsGlobalVariables.bSavedAsRevision = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The full exception text, with type and stack trace, is shown in an error message
                // box titled with this handler's name. The exception is not rethrown, and the
                // state stays as the failed step left it.
                frmMessageBox.ShowMsg(ex.ToString(), "cboLineItemList_SelectionChanged Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }

        }
    }
}
