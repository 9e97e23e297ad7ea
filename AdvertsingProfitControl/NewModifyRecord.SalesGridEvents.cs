using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DataTableParsingEngine;

namespace AdvertsingProfitControl
{
	public partial class NewModifyRecord : Form
	{
		#region DataGridView Events

		/// <summary>
		/// Updates the autocomplete information when a row
		/// is deleted from the table.
		/// </summary>
		private void UpdateUsedAdItemCollectionOnRowRemoving(object sender, CancelEventArgs e)
		{
			// The sender is whichever of the three grids raised UserDeletingRow; all three share
			// this handler and are assumed to hold the same row at the same index.
			var viewBeingEdited = (DataGridView) sender;
			if (viewBeingEdited.CurrentRow == null)
				return;

			//If this is a regular row

			var currentRowIndex = viewBeingEdited.CurrentRow.Index;
			//if this is an regular (not special) operation
			if (_adSpecialIndex == -1)
			{
				// An empty column 0 means the row never received a database key, so it is only
				// removed from the grid and no database call is made.
				if (viewBeingEdited.Rows[currentRowIndex].Cells[0].EditedFormattedValue.ToString() != string.Empty)
				{
					DialogResult answer =
					MessageBox.Show(
							"Removing this row will permanently delete this record from the database. Do you wish to continue?",
							"Remove " + viewBeingEdited.Rows[currentRowIndex].Cells[1].EditedFormattedValue,
							MessageBoxButtons.YesNo);
					if (answer == DialogResult.Yes)
					{
						// TryParse leaves 0 in any field whose grid has no parsable key at this
						// index, and that 0 is passed to DeleteApcRow as is.
						int projectionEntryField;
						int.TryParse(projectionsDataGridView.Rows[currentRowIndex].Cells[0].EditedFormattedValue.ToString(),
								out projectionEntryField);
						int inventoryEntryField;
						int.TryParse(inventoryDataGridView.Rows[currentRowIndex].Cells[0].EditedFormattedValue.ToString(),
								out inventoryEntryField);
						int actualSalesEntryField;
						int.TryParse(actualSalesDataGridView.Rows[currentRowIndex].Cells[0].EditedFormattedValue.ToString(),
								out actualSalesEntryField);
						if (DeleteApcRow(projectionEntryField, inventoryEntryField, actualSalesEntryField))
						{
							informationLabel.Text = "Successfully removed row " + (currentRowIndex + 1) + " from the database.";
						}
						else
						{
							// Cancelling keeps the row in the grid when the database delete fails,
							// so the grid and the database still match.
							e.Cancel = true;
							MessageBox.Show("Failed to delete " + viewBeingEdited.Rows[currentRowIndex].Cells[1].EditedFormattedValue + " from the database.", "Failed to Update Database");
							return;
						}
					}
					else
					{
						// Answering No cancels the removal, and the autocomplete list and dirty
						// flags are left as they were.
						e.Cancel = true;
						return;
					}
				}

				//just remove the row, that's it
				_usedAdItems[0].Remove(viewBeingEdited.Rows[currentRowIndex].Cells[1].EditedFormattedValue.ToString());
				// mark new header cell as dirty-edited
				FlagRowsAsDirty(viewBeingEdited, currentRowIndex);
			}

			// if there's a row removed above the _adSpecialIndex
			else if (currentRowIndex < _adSpecialIndex)
			{
				if (viewBeingEdited.Rows[currentRowIndex].Cells[0].EditedFormattedValue.ToString() != string.Empty)
				{
					DialogResult answer =
					MessageBox.Show(
							"Removing this row will permanently delete this record from the database. Do you wish to continue?",
							"Remove " + viewBeingEdited.Rows[currentRowIndex].Cells[1].EditedFormattedValue,
							MessageBoxButtons.YesNo);
					if (answer == DialogResult.Yes)
					{
						int projectionEntryField;
						int.TryParse(projectionsDataGridView.Rows[currentRowIndex].Cells[0].EditedFormattedValue.ToString(),
								out projectionEntryField);
						int inventoryEntryField;
						int.TryParse(inventoryDataGridView.Rows[currentRowIndex].Cells[0].EditedFormattedValue.ToString(),
								out inventoryEntryField);
						int actualSalesEntryField;
						int.TryParse(actualSalesDataGridView.Rows[currentRowIndex].Cells[0].EditedFormattedValue.ToString(),
								out actualSalesEntryField);
						if (DeleteApcRow(projectionEntryField, inventoryEntryField, actualSalesEntryField))
						{
							informationLabel.Text = "Successfully removed row " + (currentRowIndex + 1) + " from the database.";
						}
						else
						{
							e.Cancel = true;
							MessageBox.Show("Failed to delete " + viewBeingEdited.Rows[currentRowIndex].Cells[1].EditedFormattedValue + " from the database.", "Failed to Update Database");
							return;
						}
					}
					else
					{
						e.Cancel = true;
						return;
					}
				}

				//just remove the row, that's it
				_usedAdItems[0].Remove(viewBeingEdited.Rows[currentRowIndex].Cells[1].EditedFormattedValue.ToString());
				// Rows from the removed one down to the special row shift up by one. Passing
				// _adSpecialIndex leaves the special row's own flags cleared while every other
				// shifted row is marked for saving.
				FlagRowsAsDirty(viewBeingEdited, currentRowIndex, _adSpecialIndex);
				// The special row moves up one place once the row above it is removed. For
				// example, removing row 2 while the special row is at 5 puts it at 4.
				_adSpecialIndex--;
			}

			// if there's a row removed below the ad special index
			else if (currentRowIndex > _adSpecialIndex)
			{
				if (viewBeingEdited.Rows[currentRowIndex].Cells[0].EditedFormattedValue.ToString() != string.Empty)
				{
					DialogResult answer =
					MessageBox.Show(
							"Removing this row will permanently delete this record from the database. Do you wish to continue?",
							"Remove " + viewBeingEdited.Rows[currentRowIndex].Cells[1].EditedFormattedValue,
							MessageBoxButtons.YesNo);
					if (answer == DialogResult.Yes)
					{
						// As above, a grid with no key at this index passes 0.
						int.TryParse(projectionsDataGridView.Rows[currentRowIndex].Cells[0].EditedFormattedValue.ToString(), out var projectionEntryField);
						int.TryParse(inventoryDataGridView.Rows[currentRowIndex].Cells[0].EditedFormattedValue.ToString(), out var inventoryEntryField);
						int.TryParse(actualSalesDataGridView.Rows[currentRowIndex].Cells[0].EditedFormattedValue.ToString(), out var actualSalesEntryField);
						if (DeleteApcRow(projectionEntryField, inventoryEntryField, actualSalesEntryField))
						{
							informationLabel.Text = "Successfully removed row " + (currentRowIndex + 1) + " from the database.";
						}
						else
						{
							e.Cancel = true;
							MessageBox.Show("Failed to delete " + viewBeingEdited.Rows[currentRowIndex].Cells[1].EditedFormattedValue + " from the database.", "Failed to Update Database");
							return;
						}
					}
					else
					{
						e.Cancel = true;
						return;
					}
				}

				//just remove the row, that's it
				_usedAdItems[1].Remove(viewBeingEdited.Rows[currentRowIndex].Cells[1].EditedFormattedValue.ToString());
				// Rows below the special row draw names from _usedAdItems[1], not from [0] as the
				// rows above do.
				FlagRowsAsDirty(viewBeingEdited, currentRowIndex);
			}

			// if ad special row was deleted
			else if (currentRowIndex == _adSpecialIndex)
			{
				DialogResult answer =
				MessageBox.Show(
						"Deleting the Ad Special row will remove all rows beneath it. Do you wish to continue?",
						"Clear " + viewBeingEdited.Rows[currentRowIndex].Cells[1].EditedFormattedValue, MessageBoxButtons.YesNo,
						MessageBoxIcon.Question);
				if (answer == DialogResult.Yes)
				{
					// Handlers are detached first so that the RemoveAt calls below do not re-enter
					// this method or the RowsRemoved handlers for every row cleared.
					projectionsDataGridView.RowsRemoved -= ProjectionRowRemoved;
					projectionsDataGridView.UserDeletingRow -= UpdateUsedAdItemCollectionOnRowRemoving;
					inventoryDataGridView.RowsRemoved -= InventoryRowRemoved;
					inventoryDataGridView.UserDeletingRow -= UpdateUsedAdItemCollectionOnRowRemoving;
					actualSalesDataGridView.RowsRemoved -= ActualSalesRowRemoved;
					actualSalesDataGridView.UserDeletingRow -= UpdateUsedAdItemCollectionOnRowRemoving;
					// Each pass removes the row at currentRowIndex in all three grids, so the
					// special row and everything below it are cleared from the top down. The count
					// of passes is taken from the grid that raised the event.
					for (int i = viewBeingEdited.RowCount; i != currentRowIndex; i--)
					{
						// Database deletes run only while the three grids have equal row counts,
						// because the same index must point at the same record in each grid.
						if (projectionsDataGridView.RowCount == inventoryDataGridView.RowCount &&
							projectionsDataGridView.RowCount == actualSalesDataGridView.RowCount)
						{
							if (viewBeingEdited.Rows[currentRowIndex].Cells[0].EditedFormattedValue.ToString() != string.Empty)
							{
								int projectionEntryField;
								int.TryParse(projectionsDataGridView.Rows[currentRowIndex].Cells[0].EditedFormattedValue.ToString(),
										out projectionEntryField);
								int inventoryEntryField;
								int.TryParse(inventoryDataGridView.Rows[currentRowIndex].Cells[0].EditedFormattedValue.ToString(),
										out inventoryEntryField);
								int actualSalesEntryField;
								int.TryParse(actualSalesDataGridView.Rows[currentRowIndex].Cells[0].EditedFormattedValue.ToString(), 
								out actualSalesEntryField);
								if (DeleteApcRow(projectionEntryField, inventoryEntryField, actualSalesEntryField))
								{
									informationLabel.Text = "Successfully removed row " + (currentRowIndex + 1) + " from the database.";
								}
								else
								{
									// If a delete fails partway, the rows from that one down stay
									// and the loop stops. The Ad Special row, which has no key, went
									// on the first pass, so the code below still reattaches the
									// handlers and clears the special index.
									MessageBox.Show("Failed to delete " + viewBeingEdited.Rows[currentRowIndex].Cells[1].EditedFormattedValue + " from the database.", "Failed to Update Database");
									break;
								}
							}
						}
						// The new-row placeholder cannot be removed, so it is skipped.
						if (!projectionsDataGridView.Rows[currentRowIndex].IsNewRow)
						{
							projectionsDataGridView.Rows.RemoveAt(currentRowIndex);
						}
						if (!inventoryDataGridView.Rows[currentRowIndex].IsNewRow)
						{
							inventoryDataGridView.Rows.RemoveAt(currentRowIndex);
						}
						if (!actualSalesDataGridView.Rows[currentRowIndex].IsNewRow)
						{
							actualSalesDataGridView.Rows.RemoveAt(currentRowIndex);
						}
						// This reads the name after the RemoveAt calls, so it takes the row that
						// has moved up into currentRowIndex.
						_usedAdItems[1].Remove(viewBeingEdited.Rows[currentRowIndex].Cells[1].EditedFormattedValue.ToString());
					}
					// Handlers are reattached only after every removal is done.
					projectionsDataGridView.RowsRemoved += ProjectionRowRemoved;
					projectionsDataGridView.UserDeletingRow += UpdateUsedAdItemCollectionOnRowRemoving;
					inventoryDataGridView.RowsRemoved += InventoryRowRemoved;
					inventoryDataGridView.UserDeletingRow += UpdateUsedAdItemCollectionOnRowRemoving;
					actualSalesDataGridView.RowsRemoved += ActualSalesRowRemoved;
					actualSalesDataGridView.UserDeletingRow += UpdateUsedAdItemCollectionOnRowRemoving;

					_adSpecialIndex = -1;
					// The rows have already been removed by hand, so the user's own delete is
					// cancelled to keep the grid from removing one more row.
					e.Cancel = true;
				}
				else e.Cancel = true;
			}
		}

