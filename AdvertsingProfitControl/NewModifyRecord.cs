using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Transactions;
using System.Windows.Forms;
using AdvertisingProfitControlData;
using DataTableParsingEngine;
using Console = System.Console;

namespace AdvertsingProfitControl
{
    public partial class NewModifyRecord : Form
    {
        #region Variables

        #region Control Variables
        
        /// <summary>
        /// These designer controls are created in InitializeComponent, so they are null until each
        /// constructor has called it.
        /// </summary>
        private TableLayoutPanel mainLayoutPanel;
        private MenuStrip mainMenuStrip;
        private ToolStripMenuItem FileMainMenu;
        private ToolStripMenuItem exitFileMainMenu;
        private TabControl mainTabControl;
        private TabPage projectionTabPage;
        private DataGridView projectionsDataGridView;
        private TabPage inventoryTabPage;
        private DataGridView inventoryDataGridView;
        private TabPage actualSalesTabPage;
        private DataGridView actualSalesDataGridView;
        private TabPage invoicesTabPage;
        private DataGridView invoicesDataGridView;
        private TabPage debugTabPage;
        private Panel debugPanel;
        private Button generateCostAnalysisIdButton;
        private Button generateTaxableIdButton;
        private Button generateWeeklySalesIdButton;
        private Label reminderLabel;
        private Button generateCommentIdButton;
        private CheckBox isCostAnalysisDirtyCheckBox;
        private CheckBox isTaxableDirtyCheckBox;
        private CheckBox isWeeklySalesDirtyCheckBox;
        private CheckBox isCommentDirtyCheckBox;
        private GroupBox costAnalysisGroupBox;
        private TextBox suppliesTextBox;
        private TextBox salaryPercentageTextBox;
        private TextBox salaryDollarsTextBox;
        private Label salesPerManHourLabel;
        private Label salaryPercentageLabel;
        private TextBox salesPerManHourTextBox;
        private Label salaryDollarsLabel;
        private Label suppliesLabel;
        private TabControl tabControl1;
        private TabPage weeklySalesTabPage;
        private TextBox mondayWeeklySalesTextBox;
        private TextBox totalWeeklySalesTextBox;
        private TextBox saturdayWeeklySalesTextBox;
        private TextBox thursdayWeeklySalesTextBox;
        private TextBox tuesdayWeeklySalesTextBox;
        private Label mondayWeeklySalesLabel;
        private Label thursdayWeeklySalesLabel;
        private Label saturdayWeeklySalesLabel;
        private TextBox sundayWeeklySalesTextBox;
        private Label totalWeeklySalesLabel;
        private Label fridayWeeklySalesLabel;
        private Label wednesdayWeeklySalesLabel;
        private Label tuesdayWeeklySalesLabel;
        private TextBox fridayWeeklySalesTextBox;
        private Label sundayWeeklySalesLabel;
        private TextBox wednesdayWeeklySalesTextBox;
        private TabPage taxableTabPage;
        private TextBox totalTaxableTextBox;
        private TextBox mondayTaxableTextBox;
        private TextBox thursdayTaxableTextBox;
        private TextBox tuesdayTaxableTextBox;
        private Label fridayTaxableLabel;
        private Label sundayTaxableLabel;
        private Label thursdayTaxableLabel;
        private TextBox wednesdayTaxableTextBox;
        private TextBox fridayTaxableTextBox;
        private Label mondayTaxableLabel;
        private Label wednesdayTaxableLabel;
        private Label totalTaxableLabel;
        private Label saturdayTaxableLabel;
        private TextBox sundayTaxableTextBox;
        private Label tuesdayTaxableLabel;
        private TextBox saturdayTaxableTextBox;
        private GroupBox commentsGroupBox;
        private TextBox commentsTextBox;
        private GroupBox dateGroupBox;
        private MonthCalendar weekEndingCalendar;
        private Panel dateTimeMaskedTextBoxPanel;
        private Label informationLabel;
        private Panel informationPanel;
        private Label errorLabel;
        private Button addRecordButton;
        private ToolStripMenuItem editMainMenu;
        private ToolStripMenuItem createNewRecordEditMainMenu;
        private ToolStripMenuItem helpMainMenu;
        private ToolStripMenuItem examineLogsHelpMainMenu;
        private ToolStripMenuItem showConsoleHelpMainMenu;
        private Button insertAdSepecialRowButton;

