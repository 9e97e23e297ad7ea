/*
 * Supports the record editing form. It builds the columns of four grids. Three of them are
 * projections, inventory and actual sales, and it keeps them in step row for row. When an actual
 * sales row is validated or deleted, the matching projections and inventory rows are updated,
 * added or removed. It also handles the comments box and the seven-day weekly sales and taxable
 * fields, where it normalizes numbers and recomputes totals. The handlers share _isFormDirty,
 * _beginningCellValue, _usedAdItems and _adSpecialIndex. Column positions set in
 * ConstructApcDataGridViews are what the handlers rely on when they read and write cells by index.
 */
using System;
using System.ComponentModel;
using System.Data.Entity;
using System.Data.Entity.Core.EntityClient;
using System.Data.SqlClient;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using AdvertisingProfitControlData;
using DataTableParsingEngine;

namespace AdvertsingProfitControl
{
    public partial class NewModifyRecord : Form
    {
        /// <summary>
        /// RowValidating handler for the actual sales grid. It checks that the row has an ad item,
        /// then copies that ad item into the projections and inventory rows at the same index. If
        /// those grids have one row fewer, it appends a new row to each built from this row.
        /// </summary>
        private void ValidateActualSalesRow(object sender, DataGridViewCellCancelEventArgs e)
        {
            // The placeholder row for new entries is never validated, so leaving it empty raises
            // no error.
            if (actualSalesDataGridView.Rows[e.RowIndex].IsNewRow) return;

            // Check if the ad item column is empty
            if (Regex.Replace(actualSalesDataGridView.Rows[e.RowIndex].Cells[1].EditedFormattedValue.ToString(), @"\s+", string.Empty) == string.Empty)
            {
                actualSalesDataGridView.Rows[e.RowIndex].HeaderCell.Style.BackColor = TableColors.RowError;
                MessageBox.Show("An ad item is required.", "No Ad Item Specified");
                actualSalesDataGridView.Rows[e.RowIndex].Cells[1].Selected = true;
                // Setting Cancel on RowValidating keeps focus in this row until the user gives it
                // an ad item.
                e.Cancel = true;
                // Nothing is copied to the other tables from a row without an ad item.
                return;
            }

            // A gap of more than one row means the grids are out of step by more than the single
            // row being entered. NormalizeApcTables is then left to realign them, and this row is
            // not copied.
            if (actualSalesDataGridView.RowCount - projectionsDataGridView.RowCount > 1 ||
                actualSalesDataGridView.RowCount - inventoryDataGridView.RowCount > 1)
            {
                NormalizeApcTables();
                return;
            }

            // If projections already holds the same ad item at this index, nothing was renamed, so
            // the form is not marked dirty.
            if (actualSalesDataGridView.Rows[e.RowIndex].Cells[1].EditedFormattedValue.ToString() == projectionsDataGridView.Rows[e.RowIndex].Cells[1].EditedFormattedValue.ToString()) return;

            // From here on the ad item differs from the projections row, so the record has unsaved
            // changes.
            _isFormDirty = true;

            // If the projections and inventory tables are missing the row, add it back in
            // so the three tables stay normalized.
            if (actualSalesDataGridView.Rows[e.RowIndex].Cells[1].EditedFormattedValue.ToString() != projectionsDataGridView.Rows[e.RowIndex].Cells[1].EditedFormattedValue.ToString())
            {
                // Equal row counts mean the row already exists in all three grids. Only its ad
                // item text is overwritten, and the other cells are left alone.
                if (actualSalesDataGridView.RowCount == projectionsDataGridView.RowCount)
                {
                    var adItem = actualSalesDataGridView.Rows[e.RowIndex].Cells[1].EditedFormattedValue.ToString();
                    projectionsDataGridView.Rows[e.RowIndex].Cells[1].Value = adItem;

                    // The row at _adSpecialIndex receives the ad item, but not the IsHeader flag
                    // (projections column 8) or the pending-edit header color.
                    if (e.RowIndex != _adSpecialIndex)
                    {
                        projectionsDataGridView.Rows[e.RowIndex].Cells[8].Value = true;
                        projectionsDataGridView.Rows[e.RowIndex].HeaderCell.Style.BackColor = TableColors.PendingEdit;
                    }
                    
                    inventoryDataGridView.Rows[e.RowIndex].Cells[1].Value = adItem;

                    if (e.RowIndex != _adSpecialIndex)
                    {
                        // Column 6 is IsHeader in the inventory layout, which has two fewer
                        // columns than projections.
                        inventoryDataGridView.Rows[e.RowIndex].Cells[6].Value = true;
                        inventoryDataGridView.Rows[e.RowIndex].HeaderCell.Style.BackColor = TableColors.PendingEdit;
                    }

                    // Rows above _adSpecialIndex, or every row when it is -1, use list 0 of
                    // _usedAdItems, and the rest use list 1. Every entry equal to
                    // _beginningCellValue, ignoring case, is removed from the chosen list.
                    if (_adSpecialIndex == -1 || e.RowIndex < _adSpecialIndex)
                        _usedAdItems[0].RemoveAll(I => I.Equals(_beginningCellValue, StringComparison.OrdinalIgnoreCase));
                    else
                        _usedAdItems[1].RemoveAll(I => I.Equals(_beginningCellValue, StringComparison.OrdinalIgnoreCase));
                }
                else
                {
                    // The row counts differ, so a projections row is built from this actual sales
                    // row. Projections and actual sales share the same 11-column layout, so each
                    // index maps to the same column.
                    var actualSalesRows = new object[actualSalesDataGridView.ColumnCount];

                    for (var incr = 0; incr < actualSalesDataGridView.ColumnCount; incr++)
                    {
                        // AdItem (1), SalePrice (3), Cost (5) and ProfitReturn (6) are copied as
                        // displayed text. IsHeader (8) is set true, and every other slot gets an
                        // empty string.
                        switch (incr)
                        {
                            case 1:
                                actualSalesRows[incr] = actualSalesDataGridView.Rows[e.RowIndex].Cells[incr].EditedFormattedValue.ToString();
                                break;
                            case 3:
                                actualSalesRows[incr] = actualSalesDataGridView.Rows[e.RowIndex].Cells[incr].EditedFormattedValue.ToString();
                                break;
                            case 5:
                                actualSalesRows[incr] = actualSalesDataGridView.Rows[e.RowIndex].Cells[incr].EditedFormattedValue.ToString();
                                break;
                            case 6:
                                actualSalesRows[incr] = actualSalesDataGridView.Rows[e.RowIndex].Cells[incr].EditedFormattedValue.ToString();
                                break;
                            case 8:
                                actualSalesRows[incr] = true;
                                break;
                            default:
                                actualSalesRows[incr] = string.Empty;
                                break;
                        }
                    }

                    // Rows.Add appends the values in column order, so the array has to match the
                    // projections layout built in ConstructApcDataGridViews.
                    projectionsDataGridView.Rows.Add(actualSalesRows);
                    // Headers are one-based. When e.RowIndex is 4, the row at index 5 is labeled
                    // "6".
                    projectionsDataGridView.Rows[e.RowIndex + 1].HeaderCell.Value = (e.RowIndex + 2).ToString();

                    // The inventory array has 9 slots while the loop walks the 11 actual sales
                    // columns, so positions are remapped rather than copied index for index.
                    var invRows = new object[inventoryDataGridView.ColumnCount];
                    for (var incr = 0; incr < actualSalesDataGridView.ColumnCount; incr++)
                    {
                        switch (incr)
                        {
                            case 1:
                                invRows[1] = actualSalesDataGridView.Rows[e.RowIndex].Cells[incr].EditedFormattedValue.ToString();
                                break;
                            case 8:
                                invRows[6] = true;
                                break;
                            default:
                                // Without this guard, indices 9 and 10 would fall outside the
                                // 9-slot array. It also skips 6 and 7, leaving slot 6 as true from
                                // case 8 and slot 7 null. Slots 0, 2, 3, 4 and 5 get empty
                                // strings.
                                if (incr >= 6) break;
                                invRows[incr] = string.Empty;
                                break;
                        }
                    }

                    // The appended inventory row receives the same one-based header as the new
                    // projections row.
                    inventoryDataGridView.Rows.Add(invRows);
                    inventoryDataGridView.Rows[e.RowIndex + 1].HeaderCell.Value = (e.RowIndex + 2).ToString();

                    // The current row's header in both grids shows the pending-edit color, except
                    // at _adSpecialIndex, where it is reset to the default control color.
                    if (e.RowIndex != _adSpecialIndex)
                    {
                        projectionsDataGridView.Rows[e.RowIndex].HeaderCell.Style.BackColor = TableColors.PendingEdit;
                        inventoryDataGridView.Rows[e.RowIndex].HeaderCell.Style.BackColor = TableColors.PendingEdit;
                    }
                    else
                    {
                        projectionsDataGridView.Rows[e.RowIndex].HeaderCell.Style.BackColor = Control.DefaultBackColor;
                        inventoryDataGridView.Rows[e.RowIndex].HeaderCell.Style.BackColor = Control.DefaultBackColor;
                    }
                }
            }
        }