		/// <summary>
		/// Marks rows from currentRowIndex down to the new-row placeholder as pending edit in all
		/// three grids. The edit flag is column 8 in projections and actual sales and column 6 in
		/// inventory. The row equal to adSpecialIndex is flagged as not edited instead. The default
		/// of -1 matches no row.
		/// </summary>
		private void FlagRowsAsDirty(DataGridView dataGridView, int currentRowIndex, int adSpecialIndex = -1)
		{
			// Nothing is flagged when the grids differ in length, because indexing the other grids
			// by i could then go out of range or hit the wrong record.
			if (dataGridView.Rows.Count != inventoryDataGridView.Rows.Count ||
				dataGridView.Rows.Count != actualSalesDataGridView.Rows.Count)
				return;

			_isFormDirty = true;

			for (var i = currentRowIndex; i < dataGridView.Rows.Count; i++)
			{
				if (dataGridView.Rows[i].IsNewRow)
					break;

				if (i == adSpecialIndex)
				{
					projectionsDataGridView.Rows[i].Cells[8].Value = false;
					projectionsDataGridView.Rows[i].HeaderCell.Style.BackColor = Control.DefaultBackColor;

					inventoryDataGridView.Rows[i].Cells[6].Value = false;
					inventoryDataGridView.Rows[i].HeaderCell.Style.BackColor = Control.DefaultBackColor;

					actualSalesDataGridView.Rows[i].Cells[8].Value = false;
					actualSalesDataGridView.Rows[i].HeaderCell.Style.BackColor = Control.DefaultBackColor;
				}
				else
				{
					projectionsDataGridView.Rows[i].Cells[8].Value = true;
					projectionsDataGridView.Rows[i].HeaderCell.Style.BackColor = TableColors.PendingEdit;

					inventoryDataGridView.Rows[i].Cells[6].Value = true;
					inventoryDataGridView.Rows[i].HeaderCell.Style.BackColor = TableColors.PendingEdit;

					actualSalesDataGridView.Rows[i].Cells[8].Value = true;
					actualSalesDataGridView.Rows[i].HeaderCell.Style.BackColor = TableColors.PendingEdit;
				}
			}
		}

