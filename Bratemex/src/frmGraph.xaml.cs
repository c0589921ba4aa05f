/*
 * Draws a regulator characteristic chart in a WPF window from the sizing values held in
 * clsGlobalVariables. The constructor sets titles and the Min, Norm and Max check boxes, then
 * calls ShowChart. ShowChart fills the shared dPerKvs array and two hashtables of curve points
 * through clsGraph. It then builds each series of lineChart as a list of key/value pairs, first
 * the two base curves, then one curve, marker and bar for each checked operating case, then the
 * guide lines and bars. Only btnGraph_Click redraws after the window opens; the check box handlers
 * just run a garbage collection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls.DataVisualization.Charting;
using QuaroDor;
using SGlobal;
namespace Bratemex
{
    public partial class frmGraph : Window
    {
        /// <summary>
        /// Holds the curve calculations; ShowChart passes it dPerKvs and the hashtables by ref and
        /// reads back what it fills.
        /// </summary>
        clsGraph objGraph = new clsGraph();
        /// <summary>
        /// Seven values filled by Calculate_BackPress_KvsPer or Calculate_PressRed_KvsPer;
        /// ShowChart reads slots 2, 3, 4 and 6, both as chart coordinates and as exact keys into
        /// the curve hashtables.
        /// </summary>
        double[] dPerKvs = new double[7];
        /// <summary>
        /// Used to turn each entered pressure from its sizing unit into "bar g" before it reaches
        /// Calculate_P2Norm.
        /// </summary>
        clsUnitsConversion objUnitconv = new clsUnitsConversion();

        /// <summary>
        /// Sets both titles for regulator type 102 or 101 and leaves them untouched for any other
        /// type. It then decides which operating cases start enabled and checked, and draws the
        /// chart once.
        /// </summary>
        public frmGraph()
        {
            InitializeComponent();
            SetUILanguage();
            if (Convert.ToInt32(clsGlobalVariables.ValveFinder.Instance().iRegulatorType) == 102)
            {
                lineChart.Title = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,Bratemex.LanguageResources.Resource.resGraph,clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                YAxis.Title = "p1(bar)";//Value in Bar always
            }
            else if (Convert.ToInt32(clsGlobalVariables.ValveFinder.Instance().iRegulatorType) == 101)
            {
                lineChart.Title = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resGraph, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                YAxis.Title = "p2(bar)";//Value in Bar always
            }
            // In basic mode Norm cannot be chosen, and Min and Max start checked without looking
            // at the entered pressures.
            if (clsGlobalVariables.G_iProjectMode == Convert.ToInt32(clsGlobalVariables.eProjectMode.Basic_Mode))
            {
                cbxNorm.IsEnabled = false;
                cbxMin.IsEnabled = true;
                cbxMin.IsChecked = true;
                cbxMax.IsEnabled = true;
                cbxMax.IsChecked = true;
            }
            else
            {
                // Outside basic mode, each check box is enabled and checked only when its inlet
                // pressure string is non-empty; an empty string disables it and leaves its checked
                // state as loaded. This test reads the inlet pressure strings for both regulator
                // types.
                if (clsGlobalVariables.Sizing.G_sInletPressureMin == "")
                {
                    cbxMin.IsEnabled = false;
                }
                else
                {
                    cbxMin.IsEnabled = true;
                    cbxMin.IsChecked = true;
                }

                if (clsGlobalVariables.Sizing.G_sInletPressureNorm == "")
                {
                    cbxNorm.IsEnabled = false;
                }
                else
                {
                    cbxNorm.IsEnabled = true;
                    cbxNorm.IsChecked = true;
                }
                if (clsGlobalVariables.Sizing.G_sInletPressureMax == "")
                {
                    cbxMax.IsEnabled = false;
                }
                else
                {
                    cbxMax.IsEnabled = true;
                    cbxMax.IsChecked = true;
                }
            }
              // Runs last so the first drawing sees the check box states set above.
              ShowChart();
        }
        private void clearChart()
        {
            ((LineSeries)lineChart.Series[0]).ItemsSource = null;
            ((LineSeries)lineChart.Series[1]).ItemsSource = null;
            ((LineSeries)lineChart.Series[2]).ItemsSource = null;
            ((LineSeries)lineChart.Series[3]).ItemsSource = null;
            ((LineSeries)lineChart.Series[4]).ItemsSource = null;
            ((LineSeries)lineChart.Series[5]).ItemsSource = null;
            ((LineSeries)lineChart.Series[6]).ItemsSource = null;
            ((ScatterSeries)lineChart.Series[7]).ItemsSource = null;
            ((ScatterSeries)lineChart.Series[8]).ItemsSource = null;
            ((ScatterSeries)lineChart.Series[9]).ItemsSource = null;
            ((BarSeries)lineChart.Series[10]).ItemsSource = null;
            ((BarSeries)lineChart.Series[11]).ItemsSource = null;
            ((BarSeries)lineChart.Series[12]).ItemsSource = null;
            ((BarSeries)lineChart.Series[13]).ItemsSource = null;
            ((BarSeries)lineChart.Series[14]).ItemsSource = null;
            ((LineSeries)lineChart.Series[15]).ItemsSource = null;
            ((LineSeries)lineChart.Series[16]).ItemsSource = null;
            // Forces a full collection once all the old point lists have been let go.
            GC.Collect();
        }
        /// <summary>
        /// Rebuilds every series from the current global sizing values and check box states. Slots
        /// of dPerKvs and htP2Max are read by exact double key, so each lookup below depends on
        /// clsGraph storing points at exactly those keys.
        /// </summary>
        private void ShowChart()
        {
            clsGlobalVariables.objclsGlobalVariables.ResetMachineCurrentCulture();

            clearChart();

           // htP2Min and htP2Max hold the two base curves. htP2MinNorm is refilled for each
           // checked case, one after another.
           Hashtable htP2Min = new Hashtable();
           Hashtable htP2Max = new Hashtable();
           Hashtable htP2MinNorm = new Hashtable();
            double dValveKvs = clsGlobalVariables.objclsGlobalVariables.G_dValveKvs;
            double dKvs = 0;
            double dPr = 0;
            // Only types 102 and 101 fill dPerKvs; for any other type it keeps whatever an earlier
            // call left in it.
            if (Convert.ToInt32(clsGlobalVariables.ValveFinder.Instance().iRegulatorType) == 102)
            {
                objGraph.Calculate_BackPress_KvsPer(dValveKvs, ref dPerKvs);
                
            }
            else if (Convert.ToInt32(clsGlobalVariables.ValveFinder.Instance().iRegulatorType) == 101)
            {
                objGraph.Calculate_PressRed_KvsPer(dValveKvs, ref dPerKvs);
            }
            // The middle slot of dPerKvs, sent through a string and back to a double. The Min, Max
            // and Norm bars are placed at 80%, 100% and 120% of it.
            double dValveKvsPer = Convert.ToDouble(dPerKvs[3].ToString());
           
            double dRedperKvs = 0.0;
            double dConperKvs=0.0;
            double dFreqper = 0.0;
            // Calculate_P2Max reads htP2Min, so Calculate_P2Min has to fill it first.
            this.objGraph.Calculate_P2Min(ref dPerKvs,  ref htP2Min);
            this.objGraph.Calculate_P2Max(ref dPerKvs, ref htP2Min, ref htP2Max);
            List<KeyValuePair<double, double>> ListP2Min = new List<KeyValuePair<double, double>>();
            // Hashtable enumeration order is not defined, so the points reach the series in no set
            // order.
            foreach (System.Collections.DictionaryEntry sr in htP2Min)
            {
                ListP2Min.Add(new KeyValuePair<double, double>(Convert.ToDouble(sr.Key), Convert.ToDouble(sr.Value)));
            }
            ((LineSeries)lineChart.Series[0]).ItemsSource = ListP2Min;
            List<KeyValuePair<double, double>> ListP2Max = new List<KeyValuePair<double, double>>();
            foreach (System.Collections.DictionaryEntry sr in htP2Max)
            {
                ListP2Max.Add(new KeyValuePair<double, double>(Convert.ToDouble(sr.Key), Convert.ToDouble(sr.Value)));
            }
            ((LineSeries)lineChart.Series[1]).ItemsSource = ListP2Max;
            double dRedConst1, dRedConst2;
            // IsChecked is a bool?, so comparing it with true treats null the same as unchecked.
            if (cbxMin.IsChecked==true)
            {
                if (Convert.ToInt32(clsGlobalVariables.ValveFinder.Instance().iRegulatorType) == 102)
                {
                // For type 102 the pressure comes from the inlet fields, and for 101 from the
                // outlet fields. An empty string counts as 0, and the value is converted to bar g.
                dPr = Convert.ToDouble(clsGlobalVariables.Sizing.G_sInletPressureMin == "" ? "0.0" : clsGlobalVariables.Sizing.G_sInletPressureMin);
                dPr = objUnitconv.convertPressure( dPr,clsGlobalVariables.Sizing.G_sInletPressureUOM, "bar g");
                }
                else if (Convert.ToInt32(clsGlobalVariables.ValveFinder.Instance().iRegulatorType) == 101)
                {
                    dPr = Convert.ToDouble(clsGlobalVariables.Sizing.G_sOutletPressureMin == "" ? "0.0" : clsGlobalVariables.Sizing.G_sOutletPressureMin);
                    dPr = objUnitconv.convertPressure(dPr, clsGlobalVariables.Sizing.G_sOutletPressureUOM, "bar g");
                }
                // Both an empty Kv and the text "CNC*" become 0, which puts the marker at Kv 0.
                dKvs = Convert.ToDouble(clsGlobalVariables.Sizing.G_sKvMin == "" || clsGlobalVariables.Sizing.G_sKvMin == "CNC*" ? "0.0" : clsGlobalVariables.Sizing.G_sKvMin);
                // Fills htP2MinNorm with the curve for this pressure; the last argument tags the
                // case as "Min".
                objGraph.Calculate_P2Norm(ref dPerKvs,  ref htP2Min, ref htP2Max, ref htP2MinNorm, dPr, "Min");
                List<KeyValuePair<double, double>> ListP2Norm = new List<KeyValuePair<double, double>>();
                foreach (System.Collections.DictionaryEntry sr in htP2MinNorm)
                {
                    ListP2Norm.Add(new KeyValuePair<double, double>(Convert.ToDouble(sr.Key), Convert.ToDouble(sr.Value)));
                }               
                ((LineSeries)lineChart.Series[2]).ItemsSource = ListP2Norm;
                // Slope of the htP2Min curve between the keys dPerKvs[2] and dPerKvs[4], rounded
                // to 9 decimals. The next line picks the intercept so that the line passes through
                // the htP2MinNorm point at dPerKvs[3]. For example, points (10, 6) and (2, 2) give
                // slope 0.5, and a Norm value of 4 at key 5 gives intercept 1.5. A Kv of 8 then
                // gives 5.5. The (double) casts throw if either key is absent.
                dRedConst1 = Math.Round((((double)htP2Min[dPerKvs[2]]) - (double)htP2Min[dPerKvs[4]]) / (dPerKvs[2] - dPerKvs[4]), 9);
                dRedConst2 = Convert.ToDouble(htP2MinNorm[dPerKvs[3]]) - dRedConst1 * Convert.ToDouble(dPerKvs[3]);
                dRedperKvs = dRedConst1 * dKvs + dRedConst2;   //Conversion to value

                // A single scatter point (Kv, computed pressure) marks this case.
                List<KeyValuePair<double, double>> dMinKvsPoint = new List<KeyValuePair<double, double>>();
                dMinKvsPoint.Add(new KeyValuePair<double, double>(dKvs, dRedperKvs));
                ((ScatterSeries)lineChart.Series[7]).ItemsSource = dMinKvsPoint;

               
                // For type 102 the top of htP2Max is read at the valve Kvs key; for other types it
                // is read at key 0.0. Each entry is the gap between that value and the case curve
                // at dPerKvs[3].
                if (Convert.ToInt32(clsGlobalVariables.ValveFinder.Instance().iRegulatorType) == 102)
                {
                    dConperKvs = Convert.ToDouble(htP2Max[dValveKvs].ToString()) - Convert.ToDouble(htP2MinNorm[dPerKvs[3]].ToString());
                }
                else
                { 
                    dConperKvs =Convert.ToDouble( htP2Max[0.0].ToString())-Convert.ToDouble( htP2MinNorm[dPerKvs[3]].ToString());
                }
                List<KeyValuePair<double, double>> dMinKvs = new List<KeyValuePair<double, double>>();
                // Bar at 80% of dValveKvsPer, so 8 for a value of 10, with the same pair added
                // twice.
                dMinKvs.Add(new KeyValuePair<double, double>(dConperKvs, dValveKvsPer-(dValveKvsPer*20)/100));
                dMinKvs.Add(new KeyValuePair<double, double>(dConperKvs, dValveKvsPer - (dValveKvsPer * 20) / 100));
                ((BarSeries)lineChart.Series[10]).ItemsSource = dMinKvs;


                // The label text is set only while the case is checked; unchecking does not clear
                // it.
                lblMin.Content = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,Bratemex.LanguageResources.Resource.resMin,clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
            }
            else if (cbxMin.IsChecked==false)
            {
                ((BarSeries)lineChart.Series[10]).ItemsSource = null;
            }
            if (cbxMax.IsChecked==true)
            {
                // A new table, so that this case's curve does not mix with the Min points already
                // drawn.
                htP2MinNorm = null;
                htP2MinNorm = new Hashtable();
                if (Convert.ToInt32(clsGlobalVariables.ValveFinder.Instance().iRegulatorType) == 102)
                {
                    dPr = Convert.ToDouble(clsGlobalVariables.Sizing.G_sInletPressureMax == "" ? "0.0" : clsGlobalVariables.Sizing.G_sInletPressureMax);
                    dPr = objUnitconv.convertPressure( dPr, clsGlobalVariables.Sizing.G_sInletPressureUOM, "bar g");
                }
                else if (Convert.ToInt32(clsGlobalVariables.ValveFinder.Instance().iRegulatorType) == 101)
                {
                    dPr = Convert.ToDouble(clsGlobalVariables.Sizing.G_sOutletPressureMax == "" ? "0.0" : clsGlobalVariables.Sizing.G_sOutletPressureMax);
                    dPr = objUnitconv.convertPressure(dPr, clsGlobalVariables.Sizing.G_sOutletPressureUOM, "bar g");
                }
                if (clsGlobalVariables.G_iProjectMode == Convert.ToInt32(clsGlobalVariables.eProjectMode.Basic_Mode))
                {
                    // In basic mode the Max point uses the Min Kv. This matches the constructor,
                    // where Norm is disabled in basic mode.
                    dKvs = Convert.ToDouble(clsGlobalVariables.Sizing.G_sKvMin == "" || clsGlobalVariables.Sizing.G_sKvMin=="CNC*"? "0.0" : clsGlobalVariables.Sizing.G_sKvMin);
                }
                else
                {
                    // Outside basic mode, the Max marker uses the Max Kv, with the same empty and
                    // "CNC*" rule as above.
                    dKvs = Convert.ToDouble(clsGlobalVariables.Sizing.G_sKvMax == "" || clsGlobalVariables.Sizing.G_sKvMax == "CNC*" ? "0.0" : clsGlobalVariables.Sizing.G_sKvMax);
                }

                // Same call as for Min but with the Max pressure and the "Max" tag. It fills the
                // fresh htP2MinNorm.
                objGraph.Calculate_P2Norm(ref dPerKvs,  ref htP2Min, ref htP2Max, ref htP2MinNorm, dPr, "Max");
                List<KeyValuePair<double, double>> ListP2NormMax = new List<KeyValuePair<double, double>>();
                foreach (System.Collections.DictionaryEntry sr in htP2MinNorm)
                {
                    ListP2NormMax.Add(new KeyValuePair<double, double>(Convert.ToDouble(sr.Key), Convert.ToDouble(sr.Value)));
                }
                ((LineSeries)lineChart.Series[3]).ItemsSource = ListP2NormMax;

                // Same slope from htP2Min. The intercept now comes from this case's curve at
                // dPerKvs[3], so only the offset differs from the Min marker.
                dRedConst1 = Math.Round((((double)htP2Min[dPerKvs[2]]) - (double)htP2Min[dPerKvs[4]]) / (dPerKvs[2] - dPerKvs[4]), 9);
                dRedConst2 = Convert.ToDouble(htP2MinNorm[dPerKvs[3]]) - dRedConst1 * Convert.ToDouble(dPerKvs[3]);
                dRedperKvs = dRedConst1 * dKvs + dRedConst2;   //Conversion to value
                List<KeyValuePair<double, double>> dMaxKvsPoint = new List<KeyValuePair<double, double>>();
                dMaxKvsPoint.Add(new KeyValuePair<double, double>(dKvs, dRedperKvs));
                ((ScatterSeries)lineChart.Series[8]).ItemsSource = dMaxKvsPoint;

                if (Convert.ToInt32(clsGlobalVariables.ValveFinder.Instance().iRegulatorType) == 102)
                {
                    dConperKvs = Convert.ToDouble(htP2Max[dValveKvs].ToString()) - Convert.ToDouble(htP2MinNorm[dPerKvs[3]].ToString());
                }
                else
                {
                    dConperKvs = Convert.ToDouble(htP2Max[0.0].ToString()) - Convert.ToDouble(htP2MinNorm[dPerKvs[3]].ToString());
                }
                List<KeyValuePair<double, double>> dMaxKvs = new List<KeyValuePair<double, double>>();
                // The Max bar sits at the full dValveKvsPer, between the Min bar at 80% and the
                // Norm bar at 120%.
                dMaxKvs.Add(new KeyValuePair<double, double>(dConperKvs, dValveKvsPer));
                dMaxKvs.Add(new KeyValuePair<double, double>(dConperKvs, dValveKvsPer));
                ((BarSeries)lineChart.Series[11]).ItemsSource = dMaxKvs;

                lblMax.Content = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,Bratemex.LanguageResources.Resource.resMax, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
            }
            else if(cbxMax.IsChecked==false)
            {
                ((BarSeries)lineChart.Series[11]).ItemsSource = null;
            }
            if (cbxNorm.IsChecked==true)
            {
                // New table again, so that the Norm curve holds only its own points.
                htP2MinNorm = null;
                htP2MinNorm = new Hashtable();
                if (Convert.ToInt32(clsGlobalVariables.ValveFinder.Instance().iRegulatorType) == 102)
                {
                    dPr = Convert.ToDouble(clsGlobalVariables.Sizing.G_sInletPressureNorm == "" ? "0.0" : clsGlobalVariables.Sizing.G_sInletPressureNorm);
                    dPr = objUnitconv.convertPressure( dPr, clsGlobalVariables.Sizing.G_sInletPressureUOM,"bar g");
                }
                else if (Convert.ToInt32(clsGlobalVariables.ValveFinder.Instance().iRegulatorType) == 101)
                {
                    dPr = Convert.ToDouble(clsGlobalVariables.Sizing.G_sOutletPressureNorm == "" ? "0.0" : clsGlobalVariables.Sizing.G_sOutletPressureNorm);
                    dPr = objUnitconv.convertPressure(dPr, clsGlobalVariables.Sizing.G_sOutletPressureUOM, "bar g");
                }
                // The Norm Kv follows the same rule: an empty string or "CNC*" counts as 0.
                dKvs = Convert.ToDouble(clsGlobalVariables.Sizing.G_sKvNorm == "" || clsGlobalVariables.Sizing.G_sKvNorm == "CNC*" ? "0.0" : clsGlobalVariables.Sizing.G_sKvNorm);
                // Reached only when the Norm box is checked, which the constructor never allows in
                // basic mode.
                objGraph.Calculate_P2Norm(ref dPerKvs,  ref htP2Min, ref htP2Max, ref htP2MinNorm, dPr, "Norm");
                List<KeyValuePair<double, double>> ListP2NormNormal = new List<KeyValuePair<double, double>>();
                foreach (System.Collections.DictionaryEntry sr in htP2MinNorm)
                {
                    ListP2NormNormal.Add(new KeyValuePair<double, double>(Convert.ToDouble(sr.Key), Convert.ToDouble(sr.Value)));
                }
                ((LineSeries)lineChart.Series[4]).ItemsSource = ListP2NormNormal;

                dRedConst1 = Math.Round((((double)htP2Min[dPerKvs[2]]) - (double)htP2Min[dPerKvs[4]]) / (dPerKvs[2] - dPerKvs[4]), 9);
                dRedConst2 = Convert.ToDouble(htP2MinNorm[dPerKvs[3]]) - dRedConst1 * Convert.ToDouble(dPerKvs[3]);
                dRedperKvs = dRedConst1 * dKvs + dRedConst2;   //Conversion to value
                List<KeyValuePair<double, double>> dNormKvsPoint = new List<KeyValuePair<double, double>>();
                dNormKvsPoint.Add(new KeyValuePair<double, double>(dKvs, dRedperKvs));
                ((ScatterSeries)lineChart.Series[9]).ItemsSource = dNormKvsPoint;

                if (Convert.ToInt32(clsGlobalVariables.ValveFinder.Instance().iRegulatorType) == 102)
                {
                    // Same difference as dConperKvs in the other cases, kept in its own variable
                    // for the Norm bar.
                    dFreqper = Convert.ToDouble(htP2Max[dValveKvs].ToString()) - Convert.ToDouble(htP2MinNorm[dPerKvs[3]].ToString());
                }
                else
                {
                    dFreqper = Convert.ToDouble(htP2Max[0.0].ToString()) - Convert.ToDouble(htP2MinNorm[dPerKvs[3]].ToString());
                }
                List<KeyValuePair<double, double>> dNormKvs = new List<KeyValuePair<double, double>>();
                // Bar at 120% of dValveKvsPer, so 12 for a value of 10.
                dNormKvs.Add(new KeyValuePair<double, double>(dFreqper, dValveKvsPer + (dValveKvsPer * 20) / 100));
                dNormKvs.Add(new KeyValuePair<double, double>(dFreqper, dValveKvsPer + (dValveKvsPer * 20) / 100));
                ((BarSeries)lineChart.Series[12]).ItemsSource = dNormKvs;
                lblNorm.Content = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resNorm, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
            }
            else if (cbxNorm.IsChecked==false)
            {
                ((BarSeries)lineChart.Series[12]).ItemsSource = null;
            }
            //X - axis
            List<KeyValuePair<double, double>> dListXAxis = new List<KeyValuePair<double, double>>();
            // Vertical line at dPerKvs[2], from 0 up to 96% of the htP2Max value at key
            // dPerKvs[6]. A value of 20 gives a top of 19.2.
            dListXAxis.Add(new KeyValuePair<double, double>(dPerKvs[2], 0.0));
            dListXAxis.Add(new KeyValuePair<double, double>(dPerKvs[2], Convert.ToDouble(htP2Max[dPerKvs[6]]) * 96 / 100));
          
            ((LineSeries)lineChart.Series[5]).ItemsSource = dListXAxis;

            List<KeyValuePair<double, double>> dListXAxis2 = new List<KeyValuePair<double, double>>();
            // Second vertical line, at dPerKvs[4], with the same height.
            dListXAxis2.Add(new KeyValuePair<double, double>(dPerKvs[4], 0.0));
            dListXAxis2.Add(new KeyValuePair<double, double>(dPerKvs[4], Convert.ToDouble(htP2Max[dPerKvs[6]]) * 96 / 100));
            ((LineSeries)lineChart.Series[6]).ItemsSource = dListXAxis2;


            List<KeyValuePair<double, double>> dListFreq2 = new List<KeyValuePair<double, double>>();
            List<KeyValuePair<double, double>> dListFreq3 = new List<KeyValuePair<double, double>>();
            // Both bars have key 5% of htP2Max at dPerKvs[6], so 1.0 for a value of 20. Type 102
            // puts 150% of dPerKvs[2] on series 13 and 105% of dPerKvs[4] on series 14. Type 101
            // swaps the slots, putting 150% of dPerKvs[4] on 13 and 105% of dPerKvs[2] on 14. For
            // dPerKvs[2] = 10, 150% gives 15.
            if (Convert.ToInt32(clsGlobalVariables.ValveFinder.Instance().iRegulatorType) == 102)
            {
                // Each bar list holds the same pair twice.
                dListFreq3.Add(new KeyValuePair<double, double>(Convert.ToDouble(htP2Max[dPerKvs[6]]) * 5 / 100, dPerKvs[2] * 150 / 100));
                dListFreq3.Add(new KeyValuePair<double, double>(Convert.ToDouble(htP2Max[dPerKvs[6]]) * 5 / 100, dPerKvs[2] * 150 / 100));
                ((BarSeries)lineChart.Series[13]).ItemsSource = dListFreq3;



                dListFreq2.Add(new KeyValuePair<double, double>(Convert.ToDouble(htP2Max[dPerKvs[6]]) * 5 / 100, dPerKvs[4] * 105 / 100));
                dListFreq2.Add(new KeyValuePair<double, double>(Convert.ToDouble(htP2Max[dPerKvs[6]]) * 5 / 100, dPerKvs[4] * 105 / 100));
                ((BarSeries)lineChart.Series[14]).ItemsSource = dListFreq2;

            }
            else if (Convert.ToInt32(clsGlobalVariables.ValveFinder.Instance().iRegulatorType) == 101)
            {
                // For type 101, series 13 takes dPerKvs[4] scaled by 150%, so 6 for a value of 4.
                dListFreq2.Add(new KeyValuePair<double, double>(Convert.ToDouble(htP2Max[dPerKvs[6]]) * 5 / 100, dPerKvs[4] * 150 / 100));
                dListFreq2.Add(new KeyValuePair<double, double>(Convert.ToDouble(htP2Max[dPerKvs[6]]) * 5 / 100, dPerKvs[4] * 150 / 100));
                ((BarSeries)lineChart.Series[13]).ItemsSource = dListFreq2;

                dListFreq3.Add(new KeyValuePair<double, double>(Convert.ToDouble(htP2Max[dPerKvs[6]]) * 5 / 100, dPerKvs[2] * 105 / 100));
                dListFreq3.Add(new KeyValuePair<double, double>(Convert.ToDouble(htP2Max[dPerKvs[6]]) * 5 / 100, dPerKvs[2] * 105 / 100));
                ((BarSeries)lineChart.Series[14]).ItemsSource = dListFreq3;
            }
           
           
            //Operating Pressure Range
            double dInMin = 9999;
            double dInMax = -9999;
            // Finds the smallest and largest key of htP2Max. If the table is empty, the seeds 9999
            // and -9999 remain and become the line ends.
            foreach (System.Collections.DictionaryEntry sr in htP2Max)
            {
                if (dInMin > Convert.ToDouble(sr.Key))
                    dInMin = Convert.ToDouble(sr.Key);

                if (dInMax < Convert.ToDouble(sr.Key))
                    dInMax = Convert.ToDouble(sr.Key);
            }
            List<KeyValuePair<double, double>> dListOpIngPresIn = new List<KeyValuePair<double, double>>();
            // Horizontal line at the ValveFinder inlet pressure across that key range. The value
            // is used as stored and is not passed through the unit conversion.
            dListOpIngPresIn.Add(new KeyValuePair<double, double>(dInMin,clsGlobalVariables.ValveFinder.Instance().dInletPressuer));
            dListOpIngPresIn.Add(new KeyValuePair<double, double>(dInMax, clsGlobalVariables.ValveFinder.Instance().dInletPressuer));
            ((LineSeries)lineChart.Series[15]).ItemsSource = dListOpIngPresIn;

            List<KeyValuePair<double, double>> dListOpIngPresOut = new List<KeyValuePair<double, double>>();
            // The outlet pressure line spans the same key range as the inlet line.
            dListOpIngPresOut.Add(new KeyValuePair<double, double>(dInMin,clsGlobalVariables.ValveFinder.Instance().dOutletPressuer));
            dListOpIngPresOut.Add(new KeyValuePair<double, double>(dInMax, clsGlobalVariables.ValveFinder.Instance().dOutletPressuer));
             ((LineSeries)lineChart.Series[16]).ItemsSource = dListOpIngPresOut;
              
            


        }

        /// <summary>
        /// The only way the chart picks up changed check boxes after the window has opened.
        /// </summary>
        private void btnGraph_Click(object sender, RoutedEventArgs e)
        {
            ShowChart();
        }

        /// <summary>
        /// Has no body; all setup runs in the constructor.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Checking or unchecking a box only forces a collection; it does not redraw until the
        /// button is pressed.
        /// </summary>
        private void cbxMax_Checked(object sender, RoutedEventArgs e)
        {
            GC.Collect();
        }

        private void cbxMin_Checked(object sender, RoutedEventArgs e)
        {
            GC.Collect();
        }

        private void cbxMax_Unchecked(object sender, RoutedEventArgs e)
        {
            GC.Collect();
        }

        /// <summary>
        /// Picks the window title by regulator type, formatting the resource string with the
        /// preferred culture and its symbol.
        /// </summary>
        private void SetUILanguage()
        {
            // Any exception while building the title is caught and ignored, which leaves the title
            // unchanged.
            try
            {
            // For types other than 102 and 101 the title is not set here.
            if (Convert.ToInt32(clsGlobalVariables.ValveFinder.Instance().iRegulatorType) == 102)
            {
                this.Title = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resBckPrsRegValve, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
            }
            else if (Convert.ToInt32(clsGlobalVariables.ValveFinder.Instance().iRegulatorType) == 101)
            {
                this.Title = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resPreRedValve, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
            }
            }
            catch (Exception) { }
        }
    }
}
