/*
 * Looks up the display label stored in Units_S for a unit value and shortens the two viscosity
 * labels, centipoise and centistokes, to their bare symbols for PDF reports.
 */
using System;
using Microsoft.Reporting.WinForms;
using System.Web.Services.Protocols;
using System.IO.Compression;
using System.Security.Cryptography;
using Ionic.Zip;
using System.Windows;
using System.Windows.Controls;

using System.Data.SqlClient;
using System.Xml.Serialization;
using Microsoft.Win32;
using SPLPDFMerger;

using System.Data.OleDb;

using SGlobal;
using QuaroDor;
using Forms = System.Windows.Forms;

using System.Xml.XPath;
using System.Net.Mail;
using System.Net.Mime;
using System.Windows.Annotations;


namespace Bratemex
{
    #region Reporting
    /// <summary>
    /// Interaction logic for frmReport.xaml
    /// </summary>
    public partial class frmReport : Window
    {
        #region UOM

        #region "Get Logger Unit Value From Database"

        #region Viscosity UOM for PDF
        
        /// <summary>
        /// Returns the UnitsDisplay text for the given UnitsValue, with the two long viscosity
        /// labels cut to their symbols.
        /// </summary>
        private string GetUnitValue(string sUnitValue)
        {
            // Stays empty if the lookup throws, so callers get an empty string rather than an
            // exception.
            string sUnitType = "";
            try
            {
                string sSQLQuery = string.Empty;
                
                    // Null input becomes an empty string, and single quotes are doubled so that a
                    // value such as O'x stays inside the SQL literal.
                    sSQLQuery = " SELECT " + " UnitsDisplay " + " FROM " + "   Units_S " + " WHERE " + " UnitsValue = '" + (sUnitValue ?? string.Empty).Replace("'", "''") + "'";
                    sUnitType = (string)clsObjectClass.objCommon.GetQueryValue(sSQLQuery, SGlobal.clsGlobalVariables.objclsGlobalVariables.sInputConnString);

                    // Only exact matches are shortened: "cP (CentiPoise)" becomes "cP", and any
                    // other label is returned as stored.
                    if (sUnitType == "cP (CentiPoise)")
                    {
                        sUnitType = "cP";
                    }
                    else if(sUnitType == "cSt (Centistokes)")
                    {
                        sUnitType = "cSt";
                    }
                                    
            }
            catch (Exception ex)
            {
                // The error is shown to the user instead of being rethrown.
                frmMessageBox.ShowMsg(ex.ToString(), "Report Error", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
            return sUnitType;
        }

        #endregion


        #endregion

        #endregion
    }

    #endregion      
}
