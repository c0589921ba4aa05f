/*
 * Reacts to inlet-pressure entry on the sizing form, normalises typed decimal numbers, clears the
 * service-condition and fluid-property inputs, and checks whether the required inputs are filled
 * in. Each row's values live in parallel string arrays indexed [row - 1, 0] for the value and [row
 * - 1, 1] for its unit, and the row's text boxes are found by name prefix plus the row number 1 to
 * 3. OnInletPressureLeave reads the pressure from arrInletPressure, gets a saturation temperature
 * from TBP, and decides what the row's temperature box and arrTemperature should hold.
 * getTempfromText strips a trailing "(Sat)" marker and sets the shared isTempFlg field that
 * OnInletPressureLeave tests right after each call. The two Validate methods return true when
 * something required is missing and false when the inputs are complete.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using SGlobal;
using QuaroDor;
using System.IO.IsolatedStorage;
using System.Linq.Expressions;
using System.Windows.Controls.DataVisualization.Charting;
using System.Windows.Controls.DataVisualization;
using System.Windows.Threading;
namespace Bratemex
{
    public partial class frmSizingSelection : Window
    {
        #region "Events"
        /// <summary>
        /// txtno is the 1-based row number; the row's pressure is read from arrInletPressure rather
        /// than the text box, so the array must already hold the value and its unit. The flow-rate
        /// unit and fluid type are captured before any DetermineFluidType call so the old unit
        /// selection can be put back when the fluid type comes out unchanged.
        /// </summary>
        private void OnInletPressureLeave(int txtno)
        {
            TextBox txtInletPressure = (TextBox)this.pnlServiceCondition.FindName("txtInletPressure" + txtno.ToString());
            TextBox txtTemp = (TextBox)this.pnlServiceCondition.FindName("txtTemperature" + txtno.ToString());
            TextBox txtVapourPressure = (TextBox)this.pnlServiceCondition.FindName("txtVapourPressure" + txtno.ToString());
            // Column 0 holds the pressure as text; column 1 holds its unit, which is used for the
            // conversion below.
            String InletPressure1 = arrInletPressure[txtno - 1, 0];
            double calcTemp = 0;
            String currentTemprature = txtTemp.Text;
            string strOldFlowRateUOM = cboFlowRateUOM.SelectedValue.ToString();
            string strOldFluidType = SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType;
            // In expert mode the temperature is always taken from row 1's box, whatever txtno is.
            if (SGlobal.clsGlobalVariables.G_iProjectMode == ((int)SGlobal.clsGlobalVariables.eProjectMode.Expert_Mode))
            {
                currentTemprature = txtTemperature1.Text;
            }
            try
            {

                if (currentTemprature == null)
                    currentTemprature = "";
                // A null pressure, which is what Array.Clear leaves in the array after
                // ClearServiceConditionTxtBx, fails the last test, so nothing runs for a cleared
                // row.
                if (InletPressure1 != string.Empty && cboInletPressureUOM.SelectedValue != null && InletPressure1 != null)
                {
                    // DetermineFluidType sets G_sInputFluidType, which every branch below reads.
                    DetermineFluidType(txtno);
                    if (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.Saturated.ToString()  || SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.LiquidVapour.ToString() )
                    {
                        // TBP is given the pressure in "MPa a"; its result is a temperature in
                        // kelvin, or -99999 when it has none, and it is stored in the temp field.
                        double dblPressureInMPaa = objUnitconv.ConvertPressure(Convert.ToDouble(InletPressure1), arrInletPressure[txtno - 1, 1], "MPa a");
                        temp = SGlobal.clsGlobalVariables.TBP(ref dblPressureInMPaa);
                        double maxTemp = 0;
                        if (temp != -99999)
                        {
                            // The kelvin result is shown in the selected temperature unit and
                            // rounded to one decimal, e.g. 180.456 becomes 180.5.
                            calcTemp = objUnitconv.convertTemperatureFromDegK(temp, cboTempUOM.SelectedValue.ToString());
                            calcTemp = Math.Round(calcTemp, 1);

                            maxTemp = objUnitconv.convertTemperatureFromDegK(647.04, cboTempUOM.SelectedValue.ToString());
                            // The value is capped at 647.04 K expressed in the same unit, so no
                            // saturation temperature above that limit is shown.
                            if (calcTemp > maxTemp)
                            { calcTemp = maxTemp; }
                            else
                            { calcTemp = Math.Round(calcTemp, 4); }
                            // Saturated fluid: the entered temperature is compared with the
                            // saturation temperature calcTemp, and the pressure and calcTemp are
                            // kept in dbloldInletPress and calculatedTemperature.
                            if (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.Saturated.ToString())
                            {
                                if (currentTemprature != string.Empty)
                                {
                                    dbloldInletPress = Convert.ToDouble(InletPressure1);
                                    calculatedTemperature = calcTemp;
                                    currentTemprature = getTempfromText(currentTemprature);
                                    if (isTempFlg)
                                    {
                                        // An entry above saturation is pulled down to it: with
                                        // calcTemp 180.5 and 200 entered, the box shows
                                        // "180.5(Sat)". An entry at or below saturation is kept
                                        // and the properties are recalculated by
                                        // CommonThermodynamicPropCalc.
                                        if (Convert.ToDouble(currentTemprature) > calcTemp)
                                        {
                                            // The chained assignment briefly stores the suffixed
                                            // text in the array; the next line replaces it with
                                            // the bare number, so arrTemperature holds "180.5"
                                            // while the box shows "180.5(Sat)".
                                            txtTemp.Text = arrTemperature[txtno - 1, 0] = calcTemp + "(Sat)";
                                            arrTemperature[txtno - 1, 0] = txtTemp.Text.Replace("(Sat)", "");
                                            arrTemperature[txtno - 1, 1] = cboTempUOM.SelectedValue.ToString();
                                        }
                                        else
                                        {
                                            txtTemp.Text = currentTemprature;
                                            arrTemperature[txtno - 1, 0] = currentTemprature;
                                            arrTemperature[txtno - 1, 1] = cboTempUOM.SelectedValue.ToString();
                                            CommonThermodynamicPropCalc(txtno);
                                        }
                                    }
                                    else
                                    { txtTemp.Text = "0"; }
                                }
                                else
                                {
                                    // This branch is reached with an empty temperature, which
                                    // getTempfromText returns as "".
                                    dbloldInletPress = Convert.ToDouble(InletPressure1);
                                    calculatedTemperature = calcTemp;
                                    if (currentTemprature == null)
                                        currentTemprature = "";
                                    currentTemprature = getTempfromText(currentTemprature);
                                    if (isTempFlg)
                                    {
                                        if (currentTemprature == string.Empty)
                                        {
                                            // An empty temperature is filled with the default
                                            // value, and the fluid type is determined again
                                            // because the new temperature can change it; the
                                            // flow-rate unit chosen earlier is restored only when
                                            // the type did not change.
                                            SetDefaultTempValue(txtno);
                                            DetermineFluidType(txtno);
                                            if (strOldFluidType == SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType)
                                                cboFlowRateUOM.SelectedValue = strOldFlowRateUOM;
                                        }
                                        else if (Convert.ToDouble(currentTemprature) == calcTemp)
                                        {
                                            arrTemperature[txtno - 1, 1] = cboTempUOM.SelectedValue.ToString();
                                            txtTemp.Text = arrTemperature[txtno - 1, 0] = calcTemp + "(Sat)";
                                            arrTemperature[txtno - 1, 0] = txtTemp.Text;
                                        }
                                        else
                                        {
                                            txtTemp.Text = currentTemprature;
                                            arrTemperature[txtno - 1, 0] = currentTemprature;
                                            arrTemperature[txtno - 1, 1] = cboTempUOM.SelectedValue.ToString();
                                        }
                                    }
                                    else
                                    {
                                        txtTemp.Text = "0";
                                    }
                                }
                                // Both saturated branches return here, so dbloldInletPress is only
                                // ever set at the start of those branches, never at the end of the
                                // method.
                                return;
                            }
                            else if (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.LiquidVapour.ToString())
                            {
                                // LiquidVapour fluid: the new pressure is compared with the
                                // previous one held in dbloldInletPress, and this branch handles a
                                // drop in pressure while a temperature is present.
                                if (Convert.ToDouble(InletPressure1) < dbloldInletPress && currentTemprature != string.Empty)
                                {
                                    dbloldInletPress = Convert.ToDouble(InletPressure1);
                                    currentTemprature = getTempfromText(currentTemprature);
                                    // dbloldInletPress was just set to this same pressure, so the
                                    // second test holds and the choice rests on the temperature:
                                    // with calcTemp 150, an entry of 140 becomes "150(Sat)" while
                                    // 170 is kept.
                                    if (Convert.ToDouble(currentTemprature) <= calcTemp && Convert.ToDouble(InletPressure1) == dbloldInletPress)
                                    {
                                        txtTemp.Text = calcTemp + "(Sat)";
                                        // Unlike the saturated branch, arrTemperature here stores
                                        // the text together with its "(Sat)" suffix.
                                        arrTemperature[txtno - 1, 0] = txtTemp.Text;
                                        arrTemperature[txtno - 1, 1] = cboTempUOM.SelectedValue.ToString();
                                    }
                                    else if (isTempFlg)
                                    {
                                        txtTemp.Text = currentTemprature;
                                        arrTemperature[txtno - 1, 0] = currentTemprature;
                                        arrTemperature[txtno - 1, 1] = cboTempUOM.SelectedValue.ToString();
                                    }
                                    else { txtTemp.Text = "0"; arrTemperature[txtno - 1, 0] = currentTemprature; arrTemperature[txtno - 1, 1] = cboTempUOM.SelectedValue.ToString(); }

                                }
                                else
                                {
                                    // Pressure unchanged or higher, or no temperature entered: the
                                    // pressure is remembered and the temperature is checked
                                    // against calcTemp.
                                    dbloldInletPress = Convert.ToDouble(InletPressure1);
                                    // Text that is not a number even after "(Sat)" is removed
                                    // comes back as "", so it is treated like an empty box and
                                    // replaced by the saturation temperature.
                                    currentTemprature = getTempfromText(currentTemprature);
                                    if (isTempFlg)
                                    {
                                        if (currentTemprature == string.Empty)
                                        {
                                            // Empty temperature becomes the saturation
                                            // temperature; the fluid type is then determined again
                                            // because that temperature can change it.
                                            txtTemp.Text = calcTemp + "(Sat)";
                                            arrTemperature[txtno - 1, 0] = txtTemp.Text;
                                            arrTemperature[txtno - 1, 1] = cboTempUOM.SelectedValue.ToString();
                                            DetermineFluidType(txtno);
                                            if (strOldFluidType == SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType)
                                                cboFlowRateUOM.SelectedValue = strOldFlowRateUOM;
                                        }
                                        else if (Convert.ToDouble(currentTemprature) <= calcTemp)
                                        {
                                            // Entries at or below saturation are raised to it;
                                            // entries above it are kept as superheated values.
                                            txtTemp.Text = calcTemp + "(Sat)";
                                            arrTemperature[txtno - 1, 0] = txtTemp.Text;
                                            arrTemperature[txtno - 1, 1] = cboTempUOM.SelectedValue.ToString();
                                        }
                                        else
                                        {
                                            txtTemp.Text = currentTemprature;
                                            arrTemperature[txtno - 1, 0] = currentTemprature;
                                            arrTemperature[txtno - 1, 1] = cboTempUOM.SelectedValue.ToString();
                                        }
                                    }
                                    else
                                    {

                                        txtTemp.Text = "0";
                                        arrTemperature[txtno - 1, 0] = currentTemprature;
                                        arrTemperature[txtno - 1, 1] = cboTempUOM.SelectedValue.ToString();
                                    }
                                }
                                return;
                            }
                            else
                            {
                                txtTemp.Text = calcTemp.ToString() + "(Sat)";
                            }
                        }
                        else
                        {
                            // TBP gave no result (-99999). For LiquidVapour the box shows 647.15 K
                            // in the selected unit with the "(Sat)" suffix.
                            if (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.LiquidVapour.ToString())
                            {
                                calcTemp = objUnitconv.convertTemperatureFromDegK(647.15, cboTempUOM.SelectedValue.ToString());
                                txtTemp.Text = calcTemp + "(Sat)";
                                arrTemperature[txtno - 1, 0] = txtTemp.Text;
                                arrTemperature[txtno - 1, 1] = cboTempUOM.SelectedValue.ToString();
                                return;
                            }
                            else
                            {
                                // For saturated fluid the temperature and vapour-pressure boxes
                                // are emptied and a default temperature is applied instead.
                                txtTemp.Text = string.Empty;
                                txtVapourPressure.Text = string.Empty;
                                SetDefaultTempValue(txtno);
                                DetermineFluidType(txtno);
                                if (strOldFluidType == SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType)
                                    cboFlowRateUOM.SelectedValue =strOldFlowRateUOM;
                                return;
                            }

                        }
                    }
                    else if(SGlobal.clsGlobalVariables.G_iProjectMode ==((int)SGlobal.clsGlobalVariables.eProjectMode.Expert_Mode))
                    {
                        // Other fluid types in expert mode: only an empty row-1 temperature
                        // triggers a default temperature and a new fluid-type check.
                        if (txtTemperature1.Text == "")
                        {
                            SetDefaultTempValue(txtno);
                            DetermineFluidType(txtno);
                            if (strOldFluidType == SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType)
                                cboFlowRateUOM.SelectedValue = strOldFlowRateUOM;
                            return;
                        }
                    }
                    else
                    {
                        // Other fluid types in basic mode: the row's own temperature box is
                        // checked instead of row 1's.
                        if (txtTemp.Text == "")
                        {
                            SetDefaultTempValue(txtno);
                            DetermineFluidType(txtno);
                            if (strOldFluidType == SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType)
                                cboFlowRateUOM.SelectedValue = strOldFlowRateUOM;
                            return;
                        }
                    }
                    // Reached only by fluid types other than Saturated and LiquidVapour when a
                    // temperature is present; it keeps the pressure that the next LiquidVapour
                    // comparison reads.
                    dbloldInletPress = Convert.ToDouble(InletPressure1);
                }
            }
            catch (Exception Ex)
            {
                frmMessageBox.ShowMsg(Ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }
        #endregion
    
        #region "Common Functions"
        /// <summary>
        /// Rewrites txtBox.Text in place into a canonical number that uses the current culture's
        /// decimal separator, or clears it when it does not fit the number pattern.
        /// </summary>
        public void setDecimalText(TextBox txtBox)
        {
            // Raised while Text is rewritten and lowered at the end; the early returns after a
            // failed match and the catch path leave it set.
            IsSetdecimalText = true;
            try
            {


                // Swaps the separator to the culture's own before validating: with "." cultures
                // "12,5" becomes "12.5", and with any other culture "12.5" becomes "12,5".
                // Cultures whose separator is neither "." nor "," match neither branch below and
                // keep the converted text.
                if (SGlobal.clsGlobalVariables.objclsGlobalVariables.CurrentCulture.NumberFormat.NumberDecimalSeparator == ".")
                {
                    if (txtBox.Text.Contains((char)',')) { txtBox.Text = txtBox.Text.Replace((char)',', (char)'.'); }

                }
                else
                {
                    if (txtBox.Text.Contains((char)'.'))
                    {
                        txtBox.Text = txtBox.Text.Replace((char)'.', (char)',');

                       
                    }
                }

                if (SGlobal.clsGlobalVariables.objclsGlobalVariables.CurrentCulture.NumberFormat.NumberDecimalSeparator == ".")
                {
                    // Up to nine integer digits, an optional fraction of up to ten digits and an
                    // optional leading minus; "1234567890" (ten digits) is cleared. An empty
                    // string matches, and the check below skips it.
                    if (Regex.IsMatch(txtBox.Text, @"^-?[0-9]{0,9}(\.[0-9]{0,10})?$|^-?(100)(\.[0]{1,2})?$") == false)
                    {
                        txtBox.Text = string.Empty;
                        return;
                    }

                    if (txtBox.Text != string.Empty)
                    {
                        // Except in temperature boxes, zeros after a minus are removed and the
                        // minus is put back: "-007.5" becomes "-7.5", and "-0.5" becomes "-.5",
                        // which is then turned back into "-0.5".
                        if (txtBox.Text.StartsWith("-") && txtBox.Name.Contains("Temperature") == false)
                        {
                            txtBox.Text = txtBox.Text.TrimStart('-');
                            txtBox.Text = txtBox.Text.TrimStart('0');
                            txtBox.Text = txtBox.Text.Insert(0, "-");
                            if (txtBox.Text.Contains("-."))
                            {
                                txtBox.Text = txtBox.Text.Replace("-.", "-0.");
                            }

                        }
                        // Trims leading zeros, and trailing zeros only when there is a fraction,
                        // so "0012.500" becomes "12.5" while "100" keeps its zeros.
                        txtBox.Text = txtBox.Text.TrimStart('0');

                        if (txtBox.Text.Contains('.'))
                        {
                            txtBox.Text = txtBox.Text.TrimEnd('0');
                        }

                        if (txtBox.Text.EndsWith("."))
                        {
                            txtBox.Text = txtBox.Text.TrimEnd('.');
                        }
                        // Input made only of zeros, such as "000", is emptied by the trims and
                        // becomes "0".
                        if (txtBox.Text == string.Empty)
                        {
                            txtBox.Text = "0";
                        }
                        // A bare fraction gets its leading zero back: "0.50" trims to ".5" and
                        // ends as "0.5".
                        if (txtBox.Text.StartsWith("."))
                        {
                            txtBox.Text = txtBox.Text.Insert(0, "0");
                        }
                        // A lone "-" is cleared except in temperature boxes, where it stays so
                        // that a negative temperature can still be typed.
                        if (txtBox.Text == "-" && txtBox.Name.Contains("Temperature") == false)
                        {
                            txtBox.Text = "";
                        }
                    }
                }
                else if (SGlobal.clsGlobalVariables.objclsGlobalVariables.CurrentCulture.NumberFormat.NumberDecimalSeparator == ",")
                {
                    // Same pattern with ',' as separator; any '.' in the text is read as ','
                    // before matching.
                    if (Regex.IsMatch(txtBox.Text.Replace((char)'.', (char)','), @"^-?[0-9]{0,9}(\,[0-9]{0,10})?$|^-?(100)(\,[0]{1,2})?$") == false)
                    {
                        txtBox.Text = string.Empty;
                        return;
                    }

                    if (txtBox.Text != string.Empty)
                    {
                        if (txtBox.Text.StartsWith("-") && txtBox.Name.Contains("Temperature") == false)
                        {
                            txtBox.Text = txtBox.Text.TrimStart('-');
                            txtBox.Text = txtBox.Text.TrimStart('0');
                            txtBox.Text = txtBox.Text.Insert(0, "-");
                            if (txtBox.Text.Contains("-,"))
                            {
                                txtBox.Text = txtBox.Text.Replace("-,", "-0,");
                            }

                        }
                        txtBox.Text = txtBox.Text.TrimStart('0');

                        if (txtBox.Text.Contains(','))
                        {
                            txtBox.Text = txtBox.Text.TrimEnd('0');

                        }

                        if (txtBox.Text.EndsWith(","))
                        {
                            txtBox.Text = txtBox.Text.TrimEnd(',');

                        }
                        if (txtBox.Text == string.Empty)
                        {
                            txtBox.Text = "0";
                        }
                        txtBox.Text = txtBox.Text.TrimStart('0');
                        if (txtBox.Text.Contains('.'))
                        {
                            txtBox.Text = txtBox.Text.TrimEnd('0');

                        }
                        if (txtBox.Text.EndsWith("."))
                        {
                            txtBox.Text = txtBox.Text.TrimEnd('.');
                        }
                        if (txtBox.Text == string.Empty)
                        {
                            txtBox.Text = "0";
                        }
                        // Comma cultures get the same result as above: "0,50" ends as "0,5" and
                        // "5," ends as "5".
                        if (txtBox.Text.StartsWith(","))
                        {
                            txtBox.Text = txtBox.Text.Insert(0, "0");
                        }
                        if (txtBox.Text == "-" && txtBox.Name.Contains("Temperature") == false)
                        {
                            txtBox.Text = "";
                        }
                    }

                }
                txtBox = null;
                IsSetdecimalText = false;
            }
            catch (Exception Ex)
            {
                frmMessageBox.ShowMsg(Ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }
        /// <summary>
        /// Resets all service-condition inputs: text boxes, pipe-size combos, the per-row arrays
        /// and the sizing grid, and sets bIsServiceCondnCleared.
        /// </summary>
        public void ClearServiceConditionTxtBx()
        {
            try
            {
                bIsServiceCondnCleared = true;
                txtTagNo.Text = "";


                // Every prefix in sPrefix must have boxes numbered 1 to 3 in pnlServiceCondition;
                // FindName returns null for a missing name, and the resulting exception ends up in
                // the catch below.
                for (Byte Prefix = 0; Prefix < sPrefix.Length; Prefix++)
                {
                    for (Byte num = 1; num <= 3; num++)
                    {
                        TextBox textBox = (TextBox)this.pnlServiceCondition.FindName(sPrefix[Prefix] + num.ToString());
                        textBox.Text = string.Empty;
                        textBox = null;
                    }
                }
                // Velocity limit becomes the selected option, and both pipe-size combos return to
                // their first entry.
                rbVelocityLimit.IsChecked = true;
                cboInletPipeSize.SelectedIndex = cboOutletPipeSize.SelectedIndex = 0;
                // Array.Clear sets every element to null, which OnInletPressureLeave then treats
                // as no pressure entered.
                Array.Clear(arrInletPressure, 0, arrInletPressure.Length);
                Array.Clear(arrOutletPressure, 0, arrOutletPressure.Length);
                Array.Clear(arrTemperature, 0, arrTemperature.Length);
                Array.Clear(arrVelocityLimit, 0, arrVelocityLimit.Length);
                Array.Clear(arrVapourPressureOrSpecificHeatRatio, 0, arrVapourPressureOrSpecificHeatRatio.Length);
                Array.Clear(arrcriticalPressureOrMoleculatwt, 0, arrcriticalPressureOrMoleculatwt.Length);
                Array.Clear(arrFlowRate, 0, arrFlowRate.Length);
                Array.Clear(arrTemperaturePED, 0, arrTemperaturePED.Length);
                Array.Clear(arrInletPressurePED, 0, arrInletPressurePED.Length);
               
                Array.Clear(arrKvs, 0, arrKvs.Length);
                Array.Clear(arrPipeSize, 0, arrPipeSize.Length);
                grdSizing.ItemsSource = null;
                // The fluid-state label is rebuilt from the localized resource in the preferred
                // language culture.
                txtFluidType.Text = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, global::Bratemex.LanguageResources.Resource.resFluidState, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
              
                BindSizingGrid_RESET();
            }
            catch (Exception Ex)
            {
                frmMessageBox.ShowMsg(Ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }
        /// <summary>
        /// Empties the fluid-property boxes of rows 1 to 3 and their arrays, and also sets
        /// bIsServiceCondnCleared.
        /// </summary>
        public void ClearFluidPropertiesTxtBx()
        {
            try
            {
                bIsServiceCondnCleared = true;
                // The body uses only num, so each pass of the outer loop clears the same three
                // rows.
                for (Byte Prefix = 0; Prefix < sPrefix.Length; Prefix++)
                {
                    for (Byte num = 1; num <= 3; num++)
                    {
                        TextBox txtVapourPressure = (TextBox)this.pnlServiceCondition.FindName("txtVapourPressure" + num.ToString());
                        TextBox txtCriticalPressureOrMolecularWt = (TextBox)this.pnlServiceCondition.FindName("txtCriticalPressureOrMolecularWt" + num.ToString());
                        TextBox txtAbsoluteViscosityOrZ = (TextBox)this.pnlServiceCondition.FindName("txtAbsoluteViscosityOrZ" + num.ToString());
                        TextBox txtDensity = (TextBox)this.pnlServiceCondition.FindName("txtDensity" + num.ToString());
                        txtVapourPressure.Text = txtCriticalPressureOrMolecularWt.Text = txtAbsoluteViscosityOrZ.Text = txtDensity.Text = "";
                        txtDensity = null;
                        txtAbsoluteViscosityOrZ = null;
                        txtCriticalPressureOrMolecularWt = null;
                        txtVapourPressure = null;
                        // Column 0 of the four Iscust arrays is set to "-1" for row index num - 1,
                        // i.e. indexes 0 to 2.
                        IscustCritical[(int)(num - 1), 0] = IscustDensity[((int)(num - 1)), 0] = IscustVapour[((int)(num - 1)), 0] = IscustVisco[(int)(num - 1), 0] = "-1";

                    }
                }
                // arrKvs is cleared along with the property arrays.
                Array.Clear(arrVapourPressureOrSpecificHeatRatio, 0, arrVapourPressureOrSpecificHeatRatio.Length);
                Array.Clear(arrDensity, 0, arrDensity.Length);
                Array.Clear(arrcriticalPressureOrMoleculatwt, 0, arrcriticalPressureOrMoleculatwt.Length);
                Array.Clear(arrViscosityOrCompressZ, 0, arrViscosityOrCompressZ.Length);
                Array.Clear(arrKvs, 0, arrKvs.Length);
            }
            catch (Exception Ex)
            {
                frmMessageBox.ShowMsg(Ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }
        /// <summary>
        /// Returns the temperature text as a number string: "180.5" stays "180.5", "180.5(Sat)"
        /// becomes "180.5" and "abc" becomes "". Each path that returns leaves isTempFlg true.
        /// Parsing uses the current culture. A null argument is not handled, so callers turn null
        /// into "" first, as OnInletPressureLeave does.
        /// </summary>
        private String getTempfromText(string temp)
        {
            double res = 0;
            if (temp != string.Empty)
            {
                if (!double.TryParse(temp, out res))
                {
                    // Removes the last five characters, which is the length of "(Sat)", so the
                    // marker must be at the end of the text; "(Sat)" alone is not longer than five
                    // characters and is not stripped.
                    if (temp.Contains("(Sat)") == true && temp.Length > 5)
                    {
                        temp = temp.Remove(temp.Length - 5, 5);
                        isTempFlg = true;
                    }
                    else
                        isTempFlg = false;
                    // Text that still does not parse is returned as "", which callers treat as an
                    // empty temperature.
                    if (!double.TryParse(temp, out res))
                    {
                        isTempFlg = true; return "";
                    }
                    else
                        return temp;
                }
                else
                {
                    isTempFlg = true;
                    return temp;
                }
            }
            else { isTempFlg = true; return ""; }

        }
        /// <summary>
        /// Returns true when a required basic-mode input is missing. Rows 1 and 3 must have inlet
        /// pressure, outlet pressure and pipe size or velocity, and row 1 must have a total flow
        /// rate.
        /// </summary>
        private bool ValidateBasicMode_Input()
        {
            bool result = false;
            try
            {

                if (txtInletPressure1.Text == string.Empty || txtInletPressure3.Text == string.Empty)
                {
                    result = true;
                }
                if (txtOutletPressure1.Text == string.Empty || txtOutletPressure3.Text == string.Empty)
                {
                    result = true;
                }

                if (txtTotalFlowrate1.Text == string.Empty)
                {
                    result = true;
                }
                if ((txtPipeSizeOrVelocity1.Text == string.Empty && rbVelocityLimit.IsChecked == true) || ((txtPipeSizeOrVelocity3.Text == string.Empty && rbVelocityLimit.IsChecked == true)))
                {
                    result = true;
                }
                // Both pipe-size or velocity boxes are required whichever radio button is checked.
                if (txtPipeSizeOrVelocity1.Text == "" || txtPipeSizeOrVelocity3.Text == "")
                {
                    result = true;
                }
                // An empty temperature can still pass: when inlet 1 and outlet 3 are filled,
                // nothing else is missing and the fluid is not gas, a default temperature is
                // filled in.
                if (txtTemperature1.Text == string.Empty)
                {
                    if (txtInletPressure1.Text != string.Empty && txtOutletPressure3.Text != string.Empty && result == false)
                    {
                        // G_sFluidId holds the fluid id as text, so it is compared with the Gas
                        // enum's integer value turned into a string.
                        if (SGlobal.clsGlobalVariables.Sizing.G_sFluidId != ((int)SGlobal.clsGlobalVariables.e_FluidNames.Gas).ToString())
                        {
                            SetDefaultTempValue(1);
                            DetermineFluidType(1);
                            // Velocity limits for both pipe boxes are set from the stored row-1
                            // inlet and outlet pressures and their units, which must already be
                            // numeric.
                            if (txtInletPressure1.Text != "")
                                SetVelocityLimit(txtPipeSizeOrVelocity1, Convert.ToDouble(arrInletPressure[0, 0]), arrInletPressure[0, 1]);
                            if (txtOutletPressure1.Text != "")
                                SetVelocityLimit(txtPipeSizeOrVelocity3, Convert.ToDouble(arrOutletPressure[0, 0]), arrOutletPressure[0, 1]);

                        }
                        else
                            result = true;
                    }

                    else
                        result = true;
                }
            }
            catch (Exception ex)
            {
                // After an exception the method returns whatever result held at the point of
                // failure.
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
            return result;
        }
        /// <summary>
        /// Returns true when an expert-mode row is partly filled or missing required values. A row
        /// may be left completely blank, but at least one row needs an inlet pressure.
        /// </summary>
        private bool ValidateExpertMode_Input()
        {
            bool result = false;
            try
            {
               
                // All three inlet pressures empty counts as missing input.
                if (txtInletPressure1.Text == string.Empty && txtInletPressure2.Text == string.Empty && txtInletPressure3.Text == string.Empty)
                {
                    return true;
                }
                // Row 1 with an inlet pressure must also have an outlet pressure, temperature and
                // flow rate.
                if (txtInletPressure1.Text != string.Empty)
                {
                    if (txtTemperature1.Text != string.Empty)
                    {
                        // Writes the stripped value back into the box, so "180.5(Sat)" is shown as
                        // "180.5", and unparseable text becomes "", which then fails the check
                        // below.
                        txtTemperature1.Text = getTempfromText(txtTemperature1.Text);
                    }
                    else
                    {
                        // For non-gas fluids an empty temperature is filled with a default and
                        // passed through onTempLeave before the completeness check.
                        if (txtInletPressure1.Text != string.Empty && txtOutletPressure1.Text != string.Empty)
                        {
                            if (SGlobal.clsGlobalVariables.Sizing.G_sFluidId != ((int)SGlobal.clsGlobalVariables.e_FluidNames.Gas).ToString())
                            {
                                SetDefaultTempValue(1);
                                onTempLeave(1);
                            }
                        }
                    }
                    // In velocity mode every row also needs pipe boxes 1 and 3 filled; here the
                    // combo text is compared with the literal "Velocity".
                    if (txtOutletPressure1.Text == string.Empty || txtTemperature1.Text == string.Empty || txtTotalFlowrate1.Text == string.Empty || ((txtPipeSizeOrVelocity1.Text == string.Empty && this.cboVelocityOrPipeSize.Text == "Velocity") || (txtPipeSizeOrVelocity3.Text == string.Empty && this.cboVelocityOrPipeSize.Text == "Velocity")))
                    {
                        return true;
                    }
                }
                else if (txtInletPressure1.Text == string.Empty && txtOutletPressure1.Text == string.Empty && txtTemperature1.Text == string.Empty && txtTotalFlowrate1.Text == string.Empty)
                {
                    // Inlet, outlet, temperature and flow rate all empty marks row 1 as blank and
                    // allowed; any other mix without an inlet pressure returns true.
                    result = false;
                }
                else
                    return true;
                // Row 2 follows the same rules; for example, a row 2 holding only a flow rate
                // makes the method return true.
                if (txtInletPressure2.Text != string.Empty)
                {
                    if (txtTemperature2.Text != string.Empty)
                    {
                        txtTemperature2.Text = getTempfromText(txtTemperature2.Text);
                    }
                    else
                    {
                        if (txtInletPressure2.Text != string.Empty && txtOutletPressure2.Text != string.Empty)
                        {
                            if (SGlobal.clsGlobalVariables.Sizing.G_sFluidId != ((int)SGlobal.clsGlobalVariables.e_FluidNames.Gas).ToString())
                            {
                                SetDefaultTempValue(2);
                                onTempLeave(2);
                            }
                        }
                    }
                    if (txtOutletPressure2.Text == string.Empty || txtTemperature2.Text == string.Empty || txtTotalFlowrate2.Text == string.Empty || ((txtPipeSizeOrVelocity1.Text == string.Empty && this.cboVelocityOrPipeSize.Text == "Velocity") || (txtPipeSizeOrVelocity3.Text == string.Empty && this.cboVelocityOrPipeSize.Text == "Velocity")))
                    {
                        return true;
                    }
                }
                else if (txtInletPressure2.Text == string.Empty && txtOutletPressure2.Text == string.Empty && txtTemperature2.Text == string.Empty && txtTotalFlowrate2.Text == string.Empty)
                {
                    result = false;
                }
                else
                    return true;
                // Row 3 follows the same rules; with rows 1 and 3 complete and row 2 blank the
                // method goes on to the final check.
                if (txtInletPressure3.Text != string.Empty)
                {
                    if (txtTemperature3.Text != string.Empty)
                    {
                        txtTemperature3.Text = getTempfromText(txtTemperature3.Text);
                    }
                    else
                    {
                        if (txtInletPressure3.Text != string.Empty && txtOutletPressure3.Text != string.Empty)
                        {
                            if (SGlobal.clsGlobalVariables.Sizing.G_sFluidId != ((int)SGlobal.clsGlobalVariables.e_FluidNames.Gas).ToString())
                            {
                                SetDefaultTempValue(3);
                                onTempLeave(3);
                            }
                        }
                    }
                    if (txtOutletPressure3.Text == string.Empty || txtTemperature3.Text == string.Empty || txtTotalFlowrate3.Text == string.Empty || ((txtPipeSizeOrVelocity1.Text == string.Empty && this.cboVelocityOrPipeSize.Text == "Velocity") || (txtPipeSizeOrVelocity3.Text == string.Empty && this.cboVelocityOrPipeSize.Text == "Velocity")))
                    {
                        return true;
                    }
                }
                else if (txtInletPressure3.Text == string.Empty && txtOutletPressure3.Text == string.Empty && txtTemperature3.Text == string.Empty && txtTotalFlowrate3.Text == string.Empty)
                {
                    result = false;
                }
                else
                    return true;
                // Last check compares the combo with the localized "Velocity" text rather than the
                // literal used above, and requires both pipe boxes in that mode.
                if (cboVelocityOrPipeSize.Text == string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, global::Bratemex.LanguageResources.Resource.resVelocity, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol))
                {
                    if (txtPipeSizeOrVelocity1.Text == "" || txtPipeSizeOrVelocity3.Text == "")
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
            // false here means every non-blank row is complete, or that an exception was caught
            // after no missing input had been found.
            return result;
        }
        #endregion
    }
}