		private void ChangeAutoCompleteListOnKeyCombo(object sender, KeyEventArgs e)
		{
			var currentTextBoxEditor = (TextBox)sender;
			informationLabel.Text = string.Empty;

			if (e.Modifiers == Keys.Alt && e.KeyCode == Keys.S)
			{
				// The special list is offered only if no special row exists yet or the selected
				// row is the special row, so at most one special row can exist.
				if (_adSpecialIndex == -1 || _adSpecialIndex == _selectedRowIndex)
				{
					currentTextBoxEditor.AutoCompleteCustomSource = _adSpecialList;
					informationLabel.Text = "Auto complete mode changed to Ad Special.";
				}
				else
				{
					currentTextBoxEditor.AutoCompleteCustomSource =
					_trimmedAdItemCollection;
					informationLabel.Text = "An Ad Special row already exists;" + Environment.NewLine + "auto complete mode can not be changed.";
				}
			}
			else if (e.Modifiers == Keys.Alt && e.KeyCode == Keys.A)
			{
				currentTextBoxEditor.AutoCompleteCustomSource = _trimmedAdItemCollection;
				informationLabel.Text = "Auto complete mode changed to Ad Items.";
			}
			// Handled stays false so the key still reaches the editing control after the list is
			// swapped.
			e.Handled = false;
		}
		#endregion

