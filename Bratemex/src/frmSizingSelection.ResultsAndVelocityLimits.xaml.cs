using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using SGlobal;
using QuaroDor;

namespace Bratemex
{
    /// <summary>
    /// Members of the sizing window that its other parts call: display precision, velocity limits,
    /// menu rows, the results of one operating point and the valve finder query and combos.
    /// </summary>
    public partial class frmSizingSelection : Window
    {
        /// <summary>
        /// Set once the "please contact the manufacturer" message has been shown for a calculation.
        /// </summary>
        bool bPlsContactMank = false;

        #region Display precision

        /// <summary>
        /// Decimals that show a value with four significant digits, at most five decimals and none
        /// from 1000 up. For example 0.012345 gives 5, 12.345 gives 2 and 1234.5 gives 0.
        /// </summary>
        public int GetNoOfDecimalPoints(double dValue)
        {
            double dAbsValue = Math.Abs(dValue);
            if (dAbsValue == 0 || double.IsNaN(dAbsValue) || double.IsInfinity(dAbsValue))
                return 0;
            int iDecimals = 3 - (int)Math.Floor(Math.Log10(dAbsValue));
            return Math.Min(Math.Max(iDecimals, 0), 5);
        }

        private string GetRoundedText(double dValue)
        {
            return Math.Round(dValue, GetNoOfDecimalPoints(dValue)).ToString();
        }

        #endregion

        #region Velocity limits

        /// <summary>
        /// Default pipe velocity limit in m/s for the fluid type at a pressure, as the velocity
        /// limit info lists them: liquids 3 m/s, steam 40 m/s, gases by gauge pressure from 2 m/s up
        /// to 10 mbar to 40 m/s up to 100 bar.
        /// </summary>
        private double GetDefaultVelocityLimit(double dPressure, string sPressureUOM)
        {
            string sFluidType = clsGlobalVariables.Sizing.G_sInputFluidType;
            if (sFluidType == clsGlobalVariables.e_FluidType.Steam.ToString())
                return 40;
            if (sFluidType != clsGlobalVariables.e_FluidType.Gas.ToString())
                return 3;
            double dBarG = ConvertPressure(dPressure, sPressureUOM, "bar g");
            return dBarG <= 0.01 ? 2 : dBarG <= 0.1 ? 4 : dBarG <= 1 ? 10 : dBarG <= 10 ? 20 : 40;
        }

        /// <summary>
        /// The default limit last shown in the inlet (0) and outlet (1) velocity box.
        /// </summary>
        private string[] arrShownVelocityLimit = new string[2];

        /// <summary>
        /// Shows a limit in m/s in the box in the selected velocity unit and keeps it in
        /// arrVelocityLimit: row 0 for the inlet box, row 2 for the outlet box. A limit the user
        /// typed (IscustVelocityLimit "0") stays.
        /// </summary>
        private void ShowVelocityLimit(TextBox txtBox, double dLimit)
        {
            string sUOM = cboVelocityOrPipeSizeUOM.SelectedValue == null ? "m/s" : cboVelocityOrPipeSizeUOM.SelectedValue.ToString();
            int iRow = txtBox == txtPipeSizeOrVelocity1 ? 0 : 2;
            if (IscustVelocityLimit[iRow / 2, 0] == "0" && txtBox.Text != "")
                return;
            IscustVelocityLimit[iRow / 2, 0] = "-1";
            arrVelocityLimit[iRow, 0] = arrShownVelocityLimit[iRow / 2] = txtBox.Text = Math.Round(objUnitconv.convertVelocityFromMetric(dLimit, sUOM), 4).ToString();
            arrVelocityLimit[iRow, 1] = sUOM;
        }

