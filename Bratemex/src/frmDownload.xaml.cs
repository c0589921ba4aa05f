/*
 * Runs an update window that asks the web service, in order, for a new application build, product
 * database or variant data, and offers only the first one found. The update button builds the
 * download address and starts an asynchronous WebClient download into the user's personal folder.
 * Progress events move the bar and rearm a 20-second timer; if that timer fires on its pool
 * thread, the window is switched back to its Retry state on the UI thread. Completion unpacks and
 * installs the file according to iDownLoadNo, and the OK button then runs the setup or hands over
 * to the sizing window. The isthisclose flag lets code close this window without the closing
 * handler shutting the whole application down.
 */
using System;
using System.Net.NetworkInformation;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Net;
using System.IO;
using System.Diagnostics;
using System.Timers;
using Ionic.Zip;
using System.Configuration;
using System.ComponentModel;

namespace Bratemex
{
    public partial class frmDownload : Window
    {
        #region Global Variables

        /// <summary>
        /// Started when a download begins, stopped when the watchdog timer fires and reset on a
        /// successful completion.
        /// </summary>
        private Stopwatch sw = new Stopwatch();
        /// <summary>
        /// Replaced by a new instance on each DownloadFile call, so it refers to the most recent
        /// download attempt.
        /// </summary>
        private WebClient webClient;
        private bool bIsVerCompatible = true;
        /// <summary>
        /// Third semicolon-separated field of the server reply chosen in Window_Loaded.
        /// btnUpdate_Click does nothing while it is empty, but only the application download uses
        /// it as the address; the database and variant branches build their own.
        /// </summary>
        private string sDownloadlink = string.Empty;
        /// <summary>
        /// Selects the kind of pending update: 0 none, 1 application, 2 product database, 3 variant
        /// data. Window_Loaded sets it, and btnUpdate_Click, Completed and btnOK_Click branch on
        /// it.
        /// </summary>
        private int iDownLoadNo = new int();
        /// <summary>
        /// Set to true just before code closes this window, so Window_Closing knows not to shut
        /// down the application; it must be set before Close is called.
        /// </summary>
        private bool isthisclose = false;
        /// <summary>
        /// Watchdog for a stalled download, created with a 20,000 ms interval on each update click.
        /// Because ProgressChanged restarts it on every progress event, it fires only after 20
        /// seconds with no progress.
        /// </summary>
        private Timer tm;
        #endregion

        #region Events
        /// <summary>
        /// Used with Dispatcher.BeginInvoke to run Retry on the UI thread from the timer's pool
        /// thread.
        /// </summary>
        private delegate void RetryDelegate();
        #endregion Events
        #region Constructor

        /// <summary>
        /// Leaves bIsVerCompatible at its default of true.
        /// </summary>
        public frmDownload()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Stores the compatibility flag and makes sure the shared download helper exists before
        /// any completion step uses it.
        /// </summary>
        public frmDownload(bool bIsCompatible)
        {
            InitializeComponent();
            System.Timers.Timer updateTimer = new System.Timers.Timer(1000);
            bIsVerCompatible = bIsCompatible;
            if (clsObjectClass.objclsDownload == null)
            {
                clsObjectClass.clsDownload_Instance();
            }
        }

        #endregion

        #region Events

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (bIsVerCompatible == false)
            {
                btnRemind.Visibility = Visibility.Hidden;
                btnRemind.IsEnabled = false;
                btnRemind.Foreground = Brushes.Gray;
            }
            else
            {
                btnRemind.Visibility = Visibility.Hidden;
                btnRemind.IsEnabled = false;
                btnRemind.Foreground = Brushes.Gray;
            }

