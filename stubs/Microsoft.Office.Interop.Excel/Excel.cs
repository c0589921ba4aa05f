// Stand-in for Microsoft.Office.Interop.Excel, the interop assembly of the Excel host program, which is
// not served here. A plain in-memory workbook: it keeps the cells written and saves nothing.
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlSaveAsAccessMode { xlExclusive = 3, xlNoChange = 1, xlShared = 2 }

    public class Application
    {
        public Workbooks Workbooks { get; } = new Workbooks();
        public bool Visible { get; set; }
    }

    public class Workbooks
    {
        public Workbook Add(object Template = null) { return new Workbook(); }
        /// <summary>
        /// This stub ignores Filename and returns an empty workbook, unlike Excel, which opens the
        /// named file with its sheets and cells.
        /// </summary>
        public Workbook Open(string Filename, object UpdateLinks = null) { return new Workbook(); }
    }

    public class Workbook
    {
        public Sheets Sheets { get; } = new Sheets();
        /// <summary>
        /// Here SaveAs writes nothing, unlike Excel, which saves the workbook to Filename.
        /// </summary>
        public void SaveAs(object Filename, object FileFormat = null, object Password = null, object WriteResPassword = null, object ReadOnlyRecommended = null, object CreateBackup = null, XlSaveAsAccessMode AccessMode = XlSaveAsAccessMode.xlNoChange, object ConflictResolution = null, object AddToMru = null, object TextCodepage = null, object TextVisualLayout = null, object Local = null) { }
        public void Close(object SaveChanges = null, object Filename = null, object RouteWorkbook = null) { }
    }

    public class Sheets
    {
        private readonly List<Worksheet> sheets = new List<Worksheet> { new Worksheet() };
        public int Count { get { return sheets.Count; } }
        public object this[object Index] { get { return sheets[(int)Index - 1]; } }
        public object Add(object Before = null, object After = null, object Count = null, object Type = null)
        {
            Worksheet sheet = new Worksheet();
            sheets.Add(sheet);
            return sheet;
        }
    }

    public class Worksheet
    {
        internal readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public string Name { get; set; }
        public Range Cells { get { return new Range(this); } }
        public Range Range { get { return new Range(this); } }
        public Range UsedRange { get { return new Range(this); } }
        public Range get_Range(object Cell1, object Cell2 = null) { return new Range(this); }
        public void Activate() { }
        public void Copy(object Before = null, object After = null) { }
    }

    public class Range
    {
        private readonly Worksheet sheet;
        public Range(Worksheet sheet) { this.sheet = sheet; }
        public dynamic this[object RowIndex, object ColumnIndex = null]
        {
            // Reading gives a fresh Range whose Value is null, unlike Excel, which returns the
            // cell holding the value last written.
            get { return new Range(sheet); }
            set { sheet.values[RowIndex + "," + ColumnIndex] = value; }
        }
        public Borders Borders { get; } = new Borders();
        public Interior Interior { get; } = new Interior();
        public object MergeCells { get; set; }
        public object ColumnWidth { get; set; }
        public object NumberFormat { get; set; }
        public object Value { get; set; }
        public Range Columns { get { return this; } }
        public Range Rows { get { return this; } }
        public Range EntireColumn { get { return this; } }
        public int Count { get { return 0; } }
        public object AutoFit() { return null; }
    }

    public class Borders { public object Color { get; set; } }
    public class Interior { public object Color { get; set; } }
}
