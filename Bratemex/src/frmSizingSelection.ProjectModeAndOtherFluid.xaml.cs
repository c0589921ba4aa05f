/*
 * These are event handlers and helpers for the sizing selection window. Hovering over the
 * Calculate, Clear Input and Valve Finder buttons swaps their background images. Changing the
 * project mode resets the shared sizing state in clsGlobalVariables and re-derives the flow-rate
 * label from the flow type stored in the database. The other-fluid routine sets up the fluid-name
 * controls and the flow-rate units from the liquid or gas state the user chose. The bIsDataLoaded
 * flag gates the mode-change reset, and both flags are toggled around the reset steps.
 */
namespace Bratemex
{
    #region References

    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;
    using SGlobal;
    using QuaroDor;

    #endregion

    /// <summary>
    /// Interaction logic for frmSizingSelection.xaml
    /// </summary>
    public partial class frmSizingSelection : Window
    {
        #region "Events"

        #region Button

        /// <summary>
        /// On mouse leave of Calculate Button change its background image accrodingly.
        /// </summary>
        /// <param name="sender">Reference of the sender object.</param>
        /// <param name="e">Event parameter.</param>
        private void btnCalculate_MouseLeave(object sender, MouseEventArgs e)
        {
            // One handler serves three buttons by switching on the control Name; a button with any
            // other name keeps its current background.
            switch ((sender as Button).Name)
            {
                case "btnCalculate":
                    // The caption is compared with the localized recalculate text, formatted for
                    // the preferred culture, so the normal image matches the caption; images load
                    // from baseDir as absolute URIs.
                    if ((sender as Button).Content.ToString() == string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resReCalculate, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol))
                    {
                        (sender as Button).Background = new ImageBrush { ImageSource = new BitmapImage(new Uri(this.baseDir + "/Images/button_normal_Recalculate.png", UriKind.Absolute)) };
                    }
                    else
                    {
                        (sender as Button).Background = new ImageBrush { ImageSource = new BitmapImage(new Uri(this.baseDir + "/Images/button_normal_Calculate.png", UriKind.Absolute)) };
                    }

                    // Clears the hand cursor that MouseMove set; only the Calculate button sets
                    // and clears it.
                    Mouse.OverrideCursor = null;
                    break;

                case "btnDeleteAllInput":
                    (sender as Button).Background = new ImageBrush { ImageSource = new BitmapImage(new Uri(this.baseDir + "/Images/button_normal_Clear_Input.png", UriKind.Absolute)) };
                    break;

                case "btnValvefinder":
                    (sender as Button).Background = new ImageBrush { ImageSource = new BitmapImage(new Uri(this.baseDir + "/Images/button_normal_Valve_Finder.png", UriKind.Absolute)) };
                    break;
            }
        }

