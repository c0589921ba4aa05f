/*
 * Builds the pipe-size and sizing-grid state of the sizing window from per-condition input arrays
 * (rows 0 to 2) and from text boxes. SetPipeSizeComboAfterCalculation turns velocity limits into
 * inlet and outlet pipe sizes, selects them in the combo boxes, copies them into the shared arrays
 * and global Sizing fields, and may call GetPipeExtension. The three BindSizingGrid methods
 * rebuild lstCalculation from the parallel Calculation and CalculationUoms arrays and bind it to
 * grdSizing. The RESET variant shows labels only, basic mode shows one value column, and expert
 * mode shows three. Each method catches its own exceptions and reports them through frmMessageBox
 * rather than rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace Bratemex
{
    public partial class frmSizingSelection : Window
    {
        #region Private methods

        /// <summary>
        /// Returns true when row txtNo has an inlet pressure but at least one of the four
        /// fluid-property entries in that row is null or "". It returns false when the inlet
        /// pressure is blank, when all four properties are filled, or after an exception. txtNo is
        /// 1-based, so txtNo 2 checks row index 1. A txtNo outside the array bounds throws
        /// IndexOutOfRangeException, which is caught, shown, and ends in false.
        /// </summary>
        private bool ValidateEmptyFluidProperties_Basic_ExpertMode(int txtNo)
        {
            try
            {
                // A row with no inlet pressure is treated as unused, so its missing properties are
                // never reported.
                if (arrInletPressure[txtNo - 1, 0] != null && arrInletPressure[txtNo - 1, 0] != "")
                {
                    if (arrVapourPressureOrSpecificHeatRatio[txtNo - 1, 0] == null || arrVapourPressureOrSpecificHeatRatio[txtNo - 1, 0] == "")
                    {
                        return true;
                    }

                    if (arrcriticalPressureOrMoleculatwt[txtNo - 1, 0] == null || arrcriticalPressureOrMoleculatwt[txtNo - 1, 0] == "")
                    {
                        return true;
                    }

                    if (arrDensity[txtNo - 1, 0] == null || arrDensity[txtNo - 1, 0] == "")
                    {
                        return true;
                    }

                    if (arrViscosityOrCompressZ[txtNo - 1, 0] == null || arrViscosityOrCompressZ[txtNo - 1, 0] == "")
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }

            // Reached when the row is blank, complete, or an exception was shown.
            return false;
        }

        /// <summary>
        /// This function used to set the Pipe Size Combobox.
        /// </summary>
        private void SetPipeSizeComboAfterCalculation()
        {
            // Receives the combo value that GetPipeSizeFromDatabase picks. It is reset between the
            // inlet and outlet lookups.
            double dSelectedPipeSize = 0;
            double dInletPipeSize = 0, dOutletPipeSize = 0;
            
            try
            {
                // This guard makes the recalculation run only while the flag differs from "1".
                // Setting the flag before any conversion means a later exception still leaves it
                // at "1", so repeat calls skip the body until other code changes the flag.
                if (SGlobal.clsGlobalVariables.Sizing.G_sIsSelected_VelocityLimitOrPipeSize != "1")
                {
                    SGlobal.clsGlobalVariables.Sizing.G_sIsSelected_VelocityLimitOrPipeSize = "1";

                    string sInPipeSizeUOM = "";
                    string sOutPipeSizeUOM = "";

                    double dPipeSize = 0;
                    double dPipeSize2 = 0;
                    
                    // Mode 1 uses a single condition: row 0 for inlet pressure and temperature,
                    // and row index 2 for outlet pressure.
                    if (SGlobal.clsGlobalVariables.G_iProjectMode == 1)
                    {
                        DeterminePipeSizeFromVelocityLimit(ref dPipeSize,
                                                           Convert.ToDouble(txtPipeSizeOrVelocity1.Text), 1,
                                                           Convert.ToDouble(arrInletPressure[0, 0]), arrInletPressure[0, 1],
                                                           Convert.ToDouble(arrTemperature[0, 0].Replace("(Sat)", "")), arrTemperature[0, 1]);

                        dInletPipeSize = dPipeSize;

                        // For gas and steam, the outlet size uses the second velocity limit in
                        // txtPipeSizeOrVelocity3.
                        if ((SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.Gas.ToString())
                             || (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.Steam.ToString()))
                        {
                            DeterminePipeSizeFromVelocityLimit(ref dPipeSize2,
                                                           Convert.ToDouble(txtPipeSizeOrVelocity3.Text), 1,
                                                           Convert.ToDouble(arrOutletPressure[2, 0]), arrOutletPressure[2, 1],
                                                           Convert.ToDouble(arrTemperature[0, 0].Replace("(Sat)", "")), arrTemperature[0, 1]);

                            dOutletPipeSize = dPipeSize2;
                        }
                        else if ((SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.Water.ToString()) 
                            || (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.Liquid.ToString()))
                        {
                            DeterminePipeSizeFromVelocityLimit(ref dPipeSize2,
                                                            Convert.ToDouble(txtPipeSizeOrVelocity1.Text), 1,
                                                           Convert.ToDouble(arrOutletPressure[2, 0]), arrOutletPressure[2, 1],
                                                           Convert.ToDouble(arrTemperature[0, 0].Replace("(Sat)", "")), arrTemperature[0, 1]);

                            dOutletPipeSize = dPipeSize2;
                        }
                    }
                    else if ((SGlobal.clsGlobalVariables.G_iProjectMode == 2) || (SGlobal.clsGlobalVariables.G_iProjectMode == 3))
                    {

                        // Modes 2 and 3 size every filled row and keep the largest result. For
                        // example, inlet results of 40, 65 and 50 give dInletPipeSize 65. A row
                        // with empty inlet pressure is skipped for both inlet and outlet.
                        for (int i = 0; i < 3; i++)
                        {
                            if (arrInletPressure[i, 0] != null && arrInletPressure[i, 0] != string.Empty)
                            {
                                DeterminePipeSizeFromVelocityLimit(ref dPipeSize,
                                                            Convert.ToDouble(txtPipeSizeOrVelocity1.Text), (i + 1),
                                                            Convert.ToDouble(arrInletPressure[i, 0]), arrInletPressure[i, 1],
                                                            Convert.ToDouble(arrTemperature[i, 0].Replace("(Sat)", "")), arrTemperature[i, 1]);

                                // The max starts from 0, so the first filled row always replaces
                                // it.
                                dInletPipeSize = Math.Max(dPipeSize, dInletPipeSize);

                                if ((SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.Gas.ToString())
                                    || (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.Steam.ToString()))
                                {
                                    DeterminePipeSizeFromVelocityLimit(ref dPipeSize2,
                                                                   Convert.ToDouble(txtPipeSizeOrVelocity3.Text), (i + 1),
                                                                   Convert.ToDouble(arrOutletPressure[i, 0]), arrOutletPressure[i, 1],
                                                                   Convert.ToDouble(arrTemperature[i, 0].Replace("(Sat)", "")), arrTemperature[i, 1]);

                                    dOutletPipeSize = Math.Max(dPipeSize2, dOutletPipeSize);
                                }
                                else if ((SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.Water.ToString())
                                     || (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.Liquid.ToString()))
                                {
                                    DeterminePipeSizeFromVelocityLimit(ref dPipeSize2,
                                                                    Convert.ToDouble(txtPipeSizeOrVelocity1.Text), (i + 1),
                                                                   Convert.ToDouble(arrOutletPressure[i, 0]), arrOutletPressure[i, 1],
                                                                   Convert.ToDouble(arrTemperature[i, 0].Replace("(Sat)", "")), arrTemperature[i, 1]);

                                    dOutletPipeSize = Math.Max(dPipeSize2, dOutletPipeSize);
                                }
                            }
                        }
                    }
                    
                    // The largest raw sizes are handed over in dPipeSize and dPipeSize2 because
                    // GetPipeSizeFromDatabase takes its inputs by ref.
                    dPipeSize = dInletPipeSize;
                    dPipeSize2 = dOutletPipeSize;

                    // GetPipeSizeFromDatabase leaves in dSelectedPipeSize the value that is then
                    // assigned as the inlet combo's SelectedValue.
                    GetPipeSizeFromDatabase(ref dPipeSize, ref sInPipeSizeUOM, ref dSelectedPipeSize);
                    cboInletPipeSize.SelectedValue = dSelectedPipeSize;
                    // Cleared so the outlet lookup starts from the same zero value that the inlet
                    // lookup did.
                    dSelectedPipeSize = 0;


                    GetPipeSizeFromDatabase(ref dPipeSize2, ref sOutPipeSizeUOM, ref dSelectedPipeSize);
                    cboOutletPipeSize.SelectedValue = dSelectedPipeSize;

                    //displaying pipe size values
                    arrPipeSize[0, 0] = arrInletPipeSizePED[0, 0] = cboInletPipeSize.SelectedValue.ToString(); 
                    arrPipeSize[0, 1] = cboOutletPipeSize.SelectedValue.ToString();
                    // The PED unit slot takes the global pipe-size unit, not the UOM strings
                    // returned by the lookups.
                    arrInletPipeSizePED[0, 1] = SGlobal.clsGlobalVariables.Sizing.G_sPipeSizeUOM;
                    
        
                    // The global min/max pair holds the inlet size as min and the outlet size as
                    // max.
                    SGlobal.clsGlobalVariables.Sizing.G_sPipeSizeMin = (string)arrPipeSize[0, 0];
                    SGlobal.clsGlobalVariables.Sizing.G_sPipeSizeMax = (string)arrPipeSize[0, 1];
                    // GetPipeExtension runs only for regulator type "101". It is called before
                    // rbPipeSize is checked, and it acts only while rbVelocityLimit reads as
                    // checked.
                    if (comboxRegulatorType.SelectedValue.ToString() == "101")
                        GetPipeExtension();
                    rbPipeSize.IsChecked = true;
                }
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }

        /// <summary>
        /// Records a pipe-extension warning when sizing by velocity limit has produced different
        /// inlet and outlet combo selections.
        /// </summary>
        private void GetPipeExtension()
        {
            double dPipeSizeInMM = 0.0;
            double dOutBoundPipeSize = 0;
            string sInPipeSizeUOM = "";
            try
            {
                // IsChecked is a nullable bool, so comparing it with true treats null as not
                // checked.
                if (rbVelocityLimit.IsChecked == true)
                {
                    // The two selections are compared as strings. Equal values such as "50" and
                    // "50" add no warning.
                    if (cboInletPipeSize.SelectedValue.ToString() != cboOutletPipeSize.SelectedValue.ToString())
                    {
                        dOutBoundPipeSize = Convert.ToDouble(cboOutletPipeSize.SelectedValue);
                        // The outlet selection goes in as the third argument. Whatever the call
                        // leaves in dPipeSizeInMM becomes the stored extension text.
                        GetPipeSizeFromDatabase(ref dPipeSizeInMM, ref sInPipeSizeUOM, ref dOutBoundPipeSize);
                        // WarningsId is a comma-separated string. The substring test keeps "4,"
                        // from being appended twice, so the extension text is set only on the
                        // first append.
                        if (!SGlobal.clsGlobalVariables.objclsGlobalVariables.WarningsId.Contains("4"))
                        {
                            SGlobal.clsGlobalVariables.objclsGlobalVariables.WarningsId += "4,";
                            // Concatenation formats the double with the current culture, for
                            // example 80 gives "80 mm".
                            SGlobal.clsGlobalVariables.Sizing.G_sPipeExtension = dPipeSizeInMM + " mm";                              
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }

        /// <summary>
        /// This function is used to bind below sizing page
        /// with empty consistnt values
        /// </summary>
        private void BindSizingGrid_RESET()
        {
            try
            {
                // A new list is built on each call so that the grid receives a fresh ItemsSource
                // instead of a mutated one.
                lstCalculation = new List<GridColumnSettings>();

                // Calculation and CalculationUoms are parallel arrays read with the same index, so
                // CalculationUoms must be at least as long as Calculation.
                for (int i = 0; i < Calculation.Length; i++)
                {
                    // Labels are compared with the localized warning and reduction-ratio texts,
                    // formatted with the preferred culture and language symbol. Both rows are left
                    // out of the blank grid.
                    if (Calculation[i] != string.Format((IFormatProvider)SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resWarning, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol))
                    {
                        if (Calculation[i] != string.Format((IFormatProvider)SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resReductionRatio, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol))
                        {
                            lstCalculation.Add(new GridColumnSettings(Calculation[i], CalculationUoms[i]));
                        }
                    }
                }

                // If an exception occurs earlier, this assignment is skipped and the grid keeps
                // its previous source.
                grdSizing.ItemsSource = lstCalculation;
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }

        /// <summary>
        /// This function is used to bind bottom sizing page, which shows 
        /// sizing calculations for inlet, outlet and flow conditions.
        /// (in case of expert mode with ALL values)
        /// </summary>
        /// <param name="ALLvalues"></param>
        private void BindSizingGrid_ExpertMode(string[][] ALLvalues)
        {
            try
            {
                lstCalculation = new List<GridColumnSettings>();

                for (int i = 0; i < Calculation.Length; i++)
                {
                    // For liquid and water, the warning row is kept only when at least one of the
                    // three columns has text. The continue stops it from reaching the general
                    // checks below.
                    if ((SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.Liquid.ToString())
                        || (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.Water.ToString()))
                    {
                        if (Calculation[i] == string.Format((IFormatProvider)SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resWarning, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol))
                        {
                            if (ALLvalues[0][i] != "" || ALLvalues[1][i] != "" || ALLvalues[2][i] != "")
                            {
                                lstCalculation.Add(new GridColumnSettings(Calculation[i], CalculationUoms[i], ALLvalues[0][i], ALLvalues[1][i], ALLvalues[2][i]));
                            }
                            continue;
                        }
                    }

                    // For gas and steam, the warning row never appears, because this check drops
                    // it.
                    if (Calculation[i] != string.Format((IFormatProvider)SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resWarning, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol))
                    {
                        // The reduction-ratio row is dropped only when the ValveFinder regulator
                        // type is 102. Every other row passes this test.
                        if (Calculation[i] != string.Format((IFormatProvider)SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resReductionRatio, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol)
                            || SGlobal.clsGlobalVariables.ValveFinder.Instance().iRegulatorType != 102)
                        {
                            // The label is compared with the literal "Flange Diameter", not a
                            // localized resource. When the pipe-size unit is "in", its unit text
                            // is replaced by "(inches)".
                            if (Calculation[i] ==  "Flange Diameter" && SGlobal.clsGlobalVariables.Sizing.G_sPipeSizeUOM == "in")
                            {
                                lstCalculation.Add(new GridColumnSettings(Calculation[i], "(inches)", ALLvalues[0][i], ALLvalues[1][i], ALLvalues[2][i]));
                            }
                            else 
                                lstCalculation.Add(new GridColumnSettings(Calculation[i], CalculationUoms[i], ALLvalues[0][i], ALLvalues[1][i], ALLvalues[2][i]));
                        }
                    }
                }

                //for end border
                lstCalculation.Add(new GridColumnSettings("Test", "", ""));

                grdSizing.ItemsSource = lstCalculation;
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }

        /// <summary>
        /// This function is used to bind bottom sizing page, which shows 
        /// sizing calculations for inlet, outlet and flow conditions.
        /// (in case of basic mode with single inlet pressure value)
        /// </summary>
        /// <param name="ALLvalues"></param>
        private void BindSizingGrid_BasicMode(string[][] ALLvalues)
        {
            try
            {
                lstCalculation = new List<GridColumnSettings>();

                for (int i = 0; i < Calculation.Length; i++)
                {
                    if ((SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.Liquid.ToString())
                        || (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.Water.ToString()))
                    {
                        // For liquid and water, the warning row is shown only when the single
                        // value column has text.
                        if (Calculation[i] == string.Format((IFormatProvider)SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resWarning, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol))
                        {
                            if (ALLvalues[0][i] != "")
                            {
                                lstCalculation.Add(new GridColumnSettings(Calculation[i], CalculationUoms[i], ALLvalues[0][i]));
                            }
                            continue;
                        }
                    }

                    // Warning rows of other fluid types, and the reduction-ratio row for regulator
                    // type 102, are filtered here just as in expert mode.
                    if (Calculation[i] != string.Format((IFormatProvider)SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resWarning, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol))
                    {
                        if (Calculation[i] != string.Format((IFormatProvider)SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resReductionRatio, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol)
                            || SGlobal.clsGlobalVariables.ValveFinder.Instance().iRegulatorType != 102)
                        {  
                            // This uses the same literal "Flange Diameter" match and "(inches)"
                            // unit override as expert mode.
                            if (Calculation[i] == "Flange Diameter" && SGlobal.clsGlobalVariables.Sizing.G_sPipeSizeUOM == "in")
                            {
                                lstCalculation.Add(new GridColumnSettings(Calculation[i], "(inches)", ALLvalues[0][i]));
                            }
                            else
                                lstCalculation.Add(new GridColumnSettings(Calculation[i], CalculationUoms[i], ALLvalues[0][i]));
                        }    
                    }
                }

                //for end border
                lstCalculation.Add(new GridColumnSettings("Test", "", ""));

                grdSizing.ItemsSource = lstCalculation;
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }

        /// <summary>
        /// This function used to determine reduction ratio for below
        /// mentioned conditions.
        /// 1. In Expert mode, we will be having values irrespective of inlet
        ///    outlet and flow condition based on the user input.
        /// 2.In Basic mode, with inlet pressure we will be having 3 outlet 
        ///    pressures calulated on inlet, outlet, flow conditions.
        ///    In this case, we will take inlet presure defined by user and 
        ///    last outlet condition's outlet pressure, which will always be
        ///    calculated & available after above conditions evaluation.
        /// </summary>
        /// <param name="txtNo"></param>
        /// <returns></returns>
        private double CalculateReductionRatio(int txtNo)
        {
            double dInP = 0.0;
            double dOutP = 0.0;
            double dReducRatio = 0.0;

            try
            {
                // Mode 1 reads txtInletPressure3 and txtOutletPressure1 without unit conversion,
                // and only when both have text. Otherwise both pressures stay 0.
                if (SGlobal.clsGlobalVariables.G_iProjectMode == 1) //single value
                {
                    if ((txtInletPressure3.Text != string.Empty) && (txtOutletPressure1.Text != string.Empty))
                    {
                        dInP = Convert.ToDouble(txtInletPressure3.Text);
                        dOutP = Convert.ToDouble(txtOutletPressure1.Text);
                    }
                }
                else if ((SGlobal.clsGlobalVariables.G_iProjectMode == 2) || (SGlobal.clsGlobalVariables.G_iProjectMode == 3)) //multiple input
                {
                    // In modes 2 and 3, txtNo selects one of three text-box pairs. Any other txtNo
                    // leaves both pressures at 0.
                    switch (txtNo)
                    {
                        case 1:
                            if (txtInletPressure1.Text != string.Empty)
                            {
                                // Both values of the pair are converted from the unit in
                                // cboInletPressureUOM to "bar g" before dividing, so the ratio is
                                // taken in one unit.
                                dInP = ConvertPressure(Convert.ToDouble(txtInletPressure1.Text), cboInletPressureUOM.SelectedValue.ToString(), "bar g");
                            }

                            if (txtOutletPressure1.Text != string.Empty)
                            {
                                dOutP = ConvertPressure(Convert.ToDouble(txtOutletPressure1.Text), cboInletPressureUOM.SelectedValue.ToString(), "bar g");
                            }
                            break;

                        case 2:
                            if (txtInletPressure2.Text != string.Empty)
                            {
                                dInP = ConvertPressure(Convert.ToDouble(txtInletPressure2.Text), cboInletPressureUOM.SelectedValue.ToString(), "bar g");
                            }

                            if (txtOutletPressure2.Text != string.Empty)
                            {
                                dOutP = ConvertPressure(Convert.ToDouble(txtOutletPressure2.Text), cboInletPressureUOM.SelectedValue.ToString(), "bar g");
                            }
                            break;

                        case 3:
                            if (txtInletPressure3.Text != string.Empty)
                            {
                                dInP = ConvertPressure(Convert.ToDouble(txtInletPressure3.Text), cboInletPressureUOM.SelectedValue.ToString(), "bar g");
                            }

                            if (txtOutletPressure3.Text != string.Empty)
                            {
                                dOutP = ConvertPressure(Convert.ToDouble(txtOutletPressure3.Text), cboInletPressureUOM.SelectedValue.ToString(), "bar g");
                            }
                            break;
                    }
                }

                // This is double division, so it never throws. An empty outlet field leaves dOutP
                // at 0, which gives positive infinity, or NaN when the inlet is also 0.
                dReducRatio = Math.Round(dInP / dOutP, 3);
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }

            // Returns 0.0 whenever the division line was not reached.
            return dReducRatio;
        }

        #endregion
    }
}
