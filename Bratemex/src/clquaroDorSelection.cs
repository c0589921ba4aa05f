/*
 * Fills WPF combo boxes with unit, fluid, pipe size and mode lists from the input database, and
 * copies a saved line item's rows from the project database into the static clsGlobalVariables
 * state. Most queries are built as text in the shared sql field and run through the
 * clsObjectClass.objCommon helpers. G_iLineID is set by LoadProjectLineItem and
 * LoadProjectLineItemWithRev, and G_iRevisionID by the latter; together they choose the rows that
 * SetSizingData, SetPEDData, SetValvefinderData and SetSafetyValveData restore. The mode that
 * SetSizingData restores then steers PopFluidName and CalPressureDrop. Apart from the constructor,
 * failures are shown through frmMessageBox and the method falls back to its default result instead
 * of rethrowing.
 */
using System;
namespace Bratemex
{
    using System.Web;
    using System.Data;
    using Microsoft.Reporting.WinForms;
    using SGlobal;
    using QuaroDor;
    using System.Linq;

    /// <summary>
    /// Instances keep no data beyond the sql text, so every result ends up in the caller's combo
    /// box, in a return value, or in the static clsGlobalVariables members. GetRegulatorType
    /// reaches GetRevisionNo through the shared clsObjectClass.objclquaroDorSelection instance
    /// rather than through this object, so that shared instance must exist before it runs.
    /// </summary>
    class clquaroDorSelection
    {
        #region "Variable"
        /// <summary>
        /// Single scratch buffer for query text. Each method overwrites it before running, so after
        /// a call it holds that method's last query and nothing is carried between methods. Calls
        /// on one instance therefore must not overlap, because there is no per-call copy.
        /// </summary>
        string sql = "";

        #endregion // "Variable"

        #region " Constructor "
        /// <summary>
        /// Calls GetConnectionForInput as soon as the object is built, ahead of every query below
        /// that passes objOleDbConnInput to FillDataTable or GetQueryValue. There is no try block
        /// here, so an exception from that call propagates to whoever constructs the object.
        /// </summary>
        public clquaroDorSelection()
        {

            clsObjectClass.objCommon.GetConnectionForInput();
        }
        #endregion
        #region "RefreshUnitComboBoxes"

