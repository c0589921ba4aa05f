/*
 * Builds an Excel workbook through COM interop and writes formatted cells into it. clsExcelBase
 * holds the Application, Workbook, Worksheet and Range references: its parameterless constructor,
 * or a later CreateDoc call, opens one workbook and takes its first sheet. InsertData then applies
 * one clsExcelBE at a time, and DisposeObjects releases the references last. clsExcelBE describes
 * one write: position, text, the range to format given as address strings or as index objects,
 * fill colour name, merge flag, width and number format.
 */
using System;
using Microsoft.Office.Interop.Excel;
using System.Drawing;

namespace QuaroDor
{
    public class clsExcel
    {
        public class clsExcelBase
        {
            public Microsoft.Office.Interop.Excel.Application app;
            public Microsoft.Office.Interop.Excel.Workbook workbook;
            public Microsoft.Office.Interop.Excel.Worksheet worksheet;
            public Microsoft.Office.Interop.Excel.Range workSheet_range;
            /// <summary>
            /// Calls CreateDoc, so constructing this object starts Excel; a failure there is not
            /// rethrown.
            /// </summary>
            public clsExcelBase()
            {
                CreateDoc();
            }
            /// <summary>
            /// Leaves app, workbook and worksheet null, so InsertData on such an instance throws to
            /// its caller and writes nothing until CreateDoc is called.
            /// </summary>
            public clsExcelBase(bool isCreateDoc)
            {
            }
            /// <summary>
            /// Assigns app, then workbook, then worksheet; if a step throws, its stack trace goes
            /// to the console and the exception is swallowed, leaving that field and later ones
            /// null on a new instance. Sheets[1] is the first sheet, since Excel collections count
            /// from 1.
            /// </summary>
            public void CreateDoc()
            {
                try
                {
                    app = new Microsoft.Office.Interop.Excel.Application();// 创建excel应用程序
                    workbook = app.Workbooks.Add(1);// 创建工作薄
                    worksheet = (Microsoft.Office.Interop.Excel.Worksheet)workbook.Sheets[1];// 创建sheet表格
                }
                catch (Exception ex)
                {
                    Console.Write(ex.StackTrace);
                }
            }
            public void InsertData(clsExcelBE be)
            {
                try
                {
                    // Row and Col are 1-based, as Excel cells are; a zero row or column throws to
                    // the caller.
                    worksheet.Cells[be.Row, be.Col] = be.Text;

                    // The address strings are used only when both are non-empty; the index
                    // constructor leaves them string.Empty, so the else branch uses the index
                    // objects. A null StartCell makes Equals throw to the caller.
                    if ((!be.StartCell.Equals(string.Empty)) && (!be.EndCell.Equals(string.Empty)))
                    {
                        workSheet_range = worksheet.get_Range(be.StartCell, be.EndCell);
                    }
                    else
                    {
                        workSheet_range = worksheet.get_Range(be.StartCellIndex, be.EndCellIndex);
                    }
                    workSheet_range.MergeCells = be.IsMerge;
                    // Excel reads a colour as 0x00BBGGRR, while ToArgb returns 0xAARRGGBB, so the
                    // value is converted to the OLE byte order before it is passed.
                    workSheet_range.Interior.Color = ColorTranslator.ToOle(Color.FromArgb(GetColorValue(be.InteriorColor)));
                    // 0 is black in the OLE order, applied to the range's whole Borders
                    // collection.
                    workSheet_range.Borders.Color = 0;
                    // Width applies to every column the range spans; a Size of 0, as the
                    // parameterless clsExcelBE leaves it, hides those columns.
                    workSheet_range.ColumnWidth = be.Size;
                    workSheet_range.NumberFormat = be.Format;

                }
                catch (Exception)
                {
                    throw;
                }
            }
            /// <summary>
            /// Releases range, sheet, workbook, then application, and nulls each field, so a second
            /// call does nothing; InsertData afterwards needs a fresh CreateDoc.
            /// </summary>
            public void DisposeObjects()
            {
                //释放workSheet_range
                if (workSheet_range != null)
                {
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(workSheet_range);
                    workSheet_range = null;
                }
                if (worksheet != null)
                {
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(worksheet);
                    worksheet = null;
                }
                if (workbook != null)
                {
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(workbook);
                    workbook = null;
                }
                if (app != null)
                {
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(app);
                    app = null;
                }
            }
            /// <summary>
            /// Matching is exact and case-sensitive: "YELLOW" gives DarkKhaki, while "yellow", an
            /// empty string or null reaches the default and gives White, so an unknown name never
            /// throws.
            /// </summary>
            private int GetColorValue(string interiorColor)
            {
                switch (interiorColor)
                {
                    case "YELLOW":
                        return Color.DarkKhaki.ToArgb();
                    case "GAINSBORO":
                        return Color.Gainsboro.ToArgb();
                    case "Turquoise":
                        return Color.Turquoise.ToArgb();
                    case "PeachPuff":
                        return Color.PeachPuff.ToArgb();
                    default:
                        return Color.White.ToArgb();
                }
            }
        }
        public class clsExcelBE
        {
            private int _row;
            private int _col;
            private string _text = string.Empty;
            private string _startCell = string.Empty;
            private string _endCell = string.Empty;

