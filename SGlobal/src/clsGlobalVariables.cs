using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Shapes;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Configuration;
using System.Runtime.InteropServices;
using SGlobal.Properties;

namespace SGlobal
{
    public class clsGlobalVariables
    {
        /// <summary>
        /// Every DllImport below repeats this absolute path literally, so the native library must
        /// be installed at this exact location; the constant is not used by them.
        /// </summary>
        private const string Path = "C:\\Bratemex GmbH\\ValvePilot\\IF97BO.dll";

        //------------------Variable region-------------//
        public static int G_iProjectMode = (int) eProjectMode.Basic_Mode;
        public static string G_sAppTitle = "Bratemex";
        public static string G_sOtherDesc = "Other";
        public static double G_dKinameticViscosity = 0;
        //------------------End of Variable region-------------------------------//

        public int iLanguageId = 1; //1- English ,2- Metric
        public string sDBPath = System.Windows.Forms.Application.StartupPath;

        public bool isUpdateClosedMan = false;
        public static clsGlobalVariables objclsGlobalVariables; //Instance of clsGlobalVariables
        public OleDbConnection objOleDbConnInput; // Database Connection for Input Table
        public OleDbConnection objOleDbConnLibrary; //Database Connection for Library Tables
        public OleDbConnection objOleDbConnProject; //Database Connection for Project Table
        public string sProjectFilePath; //To store the current Porject Path
        public string sInputConnString; //Connection string to Default Database
        public string sLibraryConnString; //Connection string to Library Database
        public string sAppCntrlConStr; // Connecion string to AppCtrl File in System
        public string sVeriantGeneratorConnStr; // Connection string to Variant Generator File in System
        public string sSqlDBConnStr; // Connection string to Sql Database.
        public string sExclLibraryConnStr; //Connection string to Library Database  while exporting to excel file
        public string sProjectConnString; //Connection string to Project Database file
        public string sPrefConnString; //Connection string to  Preferences Database file

        #region Project Global Variable region
        public string G_sProjectName = string.Empty; // Variable to store Project Name
        public string G_sProjectFileName = string.Empty; //Variable to store Project File Name
        public bool G_bIsLineItemSaved = true; //variable to store Line Item Save status
        public bool G_bIsdataSaved = true; //variable to store application Save status
        public DateTime G_dRevisionDate = DateTime.Now; //Variable to save the revision date
        public string G_sNewProjectFilePath = "";
        public string ExceptionMessage; //Variable to store the Error Message
        public string G_sErrorTitle; //variable to store the Error Title		
        public short G_LanguageID; 
        public int G_iLineID; //Variable to store the Current Line Item
        public bool G_bIsDataChanged; //variable to store Project Data change status
        public bool G_bIsProjectOpen; //variable to store Project opened status
        public int G_iRevisionID; //Variable to store curent Revision ID
        public bool G_bIsSaveAsRev; //variable to store saveAsRevision status
        public string G_sRevisionComment; //variable to store the Revision Comment

        //ExpertPlusParameter Setting page variables
        public string G_sSCFirstHeading;
        public string G_sSCSecondHeading;
        public string G_sSCThirdHeading;
        public string G_sSCFourthHeading;
        public string G_sSCFifthHeading;

        //Calculation Parameter Global variables
        public double G_dDefaultMaxDesignTemperature; //variable to store MaxDesignTemp value
        public double G_dDefaultDesignPressure;//variable to store MaxDesignpressure value
        public double G_dDefaultMinDesignTemperature;//variable to store MinDesignTemp value
        public string G_sVCVTVolCalculation;//variable to store VCVTVol Calculation value
        public int G_iVCVTVolCalculationID;//variable to store VCVTVol Calculation ValueID
        public string G_sDetectingPoint;//variable to store Detecting point value
        public int G_iDetectingPointID;//variable to store Detecting point valueID
        public string G_sDefaultAirConnection;//variable to store default air Connection value
        public int G_iDefaultAirConnectionID;//variable to store default air connection ValueID
        public string G_sDefaultElectConnection;//variable to store default Electrical Connection value
        public int G_iDefaultElectConnectionID;//variable to store default Electrical Connection valueID
        public double G_dDefaultMaxLiquidVelocity;//variable to store Max Liquid Velocity value
        public double G_dDefaultPreliminaryFL;//variable to store Preliminary FL value
        public double G_dDefaultCVOversizeFactor;//variable to store CV Oversize Factor value
        public double G_dDefaultMinSoundLevel;//variable to store Min Sound Level value
        public double G_dDefaultMaxSoundLevel;//variable to store Max Sound Level value
        public string G_sDefaultSoundLevTolerance;//variable to store Default Sound Level Tolerance value
        public int G_iDefaultPrintInfoMessages;//variable to store Default Print Info Message

        public string G_sVersion; //variable to store the Version of the Application instaneously
        public string G_sAppVersion; //variable to store the Application Version value
        public string G_sProductDBVersion; //variable to store the DB version value
        public string G_sValveFinderDBversion; //variable to store the options DB version value
        public string G_strEnglish = string.Empty; // variable to store english unit
        public string G_strMetric = string.Empty;  //variable to store metric unit
        public bool G_bIsAppToBeRestared; // variable to check whether restart of the Application is required or not
        public bool bIsvalvefinderEnabled; // variable to check whether if Library is exist inthe prefered lanaguage or not
        public string sCultureSymbol = string.Empty; // variable to store current culture like 'en-US','ru-Ru'
        public string sMachineCultureSymbol = string.Empty; // variable to store current machine culture like 'en-US','ru-Ru'
        public System.Globalization.CultureInfo myCultureInfo; // variable to store myculture 
        public System.Globalization.CultureInfo CurrentCulture; // variable to store MachineCulture info
        public System.Globalization.CultureInfo PrefLangCurrentCulture; //Culture of the Machine
        public System.Globalization.CultureInfo PrefmyLangCultureInfo; // Culture setting of the user(preferences)
        public string sPrefLangCultureSymbol;  // variable to store culture of Person like  'en-US','ru-Ru'
        public string sPrefCultureLanguage; // both above used in preferences page
        public string WarningsId = string.Empty; // variable used in warning screen
        public string sOperatingSystem = string.Empty; //variable store the operating system
        public string sSelectedLineItem = string.Empty;  //variable store the selecteditem
        public string sSelectedLineItemText = string.Empty; //variable store the selecteditem 
        #endregion

