/*
 * Keeps the menu bar's button images and enabled states in step with the loaded project and
 * quick-sizing mode, and fills the form's visible text from localized resources.
 * setSelectedButtonBackground resets the top-level menu buttons to their normal images and enables
 * or disables Item, Save As and Export to CSV from the global project name, the quick-sizing flag
 * and the line item count. It then gives the clicked button its active image. MnuItm_Click and
 * MnuUti_Click call it first and then toggle their own sub-menu row, replacing the background it
 * just set. ContentRendered opens a pending project, and SetUILanguage formats each label with the
 * preferred culture.
 */
using System;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using SGlobal;
using System.Reflection.Emit;
using Microsoft.Win32;

namespace Bratemex
{
    /// <summary>
    /// Interaction logic for frmSizingSelection.xaml
    /// </summary>
    public partial class frmSizingSelection
    {
        /// <summary>
        /// Shared by the menu click handlers, which pass their own sender through. The method works
        /// in two passes: first every affected button gets a normal or disabled image, then the
        /// sender alone gets its active image. That order means only one top-level button looks
        /// selected at a time. Each image is loaded from an absolute URI built on baseDir, so
        /// baseDir must form a valid absolute path or URI base.
        /// </summary>
        public void setSelectedButtonBackground(object sender, RoutedEventArgs e)
        {
            // Any exception while building brushes or reading the sender lands in the catch below,
            // including one that has nothing to do with images, such as a failed image load or a
            // null sender cast.
            try
            {
                // Stretch.None draws the image at its native pixel size and TileMode.None stops it
                // from repeating, so each image file must already match the button's size.
                MnuPrj.Background = new ImageBrush()
                {
                    ImageSource =
                        new BitmapImage(new Uri(baseDir + @"/Images/button_normal_Project.png", UriKind.Absolute)),
                    Stretch = Stretch.None,
                    TileMode = TileMode.None
                };
                // An empty project name means no project is loaded, so Item, Save As and Export to
                // CSV are switched off together and shown with their disabled images. A null name
                // does not equal string.Empty and takes the else branch instead.
                if (clsGlobalVariables.objclsGlobalVariables.G_sProjectName == string.Empty)
                {
                    //Item menu
                    MnuItm.IsEnabled = false;
                    MnuItm.Background = new ImageBrush()
                    {
                        ImageSource =
                             new BitmapImage(new Uri(baseDir + @"/Images/button_disable_Item.png", UriKind.Absolute)),
                        Stretch = Stretch.None,
                        TileMode = TileMode.None
                    };
                    //Save as
                    mnuSaveAs.IsEnabled = false;
                    mnuSaveAs.Background = new ImageBrush()
                    {
                        ImageSource =
                             new BitmapImage(new Uri(baseDir + @"/Images/button_disable_Save_As.png", UriKind.Absolute)),
                        Stretch = Stretch.None,
                        TileMode = TileMode.None
                    };
                    //export to csv
                    mnuExportToCsv.IsEnabled = false;
                    mnuExportToCsv.Background = new ImageBrush()
                    {
                        ImageSource =
                             new BitmapImage(new Uri(baseDir + @"/Images/button_disable_Export_to_CSV.png", UriKind.Absolute)),
                        Stretch = Stretch.None,
                        TileMode = TileMode.None
                    };
                }
                else
                {
                    // In quick-sizing mode this block is skipped, so Item and Save As keep
                    // whatever enabled state and image they already had. They are not re-enabled
                    // here.
                    if(!clsGlobalVariables.objclsGlobalVariables.bQuickSizing)
                    {
                        //Item menu 
                        MnuItm.IsEnabled = true;
                        MnuItm.Background = new ImageBrush()
                        {
                            ImageSource =
                                 new BitmapImage(new Uri(baseDir + @"/Images/button_normal_Item.png", UriKind.Absolute)),
                            Stretch = Stretch.None,
                            TileMode = TileMode.None
                        };
                        //Save as
                        mnuSaveAs.IsEnabled = true;
                        mnuSaveAs.Background = new ImageBrush()
                        {
                            ImageSource =
                                 new BitmapImage(new Uri(baseDir + @"/Images/button_normal_Save_As.png", UriKind.Absolute)),
                            Stretch = Stretch.None,
                            TileMode = TileMode.None
                        };
                    }
                    if (clsGlobalVariables.objclsGlobalVariables.G_sProjectName == string.Empty)
                    {
                        //export to csv
                        mnuExportToCsv.IsEnabled = false;
                        mnuExportToCsv.Background = new ImageBrush()
                        {
                            ImageSource =
                                 new BitmapImage(new Uri(baseDir + @"/Images/button_disable_Export_to_CSV.png", UriKind.Absolute)),
                            Stretch = Stretch.None,
                            TileMode = TileMode.None
                        };
                    }
                    else if (cboLineItemList.Items.Count > 0)
                    {
                        //export to csv
                        mnuExportToCsv.IsEnabled = true;
                        // Export to CSV is enabled only when a project name is set and
                        // cboLineItemList holds at least one entry. For example, a project named
                        // with zero line items falls through to the final else and stays disabled.
                        mnuExportToCsv.Background = new ImageBrush()
                        {
                            ImageSource =
                                 new BitmapImage(new Uri(baseDir + @"/Images/button_normal_Export_to_CSV.png", UriKind.Absolute)),
                            Stretch = Stretch.None,
                            TileMode = TileMode.None
                        };
                    }
                    else
                    {
                        //export to csv
                        mnuExportToCsv.IsEnabled = false;
                        mnuExportToCsv.Background = new ImageBrush()
                        {
                            ImageSource =
                                 new BitmapImage(new Uri(baseDir + @"/Images/button_disable_Export_to_CSV.png", UriKind.Absolute)),
                            Stretch = Stretch.None,
                            TileMode = TileMode.None
                        };
                    }
                }
                
                // The Utilities button always returns to its normal image here; the switch below
                // restores the active image only if Utilities was the sender.
                MnuUti.Background = new ImageBrush()
                {
                    ImageSource =
                        new BitmapImage(new Uri(baseDir + @"/Images/button_normal_Utilities.png", UriKind.Absolute)),
                    Stretch = Stretch.None,
                    TileMode = TileMode.None
                };
                // The Quick Sizing button looks active whenever the txtQuickSizing header is
                // visible, whichever button was clicked. This keeps the mode visibly marked while
                // the user works in other menus.
                if (txtQuickSizing.Visibility != System.Windows.Visibility.Visible)
                {
                    mnuQuickSizing.Background = new ImageBrush()
                    {
                        ImageSource =
                            new BitmapImage(new Uri(baseDir + @"/Images/button_normal_Quick_Sizing.png", UriKind.Absolute)),
                        Stretch = Stretch.None,
                        TileMode = TileMode.None
                    };
                }
                else
                {
                    mnuQuickSizing.Background = new ImageBrush()
                    {
                        ImageSource =
                            new BitmapImage(new Uri(baseDir + @"/Images/button_over_active_Quick_Sizing.png", UriKind.Absolute)),
                        Stretch = Stretch.None,
                        TileMode = TileMode.None
                    };
                }

                // Project and Report are reset last, just before the switch, so the sender check
                // below is the final word on which of them looks active.
                MnuPrj.Background = new ImageBrush()
                {
                    ImageSource =
                        new BitmapImage(new Uri(baseDir + @"/Images/button_normal_Project.png", UriKind.Absolute)),
                    Stretch = Stretch.None,
                    TileMode = TileMode.None
                };
                mnuReport.Background = new ImageBrush()
                {
                    ImageSource =
                        new BitmapImage(new Uri(baseDir + @"/Images/button_normal_Report.png", UriKind.Absolute)),
                    Stretch = Stretch.None,
                    TileMode = TileMode.None
                };

                // The case labels must match the buttons' names exactly, including their mixed
                // capitalisation. If sender is not a Button, the as-cast yields null, reading Name
                // throws, and the catch shows the image error message.
                switch ((sender as System.Windows.Controls.Button).Name)
                {
                    // Only the sender receives an active image; the other buttons keep the normal
                    // or disabled images set above.
                    case "MnuPrj":
                        (sender as System.Windows.Controls.Button).Background = new ImageBrush()
                        {
                            ImageSource =
                                new BitmapImage(new Uri(baseDir + @"/Images/button_over_active_Project.png", UriKind.Absolute)),
                            Stretch = Stretch.None,
                            TileMode = TileMode.None
                        };                        
                        break;
                    // The active Item image is applied even when Item was disabled above, because
                    // a disabled button raises no click and so cannot be the sender.
                    case "MnuItm":
                        (sender as System.Windows.Controls.Button).Background = new ImageBrush()
                        {
                            ImageSource =
                                new BitmapImage(new Uri(baseDir + @"/Images/button_over_active_Item.png", UriKind.Absolute)),
                            Stretch = Stretch.None,
                            TileMode = TileMode.None
                        };                        
                        break;
                    // Mirrors the Project case for Utilities, replacing the normal image set a few
                    // lines earlier.
                    case "MnuUti":
                        (sender as System.Windows.Controls.Button).Background = new ImageBrush()
                        {
                            ImageSource =
                                new BitmapImage(new Uri(baseDir + @"/Images/button_over_active_Utilities.png", UriKind.Absolute)),
                            Stretch = Stretch.None,
                            TileMode = TileMode.None
                        };
                        break;
                    // Here the choice rests on the bQuickSizing flag rather than on header
                    // visibility. It therefore overwrites whatever image the visibility check
                    // above chose for this button.
                    case "mnuQuickSizing":
                        // With the flag off, the clicked Quick Sizing button shows its normal
                        // image, so a click alone does not mark it active.
                        if (!clsGlobalVariables.objclsGlobalVariables.bQuickSizing)
                        {
                            (sender as System.Windows.Controls.Button).Background = new ImageBrush()
                            {
                                ImageSource =
                                    new BitmapImage(new Uri(baseDir + @"/Images/button_normal_Quick_Sizing.png", UriKind.Absolute)),
                                Stretch = Stretch.None,
                                TileMode = TileMode.None
                            };
                        }
                        else
                        {
                            (sender as System.Windows.Controls.Button).Background = new ImageBrush()
                            {
                                ImageSource =
                                    new BitmapImage(new Uri(baseDir + @"/Images/button_over_active_Quick_Sizing.png", UriKind.Absolute)),
                                Stretch = Stretch.None,
                                TileMode = TileMode.None
                            };
                        }
                        break;
                    // Report gets its active image the same way as Project.
                    case "mnuReport":
                        (sender as System.Windows.Controls.Button).Background = new ImageBrush()
                        {
                            ImageSource =
                                new BitmapImage(new Uri(baseDir + @"/Images/button_over_active_Report.png", UriKind.Absolute)),
                            Stretch = Stretch.None,
                            TileMode = TileMode.None
                        };
                        break;
                    // Any other sender name, such as a sub-menu button, gets no active image. The
                    // reset above has still taken effect.
                    default:
                        break;
                }
            }
            catch (Exception ep)
            {
                // The full exception text is shown under an image-resource title, whatever the
                // exception's actual cause was.
                frmMessageBox.ShowMsg(ep.ToString(), "Image resource for menu background not found.",
                    frmMessageBox.MessageBoxButtons.OK,
                    frmMessageBox.MessageBoxIcons.Error, true);
            }
        }