        /// <summary>
        /// Designer component container.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Autocomplete Collections

        /// <summary>
        /// Backup my non-trimmed ad item collection.
        /// </summary>
        private AutoCompleteStringCollection _trimmedAdItemCollection = new AutoCompleteStringCollection();

        /// <summary>
        /// Constant list of items that cannot be changed.
        /// </summary>
        private readonly AutoCompleteStringCollection _adSpecialList = new AutoCompleteStringCollection();

        /// <summary>
        /// List of valid suppliers to keep from mispellings.
        /// </summary>
        private readonly AutoCompleteStringCollection _supplierCollection = new AutoCompleteStringCollection();

        /// <summary>
        /// Cache for what values are currently being used.
        /// </summary>
        private readonly List<string>[] _usedAdItems = new List<string>[2];
        
        #endregion

        #region General Form Variables

        /// <summary>
        /// Backup original cell value to remove insignificant changes.
        /// </summary>
        private string _beginningCellValue = string.Empty;

        #region Drag/Drop Row Variables

        /// <summary>
        /// The current boundary box for which the application checks for valid movement.
        /// </summary>
        private Rectangle _dragBoxFromMouseDown;

        /// <summary>
        /// The row that was first clicked.
        /// </summary>
        private int _rowIndexFromMouseDown;

        /// <summary>
        /// Mouse position over row.
        /// </summary>
        private int _rowIndexOfItemUnderMouseToDrop;

        #endregion

        #region Other General Form Vars

        /// <summary>
        /// Handle on to what row in the projections contains an ad seperator.
        /// </summary>
        private int _adSpecialIndex = -1;

        /// <summary>
        /// List of ad items that can be recorded as separate items per record with specific quantities.
        /// </summary>
        private List<string> _adItemCollection;

        /// <summary>
        /// Current index of user selected row.
        /// </summary>
        private int _selectedRowIndex = -1;

        /// <summary>
        /// The currently selected week ending date.
        /// </summary>
        private DateTime _currentActiveDate;

        /// <summary>
        /// Switch to determine if save is needed before terminating calling form.
        /// </summary>
        private bool _isFormDirty;

        /// <summary>
        /// Switch to signify if this form is being used to edit an existing record or create a new record.
        /// </summary>
        private bool _isModifyingRecord;
        
        #endregion

        #endregion

        #endregion

        #region Constructors

        /// <summary>
        /// Provides initialization of form values based on assumptions this form is accessed to make a new record.
        /// This constructor will take the last recorded date and set it in the calendar's next available time span.
        /// </summary>
        public NewModifyRecord()
        {
            // Initialize form components and variable
            InitializeComponent();

            // Create dataset.
            AdvertisingProfitControlDbContext context = new AdvertisingProfitControlDbContext();

            // Attempt to get any record.
            if (context.WeekEndingDates.Any())
            {
                // Select last record.
                WeekEndingDate lastRecord = context.WeekEndingDates.OrderByDescending(x => x.EndingDate).FirstOrDefault();

                // Set date and reorder.
                if(lastRecord != null) SetNewRecordDate(lastRecord.EndingDate, 1);
            }
            else
            {
                // Set date because ones does not exist.
                SetNewRecordDate(DateTime.Today, 0);
            }

            // Fetch current date.
            _currentActiveDate = weekEndingCalendar.SelectionStart;

            // Prepare form for use.
            InitializeForm();

            // Remove edit page.
            mainTabControl.TabPages.Remove(mainTabControl.TabPages[4]);

            // Update Title Accordingly
            Text = @"Add New Record (Current Record: " + _currentActiveDate.ToShortDateString() + ")";

            // Enable record creation.
            _isModifyingRecord = false;

            // Change button title to represent action.
            addRecordButton.Text = @"Add Record";
        }