        #region Sizing Page Variable Region

      
        /// <summary>
        /// Fixed at three entries, matching the Min, Norm and Max conditions used throughout
        /// sizing.
        /// </summary>
        public double[] dConvertedFlowRate = new double[3]; //normal temp from selected temp
        public double dDensityForFlowUom; // variable to store Density for flow UOM
        public double dZfactor; // variable to store the ZFactor
        public bool bQuickSizing; // variable to get the Quick Sizing operation

        public bool bIsLoadProject; // variable to get whether PRoject is already loaded or not when workflow starts
        public bool bIsDeleteLineItem; // variable to get whether the line Item is in deleted stage or not
        public bool bIsLineItemSaved; // variable to get whether Line Item is saved or not
        public bool bIscmbLineItemSavedChange;//variable to store the combobox saved change
        public bool bSavedAsRevision;//variable to store the combobox saved change
        public bool bSaveAsCompareRevision;//variable to store compare revision change

        /// <summary>
        /// To overcome the application from freezing with the below condition 
        /// (0r) product sizing(Save As Revision is clicked) (or) product sizing(vCompareRevision == true)
        /// we declared the below Boolean Variable
        /// </summary>
        public bool bIsDataSaved;//variable to store whether the data is saved or not to overcome application Freeze


        public double G_dValveKvs; // variable to store the Kvs value
        public double G_dCustP2Norm; // variable to store the CustP2Norm
        public double G_dCustP2Min; // variable to store the CustP2min
        public double G_dCustP2Max; // variable to store the CustP2Max
        public double G_dValveInletPres; // variable to store the Valve inlet pressure
        public double G_dValveOutletPres; // variable to store the valve Outlet pressure
        public bool bIquaroDorDataLoaded; // variable to inform about the flag sizing page loaded or not

        public float fNoise; // variable to store Noise value

        public bool IsPressLossPerformed; // variable to check whether pressure loss performed or not

        #endregion

        #region DLL import
        //------------DLL import region-------------------------------------//
        [DllImport("C:\\Bratemex GmbH\\ValvePilot\\IF97BO.dll")]
        public static extern double VBPT(ref double p, ref double t);
        [DllImport("C:\\Bratemex GmbH\\ValvePilot\\IF97BO.dll")]
        public static extern double HBPT(ref double p, ref double t);
        [DllImport("C:\\Bratemex GmbH\\ValvePilot\\IF97BO.dll")]
        public static extern double PBT(ref double t);
        [DllImport("C:\\Bratemex GmbH\\ValvePilot\\IF97BO.dll")]
        public static extern double TBP(ref double p);
        [DllImport("C:\\Bratemex GmbH\\ValvePilot\\IF97BO.dll")]
        public static extern double TBPH(ref double p, ref double h);
        [DllImport("C:\\Bratemex GmbH\\ValvePilot\\IF97BO.dll")]
        public static extern double TOP(ref double p);
        [DllImport("C:\\Bratemex GmbH\\ValvePilot\\IF97BO.dll")]
        public static extern double HBPX(ref double p, ref double x);
        [DllImport("C:\\Bratemex GmbH\\ValvePilot\\IF97BO.dll")]
        public static extern double TBPV(ref double p, ref double v);
        [DllImport("C:\\Bratemex GmbH\\ValvePilot\\IF97BO.dll")]
        public static extern double H1BP(ref double p);
        [DllImport("C:\\Bratemex GmbH\\ValvePilot\\IF97BO.dll")]
        public static extern double H2BP(ref double p);
        [DllImport("C:\\Bratemex GmbH\\ValvePilot\\IF97BO.dll")]
        public static extern double H1BT(ref double t);
        [DllImport("C:\\Bratemex GmbH\\ValvePilot\\IF97BO.dll")]
        public static extern double CPBPT(ref double p, ref double t);
        [DllImport("C:\\Bratemex GmbH\\ValvePilot\\IF97BO.dll")]
        public static extern double CVBPT(ref double p, ref double t);
        [DllImport("C:\\Bratemex GmbH\\ValvePilot\\IF97BO.dll")]
        public static extern double VNUBPT(ref double p, ref double t);
        [DllImport("C:\\Bratemex GmbH\\ValvePilot\\IF97BO.dll")]
        public static extern double DBPT(ref double p, ref double t);
        [DllImport("C:\\Bratemex GmbH\\ValvePilot\\IF97BO.dll")]
        public static extern double PBVH(ref double v, ref double h);
        [DllImport("C:\\Bratemex GmbH\\ValvePilot\\IF97BO.dll")]
        public static extern double POVH(ref double v, ref double h);
        [DllImport("C:\\Bratemex GmbH\\ValvePilot\\IF97BO.dll")]
        public static extern double PBTHZ(ref double t, ref double h);
        [DllImport("C:\\Bratemex GmbH\\ValvePilot\\IF97BO.dll")]
        public static extern double PBTH(ref double t, ref double h);
        [DllImport("C:\\Bratemex GmbH\\ValvePilot\\IF97BO.dll")]
        public static extern double VBPH(ref double v, ref double h);
        [DllImport("C:\\Bratemex GmbH\\ValvePilot\\IF97BO.dll")]
        public static extern double V1BP(ref double p);
        [DllImport("C:\\Bratemex GmbH\\ValvePilot\\IF97BO.dll")]
        public static extern double V2BP(ref double p);
        [DllImport("C:\\Bratemex GmbH\\ValvePilot\\IF97BO.dll")]
        public static extern double PBTV(ref double t, ref double v);