        /// <summary>
        /// Fills a unit combo box with the Units_S rows whose UnitsFor is Pressure, in OrderId
        /// order. The box shows UnitsDisplay, reports UnitsValue as its SelectedValue, and
        /// preselects the first row. PopDensityUOM, PopAbsoluteViscosityUOM, PopPipeSizeUoms and
        /// PopVelocityUoms use the same query shape with a different UnitsFor value.
        /// </summary>
        public void PopPressureUOM(System.Windows.Controls.ComboBox cmbBox)
        {

            try
            {
                string sUnitsFor = "Pressure";
                // OrderId is selected alongside the two bound columns and drives the ORDER BY, so
                // the row with the smallest OrderId lands at index 0 and becomes the default
                // below.
                sql = "SELECT UnitsDisplay,UnitsValue,OrderId FROM Units_S WHERE UnitsFor = '" + sUnitsFor + "' ORDER BY OrderId";
                DataTable dtbl = clsObjectClass.objCommon.FillDataTable(sql, clsGlobalVariables.objclsGlobalVariables.objOleDbConnInput);
                cmbBox.ItemsSource = dtbl.DefaultView;
                // DataColumn.ToString returns the column name when the column has no expression,
                // so the display path resolves to UnitsDisplay and the value path to UnitsValue.
                // If that column were absent, the indexer would return null and the ToString call
                // would throw into the catch.
                cmbBox.DisplayMemberPath = dtbl.Columns["UnitsDisplay"].ToString();
                cmbBox.SelectedValuePath = dtbl.Columns["UnitsValue"].ToString();
                // Resets the selection to the first unit every time the list is refilled,
                // discarding whatever unit the box showed before.
                cmbBox.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                // Exception.ToString includes the type, message and stack trace, so the dialog
                // shows the full failure. The method then returns normally, and the box keeps
                // whatever binding steps completed before the throw.
                frmMessageBox.ShowMsg(ex.ToString(), "clquaroDorSelection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }

        /// <summary>
        /// Same steps as the pressure list with UnitsFor set to Density: OrderId order,
        /// UnitsDisplay shown, UnitsValue as the value, first row preselected.
        /// </summary>
        public void PopDensityUOM(System.Windows.Controls.ComboBox cmbBox)
        {
            try
            {
                string sUnitsFor = "Density";
                sql = "SELECT UnitsDisplay,UnitsValue,OrderId FROM Units_S WHERE UnitsFor = '" + sUnitsFor + "' ORDER BY OrderId";
                DataTable dtbl = clsObjectClass.objCommon.FillDataTable(sql, clsGlobalVariables.objclsGlobalVariables.objOleDbConnInput);
                cmbBox.ItemsSource = dtbl.DefaultView;
                cmbBox.DisplayMemberPath = dtbl.Columns["UnitsDisplay"].ToString();
                cmbBox.SelectedValuePath = dtbl.Columns["UnitsValue"].ToString();
                cmbBox.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "clquaroDorSelection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }

        }

        /// <summary>
        /// The filter value is Viscosity, so every Units_S row in that group appears here in
        /// OrderId order, with the first one preselected.
        /// </summary>
        public void PopAbsoluteViscosityUOM(System.Windows.Controls.ComboBox cmbBox)
        {

            try
            {
                string sUnitsFor = "Viscosity";
                sql = "SELECT UnitsDisplay,UnitsValue,OrderId FROM Units_S WHERE UnitsFor = '" + sUnitsFor + "' ORDER BY OrderId";
                DataTable dtbl = clsObjectClass.objCommon.FillDataTable(sql, clsGlobalVariables.objclsGlobalVariables.objOleDbConnInput);
                cmbBox.ItemsSource = dtbl.DefaultView;
                cmbBox.DisplayMemberPath = dtbl.Columns["UnitsDisplay"].ToString();
                cmbBox.SelectedValuePath = dtbl.Columns["UnitsValue"].ToString();
                cmbBox.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "clquaroDorSelection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }

        }

        /// <summary>
        /// Queries the Temperature group like the other unit lists. It then hands the table to the
        /// shared BindComboBox helper instead of setting the display path, value path and selected
        /// index itself, so those choices come from that helper.
        /// </summary>
        public void PopTemperatureUOM(System.Windows.Controls.ComboBox cmbBox)
        {

            try
            {
                string sUnitsFor = "Temperature";
                sql = "SELECT UnitsDisplay,UnitsValue,OrderId FROM Units_S WHERE UnitsFor = '" + sUnitsFor + "' ORDER BY OrderId";
                DataTable dtbl = clsObjectClass.objCommon.FillDataTable(sql, clsGlobalVariables.objclsGlobalVariables.objOleDbConnInput);
                clsObjectClass.objCommon.BindComboBox(ref cmbBox, dtbl);
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "clquaroDorSelection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }

        /// <summary>
        /// The column names are built from sPrefCultureLanguage. With the suffix English, for
        /// example, the query reads DisplayFluidType_English, FLUID_TYPE_English and FLUID_TYPE_ID.
        /// No alias is applied and there is no ORDER BY, so the bound column names change with the
        /// language and the row order is whatever the database returns.
        /// </summary>
        public void PopFluidType(System.Windows.Controls.ComboBox cmbBox)
        {

            try
            {

                sql = "SELECT DisplayFluidType_" + clsGlobalVariables.objclsGlobalVariables.sPrefCultureLanguage + " ,FLUID_TYPE_" + clsGlobalVariables.objclsGlobalVariables.sPrefCultureLanguage + " ,FLUID_TYPE_ID FROM FluidType_Ref";
                DataTable dtbl = clsObjectClass.objCommon.FillDataTable(sql, clsGlobalVariables.objclsGlobalVariables.objOleDbConnInput);
                clsObjectClass.objCommon.BindComboBox(ref cmbBox, dtbl);

            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "clquaroDorSelection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }

        /// <summary>
        /// Lists fluids joined from FluidName_Ref and FluidListName_L on FluidID, keeping only
        /// those flagged for the current G_iProjectMode and ordered by Rank. The localized name
        /// column is aliased to FluidName, so the display path below works for every language, and
        /// FluidID becomes the selected value.
        /// </summary>
        public void PopFluidName(System.Windows.Controls.ComboBox cmbBox)
        {

            try
            {
                // Each mode picks its own flag column: 1 filters on BasicMode, 2 on ExpertMode and
                // 3 on ExpertPlusMode. A fluid flagged in several modes appears in each of those
                // lists. For example, a row with ExpertMode and ExpertPlusMode both TRUE shows in
                // mode 2 and mode 3 but not mode 1.
                if (1 == clsGlobalVariables.G_iProjectMode)
                {
                    sql = "SELECT FluidName_Ref.FluidID,FluidName_Ref.FluidName_" + clsGlobalVariables.objclsGlobalVariables.sPrefCultureLanguage + " AS FluidName FROM FluidName_Ref,FluidListName_L WHERE FluidName_Ref.FluidID=FluidListName_L.FluidID AND FluidListName_L.BasicMode = TRUE ORDER By Rank";
                }
                else if (2 == clsGlobalVariables.G_iProjectMode)
                {
                    sql = "SELECT FluidName_Ref.FluidID,FluidName_Ref.FluidName_" + clsGlobalVariables.objclsGlobalVariables.sPrefCultureLanguage + " AS FluidName FROM FluidName_Ref,FluidListName_L WHERE FluidName_Ref.FluidID=FluidListName_L.FluidID AND FluidListName_L.ExpertMode = TRUE ORDER By Rank";
                }
                else if (3 == clsGlobalVariables.G_iProjectMode)
                {
                    sql = "SELECT FluidName_Ref.FluidID,FluidName_Ref.FluidName_" + clsGlobalVariables.objclsGlobalVariables.sPrefCultureLanguage + " AS FluidName FROM FluidName_Ref,FluidListName_L WHERE FluidName_Ref.FluidID=FluidListName_L.FluidID AND FluidListName_L.ExpertPlusMode = TRUE ORDER By Rank";
                }
                // G_iProjectMode is restored by SetSizingData and SetSizingDataOpenFile, so
                // running this after one of them makes the list follow the loaded line item's
                // mode.
                DataTable dtbl = clsObjectClass.objCommon.FillDataTable(sql, clsGlobalVariables.objclsGlobalVariables.objOleDbConnInput);
                cmbBox.ItemsSource = dtbl.DefaultView;
                cmbBox.DisplayMemberPath = dtbl.Columns["FluidName"].ToString();
                cmbBox.SelectedValuePath = dtbl.Columns["FluidID"].ToString();
                cmbBox.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "clquaroDorSelection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }

        /// <summary>
        /// Builds the fluid list only in project mode 3, adding the IsFluidPropertyExist = TRUE
        /// condition to the ExpertPlusMode filter. In modes 1 and 2, or when no fluid matches,
        /// nothing is bound, so the combo box keeps its previous items and selection.
        /// </summary>
        public void PopFluidNameWithoutOther(System.Windows.Controls.ComboBox cmbBox)
        {

            try
            {

                if (3 == clsGlobalVariables.G_iProjectMode)
                {
                    sql = "SELECT FluidName_Ref.FluidID,FluidName_Ref.FluidName_" + clsGlobalVariables.objclsGlobalVariables.sPrefCultureLanguage + " AS FluidName " +
                          " FROM FluidName_Ref,FluidListName_L WHERE FluidName_Ref.FluidID=FluidListName_L.FluidID AND FluidListName_L.ExpertPlusMode = TRUE AND " +
                          "FluidListName_L.IsFluidPropertyExist = TRUE ORDER By Rank";
                    DataTable dtbl = clsObjectClass.objCommon.FillDataTable(sql, clsGlobalVariables.objclsGlobalVariables.objOleDbConnInput);
                    // The row check keeps an empty result from replacing an existing list with an
                    // empty one.
                    if (dtbl.Rows.Count > 0)
                    {
                        cmbBox.ItemsSource = dtbl.DefaultView;
                        cmbBox.DisplayMemberPath = dtbl.Columns["FluidName"].ToString();
                        cmbBox.SelectedValuePath = dtbl.Columns["FluidID"].ToString();
                        cmbBox.SelectedIndex = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "clquaroDorSelection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }



        /// <summary>
        /// Looks up the printable pipe size text whose PipeSizeMM equals the given millimetre value
        /// exactly. The double is turned into text by concatenation, so a whole size such as 50
        /// produces PipeSizeMM=50. If the query throws, or returns null so that ToString throws,
        /// the error is shown and an empty string is returned.
        /// </summary>
        public string GetFlangeSize_mmAndInches(double SizeMM)
        {
            // A zero size returns a single space, not an empty string, and skips the database
            // entirely.
            if (SizeMM == 0)
                return " ";

            string temp = string.Empty;
            try
            {

                string InquirySql = "Select PipeSizePrintDesc From PipeSize_Ref Where PipeSizeMM=" + SizeMM;
                temp = clsObjectClass.objCommon.GetQueryValue(InquirySql, clsGlobalVariables.objclsGlobalVariables.objOleDbConnInput).ToString();
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "clquaroDorSelection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
            return temp;
        }

        /// <summary>
        /// Fills the flow rate units for the unit group named by the caller. A null argument
        /// becomes an empty group name, and every single quote is doubled, so a'b is sent as 'a''b'
        /// and stays inside the SQL literal. DISTINCT works over all three selected columns, so two
        /// rows with the same display text but different OrderId both remain.
        /// </summary>
        public void PopFlowrate(System.Windows.Controls.ComboBox cmbBox, string sFluidtype)
        {

            try
            {
                string sUnitsFor = sFluidtype;
                sql = "SELECT DISTINCT UnitsDisplay,UnitsValue,OrderId FROM Units_S WHERE UnitsFor = '" + (sUnitsFor ?? "").Replace("'", "''") + "' ORDER BY OrderId";

                DataTable dtbl = clsObjectClass.objCommon.FillDataTable(sql, clsGlobalVariables.objclsGlobalVariables.objOleDbConnInput);
                cmbBox.ItemsSource = dtbl.DefaultView;
                cmbBox.DisplayMemberPath = dtbl.Columns["UnitsDisplay"].ToString();
                cmbBox.SelectedValuePath = dtbl.Columns["UnitsValue"].ToString();
                cmbBox.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "clquaroDorSelection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }

        /// <summary>
        /// Loads every PipeSize_Ref row in Rank order, showing PipeSizePrintDesc and using
        /// PipeSizeID as the selected value. The first size is preselected after each reload.
        /// </summary>
        public void PopPipeSize(System.Windows.Controls.ComboBox cmbBox, string unit)
        {

            try
            {
                sql = "SELECT PipeSizeID,PipeSizePrintDesc FROM PipeSize_Ref  ORDER BY Rank";
                DataTable dtbl = clsObjectClass.objCommon.FillDataTable(sql, clsGlobalVariables.objclsGlobalVariables.objOleDbConnInput);
                // ItemsSource is set to null before the new view is assigned, so the box first
                // drops the old view and then binds the freshly loaded one.
                cmbBox.ItemsSource = null;
                cmbBox.ItemsSource = dtbl.DefaultView;
                cmbBox.DisplayMemberPath = dtbl.Columns["PipeSizePrintDesc"].ToString();
                cmbBox.SelectedValuePath = dtbl.Columns["PipeSizeID"].ToString();
                cmbBox.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "PopPipeSize Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }

        /// <summary>
        /// Lists the Distance unit group and selects by value rather than by index. The saved
        /// G_sPipeSizeUOM is chosen when it is set, and mm when it is the empty string. Because the
        /// selection goes through SelectedValuePath, it matches against UnitsValue, not the
        /// displayed text.
        /// </summary>
        public void PopPipeSizeUoms(System.Windows.Controls.ComboBox cmbBox)
        {
            try
            {
                string sUnitsFor = "Distance";
                sql = "SELECT UnitsDisplay,UnitsValue,OrderId FROM Units_S WHERE UnitsFor = '" + sUnitsFor + "' ORDER BY OrderId";
                DataTable dtbl = clsObjectClass.objCommon.FillDataTable(sql, clsGlobalVariables.objclsGlobalVariables.objOleDbConnInput);
                cmbBox.ItemsSource = dtbl.DefaultView;
                cmbBox.DisplayMemberPath = dtbl.Columns["UnitsDisplay"].ToString();
                cmbBox.SelectedValuePath = dtbl.Columns["UnitsValue"].ToString();
                // The fallback applies only to string.Empty. A null G_sPipeSizeUOM is not equal to
                // it and is passed through to SelectedValue unchanged.
                cmbBox.SelectedValue = clsGlobalVariables.Sizing.G_sPipeSizeUOM == string.Empty ? "mm" : clsGlobalVariables.Sizing.G_sPipeSizeUOM;
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "clquaroDorSelection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }

        /// <summary>
        /// Binds the Velocity unit group directly, with UnitsDisplay shown, UnitsValue as the value
        /// and the first row selected. It then also passes the same table to BindComboBox, so any
        /// setting that helper applies afterwards is the one that stays.
        /// </summary>
        public void PopVelocityUoms(System.Windows.Controls.ComboBox cmbBox)
        {

            try
            {
                string sUnitsFor = "Velocity";
                sql = "SELECT UnitsDisplay,UnitsValue,OrderId FROM Units_S WHERE UnitsFor = '" + sUnitsFor + "' ORDER BY OrderId";
                DataTable dtbl = clsObjectClass.objCommon.FillDataTable(sql, clsGlobalVariables.objclsGlobalVariables.objOleDbConnInput);
                cmbBox.ItemsSource = dtbl.DefaultView;
                cmbBox.DisplayMemberPath = dtbl.Columns["UnitsDisplay"].ToString();
                cmbBox.SelectedValuePath = dtbl.Columns["UnitsValue"].ToString();
                cmbBox.SelectedIndex = 0;
                clsObjectClass.objCommon.BindComboBox(ref cmbBox, dtbl);
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "clquaroDorSelection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }

        /// <summary>
        /// Reads every regulator type, with its localized name aliased to RegulatorType alongside
        /// RegulatorType_ID, and lets BindComboBox bind them. There is no ORDER BY, so the row
        /// order comes from the database.
        /// </summary>
        public void PopRegulatorType(System.Windows.Controls.ComboBox cmbBox)
        {

            try
            {

                sql = "SELECT RegulatorType_" + clsGlobalVariables.objclsGlobalVariables.sPrefCultureLanguage + " AS RegulatorType ,RegulatorType_ID FROM RegulatorType_Ref ";

                DataTable dtbl = clsObjectClass.objCommon.FillDataTable(sql, clsGlobalVariables.objclsGlobalVariables.objOleDbConnInput);
                clsObjectClass.objCommon.BindComboBox(ref cmbBox, dtbl);

            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "clquaroDorSelection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }

        /// <summary>
        /// Returns the localized fluid name for an ID and the current G_LanguageID. Convert.ToInt32
        /// turns a null id into 0 and throws on non-numeric text, which the catch reports before
        /// returning the empty string. Convert.ToString on the query result yields an empty string
        /// for null or DBNull, so a missing row does not throw at that step.
        /// </summary>
        public string GetFluidNameFromId(string id)
        {

            string dtbl = string.Empty;
            try
            {
                sql = "SELECT FluidName_" + clsGlobalVariables.objclsGlobalVariables.sPrefCultureLanguage + " AS FluidName FROM FluidName_Ref WHERE FluidID=" + Convert.ToInt32(id) + " AND LanguageId=" + clsGlobalVariables.objclsGlobalVariables.G_LanguageID.ToString();
                dtbl = Convert.ToString(clsObjectClass.objCommon.GetQueryValue(sql, clsGlobalVariables.objclsGlobalVariables.objOleDbConnInput));
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "clquaroDorSelection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
            return dtbl;
        }

        /// <summary>
        /// Refills the project mode list from ProjectMode_Ref, with the localized name aliased to
        /// ProjectMode and ProjectModeID alongside it, then hands the table to BindComboBox.
        /// </summary>
        public void PopProjectMode(System.Windows.Controls.ComboBox cmbBox)
        {

            try
            {
                sql = "SELECT ProjectMode_" + clsGlobalVariables.objclsGlobalVariables.sPrefCultureLanguage + " AS ProjectMode,ProjectModeID FROM ProjectMode_Ref";
                DataTable dtbl = clsObjectClass.objCommon.FillDataTable(sql, clsGlobalVariables.objclsGlobalVariables.objOleDbConnInput);
                // ItemsSource must be null before Items.Clear, because a WPF ItemsControl throws
                // InvalidOperationException when Items is modified while ItemsSource is in use.
                cmbBox.ItemsSource = null;
                cmbBox.Items.Clear();
                clsObjectClass.objCommon.BindComboBox(ref cmbBox, dtbl);
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "clquaroDorSelection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }


        /// <summary>
        /// Builds the line item list from the project database: one entry per distinct
        /// LineIndex.LineID, labelled with a revision number and the tag description from Sizing.
        /// After binding, it adjusts the selection from the load, delete and save flags and stores
        /// the chosen LineID in G_iLineID, which the Set loaders filter on. The combo box is passed
        /// by ref because BindComboBox takes it by ref.
        /// </summary>
        public void LoadProjectLineItem(ref System.Windows.Controls.ComboBox cmbBox)
        {
            try
            {
                int iPrevRev = 0;
                string sTagDesc = "";
                // The working table pairs a text label in LineID with the plain number in
                // LineIDTemp. G_iLineID is parsed from SelectedValue at the end, so the value side
                // of the binding has to resolve to the numeric column; the label text would not
                // parse.
                DataTable dt = new DataTable();
                dt.Columns.Add("LineID", typeof(string));
                dt.Columns.Add("LineIDTemp", typeof(int));
                sql = "SELECT distinct LineID ,LineID As LineIDTemp FROM LineIndex order by LineID asc";
                DataTable d = clsObjectClass.objCommon.FillDataTable(sql, clsGlobalVariables.objclsGlobalVariables.sProjectConnString);
                // With no LineIndex rows, or a null table, dt stays empty, an empty list is bound,
                // and the count check at the end sets G_iLineID to 1.
                if (d != null && d.Rows.Count > 0)
                {
                    for (int i = 0; i < d.Rows.Count; i++)
                    {
                        // LineID text is converted with Convert.ToInt32, so each stored LineID
                        // must be numeric, or the whole load stops in the catch. The count covers
                        // every Sizing row of the line whose RevisionID is not 0.
                        sql = "SELECT COUNT(*) FROM Sizing where LineID = " + Convert.ToInt32(d.Rows[i]["LineID"].ToString()) + " AND RevisionID <> 0 ";
                        iPrevRev = Convert.ToInt32(clsObjectClass.objCommon.GetQueryValue(sql, clsGlobalVariables.objclsGlobalVariables.sProjectConnString).ToString());
                        sql = "";
                        // The count from the previous query is used as the RevisionID to read. For
                        // example, LineID 3 with Sizing rows at revisions 0, 1 and 2 counts 2. The
                        // description is then read from revision 2, and the label becomes 3[Rev 2]
                        // - followed by that text.
                        sql = "SELECT TagDescription FROM Sizing where LineID = " + Convert.ToInt32(d.Rows[i]["LineID"].ToString()) + " AND RevisionID = " + iPrevRev;
                        sTagDesc = clsObjectClass.objCommon.GetQueryValue(sql, clsGlobalVariables.objclsGlobalVariables.sProjectConnString).ToString();

                        // dt starts empty and gains exactly one row per loop pass, so dt.Rows[i]
                        // is always the row just added and lines up with d.Rows[i].
                        DataRow rw1 = dt.NewRow();
                        dt.Rows.Add(rw1);
                        dt.Rows[i]["LineID"] = d.Rows[i]["LineID"] + "[Rev " + iPrevRev + "] - " + sTagDesc;
                        dt.Rows[i]["LineIDTemp"] = d.Rows[i]["LineID"];
                        // AcceptChanges marks the filled row as unchanged, so dt carries no
                        // pending edits when it is handed to BindComboBox.
                        dt.AcceptChanges();
                        
                    }
                }
                clsObjectClass.objCommon.BindComboBox(ref cmbBox, dt);
                // The selection rules run only when binding produced a selected value. The flags
                // are tested in order, and a later match overrides an earlier one. With
                // bIsLoadProject and bIsLineItemSaved both true and four items, index 0 is set
                // first and then index 3 wins.
                if (cmbBox.SelectedValue != null)
                {
                    // load project, save and save as project: select the first item
                    if (clsGlobalVariables.objclsGlobalVariables.bIsLoadProject == true)
                    {
                        cmbBox.SelectedIndex = 0;
                    }
                    if (clsGlobalVariables.objclsGlobalVariables.bIsDeleteLineItem == true && cmbBox.Items.Count >= 1)
                    {
                        cmbBox.SelectedIndex = 0;
                    }
                    if (clsGlobalVariables.objclsGlobalVariables.bIsLineItemSaved == true)
                    {
                        // if more than 1 item is present select the last item, if only 1 item is present then select that item
                        if (cmbBox.Items.Count > 1)
                        {
                            // Count minus one is the last entry, which with the ascending LineID
                            // order is the highest LineID.
                            cmbBox.SelectedIndex = (cmbBox.Items.Count) - 1;
                        }
                        else
                        {
                            cmbBox.SelectedIndex = 0;
                        }
                    }
                }
                //After deleting all lineitem count becomes 0
                if (cmbBox.Items.Count == 0)
                {
                    // An empty list leaves no LineID to read, so the global falls back to 1.
                    clsGlobalVariables.objclsGlobalVariables.G_iLineID = 1;
                }
                else
                {
                    // Stores the numeric LineID from the selection, not the label text, for the
                    // loaders that filter on G_iLineID.
                    clsGlobalVariables.objclsGlobalVariables.G_iLineID = Convert.ToInt32(cmbBox.SelectedValue.ToString()); //going to store only selected LineID
                }
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "clquaroDorSelection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }

        // Reloads all line items along with their revisions, as a new revision is added on saving
        public void LoadProjectLineItemWithRev(ref System.Windows.Controls.ComboBox cmbBox)
        {
            try
            {
                // LineItemDescTemp receives the label text with the tag appended, and LineItemDesc
                // keeps the plain description. There is one row per LineIndex row, so each
                // revision of a line gets its own entry.
                DataTable dt = new DataTable();
                dt.Columns.Add("LineItemDescTemp", typeof(string));
                dt.Columns.Add("LineItemDesc", typeof(string));
                // Rows come ordered by LineID and then RevisionID. The code below reads LineID,
                // RevisionID and Tag by position, as columns 2, 3 and 4, so changing the order of
                // the select list shifts those reads.
                sql = "SELECT LineItemDesc as LineItemDescTemp,LineItemDesc,LineID,RevisionID,Tag FROM LineIndex order by LineID ASC,RevisionID ASC";
                DataTable d = clsObjectClass.objCommon.FillDataTable(sql, clsGlobalVariables.objclsGlobalVariables.sProjectConnString);
                if (d != null && d.Rows.Count > 0)
                {
                    // Before the loop, the globals are pointed at the first row, which is the
                    // lowest LineID and its lowest revision; with no rows they keep their previous
                    // values. Unlike LoadProjectLineItem, this method does not update G_iLineID
                    // from the combo box selection afterwards.
                    clsGlobalVariables.objclsGlobalVariables.G_iLineID = Convert.ToInt32(d.Rows[0][2]);
                    clsGlobalVariables.objclsGlobalVariables.G_iRevisionID = Convert.ToInt32(d.Rows[0][3]);//as during saveAs a new revision id is getting added
                    for (int i = 0; i < d.Rows.Count; i++)
                    {
                        DataRow rw1 = dt.NewRow();
                        dt.Rows.Add(rw1);
                        // Label example: LineItemDesc L1 with Tag T7 becomes L1 - T7. A DBNull Tag
                        // converts to empty text in the concatenation, leaving L1 - with nothing
                        // after the dash.
                        dt.Rows[i]["LineItemDescTemp"] = d.Rows[i]["LineItemDescTemp"] + " - " + d.Rows[i][4];
                        dt.Rows[i]["LineItemDesc"] = d.Rows[i]["LineItemDesc"];
                        dt.AcceptChanges();
                    }
                }
                clsObjectClass.objCommon.BindComboBox(ref cmbBox, dt);
                // Same selection rules as the line list: load and delete pick the first entry, and
                // a save picks the last, which here is the highest revision of the highest LineID.
                if (cmbBox.SelectedValue != null)
                {
                    // load project, save and save as project: select the first item
                    if (clsGlobalVariables.objclsGlobalVariables.bIsLoadProject == true)
                    {
                        cmbBox.SelectedIndex = 0;
                    }
                    if (clsGlobalVariables.objclsGlobalVariables.bIsDeleteLineItem == true && cmbBox.Items.Count >= 1)
                    {
                        cmbBox.SelectedIndex = 0;
                    }
                    if (clsGlobalVariables.objclsGlobalVariables.bIsLineItemSaved == true)
                    {
                        // if more than 1 item is present select the last item, if only 1 item is present then select that item
                        if (cmbBox.Items.Count > 1)
                        {
                            cmbBox.SelectedIndex = (cmbBox.Items.Count) - 1;
                        }
                        else
                        {
                            cmbBox.SelectedIndex = 0;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "clquaroDorSelection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }

        /// <summary>
        /// Reports whether the current G_iLineID has any Sizing row with RevisionID above 0 in the
        /// project database. Any query or conversion failure is shown and treated as false, so
        /// false covers both no revisions and a failed lookup.
        /// </summary>
        public bool IsCompareRevisionEnable()
        {
            try
            {
                sql = "SELECT COUNT(*) FROM Sizing where LineID = " + clsGlobalVariables.objclsGlobalVariables.G_iLineID + " AND RevisionID > 0 ";
                int iRevisions = Convert.ToInt32(clsObjectClass.objCommon.GetQueryValue(sql, clsGlobalVariables.objclsGlobalVariables.sProjectConnString).ToString());
                if (iRevisions > 0)
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "clquaroDorSelection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
            return false;
        }

        /// <summary>
        /// True when the fluid has the IsBratemexProperties flag set. A non-numeric id throws in
        /// Convert.ToInt32, shows the error, and returns false.
        /// </summary>
        public bool IsExtraFluidForBratemexProperties(string FluidId)
        {
            try
            {
                // COUNT(*) turns the flag test into a number, so one or several matching
                // FluidListName_L rows both give true, and no match gives 0 and false.
                sql = "SELECT COUNT(*) FROM FluidListName_L WHERE FluidListName_L.FluidID=" + Convert.ToInt32(FluidId) + " AND FluidListName_L.IsBratemexProperties = TRUE";
                int iFluid = Convert.ToInt32(clsObjectClass.objCommon.GetQueryValue(sql, clsGlobalVariables.objclsGlobalVariables.objOleDbConnInput).ToString());
                if (iFluid > 0)
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "clquaroDorSelection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
            return false;
        }

        /// <summary>
        /// Answers whether the fluid ID has a FluidListName_L row with IsForGas set. A non-numeric
        /// ID throws in Convert.ToInt32, the error is shown, and false is returned, so false also
        /// covers a failed lookup.
        /// </summary>
        public bool IsFluidStateGas(string FluidId)
        {
            try
            {
                sql = "SELECT COUNT(*) FROM FluidListName_L WHERE FluidListName_L.FluidID=" + Convert.ToInt32(FluidId) + " AND FluidListName_L.IsForGas = TRUE";
                int iFluid = Convert.ToInt32(clsObjectClass.objCommon.GetQueryValue(sql, clsGlobalVariables.objclsGlobalVariables.objOleDbConnInput).ToString());
                if (iFluid > 0)
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "clquaroDorSelection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
            return false;

        }

        /// <summary>
        /// Restores the PED settings for the current project name, G_iLineID and G_iRevisionID into
        /// the PED singleton returned by InstancePED. Only the first matching row is used. With no
        /// row nothing is assigned, so the singleton keeps the values it had before the call.
        /// </summary>
        public void SetPEDData()
        {
            try
            {
                // The project name is treated as empty when null, and its single quotes are
                // doubled, which keeps a name with an apostrophe inside the SQL literal. The two
                // IDs are integers and go in as written.
                sql = "SELECT * FROM PED where ProjectName = '" + (clsGlobalVariables.objclsGlobalVariables.G_sProjectName ?? "").Replace("'", "''") + "' AND LineID = " + clsGlobalVariables.objclsGlobalVariables.G_iLineID + " AND RevisionId=" + clsGlobalVariables.objclsGlobalVariables.G_iRevisionID;
                System.Data.DataTable dtblLineitem = clsObjectClass.objCommon.FillDataTable(sql, clsGlobalVariables.objclsGlobalVariables.sProjectConnString);

                if (dtblLineitem.Rows.Count > 0)
                {
                    // The separator swap runs on every column of the first row, text columns
                    // included, and follows the decimal separator of the app's CurrentCulture.
                    // Under a period culture a stored 2,5 becomes 2.5; under a comma culture 2.5
                    // becomes 2,5. Any other separator leaves the row as stored.
                    if (clsGlobalVariables.objclsGlobalVariables.CurrentCulture.NumberFormat.NumberDecimalSeparator == ".")
                    {
                        for (int i = 0; i < dtblLineitem.Columns.Count; i++)
                        {
                            if (dtblLineitem.Rows[0][i].ToString().Contains(','))
                            {
                                dtblLineitem.Rows[0][i] = dtblLineitem.Rows[0][i].ToString().Replace(',', '.');
                            }
                        }
                    }
                    else if (clsGlobalVariables.objclsGlobalVariables.CurrentCulture.NumberFormat.NumberDecimalSeparator == ",")
                    {
                        for (int i = 0; i < dtblLineitem.Columns.Count; i++)
                        {
                            if (dtblLineitem.Rows[0][i].ToString().Contains('.'))
                            {
                                dtblLineitem.Rows[0][i] = dtblLineitem.Rows[0][i].ToString().Replace('.', ',');
                            }
                        }
                    }

                    if (dtblLineitem != null && dtblLineitem.Rows.Count > 0)
                    {
                        clsGlobalVariables.PED.InstancePED().sArticalNumber = dtblLineitem.Rows[0]["ArticalNumber"].ToString();
                        clsGlobalVariables.PED.InstancePED().sDiagram = dtblLineitem.Rows[0]["Diagram"].ToString();
                        clsGlobalVariables.PED.InstancePED().sDeviceSafetyFun = dtblLineitem.Rows[0]["DeviceSafety"].ToString();
                        clsGlobalVariables.PED.InstancePED().sGasorLiquid = dtblLineitem.Rows[0]["GasorLiquid"].ToString();
                        clsGlobalVariables.PED.InstancePED().sPressurePN = dtblLineitem.Rows[0]["PressurePN"].ToString();
                        clsGlobalVariables.PED.InstancePED().sPressurePNUOM = dtblLineitem.Rows[0]["PressurePNUOM"].ToString();
                        clsGlobalVariables.PED.InstancePED().sTemperature = dtblLineitem.Rows[0]["Temperature"].ToString();
                        clsGlobalVariables.PED.InstancePED().sTemperatureUOM = dtblLineitem.Rows[0]["TemperatureUOM"].ToString();
                        clsGlobalVariables.PED.InstancePED().sNominalDiameter = dtblLineitem.Rows[0]["NominalDiameter"].ToString();
                        clsGlobalVariables.PED.InstancePED().sNominalDiameterUOM = dtblLineitem.Rows[0]["NominalDiameterUOM"].ToString();
                        clsGlobalVariables.PED.InstancePED().sPressureChamberVolume = dtblLineitem.Rows[0]["PressureChamberVolume"].ToString();
                        clsGlobalVariables.PED.InstancePED().sCode = dtblLineitem.Rows[0]["Code"].ToString();
                        // GroupId is the one integer parse among these fields. If it throws, the
                        // fields assigned above keep their new values while the ones below keep
                        // their old ones.
                        clsGlobalVariables.PED.InstancePED().iGroup = Convert.ToInt32(dtblLineitem.Rows[0]["GroupId"].ToString());
                        clsGlobalVariables.PED.InstancePED().sPEDText = dtblLineitem.Rows[0]["PEDText"].ToString();
                        clsGlobalVariables.PED.InstancePED().sPEDCategory = dtblLineitem.Rows[0]["PEDCategory"].ToString();
                        clsGlobalVariables.PED.InstancePED().sPEDCategoryMsg = dtblLineitem.Rows[0]["PEDCategoryMsg"].ToString();
                        // Convert.ToBoolean on the raw cell accepts a boolean value, but a DBNull
                        // in IsPEDExist throws and is reported by the catch.
                        clsGlobalVariables.PED.InstancePED().bIsPEDExist = Convert.ToBoolean(dtblLineitem.Rows[0]["IsPEDExist"]);
                    }
                }
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "clquaroDorSelection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }

        /// <summary>
        /// Restores every saved sizing value for the current project, line item and revision into
        /// the global sizing state. bIquaroDorDataLoaded is true only when a row was found.
        /// </summary>
        public void SetSizingData()
        {
            try
            {
                // The flag is reset before the query, so an exception in FillDataTable also leaves
                // it false. Once set to true, it stays true even if a later conversion in this
                // method throws, leaving only part of the sizing globals restored.
                clsGlobalVariables.objclsGlobalVariables.bIquaroDorDataLoaded = false;
                // Rows are matched on project name, G_iLineID and G_iRevisionID. The name is
                // null-guarded and its single quotes are doubled. SetSizingDataOpenFile runs the
                // same copy without the project name condition.
                sql = "SELECT * FROM Sizing where ProjectName = '" + (clsGlobalVariables.objclsGlobalVariables.G_sProjectName ?? "").Replace("'", "''") + "' AND LineID = " + clsGlobalVariables.objclsGlobalVariables.G_iLineID + " AND RevisionID = " + clsGlobalVariables.objclsGlobalVariables.G_iRevisionID;

                DataTable dtblLineitem = clsObjectClass.objCommon.FillDataTable(sql, clsGlobalVariables.objclsGlobalVariables.sProjectConnString);

                if (dtblLineitem.Rows.Count > 0)
                {
                    clsGlobalVariables.objclsGlobalVariables.bIquaroDorDataLoaded = true;

                    // Normalizes the decimal separator of the first row to the app's
                    // CurrentCulture. Under a period culture, commas become periods in every
                    // column except WarningsId and TagDescription; under a comma culture, only
                    // TagDescription is exempt. For example, a FlowrateMax stored as 12,5 reads
                    // back as 12.5 under a period culture, while a TagDescription containing a
                    // comma keeps it.
                    if (clsGlobalVariables.objclsGlobalVariables.CurrentCulture.NumberFormat.NumberDecimalSeparator == ".")
                    {
                        for (int i = 0; i < dtblLineitem.Columns.Count; i++)
                        {
                            if (dtblLineitem.Rows[0][i].ToString().Contains(',') && dtblLineitem.Columns[i].ColumnName != "WarningsId" && dtblLineitem.Columns[i].ColumnName != "TagDescription")
                            {
                                dtblLineitem.Rows[0][i] = dtblLineitem.Rows[0][i].ToString().Replace(',', '.');
                            }
                        }
                    }
                    else if (clsGlobalVariables.objclsGlobalVariables.CurrentCulture.NumberFormat.NumberDecimalSeparator == ",")
                    {
                        for (int i = 0; i < dtblLineitem.Columns.Count; i++)
                        {
                            if (dtblLineitem.Rows[0][i].ToString().Contains('.') && dtblLineitem.Columns[i].ColumnName != "TagDescription")
                            {
                                dtblLineitem.Rows[0][i] = dtblLineitem.Rows[0][i].ToString().Replace('.', ',');
                            }
                        }
                    }

                    if (dtblLineitem != null && dtblLineitem.Rows.Count > 0)
                    {
                        clsGlobalVariables.Sizing.G_sTagDescription = dtblLineitem.Rows[0]["TagDescription"].ToString();
                        // PopFluidName, PopFluidNameWithoutOther and CalPressureDrop branch on
                        // this static mode, so they follow the loaded line item only when run
                        // after this method.
                        clsGlobalVariables.G_iProjectMode = Convert.ToInt32(dtblLineitem.Rows[0]["ProjectMode"]);
                        clsGlobalVariables.Sizing.G_sInputFluidType = dtblLineitem.Rows[0]["InputFluidType"].ToString();
                        clsGlobalVariables.Sizing.G_sOutputFluidType = dtblLineitem.Rows[0]["OutputFluidType"].ToString();
                        clsGlobalVariables.Sizing.G_sFluidName = dtblLineitem.Rows[0]["FluidName"].ToString();
                        clsGlobalVariables.Sizing.G_sOtherFluidName = dtblLineitem.Rows[0]["OtherFluidName"].ToString();
                        // The fluid ID is kept as text. IsFluidStateGas and
                        // IsExtraFluidForBratemexProperties take it in that form and convert it
                        // with Convert.ToInt32.
                        clsGlobalVariables.Sizing.G_sFluidId = dtblLineitem.Rows[0]["FluidId"].ToString();
                        //UOM
                        clsGlobalVariables.Sizing.G_sInletPressureUOM = dtblLineitem.Rows[0]["InletPressureUOM"].ToString();
                        clsGlobalVariables.Sizing.G_sOutletPressureUOM = dtblLineitem.Rows[0]["OutletPressureUOM"].ToString();
                        clsGlobalVariables.Sizing.G_sTemperatureUOM = dtblLineitem.Rows[0]["TemperatureUOM"].ToString();
                        clsGlobalVariables.Sizing.G_sFlowrateUOM = dtblLineitem.Rows[0]["FlowrateUOM"].ToString();
                        // PopPipeSizeUoms selects this value in its combo box, falling back to mm
                        // only when it is the empty string.
                        clsGlobalVariables.Sizing.G_sPipeSizeUOM = dtblLineitem.Rows[0]["PipeSizeUOM"].ToString();
                        clsGlobalVariables.Sizing.G_sVelocityUOM = dtblLineitem.Rows[0]["VelocityUOM"].ToString();
                        clsGlobalVariables.Sizing.G_sAbsoluteViscosityUOM = dtblLineitem.Rows[0]["AbsoluteViscosityUOM"].ToString();

                        clsGlobalVariables.Sizing.G_sRelDensityUOM = dtblLineitem.Rows[0]["RelDensityUOM"].ToString();
                        //Process Fluid Values
                        clsGlobalVariables.Sizing.G_sInletPressureMin = dtblLineitem.Rows[0]["InletPressureMin"].ToString();
                        clsGlobalVariables.Sizing.G_sInletPressureNorm = dtblLineitem.Rows[0]["InletPressureNorm"].ToString();
                        clsGlobalVariables.Sizing.G_sInletPressureMax = dtblLineitem.Rows[0]["InletPressureMax"].ToString();

                        clsGlobalVariables.Sizing.G_sOutletPressureMin = dtblLineitem.Rows[0]["OutletPressureMin"].ToString();
                        clsGlobalVariables.Sizing.G_sOutletPressureNorm = dtblLineitem.Rows[0]["OutletPressureNorm"].ToString();
                        clsGlobalVariables.Sizing.G_sOutletPressureMax = dtblLineitem.Rows[0]["OutletPressureMax"].ToString();

                        clsGlobalVariables.Sizing.G_sTemperatureMin = dtblLineitem.Rows[0]["TemperatureMin"].ToString();
                        clsGlobalVariables.Sizing.G_sTemperatureNorm = dtblLineitem.Rows[0]["TemperatureNorm"].ToString();
                        clsGlobalVariables.Sizing.G_sTemperatureMax = dtblLineitem.Rows[0]["TemperatureMax"].ToString();

                        clsGlobalVariables.Sizing.G_sFlowrateMin = dtblLineitem.Rows[0]["FlowrateMin"].ToString();
                        clsGlobalVariables.Sizing.G_sFlowrateNorm = dtblLineitem.Rows[0]["FlowrateNorm"].ToString();
                        clsGlobalVariables.Sizing.G_sFlowrateMax = dtblLineitem.Rows[0]["FlowrateMax"].ToString();

                        clsGlobalVariables.Sizing.G_sVapourPressureMin = dtblLineitem.Rows[0]["VapourPressureMin"].ToString();
                        clsGlobalVariables.Sizing.G_sVapourPressureNorm = dtblLineitem.Rows[0]["VapourPressureNorm"].ToString();
                        clsGlobalVariables.Sizing.G_sVapourPressureMax = dtblLineitem.Rows[0]["VapourPressureMax"].ToString();

                        clsGlobalVariables.Sizing.G_sCriticalPressureMin = dtblLineitem.Rows[0]["CriticalPressureMin"].ToString();
                        clsGlobalVariables.Sizing.G_sCriticalPressureNorm = dtblLineitem.Rows[0]["CriticalPressureNorm"].ToString();
                        clsGlobalVariables.Sizing.G_sCriticalPressureMax = dtblLineitem.Rows[0]["CriticalPressureMax"].ToString();

                        clsGlobalVariables.Sizing.G_sSpecificHeatRatioMin = dtblLineitem.Rows[0]["SpecificHeatRatioMin"].ToString();
                        clsGlobalVariables.Sizing.G_sSpecificHeatRatioNorm = dtblLineitem.Rows[0]["SpecificHeatRatioNorm"].ToString();
                        clsGlobalVariables.Sizing.G_sSpecificHeatRatioMax = dtblLineitem.Rows[0]["SpecificHeatRatioMax"].ToString();

                        clsGlobalVariables.Sizing.G_sMolecularWtMin = dtblLineitem.Rows[0]["MolecularWtMin"].ToString();
                        clsGlobalVariables.Sizing.G_sMolecularWtNorm = dtblLineitem.Rows[0]["MolecularWtNorm"].ToString();
                        clsGlobalVariables.Sizing.G_sMolecularWtMax = dtblLineitem.Rows[0]["MolecularWtMax"].ToString();

                        clsGlobalVariables.Sizing.G_sCompressZMin = dtblLineitem.Rows[0]["CompressZMin"].ToString();
                        clsGlobalVariables.Sizing.G_sCompressZNorm = dtblLineitem.Rows[0]["CompressZNorm"].ToString();
                        clsGlobalVariables.Sizing.G_sCompressZMax = dtblLineitem.Rows[0]["CompressZMax"].ToString();

                        clsGlobalVariables.Sizing.G_sViscosityMin = dtblLineitem.Rows[0]["ViscosityMin"].ToString();
                        clsGlobalVariables.Sizing.G_sViscosityNorm = dtblLineitem.Rows[0]["ViscosityNorm"].ToString();
                        clsGlobalVariables.Sizing.G_sViscosityMax = dtblLineitem.Rows[0]["ViscosityMax"].ToString();

                        clsGlobalVariables.Sizing.G_sRelativeDensityMax = dtblLineitem.Rows[0]["RelativeDensityMax"].ToString();
                        clsGlobalVariables.Sizing.G_sRelativeDensityMin = dtblLineitem.Rows[0]["RelativeDensityMin"].ToString();
                        clsGlobalVariables.Sizing.G_sRelativeDensityNorm = dtblLineitem.Rows[0]["RelativeDensityNorm"].ToString();

                        clsGlobalVariables.Sizing.G_sVelocityLimitMax = dtblLineitem.Rows[0]["VelocityLimitMax"].ToString();
                        clsGlobalVariables.Sizing.G_sVelocityLimitMin = dtblLineitem.Rows[0]["VelocityLimitMin"].ToString();

                        clsGlobalVariables.Sizing.G_sPipeSizeMax = dtblLineitem.Rows[0]["PipeSizeMax"].ToString();
                        clsGlobalVariables.Sizing.G_sPipeSizeMin = dtblLineitem.Rows[0]["PipeSizeMin"].ToString();

                        clsGlobalVariables.Sizing.G_sCvMin = dtblLineitem.Rows[0]["CvMin"].ToString();
                        clsGlobalVariables.Sizing.G_sCvNorm = dtblLineitem.Rows[0]["CvNorm"].ToString();
                        clsGlobalVariables.Sizing.G_sCvMax = dtblLineitem.Rows[0]["CvMax"].ToString();

                        clsGlobalVariables.Sizing.G_sKvMin = dtblLineitem.Rows[0]["KvMin"].ToString();
                        clsGlobalVariables.Sizing.G_sKvNorm = dtblLineitem.Rows[0]["KvNorm"].ToString();
                        clsGlobalVariables.Sizing.G_sKvMax = dtblLineitem.Rows[0]["KvMax"].ToString();

                        clsGlobalVariables.Sizing.G_sKvsMin = dtblLineitem.Rows[0]["KvsMin"].ToString();
                        clsGlobalVariables.Sizing.G_sKvsNorm = dtblLineitem.Rows[0]["KvsNorm"].ToString();
                        clsGlobalVariables.Sizing.G_sKvsMax = dtblLineitem.Rows[0]["KvsMax"].ToString();

                        clsGlobalVariables.Sizing.G_sNoiseMin = dtblLineitem.Rows[0]["NoiseMin"].ToString();
                        clsGlobalVariables.Sizing.G_sNoiseNorm = dtblLineitem.Rows[0]["NoiseNorm"].ToString();
                        clsGlobalVariables.Sizing.G_sNoiseMax = dtblLineitem.Rows[0]["NoiseMax"].ToString();

                        clsGlobalVariables.Sizing.G_sInletVelocityMin = dtblLineitem.Rows[0]["InletVelocityMin"].ToString();
                        clsGlobalVariables.Sizing.G_sInletVelocityNorm = dtblLineitem.Rows[0]["InletVelocityNorm"].ToString();
                        clsGlobalVariables.Sizing.G_sInletVelocityMax = dtblLineitem.Rows[0]["InletVelocityMax"].ToString();

                        clsGlobalVariables.Sizing.G_sOutletVelocityMin = dtblLineitem.Rows[0]["OutletVelocityMin"].ToString();
                        clsGlobalVariables.Sizing.G_sOutletVelocityNorm = dtblLineitem.Rows[0]["OutletVelocityNorm"].ToString();
                        clsGlobalVariables.Sizing.G_sOutletVelocityMax = dtblLineitem.Rows[0]["OutletVelocityMax"].ToString();

                        clsGlobalVariables.Sizing.G_sInletFlangeDiameterMin = dtblLineitem.Rows[0]["InletFlangeDiameterMin"].ToString();
                        clsGlobalVariables.Sizing.G_sInletFlangeDiameterNorm = dtblLineitem.Rows[0]["InletFlangeDiameterNorm"].ToString();
                        clsGlobalVariables.Sizing.G_sInletFlangeDiameterMax = dtblLineitem.Rows[0]["InletFlangeDiameterMax"].ToString();

                        clsGlobalVariables.Sizing.G_sOutletFlangeDiameterMin = dtblLineitem.Rows[0]["OutletFlangeDiameterMin"].ToString();
                        clsGlobalVariables.Sizing.G_sOutletFlangeDiameterNorm = dtblLineitem.Rows[0]["OutletFlangeDiameterNorm"].ToString();
                        clsGlobalVariables.Sizing.G_sOutletFlangeDiameterMax = dtblLineitem.Rows[0]["OutletFlangeDiameterMax"].ToString();

                        clsGlobalVariables.Sizing.G_sWarningMin = dtblLineitem.Rows[0]["WarningMin"].ToString();
                        clsGlobalVariables.Sizing.G_sWarningNorm = dtblLineitem.Rows[0]["WarningNorm"].ToString();
                        clsGlobalVariables.Sizing.G_sWarningMax = dtblLineitem.Rows[0]["WarningMax"].ToString();
                        
                        clsGlobalVariables.Sizing.G_sIsSelected_VelocityLimitOrPipeSize = dtblLineitem.Rows[0]["IsSelected_VelocityLimitOrPipeSize"].ToString();
                        clsGlobalVariables.Sizing.G_sTagDescription = dtblLineitem.Rows[0]["TagDescription"].ToString();
                        // IsRecalculate goes through Convert.ToBoolean on the raw cell. A DBNull
                        // there throws and stops the copy, leaving this and every later field
                        // unassigned.
                        clsGlobalVariables.Sizing.G_bIsRecalculate = Convert.ToBoolean(dtblLineitem.Rows[0]["IsRecalculate"]);
                        clsGlobalVariables.Sizing.G_sPipeExtension = dtblLineitem.Rows[0]["PipeExtension"].ToString();
                        // WarningsId is stored on objclsGlobalVariables rather than Sizing. Under
                        // a period culture it was exempt from the comma swap above, so its commas
                        // survive.
                        clsGlobalVariables.objclsGlobalVariables.WarningsId = dtblLineitem.Rows[0]["WarningsId"].ToString();

                        clsGlobalVariables.Sizing.G_sReductionRatioMin = dtblLineitem.Rows[0]["ReductionRatioMin"].ToString();
                        clsGlobalVariables.Sizing.G_sReductionRatioNorm = dtblLineitem.Rows[0]["ReductionRatioNorm"].ToString();
                        clsGlobalVariables.Sizing.G_sReductionRatioMax = dtblLineitem.Rows[0]["ReductionRatioMax"].ToString();
                        clsGlobalVariables.Sizing.G_sFlangeInletVelocityMin = dtblLineitem.Rows[0]["FlangeInletVelocityMin"].ToString();
                        clsGlobalVariables.Sizing.G_sFlangeInletVelocityNorm = dtblLineitem.Rows[0]["FlangeInletVelocityNorm"].ToString();
                        clsGlobalVariables.Sizing.G_sFlangeInletVelocityMax = dtblLineitem.Rows[0]["FlangeInletVelocityMax"].ToString();
                        clsGlobalVariables.Sizing.G_sFlangeOutletVelocityMin = dtblLineitem.Rows[0]["FlangeOutletVelocityMin"].ToString();
                        clsGlobalVariables.Sizing.G_sFlangeOutletVelocityNorm = dtblLineitem.Rows[0]["FlangeOutletVelocityNorm"].ToString();
                        clsGlobalVariables.Sizing.G_sFlangeOutletVelocityMax = dtblLineitem.Rows[0]["FlangeOutletVelocityMax"].ToString();

                        clsGlobalVariables.Sizing.G_sCvsMin = dtblLineitem.Rows[0]["CvsMin"].ToString();
                        clsGlobalVariables.Sizing.G_sCvsNorm = dtblLineitem.Rows[0]["CvsNorm"].ToString();
                        clsGlobalVariables.Sizing.G_sCvsMax = dtblLineitem.Rows[0]["CvsMax"].ToString();
                        clsGlobalVariables.Sizing.G_bIsUserChange = Convert.ToBoolean(dtblLineitem.Rows[0]["IsUserChange"]);
                        // The laminar globals are filled from the FlowMin, FlowNorm and FlowMax
                        // columns.
                        clsGlobalVariables.Sizing.G_sLaminarMin = dtblLineitem.Rows[0]["FlowMin"].ToString();
                        clsGlobalVariables.Sizing.G_sLaminarNorm = dtblLineitem.Rows[0]["FlowNorm"].ToString();
                        clsGlobalVariables.Sizing.G_sLaminarMax = dtblLineitem.Rows[0]["FlowMax"].ToString();

                        // The three Noise*Value fields start out as copies of the noise values
                        // just restored.
                        clsGlobalVariables.Sizing.G_sNoiseMinValue = clsGlobalVariables.Sizing.G_sNoiseMin;
                        clsGlobalVariables.Sizing.G_sNoiseNormValue = clsGlobalVariables.Sizing.G_sNoiseNorm;
                        clsGlobalVariables.Sizing.G_sNoiseMaxValue = clsGlobalVariables.Sizing.G_sNoiseMax;

                        // The text is lowercased before comparing, so True and TRUE both count.
                        // Any other text, including the empty string a DBNull converts to, sets
                        // the flag false instead of throwing as Convert.ToBoolean would.
                        if (dtblLineitem.Rows[0]["IsPEDCalculated"].ToString().ToLower() == "true")
                        {
                            clsGlobalVariables.SafetyValve.IsPEDCalculated = true;
                        }
                        else
                        {
                            clsGlobalVariables.SafetyValve.IsPEDCalculated = false;
                        }

                        if (dtblLineitem.Rows[0]["IsSRVCalculated"].ToString().ToLower() == "true")
                        {
                            clsGlobalVariables.SafetyValve.IsSRVCalculated = true;
                        }
                        else
                        {
                            clsGlobalVariables.SafetyValve.IsSRVCalculated = false;
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "clquaroDorSelection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }

        /// <summary>
        /// Performs the same restore as SetSizingData but selects the Sizing row by G_iLineID and
        /// G_iRevisionID only, without the project name condition. It therefore matches whatever
        /// row the opened project database holds for that line and revision, and it resets and sets
        /// bIquaroDorDataLoaded the same way.
        /// </summary>
        public void SetSizingDataOpenFile()
        {
            try
            {
                clsGlobalVariables.objclsGlobalVariables.bIquaroDorDataLoaded = false;
                sql = "SELECT * FROM Sizing where LineID = " + clsGlobalVariables.objclsGlobalVariables.G_iLineID + " AND RevisionID = " + clsGlobalVariables.objclsGlobalVariables.G_iRevisionID;
                //read values from database
                DataTable dtblLineitem = clsObjectClass.objCommon.FillDataTable(sql, clsGlobalVariables.objclsGlobalVariables.sProjectConnString);

                if (dtblLineitem.Rows.Count > 0)
                {
                    clsGlobalVariables.objclsGlobalVariables.bIquaroDorDataLoaded = true;

                    // Same separator rules as SetSizingData: WarningsId and TagDescription keep
                    // their commas under a period culture, and only TagDescription keeps its
                    // periods under a comma culture.
                    if (clsGlobalVariables.objclsGlobalVariables.CurrentCulture.NumberFormat.NumberDecimalSeparator == ".")
                    {
                        for (int i = 0; i < dtblLineitem.Columns.Count; i++)
                        {
                            if (dtblLineitem.Rows[0][i].ToString().Contains(',') && dtblLineitem.Columns[i].ColumnName != "WarningsId" && dtblLineitem.Columns[i].ColumnName != "TagDescription")
                            {
                                dtblLineitem.Rows[0][i] = dtblLineitem.Rows[0][i].ToString().Replace(',', '.');
                            }
                        }
                    }
                    else if (clsGlobalVariables.objclsGlobalVariables.CurrentCulture.NumberFormat.NumberDecimalSeparator == ",")
                    {
                        for (int i = 0; i < dtblLineitem.Columns.Count; i++)
                        {
                            if (dtblLineitem.Rows[0][i].ToString().Contains('.') && dtblLineitem.Columns[i].ColumnName != "TagDescription")
                            {
                                dtblLineitem.Rows[0][i] = dtblLineitem.Rows[0][i].ToString().Replace('.', ',');
                            }
                        }
                    }

                    if (dtblLineitem != null && dtblLineitem.Rows.Count > 0)
                    {
                        clsGlobalVariables.Sizing.G_sTagDescription = dtblLineitem.Rows[0]["TagDescription"].ToString();
                        // Restoring the mode here also changes which flag column PopFluidName
                        // filters on afterwards.
                        clsGlobalVariables.G_iProjectMode = Convert.ToInt32(dtblLineitem.Rows[0]["ProjectMode"]);
                        clsGlobalVariables.Sizing.G_sInputFluidType = dtblLineitem.Rows[0]["InputFluidType"].ToString();
                        clsGlobalVariables.Sizing.G_sOutputFluidType = dtblLineitem.Rows[0]["OutputFluidType"].ToString();
                        clsGlobalVariables.Sizing.G_sFluidName = dtblLineitem.Rows[0]["FluidName"].ToString();
                        clsGlobalVariables.Sizing.G_sOtherFluidName = dtblLineitem.Rows[0]["OtherFluidName"].ToString();
                        clsGlobalVariables.Sizing.G_sFluidId = dtblLineitem.Rows[0]["FluidId"].ToString();
                        //UOM
                        clsGlobalVariables.Sizing.G_sInletPressureUOM = dtblLineitem.Rows[0]["InletPressureUOM"].ToString();
                        clsGlobalVariables.Sizing.G_sOutletPressureUOM = dtblLineitem.Rows[0]["OutletPressureUOM"].ToString();
                        clsGlobalVariables.Sizing.G_sTemperatureUOM = dtblLineitem.Rows[0]["TemperatureUOM"].ToString();
                        clsGlobalVariables.Sizing.G_sFlowrateUOM = dtblLineitem.Rows[0]["FlowrateUOM"].ToString();
                        clsGlobalVariables.Sizing.G_sPipeSizeUOM = dtblLineitem.Rows[0]["PipeSizeUOM"].ToString();
                        clsGlobalVariables.Sizing.G_sVelocityUOM = dtblLineitem.Rows[0]["VelocityUOM"].ToString();
                        clsGlobalVariables.Sizing.G_sAbsoluteViscosityUOM = dtblLineitem.Rows[0]["AbsoluteViscosityUOM"].ToString();

                        clsGlobalVariables.Sizing.G_sRelDensityUOM = dtblLineitem.Rows[0]["RelDensityUOM"].ToString();
                        //Process Fluid Values
                        clsGlobalVariables.Sizing.G_sInletPressureMin = dtblLineitem.Rows[0]["InletPressureMin"].ToString();
                        clsGlobalVariables.Sizing.G_sInletPressureNorm = dtblLineitem.Rows[0]["InletPressureNorm"].ToString();
                        clsGlobalVariables.Sizing.G_sInletPressureMax = dtblLineitem.Rows[0]["InletPressureMax"].ToString();

                        clsGlobalVariables.Sizing.G_sOutletPressureMin = dtblLineitem.Rows[0]["OutletPressureMin"].ToString();
                        clsGlobalVariables.Sizing.G_sOutletPressureNorm = dtblLineitem.Rows[0]["OutletPressureNorm"].ToString();
                        clsGlobalVariables.Sizing.G_sOutletPressureMax = dtblLineitem.Rows[0]["OutletPressureMax"].ToString();

                        clsGlobalVariables.Sizing.G_sTemperatureMin = dtblLineitem.Rows[0]["TemperatureMin"].ToString();
                        clsGlobalVariables.Sizing.G_sTemperatureNorm = dtblLineitem.Rows[0]["TemperatureNorm"].ToString();
                        clsGlobalVariables.Sizing.G_sTemperatureMax = dtblLineitem.Rows[0]["TemperatureMax"].ToString();

                        clsGlobalVariables.Sizing.G_sFlowrateMin = dtblLineitem.Rows[0]["FlowrateMin"].ToString();
                        clsGlobalVariables.Sizing.G_sFlowrateNorm = dtblLineitem.Rows[0]["FlowrateNorm"].ToString();
                        clsGlobalVariables.Sizing.G_sFlowrateMax = dtblLineitem.Rows[0]["FlowrateMax"].ToString();

                        clsGlobalVariables.Sizing.G_sVapourPressureMin = dtblLineitem.Rows[0]["VapourPressureMin"].ToString();
                        clsGlobalVariables.Sizing.G_sVapourPressureNorm = dtblLineitem.Rows[0]["VapourPressureNorm"].ToString();
                        clsGlobalVariables.Sizing.G_sVapourPressureMax = dtblLineitem.Rows[0]["VapourPressureMax"].ToString();

                        clsGlobalVariables.Sizing.G_sCriticalPressureMin = dtblLineitem.Rows[0]["CriticalPressureMin"].ToString();
                        clsGlobalVariables.Sizing.G_sCriticalPressureNorm = dtblLineitem.Rows[0]["CriticalPressureNorm"].ToString();
                        clsGlobalVariables.Sizing.G_sCriticalPressureMax = dtblLineitem.Rows[0]["CriticalPressureMax"].ToString();

                        clsGlobalVariables.Sizing.G_sSpecificHeatRatioMin = dtblLineitem.Rows[0]["SpecificHeatRatioMin"].ToString();
                        clsGlobalVariables.Sizing.G_sSpecificHeatRatioNorm = dtblLineitem.Rows[0]["SpecificHeatRatioNorm"].ToString();
                        clsGlobalVariables.Sizing.G_sSpecificHeatRatioMax = dtblLineitem.Rows[0]["SpecificHeatRatioMax"].ToString();

                        clsGlobalVariables.Sizing.G_sMolecularWtMin = dtblLineitem.Rows[0]["MolecularWtMin"].ToString();
                        clsGlobalVariables.Sizing.G_sMolecularWtNorm = dtblLineitem.Rows[0]["MolecularWtNorm"].ToString();
                        clsGlobalVariables.Sizing.G_sMolecularWtMax = dtblLineitem.Rows[0]["MolecularWtMax"].ToString();

                        clsGlobalVariables.Sizing.G_sCompressZMin = dtblLineitem.Rows[0]["CompressZMin"].ToString();
                        clsGlobalVariables.Sizing.G_sCompressZNorm = dtblLineitem.Rows[0]["CompressZNorm"].ToString();
                        clsGlobalVariables.Sizing.G_sCompressZMax = dtblLineitem.Rows[0]["CompressZMax"].ToString();

                        clsGlobalVariables.Sizing.G_sViscosityMin = dtblLineitem.Rows[0]["ViscosityMin"].ToString();
                        clsGlobalVariables.Sizing.G_sViscosityNorm = dtblLineitem.Rows[0]["ViscosityNorm"].ToString();
                        clsGlobalVariables.Sizing.G_sViscosityMax = dtblLineitem.Rows[0]["ViscosityMax"].ToString();

                        clsGlobalVariables.Sizing.G_sRelativeDensityMax = dtblLineitem.Rows[0]["RelativeDensityMax"].ToString();
                        clsGlobalVariables.Sizing.G_sRelativeDensityMin = dtblLineitem.Rows[0]["RelativeDensityMin"].ToString();
                        clsGlobalVariables.Sizing.G_sRelativeDensityNorm = dtblLineitem.Rows[0]["RelativeDensityNorm"].ToString();

                        clsGlobalVariables.Sizing.G_sVelocityLimitMax = dtblLineitem.Rows[0]["VelocityLimitMax"].ToString();
                        clsGlobalVariables.Sizing.G_sVelocityLimitMin = dtblLineitem.Rows[0]["VelocityLimitMin"].ToString();

                        clsGlobalVariables.Sizing.G_sPipeSizeMax = dtblLineitem.Rows[0]["PipeSizeMax"].ToString();
                        clsGlobalVariables.Sizing.G_sPipeSizeMin = dtblLineitem.Rows[0]["PipeSizeMin"].ToString();

                        clsGlobalVariables.Sizing.G_sCvMin = dtblLineitem.Rows[0]["CvMin"].ToString();
                        clsGlobalVariables.Sizing.G_sCvNorm = dtblLineitem.Rows[0]["CvNorm"].ToString();
                        clsGlobalVariables.Sizing.G_sCvMax = dtblLineitem.Rows[0]["CvMax"].ToString();

                        clsGlobalVariables.Sizing.G_sKvMin = dtblLineitem.Rows[0]["KvMin"].ToString();
                        clsGlobalVariables.Sizing.G_sKvNorm = dtblLineitem.Rows[0]["KvNorm"].ToString();
                        clsGlobalVariables.Sizing.G_sKvMax = dtblLineitem.Rows[0]["KvMax"].ToString();

                        clsGlobalVariables.Sizing.G_sKvsMin = dtblLineitem.Rows[0]["KvsMin"].ToString();
                        clsGlobalVariables.Sizing.G_sKvsNorm = dtblLineitem.Rows[0]["KvsNorm"].ToString();
                        clsGlobalVariables.Sizing.G_sKvsMax = dtblLineitem.Rows[0]["KvsMax"].ToString();

                        clsGlobalVariables.Sizing.G_sNoiseMin = dtblLineitem.Rows[0]["NoiseMin"].ToString();
                        clsGlobalVariables.Sizing.G_sNoiseNorm = dtblLineitem.Rows[0]["NoiseNorm"].ToString();
                        clsGlobalVariables.Sizing.G_sNoiseMax = dtblLineitem.Rows[0]["NoiseMax"].ToString();

                        clsGlobalVariables.Sizing.G_sInletVelocityMin = dtblLineitem.Rows[0]["InletVelocityMin"].ToString();
                        clsGlobalVariables.Sizing.G_sInletVelocityNorm = dtblLineitem.Rows[0]["InletVelocityNorm"].ToString();
                        clsGlobalVariables.Sizing.G_sInletVelocityMax = dtblLineitem.Rows[0]["InletVelocityMax"].ToString();

                        clsGlobalVariables.Sizing.G_sOutletVelocityMin = dtblLineitem.Rows[0]["OutletVelocityMin"].ToString();
                        clsGlobalVariables.Sizing.G_sOutletVelocityNorm = dtblLineitem.Rows[0]["OutletVelocityNorm"].ToString();
                        clsGlobalVariables.Sizing.G_sOutletVelocityMax = dtblLineitem.Rows[0]["OutletVelocityMax"].ToString();

                        clsGlobalVariables.Sizing.G_sInletFlangeDiameterMin = dtblLineitem.Rows[0]["InletFlangeDiameterMin"].ToString();
                        clsGlobalVariables.Sizing.G_sInletFlangeDiameterNorm = dtblLineitem.Rows[0]["InletFlangeDiameterNorm"].ToString();
                        clsGlobalVariables.Sizing.G_sInletFlangeDiameterMax = dtblLineitem.Rows[0]["InletFlangeDiameterMax"].ToString();

                        clsGlobalVariables.Sizing.G_sOutletFlangeDiameterMin = dtblLineitem.Rows[0]["OutletFlangeDiameterMin"].ToString();
                        clsGlobalVariables.Sizing.G_sOutletFlangeDiameterNorm = dtblLineitem.Rows[0]["OutletFlangeDiameterNorm"].ToString();
                        clsGlobalVariables.Sizing.G_sOutletFlangeDiameterMax = dtblLineitem.Rows[0]["OutletFlangeDiameterMax"].ToString();

                        clsGlobalVariables.Sizing.G_sWarningMin = dtblLineitem.Rows[0]["WarningMin"].ToString();
                        clsGlobalVariables.Sizing.G_sWarningNorm = dtblLineitem.Rows[0]["WarningNorm"].ToString();
                        clsGlobalVariables.Sizing.G_sWarningMax = dtblLineitem.Rows[0]["WarningMax"].ToString();

                        clsGlobalVariables.Sizing.G_sIsSelected_VelocityLimitOrPipeSize = dtblLineitem.Rows[0]["IsSelected_VelocityLimitOrPipeSize"].ToString();
                        clsGlobalVariables.Sizing.G_sTagDescription = dtblLineitem.Rows[0]["TagDescription"].ToString();
                        clsGlobalVariables.Sizing.G_bIsRecalculate = Convert.ToBoolean(dtblLineitem.Rows[0]["IsRecalculate"]);
                        clsGlobalVariables.Sizing.G_sPipeExtension = dtblLineitem.Rows[0]["PipeExtension"].ToString();
                        clsGlobalVariables.objclsGlobalVariables.WarningsId = dtblLineitem.Rows[0]["WarningsId"].ToString();

                        clsGlobalVariables.Sizing.G_sReductionRatioMin = dtblLineitem.Rows[0]["ReductionRatioMin"].ToString();
                        clsGlobalVariables.Sizing.G_sReductionRatioNorm = dtblLineitem.Rows[0]["ReductionRatioNorm"].ToString();
                        clsGlobalVariables.Sizing.G_sReductionRatioMax = dtblLineitem.Rows[0]["ReductionRatioMax"].ToString();
                        clsGlobalVariables.Sizing.G_sFlangeInletVelocityMin = dtblLineitem.Rows[0]["FlangeInletVelocityMin"].ToString();
                        clsGlobalVariables.Sizing.G_sFlangeInletVelocityNorm = dtblLineitem.Rows[0]["FlangeInletVelocityNorm"].ToString();
                        clsGlobalVariables.Sizing.G_sFlangeInletVelocityMax = dtblLineitem.Rows[0]["FlangeInletVelocityMax"].ToString();
                        clsGlobalVariables.Sizing.G_sFlangeOutletVelocityMin = dtblLineitem.Rows[0]["FlangeOutletVelocityMin"].ToString();
                        clsGlobalVariables.Sizing.G_sFlangeOutletVelocityNorm = dtblLineitem.Rows[0]["FlangeOutletVelocityNorm"].ToString();
                        clsGlobalVariables.Sizing.G_sFlangeOutletVelocityMax = dtblLineitem.Rows[0]["FlangeOutletVelocityMax"].ToString();

                        clsGlobalVariables.Sizing.G_sCvsMin = dtblLineitem.Rows[0]["CvsMin"].ToString();
                        clsGlobalVariables.Sizing.G_sCvsNorm = dtblLineitem.Rows[0]["CvsNorm"].ToString();
                        clsGlobalVariables.Sizing.G_sCvsMax = dtblLineitem.Rows[0]["CvsMax"].ToString();
                        clsGlobalVariables.Sizing.G_bIsUserChange = Convert.ToBoolean(dtblLineitem.Rows[0]["IsUserChange"]);
                        clsGlobalVariables.Sizing.G_sLaminarMin = dtblLineitem.Rows[0]["FlowMin"].ToString();
                        clsGlobalVariables.Sizing.G_sLaminarNorm = dtblLineitem.Rows[0]["FlowNorm"].ToString();
                        clsGlobalVariables.Sizing.G_sLaminarMax = dtblLineitem.Rows[0]["FlowMax"].ToString();

                        clsGlobalVariables.Sizing.G_sNoiseMinValue = clsGlobalVariables.Sizing.G_sNoiseMin;
                        clsGlobalVariables.Sizing.G_sNoiseNormValue = clsGlobalVariables.Sizing.G_sNoiseNorm;
                        clsGlobalVariables.Sizing.G_sNoiseMaxValue = clsGlobalVariables.Sizing.G_sNoiseMax;


                        // Same case-insensitive text test as SetSizingData: only the text true, in
                        // any letter case, sets the flag.
                        if (dtblLineitem.Rows[0]["IsPEDCalculated"].ToString().ToLower() == "true")
                        {
                            clsGlobalVariables.SafetyValve.IsPEDCalculated = true;
                        }
                        else
                        {
                            clsGlobalVariables.SafetyValve.IsPEDCalculated = false;
                        }


                        if (dtblLineitem.Rows[0]["IsSRVCalculated"].ToString().ToLower() == "true")
                        {
                            clsGlobalVariables.SafetyValve.IsSRVCalculated = true;
                        }
                        else
                        {
                            clsGlobalVariables.SafetyValve.IsSRVCalculated = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "clquaroDorSelection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }

        /// <summary>
        /// Returns the localized regulator type name for the ValveFinder singleton's
        /// iRegulatorType, read through sInputConnString. If the query throws, or returns null so
        /// that ToString throws, the error is shown and the empty string is returned.
        /// GetRegulatorType, spelled with a capital T, is a separate method that loads the ID
        /// instead.
        /// </summary>
        public string GetRegulatortype()
        {
            string temp = string.Empty;
            try
            {
                sql = "SELECT RegulatorType_" + clsGlobalVariables.objclsGlobalVariables.sPrefCultureLanguage +
                " AS RegulatorType FROM RegulatorType_Ref   WHERE  RegulatorType_ID = " + clsGlobalVariables.ValveFinder.Instance().iRegulatorType;

                temp = clsObjectClass.objCommon.GetQueryValue(sql, clsGlobalVariables.objclsGlobalVariables.sInputConnString).ToString();
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "clquaroDorSelection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
            return temp;
        }

        /// <summary>
        /// Copies the ValveFinder row for the current G_iLineID and G_iRevisionID into the
        /// ValveFinder singleton; with no row nothing is assigned. The regulator type is parsed
        /// first, so a bad value there stops the copy before any text field is set.
        /// </summary>
        public void SetValvefinderData()
        {
            try
            {
                sql = "SELECT * FROM ValveFinder where LineID = " + clsGlobalVariables.objclsGlobalVariables.G_iLineID + " AND RevisionID = " + clsGlobalVariables.objclsGlobalVariables.G_iRevisionID;

                DataTable dtblLineitem = clsObjectClass.objCommon.FillDataTable(sql, clsGlobalVariables.objclsGlobalVariables.sProjectConnString);

                if (dtblLineitem != null && dtblLineitem.Rows.Count > 0)
                {
                    clsGlobalVariables.ValveFinder.Instance().iRegulatorType = Convert.ToInt32(dtblLineitem.Rows[0]["RegulatorType"].ToString());
                    clsGlobalVariables.ValveFinder.Instance().sMaterial = dtblLineitem.Rows[0]["Material"].ToString();
                    clsGlobalVariables.ValveFinder.Instance().sConnection = dtblLineitem.Rows[0]["Connection"].ToString();
                    clsGlobalVariables.ValveFinder.Instance().sCategories = dtblLineitem.Rows[0]["categories"].ToString();
                    clsGlobalVariables.ValveFinder.Instance().sElastomers = dtblLineitem.Rows[0]["Elastomers"].ToString();
                    clsGlobalVariables.ValveFinder.Instance().sType = dtblLineitem.Rows[0]["Type"].ToString();
                    clsGlobalVariables.ValveFinder.Instance().sArticle = dtblLineitem.Rows[0]["Article"].ToString();
                    // Convert.ToString turns a DBNull ArtDescKvs into the empty string rather than
                    // throwing.
                    clsGlobalVariables.ValveFinder.Instance().sArtDescKvs = Convert.ToString(dtblLineitem.Rows[0]["ArtDescKvs"]);
                    if (clsGlobalVariables.objclsGlobalVariables.CurrentCulture.NumberFormat.NumberDecimalSeparator == ".")
                    {
                        if (dtblLineitem.Rows[0]["dPrevKvs"].ToString().Contains(','))
                        {
                            dtblLineitem.Rows[0]["dPrevKvs"] = dtblLineitem.Rows[0]["dPrevKvs"].ToString().Replace(',', '.');
                        }
                    }
                    else if (clsGlobalVariables.objclsGlobalVariables.CurrentCulture.NumberFormat.NumberDecimalSeparator == ",")
                    {
                        if (dtblLineitem.Rows[0]["dPrevKvs"].ToString().Contains('.'))
                        {
                            dtblLineitem.Rows[0]["dPrevKvs"] = dtblLineitem.Rows[0]["dPrevKvs"].ToString().Replace('.', ',');
                        }
                    }

                    clsGlobalVariables.ValveFinder.Instance().dPrevKvs = Convert.ToDouble(dtblLineitem.Rows[0]["dPrevKvs"].ToString());
                }
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "clquaroDorSelection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }

        /// <summary>
        /// Loads the safety valve pressures for the current line and revision into SafetyValve and
        /// keeps only the largest of the three maximum pressure values, as dMax. No separator swap
        /// is applied here, so all three maximum texts must parse under the thread culture.
        /// </summary>
        public void SetSafetyValveData()
        {
            try
            {
                sql = "SELECT * FROM SafetyValve where LineID = " + clsGlobalVariables.objclsGlobalVariables.G_iLineID + " AND RevisionID = " + clsGlobalVariables.objclsGlobalVariables.G_iRevisionID;

                DataTable dtblLineitem = clsObjectClass.objCommon.FillDataTable(sql, clsGlobalVariables.objclsGlobalVariables.sProjectConnString);

                if (dtblLineitem != null && dtblLineitem.Rows.Count > 0)
                {
                    clsGlobalVariables.SafetyValve.sPsvMin = dtblLineitem.Rows[0]["SetPressureMin"].ToString();
                    clsGlobalVariables.SafetyValve.sPsvNorm = dtblLineitem.Rows[0]["SetPressureNorm"].ToString();
                    clsGlobalVariables.SafetyValve.sPsvMax = dtblLineitem.Rows[0]["SetPressureMax"].ToString();

                    clsGlobalVariables.SafetyValve.sQsvMin = dtblLineitem.Rows[0]["MinDesPressureMin"].ToString();
                    clsGlobalVariables.SafetyValve.sQsvNorm = dtblLineitem.Rows[0]["MinDesPressureNorm"].ToString();
                    clsGlobalVariables.SafetyValve.sQsvMax = dtblLineitem.Rows[0]["MinDesPressureMax"].ToString();

                    string sMaxMIn = dtblLineitem.Rows[0]["MaxPressMin"].ToString();
                    string sMaxNorm = dtblLineitem.Rows[0]["MaxPressNorm"].ToString();
                    string sMaxMax = dtblLineitem.Rows[0]["MaxPressMax"].ToString();

                    // dMax starts from the Min value and is raised by each larger one, so texts 4,
                    // 6.5 and 5 give 6.5 under a period culture. An empty or unparsable text
                    // throws: the set and minimum pressures already assigned above keep their new
                    // values, and dMax keeps its previous value.
                    double dMax = Convert.ToDouble(sMaxMIn);

                    if (Convert.ToDouble(sMaxNorm) > dMax)
                    {
                        dMax = Convert.ToDouble(sMaxNorm);
                    }

                    if (Convert.ToDouble(sMaxMax) > dMax)
                    {
                        dMax = Convert.ToDouble(sMaxMax);
                    }
                    clsGlobalVariables.SafetyValve.dMax = dMax;
                }
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "clquaroDorSelection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }

        /// <summary>
        /// Reads only the RegulatorType column of ValveFinder for G_iLineID and the revision from
        /// GetRevisionNo. It stores that value in the ValveFinder singleton when the query result
        /// is not null; otherwise the singleton keeps its previous type.
        /// </summary>
        public void GetRegulatorType()
        {
            try
            {
                // GetRevisionNo runs while this string is being built and may write sql itself.
                // The assignment completes after it returns, so sql ends up holding this
                // ValveFinder query.
                sql = "SELECT RegulatorType FROM ValveFinder where LineID = " + clsGlobalVariables.objclsGlobalVariables.G_iLineID + " AND RevisionID = " + clsObjectClass.objclquaroDorSelection.GetRevisionNo();
                object dtblLineitem = clsObjectClass.objCommon.GetQueryValue(sql, clsGlobalVariables.objclsGlobalVariables.sProjectConnString);

                if (dtblLineitem != null)
                {
                    clsGlobalVariables.ValveFinder.Instance().iRegulatorType = Convert.ToInt32(clsObjectClass.objCommon.GetQueryValue(sql, clsGlobalVariables.objclsGlobalVariables.sProjectConnString));
                }
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "clquaroDorSelection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }

        /// <summary>
        /// Counts the LineIndex rows of the current line whose RevisionID is not null, since COUNT
        /// of a column skips nulls. A failure is shown and 0 is returned.
        /// </summary>
        public int GetRevisionCount()
        {
            int iRetVal = 0;
            try
            {
                sql = "SELECT Count(RevisionID) FROM LineIndex WHERE LineID = " + clsGlobalVariables.objclsGlobalVariables.G_iLineID;
                iRetVal = Convert.ToInt32(clsObjectClass.objCommon.GetQueryValue(sql, clsGlobalVariables.objclsGlobalVariables.sProjectConnString));
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "clquaroDorSelection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
            return iRetVal;
        }

        /// <summary>
        /// Returns the highest RevisionID recorded in LineIndex for G_iLineID, but only when
        /// IsLineItemExist reports ValveFinder; otherwise it returns 0. The shared save-data object
        /// is created on demand first, because IsLineItemExist is called on it. A failure is shown
        /// and 0 is returned.
        /// </summary>
        public int GetRevisionNo()
        {
            int iRetVal = 0;
            try
            {
                if (clsObjectClass.objclsSaveData == null)
                {
                    clsObjectClass.clsSaveData_Instance();
                }
                if (clsObjectClass.objclsSaveData.IsLineItemExist("ValveFinder"))
                {
                    sql = "SELECT MAX(RevisionID) FROM LineIndex WHERE LineID = " + clsGlobalVariables.objclsGlobalVariables.G_iLineID;
                    iRetVal = Convert.ToInt32(clsObjectClass.objCommon.GetQueryValue(sql, clsGlobalVariables.objclsGlobalVariables.sProjectConnString));
                }
                else
                {
                    iRetVal = 0;
                }
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "clquaroDorSelection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
            return iRetVal;
        }

        /// <summary>
        /// Counts Sizing rows at revision 0 in the project database when IsLineItemExist reports
        /// LineIndex; otherwise returns 0. The save-data object is created first if it does not
        /// exist yet.
        /// </summary>
        public int GetProjectLineItemCount()
        {
            int iRetVal = 0;
            try
            {
                if (clsObjectClass.objclsSaveData == null)
                {
                    clsObjectClass.clsSaveData_Instance();
                }
                if (clsObjectClass.objclsSaveData.IsLineItemExist("LineIndex"))
                {
                    sql = "SELECT count(*) FROM Sizing WHERE  RevisionID = 0";
                    iRetVal = Convert.ToInt32(clsObjectClass.objCommon.GetQueryValue(sql, clsGlobalVariables.objclsGlobalVariables.sProjectConnString));
                }
                else
                {
                    iRetVal = 0;
                }
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "clquaroDorSelection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
            return iRetVal;
        }

        /// <summary>
        /// Returns a pressure drop in bar g from the restored inlet and outlet texts, converting
        /// each through ConvertPressure and rounding to five decimals. Mode 1 uses one pair,
        /// minimum inlet minus maximum outlet, so inlet 6 and outlet 2 give 4. Other modes take the
        /// largest drop among the min, norm and max pairs that have both texts. An empty text skips
        /// its pair, and with no pair present the result is 0.
        /// </summary>
        public double CalPressureDrop()
        {
            clsGlobalVariables.objclsGlobalVariables.ResetMachineCurrentCulture();
            double dPressureDrop = 0;
            double dPressureDropNorm = 0;

            try
            {
                double inletP = 0;
                double outletP = 0;
                // ConvertPressure lives on the sizing form object, so that object is created first
                // if it does not exist yet.
                if (clsObjectClass.objfrmSizingSelection == null)
                {
                    clsObjectClass.frmSizingSelection_Instance();
                }
                if (clsGlobalVariables.G_iProjectMode == 1)
                {
                    if (clsGlobalVariables.Sizing.G_sInletPressureMin != "" && clsGlobalVariables.Sizing.G_sOutletPressureMax != "")
                    {
                        inletP = Math.Round(clsObjectClass.objfrmSizingSelection.ConvertPressure(Convert.ToDouble(clsGlobalVariables.Sizing.G_sInletPressureMin), clsGlobalVariables.Sizing.G_sInletPressureUOM, "bar g"), 5);
                        outletP = Math.Round(clsObjectClass.objfrmSizingSelection.ConvertPressure(Convert.ToDouble(clsGlobalVariables.Sizing.G_sOutletPressureMax), clsGlobalVariables.Sizing.G_sOutletPressureUOM, "bar g"), 5);
                        dPressureDrop = inletP - outletP;
                    }
                }
                else
                {
                    if (clsGlobalVariables.Sizing.G_sInletPressureMin != "" && clsGlobalVariables.Sizing.G_sOutletPressureMin != "")
                    {
                        inletP = Math.Round(clsObjectClass.objfrmSizingSelection.ConvertPressure(Convert.ToDouble(clsGlobalVariables.Sizing.G_sInletPressureMin), clsGlobalVariables.Sizing.G_sInletPressureUOM, "bar g"), 5);
                        outletP = Math.Round(clsObjectClass.objfrmSizingSelection.ConvertPressure(Convert.ToDouble(clsGlobalVariables.Sizing.G_sOutletPressureMin), clsGlobalVariables.Sizing.G_sOutletPressureUOM, "bar g"), 5);
                        dPressureDrop = inletP - outletP;
                    }
                    if (clsGlobalVariables.Sizing.G_sInletPressureNorm != "" && clsGlobalVariables.Sizing.G_sOutletPressureNorm != "")
                    {
                        inletP = Math.Round(clsObjectClass.objfrmSizingSelection.ConvertPressure(Convert.ToDouble(clsGlobalVariables.Sizing.G_sInletPressureNorm), clsGlobalVariables.Sizing.G_sInletPressureUOM, "bar g"), 5);
                        outletP = Math.Round(clsObjectClass.objfrmSizingSelection.ConvertPressure(Convert.ToDouble(clsGlobalVariables.Sizing.G_sOutletPressureNorm), clsGlobalVariables.Sizing.G_sOutletPressureUOM, "bar g"), 5);
                        dPressureDropNorm = inletP - outletP;
                    }
                    // Worked case outside mode 1: the min pair 10 minus 2 gives 8, the norm pair 9
                    // minus 3 gives 6, and the max pair 12 minus 3 gives 9. The value 8 survives
                    // the norm comparison and 9 then replaces it, so 9 is returned. A missing norm
                    // pair leaves its drop at 0, so a negative min drop is raised to 0 here.
                    if (dPressureDrop < dPressureDropNorm)
                    {
                        dPressureDrop = dPressureDropNorm;
                    }
                    if (clsGlobalVariables.Sizing.G_sInletPressureMax != "" && clsGlobalVariables.Sizing.G_sOutletPressureMax != "")
                    {
                        inletP = Math.Round(clsObjectClass.objfrmSizingSelection.ConvertPressure(Convert.ToDouble(clsGlobalVariables.Sizing.G_sInletPressureMax), clsGlobalVariables.Sizing.G_sInletPressureUOM, "bar g"), 5);
                        outletP = Math.Round(clsObjectClass.objfrmSizingSelection.ConvertPressure(Convert.ToDouble(clsGlobalVariables.Sizing.G_sOutletPressureMax), clsGlobalVariables.Sizing.G_sOutletPressureUOM, "bar g"), 5);
                        dPressureDropNorm = inletP - outletP;
                        if (dPressureDrop < dPressureDropNorm)
                        {
                            dPressureDrop = dPressureDropNorm;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "clquaroDorSelection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
            return dPressureDrop;
        }

        /// <summary>
        /// Reads the FluidName_English column for the numeric fluid ID through sInputConnString. A
        /// non-numeric ID, a failing query, or a null result whose ToString throws is shown, and
        /// the empty string is returned.
        /// </summary>
        public string GetFluidName(string sCurrLanguage, string sFluidID, string sQLanguage)
        {
            object objFluidName = null;
            string sRetVal = "";
            try
            {
                sql = "SELECT FluidName_English AS FluidName FROM FluidName_Ref WHERE FluidID = " + Convert.ToInt32(sFluidID);

                objFluidName = clsObjectClass.objCommon.GetQueryValue(sql, clsGlobalVariables.objclsGlobalVariables.sInputConnString);
                sRetVal = objFluidName.ToString();
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "clquaroDorSelection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
            return sRetVal;
        }

        /// <summary>
        /// Only ANSI has an explicit value; the others count on from it, so DIN is 102 and Other is
        /// 103.
        /// </summary>
        public enum e_RatingStd
        {
            ANSI = 101, DIN, Other
        }

        #endregion
    }
}
