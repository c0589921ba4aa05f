/*
 * Computes pressure loss values for up to three service cases (Min, Norm, Max) and shows them in a
 * grid with a result row. Window_Loaded calls LoadData, which picks the cases to run from the
 * project mode and from which flow rates were entered, and then calls ShowOutput. Each Calculate
 * method reads string inputs from SGlobal.clsGlobalVariables.Sizing and works out flow in m3/s,
 * density, kinematic viscosity, pipe diameter and velocity. It stores these in the single shared
 * objclsPressureLoss, runs its calculation, and writes the results as strings into
 * SGlobal.clsGlobalVariables.PressureLoss. ShowOutput converts those strings into the inlet
 * pressure unit and builds the grid rows, and the grid's LoadingRow handler colours the cases
 * whose result is "Not OK".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Data.SqlClient;
using QuaroDor;
using System.Windows.Ink;

namespace Bratemex
{
    public partial class frmPressureLoss : Window
    {
        /// <summary>
        /// Used once, in the constructor, to obtain the thermodynamic property calculator stored in
        /// objCalculatePV.
        /// </summary>
        clsGetObjectsClass objObjectClass = new clsGetObjectsClass();
        clsUnitsConversion objUnitconv = new clsUnitsConversion();
        SGlobal.clsCommon objClscommon = new SGlobal.clsCommon();
        /// <summary>
        /// One instance is shared by the Min, Norm and Max calculations. Any field a Calculate
        /// method does not assign keeps the value left by the previous case, so each method must
        /// set every input before calling CalculatePresssureLoss.
        /// </summary>
        clsPressureLoss objclsPressureLoss = new clsPressureLoss();
        /// <summary>
        /// Used only to format the pipe diameter text boxes from the diameter in mm.
        /// </summary>
        clquaroDorSelection objSizingSelection = new clquaroDorSelection();

        /// <summary>
        /// Lambda, Reynoldsnumber, PVR and PVR_Permissible on the form are cleared in ShowOutput's
        /// finally block. The pressure loss figures that get displayed are read from
        /// objclsPressureLoss's fields of the same names, not from these.
        /// </summary>
        double Lambda;
        double rho_kgperm3;
        double Q_m3s;
        double D_meters;
        double L_meters = 10;
        double D_mm;
        double kinematicViscosity;
        double PVR;
        double Reynoldsnumber;
        /// <summary>
        /// Starts as the ValveFinder inlet pressure in LoadData. CalculateMin, CalculateNorm and
        /// CalculateMax each overwrite it with their case's outlet pressure in bar, so after
        /// LoadData it holds the value from the last case that ran.
        /// </summary>
        public double p1;
        double PVR_Permissible;
        double k = 0.00005;
        /// <summary>
        /// Numbering starts at 1, so Min = 1, Norm = 2 and Max = 3.
        /// </summary>
        public enum e_ServiceConditions { Min = 1, Norm, Max };
        /// <summary>
        /// Row labels for the output grid, in display order: pressure loss, maximum permissible
        /// loss, result, and the literal "Temp" marker row. ShowOutput adds rows in this order, so
        /// the result row is always item 2. The LoadingRow handler depends on that index and on the
        /// "Temp" text. SetUILanguage rebuilds this array after resetting the culture.
        /// </summary>
        string[] arrPressureLoss = new string[] { string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resPressureLoss, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol),
                                        string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resMaxPerPressLoss, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol),                                                  string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resResult, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol),
                                                    "Temp"};

        public double[] arrFlowrate = new double[3];
        public double[] arrPipeDiameter = new double[3];
        public double[] arrPressureLossLoad = new double[3];
        public double[] arrMaxPermisible = new double[3];
        public string[] arrWarning = new string[3];
        clsUnitsConversion clsObject = new clsUnitsConversion();
        /// <summary>
        /// Assigned in the constructor. Supplies the steam compressibility in setFlowrate and the
        /// gas and steam viscosities in the Calculate methods, so it must exist before LoadData
        /// runs.
        /// </summary>
        QuaroDor.Sizing_CalculateThermoDynamicProperties objCalculatePV;

        /// <summary>
        /// Rebuilt from scratch by LoadData and ShowOutput. Only the list built in ShowOutput is
        /// bound to the grid.
        /// </summary>
        List<pressureLossCalculation> lstPressureLoss;

        /// <summary>
        /// Prepares culture, the shared pressure loss globals and the property calculator, then
        /// localises the labels. No calculation happens here; it waits for Window_Loaded, by which
        /// time Owner can be read by the Calculate methods.
        /// </summary>
        public frmPressureLoss()
        {
            InitializeComponent();
            SGlobal.clsGlobalVariables.objclsGlobalVariables.ResetMachineCurrentCulture();
            objClscommon.InitializePressureLoss();
            objCalculatePV = objObjectClass.clsPvCalculation_Instance();
            SetUILanguage();
        }

        private string setFlowrate(string flowrate, string inletpressure, string inletTemperature, string reldensity, string compressZ, string Mw, string OutUOM)
        {
            double convFlowrate = 0;
            double Inlet = 0, Temp = 0, relDensity = 0, Z = 0, M = 0;
            double flowrateVal = 0;
            try
            {
                // An empty flow rate skips every conversion, leaves flowrateVal at 0 and so
                // returns the empty input unchanged.
                if (flowrate != string.Empty)
                {
                    // A string that fails to parse leaves its variable at 0 without raising an
                    // error. For example, a blank compressZ gives Z = 0 for the gas branch.
                    double.TryParse(flowrate, out convFlowrate);
                    double.TryParse(inletpressure, out Inlet);
                    // Saturated temperatures arrive with a "(Sat)" suffix. It is stripped so that
                    // the numeric part parses.
                    double.TryParse(inletTemperature.Replace("(Sat)", ""), out Temp);
                    double.TryParse(reldensity, out relDensity);
                    double.TryParse(compressZ, out Z);
                    double.TryParse(Mw, out M);

                    // Temperature and pressure units come from the global Sizing settings, not
                    // from parameters, so every case is converted with the same unit choice.
                    Temp = objUnitconv.convertTemperatureToDegK(Temp, SGlobal.clsGlobalVariables.Sizing.G_sTemperatureUOM);
                    Inlet = objUnitconv.convertPressureToBarA(Inlet, SGlobal.clsGlobalVariables.Sizing.G_sInletPressureUOM);
                    // Matches the fluid type case-insensitively against literal names. A type
                    // matching none of the three branches leaves flowrateVal at 0, and the raw
                    // input is returned in its original unit.
                    if (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType.ToLower() == "water" || SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType.ToLower() == "liquid")
                    {
                        //Liquid flow
                        flowrateVal = objUnitconv.convertFlowRateFromKgh(objUnitconv.convertFlowRateToKgh(convFlowrate, SGlobal.clsGlobalVariables.Sizing.G_sFlowrateUOM, relDensity), OutUOM, relDensity);
                    }
                    else if (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType.ToLower() == "gas")
                    {
                        //Gas flow
                        flowrateVal = objUnitconv.convertGasFlowRateFromKgh(objUnitconv.convertGasFlowRateToKgh(convFlowrate, SGlobal.clsGlobalVariables.Sizing.G_sFlowrateUOM, relDensity, Temp, Inlet, Z), OutUOM, relDensity, Temp, Inlet, Z);
                    }
                    else if (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType.ToLower() == "steam")
                    {
                        // For steam the Z argument passed in is ignored. Z is recomputed from the
                        // temperature and pressure with fixed constants before the same gas-style
                        // conversion is applied.
                        Z = objCalculatePV.Calculate_Z(Temp, 647.0, Inlet, 221.19);
                        flowrateVal = objUnitconv.convertGasFlowRateFromKgh(objUnitconv.convertGasFlowRateToKgh(convFlowrate, SGlobal.clsGlobalVariables.Sizing.G_sFlowrateUOM, relDensity, Temp, Inlet, Z), OutUOM, relDensity, Temp, Inlet, Z);
                    }
                }
                // A zero result is treated as "no conversion done" and returns the caller's
                // string. A genuine input of "0" therefore comes back as "0", and an unknown fluid
                // comes back unconverted.
                if (flowrateVal == 0)
                {
                    //If no unit conversion has taken place
                    return flowrate;
                }
                else
                {
                    return flowrateVal.ToString();
                }
            }
            catch (Exception ex)
            {
                // Errors are reported in a message box rather than thrown, so the calling
                // Calculate method carries on.
                frmMessageBox.ShowMsg(ex.ToString(), "Pressure Loss Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }

            // Reached only after an exception. It returns whatever flowrateVal held at that point,
            // which is "0" if the conversion had not finished.
            return flowrateVal.ToString();
        }
        /// <summary>
        /// Drives the whole calculation. It resets the row list, seeds p1, runs the Calculate
        /// methods for the current project mode, then fills the grid through ShowOutput. Any
        /// exception stops the remaining cases and the output, and is shown in a message box.
        /// </summary>
        private void LoadData()
        {
            lstPressureLoss = new List<pressureLossCalculation>();
            // Initial value only; each Calculate method replaces p1 with its own outlet pressure.
            this.p1 = SGlobal.clsGlobalVariables.ValveFinder.Instance().dInletPressuer;
            try
            {
                // In project mode 1 only the Min case is calculated and shown, whether or not a
                // minimum flow was entered.
                if (SGlobal.clsGlobalVariables.G_iProjectMode == 1)
                {
                    CalculateMin();
                    ShowOutput();
                }

                // In modes 2 and 3 each case runs only if its flow rate string is non-empty. With
                // only Norm and Max filled, for example, CalculateMin is skipped and its
                // PressureLoss globals keep whatever values they already held.
                if (SGlobal.clsGlobalVariables.G_iProjectMode == 2 || SGlobal.clsGlobalVariables.G_iProjectMode == 3) //For RE
                {
                    if (SGlobal.clsGlobalVariables.Sizing.G_sFlowrateMin != string.Empty)
                    {
                        CalculateMin();
                    }
                    if (SGlobal.clsGlobalVariables.Sizing.G_sFlowrateNorm != string.Empty)
                    { CalculateNorm(); }
                    if (SGlobal.clsGlobalVariables.Sizing.G_sFlowrateMax != string.Empty)
                    { CalculateMax(); }
                    ShowOutput();
                }
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Pressure Loss Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }

        /// <summary>
        /// Maximum case. The steps run in this order: flow and density, then fluid-specific flow
        /// and viscosity, then pipe size, diameter and velocity, then the pressure loss
        /// calculation, then display and the OK/Not OK verdict. The density string stored early is
        /// fed back into setFlowrate in the fluid branches, and every value the verdict uses is
        /// written to PressureLoss globals as strings.
        /// </summary>
        private void CalculateMax()
        {
            double dPipeSize = 0;
            // A first flow value in m3/s based on the raw relative density. Each of the three
            // fluid branches below overwrites Q_m3s.
            objclsPressureLoss.Q_m3s = Math.Round(Convert.ToDouble(setFlowrate(SGlobal.clsGlobalVariables.Sizing.G_sFlowrateMax,
                                                SGlobal.clsGlobalVariables.Sizing.G_sInletPressureMax,
                                                SGlobal.clsGlobalVariables.Sizing.G_sTemperatureMax,
                                                SGlobal.clsGlobalVariables.Sizing.G_sRelativeDensityMax,
                                                SGlobal.clsGlobalVariables.Sizing.G_sCompressZMax,
                                                SGlobal.clsGlobalVariables.Sizing.G_sMolecularWtMax, "m3/s")), 10);

            // Converts the entered relative density to kg/m3, rounding to 5 places first. The next
            // line then re-rounds it to the number of decimals GetNoOfDecimalPoints chooses for
            // the value.
            objclsPressureLoss.rho_kgperm3 = Math.Round(this.objUnitconv.convertDensity(Convert.ToDouble(SGlobal.clsGlobalVariables.Sizing.G_sRelativeDensityMax), SGlobal.clsGlobalVariables.Sizing.G_sRelDensityUOM, "kg/m3"), 5);

            objclsPressureLoss.rho_kgperm3 = Math.Round(objclsPressureLoss.rho_kgperm3, clsObjectClass.objfrmSizingSelection.GetNoOfDecimalPoints(objclsPressureLoss.rho_kgperm3));
            // Stored as a string because it is passed as the reldensity argument of setFlowrate in
            // the fluid branches and at display time.
            SGlobal.clsGlobalVariables.PressureLoss.sDensityMax = objclsPressureLoss.rho_kgperm3.ToString();


            // Temperature in K and pressure in bar a for the gas and steam branches. The pressure
            // is read from the maximum outlet pressure but converted with the inlet pressure unit.
            double Temp = objUnitconv.convertTemperatureToDegK(Convert.ToDouble(SGlobal.clsGlobalVariables.Sizing.G_sTemperatureMax.Replace("(Sat)", "")), SGlobal.clsGlobalVariables.Sizing.G_sTemperatureUOM);
            double Inlet = objUnitconv.convertPressureToBarA(Convert.ToDouble(SGlobal.clsGlobalVariables.Sizing.G_sOutletPressureMax), SGlobal.clsGlobalVariables.Sizing.G_sInletPressureUOM);

            // Unlike setFlowrate, these checks compare exactly against the enum names, so the
            // fluid type text must match their casing.
            if (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.Water.ToString() || SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.Liquid.ToString())
            {
                //Liquid flow
                objclsPressureLoss.Q_m3s = Math.Round(Convert.ToDouble( setFlowrate(SGlobal.clsGlobalVariables.Sizing.G_sFlowrateMax, 
                                            SGlobal.clsGlobalVariables.Sizing.G_sInletPressureMax, 
                                            SGlobal.clsGlobalVariables.Sizing.G_sTemperatureMax, 
                                            SGlobal.clsGlobalVariables.PressureLoss.sDensityMax, 
                                            SGlobal.clsGlobalVariables.Sizing.G_sCompressZMax, 
                                            SGlobal.clsGlobalVariables.Sizing.G_sMolecularWtMax, "m3/s")), 10);
                
                // A blank viscosity counts as "0", giving zero kinematic viscosity. For example,
                // viscosity "1" with rho 1000 gives 1 / (1000 * 1000) = 0.000001.
                objclsPressureLoss.kinematicViscosity = Convert.ToDouble(SGlobal.clsGlobalVariables.Sizing.G_sViscosityMax != string.Empty ? SGlobal.clsGlobalVariables.Sizing.G_sViscosityMax : "0") / (objclsPressureLoss.rho_kgperm3 * 1000);//mm2/s
            }
            else if (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.Gas.ToString())
            {
                //Gas flow
                objclsPressureLoss.rho_kgperm3 = 3.484484002886697 * ((Convert.ToDouble(SGlobal.clsGlobalVariables.Sizing.G_sMolecularWtMax) / 28.97) * Inlet * 100) / (Temp * Convert.ToDouble(SGlobal.clsGlobalVariables.Sizing.G_sCompressZMax));
                // Gas density has just been set from molecular weight, pressure, temperature and
                // Z. The flow is now fetched as Nm3/hr so it can be rescaled to actual conditions
                // below.
                double Nm3 = Math.Round(Convert.ToDouble( setFlowrate(SGlobal.clsGlobalVariables.Sizing.G_sFlowrateMax, 
                        SGlobal.clsGlobalVariables.Sizing.G_sInletPressureMax, 
                        SGlobal.clsGlobalVariables.Sizing.G_sTemperatureMax, 
                        SGlobal.clsGlobalVariables.PressureLoss.sDensityMax, 
                        SGlobal.clsGlobalVariables.Sizing.G_sCompressZMax, 
                        SGlobal.clsGlobalVariables.Sizing.G_sMolecularWtMax, "Nm3/hr")), 10);

                // Scales the normal flow by Temp / (Inlet * 273). For example, Nm3 = 3600 at Temp
                // = 273 K and Inlet = 1 bar a gives 3600 * 273 / (1 * 273) = 3600 per hour, and
                // the next line divides by 3600 to give 1 m3/s.
                objclsPressureLoss.Q_m3s = (Nm3 * Temp) / (Inlet * 273); //Actual Flowrate in m3 at inlet conditions in m3/s
                objclsPressureLoss.Q_m3s = objclsPressureLoss.Q_m3s / (60 * 60);//Flowrate conversion conversion

                // The viscosity helper takes temperature in K and the fluid id. Its result is
                // divided by 1000 and then by rho * 1000 to give the kinematic viscosity.
                objclsPressureLoss.kinematicViscosity = (objCalculatePV.Calculate_GasViscosity(objUnitconv.convertTemperatureToDegK(Convert.ToDouble(SGlobal.clsGlobalVariables.Sizing.G_sTemperatureMax.Replace("(Sat)", "")), SGlobal.clsGlobalVariables.Sizing.G_sTemperatureUOM), Convert.ToDouble(SGlobal.clsGlobalVariables.Sizing.G_sFluidId))) / 1000 / (objclsPressureLoss.rho_kgperm3 * 1000);
            }
            else if (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.Steam.ToString())
            {

                // DBPT is given the pressure in MPa a and the temperature in K.
                double ConvInlet = objUnitconv.convertPressureFromBarA(Inlet, "MPa a");
                // Steam density comes from DBPT, with both arguments passed by ref. It replaces
                // the relative-density value computed above.
                objclsPressureLoss.rho_kgperm3 = Convert.ToDouble(SGlobal.clsGlobalVariables.DBPT(ref ConvInlet, ref Temp));
                // Mass flow in kg/h, using the steam density just found for any volume-based unit.
                Double MassFlowkgh = objUnitconv.convertFlowRateToKgh(Convert.ToDouble(SGlobal.clsGlobalVariables.Sizing.G_sFlowrateMax), SGlobal.clsGlobalVariables.Sizing.G_sFlowrateUOM.ToString(), Convert.ToDouble(objclsPressureLoss.rho_kgperm3.ToString()));
                // kg/h divided by kg/m3 gives m3/h. For example, 720 kg/h at 2 kg/m3 gives 360
                // m3/h, which is shown in the text box before the division by 3600.
                objclsPressureLoss.Q_m3s = MassFlowkgh / objclsPressureLoss.rho_kgperm3;
                double flowrateMax = 0;
                flowrateMax = Math.Round(Convert.ToDouble(objclsPressureLoss.Q_m3s), 4);
                // A zero or NaN density makes this NaN or infinite. In that case "CNC*" is shown
                // in place of a number.
                if (!double.IsNaN(flowrateMax) && !double.IsInfinity(flowrateMax))
                {
                    this.txtFlowrateMax.Text = flowrateMax.ToString();
                }
                else
                {
                    this.txtFlowrateMax.Text = "CNC*";
                }
                // Converts the m3/h value to m3/s for the pressure loss calculation. 360 m3/h
                // becomes 0.1 m3/s.
                objclsPressureLoss.Q_m3s = objclsPressureLoss.Q_m3s / (60 * 60);//Flowrate conversion conversion

                // Steam viscosity is computed from the entered temperature, its unit, the fluid id
                // and the maximum outlet pressure in the inlet pressure unit.
                objclsPressureLoss.kinematicViscosity = objCalculatePV.Calculate_SteamViscosity(Convert.ToDouble(SGlobal.clsGlobalVariables.Sizing.G_sTemperatureMax.Replace("(Sat)", "")), SGlobal.clsGlobalVariables.Sizing.G_sTemperatureUOM, Convert.ToDouble(SGlobal.clsGlobalVariables.Sizing.G_sFluidId), Convert.ToDouble(SGlobal.clsGlobalVariables.Sizing.G_sOutletPressureMax), SGlobal.clsGlobalVariables.Sizing.G_sInletPressureUOM);
            }

            // Saved in m3/s as a string; the grid shows the separate m3/h value instead.
            SGlobal.clsGlobalVariables.PressureLoss.sFlowrateMax = objclsPressureLoss.Q_m3s.ToString();

            SGlobal.clsGlobalVariables.PressureLoss.sInletPressureMax = SGlobal.clsGlobalVariables.Sizing.G_sInletPressureMax;

            // Filled by GetPipeSizeFromDatabase through ref, along with D_mm and dPipeSize.
            string sPipeSchedule = "";
            // A pressure reducing valve uses the Min pipe size field and a back pressure regulator
            // uses the Max one. Any other regulator type leaves dPipeSize at 0 when it goes to the
            // database lookup.
            if (SGlobal.clsGlobalVariables.ValveFinder.Instance().iRegulatorType == (int)SGlobal.clsGlobalVariables.e_RegulatorType.Pressure_Reducing_valve)
            {
                dPipeSize = Convert.ToDouble(SGlobal.clsGlobalVariables.Sizing.G_sPipeSizeMin);//Inlet pipe size for PRV valves
            }
            if (SGlobal.clsGlobalVariables.ValveFinder.Instance().iRegulatorType == (int)SGlobal.clsGlobalVariables.e_RegulatorType.Back_Pressure_Regulator)
            {
                dPipeSize = Convert.ToDouble(SGlobal.clsGlobalVariables.Sizing.G_sPipeSizeMax);//Outlet pipe size for PBU valves
            }

            // If no sizing form has been registered yet, the owning window is used and must be a
            // frmSizingSelection, or the cast throws.
            if (clsObjectClass.objfrmSizingSelection == null) { clsObjectClass.objfrmSizingSelection = (frmSizingSelection)this.Owner; }
            // Looks up the pipe's inside diameter in mm (and schedule) for dPipeSize. The result
            // is written into the form field D_mm, which later cases overwrite.
            clsObjectClass.objfrmSizingSelection.GetPipeSizeFromDatabase(ref D_mm, ref sPipeSchedule, ref dPipeSize);

            // Diameter in metres rounded to 4 places, so 102.26 mm becomes 0.1023 m.
            objclsPressureLoss.D_meters = Math.Round(objUnitconv.convertLengthFromMM(D_mm, "m"), 4);
            // Velocity = 4Q / (pi * D^2). For example, Q = 0.01 m3/s in D = 0.1 m gives 0.04 /
            // 0.031416 = about 1.27 m/s.
            objclsPressureLoss.velocity = (objclsPressureLoss.Q_m3s * 4) / (Math.PI * Math.Pow(objclsPressureLoss.D_meters, 2));
            // Takes the diameter text box's content at this point, which is the text from before
            // the box is refreshed a few steps below.
            SGlobal.clsGlobalVariables.PressureLoss.sPipeSize = txtPipeDiameterMax.Text;

            // p1 becomes the maximum outlet pressure converted to bar; it is the form's field, not
            // a field of objclsPressureLoss.
            this.p1 = objUnitconv.convertPressureToBar(Convert.ToDouble(SGlobal.clsGlobalVariables.Sizing.G_sOutletPressureMax), SGlobal.clsGlobalVariables.Sizing.G_sOutletPressureUOM);
            // Must come after flow, density, viscosity, diameter and velocity are assigned. The
            // PVR and PVR_Permissible values read below come from this call.
            objclsPressureLoss.CalculatePresssureLoss();
            // Restores the machine culture after the calculation, before numbers are turned into
            // display strings.
            SGlobal.clsGlobalVariables.objclsGlobalVariables.ResetMachineCurrentCulture();
            // Shows the diameter from the lookup in both mm and inches.
            txtPipeDiameterMax.Text = objSizingSelection.GetFlangeSize_mmAndInches(D_mm);
            // Steam has already shown its m3/h value in the branch above. Other fluids get theirs
            // here through setFlowrate into m3/h, rounded to 4 places.
            if (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType.ToLower() != "steam")
            {
                double flowrateMax = 0;
                flowrateMax = Math.Round(Convert.ToDouble(setFlowrate(SGlobal.clsGlobalVariables.Sizing.G_sFlowrateMax, 
                                        SGlobal.clsGlobalVariables.Sizing.G_sInletPressureMax, 
                                        SGlobal.clsGlobalVariables.Sizing.G_sTemperatureMax, 
                                        SGlobal.clsGlobalVariables.PressureLoss.sDensityMax, 
                                        SGlobal.clsGlobalVariables.Sizing.G_sCompressZMax, 
                                        SGlobal.clsGlobalVariables.Sizing.G_sMolecularWtMax, "m3/h")), 4);
                if (!double.IsNaN(flowrateMax) && !double.IsInfinity(flowrateMax))
                {
                    this.txtFlowrateMax.Text = flowrateMax.ToString();
                }
                else
                {
                    this.txtFlowrateMax.Text = "CNC*";
                }
            }
            
            // The loss is rounded to 4 places and stored as a string. The verdict below and
            // ShowOutput's unit conversion both re-parse that rounded string.
            double pvr = Math.Round(objclsPressureLoss.PVR, 4);
            SGlobal.clsGlobalVariables.PressureLoss.sPressureLoseMax =  pvr.ToString();
            SGlobal.clsGlobalVariables.PressureLoss.sMaxPermissibleMax = Math.Round(objclsPressureLoss.PVR_Permissible, 4).ToString();

            // Only a finite, non-zero loss gets a verdict. NaN, infinity or exactly 0 are reported
            // as "CNC*" with "Not OK".
            if (!double.IsNaN(objclsPressureLoss.PVR) && objclsPressureLoss.PVR != 0 && !double.IsInfinity(objclsPressureLoss.PVR))
            {
                // The loss stored in "pa a" is converted to bar a and must be strictly below the
                // permissible value to pass. An exact tie counts as "Not OK". Passing uses the
                // localised OK text, but failing writes the literal "Not OK", which the LoadingRow
                // handler tests for.
                if (objUnitconv.convertPressureToBarA(Convert.ToDouble(SGlobal.clsGlobalVariables.PressureLoss.sPressureLoseMax.ToString()), "pa a") < Convert.ToDouble(SGlobal.clsGlobalVariables.PressureLoss.sMaxPermissibleMax))
                    SGlobal.clsGlobalVariables.PressureLoss.sWarningMax = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resOk, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                else SGlobal.clsGlobalVariables.PressureLoss.sWarningMax = "Not OK";
            }
            else
            {
                // Overwrites the numeric loss with the "CNC*" marker, which ShowOutput checks to
                // skip unit conversion and show the CNC message.
                SGlobal.clsGlobalVariables.PressureLoss.sPressureLoseMax = "CNC*";
                SGlobal.clsGlobalVariables.PressureLoss.sWarningMax = "Not OK";
            }
        }

        /// <summary>
        /// Normal case, built the same way as CalculateMax with Norm inputs. It also stores the
        /// kinematic viscosity string, and it strips "(Sat)" from the outlet pressure before
        /// parsing.
        /// </summary>
        private void CalculateNorm()
        {
            double dPipeSize = 0;
            double Temp = objUnitconv.convertTemperatureToDegK(Convert.ToDouble(SGlobal.clsGlobalVariables.Sizing.G_sTemperatureNorm.Replace("(Sat)", "")), SGlobal.clsGlobalVariables.Sizing.G_sTemperatureUOM);
            // Pressure for the gas and steam branches. The normal outlet pressure is read, with
            // any "(Sat)" suffix removed, and converted using the inlet pressure unit.
            double Inlet = objUnitconv.convertPressureToBarA(Convert.ToDouble(SGlobal.clsGlobalVariables.Sizing.G_sOutletPressureNorm.Replace("(Sat)", "")), SGlobal.clsGlobalVariables.Sizing.G_sInletPressureUOM);


            // Initial flow from the raw relative density; each fluid branch below replaces it.
            objclsPressureLoss.Q_m3s = Math.Round(Convert.ToDouble( setFlowrate(SGlobal.clsGlobalVariables.Sizing.G_sFlowrateNorm, 
                    SGlobal.clsGlobalVariables.Sizing.G_sInletPressureNorm, 
                    SGlobal.clsGlobalVariables.Sizing.G_sTemperatureNorm, 
                    SGlobal.clsGlobalVariables.Sizing.G_sRelativeDensityNorm, 
                    SGlobal.clsGlobalVariables.Sizing.G_sCompressZNorm, 
                    SGlobal.clsGlobalVariables.Sizing.G_sMolecularWtNorm, "m3/s")), 10);
           
            
            objclsPressureLoss.rho_kgperm3 = Math.Round(this.objUnitconv.convertDensity(Convert.ToDouble(SGlobal.clsGlobalVariables.Sizing.G_sRelativeDensityNorm), SGlobal.clsGlobalVariables.Sizing.G_sRelDensityUOM, "kg/m3"), 5);

            // Re-rounds the density using the decimal count chosen by GetNoOfDecimalPoints before
            // it is stored as sDensityNorm.
            objclsPressureLoss.rho_kgperm3 = Math.Round(objclsPressureLoss.rho_kgperm3, clsObjectClass.objfrmSizingSelection.GetNoOfDecimalPoints(objclsPressureLoss.rho_kgperm3));
            SGlobal.clsGlobalVariables.PressureLoss.sDensityNorm = objclsPressureLoss.rho_kgperm3.ToString();

            if (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.Water.ToString() || SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.Liquid.ToString())
            {
                //Liquid flow
                objclsPressureLoss.Q_m3s = Math.Round(Convert.ToDouble(setFlowrate(SGlobal.clsGlobalVariables.Sizing.G_sFlowrateNorm, 
                            SGlobal.clsGlobalVariables.Sizing.G_sInletPressureNorm, 
                            SGlobal.clsGlobalVariables.Sizing.G_sTemperatureNorm, 
                            SGlobal.clsGlobalVariables.PressureLoss.sDensityNorm, 
                            SGlobal.clsGlobalVariables.Sizing.G_sCompressZNorm, 
                            SGlobal.clsGlobalVariables.Sizing.G_sMolecularWtNorm, "m3/s")), 10);
                
                // A blank viscosity is treated as "0". Otherwise the value is divided by rho *
                // 1000.
                objclsPressureLoss.kinematicViscosity = Convert.ToDouble(SGlobal.clsGlobalVariables.Sizing.G_sViscosityNorm != string.Empty ? SGlobal.clsGlobalVariables.Sizing.G_sViscosityNorm : "0") / (objclsPressureLoss.rho_kgperm3 * 1000);//mm2/s
            }
            else if (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.Gas.ToString())
            {
                //Gas flow
                objclsPressureLoss.rho_kgperm3 = 3.484484002886697 * ((Convert.ToDouble(SGlobal.clsGlobalVariables.Sizing.G_sMolecularWtNorm) / 28.97) * Inlet * 100) / (Temp * Convert.ToDouble(SGlobal.clsGlobalVariables.Sizing.G_sCompressZNorm));
                // The gas density was computed just above from molecular weight, pressure,
                // temperature and Z. The normal flow is fetched in Nm3/hr for rescaling.
                double Nm3 = Math.Round(Convert.ToDouble( setFlowrate(SGlobal.clsGlobalVariables.Sizing.G_sFlowrateNorm, 
                        SGlobal.clsGlobalVariables.Sizing.G_sInletPressureNorm, 
                        SGlobal.clsGlobalVariables.Sizing.G_sTemperatureNorm, 
                        SGlobal.clsGlobalVariables.PressureLoss.sDensityNorm, 
                        SGlobal.clsGlobalVariables.Sizing.G_sCompressZNorm, 
                        SGlobal.clsGlobalVariables.Sizing.G_sMolecularWtNorm, "Nm3/hr")), 10);
            
                
                // Same rescaling as the maximum case: Nm3 * Temp / (Inlet * 273), then divided by
                // 3600 on the next line.
                objclsPressureLoss.Q_m3s = (Nm3 * Temp) / (Inlet * 273); //Actual Flowrate in m3 at inlet conditions in m3/s
                objclsPressureLoss.Q_m3s = objclsPressureLoss.Q_m3s / (60 * 60);//Flowrate conversion conversion

                objclsPressureLoss.kinematicViscosity = (objCalculatePV.Calculate_GasViscosity(objUnitconv.convertTemperatureToDegK(Convert.ToDouble(SGlobal.clsGlobalVariables.Sizing.G_sTemperatureNorm.Replace("(Sat)", "")), SGlobal.clsGlobalVariables.Sizing.G_sTemperatureUOM), Convert.ToDouble(SGlobal.clsGlobalVariables.Sizing.G_sFluidId))) / 1000 / (objclsPressureLoss.rho_kgperm3 * 1000);
            }
            else if (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.Steam.ToString())
            {

                double ConvInlet = objUnitconv.convertPressureFromBarA(Inlet, "MPa a");
                // DBPT takes pressure in MPa a and temperature in K, both by ref, and its result
                // replaces the density.
                objclsPressureLoss.rho_kgperm3 = Convert.ToDouble(SGlobal.clsGlobalVariables.DBPT(ref ConvInlet, ref Temp));
                Double MassFlowkgh = objUnitconv.convertFlowRateToKgh(Convert.ToDouble(SGlobal.clsGlobalVariables.Sizing.G_sFlowrateNorm), SGlobal.clsGlobalVariables.Sizing.G_sFlowrateUOM.ToString(), Convert.ToDouble(objclsPressureLoss.rho_kgperm3.ToString()));
                // kg/h divided by kg/m3 gives m3/h. This is displayed with a NaN/infinity guard
                // and then divided by 3600.
                objclsPressureLoss.Q_m3s = MassFlowkgh / Convert.ToDouble(objclsPressureLoss.rho_kgperm3);
                double flowrateNorm = 0;
                flowrateNorm = Math.Round(Convert.ToDouble(objclsPressureLoss.Q_m3s), 4);
                if (!double.IsNaN(flowrateNorm) && !double.IsInfinity(flowrateNorm))
                {
                    this.txtFlowrateNorm.Text = flowrateNorm.ToString();
                }
                else
                {
                    this.txtFlowrateNorm.Text = "CNC*";
                }
                objclsPressureLoss.Q_m3s = objclsPressureLoss.Q_m3s / (60 * 60);//Flowrate conversion conversion

                // Steam viscosity uses the normal temperature, the fluid id and the normal outlet
                // pressure in the inlet pressure unit.
                objclsPressureLoss.kinematicViscosity = objCalculatePV.Calculate_SteamViscosity(Convert.ToDouble(SGlobal.clsGlobalVariables.Sizing.G_sTemperatureNorm.Replace("(Sat)", "")), SGlobal.clsGlobalVariables.Sizing.G_sTemperatureUOM, Convert.ToDouble(SGlobal.clsGlobalVariables.Sizing.G_sFluidId), Convert.ToDouble(SGlobal.clsGlobalVariables.Sizing.G_sOutletPressureNorm), SGlobal.clsGlobalVariables.Sizing.G_sInletPressureUOM);
            }

            SGlobal.clsGlobalVariables.PressureLoss.sFlowrateNorm = objclsPressureLoss.Q_m3s.ToString();
            // Only the Norm and Min cases store the kinematic viscosity as a global string.
            SGlobal.clsGlobalVariables.PressureLoss.skinematicViscosityNorm = objclsPressureLoss.kinematicViscosity.ToString();
            SGlobal.clsGlobalVariables.PressureLoss.sInletPressureNorm = SGlobal.clsGlobalVariables.Sizing.G_sInletPressureNorm;

            string sPipeSchedule = "";
            // Pipe size choice by regulator type, as in the maximum case; other types leave 0.
            if (SGlobal.clsGlobalVariables.ValveFinder.Instance().iRegulatorType == (int)SGlobal.clsGlobalVariables.e_RegulatorType.Pressure_Reducing_valve)
            {
                dPipeSize = Convert.ToDouble(SGlobal.clsGlobalVariables.Sizing.G_sPipeSizeMin);//Inlet pipe size for PRV valves
            }
            if (SGlobal.clsGlobalVariables.ValveFinder.Instance().iRegulatorType == (int)SGlobal.clsGlobalVariables.e_RegulatorType.Back_Pressure_Regulator)
            {
                dPipeSize = Convert.ToDouble(SGlobal.clsGlobalVariables.Sizing.G_sPipeSizeMax);//Outlet pipe size for PBU valves
            }

            // Falls back to the owning window as the sizing form when none is registered.
            if (clsObjectClass.objfrmSizingSelection == null) { clsObjectClass.objfrmSizingSelection = (frmSizingSelection)this.Owner; }
            clsObjectClass.objfrmSizingSelection.GetPipeSizeFromDatabase(ref D_mm, ref sPipeSchedule, ref dPipeSize);

            // Diameter in metres to 4 places and velocity 4Q / (pi * D^2), from the D_mm this
            // lookup returned.
            objclsPressureLoss.D_meters = Math.Round(objUnitconv.convertLengthFromMM(D_mm, "m"), 4);
            objclsPressureLoss.velocity = (objclsPressureLoss.Q_m3s * 4) / (Math.PI * Math.Pow(objclsPressureLoss.D_meters, 2));
            // Reads the diameter text box's content from before it is refreshed below.
            SGlobal.clsGlobalVariables.PressureLoss.sPipeSize = txtPipeDiameterNorm.Text;

            // The normal outlet pressure in bar becomes p1 before the loss calculation.
            this.p1 = objUnitconv.convertPressureToBar(Convert.ToDouble(SGlobal.clsGlobalVariables.Sizing.G_sOutletPressureNorm), SGlobal.clsGlobalVariables.Sizing.G_sOutletPressureUOM);
            // Runs on the Norm inputs now held by objclsPressureLoss. PVR and PVR_Permissible are
            // read afterwards.
            objclsPressureLoss.CalculatePresssureLoss();
            SGlobal.clsGlobalVariables.objclsGlobalVariables.ResetMachineCurrentCulture();
            txtPipeDiameterNorm.Text = objSizingSelection.GetFlangeSize_mmAndInches(D_mm);
            // Non-steam fluids show their m3/h flow here; steam was shown in its branch.
            if (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType.ToLower() != "steam")
            {
                double flowrateNorm = 0;
                flowrateNorm = Math.Round(Convert.ToDouble(setFlowrate(SGlobal.clsGlobalVariables.Sizing.G_sFlowrateNorm, 
                            SGlobal.clsGlobalVariables.Sizing.G_sInletPressureNorm, 
                            SGlobal.clsGlobalVariables.Sizing.G_sTemperatureNorm, 
                            SGlobal.clsGlobalVariables.PressureLoss.sDensityNorm, 
                            SGlobal.clsGlobalVariables.Sizing.G_sCompressZNorm, 
                            SGlobal.clsGlobalVariables.Sizing.G_sMolecularWtNorm, "m3/h")), 4);
                if (!double.IsNaN(flowrateNorm) && !double.IsInfinity(flowrateNorm))
                {
                    this.txtFlowrateNorm.Text = flowrateNorm.ToString();
                }
                else
                {
                    this.txtFlowrateNorm.Text = "CNC*";
                }
            }

            // The loss is rounded to 4 places and stored as a string that the verdict and
            // ShowOutput both re-parse.
            double pvr = Math.Round(objclsPressureLoss.PVR, 4);
            SGlobal.clsGlobalVariables.PressureLoss.sPressureLoseNorm = pvr.ToString();
            SGlobal.clsGlobalVariables.PressureLoss.sMaxPermissibleNorm = Math.Round(objclsPressureLoss.PVR_Permissible, 4).ToString();

            // A finite, non-zero loss is compared strictly against the permissible value after
            // converting from "pa a". Anything else becomes "CNC*" and "Not OK".
            if (!double.IsNaN(objclsPressureLoss.PVR) && objclsPressureLoss.PVR != 0 && !double.IsInfinity(objclsPressureLoss.PVR))
            {
                if (objUnitconv.convertPressureToBarA(Convert.ToDouble(SGlobal.clsGlobalVariables.PressureLoss.sPressureLoseNorm.ToString()), "pa a") < Convert.ToDouble(SGlobal.clsGlobalVariables.PressureLoss.sMaxPermissibleNorm))
                    SGlobal.clsGlobalVariables.PressureLoss.sWarningNorm = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resOk, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                else SGlobal.clsGlobalVariables.PressureLoss.sWarningNorm = "Not OK";
            }
            else
            {
                SGlobal.clsGlobalVariables.PressureLoss.sPressureLoseNorm = "CNC*";
                SGlobal.clsGlobalVariables.PressureLoss.sWarningNorm = "Not OK";
            }
        }

        /// <summary>
        /// Minimum case, in the same order as the others with two differences. p1, temperature and
        /// pressure are set before the fluid branches, and the liquid branch sets viscosity before
        /// flow. It needs clsObjectClass.objfrmSizingSelection to be non-null from the start,
        /// because GetNoOfDecimalPoints is called on it before the Owner fallback further down.
        /// </summary>
        private void CalculateMin()
        {
            double dPipeSize = 0;

            // The entered minimum relative density is converted to kg/m3, rounded to 5 places,
            // then re-rounded on the next line.
            objclsPressureLoss.rho_kgperm3 = Math.Round(this.objUnitconv.convertDensity(Convert.ToDouble(SGlobal.clsGlobalVariables.Sizing.G_sRelativeDensityMin), SGlobal.clsGlobalVariables.Sizing.G_sRelDensityUOM, "kg/m3"), 5);
            objclsPressureLoss.rho_kgperm3 = Math.Round(objclsPressureLoss.rho_kgperm3, clsObjectClass.objfrmSizingSelection.GetNoOfDecimalPoints(objclsPressureLoss.rho_kgperm3));

            // The minimum outlet pressure in bar is set as p1 here, once, rather than just before
            // the loss calculation.
            this.p1 = objUnitconv.convertPressureToBar(Convert.ToDouble(SGlobal.clsGlobalVariables.Sizing.G_sOutletPressureMin), SGlobal.clsGlobalVariables.Sizing.G_sOutletPressureUOM);
            double Temp = objUnitconv.convertTemperatureToDegK(Convert.ToDouble(SGlobal.clsGlobalVariables.Sizing.G_sTemperatureMin.Replace("(Sat)", "")), SGlobal.clsGlobalVariables.Sizing.G_sTemperatureUOM);
            // Pressure for the gas and steam branches, taken from the minimum outlet pressure with
            // the inlet pressure unit.
            double Inlet = objUnitconv.convertPressureToBarA(Convert.ToDouble(SGlobal.clsGlobalVariables.Sizing.G_sOutletPressureMin), SGlobal.clsGlobalVariables.Sizing.G_sInletPressureUOM);

            // Stored before the branches so the liquid and gas setFlowrate calls below can pass it
            // as the relative density argument.
            SGlobal.clsGlobalVariables.PressureLoss.sDensityMin = objclsPressureLoss.rho_kgperm3.ToString();
            if (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.Water.ToString() || SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.Liquid.ToString())
            {
                //Liquid flow
                objclsPressureLoss.kinematicViscosity = Convert.ToDouble(SGlobal.clsGlobalVariables.Sizing.G_sViscosityMin != string.Empty ? SGlobal.clsGlobalVariables.Sizing.G_sViscosityMin : "0") / (objclsPressureLoss.rho_kgperm3 * 1000);//mm2/s
                // For liquids, Q_m3s is set only here. This method has no earlier raw-density flow
                // step, so a fluid type matching no branch keeps Q_m3s from the previous case.
                objclsPressureLoss.Q_m3s = Math.Round(Convert.ToDouble(setFlowrate(SGlobal.clsGlobalVariables.Sizing.G_sFlowrateMin, 
                        SGlobal.clsGlobalVariables.Sizing.G_sInletPressureMin, 
                        SGlobal.clsGlobalVariables.Sizing.G_sTemperatureMin, 
                        SGlobal.clsGlobalVariables.PressureLoss.sDensityMin,
                        SGlobal.clsGlobalVariables.Sizing.G_sCompressZMin, 
                        SGlobal.clsGlobalVariables.Sizing.G_sMolecularWtMin, "m3/s")), 10);
                
                
            }
            else if (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.Gas.ToString())
            {
                //Gas flow
                objclsPressureLoss.rho_kgperm3 = 3.484484002886697 * ((Convert.ToDouble(SGlobal.clsGlobalVariables.Sizing.G_sMolecularWtMin) / 28.97) * Inlet * 100) / (Temp * Convert.ToDouble(SGlobal.clsGlobalVariables.Sizing.G_sCompressZMin));
                // The gas density has just been computed; the minimum flow is fetched as Nm3/hr.
                double Nm3 = Math.Round(Convert.ToDouble(setFlowrate(SGlobal.clsGlobalVariables.Sizing.G_sFlowrateMin, 
                        SGlobal.clsGlobalVariables.Sizing.G_sInletPressureMin, 
                        SGlobal.clsGlobalVariables.Sizing.G_sTemperatureMin, 
                        SGlobal.clsGlobalVariables.PressureLoss.sDensityMin, 
                        SGlobal.clsGlobalVariables.Sizing.G_sCompressZMin, 
                        SGlobal.clsGlobalVariables.Sizing.G_sMolecularWtMin, "Nm3/hr")), 10);
                
                // Rescales by Temp / (Inlet * 273) and then divides by 3600. 3600 Nm3/hr at 273 K
                // and 1 bar a gives 1 m3/s.
                objclsPressureLoss.Q_m3s = (Nm3 * Temp) / (Inlet * 273); //Actual Flowrate in m3 at inlet conditions in m3/s
                objclsPressureLoss.Q_m3s = objclsPressureLoss.Q_m3s / (60 * 60);//Flowrate conversion conversion

                objclsPressureLoss.kinematicViscosity = (objCalculatePV.Calculate_GasViscosity(objUnitconv.convertTemperatureToDegK(Convert.ToDouble(SGlobal.clsGlobalVariables.Sizing.G_sTemperatureMin.Replace("(Sat)", "")), SGlobal.clsGlobalVariables.Sizing.G_sTemperatureUOM), Convert.ToDouble(SGlobal.clsGlobalVariables.Sizing.G_sFluidId))) / 1000 / (objclsPressureLoss.rho_kgperm3 * 1000);
            }
            else if (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType == SGlobal.clsGlobalVariables.e_FluidType.Steam.ToString())
            {

                // DBPT needs the pressure in MPa a.
                double ConvInlet = objUnitconv.convertPressureFromBarA(Inlet, "MPa a");
                objclsPressureLoss.rho_kgperm3 = Convert.ToDouble(SGlobal.clsGlobalVariables.DBPT(ref ConvInlet, ref Temp));
                Double MassFlowkgh = objUnitconv.convertFlowRateToKgh(Convert.ToDouble(SGlobal.clsGlobalVariables.Sizing.G_sFlowrateMin), SGlobal.clsGlobalVariables.Sizing.G_sFlowrateUOM.ToString(), Convert.ToDouble(objclsPressureLoss.rho_kgperm3.ToString()));
                // Steam volume flow in m3/h, shown with a guard and then divided by 3600.
                objclsPressureLoss.Q_m3s = MassFlowkgh / objclsPressureLoss.rho_kgperm3;
                double flowrateMin = 0;
                flowrateMin = Math.Round(Convert.ToDouble(objclsPressureLoss.Q_m3s), 4);

                // NaN or infinity, as from a zero density, shows "CNC*" in place of a number.
                if (!double.IsNaN(flowrateMin) && !double.IsInfinity(flowrateMin))
                {
                    this.txtFlowRateMin.Text = flowrateMin.ToString();
                }
                else
                {
                    this.txtFlowRateMin.Text = "CNC*";
                }
                objclsPressureLoss.Q_m3s = objclsPressureLoss.Q_m3s / (60 * 60);//Flowrate conversion conversion

                // Steam viscosity uses the minimum outlet pressure in the inlet pressure unit.
                objclsPressureLoss.kinematicViscosity = objCalculatePV.Calculate_SteamViscosity(Convert.ToDouble(SGlobal.clsGlobalVariables.Sizing.G_sTemperatureMin.Replace("(Sat)", "")), SGlobal.clsGlobalVariables.Sizing.G_sTemperatureUOM, Convert.ToDouble(SGlobal.clsGlobalVariables.Sizing.G_sFluidId), Convert.ToDouble(SGlobal.clsGlobalVariables.Sizing.G_sOutletPressureMin), SGlobal.clsGlobalVariables.Sizing.G_sInletPressureUOM);
            }

            

            // Saved as strings in m3/s and in the kinematic viscosity's own unit, alongside the
            // raw inlet pressure text.
            SGlobal.clsGlobalVariables.PressureLoss.sFlowrateMin = objclsPressureLoss.Q_m3s.ToString();
            SGlobal.clsGlobalVariables.PressureLoss.skinematicViscosityMin = objclsPressureLoss.kinematicViscosity.ToString();
            SGlobal.clsGlobalVariables.PressureLoss.sInletPressureMin = SGlobal.clsGlobalVariables.Sizing.G_sInletPressureMin;

            string sPipeSchedule = "";
            // The pipe size field depends on regulator type; other types pass 0 to the lookup.
            if (SGlobal.clsGlobalVariables.ValveFinder.Instance().iRegulatorType == (int)SGlobal.clsGlobalVariables.e_RegulatorType.Pressure_Reducing_valve)
            {
                dPipeSize = Convert.ToDouble(SGlobal.clsGlobalVariables.Sizing.G_sPipeSizeMin);//Inlet pipe size for PRV valves
            }
            if (SGlobal.clsGlobalVariables.ValveFinder.Instance().iRegulatorType == (int)SGlobal.clsGlobalVariables.e_RegulatorType.Back_Pressure_Regulator)
            {
                dPipeSize = Convert.ToDouble(SGlobal.clsGlobalVariables.Sizing.G_sPipeSizeMax);//Outlet pipe size for PBU valves
            }

            // The Owner fallback here is too late for the GetNoOfDecimalPoints call near the top
            // of this method.
            if (clsObjectClass.objfrmSizingSelection == null) { clsObjectClass.objfrmSizingSelection = (frmSizingSelection)this.Owner; }
            clsObjectClass.objfrmSizingSelection.GetPipeSizeFromDatabase(ref D_mm, ref sPipeSchedule, ref dPipeSize);

            // Diameter in metres to 4 places, then velocity 4Q / (pi * D^2).
            objclsPressureLoss.D_meters = Math.Round(objUnitconv.convertLengthFromMM(D_mm, "m"),4);
            objclsPressureLoss.velocity = (objclsPressureLoss.Q_m3s * 4) / (Math.PI * Math.Pow(objclsPressureLoss.D_meters, 2));
            // Reads the diameter text box's content from before the refresh that follows the
            // calculation.
            SGlobal.clsGlobalVariables.PressureLoss.sPipeSize = txtPipeDiameterMin.Text;

            // p1 was already set at the top of this method. The loss calculation uses the Min
            // values now held by objclsPressureLoss.
            objclsPressureLoss.CalculatePresssureLoss();
            SGlobal.clsGlobalVariables.objclsGlobalVariables.ResetMachineCurrentCulture();
            // Shows the looked-up diameter in mm and inches.
            txtPipeDiameterMin.Text = objSizingSelection.GetFlangeSize_mmAndInches(D_mm);
            // Non-steam flow shown in m3/h with a NaN/infinity guard.
            if (SGlobal.clsGlobalVariables.Sizing.G_sInputFluidType.ToLower() != "steam")
            {
                double flowrateMin = 0;
                flowrateMin = Math.Round(Convert.ToDouble(setFlowrate(SGlobal.clsGlobalVariables.Sizing.G_sFlowrateMin, 
                            SGlobal.clsGlobalVariables.Sizing.G_sInletPressureMin, 
                            SGlobal.clsGlobalVariables.Sizing.G_sTemperatureMin, 
                            SGlobal.clsGlobalVariables.PressureLoss.sDensityMin, 
                            SGlobal.clsGlobalVariables.Sizing.G_sCompressZMin, 
                            SGlobal.clsGlobalVariables.Sizing.G_sMolecularWtMin, "m3/h")), 4);
                if (!double.IsNaN(flowrateMin) && !double.IsInfinity(flowrateMin))
                {
                    this.txtFlowRateMin.Text = flowrateMin.ToString();
                }
                else
                {
                    this.txtFlowRateMin.Text = "CNC*";
                }
            }
            
            // Rounded to 4 places and saved as strings. Unlike the other two cases, this one is
            // stored under sPressureLossMin.
            double pvr = Math.Round(objclsPressureLoss.PVR,4);
            SGlobal.clsGlobalVariables.PressureLoss.sPressureLossMin =   pvr.ToString();
            SGlobal.clsGlobalVariables.PressureLoss.sMaxPermissibleMin = Math.Round(objclsPressureLoss.PVR_Permissible, 4).ToString();

            // Verdict: a finite, non-zero loss converted from "pa a" must be strictly under the
            // permissible value. Otherwise "CNC*" and "Not OK" are set.
            if (!double.IsNaN(objclsPressureLoss.PVR) && objclsPressureLoss.PVR!= 0 && !double.IsInfinity(objclsPressureLoss.PVR))
            {
                if (objUnitconv.convertPressureToBarA(Convert.ToDouble(SGlobal.clsGlobalVariables.PressureLoss.sPressureLossMin.ToString()), "pa a") < Convert.ToDouble(SGlobal.clsGlobalVariables.PressureLoss.sMaxPermissibleMin))
                    SGlobal.clsGlobalVariables.PressureLoss.sWarningMin = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resOk, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                else SGlobal.clsGlobalVariables.PressureLoss.sWarningMin = "Not OK";
            }
            else
            {
                SGlobal.clsGlobalVariables.PressureLoss.sPressureLossMin = "CNC*";
                SGlobal.clsGlobalVariables.PressureLoss.sWarningMin = "Not OK";
            }
        }

        /// <summary>
        /// Turns the stored result strings into display values and binds them to the grid. For each
        /// case that ran and did not give "CNC*", the loss goes from "pa a" to bar and then into
        /// the inlet pressure unit, and the permissible value goes from bar into that unit. Each is
        /// rounded to 4 places. Because the globals are overwritten in place, calling this twice
        /// without recalculating would convert the values a second time.
        /// </summary>
        private void ShowOutput()
        {
            lstPressureLoss = new List<pressureLossCalculation>();
            try
            {
                // Mode 1 converts only the Min values, matching LoadData running only
                // CalculateMin.
                if (SGlobal.clsGlobalVariables.G_iProjectMode == 1)
                {
                    if (SGlobal.clsGlobalVariables.PressureLoss.sPressureLossMin != "CNC*")
                    { 
                        //Convert back the Pressure loss and max permissible values from pa a to pa g
                        SGlobal.clsGlobalVariables.PressureLoss.sPressureLossMin = this.objUnitconv.convertPressureToBar(Convert.ToDouble(SGlobal.clsGlobalVariables.PressureLoss.sPressureLossMin.ToString()), "pa a").ToString();
                        // The value from the previous line, now in bar, is converted to the inlet
                        // pressure unit and rounded to 4 places.
                        SGlobal.clsGlobalVariables.PressureLoss.sPressureLossMin = Math.Round(this.objUnitconv.convertPressureFromBar(Convert.ToDouble(SGlobal.clsGlobalVariables.PressureLoss.sPressureLossMin), SGlobal.clsGlobalVariables.Sizing.G_sInletPressureUOM), 4).ToString();
                        // The permissible value is treated as already in bar, so it takes only
                        // this one conversion.
                        SGlobal.clsGlobalVariables.PressureLoss.sMaxPermissibleMin = Math.Round(this.objUnitconv.convertPressureFromBar(Convert.ToDouble(SGlobal.clsGlobalVariables.PressureLoss.sMaxPermissibleMin), SGlobal.clsGlobalVariables.Sizing.G_sInletPressureUOM), 4).ToString();
                        // Each case sets the CNC message visibility in turn, so the last case
                        // processed decides it. For example, a "CNC*" Min followed by a valid Max
                        // leaves the message hidden.
                        lblCNCMessage.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        lblCNCMessage.Visibility = Visibility.Visible;
                    }
                }
                else if(SGlobal.clsGlobalVariables.G_iProjectMode == 2 || SGlobal.clsGlobalVariables.G_iProjectMode ==3) //For RE
                {
                    // Modes 2 and 3 convert only the cases whose flow rate was entered, the same
                    // condition LoadData used to decide which cases to calculate.
                    if (SGlobal.clsGlobalVariables.Sizing.G_sFlowrateMin != string.Empty)
                    {
                        if (SGlobal.clsGlobalVariables.PressureLoss.sPressureLossMin != "CNC*")
                        {
                            //Convert back the Pressure loss and max permissible values from pa a to pa g
                            SGlobal.clsGlobalVariables.PressureLoss.sPressureLossMin = this.objUnitconv.convertPressureToBar(Convert.ToDouble(SGlobal.clsGlobalVariables.PressureLoss.sPressureLossMin.ToString()), "pa a").ToString();
                            SGlobal.clsGlobalVariables.PressureLoss.sPressureLossMin = Math.Round(this.objUnitconv.convertPressureFromBar(Convert.ToDouble(SGlobal.clsGlobalVariables.PressureLoss.sPressureLossMin), SGlobal.clsGlobalVariables.Sizing.G_sInletPressureUOM), 4).ToString();
                            SGlobal.clsGlobalVariables.PressureLoss.sMaxPermissibleMin = Math.Round(this.objUnitconv.convertPressureFromBar(Convert.ToDouble(SGlobal.clsGlobalVariables.PressureLoss.sMaxPermissibleMin), SGlobal.clsGlobalVariables.Sizing.G_sInletPressureUOM), 4).ToString();
                            lblCNCMessage.Visibility = Visibility.Hidden;
                        }
                        else
                        {
                            lblCNCMessage.Visibility = Visibility.Visible;
                        }
                    }
                    // Norm values use the sPressureLoseNorm and sMaxPermissibleNorm globals.
                    if (SGlobal.clsGlobalVariables.Sizing.G_sFlowrateNorm != string.Empty)
                    {
                        if (SGlobal.clsGlobalVariables.PressureLoss.sPressureLoseNorm != "CNC*")
                        {
                            //Convert back the Pressure loss and max permissible values from pa a to pa g
                            SGlobal.clsGlobalVariables.PressureLoss.sPressureLoseNorm = this.objUnitconv.convertPressureToBar(Convert.ToDouble(SGlobal.clsGlobalVariables.PressureLoss.sPressureLoseNorm.ToString()), "pa a").ToString();
                            SGlobal.clsGlobalVariables.PressureLoss.sPressureLoseNorm = Math.Round(this.objUnitconv.convertPressureFromBar(Convert.ToDouble(SGlobal.clsGlobalVariables.PressureLoss.sPressureLoseNorm), SGlobal.clsGlobalVariables.Sizing.G_sInletPressureUOM), 4).ToString();
                            SGlobal.clsGlobalVariables.PressureLoss.sMaxPermissibleNorm = Math.Round(this.objUnitconv.convertPressureFromBar(Convert.ToDouble(SGlobal.clsGlobalVariables.PressureLoss.sMaxPermissibleNorm), SGlobal.clsGlobalVariables.Sizing.G_sInletPressureUOM), 4).ToString();
                            lblCNCMessage.Visibility = Visibility.Hidden;
                        }
                        else
                        {
                            lblCNCMessage.Visibility = Visibility.Visible;
                        }
                    }
                    // Max values use the sPressureLoseMax and sMaxPermissibleMax globals.
                    if (SGlobal.clsGlobalVariables.Sizing.G_sFlowrateMax != string.Empty)
                    {
                        if (SGlobal.clsGlobalVariables.PressureLoss.sPressureLoseMax != "CNC*")
                        {
                            //Convert back the Pressure loss and max permissible values from pa a to pa g
                            SGlobal.clsGlobalVariables.PressureLoss.sPressureLoseMax = this.objUnitconv.convertPressureToBar(Convert.ToDouble(SGlobal.clsGlobalVariables.PressureLoss.sPressureLoseMax.ToString()), "pa a").ToString();
                            SGlobal.clsGlobalVariables.PressureLoss.sPressureLoseMax = Math.Round(this.objUnitconv.convertPressureFromBar(Convert.ToDouble(SGlobal.clsGlobalVariables.PressureLoss.sPressureLoseMax), SGlobal.clsGlobalVariables.Sizing.G_sInletPressureUOM), 4).ToString();
                            SGlobal.clsGlobalVariables.PressureLoss.sMaxPermissibleMax = Math.Round(this.objUnitconv.convertPressureFromBar(Convert.ToDouble(SGlobal.clsGlobalVariables.PressureLoss.sMaxPermissibleMax), SGlobal.clsGlobalVariables.Sizing.G_sInletPressureUOM), 4).ToString();
                            lblCNCMessage.Visibility = Visibility.Hidden;
                        }
                        else
                        {
                            lblCNCMessage.Visibility = Visibility.Visible;
                        }
                    }
                }
                //Get pressure unit from table 
                string query = "Select PressureLossUnits from Units_S where UnitsValue = '" + Convert.ToString(SGlobal.clsGlobalVariables.Sizing.G_sInletPressureUOM).Replace("'", "''") + "'";
                // Looks up the pressure loss unit label for the inlet pressure unit in Units_S.
                // Single quotes in the unit text are doubled so that it stays inside the SQL
                // string literal. The returned value is appended to the first two row labels.
                string sPressureLossUOM = clsObjectClass.objCommon.GetQueryValue(query, SGlobal.clsGlobalVariables.objclsGlobalVariables.sInputConnString).ToString();

                // The rows follow arrPressureLoss order, which keeps the result row at index 2 and
                // the "Temp" row last.
                lstPressureLoss = new List<pressureLossCalculation>();
                for (int i = 0; i < arrPressureLoss.Length; i++)
                {
                    // Labels are matched against freshly formatted resource strings. These equal
                    // the array entries only because SetUILanguage built the array with the same
                    // culture and format calls.
                    if (Convert.ToString(arrPressureLoss[i]) == string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resPressureLoss, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol))
                    {

                        // Row values are the Min, Norm and Max loss strings. These are
                        // display-unit numbers, "CNC*", or whatever a skipped case's global
                        // already held.
                        lstPressureLoss.Add(new pressureLossCalculation(arrPressureLoss[i].ToString() + " (" + sPressureLossUOM + ")", SGlobal.clsGlobalVariables.PressureLoss.sPressureLossMin.ToString(), SGlobal.clsGlobalVariables.PressureLoss.sPressureLoseNorm.ToString(), SGlobal.clsGlobalVariables.PressureLoss.sPressureLoseMax.ToString()));
                        
                    }

                    if (Convert.ToString(arrPressureLoss[i]) == string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,LanguageResources.Resource.resMaxPerPressLoss, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol))
                    {

                        lstPressureLoss.Add(new pressureLossCalculation(arrPressureLoss[i].ToString() + " (" + sPressureLossUOM + ")", SGlobal.clsGlobalVariables.PressureLoss.sMaxPermissibleMin.ToString(), SGlobal.clsGlobalVariables.PressureLoss.sMaxPermissibleNorm.ToString(), SGlobal.clsGlobalVariables.PressureLoss.sMaxPermissibleMax.ToString()));
                        
                    }

                    if (Convert.ToString(arrPressureLoss[i]) == string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,LanguageResources.Resource.resResult, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol))
                    {

                        // Result row: the localised OK text or "Not OK" for each case, with no
                        // unit.
                        lstPressureLoss.Add(new pressureLossCalculation(arrPressureLoss[i].ToString(), SGlobal.clsGlobalVariables.PressureLoss.sWarningMin.ToString(), SGlobal.clsGlobalVariables.PressureLoss.sWarningNorm.ToString(), SGlobal.clsGlobalVariables.PressureLoss.sWarningMax.ToString()));
                    }
                        
                    // The "Temp" marker row carries empty values. It exists so the LoadingRow
                    // handler has a late row in which to colour the result row, and it is hidden
                    // there.
                    if (Convert.ToString(arrPressureLoss[i]) == "Temp")
                    {
                        lstPressureLoss.Add(new pressureLossCalculation(arrPressureLoss[i].ToString(), "", "", ""));
                    }
                    
                }

                // Binding the list makes the grid generate rows, which fires
                // dtgridPressureLoss_LoadingRow for each one.
                dtgridPressureLoss.ItemsSource = lstPressureLoss;
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Pressure Loss Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
            finally
            {
                // Clears the form-level copies of these values whether or not building the output
                // succeeded.
                Lambda = 0;
                Reynoldsnumber = 0;
                PVR_Permissible = 0;
                PVR = 0;
            }
        }

        /// <summary>
        /// Row object for the grid. Result holds the row label, and Min, Norm and Max hold the
        /// per-case strings, matching the four grid columns whose headers SetUILanguage sets.
        /// </summary>
        private class pressureLossCalculation
        {
            private string result;
            public string Result
            {
                get { return result; }
                set { result = value; }
            }
            private string min;
            public string Min
            {
                get { return min; }
                set { min = value; }
            }
            private string norm;
            public string Norm
            {
                get { return norm; }
                set { norm = value; }
            }
            private String max;
            public string Max
            {
                get { return max; }
                set { max = value; }
            }
            

            /// <summary>
            /// Writes the backing fields directly. The values are not checked, and empty strings
            /// are allowed, as in the "Temp" row.
            /// </summary>
            public pressureLossCalculation(string result, string min, string norm,string max)
            {
                this.result = result;
                this.min = min;
                this.norm = norm;
                this.max = max;
            }
        }

        /// <summary>
        /// Resets the machine culture, then builds every label, the grid headers, the window title
        /// and the row label array from resources. Each resource is formatted with the preferred
        /// culture and given the culture symbol as its argument.
        /// </summary>
        private void SetUILanguage()
        {
            SGlobal.clsGlobalVariables.objclsGlobalVariables.ResetMachineCurrentCulture();
            // Rebuilt after the culture reset so that the labels match the strings ShowOutput
            // compares against.
            arrPressureLoss = new string[] { string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resPressureLoss, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol),
                                        string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resMaxPerPressLoss, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol),                                                  string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resResult, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol),
                                                    "Temp"};
            txtInput.Text = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,LanguageResources.Resource.resInput, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
            txtOutput.Text = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resOutput, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
            lblFlowRate.Content = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resFlowRatem3, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
            lblPipeDiameter.Content = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resPipeDia, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
            // Column indices 0 to 3 are assumed to be Result, Min, Norm and Max. The LoadingRow
            // handler colours columns 1 to 3 under the same assumption.
            dtgridPressureLoss.Columns[0].Header = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,LanguageResources.Resource.resResult, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
            dtgridPressureLoss.Columns[1].Header = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,LanguageResources.Resource.resMin, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
            dtgridPressureLoss.Columns[2].Header = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,LanguageResources.Resource.resNorm, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
            dtgridPressureLoss.Columns[3].Header = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,LanguageResources.Resource.resMax, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
            lblMin.Text = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,LanguageResources.Resource.resMin, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
            lblNorm.Text = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,LanguageResources.Resource.resNorm, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
            lblMax.Text = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,LanguageResources.Resource.resMax, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
            lblCNCMessage.Text = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,LanguageResources.Resource.resCNC, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
            lblPresureLossCaluclationHeading.Text = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,LanguageResources.Resource.resPressLossCalculation, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
            this.Title = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,LanguageResources.Resource.resPressLossCalculation, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
            txtWarning.Text = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resPressureLossWarning, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
        }

        #region Events

        /// <summary>
        /// Runs the calculation once the window has loaded.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Recorded as performed before LoadData runs, so the flag is set even if the
            // calculation reports an error.
            SGlobal.clsGlobalVariables.objclsGlobalVariables.IsPressLossPerformed =true;
            LoadData();
        }
        /// <summary>
        /// Does nothing until the "Temp" marker row is loaded. Since that row comes after the
        /// result row, the result row's container can then be fetched by index.
        /// </summary>
        private void dtgridPressureLoss_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            // Identifies the marker by its Result text; any other row, including the localised
            // result row, passes through unchanged.
            if (((pressureLossCalculation)e.Row.Item).Result.ToString() == "Temp")
            {

                // Only the literal "Not OK" triggers highlighting. The localised OK text and any
                // other value leave the cell as it is.
                if (SGlobal.clsGlobalVariables.PressureLoss.sWarningMin.ToString() == "Not OK")
                {
                    // Item 2 is the result row, which depends on the row order that
                    // arrPressureLoss sets in ShowOutput.
                    DataGridRow curr = dtgridPressureLoss.ItemContainerGenerator.ContainerFromItem(dtgridPressureLoss.Items[2]) as DataGridRow;
                    DataGridCell cell1 = dtgridPressureLoss.Columns[1].GetCellContent(curr).Parent as DataGridCell;

                    // A failing Min case gets the fixed ARGB background and white text in column
                    // 1.
                    cell1.Background = (Brush)new BrushConverter().ConvertFromString("#FFB7052d");
                    cell1.Foreground = Brushes.White;
                }
                if (SGlobal.clsGlobalVariables.PressureLoss.sWarningNorm.ToString() == "Not OK")
                {
                    // Same lookup of the result row for the Norm column.
                    DataGridRow curr1 = dtgridPressureLoss.ItemContainerGenerator.ContainerFromItem(dtgridPressureLoss.Items[2]) as DataGridRow;
                    DataGridCell cell2 = dtgridPressureLoss.Columns[2].GetCellContent(curr1).Parent as DataGridCell;

                    // A failing Norm case gets the same colouring in column 2.
                    cell2.Background = (Brush)new BrushConverter().ConvertFromString("#FFB7052d");
                    cell2.Foreground = Brushes.White;
                }
                if (SGlobal.clsGlobalVariables.PressureLoss.sWarningMax.ToString() == "Not OK")
                {
                    // Same lookup of the result row for the Max column.
                    DataGridRow curr2 = dtgridPressureLoss.ItemContainerGenerator.ContainerFromItem(dtgridPressureLoss.Items[2]) as DataGridRow;
                    DataGridCell cell3 = dtgridPressureLoss.Columns[3].GetCellContent(curr2).Parent as DataGridCell;

                    // A failing Max case gets the same colouring in column 3.
                    cell3.Background = (Brush)new BrushConverter().ConvertFromString("#FFB7052d");
                    cell3.Foreground = Brushes.White;
                }
                // Hidden rather than Collapsed, so the marker row keeps its space in the layout
                // but shows nothing.
                e.Row.Visibility = Visibility.Hidden;
            }
            
        }
        #endregion Events
    }
}