        [DllImport("C:\\Bratemex GmbH\\ValvePilot\\IF97BO.dll")]
        public static extern double XBPH(ref double p, ref double h);
        [DllImport("C:\\Bratemex GmbH\\ValvePilot\\IF97BO.dll")]
        public static extern double VBPX(ref double p, ref double x);
        [DllImport("C:\\Bratemex GmbH\\ValvePilot\\IF97BO.dll")]
        public static extern double VOPT(ref double p, ref double t);
        //------------End of DLL import region------------------------------//
        #endregion DLL import

        #region default Variable region
        //------------Constructor Region-----------------------------//
        private clsGlobalVariables()
        {
            #region Setting Default Culture
            // Runs first so CurrentCulture holds the machine culture before any code switches the
            // thread to en-US; ResetMachineCurrentCulture restores from it.
            GetMachineCurrentCulture();
            #endregion

            #region Setting Default Global Variable values
           
            G_sDetectingPoint = "Outlet of Air Set";
            G_sDefaultAirConnection = "NPT";
            G_sDefaultElectConnection = ".5 Inch NPTF";

            // Reads the static G_sAppTitle, so changing the title after construction does not
            // update this error title.
            G_sErrorTitle = G_sAppTitle + " Error...";
            G_LanguageID = 1;
            G_sSCFirstHeading = "Max";
            G_sSCSecondHeading = "Norm";
            G_sSCThirdHeading = "Min";
            G_sSCFourthHeading = "Cond4";
            G_sSCFifthHeading = "Cond5";

            //Calculation Parameter page variables

            G_dDefaultMaxLiquidVelocity = 33;
            G_dDefaultPreliminaryFL = 0.9;
            G_dDefaultCVOversizeFactor = 1;
            G_dDefaultMinSoundLevel = 70;
            G_dDefaultMaxSoundLevel = 85;
            G_sDefaultSoundLevTolerance = "IEC";
            G_iDefaultPrintInfoMessages = 1;
            G_iVCVTVolCalculationID = 0;
            G_iDefaultAirConnectionID = 0;
            G_iDefaultElectConnectionID = 0;
            G_iDetectingPointID = 0;
            #endregion
            // sDBPath is the executable's startup folder, so the main database must sit beside the
            // program.
            sInputConnString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + sDBPath + "\\Bratemex_DB.mdb;JET OLEDB:Database Password=<database-password>;";
            // The preferences file lives under the user's documents folder, so each Windows user
            // has separate preferences.
            sPrefConnString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Environment.GetFolderPath(Environment.SpecialFolder.Personal).ToString() + "\\ValvePilot\\Preferences\\BratemexPreferences.mdb;User Id=;Password=;";
            sAppCntrlConStr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + sDBPath + "\\BrateMexApp.cntrl;User Id=;Password=;";
            // The indexer returns null when the ReleaseType key is absent, and ToString on it then
            // throws, failing construction.
            string releaseType = ConfigurationSettings.AppSettings["ReleaseType"].ToString();
            // An empty ReleaseType leaves sSqlDBConnStr null; any value other than "Test" selects
            // the live catalog.
            if (releaseType != string.Empty)
            {
                if (releaseType == "Test")
                {
                    // for Testing
                    sSqlDBConnStr = @"Data Source=dbserver.example\SQLEXPRESS;Initial Catalog=ValvePilotTest;User ID=<db-user>;Password=<db-password>;";
                }
                else
                {
                    // for live
                    sSqlDBConnStr = @"Data Source=dbserver.example\SQLEXPRESS;Initial Catalog=ValvePilot;User ID=<db-user>;Password=<db-password>;";
                }
            }
        }
        #endregion default Variable region

        #region Sigleton static class region
        /// <summary>
        /// Simple Singleton class for Valve Finder
        /// </summary>
        public sealed class ValveFinder
        {
            private static ValveFinder _Instance = null;

            public static ValveFinder Instance()
            {
                // Lazy creation without locking; meant to be called from the UI thread only.
                if (_Instance == null)
                    _Instance = new ValveFinder();
                return _Instance;
            }

            public string sMaterial
            {
                get;
                set;
            }

            public string sConnection
            {
                get;
                set;
            }

            public string sType
            {
                get;
                set;
            }

            public string sArticle
            {
                get;
                set;
            }

            public double dVfKvs
            {
                get;
                set;
            }

            public double dMaxValvePressuer
            {
                get;
                set;
            }

            public int iRegulatorType
            {
                get;
                set;
            }

            public double dInletPressuer
            {
                get;
                set;
            }


            public string sArticleDescription
            {
                get;
                set;
            }

            public double dPressRetingInOutMax
            {
                get;
                set;
            }

            public string sElastomers
            {
                get;
                set;
            }

            public double dMaxTemp
            {
                get;
                set;
            }

            public double dReductionRatio
            {
                get;
                set;
            }

            public double dOutletPressuer
            {
                get;
                set;
            }

