/*
 * Builds a safety-valve results table from sizing values held in shared global state and shows it
 * in a data grid. On load, the window takes the largest of the three inlet pressures. Depending on
 * the project mode, it then fills either one value column (basic) or three columns (min, norm,
 * max). Each column's set pressure is 1.3 times an outlet pressure, and its design flow comes from
 * the valve Kvs: a square-root pressure-drop formula for liquids, or the flow scaled by Kvs over
 * Kv for gas and steam. Results are stored as strings in SGlobal.clsGlobalVariables.SafetyValve,
 * with NaN turned into "CNC*", which also reveals a notice label. LoadSizingData must set the
 * static max before any calculation method runs, because each one reads it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Microsoft.Win32;
using System.IO.Packaging;
using System.Windows.Xps;
using System.Windows.Xps.Packaging;
using System.Globalization;

namespace Bratemex
{
    /// <summary>
    /// Interaction logic for frmSafetyValve.xaml
    /// </summary>
    public partial class frmSafetyValve : Window
    {
        /// <summary>
        /// Rows handed to grdSafetyValves. Each bind method rebuilds the list with one entry per
        /// label in Names.
        /// </summary>
        List<GridColumnsSafetyValves> lstSafetyValves;
        /// <summary>
        /// Row labels in display order. Index i ties each label to CalculationUoms[i] and to entry
        /// i of every value array built in the bind methods, so all of them must keep seven entries
        /// in the same order. grdSafetyValves_LoadingRow also matches two of these labels by their
        /// exact text.
        /// </summary>
        public static string[] Names = { "Max Pressure,p1", "Fluid State", "Flow Rate", "Kv-Value", "Kvs-Value", "Set Pressure, Psv", "Min Design Flow Rate" };
        /// <summary>
        /// Unit labels aligned index by index with Names. SetCalculationUOM rebuilds them before
        /// each bind.
        /// </summary>
        public static string[] CalculationUoms;
        /// <summary>
        /// Largest of the three inlet pressures. LoadSizingData sets it, and each calculation
        /// method reads it as the upstream pressure. Because it is static, all instances of this
        /// window share it.
        /// </summary>
        public static double max = 0;

        /// <summary>
        /// Captured when the window is constructed, so it holds the shared sizing form reference as
        /// it was at that moment. The instance created in Window_Loaded updates
        /// clsObjectClass.objfrmSizingSelection, not this field. The flow rounding below goes
        /// through this field, while the set-pressure rounding goes through the shared reference.
        /// </summary>
        frmSizingSelection objfrmSizingSelection = clsObjectClass.objfrmSizingSelection;

        public frmSafetyValve()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The sizing form must exist before loading, because SetCalculationUOM reads its unit
            // combo boxes and every calculation rounds with its GetNoOfDecimalPoints.
            if (clsObjectClass.objfrmSizingSelection == null)
            {
                clsObjectClass.frmSizingSelection_Instance();
            }

            LoadSizingData();
            // Reached only if LoadSizingData returns normally. The expert bind catches its own
            // errors, so in modes 2 and 3 this flag is set even after an error message has been
            // shown.
            SGlobal.clsGlobalVariables.SafetyValve.IsSRVCalculated = true;
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            this.Close();
        }

        #region Functions

        /// <summary>
        /// loads the data infor
        /// </summary>
        private void LoadSizingData()
        {
            double Inlet_Pressure_Min = SGlobal.clsGlobalVariables.Sizing.G_sInletPressureMin == string.Empty ? 0 :
                                                          Convert.ToDouble(Double.Parse(SGlobal.clsGlobalVariables.Sizing.G_sInletPressureMin.Replace(',', '.'),
                                                                            CultureInfo.InvariantCulture).ToString(CultureInfo.CurrentCulture));
            double Inlet_Pressure_Norm = SGlobal.clsGlobalVariables.Sizing.G_sInletPressureNorm == string.Empty ? 0 :
                                                           Convert.ToDouble(Double.Parse(SGlobal.clsGlobalVariables.Sizing.G_sInletPressureNorm.Replace(',', '.'),
                                                                          CultureInfo.InvariantCulture).ToString(CultureInfo.CurrentCulture));
            double Inlet_Pressure_Max = SGlobal.clsGlobalVariables.Sizing.G_sInletPressureMax == string.Empty ? 0 :
                                                          Convert.ToDouble(Double.Parse(SGlobal.clsGlobalVariables.Sizing.G_sInletPressureMax.Replace(',', '.'),
                                                                            CultureInfo.InvariantCulture).ToString(CultureInfo.CurrentCulture));

            // Picks the largest of the three values, with an empty pressure counting as 0. So min
            // "", norm "6" and max "8" give 8, and three empty pressures give 0.
            double[] arrValues = { Inlet_Pressure_Min, Inlet_Pressure_Norm, Inlet_Pressure_Max };
            max = arrValues[0];
            if (arrValues[1] > max)
                max = arrValues[1];
            if (arrValues[2] > max)
                max = arrValues[2];

            // Stored in the shared SafetyValve state. The bind methods show this dMax in the first
            // row of each calculated column.
            SGlobal.clsGlobalVariables.SafetyValve.dMax = max;


            // Mode 1 gives a single value column. Modes 2 and 3 both use the three-column expert
            // layout and differ only in the label text. Any other mode sets neither label nor
            // list, so the grid receives whatever lstSafetyValves already holds, which is null on
            // the first load.
            if (SGlobal.clsGlobalVariables.G_iProjectMode == 1)
            {
                lblMode.Content = "Basic Mode";
                BindGrid_Basic();
            }
            else if (SGlobal.clsGlobalVariables.G_iProjectMode == 2)
            {
                lblMode.Content = "Expert Mode";
                BingGrid_Expert();
            }
            else if (SGlobal.clsGlobalVariables.G_iProjectMode == 3)
            {
                lblMode.Content = "Expert Plus Mode";
                BingGrid_Expert();
            }

            grdSafetyValves.ItemsSource = lstSafetyValves;

        }

        /// <summary>
        /// Fills one value column for basic mode. The two results are cleared first, so a failed
        /// calculation leaves empty strings rather than values from an earlier run. In this mode
        /// CalCulatePSVandQSV_MIN works from the maximum outlet pressure.
        /// </summary>
        private void BindGrid_Basic()
        {
            SetCalculationUOM();

            SGlobal.clsGlobalVariables.SafetyValve.sPsvMin = string.Empty;
            SGlobal.clsGlobalVariables.SafetyValve.sQsvMin = string.Empty;

            CalCulatePSVandQSV_MIN();

            // Stays empty unless a comma-decimal culture needs the Kvs text rewritten. The row
            // then falls back to the plain G_dValveKvs.ToString().
            string valveKvMin = string.Empty;

            // Under a comma-decimal culture, every dot in the result strings is swapped for a
            // comma so the column shows one decimal mark. For example, "5.85" becomes "5,85".
            if (SGlobal.clsGlobalVariables.objclsGlobalVariables.CurrentCulture.NumberFormat.NumberDecimalSeparator == ",")
            {
                if (SGlobal.clsGlobalVariables.SafetyValve.sPsvMin.Contains("."))
                    SGlobal.clsGlobalVariables.SafetyValve.sPsvMin = SGlobal.clsGlobalVariables.SafetyValve.sPsvMin.Replace(".", ",");
                if (SGlobal.clsGlobalVariables.SafetyValve.sQsvMin.Contains("."))
                    SGlobal.clsGlobalVariables.SafetyValve.sQsvMin = SGlobal.clsGlobalVariables.SafetyValve.sQsvMin.Replace(".", ",");
                if (SGlobal.clsGlobalVariables.objclsGlobalVariables.G_dValveKvs.ToString().Contains("."))
                    valveKvMin = SGlobal.clsGlobalVariables.objclsGlobalVariables.G_dValveKvs.ToString().Replace(".", ",");

            }

            // Seven values in the order of Names: upstream pressure, fluid state (any casing of
            // "water" is shown as "Liquid"), min flow, min Kv, valve Kvs, set pressure and design
            // flow.
            string[] strPsvMIN = { SGlobal.clsGlobalVariables.SafetyValve.dMax.ToString(),
                SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType.ToString().ToLower() == "water" ? "Liquid" : SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType.ToString(),
                SGlobal.clsGlobalVariables.Sizing.G_sFlowrateMin,
                SGlobal.clsGlobalVariables.Sizing.G_sKvMin,
                valveKvMin == string.Empty?SGlobal.clsGlobalVariables.objclsGlobalVariables.G_dValveKvs.ToString():valveKvMin,
                SGlobal.clsGlobalVariables.SafetyValve.sPsvMin,
                SGlobal.clsGlobalVariables.SafetyValve.sQsvMin};

            // Wrapped as a one-row jagged array so the row-building loop indexes it the same way
            // the expert bind does.
            string[][] strissrvdata = { strPsvMIN };

            lblCNCMessage.Visibility = Visibility.Hidden;
            // Shows the notice label when any value carries the "CNC*" marker. The marker may come
            // from the sizing Kv text or from a NaN result mapped by a calculation method.
            for (int i = 0; i < strPsvMIN.Length; i++)
            {
                if (strPsvMIN[i].Contains("CNC*"))
                {
                    lblCNCMessage.Visibility = Visibility.Visible;
                    break;
                }
            }

            lstSafetyValves = new List<GridColumnsSafetyValves>();
            // Uses the three-argument row constructor, so Norm and Max stay null for every row.
            for (int i = 0; i < Names.Length; i++)
            {
                lstSafetyValves.Add(new GridColumnsSafetyValves(Names[i], CalculationUoms[i], strissrvdata[0][i]));
            }

            SGlobal.clsGlobalVariables.SafetyValve.IsSRVCalculated = true;
        }

        /// <summary>
        /// Fills the min, norm and max columns for expert modes. A column is calculated only when
        /// its inlet pressure text is not empty. Otherwise its pressure, fluid state, Kvs, set
        /// pressure and design flow cells are blank, while its flow and Kv cells still come from
        /// the sizing values. Any exception is shown in a message box; if it occurs before the list
        /// is rebuilt, lstSafetyValves keeps its earlier contents.
        /// </summary>
        private void BingGrid_Expert()
        {
            try
            {
                string strIn_PsvMin = string.Empty;
                string strIn_PsvNorm = string.Empty;
                string strIn_PsvMax = string.Empty;

                // Records which columns were calculated. These flags drive the value-or-blank
                // choice in the row arrays below.
                bool blnisMinsroc = false;
                bool blnisNormsroc = false;
                bool blnisMaxsroc = false;

                SetCalculationUOM();

                // All six results are cleared first, so a skipped column or a failed calculation
                // leaves empty strings. The separator rewrite below can then call Contains on them
                // without meeting null.
                SGlobal.clsGlobalVariables.SafetyValve.sPsvMin = string.Empty;
                SGlobal.clsGlobalVariables.SafetyValve.sQsvMin = string.Empty;

                SGlobal.clsGlobalVariables.SafetyValve.sPsvNorm = string.Empty;
                SGlobal.clsGlobalVariables.SafetyValve.sQsvNorm = string.Empty;

                SGlobal.clsGlobalVariables.SafetyValve.sPsvMax = string.Empty;
                SGlobal.clsGlobalVariables.SafetyValve.sQsvMax = string.Empty;
                // Each column runs its own calculation. Because the mode here is not 1, the min
                // calculation uses the minimum outlet pressure.
                if (SGlobal.clsGlobalVariables.Sizing.G_sInletPressureMin != string.Empty)
                {
                    CalCulatePSVandQSV_MIN();

                    strIn_PsvMin = SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType.ToString().ToLower() == "water" ? "Liquid" : SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType.ToString();
                    blnisMinsroc = true;
                }
                if (SGlobal.clsGlobalVariables.Sizing.G_sInletPressureNorm != string.Empty)
                {
                    CalCulatePSVandQSV_NORM();

                    strIn_PsvNorm = SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType.ToString().ToLower() == "water" ? "Liquid" : SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType.ToString();
                    blnisNormsroc = true;
                }
                if (SGlobal.clsGlobalVariables.Sizing.G_sInletPressureMax != string.Empty)
                {
                    CalCulatePSVandQSV_MAX();

                    strIn_PsvMax = SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType.ToString().ToLower() == "water" ? "Liquid" : SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType.ToString();
                    blnisMaxsroc = true;
                }
                string valveKvMin = string.Empty;

                // Same comma rewrite as the basic bind, applied to all six results and to the Kvs
                // text.
                if (SGlobal.clsGlobalVariables.objclsGlobalVariables.CurrentCulture.NumberFormat.NumberDecimalSeparator == ",")
                {
                    if (SGlobal.clsGlobalVariables.SafetyValve.sPsvMin.Contains("."))
                        SGlobal.clsGlobalVariables.SafetyValve.sPsvMin = SGlobal.clsGlobalVariables.SafetyValve.sPsvMin.Replace(".", ",");
                    if (SGlobal.clsGlobalVariables.SafetyValve.sPsvNorm.Contains("."))
                        SGlobal.clsGlobalVariables.SafetyValve.sPsvNorm = SGlobal.clsGlobalVariables.SafetyValve.sPsvNorm.Replace(".", ",");
                    if (SGlobal.clsGlobalVariables.SafetyValve.sPsvMax.Contains("."))
                        SGlobal.clsGlobalVariables.SafetyValve.sPsvMax = SGlobal.clsGlobalVariables.SafetyValve.sPsvMax.Replace(".", ",");

                    if (SGlobal.clsGlobalVariables.SafetyValve.sQsvMin.Contains("."))
                        SGlobal.clsGlobalVariables.SafetyValve.sQsvMin = SGlobal.clsGlobalVariables.SafetyValve.sQsvMin.Replace(".", ",");
                    if (SGlobal.clsGlobalVariables.SafetyValve.sQsvNorm.Contains("."))
                        SGlobal.clsGlobalVariables.SafetyValve.sQsvNorm = SGlobal.clsGlobalVariables.SafetyValve.sQsvNorm.Replace(".", ",");
                    if (SGlobal.clsGlobalVariables.SafetyValve.sQsvMax.Contains("."))
                        SGlobal.clsGlobalVariables.SafetyValve.sQsvMax = SGlobal.clsGlobalVariables.SafetyValve.sQsvMax.Replace(".", ",");

                    if (SGlobal.clsGlobalVariables.objclsGlobalVariables.G_dValveKvs.ToString().Contains("."))
                        valveKvMin = SGlobal.clsGlobalVariables.objclsGlobalVariables.G_dValveKvs.ToString().Replace(".", ",");
                }

                // Falls back to the default formatting of Kvs when no rewrite happened. This one
                // value is shared by all three columns.
                if (valveKvMin == string.Empty)
                    valveKvMin = SGlobal.clsGlobalVariables.objclsGlobalVariables.G_dValveKvs.ToString();

                // Each array follows the order of Names. dMax fills the first cell of every
                // calculated column, since all three columns use the same upstream pressure.
                string[] strPsvMIN = { blnisMinsroc ? SGlobal.clsGlobalVariables.SafetyValve.dMax.ToString() : "",
                                       strIn_PsvMin,
                                       SGlobal.clsGlobalVariables.Sizing.G_sFlowrateMin,
                                       SGlobal.clsGlobalVariables.Sizing.G_sKvMin,
                                       blnisMinsroc ? valveKvMin : "",
                                       blnisMinsroc ? SGlobal.clsGlobalVariables.SafetyValve.sPsvMin : "",
                                       blnisMinsroc ? SGlobal.clsGlobalVariables.SafetyValve.sQsvMin : ""};

                string[] strPsvNorm = { blnisNormsroc ? SGlobal.clsGlobalVariables.SafetyValve.dMax.ToString() : "",
                                            strIn_PsvNorm,
                                            SGlobal.clsGlobalVariables.Sizing.G_sFlowrateNorm,
                                            SGlobal.clsGlobalVariables.Sizing.G_sKvNorm,
                                            blnisNormsroc ? valveKvMin : "",
                                            blnisNormsroc ? SGlobal.clsGlobalVariables.SafetyValve.sPsvNorm : "",
                                            blnisNormsroc ? SGlobal.clsGlobalVariables.SafetyValve.sQsvNorm : ""};

                string[] strPsvMax = { blnisMaxsroc ? SGlobal.clsGlobalVariables.SafetyValve.dMax.ToString() : "",
                                        strIn_PsvMax,
                                        SGlobal.clsGlobalVariables.Sizing.G_sFlowrateMax,
                                        SGlobal.clsGlobalVariables.Sizing.G_sKvMax,
                                        blnisMaxsroc ? valveKvMin : "",
                                        blnisMaxsroc ? SGlobal.clsGlobalVariables.SafetyValve.sPsvMax : "",
                                        blnisMaxsroc ? SGlobal.clsGlobalVariables.SafetyValve.sQsvMax : ""};

                // Indexed as [column][row], where column 0 is min, 1 is norm and 2 is max.
                string[][] strissrvdata = { strPsvMIN, strPsvNorm, strPsvMax };

                lblCNCMessage.Visibility = Visibility.Hidden;
                // Every array has seven entries, so indexing the norm and max arrays by the length
                // of the min array stays in range.
                for (int i = 0; i < strPsvMIN.Length; i++)
                {
                    if (strPsvMIN[i].Contains("CNC*") || strPsvNorm[i].Contains("CNC*") || strPsvMax[i].Contains("CNC*"))
                    {
                        lblCNCMessage.Visibility = Visibility.Visible;
                        break;
                    }
                }

                lstSafetyValves = new List<GridColumnsSafetyValves>();
                for (int i = 0; i < Names.Length; i++)
                {
                    lstSafetyValves.Add(new GridColumnsSafetyValves(Names[i], CalculationUoms[i], strissrvdata[0][i],
                                                                   strissrvdata[1][i], strissrvdata[2][i]));
                }

                SGlobal.clsGlobalVariables.SafetyValve.IsSRVCalculated = true;
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Safety Valve Error", frmMessageBox.MessageBoxButtons.OK,
                    frmMessageBox.MessageBoxIcons.Error);
            }
        }

        /// <summary>
        /// Computes the min column's set pressure and design flow as strings in SafetyValve. The
        /// set pressure is 1.3 times an outlet pressure, rounded to the digit count
        /// GetNoOfDecimalPoints returns for that product. Basic mode uses the maximum outlet
        /// pressure; other modes use the minimum. Errors are shown in a message box, and the
        /// finally block still runs afterwards.
        /// </summary>
        private void CalCulatePSVandQSV_MIN()
        {
            try
            {
                double Inlet_Pressure_Max;

                if (SGlobal.clsGlobalVariables.G_iProjectMode == 1)
                {
                    // For example, an outlet pressure of "4,5" gives 4.5 × 1.3 = 5.85 before
                    // rounding. An empty or non-numeric outlet pressure makes Double.Parse throw;
                    // the catch then shows the error and the result stays as the caller cleared
                    // it.
                    SGlobal.clsGlobalVariables.SafetyValve.sPsvMin = Math.Round(Convert.ToDouble(Double.Parse(SGlobal.clsGlobalVariables.Sizing.G_sOutletPressureMax.Replace(',', '.'),
                        CultureInfo.InvariantCulture).ToString(CultureInfo.CurrentCulture)) * (1.3), clsObjectClass.objfrmSizingSelection.GetNoOfDecimalPoints(Convert.ToDouble(Double.Parse(SGlobal.clsGlobalVariables.Sizing.G_sOutletPressureMax.Replace(',', '.'),
                        CultureInfo.InvariantCulture).ToString(CultureInfo.CurrentCulture)) * (1.3))).ToString();

                }
                else
                {
                    SGlobal.clsGlobalVariables.SafetyValve.sPsvMin = Math.Round(Convert.ToDouble(Double.Parse(SGlobal.clsGlobalVariables.Sizing.G_sOutletPressureMin.Replace(',', '.'),
                        CultureInfo.InvariantCulture).ToString(CultureInfo.CurrentCulture)) * (1.3), clsObjectClass.objfrmSizingSelection.GetNoOfDecimalPoints(Convert.ToDouble(Double.Parse(SGlobal.clsGlobalVariables.Sizing.G_sOutletPressureMin.Replace(',', '.'),
                        CultureInfo.InvariantCulture).ToString(CultureInfo.CurrentCulture)) * (1.3))).ToString();
                }

                // The fluid type is matched as exact text, with English and German spellings. Any
                // other text sets both results to "0".
                switch (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType)
                {
                    case "Water":
                    case "Wasser":
                    case "Liquid":
                    case "Flüssigkeit":
                        // For liquids, the pressure drop is the shared max minus the set pressure,
                        // read back from its current-culture string, and the flow is √drop × Kvs ×
                        // 1.3. With max 10, Psv 5.85 and Kvs 10 this gives √4.15 ≈ 2.037 × 13 ≈
                        // 26.48 before rounding. A set pressure above max makes the root NaN.
                        Inlet_Pressure_Max = max - Convert.ToDouble(SGlobal.clsGlobalVariables.SafetyValve.sPsvMin);
                        SGlobal.clsGlobalVariables.SafetyValve.sQsvMin = Math.Round(Math.Sqrt(Inlet_Pressure_Max) * (SGlobal.clsGlobalVariables.objclsGlobalVariables.G_dValveKvs * 1.3), objfrmSizingSelection.GetNoOfDecimalPoints(Convert.ToDouble(Math.Sqrt(Inlet_Pressure_Max) * (SGlobal.clsGlobalVariables.objclsGlobalVariables.G_dValveKvs * 1.3)))).ToString();
                        break;
                    case "Gas":
                    case "Steam":
                    case "Dampf":
                        // A min Kv already marked "CNC*" passes the marker through instead of
                        // being parsed.
                        if (SGlobal.clsGlobalVariables.Sizing.G_sKvMin == "CNC*")
                            SGlobal.clsGlobalVariables.SafetyValve.sQsvMin = "CNC*";
                        else
                        {
                            // For gas and steam, the min flow is scaled by Kvs over the min Kv and
                            // then by 1.3. With Kvs 10, Kv 4 and flow 100 this gives 10 / 4 × 130
                            // = 325. The unrounded text is read back and rounded in the next step.
                            SGlobal.clsGlobalVariables.SafetyValve.sQsvMin = (SGlobal.clsGlobalVariables.objclsGlobalVariables.G_dValveKvs / Convert.ToDouble(Double.Parse(SGlobal.clsGlobalVariables.Sizing.G_sKvMin.Replace(',', '.'),
                                                                   CultureInfo.InvariantCulture).ToString(CultureInfo.CurrentCulture)) * (Convert.ToDouble(Double.Parse(SGlobal.clsGlobalVariables.Sizing.G_sFlowrateMin.Replace(',', '.'),
                                                                   CultureInfo.InvariantCulture).ToString(CultureInfo.CurrentCulture)) * (1.3))).ToString();
                            SGlobal.clsGlobalVariables.SafetyValve.sQsvMin = Math.Round(Convert.ToDouble(SGlobal.clsGlobalVariables.SafetyValve.sQsvMin), objfrmSizingSelection.GetNoOfDecimalPoints(Convert.ToDouble(SGlobal.clsGlobalVariables.SafetyValve.sQsvMin))).ToString();
                        }
                        break;
                    default:
                        SGlobal.clsGlobalVariables.SafetyValve.sPsvMin = "0";
                        SGlobal.clsGlobalVariables.SafetyValve.sQsvMin = "0";
                        break;
                }
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Safety Valve Error", frmMessageBox.MessageBoxButtons.OK,
                    frmMessageBox.MessageBoxIcons.Error);
            }
            finally
            {
                // Runs even after an error. A result equal to either of the two texts checked for
                // NaN becomes the "CNC*" marker, which later shows the notice label.
                if (SGlobal.clsGlobalVariables.SafetyValve.sPsvMin == "NaN" || SGlobal.clsGlobalVariables.SafetyValve.sPsvMin == "n. def.")
                    SGlobal.clsGlobalVariables.SafetyValve.sPsvMin = "CNC*";

                if(SGlobal.clsGlobalVariables.SafetyValve.sQsvMin == "NaN" || SGlobal.clsGlobalVariables.SafetyValve.sQsvMin == "n. def.")
                    SGlobal.clsGlobalVariables.SafetyValve.sQsvMin = "CNC*";
            }
        }

        /// <summary>
        /// Same steps as the min calculation, for the norm column. It always uses the normal outlet
        /// pressure, together with the norm flow and norm Kv.
        /// </summary>
        private void CalCulatePSVandQSV_NORM()
        {
            try
            {
                SGlobal.clsGlobalVariables.SafetyValve.sPsvNorm = Math.Round(Convert.ToDouble(Double.Parse(SGlobal.clsGlobalVariables.Sizing.G_sOutletPressureNorm.Replace(',', '.'),
                                     CultureInfo.InvariantCulture).ToString(CultureInfo.CurrentCulture)) * (1.3), clsObjectClass.objfrmSizingSelection.GetNoOfDecimalPoints(Convert.ToDouble(Double.Parse(SGlobal.clsGlobalVariables.Sizing.G_sOutletPressureNorm.Replace(',', '.'),
                                     CultureInfo.InvariantCulture).ToString(CultureInfo.CurrentCulture)) * (1.3))).ToString();
                double Inlet_Pressure_Max;

                switch (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType)
                {
                    case "Water":
                    case "Wasser":
                    case "Liquid":
                    case "Flüssigkeit":
                        // The drop uses the shared max of all three inlet pressures, not the
                        // normal inlet pressure alone.
                        Inlet_Pressure_Max = max - Convert.ToDouble(SGlobal.clsGlobalVariables.SafetyValve.sPsvNorm);
                        // The unrounded flow is stored as text first; the next line reads it back
                        // under the current culture and rounds it.
                        SGlobal.clsGlobalVariables.SafetyValve.sQsvNorm = (Math.Sqrt(Inlet_Pressure_Max) * (SGlobal.clsGlobalVariables.objclsGlobalVariables.G_dValveKvs * 1.3)).ToString();
                        SGlobal.clsGlobalVariables.SafetyValve.sQsvNorm = Math.Round(Convert.ToDouble(SGlobal.clsGlobalVariables.SafetyValve.sQsvNorm), objfrmSizingSelection.GetNoOfDecimalPoints(Convert.ToDouble(SGlobal.clsGlobalVariables.SafetyValve.sQsvNorm))).ToString();
                        break;
                    case "Gas":
                    case "Steam":
                    case "Dampf":
                        // A norm Kv already marked "CNC*" is passed through unparsed.
                        if (SGlobal.clsGlobalVariables.Sizing.G_sKvNorm == "CNC*")
                            SGlobal.clsGlobalVariables.SafetyValve.sQsvNorm = "CNC*";
                        else
                        {
                            SGlobal.clsGlobalVariables.SafetyValve.sQsvNorm = (SGlobal.clsGlobalVariables.objclsGlobalVariables.G_dValveKvs / Convert.ToDouble(Double.Parse(SGlobal.clsGlobalVariables.Sizing.G_sKvNorm.Replace(',', '.'),
                                                          CultureInfo.InvariantCulture).ToString(CultureInfo.CurrentCulture)) * (Convert.ToDouble(Double.Parse(SGlobal.clsGlobalVariables.Sizing.G_sFlowrateNorm.Replace(',', '.'),
                                                          CultureInfo.InvariantCulture).ToString(CultureInfo.CurrentCulture)) * (1.3))).ToString();
                            SGlobal.clsGlobalVariables.SafetyValve.sQsvNorm = Math.Round(Convert.ToDouble(SGlobal.clsGlobalVariables.SafetyValve.sQsvNorm), objfrmSizingSelection.GetNoOfDecimalPoints(Convert.ToDouble(SGlobal.clsGlobalVariables.SafetyValve.sQsvNorm))).ToString();
                        }
                        break;
                    default:
                        SGlobal.clsGlobalVariables.SafetyValve.sPsvNorm = "0";
                        SGlobal.clsGlobalVariables.SafetyValve.sQsvNorm = "0";
                        break;
                }
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Safety Valve Error", frmMessageBox.MessageBoxButtons.OK,
                    frmMessageBox.MessageBoxIcons.Error);
            }
            finally
            {
                // Maps either NaN text to "CNC*", including after a caught exception.
                if (SGlobal.clsGlobalVariables.SafetyValve.sPsvNorm == "NaN" || SGlobal.clsGlobalVariables.SafetyValve.sPsvNorm == "n. def.")
                    SGlobal.clsGlobalVariables.SafetyValve.sPsvNorm = "CNC*";

                if (SGlobal.clsGlobalVariables.SafetyValve.sQsvNorm == "NaN" || SGlobal.clsGlobalVariables.SafetyValve.sQsvNorm == "n. def.")
                    SGlobal.clsGlobalVariables.SafetyValve.sQsvNorm = "CNC*";
            }
        }

        /// <summary>
        /// Same steps for the max column, using the maximum outlet pressure, max flow and max Kv. A
        /// basic-mode min column and an expert max column therefore get the same set pressure for
        /// the same inputs.
        /// </summary>
        private void CalCulatePSVandQSV_MAX()
        {
            try
            {
                SGlobal.clsGlobalVariables.SafetyValve.sPsvMax = Math.Round(Convert.ToDouble(Double.Parse(SGlobal.clsGlobalVariables.Sizing.G_sOutletPressureMax.Replace(',', '.'),
                        CultureInfo.InvariantCulture).ToString(CultureInfo.CurrentCulture)) * (1.3),  
                        clsObjectClass.objfrmSizingSelection.GetNoOfDecimalPoints(Convert.ToDouble(Double.Parse(SGlobal.clsGlobalVariables.Sizing.G_sOutletPressureMax.Replace(',', '.'),
                        CultureInfo.InvariantCulture).ToString(CultureInfo.CurrentCulture)) * (1.3))).ToString();
                double Inlet_Pressure_Max;

                switch (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType)
                {
                    case "Water":
                    case "Wasser":
                    case "Liquid":
                    case "Flüssigkeit":
                        // As in the other columns, the drop is taken from the shared max. With max
                        // 10 and a set pressure of 10.4, the drop is −0.4 and the root gives NaN,
                        // which the finally block maps to "CNC*".
                        Inlet_Pressure_Max = max - Convert.ToDouble(SGlobal.clsGlobalVariables.SafetyValve.sPsvMax);
                        SGlobal.clsGlobalVariables.SafetyValve.sQsvMax = (Math.Sqrt(Inlet_Pressure_Max) * (SGlobal.clsGlobalVariables.objclsGlobalVariables.G_dValveKvs * 1.3)).ToString();
                        SGlobal.clsGlobalVariables.SafetyValve.sQsvMax = Math.Round(Convert.ToDouble(SGlobal.clsGlobalVariables.SafetyValve.sQsvMax), objfrmSizingSelection.GetNoOfDecimalPoints(Convert.ToDouble(SGlobal.clsGlobalVariables.SafetyValve.sQsvMax))).ToString();
                        break;
                    case "Gas":
                    case "Steam":
                    case "Dampf":
                        // A max Kv already marked "CNC*" is passed through unparsed.
                        if (SGlobal.clsGlobalVariables.Sizing.G_sKvMax == "CNC*")
                            SGlobal.clsGlobalVariables.SafetyValve.sQsvMax = "CNC*";
                        else
                        {
                            SGlobal.clsGlobalVariables.SafetyValve.sQsvMax = (SGlobal.clsGlobalVariables.objclsGlobalVariables.G_dValveKvs / Convert.ToDouble(Double.Parse(SGlobal.clsGlobalVariables.Sizing.G_sKvMax.Replace(',', '.'),
                                                           CultureInfo.InvariantCulture).ToString(CultureInfo.CurrentCulture)) * (Convert.ToDouble(Double.Parse(SGlobal.clsGlobalVariables.Sizing.G_sFlowrateMax.Replace(',', '.'),
                                                           CultureInfo.InvariantCulture).ToString(CultureInfo.CurrentCulture)) * (1.3))).ToString();
                            SGlobal.clsGlobalVariables.SafetyValve.sQsvMax = Math.Round(Convert.ToDouble(SGlobal.clsGlobalVariables.SafetyValve.sQsvMax), objfrmSizingSelection.GetNoOfDecimalPoints(Convert.ToDouble(SGlobal.clsGlobalVariables.SafetyValve.sQsvMax))).ToString();
                        }
                        break;
                    default:
                        SGlobal.clsGlobalVariables.SafetyValve.sPsvMax = "0";
                        SGlobal.clsGlobalVariables.SafetyValve.sQsvMax = "0";
                        break;
                }
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Safety Valve Error", frmMessageBox.MessageBoxButtons.OK,
                    frmMessageBox.MessageBoxIcons.Error);
            }
            finally
            {
                // Maps either NaN text to "CNC*", including after a caught exception.
                if (SGlobal.clsGlobalVariables.SafetyValve.sPsvMax == "NaN" || SGlobal.clsGlobalVariables.SafetyValve.sPsvMax == "n. def.")
                    SGlobal.clsGlobalVariables.SafetyValve.sPsvMax = "CNC*";

                if (SGlobal.clsGlobalVariables.SafetyValve.sQsvMax == "NaN" || SGlobal.clsGlobalVariables.SafetyValve.sQsvMax == "n. def.")
                    SGlobal.clsGlobalVariables.SafetyValve.sQsvMax = "CNC*";
            }
        }

        /// <summary>
        /// Rebuilds CalculationUoms from the sizing form's pressure and flow unit boxes, after
        /// asking the liquid/gas data class to look up the flow type for the flow unit. The fluid
        /// type is compared with the enum names Water, Liquid, Gas and Steam. Other spellings skip
        /// the lookup but still get the unit labels.
        /// </summary>
        private static void SetCalculationUOM()
        {
            string strCalculationMode = string.Empty;

            QuaroDor.clsGetObjectsClass clsGetobjects = new QuaroDor.clsGetObjectsClass();
            QuaroDor.Sizing_GetDataFromDatabase clsGasliq = clsGetobjects.clsGetLiquidDataFromDatabase_Instance();

            if (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.Water.ToString() || SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.Liquid.ToString())
            {
                clsGasliq.GetFlowType_FromDatabase(SGlobal.clsGlobalVariables.Sizing.G_sFlowrateUOM,"LIQUIDFLOW");
            }
            else if (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.Gas.ToString() || SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.Steam.ToString())
            {
                clsGasliq.GetFlowType_FromDatabase(SGlobal.clsGlobalVariables.Sizing.G_sFlowrateUOM,"GASFLOW");
            }

            // Seven labels in the order of Names: the pressure unit for upstream and set pressure,
            // none for fluid state, the flow unit for both flows, and m³/h for Kv and Kvs. The ??
            // "" turns a null Text into an empty label.
            CalculationUoms = new string[]{clsObjectClass.objfrmSizingSelection.cboInletPressureUOM.Text ?? "",
                                                                      "",
                                                                      clsObjectClass.objfrmSizingSelection.cboFlowRateUOM.Text ?? "",
                                                                      "m³/h ", "m³/h",
                                                                      clsObjectClass.objfrmSizingSelection.cboInletPressureUOM.Text ?? "",
                                                                      clsObjectClass.objfrmSizingSelection.cboFlowRateUOM.Text ?? ""};
        }
        #endregion

        /// <summary>
        /// Bolds the set-pressure and design-flow rows by matching their labels exactly, so these
        /// strings must change together with the entries in Names.
        /// </summary>
        private void grdSafetyValves_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            if ((e.Row.Item as GridColumnsSafetyValves).Calculations == "Min Design Flow Rate")
                e.Row.FontWeight = FontWeights.Bold;
            else if ((e.Row.Item as GridColumnsSafetyValves).Calculations == "Set Pressure, Psv")
                e.Row.FontWeight = FontWeights.Bold;
        }

        private void grdSafetyValves_Loaded(object sender, RoutedEventArgs e)
        {

        }

        private void grdSafetyValves_LoadingRowDetails(object sender, DataGridRowDetailsEventArgs e)
        {

        }

        private void grdSafetyValves_RowEditEnding(object sender, DataGridRowEditEndingEventArgs e)
        {

        }

        /// <summary>
        /// One grid row: a label, its unit, and up to three values for the min, norm and max
        /// columns.
        /// </summary>
        private class GridColumnsSafetyValves
        {
            public string Calculations { get; set; }
            public string CalculationUoms { get; set; }
            public string Min { get; set; }
            public string Norm { get; set; }
            public string Max { get; set; }

            public GridColumnsSafetyValves(string names, string uom, string nmin, string norm, string max)
            {
                Calculations = names;
                CalculationUoms = uom;
                Min = nmin;
                Norm = norm;
                Max = max;
            }

            /// <summary>
            /// Basic-mode constructor. Norm and Max stay null.
            /// </summary>
            public GridColumnsSafetyValves(string names, string uom, string nmin)
            {
                Calculations = names;
                CalculationUoms = uom;
                Min = nmin;
            }
        }

    }
}