        /// <summary>
        /// Provides initialization of form values based on assumptions this form is accessed to edit a record.
        /// This constructor is need to set the main calendar on the user's chosen date and load the record.
        /// </summary>
        /// <param name="date">The date of the selected record.</param>
        public NewModifyRecord(DateTime date)
        {
            // Initialize form components and variables
            InitializeComponent();

            // Set date selection on calendar.
            weekEndingCalendar.SelectionStart = date;

            // Set date value.
            _currentActiveDate = date;

            // Prepare form for use.
            InitializeForm();

            // Remove add ad page.
            mainTabControl.TabPages.Remove(mainTabControl.TabPages[4]);

            // Update Title Accordingly
            Text = @"Modify Record (Current Record: " + date.ToShortDateString() + @")";

            // Update UI elements to reflect new time value.
            LoadDate(date);
        }

        /// <summary>
        /// Sealing the override means the constructors' assignments to Text cannot run an override
        /// in a derived class before that class has finished constructing.
        /// </summary>
        public sealed override String Text
        {
            get { return base.Text; }
            set { base.Text = value; }
        }

        /// <summary>
        /// Mono validates every control before a form closes, where the .NET Framework validates
        /// only the active one, so each box's check would find a change that was never made.
        /// Under Mono only the active control is validated here.
        /// </summary>
        public override bool ValidateChildren()
        {
            if (Type.GetType("Mono.Runtime") == null) return base.ValidateChildren();
            if (ActiveControl == null) return true;
            var args = new CancelEventArgs();
            typeof(Control).GetMethod("OnValidating", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(ActiveControl, new object[] { args });
            return !args.Cancel;
        }

        #endregion

        #region Global Function Calls

        /// <summary>
        /// Assigns a running cached variable the current textbox's value on enter.
        /// Used to remove insignificant changes.
        /// </summary>
        /// <param name="sender">System object.</param>
        /// <param name="e">System arguments.</param>
        private void StoreBeginningTextBoxValue(Object sender, EventArgs e)
        {
            // Cast object.
            TextBox endingTextBox = (TextBox) sender;

            // Set my cache to the provided input.
            _beginningCellValue = endingTextBox.Text.Trim();
        }

        /// <summary>
        /// Assigns a running cached variable the current cell's value on enter.
        /// Used to remove insignificant changes.
        /// </summary>
        /// <param name="sender">Grid view object initiating this event.</param>
        /// <param name="e">Event arguments to view which cell initialized event.</param>
        private void StoreBeginningCellValue(object sender, DataGridViewCellEventArgs e)
        {
            // Cast object.
            DataGridView grid = (DataGridView)sender;

            // Set my cache to the cell's value.
            _beginningCellValue = grid.Rows[e.RowIndex].Cells[e.ColumnIndex].EditedFormattedValue.ToString();
        }

        /// <summary>
        /// Displays the one based row number in the header of each added row.
        /// </summary>
        /// <param name="sender">Grid view object initiating this event.</param>
        /// <param name="e">The event arguments of the added rows.</param>
        private static void DisplayRowNumbers(object sender, DataGridViewRowsAddedEventArgs e)
        {
            // Cast object.
            DataGridView grid = (DataGridView)sender;

            // Set the row numbers of every row added.
            for (var i = e.RowIndex; i < e.RowIndex + e.RowCount; i++)
                grid.Rows[i].HeaderCell.Value = (i + 1).ToString();
        }

        #region Row Movement Event Handles

        /// <summary>
        /// Method to focus on and change form states to the current cell row.
        /// </summary>
        /// <param name="sender">System object to access datagridview specific methods.</param>
        /// <param name="e">Event arguments to view which cell initialized event.</param>
        private void UpdateSelectedRowIndexOnEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Update row.
            _selectedRowIndex = e.RowIndex;
        }

