/*
 * Backs the preferences window. It fills the unit-of-measure, mode and regulator combo boxes from
 * the input database and shows the stored user preferences in the controls. On Apply it copies the
 * controls back into the shared UserPreferances singleton, saves them and tells the user whether a
 * restart is needed. Window_Loaded must fill the lists before SetUserPreferances picks values in
 * them, because selections are made by value. The regulator and sizing-mode selection handlers set
 * IsUserPrefChange; SetUserPreferances clears it after its own selections, and btnApply_Click
 * reads it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Globalization;
using System.Linq;
using System.Resources;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using SGlobal;

namespace Bratemex
{
    public partial class frmProjectPreferences : Window
    {
        /// <summary>
        /// Set by btnApply_Click when the saved changes take effect only after a restart. It picks
        /// the longer success message and is cleared once that message has been shown.
        /// </summary>
        bool IsChangeApplicableOnRestart = false; //#JIRA-Def-009&010 - bug fix
        /// <summary>
        /// True once the regulator type or sizing mode selection changes. SetUserPreferances resets
        /// it so its own selections do not count, and btnApply_Click treats it as needing a
        /// restart.
        /// </summary>
        bool IsUserPrefChange = false; //#JIRA-Def-009&010 - bug fix
        /// <summary>
        /// Language entries given to stkLanuage as its data context; with the language index
        /// mapping in btnApply_Click, a position plus one is the stored iLanguageID.
        /// </summary>
        List<CountryDetails> lstCountryDetails = new List<CountryDetails>();

        /// <summary>
        /// Result of the last preferences read. Only its row count and row 0's AllowSPLdba column
        /// are used; the other shown values come from the UserPreferances singleton.
        /// </summary>
        DataTable dtUserPreferances;
        public frmProjectPreferences()
        {
            InitializeComponent();

            SetUILanguage();

            lstCountryDetails.Add(new CountryDetails("English", "Images/sEnglish.png"));

            // The panel binds to this list, so any entry added above becomes visible there.
            stkLanuage.DataContext = lstCountryDetails;

            clsGlobalVariables.GetclsGlobalVariablesInstance();
            clsObjectClass.clsCommon_Instance();
        }

        #region loadData
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {

                // The helper instances, the input connection and the save helper must exist before
                // any Pop call or SetUserPreferances, since those read the database through them.
                clsGlobalVariables.GetclsGlobalVariablesInstance();
                clsObjectClass.clsCommon_Instance();
                clsObjectClass.objCommon.GetConnectionForInput();
                clsObjectClass.clquaroDorSelection_Instance();
                clsObjectClass.clsSaveData_Instance();

                // Each Pop call binds a combo box's items. It must run before SetUserPreferances,
                // whose SelectedValue assignments can only match items already bound.
                clsObjectClass.objclquaroDorSelection.PopTemperatureUOM(cmbtemperatureuom);
                clsObjectClass.objclquaroDorSelection.PopPressureUOM(cmbPressure);
                clsObjectClass.objclquaroDorSelection.PopFlowrate(cmbLiquidFlowRate, "LiquidFlow");
                clsObjectClass.objclquaroDorSelection.PopFlowrate(cmbGasFlowRate, "GasFlow");
                clsObjectClass.objclquaroDorSelection.PopFlowrate(cmbSteamFlowRate, "SteamFlow");
                clsObjectClass.objclquaroDorSelection.PopProjectMode(cmbSizingmode);
                clsObjectClass.objclquaroDorSelection.PopRegulatorType(comboxRegulatorType);
                // Pipe size and velocity lists are built by this window's own queries on Units_S
                // rather than through the selection helper.
                PopPipeSizeUOM(cmbpipesizeuom);
                PopVelocityUOM(cmbVelocity);

                SetUserPreferances();


                // The German layout gets a narrower regulator box shifted right (width 144 at left
                // margin 48); every other culture uses width 159 at left margin 34.
                if (clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol == "de-DE")
                {
                    comboxRegulatorType.Width = 144;
                    comboxRegulatorType.Margin = new Thickness(48, 37, 0, 41);
                }
                else
                {
                    comboxRegulatorType.Width = 159;
                    comboxRegulatorType.Margin = new Thickness(34, 37, 0, 41);
                }
            }
            catch (Exception exc)
            {
                // A failure while loading shows the raw exception text and leaves the window open
                // with whatever was filled so far.
                System.Windows.Forms.MessageBox.Show(exc.ToString());
            }
        }
        #endregion loadData

        #region SetUserPreferances
        /// <summary>
        /// Shows saved preferences when the store returns at least one row. Otherwise it refills
        /// the lists so they fall back to their first entries and the first language.
        /// </summary>
        public void SetUserPreferances()
        {
            try
            {
                // Only the row count decides the branch. Apart from the noise limit, the shown
                // values come from the singleton, which must already hold the loaded preferences.
                dtUserPreferances = clsObjectClass.objclsSaveData.GetUserPreferances();

                if (dtUserPreferances.Rows.Count > 0)
                {
                    // Selections are set by value through each box's SelectedValuePath; a value
                    // not among the bound items leaves that box with no selected item.
                    comboxRegulatorType.SelectedValue = clsGlobalVariables.UserPreferances.Instance().sRegulatorID;

                    txtusername.Text = clsGlobalVariables.UserPreferances.Instance().sUserName;
                    txtcompanyname.Text = clsGlobalVariables.UserPreferances.Instance().sCompanyName;
                    txtuserLocation.Text = clsGlobalVariables.UserPreferances.Instance().sUserLocation;
                    txtusercontact.Text = clsGlobalVariables.UserPreferances.Instance().sUserContact;
                    txtuseremail.Text = clsGlobalVariables.UserPreferances.Instance().sUserEmail;

                    cmbGasFlowRate.SelectedValue = clsGlobalVariables.UserPreferances.Instance().sGasFlowRateUOM;
                    cmbLiquidFlowRate.SelectedValue = clsGlobalVariables.UserPreferances.Instance().sLiquidFlowRateUOM;
                    cmbPressure.SelectedValue = clsGlobalVariables.UserPreferances.Instance().sPressureUOM;
                    cmbtemperatureuom.SelectedValue = clsGlobalVariables.UserPreferances.Instance().sTempreatureUOM;
                    cmbpipesizeuom.SelectedValue = clsGlobalVariables.UserPreferances.Instance().sPipeSizeUOM;
                    cmbVelocity.SelectedValue = clsGlobalVariables.UserPreferances.Instance().sVelocityUOM;

                    // The noise limit is read straight from row 0 and shown as stored.
                    // Convert.ToString turns a DBNull into an empty string, which Apply then saves
                    // as 0.0.
                    txtAllowSPLdBA.Text = Convert.ToString(dtUserPreferances.Rows[0]["AllowSPLdba"]);

                    cmbSizingmode.SelectedValue = clsGlobalVariables.UserPreferances.Instance().sApplicationModeID;
                    cmbSteamFlowRate.SelectedValue = clsGlobalVariables.UserPreferances.Instance().sSteamUOM;
                    cbShowPrintDialougBox.IsChecked = clsGlobalVariables.UserPreferances.Instance().bShowPrintDialougBox;

                    // iLanguageID is one-based and SelectedIndex is zero-based, so ID 1 selects
                    // index 0; btnApply_Click adds the one back.
                    cboCountry.SelectedIndex = clsGlobalVariables.UserPreferances.Instance().iLanguageID - 1;
                }
                else
                {

                    // With no stored row, the helpers are fetched again and the lists refilled, so
                    // each box refilled here starts on its first item.
                    clsGlobalVariables.GetclsGlobalVariablesInstance();
                    clsObjectClass.clsCommon_Instance();
                    clsObjectClass.objCommon.GetConnectionForInput();
                    clsObjectClass.clquaroDorSelection_Instance();
                    clsObjectClass.clsSaveData_Instance();

                    clsObjectClass.objclquaroDorSelection.PopTemperatureUOM(cmbtemperatureuom);
                    clsObjectClass.objclquaroDorSelection.PopPressureUOM(cmbPressure);
                    clsObjectClass.objclquaroDorSelection.PopFlowrate(cmbLiquidFlowRate, "LiquidFlow");
                    clsObjectClass.objclquaroDorSelection.PopFlowrate(cmbGasFlowRate, "GasFlow");
                    clsObjectClass.objclquaroDorSelection.PopProjectMode(cmbSizingmode);
                    clsObjectClass.objclquaroDorSelection.PopRegulatorType(comboxRegulatorType);
                    PopPipeSizeUOM(cmbpipesizeuom);
                    PopVelocityUOM(cmbVelocity);

                    // Index 0 is the first language, which btnApply_Click saves as iLanguageID 1.
                    cboCountry.SelectedIndex = 0;
                }

                // Cleared last because the selections made above can raise the regulator and
                // sizing-mode handlers. Without this, those selections would count as user edits
                // and force the restart message.
                IsUserPrefChange = false;//#JIRA-Def-009&010 - bug fix
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.ToString());
            }
        }
        #endregion SetUserPreferances


        //#JIRA-2075 start
        private void PopPipeSizeUOM(ComboBox cmbBox)
        {
            try
            {
                // Lists the Units_S rows whose UnitsFor is Length, in OrderId order. Each item
                // shows UnitsDisplay and carries UnitsValue as its value, which is what gets
                // stored as sPipeSizeUOM.
                string L_sLength = "Length";
                string strSearchQry = "SELECT UnitsDisplay,UnitsValue,OrderId FROM Units_S WHERE UnitsFor = '" + L_sLength + "' " + "ORDER BY OrderId";

                DataTable dt = clsObjectClass.objCommon.FillDataTable(strSearchQry, clsGlobalVariables.objclsGlobalVariables.objOleDbConnInput);

                cmbBox.ItemsSource = dt.DefaultView;
                cmbBox.DisplayMemberPath = dt.Columns["UnitsDisplay"].ToString();
                cmbBox.SelectedValuePath = dt.Columns["UnitsValue"].ToString();
                // The first unit by OrderId is the default until SetUserPreferances selects the
                // stored one.
                cmbBox.SelectedIndex = 0;
            }
            catch (Exception exc)
            {
                System.Windows.Forms.MessageBox.Show(exc.ToString());
            }
        }

        private void PopVelocityUOM(ComboBox cmbBox)
        {
            try
            {
                // Same query and binding as PopPipeSizeUOM but for Velocity rows; the selected
                // UnitsValue is what btnApply_Click stores as sVelocityUOM.
                string L_sLength = "Velocity";
                string strSearchQry = "SELECT UnitsDisplay,UnitsValue,OrderId FROM Units_S WHERE UnitsFor = '" + L_sLength + "' " + "ORDER BY OrderId";

                DataTable dt = clsObjectClass.objCommon.FillDataTable(strSearchQry, clsGlobalVariables.objclsGlobalVariables.objOleDbConnInput);

                cmbBox.ItemsSource = dt.DefaultView;
                cmbBox.DisplayMemberPath = dt.Columns["UnitsDisplay"].ToString();
                cmbBox.SelectedValuePath = dt.Columns["UnitsValue"].ToString();
                cmbBox.SelectedIndex = 0;
            }
            catch (Exception exc)
            {
                System.Windows.Forms.MessageBox.Show(exc.ToString());
            }
        }

        //#JIRA-2075 end
        #region Setuilanguage
        private void SetUILanguage()
        {
            try
            {
                // Each resource string is used as a format pattern, with the culture symbol as its
                // single argument and the preferred culture as provider. A placeholder in the
                // resource is filled with that symbol, and text without one is shown unchanged.
                txtPreferences.Text = String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resPreferences, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                txtuserinfo.Text = String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resUserInformation, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                txtuomHeader.Text = String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resUnitsOfMes, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                txtGeneralconfig.Text = String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resGenerelConfig, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                txtCalculationdefault.Text = String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resCalcVerDefault, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);

                txtblkUserInterfacelanguage.Text = String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resUserIntLang, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                txtblkRegulatortype.Text = String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resRegTyp, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                txtblkUsername.Text = String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resUserName, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                txtblkcompanyname.Text = String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resCompanyName, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                txtblkuserlocation.Text = String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resUserLocation, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                txtblkusercontact.Text = String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resUserContact, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                txtblkuseremail.Text = String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resUserEmail, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                txtblkGasFlowRate.Text = String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resGasFlowRate, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                txtblklLiquidFlowRate.Text = String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resLiquidFlowRate, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);//#JIRA-Def-498
                textBlock1.Text = String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resSteamFlowRate, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                txtblkPressureuom.Text = String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resPressure, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                txtblktempuom.Text = String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resTemperature, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                txtblkoutletvelocityuom.Text = String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resVelocity, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                txtblknoiselimit.Text = String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resNoiseLimit, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                txtblksizingmode.Text = String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resApplicationMode, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);

                // The Apply button caption and the window title are built with the same pattern as
                // the labels.
                btnApply.Content = String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resApply, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);//#JIRA-Def-537-Fix
                Title = String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resProjectPreference, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.ToString());
            }
        }

        #endregion Setuilanguage

        #region BtnApply
        /// <summary>
        /// Copies the controls into the UserPreferances singleton and saves it. On success it shows
        /// the plain or the restart success message and closes the window; a failed save leaves the
        /// window open without any message.
        /// </summary>
        private void btnApply_Click(object sender, RoutedEventArgs e)
        {

            bool bResult = false;

            try
            {

                // SelectedIndex is zero-based, so the first language is stored as 1; a selection
                // index of -1 would store 0.
                clsGlobalVariables.UserPreferances.Instance().iLanguageID = Convert.ToInt32(cboCountry.SelectedIndex.ToString()) + 1;
                // Each combo box must have a selection here. A null SelectedValue throws on
                // ToString, and the catch shows the exception instead of saving.
                clsGlobalVariables.UserPreferances.Instance().sRegulatorID = comboxRegulatorType.SelectedValue.ToString();
                clsGlobalVariables.UserPreferances.Instance().sUserName = txtusername.Text.Trim();
                clsGlobalVariables.UserPreferances.Instance().sCompanyName = txtcompanyname.Text.Trim();
                clsGlobalVariables.UserPreferances.Instance().sUserLocation = txtuserLocation.Text.Trim();
                clsGlobalVariables.UserPreferances.Instance().sUserContact = txtusercontact.Text.Trim();
                clsGlobalVariables.UserPreferances.Instance().sUserEmail = txtuseremail.Text.Trim();
                clsGlobalVariables.UserPreferances.Instance().sGasFlowRateUOM = cmbGasFlowRate.SelectedValue.ToString();
                clsGlobalVariables.UserPreferances.Instance().sLiquidFlowRateUOM = cmbLiquidFlowRate.SelectedValue.ToString();
                clsGlobalVariables.UserPreferances.Instance().sPressureUOM = cmbPressure.SelectedValue.ToString();
                clsGlobalVariables.UserPreferances.Instance().sTempreatureUOM = cmbtemperatureuom.SelectedValue.ToString();
                clsGlobalVariables.UserPreferances.Instance().sPipeSizeUOM = cmbpipesizeuom.SelectedValue.ToString();
                clsGlobalVariables.UserPreferances.Instance().sVelocityUOM = cmbVelocity.SelectedValue.ToString();

                // An empty noise limit stores 0.0 and leaves fNoise at its previous value.
                if (Convert.ToString(txtAllowSPLdBA.Text) != "")
                {
                    // Commas become dots so the text parses under the invariant culture whatever
                    // separator was typed; the number is then printed and re-read in the current
                    // culture. For example "85,5" becomes "85.5", parses to 85.5, prints as "85,5"
                    // under a comma culture and converts back to 85.5.
                    clsGlobalVariables.UserPreferances.Instance().dAllowSPLdba = Convert.ToDouble(double.Parse(txtAllowSPLdBA.Text.Replace(',', '.'), CultureInfo.InvariantCulture).ToString(CultureInfo.CurrentCulture));
                    // fNoise receives the same number as a float, through the same replace, parse
                    // and reprint round trip.
                    clsGlobalVariables.objclsGlobalVariables.fNoise = float.Parse((float.Parse(txtAllowSPLdBA.Text.Replace(',', '.'), CultureInfo.InvariantCulture).ToString(CultureInfo.CurrentCulture)));
                }

                else
                {
                    clsGlobalVariables.UserPreferances.Instance().dAllowSPLdba = 0.0;
                }
                clsGlobalVariables.UserPreferances.Instance().sApplicationModeID = cmbSizingmode.SelectedValue.ToString();
                clsGlobalVariables.UserPreferances.Instance().sSteamUOM = cmbSteamFlowRate.SelectedValue.ToString();
                // .Value needs the check box to be checked or unchecked; an indeterminate null
                // state throws and is reported by the catch.
                clsGlobalVariables.UserPreferances.Instance().bShowPrintDialougBox = cbShowPrintDialougBox.IsChecked.Value;

                // The save reads from the singleton just filled, so every assignment above must
                // finish first.
                bResult = clsObjectClass.objclsSaveData.SaveUserPreferances();

                if (bResult)
                {
                    string languageCultureInfo = "";

                    // Maps the one-based language position to the name compared with
                    // sPrefCultureLanguage. A position outside 1 to 10 leaves the name empty,
                    // which counts as a language change unless the current name is also empty.
                    switch (cboCountry.SelectedIndex + 1)
                    {

                        case 1: languageCultureInfo = "English";
                                break;
                        case 2: languageCultureInfo = "German";
                                break;
                        case 3: languageCultureInfo = "French";
                                break;
                        case 4: languageCultureInfo = "Italiano";
                                break;
                        case 5: languageCultureInfo = "Chinese";
                                break;
                        case 6: languageCultureInfo = "Turkish";
                                break;
                        case 7: languageCultureInfo = "Espanol";
                                break;
                        case 8: languageCultureInfo = "Russian";
                                break;
                        case 9: languageCultureInfo = "Dutch";
                                break;
                        case 10: languageCultureInfo = "Estonian";
                                break;
                    }

                    //#JIRA-Def-009&010 start
                    if (languageCultureInfo != clsGlobalVariables.objclsGlobalVariables.sPrefCultureLanguage.ToString())
                    {
                        // A different language takes effect only after a restart.
                        IsChangeApplicableOnRestart = true;
                    }
                    else if (IsUserPrefChange)
                    {
                        // A regulator or sizing-mode edit also needs a restart. The global flag
                        // keeps that requirement for later Apply clicks, including ones made in a
                        // newly opened preferences window.
                        IsChangeApplicableOnRestart = true;
                        clsGlobalVariables.objclsGlobalVariables.G_bIsAppToBeRestared = true;
                    }
                    else if (clsGlobalVariables.objclsGlobalVariables.G_bIsAppToBeRestared)
                    {
                        // An earlier edit that still awaits a restart keeps asking for one even
                        // when nothing changed this time.
                        IsChangeApplicableOnRestart = true;
                    }
                    else
                    {
                        IsChangeApplicableOnRestart = false;
                    }
                    //#JIRA-Def-009&010 end

                    //#JIRA-Def-009&010 start
                    if (IsChangeApplicableOnRestart)
                    {
                        // Appends the restart request on a new line after the success text. Both
                        // messages are formatted with myCultureInfo, not with the preferred
                        // culture used for the labels.
                        string strMessageInfo = String.Format(clsGlobalVariables.objclsGlobalVariables.myCultureInfo, LanguageResources.Resource.resChangeAppSucces + "\n" + LanguageResources.Resource.resPleaseRestartTheApplicationToApplyTheChanges, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                        frmMessageBox.ShowMsg(strMessageInfo, String.Format(clsGlobalVariables.objclsGlobalVariables.myCultureInfo, LanguageResources.Resource.resProjectPreference, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol), frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Info);
                        IsChangeApplicableOnRestart = false;
                    }
                    else
                    {
                        string strMessageInfo = String.Format(clsGlobalVariables.objclsGlobalVariables.myCultureInfo, LanguageResources.Resource.resChangeAppSucces, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
                        frmMessageBox.ShowMsg(strMessageInfo, String.Format(clsGlobalVariables.objclsGlobalVariables.myCultureInfo, LanguageResources.Resource.resProjectPreference, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol), frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Info);
                    }
                    //#JIRA-Def-009&010 end
                    
                    Close();
                }

            }
            catch (Exception exc)
            {
                // Errors, including a missing combo box selection, are shown with the full
                // exception text, and the window stays open.
                string strErrMsg = exc.ToString();
                string strMessageInfo = "Project Preference";
                frmMessageBox.ShowMsg(strErrMsg, strMessageInfo, frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error,true);
                return;
            }
        }
        #endregion BtnApply

        #region country
        private void cboCountry_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }
        #endregion country

        #region txtAllowSPLdBA_TextChanged
        private void txtAllowSPLdBA_TextChanged(object sender, TextChangedEventArgs e)
        {
        }
        #endregion txtAllowSPLdBA_TextChanged

        #region txtAllowSPLdBA_LostFocus
        /// <summary>
        /// Normalises the noise-limit text when focus leaves. It first goes through the sizing
        /// form's decimal helper; then, for comma cultures, dots become commas, so "72.5" becomes
        /// "72,5".
        /// </summary>
        private void txtAllowSPLdBA_LostFocus(object sender, RoutedEventArgs e)
        {
            // The sizing form is created on demand here only to reach setDecimalText.
            if (clsObjectClass.objfrmSizingSelection == null)
            {
                clsObjectClass.frmSizingSelection_Instance();
            }

            clsObjectClass.objfrmSizingSelection.setDecimalText(txtAllowSPLdBA);

            if (clsGlobalVariables.objclsGlobalVariables.CurrentCulture.NumberFormat.NumberDecimalSeparator == ",")
            {
                if (txtAllowSPLdBA.Text.Contains("."))
                {
                    txtAllowSPLdBA.Text = txtAllowSPLdBA.Text.Replace(".", ",");
                }
            }
        }
        #endregion txtAllowSPLdBA_LostFocus

        //#JIRA-Def-009&010 start
        private void comboxRegulatorType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Marks a user change that btnApply_Click turns into a restart request.
            IsUserPrefChange = true;
        }

        private void cmbSizingmode_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            IsUserPrefChange = true;
        }
        //#JIRA-Def-009&010 end

        #region BtnApplyHoverEffect
        private void btnApply_MouseLeave(object sender, MouseEventArgs e)
        {
            (sender as Button).Background = (Brush)new BrushConverter().ConvertFromString("#626668");
            (sender as Button).Foreground = Brushes.White;
        }

        /// <summary>
        /// Applies the hover brushes on each mouse move; btnApply_MouseLeave sets the normal
        /// brushes back.
        /// </summary>
        private void btnApply_MouseMove(object sender, MouseEventArgs e)
        {
            (sender as Button).Background = (Brush)new BrushConverter().ConvertFromString("#C3C3C3");
            (sender as Button).Foreground = (Brush)new BrushConverter().ConvertFromString("#626668");
        }
        #endregion BtnApplyHoverEffect

        #region MyRegion
        /// <summary>
        /// Returns true when the key must be blocked. Digits, editing and navigation keys, minus
        /// and the culture's decimal key pass; anything else is rejected. With a dot separator
        /// OemPeriod passes and OemComma is blocked, with a comma separator the reverse holds, and
        /// the keypad Decimal key passes in both. Any other separator lets every key through.
        /// </summary>
        private bool ValidateDecimal(System.Windows.Input.KeyEventArgs e)
        {
            if (clsGlobalVariables.objclsGlobalVariables.CurrentCulture.NumberFormat.NumberDecimalSeparator == ".")
                if ((e.Key >= Key.D0 && e.Key <= Key.D9) || (e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9)
                    || e.Key == Key.Decimal || e.Key == Key.OemPeriod || e.Key == Key.Back || e.Key == Key.Delete ||
                    e.Key == Key.Right || e.Key == Key.Left || e.Key == Key.Tab
                    || e.Key == Key.OemMinus || e.Key == Key.Subtract || e.Key == Key.End)
                {
                    return false;// No error
                }
                else
                {
                    return true;
                }
            else if (clsGlobalVariables.objclsGlobalVariables.CurrentCulture.NumberFormat.NumberDecimalSeparator == ",")
                if ((e.Key >= Key.D0 && e.Key <= Key.D9) || (e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9)
                    || e.Key == Key.OemComma || e.Key == Key.Back || e.Key == Key.Delete || e.Key == Key.Right
                    || e.Key == Key.Left || e.Key == Key.Tab || e.Key == Key.OemMinus || e.Key == Key.Subtract || e.Key == Key.End
                    || e.Key == Key.Decimal)
                {
                    return false;// No error
                }
                else
                {
                    return true;
                }
            else
                return false;
        }
        #endregion MyRegion

        #region TxtKeyDown
        private void txtAllowSPLdBA_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            try
            {
                // Setting Handled to true stops the key from reaching the text box, so a true
                // result drops the keystroke. For example, under a comma culture a typed letter or
                // OemPeriod is dropped.
                e.Handled = ValidateDecimal(e);
            }
            catch (Exception exc)
            {
                string strErrMsg = exc.ToString();
                string strMessageInfo = "Project Preference -txtAllowSPLdBA_KeyDown";
                frmMessageBox.ShowMsg(strErrMsg, strMessageInfo, frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error,true);
                return;
            }
        }
        #endregion TxtKeyDown
    }
}