        /// <summary>
        /// Toggles the Item sub-menu row open or closed and keeps the Item and Quick Sizing images
        /// consistent with that state.
        /// </summary>
        private void MnuItm_Click(object sender, RoutedEventArgs e)
        {
            // Runs first so the background assignments below can override the image it gives the
            // Item button.
            setSelectedButtonBackground(sender, e);
            // mnuItemADD's visibility is the open or closed flag for the whole Item row. A
            // Collapsed value matches neither branch, so nothing is toggled and only the images
            // from the call above remain.
            if (mnuItemADD.Visibility == System.Windows.Visibility.Hidden)
            {
                //Set prj Font style
                MnuPrj.FontWeight = System.Windows.FontWeights.Normal;
                //Set Utilities Font style
                MnuUti.FontWeight = System.Windows.FontWeights.Normal;

                // Called with only the second argument true; the Utilities handler passes only the
                // third, so each position appears to pick one menu's row.
                SetMenueVisibility(false, true, false);

                //Set Item menu background image
                MnuItm.Background = new ImageBrush()
                {
                    ImageSource =
                        new BitmapImage(new Uri(baseDir + @"/Images/button_over_active_Item.png", UriKind.Absolute)),
                    Stretch = Stretch.None,
                    TileMode = TileMode.None
                };
            }
            else if (mnuItemADD.Visibility == System.Windows.Visibility.Visible)
            {
                //Set Item Font style
                MnuItm.FontWeight = System.Windows.FontWeights.Normal;
                //Hide all sub menus
                mnuItemADD.Visibility = System.Windows.Visibility.Hidden;
                // Hidden, unlike Collapsed, keeps the layout space of the sub-menu buttons, so the
                // surrounding controls do not shift when the row closes.
                mnuItemsave.Visibility = System.Windows.Visibility.Hidden;
                mnuItemCopy.Visibility = System.Windows.Visibility.Hidden;
                mnuItemDelete.Visibility = System.Windows.Visibility.Hidden;
                mnuItemCompare.Visibility = System.Windows.Visibility.Hidden;

                //Set Item menu background image
                MnuItm.Background = new ImageBrush()
                {
                    ImageSource =
                        new BitmapImage(new Uri(baseDir + @"/Images/button_normal_Item.png", UriKind.Absolute)),
                    Stretch = Stretch.None,
                    TileMode = TileMode.None
                };
            }
            // In quick-sizing mode the Quick Sizing image is set again from the header's
            // visibility, replacing the flag-based image setSelectedButtonBackground may have set.
            // Outside that mode the earlier image stays.
            if (clsGlobalVariables.objclsGlobalVariables.bQuickSizing)
            {
                // A visible header means quick sizing is on screen, so the button keeps its active
                // image; otherwise it is shown as normal.
                if (txtQuickSizing.Visibility == System.Windows.Visibility.Visible)
                    mnuQuickSizing.Background = new ImageBrush()
                    {
                        ImageSource =
                            new BitmapImage(new Uri(baseDir + @"/Images/button_over_active_Quick_Sizing.png", UriKind.Absolute)),
                        Stretch = Stretch.None,
                        TileMode = TileMode.None
                    };
                else
                {
                    mnuQuickSizing.Background = new ImageBrush()
                    {
                        ImageSource =
                            new BitmapImage(new Uri(baseDir + @"/Images/button_normal_Quick_Sizing.png", UriKind.Absolute)),
                        Stretch = Stretch.None,
                        TileMode = TileMode.None
                    };
                }
            }
        }

