// Stand-in for the SPLPDFMerger library (not served here): a small working replacement that merges
// PDF files through PDFsharp.
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;

namespace SPLPDFMerger
{
    /// <summary>A list of PDF files to merge.</summary>
    public class Project
    {
        public Project(string name)
        {
            Name = name;
        }

        public string Name { get; set; }
        public List<ProjectPart> Parts { get; } = new List<ProjectPart>();
    }

    /// <summary>One PDF file of a project and the number of its pages.</summary>
    public class ProjectPart
    {
        public string path;
        public int Pages;
        public ListViewItem ListViewItem;

        public void Load(string file)
        {
            path = file;
            using (PdfDocument document = PdfReader.Open(file, PdfDocumentOpenMode.Import))
            {
                Pages = document.PageCount;
            }
            ListViewItem = new ListViewItem(Path.GetFileName(file)) { Tag = this };
        }
    }

    /// <summary>Appends the pages of PDF streams and writes the result to the output stream.</summary>
    public class PdfSplitterMerger
    {
        private readonly Stream output;
        private readonly PdfDocument document = new PdfDocument();

        public PdfSplitterMerger(Stream output)
        {
            this.output = output;
        }

        public void Add(Stream input, int pages)
        {
            using (PdfDocument source = PdfReader.Open(input, PdfDocumentOpenMode.Import))
            {
                for (int i = 0; i < pages && i < source.PageCount; i++)
                    document.AddPage(source.Pages[i]);
            }
        }

        public void Finish()
        {
            document.Save(output, false);
        }
    }
}