        /// <summary>
        /// Method to track the different ad sections in the projections table.
        /// Rows above _adSpecialIndex are regular items.
        /// Row below _adSpecialIndex are special priced, no profit, do not sell, etc.items.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UpdateUsedAdItemCollectionOnRowLeave(object sender, DataGridViewCellEventArgs e)
        {
            // Cast sender to proper object.
            DataGridView grid = (DataGridView)sender;

            // Check to make sure we are not saving an empty row.
            if (grid.Rows[e.RowIndex].IsNewRow) { return; }
            // Every branch currently resolves to column 1, so the item is read from column 1
            // whatever the grid's name is. The switch is the one place to change if grids ever
            // differ.
            int columnIndex;
            switch (grid.Name)
            {
                case "projectionsDataGridView":
                    columnIndex = 1;
                    break;
                case "actualSalesDataGridView":
                    columnIndex = 1;
                    break;
                default:
                    columnIndex = 1;
                    break;
            }
            // Trim the entered value to save memory and look up time.
            string enteredValue = grid.Rows[e.RowIndex].Cells[columnIndex].EditedFormattedValue.ToString().Trim();

            // Avoid adding empty values.
            if (enteredValue == string.Empty) return;

            // Add value to corresponding list.
            if (_adSpecialIndex == -1 || e.RowIndex < _adSpecialIndex)
            {
                // Check for previous occurrence of value.
                if (_usedAdItems[0].Contains(enteredValue)) return;

                // Add entered value.
                _usedAdItems[0].Add(enteredValue);
            }
            else if (e.RowIndex > _adSpecialIndex)
            {
                // Check for previous occurrence of value.
                if (_usedAdItems[1].Contains(enteredValue)) return;

                // Add entered value.
                _usedAdItems[1].Add(enteredValue);
            }
        }

        /// <summary>
        /// Custom user input filtration that permits entering in duplicated
        /// simple ad items (Baby Ons, Graba to Go Spoons, Smile, etc...),
        /// while preventing invalid states from being entered.
        /// </summary>
        /// <param name="sender">Object instantiating call.</param>
        /// <param name="e">Event arguments for cell type.</param>
        private void DisplayAutoCompleteOnEditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Cast sender to control for identification.
            DataGridView grid = (DataGridView)sender;

            // Cache autocopmlete object.
            TextBox currentControl = e.Control as TextBox;

            // Only text box editing controls are handled.
            if (!(e.Control is DataGridViewTextBoxEditingControl)) return;

