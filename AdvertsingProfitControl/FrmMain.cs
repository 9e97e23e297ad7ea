using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Data;
using System.Data.Entity.Infrastructure;
using System.Drawing;
using System.Linq;
using System.Transactions;
using System.Windows.Forms;
using AdvertsingProfitControl.Properties;
using AdvertisingProfitControlData;
using DataTableParsingEngine;

namespace AdvertsingProfitControl
{
    public partial class FrmMain : Form
    {

        #region Accessors
        /// <summary>
        /// The singleton instance of the debug console
        /// </summary>
        private readonly FrmLogConsole _console = FrmLogConsole.GetStaticInstance;

        /// <summary>
        /// Field handles adSpecial row sales
        /// </summary>
        private decimal _salesProducedByAdItems;

        /// <summary>
        /// Field handles adSpecial row profit
        /// </summary>
        private decimal _totalProfitReturnFromAdItems;

        /// <summary>
        /// Field handles total cost of purchases
        /// </summary>
        private decimal _totalInvoicePurchases;

        /// <summary>
        /// Field handles the total weekly sales from the
        /// weeklySales table
        /// </summary>
        private decimal _departmentSales;

        /// <summary>
        /// Represents the current active date
        /// </summary>
        private DateTime _currentActiveDate;

        /// <summary>
        /// Keeps track of what page to print when printing out a backing page
        /// </summary>
        private int _lazyPageCounter;
        #endregion

        #region Constructor
        /// <summary>
        /// Main constructor method
        /// </summary>
        /// <param name="isDebug"></param>
        public FrmMain(bool isDebug)
        {
            //boilerplate
            InitializeComponent();

            //toggles debug menu off in release mode
            debugMainMenu.Visible = isDebug;
        }

        #endregion

        #region Event Handles
        /// <summary>
        /// Event handler executes task when event is raised (form is loaded)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmMain_Load(object sender, EventArgs e)
        {
            //Safety call to ensure that the progam actually has the data
            RowParser.BuildAdSpecialListings();

            AdvertisingProfitControlDbContext dataContext =
                new AdvertisingProfitControlDbContext();

            //set calendar state
            RefreshDateListing();
            
            //create all DataGrids
            ConstructApcDataGridViews();
            ConstructInvoicesDataGridView();


            var activeDate =
                    dataContext.WeekEndingDates.OrderByDescending(x => x.EndingDate).FirstOrDefault();

            if (activeDate != null)
            {
                // The active date is set before the first load, so later handlers start from the
                // latest stored week.
                _currentActiveDate = activeDate.EndingDate;
                //activate calendar
                LoadDate(activeDate.EndingDate);
            }

            // The handler is attached only after the first load. The selection set inside LoadDate
            // during startup therefore does not pass through ValidateDateChanged.
            monthCalendar.DateChanged += ValidateDateChanged;
        }

        /// <summary>
        /// Method for updating the date in the calendar, and removing non-essential days.
        /// </summary>
        private void RefreshDateListing()
        {
            AdvertisingProfitControlDbContext dataContext =
                    new AdvertisingProfitControlDbContext();

            //clear bolded the current date
            monthCalendar.RemoveAllBoldedDates();

            monthCalendar.BoldedDates = dataContext.WeekEndingDates.Select(zdate => zdate.EndingDate).ToArray();
            // The bolded dates are the stored week-ending dates, and they also form the set
            // ValidateDateChanged accepts as selectable.
            if (monthCalendar.BoldedDates.Length > 0)
            {
                modifyRecordMainMenu.Enabled = true;
                modifyRecordMainMenu.ToolTipText = string.Empty;
                clearCurrentRecordSelectedDateToolsMainMenu.Enabled = true;
                clearCurrentRecordSelectedDateToolsMainMenu.ToolTipText = string.Empty;
                clearCurrentActiveYearTools.Enabled = true;
                clearCurrentActiveYearTools.ToolTipText = string.Empty;
                generateReportButton.Enabled = true;
                generateReportMenuItem.ToolTipText = string.Empty;
                generateReportMenuItem.Enabled = true;
            }
            else
            {
                // With no weeks stored, every action that needs a selected week is disabled.
                // Clear, modify and report handlers therefore rely on at least one date existing.
                dateTimeGroupBox.Text = @"No records found in the database.";
                modifyRecordMainMenu.Enabled = false;
                modifyRecordMainMenu.ToolTipText = "There are no records to modify.";
                clearCurrentRecordSelectedDateToolsMainMenu.Enabled = false;
                clearCurrentRecordSelectedDateToolsMainMenu.ToolTipText = "There is no date to clear.";
                clearCurrentActiveYearTools.Enabled = false;
                clearCurrentActiveYearTools.ToolTipText = "There are no records to clear.";
                generateReportButton.Enabled = false;
                generateReportMenuItem.ToolTipText = "There are no records to display.";
                generateReportMenuItem.Enabled = false;
            }
        }
        #endregion

        #region Event Handlers - Main Menu
        /// <summary>
        /// Handles displaying the add record form when the add button is clicked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DisplayNewRecordForm(object sender, EventArgs e)
        {
            // The context is created before the dialog, but the query below runs after ShowDialog,
            // so it sees any week the dialog saved.
            AdvertisingProfitControlDbContext dataContext =
                new AdvertisingProfitControlDbContext();

            var form = new NewModifyRecord();

            form.ShowDialog();

            //refresh the date listing
            RefreshDateListing();

            //get date of latest entry
            var activeDate =
                    dataContext.WeekEndingDates.OrderByDescending(x => x.EndingDate).FirstOrDefault();

            // A reload happens only when the latest stored date changes. An added week older than
            // the latest one leaves the current view in place.
            if (activeDate == null) return;
            //load database entry which equals active date
            if (activeDate.EndingDate == _currentActiveDate) return;
            // Set here as well: when the calendar already shows the added date, LoadDate's
            // selection raises no DateChanged.
            _currentActiveDate = activeDate.EndingDate;
            LoadDate(activeDate.EndingDate);
        }

        /// <summary>
        /// Handles displaying the  modify record form and updating the form after changes are made.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DisplayModifyRecordForm(object sender, EventArgs e)
        {
            var form = new NewModifyRecord(_currentActiveDate);

            form.ShowDialog();

            //refresh the date listing
            RefreshDateListing();

            LoadDate(_currentActiveDate);
        }

        /// <summary>
        /// Event handler for backing up, or restoring the database
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DisplayDatabaseRecoveryFormOnBackupRestoreClick(object sender, EventArgs e)
        {
            AdvertisingProfitControlDbContext dataContext =
                new AdvertisingProfitControlDbContext();

            var form = new DatabaseRecovery();

            form.ShowDialog();

            // A backup without a restore leaves the loaded week untouched.
            if (!form.RestoredDatabase) return;
            RefreshDateListing();

            var activeDate =
                    dataContext.WeekEndingDates.OrderByDescending(x => x.EndingDate).FirstOrDefault();

            if (activeDate == null) return;

            // The active date is set before loading, so the DateChanged raised by LoadDate's
            // selection change hits the equality guard.
            _currentActiveDate = activeDate.EndingDate;
            LoadDate(activeDate.EndingDate);
        }

     

