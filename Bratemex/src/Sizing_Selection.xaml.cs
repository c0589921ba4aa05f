/*
 * Builds the inputs for one valve sizing run from the service-condition columns 1, 2 and 3. Each
 * column's values are kept as value/unit string pairs in window arrays; the code converts them
 * into the shared _sizingParameters, _sizingDataFromUserInput and _sizingDataFromDatabase objects.
 * Pipe and valve sizes are resolved against the PipeSize_Ref table through
 * GetPipeSizeFromDatabase, and ChangeSizeFormate turns the inch text into a number. The
 * temperature handlers can rewrite a column's temperature as a value ending in "(Sat)", and
 * SetDataFromUserSelection_ExpertMode strips that suffix again. InitializeValues seeds the global
 * sizing state with Gas defaults and the current combo box units. Most methods catch their own
 * exceptions and show them in frmMessageBox instead of rethrowing them.
 */
using System;
using System.Data.OleDb;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using SGlobal;
using QuaroDor;

namespace Bratemex
{
    /// <summary>
    /// Interaction logic for frmSizingSelection.xaml
    /// </summary>
    public partial class frmSizingSelection : System.Windows.Window
    {
        /// <summary>
        /// Fills the sizing objects for the 1-based column inttxtno. Row inttxtno - 1 of each array
        /// holds the entered value in [,0] and its unit in [,1]. A column outside the arrays' first
        /// dimension throws inside the try, so the error goes to the message box and any fields
        /// already assigned stay set.
        /// </summary>
        public void SetDataFromUserSelection_ExpertMode(int inttxtno)
        {
            TextBox txtBox = (TextBox)this.pnlServiceCondition.FindName("txtInletPressure" + inttxtno);
            TextBox txtTemp = (TextBox)this.pnlServiceCondition.FindName("txtTemperature" + inttxtno);
            TextBox txtFlowrate = (TextBox)this.pnlServiceCondition.FindName("txtTotalFlowrate" + inttxtno);
            string sInletPipeSize = "", sOutletPipeSize = "";
            double dInletPipeID = 0, dOutletPipeID = 0, Sizeid = 0;
            clsGlobalVariables.objclsGlobalVariables.ResetMachineCurrentCulture();
            try
            {
                // These defaults apply to every call regardless of column: pressure drop is
                // calculated rather than outlet pressure, and the calculation type is Cv with id
                // 1.
                _defaultData.defaultMaxSoundLevel = 85;
                _defaultData.defaultPreliminaryFL = 0.9;
                _sizingDataFromUserInput.isCalculatePressureDrop = true;
                _sizingDataFromUserInput.isCalculateOutletPressure = false;
                _defaultData.language = clsGlobalVariables.objclsGlobalVariables.G_strEnglish;
                _sizingDataFromUserInput.densityUnit = "MW";
                _sizingDataFromUserInput.calculationType = "Cv";
                _sizingDataFromUserInput.calculationTypeID = 1;
                // The inlet pressure unit becomes the single pressure unit for the run. P2, Pv and
                // Pc are converted into it below, which is why the vapour pressure unit is set to
                // the same string.
                _sizingDataFromUserInput.pressureUnit = arrInletPressure[inttxtno - 1, 1];
                _sizingDataFromUserInput.vaporPressureUnit = arrInletPressure[inttxtno - 1, 1];
                _sizingDataFromUserInput.temperatureUnit = arrTemperature[inttxtno - 1, 1];
                // QUnit and WUnit both get the flow unit. Only one of W and Q receives a non-zero
                // value further down, depending on flowType.
                _sizingParameters.QUnit = _sizingParameters.WUnit = arrFlowRate[inttxtno - 1, 1];
                _sizingDataFromUserInput.fluidName = clsGlobalVariables.Sizing.G_sFluidName;
                _sizingDataFromDatabase.fluidID = Convert.ToDouble(clsGlobalVariables.Sizing.G_sFluidId);
                _sizingDataFromUserInput.fluidType = clsGlobalVariables.Sizing.G_sInputFluidType;
                _sizingParameters.P1 = Convert.ToDouble(arrInletPressure[inttxtno - 1, 0]);
                // The outlet value is converted only when its unit string differs from the inlet
                // unit; when the strings match, the text is parsed as it stands.
                if (arrOutletPressure[inttxtno - 1, 1] != arrInletPressure[inttxtno - 1, 1])
                    _sizingParameters.P2 = objUnitconv.ConvertPressure(Convert.ToDouble(arrOutletPressure[inttxtno - 1, 0]), arrOutletPressure[inttxtno - 1, 1], arrInletPressure[inttxtno - 1, 1]);
                else
                    _sizingParameters.P2 = Convert.ToDouble(arrOutletPressure[inttxtno - 1, 0]);
                // The temperature handlers append "(Sat)" when they replace a value, so it is
                // removed before parsing. For example "180.1235(Sat)" becomes 180.1235.
                _sizingParameters.T1 = Convert.ToDouble(arrTemperature[inttxtno - 1, 0].Replace("(Sat)", ""));
                if (clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Liquid.ToString() || clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.DirectSteam.ToString())
                {
                    // The flow unit and the "LIQUIDFLOW" category decide the flow type. The
                    // comparison with "Mass" further down depends on this result.
                    _sizingDataFromDatabase.flowType = objGetDataFromDatabase.GetFlowType_FromDatabase(arrFlowRate[inttxtno - 1, 1], "LIQUIDFLOW");
                    // Pv and Pc are converted to the inlet pressure unit when the vapour pressure
                    // column's unit differs from it; otherwise both are parsed as entered.
                    if (arrVapourPressureOrSpecificHeatRatio[inttxtno - 1, 1] != arrInletPressure[inttxtno - 1, 1])
                    {
                        _sizingParameters.Pv = objUnitconv.ConvertPressure(Convert.ToDouble(arrVapourPressureOrSpecificHeatRatio[inttxtno - 1, 0]), arrVapourPressureOrSpecificHeatRatio[inttxtno - 1, 1], arrInletPressure[inttxtno - 1, 1]);
                        _sizingParameters.Pc = objUnitconv.ConvertPressure(Convert.ToDouble(arrcriticalPressureOrMoleculatwt[inttxtno - 1, 0]), arrcriticalPressureOrMoleculatwt[inttxtno - 1, 1], arrInletPressure[inttxtno - 1, 1]);
                    }
                    else
                    {
                        _sizingParameters.Pv = Convert.ToDouble(arrVapourPressureOrSpecificHeatRatio[inttxtno - 1, 0]);
                        _sizingParameters.Pc = Convert.ToDouble(arrcriticalPressureOrMoleculatwt[inttxtno - 1, 0]);
                    }
                    // An empty density string gives 0 instead of a FormatException. The value is
                    // converted to kg/m3 and then divided by 1000 on the next line, so 998 kg/m3
                    // gives a Gf of 0.998.
                    _sizingParameters.Gf = objUnitconv.convertDensity(arrDensity[inttxtno - 1, 0] == "" ? 0 : Convert.ToDouble(arrDensity[inttxtno - 1, 0]), arrDensity[inttxtno - 1, 1], "kg/m3");
                    _sizingParameters.Gf = _sizingParameters.Gf / 1000;
                    // Gf is passed to the viscosity conversion, so it must be computed first. An
                    // empty viscosity string is treated as 0.
                    _sizingParameters.Viscosity = objUnitconv.convertViscosity(arrViscosityOrCompressZ[inttxtno - 1, 0] == "" ? 0 : Convert.ToDouble(arrViscosityOrCompressZ[inttxtno - 1, 0]), arrViscosityOrCompressZ[inttxtno - 1, 1], "Centipoise", _sizingParameters.Gf);
                }
                else if (clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Gas.ToString() || clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Vapour.ToString())
                {
                    // Gas and Vapour look up the flow type in the "GASFLOW" category instead.
                    _sizingDataFromDatabase.flowType = objGetDataFromDatabase.GetFlowType_FromDatabase(arrFlowRate[inttxtno - 1, 1], "GASFLOW");
                    // Only Gas reads the other columns. It reuses the columns that hold Pc, Pv and
                    // viscosity for a liquid as Mw, k and Z. Vapour leaves these members as they
                    // were.
                    if (clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Gas.ToString())
                    {
                        _sizingParameters.Mw = Convert.ToDouble(arrcriticalPressureOrMoleculatwt[inttxtno - 1, 0]);
                        _sizingParameters.k = Convert.ToDouble(arrVapourPressureOrSpecificHeatRatio[inttxtno - 1, 0]);
                        _sizingParameters.Z = Convert.ToDouble(arrViscosityOrCompressZ[inttxtno - 1, 0]);
                        _sizingParameters.rho1 = objUnitconv.convertDensity(arrDensity[inttxtno - 1, 0] == "" ? 0 : Convert.ToDouble(arrDensity[inttxtno - 1, 0]), arrDensity[inttxtno - 1, 1], "kg/m3");
                    }
                }
                // A flow type of "Mass" puts the flow value in W and zeroes Q. Any other result,
                // including an empty one, puts it in Q and zeroes W.
                if (_sizingDataFromDatabase.flowType == "Mass")
                {
                    _sizingParameters.W = Convert.ToDouble(arrFlowRate[inttxtno - 1, 0]);
                    _sizingParameters.Q = 0;
                }
                else if (_sizingDataFromDatabase.flowType != "Mass")
                {
                    _sizingParameters.W = 0;
                    _sizingParameters.Q = Convert.ToDouble(arrFlowRate[inttxtno - 1, 0]);
                }
                _sizingDataFromUserInput.velocityUnit = "m/s";
                // "1" means the user picked the pipe sizes in the combo boxes and "0" means they
                // are derived from a velocity limit. Any other value leaves the pipe fields
                // untouched.
                if (clsGlobalVariables.Sizing.G_sIsSelected_VelocityLimitOrPipeSize == "1")
                {
                    // A null SelectedValue converts to 0. With an empty size string and a zero
                    // diameter, GetPipeSizeFromDatabase then returns its fallback row: 10, "3/8",
                    // id 123.
                    Sizeid = Convert.ToDouble(cboInletPipeSize.SelectedValue);
                    GetPipeSizeFromDatabase(ref dInletPipeID, ref sInletPipeSize, ref Sizeid);
                    // The outside diameter and wall thickness for the resolved id are written
                    // straight into the user-input fields, with "in" passed as the unit.
                    objGetDataFromDatabase.GetPipeODWallThickness_FromDatabase(Sizeid, 1, "in", ref _sizingDataFromUserInput.inletPipeOD, ref _sizingDataFromUserInput.inletPipeWallThickness);
                    _sizingDataFromUserInput.inletPipeSizeId = Sizeid;
                    
                    Sizeid = Convert.ToDouble(cboOutletPipeSize.SelectedValue);
                    GetPipeSizeFromDatabase(ref dOutletPipeID, ref sOutletPipeSize, ref Sizeid);
                    objGetDataFromDatabase.GetPipeODWallThickness_FromDatabase(Sizeid, 1, "in", ref _sizingDataFromUserInput.outletPipeOD, ref _sizingDataFromUserInput.outletPipeWallThickness);
                    _sizingDataFromUserInput.outletPipeSizeId = Sizeid;


                    // The inch text from the table, for example "1-1/2", becomes 1.5 and is stored
                    // both as the user-facing size and as InletPipeID_IN. The millimetre value on
                    // the following lines comes from PipeSizeMM.
                    _sizingDataFromUserInput.inletPipeSize = _sizingParameters.InletPipeID_IN = System.Convert.ToDouble(ChangeSizeFormate(sInletPipeSize));
                    _sizingDataFromUserInput.outletPipeSize = _sizingParameters.OutletPipeID_IN = System.Convert.ToDouble(ChangeSizeFormate(sOutletPipeSize));
                    _sizingParameters.InletPipeDia_MM = dInletPipeID;
                    _sizingParameters.OutletPipeDia_MM = dOutletPipeID;
                }
                else if (clsGlobalVariables.Sizing.G_sIsSelected_VelocityLimitOrPipeSize == "0")
                {
                    // The inlet diameter is derived from the velocity limit in
                    // txtPipeSizeOrVelocity1 at P1 and T1 and written into dInletPipeID.
                    DeterminePipeSizeFromVelocityLimit(ref dInletPipeID, Convert.ToDouble(this.txtPipeSizeOrVelocity1.Text), inttxtno, _sizingParameters.P1, _sizingDataFromUserInput.pressureUnit, _sizingParameters.T1, _sizingDataFromUserInput.temperatureUnit);
                    // Sizeid must be 0 so that GetPipeSizeFromDatabase searches by diameter and
                    // picks the smallest table size at least as large. If the derived diameter is
                    // below 10, the empty string sends it to the fallback row instead.
                    Sizeid = 0;
                    sInletPipeSize = "";
                    GetPipeSizeFromDatabase(ref dInletPipeID, ref sInletPipeSize, ref Sizeid);
                    objGetDataFromDatabase.GetPipeODWallThickness_FromDatabase(Sizeid, 1, "in", ref _sizingDataFromUserInput.inletPipeOD, ref _sizingDataFromUserInput.inletPipeWallThickness);
                    _sizingDataFromUserInput.inletPipeSizeId = Sizeid;
                  
                    if (clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Liquid.ToString() || clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.DirectSteam.ToString())
                    {
                        // Liquid and DirectSteam take the outlet velocity limit from
                        // txtPipeSizeOrVelocity1. Gas and Steam below take it from
                        // txtPipeSizeOrVelocity3. The outlet size uses P2 because it depends on
                        // pressure.
                        DeterminePipeSizeFromVelocityLimit(ref dOutletPipeID, Convert.ToDouble(this.txtPipeSizeOrVelocity1.Text), inttxtno, _sizingParameters.P2, _sizingDataFromUserInput.pressureUnit, _sizingParameters.T1, _sizingDataFromUserInput.temperatureUnit);
                        Sizeid = 0;
                        sOutletPipeSize = "";
                        GetPipeSizeFromDatabase(ref dOutletPipeID, ref sOutletPipeSize, ref Sizeid);
                        objGetDataFromDatabase.GetPipeODWallThickness_FromDatabase(Sizeid, 1, "in", ref _sizingDataFromUserInput.outletPipeOD, ref _sizingDataFromUserInput.outletPipeWallThickness);
                        // valveSizeID gets the outlet id here, but the valve size block below
                        // reassigns it in both of its branches.
                        _sizingDataFromUserInput.valveSizeID = _sizingDataFromUserInput.outletPipeSizeId = Sizeid;
                    }else
                         if (clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Gas.ToString() || clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Steam.ToString())
                    {
                        DeterminePipeSizeFromVelocityLimit(ref dOutletPipeID, Convert.ToDouble(this.txtPipeSizeOrVelocity3.Text), inttxtno, _sizingParameters.P2, _sizingDataFromUserInput.pressureUnit, _sizingParameters.T1, _sizingDataFromUserInput.temperatureUnit);
                        Sizeid = 0;
                        sOutletPipeSize = "";
                        GetPipeSizeFromDatabase(ref dOutletPipeID, ref sOutletPipeSize, ref Sizeid);
                        objGetDataFromDatabase.GetPipeODWallThickness_FromDatabase(Sizeid, 1, "in", ref _sizingDataFromUserInput.outletPipeOD, ref _sizingDataFromUserInput.outletPipeWallThickness);
                        _sizingDataFromUserInput.valveSizeID = _sizingDataFromUserInput.outletPipeSizeId = Sizeid;
                    }

                    _sizingDataFromUserInput.inletPipeSize = _sizingParameters.InletPipeID_IN = System.Convert.ToDouble(ChangeSizeFormate(sInletPipeSize));
                    _sizingDataFromUserInput.outletPipeSize = _sizingParameters.OutletPipeID_IN = System.Convert.ToDouble(ChangeSizeFormate(sOutletPipeSize));
                    _sizingParameters.InletPipeDia_MM = dInletPipeID;
                    _sizingParameters.OutletPipeDia_MM = dOutletPipeID;
                }

                // An iValveSize of 0 means no valve size was chosen, so the valve follows the
                // inlet pipe size and the outlet pipe id. Otherwise iValveSize is looked up as a
                // diameter.
                if (clsGlobalVariables.ValveFinder.Instance().iValveSize == 0)
                {
                    _sizingDataFromUserInput.valveSize = _sizingDataFromUserInput.inletPipeSize;
                    _sizingDataFromUserInput.valveSizeID = _sizingDataFromUserInput.outletPipeSizeId;
                }
                else
                {
                    // dInletPipeID is reused as scratch space. The pipe diameters were already
                    // copied into _sizingParameters above, so overwriting it is harmless. A value
                    // of 50 resolves to the first PipeSizeMM at or above 50; a value below 10
                    // falls through to the "3/8" fallback.
                    dInletPipeID = clsGlobalVariables.ValveFinder.Instance().iValveSize;
                    sInletPipeSize = string.Empty;
                    Sizeid = 0;
                    GetPipeSizeFromDatabase(ref dInletPipeID, ref sInletPipeSize, ref Sizeid);
                    _sizingDataFromUserInput.valveSize = Convert.ToDouble(ChangeSizeFormate(sInletPipeSize));
                    _sizingDataFromUserInput.valveSizeID = Sizeid;

                }
                string sServiceCondName = string.Empty;
                // Columns 1, 2 and 3 are named Min, Norm and Max. Any other number leaves
                // ServiceCondName empty, but such a number would already have failed on the array
                // index.
                switch (inttxtno)
                {
                    case 1:
                        sServiceCondName = "Min";
                        break;
                    case 2:
                        sServiceCondName = "Norm";
                        break;
                    case 3:
                        sServiceCondName = "Max";
                        break;
                }
                _sizingDataFromUserInput.ServiceCondName = sServiceCondName;
                
               
            }
            catch (Exception e)
            {
                // The full exception text is shown. The method returns normally, so the caller
                // cannot tell that the sizing objects may be only partly filled.
                frmMessageBox.ShowMsg(e.ToString(),"Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }

        /// <summary>
        /// Creates the shared helper instances and the database accessor. objGetDataFromDatabase is
        /// used by SetDataFromUserSelection_ExpertMode, so this has to run before it.
        /// </summary>
        private void InitializeObjects()
        {
            clsObjectClass.clsCommon_Instance();
            clsObjectClass.clquaroDorSelection_Instance();
            objGetDataFromDatabase = new Sizing_GetDataFromDatabase();
        }

        private void GetMaxPipeSize(ref double Max, double velocitylimit)
        {

        }

        /// <summary>
        /// Converts inch size text to a decimal string. "1-1/2" gives "1.5", "3/4" gives "0.75",
        /// "4\"" gives "4", "6" stays "6", and an empty string is returned unchanged. A parse
        /// failure is shown in the message box and the original input is returned.
        /// </summary>
        public string ChangeSizeFormate(string input)
        {
            try
            {
                if (input.Length > 0)
                {
                    if (input.Contains("/"))
                    {
                        double numerator;
                        string intergerPart, fractionPart;
                        double denominator;
                        // A dash separates a whole number from a fraction, so it is checked before
                        // treating the whole text as a plain fraction.
                        if (input.Contains('-'))
                        {
                            intergerPart = input.Substring(0, input.IndexOf('-'));
                            // Takes everything after the dash: for "1-1/2" the fraction part is
                            // "1/2".
                            fractionPart = input.Substring(input.IndexOf('-') + 1, input.Length - input.IndexOf('-') - 1);
                            numerator = Convert.ToDouble(fractionPart.Substring(0, fractionPart.IndexOf('/')));
                            denominator = Convert.ToDouble(fractionPart.Substring(fractionPart.IndexOf('/') + 1, fractionPart.Length - fractionPart.IndexOf('/') - 1));
                            // Mixed number to decimal: (whole × denominator + numerator) /
                            // denominator, so "1-1/2" gives (1 × 2 + 1) / 2 = 1.5.
                            return Convert.ToString((Convert.ToDouble(intergerPart) * denominator + numerator) / denominator);
                        }
                        else if (input.Contains('/'))
                        {
                            // For a plain fraction such as "3/4", the numerator is 3 and the
                            // denominator is 4, giving 0.75. A denominator of 0 yields infinity
                            // rather than an exception.
                            numerator = Convert.ToDouble(input.Substring(0, input.IndexOf('/')));
                            denominator = Convert.ToDouble(input.Substring(input.IndexOf('/') + 1, input.Length - input.IndexOf('/') - 1));
                            return Convert.ToString(numerator / denominator);
                        }
                        return input;
                    }
                    else if (input.Contains('"'))
                    {
                        // Drops the last character, which is expected to be the inch mark: "2\""
                        // becomes "2". Nothing else in the text is checked.
                        return input.Substring(0, input.Length - 1);
                    }
                    else
                    {
                        return input.Substring(0, input.Length);
                    }
                }
                else
                {
                    return input;
                }
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
            return input;
        }


        /// <summary>
        /// Get pipe size from database
        /// </summary>
        /// <param name="pipesizemm">pipesizemm is refrence vairable of pipe id in mm</param>
        /// <param name="pipesizein">pipesizein is refrence of pipe id in inch string e.g(4'')</param>
        /// <param name="Id">Id is refrence to the pipe size id in the pipe size table</param>
        public void GetPipeSizeFromDatabase(ref double pipesizemm, ref string pipesizein, ref double Id)
        {

            // Id.ToString() and pipesizemm.ToString() are spliced into the SQL, so their number
            // format follows the culture set here. The catch does not rethrow, so the reset at the
            // end of the method is reached on every path.
            clsGlobalVariables.objclsGlobalVariables.SetMyCulture();

            OleDbDataReader _dr = null;
            try
            {
                // The lookup uses the first input that is set. A non-zero Id is used first, then a
                // diameter of at least 10, then the size text, and otherwise the fixed fallback
                // row.
                if (Id != 0)
                {
                    // Looks up a single row by id. All three ref values are overwritten with that
                    // row's values.
                    sql = "SELECT  TOP 1 PipeSizeID,PipeSize,PipeSizeMM FROM PipeSize_Ref WHERE PipeSizeID=" + Id.ToString();
                    _dr = clsObjectClass.objCommon.GetDataReaderValue(sql, clsGlobalVariables.objclsGlobalVariables.sInputConnString);
                    if (_dr.HasRows)
                    {
                        while (_dr.Read())
                        {
                            Id = Convert.ToDouble(_dr[0]);
                            pipesizein = _dr[1].ToString();
                            pipesizemm = Convert.ToDouble(_dr[2]);
                        }
                    }
                    else
                    {
                        // An id missing from the table yields 800, "32", id 125.
                        pipesizemm = 800;
                        pipesizein = "32";
                        Id = 125;
                    }
                }
                else if (pipesizemm != 0 && pipesizemm >= 10)
                {
                    // Sorting by PipeSizeMM in ascending order and breaking after the first row
                    // gives the smallest size not below the request. For example, a request of 52
                    // against rows of 50, 65 and 80 returns 65.
                    sql = "SELECT  PipeSizeID,PipeSize,PipeSizeMM FROM PipeSize_Ref WHERE " + pipesizemm.ToString() + "<= PipeSizeMM ORDER BY PipeSizeMM";
                    _dr = clsObjectClass.objCommon.GetDataReaderValue( sql, clsGlobalVariables.objclsGlobalVariables.sInputConnString);
                    if (_dr.HasRows)
                    {
                        while (_dr.Read())
                        {
                            Id = Convert.ToDouble(_dr[0]);
                            pipesizein = _dr[1].ToString();
                            pipesizemm = Convert.ToDouble(_dr[2]);
                            break;
                        }
                    }
                    else
                    {
                        // A diameter above every row in the table yields the same values as an
                        // unknown id: 800, "32", 125.
                        pipesizemm = 800;
                        pipesizein = "32";
                        Id = 125;
                    }
                    _dr.Close();

                }
                else if (pipesizein != "" && pipesizein != null)
                {
                    // Single quotes in the size text are doubled so that the text stays inside the
                    // SQL string literal.
                    sql = "SELECT  TOP 1  PipeSizeID,PipeSize,PipeSizeMM FROM PipeSize_Ref WHERE PipeSize='" + pipesizein.Replace("'", "''") + "'  ORDER BY PipeSizeMM";
                    _dr = clsObjectClass.objCommon.GetDataReaderValue(sql, clsGlobalVariables.objclsGlobalVariables.sInputConnString);
                    if (_dr.HasRows)
                    {
                        while (_dr.Read())
                        {
                            Id = Convert.ToDouble(_dr[0]);
                            pipesizein = _dr[1].ToString();
                            pipesizemm = Convert.ToDouble(_dr[2]);
                        }
                    }
                    else
                    {
                        // Unknown size text, like the case where no input is set, yields 10,
                        // "3/8", 123.
                        pipesizemm = 10;
                        pipesizein = "3/8";
                        Id = 123;
                    }
                    _dr.Close();
                }
                else
                {
                    pipesizemm = 10; ;
                    pipesizein = "3/8";
                    Id = 123;
                }
            }
            catch (Exception ex)
            {
                // Failures are only shown. The ref values keep whatever was assigned before the
                // failure, which may be only some of them.
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
            finally
            {
                // The reader is closed on every path, including the id branch, which has no close
                // of its own.
                if (_dr != null)
                    _dr.Close();
                _dr = null;
            }

            clsGlobalVariables.objclsGlobalVariables.ResetMachineCurrentCulture();
        }

        /// <summary>
        /// Only for fluid ids "38" and "40", when no delete key press is flagged and isTempFlg is
        /// set after getTempfromText. Computes a temperature from the column's stored inlet
        /// pressure and may replace the typed temperature with it.
        /// </summary>
        private void OnTemperaturechange(int txtno)
        {
            TextBox ctrlTemp = (TextBox)this.pnlServiceCondition.FindName("txtTemperature" + txtno);
            TextBox ctrlInlPress = (TextBox)this.pnlServiceCondition.FindName("txtInletPressure" + txtno);
            TextBox ctrlVaporPress = (TextBox)this.pnlServiceCondition.FindName("txtVapourPressure" + txtno);
            TextBox ctrlCP = (TextBox)this.pnlServiceCondition.FindName("txtCriticalPressureOrMolecularWt" + txtno);
          
            try
            {
                if (ctrlTemp.Text != string.Empty)
                {
                  
                    if (clsGlobalVariables.Sizing.G_sFluidId == 38.ToString() || clsGlobalVariables.Sizing.G_sFluidId == 40.ToString())
                    {
                        if (!IsDeletePressed)
                        {
                            string strVal = this.getTempfromText(ctrlTemp.Text);
                            if (isTempFlg)
                            {
                                // The pressure comes from the stored array, not from the text box.
                                // An empty or null value skips everything below.
                                string press = arrInletPressure[(txtno - 1), 0];
                                double temperature = 0;
                                if (press != string.Empty && press != null)
                                {
                                    // The pressure is converted to "MPa a" before TBP is called.
                                    // TBP's result is stored in the temp field, which onTempLeave
                                    // also writes.
                                    double press_mpa = objUnitconv.ConvertPressure(Convert.ToDouble(press), arrInletPressure[(txtno - 1), 1], "MPa a");
                                    temp = clsGlobalVariables.TBP(ref press_mpa);
                                    // upperTempLimit is a fixed kelvin value converted into the
                                    // unit selected in cboTempUOM, so the comparison below uses
                                    // the same unit as the typed value.
                                    upperTempLimit = objUnitconv.convertTemperatureFromDegK(647.04, this.cboTempUOM.SelectedValue.ToString());
                                    // When TBP returns -99999, the typed value is used instead. A
                                    // typed value above upperTempLimit becomes 0; otherwise it is
                                    // rounded to 4 decimals.
                                    if (temp != -99999)
                                    {
                                        temperature = objUnitconv.convertTemperatureFromDegK(temp, this.cboTempUOM.SelectedValue.ToString());
                                    }
                                    else if (temp == -99999)
                                    {
                                        temperature = Convert.ToDouble(strVal);
                                        if (temperature > upperTempLimit)
                                            temperature = 0;
                                        else
                                            temperature = Math.Round(temperature, 4);
                                    }
                                    // The result is kept in calculatedTemperature even when the
                                    // text box is not changed.
                                    calculatedTemperature = temperature;
                                    // A box holding only "-" is left alone.
                                    if (ctrlTemp.Text != "-")
                                    {
                                        if (clsGlobalVariables.Sizing.G_sFluidId == 38.ToString())
                                        {
                                            // For fluid "38", a result of 0 clears the
                                            // temperature, vapour pressure and critical pressure
                                            // boxes. The arrays are not touched here.
                                            if (temperature == 0)
                                            {
                                                ctrlTemp.Text = string.Empty;
                                                ctrlVaporPress.Text = string.Empty;
                                                ctrlCP.Text = string.Empty;
                                            }
                                            else if (Convert.ToDouble(strVal) > Math.Round(temperature, 4))
                                            {
                                                arrTemperature[(txtno - 1), 1] = this.cboTempUOM.SelectedValue.ToString();
                                                arrTemperature[(txtno - 1), 0] = ctrlTemp.Text = Math.Round(temperature, 4).ToString() + "(Sat)";
                                            }
                                        }
                                    }
                                }
                            }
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
        /// Handles leaving a column's temperature box. OnTemperaturechange runs first, so for fluid
        /// "38" the box may already hold a "(Sat)" value before it is read again below.
        /// </summary>
        public void onTempLeave(int txtno)
        {
            try
            {
                TextBox txtTemp = (TextBox)this.pnlServiceCondition.FindName("txtTemperature" + txtno);
                TextBox txtBox = (TextBox)this.pnlServiceCondition.FindName("txtInletPressure" + txtno);
                TextBox txtVapourPress = (TextBox)this.pnlServiceCondition.FindName("txtVapourPressure" + txtno);
                TextBox txtCriticalPressureOrMolecularWt = (TextBox)this.pnlServiceCondition.FindName("txtCriticalPressureOrMolecularWt" + txtno);
                TextBox txtAbsoluteViscosityOrZ = (TextBox)this.pnlServiceCondition.FindName("txtAbsoluteViscosityOrZ" + txtno);
                TextBox txtDensity = (TextBox)this.pnlServiceCondition.FindName("txtDensity" + txtno);
                OnTemperaturechange(txtno);
                string strVal;
                double temperature = 0;

                if (txtTemp.Text != string.Empty)
                {
                    strVal = this.getTempfromText(txtTemp.Text);
                    if (isTempFlg && strVal != string.Empty)
                    {
                        double press_mpa;
                        // Fluid "40" gets its own temperature handling here. Every other fluid is
                        // passed to CommonThermodynamicPropCalc.
                        if (clsGlobalVariables.Sizing.G_sFluidId == 40.ToString())
                        {
                            upperTempLimit = objUnitconv.convertTemperatureFromDegK(647.15, this.cboTempUOM.SelectedValue.ToString());
                            lowerTempLimit = objUnitconv.convertTemperatureFromDegK(273.15, this.cboTempUOM.SelectedValue.ToString());
                            // Without an inlet pressure there is nothing to compute from, so the
                            // method returns and leaves the typed temperature unchanged.
                            if (txtBox.Text == "")
                            {
                                return;
                            }
                            press_mpa = objUnitconv.ConvertPressure(Convert.ToDouble(arrInletPressure[(txtno - 1), 0]), arrInletPressure[(txtno - 1), 1], "MPa a");
                            temp = clsGlobalVariables.TBP(ref press_mpa);
                            if (temp != -99999)
                                temperature = objUnitconv.convertTemperatureFromDegK(temp, this.cboTempUOM.SelectedValue.ToString());
                            else if (temp == -99999)
                            {
                                temperature = Convert.ToDouble(strVal);
                                if (temperature < upperTempLimit)
                                    temperature = upperTempLimit;
                            }
                            temperature = Math.Round(temperature, 4);
                            if (temperature == 0)
                                txtTemp.Text = string.Empty;
                            else if (Convert.ToDouble(strVal) < Math.Round(temperature, 4))
                            {
                                arrTemperature[(txtno - 1), 0] = txtTemp.Text = Math.Round(temperature, 4).ToString() + "(Sat)";

                            }
                        }
                        else
                        {
                            CommonThermodynamicPropCalc(txtno);
                        }
                    }
                    else
                    {
                        // An empty or invalid parsed temperature clears the five boxes of this
                        // column, but leaves the array values as they were.
                        txtTemp.Text = string.Empty;
                        txtVapourPress.Text = string.Empty;
                        txtCriticalPressureOrMolecularWt.Text = string.Empty;
                        txtDensity.Text = string.Empty;
                        txtAbsoluteViscosityOrZ.Text = string.Empty;
                    }
                }
                else
                {
                    // An empty temperature box also blanks the array values at txtno - 1.
                    // SetDataFromUserSelection_ExpertMode then reads empty density and viscosity
                    // strings as 0.
                    txtTemp.Text = string.Empty;
                    txtVapourPress.Text = string.Empty;
                    txtCriticalPressureOrMolecularWt.Text = string.Empty; txtDensity.Text = string.Empty; txtAbsoluteViscosityOrZ.Text = string.Empty;
                    arrVapourPressureOrSpecificHeatRatio[(txtno - 1), 0] = string.Empty;
                    arrcriticalPressureOrMoleculatwt[(txtno - 1), 0] = string.Empty; arrDensity[(txtno - 1), 0] = string.Empty; arrViscosityOrCompressZ[(txtno - 1), 0] = string.Empty;

                }
            }

            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }


        }
        /// <summary>
        /// Sets up the window's starting state. The fluid type is set to Gas, the first fluid in
        /// cmboxFluidName becomes both the current and the previous fluid, and the current combo
        /// box units are copied into the global sizing fields. Each combo box needs a selected
        /// value: a null SelectedValue makes ToString throw, and everything after that point is
        /// skipped.
        /// </summary>
        private void InitializeValues()
        {

            try
            {
                clsGlobalVariables.Sizing.G_sInputFluidType = clsGlobalVariables.e_FluidType.Gas.ToString();
                clsGlobalVariables.Sizing.G_sPrevFluidId = clsGlobalVariables.Sizing.G_sFluidId = cmboxFluidName.SelectedValue.ToString();
                clsGlobalVariables.Sizing.G_sFluidName = cmboxFluidName.Text;
                sPrevFluidType = "Gas";
                sPrevFluidTypeForEmpty = "Gas";
                imgVelocityLimitInfo.Visibility = Visibility.Visible;
                if (clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Gas.ToString())
                {
                    clsObjectClass.objclquaroDorSelection.PopFlowrate(this.cboFlowRateUOM, "GasFlow");
                    // A null gas flow-rate preference keeps whatever the freshly populated combo
                    // box already selected.
                    cboFlowRateUOM.SelectedValue = clsGlobalVariables.UserPreferances.Instance().sGasFlowRateUOM == null ? this.cboFlowRateUOM.SelectedValue : clsGlobalVariables.UserPreferances.Instance().sGasFlowRateUOM;
                }
               
                // The outlet and vapour pressure labels show the inlet unit. This matches
                // SetDataFromUserSelection_ExpertMode, which converts those values into the inlet
                // unit.
                lblOutletPressureUOM.Text = lblVapourPressureUOM.Text= cboInletPressureUOM.Text;
                // This sets the gas flow unit from preferences again, with the same null check used
                // above.
                cboFlowRateUOM.SelectedValue = clsGlobalVariables.UserPreferances.Instance().sGasFlowRateUOM == null ? this.cboFlowRateUOM.SelectedValue : clsGlobalVariables.UserPreferances.Instance().sGasFlowRateUOM;
                // The starting units are remembered here, presumably so that later unit changes
                // know which unit to convert from.
                sPrevInletPressureUom = cboInletPressureUOM.SelectedValue.ToString();
                sOutletPressureUom = cboOutletPressureUOM.SelectedValue.ToString();
                strOldcboFlowUnit = sFlowrateUom = cboFlowRateUOM.SelectedValue.ToString();
                // Both the inlet and outlet pressure globals take the inlet combo box's unit,
                // while sOutletPressureUom above holds the outlet combo box's own selection.
                clsGlobalVariables.Sizing.G_sOutletPressureUOM= clsGlobalVariables.Sizing.G_sInletPressureUOM=cboInletPressureUOM.SelectedValue.ToString();
                clsGlobalVariables.Sizing.G_sTemperatureUOM = cboTempUOM.SelectedValue.ToString();
                clsGlobalVariables.Sizing.G_sVelocityUOM = cboVelocityOrPipeSizeUOM.SelectedValue.ToString();
                clsGlobalVariables.Sizing.G_sPipeSizeUOM = "mm/(inch)";
                // "0" selects the velocity limit mode, so SetDataFromUserSelection_ExpertMode
                // derives pipe sizes from velocity until this value is changed.
                clsGlobalVariables.Sizing.G_sIsSelected_VelocityLimitOrPipeSize = "0";
                clsGlobalVariables.Sizing.G_sPipeSizeMin = cboInletPipeSize.SelectedValue.ToString();
                clsGlobalVariables.Sizing.G_sPipeSizeMax = cboOutletPipeSize.SelectedValue.ToString();
                clsGlobalVariables.Sizing.G_sRelDensityUOM = cboDensityUOM.SelectedValue.ToString();
                clsGlobalVariables.Sizing.G_sAbsoluteViscosityUOM = cboAbsoluteViscosityUOM.SelectedValue.ToString();
                arrSetTabValue[0, 0] = arrSetTabValue[0, 1] = "";
                // A density or viscosity unit is filled in for each of the three columns only when
                // it is missing, so units already stored are preserved.
                if (arrDensity[0, 1] == null || arrDensity[0, 1] == string.Empty)
                    arrDensity[0, 1] = cboDensityUOM.SelectedValue.ToString();
                if (arrDensity[1, 1] == null || arrDensity[1, 1] == string.Empty)
                    arrDensity[1, 1] = cboDensityUOM.SelectedValue.ToString();
                if (arrDensity[2, 1] == null || arrDensity[2, 1] == string.Empty)
                    arrDensity[2, 1] = cboDensityUOM.SelectedValue.ToString();
                if (arrViscosityOrCompressZ[0, 1] == null || arrViscosityOrCompressZ[0, 1] == string.Empty)
                    arrViscosityOrCompressZ[0, 1] = cboAbsoluteViscosityUOM.SelectedValue.ToString();
                if (arrViscosityOrCompressZ[1, 1] == null || arrViscosityOrCompressZ[1, 1] == string.Empty)
                    arrViscosityOrCompressZ[1, 1] = cboAbsoluteViscosityUOM.SelectedValue.ToString();
                if (arrViscosityOrCompressZ[2, 1] == null || arrViscosityOrCompressZ[2, 1] == string.Empty)
                    arrViscosityOrCompressZ[2, 1] = cboAbsoluteViscosityUOM.SelectedValue.ToString();
           
                // The velocity preference is applied after G_sVelocityUOM was copied at 513, so
                // that global keeps the combo box's earlier selection.
                cboVelocityOrPipeSizeUOM.SelectedValue = clsGlobalVariables.UserPreferances.Instance().sVelocityUOM == null ? this.cboVelocityOrPipeSizeUOM.SelectedValue : clsGlobalVariables.UserPreferances.Instance().sVelocityUOM;
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }
        
    }
}
