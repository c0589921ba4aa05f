/*
 * Checks which flange rating classes of a chosen material standard can carry a given pressure at a
 * given temperature, and shows the result for each class in a grid. When a pressure or temperature
 * box loses focus, its text is normalised and recorded, together with the unit selected at that
 * moment, in arrPressure or arrTemperature. Calculate converts those records to the units named
 * "bar uber" and "deg C" and stores them in press and temp. It then looks up the material group,
 * checks the temperature against that group's limits, and asks the shared flange helper about each
 * rating class in turn. Changing the standard or material, or editing a value after a calculation,
 * resets the grid to a bare class list and relabels the button as Recalculate.
 */
using SGlobal;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Data;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Input;
using System.Text.RegularExpressions;
using System.Globalization;

namespace Bratemex
{
    public partial class frmFlangeHelper : Window
    {
        /// <summary>
        /// These values are compared with comboStandard.SelectedValue converted to int. Only EN is
        /// tested anywhere in this class, so every other standard value falls through to the ANSI
        /// class list.
        /// </summary>
        private enum e_RatingStandards
        {
            EN = 101,
            ASME = 102,
            JIS = 103
        }

        /// <summary>
        /// Disposed in Window_Closed. GridDisplay builds its own local table of the same name and
        /// does not fill this one.
        /// </summary>
        private DataTable dt = new DataTable();
        /// <summary>
        /// Rows bound to gridDetails after a calculation. The list is rebuilt from scratch on each
        /// calculation and on each grid reset.
        /// </summary>
        private List<Details> lstDetailsInfo;
        /// <summary>
        /// Captured from the global sizing settings when the window is constructed. Used on load
        /// and on Clear to put the pressure unit combo back to this value.
        /// </summary>
        private string inletPressureUOM = clsGlobalVariables.Sizing.G_sInletPressureUOM.ToString();
        private string temperatureUom = clsGlobalVariables.Sizing.G_sTemperatureUOM.ToString();
        /// <summary>
        /// Single-row snapshot written in txtPressure_LostFocus. [0,0] holds the normalised text
        /// and [0,1] the unit selected at that moment. Calculate and the unit handler read the
        /// value from here, not from the text box.
        /// </summary>
        public string[,] arrPressure = new string[1, 2];
        /// <summary>
        /// Same layout as arrPressure, holding the temperature text and its unit.
        /// </summary>
        public string[,] arrTemperature = new string[1, 2];
        /// <summary>
        /// Pressure converted to the "bar uber" unit, rounded to 4 decimals and kept as a string.
        /// It is set in btnCalculate_Click and parsed again in fnCallInterploateTemperature.
        /// </summary>
        private string press;
        /// <summary>
        /// Temperature converted to "deg C", rounded to 4 decimals and kept as a string.
        /// fnValideTemperature compares it with the group limits before the rating check reads it.
        /// </summary>
        private string temp;
        /// <summary>
        /// The owning window, taken from Owner in InitializeObject. Its ConvertPressure performs
        /// every pressure unit conversion in this class.
        /// </summary>
        private frmSizingSelection objfrmSizingSelection;
        /// <summary>
        /// Holds the result of the last fnValideTemperature call. btnCalculate_Click runs the
        /// rating check only when it is true.
        /// </summary>
        public bool flag=false;
        /// <summary>
        /// Material group for the selected standard and material, as returned by fnGetGroupName.
        /// The switch in fnValideTemperature keys on these strings.
        /// </summary>
        private string sGroupName;
        /// <summary>
        /// Classes used for every standard other than EN. Spaces are removed before lookup, so
        /// "ANSI 150" is passed to the helper as "ANSI150", while the grid shows the text
        /// unchanged.
        /// </summary>
        private string[] srrMaterialRatingClass = { "ANSI 150", "ANSI 300", "ANSI 600", "ANSI 900", "ANSI 1500", "ANSI 2500", "ANSI 4500" };
        /// <summary>
        /// EN classes. The lookup key drops the spaces, so "PN 2a5" becomes "PN2a5". The display
        /// text replaces 'a' with '.', so the same entry is shown as "PN 2.5".
        /// </summary>
        private string[] srrEnRatingClass = { "PN 2a5", "PN 6", "PN 10", "PN 16", "PN 25", "PN 40", "PN 63", "PN 100", "PN 160", "PN 250", "PN 320", "PN 400" };
        /// <summary>
        /// Set once a text box changes after a calculation. From then on every edit relabels the
        /// button and clears the results.
        /// </summary>
        private bool isRecalcutate = false;
        /// <summary>
        /// Becomes true after the first successful rating check. Nothing in this class sets it back
        /// to false.
        /// </summary>
        private bool isCalculated = false;
        public frmFlangeHelper()
        {
            InitializeComponent();
            // Captions and grid headers are set here in the constructor, so they are in place
            // before Loaded runs InitializeObject.
            SetUILanguage();

        }

        /// <summary>
        /// Initilize the Objects
        /// </summary>
        private void InitializeObject()
        {
            // Owner must be a frmSizingSelection before the window loads. The cast throws for any
            // other owner type, and a null owner leaves the field null, so calls to
            // ConvertPressure on it would throw.
            if (objfrmSizingSelection == null)
                objfrmSizingSelection = (frmSizingSelection)this.Owner;

            // The shared helpers are created only when missing. Window_Closed sets both to null,
            // so a reopened window gets fresh instances here.
            if (clsObjectClass.objClsFlangeHelper == null)
                clsObjectClass.ClsFlangeHelper_Instance();

            if (clsObjectClass.objclsUnitsConversion == null)
                clsObjectClass.clsUnitsConversion_Instance();
        }

        /// <summary>
        /// Loaded the form intitilized the objects and combo box value
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The objects must exist before fnFillControl, which fills every combo through the
            // shared flange helper.
            InitializeObject();
            fnFillControl();
        }

        /// <summary>
        /// Method to fill Controls like Inlet Pressure UOM and Temperature Temperature UOM
        /// </summary>
        private void fnFillControl()
        {
            // Standards are filled first. If filling selects a standard,
            // comboStandard_SelectionChanged fills the material list and draws the bare class
            // list.
            fnSetMaterialStandardCombo();
            fnSetPressureTemperatureUomCombo();
            // Assigning these values raises the unit SelectionChanged handlers. They convert only
            // when the matching text box has text, so nothing is converted while the boxes are
            // empty.
            cmboxinlet.SelectedValue = inletPressureUOM;
            cmboxTemp.SelectedValue = temperatureUom;
            txtPressure.Focus();
        }

        /// <summary>
        /// Sets the Ratings Standard
        /// </summary>
        private void fnSetPressureTemperatureUomCombo()
        {
            // The flange helper decides which units each combo offers; fnFillControl then selects
            // the global units among them.
            clsObjectClass.objClsFlangeHelper.PopPressureUOM(cmboxinlet);
            clsObjectClass.objClsFlangeHelper.PopTemperatureUOM(cmboxTemp);
        }

