/*
 * Refreshes one of two local databases behind a status window, then opens the sizing selection
 * window. The constructor argument chooses the path. "AppDBUpdate" backs up the product database,
 * downloads a versioned zip over HTTP into the user's Documents folder, extracts it to a folder
 * under sDBPath and copies the .mdb into place. "ValveFinderDBUpdate" hands download,
 * decompression, backup and copying to the shared clsObjectClass helpers. Both paths run
 * synchronously on the UI thread from Window_Loaded, flushing the WPF dispatcher and Windows Forms
 * message queues between steps so the status label updates can appear.
 */
using System;
using System.Linq;
using System.Threading;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Shapes;


using Ionic.Zip;
using System.IO;

namespace Bratemex
{
    public partial class frmDownLoadVF : Window
    {
        private string sQuery = "";
        /// <summary>
        /// Holds the chosen mode; the parameterless constructor leaves it empty, which matches
        /// neither branch, so Window_Loaded then only pumps messages.
        /// </summary>
        private string sUpdateType = "";

        public frmDownLoadVF()
        {
            InitializeComponent();
            // Both update paths use clsObjectClass.objclsDownLoadVF, so this call runs before
            // Window_Loaded.
            clsObjectClass.clsDownLoadVF_Instance();

        }

        public frmDownLoadVF(string sUpdate)
        {
            InitializeComponent();
            clsObjectClass.clsDownLoadVF_Instance();
            sUpdateType = sUpdate;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.Application.DoEvents();

            // Invoking an empty delegate at Background priority waits until the dispatcher has
            // processed all higher-priority work, including rendering, so the window is drawn
            // before the slow steps start.
            System.Windows.Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, new ThreadStart(delegate { }));

            if (sUpdateType == "AppDBUpdate")
            {
                System.Windows.Forms.Application.DoEvents();
                StartCopyDataToLocalDB();

                this.Hide();

                // Re-read after the copy so the title below shows the freshly installed product
                // database version.
                SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sProductDBVersion = clsObjectClass.objclsSplashScreen.objWebService.GetSQLVersion("ProductDBVersionCheck", SGlobal.clsGlobalVariables.objclsGlobalVariables.sSqlDBConnStr);

                string str;
                // When every version is current, the sizing selection window opens modally;
                // otherwise the update form is shown with the compatibility result. Either
                // ShowDialog blocks, so Window_Loaded returns only after that dialog closes.
                if (clsObjectClass.objclsUpdate.IsAllVersionUpdated())
                {
                    this.Hide();
                    System.Windows.Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, new ThreadStart(delegate { }));

                    if (clsObjectClass.objfrmSizingSelection == null)
                    {
                        clsObjectClass.frmSizingSelection_Instance();
                    }

                    // With app version "2.1", DB version "5" and VG version "7", this gives "... -
                    // 2.1 - Dated <build date>    DB - 5    VG - 7".
                    str = "ValvePilot – Bratemex GmbH - " + SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sAppVersion + " - Dated " + clsObjectClass.objCommon.GetBuildDate() + "    DB - "
                          + SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sProductDBVersion + "    VG - " + SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sValveFinderDBversion;
                    clsObjectClass.objfrmSizingSelection.Title = str;

                    clsObjectClass.objfrmSizingSelection.ShowDialog();
                }
                else
                {
                    System.Windows.Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, new ThreadStart(delegate { }));