            public int iValveSize
            {
                get;
                set;
            }

            public string sArtDescKvs
            {
                get;
                set;
            }

            public double dPrevKvs
            {
                get;
                set;
            }

            public string sCategories
            {
                get;
                set;
            }

            public string sSelectedArticle
            {
                get;
                set;
            }
        }
        #endregion

        #region GetSigleton static class Instance
        /// <summary>
        /// To Initialize the clsGlobalVariables Class instance
        /// </summary>
        public static void GetclsGlobalVariablesInstance()
        {
            // Lock the object while WFG Class instantiate
            object _lock = new object();
            lock (_lock)
            {
                // Callers must invoke this before touching objclsGlobalVariables, since instance
                // methods such as SetMyCulture and GetProjectFilePath read through the static
                // field rather than this.
                if (objclsGlobalVariables == null)
                {
                    // The lock object is created fresh on each call, so it excludes nothing; two
                    // threads could both see null and each construct an instance.
                    objclsGlobalVariables = new clsGlobalVariables();
                }
            }
        }
        #endregion

        #region Sizing Data Variable Region

        public class Sizing
        {
            public int iLaminorCount;

            #region Fluid Details variables
            public static string G_sInputFluidType = string.Empty;
            public static string G_sOutputFluidType = string.Empty;
            public static string G_sFluidName = string.Empty;
            public static string G_sOtherFluidName = string.Empty;
            public static string G_sFluidId = string.Empty;
            public static string G_sPrevFluidId = string.Empty;
            #endregion

            #region Operating Conditions
           
            public static string G_sInletPressureUOM = string.Empty; // variable to store Inlet Pressure UOM
            public static string G_sOutletPressureUOM = string.Empty; // variable to store Outlet Pressure UOM
            public static string G_sTemperatureUOM = string.Empty; // variable to store Temperature UOM
            public static string G_sFlowrateUOM = string.Empty; // variable to store Flowrate UOM
            public static string G_sPipeSizeUOM = string.Empty; // variable to store PipeSize  UOM
            public static string G_sVelocityUOM = string.Empty; // variable to store velocity UOM
            public static string G_sRelDensityUOM = string.Empty; // variable to store RelDensity  UOM
            public static string G_sAbsoluteViscosityUOM = string.Empty; // variable to store AbsoluteViscosity  UOM
        
            public static string G_sInletPressureMin = string.Empty; // variable to store Inlet Pressure Min
            public static string G_sInletPressureNorm = string.Empty; // variable to store Inlet Pressure Norm
            public static string G_sInletPressureMax = string.Empty; // variable to store Inlet Pressure Max
            public static string G_sOutletPressureMin = string.Empty; // variable to store Outlet Pressure Min
            public static string G_sOutletPressureNorm = string.Empty; // variable to store Outlet Pressure Norm
            public static string G_sOutletPressureMax = string.Empty; // variable to store Outlet Pressure Max
            public static string G_sTemperatureMin = string.Empty; // variable to store Temperature Min
            public static string G_sTemperatureNorm = string.Empty; // variable to store Temperature Norm
            public static string G_sTemperatureMax = string.Empty; // variable to store Temperature Max
            public static string G_sFlowrateMin = string.Empty; // variable to store FlowRate Min
            public static string G_sFlowrateNorm = string.Empty; // variable to store FlowRate Norm
            public static string G_sFlowrateMax = string.Empty; // variable to store FlowRate Max
            public static string G_sVapourPressureMin = string.Empty; // variable to store Vapour Pressure Min
            public static string G_sVapourPressureNorm = string.Empty; // variable to store Vapour Pressure Norm
            public static string G_sVapourPressureMax = string.Empty; // variable to store Vapour Pressure Max
            public static string G_sCriticalPressureMin = string.Empty; // variable to store Critical Pressure Min
            public static string G_sCriticalPressureNorm = string.Empty; // variable to store Critical Pressure Norm
            public static string G_sCriticalPressureMax = string.Empty; // variable to store Critical Pressure Max
            public static string G_sSpecificHeatRatioMin = string.Empty; // variable to store Specific Heat Ratio Min
            public static string G_sSpecificHeatRatioNorm = string.Empty; // variable to store Specific Heat Ratio Norm
            public static string G_sSpecificHeatRatioMax = string.Empty; // variable to store Specific Heat Ratio Max
            public static string G_sMolecularWtMin = string.Empty; // variable to store Molecular Wt Min
            public static string G_sMolecularWtNorm = string.Empty; // variable to store Molecular Wt Norm
            public static string G_sMolecularWtMax = string.Empty; // variable to store Molecular Wt Max
            public static string G_sCompressZMin = string.Empty; // variable to store CompressZ Min
            public static string G_sCompressZNorm = string.Empty; // variable to store CompressZ Norm
            public static string G_sCompressZMax = string.Empty; // variable to store CompressZ Max
            public static string G_sViscosityMin = string.Empty; // variable to store Viscosity Min
            public static string G_sViscosityNorm = string.Empty; // variable to store Viscosity Norm
            public static string G_sViscosityMax = string.Empty; // variable to store Viscosity Max
            public static string G_sRelativeDensityMax = string.Empty; // variable to store Relative Density Max
            public static string G_sRelativeDensityMin = string.Empty; // variable to store Relative Density Min
            public static string G_sRelativeDensityNorm = string.Empty; // variable to store Relative Density Norm
            #endregion
            #region Sizing Coefficents

            public static string G_sVelocityLimitMax = string.Empty; // variable to store Veloctiy Limit Max
            public static string G_sVelocityLimitMin = string.Empty; // variable to store VelocityLimit min 

