/*
 * A dialog window whose comment box and quote date stay enabled only while the save-as checkbox is
 * ticked; the quote date starts at the current time, and Cancel just closes the window.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Bratemex
{
    /// <summary>
    /// Interaction logic for frmRevisionMessageBox.xaml
    /// </summary>
    public partial class frmRevisionMessageBox : Window
    {
        public frmRevisionMessageBox()
        {
            InitializeComponent();
            
            // The current local time is passed as text, so the date picker has to parse it.
            dtpkrQuoteDate.Text = System.DateTime.Now.ToString();
        }

        private void chboxSaveAsRrv_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // IsChecked is a nullable bool, so an indeterminate (null) state falls to the else
                // branch and disables the inputs, as unchecked does.
                if (chboxSaveAsRrv.IsChecked == true)
                {
                    tBlockComment.IsEnabled = true;
                    txtComment.IsEnabled = true;
                    dtpkrQuoteDate.IsEnabled = true;
                }
                else
                {
                    tBlockComment.IsEnabled = false;
                    txtComment.IsEnabled = false;
                    dtpkrQuoteDate.IsEnabled = false;
                }
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Revision MessageBox Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
            
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
