/*
 * Builds the PED report data: one method defines a DataTable schema of value columns and "lbl"
 * caption columns, and the other appends one row to it. The row mixes values read from global
 * singletons (the PED instance, the user preferences, the valve finder and the global settings)
 * with captions from localized resources. The schema method must run on the table before the row
 * method, because rows are created from the table's columns. Both methods catch every exception
 * and show it through frmMessageBox instead of passing it to the caller.
 */
using System;
using System.Data;
using System.Web;
using System.Windows;
using System.Windows.Controls;
using System.Xml.XPath;

using System.Windows.Forms;
using Microsoft.Reporting.WinForms;

using Bratemex;
using QuaroDor;
using SGlobal;

namespace Bratemex
{
    public partial class frmReport : Window
    {
	    /// <summary>
	    /// Adds the full column set to the table the caller passes in. Every column is created with
	    /// Add(string), so each one holds strings, and later writes of other types are stored as
	    /// their text. If any Add fails, the catch shows the error and the columns added before
	    /// that point stay on the table; calling it twice on the same table fails at the first
	    /// column name, because DataTable column names must be unique.
	    /// </summary>
	    private void CreatePEDSheetDataTable(ref DataTable dtPEDSheet)
	    {
		    try
		    
		    
		    
		    {
                // Value columns come first and caption ("lbl") columns follow; the row method
                // fills them by name, so the order here only affects column positions, not which
                // row field ends up where.
                dtPEDSheet.Columns.Add("ProjectName");
                dtPEDSheet.Columns.Add("RegulatorType");
                dtPEDSheet.Columns.Add("TagNo");
                dtPEDSheet.Columns.Add("LineItemNo");
			    dtPEDSheet.Columns.Add("ArticleNo");
			    dtPEDSheet.Columns.Add("Diagram");
			    dtPEDSheet.Columns.Add("Dievice");
			    dtPEDSheet.Columns.Add("GasLiquid");
                // Group receives an integer from the PED instance, which this string column stores
                // as its text.
                dtPEDSheet.Columns.Add("Group");
                dtPEDSheet.Columns.Add("Pressure");
                dtPEDSheet.Columns.Add("Temperature");
                dtPEDSheet.Columns.Add("NominalDiameter");
			    dtPEDSheet.Columns.Add("PressureChamber");
			    dtPEDSheet.Columns.Add("PEDCategory");
			    dtPEDSheet.Columns.Add("PEDCategoryMessage");
			    dtPEDSheet.Columns.Add("PEDText");
			    dtPEDSheet.Columns.Add("Code");
			    dtPEDSheet.Columns.Add("SubmittedBy");
			    dtPEDSheet.Columns.Add("Company");
			    dtPEDSheet.Columns.Add("ContactInfo");
			    dtPEDSheet.Columns.Add("UserEmail");
			    dtPEDSheet.Columns.Add("ReportDate");
			    dtPEDSheet.Columns.Add("PageFooter");
			    dtPEDSheet.Columns.Add("PressureUnit");
			    dtPEDSheet.Columns.Add("TemperatureUnit");
			    dtPEDSheet.Columns.Add("PipeSizeUnit");
			    dtPEDSheet.Columns.Add("ReleaseDate");
			    // This name differs from the "lblProjectName" key the row method writes to only in
			    // letter case; DataTable column lookup falls back to a case-insensitive match when
			    // just one column fits, so the write still lands here.
			    dtPEDSheet.Columns.Add("lblProjectname");
                dtPEDSheet.Columns.Add("lblRegulatorType");
			    dtPEDSheet.Columns.Add("lblTagNo");
			    dtPEDSheet.Columns.Add("lblLineItem");
			    dtPEDSheet.Columns.Add("lblAttributes");
			    dtPEDSheet.Columns.Add("lblArticalNo");
			    dtPEDSheet.Columns.Add("lblDiagram");
			    dtPEDSheet.Columns.Add("lblDesignWithSafetyFn");
			    dtPEDSheet.Columns.Add("lblGasLiquid");
			    dtPEDSheet.Columns.Add("lblGroup");
			    dtPEDSheet.Columns.Add("lblPressure");
			    dtPEDSheet.Columns.Add("lblTemperature");
			    dtPEDSheet.Columns.Add("lblNomialDiameter");
			    dtPEDSheet.Columns.Add("lblPressureChamberV");
			    dtPEDSheet.Columns.Add("lblPEDCategory");
			    dtPEDSheet.Columns.Add("lblPEDCategoryMSG");
			    dtPEDSheet.Columns.Add("lblCode");
			    dtPEDSheet.Columns.Add("lblPEDText");
			    dtPEDSheet.Columns.Add("lblSubmitBy");
			    dtPEDSheet.Columns.Add("lblCompany");
			    dtPEDSheet.Columns.Add("lblContact");
			    dtPEDSheet.Columns.Add("lblUserEmail");
			    dtPEDSheet.Columns.Add("lblReportGenDate");
			    dtPEDSheet.Columns.Add("lblGroupInfo");
			    dtPEDSheet.Columns.Add("lblGroup1");
			    dtPEDSheet.Columns.Add("lblGroup2");
			    // lblExplosive, lblAllOtherMedia and lblValue are defined here but the row method
			    // never assigns them, so in its row they stay DBNull.
			    dtPEDSheet.Columns.Add("lblExplosive");
			    dtPEDSheet.Columns.Add("lblAllOtherMedia");
			    dtPEDSheet.Columns.Add("lblUnits");
			    dtPEDSheet.Columns.Add("lblValue");
			    dtPEDSheet.Columns.Add("lblNoLiability");
			    dtPEDSheet.Columns.Add("lblGroup1Line");
			    dtPEDSheet.Columns.Add("lblGroup2Line");
			    // Differs from lblAllOtherMedia only by case, so both columns can exist side by
			    // side; the row method writes to this lower-case spelling by exact name.
			    dtPEDSheet.Columns.Add("lblallOtherMedia");
			    dtPEDSheet.Columns.Add("lblPED");
                dtPEDSheet.Columns.Add("lblApplicationVersion");
                dtPEDSheet.Columns.Add("lblValveDataVersion");
                dtPEDSheet.Columns.Add("lblPEDAttributes");
                dtPEDSheet.Columns.Add("lblReleaseDate");
                dtPEDSheet.Columns.Add("ValveDataVersion");
                dtPEDSheet.Columns.Add("lblVGversion");
                dtPEDSheet.Columns.Add("VGversion");
            }
		    catch (Exception ex)
		    
		    
		    
		    {
			    // The caption passes the method name, so a failure here can be told apart from one
			    // in the row method.
			    frmMessageBox.ShowMsg(ex.ToString(),"Report Error:CreatePEDSheetDataTable()", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
		    }
	    }

	    /// <summary>
	    /// Creates one row on the table's schema, fills each field, and appends it as the final
	    /// step. Any exception along the way, such as a missing configuration key, an empty
	    /// dtVersion table or a resource string that is not a valid format pattern, jumps to the
	    /// catch before Rows.Add. In that case the table gets no partial row. The iRow argument is
	    /// not read.
	    /// </summary>
	    private void UpdateQuickSizingPEDSheetDataTable(ref DataTable dtSpecSheet, int iRow)
	    {
		    try
		    
		    
		    
		    {
			    // The row takes its columns from dtSpecSheet, so the schema method must already
			    // have run on that table or every name-based assignment below throws.
			    dr = dtSpecSheet.NewRow();

			    // Caption strings are built by passing the localized resource text to
			    // string.Format as the pattern, with the preferred-language culture and its
			    // culture symbol as argument {0}.
			    dr["lblReleaseDate"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resReleaseDate, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + " : ";
			    // The value is the BuildVersion app setting, two spaces, then the build date from
			    // the first row of dtVersion. A missing key gives null and ToString throws; an
			    // empty dtVersion makes Rows[0] throw. The "/" in the date pattern stands for the
			    // current culture's date separator, so Replace turns it into dots only where that
			    // separator is a slash.
			    dr["ReleaseDate"] = System.Configuration.ConfigurationSettings.AppSettings["BuildVersion"].ToString() + "  " + Convert.ToDateTime(dtVersion.Rows[0]["BuildDate"]).ToString("dd/MM/yyyy").Replace("/", ".");

			    // The real project name is used only when quick sizing is off and the form was
			    // opened from the report form; every other combination falls through to the
			    // quick-sizing caption.
			    if (!clsGlobalVariables.objclsGlobalVariables.bQuickSizing && this.bIsCallFromReportForm)
			    
			    
			    {
                    // Commas in the project name are turned into dots before they go into the
                    // report.
                    dr["ProjectName"] = clsGlobalVariables.objclsGlobalVariables.G_sProjectName.ToString().Replace(",", ".");
			    }
			    else // for Quick Sizing Mode
			    {

                    dr["ProjectName"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resQuickSizing, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
			    }
                // Only regulator type 101 selects the resPreRedValve caption; any other value,
                // including 0, gets the resBckPrsRegValve caption.
                if (SGlobal.clsGlobalVariables.ValveFinder.Instance().iRegulatorType == 101)
                {
                    dr["RegulatorType"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resPreRedValve, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                }
                else
                {
                    dr["RegulatorType"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resBckPrsRegValve, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                }
                // The tag description is copied unchanged, with no mode check, so it also appears
                // in quick sizing.
                dr["TagNo"] = SGlobal.clsGlobalVariables.Sizing.G_sTagDescription;
			    // This check reads only bQuickSizing, unlike the project-name check above, so a
			    // non-quick-sizing call from outside the report form shows the quick-sizing
			    // project caption together with a real line item number.
			    if (!clsGlobalVariables.objclsGlobalVariables.bQuickSizing)
			    
			    
			    {
				    dr["LineItemNo"] = clsGlobalVariables.objclsGlobalVariables.G_iLineID + "[Rev " + clsGlobalVariables.objclsGlobalVariables.G_iRevisionID + "]";
			    }
			    else
			    {
				    // for Quick Sizing mode no Line Item No will be displayed in the Specification Sheet
				    dr["LineItemNo"] = "";
			    }

			    // From PED Class
			    dr["ArticleNo"] = SGlobal.clsGlobalVariables.PED.InstancePED().sArticalNumber;
			    // Each field calls InstancePED() again and reads one property, so all PED fields
			    // come from whatever that instance holds at the moment this method runs.
			    dr["Diagram"] = SGlobal.clsGlobalVariables.PED.InstancePED().sDiagram;
		        dr["Dievice"] = SGlobal.clsGlobalVariables.PED.InstancePED().sDeviceSafetyFun;
		        dr["GasLiquid"] = SGlobal.clsGlobalVariables.PED.InstancePED().sGasorLiquid;
                // The integer group number is stored as its text because the column is a string
                // column.
                dr["Group"] = SGlobal.clsGlobalVariables.PED.InstancePED().iGroup;
                dr["Pressure"] = SGlobal.clsGlobalVariables.PED.InstancePED().sPressurePN;
                dr["Temperature"] = SGlobal.clsGlobalVariables.PED.InstancePED().sTemperature;
                dr["NominalDiameter"] = SGlobal.clsGlobalVariables.PED.InstancePED().sNominalDiameter;
			    dr["PressureChamber"] = SGlobal.clsGlobalVariables.PED.InstancePED().sPressureChamberVolume;
			    dr["PEDCategory"] = SGlobal.clsGlobalVariables.PED.InstancePED().sPEDCategory;
			    dr["PEDCategoryMessage"] = SGlobal.clsGlobalVariables.PED.InstancePED().sPEDCategoryMsg;
			    dr["PEDText"] = SGlobal.clsGlobalVariables.PED.InstancePED().sPEDText;
			    dr["Code"] = SGlobal.clsGlobalVariables.PED.InstancePED().sCode;

			    // From PED Class ENDS

			    dr["SubmittedBy"] = clsGlobalVariables.UserPreferances.Instance().sUserName;
			    dr["Company"] = clsGlobalVariables.UserPreferances.Instance().sCompanyName;
			    dr["ContactInfo"] = clsGlobalVariables.UserPreferances.Instance().sUserContact;
			    dr["UserEmail"] = clsGlobalVariables.UserPreferances.Instance().sUserEmail;
			    // The report date is today's local date, formatted the same way as the build date
			    // above, so the same date-separator rule applies to it.
			    dr["ReportDate"] = System.DateTime.Now.Date.ToString("dd/MM/yyyy").Replace("/", ".");
			    dr["PageFooter"] = this.sPageFooter;
			    // The three unit columns come from the PED instance's unit properties, so they
			    // match the pressure, temperature and diameter values written above.
			    dr["PressureUnit"] = Convert.ToString(clsGlobalVariables.PED.InstancePED().sPressurePNUOM);
			    dr["TemperatureUnit"] = Convert.ToString(clsGlobalVariables.PED.InstancePED().sTemperatureUOM);
			    dr["PipeSizeUnit"] = Convert.ToString(clsGlobalVariables.PED.InstancePED().sNominalDiameterUOM);
			    // Every caption from here on uses the same Format call with the preferred culture;
			    // only the resource key differs.
			    dr["lblProjectName"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resProName, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                dr["lblRegulatorType"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resRegTyp, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
			    dr["lblTagNo"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resTagNo, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
			    dr["lblLineItem"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resLineItem, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
			    dr["lblAttributes"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resAtt, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
			    dr["lblArticalNo"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resArticleNo, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
			    dr["lblDiagram"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resDiagram, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
			    dr["lblDesignWithSafetyFn"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resDeviceWithSafefun, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
			    dr["lblGasLiquid"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resGasLiquid, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
			    dr["lblGroup"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resGroup, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
			    dr["lblPressure"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resPressure, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
			    dr["lblTemperature"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resTemperaturemax, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
			    dr["lblNomialDiameter"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resNominalDia, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
			    dr["lblPressureChamberV"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resPressChamberVolum, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
			    dr["lblPEDCategory"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resPEDCategory, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
			    dr["lblPEDCategoryMSG"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resPEDCategoryMsg, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
			    dr["lblCode"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resCode, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
			    dr["lblPEDText"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resPEDText, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
			    dr["lblSubmitBy"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resSubmittedBy, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
			    dr["lblCompany"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resCompany, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
			    dr["lblContact"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resContactInfo, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
			    dr["lblUserEmail"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resUserEmail, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
			    dr["lblReportGenDate"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resReportGenDate, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
			    dr["lblGroupInfo"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resGroupInfo, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
			    dr["lblGroup1"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resGroup1, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
			    dr["lblGroup2"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resGroup2, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
			    dr["lblNoLiability"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resNoLiability, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
			    dr["lblUnits"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resUnits, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
			    dr["lblGroup1Line"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resGroup1line, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
			    dr["lblGroup2Line"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resGroup2line, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
			    dr["lblallOtherMedia"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resAllothMed, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
			    dr["lblPED"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resPressureEquiDevice, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                // These two captions get " :" appended, while the release-date caption above gets
                // " : " with a leading space.
                dr["lblApplicationVersion"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resApplicationVersion, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + " :";
                dr["lblValveDataVersion"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resValveDataVersion, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + " :";
                // The valve data version is copied straight from the global product database
                // version string, with no formatting applied.
                dr["ValveDataVersion"] = clsGlobalVariables.objclsGlobalVariables.G_sProductDBVersion;
                dr["lblPEDAttributes"] = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, Bratemex.LanguageResources.Resource.resPEDAttribute, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                // Unlike the other captions, this one is a fixed English literal and does not
                // change with the preferred language.
                dr["lblVGversion"] = "Variant Generator Version :";
                dr["VGversion"] = SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sValveFinderDBversion;

			    // The row is appended only after every field is set, so a failure in any earlier
			    // step leaves the table's row count unchanged.
			    dtSpecSheet.Rows.Add(dr);
		    }
		    catch (Exception ex)
		    
		    
		    
		    {
			    // Shows the full exception text, including the stack trace, with OK and error
			    // icon, and then returns normally. The caller cannot tell from the table alone
			    // that the row was skipped.
			    frmMessageBox.ShowMsg(ex.ToString(), "Report Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
		    }
	    }
	}
}
