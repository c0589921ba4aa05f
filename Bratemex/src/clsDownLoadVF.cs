/*
 * Refreshes the local VeriantGenerator spreadsheet under sDBPath. It checks connectivity, backs
 * files up into a DatabaseBackUp subfolder, downloads a compressed copy from a configured site,
 * and expands it into place. DownloadFile saves the archive to the user's Documents folder and
 * Decompress reads it from that same path, so DownloadFile must run first. Both backup methods
 * pump the UI message queue before working and return a status string instead of throwing.
 */
using System;
using System.IO;
using System.Threading;
using System.Runtime.InteropServices;
using System.Windows.Threading;
using System.Windows.Forms;
using SGlobal;
using System.IO.Compression;
using System.Net;
using System.Net.NetworkInformation;
using System.Configuration;
using System.Security.Cryptography;

namespace Bratemex
{
    class clsDownLoadVF
    {

        static System.Threading.ThreadStart ts;
        static System.Threading.ThreadStart tsdispatcher;
        /// <summary>
        /// InternetGetConnectedState from wininet.dll reports whether the machine has an active
        /// connection; the flags it writes to Description are discarded.
        /// </summary>
        [DllImport("wininet.dll")]
        private extern static bool InternetGetConnectedState(out int Description, int ReservedValue);

        public static bool IsConnectedToInternet()
        {
            int Desc;
            return InternetGetConnectedState(out Desc, 0);
        }