		#region Cell Value Validation

		/// <summary>
		/// Validates the contents of the sales data grid view cells on fly as 
		/// the user is writing their values.
		/// </summary>
		private void ValidateSalesDataGridViewCellContents(object sender, DataGridViewCellValidatingEventArgs e)
		{
			var viewBeingEdited = (DataGridView)sender;

			string cell =
			viewBeingEdited.Rows[e.RowIndex].Cells[e.ColumnIndex].EditedFormattedValue.ToString();
			// reset the cell's attributes so the user doesn't see the error constantly
			if (viewBeingEdited.Rows[e.RowIndex].IsNewRow)
			{
				return;
			}
			// _beginningCellValue holds the text the cell had when editing began, so an unchanged
			// value skips all validation and dirty marking.
			if (cell == _beginningCellValue)
			{
				// if the cell value hasn't changed, then clearly nothing happened, so we'll assume no changes
				// to this row were made.
				return;	
			}
			//Validation Assumptions
			//UI enforced validation to prevent the following checks from executing on ag_site and ag_brand cells.
			if (e.ColumnIndex >= 8 || e.ColumnIndex == 0)
				return;
			//Ad Item Column

			#region Ad Special Operation Handling
			double cellParsedValue;
			if (cell != _beginningCellValue && e.ColumnIndex == 1)
			{
				//if this is the ad special row, then we don't want anything to autocomplete
				// because it's a special case for the enumeration of 'projectionIndex','inventoryRowIndex', and 'actualSalesRowIndex'
				if (e.RowIndex == _adSpecialIndex)
				{
					var rp = new RowParser();
					// not an ad special row so... sorry no changing this row
					if (rp.GetRowAttribute(viewBeingEdited.Rows[e.RowIndex]) != RowParser.RowAttribute.AdSpecialRow)
					{
						MessageBox.Show(
								"The Ad Special row's column one (1) cannot be changed. You must delete this row by clicking on the header cell and pressing 'Delete'.",
								"Invalid Operation on Ad Special Row", MessageBoxButtons.OK, MessageBoxIcon.Error);
						viewBeingEdited.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = _beginningCellValue;
						viewBeingEdited.RefreshEdit();
						return;
					}

					// mark every column below this one as dirty if all the headers match
					for (int i = _adSpecialIndex + 1; i < viewBeingEdited.RowCount; i++)
					{
						//Mark the projectionsDataGrid as dirty
						if (i < projectionsDataGridView.RowCount)
						{
							if (!projectionsDataGridView.Rows[i].IsNewRow)
							{
								projectionsDataGridView.Rows[i].Cells[8].Value = true;
								projectionsDataGridView.Rows[i].HeaderCell.Style.BackColor = TableColors.PendingEdit;
							}
						}
						//Mark the actualSalesDataGrid as dirty
						if (i < actualSalesDataGridView.RowCount)
						{
							if (!actualSalesDataGridView.Rows[i].IsNewRow)
							{
								actualSalesDataGridView.Rows[i].Cells[8].Value = true;
								actualSalesDataGridView.Rows[i].HeaderCell.Style.BackColor = TableColors.PendingEdit;
							}
						}
						//Mark the inventoryDataGrid as dirty
						if (i < inventoryDataGridView.RowCount)
						{
							if (!inventoryDataGridView.Rows[i].IsNewRow)
							{
								inventoryDataGridView.Rows[i].Cells[6].Value = true;
								inventoryDataGridView.Rows[i].HeaderCell.Style.BackColor = TableColors.PendingEdit;
							}
						}
					}
				}
				//Any non Ad-Special row behavior
				else
				{
					// column one (1) of this row was changed, check to see if we should add or remove any items
					// from our _advCollection rather than our _trimmedAdCollection
					_usedAdItems[(_adSpecialIndex != -1 && e.RowIndex >= _adSpecialIndex) ? 1 : 0].
					Remove(_beginningCellValue);
					// make sure we set the isEdited flag to true since this row is not a new row
					viewBeingEdited.Rows[e.RowIndex].Cells[8].Value = true;
				}
				// don't execute this else if the first portion returned true
			}
			else if (cell != _beginningCellValue)
			{
				viewBeingEdited.Rows[e.RowIndex].Cells[8].Value = true;
				viewBeingEdited.Rows[e.RowIndex].HeaderCell.Style.BackColor = TableColors.PendingEdit;
				_isFormDirty = true;
			}
			#endregion
			switch (e.ColumnIndex)
			{
				//Regular row
				//Column One (1)
				case 1:
					{
						// A value made only of whitespace counts as blank and gets the error text
						// below.
						if (!string.IsNullOrEmpty(Regex.Replace(cell, @"\s+", string.Empty)))
						{
							viewBeingEdited.Rows[e.RowIndex].Cells[e.ColumnIndex].ErrorText = string.Empty;
							cell = cell.FormatAdItemText();
							viewBeingEdited.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = cell;

							#region Row Attributes Handling

							var rp = new RowParser();
							// Only a row that GetRowAttribute classes as ADT is turned into the
							// special row. Any other value just marks the row dirty.
							if (rp.GetRowAttribute(viewBeingEdited.Rows[e.RowIndex]) != RowParser.RowAttribute.AdSpecialRow)
							{
								//Mark the current row as dirty
								viewBeingEdited.Rows[e.RowIndex].HeaderCell.Style.BackColor = TableColors.PendingEdit;
								_isFormDirty = true;
							}
							else
							{
								//If we didn't already have an ad special row, then take the appropriate
								//action and operate on the _adSpecialIndex for all further actions.
								if (_adSpecialIndex == -1)
								{
									//Mark current row as an ad special row

									if (viewBeingEdited.Rows[e.RowIndex].Cells[0].EditedFormattedValue.ToString() != string.Empty)
									{
										//Changed as of v3.0.1 patch (730) -> (731), added message box upon editing an item
										DialogResult warning =
										MessageBox.Show(
												"Performing this operation will clear '" + _beginningCellValue +
												"' from the database. Do you wish to continue?",
												"Delete " + _beginningCellValue + " Permanently",
												MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
										if (warning == DialogResult.Yes)
										{
											// A grid with no key at this index passes 0, which
											// DeleteApcRow skips.
											int.TryParse(projectionsDataGridView.Rows[e.RowIndex].Cells[0].EditedFormattedValue.ToString(), out var projectionId);
											int.TryParse(inventoryDataGridView.Rows[e.RowIndex].Cells[0].EditedFormattedValue.ToString(), out var inventoryId);
											int.TryParse(actualSalesDataGridView.Rows[e.RowIndex].Cells[0].EditedFormattedValue.ToString(), out var actualSalesId);
											if (!DeleteApcRow(projectionId, inventoryId, actualSalesId))
											{
												MessageBox.Show("Failed to delete '" + _beginningCellValue +
																"' from the database, cannot replace ad item with " + cell + "'.",
														"Failed to Delete Row", MessageBoxButtons.OK, MessageBoxIcon.Error);
												e.Cancel = true;
												return;
											}
											if (inventoryDataGridView.RowCount > e.RowIndex)
											{
												inventoryDataGridView.Rows[e.RowIndex].Cells[1].Value = cell;
											}
											if (actualSalesDataGridView.RowCount > e.RowIndex)
											{
												actualSalesDataGridView.Rows[e.RowIndex].Cells[1].Value = cell;
											}	
										}
										else
										{
											viewBeingEdited.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = _beginningCellValue;
											viewBeingEdited.RefreshEdit();
											e.Cancel = true;
											return;
										}
									}
									// set all rows below to dirty (red)
									FlagRowsAsDirty(viewBeingEdited, e.RowIndex + 1);
									// remove the ad item the was the ad special's former state
									_usedAdItems[0].Remove(_beginningCellValue);
									// append the rest of usedAdItems (0) (the one we're looking thru now)
									while (e.RowIndex + 1 < _usedAdItems[0].Count)
									{
										_usedAdItems[1].Add(_usedAdItems[0][e.RowIndex + 1]);
										_usedAdItems[0].RemoveAt(e.RowIndex + 1);
									}

									//Mark the projectionsDataGrid
									projectionsDataGridView.Rows[e.RowIndex].DefaultCellStyle.BackColor = TableColors.AdSpecial;
									projectionsDataGridView.Rows[e.RowIndex].Cells[8].Value = false;

									//Mark the inventoryDataGrid
									inventoryDataGridView.Rows[e.RowIndex].DefaultCellStyle.BackColor = TableColors.AdSpecial;
									inventoryDataGridView.Rows[e.RowIndex].Cells[6].Value = false;

									//Mark the actualSalesDataGrid
									actualSalesDataGridView.Rows[e.RowIndex].DefaultCellStyle.BackColor = TableColors.AdSpecial;
									actualSalesDataGridView.Rows[e.RowIndex].Cells[8].Value = false;

									// ClearRow is called after the colors and flags above are set,
									// and _adSpecialIndex is only assigned once these steps are
									// done.
									ClearRow(e.RowIndex);

									_adSpecialIndex = e.RowIndex;
									viewBeingEdited.Rows[e.RowIndex].HeaderCell.Style.BackColor = Control.DefaultBackColor;
								}
							}
							#endregion
							viewBeingEdited.RefreshEdit();
							return;
						}
						else
						{
							viewBeingEdited.Rows[e.RowIndex].Cells[e.ColumnIndex].ErrorText = "This column can't be blank!";
						}
					}
					break;
				// Format decimal columns accordingly
				case 2:
					//Column Three (3)
					//They don't have any processing at all other than to allow the user not being able 
					//to write anything other than a decimal number.
					//String check and convertion because we give them an option to enter a number; OR a bin-count
					string formatted;
					// A bin count is tried before a plain number, so text that both parsers accept
					// keeps the bin-count format.
					if (cell.TryParseBinCount(out cellParsedValue, out formatted))
					{
						viewBeingEdited.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = formatted;
						viewBeingEdited.Rows[e.RowIndex].HeaderCell.Style.BackColor = TableColors.PendingEdit;
						_isFormDirty = true;
						viewBeingEdited.RefreshEdit();
						return;
					}
					if (double.TryParse(cell, out cellParsedValue))
					{
						// A fixed en-US culture makes the "N" format use a comma for thousands and
						// a dot for decimals on any machine. For example, 1234.567 becomes
						// "1,234.57".
						viewBeingEdited.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = Math.Round(cellParsedValue, 2).ToString("N", new CultureInfo("en-US"));
						viewBeingEdited.Rows[e.RowIndex].HeaderCell.Style.BackColor = TableColors.PendingEdit;
						_isFormDirty = true;
					}
					else
					{
						// An empty cell is allowed and is left blank with no warning.
						if (cell == string.Empty)
							return;

						MessageBox.Show(
								"Non numeric characters in column " + (e.ColumnIndex + 1) + " are not allowed.",
								"Invalid Characters Detected");

						viewBeingEdited.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = string.Empty;
						viewBeingEdited.RefreshEdit();

						e.Cancel = true;

						return;
					}
					break;
				//Column Four (4)
				//Convert prices into price float, and change the markings to 'cost' to '$'
				case 3:
					// This accepts a quantity over a price with optional spaces and $, such as "3
					// / $5". Only the start of the text has to match; a price that does not read
					// as a number, such as "5x", is checked as a number below.
					var priceFormat = new Regex(@"^\d+( *)?/( *)?\${0,1}?\d+(\.\d+)?", RegexOptions.IgnoreCase);

					if (
						priceFormat.IsMatch(
								viewBeingEdited.Rows[e.RowIndex].Cells[e.ColumnIndex].EditedFormattedValue.ToString()))
					{
						string splitHandler =
						viewBeingEdited.Rows[e.RowIndex].Cells[e.ColumnIndex].EditedFormattedValue.ToString();
						splitHandler = splitHandler.Replace(" ", string.Empty);
						splitHandler = splitHandler.Replace("$", string.Empty);

						string[] splitter = splitHandler.Split('/');
						if (decimal.TryParse(splitter[1], out var price))
						{
							viewBeingEdited.Rows[e.RowIndex].Cells[e.ColumnIndex].Value =
							string.Format("{0}/{1:C}", splitter[0], Math.Round(price, 2));

							viewBeingEdited.Rows[e.RowIndex].HeaderCell.Style.BackColor = TableColors.PendingEdit;
							_isFormDirty = true;
							viewBeingEdited.RefreshEdit();
							return;
						}
					}

					// if not ^(0-9)+/$... then we're only looking for a number at this point
					if (double.TryParse(cell, out cellParsedValue))
					{
						viewBeingEdited.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = Math.Round(cellParsedValue, 2).ToString("N", new CultureInfo("en-US"));
						viewBeingEdited.Rows[e.RowIndex].HeaderCell.Style.BackColor = TableColors.PendingEdit;
						_isFormDirty = true;
					}
					else
					{
						if (cell == string.Empty)
							return;

						MessageBox.Show(
								"Column " + (e.ColumnIndex + 1) + " only allows decimal numbers or prices in the format like '1/$10'.",
								"Invalid Characters Detected");

						viewBeingEdited.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = string.Empty;
						viewBeingEdited.RefreshEdit();

						e.Cancel = true;

						return;
					}
					break;
				case 6:
					if (double.TryParse(cell, out cellParsedValue))
					{
						// This call has no culture argument, so "N" follows the current culture
						// here, unlike the other numeric columns.
						viewBeingEdited.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = Math.Round(cellParsedValue, 2).ToString("N");
						viewBeingEdited.Rows[e.RowIndex].HeaderCell.Style.BackColor = TableColors.PendingEdit;
						// The profit total is recalculated only when column 6 changes.
						CalculateTotalProfitReturn(viewBeingEdited.Rows[e.RowIndex]);
						_isFormDirty = true;
					}
					else
					{
						if (cell == string.Empty)
							return;

						MessageBox.Show(
								"Non numeric characters are not allowed in the Profit Return column.",
								"Invalid Characters Detected");

						viewBeingEdited.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = string.Empty;
						viewBeingEdited.RefreshEdit();
						e.Cancel = true;
						return;
					}
					break;
				default:
					if (e.ColumnIndex == 0 || !(e.ColumnIndex < 8))
						return;
					//Perform all that cool spreadsheet stuff
					if (double.TryParse(cell, out cellParsedValue))
					{
						viewBeingEdited.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = Math.Round(cellParsedValue, 2).ToString("N", new CultureInfo("en-US"));
						viewBeingEdited.Rows[e.RowIndex].HeaderCell.Style.BackColor = TableColors.PendingEdit;
						_isFormDirty = true;
					}
					else
					{
						if (cell == string.Empty)
							return;

						MessageBox.Show(
								"Non numeric characters in column " + (e.ColumnIndex + 1) + " are not allowed.",
								"Invalid Characters Detected");

						viewBeingEdited.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = string.Empty;
						viewBeingEdited.RefreshEdit();
						e.Cancel = true;
						return;
					}
					break;
			}
			viewBeingEdited.RefreshEdit();
		}
		
		/// <summary>
		/// Validates the projectedRow values when they are valid to approximate the sales data.
		/// </summary>
		private void ValidateProjectedRow(object sender, DataGridViewCellCancelEventArgs e)
		{
			//just ignore new rows, cause that's stupid
			if (projectionsDataGridView.Rows[e.RowIndex].IsNewRow)
			{
			}
			else
			{
				if (Regex.Replace(projectionsDataGridView.Rows[e.RowIndex].Cells[1].EditedFormattedValue.ToString(), @"\s+", string.Empty) ==
					string.Empty)
				{
					projectionsDataGridView.Rows[e.RowIndex].HeaderCell.Style.BackColor = TableColors.RowError;
					MessageBox.Show("An ad item is required.", "No Ad Item Specified");
					projectionsDataGridView.Rows[e.RowIndex].Cells[1].Selected = true;
					e.Cancel = true;
					// Nothing is copied to the other grids from a row without an ad item.
					return;
				}
				// if this data was imported from excel i.e., there exists a difference
				// between one or all of the data tables 
				if (projectionsDataGridView.RowCount - actualSalesDataGridView.RowCount > 1 ||
					projectionsDataGridView.RowCount - inventoryDataGridView.RowCount > 1)
				{
					NormalizeApcTables();
				}
				// else if the user simply wanted to change and ad item name
				else
				{
					// If the names already match, the other grids are in step and there is nothing
					// to copy.
					if (
						projectionsDataGridView.Rows[e.RowIndex].Cells[1].EditedFormattedValue.ToString() ==
						actualSalesDataGridView.Rows[e.RowIndex].Cells[1].EditedFormattedValue.ToString())
						return;

					_isFormDirty = true;
					// else if we're performing a simple name change
					// just check the value of the Edited value
					if (
						projectionsDataGridView.Rows[e.RowIndex].Cells[1].EditedFormattedValue.ToString() !=
						actualSalesDataGridView.Rows[e.RowIndex].Cells[1].EditedFormattedValue.ToString())
					{
						// With equal row counts, the edit was a rename of an existing row, so only
						// the name is copied and no row is added.
						if (projectionsDataGridView.RowCount == actualSalesDataGridView.RowCount)
						{
							string adName =
							projectionsDataGridView.Rows[e.RowIndex].Cells[1].EditedFormattedValue.ToString();

							actualSalesDataGridView.Rows[e.RowIndex].Cells[1].Value = adName;
							// The special row's header stays uncolored in every grid.
							if (e.RowIndex != _adSpecialIndex)
							{
								actualSalesDataGridView.Rows[e.RowIndex].Cells[8].Value = true;
								actualSalesDataGridView.Rows[e.RowIndex].HeaderCell.Style.BackColor = TableColors.PendingEdit;
							}
							inventoryDataGridView.Rows[e.RowIndex].Cells[1].Value = adName;
							if (e.RowIndex != _adSpecialIndex)
							{
								inventoryDataGridView.Rows[e.RowIndex].Cells[6].Value = true;
								inventoryDataGridView.Rows[e.RowIndex].HeaderCell.Style.BackColor = TableColors.PendingEdit;
							}
							projectionsDataGridView.RefreshEdit();
							if (_adSpecialIndex == -1 || (e.RowIndex < _adSpecialIndex))
							{
								// Names are compared ignoring case, so every case-variant of the
								// old name is released.
								_usedAdItems[0].RemoveAll(I => I.Equals(_beginningCellValue, StringComparison.OrdinalIgnoreCase));
							}
							else
							{
								_usedAdItems[1].RemoveAll(I => I.Equals(_beginningCellValue, StringComparison.OrdinalIgnoreCase));
							}
							return;
						}
					}

					// add missing row to corresponding grid view,
					// added as of v2.5 (2.6) for some obscure reason, we need to make sure our collection has the same number of items,
					// once we add our new row to our projection grid

					#region Add Row to Actual Sales Grid if Missing
					// create an empty object array filled with empty strings for any cells not filled
					// in by the user, before shoved into grid.
					var parameterArray = new object[projectionsDataGridView.ColumnCount];
					for (var i = 0; i < projectionsDataGridView.ColumnCount; i++)
					{
						switch (i)
						{
							case 1: // Ad Item
								parameterArray[i] =
								projectionsDataGridView.Rows[e.RowIndex].Cells[i].EditedFormattedValue.ToString();
								break;
							case 3: // Cost
								parameterArray[i] =
								projectionsDataGridView.Rows[e.RowIndex].Cells[i].EditedFormattedValue.ToString();
								break;
							case 5: // Total Buys
								parameterArray[i] =
								projectionsDataGridView.Rows[e.RowIndex].Cells[i].EditedFormattedValue.ToString();
								break;
							case 6: // Profit Return
								parameterArray[i] =
								projectionsDataGridView.Rows[e.RowIndex].Cells[i].EditedFormattedValue.ToString();
								break;
							case 8:
								parameterArray[i] = true;
								break;
							default:
								parameterArray[i] = string.Empty;
								break;
						}
					}
					actualSalesDataGridView.Rows.Add(parameterArray);
					// The header labels are 1-based. For example, a new row added after index 4
					// sits at index 5 and is labelled "6".
					actualSalesDataGridView.Rows[e.RowIndex + 1].HeaderCell.Value = (e.RowIndex + 2).ToString();

					#endregion

					#region Add Row to Inventory Grid if Missing
					// Create a row and transfer the data 
					// for our inventory data.
					var inParameterArray = new object[inventoryDataGridView.ColumnCount];
					// The loop runs over the projections columns, but only inventory indexes 0
					// through 6 are ever written, so the shorter inventory array is not overrun.
					for (var i = 0; i < projectionsDataGridView.ColumnCount; i++)
					{
						switch (i)
						{
							case 0:
								inParameterArray[0] = string.Empty;
								break;
							case 1:
								inParameterArray[1] =
								projectionsDataGridView.Rows[e.RowIndex].Cells[i].EditedFormattedValue.ToString();
								break;
							case 6:
								// Column 6 is the edit flag in inventory, so the new row starts
								// out marked as edited.
								inParameterArray[6] = true;
								break;
							default:
								if (i < 6)
									inParameterArray[i] = string.Empty;
								break;
						}
					}
					inventoryDataGridView.Rows.Add(inParameterArray);
					inventoryDataGridView.Rows[e.RowIndex + 1].HeaderCell.Value = (e.RowIndex + 2).ToString();
					#endregion
					if (e.RowIndex != _adSpecialIndex)
					{
						inventoryDataGridView.Rows[e.RowIndex].HeaderCell.Style.BackColor = TableColors.PendingEdit;
						actualSalesDataGridView.Rows[e.RowIndex].HeaderCell.Style.BackColor = TableColors.PendingEdit;
					}
					else
					{
						inventoryDataGridView.Rows[e.RowIndex].HeaderCell.Style.BackColor = Control.DefaultBackColor;
						actualSalesDataGridView.Rows[e.RowIndex].HeaderCell.Style.BackColor = Control.DefaultBackColor;
					}
				}
			}
		}
		#endregion
	}
}