                    bool blnCompatible = clsObjectClass.objclsSplashScreen.ChkAllVersionCompatible();
                    frmUpdate frmAppUpdate = new frmUpdate(blnCompatible);
                    frmAppUpdate.ShowDialog();
                    frmAppUpdate.Close();
                   
                }
                return;
            }
            else
                if (sUpdateType == "ValveFinderDBUpdate")
                {
                    StartCopyVFDataToLocalDB();          
                    System.Windows.Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, new ThreadStart(delegate { }));      
                }
        }

        /// <summary>
        /// The order matters: the old backup is removed, the current database is backed up, the new
        /// zip is downloaded and installed, and the backup is restored if no database file ends up
        /// in place.
        /// </summary>
        private void StartCopyDataToLocalDB()
        {
            // Call this method to delete file if exist
            clsObjectClass.objclsDownLoadVF.DeleteFile("\\DatabaseBackUp\\Bratemex_DB.mdb");
            System.Windows.Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, new ThreadStart(delegate { }));

            System.Windows.Forms.Application.DoEvents();
            // The status label shows whatever text BackupDatabse returns.
            lblStatus.Content=clsObjectClass.objclsDownLoadVF.BackupDatabse();
            System.Windows.Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, new ThreadStart(delegate { }));

            string strRelesaeType = System.Configuration.ConfigurationSettings.AppSettings["ReleaseType"].ToString();
            string strClientDBPath = System.Configuration.ConfigurationSettings.AppSettings["ClientDatabaseSite"].ToString();
            string strSubFolderName = "";

            // "Test" selects the test folder and any other non-empty value the release folder; an
            // empty ReleaseType leaves the subfolder empty in the URL.
            if (strRelesaeType != string.Empty)
            {
                if (strRelesaeType == "Test")
                {
                    strSubFolderName = "BratemexTestDB";
                }
                else
                {
                    strSubFolderName = "BratemexDB";
                }
            }

            string strVersion = clsObjectClass.objclsSplashScreen.objWebService.GetSQLVersion("ProductDBVersionCheck", SGlobal.clsGlobalVariables.objclsGlobalVariables.sSqlDBConnStr);

            //Create Path For Download the file in from server         
            string sFileName = "Bratemex_DB.zip";
            string sSourcePath = "http://" + strClientDBPath + "/devuser/Bratemex/" + strSubFolderName + "/" + strVersion + "/" + sFileName;
            // DecompressDBFile reads the zip from this same Documents-folder path, so the two must
            // stay in step.
            string sDestPath = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\" + sFileName;
            System.Net.WebClient Client = new System.Net.WebClient();
            // Download from server and Copy file to Local
            Client.DownloadFile(sSourcePath, sDestPath);
            
                // Call this method to copy file from Netwrok to Local place
                CopyDatabase();

            // If extraction yielded no database file, the backup made above is copied back so that
            // sDBPath still holds a Bratemex_DB.mdb.
            if (!File.Exists(SGlobal.clsGlobalVariables.objclsGlobalVariables.sDBPath + "\\Bratemex_DB.mdb") && File.Exists(SGlobal.clsGlobalVariables.objclsGlobalVariables.sDBPath + "\\DatabaseBackUp\\Bratemex_DB.mdb"))
            {
                File.Copy(SGlobal.clsGlobalVariables.objclsGlobalVariables.sDBPath + "\\DatabaseBackUp\\Bratemex_DB.mdb", SGlobal.clsGlobalVariables.objclsGlobalVariables.sDBPath + "\\Bratemex_DB.mdb");
            }

             System.Windows.Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, new ThreadStart(delegate { }));

        }

        /// <summary>
        /// Unpacks the downloaded zip and moves Bratemex_DB.mdb from the temporary unzip folder
        /// into sDBPath.
        /// </summary>
        private void CopyDatabase()
        {

            System.Windows.Forms.Application.DoEvents();

            System.Windows.Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, new ThreadStart(delegate { }));


            string UnZipPath = SGlobal.clsGlobalVariables.objclsGlobalVariables.sDBPath + "\\Bratemex_DBUnzip";

            // Function to Decompress ZIP File
            DecompressDBFile();

            // The copy happens only when extraction produced Bratemex_DB.mdb. Directory.Delete
            // without the recursive flag succeeds only if the folder is then empty, that is, when
            // the zip held nothing else.
            if (Directory.Exists(UnZipPath))
            {
                if (File.Exists(UnZipPath + "\\Bratemex_DB.mdb"))
                {           
                    File.Copy(UnZipPath + "\\Bratemex_DB.mdb", SGlobal.clsGlobalVariables.objclsGlobalVariables.sDBPath + "\\Bratemex_DB.mdb");
                    File.Delete(UnZipPath + "\\Bratemex_DB.mdb");
                    Directory.Delete(UnZipPath);
                }
            }
        }

        #region "File Functions"

        /// <summary>
        /// Extracts every entry of the zip into Bratemex_DBUnzip under sDBPath, silently
        /// overwriting files left from an earlier run; the using block disposes the archive and
        /// releases the zip file.
        /// </summary>
        private void DecompressDBFile()
        {
            string ZipPath = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Bratemex_DB.zip";
            string UnZipPath = SGlobal.clsGlobalVariables.objclsGlobalVariables.sDBPath + "\\Bratemex_DBUnzip";
            using (ZipFile zip = ZipFile.Read(ZipPath))
            {
                foreach (ZipEntry e in zip)
                {
                    e.Extract(UnZipPath, ExtractExistingFileAction.OverwriteSilently);

                }
            }
        }

        #endregion

        /// <summary>
        /// The helper downloads and unpacks the spreadsheet, the old backup is cleared, a fresh
        /// backup is taken, the data is copied into the local database, and then the sizing
        /// selection window is opened.
        /// </summary>
        public void StartCopyVFDataToLocalDB()
        {
            clsObjectClass.objclsDownLoadVF.DownloadFile();
            clsObjectClass.objclsDownLoadVF.Decompress();
            // Call this method to delete file if exist
            clsObjectClass.objclsDownLoadVF.DeleteFile("\\DatabaseBackUp\\VeriantGenerator.xls");
            System.Windows.Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, new ThreadStart(delegate { }));

            System.Windows.Forms.Application.DoEvents();
            lblStatus.Content=clsObjectClass.objclsDownLoadVF.BackupVFDB();
            System.Windows.Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, new ThreadStart(delegate { }));

            System.Windows.Forms.Application.DoEvents();
            // The download helper is created just before use; its CopyValveFinderData result text
            // goes to the status label.
            clsObjectClass.clsDownload_Instance();
            lblStatus.Content = clsObjectClass.objclsDownload.CopyValveFinderData();
            System.Windows.Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, new ThreadStart(delegate { }));

            System.Windows.Forms.Application.DoEvents();

            this.Hide();

            //Delete downloaded excel file
            System.Windows.Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, new ThreadStart(delegate { }));       
            System.Windows.Forms.Application.DoEvents();
            // Removes the working copy at the root of the path; the DatabaseBackUp copy cleared
            // earlier is a separate file.
            clsObjectClass.objclsDownLoadVF.DeleteFile("\\VeriantGenerator.xls");

            // Re-read through sInputConnString after the copy so the title reflects the newly
            // loaded valve data version.
            SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sValveFinderDBversion = clsObjectClass.objCommon.GetVersionS("ValveDataVersion", SGlobal.clsGlobalVariables.objclsGlobalVariables.sInputConnString);

            if (clsObjectClass.objfrmSizingSelection == null)
            {
                clsObjectClass.frmSizingSelection_Instance();
            }
            
            // This window closes before the sizing selection window opens modally, so ShowDialog
            // below blocks this method until that window is closed.
            this.Close();
           
            String str;
            // The DB part comes from the global product version as set earlier; this path does not
            // re-read it.
            str = "ValvePilot – Bratemex GmbH - " + SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sAppVersion + " - Dated " + clsObjectClass.objCommon.GetBuildDate() + "    DB - "
                  + SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sProductDBVersion + "    VG - " + SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sValveFinderDBversion;
            clsObjectClass.objfrmSizingSelection.Title = str;

            clsObjectClass.objfrmSizingSelection.ShowDialog();
            System.Windows.Forms.Application.DoEvents();
        }

    }
}
