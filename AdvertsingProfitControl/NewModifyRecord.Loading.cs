/*
 * Loads one week-ending date's stored records into the form, with one loader per section. Each
 * loader opens its own database context and filters by dateRecord.Id. It then writes the results
 * into a grid or into text boxes, showing zero as blank. Most loaders unhook their edit and
 * validation handlers before writing and hook them back afterwards. The projections, inventory and
 * actual sales grids are filled in RowPosition order, with one coloured row holding the ad
 * special's name placed before the first record tied to an ad special. Only the projections loader
 * also records item names in _usedAdItems.
 */
using System;
using System.Data;
using System.Data.Entity;
using System.Linq;
using System.Windows.Forms;
using AdvertisingProfitControlData;
using DataTableParsingEngine;

namespace AdvertsingProfitControl
{
    public partial class NewModifyRecord : Form
    {
        /// <summary>
        /// Fills the projections grid and sorts each item name into _usedAdItems. Names before the
        /// ad special row go to index 0, and names after it go to index 1.
        /// </summary>
        private void LoadProjectionsTable(WeekEndingDate dateRecord)
        {
            // The grid's handlers are detached so that the inserts and value writes below do not
            // invoke them. They are reattached at the end, and only if the loop finishes.
            projectionsDataGridView.CellEnter -= StoreBeginningCellValue;
            projectionsDataGridView.RowLeave -= UpdateUsedAdItemCollectionOnRowLeave;
            projectionsDataGridView.CellValidating -= ValidateSalesDataGridViewCellContents;
            projectionsDataGridView.RowValidating -= ValidateProjectedRow;

            var ctx = new AdvertisingProfitControlDbContext();
            // A value of -1 means the ad special row has not been inserted yet. Once it is set, no
            // further ad special rows are added, even if later records name a different special.
            var rowIndex = -1;
            // The ordering by RowPosition keeps grid order equal to stored order. The query runs
            // when the foreach enumerates it.
            var projectionRecords = ctx.Projections.Where(x => x.WeekEndingDate.Id == dateRecord.Id).Select(x => x).OrderBy(x => x.RowPosition);

            var currentIndex = 0;
            foreach (var projection in projectionRecords)
            {
                // This branch runs for the first record with an ad special only. For example,
                // records A and B without a special and C and D with one give rows A, B, ad
                // special, C, D. Here currentIndex moves past the inserted row before C is
                // written.
                if (projection.FkAdSpecialId != null && rowIndex == -1)
                {
                    rowIndex = currentIndex;
                    // The field keeps the ad special row's index and also drives the list choice
                    // below.
                    _adSpecialIndex = currentIndex;
                    projectionsDataGridView.Rows.Insert(currentIndex, 1);
                    projectionsDataGridView.Rows[currentIndex].DefaultCellStyle.BackColor = TableColors.AdSpecial;

                    // Single throws if no ad special, or more than one, has this Id.
                    var adSpecial = ctx.AdSpecials.Single(x => x.Id == projection.FkAdSpecialId);

                    // Column 1 holds the ad special's name on the coloured row and the ad item's
                    // name on data rows.
                    projectionsDataGridView.Rows[currentIndex].Cells[1].Value = adSpecial.Name;
                    currentIndex++;
                }

                // This test relies on _adSpecialIndex being -1 when loading starts, because only
                // the branch above sets it here. Every record read after the ad special row is
                // inserted goes to list 1.
                if(_adSpecialIndex == -1)
                {
                    _usedAdItems[0].Add(projection.AdItem.Name);
                }
                else
                {
                    _usedAdItems[1].Add(projection.AdItem.Name);
                }

                // Rows.Add appends, but the writes below address Rows[currentIndex]. The appended
                // row must therefore land at currentIndex, so the grid needs to hold no earlier
                // data rows.
                projectionsDataGridView.Rows.Add();
                // Column 0 carries the database Id of the projection record.
                projectionsDataGridView.Rows[currentIndex].Cells[0].Value = projection.Id;
                projectionsDataGridView.Rows[currentIndex].Cells[1].Value = projection.AdItem.Name;
                // Sold and SalePrice are strings, so only the exact text "0" is blanked; "0.00"
                // would be shown as is. The numeric columns are blanked when equal to 0.
                projectionsDataGridView.Rows[currentIndex].Cells[2].Value = projection.Sold == "0" ? "" : projection.Sold;
                projectionsDataGridView.Rows[currentIndex].Cells[3].Value = projection.SalePrice == "0" ? "" : projection.SalePrice;
                projectionsDataGridView.Rows[currentIndex].Cells[4].Value = projection.TotalSales == 0 ? "" : projection.TotalSales.ToString();
                projectionsDataGridView.Rows[currentIndex].Cells[5].Value = projection.Cost == 0 ? "" : projection.Cost.ToString();
                projectionsDataGridView.Rows[currentIndex].Cells[6].Value = projection.ProfitReturn == 0 ? "" : projection.ProfitReturn.ToString();
                projectionsDataGridView.Rows[currentIndex].Cells[7].Value = projection.TotalProfitReturn == 0 ? "" : projection.TotalProfitReturn.ToString();
                // Column 8 starts false on every loaded row.
                projectionsDataGridView.Rows[currentIndex].Cells[8].Value = false;
                currentIndex++;
            }

            // The last row's header shows the total row count. For example, five data rows plus
            // one ad special row give "6", and any user-add row would be counted as well. At least
            // one row must exist, or the index becomes -1.
            projectionsDataGridView.Rows[projectionsDataGridView.Rows.Count - 1].HeaderCell.Value = projectionsDataGridView.Rows.Count.ToString();

            projectionsDataGridView.CellEnter += StoreBeginningCellValue;
            projectionsDataGridView.RowLeave += UpdateUsedAdItemCollectionOnRowLeave;
            projectionsDataGridView.CellValidating += ValidateSalesDataGridViewCellContents;
            projectionsDataGridView.RowValidating += ValidateProjectedRow;
        }