        /// <summary>
        /// Basic mode: the default velocity limit for the pressure of the inlet or outlet side.
        /// </summary>
        private void SetVelocityLimit(TextBox txtBox, double dPressure, string sPressureUOM)
        {
            try
            {
                ShowVelocityLimit(txtBox, GetDefaultVelocityLimit(dPressure, sPressureUOM));
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }

        /// <summary>
        /// Expert mode: the lowest default limit over the Min, Norm and Max pressures entered.
        /// </summary>
        private void SetVelocityLimit_ExpertMode(TextBox txtBox, string[,] arrPressure)
        {
            try
            {
                double dLimit = 0;
                for (int i = 0; i < 3; i++)
                {
                    if (!string.IsNullOrEmpty(arrPressure[i, 0]))
                    {
                        double dCaseLimit = GetDefaultVelocityLimit(Convert.ToDouble(arrPressure[i, 0]), arrPressure[i, 1]);
                        if (dLimit == 0 || dCaseLimit < dLimit)
                            dLimit = dCaseLimit;
                    }
                }
                if (dLimit != 0)
                    ShowVelocityLimit(txtBox, dLimit);
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }

        #endregion

        #region Menu rows and reset

        /// <summary>
        /// Shows the buttons of the project, item or utilities row; the others are hidden.
        /// </summary>
        private void SetMenueVisibility(bool bProject, bool bItem, bool bUtilities)
        {
            foreach (Button btn in new Button[] { mnuNew, mnuLoad, mnuSaveAs, mnuSettings, mnuExit })
                btn.Visibility = bProject ? Visibility.Visible : Visibility.Hidden;
            foreach (Button btn in new Button[] { mnuItemsave, mnuItemADD, mnuItemCopy, mnuItemDelete, mnuItemCompare })
                btn.Visibility = bItem ? Visibility.Visible : Visibility.Hidden;
            foreach (Button btn in new Button[] { mnuFlangeHelper, mnuPED, mnuExportToCsv })
                btn.Visibility = bUtilities ? Visibility.Visible : Visibility.Hidden;
        }

        /// <summary>
        /// Empties the results, messages and valve finder display after the data has been cleared.
        /// </summary>
        private void ResetUI()
        {
            BindSizingGrid_RESET();
            lblCNCMessage.Visibility = txtWarningMsg.Visibility = lblFlashingMessage.Visibility = Visibility.Hidden;
            txtFlow.Visibility = txtLaminorMin.Visibility = txtLaminorNormal.Visibility = txtLaminorMax.Visibility = Visibility.Hidden;
            TreeViewApplicationType.Items.Clear();
            txtTypeDescription.Text = txtArtDescription.Text = string.Empty;
            btnCalculate.Content = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resCalculate, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
        }

        /// <summary>
        /// Loads the line items of the project file the connection points at, as Open does once
        /// the file is chosen.
        /// </summary>
        private void OpenProjectFromFile()
        {
            try
            {
                clsGlobalVariables.objclsGlobalVariables.G_bIsProjectOpen = true;
                ReloadLineItems(false);
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }

        /// <summary>
        /// Shows the report of the current sizing, which the report grid lists no line item for:
        /// its PDF is made as the report window does for quick sizing.
        /// </summary>
        public void ShowReport(RoutedEventArgs e)
        {
            frmReport objfrmReport = new frmReport();
            objfrmReport.Owner = this;
            objfrmReport.bIsCallFromReportForm = true;
            objfrmReport.btnSavePDF_Click(mnuReport, e);
            objfrmReport.Close();
        }

        #endregion

        #region Results of one operating point

        /// <summary>
        /// Resets what the previous operating point computed before the next one is calculated.
        /// The flow type that the unit handlers keep in _sizingDataFromDatabase stays.
        /// </summary>
        private void ClearPreviousData()
        {
            string sFlowType = _sizingDataFromDatabase.flowType;
            _sizingDataFromUserInput = new Sizing_DataStructures.sizingDataFromUserInput();
            _sizingDataFromDatabase = new Sizing_DataStructures.sizingDataFromDatabase();
            _sizingDataFromDatabase.flowType = sFlowType;
            _sizingParameters = new Sizing_DataStructures.sizingParameters();
        }

        /// <summary>
        /// A velocity of the results grid; "CNC*" when it could not be calculated.
        /// </summary>
        private string GetVelocityText(double dVelocity)
        {
            return dVelocity == 0 ? "CNC*" : GetRoundedText(dVelocity);
        }

        /// <summary>
        /// Turns the results of operating point iIteration (1 Min, 2 Norm, 3 Max) into the nine
        /// values of the results grid, in the order of Calculation, and stores them in the
        /// Sizing globals of that point and in arrKvs. A point not calculated gives empty values.
        /// The flow regime text of the point is the one the sizing library wrote.
        /// </summary>
        private void SetCalculatedValues(ref string[] arrValues, bool bCalculated, int iIteration)
        {
            arrValues = new string[] { "", "", "", "", "", "", "", "", "" };
            string sKv = "", sKvs = "", sCv = "", sCvs = "", sNoise = "", sInletVelocity = "", sOutletVelocity = "";
            string sFlangeInletVelocity = "", sFlangeOutletVelocity = "", sInletFlange = "", sOutletFlange = "";
            string sFlashing = "", sCavitation = "", sWarning = "", sReductionRatio = "";
            double dKvs = 0;
            if (bCalculated)
            {
                try
                {
                    bool bIsLiquid = clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Liquid.ToString()
                        || clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Water.ToString();
                    dKvs = _sizingParameters.Kv * 1.3;
                    double dNoise = bIsLiquid ? _sizingParameters.Lp : _sizingParameters.Noise;

                    // Velocities in the valve follow from the pipe velocities by the ratio of the areas.
                    double dValveInletDia = _sizingParameters.ValveInletDia_InStandardUnit;
                    double dValveOutletDia = _sizingParameters.ValveOutletDia_InStandardUnit != 0 ? _sizingParameters.ValveOutletDia_InStandardUnit : dValveInletDia;
                    double dValveInletVelocity = dValveInletDia == 0 ? 0 : _sizingParameters.InletVelocity * Math.Pow(_sizingParameters.InletPipeDia_MM / dValveInletDia, 2);
                    double dValveOutletVelocity = dValveOutletDia == 0 ? 0 : _sizingParameters.OutletVelocity * Math.Pow(_sizingParameters.OutletPipeDia_MM / dValveOutletDia, 2);

                    sFlashing = _sizingParameters.FlowStateCondition == (int)Sizing_DataStructures.FlowStateCondition.Flashing ? "Flashing" : string.Empty;
                    sCavitation = _sizingParameters.IsCavitation ? "Cavitation" : string.Empty;
                    sWarning = sFlashing != string.Empty ? sFlashing : sCavitation;
                    double dReductionRatio = CalculateReductionRatio(iIteration);

                    sKv = GetRoundedText(_sizingParameters.Kv);
                    sKvs = GetRoundedText(dKvs);
                    sCv = GetRoundedText(_sizingParameters.Cv);
                    sCvs = GetRoundedText(objUnitconv.convertKvToCv(dKvs, "Cv"));
                    sNoise = Math.Round(dNoise).ToString();
                    sInletVelocity = GetRoundedText(_sizingParameters.InletVelocity);
                    sOutletVelocity = GetRoundedText(_sizingParameters.OutletVelocity);
                    sFlangeInletVelocity = GetRoundedText(dValveInletVelocity);
                    sFlangeOutletVelocity = GetRoundedText(dValveOutletVelocity);
                    // The pipe sizes this point was calculated with, as Print reads them back.
                    sInletFlange = _sizingParameters.InletPipeDia_MM == 0 ? string.Empty : _sizingParameters.InletPipeDia_MM.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    sOutletFlange = _sizingParameters.OutletPipeDia_MM == 0 ? string.Empty : _sizingParameters.OutletPipeDia_MM.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    sReductionRatio = dReductionRatio == 0 ? string.Empty : GetRoundedText(dReductionRatio);

                    arrValues[0] = GetVelocityText(_sizingParameters.InletVelocity) + "/" + GetVelocityText(_sizingParameters.OutletVelocity);
                    arrValues[1] = sKv;
                    arrValues[2] = sKvs;
                    arrValues[3] = sCvs;
                    arrValues[4] = dNoise < 70 ? "< 70" : sNoise;
                    arrValues[5] = sInletFlange == string.Empty ? string.Empty : clsObjectClass.objclquaroDorSelection.GetFlangeSize_mmAndInches(_sizingParameters.InletPipeDia_MM) + "/" + clsObjectClass.objclquaroDorSelection.GetFlangeSize_mmAndInches(_sizingParameters.OutletPipeDia_MM);
                    arrValues[6] = GetVelocityText(dValveInletVelocity) + "/" + GetVelocityText(dValveOutletVelocity);
                    arrValues[7] = sReductionRatio;
                    arrValues[8] = sWarning;
                }
                catch (Exception ex)
                {
                    frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
                }
            }
            arrKvs[iIteration - 1] = dKvs;
            if (iIteration == 1)
            {
                clsGlobalVariables.Sizing.G_sKvMin = sKv;
                clsGlobalVariables.Sizing.G_sKvsMin = sKvs;
                clsGlobalVariables.Sizing.G_sCvMin = sCv;
                clsGlobalVariables.Sizing.G_sCvsMin = sCvs;
                clsGlobalVariables.Sizing.G_sNoiseMin = clsGlobalVariables.Sizing.G_sNoiseMinValue = sNoise;
                clsGlobalVariables.Sizing.G_sInletVelocityMin = sInletVelocity;
                clsGlobalVariables.Sizing.G_sOutletVelocityMin = sOutletVelocity;
                clsGlobalVariables.Sizing.G_sFlangeInletVelocityMin = sFlangeInletVelocity;
                clsGlobalVariables.Sizing.G_sFlangeOutletVelocityMin = sFlangeOutletVelocity;
                clsGlobalVariables.Sizing.G_sInletFlangeDiameterMin = sInletFlange;
                clsGlobalVariables.Sizing.G_sOutletFlangeDiameterMin = sOutletFlange;
                clsGlobalVariables.Sizing.G_sFlashingMin = sFlashing;
                clsGlobalVariables.Sizing.G_sCavitationMin = sCavitation;
                clsGlobalVariables.Sizing.G_sWarningMin = sWarning;
                clsGlobalVariables.Sizing.G_sReductionRatioMin = sReductionRatio;
                if (!bCalculated)
                    clsGlobalVariables.Sizing.G_sLaminarMin = string.Empty;
            }
            else if (iIteration == 2)
            {
                clsGlobalVariables.Sizing.G_sKvNorm = sKv;
                clsGlobalVariables.Sizing.G_sKvsNorm = sKvs;
                clsGlobalVariables.Sizing.G_sCvNorm = sCv;
                clsGlobalVariables.Sizing.G_sCvsNorm = sCvs;
                clsGlobalVariables.Sizing.G_sNoiseNorm = clsGlobalVariables.Sizing.G_sNoiseNormValue = sNoise;
                clsGlobalVariables.Sizing.G_sInletVelocityNorm = sInletVelocity;
                clsGlobalVariables.Sizing.G_sOutletVelocityNorm = sOutletVelocity;
                clsGlobalVariables.Sizing.G_sFlangeInletVelocityNorm = sFlangeInletVelocity;
                clsGlobalVariables.Sizing.G_sFlangeOutletVelocityNorm = sFlangeOutletVelocity;
                clsGlobalVariables.Sizing.G_sInletFlangeDiameterNorm = sInletFlange;
                clsGlobalVariables.Sizing.G_sOutletFlangeDiameterNorm = sOutletFlange;
                clsGlobalVariables.Sizing.G_sFlashingNorm = sFlashing;
                clsGlobalVariables.Sizing.G_sCavitationNorm = sCavitation;
                clsGlobalVariables.Sizing.G_sWarningNorm = sWarning;
                clsGlobalVariables.Sizing.G_sReductionRatioNorm = sReductionRatio;
                if (!bCalculated)
                    clsGlobalVariables.Sizing.G_sLaminarNorm = string.Empty;
            }
            else
            {
                clsGlobalVariables.Sizing.G_sKvMax = sKv;
                clsGlobalVariables.Sizing.G_sKvsMax = sKvs;
                clsGlobalVariables.Sizing.G_sCvMax = sCv;
                clsGlobalVariables.Sizing.G_sCvsMax = sCvs;
                clsGlobalVariables.Sizing.G_sNoiseMax = clsGlobalVariables.Sizing.G_sNoiseMaxValue = sNoise;
                clsGlobalVariables.Sizing.G_sInletVelocityMax = sInletVelocity;
                clsGlobalVariables.Sizing.G_sOutletVelocityMax = sOutletVelocity;
                clsGlobalVariables.Sizing.G_sFlangeInletVelocityMax = sFlangeInletVelocity;
                clsGlobalVariables.Sizing.G_sFlangeOutletVelocityMax = sFlangeOutletVelocity;
                clsGlobalVariables.Sizing.G_sInletFlangeDiameterMax = sInletFlange;
                clsGlobalVariables.Sizing.G_sOutletFlangeDiameterMax = sOutletFlange;
                clsGlobalVariables.Sizing.G_sFlashingMax = sFlashing;
                clsGlobalVariables.Sizing.G_sCavitationMax = sCavitation;
                clsGlobalVariables.Sizing.G_sWarningMax = sWarning;
                clsGlobalVariables.Sizing.G_sReductionRatioMax = sReductionRatio;
                if (!bCalculated)
                    clsGlobalVariables.Sizing.G_sLaminarMax = string.Empty;
            }
        }

        #endregion

        #region Valve finder

        /// <summary>
        /// The valve finder query of the current sizing: articles of the regulator type and fluid
        /// type whose pressure rating, set range, Kvs, reduction ratio, size and temperature fit
        /// the service conditions. Only numbers are put into it, formatted under SetMyCulture as
        /// the report's query is; "" when no regulator type or Kvs is known.
        /// </summary>
        private string BuildRuleQ()
        {
            string sSql = string.Empty;
            try
            {
                int iRegulatorType = clsGlobalVariables.ValveFinder.Instance().iRegulatorType;
                bool bIsPressureReducing = iRegulatorType == (int)clsGlobalVariables.e_RegulatorType.Pressure_Reducing_valve;
                if (!bIsPressureReducing && iRegulatorType != (int)clsGlobalVariables.e_RegulatorType.Back_Pressure_Regulator)
                    return string.Empty;

                clsGlobalVariables.objclsGlobalVariables.ResetMachineCurrentCulture();
                double[] arrInlet = { ToNumber(clsGlobalVariables.Sizing.G_sInletPressureMin), ToNumber(clsGlobalVariables.Sizing.G_sInletPressureNorm), ToNumber(clsGlobalVariables.Sizing.G_sInletPressureMax) };
                double[] arrOutlet = { ToNumber(clsGlobalVariables.Sizing.G_sOutletPressureMin), ToNumber(clsGlobalVariables.Sizing.G_sOutletPressureNorm), ToNumber(clsGlobalVariables.Sizing.G_sOutletPressureMax) };
                double[] arrTemperature = { ToNumber(clsGlobalVariables.Sizing.G_sTemperatureMin), ToNumber(clsGlobalVariables.Sizing.G_sTemperatureNorm), ToNumber(clsGlobalVariables.Sizing.G_sTemperatureMax) };
                double dKvs = 0;
                foreach (string sKvs in new string[] { clsGlobalVariables.Sizing.G_sKvsMin, clsGlobalVariables.Sizing.G_sKvsNorm, clsGlobalVariables.Sizing.G_sKvsMax })
                {
                    double dValue = ToNumber(sKvs == "CNC*" ? "" : sKvs);
                    if (!double.IsNaN(dValue) && !double.IsInfinity(dValue) && dValue > dKvs)
                        dKvs = dValue;
                }
                if (dKvs == 0)
                    return string.Empty;

                double dMaxInlet = GetPressureBoundBarG(arrInlet, clsGlobalVariables.Sizing.G_sInletPressureUOM, true);
                // The set range of a pressure reducing valve must cover the outlet pressures, that
                // of a back pressure regulator the inlet pressures.
                double[] arrControlled = bIsPressureReducing ? arrOutlet : arrInlet;
                string sControlledUOM = bIsPressureReducing ? clsGlobalVariables.Sizing.G_sOutletPressureUOM : clsGlobalVariables.Sizing.G_sInletPressureUOM;
                double dMinControlled = GetPressureBoundBarG(arrControlled, sControlledUOM, false);
                double dMaxControlled = GetPressureBoundBarG(arrControlled, sControlledUOM, true);
                double dReductionRatio = arrInlet[0] / arrOutlet[2];

                int iFluidType = 0;
                switch (clsGlobalVariables.Sizing.G_sInputFluidType)
                {
                    case "Liquid":
                    case "Water":
                        iFluidType = 1;
                        break;
                    case "Gas":
                        iFluidType = 2;
                        break;
                    case "Steam":
                        iFluidType = 3;
                        break;
                }

                double dPipeSize = 0, dPipeSizeId;
                string sPipeSizeIn = string.Empty;
                if (double.TryParse(clsGlobalVariables.Sizing.G_sPipeSizeMin, out dPipeSizeId))
                    GetPipeSizeFromDatabase(ref dPipeSize, ref sPipeSizeIn, ref dPipeSizeId);

                double dMinTemperature = double.NaN, dMaxTemperature = double.NaN;
                foreach (double dTemperature in arrTemperature)
                {
                    if (double.IsNaN(dTemperature))
                        continue;
                    double dDegC = Math.Round(objUnitconv.ConvertTemperature(dTemperature, clsGlobalVariables.Sizing.G_sTemperatureUOM, "deg C"), 4);
                    dMinTemperature = double.IsNaN(dMinTemperature) ? dDegC : Math.Min(dMinTemperature, dDegC);
                    dMaxTemperature = double.IsNaN(dMaxTemperature) ? dDegC : Math.Max(dMaxTemperature, dDegC);
                }

                clsGlobalVariables.objclsGlobalVariables.SetMyCulture();
                sSql = " SELECT LEFT(Article, 4) As NewArticle1, Article As NewArticle " +
                    " ,Pressure_Ratingl_Outlet , Pressure_Rating_Inlet " +
                    " ,LEFT(Description,5) As Type  " +
                    " ,Body_Material " +
                    " ,Inlet_Connection " +
                    " , Article_Text_Eng , Article_Text_Deu , Connection_New , Material_New " +
                    " ,ValveSize_mm ,Inlet_Pressure,Inlet_Pressure_Sonder," +
                    " Outlet_Pressure,Outlet_Pressure_Sonder," +
                    " Kvs_Value,Kvs_Value_Sonder,ART_KEGELART,ART_KEGELART_S,ART_STEU,ART_STEU_S,ART_STEU2,ART_STEU2_S,ART_STEU3,ART_STEU3_S,ART_STEU4,ART_STEU4_S, " +
                    " ART_TMAX,ART_TMAX_S,ART_TMIN,ART_TMIN_S,ART_KEGELART_New,ART_STEU_New , Material_New , Connection_New, categories FROM " +
                    "   VeriantGenerator_Data  WHERE ";
                sSql += bIsPressureReducing ? " CInt(LEFT(Article, 4)) >=6400" : " CInt(LEFT(Article, 4)) <6400";
                sSql += " AND Mid(Description,3,3) IN ( Select Type from ValveTypeNote_L Where FLUID_TYPE_ID = " + iFluidType + " AND ValveType_ID = " + iRegulatorType + ") ";
                if (dMaxInlet != 0)
                    sSql += " AND (iif(Pressure_Rating_Inlet = -9999 ," + dMaxInlet + "<= CINT(Pressure_Rating_Inlet_S)  ," + dMaxInlet + "<= Pressure_Rating_Inlet))";
                sSql += " AND Pressure_Rating_Inlet <> -1 AND Pressure_Ratingl_Outlet  <> -1";
                if (dMinControlled != 0)
                    sSql += " AND (iif(Inlet_Pressure=-9999 ,CINT(Inlet_Pressure_Sonder) <= " + dMinControlled + ", Inlet_Pressure <= " + dMinControlled + "))";
                if (dMaxControlled != 0)
                    sSql += " AND (iif(Outlet_Pressure=-9999 ,CINT(Outlet_Pressure_Sonder) >= " + dMaxControlled + ", Outlet_Pressure >= " + dMaxControlled + "))";
                sSql += " AND Inlet_Pressure <> -1 AND Outlet_Pressure  <> -1";
                sSql += " AND (iif(Kvs_Value = -9999 , " + dKvs + " >= (CINT(Kvs_Value_Sonder) *10/100) AND " + dKvs + "< CINT(Kvs_Value_Sonder) ," + dKvs + " >= (Kvs_Value *10/100) AND " + dKvs + "< Kvs_Value))";
                sSql += " AND Kvs_Value <> -1";
                if (bIsPressureReducing)
                {
                    sSql += " AND ReductionRatio <> '-1'";
                    sSql += " AND (ReductionRatio = '-9999' OR ReductionRatio = 'keine Angaben' OR ReductionRatio = '-8888'";
                    if (!double.IsNaN(dReductionRatio) && !double.IsInfinity(dReductionRatio))
                        sSql += " OR " + dReductionRatio + "<= CINT(ReductionRatio)";
                    sSql += ")";
                }
                if (dPipeSize != 0)
                    sSql += " AND " + dPipeSize + " = ValveSize_mm ";
                if (!double.IsNaN(dMinTemperature) && dMinTemperature != 0)
                    sSql += " AND  IIF(ART_TMIN <> -9999 , ART_TMIN < " + dMinTemperature + ",  ART_TMIN_S < " + dMinTemperature + ")";
                if (!double.IsNaN(dMaxTemperature) && dMaxTemperature != 0)
                    sSql += " AND  IIF(ART_TMAX <> -9999 , ART_TMAX > " + dMaxTemperature + ",  ART_TMAX_S > " + dMaxTemperature + ")";
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
                sSql = string.Empty;
            }
            finally
            {
                clsGlobalVariables.objclsGlobalVariables.ResetMachineCurrentCulture();
            }
            return sSql;
        }

        /// <summary>
        /// A number entered as text, without a "(Sat)" mark; NaN when the text is empty.
        /// </summary>
        private static double ToNumber(string sValue)
        {
            return sValue == null || sValue.Trim() == string.Empty ? double.NaN : Convert.ToDouble(sValue.Replace("(Sat)", ""));
        }

        /// <summary>
        /// The largest (bMax) or smallest pressure entered, in bar g; 0 when none is.
        /// </summary>
        private double GetPressureBoundBarG(double[] arrPressure, string sUOM, bool bMax)
        {
            double dBound = double.NaN;
            foreach (double dPressure in arrPressure)
            {
                if (!double.IsNaN(dPressure) && (double.IsNaN(dBound) || (bMax ? dPressure > dBound : dPressure < dBound)))
                    dBound = dPressure;
            }
            return double.IsNaN(dBound) ? 0 : Math.Round(ConvertPressure(dBound, sUOM, "bar g"), 5);
        }

        /// <summary>
        /// Binds a valve finder combo to a table whose first column is shown and whose second
        /// column is the value, with "All" (value "0") as the first entry.
        /// </summary>
        private void popValveFinderCmb(ref DataTable dtValues, string sColumn, ref ComboBox cmbValues)
        {
            try
            {
                DataRow drAll = dtValues.NewRow();
                drAll[0] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resAll, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                drAll[1] = "0";
                dtValues.Rows.InsertAt(drAll, 0);
                cmbValues.ItemsSource = dtValues.DefaultView;
                cmbValues.DisplayMemberPath = dtValues.Columns[0].ColumnName;
                cmbValues.SelectedValuePath = dtValues.Columns[1].ColumnName;
                cmbValues.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString() + " " + sColumn, "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }

        /// <summary>
        /// Selects and opens the type node of the saved valve finder type.
        /// </summary>
        private void SetTreeviewTypeItem()
        {
            foreach (TreeViewItem trvType in TreeViewApplicationType.Items)
            {
                if (trvType.Header.ToString() == clsGlobalVariables.ValveFinder.Instance().sType)
                {
                    trvType.IsExpanded = true;
                    trvType.IsSelected = true;
                }
            }
        }

        /// <summary>
        /// Selects the leaf whose text is the saved article below a type node, opening the article
        /// group that holds it, and restores the article's data, which the selection handler skips
        /// while loading.
        /// </summary>
        private void SetTreeviewArticleItem(TreeViewItem trvType)
        {
            string sArticle = clsGlobalVariables.ValveFinder.Instance().sArticle;
            if (string.IsNullOrEmpty(sArticle))
                return;
            foreach (TreeViewItem trvArticleGroup in trvType.Items)
            {
                foreach (TreeViewItem trvArticle in trvArticleGroup.Items)
                {
                    if (trvArticle.Header.ToString() == sArticle)
                    {
                        trvArticleGroup.IsExpanded = true;
                        trvArticle.IsSelected = true;
                        SetArticleData(sArticle);
                    }
                }
            }
        }

        #endregion
    }
}
