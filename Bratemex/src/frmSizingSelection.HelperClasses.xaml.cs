/*
 * Helper types for the sizing selection window. A static check opens an OleDb connection from a
 * connection string and asks its schema whether a named table exists. A row class holds the text
 * cells of a result grid, a small class pairs a country name with an image string, and several
 * enums give fixed indices and decimal counts. Nothing here keeps shared state between calls.
 */
using System.Data.OleDb;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Resources; // for images
using System.Windows.Media.Imaging; // for images
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using System.Windows.Media.Media3D;

using SGlobal;
using QuaroDor;


using System.Resources;
using System.Windows.Controls.DataVisualization.Charting;

using System.Reflection;
using Microsoft.Reporting.WinForms;
using System.Drawing;
using System.Drawing.Imaging;
using Microsoft.CSharp;
using Microsoft.Win32;
// The MergeFile Assembly

namespace Bratemex
{
    public partial class frmSizingSelection : Window
    {
        public static class DbConnectionExtensions
        {
            /// <summary>
            /// A new connection is opened and disposed on each call. A bad connection string or an
            /// unreachable source throws from Open rather than returning false.
            /// </summary>
            public static bool TableExists(string sConn, string table)
            {
                using (var connection = new OleDbConnection(sConn))
                {
                    connection.Open();
                    // The four restrictions for "Tables" are catalog, schema, table name and table
                    // type. Null means no filter, so a match in any catalog or schema counts,
                    // while views and system tables are excluded.
                    return connection.GetSchema("Tables",
                        new string[4] { null, null, table, "TABLE" }
                    ).Rows.Count > 0;
                }
            }
        }

        /// <summary>
        /// Title of product set as static so it can be referenced anywhere on the program
        /// Title in the instance will be the same
        /// </summary>
        /// 
        private static string sTitle = "ValvePilot – Bratemex GmbH - " + clsGlobalVariables.objclsGlobalVariables.G_sAppVersion + " - Dated " + clsObjectClass.objCommon.GetBuildDate() + "    DB - " + clsGlobalVariables.objclsGlobalVariables.G_sProductDBVersion + "    VG - " + clsGlobalVariables.objclsGlobalVariables.G_sValveFinderDBversion;

        /// <summary>
        /// Holds a country name and its image
        /// </summary>
        internal class CountryDetails

        {
            public string SCountryName { get; set; }
            public string ImgCountry { get; set; }
            public CountryDetails(string CountryName, string Image)
            {
                this.SCountryName = CountryName;
                this.ImgCountry = Image;
            }
            /// <summary>
            /// SCountryName stays null when only the image is given.
            /// </summary>
            public CountryDetails(string Image)
            {
                this.ImgCountry = Image;
            }
        }
        /// <summary>
        /// Row of a result grid
        /// Column name calculation,units,solution,min,normal,max 
        /// </summary>
        private class GridColumnSettings
        {
            private string calculation, units, solution;
            private string min, normal, max;

            public string Calculations{ get { return calculation; } set { calculation = value; } }
            public string Units { get { return units; } set { units = value; } }
            public string Solution { get { return solution; } set { solution = value; } }
            public string Min { get { return min; } set { min = value; } }
            public string Normal { get { return normal; } set { normal = value; } }
            public string Max { get { return max; } set { max = value; } }
            /// <summary>
            /// sol.ToString() throws on a null solution. Min, Normal and Max stay null.
            /// </summary>
            public GridColumnSettings(string calc, string calcUom, string sol)
            {
                calculation = calc;
                units = calcUom;
                solution = sol.ToString();
            }
            /// <summary>
            /// Solution, Min, Normal and Max all stay null here.
            /// </summary>
            public GridColumnSettings(string calc, string calcUom)
            {
                calculation = calc;
                units = calcUom;
            }
            /// <summary>
            /// Solution stays null, so a grid bound to this row shows it empty.
            /// </summary>
            public GridColumnSettings(string calc, string calcUom, string min, string norm, string max)
            {
                calculation = calc;
                units = calcUom;
                this.min = min;
                this.normal = norm;
                this.max = max;
            }
        }

        public enum e_CalculationTypeIndex
        {
            Cv = 0,
        }

        /// <summary>
        /// The values run 0 to 5 in column order, so Min is index 3 and Max is index 5.
        /// </summary>
        public enum e_SizingOutputGridColumns
        {
            Calculations = 0,
            Units,
            Solution_BasicMode,
            Min,
            Normal,
            Max
        }

        /// <summary>
        /// Three members share the value 4 and are aliases for each other. Converting the value 4
        /// back to a name may give any of them, and (int)VelocityDecimal is 1.
        /// </summary>
        public enum DecimalPlaces
        {
            pressureDecimal = 4,
            tempDecimal = 4,
            OtherDecimal = 4,
            VelocityDecimal = 1,
        }



        /// <summary>
        /// Numbering starts at 1, Max=1 through ShutOff=5. Max, Normal and Min appear in the
        /// reverse order of the grid column enum.
        /// </summary>
        public enum e_ServiceColName
        {
            Max = 1,
            Normal,
            Min,
            Other,
            ShutOff
        }
    }
}