        /// <summary>
        /// Toggles the Utilities sub-menu row in the same way MnuItm_Click toggles the Item row,
        /// using mnuFlangeHelper's visibility as the open or closed flag.
        /// </summary>
        private void MnuUti_Click(object sender, RoutedEventArgs e)
        {
            // Called before the toggle so the Utilities image set below wins over the one applied
            // there.
            setSelectedButtonBackground(sender, e);
            // As in the Item handler, a Collapsed mnuFlangeHelper matches neither branch and
            // leaves the row unchanged.
            if (mnuFlangeHelper.Visibility == System.Windows.Visibility.Hidden)
            {
                //Set prj Font style
                MnuPrj.FontWeight = System.Windows.FontWeights.Normal;
                //Set Item Font style
                MnuItm.FontWeight = System.Windows.FontWeights.Normal;

                // Only the third argument is true, selecting the Utilities row in the same
                // positional pattern used by the Item handler.
                SetMenueVisibility(false, false, true);

                //Set Utilities menu background image
                MnuUti.Background = new ImageBrush()
                {
                    ImageSource =
                        new BitmapImage(new Uri(baseDir + @"/Images/button_over_active_Utilities.png", UriKind.Absolute)),
                    Stretch = Stretch.None,
                    TileMode = TileMode.None
                };
            }
            else if (mnuFlangeHelper.Visibility == System.Windows.Visibility.Visible)
            {
                //Set Utilities Font style
                MnuUti.FontWeight = System.Windows.FontWeights.Normal;
                //Hide all sub menus
                mnuFlangeHelper.Visibility = System.Windows.Visibility.Hidden;
                mnuPED.Visibility = System.Windows.Visibility.Hidden;
                // Export to CSV sits in the Utilities row, so closing the row hides it; its
                // enabled state from setSelectedButtonBackground is not changed by hiding it.
                mnuExportToCsv.Visibility = System.Windows.Visibility.Hidden;
                //Set Utilities menu background image
                MnuUti.Background = new ImageBrush()
                {
                    ImageSource =
                        new BitmapImage(new Uri(baseDir + @"/Images/button_normal_Utilities.png", UriKind.Absolute)),
                    Stretch = Stretch.None,
                    TileMode = TileMode.None
                };
            }
            // Same quick-sizing re-check as in the Item handler, so the Quick Sizing image follows
            // header visibility after any Utilities click.
            if (clsGlobalVariables.objclsGlobalVariables.bQuickSizing)
            {
                // With the header visible the active image is restored; with it hidden the normal
                // image is shown.
                if (txtQuickSizing.Visibility == System.Windows.Visibility.Visible)
                    mnuQuickSizing.Background = new ImageBrush()
                    {
                        ImageSource =
                            new BitmapImage(new Uri(baseDir + @"/Images/button_over_active_Quick_Sizing.png", UriKind.Absolute)),
                        Stretch = Stretch.None,
                        TileMode = TileMode.None
                    };
                else
                {
                    mnuQuickSizing.Background = new ImageBrush()
                    {
                        ImageSource =
                            new BitmapImage(new Uri(baseDir + @"/Images/button_normal_Quick_Sizing.png", UriKind.Absolute)),
                        Stretch = Stretch.None,
                        TileMode = TileMode.None
                    };
                }
            }
        }

