/*
 * Keeps the add/modify form for one week-ending record in step with the database and with the
 * user's edits. InitializeForm bolds the saved dates in the calendar, loads the name lists, wires
 * each section's handlers and builds the grids. Picking a bolded date in the calendar runs
 * ValidateDateChanged, which can offer to save pending edits before it calls ClearFormState and
 * then LoadDate. ClearFormState and NormalizeApcTables detach handlers around bulk changes, so
 * clearing or repairing cells does not re-run validation, and then attach them once each. The
 * fields _isFormDirty, _currentActiveDate, _isModifyingRecord, _beginningCellValue and
 * _adSpecialIndex carry state between these steps.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using AdvertisingProfitControlData;
using DataTableParsingEngine;

namespace AdvertsingProfitControl
{
    public partial class NewModifyRecord : Form
    {
        #region Column Positions

        /// <summary>
        /// Cell positions in the Projections and Actual Sales grids that ConstructApcDataGridViews
        /// builds: ID, AdItem, Sold, SalePrice, TotalSales, Cost, ProfitReturn, TotalProfitReturn,
        /// then the check boxes IsHeader, IsMember and IsDirty.
        /// </summary>
        private enum ProjectionsColumns
        {
            Product = 1,
            Quantity = 2,
            Dollars = 3,
            Exceptions = 5,
            /// <summary>
            /// ClearRow uses this as a boundary: cells before position 8 are blanked with an empty
            /// string, and cells from 8 on are set to false as check boxes.
            /// </summary>
            Taxable = 8
        }

        /// <summary>
        /// Positions of the Actual Sales cells that NormalizeApcTables copies over from the
        /// Projections grid; they hold the same numbers as the matching ProjectionsColumns members,
        /// because both grids share one layout.
        /// </summary>
        private enum ActualSalesColumns
        {
            Quantity = 2,
            Dollars = 3,
            Exceptions = 5
        }

        /// <summary>
        /// Cell positions in the Inventory grid: ID, AdItem, BeginningInventory, Received, Total,
        /// EndingInventory, then the check boxes IsHeader, IsMember and IsDirty.
        /// </summary>
        private enum InventoryColumns
        {
            Product = 1,
            /// <summary>
            /// In ClearRow, Inventory cells before position 6 are blanked with an empty string, and
            /// cells from 6 on are set to false.
            /// </summary>
            IsFreeTransfer = 6
        }

        #endregion

        #region GUI Events

        /// <summary>
        /// Attaches (enable true) or detaches (false) the Enter and Validating handlers of the
        /// eight Taxable boxes, Sunday through Saturday plus the total. Calls must alternate, as
        /// ClearFormState does: two attaches in a row would make each handler run twice per event,
        /// because += on an event does not check for duplicates.
        /// </summary>
        private void ToggleTaxableEvents(bool enable = true)
        {
            if (enable)
            {
                sundayTaxableTextBox.Enter += StoreBeginningTextBoxValue;
                sundayTaxableTextBox.Validating += ValidateTaxableFields;

                mondayTaxableTextBox.Enter += StoreBeginningTextBoxValue;
                mondayTaxableTextBox.Validating += ValidateTaxableFields;

                tuesdayTaxableTextBox.Enter += StoreBeginningTextBoxValue;
                tuesdayTaxableTextBox.Validating += ValidateTaxableFields;

                wednesdayTaxableTextBox.Enter += StoreBeginningTextBoxValue;
                wednesdayTaxableTextBox.Validating += ValidateTaxableFields;

                thursdayTaxableTextBox.Enter += StoreBeginningTextBoxValue;
                thursdayTaxableTextBox.Validating += ValidateTaxableFields;

                fridayTaxableTextBox.Enter += StoreBeginningTextBoxValue;
                fridayTaxableTextBox.Validating += ValidateTaxableFields;

                saturdayTaxableTextBox.Enter += StoreBeginningTextBoxValue;
                saturdayTaxableTextBox.Validating += ValidateTaxableFields;

                totalTaxableTextBox.Enter += StoreBeginningTextBoxValue;
                totalTaxableTextBox.Validating += ValidateTaxableFields;
            }
            else
            {
                sundayTaxableTextBox.Enter -= StoreBeginningTextBoxValue;
                sundayTaxableTextBox.Validating -= ValidateTaxableFields;

                mondayTaxableTextBox.Enter -= StoreBeginningTextBoxValue;
                mondayTaxableTextBox.Validating -= ValidateTaxableFields;

                tuesdayTaxableTextBox.Enter -= StoreBeginningTextBoxValue;
                tuesdayTaxableTextBox.Validating -= ValidateTaxableFields;

                wednesdayTaxableTextBox.Enter -= StoreBeginningTextBoxValue;
                wednesdayTaxableTextBox.Validating -= ValidateTaxableFields;

                thursdayTaxableTextBox.Enter -= StoreBeginningTextBoxValue;
                thursdayTaxableTextBox.Validating -= ValidateTaxableFields;

                fridayTaxableTextBox.Enter -= StoreBeginningTextBoxValue;
                fridayTaxableTextBox.Validating -= ValidateTaxableFields;

                saturdayTaxableTextBox.Enter -= StoreBeginningTextBoxValue;
                saturdayTaxableTextBox.Validating -= ValidateTaxableFields;

                totalTaxableTextBox.Enter -= StoreBeginningTextBoxValue;
                totalTaxableTextBox.Validating -= ValidateTaxableFields;
            }
        }

        /// <summary>
        /// Validating handler for the four cost analysis boxes. A numeric entry is rounded and
        /// reformatted and marks the section and the form dirty. A non-numeric entry is rejected
        /// with a message. An empty box is handled by whether the section was ever loaded. e.Cancel
        /// is never set, so focus always leaves the box.
        /// </summary>
        private void ValidateCostAnalysisValues(object sender, System.ComponentModel.CancelEventArgs e)
        {
            TextBox textBox = (TextBox)sender;

            // An unchanged value returns before any formatting or dirty marking, so tabbing
            // through a box does not flag the record as edited.
            if (_beginningCellValue == textBox.Text) return;

            if (textBox.Text != string.Empty)
            {
                double result;
                // The text is trimmed before parsing, so " 12.5 " is accepted the same as "12.5".
                if (double.TryParse(textBox.Text.Trim(), out result))
                {
                    isCostAnalysisDirtyCheckBox.Checked = true;
                    _isFormDirty = true;

                    // Rounds to two places and formats with US group separators. For example,
                    // 1234.567 becomes 1234.57 and is shown as "1,234.57".
                    textBox.Text = Math.Round(result, 2).ToString("N", new CultureInfo("en-US"));

                    // A value that rounds to zero, such as 0.004, is shown as an empty box rather
                    // than "0.00". The dirty flags set just above stay set.
                    if (textBox.Text == "0.00") textBox.Text = string.Empty;
                }
                else
                {
                    // The bad text is cleared after the message, so the box never keeps a
                    // non-numeric value.
                    MessageBox.Show("The value must be numeric.", "Input Must be Numeric");
                    textBox.Text = string.Empty;
                }
            }
            else
            {
                if (isCostAnalysisDirtyCheckBox.Tag == null) // never loaded data
                {
                    // The flag is true when the box named here is empty, and in that case the
                    // dirty box is unchecked and the checks stop. The sender is one of these four
                    // boxes and is empty in this branch, so one of the checks matches it.
                    // _isFormDirty is left as it was.
                    bool shouldDirtyCheckBoxBeChecked = salesPerManHourTextBox.Text.Trim() == string.Empty;

                    if (shouldDirtyCheckBoxBeChecked)
                    {
                        isCostAnalysisDirtyCheckBox.Checked = false;
                        return;
                    }

                    shouldDirtyCheckBoxBeChecked = salaryPercentageTextBox.Text.Trim() == string.Empty;

                    if (shouldDirtyCheckBoxBeChecked)
                    {
                        isCostAnalysisDirtyCheckBox.Checked = false;
                        return;
                    }

                    shouldDirtyCheckBoxBeChecked = salaryDollarsTextBox.Text.Trim() == string.Empty;

                    if (shouldDirtyCheckBoxBeChecked)
                    {
                        isCostAnalysisDirtyCheckBox.Checked = false;
                        return;
                    }

                    shouldDirtyCheckBoxBeChecked = suppliesTextBox.Text.Trim() == string.Empty;
                    if (shouldDirtyCheckBoxBeChecked)
                    {
                        isCostAnalysisDirtyCheckBox.Checked = false;
                    }
                }
                else if (isCostAnalysisDirtyCheckBox.Tag != null && textBox.Text == string.Empty)
                {
                    // Once the section has been loaded (its Tag is set), emptying a box removes a
                    // stored value, so the section and the form count as changed.
                    isCostAnalysisDirtyCheckBox.Checked = true;
                    _isFormDirty = true;
                }
            }
        }

        /// <summary>
        /// Same attach/detach pairing as ToggleTaxableEvents, for the four cost analysis boxes. The
        /// Enter handler is attached before Validating, and both run for each box on the same focus
        /// pass.
        /// </summary>
        private void ToggleCostAnalysisEvents(bool enable = true)
        {
            if (enable)
            {
                salesPerManHourTextBox.Enter += StoreBeginningTextBoxValue;
                salesPerManHourTextBox.Validating += ValidateCostAnalysisValues;

                salaryPercentageTextBox.Enter += StoreBeginningTextBoxValue;
                salaryPercentageTextBox.Validating += ValidateCostAnalysisValues;

                salaryDollarsTextBox.Enter += StoreBeginningTextBoxValue;
                salaryDollarsTextBox.Validating += ValidateCostAnalysisValues;

                suppliesTextBox.Enter += StoreBeginningTextBoxValue;
                suppliesTextBox.Validating += ValidateCostAnalysisValues;
            }
            else
            {
                salesPerManHourTextBox.Enter -= StoreBeginningTextBoxValue;
                salesPerManHourTextBox.Validating -= ValidateCostAnalysisValues;

                salaryPercentageTextBox.Enter -= StoreBeginningTextBoxValue;
                salaryPercentageTextBox.Validating -= ValidateCostAnalysisValues;

                salaryDollarsTextBox.Enter -= StoreBeginningTextBoxValue;
                salaryDollarsTextBox.Validating -= ValidateCostAnalysisValues;

                suppliesTextBox.Enter -= StoreBeginningTextBoxValue;
                suppliesTextBox.Validating -= ValidateCostAnalysisValues;
            }
        }

        #endregion

        #region Windows Form Events

        /// <summary>
        /// DateChanged handler for the week-ending calendar. Bolded dates are ones with a saved
        /// WeekEndingDate and switch the form into modify mode. Other dates only move the add-mode
        /// date, and only while no record is loaded.
        /// </summary>
        private void ValidateDateChanged(object sender, DateRangeEventArgs e)
        {
            // Setting SelectionStart in code raises DateChanged again. The Cancel branch below
            // does this, so this early return keeps that revert from re-entering the save prompt.
            if (e.Start == _currentActiveDate) return;

            if (!weekEndingCalendar.BoldedDates.Contains(e.Start))
            {
                // Once a record has been loaded, picking an unbolded date leaves
                // _currentActiveDate and the title as they are. The calendar selection still
                // moves.
                if (!_isModifyingRecord)
                {
                    _currentActiveDate = e.Start;
                    Text = "Add New Record (Current Record: " + e.Start.ToString("d") + ")";
                }
            }
            else
            {
                // Only a dirty form prompts. Choosing No goes on to load the new date, and the
                // unsaved edits are dropped by ClearFormState.
                if (_isFormDirty)
                {
                    DialogResult dialogResult = MessageBox.Show("Would you like to save the " +
                            "changes you have made to this record?", "Changes Detected",
                            MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

                    if (dialogResult == DialogResult.Yes)
                    {
                        // If the save fails, the method returns before clearing. The current
                        // record's edits stay on screen and _currentActiveDate is unchanged.
                        if (SaveRecords())
                        {
                            informationLabel.Text = "Saved all changes successfully." +
                                Environment.NewLine;
                        }
                        else
                        {
                            errorLabel.Text = "Failed to save all changes." +
                                Environment.NewLine;
                            return;
                        }
                    }
                    else if (dialogResult == DialogResult.Cancel)
                    {
                        // Puts the calendar back on the record still shown, so the selection
                        // matches the data in the form.
                        weekEndingCalendar.SelectionStart = _currentActiveDate;
                        return;
                    }
                }

                // The date is recorded before LoadDate runs, because LoadDate shows
                // _currentActiveDate in its progress message.
                _currentActiveDate = e.Start;
                Text = "Modify Record (Current Record: " + e.Start.ToString("d") + ")";
                addRecordButton.Text = "Update Record";

                // Clearing first detaches and re-attaches every section's handlers and resets the
                // Tags and dirty flags. The Load calls then start from an empty form.
                ClearFormState();
                LoadDate(e.Start);
            }
        }

        /// <summary>
        /// Selects the Saturday on or after the given date, moved weeksAhead whole weeks later. For
        /// example, a Wednesday with weeksAhead 1 adds 3 + 7 = 10 days, landing on the Saturday of
        /// the following week. _currentActiveDate is not changed here.
        /// </summary>
        private void SetNewRecordDate(DateTime date, int weeksAhead = 0)
        {
            // Detached so this programmatic selection does not go through the save prompt and the
            // record-loading logic in ValidateDateChanged.
            weekEndingCalendar.DateChanged -= ValidateDateChanged;

            switch (date.DayOfWeek)
            {
                case DayOfWeek.Sunday:
                    // Each case adds the days left until Saturday (Sunday 6, down to Saturday 0),
                    // plus seven days for each week ahead.
                    weekEndingCalendar.SelectionStart = date.AddDays(6 + weeksAhead * 7); // Add 6 days to get to the Saturday
                    break;
                case DayOfWeek.Monday:
                    weekEndingCalendar.SelectionStart = date.AddDays(5 + weeksAhead * 7); // Add 5 days to get to the Saturday
                    break;
                case DayOfWeek.Tuesday:
                    weekEndingCalendar.SelectionStart = date.AddDays(4 + weeksAhead * 7);
                    break;
                case DayOfWeek.Wednesday:
                    weekEndingCalendar.SelectionStart = date.AddDays(3 + weeksAhead * 7);
                    break;
                case DayOfWeek.Thursday:
                    weekEndingCalendar.SelectionStart = date.AddDays(2 + weeksAhead * 7);
                    break;
                case DayOfWeek.Friday:
                    weekEndingCalendar.SelectionStart = date.AddDays(1 + weeksAhead * 7);
                    break;
                case DayOfWeek.Saturday:
                    weekEndingCalendar.SelectionStart = date.AddDays(weeksAhead * 7);
                    break;
                default:
                    return;
            }

            // Re-attached only after one of the seven named cases has run.
            weekEndingCalendar.DateChanged += ValidateDateChanged;
        }

        #endregion

        #region Public Functions

        /// <summary>
        /// One-time setup that must run before the form is used. ClearFormState relies on the two
        /// _usedAdItems lists created here. The dirty logic relies on the Toggle methods running
        /// only once each at this point, since a second call would attach the handlers twice.
        /// </summary>
        public void InitializeForm()
        {
            DataGridViewHeaderCell cell = projectionsDataGridView.TopLeftHeaderCell;
            var adContext = new AdvertisingProfitControlDbContext();

            // Every saved week-ending date is bolded. ValidateDateChanged treats a bolded date as
            // an existing record to modify.
            weekEndingCalendar.BoldedDates = adContext.WeekEndingDates.Select(zdate => zdate.EndingDate).ToArray();
            weekEndingCalendar.DateChanged += ValidateDateChanged;

            // Ad item names replace the list, while supplier and ad special names are appended to
            // theirs. Calling this twice would therefore duplicate the supplier and ad special
            // entries.
            _adItemCollection = adContext.AdItems.Select(x => x.Name).ToList();
            _supplierCollection.AddRange(adContext.Suppliers.Select(x => x.Name).ToArray());
            _adSpecialList.AddRange(adContext.AdSpecials.Select(x => x.Name).ToArray());

            // Two lists of used ad items, at slots 0 and 1. ClearFormState empties both, so it
            // needs them created here first.
            _usedAdItems[0] = new List<string>();
            _usedAdItems[1] = new List<string>();

            commentsTextBox.TextChanged += DisplayRemainingCommentCharacterCount;
            // The comments box starts empty, so the whole MaxLength is shown as remaining.
            commentsGroupBox.Text = "Comments (Characters Remaining: " + commentsTextBox.MaxLength.ToString() + ")";

            insertAdSepecialRowButton.Text = "Insert Ad Row ▼";

            // The three grid sections get their handlers before ConstructApcDataGridViews builds
            // the grids, and the invoices section the same way before its grid is built.
            ToggleProjectionTableEvents();
            ToggleInventoryEvents();
            ToggleActualSalesEvents();
            ConstructApcDataGridViews();

            ToggleInvoicesEvents();
            ConstructInvoicesDataGridView();

            ToggleCommentsEvents();
            ToggleWeeklySalesEvents();
            ToggleTaxableEvents();
            ToggleCostAnalysisEvents();
        }

        #endregion

        #region Private Functions

        /// <summary>
        /// Returns every section to an empty, never-loaded state. All handlers are detached first,
        /// so the cleared values do not trigger validation or dirty marking, and each one is
        /// attached exactly once at the end.
        /// </summary>
        private void ClearFormState()
        {
            ToggleProjectionTableEvents(false);
            ToggleInventoryEvents(false);
            ToggleActualSalesEvents(false);
            ToggleInvoicesEvents(false);
            ToggleCommentsEvents(false);
            ToggleWeeklySalesEvents(false);
            ToggleTaxableEvents(false);
            ToggleCostAnalysisEvents(false);

            // Rows.Clear leaves the grid's new-row placeholder when users can add rows. Row 0 is
            // that placeholder, and it gets the row number "1" in its header.
            projectionsDataGridView.Rows.Clear();
            projectionsDataGridView.Rows[0].HeaderCell.Value = "1";
            inventoryDataGridView.Rows.Clear();
            inventoryDataGridView.Rows[0].HeaderCell.Value = "1";
            actualSalesDataGridView.Rows.Clear();
            actualSalesDataGridView.Rows[0].HeaderCell.Value = "1";

            // -1 means no ad special row is known. NormalizeApcTables sets it again when it finds
            // one.
            _adSpecialIndex = -1;
            _beginningCellValue = string.Empty;
            _isFormDirty = false;
            _usedAdItems[0].Clear();
            _usedAdItems[1].Clear();

            errorLabel.Text = string.Empty;
            // Red is put back as the error label's colour whenever the form is cleared.
            errorLabel.ForeColor = System.Drawing.Color.Red;

            invoicesDataGridView.Rows.Clear();

            isCommentDirtyCheckBox.Checked = false;
            isCommentDirtyCheckBox.Text = "IsCommentDirty";
            // A null Tag marks a section as never loaded. For cost analysis,
            // ValidateCostAnalysisValues reads this to choose between unchecking and checking the
            // dirty box.
            isCommentDirtyCheckBox.Tag = null;
            commentsTextBox.Text = string.Empty;
            commentsGroupBox.Text = "Comments (Characters Remaining: " + commentsTextBox.MaxLength.ToString() + ")";

            isWeeklySalesDirtyCheckBox.Checked = false;
            isWeeklySalesDirtyCheckBox.Text = "IsWeeklySalesDirty";
            isWeeklySalesDirtyCheckBox.Tag = null;
            sundayWeeklySalesTextBox.Text = string.Empty;
            mondayWeeklySalesTextBox.Text = string.Empty;
            tuesdayWeeklySalesTextBox.Text = string.Empty;
            wednesdayWeeklySalesTextBox.Text = string.Empty;
            thursdayWeeklySalesTextBox.Text = string.Empty;
            fridayWeeklySalesTextBox.Text = string.Empty;
            saturdayWeeklySalesTextBox.Text = string.Empty;
            totalWeeklySalesTextBox.Text = string.Empty;

            isTaxableDirtyCheckBox.Checked = false;
            isTaxableDirtyCheckBox.Text = "IsTaxableDirty";
            isTaxableDirtyCheckBox.Tag = null;
            sundayTaxableTextBox.Text = string.Empty;
            mondayTaxableTextBox.Text = string.Empty;
            tuesdayTaxableTextBox.Text = string.Empty;
            wednesdayTaxableTextBox.Text = string.Empty;
            thursdayTaxableTextBox.Text = string.Empty;
            fridayTaxableTextBox.Text = string.Empty;
            saturdayTaxableTextBox.Text = string.Empty;
            totalTaxableTextBox.Text = string.Empty;

            isCostAnalysisDirtyCheckBox.Checked = false;
            isCostAnalysisDirtyCheckBox.Text = "IsCostAnalysisDirty";
            isCostAnalysisDirtyCheckBox.Tag = null;
            salesPerManHourTextBox.Text = string.Empty;
            salaryPercentageTextBox.Text = string.Empty;
            salaryDollarsTextBox.Text = string.Empty;
            suppliesTextBox.Text = string.Empty;

            // Handlers are re-attached in the same order they were detached, once each, to keep
            // the attach/detach pairs balanced.
            ToggleProjectionTableEvents();
            ToggleInventoryEvents();
            ToggleActualSalesEvents();
            ToggleInvoicesEvents();
            ToggleCommentsEvents();
            ToggleWeeklySalesEvents();
            ToggleTaxableEvents();
            ToggleCostAnalysisEvents();
        }

        /// <summary>
        /// Blanks one row at the same index in the Projections, Actual Sales and Inventory grids,
        /// keeping each grid's product cell. The index must exist in all three grids.
        /// </summary>
        private void ClearRow(int rowIndex)
        {
            // The Actual Sales cell is found by the Projections cell's column index, so both grids
            // need at least as many cells as the Projections row.
            foreach (DataGridViewCell cell in projectionsDataGridView.Rows[rowIndex].Cells)
            {
                // The product name is kept, so the row stays tied to its ad item.
                if (cell.ColumnIndex == (int)ProjectionsColumns.Product) continue;

                DataGridViewCell salesCell = actualSalesDataGridView.Rows[rowIndex].Cells[cell.ColumnIndex];

                // For example, a cell at position 3 becomes an empty string and a cell at position
                // 9 becomes false. Position 0 is blanked as well.
                if (cell.ColumnIndex < (int)ProjectionsColumns.Taxable)
                {
                    cell.Value = string.Empty;
                    salesCell.Value = string.Empty;
                }
                else
                {
                    cell.Value = false;
                    salesCell.Value = false;
                }
            }

            // Same rule for Inventory, with position 6 as the first check-box cell.
            foreach (DataGridViewCell cell in inventoryDataGridView.Rows[rowIndex].Cells)
            {
                if (cell.ColumnIndex == (int)InventoryColumns.Product) continue;

                if (cell.ColumnIndex < (int)InventoryColumns.IsFreeTransfer)
                {
                    cell.Value = string.Empty;
                }
                else
                {
                    cell.Value = false;
                }
            }
        }

        /// <summary>
        /// Repairs the three ad grids when their row counts differ. It pads each shorter grid row
        /// by row against the longest one, copies product names across, and marks the touched rows
        /// as pending edits. Handlers are detached during the repair, so the writes here are not
        /// validated.
        /// </summary>
        private void NormalizeApcTables()
        {
            projectionsDataGridView.CellEnter -= StoreBeginningCellValue;
            inventoryDataGridView.CellEnter -= StoreBeginningCellValue;
            actualSalesDataGridView.CellEnter -= StoreBeginningCellValue;

            projectionsDataGridView.RowLeave -= UpdateUsedAdItemCollectionOnRowLeave;
            inventoryDataGridView.RowLeave -= UpdateUsedAdItemCollectionOnRowLeave;
            actualSalesDataGridView.RowLeave -= UpdateUsedAdItemCollectionOnRowLeave;

            projectionsDataGridView.CellValidating -= ValidateSalesDataGridViewCellContents;
            inventoryDataGridView.CellValidating -= ValidateInventoryCellContents;
            actualSalesDataGridView.CellValidating -=
                ValidateSalesDataGridViewCellContents;

            projectionsDataGridView.RowValidating -= ValidateProjectedRow;
            inventoryDataGridView.RowValidating -= ValidateInventoryRow;
            actualSalesDataGridView.RowValidating -= ValidateActualSalesRow;

            // The error label announces the repair, and the information label is cleared. It is
            // set to "Tables balanced." when the loop ends.
            informationLabel.Text = string.Empty;
            errorLabel.Text = "Tables unbalanced, attempting repairs.";

            // Picks the grid with the most rows as the reference. On equal counts, the later grid
            // in the comparison wins: Inventory over Projections, then Actual Sales over both.
            DataGridView dataGridView = projectionsDataGridView.RowCount > inventoryDataGridView.RowCount
                ? projectionsDataGridView : inventoryDataGridView;

            dataGridView = dataGridView.RowCount > actualSalesDataGridView.RowCount ? dataGridView : actualSalesDataGridView;

            // The target count is taken once. Each grid's RowCount is checked again on every pass,
            // so a grid stops being changed as soon as it reaches this count.
            int rowCountMax = dataGridView.RowCount;
            var rowParser = new RowParser();

            // The ad special index is taken from the reference grid at the row where RowParser
            // reports an ad special row. If none is found, _adSpecialIndex keeps its current
            // value.
            for (int row = 0; row < rowCountMax; row++)
            {
                if (rowParser.GetRowAttribute(dataGridView.Rows[row]) ==
                    RowParser.RowAttribute.AdSpecialRow)
                {
                    _adSpecialIndex = row;
                }

                if (rowCountMax != projectionsDataGridView.RowCount)
                {
                    // Past the end of this grid, a blank row is inserted one place before index
                    // row, which puts it ahead of the grid's last row. For a mismatched product
                    // name, a blank row is appended instead.
                    if (row >= projectionsDataGridView.RowCount)
                    {
                        projectionsDataGridView.Rows.Insert(row - 1, new object[0]);
                    }
                    else if (!Equals(projectionsDataGridView.Rows[row].Cells[(int)ProjectionsColumns.Product].EditedFormattedValue,
                        dataGridView.Rows[row].Cells[(int)ProjectionsColumns.Product].EditedFormattedValue))
                    {
                        projectionsDataGridView.Rows.Add();
                    }

                    // After padding, the reference grid's product name is copied in, and the first
                    // check-box cell (position 8) is set to true.
                    projectionsDataGridView.Rows[row].Cells[(int)ProjectionsColumns.Product].Value =
                        dataGridView.Rows[row].Cells[(int)ProjectionsColumns.Product].EditedFormattedValue;
                    projectionsDataGridView.Rows[row].Cells[(int)ProjectionsColumns.Taxable].Value = true;

                    // Rows other than the ad special row get the pending-edit header colour, so
                    // the repaired rows stand out.
                    if (row != _adSpecialIndex)
                    {
                        projectionsDataGridView.Rows[row].HeaderCell.Style.BackColor = TableColors.PendingEdit;
                    }

                    // Sales figures are copied only when Actual Sales is the reference grid.
                    // Quantity (2), Dollars (3) and Exceptions (5) are taken as displayed, through
                    // EditedFormattedValue.
                    if (dataGridView == actualSalesDataGridView)
                    {
                        projectionsDataGridView.Rows[row].Cells[(int)ProjectionsColumns.Dollars].Value =
                            dataGridView.Rows[row].Cells[(int)ProjectionsColumns.Dollars].EditedFormattedValue;
                        projectionsDataGridView.Rows[row].Cells[(int)ProjectionsColumns.Quantity].Value =
                            dataGridView.Rows[row].Cells[(int)ProjectionsColumns.Quantity].EditedFormattedValue;
                        projectionsDataGridView.Rows[row].Cells[(int)ProjectionsColumns.Exceptions].Value =
                            dataGridView.Rows[row].Cells[(int)ProjectionsColumns.Exceptions].EditedFormattedValue;
                    }
                }

                // Inventory is padded the same way. It takes only the product name, and its
                // position-6 cell is set to true.
                if (rowCountMax != inventoryDataGridView.RowCount)
                {
                    if (row >= inventoryDataGridView.RowCount)
                    {
                        inventoryDataGridView.Rows.Insert(row - 1, new object[0]);
                    }
                    else if (!Equals(inventoryDataGridView.Rows[row].Cells[(int)InventoryColumns.Product].EditedFormattedValue,
                        dataGridView.Rows[row].Cells[(int)InventoryColumns.Product].EditedFormattedValue))
                    {
                        inventoryDataGridView.Rows.Add();
                    }

                    inventoryDataGridView.Rows[row].Cells[(int)InventoryColumns.Product].Value =
                        dataGridView.Rows[row].Cells[(int)InventoryColumns.Product].EditedFormattedValue;
                    inventoryDataGridView.Rows[row].Cells[(int)InventoryColumns.IsFreeTransfer].Value = true;

                    if (row != _adSpecialIndex)
                    {
                        inventoryDataGridView.Rows[row].HeaderCell.Style.BackColor = TableColors.PendingEdit;
                    }
                }

                // Actual Sales is padded the same way, using the Projections positions because
                // both grids share one layout.
                if (rowCountMax != actualSalesDataGridView.RowCount)
                {
                    if (row >= actualSalesDataGridView.RowCount)
                    {
                        actualSalesDataGridView.Rows.Insert(row - 1, new object[0]);
                    }
                    else if (!Equals(actualSalesDataGridView.Rows[row].Cells[(int)ProjectionsColumns.Product].EditedFormattedValue,
                        dataGridView.Rows[row].Cells[(int)ProjectionsColumns.Product].EditedFormattedValue))
                    {
                        actualSalesDataGridView.Rows.Add();
                    }

                    actualSalesDataGridView.Rows[row].Cells[(int)ProjectionsColumns.Product].Value =
                        dataGridView.Rows[row].Cells[(int)ProjectionsColumns.Product].EditedFormattedValue;
                    actualSalesDataGridView.Rows[row].Cells[(int)ProjectionsColumns.Taxable].Value = true;

                    if (row != _adSpecialIndex)
                    {
                        actualSalesDataGridView.Rows[row].HeaderCell.Style.BackColor = TableColors.PendingEdit;
                    }

                    // The mirror of the Projections copy above: the figures flow from Projections
                    // into Actual Sales only when Projections is the reference grid.
                    if (dataGridView == projectionsDataGridView)
                    {
                        actualSalesDataGridView.Rows[row].Cells[(int)ActualSalesColumns.Dollars].Value =
                            dataGridView.Rows[row].Cells[(int)ActualSalesColumns.Dollars].EditedFormattedValue;
                        actualSalesDataGridView.Rows[row].Cells[(int)ActualSalesColumns.Quantity].Value =
                            dataGridView.Rows[row].Cells[(int)ActualSalesColumns.Quantity].EditedFormattedValue;
                        actualSalesDataGridView.Rows[row].Cells[(int)ActualSalesColumns.Exceptions].Value =
                            dataGridView.Rows[row].Cells[(int)ActualSalesColumns.Exceptions].EditedFormattedValue;
                    }
                }
            }

            informationLabel.Text = "Tables balanced.";

            // Only each grid's last row gets its number in the header here. For example, a grid of
            // 7 rows shows "7" on its last row.
            projectionsDataGridView.Rows[projectionsDataGridView.RowCount - 1].HeaderCell.Value =
                projectionsDataGridView.RowCount.ToString();
            inventoryDataGridView.Rows[inventoryDataGridView.RowCount - 1].HeaderCell.Value =
                inventoryDataGridView.RowCount.ToString();
            actualSalesDataGridView.Rows[actualSalesDataGridView.RowCount - 1].HeaderCell.Value =
                actualSalesDataGridView.RowCount.ToString();

            // The handlers detached at the start are re-attached once each, which restores normal
            // editing.
            projectionsDataGridView.CellEnter += StoreBeginningCellValue;
            inventoryDataGridView.CellEnter += StoreBeginningCellValue;
            actualSalesDataGridView.CellEnter += StoreBeginningCellValue;

            projectionsDataGridView.RowLeave += UpdateUsedAdItemCollectionOnRowLeave;
            inventoryDataGridView.RowLeave += UpdateUsedAdItemCollectionOnRowLeave;
            actualSalesDataGridView.RowLeave += UpdateUsedAdItemCollectionOnRowLeave;

            projectionsDataGridView.CellValidating += ValidateSalesDataGridViewCellContents;
            inventoryDataGridView.CellValidating += ValidateInventoryCellContents;
            actualSalesDataGridView.CellValidating +=
                ValidateSalesDataGridViewCellContents;

            projectionsDataGridView.RowValidating += ValidateProjectedRow;
            inventoryDataGridView.RowValidating += ValidateInventoryRow;
            actualSalesDataGridView.RowValidating += ValidateActualSalesRow;
        }

        /// <summary>
        /// Loads every section of the saved record whose week-ending date equals date, then
        /// switches the form to modify mode. The date must match a stored EndingDate exactly, time
        /// included.
        /// </summary>
        private void LoadDate(DateTime date)
        {
            var adContext = new AdvertisingProfitControlDbContext();
            // SingleOrDefault returns null when no row matches, and throws if more than one row
            // has this date.
            WeekEndingDate weekEndingDate = adContext.WeekEndingDates.SingleOrDefault(x => x.EndingDate == date);

            // With no matching date, nothing is loaded and _isModifyingRecord keeps its previous
            // value.
            if (weekEndingDate == null)
            {
                errorLabel.Text = "Failed to get the date ID number, aborting load operation." +
                                    Environment.NewLine;
                return;
            }

            // The message shows _currentActiveDate. ValidateDateChanged sets it to date before
            // calling, so the two match on that path.
            informationLabel.Text = "Loading data for " + _currentActiveDate.ToString("d") + "." +
                                    Environment.NewLine;

            // Each section is loaded from the same WeekEndingDate, in the same order as the form's
            // sections.
            LoadProjectionsTable(weekEndingDate);
            LoadInventory(weekEndingDate);
            LoadActualSales(weekEndingDate);
            LoadInvoices(weekEndingDate);
            LoadComments(weekEndingDate);
            LoadWeeklySales(weekEndingDate);
            LoadTaxable(weekEndingDate);
            LoadCostAnalysis(weekEndingDate);

            // Set only after all sections are loaded. From then on, ValidateDateChanged ignores
            // unbolded dates instead of moving the add-mode date.
            _isModifyingRecord = true;
        }

        #endregion
    }
}
