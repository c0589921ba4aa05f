/*
 * Loads lookup data from the input database into WPF combo boxes and checks a requested pressure
 * against a rating read for a given temperature. Each fill method runs its query through
 * clsObjectClass.objCommon, binds the resulting DataView, sets the display and value member paths,
 * and selects the first row. fnGetGroupName reads the GroupName column of Rating_L, and
 * InterploateTemperature filters MaterialPressureRating on a GroupName. Every method catches its
 * own exceptions and shows them in frmMessageBox instead of rethrowing them.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Data;

using QuaroDor;
using SGlobal;

namespace Bratemex
{
    class ClsFlangeHelper
    {
        /// <summary>
        /// Holds the last group name read; because it is a field, a failed lookup returns the
        /// previous call's value, or null if none succeeded yet.
        /// </summary>
        private string str;
        /// <summary>
        /// Shared by both fill methods; each call replaces it, while the combo box keeps its own
        /// reference to the earlier view.
        /// </summary>
        private DataTable dt = new DataTable();

        public ClsFlangeHelper()
        {
            
        }

        //To Fill the 'Standard' Combobox
        public void fnFillStandards(ComboBox cboStandard)
        {
            try
            {
                    // Ordering by Rank means index 0 below is the lowest-ranked standard.
                    string sStandardQry = "Select RatingStdID,RatingStdPrintDesc From MaterialStd_Ref order by Rank";
                    dt = clsObjectClass.objCommon.FillDataTable(sStandardQry, clsGlobalVariables.objclsGlobalVariables.sInputConnString);
                    cboStandard.ItemsSource = dt.DefaultView;
                    cboStandard.DisplayMemberPath = "RatingStdPrintDesc";
                    cboStandard.SelectedValuePath = "RatingStdID";
                    cboStandard.SelectedIndex = 0;
                }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "ClsFlangeHelper Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);             
            }
        }

        //To Fill the Material Combobox
        public void fnFillMaterials(ComboBox cboMaterial, int iMaterialStandard)
        {
            try
            {
                        // Builds the label as name, hyphen, number, with NULL parts turned into
                        // empty text, so a material with no number shows as "X-". Only materials
                        // joined through a Rating_L row for the given standard are listed.
                        string sMaterialQry = " Select m.BodyMaterialID As BodyMaterialID "
                                              + " ,         (IIF(ISNULL(m.BodyMaterial),'',m.BodyMaterial) + '-' + IIF(ISNULL(m.BodyMaterialNumber),'',m.BodyMaterialNumber)) AS Material " 
                                              + "  From Rating_L a  " 
                                              + "  , BodyMaterial_Ref m " 
                                              + "  WHERE  " 
                                              + "  m.BodyMaterialID = a.BodyMaterialID " 
                                              + "  AND a.RatingStdID =" + iMaterialStandard;
                        dt = clsObjectClass.objCommon.FillDataTable(sMaterialQry, clsGlobalVariables.objclsGlobalVariables.sInputConnString);
                        cboMaterial.ItemsSource = dt.DefaultView;
                        cboMaterial.DisplayMemberPath = "Material";
                        cboMaterial.SelectedValuePath = "BodyMaterialID";
                        cboMaterial.SelectedIndex = 0;
                }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "ClsFlangeHelper Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);           }
            
        }

        /// <summary>
        /// To get Group namee
        /// </summary>
        public string fnGetGroupName(int iMaterialStandard, int iMaterialID)
        {
            try
            {
                    // The standard and material ids are concatenated into the WHERE clause, so
                    // both must be set to pick one Rating_L row.
                    string sGroupNameQry = " SELECT GroupName "
                        + " FROM Rating_L "
                        + " WHERE RatingStdID = " + iMaterialStandard + " AND BodyMaterialID =" + iMaterialID;
                    str = clsObjectClass.objCommon.GetQueryValue(sGroupNameQry, clsGlobalVariables.objclsGlobalVariables.sInputConnString).ToString();
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "ClsFlangeHelper Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error);
            }
            // Also reached after an error, in which case the value left from an earlier call is
            // returned.
            return str;
        }

        /// <summary>
        /// To interpolate Temperature
        /// </summary>
        public bool InterploateTemperature(double dTemperature, string sMaterialTableName, string sANSI, double dPressure)
        {
            // All bracket values start at 0, so a bracket with no matching row contributes zeros
            // to the interpolation.
            DataTable dtLowerLimit = null;
            DataTable dtUpperLimit = null;
            string sQuery = string.Empty;

            double dublTempLower = 0;
            double dublTempUpper = 0;
            double dublTempHigher = 0;
            double dublTempHigherUpper = 0;
            double dublPressure = 0;

            try
            {
                // Reset before the temperature is formatted into SQL below, so the formatting
                // follows the machine culture.
                clsGlobalVariables.objclsGlobalVariables.ResetMachineCurrentCulture();

                // Doubling single quotes keeps the name valid inside the quoted SQL literal; a
                // null name becomes an empty string.
                string sGroupName = (sMaterialTableName ?? string.Empty).Replace("'", "''");
                // Lower bracket: the row with the highest TempC at or below the request. sANSI is
                // inserted as a column name and chooses which rating column is read; a comma
                // decimal such as 37,5 is sent as 37.5.
                sQuery = "SELECT top 1 TempC, " + sANSI + " FROM MaterialPressureRating WHERE  GroupName = '" + sGroupName + "' AND TempC <= " + dTemperature.ToString().Replace(',', '.') + " ORDER BY TempC DESC ";
                dtLowerLimit = clsObjectClass.objCommon.FillDataTable(sQuery, clsGlobalVariables.objclsGlobalVariables.sInputConnString);
               
                // Upper bracket: the lowest TempC at or above the request; when the temperature
                // equals a table row, both queries return that same row.
                sQuery = "SELECT top 1 TempC, " + sANSI + " FROM MaterialPressureRating WHERE  GroupName = '" + sGroupName + "' AND TempC >= " + dTemperature.ToString().Replace(',', '.') + "  ORDER BY TempC ASC ";
                dtUpperLimit = clsObjectClass.objCommon.FillDataTable(sQuery, clsGlobalVariables.objclsGlobalVariables.sInputConnString);


                if (dtLowerLimit != null && dtLowerLimit.Rows.Count != 0)
                {
                    if (clsGlobalVariables.objclsGlobalVariables.CurrentCulture.NumberFormat.NumberDecimalSeparator == ",")
                    {
                        dublTempLower = Convert.ToDouble(dtLowerLimit.Rows[0][0].ToString().Replace('.', ','));
                        dublTempHigher = Convert.ToDouble(dtLowerLimit.Rows[0][1].ToString().Replace('.', ','));
                    }
                    else
                    {
                        dublTempLower = Convert.ToDouble(dtLowerLimit.Rows[0][0].ToString());
                        dublTempHigher = Convert.ToDouble(dtLowerLimit.Rows[0][1].ToString());
                    }
                }

                if (dtUpperLimit != null && dtUpperLimit.Rows.Count != 0)
                {
                    if (clsGlobalVariables.objclsGlobalVariables.CurrentCulture.NumberFormat.NumberDecimalSeparator == ",")
                    {
                        dublTempUpper = Convert.ToDouble(dtUpperLimit.Rows[0][0].ToString().Replace('.', ','));
                        dublTempHigherUpper = Convert.ToDouble(dtUpperLimit.Rows[0][1].ToString().Replace('.', ','));
                    }
                    else
                    {
                        dublTempUpper = Convert.ToDouble(dtUpperLimit.Rows[0][0].ToString());
                        dublTempHigherUpper = Convert.ToDouble(dtUpperLimit.Rows[0][1].ToString());
                    }
                }

                if (clsGlobalVariables.objclsGlobalVariables == null)
                    clsGlobalVariables.GetclsGlobalVariablesInstance();

                QuaroDor.Sizing_GetDataFromDatabase objSizing_GetDataFromDatabase = new Sizing_GetDataFromDatabase();
                // Interpolate's return value becomes the allowed pressure for dTemperature.
                dublPressure = objSizing_GetDataFromDatabase.Interpolate(dTemperature, dublTempLower, dublTempUpper, dublTempHigher, dublTempHigherUpper, ref dublPressure);
                objSizing_GetDataFromDatabase = null;
                dtLowerLimit.Dispose();
                dtUpperLimit.Dispose();
                dtUpperLimit = null;
                dtLowerLimit = null;
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "ClsFlangeHelper Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error);
            }

          
            // True when the requested pressure does not exceed the interpolated one. If anything
            // threw before the interpolation, dublPressure is still 0, so only a request of 0 or
            // less passes.
            if (dPressure <= dublPressure)
                return true;
            return false;
        }

        /// <summary>
        /// To populate Pressure UOM
        /// </summary>
        public void PopPressureUOM(ComboBox cmbBox)
        {
            try
            {

                    string sQuery = string.Empty;
                    string sUnitsFor = "Pressure";
                    // Pressure units in OrderId order, read over the shared OleDb connection
                    // object instead of a connection string.
                    sQuery = "SELECT " + "UnitsDisplay,UnitsValue,OrderId" + " FROM " + "Units_S" + " WHERE " + "UnitsFor" + " = " + "'" + sUnitsFor + "'" + " ORDER BY " + "OrderId";
                    DataTable dt = clsObjectClass.objCommon.FillDataTable(sQuery, clsGlobalVariables.objclsGlobalVariables.objOleDbConnInput);

                    cmbBox.ItemsSource = dt.DefaultView;
                    // Column ToString yields the column name, so the paths become "UnitsDisplay"
                    // and "UnitsValue".
                    cmbBox.DisplayMemberPath = dt.Columns["UnitsDisplay"].ToString();
                    cmbBox.SelectedValuePath = dt.Columns["UnitsValue"].ToString();
                    cmbBox.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "ClsFlangeHelper Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error);
            }        
        }

        /// <summary>
        /// To populate Temperature UOM
        /// </summary>
        public void PopTemperatureUOM(ComboBox cmbBox)
        {
            try
            {
                    string sQuery = string.Empty;
                    string sUnitsFor = "Temperature";
                    // Same as PopPressureUOM, but filtered on UnitsFor = 'Temperature'.
                    sQuery = "SELECT " + "UnitsDisplay,UnitsValue,OrderId" + " FROM " + "Units_S" + " WHERE " + "UnitsFor" + " = " + "'" + sUnitsFor + "'" + " ORDER BY " + "OrderId";
                DataTable dt = clsObjectClass.objCommon.FillDataTable(sQuery, clsGlobalVariables.objclsGlobalVariables.objOleDbConnInput);
                cmbBox.ItemsSource = dt.DefaultView;
                    cmbBox.DisplayMemberPath = dt.Columns["UnitsDisplay"].ToString();
                    cmbBox.SelectedValuePath = dt.Columns["UnitsValue"].ToString();
                    cmbBox.SelectedIndex = 0;
            }catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "ClsFlangeHelper Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error);
            }        
        }       

    }
}