            /// <summary>
            /// PipeSizeMax and PipeSizeMin is the Common Variable Used in both Valve Finder and Sizing
            /// </summary>
            public static string G_sPipeSizeMax = string.Empty; // variable to store PipeSize Max
            public static string G_sPipeSizeMin = string.Empty; // variable to store PipeSize Min

            public static string G_sCvMin = string.Empty; // variable to store Cv Min
            public static string G_sCvNorm = string.Empty; // variable to store Cv Norm
            public static string G_sCvMax = string.Empty; // variable to store Cv Max
            public static string G_sKvMin = string.Empty; // variable to store Kv Min
            public static string G_sKvNorm = string.Empty; // variable to store Kv Norm
            public static string G_sKvMax = string.Empty; // variable to store Kv Max

            /// <summary>
            /// Used In valve Finder only G_sCvsMin Max and Norm
            /// </summary>
            public static string G_sKvsMin = string.Empty; // variable to store Kvs Min
            public static string G_sKvsNorm = string.Empty; // variable to store Kvs Norm
            public static string G_sKvsMax = string.Empty; // variable to store Kvs Max
            public static string G_sCvsMin = string.Empty; // variable to store Cvs Min
            public static string G_sCvsNorm = string.Empty; // variable to store Cvs Norm
            public static string G_sCvsMax = string.Empty; // variable to store Cvs Max
           
            /// <summary>
            ///Used In valve Finder only G_sNoiseMin Max and Norm
            /// </summary>
            public static string G_sNoiseMin = string.Empty; // variable to store Noise Min
            public static string G_sNoiseNorm = string.Empty; // variable to store Noise Norm
            public static string G_sNoiseMax = string.Empty; // variable to store Noise Max

            public static string G_sNoiseMinValue = string.Empty;// variable to store NoiseMin Value
            public static string G_sNoiseNormValue = string.Empty; // variable to store Noise Norm Value
            public static string G_sNoiseMaxValue = string.Empty; // variable to store Noise Max Value

            /// <summary>
            ///Used In valve Finder only G_sInletVelocityMin Max and Norm
            /// </summary>
            public static string G_sInletVelocityMin = string.Empty; // variable to store Dim Inletvelocity Min
            public static string G_sInletVelocityNorm = string.Empty; // variable to store Dim Inlet velocity Norm
            public static string G_sInletVelocityMax = string.Empty; // variable to store Dim Inlet Velocity Max

            /// <summary>
            /// Used In valve Finder only G_sOutletVelocityMin Max and Norm
            /// </summary>
            public static string G_sOutletVelocityMin = string.Empty; // variable to store Outlet Veloctiy Min
            public static string G_sOutletVelocityNorm = string.Empty; // variable to store Outlet velocity Norm
            public static string G_sOutletVelocityMax = string.Empty; // variable to store Outlet velocity Max

            /// <summary>
            /// Used In valve Finder only G_sInletFlangeDiameterMin Max and Norm
            /// </summary>
            public static string G_sInletFlangeDiameterMin = string.Empty; // variable to store inlet flange diameter Min
            public static string G_sInletFlangeDiameterNorm = string.Empty; // variable to store inlet flange diameter Norm
            public static string G_sInletFlangeDiameterMax = string.Empty; // variable to store inlet flange diameter Max

            /// <summary>
            /// Used In valve Finder only G_sOutletFlangeDiameterMin Max and Norm
            /// </summary>
            public static string G_sOutletFlangeDiameterMin = string.Empty; // variable to store outlet flange diameter Min
            public static string G_sOutletFlangeDiameterNorm = string.Empty; // variable to store outlet flange diameter Norm
            public static string G_sOutletFlangeDiameterMax = string.Empty; // variable to store outlet flange diameter Max

            /// <summary>
            /// Used In valve Finder only G_sFlashingMin Max and Norm
            /// </summary>
            public static string G_sFlashingMin = string.Empty; // variable to store flashing Min
            public static string G_sFlashingNorm = string.Empty; // variable to store flashing Norm
            public static string G_sFlashingMax = string.Empty; // variable to store flashing Max


            public static double G_dKinameticViscosityMin = 0;
            public static double G_dKinameticViscosityNorm = 0;
            public static double G_dKinameticViscosityMax = 0;

            /// <summary>
            /// if its 1 then Velocity Limit else Pipe Size
            /// </summary>
            public static string G_sIsSelected_VelocityLimitOrPipeSize = string.Empty;

            public static string G_sTagDescription = string.Empty; // variable to store the tag description
            public static bool G_bIsRecalculate = false; // variable to decide whether to recalculate

            #endregion Sizing Coefficents
            #region Warning Variables
            public static string G_sCavitationMin = string.Empty;
            public static string G_sCavitationNorm = string.Empty;
            public static string G_sCavitationMax = string.Empty;

            /// <summary>
            /// To store warning variables which is used to create excel
            /// </summary>
			public static string G_sWarningMin = string.Empty; // variable to store the warning data min
            public static string G_sWarningNorm = string.Empty; // variable to store the warning data Norm
            public static string G_sWarningMax = string.Empty; // variable to store the warning data Max
            
            public static string G_sWarningMessage = string.Empty; // variable to store Warning Message which is used in excel
           
            #endregion Warning variables

            /// <summary>
            /// Fields related to line item Result Generation in Excel
            /// </summary>
            public static string G_sPipeExtension = string.Empty;
            public static string G_sReductionRatio = string.Empty;
            public static string G_sReductionRatioMin = string.Empty;
            public static string G_sReductionRatioNorm = string.Empty;
            public static string G_sReductionRatioMax = string.Empty;