        /// <summary>
        /// Event handler that deletes records from the current selected date.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ClearCurrentRecord(object sender, EventArgs e)
        {
            //prevent T-SQL exceptions
            WeekEndingDate dateRecord;

            //Ask the user if they're sure they want to delete selected date
            DialogResult confirmation = MessageBox.Show("Are you sure you want to delete all records for the date "
                + _currentActiveDate.ToShortDateString()
                + @"?",
                "Clear Date", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            //Go back if user clicks no.
            if (confirmation == DialogResult.No) return;

            //Delete all of the records
            AdvertisingProfitControlDbContext dataContext = new AdvertisingProfitControlDbContext();

            // Single throws if no week row matches _currentActiveDate. The menu item is enabled
            // only while RefreshDateListing finds at least one date.
            dateRecord = dataContext.WeekEndingDates.Single(x => x.EndingDate == _currentActiveDate);
            // These filters are deferred and run when enumerated inside the transaction below. The
            // one-per-week records above use SingleOrDefault, which executes at once and throws if
            // a week has two such rows.
            var projectionRecords = dataContext.Projections.Where(x => x.WeekEndingDate.EndingDate == dateRecord.EndingDate);
            var inventoryRecords = dataContext.Inventories.Where(x => x.WeekEndingDate.EndingDate == dateRecord.EndingDate);
            var actualSalesRecords = dataContext.ActualSales.Where(x => x.WeekEndingDate.EndingDate == dateRecord.EndingDate);
            var invoiceRecords = dataContext.Invoices.Where(x => x.WeekEndingDate.EndingDate == dateRecord.EndingDate);
            var weeklySalesRecords = dataContext.WeeklySales.SingleOrDefault(x => x.WeekEndingDate.EndingDate == dateRecord.EndingDate);
            var taxableRecord = dataContext.Taxables.SingleOrDefault(x => x.WeekEndingDate.EndingDate == dateRecord.EndingDate);
            var costAnalysis = dataContext.CostAnalysis.SingleOrDefault(x => x.WeekEndingDate.EndingDate == dateRecord.EndingDate);
            var notesRecord = dataContext.Notes.SingleOrDefault(x => x.WeekEndingDate.EndingDate == dateRecord.EndingDate);

            using (TransactionScope ts = new TransactionScope())
            {
                try
                {
                    //remove the projections
                    foreach (Projection projection in projectionRecords)
                    {
                        dataContext.Projections.Remove(projection);
                    }

                    //remove inventory
                    foreach (Inventory inventory in inventoryRecords)
                    {
                        dataContext.Inventories.Remove(inventory);
                    }

                    foreach (ActualSale sales in actualSalesRecords)
                    {
                        dataContext.ActualSales.Remove(sales);
                    }

                    foreach (Invoice invoice in invoiceRecords)
                    {
                        dataContext.Invoices.Remove(invoice);
                    }

                    if (weeklySalesRecords != null)
                    {
                        dataContext.WeeklySales.Remove(weeklySalesRecords);
                    }

                    if(taxableRecord != null)
                    {
                        dataContext.Taxables.Remove(taxableRecord);
                    }

                    if(costAnalysis != null)
                    {
                        dataContext.CostAnalysis.Remove(costAnalysis);
                    }

                    if(notesRecord != null)
                    {
                        dataContext.Notes.Remove(notesRecord);
                    }
                
                    // The week row is staged for removal after its dependents. All of these
                    // deletes go through one SaveChanges, so they succeed or fail together.
                    dataContext.WeekEndingDates.Remove(dateRecord);


                    dataContext.SaveChanges();
                    // Without Complete, disposing the scope rolls back. ClearForm below therefore
                    // runs only after a committed delete.
                    ts.Complete();

                    //clear forms
                    ClearForm();

                }
                catch (DbUpdateException exception)
                {
                    MessageBox.Show("Failed to clear selected date.", "Error");
                    _console.WriteToLog(FrmLogConsole.Level.Error, exception.Message);
                }
            }

            // The listing and reload run whether or not the delete succeeded. On failure, the same
            // week is still the latest or still present.
            RefreshDateListing();

            //get date of latest entry
            var activeDate =
                    dataContext.WeekEndingDates.OrderByDescending(x => x.EndingDate).FirstOrDefault();

            if (activeDate == null) return;

            LoadDate(activeDate.EndingDate);
        }


        /// <summary>
        /// Event handler for bringing up the ad item manage form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DisplayAdItemManager(object sender, EventArgs e)
        {
            FrmManageAdItems form = new FrmManageAdItems();
            form.ShowDialog();
        }

        /// <summary>
        /// Event handler for bringing up the supplierindex form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void manageSuppliersToolsMainMenu_Click(object sender, EventArgs e)
        {
            FrmManageSuppliers form = new FrmManageSuppliers();
            form.ShowDialog();
        }

        /// <summary>
        /// Event handler for displaying the RegisterAdSpecial form.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks>Needs to be updated since parser has its own instance of the search strings</remarks>
        private void DisplayRegisterAdSpecial(object sender, EventArgs e)
        {
            FrmRegisterAdSpecial form = new FrmRegisterAdSpecial();
            form.ShowDialog();
            // The listings are rebuilt after the dialog closes so that newly registered ad
            // specials are used by the parser.
            RowParser.BuildAdSpecialListings();
        }


        /// <summary>
        /// Event handler that checks the database is has kosher foreign keys.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkIntegrityToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FrmIntegrityCheck form = new FrmIntegrityCheck(Settings.Default.ConnectionString);
            form.ShowDialog();
        }

        /// <summary>
        /// Event handler that Shows/Hides the debug console <see cref="FrmLogConsole"/> console form.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ShowHideLogConsole(object sender, EventArgs e)
        {
            if (_console.IsVisible)
            {
                _console.Hide();
            }
            else
            {
                _console.Show();
            }
        }

        /// <summary>
        /// Event handler that displays the about form.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DisplayProductVersionNumbers(object sender, EventArgs e)
        {
            AboutBox form = new AboutBox();
            form.ShowDialog();
        }

        /// <summary>
        /// Event handler for viewing the log files.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ViewLogFiles(object sender, EventArgs e)
        {
            FrmLogFileViewer form = new FrmLogFileViewer();
            form.ShowDialog();
        }

        /// <summary>
        /// Event hander for exiting the program.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ExitProgram(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Event handler for displaying the legacy add record form.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DisplayLegacyAddRecord(object sender, EventArgs e)
        {
            FrmAddRecord form = new FrmAddRecord();
            form.ShowDialog();
        }

        /// <summary>
        /// Event handler for the raw database view menu item.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DisplayRawDatabaseView(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Event handler for generating a report.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GenerateReportMenuItemClick(object sender, EventArgs e)
        {
            //This is a really dirty fix to keep the user from generating
            //multiple reports at the same time
            generateReportButton.Enabled = false;
            
            // The button stays disabled only while this synchronous call runs on the UI thread.
            var report = new ReportGenerator();
            report.GeneratePdfReport(_currentActiveDate);

            generateReportButton.Enabled = true;
        }

           /// <summary>
        /// Event handler for printing the report.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            //open image depending on what's needed
            Bitmap img;
            // Pages alternate. The first call draws the front image and asks for one more page.
            // The second call draws the back image and resets the counter so the next print job
            // starts at the front again.
            if (_lazyPageCounter == 0)
            {
                // Both images are read from the application folder on every page.
                img = new Bitmap(Application.StartupPath + "\\FrontPage.png");
            }
            else
            {
                img = new Bitmap(Application.StartupPath + "\\BackPage.png");
            }
          
            Rectangle m = e.MarginBounds;

            if ((double)img.Width / (double)img.Height > (double)m.Width / (double)m.Height) // image is wider
            {
                m.Height = (int)((double)img.Height / (double)img.Width * m.Width);
            }
            else
            {
                m.Width = (int)((double)img.Width / (double)img.Height * m.Height);
            }
      
       

            if (_lazyPageCounter == 0)
            {
                // In the default printer page unit of 1/100 inch, 850 × 1050 drawn 25 units down
                // is 8.5 × 10.5 inches. The back page's 850 × 1100 is a full 8.5 × 11 page.
                e.Graphics.DrawImage(img, new Rectangle(0, 25, 850, 1050));
                _lazyPageCounter++;
                e.HasMorePages = true;
            }
            else
            {
                e.Graphics.DrawImage(img, new Rectangle(0, 0, 850, 1100));
                _lazyPageCounter = 0;
                e.HasMorePages = false;
            }
            img.Dispose();
        }

        /// <summary>
        /// Event handler for print preview form, this used to generate the front and back page
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DisplayPrintPreview(object sender, EventArgs e)
        {
            //this is a dirty fix to keep users from crashing the program
            //DisposedObject errors
            generateReportButton.Enabled = false;
         
            var report = new ReportGenerator();
            report.GeneratePdfReport(_currentActiveDate);

            generateReportButton.Enabled = true;
        }

        /// <summary>
        /// Event handler that displays the paper size settings form.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DisplayReportSizeSettingsForm(object sender, EventArgs e)
        {
            FrmReportSettings form = new FrmReportSettings();
            form.ShowDialog();
        }
        
        /// <summary>
        /// This is a test method
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RenderPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            //let user decide where to save file
            FolderBrowserDialog fbd = new FolderBrowserDialog();
            fbd.ShowDialog();
            string path = fbd.SelectedPath;

            //FRONT PAGE
            var generatedFrontPage = new FrontPageGenerator();

