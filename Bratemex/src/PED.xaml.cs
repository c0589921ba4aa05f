/*
 * Classifies a valve or fitting into a pressure-equipment category from pressure, temperature,
 * nominal diameter, pressure-chamber volume, medium, fluid group and safety function, and shows
 * the resulting diagram number, category text, code and explanatory text. On load, the window
 * fills its inputs from the owning frmSizingSelection, shared sizing globals and the ValveFinder
 * singleton, and caches the DGR and PedText lookup tables. Clicking the show button converts the
 * inputs to bar g and deg C and grades them twice, once on a piping diagram by diameter and once
 * on a vessel diagram by volume. It combines the two levels, looks up texts keyed by the chosen
 * diagram, and writes everything into the shared PED singleton. The unit combo handlers keep the
 * displayed numbers consistent by converting from the previously remembered unit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Data;
using System.Data.OleDb;
using System.Windows.Controls;

namespace Bratemex
{
    public partial class PED : Window
    {
        /// <summary>
        /// Pressure used by the grading, held in bar g after the show handler converts it, so every
        /// threshold in the grading is in that unit.
        /// </summary>
        double dPreesure = 0;
        /// <summary>
        /// Temperature in deg C once converted in the show handler; only the vapour-pressure check
        /// and the piping group-2 gas band above 100 mm read it.
        /// </summary>
        double dTemperature = 0;
        /// <summary>
        /// Nominal diameter as numeric size, filled by GetPipeSizeFromDatabase from the selected
        /// pipe-size id; zero makes the vessel diagram win later.
        /// </summary>
        double dNomanalDiameter = 0;
        /// <summary>
        /// Volume parsed from textBox5; an empty box gives 0, which sends the vessel grading into
        /// its smallest-volume branches.
        /// </summary>
        double dPressureChamberVolume = 0;
        /// <summary>
        /// Diagram number shared between the grading and VLookup: 6 to 9 for piping, 1 to 4 for
        /// vessels, and 0 for none; VLookup reads this field, not a parameter, so it must hold the
        /// chosen diagram first.
        /// </summary>
        int iC2 = 0;
        /// <summary>
        /// Final level from 1 to 5 that picks the category text, the DGR column and the PED text; 5
        /// is also forced when a safety function is present.
        /// </summary>
        int iH11 = 0;
        int iG11 = 0;
        /// <summary>
        /// Level from the vessel grading; copied from iG11 when the volume is 0.1 or less.
        /// </summary>
        int iG12 = 0;
        /// <summary>
        /// Category of the piping grading as a number 1 to 4, or 0; compared with iDrckbehD10 to
        /// choose which diagram is reported.
        /// </summary>
        int iRohrltgD10 = 0;
        int iDrckbehD10 = 0;
        /// <summary>
        /// Piping and vessel diagram numbers saved separately, because iC2 is overwritten by the
        /// second grading and later reset to the winner.
        /// </summary>
        int iRohrltgC2 = 0;
        int iDrckbehC2 = 0;
        /// <summary>
        /// "g" or "f", derived from the medium combo text in the show handler and matched by every
        /// diagram mapping below.
        /// </summary>
        string sGasLiquid = string.Empty;
        string sGroup = string.Empty;
        /// <summary>
        /// Roman numeral category string, or empty for no category; reused for the piping result
        /// and then cleared for the vessel result.
        /// </summary>
        string sCategory = string.Empty;
        string sDeviceWithSaftyFunction = string.Empty;
        string sC11 = string.Empty;
        string sA11 = string.Empty;
        /// <summary>
        /// DGR table loaded at startup; VLookup takes its first column as the diagram key and
        /// columns O to R per level.
        /// </summary>
        DataTable dt = new DataTable();
        /// <summary>
        /// PedText table, looked up by diagram with a language-suffixed Q_ column.
        /// </summary>
        DataTable dtPedText = new DataTable();
        string strSql = string.Empty;
        /// <summary>
        /// Set while the ND combo is repopulated after a unit change, so cmbND_SelectionChanged
        /// does not overwrite the remembered selection with the transient one.
        /// </summary>
        bool bIsChanged = false;
        /// <summary>
        /// Pipe-size id taken from the owner's inlet pipe size; the ND unit selection handler
        /// reselects it after repopulating.
        /// </summary>
        double dPipesizeId = 0;

        /// <summary>
        /// Owning sizing window, captured at load; the PED arrays and pipe-size lookups all go
        /// through it.
        /// </summary>
        frmSizingSelection objfrmSizingSelection;

        /// <summary>
        /// SetUILanguage runs after InitializeComponent because it writes to the labels and buttons
        /// the XAML creates.
        /// </summary>
        public PED()
        {
            InitializeComponent();

            SetUILanguage();
        }

        /// <summary>
        /// Seeds every input before the user acts, in a fixed order where later steps overwrite
        /// earlier ones: lookup tables and combos first, then units, pipe size, pressure by project
        /// mode, ValveFinder maxima, unit conversion, article-based clearing and finally the
        /// valve-size selection.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The hard cast requires the window to be shown with a frmSizingSelection owner; any
            // other owner type throws here.
            objfrmSizingSelection = ((frmSizingSelection)Owner);

            clsObjectClass.objCommon.GetConnectionForInput();

            strSql = "SELECT * FROM DGR;";
            // DGR rows are cached once so CalculateDGR can run without another database round trip
            // per click.
            dt = clsObjectClass.objCommon.FillDataTable(strSql, SGlobal.clsGlobalVariables.objclsGlobalVariables.objOleDbConnInput);

            PopGasLiquid();
            PopDeviceSafety();

            int iFluidId;
            // An unparsable fluid id leaves iFluidId at 0, and that 0 goes into the query.
            int.TryParse(Convert.ToString(SGlobal.clsGlobalVariables.Sizing.G_sFluidId), out iFluidId);
            strSql = "SELECT PEDGroup from FluidListName_L Where FluidId = " + iFluidId;
            string pedName = clsObjectClass.objCommon.GetQueryValue(strSql, SGlobal.clsGlobalVariables.objclsGlobalVariables.sInputConnString).ToString();

            // Only the values "1" and "2" move the group combo; any other result keeps the XAML
            // default selection.
            if (pedName == "1")
                cmbGroupe.SelectedIndex = 0;
            if (pedName == "2")
                cmbGroupe.SelectedIndex = 1;


            strSql = "SELECT * FROM PedText;";
            dtPedText = clsObjectClass.objCommon.FillDataTable(strSql, SGlobal.clsGlobalVariables.objclsGlobalVariables.objOleDbConnInput);

            if (SGlobal.clsGlobalVariables.ValveFinder.Instance().sArticle != null)
            {
                // A four-character article is shown as blank, while any other non-null article is
                // displayed as is.
                if (SGlobal.clsGlobalVariables.ValveFinder.Instance().sArticle.Length == 4)
                {
                    txtArticleNo.Text = "";            
                }
                else
                {
                    txtArticleNo.Text = SGlobal.clsGlobalVariables.ValveFinder.Instance().sArticle;
                }
            }


            clsObjectClass.clquaroDorSelection_Instance();
            clsObjectClass.objclquaroDorSelection.PopTemperatureUOM(cmbTempUnit);
            clsObjectClass.objclquaroDorSelection.PopPressureUOM(cmbPressureUnit);
            cmbND.ItemsSource = null;

            clsObjectClass.objclquaroDorSelection.PopPipeSize(cmbND, "mm");
            // Records the first pipe size so the ND unit handlers have a value to reselect if the
            // user changes unit before picking a size.
            sNDSelectedValue = Convert.ToString(cmbND.SelectedValue);

            // Both remembered units start at the freshly populated defaults; the sTmp pair keeps
            // that default for the one-off conversion further down, while the other pair tracks
            // the unit now shown.
            sTmpPressSelected = sPressureselected = Convert.ToString(cmbPressureUnit.SelectedValue);
            sTmpTempSelected = sTempratureSelected = Convert.ToString(cmbTempUnit.SelectedValue);

            // Liquid or water going in and liquid coming out selects index 0; every other
            // combination, mixed ones included, selects index 1.
            if ((SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == "Liquid" || SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == "Water") && SGlobal.clsGlobalVariables.Sizing.G_sOutputFluidType == "Liquid")
                cmbGasLiquid.SelectedIndex = 0;
            else if (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == "Gas" && SGlobal.clsGlobalVariables.Sizing.G_sOutputFluidType == "Gas")
                cmbGasLiquid.SelectedIndex = 1;
            else
                cmbGasLiquid.SelectedIndex = 1;

            SGlobal.clsGlobalVariables.ValveFinder ValveFinder = new SGlobal.clsGlobalVariables.ValveFinder();
            double dData = 0.0f;
            dData = SGlobal.clsGlobalVariables.ValveFinder.Instance().dMaxValvePressuer;

            // Units from the owner's PED arrays are applied first and then replaced by the global
            // inlet pressure and temperature units on the following lines, so the globals decide.
            cmbTempUnit.SelectedValue = objfrmSizingSelection.arrTemperaturePED[0, 1];
            cmbPressureUnit.SelectedValue = objfrmSizingSelection.arrInletPressurePED[0, 1];

            cmbPressureUnit.SelectedValue = SGlobal.clsGlobalVariables.Sizing.G_sInletPressureUOM;
            cmbTempUnit.SelectedValue = SGlobal.clsGlobalVariables.Sizing.G_sTemperatureUOM;

            // Both branches repopulate the ND combo in the user-preferred pipe-size unit.
            if (dData != 0)
                clsObjectClass.objclquaroDorSelection.PopPipeSize(cmbND, SGlobal.clsGlobalVariables.UserPreferances.Instance().sPipeSizeUOM);
            else
                clsObjectClass.objclquaroDorSelection.PopPipeSize(cmbND, SGlobal.clsGlobalVariables.UserPreferances.Instance().sPipeSizeUOM);

            double dpipeData = 0.0f;
            string spipeData = string.Empty;
            string sDbPipeSize = string.Empty;
            // The second column of the owner's inlet pipe-size array holds a unit string; "mm" or
            // "in" means the first column can be selected directly in that unit.
            sDbPipeSize = objfrmSizingSelection.arrInletPipeSizePED[0, 1];
            if (sDbPipeSize == "mm" || sDbPipeSize == "in")
            {
                dPipesizeId = Convert.ToDouble(objfrmSizingSelection.arrInletPipeSizePED[0, 0]);
                sNDSelectedValue = objfrmSizingSelection.arrInletPipeSizePED[0, 0];

                if (sDbPipeSize == "mm" )
                {
                    cmbND.ItemsSource = null;
                    clsObjectClass.objclquaroDorSelection.PopPipeSize(cmbND, "mm");
                    cmbND.SelectedValue = dPipesizeId;
                    cmbNDUom.SelectedIndex = 0;
                }
                else if (sDbPipeSize == "in" )
                {
                    cmbND.ItemsSource = null;
                    clsObjectClass.objclquaroDorSelection.PopPipeSize(cmbND, "in");
                    cmbND.SelectedValue = dPipesizeId;
                    cmbNDUom.SelectedIndex = 1;
                }
            }
            else
            {
                dPipesizeId = Convert.ToDouble(objfrmSizingSelection.arrInletPipeSizePED[0, 0]);
                sNDSelectedValue = objfrmSizingSelection.arrInletPipeSizePED[0, 0];
                // For any other unit, GetPipeSizeFromDatabase receives dPipesizeId by reference
                // and may replace it before the combo, in mm, is selected with it.
                objfrmSizingSelection.GetPipeSizeFromDatabase(ref dpipeData, ref spipeData, ref dPipesizeId);

                cmbND.ItemsSource = null;
                clsObjectClass.objclquaroDorSelection.PopPipeSize(cmbND, "mm");
                cmbND.SelectedValue = dPipesizeId;
                cmbNDUom.SelectedIndex = 0;
            }


            // The medium is chosen again after the pipe-size block, with the same rule as above.
            if ((SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == "Liquid" || SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == "Water") && SGlobal.clsGlobalVariables.Sizing.G_sOutputFluidType == "Liquid")
                cmbGasLiquid.SelectedIndex = 0;
            else if (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == "Gas" && SGlobal.clsGlobalVariables.Sizing.G_sOutputFluidType == "Gas")
                cmbGasLiquid.SelectedIndex = 1;
            else
                cmbGasLiquid.SelectedIndex = 1;


            // Mode 1 takes the maximum inlet pressure from the sizing globals; modes 2 and 3 first
            // ask the owner to refresh its PED arrays and read the pressure from them; other modes
            // leave the pressure text alone.
            if (SGlobal.clsGlobalVariables.G_iProjectMode == 1)
            {
                cmbPressureUnit.SelectedValue = SGlobal.clsGlobalVariables.Sizing.G_sInletPressureUOM;
                cmbTempUnit.SelectedValue = SGlobal.clsGlobalVariables.Sizing.G_sTemperatureUOM;
                txtPressure.Text = SGlobal.clsGlobalVariables.Sizing.G_sInletPressureMax;
            }
            else if ((SGlobal.clsGlobalVariables.G_iProjectMode == 2) || (SGlobal.clsGlobalVariables.G_iProjectMode == 3))
            {
                objfrmSizingSelection.FetchPEDData();
                txtPressure.Text = objfrmSizingSelection.arrInletPressurePED[0, 0];
                cmbPressureUnit.SelectedValue = SGlobal.clsGlobalVariables.Sizing.G_sInletPressureUOM;
                cmbTempUnit.SelectedValue = SGlobal.clsGlobalVariables.Sizing.G_sTemperatureUOM;
            }

            // ValveFinder maxima override what was just set: a value whose string form is "0"
            // blanks the box, and any other value is shown.
            if (Convert.ToString(SGlobal.clsGlobalVariables.ValveFinder.Instance().dMaxTemp) == "0")
                txtTemp.Text = "";
            else if (Convert.ToString(SGlobal.clsGlobalVariables.ValveFinder.Instance().dMaxTemp) != "0")
                txtTemp.Text = Convert.ToString(SGlobal.clsGlobalVariables.ValveFinder.Instance().dMaxTemp);

            if (Convert.ToString(SGlobal.clsGlobalVariables.ValveFinder.Instance().dPressRetingInOutMax) == "0")
                txtPressure.Text = "";
            else if (Convert.ToString(SGlobal.clsGlobalVariables.ValveFinder.Instance().dPressRetingInOutMax) != "0")
                txtPressure.Text = Convert.ToString(SGlobal.clsGlobalVariables.ValveFinder.Instance().dPressRetingInOutMax);

            double dTempConverted = 0;
            if (txtTemp.Text != "")
            {
                // Converts from the unit captured right after population to the unit now selected;
                // sTmpTempSelected is used because selecting units programmatically above can
                // raise the selection handler and move sTempratureSelected.
                dTempConverted = Math.Round(objUnitconv.ConvertTemperature(Convert.ToDouble(txtTemp.Text), sTmpTempSelected, Convert.ToString(cmbTempUnit.SelectedValue)), 4);
                txtTemp.Text = Convert.ToString(dTempConverted);
            }
            // Resetting the remembered unit makes the next unit change convert from what is
            // actually displayed.
            sTempratureSelected = Convert.ToString(cmbTempUnit.SelectedValue);

            double dPressureConverted = 0;
            if (txtPressure.Text != "")
            {
                // Pressure follows the same pattern, rounded to 5 decimals instead of 4.
                dPressureConverted = Math.Round(ConvertPressure(Convert.ToDouble(txtPressure.Text), sTmpPressSelected, Convert.ToString(cmbPressureUnit.SelectedValue)), 5);
                txtPressure.Text = Convert.ToString(dPressureConverted);
            }
            sPressureselected = Convert.ToString(cmbPressureUnit.SelectedValue);

            if (SGlobal.clsGlobalVariables.ValveFinder.Instance().sArticle != null)
            {
                // An empty or four-character article blanks temperature and pressure again,
                // overriding both the ValveFinder values and their conversion.
                if (SGlobal.clsGlobalVariables.ValveFinder.Instance().sArticle.Length == 0 || SGlobal.clsGlobalVariables.ValveFinder.Instance().sArticle.Length == 4)
                {
                    txtTemp.Text = "";
                    txtPressure.Text = "";
                }
            }

            strSql = string.Empty;
            string strPipeSizeId = string.Empty;
            // The query is built with the valve size regardless, but it is only run when that size
            // is non-zero.
            strSql = "Select PipeSizeID From PipeSize_Ref Where PipeSizeMM=" + SGlobal.clsGlobalVariables.ValveFinder.Instance().iValveSize.ToString();

            if (SGlobal.clsGlobalVariables.ValveFinder.Instance().iValveSize != 0)
            {
                strPipeSizeId = clsObjectClass.objCommon.GetQueryValue(strSql, SGlobal.clsGlobalVariables.objclsGlobalVariables.objOleDbConnInput).ToString();
            }

            // Without a valve size, the first ND entry is selected and loading ends here, skipping
            // the id-based selection below.
            if (SGlobal.clsGlobalVariables.ValveFinder.Instance().iValveSize == 0)
            {
                cmbND.SelectedIndex = 0;
                return;
            }
            cmbND.SelectedValue = strPipeSizeId;
        }

        #region PED Calculation

        /// <summary>
        /// Maps group and medium to a piping diagram: group 1 gas 6, group 1 liquid 8, group 2 gas
        /// 7, group 2 liquid 9, anything else 0; the show handler uses the same mapping inline.
        /// </summary>
        private int GetDigramRohrltg(string sGroup, string sGasLiquid)
        {
            int iC2 = 0;
            if ((sGroup == "1") && (sGasLiquid == "g"))
            {
                iC2 = 6;
            }
            else if ((sGroup == "1") && (sGasLiquid == "f"))
            {
                iC2 = 8;
            }
            else if ((sGroup == "2") && (sGasLiquid == "g"))
            {
                iC2 = 7;
            }
            else if ((sGroup == "2") && (sGasLiquid == "f"))
            {
                iC2 = 9;
            }
            return iC2;
        }

        /// <summary>
        /// Vessel counterpart of GetDigramRohrltg: group 1 gas 1, group 2 gas 2, group 1 liquid 3,
        /// group 2 liquid 4, otherwise 0.
        /// </summary>
        private int GetDigramDrckbeh(string sGroup, string sGasLiquid)
        {
            int iC2 = 0;
            if ((sGroup == "1") && (sGasLiquid == "g"))
            {
                iC2 = 1;
            }
            else if ((sGroup == "1") && (sGasLiquid == "f"))
            {
                iC2 = 3;
            }
            else if ((sGroup == "2") && (sGasLiquid == "g"))
            {
                iC2 = 2;
            }
            else if ((sGroup == "2") && (sGasLiquid == "f"))
            {
                iC2 = 4;
            }
            return iC2;
        }

        /// <summary>
        /// Turns a Roman numeral category into 1 to 4 with an ordinal comparison; an empty or
        /// unknown string returns 0, so "no category" ranks lowest when the two diagrams are
        /// compared.
        /// </summary>
        private int CalculateD10(string sCategory)
        {
            int iD10 = 0;
            if (string.Compare(sCategory, "I") == 0)
            {
                iD10 = 1;
            }
            else if (string.Compare(sCategory, "II") == 0)
            {
                iD10 = 2;
            }
            else if (string.Compare(sCategory, "III") == 0)
            {
                iD10 = 3;
            }
            else if (string.Compare(sCategory, "IV") == 0)
            {
                iD10 = 4;
            }
            else
            {
                iG12 = 0;
            }
            return iD10;
        }

        private int CalculateG4H8(string sCategory)
        {
            int iG = 0;
            if (string.Compare(sCategory, "I") == 0)
            {
                iG = 2;
            }
            else if (string.Compare(sCategory, "II") == 0)
            {
                iG = 3;
            }
            else if (string.Compare(sCategory, "III") == 0)
            {
                iG = 4;
            }
            else if (string.Compare(sCategory, "IV") == 0)
            {
                iG = 5;
            }
            else if (sCategory == "-" || sCategory == "")
            {
                iG = 1;
            }
            else
            {
                iG = 0;
            }

           return iG;
        }

        /// <summary>
        /// Picks the DGR column from the final level: 1 to 4 read columns O, P, Q and R of the row
        /// whose key equals iC2; level 5 returns the localized ask text with " QW!"; other levels
        /// return empty.
        /// </summary>
        private string CalculateDGR()
        {
            string myValue = string.Empty;
            try
            {
                switch (iH11)
                {
                    case 1:
                        myValue = VLookup("O", dt);
                        break;
                    case 2:
                        myValue = VLookup("P", dt);
                        break;
                    case 3:
                        myValue = VLookup("Q", dt);
                        break;
                    case 4:
                        myValue = VLookup("R", dt);
                        break;
                    case 5:
                        myValue = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resAsk, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + " QW!";
                        break;
                }
            }
            catch (Exception)
            {
            }
            return myValue;
        }

        /// <summary>
        /// Spreadsheet-style lookup: finds the named column, then scans rows in order and returns
        /// that column from the first row whose first cell, as a short, equals iC2. A missing
        /// column or no matching row returns null.
        /// </summary>
        public string VLookup(string valColName, DataTable dt)
        {
            int colIndex = dt.Columns.IndexOf(valColName);
            if (colIndex < 0)
                return null;
            foreach (DataRow record in dt.Rows)
            {
                if (Convert.ToInt16(record[0]) == iC2)
                {
                    return record[colIndex].ToString();
                }
            }
            return null;
        }

        /// <summary>
        /// Converts by way of two objUnitconv calls, one into an intermediate pressure value and
        /// one back out; a failure shows the exception text in a message box and returns 0.
        /// </summary>
        public double ConvertPressure(double dbl_InputNumber, string str_InputUM, string str_OutputUM)
        {
            double dPressInBarA = 0;
            double dOutPress = 0;

            try
            {
                dPressInBarA = objUnitconv.convertPressureToBarA(dbl_InputNumber, str_InputUM);
                dOutPress = objUnitconv.convertPressureFromBarA(dPressInBarA, str_OutputUM);
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "PED Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
            return dOutPress;
        }

        /// <summary>
        /// The return value is used as e.Handled, so true blocks the key. Digits, numpad digits,
        /// editing and navigation keys, minus, and the separator keys for the current culture pass;
        /// any other decimal separator lets every key through.
        /// </summary>
        private bool ValidateDecimal(KeyEventArgs e)
        {


            if (SGlobal.clsGlobalVariables.objclsGlobalVariables.CurrentCulture.NumberFormat.NumberDecimalSeparator == ".")
            {

                if (((e.Key >= Key.D0 && e.Key <= Key.D9) || (e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9) || (e.Key == Key.Decimal || e.Key == Key.OemPeriod || e.Key == Key.Back
                    || e.Key == Key.Delete || e.Key == Key.Right || e.Key == Key.Left || e.Key == Key.Tab || e.Key == Key.OemMinus || e.Key == Key.Subtract || e.Key == Key.End)))

                    return false;
                else
                    return true;
            }
            else if (SGlobal.clsGlobalVariables.objclsGlobalVariables.CurrentCulture.NumberFormat.NumberDecimalSeparator == ",")
            {

                if (((e.Key >= Key.D0 && e.Key <= Key.D9) || (e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9) || (e.Key == Key.OemComma || e.Key == Key.Back || e.Key == Key.Delete || e.Key == Key.Right || e.Key == Key.Left || e.Key == Key.Tab || e.Key == Key.OemMinus
                                        || e.Key == Key.Subtract || e.Key == Key.End || e.Key == Key.Decimal)))

                    return false;
                else
                    return true;

            }
            else { return false; }
        }

        /// <summary>
        /// Validates and normalizes a numeric text box: input that fails the pattern (optional
        /// minus, up to nine digits, optional separator and up to five decimals) is cleared, and
        /// matching input has leading zeros and a trailing separator removed.
        /// </summary>
        public void setDecimalText(TextBox txtBox)
        {
            try
            {
                if (SGlobal.clsGlobalVariables.objclsGlobalVariables.CurrentCulture.NumberFormat.NumberDecimalSeparator == ".")
                {
                    if (!System.Text.RegularExpressions.Regex.IsMatch(txtBox.Text, "^-?[0-9]{0,9}(\\.[0-9]{0,5})?$|^-?(100)(\\.[0]{1,2})?$"))
                        txtBox.Text = string.Empty;
                    else 
                    { 
                        if (txtBox.Text != string.Empty)
                        { 
                            // Leading zeros are removed behind the minus and the sign put back, so
                            // "-007.5" becomes "-7.5" and "-.5" becomes "-0.5"; "-0" becomes just
                            // "-".
                            if (txtBox.Text.StartsWith("-"))
                            {
                                txtBox.Text = txtBox.Text.TrimStart(new Char[] { '-' });
                                txtBox.Text = txtBox.Text.TrimStart(new Char[] { '0' });

                                txtBox.Text = txtBox.Text.Insert(0, "-");

                                if (txtBox.Text.Contains("-."))
                                    txtBox.Text = txtBox.Text.Replace("-.", "-0.");
                            }

                            // Unsigned cleanup: "00.5" loses its zeros to ".5" and then gains one
                            // back as "0.5", "5." becomes "5", and "000" becomes empty and then
                            // "0".
                            txtBox.Text = txtBox.Text.TrimStart(new Char[] { '0' });
                            if (txtBox.Text.EndsWith("."))
                                txtBox.Text = txtBox.Text.TrimEnd(new Char[] { '.' });
                            if (txtBox.Text == string.Empty)
                                txtBox.Text = "0";
                            if (txtBox.Text.StartsWith("."))
                                txtBox.Text = txtBox.Text.Insert(0, "0");
                        } 
                    } 
                }
                else if (SGlobal.clsGlobalVariables.objclsGlobalVariables.CurrentCulture.NumberFormat.NumberDecimalSeparator == ",")
                {
                    // The pattern is tested on a copy with dots turned into commas, so a dot is
                    // accepted here, but the box text keeps its dot; the trailing-dot branch below
                    // handles "5." as well as "5,".
                    if (!System.Text.RegularExpressions.Regex.IsMatch(txtBox.Text.Replace('.', ','), "^-?[0-9]{0,9}(\\,[0-9]{0,5})?$|^-?(100)(\\,[0]{1,2})?$"))
                        txtBox.Text = string.Empty;
                    else 
                    { 
                        if (txtBox.Text != string.Empty)
                        { 
                            if (txtBox.Text.StartsWith("-"))
                            {
                                txtBox.Text = txtBox.Text.TrimStart(new Char[] { '-' });
                                txtBox.Text = txtBox.Text.TrimStart(new Char[] { '0' });

                                txtBox.Text = txtBox.Text.Insert(0, "-");

                                if (txtBox.Text.Contains("-,"))
                                    txtBox.Text = txtBox.Text.Replace("-,", "-0,");
                            }

                            txtBox.Text = txtBox.Text.TrimStart(new Char[] { '0' });
                            if (txtBox.Text.EndsWith(","))
                                txtBox.Text = txtBox.Text.TrimEnd(new Char[] { ',' });
                            else if (txtBox.Text.EndsWith("."))
                                txtBox.Text = txtBox.Text.TrimEnd(new Char[] { '.' });
                            if (txtBox.Text == string.Empty)
                                txtBox.Text = "0";
                            if (txtBox.Text.StartsWith(","))
                                txtBox.Text = txtBox.Text.Insert(0, "0");

                            // A lone minus is cleared unless the box name contains "Temperature",
                            // where it is kept.
                            if (txtBox.Text == "-" && (txtBox.Name.Contains("Temperature") == false))
                                txtBox.Text = "";
                        } 
                    } 
                }
                // Only the local parameter is set to null; the caller's text box is not affected.
                txtBox = null;
            }
            catch (Exception exc)
            {
                frmMessageBox.ShowMsg(exc.ToString(), "PED Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Loads every caption from the localized resource strings, formatted with the preferred
        /// culture, after calling ResetMachineCurrentCulture.
        /// </summary>
        private void SetUILanguage()
        {
            SGlobal.clsGlobalVariables.objclsGlobalVariables.ResetMachineCurrentCulture();

            label10.Content = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resArticleNo, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
            label1.Content = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resDiagram, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
            label2.Content = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resDeviceWithSafefun, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
            label3.Content = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resGasLiquid, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
            label4.Content = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resGroup, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
            label5.Content = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resPressurePN, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
            label6.Content = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resTemperaturemax, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
            label7.Content = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resNominalDia, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
            label8.Content = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resPressChamberVolum, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);

            lblPed.Content = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resPEDCategory, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
            lblMessage.Content = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resPEDCategoryMsg, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
            lblCode.Content = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resCode, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
            lblPedText.Content = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resPEDText, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);

            btnShowCategory.Content = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resShowCategory, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
            btnClear.Content = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resClear, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);

            txtBlkGroup1.Text = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resexplosiveextremely, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
            txtblkGroup2.Text = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resAllothermedia, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);


            this.Title = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resPEDmsgTitle, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
            label11.Content = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resDiameterUnit, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
        }

        void PopGasLiquid()
        {
            // The column name carries the preferred language as a suffix, so each language needs
            // its own FLUID_TYPE_ column in FluidType_Ref.
            string strQ = "Select FLUID_TYPE_" + SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefCultureLanguage + " From FluidType_Ref";

            DataTable dtNominalDia = clsObjectClass.objCommon.FillDataTable(strQ, SGlobal.clsGlobalVariables.objclsGlobalVariables.objOleDbConnInput);
                       
            // The combo shows the language column; the show handler later compares its displayed
            // text with the localized gas string to decide the medium.
            cmbGasLiquid.ItemsSource = dtNominalDia.DefaultView;
            cmbGasLiquid.DisplayMemberPath = dtNominalDia.Columns["FLUID_TYPE_" + SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefCultureLanguage].ToString();
            cmbGasLiquid.SelectedIndex = 0;
        }

        void PopDeviceSafety()
        {
            // Same language-suffix scheme for the safety-function choices; index 1 is selected by
            // default.
            string strQ = "Select DeviceSafety_" + SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefCultureLanguage + " From DeviceSafety";

            DataTable dtDevSft = clsObjectClass.objCommon.FillDataTable(strQ, SGlobal.clsGlobalVariables.objclsGlobalVariables.objOleDbConnInput);

            cmbDeviceWithSafty.ItemsSource = dtDevSft.DefaultView;
            cmbDeviceWithSafty.DisplayMemberPath = dtDevSft.Columns["DeviceSafety_" + SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefCultureLanguage].ToString();
            cmbDeviceWithSafty.SelectedIndex = 1;
        }
        #endregion

        #region Events

        /// <summary>
        /// Runs the full grading on each click and publishes the results to the form and the shared
        /// PED singleton. It reads text and combo state, grades piping and vessel separately,
        /// merges both into diagram iC2 and level iH11, then builds the texts.
        /// </summary>
        private void btnShowCategory_Click(object sender, RoutedEventArgs e)
        {
                SGlobal.clsGlobalVariables.objclsGlobalVariables.SetMyCulture();

                // Clearing these first means a piping diameter outside every band keeps the
                // category empty.
                sCategory = "";
                sC11 = "";

                string sTemperature = string.Empty;
                sTemperature = txtTemp.Text;

                // A temperature shown with a "(Sat)" suffix drops its last five characters, so
                // "143,6(Sat)" parses as "143,6"; the suffix must be at the very end.
                if (sTemperature.Contains("(Sat)"))
                    sTemperature = sTemperature.Remove(sTemperature.Length - 5, 5);

                // Missing pressure or temperature stops the click with a localized message; the
                // message is formatted after ResetMachineCurrentCulture and SetMyCulture is called
                // again before returning.
                if (Convert.ToString(txtPressure.Text) == string.Empty)
                {
                    SGlobal.clsGlobalVariables.objclsGlobalVariables.ResetMachineCurrentCulture();

                    string sShowMessage = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resPlsEnPressurePED, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                    frmMessageBox.ShowMsg(sShowMessage, String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resPEDmsgTitle, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol), frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Info);

                    SGlobal.clsGlobalVariables.objclsGlobalVariables.SetMyCulture();
                    return;
                }

                if (Convert.ToString(txtTemp.Text) == string.Empty)
                {
                    SGlobal.clsGlobalVariables.objclsGlobalVariables.ResetMachineCurrentCulture();

                    string sShowMessage = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resPlsEnTempPED, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                    frmMessageBox.ShowMsg(sShowMessage, String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resPEDmsgTitle, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol), frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Info);

                    SGlobal.clsGlobalVariables.objclsGlobalVariables.SetMyCulture();
                    return;
                }

                dPreesure = Convert.ToDouble(Convert.ToString(txtPressure.Text).Replace(',', '.'));

                // All pressure thresholds below are in bar g, so the entered value is converted
                // from the selected unit and rounded to 5 decimals.
                dPreesure = dPreesure = Math.Round(ConvertPressure(Convert.ToDouble(Convert.ToString(txtPressure.Text).Replace(',', '.')), Convert.ToString(cmbPressureUnit.SelectedValue), "bar g"), 5);

                dTemperature = Convert.ToDouble(sTemperature.Replace(',', '.'));

                // Values already in deg C keep the parsed number, so the 111 and 350 limits below
                // compare in that unit.
                if (Convert.ToString(cmbTempUnit.SelectedValue) != "deg C")
                    dTemperature = Math.Round(objUnitconv.ConvertTemperature(Convert.ToDouble(txtTemp.Text), Convert.ToString(cmbTempUnit.SelectedValue), "deg C"), 4);


                double dNominalDiameter = 0.0f;
                double ND = 0.0f;
                string sNominalDiameter = string.Empty;
                ND = Convert.ToDouble(cmbND.SelectedValue);
                // The combo holds a pipe-size id, not a size; GetPipeSizeFromDatabase fills the
                // numeric diameter that the bands below compare against.
                objfrmSizingSelection.GetPipeSizeFromDatabase(ref dNominalDiameter, ref sNominalDiameter, ref ND);
                dNomanalDiameter = dNominalDiameter;

                if (string.Compare(Convert.ToString(textBox5.Text), string.Empty) == 0)
                {
                    dPressureChamberVolume = 0;
                }
                else if (SGlobal.clsGlobalVariables.objclsGlobalVariables.CurrentCulture.NumberFormat.NumberDecimalSeparator != ",")
                {
                    dPressureChamberVolume = Convert.ToDouble(textBox5.Text.Replace(',', '.'));
                }
                else
                {
                    dPressureChamberVolume = Convert.ToDouble(textBox5.Text);
                }
                // Anything that is not the localized gas text counts as liquid "f", and any group
                // other than "1" counts as "2".
                if (cmbGasLiquid.Text.ToString() == String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resGas, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol))
                {
                    sGasLiquid = "g";
                }
                else
                {
                    sGasLiquid = "f";
                }
                if (cmbGroupe.SelectionBoxItem.ToString() == "1")
                {
                    sGroup = "1";
                }
                else
                {
                    sGroup = "2";
                }
                // "j" forces the highest level 5 later, whatever the pressure and size give.
                if (cmbDeviceWithSafty.Text.ToString() == String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resYes, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol))
                {
                    sDeviceWithSaftyFunction = "j";
                }
                else
                {
                    sDeviceWithSaftyFunction = "n";
                }

                // Piping diagram from group and medium, the same table as GetDigramRohrltg; kept
                // in iRohrltgC2 before iC2 is reused for the vessel diagram.
                if ((sGroup == "1") && (sGasLiquid == "g"))
                {
                    iC2 = 6;
                }
                else if ((sGroup == "1") && (sGasLiquid == "f"))
                {
                    iC2 = 8;
                }
                else if ((sGroup == "2") && (sGasLiquid == "g"))
                {
                    iC2 = 7;
                }
                else if ((sGroup == "2") && (sGasLiquid == "f"))
                {
                    iC2 = 9;
                }

                iRohrltgC2 = iC2;

                // Diagram 6 grades on diameter bands and the pressure-times-diameter product: 80
                // mm at 16 bar g gives 1280, above 1000, so "II"; 25 mm or less keeps the category
                // empty.
                if (iC2 == 6)
                {
                    if (dNomanalDiameter > 25 && dNomanalDiameter <= 100)
                    {
                        if (Convert.ToDouble(dPreesure * dNomanalDiameter) > 1000)
                        {
                            sCategory = "II";
                        }
                        else
                        {
                            sCategory = "I";
                        }
                    }
                    if (dNomanalDiameter > 100 && dNomanalDiameter < 350)
                    {
                        if (Convert.ToDouble(dPreesure * dNomanalDiameter) > 3500)
                        {
                            sCategory = "III";
                        }
                        else
                        {
                            sCategory = "II";
                        }
                    }
                    if (dNomanalDiameter >= 350)
                    {
                        sCategory = "III";
                    }
                }

                // Diagram 7 adds a temperature split in the 100 to 250 mm band: 150 mm at 30 bar g
                // gives 4500, above 3500, and at 200 deg C that is "II"; above 350 deg C it would
                // be "III".
                if (iC2 == 7)
                {
                    if (dNomanalDiameter > 32 && dNomanalDiameter <= 100)
                    {
                        if (Convert.ToDouble(dPreesure * dNomanalDiameter) > 1000)
                        {
                            sCategory = "I";
                        }
                        else
                        {
                            sCategory = "";
                        }
                    }
                    if (dNomanalDiameter > 100 && dNomanalDiameter < 250)
                    {
                        if (Convert.ToDouble(dPreesure * dNomanalDiameter) > 3500)
                        {
                            if (dTemperature > 350)
                            {
                                sCategory = "III";
                            }
                            else
                            {
                                sCategory = "II";
                            }
                        }
                        else if (Convert.ToDouble(dPreesure * dNomanalDiameter) > 1000)
                        {
                            sCategory = "I";
                        }
                        else
                        {
                            sCategory = "";
                        }
                    }
                    if (dNomanalDiameter >= 250)
                    {
                        if (Convert.ToDouble(dPreesure * dNomanalDiameter) > 1000 && Convert.ToDouble(dPreesure * dNomanalDiameter) <= 3500)
                        {
                            sCategory = "I";
                        }
                        else if (Convert.ToDouble(dPreesure * dNomanalDiameter) > 3500 && Convert.ToDouble(dPreesure * dNomanalDiameter) <= 5000)
                        {
                            sCategory = "II";
                        }
                        else if (Convert.ToDouble(dPreesure * dNomanalDiameter) > 5000)
                        {
                            sCategory = "III";
                        }
                        else
                        {
                            sCategory = "";
                        }
                    }
                }
                // Diagram 8 needs more than 25 mm and a product of at least 2000, then grades on
                // pressure alone: 50 mm at 40 bar g gives 2000, and 40 is above 10, so "II".
                if (iC2 == 8)
                {
                    if (Convert.ToDouble(dNomanalDiameter) > 25)
                    {
                        if (Convert.ToDouble(dPreesure * dNomanalDiameter) >= 2000)
                        {
                            if (Convert.ToDouble(dPreesure) > 500)
                            {
                                sCategory = "III";
                            }
                            else if (Convert.ToDouble(dPreesure) > 10)
                            {
                                sCategory = "II";
                            }
                            else
                            {
                                sCategory = "I";
                            }
                        }
                        else
                        {
                            sCategory = "";
                        }
                    }
                    else
                    {
                        sCategory = "";
                    }
                }

                // Diagram 9 only grades above 200 mm and needs a product over 5000 and over 10 bar
                // g: 250 mm at 25 bar g gives 6250, so "I"; at 200 mm or less the category stays
                // empty.
                if (iC2 == 9)
                {
                    if (dNomanalDiameter > 200)
                    {
                        if (Convert.ToDouble(dPreesure * dNomanalDiameter) > 5000 && Convert.ToDouble(dPreesure) > 10)
                        {
                            if (Convert.ToDouble(dPreesure) > 500)
                            {
                                sCategory = "II";
                            }
                            else if (Convert.ToDouble(dPreesure) > 10)
                            {
                                sCategory = "I";
                            }
                        }
                        else
                        {
                            sCategory = "";
                        }
                    }
                }

                // The piping result is kept in two forms before sCategory is reused: the category
                // number for the diagram comparison and the 1-to-5 level for iH11.
                iRohrltgD10 = CalculateD10(sCategory);
                iG11 = CalculateG4H8(sCategory);

                // Vessel diagram from the same inputs, as in GetDigramDrckbeh; the category is
                // then cleared so the vessel grading starts empty.
                if ((sGroup == "1") && (sGasLiquid == "g"))
                {
                    iC2 = 1;
                }
                else if ((sGroup == "1") && (sGasLiquid == "f"))
                {
                    iC2 = 3;
                }
                else if ((sGroup == "2") && (sGasLiquid == "g"))
                {
                    iC2 = 2;
                }
                else if ((sGroup == "2") && (sGasLiquid == "f"))
                {
                    iC2 = 4;
                }


                iDrckbehC2 = iC2;
                sCategory = "";

                // Diagram 1 grades volumes up to 1 on pressure alone, including an empty volume of
                // 0, and larger volumes on pressure times volume: 5 at 20 bar g gives 100, between
                // 50 and 200, so "II".
                if (iC2 == 1)
                {
                    if (Convert.ToDouble(dPressureChamberVolume) <= 1)
                    {
                        if (Convert.ToDouble(dPreesure) > 1000)
                        {
                            sCategory = "IV";
                        }
                        else if (Convert.ToDouble(dPreesure) > 200 && Convert.ToDouble(dPreesure) <= 1000)
                        {
                            sCategory = "III";
                        }
                        else
                        {
                            sCategory = "";
                        }
                    }
                    else if (Convert.ToDouble(dPreesure * dPressureChamberVolume) > 1000)
                    {
                        sCategory = "IV";
                    }
                    else if (Convert.ToDouble(dPreesure * dPressureChamberVolume) > 200 && Convert.ToDouble(dPreesure * dPressureChamberVolume) <= 1000)
                    {
                        sCategory = "III";
                    }
                    else if (Convert.ToDouble(dPreesure * dPressureChamberVolume) > 50 && Convert.ToDouble(dPreesure * dPressureChamberVolume) <= 200)
                    {
                        sCategory = "II";
                    }
                    else if (Convert.ToDouble(dPreesure * dPressureChamberVolume) > 25 && Convert.ToDouble(dPreesure * dPressureChamberVolume) <= 50)
                    {
                        sCategory = "I";
                    }
                    else
                    {
                        sCategory = "";
                    }
                }
                else if (iC2 == 2)
                {
                    if (dPressureChamberVolume > 0 && Convert.ToDouble(dPressureChamberVolume) <= 1)
                    {
                        if (Convert.ToDouble(dPreesure) > 3000)
                        {
                            sCategory = "IV";
                        }
                        else if (Convert.ToDouble(dPreesure) > Convert.ToDouble(1000) && Convert.ToDouble(dPreesure) <= 3000)
                        {
                            sCategory = "III";
                        }
                        else
                        {
                            sCategory = "";
                        }
                    }
                    else if (Convert.ToDouble(dPressureChamberVolume) > Convert.ToDouble(1) && Convert.ToDouble(dPressureChamberVolume) <= Convert.ToDouble(1000))
                    {
                        if (Convert.ToDouble(dPreesure * dPressureChamberVolume) > Convert.ToDouble(3000))
                        {
                            sCategory = "IV";
                        }
                        else if (Convert.ToDouble(dPreesure * dPressureChamberVolume) > Convert.ToDouble(1000) && Convert.ToDouble(dPreesure * dPressureChamberVolume) <= Convert.ToDouble(3000))
                        {
                            sCategory = "III";
                        }
                        else if (Convert.ToDouble(dPreesure * dPressureChamberVolume) > Convert.ToDouble(200) && Convert.ToDouble(dPreesure * dPressureChamberVolume) <= Convert.ToDouble(1000))
                        {
                            sCategory = "II";
                        }
                        else if (Convert.ToDouble(dPreesure * dPressureChamberVolume) > Convert.ToDouble(50) && Convert.ToDouble(dPreesure * dPressureChamberVolume) <= Convert.ToDouble(200))
                        {
                            sCategory = "I";
                        }
                        else
                        {
                            sCategory = "";
                        }
                    }
                    else if (Convert.ToDouble(dPressureChamberVolume) > Convert.ToDouble(1000))
                    {
                        if (Convert.ToDouble(dPreesure) > Convert.ToDouble(4))
                        {
                            sCategory = "IV";
                        }
                        else
                        {
                            sCategory = "III";
                        }
                    }
                }
                else if (iC2 == 3)
                {
                    if (Convert.ToDouble(dPressureChamberVolume) <= Convert.ToDouble(1))
                    {
                        if (Convert.ToDouble(dPreesure) > Convert.ToDouble(500))
                        {
                            sCategory = "II";
                        }
                        else
                        {
                            sCategory = "";
                        }
                    }
                    if (Convert.ToDouble(dPressureChamberVolume) > Convert.ToDouble(1) && Convert.ToDouble(dPressureChamberVolume) <= Convert.ToDouble(100))
                    {
                        if (Convert.ToDouble(dPreesure) > Convert.ToDouble(500))
                        {
                            sCategory = "III";
                        }
                        else if (Convert.ToDouble(dPreesure) > Convert.ToDouble(200) && Convert.ToDouble(dPreesure) <= Convert.ToDouble(500))
                        {
                            sCategory = "II";
                        }
                        else if (Convert.ToDouble(dPreesure * dPressureChamberVolume) > Convert.ToDouble(200))
                        {
                            if (Convert.ToDouble(dPreesure) > Convert.ToDouble(500))
                            {
                                sCategory = "III";
                            }
                            else if (Convert.ToDouble(dPreesure) > Convert.ToDouble(10))
                            {
                                sCategory = "II";
                            }
                            else
                            {
                                sCategory = "I";
                            }
                        }
                        else
                        {
                            sCategory = "";
                        }
                    }
                    if (Convert.ToDouble(dPressureChamberVolume) > Convert.ToDouble(100))
                    {
                        if (Convert.ToDouble(dPreesure) > Convert.ToDouble(500))
                        {
                            sCategory = "III";
                        }
                        else if (Convert.ToDouble(dPreesure) > Convert.ToDouble(10))
                        {
                            sCategory = "II";
                        }
                        else
                        {
                            sCategory = "I";
                        }
                    }
                }
                else if (iC2 == 4)
                {
                    if (Convert.ToDouble(dPressureChamberVolume) <= Convert.ToDouble(10))
                    {
                        if (Convert.ToDouble(dPreesure) > Convert.ToDouble(1000))
                        {
                            sCategory = "I";
                        }
                        else
                        {
                            sCategory = "";
                        }
                    }
                    else if (Convert.ToDouble(dPressureChamberVolume) > Convert.ToDouble(10) && Convert.ToDouble(dPressureChamberVolume) < Convert.ToDouble(1000))
                    {
                        if (Convert.ToDouble(dPreesure * dPressureChamberVolume) > Convert.ToDouble(10000))
                        {
                            if (Convert.ToDouble(dPreesure) > Convert.ToDouble(500))
                            {
                                sCategory = "II";
                            }
                            else
                            {
                                sCategory = "I";
                            }
                        }
                        else
                        {
                            sCategory = "";
                        }
                    }
                    else if (Convert.ToDouble(dPressureChamberVolume) >= Convert.ToDouble(1000))
                    {
                        if (Convert.ToDouble(dPreesure) > Convert.ToDouble(500))
                        {
                            sCategory = "II";
                        }
                        else if (Convert.ToDouble(dPreesure) > Convert.ToDouble(10))
                        {
                            sCategory = "I";
                        }
                        else
                        {
                            sCategory = "";
                        }
                    }
                }

                iDrckbehD10 = CalculateD10(sCategory);

                // A volume of 0.1 or less, including an empty box, copies the piping level, so the
                // vessel grading only counts when a real volume is given.
                if (dPressureChamberVolume > 0.1)
                {
                    iG12 = CalculateG4H8(sCategory);
                }
                else
                {
                    iG12 = iG11;
                }

                // Without a safety function the stricter of the two levels wins, for example iG11
                // 3 and iG12 2 give 3; with one the level is fixed at 5.
                if (sDeviceWithSaftyFunction == "n")
                {
                    if (Convert.ToString(dNomanalDiameter) == "")
                    {
                        iH11 = iG12;
                    }
                    else if (Convert.ToString(dPressureChamberVolume) == "")
                    {
                        iH11 = iG11;
                    }
                    else if (iG11 > iG12)
                    {
                        iH11 = iG11;
                    }
                    else
                    {
                        iH11 = iG12;
                    }
                }
                else
                {
                    iH11 = 5;
                }

                // Picks the diagram that is shown and used for lookups: zero diameter means
                // vessel, an empty volume box means piping, otherwise the higher category number;
                // ties go to the vessel diagram.
                if (Convert.ToString(dNomanalDiameter) == "" && Convert.ToString(dPressureChamberVolume) == "")
                {
                    iC2 = 0;
                }
                else if (Convert.ToDouble(dNomanalDiameter) == 0)
                {
                    iC2 = GetDigramDrckbeh(sGroup, sGasLiquid);
                }
                else if (Convert.ToString(textBox5.Text) == string.Empty)
                {
                    iC2 = GetDigramRohrltg(sGroup, sGasLiquid);
                }
                else if (iRohrltgD10 > iDrckbehD10)
                {
                    iC2 = iRohrltgC2;
                }
                else
                {
                    iC2 = iDrckbehC2;
                }

                // Gauge pressure of 0.5 bar or less gives the localized not-valid text; above it,
                // the level picks the category label, while a negative diameter or volume gives
                // "N/A".
                if (dPreesure > 0.5)
                {
                    if (iC2 == 0)
                    {
                        sC11 = "";
                    }
                    else if (((dNomanalDiameter >= 0 && dPressureChamberVolume >= 0 && sGroup == "2")) || (sGroup == "1" && dNomanalDiameter >= 0))
                    {
                        if (iH11 == 1)
                        {
                            sC11 = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resManufacturer, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                        }
                        else if (iH11 == 2)
                        {
                            sC11 = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resCategory, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + " I / \"CE\"";
                        }
                        else if (iH11 == 3)
                        {
                            sC11 = "3.1 / " + String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resCategory, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + "  II / \"CE 0045\"";
                        }
                        else if (iH11 == 4)
                        {
                            sC11 = "3.1 / " + String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resCategory, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + " III / \"CE 0045\"";
                        }
                        else if (iH11 == 5)
                        {
                            sC11 = "3.1 / " + String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resCategory, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + " IV / \"CE 0045\"";
                        }
                    }
                    else
                    {
                        sC11 = "N/A";
                    }
                }
                else
                {
                    sC11 = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resPEDNotvalid, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                }
                //   A11
                if (sGasLiquid == "f" && sGroup == "2" && Convert.ToDouble(dTemperature) > Convert.ToDouble(111))
                {
                    sA11 = "";
                }
                else if (iC2 == 0)
                {
                    sA11 = "";
                }
                else if (((dNomanalDiameter >= 0 && dPressureChamberVolume >= 0 && sGroup == "2")) || (sGroup == "1" && dNomanalDiameter >= 0))
                {
                    if (iH11 == 1)
                    {
                        sA11 = "";
                    }
                    else if (iH11 == 2)
                    {
                        sA11 = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resContractQw, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                    }
                    else if (iH11 == 3)
                    {
                        sA11 = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resContractTB, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                    }
                    else if (iH11 == 4)
                    {
                        sA11 = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resNewDesign, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                    }
                    else if (iH11 == 5)
                    {
                        sA11 = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.ressingleexam, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                    }
                }
                else
                {
                    sA11 = "N/A";
                }
                
                txtMesssage.Text = Convert.ToString(sA11);
                txtPedCategory.Text = Convert.ToString(sC11);

                // The diagram number is shown only when a temperature was entered; the N/A
                // overrides below can still replace it.
                if (txtTemp.Text != string.Empty)
                {
                    textBox1.Text = Convert.ToString(iC2);
                }
                else
                {
                    textBox1.Text = string.Empty;
                }

                #region Code,PEDText
                string strGasAttention = string.Empty;
                if (sGasLiquid == "f" && sGroup == "2" && Convert.ToDouble(dTemperature) > Convert.ToDouble(111))
                {
                    strGasAttention = "!";
                }
                else
                {
                    strGasAttention = "";
                }

                string strA21 = string.Empty;

                // The code reads "<All>; DGR00" plus the DGR cell for the chosen diagram and
                // level, so diagram 6 at level 3 appends column Q of the row keyed 6; a negative
                // diameter gives "N/A" and level 5 replaces it with the ask text.
                if (strGasAttention == "")
                {
                    if (Convert.ToInt32(dPressureChamberVolume) == 0 && sGasLiquid.ToUpper() == "K")
                    {
                        strA21 = "";
                    }
                    else
                    {
                        strA21 = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resAll, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + "; DGR00" + CalculateDGR();
                    }
                    if (dNomanalDiameter < 0)
                    {
                        strA21 = "N/A";
                    }
                    if (iH11 == 5)
                    {
                        strA21 = String.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resAsk, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + " QW!";
                    }
                }
                else
                {
                    strA21 = "Attention";
                }

                if (txtTemp.Text != string.Empty)
                {
                    txtCode.Text = strA21;
                }
                else
                {
                    txtCode.Text = string.Empty;
                }

                #endregion

                //PED Text
                string strPEDText = string.Empty;

                // Levels 1 to 4 all join the PedText cell for the chosen diagram with the full
                // text for that level from PedTextFull; level 5 gets no text, and any other level
                // leaves it empty.
                if (strGasAttention == "")
                {
                    if (iH11 == 1)
                    {
                        strPEDText = VLookup("Q_" + SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefCultureLanguage, dtPedText) + GetPEDText(iH11);
                    }
                    else if (iH11 == 2)
                    {
                        strPEDText = VLookup("Q_" + SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefCultureLanguage, dtPedText) + GetPEDText(iH11);
                    }
                    else if (iH11 == 3)
                    {
                        strPEDText = VLookup("Q_" + SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefCultureLanguage, dtPedText) + GetPEDText(iH11);
                    }
                    else if (iH11 == 4)
                    {
                        strPEDText = VLookup("Q_" + SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefCultureLanguage, dtPedText) + GetPEDText(iH11);
                    }
                    else if (iH11 == 5)
                    {
                        strPEDText = "";
                    }
                }
                else
                {
                    strPEDText = "Vapour pressure > 1,5 bar! Please change the media to gas!";
                }

                if (txtTemp.Text != string.Empty)
                {
                    txtPedText.Text = strPEDText;
                }
                else
                {
                    txtPedText.Text = string.Empty;
                }

                //Condition to show N/A
                if ((dNomanalDiameter < 0 || dPressureChamberVolume < 0) && sGroup == "2")
                {
                    textBox1.Text = "N/A";
                }
                else if (dNomanalDiameter < 0 && sGroup == "1")
                {
                    textBox1.Text = "N/A";
                }

                if (sDeviceWithSaftyFunction == "j" && sGasLiquid == "f" && sGroup == "1" && dPressureChamberVolume < 0)
                {
                    txtMesssage.Text = "N/A";
                    txtPedCategory.Text = "N/A";
                    textBox1.Text = "N/A";
                }
                
                // Every shown value is copied, as displayed, into the shared PED singleton and
                // flagged as existing so other parts of the program can pick it up.
                SGlobal.clsGlobalVariables.PED.InstancePED().sArticalNumber = txtArticleNo.Text;
                SGlobal.clsGlobalVariables.PED.InstancePED().sDiagram = textBox1.Text;
                SGlobal.clsGlobalVariables.PED.InstancePED().sDeviceSafetyFun = cmbDeviceWithSafty.Text;
                SGlobal.clsGlobalVariables.PED.InstancePED().sGasorLiquid = cmbGasLiquid.Text;
                // The stored group is the one used in the calculation, so no selection counts as
                // group 2.
                SGlobal.clsGlobalVariables.PED.InstancePED().iGroup = Convert.ToInt32(sGroup);
                SGlobal.clsGlobalVariables.PED.InstancePED().sPressurePN = txtPressure.Text;
                SGlobal.clsGlobalVariables.PED.InstancePED().sPressurePNUOM = cmbPressureUnit.Text;
                SGlobal.clsGlobalVariables.PED.InstancePED().sTemperature = txtTemp.Text;
                SGlobal.clsGlobalVariables.PED.InstancePED().sTemperatureUOM = cmbTempUnit.Text;
                SGlobal.clsGlobalVariables.PED.InstancePED().sNominalDiameter = cmbND.Text;
                SGlobal.clsGlobalVariables.PED.InstancePED().sNominalDiameterUOM = cmbNDUom.Text.ToString();
                SGlobal.clsGlobalVariables.PED.InstancePED().sPressureChamberVolume = textBox5.Text;
                SGlobal.clsGlobalVariables.PED.InstancePED().sPEDCategory = txtPedCategory.Text;
                SGlobal.clsGlobalVariables.PED.InstancePED().sPEDCategoryMsg = txtMesssage.Text;
                SGlobal.clsGlobalVariables.PED.InstancePED().sCode = txtCode.Text;
                SGlobal.clsGlobalVariables.PED.InstancePED().sPEDText = txtPedText.Text;
                SGlobal.clsGlobalVariables.PED.InstancePED().bIsPEDExist = true;
                SGlobal.clsGlobalVariables.objclsGlobalVariables.ResetMachineCurrentCulture();

            // The calculated flag follows whether a temperature is present, and the global changed
            // flag is raised on every click that gets this far.
            if (txtTemp.Text != string.Empty)
                SGlobal.clsGlobalVariables.SafetyValve.IsPEDCalculated = true;
            else
                SGlobal.clsGlobalVariables.SafetyValve.IsPEDCalculated = false;
            SGlobal.clsGlobalVariables.objclsGlobalVariables.G_bIsDataChanged = true;

            if (clsObjectClass.objclsSaveData == null)
                clsObjectClass.clsSaveData_Instance();
        }

        /// <summary>
        /// Reads the language-suffixed _Text column of the PedTextFull row whose ID is the given
        /// level; any exception during the query gives an empty string.
        /// </summary>
        private string GetPEDText(int index)
        {
            string retPedText = string.Empty;
            try
            {
                StringBuilder sbQ = new StringBuilder();
                sbQ.Clear();
                sbQ.Append("SELECT ");
                sbQ.Append(SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefCultureLanguage);
                sbQ.Append("_Text FROM PedTextFull WHERE ID = ");
                sbQ.Append(index);
                retPedText = clsObjectClass.objCommon.GetQueryValue(sbQ.ToString(), SGlobal.clsGlobalVariables.objclsGlobalVariables.sInputConnString).ToString();
            }
            catch (Exception)
            {
            }

            return retPedText;
        }


        /// <summary>
        /// Reloads the inputs from the sizing data: medium, pressure by project mode and pipe size
        /// follow the same rules as on load, but the temperature takes the ValveFinder maximum
        /// without blanking zero, so 0 shows as "0".
        /// </summary>
        private void button2_Click(object sender, RoutedEventArgs e)
        {
            if ((SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == "Liquid" || SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == "Water") && SGlobal.clsGlobalVariables.Sizing.G_sOutputFluidType == "Liquid")
                cmbGasLiquid.SelectedIndex = 0;
            else if (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == "Gas" && SGlobal.clsGlobalVariables.Sizing.G_sOutputFluidType == "Gas")
                cmbGasLiquid.SelectedIndex = 1;
            else
                cmbGasLiquid.SelectedIndex = 1;


            if (SGlobal.clsGlobalVariables.G_iProjectMode == 1)
            {
                cmbPressureUnit.SelectedValue = SGlobal.clsGlobalVariables.Sizing.G_sInletPressureUOM;
                cmbTempUnit.SelectedValue = SGlobal.clsGlobalVariables.Sizing.G_sTemperatureUOM;
                txtPressure.Text = SGlobal.clsGlobalVariables.Sizing.G_sInletPressureMax;
            }
            else if ((SGlobal.clsGlobalVariables.G_iProjectMode == 2) || (SGlobal.clsGlobalVariables.G_iProjectMode == 3))
            {
                objfrmSizingSelection.FetchPEDData();
                txtPressure.Text = objfrmSizingSelection.arrInletPressurePED[0, 0];
                cmbPressureUnit.SelectedValue = SGlobal.clsGlobalVariables.Sizing.G_sInletPressureUOM;
                cmbTempUnit.SelectedValue = SGlobal.clsGlobalVariables.Sizing.G_sTemperatureUOM;
            }
            double dData = 0.0f;
            string sData = string.Empty;
            string sDbPipeSize = string.Empty;
            sDbPipeSize = objfrmSizingSelection.arrInletPipeSizePED[0, 1];
            if (sDbPipeSize == "mm" || sDbPipeSize == "in")
            {
                dPipesizeId = Convert.ToDouble(objfrmSizingSelection.arrInletPipeSizePED[0, 0]);
                sNDSelectedValue = objfrmSizingSelection.arrInletPipeSizePED[0, 0];
                // Unlike on load, the pipe-size lookup also runs for "mm" and "in" entries, and it
                // may change dPipesizeId before the combo selects it.
                objfrmSizingSelection.GetPipeSizeFromDatabase(ref dData, ref sData, ref dPipesizeId);

                if (sDbPipeSize == "mm")
                {
                    cmbND.ItemsSource = null;
                    clsObjectClass.objclquaroDorSelection.PopPipeSize(cmbND, "mm");
                    cmbND.SelectedValue = dPipesizeId;
                    cmbNDUom.SelectedIndex = 0;
                }
                else if (sDbPipeSize == "in")
                {
                    cmbND.ItemsSource = null;
                    clsObjectClass.objclquaroDorSelection.PopPipeSize(cmbND, "in");
                    cmbND.SelectedValue = dPipesizeId;
                    cmbNDUom.SelectedIndex = 1;
                }
            }
            else
            {
                dPipesizeId = Convert.ToDouble(objfrmSizingSelection.arrInletPipeSizePED[0, 0]);
                sNDSelectedValue = objfrmSizingSelection.arrInletPipeSizePED[0, 0];
                objfrmSizingSelection.GetPipeSizeFromDatabase(ref dData, ref sData, ref dPipesizeId);
                cmbND.ItemsSource = null;
                clsObjectClass.objclquaroDorSelection.PopPipeSize(cmbND, "mm");
                cmbND.SelectedValue = dPipesizeId;
                cmbNDUom.SelectedIndex = 0;
            }
            
            txtTemp.Text = Convert.ToString(SGlobal.clsGlobalVariables.ValveFinder.Instance().dMaxTemp);
        }

        /// <summary>
        /// Empties every input and result, then resets units to the sizing defaults; setting index
        /// 0 before the global unit means the unit change handlers see the cleared text and convert
        /// nothing.
        /// </summary>
        private void btnClear_Click(object sender, RoutedEventArgs e)
        {
            textBox5.Text = "";
            txtTemp.Text = "";
            txtPressure.Text = "";
            textBox1.Text = "";
            txtPedCategory.Text = "";
            txtMesssage.Text = "";
            txtCode.Text = "";
            txtPedText.Text = "";
            txtArticleNo.Text = "";

            cmbPressureUnit.SelectedIndex = 0;
            cmbNDUom.SelectedIndex = 0;
            cmbTempUnit.SelectedIndex = 0;
            cmbTempUnit.SelectedValue = SGlobal.clsGlobalVariables.Sizing.G_sTemperatureUOM;
            cmbPressureUnit.SelectedValue = SGlobal.clsGlobalVariables.Sizing.G_sInletPressureUOM;

            cmbND.ItemsSource = null;            
            // The ND list is rebuilt in the sizing pipe-size unit and the unit combo follows it:
            // "mm" gives index 0 and every other unit index 1.
            clsObjectClass.objclquaroDorSelection.PopPipeSize(cmbND, SGlobal.clsGlobalVariables.Sizing.G_sPipeSizeUOM);
            if (SGlobal.clsGlobalVariables.Sizing.G_sPipeSizeUOM == "mm")
                cmbNDUom.SelectedIndex = 0;
            else
                cmbNDUom.SelectedIndex = 1;
            cmbND.SelectedValue = SGlobal.clsGlobalVariables.Sizing.G_sPipeSizeMax;
        }

        private void cmbPressureUnit_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SGlobal.clsGlobalVariables.objclsGlobalVariables.ResetMachineCurrentCulture();

            double dPressureConverted = 0;
            if (txtPressure.Text != "")
            {
                dPressureConverted = Math.Round(ConvertPressure(Convert.ToDouble(txtPressure.Text), sPressureselected, Convert.ToString(cmbPressureUnit.SelectedValue)), 5);
                txtPressure.Text = Convert.ToString(dPressureConverted);
            }
            sPressureselected = Convert.ToString(cmbPressureUnit.SelectedValue);
        }

        /// <summary>
        /// Same scheme for temperature, rounded to 4 decimals; sTempratureSelected must always hold
        /// the unit of the displayed number, or the next change converts from the wrong unit.
        /// </summary>
        private void cmbTempUnit_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SGlobal.clsGlobalVariables.objclsGlobalVariables.ResetMachineCurrentCulture();

            double dTempConverted = 0;
            if (txtTemp.Text != "")
            {
                dTempConverted = Math.Round(objUnitconv.ConvertTemperature(Convert.ToDouble(txtTemp.Text), sTempratureSelected, Convert.ToString(cmbTempUnit.SelectedValue)), 4);
                txtTemp.Text = Convert.ToString(dTempConverted);
            }
            sTempratureSelected = Convert.ToString(cmbTempUnit.SelectedValue);
        }

        /// <summary>
        /// Last pipe-size value the user chose, used to reselect the same entry after the ND list
        /// is rebuilt in another unit.
        /// </summary>
        string sNDSelectedValue = string.Empty;
        private void cmbND_DropDownClosed(object sender, EventArgs e)
        {
            sNDSelectedValue = Convert.ToString(cmbND.SelectedValue);

        }

        /// <summary>
        /// Rebuilds the ND list in mm or inches and reselects the remembered value; bIsChanged is
        /// held true meanwhile so selection events raised by the rebuild do not overwrite that
        /// value.
        /// </summary>
        private void cmbNDUom_DropDownClosed(object sender, EventArgs e)
        {
            if (cmbNDUom.SelectedIndex == 0)
            {
                bIsChanged = true;
                clsObjectClass.objclquaroDorSelection.PopPipeSize(cmbND, "mm");
                cmbND.SelectedValue = sNDSelectedValue;
                bIsChanged = false;
            }
            else if (cmbNDUom.SelectedIndex == 1)
            {
                bIsChanged = true;
                clsObjectClass.objclquaroDorSelection.PopPipeSize(cmbND, "in");
                cmbND.SelectedValue = sNDSelectedValue;
                bIsChanged = false;
            }
        }

        /// <summary>
        /// Runs on every unit change, including the programmatic ones in the load and clear
        /// handlers; the null check covers the event firing before cmbND exists. It reselects by
        /// dPipesizeId rather than the remembered user choice.
        /// </summary>
        private void cmbNDUom_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cmbND != null)
            {
                if (cmbNDUom.SelectedIndex == 0)
                {
                    bIsChanged = true;
                    clsObjectClass.objclquaroDorSelection.PopPipeSize(cmbND, "mm");
                    cmbND.SelectedValue = dPipesizeId;
                    bIsChanged = false;
                }
                else if (cmbNDUom.SelectedIndex == 1)
                {
                    bIsChanged = true;
                    clsObjectClass.objclquaroDorSelection.PopPipeSize(cmbND, "in");
                    cmbND.SelectedValue = dPipesizeId;
                    bIsChanged = false;
                }
            }          
        }

        /// <summary>
        /// Records user picks only; changes raised while the list is being rebuilt, or that leave
        /// nothing selected, are ignored.
        /// </summary>
        private void cmbND_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (bIsChanged == false && cmbND.SelectedValue != null)
                sNDSelectedValue = Convert.ToString(cmbND.SelectedValue);
        }

        /// <summary>
        /// Each numeric box routes key presses through ValidateDecimal, so only digits, the
        /// culture's separator, minus and editing keys reach the text.
        /// </summary>
        private void txtPressure_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            e.Handled = ValidateDecimal(e);
        }

        private void txtTemp_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            e.Handled = ValidateDecimal(e);
        }

        private void textBox4_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            e.Handled = ValidateDecimal(e);
        }

        private void textBox5_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            e.Handled = ValidateDecimal(e);
        }

        /// <summary>
        /// On leaving the box, the sizing form's setDecimalText normalizes the text, creating that
        /// form's shared instance first if needed; then dots become commas for a comma culture and
        /// a lone minus is cleared.
        /// </summary>
        private void txtPressure_LostFocus(object sender, RoutedEventArgs e)
        {
            if (clsObjectClass.objfrmSizingSelection == null)
                clsObjectClass.frmSizingSelection_Instance();
            clsObjectClass.objfrmSizingSelection.setDecimalText(txtPressure);

            if (SGlobal.clsGlobalVariables.objclsGlobalVariables.CurrentCulture.NumberFormat.NumberDecimalSeparator == ",")
            {
                if (txtPressure.Text.Contains("."))
                    txtPressure.Text = txtPressure.Text.Replace(".", ",");
            }
            if (txtPressure.Text.Trim() == "-")
                txtPressure.Text = "";
        }


        /// <summary>
        /// Same normalization for temperature; a lone minus left by setDecimalText is cleared here.
        /// </summary>
        private void txtTemp_LostFocus(object sender, RoutedEventArgs e)
        {
            if (clsObjectClass.objfrmSizingSelection == null)
                clsObjectClass.frmSizingSelection_Instance();
            clsObjectClass.objfrmSizingSelection.setDecimalText(txtTemp);

            if (SGlobal.clsGlobalVariables.objclsGlobalVariables.CurrentCulture.NumberFormat.NumberDecimalSeparator == ",")
            {
                if (txtTemp.Text.Contains("."))
                    txtTemp.Text = txtTemp.Text.Replace(".", ",");
            }
            if (txtTemp.Text.Trim() == "-")
                txtTemp.Text = "";
        }

        /// <summary>
        /// Same normalization for the volume box, whose text the show handler parses directly.
        /// </summary>
        private void textBox5_LostFocus(object sender, RoutedEventArgs e)
        {
            if (clsObjectClass.objfrmSizingSelection == null)
                clsObjectClass.frmSizingSelection_Instance();
            clsObjectClass.objfrmSizingSelection.setDecimalText(textBox5);

            if (SGlobal.clsGlobalVariables.objclsGlobalVariables.CurrentCulture.NumberFormat.NumberDecimalSeparator == ",")
            {
                if (textBox5.Text.Contains("."))
                    textBox5.Text = textBox5.Text.Replace(".", ",");
            }

            if (textBox5.Text.Trim() == "-")
                textBox5.Text = "";
        }

        /// <summary>
        /// Hover styling: the show button turns light grey with dark text while the pointer is over
        /// it, and the leave handler restores dark grey with white text.
        /// </summary>
        private void btnShowCategory_MouseMove(object sender, MouseEventArgs e)
        {
            (sender as Button).Background = (Brush)new BrushConverter().ConvertFromString("#C3C3C3");
            (sender as Button).Foreground = (Brush)new BrushConverter().ConvertFromString("#626668");
        }

        private void btnShowCategory_MouseLeave(object sender, MouseEventArgs e)
        {
            (sender as Button).Background = (Brush)new BrushConverter().ConvertFromString("#626668");
            (sender as Button).Foreground = Brushes.White;
        }

        /// <summary>
        /// The plain KeyDown handlers apply the same filter as the preview handlers.
        /// </summary>
        private void txtPressure_KeyDown(object sender, KeyEventArgs e)
        {
            e.Handled = ValidateDecimal(e);
        }

        private void txtTemp_KeyDown(object sender, KeyEventArgs e)
        {
            e.Handled = ValidateDecimal(e);
        }


        #endregion

        /// <summary>
        /// Units of the displayed pressure and temperature, which the unit change handlers convert
        /// from; the sTmp pair holds the defaults captured at load for the one-off conversion
        /// there.
        /// </summary>
        string sPressureselected = string.Empty;
        string sTempratureSelected = string.Empty;
        string sTmpPressSelected = string.Empty;
        string sTmpTempSelected = string.Empty;
        /// <summary>
        /// Shared converter used for temperature directly and for pressure through ConvertPressure.
        /// </summary>
        QuaroDor.clsUnitsConversion objUnitconv = new QuaroDor.clsUnitsConversion();
    }
}
