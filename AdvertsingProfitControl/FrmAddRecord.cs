/*
 * Runs a Windows Forms data-entry screen with four grids: projections, inventory/actual sales,
 * supplier invoices and a one-row weekly sales sheet, plus a week-ending date and comments. Cell
 * validation handlers clean up what the user types (title case, currency, dates) or reject
 * non-numeric input. Row validation and delete handlers keep the projections and actual sales
 * grids aligned by row index, copying a new or renamed ad item into the other grid and mirroring
 * deletions. A shared list of used ad item names, tagged by whether the row sits above or below
 * the single ad special row, filters the autocomplete suggestions so a name is offered once per
 * section. RowParser classifications drive the colouring that marks header rows and their member
 * groups, and several handlers report to the shared log console.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DataTableParsingEngine;

namespace AdvertsingProfitControl
{
    /// <summary>
    /// Every handler below reads and writes the same fields (ad special index, used-name list, last
    /// entered name), so renaming, deleting and colouring rows in one grid affect what the other
    /// grid's handlers see.
    /// </summary>
    public class FrmAddRecord : Form
    {
        #region Private Variables

        private TableLayoutPanel mainLayoutPanel;
        private TabControl addRecordTabControl;
        private TabPage projectionsTabPage;
        /// <summary>
        /// Declared as DataGridView but created as a RowValidatingDataGridView in
        /// InitializeComponent; it shares its cell, row and autocomplete handlers with
        /// actualSalesDataGridView, while its own RowValidating handler writes into that grid.
        /// </summary>
        private DataGridView projectionsDataGridView;
        private TabPage actualSalesTabPage;
        /// <summary>
        /// Matched to projectionsDataGridView by row index: handlers compare, rename and delete row
        /// i in both grids together, so row i in each grid describes the same ad item.
        /// </summary>
        private DataGridView actualSalesDataGridView;
        private TabPage suppliersTabPage;
        private DataGridView suppliersDataGridView;
        private MenuStrip mainMenu;
        private ToolStripMenuItem fileMainMenu;
        private ToolStripMenuItem closeFormFileMainMenu;
        private TableLayoutPanel commentsAndDateLayoutPanel;
        private GroupBox dateGroupBox;
        private MaskedTextBox weekEndingDateMaskedTextBox;
        private GroupBox commentsGroupBox;
        private TextBox commentsTextBox;
        private Label errorReportingLabel;
        private TabPage weeklySalesTabPage;
        /// <summary>
        /// Holds a single row of eight values, seven days and a total; ConstructDataGridViews adds
        /// that row and the designer turns off adding and deleting rows, so handlers address
        /// Rows[0] directly.
        /// </summary>
        private DataGridView weeklySalesDataGridView;
        private Button addRecordsButton;
        private ToolStripMenuItem clearFormFileMainMenu;
        /// <summary>
        /// Index of the last header row found by PaintRowsOnLeave; -1 means none, and clearing the
        /// form sets it back to -1.
        /// </summary>
        private int _gLastRowHeaderIndex = -1;
        /// <summary>
        /// Index of the ad special row, or -1 when there is none. Rows above it form section 1 and
        /// rows below it section 2, which decides whether a used name is tagged :1 or :2; the ad
        /// special row itself belongs to neither. PaintRowsOnLeave sets it, and deleting that row
        /// or clearing the form resets it.
        /// </summary>
        private int _gAdSpecialIndex = -1;
        /// <summary>
        /// Shared console instance from FrmLogConsole.GetStaticInstance; warnings, errors, group
        /// summaries and info lines from this form all go there.
        /// </summary>
        private readonly FrmLogConsole _gLogConsole = FrmLogConsole.GetStaticInstance;
        /// <summary>
        /// Full list of ad item names that DisplayAutoCompleteOnEditingControlShowing copies and
        /// filters each time an ad item cell starts editing.
        /// </summary>
        private List<string> _gAdItemCollection = new List<string>();
        /// <summary>
        /// Suggestion source for the supplier name column of the suppliers grid.
        /// </summary>
        private AutoCompleteStringCollection _gSupplierCollection = new AutoCompleteStringCollection();
        /// <summary>
        /// Last filtered ad item suggestion list handed to the editing control, kept so Shift+Down
        /// can switch back to it after Shift+Up showed the ad special list.
        /// </summary>
        private AutoCompleteStringCollection _CustomAdItemCollection = new AutoCompleteStringCollection();
        /// <summary>
        /// Suggestion list offered after Shift+Up while no ad special row exists.
        /// </summary>
        private AutoCompleteStringCollection _AdSpecialList = new AutoCompleteStringCollection();
        /// <summary>
        /// Names already placed in a grid, stored as name:1 for rows above the ad special row (or
        /// every row when there is none) and name:2 for rows below it. The tag is split off at the
        /// colon, which is why OnCellValidating strips colons from names. OnRowLeave adds entries;
        /// renames, deletes and clearing the form remove them.
        /// </summary>
        private readonly List<string> _gUsedAdItems = new List<string>();
        /// <summary>
        /// Name to release from _gUsedAdItems after a row rename; the row validation handlers set
        /// it right before removing it from the list.
        /// </summary>
        private string _gLastAdItemEntered = "";

        #endregion
        private Label dateFormatLabel;

        #region Initialization

        /// <summary>
        /// Builds only the designer controls; event wiring and column creation wait for the Load
        /// event.
        /// </summary>
        public FrmAddRecord()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Attaches the handlers and then builds the grid columns. The projections and actual sales
        /// grids share most handlers, but each has its own RowValidating handler that writes into
        /// the other grid, and only the actual sales grid reports incomplete rows on RowEnter.
        /// </summary>
        private void frmAddRecord_Load(object sender, EventArgs e)
        {
            // Leave fires when focus moves off the date box, not on each keystroke, so the date is
            // checked and reformatted once per visit.
            weekEndingDateMaskedTextBox.Leave += OnWeekEndingDateMaskedTextBoxLeave;

            projectionsDataGridView.CellValidating += OnCellValidating;
            projectionsDataGridView.RowLeave += OnRowLeave;
            projectionsDataGridView.RowsAdded += DisplayRowNumbers;
            projectionsDataGridView.RowsRemoved += OnRowRemoved;
            projectionsDataGridView.UserDeletingRow += OnRowRemoving;
            projectionsDataGridView.EditingControlShowing += DisplayAutoCompleteOnEditingControlShowing;
            projectionsDataGridView.RowValidating += UpdateInventoryActualSalesDataGridView;

            actualSalesDataGridView.CellValidating += OnCellValidating;
            actualSalesDataGridView.RowEnter += DetectAndDisplayIncompleteRows;
            actualSalesDataGridView.RowLeave += OnRowLeave;
            actualSalesDataGridView.RowsAdded += DisplayRowNumbers;
            actualSalesDataGridView.RowsRemoved += OnRowRemoved;
            actualSalesDataGridView.UserDeletingRow += OnRowRemoving;
            actualSalesDataGridView.EditingControlShowing += DisplayAutoCompleteOnEditingControlShowing;
            actualSalesDataGridView.RowValidating += UpdateProjectionsDataGridView;

            suppliersDataGridView.CellValidating += SupplierOnCellValidating;
            suppliersDataGridView.EditingControlShowing += DisplaySupplierNameAutoComplete;

            weeklySalesDataGridView.CellValidating += FormatWeeklySalesOnCellValidating;

            // Columns are built in code from the name and header arrays in ConstructDataGridViews
            // rather than in the designer.
            ConstructDataGridViews();
        }

        /// <summary>
        /// Normalises the week-ending date when focus leaves the box: spaces are removed, the text
        /// is parsed with the current culture and written back as MM/dd/yyyy. Text that does not
        /// parse, including an empty box, clears the field and shows a message.
        /// </summary>
        private void OnWeekEndingDateMaskedTextBoxLeave(object sender, EventArgs e)
        {
            string textBoxValue = weekEndingDateMaskedTextBox.Text;
            // Spaces are dropped before parsing so gaps left in unfilled mask positions do not
            // reach DateTime.TryParse.
            textBoxValue = textBoxValue.Replace(" ", "");
            DateTime convertedTextBoxValue;

            if (!DateTime.TryParse(textBoxValue, out convertedTextBoxValue))
            {
                weekEndingDateMaskedTextBox.Clear();
                MessageBox.Show("Failed to convert the date input.", "Date Conversion Error");
            }
            else
            {
                // In a custom format string the / stands for the culture's date separator, so the
                // separator shown follows the current culture.
                weekEndingDateMaskedTextBox.Text = convertedTextBoxValue.ToString("MM/dd/yyyy");
            }
        }
        #endregion

        #region General Methods        
        /// <summary>
        /// Shared CellValidating handler for the projections and actual sales grids. The first case
        /// that applies wins: column 0 names are cleaned up; bin counts in the sold and inventory
        /// columns are title-cased; sale prices written as quantity/price become a quantity and a
        /// currency amount; any other non-empty value must parse as a number and, in the money
        /// columns, is rewritten with two decimals. The result is written to Value and RefreshEdit
        /// pushes it into the open editor.
        /// </summary>
        private void OnCellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {            
            DataGridView currentDataGrid = ((DataGridView)sender);            
            // Fixed en-US text rules without user overrides are used for every ToTitleCase call in
            // this handler.
            TextInfo ti = new CultureInfo("en-US", false).TextInfo;

            // The grid's placeholder row for new entries is skipped.
            if (currentDataGrid.Rows[e.RowIndex].IsNewRow) { return; }

            #region Ad Item Formatting
            if (e.ColumnIndex == 0)
            {
                string cellValue = currentDataGrid.Rows[e.RowIndex].Cells[0].EditedFormattedValue.ToString();
                // A name with at least one non-space character is cleaned up and accepted here,
                // which also clears any earlier Ad Item needed error on the cell.
                if (cellValue.Replace(" ", "") != "")
                {
                    currentDataGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].ErrorText = "";

                    // The colon separates a name from its section tag in _gUsedAdItems, so it is
                    // removed from the name instead of rejecting the edit, and a warning is
                    // logged.
                    if (cellValue.Contains(":"))
                    {

                        _gLogConsole.WriteToLog(FrmLogConsole.Level.Warning, "Colon (:) is a reserved character and therefore not allowed to be used in an ad item name.");
                        cellValue = cellValue.Replace(":", "");
                    }
                    // Example: ground beef 5 lb becomes Ground Beef 5 Lb, and the Lb replacement
                    // below turns it into Ground Beef 5 lb. The replacement is case-sensitive and
                    // applies to every Lb in the text.
                    cellValue = ti.ToTitleCase(cellValue);

                    //https://stackoverflow.com/questions/27439648/replace-spesific-matches-with-regex
                    Regex lbCheckPattern = new Regex(@"Lb");
                    cellValue = lbCheckPattern.Replace(cellValue, "lb");
                    currentDataGrid.Rows[e.RowIndex].Cells[0].Value = cellValue;

                    currentDataGrid.RefreshEdit();
                    return;
                }

                // An empty name is not cancelled; the error text marks the row instead, and
                // DetectAndDisplayIncompleteRows later lists every row whose name cell carries
                // error text.
                if (e.ColumnIndex == 0 && cellValue == "") { currentDataGrid.Rows[e.RowIndex].Cells[0].ErrorText = "Ad Item needed"; return; }
            }
            #endregion

            #region Titlecase Formatting

            // Covers columns 1 to 5 of the actual sales grid (beginning inventory, received,
            // total, ending inventory, sold) and column 1 (sold) of the projections grid. Because
            // && binds tighter than ||, the first two tests apply only to the actual sales grid.
            if (currentDataGrid.Name == "actualSalesDataGridView" && e.ColumnIndex > 0 && e.ColumnIndex < 6 || (currentDataGrid.Name == "projectionsDataGridView" && e.ColumnIndex == 1))
            {
                // Matches text starting with one digit, a space and bin or bins as a whole word,
                // ignoring case; 2 bins becomes 2 Bins. Such text is accepted without the numeric
                // check below, so these columns may hold a bin count instead of a number.
                // ToTitleCase leaves all-capital words alone, so 2 BINS stays as typed.
                Regex titleCheckPattern = new Regex(@"^[0-9] \bbin(s){0,1}\b", RegexOptions.IgnoreCase);
                if (titleCheckPattern.IsMatch(currentDataGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].EditedFormattedValue.ToString()))
                {
                    string newValue = ti.ToTitleCase(currentDataGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].EditedFormattedValue.ToString());
                    currentDataGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = newValue;
                    currentDataGrid.RefreshEdit();
                    return;
                }
            }
            #endregion

            #region Validate Non integer Input            
            // Every non-empty cell outside column 0 that no earlier case accepted ends up here.
            if
            (
                e.ColumnIndex != 0 &&
                !string.IsNullOrEmpty(currentDataGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].EditedFormattedValue.ToString())
            )
            {
                // Matches a multi-buy price at the start of the text: digits, a slash, an optional
                // $ and a price with optional decimals, with spaces allowed around the slash.
                Regex adSpecialPattern = new Regex(@"^\d+( *)?/( *)?\${0,1}?\d+(\.\d+)?", RegexOptions.IgnoreCase);
                if
                (
                    (currentDataGrid.Columns[e.ColumnIndex].Name == "PrSalePrice" || currentDataGrid.Columns[e.ColumnIndex].Name =="AcSalePrice") &&
                    adSpecialPattern.IsMatch(currentDataGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].EditedFormattedValue.ToString()) &&
                    // Only the start has to match the pattern; a price that does not read as a
                    // number, such as "2/5x", is checked as a number below.
                    decimal.TryParse(currentDataGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].EditedFormattedValue.ToString().Replace(" ", "").Replace("$", "").Split('/')[1], out var salePrice)
                )
                {
                    // The same strip and split as in the condition above; splitColumnValue[0] is
                    // the quantity and is kept as typed apart from removed spaces.
                    string cellValue = currentDataGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].EditedFormattedValue.ToString();
                    cellValue = cellValue.Replace(" ", "");
                    cellValue = cellValue.Replace("$", "");
                    string[] splitColumnValue = cellValue.Split('/');
                    // Example: 3 / $5 becomes 3/5 after stripping, splits into 3 and 5, and is
                    // stored as the quantity, a slash and 5 rounded to two places in the current
                    // culture's currency format, such as 3/$5.00 under en-US.
                    currentDataGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = string.Format("{0}/{1:C}", splitColumnValue[0] , Math.Round(salePrice, 2));

                    currentDataGrid.RefreshEdit();
                }
                else
                {
                    double testResult = 0;
                    // double.TryParse with default styles and the current culture rejects currency
                    // symbols and letters. On failure the edit is cancelled so the user stays in
                    // the cell, the message names the 1-based column, and the cell is emptied.
                    if (!double.TryParse(currentDataGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].EditedFormattedValue.ToString(), out testResult))
                    {
                        _gLogConsole.WriteToLog(FrmLogConsole.Level.Error, "The cell in column " + (e.ColumnIndex + 1) + " row " + (e.RowIndex + 1) + " only allows for numeric input.");
                        MessageBox.Show("Non numeric characters in column " + (e.ColumnIndex + 1) + " are not allowed.", "Invalid Characters Detected");
                        e.Cancel = true;
                        currentDataGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = "";
                        currentDataGrid.RefreshEdit();
                        return;
                    }
                    // In the actual sales grid only columns 6 to 10 (sale price through total
                    // profit return) are reformatted; columns 1 to 5 keep the number as typed.
                    if (currentDataGrid.Name == "actualSalesDataGridView")
                    {
                        if (e.ColumnIndex > 5)
                        {
                            // Example: 1234.5 is rounded to two places and shown as 1,234.50
                            // through the en-US N format; Math.Round rounds exact midpoints to the
                            // even digit.
                            double cellValue = double.Parse(currentDataGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].EditedFormattedValue.ToString(), NumberStyles.Currency);
                            currentDataGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = Math.Round(cellValue, 2).ToString("N", new CultureInfo("en-US"));

                            currentDataGrid.RefreshEdit();
                        }
                    }
                    else
                    {
                        // In the projections grid every column except 1 (sold) is reformatted the
                        // same way, so the sold count keeps its typed form.
                        if (e.ColumnIndex != 1)
                        {
                            double cellValue = double.Parse(currentDataGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].EditedFormattedValue.ToString(), NumberStyles.Currency);
                            currentDataGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = Math.Round(cellValue, 2).ToString("N", new CultureInfo("en-US"));

                            currentDataGrid.RefreshEdit();
                        }
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Logs, as one error line, every non-new row whose column 0 carries error text set by
        /// OnCellValidating. Row numbers are 1-based and joined in English: one row gives Row 3,
        /// two give Rows 2 and 4, and indices 1, 3 and 4 give Rows 2, 4 and 5. Nothing is logged
        /// when no row has an error.
        /// </summary>
        private void DetectAndDisplayIncompleteRows(object sender, DataGridViewCellEventArgs e)
        {
            string messageString = "";
            List<int> rowVector = new List<int>();
            DataGridView currentDataGrid = (DataGridView)sender;
            // primer matches the loop index in the first loop, then is reset and reused below as
            // the position within rowVector.
            int primer = 0;

            for (int i = 0; i < currentDataGrid.Rows.Count; i++)
            {
                DataGridViewRow currentRow = currentDataGrid.Rows[i];
                //If rowIsChecked!Empty
                if (!currentRow.IsNewRow)
                {
                    // Check if rowIsComplete
                    //  If rowIsNotComplete To rowTobeIndexedIncomplete
                    if (currentRow.Cells[0].ErrorText != "") { rowVector.Add(primer); }
                }

                // Increment primer
                primer++;
            }

            //If rowTobeIndexedEmpty To stop
            if (rowVector.Count <= 0) return;

            // Construct the messageString
            primer = 0;
            foreach (int row in rowVector)
            {
                if (rowVector.Count == 1)
                {
                    messageString = "Row " + (row + 1);
                }
                else
                {
                    if (rowVector.Count == 2)
                    {
                        if (primer == 0) { messageString = "Rows " + (row + 1) + " and "; }
                        else { messageString = messageString + (row + 1); }
                    }
                    else
                    {
                        if (primer == 0) { messageString = "Rows " + (row + 1) + ", "; }
                        else
                        {
                            // Trace for rows 2, 4 and 5: position 0 writes Rows 2 and a comma;
                            // position 1 equals Count - 2 and appends 4 without a comma; position
                            // 2 appends and 5.
                            if (primer < rowVector.Count - 2)
                            {
                                messageString = messageString + (row + 1) + ", ";
                            }
                            else
                            {
                                if (primer == rowVector.Count - 2) { messageString = messageString + (row + 1); }
                                else { messageString = messageString + " and " + (row + 1); }
                            }
                        }                        
                    }
                }
                primer++;
            }

            messageString += " will not be included in the database because no ad item is specified.";
            _gLogConsole.WriteToLog(FrmLogConsole.Level.Error, messageString);
        }


        /// <summary>
        /// Runs when the caret leaves a row in either mirrored grid: repaints row colours first,
        /// then registers the row's name in _gUsedAdItems with its section tag so later suggestion
        /// lists skip it. Blank names are not registered, and the ad special row itself is never
        /// tagged.
        /// </summary>
        private void OnRowLeave(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dataGridView = (DataGridView)sender;
            // Painting comes first because, if this row is the ad special row, PaintRowsOnLeave
            // sets _gAdSpecialIndex to it and the equal-index case below then registers nothing.
            PaintRowsOnLeave(e.RowIndex, dataGridView);            

            if (dataGridView.Rows[e.RowIndex].Cells[0].EditedFormattedValue.ToString() == "") { return; }

            if (_gAdSpecialIndex == -1 || e.RowIndex < _gAdSpecialIndex)
            {
                if (_gUsedAdItems.Contains(dataGridView.Rows[e.RowIndex].Cells[0].EditedFormattedValue.ToString())) { return; }

                // The duplicate check keeps one entry per name and section, so leaving the same
                // row repeatedly does not grow the list.
                if (!_gUsedAdItems.Contains(dataGridView.Rows[e.RowIndex].Cells[0].EditedFormattedValue + ":1"))
                {
                    _gUsedAdItems.Add(dataGridView.Rows[e.RowIndex].Cells[0].EditedFormattedValue + ":1");
                }
            }
            else
            {
                if (e.RowIndex > _gAdSpecialIndex)
                {

                    if (_gUsedAdItems.Contains(dataGridView.Rows[e.RowIndex].Cells[0].EditedFormattedValue.ToString())) { return; }

                    if (!_gUsedAdItems.Contains(dataGridView.Rows[e.RowIndex].Cells[0].EditedFormattedValue + ":2"))
                    {
                        _gUsedAdItems.Add(dataGridView.Rows[e.RowIndex].Cells[0].EditedFormattedValue + ":2");
                    }
                }
            }
        }

        /// <summary>
        /// Writes 1-based numbers into the headers of the newly added rows only; adding 1 row at
        /// index 4 labels it 5.
        /// </summary>
        private void DisplayRowNumbers(object sender, DataGridViewRowsAddedEventArgs e)
        {
            DataGridView dataGridView = (DataGridView)sender;
            for (int i = e.RowIndex; i < e.RowIndex + e.RowCount; i++)
                dataGridView.Rows[i].HeaderCell.Value = (i + 1).ToString();
        }

        /// <summary>
        /// Keeps the mirrored grids the same length after a deletion by removing the row at the
        /// same index from the other grid, then renumbers headers and repaints groups. The other
        /// grid's delete handlers are detached during its RemoveAt so that removal does not call
        /// back into this method and delete again from the first grid.
        /// </summary>
        private void OnRowRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            DataGridView dataGridView = (DataGridView)sender;

            // Returns when the removed index lies past the remaining rows, for example RowIndex 3
            // with 3 rows left, so nothing is mirrored or renumbered.
            if (e.RowIndex + 1 > dataGridView.Rows.Count) { return; }
            if (dataGridView.Name == "projectionsDataGridView")
            {
                actualSalesDataGridView.RowsRemoved -= OnRowRemoved;
                actualSalesDataGridView.UserDeletingRow -= OnRowRemoving;

                // Mirrors only when the other grid is not already shorter, and the placeholder new
                // row is never removed.
                if (projectionsDataGridView.RowCount <= actualSalesDataGridView.RowCount)
                {
                    if (!actualSalesDataGridView.Rows[e.RowIndex].IsNewRow)
                    {
                        actualSalesDataGridView.Rows.RemoveAt(e.RowIndex);
                    }
                }

                actualSalesDataGridView.RowsRemoved += OnRowRemoved;
                actualSalesDataGridView.UserDeletingRow += OnRowRemoving;
            }
            else
            {
                if (dataGridView.Name == "actualSalesDataGridView" && actualSalesDataGridView.RowCount <= projectionsDataGridView.RowCount)
                {
                    projectionsDataGridView.RowsRemoved -= OnRowRemoved;
                    projectionsDataGridView.UserDeletingRow -= OnRowRemoving;

                    if (actualSalesDataGridView.RowCount <= projectionsDataGridView.RowCount)
                    {
                        if (!projectionsDataGridView.Rows[e.RowIndex].IsNewRow)
                        {
                            projectionsDataGridView.Rows.RemoveAt(e.RowIndex);
                        }

                    }

                    projectionsDataGridView.RowsRemoved += OnRowRemoved;
                    projectionsDataGridView.UserDeletingRow += OnRowRemoving;
                }
            }

            // Rows below the removed index shifted up by one, so both grids are renumbered from
            // there.
            for (int i = e.RowIndex; i < dataGridView.RowCount; i++)
            {
                projectionsDataGridView.Rows[i].HeaderCell.Value = (i + 1).ToString();
                actualSalesDataGridView.Rows[i].HeaderCell.Value = (i + 1).ToString();
            }
            projectionsDataGridView.RefreshEdit();
            actualSalesDataGridView.RefreshEdit();
            // Group colours depend on neighbouring rows, so the grid the user deleted from is
            // repainted after the shift.
            PaintRowGroups(dataGridView);
        }

        /// <summary>
        /// UserDeletingRow handler for both mirrored grids. An ordinary delete releases the row's
        /// tagged name from _gUsedAdItems so it is offered again, and the removal and mirroring
        /// then happen in OnRowRemoved. Deleting the ad special row asks first and, on Yes, removes
        /// it and every row below it from both grids right here.
        /// </summary>
        private void OnRowRemoving(object sender, CancelEventArgs e)
        {
            DataGridView dataGridView = (DataGridView)sender;
            // The row to delete is taken from the current row; with no current row the handler
            // does nothing and the delete goes ahead.
            if (dataGridView.CurrentRow == null) return;
            int currentRowIndex = dataGridView.CurrentRow.Index;

            if (_gAdSpecialIndex == -1 || currentRowIndex < _gAdSpecialIndex)
            {
                if (_gUsedAdItems.Contains(dataGridView.Rows[currentRowIndex].Cells[0].EditedFormattedValue + ":1"))
                {
                    _gUsedAdItems.RemoveAll(I => I.Equals(dataGridView.Rows[currentRowIndex].Cells[0].EditedFormattedValue + ":1", StringComparison.OrdinalIgnoreCase));
                }
            }
            else
            {
                if (currentRowIndex > _gAdSpecialIndex)
                {
                    if (_gUsedAdItems.Contains(dataGridView.Rows[currentRowIndex].Cells[0].EditedFormattedValue + ":2"))
                    {
                        _gUsedAdItems.RemoveAll(I => I.Equals(dataGridView.Rows[currentRowIndex].Cells[0].EditedFormattedValue + ":2", StringComparison.OrdinalIgnoreCase));
                    }
                }
                else
                {
                    // Display a warning box and give the user the option to cancel
                    if (currentRowIndex == _gAdSpecialIndex)
                    {
                        DialogResult result = MessageBox.Show("Deleting the Ad Special row will remove all rows beneath it.\nDo you wish to continue?", "Clear " + dataGridView.Rows[currentRowIndex].Cells[0].EditedFormattedValue, MessageBoxButtons.YesNo);
                        if (result == DialogResult.Yes)
                        {

                            // All four delete handlers are detached so OnRowRemoved does not
                            // mirror the removals below a second time.
                            projectionsDataGridView.RowsRemoved -= OnRowRemoved;
                            projectionsDataGridView.UserDeletingRow -= OnRowRemoving;
                            actualSalesDataGridView.RowsRemoved -= OnRowRemoved;
                            actualSalesDataGridView.UserDeletingRow -= OnRowRemoving;


                            // Removing at the same index shifts the next row up, so the loop keeps
                            // deleting at currentRowIndex until only the sender's placeholder row
                            // remains below it, releasing :2 names along the way.
                            while (currentRowIndex < dataGridView.RowCount - 1)
                            {
                                if (_gUsedAdItems.Contains(dataGridView.Rows[currentRowIndex].Cells[0].EditedFormattedValue + ":2"))
                                {
                                    _gUsedAdItems.RemoveAll(I => I.Equals(dataGridView.Rows[currentRowIndex].Cells[0].EditedFormattedValue + ":2", StringComparison.OrdinalIgnoreCase));
                                }

                                if (!projectionsDataGridView.Rows[currentRowIndex].IsNewRow)
                                {
                                    projectionsDataGridView.Rows.RemoveAt(currentRowIndex);
                                }

                                if (!actualSalesDataGridView.Rows[currentRowIndex].IsNewRow)
                                {
                                    actualSalesDataGridView.Rows.RemoveAt(currentRowIndex);
                                }
                            }
                            projectionsDataGridView.RowsRemoved += OnRowRemoved;
                            projectionsDataGridView.UserDeletingRow += OnRowRemoving;
                            actualSalesDataGridView.RowsRemoved += OnRowRemoved;
                            actualSalesDataGridView.UserDeletingRow += OnRowRemoving;

                            // The ad special row is gone, so the index is reset and a new ad
                            // special row can be chosen later.
                            _gAdSpecialIndex = -1;
                            // The rows were already removed by the loop, so the grid's own delete
                            // of the current row is cancelled.
                            e.Cancel = true;
                        }
                        else
                        {
                            // Answering No keeps every row.
                            e.Cancel = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// When an ad item cell (column 0) starts editing, builds suggestions from
        /// _gAdItemCollection minus names already used in the same section, compared without regard
        /// to case. Rows above the ad special row (or every row when there is none) exclude :1
        /// names, rows below it exclude :2 names, and the ad special row itself gets the full list.
        /// Other text columns switch autocomplete off so column 0 suggestions do not carry over.
        /// </summary>
        private void DisplayAutoCompleteOnEditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            DataGridView dataGridView = (DataGridView)sender;
            // as gives null for non-text editors; both branches test the control type before using
            // input.
            TextBox input = e.Control as TextBox;

            if (e.Control is DataGridViewTextBoxEditingControl && dataGridView.CurrentCell.ColumnIndex == 0)
            {
                AutoCompleteStringCollection addThisUi = new AutoCompleteStringCollection();
                // The copy is filtered, so _gAdItemCollection itself keeps every name.
                List<string> cleanMeUp = new List<string>();
                foreach (string adItem in _gAdItemCollection)
                {
                    cleanMeUp.Add(adItem);
                }

                #region Remove Already used ad items

                if (_gAdSpecialIndex == -1 || dataGridView.CurrentCell.RowIndex < _gAdSpecialIndex)
                {
                    if (_gUsedAdItems != null)
                    {
                        foreach (string usedItem in _gUsedAdItems)
                        {
                            // Names have colons stripped in OnCellValidating, so each entry splits
                            // into the name at index 0 and the section tag at index 1.
                            string[] splitUsedItems = usedItem.Split(':');
                            string lastPartOfItem = splitUsedItems[1];
                            string adItemToRemove = splitUsedItems[0];
                            if (lastPartOfItem.Equals("1"))
                            {
                                cleanMeUp.RemoveAll(w => w.Equals(adItemToRemove, StringComparison.OrdinalIgnoreCase));
                            }
                        }
                    }
                }
                else
                {
                    if (dataGridView.CurrentCell.RowIndex > _gAdSpecialIndex)
                    {
                        if (_gUsedAdItems != null)
                        {
                            foreach (string usedItem in _gUsedAdItems)
                            {
                                string[] splitUsedItems = usedItem.Split(':');
                                string lastPartOfItem = splitUsedItems[1];
                                string adItemToRemove = splitUsedItems[0];
                                if (lastPartOfItem.Equals("2"))
                                {
                                    cleanMeUp.RemoveAll(w => w.Equals(adItemToRemove, StringComparison.OrdinalIgnoreCase));
                                }
                            }
                        }
                    }
                }
                #endregion

                foreach (string adItem in cleanMeUp)
                {
                    addThisUi.Add(adItem);
                }
                // The grid reuses one editing control, so the handler is attached once.
                input.KeyDown -= AutoText_KeyPress;
                input.KeyDown += AutoText_KeyPress;
                // The filtered list is saved so Shift+Down in AutoText_KeyPress can restore it.
                _CustomAdItemCollection = addThisUi;
                input.AutoCompleteMode = AutoCompleteMode.Suggest;
                input.AutoCompleteSource = AutoCompleteSource.CustomSource;
                input.AutoCompleteCustomSource = addThisUi;
            }
            else
            {
                if (e.Control is DataGridViewTextBoxEditingControl && dataGridView.CurrentCell.ColumnIndex != 0)
                {
                    input.AutoCompleteMode = AutoCompleteMode.None;
                }
            }
        }

        /// <summary>
        /// KeyDown handler on the ad item editor that swaps the suggestion source: Shift+Up
        /// switches to the ad special list, but only while no ad special row exists, and Shift+Down
        /// switches back to the last filtered ad item list. The status label reports the mode, and
        /// the key stays unhandled so the text box still processes it.
        /// </summary>
        private void AutoText_KeyPress(object sender, KeyEventArgs e)
        {
            TextBox input = (TextBox)sender;
            // The status label is cleared on every key so only the latest mode message shows.
            errorReportingLabel.Text = "";
            // Modifiers must be exactly Shift; Ctrl+Shift+Up does not switch modes.
            if (e.Modifiers == Keys.Shift && e.KeyCode == Keys.Up)
            {
                if (_gAdSpecialIndex == -1)
                {
                    input.AutoCompleteCustomSource = _AdSpecialList;
                    errorReportingLabel.Text = "Auto complete mode changed to Ad Special.";
                }
                else
                {
                    errorReportingLabel.Text = "An Ad Special row already exists, auto complete mode\n can not be changed.";
                }
            }
            else
            {
                if (e.Modifiers == Keys.Shift && e.KeyCode == Keys.Down)
                {
                    input.AutoCompleteCustomSource = _CustomAdItemCollection;
                    errorReportingLabel.Text = "Auto complete mode changed to Ad Items.";
                }
            }
            e.Handled = false;
        }

        /// <summary>
        /// RowValidating handler of the projections grid that keeps actualSalesDataGridView in
        /// step. If row i already has the same name in both grids nothing happens. With equal row
        /// counts the actual sales row is renamed and its old name released for the section the row
        /// is in; otherwise a new row is appended to the actual sales grid. A blank name shows a
        /// message and cancels leaving the row.
        /// </summary>
        private void UpdateInventoryActualSalesDataGridView(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (projectionsDataGridView.Rows[e.RowIndex].IsNewRow) { return; }            
            
            // Regular ad rows
            if (projectionsDataGridView.Rows[e.RowIndex].Cells[0].EditedFormattedValue.ToString() != "")
            {
                RowParser tempRow = new RowParser();
                // Eleven slots, one per actual sales column; slots left unset stay null and show
                // as empty cells.
                string[] emptyRowArray = new string[11];

                // Equal names at this index mean the two rows are already in step.
                if (projectionsDataGridView.Rows[e.RowIndex].Cells[0].EditedFormattedValue.ToString() == actualSalesDataGridView.Rows[e.RowIndex].Cells[0].EditedFormattedValue.ToString()) { return; }
                
                if (projectionsDataGridView.Rows[e.RowIndex].Cells[0].EditedFormattedValue.ToString() != actualSalesDataGridView.Rows[e.RowIndex].Cells[0].EditedFormattedValue.ToString())
                {
                    // If row count is in sync then just update the ad item
                    if (projectionsDataGridView.RowCount == actualSalesDataGridView.RowCount)
                    {
                        var cellValue = projectionsDataGridView.Rows[e.RowIndex].Cells[0].EditedFormattedValue.ToString();
                        // The mirror row still holds the renamed row's old name, which is released below.
                        _gLastAdItemEntered = actualSalesDataGridView.Rows[e.RowIndex].Cells[0].EditedFormattedValue.ToString();
                        actualSalesDataGridView.Rows[e.RowIndex].Cells[0].Value = cellValue;
                        actualSalesDataGridView.RefreshEdit();

                        // The previous name is released from the section this row index falls in,
                        // so it can be suggested again.
                        if (_gAdSpecialIndex == -1 || e.RowIndex < _gAdSpecialIndex)
                        {
                            _gUsedAdItems.RemoveAll(I => I.Equals(_gLastAdItemEntered + ":1", StringComparison.OrdinalIgnoreCase));
                        }
                        else
                        {
                            _gUsedAdItems.RemoveAll(I => I.Equals(_gLastAdItemEntered + ":2", StringComparison.OrdinalIgnoreCase));
                        }
                    }
                    else
                    {
                        // A new row is being mirrored.
                        _gLastAdItemEntered = projectionsDataGridView.Rows[e.RowIndex].Cells[0].EditedFormattedValue.ToString();
                        // Rows RowParser classifies as member or ad special rows are mirrored with
                        // the name only and the grid is regrouped; any other row gets starter
                        // values.
                        if (tempRow.GetRowAttribute(projectionsDataGridView.Rows[e.RowIndex]) == RowParser.RowAttribute.MemberRow || tempRow.GetRowAttribute(projectionsDataGridView.Rows[e.RowIndex]) == RowParser.RowAttribute.AdSpecialRow)
                        {
                            emptyRowArray[0] = projectionsDataGridView.Rows[e.RowIndex].Cells[0].EditedFormattedValue.ToString();
                            actualSalesDataGridView.Rows.Add(emptyRowArray);
                            PaintRowGroups(actualSalesDataGridView);
                        }
                        else
                        {
                            // Builds the actual sales row: name in column 0, the projection sale
                            // price (column 2) in column 6 and the projection cost (column 4) in
                            // column 8, each 0.00 when blank, and 0 in every other column. A
                            // projection row Eggs, 10, 2.50, 25.00, 1.75 becomes Eggs, 0, 0, 0, 0,
                            // 0, 2.50, 0, 1.75, 0, 0.
                            for (int i = 0; i < 11; i++)
                            {
                                // Ad Item
                                if (i == 0)
                                {
                                    emptyRowArray[0] = projectionsDataGridView.Rows[e.RowIndex].Cells[0].EditedFormattedValue.ToString();
                                }
                                else
                                {
                                    // Cost
                                    if (i == 6)
                                    {
                                        if (projectionsDataGridView.Rows[e.RowIndex].Cells[2].EditedFormattedValue.ToString() == "")
                                        {
                                            emptyRowArray[6] = "0.00";
                                        }
                                        else
                                        {
                                            emptyRowArray[6] = projectionsDataGridView.Rows[e.RowIndex].Cells[2].EditedFormattedValue.ToString();
                                        }
                                    }
                                    else
                                    {
                                        // Total Profit Return
                                        if (i == 8)
                                        {
                                            if (projectionsDataGridView.Rows[e.RowIndex].Cells[4].EditedFormattedValue.ToString() == "")
                                            {
                                                emptyRowArray[8] = "0.00";
                                            }
                                            else
                                            {
                                                emptyRowArray[8] = projectionsDataGridView.Rows[e.RowIndex].Cells[4].EditedFormattedValue.ToString();
                                            }
                                        }
                                        else
                                        {
                                            emptyRowArray[i] = "0";
                                        }
                                    }
                                }
                            }

                            actualSalesDataGridView.Rows.Add(emptyRowArray);
                        }
                    }                    
                }
            }
            else
            {
                // Cancelling keeps the user on this row until a name is given, and the name cell
                // is selected to show where input is needed.
                MessageBox.Show("An Ad Item is required.", "Invalid Ad Item");
                projectionsDataGridView.Rows[e.RowIndex].Cells[0].Selected = true;
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Mirror of UpdateInventoryActualSalesDataGridView for the actual sales grid: renames or
        /// appends the matching projections row. New rows copy the actual sale price (column 6)
        /// into projection column 2 and the actual cost (column 8) into projection column 4, and
        /// blanks stay empty rather than becoming 0.00.
        /// </summary>
        private void UpdateProjectionsDataGridView(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (actualSalesDataGridView.Rows[e.RowIndex].IsNewRow) { return; }
            // Regular ad rows
            if (actualSalesDataGridView.Rows[e.RowIndex].Cells[0].EditedFormattedValue.ToString() != "")
            {
                RowParser tempRow = new RowParser();
                object[] emptyRowArray = new object[11];

                if (projectionsDataGridView.Rows[e.RowIndex].Cells[0].EditedFormattedValue.ToString() == actualSalesDataGridView.Rows[e.RowIndex].Cells[0].EditedFormattedValue.ToString()) { return; }

                if (projectionsDataGridView.Rows[e.RowIndex].Cells[0].EditedFormattedValue.ToString() != actualSalesDataGridView.Rows[e.RowIndex].Cells[0].EditedFormattedValue.ToString())
                {
                    // If row count is in sync then just update the ad item
                    if (actualSalesDataGridView.RowCount == projectionsDataGridView.RowCount)
                    {
                        var cellValue = actualSalesDataGridView.Rows[e.RowIndex].Cells[0].EditedFormattedValue.ToString();
                        _gLastAdItemEntered = projectionsDataGridView.Rows[e.RowIndex].Cells[0].EditedFormattedValue.ToString();
                        projectionsDataGridView.Rows[e.RowIndex].Cells[0].Value = cellValue;
                        projectionsDataGridView.RefreshEdit();

                        if (_gAdSpecialIndex == -1 || e.RowIndex < _gAdSpecialIndex)
                        {
                            _gUsedAdItems.RemoveAll(I => I.Equals(_gLastAdItemEntered + ":1", StringComparison.OrdinalIgnoreCase));
                        }
                        else
                        {
                            _gUsedAdItems.RemoveAll(I => I.Equals(_gLastAdItemEntered + ":2", StringComparison.OrdinalIgnoreCase));
                        }
                    }
                    else
                    {
                        _gLastAdItemEntered = actualSalesDataGridView.Rows[e.RowIndex].Cells[0].EditedFormattedValue.ToString();
                        if (tempRow.GetRowAttribute(actualSalesDataGridView.Rows[e.RowIndex]) == RowParser.RowAttribute.MemberRow || tempRow.GetRowAttribute(actualSalesDataGridView.Rows[e.RowIndex]) == RowParser.RowAttribute.AdSpecialRow)
                        {
                            emptyRowArray[0] = actualSalesDataGridView.Rows[e.RowIndex].Cells[0].EditedFormattedValue.ToString();
                            projectionsDataGridView.Rows.Add(emptyRowArray);
                            PaintRowGroups(projectionsDataGridView);
                        }
                        else
                        {
                            // The loop runs over the 11 actual sales positions while filling
                            // projection slots: step 6 writes slot 2 and step 8 writes slot 4,
                            // overwriting the empty strings those slots got on steps 2 and 4.
                            for (int i = 0; i < 11; i++)
                            {
                                // Ad Item
                                if (i == 0)
                                {
                                    emptyRowArray[0] = actualSalesDataGridView.Rows[e.RowIndex].Cells[0].EditedFormattedValue.ToString();
                                }
                                else
                                {
                                    // Cost
                                    if (i == 6)
                                    {
                                        if (actualSalesDataGridView.Rows[e.RowIndex].Cells[6].EditedFormattedValue.ToString() == "")
                                        {
                                            emptyRowArray[2] = "";
                                        }
                                        else
                                        {
                                            emptyRowArray[2] = actualSalesDataGridView.Rows[e.RowIndex].Cells[6].EditedFormattedValue.ToString();
                                        }
                                    }
                                    else
                                    {
                                        // Total Profit Return
                                        if (i == 8)
                                        {
                                            if (actualSalesDataGridView.Rows[e.RowIndex].Cells[8].EditedFormattedValue.ToString() == "")
                                            {
                                                emptyRowArray[4] = "";
                                            }
                                            else
                                            {
                                                emptyRowArray[4] = actualSalesDataGridView.Rows[e.RowIndex].Cells[8].EditedFormattedValue.ToString();
                                            }
                                        }
                                        else
                                        {
                                            emptyRowArray[i] = "";
                                        }
                                    }
                                }
                            }

                            projectionsDataGridView.Rows.Add(emptyRowArray);
                        }
                    }
                }
            }
            else
            {
                MessageBox.Show("An Ad Item is required.", "Invalid Ad Item");
                actualSalesDataGridView.Rows[e.RowIndex].Cells[0].Selected = true;
                e.Cancel = true;
            }
        }

        /// <summary>
        /// CellValidating for the suppliers grid. Column 0 must parse as a date and is rewritten as
        /// MM/dd/yyyy; column 1 is title-cased with en-US rules; columns 3 and 4 must be numbers
        /// and are rounded to two places with separators, so 1500 becomes 1,500.00. A failed date
        /// or number cancels the edit after a message, and columns 2 and 5 are accepted as typed.
        /// </summary>
        private void SupplierOnCellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            DataGridView currentDataGrid = (DataGridView)sender;
            TextInfo ti;
            if (currentDataGrid.Rows[e.RowIndex].IsNewRow) { return; }
            // Empty cells pass without checks, so every supplier column may be left blank.
            if (currentDataGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].EditedFormattedValue.ToString() == "") { return; }

            // Validate date format
            if (e.ColumnIndex == 0)
            {
                DateTime isInvoiceDateValid;
                isInvoiceDateValid = default(DateTime);
                if (!DateTime.TryParse(currentDataGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].EditedFormattedValue.ToString(), out isInvoiceDateValid))
                {
                    MessageBox.Show("You must enter a valid date with the format MM/DD/YYYY.", "Invalid Date");
                    e.Cancel = true;
                    return;
                }
                // A parsed date is rewritten with two-digit month and day and four-digit year.
                currentDataGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = isInvoiceDateValid.ToString("MM/dd/yyyy");
                currentDataGrid.RefreshEdit();

            }
            // Format Supplier Name
            if (e.ColumnIndex == 1)
            {
                string valueToModify = currentDataGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].EditedFormattedValue.ToString();
                ti = new CultureInfo("en-US", false).TextInfo;
                currentDataGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = ti.ToTitleCase(valueToModify);
                currentDataGrid.RefreshEdit();
            }

            // Currency Conversion
            if (e.ColumnIndex == 3 || e.ColumnIndex == 4)
            {
                double testNumber = 0;
                if (!double.TryParse(currentDataGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].EditedFormattedValue.ToString(), out testNumber))
                {
                    MessageBox.Show("Only numbers may be entered in this column.", "Non Numeric Value");
                    e.Cancel = true;
                }
                else
                {
                    currentDataGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = Math.Round(testNumber, 2).ToString("N", new CultureInfo("en-US"));
                    currentDataGrid.RefreshEdit();
                }
            }
        }

        /// <summary>
        /// Turns on suggestions from _gSupplierCollection when a supplier name cell (column 1)
        /// starts editing.
        /// </summary>
        private void DisplaySupplierNameAutoComplete(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            DataGridView dataGridView = (DataGridView)sender;
            TextBox input = e.Control as TextBox;

            if (e.Control is DataGridViewTextBoxEditingControl && dataGridView.CurrentCell.ColumnIndex == 1)
            {
                input.AutoCompleteMode = AutoCompleteMode.Suggest;
                input.AutoCompleteSource = AutoCompleteSource.CustomSource;
                input.AutoCompleteCustomSource = _gSupplierCollection;
            }
        }

        /// <summary>
        /// CellValidating for the single weekly sales row. Blank cells and the preset 0.00 are left
        /// alone; any other value must parse as a number and is stored rounded to two decimals with
        /// en-US separators, so 12345.678 becomes 12,345.68. Non-numeric text cancels the edit
        /// after a message.
        /// </summary>
        private void FormatWeeklySalesOnCellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (weeklySalesDataGridView.Rows[0].Cells[e.ColumnIndex].EditedFormattedValue.ToString() == "0.00" || weeklySalesDataGridView.Rows[0].Cells[e.ColumnIndex].EditedFormattedValue.ToString() == "") { return; }

            double isNumeric = 0;
            if (double.TryParse(weeklySalesDataGridView.Rows[0].Cells[e.ColumnIndex].EditedFormattedValue.ToString(), out isNumeric))
            {
                weeklySalesDataGridView.Rows[0].Cells[e.ColumnIndex].Value = Math.Round(isNumeric, 2).ToString("N", new CultureInfo("en-US"));
                weeklySalesDataGridView.RefreshEdit();
            }
            else
            {
                MessageBox.Show("Only numeric values can be entered.", "Non Numeric Characters");
                e.Cancel = true;
            }
        }
        #endregion
        #region Assisting Methods


        /// <summary>
        /// Colours rows after one is left. If the left row is classified as the ad special row, its
        /// index goes into _gAdSpecialIndex and it turns silver. Otherwise rows from startingIndex
        /// to the last row before the new-entry row are checked: a header followed by a member
        /// turns LightGray and that member LightBlue, a member below a LightBlue member stays
        /// LightBlue, other rows are set white, and an incomplete neighbour triggers a full
        /// PaintRowGroups pass.
        /// </summary>
        private void PaintRowsOnLeave(int startingIndex, DataGridView dataGridView)
        {
            RowParser rowParser = new RowParser();
            
            if (rowParser.GetRowAttribute(dataGridView.Rows[startingIndex]) == RowParser.RowAttribute.AdSpecialRow)
            {
                _gAdSpecialIndex = startingIndex;
                dataGridView.Rows[startingIndex].DefaultCellStyle.BackColor = Color.Silver;
            }
            else
            {
                // The bound stops one row short of the end, so i + 1 below always names an
                // existing row, possibly the new-entry row.
                for (int i = startingIndex; i < dataGridView.RowCount - 1; i++)
                {
                    RowParser.RowAttribute currentAttribute = rowParser.GetRowAttribute(dataGridView.Rows[i]);                    
                    // Ad Header
                    if (currentAttribute == RowParser.RowAttribute.HeaderRow)
                    {
                        _gLastRowHeaderIndex = i;
                        currentAttribute = rowParser.GetRowAttribute(dataGridView.Rows[i + 1]);

                        if (currentAttribute != RowParser.RowAttribute.HeaderRow)
                        {
                            dataGridView.Rows[i].DefaultCellStyle.BackColor = Color.White;
                        }
                        // If not first row then check the previous row for color consistancy
                        if (i > 0)
                        {                            
                            currentAttribute = rowParser.GetRowAttribute(dataGridView.Rows[i - 1]);
                            // A header directly below another header, or below a member row at
                            // index 0, leaves that upper row white.
                            if (currentAttribute == RowParser.RowAttribute.HeaderRow || (currentAttribute == RowParser.RowAttribute.MemberRow && i - 1 == 0))
                            {
                                dataGridView.Rows[i - 1].DefaultCellStyle.BackColor = Color.White;
                            }
                            else
                            {
                                if (currentAttribute == RowParser.RowAttribute.HeaderRow && dataGridView.Rows[i - 1].DefaultCellStyle.BackColor == Color.LightGray)
                                {
                                    dataGridView.Rows[i - 1].DefaultCellStyle.BackColor = Color.White;
                                    dataGridView.Rows[i].DefaultCellStyle.BackColor = Color.LightGray;
                                }
                                else { if (currentAttribute == RowParser.RowAttribute.IncompleteRow) { PaintRowGroups(dataGridView); } }
                            }
                        }
                    }
                    // Ad Row
                    else if (currentAttribute == RowParser.RowAttribute.MemberRow)
                    {
                        if (i > 0)
                        {
                            currentAttribute = rowParser.GetRowAttribute(dataGridView.Rows[i - 1]);
                            // A member right below a member at row 0 has no header above it, so
                            // both rows are white.
                            if (currentAttribute == RowParser.RowAttribute.MemberRow && i - 1 == 0)
                            {
                                dataGridView.Rows[i - 1].DefaultCellStyle.BackColor = Color.White;
                                dataGridView.Rows[i].DefaultCellStyle.BackColor = Color.White;
                            }
                            else
                            {
                                if (currentAttribute == RowParser.RowAttribute.MemberRow && dataGridView.Rows[i - 1].DefaultCellStyle.BackColor == Color.LightBlue)
                                {
                                    dataGridView.Rows[i].DefaultCellStyle.BackColor = Color.LightBlue;
                                }
                                else
                                {
                                    if (currentAttribute == RowParser.RowAttribute.MemberRow || currentAttribute == RowParser.RowAttribute.AdSpecialRow) { dataGridView.Rows[i].DefaultCellStyle.BackColor = Color.White; }
                                    else
                                    {
                                        // A member right below a header opens a group: header
                                        // LightGray, member LightBlue.
                                        if (currentAttribute == RowParser.RowAttribute.HeaderRow)
                                        {
                                            dataGridView.Rows[i - 1].DefaultCellStyle.BackColor = Color.LightGray;
                                            dataGridView.Rows[i].DefaultCellStyle.BackColor = Color.LightBlue;
                                        }
                                        else { if (currentAttribute == RowParser.RowAttribute.IncompleteRow) { PaintRowGroups(dataGridView); } }
                                    }
                                }
                            }
                        }
                        else { dataGridView.Rows[0].DefaultCellStyle.BackColor = Color.White; }
                    }
                }
            }
        }


        /// <summary>
        /// Recolours the whole grid from scratch and logs a summary of the groups it finds. A group
        /// is a header row followed by member rows: the header becomes LightGray and the members
        /// LightBlue, while headers without members, rows before any header and incomplete rows
        /// stay white. Group numbers and row numbers in the summary are 1-based.
        /// </summary>
        private void PaintRowGroups(DataGridView dataGridView)
        {
            RowParser rowParser = new RowParser();
            string logMessage = "";
            // growingDistance counts incomplete rows since the last header so the next member
            // still finds it: header at 2, incomplete at 3 and member at 4 give growingDistance 1,
            // so row 4 looks back to 4 - (1 + 1) = 2 and opens a group.
            int count = 0, growingDistance = 0, adHeaderIndex = -1, adGroup = 0;

            foreach (DataGridViewRow currentRow in dataGridView.Rows)
            {
                RowParser.RowAttribute currentAttribute = rowParser.GetRowAttribute(currentRow);
                // First row with header
                if (count != 0 && currentAttribute == RowParser.RowAttribute.MemberRow && currentRow.IsNewRow == false && currentAttribute != RowParser.RowAttribute.IncompleteRow)
                {
                    dataGridView.Rows[count].DefaultCellStyle.BackColor = Color.White;

                    if (count - (1 + growingDistance) > 0)
                    {
                        if (rowParser.GetRowAttribute(dataGridView.Rows[count - (1 + growingDistance)]) == RowParser.RowAttribute.HeaderRow)
                        {
                            currentRow.DefaultCellStyle.BackColor = Color.LightBlue;
                            dataGridView.Rows[adHeaderIndex].DefaultCellStyle.BackColor = Color.LightGray;
                            adGroup++;
                            logMessage += string.Format("\nGroup {0} created with the header row {1} and the following row members: {2} ", adGroup, count - growingDistance, count + 1);
                        }
                        else
                        {
                            if (adHeaderIndex >= 0)
                            {
                                // Later members turn LightBlue only when their header lies below
                                // the ad special row or the member itself lies above it, so a
                                // group reaching past the ad special row stops colouring there.
                                // With no ad special row (-1) every member with a header
                                // qualifies.
                                if (adHeaderIndex > _gAdSpecialIndex || count < _gAdSpecialIndex)
                                {
                                    currentRow.DefaultCellStyle.BackColor = Color.LightBlue;
                                    logMessage += string.Format(" {0} ", count + 1);
                                }
                            }
                        }
                    }
                }
                else
                {
                    // When empty row after header
                    if (currentAttribute == RowParser.RowAttribute.HeaderRow && rowParser.GetRowAttribute(dataGridView.Rows[count + 1]) == RowParser.RowAttribute.HeaderRow)
                    {
                        dataGridView.Rows[count].DefaultCellStyle.BackColor = Color.White;
                    }
                    else
                    {
                        // When first row
                        if (currentAttribute == RowParser.RowAttribute.HeaderRow && rowParser.GetRowAttribute(dataGridView.Rows[count + 1]) == RowParser.RowAttribute.MemberRow && count == 0)
                        {
                            adHeaderIndex = 0;
                            dataGridView.Rows[0].DefaultCellStyle.BackColor = Color.LightGray;
                            dataGridView.Rows[count + 1].DefaultCellStyle.BackColor = Color.LightBlue;
                            logMessage += string.Format("Group {0} created with the header row 1 and the following row member(s): {1}", ++adGroup, count + 2);
                        }
                        else
                        {
                            // When a row then empty then row
                            if (currentAttribute == RowParser.RowAttribute.HeaderRow)
                            {
                                growingDistance = 0;
                                adHeaderIndex = count;
                                dataGridView.Rows[count].DefaultCellStyle.BackColor = Color.White;                                
                            }
                            else
                            {
                                if (count == 0 && currentAttribute == RowParser.RowAttribute.MemberRow)
                                {
                                    dataGridView.Rows[count].DefaultCellStyle.BackColor = Color.White;
                                }
                            }
                        }
                    }
                }

                // Incomplete rows stay white and widen the look-back distance for the next member.
                if (currentAttribute == RowParser.RowAttribute.IncompleteRow)
                {
                    growingDistance++;
                    dataGridView.Rows[count].DefaultCellStyle.BackColor = Color.White;

                }
                count++;
            }
            dataGridView.Refresh();
            // The group summary goes to the log console at debug level.
            _gLogConsole.WriteToLog(FrmLogConsole.Level.Debug, logMessage);
        }

        /// <summary>
        /// Creates every grid column from pairs of arrays: the name array supplies column names
        /// that handlers look up, such as PrSalePrice and AcSalePrice, and the header array at the
        /// same position supplies the caption, so each pair must keep the same length and order.
        /// Sorting is turned off on every column, which keeps rows in entry order. The weekly grid
        /// also gets its one row of zeros.
        /// </summary>
        private void ConstructDataGridViews()
        {
            string[] projectionCollectionAttribute =
            {
                "AdItem",
                "PrSold",
                "PrSalePrice",
                "PrTotalSales",
                "PrCost",
                "PrProfitReturn",
                "PrTotalProfitReturn"
            };

            string[] inventoryActualSalesCollectionAttribute =
            {
                "AdItem",
                "InvBeginingInventory",
                "InvReceived",
                "InvTotal",
                "InvEndingInventory",
                "AcSold",
                "AcSalePrice",
                "AcTotalSales",
                "AcCost",
                "AcProfitReturn",
                "AcTotalProfitReturn"
            };

            string[] suppliersCollectionAttribute =
            {
                "InvoiceDate",
                "Supplier",
                "InvoiceNumber",
                "InvoiceNetAmountAtCost",
                "InvoiceNetAmount",
                "InvoiceNote"
            };

            string[] weekCollectionAttribute =
            {
                "Sunday",
                "Monday",
                "Tuesday",
                "Wednesday",
                "Thursday",
                "Friday",
                "Saturday",
                "TotalSales"
            };

            string[] projectionsHeaderCellNames =
            {
                "Ad Item",
                "Sold",
                "Sale Price",
                "Total Sales",
                "Cost",
                "Profit Return",
                "Total Profit Returned"
            };

            string[] inventoryActualSalesHeaderCellNames =
            {
                "Ad Items",
                "Beginning Inventory",
                "Received",
                "Total",
                "Ending Inventory",
                "Sold",
                "Sale Price",
                "Total Sales",
                "Cost",
                "Profit Return",
                "Total Profit Return"
            };


            string[] suppliersHeaderCellNames =
            {
                "Invoice Date",
                "Supplier",
                "Invoice Number",
                "Net Amount of Invoices at Cost",
                "Net Amount of Invoices Extended Retail",
                "Invoice Notes"
            };


            string[] weeklySalesHeaderCellNames =
            {
                "Sunday",
                "Monday",
                "Tuesday",
                "Wednesday",
                "Thursday",
                "Friday",
                "Saturday",
                "Total Sales"
            };

            #region ProjectionsAttributes

            // cellHeaderCounter walks the header array alongside the foreach over names; a header
            // array shorter than its name array would throw IndexOutOfRangeException.
            int cellHeaderCounter = 0;
            foreach (string item in projectionCollectionAttribute)
            {
                // MaxInputLength 50 limits typed text per cell in both mirrored grids.
                DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn
                {
                    Name = item,
                    HeaderText = projectionsHeaderCellNames[cellHeaderCounter],
                    SortMode = DataGridViewColumnSortMode.NotSortable,
                    MaxInputLength = 50
                };

                projectionsDataGridView.Columns.Add(column);
                cellHeaderCounter++;
            }
            #endregion

            #region Inventory
            cellHeaderCounter = 0;
            foreach (string item in inventoryActualSalesCollectionAttribute)
            {
                DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn
                {
                    Name = item,
                    HeaderText = inventoryActualSalesHeaderCellNames[cellHeaderCounter],
                    SortMode = DataGridViewColumnSortMode.NotSortable,
                    MaxInputLength = 50
                };

                actualSalesDataGridView.Columns.Add(column);
                cellHeaderCounter++;
            }
            #endregion

            #region Suppliers
            cellHeaderCounter = 0;
            foreach (string item in suppliersCollectionAttribute)
            {
                DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn
                {
                    Name = item,
                    HeaderText = suppliersHeaderCellNames[cellHeaderCounter],
                    SortMode = DataGridViewColumnSortMode.NotSortable,
                };

                suppliersDataGridView.Columns.Add(column);
                cellHeaderCounter++;
            }
            #endregion

            #region WeeklySales

            cellHeaderCounter = 0;
            foreach (string item in weekCollectionAttribute)
            {
                // Weekly cells hold strings with n2 display formatting; typed values are
                // reformatted by FormatWeeklySalesOnCellValidating.
                DataGridViewTextBoxColumn weeklyColumn = new DataGridViewTextBoxColumn
                {
                    Name = item,
                    HeaderText = weeklySalesHeaderCellNames[cellHeaderCounter],
                    SortMode = DataGridViewColumnSortMode.NotSortable,
                    ValueType = typeof(string),
                    DefaultCellStyle = { Format = "n2" }
                };

                weeklySalesDataGridView.Columns.Add(weeklyColumn);
                cellHeaderCounter++;
            }

            // Adds the one row the weekly sheet uses, seven days and a total, all zero.
            weeklySalesDataGridView.Rows.Add(0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d);
            weeklySalesDataGridView.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;

            #endregion
        }

        /// <summary>
        /// Checks before adding records: the two mirrored grids must have equal row counts and
        /// every required digit of the 00/00/0000 date mask must be filled; either failure shows a
        /// message and stops. When both pass, a header line is written to the log console at info
        /// level.
        /// </summary>
        private void addRecordsButton_Click(object sender, EventArgs e)
        {
            // Check if both tables have the same number of rows
            if (projectionsDataGridView.RowCount != actualSalesDataGridView.RowCount)
            {
                MessageBox.Show("The Projections and Inventory / Actual tables must have the same number of rows.", "Invalid Row Count");
                return;
            }

            if (!weekEndingDateMaskedTextBox.MaskCompleted)
            {
                MessageBox.Show("You must have a valid date.", "Invalid Date Format");
                return;
            }

            _gLogConsole.WriteToLog(FrmLogConsole.Level.Info, "Added the following rows to the APC table:");
        }

        private void closeFileMainMenu_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Empties the form and resets the shared state: rows are removed from the three editable
        /// grids, the weekly row is kept with every cell set to empty rather than 0, and the ad
        /// special index, used-name list, last header index and last entered name return to their
        /// starting values so suggestions and colouring start over.
        /// </summary>
        private void clearFormFileMainMenu_Click(object sender, EventArgs e)
        {
            projectionsDataGridView.Rows.Clear();
            actualSalesDataGridView.Rows.Clear();
            suppliersDataGridView.Rows.Clear();
            int columnCounter = 0;
            foreach (DataGridViewColumn column in weeklySalesDataGridView.Columns)
            {
                
                weeklySalesDataGridView.Rows[0].Cells[columnCounter].Value = "";
                columnCounter++;
            }
            weeklySalesDataGridView.RefreshEdit();

            _gAdSpecialIndex = -1;
            _gUsedAdItems.Clear();
            _gLastRowHeaderIndex = -1;
            _gLastAdItemEntered = "";
            weekEndingDateMaskedTextBox.Clear();
            commentsTextBox.Clear();

        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only when called with disposing true and when it
            // exists; base.Dispose then releases the form and its child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAddRecord));
            this.mainLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.addRecordTabControl = new System.Windows.Forms.TabControl();
            this.projectionsTabPage = new System.Windows.Forms.TabPage();
            this.projectionsDataGridView = new AdvertsingProfitControl.RowValidatingDataGridView();
            this.actualSalesTabPage = new System.Windows.Forms.TabPage();
            this.actualSalesDataGridView = new AdvertsingProfitControl.RowValidatingDataGridView();
            this.suppliersTabPage = new System.Windows.Forms.TabPage();
            this.suppliersDataGridView = new System.Windows.Forms.DataGridView();
            this.weeklySalesTabPage = new System.Windows.Forms.TabPage();
            this.weeklySalesDataGridView = new System.Windows.Forms.DataGridView();
            this.mainMenu = new System.Windows.Forms.MenuStrip();
            this.fileMainMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.clearFormFileMainMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.closeFormFileMainMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.commentsAndDateLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.dateGroupBox = new System.Windows.Forms.GroupBox();
            this.dateFormatLabel = new System.Windows.Forms.Label();
            this.weekEndingDateMaskedTextBox = new System.Windows.Forms.MaskedTextBox();
            this.commentsGroupBox = new System.Windows.Forms.GroupBox();
            this.commentsTextBox = new System.Windows.Forms.TextBox();
            this.errorReportingLabel = new System.Windows.Forms.Label();
            this.addRecordsButton = new System.Windows.Forms.Button();
            this.mainLayoutPanel.SuspendLayout();
            this.addRecordTabControl.SuspendLayout();
            this.projectionsTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.projectionsDataGridView)).BeginInit();
            this.actualSalesTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.actualSalesDataGridView)).BeginInit();
            this.suppliersTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.suppliersDataGridView)).BeginInit();
            this.weeklySalesTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.weeklySalesDataGridView)).BeginInit();
            this.mainMenu.SuspendLayout();
            this.commentsAndDateLayoutPanel.SuspendLayout();
            this.dateGroupBox.SuspendLayout();
            this.commentsGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainLayoutPanel
            // 
            this.mainLayoutPanel.ColumnCount = 1;
            this.mainLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.mainLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 37F));
            this.mainLayoutPanel.Controls.Add(this.addRecordTabControl, 0, 1);
            this.mainLayoutPanel.Controls.Add(this.mainMenu, 0, 0);
            this.mainLayoutPanel.Controls.Add(this.commentsAndDateLayoutPanel, 0, 2);
            this.mainLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.mainLayoutPanel.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.mainLayoutPanel.Name = "mainLayoutPanel";
            this.mainLayoutPanel.RowCount = 3;
            this.mainLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 46F));
            this.mainLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 80F));
            this.mainLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.mainLayoutPanel.Size = new System.Drawing.Size(1562, 894);
            this.mainLayoutPanel.TabIndex = 0;
            // 
            // addRecordTabControl
            // 
            this.addRecordTabControl.Controls.Add(this.projectionsTabPage);
            this.addRecordTabControl.Controls.Add(this.actualSalesTabPage);
            this.addRecordTabControl.Controls.Add(this.suppliersTabPage);
            this.addRecordTabControl.Controls.Add(this.weeklySalesTabPage);
            this.addRecordTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.addRecordTabControl.Location = new System.Drawing.Point(5, 52);
            this.addRecordTabControl.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.addRecordTabControl.Name = "addRecordTabControl";
            this.addRecordTabControl.SelectedIndex = 0;
            this.addRecordTabControl.Size = new System.Drawing.Size(1552, 666);
            this.addRecordTabControl.TabIndex = 1;
            // 
            // projectionsTabPage
            // 
            this.projectionsTabPage.Controls.Add(this.projectionsDataGridView);
            this.projectionsTabPage.Location = new System.Drawing.Point(4, 33);
            this.projectionsTabPage.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.projectionsTabPage.Name = "projectionsTabPage";
            this.projectionsTabPage.Padding = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.projectionsTabPage.Size = new System.Drawing.Size(1544, 629);
            this.projectionsTabPage.TabIndex = 0;
            this.projectionsTabPage.Text = "Projections";
            this.projectionsTabPage.UseVisualStyleBackColor = true;
            // 
            // projectionsDataGridView
            // 
            this.projectionsDataGridView.AllowUserToResizeRows = false;
            this.projectionsDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.projectionsDataGridView.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.projectionsDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.projectionsDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.projectionsDataGridView.Location = new System.Drawing.Point(5, 6);
            this.projectionsDataGridView.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.projectionsDataGridView.MultiSelect = false;
            this.projectionsDataGridView.Name = "projectionsDataGridView";
            this.projectionsDataGridView.Size = new System.Drawing.Size(1534, 617);
            this.projectionsDataGridView.TabIndex = 0;
            // 
            // actualSalesTabPage
            // 
            this.actualSalesTabPage.Controls.Add(this.actualSalesDataGridView);
            this.actualSalesTabPage.Location = new System.Drawing.Point(4, 33);
            this.actualSalesTabPage.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.actualSalesTabPage.Name = "actualSalesTabPage";
            this.actualSalesTabPage.Padding = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.actualSalesTabPage.Size = new System.Drawing.Size(1544, 629);
            this.actualSalesTabPage.TabIndex = 1;
            this.actualSalesTabPage.Text = "Actual Sales";
            this.actualSalesTabPage.UseVisualStyleBackColor = true;
            // 
            // actualSalesDataGridView
            // 
            this.actualSalesDataGridView.AllowUserToResizeRows = false;
            this.actualSalesDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.actualSalesDataGridView.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.actualSalesDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.actualSalesDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.actualSalesDataGridView.Location = new System.Drawing.Point(5, 6);
            this.actualSalesDataGridView.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.actualSalesDataGridView.MultiSelect = false;
            this.actualSalesDataGridView.Name = "actualSalesDataGridView";
            this.actualSalesDataGridView.Size = new System.Drawing.Size(1534, 617);
            this.actualSalesDataGridView.TabIndex = 0;
            // 
            // suppliersTabPage
            // 
            this.suppliersTabPage.Controls.Add(this.suppliersDataGridView);
            this.suppliersTabPage.Location = new System.Drawing.Point(4, 33);
            this.suppliersTabPage.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.suppliersTabPage.Name = "suppliersTabPage";
            this.suppliersTabPage.Padding = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.suppliersTabPage.Size = new System.Drawing.Size(1544, 629);
            this.suppliersTabPage.TabIndex = 2;
            this.suppliersTabPage.Text = "Suppliers";
            this.suppliersTabPage.UseVisualStyleBackColor = true;
            // 
            // suppliersDataGridView
            // 
            this.suppliersDataGridView.AllowUserToResizeRows = false;
            this.suppliersDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.suppliersDataGridView.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.suppliersDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.suppliersDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.suppliersDataGridView.Location = new System.Drawing.Point(5, 6);
            this.suppliersDataGridView.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.suppliersDataGridView.MultiSelect = false;
            this.suppliersDataGridView.Name = "suppliersDataGridView";
            this.suppliersDataGridView.Size = new System.Drawing.Size(1534, 617);
            this.suppliersDataGridView.TabIndex = 0;
            // 
            // weeklySalesTabPage
            // 
            this.weeklySalesTabPage.Controls.Add(this.weeklySalesDataGridView);
            this.weeklySalesTabPage.Location = new System.Drawing.Point(4, 33);
            this.weeklySalesTabPage.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.weeklySalesTabPage.Name = "weeklySalesTabPage";
            this.weeklySalesTabPage.Padding = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.weeklySalesTabPage.Size = new System.Drawing.Size(1544, 629);
            this.weeklySalesTabPage.TabIndex = 3;
            this.weeklySalesTabPage.Text = "Weekly Sales";
            this.weeklySalesTabPage.UseVisualStyleBackColor = true;
            // 
            // weeklySalesDataGridView
            // 
            this.weeklySalesDataGridView.AllowUserToAddRows = false;
            this.weeklySalesDataGridView.AllowUserToDeleteRows = false;
            this.weeklySalesDataGridView.AllowUserToResizeRows = false;
            this.weeklySalesDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.weeklySalesDataGridView.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.weeklySalesDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.weeklySalesDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.weeklySalesDataGridView.Location = new System.Drawing.Point(5, 6);
            this.weeklySalesDataGridView.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.weeklySalesDataGridView.MultiSelect = false;
            this.weeklySalesDataGridView.Name = "weeklySalesDataGridView";
            this.weeklySalesDataGridView.Size = new System.Drawing.Size(1534, 617);
            this.weeklySalesDataGridView.TabIndex = 0;
            // 
            // mainMenu
            // 
            this.mainMenu.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.mainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileMainMenu});
            this.mainMenu.Location = new System.Drawing.Point(0, 0);
            this.mainMenu.Name = "mainMenu";
            this.mainMenu.Padding = new System.Windows.Forms.Padding(11, 4, 0, 4);
            this.mainMenu.Size = new System.Drawing.Size(1562, 42);
            this.mainMenu.TabIndex = 2;
            this.mainMenu.Text = "menuStrip1";
            // 
            // fileMainMenu
            // 
            this.fileMainMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.clearFormFileMainMenu,
            this.closeFormFileMainMenu});
            this.fileMainMenu.Name = "fileMainMenu";
            this.fileMainMenu.Size = new System.Drawing.Size(56, 34);
            this.fileMainMenu.Text = "&File";
            // 
            // clearFormFileMainMenu
            // 
            this.clearFormFileMainMenu.Name = "clearFormFileMainMenu";
            this.clearFormFileMainMenu.Size = new System.Drawing.Size(208, 34);
            this.clearFormFileMainMenu.Text = "C&lear Form";
            this.clearFormFileMainMenu.Click += new System.EventHandler(this.clearFormFileMainMenu_Click);
            // 
            // closeFormFileMainMenu
            // 
            this.closeFormFileMainMenu.Name = "closeFormFileMainMenu";
            this.closeFormFileMainMenu.Size = new System.Drawing.Size(208, 34);
            this.closeFormFileMainMenu.Text = "&Close Form";
            this.closeFormFileMainMenu.Click += new System.EventHandler(this.closeFileMainMenu_Click);
            // 
            // commentsAndDateLayoutPanel
            // 
            this.commentsAndDateLayoutPanel.AutoSize = true;
            this.commentsAndDateLayoutPanel.ColumnCount = 4;
            this.commentsAndDateLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15F));
            this.commentsAndDateLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 34.21392F));
            this.commentsAndDateLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40.72165F));
            this.commentsAndDateLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.commentsAndDateLayoutPanel.Controls.Add(this.dateGroupBox, 0, 0);
            this.commentsAndDateLayoutPanel.Controls.Add(this.commentsGroupBox, 1, 0);
            this.commentsAndDateLayoutPanel.Controls.Add(this.errorReportingLabel, 2, 0);
            this.commentsAndDateLayoutPanel.Controls.Add(this.addRecordsButton, 3, 0);
            this.commentsAndDateLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.commentsAndDateLayoutPanel.Location = new System.Drawing.Point(5, 730);
            this.commentsAndDateLayoutPanel.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.commentsAndDateLayoutPanel.Name = "commentsAndDateLayoutPanel";
            this.commentsAndDateLayoutPanel.RowCount = 1;
            this.commentsAndDateLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.commentsAndDateLayoutPanel.Size = new System.Drawing.Size(1552, 158);
            this.commentsAndDateLayoutPanel.TabIndex = 3;
            // 
            // dateGroupBox
            // 
            this.dateGroupBox.Controls.Add(this.dateFormatLabel);
            this.dateGroupBox.Controls.Add(this.weekEndingDateMaskedTextBox);
            this.dateGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dateGroupBox.Location = new System.Drawing.Point(5, 6);
            this.dateGroupBox.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.dateGroupBox.Name = "dateGroupBox";
            this.dateGroupBox.Padding = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.dateGroupBox.Size = new System.Drawing.Size(222, 146);
            this.dateGroupBox.TabIndex = 0;
            this.dateGroupBox.TabStop = false;
            this.dateGroupBox.Text = "Week Ending Date";
            // 
            // dateFormatLabel
            // 
            this.dateFormatLabel.AutoSize = true;
            this.dateFormatLabel.Location = new System.Drawing.Point(35, 32);
            this.dateFormatLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.dateFormatLabel.Name = "dateFormatLabel";
            this.dateFormatLabel.Size = new System.Drawing.Size(138, 50);
            this.dateFormatLabel.TabIndex = 1;
            this.dateFormatLabel.Text = "Date Format: \r\nMM/DD/YYYY";
            // 
            // weekEndingDateMaskedTextBox
            // 
            this.weekEndingDateMaskedTextBox.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.weekEndingDateMaskedTextBox.Location = new System.Drawing.Point(32, 92);
            this.weekEndingDateMaskedTextBox.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.weekEndingDateMaskedTextBox.Mask = "00/00/0000";
            this.weekEndingDateMaskedTextBox.Name = "weekEndingDateMaskedTextBox";
            this.weekEndingDateMaskedTextBox.Size = new System.Drawing.Size(141, 40);
            this.weekEndingDateMaskedTextBox.TabIndex = 0;
            this.weekEndingDateMaskedTextBox.ValidatingType = typeof(System.DateTime);
            // 
            // commentsGroupBox
            // 
            this.commentsGroupBox.Controls.Add(this.commentsTextBox);
            this.commentsGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.commentsGroupBox.Location = new System.Drawing.Point(237, 6);
            this.commentsGroupBox.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.commentsGroupBox.Name = "commentsGroupBox";
            this.commentsGroupBox.Padding = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.commentsGroupBox.Size = new System.Drawing.Size(521, 146);
            this.commentsGroupBox.TabIndex = 1;
            this.commentsGroupBox.TabStop = false;
            this.commentsGroupBox.Text = "Comments";
            // 
            // commentsTextBox
            // 
            this.commentsTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.commentsTextBox.Location = new System.Drawing.Point(5, 28);
            this.commentsTextBox.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.commentsTextBox.Multiline = true;
            this.commentsTextBox.Name = "commentsTextBox";
            this.commentsTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.commentsTextBox.Size = new System.Drawing.Size(511, 112);
            this.commentsTextBox.TabIndex = 0;
            // 
            // errorReportingLabel
            // 
            this.errorReportingLabel.AutoSize = true;
            this.errorReportingLabel.Location = new System.Drawing.Point(768, 0);
            this.errorReportingLabel.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.errorReportingLabel.Name = "errorReportingLabel";
            this.errorReportingLabel.Size = new System.Drawing.Size(0, 25);
            this.errorReportingLabel.TabIndex = 2;
            // 
            // addRecordsButton
            // 
            this.addRecordsButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.addRecordsButton.Location = new System.Drawing.Point(1400, 110);
            this.addRecordsButton.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.addRecordsButton.Name = "addRecordsButton";
            this.addRecordsButton.Size = new System.Drawing.Size(147, 42);
            this.addRecordsButton.TabIndex = 3;
            this.addRecordsButton.Text = "Add Records";
            this.addRecordsButton.UseVisualStyleBackColor = true;
            this.addRecordsButton.Click += new System.EventHandler(this.addRecordsButton_Click);
            // 
            // FrmAddRecord
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 24F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1562, 894);
            this.Controls.Add(this.mainLayoutPanel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.mainMenu;
            this.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.MaximumSize = new System.Drawing.Size(1631, 1059);
            this.MinimumSize = new System.Drawing.Size(1448, 874);
            this.Name = "FrmAddRecord";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Add New Records";
            this.Load += new System.EventHandler(this.frmAddRecord_Load);
            this.mainLayoutPanel.ResumeLayout(false);
            this.mainLayoutPanel.PerformLayout();
            this.addRecordTabControl.ResumeLayout(false);
            this.projectionsTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.projectionsDataGridView)).EndInit();
            this.actualSalesTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.actualSalesDataGridView)).EndInit();
            this.suppliersTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.suppliersDataGridView)).EndInit();
            this.weeklySalesTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.weeklySalesDataGridView)).EndInit();
            this.mainMenu.ResumeLayout(false);
            this.mainMenu.PerformLayout();
            this.commentsAndDateLayoutPanel.ResumeLayout(false);
            this.commentsAndDateLayoutPanel.PerformLayout();
            this.dateGroupBox.ResumeLayout(false);
            this.dateGroupBox.PerformLayout();
            this.commentsGroupBox.ResumeLayout(false);
            this.commentsGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