            e.Graphics.PageUnit = GraphicsUnit.Inch;
        }
        #endregion

        #region Methods for Creating DataGridView defaults
        /// <summary>
        /// Programatically creates all of the DataGridView Projections table.
        /// 
        /// Note: Since table is fully autosizing, there is no need to set the dimensions of the grid.
        /// </summary>
        private void ConstructApcDataGridViews()
        {
            //projections table
            {
                // Column order is part of the contract. The load methods write cells by index 0-6,
                // and CalculateProfitAnalysis reads cells 3 and 6 of the actual sales Total row.
                // Reordering these titles would misplace values and totals.
                string[] projectionTitles = { "AdItem", "Sold", "SalePrice", "TotalSales", "Cost", "ProfitReturn", "TotalProfitReturn" };

                foreach (string title in projectionTitles)
                {
                    DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn
                    {
                        Name = title,
                        HeaderText = TextFormat.AddSpacesToSentence(title, false),
                        ValueType = typeof(string),
                        SortMode = DataGridViewColumnSortMode.NotSortable,
                        MaxInputLength = 20
                    };

                    projectionsDataGridView.Columns.Add(column);
                }


            }
            // end seg projection table

            //inventory table
            {
                string[] inventoryTitles = { "AdItem", "BeginningInventory", "Received", "Total", "EndingInventory" };

                //create and define columns
                foreach (string title in inventoryTitles)
                {
                    DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn
                    {
                        Name = title,
                        HeaderText = TextFormat.AddSpacesToSentence(title, false),
                        ValueType = typeof(string),
                        SortMode = DataGridViewColumnSortMode.NotSortable,
                        MaxInputLength = 20
                    };

                    inventoryDataGridView.Columns.Add(column);
                }
            }
            //end seg inventory table

            //actual sales table
            {
                // This must keep the same layout as the projections grid. TotalSales must stay at
                // index 3 and TotalProfitReturn at index 6, because the profit analysis parses
                // those two cells.
                string[] actualSalesTitles = { "AdItem", "Sold", "SalePrice", "TotalSales", "Cost", "ProfitReturn", "TotalProfitReturn" };

                //create and define columns
                foreach (string title in actualSalesTitles)
                {
                    DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn
                    {
                        Name = title,
                        HeaderText = TextFormat.AddSpacesToSentence(title, false),
                        ValueType = typeof(string),
                        SortMode = DataGridViewColumnSortMode.NotSortable,
                        MaxInputLength = 20
                    };

                    actualSalesDataGridView.Columns.Add(column);
                }
            }
            //end actual sales table
        }

        /// <summary>
        /// Event that constructs the purchases tble
        /// </summary>
        private void ConstructInvoicesDataGridView()
        {
            // Invoice columns have no MaxInputLength, unlike the three item grids.
            string[] invoiceTitles = { "InvoiceDate", "Supplier", "InvoiceNumber", "InvoiceNetAmountAtCost", "InvoiceNote" };

            foreach (string title in invoiceTitles)
            {
                DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn
                {
                    Name = title,
                    HeaderText = TextFormat.AddSpacesToSentence(title, false),
                    ValueType = typeof(string),
                    SortMode = DataGridViewColumnSortMode.NotSortable
                };

                invoicesDataGridView.Columns.Add(column);
            }

        }
        #endregion

        #region Load methods

        /// <summary>
        /// Method to coordinate loading data into the form depending on the selected
        /// date provided. The method will load data into the following groups only if
        /// preceeding method call have succeded:
        /// 
        ///     Projections <see cref="LoadProjectionsTable"/>
        ///     Inventory  <see cref="LoadInventoryTable"/>
        ///     Actual Sales  <see cref="LoadActualSalesTable"/>
        ///     Invoices <see cref="LoadInvoices"/>
        ///     Comments
        /// 
        /// This method will load the following groups regardless:
        /// 
        ///     Weekly Sales para <see cref="LoadWeeklySales"/>
        ///     Taxable Sales para <see cref="LoadTaxable"/>
        ///     Cost Analysis para <see cref="LoadCostAnalysis"/>
        /// 
        /// Method also calculate the profit analysis 
        /// 
        /// </summary>
        /// <param name="date">The date to load data for</param>
        private void LoadDate(DateTime date)
        {
            AdvertisingProfitControlDbContext dataContext =
                    new AdvertisingProfitControlDbContext();


            WeekEndingDate dateRecord;

            // SingleOrDefault throws if two week rows share an EndingDate, so ending dates are
            // expected to be unique.
            dateRecord = dataContext.WeekEndingDates.SingleOrDefault(x => x.EndingDate == date);

            // On a missing date, the method returns before ClearForm, so the previously loaded
            // week stays on screen under the failure caption.
            if (dateRecord == null)
            {
                dateTimeGroupBox.Text = "Failed to retrieve " +
                    date.ToString("d") + ".";

                return;
            }

            // The week is selected first: CheckForHoliday reads the calendar's selection.
            monthCalendar.SelectionStart = date;

            // The grid loaders only append rows, so the grids must be emptied first or the week's
            // rows would stack on the previous week's.
            ClearForm();
            LoadProjectionsTable(dateRecord);
            LoadInventoryTable(dateRecord);
            LoadActualSalesTable(dateRecord);
            LoadInvoices(dateRecord);

            // At most one note per week is expected, because Single throws if there are two.
            if (dataContext.Notes.Any(x => x.FkDateId == dateRecord.Id))
            {
                var note = dataContext.Notes.Single(x => x.FkDateId == dateRecord.Id);
                commentsTextBox.Text = note.Remark;
            }

            // LoadWeeklySales sets _departmentSales and LoadInvoices sets _totalInvoicePurchases.
            // Both must run before the two Calculate calls that read those fields.
            LoadWeeklySales(dateRecord);
            LoadTaxable(dateRecord);
            LoadCostAnalysis(dateRecord);
            // Every load recomputes the profit analysis with the shrink the link shows, 30 % until
            // another value is chosen through it.
            CalculateProfitAnalysis((decimal)int.Parse(shrinkLinkLabel.Text.Split(' ')[1].Replace("%", "")) / 100);
            CalculateGrossProfit();

            monthCalendar.BoldedDates =
                dataContext.WeekEndingDates.Select(zdate => zdate.EndingDate).ToArray();
            dateTimeGroupBox.Text = "Loaded " + date.ToString("d");
        }

        /// <summary>
        /// Method for loading the projections data table
        /// </summary>
        /// <param name="dateRecord">Key to be used to call data from the database</param>
        /// <remarks>This looks like there should be some iterator or interator derivation that could be done.</remarks>
        private void LoadProjectionsTable(WeekEndingDate dateRecord)
        {
            AdvertisingProfitControlDbContext dataContext =
                new AdvertisingProfitControlDbContext();

            int lastRow = -1;
            decimal sales = default(decimal);
            decimal profitReturn = default(decimal);

            //gets all invoices with the key passed in
            var projections = dataContext.Projections.Where(x => x.WeekEndingDate.Id == dateRecord.Id).Select(x => x).OrderBy(x => x.RowPosition);

            //populate the grid
            foreach (var projection in projections)
            {
                projectionsDataGridView.Rows.Add();
                // RowCount - 1 is the row just added because AllowUserToAddRows is false, so no
                // empty new-row placeholder sits at the end.
                int workingRow = projectionsDataGridView.RowCount - 1;

                projectionsDataGridView.Rows[workingRow].Cells[0].Value = projection.AdItem.Name;
                projectionsDataGridView.Rows[workingRow].Cells[1].Value = projection.Sold;
                projectionsDataGridView.Rows[workingRow].Cells[2].Value = projection.SalePrice;
                projectionsDataGridView.Rows[workingRow].Cells[3].Value = string.Format("{0:N2}", projection.TotalSales);

                if (projection.TotalSales != null) sales += (decimal)(projection.TotalSales);

                projectionsDataGridView.Rows[workingRow].Cells[4].Value = string.Format("{0:N2}", projection.Cost);
                projectionsDataGridView.Rows[workingRow].Cells[5].Value = string.Format("{0:N2}", projection.ProfitReturn);
                projectionsDataGridView.Rows[workingRow].Cells[6].Value = string.Format("{0:N2}", projection.TotalProfitReturn);

                if (projection.TotalProfitReturn != null) profitReturn += (decimal)(projection.TotalProfitReturn);

                if (projection.RowAttribute == 1)
                {
                    projectionsDataGridView.Rows[workingRow].DefaultCellStyle.BackColor =
                        TableColors.HeaderRow;
                }
                else if (projection.RowAttribute == 2)
                {
                    projectionsDataGridView.Rows[workingRow].DefaultCellStyle.BackColor =
                        TableColors.MemberRow;
                }

                // The ad-special banner is inserted at most once per grid, directly above the
                // first row that has an FkAdSpecialId. lastRow stops any later insert. Example: if
                // the third item is the first with a special, a banner row is inserted at index 2
                // and that item moves to index 3. Later rows are still appended, because RowCount
                // - 1 keeps pointing at the new last row.
                if (projection.FkAdSpecialId == null || lastRow != -1) continue;
                // ReSharper disable once RedundantAssignment
                lastRow = workingRow;
                // The insert pushes the row just filled down by one, so the banner sits above it.
                // The name goes in the TotalSales column (3) for the two sales grids.
                projectionsDataGridView.Rows.Insert(workingRow, 1);
                projectionsDataGridView.Rows[workingRow].DefaultCellStyle.BackColor =
                    TableColors.AdSpecial;

                projectionsDataGridView.Rows[workingRow].Cells[3].Value =
                    dataContext.AdSpecials.Single(x => x.Id == projection.FkAdSpecialId).Name;
            }


            // The Total row is added only when at least one item row exists. An empty grid keeps
            // zero rows, which CalculateProfitAnalysis checks first.
            if (projectionsDataGridView.RowCount == 0) return;
            DataGridViewRow headerRow = new DataGridViewRow();
            //create header row   
            projectionsDataGridView.Rows.Add(headerRow);

            projectionsDataGridView.Rows[projectionsDataGridView.Rows.Count - 1].Cells[0].Value = "Total";

            {
                //(A) 

                projectionsDataGridView.Rows[projectionsDataGridView.Rows.Count - 1].Cells[2].Style.Alignment = DataGridViewContentAlignment.MiddleRight;

                projectionsDataGridView.Rows[projectionsDataGridView.Rows.Count - 1].Cells[2].Value = "(A)";

                // The total cell is left blank when the sum is zero. For the actual sales grid,
                // CalculateProfitAnalysis then reads the blank as "No Data". Math.Abs lets a
                // negative total still be written.
                if (Math.Abs(sales) > 0.0M)
                {
                    projectionsDataGridView.Rows[projectionsDataGridView.Rows.Count - 1].Cells[3].Value = sales.ToString("N2");
                }
            }

            //(B)

            projectionsDataGridView.Rows[projectionsDataGridView.Rows.Count - 1].Cells[5].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            projectionsDataGridView.Rows[projectionsDataGridView.Rows.Count - 1].Cells[5].Value = "(B)";

            if (Math.Abs(profitReturn) > 0.0M)
            {
                projectionsDataGridView.Rows[projectionsDataGridView.Rows.Count - 1].Cells[6].Value = profitReturn.ToString("N2");
            }
        }

        /// <summary>
        /// Load the inventoryDataGridView.
        /// </summary>
        /// <param name="dateRecord"></param>
        private void LoadInventoryTable(WeekEndingDate dateRecord)
        {
            AdvertisingProfitControlDbContext dataContext = new AdvertisingProfitControlDbContext();
                
            int lastRow = -1;

            // There is no Total row here, so nothing reads totals back from this grid.
            var inventories = dataContext.Inventories.Where(x => x.WeekEndingDate.Id == dateRecord.Id).Select(x => x).OrderBy(x => x.RowPosition);
            foreach (var record in inventories)
            {
                inventoryDataGridView.Rows.Add();

                int workingRow = inventoryDataGridView.RowCount -1;

                inventoryDataGridView.Rows[workingRow].Cells[0].Value = record.AdItem.Name;
                inventoryDataGridView.Rows[workingRow].Cells[1].Value = record.BeginningInventory;
                inventoryDataGridView.Rows[workingRow].Cells[2].Value = record.Recieved;
                inventoryDataGridView.Rows[workingRow].Cells[3].Value = record.TotalInventory;
                inventoryDataGridView.Rows[workingRow].Cells[4].Value = record.EndingInventory;

                if (record.RowAttribute == 1)
                {
                    inventoryDataGridView.Rows[workingRow].DefaultCellStyle.BackColor =
                        TableColors.HeaderRow;
                }
                else if (record.RowAttribute == 2)
                {
                    inventoryDataGridView.Rows[workingRow].DefaultCellStyle.BackColor =
                        TableColors.MemberRow;
                }


                if (record.FkAdSpecialId == null || lastRow != -1) continue;
                    // ReSharper disable once RedundantAssignment
                lastRow = workingRow;
                    inventoryDataGridView.Rows.Insert(workingRow, 1);
                    inventoryDataGridView.Rows[workingRow].DefaultCellStyle.BackColor =
                        TableColors.AdSpecial;

                    // In the inventory grid the banner name goes in column 2 (Received), not
                    // column 3 as in the sales grids.
                    inventoryDataGridView.Rows[workingRow].Cells[2].Value =
                        dataContext.AdSpecials.Single(x => x.Id == record.FkAdSpecialId).Name;
                
            }
        }

        /// <summary>
        /// Load the actual sales table.
        /// </summary>
        /// <param name="dateRecord"></param>
        private void LoadActualSalesTable(WeekEndingDate dateRecord)
        {
            AdvertisingProfitControlDbContext dataContext =
                new AdvertisingProfitControlDbContext();

            int lastRow = -1;

            decimal sales = default(decimal);
            decimal profitReturn = default(decimal);

            //gets all actual Sales with the key passed in
            var actualSales = dataContext.ActualSales.Where(x => x.WeekEndingDate.Id == dateRecord.Id).Select(x => x).OrderBy(x => x.RowPosition);

            //populate the grid
            foreach (var record in actualSales)
            {
                //create new row
                actualSalesDataGridView.Rows.Add();
                int workingRow = actualSalesDataGridView.RowCount - 1;
                actualSalesDataGridView.Rows[workingRow].Cells[0].Value = record.AdItem.Name;
                actualSalesDataGridView.Rows[workingRow].Cells[1].Value = record.Sold;
                actualSalesDataGridView.Rows[workingRow].Cells[2].Value = record.SalePrice;
                actualSalesDataGridView.Rows[workingRow].Cells[3].Value = string.Format("{0:N2}", record.TotalSales);

                if (record.TotalSales != null) sales += (decimal)(record.TotalSales);


                actualSalesDataGridView.Rows[workingRow].Cells[4].Value = string.Format("{0:N2}", record.Cost);
                actualSalesDataGridView.Rows[workingRow].Cells[5].Value = string.Format("{0:N2}", record.ProfitReturn);
                actualSalesDataGridView.Rows[workingRow].Cells[6].Value = string.Format("{0:N2}", record.TotalProfitReturn);

                if (record.TotalProfitReturn != null) profitReturn += (decimal)(record.TotalProfitReturn);

                if (record.RowAttribute == 1)
                {
                    actualSalesDataGridView.Rows[workingRow].DefaultCellStyle.BackColor =
                        TableColors.HeaderRow;
                }
                else if (record.RowAttribute == 2)
                {
                    actualSalesDataGridView.Rows[workingRow].DefaultCellStyle.BackColor =
                        TableColors.MemberRow;
                }

                if (record.FkAdSpecialId == null || lastRow != -1) continue;
                // ReSharper disable once RedundantAssignment
                lastRow = workingRow;
                actualSalesDataGridView.Rows.Insert(workingRow, 1);
                actualSalesDataGridView.Rows[workingRow].DefaultCellStyle.BackColor =
                    TableColors.AdSpecial;

                actualSalesDataGridView.Rows[workingRow].Cells[3].Value =
                    dataContext.AdSpecials.Single(x => x.Id == record.FkAdSpecialId).Name;
            }


            //create combined values

            if (actualSalesDataGridView.RowCount == 0) return;
            DataGridViewRow totalRow = new DataGridViewRow();
            //create header row   
            actualSalesDataGridView.Rows.Add(totalRow);

            actualSalesDataGridView.Rows[actualSalesDataGridView.Rows.Count - 1].Cells[0].Value = "Total";

            {
                //(A) 

                actualSalesDataGridView.Rows[actualSalesDataGridView.Rows.Count - 1].Cells[2].Style.Alignment = DataGridViewContentAlignment.MiddleRight;

                actualSalesDataGridView.Rows[actualSalesDataGridView.Rows.Count - 1].Cells[2].Value = "(A)";

                if (Math.Abs(sales) > 0.0M)
                {
                    actualSalesDataGridView.Rows[actualSalesDataGridView.Rows.Count - 1].Cells[3].Value = sales.ToString("N2");
                }
            }

            //(B)

            actualSalesDataGridView.Rows[actualSalesDataGridView.Rows.Count - 1].Cells[5].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            actualSalesDataGridView.Rows[actualSalesDataGridView.Rows.Count - 1].Cells[5].Value = "(B)";

            if (Math.Abs(profitReturn) > 0.0M)
            {
                actualSalesDataGridView.Rows[actualSalesDataGridView.Rows.Count - 1].Cells[6].Value = profitReturn.ToString("N2");
            }
        }

        /// <summary>
        /// Load the inoice table
        /// </summary>
        /// <param name="dateRecord"></param>
        private void LoadInvoices(WeekEndingDate dateRecord)
        {
            // This is reset before summing because CalculateGrossProfit reads it after every load.
            // A week without invoices must give zero, not the previous week's total.
            _totalInvoicePurchases = default(decimal);
            AdvertisingProfitControlDbContext dataContext =
            new AdvertisingProfitControlDbContext();

            //filter entrees
            var weekEndingInvoices = dataContext.Invoices.Where(x => x.WeekEndingDate.Id == dateRecord.Id).Select(x => x);

            foreach (Invoice invoice in weekEndingInvoices)
            {
                invoicesDataGridView.Rows.Add();
                int dataGridViewRowPosition = invoicesDataGridView.RowCount - 1;

                invoicesDataGridView.Rows[dataGridViewRowPosition].Cells[0].Value = invoice.InvoiceDate.ToString("d");
                invoicesDataGridView.Rows[dataGridViewRowPosition].Cells[1].Value = invoice.Supplier.Name;
                invoicesDataGridView.Rows[dataGridViewRowPosition].Cells[2].Value = invoice.InvoiceNumber;
                invoicesDataGridView.Rows[dataGridViewRowPosition].Cells[3].Value = string.Format("{0:N2}", invoice.InvoiceNetAmountAtCost);

                // Null amounts are left out of the total but still appear as an empty cell.
                if (invoice.InvoiceNetAmountAtCost != null) _totalInvoicePurchases += (decimal)(invoice.InvoiceNetAmountAtCost);

                invoicesDataGridView.Rows[dataGridViewRowPosition].Cells[4].Value = invoice.InvoiceNote;

            }


            // The Total Purchases row exists only when there is at least one invoice. Its amount
            // cell stays blank for a zero total.
            if (invoicesDataGridView.RowCount == 0) return;
            DataGridViewRow totalPurchaseRow = new DataGridViewRow();
            //create header row   
            invoicesDataGridView.Rows.Add(totalPurchaseRow);

            invoicesDataGridView.Rows[invoicesDataGridView.Rows.Count - 1].Cells[0].Value = "Total Purchases";


            //(A) 
            if (Math.Abs(_totalInvoicePurchases) > 0.0M)
            {
                invoicesDataGridView.Rows[invoicesDataGridView.Rows.Count - 1].Cells[3].Value = _totalInvoicePurchases.ToString("N2");
            }
        }

        /// <summary>
        /// Load the weekly sales para
        /// </summary>
        /// <param name="dateRecord"></param>
        private void LoadWeeklySales(WeekEndingDate dateRecord)
        {
            // The field accumulates with += below, so it is reset here. Otherwise it would carry
            // over from the previous week.
            _departmentSales = default(decimal);

            AdvertisingProfitControlDbContext dataContext =
            new AdvertisingProfitControlDbContext();

            //filter entrees
            var weekEndingSalePara = dataContext.WeeklySales.Where(x => x.WeekEndingDate.Id == dateRecord.Id).Select(x => x);

            //this loops only once
            foreach (WeeklySale record in weekEndingSalePara)
            {
                if(record.Sunday != null)
                {
                    // A null day is skipped and keeps its cleared label. A zero day shows the
                    // CheckForHoliday text instead of $0.00, and that text is empty for a
                    // non-holiday.
                    sundayWeeklySalesLabel.Text = record.Sunday == decimal.Zero ? "Sunday: " + CheckForHoliday(DayOfWeek.Sunday) : "Sunday: " + string.Format("{0:c}", record.Sunday);
                    //(decimal)convert from nullable decimal
                    _departmentSales += (decimal)record.Sunday;
                }

                if (record.Monday != null)
                {
                    mondayWeeklySalesLabel.Text = record.Monday == decimal.Zero ? "Monday: " + CheckForHoliday(DayOfWeek.Monday) : "Monday: " + string.Format("{0:c}", record.Monday);
                    //(decimal)convert from nullable decimal
                    _departmentSales += (decimal)record.Monday;
                }

                if (record.Tuesday != null)
                {
                    tuesadayWeeklySalesLabel.Text = record.Tuesday == decimal.Zero ? "Tuesday: " + CheckForHoliday(DayOfWeek.Tuesday) : "Tuesday: " + string.Format("{0:c}", record.Tuesday);
                    //(decimal)convert from nullable decimal
                    _departmentSales += (decimal)record.Tuesday;
                }

                if (record.Wednesday != null)
                {
                    wednesdayWeeklySalesLabel.Text = record.Wednesday == decimal.Zero ? "Wednesday: " + CheckForHoliday(DayOfWeek.Wednesday) : "Wednesday: " + string.Format("{0:c}", record.Wednesday);
                    //(decimal)convert from nullable decimal
                    _departmentSales += (decimal)record.Wednesday;
                }

                if (record.Thursday != null)
                {
                    thursdayWeeklySalesLabel.Text = record.Thursday == decimal.Zero ? "Thursday: " + CheckForHoliday(DayOfWeek.Thursday) : "Thursday: " + string.Format("{0:c}", record.Thursday);
                    //(decimal)convert from nullable decimal
                    _departmentSales += (decimal)record.Thursday;
                }

                if (record.Friday != null)
                {
                    fridayWeeklySalesLabel.Text = record.Friday == decimal.Zero ? "Friday: " + CheckForHoliday(DayOfWeek.Friday) : "Friday: " + string.Format("{0:c}", record.Friday);
                    //(decimal)convert from nullable decimal
                    _departmentSales += (decimal)record.Friday; 
                }

                if (record.Saturday != null)
                {
                    saturdayWeeklySalesLabel.Text = record.Saturday == decimal.Zero ? "Saturday: " + CheckForHoliday(DayOfWeek.Saturday) : "Saturday: " + string.Format("{0:c}", record.Saturday);
                    //(decimal)convert from nullable decimal
                    _departmentSales += (decimal)record.Saturday; 
                }


                // The label shows the stored TotalSales, while _departmentSales is the sum of the
                // non-null daily values. The two differ if the stored total is not that sum.
                totalWeeklySalesLabel.Text = @"Total Sales: " + string.Format("{0:c}", record.TotalSales);
            }
        }

        /// <summary>
        /// Load taxable para
        /// </summary>
        /// <param name="dateRecord"></param>
        private void LoadTaxable(WeekEndingDate dateRecord)
        {
            AdvertisingProfitControlDbContext dataContext =
                new AdvertisingProfitControlDbContext();

            //filter entrees
            var taxableSalesPara = dataContext.Taxables.Where(x => x.WeekEndingDate.Id == dateRecord.Id).Select(x => x);

            //this loops only once
            foreach (Taxable record in taxableSalesPara)
            {
                // Unlike weekly sales, null days are not skipped here. A null value is not equal
                // to zero, and string.Format renders a null argument as an empty string, leaving
                // just the day name.
                sundayTaxableLabel.Text = record.Sunday == decimal.Zero ? "Sunday: " + CheckForHoliday(DayOfWeek.Sunday) : "Sunday: " + string.Format("{0:c}", record.Sunday);
                mondayTaxableLabel.Text = record.Monday == decimal.Zero ? "Monday: " + CheckForHoliday(DayOfWeek.Monday) : "Monday: " + string.Format("{0:c}", record.Monday);
                tuesdayTaxableLabel.Text = record.Tuesday == decimal.Zero ? "Tuesday: " + CheckForHoliday(DayOfWeek.Tuesday) : "Tuesday: " + string.Format("{0:c}", record.Tuesday);
                wednesdayTaxableLabel.Text = record.Wednesday == decimal.Zero ? "Wednesday: " + CheckForHoliday(DayOfWeek.Wednesday) : "Wednesday: " + string.Format("{0:c}", record.Wednesday);
                thursdayTaxableLabel.Text = record.Thursday == decimal.Zero ? "Thursday: " + CheckForHoliday(DayOfWeek.Thursday) : "Thursday: " + string.Format("{0:c}", record.Thursday);
                fridayTaxableLabel.Text = record.Friday == decimal.Zero ? "Friday: " + CheckForHoliday(DayOfWeek.Friday) : "Friday: " + string.Format("{0:c}", record.Friday);
                saturdayTaxableLabel.Text = record.Saturday == decimal.Zero ? "Saturday: " + CheckForHoliday(DayOfWeek.Saturday) : "Saturday: " + string.Format("{0:c}", record.Saturday);


                totalTaxableLabel.Text = @"Total: " + string.Format("{0:c}", record.Total);
            }
        }

        /// <summary>
        /// Load cost analysis para
        /// </summary>
        /// <param name="dateRecord"></param>
        private void LoadCostAnalysis(WeekEndingDate dateRecord)
        {
            AdvertisingProfitControlDbContext dataContext =
                new AdvertisingProfitControlDbContext();

            //filter entrees
            var costAnalysis =
                dataContext.CostAnalysis.Where(x => x.WeekEndingDate.Id == dateRecord.Id).Select(x => x);

            //this loops only once
            foreach (CostAnalysi record in costAnalysis)
            {
                salesPerManHourLabel.Text = "Sales Per Man Hour: " + string.Format("{0:c}", record.SalesPerManHour);
                // The {0:p} format multiplies by 100, so the stored value is a fraction. For
                // example, 0.12 shows as 12.00 %.
                salaryPercentageLabel.Text = "Salary Percentage: " + string.Format("{0:p}", record.SalaryPercentage);
                salaryDollarsLabel.Text = "Salary Dollars: " + string.Format("{0:c}", record.SalaryDollar);
                // Supplies is shown without a number format.
                suppliesLabel.Text = "Supplies: " + string.Format("{0}", record.Supplies);
            }
        }
        #endregion

        #region Calculate Methods

        /// <summary>
        /// Calculate profit analysis para
        /// </summary>
        /// <param name="shrink"></param>
        private void CalculateProfitAnalysis(decimal shrink = 0.30M)
        {
          

            //Just incase
            if (actualSalesDataGridView.Rows.Count == 0)
            {
                salesProducedLabel.Text = @"Sales Produced By Ad Items (A): No Data";
                totalProfitFromAdItemsLabel.Text = @"Total Profit Return " + Environment.NewLine + "From Ad Items (B): No Data";

                //any single zero is forced to a single sero value
                if (_departmentSales == decimal.Zero)
                {
                    departmentSalesLabel.Text = @"Department Sales: No Data";
                }

                return;
            }

            // All three checks below run before returning, so every missing input shows "No Data"
            // at the same time instead of only the first one found.
            bool exitProgram = false;

            // The profit analysis reads its inputs back from the Total row that
            // LoadActualSalesTable appends, so that loader must run first. Rows.Count - 1 is that
            // Total row because AllowUserToAddRows is off and no placeholder row follows it. The
            // cell holds text such as "4,000.00", written with N2 in the current culture.
            // decimal.TryParse also uses the current culture and allows thousands separators, so
            // it reads this back as 4000. An empty cell fails to parse and yields zero.
            if (decimal.TryParse(actualSalesDataGridView.Rows[actualSalesDataGridView.Rows.Count - 1].Cells[3].EditedFormattedValue.ToString(), out _salesProducedByAdItems))
            {
                // The profit total (column 6) is parsed only when the sales total parses. If the
                // sales cell is empty, sales becomes zero and the method returns before the profit
                // figure is used.
                if (decimal.TryParse(actualSalesDataGridView.Rows[actualSalesDataGridView.Rows.Count - 1].Cells[6].EditedFormattedValue.ToString(), out _totalProfitReturnFromAdItems))
                {
                }
            }


            //all zero are forced to all zero values

            if (_salesProducedByAdItems == decimal.Zero)
            {
                salesProducedLabel.Text = @"Sales Produced By Ad Items (A): No Data";
                exitProgram = true;
            }
            
            if (_totalProfitReturnFromAdItems == decimal.Zero)
            {
                totalProfitFromAdItemsLabel.Text = @"Total Profit Return " + Environment.NewLine + "From Ad Items (B): No Data";
                exitProgram = true;
            }

            if (_departmentSales == decimal.Zero)
            {
                departmentSalesLabel.Text = @"Department Sales: No Data";
                exitProgram = true;
            }

            if (exitProgram)
            {
                return;
            }

            departmentSalesLabel.Text =  "Department Sales: " + _departmentSales.ToString("C");
            salesProducedLabel.Text =  "Sales Produced By Ad Items (A): " + _salesProducedByAdItems.ToString("C");
            // Nothing clamps this value. If ad sales exceed department sales, remaining sales and
            // the profit derived from them go negative.
            decimal remainingSales = _departmentSales - (_salesProducedByAdItems);
            remainingSalesLabel.Text = @"Remaining Sales: " + remainingSales.ToString("C");

            totalProfitFromAdItemsLabel.Text = @"Total Profit Return" + Environment.NewLine + " From Ad Items (B): " + _totalProfitReturnFromAdItems.ToString("C");

            
                // Ad-item profit is taken from the grid as entered; only the non-ad remainder is
                // estimated with the shrink rate. Example: department 10,000, ad sales (A) 4,000,
                // ad profit (B) 1,200, shrink 0.30. Remaining is 6,000, the remaining profit is
                // 1,800 and the total profit return is 3,000.
                decimal totalProfitReturnFromRemaining = (shrink * remainingSales);
                totalProfitReturnFromRemaingLabel.Text = @"Total Profit Return" + Environment.NewLine +  " From Remaining Sales: " + totalProfitReturnFromRemaining.ToString("C");

                decimal totalProfitReturn = _totalProfitReturnFromAdItems + totalProfitReturnFromRemaining;
                totalProfitReturnLabel.Text =  @"Total Profit Return: " + totalProfitReturn.ToString("C");
        }

        /// <summary>
        /// Calculate gross profit analysis para.
        /// </summary>
        private void CalculateGrossProfit()
        {
            //one of two values are zero then stop
            if(_totalInvoicePurchases == decimal.Zero)
            {
                // If either input is zero, only the figures that exist are shown and no gross
                // profit is computed. The dollar and percent labels keep the text ClearForm gave
                // them.
                grossProfitTotalSales.Text = (_departmentSales == decimal.Zero) ? "Total Sales: No Data" : "Total Sales: " + _departmentSales.ToString("C");
                grossProfitLessCostOfSales.Text = @"Less Cost of Sales: No Data";
            } 
            else if(_departmentSales == decimal.Zero)
            {
                grossProfitTotalSales.Text = @"Total Sales: No Data";
                grossProfitLessCostOfSales.Text = "Less Cost of Sales: " + _totalInvoicePurchases.ToString("C");
            } 
            else
            {
                //other wise calculate
                grossProfitTotalSales.Text = "Total Sales: " + _departmentSales.ToString("C");
                grossProfitLessCostOfSales.Text = "Less Cost of Sales: " + _totalInvoicePurchases.ToString("C");

                decimal grossProfit = _departmentSales - _totalInvoicePurchases;
                grossProfitDollarGrossProfitLabel.Text =  "Dollar Gross Profit: " + grossProfit.ToString("C");

                // This division is reached only in the branch where _departmentSales is non-zero.
                // Example: sales 10,000 and purchases 6,500 give 3,500 dollar gross profit. 3,500
                // / 10,000 = 0.35, which "P" shows as 35.00 %.
                decimal percentGrossProfit = grossProfit/_departmentSales;
                perfectGrossProfitLabel.Text =  "Percent Gross Profit: " + percentGrossProfit.ToString("P");
            }
        }

        /// <summary>
        /// Check for holidays using const values
        /// </summary>
        /// <param name="day"></param>
        /// <returns></returns>
        /// <remarks>
        /// The case statement might need to be revisited as Monday, Wednesday and Friday are irrelivent
        /// and don't need to be considered by the method. Though its out of an abundance of caution
        /// to ensure all happy paths are covered.
        /// </remarks>
        private string CheckForHoliday(DayOfWeek day)
        {
            var result = String.Empty;

            //when the selected week ending date is a Saturday, step back to the requested day
            DateTime dateTime = monthCalendar.SelectionStart;

            // Only a Saturday selection is mapped to individual weekdays. For any other selection,
            // every day is checked against the selected date itself.
            if (dateTime.DayOfWeek == DayOfWeek.Saturday)
            {
                switch (day)
                {
                    case DayOfWeek.Sunday:
                        // Saturday minus 6 days is the Sunday that opens the week ending on that
                        // Saturday. Each case below steps back one day less, and Saturday itself
                        // has no case and keeps the selected date.
                        dateTime = dateTime.AddDays(-6);
                        break;
                    case DayOfWeek.Monday:
                        dateTime = dateTime.AddDays(-5);
                        break;
                    case DayOfWeek.Tuesday:
                        dateTime = dateTime.AddDays(-4);
                        break;
                    case DayOfWeek.Wednesday:
                        dateTime = dateTime.AddDays(-3);
                        break;
                    case DayOfWeek.Thursday:
                        dateTime = dateTime.AddDays(-2);
                        break;
                    case DayOfWeek.Friday:
                        dateTime = dateTime.AddDays(-1);
                        break;
                } 
            }


            Holidays dayOff = Holiday.IsHoliday(dateTime);
            switch (dayOff)
            {
                // Only these three holidays produce text. Any other result returns an empty
                // string, so a zero day then shows just the day name.
                case Holidays.NewYearsDay:
                case Holidays.Thanksgiving:
                case Holidays.Christmas:
                    result = "Closed for " + TextFormat.AddSpacesToSentence(dayOff.ToString(), false );
                    break;
             }

            return result;
        }
        #endregion

        #region BoldCalendarDates
        /// <summary>
        /// This method validates that requested date actually exists
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ValidateDateChanged(object sender, DateRangeEventArgs e)
        {
            //since calendar is highlighting *all* days of the year now
            //if the user tries to select a valid date it receives a null reference
            //exception thats not handled because the underlying calendar code already
            //thinks its there, so we need to prevent those attempts from happening at all
            if (e.Start == _currentActiveDate || !monthCalendar.BoldedDates.Contains(e.Start)) return;
            // The active date is stored before loading. A DateChanged raised for the same date
            // when LoadDate moves the calendar selection then returns at the guard above.
            _currentActiveDate = e.Start;
            LoadDate(e.Start);
        }
        #endregion

        #region Clear Forms



        /// <summary>
        /// This method handles clearing all of the forms
        /// </summary>
        private void ClearForm()
        {
            projectionsDataGridView.Rows.Clear();
            inventoryDataGridView.Rows.Clear();
            actualSalesDataGridView.Rows.Clear();

            invoicesDataGridView.Rows.Clear();

            
            //clear the comment childs
            commentsTextBox.Text = string.Empty;
            // ClearForm restores captions and labels only. The cached totals are reset by the
            // loaders that fill them.
            commentMainGroupBox.Text = "Comments";
            dateTimeGroupBox.Text = string.Empty;

            //clear the cost analysis panel
            salesPerManHourLabel.Text = "Sales Per Man Hour:";
            salaryPercentageLabel.Text = "Salary Percentage:";
            salaryDollarsLabel.Text = "Salary Dollars:";
            suppliesLabel.Text = "Supplies:";
            costAnalysisGroupBox.Text = @"Cost Analysis";

            //clear weeklySales
            sundayWeeklySalesLabel.Text = "Sunday: ";
            mondayWeeklySalesLabel.Text = "Monday: ";
            tuesadayWeeklySalesLabel.Text = "Tuesday: ";
            wednesdayWeeklySalesLabel.Text = "Wednesday: ";
            thursdayWeeklySalesLabel.Text = "Thursday: ";
            fridayWeeklySalesLabel.Text = "Friday: ";
            saturdayWeeklySalesLabel.Text = "Saturday: ";
            totalWeeklySalesLabel.Text = "Total Sales: ";
            weeklySalesGroupBox.Text = @"Weekly Sales";

            //clear taxableSales
            sundayTaxableLabel.Text = "Sunday: ";
            mondayTaxableLabel.Text = "Monday: ";
            tuesdayTaxableLabel.Text = "Tuesday: ";
            wednesdayTaxableLabel.Text = "Wednesday: ";
            thursdayTaxableLabel.Text = "Thursday: ";
            fridayTaxableLabel.Text = "Friday: ";
            saturdayTaxableLabel.Text = "Saturday: ";
            totalTaxableLabel.Text = "Total: ";
            taxableGroupBox.Text = "Taxable";

            //clear profitAnalysis
            departmentSalesLabel.Text = "Department Sales: ";
            salesProducedLabel.Text = @"Sales Produced By Ad Items (A):";
            remainingSalesLabel.Text = @"Remaining Sales:";
            totalProfitFromAdItemsLabel.Text = @"Total Profit Return" + Environment.NewLine + "From Ad Items (B): ";
            totalProfitReturnFromRemaingLabel.Text = @"Total Profit Return" + Environment.NewLine + "From Remaining Sales: ";
            totalProfitReturnLabel.Text = @"Total Profit Return: ";
            
            //clear gross profit
            grossProfitTotalSales.Text = @"Total Sales:";
            grossProfitLessCostOfSales.Text = @"Less Cost of Sales: ";
            grossProfitDollarGrossProfitLabel.Text = @"Dollar Gross Profit: ";
            perfectGrossProfitLabel.Text = @"Percent Gross Profit: ";
            // This label is reset here and is not written by any method shown.
            grossProfitEstimatedWeeklyDeptmartmentExpenseLabel.Text = "Estimated Weekly" + Environment.NewLine + "Department Expense: ";
        }

        /// <summary>
        /// This method clears all of the records for the corresponding year
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ClearActiveDateYearRecords(object sender, EventArgs e)
        {
            //Ask confirmation
            DialogResult confirm = MessageBox.Show("Are you sure you want to remove all records for the year of " + _currentActiveDate.Year + "? This cannot be undone!", 
                "Clear " + _currentActiveDate.Year + @"'s Records", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);

            // Any answer other than Yes, including closing the box, cancels.
            if (confirm != DialogResult.Yes) return;

            //ask about only record
            AdvertisingProfitControlDbContext dataContext =
                new AdvertisingProfitControlDbContext();

            // A single distinct year means the year being cleared is the only one stored. Clearing
            // it empties every week in the database, hence the second confirmation.
            int[] years = dataContext.WeekEndingDates.Select(x => x.EndingDate.Year).Distinct().ToArray();

            if (years.Length == 1)
            {
                confirm = MessageBox.Show(_currentActiveDate.Year +
                    " appears to be the only year, clearing it will wipe all data in the database. Are you sure you wish to continue?",
                "Clear " + _currentActiveDate.Year + "'s Records", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);

                if (confirm != DialogResult.Yes) return;
            }


            //delete entire year
            if (ClearSelectedDate(_currentActiveDate.Year))
            {
                //clear form
                ClearForm();
                // After a year is cleared, the listing is rebuilt and the latest remaining week is
                // loaded. If no week remains, the form stays cleared.
                RefreshDateListing();

                //get date of latest remaining entry
                var activeDate =
                        dataContext.WeekEndingDates.OrderByDescending(x => x.EndingDate).FirstOrDefault();

                if (activeDate == null) return;
                //load database entry which equals active date
                if (activeDate.EndingDate == _currentActiveDate) return;
                LoadDate(activeDate.EndingDate);
            }           
            else
            {
                MessageBox.Show("Failed to clear the records for " + _currentActiveDate.Year + ".", "Update Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Delete records for the given year
        /// </summary>
        /// <param name="year">Represents the year to delete</param>
        /// <returns></returns>
        private bool ClearSelectedDate(int year)
        {
            //prevent T-SQL exceptions
            AdvertisingProfitControlDbContext dataContext =
                new AdvertisingProfitControlDbContext();
            bool exitSuccess = true;

            // The Clear* helpers open their own TransactionScope with the default Required option,
            // so they join this ambient transaction. Their deletes are committed only when
            // ts.Complete runs. If this scope is disposed without Complete, everything rolls back,
            // including the helpers' deletes.
            using (TransactionScope ts = new TransactionScope())
            {
                try
                {
                    // ToArray loads the week rows before any deletes start, so the loop does not
                    // enumerate a live query while rows are removed.
                    var dateRecords = dataContext.WeekEndingDates.Select(x => x).Where(x => x.EndingDate.Year == year).ToArray();


                    foreach (WeekEndingDate dateRecord in dateRecords)
                    {
                        // Child tables are emptied before the week row is removed, so no dependent
                        // row still points at a deleted date.
                        ClearProjectionRecords(dateRecord);
                        ClearInventoryRecords(dateRecord);
                        ClearActualSalesRecords(dateRecord);
                        ClearInvoices(dateRecord);
                        ClearWeeklySales(dateRecord);
                        ClearTaxableRecords(dateRecord);
                        ClearCostAnalysisRecords(dateRecord);
                        ClearCommentsRecords(dateRecord);

                        // Week rows are removed through this method's own context. They are saved
                        // at SaveChanges below, after every helper has saved its own deletes.
                        dataContext.WeekEndingDates.Remove(dateRecord);
                    }


                    dataContext.SaveChanges();
                    ts.Complete();
                }
                catch (DbUpdateException exception)
                {
                    // Only DbUpdateException becomes a false return. Any other exception leaves
                    // the method, and the scope's disposal rolls back the transaction.
                    _console.WriteToLog(FrmLogConsole.Level.Error, exception.Message);
                    exitSuccess = false;
                }
            }
            return exitSuccess;
        }

        /// <summary>
        /// Method handles clearing the projection records that correspond to the submitted Date Objects ID
        /// </summary>
        /// <param name="dateRecord">Primary key to delete all records associated with</param>
        private void ClearProjectionRecords(WeekEndingDate dateRecord)
        {
            // Each helper uses a separate context. Outside an ambient scope, its SaveChanges and
            // Complete commit the deletes for that table on their own.
            AdvertisingProfitControlDbContext _dbc = new AdvertisingProfitControlDbContext();

            using (TransactionScope ts = new TransactionScope())
            {
                var query = _dbc.Projections.Select(x => x).Where(x => x.FkDateId == dateRecord.Id);

                // RemoveRange enumerates the query and marks each loaded row deleted. An empty
                // result removes nothing, and SaveChanges still runs.
                _dbc.Projections.RemoveRange(query);

                _dbc.SaveChanges();
                ts.Complete();
            }
        }

        /// <summary>
        /// This method handles clearing inventory records that correspond to the submitted Date Objects ID
        /// </summary>
        /// <param name="dateRecord">Primary key to delete all records associated with</param>
        private void ClearInventoryRecords(WeekEndingDate dateRecord)
        {
            AdvertisingProfitControlDbContext _dbc = new AdvertisingProfitControlDbContext();

            using (TransactionScope ts = new TransactionScope())
            {
                var query = _dbc.Inventories.Select(x => x).Where(x => x.FkDateId == dateRecord.Id);

                _dbc.Inventories.RemoveRange(query);

                _dbc.SaveChanges();
                ts.Complete();
            }
        }

        /// <summary>
        /// This method handles clearing actualsales records that correspond to the submitted Date Objects ID
        /// </summary>
        /// <param name="dateRecord">Primary key to delete all records associated with</param>
        private void ClearActualSalesRecords(WeekEndingDate dateRecord)
        {
            AdvertisingProfitControlDbContext _dbc = new AdvertisingProfitControlDbContext();

            using (TransactionScope ts = new TransactionScope())
            {
                var query = _dbc.ActualSales.Select(x => x).Where(x => x.FkDateId == dateRecord.Id);

                _dbc.ActualSales.RemoveRange(query);

                _dbc.SaveChanges();
                ts.Complete();
            }
        }

        /// <summary>
        /// This method handles clearing the invoice records using the associated Date.Key from the ID object that was passed.
        /// 
        /// Used for clearing all the records out in a selected date.
        /// </summary>
        /// <param name="dateRecord">DateRecord object the holds the associated PK ID field, to which the method will use to remove associated records</param>
        private void ClearInvoices(WeekEndingDate dateRecord)
        {
            AdvertisingProfitControlDbContext _dbc = new AdvertisingProfitControlDbContext();

            using (TransactionScope ts = new TransactionScope())
            {
                var query = _dbc.Invoices.Select(x => x).Where(x => x.FkDateId == dateRecord.Id);

                _dbc.Invoices.RemoveRange(query);

                _dbc.SaveChanges();
                ts.Complete();
            }
        }

        /// <summary>
        /// This method handles clearing the weeklySales records using the associated Date.Key from the ID object that was passed.
        /// 
        /// Used for clearing all the records out in a selected date.
        /// </summary>
        /// <param name="dateRecord">DateRecord object the holds the associated PK ID field, to which the method will use to remove associated records</param>
        private void ClearWeeklySales(WeekEndingDate dateRecord)
        {
            AdvertisingProfitControlDbContext _dbc = new AdvertisingProfitControlDbContext();

            using (TransactionScope ts = new TransactionScope())
            {
                var query = _dbc.WeeklySales.Select(x => x).Where(x => x.FkDateId == dateRecord.Id);

                _dbc.WeeklySales.RemoveRange(query);

                _dbc.SaveChanges();
                ts.Complete();
            }
        }

        /// <summary>
        /// This method handles clearing the taxableSales records using the associated Date.Key from the ID object that was passed.
        /// 
        /// Used for clearing all the records out in a selected date.
        /// </summary>
        /// <param name="dateRecord">DateRecord object the holds the associated PK ID field, to which the method will use to remove associated records</param>
        private void ClearTaxableRecords(WeekEndingDate dateRecord)
        {
            AdvertisingProfitControlDbContext _dbc = new AdvertisingProfitControlDbContext();

            using (TransactionScope ts = new TransactionScope())
            {
                var query = _dbc.Taxables.Select(x => x).Where(x => x.FkDateId == dateRecord.Id);

                _dbc.Taxables.RemoveRange(query);

                _dbc.SaveChanges();
                ts.Complete();
            }
        }

        /// <summary>
        /// This method handles clearing the costAnalysis records using the associated Date.Key from the ID object that was passed.
        /// 
        /// Used for clearing all the records out in a selected date.
        /// </summary>
        /// <param name="dateRecord">DateRecord object the holds the associated PK ID field, to which the method will use to remove associated records</param>
        private void ClearCostAnalysisRecords(WeekEndingDate dateRecord)
        {
            AdvertisingProfitControlDbContext _dbc = new AdvertisingProfitControlDbContext();

            using (TransactionScope ts = new TransactionScope())
            {
                var query = _dbc.CostAnalysis.Select(x => x).Where(x => x.FkDateId == dateRecord.Id);


                _dbc.CostAnalysis.RemoveRange(query);
                _dbc.SaveChanges();
                ts.Complete();
            }
        }

        /// <summary>
        /// This method handles clearing the comment records using the associated Date.Key from the ID object that was passed.
        /// 
        /// Used for clearing all the records out in a selected date.
        /// </summary>
        /// <param name="dateRecord">DateRecord object the holds the associated PK ID field, to which the method will use to remove associated records</param>
        private void ClearCommentsRecords(WeekEndingDate dateRecord)
        {
            AdvertisingProfitControlDbContext _dbc = new AdvertisingProfitControlDbContext();

            using (TransactionScope ts = new TransactionScope())
            {
                var query = _dbc.Notes.Select(x => x).Where(x => x.FkDateId == dateRecord.Id);

                _dbc.Notes.RemoveRange(query);

                _dbc.SaveChanges();
                ts.Complete();
            }
        }
        #endregion

        #region Easter Eggs
        /// <summary>
        /// Event handler, lets the user change the assumed shrink value and recalculates the profit analysis
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChangeShrinkOnLinkClick(object sender, LinkLabelLinkClickedEventArgs e)
        {
            //get current shrink value
            string[] words = shrinkLinkLabel.Text.Split(' ');

            //parse current shrink value
            int shrinkValue = int.Parse((words[1].Replace("%", "")));

            FrmChangeShrink form = new FrmChangeShrink(shrinkValue);
            form.ShowDialog();

            //change label
            shrinkLinkLabel.Text = "Assuming " + form.Shrink + "% Shrink Change";

            // The link area starts at the first "C" and is six characters long, so it covers
            // "Change" in the rewritten label. No other capital C appears earlier in that text.
            LinkArea linkConfig = new LinkArea(shrinkLinkLabel.Text.IndexOf("C", StringComparison.Ordinal), 6);
            shrinkLinkLabel.LinkArea = linkConfig;

            // The cast to decimal happens before dividing, so 25 becomes 0.25. Integer division
            // would give 0.
            decimal convertedShrinkValue = (decimal)form.Shrink / 100;

            // Only the profit analysis is recomputed. Gross profit does not use shrink, and the
            // actual sales grid still holds the Total row this reads.
            CalculateProfitAnalysis(convertedShrinkValue);
        }

        /// <summary>
        /// Debug menu test item that shows a message box.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void testToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MessageBox.Show("You shouldn't be seeing this message box btw.", "No Easter Eggs Here!");
        }
        #endregion





    }
}
