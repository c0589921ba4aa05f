/*
 * Drives the cascading valve finder on the sizing form. Once the sizing input validates, a rule
 * query from BuildRuleQ is narrowed step by step into material, connection and elastomer combo
 * boxes, and finally into a TreeView of types, articles and valve sizes. Each stage takes a query
 * string, appends its own filters on the current combo selections and runs it against the input
 * database through FillDataTable. Elastomers are also screened against the current fluid and the
 * entered temperature span, and for liquids the plug type is limited by the calculated pressure
 * drop. Shared state lives in the ValveFinder singleton (sType, sArticle, sSelectedArticle):
 * RefreshValveFinder rebuilds only while sType and sArticle are empty, and popType clears them
 * again.
 */
using System;
using System.Linq;
using System.Windows;
using System.Data;
using SGlobal;
using SPLPDFMerger;
using Ionic.Zip;
using Microsoft.Reporting.WinForms;
using System.Windows.Input;

namespace Bratemex
{
    /// <summary>
    /// Interaction logic for frmSizingSelection.xaml
    /// </summary>
    public partial class frmSizingSelection : Window
    {
        #region "Public Methods"

        /// <summary>
        /// Entry point for rebuilding the valve finder material list. It acts only when the sizing
        /// input validates and the ValveFinder singleton holds neither a type nor an article, so a
        /// chosen article blocks a refresh until it is cleared. When validation fails, the finder
        /// inputs are cleared instead. The cursor goes back to the arrow on every path, including
        /// the early return and the catch.
        /// </summary>
        private void RefreshValveFinder()
        {
            try
            {
                // If any error is present in the sizing input fields the Valve finder TreeView isn't filled again
                if (ValidateSizingInput())
                {
                    // Null and empty both count as "not chosen" for each field. If either field
                    // holds a value, nothing is rebuilt and the current lists stay as they are.
                    if ((clsGlobalVariables.ValveFinder.Instance().sArticle == "" || clsGlobalVariables.ValveFinder.Instance().sArticle == null) && (clsGlobalVariables.ValveFinder.Instance().sType == "" || clsGlobalVariables.ValveFinder.Instance().sType == null))
                    {
                        Mouse.OverrideCursor = Cursors.Wait;
                        // Clearing before the query keeps combos from the previous rule set from
                        // staying visible next to the new material list.
                        ClearValveFinderdata(); //Clear all ValveFinder Input after GetArticle when Any change in ValveFinder Input Data
                        string sSql = BuildRuleQ();
                        // An empty query from BuildRuleQ means there is no rule to run. The method
                        // resets the cursor itself here because the return skips the final reset
                        // at the end.
                        if (sSql == string.Empty)
                        {
                            Mouse.OverrideCursor = Cursors.Arrow;
                            return;
                        }
                        // Only the material combo is filled here. Connection, elastomers and types
                        // are built by popConnection, popElastomers and popType.
                        popMaterial(sSql);
                    }
                }
                else
                {
                    ClearValveFinderdata(); //Clear all ValveFinder Input after GetArticle when Any change in ValveFinder Input Data
                }                
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
            Mouse.OverrideCursor = Cursors.Arrow;
        }

        /// <summary>
        /// Method to Validate All sizing input
        /// If any error is present in the sizing input fields the Valve finder TreeView isn't filled again 
        /// </summary>
        /// <returns></returns>
        private bool ValidateSizingInput()
        {
            // Starts true, so a project mode other than Single, Multi or Compare skips the field
            // checks and is judged only by the Kvs test below.
            bool validInput = true;
            try
            {
                // In Single mode the row-1 temperature and flow must always be filled. The inlet
                // and outlet pressure boxes of rows 1 and 3 must be either all filled or all
                // empty. Example: temperature and flow filled with all four pressure boxes empty
                // passes, while filling only txtInletPressure1 fails. Only the empty string counts
                // as empty, so whitespace counts as filled.
                if (clsGlobalVariables.G_iProjectMode == (int)clsGlobalVariables.SizingType.Single)
                {
                    if (((txtInletPressure1.Text != "" && txtInletPressure3.Text != "" && txtOutletPressure1.Text != "" && txtOutletPressure3.Text != "" && txtTemperature1.Text != "" && txtTotalFlowrate1.Text != "")) || ((txtInletPressure1.Text == "" && txtInletPressure3.Text == "" && txtOutletPressure1.Text == "" && txtOutletPressure3.Text == "" && txtTemperature1.Text != "" && txtTotalFlowrate1.Text != "")))
                        validInput = true;
                    else
                    {
                        validInput = false;
                    }
                }
                else if ((clsGlobalVariables.G_iProjectMode == (int)clsGlobalVariables.SizingType.Multi) || (clsGlobalVariables.G_iProjectMode == (int)clsGlobalVariables.SizingType.Compare))
                {
                    // In Multi and Compare modes each of the three operating rows is checked on
                    // its own: its inlet pressure, outlet pressure, temperature and flow must be
                    // all filled or all empty. Example: row 1 filled, row 2 empty and row 3 half
                    // filled fails at the third test.
                    if (((txtInletPressure1.Text != "" && txtOutletPressure1.Text != "" && txtTemperature1.Text != "" && txtTotalFlowrate1.Text != "")) || (txtInletPressure1.Text == "" && txtOutletPressure1.Text == "" && txtTemperature1.Text == "" && txtTotalFlowrate1.Text == ""))
                    {
                        if ((((txtInletPressure2.Text != "" && txtOutletPressure2.Text != "" && txtTemperature2.Text != "" && txtTotalFlowrate2.Text != "")) || (txtInletPressure2.Text == "" && txtOutletPressure2.Text == "" && txtTemperature2.Text == "" && txtTotalFlowrate2.Text == "")))
                        {
                            if ((((txtInletPressure3.Text != "" && txtOutletPressure3.Text != "" && txtTemperature3.Text != "" && txtTotalFlowrate3.Text != "")) || (txtInletPressure3.Text == "" && txtOutletPressure3.Text == "" && txtTemperature3.Text == "" && txtTotalFlowrate3.Text == "")))
                                validInput = true;
                            else
                            {
                                validInput = false;
                            }
                        }
                        else
                        {
                            validInput = false;
                        }
                    }
                    else
                    {
                        validInput = false;
                    }
                }

                // Even with consistent fields, at least one of the Kvs max, norm or min values
                // must be non-empty, so the valve finder waits until sizing has produced a Kvs.
                if (validInput)
                {
                    if ((clsGlobalVariables.Sizing.G_sKvsMax != "" || clsGlobalVariables.Sizing.G_sKvsNorm != "" || clsGlobalVariables.Sizing.G_sKvsMin != ""))
                        validInput = true;
                    else
                        validInput = false;
                }
            }
            catch (Exception ex)
            {
                // On an exception the message is shown and the value reached so far is returned,
                // which can still be true.
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
            return validInput;
        }

        /// <summary>
        /// Fills the elastomer combo from the screened table of PopElastDataTable. When no
        /// elastomer survives, it shows the localized contact message and sets bPlsContactMank, but
        /// only outside component initialization and only while the connection combo is visible. It
        /// then empties the type tree, both description boxes and the singleton's article fields so
        /// no stale selection remains.
        /// </summary>
        private void popElastomers(string sSql)
        {            
            try
            {
                DataTable dtElast = PopElastDataTable(sSql);
                if (dtElast != null && dtElast.Rows.Count > 0)
                {
                    popValveFinderCmb(ref dtElast, "Elastomers", ref comboElasto);
                }
                else
                {
                    if (!bInInitializeComponent)
                    {
                        if (comboConn.Visibility == Visibility.Visible)
                        {
                            // Lets pending Windows Forms messages run before the modal box opens.
                            System.Windows.Forms.Application.DoEvents();
                            string MsgStr;
                            MsgStr = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resPlsContWelvatec, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                            frmMessageBox.ShowMsg(MsgStr, string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resValveFinder, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol), frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Info);
                            bPlsContactMank = true;
                        }
                    }

                    // These resets run on the empty path even when the message was suppressed.
                    TreeViewApplicationType.Items.Clear();
                    txtTypeDescription.Text = "";
                    txtArtDescription.Text = "";
                    clsGlobalVariables.ValveFinder.Instance().sArticle = string.Empty;
                    clsGlobalVariables.ValveFinder.Instance().sSelectedArticle = string.Empty;
                    return;
                }
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }

        /// <summary>
        /// populate the elastomers
        /// 
        /// </summary>
        private DataTable PopElastDataTable(string sSql)
        {
            string sResult = "";

            // Returned as is, with no columns, when the query finds nothing or an exception occurs
            // before screening. Callers test the row count before using it.
            DataTable dtElast = new DataTable();

            try
            {
                string sMat, sCon, sReg;

                // Material and connection filters are appended only when both combos have a value.
                // A value of "0" leaves that column unrestricted, while the 'SONDER', '-9999' and
                // '-1' exclusions are still added. Single quotes in the values are doubled for the
                // SQL literal.
                if (comboMaterial.SelectedValue != null && comboConn.SelectedValue != null)
                {
                    sMat = comboMaterial.SelectedValue.ToString();
                    sCon = comboConn.SelectedValue.ToString();
                    if (sMat != "0")
                    {
                        sSql += " AND Material_New = '" + sMat.Replace("'", "''") + "'";
                    }
                    sSql += " AND Material_New <> 'SONDER' AND  Material_New <> '-9999' AND  Material_New <> '-1' ";
                    sSql += " AND Description <> 'SONDER'  AND  Description <> '-9999' AND  Description <> '-1' ";
                    if (sCon != "0")
                    {
                        sSql += " AND categories = '" + sCon.Replace("'", "''") + "'";
                    }
                    sSql += " AND Connection_New <> 'SONDER' AND  Connection_New <> '-9999' AND  Connection_New <> '-1' ";
                    
                }

                System.Data.DataTable dt = clsObjectClass.objCommon.FillDataTable(sSql, clsGlobalVariables.objclsGlobalVariables.objOleDbConnInput);

                if (dt != null && dt.Rows.Count > 0)
                {                    
                    double dTempMax = 0;
                    double dTempMin = 0;

                    clsGlobalVariables.objclsGlobalVariables.ResetMachineCurrentCulture();

                    // After the next steps, dTempMax holds the smallest and dTempMin the largest
                    // of the entered temperatures, with any "(Sat)" suffix stripped. dTempMax
                    // starts from the first non-empty of min, norm and max, then is lowered by
                    // norm and max. Example: min 20, norm 80, max 120 gives dTempMax 20 and
                    // dTempMin 120.
                    if (clsGlobalVariables.Sizing.G_sTemperatureMin != "")
                        dTempMax = Convert.ToDouble(clsGlobalVariables.Sizing.G_sTemperatureMin.Replace("(Sat)", ""));
                    else if (clsGlobalVariables.Sizing.G_sTemperatureNorm != "")
                        dTempMax = Convert.ToDouble(clsGlobalVariables.Sizing.G_sTemperatureNorm.Replace("(Sat)", ""));
                    else if (clsGlobalVariables.Sizing.G_sTemperatureMax != "")
                        dTempMax = Convert.ToDouble(clsGlobalVariables.Sizing.G_sTemperatureMax.Replace("(Sat)", ""));

                    if (clsGlobalVariables.Sizing.G_sTemperatureNorm != "" && dTempMax > Convert.ToDouble(clsGlobalVariables.Sizing.G_sTemperatureNorm.Replace("(Sat)", "")))
                        dTempMax = Convert.ToDouble(clsGlobalVariables.Sizing.G_sTemperatureNorm.Replace("(Sat)", ""));

                    if (clsGlobalVariables.Sizing.G_sTemperatureMax != "" && dTempMax > Convert.ToDouble(clsGlobalVariables.Sizing.G_sTemperatureMax.Replace("(Sat)", "")))
                        dTempMax = Convert.ToDouble(clsGlobalVariables.Sizing.G_sTemperatureMax.Replace("(Sat)", ""));

                    // dTempMin starts from max when it is present, otherwise from 0, and is raised
                    // by norm and min. So with max empty and negative norm and min, it stays at 0.
                    if (clsGlobalVariables.Sizing.G_sTemperatureMax != "")
                        dTempMin = Convert.ToDouble(clsGlobalVariables.Sizing.G_sTemperatureMax.Replace("(Sat)", ""));

                    if (clsGlobalVariables.Sizing.G_sTemperatureNorm != "" && dTempMin < Convert.ToDouble(clsGlobalVariables.Sizing.G_sTemperatureNorm.Replace("(Sat)", "")))
                        dTempMin = Convert.ToDouble(clsGlobalVariables.Sizing.G_sTemperatureNorm.Replace("(Sat)", ""));

                    if (clsGlobalVariables.Sizing.G_sTemperatureMin != "" && dTempMin < Convert.ToDouble(clsGlobalVariables.Sizing.G_sTemperatureMin.Replace("(Sat)", "")))
                        dTempMin = Convert.ToDouble(clsGlobalVariables.Sizing.G_sTemperatureMin.Replace("(Sat)", ""));

                    // Both bounds are converted from the unit selected in cboTempUOM to "deg C"
                    // and rounded to four decimals before going into the SQL.
                    dTempMax = Math.Round(objUnitconv.ConvertTemperature(dTempMax, cboTempUOM.SelectedValue.ToString(), "deg C"), 4);
                    dTempMin = Math.Round(objUnitconv.ConvertTemperature(dTempMin, cboTempUOM.SelectedValue.ToString(), "deg C"), 4);                    

                    // Candidates come from two columns, ART_KEGELART_New and ART_STEU_New. Each is
                    // reduced to distinct values and renamed to a common Elastomers column so
                    // Merge lines them up. The merged table is made distinct again, so a value
                    // found in both columns appears once.
                    DataTable dtkegel = dt.DefaultView.ToTable(true, "ART_KEGELART_New"); //PreKeglItem hard coded
                    dtkegel.Columns["ART_KEGELART_New"].ColumnName = "Elastomers"; //PreKeglItem hard coded

                    DataTable dtSeat = dt.DefaultView.ToTable(true, "ART_STEU_New"); //PreSeatItem hard coded
                    dtSeat.Columns["ART_STEU_New"].ColumnName = "Elastomers"; //PreSeatItem hard coded

                    dtElast = new DataTable();
                    dtElast = dtkegel.Copy();
                    dtElast.Merge(dtSeat);

                    dtElast = dtElast.DefaultView.ToTable(true, "Elastomers");

                    // ElastomersVal keeps the full trimmed text used later in IN filters. Chk
                    // marks rows to drop; only rows whose Chk stays null are returned.
                    DataColumn dcoltempEla = new DataColumn("ElastomersVal");
                    dtElast.Columns.Add(dcoltempEla);

                    DataColumn dcoltempChk = new DataColumn("Chk");
                    dtElast.Columns.Add(dcoltempChk);

                    foreach (DataRow drElast in dtElast.Rows)
                    {
                        drElast["ElastomersVal"] = drElast["Elastomers"].ToString().Trim();

                        // A value containing a space has its commas turned into spaces and is cut
                        // to its first word for the lookups below. Example: "metallisch, Kegel
                        // gepanzert" becomes "metallisch".
                        if (drElast["Elastomers"].ToString().Trim().Contains(" "))
                        {
                            drElast["Elastomers"] = drElast["Elastomers"].ToString().Replace(',', ' ');
                            drElast["Elastomers"] = drElast["Elastomers"].ToString().Substring(0, drElast["Elastomers"].ToString().IndexOf(' '));
                        }

                        // The fluid id is mapped through GetFluidName with the preferred culture
                        // language and English. The result is used as a column name of
                        // ElastomersFluidTemp_L.
                        sReg = clsGlobalVariables.Sizing.G_sFluidId; // PreKeglItem hard coded
                        sReg = clsObjectClass.objclquaroDorSelection.GetFluidName(clsGlobalVariables.objclsGlobalVariables.sPrefCultureLanguage, sReg, clsGlobalVariables.Enum_Language.English.ToString());

                        // For fluids other than "OTHER" and "SULPHUR DIOXIDE", the cell in the
                        // fluid's column for this elastomer decides, and only "1" lets the row go
                        // on to the temperature test. Otherwise sResult is " " (dropped) when the
                        // mapped name is "SULPHUR DIOXIDE", and "1" (passes) in any other case.
                        if (clsGlobalVariables.Sizing.G_sFluidName.ToUpper() != "OTHER" && clsGlobalVariables.Sizing.G_sFluidName.ToUpper() != "SULPHUR DIOXIDE")
                        {
                            sSql = "SELECT [" + sReg + "] FROM ElastomersFluidTemp_L WHERE Elastomers = '" + drElast["Elastomers"].ToString().Replace("'", "''") + "'";

                            sResult = Convert.ToString(clsObjectClass.objCommon.GetQueryValue(sSql, clsGlobalVariables.objclsGlobalVariables.sInputConnString));
                        }
                        else if (sReg.ToUpper() == "SULPHUR DIOXIDE")
                        {
                            sResult = " ";
                        }
                        else
                        {
                            sResult = "1";
                        }

                        // Any result other than "1", including an empty one when no row matches,
                        // drops the elastomer.
                        if (sResult != "1")
                        {
                            drElast["Chk"] = 1;
                        }
                        else if (drElast["Elastomers"].ToString() == "EU" || drElast["Elastomers"].ToString() == "CrNiMo-Stahl" || drElast["Elastomers"].ToString() == "CrNiMo-Stahl (1.4571), beschichtet") //Allow to check with this all elastomer list
                        {
                            // Rows whose shortened name equals one of the listed values are also
                            // dropped, with no temperature check.
                            drElast["Chk"] = 1;
                        }
                        else
                        {
                            // The culture is switched while building this SQL because the doubles
                            // are concatenated using the culture's number format. It is restored
                            // right after the query.
                            clsGlobalVariables.objclsGlobalVariables.SetMyCulture();

                            // An elastomer is kept only when its MinTemp-to-MaxTemp range covers
                            // the whole entered span. Example: with bounds 20 and 120, a range of
                            // -10 to 150 matches, while 30 to 150 returns nothing and the row is
                            // dropped.
                            sSql = "SELECT [Elastomers] FROM ElastomersFluidTemp_L WHERE Elastomers = '" + drElast["Elastomers"].ToString().Replace("'", "''") + "'" +
                                "AND MinTemp <= " + dTempMax + " AND  MaxTemp >= " + dTempMin;

                            sResult = Convert.ToString(clsObjectClass.objCommon.GetQueryValue(sSql, clsGlobalVariables.objclsGlobalVariables.sInputConnString));

                            clsGlobalVariables.objclsGlobalVariables.ResetMachineCurrentCulture();

                            if (sResult == "" || sResult == string.Empty)
                            {
                                drElast["Chk"] = 1;
                            }
                        }
                    }

                    // CopyToDataTable throws on an empty array, hence the count check and clearing
                    // the rows instead.
                    DataRow[] sSeles = dtElast.Select("[Chk] is NULL");

                    if (sSeles.Count() > 0)
                        dtElast = sSeles.CopyToDataTable();
                    else
                        dtElast.Rows.Clear();
                }                
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }

            return dtElast;
        }

        /// <summary>
        /// to populate material in combo box
        /// </summary>
        /// <param name="sSql"></param>
        private void popMaterial(string sSql)
        {
            try
            {
                // Only the material exclusions are added here; the connection and description
                // exclusions come in the later stages.
                sSql += " AND Material_New <> 'SONDER' AND  Material_New <> '-9999' AND  Material_New <> '-1' ";

                DataTable dt = clsObjectClass.objCommon.FillDataTable(sSql, clsGlobalVariables.objclsGlobalVariables.objOleDbConnInput);

                // With no rows, outside initialization and while borderSelection is visible, the
                // culture is reset and set again and the method returns, leaving comboMaterial
                // untouched. If borderSelection is hidden, the check below also fails and nothing
                // is filled.
                if (dt == null || dt.Rows.Count == 0)
                {
                    if (!bInInitializeComponent)
                    {
                        if (borderSelection.Visibility == Visibility.Visible)
                        {
                            clsGlobalVariables.objclsGlobalVariables.ResetMachineCurrentCulture();
                            clsGlobalVariables.objclsGlobalVariables.SetMyCulture();
                            return;
                        }
                    }
                }

                if (dt != null && dt.Rows.Count > 0)
                {
                    // Distinct Material_New values are matched against MaterialID unquoted, and
                    // labels come from the Material_ column for the preferred culture language.
                    // The loop appends every value but the last with a comma, and the last with
                    // the closing bracket. Example: values 1, 2, 5 yield "IN (1,2,5)". The check
                    // above guarantees at least one row.
                    DataTable dtMat = dt.DefaultView.ToTable(true, "Material_New"); //PreMaterialItem hard coded

                    sSql = "SELECT Material_" + clsGlobalVariables.objclsGlobalVariables.sPrefCultureLanguage + " , MaterialID FROM Material_Ref WHERE MaterialID IN (";

                    int ijk = 0;

                    for (ijk = 0; ijk < dtMat.Rows.Count - 1; ijk++)
                    {
                        sSql = sSql + dtMat.Rows[ijk]["Material_New"].ToString() + ",";//PreMaterialItem hard coded
                    }
                    sSql = sSql + dtMat.Rows[ijk]["Material_New"].ToString() + ")";//PreMaterialItem hard coded

                    dt.Rows.Clear();
                    
                    dt = clsObjectClass.objCommon.FillDataTable(sSql, clsGlobalVariables.objclsGlobalVariables.objOleDbConnInput);

                    popValveFinderCmb(ref dt, "Material_New", ref comboMaterial);
                }
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }
        /// <summary>
        /// to populate connection in Combo box
        /// </summary>
        /// <param name="sSql"></param>
        private void popConnection(string sSql)
        {
            try
            {
                // Nothing is filled until a material is selected; "0" again means any material.
                if (comboMaterial.SelectedValue != null)
                {
                    string sMaterial = comboMaterial.SelectedValue.ToString();

                    sSql += " AND Material_New <> 'SONDER' AND  Material_New <> '-9999' AND  Material_New <> '-1' ";
                    sSql += " AND Connection_New <> 'SONDER' AND  Connection_New <> '-9999' AND  Connection_New <> '-1' ";

                    if (sMaterial != "0")
                    {
                        sSql += " AND Material_New = '" + sMaterial.Replace("'", "''") + "'";
                    }
                    
                    DataTable dt = clsObjectClass.objCommon.FillDataTable(sSql, clsGlobalVariables.objclsGlobalVariables.objOleDbConnInput);

                    if (dt != null && dt.Rows.Count > 0)
                    {
                        // Distinct categories are quoted, with single quotes doubled, and joined
                        // like the material list, e.g. "IN ('a','b')", then looked up in
                        // Connection_Ref. The column is selected twice, so the combo table has two
                        // columns with the same text.
                        DataTable dtCat = dt.DefaultView.ToTable(true, "categories"); //PreConnectionItem hard coded

                        sSql = "SELECT DISTINCT categories , categories FROM Connection_Ref WHERE categories IN (";

                        int ijk = 0;

                        for (ijk = 0; ijk < dtCat.Rows.Count - 1; ijk++)
                        {
                            sSql = sSql + "'" + dtCat.Rows[ijk]["categories"].ToString().Replace("'", "''") + "'" + ",";//PreConnectionItem hard coded
                        }
                        sSql = sSql + "'" + dtCat.Rows[ijk]["categories"].ToString().Replace("'", "''") + "'" + ")";//PreConnectionItem hard coded

                        dt.Rows.Clear();
                        
                        dt = clsObjectClass.objCommon.FillDataTable(sSql, clsGlobalVariables.objclsGlobalVariables.objOleDbConnInput);

                        popValveFinderCmb(ref dt, "categories", ref comboConn);
                    }
                }                         
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }
        /// <summary>
        /// to populate valveconfig output table to combo and list boxesn(type)
        /// </summary>
        /// <param name="sSql"></param>
        private void popType(string sSql)
        {
            try
            {                
                // Clearing sType and sArticle first lets RefreshValveFinder rebuild again, even if
                // this method returns early below.
                clsGlobalVariables.ValveFinder.Instance().sType = "";
                clsGlobalVariables.ValveFinder.Instance().sArticle = "";

                // The unfiltered query is kept for PopElastDataTable, which appends its own
                // material and connection filters.
                string sSqlTemp = sSql;

                // No type tree is built without an elastomer selection.
                if (comboElasto.SelectedValue == null || comboElasto.SelectedValue.ToString() == "")
                    return;

                if (comboMaterial.SelectedValue != null || comboConn.SelectedValue != null || comboElasto.SelectedValue != null || comboMaterial.SelectedValue.ToString() != "" || comboConn.SelectedValue.ToString() != "" || comboElasto.SelectedValue.ToString() != "")
                {
                    string sMaterial = comboMaterial.SelectedValue.ToString();
                    string sConnection = comboConn.SelectedValue.ToString();
                    string sElastomer = comboElasto.SelectedValue.ToString();

                    if (sMaterial != "0")
                    {
                        sSql = sSql + " AND Material_New = '" + sMaterial.Replace("'", "''") + "'";
                    }
                    sSql += " AND Material_New <> 'SONDER' AND  Material_New <> '-9999' AND  Material_New <> '-1' ";
                    sSql += " AND Description <> 'SONDER'  AND  Description <> '-9999' AND  Description <> '-1' ";
                    if (sConnection != "0")
                    {
                        sSql = sSql + " AND categories = '" + sConnection.Replace("'", "''") + "'";
                    }
                    sSql += " AND Connection_New <> 'SONDER' AND  Connection_New <> '-9999' AND  Connection_New <> '-1' ";
                                           
                    // A specific elastomer matches by prefix in either the plug or the seat
                    // column. "FEP" uses an exact match instead, so longer values starting with
                    // FEP are not matched. The localized All entry and "0" go to the third branch.
                    if (sElastomer != "0" && sElastomer.ToUpper() != string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resAll, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol).ToUpper() && sElastomer.ToUpper() != "FEP")
                    {
                        sSql = sSql + " AND ( ART_KEGELART_New LIKE '" + sElastomer.Replace("'", "''") + "%'";
                        sSql = sSql + " OR ART_STEU_New  LIKE '" + sElastomer.Replace("'", "''") + "%' )";
                    }
                    else if (sElastomer.ToUpper() == "FEP")
                    {
                        sSql = sSql + " AND ( ART_KEGELART_New = '" + sElastomer + "'";
                        sSql = sSql + " OR ART_STEU_New =  '" + sElastomer + "' )";
                    }
                    else if (comboElasto.ItemsSource != null && ((DataView)comboElasto.ItemsSource).ToTable().Rows.Count > 0)
                    {
                        DataTable dtElast = PopElastDataTable(sSqlTemp);

                        string sSelectedElast = "";

                        if (dtElast != null && dtElast.Rows.Count > 0
                             && clsGlobalVariables.Sizing.G_sWarningMin.ToString().ToLower() != "flashing"
                             && clsGlobalVariables.Sizing.G_sWarningMax.ToString().ToLower() != "flashing"
                             && clsGlobalVariables.Sizing.G_sWarningNorm.ToString().ToLower() != "flashing"
                             && clsGlobalVariables.Sizing.G_sWarningMin.ToString().ToLower() != "cavitation"
                              && clsGlobalVariables.Sizing.G_sWarningMax.ToString().ToLower() != "cavitation"
                             && clsGlobalVariables.Sizing.G_sWarningNorm.ToString().ToLower() != "cavitation")
                        
                            {

                            if (!(clsObjectClass.objclquaroDorSelection.CalPressureDrop() > 25)) {
                            foreach (DataRow drEl in dtElast.Rows)
                            {
                                if (drEl["Elastomers"].ToString() != "0" || drEl["Elastomers"].ToString().ToUpper() != string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.requaroDorInput, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol).ToUpper())
                                    sSelectedElast = sSelectedElast + "'" + drEl["ElastomersVal"].ToString().Replace("'", "''") + "',";
                            }
                        }
                        }

                        // Drops the trailing comma before the list goes into both IN clauses.
                        if (sSelectedElast.Length != 0)
                        {
                            sSelectedElast = sSelectedElast.Substring(0, sSelectedElast.Length - 1);
                            sSql = sSql + " AND ( ART_KEGELART_New IN (" + sSelectedElast + ")";
                            sSql = sSql + " OR ART_STEU_New  IN (" + sSelectedElast + ") )";
                        }

                        // bElast is true only while comboElasto is being refilled with the
                        // screened list.
                        bElast = true;
                        DataTable dtDummyElast = ((DataView)comboElasto.ItemsSource).ToTable();
                        dtDummyElast.Rows[0].Delete(); // 0 refers All item in Elastomers list hard coded

                        // The combo is refilled even when the IN filter was skipped, so it shows
                        // the screened elastomers rather than the rule query's full set.
                        dtElast = dtElast.DefaultView.ToTable(true, "Elastomers");
                        DataColumn dcoltemp = new DataColumn("ElastomersVal");
                        dtElast.Columns.Add(dcoltemp);

                        foreach (DataRow dr in dtElast.Rows)
                        {
                            dr["ElastomersVal"] = dr["Elastomers"].ToString().Trim();
                        }                       

                        if (dtElast != null && dtElast.Rows.Count > 0)
                        {
                            popValveFinderCmb(ref dtElast, "Elastomers", ref comboElasto);
                        }

                        bElast = false;                                                
                    }

                    // Fluid type is compared with English and German labels for liquid and water.
                    // For these, the pressure drop limits the plug type. Above 25 and up to 150,
                    // it allows the listed armored plug variants or a '-9999' ART_KEGELART with
                    // armored seat and plug; above 150, only the latter. Example: a drop of 100
                    // takes the first branch, and 200 only the second.
                    if (clsGlobalVariables.Sizing.G_sInputFluidType.ToString() == "Liquid" || clsGlobalVariables.Sizing.G_sInputFluidType.ToString() == "Flüssigkeit" || clsGlobalVariables.Sizing.G_sInputFluidType.ToString() == "Water" || clsGlobalVariables.Sizing.G_sInputFluidType.ToString() == "Wasser")
                    {
                        if (clsObjectClass.objclquaroDorSelection.CalPressureDrop() > 25 && clsObjectClass.objclquaroDorSelection.CalPressureDrop() <= 150) //pdrop > 25
                        {
                            sSql = sSql + " AND ((ART_KEGELART_New = 'metallisch, Kegel gepanzert' OR ART_KEGELART_New = 'metallisch gepanzert, mit Drosselansatz')";
                            sSql = sSql + " OR (ART_KEGELART = '-9999' AND  (ART_KEGELART_New = 'metallisch, Kegel und Sitz gepanzert' OR ART_KEGELART_New = 'metallisch, Sitz und Kegel gepanzert')))"; // hard coded items
                        }

                        if (clsObjectClass.objclquaroDorSelection.CalPressureDrop() > 150)
                        {
                            sSql = sSql + " AND (ART_KEGELART = '-9999' AND  (ART_KEGELART_New = 'metallisch, Kegel und Sitz gepanzert' OR ART_KEGELART_New = 'metallisch, Sitz und Kegel gepanzert'))"; // hard coded items
                        }                        
                    }

                    DataTable dt = clsObjectClass.objCommon.FillDataTable(sSql, clsGlobalVariables.objclsGlobalVariables.objOleDbConnInput);
                    // The contact message appears only when nothing matches, the form is not
                    // initializing, and the pressure drop exceeds 150.
                    if (!bInInitializeComponent)
                    {
                        if (dt == null || dt.Rows.Count <= 0)
                        {
                            if (clsObjectClass.objclquaroDorSelection.CalPressureDrop() > 150)
                            {
                                System.Windows.Forms.Application.DoEvents();
                                string MsgStr;
                                MsgStr = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resPlsContWelvatec, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                                frmMessageBox.ShowMsg(MsgStr, string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resValveFinder, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol), frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Info);
                            }
                        }
                    }
                    // The tree is rebuilt even when no row matched. Descriptions and the article
                    // selection are cleared so nothing refers to an article from the old tree.
                    CreateTreeview(dt, sSql);
                    txtArtDescription.Text = "";
                    txtTypeDescription.Text = "";
                    clsGlobalVariables.ValveFinder.Instance().sArticle = string.Empty;
                    clsGlobalVariables.ValveFinder.Instance().sSelectedArticle = string.Empty;
                }
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }

        /// <summary>
        /// Builds a three-level tree from the query result. Each distinct Type is a root; each
        /// distinct NewArticle1 under it is a child headed with its size range; each distinct
        /// NewArticle and ValveSize_mm pair is a leaf. A root is added only once its subtree is
        /// complete, so an exception leaves only the roots finished before it.
        /// </summary>
        private void CreateTreeview(DataTable dtA, string sSql)
        {
            try
            {
                TreeViewApplicationType.Items.Clear();

                DataTable dtType;
                DataTable dtNewArticle;
                DataTable dtValveSize;

                dtType = dtA.DefaultView.ToTable(true, "Type");
                

                // Makes DefaultView.ToTable keep only distinct NewArticle1 values.
                string[] strArray = new string[] { "NewArticle1" };
                foreach (DataRow dr in dtType.Rows)
                {
                    //Set the root node
                    System.Windows.Controls.TreeViewItem trvType = new System.Windows.Controls.TreeViewItem();
                    trvType.Header = dr["Type"].ToString();
                    
                    dtNewArticle = null;

                    // Each Type value comes from dtA itself, so Select always finds rows and
                    // CopyToDataTable never gets an empty array. Quotes are doubled for the
                    // DataTable filter expression.
                    dtNewArticle = dtA.Select("Type = '" + dr["Type"].ToString().Replace("'", "''") + "'").CopyToDataTable().DefaultView.ToTable(true, strArray);

                    //Add the child nodes
                    foreach (DataRow childRow in dtNewArticle.Rows)
                    {
                        dtValveSize = null;
                        
                        dtValveSize = dtA.Select("Type = '" + dr["Type"].ToString().Replace("'", "''") + "' AND NewArticle1 = '" + childRow["NewArticle1"].ToString().Replace("'", "''") + "'").CopyToDataTable().DefaultView.ToTable(true, "NewArticle1", "ValveSize_mm");

                        System.Windows.Controls.TreeViewItem trvNewArt1 = new System.Windows.Controls.TreeViewItem();
                        // The header shows the article's size range. Example: sizes 15, 25 and 50
                        // give "(15-50)", while a single size 25 gives "(25)". Min and max are
                        // compared as integers.
                        if (Convert.ToInt32(dtValveSize.Compute("min(ValveSize_mm)", String.Empty)) == Convert.ToInt32(dtValveSize.Compute("max(ValveSize_mm)", String.Empty)))
                            trvNewArt1.Header = childRow["NewArticle1"].ToString() + " (" + dtValveSize.Compute("min(ValveSize_mm)", String.Empty) + ")";
                        else
                            trvNewArt1.Header = childRow["NewArticle1"].ToString() + " (" + dtValveSize.Compute("min(ValveSize_mm)", String.Empty) + "-" + dtValveSize.Compute("max(ValveSize_mm)", String.Empty) + ")";

                        dtValveSize = null;

                        // Differs from the range table above only in taking NewArticle, giving one
                        // leaf per distinct article and size.
                        dtValveSize = dtA.Select("Type = '" + dr["Type"].ToString().Replace("'", "''") + "' AND NewArticle1 = '" + childRow["NewArticle1"].ToString().Replace("'", "''") + "'").CopyToDataTable().DefaultView.ToTable(true, "NewArticle", "ValveSize_mm");

                        foreach (DataRow childRow1 in dtValveSize.Rows)
                        {
                            System.Windows.Controls.TreeViewItem trvValveSize = new System.Windows.Controls.TreeViewItem();

                            trvValveSize.Header = childRow1["NewArticle"].ToString().Trim() + " (" + childRow1["ValveSize_mm"].ToString() + ")";
                            //Add as a child to the parent node
                            trvNewArt1.Items.Add(trvValveSize);
                        }

                        //Add as a child to the parent node
                        trvType.Items.Add(trvNewArt1);
                    }
                    TreeViewApplicationType.Items.Add(trvType); //Add the treenodes to the actual treeview
                }                
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }

        #endregion "Public Methods"

    }
}