        /// <summary>
        /// On mouse move of Calculate Button change its background image accrodingly.
        /// </summary>
        /// <param name="sender">Reference of the sender object.</param>
        /// <param name="e">Event parameter.</param>
        private void btnCalculate_MouseMove(object sender, MouseEventArgs e)
        {
            // Mirrors MouseLeave with the over_active images, so each pair of handlers toggles one
            // button between its two looks.
            switch ((sender as Button).Name)
            {
                case "btnCalculate":
                    // Uses the same caption test as MouseLeave, so the hover image of Calculate
                    // follows whether the button currently reads recalculate or calculate.
                    if ((sender as Button).Content.ToString() == string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resReCalculate, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol))
                    {
                        (sender as Button).Background = new ImageBrush { ImageSource = new BitmapImage(new Uri(this.baseDir + "/Images/button_over_active_Realculate.png", UriKind.Absolute)) };
                    }
                    else
                    {
                        (sender as Button).Background = new ImageBrush { ImageSource = new BitmapImage(new Uri(this.baseDir + "/Images/button_over_active_Calculate.png", UriKind.Absolute)) };
                    }

                    // Hand cursor is set only for Calculate; MouseLeave resets it to null.
                    Mouse.OverrideCursor = Cursors.Hand;
                    break;

                case "btnDeleteAllInput":
                    (sender as Button).Background = new ImageBrush { ImageSource = new BitmapImage(new Uri(this.baseDir + "/Images/button_over_active_Clear_Input.png", UriKind.Absolute)) };
                    break;

                case "btnValvefinder":
                    (sender as Button).Background = new ImageBrush { ImageSource = new BitmapImage(new Uri(this.baseDir + "/Images/button_over_active_Valve_Finder.png", UriKind.Absolute)) };
                    break;
            }
        }

        #endregion

        #region ComboBox

        /// <summary>
        /// Project mode change event.
        /// </summary>
        /// <param name="sender">Reference of the sender object.</param>
        /// <param name="e">Event parameter.</param>
        private void cboProjectMode_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            try
            {
                // The reset runs only after data has loaded; the flag is cleared at the start of
                // the reset and set again after SetFlowTextBoxes, so code that reads it during
                // SetMode and the following calls sees the form as not loaded.
                if (this.bIsDataLoaded == true)
                {
                    // Keeps the current fluid type in sCopyFluidState before it is overwritten
                    // with Gas below.
                    this.sCopyFluidState = clsGlobalVariables.Sizing.G_sInputFluidType;

                    this.IsMsgShown = false;
                    // Clears the SRV and PED calculated flags, because results from the previous
                    // mode no longer apply.
                    clsGlobalVariables.SafetyValve.IsSRVCalculated = false;
                    clsGlobalVariables.SafetyValve.IsPEDCalculated = false;
                    this.bIsDataLoaded = false;
                    // bIscallFromModeChange is true only while SetMode runs.
                    this.bIscallFromModeChange = true;
                    // Forces the fluid type to Gas before SetMode; the branch at the flow-type
                    // lookup reads whatever value is left after SetMode and the calls that follow.
                    clsGlobalVariables.Sizing.G_sInputFluidType = "Gas";
                    this.SetMode();
                    this.bIscallFromModeChange = false;
                    this.ClearValveFinderdata();
                    this.objclscommon.InitializePED();
                    this.txtOtherFluidName.Background = Brushes.White;
                    this.SetFlowTextBoxes();
                    this.bIsDataLoaded = true;
                    clsGlobalVariables.Sizing.G_bIsUserChange = false;
                    this.IsMsgShown = false;

                    //// Initialize the user preference
                    clsGlobalVariables.Sizing.G_sOutletPressureUOM = clsGlobalVariables.Sizing.G_sInletPressureUOM = this.cboInletPressureUOM.SelectedValue.ToString();
                    clsGlobalVariables.Sizing.G_sVelocityUOM = this.cboVelocityOrPipeSizeUOM.SelectedValue.ToString();

                    // Get the flow type of the selected flow rate unit from the database
                    Sizing_GetDataFromDatabase objObjectClassGetFlowType = this.objObjectClass.clsGetLiquidDataFromDatabase_Instance();
                    // Liquid and Other look up the unit under LIQUIDFLOW, Gas and Steam under
                    // GASFLOW; any other fluid type leaves the previous flowType untouched.
                    if (clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Liquid.ToString() || clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Other.ToString())
                    {
                        this._sizingDataFromDatabase.flowType = objObjectClassGetFlowType.GetFlowType_FromDatabase(this.cboFlowRateUOM.SelectedValue.ToString(), "LIQUIDFLOW");
                    }
                    else if (clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Gas.ToString() || clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Steam.ToString())
                    {
                        this._sizingDataFromDatabase.flowType = objObjectClassGetFlowType.GetFlowType_FromDatabase(this.cboFlowRateUOM.SelectedValue.ToString(), "GASFLOW");
                    }

                    // A flowType of Mass gives the label the suffix ", W"; any other value,
                    // including null, gives ", Q", so a volumetric unit would read as the
                    // flow-rate text followed by ", Q".
                    if (this._sizingDataFromDatabase.flowType == "Mass")
                    {
                        this.lblFlowrate.Text = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resFlowRt, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + ", W";
                    }
                    else if (this._sizingDataFromDatabase.flowType != "Mass")
                    {
                        this.lblFlowrate.Text = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resFlowRt, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + ", Q";
                    }

                    // Marks the global data as changed.
                    clsGlobalVariables.objclsGlobalVariables.G_bIsDataChanged = true;
                    clsGlobalVariables.objclsGlobalVariables.G_bIsDataChanged = true;
                }

                // The info icon follows the velocity-limit radio button whether or not the reset
                // ran; IsChecked is a nullable bool, so when it is null neither branch matches and
                // the visibility stays as it was.
                if (this.rbVelocityLimit.IsChecked == true)
                {
                    this.imgVelocityLimitInfo.Visibility = Visibility.Visible;
                }

                if (this.rbVelocityLimit.IsChecked == false)
                {
                    this.imgVelocityLimitInfo.Visibility = Visibility.Hidden;
                }
            }
            catch (Exception ex)
            {
                // Any exception is shown in full in an error box and is not rethrown, so the
                // window stays open.
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }

        #endregion

        #region CheckBox

        /// <summary>
        /// The other fluid operations.
        /// </summary>
        private void OtherFluidOperations()
        {
            try
            {
                // Clears the fluid property boxes and shows the name box and the state combo; the
                // similar-to checkbox is unchecked and its list hidden until it is checked again.
                this.ClearFluidPropertiesTxtBx();
                this.txtOtherFluidName.Visibility = Visibility.Visible;
                this.cboFluidStateForOther.Visibility = Visibility.Visible;
                this.chkMyFluidSimilarTo.IsChecked = false;
                this.cboSimilarFluidListForOther.Visibility = Visibility.Hidden;
                this.chkMyFluidSimilarTo.Visibility = Visibility.Visible;

                // Group and border are set to 180 so they fit the extra other-fluid controls.
                this.grpFluidName.Height = 180;
                this.brdFliudName.Height = 180;

                // Only the value Liquid takes the liquid branch; every other state is treated as
                // gas.
                if (this.cboFluidStateForOther.SelectedValue.ToString() == "Liquid")
                {
                    // Sets both sPrevFluidType and the global fluid type in one chained
                    // assignment.
                    this.sPrevFluidType = clsGlobalVariables.Sizing.G_sInputFluidType = clsGlobalVariables.e_FluidType.Liquid.ToString();
                    this.txtFluidType.Text = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resFlStInComp, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                    // Fills the unit combo with liquid units, then selects the user preference if
                    // it is set, otherwise keeps the current selection.
                    clsObjectClass.objclquaroDorSelection.PopFlowrate(this.cboFlowRateUOM, "LiquidFlow");
                    this.cboFlowRateUOM.SelectedValue = clsGlobalVariables.UserPreferances.Instance().sLiquidFlowRateUOM == null ? this.cboFlowRateUOM.SelectedValue : clsGlobalVariables.UserPreferances.Instance().sLiquidFlowRateUOM;
                    // The global flow-rate unit follows whatever the combo now holds.
                    clsGlobalVariables.Sizing.G_sFlowrateUOM = this.cboFlowRateUOM.SelectedValue.ToString();
                }
                else
                {
                    // Gas branch: the same steps as the liquid branch, but with the
                    // compressible-state text and gas flow units.
                    this.sPrevFluidType = clsGlobalVariables.Sizing.G_sInputFluidType = clsGlobalVariables.e_FluidType.Gas.ToString();
                    this.txtFluidType.Text = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resFlStComp, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                    clsObjectClass.objclquaroDorSelection.PopFlowrate(this.cboFlowRateUOM, "GasFlow");
                    // As in the liquid branch, a null gas preference leaves the current selection
                    // in place.
                    this.cboFlowRateUOM.SelectedValue = clsGlobalVariables.UserPreferances.Instance().sGasFlowRateUOM == null ? this.cboFlowRateUOM.SelectedValue : clsGlobalVariables.UserPreferances.Instance().sGasFlowRateUOM;
                    clsGlobalVariables.Sizing.G_sFlowrateUOM = this.cboFlowRateUOM.SelectedValue.ToString();
                }
            }
            catch (Exception ex)
            {
                // Errors are reported the same way as in the mode-change handler and are not
                // rethrown.
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }
    }
    #endregion
    #endregion
}
