/*
 * Handlers on the sizing-selection window turn user actions into updates of shared static state,
 * and two public methods reset that state. The velocity-limit info handler builds a localized text
 * from the project mode, the filled-in pressure and temperature boxes and the fluid type, then
 * shows it in a message box. The velocity-unit and pipe-size handlers do nothing while
 * bIsDataLoaded is false. Otherwise they write the chosen values into
 * SGlobal.clsGlobalVariables.Sizing, set G_bIsDataChanged, and call SetBtnRecalculate_CmbBox when
 * isCalculatedFlg is set. An inlet pipe-size change also copies itself to the outlet combo and
 * runs ClearValveFinderdata, which empties the valve-finder controls and the ValveFinder
 * singleton's fields. Each method catches any exception and shows its full text in an error
 * message box instead of letting it escape.
 */
using System;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media.Animation;

namespace Bratemex
{
    /// <summary>
    /// Interaction logic for SizingSelection.xaml
    /// </summary>
    public partial class frmSizingSelection : Window
    {
        /// <summary>
        /// Builds and shows the velocity-limit help text, and does nothing while bIsDataLoaded is
        /// false. The text starts with a localized header followed by a colon, a blank line and a
        /// tab. Each item after it is prefixed by a number and separated by a newline and tab, so
        /// the message box shows an indented numbered list.
        /// </summary>
        void imgVelocityLimitInfo_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Set when the inputs required for the current project mode are incomplete. It then
            // suppresses the fluid-specific list, so only the not-available text is shown.
            bool error = false;
            try
            {
                if (bIsDataLoaded)
                {
                    // Each localized string goes through string.Format with the preferred culture
                    // and the culture symbol as argument {0}. A resource without a {0} placeholder
                    // comes back unchanged, since unused arguments are ignored. VelocityTooltip is
                    // a member rather than a local, so this assignment replaces any text left from
                    // an earlier click.
                    VelocityTooltip = string.Format((IFormatProvider)SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resVelocityLimitInfo, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + ":\n\n\t";
                        // Project mode 1 requires only the first and third inlet pressure boxes
                        // and the first temperature box. Modes 2 and 3 require all three inlet
                        // pressure and all three temperature boxes. Any other mode skips the
                        // check, so error stays false and the list is built.
                        if (SGlobal.clsGlobalVariables.G_iProjectMode == 1)
                        {
                            // Only an empty string counts as missing; whitespace or non-numeric
                            // text passes this check.
                            if (txtInletPressure1.Text == "" || txtInletPressure3.Text == "" || txtTemperature1.Text == "")
                            {
                                error = true;
                                // Replaces the header rather than appending to it, so the message
                                // contains only the not-available text.
                                VelocityTooltip = string.Format((IFormatProvider)SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resVelLimitInfoNotAvai, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                            }
                        }
                        else if (SGlobal.clsGlobalVariables.G_iProjectMode == 2 || SGlobal.clsGlobalVariables.G_iProjectMode == 3)
                        {
                            if (txtInletPressure1.Text == "" || txtInletPressure2.Text == "" || txtInletPressure3.Text == "" || txtTemperature1.Text == "" || txtTemperature2.Text == "" || txtTemperature3.Text == "")
                            {
                                error = true;
                                VelocityTooltip = string.Format((IFormatProvider)SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resVelLimitInfoNotAvai, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                            }
                        }
                        // The fluid type is compared with the string form of an e_FluidType member
                        // name, so G_sInputFluidType must hold that exact name, e.g. the text of
                        // le_FTLiquid. A fluid type that matches none of the three branches leaves
                        // just the header in the message.
                        if (!error)
                        {
                            if (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.le_FTLiquid.ToString() || SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.le_FTGas_Vapor.ToString())
                            {
                                // Liquids and gas/vapour share one list of six fixed limits. The
                                // speeds and "m/s" are literal text appended after each localized
                                // label and are not converted to the unit chosen in
                                // cboVelocityOrPipeSizeUOM.
                                VelocityTooltip   += "1. " + string.Format((IFormatProvider)SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resAtUpstreamSuctionRoto, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + " 2 m/s" +
                                                     "\n\t2. " + string.Format((IFormatProvider)SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resAtUpstreamSuctionPistion, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + "  1 m/s" +
                                                     "\n\t3. " + string.Format((IFormatProvider)SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resIntheCititap, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + " 5 m/s" +
                                                     "\n\t4. " + string.Format((IFormatProvider)SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resIntheCititap, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + " 1 m/s" +
                                                     "\n\t5. " + string.Format((IFormatProvider)SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resInWaterNFuel, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + " 3 m/s" +
                                                     "\n\t6. " + string.Format((IFormatProvider)SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resWithHighVis, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + " 1 m/s";
                                        
                            }
                            else if (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.le_FTSaturatedSliquids.ToString())
                            {
                                // Each line for this fluid type pairs a pressure bound with a
                                // speed. For example, the second line reads the localized "up to"
                                // text followed by "100 mbar 4 m/s". The list ends with a newline
                                // and a tab.
                                VelocityTooltip   += "1. " + string.Format((IFormatProvider)SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resUpto, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + " 10 mbar 2 m/s" +
                                                     "\n\t2. " + string.Format((IFormatProvider)SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resUpto, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + " 100 mbar 4 m/s" +
                                                     "\n\t3. " + string.Format((IFormatProvider)SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resUpto, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + " 1 bar 10 m/s" +
                                                     "\n\t4. " + string.Format((IFormatProvider)SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resUpto, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + " 10 bar 20 m/s" +
                                                     "\n\t5. " + string.Format((IFormatProvider)SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resUpto, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + " 100 bar 40 m/s" +
                                                     "\n\t";
                             
                            }
                            else if (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.le_FTSuperHeatedSteam.ToString())
                            {
                                // Three steam categories with literal speeds of 25, 40 and 60 m/s,
                                // and the same trailing newline and tab.
                                VelocityTooltip   += "1. " + string.Format((IFormatProvider)SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resExhauststeam, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + " 25 m/s" +
                                                     "\n\t2. " + string.Format((IFormatProvider)SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resSaturatedsteam, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + " 40  m/s" +
                                                     "\n\t3. " + string.Format((IFormatProvider)SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resSuperheatedsteam, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + " 60 m/s" +
                                                     "\n\t";
                            }

                        }
                        // Processes pending Windows Forms messages before the modal message box
                        // opens; this uses the Windows Forms Application class from inside a WPF
                        // window.
                        System.Windows.Forms.Application.DoEvents();
                        // The title reuses the localized velocity-limit header; the body is either
                        // the numbered list or the not-available text.
                        frmMessageBox.ShowMsg(VelocityTooltip, string.Format((IFormatProvider)SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resVelocityLimitInfo, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol), frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Info);
                    }

                }
            catch (Exception ex)
            {
                // ex.ToString() includes the exception type, message and stack trace; every method
                // in this class reports errors the same way.
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }
        /// <summary>
        /// Converts the displayed minimum and maximum velocity limits when the user switches
        /// between "m/s" and "ft/s", and stores the unit and limits in the Sizing globals. Both
        /// branches take their source value from arrVelocityLimit rather than from the text boxes,
        /// so switching back and forth does not compound rounding. Only boxes that are not empty
        /// are rewritten.
        /// </summary>
        private void cboVelocityOrPipeSizeUOM_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if (bIsDataLoaded)
                {
                    // SetBtnRecalculate_CmbBox is called only when a calculation has already been
                    // done (isCalculatedFlg); before that, a unit change just updates the inputs.
                    if (isCalculatedFlg)
                    {
                        SetBtnRecalculate_CmbBox();
                    }
                    // SelectedValue.ToString() throws if nothing is selected, and the catch below
                    // reports it. The comparison is against literal unit strings, so the combo's
                    // values must be exactly "m/s" and "ft/s". Any other value skips both branches
                    // but still marks the data as changed.
                    if (cboVelocityOrPipeSizeUOM.SelectedValue.ToString() == "m/s")
                    {
                        if (txtPipeSizeOrVelocity1.Text != "")
                        {
                            // arrVelocityLimit[0, 0] is passed to convertVelocityToMetric with
                            // "ft/s" as the unit and rounded to 4 decimals, e.g. a result of
                            // 0.30480000 displays as 0.3048. The converter's result is turned into
                            // text and parsed back to double before Math.Round, both in the
                            // current culture.
                            txtPipeSizeOrVelocity1.Text = Math.Round(Convert.ToDouble(objUnitconv.convertVelocityToMetric(Convert.ToDouble(arrVelocityLimit[0, 0]), "ft/s").ToString()), 4).ToString();
                        }
                        // The maximum box is left untouched for gas/vapour fluids, both here and
                        // in the ft/s branch.
                        if (txtPipeSizeOrVelocity3.Text != "" && (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType != SGlobal.clsGlobalVariables.e_FluidType.le_FTGas_Vapor.ToString()))
                        {
                            txtPipeSizeOrVelocity3.Text = Math.Round(Convert.ToDouble(objUnitconv.convertVelocityToMetric(Convert.ToDouble(arrVelocityLimit[2, 0]), "ft/s").ToString()), 4).ToString();
                        }
                        // The unit and both limits are saved only after conversion, so the globals
                        // hold the values now shown in the boxes; an empty box is saved as an
                        // empty string.
                        SGlobal.clsGlobalVariables.Sizing.G_sVelocityUOM = cboVelocityOrPipeSizeUOM.SelectedValue.ToString();
                        SGlobal.clsGlobalVariables.Sizing.G_sVelocityLimitMin = txtPipeSizeOrVelocity1.Text;
                        SGlobal.clsGlobalVariables.Sizing.G_sVelocityLimitMax = txtPipeSizeOrVelocity3.Text;
                    }
                    else if (cboVelocityOrPipeSizeUOM.SelectedValue.ToString() == "ft/s")
                    {
                        // The ft/s branch calls convertVelocityFromMetric with the same "ft/s"
                        // argument and the same arrVelocityLimit entries as the m/s branch, with
                        // the same four-decimal rounding.
                        if (txtPipeSizeOrVelocity1.Text != "")
                        {
                            SGlobal.clsGlobalVariables.Sizing.G_sVelocityLimitMin = txtPipeSizeOrVelocity1.Text;
                            txtPipeSizeOrVelocity1.Text = Math.Round(Convert.ToDouble(objUnitconv.convertVelocityFromMetric(Convert.ToDouble(arrVelocityLimit[0, 0]), "ft/s").ToString()), 4).ToString();
                            // G_sVelocityLimitMin ends up holding the converted text now shown in
                            // the box.
                            SGlobal.clsGlobalVariables.Sizing.G_sVelocityLimitMin = txtPipeSizeOrVelocity1.Text;
                        }
                        if (txtPipeSizeOrVelocity3.Text != "" && (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType != SGlobal.clsGlobalVariables.e_FluidType.le_FTGas_Vapor.ToString()))
                        {
                            SGlobal.clsGlobalVariables.Sizing.G_sVelocityLimitMax = txtPipeSizeOrVelocity3.Text;
                            txtPipeSizeOrVelocity3.Text = Math.Round(Convert.ToDouble(objUnitconv.convertVelocityFromMetric(Convert.ToDouble(arrVelocityLimit[2, 0]), "ft/s").ToString()), 4).ToString();
                        }
                        SGlobal.clsGlobalVariables.Sizing.G_sVelocityUOM = cboVelocityOrPipeSizeUOM.SelectedValue.ToString();
                    }
                    // Any unit change on loaded data marks the project as changed and clears both
                    // the PED and SRV calculated flags, even when neither branch matched.
                    SGlobal.clsGlobalVariables.objclsGlobalVariables.G_bIsDataChanged = true;
                    SGlobal.clsGlobalVariables.SafetyValve.IsPEDCalculated = false;
                    SGlobal.clsGlobalVariables.SafetyValve.IsSRVCalculated = false;
                }
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }
        /// <summary>
        /// Copies a text box's content into its tooltip on each mouse move, and removes the tooltip
        /// when the box is empty so no blank tooltip appears. A sender that is not a TextBox throws
        /// on the cast and ends in the error message box.
        /// </summary>
        private void txtBox_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                var localTextBox = (TextBox)sender;
                if (localTextBox.Text != "")
                {
                    localTextBox.ToolTip = localTextBox.Text;
                }
                else
                {
                    localTextBox.ToolTip = null;
                }
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }
        /// <summary>
        /// Keeps the outlet pipe size in step with the inlet. Choosing an inlet size copies it to
        /// the outlet combo, the pipe-size arrays and both pipe-size globals, then clears the
        /// valve-finder selection.
        /// </summary>
        private void cboInletPipeSize_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if (bIsDataLoaded)
                {
                    // A null SelectedValue, or bIsPipeSizeUomChanged being true, skips the copy
                    // and the global updates, but ClearValveFinderdata below still runs.
                    if ((cboInletPipeSize.SelectedValue != null) && !bIsPipeSizeUomChanged)
                    {
                        // When the outlet selection actually changes, setting SelectedValue raises
                        // cboOutletPipeSize_SelectionChanged, which can write arrPipeSize[0, 1]
                        // and G_sPipeSizeMax; the lines below then set both to the inlet value.
                        // The chained assignment that follows evaluates right to left, so
                        // arrPipeSize[0, 0], arrPipeSize[0, 1] and arrInletPipeSizePED[0, 0] all
                        // get the same string.
                        cboOutletPipeSize.SelectedValue = cboInletPipeSize.SelectedValue;
                        //For PED Classification matching
                        arrInletPipeSizePED[0, 0] = arrPipeSize[0, 1] = arrPipeSize[0, 0] = cboInletPipeSize.SelectedValue.ToString();
                        if (isCalculatedFlg)
                        {
                            SetBtnRecalculate_CmbBox();
                        }
                        SGlobal.clsGlobalVariables.objclsGlobalVariables.G_bIsDataChanged = true;
                        // Both the minimum and maximum pipe size are set to the inlet value; a
                        // later outlet selection changes only the maximum.
                        SGlobal.clsGlobalVariables.Sizing.G_sPipeSizeMin = SGlobal.clsGlobalVariables.Sizing.G_sPipeSizeMax = cboInletPipeSize.SelectedValue.ToString();
                    }
                    // Runs on every inlet selection change once data is loaded, even when the copy
                    // above was skipped, so the current valve-finder choice is discarded each
                    // time.
                    ClearValveFinderdata();
                }
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }
        /// <summary>
        /// Records a manually chosen outlet pipe size as the outlet entry arrPipeSize[0, 1] and as
        /// the pipe-size maximum. Unlike the inlet handler, it leaves the valve-finder data in
        /// place.
        /// </summary>
        private void cboOutletPipeSize_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if (bIsDataLoaded)
                {
                    if ((cboOutletPipeSize.SelectedValue != null) && !bIsPipeSizeUomChanged)
                    {
                        arrPipeSize[0, 1] = cboOutletPipeSize.SelectedValue.ToString();
                        if (isCalculatedFlg)
                        {
                            SetBtnRecalculate_CmbBox();
                        }

                        SGlobal.clsGlobalVariables.objclsGlobalVariables.G_bIsDataChanged = true;
                        // Only the maximum changes here; G_sPipeSizeMin keeps the value last set
                        // from the inlet.
                        SGlobal.clsGlobalVariables.Sizing.G_sPipeSizeMax = cboOutletPipeSize.SelectedValue.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }
        /// <summary>
        /// Empties the valve-finder combos, tree view and description boxes, and resets the
        /// ValveFinder singleton's fields below to empty strings or zero. It also hides
        /// txtRecommendation, btnSafetyValve, btnGraph, btnPressureLoss and txtBPresssureWarning,
        /// and removes warnings 5 and 6 from WarningsId. It is public and is also called from the
        /// inlet pipe-size handler.
        /// </summary>
        public void ClearValveFinderdata()
        {
            try
            {
                // bInInitializeComponent is held true while the controls are emptied and set back
                // to false at the end of the try block.
                bInInitializeComponent = true;

                // ItemsSource must be set to null before Items.Clear, because WPF throws
                // InvalidOperationException when Items is modified while an ItemsSource is in use.
                comboMaterial.ItemsSource = null;
                comboMaterial.Items.Clear();
                comboConn.ItemsSource = null;
                comboConn.Items.Clear();
                comboElasto.ItemsSource = null;
                comboElasto.Items.Clear();
                // The tree view is cleared through Items only, with no ItemsSource reset.
                TreeViewApplicationType.Items.Clear();
                txtTypeDescription.Text = "";
                txtArtDescription.Text = "";
                SGlobal.clsGlobalVariables.ValveFinder.Instance().sMaterial = string.Empty;
                SGlobal.clsGlobalVariables.ValveFinder.Instance().sConnection = string.Empty;
                SGlobal.clsGlobalVariables.ValveFinder.Instance().sCategories = string.Empty;
                SGlobal.clsGlobalVariables.ValveFinder.Instance().sArticle = string.Empty;
                SGlobal.clsGlobalVariables.ValveFinder.Instance().sType = string.Empty;
                SGlobal.clsGlobalVariables.ValveFinder.Instance().sSelectedArticle = string.Empty;
                // Each reset goes through Instance(). The pressure, size, ratio, temperature and
                // Kvs fields go to 0, and the text fields go to string.Empty.
                SGlobal.clsGlobalVariables.ValveFinder.Instance().dInletPressuer = 0;
                SGlobal.clsGlobalVariables.ValveFinder.Instance().dMaxValvePressuer = 0;
                SGlobal.clsGlobalVariables.ValveFinder.Instance().sElastomers = string.Empty;
                SGlobal.clsGlobalVariables.ValveFinder.Instance().iValveSize = 0;
                SGlobal.clsGlobalVariables.ValveFinder.Instance().dReductionRatio = 0;
                SGlobal.clsGlobalVariables.ValveFinder.Instance().dPressRetingInOutMax = 0;
                SGlobal.clsGlobalVariables.ValveFinder.Instance().dOutletPressuer = 0;
                SGlobal.clsGlobalVariables.ValveFinder.Instance().dMaxTemp = 0;
                SGlobal.clsGlobalVariables.ValveFinder.Instance().sArticleDescription = string.Empty;
                SGlobal.clsGlobalVariables.ValveFinder.Instance().dVfKvs = 0;

                txtRecommendation.Visibility = Visibility.Hidden;
                btnSafetyValve.Visibility = Visibility.Hidden;
                // Hiding the safety-valve button goes with clearing IsSRVCalculated; the PED flag
                // is not changed here.
                SGlobal.clsGlobalVariables.SafetyValve.IsSRVCalculated = false;
                btnGraph.Visibility = Visibility.Hidden;
                btnPressureLoss.Visibility = Visibility.Hidden;
                txtBPresssureWarning.Visibility = Visibility.Hidden;
                // Replace removes each "5," and then each "6," substring from the comma-terminated
                // list, e.g. "3,5,6," becomes "3,6," and then "3,". An entry is removed only when
                // a comma follows it.
                SGlobal.clsGlobalVariables.objclsGlobalVariables.WarningsId = SGlobal.clsGlobalVariables.objclsGlobalVariables.WarningsId.Replace("5,", "");
                SGlobal.clsGlobalVariables.objclsGlobalVariables.WarningsId = SGlobal.clsGlobalVariables.objclsGlobalVariables.WarningsId.Replace("6,", "");
                bInInitializeComponent = false;
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
            
        }
        /// <summary>
        /// Resets the Sizing globals for inputs and calculated results to empty strings, and clears
        /// G_bIsRecalculate, WarningsId and the three converted flow rates. It leaves the pipe
        /// sizes, velocity unit and fluid type untouched, so those survive a reset.
        /// </summary>
        public void ClearSizingGlobalData()
        {
            try
            {
                // Most values come as Min, Norm and Max triples, and each triple is cleared
                // together.
                SGlobal.clsGlobalVariables.Sizing.G_sInletPressureMin = string.Empty;
                SGlobal.clsGlobalVariables.Sizing.G_sInletPressureNorm = string.Empty;
                SGlobal.clsGlobalVariables.Sizing.G_sInletPressureMax = string.Empty;
                SGlobal.clsGlobalVariables.Sizing.G_sOutletPressureMin = string.Empty;
                SGlobal.clsGlobalVariables.Sizing.G_sOutletPressureNorm = string.Empty;
                SGlobal.clsGlobalVariables.Sizing.G_sOutletPressureMax = string.Empty;
                SGlobal.clsGlobalVariables.Sizing.G_sTemperatureMin = string.Empty;
                SGlobal.clsGlobalVariables.Sizing.G_sTemperatureNorm = string.Empty;
                SGlobal.clsGlobalVariables.Sizing.G_sTemperatureMax = string.Empty;
                SGlobal.clsGlobalVariables.Sizing.G_sFlowrateMin = string.Empty;
                SGlobal.clsGlobalVariables.Sizing.G_sFlowrateNorm = string.Empty;
                SGlobal.clsGlobalVariables.Sizing.G_sFlowrateMax = string.Empty;
                SGlobal.clsGlobalVariables.Sizing.G_sVapourPressureMin = string.Empty;
                SGlobal.clsGlobalVariables.Sizing.G_sVapourPressureNorm = string.Empty;
                SGlobal.clsGlobalVariables.Sizing.G_sVapourPressureMax = string.Empty;
                SGlobal.clsGlobalVariables.Sizing.G_sCriticalPressureMin = string.Empty;
                SGlobal.clsGlobalVariables.Sizing.G_sCriticalPressureNorm = string.Empty;
                SGlobal.clsGlobalVariables.Sizing.G_sCriticalPressureMax = string.Empty;
                SGlobal.clsGlobalVariables.Sizing.G_sSpecificHeatRatioMin = string.Empty;
                SGlobal.clsGlobalVariables.Sizing.G_sSpecificHeatRatioNorm = string.Empty;
                SGlobal.clsGlobalVariables.Sizing.G_sSpecificHeatRatioMax = string.Empty;
                SGlobal.clsGlobalVariables.Sizing.G_sMolecularWtMin = string.Empty;
                SGlobal.clsGlobalVariables.Sizing.G_sMolecularWtNorm = string.Empty;
                SGlobal.clsGlobalVariables.Sizing.G_sMolecularWtMax = string.Empty;
                SGlobal.clsGlobalVariables.Sizing.G_sCompressZMin = string.Empty;
                SGlobal.clsGlobalVariables.Sizing.G_sCompressZNorm = string.Empty;
                SGlobal.clsGlobalVariables.Sizing.G_sCompressZMax = string.Empty;
                SGlobal.clsGlobalVariables.Sizing.G_sViscosityMin = string.Empty;
                SGlobal.clsGlobalVariables.Sizing.G_sViscosityNorm = string.Empty;
                SGlobal.clsGlobalVariables.Sizing.G_sViscosityMax = string.Empty;
                SGlobal.clsGlobalVariables.Sizing.G_sRelativeDensityMax = string.Empty;
                SGlobal.clsGlobalVariables.Sizing.G_sRelativeDensityMin = string.Empty;
                SGlobal.clsGlobalVariables.Sizing.G_sRelativeDensityNorm = string.Empty;
                SGlobal.clsGlobalVariables.Sizing.G_sVelocityLimitMax = string.Empty;
                SGlobal.clsGlobalVariables.Sizing.G_sVelocityLimitMin = string.Empty;
                SGlobal.clsGlobalVariables.Sizing.G_sCvMin = string.Empty;
                SGlobal.clsGlobalVariables.Sizing.G_sCvNorm = string.Empty;
                SGlobal.clsGlobalVariables.Sizing.G_sCvMax = string.Empty;
                SGlobal.clsGlobalVariables.Sizing.G_sKvMin = string.Empty;
                SGlobal.clsGlobalVariables.Sizing.G_sKvNorm = string.Empty;
                SGlobal.clsGlobalVariables.Sizing.G_sKvMax = string.Empty;
                SGlobal.clsGlobalVariables.Sizing.G_sKvsMin = string.Empty;
                SGlobal.clsGlobalVariables.Sizing.G_sKvsNorm = string.Empty;
                SGlobal.clsGlobalVariables.Sizing.G_sKvsMax = string.Empty;
                SGlobal.clsGlobalVariables.Sizing.G_sNoiseMin = string.Empty;
                SGlobal.clsGlobalVariables.Sizing.G_sNoiseNorm = string.Empty;
                SGlobal.clsGlobalVariables.Sizing.G_sNoiseMax = string.Empty;
                SGlobal.clsGlobalVariables.Sizing.G_sInletVelocityMin = string.Empty;
                SGlobal.clsGlobalVariables.Sizing.G_sInletVelocityNorm = string.Empty;
                SGlobal.clsGlobalVariables.Sizing.G_sInletVelocityMax = string.Empty;
                SGlobal.clsGlobalVariables.Sizing.G_sOutletVelocityMin = string.Empty;
                SGlobal.clsGlobalVariables.Sizing.G_sOutletVelocityNorm = string.Empty;
                SGlobal.clsGlobalVariables.Sizing.G_sOutletVelocityMax = string.Empty;
                SGlobal.clsGlobalVariables.Sizing.G_sInletFlangeDiameterMin = string.Empty;
                SGlobal.clsGlobalVariables.Sizing.G_sInletFlangeDiameterNorm = string.Empty;
                SGlobal.clsGlobalVariables.Sizing.G_sInletFlangeDiameterMax = string.Empty;
                SGlobal.clsGlobalVariables.Sizing.G_sOutletFlangeDiameterMin = string.Empty;
                SGlobal.clsGlobalVariables.Sizing.G_sOutletFlangeDiameterNorm = string.Empty;
                SGlobal.clsGlobalVariables.Sizing.G_sOutletFlangeDiameterMax = string.Empty;
                SGlobal.clsGlobalVariables.Sizing.G_sFlashingMin = string.Empty;
                SGlobal.clsGlobalVariables.Sizing.G_sFlashingNorm = string.Empty;
                SGlobal.clsGlobalVariables.Sizing.G_sFlashingMax = string.Empty;
                // G_bIsRecalculate is the only boolean in this block, and it is reset to false
                // along with the strings.
                SGlobal.clsGlobalVariables.Sizing.G_bIsRecalculate = false;
                SGlobal.clsGlobalVariables.Sizing.G_sCavitationMin = string.Empty;
                SGlobal.clsGlobalVariables.Sizing.G_sCavitationNorm = string.Empty;
                SGlobal.clsGlobalVariables.Sizing.G_sCavitationMax = string.Empty;
                SGlobal.clsGlobalVariables.Sizing.G_sWarningMin = string.Empty;
                SGlobal.clsGlobalVariables.Sizing.G_sWarningNorm = string.Empty;
                SGlobal.clsGlobalVariables.Sizing.G_sWarningMax = string.Empty;
                SGlobal.clsGlobalVariables.Sizing.G_sWarningMessage = string.Empty;
                SGlobal.clsGlobalVariables.Sizing.G_sPipeExtension = string.Empty;
                // ClearValveFinderdata removes only warnings 5 and 6; this line empties the whole
                // warning list.
                SGlobal.clsGlobalVariables.objclsGlobalVariables.WarningsId = string.Empty;
                SGlobal.clsGlobalVariables.Sizing.G_sReductionRatioMin = string.Empty;
                SGlobal.clsGlobalVariables.Sizing.G_sReductionRatioNorm = string.Empty;
                SGlobal.clsGlobalVariables.Sizing.G_sReductionRatioMax = string.Empty;
                SGlobal.clsGlobalVariables.Sizing.G_sFlangeInletVelocityMin = string.Empty;
                SGlobal.clsGlobalVariables.Sizing.G_sFlangeInletVelocityNorm = string.Empty;
                SGlobal.clsGlobalVariables.Sizing.G_sFlangeInletVelocityMax = string.Empty;
                SGlobal.clsGlobalVariables.Sizing.G_sFlangeOutletVelocityMin = string.Empty;
                SGlobal.clsGlobalVariables.Sizing.G_sFlangeOutletVelocityNorm = string.Empty;
                SGlobal.clsGlobalVariables.Sizing.G_sFlangeOutletVelocityMax = string.Empty;
                SGlobal.clsGlobalVariables.Sizing.G_sCvsMin = string.Empty;
                SGlobal.clsGlobalVariables.Sizing.G_sCvsNorm = string.Empty;
                SGlobal.clsGlobalVariables.Sizing.G_sCvsMax = string.Empty;
                SGlobal.clsGlobalVariables.Sizing.G_sLaminarMin = string.Empty;
                SGlobal.clsGlobalVariables.Sizing.G_sLaminarNorm = string.Empty;
                SGlobal.clsGlobalVariables.Sizing.G_sLaminarMax = string.Empty;
                // dConvertedFlowRate must have at least three elements. A shorter array throws
                // IndexOutOfRangeException, which the catch reports, and the fields after this
                // point are then left uncleared.
                SGlobal.clsGlobalVariables.objclsGlobalVariables.dConvertedFlowRate[0] = 0.0;
                SGlobal.clsGlobalVariables.objclsGlobalVariables.dConvertedFlowRate[1] = 0.0;
                SGlobal.clsGlobalVariables.objclsGlobalVariables.dConvertedFlowRate[2] = 0.0;
                SGlobal.clsGlobalVariables.Sizing.G_sNoiseMinValue = string.Empty;
                SGlobal.clsGlobalVariables.Sizing.G_sNoiseNormValue = string.Empty;
                SGlobal.clsGlobalVariables.Sizing.G_sNoiseMaxValue = string.Empty;
                // The tag description is cleared as part of the same sizing reset.
                SGlobal.clsGlobalVariables.Sizing.G_sTagDescription = string.Empty;
            }
            catch (Exception ex)
            {
                // Errors are reported the same way as in the handlers, and nothing is rethrown.
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
            
        }
    }
}
