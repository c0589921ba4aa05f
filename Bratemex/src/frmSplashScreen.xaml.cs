/*
 * Runs the start-up sequence behind a splash window. The constructor sets up shared singletons,
 * and the first activation starts a three-second timer. Its tick checks version compatibility,
 * internet access and the server connection, then opens the download window, moves on to the
 * sizing-selection form, or shuts the application down. Exceptions in the tick are routed by
 * bIsVersionCompatible to either continuing or shutting down. Separately, the sizing-selection
 * form is created once content first renders.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using System.Windows.Threading;
using Microsoft.Win32;
using SGlobal;
using System.Threading;
using System.IO;

namespace Bratemex
{
    /// <summary>
    /// Interaction logic for frmSplashScreen.xaml
    /// </summary>
    public partial class frmSplashScreen : Window
    {
        /// <summary>
        /// These set-up calls run before the window can activate, so whatever they prepare is in
        /// place by the time timer_Tick reads clsGlobalVariables and clsObjectClass members.
        /// </summary>
        public frmSplashScreen()
        {
            InitializeComponent();
            clsGlobalVariables.GetclsGlobalVariablesInstance();
            clsObjectClass.clsCommon_Instance();
            clsObjectClass.clsSplashScreen_Instance();
            clsObjectClass.clsUpdate_Instance();
            clsObjectClass.clsDownLoadVF_Instance();
        }
        DispatcherTimer timer;
        /// <summary>
        /// Assigned in timer_Tick from ChkAllVersionCompatible. If an exception is thrown before
        /// that assignment, the field keeps its default false, and the catch block then shuts the
        /// application down.
        /// </summary>
        public bool bIsVersionCompatible;
        /// <summary>
        /// Set to true on the shutdown and continue-to-sizing paths but not on the download paths.
        /// timer_Tick returns at once when it is already true.
        /// </summary>
        public bool isInternet = false;

        /// <summary>
        /// Activated fires on every activation, so only the first one starts the 3-second timer.
        /// </summary>
        private void Window_Activated(object sender, EventArgs e)
        {
            // The timer is never reset to null, so every activation after the first falls through
            // here.
            if (timer != null)
            {
                return;
            }

            timer = new DispatcherTimer();
            timer.Interval = TimeSpan.FromSeconds(3);
            timer.Tick += new EventHandler(timer_Tick);
            timer.Start();
        }

        private void timer_Tick(object sender, EventArgs e)
        {

            if (isInternet == true)
            {
                return;
            }

            // The timer is stopped before any work because MessageBox and ShowDialog run nested
            // message loops, during which a still-running timer could call timer_Tick again.
            timer.IsEnabled = false;
            timer.Stop();
            // Invoking an empty delegate at Background priority makes the dispatcher first finish
            // pending higher-priority work such as rendering, so the window repaints before the
            // blocking checks below.
            Application.Current.Dispatcher.Invoke(DispatcherPriority.Background, new ThreadStart(delegate { }));
            try
            {
                // When the control file is missing from sDBPath but present in its Database
                // subfolder, a copy is placed in sDBPath before the compatibility data is
                // compared.
                if (!File.Exists(clsGlobalVariables.objclsGlobalVariables.sDBPath + "\\BrateMexApp.cntrl")&& File.Exists(clsGlobalVariables.objclsGlobalVariables.sDBPath + "\\Database\\BrateMexApp.cntrl"))
                {
                    File.Copy(clsGlobalVariables.objclsGlobalVariables.sDBPath + "\\Database\\BrateMexApp.cntrl",clsGlobalVariables.objclsGlobalVariables.sDBPath + "\\BrateMexApp.Cntrl");
                }
                clsObjectClass.objclsSplashScreen.CompairCompatibilityData();
                this.Title = "ValvePilot – Bratemex GmbH - " + clsGlobalVariables.objclsGlobalVariables.G_sAppVersion;
                bIsVersionCompatible = clsObjectClass.objclsSplashScreen.ChkAllVersionCompatible();
                // Incompatible version: with no internet or no server connection the application
                // shuts down. Otherwise frmDownload is shown modally with false, and the splash
                // closes after it returns.
                if (bIsVersionCompatible == false)
                {

                    if (!clsDownLoadVF.IsConnectedToInternet())
                    {
                        System.Windows.Forms.MessageBox.Show("Internet connection not available.\nPlease check your network connection.", "ValvePilot", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                        isInternet = true;
                        Application.Current.Shutdown();
                    }
                    else if (clsObjectClass.objclsSplashScreen.objWebService.isDBaseConnected(clsGlobalVariables.objclsGlobalVariables.sSqlDBConnStr) == false)
                    {
                        System.Windows.Forms.MessageBox.Show("Unable to connect to the application server,hence not able to find updates.", "ValvePilot", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                        isInternet = true;
                        Application.Current.Shutdown();
                    }
                    else
                    {

                        frmDownload objfrmDownload = new frmDownload(bIsVersionCompatible);
                        this.Hide();
                        objfrmDownload.ShowDialog();
                        this.Close();
                    }
                }
                else if (!clsDownLoadVF.IsConnectedToInternet())
                {
                    System.Windows.Forms.MessageBox.Show("Internet connection not available. Application will proceed without checking the updates.", "ValvePilot", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                    isInternet = true;
                    this.Hide();
                    Application.Current.Dispatcher.Invoke(DispatcherPriority.Background, new ThreadStart(delegate { }));
                    // The form may already exist from Window_ContentRendered, so it is created
                    // only while still null.
                    if (clsObjectClass.objfrmSizingSelection == null)
                    {
                        clsObjectClass.frmSizingSelection_Instance();
                    }
                    this.Close();
                    isInternet = true;
                    clsObjectClass.objfrmSizingSelection.ShowDialog();
                }
                else if (clsObjectClass.objclsSplashScreen.objWebService.isDBaseConnected(clsGlobalVariables.objclsGlobalVariables.sSqlDBConnStr) == false)
                {
                    System.Windows.Forms.MessageBox.Show("Unable to connect to the application server,hence not able to find updates.", "ValvePilot", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                    isInternet = true;
                    this.Hide();
                    Application.Current.Dispatcher.Invoke(DispatcherPriority.Background, new ThreadStart(delegate { }));
                    if (clsObjectClass.objfrmSizingSelection == null)
                    {
                        clsObjectClass.frmSizingSelection_Instance();
                    }
                    this.Close();
                    isInternet = true;
                    clsObjectClass.objfrmSizingSelection.ShowDialog();
                }
                else
                {
                    // With both checks passed, IsAllVersionUpdated decides between going straight
                    // to the sizing form and showing frmDownload, here constructed with true.
                    if (clsObjectClass.objclsUpdate.IsAllVersionUpdated())
                    {
                        this.Hide();
                        Application.Current.Dispatcher.Invoke(DispatcherPriority.Background, new ThreadStart(delegate { }));
                        if (clsObjectClass.objfrmSizingSelection == null)
                        {
                            clsObjectClass.frmSizingSelection_Instance();
                        }
                        this.Close();
                        isInternet = true;
                        clsObjectClass.objfrmSizingSelection.ShowDialog();
                    }
                    else
                    {
                        frmDownload objfrmDownload = new frmDownload(bIsVersionCompatible);
                        this.Hide();
                        objfrmDownload.ShowDialog();
                        this.Close();
                    }
                }
            }

            catch (Exception)
            {
                // When isUpdateClosedMan is set, the handler returns without closing the splash or
                // showing anything.
                if (clsGlobalVariables.objclsGlobalVariables.isUpdateClosedMan == true)
                {
                    return;
                }
                this.Hide();
                this.Close();
                // Example: an exception from CompairCompatibilityData comes before
                // bIsVersionCompatible is assigned, so it is still false and this path shuts down.
                // An exception raised later on a compatible version continues to the sizing form.
                if (bIsVersionCompatible == true)
                {
                    System.Windows.Forms.MessageBox.Show("Could not get response from the server. Application will proceed without checking the updates.", "ValvePilot", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                    isInternet = true;
                    this.Hide();
                    Application.Current.Dispatcher.Invoke(DispatcherPriority.Background, new ThreadStart(delegate { }));
                    if (clsObjectClass.objfrmSizingSelection == null)
                    {
                        clsObjectClass.frmSizingSelection_Instance();
                    }
                    this.Close();
                    clsObjectClass.objfrmSizingSelection.ShowDialog();
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("Could not get response from the server,hence application will Shut down.", "ValvePilot", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                    isInternet = true;
                    Application.Current.Shutdown();
                }

            }

        }

        private void Window_ContentRendered(object sender, EventArgs e)
        {
            // Sleep blocks the UI thread for five seconds, so the splash stays on screen and no
            // timer tick can run until it returns. After that, the sizing-selection form is
            // created if nothing has created it yet.
            System.Threading.Thread.Sleep(5000);
            if (clsObjectClass.objfrmSizingSelection == null)
            {
                clsObjectClass.frmSizingSelection_Instance();
            }
        }
    }
}
