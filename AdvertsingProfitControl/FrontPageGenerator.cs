/*
 * Builds a one-page PDF report for a single week-ending date. It loads that week's records from
 * the data context and writes an HTML table through one HtmlTextWriter, then converts the HTML to
 * PDF with Pechkin and writes it to disk. The table has 17 data columns of projected figures,
 * inventory and actual sales, plus a 3-column cost-analysis strip on the right. In that strip,
 * tall cells span several rows and show figures derived from the week's totals. Each loop pass
 * first opens a table row, either as an item row or as a padding row. It then asks
 * SelectCostAnalysisCell for a strip cell using the physical row index, and closes the row, so the
 * rowspans line up with the rows written.
 */
using System;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Web.UI;
using System.Windows.Forms;
using AdvertisingProfitControlData;
using Pechkin;

namespace AdvertsingProfitControl
{
    /// <summary>
    /// Turns a week's stored figures into the printable front page, and is stateless apart from the
    /// data context it opens on each build.
    /// </summary>
    internal class FrontPageGenerator
    {
        /// <summary>
        /// Generate the report front page as a PDF file
        /// </summary>
        /// <param name="date"></param>
        public void GenerateFrontPage(DateTime date)
        {
            // The HTML is buffered in memory: BuildReportFrontPage writes into this writer, and
            // sw.ToString() later hands the whole document to the converter at once.
            var sw = new StringWriter();
            var writer = new HtmlTextWriter(sw);

            BuildReportFrontPage(date, ref writer);

            // The paper size comes from a settings string parsed by enum member name, for example
            // "Letter" gives PaperKind.Letter, and any unparsable text gives A4.
            var paperKind = PaperKind.A4;

            // TryParse overwrites paperKind with the enum default when parsing fails, so the A4
            // initialiser alone is not enough and the fallback must be reassigned here.
            if (!Enum.TryParse(Properties.Settings.Default.ReportPaperKind, out paperKind))
                paperKind = PaperKind.A4;

            // The configured paper size and orientation flag go into the global settings of the
            // converter, which applies them to the whole document.
            var pech = new SimplePechkin(new GlobalConfig().SetPaperOrientation(true).SetPaperSize(paperKind));

            // Convert returns the finished PDF as a byte array, written out in one call below.
            var pdf = pech.Convert(sw.ToString());

            // FileMode.Create replaces any earlier Front.pdf. The folder path is joined by plain
            // concatenation, so LogFolderPath has to end with a directory separator.
            using (var stream = new FileStream(Logger.LogFolderPath + @"Front.pdf", FileMode.Create, FileAccess.Write))
            {
                stream.Write(pdf, 0, pdf.Length);
            }
        }

        /// <summary>
        /// Writes the complete HTML document for the given date into writer. The order of rows and
        /// cells here is what the rowspans in the cost-analysis helpers assume.
        /// </summary>
        private void BuildReportFrontPage(DateTime date, ref HtmlTextWriter writer)
        {
            var context = new AdvertisingProfitControlDbContext();
            // Dates are compared for exact equality, time of day included. SingleOrDefault throws
            // if more than one WeekEndingDates record matches, so at most one record per date is
            // expected.
            var dateRecord = context.WeekEndingDates.SingleOrDefault(x => x.EndingDate == date);

            // With no record for the date it shows a message and returns before writing any HTML,
            // leaving the writer empty.
            if (dateRecord == null)
            {
                MessageBox.Show(@"Failed");
                return;
            }

            // The doctype is written as raw text because RenderBeginTag only produces element
            // tags.
            writer.Write("<!DOCTYPE html>\n");
            writer.RenderBeginTag(HtmlTextWriterTag.Html);
            writer.RenderBeginTag(HtmlTextWriterTag.Head);
            //Write our internal CSS
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "text/css");
            // An embedded style block keeps every cell's border, padding and alignment in one rule
            // instead of repeating it on each td.
            writer.RenderBeginTag(HtmlTextWriterTag.Style);
            // ApcFontSize is inserted verbatim into the CSS, so the setting has to carry its own
            // unit, for example "11px".
            writer.Write("td{margins:0; padding:2px; border:1px solid black; font-size:" + Properties.Settings.Default.ApcFontSize + "; text-align:center; vertical-align:bottom}");
            writer.RenderEndTag(); //End of style tag
            writer.RenderEndTag(); //End of head tag
            writer.RenderBeginTag(HtmlTextWriterTag.Body);