        /// <summary>
        /// Fills the inventory grid with the same ad special row logic as the projections grid, but
        /// it does not touch _usedAdItems or _adSpecialIndex.
        /// </summary>
        private void LoadInventory(WeekEndingDate dateRecord)
        {
            // The handlers are unhooked during the fill and rehooked at the end.
            inventoryDataGridView.CellEnter -= StoreBeginningCellValue;
            inventoryDataGridView.RowLeave -= UpdateUsedAdItemCollectionOnRowLeave;
            inventoryDataGridView.CellValidating -= ValidateInventoryCellContents;
            inventoryDataGridView.RowValidating -= ValidateInventoryRow;

            var ctx = new AdvertisingProfitControlDbContext();
            // A value of -1 means no ad special row has been inserted yet, so at most one such row
            // is added.
            var rowIndex = -1;
            var inventoryRecords = ctx.Inventories.Where(x => x.WeekEndingDate.Id == dateRecord.Id).Select(x => x).OrderBy(x => x.RowPosition);

            var currentIndex = 0;
            foreach (var inventory in inventoryRecords)
            {
                // The first record with an ad special gets a coloured row holding the special's
                // name inserted before it.
                if (inventory.FkAdSpecialId != null && rowIndex == -1)
                {
                    rowIndex = currentIndex;

                    inventoryDataGridView.Rows.Insert(currentIndex, 1);
                    inventoryDataGridView.Rows[currentIndex].DefaultCellStyle.BackColor = TableColors.AdSpecial;

                    // Single throws unless exactly one ad special matches the Id.
                    var adSpecial = ctx.AdSpecials.Single(x => x.Id == inventory.FkAdSpecialId);

                    inventoryDataGridView.Rows[currentIndex].Cells[1].Value = adSpecial.Name;
                    currentIndex++;
                }

                // The appended row is assumed to sit at currentIndex.
                inventoryDataGridView.Rows.Add();
                inventoryDataGridView.Rows[currentIndex].Cells[0].Value = inventory.Id;
                inventoryDataGridView.Rows[currentIndex].Cells[1].Value = inventory.AdItem.Name;
                // The inventory quantities are written as stored, so zeros are shown rather than
                // blanked.
                inventoryDataGridView.Rows[currentIndex].Cells[2].Value = inventory.BeginningInventory;
                inventoryDataGridView.Rows[currentIndex].Cells[3].Value = inventory.Recieved;
                inventoryDataGridView.Rows[currentIndex].Cells[4].Value = inventory.TotalInventory;
                inventoryDataGridView.Rows[currentIndex].Cells[5].Value = inventory.EndingInventory;
                // Column 6 starts false on every loaded row.
                inventoryDataGridView.Rows[currentIndex].Cells[6].Value = false;
                currentIndex++;
            }

            // The last row's header shows the row count, which includes any ad special row.
            inventoryDataGridView.Rows[inventoryDataGridView.Rows.Count - 1].HeaderCell.Value = inventoryDataGridView.Rows.Count.ToString();

            inventoryDataGridView.CellEnter += StoreBeginningCellValue;
            inventoryDataGridView.RowLeave += UpdateUsedAdItemCollectionOnRowLeave;
            inventoryDataGridView.CellValidating += ValidateInventoryCellContents;
            inventoryDataGridView.RowValidating += ValidateInventoryRow;
        }

