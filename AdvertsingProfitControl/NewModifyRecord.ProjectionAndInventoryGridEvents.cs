using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using Pechkin;
using DataTableParsingEngine;

namespace AdvertsingProfitControl
{
    public partial class NewModifyRecord : Form
    {
        #region Form Events & State Handling

        #region Record Modification
        /// <summary>
        /// Handles removing a row from this form's DataGridViews.
        /// </summary>
        private void ProjectionRowRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            var grid = (DataGridView) sender;

            /* 
             * When a row is removed from the middle of the list, the row index is shifted up by one row to fill the newly opened spot and raises the event two times.
             * The second raise of the same row occurs because the row at the end of the list is removed to save memory and does not need an extra evaluation.
             */
            if (e.RowIndex + 1 > grid.Rows.Count) /* If the subject row is not within the list limits.*/
            {
                // Both grids are left untouched when the reported index lies past the current
                // rows.
                return;
            }

            /* Removes the other two events so the other DataGridViews will be altered at the same time the projection DataGridView is. */
            inventoryDataGridView.UserDeletingRow -= UpdateUsedAdItemCollectionOnRowRemoving;
            // The other grids' RowsRemoved handlers are detached so that removing their matching
            // row here does not raise InventoryRowRemoved or ActualSalesRowRemoved. Those handlers
            // would in turn remove a row from this grid again.
            inventoryDataGridView.RowsRemoved -= InventoryRowRemoved;
            actualSalesDataGridView.UserDeletingRow -= UpdateUsedAdItemCollectionOnRowRemoving;
            actualSalesDataGridView.RowsRemoved -= ActualSalesRowRemoved;

            // The removal is mirrored only when Projections has no more rows than either other
            // table. Otherwise the tables are out of step: the counts are logged, the tables are
            // normalized, and the method returns before the handlers on the other two grids are
            // re-attached.
            if (projectionsDataGridView.RowCount <= actualSalesDataGridView.RowCount && projectionsDataGridView.RowCount <= inventoryDataGridView.RowCount) /* If the absolute row count of each list is equal.*/
            {
                /* Remove the row from the appropriate DataGridView. All other two DataGridViews will update as well because of the events. */
                if (actualSalesDataGridView.Rows[e.RowIndex].IsNewRow == false)
                    actualSalesDataGridView.Rows.RemoveAt(e.RowIndex);
                // The uncommitted new-row placeholder cannot be removed, and DataGridView throws
                // if RemoveAt targets it. So only real rows are mirrored.
                if (inventoryDataGridView.Rows[e.RowIndex].IsNewRow == false)
                    inventoryDataGridView.Rows.RemoveAt(e.RowIndex);
            }
            else
            {
                LogConsole.WriteToLog(FrmLogConsole.Level.Error, "The Projections table has more rows then the Actual Sales table.");
                LogConsole.WriteToLog(FrmLogConsole.Level.Error, "Projections Row Count: " + projectionsDataGridView.RowCount);
                LogConsole.WriteToLog(FrmLogConsole.Level.Error, "Inventory Row Count: " + inventoryDataGridView.RowCount);
                LogConsole.WriteToLog(FrmLogConsole.Level.Error, "Actual Sales Row Count: " + actualSalesDataGridView.RowCount);
                errorLabel.Text = "Error removing rows from Actual Sales and Inventory.";
                NormalizeApcTables();
                return;
            }

            /* Re-apply the appropriate events now that the two items were removed. */
            inventoryDataGridView.UserDeletingRow += UpdateUsedAdItemCollectionOnRowRemoving;
            // The handlers are re-attached only after both mirrored removals have finished.
            inventoryDataGridView.RowsRemoved += InventoryRowRemoved;
            actualSalesDataGridView.UserDeletingRow += UpdateUsedAdItemCollectionOnRowRemoving;
            actualSalesDataGridView.RowsRemoved += ActualSalesRowRemoved;