                // HtmlTextWriter queues attributes and attaches them to the next RenderBeginTag,
                // so every AddAttribute call in this file must come directly before the tag it is
                // meant for; moving one would restyle a different element.
                writer.AddAttribute(HtmlTextWriterAttribute.Style,
                "border:none; border-collapse: collapse; margin-top:1in; " +
                "width:" + Properties.Settings.Default.ApcReportWidth + "; height:" + Properties.Settings.Default.ApcReportHeight);
                // The table is 20 columns wide: 17 data columns plus 3 for cost analysis. Every
                // row's colspans add up to 20, for example 20 for the title, 9 + 11 for the store
                // row and 1 + 6 + 10 + 3 for the group row.
                writer.RenderBeginTag(HtmlTextWriterTag.Table); {
                    writer.RenderBeginTag(HtmlTextWriterTag.Tr); {
                        writer.AddAttribute(HtmlTextWriterAttribute.Style, "border:none; font-size:30px");
                        writer.AddAttribute(HtmlTextWriterAttribute.Colspan, "20");
                        writer.RenderBeginTag(HtmlTextWriterTag.Td); {
                            // The title carries the running application's product version.
                            writer.Write("<b>Advertising Profit Control v" + Application.ProductVersion + "</b>");
                        }
                        writer.RenderEndTag(); //End of Td tag
                    }
                    writer.RenderEndTag(); //End of Tr tag

                    writer.RenderBeginTag(HtmlTextWriterTag.Tr); {
                        writer.AddAttribute(HtmlTextWriterAttribute.Style, "text-align:left; border:none");
                        writer.AddAttribute(HtmlTextWriterAttribute.Colspan, "9");
                        writer.RenderBeginTag(HtmlTextWriterTag.Td); {
                            writer.Write("Store Name: <u>Sample Grocer</u>");
                        }
                        writer.RenderEndTag(); //End of Td tag
                        writer.AddAttribute(HtmlTextWriterAttribute.Style, "text-align:right; border:none");
                        writer.AddAttribute(HtmlTextWriterAttribute.Colspan, "11");
                        writer.RenderBeginTag(HtmlTextWriterTag.Td); {
                            // The "d" format gives the short date pattern of the current culture.
                            writer.Write("Week Ending: <u>" + date.ToString("d") +
                                         "</u><br>Department: <u>Produce</u>");
                        }
                        writer.RenderEndTag(); //End of Td tag
                    }
                    writer.RenderEndTag(); //End of Tr tag

                    // Group captions sit above their columns: a blank cell over the item names,
                    // then 6 projection columns, 10 actual columns and the 3 cost-analysis
                    // columns.
                    writer.RenderBeginTag(HtmlTextWriterTag.Tr); {
                        writer.AddAttribute(HtmlTextWriterAttribute.Style, "border:none");
                        writer.RenderBeginTag(HtmlTextWriterTag.Td);
                        writer.RenderEndTag();
                        writer.AddAttribute(HtmlTextWriterAttribute.Style, "border:none");
                        writer.AddAttribute(HtmlTextWriterAttribute.Colspan, "6");
                        writer.RenderBeginTag(HtmlTextWriterTag.Td); {
                            writer.Write("Projection");
                        }
                        writer.RenderEndTag(); //End of Td tag
                        writer.AddAttribute(HtmlTextWriterAttribute.Style,
                            "border:none");
                        writer.AddAttribute(HtmlTextWriterAttribute.Colspan, "10");
                        writer.RenderBeginTag(HtmlTextWriterTag.Td); {
                            writer.Write("Actual");
                        }
                        writer.RenderEndTag(); //End of Td tag


                        writer.AddAttribute(HtmlTextWriterAttribute.Colspan, "3");
                        writer.AddAttribute(HtmlTextWriterAttribute.Style, "border:none");
                        writer.RenderBeginTag(HtmlTextWriterTag.Td); {
                            writer.Write("Cost Analysis");
                        }
                        writer.RenderEndTag(); //End of Td tag
                    }
                    writer.RenderEndTag(); //End of Tr tag

                    //WeeklySales for this date
                    var departmentTotalSales = context.WeeklySales.SingleOrDefault(x => x.FkDateId == dateRecord.Id);

                    // Column headings: item name, 6 projection headings, 10 actual headings, then
                    // the first cost-analysis line. departmentTotalSales comes from
                    // SingleOrDefault, so more than one WeeklySales record for the date throws and
                    // none leaves it null.
                    writer.RenderBeginTag(HtmlTextWriterTag.Tr); {
                        writer.AddAttribute(HtmlTextWriterAttribute.Style, "border-left:none; border-right:double");
                        writer.RenderBeginTag(HtmlTextWriterTag.Td); {
                            writer.Write("Ad Items");
                        }
                        writer.RenderEndTag(); //End of Td tag

                        // Grey shading marks the six projection columns; item rows and
                        // AppendPaddingRow repeat the same shading so the band runs down the page.
                        writer.AddAttribute(HtmlTextWriterAttribute.Style, "background-color:#e9e9e9");
                        writer.RenderBeginTag(HtmlTextWriterTag.Td); {
                            writer.Write("Sold");
                        }
                        writer.RenderEndTag(); //End of Td tag

                        writer.AddAttribute(HtmlTextWriterAttribute.Style, "background-color:#e9e9e9");
                        writer.RenderBeginTag(HtmlTextWriterTag.Td); {
                            writer.Write("Sale<br>Price");
                        }
                        writer.RenderEndTag(); //End of Td tag

                        writer.AddAttribute(HtmlTextWriterAttribute.Style, "background-color:#e9e9e9");
                        writer.RenderBeginTag(HtmlTextWriterTag.Td); {
                            writer.Write("Total<br>Sales");
                        }
                        writer.RenderEndTag(); //End of Td tag

                        writer.AddAttribute(HtmlTextWriterAttribute.Style, "background-color:#e9e9e9");
                        writer.RenderBeginTag(HtmlTextWriterTag.Td); {
                            writer.Write("Cost");
                        }
                        writer.RenderEndTag(); //End of Td tag

                        writer.AddAttribute(HtmlTextWriterAttribute.Style, "background-color:#e9e9e9");
                        writer.RenderBeginTag(HtmlTextWriterTag.Td); {
                            writer.Write("$<br>Prof.<br>Retn.");
                        }
                        writer.RenderEndTag(); //End of Td tag

                        // The double right border closes the projection group; item rows and
                        // padding rows put the same border on the same column.
                        writer.AddAttribute(HtmlTextWriterAttribute.Style,
                            "background-color:#e9e9e9; border-right:double");
                        writer.RenderBeginTag(HtmlTextWriterTag.Td); {
                            writer.Write("Total<br>$<br>Prof.<br>Retn.");
                        }
                        writer.RenderEndTag(); //End of Td tag

                        // The ten actual columns are left unshaded, to tell them apart from the
                        // projection band.
                        writer.RenderBeginTag(HtmlTextWriterTag.Td); {
                            writer.Write("Beg.<br>Inv.");
                        }
                        writer.RenderEndTag(); //End of Td tag

                        writer.RenderBeginTag(HtmlTextWriterTag.Td); {
                            writer.Write("Rec'd");
                        }
                        writer.RenderEndTag(); //End of Td tag

                        writer.RenderBeginTag(HtmlTextWriterTag.Td); {
                            writer.Write("Total");
                        }
                        writer.RenderEndTag(); //End of Td tag

                        writer.RenderBeginTag(HtmlTextWriterTag.Td); {
                            writer.Write("End.<br>Inv.");
                        }
                        writer.RenderEndTag(); //End of Td tag

                        writer.RenderBeginTag(HtmlTextWriterTag.Td); {
                            writer.Write("Sold");
                        }
                        writer.RenderEndTag(); //End of Td tag

                        writer.RenderBeginTag(HtmlTextWriterTag.Td); {
                            writer.Write("Sale<br>Price");
                        }
                        writer.RenderEndTag(); //End of Td tag

                        writer.RenderBeginTag(HtmlTextWriterTag.Td); {
                            writer.Write("Total<br>Sales");
                        }
                        writer.RenderEndTag(); //End of Td tag


                        writer.RenderBeginTag(HtmlTextWriterTag.Td); {
                            writer.Write("Cost");
                        }
                        writer.RenderEndTag(); //End of Td tag

                        writer.RenderBeginTag(HtmlTextWriterTag.Td); {
                            writer.Write("$<br>Prof.<br>Retn.");
                        }
                        writer.RenderEndTag(); //End of Td tag


                        writer.RenderBeginTag(HtmlTextWriterTag.Td); {
                            writer.Write("Total<br>$<br>Prof.<br>Retn.");
                        }
                        writer.RenderEndTag(); //End of Td tag

                        //Department Sales
                        writer.AddAttribute(HtmlTextWriterAttribute.Style,
                            "border-right:none; border-left:double; font-size:9px");
                        writer.RenderBeginTag(HtmlTextWriterTag.Td); {
                            writer.Write("1");
                        }
                        writer.RenderEndTag(); //End of Td tag

                        writer.AddAttribute(HtmlTextWriterAttribute.Style, "border-right:none; border-left:none");
                        writer.RenderBeginTag(HtmlTextWriterTag.Td); {
                            writer.Write("Department<br>Sales");
                        }
                        writer.RenderEndTag(); //End of Td tag

                        writer.AddAttribute(HtmlTextWriterAttribute.Style, "border-right:none; border-left:none");
                        writer.RenderBeginTag(HtmlTextWriterTag.Td); {
                            // This attribute is queued after the td was opened, so it styles the
                            // inner P, which draws the dashed entry line holding the amount.
                            writer.AddAttribute(HtmlTextWriterAttribute.Style,
                                "margin:0px; border-left:1px solid black; border-top:1px dashed black; text-align:right");
                            writer.RenderBeginTag(HtmlTextWriterTag.P); {
                                // With no WeeklySales record the literal "$0.00" is shown, while a
                                // real value goes through {0:C} and gets the current culture's
                                // currency format.
                                writer.Write(departmentTotalSales == null
                                    ? "$0.00"
                                    : String.Format("{0:C}", departmentTotalSales.TotalSales));
                            }
                            writer.RenderEndTag(); //End of P tag
                        }
                        writer.RenderEndTag(); //End of Td tag
                    }
                    writer.RenderEndTag(); //End of Tr tag

                    //Projections for this date
                    var projections =
                        context.Projections.Where(x => x.FkDateId == dateRecord.Id).OrderBy(x => x.RowPosition).ToList();

                    //Inventories for this date
                    var inventories =
                        context.Inventories.Where(x => x.FkDateId == dateRecord.Id).OrderBy(x => x.RowPosition).ToList();

                    //ActualSales for this date
                    var actualSales =
                        context.ActualSales.Where(x => x.FkDateId == dateRecord.Id).OrderBy(x => x.RowPosition).ToList();

                    // Notes supply the comments cell near the bottom of the strip; SingleOrDefault
                    // allows at most one note per date.
                    var comments = context.Notes.SingleOrDefault(x => x.FkDateId == dateRecord.Id);

                    // The sums give totals (A) and (B) for the TOTAL row and the strip. An empty
                    // list sums to 0, so these are never null.
                    decimal? certified =
                        projections.Sum(x => x.TotalSales);

                    decimal? certifiedTotalProfitReturn =
                        projections.Sum(x => x.TotalProfitReturn);

                    // actualA and actualB feed both the TOTAL row and the derived strip values,
                    // such as remaining sales, which is department sales minus actualA.
                    decimal? actualA =
                        actualSales.Sum(x => x.TotalSales);

                    decimal? actualB = actualSales.Sum(x => x.TotalProfitReturn);

                    // -1 means that no ad-special header row has been written yet; once set, it
                    // also tells the strip index to count the extra row.
                    int? currentSpecial = -1;
                    // The page always has 25 body rows, whatever the number of projections.
                    // Projections past index 24 are not rendered, and missing rows are padded so
                    // the strip rowspans still fit.
                    for (var i = 0; i < 25; i++)
                    {
                        if (i < projections.Count)
                        {
                            // Only the first projection with an ad special triggers a header row;
                            // later ones with a special just update currentSpecial.
                            if (projections[i].FkAdSpecialId != null)
                            {
                                if (currentSpecial == -1)
                                {
                                    //Add Special Header Tr
                                    writer.RenderBeginTag(HtmlTextWriterTag.Tr); {
                                        writer.AddAttribute(HtmlTextWriterAttribute.Style,
                                            "border-left:none; border-right:double");
                                        // The special's name spans all 17 data columns. The strip
                                        // cell for index i is placed in this header row, which
                                        // takes the physical row at that index.
                                        writer.AddAttribute(HtmlTextWriterAttribute.Colspan, "17");
                                        writer.RenderBeginTag(HtmlTextWriterTag.Td); {
                                            writer.Write(projections[i].AdSpecial.Name);
                                        }
                                        writer.RenderEndTag(); //End of Td tag

                                        SelectCostAnalysisCell(i, ref writer, actualA, actualB, departmentTotalSales,
                                            comments);
                                    }
                                    writer.RenderEndTag(); //End of Tr tag
                                }
                                // Once this is set, every later call to SelectCostAnalysisCell in
                                // the loop uses i + 1, padding rows included.
                                currentSpecial = i;
                            }

                            // The item row opened here is not closed in this branch; the shared
                            // RenderEndTag after the strip cell at the bottom of the loop closes
                            // it.
                            writer.RenderBeginTag(HtmlTextWriterTag.Tr); {
                                writer.AddAttribute(HtmlTextWriterAttribute.Style,
                                    "border-left:none; border-right:double; text-align:left");
                                writer.RenderBeginTag(HtmlTextWriterTag.Td); {
                                    writer.Write(projections[i].AdItem.Name);
                                }
                                writer.RenderEndTag(); //End of Td tag

                                writer.AddAttribute(HtmlTextWriterAttribute.Style,
                                    "background-color:#e9e9e9");
                                writer.RenderBeginTag(HtmlTextWriterTag.Td); {
                                    // Sold and SalePrice go through Write(object) and print with
                                    // default ToString, while the money columns below use N2
                                    // formatting.
                                    writer.Write(projections[i].Sold);
                                }
                                writer.RenderEndTag(); //End of Td tag

                                //Sale Price
                                writer.AddAttribute(HtmlTextWriterAttribute.Style,
                                    "background-color:#e9e9e9");
                                writer.RenderBeginTag(HtmlTextWriterTag.Td); {
                                    writer.Write(projections[i].SalePrice);
                                }
                                writer.RenderEndTag(); //End of Td tag

                                //Total Sales
                                writer.AddAttribute(HtmlTextWriterAttribute.Style,
                                    "background-color:#e9e9e9");
                                writer.RenderBeginTag(HtmlTextWriterTag.Td); {
                                    // N2 gives two decimals with group separators, for example
                                    // 1234.5 shows as "1,234.50" under en-US settings.
                                    writer.Write(String.Format("{0:N2}", projections[i].TotalSales));
                                }
                                writer.RenderEndTag(); //End of Td tag

                                //Cost
                                writer.AddAttribute(HtmlTextWriterAttribute.Style,
                                    "background-color:#e9e9e9");
                                writer.RenderBeginTag(HtmlTextWriterTag.Td); {
                                    writer.Write(String.Format("{0:N2}", projections[i].Cost));
                                }
                                writer.RenderEndTag(); //End of Td tag

                                //Profit Return
                                writer.AddAttribute(HtmlTextWriterAttribute.Style,
                                    "background-color:#e9e9e9");
                                writer.RenderBeginTag(HtmlTextWriterTag.Td); {
                                    writer.Write(String.Format("{0:N2}", projections[i].ProfitReturn));
                                }
                                writer.RenderEndTag(); //End of Td tag

                                //Total Profit Return
                                writer.AddAttribute(HtmlTextWriterAttribute.Style,
                                    "background-color:#e9e9e9; border-right:double");
                                writer.RenderBeginTag(HtmlTextWriterTag.Td); {
                                    writer.Write(String.Format("{0:N2}", projections[i].TotalProfitReturn));
                                }
                                writer.RenderEndTag(); //End of Td tag


                                //Beginning Inventory
                                writer.RenderBeginTag(HtmlTextWriterTag.Td); {
                                    // Inventories are read with the projection index, so each list
                                    // must hold at least as many rows, ordered by RowPosition to
                                    // match; a shorter list makes the list indexer throw
                                    // ArgumentOutOfRangeException.
                                    writer.Write(inventories[i].BeginningInventory);
                                }
                                writer.RenderEndTag(); //End of Td tag


                                //Recieved
                                writer.RenderBeginTag(HtmlTextWriterTag.Td); {
                                    writer.Write(inventories[i].Recieved);
                                }
                                writer.RenderEndTag(); //End of Td tag

                                //Total
                                writer.RenderBeginTag(HtmlTextWriterTag.Td); {
                                    writer.Write(inventories[i].TotalInventory);
                                }
                                writer.RenderEndTag(); //End of Td tag

                                //End Inventory
                                writer.RenderBeginTag(HtmlTextWriterTag.Td); {
                                    writer.Write(inventories[i].EndingInventory);
                                }
                                writer.RenderEndTag(); //End of Td tag

                                //actualSale
                                writer.RenderBeginTag(HtmlTextWriterTag.Td); {
                                    // Actual sales use the same index alignment with projections
                                    // as the inventory cells above.
                                    writer.Write(actualSales[i].Sold);
                                }
                                writer.RenderEndTag(); //End of Td tag

                                //ActualSale Price
                                writer.RenderBeginTag(HtmlTextWriterTag.Td); {
                                    writer.Write(actualSales[i].SalePrice);
                                }
                                writer.RenderEndTag(); //End of Td tag

                                //ActualSale Total Sales
                                writer.RenderBeginTag(HtmlTextWriterTag.Td); {
                                    writer.Write(String.Format("{0:N2}", actualSales[i].TotalSales));
                                }
                                writer.RenderEndTag(); //End of Td tag

                                //ActualSale Cost
                                writer.RenderBeginTag(HtmlTextWriterTag.Td); {
                                    writer.Write(String.Format("{0:N2}", actualSales[i].Cost));
                                }
                                writer.RenderEndTag(); //End of Td tag

                                //ActualSale Profit Return
                                writer.RenderBeginTag(HtmlTextWriterTag.Td); {
                                    writer.Write(String.Format("{0:N2}", actualSales[i].ProfitReturn));
                                }
                                writer.RenderEndTag(); //End of Td tag
                                
                                // This double right border closes the actual group and separates
                                // it from the cost-analysis strip.
                                writer.AddAttribute(HtmlTextWriterAttribute.Style,"border-right:double");
                                //ActualSale Total Profit Return
                                writer.RenderBeginTag(HtmlTextWriterTag.Td); {
                                    writer.Write(String.Format("{0:N2}", actualSales[i].TotalProfitReturn));
                                }
                                writer.RenderEndTag(); //End of Td tag
                            }
                        }
                        else
                        {
                            //Padding
                            AppendPaddingRow(ref writer);
                        }

                        // The strip counts physical rows below the headings. After a header row
                        // has been inserted, loop row i sits one row lower. For example, a special
                        // first seen at i = 2 takes strip index 2 for its header, and item row 2
                        // then asks for index 3, which is the Remaining Sales cell.
                        SelectCostAnalysisCell(currentSpecial != -1 ? i + 1 : i, ref writer, actualA, actualB,
                            departmentTotalSales, comments);
                        // Closes the row opened either by the item branch or by AppendPaddingRow,
                        // after its strip cell, so that cell stays inside the same tr.
                        writer.RenderEndTag();
                    }
                    //Above TOTAL
                    writer.RenderBeginTag(HtmlTextWriterTag.Tr); {
                        // The TOTAL row has 1 + 2 + 2 + 2 + 5 + 2 + 1 + 2 = 17 cells, leaving the
                        // last three columns to the comments cell's rowspan coming down from
                        // above.
                        writer.AddAttribute(HtmlTextWriterAttribute.Style,
                            "border-left:none; border-right:double");
                        writer.RenderBeginTag(HtmlTextWriterTag.Td); //First cell
                        writer.RenderEndTag();
                        writer.AddAttribute(HtmlTextWriterAttribute.Style, "text-align:right");
                        writer.AddAttribute(HtmlTextWriterAttribute.Colspan, "2");
                        writer.RenderBeginTag(HtmlTextWriterTag.Td); {
                            writer.Write("TOTAL");
                        }
                        writer.RenderEndTag();
                        writer.AddAttribute(HtmlTextWriterAttribute.Colspan, "2");
                        writer.RenderBeginTag(HtmlTextWriterTag.Td); {
                            // (A) and (B) under Projection are the projected sums of total sales
                            // and total profit return computed before the loop.
                            writer.Write("(A) " + String.Format("{0:N2}", certified));
                        }
                        writer.RenderEndTag();
                        writer.AddAttribute(HtmlTextWriterAttribute.Style, "border-right:double");
                        writer.AddAttribute(HtmlTextWriterAttribute.Colspan, "2");
                        writer.RenderBeginTag(HtmlTextWriterTag.Td); {
                            writer.Write("(B) " + String.Format("{0:N2}", certifiedTotalProfitReturn));
                        }
                        writer.RenderEndTag();

                        writer.AddAttribute(HtmlTextWriterAttribute.Colspan, "5");
                        writer.AddAttribute(HtmlTextWriterAttribute.Style, "text-align:right");
                        writer.RenderBeginTag(HtmlTextWriterTag.Td); {
                            writer.Write("TOTAL");
                        }
                        writer.RenderEndTag();
                        writer.AddAttribute(HtmlTextWriterAttribute.Colspan, "2");
                        writer.RenderBeginTag(HtmlTextWriterTag.Td); {
                            // This actual (A) total is the same value the strip shows as Sales
                            // Produced by Ad Items.
                            writer.Write("(A) " + String.Format("{0:N2}", actualA));
                        }
                        writer.RenderEndTag();
                        writer.RenderBeginTag(HtmlTextWriterTag.Td);
                        writer.RenderEndTag();
                        writer.AddAttribute(HtmlTextWriterAttribute.Style, "border-right:double");
                        writer.AddAttribute(HtmlTextWriterAttribute.Colspan, "2");
                        writer.RenderBeginTag(HtmlTextWriterTag.Td); {
                            writer.Write("(B) " + String.Format("{0:N2}", actualB));
                        }
                        writer.RenderEndTag(); //End of Td tag
                    }
                    writer.RenderEndTag(); //End of Tr tag
                }
                writer.RenderEndTag(); //End of table tag
            writer.RenderEndTag(); //End of body tag
            writer.RenderEndTag(); //End of html tag
        }

