/*
 * Fills the sizing-selection window from the sizing record held in
 * SGlobal.clsGlobalVariables.Sizing, both the calculated results and the service conditions that
 * produced them. The results are first turned into three rows of display strings (minimum, normal,
 * maximum). These rows set the CNC and flashing labels and are handed to the basic-mode or
 * expert-mode grid binder. Next, depending on G_iProjectMode, the method fills the pressure,
 * temperature, flow and fluid-property text boxes together with the parallel arr* arrays, whose
 * [row, 0] cell holds a value and [row, 1] cell its unit. It then selects unit combo boxes, filled
 * first through clsObjectClass.objclquaroDorSelection, and toggles the valve-finder,
 * velocity-limit and pipe-size controls. Any exception stops the load and is shown in a message
 * box, and bIsDataLoaded is false from the start of the load until its end.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

using SGlobal;
using SPLPDFMerger;
using QuaroDor;
using System.Windows.Media.Imaging;
using System.Resources;

namespace Bratemex
{
    /// <summary>
    /// Interaction logic for frmSizingSelection.xaml
    /// </summary>
    public partial class frmSizingSelection : Window
    {
        #region Methods

        /// <summary>
        /// Rebuilds every input and result control of the form from the current global sizing
        /// record, so it can be called again for another line item. Each call first hides or resets
        /// the widgets that only some records show, then turns the right ones back on. Nothing is
        /// returned; all output goes to controls, to form fields such as arrKvs, the arr* arrays,
        /// isCalculatedFlg and sPrevFluidType, and in expert mode to G_sFlowrateUOM.
        /// </summary>
        private void LoadSizingData()
        {
            // These locals hold the nine parts of one result row; they are filled for the minimum
            // row, copied into an array, cleared, and refilled for the normal and maximum rows.
            string sMaxValue = "";
            string _Cvs = "";
            string _Cv = "";
            string sVelocityValue = "";
            string sNoiseValue = "";
            string sFlangeSize = "";
            string sFlangeVelocity = "";
            string sReductionRatio = "";
            string sWarningValue = "";

            // Hidden first because the scan loop further down only ever makes this label visible,
            // so after that loop it shows exactly when some result slot contains "CNC".
            lblCNCMessage.Visibility = System.Windows.Visibility.Hidden;
            SetFlowTextBoxes();

            // Cleared here and set back to true on the last line, which sits outside the try
            // block, so the flag is true again even when loading stops on an exception.
            bIsDataLoaded = false;
            // 100 is the default height of the fluid-name group; the mode 3 other-fluid branches
            // enlarge it to 180 to make room for the widgets hidden just below.
            grpFluidName.Height = 100;
            brdFliudName.Height = 100;
            // The other-fluid widgets are hidden on every load so a record without such data does
            // not keep them from a previous load; only the mode 3 branches show them again.
            txtOtherFluidName.Visibility = System.Windows.Visibility.Hidden;
            cboFluidStateForOther.Visibility = System.Windows.Visibility.Hidden;
            chkMyFluidSimilarTo.Visibility = System.Windows.Visibility.Hidden;
            cboSimilarFluidListForOther.Visibility = System.Windows.Visibility.Hidden;
            chkShowProperties.Visibility = System.Windows.Visibility.Visible;

            // The warning text is prepared from the language resource with the preferred culture
            // but stays hidden; this method does not make it visible.
            txtWarningMsg.Text = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                LanguageResources.Resource.resWarSugg, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
            txtWarningMsg.Visibility = System.Windows.Visibility.Hidden;
            try
            {
                // The grid reset and the clearing calls run before any field is written; in basic
                // mode this method fills only some rows of each input, so whatever these calls
                // leave in the other boxes is what the user sees there.
                BindSizingGrid_RESET();
                ClearServiceConditionTxtBx();
                ClearFluidPropertiesTxtBx();
                // ItemsSource is set to null before the helper fills the list, so a list bound on
                // an earlier load is not left in place.
                cboSimilarFluidListForOther.ItemsSource = null;
                // The similar-fluid list must be filled here, before the mode 3 branch further
                // down selects the stored fluid id in it.
                clsObjectClass.objclquaroDorSelection.PopFluidNameWithoutOther(cboSimilarFluidListForOther);

                clsObjectClass.objclquaroDorSelection.GetRegulatorType();
                txtTagNo.Text = SGlobal.clsGlobalVariables.Sizing.G_sTagDescription;
                SGlobal.clsGlobalVariables.objclsGlobalVariables.ResetMachineCurrentCulture();

                // An empty string or the "CNC*" marker becomes 0 and any other text is parsed, so
                // "4.5" gives 4.5, while text that is not a number throws FormatException and ends
                // the whole load in the catch block.
                arrKvs[0] = ((SGlobal.clsGlobalVariables.Sizing.G_sKvsMin == "" || SGlobal.clsGlobalVariables.Sizing.G_sKvsMin == "CNC*") ? 0 : System.Convert.ToDouble(SGlobal.clsGlobalVariables.Sizing.G_sKvsMin));
                arrKvs[1] = ((SGlobal.clsGlobalVariables.Sizing.G_sKvsNorm == "" || SGlobal.clsGlobalVariables.Sizing.G_sKvsNorm == "CNC*") ? 0 : System.Convert.ToDouble(SGlobal.clsGlobalVariables.Sizing.G_sKvsNorm));
                arrKvs[2] = ((SGlobal.clsGlobalVariables.Sizing.G_sKvsMax == "" || SGlobal.clsGlobalVariables.Sizing.G_sKvsMax == "CNC*") ? 0 : System.Convert.ToDouble(SGlobal.clsGlobalVariables.Sizing.G_sKvsMax));
                sReductionRatio = SGlobal.clsGlobalVariables.Sizing.G_sReductionRatio;

                // Every part of the row is reset so that a field which a row's conditions leave
                // unset, such as the flange size, is an empty string rather than a value from a
                // previous row.
                sWarningValue = sFlangeVelocity = sFlangeSize = sNoiseValue = sVelocityValue = _Cvs = _Cv = sMaxValue = String.Empty;

                // Slot layout of each result row, as built below: 0 velocity pair, 1 the Kv value,
                // 2 Kvs, 3 the Cvs value (the later of the two assignments wins), 4 noise, 5
                // flange-size pair, 6 flange-velocity pair, 7 reduction ratio, 8 warning text.
                sMaxValue = SGlobal.clsGlobalVariables.Sizing.G_sKvMin;
                _Cvs = SGlobal.clsGlobalVariables.Sizing.G_sKvsMin;
                _Cv = SGlobal.clsGlobalVariables.Sizing.G_sCvMin;
                _Cv = SGlobal.clsGlobalVariables.Sizing.G_sCvsMin;

                // A stored "0" velocity is shown as the "CNC*" marker; any other text, including
                // an empty string, is used as is. For example, inlet "12.5" and outlet "0" give
                // "12.5/CNC*".
                if (SGlobal.clsGlobalVariables.Sizing.G_sInletVelocityMin != "0")
                {
                    sVelocityValue = SGlobal.clsGlobalVariables.Sizing.G_sInletVelocityMin;
                }
                else
                {
                    sVelocityValue = "CNC*";
                }
                if (SGlobal.clsGlobalVariables.Sizing.G_sOutletVelocityMin != "0")
                {
                    sVelocityValue = sVelocityValue + "/" + SGlobal.clsGlobalVariables.Sizing.G_sOutletVelocityMin;
                }
                else
                {
                    sVelocityValue = sVelocityValue + "/CNC*";
                }

                // A null or empty noise value is left untouched and goes into slot 4 unchanged.
                sNoiseValue = SGlobal.clsGlobalVariables.Sizing.G_sNoiseMin;

                if (!string.IsNullOrEmpty(sNoiseValue))
                {
                    // Text that is already "< 70" or "CNC*" is kept, a number below 70 becomes "<
                    // 70", and a number above 70 is rounded with Math.Round's default to-even
                    // rule, so "72.5" gives "72" and "72.6" gives "73". A value of exactly 70,
                    // such as "70.0", matches no case and keeps its original text, and other
                    // non-numeric text throws.
                    if (sNoiseValue == "< 70")
                        sNoiseValue = "< 70";
                    else if (sNoiseValue == "CNC*")
                        sNoiseValue = "CNC*";
                    else if (Convert.ToDouble(sNoiseValue) < 70)
                        sNoiseValue = "< 70";
                    else if (Convert.ToDouble(sNoiseValue) > 70)
                        sNoiseValue = Math.Round(Convert.ToDouble(SGlobal.clsGlobalVariables.Sizing.G_sNoiseMin)).ToString();
                }

                // The warning text goes into slot 8, where the scan loop below looks for the
                // flashing condition name.
                sWarningValue = SGlobal.clsGlobalVariables.Sizing.G_sWarningMin;

                // The flange size is built only when the inlet diameter is non-empty. The outlet
                // diameter is then parsed as well, so it must also be numeric, and the result has
                // the form "inlet/outlet" from GetFlangeSize_mmAndInches.
                if (SGlobal.clsGlobalVariables.Sizing.G_sInletFlangeDiameterMin != string.Empty)
                {
                    sFlangeSize = clsObjectClass.objclquaroDorSelection.GetFlangeSize_mmAndInches(Convert.ToDouble(SGlobal.clsGlobalVariables.Sizing.G_sInletFlangeDiameterMin));
                    sFlangeSize = sFlangeSize + "/" + clsObjectClass.objclquaroDorSelection.GetFlangeSize_mmAndInches(Convert.ToDouble(SGlobal.clsGlobalVariables.Sizing.G_sOutletFlangeDiameterMin));
                }

                // Same "0"-to-"CNC*" rule and "inlet/outlet" form as the pipe velocity above,
                // applied to the flange velocities.
                if (SGlobal.clsGlobalVariables.Sizing.G_sFlangeInletVelocityMin != "0")
                {
                    sFlangeVelocity = SGlobal.clsGlobalVariables.Sizing.G_sFlangeInletVelocityMin;
                }
                else
                {
                    sFlangeVelocity = "CNC*";
                }
                if (SGlobal.clsGlobalVariables.Sizing.G_sFlangeOutletVelocityMin != "0")
                {
                    sFlangeVelocity = sFlangeVelocity + "/" + SGlobal.clsGlobalVariables.Sizing.G_sFlangeOutletVelocityMin;
                }
                else
                {
                    sFlangeVelocity = sFlangeVelocity + "/CNC*";
                }

                sReductionRatio = SGlobal.clsGlobalVariables.Sizing.G_sReductionRatioMin;

                // The order of this initializer fixes the slot layout that the scan loop, the "/"
                // clean-up and the grid binders rely on; the normal and maximum rows use the same
                // order.
                string[] strarrMinValue = { sVelocityValue, sMaxValue, _Cvs, _Cv, sNoiseValue, sFlangeSize, sFlangeVelocity, sReductionRatio, sWarningValue };

                // Cleared again before the normal row so that, for example, a minimum-row flange
                // size does not carry over when the normal inlet diameter is empty.
                sWarningValue = sFlangeVelocity = sFlangeSize = sNoiseValue = sVelocityValue = _Cvs = _Cv = sMaxValue = string.Empty;

                // The normal row is built exactly like the minimum row, from the *Norm fields of
                // the sizing record.
                sMaxValue = SGlobal.clsGlobalVariables.Sizing.G_sKvNorm;
                _Cvs = SGlobal.clsGlobalVariables.Sizing.G_sKvsNorm;
                _Cv = SGlobal.clsGlobalVariables.Sizing.G_sCvNorm;
                _Cv = SGlobal.clsGlobalVariables.Sizing.G_sCvsNorm;
                if (SGlobal.clsGlobalVariables.Sizing.G_sInletVelocityNorm != "0")
                {
                    sVelocityValue = SGlobal.clsGlobalVariables.Sizing.G_sInletVelocityNorm;
                }
                else
                {
                    sVelocityValue = "CNC*";
                }
                if (SGlobal.clsGlobalVariables.Sizing.G_sOutletVelocityNorm != "0")
                {
                    sVelocityValue = sVelocityValue + "/" + SGlobal.clsGlobalVariables.Sizing.G_sOutletVelocityNorm;
                }
                else
                {
                    sVelocityValue = sVelocityValue + "/CNC*";
                }
                sNoiseValue = SGlobal.clsGlobalVariables.Sizing.G_sNoiseNorm;

                // Same noise mapping as for the minimum row: "< 70" and "CNC*" kept, below 70 to
                // "< 70", above 70 rounded, exactly 70 left as stored.
                if (!string.IsNullOrEmpty(sNoiseValue))
                {
                    if (sNoiseValue == "< 70")
                        sNoiseValue = "< 70";
                    else if (sNoiseValue == "CNC*")
                        sNoiseValue = "CNC*";
                    else if (Convert.ToDouble(sNoiseValue) < 70)
                        sNoiseValue = "< 70";
                    else if (Convert.ToDouble(sNoiseValue) > 70)
                        sNoiseValue = Math.Round(Convert.ToDouble(SGlobal.clsGlobalVariables.Sizing.G_sNoiseNorm)).ToString();
                }

                sWarningValue = SGlobal.clsGlobalVariables.Sizing.G_sWarningNorm;

                // As in the minimum row, a non-empty inlet diameter requires the outlet diameter
                // to parse as well.
                if (SGlobal.clsGlobalVariables.Sizing.G_sInletFlangeDiameterNorm != string.Empty)
                {
                    sFlangeSize = clsObjectClass.objclquaroDorSelection.GetFlangeSize_mmAndInches(Convert.ToDouble(SGlobal.clsGlobalVariables.Sizing.G_sInletFlangeDiameterNorm));
                    sFlangeSize = sFlangeSize + "/" + clsObjectClass.objclquaroDorSelection.GetFlangeSize_mmAndInches(Convert.ToDouble(SGlobal.clsGlobalVariables.Sizing.G_sOutletFlangeDiameterNorm));
                }

                if (SGlobal.clsGlobalVariables.Sizing.G_sFlangeInletVelocityNorm != "0")
                {
                    sFlangeVelocity = SGlobal.clsGlobalVariables.Sizing.G_sFlangeInletVelocityNorm;
                }
                else
                {
                    sFlangeVelocity = "CNC*";
                }
                if (SGlobal.clsGlobalVariables.Sizing.G_sFlangeOutletVelocityNorm != "0")
                {
                    sFlangeVelocity = sFlangeVelocity + "/" + SGlobal.clsGlobalVariables.Sizing.G_sFlangeOutletVelocityNorm;
                }
                else
                {
                    sFlangeVelocity = sFlangeVelocity + "/CNC*";
                }

                sReductionRatio = SGlobal.clsGlobalVariables.Sizing.G_sReductionRatioNorm;

                // Built in the same slot order as the minimum row so that index i means the same
                // quantity in all three rows.
                string[] strarrNormValue = { sVelocityValue, sMaxValue, _Cvs, _Cv, sNoiseValue, sFlangeSize, sFlangeVelocity, sReductionRatio, sWarningValue };
                // Cleared once more, then the maximum row is built the same way from the *Max
                // fields.
                sWarningValue = sFlangeVelocity = sFlangeSize = sNoiseValue = sVelocityValue = _Cvs = _Cv = sMaxValue = string.Empty;
                sMaxValue = SGlobal.clsGlobalVariables.Sizing.G_sKvMax;
                _Cvs = SGlobal.clsGlobalVariables.Sizing.G_sKvsMax;
                _Cv = SGlobal.clsGlobalVariables.Sizing.G_sCvMax;
                _Cv = SGlobal.clsGlobalVariables.Sizing.G_sCvsMax;
                if (SGlobal.clsGlobalVariables.Sizing.G_sInletVelocityMax != "0")
                {
                    sVelocityValue = SGlobal.clsGlobalVariables.Sizing.G_sInletVelocityMax;

                }
                else
                {
                    sVelocityValue = "CNC*";
                }
                if (SGlobal.clsGlobalVariables.Sizing.G_sOutletVelocityMax != "0")
                {
                    sVelocityValue = sVelocityValue + "/" + SGlobal.clsGlobalVariables.Sizing.G_sOutletVelocityMax;
                }
                else
                {
                    sVelocityValue = sVelocityValue + "/CNC*";
                }

                sNoiseValue = SGlobal.clsGlobalVariables.Sizing.G_sNoiseMax;

                // Same noise mapping as the other two rows.
                if (!string.IsNullOrEmpty(sNoiseValue))
                {
                    if (sNoiseValue == "< 70")
                        sNoiseValue = "< 70";
                    else if (sNoiseValue == "CNC*")
                        sNoiseValue = "CNC*";
                    else if (Convert.ToDouble(sNoiseValue) < 70)
                        sNoiseValue = "< 70";
                    else if (Convert.ToDouble(sNoiseValue) > 70)
                        sNoiseValue = Math.Round(Convert.ToDouble(SGlobal.clsGlobalVariables.Sizing.G_sNoiseMax)).ToString();
                }

                sWarningValue = SGlobal.clsGlobalVariables.Sizing.G_sWarningMax;

                // When the maximum inlet diameter is empty, slot 5 of this row stays an empty
                // string.
                if (SGlobal.clsGlobalVariables.Sizing.G_sInletFlangeDiameterMax != string.Empty)
                {
                    sFlangeSize = clsObjectClass.objclquaroDorSelection.GetFlangeSize_mmAndInches(Convert.ToDouble(SGlobal.clsGlobalVariables.Sizing.G_sInletFlangeDiameterMax));
                    sFlangeSize = sFlangeSize + "/" + clsObjectClass.objclquaroDorSelection.GetFlangeSize_mmAndInches(Convert.ToDouble(SGlobal.clsGlobalVariables.Sizing.G_sOutletFlangeDiameterMax));
                }


                if (SGlobal.clsGlobalVariables.Sizing.G_sFlangeInletVelocityMax != "0")
                {
                    sFlangeVelocity = SGlobal.clsGlobalVariables.Sizing.G_sFlangeInletVelocityMax;
                }
                else
                {
                    sFlangeVelocity = "CNC*";
                }

                if (SGlobal.clsGlobalVariables.Sizing.G_sFlangeOutletVelocityMax != "0")
                {
                    sFlangeVelocity = sFlangeVelocity + "/" + SGlobal.clsGlobalVariables.Sizing.G_sFlangeOutletVelocityMax;
                }
                else
                {
                    sFlangeVelocity = sFlangeVelocity + "/CNC*";
                }

                sReductionRatio = SGlobal.clsGlobalVariables.Sizing.G_sReductionRatioMax;

                // Third and last row, same nine-slot layout as the other two.
                string[] strarrMaxValue = { sVelocityValue, sMaxValue, _Cvs, _Cv, sNoiseValue, sFlangeSize, sFlangeVelocity, sReductionRatio, sWarningValue };

                // The jagged array holds references to the three row arrays, not copies, so the
                // "/" clean-up below also changes what the grid binders receive through sValues.
                string[][] sValues = { strarrMinValue, strarrNormValue, strarrMaxValue };

                // All three rows have nine slots, so the minimum row's length bounds the indexes
                // of the other two as well.
                for (int i = 0; i < strarrMinValue.Length; i++)
                {
                    // Contains("CNC") matches the "CNC*" marker anywhere in a slot, including
                    // inside pairs such as "12.5/CNC*", so one marked value in any row is enough
                    // to show the CNC label.
                    if (strarrMinValue[i].Contains("CNC") || strarrNormValue[i].Contains("CNC") || strarrMaxValue[i].Contains("CNC"))
                    {
                        lblCNCMessage.Visibility = System.Windows.Visibility.Visible;
                    }
                    // Looks for the flashing warning text in each slot of the three rows.
                    if (strarrMinValue[i].Contains(QuaroDor.Sizing_DataStructures.FlowStateCondition.Flashing.ToString()) || strarrNormValue[i].Contains(QuaroDor.Sizing_DataStructures.FlowStateCondition.Flashing.ToString()) || strarrMaxValue[i].Contains(QuaroDor.Sizing_DataStructures.FlowStateCondition.Flashing.ToString()))
                    {
                        lblFlashingMessage.Visibility = System.Windows.Visibility.Visible;
                    }
                    else
                    {
                        lblFlashingMessage.Visibility = System.Windows.Visibility.Hidden;
                    }
                }
                // A slot that is exactly "/" comes from an inlet and outlet that are both empty
                // strings (for example "" + "/" + ""), and it is blanked so the grid shows nothing
                // instead of a lone slash. Only the three pair slots 0, 5 and 6 are checked, in
                // each of the three rows.
                if (strarrMinValue[0] == "/")
                {
                    strarrMinValue[0] = "";
                }
                if (strarrMinValue[5] == "/")
                {
                    strarrMinValue[5] = "";
                }
                if (strarrMinValue[6] == "/")
                {
                    strarrMinValue[6] = "";
                }
                if (strarrNormValue[0] == "/")
                {
                    strarrNormValue[0] = "";
                }
                if (strarrNormValue[5] == "/")
                {
                    strarrNormValue[5] = "";
                }
                if (strarrNormValue[6] == "/")
                {
                    strarrNormValue[6] = "";
                }
                if (strarrMaxValue[0] == "/")
                {
                    strarrMaxValue[0] = "";
                }
                if (strarrMaxValue[5] == "/")
                {
                    strarrMaxValue[5] = "";
                }
                if (strarrMaxValue[6] == "/")
                {
                    strarrMaxValue[6] = "";
                }
                // Gas and steam are shown as "G"; any other type text, including liquid or an
                // empty string, is shown as "L".
                if (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.Gas.ToString() || SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.Steam.ToString())
                {
                    txtInputFluidState.Text = "G";
                }
                else
                {
                    txtInputFluidState.Text = "L";
                }
                // The outlet state uses the same rule on the output fluid type.
                if (SGlobal.clsGlobalVariables.Sizing.G_sOutputFluidType == SGlobal.clsGlobalVariables.e_FluidType.Gas.ToString() || SGlobal.clsGlobalVariables.Sizing.G_sOutputFluidType == SGlobal.clsGlobalVariables.e_FluidType.Steam.ToString())
                {
                    txtOutputFluidState.Text = "G";
                }
                else
                {
                    txtOutputFluidState.Text = "L";
                }
                // The combo box is set from the global mode number; the branches below read
                // G_iProjectMode directly, not the combo box.
                cboProjectMode.SelectedValue = SGlobal.clsGlobalVariables.G_iProjectMode;

                SetSizingTextBoxesVisibility();

                // If any Cv result is present the record counts as already calculated. The flag is
                // only set here, never cleared, and the button caption chosen here is replaced by
                // the next block anyway.
                if (SGlobal.clsGlobalVariables.Sizing.G_sCvMin != "" || SGlobal.clsGlobalVariables.Sizing.G_sCvNorm != "" || SGlobal.clsGlobalVariables.Sizing.G_sCvMax != "")
                {
                    isCalculatedFlg = true;
                    btnCalculate.Content = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                            LanguageResources.Resource.resCalculate, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                }

                // This choice decides the final caption: resReCalculate when the record is marked
                // for recalculation, otherwise resCalculate.
                if (SGlobal.clsGlobalVariables.Sizing.G_bIsRecalculate == true)
                {
                    btnCalculate.Content = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                           LanguageResources.Resource.resReCalculate, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                }
                else
                {
                    btnCalculate.Content = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                        LanguageResources.Resource.resCalculate, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                }
                // The image is picked by comparing the caption text with the formatted Calculate
                // resource, so the caption must be set before this check.
                if (btnCalculate.Content.ToString() == String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                        LanguageResources.Resource.resCalculate, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol))
                {
                    // Left margin plus width is 190 for both images (111 + 79 here, 97 + 93 for
                    // Recalculate), so the wider image starts 14 units further left.
                    btnCalculate.Background = new ImageBrush { ImageSource = new BitmapImage(new Uri(clsObjectClass.objfrmSizingSelection.baseDir + "/Images/button_normal_Calculate.png", UriKind.Absolute)) }; btnCalculate.Width = 79; btnCalculate.Margin = new Thickness { Left = 111, Right = 0, Top = 16, Bottom = 0 };
                }
                else
                {
                    btnCalculate.Background = new ImageBrush { ImageSource = new BitmapImage(new Uri(clsObjectClass.objfrmSizingSelection.baseDir + "/Images/button_normal_Recalculate.png", UriKind.Absolute)) }; btnCalculate.Width = 93; btnCalculate.Margin = new Thickness { Left = 97, Right = 0, Top = 16, Bottom = 0 };
                }

                // Basic mode fills only some rows: minimum and maximum for pressures and velocity
                // limits, and only the minimum for temperature, flow rate and fluid properties.
                if (SGlobal.clsGlobalVariables.G_iProjectMode == 1) //BasicMode
                {
                    // ItemsSource is cleared before PopFluidName refills the list, and the list
                    // must be filled before a stored id can be selected in it.
                    cmboxFluidName.ItemsSource = null;
                    clsObjectClass.objclquaroDorSelection.PopFluidName(cmboxFluidName);
                    // The chained assignment first copies the stored fluid id into G_sPrevFluidId
                    // and then uses the same value as the selected item.
                    cmboxFluidName.SelectedValue = SGlobal.clsGlobalVariables.Sizing.G_sPrevFluidId = SGlobal.clsGlobalVariables.Sizing.G_sFluidId;

                    // In each arr* array, row 0 is minimum, row 1 normal and row 2 maximum; column
                    // 0 holds the value text and column 1 its unit, which is filled further down.
                    arrInletPressure[0, 0] = txtInletPressure1.Text = SGlobal.clsGlobalVariables.Sizing.G_sInletPressureMin.ToString(); //Minimum
                    arrInletPressure[2, 0] = txtInletPressure3.Text = SGlobal.clsGlobalVariables.Sizing.G_sInletPressureMax.ToString(); //Maximum

                    arrOutletPressure[0, 0] = txtOutletPressure1.Text = SGlobal.clsGlobalVariables.Sizing.G_sOutletPressureMin.ToString();//Minimum
                    arrOutletPressure[2, 0] = txtOutletPressure3.Text = SGlobal.clsGlobalVariables.Sizing.G_sOutletPressureMax.ToString(); //Maximum

                    arrTemperature[0, 0] = txtTemperature1.Text = SGlobal.clsGlobalVariables.Sizing.G_sTemperatureMin.ToString();//Minimum

                    arrFlowRate[0, 0] = txtTotalFlowrate1.Text = SGlobal.clsGlobalVariables.Sizing.G_sFlowrateMin.ToString();//FlowRateMin

                    // The velocity limits are filled here and again in the velocity-limit branch
                    // near the end of the method.
                    arrVelocityLimit[0, 0] = txtPipeSizeOrVelocity1.Text = SGlobal.clsGlobalVariables.Sizing.G_sVelocityLimitMin;//VelocityLimitMin
                    arrVelocityLimit[2, 0] = txtPipeSizeOrVelocity3.Text = SGlobal.clsGlobalVariables.Sizing.G_sVelocityLimitMax;//VelocityLimitMax

                    // The fluid type decides both the flow-rate unit list and what the four
                    // property boxes hold.
                    if (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.Gas.ToString() || SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.Steam.ToString())
                    {
                        txtFluidType.Text = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                            LanguageResources.Resource.resFlStComp, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                        if (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.Gas.ToString())
                        {
                            // The flow-rate unit list must be filled for the right fluid type
                            // before the stored flow-rate unit is selected further down, or that
                            // selection cannot match an item.
                            clsObjectClass.objclquaroDorSelection.PopFlowrate(cboFlowRateUOM, "GasFlow");

                            // For gas the property boxes are reused: the vapour-pressure box gets
                            // the specific heat ratio, the critical-pressure box the molecular
                            // weight and the viscosity box the compressibility Z value.
                            txtVapourPressure1.Text = arrVapourPressureOrSpecificHeatRatio[0, 0] = SGlobal.clsGlobalVariables.Sizing.G_sSpecificHeatRatioMin;//Minimum
                            txtDensity1.Text = arrDensity[0, 0] = SGlobal.clsGlobalVariables.Sizing.G_sRelativeDensityMin;//Minimum
                            txtCriticalPressureOrMolecularWt1.Text = arrcriticalPressureOrMoleculatwt[0, 0] = SGlobal.clsGlobalVariables.Sizing.G_sMolecularWtMin;//Minimum
                            txtAbsoluteViscosityOrZ1.Text = arrViscosityOrCompressZ[0, 0] = SGlobal.clsGlobalVariables.Sizing.G_sCompressZMin;//Minimum
                        }
                        else if (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.Steam.ToString())
                        {
                            // Steam gets no property values here, and the show-properties check
                            // box is hidden.
                            clsObjectClass.objclquaroDorSelection.PopFlowrate(cboFlowRateUOM, "SteamFlow");
                            chkShowProperties.Visibility = System.Windows.Visibility.Hidden;
                        }
                    }
                    else if (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.Liquid.ToString())
                    {
                        // For liquid the boxes hold their literal quantities: vapour pressure,
                        // relative density, critical pressure and viscosity.
                        txtFluidType.Text = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resFlStInComp, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                        clsObjectClass.objclquaroDorSelection.PopFlowrate(cboFlowRateUOM, "LiquidFlow");

                        txtVapourPressure1.Text = arrVapourPressureOrSpecificHeatRatio[0, 0] = SGlobal.clsGlobalVariables.Sizing.G_sVapourPressureMin; //Minimum
                        txtDensity1.Text = arrDensity[0, 0] = SGlobal.clsGlobalVariables.Sizing.G_sRelativeDensityMin;//Minimum
                        txtCriticalPressureOrMolecularWt1.Text = arrcriticalPressureOrMoleculatwt[0, 0] = SGlobal.clsGlobalVariables.Sizing.G_sCriticalPressureMin;//Minimum
                        txtAbsoluteViscosityOrZ1.Text = arrViscosityOrCompressZ[0, 0] = SGlobal.clsGlobalVariables.Sizing.G_sViscosityMin; //Minimum
                    }

                    // The inlet-pressure unit is reused for outlet pressure and for both shared
                    // property arrays, even when those boxes hold a specific heat ratio or a
                    // molecular weight for gas. SelectedValue stays null when the stored unit is
                    // not in the list, and ToString() on it then throws into the catch block.
                    cboInletPressureUOM.SelectedValue = SGlobal.clsGlobalVariables.Sizing.G_sInletPressureUOM;
                    arrInletPressure[0, 1] = arrInletPressure[2, 1] = arrOutletPressure[0, 1] = arrOutletPressure[2, 1] = cboInletPressureUOM.SelectedValue.ToString();
                    arrVapourPressureOrSpecificHeatRatio[0, 1] = arrcriticalPressureOrMoleculatwt[0, 1] = cboInletPressureUOM.SelectedValue.ToString();
                    // The labels copy the combo box's displayed text, not the stored unit value.
                    lblOutletPressureUOM.Text = lblCriticalPressureUOM.Text = lblVapourPressureUOM.Text = cboInletPressureUOM.Text;
                    cboTempUOM.SelectedValue = SGlobal.clsGlobalVariables.Sizing.G_sTemperatureUOM;
                    arrTemperature[0, 1] = cboTempUOM.SelectedValue.ToString();
                    cboFlowRateUOM.SelectedValue = SGlobal.clsGlobalVariables.Sizing.G_sFlowrateUOM;
                    // Unlike the pressure and temperature units, the flow-rate unit is checked for
                    // null, so a stored unit missing from the list only leaves arrFlowRate's unit
                    // cell unset.
                    if (cboFlowRateUOM.SelectedValue != null)
                    {
                        arrFlowRate[0, 1] = cboFlowRateUOM.SelectedValue.ToString();
                    }

                    // The viscosity and density units are selected only when stored; otherwise the
                    // combo boxes and the unit cells keep whatever they held before.
                    if (!string.IsNullOrEmpty(SGlobal.clsGlobalVariables.Sizing.G_sAbsoluteViscosityUOM)) 
                    {
                        cboAbsoluteViscosityUOM.SelectedValue = SGlobal.clsGlobalVariables.Sizing.G_sAbsoluteViscosityUOM;
                        arrViscosityOrCompressZ[0, 1] = cboAbsoluteViscosityUOM.SelectedValue.ToString();
                    }
                    if (!string.IsNullOrEmpty(SGlobal.clsGlobalVariables.Sizing.G_sRelDensityUOM)) 
                    {
                        cboDensityUOM.SelectedValue = SGlobal.clsGlobalVariables.Sizing.G_sRelDensityUOM;
                        arrDensity[0, 1] = cboDensityUOM.SelectedValue.ToString();
                    }
                    // The grid binder gets all three result rows, already cleaned of lone "/"
                    // slots.
                    BindSizingGrid_BasicMode(sValues);
                    ShowAllWarningMessagequaroDor();
                    // ToLower() is called on the stored viscosity unit without a null check, so a
                    // null unit ends the load in the catch block at this point.
                    SetViscosityLabel(SGlobal.clsGlobalVariables.Sizing.G_sAbsoluteViscosityUOM.ToLower());
                    // to check if the minimum pipe size is laminar or turbulent
                    if (SGlobal.clsGlobalVariables.Sizing.G_sLaminarMin != string.Empty)
                    {
                        // The stored flow-regime text is shown as given, and the flow caption
                        // becomes visible only when a minimum regime was stored.
                        txtFlow.Visibility = Visibility.Visible;
                        if (SGlobal.clsGlobalVariables.Sizing.G_sLaminarMin == "Laminar")
                        {
                            txtLaminorMin.Foreground = new SolidColorBrush(Colors.Black);
                        }
                        else
                        {
                            txtLaminorMin.Foreground = new SolidColorBrush(Colors.Black);
                        }
                        txtLaminorMin.Visibility = Visibility.Visible;
                        txtLaminorMin.Text = SGlobal.clsGlobalVariables.Sizing.G_sLaminarMin;
                    }
                }
                else if (SGlobal.clsGlobalVariables.G_iProjectMode == 2 || SGlobal.clsGlobalVariables.G_iProjectMode == 3)// Expert Mode
                {
                    // Expert modes 2 and 3 start like basic mode: the fluid list is refilled
                    // before the stored id is selected.
                    cmboxFluidName.ItemsSource = null;
                    clsObjectClass.objclquaroDorSelection.PopFluidName(cmboxFluidName);

                    cmboxFluidName.SelectedValue = SGlobal.clsGlobalVariables.Sizing.G_sPrevFluidId = SGlobal.clsGlobalVariables.Sizing.G_sFluidId;
                    // In mode 3, fluid id 57 brings back the other-fluid name box and the
                    // fluid-state selector. The similar-to box is shown but unchecked, and the
                    // group grows to 180.
                    if (SGlobal.clsGlobalVariables.G_iProjectMode == 3)
                    {
                        if (SGlobal.clsGlobalVariables.Sizing.G_sFluidId == 57.ToString())
                        {
                            txtOtherFluidName.Text = SGlobal.clsGlobalVariables.Sizing.G_sOtherFluidName;
                            txtOtherFluidName.Visibility = System.Windows.Visibility.Visible;
                            cboFluidStateForOther.Visibility = System.Windows.Visibility.Visible;
                            cboFluidStateForOther.SelectedValue = SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType;
                            chkShowProperties.IsChecked = true;
                            chkMyFluidSimilarTo.Visibility = System.Windows.Visibility.Visible;
                            chkMyFluidSimilarTo.IsChecked = false;
                            grpFluidName.Height = 180;
                            brdFliudName.Height = 180;
                        }
                    }
                    // In mode 3, a stored other-fluid name with any fluid id except 57 is loaded
                    // as a named fluid similar to the stored fluid.
                    if (SGlobal.clsGlobalVariables.G_iProjectMode == 3 && SGlobal.clsGlobalVariables.Sizing.G_sOtherFluidName != string.Empty)
                    {
                        if (SGlobal.clsGlobalVariables.Sizing.G_sFluidId != 57.ToString())
                        {
                            txtOtherFluidName.Visibility = System.Windows.Visibility.Visible;
                            cboFluidStateForOther.Visibility = System.Windows.Visibility.Hidden;
                            chkMyFluidSimilarTo.Visibility = System.Windows.Visibility.Visible;
                            chkMyFluidSimilarTo.IsChecked = true;
                            chkShowProperties.IsChecked = true;
                            cboSimilarFluidListForOther.Visibility = System.Windows.Visibility.Visible;
                            grpFluidName.Height = 180;
                            brdFliudName.Height = 180;
                            txtOtherFluidName.Text = SGlobal.clsGlobalVariables.Sizing.G_sOtherFluidName;
                            cboFluidStateForOther.SelectedValue = SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType;
                            // The main list then shows id 57, while the stored id is selected in
                            // the similar-fluid list filled at the start of the load.
                            cmboxFluidName.SelectedValue = 57;
                            cboSimilarFluidListForOther.SelectedValue = SGlobal.clsGlobalVariables.Sizing.G_sPrevFluidId = SGlobal.clsGlobalVariables.Sizing.G_sFluidId;
                        }
                    }

                    // Expert modes fill all three rows of pressure, temperature and flow rate.
                    arrInletPressure[0, 0] = txtInletPressure1.Text = SGlobal.clsGlobalVariables.Sizing.G_sInletPressureMin.ToString(); //Minimum
                    arrInletPressure[1, 0] = txtInletPressure2.Text = SGlobal.clsGlobalVariables.Sizing.G_sInletPressureNorm.ToString(); //Normal
                    arrInletPressure[2, 0] = txtInletPressure3.Text = SGlobal.clsGlobalVariables.Sizing.G_sInletPressureMax.ToString(); //Maximum

                    arrOutletPressure[0, 0] = txtOutletPressure1.Text = SGlobal.clsGlobalVariables.Sizing.G_sOutletPressureMin.ToString();//Minimum
                    arrOutletPressure[1, 0] = txtOutletPressure2.Text = SGlobal.clsGlobalVariables.Sizing.G_sOutletPressureNorm.ToString(); //Normal
                    arrOutletPressure[2, 0] = txtOutletPressure3.Text = SGlobal.clsGlobalVariables.Sizing.G_sOutletPressureMax.ToString(); //Maximum

                    arrTemperature[0, 0] = txtTemperature1.Text = SGlobal.clsGlobalVariables.Sizing.G_sTemperatureMin.ToString();//Minimum
                    arrTemperature[1, 0] = txtTemperature2.Text = SGlobal.clsGlobalVariables.Sizing.G_sTemperatureNorm.ToString();//Normal
                    arrTemperature[2, 0] = txtTemperature3.Text = SGlobal.clsGlobalVariables.Sizing.G_sTemperatureMax.ToString();//Maximum

                    arrFlowRate[0, 0] = txtTotalFlowrate1.Text = SGlobal.clsGlobalVariables.Sizing.G_sFlowrateMin.ToString();//FlowRateMin
                    arrFlowRate[1, 0] = txtTotalFlowrate2.Text = SGlobal.clsGlobalVariables.Sizing.G_sFlowrateNorm.ToString();//FlowRateNormal
                    arrFlowRate[2, 0] = txtTotalFlowrate3.Text = SGlobal.clsGlobalVariables.Sizing.G_sFlowrateMax.ToString();//FlowrateMAx

                    // The velocity limits use only rows 0 and 2 in expert mode as well.
                    arrVelocityLimit[0, 0] = txtPipeSizeOrVelocity1.Text = SGlobal.clsGlobalVariables.Sizing.G_sVelocityLimitMin;//VelocityLimitMin
                    arrVelocityLimit[2, 0] = txtPipeSizeOrVelocity3.Text = SGlobal.clsGlobalVariables.Sizing.G_sVelocityLimitMax;//VelocityLimitMax

                    if (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.Gas.ToString() || SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.Steam.ToString())
                    {
                        txtFluidType.Text = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resFlStComp,
                            SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                        if (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.Gas.ToString())
                        {
                            clsObjectClass.objclquaroDorSelection.PopFlowrate(cboFlowRateUOM, "GasFlow");

                            // Gas in expert mode uses the same reuse of the property boxes as in
                            // basic mode, now for all three rows.
                            txtVapourPressure1.Text = arrVapourPressureOrSpecificHeatRatio[0, 0] = SGlobal.clsGlobalVariables.Sizing.G_sSpecificHeatRatioMin;//Minimum
                            txtVapourPressure2.Text = arrVapourPressureOrSpecificHeatRatio[1, 0] = SGlobal.clsGlobalVariables.Sizing.G_sSpecificHeatRatioNorm;//Normal
                            txtVapourPressure3.Text = arrVapourPressureOrSpecificHeatRatio[2, 0] = SGlobal.clsGlobalVariables.Sizing.G_sSpecificHeatRatioMax;//Maximum

                            txtDensity1.Text = arrDensity[0, 0] = SGlobal.clsGlobalVariables.Sizing.G_sRelativeDensityMin;//Minimum
                            txtDensity2.Text = arrDensity[1, 0] = SGlobal.clsGlobalVariables.Sizing.G_sRelativeDensityNorm;//Normal
                            txtDensity3.Text = arrDensity[2, 0] = SGlobal.clsGlobalVariables.Sizing.G_sRelativeDensityMax;//Maximum

                            txtCriticalPressureOrMolecularWt1.Text = arrcriticalPressureOrMoleculatwt[0, 0] = SGlobal.clsGlobalVariables.Sizing.G_sMolecularWtMin;//Minimum
                            txtCriticalPressureOrMolecularWt2.Text = arrcriticalPressureOrMoleculatwt[1, 0] = SGlobal.clsGlobalVariables.Sizing.G_sMolecularWtNorm;//Normal
                            txtCriticalPressureOrMolecularWt3.Text = arrcriticalPressureOrMoleculatwt[2, 0] = SGlobal.clsGlobalVariables.Sizing.G_sMolecularWtMax;//Maximum

                            txtAbsoluteViscosityOrZ1.Text = arrViscosityOrCompressZ[0, 0] = SGlobal.clsGlobalVariables.Sizing.G_sCompressZMin;//Minimum
                            txtAbsoluteViscosityOrZ2.Text = arrViscosityOrCompressZ[1, 0] = SGlobal.clsGlobalVariables.Sizing.G_sCompressZNorm;//Normal
                            txtAbsoluteViscosityOrZ3.Text = arrViscosityOrCompressZ[2, 0] = SGlobal.clsGlobalVariables.Sizing.G_sCompressZMax;//Maximum
                        }
                        else if (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.Steam.ToString())
                        {
                            clsObjectClass.objclquaroDorSelection.PopFlowrate(cboFlowRateUOM, "SteamFlow");
                            chkShowProperties.Visibility = System.Windows.Visibility.Hidden;
                        }
                    }
                    else if (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.Liquid.ToString())
                    {
                        txtFluidType.Text = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resFlStInComp, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                        clsObjectClass.objclquaroDorSelection.PopFlowrate(cboFlowRateUOM, "LiquidFlow");

                        // Liquid in expert mode fills all three rows of vapour pressure, relative
                        // density, critical pressure and viscosity.
                        txtVapourPressure1.Text = arrVapourPressureOrSpecificHeatRatio[0, 0] = SGlobal.clsGlobalVariables.Sizing.G_sVapourPressureMin;//Minimum
                        txtVapourPressure2.Text = arrVapourPressureOrSpecificHeatRatio[1, 0] = SGlobal.clsGlobalVariables.Sizing.G_sVapourPressureNorm;//Normal
                        txtVapourPressure3.Text = arrVapourPressureOrSpecificHeatRatio[2, 0] = SGlobal.clsGlobalVariables.Sizing.G_sVapourPressureMax;//Maximum

                        txtDensity1.Text = arrDensity[0, 0] = SGlobal.clsGlobalVariables.Sizing.G_sRelativeDensityMin;//Minimum
                        txtDensity2.Text = arrDensity[1, 0] = SGlobal.clsGlobalVariables.Sizing.G_sRelativeDensityNorm;//Normal
                        txtDensity3.Text = arrDensity[2, 0] = SGlobal.clsGlobalVariables.Sizing.G_sRelativeDensityMax;//Maximum

                        txtCriticalPressureOrMolecularWt1.Text = arrcriticalPressureOrMoleculatwt[0, 0] = SGlobal.clsGlobalVariables.Sizing.G_sCriticalPressureMin;//Minimum
                        txtCriticalPressureOrMolecularWt2.Text = arrcriticalPressureOrMoleculatwt[1, 0] = SGlobal.clsGlobalVariables.Sizing.G_sCriticalPressureNorm;//Normal
                        txtCriticalPressureOrMolecularWt3.Text = arrcriticalPressureOrMoleculatwt[2, 0] = SGlobal.clsGlobalVariables.Sizing.G_sCriticalPressureMax;//Maximum

                        txtAbsoluteViscosityOrZ1.Text = arrViscosityOrCompressZ[0, 0] = SGlobal.clsGlobalVariables.Sizing.G_sViscosityMin;//Minimum
                        txtAbsoluteViscosityOrZ2.Text = arrViscosityOrCompressZ[1, 0] = SGlobal.clsGlobalVariables.Sizing.G_sViscosityNorm;//NORMAL
                        txtAbsoluteViscosityOrZ3.Text = arrViscosityOrCompressZ[2, 0] = SGlobal.clsGlobalVariables.Sizing.G_sViscosityMax;//MAXIMUM
                        // The stored fluid name is compared with the lower-cased other-fluid
                        // description, so this check only matches a fluid name that is stored in
                        // lower case.
                        if (SGlobal.clsGlobalVariables.Sizing.G_sFluidName == SGlobal.clsGlobalVariables.G_sOtherDesc.ToLower())
                        {
                            txtOtherFluidName.Visibility = Visibility.Visible;
                            txtOtherFluidName.Text = SGlobal.clsGlobalVariables.Sizing.G_sOtherFluidName;
                        }
 

                    }

                    // As in basic mode, the inlet-pressure unit is copied into every row of the
                    // outlet-pressure and both shared property arrays. A stored unit that is not
                    // in the list throws here.
                    cboInletPressureUOM.SelectedValue = SGlobal.clsGlobalVariables.Sizing.G_sInletPressureUOM;
                    arrInletPressure[0, 1] = arrInletPressure[1, 1] = arrInletPressure[2, 1] = cboInletPressureUOM.SelectedValue.ToString();
                    arrOutletPressure[0, 1] = arrOutletPressure[1, 1] = arrOutletPressure[2, 1] = cboInletPressureUOM.SelectedValue.ToString();
                    lblOutletPressureUOM.Text = lblCriticalPressureUOM.Text = lblVapourPressureUOM.Text = cboInletPressureUOM.Text;
                    arrVapourPressureOrSpecificHeatRatio[0, 1] = arrVapourPressureOrSpecificHeatRatio[1, 1] = arrVapourPressureOrSpecificHeatRatio[2, 1] = cboInletPressureUOM.SelectedValue.ToString();
                    arrcriticalPressureOrMoleculatwt[0, 1] = arrcriticalPressureOrMoleculatwt[1, 1] = arrcriticalPressureOrMoleculatwt[2, 1] = cboInletPressureUOM.SelectedValue.ToString();
                    cboTempUOM.SelectedValue = SGlobal.clsGlobalVariables.Sizing.G_sTemperatureUOM;
                    arrTemperature[0, 1] = arrTemperature[1, 1] = arrTemperature[2, 1] = cboTempUOM.SelectedValue.ToString();
                    cboFlowRateUOM.SelectedValue = SGlobal.clsGlobalVariables.Sizing.G_sFlowrateUOM;
                    // If the stored flow-rate unit is not in the list, the user's preferred liquid
                    // flow-rate unit is tried instead. The unit that ends up selected is written
                    // back to G_sFlowrateUOM, so the record changes by loading it.
                    if (cboFlowRateUOM.SelectedValue == null)
                    {
                        cboFlowRateUOM.SelectedValue = SGlobal.clsGlobalVariables.UserPreferances.Instance().sLiquidFlowRateUOM;
                    }
                    if (cboFlowRateUOM.SelectedValue != null)
                    {
                        SGlobal.clsGlobalVariables.Sizing.G_sFlowrateUOM = cboFlowRateUOM.SelectedValue.ToString();
                        arrFlowRate[0, 1] = arrFlowRate[1, 1] = arrFlowRate[2, 1] = cboFlowRateUOM.SelectedValue.ToString();
                    }
                    // Unlike basic mode, the viscosity and density units are selected without
                    // checking that they are stored, and a null selection throws when ToString()
                    // is called on it.
                    cboAbsoluteViscosityUOM.SelectedValue = SGlobal.clsGlobalVariables.Sizing.G_sAbsoluteViscosityUOM;
                    arrViscosityOrCompressZ[0, 1] = arrViscosityOrCompressZ[1, 1] = arrViscosityOrCompressZ[2, 1] = cboAbsoluteViscosityUOM.SelectedValue.ToString();
                    cboDensityUOM.SelectedValue = SGlobal.clsGlobalVariables.Sizing.G_sRelDensityUOM;
                    arrDensity[0, 1] = arrDensity[1, 1] = arrDensity[2, 1] = cboDensityUOM.SelectedValue.ToString();
                    // The expert grid binder gets the same three result rows as the basic one.
                    BindSizingGrid_ExpertMode(sValues);
                    ShowAllWarningMessagequaroDor();
                    SetViscosityLabel(SGlobal.clsGlobalVariables.Sizing.G_sAbsoluteViscosityUOM.ToLower());
                    // to check if the minimum pipe size is laminar or turbulent
                    if (SGlobal.clsGlobalVariables.Sizing.G_sLaminarMin != string.Empty)
                    {
                        // flow visibility
                        txtFlow.Visibility = Visibility.Visible;
                        // Each regime that is present shows the flow caption and the flow-rate
                        // label and fills its own row's text box.
                        lblFlowrate.Visibility = Visibility.Visible;
                        if (SGlobal.clsGlobalVariables.Sizing.G_sLaminarMin == "Laminar")
                        {
                            txtLaminorMin.Foreground = new SolidColorBrush(Colors.Black);
                        }
                        else
                        {
                            txtLaminorMin.Foreground = new SolidColorBrush(Colors.Black);
                        }
                        txtLaminorMin.Visibility = Visibility.Visible;
                        txtLaminorMin.Text = SGlobal.clsGlobalVariables.Sizing.G_sLaminarMin;
                    }
                    // The normal and maximum regimes are checked independently of the minimum one,
                    // so any single stored regime is enough to show the flow captions.
                    if (SGlobal.clsGlobalVariables.Sizing.G_sLaminarNorm != string.Empty)
                    {
                        // flow visibility
                        txtFlow.Visibility = Visibility.Visible;
                        lblFlowrate.Visibility = Visibility.Visible;
                        if (SGlobal.clsGlobalVariables.Sizing.G_sLaminarNorm == "Laminar")
                        {
                            txtLaminorNormal.Foreground = new SolidColorBrush(Colors.Black);
                        }
                        else
                        {
                            txtLaminorNormal.Foreground = new SolidColorBrush(Colors.Black);
                        }
                        txtLaminorNormal.Visibility = Visibility.Visible;
                        txtLaminorNormal.Text = SGlobal.clsGlobalVariables.Sizing.G_sLaminarNorm;
                    }

                    if (SGlobal.clsGlobalVariables.Sizing.G_sLaminarMax != string.Empty)
                    {
                        // flow visibility
                        txtFlow.Visibility = Visibility.Visible;
                        lblFlowrate.Visibility = Visibility.Visible;
                        if (SGlobal.clsGlobalVariables.Sizing.G_sLaminarMax == "Laminar")
                        {
                            txtLaminorMax.Foreground = new SolidColorBrush(Colors.Black);
                        }
                        else
                        {
                            txtLaminorMax.Foreground = new SolidColorBrush(Colors.Black);
                        }
                        txtLaminorMax.Visibility = Visibility.Visible;
                        txtLaminorMax.Text = SGlobal.clsGlobalVariables.Sizing.G_sLaminarMax;
                    }
                }

                // Fluid id 31 hides the valve finder and the selection widgets; each block only
                // runs when the button's current visibility needs to change, so loading the same
                // kind of fluid twice changes nothing.
                if (btnValvefinder.Visibility == System.Windows.Visibility.Visible && SGlobal.clsGlobalVariables.Sizing.G_sFluidId == 31.ToString())
                {
                    btnValvefinder.Visibility = System.Windows.Visibility.Hidden;
                    lblArticle.Visibility = lblValveSelection.Visibility = System.Windows.Visibility.Visible;
                    // Both labels are kept visible but set to two spaces, so they take their place
                    // in the layout without showing text.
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
                    borderSelection.Visibility = System.Windows.Visibility.Visible;
                    BorderArticle.Visibility = System.Windows.Visibility.Visible;
                    // The button image is set even though the button is hidden at this point.
                    btnValvefinder.Background = new ImageBrush { ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Valve_Finder.png", UriKind.Absolute)), Stretch = Stretch.None, TileMode = TileMode.None };
                }
                else if (btnValvefinder.Visibility == System.Windows.Visibility.Hidden && SGlobal.clsGlobalVariables.Sizing.G_sFluidId != 31.ToString())
                {
                    // Any other fluid id brings back the valve finder and its borders, but only if
                    // it was hidden; the widgets hidden in the id 31 block are not shown again
                    // here.
                    btnValvefinder.Visibility = System.Windows.Visibility.Visible;
                    borderSelection.Visibility = System.Windows.Visibility.Visible;
                    BorderArticle.Visibility = System.Windows.Visibility.Visible;
                    lblArticle.Visibility = lblValveSelection.Visibility = System.Windows.Visibility.Visible;
                }
                // The first property box of each row decides whether any fluid state was loaded;
                // in basic mode only the first of the three is filled by this method.
                bool isFluidStateNull = true;
                if (txtVapourPressure1.Text != "" || txtVapourPressure2.Text != "" || txtVapourPressure3.Text != "")
                {
                    isFluidStateNull = false;
                }
                // With no property values and a fluid that is not steam, the fluid-type text is
                // replaced by the fluid-state resource text.
                if (isFluidStateNull && SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType != SGlobal.clsGlobalVariables.e_FluidType.Steam.ToString())
                {
                    txtFluidType.Text = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resFluidState,
                        SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                    
                }
                // The velocity unit list is filled before the stored velocity unit, if one is
                // stored, is selected.
                clsObjectClass.objclquaroDorSelection.PopVelocityUoms(cboVelocityOrPipeSizeUOM);
                if (!string.IsNullOrEmpty(SGlobal.clsGlobalVariables.Sizing.G_sVelocityUOM))
                {
                    cboVelocityOrPipeSizeUOM.SelectedValue = SGlobal.clsGlobalVariables.Sizing.G_sVelocityUOM;
                }
                // "0" means velocity limits are used and "1" means pipe sizes; any other value
                // matches neither branch and leaves these controls as they are.
                if (SGlobal.clsGlobalVariables.Sizing.G_sIsSelected_VelocityLimitOrPipeSize == "0")
                {
                    rbVelocityLimit.IsChecked = true;
                    txtPipeSizeOrVelocity1.Visibility = Visibility.Visible;
                    imgVelocityLimitInfo.Visibility = Visibility.Visible;
                    if (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.Gas.ToString())
                    {
                        // The maximum velocity-limit box is shown only for gas.
                        txtPipeSizeOrVelocity3.Visibility = Visibility.Visible;
                    }
                    arrVelocityLimit[0, 0] = txtPipeSizeOrVelocity1.Text = SGlobal.clsGlobalVariables.Sizing.G_sVelocityLimitMin;//VelocityLimitMin
                    arrVelocityLimit[2, 0] = txtPipeSizeOrVelocity3.Text = SGlobal.clsGlobalVariables.Sizing.G_sVelocityLimitMax;//VelocityLimitMax
                    // The unit list is filled a second time here and the stored unit is selected
                    // even if it is empty.
                    clsObjectClass.objclquaroDorSelection.PopVelocityUoms(cboVelocityOrPipeSizeUOM);
                    cboVelocityOrPipeSizeUOM.SelectedValue = SGlobal.clsGlobalVariables.Sizing.G_sVelocityUOM;
                    cboInletPipeSize.SelectedValue = SGlobal.clsGlobalVariables.Sizing.G_sPipeSizeMin;
                    // The selected pipe sizes are read back with ToString(), so a stored pipe size
                    // that is not in the list gives a null selection and throws into the catch
                    // block.
                    arrPipeSize[0, 0] = cboInletPipeSize.SelectedValue.ToString();
                    cboOutletPipeSize.SelectedValue = SGlobal.clsGlobalVariables.Sizing.G_sPipeSizeMax;
                    arrPipeSize[0, 1] = cboOutletPipeSize.SelectedValue.ToString();
                }
                else if (SGlobal.clsGlobalVariables.Sizing.G_sIsSelected_VelocityLimitOrPipeSize == "1")
                {
                    // In pipe-size mode both pipe-size lists are rebuilt for the stored pipe-size
                    // unit before the stored sizes are selected in them.
                    rbPipeSize.IsChecked = true;
                    cboInletPipeSize.Visibility = cboOutletPipeSize.Visibility = Visibility.Visible;
                    txtPipeSizeOrVelocity1.IsEnabled = txtPipeSizeOrVelocity3.IsEnabled = true;
                    imgVelocityLimitInfo.Visibility = Visibility.Hidden;
                    cboInletPipeSize.ItemsSource = null;
                    // ItemsSource is cleared before each list is refilled, so sizes in another
                    // unit from an earlier load are not left behind.
                    clsObjectClass.objclquaroDorSelection.PopPipeSize(cboInletPipeSize, SGlobal.clsGlobalVariables.Sizing.G_sPipeSizeUOM);
                    cboOutletPipeSize.ItemsSource = null;
                    clsObjectClass.objclquaroDorSelection.PopPipeSize(cboOutletPipeSize, SGlobal.clsGlobalVariables.Sizing.G_sPipeSizeUOM);
                    cboInletPipeSize.SelectedValue = SGlobal.clsGlobalVariables.Sizing.G_sPipeSizeMin;
                    arrPipeSize[0, 0] = cboInletPipeSize.SelectedValue.ToString();
                    cboOutletPipeSize.SelectedValue = SGlobal.clsGlobalVariables.Sizing.G_sPipeSizeMax;
                    arrPipeSize[0, 1] = cboOutletPipeSize.SelectedValue.ToString();

                    arrVelocityLimit[0, 0] = txtPipeSizeOrVelocity1.Text = SGlobal.clsGlobalVariables.Sizing.G_sVelocityLimitMin;//VelocityLimitMin
                    arrVelocityLimit[2, 0] = txtPipeSizeOrVelocity3.Text = SGlobal.clsGlobalVariables.Sizing.G_sVelocityLimitMax;//VelocityLimitMax
                    // The chained assignment runs right to left: the stored velocity unit goes
                    // into both unit cells of arrVelocityLimit and becomes the selected value of
                    // the unit combo box.
                    cboVelocityOrPipeSizeUOM.SelectedValue = arrVelocityLimit[0, 1] = arrVelocityLimit[2, 1] = SGlobal.clsGlobalVariables.Sizing.G_sVelocityUOM;

                }
                // The limits saved with this line item count as kept for it.
                IscustVelocityLimit[0, 0] = IscustVelocityLimit[1, 0] = "0";

                // These two calls run after all inputs and units are in place, and are skipped if
                // an earlier step threw.
                ShowFluidProperties();
                SetValveDiagramText();
                // Records the input fluid type that was loaded, in the form field sPrevFluidType.
                sPrevFluidType = SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType;
            }
            catch (Exception ex)
            {
                // ex.ToString() puts the exception type, message and stack trace into the message
                // box. The error is not rethrown, so the remaining steps of the load are skipped
                // and the method goes on to set bIsDataLoaded.
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }

           
            // Set on every path, after a complete load and after one that stopped on an exception.
            bIsDataLoaded = true;
        }


        #endregion Methods
    }
}
