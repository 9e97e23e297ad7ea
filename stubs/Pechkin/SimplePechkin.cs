// Stand-in for the Pechkin library (not served here): only the members the program calls. The HTML
// is turned into a PDF by Debian's wkhtmltopdf, in the orientation and paper size set.
using System;
using System.Diagnostics;
using System.Drawing.Printing;
using System.IO;

namespace Pechkin
{
    public class GlobalConfig
    {
        // Paper names that wkhtmltopdf's --page-size knows; any other kind is printed on A4.
        private static readonly string[] KnownSizes =
        {
            "A0", "A1", "A2", "A3", "A4", "A5", "A6", "A7", "A8", "A9", "B0", "B1", "B2", "B3", "B4",
            "B5", "B6", "B7", "B8", "B9", "B10", "C5E", "Comm10E", "DLE", "Executive", "Folio",
            "Ledger", "Legal", "Letter", "Tabloid"
        };

        internal string Orientation = "Portrait";
        internal string PaperSize = "A4";

        public GlobalConfig SetPaperOrientation(bool landscape)
        {
            Orientation = landscape ? "Landscape" : "Portrait";
            return this;
        }

        public GlobalConfig SetPaperSize(PaperKind kind)
        {
            PaperSize = Array.IndexOf(KnownSizes, kind.ToString()) >= 0 ? kind.ToString() : "A4";
            return this;
        }
    }

    public class SimplePechkin
    {
        private readonly GlobalConfig config;

        public SimplePechkin(GlobalConfig config)
        {
            this.config = config;
        }

        /// <summary>Returns the bytes of the PDF that wkhtmltopdf renders from the HTML.</summary>
        public byte[] Convert(string html)
        {
            var htmlPath = Path.GetTempFileName() + ".html";
            var pdfPath = Path.ChangeExtension(htmlPath, ".pdf");
            File.WriteAllText(htmlPath, html);
            try
            {
                var info = new ProcessStartInfo("wkhtmltopdf",
                    "--quiet -O " + config.Orientation + " -s " + config.PaperSize + " \"" + htmlPath + "\" \"" + pdfPath + "\"")
                {
                    UseShellExecute = false,
                    RedirectStandardError = true
                };
                using (var process = Process.Start(info))
                {
                    var errors = process.StandardError.ReadToEnd();
                    process.WaitForExit();
                    if (!File.Exists(pdfPath))
                        throw new IOException("wkhtmltopdf failed: " + errors);
                }
                return File.ReadAllBytes(pdfPath);
            }
            finally
            {
                File.Delete(htmlPath);
                File.Delete(pdfPath);
            }
        }
    }
}
