/*
 * Puts the sizing form back into a "needs recalculation" state when an input text box or combo box
 * changes, decides the outlet fluid type, and fills the fluid-state letters on the valve diagram.
 * Both reset methods relabel the calculate button, clear the sizing grid, valve finder data and
 * output globals, raise the global recalculate flag and hide the flow text boxes.
 * DetermineFluidType_Outlet writes G_sOutputFluidType in SGlobal.clsGlobalVariables.Sizing, and
 * SetValveDiagramText reads that value to choose the outlet letter. Each method catches its own
 * exceptions and shows them in frmMessageBox instead of passing them on.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Bratemex
{
    /// <summary>
    /// Interaction logic for frmSizingSelection.xaml
    /// </summary>
    public partial class frmSizingSelection : Window
    {
        #region "SetButton Methods"

        /// <summary>
        /// Resets the form after a text box edit, but only when IsSetdecimalText is false; while
        /// that flag is true the whole reset is skipped.
        /// </summary>
        private void SetBtnRecalculate_Txtbox(TextBox txtbox)
        {
            try
            {
                if (IsSetdecimalText == false)

                {
                    lblCNCMessage.Visibility = Visibility.Hidden;
                    isCalculatedFlg = false;
                    // The button text is set to the Recalculate resource first, and the comparison
                    // below then picks the image and size from that text.
                    btnCalculate.Content = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resReCalculate, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);

                    if (btnCalculate.Content.ToString() == string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resCalculate, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol))
                    {
                        btnCalculate.Background = new System.Windows.Media.ImageBrush { ImageSource = new System.Windows.Media.Imaging.BitmapImage(new Uri(clsObjectClass.objfrmSizingSelection.baseDir + "/Images/button_normal_Calculate.png", UriKind.Absolute)) };
                        // Left margin plus width is 111 + 79 = 190 here and 97 + 93 = 190 in the
                        // other branch, so the button's right edge stays in the same place when
                        // the wider Recalculate image is used.
                        btnCalculate.Width = 79;
                        btnCalculate.Margin = new System.Windows.Thickness(111, 16, 0, 0);
                    }
                    else
                    {
                        btnCalculate.Background = new System.Windows.Media.ImageBrush { ImageSource = new System.Windows.Media.Imaging.BitmapImage(new Uri(clsObjectClass.objfrmSizingSelection.baseDir + "/Images/button_normal_Recalculate.png", UriKind.Absolute)) };
                        btnCalculate.Width = 93;
                        btnCalculate.Margin = new System.Windows.Thickness(97, 16, 0, 0);
                    }

                    // These steps run in order inside one try block, so if any of them throws, the
                    // steps after it are not run and the form is left partly reset.
                    BindSizingGrid_RESET();
                    ClearValveFinderdata();
                    // Marks globally that the current results are stale and a new calculation is
                    // needed.
                    SGlobal.clsGlobalVariables.Sizing.G_bIsRecalculate = true;
                    txtWarningMsg.Visibility = Visibility.Hidden;

                    ClearOutputSizingGlobalData();
                    SetFlowTextBoxes();
                    lblCNCMessage.Visibility = System.Windows.Visibility.Hidden;
                    lblFlashingMessage.Visibility = System.Windows.Visibility.Hidden;
                }

            }
            catch (Exception ex)
            {
                // The full exception text, including the stack trace, is shown to the user, and
                // nothing is rethrown.
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }

        /// <summary>
        /// Hides the flow box and the three laminar boxes together; this method does not show them
        /// again.
        /// </summary>
        private void SetFlowTextBoxes()
        {
            try
            {
                txtFlow.Visibility = Visibility.Hidden;
                txtLaminorMin.Visibility = Visibility.Hidden;
                txtLaminorNormal.Visibility = Visibility.Hidden;
                txtLaminorMax.Visibility = Visibility.Hidden;
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }

        }

        #endregion

        #region "Determining Fluid Type"
        /// <summary>
        /// Sets the global output fluid type from the outlet pressure of case txtNo compared with
        /// vapourpressure and from the input fluid type.
        /// </summary>
        private void DetermineFluidType_Outlet(int txtNo, double vapourpressure)
        {
            TextBox txtOutletPressure = null;
            double dOuletPressure = 0;

            try
            {
                // Mode 1 always reads txtOutletPressure3 whatever txtNo is. Modes 2 and 3 look the
                // box up by name, for example txtNo 2 gives "txtOutletPressure2". For any other
                // mode the box stays null, and the Text access below throws into the catch.
                if (SGlobal.clsGlobalVariables.G_iProjectMode == 1)
                {
                    txtOutletPressure = this.txtOutletPressure3;
                }
                else if (SGlobal.clsGlobalVariables.G_iProjectMode == 2 || SGlobal.clsGlobalVariables.G_iProjectMode == 3)
                {
                    txtOutletPressure = (TextBox)pnlServiceCondition.FindName("txtOutletPressure" + txtNo);
                }

                // An empty outlet pressure leaves G_sOutputFluidType as it was.
                if (txtOutletPressure.Text != "")
                {
                    //Check the decimal value is valid one or invalid , if valid it return true and cast it into decimal value
                    //if decimal value is not corrent one it returns 0
                    if (!double.TryParse(txtOutletPressure.Text, out dOuletPressure))
                    {
                        // Text that will not parse counts as 0. For example, "abc" with a vapour
                        // pressure of 2.5 gives 0 < 2.5, so the result is two-phase.
                        dOuletPressure = 0;
                    }
                    else
                    {
                        // Only reached after TryParse succeeded, and both calls use the current
                        // culture, so this gives the same value TryParse produced.
                        dOuletPressure = Convert.ToDouble(txtOutletPressure.Text);
                    }

                    // Two-phase is chosen if the outlet is below vapour pressure or the input is
                    // already two-phase under either enum name.
                    if (dOuletPressure < vapourpressure || SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.IsTwoPhase.ToString() || SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.Is2Phase.ToString())
                    {
                        SGlobal.clsGlobalVariables.Sizing.G_sOutputFluidType = SGlobal.clsGlobalVariables.e_FluidType.IsTwoPhase.ToString();

                        // A liquid-flashing-from-liquid input overrides the two-phase result. For
                        // example, outlet 1.0, vapour 3.0 and input IsLiquidFlashingFromLiquid
                        // gives IsLiquid.
                        if (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.IsLiquidFlashingFromLiquid.ToString())
                        {
                            SGlobal.clsGlobalVariables.Sizing.G_sOutputFluidType = SGlobal.clsGlobalVariables.e_FluidType.IsLiquid.ToString();
                        }
                    }
                    else if (!(dOuletPressure < vapourpressure))
                    {

                        if (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.Is2Phase.ToString() ||
                            SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.IsTwoPhase.ToString())
                        {
                            SGlobal.clsGlobalVariables.Sizing.G_sOutputFluidType = SGlobal.clsGlobalVariables.e_FluidType.IsTwoPhase.ToString();
                        }
                        else
                        {
                            // For example, outlet 5.0, vapour 2.0 and input Liquid gives IsLiquid.
                            SGlobal.clsGlobalVariables.Sizing.G_sOutputFluidType = SGlobal.clsGlobalVariables.e_FluidType.IsLiquid.ToString();

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }

        #endregion

        #region "Methods to set TextBlock Text on Diagram"

        /// <summary>
        /// Shows the valve diagram once one case has both inlet pressure and temperature filled in,
        /// then sets the inlet and outlet letters, L for liquid and G otherwise.
        /// </summary>
        private void SetValveDiagramText()
        {
            bool bIsAllPressTempSet = false;
            try
            {

                // Mode 1 checks only case 1. Modes 2 and 3 accept the first of cases 1 to 3 that
                // has both fields filled.
                if (SGlobal.clsGlobalVariables.G_iProjectMode == 1)
                {
                    if (this.txtInletPressure1.Text != "" && this.txtTemperature1.Text != "")
                    {
                        bIsAllPressTempSet = true;

                    }

                }
                else if (SGlobal.clsGlobalVariables.G_iProjectMode == 2 || SGlobal.clsGlobalVariables.G_iProjectMode == 3)
                {
                    if (this.txtInletPressure1.Text != "" && this.txtTemperature1.Text != "")
                    {
                        bIsAllPressTempSet = true;
                    }
                    else if (this.txtInletPressure2.Text != "" && this.txtTemperature2.Text != "")
                    {
                        bIsAllPressTempSet = true;
                    }
                    else if (this.txtInletPressure3.Text != "" && this.txtTemperature3.Text != "")
                    {
                        bIsAllPressTempSet = true;
                    }
                }

                // This method can show the diagram but never hides it, so a diagram shown earlier
                // stays visible after the fields are cleared.
                if (bIsAllPressTempSet)
                {
                    SetVisibilityValveDiagram(bIsAllPressTempSet);
                }

                // Only Liquid and IsLiquidFlashingFromLiquid inputs give "L". Two-phase and every
                // other input type give "G".
                if (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.Liquid.ToString() || SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.IsLiquidFlashingFromLiquid.ToString())
                {
                    this.txtInputFluidState.Text = "L";
                }
                else
                {
                    this.txtInputFluidState.Text = "G";
                }


                // The outlet is "L" when the output is liquid or the input flashes from liquid,
                // except when the input is Is2Phase, which always gives "G".
                if ((SGlobal.clsGlobalVariables.Sizing.G_sOutputFluidType == SGlobal.clsGlobalVariables.e_FluidType.IsLiquid.ToString() || SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.IsLiquidFlashingFromLiquid.ToString())
                    && SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType != SGlobal.clsGlobalVariables.e_FluidType.Is2Phase.ToString())
                {
                    this.txtOutputFluidState.Text = "L";
                }
                else
                {
                    if (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.Is2Phase.ToString())
                    {
                        // This also rewrites the global output type. For example, input Is2Phase
                        // with output IsLiquid shows "G" and changes G_sOutputFluidType to
                        // IsTwoPhase.
                        SGlobal.clsGlobalVariables.Sizing.G_sOutputFluidType = SGlobal.clsGlobalVariables.e_FluidType.IsTwoPhase.ToString();
                    }

                    this.txtOutputFluidState.Text = "G";
                }

            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }

        }

        /// <summary>
        /// One chained assignment gives all seven diagram elements the same visibility. Hidden
        /// keeps their layout space, unlike Collapsed.
        /// </summary>
        private void SetVisibilityValveDiagram(bool bIsVisible)
        {
            try
            {
                if (bIsVisible)
                {
                    this.txtInputFluidState.Visibility = this.txtOutputFluidState.Visibility =
                        this.txtP1.Visibility = this.txtp2.Visibility =
                        this.txtT1.Visibility = this.txtt2.Visibility =
                        this.imgFigr.Visibility = Visibility.Visible;
                }
                else
                {
                    this.txtInputFluidState.Visibility = this.txtOutputFluidState.Visibility =
                        this.txtP1.Visibility = this.txtp2.Visibility =
                        this.txtT1.Visibility = this.txtt2.Visibility =
                        this.imgFigr.Visibility = Visibility.Hidden;
                }
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }

        }
        #endregion

        #region "ComboBox SelectionChanged event related code"

        /// <summary>
        /// Resets the form after a combo box change. Unlike the text box version, it has no
        /// IsSetdecimalText guard, it also calls InitializePED, and it does not hide
        /// lblFlashingMessage.
        /// </summary>
        private void SetBtnRecalculate_CmbBox()
        {
            try
            {
                lblCNCMessage.Visibility = Visibility.Hidden;
                isCalculatedFlg = false;
                btnCalculate.Content = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resReCalculate, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);

                if (btnCalculate.Content.ToString() == string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resCalculate, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol))
                {
                    btnCalculate.Background = new System.Windows.Media.ImageBrush { ImageSource = new System.Windows.Media.Imaging.BitmapImage(new Uri(clsObjectClass.objfrmSizingSelection.baseDir + "/Images/button_normal_Calculate.png", UriKind.Absolute)) };
                    btnCalculate.Width = 79;
                    btnCalculate.Margin = new System.Windows.Thickness(111, 16, 0, 0);
                }
                else
                {
                    btnCalculate.Background = new System.Windows.Media.ImageBrush { ImageSource = new System.Windows.Media.Imaging.BitmapImage(new Uri(clsObjectClass.objfrmSizingSelection.baseDir + "/Images/button_normal_Recalculate.png", UriKind.Absolute)) };
                    btnCalculate.Width = 93;
                    btnCalculate.Margin = new System.Windows.Thickness(97, 16, 0, 0);
                }

                BindSizingGrid_RESET();
                ClearValveFinderdata();
                // Runs after the grid and valve finder are cleared and before the recalculate flag
                // is set. If it throws, the flag, the warning message and the output globals are
                // left as they were.
                objclscommon.InitializePED();
                SGlobal.clsGlobalVariables.Sizing.G_bIsRecalculate = true;
                txtWarningMsg.Visibility = Visibility.Hidden;

                ClearOutputSizingGlobalData();
                SetFlowTextBoxes();

            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }
        #endregion

    }
}
