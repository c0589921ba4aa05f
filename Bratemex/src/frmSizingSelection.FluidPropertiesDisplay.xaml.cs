/*
 * Keeps the fluid-property part of the sizing window consistent with its current inputs, and
 * filters key presses in its numeric boxes. ShowFluidProperties reads the bShowProperties flag,
 * the project-mode combo and the shared string G_sInputFluidType. It then sets the visibility,
 * enabled state and label text of the vapour-pressure, critical-pressure, density and viscosity
 * rows, and lays out the pipe-size/velocity boxes from the radio buttons. The steam check runs
 * after the mode and gas/liquid blocks, so steam overrides them. ValidateDecimal accepts or
 * rejects a key by the current culture's decimal separator and records whether Delete was pressed
 * in IsDeletePressed.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Bratemex.LanguageResources;
using SGlobal;
using QuaroDor;
using System.Windows.Threading;
namespace Bratemex
{
    /// <summary>
    /// Interaction logic for frmSizingSelection.xaml
    /// </summary>
    public partial class frmSizingSelection : Window
    {
        #region Method

        /// <summary>
        /// Show fluid properties
        /// </summary>
        private void ShowFluidProperties()
        {
            //* Fluid property
            try
            {

                // When the flag is off, the else branch hides every property row, whatever the
                // mode. SelectedValue is unboxed straight to int below, so a null or non-int
                // selection throws and ends in the catch block's error dialog.
                if (bShowProperties == true)
                {
                    // SizingCheck shows only column 1 of each property and hides columns 2 and 3.
                    // IsEnabled is not set here, so boxes disabled by an earlier
                    // CalculateRatedCapacity call stay disabled.
                    if ((int)cboProjectMode.SelectedValue == (int)clsGlobalVariables.e_CaculationType.SizingCheck)
                    {
                        // A chained assignment is evaluated right to left, so all three controls
                        // end up Visible.
                        txtVapourPressure1.Visibility = lblVapourPressureOrSpecificheatratio.Visibility = lblVapourPressureUOM.Visibility = Visibility.Visible;

                        txtCriticalPressureOrMolecularWt1.Visibility = lblCriticalPressureOrMolecularwt.Visibility = lblCriticalPressureUOM.Visibility = Visibility.Visible;

                        txtDensity1.Visibility = txtAbsoluteViscosityOrZ1.Visibility = Visibility.Visible;

                        txtVapourPressure2.Visibility = txtVapourPressure3.Visibility = Visibility.Hidden;

                        txtCriticalPressureOrMolecularWt2.Visibility = txtCriticalPressureOrMolecularWt3.Visibility = Visibility.Hidden;

                        txtDensity2.Visibility = txtDensity3.Visibility = Visibility.Hidden;

                        txtAbsoluteViscosityOrZ2.Visibility = txtAbsoluteViscosityOrZ3.Visibility = Visibility.Hidden;

                        lblAbsoluteViscosityOrComressibilityFactor.Visibility = Visibility.Visible;
                        lblRelativeDensity.Visibility = Visibility.Visible;
                        cboDensityUOM.Visibility = Visibility.Visible;
                    }
                    else if ((int)cboProjectMode.SelectedValue == (int)clsGlobalVariables.e_CaculationType.CalculateRatedCapacity)
                    {
                        // CalculateRatedCapacity shows all three columns but makes every property
                        // box read-only below. A mode value matching none of the three branches
                        // leaves the rows as they were.
                        txtVapourPressure1.Visibility = lblVapourPressureOrSpecificheatratio.Visibility = lblVapourPressureUOM.Visibility = Visibility.Visible;

                        txtCriticalPressureOrMolecularWt1.Visibility = lblCriticalPressureOrMolecularwt.Visibility = lblCriticalPressureUOM.Visibility = Visibility.Visible;

                        txtVapourPressure2.Visibility = txtVapourPressure3.Visibility = Visibility.Visible;

                        txtCriticalPressureOrMolecularWt2.Visibility = txtCriticalPressureOrMolecularWt3.Visibility = Visibility.Visible;

                        txtDensity1.Visibility = txtDensity2.Visibility = txtDensity3.Visibility = Visibility.Visible;

                        txtAbsoluteViscosityOrZ1.Visibility = txtAbsoluteViscosityOrZ2.Visibility = txtAbsoluteViscosityOrZ3.Visibility = Visibility.Visible;

                        lblRelativeDensity.Visibility = Visibility.Visible;
                        lblAbsoluteViscosityOrComressibilityFactor.Visibility = Visibility.Visible;
                        cboDensityUOM.Visibility = Visibility.Visible;

                        //!Disable Fluid property
                        txtVapourPressure1.IsEnabled = false;
                        txtVapourPressure2.IsEnabled = false;
                        txtVapourPressure3.IsEnabled = false;

                        txtCriticalPressureOrMolecularWt1.IsEnabled = false;
                        txtCriticalPressureOrMolecularWt2.IsEnabled = false;
                        txtCriticalPressureOrMolecularWt3.IsEnabled = false;

                        txtDensity1.IsEnabled = false;
                        txtDensity2.IsEnabled = false;
                        txtDensity3.IsEnabled = false;

                        txtAbsoluteViscosityOrZ1.IsEnabled = false;
                        txtAbsoluteViscosityOrZ2.IsEnabled = false;
                        txtAbsoluteViscosityOrZ3.IsEnabled = false;

                    }
                    else if ((int)cboProjectMode.SelectedValue == (int)clsGlobalVariables.e_CaculationType.CalculateRequiredSize)
                    {
                        // CalculateRequiredSize shows the same controls as CalculateRatedCapacity,
                        // but makes them editable again. This undoes the disabling from that mode
                        // when the user switches modes.
                        txtVapourPressure1.Visibility = lblVapourPressureOrSpecificheatratio.Visibility = lblVapourPressureUOM.Visibility = Visibility.Visible;

                        txtCriticalPressureOrMolecularWt1.Visibility = lblCriticalPressureOrMolecularwt.Visibility = lblCriticalPressureUOM.Visibility = Visibility.Visible;

                        txtVapourPressure2.Visibility = txtVapourPressure3.Visibility = Visibility.Visible;

                        txtCriticalPressureOrMolecularWt2.Visibility = txtCriticalPressureOrMolecularWt3.Visibility = Visibility.Visible;

                        txtDensity1.Visibility = txtDensity2.Visibility = txtDensity3.Visibility = Visibility.Visible;

                        txtAbsoluteViscosityOrZ1.Visibility = txtAbsoluteViscosityOrZ2.Visibility = txtAbsoluteViscosityOrZ3.Visibility = Visibility.Visible;
                        lblRelativeDensity.Visibility = Visibility.Visible;
                        lblAbsoluteViscosityOrComressibilityFactor.Visibility = Visibility.Visible;
                        cboDensityUOM.Visibility = Visibility.Visible;

                        //!Enable Fluid property
                        txtVapourPressure1.IsEnabled = true;
                        txtVapourPressure2.IsEnabled = true;
                        txtVapourPressure3.IsEnabled = true;

                        txtCriticalPressureOrMolecularWt1.IsEnabled = true;
                        txtCriticalPressureOrMolecularWt2.IsEnabled = true;
                        txtCriticalPressureOrMolecularWt3.IsEnabled = true;

                        txtDensity1.IsEnabled = true;
                        txtDensity2.IsEnabled = true;
                        txtDensity3.IsEnabled = true;

                        txtAbsoluteViscosityOrZ1.IsEnabled = true;
                        txtAbsoluteViscosityOrZ2.IsEnabled = true;
                        txtAbsoluteViscosityOrZ3.IsEnabled = true;

                    }

                    // A gas takes this branch; every other fluid type gets the liquid labels below.
                    // Here the shared fields are relabelled: the viscosity label becomes compressibility
                    // factor, the vapour-pressure label becomes specific heat ratio (with no unit
                    // shown), and the critical-pressure label becomes molecular weight in kg/Kmol.
                    if (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.Gas.ToString())
                    {
                        // The culture symbol is passed as the single format argument; the resource
                        // text decides whether and where it appears.
                        lblAbsoluteViscosityOrComressibilityFactor.Text = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Resource.resCompFactor, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);

                        lblVapourPressureOrSpecificheatratio.Text = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Resource.resSpHeatRatio, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                        // Specific heat ratio has no unit, so its unit label is hidden; the liquid
                        // branch makes it visible again.
                        lblVapourPressureUOM.Visibility = Visibility.Hidden;

                        lblCriticalPressureOrMolecularwt.Text = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Resource.resMoleWeight, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                        // The molecular-weight unit is a fixed literal, not a resource string, so
                        // it is not localized.
                        lblCriticalPressureUOM.Text = "kg/Kmol";

                        // The viscosity unit combo is hidden because this row now holds the
                        // compressibility factor.
                        cboAbsoluteViscosityUOM.Visibility = Visibility.Hidden;

                    }
                    else
                    {
                        //Set Absolute Viscosity Label
                        if(cboAbsoluteViscosityUOM.SelectedValue != null)
                        {
                            // The selected unit is lower-cased before it is passed on. With no
                            // unit selected this is skipped, and the label keeps its previous
                            // text, which may be the gas caption.
                            SetViscosityLabel(cboAbsoluteViscosityUOM.SelectedValue.ToString().ToLower());
                        }
                        lblVapourPressureOrSpecificheatratio.Text = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Resource.resVepPress, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                        lblVapourPressureUOM.Visibility = Visibility.Visible;

                        // This restores a unit label that the steam path may have hidden on an
                        // earlier call.
                        lblCriticalPressureUOM.Visibility = Visibility.Visible;
                        lblCriticalPressureOrMolecularwt.Text = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Resource.resCriticalPress, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);

                        cboAbsoluteViscosityUOM.Visibility = Visibility.Visible;

                        // Both pressure units copy the text now shown in the inlet-pressure unit
                        // combo, so they only change when this method runs again.
                        lblCriticalPressureUOM.Text = lblVapourPressureUOM.Text = cboInletPressureUOM.Text;


                    }

                    // For steam the show-properties checkbox is hidden, along with every property
                    // row shown by the mode block above. No branch in this method makes the
                    // checkbox visible again for other fluid types.
                    if ((SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.Steam.ToString()))
                    {
                        chkShowProperties.Visibility = Visibility.Hidden;

                        txtVapourPressure1.Visibility = txtVapourPressure2.Visibility = txtVapourPressure3.Visibility = lblVapourPressureOrSpecificheatratio.Visibility = lblVapourPressureUOM.Visibility = Visibility.Hidden;

                        txtCriticalPressureOrMolecularWt1.Visibility = txtCriticalPressureOrMolecularWt2.Visibility = txtCriticalPressureOrMolecularWt3.Visibility = lblCriticalPressureOrMolecularwt.Visibility = lblCriticalPressureUOM.Visibility = Visibility.Hidden;

                        txtDensity1.Visibility = txtDensity2.Visibility = txtDensity3.Visibility = Visibility.Hidden;

                        txtAbsoluteViscosityOrZ1.Visibility = txtAbsoluteViscosityOrZ2.Visibility = txtAbsoluteViscosityOrZ3.Visibility = Visibility.Hidden;

                        lblAbsoluteViscosityOrComressibilityFactor.Visibility = Visibility.Hidden;
                        lblRelativeDensity.Visibility = Visibility.Hidden;
                        cboDensityUOM.Visibility = Visibility.Hidden;

                        cboAbsoluteViscosityUOM.Visibility = Visibility.Hidden;

                    }

                }
                else
                {
                    // The flag is off, so all property rows, their labels and both unit combos are
                    // hidden.
                    txtVapourPressure1.Visibility = txtVapourPressure2.Visibility = txtVapourPressure3.Visibility = lblVapourPressureOrSpecificheatratio.Visibility = lblVapourPressureUOM.Visibility = Visibility.Hidden;

                    txtCriticalPressureOrMolecularWt1.Visibility = txtCriticalPressureOrMolecularWt2.Visibility = txtCriticalPressureOrMolecularWt3.Visibility = lblCriticalPressureOrMolecularwt.Visibility = lblCriticalPressureUOM.Visibility = Visibility.Hidden;

                    txtDensity1.Visibility = txtDensity2.Visibility = txtDensity3.Visibility = Visibility.Hidden;

                    txtAbsoluteViscosityOrZ1.Visibility = txtAbsoluteViscosityOrZ2.Visibility = txtAbsoluteViscosityOrZ3.Visibility = Visibility.Hidden;

                    lblAbsoluteViscosityOrComressibilityFactor.Visibility = Visibility.Hidden;
                    lblRelativeDensity.Visibility = Visibility.Hidden;
                    cboDensityUOM.Visibility = Visibility.Hidden;
                    cboAbsoluteViscosityUOM.Visibility = Visibility.Hidden;

                    if ((SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.Steam.ToString()))
                    {
                        // For steam the checkbox is also hidden here. The remaining hides repeat
                        // the ones just done and change nothing.
                        chkShowProperties.Visibility = Visibility.Hidden;

                        txtVapourPressure1.Visibility = txtVapourPressure2.Visibility = txtVapourPressure3.Visibility = lblVapourPressureOrSpecificheatratio.Visibility = lblVapourPressureUOM.Visibility = Visibility.Hidden;

                        txtCriticalPressureOrMolecularWt1.Visibility = txtCriticalPressureOrMolecularWt2.Visibility = txtCriticalPressureOrMolecularWt3.Visibility = lblCriticalPressureOrMolecularwt.Visibility = lblCriticalPressureUOM.Visibility = Visibility.Hidden;

                        txtDensity1.Visibility = txtDensity2.Visibility = txtDensity3.Visibility = Visibility.Hidden;

                        txtAbsoluteViscosityOrZ1.Visibility = txtAbsoluteViscosityOrZ2.Visibility = txtAbsoluteViscosityOrZ3.Visibility = Visibility.Hidden;

                        lblAbsoluteViscosityOrComressibilityFactor.Visibility = Visibility.Hidden;
                        lblRelativeDensity.Visibility = Visibility.Hidden;
                        cboDensityUOM.Visibility = Visibility.Hidden;
                        cboAbsoluteViscosityUOM.Visibility = Visibility.Hidden;


                    }
                }

                // IsChecked is a nullable bool, so comparing with true treats an unset (null)
                // state as unchecked. If neither radio button is checked, the pipe layout is left
                // unchanged.
                if (rbVelocityLimit.IsChecked == true)
                {
                    // With a velocity limit, the inlet and outlet pipe-size combos are disabled.
                    cboInletPipeSize.IsEnabled = cboOutletPipeSize.IsEnabled = false;
                    // This compares against the GAS and GAS_NITROGEN members, not the Gas member
                    // used for the labels above. String == is ordinal and case-sensitive, so the
                    // fluid-type string must match the member name exactly.
                    if (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.GAS.ToString() ||
                          SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.GAS_NITROGEN.ToString())
                    {
                        txtPipeSizeOrVelocity1.Visibility = Visibility.Visible;
                        txtPipeSizeOrVelocity1.Width = 175;
                        // One box 175 wide spans three grid columns in place of the three boxes,
                        // so boxes 2 and 3 are hidden.
                        Grid.SetColumnSpan(txtPipeSizeOrVelocity1, 3);
                        txtPipeSizeOrVelocity2.Visibility = Visibility.Hidden;
                        txtPipeSizeOrVelocity3.Visibility = Visibility.Hidden;

                    }
                    else
                    {
                        // This branch sets neither the column span nor box 2, so a span of 3 set
                        // by an earlier gas call remains.
                        txtPipeSizeOrVelocity1.Width = 55;
                        txtPipeSizeOrVelocity1.Visibility = Visibility.Visible;
                        txtPipeSizeOrVelocity3.Visibility = Visibility.Visible;

                    }
                }
                else if (rbPipeSize.IsChecked == true)
                {
                    // In pipe-size mode, velocity boxes 1 and 3 are disabled; their visibility is
                    // only set in the non-gas branch.
                    txtPipeSizeOrVelocity1.IsEnabled = txtPipeSizeOrVelocity3.IsEnabled = false;
                    if (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.GAS.ToString() ||
                          SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.GAS_NITROGEN.ToString())
                    {
                        txtPipeSizeOrVelocity1.Width = 175;
                        Grid.SetColumnSpan(txtPipeSizeOrVelocity1, 3);
                        txtPipeSizeOrVelocity2.Visibility = Visibility.Hidden;
                        txtPipeSizeOrVelocity3.Visibility = Visibility.Hidden;

                    }
                    else
                    {
                        // As in the velocity branch, the column span and box 2 keep whatever an
                        // earlier call left.
                        txtPipeSizeOrVelocity1.Width = 55;
                        txtPipeSizeOrVelocity1.Visibility = Visibility.Visible;
                        txtPipeSizeOrVelocity3.Visibility = Visibility.Visible;

                    }
                }
            }
            catch (Exception ex)
            {
                // The full exception text, stack trace included, is shown. The method then returns
                // normally with the controls partly updated.
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }
        /// <summary>
        /// The result has an inverted sense: false means the key is in the allowed set, true means
        /// it is not. For a rejected key IsDeletePressed is left unchanged.
        /// </summary>
        private Boolean ValidateDecimal(KeyEventArgs e)
        {
            try
            {

                // The separator comes from the application's stored culture object, not from the
                // thread culture. Only "." and "," have a key list.
                if (clsGlobalVariables.objclsGlobalVariables.CurrentCulture.NumberFormat.NumberDecimalSeparator == ".")
                {
                    // Digits, numpad digits, numpad Decimal, the culture's separator key, editing
                    // and navigation keys, Tab, End and both minus keys are accepted. The position
                    // of a minus sign is not checked. Home, Up, Down and letters are rejected.
                    if (((e.Key >= Key.D0) && (e.Key <= Key.D9)) ||  //Allow number on normal keypad
                ((e.Key >= Key.NumPad0) && (e.Key <= Key.NumPad9)) || //Allow number on numpad
                   (e.Key == Key.Decimal) || (e.Key == Key.OemPeriod) || (e.Key == Key.Back) || (e.Key == Key.Delete) || //Decimal, backspace, delete
                   (e.Key == Key.Right) || (e.Key == Key.Left) || (e.Key == Key.Tab) ||
                   (e.Key == Key.OemMinus) || (e.Key == Key.Subtract) || (e.Key == Key.End))
                    {
                        // IsDeletePressed is true only when the accepted key was Delete, and false
                        // for any other accepted key.
                        if (e.Key == Key.Delete)
                            IsDeletePressed = true;
                        else
                            IsDeletePressed = false;
                        return false;

                    }
                    // A key outside the list is rejected. With "." as separator, OemComma lands
                    // here and returns true.
                    return true;
                }
                else if (clsGlobalVariables.objclsGlobalVariables.CurrentCulture.NumberFormat.NumberDecimalSeparator == ",")
                {
                    // This list matches the one above, except that OemComma replaces OemPeriod.
                    // With "," as separator, pressing OemPeriod returns true and is rejected.
                    if (((e.Key >= Key.D0) && (e.Key <= Key.D9)) ||  //Allow number on normal keypad
                ((e.Key >= Key.NumPad0) && (e.Key <= Key.NumPad9)) || //Allow number on numpad
                   (e.Key == Key.Decimal) || (e.Key == Key.OemComma) || (e.Key == Key.Back) || (e.Key == Key.Delete) || //Decimal, backspace, delete
                   (e.Key == Key.Right) || (e.Key == Key.Left) || (e.Key == Key.Tab) ||
                   (e.Key == Key.OemMinus) || (e.Key == Key.Subtract) || (e.Key == Key.End))
                    {
                        if (e.Key == Key.Delete)
                            IsDeletePressed = true;
                        else
                            IsDeletePressed = false;
                        return false;
                    }
                    // Any key not in the comma-culture list is rejected.
                    return true;
                }
            }
            catch (Exception ex)
            {
                // On an exception the dialog is shown, and control falls through to the final
                // return.
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
            // This is reached when the separator is neither "." nor ",", or after an exception. It
            // returns false, so every key is then accepted.
            return false;
        }
        #endregion
    }
}