        /// <summary>
        /// RowsRemoved handler for the actual sales grid. It removes the matching rows from
        /// projections and inventory, then renumbers the headers of all three grids from the
        /// removed index down.
        /// </summary>
        private void ActualSalesRowRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            var dataGridView = (DataGridView)sender;

            // If the removed index is now past the end (for example index 3 when 3 rows remain),
            // there is no row at that position to remove or renumber.
            if (e.RowIndex + 1 > dataGridView.Rows.Count) return;

            // Those grids' own deletion handlers are detached so the RemoveAt calls below do not
            // trigger their removal logic.
            projectionsDataGridView.UserDeletingRow -= UpdateUsedAdItemCollectionOnRowRemoving;
            projectionsDataGridView.RowsRemoved -= ProjectionRowRemoved;
            inventoryDataGridView.UserDeletingRow -= UpdateUsedAdItemCollectionOnRowRemoving;
            inventoryDataGridView.RowsRemoved -= InventoryRowRemoved;

            // We should have a one-to-one relationship here.
            if (actualSalesDataGridView.RowCount <= projectionsDataGridView.RowCount &&
                actualSalesDataGridView.RowCount <= inventoryDataGridView.RowCount)
            {
                // The placeholder new row is never removed. RemoveAt on it would throw, and the
                // grid must keep it.
                if (!projectionsDataGridView.Rows[e.RowIndex].IsNewRow) projectionsDataGridView.Rows.RemoveAt(e.RowIndex);
                if (!inventoryDataGridView.Rows[e.RowIndex].IsNewRow) inventoryDataGridView.Rows.RemoveAt(e.RowIndex);
            }
            else
            {
                // Actual sales has more rows than one of the other grids, so removing by index
                // could take the wrong row. The counts are logged and NormalizeApcTables is called
                // instead.
                LogConsole.WriteToLog(FrmLogConsole.Level.Error, "The Actual Sales table has more rows then the Projections table.");
                LogConsole.WriteToLog(FrmLogConsole.Level.Error, "Projections Row Count: " + projectionsDataGridView.RowCount);
                LogConsole.WriteToLog(FrmLogConsole.Level.Error, "Inventory Row Count: " + inventoryDataGridView.RowCount);
                LogConsole.WriteToLog(FrmLogConsole.Level.Error, "Actual Sales Row Count: " + actualSalesDataGridView.RowCount);
                errorLabel.Text = "Error removing rows from Actual Sales and Inventory.";
                NormalizeApcTables();
                return;
            }
                  