            // Starts in the idle state: no progress bar, no OK button, and only the update button
            // shown.
            prbPer.Visibility = Visibility.Hidden;
            brdPrb.Visibility = Visibility.Hidden;
            lblPer.Visibility = Visibility.Hidden;
            btnUpdate.Visibility = Visibility.Visible;
            btnRemind.Visibility = Visibility.Hidden;
            btnOK.Visibility = Visibility.Hidden;
            lblPlease.Visibility = Visibility.Hidden;
            String sStatus = "";
            String[] sDownLoadDett = null;
            String sAssVer = "";
            iDownLoadNo = 0;
            // The reply is a semicolon-separated string whose third field is the download link, so
            // a reply such as "a;b;link" sets sDownloadlink to "link". A reply with fewer than
            // three fields has no index 2.
            sStatus = clsObjectClass.objclsSplashScreen.objWebService.GetAppUpdates(SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sAppVersion, ref sAssVer, SGlobal.clsGlobalVariables.objclsGlobalVariables.sSqlDBConnStr);
            sDownLoadDett = sStatus.Split(';');
            if (sStatus != "" && sDownLoadDett.Length > 0)
            {
                if (sDownLoadDett[0] != null || sDownLoadDett[0] != string.Empty)
                {
                    lblStatus.Content = "New application version is available.";
                    sDownloadlink = sDownLoadDett[2];
                    iDownLoadNo = 1;
                    // Returning here gives an application update priority, so the database and
                    // variant checks run only when no new build is reported.
                    return;
                }
            }
            sStatus = clsObjectClass.objclsSplashScreen.objWebService.GetAppDBUpdates(SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sProductDBVersion, ref sAssVer, SGlobal.clsGlobalVariables.objclsGlobalVariables.sSqlDBConnStr);
            sDownLoadDett = sStatus.Split(';');
            if (sStatus != "" && sDownLoadDett.Length > 0)
            {
                if (sDownLoadDett[0] != null || sDownLoadDett[0] != string.Empty)
                {
                    lblStatus.Content = "New database version is available.";
                    sDownloadlink = sDownLoadDett[2];
                    iDownLoadNo = 2;
                    // Stops before the variant check, so only one update is offered at a time;
                    // btnOK_Click calls this method again to find the next one.
                    return;
                }
            }
            sStatus = clsObjectClass.objclsSplashScreen.objWebService.GetValveFinderUpdates(SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sValveFinderDBversion, ref sAssVer, SGlobal.clsGlobalVariables.objclsGlobalVariables.sSqlDBConnStr);
            sDownLoadDett = sStatus.Split(';');
            if (sStatus != "" && sDownLoadDett.Length > 0)
            {
                if (sDownLoadDett[0] != null || sDownLoadDett[0] != string.Empty)
                {
                    // As the last check it needs no return; if nothing matches, iDownLoadNo stays
                    // 0 and the update button has nothing to start.
                    lblStatus.Content = "New Variant Generator data is available.";
                    btnUpdate.Content = "Update";
                    sDownloadlink = sDownLoadDett[2];
                    iDownLoadNo = 3;
                }
            }
        }

        private void btnRemind_Click(object sender, RoutedEventArgs e)
        {

        }