        /// <summary>
        /// Selects which strip cell to render; the numbered ones map to report line numbers 1 to 6
        /// in RenderCostsAnalysisCell.
        /// </summary>
        private enum CostAnalysisCells
        {
            DepartmentSales,
            SalesProduced,
            RemainingSales,
            ProfitReturnFromAdItems,
            ProfitReturnFromRemainingSales,
            TotalProfitReturn,
            CrossProfitInfoCell,
            Comments
        }

        /// <summary>
        /// Renders one numbered strip entry as three tds (number, caption, amount), each spanning
        /// rowSpan rows so the group stays one tall block.
        /// </summary>
        private void RenderCostsAnalysisCell(CostAnalysisCells cell, ref HtmlTextWriter writer, decimal? value, string rowSpan)
        {
            var number = string.Empty;
            var description = string.Empty;

            // The switch only picks the line number and caption; the amount comes from the caller.
            switch (cell)
            {
                case CostAnalysisCells.DepartmentSales:
                    number = "1";
                    description = @"Department<br>Sales";
                    break;
                case CostAnalysisCells.SalesProduced:
                    number = "2";
                    description = @"Sales Produced<br>by<br>Ad Items (A)";
                    break;
                case CostAnalysisCells.RemainingSales:
                    number = "3";
                    description = @"Remaining<br>Sales<br>(Line 1 minus<br>Line 2)";
                    break;
                case CostAnalysisCells.ProfitReturnFromAdItems:
                    number = "4";
                    description = @"Total $ Profit<br>Return From Ad<br>Items (B)";
                    break;
                case CostAnalysisCells.ProfitReturnFromRemainingSales:
                    number = "5";
                    description = @"Total $ Profit Return<br>From Remaining Sales";
                    break;
                case CostAnalysisCells.TotalProfitReturn:
                    number = "6";
                    description = @"Total $ Profit<br>Return<br>Line 4 Plus Line 5";
                    break;
                // These two values pass through with an empty number and caption, because their
                // cells are drawn by the string overload.
                case CostAnalysisCells.CrossProfitInfoCell:
                    break;
                case CostAnalysisCells.Comments:
                    break;
                default:
                    throw new ArgumentOutOfRangeException("cell", cell, null);
            }

            // The same rowspan is applied to all three tds; if they differed, later rows would
            // shift cells into the wrong columns.
            writer.AddAttribute(HtmlTextWriterAttribute.Rowspan, rowSpan);
            writer.AddAttribute(HtmlTextWriterAttribute.Style, "border-right:none; border-left:double; font-size:14px; width:25px");
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            writer.Write(number);
            writer.RenderEndTag();

            writer.AddAttribute(HtmlTextWriterAttribute.Rowspan, rowSpan);
            writer.AddAttribute(HtmlTextWriterAttribute.Style, "border-right:none; border-left:none; width:200px");
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            writer.Write(description);
            writer.RenderEndTag();

            writer.AddAttribute(HtmlTextWriterAttribute.Rowspan, rowSpan);
            writer.AddAttribute(HtmlTextWriterAttribute.Style,
                "border-right:none; border-left:none; width:75px");
            writer.RenderBeginTag(HtmlTextWriterTag.Td);

            writer.AddAttribute(HtmlTextWriterAttribute.Style,
                "margin:0px; border-left:1px solid black; border-top:1px dashed black; text-align:right");
            writer.RenderBeginTag(HtmlTextWriterTag.P);
            // {0:C} formats with the current culture's currency, for example 1800 shows as
            // "$1,800.00" under en-US.
            writer.Write(String.Format("{0:C}", value));
            writer.RenderEndTag();

            writer.RenderEndTag();
        }