        /// <summary>
        /// Sets the ComboBox Data.        
        /// </summary>
        private void fnSetMaterialStandardCombo()
        {
            try
            {
                // A failure is reported in an error message box instead of being thrown, so
                // loading goes on with whatever the combo holds.
                clsObjectClass.objClsFlangeHelper.fnFillStandards(comboStandard);
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Flange Helper Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }

        /// <summary>
        /// Sets the ComboBox Data
        /// </summary>
        /// <param name="iSelectedStandard"></param>
        private void fnSetMaterialCombo(int iSelectedStandard)
        {
            try
            {
               // The material list depends on the standard id. It is refilled each time the
               // standard changes, so it follows the current standard.
               clsObjectClass.objClsFlangeHelper.fnFillMaterials(comboMaterial, iSelectedStandard);
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Flange Helper Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }

        /// <summary>
        /// Retrieves the Group Name for the Standard and Body Material Type     
        /// </summary>
        /// <param name="iMaterialStandard"></param>
        /// <param name="iBodyMaterialID"></param>
        /// <returns></returns>
        private string fnGetGroupName(int iMaterialStandard, int iBodyMaterialID)
        {
            try
            {
                // The group decides both the temperature limits in fnValideTemperature and which
                // table the helper interpolates in.
                sGroupName = clsObjectClass.objClsFlangeHelper.fnGetGroupName(iMaterialStandard, iBodyMaterialID);
                // An empty result falls back to group "1.1", whose limits are -29 to 538 deg C. If
                // the call throws, sGroupName keeps its previous value, and that value is
                // returned.
                if (sGroupName == "")
                    sGroupName = "1.1";
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Flange Helper Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
            return sGroupName;
        }

        /// <summary>
        /// Handling the Combo Standard Selection Changed Event of fired when the combo standard  selection changed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboStandard_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The value is the numeric standard id. Comparing it with e_RatingStandards picks
            // between the EN and ANSI class lists.
            string selectedStandard = comboStandard.SelectedValue.ToString();
            fnSetMaterialCombo(Convert.ToInt32(selectedStandard));
            // Resets the grid to a bare list, so results computed for the previous standard do not
            // stay on screen.
            GridDisplay();
        }

        /// <summary>
        ///  Creates the Details Object to Display the Ratings Class
        /// </summary>
        private void fnCallInterploateTemperature()
        {
            // press and temp are parsed below after this call, just as they were written in
            // btnCalculate_Click after the same call. Keep this pairing when moving code.
            clsGlobalVariables.objclsGlobalVariables.ResetMachineCurrentCulture();
            try
            {
                // A new list on each run, so rows from an earlier run never mix with the current
                // ones.
                lstDetailsInfo = new List<Details>();
                // With either box empty, the grid is unbound rather than left showing old results.
                if (txtPressure.Text != "" && txtTemperature.Text != "")
                {
                    // The group is looked up again from the current combos, so a material change
                    // since validation is picked up.
                    sGroupName = fnGetGroupName(Convert.ToInt32(comboStandard.SelectedValue.ToString()), Convert.ToInt32(comboMaterial.SelectedValue.ToString()));
                    bool isTemp = true;
                    string imgPath = "";
                    // press and temp must already hold the converted values from
                    // btnCalculate_Click. This method does not read numbers from the text boxes.
                    double Pressure = Convert.ToDouble(press);
                    double Temperature = Convert.ToDouble(temp);
                    int length = 0;
                    // Gives 12 for EN or 7 for the ANSI list. The same EN test is repeated for
                    // each entry inside the loop.
                    length = Convert.ToInt32(comboStandard.SelectedValue.ToString()) == Convert.ToInt32((int)e_RatingStandards.EN) ? srrEnRatingClass.Length : srrMaterialRatingClass.Length;
                    for (int i = 0; i < length; i++)
                    {
                        // Lookup key with spaces removed. For example, "PN 16" becomes "PN16" and
                        // "ANSI 600" becomes "ANSI600".
                        string ratingClass = Convert.ToInt32(comboStandard.SelectedValue.ToString()) == Convert.ToInt32((int)e_RatingStandards.EN) ? srrEnRatingClass[i].Replace(" ", "") : srrMaterialRatingClass[i].Replace(" ", "");
                        // The helper reports whether this class fits the temperature and pressure
                        // for the group. Its boolean alone picks the icon below.
                        isTemp = clsObjectClass.objClsFlangeHelper.InterploateTemperature(Temperature, sGroupName, ratingClass, Pressure);
                        if (isTemp)
                        {
                            // A true result gets the CheckTrue image and a false one gets
                            // CheckFalse.
                            imgPath = "Images/CheckTrue.png";
                        }
                        else
                        {
                            imgPath = "Images/CheckFalse.png";
                        }
                        // The display text differs from the lookup key. EN entries keep their
                        // spaces and have 'a' replaced by '.', while ANSI entries are shown
                        // exactly as listed.
                        lstDetailsInfo.Add(new Details(Convert.ToInt32(comboStandard.SelectedValue.ToString()) == Convert.ToInt32((int)e_RatingStandards.EN) ? srrEnRatingClass[i].Replace('a', '.') : srrMaterialRatingClass[i], isTemp, imgPath));
                    }
                    // Replaces the DataTable set by GridDisplay. The grid now binds to Details
                    // objects exposing RatingClass, CheckStatus and ImgSource.
                    gridDetails.DataContext = lstDetailsInfo;

                }
                else
                {
                    gridDetails.DataContext = null;
                }
            }
            catch (Exception ex)
            {
                // A failure, such as a combo with no value or a press string that does not parse,
                // is shown in a message box. In that case the grid keeps whatever it was bound to
                // before this call.
                frmMessageBox.ShowMsg(ex.ToString(), "Flange Helper Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }

        /// <summary>
        /// Handling the Calculate Button Click
        /// </summary> 
        /// 
        /// 
        /// 
        /// <param name="sender"></param> 
        /// <param name="e"></param>
        private void btnCalculate_Click(object sender, RoutedEventArgs e)
        {
            // The handler opens with this call and ends with it again at the bottom. The press and
            // temp strings written here are parsed later after the same call.
            clsGlobalVariables.objclsGlobalVariables.ResetMachineCurrentCulture();
            try
            {
                // When either box is empty, this shows a message and returns false, and nothing
                // below runs.
                if (ValidationEmptyInput())
                {
                    // The conversion reads the snapshot from txtPressure_LostFocus, so the value
                    // and unit are those recorded when the box last lost focus.
                    if (cmboxinlet.SelectedValue.ToString() != null && txtPressure.Text != "")
                    {
                        // The '.' and ',' branches perform the same conversion. press is assigned
                        // only when the separator is one of these two characters.
                        if (clsGlobalVariables.objclsGlobalVariables.CurrentCulture.NumberFormat.NumberDecimalSeparator == ".")
                        {
                            // ConvertPressure converts from the recorded unit to "bar uber".
                            // Rounding to 4 places turns, say, 10.123456 into 10.1235 before it is
                            // stored as text.
                            press = Math.Round(objfrmSizingSelection.ConvertPressure(Convert.ToDouble(arrPressure[0, 0]), arrPressure[0, 1], "bar uber"), 4).ToString();

                        }
                        if (clsGlobalVariables.objclsGlobalVariables.CurrentCulture.NumberFormat.NumberDecimalSeparator == ",")
                        {
                            string s = arrPressure[0, 0];
                            press = Math.Round(objfrmSizingSelection.ConvertPressure(Convert.ToDouble(s), arrPressure[0, 1], "bar uber"), 4).ToString();

                        }
                    }
                    // Temperature follows the same path through the units conversion helper into
                    // temp, in "deg C" with 4 decimals.
                    if (cmboxTemp.SelectedValue.ToString() != null && txtTemperature.Text != "")
                    {
                        if (clsGlobalVariables.objclsGlobalVariables.CurrentCulture.NumberFormat.NumberDecimalSeparator == ".")
                        {
                            temp = Math.Round(clsObjectClass.objclsUnitsConversion.ConvertTemperature(Convert.ToDouble(arrTemperature[0, 0]), arrTemperature[0, 1], "deg C"),4).ToString();
                        }
                        if (clsGlobalVariables.objclsGlobalVariables.CurrentCulture.NumberFormat.NumberDecimalSeparator == ",")
                        {
                            string s = arrTemperature[0, 0];
                            temp = Math.Round(clsObjectClass.objclsUnitsConversion.ConvertTemperature(Convert.ToDouble(s), arrTemperature[0, 1], "deg C"), 4).ToString();

                        } 
                    }
                    // The group lookup must come before the temperature check, because the allowed
                    // range depends on the group.
                    if (txtTemperature.Text != "" && txtPressure.Text != "")
                    {
                        sGroupName = fnGetGroupName(Convert.ToInt32(comboStandard.SelectedValue.ToString()), Convert.ToInt32(comboMaterial.SelectedValue.ToString()));
                        // This may show a message and clear txtTemperature. Clearing raises
                        // txtTemperature_TextChanged, which after an earlier calculation relabels
                        // the button and resets the grid.
                        flag = fnValideTemperature(sGroupName);
                    }
                    // flag is a field, so this reads the value that fnValideTemperature just
                    // stored and returned.
                    if (txtTemperature.Text != "" && txtPressure.Text != "" && flag==true)
                    {
                        try
                        {
                            fnCallInterploateTemperature();
                            // From now on, any text change in either box switches the button to
                            // the Recalculate text.
                            isCalculated = true;
                            // The button is set back to the Calculate text after each run,
                            // replacing a Recalculate label left by earlier edits.
                            btnCalculate.Content = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                                                                        LanguageResources.Resource.resCalculate
                                                                        , clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                            // Width and left margin are paired so the right edge stays fixed. 92 +
                            // 69 and 73 + 88 both give 161, and the wider size is the one used for
                            // the Recalculate text.
                            if (btnCalculate.Content.ToString() == string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                                                                        LanguageResources.Resource.resCalculate
                                                                        , clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol))
                            {
                                btnCalculate.Width = 69;
                                btnCalculate.Margin = new Thickness(92, 20, 0, 7);
                            }
                           
                            else
                            {
                                btnCalculate.Width = 88;
                                btnCalculate.Margin = new Thickness(73, 20, 0, 7);
                            }
                        }
                        catch (Exception ex)
                        {
                            frmMessageBox.ShowMsg(ex.ToString(), "Flange Helper Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Catches failures in validation or conversion. The culture call below sits
                // outside the try, so it runs whether or not an exception occurred.
                frmMessageBox.ShowMsg(ex.ToString(), "Flange Helper Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
            clsGlobalVariables.objclsGlobalVariables.ResetMachineCurrentCulture();
        }

        /// <summary>
        /// Checks in a fixed order: both boxes empty, pressure empty, then temperature empty. It
        /// tells the user what is missing, focuses the box to fill and returns false. If an
        /// exception is caught and reported, the method returns true.
        /// </summary>
        private bool ValidationEmptyInput()
        {
            try
            {
                // When both are empty, one combined message is shown instead of two separate ones.
                if (txtPressure.Text == "" && txtTemperature.Text == "")
                {
                    // Each message is built and shown between ResetMachineCurrentCulture and
                    // SetMyCulture, the same bracket used in SetUILanguage.
                    clsGlobalVariables.objclsGlobalVariables.ResetMachineCurrentCulture();
                    string str = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                                                LanguageResources.Resource.resPlsEnPressTemp
                                                , clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                    frmMessageBox.ShowMsg(str, string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                                                LanguageResources.Resource.resFlangeHelpermsgTitle
                                                , clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol)
                                                  , frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Info);
                    clsGlobalVariables.objclsGlobalVariables.SetMyCulture();
                    txtPressure.Focus();
                    return false;
                }

                // Reached only when temperature has text, so pressure alone is missing here.
                if (txtPressure.Text == "")
                {
                    clsGlobalVariables.objclsGlobalVariables.ResetMachineCurrentCulture();
                    string str = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                                                LanguageResources.Resource.resPlsEnPress
                                                , clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                    frmMessageBox.ShowMsg(str, string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                                                LanguageResources.Resource.resFlangeHelpermsgTitle
                                                , clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol)
                                                 , frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Info);
                    clsGlobalVariables.objclsGlobalVariables.SetMyCulture();
                    txtPressure.Focus();
                    return false;
                }
                // Reached only when pressure has text, so this reports the temperature alone.
                if (txtTemperature.Text == "")
                {
                    clsGlobalVariables.objclsGlobalVariables.ResetMachineCurrentCulture();
                    string str = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                                                LanguageResources.Resource.resPlsEnTemp
                                                , clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                    frmMessageBox.ShowMsg(str, string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                                                LanguageResources.Resource.resFlangeHelpermsgTitle
                                                , clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol)
                                                  , frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Info);
                    clsGlobalVariables.objclsGlobalVariables.SetMyCulture();
                    txtTemperature.Focus();
                    return false;
                }

            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Flange Helper Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
            return true;
        }

        /// <summary>
        /// Handling the Clear Button Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClear_Click(object sender, RoutedEventArgs e)
        {
            // Clearing the boxes raises the TextChanged handlers, which after an earlier
            // calculation label the button Recalculate and reset the grid. The Calculate text is
            // set last so that it wins.
            try
            {
                txtPressure.Text = "";
                txtTemperature.Text = "";
                // Shows the bare class list for the current standard again.
                GridDisplay();
                // Units return to the values captured at construction. The boxes are already
                // empty, so the unit SelectionChanged handlers do not convert anything.
                cmboxinlet.SelectedValue = inletPressureUOM;
                cmboxTemp.SelectedValue = temperatureUom;
                txtPressure.Focus();
 
                  // Must come after the text is cleared, or the TextChanged handlers would replace
                  // it with the Recalculate text. isCalculated stays true, so the next edit
                  // relabels the button again.
                  btnCalculate.Content = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                                                                LanguageResources.Resource.resCalculate
                                                                , clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Flange Helper Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }

       /// <summary>
        /// Handling the text PressureBox key down event
        /// This Event to Check the Pressure Value
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtPressure_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Setting Handled to true swallows the key, so a true result from ValidateDecimal
                // blocks it.
                e.Handled = ValidateDecimal(e);
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Flange Helper Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }

        /// <summary>
        /// Event to Check the comma and decimal point
        /// </summary>
        /// <param name="e"></param>
        private bool ValidateDecimal(KeyEventArgs e)
        {
            // Allowed keys are the digits on both rows, Back, Delete, Left, Right, Tab, End, both
            // minus keys, and the separator keys that suit the culture. In this branch OemPeriod
            // and the keypad Decimal key are allowed. Any other key returns true and is blocked.
            if (clsGlobalVariables.objclsGlobalVariables.CurrentCulture.NumberFormat.NumberDecimalSeparator == ".")
            {
                // Minus is accepted at any position. This filter does not check where it lands in
                // the text.
                if ((e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9) || (e.Key >= Key.D0 && e.Key <= Key.D9) || e.Key == Key.Decimal || e.Key == Key.OemPeriod || e.Key == Key.Back
                        || e.Key == Key.Delete || e.Key == Key.Right || e.Key == Key.Left || e.Key == Key.Tab || e.Key == Key.OemMinus || e.Key == Key.Subtract || e.Key == Key.End)
                {
                  
                    return false;
                }
                return true;
            }
            else if (clsGlobalVariables.objclsGlobalVariables.CurrentCulture.NumberFormat.NumberDecimalSeparator == ",")
            {
                if ((e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9) || (e.Key >= Key.D0 && e.Key <= Key.D9) || e.Key == Key.OemComma || e.Key == Key.Back
                        || e.Key == Key.Delete || e.Key == Key.Right || e.Key == Key.Left || e.Key == Key.Tab || e.Key == Key.OemMinus || e.Key == Key.Subtract || e.Key == Key.End || e.Key == Key.Decimal)
                {
                    return false;
                }
                return true;

            }
            // For any other separator, every key is let through.
            return false;
        }

        /// <summary>
        /// Event to Check the Text Box Key Down Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtTemperature_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Same key filter as the pressure box.
                e.Handled = ValidateDecimal(e);
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Flange Helper Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }
        /// <summary>
        /// Handling the Pressure Text Box Lost Focus Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param> 
        private void txtPressure_LostFocus(object sender, RoutedEventArgs e)
        {
            // Normalisation goes through the shared sizing selection object in clsObjectClass,
            // created on demand. This is not the Owner held in objfrmSizingSelection.
            if (clsObjectClass.objfrmSizingSelection == null)
                clsObjectClass.frmSizingSelection_Instance();
            clsObjectClass.objfrmSizingSelection.setDecimalText(txtPressure);
            // After normalisation, a '.' is turned into ',' so the text matches a comma culture.
            // For example, "1.5" becomes "1,5".
            if (clsGlobalVariables.objclsGlobalVariables.CurrentCulture.NumberFormat.NumberDecimalSeparator == ","
                && txtPressure.Text.Contains("."))
            {
                txtPressure.Text = txtPressure.Text.Replace(".", ",");
            }          
           
            // Snapshot read by Calculate and by the pressure unit handler. The unit is the one
            // selected at the moment focus leaves the box.
            arrPressure[0, 0] = txtPressure.Text;
            arrPressure[0, 1] = cmboxinlet.SelectedValue.ToString();
        }

        /// <summary>
        /// Handling the Temperature Text Box Lost Focus Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtTemperature_LostFocus(object sender, RoutedEventArgs e)
        {
            if (clsObjectClass.objfrmSizingSelection == null)
                clsObjectClass.frmSizingSelection_Instance();
            // Same steps as txtPressure_LostFocus, for the temperature box.
            clsObjectClass.objfrmSizingSelection.setDecimalText(txtTemperature);
            if (clsGlobalVariables.objclsGlobalVariables.CurrentCulture.NumberFormat.NumberDecimalSeparator == "," 
                && txtTemperature.Text.Contains("."))
            {
                txtTemperature.Text = txtTemperature.Text.Replace(".", ",");
            }           
            // Snapshot read by Calculate and by the temperature unit handler.
            arrTemperature[0, 0] = txtTemperature.Text;
            arrTemperature[0, 1] = cmboxTemp.SelectedValue.ToString();
        }
        /// <summary>
        /// Interpolated temperature range test verification and adjust the temperature minimum and maximum temperature.
        /// </summary>
        /// <param name="groupName"></param>
        /// <returns></returns>
        public bool fnValideTemperature(string groupName)
        {
            // Limits in deg C by group, with both ends allowed: 1.1 and 1.3 allow -29 to 538, 1.9
            // allows -29 to 650, 2.1 and 2.2 allow -29 to 816, 2.3 allows -29 to 450. The E groups
            // allow 3E0 -10 to 450, 5E0 -10 to 570, 13E0 -10 to 500, 15E0 -10 to 600. temp must
            // hold a parsable number set by btnCalculate_Click.
            clsGlobalVariables.objclsGlobalVariables.ResetMachineCurrentCulture();
            
            try
            {
                // Every case has the same shape. Below the minimum, it shows the low-limit message
                // and clears the box. Above the maximum, it shows the high-limit message, sets
                // flag false and clears the box. Otherwise flag becomes true. The below-minimum
                // branches do not assign flag.
                switch (groupName)
                {
                    case "1.1":
                        // Example: temp "600" with group 1.1 fails the upper test because 600 >
                        // 538. Exactly 538 passes, because the test is strictly greater than.
                        if (Convert.ToDouble(temp.ToString()) < -29.0)
                        {
                            string str = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                                                    LanguageResources.Resource.resPlsEnGr29
                                                    , clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                            frmMessageBox.ShowMsg(str, string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                                                        LanguageResources.Resource.resFlangeHelpermsgTitle
                                                        , clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol)
                                                          , frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Info);
                            // Clearing the box raises txtTemperature_TextChanged, so after an
                            // earlier calculation the grid is reset as well.
                            txtTemperature.Text = "";
                            txtTemperature.Focus();
                        }
                        else if (Convert.ToDouble(temp.ToString()) > 538.0)
                        {
                            string str = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                                                    LanguageResources.Resource.resPlsEnLess538
                                                    , clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                            frmMessageBox.ShowMsg(str, string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                                                        LanguageResources.Resource.resFlangeHelpermsgTitle
                                                        , clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol)
                                                          , frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Info);
                            flag = false;
                            txtTemperature.Text = "";
                            txtTemperature.Focus();
                        }
                        else
                            flag = true;
                        break;
                    case "1.3":
                        if (Convert.ToDouble(temp.ToString()) < -29.0)
                        {
                            string str = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                                                    LanguageResources.Resource.resPlsEnGr29
                                                    , clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                            frmMessageBox.ShowMsg(str, string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                                                        LanguageResources.Resource.resFlangeHelpermsgTitle
                                                        , clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol),
                                                          frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Info);
                            txtTemperature.Text = "";
                            txtTemperature.Focus();
                        }
                        else if (Convert.ToDouble(temp.ToString()) > 538.0)
                        {
                            string str = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                                                    LanguageResources.Resource.resPlsEnLess538
                                                    , clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                            frmMessageBox.ShowMsg(str, string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                                                        LanguageResources.Resource.resFlangeHelpermsgTitle
                                                        , clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol),
                                                          frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Info);
                            flag = false;
                            txtTemperature.Text = "";
                            txtTemperature.Focus();
                        }
                        else
                            flag = true;
                        break;
                    // Group 1.9 shares the -29 minimum but allows up to 650.
                    case "1.9":
                        if (Convert.ToDouble(temp.ToString()) < -29.0)
                        {
                            string str = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                                                    LanguageResources.Resource.resPlsEnGr29
                                                    , clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                            frmMessageBox.ShowMsg(str, string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                                                        LanguageResources.Resource.resFlangeHelpermsgTitle
                                                        , clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol),
                                                          frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Info);
                            txtTemperature.Text = "";
                            txtTemperature.Focus();
                        }
                        else if (Convert.ToDouble(temp.ToString()) > 650.0)
                        {
                            string str = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                                                    LanguageResources.Resource.resPlsEnLess650
                                                    , clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                             frmMessageBox.ShowMsg(str, string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                                                        LanguageResources.Resource.resFlangeHelpermsgTitle
                                                        , clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol),
                                                          frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Info);
                            flag = false;
                            txtTemperature.Text = "";
                            txtTemperature.Focus();
                        }
                        else
                            flag = true;
                        break;
                    // Groups 2.1 and 2.2 allow the widest range here, up to 816.
                    case "2.1":
                        if (Convert.ToDouble(temp.ToString()) < -29.0)
                        {
                            string str = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                                                    LanguageResources.Resource.resPlsEnGr29
                                                    , clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                            frmMessageBox.ShowMsg(str, string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                                                        LanguageResources.Resource.resFlangeHelpermsgTitle
                                                        , clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol),
                                                          frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Info);
                            txtTemperature.Text = "";
                            txtTemperature.Focus();
                        }
                        else if (Convert.ToDouble(temp.ToString()) > 816.0)
                        {
                            string str = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                                                    LanguageResources.Resource.resPlsEnLess816
                                                    , clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                            frmMessageBox.ShowMsg(str, string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                                                        LanguageResources.Resource.resFlangeHelpermsgTitle
                                                        , clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol),
                                                          frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Info);
                            flag = false;
                            txtTemperature.Text = "";
                            txtTemperature.Focus();
                        }
                        else
                            flag = true;
                        break;
                    case "2.2":
                        if (Convert.ToDouble(temp.ToString()) < -29.0)
                        {
                            string str = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                                                    LanguageResources.Resource.resPlsEnGr29
                                                    , clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                             frmMessageBox.ShowMsg(str, string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                                                        LanguageResources.Resource.resFlangeHelpermsgTitle
                                                        , clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol),
                                                          frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Info);
                            txtTemperature.Text = "";
                            txtTemperature.Focus();
                        }
                        else if (Convert.ToDouble(temp.ToString()) > 816.0)
                        {
                            string str = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                                                    LanguageResources.Resource.resPlsEnLess816
                                                    , clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                             frmMessageBox.ShowMsg(str, string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                                                        LanguageResources.Resource.resFlangeHelpermsgTitle
                                                        , clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol),
                                                          frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Info);
                            flag = false;
                            txtTemperature.Text = "";
                            txtTemperature.Focus();
                        }
                        else
                            flag = true;
                        break;
                    // Group 2.3 has the lowest maximum among the -29 groups, at 450.
                    case "2.3":
                        if (Convert.ToDouble(temp.ToString()) < -29.0)
                        {
                            string str = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                                                    LanguageResources.Resource.resPlsEnGr29
                                                    , clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                            frmMessageBox.ShowMsg(str, string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                                                        LanguageResources.Resource.resFlangeHelpermsgTitle
                                                        , clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol),
                                                          frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Info);
                            txtTemperature.Text = "";
                            txtTemperature.Focus();
                        }
                        else if (Convert.ToDouble(temp.ToString()) > 450.0)
                        {
                            string str = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                                                    LanguageResources.Resource.resPlsEnLess450
                                                    , clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                             frmMessageBox.ShowMsg(str, string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                                                        LanguageResources.Resource.resFlangeHelpermsgTitle
                                                        , clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol),
                                                          frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Info);
                            flag = false;
                            txtTemperature.Text = "";
                            txtTemperature.Focus();
                        }
                        else
                            flag = true;
                        break;
                    // The groups ending in E0 use -10 as the minimum instead of -29, with their
                    // own low-limit message.
                    case "3E0":
                        if (Convert.ToDouble(temp.ToString()) < -10.0)
                        {
                            string str = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                                                    LanguageResources.Resource.resPlsEnGr10
                                                    , clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                             frmMessageBox.ShowMsg(str, string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                                                        LanguageResources.Resource.resFlangeHelpermsgTitle
                                                        , clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol),
                                                          frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Info);
                            txtTemperature.Text = "";
                            txtTemperature.Focus();
                        }
                        else if (Convert.ToDouble(temp.ToString()) > 450.0)
                        {
                            string str = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                                                    LanguageResources.Resource.resPlsEnLess450
                                                    , clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                             frmMessageBox.ShowMsg(str, string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                                                        LanguageResources.Resource.resFlangeHelpermsgTitle
                                                        , clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol),
                                                          frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Info);
                            flag = false;
                            txtTemperature.Text = "";
                            txtTemperature.Focus();
                        }
                        else
                            flag = true;
                        break;
                    case "5E0":
                        if (Convert.ToDouble(temp.ToString()) < -10.0)
                        {
                            string str = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                                                    LanguageResources.Resource.resPlsEnGr10
                                                    , clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                             frmMessageBox.ShowMsg(str, string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                                                        LanguageResources.Resource.resFlangeHelpermsgTitle
                                                        , clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol),
                                                          frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Info);
                            txtTemperature.Text = "";
                            txtTemperature.Focus();
                        }
                        else if (Convert.ToDouble(temp.ToString()) > 570.0)
                        {
                            string str = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                                                    LanguageResources.Resource.resPlsEnLess570
                                                    , clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                            frmMessageBox.ShowMsg(str, string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                                                        LanguageResources.Resource.resFlangeHelpermsgTitle
                                                        , clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol),
                                                          frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Info);
                            flag = false;
                            txtTemperature.Text = "";
                            txtTemperature.Focus();
                        }
                        else
                            flag = true;
                        break;
                    case "13E0":
                        if (Convert.ToDouble(temp.ToString()) < -10.0)
                        {
                            string str = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                                                    LanguageResources.Resource.resPlsEnGr10
                                                    , clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                             frmMessageBox.ShowMsg(str, string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                                                        LanguageResources.Resource.resFlangeHelpermsgTitle
                                                        , clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol),
                                                          frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Info);
                            txtTemperature.Text = "";
                            txtTemperature.Focus();
                        }
                        else if (Convert.ToDouble(temp.ToString()) > 500.0)
                        {
                            string str = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                                                    LanguageResources.Resource.resPlsEnLess500
                                                    , clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                             frmMessageBox.ShowMsg(str, string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                                                        LanguageResources.Resource.resFlangeHelpermsgTitle
                                                        , clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol),
                                                          frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Info);
                            flag = false;
                            txtTemperature.Text = "";
                            txtTemperature.Focus();
                        }
                        else
                            flag = true;
                        break;
                    case "15E0":
                        if (Convert.ToDouble(temp.ToString()) < -10.0)
                        {
                            string str = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                                                    LanguageResources.Resource.resPlsEnGr10
                                                    , clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                             frmMessageBox.ShowMsg(str, string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                                                        LanguageResources.Resource.resFlangeHelpermsgTitle
                                                        , clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol),
                                                          frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Info);
                            txtTemperature.Text = "";
                            txtTemperature.Focus();
                        }
                        else if (Convert.ToDouble(temp.ToString()) > 600.0)
                        {
                            string str = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                                                    LanguageResources.Resource.resPlsEnLess600
                                                    , clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                            frmMessageBox.ShowMsg(str, string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                                                        LanguageResources.Resource.resFlangeHelpermsgTitle
                                                        , clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol),
                                                          frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Info);
                            flag = false;
                            txtTemperature.Text = "";
                            txtTemperature.Focus();
                        }
                        else
                            flag = true;
                        break;
                    // Any group not listed, including the "1.1" fallback's neighbours not named
                    // here, is accepted without a range check.
                    default:
                        flag = true;
                        break;
                }
               
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Flange Helper Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
            finally
            {
                // Runs even after an exception, closing the ResetMachineCurrentCulture call at the
                // start of the method.
                clsGlobalVariables.objclsGlobalVariables.SetMyCulture();
            }
            // Returns the field, so the caller's result and flag agree. For a below-minimum value,
            // this is whatever flag held before the call.
            return flag;
        }
        /// <summary>
        /// Shows the specified details into the gridview.
        /// </summary>
        private void GridDisplay()
        {
            try
            {
                // Shows only the class names for the current standard, without results. It is used
                // to clear results whenever the inputs change.
                int selectedStandard = Convert.ToInt32(comboStandard.SelectedValue.ToString());
                lstDetailsInfo = new List<Details>();
                List<string> lstTest = new List<string>();
                // A fresh table on each call, with a single RatingClass column.
                DataTable dt = new DataTable();
                dt.Columns.Add("RatingClass");
                // EN rows use the display form with 'a' replaced by '.', the same text
                // fnCallInterploateTemperature shows.
                if (Convert.ToInt32((int)e_RatingStandards.EN) == selectedStandard)
                {
                    for (int i = 0; i < srrEnRatingClass.Length; i++)
                    {

                        DataRow dr = dt.NewRow();
                        dr[0] = srrEnRatingClass[i].Replace('a', '.');
                        dt.Rows.Add(dr);
                    }
                    // The vertical scroll bar is shown for the 12 EN rows and hidden for the 7
                    // ANSI rows.
                    gridDetails.VerticalScrollBarVisibility = ScrollBarVisibility.Visible;
                }
                else
                {
                    for (int i = 0; i < srrMaterialRatingClass.Length; i++)
                    {
                        DataRow dr = dt.NewRow();
                        dr[0] = srrMaterialRatingClass[i];
                        dt.Rows.Add(dr);
                    }
                    gridDetails.VerticalScrollBarVisibility = ScrollBarVisibility.Hidden;
                }
                // fnCallInterploateTemperature later replaces this table with the Details list.
                gridDetails.DataContext = dt;
            }
            catch (Exception ex)
            {
                // If comboStandard has no selected value, reading it throws, and the error is
                // shown here.
                frmMessageBox.ShowMsg(ex.ToString(), "Flange Helper Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }

        }

        /// <summary>
        /// Closed Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Closed(object sender, EventArgs e)
        {
            // Clearing the shared objects makes InitializeObject create new ones the next time a
            // window of this type loads.
            clsObjectClass.objClsFlangeHelper = null;
            clsObjectClass.objclsUnitsConversion = null;
            // Disposes the field table. The tables built in GridDisplay are locals and are not
            // disposed here.
            dt.Dispose();
        }


        /// <summary>
        /// A common Function of decimal chack
        /// </summary>
        /// <param name="txtBox"></param>
        public void fnDecimalText(TextBox txtBox)
        {
            try
            {
                // Validates and then normalises a number typed with the culture's separator. The
                // pattern allows an optional minus, up to 9 integer digits and up to 5 fraction
                // digits, and non-matching text is emptied. For example, "-007.500" becomes
                // "-7.5", "000" becomes "0" and ".5" becomes "0.5".
                if (clsGlobalVariables.objclsGlobalVariables.CurrentCulture.NumberFormat.NumberDecimalSeparator == ".")
                {
                    // Matching text can still be empty or just "-", because both digit groups
                    // allow zero digits.
                    if (!Regex.IsMatch(txtBox.Text, "^-?[0-9]{0,9}(\\.[0-9]{0,5})?$|^-?(100)(\\.[0]{1,2})?$"))
                    {
                        txtBox.Text = string.Empty;
                        return;
                    }
                    if (txtBox.Text != string.Empty)
                    {
                        // The minus and the leading zeros are handled separately so that zeros
                        // behind the sign are removed too. "-0.5" goes to "0.5", then ".5", then
                        // "-.5", and the next step restores "-0.5".
                        if (txtBox.Text.StartsWith("-"))
                        {
                            txtBox.Text = txtBox.Text.TrimStart('-');
                            txtBox.Text = txtBox.Text.TrimStart('0');
                            txtBox.Text = txtBox.Text.Insert(0, "-");
                            if (txtBox.Text.Contains("-."))
                            {
                                txtBox.Text = txtBox.Text.Replace("-.", "-0.");
                            }
                        }
                        // Has no effect on text starting with '-'. For other text it removes
                        // leading zeros, so "007" becomes "7".
                        txtBox.Text = txtBox.Text.TrimStart('0');
                        // Trailing zeros are trimmed only when a separator is present, so "100"
                        // keeps its zeros while "1.500" becomes "1.5".
                        if (txtBox.Text.Contains('.'))
                        {
                            txtBox.Text = txtBox.Text.TrimEnd('0');
                        }
                        // A text such as "5." left by the previous step becomes "5".
                        if (txtBox.Text.EndsWith("."))
                        {
                            txtBox.Text = txtBox.Text.TrimEnd('.');
                        }
                        // Text made only of zeros, such as "000" or "0.0", is empty by now and
                        // becomes "0".
                        if (txtBox.Text == string.Empty)
                        {
                            txtBox.Text = "0";
                        }
                        // Restores a leading zero removed above, so ".25" becomes "0.25".
                        if (txtBox.Text.StartsWith("."))
                        {
                            txtBox.Text = txtBox.Text.Insert(0, "0");
                        }
                    }
                }
                else
                {
                    // Same steps with ',' as the separator. For any other separator the text is
                    // left untouched.
                    if (clsGlobalVariables.objclsGlobalVariables.CurrentCulture.NumberFormat.NumberDecimalSeparator == ",")
                    {
                        if (!Regex.IsMatch(txtBox.Text, "^-?[0-9]{0,9}(\\,[0-9]{0,5})?$|^-?(100)(\\,[0]{1,2})?$"))
                        {
                            txtBox.Text = string.Empty;
                            return;
                        }
                        if (txtBox.Text != string.Empty)
                        {
                            if (txtBox.Text.StartsWith("-"))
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
                            if (txtBox.Text.StartsWith(","))
                            {
                                txtBox.Text = txtBox.Text.Insert(0, "0");
                            }
                        }
                    }
                }
                txtBox = null;
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Flange Helper Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }

        }

        /// <summary>
        /// Hnadling inlet pressure unis selction chnaged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmboxinlet_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // Converts the displayed pressure when the unit changes, but only if the box has
                // text. The source is the snapshot in arrPressure, not the current text of the
                // box.
                if (cmboxinlet.SelectedValue.ToString() != null && txtPressure.Text != "")
                {
                    // The stored text has ',' changed to '.' and is parsed invariantly, then
                    // written and read back in the current culture. Under a comma culture, "1,5"
                    // becomes 1.5, then "1,5", then 1.5 again. The converted result is rounded to
                    // 4 places.
                    txtPressure.Text = Math.Round(objfrmSizingSelection.ConvertPressure
                                                    (Convert.ToDouble(
                                                    double.Parse(arrPressure[0, 0].ToString().Replace(',', '.'),
                                                            System.Globalization.CultureInfo.InvariantCulture).
                                                            ToString(System.Globalization.CultureInfo.CurrentCulture))
                                                    , arrPressure[0, 1], cmboxinlet.SelectedValue.ToString()), 4).ToString();
                    // The rounded number's text may contain '.', which is switched to ',' for
                    // comma cultures.
                    if (clsGlobalVariables.objclsGlobalVariables.CurrentCulture.NumberFormat.NumberDecimalSeparator == ",")
                    {
                        txtPressure.Text = txtPressure.Text.Replace(".", ",");
                    }
                }
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Flange Helper Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }

        }

        /// <summary>
        /// Hnadling inlet Temperature unis selction chnaged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param> 
        private void cmboxTemp_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // Same as the pressure handler, using the units conversion helper and the
                // arrTemperature snapshot, but rounded to 2 places.
                if (cmboxTemp.SelectedValue.ToString() != null && txtTemperature.Text != "")
                {
                    txtTemperature.Text = Math.Round(clsObjectClass.objclsUnitsConversion.ConvertTemperature(
                         Convert.ToDouble(double.Parse(arrTemperature[0, 0].ToString().Replace(',', '.'),
                                                          System.Globalization.CultureInfo.InvariantCulture).
                                                          ToString(System.Globalization.CultureInfo.CurrentCulture)),
                                                          arrTemperature[0, 1], cmboxTemp.SelectedValue.ToString()),2).ToString();
                    // For comma cultures, a '.' in the converted text is switched to ',' as it is
                    // for pressure.
                    if (clsGlobalVariables.objclsGlobalVariables.CurrentCulture.NumberFormat.NumberDecimalSeparator == ",")
                    {
                        txtTemperature.Text = txtTemperature.Text.Replace(".", ",");
                    }

                }
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Flange Helper Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }


        /// <summary>
        /// Common Function for decimal check 
        /// </summary>
        /// <param name="txtBox"></param>
        public void setDecimalText(TextBox txtBox)
        {
            try
            {
                // Same normalisation as fnDecimalText, but it allows up to 10 fraction digits and
                // empties a lone "-" at the end. For example, "-0" goes to "0", then "", then "-",
                // which no later step changes until the final check empties it.
                if (clsGlobalVariables.objclsGlobalVariables.CurrentCulture.NumberFormat.NumberDecimalSeparator == ".")
                {
                    // Non-matching text is cleared, and the method returns at once without
                    // normalising.
                    if (!Regex.IsMatch(txtBox.Text, "^-?[0-9]{0,9}(\\.[0-9]{0,10})?$|^-?(100)(\\.[0]{1,2})?$"))
                    {
                        txtBox.Text = string.Empty;
                        return;
                    }
                    if (txtBox.Text != string.Empty)
                    {
                        if (txtBox.Text.StartsWith("-"))
                        {
                            txtBox.Text = txtBox.Text.TrimStart('-');
                            txtBox.Text = txtBox.Text.TrimStart('0');
                            txtBox.Text = txtBox.Text.Insert(0, "-");
                            if (txtBox.Text.Contains("-."))
                            {
                                txtBox.Text = txtBox.Text.Replace("-.", "-0.");
                            }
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
                        if (txtBox.Text.StartsWith("."))
                        {
                            txtBox.Text = txtBox.Text.Insert(0, "0");
                        }
                        // A bare minus, whether typed alone or left over from "-0" or "-000", is
                        // cleared rather than kept.
                        if (txtBox.Text == "-")
                        {
                            txtBox.Text = "";
                        }
                    }
                }

                else if (clsGlobalVariables.objclsGlobalVariables.CurrentCulture.NumberFormat.NumberDecimalSeparator == ",")
                {
                    // The pattern is tested on a copy with '.' turned into ','. So "1.5" passes,
                    // but the text itself keeps its '.' until the second pass below.
                    if (!Regex.IsMatch(txtBox.Text.Replace('.', ','), "^-?[0-9]{0,9}(\\,[0-9]{0,10})?$|^-?(100)(\\,[0]{1,2})?$"))
                    {
                        txtBox.Text = string.Empty;
                        return;
                    }
                    if (txtBox.Text != string.Empty)
                    {
                        if (txtBox.Text.StartsWith("-"))
                        {
                            txtBox.Text = txtBox.Text.TrimStart('-');
                            txtBox.Text = txtBox.Text.TrimStart('0');
                            txtBox.Text = txtBox.Text.Insert(0, "-");
                            if (txtBox.Text.Contains("-,"))
                            {
                                txtBox.Text = txtBox.Text.Replace("-,", "-0,");
                            }
                        }
                        // The first pass trims with ',' as the separator.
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
                        // The second pass repeats the trimming for '.', handling text typed with a
                        // point: "1.50" becomes "1.5". It runs before the leading ',' fix, so the
                        // zero restored there is not trimmed again.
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
                        // A text such as ",5" left by the passes above becomes "0,5" here.
                        if (txtBox.Text.StartsWith(","))
                        {
                            txtBox.Text = txtBox.Text.Insert(0, "0");
                        }
                        if (txtBox.Text == "-")
                        {
                            txtBox.Text = "";
                        }
                    }
                }
                txtBox = null;
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }
        
        /// <summary>
        /// Method to set UI Language    
        /// </summary>
        private void SetUILanguage()
        {
            // Each caption uses its resource text as a format string, with sPrefLangCultureSymbol
            // as the argument and PrefmyLangCultureInfo as the provider. The whole block sits
            // between ResetMachineCurrentCulture and SetMyCulture.
            clsGlobalVariables.objclsGlobalVariables.ResetMachineCurrentCulture();
            lblpressuer.Content = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                                                LanguageResources.Resource.resPressure
                                                , clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
            lbltemperature.Content = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                                                   LanguageResources.Resource.resTemperature
                                                   , clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
            lblStandard.Content = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                                                LanguageResources.Resource.resStandard
                                                , clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
            lblMaterial.Content = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                                                LanguageResources.Resource.resMaterial
                                                , clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
            btnCalculate.Content = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                                                 LanguageResources.Resource.resCalculate
                                                 , clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
            btnClear.Content = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                                                 LanguageResources.Resource.resClear
                                                 , clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
            // gridDetails needs at least two columns, or the index throws. Column 0 gets the
            // rating class header and column 1 the applicable header.
            gridDetails.Columns[0].Header = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                                                 LanguageResources.Resource.resRatingClass
                                                 , clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
            gridDetails.Columns[1].Header = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                                                 LanguageResources.Resource.resApplicable
                                                 , clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
            // The same title resource is used as the caption of this window's information
            // messages.
            this.Title = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                                                 LanguageResources.Resource.resFlangeHelpermsgTitle
                                                 , clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
            clsGlobalVariables.objclsGlobalVariables.SetMyCulture();
        }

        /// <summary>
        /// Pressure Textchanged event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtPressure_TextChanged(object sender, TextChangedEventArgs e)
        {
            // isCalculated never turns false in this class. After the first calculation, every
            // later text change takes the Recalculate path, including changes made by code.
            if(isCalculated)
            {
                isRecalcutate = true;
            }
            if (isRecalcutate)
            {
                btnCalculate.Content = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                                                                LanguageResources.Resource.resReCalculate
                                                                , clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                 // The results no longer match the inputs, so the grid goes back to the bare class
                 // list.
                 GridDisplay();
            }
            // The layout is chosen from the label text. Recalculate uses width 88 at left margin
            // 73, and Calculate uses width 69 at 92, both ending at 161.
            if (btnCalculate.Content.ToString() == string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                                                                LanguageResources.Resource.resReCalculate
                                                                , clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol))
            {
                btnCalculate.Width = 88;
                btnCalculate.Margin = new Thickness(73, 20, 0, 7);
            }
            else
            {
                btnCalculate.Width = 69;
                btnCalculate.Margin = new Thickness(92, 20, 0, 7);
            }
        }

        /// <summary>
        /// Temperature Textchanged event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtTemperature_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Same logic as txtPressure_TextChanged, for the temperature box.
            if (isCalculated)
            {
                isRecalcutate = true;
            }
            if (isRecalcutate)
            {
                btnCalculate.Content = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                                                                LanguageResources.Resource.resReCalculate
                                                                , clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                GridDisplay();
            }
            if (btnCalculate.Content.ToString() == string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                                                                LanguageResources.Resource.resReCalculate
                                                                , clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol))
            {
                btnCalculate.Width = 88;
                btnCalculate.Margin = new Thickness(73, 20, 0, 7);
            }
            else
            {
                btnCalculate.Width = 69;
                btnCalculate.Margin = new Thickness(92, 20, 0, 7);
            }
        }

        /// <summary>
        /// Mouse Leave event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCalculate_MouseLeave(object sender, MouseEventArgs e)
        {
            ((Button)sender).Background = (System.Windows.Media.Brush)new System.Windows.Media.BrushConverter().ConvertFromString("#626668");
            ((Button)sender).Foreground = System.Windows.Media.Brushes.White;
        }

        /// <summary>
        /// Mouse move event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCalculate_MouseMove(object sender, MouseEventArgs e)
        {

            ((Button)sender).Background = (System.Windows.Media.Brush)new System.Windows.Media.BrushConverter().ConvertFromString("#C3C3C3");
            ((Button)sender).Foreground = (System.Windows.Media.Brush)new System.Windows.Media.BrushConverter().ConvertFromString("#626668");
        }

        /// <summary>
        /// A different material may belong to another group, so earlier results are removed.
        /// </summary>
        private void comboMaterial_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            GridDisplay();
        }

        /// <summary>
        /// Rating class row shown in the details grid
        /// </summary>
        private class Details
        {
            /// <summary>
            /// Text shown in the class column. For EN classes it contains '.' where the key has
            /// 'a'.
            /// </summary>
            private string ratingClass;
            /// <summary>
            /// Result of the helper's InterploateTemperature for this class.
            /// </summary>
            private bool checkStatus;
            /// <summary>
            /// Path of the CheckTrue or CheckFalse image, chosen from CheckStatus.
            /// </summary>
            private string imgSource;

            public string RatingClass
            {
                get { return ratingClass; }
                set { ratingClass = value; }
            }

            public bool CheckStatus
            {
                get { return checkStatus; }
                set { checkStatus = value; }
            }

            public string ImgSource
            {
                get { return imgSource; }
                set { imgSource = value; }
            }

            /// <summary>
            /// Used by fnCallInterploateTemperature for every row it builds.
            /// </summary>
            public Details(string cls, bool isCheck, string imgsrc)
            {
                ratingClass = cls;
                checkStatus = isCheck;
                imgSource = imgsrc;
            }

            /// <summary>
            /// Leaves CheckStatus false and ImgSource null.
            /// </summary>
            public Details(string cls)
            {
                ratingClass = cls;
            }
        }
    }
}
