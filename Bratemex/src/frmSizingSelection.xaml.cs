/*
 * Code-behind for the sizing selection window. The constructor loads user preferences, sets the
 * thread's UI culture from the preferred language, and then rebuilds the localized calculation
 * labels, the window title and the tooltips. Whether a project may open is decided by
 * CheckVersionCompatibility. It compares the project database's Version table, and then a version
 * string read through objclscommon.GetProjectVersionS, against the application version, each
 * turned into an integer by GetVersionNoFromString and GetVersionNoFromParts. Both checks share
 * the fields result, bProjectToOpen and bIsVersionMsgShown, so the database check must run first:
 * it clears the message flag, and the line-item check reads it to avoid a second refusal. A static
 * helper centers any window on the monitor that holds it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Documents;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using SGlobal;
using QuaroDor;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Threading;
using System.Security.Cryptography;
using System.Xml.Serialization;
using System.Windows.Media.Effects;
using Microsoft.Reporting.WinForms;
using System.Globalization;
using Ionic.Zip;

using SPLPDFMerger;
using Bratemex.LanguageResources;
using Microsoft.Win32;

namespace Bratemex
{
    public partial class frmSizingSelection : System.Windows.Window
    {
        #region Declaration

        Sizing_GetDataFromDatabase objGetDataFromDatabase;
        clsUnitsConversion objUnitconv = new clsUnitsConversion();
        clsGetObjectsClass objObjectClass = new clsGetObjectsClass();
        public Sizing_DataStructures.sizingDataFromDatabase _sizingDataFromDatabase = new Sizing_DataStructures.sizingDataFromDatabase();
        public Sizing_DataStructures.sizingDataFromUserInput _sizingDataFromUserInput = new Sizing_DataStructures.sizingDataFromUserInput();
        public Sizing_DataStructures.defaultData _defaultData = new Sizing_DataStructures.defaultData();
        public Sizing_DataStructures.sizingParameters _sizingParameters = new Sizing_DataStructures.sizingParameters();
        SGlobal.clsCommon objclscommon = new SGlobal.clsCommon();
        /// <summary>
        /// Folder of the running assembly. The version checks build absolute image URIs from it,
        /// such as the Open menu button image under its Images folder.
        /// </summary>
        public string baseDir = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        clsExcel objclsExcel = new clsExcel();
        clsExcel.clsExcelBase ExcelFile;
        List<GridColumnSettings> lstCalculation;
        int lstCount = 0;

        double[, ,] arrServicePara = new double[3, 5, 2];
        double[] arrDeltaP = new double[5];
        double temp = 0.0;
        double upperTempLimit = 0.0;
        double lowerTempLimit = 0.0;
        double dbloldInletPress;
        double calculatedTemperature = 0.0;
        string sPrevFluidType = string.Empty;        
        string sPrevFluidTypeForEmpty = string.Empty;
        string sPrevFluidId = string.Empty;
        string sPrevInletPressureUom = string.Empty;
        string sOutletPressureUom = string.Empty;
        string sPrevOutletPressureUom = string.Empty;
        string sTemperatureUom = string.Empty;
        string sPrevTemperatureUom = string.Empty;
        string sFlowrateUom = string.Empty;
        string strOldcboFlowUnit = string.Empty;
        public string sql = "";
        public string[,] arrInletPressure = new string[3, 2];
        public string[,] arrVapourPressureOrSpecificHeatRatio = new string[3, 2];
        public string[,] arrcriticalPressureOrMoleculatwt = new string[3, 2];
        public string[,] arrViscosityOrCompressZ = new string[3, 2];
        public string[,] arrDensity = new string[3, 2];
        public string[,] arrOutletPressure = new string[3, 2];
        public string[,] arrTemperature = new string[3, 2];
        public string[,] arrFlowRate = new string[3, 2];
        public string[,] arrVelocityLimit = new string[3, 2];

        public string[,] arrPipeSize = new string[1, 2]; 
        public double[] arrKvs = new double[3];
        double Kv = 0.0;
        double Kvs = 0.0;
        double Cv = 0.0;
        double Cvs = 0.0;
        int iRegulatorType;
        string[] sPrefix = new string[] { "txtInletPressure", "txtOutletPressure", "txtTemperature", "txtTotalFlowrate", "txtPipeSizeOrVelocity", "txtVapourPressure", "txtCriticalPressureOrMolecularWt", "txtDensity", "txtAbsoluteViscosityOrZ" };

        private string sPrevFluidTypeTemp = string.Empty;
        private string sPrevFluidTypeUOM = string.Empty;
        private string sPrevFluidTypeForSimilar = string.Empty;

        string VelocityTooltip = "";
        public string[,] IscustVapour = new string[3, 1];
        public string[,] IscustVisco = new string[3, 1];
        public string[,] IscustDensity = new string[3, 1];
        public string[,] IscustCritical = new string[3, 1];
        public string[,] IscustVelocityLimit = new string[2, 1];
        public string[,] ServiceConditionTest = new string[1, 2];
        public string[,] arrInletPressurePED = new string[1, 2];
        public string[,] arrTemperaturePED = new string[1, 2];
        public string[,] arrInletPipeSizePED = new string[1, 2];
        public string[,] arrSetTabValue = new string[1, 2];

        public string sValueForSetRecalc = string.Empty;
        private string sPrevFliudState = string.Empty;
        private string sPreviousFlowType = string.Empty;
        private string sPreviousMode = string.Empty;
        private string sPrivType = string.Empty;
        private string sLiduidOrGasState = string.Empty;
        bool IsCustomerEntry = false;
        bool IsSetdecimalText = false;
        bool bIsArticleSelected = false;
        bool bIsExitClicked = false;

        bool IsMsgShown = false;
        public bool IsDeltaPChanged = false;
        public bool IsDeletePressed = false;
        public bool bIsServiceCondnCleared = false;

        private string sSelectedTreeItem = string.Empty;
        private string sSelectedValve = string.Empty;
        private string sSelectedItem;

        private bool bShowProperties = false;
        private bool isSat = false;
        private bool isTempFlg = false;
        public bool isCalculatedFlg = false;
        bool bNoValveAvailable = false;


        private bool bIsDataLoaded = false;
        private bool bIsPipeSizeUomChanged = false;
        private string sCopyFluidState = string.Empty;
        private int iInletPipeSizeMM;
        private int iOutletPipeSizeMM;
        private bool bPlsContactBeltanix = false;
        private bool IsPasteOnModeChange = false;
        bool bIscallFromModeChange = false;
        /// <summary>
        /// Public, and true only while the constructor's InitializeComponent call runs, so code
        /// reached during that call can check it.
        /// </summary>
        public bool bInInitializeComponent = false;
        bool bInLoadLineIdList = false;
        bool bIsAddNewItem = false;

        bool bElast = false;

        bool IsProjectWithsamenameExist = false;
        public bool isServiceConditionEmpty = false;        
        public bool isAddItemSaved = false;

        /// <summary>
        /// Written by both version checks: true when the project may be opened, false when a check
        /// found it newer than the application.
        /// </summary>
        bool bProjectToOpen = false;
        /// <summary>
        /// Shared return value of the version checks. Each check writes it and returns it, so when
        /// a check assigns nothing (an exception, or an empty VersionNo), the value left by an
        /// earlier call is returned.
        /// </summary>
        bool result = false;
        /// <summary>
        /// Integer forms produced by GetVersionNoFromString. The application value is recomputed by
        /// each check before it compares.
        /// </summary>
        int iProjVersion = 0;
        int iAppVersion = 0;
        /// <summary>
        /// Cleared at the start of every database check and set when a refusal message is shown.
        /// CheckLineItemVersions reads it so it neither repeats the message nor reopens a project
        /// the database check refused.
        /// </summary>
        bool bIsVersionMsgShown = false;
        private bool bIsLineItemAdded = false;
        private bool bIsLISavedFromReport = false;
        private bool bIsNavigating = false;
        bool bIsMsgShownForRecalc = false;
        bool bIsValveFinderClick = false;
        bool bIsReportClick = false;
        string sTempArticle = string.Empty;
        #endregion

        /// <summary>
        /// Nine row labels. This initial set mixes three fixed English texts with resource strings
        /// that are formatted before the constructor body has chosen the preferred culture. The
        /// constructor then replaces the whole array with nine resource-based labels.
        /// </summary>
        string[] Calculation = new string[] { "Pipe Upstream/Downstream Velocity",
            string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                LanguageResources.Resource.resKvValue, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol),
                    string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                LanguageResources.Resource.resKvsValue, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol),
                        string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                LanguageResources.Resource.resCvsValue, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol),
                            string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                LanguageResources.Resource.resPredNoisePressLevel, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol),
                                "Flange Diameter",
                                    "Valve Inlet/Outlet Velocity",
                                        string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                LanguageResources.Resource.resReductionRatio, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol),
                                            string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                LanguageResources.Resource.resWarning, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) };

        /// <summary>
        /// Nine unit suffixes in the same order as the nine Calculation labels. For example, the Kv
        /// and Kvs entries carry m³/h, the Cvs entry carries USgal/min, and the last two, reduction
        /// ratio and warning, carry no unit.
        /// </summary>
        string[] CalculationUoms = new string[] { "(m/s)", "(m³/h)", "(m³/h)", "(USgal/min)", "(dBA) ", "mm/(inch)", "(m/s)", "", "" };



        /// <summary>
        /// Constructor for the frmSizing Selection
        /// </summary>
        public frmSizingSelection()
        {
            #region This code is for selecting the project culture language
            //Added for Mutlilanguage support

            bInInitializeComponent = true;
            // The flag is set just for the duration of this call and cleared right after it.
            InitializeComponent();
            bInInitializeComponent = false;

            SGlobal.clsGlobalVariables.GetclsGlobalVariablesInstance();
  
            clsObjectClass.clsCommon_Instance();
            CopyProjectPrefFile(); 
            clsObjectClass.clsSaveData_Instance();
            clsObjectClass.objclsSaveData.GetUserPreferances();
            // The language symbol is read only after GetUserPreferances has run. It is fetched
            // twice, here and for sPrefLangCultureSymbol, giving two separate CultureInfo objects
            // for the same language.
            string sPrefLangSymbol = clsObjectClass.objCommon.GetPrefLanguageSymbol();
            SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefLangCurrentCulture = new System.Globalization.CultureInfo(sPrefLangSymbol);
            SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol = clsObjectClass.objCommon.GetPrefLanguageSymbol();
            SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo = new CultureInfo(SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
            // Resource lookups that take no explicit culture now use this UI culture. That is why
            // the Calculation labels, title and tooltips are built after this line.
            Thread.CurrentThread.CurrentUICulture = SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo;
            SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefCultureLanguage = clsObjectClass.objCommon.GetCultureLanguage(SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol.ToString());
            // Rebuilds all nine labels now that the preferred culture is set. Each is a resource
            // string formatted with that culture, with the language symbol passed as the single
            // argument.
            Calculation = new string[] { string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                LanguageResources.Resource.resPipUpDownStreamVelC, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol),
            string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                LanguageResources.Resource.resKvValue, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol),
                    string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                LanguageResources.Resource.resKvsValue, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol),
                        string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                LanguageResources.Resource.resCvsValue, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol),
                            string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                LanguageResources.Resource.resPredNoisePressLevel, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol),
                            string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                LanguageResources.Resource.resFlangeDia, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol),
                                    string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                LanguageResources.Resource.resValveInOutvelo, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol),
                                        string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                LanguageResources.Resource.resReductionRatio, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol),
                                            string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                LanguageResources.Resource.resWarning, SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) };
            GetOperatingSystem();
            #endregion

            SetUILanguage();

            // The title joins the application version, the localized resDated text, the build
            // date, the product database version and the G_sValveFinderDBversion value.
            sTitle = "ValvePilot – Bratemex GmbH - " + SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sAppVersion + " " +
                string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                global::Bratemex.LanguageResources.Resource.resDated,
                    SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol) + " "
                                + clsObjectClass.objCommon.GetBuildDate()
                + "    DB " + SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sProductDBVersion
                + "    VG " + SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sValveFinderDBversion + " ";

            Title = sTitle;

            // Each tooltip below follows the same pattern as the Calculation labels: a resource
            // string formatted with the preferred culture and the language symbol.
            imgVelocityLimitInfo.ToolTip = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                global::Bratemex.LanguageResources.Resource.resClickForValocity,
                    SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);

            btnGraph.ToolTip = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                global::Bratemex.LanguageResources.Resource.resGraph,
                    SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
            btnSave.ToolTip = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                global::Bratemex.LanguageResources.Resource.resSave,
                    SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
            btnPrint.ToolTip = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                global::Bratemex.LanguageResources.Resource.resPrint,
                    SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
            btnSafetyValve.ToolTip = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                global::Bratemex.LanguageResources.Resource.resSafetyValve,
                    SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
            rbVelocityLimit.ToolTip = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                global::Bratemex.LanguageResources.Resource.resVelocityLimitToolTip,
                    SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
            txtFluidType.ToolTip = string.Format(SGlobal.clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                global::Bratemex.LanguageResources.Resource.resFluidStateToolTip,
                    SGlobal.clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
            objclscommon.InitializePressureLoss();
        }

        /// <summary>
        /// Checks if the project version and line items version and documented version are 
        /// compatible with Application.
        /// </summary>
        public bool CheckVersionCompatibility()
        {
            // The line-item check runs only when the database check returns false. That happens
            // for equal or newer database versions, or when an earlier false is left in place by
            // an empty VersionNo. A true from either check makes the result true; when both return
            // false, the value stored by CheckLineItemVersions is returned.
            try
            {
                if (CheckDatabaseVersions())
                {
                    result = true;
                }
                else if (CheckLineItemVersions())
                {
                    result = true;
                }

            }
            catch (Exception ex)
            {
                // After the message, result keeps whatever value it already had, possibly one from
                // an earlier call.
                frmMessageBox.ShowMsg("CheckVersionCompatibility():" + ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
            return result;
        }

        private bool CheckDatabaseVersions()
        {
            try
            {
                // Starts empty, so a project without a Version table has no VersionNo column and
                // falls to the else branch, which treats it as older and openable.
                DataTable dtVersion = new DataTable();
                if (DbConnectionExtensions.TableExists(SGlobal.clsGlobalVariables.objclsGlobalVariables.sProjectConnString, "Version"))
                {
                    string sVersion = "SELECT * FROM Version";
                    dtVersion = clsObjectClass.objCommon.FillDataTable(sVersion, SGlobal.clsGlobalVariables.objclsGlobalVariables.sProjectConnString);
                }
                bIsVersionMsgShown = false;
                // A Version table with the column but no rows also takes the else branch.
                if (dtVersion.Columns.Contains("VersionNo") && dtVersion.Rows.Count > 0)
                {
                    int iDBVersion = 0;
                    iDBVersion = GetVersionNoFromString(dtVersion.Rows[0]["VersionNo"].ToString());
                    // An empty VersionNo skips every branch below, leaving result and
                    // bProjectToOpen unchanged from before this call.
                    if (dtVersion.Rows[0]["VersionNo"].ToString() != "")
                    {
                        iDBVersion = GetVersionNoFromString(dtVersion.Rows[0]["VersionNo"].ToString());
                        // Example: a database version of "V2.1.3" (2001003) against an application
                        // version of "V2.1.5" (2001005) takes the last branch, so result is true
                        // and the project opens.
                        iAppVersion = GetVersionNoFromString(SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sAppVersion);
                        // Equal versions return false, so CheckVersionCompatibility goes on to the
                        // line-item check.
                        if (iDBVersion == iAppVersion)
                        {
                            result = false;
                            bProjectToOpen = true;
                        }
                        else if (iDBVersion > iAppVersion)
                        {
                            // The flag set below stops CheckLineItemVersions from showing this
                            // message a second time.
                            System.Windows.MessageBox.Show("Cannot open selected Project file. Project file created using higher application version.", "ValvePilot", MessageBoxButton.OK, MessageBoxImage.Information);
                            result = false;
                            bProjectToOpen = false;
                            bIsVersionMsgShown = true;
                        }
                        else
                        {
                            result = true;
                            bProjectToOpen = true;
                        }
                    }
                }
                else
                {
                    result = true;
                    bProjectToOpen = true;
                }
                // The Open menu button gets its normal image whatever the outcome; this line is
                // skipped only when an exception is thrown above it.
                mnuLoad.Background = new System.Windows.Media.ImageBrush(new System.Windows.Media.Imaging.BitmapImage(new Uri(baseDir + "/Images/button_normal_Open.png", UriKind.Absolute))) { Stretch = Stretch.None, TileMode = TileMode.None };


            }
            catch (Exception ex)
            {
                // On an exception, result and bProjectToOpen keep the values they had before the
                // failing step.
                frmMessageBox.ShowMsg("CheckDatabaseVersions(): " + ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
            return result;
        }

        private bool CheckLineItemVersions()
        {
            try
            {
                // The version read here goes through the same part-by-part conversion as the
                // database version, so both compare as integers.
                string sProjectVersion = objclscommon.GetProjectVersionS("Version", SGlobal.clsGlobalVariables.objclsGlobalVariables.sProjectConnString);
                
                // An unreadable project version gives 0, which always counts as older than the
                // application and so returns true unless the database check refused the project.
                iProjVersion = GetVersionNoFromString(sProjectVersion);
                iAppVersion = GetVersionNoFromString(SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sAppVersion);

                if (iProjVersion == iAppVersion)
                {
                    result = false;
                    // Equal line-item versions reopen the project only if the database check did
                    // not refuse it just before.
                    if (!bIsVersionMsgShown)
                    {
                        bProjectToOpen = true;
                    }
                    else
                    {
                        bProjectToOpen = false;
                    }

                }
                else if (iProjVersion > iAppVersion)
                {
                    // The message appears only when the database check has not already shown it;
                    // the refusal itself applies either way.
                    if(!bIsVersionMsgShown)
                    {
                        System.Windows.MessageBox.Show("Cannot open selected Project file. Project file created using higher application version.", "ValvePilot", MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                    result = false;
                    bProjectToOpen = false;
                    bIsVersionMsgShown = true;
                }
                else
                {
                    // An older project, such as 2000009 against an application at 2001000, returns
                    // true and opens, unless the database check refused it, in which case both
                    // stay false.
                    result = !bIsVersionMsgShown;
                    bProjectToOpen = !bIsVersionMsgShown;
                }


                // Same Open button image as in the database check, set whatever the comparison
                // found.
                mnuLoad.Background = new System.Windows.Media.ImageBrush(new System.Windows.Media.Imaging.BitmapImage(new Uri(baseDir + "/Images/button_normal_Open.png", UriKind.Absolute))) { Stretch = Stretch.None, TileMode = TileMode.None };
                
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg("CheckLineItemVersions(): " + ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
            return result;
        }

        /// <summary>
        /// The string becomes an integer by removing the V or v and reading the parts between the
        /// separators (GetVersionNoFromParts). For example, "V2.1.3" and "v2,1,3" both give
        /// 2001003. An empty string gives 0.
        /// So does a string with neither "." nor ",". So does one with a separator but no V or v.
        /// </summary>
        private int GetVersionNoFromString(string sProjectVersion)
        {
            int iVersionsNo = 0;
            try
            {

                // A null string passes this test and then fails at Contains with a
                // NullReferenceException, which the catch turns into a message and a result of 0.
                if (sProjectVersion != "")
                {


                    // A dot takes precedence: a string with both "." and "," is split on dots
                    // only, so a comma stays inside a part and makes Convert.ToInt32 throw.
                    if (sProjectVersion.Contains("."))
                    {
                        if (sProjectVersion.Contains("V"))
                            iVersionsNo = GetVersionNoFromParts(sProjectVersion.Replace("V", "").Split('.'));
                        // A string holding both "V" and "v" keeps one of the letters after either
                        // replacement, so conversion throws and 0 is returned after the error
                        // message. Other stray text, such as "V2.1 beta", or a trailing separator,
                        // such as "V2.1.", which leaves an empty part, also ends in 0.
                        if (sProjectVersion.Contains("v"))
                            iVersionsNo = GetVersionNoFromParts(sProjectVersion.Replace("v", "").Split('.'));

                    }
                    else if (sProjectVersion.Contains(","))
                    {
                        if (sProjectVersion.Contains("V"))
                            iVersionsNo = GetVersionNoFromParts(sProjectVersion.Replace("V", "").Split(','));
                        if (sProjectVersion.Contains("v"))
                            iVersionsNo = GetVersionNoFromParts(sProjectVersion.Replace("v", "").Split(','));
                    }
                }

            }
            catch (Exception ex)
            {
                // This catch also receives the FormatException or OverflowException raised by
                // Convert.ToInt32 in GetVersionNoFromParts, so every bad part shows a message box.
                frmMessageBox.ShowMsg("GetVersionNoFromString(): " + ex.ToString(), "Sizing Selection Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
            return iVersionsNo;
        }

        /// <summary>
        /// Each of the first three parts takes three digits, so "2.1.10" (2001010) ranks above
        /// "2.1.3" (2001003), and a missing part counts as 0: "2.1" equals "2.1.0".
        /// </summary>
        private int GetVersionNoFromParts(string[] sParts)
        {
            int iVersionsNo = 0;
            // Multiplying before adding means the first part ends up scaled by 1,000,000. Trace
            // for "2.1": 0 becomes 2, then 2000 plus 1 gives 2001, then 2001000 with no third
            // part.
            for (int i = 0; i < 3; i++)
            {
                iVersionsNo = iVersionsNo * 1000;
                if (i < sParts.Length)
                    iVersionsNo = iVersionsNo + Convert.ToInt32(sParts[i]);
            }
            return iVersionsNo;
        }


        /// <summary>
        /// Centers the window on the monitor holding its handle, then adds the shifts. ActualWidth
        /// and ActualHeight stay 0 until WPF has laid the window out, so an earlier call puts the
        /// window's top-left corner at the monitor center. Example: a monitor at X 1920 and 1920
        /// wide with an 800-wide window gives Left = 1920 + 560 = 2480.
        /// </summary>
        public static void PostitionWindowOnScreen(Window window, double horizontalShift = 0, double verticalShift = 0)
        {
            System.Windows.Forms.Screen currentScreen = System.Windows.Forms.Screen.FromHandle(new System.Windows.Interop.WindowInteropHelper(window).Handle);

           window.Left = currentScreen.Bounds.X + (currentScreen.Bounds.Width - window.ActualWidth) / 2 + horizontalShift;
            window.Top = currentScreen.Bounds.Y + (currentScreen.Bounds.Height - window.ActualHeight) / 2 + verticalShift;
        }




    }
}
