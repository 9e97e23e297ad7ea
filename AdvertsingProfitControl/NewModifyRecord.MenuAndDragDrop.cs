/*
 * Handles the form's menu actions and the drag-and-drop reordering of rows, which keeps three
 * grids in step. Mouse down records the pressed row and a drag box around the press. Mouse move
 * starts a drag once the pointer leaves that box. The drop handler checks the target, turns the
 * grids' events off, and moves the same row index in the projections, inventory and actual sales
 * grids. Moving a row across the ad special header moves its ad item between the two
 * `_usedAdItems` sets and shifts `_adSpecialIndex`, then the affected rows are renumbered, flagged
 * as pending edits and the form is marked dirty.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AdvertisingProfitControlData;
using DataTableParsingEngine;

namespace AdvertsingProfitControl
{
    public partial class NewModifyRecord : Form
    {
        /// <summary>
        /// Starting a new record: Yes saves and then continues, No discards the changes, and Cancel
        /// leaves the form as it is. The form is cleared before the date lookup, so if no date is
        /// found it stays cleared and only shows the error.
        /// </summary>
        private void CreateNewRecordEditMainMenuOnClick(object sender, EventArgs e)
        {
            AdvertisingProfitControlDbContext context;
            WeekEndingDate currentActiveDate;

            if (_isFormDirty)
            {
                var result = MessageBox.Show("Do you wish to save the changes you have made before creating a new record?", "Save Changes", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

                if (result == DialogResult.Yes)
                {
                    SaveRecords();
                }
                else if (result == DialogResult.Cancel)
                {
                    return;
                }
            }
            ClearFormState();
            addRecordButton.Text = "Add Record";
            context = new AdvertisingProfitControlDbContext();
            // Finds the latest stored week ending date in the same year as the current active
            // date. If adding seven days crosses into the next year, the next call searches that
            // year instead.
            currentActiveDate = context.WeekEndingDates.OrderByDescending(x => x.EndingDate).FirstOrDefault(x => x.EndingDate.Year == _currentActiveDate.Year);

            if (currentActiveDate == null)
            {
                errorLabel.Text = "Bad things...";
                return;
            }

            _currentActiveDate = currentActiveDate.EndingDate.AddDays(7);
            weekEndingCalendar.SelectionStart = _currentActiveDate;
            Text = "Add New Record (Current Date: " + _currentActiveDate.ToShortDateString() + ")";
            informationLabel.Text = string.Empty;
            errorLabel.Text = string.Empty;
            // Clears the modify flag, so the form is back in add mode to match the button text set
            // above.
            _isModifyingRecord = false;
        }

        private void ViewLogFiles(object sender, EventArgs e)
        {
            var viewer = new FrmLogFileViewer();
            viewer.ShowDialog();
        }

        /// <summary>
        /// Each click flips the log console between shown and hidden.
        /// </summary>
        private void DisplayLogConsole(object sender, EventArgs e)
        {
            if (LogConsole.IsVisible)
            {
                LogConsole.Hide();
            }
            else
            {
                LogConsole.Show();
            }
        }

        private void DataGridViewMouseMove(object sender, MouseEventArgs e)
        {
            var dataGridView = (DataGridView)sender;
            // A drag starts only while the left button is held and the pointer has left the box
            // set at mouse down; an empty box, from a press off any row, never starts one.
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
            {
                if (_dragBoxFromMouseDown != Rectangle.Empty && !_dragBoxFromMouseDown.Contains(e.X, e.Y))
                {
                    dataGridView.DoDragDrop(dataGridView.Rows[_rowIndexFromMouseDown], DragDropEffects.Move);
                }
            }
        }

        private void DataGridViewMouseDown(object sender, MouseEventArgs e)
        {
            var dataGridView = (DataGridView)sender;
            // `HitTest` gives -1 when the press is not on a row, for example on a column header or
            // the empty area below the rows.
            _rowIndexFromMouseDown = dataGridView.HitTest(e.X, e.Y).RowIndex;

            if (_rowIndexFromMouseDown != -1)
            {
                var dragSize = SystemInformation.DragSize;
                // The box is centred on the press point and sized to the system drag threshold, so
                // small jitters while clicking don't start a drag.
                _dragBoxFromMouseDown = new Rectangle(new Point(e.X - (dragSize.Width / 2), e.Y - (dragSize.Height / 2)), dragSize);
            }
            else
            {
                _dragBoxFromMouseDown = Rectangle.Empty;
            }
        }

        private void DataGridViewDragOver(object sender, DragEventArgs e)
        {
            // Always offering Move lets the drop handler's effect check pass.
            e.Effect = DragDropEffects.Move;
        }

        private void DataGridViewDragDrop(object sender, DragEventArgs e)
        {
            // only data grid views take part in the drag/drop
            if (!(sender is DataGridView))
            {
                return;
            }
            var dataGridView = (DataGridView)sender;
            // The drop coordinates are in screen space and must be converted before hit testing.
            var point = dataGridView.PointToClient(new Point(e.X, e.Y));
            // This is stored in a field before the early returns because `MoveDraggedRow` reads it
            // rather than taking a parameter.
            _rowIndexOfItemUnderMouseToDrop = dataGridView.HitTest(point.X, point.Y).RowIndex;
            if (e.Effect != DragDropEffects.Move)
            {
                return;
            }

            var rowToMove = e.Data.GetData(typeof(DataGridViewRow)) as DataGridViewRow;
            if (rowToMove == null)
            {
                return;
            }

            // don't drag/drop the blank row at the bottom of the datagridview
            if (rowToMove.IsNewRow)
            {
                return;
            }

            // don't drag/drop a row onto itself.
            if (rowToMove.Index == _rowIndexOfItemUnderMouseToDrop)
            {
                return;
            }

            // this check occurs when someone drags the item out of the view, which is undefined action for this control, so simple return, don't perform any logic, don't use any resources.
            if (_rowIndexOfItemUnderMouseToDrop < 0)
            {
                return;
            }

            // this removes the error you get when you drag a row below the last row of the (visible) table
            if (_rowIndexOfItemUnderMouseToDrop == dataGridView.RowCount - 1)
            {
                // Dropping on the last row targets the row above it instead.
                _rowIndexOfItemUnderMouseToDrop--;
            }

            if (rowToMove.Index == _adSpecialIndex)
            {
                return; // don't drag the ad special header.
            }
            else
            {
                // Events are off while rows are removed and inserted, so the grids' change
                // handlers don't run on a half-moved state, and they are turned back on after the
                // move.
                ToggleProjectionTableEvents(false);
                ToggleInventoryEvents(false);
                ToggleActualSalesEvents(false);
                MoveDraggedRow();
                ToggleProjectionTableEvents(true);
                ToggleInventoryEvents(true);
                ToggleActualSalesEvents(true);
            }
        }

        private void MoveDraggedRow()
        {
            // The rows are captured before removal so the same objects can be reinserted. Cell 1
            // of the projections row holds the ad item, which is checked against the two used
            // sets.
            var rowToMoveProjectionTable = projectionsDataGridView.Rows[_rowIndexFromMouseDown];
            var rowToMoveInventory = inventoryDataGridView.Rows[_rowIndexFromMouseDown];
            var rowToMoveActualSales = actualSalesDataGridView.Rows[_rowIndexFromMouseDown];
            var rowToBeMovedCellValue = projectionsDataGridView.Rows[_rowIndexFromMouseDown].Cells[1].EditedFormattedValue;
            // The range spans both ends of the move, because every row between them shifts by one
            // and needs renumbering. For example, dragging row 7 to row 2 gives the range 2..7.
            int startingIndex = _rowIndexFromMouseDown > _rowIndexOfItemUnderMouseToDrop ? _rowIndexOfItemUnderMouseToDrop : _rowIndexFromMouseDown;
            var endingIndex = _rowIndexFromMouseDown > _rowIndexOfItemUnderMouseToDrop ? _rowIndexFromMouseDown : _rowIndexOfItemUnderMouseToDrop;

            // A row moved from above the header to below it joins the group. For example, with the
            // header at 5, dragging row 2 to 8 moves its item from set 0 to set 1, and the header
            // becomes index 4.
            if (_rowIndexFromMouseDown < _adSpecialIndex && _rowIndexOfItemUnderMouseToDrop > _adSpecialIndex)
            {
                if (_usedAdItems[1].Contains<object>(rowToBeMovedCellValue))
                {
                    MessageBox.Show("The ad special group already contains the ad item " + rowToBeMovedCellValue + ".", "Duplicate Ad Items Not Allowed", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                _usedAdItems[0].Remove(rowToBeMovedCellValue.ToString());
                _usedAdItems[1].Add(rowToBeMovedCellValue.ToString());
                // Removing a row above the header moves the header up one index.
                _adSpecialIndex--;
            }
            else if (_rowIndexFromMouseDown > _adSpecialIndex && _rowIndexOfItemUnderMouseToDrop <= _adSpecialIndex)
            {
                // Dropping a group item on the header row puts it above the header, so it leaves the group too.
                if (_usedAdItems[0].Contains<object>(rowToBeMovedCellValue))
                {
                    MessageBox.Show("The group outside of the ad special group already contains the ad item " + rowToBeMovedCellValue + ".", "Duplicate Ad Items Not Allowed", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                _usedAdItems[1].Remove(rowToBeMovedCellValue.ToString());
                _usedAdItems[0].Add(rowToBeMovedCellValue.ToString());
                // Inserting a row above the header pushes the header down one index.
                _adSpecialIndex++;
            }
            else if (_rowIndexOfItemUnderMouseToDrop == _adSpecialIndex)
            {
                // Dropping on the header from above also joins the group. After the removal the
                // header sits one index higher, so the insert at the old index places the row just
                // below it.
                if (!_usedAdItems[1].Contains<object>(rowToBeMovedCellValue) && _rowIndexFromMouseDown < _adSpecialIndex)
                {
                    _usedAdItems[0].Remove(rowToBeMovedCellValue.ToString());
                    _usedAdItems[1].Add(rowToBeMovedCellValue.ToString());
                    _adSpecialIndex--;
                }
                else if (_usedAdItems[1].Contains<object>(rowToBeMovedCellValue))
                {
                    MessageBox.Show("The ad special group already contains the ad item " + rowToBeMovedCellValue + ".", "Duplicate Ad Items Not Allowed", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
            }

            // Each grid does `RemoveAt` before `Insert` at the same indexes, so the three grids
            // stay row-aligned. The insert index applies to the list after the removal.
            projectionsDataGridView.Rows.RemoveAt(_rowIndexFromMouseDown);
            projectionsDataGridView.Rows.Insert(_rowIndexOfItemUnderMouseToDrop, rowToMoveProjectionTable);

            inventoryDataGridView.Rows.RemoveAt(_rowIndexFromMouseDown);
            inventoryDataGridView.Rows.Insert(_rowIndexOfItemUnderMouseToDrop, rowToMoveInventory);

            actualSalesDataGridView.Rows.RemoveAt(_rowIndexFromMouseDown);
            actualSalesDataGridView.Rows.Insert(_rowIndexOfItemUnderMouseToDrop, rowToMoveActualSales);

            MarkRowRangeForEditing(startingIndex, endingIndex);
        }

        /// <summary>
        /// Row header cells show 1-based numbers. The header row and the new row are renumbered but
        /// never flagged. The flag column is cell 8 in projections and actual sales and cell 6 in
        /// inventory, and the caller's `startingIndex` must not exceed `endingIndex`.
        /// </summary>
        private void MarkRowRangeForEditing(int startingIndex, int endingIndex)
        {
            // loop over the rows between the starting and ending indexes
            for (var i = startingIndex; i <= endingIndex; i++)
            {
                // mark the row index
                projectionsDataGridView.Rows[i].HeaderCell.Value = (i + 1).ToString();
                inventoryDataGridView.Rows[i].HeaderCell.Value = (i + 1).ToString();
                actualSalesDataGridView.Rows[i].HeaderCell.Value = (i + 1).ToString();
                // skip the ad special header
                if (i == _adSpecialIndex || projectionsDataGridView.Rows[i].IsNewRow)
                {
                    continue;
                }

                // mark the row as edited
                projectionsDataGridView.Rows[i].Cells[8].Value = true;
                projectionsDataGridView.Rows[i].HeaderCell.Style.BackColor = TableColors.PendingEdit;
                inventoryDataGridView.Rows[i].Cells[6].Value = true;
                inventoryDataGridView.Rows[i].HeaderCell.Style.BackColor = TableColors.PendingEdit;
                actualSalesDataGridView.Rows[i].Cells[8].Value = true;
                actualSalesDataGridView.Rows[i].HeaderCell.Style.BackColor = TableColors.PendingEdit;
            }

            // A refresh forces the new header colours and numbers to repaint right away.
            projectionsDataGridView.Refresh();
            inventoryDataGridView.Refresh();
            actualSalesDataGridView.Refresh();

            // mark the form as dirty, because the rows have moved but haven't been saved
            _isFormDirty = true;
        }

        /// <summary>
        /// Disposes the designer components container when disposing from code, then lets the base
        /// form release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
