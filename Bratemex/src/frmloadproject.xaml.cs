/*
 * Lets the user pick a project file and open it. On load, the code lists the .mkp files in a fixed
 * folder under the user's Documents as icon-and-label pairs. Clicking a label copies its file name
 * into txtProjectName. The open button checks that name, writes the project name, file name and
 * full path into shared global settings, updates the owner window's title, marks a project as open
 * and closes the dialog. Every failure is shown through frmMessageBox rather than rethrown.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using SGlobal;
using System.Data;

namespace Bratemex
{
    /// <summary>
    /// Interaction logic for frmLoadProject.xaml
    /// </summary>
    public partial class frmLoadProject : Window
    {
        public frmLoadProject()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Any exception here, including a missing project folder or icon file, ends the
                // loop. Entries already added stay in the panel.
                string[] PrjName = GetProjectName();
                foreach (string FileName in PrjName)
                {                    
                    Label lblPName = new Label();
                    Image img1 = new Image();

                    img1.Name = "pic";
                    // The icon path is built from the executable's startup folder, not from a pack
                    // URI.
                    img1.Source = new BitmapImage(new Uri(System.Windows.Forms.Application.StartupPath +
                                "\\Images\\icon1.png"));
                    img1.Stretch = System.Windows.Media.Stretch.None;
                    img1.Height = 30;

                    lblPName.Height = 30;
                    // The label keeps the .mkp extension. btnOpen_Click strips it later when it
                    // derives the project name.
                    lblPName.Content = FileName.Trim();                    
                    lblPName.Width = 100;
                    lblPName.Focusable = true;                    
                    // Every label shares one handler, which reads the clicked label through
                    // sender.
                    lblPName.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(lblPrjName_MouseLeftButtonDown);

                    wpProjectName.Children.Add(img1);
                    wpProjectName.Children.Add(lblPName);
                }
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(),"Load Project Error", frmMessageBox.MessageBoxButtons.OK,frmMessageBox.MessageBoxIcons.Error, true);
            }
        }

        private void lblPrjName_MouseLeftButtonDown(object sender, EventArgs e)
        {
            // Putting the name in the text box does not open the project. Only btnOpen_Click does
            // that.
            txtProjectName.Text = ((System.Windows.Controls.Label)(sender)).Content.ToString();
        }

        private string[] GetProjectName()
        {
            DirectoryInfo dirFile = new DirectoryInfo(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\ValvePilot");
            // GetFiles throws if the ValvePilot folder under Documents is missing; Window_Loaded
            // reports that in its catch and shows no projects.
            FileInfo[] Lstfiles = dirFile.GetFiles("*.mkp", SearchOption.TopDirectoryOnly);           

            // Only file names are returned, not paths. btnOpen_Click rebuilds the path from the
            // same folder.
            string[] LstPrjName = Lstfiles.Select(f => f.Name).ToArray();

            return LstPrjName;
        }

        private void btnOpen_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (txtProjectName.Text.Trim()!=string.Empty)
                {
                    if (clsObjectClass.objCommon.IsProjectExist(txtProjectName.Text.Trim()) == true)
                    {

                        // A name shorter than four characters makes Substring throw, and the catch
                        // below reports it. For example, "Pump1.mkp" gives the project name
                        // "Pump1", while the file name stays "Pump1.mkp".
                        if (txtProjectName.Text.ToString().Substring(txtProjectName.Text.Length - 4, 4) == ".mkp")
                        {
                            clsGlobalVariables.objclsGlobalVariables.G_sProjectName = txtProjectName.Text.ToString().Substring(0, txtProjectName.Text.Length - 4);
                        }

                        clsGlobalVariables.objclsGlobalVariables.G_sProjectFileName = txtProjectName.Text.Trim();
                        clsGlobalVariables.objclsGlobalVariables.sProjectFilePath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\ValvePilot\\" + clsGlobalVariables.objclsGlobalVariables.G_sProjectFileName;

                        // This runs only after the file name and path globals above are set.
                        clsObjectClass.objCommon.GetConnectionString();
                        clsGlobalVariables.objclsGlobalVariables.G_iLineID = 1;

                        // The as cast gives null if the owner is not a frmSizingSelection. The
                        // next line then throws into the catch, so G_bIsProjectOpen stays
                        // unchanged and the dialog stays open.
                        frmSizingSelection frmParentSelect = this.Owner as frmSizingSelection;
                        frmParentSelect.Title = "ValvePilot – Bratemex GmbH  V1.0.0 - Dated " + clsObjectClass.objCommon.GetBuildDate() + " : " + txtProjectName.Text.Trim();

                        // This flag is set only after every earlier step has succeeded, just
                        // before the dialog closes.
                        clsGlobalVariables.objclsGlobalVariables.G_bIsProjectOpen = true;

                        this.Close();
                    }
                    else
                    {
                        frmMessageBox.ShowMsg("The Project '" + txtProjectName.Text.Trim() + "' does not exist. Please enter valid Project Name.", "ValvePilot", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Info);
                    }
                }
                else
                {
                    // The localized prompt is formatted with the preferred culture, and the
                    // culture symbol is passed as its argument.
                    frmMessageBox.ShowMsg(String.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo,
                                     LanguageResources.Resource.resPlsSelectPrjName, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol),
                                     "ValvePilot", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Info);
                }
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Load Project Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }
    }
}