            // Reattached only after the paired removals are done. This mirrors the detach above.
            projectionsDataGridView.UserDeletingRow += UpdateUsedAdItemCollectionOnRowRemoving;
            projectionsDataGridView.RowsRemoved += ProjectionRowRemoved;
            inventoryDataGridView.UserDeletingRow += UpdateUsedAdItemCollectionOnRowRemoving;
            inventoryDataGridView.RowsRemoved += InventoryRowRemoved;

            // Rows after the deleted one shift up by one. Removing index 2 from 6 rows leaves
            // indices 2 to 4, which are relabeled "3", "4" and "5" in all three grids.
            for (var incr = e.RowIndex; incr < dataGridView.RowCount; incr++)
            {
                projectionsDataGridView.Rows[incr].HeaderCell.Value = (incr + 1).ToString();
                inventoryDataGridView.Rows[incr].HeaderCell.Value = (incr + 1).ToString();
                actualSalesDataGridView.Rows[incr].HeaderCell.Value = (incr + 1).ToString();
            }
                   
            // RefreshEdit redraws any cell being edited so it shows the updated contents.
            projectionsDataGridView.RefreshEdit();
            inventoryDataGridView.RefreshEdit();
            actualSalesDataGridView.RefreshEdit();
        }

        /// <summary>
        /// Attaches the actual sales grid handlers when enable is true and detaches them otherwise.
        /// Because += on an event adds a delegate each time, two enable calls without a disable
        /// would run every handler twice.
        /// </summary>
        private void ToggleActualSalesEvents(bool enable = true)
        {
            if (enable)
            {
                // CRUD Stuff
                actualSalesDataGridView.RowsAdded += DisplayRowNumbers;
                actualSalesDataGridView.CellEnter += StoreBeginningCellValue;
                actualSalesDataGridView.RowEnter += UpdateSelectedRowIndexOnEnter;
                actualSalesDataGridView.RowLeave += UpdateUsedAdItemCollectionOnRowLeave;
                actualSalesDataGridView.CellValidating += ValidateSalesDataGridViewCellContents;
                actualSalesDataGridView.RowValidating += ValidateActualSalesRow;
                actualSalesDataGridView.UserDeletingRow += UpdateUsedAdItemCollectionOnRowRemoving;
                actualSalesDataGridView.RowsRemoved += ActualSalesRowRemoved;
                actualSalesDataGridView.EditingControlShowing += DisplayAutoCompleteOnEditingControlShowing;

                // Drag & Drop Row Validation
                actualSalesDataGridView.MouseMove += DataGridViewMouseMove;
                actualSalesDataGridView.MouseDown += DataGridViewMouseDown;
                actualSalesDataGridView.DragOver += DataGridViewDragOver;
                actualSalesDataGridView.DragDrop += DataGridViewDragDrop;
            }
            else
            {
                // CRUD Stuff
                actualSalesDataGridView.RowsAdded -= DisplayRowNumbers;
                actualSalesDataGridView.CellEnter -= StoreBeginningCellValue;
                actualSalesDataGridView.RowEnter -= UpdateSelectedRowIndexOnEnter;
                actualSalesDataGridView.RowLeave -= UpdateUsedAdItemCollectionOnRowLeave;
                actualSalesDataGridView.CellValidating -= ValidateSalesDataGridViewCellContents;
                actualSalesDataGridView.RowValidating -= ValidateActualSalesRow;
                actualSalesDataGridView.UserDeletingRow -= UpdateUsedAdItemCollectionOnRowRemoving;
                actualSalesDataGridView.RowsRemoved -= ActualSalesRowRemoved;
                actualSalesDataGridView.EditingControlShowing -= DisplayAutoCompleteOnEditingControlShowing;

                // Drag & Drop Row Validation
                actualSalesDataGridView.MouseMove -= DataGridViewMouseMove;
                actualSalesDataGridView.MouseDown -= DataGridViewMouseDown;
                actualSalesDataGridView.DragOver -= DataGridViewDragOver;
                actualSalesDataGridView.DragDrop -= DataGridViewDragDrop;
            }
        }

