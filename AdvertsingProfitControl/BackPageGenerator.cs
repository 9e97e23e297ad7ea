/*
 * Renders the back page of a weekly inventory control report as an HTML table and saves it as a
 * PDF. GenerateBackPage has BuildReportBackPage write the page into an in-memory writer, picks the
 * paper size from settings, hands the HTML to Pechkin and writes the returned bytes to Back.pdf in
 * the log folder. BuildReportBackPage loads the week's invoices, sales, taxable amounts and cost
 * analysis and writes the heading rows. It then loops over 33 body rows, and each row's index
 * decides both the purchase-side cells and which helper fills the two sales-side columns. The
 * helpers only append cells to a row the loop has already opened, and the loop closes each row
 * after they return, so every cell must be written between those two calls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web.UI;
using System.Drawing.Printing;
using AdvertisingProfitControlData;
using Pechkin;

namespace AdvertsingProfitControl
{
    /// <summary>
    /// Keeps no fields: each call opens its own database context, and GenerateBackPage returns
    /// nothing, so the only result is the PDF file it writes to disk.
    /// </summary>
    class BackPageGenerator
    {
        //Seperating the generation of this back page out from the rest of the code for ease of display preparation
        //If this back page would have been included in the displayed invoice, all the font would have been huge
        public void GenerateBackPage(DateTime date)
        {
            // The HTML is built in memory: the HtmlTextWriter appends to this StringWriter, and
            // its ToString later hands the whole page to the converter as one string.
            var writer = new StringWriter();
            var html = new HtmlTextWriter(writer);
            // Reads the database for the given date and writes the full page. The date must equal
            // a stored week-ending date exactly, time of day included, for that week's data to be
            // found.
            BuildReportBackPage(date, ref html);

            //Get up paper info
            PaperKind paperKind;
            // The setting holds a PaperKind member name such as Letter or Legal. Enum.TryParse
            // matches it case-sensitively, and an empty or misspelled value falls back to A4. A
            // numeric string also parses, to whatever PaperKind has that number.
            if (!Enum.TryParse(Properties.Settings.Default.ReportPaperKind, out paperKind))
                paperKind = PaperKind.A4;

            // The GlobalConfig setters return the config, so they chain. False is passed as the
            // orientation flag, and the parsed paper kind sets the page size.
            var config = new GlobalConfig()
                .SetPaperOrientation(false)
                .SetPaperSize(paperKind);

            //Convert the HTML to PDF and write it to the log file path specified
            var pechkin = new SimplePechkin(config);
            // Convert takes the HTML text and returns the rendered PDF as a byte array, which is
            // written out unchanged below.
            var pdf = pechkin.Convert(writer.ToString());
            // FileMode.Create replaces any earlier Back.pdf, so each run keeps only the latest
            // back page. The folder path is joined by plain string concatenation, so it must end
            // with a directory separator for the file to land inside that folder.
            using (var filestream = new FileStream(Logger.LogFolderPath + "Back.pdf", FileMode.Create, FileAccess.Write))
            {
                // The whole array is written in one call, and the using block closes the stream
                // even if the write throws.
                filestream.Write(pdf, 0, pdf.Length);
            }
        }

        /// <summary>
        /// Writes the whole page into writer; the caller owns the writer and reads the text
        /// afterwards. The page is one eight-column table. Columns 1-6 are the purchase side (date,
        /// line number, supplier, invoice number, cost, retail), and columns 7-8 hold the sales
        /// side's label and value pairs. Every row has to add up to those widths through its
        /// colspans and rowspans, so changing one cell's span means adjusting its neighbours too.
        /// </summary>
        private void BuildReportBackPage(DateTime date, ref HtmlTextWriter writer)
        {
            //get the data depended on to build the back page
            var dataContext = new AdvertisingProfitControlDbContext();
            // SingleOrDefault compares the whole DateTime value and throws if two rows share it.
            // The queries below reuse the Id of the record found here.
            var dateRecord = dataContext.WeekEndingDates.SingleOrDefault(x => x.EndingDate == date);
            // All invoices of the week, in the order the query returns them with no sorting. Each
            // invoice's position in this list decides its row and its printed line number.
            var invoices = dataContext.Invoices.Where(x => x.FkDateId == dateRecord.Id).ToList();
            // Sales, taxables and cost analysis are at most one row per week, and each may be
            // null. Every section below checks for null and then prints its labels without values.
            var sales = dataContext.WeeklySales.SingleOrDefault(x => x.FkDateId == dateRecord.Id);
            var taxables = dataContext.Taxables.SingleOrDefault(x => x.FkDateId == dateRecord.Id);
            var analysis = dataContext.CostAnalysis.SingleOrDefault(x => x.FkDateId == dateRecord.Id);

            // The doctype is written as raw text before the html tag because it is not an element
            // that RenderBeginTag can produce.
            writer.Write("<!DOCTYPE html>\n");
            writer.RenderBeginTag(HtmlTextWriterTag.Html);

            writer.RenderBeginTag(HtmlTextWriterTag.Head);

            // AddAttribute queues an attribute for the next RenderBeginTag call. Every
            // AddAttribute in this method therefore has to come directly before the tag it belongs
            // to; queuing one and then opening another tag moves the attribute there.
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "text/css");
            writer.RenderBeginTag(HtmlTextWriterTag.Style);
            // Every cell gets a thin black border and bottom-aligned left text. WicFontSize is
            // pasted in exactly as stored, so it needs its CSS unit, such as 10px. Cells below
            // override parts of this rule with their own inline style attribute, which takes
            // precedence over the stylesheet.
            writer.Write("td{margins:0px; padding:2px; border:1px solid black; text-align:left; vertical-align:bottom; font-size:" +
                         Properties.Settings.Default.WicFontSize + "}");
            writer.RenderEndTag(); //end style

            writer.RenderEndTag(); //end head

            writer.RenderBeginTag(HtmlTextWriterTag.Body);

            // WicReportWidth and WicReportHeight hold a size with its unit, such as "100%" or
            // "21.5cm", and become the table's width and height.
            writer.AddAttribute(HtmlTextWriterAttribute.Style, "border-collapse: collapse; width:" +
                                                                   Properties.Settings.Default.WicReportWidth + "; height:" +
                                                                   Properties.Settings.Default.WicReportHeight);

            // With border-collapse, a shared border disappears only when both neighbouring cells
            // set it to none. That is how the number, supplier and invoice-number cells below
            // merge into one box while the date cell stays separated from them.
            writer.RenderBeginTag(HtmlTextWriterTag.Table);

            //report title and header
            writer.RenderBeginTag(HtmlTextWriterTag.Tr);

            // Title row: one unbordered, centred cell spanning all eight columns.
            writer.AddAttribute(HtmlTextWriterAttribute.Colspan, "8");
            writer.AddAttribute(HtmlTextWriterAttribute.Style, "border:none; text-align:center");
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            writer.Write("Weekly Inventory Control");
            writer.RenderEndTag(); //td

            writer.RenderEndTag(); //tr

            writer.RenderBeginTag(HtmlTextWriterTag.Tr);

            // The store name spans the six purchase columns, and the week date spans the two sales
            // columns.
            writer.AddAttribute(HtmlTextWriterAttribute.Colspan, "6");
            writer.AddAttribute(HtmlTextWriterAttribute.Style, "border:none; text-align:left");
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            writer.Write("Name & Location <u>Northfield Market of Riverton</u>");
            writer.RenderEndTag(); //td

            writer.AddAttribute(HtmlTextWriterAttribute.Colspan, "2");
            writer.AddAttribute(HtmlTextWriterAttribute.Style, "border:none");
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            // Prints the date seven days before the one passed in, using the current culture's
            // short date pattern (format d). The passed date itself serves only for the database
            // lookups.
            writer.Write("Week Ending <u>" + date.AddDays(-7).ToString("d") + "</u>");
            writer.RenderEndTag(); //td

            writer.RenderEndTag(); //tr

            writer.RenderBeginTag(HtmlTextWriterTag.Tr);

            // Section captions: Purchases sits over columns 1-6 and Sales over columns 7-8.
            writer.AddAttribute(HtmlTextWriterAttribute.Colspan, "6");
            writer.AddAttribute(HtmlTextWriterAttribute.Style, "height:15px; font-size:14px; text-align:center");
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            writer.Write("Purchases");
            writer.RenderEndTag(); //td

            writer.AddAttribute(HtmlTextWriterAttribute.Colspan, "2");
            writer.AddAttribute(HtmlTextWriterAttribute.Style, "height:15px; font-size:14px; text-align:center");
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            writer.Write("Sales");
            writer.RenderEndTag(); //td

            writer.RenderEndTag(); //tr

            writer.RenderBeginTag(HtmlTextWriterTag.Tr);

            // The six purchase headings each span two rows, and the Suppliers heading also spans
            // two columns (1+1+2+1+1 = 6 columns). That leaves only the two sales columns free in
            // this row and the next, which is where Sunday and Monday go.
            writer.AddAttribute(HtmlTextWriterAttribute.Rowspan, "2");
            writer.AddAttribute(HtmlTextWriterAttribute.Style, "text-align:center");
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            writer.Write("Date");
            writer.RenderEndTag(); //td

            writer.AddAttribute(HtmlTextWriterAttribute.Style, "vertical-align:top; border-right:none; text-align:left");
            writer.AddAttribute(HtmlTextWriterAttribute.Rowspan, "2");
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            // The double asterisk marks the column that the footnote at row index 27 refers to.
            // Its right border is dropped, and the Suppliers heading drops its left border, so the
            // two read as one box.
            writer.Write("**");
            writer.RenderEndTag(); //td

            writer.AddAttribute(HtmlTextWriterAttribute.Rowspan, "2");
            writer.AddAttribute(HtmlTextWriterAttribute.Colspan, "2");
            writer.AddAttribute(HtmlTextWriterAttribute.Style, "text-align:center; border-left:none");
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            writer.Write("Suppliers and<br>Invoice Number");
            writer.RenderEndTag(); //td

            writer.AddAttribute(HtmlTextWriterAttribute.Rowspan, "2");
            writer.AddAttribute(HtmlTextWriterAttribute.Style, "text-align:center");
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            writer.Write("Net Amount<br>of Invoices<br>At Cost");
            writer.RenderEndTag(); //td

            writer.AddAttribute(HtmlTextWriterAttribute.Rowspan, "2");
            writer.AddAttribute(HtmlTextWriterAttribute.Style, "text-align:center");
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            writer.Write("Net Amount of<br>Invoices<br>Extended Retail");
            writer.RenderEndTag(); //td

            //Sunday data
            writer.AddAttribute(HtmlTextWriterAttribute.Style, "text-align:left");
            // With no sales record, the day label spans both sales columns so the row still totals
            // eight. Otherwise a right-aligned value cell fills column 8. Every label and value
            // pair in the helpers repeats this pattern.
            if (sales == null)
                writer.AddAttribute(HtmlTextWriterAttribute.Colspan, "2");
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            writer.Write("Sunday");
            writer.RenderEndTag(); //td

            if (sales != null)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Style, "text-align:right");
                writer.RenderBeginTag(HtmlTextWriterTag.Td);
                // N2 gives grouping separators and two decimals, so 1234.5 prints as 1,234.50
                // under an English culture.
                writer.Write(string.Format("{0:N2}", sales.Sunday));
                writer.RenderEndTag(); //td
            }
            // The header row is closed with or without sales, before the Monday row opens.
            writer.RenderEndTag(); //tr
            // Opens the second heading row. It is closed before the body loop starts, because the
            // loop opens a fresh row for every index.
            writer.RenderBeginTag(HtmlTextWriterTag.Tr);

            //Monday Data
            writer.AddAttribute(HtmlTextWriterAttribute.Style, "text-align:left");
            if (sales == null)
                writer.AddAttribute(HtmlTextWriterAttribute.Colspan, "2");
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            writer.Write("Monday");
            writer.RenderEndTag(); //td

            if (sales != null)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Style, "text-align:right");
                writer.RenderBeginTag(HtmlTextWriterTag.Td);
                writer.Write(string.Format("{0:N2}", sales.Monday));
                writer.RenderEndTag(); //td
            }

            writer.RenderEndTag(); //tr

            //for loop creates a table with the invoice data
            for (var i = 0; i < 33; i++)
            {
                //Build the invoice data and Tuesday - Saturday Data
                writer.RenderBeginTag(HtmlTextWriterTag.Tr);

                //Speical cond0itional tag for all empty cells from 0 - 20
                if (i < invoices.Count)
                {
                    // The body loop runs indexes 0 to 32, one table row each. The left six columns
                    // hold the invoice at the same index when there is one; otherwise they hold
                    // blank numbered lines up to index 19, and otherwise the fixed rows built
                    // further down. The right two columns are chosen by index band: 0-5 weekly
                    // sales, 6 taxable caption, 7-14 taxables, 15 gross profit caption, 16-21
                    // gross profit, 22-27 notes, 31-32 cost analysis.
                    writer.AddAttribute(HtmlTextWriterAttribute.Style, "border-right:none; text-align:left");
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    // Invoice date in the current culture's short date pattern.
                    writer.Write(invoices[i].InvoiceDate.ToString("d"));
                    writer.RenderEndTag(); //td

                    writer.AddAttribute(HtmlTextWriterAttribute.Style, "border-right:none; text-align:left");
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    writer.Write((i + 1) + ".");
                    writer.RenderEndTag(); //td

                    writer.AddAttribute(HtmlTextWriterAttribute.Style, "border-right:none; border-left:none; text-align:left");
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    // Read through the invoice's Supplier property, so each invoice needs a
                    // supplier for its name to print.
                    writer.Write(invoices[i].Supplier.Name);
                    writer.RenderEndTag(); //td

                    writer.AddAttribute(HtmlTextWriterAttribute.Style, "border-left:none; text-align:left");
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    writer.Write(invoices[i].InvoiceNumber);
                    writer.RenderEndTag(); //td

                    writer.AddAttribute(HtmlTextWriterAttribute.Style, "text-align:right");
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    // The cost amount goes in column 5 and InvoiceNetAmount, under the Extended
                    // Retail heading, in column 6. Both use N2.
                    writer.Write(string.Format("{0:N2}", invoices[i].InvoiceNetAmountAtCost));
                    writer.RenderEndTag(); //td

                    writer.AddAttribute(HtmlTextWriterAttribute.Style, "text-align:right");
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    writer.Write(string.Format("{0:N2}", invoices[i].InvoiceNetAmount));
                    writer.RenderEndTag(); //td
                }
                else if (i < 20)
                {
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    writer.Write("<br>");
                    writer.RenderEndTag(); //td

                    writer.AddAttribute(HtmlTextWriterAttribute.Style, "text-align:left");
                    writer.AddAttribute(HtmlTextWriterAttribute.Colspan, "3");
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    writer.Write((i + 1) + ".");
                    writer.RenderEndTag(); //td

                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    writer.Write("<br>");
                    writer.RenderEndTag(); //td

                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    writer.Write("<br>");
                    writer.RenderEndTag(); //td
                }
                //Build Sunday - Saturday cells
                if (i < 6)
                {
                    //Sunday - Saturday cells
                    BuildWeeklySalesCell(i, ref writer, sales);
                    // Tuesday through Total Sales finish the sales list that Sunday and Monday
                    // began in the heading rows. Every branch of this chain closes its own row.
                    writer.RenderEndTag(); //tr
                }
                else if (i == 6)
                {
                    //Taxable section header
                    writer.AddAttribute(HtmlTextWriterAttribute.Colspan, "2");
                    // Index 6 is a caption spanning both sales columns that opens the taxable
                    // section.
                    writer.AddAttribute(HtmlTextWriterAttribute.Style, "text-align:center");
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    writer.Write("Taxable");
                    writer.RenderEndTag(); //td
                    writer.RenderEndTag(); //tr
                }
                else if (i < 15)
                {
                    //Taxable cells
                    BuildTaxablesCells(i, ref writer, taxables);
                    // Index 7 maps to Sunday and index 14 to the total, so the helper's case
                    // labels are the loop indexes, not 0-based day numbers.
                    writer.RenderEndTag(); //tr
                }
                else if (i == 15)
                {
                    //Gross Profit Cells
                    writer.AddAttribute(HtmlTextWriterAttribute.Colspan, "2");
                    // Index 15 is the caption for the gross profit block that indexes 16-21 fill.
                    writer.AddAttribute(HtmlTextWriterAttribute.Style, "text-align:center");
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    writer.Write("Gross Profit");
                    writer.RenderEndTag(); //td
                    writer.RenderEndTag(); //tr
                }
                else if (i < 22)
                {
                    // Indexes 20 and 21 are past the blank-line range, so they write their own
                    // left-hand cells here before the gross profit cells are added.
                    if (i == 20)
                    {
                        // Sums the cost amounts of all the week's invoices. An empty list sums to
                        // zero, so in that case this row prints zero with two decimals.
                        var sum = invoices.Sum(x => x.InvoiceNetAmountAtCost);

                        writer.RenderBeginTag(HtmlTextWriterTag.Td);
                        writer.Write("<br>");
                        writer.RenderEndTag(); //td

                        writer.AddAttribute(HtmlTextWriterAttribute.Colspan, "3");
                        writer.AddAttribute(HtmlTextWriterAttribute.Style, "text-align:left");
                        writer.RenderBeginTag(HtmlTextWriterTag.Td);
                        writer.Write("Total Purchases");
                        writer.RenderEndTag(); //td

                        writer.AddAttribute(HtmlTextWriterAttribute.Style, "text-align:right");
                        writer.RenderBeginTag(HtmlTextWriterTag.Td);
                        writer.Write(string.Format("{0:N2}", sum));
                        writer.RenderEndTag(); //td

                        writer.RenderBeginTag(HtmlTextWriterTag.Td);
                        writer.Write("<br>");
                        writer.RenderEndTag(); //td
                    }

                    if (i == 21)
                    {
                        // Transfers and credits get a label only; both amount cells are left
                        // blank.
                        writer.RenderBeginTag(HtmlTextWriterTag.Td);
                        writer.Write("<br>");
                        writer.RenderEndTag(); //td

                        writer.AddAttribute(HtmlTextWriterAttribute.Style, "text-align:left");
                        writer.AddAttribute(HtmlTextWriterAttribute.Colspan, "3");
                        writer.RenderBeginTag(HtmlTextWriterTag.Td);
                        writer.Write("Less Transfer & Credits");
                        writer.RenderEndTag(); //td

                        writer.RenderBeginTag(HtmlTextWriterTag.Td);
                        writer.Write("<br>");
                        writer.RenderEndTag(); //td

                        writer.RenderBeginTag(HtmlTextWriterTag.Td);
                        writer.Write("<br>");
                        writer.RenderEndTag(); //td
                    }

                    // Appends the sales-side cells for the same index after the left cells, so
                    // they land in columns 7-8.
                    BuildGrossProfitCells(i, ref writer, sales, invoices);
                    writer.RenderEndTag(); //tr
                }
                //Build information Panel and Invoice Index Panels
                else if (i < 28)
                {
                    // Indexes 22-27 give a second blank numbered list on the purchase side,
                    // numbered by i minus 21, so index 22 prints 1 and index 27 prints 6.
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    writer.Write("<br>");
                    writer.RenderEndTag(); //td

                    writer.AddAttribute(HtmlTextWriterAttribute.Style, "text-align:left");
                    writer.AddAttribute(HtmlTextWriterAttribute.Colspan, "3");
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    writer.Write((i - 21) + ".");
                    writer.RenderEndTag(); //td

                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    writer.Write("<br>");
                    writer.RenderEndTag(); //td

                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    writer.Write("<br>");
                    writer.RenderEndTag(); //td

                    // Writes notes only at indexes 22, 25 and 27. The note at 22 spans two rows,
                    // which fills the sales columns of index 23 as well.
                    BuildInformationCells(i, ref writer);
                    writer.RenderEndTag(); //tr
                }
                else if (i == 28)
                {
                    // Totals block: the label spans columns 1-4, and the two blank cells sit under
                    // the cost and retail columns. No sales-side cells follow in these three rows.
                    writer.AddAttribute(HtmlTextWriterAttribute.Colspan, "4");
                    writer.AddAttribute(HtmlTextWriterAttribute.Style, "text-align:left");
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    writer.Write("Total Purchases");
                    writer.RenderEndTag(); //td

                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    writer.Write("<br>");
                    writer.RenderEndTag(); //td

                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    writer.Write("<br>");
                    writer.RenderEndTag(); //td
                    writer.RenderEndTag(); //tr
                }
                else if (i == 29)
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Colspan, "4");
                    writer.AddAttribute(HtmlTextWriterAttribute.Style, "text-align:left");
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    writer.Write("Less Total Transfers & Credits");
                    writer.RenderEndTag(); //td

                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    writer.Write("<br>");
                    writer.RenderEndTag(); //td

                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    writer.Write("<br>");
                    writer.RenderEndTag(); //td
                    writer.RenderEndTag(); //tr
                }
                else if (i == 30)
                {
                    // Net purchases are not computed anywhere here; both amount cells stay blank.
                    writer.AddAttribute(HtmlTextWriterAttribute.Colspan, "4");
                    writer.AddAttribute(HtmlTextWriterAttribute.Style, "text-align:left");
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    writer.Write("Net Purchases of Week");
                    writer.RenderEndTag(); //td

                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    writer.Write("<br>");
                    writer.RenderEndTag(); //td

                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    writer.Write("<br>");
                    writer.RenderEndTag(); //td
                    writer.RenderEndTag(); //tr
                }
                else
                {
                    if (i > 30) //dont' need empty cells for last two rows, the cost analysis cells have it all covered
                    {
                        //Build Cost Analysis Cells
                        BuildCostAnalysisCells(i, ref writer, analysis);
                    }

                    writer.RenderEndTag(); //tr
                }
            }

            // Closes table, body and html in reverse order of opening. RenderEndTag always closes
            // the most recently opened tag, so one extra or missing end call anywhere above shifts
            // every later close.
            writer.RenderEndTag(); //table

            writer.RenderEndTag(); //body
            writer.RenderEndTag(); //html
        }

        //build table cells that contain weekly sales data (Tuesday - Saturday and total)
        private static void BuildWeeklySalesCell(int index, ref HtmlTextWriter writer, WeeklySale sales)
        {
            // Handles loop indexes 0-5: index 0 prints Tuesday and index 5 the week's total. With
            // no sales record, the label spans two columns and the method returns early, skipping
            // the value cell. With a record, the value is right-aligned in N2. Any other index
            // writes nothing.
            switch (index)
            {
                case 0:
                    writer.AddAttribute(HtmlTextWriterAttribute.Style, "text-align:left");
                    if (sales == null) writer.AddAttribute(HtmlTextWriterAttribute.Colspan, "2");
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    writer.Write("Tuesday");
                    writer.RenderEndTag(); //td

                    if (sales == null)
                        return;

                    writer.AddAttribute(HtmlTextWriterAttribute.Style, "text-align:right");
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    writer.Write(string.Format("{0:N2}", sales.Tuesday));
                    writer.RenderEndTag(); //td
                    break;
                case 1:

                    writer.AddAttribute(HtmlTextWriterAttribute.Style, "text-align:left");
                    if (sales == null) writer.AddAttribute(HtmlTextWriterAttribute.Colspan, "2");
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    writer.Write("Wednesday");
                    writer.RenderEndTag(); //td

                    if (sales == null)
                        return;

                    writer.AddAttribute(HtmlTextWriterAttribute.Style, "text-align:right");
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    writer.Write(string.Format("{0:N2}", sales.Wednesday));
                    writer.RenderEndTag(); //td
                    break;
                case 2:
                    writer.AddAttribute(HtmlTextWriterAttribute.Style, "text-align:left");
                    if (sales == null) writer.AddAttribute(HtmlTextWriterAttribute.Colspan, "2");
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    writer.Write("Thursday");
                    writer.RenderEndTag(); //td

                    if (sales == null)
                        return;

                    writer.AddAttribute(HtmlTextWriterAttribute.Style, "text-align:right");
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    writer.Write(string.Format("{0:N2}", sales.Thursday));
                    writer.RenderEndTag(); //td
                    break;
                case 3:
                    writer.AddAttribute(HtmlTextWriterAttribute.Style, "text-align:left");
                    if (sales == null) writer.AddAttribute(HtmlTextWriterAttribute.Colspan, "2");
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    writer.Write("Friday");
                    writer.RenderEndTag(); //td

                    if (sales == null)
                        return;

                    writer.AddAttribute(HtmlTextWriterAttribute.Style, "text-align:right");
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    writer.Write(string.Format("{0:N2}", sales.Friday));
                    writer.RenderEndTag(); //td
                    break;
                case 4:
                    writer.AddAttribute(HtmlTextWriterAttribute.Style, "text-align:left");
                    if (sales == null) writer.AddAttribute(HtmlTextWriterAttribute.Colspan, "2");
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    writer.Write("Saturday");
                    writer.RenderEndTag(); //td

                    if (sales == null)
                        return;

                    writer.AddAttribute(HtmlTextWriterAttribute.Style, "text-align:right");
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    writer.Write(string.Format("{0:N2}", sales.Saturday));
                    writer.RenderEndTag(); //td
                    break;
                case 5:
                    writer.AddAttribute(HtmlTextWriterAttribute.Style, "text-align:left");
                    if (sales == null) writer.AddAttribute(HtmlTextWriterAttribute.Colspan, "2");
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    writer.Write("Total Sales");
                    writer.RenderEndTag(); //td

                    if (sales == null)
                        return;

                    writer.AddAttribute(HtmlTextWriterAttribute.Style, "text-align:right");
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    // TotalSales is printed as stored, not added up here from the daily fields
                    // above.
                    writer.Write(string.Format("{0:N2}", sales.TotalSales));
                    writer.RenderEndTag(); //td
                    break;
            }
        }

        //build table cells that contain taxable data (Sunday - Saturday)
        private static void BuildTaxablesCells(int index, ref HtmlTextWriter writer, Taxable taxable)
        {
            // Handles loop indexes 7-14, Sunday through Total Taxable. It uses the same label and
            // value layout as the sales helper, keyed on whether the week has a taxable row; any
            // other index writes nothing.
            switch (index)
            {
                case 7:
                    writer.AddAttribute(HtmlTextWriterAttribute.Style, "text-align:left");
                    if (taxable == null) writer.AddAttribute(HtmlTextWriterAttribute.Colspan, "2");
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    writer.Write("Sunday");
                    writer.RenderEndTag(); //td

                    if (taxable == null)
                        return;

                    writer.AddAttribute(HtmlTextWriterAttribute.Style, "text-align:right");
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    writer.Write(string.Format("{0:N2}", taxable.Sunday));
                    writer.RenderEndTag(); //td
                    break;
                case 8:
                    writer.AddAttribute(HtmlTextWriterAttribute.Style, "text-align:left");
                    if (taxable == null) writer.AddAttribute(HtmlTextWriterAttribute.Colspan, "2");
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    writer.Write("Monday");
                    writer.RenderEndTag(); //td

                    if (taxable == null)
                        return;

                    writer.AddAttribute(HtmlTextWriterAttribute.Style, "text-align:right");
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    writer.Write(string.Format("{0:N2}", taxable.Monday));
                    writer.RenderEndTag(); //td
                    break;
                case 9:
                    writer.AddAttribute(HtmlTextWriterAttribute.Style, "text-align:left");
                    if (taxable == null) writer.AddAttribute(HtmlTextWriterAttribute.Colspan, "2");
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    writer.Write("Tuesday");
                    writer.RenderEndTag(); //td

                    if (taxable == null)
                        return;

                    writer.AddAttribute(HtmlTextWriterAttribute.Style, "text-align:right");
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    writer.Write(string.Format("{0:N2}", taxable.Tuesday));
                    writer.RenderEndTag(); //td
                    break;
                case 10:
                    writer.AddAttribute(HtmlTextWriterAttribute.Style, "text-align:left");
                    if (taxable == null) writer.AddAttribute(HtmlTextWriterAttribute.Colspan, "2");
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    writer.Write("Wednesday");
                    writer.RenderEndTag(); //td

                    if (taxable == null)
                        return;

                    writer.AddAttribute(HtmlTextWriterAttribute.Style, "text-align:right");
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    writer.Write(string.Format("{0:N2}", taxable.Wednesday));
                    writer.RenderEndTag(); //td
                    break;
                case 11:
                    writer.AddAttribute(HtmlTextWriterAttribute.Style, "text-align:left");
                    if (taxable == null) writer.AddAttribute(HtmlTextWriterAttribute.Colspan, "2");
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    writer.Write("Thursday");
                    writer.RenderEndTag(); //td

                    if (taxable == null)
                        return;

                    writer.AddAttribute(HtmlTextWriterAttribute.Style, "text-align:right");
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    writer.Write(string.Format("{0:N2}", taxable.Thursday));
                    writer.RenderEndTag(); //td
                    break;
                case 12:
                    writer.AddAttribute(HtmlTextWriterAttribute.Style, "text-align:left");
                    if (taxable == null) writer.AddAttribute(HtmlTextWriterAttribute.Colspan, "2");
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    writer.Write("Friday");
                    writer.RenderEndTag(); //td

                    if (taxable == null)
                        return;

                    writer.AddAttribute(HtmlTextWriterAttribute.Style, "text-align:right");
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    writer.Write(string.Format("{0:N2}", taxable.Friday));
                    writer.RenderEndTag(); //td
                    break;
                case 13:
                    writer.AddAttribute(HtmlTextWriterAttribute.Style, "text-align:left");
                    if (taxable == null) writer.AddAttribute(HtmlTextWriterAttribute.Colspan, "2");
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    writer.Write("Saturday");
                    writer.RenderEndTag(); //td

                    if (taxable == null)
                        return;

                    writer.AddAttribute(HtmlTextWriterAttribute.Style, "text-align:right");
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    writer.Write(string.Format("{0:N2}", taxable.Saturday));
                    writer.RenderEndTag(); //td
                    break;
                case 14:
                    writer.AddAttribute(HtmlTextWriterAttribute.Style, "text-align:left");
                    if (taxable == null) writer.AddAttribute(HtmlTextWriterAttribute.Colspan, "2");
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    writer.Write("Total Taxable");
                    writer.RenderEndTag(); //td

                    if (taxable == null)
                        return;

                    writer.AddAttribute(HtmlTextWriterAttribute.Style, "text-align:right");
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    // The total comes from the stored row rather than being summed from the days
                    // here.
                    writer.Write(string.Format("{0:N2}", taxable.Total));
                    writer.RenderEndTag(); //td
                    break;
            }
        }

        //build table cells that involve gross profit
        private static void BuildGrossProfitCells(int index, ref HtmlTextWriter writer, WeeklySale sales, List<Invoice> invoices)
        {
            // Handles indexes 16-21. Gross profit is derived here from the stored TotalSales and
            // the sum of the invoices' cost amounts; it is never read from the database.
            switch (index)
            {
                case 16:
                    writer.AddAttribute(HtmlTextWriterAttribute.Style, "text-align:left");
                    if (sales == null) writer.AddAttribute(HtmlTextWriterAttribute.Colspan, "2");
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    writer.Write("1. Total Sales");
                    writer.RenderEndTag(); //td

                    if (sales == null)
                        return;

                    writer.AddAttribute(HtmlTextWriterAttribute.Style, "text-align:right");
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    writer.Write(string.Format("{0:N2}", sales.TotalSales));
                    writer.RenderEndTag(); //td
                    break;
                case 17:

                    writer.AddAttribute(HtmlTextWriterAttribute.Style, "text-align:left");
                    if (sales == null) writer.AddAttribute(HtmlTextWriterAttribute.Colspan, "2");
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    writer.Write("2. Less Cost of Sales");
                    writer.RenderEndTag(); //td

                    if (sales == null)
                        return;

                    writer.AddAttribute(HtmlTextWriterAttribute.Style, "text-align:right");
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    // Left blank when there are no invoices or their cost sums to zero. The Total
                    // Purchases row on the left prints the zero instead.
                    if (invoices.Count > 0)
                    {
                        var sumInvoices = invoices.Sum(x => x.InvoiceNetAmountAtCost);
                        if (sumInvoices != 0)
                            writer.Write(string.Format("{0:N2}", sumInvoices));
                    }
                    writer.RenderEndTag(); //td
                    break;
                case 18:
                    // Index 18 is a caption spanning both columns with no bottom border. The blank
                    // cell at index 19 has no top border, so the two read as one box.
                    writer.AddAttribute(HtmlTextWriterAttribute.Colspan, "2");
                    writer.AddAttribute(HtmlTextWriterAttribute.Style, "border-bottom:none; ; text-align:left");
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    writer.Write("Dollar Gross Profit");
                    writer.RenderEndTag(); //td
                    break;
                case 19:
                    writer.AddAttribute(HtmlTextWriterAttribute.Style, "border-top:none");
                    if (sales == null) writer.AddAttribute(HtmlTextWriterAttribute.Colspan, "2");
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    writer.Write("<br>");
                    writer.RenderEndTag(); //td

                    if (sales == null)
                        return;

                    writer.AddAttribute(HtmlTextWriterAttribute.Style, "text-align:right");
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    if (invoices.Count > 0)
                    {
                        // Example: sales of 10,000.00 and invoice costs of 7,500.00 give 2,500.00.
                        // A zero result leaves the cell blank, and costs above sales print a
                        // negative figure.
                        var dollarGrossProfit = sales.TotalSales - invoices.Sum(x => x.InvoiceNetAmountAtCost);
                        if (dollarGrossProfit != 0)
                            writer.Write(string.Format("{0:N2}", dollarGrossProfit));
                    }
                    writer.RenderEndTag(); //td
                    break;
                case 20:
                    // With no sales, the label gets an empty style and spans both columns.
                    // Otherwise its right border and the value cell's left border are both
                    // removed, joining the two cells.
                    writer.AddAttribute(HtmlTextWriterAttribute.Style, (sales == null) ? string.Empty : "border-right:none; text-align:left");
                    if (sales == null) writer.AddAttribute(HtmlTextWriterAttribute.Colspan, "2");
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    writer.Write("% Gross Profit");
                    writer.RenderEndTag(); //td

                    if (sales == null)
                        return;

                    writer.AddAttribute(HtmlTextWriterAttribute.Style, "text-align:right; border-left:none");
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    // Checking TotalSales first skips the division when the week has no sales and
                    // leaves the cell blank.
                    if (invoices.Count > 0 && sales.TotalSales != 0)
                    {
                        // Example: (10,000 - 7,500) / 10,000 = 0.25, which the P format shows as
                        // 25.00 % in an English culture. P multiplies by 100 itself, so the value
                        // here stays a fraction.
                        var percentGrossProfit =
                            (sales.TotalSales - invoices.Sum(x => x.InvoiceNetAmountAtCost)) / sales.TotalSales;
                        if (percentGrossProfit != 0)
                            writer.Write(string.Format("{0:P}", percentGrossProfit));
                    }
                    writer.RenderEndTag(); //td
                    break;
                case 21:
                    writer.AddAttribute(HtmlTextWriterAttribute.Style, "text-align:left");
                    if (sales == null) writer.AddAttribute(HtmlTextWriterAttribute.Colspan, "2");
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    writer.Write("Est. Wkly. Dept. Expense");
                    writer.RenderEndTag(); //td

                    if (sales == null)
                        return;

                    // The weekly department expense gets only a blank value cell; nothing here
                    // computes it.
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    writer.Write("<br>");
                    writer.RenderEndTag(); //td
                    break;
            }
        }

        //Build cells that contain the information panel at the bottom left of the back page
        private static void BuildInformationCells(int index, ref HtmlTextWriter writer)
        {
            // Called for indexes 22-27 but writes only for 22, 25 and 27, and each note spans the
            // two sales columns. Index 22's note also spans two rows, so the row at index 23 needs
            // no cell of its own, and indexes 24 and 26 get no sales-side cells.
            switch (index)
            {
                case 22:
                    writer.AddAttribute(HtmlTextWriterAttribute.Colspan, "2");
                    writer.AddAttribute(HtmlTextWriterAttribute.Rowspan, "2");
                    writer.AddAttribute(HtmlTextWriterAttribute.Style, "border:none; text-align:left");
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    // Describes the % Gross Profit figure, which BuildGrossProfitCells computes as
                    // gross profit divided by total sales.
                    writer.Write("% Gross obtained by Dividing<br>Total Sales into Gross Profit");
                    writer.RenderEndTag(); //td
                    break;
                case 25:
                    writer.AddAttribute(HtmlTextWriterAttribute.Colspan, "2");
                    writer.AddAttribute(HtmlTextWriterAttribute.Style, "border:none; text-align:left");
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    writer.Write("Manager");
                    writer.RenderEndTag(); //td
                    break;
                case 27:
                    writer.AddAttribute(HtmlTextWriterAttribute.Colspan, "2");
                    writer.AddAttribute(HtmlTextWriterAttribute.Style, "border:none; text-align:left");
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    writer.Write("** Remove Supply Purchases");
                    writer.RenderEndTag(); //td
                    break;
            }
        }

        //Build cell that contain the cost analysis panel at the bottom right of the back page
        private static void BuildCostAnalysisCells(int index, ref HtmlTextWriter writer, CostAnalysi analysis)
        {
            // Handles indexes 31 and 32, filling the bottom two rows with four cost figures. Each
            // cell prints its label alone when the week has no cost analysis row, and the label
            // with the underlined value otherwise. Any other index writes nothing.
            switch (index)
            {
                case 31:
                    writer.AddAttribute(HtmlTextWriterAttribute.Colspan, "4");
                    writer.AddAttribute(HtmlTextWriterAttribute.Style, "border:none; text-align:left");
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);

                    if (analysis != null)
                    {
                        // SalesPerManHour is concatenated using its default ToString, so it shows
                        // at whatever precision it was stored with, unlike the formatted fields
                        // below.
                        writer.Write("Sales Per Man Hour <u>" + analysis.SalesPerManHour + "</u>");
                    }
                    else
                    {
                        writer.Write("Sales Per Man Hour ");
                    }
                    writer.RenderEndTag(); //td

                    writer.AddAttribute(HtmlTextWriterAttribute.Style, "border:none; text-align:left");
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);

                    if (analysis != null)
                    {
                        // Formatted with P, so a stored 0.12 shows as 12.00 % in an English
                        // culture.
                        writer.Write("Salary Percentage <u>" + string.Format("{0:P}", analysis.SalaryPercentage) +
                                     "</u>");
                    }
                    else
                    {
                        writer.Write("Salary Percentage");
                    }
                    writer.RenderEndTag(); //td
                    break;
                case 32:
                    writer.AddAttribute(HtmlTextWriterAttribute.Colspan, "4");
                    writer.AddAttribute(HtmlTextWriterAttribute.Style, "border:none; text-align:left");
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);

                    if (analysis != null)
                    {
                        // Salary dollars and supplies use N2, like the other money columns.
                        writer.Write("Salary Dollars <u>" + string.Format("{0:N2}", analysis.SalaryDollar) + "</u>");
                    }
                    else
                    {
                        writer.Write("Salary Dollars");
                    }
                    writer.RenderEndTag(); //td

                    writer.AddAttribute(HtmlTextWriterAttribute.Colspan, "2");
                    writer.AddAttribute(HtmlTextWriterAttribute.Style, "border:none; text-align:left");
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);

                    if (analysis != null)
                    {
                        writer.Write("Supplies <u>" + string.Format("{0:N2}", analysis.Supplies) + "</u>");
                    }
                    else
                    {
                        writer.Write("Supplies");
                    }
                    writer.RenderEndTag(); //td
                    break;
            }
        }
    }
}
