using System;
using System.Windows;
using SGlobal;

namespace Bratemex
{
    /// <summary>
    /// Asks whether to save the changed line item of the project, either over its current
    /// revision or, with "Save as revision", as a new revision with comment and quote date.
    /// </summary>
    public partial class frmSaveRevision : Window
    {
        public frmSaveRevision()
        {
            InitializeComponent();
            tblockQuest.Text = string.Format(clsGlobalVariables.objclsGlobalVariables.PrefmyLangCultureInfo, LanguageResources.Resource.resWant2SaveChange, clsGlobalVariables.objclsGlobalVariables.sPrefLangCultureSymbol);
            chboxSaveAsRev.Content = LanguageResources.Resource.resSaveAsRevision;
            btnYes.Content = LanguageResources.Resource.resYes;
            btnNo.Content = LanguageResources.Resource.resNo;
            dtpkrQuoteDate.SelectedDate = DateTime.Now;
        }

        private void chboxSaveAsRev_Click(object sender, RoutedEventArgs e)
        {
            bool bIsRevision = chboxSaveAsRev.IsChecked == true;
            tBlockComment.IsEnabled = bIsRevision;
            txtComment.IsEnabled = bIsRevision;
            dtpkrQuoteDate.IsEnabled = bIsRevision;
        }

        /// <summary>
        /// Saves the line item; a new revision takes the next revision id of the line.
        /// </summary>
        private void btnYes_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (clsObjectClass.objclsSaveData == null)
                    clsObjectClass.clsSaveData_Instance();
                clsGlobalVariables objGlobal = clsGlobalVariables.objclsGlobalVariables;
                objGlobal.G_bIsSaveAsRev = chboxSaveAsRev.IsChecked == true;
                if (objGlobal.G_bIsSaveAsRev)
                {
                    objGlobal.G_iRevisionID = clsObjectClass.objCommon.GetMaxRevId(objGlobal.G_iLineID) + 1;
                    objGlobal.G_sRevisionComment = txtComment.Text;
                    objGlobal.G_dRevisionDate = dtpkrQuoteDate.SelectedDate ?? DateTime.Now;
                }
                clsObjectClass.objclsSaveData.SaveLineItem();
                objGlobal.G_bIsSaveAsRev = false;
                objGlobal.bIsLineItemSaved = true;
                objGlobal.bIsDataSaved = true;
            }
            catch (Exception ex)
            {
                frmMessageBox.ShowMsg(ex.ToString(), "Save Revision Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
            this.Close();
        }

        private void btnNo_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
