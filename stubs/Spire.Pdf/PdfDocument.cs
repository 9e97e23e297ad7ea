// Stand-in for Spire.PDF's PdfDocument (not served here): only the members the program calls.
// PDFsharp reads the files and writes their pages into one document.
using System.Collections.Generic;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;

namespace Spire.Pdf
{
    public class PdfDocument
    {
        private readonly List<PdfSharp.Pdf.PdfDocument> sources = new List<PdfSharp.Pdf.PdfDocument>();
        private readonly List<PdfPage> pages = new List<PdfPage>();

        public void LoadFromFile(string path)
        {
            var source = PdfReader.Open(path, PdfDocumentOpenMode.Import);
            sources.Add(source);
            pages.AddRange(source.Pages);
        }

        /// <summary>Adds every page of the other document after this one's pages.</summary>
        public void AppendPage(PdfDocument document)
        {
            pages.AddRange(document.pages);
        }

        public void SaveToFile(string path)
        {
            using (var target = new PdfSharp.Pdf.PdfDocument())
            {
                foreach (var page in pages)
                    target.AddPage(page);
                target.Save(path);
            }
        }

        public void Close()
        {
            foreach (var source in sources)
                source.Dispose();
            sources.Clear();
            pages.Clear();
        }
    }
}
