/*
 * Fills in the weekly record form (projections, inventory, actual sales and invoice grids plus the
 * sales, taxable and cost text boxes) and checks what a save stores and what a reopened form
 * shows. The static helpers copy user input: editing grid cells, tabbing through a row, entering
 * and leaving a text box, and dragging a row. Each helper then leaves the edited cell or control
 * so that the form's validation and copy handlers run before anything is asserted. Most tests
 * start from a week made by Weeks.Create, whose projection rows read Bananas, Bread, Weekly Deals
 * and Whole Milk, as the modify test asserts. Each test then saves through
 * SaveRecordOnAddRecordButtonClick and closes the form, answering No to any question raised.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using AdvertisingProfitControlData;
using DataTableParsingEngine;
using Xunit;

namespace AdvertsingProfitControl.Tests
{
    public class RecordTests
    {
        /// <summary>Types the values into a row's cells from column 1 on, then leaves the row.</summary>
        internal static void TypeRow(DataGridView grid, int row, params string[] values) => TypeCells(grid, row, 1, values);

        /// <summary>Types the values into a row's cells from the given column on, then leaves the row.</summary>
        internal static void TypeCells(DataGridView grid, int row, int firstColumn, params string[] values)
        {
            // A null value skips its cell but still counts, so each later value lands in its own
            // column: values[i] goes to column firstColumn + i.
            for (var i = 0; i < values.Length; i++)
            {
                if (values[i] == null) continue;
                grid.CurrentCell = grid.Rows[row].Cells[firstColumn + i];
                grid.BeginEdit(true);
                grid.EditingControl.Text = values[i];
            }
            // Moving off the last edited cell ends the edit. With a single value the edited cell
            // is firstColumn itself, so the next column is chosen; otherwise firstColumn is
            // already a different cell.
            grid.CurrentCell = grid.Rows[row].Cells[values.Length == 1 ? firstColumn + 1 : firstColumn];
            // Moving to the next row makes the grid leave the row. Math.Min keeps the index in
            // range: with 5 rows, row 4 stays on row 4.
            grid.CurrentCell = grid.Rows[Math.Min(row + 1, grid.RowCount - 1)].Cells[firstColumn];
            // Pumps the message queue so that handlers posted by the cell and row changes run
            // before the caller asserts.
            Application.DoEvents();
        }

        /// <summary>Types the values into a row's cells from column 1 on as the user does, each ended with Tab.</summary>
        internal static void TabThroughRow(DataGridView grid, int row, params string[] values)
        {
            // Every row is entered at column 1, and each Tab below moves one column to the right.
            grid.CurrentCell = grid.Rows[row].Cells[1];
            foreach (var value in values)
            {
                // A null value still sends Tab, so it skips one column without editing it.
                if (value != null)
                {
                    grid.BeginEdit(true);
                    grid.EditingControl.Text = value;
                }
                // Goes through the grid's own key handling, so Tab moves the cell and raises its
                // events as a keypress would.
                Ui.Call(grid, "ProcessDataGridViewKey", new KeyEventArgs(Keys.Tab));
                Application.DoEvents();
            }
        }

        /// <summary>Types into a text box as the user does: enter, change, then leave it.</summary>
        internal static void TypeBox(Form form, string box, string text, string check)
        {
            var textBox = Ui.Field<TextBox>(form, box);
            // Records the box's value before the change, as on entering the box; the leave check
            // compares against it.
            Ui.Call(form, "StoreBeginningTextBoxValue", textBox, EventArgs.Empty);
            textBox.Text = text;
            // CheckForTextChangeOnLeave takes plain EventArgs, while the other checks take the
            // CancelEventArgs of a Validating handler.
            Ui.Call(form, check, textBox, check == "CheckForTextChangeOnLeave" ? EventArgs.Empty : new CancelEventArgs());
        }

        /// <summary>Presses the mouse on a row and drops it on another, as the user drags it.</summary>
        private static void DragRow(Form form, DataGridView grid, int fromRow, int toRow)
        {
            // Both rows must be on screen, since GetRowDisplayRectangle is empty for rows that are
            // not displayed.
            var from = grid.GetRowDisplayRectangle(fromRow, false);
            var to = grid.GetRowDisplayRectangle(toRow, false);
            // The press lands 20 pixels into the row and halfway down it.
            Ui.Call(form, "DataGridViewMouseDown", grid, new MouseEventArgs(MouseButtons.Left, 1, from.X + 20, from.Y + from.Height / 2, 0));
            // DragEventArgs carries screen coordinates, so the drop point is converted from grid
            // coordinates.
            var drop = grid.PointToScreen(new System.Drawing.Point(to.X + 20, to.Y + to.Height / 2));
            // The dragged row itself is wrapped in the DataObject, with Move as both the allowed
            // and the chosen effect.
            Ui.Call(form, "DataGridViewDragDrop", grid, new DragEventArgs(new DataObject(grid.Rows[fromRow]), 1, drop.X, drop.Y, DragDropEffects.Move, DragDropEffects.Move));
        }

        internal static void EnsureAdSpecial(string name)
        {
            using (var context = new AdvertisingProfitControlDbContext())
            {
                // Adds the ad special only when no row with exactly that name exists, so repeated
                // calls add nothing.
                if (!context.AdSpecials.Any(a => a.Name == name))
                {
                    context.AdSpecials.Add(new AdSpecial { Name = name });
                    context.SaveChanges();
                }
            }
            // RowParser.BuildAdSpecialListings is called after the check whether or not a row was
            // added.
            RowParser.BuildAdSpecialListings();
        }

        [Fact]
        public void AddNewRecordSavesTheWholeWeek()
        {
            Database.Connect();
            EnsureAdSpecial("Weekly Deals");
            using (var form = new NewModifyRecord())
            {
                form.Show();
                // The save stores the week under the calendar's current selection, so it is read
                // before typing and used to find the saved rows.
                var week = Ui.Field<MonthCalendar>(form, "weekEndingCalendar").SelectionStart;
                var projections = Ui.Field<DataGridView>(form, "projectionsDataGridView");
                TypeRow(projections, 0, "Bananas", "10", "0.59", "5.90", "3.00", "0.29");
                TypeRow(projections, 1, "Bread", "4", "2.50", "10.00", "6.00", "1.00");
                // A row holding only an ad special name is a group heading. The Whole Milk row
                // below it is expected to be linked to that ad special, while Bananas is not.
                TypeRow(projections, 2, "Weekly Deals");
                // "2/5" is typed as a multi-unit price and is accepted alongside the plain decimal
                // prices.
                TypeRow(projections, 3, "Whole Milk", "5", "2/5", "5.00", "3.00", "0.50");
                var inventory = Ui.Field<DataGridView>(form, "inventoryDataGridView");
                // The inventory and actual sales rows start with their item already filled in, so
                // column 1 is skipped with null.
                TypeRow(inventory, 0, null, "20", "40", "60", "15");
                var actualSales = Ui.Field<DataGridView>(form, "actualSalesDataGridView");
                TypeRow(actualSales, 0, null, null, null, "26.55");
                var invoices = Ui.Field<DataGridView>(form, "invoicesDataGridView");
                TypeRow(invoices, 0, "12/15/2026", "Acme Foods", "1001", "250.00", "weekly order");
                TypeRow(invoices, 1, "12/17/2026", "Fresh Farms", "2002", "120.50", "produce");
                var days = new[] { "sunday", "monday", "tuesday", "wednesday", "thursday", "friday", "saturday" };
                var sales = new[] { "1000", "0", "900", "950", "1100", "1300", "1500" };
                for (var d = 0; d < 7; d++)
                {
                    TypeBox(form, days[d] + "WeeklySalesTextBox", sales[d], "ValidateWeeklySales");
                    // Each taxable value is a tenth of that day's sales, using integer division:
                    // 1000 becomes 100 and 0 stays 0.
                    TypeBox(form, days[d] + "TaxableTextBox", (int.Parse(sales[d]) / 10).ToString(), "ValidateTaxableFields");
                }
                TypeBox(form, "salesPerManHourTextBox", "85.50", "ValidateCostAnalysisValues");
                TypeBox(form, "suppliesTextBox", "45", "ValidateCostAnalysisValues");
                TypeBox(form, "commentsTextBox", "Cold week, bananas sold well.", "CheckForTextChangeOnLeave");

                // After the first save the form switches to modify mode, which the title check
                // below relies on.
                Ui.Call(form, "SaveRecordOnAddRecordButtonClick");

                Assert.StartsWith("Modify Record", form.Text);
                // The empty answer means closing after a save asks nothing.
                Assert.Empty(Ui.Answer(form.Close, DialogResult.No));
                using (var context = new AdvertisingProfitControlDbContext())
                {
                    var date = context.WeekEndingDates.Single(w => w.EndingDate == week);
                    var items = context.Projections.Where(p => p.FkDateId == date.Id).OrderBy(p => p.RowPosition).ToList();
                    // The ad special heading is not stored as an item, so three projections
                    // remain, in typed order by RowPosition.
                    Assert.Equal(new[] { "Bananas", "Bread", "Whole Milk" }, items.Select(p => p.AdItem.Name));
                    Assert.Null(items[0].FkAdSpecialId);
                    var adSpecialId = items[2].FkAdSpecialId;
                    Assert.Equal("Weekly Deals", context.AdSpecials.Single(a => a.Id == adSpecialId).Name);
                    // Three inventory rows, one per stored item, although only the first row was
                    // typed into.
                    Assert.Equal(3, context.Inventories.Count(i => i.FkDateId == date.Id));
                    Assert.Equal(26.55m, context.ActualSales.Single(a => a.FkDateId == date.Id && a.RowPosition == 1).TotalSales);
                    Assert.Equal(new[] { "Acme Foods", "Fresh Farms" }, context.Invoices.Where(i => i.FkDateId == date.Id).OrderBy(i => i.InvoiceNumber).Select(i => i.Supplier.Name));
                    // Weekly sales total 1000+0+900+950+1100+1300+1500 = 6750, and taxables total
                    // 100+0+90+95+110+130+150 = 675.
                    Assert.Equal(6750m, context.WeeklySales.Single(w => w.FkDateId == date.Id).TotalSales);
                    Assert.Equal(675m, context.Taxables.Single(w => w.FkDateId == date.Id).Total);
                    Assert.Equal(85.50m, context.CostAnalysis.Single(c => c.FkDateId == date.Id).SalesPerManHour);
                    Assert.Equal("Cold week, bananas sold well.", context.Notes.Single(n => n.FkDateId == date.Id).Remark);
                }
            }
        }

        [Fact]
        public void ModifyExistingRecordStoresEditsRemovedAddedAndMovedRows()
        {
            Database.Connect();
            var week = Weeks.Create(new DateTime(2026, 1, 10));
            using (var form = new NewModifyRecord(week.EndingDate))
            {
                form.Show();
                var projections = Ui.Field<DataGridView>(form, "projectionsDataGridView");
                Assert.Equal(new[] { "Bananas", "Bread", "Weekly Deals", "Whole Milk" },
                    projections.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells[1].Value));

                // Only column 2 of the Bananas row changes, to 12. After reloading it reads back
                // as "12.00".
                TypeRow(projections, 0, null, "12");
                projections.ClearSelection();
                projections.Rows[1].Selected = true;
                Assert.Equal(new[] { "Remove Bread" },
                    Ui.Answer(() => Ui.Call(projections, "ProcessDataGridViewKey", new KeyEventArgs(Keys.Delete)), DialogResult.Yes));
                // After Bread is gone, row 2 holds Whole Milk. Dropping it on row 0 gives Whole
                // Milk, Bananas, Weekly Deals.
                DragRow(form, projections, 2, 0);
                // The last row is the grid's new row, so Eggs is appended after the moved rows.
                TypeRow(projections, projections.RowCount - 1, "Eggs", "6", "1.99", "11.94", "7.00", "0.40");
                Ui.Call(form, "SaveRecordOnAddRecordButtonClick");
                Assert.Empty(Ui.Answer(form.Close, DialogResult.No));
            }

            using (var form = new NewModifyRecord(week.EndingDate))
            {
                var projections = Ui.Field<DataGridView>(form, "projectionsDataGridView");
                // The order after reloading shows the delete, the move and the append were all
                // stored by row position.
                Assert.Equal(new[] { "Whole Milk", "Bananas", "Weekly Deals", "Eggs" },
                    projections.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells[1].Value));
                Assert.Equal("12.00", projections.Rows[1].Cells[2].Value);
                var inventory = Ui.Field<DataGridView>(form, "inventoryDataGridView");
                // Inventory keeps the same order as projections, so removals, moves and additions
                // are stored in both grids.
                Assert.Equal(new[] { "Whole Milk", "Bananas", "Weekly Deals", "Eggs" },
                    inventory.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells[1].Value));
            }
        }

        [Fact]
        public void InvoiceChecksKeepWhatTheySetAndARejectedAmountStillSaves()
        {
            Database.Connect();
            var week = Weeks.Create(new DateTime(2026, 2, 14));
            using (var form = new NewModifyRecord(week.EndingDate))
            {
                form.Show();
                var invoices = Ui.Field<DataGridView>(form, "invoicesDataGridView");
                // Tabbing through a new invoice row: the supplier is title-cased, while the
                // non-numeric amount "xyz" is cleared and marked with an error.
                TabThroughRow(invoices, 2, "2/13/2026", "milk farm", "3003", "xyz", "dairy");

                Assert.Equal("Milk Farm", invoices.Rows[2].Cells[2].Value);
                Assert.Equal("", invoices.Rows[2].Cells[4].Value);
                Assert.Equal("Only Numeric Values Allowed.", invoices.Rows[2].Cells[4].ErrorText);
                // Three nulls tab past the first three columns, so "80" lands in the amount column
                // and is formatted as "80.00".
                TabThroughRow(invoices, 0, null, null, null, "80");
                Assert.Equal("80.00", invoices.Rows[0].Cells[4].Value);
                Ui.Call(form, "SaveRecordOnAddRecordButtonClick");
                Assert.Empty(Ui.Answer(form.Close, DialogResult.No));
            }

            using (var context = new AdvertisingProfitControlDbContext())
            {
                var saved = context.Invoices.Where(i => i.FkDateId == week.Id).OrderBy(i => i.InvoiceDate).ToList();
                // Sorted by invoice date, the rejected amount is saved as 0 and the edited one as
                // 80. The 120.50 belongs to the week's other invoice.
                Assert.Equal(new decimal?[] { 80m, 120.50m, 0m }, saved.Select(i => i.InvoiceNetAmountAtCost));
                Assert.Equal("Milk Farm", saved[2].Supplier.Name);
            }
        }

        [Fact]
        public void ARowLeftWithTabIsCopiedToInventoryAndActualSales()
        {
            Database.Connect();
            var week = Weeks.Create(new DateTime(2026, 2, 21));
            using (var form = new NewModifyRecord(week.EndingDate))
            {
                form.Show();
                var projections = Ui.Field<DataGridView>(form, "projectionsDataGridView");
                // Tabbing off the last cell of new row 4 stores the row at RowPosition 5 in all
                // three tables, as the queries below check.
                TabThroughRow(projections, 4, "Eggs", "6", "2.00", "12.00", "7.00", "0.25", "1.50");
                Ui.Call(form, "SaveRecordOnAddRecordButtonClick");
                Assert.Empty(Ui.Answer(form.Close, DialogResult.No));
            }

            using (var context = new AdvertisingProfitControlDbContext())
            {
                Assert.Equal("Eggs", context.Projections.Single(p => p.FkDateId == week.Id && p.RowPosition == 5).AdItem.Name);
                Assert.Equal("Eggs", context.Inventories.Single(i => i.FkDateId == week.Id && i.RowPosition == 5).AdItem.Name);
                Assert.Equal("Eggs", context.ActualSales.Single(a => a.FkDateId == week.Id && a.RowPosition == 5).AdItem.Name);
            }
        }
        [Fact]
        public void AnItemRowWithoutItsAdItemIsNotSavedAndTheFormStillAsksToSave()
        {
            Database.Connect();
            var week = Weeks.Create(new DateTime(2025, 5, 3));
            using (var form = new NewModifyRecord(week.EndingDate))
            {
                form.Show();
                var projections = Ui.Field<DataGridView>(form, "projectionsDataGridView");
                // Typing a quantity with no ad item raises "No Ad Item Specified" one or more
                // times; Distinct folds repeats into one.
                Assert.Equal(new[] { "No Ad Item Specified" }, Ui.Answer(() => TypeRow(projections, 4, null, "6")).Distinct());

                Ui.Call(form, "SaveRecordOnAddRecordButtonClick");
                // The save reports the failed projections update in informationLabel. Because the
                // change is still unsaved, closing asks "Save Changes".
                Assert.StartsWith("Failed to update Projections.", Ui.Field<Label>(form, "informationLabel").Text);
                Assert.Equal(new[] { "Save Changes" }, Ui.Answer(form.Close, DialogResult.No));
            }
            using (var context = new AdvertisingProfitControlDbContext())
                Assert.Equal(3, context.Projections.Count(p => p.FkDateId == week.Id));
        }

        [Fact]
        public void AnInvoiceWithoutItsNumberIsKeptForTheNextSave()
        {
            Database.Connect();
            var week = Weeks.Create(new DateTime(2025, 6, 7));
            using (var form = new NewModifyRecord(week.EndingDate))
            {
                form.Show();
                var invoices = Ui.Field<DataGridView>(form, "invoicesDataGridView");
                // Tabbing past the empty number column reports "Invalid Invoice Number" once. The
                // row stays in the grid.
                Assert.Equal(new[] { "Invalid Invoice Number" }, Ui.Answer(() => TabThroughRow(invoices, 2, "6/5/2025", "Acme Foods", null, "40", "late")));

                Ui.Call(form, "SaveRecordOnAddRecordButtonClick");
                Assert.Contains("Failed to update Invoices.", Ui.Field<Label>(form, "informationLabel").Text);
                // Fills only the number column (column 3) of the kept row. The next save then
                // stores the invoice together with its amount of 40.
                TypeCells(invoices, 2, 3, "4004");
                Ui.Call(form, "SaveRecordOnAddRecordButtonClick");
                Assert.Contains("Updated the Invoices table.", Ui.Field<Label>(form, "informationLabel").Text);
                Assert.Empty(Ui.Answer(form.Close, DialogResult.No));
            }
            using (var context = new AdvertisingProfitControlDbContext())
                Assert.Equal(40m, context.Invoices.Single(i => i.FkDateId == week.Id && i.InvoiceNumber == "4004").InvoiceNetAmountAtCost);
        }

        [Fact]
        public void MistypedPricesAndBinCountsAreRefusedOrLeftOutOfTheTotals()
        {
            Database.Connect();
            var week = Weeks.Create(new DateTime(2025, 7, 5));
            using (var form = new NewModifyRecord(week.EndingDate))
            {
                form.Show();
                var projections = Ui.Field<DataGridView>(form, "projectionsDataGridView");
                // Mono's grid hands an exception thrown by a cell check to DataError.
                var failures = new System.Collections.Generic.List<Exception>();
                // Records any exception the grid passes to DataError, so the check near the end
                // can require that none occurred.
                projections.DataError += (sender, e) => failures.Add(e.Exception);
                // "2/5x" contains a character that is not allowed, so the price cell is cleared.
                Assert.Equal(new[] { "Invalid Characters Detected" }, Ui.Answer(() => TypeRow(projections, 0, null, null, "2/5x")));
                Assert.Equal("", projections.Rows[0].Cells[3].Value);
                // "3/$1,250" is accepted without a dialog and formatted as "3/$1,250.00".
                Assert.Empty(Ui.Answer(() => TypeRow(projections, 0, null, null, "3/$1,250")));
                Assert.Equal("3/$1,250.00", projections.Rows[0].Cells[3].Value);

                // The column 7 total is kept so that the bin-count edit can be shown not to change
                // it.
                var totalProfitReturn = projections.Rows[1].Cells[7].Value;
                // A negative bin count is kept as text, "-1 Bins", but left out of the totals, so
                // column 7 must not change.
                Assert.Empty(Ui.Answer(() => TypeRow(projections, 1, null, "-1 bin", null, null, null, "0.25")));
                Assert.Equal("-1 Bins", projections.Rows[1].Cells[2].Value);
                Assert.Equal(totalProfitReturn, projections.Rows[1].Cells[7].Value);
                Assert.Empty(failures);
                Assert.Equal(new[] { "Save Changes" }, Ui.Answer(form.Close, DialogResult.No));
            }
        }

        [Fact]
        public void AnItemDraggedOntoTheAdSpecialRowLeavesItsGroup()
        {
            Database.Connect();
            var week = Weeks.Create(new DateTime(2025, 8, 2));
            using (var form = new NewModifyRecord(week.EndingDate))
            {
                form.Show();
                var projections = Ui.Field<DataGridView>(form, "projectionsDataGridView");
                // Dragging Whole Milk from row 3 onto row 2, the ad special heading, raises no
                // dialog.
                Assert.Empty(Ui.Answer(() => DragRow(form, projections, 3, 2)));
                Ui.Call(form, "SaveRecordOnAddRecordButtonClick");
                Assert.Empty(Ui.Answer(form.Close, DialogResult.No));
            }
            using (var context = new AdvertisingProfitControlDbContext())
            {
                var wholeMilk = context.Projections.Single(p => p.FkDateId == week.Id && p.AdItem.Name == "Whole Milk");
                // Whole Milk ends up at RowPosition 3 with no ad special, so dropping on the
                // heading takes it out of that group.
                Assert.Equal(3, wholeMilk.RowPosition);
                Assert.Null(wholeMilk.FkAdSpecialId);
            }
        }
    }
}