        /// <summary>
        /// ContentRendered is raised after the window has first drawn its content, so a project
        /// load requested beforehand runs against a visible, fully built form.
        /// </summary>
        private void Bratemex_ContentRendered(object sender, EventArgs e)
        {
            // When bProjectToOpen is false, nothing happens here and the form opens without
            // loading a project.
            if (bProjectToOpen)
            {
                OpenProjectFromFile();
            }
        }

        /// <summary>
        /// Fills each label, button, check box and grid header with a resource string formatted
        /// under the preferred culture. sPrefLangCultureSymbol is passed as argument {0}, so a
        /// resource text without a placeholder comes through unchanged. A text with stray braces
        /// makes string.Format throw.
        /// </summary>
        private void SetUILanguage()
        {
            // Assignments run in order, so if one of them throws, the controls before it keep
            // their new text and those after it keep their old text.
            try
            {
                // Each call is string.Format(culture, format, arg), so PrefmyLangCultureInfo
                // decides number and date formatting inside the resource text.
                lblSizingInput.Text = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.requaroDorInput, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                lblCNCMessage.Text = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resCNC, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);

                txtblkRegType.Text = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resRegTyp, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);

                txtblkFluid.Text = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resFluidNm, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);

                txtFluidType.Text = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resFluidState, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);

                chkShowProperties.Content = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resShFlProp, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);

                txtBlockTag.Text = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resTagNo, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                lblInletPressure.Text = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resInPress, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);

                lblOutletPressure.Text = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resOutPress, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);

                txtTempereture.Text = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resTemp, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);

                lblFlowrate.Text = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resFlowRate, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);

                rbVelocityLimit.Content = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resVelocityLimit, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);

                rbPipeSize.Content = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resPipeSize, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);

                lblVapourPressureOrSpecificheatratio.Text = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resVepPress, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);

                lblCriticalPressureOrMolecularwt.Text = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resCriticalPress, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);

                lblRelativeDensity.Text = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resDensity, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);

                lblAbsoluteViscosityOrComressibilityFactor.Text = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resAbsViscosity, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);

                btnCalculate.Content = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resCalculate, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);

                btnDeleteAllInput.Content = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resClearInput, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);

                btnValvefinder.Content = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resValveFinder, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);

                lblOurSolution.Text = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resOurSolu, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);

                txtWarningMsg.Text = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resWarSugg, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);

                txtMaterial.Text = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resMaterial, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);

                txtConnection.Text = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resConnections, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);

                txtElastomers.Text = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resElastomers, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);

                txtblkType.Text = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resType, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);

                txtblkApplication.Text = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resApplication, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);

                lblArticle.Text = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resArticleDescription, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);

                lblValveSelection.Text = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resValveSelection, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);

                lblMax.Text = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resMax, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);


                lblNormal.Text = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resNorm, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);

                lblMin.Text = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resMin, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);

                // The Quick Sizing header text is set here; its visibility is what the menu
                // handlers test to choose the Quick Sizing image.
                txtQuickSizing.Text = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resQuickSizingHeader, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);

                // The columns are addressed by position 0 to 5, so grdSizing must have at least
                // six columns. Otherwise an index exception ends the method in the catch below.
                grdSizing.Columns[0].Header = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resCalculations, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                grdSizing.Columns[1].Header = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resUnits, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                grdSizing.Columns[2].Header = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resSolution, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                // The Min, Norm and Max column headers use the same resources as lblMin, lblNormal
                // and lblMax, so the labels and the grid headers always match.
                grdSizing.Columns[3].Header = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resMin, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                grdSizing.Columns[4].Header = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resNorm, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                grdSizing.Columns[5].Header = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resMax, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);

                // The last assignment in the try block; a failure anywhere earlier leaves this
                // check box with its previous text.
                chkMyFluidSimilarTo.Content = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resMyFlSimiTo, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
              
            }
            catch (Exception ep)
            {
                // The method name is prefixed to the exception text so this message can be told
                // apart from other errors reported through frmMessageBox.
                frmMessageBox.ShowMsg("SetUILanguage() : " + ep.ToString(), "ValvePilot",
                    frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error);
            }
        }
    }
}
