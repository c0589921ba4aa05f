/*
 * Holds one shared instance of each form and helper class in static fields, so code anywhere in
 * the program reaches the same object through clsObjectClass. Each _Instance method creates its
 * object only when the matching field is still null, and otherwise keeps the object already
 * stored. Every field starts as null, so a caller must run the matching _Instance method before
 * reading the field. None of these methods ever set a field back to null, so a field keeps its
 * object until other code clears it.
 */
using System;

namespace Bratemex
{
    class clsObjectClass
    {
        #region Public Members

        /// <summary>
        /// Shared helper that every clsUpgrade method uses for FillDataTable, ExecuteQuery and
        /// CloseConnection. clsCommon_Instance must have run before an upgrade starts; otherwise
        /// each of those calls ends in the upgrade's own catch block.
        /// </summary>
        public static SGlobal.clsCommon objCommon = null;

        public static frmSizingSelection objfrmSizingSelection = null;

        public static QuaroDor.clsUnitsConversion objclsUnitsConversion = null;

        public static clquaroDorSelection objclquaroDorSelection = null;

        public static frmFlangeHelper objfrmFlangeHelper = null;

        public static ClsFlangeHelper objClsFlangeHelper = null;

        public static clsSaveData objclsSaveData = null;

        public static frmLoadProject objFrmLoadProject = null;

        public static frmPressureLoss objfrmPressureLoss = null;

        public static clsExportTocsv objclsExportTocsv = null;

        public static clsSplashScreen objSplashScreen = null;

        public static QuaroDor.clsExcel objclsExcel = null;

        public static frmSafetyValve objfrmSafetyValve = null;

        public static frmDownload objfrmDownload = null;

        public static clsDownload objclsDownload = null;

        /// <summary>
        /// Instance that carries out the database schema upgrade through UpdateVersion.
        /// </summary>
        public static clsUpgrade objclsUpgrade = null;

        public static frmUpdateVersion objfrmUpdateVersion = null;

        public static frmSplashScreen objfrmSplashScreen = null;

        /// <summary>
        /// This field has the same type as objSplashScreen, but clsSplashScreen_Instance fills only
        /// this one.
        /// </summary>
        public static clsSplashScreen objclsSplashScreen = null;

        public static frmUpdate objfrmUpdate = null;

        public static clsUpdate objclsUpdate = null;

        public static frmDownLoadVF objfrmDownLoadVF = null;

        public static clsDownLoadVF objclsDownLoadVF = null;

        #endregion Public Members
        /// <summary>
        /// This class used to manage all the Object instance
        /// We must need to call following methods before using object to make sure that
        /// occupied memory will release after object closed
        /// </summary>

        #region Public Properties and Methods

        public static void frmSafetyValve_Instance()
        {
            // The first call builds the form. Every later call keeps whatever object the field
            // already holds, so repeated calls never create a second form.
            if (objfrmSafetyValve == null)
            {
                objfrmSafetyValve = new frmSafetyValve();
            }
        }

        /// <summary>
        /// Make insatnce of frmSizingSelection if not
        /// making new one
        /// </summary>
        public static void frmSizingSelection_Instance()
        {
            // Same lazy pattern as above: a new form is built only while objfrmSizingSelection is
            // null.
            if (objfrmSizingSelection == null)
            {
                objfrmSizingSelection = new frmSizingSelection();
            }
        }

        public static void clsExcel_Instance()
        {
            if (objclsExcel == null)
            {
                objclsExcel = new QuaroDor.clsExcel();
            }
        }

        public static void frmFlangeHelper_Instance()
        {
            if (objfrmFlangeHelper == null)
            {
                objfrmFlangeHelper = new frmFlangeHelper();
            }
        }

        /// <summary>
        /// This must run before any clsUpgrade method is called, since they all reach the database
        /// through objCommon.
        /// </summary>
        public static void clsCommon_Instance()
        {
            if (objCommon == null)
            {
                objCommon = new SGlobal.clsCommon();
            }
        }

        public static void clquaroDorSelection_Instance()
        {
            if (objclquaroDorSelection == null)
            {
                objclquaroDorSelection = new clquaroDorSelection();
            }
        }

        public static void frmSplashScreen_Instance()
        {
            if (objfrmSplashScreen == null)
            {
                objfrmSplashScreen = new frmSplashScreen();
            }
        }

        public static void clsSplashScreen_Instance()
        {
            if (objclsSplashScreen == null)
            {
                objclsSplashScreen = new clsSplashScreen();
            }
        }

        public static void frmDownload_Instance()
        {
            if (objfrmDownload == null)
            {
                objfrmDownload = new frmDownload();
            }
        }

        public static void clsDownload_Instance()
        {
            // Only the first call creates the object; later calls change nothing while the field
            // is set.
            if (objclsDownload == null)
            {
                objclsDownload = new clsDownload();
            }
        }

        public static void frmUpdate_Instance()
        {
            if (objfrmUpdate == null)
            {
                objfrmUpdate = new frmUpdate();
            }
        }

        public static void clsUpdate_Instance()
        {
            if (objclsUpdate == null)
            {
                objclsUpdate = new clsUpdate();
            }
        }

        public static void frmDownLoadVF_Instance()
        {
            if (objfrmDownLoadVF == null)
            {
                objfrmDownLoadVF = new frmDownLoadVF();
            }
        }

        public static void clsDownLoadVF_Instance()
        {
            if (objclsDownLoadVF == null)
            {
                objclsDownLoadVF = new clsDownLoadVF();
            }
        }

        public static void clsExportTocsv_Instance()
        {
            if (objclsExportTocsv == null)
            {
                objclsExportTocsv = new clsExportTocsv();
            }
        }

        public static void clsUnitsConversion_Instance()
        {
            if (objclsUnitsConversion == null)
            {
                // The units converter comes from the QuaroDor namespace, as clsExcel does, and is
                // created once like the others.
                objclsUnitsConversion = new QuaroDor.clsUnitsConversion();
            }
        }

        public static void ClsFlangeHelper_Instance()
        {
            if (objClsFlangeHelper == null)
            {
                objClsFlangeHelper = new ClsFlangeHelper();
            }
        }

        public static void clsSaveData_Instance()
        {
            if (objclsSaveData == null)
            {
                objclsSaveData = new clsSaveData();
            }
        }

        public static void frmLoadProject_Instance()
        {
            if (objFrmLoadProject == null)
            {
                objFrmLoadProject = new frmLoadProject();
            }
        }

        public static void frmPressureLoss_Instance()
        {
            if (objfrmPressureLoss == null)
            {
                objfrmPressureLoss = new frmPressureLoss();
            }
        }

        public static void clsUpgrade_Instance()
        {
            if (objclsUpgrade == null)
            {
                // Created on first request only. UpdateVersion can then be called on this shared
                // object as many times as needed.
                objclsUpgrade = new clsUpgrade();
            }
        }

        public static void frmUpdateVersion_Instance()
        {
            if (objfrmUpdateVersion == null)
            {
                // The application version is read once, when the form is first built. Later calls
                // reuse that form, so a version value set afterwards does not reach it.
                objfrmUpdateVersion = new frmUpdateVersion(SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sAppVersion);
            }
        }

        #endregion Public Properties and Methods

    }
}
