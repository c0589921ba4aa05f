/*
 * Fills the per-row fluid property boxes of the sizing window and runs the liquid sizing
 * calculation for one row or three rows. SetPropertiesToTextboxes takes four property values for a
 * row numbered from 1. It stores each value in a shared two-column array, with the value in column
 * 0 and its unit in column 1, then writes a rounded, unit-converted copy into that row's text box,
 * found by name. GetInitialDataForLiquidCalculation builds the input for each row and calls the
 * liquid sizing calculator with four shared data fields passed by ref. It then gathers the rows'
 * results into Min, Norm and Max and binds them to the grid. Both methods branch on the global
 * project mode and report any exception in a message box instead of throwing it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Data.SqlClient;
using SGlobal;
using QuaroDor;

namespace Bratemex
{
    /// <summary>
    /// Interaction logic for frmSizingSelection.xaml
    /// </summary>
    public partial class frmSizingSelection : Window
    {        
        /// <summary>
        /// method  to set properties to text boxex
        /// </summary>
        /// <param name="VapourPressureOrSpecHeatRatio">Vapour pressure</param>
        /// <param name="criticalpressureOrMolecularwt">critical pressure</param>
        /// <param name="Density">denisty</param>
        /// <param name="ViscosityOrCompressZ">viscosity</param>
        /// <param name="txtNo">text box no in which text to be set</param>
        private void SetPropertiesToTextboxes(double VapourPressureOrSpecHeatRatio, double criticalpressureOrMolecularwt, double Density, double ViscosityOrCompressZ, int txtNo)
        {
            // Any exception below is caught at the end of the method, for example a row number
            // with no matching text box (the null cast only fails when .Text is read) or a unit
            // combo box with nothing selected. Arrays and boxes written before the failure keep
            // what they were given.
            try
            {

                // The culture reset is called here, again before the display step, and once more
                // at the end. These calls sit around the ToString calls that turn the numbers into
                // text.
                clsGlobalVariables.objclsGlobalVariables.ResetMachineCurrentCulture();

                //  Finding textbox using textbox names
                TextBox txtVaporPressure = (TextBox)pnlServiceCondition.FindName("txtVapourPressure" + txtNo.ToString());
                // Box names end in the row number, while every array below is read at index txtNo
                // - 1. For txtNo 2 this finds txtCriticalPressureOrMolecularWt2,
                // txtVapourPressure2 and so on, and uses array row 1.
                TextBox txtCriticalPressureOrMolecularWt = (TextBox)pnlServiceCondition.FindName("txtCriticalPressureOrMolecularWt" + txtNo.ToString());
                TextBox txtAbsoluteViscosityOrZ = (TextBox)pnlServiceCondition.FindName("txtAbsoluteViscosityOrZ" + txtNo.ToString());
                TextBox txtDensity = (TextBox)pnlServiceCondition.FindName("txtDensity" + txtNo.ToString());


                // Storing step. Each of the four properties has a pair of blocks. The first block
                // runs only in expert mode while G_bIsUserChange is false. The second runs outside
                // expert mode, or in expert mode when chkMyFluidSimilarTo is checked. In expert
                // mode with the box checked and no user change, both blocks run in turn and the
                // second block's write is the one that remains.
                if(clsGlobalVariables.G_iProjectMode == (int)clsGlobalVariables.eProjectMode.Expert_Mode)
                {
                    if (clsGlobalVariables.Sizing.G_bIsUserChange == false)
                    {
                             // A value counts as present only when it is non-zero, finite and not
                             // NaN and the row's IscustVapour flag is "-1". Any other flag leaves
                             // this row's stored entry untouched, whatever the value is.
                             if ((VapourPressureOrSpecHeatRatio != 0) && !double.IsInfinity(VapourPressureOrSpecHeatRatio) && !(double.IsNaN(VapourPressureOrSpecHeatRatio)) && IscustVapour[txtNo - 1, 0] == "-1")
                            {
                                arrVapourPressureOrSpecificHeatRatio[txtNo - 1, 0] = VapourPressureOrSpecHeatRatio.ToString();
                                // For a liquid, the vapour pressure takes the unit of this row's
                                // inlet pressure. For gas and venting of gas the box holds k,
                                // which has no unit.
                                if ((clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Gas.ToString()) || (clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.VentingOfGas.ToString()))
                                    arrVapourPressureOrSpecificHeatRatio[txtNo - 1, 1] = string.Empty;
                                else if (clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Liquid.ToString())
                                    arrVapourPressureOrSpecificHeatRatio[txtNo - 1, 1] = arrInletPressure[txtNo - 1, 1];
                            }
                     }
                }

                if (clsGlobalVariables.G_iProjectMode != (int)clsGlobalVariables.eProjectMode.Expert_Mode || (chkMyFluidSimilarTo.IsChecked == true))
                {
                    // The second block uses the same presence test as the expert block above, so a
                    // value accepted there is written again here with the same unit rule.
                    if ((VapourPressureOrSpecHeatRatio != 0) && !double.IsInfinity(VapourPressureOrSpecHeatRatio) && !(double.IsNaN(VapourPressureOrSpecHeatRatio)) && IscustVapour[txtNo - 1, 0] == "-1")
                    {
                        arrVapourPressureOrSpecificHeatRatio[txtNo - 1, 0] = VapourPressureOrSpecHeatRatio.ToString();
                        if ((clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Gas.ToString()) || (clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.VentingOfGas.ToString()))
                            arrVapourPressureOrSpecificHeatRatio[txtNo - 1, 1] = string.Empty;
                        else if (clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Liquid.ToString())
                            arrVapourPressureOrSpecificHeatRatio[txtNo - 1, 1] = arrInletPressure[txtNo - 1, 1];
                    }
                    else if (clsGlobalVariables.G_iProjectMode != (int)clsGlobalVariables.eProjectMode.Expert_Mode)
                        arrVapourPressureOrSpecificHeatRatio[txtNo - 1, 0] = string.Empty;
                }
                

                if (clsGlobalVariables.G_iProjectMode == (int)clsGlobalVariables.eProjectMode.Expert_Mode)
                {
                    if (clsGlobalVariables.Sizing.G_bIsUserChange == false)
                    {
                        // Both viscosity blocks store the unit Centipoise whatever the fluid type.
                        // A unit conversion is applied later, only for display and only for gas
                        // and venting of gas.
                        if ((ViscosityOrCompressZ != 0) && !double.IsInfinity(ViscosityOrCompressZ) && !(double.IsNaN(ViscosityOrCompressZ)) && IscustVisco[txtNo - 1, 0] == "-1")
                        {
                            arrViscosityOrCompressZ[txtNo - 1, 0] = ViscosityOrCompressZ.ToString();
                            arrViscosityOrCompressZ[txtNo - 1, 1] = "Centipoise";
                        }
                    }  
                 }
                if(clsGlobalVariables.G_iProjectMode != (int)clsGlobalVariables.eProjectMode.Expert_Mode || (chkMyFluidSimilarTo.IsChecked == true))
                {
                    // Same test and same Centipoise unit as the expert block above. Outside expert
                    // mode a missing value empties column 0.
                    if ((ViscosityOrCompressZ != 0) && !double.IsInfinity(ViscosityOrCompressZ) && !(double.IsNaN(ViscosityOrCompressZ)) && IscustVisco[txtNo - 1, 0] == "-1")
                    {
                        arrViscosityOrCompressZ[txtNo - 1, 0] = ViscosityOrCompressZ.ToString();
                        arrViscosityOrCompressZ[txtNo - 1, 1] = "Centipoise";
                    }
                    else if (clsGlobalVariables.G_iProjectMode != (int)clsGlobalVariables.eProjectMode.Expert_Mode)
                        arrViscosityOrCompressZ[txtNo - 1, 0] = string.Empty;
                }
                if (clsGlobalVariables.G_iProjectMode == (int)clsGlobalVariables.eProjectMode.Expert_Mode)
                {
                    if (clsGlobalVariables.Sizing.G_bIsUserChange == false)
                    {
                                  // Density is the only property whose expert block also empties
                                  // column 0 when the value is absent or the flag is not "-1". The
                                  // number is first written as kg/m3 and then replaced by its
                                  // value in G_sRelDensityUOM.
                                  if ((Density != 0) && !double.IsInfinity(Density) && !(double.IsNaN(Density)) && IscustDensity[txtNo - 1, 0] == "-1")
                                  {
                                      arrDensity[txtNo - 1, 0] = Density.ToString();
                                      arrDensity[txtNo - 1, 1] = "kg/m3";
                                      arrDensity[txtNo - 1, 0] = Math.Round(objUnitconv.convertDensity(Convert.ToDouble(arrDensity[txtNo - 1, 0]), arrDensity[txtNo - 1, 1], clsGlobalVariables.Sizing.G_sRelDensityUOM), 5).ToString();
                                  }
                                  else
                                      arrDensity[txtNo - 1, 0] = string.Empty;
                     }
                }
                if(clsGlobalVariables.G_iProjectMode != (int)clsGlobalVariables.eProjectMode.Expert_Mode || (chkMyFluidSimilarTo.IsChecked == true))
                {
                    if ((Density != 0) && !double.IsInfinity(Density) && !(double.IsNaN(Density)) && IscustDensity[txtNo - 1, 0] == "-1")
                    {
                        arrDensity[txtNo - 1, 0] = Density.ToString();
                        arrDensity[txtNo - 1, 1] = "kg/m3";
                        // The same conversion as in the expert block, but the result here is
                        // stored without rounding. When both blocks run, the unrounded value is
                        // the one left in column 0.
                        arrDensity[txtNo - 1, 0] = objUnitconv.convertDensity(Convert.ToDouble(arrDensity[txtNo - 1, 0]), arrDensity[txtNo - 1, 1], clsGlobalVariables.Sizing.G_sRelDensityUOM).ToString();
                    }
                    else if (clsGlobalVariables.G_iProjectMode != (int)clsGlobalVariables.eProjectMode.Expert_Mode)
                        arrDensity[txtNo - 1, 0] = string.Empty;
                }
                // Critical pressure or molecular weight is stored only when the fluid name differs
                // from G_sOtherDesc, ignoring case. For that fluid, both columns of the row keep
                // their earlier content in every mode.
                if (clsGlobalVariables.Sizing.G_sFluidName.ToLower() != clsGlobalVariables.G_sOtherDesc.ToLower())
                {
                    if (clsGlobalVariables.G_iProjectMode == (int)clsGlobalVariables.eProjectMode.Expert_Mode)
                    {
                        if (clsGlobalVariables.Sizing.G_bIsUserChange == false)
                        {
                                  // Same presence test as the other properties, against the
                                  // IscustCritical flag.
                                  if ((criticalpressureOrMolecularwt != 0) && !double.IsInfinity(criticalpressureOrMolecularwt) && !(double.IsNaN(criticalpressureOrMolecularwt)) && IscustCritical[txtNo - 1, 0] == "-1")
                                  {
                                      arrcriticalPressureOrMoleculatwt[txtNo - 1, 0] = criticalpressureOrMolecularwt.ToString();
                                      // For liquid, the critical pressure takes the inlet pressure
                                      // unit. For gas, the value is a molecular weight in
                                      // kg/Kmol.
                                      if ((clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Gas.ToString()) || (clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.VentingOfGas.ToString()))
                                          arrcriticalPressureOrMoleculatwt[txtNo - 1, 1] = "kg/Kmol";
                                      else if (clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Liquid.ToString())
                                          arrcriticalPressureOrMoleculatwt[txtNo - 1, 1] = arrInletPressure[txtNo - 1, 1];
                                  }
                        }
                     }
                    if (clsGlobalVariables.G_iProjectMode != (int)clsGlobalVariables.eProjectMode.Expert_Mode || (chkMyFluidSimilarTo.IsChecked == true))
                    {
                        // Same test again, and for gas the unit is again kg/Kmol. Outside expert
                        // mode a missing value empties column 0.
                        if ((criticalpressureOrMolecularwt != 0) && !double.IsInfinity(criticalpressureOrMolecularwt) && !(double.IsNaN(criticalpressureOrMolecularwt)) && IscustCritical[txtNo - 1, 0] == "-1")
                        {
                            arrcriticalPressureOrMoleculatwt[txtNo - 1, 0] = criticalpressureOrMolecularwt.ToString();
                            if ((clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Gas.ToString()) || (clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.VentingOfGas.ToString()))
                                arrcriticalPressureOrMoleculatwt[txtNo - 1, 1] = "kg/Kmol";
                            else if (clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Liquid.ToString())
                                arrcriticalPressureOrMoleculatwt[txtNo - 1, 1] = arrInletPressure[txtNo - 1, 1];
                        }
                        else if (clsGlobalVariables.G_iProjectMode != (int)clsGlobalVariables.eProjectMode.Expert_Mode)
                            arrcriticalPressureOrMoleculatwt[txtNo - 1, 0] = string.Empty;
                    }
                }
                

                    // Display step. The same pairs of mode conditions decide which boxes are
                    // filled. Each shown number is rounded with Math.Round to the count of decimal
                    // places that GetNoOfDecimalPoints returns for that number.
                    clsGlobalVariables.objclsGlobalVariables.ResetMachineCurrentCulture();
 

                    //Populating textbox wiith appropriate values
    if(clsGlobalVariables.G_iProjectMode == (int)clsGlobalVariables.eProjectMode.Expert_Mode)
    {
        if (clsGlobalVariables.Sizing.G_bIsUserChange == false)
        {
                if ((VapourPressureOrSpecHeatRatio != 0) && !double.IsInfinity(VapourPressureOrSpecHeatRatio) && !(double.IsNaN(VapourPressureOrSpecHeatRatio)) && IscustVapour[txtNo - 1, 0] == "-1")
                {
                    //Converting vapour pressure UOM from database calculation to the input UOM - gas/liquid/Venting of Gas
                    if ((clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Gas.ToString()) || (clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.VentingOfGas.ToString()))
                        VapourPressureOrSpecHeatRatio = ConvertPressure(VapourPressureOrSpecHeatRatio, arrInletPressure[txtNo - 1, 1], cboInletPressureUOM.SelectedValue.ToString());
                    // For gas and venting of gas, the value passes through ConvertPressure from
                    // the row's inlet pressure unit to the unit selected in cboInletPressureUOM. A
                    // liquid's value is shown as passed in.
                    txtVaporPressure.Text = Math.Round(VapourPressureOrSpecHeatRatio, GetNoOfDecimalPoints(VapourPressureOrSpecHeatRatio)).ToString();
                }
        }
    }
    // Outside expert mode, an absent value or a flag other than "-1" empties the box. In expert
    // mode with the box checked, the same case leaves the box text alone.
    if(clsGlobalVariables.G_iProjectMode != (int)clsGlobalVariables.eProjectMode.Expert_Mode || (chkMyFluidSimilarTo.IsChecked == true))
    {
        if ((VapourPressureOrSpecHeatRatio != 0) && !double.IsInfinity(VapourPressureOrSpecHeatRatio) && !(double.IsNaN(VapourPressureOrSpecHeatRatio)) && IscustVapour[txtNo - 1, 0] == "-1")
        {
            //Converting vapour pressure UOM from database calculation to the input UOM - gas/liquid/Venting of Gas
            if ((clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Gas.ToString()) || (clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.VentingOfGas.ToString()))
                VapourPressureOrSpecHeatRatio = ConvertPressure(VapourPressureOrSpecHeatRatio, arrInletPressure[txtNo - 1, 1], cboInletPressureUOM.SelectedValue.ToString());
            txtVaporPressure.Text = Math.Round(VapourPressureOrSpecHeatRatio, GetNoOfDecimalPoints(VapourPressureOrSpecHeatRatio)).ToString();
        }
        else if (clsGlobalVariables.G_iProjectMode != (int)clsGlobalVariables.eProjectMode.Expert_Mode)
            txtVaporPressure.Text = string.Empty;
                    }



 // Viscosity has to be shown before density. The density blocks below reassign Density to the
 // display unit, and the viscosity conversion here depends on Density still holding the caller's
 // kg/m3 figure.
 if (clsGlobalVariables.G_iProjectMode == (int)clsGlobalVariables.eProjectMode.Expert_Mode)
 {
     if (clsGlobalVariables.Sizing.G_bIsUserChange == false)
     {
               if ((ViscosityOrCompressZ != 0) && !double.IsInfinity(ViscosityOrCompressZ) && !(double.IsNaN(ViscosityOrCompressZ)) && IscustVisco[txtNo - 1, 0] == "-1")
               {
                   //Converting viscosity in  poise to the appropriate UOM
                   if ((clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Gas.ToString()) || (clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.VentingOfGas.ToString()))
                   {
                       // For gas and venting of gas with a usable density, the Centipoise value is
                       // converted to the unit in cboAbsoluteViscosityUOM. The density is passed
                       // divided by 1000, which turns kg/m3 into g/cm3, so 1.2 becomes 0.0012.
                       // Without a usable density, or for liquid, the value is shown in
                       // Centipoise.
                       if ((Density != 0) && !double.IsInfinity(Density) && !(double.IsNaN(Density)))
                           ViscosityOrCompressZ = objUnitconv.convertViscosity(ViscosityOrCompressZ, "Centipoise", cboAbsoluteViscosityUOM.SelectedValue.ToString(), Density / 1000);
                   }
                   txtAbsoluteViscosityOrZ.Text = Math.Round(ViscosityOrCompressZ, GetNoOfDecimalPoints(ViscosityOrCompressZ)).ToString();
               }
     }   
 }
                if(clsGlobalVariables.G_iProjectMode != (int)clsGlobalVariables.eProjectMode.Expert_Mode || (chkMyFluidSimilarTo.IsChecked == true))
                {
                   // Same conversion rule as the expert block. Outside expert mode a missing value
                   // empties the viscosity box.
                   if ((ViscosityOrCompressZ != 0) && !double.IsInfinity(ViscosityOrCompressZ) && !(double.IsNaN(ViscosityOrCompressZ)) && IscustVisco[txtNo - 1, 0] == "-1")
                   {
                       //Converting viscosity in  poise to the appropriate UOM
                       if ((clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Gas.ToString()) || (clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.VentingOfGas.ToString()))
                       {
                           if ((Density != 0) && !double.IsInfinity(Density) && !(double.IsNaN(Density)))
                               ViscosityOrCompressZ = objUnitconv.convertViscosity(ViscosityOrCompressZ, "Centipoise", cboAbsoluteViscosityUOM.SelectedValue.ToString(), Density / 1000);
                       }
                       txtAbsoluteViscosityOrZ.Text = Math.Round(ViscosityOrCompressZ, GetNoOfDecimalPoints(ViscosityOrCompressZ)).ToString();
                   }
                   else if (clsGlobalVariables.G_iProjectMode != (int)clsGlobalVariables.eProjectMode.Expert_Mode)
                       txtAbsoluteViscosityOrZ.Text = string.Empty;
                }


                    if(clsGlobalVariables.G_iProjectMode == (int)clsGlobalVariables.eProjectMode.Expert_Mode)
                    {
                            if (clsGlobalVariables.Sizing.G_bIsUserChange == false)
                            {
                                    // The expert density block empties the box when the value is
                                    // absent or the flag is not "-1", matching the storing rule
                                    // above.
                                    if ((Density != 0) && !double.IsInfinity(Density) && !(double.IsNaN(Density)) && IscustDensity[txtNo - 1, 0] == "-1")
                                    {
                                        // The incoming density is treated as kg/m3 and converted
                                        // to the unit in cboDensityUOM. From here on, the local
                                        // Density holds the display-unit number.
                                        Density = objUnitconv.convertDensity(Density, "kg/m3", cboDensityUOM.SelectedValue.ToString());
                                        txtDensity.Text = Math.Round(Density, GetNoOfDecimalPoints(Density)).ToString();
                                    }
                                    else
                                        txtDensity.Text = string.Empty;
                             }
                    }

                   if(clsGlobalVariables.G_iProjectMode != (int)clsGlobalVariables.eProjectMode.Expert_Mode || (chkMyFluidSimilarTo.IsChecked == true))
                   {
                          // Same presence test as above. Outside expert mode a missing value
                          // empties the box.
                          if ((Density != 0) && !double.IsInfinity(Density) && !(double.IsNaN(Density)) && IscustDensity[txtNo - 1, 0] == "-1")
                          {
                              Density = objUnitconv.convertDensity(Density, "kg/m3", cboDensityUOM.SelectedValue.ToString());
                              txtDensity.Text = Math.Round(Density, GetNoOfDecimalPoints(Density)).ToString();
                              // This block also overwrites column 0 of the row with the
                              // display-unit number, unrounded. It replaces the value stored
                              // earlier in the relative density unit.
                              arrDensity[txtNo - 1, 0] = Density.ToString();
                          }
                          else if (clsGlobalVariables.G_iProjectMode != (int)clsGlobalVariables.eProjectMode.Expert_Mode)
                              txtDensity.Text = string.Empty;
                    }

                    if(clsGlobalVariables.G_iProjectMode == (int)clsGlobalVariables.eProjectMode.Expert_Mode)
                    {
                        if (clsGlobalVariables.Sizing.G_bIsUserChange == false)
                        {
                                     // As with vapour pressure, only gas and venting of gas go
                                     // through ConvertPressure here. A liquid's value is displayed
                                     // as passed in. No fluid-name check applies at this step.
                                     if ((criticalpressureOrMolecularwt != 0) && !double.IsInfinity(criticalpressureOrMolecularwt) && !(double.IsNaN(criticalpressureOrMolecularwt)) && IscustCritical[txtNo - 1, 0] == "-1")
                                     {
                                         //Converting critical pressure UOM from database calculation to the input UOM - gas/liquid/Venting of Gas
                                         if ((clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Gas.ToString()) || (clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.VentingOfGas.ToString()))
                                             criticalpressureOrMolecularwt = ConvertPressure(criticalpressureOrMolecularwt, arrInletPressure[txtNo - 1, 1], cboInletPressureUOM.SelectedValue.ToString());
                                         txtCriticalPressureOrMolecularWt.Text = Math.Round(criticalpressureOrMolecularwt, GetNoOfDecimalPoints(criticalpressureOrMolecularwt)).ToString();
                                     }
                         }
                     }
                    // Same test and conversion as the expert block. Outside expert mode a missing
                    // value empties the box.
                    if(clsGlobalVariables.G_iProjectMode != (int)clsGlobalVariables.eProjectMode.Expert_Mode || (chkMyFluidSimilarTo.IsChecked == true))
                    {
                        if ((criticalpressureOrMolecularwt != 0) && !double.IsInfinity(criticalpressureOrMolecularwt) && !(double.IsNaN(criticalpressureOrMolecularwt)) && IscustCritical[txtNo - 1, 0] == "-1")
                        {
                            //Converting critical pressure UOM from database calculation to the input UOM - gas/liquid/Venting of Gas
                            if ((clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Gas.ToString()) || (clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.VentingOfGas.ToString()))
                                criticalpressureOrMolecularwt = ConvertPressure(criticalpressureOrMolecularwt, arrInletPressure[txtNo - 1, 1], cboInletPressureUOM.SelectedValue.ToString());
                            txtCriticalPressureOrMolecularWt.Text = Math.Round(criticalpressureOrMolecularwt, GetNoOfDecimalPoints(criticalpressureOrMolecularwt)).ToString();
                        }
                        else if (clsGlobalVariables.G_iProjectMode != (int)clsGlobalVariables.eProjectMode.Expert_Mode)
                            txtCriticalPressureOrMolecularWt.Text = string.Empty;
                    }
                  // The final culture reset runs only when no exception was thrown.
                  clsGlobalVariables.objclsGlobalVariables.ResetMachineCurrentCulture();
                
            }
            catch (Exception ex)
            {
                //Log error
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
                // The full exception text is shown and the method returns normally, so the caller
                // has no way to learn that some boxes or array cells were left half updated.
                return;
            }




        }
        /// <summary>
        /// method to get data from liquid sizing calculation and call the bind grid methods
        /// </summary>
        private void GetInitialDataForLiquidCalculation()
        {
            // Any exception from the calculator, the text box lookup or the grid binding is caught
            // at the end of the method.
            try
            {
                // To start sizing calculation
                Sizing_LiquidSizingCalculations objLSC = objObjectClass.clsLiquidSizingCalculations_Instance();
                //number of iterations for calculation
                int Iterations = 1;
                //varibles to store string arrays
                string[] Min = new string[0], Norm = new string[0], Max = new string[0];

                // Project mode 1 takes the single-row path. Any other value runs through three
                // rows. In this path Norm and Max are never assigned, so they reach
                // BindSizingGrid_BasicMode as arrays of length 0.
                if (1 == clsGlobalVariables.G_iProjectMode)//Basic Mode
                {
                    //receive sizing parameters - from user selection
                    ClearPreviousData();
                    // Input is taken for row 1 only, after ClearPreviousData.
                    // CalculateSizingParameters works on the four shared data fields passed by
                    // ref, so it must run after SetDataFromUserSelection and before
                    // SetCalculatedValues.
                    SetDataFromUserSelection(1);

                    objLSC.CalculateSizingParameters(ref _sizingDataFromUserInput, ref _sizingDataFromDatabase, ref _sizingParameters, ref _defaultData);
                    clsGlobalVariables.objclsGlobalVariables.ResetMachineCurrentCulture();

                    // true is passed because a calculation has just run for this row, and Min is
                    // passed by ref for this row's results.
                    SetCalculatedValues(ref Min, true, 1);
                    // The kinematic viscosity global is copied into its Min slot right after
                    // SetCalculatedValues, so the slot holds the value current after that call.
                    clsGlobalVariables.Sizing.G_dKinameticViscosityMin = clsGlobalVariables.G_dKinameticViscosity;
                    //set grid data
                    string[][] strVals = { Min, Norm, Max };
                    BindSizingGrid_BasicMode(strVals);

                    // The regime label is set and shown only when G_sLaminarMin is non-empty.
                    // Unlike in expert mode, lblFlowrate is not made visible here.
                    if (clsGlobalVariables.Sizing.G_sLaminarMin != string.Empty)
                    {
                        txtFlow.Visibility = Visibility.Visible;
                        //Changing color of the text - Laminar Min
                        if (clsGlobalVariables.Sizing.G_sLaminarMin == "Laminar")
                            txtLaminorMin.Foreground = new SolidColorBrush(Colors.Black);
                        else
                            txtLaminorMin.Foreground = new SolidColorBrush(Colors.Black);
                        txtLaminorMin.Visibility = Visibility.Visible;
                        txtLaminorMin.Text = clsGlobalVariables.Sizing.G_sLaminarMin;
                    }


                }
                else//Expert Mode
                {
                     // Expert mode runs rows 1 to 3, which match the text box name suffixes. Row 1
                     // feeds Min, row 2 feeds Norm and row 3 feeds Max.
                     Iterations = 3;
                    bool bValue = false;
                    //Calculate sizing parameters 
                    for (byte bytIteration = 1; bytIteration <= Iterations; bytIteration++)
                    {
                        // bValue and ClearPreviousData are reset at the start of every row, so a
                        // true from an earlier row never carries over.
                        bValue = false;
                        ClearPreviousData();

                        //Check whether inlet pressure value is entered, if its not then don't calculate
                        TextBox txtInletPressure = (TextBox)pnlServiceCondition.FindName("txtInletPressure" + bytIteration.ToString());
                        // A row whose inlet pressure box is an exactly empty string is not
                        // calculated. Its input is not set and the calculator is skipped, but
                        // SetCalculatedValues still runs with bValue false and the viscosity copy
                        // still happens. A box holding only spaces is calculated.
                        if (txtInletPressure.Text != "")
                        {
                            SetDataFromUserSelection_ExpertMode(bytIteration);

                            // The same four shared fields are reused for every row, so each row's
                            // results have to be read by SetCalculatedValues before the next row
                            // overwrites them.
                            objLSC.CalculateSizingParameters(ref _sizingDataFromUserInput, ref _sizingDataFromDatabase, ref _sizingParameters, ref _defaultData);
                            bValue = true;
                            clsGlobalVariables.objclsGlobalVariables.ResetMachineCurrentCulture();
                        }
                        // Row 1 writes Min and the Min viscosity slot.
                        if (bytIteration == 1)
                        {
                            SetCalculatedValues(ref Min, bValue, bytIteration);
                            clsGlobalVariables.Sizing.G_dKinameticViscosityMin = clsGlobalVariables.G_dKinameticViscosity;
                        }
                        else if (bytIteration == 2)
                        {
                            // Row 2 writes Norm and the Norm viscosity slot.
                            SetCalculatedValues(ref Norm, bValue, bytIteration);
                            clsGlobalVariables.Sizing.G_dKinameticViscosityNorm = clsGlobalVariables.G_dKinameticViscosity;
                        }
                        else if (bytIteration == 3)
                        {
                            // Row 3 writes Max and the Max viscosity slot.
                            SetCalculatedValues(ref Max, bValue, bytIteration);
                            clsGlobalVariables.Sizing.G_dKinameticViscosityMax = clsGlobalVariables.G_dKinameticViscosity;
                        }

                    }

                    //set grid data
                    string[][] strVals = { Min, Norm, Max };
                    // All three arrays go to the grid together, including those of rows that were
                    // skipped.
                    BindSizingGrid_ExpertMode(strVals);

                    // Each of the three regime labels is shown on its own when its global text is
                    // non-empty, and any one of them also makes txtFlow and lblFlowrate visible. A
                    // label whose text is empty keeps the visibility it already had.
                    if (clsGlobalVariables.Sizing.G_sLaminarMin != string.Empty)
                    {
                        txtFlow.Visibility = Visibility.Visible;
                        lblFlowrate.Visibility = Visibility.Visible;
                        //Changing color of the text - Laminar Min
                        if (clsGlobalVariables.Sizing.G_sLaminarMin == "Laminar")
                            txtLaminorMin.Foreground = new SolidColorBrush(Colors.Black);
                        else
                            txtLaminorMin.Foreground = new SolidColorBrush(Colors.Black);
                        txtLaminorMin.Visibility = Visibility.Visible;
                        txtLaminorMin.Text = clsGlobalVariables.Sizing.G_sLaminarMin;
                    }

                    // Same rule for the Norm label, using G_sLaminarNorm.
                    if (clsGlobalVariables.Sizing.G_sLaminarNorm != string.Empty)
                    {
                        txtFlow.Visibility = Visibility.Visible;
                        lblFlowrate.Visibility = Visibility.Visible;
                        //Changing color of the text - Laminar Norm
                        if (clsGlobalVariables.Sizing.G_sLaminarNorm == "Laminar")
                            txtLaminorNormal.Foreground = new SolidColorBrush(Colors.Black);
                        else
                            txtLaminorNormal.Foreground = new SolidColorBrush(Colors.Black);
                        txtLaminorNormal.Visibility = Visibility.Visible;
                        txtLaminorNormal.Text = clsGlobalVariables.Sizing.G_sLaminarNorm;
                    }

                    // Same rule for the Max label, using G_sLaminarMax.
                    if (clsGlobalVariables.Sizing.G_sLaminarMax != string.Empty)
                    {
                        txtFlow.Visibility = Visibility.Visible;
                        lblFlowrate.Visibility = Visibility.Visible;
                        //Changing color of the text - Laminar Max
                        if (clsGlobalVariables.Sizing.G_sLaminarMax == "Laminar")
                            txtLaminorMax.Foreground = new SolidColorBrush(Colors.Black);
                        else
                            txtLaminorMax.Foreground = new SolidColorBrush(Colors.Black);
                        txtLaminorMax.Visibility = Visibility.Visible;
                        txtLaminorMax.Text = clsGlobalVariables.Sizing.G_sLaminarMax;
                    }
                }
            }
            catch (Exception ex)
            {
                // IsDeltaPChanged is cleared only on failure, before the error is shown. The
                // success path leaves it as it was.
                IsDeltaPChanged = false;
                //Log error
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
                // If the exception comes before the Bind call, the grid is not rebound during this
                // call.
                return;
            }
        }
    }
}
