using System;
using System.IO.Compression;
using System.Linq;
using System.Windows;
using System.Xml.Serialization;
using System.Windows.Controls;
using System.Drawing.Drawing2D;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.ComponentModel;
using Ionic.Zip;
using Bratemex;
using System.Drawing.Printing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Bratemex
{
    public partial class frmSizingSelection : Window
    {
        #region ValveFinder

        /// <summary>
        /// This function executes when clicked on "Filter" button
        /// </summary>
        /// <param name="sender">Object as Sender which invokes the function</param>
        /// <param name="e">RoutedEventArgs for Event Handling</param>
        void btnValvefinder_Click(object sender, RoutedEventArgs e)
        {
            // Any exception thrown in the body is reported in an error box by the catch below, for
            // example a null reference from a missing inlet pressure box or a null SelectedValue
            // on the fluid combo. The finally block then clears bIsValveFinderClick, whichever
            // early return or exception ended the click.
            try
            {
                // Stays true for the whole handler, including while the message boxes and DoEvents
                // calls below are running, and is cleared in the finally block. Other code on the
                // form that reads it can therefore tell that a valve finder click is in progress.
                bIsValveFinderClick = true;
                // Both borders are shown before any check runs. Within this handler, only the
                // fluid "31" branch further down hides them again, and the
                // borderSelection.IsVisible test near the end reads the resulting state.
                borderSelection.Visibility = Visibility.Visible;
                BorderArticle.Visibility = Visibility.Visible;
                // Mode 1 takes the basic path and modes 2 and 3 share the expert path. Any other
                // value skips both blocks and goes straight to the tree and combo checks below.
                if (SGlobal.clsGlobalVariables.G_iProjectMode == 1)
                {
                    // When ValidateBasicMode_Input returns false, the click can still continue
                    // past this block, but only if the row 1 inlet check passes and
                    // isCalculatedFlg is set. Every path through the matching else branch returns.
                    if (!ValidateBasicMode_Input())
                    {
                        // Basic mode checks only index 1, whereas the expert loop checks rows 1 to
                        // 3. A false result ends the click, leaving the borders visible as set
                        // above.
                        if (!ValidateInletPressureTemperature(1)) { return; } //To Check the Atmospheric Pressure Limitation.
                        // Without a calculation result there is nothing to fill the panel with. If
                        // the panel is open (comboConn visible) the click closes it; otherwise the
                        // user is asked to calculate. Either way the handler returns below.
                        if (!isCalculatedFlg)
                        {
                            // Throughout this handler, comboConn's visibility stands for whether
                            // the selection panel is open.
                            if (comboConn.Visibility == System.Windows.Visibility.Visible)
                            {
                                lblArticle.Text = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                                                                      Bratemex.LanguageResources.Resource.resArticleDescription,
                                                                      SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);//"Article Description";
                                lblValveSelection.Text = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                                                                        Bratemex.LanguageResources.Resource.resValveSelection,
                                                                        SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);//"Valve Selection";
                                // The two labels end up holding two spaces and are hidden, and
                                // each selection control is hidden after them. Together these
                                // steps collapse the panel.
                                lblArticle.Text = lblValveSelection.Text = "  ";
                                lblValveSelection.Visibility = lblArticle.Visibility = System.Windows.Visibility.Hidden;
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

                                TreeViewApplicationType.Visibility = System.Windows.Visibility.Hidden;
                                // The button goes back to its normal image while the panel is
                                // closed. In this handler the over-active image is set only where
                                // the panel is opened. The path is appended to baseDir and parsed
                                // as an absolute URI, so baseDir must form an absolute URI or the
                                // Uri constructor throws into the catch.
                                btnValvefinder.Background = new ImageBrush
                                {
                                    ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Valve_Finder.png", UriKind.Absolute)),
                                    Stretch = Stretch.None,
                                    TileMode = TileMode.None
                                };
                            }
                            else // 'please calculate' notification
                            {
                                // DoEvents processes pending Windows messages on this thread
                                // before the modal box opens. Unlike the other prompts in this
                                // handler, this message text and its title "Calculate" are literal
                                // strings rather than resources.
                                System.Windows.Forms.Application.DoEvents();
                                frmMessageBox.ShowMsg("Please Calculate.", "Calculate",
                                      frmMessageBox.MessageBoxButtons.OK,
                                      frmMessageBox.MessageBoxIcons.Info);
                            }
                            // Returning here skips all of the tree and combo checks below,
                            // whichever of the two branches above ran.
                            return;
                        }
                    }
                    else
                    {
                        // When ValidateBasicMode_Input returns true, the click never reaches the
                        // tree checks. A closed panel (comboConn hidden) gets the service
                        // conditions prompt, and an open panel is collapsed.
                        if (comboConn.Visibility == System.Windows.Visibility.Hidden)
                        {
                            System.Windows.Forms.Application.DoEvents();
                            // Message text and titles in this handler come from resource strings
                            // formatted with the preferred culture, with the culture symbol passed
                            // as the format argument.
                            string sMsgPlease_Entr_ser_con = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                                                                 Bratemex.LanguageResources.Resource.resPlsEntrSerCon,
                                                                 SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                            frmMessageBox.ShowMsg(sMsgPlease_Entr_ser_con,
                                string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                                Bratemex.LanguageResources.Resource.resServiceConditions,
                                SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol),
                                    frmMessageBox.MessageBoxButtons.OK,
                                    frmMessageBox.MessageBoxIcons.Info);
                            return;
                        }
                        else
                        {
                            // This is the same collapse sequence as in the branch above. It resets
                            // the button image to normal and is followed by an unconditional
                            // return.
                            lblArticle.Text = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                                                                     Bratemex.LanguageResources.Resource.resArticleDescription,
                                                                     SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);//"Article Description";
                            lblValveSelection.Text = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                                                                    Bratemex.LanguageResources.Resource.resValveSelection,
                                                                    SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);//"Valve Selection";
                            lblArticle.Text = lblValveSelection.Text = "  ";
                            lblValveSelection.Visibility = lblArticle.Visibility = System.Windows.Visibility.Hidden;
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

                            TreeViewApplicationType.Visibility = System.Windows.Visibility.Hidden;
                            btnValvefinder.Background = new ImageBrush
                            {
                                ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Valve_Finder.png", UriKind.Absolute)),
                                Stretch = Stretch.None,
                                TileMode = TileMode.None
                            };
                            return;
                        }
                    }
                }
                else if (SGlobal.clsGlobalVariables.G_iProjectMode == 2 || SGlobal.clsGlobalVariables.G_iProjectMode == 3)
                {
                    // This has the same shape as the basic branch, with two differences: up to
                    // three inlet pressure rows are checked, and the prompt for missing service
                    // conditions also sets isServiceConditionEmpty.
                    if (!ValidateExpertMode_Input())
                    {
                        int piIndex;
                        // Rows 1 to 3 are looked up by name inside pnlServiceCondition, as
                        // txtInletPressure1 to txtInletPressure3. Blank rows are skipped: with
                        // rows 1 and 3 filled, ValidateInletPressureTemperature runs for index 1
                        // and then 3, and the first row that returns false ends the click.
                        for (piIndex = 1; piIndex <= 3; piIndex++)
                        {
                            System.Windows.Controls.TextBox txtInletPressure;
                            // FindName returns null when no element is registered under the name.
                            // The cast accepts null, so the Text access below would throw, and the
                            // catch would report it.
                            txtInletPressure = (System.Windows.Controls.TextBox)pnlServiceCondition.FindName("txtInletPressure" + piIndex);

                            if (txtInletPressure.Text != string.Empty)
                            {
                                if (!ValidateInletPressureTemperature(piIndex))
                                { return; }
                            }
                        }
                        // The rule matches basic mode: without a calculation result, an open panel
                        // is closed or the user is asked to calculate, and then the handler
                        // returns.
                        if (!isCalculatedFlg)
                        {
                            if (comboConn.Visibility == System.Windows.Visibility.Visible)
                            {
                                lblArticle.Text = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                                                                      Bratemex.LanguageResources.Resource.resArticleDescription,
                                                                      SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);//"Article Description";
                                lblValveSelection.Text = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                                                                        Bratemex.LanguageResources.Resource.resValveSelection,
                                                                        SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);//"Valve Selection";
                                lblArticle.Text = lblValveSelection.Text = "  ";
                                lblValveSelection.Visibility = lblArticle.Visibility = System.Windows.Visibility.Hidden;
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

                                TreeViewApplicationType.Visibility = System.Windows.Visibility.Hidden;
                                // The button image is reset to normal along with the collapse, the
                                // same as in the basic branch.
                                btnValvefinder.Background = new ImageBrush
                                {
                                    ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Valve_Finder.png", UriKind.Absolute)),
                                    Stretch = Stretch.None,
                                    TileMode = TileMode.None
                                };
                            }
                            else // 'please calculate' notification
                            {
                                System.Windows.Forms.Application.DoEvents();
                                // The literal "Please Calculate." prompt again, shown only when
                                // the panel is already closed.
                                frmMessageBox.ShowMsg("Please Calculate.", "Calculate",
                                      frmMessageBox.MessageBoxButtons.OK,
                                      frmMessageBox.MessageBoxIcons.Info);
                            }
                            return;
                        }

                    }
                    else
                    {
                        // When ValidateExpertMode_Input returns true, every path returns before
                        // the tree checks: either the service conditions prompt or a collapse of
                        // the open panel.
                        if (comboConn.Visibility == System.Windows.Visibility.Hidden)
                        {
                            System.Windows.Forms.Application.DoEvents();
                            string sMsgPlease_Entr_ser_con = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                                                                  Bratemex.LanguageResources.Resource.resPlsEntrSerCon,
                                                                    SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                            frmMessageBox.ShowMsg(sMsgPlease_Entr_ser_con,
                                string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                                Bratemex.LanguageResources.Resource.resServiceConditions,
                                SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol),
                                    frmMessageBox.MessageBoxButtons.OK,
                                    frmMessageBox.MessageBoxIcons.Info);
                            // The flag is set just before the return, so this click never reaches
                            // the final block that reads it. It takes effect on a later click that
                            // gets that far, unless other code clears it first.
                            isServiceConditionEmpty = true;
                            return;
                        }
                        else
                        {
                            // Same collapse sequence as the basic branch, with the button image
                            // reset and an unconditional return.
                            lblArticle.Text = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                                                                    Bratemex.LanguageResources.Resource.resArticleDescription,
                                                                    SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);//"Article Description";
                            lblValveSelection.Text = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                                                                    Bratemex.LanguageResources.Resource.resValveSelection,
                                                                    SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);//"Valve Selection";
                            lblArticle.Text = lblValveSelection.Text = "  ";
                            lblValveSelection.Visibility = lblArticle.Visibility = System.Windows.Visibility.Hidden;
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

                            TreeViewApplicationType.Visibility = System.Windows.Visibility.Hidden;
                            btnValvefinder.Background = new ImageBrush
                            {
                                ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Valve_Finder.png", UriKind.Absolute)),
                                Stretch = Stretch.None,
                                TileMode = TileMode.None
                            };
                            return;
                        }

                    }
                }

                // No application types and a closed panel mean the calculation found nothing to
                // offer. bNoValveAvailable chooses which message to show: resNoValAvai when set,
                // resPlsContWelvatec otherwise.
                if (TreeViewApplicationType.Items.Count <= 0 && comboConn.Visibility == System.Windows.Visibility.Hidden)
                {                    
                    if (bNoValveAvailable)
                    {                        
                        // The message is shown only if at least one of the global Kv minimum,
                        // normal or maximum strings is non-empty. For example, with G_sKvMin "",
                        // G_sKvNorm "12.5" and G_sKvMax "", the test is true. With all three
                        // empty, no message appears and the handler moves on.
                        if (SGlobal.clsGlobalVariables.Sizing.G_sKvMin != ""
                        || SGlobal.clsGlobalVariables.Sizing.G_sKvNorm != ""
                        || SGlobal.clsGlobalVariables.Sizing.G_sKvMax != "")
                        {
                            System.Windows.Forms.Application.DoEvents();
                            string sMsgPlease_Contact = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                                                             Bratemex.LanguageResources.Resource.resNoValAvai,
                                                             SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);

                            frmMessageBox.ShowMsg(sMsgPlease_Contact, string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                                                                  Bratemex.LanguageResources.Resource.resValveFinder,
                                                                  SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol),
                                      frmMessageBox.MessageBoxButtons.OK,
                                      frmMessageBox.MessageBoxIcons.Info);
                        }
                    }
                    // With bNoValveAvailable false, the contact message is followed by an attempt
                    // to open the panel anyway, provided the material and connection combos both
                    // have items.
                    if (!bNoValveAvailable)
                    {
                        if (SGlobal.clsGlobalVariables.Sizing.G_sKvMin != ""
                        || SGlobal.clsGlobalVariables.Sizing.G_sKvNorm != ""
                        || SGlobal.clsGlobalVariables.Sizing.G_sKvMax != "")
                        {
                            System.Windows.Forms.Application.DoEvents();
                            // The text is formatted from resPlsContWelvatec under the
                            // resValveFinder title, the same pair used again near the end when the
                            // tree is empty.
                            string sMsgPlease_Contact = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                                                                 Bratemex.LanguageResources.Resource.resPlsContWelvatec,
                                                                 SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);

                            frmMessageBox.ShowMsg(sMsgPlease_Contact, string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                                                                  Bratemex.LanguageResources.Resource.resValveFinder,
                                                                  SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol),
                                      frmMessageBox.MessageBoxButtons.OK,
                                      frmMessageBox.MessageBoxIcons.Info);
                            // The return sits inside this test. When either combo is empty the
                            // handler continues to the checks below; when both have items it
                            // returns, whether or not the fluid check opened the panel.
                            if ((comboConn.HasItems && comboMaterial.HasItems)) // For material cmbox and connection cmbox is empty, so no need to open selection page.
                            {
                                // A selected fluid value of "31" does not open the panel here or
                                // below. SelectedValue goes through ToString, so a null selection
                                // throws into the catch.
                                if (cmboxFluidName.SelectedValue.ToString() != "31")
                                {
                                    lblArticle.Text = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                                                                          Bratemex.LanguageResources.Resource.resArticleDescription,
                                                                          SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);//"Article Description";
                                    lblValveSelection.Text = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                                                                            Bratemex.LanguageResources.Resource.resValveSelection,
                                                                            SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);//"Valve Selection";
                                    // Opening the panel makes both borders, both labels and each
                                    // selection control visible, and the button then shows its
                                    // over-active image.
                                    borderSelection.Visibility = Visibility.Visible;
                                    BorderArticle.Visibility = Visibility.Visible;
                                    lblValveSelection.Visibility = lblArticle.Visibility = System.Windows.Visibility.Visible;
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

                                    TreeViewApplicationType.Visibility = System.Windows.Visibility.Visible;
                                    // The over-active image marks the panel as open, matching the
                                    // collapse branches that restore the normal image.
                                    btnValvefinder.Background = new ImageBrush
                                    {
                                        ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_over_active_Valve_Finder.png", UriKind.Absolute)),
                                        Stretch = Stretch.None,
                                        TileMode = TileMode.None
                                    };
                                }
                                return;
                            }
                        }
                    }
                }

                // Tree has items and the panel is closed (comboMaterial hidden): the panel opens,
                // unless the fluid is "31". Any other state, including an already open panel or an
                // empty tree, falls to the else branch and collapses the panel, so repeated clicks
                // with results present toggle it open and shut.
                if (TreeViewApplicationType.Items.Count > 0 && comboMaterial.Visibility == System.Windows.Visibility.Hidden)
                {
                    // Same opening sequence as in the Kv branch above, reached here because the
                    // tree already holds application types.
                    if (cmboxFluidName.SelectedValue.ToString() != "31")
                    {
                        lblArticle.Text = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                                                                Bratemex.LanguageResources.Resource.resArticleDescription,
                                                                SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);//"Article Description";
                        lblValveSelection.Text = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                                                                Bratemex.LanguageResources.Resource.resValveSelection,
                                                                SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);//"Valve Selection";
                        borderSelection.Visibility = Visibility.Visible;
                        BorderArticle.Visibility = Visibility.Visible;
                        lblValveSelection.Visibility = lblArticle.Visibility = System.Windows.Visibility.Visible;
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

                        TreeViewApplicationType.Visibility = System.Windows.Visibility.Visible;
                        btnValvefinder.Background = new ImageBrush
                        {
                            ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_over_active_Valve_Finder.png", UriKind.Absolute)),
                            Stretch = Stretch.None,
                            TileMode = TileMode.None
                        };
                    }

                    // For fluid "31" the panel stays closed and both borders are hidden as well,
                    // while the two labels are made visible with two-space text. This is the path
                    // in this handler that leaves borderSelection hidden for the IsVisible test
                    // below.
                    if (cmboxFluidName.SelectedValue.ToString() == "31")
                    {
                        lblArticle.Text = "  ";
                        lblValveSelection.Text = "  ";
                        borderSelection.Visibility = Visibility.Hidden;
                        BorderArticle.Visibility = Visibility.Hidden;
                        lblValveSelection.Visibility = lblArticle.Visibility = System.Windows.Visibility.Visible;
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
                    // The collapse empties and hides both labels, hides each selection control and
                    // restores the normal button image. borderSelection is not touched here, so it
                    // keeps the visibility set at the top of the handler.
                    lblArticle.Text = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                                                            Bratemex.LanguageResources.Resource.resArticleDescription,
                                                            SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);//"Article Description";
                    lblValveSelection.Text = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                                                            Bratemex.LanguageResources.Resource.resValveSelection,
                                                            SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);//"Valve Selection";
                    lblArticle.Text = lblValveSelection.Text = "  ";
                    lblValveSelection.Visibility = lblArticle.Visibility = System.Windows.Visibility.Hidden;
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

                    TreeViewApplicationType.Visibility = System.Windows.Visibility.Hidden;
                    btnValvefinder.Background = new ImageBrush
                    {
                        ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Valve_Finder.png", UriKind.Absolute)),
                        Stretch = Stretch.None,
                        TileMode = TileMode.None
                    };

                }

                // IsVisible is false when the element or any of its ancestors is not shown. In
                // this block the user is prompted if the calculate button still shows the
                // recalculate text, warned if the tree is empty, and the valve finder is refreshed
                // when the mode's validation returns true.
                if (!this.borderSelection.IsVisible)
                {
                    // The button's current content is compared with the formatted resReCalculate
                    // text. While they match, resplsCalResult is shown under the literal title
                    // "ValvePilot", and the handler returns before any refresh.
                    if (btnCalculate.Content.ToString() == string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                                                                        Bratemex.LanguageResources.Resource.resReCalculate,
                                                                        SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol))
                    {
                        System.Windows.Forms.Application.DoEvents();
                        frmMessageBox.ShowMsg(
                            string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                                                                  Bratemex.LanguageResources.Resource.resplsCalResult,
                                                                  SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol), "ValvePilot",
                            frmMessageBox.MessageBoxButtons.OK,
                            frmMessageBox.MessageBoxIcons.Info);
                        return;
                    }
                    // With no application types the contact message is shown, but the handler does
                    // not return, so it still tries the refresh below.
                    if (TreeViewApplicationType.Items.Count <= 0)
                    {
                        System.Windows.Forms.Application.DoEvents();
                        string sMsgPlease_Contact = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                                                            Bratemex.LanguageResources.Resource.resPlsContWelvatec,
                                                            SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);

                        frmMessageBox.ShowMsg(sMsgPlease_Contact,
                            string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                                                                  Bratemex.LanguageResources.Resource.resValveFinder,
                                                                  SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol),
                                                        frmMessageBox.MessageBoxButtons.OK,
                                                        frmMessageBox.MessageBoxIcons.Info);

                    }
                    // Mode 1 uses basic validation and every other mode uses expert validation, so
                    // here, unlike in the first block, a mode outside 1 to 3 is validated as
                    // expert. RefreshValveFinder runs only when the chosen validation returns
                    // true.
                    if (SGlobal.clsGlobalVariables.G_iProjectMode == 1)
                    {
                        if (ValidateBasicMode_Input())
                        {
                            RefreshValveFinder();
                        }
                    }
                    else
                    {
                        if (ValidateExpertMode_Input())
                        {
                            RefreshValveFinder();
                        }
                    }
                }

                // The selection controls are hidden and the label texts emptied. The labels'
                // visibility, both borders and the button image are left as they are.
                if (isServiceConditionEmpty)
                {
                    lblArticle.Text = lblValveSelection.Text = "  ";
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
                    TreeViewApplicationType.Visibility = System.Windows.Visibility.Hidden;
                }
            }
            catch (Exception ex)
            {
                // ex.ToString() includes the exception type, message and stack trace, all of which
                // go into the error box. The trailing true is passed to frmMessageBox.ShowMsg as
                // it stands.
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
            finally
            {
                // Runs after every return above and after the catch, so bIsValveFinderClick is
                // false again once the handler exits.
                bIsValveFinderClick = false;
            }
        }
        #endregion
    }
}
