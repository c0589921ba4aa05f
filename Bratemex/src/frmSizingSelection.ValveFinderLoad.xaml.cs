/*
 * Restores the valve finder panel of the sizing selection window from the values held in the
 * ValveFinder singleton, and opens the flange helper dialog. LoadValveFinderData sets the
 * regulator type, then, when both a material and categories are saved, builds a rule query with
 * BuildRuleQ and passes it to popMaterial, popConnection, popElastomers and popType in turn,
 * selecting the saved value after each list is filled. The bInInitializeComponent flag stays true
 * for the whole load. A final pass makes every panel control follow comboMaterial's visibility.
 * The flange helper handler creates the shared dialog on demand, shows it modally and clears the
 * shared reference afterwards.
 */
using Bratemex.LanguageResources;
using SGlobal;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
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
        //***********************************************
        // Section 15:
        //       (Load Valve Finder Data)
        //-----------------------------------------------
        private void LoadValveFinderData()
        {
            // Any exception in the load clears the flag and is shown in a message box instead of
            // propagating.
            try
            {
                // Cleared again at each exit below (the early return, the normal end and the
                // catch), so no path leaves it set.
                bInInitializeComponent = true;

                comboxRegulatorType.Text = clsObjectClass.objclquaroDorSelection.GetRegulatortype();

                // A null value is not equal to string.Empty, so it passes this test; only empty
                // strings send control to the else branch.
                if (clsGlobalVariables.ValveFinder.Instance().sMaterial != string.Empty && clsGlobalVariables.ValveFinder.Instance().sCategories != string.Empty)
                {
                    // Keeps the panel's current shown or hidden state. The same toggle is repeated
                    // after this whole block, so the final visibility always follows
                    // comboMaterial.
                    if (comboMaterial.Visibility == System.Windows.Visibility.Visible)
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

                       btnValvefinder.Background = new ImageBrush
                       {
                           ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Valve_Finder.png", UriKind.Absolute)),
                           Stretch = Stretch.None,
                           TileMode = TileMode.None
                       };

                    }

                    // Saved values exist, so the button shows its active image; the final block
                    // switches it back to the normal image if comboMaterial ends up hidden.
                    btnValvefinder.Background = new ImageBrush
                       {
                           ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_over_active_Valve_Finder.png", UriKind.Absolute)),
                           Stretch = Stretch.None,
                           TileMode = TileMode.None
                       };


                    {
                        // The same rule query feeds every pop method. An empty query ends the load
                        // early, leaving the lists as they are, with the flag cleared first.
                        string sRuleQ = BuildRuleQ();
                        if (sRuleQ == string.Empty)
                        {
                            bInInitializeComponent = false;
                            return;
                        }

                        // Each list is filled before its saved value is selected, since a WPF
                        // SelectedValue only matches items already in ItemsSource.
                        popMaterial(sRuleQ);
                        comboMaterial.SelectedValue = clsGlobalVariables.ValveFinder.Instance().sMaterial;

                        popConnection(sRuleQ);
                        comboConn.SelectedValue = clsGlobalVariables.ValveFinder.Instance().sCategories;

                        popElastomers(sRuleQ);
                        // Set while the elastomer list is rebuilt below and cleared once the new
                        // list is in place.
                        bElast = true;

                        {
                            if (comboElasto.ItemsSource != null)
                            {
                                // Works on a copy of the current items. If the view has no rows,
                                // Rows[0] throws and the catch reports it.
                                DataTable dt = ((DataView)comboElasto.ItemsSource).ToTable();
                                dt.Rows[0].Delete();

                                // Passing true keeps only distinct Elastomers values, and the
                                // default view skips the row deleted above; two "EPDM" rows become
                                // one.
                                dt = dt.DefaultView.ToTable(true, new string[] { "Elastomers" });
                                // Holds the trimmed text used as the selection value, so " NBR "
                                // is stored as "NBR".
                                DataColumn udtClmn = new DataColumn("ElastomersVal");
                                dt.Columns.Add(udtClmn);

                                foreach (System.Data.DataRow dr in dt.Rows)
                                {
                                    dr["ElastomersVal"] = dr["Elastomers"].ToString().Trim();
                                }

                                // The combo is only refilled when at least one distinct row
                                // remains.
                                if (dt != null && dt.Rows.Count > 0)
                                {
                                    popValveFinderCmb(ref dt, "Elastomers", ref comboElasto);
                                }

                                bElast = false;
                                // Compares upper-cased text against the localized resAll string; a
                                // match selects value 0 instead of searching the rows.
                                if (clsGlobalVariables.ValveFinder.Instance().sElastomers.ToUpper() == string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Resource.resAll, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol).ToUpper())
                                {
                                    comboElasto.SelectedValue = 0;
                                }
                                else
                                {
                                    // Every matching row sets the selection. Because distinct ran
                                    // on untrimmed text, "NBR" and "NBR " both survive but both
                                    // yield "NBR", so the result is the same.
                                    foreach (System.Data.DataRow dr in dt.Rows)
                                    {
                                        // The whole value must match the saved text, ignoring case.
                                        if (string.Equals(dr["ElastomersVal"].ToString(), clsGlobalVariables.ValveFinder.Instance().sElastomers, StringComparison.OrdinalIgnoreCase))
                                        {
                                            comboElasto.SelectedValue = dr["ElastomersVal"].ToString();
                                        }
                                    }
                                }
                              
                            }


                            // Held here and written back after the type tree is rebuilt, so
                            // SetTreeviewArticleItem works from the saved article.
                            sTempArticle = clsGlobalVariables.ValveFinder.Instance().sArticle;

                            {
                                //u12_1_r1 - save the type
                                string sTmpType = clsGlobalVariables.ValveFinder.Instance().sType;

                                popType(sRuleQ);

                                //u12_1_r1 - restore the type
                                clsGlobalVariables.ValveFinder.Instance().sType = sTmpType;

                                // Runs after sType is restored, so it works from the saved type.
                                SetTreeviewTypeItem();

                                //Set selection
                                clsGlobalVariables.ValveFinder.Instance().sArticle = sTempArticle;



                                // The article tree is only set when a type item is selected; with
                                // no selection the article step is skipped.
                                if ((TreeViewItem)TreeViewApplicationType.SelectedItem != null)
                                {
                                    SetTreeviewArticleItem((TreeViewItem)TreeViewApplicationType.SelectedItem);
                                }
                            }

                        }
                    }
                }
                else
                {
                    // With no saved material or categories the detail controls are hidden.
                    // comboMaterial is hidden here, so the final block takes its hidden branch:
                    // the two labels end hidden again while BorderArticle and borderSelection stay
                    // visible.
                    lblArticle.Visibility = lblValveSelection.Visibility = Visibility.Visible;
                    txtblkApplication.Visibility = Visibility.Hidden;

                    BorderArticle.Visibility = Visibility.Visible;
                    borderSelection.Visibility = Visibility.Visible;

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
                }

                // Final pass: every panel control is shown or hidden to match comboMaterial,
                // whichever branch ran above.
                if (comboMaterial.Visibility == System.Windows.Visibility.Visible)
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

                    // The button returns to its normal image whenever the material combo is
                    // hidden.
                    btnValvefinder.Background = new ImageBrush
                    {
                        ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Valve_Finder.png", UriKind.Absolute)),
                        Stretch = Stretch.None,
                        TileMode = TileMode.None
                    };

                }

                bInInitializeComponent = false;


            }

            catch (Exception objException)
            {
                // Cleared before the message box is shown, so the window is not left flagged after
                // a failed load.
                bInInitializeComponent = false;
                frmMessageBox.ShowMsg(objException.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }


        }


        #region Flange Helper

        /// <summary>
        /// Shows the flange helper as a modal dialog owned by this window, with the menu button
        /// showing its active image while the dialog is open.
        /// </summary>
        private void mnuFlangeHelper_Click(object sender, RoutedEventArgs e)
        {
            // ShowDialog below blocks until the dialog closes, so this image stays until the
            // normal image is set at the end.
            mnuFlangeHelper.Background = new ImageBrush
            {
                ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_over_active_Flange_Helper.png", UriKind.Absolute)),
                Stretch = Stretch.None,
                TileMode = TileMode.None
            };

            try
            {
                // Created only when no instance exists; since the finally block clears the
                // reference, each click gets a new instance.
                if (clsObjectClass.objfrmFlangeHelper == null)
                    clsObjectClass.frmFlangeHelper_Instance();
                // Owner links the modal dialog to this window.
                clsObjectClass.objfrmFlangeHelper.Owner = this;
                clsObjectClass.objfrmFlangeHelper.ShowDialog();

               
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
            finally
            {
                // Runs on success and on error, so the next click never reuses a closed dialog.
                clsObjectClass.objfrmFlangeHelper = null;
            }

            // Reached after the dialog closes or after an error has been reported.
            mnuFlangeHelper.Background = new ImageBrush
            {
                ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Flange_Helper.png", UriKind.Absolute)),
                Stretch = Stretch.None,
                TileMode = TileMode.None
            };

        }
        #endregion



    }
}
