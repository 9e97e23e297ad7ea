using DataTableParsingEngine;
using System;
using System.Collections.Generic;
using System.Data.Entity.Infrastructure;
using System.Drawing;
using System.Linq;
using System.Transactions;
using System.Windows.Forms;
using AdvertisingProfitControlData;

namespace AdvertsingProfitControl
{
    public partial class NewModifyRecord : Form
    {
        /// <summary>
        /// Saves every table for the selected week-ending Saturday. It returns false when the user
        /// declines, when storing the date fails, or when the projection, inventory and actual
        /// sales transaction aborts.
        /// </summary>
        private bool SaveRecords()
        {
            var successfulUpdateOutcome = true;

            //Create a database context to interact with database
            var dbContext = new AdvertisingProfitControlDbContext();

            //If the saturday of the week ending date is not selected then we need to update the week ending date first

            if (_currentActiveDate.DayOfWeek != DayOfWeek.Saturday)
            {

                //Tell the program that we're trying to create a new record
                SetNewRecordDate(_currentActiveDate, 0);

                //Refresh the current date so we're not using the date that first caused the code to attempt to set a new record
                _currentActiveDate = weekEndingCalendar.SelectionStart;

                //From this point, we know that a new record needs to be created however a new record cannot be created on a date
                //that already exists in the database.

                if (weekEndingCalendar.BoldedDates.Contains(_currentActiveDate))
                {
                    var weeksToAdd = 1;

                    // Steps forward a week at a time until it finds a Saturday that is not bolded.
                    // Example: if the 7th and the 14th are both bolded, weeksToAdd ends at 2 and
                    // the suggestion is the 21st.
                    while (weekEndingCalendar.BoldedDates.Contains(_currentActiveDate.AddDays(7 * weeksToAdd)))
                    {
                        weeksToAdd += 1;
                    }

                    var dateUpdate =
                        MessageBox.Show("The date " + _currentActiveDate.ToShortDateString() +
                                        " is already in the database. Did you mean to select " +
                                        _currentActiveDate.AddDays(7*weeksToAdd).ToShortDateString() + " instead?", "",
                                        MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

                    // Yes moves the selection to the free Saturday, and the save continues there.
                    // No and Cancel both stop without saving anything.
                    if (dateUpdate == DialogResult.Yes)
                    {
                        _currentActiveDate = _currentActiveDate.AddDays(7*weeksToAdd);
                        weekEndingCalendar.SelectionStart = _currentActiveDate;
                    }
                    else if (dateUpdate == DialogResult.No)
                    {
                        errorLabel.Text = _currentActiveDate.ToShortDateString() +
                                          " must be loaded before modifications can be made to it.";

                        return false;
                    }
                    else
                    {
                        return false; //This returns and does not save records since cancel was selected.
                    }

                }

                
            }

            //Since the saturday has been selected then we can safely save projections, inventory, etc.
            
            //First the saturday (which is a date) needs to be saved to the database
            var metricsDate = new WeekEndingDate {EndingDate = weekEndingCalendar.SelectionStart};

            try
            {
                // The week-ending date row is created on its own, before the transaction below, so
                // that every table can refer to its Id. If the date already exists, that row is
                // reused. Single relies on there being no duplicate dates.
                if (!dbContext.WeekEndingDates.Any(x => x.EndingDate == weekEndingCalendar.SelectionStart))
                {
                    dbContext.WeekEndingDates.Add(metricsDate);
                    dbContext.SaveChanges();
                }
                else
                {
                    metricsDate = dbContext.WeekEndingDates.Single(x => x.EndingDate == weekEndingCalendar.SelectionStart);
                }
            }
            catch (DbUpdateException ex)
            {
                errorLabel.Text = "Failed to update the current date " + _currentActiveDate.ToString("d") + ".";
                informationLabel.Text = "Record updating aborted.";
                LogConsole.WriteToLog(FrmLogConsole.Level.Critical,ex.Message);
                return false;
            }

            // Both labels are cleared only after the date is secured. SaveProjections replaces the
            // information text, and the later saves append to it.
            informationLabel.Text = string.Empty;
            errorLabel.Text = string.Empty;

            //Here is where the information starts to get saved to the database
            try
            {
                // Invoices, weekly sales, taxable, cost analysis and comments are saved after this
                // scope closes. They are kept even when these three tables roll back.
                using (var scope = new TransactionScope())
                {
                    SaveProjections(metricsDate);
                    SaveInventory(metricsDate);
                    SaveActualSales(metricsDate);
                    // The three saves run under this outer scope. Their own scopes join it, so one
                    // failure rolls back all three tables together. That is why each of them
                    // throws TransactionAbortedException, which is caught below.
                    scope.Complete();
                }

                //Changes the row header color for each row
                for (var rowsProcessed = 0; rowsProcessed < projectionsDataGridView.RowCount - 1; rowsProcessed++)
                {
                    // The ad special row is a group title with no values of its own, so its header
                    // color is left as it is.
                    if (rowsProcessed == _adSpecialIndex)
                    {
                        continue;
                    }

                    // Only rows that were flagged as edited (the checkbox in the last column) and
                    // now have an id are marked as saved, and their flag is cleared. Rows that
                    // failed to get an id keep their flag for the next save.
                    if (((bool) projectionsDataGridView.Rows[rowsProcessed].Cells[8].EditedFormattedValue) && projectionsDataGridView.Rows[rowsProcessed].Cells[0].EditedFormattedValue.ToString() != string.Empty)
                    {
                        projectionsDataGridView.Rows[rowsProcessed].Cells[8].Value = false;
                        projectionsDataGridView.Rows[rowsProcessed].HeaderCell.Style.BackColor = TableColors.EditingSaved;
                    }
                    if (((bool)inventoryDataGridView.Rows[rowsProcessed].Cells[6].EditedFormattedValue) && inventoryDataGridView.Rows[rowsProcessed].Cells[0].EditedFormattedValue.ToString() != string.Empty)
                    {
                        inventoryDataGridView.Rows[rowsProcessed].Cells[6].Value = false;
                        inventoryDataGridView.Rows[rowsProcessed].HeaderCell.Style.BackColor = TableColors.EditingSaved;
                    }
                    if (((bool)actualSalesDataGridView.Rows[rowsProcessed].Cells[8].EditedFormattedValue) && actualSalesDataGridView.Rows[rowsProcessed].Cells[0].EditedFormattedValue.ToString() != string.Empty)
                    {
                        actualSalesDataGridView.Rows[rowsProcessed].Cells[8].Value = false;
                        actualSalesDataGridView.Rows[rowsProcessed].HeaderCell.Style.BackColor = TableColors.EditingSaved;
                    }
                }
            }
            catch (TransactionAbortedException ex)
            {
                //No need to write records to the database if they have been erased in another transaction
                LogConsole.WriteToLog(FrmLogConsole.Level.Error, ex.Message);
                informationLabel.Text = ex.Message;
                successfulUpdateOutcome = false;

                //However we do need to remove the ids from the cells to not confuse the SaveTaxable(), SaveWeeklySales(),
                //SaveCostAnalysis() and SaveComments() methods.

                for (var rowsProcessed = 0; rowsProcessed < projectionsDataGridView.RowCount-1; rowsProcessed++)
                {
                    if (projectionsDataGridView.Rows[rowsProcessed].Cells[0].EditedFormattedValue.ToString() != string.Empty)
                    {
                        var idToCheck = int.Parse(projectionsDataGridView.Rows[rowsProcessed].Cells[0].EditedFormattedValue.ToString());
                        if (!dbContext.Projections.Any(x => x.Id == idToCheck))
                        {
                            projectionsDataGridView.Rows[rowsProcessed].Cells[0].Value = string.Empty;
                        }
                    }

                    if (inventoryDataGridView.Rows[rowsProcessed].Cells[0].EditedFormattedValue.ToString() != string.Empty)
                    {
                        var idToCheck = int.Parse(inventoryDataGridView.Rows[rowsProcessed].Cells[0].EditedFormattedValue.ToString());
                        if (!dbContext.Inventories.Any(x => x.Id == idToCheck))
                        {
                            inventoryDataGridView.Rows[rowsProcessed].Cells[0].Value = string.Empty;
                        }
                    }

                    // The empty check is inverted here so the loop can skip ahead. Only non-empty
                    // cells reach int.Parse below.
                    if (actualSalesDataGridView.Rows[rowsProcessed].Cells[0].EditedFormattedValue.ToString() == string.Empty)
                    {
                        continue;
                    }
                    {
                        var idToCheck = int.Parse(actualSalesDataGridView.Rows[rowsProcessed].Cells[0].EditedFormattedValue.ToString());
                        if (!dbContext.ActualSales.Any(x => x.Id == idToCheck))
                        {
                            actualSalesDataGridView.Rows[rowsProcessed].Cells[0].Value = string.Empty;
                        }
                    }
                }
            }

           
            //Continue saving these records with the same metricsDate.
            SaveInvoices(metricsDate);
            SaveWeeklySales(metricsDate);
            SaveTaxable(metricsDate);
            SaveCostAnalysis(metricsDate);
            SaveComments(metricsDate);

            // The form stays dirty when the projections, inventory and actual sales were rolled
            // back, so closing still asks to save them.
            _isFormDirty = !successfulUpdateOutcome;
            addRecordButton.Text = "Update Record";
            Text = "Modify Record (Current Record: " + _currentActiveDate.ToShortDateString() + ")";
            _isModifyingRecord = true;

            //Add the date to the calendar and update it.
            weekEndingCalendar.AddBoldedDate(_currentActiveDate);
            weekEndingCalendar.Invalidate();

            // True only when the three transactional tables were all saved.
            return successfulUpdateOutcome;
        }

        /// <summary>
        /// Saves all the projections to the database.
        /// </summary>
        private void SaveProjections(WeekEndingDate date)
        {
            // Each save uses its own context. Its connection joins the ambient transaction from
            // SaveRecords.
            var dbContext = new AdvertisingProfitControlDbContext();

            //Used to count how many records have been stored
            var rowsProcessed = -1;

            //This transaction scope is to ensure that everything gets saved or it all gets trashed
            using (var scope = new TransactionScope())
            {
                try
                {

                    //A variable used to hold the possibly created ad special group
                    var adSpecialGroup = new AdSpecial();

                    //This is used for adding projection records to the database. Used for updating projection record ids.
                    var projectionBuffer = new Dictionary<int, Projection>();

                    //Iterate through every row of the datagridview.
                    foreach (DataGridViewRow gridViewRow in projectionsDataGridView.Rows)
                    {
                        //Stop applying this to any new rows.
                        if (gridViewRow.IsNewRow) continue;

                        // Only edited rows are written, but the ad special row is always
                        // processed. It has to be, because it supplies the group id used by the
                        // rows after it.
                        if (!(bool)gridViewRow.Cells[8].EditedFormattedValue && !(gridViewRow.Index == _adSpecialIndex))
                        {
                            continue;
                        }

                        var adItem = new AdItem();

                        //Let's get the name of the ad item
                        var adItemName = gridViewRow.Cells[1].EditedFormattedValue.ToString();

                        if (gridViewRow.Index == _adSpecialIndex)
                        {
                            adSpecialGroup = GetAdSpecial(adItemName);

                            // An Id of 0 means the group did not get stored. Because of the break,
                            // every row after the group is skipped. Rows above the group that were
                            // already staged are still saved.
                            if (adSpecialGroup.Id == 0)
                            {
                                // The row numbers in this message are 1-based. Example: with
                                // _adSpecialIndex 3 and RowCount 10, it reports rows 4 to 9.
                                errorLabel.Text = "Warning: ad special group '" + adItemName + "' failed to" + Environment.NewLine +
                                                  "write to the database." + Environment.NewLine + "All rows starting from " +
                                                  (_adSpecialIndex + 1) + " to " + (projectionsDataGridView.RowCount-1) +
                                                  " will not be saved.";
                                errorLabel.ForeColor = Color.Orange;
                                break;
                            }
                        }
                        else
                        {
                            //The ad special group is its own group name. It does not store any values for any fields. It is
                            //the title that identifies all following records.

                            if (dbContext.AdItems.Any(x => x.Name == adItemName))
                            {
                                //Fetch the name id
                                adItem = dbContext.AdItems.Single(x => x.Name == adItemName);
                            }
                            else
                            {
                                //Create the new AdItem record
                                adItem.Name = gridViewRow.Cells[1].EditedFormattedValue.ToString();
                                dbContext.AdItems.Add(adItem);
                                // A new ad item is saved at once so that its Id is available to
                                // the record built below. The insert happens inside this method's
                                // transaction, so it rolls back as well if a later step fails.
                                dbContext.SaveChanges();
                            }

                            var projectionRecord = new Projection();

                            // Only rows below the group row belong to the group. Rows above it, or
                            // every row when there is no group (-1), get no group.
                            if (_adSpecialIndex != -1 && gridViewRow.Index > _adSpecialIndex)
                            {
                                projectionRecord.FkAdSpecialId = adSpecialGroup.Id;
                            }
                            else
                            {
                                projectionRecord.FkAdSpecialId = null;
                            }

                            //If this statement is true then we are creating a new projection record
                            if (gridViewRow.Cells[0].EditedFormattedValue.ToString() == string.Empty)
                            {
                                projectionRecord.Sold = gridViewRow.Cells[2].EditedFormattedValue.ToString();
                                projectionRecord.SalePrice = gridViewRow.Cells[3].EditedFormattedValue.ToString();
                                // A blank cell becomes 0, and any other text must parse as a
                                // decimal. Sold and SalePrice are stored as the raw text.
                                projectionRecord.TotalSales = string.IsNullOrWhiteSpace(gridViewRow.Cells[4].EditedFormattedValue.ToString()) ? 0 : decimal.Parse(gridViewRow.Cells[4].EditedFormattedValue.ToString());
                                projectionRecord.Cost = string.IsNullOrWhiteSpace(gridViewRow.Cells[5].EditedFormattedValue.ToString()) ? 0 : decimal.Parse(gridViewRow.Cells[5].EditedFormattedValue.ToString());
                                projectionRecord.ProfitReturn = string.IsNullOrWhiteSpace(gridViewRow.Cells[6].EditedFormattedValue.ToString()) ? 0 : decimal.Parse(gridViewRow.Cells[6].EditedFormattedValue.ToString());
                                projectionRecord.TotalProfitReturn = string.IsNullOrWhiteSpace(gridViewRow.Cells[7].EditedFormattedValue.ToString()) ? 0 : decimal.Parse(gridViewRow.Cells[7].EditedFormattedValue.ToString());
                                projectionRecord.FkAdItemId = adItem.Id;
                                // RowPosition is 1-based, so grid index 0 is stored as position 1.
                                projectionRecord.RowPosition = gridViewRow.Index + 1;
                                projectionRecord.FkDateId = date.Id;
                                dbContext.Projections.Add(projectionRecord);
                                // New records are kept by grid index, so their database-generated
                                // Ids can be copied back into column 0 once SaveChanges has run.
                                projectionBuffer.Add(gridViewRow.Index,projectionRecord);
                            }
                            else
                            {
                                //Otherwise update the data in the projections table.

                                projectionRecord =
                                    dbContext.Projections.Find(
                                        int.Parse(gridViewRow.Cells[0].EditedFormattedValue.ToString()));

                                // An id in the grid that is not in the table makes the whole save
                                // fail. It is reported through the same path as a database error.
                                if (projectionRecord == null)
                                    throw new DbUpdateException("Failed to retrieve Projection record.");

                                projectionRecord.Sold = gridViewRow.Cells[2].EditedFormattedValue.ToString();
                                projectionRecord.SalePrice = gridViewRow.Cells[3].EditedFormattedValue.ToString();
                                projectionRecord.TotalSales = string.IsNullOrWhiteSpace(gridViewRow.Cells[4].EditedFormattedValue.ToString()) ? 0 : decimal.Parse(gridViewRow.Cells[4].EditedFormattedValue.ToString());
                                projectionRecord.Cost = string.IsNullOrWhiteSpace(gridViewRow.Cells[5].EditedFormattedValue.ToString()) ? 0 : decimal.Parse(gridViewRow.Cells[5].EditedFormattedValue.ToString());
                                projectionRecord.ProfitReturn = string.IsNullOrWhiteSpace(gridViewRow.Cells[6].EditedFormattedValue.ToString()) ? 0 : decimal.Parse(gridViewRow.Cells[6].EditedFormattedValue.ToString());
                                projectionRecord.TotalProfitReturn = string.IsNullOrWhiteSpace(gridViewRow.Cells[7].EditedFormattedValue.ToString()) ? 0 : decimal.Parse(gridViewRow.Cells[7].EditedFormattedValue.ToString());
                                // When updating a record, group membership comes from whether a
                                // group row has been met yet, rather than from the row index test
                                // above.
                                projectionRecord.FkAdSpecialId = (adSpecialGroup.Id != 0) ? adSpecialGroup.Id : (int?) null;
                                projectionRecord.FkAdItemId = adItem.Id;
                                projectionRecord.RowAttribute = 0;
                                projectionRecord.RowPosition = gridViewRow.Index + 1;
                            }
                            // Records the last row handled. Any value other than -1 means there is
                            // something to save.
                            rowsProcessed = gridViewRow.Index;
                        }
                    }

                    // rowsProcessed stays at -1 when no row was written. In that case no
                    // SaveChanges call is made, and the label reports that nothing changed.
                    if (rowsProcessed != -1)
                    {
                        //This will write all of the created records to the database.
                        dbContext.SaveChanges();

                        //Update the ids so that we can have access to the update and avoid unexpected behavior
                        foreach (var valuePair in projectionBuffer)
                        {
                            // The ids are copied back only after SaveChanges has filled them in.
                            // Without this, the next save would insert these rows a second time.
                            projectionsDataGridView.Rows[valuePair.Key].Cells[0].Value = valuePair.Value.Id;
                        }

                        // The text is assigned, not appended, because this is the first of the
                        // three chained messages.
                        informationLabel.Text = "Updated the Projections table." + Environment.NewLine;
                    }
                    else
                    {
                        informationLabel.Text = "No changes detected in Projections." + Environment.NewLine;
                    }

                    // Completing this scope does not commit on its own. The outer scope in
                    // SaveRecords decides the commit.
                    scope.Complete();

                }
                catch (System.Data.DataException ex)
                {
                    // Entity Framework nests the provider error one or two levels down, so both
                    // inner messages are logged.
                    if (ex.InnerException != null)
                    {
                        LogConsole.WriteToLog(FrmLogConsole.Level.Error,ex.InnerException.Message);

                        if (ex.InnerException.InnerException != null)
                        {
                            LogConsole.WriteToLog(FrmLogConsole.Level.Error, ex.InnerException.InnerException.Message);
                        }
                    }

                    // Each table reports a failure through this exception so that SaveRecords can
                    // show one message covering all three tables. A save that the database or the
                    // model's checks refuse is caught here; other exceptions, such as a
                    // decimal.Parse FormatException, are not.
                    throw new TransactionAbortedException("Failed to update Projections." + Environment.NewLine +
                                                          "Updates to Inventory aborted." + Environment.NewLine +
                                                          "Updates to Actual Sales aborted." + Environment.NewLine);
                }

            }
        }

        /// <summary>
        /// Saves the edited inventory rows for the week. It follows the same rules as
        /// SaveProjections. The edit flag is in column 6, and all four quantity columns are stored
        /// as text.
        /// </summary>
        private void SaveInventory(WeekEndingDate date)
        {
            var dbContext = new AdvertisingProfitControlDbContext();

            //Used to count how many records will be or have been stored
            int rowsProcessed = -1;

            //This transaction scope is to ensure that everything gets saved or it all gets trashed
            using (var scope = new TransactionScope())
            {
                try
                {
                    //A variable used to hold the possibly created ad special group
                    var adSpecialGroup = new AdSpecial();

                    //This is used for adding inventory records to the database. Used for updating inventory record ids.
                    var inventoryBuffer = new Dictionary<int, Inventory>();

                    //Iterate through every row of the datagridview.
                    foreach (DataGridViewRow gridViewRow in inventoryDataGridView.Rows)
                    {
                        //Stop applying this to any new rows.
                        if (gridViewRow.IsNewRow) continue;

                        // The edit flag for inventory rows is in column 6, not column 8 as in the
                        // other two grids.
                        if (!(bool)gridViewRow.Cells[6].EditedFormattedValue && !(gridViewRow.Index == _adSpecialIndex))
                        {
                            continue;
                        }

                        var adItem = new AdItem();

                        //Let's get the name of the ad item
                        var adItemName = gridViewRow.Cells[1].EditedFormattedValue.ToString();

                        if (gridViewRow.Index == _adSpecialIndex)
                        {
                            adSpecialGroup = GetAdSpecial(adItemName);

                            // An Id of 0 means the group was not stored. The remaining inventory
                            // rows are skipped.
                            if (adSpecialGroup.Id == 0)
                            {
                                errorLabel.Text = "Warning: ad special group '" + adItemName + "' failed to" + Environment.NewLine +
                                                  "write to the database." + Environment.NewLine + "All rows starting from " +
                                                  (_adSpecialIndex + 1) + " to " + (projectionsDataGridView.RowCount - 1) +
                                                  " will not be saved.";
                                errorLabel.ForeColor = Color.Orange;
                                break;
                            }
                        }
                        else
                        {
                            //The ad special group is its own group name. It does not store any values for any fields. It is
                            //the title that identifies all following records.

                            //Check to see if the record already exists by name.
                            if (dbContext.AdItems.Any(x => x.Name == adItemName))
                            {
                                //Fetch the id
                                adItem = dbContext.AdItems.Single(x => x.Name == adItemName);
                            }
                            else
                            {
                                //Create the new AdItem record
                                adItem.Name = gridViewRow.Cells[1].EditedFormattedValue.ToString();
                                dbContext.AdItems.Add(adItem);
                                // Saved at once so the new ad item Id can be used below. It rolls
                                // back with the rest of the transaction.
                                dbContext.SaveChanges();
                            }

                            var inventoryRecord = new Inventory();

                            // Only rows below the group row are linked to the group.
                            if (_adSpecialIndex != -1 && gridViewRow.Index > _adSpecialIndex)
                            {
                                inventoryRecord.FkAdSpecialId = adSpecialGroup.Id;
                            }
                            else
                            {
                                inventoryRecord.FkAdSpecialId = null;
                            }

                            //If this statement is true then we are creating a new inventory record
                            if (gridViewRow.Cells[0].EditedFormattedValue.ToString() == string.Empty)
                            {
                                inventoryRecord.BeginningInventory = gridViewRow.Cells[2].EditedFormattedValue.ToString();
                                inventoryRecord.Recieved = gridViewRow.Cells[3].EditedFormattedValue.ToString();
                                inventoryRecord.TotalInventory = gridViewRow.Cells[4].EditedFormattedValue.ToString();
                                inventoryRecord.EndingInventory = gridViewRow.Cells[5].EditedFormattedValue.ToString();
                                inventoryRecord.FkAdItemId = adItem.Id;
                                inventoryRecord.RowPosition = gridViewRow.Index + 1;
                                inventoryRecord.FkDateId = date.Id;
                                dbContext.Inventories.Add(inventoryRecord);
                                // Buffered by grid index so the new Id can be written back after
                                // SaveChanges.
                                inventoryBuffer.Add(gridViewRow.Index, inventoryRecord);
                            }
                            else
                            {
                                //Otherwise update the data in the inventory table.

                                inventoryRecord =
                                    dbContext.Inventories.Find(
                                        int.Parse(gridViewRow.Cells[0].EditedFormattedValue.ToString()));

                                // A grid id with no matching inventory row aborts the whole
                                // transaction.
                                if (inventoryRecord == null)
                                    throw new DbUpdateException("Failed to retrieve Inventory record.");

                                inventoryRecord.BeginningInventory = gridViewRow.Cells[2].EditedFormattedValue.ToString();
                                inventoryRecord.Recieved = gridViewRow.Cells[3].EditedFormattedValue.ToString();
                                inventoryRecord.TotalInventory = gridViewRow.Cells[4].EditedFormattedValue.ToString();
                                inventoryRecord.EndingInventory = gridViewRow.Cells[5].EditedFormattedValue.ToString();
                                inventoryRecord.FkAdSpecialId = (adSpecialGroup.Id != 0) ? adSpecialGroup.Id : (int?) null;
                                inventoryRecord.FkAdItemId = adItem.Id;
                                inventoryRecord.RowAttribute = 0;
                                inventoryRecord.RowPosition = gridViewRow.Index + 1;
                            }
                            rowsProcessed = gridViewRow.Index;
                        }
                    }

                    // No SaveChanges call is made when no inventory row was touched.
                    if (rowsProcessed != -1)
                    {
                        //This will write all of the created records to the database.
                        dbContext.SaveChanges();

                        //Update the ids so that we can have access to the update
                        foreach (var valuePair in inventoryBuffer)
                        {
                            // Writing the Ids back stops these rows from being inserted again on
                            // the next save.
                            inventoryDataGridView.Rows[valuePair.Key].Cells[0].Value = valuePair.Value.Id;
                        }

                        informationLabel.Text += "Updated the Inventory table." + Environment.NewLine;
                    }
                    else
                    {
                        informationLabel.Text += "No changes detected in Inventory." + Environment.NewLine;
                    }

                    scope.Complete();

                }
                catch (System.Data.DataException ex)
                {
                    if (ex.InnerException != null)
                    {
                        LogConsole.WriteToLog(FrmLogConsole.Level.Error, ex.InnerException.Message);

                        if (ex.InnerException.InnerException != null)
                        {
                            LogConsole.WriteToLog(FrmLogConsole.Level.Error, ex.InnerException.InnerException.Message);
                        }
                    }
                    
                    // The message names all three tables because the shared transaction undoes all
                    // of them.
                    throw new TransactionAbortedException("Updates to Projections aborted." + Environment.NewLine +
                                                          "Failed to update Inventory." + Environment.NewLine +
                                                          "Updates to Actual Sales aborted." + Environment.NewLine);
                }

            }
        }

        /// <summary>
        /// Saves the edited actual sales rows. It uses the same column layout as projections, with
        /// the edit flag in column 8 and blank numeric cells stored as 0.
        /// </summary>
        private void SaveActualSales(WeekEndingDate date)
        {
            var dbContext = new AdvertisingProfitControlDbContext();

            //Used to count how many records have been stored
            int rowsProcessed = -1;

            //This transaction scope is to ensure that everything gets saved or it all gets trashed
            using (var scope = new TransactionScope())
            {
                try
                {
                    //A variable used to hold the possibly created ad special group
                    var adSpecialGroup = new AdSpecial();

                    //This is used for adding actual sale records to the database. Used for updating actual sale record ids.
                    var actualSaleBuffer = new Dictionary<int, ActualSale>();

                    //Iterate through every row of the datagridview.
                    foreach (DataGridViewRow gridViewRow in actualSalesDataGridView.Rows)
                    {
                        //Stop applying this to any new rows.
                        if (gridViewRow.IsNewRow) continue;

                        // Only rows flagged as edited are written, plus the group row, which is
                        // needed for its id.
                        if (!(bool)gridViewRow.Cells[8].EditedFormattedValue && !(gridViewRow.Index == _adSpecialIndex))
                        {
                            continue;
                        }

                        var adItem = new AdItem();

                        //Let's get the name of the ad item
                        var adItemName = gridViewRow.Cells[1].EditedFormattedValue.ToString();

                        if (gridViewRow.Index == _adSpecialIndex)
                        {
                            adSpecialGroup = GetAdSpecial(adItemName);

                            // An Id of 0 means the group was not stored. The rest of the actual
                            // sales rows are skipped.
                            if (adSpecialGroup.Id == 0)
                            {
                                errorLabel.Text = "Warning: ad special group '" + adItemName + "' failed to" + Environment.NewLine +
                                                  "write to the database." + Environment.NewLine + "All rows starting from " +
                                                  (_adSpecialIndex + 1) + " to " + (projectionsDataGridView.RowCount - 1) +
                                                  " will not be saved.";
                                errorLabel.ForeColor = Color.Orange;
                                break;
                            }
                        }
                        else
                        {
                            //The ad special group is its own group name. It does not store any values for any fields. It is
                            //the title that identifies all following records.

                            if (dbContext.AdItems.Any(x => x.Name == adItemName))
                            {
                                //Fetch the id
                                adItem = dbContext.AdItems.Single(x => x.Name == adItemName);
                            }
                            else
                            {
                                //Create the new AdItem record
                                adItem.Name = gridViewRow.Cells[1].EditedFormattedValue.ToString();
                                dbContext.AdItems.Add(adItem);
                                // Saved at once so the Id is available. It still rolls back if the
                                // transaction aborts.
                                dbContext.SaveChanges();
                            }

                            var actualSaleRecord = new ActualSale();

                            // Rows after the group row take its id. All others get none.
                            if (_adSpecialIndex != -1 && gridViewRow.Index > _adSpecialIndex)
                            {
                                actualSaleRecord.FkAdSpecialId = adSpecialGroup.Id;
                            }
                            else
                            {
                                actualSaleRecord.FkAdSpecialId = null;
                            }

                            //If this statement is true then we are creating a new actual sale record
                            if (gridViewRow.Cells[0].EditedFormattedValue.ToString() == string.Empty)
                            {
                                actualSaleRecord.Sold = gridViewRow.Cells[2].EditedFormattedValue.ToString();
                                actualSaleRecord.SalePrice = gridViewRow.Cells[3].EditedFormattedValue.ToString();
                                // A blank amount is stored as 0. Any other text must parse as a
                                // decimal, or a FormatException escapes this method.
                                actualSaleRecord.TotalSales = string.IsNullOrWhiteSpace(gridViewRow.Cells[4].EditedFormattedValue.ToString()) ? 0 : decimal.Parse(gridViewRow.Cells[4].EditedFormattedValue.ToString());
                                actualSaleRecord.Cost = string.IsNullOrWhiteSpace(gridViewRow.Cells[5].EditedFormattedValue.ToString()) ? 0 : decimal.Parse(gridViewRow.Cells[5].EditedFormattedValue.ToString());
                                actualSaleRecord.ProfitReturn = string.IsNullOrWhiteSpace(gridViewRow.Cells[6].EditedFormattedValue.ToString()) ? 0 : decimal.Parse(gridViewRow.Cells[6].EditedFormattedValue.ToString());
                                actualSaleRecord.TotalProfitReturn = string.IsNullOrWhiteSpace(gridViewRow.Cells[7].EditedFormattedValue.ToString()) ? 0 : decimal.Parse(gridViewRow.Cells[7].EditedFormattedValue.ToString());
                                actualSaleRecord.FkAdItemId = adItem.Id;
                                actualSaleRecord.RowAttribute = 0;
                                actualSaleRecord.RowPosition = gridViewRow.Index + 1;
                                actualSaleRecord.FkDateId = date.Id;
                                dbContext.ActualSales.Add(actualSaleRecord);
                                // Kept by grid index so the generated Id can be written back into
                                // column 0.
                                actualSaleBuffer.Add(gridViewRow.Index, actualSaleRecord);
                            }
                            else
                            {
                                //Otherwise update the data in the actual sales table.

                                actualSaleRecord =
                                    dbContext.ActualSales.Find(
                                        int.Parse(gridViewRow.Cells[0].EditedFormattedValue.ToString()));

                                // A missing record for a grid id aborts all three tables.
                                if (actualSaleRecord == null)
                                    throw new DbUpdateException("Failed to retrieve Actual Sales record.");

                                actualSaleRecord.Sold = gridViewRow.Cells[2].EditedFormattedValue.ToString();
                                actualSaleRecord.SalePrice = gridViewRow.Cells[3].EditedFormattedValue.ToString();
                                actualSaleRecord.TotalSales = string.IsNullOrWhiteSpace(gridViewRow.Cells[4].EditedFormattedValue.ToString()) ? 0 : decimal.Parse(gridViewRow.Cells[4].EditedFormattedValue.ToString());
                                actualSaleRecord.Cost = string.IsNullOrWhiteSpace(gridViewRow.Cells[5].EditedFormattedValue.ToString()) ? 0 : decimal.Parse(gridViewRow.Cells[5].EditedFormattedValue.ToString());
                                actualSaleRecord.ProfitReturn = string.IsNullOrWhiteSpace(gridViewRow.Cells[6].EditedFormattedValue.ToString()) ? 0 : decimal.Parse(gridViewRow.Cells[6].EditedFormattedValue.ToString());
                                actualSaleRecord.TotalProfitReturn = string.IsNullOrWhiteSpace(gridViewRow.Cells[7].EditedFormattedValue.ToString()) ? 0 : decimal.Parse(gridViewRow.Cells[7].EditedFormattedValue.ToString());
                                actualSaleRecord.FkAdSpecialId = (adSpecialGroup.Id != 0) ? adSpecialGroup.Id : (int?) null;
                                actualSaleRecord.FkAdItemId = adItem.Id;
                                actualSaleRecord.RowPosition = gridViewRow.Index + 1;
                            }
                            rowsProcessed = gridViewRow.Index;
                        }
                    }
                    // SaveChanges is skipped when nothing was processed.
                    if (rowsProcessed != -1)
                    {
                        //This will write all of the created records to the database.
                        dbContext.SaveChanges();
                        //Update the ids so that we can have access to the update and avoid unexpected behavior
                        foreach (var valuePair in actualSaleBuffer)
                        {
                            // Writing the new Ids back turns later saves of these rows into
                            // updates.
                            actualSalesDataGridView.Rows[valuePair.Key].Cells[0].Value = valuePair.Value.Id;
                        }

                        informationLabel.Text += "Updated the Actual Sales table." + Environment.NewLine;
                    }
                    else
                    {
                        informationLabel.Text += "No changes detected in Actual Sales." + Environment.NewLine;
                    }

                    scope.Complete();

                }
                catch (System.Data.DataException ex)
                {
                    if (ex.InnerException != null)
                    {
                        LogConsole.WriteToLog(FrmLogConsole.Level.Error, ex.InnerException.Message);

                        if (ex.InnerException.InnerException != null)
                        {
                            LogConsole.WriteToLog(FrmLogConsole.Level.Error, ex.InnerException.InnerException.Message);
                        }
                    }

                    // Thrown so that SaveRecords can clear any ids that were rolled back and
                    // report the failure.
                    throw new TransactionAbortedException("Updates to Projections aborted." + Environment.NewLine +
                                                          "Updates to Inventory aborted." + Environment.NewLine +
                                                          "Failed to update Actual Sales" + Environment.NewLine);
                }

            }
        }
    }

}
