/*
 * Generates a week's PDF report and checks the file with the pdfinfo and pdftotext command-line
 * tools, plus the lines written to the log named by the EXPLORER_LOG environment variable. It also
 * builds the back page's HTML directly. Each test makes its week with Weeks.Create, and the PDF
 * test sets its own paper settings first.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Web.UI;
using AdvertisingProfitControlData;
using AdvertsingProfitControl.Properties;
using Xunit;

namespace AdvertsingProfitControl.Tests
{
    public class ReportTests
    {
        private static string Run(string program, string arguments)
        {
            // UseShellExecute must be false for standard output to be redirected.
            var info = new ProcessStartInfo(program, arguments) { UseShellExecute = false, RedirectStandardOutput = true };
            using (var process = Process.Start(info))
            {
                // Reads all output before WaitForExit, so a program writing more than the pipe
                // holds cannot block waiting for the reader.
                var output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return output;
            }
        }

        /// <summary>The lines of the Explorer stand-in's log once it holds the count expected.</summary>
        private static string[] Selected(int count)
        {
            var log = Environment.GetEnvironmentVariable("EXPLORER_LOG");
            // Polls at most 50 times, 100 ms apart, about five seconds, until the log exists and
            // holds at least count lines.
            for (var wait = 0; wait < 50 && (!File.Exists(log) || File.ReadAllLines(log).Length < count); wait++)
                System.Threading.Thread.Sleep(100);
            return File.Exists(log) ? File.ReadAllLines(log) : new string[0];
        }

        [Fact]
        public void GenerateReportWritesTheWeekAsTwoPagesAndShowsIt()
        {
            Database.Connect();
            var week = Weeks.Create(new DateTime(2034, 4, 1)).EndingDate;
            // The page's own settings, whatever an earlier test saved.
            Settings.Default.ReportPaperKind = "Legal";
            // Width and height are both set to "100%" by the chained assignment.
            Settings.Default.ApcReportWidth = Settings.Default.ApcReportHeight = "100%";
            var report = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), week.ToString("yyyy MMMM dd") + " Report.pdf");
            // The current number of log lines; the report's own entries are expected after them.
            var shown = Selected(0).Length;
            File.Delete(report);
            try
            {
                new ReportGenerator().GeneratePdfReport(week);

                var info = Run("pdfinfo", "\"" + report + "\"");
                Assert.Contains("Pages:           2", info);
                // Legal paper in landscape: 14 in x 72 = 1008 points wide and 8.5 in x 72 = 612
                // points high.
                Assert.Contains("1008 x 612 pts", info);
                var text = Run("pdftotext", "-layout \"" + report + "\" -");
                Assert.Contains("Whole Milk", text);
                Assert.Contains("Acme Foods", text);
                Assert.Contains("6,750.00", text);
                Assert.Matches(@"Supplies +45\.00", text);
                // The Front.pdf and Back.pdf pages built in the log folder must not be left
                // behind.
                Assert.False(File.Exists(Logger.LogFolderPath + "Front.pdf"));
                Assert.False(File.Exists(Logger.LogFolderPath + "Back.pdf"));
                // Log paths use forward slashes, so backslashes in the report path are replaced
                // before comparing.
                Assert.EndsWith("selected " + report.Replace('\\', '/'), Selected(shown + 1)[shown]);

                var written = File.GetLastWriteTimeUtc(report);
                new ReportGenerator().GeneratePdfReport(week);
                // A second run leaves the existing file untouched but still adds a log line for
                // it.
                Assert.Equal(written, File.GetLastWriteTimeUtc(report));
                Assert.EndsWith("selected " + report.Replace('\\', '/'), Selected(shown + 2)[shown + 1]);
            }
            finally
            {
                File.Delete(report);
                // Reload discards the paper settings set in memory above, since they were never
                // saved.
                Settings.Default.Reload();
            }
        }

        [Fact]
        public void BackPageWithoutWeeklySalesIsWellFormedAndSizedByPaperSettings()
        {
            Database.Connect();
            var week = Weeks.Create(new DateTime(2034, 4, 8));
            using (var context = new AdvertisingProfitControlDbContext())
            {
                // The week's weekly sales row is deleted so that the back page is built without
                // it.
                context.WeeklySales.Remove(context.WeeklySales.Single(w => w.FkDateId == week.Id));
                context.SaveChanges();
            }
            var page = new StringWriter();
            Ui.Call(new BackPageGenerator(), "BuildReportBackPage", week.EndingDate, new HtmlTextWriter(page));

            Assert.EndsWith("</html>", page.ToString().TrimEnd());
            // The page's size is taken from the stored WicReportWidth and WicReportHeight
            // settings, written into its style.
            Assert.Contains("width:" + Settings.Default.WicReportWidth + "; height:" + Settings.Default.WicReportHeight, page.ToString());
        }
    }
}
