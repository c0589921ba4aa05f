/*
 * Shows a modal message window with a system icon and either an OK button or Yes and No buttons.
 * ShowMsg fills a new window, presets its result and blocks in ShowDialog. The click handlers
 * overwrite objResult before closing, so ShowMsg returns the button pressed, as a Windows Forms
 * DialogResult.
 */
using System.Drawing;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media.Imaging;

namespace Bratemex
{
    /// <summary>
    /// The program's message window: a text with an icon and OK or Yes/No buttons.
    /// </summary>
    public partial class frmMessageBox : Window
    {
        public enum MessageBoxButtons { OK, YesNo }

        public enum MessageBoxIcons { Error, Info, Question }

        /// <summary>
        /// Starts as None, but ShowMsg presets it before showing the window, so callers of ShowMsg
        /// never get None.
        /// </summary>
        private System.Windows.Forms.DialogResult objResult = System.Windows.Forms.DialogResult.None;

        public frmMessageBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the message modally and returns the button pressed; closing the window gives
        /// No or OK. With bIsError the text is an error report, kept selectable to copy.
        /// </summary>
        public static System.Windows.Forms.DialogResult ShowMsg(string sText, string sCaption, MessageBoxButtons buttons, MessageBoxIcons icon, bool bIsError = false)
        {
            frmMessageBox objMessageBox = new frmMessageBox();
            objMessageBox.Title = sCaption;
            objMessageBox.txtMessage.Text = sText;
            // Only an error report can take focus, which lets the user select and copy its text.
            objMessageBox.txtMessage.Focusable = bIsError;
            // Any icon other than Error or Question shows the Information icon.
            Icon objIcon = icon == MessageBoxIcons.Error ? SystemIcons.Error : icon == MessageBoxIcons.Question ? SystemIcons.Question : SystemIcons.Information;
            // Turns the GDI icon handle into a BitmapSource that the WPF Image control can show.
            objMessageBox.imgIcon.Source = Imaging.CreateBitmapSourceFromHIcon(objIcon.Handle, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
            bool bIsYesNo = buttons == MessageBoxButtons.YesNo;
            objMessageBox.btnOK.Visibility = bIsYesNo ? Visibility.Collapsed : Visibility.Visible;
            objMessageBox.btnYes.Visibility = objMessageBox.btnNo.Visibility = bIsYesNo ? Visibility.Visible : Visibility.Collapsed;
            // Preset so that closing the window without a button returns No for Yes/No and OK
            // otherwise.
            objMessageBox.objResult = bIsYesNo ? System.Windows.Forms.DialogResult.No : System.Windows.Forms.DialogResult.OK;
            objMessageBox.ShowDialog();
            // ShowDialog returns only once the window is closed, so objResult holds the final
            // answer here.
            return objMessageBox.objResult;
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            objResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        private void btnYes_Click(object sender, RoutedEventArgs e)
        {
            objResult = System.Windows.Forms.DialogResult.Yes;
            this.Close();
        }

        private void btnNo_Click(object sender, RoutedEventArgs e)
        {
            objResult = System.Windows.Forms.DialogResult.No;
            this.Close();
        }
    }
}
