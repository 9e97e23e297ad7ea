namespace AdvertsingProfitControl
{
    partial class FrmMain
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
            this.generateReportButton = new System.Windows.Forms.Button();
            this.mainMenu = new System.Windows.Forms.MenuStrip();
            this.fileMainMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.exitFileMainMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.recordsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addRecordsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.modifyRecordMainMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.reportsMainMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.generateReportMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsMainMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.backupRestoreToolsMainMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.clearRecordToolsMainMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.clearCurrentRecordSelectedDateToolsMainMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.clearCurrentActiveYearTools = new System.Windows.Forms.ToolStripMenuItem();
            this.manageItemsToolsMainMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.manageSuppliersToolsMainMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.adSpecialKeyWordsToolsMainMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.helpMainMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.dbVersionHelpMainMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.showHideConsoleHelpMainMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.examineLogsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.debugMainMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.rawViewDebugMainMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.addRecordToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.testToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mainTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.commentMainTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.profitAnalysisMainGroupBox = new System.Windows.Forms.GroupBox();
            this.errorLabel = new System.Windows.Forms.Label();
            this.shrinkLinkLabel = new System.Windows.Forms.LinkLabel();
            this.departmentSalesLabel = new System.Windows.Forms.Label();
            this.totalProfitReturnLabel = new System.Windows.Forms.Label();
            this.salesProducedLabel = new System.Windows.Forms.Label();
            this.totalProfitReturnFromRemaingLabel = new System.Windows.Forms.Label();
            this.remainingSalesLabel = new System.Windows.Forms.Label();
            this.totalProfitFromAdItemsLabel = new System.Windows.Forms.Label();
            this.weeklySalesGroupBox = new System.Windows.Forms.GroupBox();
            this.saturdayWeeklySalesLabel = new System.Windows.Forms.Label();
            this.totalWeeklySalesLabel = new System.Windows.Forms.Label();
            this.thursdayWeeklySalesLabel = new System.Windows.Forms.Label();
            this.fridayWeeklySalesLabel = new System.Windows.Forms.Label();
            this.mondayWeeklySalesLabel = new System.Windows.Forms.Label();
            this.tuesadayWeeklySalesLabel = new System.Windows.Forms.Label();
            this.wednesdayWeeklySalesLabel = new System.Windows.Forms.Label();
            this.sundayWeeklySalesLabel = new System.Windows.Forms.Label();
            this.taxableGroupBox = new System.Windows.Forms.GroupBox();
            this.mondayTaxableLabel = new System.Windows.Forms.Label();
            this.tuesdayTaxableLabel = new System.Windows.Forms.Label();
            this.saturdayTaxableLabel = new System.Windows.Forms.Label();
            this.totalTaxableLabel = new System.Windows.Forms.Label();
            this.fridayTaxableLabel = new System.Windows.Forms.Label();
            this.thursdayTaxableLabel = new System.Windows.Forms.Label();
            this.wednesdayTaxableLabel = new System.Windows.Forms.Label();
            this.sundayTaxableLabel = new System.Windows.Forms.Label();
            this.dateTimeGroupBox = new System.Windows.Forms.GroupBox();
            this.monthCalendar = new System.Windows.Forms.MonthCalendar();
            this.mainViewTabControl = new System.Windows.Forms.TabControl();
            this.projectionTab = new System.Windows.Forms.TabPage();
            this.projectionsDataGridView = new System.Windows.Forms.DataGridView();
            this.inventoryTabPage = new System.Windows.Forms.TabPage();
            this.inventoryDataGridView = new System.Windows.Forms.DataGridView();
            this.actualSalesTab = new System.Windows.Forms.TabPage();
            this.actualSalesMainLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.actualSalesDataGridView = new System.Windows.Forms.DataGridView();
            this.suppliersTabPage = new System.Windows.Forms.TabPage();
            this.invoicesDataGridView = new System.Windows.Forms.DataGridView();
            this.commentsAndAnalysisLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.costAnalysisGroupBox = new System.Windows.Forms.GroupBox();
            this.usePreRenderedFilesCheckbox = new System.Windows.Forms.CheckBox();
            this.suppliesLabel = new System.Windows.Forms.Label();
            this.salaryDollarsLabel = new System.Windows.Forms.Label();
            this.salaryPercentageLabel = new System.Windows.Forms.Label();
            this.salesPerManHourLabel = new System.Windows.Forms.Label();
            this.printPreviewButton = new System.Windows.Forms.Button();
            this.commentMainGroupBox = new System.Windows.Forms.GroupBox();
            this.commentsTextBox = new System.Windows.Forms.TextBox();
            this.grossProfitGroupBox = new System.Windows.Forms.GroupBox();
            this.grossProfitLessCostOfSales = new System.Windows.Forms.Label();
            this.grossProfitTotalSales = new System.Windows.Forms.Label();
            this.grossProfitEstimatedWeeklyDeptmartmentExpenseLabel = new System.Windows.Forms.Label();
            this.perfectGrossProfitLabel = new System.Windows.Forms.Label();
            this.grossProfitDollarGrossProfitLabel = new System.Windows.Forms.Label();
            this.checkIntegrityToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mainMenu.SuspendLayout();
            this.mainTableLayoutPanel.SuspendLayout();
            this.commentMainTableLayoutPanel.SuspendLayout();
            this.profitAnalysisMainGroupBox.SuspendLayout();
            this.weeklySalesGroupBox.SuspendLayout();
            this.taxableGroupBox.SuspendLayout();
            this.dateTimeGroupBox.SuspendLayout();
            this.mainViewTabControl.SuspendLayout();
            this.projectionTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.projectionsDataGridView)).BeginInit();
            this.inventoryTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.inventoryDataGridView)).BeginInit();
            this.actualSalesTab.SuspendLayout();
            this.actualSalesMainLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.actualSalesDataGridView)).BeginInit();
            this.suppliersTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.invoicesDataGridView)).BeginInit();
            this.commentsAndAnalysisLayoutPanel.SuspendLayout();
            this.costAnalysisGroupBox.SuspendLayout();
            this.commentMainGroupBox.SuspendLayout();
            this.grossProfitGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // generateReportButton
            // 
            this.generateReportButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.generateReportButton.Location = new System.Drawing.Point(153, 232);
            this.generateReportButton.Name = "generateReportButton";
            this.generateReportButton.Size = new System.Drawing.Size(149, 42);
            this.generateReportButton.TabIndex = 4;
            this.generateReportButton.Text = "Generate Report";
            this.generateReportButton.UseVisualStyleBackColor = true;
            this.generateReportButton.Click += new System.EventHandler(this.DisplayPrintPreview);
            // 
            // mainMenu
            // 
            this.mainTableLayoutPanel.SetColumnSpan(this.mainMenu, 2);
            this.mainMenu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainMenu.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.mainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileMainMenu,
            this.recordsToolStripMenuItem,
            this.reportsMainMenu,
            this.toolsMainMenu,
            this.helpMainMenu,
            this.debugMainMenu});
            this.mainMenu.Location = new System.Drawing.Point(0, 0);
            this.mainMenu.Name = "mainMenu";
            this.mainMenu.Padding = new System.Windows.Forms.Padding(9, 3, 0, 3);
            this.mainMenu.Size = new System.Drawing.Size(1583, 34);
            this.mainMenu.TabIndex = 1;
            this.mainMenu.Text = "menuStrip1";
            // 
            // fileMainMenu
            // 
            this.fileMainMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exitFileMainMenu});
            this.fileMainMenu.Name = "fileMainMenu";
            this.fileMainMenu.Size = new System.Drawing.Size(50, 28);
            this.fileMainMenu.Text = "&File";
            // 
            // exitFileMainMenu
            // 
            this.exitFileMainMenu.Name = "exitFileMainMenu";
            this.exitFileMainMenu.Size = new System.Drawing.Size(123, 30);
            this.exitFileMainMenu.Text = "E&xit";
            this.exitFileMainMenu.Click += new System.EventHandler(this.ExitProgram);
            // 
            // recordsToolStripMenuItem
            // 
            this.recordsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addRecordsToolStripMenuItem,
            this.modifyRecordMainMenu});
            this.recordsToolStripMenuItem.Name = "recordsToolStripMenuItem";
            this.recordsToolStripMenuItem.Size = new System.Drawing.Size(87, 28);
            this.recordsToolStripMenuItem.Text = "&Records";
            // 
            // addRecordsToolStripMenuItem
            // 
            this.addRecordsToolStripMenuItem.Name = "addRecordsToolStripMenuItem";
            this.addRecordsToolStripMenuItem.Size = new System.Drawing.Size(283, 30);
            this.addRecordsToolStripMenuItem.Text = "&Add New Record";
            this.addRecordsToolStripMenuItem.Click += new System.EventHandler(this.DisplayNewRecordForm);
            // 
            // modifyRecordMainMenu
            // 
            this.modifyRecordMainMenu.Name = "modifyRecordMainMenu";
            this.modifyRecordMainMenu.Size = new System.Drawing.Size(283, 30);
            this.modifyRecordMainMenu.Text = "&Modify Existing Record ";
            this.modifyRecordMainMenu.Click += new System.EventHandler(this.DisplayModifyRecordForm);
            // 
            // reportsMainMenu
            // 
            this.reportsMainMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.generateReportMenuItem,
            this.settingsToolStripMenuItem});
            this.reportsMainMenu.Name = "reportsMainMenu";
            this.reportsMainMenu.Size = new System.Drawing.Size(85, 28);
            this.reportsMainMenu.Text = "R&eports";
            // 
            // generateReportMenuItem
            // 
            this.generateReportMenuItem.Name = "generateReportMenuItem";
            this.generateReportMenuItem.Size = new System.Drawing.Size(224, 30);
            this.generateReportMenuItem.Text = "&Generate Report";
            this.generateReportMenuItem.Click += new System.EventHandler(this.GenerateReportMenuItemClick);
            // 
            // settingsToolStripMenuItem
            // 
            this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            this.settingsToolStripMenuItem.Size = new System.Drawing.Size(224, 30);
            this.settingsToolStripMenuItem.Text = "&Paper Settings";
            this.settingsToolStripMenuItem.Click += new System.EventHandler(this.DisplayReportSizeSettingsForm);
            // 
            // toolsMainMenu
            // 
            this.toolsMainMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.backupRestoreToolsMainMenu,
            this.clearRecordToolsMainMenu,
            this.manageItemsToolsMainMenu,
            this.manageSuppliersToolsMainMenu,
            this.adSpecialKeyWordsToolsMainMenu,
            this.checkIntegrityToolStripMenuItem});
            this.toolsMainMenu.Name = "toolsMainMenu";
            this.toolsMainMenu.Size = new System.Drawing.Size(65, 28);
            this.toolsMainMenu.Text = "&Tools";
            // 
            // backupRestoreToolsMainMenu
            // 
            this.backupRestoreToolsMainMenu.Name = "backupRestoreToolsMainMenu";
            this.backupRestoreToolsMainMenu.Size = new System.Drawing.Size(247, 30);
            this.backupRestoreToolsMainMenu.Text = "&Database Backup";
            this.backupRestoreToolsMainMenu.Click += new System.EventHandler(this.DisplayDatabaseRecoveryFormOnBackupRestoreClick);
            // 
            // clearRecordToolsMainMenu
            // 
            this.clearRecordToolsMainMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.clearCurrentRecordSelectedDateToolsMainMenu,
            this.clearCurrentActiveYearTools});
            this.clearRecordToolsMainMenu.Name = "clearRecordToolsMainMenu";
            this.clearRecordToolsMainMenu.Size = new System.Drawing.Size(247, 30);
            this.clearRecordToolsMainMenu.Text = "&Clear Record(s)";
            // 
            // clearCurrentRecordSelectedDateToolsMainMenu
            // 
            this.clearCurrentRecordSelectedDateToolsMainMenu.Name = "clearCurrentRecordSelectedDateToolsMainMenu";
            this.clearCurrentRecordSelectedDateToolsMainMenu.Size = new System.Drawing.Size(235, 30);
            this.clearCurrentRecordSelectedDateToolsMainMenu.Text = "C&urrent Record";
            this.clearCurrentRecordSelectedDateToolsMainMenu.Click += new System.EventHandler(this.ClearCurrentRecord);
            // 
            // clearCurrentActiveYearTools
            // 
            this.clearCurrentActiveYearTools.Name = "clearCurrentActiveYearTools";
            this.clearCurrentActiveYearTools.Size = new System.Drawing.Size(235, 30);
            this.clearCurrentActiveYearTools.Text = "Clear Current &Year";
            this.clearCurrentActiveYearTools.Click += new System.EventHandler(this.ClearActiveDateYearRecords);
            // 
            // manageItemsToolsMainMenu
            // 
            this.manageItemsToolsMainMenu.Name = "manageItemsToolsMainMenu";
            this.manageItemsToolsMainMenu.Size = new System.Drawing.Size(247, 30);
            this.manageItemsToolsMainMenu.Text = "Manage Ad &Items";
            this.manageItemsToolsMainMenu.Click += new System.EventHandler(this.DisplayAdItemManager);
            // 
            // manageSuppliersToolsMainMenu
            // 
            this.manageSuppliersToolsMainMenu.Name = "manageSuppliersToolsMainMenu";
            this.manageSuppliersToolsMainMenu.Size = new System.Drawing.Size(247, 30);
            this.manageSuppliersToolsMainMenu.Text = "Manage &Suppliers";
            this.manageSuppliersToolsMainMenu.Click += new System.EventHandler(this.manageSuppliersToolsMainMenu_Click);
            // 
            // adSpecialKeyWordsToolsMainMenu
            // 
            this.adSpecialKeyWordsToolsMainMenu.Name = "adSpecialKeyWordsToolsMainMenu";
            this.adSpecialKeyWordsToolsMainMenu.Size = new System.Drawing.Size(247, 30);
            this.adSpecialKeyWordsToolsMainMenu.Text = "R&egister Ad Special";
            this.adSpecialKeyWordsToolsMainMenu.Click += new System.EventHandler(this.DisplayRegisterAdSpecial);
            // 
            // helpMainMenu
            // 
            this.helpMainMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dbVersionHelpMainMenu,
            this.showHideConsoleHelpMainMenu,
            this.examineLogsToolStripMenuItem});
            this.helpMainMenu.Name = "helpMainMenu";
            this.helpMainMenu.Size = new System.Drawing.Size(61, 28);
            this.helpMainMenu.Text = "&Help";
            // 
            // dbVersionHelpMainMenu
            // 
            this.dbVersionHelpMainMenu.Name = "dbVersionHelpMainMenu";
            this.dbVersionHelpMainMenu.Size = new System.Drawing.Size(253, 30);
            this.dbVersionHelpMainMenu.Text = "&Verison Information";
            this.dbVersionHelpMainMenu.Click += new System.EventHandler(this.DisplayProductVersionNumbers);
            // 
            // showHideConsoleHelpMainMenu
            // 
            this.showHideConsoleHelpMainMenu.Name = "showHideConsoleHelpMainMenu";
            this.showHideConsoleHelpMainMenu.Size = new System.Drawing.Size(253, 30);
            this.showHideConsoleHelpMainMenu.Text = "Sh&ow/Hide Console";
            this.showHideConsoleHelpMainMenu.Click += new System.EventHandler(this.ShowHideLogConsole);
            // 
            // examineLogsToolStripMenuItem
            // 
            this.examineLogsToolStripMenuItem.Name = "examineLogsToolStripMenuItem";
            this.examineLogsToolStripMenuItem.Size = new System.Drawing.Size(253, 30);
            this.examineLogsToolStripMenuItem.Text = "Examine &Logs";
            this.examineLogsToolStripMenuItem.Click += new System.EventHandler(this.ViewLogFiles);
            // 
            // debugMainMenu
            // 
            this.debugMainMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.rawViewDebugMainMenu,
            this.addRecordToolStripMenuItem,
            this.testToolStripMenuItem});
            this.debugMainMenu.Name = "debugMainMenu";
            this.debugMainMenu.Size = new System.Drawing.Size(78, 28);
            this.debugMainMenu.Text = "Debug";
            this.debugMainMenu.Visible = false;
            // 
            // rawViewDebugMainMenu
            // 
            this.rawViewDebugMainMenu.Name = "rawViewDebugMainMenu";
            this.rawViewDebugMainMenu.Size = new System.Drawing.Size(210, 30);
            this.rawViewDebugMainMenu.Text = "Ra&w View";
            this.rawViewDebugMainMenu.Click += new System.EventHandler(this.DisplayRawDatabaseView);
            // 
            // addRecordToolStripMenuItem
            // 
            this.addRecordToolStripMenuItem.Name = "addRecordToolStripMenuItem";
            this.addRecordToolStripMenuItem.Size = new System.Drawing.Size(210, 30);
            this.addRecordToolStripMenuItem.Text = "Add Re&cord";
            this.addRecordToolStripMenuItem.Click += new System.EventHandler(this.DisplayLegacyAddRecord);
            // 
            // testToolStripMenuItem
            // 
            this.testToolStripMenuItem.Name = "testToolStripMenuItem";
            this.testToolStripMenuItem.Size = new System.Drawing.Size(210, 30);
            this.testToolStripMenuItem.Text = "Test";
            this.testToolStripMenuItem.Click += new System.EventHandler(this.testToolStripMenuItem_Click);
            // 
            // mainTableLayoutPanel
            // 
            this.mainTableLayoutPanel.ColumnCount = 2;
            this.mainTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 80F));
            this.mainTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.mainTableLayoutPanel.Controls.Add(this.commentMainTableLayoutPanel, 0, 2);
            this.mainTableLayoutPanel.Controls.Add(this.mainMenu, 0, 0);
            this.mainTableLayoutPanel.Controls.Add(this.mainViewTabControl, 0, 1);
            this.mainTableLayoutPanel.Controls.Add(this.commentsAndAnalysisLayoutPanel, 1, 1);
            this.mainTableLayoutPanel.Controls.Add(this.grossProfitGroupBox, 1, 2);
            this.mainTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.mainTableLayoutPanel.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.mainTableLayoutPanel.Name = "mainTableLayoutPanel";
            this.mainTableLayoutPanel.RowCount = 3;
            this.mainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            this.mainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.mainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.mainTableLayoutPanel.Size = new System.Drawing.Size(1583, 765);
            this.mainTableLayoutPanel.TabIndex = 0;
            // 
            // commentMainTableLayoutPanel
            // 
            this.commentMainTableLayoutPanel.ColumnCount = 4;
            this.commentMainTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.commentMainTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.commentMainTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.commentMainTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 35F));
            this.commentMainTableLayoutPanel.Controls.Add(this.profitAnalysisMainGroupBox, 3, 0);
            this.commentMainTableLayoutPanel.Controls.Add(this.weeklySalesGroupBox, 1, 0);
            this.commentMainTableLayoutPanel.Controls.Add(this.taxableGroupBox, 2, 0);
            this.commentMainTableLayoutPanel.Controls.Add(this.dateTimeGroupBox, 0, 0);
            this.commentMainTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.commentMainTableLayoutPanel.Location = new System.Drawing.Point(4, 477);
            this.commentMainTableLayoutPanel.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.commentMainTableLayoutPanel.Name = "commentMainTableLayoutPanel";
            this.commentMainTableLayoutPanel.RowCount = 1;
            this.commentMainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.commentMainTableLayoutPanel.Size = new System.Drawing.Size(1258, 283);
            this.commentMainTableLayoutPanel.TabIndex = 5;
            // 
            // profitAnalysisMainGroupBox
            // 
            this.profitAnalysisMainGroupBox.Controls.Add(this.errorLabel);
            this.profitAnalysisMainGroupBox.Controls.Add(this.shrinkLinkLabel);
            this.profitAnalysisMainGroupBox.Controls.Add(this.departmentSalesLabel);
            this.profitAnalysisMainGroupBox.Controls.Add(this.totalProfitReturnLabel);
            this.profitAnalysisMainGroupBox.Controls.Add(this.salesProducedLabel);
            this.profitAnalysisMainGroupBox.Controls.Add(this.totalProfitReturnFromRemaingLabel);
            this.profitAnalysisMainGroupBox.Controls.Add(this.remainingSalesLabel);
            this.profitAnalysisMainGroupBox.Controls.Add(this.totalProfitFromAdItemsLabel);
            this.profitAnalysisMainGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.profitAnalysisMainGroupBox.Location = new System.Drawing.Point(819, 3);
            this.profitAnalysisMainGroupBox.Name = "profitAnalysisMainGroupBox";
            this.profitAnalysisMainGroupBox.Size = new System.Drawing.Size(436, 277);
            this.profitAnalysisMainGroupBox.TabIndex = 2;
            this.profitAnalysisMainGroupBox.TabStop = false;
            this.profitAnalysisMainGroupBox.Text = "Profit Analysis";
            // 
            // errorLabel
            // 
            this.errorLabel.AutoSize = true;
            this.errorLabel.Location = new System.Drawing.Point(9, 211);
            this.errorLabel.Name = "errorLabel";
            this.errorLabel.Size = new System.Drawing.Size(0, 20);
            this.errorLabel.TabIndex = 8;
            // 
            // shrinkLinkLabel
            // 
            this.shrinkLinkLabel.AutoSize = true;
            this.shrinkLinkLabel.LinkArea = new System.Windows.Forms.LinkArea(20, 6);
            this.shrinkLinkLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.shrinkLinkLabel.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.shrinkLinkLabel.Location = new System.Drawing.Point(9, 25);
            this.shrinkLinkLabel.Name = "shrinkLinkLabel";
            this.shrinkLinkLabel.Size = new System.Drawing.Size(164, 20);
            this.shrinkLinkLabel.TabIndex = 6;
            this.shrinkLinkLabel.Text = "Assuming 30% Shrink Change";
            this.shrinkLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ChangeShrinkOnLinkClick);
            // 
            // departmentSalesLabel
            // 
            this.departmentSalesLabel.AutoSize = true;
            this.departmentSalesLabel.Location = new System.Drawing.Point(9, 55);
            this.departmentSalesLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.departmentSalesLabel.Name = "departmentSalesLabel";
            this.departmentSalesLabel.Size = new System.Drawing.Size(146, 20);
            this.departmentSalesLabel.TabIndex = 0;
            this.departmentSalesLabel.Text = "Department Sales: ";
            // 
            // totalProfitReturnLabel
            // 
            this.totalProfitReturnLabel.AutoSize = true;
            this.totalProfitReturnLabel.Location = new System.Drawing.Point(9, 239);
            this.totalProfitReturnLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.totalProfitReturnLabel.Name = "totalProfitReturnLabel";
            this.totalProfitReturnLabel.Size = new System.Drawing.Size(146, 20);
            this.totalProfitReturnLabel.TabIndex = 5;
            this.totalProfitReturnLabel.Text = "Total Profit Return: ";
            // 
            // salesProducedLabel
            // 
            this.salesProducedLabel.AutoSize = true;
            this.salesProducedLabel.Location = new System.Drawing.Point(9, 83);
            this.salesProducedLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.salesProducedLabel.Name = "salesProducedLabel";
            this.salesProducedLabel.Size = new System.Drawing.Size(240, 20);
            this.salesProducedLabel.TabIndex = 1;
            this.salesProducedLabel.Text = "Sales Produced By Ad Items (A):";
            // 
            // totalProfitReturnFromRemaingLabel
            // 
            this.totalProfitReturnFromRemaingLabel.AutoSize = true;
            this.totalProfitReturnFromRemaingLabel.Location = new System.Drawing.Point(9, 189);
            this.totalProfitReturnFromRemaingLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.totalProfitReturnFromRemaingLabel.Name = "totalProfitReturnFromRemaingLabel";
            this.totalProfitReturnFromRemaingLabel.Size = new System.Drawing.Size(178, 40);
            this.totalProfitReturnFromRemaingLabel.TabIndex = 4;
            this.totalProfitReturnFromRemaingLabel.Text = "Total Profit Return \r\nFrom Remaining Sales: ";
            // 
            // remainingSalesLabel
            // 
            this.remainingSalesLabel.AutoSize = true;
            this.remainingSalesLabel.Location = new System.Drawing.Point(9, 111);
            this.remainingSalesLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.remainingSalesLabel.Name = "remainingSalesLabel";
            this.remainingSalesLabel.Size = new System.Drawing.Size(137, 20);
            this.remainingSalesLabel.TabIndex = 2;
            this.remainingSalesLabel.Text = "Remaining Sales: ";
            // 
            // totalProfitFromAdItemsLabel
            // 
            this.totalProfitFromAdItemsLabel.AutoSize = true;
            this.totalProfitFromAdItemsLabel.Location = new System.Drawing.Point(9, 140);
            this.totalProfitFromAdItemsLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.totalProfitFromAdItemsLabel.Name = "totalProfitFromAdItemsLabel";
            this.totalProfitFromAdItemsLabel.Size = new System.Drawing.Size(147, 40);
            this.totalProfitFromAdItemsLabel.TabIndex = 3;
            this.totalProfitFromAdItemsLabel.Text = "Total Profit Return \r\nFrom Ad Items (B): ";
            // 
            // weeklySalesGroupBox
            // 
            this.weeklySalesGroupBox.Controls.Add(this.saturdayWeeklySalesLabel);
            this.weeklySalesGroupBox.Controls.Add(this.totalWeeklySalesLabel);
            this.weeklySalesGroupBox.Controls.Add(this.thursdayWeeklySalesLabel);
            this.weeklySalesGroupBox.Controls.Add(this.fridayWeeklySalesLabel);
            this.weeklySalesGroupBox.Controls.Add(this.mondayWeeklySalesLabel);
            this.weeklySalesGroupBox.Controls.Add(this.tuesadayWeeklySalesLabel);
            this.weeklySalesGroupBox.Controls.Add(this.wednesdayWeeklySalesLabel);
            this.weeklySalesGroupBox.Controls.Add(this.sundayWeeklySalesLabel);
            this.weeklySalesGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.weeklySalesGroupBox.Location = new System.Drawing.Point(317, 3);
            this.weeklySalesGroupBox.Name = "weeklySalesGroupBox";
            this.weeklySalesGroupBox.Size = new System.Drawing.Size(245, 277);
            this.weeklySalesGroupBox.TabIndex = 3;
            this.weeklySalesGroupBox.TabStop = false;
            this.weeklySalesGroupBox.Text = "Weekly Sales";
            // 
            // saturdayWeeklySalesLabel
            // 
            this.saturdayWeeklySalesLabel.AutoSize = true;
            this.saturdayWeeklySalesLabel.Location = new System.Drawing.Point(6, 189);
            this.saturdayWeeklySalesLabel.Name = "saturdayWeeklySalesLabel";
            this.saturdayWeeklySalesLabel.Size = new System.Drawing.Size(77, 20);
            this.saturdayWeeklySalesLabel.TabIndex = 7;
            this.saturdayWeeklySalesLabel.Text = "Saturday:";
            // 
            // totalWeeklySalesLabel
            // 
            this.totalWeeklySalesLabel.AutoSize = true;
            this.totalWeeklySalesLabel.Location = new System.Drawing.Point(6, 217);
            this.totalWeeklySalesLabel.Name = "totalWeeklySalesLabel";
            this.totalWeeklySalesLabel.Size = new System.Drawing.Size(92, 20);
            this.totalWeeklySalesLabel.TabIndex = 6;
            this.totalWeeklySalesLabel.Text = "Total Sales:";
            // 
            // thursdayWeeklySalesLabel
            // 
            this.thursdayWeeklySalesLabel.AutoSize = true;
            this.thursdayWeeklySalesLabel.Location = new System.Drawing.Point(6, 135);
            this.thursdayWeeklySalesLabel.Name = "thursdayWeeklySalesLabel";
            this.thursdayWeeklySalesLabel.Size = new System.Drawing.Size(78, 20);
            this.thursdayWeeklySalesLabel.TabIndex = 5;
            this.thursdayWeeklySalesLabel.Text = "Thursday:";
            // 
            // fridayWeeklySalesLabel
            // 
            this.fridayWeeklySalesLabel.AutoSize = true;
            this.fridayWeeklySalesLabel.Location = new System.Drawing.Point(6, 162);
            this.fridayWeeklySalesLabel.Name = "fridayWeeklySalesLabel";
            this.fridayWeeklySalesLabel.Size = new System.Drawing.Size(56, 20);
            this.fridayWeeklySalesLabel.TabIndex = 4;
            this.fridayWeeklySalesLabel.Text = "Friday:";
            // 
            // mondayWeeklySalesLabel
            // 
            this.mondayWeeklySalesLabel.AutoSize = true;
            this.mondayWeeklySalesLabel.Location = new System.Drawing.Point(6, 52);
            this.mondayWeeklySalesLabel.Name = "mondayWeeklySalesLabel";
            this.mondayWeeklySalesLabel.Size = new System.Drawing.Size(69, 20);
            this.mondayWeeklySalesLabel.TabIndex = 3;
            this.mondayWeeklySalesLabel.Text = "Monday:";
            // 
            // tuesadayWeeklySalesLabel
            // 
            this.tuesadayWeeklySalesLabel.AutoSize = true;
            this.tuesadayWeeklySalesLabel.Location = new System.Drawing.Point(6, 80);
            this.tuesadayWeeklySalesLabel.Name = "tuesadayWeeklySalesLabel";
            this.tuesadayWeeklySalesLabel.Size = new System.Drawing.Size(73, 20);
            this.tuesadayWeeklySalesLabel.TabIndex = 2;
            this.tuesadayWeeklySalesLabel.Text = "Tuesday:";
            // 
            // wednesdayWeeklySalesLabel
            // 
            this.wednesdayWeeklySalesLabel.AutoSize = true;
            this.wednesdayWeeklySalesLabel.Location = new System.Drawing.Point(6, 107);
            this.wednesdayWeeklySalesLabel.Name = "wednesdayWeeklySalesLabel";
            this.wednesdayWeeklySalesLabel.Size = new System.Drawing.Size(97, 20);
            this.wednesdayWeeklySalesLabel.TabIndex = 1;
            this.wednesdayWeeklySalesLabel.Text = "Wednesday:";
            // 
            // sundayWeeklySalesLabel
            // 
            this.sundayWeeklySalesLabel.AutoSize = true;
            this.sundayWeeklySalesLabel.Location = new System.Drawing.Point(6, 25);
            this.sundayWeeklySalesLabel.Name = "sundayWeeklySalesLabel";
            this.sundayWeeklySalesLabel.Size = new System.Drawing.Size(67, 20);
            this.sundayWeeklySalesLabel.TabIndex = 0;
            this.sundayWeeklySalesLabel.Text = "Sunday:";
            // 
            // taxableGroupBox
            // 
            this.taxableGroupBox.Controls.Add(this.mondayTaxableLabel);
            this.taxableGroupBox.Controls.Add(this.tuesdayTaxableLabel);
            this.taxableGroupBox.Controls.Add(this.saturdayTaxableLabel);
            this.taxableGroupBox.Controls.Add(this.totalTaxableLabel);
            this.taxableGroupBox.Controls.Add(this.fridayTaxableLabel);
            this.taxableGroupBox.Controls.Add(this.thursdayTaxableLabel);
            this.taxableGroupBox.Controls.Add(this.wednesdayTaxableLabel);
            this.taxableGroupBox.Controls.Add(this.sundayTaxableLabel);
            this.taxableGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.taxableGroupBox.Location = new System.Drawing.Point(568, 3);
            this.taxableGroupBox.Name = "taxableGroupBox";
            this.taxableGroupBox.Size = new System.Drawing.Size(245, 277);
            this.taxableGroupBox.TabIndex = 4;
            this.taxableGroupBox.TabStop = false;
            this.taxableGroupBox.Text = "Taxable";
            // 
            // mondayTaxableLabel
            // 
            this.mondayTaxableLabel.AutoSize = true;
            this.mondayTaxableLabel.Location = new System.Drawing.Point(5, 57);
            this.mondayTaxableLabel.Name = "mondayTaxableLabel";
            this.mondayTaxableLabel.Size = new System.Drawing.Size(69, 20);
            this.mondayTaxableLabel.TabIndex = 7;
            this.mondayTaxableLabel.Text = "Monday:";
            // 
            // tuesdayTaxableLabel
            // 
            this.tuesdayTaxableLabel.AutoSize = true;
            this.tuesdayTaxableLabel.Location = new System.Drawing.Point(5, 86);
            this.tuesdayTaxableLabel.Name = "tuesdayTaxableLabel";
            this.tuesdayTaxableLabel.Size = new System.Drawing.Size(73, 20);
            this.tuesdayTaxableLabel.TabIndex = 6;
            this.tuesdayTaxableLabel.Text = "Tuesday:";
            // 
            // saturdayTaxableLabel
            // 
            this.saturdayTaxableLabel.AutoSize = true;
            this.saturdayTaxableLabel.Location = new System.Drawing.Point(5, 199);
            this.saturdayTaxableLabel.Name = "saturdayTaxableLabel";
            this.saturdayTaxableLabel.Size = new System.Drawing.Size(77, 20);
            this.saturdayTaxableLabel.TabIndex = 5;
            this.saturdayTaxableLabel.Text = "Saturday:";
            // 
            // totalTaxableLabel
            // 
            this.totalTaxableLabel.AutoSize = true;
            this.totalTaxableLabel.Location = new System.Drawing.Point(5, 227);
            this.totalTaxableLabel.Name = "totalTaxableLabel";
            this.totalTaxableLabel.Size = new System.Drawing.Size(48, 20);
            this.totalTaxableLabel.TabIndex = 4;
            this.totalTaxableLabel.Text = "Total:";
            // 
            // fridayTaxableLabel
            // 
            this.fridayTaxableLabel.AutoSize = true;
            this.fridayTaxableLabel.Location = new System.Drawing.Point(5, 171);
            this.fridayTaxableLabel.Name = "fridayTaxableLabel";
            this.fridayTaxableLabel.Size = new System.Drawing.Size(56, 20);
            this.fridayTaxableLabel.TabIndex = 3;
            this.fridayTaxableLabel.Text = "Friday:";
            // 
            // thursdayTaxableLabel
            // 
            this.thursdayTaxableLabel.AutoSize = true;
            this.thursdayTaxableLabel.Location = new System.Drawing.Point(5, 142);
            this.thursdayTaxableLabel.Name = "thursdayTaxableLabel";
            this.thursdayTaxableLabel.Size = new System.Drawing.Size(78, 20);
            this.thursdayTaxableLabel.TabIndex = 2;
            this.thursdayTaxableLabel.Text = "Thursday:";
            // 
            // wednesdayTaxableLabel
            // 
            this.wednesdayTaxableLabel.AutoSize = true;
            this.wednesdayTaxableLabel.Location = new System.Drawing.Point(5, 114);
            this.wednesdayTaxableLabel.Name = "wednesdayTaxableLabel";
            this.wednesdayTaxableLabel.Size = new System.Drawing.Size(97, 20);
            this.wednesdayTaxableLabel.TabIndex = 1;
            this.wednesdayTaxableLabel.Text = "Wednesday:";
            // 
            // sundayTaxableLabel
            // 
            this.sundayTaxableLabel.AutoSize = true;
            this.sundayTaxableLabel.Location = new System.Drawing.Point(5, 27);
            this.sundayTaxableLabel.Name = "sundayTaxableLabel";
            this.sundayTaxableLabel.Size = new System.Drawing.Size(67, 20);
            this.sundayTaxableLabel.TabIndex = 0;
            this.sundayTaxableLabel.Text = "Sunday:";
            // 
            // dateTimeGroupBox
            // 
            this.dateTimeGroupBox.Controls.Add(this.monthCalendar);
            this.dateTimeGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dateTimeGroupBox.Location = new System.Drawing.Point(3, 3);
            this.dateTimeGroupBox.Name = "dateTimeGroupBox";
            this.dateTimeGroupBox.Size = new System.Drawing.Size(308, 277);
            this.dateTimeGroupBox.TabIndex = 5;
            this.dateTimeGroupBox.TabStop = false;
            // 
            // monthCalendar
            // 
            this.monthCalendar.Location = new System.Drawing.Point(0, 20);
            this.monthCalendar.Margin = new System.Windows.Forms.Padding(8, 8, 8, 8);
            this.monthCalendar.MaxSelectionCount = 1;
            this.monthCalendar.Name = "monthCalendar";
            this.monthCalendar.ShowTodayCircle = false;
            this.monthCalendar.TabIndex = 0;
            // 
            // mainViewTabControl
            // 
            this.mainViewTabControl.Controls.Add(this.projectionTab);
            this.mainViewTabControl.Controls.Add(this.inventoryTabPage);
            this.mainViewTabControl.Controls.Add(this.actualSalesTab);
            this.mainViewTabControl.Controls.Add(this.suppliersTabPage);
            this.mainViewTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainViewTabControl.Location = new System.Drawing.Point(4, 39);
            this.mainViewTabControl.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.mainViewTabControl.Name = "mainViewTabControl";
            this.mainViewTabControl.SelectedIndex = 0;
            this.mainViewTabControl.Size = new System.Drawing.Size(1258, 428);
            this.mainViewTabControl.TabIndex = 3;
            // 
            // projectionTab
            // 
            this.projectionTab.Controls.Add(this.projectionsDataGridView);
            this.projectionTab.Location = new System.Drawing.Point(4, 29);
            this.projectionTab.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.projectionTab.Name = "projectionTab";
            this.projectionTab.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.projectionTab.Size = new System.Drawing.Size(1250, 395);
            this.projectionTab.TabIndex = 0;
            this.projectionTab.Text = "Projections";
            this.projectionTab.UseVisualStyleBackColor = true;
            // 
            // projectionsDataGridView
            // 
            this.projectionsDataGridView.AllowUserToAddRows = false;
            this.projectionsDataGridView.AllowUserToDeleteRows = false;
            this.projectionsDataGridView.AllowUserToResizeRows = false;
            this.projectionsDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.projectionsDataGridView.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.projectionsDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.projectionsDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.projectionsDataGridView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnKeystroke;
            this.projectionsDataGridView.Location = new System.Drawing.Point(4, 5);
            this.projectionsDataGridView.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.projectionsDataGridView.Name = "projectionsDataGridView";
            this.projectionsDataGridView.ReadOnly = true;
            this.projectionsDataGridView.RowHeadersVisible = false;
            this.projectionsDataGridView.ShowCellErrors = false;
            this.projectionsDataGridView.ShowRowErrors = false;
            this.projectionsDataGridView.Size = new System.Drawing.Size(1242, 385);
            this.projectionsDataGridView.TabIndex = 0;
            // 
            // inventoryTabPage
            // 
            this.inventoryTabPage.Controls.Add(this.inventoryDataGridView);
            this.inventoryTabPage.Location = new System.Drawing.Point(4, 29);
            this.inventoryTabPage.Name = "inventoryTabPage";
            this.inventoryTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.inventoryTabPage.Size = new System.Drawing.Size(1249, 395);
            this.inventoryTabPage.TabIndex = 4;
            this.inventoryTabPage.Text = "Inventory";
            this.inventoryTabPage.UseVisualStyleBackColor = true;
            // 
            // inventoryDataGridView
            // 
            this.inventoryDataGridView.AllowUserToAddRows = false;
            this.inventoryDataGridView.AllowUserToDeleteRows = false;
            this.inventoryDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.inventoryDataGridView.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.inventoryDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.inventoryDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.inventoryDataGridView.Location = new System.Drawing.Point(3, 3);
            this.inventoryDataGridView.Name = "inventoryDataGridView";
            this.inventoryDataGridView.ReadOnly = true;
            this.inventoryDataGridView.RowHeadersVisible = false;
            this.inventoryDataGridView.RowTemplate.Height = 28;
            this.inventoryDataGridView.ShowRowErrors = false;
            this.inventoryDataGridView.Size = new System.Drawing.Size(1243, 389);
            this.inventoryDataGridView.TabIndex = 0;
            // 
            // actualSalesTab
            // 
            this.actualSalesTab.Controls.Add(this.actualSalesMainLayoutPanel);
            this.actualSalesTab.Location = new System.Drawing.Point(4, 29);
            this.actualSalesTab.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.actualSalesTab.Name = "actualSalesTab";
            this.actualSalesTab.Size = new System.Drawing.Size(1249, 395);
            this.actualSalesTab.TabIndex = 2;
            this.actualSalesTab.Text = "Actual Sales";
            this.actualSalesTab.UseVisualStyleBackColor = true;
            // 
            // actualSalesMainLayoutPanel
            // 
            this.actualSalesMainLayoutPanel.ColumnCount = 1;
            this.actualSalesMainLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.actualSalesMainLayoutPanel.Controls.Add(this.actualSalesDataGridView, 0, 0);
            this.actualSalesMainLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.actualSalesMainLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.actualSalesMainLayoutPanel.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.actualSalesMainLayoutPanel.Name = "actualSalesMainLayoutPanel";
            this.actualSalesMainLayoutPanel.RowCount = 1;
            this.actualSalesMainLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.actualSalesMainLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 396F));
            this.actualSalesMainLayoutPanel.Size = new System.Drawing.Size(1249, 395);
            this.actualSalesMainLayoutPanel.TabIndex = 0;
            // 
            // actualSalesDataGridView
            // 
            this.actualSalesDataGridView.AllowUserToAddRows = false;
            this.actualSalesDataGridView.AllowUserToDeleteRows = false;
            this.actualSalesDataGridView.AllowUserToResizeRows = false;
            this.actualSalesDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.actualSalesDataGridView.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.actualSalesDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.actualSalesDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.actualSalesDataGridView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnKeystroke;
            this.actualSalesDataGridView.Location = new System.Drawing.Point(4, 5);
            this.actualSalesDataGridView.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.actualSalesDataGridView.Name = "actualSalesDataGridView";
            this.actualSalesDataGridView.ReadOnly = true;
            this.actualSalesDataGridView.RowHeadersVisible = false;
            this.actualSalesDataGridView.ShowCellErrors = false;
            this.actualSalesDataGridView.ShowRowErrors = false;
            this.actualSalesDataGridView.Size = new System.Drawing.Size(1241, 385);
            this.actualSalesDataGridView.TabIndex = 1;
            // 
            // suppliersTabPage
            // 
            this.suppliersTabPage.Controls.Add(this.invoicesDataGridView);
            this.suppliersTabPage.Location = new System.Drawing.Point(4, 29);
            this.suppliersTabPage.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.suppliersTabPage.Name = "suppliersTabPage";
            this.suppliersTabPage.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.suppliersTabPage.Size = new System.Drawing.Size(1249, 395);
            this.suppliersTabPage.TabIndex = 1;
            this.suppliersTabPage.Text = "Invoices";
            this.suppliersTabPage.UseVisualStyleBackColor = true;
            // 
            // invoicesDataGridView
            // 
            this.invoicesDataGridView.AllowUserToAddRows = false;
            this.invoicesDataGridView.AllowUserToDeleteRows = false;
            this.invoicesDataGridView.AllowUserToResizeRows = false;
            this.invoicesDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.invoicesDataGridView.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.invoicesDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.invoicesDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.invoicesDataGridView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnKeystroke;
            this.invoicesDataGridView.Location = new System.Drawing.Point(4, 5);
            this.invoicesDataGridView.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.invoicesDataGridView.Name = "invoicesDataGridView";
            this.invoicesDataGridView.ReadOnly = true;
            this.invoicesDataGridView.RowHeadersVisible = false;
            this.invoicesDataGridView.Size = new System.Drawing.Size(1241, 385);
            this.invoicesDataGridView.TabIndex = 0;
            // 
            // commentsAndAnalysisLayoutPanel
            // 
            this.commentsAndAnalysisLayoutPanel.ColumnCount = 1;
            this.commentsAndAnalysisLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.commentsAndAnalysisLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 17F));
            this.commentsAndAnalysisLayoutPanel.Controls.Add(this.costAnalysisGroupBox, 0, 1);
            this.commentsAndAnalysisLayoutPanel.Controls.Add(this.commentMainGroupBox, 0, 0);
            this.commentsAndAnalysisLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.commentsAndAnalysisLayoutPanel.Location = new System.Drawing.Point(1269, 37);
            this.commentsAndAnalysisLayoutPanel.Name = "commentsAndAnalysisLayoutPanel";
            this.commentsAndAnalysisLayoutPanel.RowCount = 2;
            this.commentsAndAnalysisLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.commentsAndAnalysisLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.commentsAndAnalysisLayoutPanel.Size = new System.Drawing.Size(311, 432);
            this.commentsAndAnalysisLayoutPanel.TabIndex = 6;
            // 
            // costAnalysisGroupBox
            // 
            this.costAnalysisGroupBox.Controls.Add(this.usePreRenderedFilesCheckbox);
            this.costAnalysisGroupBox.Controls.Add(this.suppliesLabel);
            this.costAnalysisGroupBox.Controls.Add(this.salaryDollarsLabel);
            this.costAnalysisGroupBox.Controls.Add(this.salaryPercentageLabel);
            this.costAnalysisGroupBox.Controls.Add(this.salesPerManHourLabel);
            this.costAnalysisGroupBox.Controls.Add(this.printPreviewButton);
            this.costAnalysisGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.costAnalysisGroupBox.Location = new System.Drawing.Point(3, 219);
            this.costAnalysisGroupBox.Name = "costAnalysisGroupBox";
            this.costAnalysisGroupBox.Size = new System.Drawing.Size(305, 210);
            this.costAnalysisGroupBox.TabIndex = 4;
            this.costAnalysisGroupBox.TabStop = false;
            this.costAnalysisGroupBox.Text = "Cost Analysis";
            // 
            // usePreRenderedFilesCheckbox
            // 
            this.usePreRenderedFilesCheckbox.AutoSize = true;
            this.usePreRenderedFilesCheckbox.Location = new System.Drawing.Point(6, 178);
            this.usePreRenderedFilesCheckbox.Name = "usePreRenderedFilesCheckbox";
            this.usePreRenderedFilesCheckbox.Size = new System.Drawing.Size(198, 24);
            this.usePreRenderedFilesCheckbox.TabIndex = 5;
            this.usePreRenderedFilesCheckbox.Text = "Use Pre-rendered Files";
            this.usePreRenderedFilesCheckbox.UseVisualStyleBackColor = true;
            this.usePreRenderedFilesCheckbox.Visible = false;
            // 
            // suppliesLabel
            // 
            this.suppliesLabel.AutoSize = true;
            this.suppliesLabel.Location = new System.Drawing.Point(7, 128);
            this.suppliesLabel.Name = "suppliesLabel";
            this.suppliesLabel.Size = new System.Drawing.Size(74, 20);
            this.suppliesLabel.TabIndex = 8;
            this.suppliesLabel.Text = "Supplies:";
            // 
            // salaryDollarsLabel
            // 
            this.salaryDollarsLabel.AutoSize = true;
            this.salaryDollarsLabel.Location = new System.Drawing.Point(7, 93);
            this.salaryDollarsLabel.Name = "salaryDollarsLabel";
            this.salaryDollarsLabel.Size = new System.Drawing.Size(110, 20);
            this.salaryDollarsLabel.TabIndex = 7;
            this.salaryDollarsLabel.Text = "Salary Dollars:";
            // 
            // salaryPercentageLabel
            // 
            this.salaryPercentageLabel.AutoSize = true;
            this.salaryPercentageLabel.Location = new System.Drawing.Point(7, 59);
            this.salaryPercentageLabel.Name = "salaryPercentageLabel";
            this.salaryPercentageLabel.Size = new System.Drawing.Size(143, 20);
            this.salaryPercentageLabel.TabIndex = 6;
            this.salaryPercentageLabel.Text = "Salary Percentage:";
            // 
            // salesPerManHourLabel
            // 
            this.salesPerManHourLabel.AutoSize = true;
            this.salesPerManHourLabel.Location = new System.Drawing.Point(7, 25);
            this.salesPerManHourLabel.Name = "salesPerManHourLabel";
            this.salesPerManHourLabel.Size = new System.Drawing.Size(155, 20);
            this.salesPerManHourLabel.TabIndex = 5;
            this.salesPerManHourLabel.Text = "Sales Per Man Hour:";
            // 
            // printPreviewButton
            // 
            this.printPreviewButton.Location = new System.Drawing.Point(32, 260);
            this.printPreviewButton.Name = "printPreviewButton";
            this.printPreviewButton.Size = new System.Drawing.Size(118, 42);
            this.printPreviewButton.TabIndex = 4;
            this.printPreviewButton.Text = "Print Preview";
            this.printPreviewButton.UseVisualStyleBackColor = true;
            this.printPreviewButton.Visible = false;
            // 
            // commentMainGroupBox
            // 
            this.commentMainGroupBox.Controls.Add(this.commentsTextBox);
            this.commentMainGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.commentMainGroupBox.Location = new System.Drawing.Point(4, 5);
            this.commentMainGroupBox.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.commentMainGroupBox.Name = "commentMainGroupBox";
            this.commentMainGroupBox.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.commentMainGroupBox.Size = new System.Drawing.Size(303, 206);
            this.commentMainGroupBox.TabIndex = 1;
            this.commentMainGroupBox.TabStop = false;
            this.commentMainGroupBox.Text = "Comments";
            // 
            // commentsTextBox
            // 
            this.commentsTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.commentsTextBox.Location = new System.Drawing.Point(4, 24);
            this.commentsTextBox.Multiline = true;
            this.commentsTextBox.Name = "commentsTextBox";
            this.commentsTextBox.ReadOnly = true;
            this.commentsTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.commentsTextBox.Size = new System.Drawing.Size(295, 177);
            this.commentsTextBox.TabIndex = 0;
            // 
            // grossProfitGroupBox
            // 
            this.grossProfitGroupBox.Controls.Add(this.grossProfitLessCostOfSales);
            this.grossProfitGroupBox.Controls.Add(this.generateReportButton);
            this.grossProfitGroupBox.Controls.Add(this.grossProfitTotalSales);
            this.grossProfitGroupBox.Controls.Add(this.grossProfitEstimatedWeeklyDeptmartmentExpenseLabel);
            this.grossProfitGroupBox.Controls.Add(this.perfectGrossProfitLabel);
            this.grossProfitGroupBox.Controls.Add(this.grossProfitDollarGrossProfitLabel);
            this.grossProfitGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grossProfitGroupBox.Location = new System.Drawing.Point(1269, 475);
            this.grossProfitGroupBox.Name = "grossProfitGroupBox";
            this.grossProfitGroupBox.Size = new System.Drawing.Size(311, 287);
            this.grossProfitGroupBox.TabIndex = 7;
            this.grossProfitGroupBox.TabStop = false;
            this.grossProfitGroupBox.Text = "Gross Profit";
            // 
            // grossProfitLessCostOfSales
            // 
            this.grossProfitLessCostOfSales.AutoSize = true;
            this.grossProfitLessCostOfSales.Location = new System.Drawing.Point(5, 57);
            this.grossProfitLessCostOfSales.Name = "grossProfitLessCostOfSales";
            this.grossProfitLessCostOfSales.Size = new System.Drawing.Size(150, 20);
            this.grossProfitLessCostOfSales.TabIndex = 1;
            this.grossProfitLessCostOfSales.Text = "Less Cost of Sales: ";
            // 
            // grossProfitTotalSales
            // 
            this.grossProfitTotalSales.AutoSize = true;
            this.grossProfitTotalSales.Location = new System.Drawing.Point(5, 30);
            this.grossProfitTotalSales.Name = "grossProfitTotalSales";
            this.grossProfitTotalSales.Size = new System.Drawing.Size(96, 20);
            this.grossProfitTotalSales.TabIndex = 0;
            this.grossProfitTotalSales.Text = "Total Sales: ";
            // 
            // grossProfitEstimatedWeeklyDeptmartmentExpenseLabel
            // 
            this.grossProfitEstimatedWeeklyDeptmartmentExpenseLabel.AutoSize = true;
            this.grossProfitEstimatedWeeklyDeptmartmentExpenseLabel.Location = new System.Drawing.Point(5, 140);
            this.grossProfitEstimatedWeeklyDeptmartmentExpenseLabel.Name = "grossProfitEstimatedWeeklyDeptmartmentExpenseLabel";
            this.grossProfitEstimatedWeeklyDeptmartmentExpenseLabel.Size = new System.Drawing.Size(168, 40);
            this.grossProfitEstimatedWeeklyDeptmartmentExpenseLabel.TabIndex = 4;
            this.grossProfitEstimatedWeeklyDeptmartmentExpenseLabel.Text = "Estimated Weekly \r\nDepartment Expense: ";
            // 
            // perfectGrossProfitLabel
            // 
            this.perfectGrossProfitLabel.AutoSize = true;
            this.perfectGrossProfitLabel.Location = new System.Drawing.Point(5, 112);
            this.perfectGrossProfitLabel.Name = "perfectGrossProfitLabel";
            this.perfectGrossProfitLabel.Size = new System.Drawing.Size(160, 20);
            this.perfectGrossProfitLabel.TabIndex = 3;
            this.perfectGrossProfitLabel.Text = "Percent Gross Profit: ";
            // 
            // grossProfitDollarGrossProfitLabel
            // 
            this.grossProfitDollarGrossProfitLabel.AutoSize = true;
            this.grossProfitDollarGrossProfitLabel.Location = new System.Drawing.Point(5, 85);
            this.grossProfitDollarGrossProfitLabel.Name = "grossProfitDollarGrossProfitLabel";
            this.grossProfitDollarGrossProfitLabel.Size = new System.Drawing.Size(146, 20);
            this.grossProfitDollarGrossProfitLabel.TabIndex = 2;
            this.grossProfitDollarGrossProfitLabel.Text = "Dollar Gross Profit: ";
            // 
            // checkIntegrityToolStripMenuItem
            // 
            this.checkIntegrityToolStripMenuItem.Name = "checkIntegrityToolStripMenuItem";
            this.checkIntegrityToolStripMenuItem.Size = new System.Drawing.Size(247, 30);
            this.checkIntegrityToolStripMenuItem.Text = "&Check Integrity";
            this.checkIntegrityToolStripMenuItem.Click += new System.EventHandler(this.checkIntegrityToolStripMenuItem_Click);
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(144F, 144F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(1583, 765);
            this.Controls.Add(this.mainTableLayoutPanel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "FrmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Advertising Profit Control";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.mainMenu.ResumeLayout(false);
            this.mainMenu.PerformLayout();
            this.mainTableLayoutPanel.ResumeLayout(false);
            this.mainTableLayoutPanel.PerformLayout();
            this.commentMainTableLayoutPanel.ResumeLayout(false);
            this.profitAnalysisMainGroupBox.ResumeLayout(false);
            this.profitAnalysisMainGroupBox.PerformLayout();
            this.weeklySalesGroupBox.ResumeLayout(false);
            this.weeklySalesGroupBox.PerformLayout();
            this.taxableGroupBox.ResumeLayout(false);
            this.taxableGroupBox.PerformLayout();
            this.dateTimeGroupBox.ResumeLayout(false);
            this.mainViewTabControl.ResumeLayout(false);
            this.projectionTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.projectionsDataGridView)).EndInit();
            this.inventoryTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.inventoryDataGridView)).EndInit();
            this.actualSalesTab.ResumeLayout(false);
            this.actualSalesMainLayoutPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.actualSalesDataGridView)).EndInit();
            this.suppliersTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.invoicesDataGridView)).EndInit();
            this.commentsAndAnalysisLayoutPanel.ResumeLayout(false);
            this.costAnalysisGroupBox.ResumeLayout(false);
            this.costAnalysisGroupBox.PerformLayout();
            this.commentMainGroupBox.ResumeLayout(false);
            this.commentMainGroupBox.PerformLayout();
            this.grossProfitGroupBox.ResumeLayout(false);
            this.grossProfitGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button generateReportButton;
        private System.Windows.Forms.MenuStrip mainMenu;
        private System.Windows.Forms.TableLayoutPanel mainTableLayoutPanel;
        private System.Windows.Forms.TableLayoutPanel commentMainTableLayoutPanel;
        private System.Windows.Forms.LinkLabel shrinkLinkLabel;
        private System.Windows.Forms.Label totalProfitReturnLabel;
        private System.Windows.Forms.Label totalProfitReturnFromRemaingLabel;
        private System.Windows.Forms.Label totalProfitFromAdItemsLabel;
        private System.Windows.Forms.Label remainingSalesLabel;
        private System.Windows.Forms.Label salesProducedLabel;
        private System.Windows.Forms.Label departmentSalesLabel;
        private System.Windows.Forms.Label grossProfitEstimatedWeeklyDeptmartmentExpenseLabel;
        private System.Windows.Forms.Label grossProfitDollarGrossProfitLabel;
        private System.Windows.Forms.Label perfectGrossProfitLabel;
        private System.Windows.Forms.Label grossProfitTotalSales;
        private System.Windows.Forms.Label grossProfitLessCostOfSales;
        private System.Windows.Forms.CheckBox usePreRenderedFilesCheckbox;
        private System.Windows.Forms.TableLayoutPanel commentsAndAnalysisLayoutPanel;
        private System.Windows.Forms.GroupBox commentMainGroupBox;
        private System.Windows.Forms.TextBox commentsTextBox;
        private System.Windows.Forms.ToolStripMenuItem fileMainMenu;
        private System.Windows.Forms.ToolStripMenuItem exitFileMainMenu;
        private System.Windows.Forms.ToolStripMenuItem recordsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addRecordsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem modifyRecordMainMenu;
        private System.Windows.Forms.ToolStripMenuItem toolsMainMenu;
        private System.Windows.Forms.ToolStripMenuItem adSpecialKeyWordsToolsMainMenu;
        private System.Windows.Forms.ToolStripMenuItem manageItemsToolsMainMenu;
        private System.Windows.Forms.ToolStripMenuItem helpMainMenu;
        private System.Windows.Forms.ToolStripMenuItem showHideConsoleHelpMainMenu;
        private System.Windows.Forms.ToolStripMenuItem dbVersionHelpMainMenu;
        private System.Windows.Forms.GroupBox profitAnalysisMainGroupBox;
        private System.Windows.Forms.GroupBox weeklySalesGroupBox;
        private System.Windows.Forms.Label saturdayWeeklySalesLabel;
        private System.Windows.Forms.Label totalWeeklySalesLabel;
        private System.Windows.Forms.Label thursdayWeeklySalesLabel;
        private System.Windows.Forms.Label fridayWeeklySalesLabel;
        private System.Windows.Forms.Label mondayWeeklySalesLabel;
        private System.Windows.Forms.Label tuesadayWeeklySalesLabel;
        private System.Windows.Forms.Label wednesdayWeeklySalesLabel;
        private System.Windows.Forms.Label sundayWeeklySalesLabel;
        private System.Windows.Forms.GroupBox taxableGroupBox;
        private System.Windows.Forms.Label mondayTaxableLabel;
        private System.Windows.Forms.Label tuesdayTaxableLabel;
        private System.Windows.Forms.Label saturdayTaxableLabel;
        private System.Windows.Forms.Label totalTaxableLabel;
        private System.Windows.Forms.Label fridayTaxableLabel;
        private System.Windows.Forms.Label thursdayTaxableLabel;
        private System.Windows.Forms.Label wednesdayTaxableLabel;
        private System.Windows.Forms.Label sundayTaxableLabel;
        private System.Windows.Forms.GroupBox dateTimeGroupBox;
        private System.Windows.Forms.MonthCalendar monthCalendar;
        private System.Windows.Forms.GroupBox costAnalysisGroupBox;
        private System.Windows.Forms.Label suppliesLabel;
        private System.Windows.Forms.Label salaryDollarsLabel;
        private System.Windows.Forms.Label salaryPercentageLabel;
        private System.Windows.Forms.Label salesPerManHourLabel;
        private System.Windows.Forms.Button printPreviewButton;
        private System.Windows.Forms.GroupBox grossProfitGroupBox;
        private System.Windows.Forms.Label errorLabel;
        private System.Windows.Forms.TabControl mainViewTabControl;
        private System.Windows.Forms.TabPage projectionTab;
        private System.Windows.Forms.DataGridView projectionsDataGridView;
        private System.Windows.Forms.TabPage inventoryTabPage;
        private System.Windows.Forms.DataGridView inventoryDataGridView;
        private System.Windows.Forms.TabPage actualSalesTab;
        private System.Windows.Forms.TableLayoutPanel actualSalesMainLayoutPanel;
        private System.Windows.Forms.DataGridView actualSalesDataGridView;
        private System.Windows.Forms.TabPage suppliersTabPage;
        private System.Windows.Forms.DataGridView invoicesDataGridView;
        private System.Windows.Forms.ToolStripMenuItem debugMainMenu;
        private System.Windows.Forms.ToolStripMenuItem clearRecordToolsMainMenu;
        private System.Windows.Forms.ToolStripMenuItem addRecordToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rawViewDebugMainMenu;
        private System.Windows.Forms.ToolStripMenuItem reportsMainMenu;
        private System.Windows.Forms.ToolStripMenuItem manageSuppliersToolsMainMenu;
        private System.Windows.Forms.ToolStripMenuItem clearCurrentRecordSelectedDateToolsMainMenu;
        private System.Windows.Forms.ToolStripMenuItem clearCurrentActiveYearTools;
        private System.Windows.Forms.ToolStripMenuItem examineLogsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem testToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem settingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem generateReportMenuItem;
        private System.Windows.Forms.ToolStripMenuItem backupRestoreToolsMainMenu;
        private System.Windows.Forms.ToolStripMenuItem checkIntegrityToolStripMenuItem;
    }
}
