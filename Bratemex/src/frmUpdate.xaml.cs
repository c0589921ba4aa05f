/*
 * Drives the update prompt window: on load it asks the web service, in a fixed order, for a newer
 * application, then product database, then variant generator release, and enables a link only for
 * the first one found. The server reply fills the link text and its Tag. The app link opens its
 * Tag in the browser and ends the process, while the other two hand off to a modal download window
 * and then close this one. Remind later is hidden when the window was built as incompatible,
 * leaving only Exit or an update as ways on.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Threading;
using System.Diagnostics;
using System.Windows.Threading;
using SGlobal;
namespace Bratemex
{
    public partial class frmUpdate : Window
    {
        /// <summary>
        /// False only through the second constructor; Window_Loaded then collapses Remind later,
        /// removing the route to the sizing window.
        /// </summary>
        private bool bIsVerCompatible = true;
        public frmUpdate()
        {
            InitializeComponent();

            // Creates the shared update object if no earlier window did; both constructors do this
            // so either entry path has it.
            if (clsObjectClass.objclsUpdate == null)
                clsObjectClass.clsUpdate_Instance();
        }

        public frmUpdate(bool bIsCompatible)
        {
            InitializeComponent();
            bIsVerCompatible = bIsCompatible;

            if (clsObjectClass.objclsUpdate == null)
                clsObjectClass.clsUpdate_Instance();
        }

        private void btnExit_Click(object sender, RoutedEventArgs e)
        {
            Application.Current.Shutdown();
        }

        private void btnReminLater_Click(object sender, RoutedEventArgs e)
        {
            // Closes this window first, then opens the shared sizing selection window modally,
            // creating it on first use.
            this.Close();
          
            if (clsObjectClass.objfrmSizingSelection == null)
                clsObjectClass.frmSizingSelection_Instance();
            clsObjectClass.objfrmSizingSelection.ShowDialog();
        }

        private void hplAppDBUpdate_Click(object sender, RoutedEventArgs e)
        {
            this.Hide();
            // Pumps pending messages and waits on an empty Background-priority dispatcher call so
            // the hide is drawn before the modal download window opens.
            System.Windows.Forms.Application.DoEvents();
            Application.Current.Dispatcher.Invoke(DispatcherPriority.Background, new ThreadStart(delegate { }));
            // The string tells frmDownLoadVF which download to run; the variant generator handler
            // below passes ValveFinderDBUpdate instead.
            frmDownLoadVF objfrmDownLoadVF = new frmDownLoadVF("AppDBUpdate");
            objfrmDownLoadVF.ShowDialog();
            // Runs only after the download dialog is closed, since ShowDialog blocks until then.
            this.Close();
        }

        private void hplAppUpdate_Click(object sender, RoutedEventArgs e)
        {
            Uri uriUpdate;
            // Nothing happens unless the Tag holds an absolute http or https address, so a missing
            // or malformed server value never reaches Process.Start.
            if (lnkAppUpdate.Tag == null
                || !Uri.TryCreate(lnkAppUpdate.Tag.ToString(), UriKind.Absolute, out uriUpdate)
                || (uriUpdate.Scheme != Uri.UriSchemeHttp && uriUpdate.Scheme != Uri.UriSchemeHttps))
            {
                return;
            }
            Process.Start(uriUpdate.AbsoluteUri);
            // Exits at once with code 0 after handing the link to the shell, skipping the normal
            // WPF shutdown.
            Environment.Exit(0);
        }

        private void hplValveFinderUpdate_Click(object sender, RoutedEventArgs e)
        {
            this.Hide();
            System.Windows.Forms.Application.DoEvents();
            Application.Current.Dispatcher.Invoke(DispatcherPriority.Background, new ThreadStart(delegate { }));
            frmDownLoadVF objfrmDownLoadVF = new frmDownLoadVF("ValveFinderDBUpdate");
            objfrmDownLoadVF.ShowDialog();
            this.Close();
        }
       
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (!bIsVerCompatible)
            {
                btnReminLater.Visibility = Visibility.Collapsed; 
            }
            // Every link starts disabled and its detail text hidden; only a found update
            // re-enables one below.
            hplAppUpdate.IsEnabled = false;
            hplAppDBUpdate.IsEnabled = false;
            txtAppDBUpdate.Visibility = Visibility.Collapsed;
            hplValveFinderUpdate.IsEnabled = false;
            txtValveFinderUpdate.Visibility = Visibility.Collapsed;
            // Lets the cleared state render before the three web calls, which run on the UI thread
            // and can block it.
            System.Windows.Forms.Application.DoEvents();
            Application.Current.Dispatcher.Invoke(DispatcherPriority.Background, new ThreadStart(delegate { }));

            string sMsg = "";
            string sResult = "";
            string[] sResultArr = null;
            try
            {
                sResult = clsObjectClass.objclsSplashScreen.objWebService.GetAppUpdates(clsGlobalVariables.objclsGlobalVariables.G_sAppVersion, ref sMsg, clsGlobalVariables.objclsGlobalVariables.sSqlDBConnStr);
                // The reply is read as version;text;target: for a reply a;b;c the link reads
                // ValvePilot version a b and its Tag is c, while a reply with fewer than three
                // parts throws on the indexing below and ends in the catch.
                sResultArr = sResult.Split(';');

                if (sResult != "" && sResultArr.Length > 0)
                {
                    if (sResultArr[0] != null || sResultArr[0] != string.Empty)
                    {
                        txtUpdate.Text = "New application version is available.Please click the link below to download new version.";                      

                        txtAppUpdate.Visibility = Visibility.Visible;
                        hplAppUpdate.IsEnabled = true;
                        lnkAppUpdate.IsEnabled = true;
                        lnkAppUpdate.Text = "ValvePilot version " + sResultArr[0] + " " + sResultArr[1];
                        lnkAppUpdate.Tag = sResultArr[2];
                        // Returning here skips the database and variant generator checks, so at
                        // most one update is offered per load.
                        return;
                    }
                }
                else
                {
                    txtAppUpdate.Visibility = Visibility.Collapsed;
                    hplAppUpdate.IsEnabled = false;
                    lnkAppUpdate.IsEnabled = false;
                }

                // Reached only when the app check found nothing; the reply is split and shown the
                // same way.
                sResult = clsObjectClass.objclsSplashScreen.objWebService.GetAppDBUpdates(clsGlobalVariables.objclsGlobalVariables.G_sProductDBVersion, ref sMsg, clsGlobalVariables.objclsGlobalVariables.sSqlDBConnStr);
                sResultArr = sResult.Split(';');
                if (sResult != "" && sResultArr.Length > 0)
                {
                    if (sResultArr[0] != null || sResultArr[0] != string.Empty)
                    {
                        txtUpdate.Text = "New Database version is available. Please click the link below to download new version.";
                        txtAppDBUpdate.Visibility = Visibility.Visible;
                        hplAppDBUpdate.IsEnabled = true;
                        lnkAppDBUpdate.IsEnabled = true;
                        lnkAppDBUpdate.Text = "ValvePilot Database version " + sResultArr[0] + " " + sResultArr[1];
                        lnkAppDBUpdate.Tag = sResultArr[2];
                        return;
                    }
                }
                else
                {
                    txtAppDBUpdate.Visibility = Visibility.Collapsed;
                    hplAppDBUpdate.IsEnabled = false;
                    lnkAppDBUpdate.IsEnabled = false;
                }

                // Reached only when neither earlier check found an update.
                sResult = clsObjectClass.objclsSplashScreen.objWebService.GetValveFinderUpdates(clsGlobalVariables.objclsGlobalVariables.G_sValveFinderDBversion, ref sMsg, clsGlobalVariables.objclsGlobalVariables.sSqlDBConnStr);
                sResultArr = sResult.Split(';');
                if (sResult != "" && sResultArr.Length > 0)
                {
                    if (sResultArr[0] != null || sResultArr[0] != string.Empty)
                    {
                        txtUpdate.Text = "New Variant Generator data is available. Please click the link below to download new version.";
                        hplValveFinderUpdate.IsEnabled = true;
                        lnkValveFinderUpdate.IsEnabled = true;
                        lnkValveFinderUpdate.Text = "ValvePilot Variant Generator Version " + sResultArr[0] + " " + sResultArr[1];
                        lnkValveFinderUpdate.Tag = sResultArr[2];
                        txtValveFinderUpdate.Visibility = Visibility.Visible;
                        return;
                    }
                }
                else
                {
                    txtValveFinderUpdate.Visibility = Visibility.Collapsed;
                    hplValveFinderUpdate.IsEnabled = false;
                    lnkValveFinderUpdate.IsEnabled = false;

                }
                // Reached only when no update was found, since every found case returns earlier.
                System.Windows.Forms.Application.DoEvents();
                Application.Current.Dispatcher.Invoke(DispatcherPriority.Background, new ThreadStart(delegate { }));
            }
            catch (Exception ex)
            {
                // A null reply, a short reply or a failed web call all end here, with just the
                // exception message shown.
                MessageBox.Show(ex.Message);
            }
        }
       
    }
}