        /// <summary>
        /// Adds columns to projections, inventory and actual sales. Names starting with "Is" become
        /// hidden bool checkbox columns. All others become unsortable string text columns, limited
        /// to 32 characters, with AdItem allowed 64 and ID hidden.
        /// </summary>
        private void ConstructApcDataGridViews()
        {
            // These positions fix the indices used elsewhere: AdItem is 1 and IsHeader is 8.
            string[] projectionsColumns = { "ID", "AdItem", "Sold", "SalePrice", "TotalSales", "Cost", "ProfitReturn", "TotalProfitReturn", "IsHeader", "IsMember", "IsDirty" };
            // In this layout AdItem is still 1 but IsHeader moves to 6, which is why inventory
            // rows are remapped when they are built from actual sales.
            string[] inventoryColumns = { "ID", "AdItem", "BeginningInventory", "Received", "Total", "EndingInventory", "IsHeader", "IsMember", "IsDirty" };

            foreach (var I in projectionsColumns)
            {
                if (!I.StartsWith("Is"))
                {
                    var dataGridViewTextBoxColumn = new DataGridViewTextBoxColumn
                    {
                        Name = I,
                        HeaderText = TextFormat.AddSpacesToSentence(I, false),
                        ValueType = typeof(string),
                        SortMode = DataGridViewColumnSortMode.NotSortable,
                        MaxInputLength = 32
                    };

                    // Contains is case-sensitive, so only the "ID" column matches here.
                    if (I.Contains("ID")) dataGridViewTextBoxColumn.Visible = false;
                    if (I == "AdItem") dataGridViewTextBoxColumn.MaxInputLength = 64;

                    projectionsDataGridView.Columns.Add(dataGridViewTextBoxColumn);
                }
                else
                {
                    var dataGridViewCheckBoxColumn = new DataGridViewCheckBoxColumn
                    {
                        Name = I,
                        HeaderText = TextFormat.AddSpacesToSentence(I, false),
                        ValueType = typeof(bool),
                        Visible = false,
                        SortMode = DataGridViewColumnSortMode.NotSortable
                    };

                    projectionsDataGridView.Columns.Add(dataGridViewCheckBoxColumn);
                }
            }

            foreach (var I in inventoryColumns)
            {
                if (!I.StartsWith("Is"))
                {
                    var dataGridViewTextBoxColumn = new DataGridViewTextBoxColumn
                    {
                        Name = I,
                        HeaderText = TextFormat.AddSpacesToSentence(I, false),
                        ValueType = typeof(string),
                        SortMode = DataGridViewColumnSortMode.NotSortable,
                        MaxInputLength = 32
                    };

                    if (I.Contains("ID")) dataGridViewTextBoxColumn.Visible = false;
                    if (I == "AdItem") dataGridViewTextBoxColumn.MaxInputLength = 64;

                    inventoryDataGridView.Columns.Add(dataGridViewTextBoxColumn);
                }
                else
                {
                    var dataGridViewCheckBoxColumn = new DataGridViewCheckBoxColumn
                    {
                        Name = I,
                        HeaderText = TextFormat.AddSpacesToSentence(I, false),
                        ValueType = typeof(bool),
                        Visible = false,
                        SortMode = DataGridViewColumnSortMode.NotSortable
                    };

                    inventoryDataGridView.Columns.Add(dataGridViewCheckBoxColumn);
                }
            }

            // Actual sales reuses the projections column list, so the two grids share identical
            // column indices.
            foreach (var I in projectionsColumns)
            {
                if (!I.StartsWith("Is"))
                {
                    var dataGridViewTextBoxColumn = new DataGridViewTextBoxColumn
                    {
                        Name = I,
                        HeaderText = TextFormat.AddSpacesToSentence(I, false),
                        ValueType = typeof(string),
                        SortMode = DataGridViewColumnSortMode.NotSortable,
                        MaxInputLength = 32
                    };

                    if (I.Contains("ID")) dataGridViewTextBoxColumn.Visible = false;
                    if (I == "AdItem") dataGridViewTextBoxColumn.MaxInputLength = 64;

                    actualSalesDataGridView.Columns.Add(dataGridViewTextBoxColumn);
                }
                else
                {
                    var dataGridViewCheckBoxColumn = new DataGridViewCheckBoxColumn
                    {
                        Name = I,
                        HeaderText = TextFormat.AddSpacesToSentence(I, false),
                        ValueType = typeof(bool),
                        Visible = false,
                        SortMode = DataGridViewColumnSortMode.NotSortable
                    };

                    actualSalesDataGridView.Columns.Add(dataGridViewCheckBoxColumn);
                }
            }
        }

