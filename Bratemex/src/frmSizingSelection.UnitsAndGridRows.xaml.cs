/*
 * Event handlers for the sizing selection window. They convert stored fluid properties when a unit
 * combo changes, colour noise and flashing-warning cells in the results grid, react to the first
 * inlet pressure entry, and set up the velocity-limit input mode. Each property is kept in a
 * two-column string array, with the value at [i,0] and its unit at [i,1] for slots 0 to 2.
 * Conversions always start from that stored pair, never from the rounded text on screen. Every
 * handler does nothing until bIsDataLoaded is true. When isCalculatedFlg is set, they call
 * SetBtnRecalculate_CmbBox so earlier results can be redone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using SGlobal;
using System.Windows.Controls.DataVisualization.Charting;
using System.Windows.Controls.DataVisualization;
using QuaroDor;

namespace Bratemex
{
    /// <summary>
    /// Interaction logic for frmSizingSelection.xaml
    /// </summary>    
    public partial class frmSizingSelection : Window
    {
        /// <summary>
        /// Converts each of the three density slots from the unit stored beside it into the newly
        /// chosen unit. A slot is skipped when its text box is empty or its stored value is empty
        /// or null.
        /// </summary>
        private void cboDensityUOM_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

            try
            {
                if (bIsDataLoaded)
                {
                    if (cboDensityUOM.SelectedValue != null)
                    {
                        clsGlobalVariables.objclsGlobalVariables.ResetMachineCurrentCulture();

                        if ((txtDensity1.Text != "") && (arrDensity[0, 0] != "" && arrDensity[0, 0] != null))
                        {
                            // dTempToCheck keeps the full-precision result for the array. The box
                            // shows a copy first rounded to 5 places and then trimmed again by
                            // GetNoOfDecimalPoints. For example, a result of 0.998234567 shows as
                            // at most 0.99823, but 0.998234567 is stored, so later unit changes do
                            // not build on rounded figures.
                            string dTempToCheck = objUnitconv.convertDensity(System.Convert.ToDouble(arrDensity[0, 0]), arrDensity[0, 1], cboDensityUOM.SelectedValue.ToString()).ToString();
                            txtDensity1.Text = System.Math.Round(objUnitconv.convertDensity(System.Convert.ToDouble(arrDensity[0, 0]), arrDensity[0, 1], cboDensityUOM.SelectedValue.ToString()), 5).ToString();
                            // GetNoOfDecimalPoints is given the already rounded displayed value,
                            // and its result is the number of places used for the final display.
                            txtDensity1.Text = System.Math.Round(System.Convert.ToDouble(txtDensity1.Text), GetNoOfDecimalPoints(System.Convert.ToDouble(txtDensity1.Text))).ToString();

                            // Only the value column is written here. The unit column still holds
                            // the old unit, which the conversions of the other slots read as their
                            // source unit.
                            arrDensity[0, 0] = dTempToCheck;
                        }
                        if ((txtDensity2.Text != "") && (arrDensity[1, 0] != "" && arrDensity[1, 0] != null))
                        {
                            string dTempToCheck = objUnitconv.convertDensity(System.Convert.ToDouble(arrDensity[1, 0]), arrDensity[1, 1], cboDensityUOM.SelectedValue.ToString()).ToString();
                            txtDensity2.Text = System.Math.Round(objUnitconv.convertDensity(System.Convert.ToDouble(arrDensity[1, 0]), arrDensity[1, 1], cboDensityUOM.SelectedValue.ToString()), 5).ToString();
                            txtDensity2.Text = System.Math.Round(System.Convert.ToDouble(txtDensity2.Text), GetNoOfDecimalPoints(System.Convert.ToDouble(txtDensity2.Text))).ToString();

                            arrDensity[1, 0] = dTempToCheck;
                        }
                        if ((txtDensity3.Text != "") && (arrDensity[2, 0] != "" && arrDensity[2, 0] != null))
                        {
                            string dTempToCheck = objUnitconv.convertDensity(System.Convert.ToDouble(arrDensity[2, 0]), arrDensity[2, 1], cboDensityUOM.SelectedValue.ToString()).ToString();
                            txtDensity3.Text = System.Math.Round(objUnitconv.convertDensity(System.Convert.ToDouble(arrDensity[2, 0]), arrDensity[2, 1], cboDensityUOM.SelectedValue.ToString()), 5).ToString();
                            txtDensity3.Text = System.Math.Round(System.Convert.ToDouble(txtDensity3.Text), GetNoOfDecimalPoints(System.Convert.ToDouble(txtDensity3.Text))).ToString();

                            arrDensity[2, 0] = dTempToCheck;
                        }

                        // The chosen unit becomes the global density unit. The data-changed flag
                        // is raised, and the PED and SRV results are marked as not calculated, so
                        // they count as out of date after a unit change.
                        clsGlobalVariables.Sizing.G_sRelDensityUOM = cboDensityUOM.SelectedValue.ToString();
                        clsGlobalVariables.objclsGlobalVariables.G_bIsDataChanged = true;

                        clsGlobalVariables.SafetyValve.IsPEDCalculated = false;
                        clsGlobalVariables.SafetyValve.IsSRVCalculated = false;

                        // All three unit cells are updated only after every slot has been
                        // converted. Setting them earlier would make later conversions treat the
                        // new unit as the source, and the values would not change.
                        arrDensity[0, 1] = arrDensity[1, 1] = arrDensity[2, 1] = cboDensityUOM.SelectedValue.ToString();
                    }
                    // This sits outside the null-selection check, so the recalculate state is
                    // refreshed even when no unit is selected.
                    if (isCalculatedFlg)
                    {
                        SetBtnRecalculate_CmbBox();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any parsing or conversion failure ends the handler here and shows the full
                // exception text. Slots converted before the failure keep their new values, while
                // the unit cells keep the old units.
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }

        /// <summary>
        /// Converts the three viscosity-or-Z slots into the newly selected viscosity unit, with the
        /// same store-full-precision and display-rounded pattern as the density handler. Whether a
        /// slot is converted depends on its text box and on the matching density slot, not on the
        /// viscosity array itself.
        /// </summary>
        private void cboAbsoluteViscosityUOM_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            double dDensity = 0;
            try
            {
                if (bIsDataLoaded)
                {
                    if (cboAbsoluteViscosityUOM.SelectedValue != null)
                    {
                        clsGlobalVariables.objclsGlobalVariables.ResetMachineCurrentCulture();

                        if ((txtAbsoluteViscosityOrZ1.Text != "") && (arrDensity[0, 0] != "" && arrDensity[0, 0] != null))
                        {
                            // The slot's density is first brought to kg/m3 and divided by 1000.
                            // For example, 998 kg/m3 becomes 0.998, the same figure as in g/cm3.
                            // That number is what convertViscosity receives as its density
                            // argument.
                            dDensity = 0;
                            dDensity = ((objUnitconv.convertDensity(System.Convert.ToDouble(arrDensity[0, 0]), arrDensity[0, 1], "kg/m3")) / 1000);
                            string dTempToCheck = objUnitconv.convertViscosity(System.Convert.ToDouble(arrViscosityOrCompressZ[0, 0]), arrViscosityOrCompressZ[0, 1], cboAbsoluteViscosityUOM.SelectedValue.ToString(), dDensity).ToString();
                            // Viscosity is rounded to 10 places before GetNoOfDecimalPoints trims
                            // it, where density was rounded to 5.
                            txtAbsoluteViscosityOrZ1.Text = System.Math.Round(objUnitconv.convertViscosity(System.Convert.ToDouble(arrViscosityOrCompressZ[0, 0]), arrViscosityOrCompressZ[0, 1], cboAbsoluteViscosityUOM.SelectedValue.ToString(), dDensity), 10).ToString();
                            txtAbsoluteViscosityOrZ1.Text = System.Math.Round(System.Convert.ToDouble(txtAbsoluteViscosityOrZ1.Text), GetNoOfDecimalPoints(System.Convert.ToDouble(txtAbsoluteViscosityOrZ1.Text))).ToString();

                            // The viscosity unit column is left unchanged until all three slots
                            // are done, because each conversion reads arrViscosityOrCompressZ[i,1]
                            // as its source unit.
                            arrViscosityOrCompressZ[0, 0] = dTempToCheck;
                        }
                        if ((txtAbsoluteViscosityOrZ2.Text != "") && (arrDensity[1, 0] != "" && arrDensity[1, 0] != null))
                        {
                            dDensity = 0;
                            dDensity = ((objUnitconv.convertDensity(System.Convert.ToDouble(arrDensity[1, 0]), arrDensity[1, 1], "kg/m3")) / 1000);
                            string dTempToCheck = objUnitconv.convertViscosity(System.Convert.ToDouble(arrViscosityOrCompressZ[1, 0]), arrViscosityOrCompressZ[1, 1], cboAbsoluteViscosityUOM.SelectedValue.ToString(), dDensity).ToString();
                            txtAbsoluteViscosityOrZ2.Text = System.Math.Round(objUnitconv.convertViscosity(System.Convert.ToDouble(arrViscosityOrCompressZ[1, 0]), arrViscosityOrCompressZ[1, 1], cboAbsoluteViscosityUOM.SelectedValue.ToString(), dDensity), 10).ToString();
                            txtAbsoluteViscosityOrZ2.Text = System.Math.Round(System.Convert.ToDouble(txtAbsoluteViscosityOrZ2.Text), GetNoOfDecimalPoints(System.Convert.ToDouble(txtAbsoluteViscosityOrZ2.Text))).ToString();

                            arrViscosityOrCompressZ[1, 0] = dTempToCheck;
                        }
                        if ((txtAbsoluteViscosityOrZ3.Text != "") && (arrDensity[2, 0] != "" && arrDensity[2, 0] != null))
                        {
                            dDensity = 0;
                            dDensity = ((objUnitconv.convertDensity(System.Convert.ToDouble(arrDensity[2, 0]), arrDensity[2, 1], "kg/m3")) / 1000);
                            string dTempToCheck = objUnitconv.convertViscosity(System.Convert.ToDouble(arrViscosityOrCompressZ[2, 0]), arrViscosityOrCompressZ[2, 1], cboAbsoluteViscosityUOM.SelectedValue.ToString(), dDensity).ToString();
                            txtAbsoluteViscosityOrZ3.Text = System.Math.Round(objUnitconv.convertViscosity(System.Convert.ToDouble(arrViscosityOrCompressZ[2, 0]), arrViscosityOrCompressZ[2, 1], cboAbsoluteViscosityUOM.SelectedValue.ToString(), dDensity), 10).ToString();
                            txtAbsoluteViscosityOrZ3.Text = System.Math.Round(System.Convert.ToDouble(txtAbsoluteViscosityOrZ3.Text), GetNoOfDecimalPoints(System.Convert.ToDouble(txtAbsoluteViscosityOrZ3.Text))).ToString();
                            arrViscosityOrCompressZ[2, 0] = dTempToCheck;
                        }

                        // This stores the new unit globally and flags the data as changed. The
                        // density unit in arrDensity[i,1] is not touched, because it was only used
                        // to normalise density for the conversion.
                        clsGlobalVariables.Sizing.G_sAbsoluteViscosityUOM = cboAbsoluteViscosityUOM.SelectedValue.ToString();

                        clsGlobalVariables.objclsGlobalVariables.G_bIsDataChanged = true;

                        arrViscosityOrCompressZ[0, 1] = arrViscosityOrCompressZ[1, 1] = arrViscosityOrCompressZ[2, 1] = cboAbsoluteViscosityUOM.SelectedValue.ToString();

                        // As with density, a viscosity unit change marks the PED and SRV results
                        // as not calculated.
                        clsGlobalVariables.SafetyValve.IsPEDCalculated = false;
                        clsGlobalVariables.SafetyValve.IsSRVCalculated = false;
                    }
                    if (isCalculatedFlg)
                    {
                        SetBtnRecalculate_CmbBox();
                    }

                    // The viscosity label is updated from the lower-cased unit text on every
                    // handled change, including when no slot held a value.
                    SetViscosityLabel(cboAbsoluteViscosityUOM.SelectedValue.ToString().ToLower());
                }
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }

        /// <summary>
        /// Runs as each grid row is realised. Rows whose GridColumnSettings.Calculations equals
        /// "Test" are hidden. With Hidden rather than Collapsed, the row still takes up its space
        /// in the layout.
        /// </summary>
        private void grdSizing_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            try
            {
                if (((GridColumnSettings)e.Row.Item).Calculations == "Test")
                {
                    e.Row.Visibility = System.Windows.Visibility.Hidden;
                }

                // Cell colouring only makes sense once results exist, so SetNoiseLimit runs for
                // each loading row only after a calculation.
                if (isCalculatedFlg == true)
                {
                    SetNoiseLimit(e);
                }
            }
            catch (Exception Ex)
            {
                frmMessageBox.ShowMsg(Ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }

        /// <summary>
        /// Colours result cells in grdSizing. Noise cells are coloured when the allowed sound level
        /// is below a computed noise value. Warning cells are coloured when the min, norm or max
        /// warning reads "Flashing". Noise cells always sit in grid item 4. Warning cells sit in
        /// item lstCount, which is 7 when the regulator type is 102 and 8 otherwise.
        /// </summary>
        private void SetNoiseLimit(System.Windows.Controls.DataGridRowEventArgs e)
        {
            if (clsGlobalVariables.ValveFinder.Instance().iRegulatorType == 102)
            {
                lstCount = 7;
            }
            else
            {
                lstCount = 8;  
            }
            
            try
            {
                // Min noise check. A value empty string, or one equal to "CNC*", is skipped;
                // anything else must parse as a number, or the catch below fires.
                if (clsGlobalVariables.Sizing.G_sNoiseMinValue != string.Empty)
                {
                    string resNoiseMinValue = clsGlobalVariables.Sizing.G_sNoiseMinValue;
                    // The '<' test is made on G_sNoiseMin, but the first character is removed from
                    // G_sNoiseMinValue. For example, a value of "<75" becomes "75" when
                    // G_sNoiseMin contains '<'.
                    if (clsGlobalVariables.Sizing.G_sNoiseMin.Contains('<') == true)
                    {
                        resNoiseMinValue = resNoiseMinValue.Remove(0, 1);
                    }

                    if (resNoiseMinValue != "CNC*")
                    {
                        // A dAllowSPLdba of 0 means no limit and never colours. Otherwise the cell
                        // is coloured when the limit is below the noise value. For example, with a
                        // limit of 70 and a value of 75, the cell is coloured.
                        if (clsGlobalVariables.UserPreferances.Instance().dAllowSPLdba != 0 && clsGlobalVariables.UserPreferances.Instance().dAllowSPLdba < Convert.ToDouble(resNoiseMinValue))
                        {
                            // The cell only changes while the loading row's Calculations text
                            // matches the localised resFlangeDia resource, formatted with the
                            // preferred culture symbol. The cell actually coloured is always in
                            // grid item 4, whatever row is loading.
                            if (((GridColumnSettings)e.Row.Item).Calculations == string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, global::Bratemex.LanguageResources.Resource.resFlangeDia, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol))
                            {
                                // Noise min
                                if (clsGlobalVariables.G_iProjectMode == 1)
                                {
                                    // The min column index depends on the project mode: column 2
                                    // in mode 1, column 3 in any other mode. Norm and max always
                                    // use columns 4 and 5.
                                    DataGridRow row = grdSizing.ItemContainerGenerator.ContainerFromItem(grdSizing.Items[4]) as DataGridRow;
                                    DataGridCell cell = grdSizing.Columns[2].GetCellContent(row).Parent as DataGridCell;
                                    cell.Background = (System.Windows.Media.Brush)new BrushConverter().ConvertFromString("#FFB7052d");
                                    cell.Foreground = System.Windows.Media.Brushes.White;
                                }
                                else
                                {
                                    DataGridRow row = grdSizing.ItemContainerGenerator.ContainerFromItem(grdSizing.Items[4]) as DataGridRow;
                                    DataGridCell cell = grdSizing.Columns[3].GetCellContent(row).Parent as DataGridCell;
                                    cell.Background = (System.Windows.Media.Brush)new BrushConverter().ConvertFromString("#FFB7052d");
                                    cell.Foreground = System.Windows.Media.Brushes.White;
                                }
                            }
                        }
                    }
                }

                // Norm noise check. It follows the same steps as the min check, with G_sNoiseNorm
                // deciding whether the leading character is removed, and it colours column 4 in
                // every project mode.
                if (clsGlobalVariables.Sizing.G_sNoiseNormValue != string.Empty)
                {
                    string resNoiseNormValue = clsGlobalVariables.Sizing.G_sNoiseNormValue;
                    if (clsGlobalVariables.Sizing.G_sNoiseNorm.Contains('<') == true)
                    {
                        resNoiseNormValue = resNoiseNormValue.Remove(0, 1);
                    }

                    if (resNoiseNormValue != "CNC*")
                    {
                        if (clsGlobalVariables.UserPreferances.Instance().dAllowSPLdba != 0 && clsGlobalVariables.UserPreferances.Instance().dAllowSPLdba < Convert.ToDouble(resNoiseNormValue))
                        {
                            if (((GridColumnSettings)e.Row.Item).Calculations == string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, global::Bratemex.LanguageResources.Resource.resFlangeDia, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol))
                            {
                                // Noise norm
                                DataGridRow row = grdSizing.ItemContainerGenerator.ContainerFromItem(grdSizing.Items[4]) as DataGridRow;
                                // GetCellContent works on the row container from
                                // ContainerFromItem. The container for item 4 has to be generated
                                // at this point for the cell to be found.
                                DataGridCell cell = grdSizing.Columns[4].GetCellContent(row).Parent as DataGridCell;
                                cell.Background = (System.Windows.Media.Brush)new BrushConverter().ConvertFromString("#FFB7052d");
                                cell.Foreground = System.Windows.Media.Brushes.White;
                            }
                        }
                    }
                }

                // Max noise check. It follows the same steps, with G_sNoiseMax deciding whether
                // the leading character is removed, and it colours column 5.
                if (clsGlobalVariables.Sizing.G_sNoiseMaxValue != string.Empty)
                {
                    string resNoiseMaxValue = clsGlobalVariables.Sizing.G_sNoiseMaxValue;
                    if (clsGlobalVariables.Sizing.G_sNoiseMax.Contains('<') == true)
                    {
                        resNoiseMaxValue = resNoiseMaxValue.Remove(0, 1);
                    }

                    if (resNoiseMaxValue != "CNC*")
                    {
                        if (clsGlobalVariables.UserPreferances.Instance().dAllowSPLdba != 0 && clsGlobalVariables.UserPreferances.Instance().dAllowSPLdba < Convert.ToDouble(resNoiseMaxValue))
                        {
                            if (((GridColumnSettings)e.Row.Item).Calculations == string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, global::Bratemex.LanguageResources.Resource.resFlangeDia, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol))
                            {
                                DataGridRow row = grdSizing.ItemContainerGenerator.ContainerFromItem(grdSizing.Items[4]) as DataGridRow;
                                DataGridCell cell = grdSizing.Columns[5].GetCellContent(row).Parent as DataGridCell;
                                cell.Background = (System.Windows.Media.Brush)new BrushConverter().ConvertFromString("#FFB7052d");
                                cell.Foreground = System.Windows.Media.Brushes.White;
                            }
                        }
                    }
                }

                // Min warning. Only the exact text "Flashing" leads to colouring, and only while
                // the hidden "Test" row is the one loading. The cell coloured is in item lstCount,
                // column 2 in project mode 1 and column 3 otherwise.
                if (clsGlobalVariables.Sizing.G_sWarningMin != string.Empty)
                {
                    string resWarningMin = clsGlobalVariables.Sizing.G_sWarningMin;
                    if (resWarningMin != "CNC*")
                    {
                        if (resWarningMin == "Flashing") 
                        {
                            if (((GridColumnSettings)e.Row.Item).Calculations == "Test")
                            {
                                if (clsGlobalVariables.G_iProjectMode == 1)
                                {
                                    DataGridRow row = grdSizing.ItemContainerGenerator.ContainerFromItem(grdSizing.Items[lstCount]) as DataGridRow;
                                    DataGridCell cell = grdSizing.Columns[2].GetCellContent(row).Parent as DataGridCell;
                                    cell.Background = (System.Windows.Media.Brush)new BrushConverter().ConvertFromString("#FFB7052d");
                                    cell.Foreground = System.Windows.Media.Brushes.White;
                                }
                                else
                                {
                                    DataGridRow row = grdSizing.ItemContainerGenerator.ContainerFromItem(grdSizing.Items[lstCount]) as DataGridRow;
                                    DataGridCell cell = grdSizing.Columns[3].GetCellContent(row).Parent as DataGridCell;
                                    cell.Background = (System.Windows.Media.Brush)new BrushConverter().ConvertFromString("#FFB7052d");
                                    cell.Foreground = System.Windows.Media.Brushes.White;
                                }
                            }
                        }
                    }
                }

                // Norm warning from G_sWarningNorm. It uses the same "Flashing" and "Test" row
                // conditions and colours column 4 of item lstCount.
                if (clsGlobalVariables.Sizing.G_sWarningNorm != string.Empty)
                {
                    string resWarningMin = clsGlobalVariables.Sizing.G_sWarningNorm;
                    if (resWarningMin != "CNC*")
                    {
                        if (resWarningMin == "Flashing")
                        {
                            if (((GridColumnSettings)e.Row.Item).Calculations == "Test")
                            {
                                DataGridRow row = grdSizing.ItemContainerGenerator.ContainerFromItem(grdSizing.Items[lstCount]) as DataGridRow;
                                DataGridCell cell = grdSizing.Columns[4].GetCellContent(row).Parent as DataGridCell;
                                cell.Background = (System.Windows.Media.Brush)new BrushConverter().ConvertFromString("#FFB7052d");
                                cell.Foreground = System.Windows.Media.Brushes.White;
                            }
                        }
                    }
                }

                // Max warning from G_sWarningMax, colouring column 5 of item lstCount. The brush
                // is built the same way as above, but cast with as, so a failed conversion gives
                // null instead of an exception.
                if (clsGlobalVariables.Sizing.G_sWarningMax != string.Empty)
                {
                    string resWarningMax = clsGlobalVariables.Sizing.G_sWarningMax;
                    if (resWarningMax != "CNC*")
                    {
                        if (resWarningMax == "Flashing")
                        {
                            if (((GridColumnSettings)e.Row.Item).Calculations == "Test")
                            {
                                DataGridRow row = grdSizing.ItemContainerGenerator.ContainerFromItem(grdSizing.Items[lstCount]) as DataGridRow;
                                DataGridCell cell = grdSizing.Columns[5].GetCellContent(row).Parent as DataGridCell;
                                cell.Background = new BrushConverter().ConvertFromString("#FFB7052d") as SolidColorBrush;
                                cell.Foreground = Brushes.White;
                            }
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                // A failure at any step stops the rest of the checks. Cells already coloured stay
                // coloured.
                frmMessageBox.ShowMsg(Ex.ToString(), "SetNoiseLimit", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }

        /// <summary>
        /// Handles leaving the first inlet pressure box. The full update runs only when the text or
        /// the selected unit differs from the stored pair in arrInletPressure row 0.
        /// OnInletPressureLeave(1) still runs on every leave once data is loaded.
        /// </summary>
        private void txtInletPressure1_LostFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                if (bIsDataLoaded)
                {
                    if (txtInletPressure1.Text != arrInletPressure[0, 0] || arrInletPressure[0, 1] != cboInletPressureUOM.SelectedValue.ToString())
                    {
                        setDecimalText(txtInletPressure1);
                        // The current fluid type is copied into the three previous-type fields
                        // before DetermineFluidType(1) recomputes it. The check further down
                        // depends on this snapshot to notice a change of fluid state.
                        sPrevFluidType = sPrevFluidTypeForSimilar = sPrevFluidTypeTemp = clsGlobalVariables.Sizing.G_sInputFluidType;
                        if (clsGlobalVariables.objclsGlobalVariables.CurrentCulture.NumberFormat.NumberDecimalSeparator == "," && txtInletPressure1.Text.Contains("."))
                        {
                            txtInletPressure1.Text = txtInletPressure1.Text.Replace(".", ",");
                        }

                        arrInletPressure[0, 0] = txtInletPressure1.Text;
                        arrInletPressure[0, 1] = cboInletPressureUOM.SelectedValue.ToString();

                        // Project mode 1 sets the velocity limit from this one parsed pressure and
                        // its unit. Modes 2 and 3 pass the whole pressure array to the expert-mode
                        // routine. Any other mode, or an empty box, skips both.
                        if (txtInletPressure1.Text != "" && clsGlobalVariables.G_iProjectMode == 1)
                        {
                            SetVelocityLimit(txtPipeSizeOrVelocity1, System.Convert.ToDouble(arrInletPressure[0, 0]), arrInletPressure[0, 1]);
                        }
                        else if (txtInletPressure1.Text != "")
                        {
                            if (clsGlobalVariables.G_iProjectMode == 2 || clsGlobalVariables.G_iProjectMode == 3)
                            {
                                SetVelocityLimit_ExpertMode(txtPipeSizeOrVelocity1, arrInletPressure);
                            }
                        }

                        DetermineFluidType(1);
                        // A non-empty pressure becomes the global minimum inlet pressure. An empty
                        // one clears the slot-0 critical pressure or molecular weight, density,
                        // vapour pressure or specific heat ratio, and viscosity or Z, in both the
                        // boxes and their arrays, since those were tied to the removed pressure.
                        if (txtInletPressure1.Text != "")
                        {
                            clsGlobalVariables.Sizing.G_sInletPressureMin = txtInletPressure1.Text;
                        }
                        else
                        {
                            txtCriticalPressureOrMolecularWt1.Text = arrcriticalPressureOrMoleculatwt[0, 0] = string.Empty;
                            txtDensity1.Text = arrDensity[0, 0] = string.Empty;
                            txtVapourPressure1.Text = arrVapourPressureOrSpecificHeatRatio[0, 0] = string.Empty;
                            txtAbsoluteViscosityOrZ1.Text = arrViscosityOrCompressZ[0, 0] = string.Empty;
                        }

                        // The notice appears only if any flowrate is filled and the fluid type
                        // changed from a non-empty earlier type. Changes between Liquid and
                        // Supercritical, or between Steam and Vapour in either direction, are
                        // exempt.
                        if (txtTotalFlowrate1.Text != "" || txtTotalFlowrate2.Text != "" || txtTotalFlowrate3.Text != "")
                        {
                            if (sPrevFluidTypeTemp != clsGlobalVariables.Sizing.G_sInputFluidType && sPrevFluidTypeTemp != "")
                            {
                                if (!(sPrevFluidTypeTemp == clsGlobalVariables.e_FluidType.Liquid.ToString() && clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Supercritical.ToString()))
                                {
                                    if (!(sPrevFluidTypeTemp == clsGlobalVariables.e_FluidType.Supercritical.ToString() && clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Liquid.ToString()))
                                    {
                                        if (!(sPrevFluidTypeTemp == clsGlobalVariables.e_FluidType.Steam.ToString() && clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Vapour.ToString()))
                                        {
                                            if (!(sPrevFluidTypeTemp == clsGlobalVariables.e_FluidType.Vapour.ToString() && clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Steam.ToString()))
                                            {
                                                // Pending Windows Forms messages are processed
                                                // before the modal notice opens.
                                                System.Windows.Forms.Application.DoEvents();
                                                // The notice says a unit was picked for the new
                                                // fluid state and that the flowrate numbers were
                                                // left unconverted.
                                                frmMessageBox.ShowMsg("Fluid state changed and appropriate UOM has been set, flowrate value not converted.", "Flow Rate", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Info);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    OnInletPressureLeave(1);
                }
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }

        /// <summary>
        /// Switches the pipe section to velocity-limit input. The inlet and outlet pipe size combos
        /// stay visible but disabled, and the selection flag is stored globally as "0". Unlike the
        /// other handlers, this one has no try/catch, so a failed parse or a null selected unit is
        /// not caught here.
        /// </summary>
        private void rbVelocityLimit_Checked(object sender, RoutedEventArgs e)
        {
            if (bIsDataLoaded)
            {
                if (isCalculatedFlg)
                {
                    SetBtnRecalculate_CmbBox();
                }

                cboInletPipeSize.Visibility = System.Windows.Visibility.Visible;
                cboOutletPipeSize.Visibility = System.Windows.Visibility.Visible;

                cboInletPipeSize.IsEnabled = false;
                cboOutletPipeSize.IsEnabled = false;

                // Box 3 is hidden here and is only shown again below for fluids other than liquid
                // or supercritical.
                txtPipeSizeOrVelocity1.IsEnabled = txtPipeSizeOrVelocity3.IsEnabled = true;
                txtPipeSizeOrVelocity3.Visibility = System.Windows.Visibility.Hidden;
                clsGlobalVariables.Sizing.G_sIsSelected_VelocityLimitOrPipeSize = "0";

                // Liquid and supercritical fluids use one velocity value, so box 1 is widened to
                // 175 and spans 3 grid columns while boxes 2 and 3 are hidden. Other fluids show a
                // narrow box 1 next to box 3, holding two values from array slots 0 and 2.
                if (clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Liquid.ToString() || clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Supercritical.ToString())
                {
                    txtPipeSizeOrVelocity1.Visibility = System.Windows.Visibility.Visible;
                    txtPipeSizeOrVelocity1.Width = 175;
                    Grid.SetColumnSpan(txtPipeSizeOrVelocity1, 3);
                    txtPipeSizeOrVelocity2.Visibility = System.Windows.Visibility.Hidden;
                    txtPipeSizeOrVelocity3.Visibility = System.Windows.Visibility.Hidden;
                }
                else
                {
                    txtPipeSizeOrVelocity1.Width = 55;
                    txtPipeSizeOrVelocity1.Visibility = System.Windows.Visibility.Visible;
                    txtPipeSizeOrVelocity3.Visibility = System.Windows.Visibility.Visible;
                }

                // The displayed velocities are converted only when the selected unit differs from
                // the previous global velocity unit. "m/s" goes through convertVelocityToMetric
                // and "ft/s" through convertVelocityFromMetric. Any other unit text changes
                // nothing.
                string sPrevUOM = clsGlobalVariables.Sizing.G_sVelocityUOM;
                if (cboVelocityOrPipeSizeUOM.SelectedValue.ToString() == "m/s" && sPrevUOM != cboVelocityOrPipeSizeUOM.SelectedValue.ToString())
                {
                    if (txtPipeSizeOrVelocity1.Text != "")
                    {
                        txtPipeSizeOrVelocity1.Text = objUnitconv.convertVelocityToMetric(System.Convert.ToDouble(arrVelocityLimit[0, 0]), arrVelocityLimit[0, 1]).ToString();
                    }
                    if (txtPipeSizeOrVelocity3.Text != "" && sFlowrateUom == clsGlobalVariables.e_FluidType.Liquid.ToString())
                    {
                        // Box 3 is converted only when sFlowrateUom equals the Liquid name, and it
                        // uses the unit in arrVelocityLimit[0,1] rather than [2,1].
                        txtPipeSizeOrVelocity3.Text = objUnitconv.convertVelocityToMetric(System.Convert.ToDouble(arrVelocityLimit[2, 0]), arrVelocityLimit[0, 1]).ToString();
                    }
                    // Only the text boxes and the global unit change here. arrVelocityLimit keeps
                    // its earlier values and units.
                    clsGlobalVariables.Sizing.G_sVelocityUOM = cboVelocityOrPipeSizeUOM.SelectedValue.ToString();
                }
                else if (cboVelocityOrPipeSizeUOM.SelectedValue.ToString() == "ft/s" && sPrevUOM != cboVelocityOrPipeSizeUOM.SelectedValue.ToString())
                {
                    if (txtPipeSizeOrVelocity1.Text != "")
                    {
                        txtPipeSizeOrVelocity1.Text = objUnitconv.convertVelocityFromMetric(System.Convert.ToDouble(arrVelocityLimit[0, 0]), arrVelocityLimit[0, 1]).ToString();
                    }
                    if (txtPipeSizeOrVelocity3.Text != "" && sFlowrateUom == clsGlobalVariables.e_FluidType.Liquid.ToString())
                    {
                        txtPipeSizeOrVelocity3.Text = objUnitconv.convertVelocityFromMetric(System.Convert.ToDouble(arrVelocityLimit[2, 0]), arrVelocityLimit[0, 1]).ToString();
                    }
                    clsGlobalVariables.Sizing.G_sVelocityUOM = cboVelocityOrPipeSizeUOM.SelectedValue.ToString();
                }

                imgVelocityLimitInfo.Visibility = System.Windows.Visibility.Visible;
                // This clears the value and unit of the first inlet pipe size PED entry, because a
                // pipe size no longer applies in velocity-limit mode.
                arrInletPipeSizePED[0, 1] = arrInletPipeSizePED[0, 0] = "";
                clsGlobalVariables.objclsGlobalVariables.G_bIsDataChanged = true;

                // The global minimum and maximum velocity limits come from array slots 0 and 2,
                // not from the text shown in the boxes.
                clsGlobalVariables.Sizing.G_sVelocityLimitMin = arrVelocityLimit[0, 0];
                clsGlobalVariables.Sizing.G_sVelocityLimitMax = arrVelocityLimit[2, 0];
            }
        }
    }
}
