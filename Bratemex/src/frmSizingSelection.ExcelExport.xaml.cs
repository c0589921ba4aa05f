/*
 * Exports the sizing inputs and results to an Excel workbook through COM interop and shows it in
 * Excel. createExcelFile lays out the first sheet as a grid, with parameter labels in column A,
 * Min/Norm/Max values in columns B to D and units in column E. It fills the results block through
 * the basic or expert writer and then appends sheets from workbooks already saved in the user's
 * Documents folder. All helpers write through the shared ExcelFile object, so the sheet it points
 * at decides where each value lands. The rest of the file swaps button images, opens the
 * safety-valve dialog and maps the Windows version to a short label.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using SGlobal;
using System.Data.SqlClient;
using System.Windows.Threading;
using Microsoft.Win32;
using System.Linq.Expressions;
using Microsoft.Office.Interop.Excel;
using static QuaroDor.clsExcel;
using System.IO;
using SPLPDFMerger;
using System.Windows.Forms;
using System.Web.Services.Description;
using System.Web;
using Excel = Microsoft.Office.Interop.Excel;
using System.Data;
using System.Reflection;
using System.Globalization;
namespace Bratemex
{
    public partial class frmSizingSelection : System.Windows.Window
    {
        /// <summary>
        /// Builds the whole export in a fixed order: input grid, unit column, calculation labels,
        /// column headings, values, borders, results block, merged sheets, autofit, then display.
        /// The results must be written before MergeExcelFiles runs, because merging repoints
        /// ExcelFile.worksheet at the last sheet of the workbook.
        /// </summary>
        private void createExcelFile()
        {
            // Creates a new workbook holder that every later call writes through, so one export is
            // built on one object.
            ExcelFile = new clsExcelBase(); 
            // Passed as the row argument of the heading overload below, so the sizing title goes
            // into cell A1 with the heading fill.
            int iStartColumnNo = 1;
            ((Excel.Worksheet)ExcelFile.worksheet).Name = lblSizingInput.Text;
            ExportData(iStartColumnNo, lblSizingInput.Text);
            // Rows 2 to 11 of column A take one input label each; the order here fixes the row
            // that each value and unit further down must use.
            ExportData(2, 1, lblInletPressure.Text);
            ExportData(3, 1, lblOutletPressure.Text);
            ExportData(4, 1, txtTempereture.Text);
            ExportData(5, 1, lblFlowrate.Text);
            ExportData(6, 1, rbVelocityLimit.Content.ToString());
            ExportData(7, 1, rbPipeSize.Content.ToString());
            ExportData(8, 1, lblVapourPressureOrSpecificheatratio.Text);
            ExportData(9, 1, lblCriticalPressureOrMolecularwt.Text);
            ExportData(10, 1, lblRelativeDensity.Text);
            ExportData(11, 1, lblAbsoluteViscosityOrComressibilityFactor.Text);
            // Column 5 (E) holds the unit text beside each parameter row.
            ExportData(2, 5, cboInletPressureUOM.Text);
            ExportData(3, 5, cboInletPressureUOM.Text);
            ExportData(4, 5, cboTempUOM.Text);
            ExportData(5, 5, cboFlowRateUOM.Text);
            ExportData(6, 5, cboVelocityOrPipeSizeUOM.Text);
            ExportData(7, 5, lblPipeSizeUnit.Text);
            ExportData(8, 5, lblVapourPressureUOM.Text);
            ExportData(9, 5, lblCriticalPressureUOM.Text);
            ExportData(10, 5, cboDensityUOM.Text);
            ExportData(11, 5, cboAbsoluteViscosityUOM.Text);


            // Starting at 12 with a pre-increment puts the first label at row 13, right under the
            // "Our Solutions" heading on row 12. Five labels would land on rows 13 to 17.
            int rowNo = 12;
            foreach (string La in Calculation)
            {
                ExportData(rowNo += 1, 1, La.ToString());
            }
            // Reset so the unit list lines up row for row with the label list. Each list fills its
            // own column only as far as its length.
            rowNo = 12;
            foreach (string Ua in CalculationUoms)
            {
                ExportData(rowNo += 1, 5, Ua.ToString());
            }
            // Row 1 headings for columns B to E; A1 already holds the sheet title.
            ExportData(1, 2, "Min");
            ExportData(1, 3, "Norm");
            ExportData(1, 4, "Max");
            ExportData(1, 5, "Units");

            ((Excel.Worksheet)ExcelFile.worksheet).Cells[2, 2] = txtInletPressure1.Text;
            ((Excel.Worksheet)ExcelFile.worksheet).Cells[3, 2] = txtOutletPressure1.Text;
            ((Excel.Worksheet)ExcelFile.worksheet).Cells[4, 2] = txtTemperature1.Text;
            ((Excel.Worksheet)ExcelFile.worksheet).Cells[5, 2] = txtTotalFlowrate1.Text;
            ((Excel.Worksheet)ExcelFile.worksheet).Cells[6, 2] = txtPipeSizeOrVelocity1.Text;
            ((Excel.Worksheet)ExcelFile.worksheet).Cells[7, 2] = cboInletPipeSize.Text;
            ((Excel.Worksheet)ExcelFile.worksheet).Cells[8, 2] = txtVapourPressure1.Text;
            ((Excel.Worksheet)ExcelFile.worksheet).Cells[9, 2] = txtCriticalPressureOrMolecularWt1.Text;
            ((Excel.Worksheet)ExcelFile.worksheet).Cells[10, 2] = txtDensity1.Text;
            ((Excel.Worksheet)ExcelFile.worksheet).Cells[11, 2] = txtAbsoluteViscosityOrZ1.Text;

            ((Excel.Worksheet)ExcelFile.worksheet).Cells[2, 3] = txtInletPressure2.Text;
            ((Excel.Worksheet)ExcelFile.worksheet).Cells[3, 3] = txtOutletPressure2.Text;
            ((Excel.Worksheet)ExcelFile.worksheet).Cells[4, 3] = txtTemperature2.Text;
            ((Excel.Worksheet)ExcelFile.worksheet).Cells[5, 3] = txtTotalFlowrate2.Text;
            ((Excel.Worksheet)ExcelFile.worksheet).Cells[6, 3] = txtPipeSizeOrVelocity2.Text;
            ((Excel.Worksheet)ExcelFile.worksheet).Cells[8, 3] = txtVapourPressure2.Text;
            ((Excel.Worksheet)ExcelFile.worksheet).Cells[9, 3] = txtCriticalPressureOrMolecularWt2.Text;
            ((Excel.Worksheet)ExcelFile.worksheet).Cells[10, 3] = txtDensity2.Text;
            ((Excel.Worksheet)ExcelFile.worksheet).Cells[11, 3] = txtAbsoluteViscosityOrZ2.Text;

            ((Excel.Worksheet)ExcelFile.worksheet).Cells[2, 4] = txtInletPressure3.Text;
            ((Excel.Worksheet)ExcelFile.worksheet).Cells[3, 4] = txtOutletPressure3.Text;
            ((Excel.Worksheet)ExcelFile.worksheet).Cells[4, 4] = txtTemperature3.Text;
            ((Excel.Worksheet)ExcelFile.worksheet).Cells[5, 4] = txtTotalFlowrate3.Text;
            ((Excel.Worksheet)ExcelFile.worksheet).Cells[6, 4] = txtPipeSizeOrVelocity3.Text;
            ((Excel.Worksheet)ExcelFile.worksheet).Cells[7, 4] = cboOutletPipeSize.Text;
            ((Excel.Worksheet)ExcelFile.worksheet).Cells[8, 4] = txtVapourPressure3.Text;
            ((Excel.Worksheet)ExcelFile.worksheet).Cells[9, 4] = txtCriticalPressureOrMolecularWt3.Text;
            ((Excel.Worksheet)ExcelFile.worksheet).Cells[10, 4] = txtDensity3.Text;
            ((Excel.Worksheet)ExcelFile.worksheet).Cells[11, 4] = txtAbsoluteViscosityOrZ3.Text;

            // Draws black borders (Color 0) on columns A to E, rows 1 to 21. This covers the
            // header row, the ten input rows, the heading row and the nine result rows 13 to 21.
            Microsoft.Office.Interop.Excel.Range ra = null;
            ra = ((Excel.Worksheet)ExcelFile.worksheet).Range["A" + 1, "A" + 21];
            ra.Borders.Color = 0;
            ra = ((Excel.Worksheet)ExcelFile.worksheet).Range["B" + 1, "B" + 21];
            ra.Borders.Color = 0;
            ra = ((Excel.Worksheet)ExcelFile.worksheet).Range["C" + 1, "C" + 21];
            ra.Borders.Color = 0;
            ra = ((Excel.Worksheet)ExcelFile.worksheet).Range["D" + 1, "D" + 21];
            ra.Borders.Color = 0;
            ra = ((Excel.Worksheet)ExcelFile.worksheet).Range["E" + 1, "E" + 21];
            ra.Borders.Color = 0;

            // Index 0 of the project mode combo selects the basic layout with one service
            // condition; any other index writes all three and merges three workbooks.
            if (cboProjectMode.SelectedIndex == 0)
            {
                Excel_Basic_Calculation();
                // Appends the sheets of "Basic Mode.xlsx" from the Documents folder if that file
                // exists.
                MergeExcelFiles("Basic Mode");

            }
            else
            {
                Excel_Expert_Calculation();
                // Min, Norm and Max are appended in this order, and each file's sheets go after
                // the current last sheet, so they appear in that order.
                MergeExcelFiles("Min");
                MergeExcelFiles("Norm");
                MergeExcelFiles("Max");
            }

            // Worksheet indexes in Excel are 1-based, hence iSheetCount + 1. Each pass also moves
            // ExcelFile.worksheet to that sheet.
            for (int iSheetCount = 0; iSheetCount < ((Excel.Workbook)ExcelFile.workbook).Sheets.Count; iSheetCount++)
            {
                ExcelFile.worksheet = (Excel.Worksheet)((Excel.Workbook)ExcelFile.workbook).Sheets[iSheetCount+1];
                // The loop exits after its first pass, so each sheet gets one AutoFit over all
                // columns of its used range.
                for (int iColCount = 0; iColCount < ((Excel.Worksheet)ExcelFile.worksheet).UsedRange.Columns.Count; iColCount++)
                {
                    // The range runs from A1 to the last used row and column. For a 21-row,
                    // 5-column sheet that is A1:E21.
                    ExcelFile.workSheet_range = ((Excel.Worksheet)ExcelFile.worksheet).Range[((Excel.Worksheet)ExcelFile.worksheet).Cells[1, 1], ((Excel.Worksheet)ExcelFile.worksheet).Cells[((Excel.Worksheet)ExcelFile.worksheet).UsedRange.Rows.Count, ((Excel.Worksheet)ExcelFile.worksheet).UsedRange.Columns.Count]];
                    ((Excel.Range)ExcelFile.workSheet_range).EntireColumn.AutoFit();
                    if (iColCount == 0 && iSheetCount > 0)
                    {
                        ExcelFile.workSheet_range = ((Excel.Worksheet)ExcelFile.worksheet).Range[((Excel.Worksheet)ExcelFile.worksheet).Cells[1, 1], ((Excel.Worksheet)ExcelFile.worksheet).Cells[((Excel.Worksheet)ExcelFile.worksheet).UsedRange.Rows.Count, 1]];
                    }
                    break;

                }             
                  
            }

            ((Excel.Worksheet)((Excel.Workbook)ExcelFile.workbook).Sheets[1]).Activate();
            ((Excel.Application)ExcelFile.app).Visible = true;
            // Processes pending Windows Forms messages after Excel is made visible and before the
            // interop objects are released.
            System.Windows.Forms.Application.DoEvents();
            ExcelFile.DisposeObjects();
        }
        /// <summary>
        /// Writes the results block into rows 13 to 21, column B for Min, C for Norm and D for Max.
        /// A column is filled only when its inlet flange diameter text is not empty; otherwise it
        /// stays blank.
        /// </summary>
        private void Excel_Expert_Calculation()
        {
            ExportData(12, "Our Solutions");
            // Reused by each block; each block sets it before use, so no value carries over from
            // the previous block.
            string size = string.Empty;
            // The flange diameter is also the lookup key for the printed pipe size on row 18; the
            // block is skipped when no diameter was computed for Min.
            if (clsGlobalVariables.Sizing.G_sInletFlangeDiameterMin.ToString() != string.Empty)
            {
                size = GetPipeSizeForExcel(clsGlobalVariables.Sizing.G_sInletFlangeDiameterMin.ToString());
                ((Excel.Worksheet)ExcelFile.worksheet).Cells[13, 2] = clsGlobalVariables.Sizing.G_sInletVelocityMin.ToString() + "/" + clsGlobalVariables.Sizing.G_sOutletVelocityMin.ToString();
                ((Excel.Worksheet)ExcelFile.worksheet).Cells[14, 2] = clsGlobalVariables.Sizing.G_sKvMin.ToString();
                ((Excel.Worksheet)ExcelFile.worksheet).Cells[15, 2] = clsGlobalVariables.Sizing.G_sKvsMin.ToString();
                ((Excel.Worksheet)ExcelFile.worksheet).Cells[16, 2] = clsGlobalVariables.Sizing.G_sCvsMin.ToString();
                ((Excel.Worksheet)ExcelFile.worksheet).Cells[17, 2] = clsGlobalVariables.Sizing.G_sNoiseMin.ToString();
                ((Excel.Worksheet)ExcelFile.worksheet).Cells[18, 2] = size;
                ((Excel.Worksheet)ExcelFile.worksheet).Cells[19, 2] = clsGlobalVariables.Sizing.G_sInletVelocityMin.ToString() + "/" + clsGlobalVariables.Sizing.G_sOutletVelocityMin.ToString();
                ((Excel.Worksheet)ExcelFile.worksheet).Cells[20, 2] = clsGlobalVariables.Sizing.G_sReductionRatioMin.ToString();
                ((Excel.Worksheet)ExcelFile.worksheet).Cells[21, 2] = clsGlobalVariables.Sizing.G_sWarningMin.ToString();

            }
            // Same layout as the Min block, written to column 3 (C).
            if (clsGlobalVariables.Sizing.G_sInletFlangeDiameterNorm.ToString() != string.Empty)
            {
                size = GetPipeSizeForExcel(clsGlobalVariables.Sizing.G_sInletFlangeDiameterNorm.ToString());
                ((Excel.Worksheet)ExcelFile.worksheet).Cells[13, 3] = clsGlobalVariables.Sizing.G_sInletVelocityNorm.ToString() + "/" + clsGlobalVariables.Sizing.G_sOutletVelocityNorm.ToString();
                ((Excel.Worksheet)ExcelFile.worksheet).Cells[14, 3] = clsGlobalVariables.Sizing.G_sKvNorm.ToString();
                ((Excel.Worksheet)ExcelFile.worksheet).Cells[15, 3] = clsGlobalVariables.Sizing.G_sKvsNorm.ToString();
                ((Excel.Worksheet)ExcelFile.worksheet).Cells[16, 3] = clsGlobalVariables.Sizing.G_sCvsNorm.ToString();
                ((Excel.Worksheet)ExcelFile.worksheet).Cells[17, 3] = clsGlobalVariables.Sizing.G_sNoiseNorm.ToString();
                ((Excel.Worksheet)ExcelFile.worksheet).Cells[18, 3] = size;
                ((Excel.Worksheet)ExcelFile.worksheet).Cells[19, 3] = clsGlobalVariables.Sizing.G_sInletVelocityNorm.ToString() + "/" + clsGlobalVariables.Sizing.G_sOutletVelocityNorm.ToString();
                ((Excel.Worksheet)ExcelFile.worksheet).Cells[20, 3] = clsGlobalVariables.Sizing.G_sReductionRatioNorm.ToString();
                ((Excel.Worksheet)ExcelFile.worksheet).Cells[21, 3] = clsGlobalVariables.Sizing.G_sWarningNorm.ToString();

            }
            // Same layout written to column 4 (D).
            if (clsGlobalVariables.Sizing.G_sInletFlangeDiameterMax.ToString() != string.Empty)
            {
                size = GetPipeSizeForExcel(clsGlobalVariables.Sizing.G_sInletFlangeDiameterMax.ToString());
                ((Excel.Worksheet)ExcelFile.worksheet).Cells[13, 4] = clsGlobalVariables.Sizing.G_sInletVelocityMax.ToString() + "/" + clsGlobalVariables.Sizing.G_sOutletVelocityMax.ToString();
                ((Excel.Worksheet)ExcelFile.worksheet).Cells[14, 4] = clsGlobalVariables.Sizing.G_sKvMax.ToString();
                ((Excel.Worksheet)ExcelFile.worksheet).Cells[15, 4] = clsGlobalVariables.Sizing.G_sKvsMax.ToString();
                ((Excel.Worksheet)ExcelFile.worksheet).Cells[16, 4] = clsGlobalVariables.Sizing.G_sCvsMax.ToString();
                ((Excel.Worksheet)ExcelFile.worksheet).Cells[17, 4] = clsGlobalVariables.Sizing.G_sNoiseMax.ToString();
                ((Excel.Worksheet)ExcelFile.worksheet).Cells[18, 4] = size;
                ((Excel.Worksheet)ExcelFile.worksheet).Cells[19, 4] = clsGlobalVariables.Sizing.G_sInletVelocityMax.ToString() + "/" + clsGlobalVariables.Sizing.G_sOutletVelocityMax.ToString();
                ((Excel.Worksheet)ExcelFile.worksheet).Cells[20, 4] = clsGlobalVariables.Sizing.G_sReductionRatioMax.ToString();
                ((Excel.Worksheet)ExcelFile.worksheet).Cells[21, 4] = clsGlobalVariables.Sizing.G_sWarningMax.ToString();
              

            }

        }

        /// <summary>
        /// Turns a pipe size in millimetres into its print description from PipeSize_Ref. Returns
        /// an empty string when the text does not parse or when no row matches, so the caller
        /// writes a blank cell.
        /// </summary>
        private static string GetPipeSizeForExcel(string pipesizeMM)
        {
            decimal pipeSizeValue;
            // Parses with the invariant culture and NumberStyles.Number: "50" and "50.8" parse,
            // "1,000" reads as 1000, and text such as "abc" returns an empty string before any
            // query runs.
            if (!decimal.TryParse(pipesizeMM, NumberStyles.Number, CultureInfo.InvariantCulture, out pipeSizeValue))
                return string.Empty;
            // The parsed decimal is formatted back with the invariant culture, so the query always
            // uses a dot as the decimal point, whatever the machine's regional settings.
            string query = "Select PipeSizePrintDesc From PipeSize_Ref Where PipeSizeMM = " + pipeSizeValue.ToString(CultureInfo.InvariantCulture);
            System.Data.DataTable objDTable = clsObjectClass.objCommon.FillDataTable(query, clsGlobalVariables.objclsGlobalVariables.sInputConnString);
            // Takes the first column of the first row only; further matches are ignored.
            string result = objDTable.Rows.Count > 0 ? objDTable.Rows[0][0].ToString() : string.Empty;
            return result;
        }

        /// <summary>
        /// Basic mode has a single service condition, so it writes only the Min values to column B.
        /// Unlike the expert writer, it does not check the flange diameter; an unparseable diameter
        /// simply gives an empty size cell.
        /// </summary>
        private void Excel_Basic_Calculation()
        {
            string size = string.Empty;
            // Row 12 heading with fill, placed above the result rows 13 to 21.
            ExportData(12, "Our Solutions");
            size = GetPipeSizeForExcel(clsGlobalVariables.Sizing.G_sInletFlangeDiameterMin.ToString());
            ((Excel.Worksheet)ExcelFile.worksheet).Cells[13, 2] = clsGlobalVariables.Sizing.G_sInletVelocityMin.ToString() + "/" + clsGlobalVariables.Sizing.G_sOutletVelocityMin.ToString();
            ((Excel.Worksheet)ExcelFile.worksheet).Cells[14, 2] = clsGlobalVariables.Sizing.G_sKvMin.ToString();
            ((Excel.Worksheet)ExcelFile.worksheet).Cells[15, 2] = clsGlobalVariables.Sizing.G_sKvsMin.ToString();
            ((Excel.Worksheet)ExcelFile.worksheet).Cells[16, 2] = clsGlobalVariables.Sizing.G_sCvsMin.ToString();
            ((Excel.Worksheet)ExcelFile.worksheet).Cells[17, 2] = clsGlobalVariables.Sizing.G_sNoiseMin.ToString();
            ((Excel.Worksheet)ExcelFile.worksheet).Cells[18, 2] = size;
            ((Excel.Worksheet)ExcelFile.worksheet).Cells[19, 2] = clsGlobalVariables.Sizing.G_sInletVelocityMin.ToString() + "/" + clsGlobalVariables.Sizing.G_sOutletVelocityMin.ToString();
            ((Excel.Worksheet)ExcelFile.worksheet).Cells[20, 2] = clsGlobalVariables.Sizing.G_sReductionRatioMin.ToString();
            ((Excel.Worksheet)ExcelFile.worksheet).Cells[21, 2] = clsGlobalVariables.Sizing.G_sWarningMin.ToString();
        }
        //User Defined Functions
        public void ExportData(int iRowIndex, string Heading)
        {
            ((Excel.Worksheet)ExcelFile.worksheet).Cells[iRowIndex, 1] = Heading;
            // Heading overload: writes the text into column A of the given row and fills that cell
            // with a colour taken from System.Drawing.Color.DarkKhaki's ARGB value.
            Excel.Range range = null;
            // The range is just column A of the given row; the second corner is passed as Missing,
            // so only that one cell is formatted.
            range = ((Excel.Worksheet)ExcelFile.worksheet).Range["A" + iRowIndex, Missing.Value];
            range.MergeCells = true;
            range.Interior.Color = System.Drawing.Color.DarkKhaki.ToArgb();

        }
        /// <summary>
        /// Plain overload: writes text into one cell without formatting. Rows and columns are
        /// 1-based, as Excel's Cells indexer requires.
        /// </summary>
        public void ExportData(int iRowIndex, int columnIndex, string Heading)
        {
            ((Excel.Worksheet)ExcelFile.worksheet).Cells[iRowIndex, columnIndex] = Heading;
        }

        /// <summary>
        /// Appends every sheet of "&lt;ServiceConditionName&gt;.xlsx" from the user's Documents
        /// folder to the export workbook, then deletes that file. If the file does not exist,
        /// nothing happens.
        /// </summary>
        private void MergeExcelFiles(string ServiceConditionName)
        {
            if (File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\" + ServiceConditionName + ".xlsx"))
            {
                // The second argument is UpdateLinks, passed as false, so the workbook opens
                // without refreshing external links.
                Excel.Workbook workbook2 = ((Excel.Application)ExcelFile.app).Workbooks.Open((Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\" + ServiceConditionName + ".xlsx"), false);
                int ct = 1;

                // ct is 1-based and is incremented after each read, so a workbook with three
                // sheets copies sheets 1, 2 and 3.
                while (workbook2.Sheets.Count >= ct)
                {
                    Excel.Worksheet wsOrig = ((Excel.Worksheet)workbook2.Sheets[ct++]);
                    // The last sheet is looked up again on every pass, so each copied sheet goes
                    // after the one copied before and the source order is kept.
                    ExcelFile.worksheet = ((Excel.Worksheet)((Excel.Workbook)ExcelFile.workbook).Sheets[((Excel.Workbook)ExcelFile.workbook).Sheets.Count]);
                    wsOrig.Copy(Missing.Value, (Excel.Worksheet)ExcelFile.worksheet);

                }
                // The source workbook must be closed before File.Delete, or Excel would still hold
                // the file open.
                workbook2.Close(Missing.Value, Missing.Value, Missing.Value);
                File.Delete(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\" + ServiceConditionName + ".xlsx");
            }
        }
        #region "Safety Valve"
        /// <summary>
        /// Shows the safety-valve dialog as a modal window owned by this form, with the button
        /// showing its active image while the dialog is open.
        /// </summary>
        private void btnSafetyValve_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                btnSafetyValve.Background = new ImageBrush { ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_over_active_Safety_Valve.png", UriKind.Absolute)), Stretch = Stretch.None, TileMode = TileMode.None };
                frmSafetyValve objSafety = new frmSafetyValve();
                objSafety.Owner = this;
                // ShowDialog blocks here until the dialog closes. Only then is the normal image
                // restored and the data-changed flag set.
                objSafety.ShowDialog();
                btnSafetyValve.Background = new ImageBrush { ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Safety_Valve.png", UriKind.Absolute)), Stretch = Stretch.None, TileMode = TileMode.None };
                // Set after every dialog close, whether or not anything in the dialog was edited.
                clsGlobalVariables.objclsGlobalVariables.G_bIsDataChanged = true;
            }
            catch (Exception bt)
            {
                // If loading an image or opening the dialog throws, the normal image is not
                // restored and the flag is not set.
                frmMessageBox.ShowMsg("btnSafetyValve_Click() : " + bt.ToString(), "GetOS", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error);
            }
        }
        #endregion

        private void Bratemex_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
        }

        /// <summary>
        /// Stores a short Windows name in the global sOperatingSystem, based on the major and minor
        /// numbers from Environment.OSVersion.
        /// </summary>
        private void GetOperatingSystem()
        {
            try
            {
                Version version = Environment.OSVersion.Version;
                switch (version.Major)
                {
                    // Major 5: minor 0 maps to "2000", minors 1 and 2 to "XP", and any other minor
                    // falls back to "Win7".
                    case 5:
                        switch (version.Minor)
                        {
                            case 0:
                                clsGlobalVariables.objclsGlobalVariables.sOperatingSystem = "2000"; break;
                            case 1:
                                clsGlobalVariables.objclsGlobalVariables.sOperatingSystem = "XP"; break;
                            case 2:
                                clsGlobalVariables.objclsGlobalVariables.sOperatingSystem = "XP"; break;
                            default:
                                clsGlobalVariables.objclsGlobalVariables.sOperatingSystem = "Win7"; break;
                        }
                        break;
                    // Major 6: 6.0 gives "Vista", 6.1 "Win7" and 6.2 "Win8". Any other minor, such
                    // as 6.3, falls back to "Win7".
                    case 6:
                        switch (version.Minor)
                        {
                            case 0:
                                clsGlobalVariables.objclsGlobalVariables.sOperatingSystem = "Vista"; break;
                            case 1:
                                clsGlobalVariables.objclsGlobalVariables.sOperatingSystem = "Win7"; break;
                            case 2:
                                clsGlobalVariables.objclsGlobalVariables.sOperatingSystem = "Win8"; break;
                            default:
                                clsGlobalVariables.objclsGlobalVariables.sOperatingSystem = "Win7"; break;
                        }
                        break;
                    // Every other major version, such as 10, also stores "Win7".
                    default:
                        clsGlobalVariables.objclsGlobalVariables.sOperatingSystem = "Win7"; break;
                }
            }
            catch (Exception oe)
            {
                frmMessageBox.ShowMsg(oe.ToString(), "GetOS", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error);
            }
        }

        private void mnuNew_Loaded(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Re-runs the flow-rate unit handling after every key release in the unit combo, so typing
        /// a unit updates it as well as picking one.
        /// </summary>
        private void cboFlowRateUOM_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            setFlowrate_onUnitChange();
        }

        /// <summary>
        /// Sets the menu button images when the form loads. Project and Utilities always show the
        /// normal image, and Item always shows the active image.
        /// </summary>
        private void SetButtonBackgroundOnLoad()
        {
            try
            {
                MnuPrj.Background = new ImageBrush { ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Project.png", UriKind.Absolute)), Stretch = Stretch.None, TileMode = TileMode.None };
                MnuUti.Background = new ImageBrush { ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Utilities.png", UriKind.Absolute)), Stretch = Stretch.None, TileMode = TileMode.None };

                // The Valve Finder button looks active only while the material combo is visible.
                if (comboMaterial.Visibility == Visibility.Visible)
                {
                    btnValvefinder.Background = new ImageBrush { ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_over_active_Valve_Finder.png", UriKind.Absolute)), Stretch = Stretch.None, TileMode = TileMode.None };
                }
                else
                {
                    btnValvefinder.Background = new ImageBrush { ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_normal_Valve_Finder.png", UriKind.Absolute)), Stretch = Stretch.None, TileMode = TileMode.None };
                }
                MnuItm.Background = new ImageBrush { ImageSource = new BitmapImage(new Uri(baseDir + "/Images/button_over_active_Item.png", UriKind.Absolute)), Stretch = Stretch.None, TileMode = TileMode.None };

            }
            catch (Exception fil)
            {
                // Any failure in this block, such as an image file missing under baseDir, shows
                // this one message; buttons set before the failure keep their new image.
                frmMessageBox.ShowMsg(fil.ToString(), "Image resource for menu background not found.", frmMessageBox.MessageBoxButtons.OK, frmMessageBox.MessageBoxIcons.Error, true);
            }
        }
        
        private void cboLineItemList_DropDownClosed(object sender, EventArgs e)
        {

        }
       
    }
}
