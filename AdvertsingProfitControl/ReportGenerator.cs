/*
 * Builds a dated PDF report on the desktop, or selects it in Explorer if it already exists.
 * GeneratePdfReport runs the front and back page generators, then GenerateFullReport loads
 * Front.pdf and Back.pdf from Logger.LogFolderPath, appends the back pages to the front, saves the
 * merged file, deletes both temporary files and selects the result in Explorer.
 */
using System;
using System.Diagnostics;
using System.IO;
using AdvertisingProfitControlData;
using AdvertisingProfitControlData.Model;
using Spire.Pdf;

namespace AdvertsingProfitControl
{
    class ReportGenerator
    {
        public static readonly string Version = "0.5.0.0";

        public void GeneratePdfReport(DateTime date)
        {
            // The month is spelled out in the current culture, giving one file name per day, so a
            // second call on the same date only reveals the existing file.
            string pdfFilePath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + "\\" + date.ToString("yyyy MMMM dd") + " Report.pdf";

            // An existing report is never regenerated, even if the underlying data has changed
            // since.
            if (File.Exists(pdfFilePath))
            {
                // Combine the arguments together
                // It doesn't matter if there is a space after ','
                string argument = "/select, \"" + pdfFilePath + "\"";

                Process.Start("explorer.exe", argument);
            }
            else
            {
                FrontPageGenerator frontPageGenerator = new FrontPageGenerator();

                BackPageGenerator backPageGenerator = new BackPageGenerator();

                // Both pages must be generated before merging, because GenerateFullReport loads
                // their files.
                frontPageGenerator.GenerateFrontPage(date);

                backPageGenerator.GenerateBackPage(date);

                GenerateFullReport(pdfFilePath);
            }
        }

        private static void GenerateFullReport(string targetPath)
        {
            try
            {
                // Create pdf array
                //https://www.nuget.org/packages/Spire.PDF/
                PdfDocument[] pdf = { new PdfDocument(), new PdfDocument() };

                //Load pdf documents
                pdf[0].LoadFromFile(Logger.LogFolderPath + "Front.pdf");

                // Front.pdf is the base document, so the back pages end up after it.
                pdf[1].LoadFromFile(Logger.LogFolderPath + "Back.pdf");

                //Insert document pages
                pdf[0].AppendPage(pdf[1]);

                //Save pdf file
                pdf[0].SaveToFile(targetPath);

                //Dispose resources
                pdf[0].Close();
                pdf[1].Close();

                //Delete the temporary documents
                File.Delete(Logger.LogFolderPath + "Front.pdf");
                // Files are deleted only after a successful save; an IOException earlier leaves
                // them in place.
                File.Delete(Logger.LogFolderPath + "Back.pdf");

                //Select the generated file in Explorer.
                String argument = "/select, \"" + targetPath + "\"";

                Process.Start("explorer.exe", argument);
            }
            catch (IOException ioEx)
            {
                // Only IOException is caught and logged; other exceptions reach the caller.
                Logger.WriteLog(DateTime.Now, "Generate Full Report", ioEx.Message, Level.Error);
            }
        }
    }
}