        /// <summary>
        /// Renders the unnumbered strip entries as a single cell across all three strip columns;
        /// the two calls in this file use CrossProfitInfoCell and Comments.
        /// </summary>
        private void RenderCostsAnalysisCell(CostAnalysisCells cell, ref HtmlTextWriter writer, string value = "")
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Colspan, "3");

            switch (cell)
            {
                case CostAnalysisCells.CrossProfitInfoCell:
                    // Spans 3 rows, strip indices 19 to 21, up to where the comments cell starts.
                    writer.AddAttribute(HtmlTextWriterAttribute.Rowspan, "3");
                    writer.AddAttribute(HtmlTextWriterAttribute.Style, "border-right:none; text-align:left");
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    // The text only explains how to work out gross profit %; no percentage is
                    // computed.
                    writer.Write(@"To Find Gross Profit % Divide<br>Total Profit Return By Dept.<br>Weekly Retail Sales");
                    break;
                case CostAnalysisCells.Comments:
                    // Spans 5 rows from strip index 22, which reaches down into the TOTAL row and
                    // supplies its missing three columns.
                    writer.AddAttribute(HtmlTextWriterAttribute.Rowspan, "5");
                    writer.AddAttribute(HtmlTextWriterAttribute.Style, "border-right:none; text-align:left; vertical-align:top");
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    writer.Write(@"Comments: " + value);
                    break;
            }

            writer.RenderEndTag();
        }

        /// <summary>
        /// Called once per body row with the strip index. It writes a cell only at the first row of
        /// each block; at any other index it writes nothing, because a rowspan above already covers
        /// that row.
        /// </summary>
        private void SelectCostAnalysisCell(int rowIndex, ref HtmlTextWriter writer, decimal? actualA,
            decimal? actualB, WeeklySale departmentRecord, Note comments)
        {
            // Nulls become zero amounts, an empty remark or a zero-sales record, so the arithmetic
            // below always has values. The reassignments only change local copies of the
            // parameters.
            actualA = actualA ?? new decimal(0.00);
            actualB = actualB ?? new decimal(0.00);
            comments = comments ?? new Note { Remark = string.Empty };
            departmentRecord = departmentRecord ?? new WeeklySale { TotalSales = new decimal(0.00) };

            // The blocks cover indices 0–2, 3–6, 7–9, 10–14, 15–18, 19–21 and 22–26, so each case
            // value must equal the previous case value plus its rowspan.
            switch (rowIndex)
            {
                case 0://Sales Produced
                    RenderCostsAnalysisCell(CostAnalysisCells.SalesProduced, ref writer, actualA, @"3");
                    break;
                case 3: //Remaining Sales
                    RenderCostsAnalysisCell(CostAnalysisCells.RemainingSales, ref writer,
                        departmentRecord.TotalSales - actualA, @"4");
                    break;
                case 7: // Profite Return from Ad Items
                    RenderCostsAnalysisCell(CostAnalysisCells.ProfitReturnFromAdItems, ref writer,
                        actualB, @"3");
                    break;
                case 10: // Remaining Profit Return
                    var maxProfitMargin = new decimal(0.3);
                    RenderCostsAnalysisCell(CostAnalysisCells.ProfitReturnFromRemainingSales, ref writer,
                        maxProfitMargin*(departmentRecord.TotalSales - actualA), @"5");
                    break;
                case 15: // Total Profit Return
                    maxProfitMargin = new decimal(0.3);
                    var profitReturnFromRemainingSales = maxProfitMargin*(departmentRecord.TotalSales - actualA);
                    RenderCostsAnalysisCell(CostAnalysisCells.TotalProfitReturn, ref writer,
                        actualB + profitReturnFromRemainingSales, @"4");
                    break;
                case 19: // Gross profit info
                    this.RenderCostsAnalysisCell(CostAnalysisCells.CrossProfitInfoCell, ref writer, "");
                    break;
                case 22:
                    RenderCostsAnalysisCell(CostAnalysisCells.Comments, ref writer, comments.Remark);
                    break;

            }
        }


        /// <summary>
        /// Writes an empty body row with the same borders and shading as an item row, so the grid
        /// keeps its shape below the last projection. The tr is left open for the caller's strip
        /// cell and RenderEndTag.
        /// </summary>
        private void AppendPaddingRow(ref HtmlTextWriter writer)
        {
            var i = 0;
            writer.RenderBeginTag(HtmlTextWriterTag.Tr);
            // 17 cells matches the data columns; the strip columns come from the caller or from
            // rowspans above.
            while (i < 17)
            {
                switch (i)
                {
                    // Column 0 takes the item column's double right border, column 6 ends the
                    // shaded projection group and column 16 ends the actual group.
                    case 0:
                        writer.AddAttribute(HtmlTextWriterAttribute.Style, "border-left:none; border-right:double");
                        break;
                    case 6:
                        writer.AddAttribute(HtmlTextWriterAttribute.Style,
                            "border-right:double; background-color:#e9e9e9");
                        break;
                    case 16:
                        writer.AddAttribute(HtmlTextWriterAttribute.Style, "border-right:double");
                        break;
                }
                // Columns 1 to 5 get the grey projection shading; column 6 already received it
                // above together with its border.
                if (i > 0 && i < 6)
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Style, "background-color:#e9e9e9");
                }
                writer.RenderBeginTag(HtmlTextWriterTag.Td);
                // A line break gives the empty cell the height of a text line.
                writer.Write(@"<br>");
                writer.RenderEndTag();
                i++;
            }
        }
    }
}
