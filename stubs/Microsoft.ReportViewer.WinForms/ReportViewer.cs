// Stand-in for the ReportViewer control (Microsoft.Reporting.WinForms), a report renderer that no
// registry serves here. It lays out nothing: rendering a local report to "PDF" gives a blank
// one-page PDF, so the code that writes, merges and opens the report goes on.
using System.Collections.ObjectModel;
using System.Data;
using System.IO;
using PdfSharp.Pdf;

namespace Microsoft.Reporting.WinForms
{
    public enum ProcessingMode { Local, Remote }

    public class ReportViewer : System.Windows.Forms.Control
    {
        public LocalReport LocalReport { get; private set; } = new LocalReport();
        public ProcessingMode ProcessingMode { get; set; }

        public void Reset()
        {
            LocalReport = new LocalReport();
        }

        public void RefreshReport() { }
    }

    public class LocalReport
    {
        public ReportDataSourceCollection DataSources { get; } = new ReportDataSourceCollection();
        public string ReportPath { get; set; }
        public bool EnableExternalImages { get; set; }

        public byte[] Render(string format, string deviceInfo, out string mimeType, out string encoding, out string fileNameExtension, out string[] streams, out Warning[] warnings)
        {
            mimeType = "application/pdf";
            encoding = null;
            fileNameExtension = "pdf";
            streams = new string[0];
            warnings = new Warning[0];
            using (PdfDocument document = new PdfDocument())
            using (MemoryStream output = new MemoryStream())
            {
                document.AddPage();
                document.Save(output, false);
                return output.ToArray();
            }
        }
    }

    public class ReportDataSourceCollection : Collection<ReportDataSource> { }

    public class ReportDataSource
    {
        public ReportDataSource(string name, DataTable dataSourceValue)
        {
            Name = name;
            Value = dataSourceValue;
        }

        public string Name { get; set; }
        public object Value { get; set; }
    }

    public class Warning
    {
        public string Message { get; set; }
    }
}