        /// <summary>
        /// Fills the actual sales grid with the projections layout: columns 2 to 7 with zero shown
        /// as blank, and column 8 set to false. It keeps no record of used items.
        /// </summary>
        private void LoadActualSales(WeekEndingDate dateRecord)
        {
            // The handlers are unhooked so that filling does not run the validation or row-leave
            // logic.
            actualSalesDataGridView.CellEnter -= StoreBeginningCellValue;
            actualSalesDataGridView.RowLeave -= UpdateUsedAdItemCollectionOnRowLeave;
            actualSalesDataGridView.CellValidating -= ValidateSalesDataGridViewCellContents;
            actualSalesDataGridView.RowValidating -= ValidateActualSalesRow;

            var ctx = new AdvertisingProfitControlDbContext();
            // A value of -1 marks that the single ad special row is still to come.
            var rowIndex = -1;
            var actualSaleRecords = ctx.ActualSales.Where(x => x.WeekEndingDate.Id == dateRecord.Id).Select(x => x).OrderBy(x => x.RowPosition);

            var currentIndex = 0;
            foreach (var actualSale in actualSaleRecords)
            {
                // Only the first record with an ad special causes an extra coloured row.
                if (actualSale.FkAdSpecialId != null && rowIndex == -1)
                {
                    rowIndex = currentIndex;

                    actualSalesDataGridView.Rows.Insert(currentIndex, 1);
                    actualSalesDataGridView.Rows[currentIndex].DefaultCellStyle.BackColor = TableColors.AdSpecial;

                    // Single throws unless exactly one ad special matches.
                    var adSpecial = ctx.AdSpecials.Single(x => x.Id == actualSale.FkAdSpecialId);

                    actualSalesDataGridView.Rows[currentIndex].Cells[1].Value = adSpecial.Name;
                    currentIndex++;
                }

                actualSalesDataGridView.Rows.Add();
                actualSalesDataGridView.Rows[currentIndex].Cells[0].Value = actualSale.Id;
                actualSalesDataGridView.Rows[currentIndex].Cells[1].Value = actualSale.AdItem.Name;
                // As in projections, only the string "0" is blanked for Sold and SalePrice.
                actualSalesDataGridView.Rows[currentIndex].Cells[2].Value = actualSale.Sold == "0" ? "" : actualSale.Sold;
                actualSalesDataGridView.Rows[currentIndex].Cells[3].Value = actualSale.SalePrice == "0" ? "" : actualSale.SalePrice;
                actualSalesDataGridView.Rows[currentIndex].Cells[4].Value = actualSale.TotalSales == 0 ? "" : actualSale.TotalSales.ToString();
                actualSalesDataGridView.Rows[currentIndex].Cells[5].Value = actualSale.Cost == 0 ? "" : actualSale.Cost.ToString();
                actualSalesDataGridView.Rows[currentIndex].Cells[6].Value = actualSale.ProfitReturn == 0 ? "" : actualSale.ProfitReturn.ToString();
                actualSalesDataGridView.Rows[currentIndex].Cells[7].Value = actualSale.TotalProfitReturn == 0 ? "" : actualSale.TotalProfitReturn.ToString();
                // Column 8 starts false on every loaded row.
                actualSalesDataGridView.Rows[currentIndex].Cells[8].Value = false;
                currentIndex++;
            }

            // The header of the final row shows the row count, which needs at least one row in the
            // grid.
            actualSalesDataGridView.Rows[actualSalesDataGridView.Rows.Count - 1].HeaderCell.Value = actualSalesDataGridView.Rows.Count.ToString();

            actualSalesDataGridView.CellEnter += StoreBeginningCellValue;
            actualSalesDataGridView.RowLeave += UpdateUsedAdItemCollectionOnRowLeave;
            actualSalesDataGridView.CellValidating += ValidateSalesDataGridViewCellContents;
            actualSalesDataGridView.RowValidating += ValidateActualSalesRow;
        }