            /* 
             * Renumber the rows so the numbers are in order from 1 -> x. This occurs because the row header is not tied to the cell values,
             * it's a method provided by the DataGridView control. Without this operation, the second raise event for the row that was moved
             * would still have it's old row number, causing the table to have the same row number assigned to two different rows.
             */
            for (int r = e.RowIndex; r < grid.RowCount; r++)
            {
                // Header numbers are plain text, so every row from the removed index to the end is
                // renumbered in all three grids. This keeps row N labelled N + 1 in each table.
                // The loop is bounded by the sender's row count, so the other grids are expected
                // to hold at least that many rows.
                projectionsDataGridView.Rows[r].HeaderCell.Value = (r + 1).ToString();
                inventoryDataGridView.Rows[r].HeaderCell.Value = (r + 1).ToString();
                actualSalesDataGridView.Rows[r].HeaderCell.Value = (r + 1).ToString();
            }
            projectionsDataGridView.RefreshEdit();
            inventoryDataGridView.RefreshEdit();
            actualSalesDataGridView.RefreshEdit();
        }
        /// <summary>
        /// Enables or disables the cell events for the projection records.
        /// </summary>
        private void ToggleProjectionTableEvents(bool enable = true)
        {
            // The enable and disable lists must name the same handlers. A handler added twice runs
            // twice, and one left out of the disable list keeps firing while the grid is being
            // changed in code.
            if (enable)
            {
                projectionsDataGridView.RowsAdded += DisplayRowNumbers;
                projectionsDataGridView.CellEnter += StoreBeginningCellValue;
                projectionsDataGridView.RowEnter += UpdateSelectedRowIndexOnEnter;
                projectionsDataGridView.RowLeave += UpdateUsedAdItemCollectionOnRowLeave;
                projectionsDataGridView.CellValidating += ValidateSalesDataGridViewCellContents;
                projectionsDataGridView.RowValidating += ValidateProjectedRow;
                projectionsDataGridView.UserDeletingRow += UpdateUsedAdItemCollectionOnRowRemoving;
                projectionsDataGridView.RowsRemoved += ProjectionRowRemoved;
                projectionsDataGridView.EditingControlShowing += DisplayAutoCompleteOnEditingControlShowing;
                projectionsDataGridView.MouseMove += DataGridViewMouseMove;
                projectionsDataGridView.MouseDown += DataGridViewMouseDown;
                projectionsDataGridView.DragOver += DataGridViewDragOver;
                projectionsDataGridView.DragDrop += DataGridViewDragDrop;
            }
            else
            {
                projectionsDataGridView.RowsAdded -= DisplayRowNumbers;
                projectionsDataGridView.CellEnter -= StoreBeginningCellValue;
                projectionsDataGridView.RowEnter -= UpdateSelectedRowIndexOnEnter;
                projectionsDataGridView.RowLeave -= UpdateUsedAdItemCollectionOnRowLeave;
                projectionsDataGridView.CellValidating -= ValidateSalesDataGridViewCellContents;
                projectionsDataGridView.RowValidating -= ValidateProjectedRow;
                projectionsDataGridView.UserDeletingRow -= UpdateUsedAdItemCollectionOnRowRemoving;
                projectionsDataGridView.RowsRemoved -= ProjectionRowRemoved;
                projectionsDataGridView.EditingControlShowing -= DisplayAutoCompleteOnEditingControlShowing;
                projectionsDataGridView.MouseMove -= DataGridViewMouseMove;
                projectionsDataGridView.MouseDown -= DataGridViewMouseDown;
                projectionsDataGridView.DragOver -= DataGridViewDragOver;
                projectionsDataGridView.DragDrop -= DataGridViewDragDrop;
            }
        }
        /// <summary>
        /// Validates the DataGridViewCell contents before they can leave the cell.
        /// </summary>
        private void ValidateInventoryCellContents(object sender, DataGridViewCellValidatingEventArgs e)
        {
            var grid = (DataGridView)sender;
            // The value is read before the placeholder check, so it is read for every row.
            var value = grid.Rows[e.RowIndex].Cells[e.ColumnIndex].EditedFormattedValue.ToString();

            // The new-row placeholder is never validated.
            if (grid.Rows[e.RowIndex].IsNewRow)
            {
                return;
            }
            // An unchanged value needs no validation, recalculation or changed flag.
            if (value == _beginningCellValue)
            {
                return;
            }
            // Column 0 and columns from 6 on are skipped. Column 0 is parsed as an integer when a
            // row is deleted from the database, and column 6 is the inventory row's changed flag.
            if (e.ColumnIndex >= 6 || e.ColumnIndex == 0)
            {
                return;
            }

            // Column 1 holds the ad item and drives the Ad Special logic and the used-item
            // collections. The other editable columns are only flagged as changed.
            if (value != _beginningCellValue && e.ColumnIndex == 1)
            {
                // The row already marked as the Ad Special row may only keep a value that
                // RowParser still reads as AdSpecial. Any other value is reverted and the user is
                // told to delete the row instead.
                if (e.RowIndex == _adSpecialIndex)
                {
                    var rowParser = new RowParser();
                    if (rowParser.GetRowAttribute(grid.Rows[e.RowIndex]) != RowParser.RowAttribute.AdSpecialRow)
                    {
                        MessageBox.Show("The Ad Special row's column one (1) cannot be changed. You must delete this row by clicking on the header cell and pressing 'Delete'.", "Invalid Operation on Ad Special Row", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = _beginningCellValue;
                        grid.RefreshEdit();
                        return;
                    }

                    // Editing the Ad Special row marks every later row in all three tables as
                    // changed. The changed flag sits in column 8 of Projections and Actual Sales
                    // and in column 6 of Inventory. Each table is bounds-checked on its own
                    // because their row counts can differ.
                    for (var r = _adSpecialIndex + 1; r < grid.RowCount; r++)
                    {
                        if (r < projectionsDataGridView.RowCount)
                        {
                            if (projectionsDataGridView.Rows[r].IsNewRow == false)
                            {
                                projectionsDataGridView.Rows[r].Cells[8].Value = true;
                                projectionsDataGridView.Rows[r].HeaderCell.Style.BackColor = TableColors.PendingEdit;
                            }
                        }
                        if (r < actualSalesDataGridView.RowCount)
                        {
                            if (actualSalesDataGridView.Rows[r].IsNewRow == false)
                            {
                                actualSalesDataGridView.Rows[r].Cells[8].Value = true;
                                actualSalesDataGridView.Rows[r].HeaderCell.Style.BackColor = TableColors.PendingEdit;
                            }
                        }
                        if (r < inventoryDataGridView.RowCount)
                        {
                            if (inventoryDataGridView.Rows[r].IsNewRow == false)
                            {
                                inventoryDataGridView.Rows[r].Cells[6].Value = true;
                                inventoryDataGridView.Rows[r].HeaderCell.Style.BackColor = TableColors.PendingEdit;
                            }
                        }
                    }
                }
                else
                {
                    // Update the appropriate collection
                    _usedAdItems[_adSpecialIndex != -1 && e.RowIndex >= _adSpecialIndex ? 1 : 0].Remove(_beginningCellValue);

                    // Update the row as dirty
                    grid.Rows[e.RowIndex].Cells[6].Value = true;
                }
            }
            else if (value != _beginningCellValue)
            {
                // Edits to columns 2 to 5 only set the changed flag here. The value itself is
                // checked in the switch below.
                grid.Rows[e.RowIndex].Cells[6].Value = true;
            }

            switch (e.ColumnIndex)
            {
                case 1:
                    {
                        // A value of only whitespace counts as blank. For example, "   " is
                        // rejected like "".
                        if (!string.IsNullOrEmpty(Regex.Replace(value, "\\s+", string.Empty)))
                        {
                            grid.Rows[e.RowIndex].Cells[e.ColumnIndex].ErrorText = string.Empty;
                            grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = TextFormat.FormatAdItemText(value);

                            var rowParser = new RowParser();
                            // An ordinary ad item only marks the row pending. A value that
                            // RowParser reads as AdSpecial turns this row into the Ad Special row.
                            if (rowParser.GetRowAttribute(grid.Rows[e.RowIndex]) != RowParser.RowAttribute.AdSpecialRow)
                            {
                                grid.Rows[e.RowIndex].HeaderCell.Style.BackColor = TableColors.PendingEdit;
                                _isFormDirty = true;
                            }
                            else
                            {
                                // _adSpecialIndex is -1 while no Ad Special row exists, so this
                                // branch creates one.
                                if (_adSpecialIndex == -1) // if this isn't an existing Ad Special row.
                                {
                                    // A non-empty column 0 means the row holds a stored record.
                                    // Its column 0 value in each table is parsed as an integer and
                                    // passed to DeleteApcRow before the row can become the Ad
                                    // Special row.
                                    if (grid.Rows[e.RowIndex].Cells[0].EditedFormattedValue.ToString() != string.Empty)
                                    {
                                        var ask = MessageBox.Show("Performing this operation will clear '" + _beginningCellValue + "' from the database. Do you wish to continue?", "Delete " + _beginningCellValue, MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                                        if (ask == DialogResult.Yes)
                                        {
                                            // A failed delete cancels the edit, so the cell keeps
                                            // the new text while the other tables stay unchanged.
                                            // A grid with no key at this index passes 0.
                                            int.TryParse(projectionsDataGridView.Rows[e.RowIndex].Cells[0].EditedFormattedValue.ToString(), out var projectionId);
                                            int.TryParse(inventoryDataGridView.Rows[e.RowIndex].Cells[0].EditedFormattedValue.ToString(), out var inventoryId);
                                            int.TryParse(actualSalesDataGridView.Rows[e.RowIndex].Cells[0].EditedFormattedValue.ToString(), out var actualSalesId);
                                            if (DeleteApcRow(projectionId, inventoryId, actualSalesId) == false)
                                            {
                                                MessageBox.Show("Failed to delete '" + _beginningCellValue + "' from the database, cannot replace ad item with " + value + "'.", "Failed to Update Row", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                e.Cancel = true;
                                                return;
                                            }
                                            // The new ad item is copied to the other two tables
                                            // only where they have a row at this index.
                                            if (inventoryDataGridView.RowCount > e.RowIndex)
                                                inventoryDataGridView.Rows[e.RowIndex].Cells[1].Value = value;
                                            if (actualSalesDataGridView.RowCount > e.RowIndex)
                                                actualSalesDataGridView.Rows[e.RowIndex].Cells[1].Value = value;
                                        }
                                        else
                                        {
                                            // Declining the delete restores the previous value and
                                            // cancels validation, so the focus stays in the cell.
                                            grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = _beginningCellValue;
                                            grid.RefreshEdit();
                                            e.Cancel = true;
                                            return;
                                        }
                                    }

                                    // From this row on, every other cell needs to indicate it's been updated.
                                    FlagRowsAsDirty(grid, e.RowIndex + 1);

                                    // Remove the value from the used ad item collection
                                    _usedAdItems[0].Remove(_beginningCellValue);

                                    // Transfer all the 'used items' until the special marker to the second list collection
                                    while (e.RowIndex + 1 < _usedAdItems[0].Count)
                                    {
                                        _usedAdItems[1].Add(_usedAdItems[0][e.RowIndex + 1]);
                                        _usedAdItems[0].RemoveAt(e.RowIndex + 1);
                                    }

                                    // Change this row's color to show it's the Ad Special row, and store the Marker's index.
                                    projectionsDataGridView.Rows[e.RowIndex].DefaultCellStyle.BackColor = TableColors.AdSpecial;
                                    // The Ad Special row itself is not flagged as changed in any
                                    // table. It is recoloured, cleared, and its index is stored.
                                    projectionsDataGridView.Rows[e.RowIndex].Cells[8].Value = false;
                                    inventoryDataGridView.Rows[e.RowIndex].DefaultCellStyle.BackColor = TableColors.AdSpecial;
                                    inventoryDataGridView.Rows[e.RowIndex].Cells[6].Value = false;
                                    actualSalesDataGridView.Rows[e.RowIndex].DefaultCellStyle.BackColor = TableColors.AdSpecial;
                                    actualSalesDataGridView.Rows[e.RowIndex].Cells[8].Value = false;
                                    ClearRow(e.RowIndex);
                                    // The index is stored only after the row is cleared, so later
                                    // validation treats it as the Ad Special row.
                                    _adSpecialIndex = e.RowIndex;
                                    grid.Rows[e.RowIndex].HeaderCell.Style.BackColor = DefaultBackColor;
                                }
                            }
                            grid.RefreshEdit();
                        }
                        else /* User Error: Cell can't be blank */
                        {
                            grid.Rows[e.RowIndex].Cells[e.ColumnIndex].ErrorText = "This column can't be blank!";
                            // Input made only of spaces is cleared and the edit cancelled. A truly
                            // empty cell keeps only the error text.
                            if (value != string.Empty)
                            {
                                MessageBox.Show("Only the bin count or numbers are allowed in column " + (grid.Columns[e.ColumnIndex].Index + 1) + ".", "Invalid Characters Detected");
                                grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = string.Empty;
                                grid.RefreshEdit();
                                e.Cancel = true;
                            }
                        }
                    }
                    break;
                default:
                    {
                        // An empty numeric cell is accepted as is and triggers no recalculation.
                        if (value == string.Empty)
                        {
                            grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = value;
                            return;
                        }

                        // A plain number is tried before the bin format, so "5" is kept as a
                        // number rather than "5 Bins".
                        if (Double.TryParse(value, out var revenue))
                        {
                            grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = value;
                            grid.Rows[e.RowIndex].HeaderCell.Style.BackColor = TableColors.PendingEdit;

                            switch (e.ColumnIndex)
                            {
                                case 3:
                                {
                                    // Column 4 is the sum of columns 2 and 3 of Inventory. For
                                    // example, 10 and 5 give 15. Nothing is written when column 2
                                    // is not a number.
                                    if (Double.TryParse(inventoryDataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex - 1].EditedFormattedValue.ToString(), out var cost)) // Print Revenue
                                    {
                                        inventoryDataGridView.Rows[e.RowIndex].Cells[4].Value = revenue + cost; // Print Cost
                                    }
                                }
                                    break;
                                case 5:
                                { // Actual Revenue
                                    // Actual Sales column 2 is Inventory column 4 minus column 5.
                                    // For example, 100 - 40 gives 60. The row is then flagged as
                                    // changed and its total return is recalculated.
                                    if (Double.TryParse(inventoryDataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex - 1].EditedFormattedValue.ToString(), out var cost)) // Projected Revenue
                                    {
                                        actualSalesDataGridView.Rows[e.RowIndex].Cells[2].Value = cost - revenue; // Actual Profit
                                        actualSalesDataGridView.Rows[e.RowIndex].HeaderCell.Style.BackColor = TableColors.PendingEdit;
                                        actualSalesDataGridView.Rows[e.RowIndex].Cells[8].Value = true;
                                        CalculateTotalProfitReturn(actualSalesDataGridView.Rows[e.RowIndex]); // Total Profit Returns
                                    }
                                }
                                    break;
                            }

                            _isFormDirty = true;
                            grid.RefreshEdit();
                        }
                        else if (TextFormat.TryParseBinCount(grid.Rows[e.RowIndex].Cells[e.ColumnIndex].EditedFormattedValue.ToString(), out var binCount, out var binCleanedString))
                        {
                            grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = binCleanedString;
                            grid.Rows[e.RowIndex].HeaderCell.Style.BackColor = TableColors.PendingEdit;
                            _isFormDirty = true;
                            switch (e.ColumnIndex)
                            {// Print Revenue          
                                case 3:
                                    {
                                        if (TextFormat.TryParseBinCount(inventoryDataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex - 1].EditedFormattedValue.ToString(), out double newBinSize, out string s))
                                        {
                                            var printCost = binCount + newBinSize;
                                            // A bin sum above 0 and up to 1 is shown as "1 Bin".
                                            // Everything else is shown as "N Bins". For example,
                                            // 0.5 + 0.25 gives "1 Bin", 2 + 1 gives "3 Bins", and
                                            // 0 gives "0 Bins".
                                            if (printCost <= 0 || printCost > 1)
                                                inventoryDataGridView.Rows[e.RowIndex].Cells[4].Value = (binCount + newBinSize) + " Bins"; // Print Cost
                                            else
                                                inventoryDataGridView.Rows[e.RowIndex].Cells[4].Value = "1 Bin"; // Print Cost
                                        }
                                    }
                                    break;
                                case 5: // Actual Revenue
                                    { // Projected Revenue
                                        if (TextFormat.TryParseBinCount(inventoryDataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex - 1].EditedFormattedValue.ToString(), out double newBinSize, out string s))
                                        {
                                            var profitCost = newBinSize - binCount;
                                            // Only a difference of exactly 1 is shown as "1 Bin".
                                            // For example, 4 - 3 gives "1 Bin", while 3.5 - 3
                                            // gives "0.5 Bins".
                                            if (profitCost < 1 || profitCost > 1)
                                                actualSalesDataGridView.Rows[e.RowIndex].Cells[2].Value = profitCost + " Bins"; // Actual Profit
                                            else
                                                actualSalesDataGridView.Rows[e.RowIndex].Cells[2].Value = "1 Bin"; // Actual Profit
                                            actualSalesDataGridView.Rows[e.RowIndex].HeaderCell.Style.BackColor = TableColors.PendingEdit;
                                            actualSalesDataGridView.Rows[e.RowIndex].Cells[8].Value = true;
                                            CalculateTotalProfitReturn(actualSalesDataGridView.Rows[e.RowIndex]); // Total Profit Returns
                                        }
                                    }
                                    break;
                            }
                            grid.RefreshEdit();
                        }
                        else
                        {
                            // Text that is neither a number nor a bin count is cleared, and the
                            // edit is cancelled.
                            if (value != string.Empty)
                            {
                                MessageBox.Show("Only the bin count or numbers are allowed in column " + (grid.Columns[e.ColumnIndex].Index + 1) + ".", "Invalid Characters Detected");
                                grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = string.Empty;
                                grid.RefreshEdit();
                                e.Cancel = true;
                            }
                        }
                    }
                    break;
            }
            grid.RefreshEdit();
        }
        /// <summary>
        /// Validates the row before it can be departed from.
        /// </summary>
        private void ValidateInventoryRow(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (inventoryDataGridView.Rows[e.RowIndex].IsNewRow)
            {
                return;
            }

            // A blank ad item marks the row header as an error and cancels leaving the row. Nothing
            // is copied to the other grids from it.
            if (Regex.Replace(inventoryDataGridView.Rows[e.RowIndex].Cells[1].EditedFormattedValue.ToString(), "\\s+", string.Empty) == string.Empty)
            {
                inventoryDataGridView.Rows[e.RowIndex].HeaderCell.Style.BackColor = TableColors.RowError;
                MessageBox.Show("An ad item is required.", "No Ad Item Specified");
                inventoryDataGridView.Rows[e.RowIndex].Cells[1].Selected = true;
                e.Cancel = true;
                return;
            }

            // Check for differences in the two records. Currently sometime the two records are out of sync.
            if (inventoryDataGridView.RowCount - projectionsDataGridView.RowCount > 1 || inventoryDataGridView.RowCount - actualSalesDataGridView.RowCount > 1)
            {
                NormalizeApcTables();
            }
            else
            {
                // This event when the row is changed, but the ad item is delete and re-typed in.
                if (inventoryDataGridView.Rows[e.RowIndex].Cells[1].EditedFormattedValue.ToString() == actualSalesDataGridView.Rows[e.RowIndex].Cells[1].EditedFormattedValue.ToString())
                {
                    return;
                }

                _isFormDirty = true;
                if (inventoryDataGridView.Rows[e.RowIndex].Cells[1].EditedFormattedValue.ToString() != actualSalesDataGridView.Rows[e.RowIndex].Cells[1].EditedFormattedValue.ToString())
                {
                    // With equal row counts the matching rows exist, so the ad item is copied into
                    // them. Otherwise a new row is appended to Projections and Actual Sales.
                    if (inventoryDataGridView.RowCount == actualSalesDataGridView.RowCount)
                    {
                        var value = inventoryDataGridView.Rows[e.RowIndex].Cells[1].EditedFormattedValue.ToString();
                        projectionsDataGridView.Rows[e.RowIndex].Cells[1].Value = value;
                        // The Ad Special row is never flagged as changed in the other tables.
                        if (e.RowIndex != _adSpecialIndex)
                        {
                            projectionsDataGridView.Rows[e.RowIndex].Cells[8].Value = true;
                            projectionsDataGridView.Rows[e.RowIndex].HeaderCell.Style.BackColor = TableColors.PendingEdit;
                        }
                        actualSalesDataGridView.Rows[e.RowIndex].Cells[1].Value = value;
                        if (e.RowIndex != _adSpecialIndex)
                        {
                            actualSalesDataGridView.Rows[e.RowIndex].Cells[8].Value = true;
                            actualSalesDataGridView.Rows[e.RowIndex].HeaderCell.Style.BackColor = TableColors.PendingEdit;
                        }
                        // The old ad item is removed from collection 0 for rows before the Ad
                        // Special row, or when there is none, and from collection 1 otherwise. The
                        // match ignores case, so "Flyer" also removes "flyer".
                        if (_adSpecialIndex == -1 || e.RowIndex < _adSpecialIndex)
                        {// Remove the old ad item, but only if it is in the correct collection
                            _usedAdItems[0].RemoveAll(I => I.Equals(_beginningCellValue, StringComparison.OrdinalIgnoreCase));
                        }
                        else
                        {
                            _usedAdItems[1].RemoveAll(I => I.Equals(_beginningCellValue, StringComparison.OrdinalIgnoreCase));
                        }
                        return;
                    }
                }

                // One value array is built for both appends and sized to the Actual Sales column
                // count. Column 1 carries the ad item, column 8 is flagged as changed, and the
                // rest are empty.
                var nullValuesForNew = new object[actualSalesDataGridView.ColumnCount];
                for (var i = 0; i < actualSalesDataGridView.ColumnCount; i++)
                {
                    switch (i)
                    {
                        case 1:
                            nullValuesForNew[i] = inventoryDataGridView.Rows[e.RowIndex].Cells[1].EditedFormattedValue.ToString(); // Ad Item
                            break;
                        case 8:
                            nullValuesForNew[i] = true; // Record Changed
                            break;
                        default:
                            nullValuesForNew[i] = string.Empty;
                            break;
                    }
                }

                projectionsDataGridView.Rows.Add(nullValuesForNew);
                // The appended row is expected to land at e.RowIndex + 1, so it is labelled
                // e.RowIndex + 2. For example, leaving row index 3 labels the new row "5".
                projectionsDataGridView.Rows[e.RowIndex + 1].HeaderCell.Value = (e.RowIndex + 2).ToString();

                actualSalesDataGridView.Rows.Add(nullValuesForNew);
                actualSalesDataGridView.Rows[e.RowIndex + 1].HeaderCell.Value = (e.RowIndex + 2).ToString();

                // The header is marked pending except on the Ad Special row, which keeps the
                // default colour.
                if (e.RowIndex != _adSpecialIndex)
                {
                    projectionsDataGridView.Rows[e.RowIndex].HeaderCell.Style.BackColor = TableColors.PendingEdit;
                    actualSalesDataGridView.Rows[e.RowIndex].HeaderCell.Style.BackColor = TableColors.PendingEdit;
                }
                else
                {
                    projectionsDataGridView.Rows[e.RowIndex].HeaderCell.Style.BackColor = DefaultBackColor;
                    actualSalesDataGridView.Rows[e.RowIndex].HeaderCell.Style.BackColor = DefaultBackColor;
                }
            }
        }
        /// <summary>
        /// Handles removing a row from this form's DataGridViews.
        /// </summary>
        private void InventoryRowRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            var grid = (DataGridView) sender;

            /* 
             * When a row is removed from the middle of the list, the row index is shifted up by one row to fill the newly opened spot and raises the event two times.
             * The second raise of the same row occurs because the row at the end of the list is removed to save memory and does not need an extra evaluation.
             */
            if (e.RowIndex + 1 > grid.Rows.Count) /* If the subject row is not within the list limits.*/
            {
                return;
            }

            /* Removes the other two events so the other DataGridViews will be altered at the same time the inventory DataGridView is. */
            projectionsDataGridView.UserDeletingRow -= UpdateUsedAdItemCollectionOnRowRemoving;
            projectionsDataGridView.RowsRemoved -= ProjectionRowRemoved;
            actualSalesDataGridView.UserDeletingRow -= UpdateUsedAdItemCollectionOnRowRemoving;
            actualSalesDataGridView.RowsRemoved -= ActualSalesRowRemoved;

            if (inventoryDataGridView.RowCount <= projectionsDataGridView.RowCount && inventoryDataGridView.RowCount <= actualSalesDataGridView.RowCount) /* If the absolute row count of each list is equal.*/
            {
                /* Remove the row from the appropriate DataGridView. All other two DataGridViews will update as well because of the events. */
                if (projectionsDataGridView.Rows[e.RowIndex].IsNewRow == false)
                    projectionsDataGridView.Rows.RemoveAt(e.RowIndex);
                if (actualSalesDataGridView.Rows[e.RowIndex].IsNewRow == false)
                    actualSalesDataGridView.Rows.RemoveAt(e.RowIndex);
            }
            else
            {
                LogConsole.WriteToLog(FrmLogConsole.Level.Error, "The Inventory table has more rows then the Actual Sales table.");
                LogConsole.WriteToLog(FrmLogConsole.Level.Error, "Projections Row Count: " + projectionsDataGridView.RowCount);
                LogConsole.WriteToLog(FrmLogConsole.Level.Error, "Inventory Row Count: " + inventoryDataGridView.RowCount);
                LogConsole.WriteToLog(FrmLogConsole.Level.Error, "Actual Sales Row Count: " + actualSalesDataGridView.RowCount);
                errorLabel.Text = "Error removing rows from Actual Sales and Inventory.";
                NormalizeApcTables();
                return;
            }

            /* Re-apply the appropriate events now that the two items were removed. */
            projectionsDataGridView.UserDeletingRow += UpdateUsedAdItemCollectionOnRowRemoving;
            projectionsDataGridView.RowsRemoved += ProjectionRowRemoved;
            actualSalesDataGridView.UserDeletingRow += UpdateUsedAdItemCollectionOnRowRemoving;
            actualSalesDataGridView.RowsRemoved += ActualSalesRowRemoved;

            /* 
             * Renumber the rows so the numbers are in order from 1 -> x. This occurs because the row header is not tied to the cell values,
             * it's a method provided by the DataGridView control. Without this operation, the second raise event for the row that was moved
             * would still have it's old row number, causing the table to have the same row number assigned to two different rows.
             */
            for (int r = e.RowIndex; r < grid.RowCount; r++)
            {
                projectionsDataGridView.Rows[r].HeaderCell.Value = (r + 1).ToString();
                inventoryDataGridView.Rows[r].HeaderCell.Value = (r + 1).ToString();
                actualSalesDataGridView.Rows[r].HeaderCell.Value = (r + 1).ToString();
            }
            projectionsDataGridView.RefreshEdit();
            inventoryDataGridView.RefreshEdit();
            actualSalesDataGridView.RefreshEdit();
        }
        /// <summary>
        /// Enables or disables the cell events for the inventory records.
        /// </summary>
        private void ToggleInventoryEvents(bool enable = true)
        {
            if (enable)
            {
                inventoryDataGridView.RowsAdded += DisplayRowNumbers;
                inventoryDataGridView.CellEnter += StoreBeginningCellValue;
                inventoryDataGridView.RowEnter += UpdateSelectedRowIndexOnEnter;
                inventoryDataGridView.RowLeave += UpdateUsedAdItemCollectionOnRowLeave;
                inventoryDataGridView.CellValidating += ValidateInventoryCellContents;
                inventoryDataGridView.RowValidating += ValidateInventoryRow;
                inventoryDataGridView.UserDeletingRow += UpdateUsedAdItemCollectionOnRowRemoving;
                inventoryDataGridView.RowsRemoved += InventoryRowRemoved;
                inventoryDataGridView.EditingControlShowing += DisplayAutoCompleteOnEditingControlShowing;
                inventoryDataGridView.MouseMove += DataGridViewMouseMove;
                inventoryDataGridView.MouseDown += DataGridViewMouseDown;
                inventoryDataGridView.DragOver += DataGridViewDragOver;
                inventoryDataGridView.DragDrop += DataGridViewDragDrop;
            }
            else
            {
                inventoryDataGridView.RowsAdded -= DisplayRowNumbers;
                inventoryDataGridView.CellEnter -= StoreBeginningCellValue;
                inventoryDataGridView.RowEnter -= UpdateSelectedRowIndexOnEnter;
                inventoryDataGridView.RowLeave -= UpdateUsedAdItemCollectionOnRowLeave;
                inventoryDataGridView.CellValidating -= ValidateInventoryCellContents;
                inventoryDataGridView.RowValidating -= ValidateInventoryRow;
                inventoryDataGridView.UserDeletingRow -= UpdateUsedAdItemCollectionOnRowRemoving;
                inventoryDataGridView.RowsRemoved -= InventoryRowRemoved;
                inventoryDataGridView.EditingControlShowing -= DisplayAutoCompleteOnEditingControlShowing;
                inventoryDataGridView.MouseMove -= DataGridViewMouseMove;
                inventoryDataGridView.MouseDown -= DataGridViewMouseDown;
                inventoryDataGridView.DragOver -= DataGridViewDragOver;
                inventoryDataGridView.DragDrop -= DataGridViewDragDrop;
            }
        }
        #endregion
        #endregion
    }
}