            // Column 1 holds the ad item. This matches the column that
            // UpdateUsedAdItemCollectionOnRowLeave records, so suggestions and the used-item cache
            // refer to the same cells.
            if (grid.CurrentCell.ColumnIndex == 1)
            {
                // Initialize autocomplete source.
                AutoCompleteStringCollection textBoxCollection = new AutoCompleteStringCollection();

                // Clone a copy into linq list to make modifications easier.
                List<string> individualItems = _adItemCollection.ToList();

                // Take list of used ad items and remove from possible displayed list.
                if (_adSpecialIndex == -1)
                {
                    // With no separator row, every row counts as a regular item and is filtered
                    // only against list 0.
                    foreach (string adItem in _usedAdItems[0])
                    {
                        // Matching ignores case, so a used "milk" also removes "Milk" from the
                        // suggestions. Each foreach iteration gets its own adItem, so every lambda
                        // compares against the current item.
                        individualItems.RemoveAll(w => w.Equals(adItem, StringComparison.OrdinalIgnoreCase));
                    }

                }
                else
                {
                    // Check where in table we are.
                    if (grid.CurrentCell.RowIndex < _adSpecialIndex)
                    {
                        // Remove already used items...
                        foreach (string adItem in _usedAdItems[0])
                        {
                            // Rows above the separator share list 0 with the no-separator case, so
                            // regular items stay unique across both layouts.
                            individualItems.RemoveAll(w => w.Equals(adItem, StringComparison.OrdinalIgnoreCase));
                        }
                    }
                    else if (grid.CurrentCell.RowIndex > _adSpecialIndex)
                    {
                        // Remove already used items...
                        foreach (string adItem in _usedAdItems[1])
                        {
                            // Only rows after the separator are filtered against list 1. A row
                            // whose index equals _adSpecialIndex matches neither branch, so it is
                            // offered the full, unfiltered list.
                            individualItems.RemoveAll(w => w.Equals(adItem, StringComparison.OrdinalIgnoreCase));
                        }
                    }
                }

                // Fill the textbox collection with the rest of valid values.
                foreach (string filteredEntry in individualItems)
                {
                    // A new collection is built for each edit from a copy of _adItemCollection, so
                    // the removals above never shrink the master list.
                    textBoxCollection.Add(filteredEntry);
                }

                // Handle in edit special key commands.
                // The grid reuses one editing TextBox, so the handler is attached once.
                if (currentControl != null)
                {
                    currentControl.KeyDown -= ChangeAutoCompleteListOnKeyCombo;
                    currentControl.KeyDown += ChangeAutoCompleteListOnKeyCombo;
                }

                // Save collection for future revision.
                _trimmedAdItemCollection = textBoxCollection;

                // Display control.
                if (currentControl == null) return;
                // These settings stay on the shared editing control until line 477 clears the mode
                // for a cell outside column 1.
                currentControl.AutoCompleteMode = AutoCompleteMode.Suggest;
                currentControl.AutoCompleteSource = AutoCompleteSource.CustomSource;
                currentControl.AutoCompleteCustomSource = textBoxCollection;
                return;
            }
            // The grid reuses one editing TextBox across cells. Without this reset, suggestions
            // set up for column 1 would carry over into other columns.
            if (currentControl != null) currentControl.AutoCompleteMode = AutoCompleteMode.None;
        }

        #endregion

        #region Record State Event Handles

