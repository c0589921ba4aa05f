/*
 * Handles a checkbox event on the sizing window by refilling the line-item combo box from the
 * project and then reloading the selected line item's sizing, PED and valve-finder data into the
 * form. Unsaved edits are dealt with first. When G_bIsDataChanged is set, the method either opens
 * frmSaveRevision (if a sizing record exists) or asks the user whether to save, and each answer
 * leads to its own reload path. Every path shares state through the global line and revision IDs,
 * the window's flag fields and the clsObjectClass helpers, and it either reads the IDs back from
 * the LineIndex table or restores the values captured on entry. At the end the method recomputes
 * bSavedAsRevision against the newest revision and refreshes the next and previous controls, with
 * a wait cursor shown the whole time.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Data;
using System.Windows.Media;
using QuaroDor; 
using System.Data.OleDb;
using Bratemex.LanguageResources;
using SGlobal;
using System.Windows.Forms;
using Microsoft.CSharp;

namespace Bratemex
{
    public partial class frmSizingSelection : System.Windows.Window
    {
    #region Private Functions Region

        #region "Events"
        /// <summary>
        /// Runs the whole refill synchronously on the UI thread. Any exception from any step,
        /// including a database lookup that returns no rows, is caught at the bottom and shown in a
        /// message box instead of reaching WPF.
        /// </summary>
        private void chkShowAllRev_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                string sOldLIDesc = SGlobal.clsGlobalVariables.objclsGlobalVariables.G_iLineID + "[Rev " + clsObjectClass.objCommon.GetMaxRevId(SGlobal.clsGlobalVariables.objclsGlobalVariables.G_iLineID) + "]";
                // Keeps the IDs as they stand on entry, so the path with no edits and no pending
                // item can put them back after the combo box is refilled.
                int iOldLineID = SGlobal.clsGlobalVariables.objclsGlobalVariables.G_iLineID;
                // This holds the revision actually open on entry, which can be lower than the
                // revision number written into sOldLIDesc above.
                int iOldRevID = SGlobal.clsGlobalVariables.objclsGlobalVariables.G_iRevisionID;
                // Shows the wait cursor while the work runs. The finally block sets the arrow back
                // whether the work completes or throws.
                Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                // Unsaved edits decide the route. With changes, the user gets a chance to save
                // before the list is refilled. Without changes, the list is refilled and either
                // the first entry or the original selection is reopened.
                if (SGlobal.clsGlobalVariables.objclsGlobalVariables.G_bIsDataChanged)
                {
                    // If a sizing record already exists for the line item, saving goes through the
                    // revision dialog instead of the yes/no prompt in the else branch.
                    if (clsObjectClass.objclsSaveData.IsLineItemExist("sizing"))
                    {
                        // This flag is raised for this branch and lowered at its end, so it is set
                        // while the revision dialog runs and while the form reloads after it.
                        SGlobal.clsGlobalVariables.objclsGlobalVariables.bIscmbLineItemSavedChange = true;
                        // A new dialog instance is created on each pass. Setting Owner to this
                        // window keeps the dialog above it and tied to it while it is open.
                        frmSaveRevision objfrmSaveRevision = new frmSaveRevision();
                        objfrmSaveRevision.Owner = this;
                        // ShowDialog blocks until the revision dialog closes, so every line after
                        // it reads the global IDs as the dialog left them.
                        objfrmSaveRevision.ShowDialog();

                        // Raised before the combo box is cleared and lowered only after the global
                        // IDs are set. The clearing, refilling and reselection therefore all
                        // happen while this flag is true.
                        bInInitializeComponent = true;
                        // Clear the combo box data of previous LineItem.
                        cboLineItemList.ItemsSource = null;
                        // ItemsSource is set to null first because WPF throws on Items.Clear while
                        // an ItemsSource is in use.
                        cboLineItemList.Items.Clear();
                        // The line ID is read back after the dialog and paired with that line's
                        // newest revision. The form reopens on the latest revision, including one
                        // the dialog may have just written.
                        iOldLineID = SGlobal.clsGlobalVariables.objclsGlobalVariables.G_iLineID;
                        iOldRevID = clsObjectClass.objCommon.GetMaxRevId(SGlobal.clsGlobalVariables.objclsGlobalVariables.G_iLineID);
                        // The combo box is passed by ref so the helper can fill it with the
                        // project's line items in the "ID[Rev N]" form.
                        clsObjectClass.objclquaroDorSelection.LoadProjectLineItemWithRev(ref cboLineItemList);
                        // Reselects with the same text format as sOldLIDesc. If no entry has that
                        // value, nothing is selected, but the next two lines still set the global
                        // IDs.
                        cboLineItemList.SelectedValue = iOldLineID + "[Rev " + clsObjectClass.objCommon.GetMaxRevId(iOldLineID) + "]";
                        // The globals are written after the combo box is filled and reselected, so
                        // they end up with the values computed above whatever the refill left in
                        // them.
                        SGlobal.clsGlobalVariables.objclsGlobalVariables.G_iLineID = iOldLineID;
                        SGlobal.clsGlobalVariables.objclsGlobalVariables.G_iRevisionID = iOldRevID;

                        bInInitializeComponent = false;
                        // Valve-finder state is cleared and PED data reset before any data loads.
                        // Nothing from the previously shown item remains when the loads below are
                        // skipped.
                        ClearValveFinderdata();
                        objclscommon.InitializePED();

                        // To load the data for the other line items.
                        if (!bIsAddNewItem)
                        {
                            // Sizing data is copied only when no new item is being added and data
                            // has already been loaded. Both flags must hold.
                            if (bIsDataLoaded)
                            {
                                clsObjectClass.objclquaroDorSelection.SetSizingData();
                            }
                        }

                        // Both fields get the same fluid type. It is read after SetSizingData, so
                        // any value that call stores is the one picked up here.
                        sPrevFluidType = sLiduidOrGasState = SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType;
                        if (!bIsAddNewItem)
                        {
                            if (bIsDataLoaded)
                            {
                                // LoadSizingData and then SetPEDData run only when all three
                                // conditions hold: not adding an item, data loaded, and the global
                                // data-loaded flag set. If any fails, the form keeps the values
                                // cleared above.
                                if (SGlobal.clsGlobalVariables.objclsGlobalVariables.bIquaroDorDataLoaded)
                                {
                                    LoadSizingData();
                                    clsObjectClass.objclquaroDorSelection.SetPEDData();
                                }
                            }
                        }
                        // Valve-finder data is pushed and loaded whenever the global data-loaded
                        // flag is set, whether or not an item is being added.
                        if (SGlobal.clsGlobalVariables.objclsGlobalVariables.bIquaroDorDataLoaded)
                        {
                            clsObjectClass.objclquaroDorSelection.SetValvefinderData();
                            // A non-empty article shows the selection and article borders and both
                            // labels. An empty one blanks the label text to two spaces and leaves
                            // visibility as it is; the article block further down settles
                            // visibility.
                            if ((SGlobal.clsGlobalVariables.ValveFinder.Instance().sArticle != string.Empty))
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
                            // Runs after SetValvefinderData, so it loads whatever that call put in
                            // place for the selected item.
                            LoadValveFinderData();
                        }

                        // Clearing the changed flag after all loads means the reload itself does
                        // not count as a user edit. The flag is cleared again near the end of the
                        // method on every path.
                        SGlobal.clsGlobalVariables.objclsGlobalVariables.G_bIsDataChanged = false;

                        // Reads comboConn's visibility as it stands before the article block below
                        // changes it, so the label text follows the state left by
                        // LoadValveFinderData or by the earlier display. The texts come from the
                        // language resources, formatted with the preferred culture.
                        if (comboConn.Visibility == Visibility.Visible)
                        {
                            lblArticle.Text = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Resource.resArticleDescription, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                            lblValveSelection.Text = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Resource.resValveSelection, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                        }
                        else
                        {
                            lblArticle.Text = "  ";
                            lblValveSelection.Text = "  ";
                        }


                        // The compare menu item is enabled and shows its normal image only when
                        // IsCompareRevisionEnable returns true. Otherwise it is disabled and shows
                        // the disabled image.
                        if (clsObjectClass.objclquaroDorSelection.IsCompareRevisionEnable())
                        {
                            mnuItemCompare.IsEnabled = true;
                            // Each image URI is built as baseDir plus a file under /Images and
                            // marked absolute. baseDir must therefore form an absolute URI, or the
                            // Uri constructor throws and the catch reports it.
                            mnuItemCompare.Background = new ImageBrush()
                            {
                                ImageSource = new BitmapImage(new Uri((baseDir + "/Images/" + "button_normal_Compare_Revision" + ".png"), UriKind.Absolute)),
                                Stretch = Stretch.None,
                                TileMode = TileMode.None
                            };
                        }
                        else
                        {
                            mnuItemCompare.IsEnabled = false;
                            mnuItemCompare.Background = new ImageBrush()
                            {
                                ImageSource = new BitmapImage(new Uri((baseDir + "/Images/" + "button_disable_Compare_Revision" + ".png"), UriKind.Absolute)),
                                Stretch = Stretch.None,
                                TileMode = TileMode.None
                            };
                        }

                        // The article string drives the whole valve-finder panel. The labels and
                        // the material, connection, elastomer, type and application controls all
                        // become Visible or all become Hidden together, and the valve-finder
                        // button image changes with them. Hidden keeps their layout space, unlike
                        // Collapsed.
                        if (SGlobal.clsGlobalVariables.ValveFinder.Instance().sArticle != string.Empty)
                        {
                            lblArticle.Visibility = lblValveSelection.Visibility = Visibility.Visible;
                            txtblkApplication.Visibility = txtMaterial.Visibility = comboMaterial.Visibility = Visibility.Visible;
                            txtConnection.Visibility = comboConn.Visibility = Visibility.Visible;
                            txtElastomers.Visibility = comboElasto.Visibility = Visibility.Visible;
                            txtblkType.Visibility = brdType.Visibility = Visibility.Visible;
                            txtblkType.Visibility = brdApplication.Visibility = txtArtDescription.Visibility = Visibility.Visible;
                            TreeViewApplicationType.Visibility = txtTypeDescription.Visibility = Visibility.Visible;
                            btnValvefinder.Background = new ImageBrush()
                            {
                                ImageSource = new BitmapImage(new Uri((baseDir + "/Images/" + "button_over_active_Valve_Finder" + ".png"), UriKind.Absolute)),
                                Stretch = Stretch.None,
                                TileMode = TileMode.None
                            };
                        }
                        else
                        {
                            // With no article, the same set of controls is hidden and the button
                            // goes back to its normal image.
                            lblArticle.Visibility = lblValveSelection.Visibility = Visibility.Hidden;
                            txtblkApplication.Visibility = txtMaterial.Visibility = comboMaterial.Visibility = Visibility.Hidden;
                            txtConnection.Visibility = comboConn.Visibility = Visibility.Hidden;
                            txtElastomers.Visibility = comboElasto.Visibility = Visibility.Hidden;
                            txtblkType.Visibility = brdType.Visibility = Visibility.Hidden;
                            txtblkType.Visibility = brdApplication.Visibility = txtArtDescription.Visibility = Visibility.Hidden;
                            TreeViewApplicationType.Visibility = txtTypeDescription.Visibility = Visibility.Hidden;
                            btnValvefinder.Background = new ImageBrush()
                            {
                                ImageSource = new BitmapImage(new Uri((baseDir + "/Images/" + "button_normal_Valve_Finder" + ".png"), UriKind.Absolute)),
                                Stretch = Stretch.None,
                                TileMode = TileMode.None
                            };
                        }
                        // Reads the PED and SRV calculated flags for the selected line and
                        // revision. The numeric IDs are concatenated straight into the SQL text.
                        string sqlcmd = "SELECT IsPEDCalculated,IsSRVCalculated FROM Sizing WHERE LineID=" + SGlobal.clsGlobalVariables.objclsGlobalVariables.G_iLineID + " AND RevisionID=" + SGlobal.clsGlobalVariables.objclsGlobalVariables.G_iRevisionID;
                        DataTable dtPEDValues = clsObjectClass.objCommon.FillDataTable(sqlcmd, SGlobal.clsGlobalVariables.objclsGlobalVariables.sProjectConnString);

                        // Both flags are reset before the rows are checked. An empty result leaves
                        // them false instead of keeping the previous item's values.
                        SGlobal.clsGlobalVariables.SafetyValve.IsPEDCalculated = false;
                        SGlobal.clsGlobalVariables.SafetyValve.IsSRVCalculated = false;
                        if (dtPEDValues.Rows.Count > 0)
                        {
                            // A boolean column converts to "True", which lowercases to "true". A
                            // DBNull becomes an empty string and leaves the flag false.
                            if (dtPEDValues.Rows[0]["IsPEDCalculated"].ToString().ToLower() == "true")
                            {
                                SGlobal.clsGlobalVariables.SafetyValve.IsPEDCalculated = true;
                            }
                            if (dtPEDValues.Rows[0]["IsSRVCalculated"].ToString().ToLower() == "true")
                            {
                                SGlobal.clsGlobalVariables.SafetyValve.IsSRVCalculated = true;
                            }
                        }

                        // comboMaterial's visibility was set in the article block just above, so
                        // this image choice follows the same article test.
                        if (comboMaterial.Visibility == Visibility.Visible)
                        {
                            btnValvefinder.Background = new ImageBrush()
                            {
                                ImageSource = new BitmapImage(new Uri((baseDir + "/Images/" + "button_over_active_Valve_Finder" + ".png"), UriKind.Absolute)),
                                Stretch = Stretch.None,
                                TileMode = TileMode.None
                            };
                        }
                        else
                        {
                            btnValvefinder.Background = new ImageBrush()
                            {
                                ImageSource = new BitmapImage(new Uri((baseDir + "/Images/" + "button_normal_Valve_Finder" + ".png"), UriKind.Absolute)),
                                Stretch = Stretch.None,
                                TileMode = TileMode.None
                            };
                        }

                        // The menu commands are enabled only when the list has at least one entry.
                        // With an empty list they keep whatever state they already had.
                        if (cboLineItemList.Items.Count > 0)
                        {
                            mnuItemDelete.IsEnabled = true;
                            mnuItemDelete.Background = new ImageBrush()
                            {
                                ImageSource = new BitmapImage(new Uri((baseDir + "/Images/" + "button_normal_Delete" + ".png"), UriKind.Absolute)),
                                Stretch = Stretch.None,
                                TileMode = TileMode.None
                            };

                            // The pending-add state is cleared only inside this check, so it ends
                            // only when the refilled list is not empty.
                            bIsLineItemAdded = false;
                            mnuItemADD.IsEnabled = true;
                            mnuItemADD.Background = new ImageBrush()
                            {
                                ImageSource = new BitmapImage(new Uri((baseDir + "/Images/" + "button_normal_Add" + ".png"), UriKind.Absolute)),
                                Stretch = Stretch.None,
                                TileMode = TileMode.None
                            };
                            mnuItemCopy.IsEnabled = true;
                            mnuItemCopy.Background = new ImageBrush()
                            {
                                ImageSource = new BitmapImage(new Uri((baseDir + "/Images/" + "button_normal_Copy" + ".png"), UriKind.Absolute)),
                                Stretch = Stretch.None,
                                TileMode = TileMode.None
                            };
                            mnuSaveAs.IsEnabled = true;
                            mnuSaveAs.Background = new ImageBrush()
                            {
                                ImageSource = new BitmapImage(new Uri((baseDir + "/Images/" + "button_normal_Save_As" + ".png"), UriKind.Absolute)),
                                Stretch = Stretch.None,
                                TileMode = TileMode.None
                            };
                            mnuExportToCsv.IsEnabled = true;
                            mnuExportToCsv.Background = new ImageBrush()
                            {
                                ImageSource = new BitmapImage(new Uri((baseDir + "/Images/" + "button_normal_Export_to_CSV" + ".png"), UriKind.Absolute)),
                                Stretch = Stretch.None,
                                TileMode = TileMode.None
                            };
                        }
                        // Lowered here to match the raise before the dialog. An exception before
                        // this point leaves it set.
                        SGlobal.clsGlobalVariables.objclsGlobalVariables.bIscmbLineItemSavedChange = false;
                    }
                    else
                    {
                        // Without a sizing record, the user is asked whether to save. Yes saves,
                        // refills and refreshes the menus. Any other answer discards the edits and
                        // reloads the first entry in the list.
                        if (frmMessageBox.ShowMsg(string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Resource.resDoUWanttoSave, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol), "ValvePilot", frmMessageBox.MessageBoxButtons.YesNo, frmMessageBox.MessageBoxIcons.Question) == System.Windows.Forms.DialogResult.Yes)
                        {
                            //To save the current line item.
                            if (clsObjectClass.objclsSaveData == null)
                            {
                                // Creates the shared save object if it is not set yet, so
                                // SaveLineItem has an instance to run on.
                                clsObjectClass.clsSaveData_Instance();
                            }
                            // The save runs before the combo box is cleared, so the list loaded
                            // next includes the saved item.
                            clsObjectClass.objclsSaveData.SaveLineItem();
                            bInInitializeComponent = true;
                            cboLineItemList.ItemsSource = null;
                            cboLineItemList.Items.Clear();
                            clsObjectClass.objclquaroDorSelection.LoadProjectLineItemWithRev(ref cboLineItemList);
                            // Reselects the description captured on entry. The IDs are then looked
                            // up in LineIndex by the selected text instead of being taken from
                            // memory.
                            cboLineItemList.SelectedValue = sOldLIDesc;
                            // Single quotes in the description are doubled to keep the SQL string
                            // literal intact, so a value such as A'B is sent as 'A''B'.
                            // Convert.ToString turns a null selection into an empty string, so the
                            // query still runs.
                            string strQuery = "Select LineID,RevisionID From LineIndex Where LineItemDesc = '" + Convert.ToString(cboLineItemList.SelectedValue).Replace("'", "''") + "'";
                            DataTable dtSel = clsObjectClass.objCommon.FillDataTable(strQuery, SGlobal.clsGlobalVariables.objclsGlobalVariables.sProjectConnString);
                            // Column 0 is LineID and column 1 is RevisionID, in the SELECT's
                            // order. If no row matches, Rows[0] throws before either global is
                            // written, and the catch shows the error.
                            SGlobal.clsGlobalVariables.objclsGlobalVariables.G_iLineID = Convert.ToInt32(dtSel.Rows[0][0]);
                            SGlobal.clsGlobalVariables.objclsGlobalVariables.G_iRevisionID = Convert.ToInt32(dtSel.Rows[0][1]);
                            // Lowered only after both global IDs are written, as in the other
                            // refill paths.
                            bInInitializeComponent = false;


                            // To Load Data of the previous LineItems.
                            if (clsObjectClass.objclsSaveData.IsLineItemExist("LineIndex"))
                            {
                                // Adding a new item is allowed again, and the Add, Delete, Copy,
                                // Save As and Export commands get their normal images.
                                bIsLineItemAdded = false;
                                mnuItemADD.IsEnabled = true;
                                mnuItemADD.Background = new ImageBrush()
                                {
                                    ImageSource = new BitmapImage(new Uri((baseDir + "/Images/" + "button_normal_Add" + ".png"), UriKind.Absolute)),
                                    Stretch = Stretch.None,
                                    TileMode = TileMode.None
                                };

                                mnuItemDelete.IsEnabled = true;
                                mnuItemDelete.Background = new ImageBrush()
                                {
                                    ImageSource = new BitmapImage(new Uri((baseDir + "/Images/" + "button_normal_Delete" + ".png"), UriKind.Absolute)),
                                    Stretch = Stretch.None,
                                    TileMode = TileMode.None
                                };
                                mnuItemCopy.IsEnabled = true;
                                mnuItemCopy.Background = new ImageBrush()
                                {
                                    ImageSource = new BitmapImage(new Uri((baseDir + "/Images/" + "button_normal_Copy" + ".png"), UriKind.Absolute)),
                                    Stretch = Stretch.None,
                                    TileMode = TileMode.None
                                };
                                mnuSaveAs.IsEnabled = true;
                                mnuSaveAs.Background = new ImageBrush()
                                {
                                    ImageSource = new BitmapImage(new Uri((baseDir + "/Images/" + "button_normal_Save_As" + ".png"), UriKind.Absolute)),
                                    Stretch = Stretch.None,
                                    TileMode = TileMode.None
                                };
                                mnuExportToCsv.IsEnabled = true;
                                mnuExportToCsv.Background = new ImageBrush()
                                {
                                    ImageSource = new BitmapImage(new Uri((baseDir + "/Images/" + "button_normal_Export_to_CSV" + ".png"), UriKind.Absolute)),
                                    Stretch = Stretch.None,
                                    TileMode = TileMode.None
                                };
                            }
                        }
                        else
                        {

                            // Discarding edits resets the PED and SRV calculated flags straight
                            // away. They are read again from the Sizing table further down for the
                            // entry that gets opened.
                            SGlobal.clsGlobalVariables.SafetyValve.IsPEDCalculated = false;
                            SGlobal.clsGlobalVariables.SafetyValve.IsSRVCalculated = false;


                            //Load the previous line items data even though user doesn't like to save the line item.
                            bInInitializeComponent = true;
                            // As in the other refill paths, the binding is dropped before the
                            // items are cleared.
                            cboLineItemList.ItemsSource = null;
                            cboLineItemList.Items.Clear();
                            clsObjectClass.objclquaroDorSelection.LoadProjectLineItemWithRev(ref cboLineItemList);
                            // After discarding, the first entry of the refilled list is selected
                            // instead of the item that was being edited. Its IDs then come from
                            // LineIndex by description.
                            cboLineItemList.SelectedIndex = 0;
                            string strQuery = "Select LineID,RevisionID From LineIndex Where LineItemDesc = '" + Convert.ToString(cboLineItemList.SelectedValue).Replace("'", "''") + "'";
                            // The lookup runs against the project connection string, the same
                            // database the list was just filled from.
                            DataTable dtSel = clsObjectClass.objCommon.FillDataTable(strQuery, SGlobal.clsGlobalVariables.objclsGlobalVariables.sProjectConnString);
                            SGlobal.clsGlobalVariables.objclsGlobalVariables.G_iLineID = Convert.ToInt32(dtSel.Rows[0][0]);
                            SGlobal.clsGlobalVariables.objclsGlobalVariables.G_iRevisionID = Convert.ToInt32(dtSel.Rows[0][1]);

                            bInInitializeComponent = false;

                            // To Load Data of the previous LineItems.
                            if (cboLineItemList.Items.Count > 0)
                            {
                                // With at least one entry, the pending-add state ends and the five
                                // menu commands are enabled with their normal images. Later in
                                // this branch, the same check runs again with the same effect.
                                bIsLineItemAdded = false;
                                mnuItemADD.IsEnabled = true;
                                mnuItemADD.Background = new ImageBrush()
                                {
                                    ImageSource = new BitmapImage(new Uri((baseDir + "/Images/" + "button_normal_Add" + ".png"), UriKind.Absolute)),
                                    Stretch = Stretch.None,
                                    TileMode = TileMode.None
                                };

                                mnuItemDelete.IsEnabled = true;
                                mnuItemDelete.Background = new ImageBrush()
                                {
                                    ImageSource = new BitmapImage(new Uri((baseDir + "/Images/" + "button_normal_Delete" + ".png"), UriKind.Absolute)),
                                    Stretch = Stretch.None,
                                    TileMode = TileMode.None
                                };
                                mnuItemCopy.IsEnabled = true;
                                mnuItemCopy.Background = new ImageBrush()
                                {
                                    ImageSource = new BitmapImage(new Uri((baseDir + "/Images/" + "button_normal_Copy" + ".png"), UriKind.Absolute)),
                                    Stretch = Stretch.None,
                                    TileMode = TileMode.None
                                };
                                mnuSaveAs.IsEnabled = true;
                                mnuSaveAs.Background = new ImageBrush()
                                {
                                    ImageSource = new BitmapImage(new Uri((baseDir + "/Images/" + "button_normal_Save_As" + ".png"), UriKind.Absolute)),
                                    Stretch = Stretch.None,
                                    TileMode = TileMode.None
                                };
                                mnuExportToCsv.IsEnabled = true;
                                mnuExportToCsv.Background = new ImageBrush()
                                {
                                    ImageSource = new BitmapImage(new Uri((baseDir + "/Images/" + "button_normal_Export_to_CSV" + ".png"), UriKind.Absolute)),
                                    Stretch = Stretch.None,
                                    TileMode = TileMode.None
                                };
                            }

                            // From here this path follows the same reload order as the
                            // revision-dialog branch: clear valve-finder and PED state, load
                            // sizing and PED data under the same three flags, then refresh the
                            // labels, compare menu, panel and flags.
                            ClearValveFinderdata();
                            objclscommon.InitializePED();

                            // To load the data for the other line items
                            if (!bIsAddNewItem)
                            {
                                if (bIsDataLoaded)
                                {
                                    // Copies sizing data for the first entry, which was just
                                    // chosen, under the same two-flag condition as in the
                                    // revision-dialog branch.
                                    clsObjectClass.objclquaroDorSelection.SetSizingData();
                                }
                            }

                            // The fluid type is read after the sizing copy, so both fields reflect
                            // any value that copy stored.
                            sPrevFluidType = sLiduidOrGasState = SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType;
                            if (!bIsAddNewItem)
                            {
                                if (bIsDataLoaded)
                                {
                                    if (SGlobal.clsGlobalVariables.objclsGlobalVariables.bIquaroDorDataLoaded)
                                    {
                                        LoadSizingData();
                                        clsObjectClass.objclquaroDorSelection.SetPEDData();
                                    }
                                }
                            }
                            // The valve-finder push and load depend only on the global data-loaded
                            // flag.
                            if (SGlobal.clsGlobalVariables.objclsGlobalVariables.bIquaroDorDataLoaded)
                            {
                                clsObjectClass.objclquaroDorSelection.SetValvefinderData();
                                if ((SGlobal.clsGlobalVariables.ValveFinder.Instance().sArticle != string.Empty))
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

                            // Cleared before the labels are updated, so the label and menu changes
                            // that follow do not depend on it.
                            SGlobal.clsGlobalVariables.objclsGlobalVariables.G_bIsDataChanged = false;

                            // Uses comboConn's visibility from before the article block below. The
                            // label texts are formatted with the preferred culture.
                            if (comboConn.Visibility == Visibility.Visible)
                            {
                                lblArticle.Text = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Resource.resArticleDescription, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                                lblValveSelection.Text = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Resource.resValveSelection, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                            }
                            else
                            {
                                lblArticle.Text = "  ";
                                lblValveSelection.Text = "  ";
                            }

                            // The compare command follows IsCompareRevisionEnable for the newly
                            // selected entry.
                            if (clsObjectClass.objclquaroDorSelection.IsCompareRevisionEnable())
                            {
                                mnuItemCompare.IsEnabled = true;
                                mnuItemCompare.Background = new ImageBrush()
                                {
                                    ImageSource = new BitmapImage(new Uri((baseDir + "/Images/" + "button_normal_Compare_Revision" + ".png"), UriKind.Absolute)),
                                    Stretch = Stretch.None,
                                    TileMode = TileMode.None
                                };
                            }
                            else
                            {
                                mnuItemCompare.IsEnabled = false;
                                mnuItemCompare.Background = new ImageBrush()
                                {
                                    ImageSource = new BitmapImage(new Uri((baseDir + "/Images/" + "button_disable_Compare_Revision" + ".png"), UriKind.Absolute)),
                                    Stretch = Stretch.None,
                                    TileMode = TileMode.None
                                };
                            }

                            // The article decides, in one step, whether all valve-finder controls
                            // are Visible or Hidden.
                            if (SGlobal.clsGlobalVariables.ValveFinder.Instance().sArticle != string.Empty)
                            {
                                lblArticle.Visibility = lblValveSelection.Visibility = Visibility.Visible;
                                txtblkApplication.Visibility = txtMaterial.Visibility = comboMaterial.Visibility = Visibility.Visible;
                                txtConnection.Visibility = comboConn.Visibility = Visibility.Visible;
                                txtElastomers.Visibility = comboElasto.Visibility = Visibility.Visible;
                                txtblkType.Visibility = brdType.Visibility = Visibility.Visible;
                                txtblkType.Visibility = brdApplication.Visibility = txtArtDescription.Visibility = Visibility.Visible;
                                TreeViewApplicationType.Visibility = txtTypeDescription.Visibility = Visibility.Visible;
                                btnValvefinder.Background = new ImageBrush()
                                {
                                    ImageSource = new BitmapImage(new Uri((baseDir + "/Images/" + "button_over_active_Valve_Finder" + ".png"), UriKind.Absolute)),
                                    Stretch = Stretch.None,
                                    TileMode = TileMode.None
                                };
                            }
                            else
                            {
                                lblArticle.Visibility = lblValveSelection.Visibility = Visibility.Hidden;
                                txtblkApplication.Visibility = txtMaterial.Visibility = comboMaterial.Visibility = Visibility.Hidden;
                                txtConnection.Visibility = comboConn.Visibility = Visibility.Hidden;
                                txtElastomers.Visibility = comboElasto.Visibility = Visibility.Hidden;
                                txtblkType.Visibility = brdType.Visibility = Visibility.Hidden;
                                txtblkType.Visibility = brdApplication.Visibility = txtArtDescription.Visibility = Visibility.Hidden;
                                TreeViewApplicationType.Visibility = txtTypeDescription.Visibility = Visibility.Hidden;
                                btnValvefinder.Background = new ImageBrush()
                                {
                                    ImageSource = new BitmapImage(new Uri((baseDir + "/Images/" + "button_normal_Valve_Finder" + ".png"), UriKind.Absolute)),
                                    Stretch = Stretch.None,
                                    TileMode = TileMode.None
                                };
                            }
                            // The PED and SRV flags are read again for the IDs just taken from
                            // LineIndex.
                            string sqlcmd = "SELECT IsPEDCalculated,IsSRVCalculated FROM Sizing WHERE LineID=" + SGlobal.clsGlobalVariables.objclsGlobalVariables.G_iLineID + " AND RevisionID=" + SGlobal.clsGlobalVariables.objclsGlobalVariables.G_iRevisionID;
                            DataTable dtPEDValues = clsObjectClass.objCommon.FillDataTable(sqlcmd, SGlobal.clsGlobalVariables.objclsGlobalVariables.sProjectConnString);

                            SGlobal.clsGlobalVariables.SafetyValve.IsPEDCalculated = false;
                            SGlobal.clsGlobalVariables.SafetyValve.IsSRVCalculated = false;
                            // With no Sizing row for this line and revision, both flags stay false
                            // after the reset above.
                            if (dtPEDValues.Rows.Count > 0)
                            {
                                if (dtPEDValues.Rows[0]["IsPEDCalculated"].ToString().ToLower() == "true")
                                {
                                    SGlobal.clsGlobalVariables.SafetyValve.IsPEDCalculated = true;
                                }
                                if (dtPEDValues.Rows[0]["IsSRVCalculated"].ToString().ToLower() == "true")
                                {
                                    SGlobal.clsGlobalVariables.SafetyValve.IsSRVCalculated = true;
                                }
                            }

                            // The button image matches the panel visibility that the article block
                            // has just set.
                            if (comboMaterial.Visibility == Visibility.Visible)
                            {
                                btnValvefinder.Background = new ImageBrush()
                                {
                                    ImageSource = new BitmapImage(new Uri((baseDir + "/Images/" + "button_over_active_Valve_Finder" + ".png"), UriKind.Absolute)),
                                    Stretch = Stretch.None,
                                    TileMode = TileMode.None
                                };
                            }
                            else
                            {
                                btnValvefinder.Background = new ImageBrush()
                                {
                                    ImageSource = new BitmapImage(new Uri((baseDir + "/Images/" + "button_normal_Valve_Finder" + ".png"), UriKind.Absolute)),
                                    Stretch = Stretch.None,
                                    TileMode = TileMode.None
                                };
                            }

                            // The menus and the pending-add state are refreshed again when the
                            // list is not empty.
                            if (cboLineItemList.Items.Count > 0)
                            {
                                mnuItemDelete.IsEnabled = true;
                                mnuItemDelete.Background = new ImageBrush()
                                {
                                    ImageSource = new BitmapImage(new Uri((baseDir + "/Images/" + "button_normal_Delete" + ".png"), UriKind.Absolute)),
                                    Stretch = Stretch.None,
                                    TileMode = TileMode.None
                                };

                                bIsLineItemAdded = false;
                                mnuItemADD.IsEnabled = true;
                                mnuItemADD.Background = new ImageBrush()
                                {
                                    ImageSource = new BitmapImage(new Uri((baseDir + "/Images/" + "button_normal_Add" + ".png"), UriKind.Absolute)),
                                    Stretch = Stretch.None,
                                    TileMode = TileMode.None
                                };
                                mnuItemCopy.IsEnabled = true;
                                mnuItemCopy.Background = new ImageBrush()
                                {
                                    ImageSource = new BitmapImage(new Uri((baseDir + "/Images/" + "button_normal_Copy" + ".png"), UriKind.Absolute)),
                                    Stretch = Stretch.None,
                                    TileMode = TileMode.None
                                };
                                mnuSaveAs.IsEnabled = true;
                                mnuSaveAs.Background = new ImageBrush()
                                {
                                    ImageSource = new BitmapImage(new Uri((baseDir + "/Images/" + "button_normal_Save_As" + ".png"), UriKind.Absolute)),
                                    Stretch = Stretch.None,
                                    TileMode = TileMode.None
                                };
                                mnuExportToCsv.IsEnabled = true;
                                mnuExportToCsv.Background = new ImageBrush()
                                {
                                    ImageSource = new BitmapImage(new Uri((baseDir + "/Images/" + "button_normal_Export_to_CSV" + ".png"), UriKind.Absolute)),
                                    Stretch = Stretch.None,
                                    TileMode = TileMode.None
                                };
                            }
                        }
                    }
                }
                else
                {
                    // With no unsaved edits, a pending new item (bIsLineItemAdded) leads to a
                    // refill that opens the first entry with a full data reload. Otherwise the
                    // list is only refilled, and the original selection and IDs are restored.
                    if (bIsLineItemAdded == true)
                    {
                        // The refill runs with this flag raised, as in the save paths.
                        bInInitializeComponent = true;
                        cboLineItemList.ItemsSource = null;
                        cboLineItemList.Items.Clear();
                        clsObjectClass.objclquaroDorSelection.LoadProjectLineItemWithRev(ref cboLineItemList);
                        // The first entry is opened instead of the pending item, and its IDs are
                        // looked up in LineIndex by its description.
                        cboLineItemList.SelectedIndex = 0;
                        string strQuery = "Select LineID,RevisionID From LineIndex Where LineItemDesc = '" + Convert.ToString(cboLineItemList.SelectedValue).Replace("'", "''") + "'";
                        DataTable dtSel = clsObjectClass.objCommon.FillDataTable(strQuery, SGlobal.clsGlobalVariables.objclsGlobalVariables.sProjectConnString);
                        // If the lookup returns no row, the exception goes to the catch before
                        // either global ID changes.
                        SGlobal.clsGlobalVariables.objclsGlobalVariables.G_iLineID = Convert.ToInt32(dtSel.Rows[0][0]);
                        SGlobal.clsGlobalVariables.objclsGlobalVariables.G_iRevisionID = Convert.ToInt32(dtSel.Rows[0][1]);
                        bInInitializeComponent = false;

                        // State is cleared before loading, as in the other reload paths, so
                        // skipped loads leave blank fields rather than old values.
                        ClearValveFinderdata();
                        objclscommon.InitializePED();

                        // To load the data for the other line items
                        if (!bIsAddNewItem)
                        {
                            if (bIsDataLoaded)
                            {
                                // Sizing data is copied only when no item is being added and data
                                // is loaded.
                                clsObjectClass.objclquaroDorSelection.SetSizingData();
                            }
                        }
                        // Both fluid-type fields are set together after the sizing copy.
                        sPrevFluidType = sLiduidOrGasState = SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType;
                        if (!bIsAddNewItem)
                        {
                            if (bIsDataLoaded)
                            {
                                // Sizing and PED data load only when the global data-loaded flag
                                // is also set.
                                if (SGlobal.clsGlobalVariables.objclsGlobalVariables.bIquaroDorDataLoaded)
                                {
                                    LoadSizingData();
                                    clsObjectClass.objclquaroDorSelection.SetPEDData();
                                }
                            }
                        }
                        // Valve-finder data is refreshed under the global flag alone.
                        if (SGlobal.clsGlobalVariables.objclsGlobalVariables.bIquaroDorDataLoaded)
                        {
                            clsObjectClass.objclquaroDorSelection.SetValvefinderData();
                            // An empty article blanks both labels to two spaces and leaves their
                            // visibility unchanged.
                            if ((SGlobal.clsGlobalVariables.ValveFinder.Instance().sArticle != string.Empty))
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

                        // Reloading counts as no edit, so the changed flag is cleared.
                        SGlobal.clsGlobalVariables.objclsGlobalVariables.G_bIsDataChanged = false;

                        // The label texts depend on comboConn's visibility before the article
                        // block below runs.
                        if (comboConn.Visibility == Visibility.Visible)
                        {
                            lblArticle.Text = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Resource.resArticleDescription, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                            lblValveSelection.Text = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Resource.resValveSelection, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                        }
                        else
                        {
                            lblArticle.Text = "  ";
                            lblValveSelection.Text = "  ";
                        }


                        // The compare command is enabled or disabled with its matching image for
                        // the entry now open.
                        if (clsObjectClass.objclquaroDorSelection.IsCompareRevisionEnable())
                        {
                            mnuItemCompare.IsEnabled = true;
                            mnuItemCompare.Background = new ImageBrush()
                            {
                                ImageSource = new BitmapImage(new Uri((baseDir + "/Images/" + "button_normal_Compare_Revision" + ".png"), UriKind.Absolute)),
                                Stretch = Stretch.None,
                                TileMode = TileMode.None
                            };
                        }
                        else
                        {
                            mnuItemCompare.IsEnabled = false;
                            mnuItemCompare.Background = new ImageBrush()
                            {
                                ImageSource = new BitmapImage(new Uri((baseDir + "/Images/" + "button_disable_Compare_Revision" + ".png"), UriKind.Absolute)),
                                Stretch = Stretch.None,
                                TileMode = TileMode.None
                            };
                        }

                        // All valve-finder controls are shown or hidden together, depending on
                        // whether an article is set.
                        if (SGlobal.clsGlobalVariables.ValveFinder.Instance().sArticle != string.Empty)
                        {
                            lblArticle.Visibility = lblValveSelection.Visibility = Visibility.Visible;
                            txtblkApplication.Visibility = txtMaterial.Visibility = comboMaterial.Visibility = Visibility.Visible;
                            txtConnection.Visibility = comboConn.Visibility = Visibility.Visible;
                            txtElastomers.Visibility = comboElasto.Visibility = Visibility.Visible;
                            txtblkType.Visibility = brdType.Visibility = Visibility.Visible;
                            txtblkType.Visibility = brdApplication.Visibility = txtArtDescription.Visibility = Visibility.Visible;
                            TreeViewApplicationType.Visibility = txtTypeDescription.Visibility = Visibility.Visible;
                            btnValvefinder.Background = new ImageBrush()
                            {
                                ImageSource = new BitmapImage(new Uri((baseDir + "/Images/" + "button_over_active_Valve_Finder" + ".png"), UriKind.Absolute)),
                                Stretch = Stretch.None,
                                TileMode = TileMode.None
                            };
                        }
                        else
                        {
                            lblArticle.Visibility = lblValveSelection.Visibility = Visibility.Hidden;
                            txtblkApplication.Visibility = txtMaterial.Visibility = comboMaterial.Visibility = Visibility.Hidden;
                            txtConnection.Visibility = comboConn.Visibility = Visibility.Hidden;
                            txtElastomers.Visibility = comboElasto.Visibility = Visibility.Hidden;
                            txtblkType.Visibility = brdType.Visibility = Visibility.Hidden;
                            txtblkType.Visibility = brdApplication.Visibility = txtArtDescription.Visibility = Visibility.Hidden;
                            TreeViewApplicationType.Visibility = txtTypeDescription.Visibility = Visibility.Hidden;
                            btnValvefinder.Background = new ImageBrush()
                            {
                                ImageSource = new BitmapImage(new Uri((baseDir + "/Images/" + "button_normal_Valve_Finder" + ".png"), UriKind.Absolute)),
                                Stretch = Stretch.None,
                                TileMode = TileMode.None
                            };
                        }
                        // The stored PED and SRV flags are read for the first entry's line and
                        // revision.
                        string sqlcmd = "SELECT IsPEDCalculated,IsSRVCalculated FROM Sizing WHERE LineID=" + SGlobal.clsGlobalVariables.objclsGlobalVariables.G_iLineID + " AND RevisionID=" + SGlobal.clsGlobalVariables.objclsGlobalVariables.G_iRevisionID;
                        DataTable dtPEDValues = clsObjectClass.objCommon.FillDataTable(sqlcmd, SGlobal.clsGlobalVariables.objclsGlobalVariables.sProjectConnString);

                        // Resetting first makes a missing Sizing row mean false for both flags.
                        SGlobal.clsGlobalVariables.SafetyValve.IsPEDCalculated = false;
                        SGlobal.clsGlobalVariables.SafetyValve.IsSRVCalculated = false;
                        if (dtPEDValues.Rows.Count > 0)
                        {
                            if (dtPEDValues.Rows[0]["IsPEDCalculated"].ToString().ToLower() == "true")
                            {
                                SGlobal.clsGlobalVariables.SafetyValve.IsPEDCalculated = true;
                            }
                            if (dtPEDValues.Rows[0]["IsSRVCalculated"].ToString().ToLower() == "true")
                            {
                                SGlobal.clsGlobalVariables.SafetyValve.IsSRVCalculated = true;
                            }
                        }

                        // The valve-finder button image follows the material combo's visibility,
                        // which the article block just set.
                        if (comboMaterial.Visibility == Visibility.Visible)
                        {
                            btnValvefinder.Background = new ImageBrush()
                            {
                                ImageSource = new BitmapImage(new Uri((baseDir + "/Images/" + "button_over_active_Valve_Finder" + ".png"), UriKind.Absolute)),
                                Stretch = Stretch.None,
                                TileMode = TileMode.None
                            };
                        }
                        else
                        {
                            btnValvefinder.Background = new ImageBrush()
                            {
                                ImageSource = new BitmapImage(new Uri((baseDir + "/Images/" + "button_normal_Valve_Finder" + ".png"), UriKind.Absolute)),
                                Stretch = Stretch.None,
                                TileMode = TileMode.None
                            };
                        }
                        // With a non-empty list, the pending-add state is cleared and the five
                        // menu commands are enabled.
                        if (cboLineItemList.Items.Count > 0)
                        {
                            mnuItemDelete.IsEnabled = true;
                            mnuItemDelete.Background = new ImageBrush()
                            {
                                ImageSource = new BitmapImage(new Uri((baseDir + "/Images/" + "button_normal_Delete" + ".png"), UriKind.Absolute)),
                                Stretch = Stretch.None,
                                TileMode = TileMode.None
                            };

                            bIsLineItemAdded = false;
                            mnuItemADD.IsEnabled = true;
                            mnuItemADD.Background = new ImageBrush()
                            {
                                ImageSource = new BitmapImage(new Uri((baseDir + "/Images/" + "button_normal_Add" + ".png"), UriKind.Absolute)),
                                Stretch = Stretch.None,
                                TileMode = TileMode.None
                            };
                            mnuItemCopy.IsEnabled = true;
                            mnuItemCopy.Background = new ImageBrush()
                            {
                                ImageSource = new BitmapImage(new Uri((baseDir + "/Images/" + "button_normal_Copy" + ".png"), UriKind.Absolute)),
                                Stretch = Stretch.None,
                                TileMode = TileMode.None
                            };
                            mnuSaveAs.IsEnabled = true;
                            mnuSaveAs.Background = new ImageBrush()
                            {
                                ImageSource = new BitmapImage(new Uri((baseDir + "/Images/" + "button_normal_Save_As" + ".png"), UriKind.Absolute)),
                                Stretch = Stretch.None,
                                TileMode = TileMode.None
                            };
                            mnuExportToCsv.IsEnabled = true;
                            mnuExportToCsv.Background = new ImageBrush()
                            {
                                ImageSource = new BitmapImage(new Uri((baseDir + "/Images/" + "button_normal_Export_to_CSV" + ".png"), UriKind.Absolute)),
                                Stretch = Stretch.None,
                                TileMode = TileMode.None
                            };
                        }
                    }
                    else
                    {
                        // Lightweight path: refills the list and reselects the entry captured on
                        // entry, without reloading sizing, PED or valve-finder data.
                        bInInitializeComponent = true;
                        cboLineItemList.ItemsSource = null;
                        cboLineItemList.Items.Clear();
                        clsObjectClass.objclquaroDorSelection.LoadProjectLineItemWithRev(ref cboLineItemList);
                        // The selection uses the newest-revision text built on entry, while
                        // G_iRevisionID gets back the revision that was open on entry, which can
                        // be an older one.
                        cboLineItemList.SelectedValue = sOldLIDesc;
                        SGlobal.clsGlobalVariables.objclsGlobalVariables.G_iLineID = iOldLineID;
                        SGlobal.clsGlobalVariables.objclsGlobalVariables.G_iRevisionID = iOldRevID;
                        // Lowered after the IDs are restored, which closes this path's refill.
                        bInInitializeComponent = false;
                    }
                }
                // Called once before and once after bSavedAsRevision is recomputed. The second
                // call sees the updated flag.
                EnableDisableNextPrev();
                // Cleared on every path, including the ones that never reach the inner resets, so
                // the refill itself is never treated as an edit.
                SGlobal.clsGlobalVariables.objclsGlobalVariables.G_bIsDataChanged = false;
                // Marks the open revision as older when it is below the newest for its line.
                // Revision 2 of a line whose latest is 4 sets bSavedAsRevision to true; revision 4
                // of the same line sets it to false.
                int iLatestRevId = clsObjectClass.objCommon.GetMaxRevId(SGlobal.clsGlobalVariables.objclsGlobalVariables.G_iLineID);
                if (SGlobal.clsGlobalVariables.objclsGlobalVariables.G_iRevisionID < iLatestRevId)
                {
                    SGlobal.clsGlobalVariables.objclsGlobalVariables.bSavedAsRevision = true;
                }
                else
                {
                    SGlobal.clsGlobalVariables.objclsGlobalVariables.bSavedAsRevision = false;
                }
                // This second call refreshes the next and previous controls with the flag value
                // just set.
                EnableDisableNextPrev();
            }
            catch (Exception ex)
            {
               // Shows the full exception text, stack trace included, with the method name as the
               // caption. Control then moves to the finally block.
               frmMessageBox.ShowMsg( ex.ToString() , "chkShowAllRev_Checked Error", frmMessageBox.MessageBoxButtons.OK,frmMessageBox.MessageBoxIcons.Error,true);
            }
            finally
            {
                // Sets the arrow cursor back on every exit, including after an exception.
                Mouse.OverrideCursor = System.Windows.Input.Cursors.Arrow;
            }
        }
        #endregion
        #region "Methods"
        #endregion
    #endregion
    }
}