            public static string G_sFlangeInletVelocityMin = string.Empty;
            public static string G_sFlangeInletVelocityNorm = string.Empty;
            public static string G_sFlangeInletVelocityMax = string.Empty;

            public static string G_sFlangeOutletVelocityMin = string.Empty;
            public static string G_sFlangeOutletVelocityNorm = string.Empty;
            public static string G_sFlangeOutletVelocityMax = string.Empty;

            public static bool G_bIsExcelCreate = false; // variable to decide whether to create excel or not

            public static string G_sLaminarMin = string.Empty;
            public static string G_sLaminarNorm = string.Empty;
            public static string G_sLaminarMax = string.Empty;
            public static bool G_bIsUserChange = false;

            /// <summary>
            /// Flow state stored in FlowStateCondition; equals the database id of "critical".
            /// </summary>
            public enum e_FlowState
            {
                Choked = 13
            }

            /// <summary>
            /// Database cage-type id of the multi-stage low-dB cage.
            /// </summary>
            public enum e_cageType
            {
                Lowdb = 110
            }
        }
        #endregion Sizing Data variables

        #region Safety valve Variable Region
        public class SafetyValve
        {
            public static string sPsvMin = string.Empty;
            public static string sPsvNorm = string.Empty;
            public static string sPsvMax = string.Empty;
            public static string sQsvMin = string.Empty;
            public static string sQsvNorm = string.Empty;
            public static string sQsvMax = string.Empty;
            public static double dMax = 0;
            public static Boolean IsPEDSaved = false;
            public static Boolean IsPEDCalculated = false;
            public static Boolean IsSRVCalculated = false;
        }
        public class PED
        {
            public string sArticalNumber = string.Empty;
            public string sDiagram = string.Empty;
            public string sDeviceSafetyFun = string.Empty;
            public string sGasorLiquid= string.Empty;
            public string sPressurePN= string.Empty;
            public string sPressurePNUOM= string.Empty;
            public string sTemperature= string.Empty;
            public string sTemperatureUOM= string.Empty;
            public string sNominalDiameter= string.Empty;
            public string sNominalDiameterUOM= string.Empty;
            public string sPressureChamberVolume= string.Empty;
            public bool bIsPEDExist;
            public int iGroup;

            public string sPEDCategory= string.Empty;
            public string sPEDCategoryMsg = string.Empty;
            public string sCode= string.Empty;
            public string sPEDText = string.Empty;

            #region Sigleton static class region
            /// <summary>
            /// Simple Singleton instance for PED
            /// </summary>
            private static PED vInstancePED = null;
            #endregion

            #region GetSigleton static class Instance
            /// <summary>
            /// To Initialize the PED Class instance
            /// </summary>
            public static PED InstancePED()
            {
                // Lazy, unsynchronized; every caller shares this one PED object, so its fields
                // carry over between uses.
                if (vInstancePED == null)
                    vInstancePED = new PED();
                return vInstancePED;
            }
            #endregion
        }


        #endregion

        #region Pressure Loss variables
        public class PressureLoss
        {

            #region Sigleton static class region
            /// <summary>
            /// Simple Singleton instance for Pressure Loss
            /// </summary>
            private static PressureLoss vInstancePressureLoss = null;
            #endregion

            #region GetSigleton static class Instance
            /// <summary>
            /// To Initialize the PressureLoss Class instance
            /// </summary>
            public static PressureLoss InstancePressureLoss()
            {
                // Returns one shared instance, though all of the data fields below are static and
                // do not need it.
                if (vInstancePressureLoss == null)
                    vInstancePressureLoss = new PressureLoss();
                return vInstancePressureLoss;
            }
            #endregion

            public static string sFlowrateMin = string.Empty; // variable to store Flow rate min value
            public static string sFlowrateNorm = string.Empty; // variable to store Flow rate norm value
            public static string sFlowrateMax = string.Empty; // variable to store Flow rate max value
            public static string sPipeSize = string.Empty; // variable to store the Pipe Size
            public static string sPressureLossMin = string.Empty; // variable to store the pressure loss min
            public static string sPressureLoseNorm = string.Empty; // variable to store the pressure loss norm			
            public static string sPressureLoseMax = string.Empty; // variable to store the pressure loss max value
            public static string sMaxPermissibleMin = string.Empty; // variable to store the max permissible min
            public static string sMaxPermissibleNorm = string.Empty; // variable to store the max permissible Norm			
            public static string sMaxPermissibleMax = string.Empty; // variable to store the max permissible max value
            public static string skinematicViscosityMin = string.Empty; // variable to store the kinematic Viscosity min
            public static string skinematicViscosityNorm = string.Empty; // variable to store the kinematic Viscosity Norm			
            public static string skinematicViscosityMax = string.Empty; // variable to store the kinematic Viscosity max value
            public static string sDensityMin = string.Empty; // variable to store the density min
            public static string sDensityNorm = string.Empty; // variable to store the density Norm		
            public static string sDensityMax = string.Empty; // variable to store the density max value
            public static string sInletPressureMin = string.Empty; // variable to store the inlet pressure min value
            public static string sInletPressureNorm = string.Empty; // variable to store the inlet pressure norm value
            public static string sInletPressureMax = string.Empty; // variable to store the inlet pressure max value
            public static string sWarningMin = string.Empty; // variable to store the warning min
            public static string sWarningNorm = string.Empty; // variable to store the warning norm		
            public static string sWarningMax = string.Empty; // variable to store the warning max
            /// <summary>
            /// Default text kept until a pressure loss calculation replaces it, so exports show
            /// this message when none has run.
            /// </summary>
            public static string sWarningMessage = @"Pressure Loss Calculation not performed."; // variable to store Warning Message which is used in excel
        }
        #endregion

