using System;
using System.Data;
using System.Data.OleDb;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using SGlobal;

namespace Bratemex
{
    /// <summary>
    /// Event handlers of the sizing window: start and close, the valve finder and article
    /// selection, the numeric boxes and the commands of the menu rows.
    /// </summary>
    public partial class frmSizingSelection : Window
    {
        #region Window

        /// <summary>
        /// Creates the data objects, shows the preferred project mode with its combos and the
        /// initial line item, then lets the handlers work.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                InitializeObjects();
                clsObjectClass.objclquaroDorSelection.PopProjectMode(cboProjectMode);
                int iMode = 0;
                int.TryParse(clsGlobalVariables.UserPreferances.Instance().sApplicationModeID, out iMode);
                // The preferred mode is the current one, so SetMode has nothing to carry over.
                cboProjectMode.SelectedValue = clsGlobalVariables.G_iProjectMode = iMode >= 1 && iMode <= 3 ? iMode : clsGlobalVariables.G_iProjectMode;
                SetMode();
                SetButtonBackgroundOnLoad();
                SetInitialLineItemList();
                EnableDisableNextPrev();
                bIsDataLoaded = true;
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }

        /// <summary>
        /// Offers to save a changed line item of the open project, then releases the project file.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                if (clsGlobalVariables.objclsGlobalVariables.G_bIsDataChanged && clsGlobalVariables.objclsGlobalVariables.G_sProjectName != "")
                    OfferToSaveLineItem(LanguageResources.Resource.resWant2SaveChange);
                if (clsGlobalVariables.objclsGlobalVariables.sProjectFilePath != null)
                    clsObjectClass.objCommon.UnlockProject(clsGlobalVariables.objclsGlobalVariables.sProjectFilePath);
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }

        /// <summary>
        /// Offers to save the changed line item: through the revision dialog when the line item is
        /// saved already, else with the Yes/No question sQuestion.
        /// </summary>
        private void OfferToSaveLineItem(string sQuestion)
        {
            clsObjectClass.clsSaveData_Instance();
            if (clsObjectClass.objclsSaveData.IsLineItemExist("sizing"))
            {
                frmSaveRevision objfrmSaveRevision = new frmSaveRevision();
                objfrmSaveRevision.Owner = this;
                objfrmSaveRevision.ShowDialog();
            }
            else if (frmMessageBox.ShowMsg(string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, sQuestion, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol), "ValvePilot", frmMessageBox.MessageBoxButtons.YesNo, frmMessageBox.MessageBoxIcons.Question) == System.Windows.Forms.DialogResult.Yes)
            {
                clsObjectClass.objclsSaveData.SaveLineItem();
            }
        }

        /// <summary>
        /// Closing the main window ends the program, whatever other windows are still open.
        /// </summary>
        private void Window_Closed(object sender, EventArgs e)
        {
            Application.Current.Shutdown();
        }

        private void mnuExit_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        #endregion

        #region Valve finder

        private void comboMaterial_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (bInInitializeComponent || comboMaterial.SelectedValue == null)
                return;
            clsGlobalVariables.ValveFinder.Instance().sMaterial = comboMaterial.SelectedValue.ToString();
            string sSql = BuildRuleQ();
            if (sSql != string.Empty)
                popConnection(sSql);
        }

        private void comboConn_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (bInInitializeComponent || comboConn.SelectedValue == null)
                return;
            clsGlobalVariables.ValveFinder.Instance().sCategories = comboConn.SelectedValue.ToString();
            clsGlobalVariables.ValveFinder.Instance().sConnection = ((DataRowView)comboConn.SelectedItem)[0].ToString();
            string sSql = BuildRuleQ();
            if (sSql != string.Empty)
                popElastomers(sSql);
        }

        private void comboElasto_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (bInInitializeComponent || bElast || comboElasto.SelectedValue == null)
                return;
            clsGlobalVariables.ValveFinder.Instance().sElastomers = comboElasto.SelectedValue.ToString() == "0" ? ((DataRowView)comboElasto.SelectedItem)[0].ToString() : comboElasto.SelectedValue.ToString();
            string sSql = BuildRuleQ();
            if (sSql != string.Empty)
                popType(sSql);
        }

        /// <summary>
        /// A node selects the type that holds it; an article node also selects the article and
        /// sizes again with its valve size.
        /// </summary>
        private void TreeViewApplicationType_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            TreeViewItem trvSelected = TreeViewApplicationType.SelectedItem as TreeViewItem;
            if (bInInitializeComponent || trvSelected == null)
                return;
            try
            {
                TreeViewItem trvType = trvSelected;
                while (trvType.Parent != TreeViewApplicationType)
                    trvType = (TreeViewItem)trvType.Parent;
                clsGlobalVariables.ValveFinder.Instance().sType = trvType.Header.ToString();
                if (trvSelected.Items.Count > 0)
                    return;
                SetArticleData(trvSelected.Header.ToString());
                clsGlobalVariables.objclsGlobalVariables.G_bIsDataChanged = true;
                bIsArticleSelected = true;
                CalculateSizing();
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }

        /// <summary>
        /// Takes the article's Kvs, pressures, rating, size and temperature limit from the valve
        /// finder data into ValveFinder and the globals that the pressure loss, graph, PED and
        /// report windows read, and shows the buttons of the windows that apply to it: the graph
        /// for a set range, the pressure loss for an inlet pressure, the safety valve behind a
        /// pressure reducing valve. sArticle is the leaf's text, "article (size)", which is kept
        /// and saved as it is; the article is looked up by the part before " (".
        /// </summary>
        private void SetArticleData(string sArticle)
        {
            DataTable dtArticle = new DataTable();
            using (OleDbConnection conn = new OleDbConnection(clsGlobalVariables.objclsGlobalVariables.sInputConnString))
            using (OleDbDataAdapter da = new OleDbDataAdapter("SELECT * FROM VeriantGenerator_Data WHERE Article = ?", conn))
            {
                da.SelectCommand.Parameters.AddWithValue("@Article", sArticle.LastIndexOf(" (") < 0 ? sArticle : sArticle.Substring(0, sArticle.LastIndexOf(" (")));
                da.Fill(dtArticle);
            }
            if (dtArticle.Rows.Count == 0)
                return;
            DataRow drArticle = dtArticle.Rows[0];
            clsGlobalVariables.ValveFinder objValveFinder = clsGlobalVariables.ValveFinder.Instance();
            objValveFinder.sArticle = objValveFinder.sSelectedArticle = sArticle;
            objValveFinder.dVfKvs = GetArticleValue(drArticle, "Kvs_Value");
            objValveFinder.dInletPressuer = GetArticleValue(drArticle, "Inlet_Pressure");
            objValveFinder.dOutletPressuer = GetArticleValue(drArticle, "Outlet_Pressure");
            objValveFinder.dPressRetingInOutMax = Math.Max(GetArticleValue(drArticle, "Pressure_Rating_Inlet"), GetArticleValue(drArticle, "Pressure_Ratingl_Outlet"));
            objValveFinder.dMaxValvePressuer = GetArticleValue(drArticle, "Max_Permitted_OutIn_Pres");
            objValveFinder.dMaxTemp = GetArticleValue(drArticle, "ART_TMAX");
            objValveFinder.dReductionRatio = GetArticleValue(drArticle, "ReductionRatio");
            objValveFinder.iValveSize = (int)GetArticleValue(drArticle, "ValveSize_mm");
            objValveFinder.sArticleDescription = drArticle["Description"].ToString();
            objValveFinder.sArtDescKvs = drArticle["Description"].ToString() + " Kvs " + objValveFinder.dVfKvs;

            clsGlobalVariables.objclsGlobalVariables.G_dValveKvs = objValveFinder.dVfKvs;
            clsGlobalVariables.objclsGlobalVariables.G_dValveInletPres = objValveFinder.dInletPressuer;
            clsGlobalVariables.objclsGlobalVariables.G_dValveOutletPres = objValveFinder.dOutletPressuer;

            System.Windows.Forms.RichTextBox rTextBox = new System.Windows.Forms.RichTextBox();
            rTextBox.Rtf = drArticle["Article_Text_Eng"].ToString().StartsWith("{\\rtf") ? drArticle["Article_Text_Eng"].ToString() : null;
            txtArtDescription.Text = rTextBox.Rtf == null ? drArticle["Article_Text_Eng"].ToString() : rTextBox.Text;

            btnGraph.Visibility = objValveFinder.dVfKvs != 0 && objValveFinder.dInletPressuer != 0 && objValveFinder.dOutletPressuer != 0 ? Visibility.Visible : Visibility.Hidden;
            btnPressureLoss.Visibility = objValveFinder.dInletPressuer != 0 ? Visibility.Visible : Visibility.Hidden;
            btnSafetyValve.Visibility = objValveFinder.iRegulatorType == (int)clsGlobalVariables.e_RegulatorType.Pressure_Reducing_valve ? Visibility.Visible : Visibility.Hidden;
            ShowAllWarningMessagesPressureLoss();
        }

        /// <summary>
        /// A positive number of the article's column, or 0. The catalogue marks a special value
        /// with -9999 and keeps it in the column's special column: Inlet_Pressure_Sonder and the
        /// like, Pressure_Rating_Inlet_S and the like.
        /// </summary>
        private static double GetArticleValue(DataRow drArticle, string sColumn)
        {
            double dValue;
            string sValue = drArticle[sColumn].ToString();
            string sSpecialColumn = drArticle.Table.Columns.Contains(sColumn + "_Sonder") ? sColumn + "_Sonder" : sColumn + "_S";
            if (sValue == "-9999" && drArticle.Table.Columns.Contains(sSpecialColumn))
                sValue = drArticle[sSpecialColumn].ToString();
            return double.TryParse(sValue.Replace(",", "."), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out dValue) && dValue > 0 ? dValue : 0;
        }

        /// <summary>
        /// A new regulator type (101 pressure reducing, 102 back pressure) restarts the valve
        /// finder for it.
        /// </summary>
        private void comboxRegulatorType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!bIsDataLoaded || bInInitializeComponent || comboxRegulatorType.SelectedValue == null)
                return;
            try
            {
                iRegulatorType = clsGlobalVariables.ValveFinder.Instance().iRegulatorType = Convert.ToInt32(comboxRegulatorType.SelectedValue);
                clsGlobalVariables.objclsGlobalVariables.G_bIsDataChanged = true;
                ClearValveFinderdata();
                RefreshValveFinder();
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }

        #endregion

        #region Numeric boxes

        /// <summary>
        /// Lets only decimal input through to the numeric boxes.
        /// </summary>
        private void txtbox_KeyDown(object sender, KeyEventArgs e)
        {
            e.Handled = ValidateDecimal(e);
        }

        /// <summary>
        /// The row (0 to 2) of a numeric box, from the digit its name ends with.
        /// </summary>
        private static int GetBoxRow(object sender)
        {
            string sName = ((FrameworkElement)sender).Name;
            return Convert.ToInt32(sName.Substring(sName.Length - 1)) - 1;
        }

        /// <summary>
        /// Formats a box as its siblings do when it is left, and keeps its text with the unit in
        /// row iRow of the array. Leaving a box whose text and unit are those kept changes nothing;
        /// returns whether the box was stored.
        /// </summary>
        private bool StoreBoxValue(TextBox txtBox, string[,] arrValues, int iRow, ComboBox cboUOM)
        {
            if (!bIsDataLoaded || (txtBox.Text == arrValues[iRow, 0] && (cboUOM.SelectedValue == null || arrValues[iRow, 1] == cboUOM.SelectedValue.ToString())))
                return false;
            try
            {
                if (clsGlobalVariables.objclsGlobalVariables.CurrentCulture.NumberFormat.NumberDecimalSeparator == ",")
                    txtBox.Text = txtBox.Text.Replace('.', ',');
                setDecimalText(txtBox);
                arrValues[iRow, 0] = txtBox.Text;
                if (cboUOM.SelectedValue != null)
                    arrValues[iRow, 1] = cboUOM.SelectedValue.ToString();
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
            return true;
        }

        /// <summary>
        /// Inlet pressure of condition 2 or 3, as txtInletPressure1_LostFocus for condition 1.
        /// </summary>
        private void InletPressureLostFocus(int iNo)
        {
            TextBox txtInletPressure = (TextBox)pnlServiceCondition.FindName("txtInletPressure" + iNo);
            if (!bIsDataLoaded || (txtInletPressure.Text == arrInletPressure[iNo - 1, 0] && arrInletPressure[iNo - 1, 1] == cboInletPressureUOM.SelectedValue.ToString()))
                return;
            sPrevFluidType = sPrevFluidTypeForSimilar = sPrevFluidTypeTemp = clsGlobalVariables.Sizing.G_sInputFluidType;
            StoreBoxValue(txtInletPressure, arrInletPressure, iNo - 1, cboInletPressureUOM);
            try
            {
                if (txtInletPressure.Text != "" && (clsGlobalVariables.G_iProjectMode == 2 || clsGlobalVariables.G_iProjectMode == 3))
                    SetVelocityLimit_ExpertMode(txtPipeSizeOrVelocity1, arrInletPressure);
                else if (txtInletPressure.Text != "" && clsGlobalVariables.G_iProjectMode == 1)
                    SetVelocityLimit(txtPipeSizeOrVelocity1, Convert.ToDouble(arrInletPressure[iNo - 1, 0]), arrInletPressure[iNo - 1, 1]);
                DetermineFluidType(iNo);
                if (txtInletPressure.Text == "")
                {
                    foreach (string sPrefix in new string[] { "txtCriticalPressureOrMolecularWt", "txtDensity", "txtVapourPressure", "txtAbsoluteViscosityOrZ" })
                        ((TextBox)pnlServiceCondition.FindName(sPrefix + iNo)).Text = string.Empty;
                    arrcriticalPressureOrMoleculatwt[iNo - 1, 0] = arrDensity[iNo - 1, 0] = arrVapourPressureOrSpecificHeatRatio[iNo - 1, 0] = arrViscosityOrCompressZ[iNo - 1, 0] = string.Empty;
                }
                ShowFluidStateChangeNotice();
                OnInletPressureLeave(iNo);
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }

        /// <summary>
        /// After an input changed the fluid state, tells that the flow rate entered was not
        /// converted; changes between Liquid and Supercritical or Steam and Vapour don't count.
        /// </summary>
        private void ShowFluidStateChangeNotice()
        {
            string sFluidType = clsGlobalVariables.Sizing.G_sInputFluidType;
            string sPair = sPrevFluidTypeTemp + "/" + sFluidType;
            if ((txtTotalFlowrate1.Text != "" || txtTotalFlowrate2.Text != "" || txtTotalFlowrate3.Text != "")
                && sPrevFluidTypeTemp != "" && sPrevFluidTypeTemp != sFluidType
                && sPair != "Liquid/Supercritical" && sPair != "Supercritical/Liquid" && sPair != "Steam/Vapour" && sPair != "Vapour/Steam")
            {
                System.Windows.Forms.Application.DoEvents();
                frmMessageBox.ShowMsg("Fluid state changed and appropriate UOM has been set, flowrate value not converted.", "Flow Rate", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Info);
            }
        }

        private void txtInletPressure2_LostFocus(object sender, RoutedEventArgs e)
        {
            InletPressureLostFocus(2);
        }

        private void txtInletPressure3_LostFocus(object sender, RoutedEventArgs e)
        {
            InletPressureLostFocus(3);
        }

        /// <summary>
        /// Outlet pressures share the inlet pressure unit; they set the outlet velocity limit as
        /// the inlet pressures set the inlet one.
        /// </summary>
        private void OutletPressureLostFocus(object sender)
        {
            TextBox txtOutletPressure = (TextBox)sender;
            int iRow = GetBoxRow(sender);
            if (!bIsDataLoaded || (txtOutletPressure.Text == arrOutletPressure[iRow, 0] && arrOutletPressure[iRow, 1] == cboInletPressureUOM.SelectedValue.ToString()))
                return;
            StoreBoxValue(txtOutletPressure, arrOutletPressure, iRow, cboInletPressureUOM);
            try
            {
                if (txtOutletPressure.Text != "" && clsGlobalVariables.G_iProjectMode == 1)
                    SetVelocityLimit(txtPipeSizeOrVelocity3, Convert.ToDouble(arrOutletPressure[iRow, 0]), arrOutletPressure[iRow, 1]);
                else if (txtOutletPressure.Text != "")
                    SetVelocityLimit_ExpertMode(txtPipeSizeOrVelocity3, arrOutletPressure);
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }

        /// <summary>
        /// Temperature of condition 1 or 3, as txtTemperature2_LostFocus for condition 2.
        /// </summary>
        private void TemperatureLostFocus(int iNo)
        {
            TextBox txtTemperature = (TextBox)pnlServiceCondition.FindName("txtTemperature" + iNo);
            if (!bIsDataLoaded || (txtTemperature.Text == arrTemperature[iNo - 1, 0] && arrTemperature[iNo - 1, 1] == cboTempUOM.SelectedValue.ToString()))
                return;
            StoreBoxValue(txtTemperature, arrTemperature, iNo - 1, cboTempUOM);
            try
            {
                arrFlowRate[0, 0] = txtTotalFlowrate1.Text;
                arrFlowRate[0, 1] = cboFlowRateUOM.SelectedValue.ToString();
                onTempLeave(iNo);
                if (txtTemperature.Text != "")
                {
                    sPrevFluidType = sPrevFluidTypeForSimilar = sPrevFluidTypeTemp = clsGlobalVariables.Sizing.G_sInputFluidType;
                    DetermineFluidType(iNo);
                    if (clsGlobalVariables.G_iProjectMode == 2 || clsGlobalVariables.G_iProjectMode == 3)
                    {
                        SetVelocityLimit_ExpertMode(txtPipeSizeOrVelocity1, arrInletPressure);
                        SetVelocityLimit_ExpertMode(txtPipeSizeOrVelocity3, arrOutletPressure);
                    }
                    ShowFluidStateChangeNotice();
                    SetTemperatureGlobal(iNo, txtTemperature.Text);
                }
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }

        /// <summary>
        /// The temperature text of condition 1 (Min), 2 (Norm) or 3 (Max) in its Sizing global.
        /// </summary>
        private static void SetTemperatureGlobal(int iNo, string sTemperature)
        {
            if (iNo == 1)
                clsGlobalVariables.Sizing.G_sTemperatureMin = sTemperature;
            else if (iNo == 2)
                clsGlobalVariables.Sizing.G_sTemperatureNorm = sTemperature;
            else
                clsGlobalVariables.Sizing.G_sTemperatureMax = sTemperature;
        }

        private void txtTemperature1_LostFocus(object sender, RoutedEventArgs e)
        {
            TemperatureLostFocus(1);
        }

        private void txtTemperature3_LostFocus(object sender, RoutedEventArgs e)
        {
            TemperatureLostFocus(3);
        }

        /// <summary>
        /// Temperature of condition 1 or 2 typed, as txtTemperature3_TextChanged for condition 3.
        /// </summary>
        private void TemperatureTextChanged(int iNo)
        {
            if (!bIsDataLoaded)
                return;
            try
            {
                TextBox txtTemperature = (TextBox)pnlServiceCondition.FindName("txtTemperature" + iNo);
                TextBox txtInletPressure = (TextBox)pnlServiceCondition.FindName("txtInletPressure" + iNo);
                double dTemperature;
                if (txtInletPressure.Text != string.Empty)
                {
                    isSat = txtTemperature.Text.Contains("(Sat)");
                    if (!isSat && !double.TryParse(txtTemperature.Text, out dTemperature))
                    {
                        isTempFlg = false;
                    }
                    else
                    {
                        OnTemperaturechange(iNo);
                        if (clsGlobalVariables.Sizing.G_sFluidId != 40.ToString())
                            CommonThermodynamicPropCalc(iNo);
                    }
                }
                SetTemperatureGlobal(iNo, txtTemperature.Text);
                ShowFluidProperties();
                if (isCalculatedFlg)
                    SetBtnRecalculate_Txtbox(txtTemperature);
                clsGlobalVariables.objclsGlobalVariables.G_bIsDataChanged = true;
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }

        private void txtTemperature1_TextChanged(object sender, TextChangedEventArgs e)
        {
            TemperatureTextChanged(1);
        }

        private void txtTemperature2_TextChanged(object sender, TextChangedEventArgs e)
        {
            TemperatureTextChanged(2);
        }

        private void txtOutletPressure1_LostFocus(object sender, RoutedEventArgs e)
        {
            OutletPressureLostFocus(sender);
        }

        private void txtOutletPressure2_LostFocus(object sender, RoutedEventArgs e)
        {
            OutletPressureLostFocus(sender);
        }

        private void txtOutletPressure3_LostFocus(object sender, RoutedEventArgs e)
        {
            OutletPressureLostFocus(sender);
        }

        private void txtTotalFlowrate1_LostFocus(object sender, RoutedEventArgs e)
        {
            StoreBoxValue(txtTotalFlowrate1, arrFlowRate, 0, cboFlowRateUOM);
        }

        private void txtTotalFlowrate2_LostFocus(object sender, RoutedEventArgs e)
        {
            StoreBoxValue(txtTotalFlowrate2, arrFlowRate, 1, cboFlowRateUOM);
        }

        private void txtTotalFlowrate3_LostFocus(object sender, RoutedEventArgs e)
        {
            StoreBoxValue(txtTotalFlowrate3, arrFlowRate, 2, cboFlowRateUOM);
        }

        /// <summary>
        /// Velocity limits keep their unit; pipe sizes are taken from the pipe size combos. A limit
        /// typed into the inlet or outlet box is marked in IscustVelocityLimit ("0" edited, "-1"
        /// default), so the default limits don't overwrite it.
        /// </summary>
        private void txtPipeSizeOrVelocity1_LostFocus(object sender, RoutedEventArgs e)
        {
            StoreBoxValue(txtPipeSizeOrVelocity1, arrVelocityLimit, 0, cboVelocityOrPipeSizeUOM);
            IscustVelocityLimit[0, 0] = txtPipeSizeOrVelocity1.Text == "" || txtPipeSizeOrVelocity1.Text == arrShownVelocityLimit[0] ? "-1" : "0";
        }

        private void txtPipeSizeOrVelocity2_LostFocus(object sender, RoutedEventArgs e)
        {
            StoreBoxValue(txtPipeSizeOrVelocity2, arrVelocityLimit, 1, cboVelocityOrPipeSizeUOM);
        }

        private void txtPipeSizeOrVelocity3_LostFocus(object sender, RoutedEventArgs e)
        {
            StoreBoxValue(txtPipeSizeOrVelocity3, arrVelocityLimit, 2, cboVelocityOrPipeSizeUOM);
            IscustVelocityLimit[1, 0] = txtPipeSizeOrVelocity3.Text == "" || txtPipeSizeOrVelocity3.Text == arrShownVelocityLimit[1] ? "-1" : "0";
        }

        /// <summary>
        /// Vapour pressures share the inlet pressure unit.
        /// </summary>
        private void txtVapourPressure1_LostFocus(object sender, RoutedEventArgs e)
        {
            StoreBoxValue(txtVapourPressure1, arrVapourPressureOrSpecificHeatRatio, 0, cboInletPressureUOM);
        }

        private void txtVapourPressure2_LostFocus(object sender, RoutedEventArgs e)
        {
            StoreBoxValue(txtVapourPressure2, arrVapourPressureOrSpecificHeatRatio, 1, cboInletPressureUOM);
        }

        private void txtVapourPressure3_LostFocus(object sender, RoutedEventArgs e)
        {
            StoreBoxValue(txtVapourPressure3, arrVapourPressureOrSpecificHeatRatio, 2, cboInletPressureUOM);
        }

        /// <summary>
        /// As txtCriticalPressureOrMolecularWt2_LostFocus, for the Min value.
        /// </summary>
        private void txtCriticalPressureOrMolecularWt1_LostFocus(object sender, RoutedEventArgs e)
        {
            if (!StoreBoxValue(txtCriticalPressureOrMolecularWt1, arrcriticalPressureOrMoleculatwt, 0, cboInletPressureUOM))
                return;
            if (clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Liquid.ToString())
            {
                clsGlobalVariables.Sizing.G_sCriticalPressureMin = txtCriticalPressureOrMolecularWt1.Text;
                clsGlobalVariables.Sizing.G_sMolecularWtMin = string.Empty;
            }
            else if (clsGlobalVariables.Sizing.G_sInputFluidType == clsGlobalVariables.e_FluidType.Gas.ToString())
            {
                clsGlobalVariables.Sizing.G_sMolecularWtMin = txtCriticalPressureOrMolecularWt1.Text;
                clsGlobalVariables.Sizing.G_sCriticalPressureMin = string.Empty;
            }
        }

        private void txtDensity_LostFocus(object sender, RoutedEventArgs e)
        {
            StoreBoxValue((TextBox)sender, arrDensity, GetBoxRow(sender), cboDensityUOM);
        }

        private void txtAbsoluteViscosityOrCompressZ_LostFocus(object sender, RoutedEventArgs e)
        {
            StoreBoxValue((TextBox)sender, arrViscosityOrCompressZ, GetBoxRow(sender), cboAbsoluteViscosityUOM);
        }

        /// <summary>
        /// A flow unit chosen with the mouse converts the flow rates, as cboFlowRateUOM_KeyUp does
        /// for the keyboard.
        /// </summary>
        private void cboFlowRateUOM_DropDownClosed(object sender, EventArgs e)
        {
            setFlowrate_onUnitChange();
        }

        #endregion

        #region Commands

        /// <summary>
        /// Recalculates with the Excel export switched on, which writes the Min, Norm and Max
        /// workbooks, then merges them into one sizing sheet.
        /// </summary>
        private void btnPrint_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                clsGlobalVariables.Sizing.G_bIsExcelCreate = true;
                CalculateSizing();
                createExcelFile();
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
            finally
            {
                clsGlobalVariables.Sizing.G_bIsExcelCreate = false;
            }
        }

        /// <summary>
        /// Deletes the current line item after a confirmation and shows the first remaining one.
        /// </summary>
        private void mnuItemDelete_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (frmMessageBox.ShowMsg(string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resWantToDeleteLineItem, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + "?", "ValvePilot", frmMessageBox.MessageBoxButtons.YesNo, frmMessageBox.MessageBoxIcons.Question) != System.Windows.Forms.DialogResult.Yes)
                    return;
                if (clsObjectClass.objclsSaveData == null)
                    clsObjectClass.clsSaveData_Instance();
                clsGlobalVariables.objclsGlobalVariables.bIsDeleteLineItem = true;
                clsObjectClass.objclsSaveData.DeleteLineItem();
                clsGlobalVariables.objclsGlobalVariables.G_bIsDataChanged = false;
                ReloadLineItems(false);
                clsGlobalVariables.objclsGlobalVariables.bIsDeleteLineItem = false;
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }

        /// <summary>
        /// Lists the line items again, only the latest revision of each, keeping the current line.
        /// </summary>
        private void chkShowAllRev_Unchecked(object sender, RoutedEventArgs e)
        {
            if (bInInitializeComponent)
                return;
            try
            {
                if (clsGlobalVariables.objclsGlobalVariables.G_bIsDataChanged)
                    OfferToSaveLineItem(LanguageResources.Resource.resDoUWanttoSave);
                ReloadLineItems(true);
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }

        /// <summary>
        /// Fills the line item list of the open project as chkShowAllRev says, selects the current
        /// line (bKeepLine) or the first one, and loads it as choosing it in the list does, which
        /// also sets the item commands and Next and Previous.
        /// </summary>
        private void ReloadLineItems(bool bKeepLine)
        {
            int iLineID = clsGlobalVariables.objclsGlobalVariables.G_iLineID;
            bInInitializeComponent = true;
            cboLineItemList.ItemsSource = null;
            cboLineItemList.Items.Clear();
            if (chkShowAllRev.IsChecked == true)
                clsObjectClass.objclquaroDorSelection.LoadProjectLineItemWithRev(ref cboLineItemList);
            else
                clsObjectClass.objclquaroDorSelection.LoadProjectLineItem(ref cboLineItemList);
            if (bKeepLine)
                cboLineItemList.SelectedValue = iLineID;
            if (cboLineItemList.SelectedValue == null && cboLineItemList.Items.Count > 0)
                cboLineItemList.SelectedIndex = 0;
            bInInitializeComponent = false;
            ClearValveFinderdata();
            ClearSizingGlobalData();
            ClearServiceConditionTxtBx();
            ResetUI();
            clsGlobalVariables.objclsGlobalVariables.G_bIsDataChanged = false;
            cboLineItemList_SelectionChanged(cboLineItemList, null);
            EnableDisableNextPrev();
        }

        /// <summary>
        /// The list shows its full entry as a tooltip, as the text boxes do.
        /// </summary>
        private void cboLineItemList_MouseMove(object sender, MouseEventArgs e)
        {
            cboLineItemList.ToolTip = cboLineItemList.Text != "" ? cboLineItemList.Text : null;
        }

        #endregion
    }
}
