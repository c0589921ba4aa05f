// Stand-in for the application server's SOAP proxy (ValvePilotServiceNew.NordatorService). The server
// can't be had here, so the stand-in answers as a server that can't be reached: no database is
// connected, and every other call fails as an unreachable web service does.
using System.Data;
using System.Net;

namespace ValvePilotServiceNew
{
    public class NordatorService
    {
        /// <summary>Milliseconds a call may take, as on the generated proxy.</summary>
        public int Timeout { get; set; } = 100000;

        public bool isDBaseConnected(string sConnection)
        {
            return false;
        }

        public object GetSqlDBQueryValue(string sQuery, string sConnection) { throw Unreachable(); }

        public DataTable GetCompatibilityData(ref string sErrorMsg, string sConnection) { throw Unreachable(); }

        public string GetAppUpdates(string sVersion, ref string sMsg, string sConnection) { throw Unreachable(); }

        public string GetAppDBUpdates(string sVersion, ref string sMsg, string sConnection) { throw Unreachable(); }

        public string GetValveFinderUpdates(string sVersion, ref string sMsg, string sConnection) { throw Unreachable(); }

        public string GetSQLVersion(string sProcedure, string sConnection) { throw Unreachable(); }

        public string GetSeverDBVersion(string sProcedure, string sCurrentVersion, string sConnection) { throw Unreachable(); }

        private static WebException Unreachable()
        {
            return new WebException("Unable to connect to the application server.", WebExceptionStatus.ConnectFailure);
        }
    }
}