        /// <summary>
        /// Builds the invoices grid with the same rules for text and checkbox columns. Supplier is
        /// allowed 64 characters, and the hidden IsDirty checkbox gets no header text.
        /// </summary>
        private void ConstructInvoicesDataGridView()
        {
            string[] invoicesColumns = { "ID", "InvoiceDate", "Supplier", "InvoiceNumber", "InvoiceNetAmountAtCost", "InvoiceNote", "IsDirty" };

            foreach (var I in invoicesColumns)
            {
                if (!I.StartsWith("Is"))
                {
                    var textBox = new DataGridViewTextBoxColumn
                    {
                        Name = I,
                        HeaderText = TextFormat.AddSpacesToSentence(I, false),
                        ValueType = typeof(string),
                        SortMode = DataGridViewColumnSortMode.NotSortable,
                        MaxInputLength = 32
                    };

                    if (I.Contains("ID")) textBox.Visible = false;
                    if (I == "Supplier") textBox.MaxInputLength = 64;

                    invoicesDataGridView.Columns.Add(textBox);
                }
                else
                {
                    var checkBox = new DataGridViewCheckBoxColumn
                    {
                        Name = I,
                        ValueType = typeof(bool),
                        Visible = false,
                        SortMode = DataGridViewColumnSortMode.NotSortable
                    };

                    invoicesDataGridView.Columns.Add(checkBox);
                }
            }
        }