            private object _startCellIndex;
            private object _endCellIndex;

            private string _interiorColor = string.Empty;
            private bool _isMerge;
            private int _size;
            private string _fontColor = string.Empty;
            private string _format = string.Empty;

            /// <summary>
            /// Address form: the index objects stay null. Passing null for both addresses binds
            /// here, since string is more specific than object, and InsertData then throws at
            /// Equals.
            /// </summary>
            public clsExcelBE(int row, int col, string text, string startCell, string endCell, string interiorColor, bool isMerge, int size, string fontColor = "", string format = "")
            {
                _row = row;
                _col = col;
                _text = text;
                _startCell = startCell;
                _endCell = endCell;
                _interiorColor = interiorColor;
                _isMerge = isMerge;
                _size = size;
                _fontColor = fontColor;
                _format = format;
            }
            /// <summary>
            /// Index form: the address strings keep their string.Empty initial values, which makes
            /// InsertData use StartCellIndex and EndCellIndex.
            /// </summary>
            public clsExcelBE(int row, int col, string text, object startCellIndex, object endCellIndex, string interiorColor, bool isMerge, int size, string fontColor, string format)
            {
                _row = row;
                _col = col;
                _text = text;
                _startCellIndex = startCellIndex;
                _endCellIndex = endCellIndex;
                _interiorColor = interiorColor;
                _isMerge = isMerge;
                _size = size;
                _fontColor = fontColor;
                _format = format;
            }

            /// <summary>
            /// Leaves Row and Col at 0, strings empty and index objects null, so callers set the
            /// position and one address mode through the properties before use.
            /// </summary>
            public clsExcelBE()
            {
            }

            public int Row
            {
                get { return _row; }
                set { _row = value; }
            }

            public int Col
            {
                get { return _col; }
                set { _col = value; }
            }

            public string Text
            {
                get { return _text; }
                set { _text = value; }
            }

            public string StartCell
            {
                get { return _startCell; }
                set { _startCell = value; }
            }

            public object StartCellIndex
            {
                get { return _startCellIndex; }
                set { _startCellIndex = value; }
            }

            public string EndCell
            {
                get { return _endCell; }
                set { _endCell = value; }
            }

            public object EndCellIndex
            {
                get { return _endCellIndex; }
                set { _endCellIndex = value; }
            }

            public string InteriorColor
            {
                get { return _interiorColor; }
                set { _interiorColor = value; }
            }

            public bool IsMerge
            {
                get { return _isMerge; }
                set { _isMerge = value; }
            }

            public int Size
            {
                get { return _size; }
                set { _size = value; }
            }

            public string FontColor
            {
                get { return _fontColor; }
                set { _fontColor = value; }
            }

            public string Format
            {
                get { return _format; }
                set { _format = value; }
            }
        }
    }
}