        /// <summary>
        /// Fills the invoices grid for the date. Unlike the other grid loaders, it neither detaches
        /// handlers nor orders the query nor sets a row-count header, so rows come in whatever
        /// order the database returns.
        /// </summary>
        private void LoadInvoices(WeekEndingDate dateRecord)
        {
            var ctx = new AdvertisingProfitControlDbContext();
            var invoiceRecords = ctx.Invoices.Where(x => x.WeekEndingDate.Id == dateRecord.Id).Select(x => x);

            var currentIndex = 0;
            foreach (var invoice in invoiceRecords)
            {
                // The appended row is addressed by currentIndex, so the grid must hold no earlier
                // rows.
                invoicesDataGridView.Rows.Add();
                invoicesDataGridView.Rows[currentIndex].Cells[0].Value = invoice.Id;
                invoicesDataGridView.Rows[currentIndex].Cells[2].Value = invoice.Supplier.Name;
                // The "d" format gives the short date pattern of the current culture.
                invoicesDataGridView.Rows[currentIndex].Cells[1].Value = invoice.InvoiceDate.ToString("d");
                invoicesDataGridView.Rows[currentIndex].Cells[3].Value = invoice.InvoiceNumber;
                // A zero net amount is shown as blank.
                invoicesDataGridView.Rows[currentIndex].Cells[4].Value = invoice.InvoiceNetAmountAtCost == 0 ? "" : invoice.InvoiceNetAmountAtCost.ToString();
                invoicesDataGridView.Rows[currentIndex].Cells[5].Value = invoice.InvoiceNote;
                // Column 6 starts false on every loaded row.
                invoicesDataGridView.Rows[currentIndex].Cells[6].Value = false;
                currentIndex++;
            }
        }