        /// <summary>
        /// Project Mode enum values
        /// </summary>
        public enum eProjectMode 
        {
            Basic_Mode = 1,
            Expert_Mode = 2,
            Expert_Plus_Mode = 3,
            Sizing = 5
        }

        /// <summary>
        /// FluidNames enum values
        /// </summary>
        public enum e_FluidNames
        {
            Acetylene = 1, Air = 2, Ammonia = 3, Argon = 4, Benzene = 5, Isobutane = 6,
            n_Butane = 7, Isobutylene = 8, Carbon_dioxide = 9, Carbon_monoxide = 10,
            Chlorine = 11, Ethane = 12, Ethylene = 13, Fluorine = 14, Freon_11 = 15,
            Freon_12 = 16, Freon_13 = 17, Freon_22 = 18, Helium = 19, n_Heptane = 20,
            Hydrogen = 21, Hydrogen_chloride = 22, Hydrogen_fluoride = 23, Methane = 24,
            Methyl_chloride = 25, Natural_gas = 26, Neon = 27, Nitric_oxide = 28,
            Nitrogen = 29, Octane = 30, Oxygen = 31, Pentane = 32, Propane = 33,
            Propylene = 34, Saturated_steam = 35, Sulphur_dioxide = 36, Superheated_steam = 37,
            /// <summary>
            /// The values skip 41; keep the numbers fixed, since they may be stored or compared as
            /// integers.
            /// </summary>
            Water = 38, Water_Steam = 39, Steam = 40, Hydrocarbon_Oil = 42, Diesel_Oil = 43,
            Ethanol = 44, Ethylene_glycol_fl = 45, Ethylene_oxide = 46, Fuel_oil_EL = 47,
            Fuel_oil_L = 48, Fuel_oil_M = 49, Fuel_oil_S = 50, Gas = 51, Gasoline_95 = 52,
            Gasoline_98 = 53, Liquid = 54, Methanol = 55, Propanol = 56, Other = 57,mineral_oil=58
        }

        /// <summary>
        /// RegulatorType enum values
        /// </summary>
        public enum e_RegulatorType
        {
            /// <summary>
            /// These start at 101, so they cannot be confused with the small fluid type values.
            /// </summary>
            Pressure_Reducing_valve = 101, Back_Pressure_Regulator = 102, Safety_Relief_Valve = 103
        }

        /// <summary>
        /// Column indexes of the two cells a calculation row writes to Excel
        /// </summary>
        public const int excelCalArgument1 = 1;
        public const int excelCalArgument2 = 2;

        /// <summary>
        /// Liquid flow states for the noise calculation; 0 matches none of them
        /// </summary>
        public enum FlowStateCondition
        {
            NotCritical = 1, Flowing_Critical = 2, RaynoldsDecreased100 = 3, Resize = 4, Interpolated = 5
        }

        /// <summary>
        /// Reader ordinals of SELECT flid, xtid, fdid, rw, cvcurveid, KcLimitID FROM sizingdatalinks_c
        /// </summary>
        public enum eSizingDatalinks_Fields
        {
            Fl_Data_ID = 0, Xt_Data_ID = 1, FD_Data_ID = 2, RW = 3, CvCurveID = 4, KcLimitID = 5
        }

        /// <summary>
        /// FluidType enum values
        /// </summary>
        public enum e_FluidType
        {
            Liquid = 1, Gas = 2, Steam = 3, TwoPhase = 4, Water = 5,
            /// <summary>
            /// Further fluid type names that the sizing window compares with or assigns to
            /// Sizing.G_sInputFluidType by name.
            /// </summary>
            Is2Phase = 10, IsLiquid = 11,
            IsLiquidFlashingFromLiquid = 12, IsTwoPhase = 13, GAS = 14, GAS_NITROGEN = 15,
            LiquidVapour = 17, Saturated = 18, Liquid_Condensing = 19, Other = 20,
            VentingOfGas = 21, Vapour = 23, Unknown = 24, Liquid_Compressible = 25,
            Molten_Sulfur = 28, Supercritical = 29, Compressible = 30,
            Computable = 31, UnCompressible = 32, DualPhase = 33, Liquid1 = 34, Liquid2 = 35,
            LiquidCO2 = 36, L = 37, GasVapor = 38, RealSteam = 39, LiquidFromTwoPhase = 40,
            DirectSteam = 41, le_FTGas_Vapor = 42, le_FTLiquid = 43, le_FTSaturatedSliquids = 44,
            le_FTSuperHeatedSteam = 45, AMINE = 46, LIQUID = 47
        }

        /// <summary>
        /// Calculation type of the project mode combo's selected value
        /// </summary>
        public enum e_CaculationType
        {
            SizingCheck = 1, CalculateRatedCapacity = 2, CalculateRequiredSize = 3
        }

        /// <summary>
        /// Sizing type compared with G_iProjectMode
        /// </summary>
        public enum SizingType
        {
            Single = 1, Multi = 2, Compare = 3
        }

        /// <summary>
        /// UnitsFor values of the unit combos
        /// </summary>
        public enum e_CboProperty
        {
            GasFlow
        }

        /// <summary>
        /// Language names, as in the language columns of the database
        /// </summary>
        public enum Enum_Language
        {
            English = 1
        }

        /// <summary>
        /// Brush of an image file, as the window's image buttons use for their background
        /// </summary>
        public static System.Windows.Media.ImageBrush GetBrushImage(string sPath)
        {
            return new System.Windows.Media.ImageBrush
            {
                ImageSource = new System.Windows.Media.Imaging.BitmapImage(new Uri(sPath, UriKind.RelativeOrAbsolute)),
                Stretch = System.Windows.Media.Stretch.None,
                TileMode = System.Windows.Media.TileMode.None
            };
        }

