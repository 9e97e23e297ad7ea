/*
 * Writes one week's data through a new AdvertisingProfitControlDbContext inside a
 * TransactionScope, and also deletes rows, looks up ad specials and computes a row's profit total.
 * Invoice rows come from the grid, where cell 0 holds the stored Id and the cell 6 checkbox marks
 * rows to save. Each of the four single-record sections (weekly sales, taxable, cost analysis,
 * comments) uses a dirty checkbox as its "needs saving" flag and that checkbox's Tag as the Id of
 * its stored row, so the first save inserts and later saves update. When a save fails, each method
 * asks the database which of those Ids exist, then clears the missing ones and marks them for
 * saving again, so the next save inserts them anew. The closing handler offers to save only while
 * _isFormDirty is set.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Infrastructure;
using System.Linq;
using System.Text;
using System.Transactions;
using System.Windows.Forms;
using System.Web.UI.WebControls;
using AdvertisingProfitControlData;
using DataTableParsingEngine;
using Spire.Pdf;

namespace AdvertsingProfitControl
{
    public partial class NewModifyRecord : Form
    {
        #region Helper methods for the class

        /// <summary>
        /// Saves every checked invoice row for the given week. Checked rows with an empty Id cell
        /// become new Invoice records linked to the week, and rows with an Id update the stored
        /// invoice. All suppliers and invoices go into one transaction, and the new Ids are then
        /// written back into the grid.
        /// </summary>
        private void SaveInvoices(WeekEndingDate date)
        {
            // Every entity read or added below is tracked by this one context, so the single
            // SaveChanges after the loop writes all invoice edits together.
            var dbCtx = new AdvertisingProfitControlDbContext();
            // Stays -1 unless at least one checked row is processed, and is only tested as a flag
            // after the loop.
            var ndx = -1;
            using (var ts = new TransactionScope())
            {
                try
                {
                    // Maps a grid row index to the Invoice built for that row, so that after
                    // SaveChanges the generated Ids can be copied back into the right rows.
                    var indexInvoice = new Dictionary<int, Invoice>();


                    foreach (DataGridViewRow row in invoicesDataGridView.Rows)
                    {
                        string supplierName;
                        // The placeholder row a DataGridView keeps for typing a new entry holds no
                        // data to save.
                        if (row.IsNewRow)
                        {
                            // We ignore this row
                        }
                        else
                        {
                            // Cell 6 is the per-row "modified" checkbox, so unchecked rows are
                            // skipped even if their cells were edited. The cast needs the cell to
                            // yield a bool.
                            if (!(bool) row.Cells[6].EditedFormattedValue)
                            {
                                continue;
                            }

                            var sup = new Supplier();
                            // Cell 2 holds the supplier's name, and the match below is on the
                            // exact text, so names that differ only in spelling or spacing give
                            // different suppliers.
                            supplierName = row.Cells[2].EditedFormattedValue.ToString();

                            if (dbCtx.Suppliers.Any(x => x.Name == supplierName)) // Supplier exists on the database
                            {
                                // Single throws if more than one supplier has this exact name, and
                                // returns the one match otherwise.
                                sup = dbCtx.Suppliers.Single(x => x.Name == supplierName);
                            }
                            else // The supplier does no exist we will add it.
                            {
                                sup.Name = row.Cells[2].EditedFormattedValue.ToString();
                                dbCtx.Suppliers.Add(sup);
                                // Saved now, before the loop ends, so that sup.Id holds the key
                                // the database assigned before it is copied into the invoice's
                                // FkSupplierId. The insert still belongs to the open scope.
                                dbCtx.SaveChanges();
                            }

                            var inv = new Invoice();

                            // An empty Id cell means the row was never stored. Cells 1, 3, 4 and 5
                            // hold the date, invoice number, net amount at cost and note.
                            if (row.Cells[0].EditedFormattedValue.ToString() == string.Empty)
                            {
                                // Add new Invoice record
                                inv.InvoiceDate = DateTime.Parse(row.Cells[1].EditedFormattedValue.ToString());
                                inv.InvoiceNumber = row.Cells[3].EditedFormattedValue.ToString();
                                // A blank or whitespace-only amount is stored as zero. For example
                                // "  " gives 0, and "12.50" is parsed under the current culture to
                                // 12.50.
                                inv.InvoiceNetAmountAtCost =
                                    (string.IsNullOrWhiteSpace(row.Cells[4].EditedFormattedValue.ToString())
                                        ? decimal.Zero
                                        : decimal.Parse(row.Cells[4].EditedFormattedValue.ToString()));
                                inv.InvoiceNote = row.Cells[5].EditedFormattedValue.ToString();
                                inv.FkSupplierId = sup.Id;
                                // Only new invoices get the week's date Id. Updated invoices keep
                                // whatever week they already point to.
                                inv.FkDateId = date.Id;
                                dbCtx.Invoices.Add(inv);

                                // Each grid row is visited once, so a row index is never added
                                // twice to the dictionary.
                                indexInvoice.Add(row.Index, inv);
                            }
                            else
                            {
                                // Update the existing record
                                inv = dbCtx.Invoices.Find(int.Parse(row.Cells[0].EditedFormattedValue.ToString()));
                                // Find returns null when no invoice has that key, for example
                                // after the record was removed outside this grid.
                                if (inv != null)
                                {
                                    inv.InvoiceDate = DateTime.Parse(row.Cells[1].EditedFormattedValue.ToString());
                                    inv.InvoiceNumber = row.Cells[3].EditedFormattedValue.ToString();
                                    inv.InvoiceNetAmountAtCost =
                                        (string.IsNullOrWhiteSpace(row.Cells[4].EditedFormattedValue.ToString())
                                            ? decimal.Zero
                                            : decimal.Parse(row.Cells[4].EditedFormattedValue.ToString()));
                                    inv.InvoiceNote = row.Cells[5].EditedFormattedValue.ToString();
                                    inv.FkSupplierId = sup.Id;

                                    indexInvoice.Add(row.Index, inv);
                                }
                                else
                                {
                                    // Throwing this type makes the catch filter below handle it.
                                    // Because Complete is never reached, the suppliers added
                                    // earlier in this call roll back too.
                                    throw new
                                        TransactionAbortedException("Failed to retrieve Invoice record");
                                }
                            }
                            // Only its change away from -1 matters. The value is the index of the
                            // last row handled.
                            ndx = row.Index;
                        }
                    }
                    // One SaveChanges writes all inserts and updates, and fills in the Id of each
                    // newly added Invoice.
                    if (ndx != -1) // There was record changes in the table
                    {
                        // Save the changes
                        dbCtx.SaveChanges();

                        // Save the added records back to the datagridview
                        foreach (var entry in indexInvoice)
                        {
                            // Writing the Id into cell 0 makes the next save treat the row as an
                            // update. Rows that were updates get their own Id written again.
                            invoicesDataGridView.Rows[entry.Key].Cells[0].Value = entry.Value.Id;
                            // The header colour shows which rows were saved by this call.
                            invoicesDataGridView.Rows[entry.Key].HeaderCell.Style.BackColor = TableColors.EditingSaved;

                            //Turn off the boolean value for the modified record
                            invoicesDataGridView.Rows[entry.Key].Cells[6].Value = false;

                        }
                        // informationLabel collects a running log, with one line per section for
                        // each save.
                        informationLabel.Text += "Updated the Invoices table." + Environment.NewLine;
                    }
                    else
                    {
                        informationLabel.Text += "No changes detected in Invoices." + Environment.NewLine;
                    }

                    // Without Complete the scope rolls back on dispose, including suppliers added
                    // earlier in the loop. Disposing here commits inside the try, so a failed commit
                    // reaches the recovery below, which then reads what the database kept.
                    ts.Complete();
                    ts.Dispose();
                }
                catch (Exception ax) when (ax is TransactionAbortedException || ax is System.Data.DataException)
                {
                    // A failed commit, and a save that the database or the model's checks refuse,
                    // are handled here.
                    informationLabel.Text += "Failed to update Invoices." + Environment.NewLine;
                    // The useful message is often nested one or two levels deep (DbUpdateException
                    // derives from System.Data.DataException and wraps the provider's error), so
                    // both levels are logged when present.
                    if (ax.InnerException != null)
                    {
                        LogConsole.WriteToLog(FrmLogConsole.Level.Error, ax.InnerException.Message);
                        if (ax.InnerException.InnerException != null)
                        {
                            LogConsole.WriteToLog(FrmLogConsole.Level.Error, ax.InnerException.InnerException.Message);
                        }
                    }
                    // If the save failed, then re-check the invoice records to be sure that the record was saved
                    foreach (DataGridViewRow rw in invoicesDataGridView.Rows)
                    {
                        // A DataGridView always keeps its new-entry row last, so reaching it ends
                        // the scan.
                        if (rw.IsNewRow)
                        {
                            break;
                        }
                        // Rows without an Id still have their checkbox set, because the flag is
                        // cleared only after a save succeeds.
                        if (rw.Cells[0].EditedFormattedValue.ToString() == String.Empty)
                        {
                            // Do nothing, because we are not inserting new records
                        }
                        else
                        {
                            // Ids in cell 0 either came from loading the grid or were written back
                            // above before the commit.
                            var idx = int.Parse(rw.Cells[0].EditedFormattedValue.ToString());
                            // For example, a new invoice got Id 57 written back, and then the
                            // commit failed. Id 57 is not in the table, so the cell is cleared and
                            // the row is checked again, and the next save inserts it.
                            if (dbCtx.Invoices.Any(x => x.Id == idx))
                            {
                                // We can ignore the record, because it was already existing
                                continue;
                            }
                            // Record was not saved -> We re-mark the the checkbox
                            rw.Cells[0].Value = string.Empty;
                            // With cell 0 empty and cell 6 checked, the row is inserted as new on
                            // the next save.
                            rw.Cells[6].Value = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Saves the seven daily sales figures and the total for the week. It inserts when the
        /// section's checkbox Tag is null and updates the record whose Id the Tag holds otherwise.
        /// It does nothing but log when the section is not marked dirty.
        /// </summary>
        private void SaveWeeklySales(WeekEndingDate date)
        {


            // The checkbox serves as this section's "needs saving" flag, and the Tag as the Id of
            // its stored record.
            if (!isWeeklySalesDirtyCheckBox.Checked)
            {
                informationLabel.Text += "No changes detected to Weekly Sales." + Environment.NewLine;
                return;
            }
            var dbCtx = new AdvertisingProfitControlDbContext();

            using (var ts = new TransactionScope())
            {
                try
                {
                    
                    var ws = new WeeklySale();
                    // A null Tag means no weekly sales record is known for this week yet, so a new
                    // one is added.
                    if (isWeeklySalesDirtyCheckBox.Tag == null)
                    {
                        // Only an exactly empty box counts as zero. Any other text goes to
                        // decimal.Parse under the current culture.
                        ws.Sunday = (sundayWeeklySalesTextBox.Text == string.Empty)
                            ? decimal.Zero
                            : decimal.Parse(sundayWeeklySalesTextBox.Text);
                        ws.Monday = (mondayWeeklySalesTextBox.Text == string.Empty)
                            ? decimal.Zero
                            : decimal.Parse(mondayWeeklySalesTextBox.Text);
                        ws.Tuesday = (tuesdayWeeklySalesTextBox.Text == string.Empty)
                            ? decimal.Zero
                            : decimal.Parse(tuesdayWeeklySalesTextBox.Text);
                        ws.Wednesday = (wednesdayWeeklySalesTextBox.Text == string.Empty)
                            ? decimal.Zero
                            : decimal.Parse(wednesdayWeeklySalesTextBox.Text);
                        ws.Thursday = (thursdayWeeklySalesTextBox.Text == string.Empty)
                            ? decimal.Zero
                            : decimal.Parse(thursdayWeeklySalesTextBox.Text);
                        ws.Friday = (fridayWeeklySalesTextBox.Text == string.Empty)
                            ? decimal.Zero
                            : decimal.Parse(fridayWeeklySalesTextBox.Text);
                        ws.Saturday = (saturdayWeeklySalesTextBox.Text == string.Empty)
                            ? decimal.Zero
                            : decimal.Parse(saturdayWeeklySalesTextBox.Text);
                        // The total is read from its own box and not summed from the day values,
                        // so the stored total is whatever the box shows.
                        ws.TotalSales = (totalWeeklySalesTextBox.Text == string.Empty)
                            ? decimal.Zero
                            : decimal.Parse(totalWeeklySalesTextBox.Text);

                        // The link to the week is set only on insert. An update keeps the record's
                        // existing link.
                        ws.FkDateId = date.Id;
                        dbCtx.WeeklySales.Add(ws);
                    }
                    else
                    {
                        // The Tag holds a boxed int Id. Single throws if no record with that Id
                        // exists.
                        var wsId = (int) isWeeklySalesDirtyCheckBox.Tag;
                        ws = dbCtx.WeeklySales.Single(x => x.Id == wsId);
                        ws.Sunday = (sundayWeeklySalesTextBox.Text == string.Empty)
                            ? decimal.Zero
                            : decimal.Parse(sundayWeeklySalesTextBox.Text);
                        ws.Monday = (mondayWeeklySalesTextBox.Text == string.Empty)
                            ? decimal.Zero
                            : decimal.Parse(mondayWeeklySalesTextBox.Text);
                        ws.Tuesday = (tuesdayWeeklySalesTextBox.Text == string.Empty)
                            ? decimal.Zero
                            : decimal.Parse(tuesdayWeeklySalesTextBox.Text);
                        ws.Wednesday = (wednesdayWeeklySalesTextBox.Text == string.Empty)
                            ? decimal.Zero
                            : decimal.Parse(wednesdayWeeklySalesTextBox.Text);
                        ws.Thursday = (thursdayWeeklySalesTextBox.Text == string.Empty)
                            ? decimal.Zero
                            : decimal.Parse(thursdayWeeklySalesTextBox.Text);
                        ws.Friday = (fridayWeeklySalesTextBox.Text == string.Empty)
                            ? decimal.Zero
                            : decimal.Parse(fridayWeeklySalesTextBox.Text);
                        ws.Saturday = (saturdayWeeklySalesTextBox.Text == string.Empty)
                            ? decimal.Zero
                            : decimal.Parse(saturdayWeeklySalesTextBox.Text);
                        ws.TotalSales = (totalWeeklySalesTextBox.Text == string.Empty)
                            ? decimal.Zero
                            : decimal.Parse(totalWeeklySalesTextBox.Text);
                    }

                    // For an insert, SaveChanges fills ws.Id with the key the database assigned.
                    dbCtx.SaveChanges();
                    // From now on this section updates record ws.Id instead of inserting.
                    isWeeklySalesDirtyCheckBox.Tag = ws.Id;
                    isWeeklySalesDirtyCheckBox.Checked = false;
                    informationLabel.Text += "Updated Weekly Sales." + Environment.NewLine;
                    // The Tag and the checkbox are set before Complete; a failed commit reaches the
                    // catch, which marks the section for saving again.
                    ts.Complete();
                    ts.Dispose();

                }
                catch (Exception ax) when (ax is TransactionAbortedException || ax is System.Data.DataException)
                {
                    // errorLabel shows only the latest failure, while informationLabel keeps
                    // appending.
                    errorLabel.Text = "Failed to update Weekly Sales.";
                    informationLabel.Text += "Failed to update Weekly Sales." + Environment.NewLine;
                    if (ax.InnerException != null)
                    {
                        LogConsole.WriteToLog(FrmLogConsole.Level.Error, ax.InnerException.Message);
                        if (ax.InnerException.InnerException != null)
                        {
                            LogConsole.WriteToLog(FrmLogConsole.Level.Error, ax.InnerException.InnerException.Message);
                        }
                    }

                    // If the save failed, then re-check the weekly sales record to be sure that the record was saved
                    if (isWeeklySalesDirtyCheckBox.Tag != null)
                    {
                        // For example, a first save set the Tag to 12, and then the commit failed.
                        // Record 12 does not exist, so the Tag returns to null and the flag is
                        // set, and the next save inserts again.
                        var wsIdx= (int)isWeeklySalesDirtyCheckBox.Tag;
                        if (!dbCtx.WeeklySales.Any(x => x.Id == wsIdx))
                        {
                            // Record was not saved -> We re-mark the the checkbox
                            isWeeklySalesDirtyCheckBox.Tag = null;
                            isWeeklySalesDirtyCheckBox.Checked =true;
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Saves the week's seven daily taxable amounts and their Total, using the same dirty
        /// checkbox and Tag scheme as the weekly sales section, with isTaxableDirtyCheckBox and the
        /// Taxables set.
        /// </summary>
        private void SaveTaxable(WeekEndingDate date)
        {


            // When the section is unchanged, the method returns before any context or transaction
            // is created.
            if (!isTaxableDirtyCheckBox.Checked)
            {
                informationLabel.Text += "No changes detected to Taxable." + Environment.NewLine;
                return;
            }
            var dbCtx = new AdvertisingProfitControlDbContext();

            using (var ts = new TransactionScope())
            {
                try
                {
          
                    var ws = new Taxable();
                    // A null Tag means a new Taxable record for this week. Otherwise the Tag is
                    // the Id of the record to update.
                    if (isTaxableDirtyCheckBox.Tag == null)
                    {
                        // An exactly empty box becomes zero. Other text is parsed as a decimal
                        // under the current culture.
                        ws.Sunday = (sundayTaxableTextBox.Text == string.Empty)
                            ? decimal.Zero
                            : decimal.Parse(sundayTaxableTextBox.Text);
                        ws.Monday = (mondayTaxableTextBox.Text == string.Empty)
                            ? decimal.Zero
                            : decimal.Parse(mondayTaxableTextBox.Text);
                        ws.Tuesday = (tuesdayTaxableTextBox.Text == string.Empty)
                            ? decimal.Zero
                            : decimal.Parse(tuesdayTaxableTextBox.Text);
                        ws.Wednesday = (wednesdayTaxableTextBox.Text == string.Empty)
                            ? decimal.Zero
                            : decimal.Parse(wednesdayTaxableTextBox.Text);
                        ws.Thursday = (thursdayTaxableTextBox.Text == string.Empty)
                            ? decimal.Zero
                            : decimal.Parse(thursdayTaxableTextBox.Text);
                        ws.Friday = (fridayTaxableTextBox.Text == string.Empty)
                            ? decimal.Zero
                            : decimal.Parse(fridayTaxableTextBox.Text);
                        ws.Saturday = (saturdayTaxableTextBox.Text == string.Empty)
                            ? decimal.Zero
                            : decimal.Parse(saturdayTaxableTextBox.Text);
                        // Total comes from its own box and is not computed from the day values.
                        ws.Total = (totalTaxableTextBox.Text == string.Empty)
                            ? decimal.Zero
                            : decimal.Parse(totalTaxableTextBox.Text);

                        ws.FkDateId = date.Id;
                        dbCtx.Taxables.Add(ws);
                    }
                    else
                    {
                        var wsId = (int)isTaxableDirtyCheckBox.Tag;
                        // Single throws if the record named by the Tag no longer exists.
                        ws = dbCtx.Taxables.Single(x => x.Id == wsId);
                        ws.Sunday = (sundayTaxableTextBox.Text == string.Empty)
                            ? decimal.Zero
                            : decimal.Parse(sundayTaxableTextBox.Text);
                        ws.Monday = (mondayTaxableTextBox.Text == string.Empty)
                            ? decimal.Zero
                            : decimal.Parse(mondayTaxableTextBox.Text);
                        ws.Tuesday = (tuesdayTaxableTextBox.Text == string.Empty)
                            ? decimal.Zero
                            : decimal.Parse(tuesdayTaxableTextBox.Text);
                        ws.Wednesday = (wednesdayTaxableTextBox.Text == string.Empty)
                            ? decimal.Zero
                            : decimal.Parse(wednesdayTaxableTextBox.Text);
                        ws.Thursday = (thursdayTaxableTextBox.Text == string.Empty)
                            ? decimal.Zero
                            : decimal.Parse(thursdayTaxableTextBox.Text);
                        ws.Friday = (fridayTaxableTextBox.Text == string.Empty)
                            ? decimal.Zero
                            : decimal.Parse(fridayTaxableTextBox.Text);
                        ws.Saturday = (saturdayTaxableTextBox.Text == string.Empty)
                            ? decimal.Zero
                            : decimal.Parse(saturdayTaxableTextBox.Text);
                        ws.Total = (totalTaxableTextBox.Text == string.Empty)
                            ? decimal.Zero
                            : decimal.Parse(totalTaxableTextBox.Text);
                    }

                    dbCtx.SaveChanges();
                    // The stored Id goes into the Tag so that later saves update this record.
                    isTaxableDirtyCheckBox.Tag = ws.Id;
                    isTaxableDirtyCheckBox.Checked = false;
                    informationLabel.Text += "Updated Taxable." + Environment.NewLine;
                    ts.Complete();
                    ts.Dispose();

                }
                catch (Exception ax) when (ax is TransactionAbortedException || ax is System.Data.DataException)
                {
                    errorLabel.Text = "Failed to update Taxable.";
                    informationLabel.Text += "Failed to update Taxable."+ Environment.NewLine;
                    if (ax.InnerException != null)
                    {
                        LogConsole.WriteToLog(FrmLogConsole.Level.Error, ax.InnerException.Message);
                        if (ax.InnerException.InnerException != null)
                        {
                            LogConsole.WriteToLog(FrmLogConsole.Level.Error, ax.InnerException.InnerException.Message);
                        }
                    }

                    // If the save failed, then re-check the taxable record to be sure that the record was saved
                    if (isTaxableDirtyCheckBox.Tag != null)
                    {
                        // The Tag may hold an Id assigned during a commit that then failed. If
                        // that record is absent, the section reverts to insert mode and is marked
                        // dirty again.
                        var wsIdx = (int)isTaxableDirtyCheckBox.Tag;
                        if (!dbCtx.Taxables.Any(x => x.Id == wsIdx))
                        {
                            // Record was not saved -> We re-mark the the checkbox
                            isTaxableDirtyCheckBox.Tag = null;
                            isTaxableDirtyCheckBox.Checked = true;
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Saves the week's cost analysis figures (sales per man hour, salary percentage, salary
        /// dollars, supplies), using the same dirty checkbox and Tag scheme as the other
        /// single-record sections.
        /// </summary>
        private void SaveCostAnalysis(WeekEndingDate date)
        {


            if (!isCostAnalysisDirtyCheckBox.Checked)
            {
                informationLabel.Text += "No changes detected to Cost Analysis." + Environment.NewLine;
                return;
            }
            var dbCtx = new AdvertisingProfitControlDbContext();

            using (var ts = new TransactionScope())
            {
                try
                {
                    
                    // CostAnalysi is the entity type stored in the CostAnalysis set.
                    var ws = new CostAnalysi();
                    if (isCostAnalysisDirtyCheckBox.Tag == null)
                    {
                        // Each of the four boxes gives zero when exactly empty, and a decimal
                        // parsed under the current culture otherwise. No value is derived from
                        // another here.
                        ws.SalesPerManHour = (salesPerManHourTextBox.Text == string.Empty)
                            ? decimal.Zero
                            : decimal.Parse(salesPerManHourTextBox.Text);
                        ws.SalaryPercentage = (salaryPercentageTextBox.Text == string.Empty)
                            ? decimal.Zero
                            : decimal.Parse(salaryPercentageTextBox.Text);
                        ws.SalaryDollar = (salaryDollarsTextBox.Text == string.Empty)
                            ? decimal.Zero
                            : decimal.Parse(salaryDollarsTextBox.Text);
                        ws.Supplies = (suppliesTextBox.Text == string.Empty)
                            ? decimal.Zero
                            : decimal.Parse(suppliesTextBox.Text);
           
                        // Only a newly inserted record is tied to the week.
                        ws.FkDateId = date.Id;
                        dbCtx.CostAnalysis.Add(ws);
                    }
                    else
                    {
                        var wsId = (int)isCostAnalysisDirtyCheckBox.Tag;
                        // Loads the record whose Id the Tag holds. Single throws if it is missing.
                        ws = dbCtx.CostAnalysis.Single(x => x.Id == wsId);
                        ws.SalesPerManHour = (salesPerManHourTextBox.Text == string.Empty)
                            ? decimal.Zero
                            : decimal.Parse(salesPerManHourTextBox.Text);
                        ws.SalaryPercentage = (salaryPercentageTextBox.Text == string.Empty)
                            ? decimal.Zero
                            : decimal.Parse(salaryPercentageTextBox.Text);
                        ws.SalaryDollar = (salaryDollarsTextBox.Text == string.Empty)
                            ? decimal.Zero
                            : decimal.Parse(salaryDollarsTextBox.Text);
                        ws.Supplies = (suppliesTextBox.Text == string.Empty)
                            ? decimal.Zero
                            : decimal.Parse(suppliesTextBox.Text);
                    }

                    dbCtx.SaveChanges();
                    // After SaveChanges, ws.Id holds the key for both inserts and updates, and the
                    // Tag keeps it for the next save.
                    isCostAnalysisDirtyCheckBox.Tag = ws.Id;
                    isCostAnalysisDirtyCheckBox.Checked = false;
                    informationLabel.Text += "Updated Cost Analysis." + Environment.NewLine;
                    ts.Complete();
                    ts.Dispose();

                }
                catch (Exception ax) when (ax is TransactionAbortedException || ax is System.Data.DataException)
                {
                    errorLabel.Text = "Failed to update Cost Analysis.";
                    informationLabel.Text += "Failed to update Cost Analysis." + Environment.NewLine;
                    if (ax.InnerException != null)
                    {
                        LogConsole.WriteToLog(FrmLogConsole.Level.Error, ax.InnerException.Message);
                        if (ax.InnerException.InnerException != null)
                        {
                            LogConsole.WriteToLog(FrmLogConsole.Level.Error, ax.InnerException.InnerException.Message);
                        }
                    }

                    // If the save failed, then re-check the cost analysis record to be sure that the record was saved
                    if (isCostAnalysisDirtyCheckBox.Tag != null)
                    {
                        // If the Id in the Tag is not in the table, the Tag is cleared and the
                        // section is checked, so the next save inserts a new record.
                        var wsIdx = (int)isCostAnalysisDirtyCheckBox.Tag;
                        if (!dbCtx.CostAnalysis.Any(x => x.Id == wsIdx))
                        {
                            // Record was not saved -> We re-mark the the checkbox
                            isCostAnalysisDirtyCheckBox.Tag = null;
                            isCostAnalysisDirtyCheckBox.Checked = true;
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Saves the week's comment text as a Note, inserting on the first save and updating the
        /// Note named by the checkbox Tag afterwards.
        /// </summary>
        private void SaveComments(WeekEndingDate date)
        {
            if (!isCommentDirtyCheckBox.Checked)
            {
                informationLabel.Text += "No changes detected for Comments." + Environment.NewLine;
                return;
            }
            var dbCtx = new AdvertisingProfitControlDbContext();

            using (var ts = new TransactionScope())
            {
                try
                {
                   
                    var ws = new Note();
                    if (isCommentDirtyCheckBox.Tag == null)
                    {
                        // The text is stored exactly as typed. An empty box stores an empty remark
                        // and does not skip the save.
                        ws.Remark = commentsTextBox.Text;
                        ws.FkDateId = date.Id;
                        dbCtx.Notes.Add(ws);
                    }
                    else
                    {
                        var wsId = (int)isCommentDirtyCheckBox.Tag;
                        // Single throws if the Note named by the Tag is missing.
                        ws = dbCtx.Notes.Single(x => x.Id == wsId);
                        ws.Remark = commentsTextBox.Text;
                    }

                    dbCtx.SaveChanges();
                    // Keeping the Id in the Tag makes the next save update this Note.
                    isCommentDirtyCheckBox.Tag = ws.Id;
                    isCommentDirtyCheckBox.Checked = false;
                    informationLabel.Text += "Updated Comments." + Environment.NewLine;
                    ts.Complete();
                    ts.Dispose();

                }
                catch (Exception ax) when (ax is TransactionAbortedException || ax is System.Data.DataException)
                {
                    errorLabel.Text = "Failed to update Comments.";
                    informationLabel.Text += "Failed to update Comments." + Environment.NewLine;
                    if (ax.InnerException != null)
                    {
                        LogConsole.WriteToLog(FrmLogConsole.Level.Error, ax.InnerException.Message);
                        if (ax.InnerException.InnerException != null)
                        {
                            LogConsole.WriteToLog(FrmLogConsole.Level.Error, ax.InnerException.InnerException.Message);
                        }
                    }

                    // If the save failed, then re-check the comment record to be sure that the record was saved
                    if (isCommentDirtyCheckBox.Tag != null)
                    {
                        // An Id whose Note is absent from the table returns the section to insert
                        // mode, with the dirty flag set again.
                        var wsIdx = (int)isCommentDirtyCheckBox.Tag;
                        if (!dbCtx.Notes.Any(x => x.Id == wsIdx))
                        {
                            // Record was not saved -> We re-mark the the checkbox
                            isCommentDirtyCheckBox.Tag = null;
                            isCommentDirtyCheckBox.Checked = true;
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Looks up an AdSpecial by exact name with its own short-lived context. When no match
        /// exists, it logs an error and returns a new, unsaved AdSpecial, so callers always get an
        /// object but must check whether it came from the database.
        /// </summary>
        private static AdSpecial GetAdSpecial(string adSpecialText)
        {
            var dbCtx = new AdvertisingProfitControlDbContext();
            var adS = new AdSpecial();

            if (dbCtx.AdSpecials.Any(x => x.Name == adSpecialText))
            {
                // Single throws if more than one ad special has this name.
                adS = dbCtx.AdSpecials.Single(x => x.Name == adSpecialText);
            }
            else
            {
                // Add an error to the log
                LogConsole.WriteToLog(FrmLogConsole.Level.Error, "Failed to retrieve the ad special ID for '" + adSpecialText + "'.");
            }
            // On the not-found path, adS is the freshly constructed instance with default property
            // values.
            return adS;
        }

        /// <summary>
        /// Removes, in one transaction, the projection, inventory and actual sales records with the
        /// given Ids. Any Id with no record is skipped, so a call where none exist still saves
        /// nothing and returns true.
        /// </summary>
        private static bool DeleteApcRow(int projectionId, int inventoryId, int actualSalesId)
        {
            var success = true;
            var dbCtx = new AdvertisingProfitControlDbContext();

            using (var ts = new TransactionScope())
            {
                try
                {
                    // SingleOrDefault gives null for a missing Id, which is then skipped. It
                    // throws if the Id matches more than one record.
                    var proj = dbCtx.Projections.SingleOrDefault(x => x.Id == projectionId);
                    if (proj != null)
                    {
                        dbCtx.Projections.Remove(proj);
                    }

                    var inv = dbCtx.Inventories.SingleOrDefault(x => x.Id == inventoryId);
                    if (inv != null)
                    {
                        dbCtx.Inventories.Remove(inv);
                    }

                    var ap = dbCtx.ActualSales.SingleOrDefault(x => x.Id == actualSalesId);
                    if (ap != null)
                    {
                        dbCtx.ActualSales.Remove(ap);
                    }

                    // All the removals are sent in one SaveChanges, and Complete follows only if
                    // it succeeds, so the three deletions commit together or not at all.
                    dbCtx.SaveChanges();
                    ts.Complete();
                }
                catch (DbUpdateException ex)
                {
                    // Only a DbUpdateException is caught. The scope was not completed, so its
                    // disposal rolls back and the caller sees false.
                    LogConsole.WriteToLog(FrmLogConsole.Level.Error, ex.Message);
                    success = false;
                }
            }
            // The result is true when SaveChanges succeeded, even if no matching records were
            // found.
            return success;
        }

        /// <summary>
        /// Deletes the invoice with the given Id in its own transaction, returning false when the
        /// database refuses the delete, and true when it succeeds or the Id has no record.
        /// </summary>
        private static bool DeleteInvoiceRow(int invoiceId)
        {
            var success = true;
            var dbCtx = new AdvertisingProfitControlDbContext();

            using (var ts = new TransactionScope())
            {
                try
                {
                    var invD = dbCtx.Invoices.SingleOrDefault(x => x.Id == invoiceId);
                    if (invD != null)
                    {
                        dbCtx.Invoices.Remove(invD);
                    }
                    // SaveChanges with nothing removed writes nothing and still counts as success.
                    dbCtx.SaveChanges();
                    ts.Complete();
                }
                catch (DbUpdateException ex)
                {
                    // The delete was not committed, because Complete was skipped and the scope
                    // rolls back on dispose.
                    LogConsole.WriteToLog(FrmLogConsole.Level.Error, ex.Message);
                    success = false;
                }
            }
            return success;
        }

        /// <summary>
        /// Fills cell 7 of a sales row with the product of cell 2 and cell 6, formatted with "N"
        /// (group separators and two decimals under the current culture). Cell 2 may be a plain
        /// number or text containing "in" that begins with digits.
        /// </summary>
        private static void CalculateTotalProfitReturn(DataGridViewRow salesTableRow)
        {
            var nbLocation = salesTableRow.Cells[2].EditedFormattedValue.ToString();
            // A blank cell 6 leaves the multiplier at zero, so the written total is 0.00.
            double nbDistribution = 0;

            if (!string.IsNullOrWhiteSpace(salesTableRow.Cells[6].EditedFormattedValue.ToString()))
            {
                nbDistribution = Double.Parse(salesTableRow.Cells[6].EditedFormattedValue.ToString());
            }
            double totalDouble;

            // For example, cell 2 "2.5" and cell 6 "400" give 1000, which is written as "1,000.00"
            // under an English culture.
            if (double.TryParse(nbLocation, out totalDouble))
                salesTableRow.Cells[7].Value = (totalDouble*nbDistribution).ToString("N");
            else if (nbLocation.Contains("in"))
            {
                // When cell 2 is not a number but contains "in", only its leading run of digits is
                // used. For example, "3in" with cell 6 "100" gives 3 × 100, written as "300.00".
                var sb = new StringBuilder();
                foreach (var ch in nbLocation)
                {
                    if (char.IsNumber(ch))
                    {
                        sb.Append(ch);
                    }
                    else
                    {
                        // The scan stops at the first non-digit, so "12 in 1" yields "12" and the
                        // digits after the space are ignored.
                        break;
                    }
                }

                // At this point sb contains the number part which we need. Text that does not
                // begin with a digit leaves cell 7 unchanged.
                if (!double.TryParse(sb.ToString(), out totalDouble)) return;
                // Text that neither parses as a number nor contains "in" also leaves cell 7 as it
                // was.
                salesTableRow.Cells[7].Value = (totalDouble*nbDistribution).ToString("N");
            }
        }

        #endregion

        #region Events handling

        /// <summary>
        /// The button only triggers SaveRecords. All per-section saving is reached through that
        /// call.
        /// </summary>
        private void SaveRecordOnAddRecordButtonClick(object sender, EventArgs e)
        {
            SaveRecords();
        }

        /// <summary>
        /// Runs while the form is closing. It returns at once when _isFormDirty is false, and
        /// otherwise asks whether to save, close without saving, or stay open.
        /// </summary>
        private void CheckFormStateOnClosing(object sender, FormClosingEventArgs e)
        {
            // Perform the checks here
            if (!_isFormDirty) return;
            // Ask the user to save the record
            var result = MessageBox.Show("Would you like to save the changes you have made?", "Save Changes",
                MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            switch (result)
            {
                // The form still closes after SaveRecords returns, because e.Cancel is left unset.
                case DialogResult.Yes:
                    // Save records
                    SaveRecords();
                    break;
                // Setting e.Cancel keeps the form open with its unsaved edits. Choosing No matches
                // no case, so the form closes without saving.
                case DialogResult.Cancel:
                    e.Cancel = true;
                    break;
            }
        }

        #endregion
    }
}