        /// <summary>
        /// Invokes the internal control function to determine record valid state.
        /// The invoice row is invalid if one or more parameters are not
        /// entered or are entered incorrectly.
        /// </summary>
        /// <param name="sender">Grid view object initiating this event.</param>
        /// <param name="e">Event argument as per the Microsoft specifications.</param>
        private static void ValidateInvoiceRow(Object sender, DataGridViewCellCancelEventArgs e)
        {
            // Cast object.
            DataGridView grid = (DataGridView)sender;

            // Avoid validating empty row.
            if (grid.Rows[e.RowIndex].IsNewRow) return;
            // The parsed date is discarded. Only whether the text parses matters here, so any
            // format DateTime.TryParse accepts under the current culture passes.
            DateTime temp;

            // Avoid null date value.
            if (grid.Rows[e.RowIndex].Cells[1].EditedFormattedValue.ToString().Length == 0
                || !DateTime.TryParse(
                        grid.Rows[e.RowIndex].Cells[1].EditedFormattedValue.ToString(),
                        out temp))
            {
                // Makr row as error
                grid.Rows[e.RowIndex].HeaderCell.Style.BackColor = TableColors.RowError;

                // Alert user.
                MessageBox.Show(@"An invoice date must be specified.", @"Invalid Invoice Date", MessageBoxButtons.OK,
                    MessageBoxIcon.Stop);

                // Cancel event.
                e.Cancel = true;

                // Set focus.
                grid.CurrentCell = grid.Rows[e.RowIndex].Cells[1];
                // Stop at the first failing cell so the user sees only one message, and focus
                // stays on that cell instead of being moved again by a later check.
                return;
            }

            // Avoid null supplier value.
            if (grid.Rows[e.RowIndex].Cells[2].EditedFormattedValue.ToString().Trim().Length == 0)
            {
                // Makr row as error
                grid.Rows[e.RowIndex].HeaderCell.Style.BackColor = TableColors.RowError;

                // Alert user.
                MessageBox.Show(@"A supplier must be specified.", @"Invalid Supplier", MessageBoxButtons.OK,
                    MessageBoxIcon.Stop);

                // Cancel event.
                e.Cancel = true;

                // Set focus.
                grid.CurrentCell = grid.Rows[e.RowIndex].Cells[2];
                // Same early exit as for the date. A missing supplier is reported before the
                // invoice number is checked.
                return;
            }

            //Avoid null invoice number value.
            if (grid.Rows[e.RowIndex].Cells[3].EditedFormattedValue.ToString().Trim().Length == 0)
            {
                // Makr row as error
                grid.Rows[e.RowIndex].HeaderCell.Style.BackColor = TableColors.RowError;

                // Alert user.
                MessageBox.Show(@"An invoice number must be specified.", @"Invalid Invoice Number", MessageBoxButtons.OK,
                    MessageBoxIcon.Stop);

                // Set focus to error cell.
                grid.CurrentCell = grid.Rows[e.RowIndex].Cells[3];

                // Cancel event.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Invokes the internal control function to determine if the inserted
        /// characters are of the requested type.
        /// </summary>
        /// <param name="sender">The object calling this name.</param>
        /// <param name="e">The event arguments relative to this grid's respective column.</param>
        private void ValidateInvoicesCellContents(Object sender, DataGridViewCellValidatingEventArgs e)
        {
            // Cache inputed value.
            DataGridView grid = (DataGridView)sender;
            // The trimmed value is compared with the cached _beginningCellValue below. When they
            // match, the cell is left as-is and the dirty flag is not set.
            string enteredValue = grid.Rows[e.RowIndex].Cells[e.ColumnIndex].EditedFormattedValue.ToString().Trim();

            // Set culture to enforce standard title casing behavior.
            TextInfo vendorInfo = new CultureInfo(@"en-US", false).TextInfo;

            // Avoid register new rows.
            if (grid.Rows[e.RowIndex].IsNewRow) return;

            // Check if value changed.
            if (enteredValue != _beginningCellValue)
                grid.Rows[e.RowIndex].Cells[6].Value = true;
            else return;

            // Validate and format datetime.
            if (e.ColumnIndex == 1)
            {
                // Clear cells error messages.
                grid.Rows[e.RowIndex].Cells[e.ColumnIndex].ErrorText = string.Empty;

                // Can't be empty (error).
                if (enteredValue != String.Empty)
                {
                    // Local variable.
                    DateTime date;

                    // Validation check.
                    if (DateTime.TryParse(enteredValue, out date))
                    {
                        // Format and set value.
                        grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = date.ToString("d");

                        // Display pending change.
                        grid.Rows[e.RowIndex].HeaderCell.Style.BackColor = TableColors.PendingEdit;

                        // Alert form.
                        _isFormDirty = true;
                    }
                    else
                    {
                        // Alert user.
                        MessageBox.Show($@"The date '{enteredValue}' is not a valid date.", @"Invalid Date", MessageBoxButtons.OK,
                            MessageBoxIcon.Stop);

                        // Display error text.
                        grid.Rows[e.RowIndex].Cells[e.ColumnIndex].ErrorText = @"Invoice Date Must be in a Valid Format";

                        // Clear value.
                        grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = string.Empty;
                    }
                }
                else
                {
                    // Display error text.
                    grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = string.Empty;
                    // An empty date does not set _isFormDirty. The row is still caught by
                    // ValidateInvoiceRow when the user leaves it, and that check cancels the move.
                    grid.Rows[e.RowIndex].Cells[e.ColumnIndex].ErrorText = @"An Invoice Date is Required";
                }
            }
            // Validate and format invoice number.
            else if (e.ColumnIndex == 3)
            {
                // Clear cells error messages.
                grid.Rows[e.RowIndex].Cells[e.ColumnIndex].ErrorText = string.Empty;

                // Can't be empty (error).
                if (enteredValue != String.Empty)
                {
                    // Local variable.
                    long temp;

                    // Validation check.
                    if (Int64.TryParse(enteredValue, out temp))
                    {
                        // Set value.
                        grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = temp;

                        // Display pending change.
                        grid.Rows[e.RowIndex].HeaderCell.Style.BackColor = TableColors.PendingEdit;

                        // Alert form.
                        _isFormDirty = true;
                    }
                    else
                    {
                        // Alert user.
                        MessageBox.Show(@"The invoice number must be a numeric value.", @"Non Numeric Invoice Number", MessageBoxButtons.OK,
                            MessageBoxIcon.Stop);

                        // Clear value.
                        grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = string.Empty;

                        // Display error text.
                        grid.Rows[e.RowIndex].Cells[e.ColumnIndex].ErrorText =
                            @"Invoice Number Must be Numeric";
                    }
                }
                else
                {
                    // Delete Value.
                    grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = string.Empty;

                    // Display error text.
                    grid.Rows[e.RowIndex].Cells[e.ColumnIndex].ErrorText = @"An Invoice Number is Required";
                }
            }
            // Validate and format vendor
            else if (e.ColumnIndex == 2)
            {
                // Clear cells error messages.
                grid.Rows[e.RowIndex].Cells[e.ColumnIndex].ErrorText = string.Empty;

                // Can't be empty (error).
                if (enteredValue != String.Empty)
                {
                    // Set value.
                    grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = vendorInfo.ToTitleCase(enteredValue);

                    // Display pending change.
                    grid.Rows[e.RowIndex].HeaderCell.Style.BackColor = TableColors.PendingEdit;

                    // Alert form.
                    _isFormDirty = true;
                }
                else
                {
                    // Delete value.
                    grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = string.Empty;

                    // Display error text.
                    grid.Rows[e.RowIndex].Cells[e.ColumnIndex].ErrorText = @"A Supplier is Required";
                }
            }
            // Format summary.
            else if (e.ColumnIndex == 5)
            {
                // Set value.
                grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = enteredValue;

                // Display pending change.
                grid.Rows[e.RowIndex].HeaderCell.Style.BackColor = TableColors.PendingEdit;

                // Alert form.
                _isFormDirty = true;
            }
            else if (e.ColumnIndex != 0 && e.ColumnIndex < 5)
            {
                // Clear cells error messages.
                grid.Rows[e.RowIndex].Cells[e.ColumnIndex].ErrorText = string.Empty;

                // Can't be empty (error).
                if (enteredValue != String.Empty)
                {
                    // Local variable.
                    double temp;

                    // Validation check.
                    if (Double.TryParse(enteredValue, out temp))
                    {
                        // Set value.
                        grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value =
                            Math.Round(temp, 2).ToString("N", new CultureInfo("en-US"));

                        // Display pending change.
                        grid.Rows[e.RowIndex].HeaderCell.Style.BackColor = TableColors.PendingEdit;

                        // Alert form.
                        _isFormDirty = true;
                    }
                    else
                    {
                        // Delete value.
                        grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = string.Empty;;

                        // Display error text.
                        grid.Rows[e.RowIndex].Cells[e.ColumnIndex].ErrorText = @"Only Numeric Values Allowed.";
                    }
                }
            }

            // Refresh UI.
            grid.RefreshEdit();
        }

        /// <summary>
        /// Control method to filter focus control.
        /// </summary>
        /// <param name="sender">The grid view initiating the event.</param>
        /// <param name="e">Provides arguments about gridref and control state.</param>
        private void DisplaySupplierAutoCompleteOnEditingControlShowing(Object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Cast object.
            DataGridView grid = (DataGridView)sender;

            // Cache textbox cell
            TextBox currentControl = e.Control as TextBox;

            // Always return.
            if (currentControl == null) return;

            // Conditionally define autocomplete on edit. The grid reuses one editing TextBox, so
            // the other columns turn the suggestions off again.
            if (!(e.Control is DataGridViewTextBoxEditingControl) || !(grid.CurrentCell.ColumnIndex == 2))
            {
                currentControl.AutoCompleteMode = AutoCompleteMode.None;
                return;
            }

            // Display control.
            currentControl.AutoCompleteMode = AutoCompleteMode.Suggest;
            // CustomSource must be chosen for AutoCompleteCustomSource to supply the suggestions.
            // The collection assigned is the form's _supplierCollection itself.
            currentControl.AutoCompleteSource = AutoCompleteSource.CustomSource;

            // Update properties
            currentControl.AutoCompleteCustomSource = _supplierCollection;
        }

        /// <summary>
        /// Asks the user to confirm the removal of an invoice row and deletes it from the database.
        /// </summary>
        /// <param name="sender">Grid view object initiating this event.</param>
        /// <param name="e">The row being deleted.</param>
        private void UpdateInvoicesOnRowDeleting(object sender, DataGridViewRowCancelEventArgs e)
        {
            // Get row index.
            int rowIndex = e.Row.Index;

            // Rows without an ID are not stored.
            if (invoicesDataGridView.Rows[rowIndex].Cells[0].EditedFormattedValue.ToString() == string.Empty) return;

            // Ask user for confirmation.
            DialogResult dialogResult = MessageBox.Show(@"Deleting this row will remove it from the database" +
                                                        " permanently. Do you wish to continue?",
                @"Remove Invoice Number " + invoicesDataGridView.Rows[rowIndex].Cells[3].EditedFormattedValue?.ToString(),
                MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            // Check user confirmation.
            if (dialogResult == DialogResult.Yes)
            {
                // Parse row ID.
                int primaryKey = int.Parse(invoicesDataGridView.Rows[rowIndex].Cells[0].EditedFormattedValue.ToString());

                // Check outcome of removal.
                if (DeleteInvoiceRow(primaryKey))
                {
                    // Inform user.
                    informationLabel.Text = $@"Successfully removed row {rowIndex + 1} from the database.";
                }
                else
                {
                    // Inform user.
                    errorLabel.Text = $@"Failed to delete row {rowIndex + 1} from invoices.";

                    // Cancel input so that this item will not be cleared from display.
                    e.Cancel = true;
                }
            }
            else
            {
                // Cancel input to avoid clearing row.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Attaches or detaches the event handlers of the invoices grid.
        /// </summary>
        /// <param name="enable">True to attach the handlers, false to detach them.</param>
        private void ToggleInvoicesEvents(bool enable = true)
        {
            // All five handlers are attached or detached together. While they are detached,
            // changes to invoice cells skip validation, the pending-edit colouring and the dirty
            // flag. Each += adds another subscription, so enabling twice without disabling in
            // between runs every handler twice.
            if (enable)
            {
                invoicesDataGridView.CellEnter += StoreBeginningCellValue;
                invoicesDataGridView.RowValidating += ValidateInvoiceRow;
                invoicesDataGridView.CellValidating += ValidateInvoicesCellContents;
                invoicesDataGridView.EditingControlShowing += DisplaySupplierAutoCompleteOnEditingControlShowing;
                // Deletion needs confirmation only for rows with an ID in column 0. A failed or
                // declined delete cancels the event so the row stays visible.
                invoicesDataGridView.UserDeletingRow += UpdateInvoicesOnRowDeleting;
            }
            else
            {
                // Detach with exactly the same method groups that were attached; otherwise -=
                // removes nothing.
                invoicesDataGridView.CellEnter -= StoreBeginningCellValue;
                invoicesDataGridView.RowValidating -= ValidateInvoiceRow;
                invoicesDataGridView.CellValidating -= ValidateInvoicesCellContents;
                invoicesDataGridView.EditingControlShowing -= DisplaySupplierAutoCompleteOnEditingControlShowing;
                invoicesDataGridView.UserDeletingRow -= UpdateInvoicesOnRowDeleting;
            }
        }

        #endregion

        #endregion
    }
}