        /// <summary>
        /// Puts the date's note into the comments box and stores the note's Id on the dirty check
        /// box.
        /// </summary>
        private void LoadComments(WeekEndingDate dateRecord)
        {
            // These text box handlers are unhooked so that setting Text here does not run them.
            commentsTextBox.Enter -= StoreBeginningTextBoxValue;
            commentsTextBox.KeyDown -= CheckForKeyCommand;
            commentsTextBox.Leave -= CheckForTextChangeOnLeave;

            var ctx = new AdvertisingProfitControlDbContext();
            // SingleOrDefault returns null when no note exists and throws if more than one note
            // shares this date.
            var commentRecord = ctx.Notes.SingleOrDefault(x => x.FkDateId == dateRecord.Id);

            if (commentRecord != null)
            {
                // The check box Tag carries the note's Id, and its caption shows the same Id.
                isCommentDirtyCheckBox.Tag = commentRecord.Id;
                isCommentDirtyCheckBox.Text = "IsCommentsDirty (" + commentRecord.Id.ToString() + ")";
                commentsTextBox.Text = commentRecord.Remark;
            }
            else
            {
                // The message is appended, so informationLabel collects notices from every loader
                // that finds nothing.
                informationLabel.Text += "No comments to display." + Environment.NewLine;
            }

            commentsTextBox.Enter += StoreBeginningTextBoxValue;
            commentsTextBox.KeyDown += CheckForKeyCommand;
            commentsTextBox.Leave += CheckForTextChangeOnLeave;
        }

        /// <summary>
        /// Shows the week's daily and total sales in text boxes, bracketed by
        /// ToggleWeeklySalesEvents(false) and ToggleWeeklySalesEvents(true).
        /// </summary>
        private void LoadWeeklySales(WeekEndingDate dateRecord)
        {
            ToggleWeeklySalesEvents(false);

            var ctx = new AdvertisingProfitControlDbContext();
            // This throws if more than one weekly sales record shares the date.
            var weeklySaleRecord = ctx.WeeklySales.SingleOrDefault(x => x.FkDateId == dateRecord.Id);

            if (weeklySaleRecord == null)
            {
                informationLabel.Text += "No weekly sales to display." + Environment.NewLine;
            }
            else
            {
                // N2 gives two decimals with group separators; for example, 1234.5 shows as
                // "1,234.50" under a culture using those symbols. Zero gives an empty box.
                sundayWeeklySalesTextBox.Text = weeklySaleRecord.Sunday == 0 ? string.Empty : string.Format("{0:N2}", weeklySaleRecord.Sunday);
                mondayWeeklySalesTextBox.Text = weeklySaleRecord.Monday == 0 ? string.Empty : string.Format("{0:N2}", weeklySaleRecord.Monday);
                tuesdayWeeklySalesTextBox.Text = weeklySaleRecord.Tuesday == 0 ? string.Empty : string.Format("{0:N2}", weeklySaleRecord.Tuesday);
                wednesdayWeeklySalesTextBox.Text = weeklySaleRecord.Wednesday == 0 ? string.Empty : string.Format("{0:N2}", weeklySaleRecord.Wednesday);
                thursdayWeeklySalesTextBox.Text = weeklySaleRecord.Thursday == 0 ? string.Empty : string.Format("{0:N2}", weeklySaleRecord.Thursday);
                fridayWeeklySalesTextBox.Text = weeklySaleRecord.Friday == 0 ? string.Empty : string.Format("{0:N2}", weeklySaleRecord.Friday);
                saturdayWeeklySalesTextBox.Text = weeklySaleRecord.Saturday == 0 ? string.Empty : string.Format("{0:N2}", weeklySaleRecord.Saturday);
                totalWeeklySalesTextBox.Text = weeklySaleRecord.TotalSales == 0 ? string.Empty : string.Format("{0:N2}", weeklySaleRecord.TotalSales);
                isWeeklySalesDirtyCheckBox.Text = "IsWeeklySalesDirty (" + weeklySaleRecord.Id.ToString() + ")";
                // The Tag holds the record's Id, which the caption above also shows.
                isWeeklySalesDirtyCheckBox.Tag = weeklySaleRecord.Id;
            }

            ToggleWeeklySalesEvents(true);
        }

