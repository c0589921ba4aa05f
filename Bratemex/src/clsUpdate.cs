using System;
using SGlobal;

namespace Bratemex
{
    /// <summary>
    /// Asks the application server for pending updates of the program, the product database and
    /// the valve finder data, as the update windows do.
    /// </summary>
    class clsUpdate
    {
        /// <summary>
        /// True when the server reports no update for any of the three versions.
        /// </summary>
        public bool IsAllVersionUpdated()
        {
            string sMsg = "";
            ValvePilotServiceNew.NordatorService objWebService = clsObjectClass.objclsSplashScreen.objWebService;
            clsGlobalVariables objGlobal = clsGlobalVariables.objclsGlobalVariables;
            return objWebService.GetAppUpdates(objGlobal.G_sAppVersion, ref sMsg, objGlobal.sSqlDBConnStr) == ""
                && objWebService.GetAppDBUpdates(objGlobal.G_sProductDBVersion, ref sMsg, objGlobal.sSqlDBConnStr) == ""
                && objWebService.GetValveFinderUpdates(objGlobal.G_sValveFinderDBversion, ref sMsg, objGlobal.sSqlDBConnStr) == "";
        }
    }
}