        public class UserPreferances
        {
            #region Sigleton static class region
            /// <summary>
            /// Simple Singleton instance for User Preferences
            /// </summary>
            private static UserPreferances vInstance = null;

            #region GetSigleton static class Instance
            /// <summary>
            /// To Initialize the UserPreferances Class instance
            /// </summary>
            public static UserPreferances Instance()
            {
                // Unsynchronized lazy instance shared by every preferences reader.
                if (vInstance == null)
                    vInstance = new UserPreferances();
                return vInstance;
            }
            #endregion
            #endregion
            /// <summary>
            /// Country preferences
            /// </summary>
            public int iLanguageID
            {
                get;
                set;
            }
            /// <summary>
            /// Regulator
            /// </summary>
            public string sRegulatorID
            {
                get;
                set;
            }
            /// <summary>
            /// Application Mode
            /// </summary>
            public int iApplModeID = 0;
            /// <summary>
            /// Regulation Type
            /// </summary>
            public int iRegTypeID = 0;
            /// <summary>
            /// USER NAME
            /// </summary>
            public string sUserName
            {
                get;
                set;
            }
            /// <summary>
            /// COMPANY NAME
            /// </summary>
            public string sCompanyName
            {
                get;
                set;
            }


            /// <summary>
            /// LOCATION
            /// </summary>
            public string sUserLocation
            {
                get;
                set;
            }

            /// <summary>
            /// CONTACT
            /// </summary>
            public string sUserContact
            {
                get;
                set;
            }

            /// <summary>
            /// EMAIL
            /// </summary>
            public string sUserEmail
            {
                get;
                set;
            }

            /// <summary>
            ///G_sGasFlowRateUOM
            /// </summary>
            public string sGasFlowRateUOM
            {
                get;
                set;
            }

            /// <summary>
            ///G_sLiquidFlowRateUOM
            /// </summary>
            public string sLiquidFlowRateUOM
            {
                get;
                set;
            }

            /// <summary>
            ///   G_sPressureUOM
            /// </summary>
            public string sPressureUOM
            {
                get;
                set;
            }

            /// <summary>
            /// G_sTempreatureUOM
            /// </summary>
            public string sTempreatureUOM
            {
                get;
                set;
            }

            /// <summary>
            /// G_sPipeSizeUOM
            /// </summary>
            public string sPipeSizeUOM
            {
                get;
                set;
            }

            /// <summary>
            /// G_sVelocityUOM
            /// </summary>
            public string sVelocityUOM
            {
                get;
                set;
            }

            /// <summary>
            /// G_dAllowSPLdba
            /// </summary>
            public double dAllowSPLdba
            {
                get;
                set;
            }

            /// <summary>
            /// G_sApplicationModeID
            /// </summary>
            public string sApplicationModeID
            {
                get;
                set;
            }

            /// <summary>
            /// G_sSteamUOM
            /// </summary>
            public string sSteamUOM
            {
                get;
                set;
            }

            public bool bShowPrintDialougBox = false;
            public bool IsChangeApplicableOnRestart = false;
            public bool IsAppToBeRestarted = false;
        }


        /// <summary>
        /// To return the ProjectFilePath based on the sProjectFilePath
        /// </summary>
        /// <returns></returns>
        public string GetProjectFilePath()
        {
            // Assigns sProjectConnString as a side effect and returns it; sProjectFilePath must be
            // set first, otherwise the Data Source is empty.
            return objclsGlobalVariables.sProjectConnString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + objclsGlobalVariables.sProjectFilePath + ";User Id=;Password=;";
        }

        #region Culture Methods
        /// <summary>
        /// To Set the Global Culture in US English / Metric
        /// </summary>
        public void SetMyCulture()
        {
            // Always en-US regardless of the machine; the separators below are forced so numbers
            // parse and print as 1,234.5 and dates as 03/15/2024 in this thread.
            sCultureSymbol = "en-US"; //"de-DE" for metric          
                                          // Instantiate a new CultureInfo object based on the string.
            myCultureInfo = new System.Globalization.CultureInfo(objclsGlobalVariables.sCultureSymbol);

            // Set properties on the new CultureInfo.
            myCultureInfo.NumberFormat.NumberDecimalSeparator = ".";
            myCultureInfo.NumberFormat.NumberGroupSeparator = ",";
            myCultureInfo.DateTimeFormat.DateSeparator = "/";
            myCultureInfo.DateTimeFormat.ShortDatePattern = "MM/dd/yyyy";

            // Change the CurrentCulture of this thread to use these new settings.
            System.Threading.Thread.CurrentThread.CurrentCulture = objclsGlobalVariables.myCultureInfo;
        }

        /// <summary>
        /// Method to Reset the culture of the system previously used to the Current Thread.
        /// </summary>
        public void ResetMachineCurrentCulture()
        {
            // If GetMachineCurrentCulture never ran, CurrentCulture is null; in .NET Framework 4.0
            // assigning null here throws.
            System.Threading.Thread.CurrentThread.CurrentCulture = CurrentCulture;
        }

        /// <summary>
        /// Method to get the current culture used based on the system.
        /// </summary>
        public void GetMachineCurrentCulture()
        {
            CurrentCulture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // Stores the culture name, for example "de-DE", alongside the CultureInfo.
            sMachineCultureSymbol = System.Threading.Thread.CurrentThread.CurrentCulture.ToString();
        }
        #endregion
    }
}