        /// <summary>
        /// KeyDown handler for the comments box that turns Ctrl+A into select-all.
        /// </summary>
        private void CheckForKeyCommand(object sender, KeyEventArgs e)
        {
            if (!e.Control || e.KeyCode != Keys.A) return;
            commentsTextBox.SelectionStart = 0;
            commentsTextBox.SelectionLength = commentsTextBox.Text.Length;
            // Marking the key handled and suppressing the key press stops the keystroke from being
            // handled further as ordinary input.
            e.Handled = true;
            e.SuppressKeyPress = true;
        }

        /// <summary>
        /// Updates the comments group box caption with the remaining character count and turns it
        /// dark red near the limit.
        /// </summary>
        private void DisplayRemainingCommentCharacterCount(object sender, EventArgs e)
        {
            // The cast avoids integer division. With MaxLength 500 and 400 characters typed, the
            // ratio is 0.8, so the text turns red. new Color() is Color.Empty.
            commentsGroupBox.ForeColor = (double)commentsTextBox.TextLength / commentsTextBox.MaxLength >= 0.8 ?
                Color.DarkRed : new Color();

            // Continuing that example, the caption reads "Comments (Characters Remaining: 100)".
            commentsGroupBox.Text = @"Comments (Characters Remaining: " + (commentsTextBox.MaxLength - commentsTextBox.TextLength) + ")";
        }

        /// <summary>
        /// Leave handler that decides whether the comment changed since the box was entered.
        /// </summary>
        private void CheckForTextChangeOnLeave(object sender, EventArgs e)
        {
            if (commentsTextBox.Text == _beginningCellValue) return;

            // Clearing the comment counts as no change only while the checkbox Tag is null. With a
            // Tag set, emptying the box marks the comment and form dirty.
            if (commentsTextBox.Text.Trim() == string.Empty && isCommentDirtyCheckBox.Tag == null)
                isCommentDirtyCheckBox.Checked = false;
            else
            {
                isCommentDirtyCheckBox.Checked = true;
                _isFormDirty = true;
            }
        }

        private void ToggleCommentsEvents(bool enable = true)
        {
            if (enable)
            {
                commentsTextBox.Enter += StoreBeginningTextBoxValue;
                commentsTextBox.KeyDown += CheckForKeyCommand;
                commentsTextBox.Leave += CheckForTextChangeOnLeave;
            }
            else
            {
                commentsTextBox.Enter -= StoreBeginningTextBoxValue;
                commentsTextBox.KeyDown -= CheckForKeyCommand;
                commentsTextBox.Leave -= CheckForTextChangeOnLeave;
            }
        }