        public void DownloadFile(string urlAddress, string location)
        {
            // Replaces the webClient field, and the handlers below are attached to this new
            // instance only.
            using (webClient = new WebClient())
            {

                webClient.DownloadFileCompleted += this.Completed;
                webClient.DownloadProgressChanged += this.ProgressChanged;

                // A link that names its scheme is kept, so an https link from the server stays
                // encrypted; a bare host and path get http.
                Uri uri = urlAddress.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || urlAddress.StartsWith("https://", StringComparison.OrdinalIgnoreCase)
                 ? new Uri(urlAddress)
                 : new Uri("http://" + urlAddress);
                // tm must already exist here; btnUpdate_Click creates it just before calling this
                // method.
                tm.Elapsed += new System.Timers.ElapsedEventHandler(OnTimedEvent);
                tm.Enabled = true;
                tm.Start();
                this.sw.Start();
                try
                {
                    // DownloadFileAsync returns at once, and progress and completion arrive later
                    // through the handlers. WebClient raises them on the thread that started the
                    // download, so here they run on the UI thread and can update controls
                    // directly. The catch only reports errors raised while starting the download.
                    webClient.DownloadFileAsync(uri, location);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// Puts the window into its failed state with a Retry button; it is queued from
        /// OnTimedEvent when no progress arrives for 20 seconds.
        /// </summary>
        private void Retry()
        {
            // A watchdog tick that comes after Completed has reported success leaves the window as
            // it is.
            if (lblStatus.Content == "Download Successful.")
                return;
            // Unlike Window_Loaded, this enables the remind button when the versions are
            // compatible.
            if (bIsVerCompatible == false)
            {
                btnRemind.IsEnabled = false;
                btnRemind.Foreground = Brushes.Gray;
            }
            else
            {
                btnRemind.IsEnabled = true;
                btnRemind.Foreground = Brushes.Black;
            }
            prbPer.Visibility = Visibility.Hidden;
            brdPrb.Visibility = Visibility.Hidden;
            lblPer.Visibility = Visibility.Hidden;
            btnUpdate.Visibility = Visibility.Visible;
            btnOK.Visibility = Visibility.Hidden;
            lblPlease.Visibility = Visibility.Hidden;
            lblStatus.Content = "Update failed.";
            btnUpdate.Content = "Retry";
            btnUpdate.IsEnabled = true;
            btnUpdate.Foreground = Brushes.Black;
        }

        /// <summary>
        /// Runs on a thread-pool thread, so it touches no controls itself and queues Retry on the
        /// dispatcher instead.
        /// </summary>
        private void OnTimedEvent(Object source, ElapsedEventArgs e)
        {
            // AutoReset is true, so stopping here keeps the timer from firing again while the
            // window is in its failed state.
            tm.Stop();
            tm.Enabled = false;
            this.sw.Stop();
            // Checks the connection only to explain the failure; Retry is queued whether or not a
            // connection is found.
            if (clsDownLoadVF.IsConnectedToInternet() == false)
            {
                System.Windows.Forms.MessageBox.Show("Unable to connect to the Internet.", "ValvePilot", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            }
            this.Dispatcher.BeginInvoke(new RetryDelegate(Retry));
        }

        private void ProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            // Once Retry has shown the failed state and enabled the button, further progress from
            // the stalled download is ignored. If the button is disabled again because a retry is
            // running, the label switches back to downloading.
            if (lblStatus.Content == "Update failed." && btnUpdate.IsEnabled == true)
                return;
            if (lblStatus.Content == "Update failed.")
            {
                lblStatus.Content = "Downloading.....";
            }
            if (prbPer.Visibility == System.Windows.Visibility.Hidden)
            {
                prbPer.Visibility = Visibility.Visible;
                brdPrb.Visibility = Visibility.Visible;
            }
            prbPer.Value = e.ProgressPercentage;
            lblPer.Content = e.ProgressPercentage + "%";
            btnUpdate.IsEnabled = false;
            btnUpdate.Foreground = Brushes.Gray;
            // Rearms the watchdog: stopping and starting restarts the full 20-second interval, so
            // only a gap of 20 seconds between progress events counts as a stall.
            tm.Stop();
            tm.Enabled = false;
            //Restart the Timer here
            tm.Enabled = true;
            tm.Start();
        }

        private void Completed(object sender, AsyncCompletedEventArgs e)
        {
            // Any completion that arrives while the bar is below 100 is ignored. The watchdog is
            // still armed in that case, so within 20 seconds Retry offers a new attempt.
            if (prbPer.Value != 100)
                return;
            tm.Stop();
            tm.Enabled = false;
            this.sw.Reset();
            btnUpdate.IsEnabled = true;
            btnUpdate.Foreground = Brushes.Black;
            if (e.Cancelled)
            {
                lblStatus.Content = "Update failed.";
                btnUpdate.Content = "Retry";
                btnOK.Visibility = Visibility.Hidden;
                lblPlease.Visibility = Visibility.Hidden;
                return;
            }

            if (iDownLoadNo == 1) // App
            {
                lblPlease.Visibility = Visibility.Visible;
                lblPlease.Content = "Please click on OK to run the setup.";
            }
            else if (iDownLoadNo == 2) // db
            {
                // Order matters: remove the old backup, back up the current database, then unpack
                // the new one. If no database file is in place afterwards, the backup is copied
                // back.
                clsObjectClass.objclsDownLoadVF.DeleteFile("\\DatabaseBackUp\\Bratemex_DB.mdb");   // Checking Backup DB
                clsObjectClass.objclsDownLoadVF.BackupDatabse();
                CopyDatabase();
                if (!File.Exists(SGlobal.clsGlobalVariables.objclsGlobalVariables.sDBPath + "\\Bratemex_DB.mdb") && File.Exists(SGlobal.clsGlobalVariables.objclsGlobalVariables.sDBPath + "\\DatabaseBackUp\\Bratemex_DB.mdb"))
                {
                    File.Copy(SGlobal.clsGlobalVariables.objclsGlobalVariables.sDBPath + "\\DatabaseBackUp\\Bratemex_DB.mdb", SGlobal.clsGlobalVariables.objclsGlobalVariables.sDBPath + "\\Bratemex_DB.mdb");
                }
                // The downloaded archive is deleted only after CopyDatabase has unpacked it.
                if (File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Bratemex_DB.zip"))
                {
                    File.Delete(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Bratemex_DB.zip");
                }
                // Refreshes the stored versions so that the later version check and the sizing
                // window title show the newly installed data.
                SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sProductDBVersion = clsObjectClass.objclsSplashScreen.objWebService.GetSQLVersion("ProductDBVersionCheck", SGlobal.clsGlobalVariables.objclsGlobalVariables.sSqlDBConnStr);
                SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sValveFinderDBversion = clsObjectClass.objCommon.GetVersionS("ValveDataVersion", SGlobal.clsGlobalVariables.objclsGlobalVariables.sInputConnString);
                lblPlease.Visibility = Visibility.Hidden;
                lblPlease.Content = "";
            }
            else if (iDownLoadNo == 3)  // VF
            {
                // Unpacks the archive, replaces the backup copy of the spreadsheet, copies the new
                // data into place, then removes the unpacked sheet and the archive.
                clsObjectClass.objclsDownLoadVF.Decompress();
                clsObjectClass.objclsDownLoadVF.DeleteFile("\\DatabaseBackUp\\VeriantGenerator.xls");
                clsObjectClass.objclsDownLoadVF.BackupVFDB();
                if (clsObjectClass.objclsDownload == null)
                {
                    clsObjectClass.clsDownload_Instance();
                }
                clsObjectClass.objclsDownload.CopyValveFinderData();

                clsObjectClass.objclsDownLoadVF.DeleteFile("\\VeriantGenerator.xls");
                if (File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\VeriantGenerator.zip"))
                {
                    File.Delete(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\VeriantGenerator.zip");
                }
                SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sValveFinderDBversion = clsObjectClass.objCommon.GetVersionS("ValveDataVersion", SGlobal.clsGlobalVariables.objclsGlobalVariables.sInputConnString);
                lblPlease.Visibility = Visibility.Hidden;
                lblPlease.Content = "";
            }
            btnUpdate.Visibility = Visibility.Hidden;
            btnRemind.Visibility = Visibility.Hidden;
            btnOK.Visibility = Visibility.Visible;
            btnOK.IsEnabled = true;
            btnOK.Foreground = Brushes.Black;
            prbPer.Visibility = Visibility.Hidden;
            brdPrb.Visibility = Visibility.Hidden;
            lblPer.Visibility = Visibility.Hidden;
            lblStatus.Content = "Download Successful.";

            // For the database and variant updates lblPlease has been cleared above, so showing it
            // here displays nothing; for the application it shows the prompt to run the setup.
            lblPlease.Visibility = Visibility.Visible;
        }

        private void btnUpdate_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Nothing happens unless both the internet and the database server are reachable.
                // Any exception below, including a missing config key or a short server reply,
                // falls into the catch block.
                if (clsDownLoadVF.IsConnectedToInternet() == true && clsObjectClass.objclsSplashScreen.objWebService.isDBaseConnected(SGlobal.clsGlobalVariables.objclsGlobalVariables.sSqlDBConnStr) == true)
                {
                    // A fresh timer per click; DownloadFile attaches its Elapsed handler and
                    // starts it.
                    tm = new System.Timers.Timer(20000);
                    tm.AutoReset = true;
                    if (sDownloadlink != string.Empty)
                    {
                        btnUpdate.IsEnabled = false;
                        btnUpdate.Foreground = Brushes.Gray;
                        btnRemind.Visibility = Visibility.Hidden;
                        btnRemind.IsEnabled = false;
                        btnRemind.Foreground = Brushes.Gray;
                        if (iDownLoadNo == 1)   // App
                        {
                            prbPer.Visibility = Visibility.Visible;
                            brdPrb.Visibility = Visibility.Visible;
                            lblPer.Visibility = Visibility.Visible;
                            lblStatus.Content = "Downloading....";
                            DownloadFile(sDownloadlink, Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\ValvePilot.zip");
                        }
                        else if (iDownLoadNo == 2)   // db
                        {
                            // On a first attempt the bar restarts from its minimum; on a retry it
                            // keeps its last value.
                            if (btnUpdate.Content != "Retry")
                            {
                                prbPer.Value = prbPer.Minimum;
                            }
                            prbPer.Visibility = Visibility.Visible;
                            brdPrb.Visibility = Visibility.Visible;
                            lblPer.Visibility = Visibility.Visible;
                            lblStatus.Content = "Downloading....";
                            // AppSettings returns null for a missing key, so ToString throws here
                            // and control goes to the catch block.
                            string sVersionFlag = System.Configuration.ConfigurationSettings.AppSettings["ReleaseType"].ToString();
                            string sClientDatabase_site = System.Configuration.ConfigurationSettings.AppSettings["ClientDatabaseSite"].ToString();
                            string sDBFolderName = "";
                            // ReleaseType "Test" selects the test folder and any other non-empty
                            // value selects the regular one. An empty value leaves the folder
                            // segment empty, which gives a double slash in the address.
                            if (sVersionFlag != string.Empty)
                            {
                                if (sVersionFlag == "Test")
                                {
                                    sDBFolderName = "BratemexTestDB";
                                }
                                else
                                {
                                    sDBFolderName = "BratemexDB";
                                }
                            }
                            string sDBVersionFileName = clsObjectClass.objclsSplashScreen.objWebService.GetSQLVersion("ProductDBVersionCheck", SGlobal.clsGlobalVariables.objclsGlobalVariables.sSqlDBConnStr);
                            string sFileName = "Bratemex_DB.zip";
                            // The address is made from the configured site, a fixed path, the
                            // release folder, the product database version reported by the server
                            // and the archive name; it has no scheme prefix issue because it
                            // already starts with http.
                            string sDownload_URL = "http://" + sClientDatabase_site + "/jdoe/Bratemex/" + sDBFolderName + "/" + sDBVersionFileName + "/" + sFileName;
                            string sFilepath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\" + sFileName;
                            
                            DownloadFile(sDownload_URL, sFilepath);
                        }
                        else if (iDownLoadNo == 3)   // VF
                        {
                            if (btnUpdate.Content != "Retry")
                            {
                                prbPer.Value = prbPer.Minimum;
                            }
                            prbPer.Visibility = Visibility.Visible;
                            brdPrb.Visibility = Visibility.Visible;
                            lblPer.Visibility = Visibility.Visible;
                            lblStatus.Content = "Downloading....";
                            string sVersionFlag = System.Configuration.ConfigurationSettings.AppSettings["ReleaseType"].ToString();
                            string sClientDatabase_site = System.Configuration.ConfigurationSettings.AppSettings["ClientDatabaseSite"].ToString();
                            // The variant address comes from a fresh server query instead of
                            // sDownloadlink. Its third semicolon-separated field is the link, the
                            // same layout Window_Loaded reads.
                            string sDBVersionFileName = clsObjectClass.objclsSplashScreen.objWebService.GetSeverDBVersion("sp_GetValveFinderDBUpdates", SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sValveFinderDBversion, SGlobal.clsGlobalVariables.objclsGlobalVariables.sSqlDBConnStr);
                            string sFileName = "VeriantGenerator.zip";
                            string[] sDownLoadDett = sDBVersionFileName.Split(';');
                            string sDownload_URL = Convert.ToString(sDownLoadDett[2]);
                            string sFilepath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\" + sFileName;

                            DownloadFile(sDownload_URL, sFilepath);
                        }
                    }
                }
            }
            catch (Exception)
            {
                System.Windows.Forms.MessageBox.Show("Unable to connect to the application server. Application will proceed without checking the updates.", "ValvePilot", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                // The update is skipped: this window is closed by code (isthisclose keeps the
                // application alive) and the sizing window is shown modally instead.
                this.Hide();
                if (clsObjectClass.objfrmSizingSelection == null)
                {
                    clsObjectClass.frmSizingSelection_Instance();
                }
                isthisclose = true;
                this.Close();
                clsObjectClass.objfrmSizingSelection.ShowDialog();
            }
        }

        /// <summary>
        /// Unpacks the downloaded database into a temporary folder under sDBPath and copies the
        /// database file up to sDBPath. File.Copy here does not overwrite, so the target must be
        /// free. The folder is removed without recursion, which needs it empty, so the archive
        /// should hold only the database file.
        /// </summary>
        private void CopyDatabase()
        {
            string sFilePath = SGlobal.clsGlobalVariables.objclsGlobalVariables.sDBPath + "\\Bratemex_DBUnzip";
            DecompressDBFile();
            if (Directory.Exists(sFilePath) && File.Exists(sFilePath + "\\Bratemex_DB.mdb"))
            {
                File.Copy(sFilePath + "\\Bratemex_DB.mdb", SGlobal.clsGlobalVariables.objclsGlobalVariables.sDBPath + "\\Bratemex_DB.mdb");
                File.Delete(sFilePath + "\\Bratemex_DB.mdb");
                Directory.Delete(sFilePath);
            }
        }

        /// <summary>
        /// Reads the archive from the personal folder, where btnUpdate_Click saved it, and
        /// overwrites any files already in the temporary folder.
        /// </summary>
        private void DecompressDBFile()
        {
            string sFilePath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Bratemex_DB.zip";
            string destPath = SGlobal.clsGlobalVariables.objclsGlobalVariables.sDBPath + "\\Bratemex_DBUnzip";
            using (ZipFile zip = ZipFile.Read(sFilePath))
            {
                // here, we extract every entry, but we could extract conditionally
                // based on entry name, size, date, checkbox status, etc. 
                foreach (ZipEntry entrypr in zip)
                {
                    entrypr.Extract(destPath, Ionic.Zip.ExtractExistingFileAction.OverwriteSilently);
                }
            }
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // The button is greyed and the UI is flushed before the long work starts. The empty
            // Invoke at Background priority waits until pending rendering has been processed, so
            // the disabled look is drawn first.
            btnOK.IsEnabled = false;
            btnOK.Foreground = Brushes.Gray;
            System.Windows.Forms.Application.DoEvents();
            System.Windows.Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, new System.Threading.ThreadStart(delegate { }));
            if (iDownLoadNo == 1)  // App
            {
                string sFilepath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Valvepilot.zip";
                string destpath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\ValvepilotUnzip";
                using (ZipFile zip = ZipFile.Read(sFilepath))
                {
                    // here, we extract every entry, but we could extract conditionally
                    // based on entry name, size, date, checkbox status, etc. 
                    foreach (ZipEntry entrypr in zip)
                    {
                        entrypr.Extract(destpath, Ionic.Zip.ExtractExistingFileAction.OverwriteSilently);
                    }
                }
                // File.Move fails if its target exists, so any setup file left from an earlier run
                // is deleted first.
                if (File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\ValvepilotUnzip\\ValvePilotSetUp.exe"))
                {
                    File.Delete(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\ValvepilotUnzip\\ValvePilotSetUp.exe");
                }
                File.Move(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\ValvepilotUnzip\\ValvePilot.exe", Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\ValvepilotUnzip\\ValvePilotSetUp.exe");
                string sProcessEXElocation = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\ValvepilotUnzip\\ValvePilotSetUp.exe";
                Process sProc = new Process();
                sProc.StartInfo.FileName = sProcessEXElocation;
                sProc.Start();
                isthisclose = true;
                this.Close();
                // The running application exits after launching the setup, so the setup is not
                // blocked by the running program.
                System.Windows.Application.Current.Shutdown();
            }
            else if (iDownLoadNo == 2)  // db
            {
                // If every version is now current, this window hands over to the sizing window.
                // Otherwise compatibility is rechecked and Window_Loaded runs again, which finds
                // the next pending update, for example variant data after a database update.
                if (clsObjectClass.objclsUpdate.IsAllVersionUpdated() == true)
                {
                    if (clsObjectClass.objfrmSizingSelection == null)
                    {
                        clsObjectClass.frmSizingSelection_Instance();
                    }
                    isthisclose = true;
                    this.Hide();
                    this.Close();
                    // The title is rebuilt from the application version, build date and the
                    // refreshed database and variant versions set in Completed.
                    string sTitle = "ValvePilot – Bratemex GmbH - " + SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sAppVersion + " - Dated " + clsObjectClass.objCommon.GetBuildDate() + "    DB - " + SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sProductDBVersion + "    VG - " + SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sValveFinderDBversion;
                    clsObjectClass.objfrmSizingSelection.Title = sTitle;
                    clsObjectClass.objfrmSizingSelection.ShowDialog();
                }
                else
                {
                    bIsVerCompatible = clsObjectClass.objclsSplashScreen.ChkAllVersionCompatible();
                    Window_Loaded(sender, e);
                }
            }
            else if (iDownLoadNo == 3)  // VF
            {
                this.Hide();
                if (clsObjectClass.objfrmSizingSelection == null)
                {
                    clsObjectClass.frmSizingSelection_Instance();
                }
                isthisclose = true;
                this.Close();
                string sTitle = "ValvePilot – Bratemex GmbH - " + SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sAppVersion + " - Dated " + clsObjectClass.objCommon.GetBuildDate() + "    DB - " + SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sProductDBVersion + "    VG - " + SGlobal.clsGlobalVariables.objclsGlobalVariables.G_sValveFinderDBversion;
                clsObjectClass.objfrmSizingSelection.Title = sTitle;
                clsObjectClass.objfrmSizingSelection.ShowDialog();
            }
        }
        /// <summary>
        /// Records that the update window was closed. Any close that code did not mark through
        /// isthisclose, such as the user closing the window, ends the whole application.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            SGlobal.clsGlobalVariables.objclsGlobalVariables.isUpdateClosedMan = true;
            if (isthisclose == false)
            {
                System.Windows.Application.Current.Shutdown();
            }
        }
        #endregion
    }
}