        /// <summary>
        /// Shows the week's daily and total taxable amounts in text boxes, using the same pattern
        /// as LoadWeeklySales.
        /// </summary>
        private void LoadTaxable(WeekEndingDate dateRecord)
        {
            ToggleTaxableEvents(false);

            var ctx = new AdvertisingProfitControlDbContext();
            // This returns null when absent and throws if there are duplicates for the date.
            var weeklyTaxableRecord = ctx.Taxables.SingleOrDefault(x => x.FkDateId == dateRecord.Id);

            if (weeklyTaxableRecord == null)
            {
                informationLabel.Text += "No taxables to display." + Environment.NewLine;
            }
            else
            {
                sundayTaxableTextBox.Text = weeklyTaxableRecord.Sunday == 0 ? string.Empty : string.Format("{0:N2}", weeklyTaxableRecord.Sunday);
                mondayTaxableTextBox.Text = weeklyTaxableRecord.Monday == 0 ? string.Empty : string.Format("{0:N2}", weeklyTaxableRecord.Monday);
                tuesdayTaxableTextBox.Text = weeklyTaxableRecord.Tuesday == 0 ? string.Empty : string.Format("{0:N2}", weeklyTaxableRecord.Tuesday);
                wednesdayTaxableTextBox.Text = weeklyTaxableRecord.Wednesday == 0 ? string.Empty : string.Format("{0:N2}", weeklyTaxableRecord.Wednesday);
                thursdayTaxableTextBox.Text = weeklyTaxableRecord.Thursday == 0 ? string.Empty : string.Format("{0:N2}", weeklyTaxableRecord.Thursday);
                fridayTaxableTextBox.Text = weeklyTaxableRecord.Friday == 0 ? string.Empty : string.Format("{0:N2}", weeklyTaxableRecord.Friday);
                saturdayTaxableTextBox.Text = weeklyTaxableRecord.Saturday == 0 ? string.Empty : string.Format("{0:N2}", weeklyTaxableRecord.Saturday);
                // The total here reads the Total property, not TotalSales.
                totalTaxableTextBox.Text = weeklyTaxableRecord.Total == 0 ? string.Empty : string.Format("{0:N2}", weeklyTaxableRecord.Total);
                isTaxableDirtyCheckBox.Text = "IsTaxableDirty (" + weeklyTaxableRecord.Id.ToString() + ")";
                // The Tag holds the taxable record's Id.
                isTaxableDirtyCheckBox.Tag = weeklyTaxableRecord.Id;
            }

            ToggleTaxableEvents(true);
        }

        /// <summary>
        /// Shows the date's cost analysis figures in four text boxes.
        /// </summary>
        private void LoadCostAnalysis(WeekEndingDate dateRecord)
        {
            ToggleCostAnalysisEvents(false);

            var ctx = new AdvertisingProfitControlDbContext();
            // This returns null when no record exists and throws if several exist for the date.
            var costAnalysisRecord = ctx.CostAnalysis.SingleOrDefault(x => x.FkDateId == dateRecord.Id);

            if (costAnalysisRecord == null)
            {
                informationLabel.Text += "No cost analysis to display." + Environment.NewLine;
            }
            else
            {
                // These values use plain ToString without N2, so 12.5 shows as "12.5" rather than
                // "12.50"; zero still gives an empty box.
                salaryDollarsTextBox.Text = costAnalysisRecord.SalaryDollar == 0 ? string.Empty : costAnalysisRecord.SalaryDollar.ToString();
                salesPerManHourTextBox.Text = costAnalysisRecord.SalesPerManHour == 0 ? string.Empty : costAnalysisRecord.SalesPerManHour.ToString();
                salaryPercentageTextBox.Text = costAnalysisRecord.SalaryPercentage == 0 ? string.Empty : costAnalysisRecord.SalaryPercentage.ToString();
                suppliesTextBox.Text = costAnalysisRecord.Supplies == 0 ? string.Empty : costAnalysisRecord.Supplies.ToString();
                isCostAnalysisDirtyCheckBox.Text = "IsCostAnalysisDirty (" + costAnalysisRecord.Id.ToString() + ")";
                // The Tag carries the cost analysis record's Id.
                isCostAnalysisDirtyCheckBox.Tag = costAnalysisRecord.Id;
            }

            ToggleCostAnalysisEvents(true);
        }
    }
}