        /// <summary>
        /// Validating handler shared by the seven day boxes and the total box. It normalizes the
        /// entered number, then recomputes the weekly total from the seven day boxes.
        /// </summary>
        private void ValidateWeeklySales(object sender, CancelEventArgs e)
        {
            var weeklySalesTextBox = (TextBox)sender;

            // An unchanged value skips all work, so the field is neither reformatted nor marked
            // dirty.
            if (_beginningCellValue == weeklySalesTextBox.Text) return;
               
            if (weeklySalesTextBox.Text != string.Empty)
            {
                // TryParse uses the current culture. Cancel is never set, so focus moves on even
                // after the error message.
                if (double.TryParse(weeklySalesTextBox.Text.Trim(), out var value))
                {
                    isWeeklySalesDirtyCheckBox.Checked = true;
                    _isFormDirty = true;
                    // The value is rounded to two places and formatted with grouping, so
                    // "1234.567" becomes "1,234.57".
                    weeklySalesTextBox.Text = Math.Round(value, 2).ToString("N", new CultureInfo("en-US"));
                    // A value that rounds to zero, such as "0.001", is cleared rather than shown
                    // as "0.00".
                    if (weeklySalesTextBox.Text == "0.00") weeklySalesTextBox.Text = string.Empty;
                }
                else
                {
                    MessageBox.Show(@"The value must be numeric.", @"Input Must be Numeric");
                    weeklySalesTextBox.Text = string.Empty;
                }
            }

            // A non-null Tag makes any edit to these fields mark them dirty, even one that left
            // the field empty.
            if (isWeeklySalesDirtyCheckBox.Tag != null)
            {
                isWeeklySalesDirtyCheckBox.Checked = true;
                _isFormDirty = true;
            }

            // Empty text boxes are skipped so we don't get a FormatException. Non numeric
            // input has already been cleared above.
            double totalWeeklySales = 0;
            // Only the day boxes are summed, so when the total box itself is validated its typed
            // value is replaced by this sum below.
            if (sundayWeeklySalesTextBox.Text != string.Empty) totalWeeklySales += double.Parse(sundayWeeklySalesTextBox.Text);
            if (mondayWeeklySalesTextBox.Text != string.Empty) totalWeeklySales += double.Parse(mondayWeeklySalesTextBox.Text);
            if (tuesdayWeeklySalesTextBox.Text != string.Empty) totalWeeklySales += double.Parse(tuesdayWeeklySalesTextBox.Text);
            if (wednesdayWeeklySalesTextBox.Text != string.Empty) totalWeeklySales += double.Parse(wednesdayWeeklySalesTextBox.Text);
            if (thursdayWeeklySalesTextBox.Text != string.Empty) totalWeeklySales += double.Parse(thursdayWeeklySalesTextBox.Text);
            if (fridayWeeklySalesTextBox.Text != string.Empty) totalWeeklySales += double.Parse(fridayWeeklySalesTextBox.Text);
            if (saturdayWeeklySalesTextBox.Text != string.Empty) totalWeeklySales += double.Parse(saturdayWeeklySalesTextBox.Text);

            // Any non-zero sum, including a negative one, is shown. For example, 800 and 700 give
            // "1,500.00".
            if (Math.Abs(totalWeeklySales) > 0)
                totalWeeklySalesTextBox.Text = totalWeeklySales.ToString("N", new CultureInfo("en-US"));
            else
            {
                // When the sum is zero, the dirty flag is cleared only if the Tag is null. With a
                // Tag and an empty field, the form is marked dirty.
                if (isWeeklySalesDirtyCheckBox.Tag == null)
                    isWeeklySalesDirtyCheckBox.Checked = false;
                else if (isWeeklySalesDirtyCheckBox.Tag != null && weeklySalesTextBox.Text == string.Empty)
                {
                    isWeeklySalesDirtyCheckBox.Checked = true;
                    _isFormDirty = true;
                }

                // A zero total is shown as an empty box, matching how zero day values are cleared.
                totalWeeklySalesTextBox.Text = string.Empty;
            }
        }

        /// <summary>
        /// Attaches the Enter and Validating handlers for every weekly sales box, including the
        /// total, or detaches them when enable is false. Like the other toggles, it must be paired
        /// so handlers are not added twice.
        /// </summary>
        private void ToggleWeeklySalesEvents(bool enable = true)
        {
            if (enable)
            {
                sundayWeeklySalesTextBox.Enter += StoreBeginningTextBoxValue;
                sundayWeeklySalesTextBox.Validating += ValidateWeeklySales;
                mondayWeeklySalesTextBox.Enter += StoreBeginningTextBoxValue;
                mondayWeeklySalesTextBox.Validating += ValidateWeeklySales;
                tuesdayWeeklySalesTextBox.Enter += StoreBeginningTextBoxValue;
                tuesdayWeeklySalesTextBox.Validating += ValidateWeeklySales;
                wednesdayWeeklySalesTextBox.Enter += StoreBeginningTextBoxValue;
                wednesdayWeeklySalesTextBox.Validating += ValidateWeeklySales;
                thursdayWeeklySalesTextBox.Enter += StoreBeginningTextBoxValue;
                thursdayWeeklySalesTextBox.Validating += ValidateWeeklySales;
                fridayWeeklySalesTextBox.Enter += StoreBeginningTextBoxValue;
                fridayWeeklySalesTextBox.Validating += ValidateWeeklySales;
                saturdayWeeklySalesTextBox.Enter += StoreBeginningTextBoxValue;
                saturdayWeeklySalesTextBox.Validating += ValidateWeeklySales;
                totalWeeklySalesTextBox.Enter += StoreBeginningTextBoxValue;
                totalWeeklySalesTextBox.Validating += ValidateWeeklySales;
            }
            else
            {

                sundayWeeklySalesTextBox.Enter -= StoreBeginningTextBoxValue;
                sundayWeeklySalesTextBox.Validating -= ValidateWeeklySales;
                mondayWeeklySalesTextBox.Enter -= StoreBeginningTextBoxValue;
                mondayWeeklySalesTextBox.Validating -= ValidateWeeklySales;
                tuesdayWeeklySalesTextBox.Enter -= StoreBeginningTextBoxValue;
                tuesdayWeeklySalesTextBox.Validating -= ValidateWeeklySales;
                wednesdayWeeklySalesTextBox.Enter -= StoreBeginningTextBoxValue;
                wednesdayWeeklySalesTextBox.Validating -= ValidateWeeklySales;
                thursdayWeeklySalesTextBox.Enter -= StoreBeginningTextBoxValue;
                thursdayWeeklySalesTextBox.Validating -= ValidateWeeklySales;
                fridayWeeklySalesTextBox.Enter -= StoreBeginningTextBoxValue;
                fridayWeeklySalesTextBox.Validating -= ValidateWeeklySales;
                saturdayWeeklySalesTextBox.Enter -= StoreBeginningTextBoxValue;
                saturdayWeeklySalesTextBox.Validating -= ValidateWeeklySales;
                totalWeeklySalesTextBox.Enter -= StoreBeginningTextBoxValue;
                totalWeeklySalesTextBox.Validating -= ValidateWeeklySales;
            }
        }