        /// <summary>
        /// Moves the database, not just copies it: Bratemex_DB.mdb is copied over any earlier
        /// backup and then deleted, so after success no .mdb remains in sDBPath. It returns "Backup
        /// Complete..." even when there was no file, and "Error" on an exception.
        /// </summary>
        public string BackupDatabse()
        {
            string strRetVal = "";
            try
            {
                //To not stuck during long running process time
                Application.DoEvents();
                // Invoking an empty delegate at Background priority makes the WPF dispatcher first
                // run its pending higher-priority work, such as rendering.
                System.Windows.Application.Current.Dispatcher.Invoke(
                System.Windows.Threading.DispatcherPriority.Background
                , (ThreadStart)delegate () { });
                if (File.Exists(clsGlobalVariables.objclsGlobalVariables.sDBPath + "\\Bratemex_DB.mdb"))
                {
                    if (!Directory.Exists(clsGlobalVariables.objclsGlobalVariables.sDBPath + "\\DatabaseBackUp"))
                    {
                        Directory.CreateDirectory(clsGlobalVariables.objclsGlobalVariables.sDBPath + "\\DatabaseBackUp");
                    }
                    File.Copy(clsGlobalVariables.objclsGlobalVariables.sDBPath + "\\Bratemex_DB.mdb", clsGlobalVariables.objclsGlobalVariables.sDBPath + "\\DatabaseBackUp\\Bratemex_DB.mdb", true);
                    File.Delete(clsGlobalVariables.objclsGlobalVariables.sDBPath + "\\Bratemex_DB.mdb");
                }
                strRetVal = "Backup Complete...";
                Application.DoEvents();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + @" BackupPricingDB", "ValvePilot", MessageBoxButtons.OK, MessageBoxIcon.Error);
                strRetVal = "Error";
            }
            return strRetVal;
            
        }
        /// <summary>
        /// Unlike BackupDatabse, this keeps the original file in place.
        /// </summary>
        public string BackupVFDB()
        {
            string strRetVal = "";
            try
            {
                //To not stuck during long running process time
                Application.DoEvents();
                System.Windows.Application.Current.Dispatcher.Invoke(
                System.Windows.Threading.DispatcherPriority.Background
                , (ThreadStart)delegate () { });
                if (File.Exists(clsGlobalVariables.objclsGlobalVariables.sDBPath + "\\VeriantGenerator.xls"))
                {
                    if (!Directory.Exists(clsGlobalVariables.objclsGlobalVariables.sDBPath + "\\DatabaseBackUp"))
                    {
                        Directory.CreateDirectory(clsGlobalVariables.objclsGlobalVariables.sDBPath + "\\DatabaseBackUp");
                    }
                    // The old backup is deleted first because File.Copy without the overwrite flag
                    // throws when the target exists.
                    if (File.Exists(clsGlobalVariables.objclsGlobalVariables.sDBPath + "\\DatabaseBackUp\\VeriantGenerator.xls"))
                    { File.Delete(clsGlobalVariables.objclsGlobalVariables.sDBPath + "\\DatabaseBackUp\\VeriantGenerator.xls"); }
                    File.Copy(clsGlobalVariables.objclsGlobalVariables.sDBPath + "\\VeriantGenerator.xls", clsGlobalVariables.objclsGlobalVariables.sDBPath + "\\DatabaseBackUp\\VeriantGenerator.xls");
                }
                strRetVal = "Backup Complete...";
                Application.DoEvents();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + @" BackupPricingDB", "ValvePilot", MessageBoxButtons.OK, MessageBoxIcon.Error);
                strRetVal = "Error";
            }
            return strRetVal;

        }

        public void DownloadFile()
        {
            try
            {

                string sReleaseType = System.Configuration.ConfigurationSettings.AppSettings["ReleaseType"].ToString();
                string sSite = System.Configuration.ConfigurationSettings.AppSettings["ClientDatabaseSite"].ToString();
                string strProductID = "";
                 

                // "Test" selects the test product folder and any other non-empty value selects
                // BratemexDB; an empty setting leaves the product segment of the URL empty.
                if (sReleaseType != "")
                {
                    if (sReleaseType == "Test")
                    {
                        strProductID = "BratemexTestDB";
                    }
                    else
                    {
                        strProductID = "BratemexDB";
                    }
                }
                // The server's version string becomes a folder name in the download URL.
                string sServerRefVersion = clsObjectClass.objclsSplashScreen.objWebService.GetSeverDBVersion("sp_GetValveFinderDBUpdates", clsGlobalVariables.objclsGlobalVariables.G_sValveFinderDBversion, clsGlobalVariables.objclsGlobalVariables.sSqlDBConnStr);
                string sSourceFilename = "VeriantGenerator.zip";
                string sReleaseSourceFileName = "http://" + sSite + "/jdoe/Bratemex/" + strProductID + "/" + sServerRefVersion + "/VeriantGenerator.zip";
                // Personal is the user's Documents folder; Decompress reads the archive from this
                // same path.
                string sDestination = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "\\" + sSourceFilename;
                WebClient myWebClient = new WebClient();
                // WebClient.DownloadFile overwrites an existing file at the destination.
                myWebClient.DownloadFile(sReleaseSourceFileName, sDestination);

            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show("btnDownload_Click : " + ex.Message);
            }
        }
        /// <summary>
        /// sFilePath is appended directly to sDBPath, so it must begin with a backslash, e.g.
        /// "\\DatabaseBackUp\\VeriantGenerator.xls".
        /// </summary>
        public void DeleteFile(string sFilePath)
        {
            try
            {
                if (File.Exists(clsGlobalVariables.objclsGlobalVariables.sDBPath + sFilePath))
                {
                    File.Delete(clsGlobalVariables.objclsGlobalVariables.sDBPath + sFilePath);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + @" DeleteBackupPricingDB", "ValvePilot", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }        
        /// <summary>
        /// Reads the downloaded file with GZipStream, so its content must be gzip data despite the
        /// .zip name. Exceptions are not caught here and reach the caller, and FileMode.Create
        /// truncates any existing spreadsheet.
        /// </summary>
        public void  Decompress()
        {
            string sSourceFilename = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "\\VeriantGenerator.zip";
            string sDestination = clsGlobalVariables.objclsGlobalVariables.sDBPath + "\\VeriantGenerator.xls";
            using (FileStream originalFileStream = new FileStream(sSourceFilename, FileMode.Open, FileAccess.Read))
            {
                using (FileStream decompressedFileStream = new FileStream(sDestination, FileMode.Create, FileAccess.Write))
                {
                    using (GZipStream decompressingStream = new GZipStream(originalFileStream, CompressionMode.Decompress))
                    {
                        byte[] buffer;
                        int bufferSize;
                        do
                        {
                            buffer = new byte[8000];
                            // Copies in chunks of up to 8000 bytes until Read returns 0; the final
                            // zero-length Write writes nothing.
                            bufferSize = decompressingStream.Read(buffer, 0, buffer.Length);
                            decompressedFileStream.Write(buffer, 0, bufferSize);
                        } while (bufferSize > 0);
                    }
                }
            }
        }
    }
}