        /// <summary>
        /// Same flow as ValidateWeeklySales for the taxable boxes. It normalizes the edited box,
        /// sets isTaxableDirtyCheckBox and the form's dirty flag, and sums the seven day boxes into
        /// totalTaxableTextBox.
        /// </summary>
        private void ValidateTaxableFields(object sender, CancelEventArgs e)
        {
            var taxableTextBox = (TextBox) sender;

            // An unchanged value returns early, so neither formatting nor dirty flags are touched.
            if (_beginningCellValue == taxableTextBox.Text) return;

            if (taxableTextBox.Text != string.Empty)
            {
                if (double.TryParse(taxableTextBox.Text.Trim(), out var value))
                {
                    isTaxableDirtyCheckBox.Checked = true;
                    _isFormDirty = true;
                    taxableTextBox.Text = Math.Round(value, 2).ToString("N", new CultureInfo("en-US"));
                    if (taxableTextBox.Text == "0.00") taxableTextBox.Text = string.Empty;
                }
                else
                {
                    MessageBox.Show(@"The value must be numeric.", @"Input Must be Numeric");
                    taxableTextBox.Text = string.Empty;
                }
            }

            if (isTaxableDirtyCheckBox.Tag != null)
            {
                isTaxableDirtyCheckBox.Checked = true;
                _isFormDirty = true;
            }

            // Empty text boxes are skipped so we don't get a FormatException. Non numeric
            // input has already been cleared above.
            double total = 0;
            // double.Parse is safe here only because every non-empty box has already been through
            // this handler. A box that failed to parse was cleared, so empty boxes are skipped
            // rather than parsed.
            if (sundayTaxableTextBox.Text != string.Empty) total += double.Parse(sundayTaxableTextBox.Text);
            if (mondayTaxableTextBox.Text != string.Empty) total += double.Parse(mondayTaxableTextBox.Text);
            if (tuesdayTaxableTextBox.Text != string.Empty) total += double.Parse(tuesdayTaxableTextBox.Text);
            if (wednesdayTaxableTextBox.Text != string.Empty) total += double.Parse(wednesdayTaxableTextBox.Text);
            if (thursdayTaxableTextBox.Text != string.Empty) total += double.Parse(thursdayTaxableTextBox.Text);
            if (fridayTaxableTextBox.Text != string.Empty) total += double.Parse(fridayTaxableTextBox.Text);
            if (saturdayTaxableTextBox.Text != string.Empty) total += double.Parse(saturdayTaxableTextBox.Text);

            // A zero sum clears the total box, and the dirty flag then depends on the Tag, exactly
            // as for weekly sales.
            if (Math.Abs(total) > 0)
                totalTaxableTextBox.Text = total.ToString("N", new CultureInfo("en-US"));
            else
            {
                if (isTaxableDirtyCheckBox.Tag == null)
                    isTaxableDirtyCheckBox.Checked = false;
                else if (isTaxableDirtyCheckBox.Tag != null && taxableTextBox.Text == string.Empty)
                {
                    isTaxableDirtyCheckBox.Checked = true;
                    _isFormDirty = true;
                }

                totalTaxableTextBox.Text = string.Empty;
            }
        }
    }
}
