using System.Drawing;
using System.Windows.Forms;

namespace AdvertsingProfitControl
{
    partial class NewModifyRecord
    {
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewModifyRecord));
            mainLayoutPanel = new TableLayoutPanel();
            mainMenuStrip = new MenuStrip();
            FileMainMenu = new ToolStripMenuItem();
            exitFileMainMenu = new ToolStripMenuItem();
            editMainMenu = new ToolStripMenuItem();
            createNewRecordEditMainMenu = new ToolStripMenuItem();
            helpMainMenu = new ToolStripMenuItem();
            showConsoleHelpMainMenu = new ToolStripMenuItem();
            examineLogsHelpMainMenu = new ToolStripMenuItem();
            mainTabControl = new TabControl();
            projectionTabPage = new TabPage();
            projectionsDataGridView = new RowValidatingDataGridView();
            inventoryTabPage = new TabPage();
            inventoryDataGridView = new RowValidatingDataGridView();
            actualSalesTabPage = new TabPage();
            actualSalesDataGridView = new RowValidatingDataGridView();
            invoicesTabPage = new TabPage();
            invoicesDataGridView = new RowValidatingDataGridView();
            debugTabPage = new TabPage();
            debugPanel = new Panel();
            generateCostAnalysisIdButton = new Button();
            generateTaxableIdButton = new Button();
            generateWeeklySalesIdButton = new Button();
            reminderLabel = new Label();
            generateCommentIdButton = new Button();
            isCostAnalysisDirtyCheckBox = new CheckBox();
            isTaxableDirtyCheckBox = new CheckBox();
            isWeeklySalesDirtyCheckBox = new CheckBox();
            isCommentDirtyCheckBox = new CheckBox();
            costAnalysisGroupBox = new GroupBox();
            suppliesTextBox = new TextBox();
            salaryPercentageTextBox = new TextBox();
            salaryDollarsTextBox = new TextBox();
            salesPerManHourLabel = new Label();
            salaryPercentageLabel = new Label();
            salesPerManHourTextBox = new TextBox();
            salaryDollarsLabel = new Label();
            suppliesLabel = new Label();
            tabControl1 = new TabControl();
            weeklySalesTabPage = new TabPage();
            mondayWeeklySalesTextBox = new TextBox();
            totalWeeklySalesTextBox = new TextBox();
            saturdayWeeklySalesTextBox = new TextBox();
            thursdayWeeklySalesTextBox = new TextBox();
            tuesdayWeeklySalesTextBox = new TextBox();
            mondayWeeklySalesLabel = new Label();
            thursdayWeeklySalesLabel = new Label();
            saturdayWeeklySalesLabel = new Label();
            sundayWeeklySalesTextBox = new TextBox();
            totalWeeklySalesLabel = new Label();
            fridayWeeklySalesLabel = new Label();
            wednesdayWeeklySalesLabel = new Label();
            tuesdayWeeklySalesLabel = new Label();
            fridayWeeklySalesTextBox = new TextBox();
            sundayWeeklySalesLabel = new Label();
            wednesdayWeeklySalesTextBox = new TextBox();
            taxableTabPage = new TabPage();
            totalTaxableTextBox = new TextBox();
            mondayTaxableTextBox = new TextBox();
            thursdayTaxableTextBox = new TextBox();
            tuesdayTaxableTextBox = new TextBox();
            fridayTaxableLabel = new Label();
            sundayTaxableLabel = new Label();
            thursdayTaxableLabel = new Label();
            wednesdayTaxableTextBox = new TextBox();
            fridayTaxableTextBox = new TextBox();
            mondayTaxableLabel = new Label();
            wednesdayTaxableLabel = new Label();
            totalTaxableLabel = new Label();
            saturdayTaxableLabel = new Label();
            sundayTaxableTextBox = new TextBox();
            tuesdayTaxableLabel = new Label();
            saturdayTaxableTextBox = new TextBox();
            commentsGroupBox = new GroupBox();
            commentsTextBox = new TextBox();
            dateGroupBox = new GroupBox();
            weekEndingCalendar = new MonthCalendar();
            dateTimeMaskedTextBoxPanel = new Panel();
            informationLabel = new Label();
            informationPanel = new Panel();
            errorLabel = new Label();
            addRecordButton = new Button();
            insertAdSepecialRowButton = new Button();
            mainLayoutPanel.SuspendLayout();
            mainMenuStrip.SuspendLayout();
            mainTabControl.SuspendLayout();
            projectionTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)projectionsDataGridView).BeginInit();
            inventoryTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)inventoryDataGridView).BeginInit();
            actualSalesTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)actualSalesDataGridView).BeginInit();
            invoicesTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)invoicesDataGridView).BeginInit();
            debugTabPage.SuspendLayout();
            debugPanel.SuspendLayout();
            costAnalysisGroupBox.SuspendLayout();
            tabControl1.SuspendLayout();
            weeklySalesTabPage.SuspendLayout();
            taxableTabPage.SuspendLayout();
            commentsGroupBox.SuspendLayout();
            dateGroupBox.SuspendLayout();
            dateTimeMaskedTextBoxPanel.SuspendLayout();
            informationPanel.SuspendLayout();
            SuspendLayout();
            // 
            // mainLayoutPanel
            // 
            mainLayoutPanel.ColumnCount = 4;
            mainLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            mainLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            mainLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            mainLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            mainLayoutPanel.Controls.Add(mainMenuStrip, 0, 0);
            mainLayoutPanel.Controls.Add(mainTabControl, 0, 1);
            mainLayoutPanel.Controls.Add(costAnalysisGroupBox, 3, 2);
            mainLayoutPanel.Controls.Add(tabControl1, 2, 2);
            mainLayoutPanel.Controls.Add(commentsGroupBox, 1, 2);
            mainLayoutPanel.Controls.Add(dateGroupBox, 0, 2);
            mainLayoutPanel.Controls.Add(dateTimeMaskedTextBoxPanel, 1, 3);
            mainLayoutPanel.Controls.Add(informationPanel, 3, 3);
            mainLayoutPanel.Dock = DockStyle.Fill;
            mainLayoutPanel.Location = new Point(0, 0);
            mainLayoutPanel.Margin = new Padding(4);
            mainLayoutPanel.Name = "mainLayoutPanel";
            mainLayoutPanel.RowCount = 4;
            mainLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
            mainLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 60F));
            mainLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 20F));
            mainLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 20F));
            mainLayoutPanel.Size = new Size(1821, 980);
            mainLayoutPanel.TabIndex = 1;
            // 
            // mainMenuStrip
            // 
            mainLayoutPanel.SetColumnSpan(mainMenuStrip, 4);
            mainMenuStrip.ImageScalingSize = new Size(24, 24);
            mainMenuStrip.Items.AddRange(new ToolStripItem[] { FileMainMenu, editMainMenu, helpMainMenu });
            mainMenuStrip.Location = new Point(0, 0);
            mainMenuStrip.Name = "mainMenuStrip";
            mainMenuStrip.Padding = new Padding(7, 2, 0, 2);
            mainMenuStrip.Size = new Size(1821, 35);
            mainMenuStrip.TabIndex = 0;
            mainMenuStrip.Text = "menuStrip1";
            // 
            // FileMainMenu
            // 
            FileMainMenu.DropDownItems.AddRange(new ToolStripItem[] { exitFileMainMenu });
            FileMainMenu.Name = "FileMainMenu";
            FileMainMenu.Size = new Size(56, 31);
            FileMainMenu.Text = "&File";
            // 
            // exitFileMainMenu
            // 
            exitFileMainMenu.Name = "exitFileMainMenu";
            exitFileMainMenu.Size = new Size(137, 34);
            exitFileMainMenu.Text = "E&xit";
            exitFileMainMenu.Click += (sender, e) => Close();
            // 
            // editMainMenu
            // 
            editMainMenu.DropDownItems.AddRange(new ToolStripItem[] { createNewRecordEditMainMenu });
            editMainMenu.Name = "editMainMenu";
            editMainMenu.Size = new Size(60, 31);
            editMainMenu.Text = "&Edit";
            // 
            // createNewRecordEditMainMenu
            // 
            createNewRecordEditMainMenu.Name = "createNewRecordEditMainMenu";
            createNewRecordEditMainMenu.Size = new Size(282, 34);
            createNewRecordEditMainMenu.Text = "&Create New Record";
            createNewRecordEditMainMenu.Click += CreateNewRecordEditMainMenuOnClick;
            // 
            // helpMainMenu
            // 
            helpMainMenu.DropDownItems.AddRange(new ToolStripItem[] { showConsoleHelpMainMenu, examineLogsHelpMainMenu });
            helpMainMenu.Name = "helpMainMenu";
            helpMainMenu.Size = new Size(68, 31);
            helpMainMenu.Text = "&Help";
            // 
            // showConsoleHelpMainMenu
            // 
            showConsoleHelpMainMenu.Name = "showConsoleHelpMainMenu";
            showConsoleHelpMainMenu.Size = new Size(285, 34);
            showConsoleHelpMainMenu.Text = "Sh&ow/Hide Console";
            showConsoleHelpMainMenu.Click += DisplayLogConsole;
            // 
            // examineLogsHelpMainMenu
            // 
            examineLogsHelpMainMenu.Name = "examineLogsHelpMainMenu";
            examineLogsHelpMainMenu.Size = new Size(285, 34);
            examineLogsHelpMainMenu.Text = "Examine &Logs";
            examineLogsHelpMainMenu.Click += ViewLogFiles;
            // 
            // mainTabControl
            // 
            mainLayoutPanel.SetColumnSpan(mainTabControl, 4);
            mainTabControl.Controls.Add(projectionTabPage);
            mainTabControl.Controls.Add(inventoryTabPage);
            mainTabControl.Controls.Add(actualSalesTabPage);
            mainTabControl.Controls.Add(invoicesTabPage);
            mainTabControl.Controls.Add(debugTabPage);
            mainTabControl.Dock = DockStyle.Fill;
            mainTabControl.Location = new Point(4, 39);
            mainTabControl.Margin = new Padding(4);
            mainTabControl.Name = "mainTabControl";
            mainTabControl.SelectedIndex = 0;
            mainTabControl.Size = new Size(1813, 559);
            mainTabControl.TabIndex = 1;
            mainTabControl.TabStop = false;
            // 
            // projectionTabPage
            // 
            projectionTabPage.Controls.Add(projectionsDataGridView);
            projectionTabPage.Location = new Point(4, 33);
            projectionTabPage.Margin = new Padding(4);
            projectionTabPage.Name = "projectionTabPage";
            projectionTabPage.Size = new Size(1805, 522);
            projectionTabPage.TabIndex = 0;
            projectionTabPage.Text = "Projected Sales";
            projectionTabPage.UseVisualStyleBackColor = true;
            // 
            // projectionsDataGridView
            // 
            projectionsDataGridView.AllowDrop = true;
            projectionsDataGridView.AllowUserToResizeRows = false;
            projectionsDataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            projectionsDataGridView.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            projectionsDataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            projectionsDataGridView.Dock = DockStyle.Fill;
            projectionsDataGridView.EnableHeadersVisualStyles = false;
            projectionsDataGridView.Location = new Point(0, 0);
            projectionsDataGridView.Margin = new Padding(4);
            projectionsDataGridView.MultiSelect = false;
            projectionsDataGridView.Name = "projectionsDataGridView";
            projectionsDataGridView.RowHeadersWidth = 70;
            projectionsDataGridView.RowTemplate.Height = 28;
            projectionsDataGridView.Size = new Size(1805, 522);
            projectionsDataGridView.TabIndex = 2;
            // 
            // inventoryTabPage
            // 
            inventoryTabPage.Controls.Add(inventoryDataGridView);
            inventoryTabPage.Location = new Point(4, 33);
            inventoryTabPage.Margin = new Padding(4);
            inventoryTabPage.Name = "inventoryTabPage";
            inventoryTabPage.Size = new Size(1805, 522);
            inventoryTabPage.TabIndex = 1;
            inventoryTabPage.Text = "Inventory";
            inventoryTabPage.UseVisualStyleBackColor = true;
            // 
            // inventoryDataGridView
            // 
            inventoryDataGridView.AllowDrop = true;
            inventoryDataGridView.AllowUserToResizeRows = false;
            inventoryDataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            inventoryDataGridView.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            inventoryDataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            inventoryDataGridView.Dock = DockStyle.Fill;
            inventoryDataGridView.EnableHeadersVisualStyles = false;
            inventoryDataGridView.Location = new Point(0, 0);
            inventoryDataGridView.Margin = new Padding(4);
            inventoryDataGridView.MultiSelect = false;
            inventoryDataGridView.Name = "inventoryDataGridView";
            inventoryDataGridView.RowHeadersWidth = 70;
            inventoryDataGridView.RowTemplate.Height = 28;
            inventoryDataGridView.Size = new Size(1805, 522);
            inventoryDataGridView.TabIndex = 1;
            // 
            // actualSalesTabPage
            // 
            actualSalesTabPage.Controls.Add(actualSalesDataGridView);
            actualSalesTabPage.Location = new Point(4, 33);
            actualSalesTabPage.Margin = new Padding(4);
            actualSalesTabPage.Name = "actualSalesTabPage";
            actualSalesTabPage.Size = new Size(1805, 522);
            actualSalesTabPage.TabIndex = 2;
            actualSalesTabPage.Text = "Actual Sales";
            actualSalesTabPage.UseVisualStyleBackColor = true;
            // 
            // actualSalesDataGridView
            // 
            actualSalesDataGridView.AllowDrop = true;
            actualSalesDataGridView.AllowUserToResizeRows = false;
            actualSalesDataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            actualSalesDataGridView.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            actualSalesDataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            actualSalesDataGridView.Dock = DockStyle.Fill;
            actualSalesDataGridView.EnableHeadersVisualStyles = false;
            actualSalesDataGridView.Location = new Point(0, 0);
            actualSalesDataGridView.Margin = new Padding(4);
            actualSalesDataGridView.MultiSelect = false;
            actualSalesDataGridView.Name = "actualSalesDataGridView";
            actualSalesDataGridView.RowHeadersWidth = 70;
            actualSalesDataGridView.RowTemplate.Height = 28;
            actualSalesDataGridView.Size = new Size(1805, 522);
            actualSalesDataGridView.TabIndex = 1;
            // 
            // invoicesTabPage
            // 
            invoicesTabPage.Controls.Add(invoicesDataGridView);
            invoicesTabPage.Location = new Point(4, 33);
            invoicesTabPage.Margin = new Padding(4);
            invoicesTabPage.Name = "invoicesTabPage";
            invoicesTabPage.Size = new Size(1805, 522);
            invoicesTabPage.TabIndex = 3;
            invoicesTabPage.Text = "Invoices";
            invoicesTabPage.UseVisualStyleBackColor = true;
            // 
            // invoicesDataGridView
            // 
            invoicesDataGridView.AllowDrop = true;
            invoicesDataGridView.AllowUserToResizeRows = false;
            invoicesDataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            invoicesDataGridView.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            invoicesDataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            invoicesDataGridView.Dock = DockStyle.Fill;
            invoicesDataGridView.EnableHeadersVisualStyles = false;
            invoicesDataGridView.Location = new Point(0, 0);
            invoicesDataGridView.Margin = new Padding(4);
            invoicesDataGridView.MultiSelect = false;
            invoicesDataGridView.Name = "invoicesDataGridView";
            invoicesDataGridView.RowHeadersWidth = 70;
            invoicesDataGridView.RowTemplate.Height = 28;
            invoicesDataGridView.Size = new Size(1805, 522);
            invoicesDataGridView.TabIndex = 1;
            // 
            // debugTabPage
            // 
            debugTabPage.Controls.Add(debugPanel);
            debugTabPage.Location = new Point(4, 33);
            debugTabPage.Name = "debugTabPage";
            debugTabPage.Padding = new Padding(3);
            debugTabPage.Size = new Size(1805, 522);
            debugTabPage.TabIndex = 4;
            debugTabPage.Text = "DEBUG";
            debugTabPage.UseVisualStyleBackColor = true;
            // 
            // debugPanel
            // 
            debugPanel.Controls.Add(generateCostAnalysisIdButton);
            debugPanel.Controls.Add(generateTaxableIdButton);
            debugPanel.Controls.Add(generateWeeklySalesIdButton);
            debugPanel.Controls.Add(reminderLabel);
            debugPanel.Controls.Add(generateCommentIdButton);
            debugPanel.Controls.Add(isCostAnalysisDirtyCheckBox);
            debugPanel.Controls.Add(isTaxableDirtyCheckBox);
            debugPanel.Controls.Add(isWeeklySalesDirtyCheckBox);
            debugPanel.Controls.Add(isCommentDirtyCheckBox);
            debugPanel.Dock = DockStyle.Fill;
            debugPanel.Location = new Point(3, 3);
            debugPanel.Name = "debugPanel";
            debugPanel.Size = new Size(1799, 516);
            debugPanel.TabIndex = 0;
            // 
            // generateCostAnalysisIdButton
            // 
            generateCostAnalysisIdButton.Location = new Point(931, 283);
            generateCostAnalysisIdButton.Name = "generateCostAnalysisIdButton";
            generateCostAnalysisIdButton.Size = new Size(299, 62);
            generateCostAnalysisIdButton.TabIndex = 8;
            generateCostAnalysisIdButton.Text = "Create / Clear Cost Analysis ID";
            generateCostAnalysisIdButton.UseVisualStyleBackColor = true;
            // 
            // generateTaxableIdButton
            // 
            generateTaxableIdButton.Location = new Point(638, 283);
            generateTaxableIdButton.Name = "generateTaxableIdButton";
            generateTaxableIdButton.Size = new Size(286, 62);
            generateTaxableIdButton.TabIndex = 7;
            generateTaxableIdButton.Text = "Create / Clear Taxable ID";
            generateTaxableIdButton.UseVisualStyleBackColor = true;
            // 
            // generateWeeklySalesIdButton
            // 
            generateWeeklySalesIdButton.Location = new Point(346, 283);
            generateWeeklySalesIdButton.Name = "generateWeeklySalesIdButton";
            generateWeeklySalesIdButton.Size = new Size(286, 62);
            generateWeeklySalesIdButton.TabIndex = 6;
            generateWeeklySalesIdButton.Text = "Create / Clear Weekly Sales ID";
            generateWeeklySalesIdButton.UseVisualStyleBackColor = true;
            // 
            // reminderLabel
            // 
            reminderLabel.AutoSize = true;
            reminderLabel.Location = new Point(82, 94);
            reminderLabel.Name = "reminderLabel";
            reminderLabel.Size = new Size(659, 25);
            reminderLabel.TabIndex = 5;
            reminderLabel.Text = "These checkboxes Tag properties hold the ID for their respective elements.";
            // 
            // generateCommentIdButton
            // 
            generateCommentIdButton.Location = new Point(54, 283);
            generateCommentIdButton.Name = "generateCommentIdButton";
            generateCommentIdButton.Size = new Size(286, 62);
            generateCommentIdButton.TabIndex = 4;
            generateCommentIdButton.Text = "Create / Clear Comments ID";
            generateCommentIdButton.UseVisualStyleBackColor = true;
            // 
            // isCostAnalysisDirtyCheckBox
            // 
            isCostAnalysisDirtyCheckBox.AutoSize = true;
            isCostAnalysisDirtyCheckBox.Location = new Point(87, 227);
            isCostAnalysisDirtyCheckBox.Name = "isCostAnalysisDirtyCheckBox";
            isCostAnalysisDirtyCheckBox.Size = new Size(207, 29);
            isCostAnalysisDirtyCheckBox.TabIndex = 3;
            isCostAnalysisDirtyCheckBox.Text = "IsCostAnalysisDirty";
            isCostAnalysisDirtyCheckBox.UseVisualStyleBackColor = true;
            // 
            // isTaxableDirtyCheckBox
            // 
            isTaxableDirtyCheckBox.AutoSize = true;
            isTaxableDirtyCheckBox.Location = new Point(87, 192);
            isTaxableDirtyCheckBox.Name = "isTaxableDirtyCheckBox";
            isTaxableDirtyCheckBox.Size = new Size(163, 29);
            isTaxableDirtyCheckBox.TabIndex = 2;
            isTaxableDirtyCheckBox.Text = "IsTaxableDirty";
            isTaxableDirtyCheckBox.UseVisualStyleBackColor = true;
            // 
            // isWeeklySalesDirtyCheckBox
            // 
            isWeeklySalesDirtyCheckBox.AutoSize = true;
            isWeeklySalesDirtyCheckBox.Location = new Point(87, 157);
            isWeeklySalesDirtyCheckBox.Name = "isWeeklySalesDirtyCheckBox";
            isWeeklySalesDirtyCheckBox.Size = new Size(208, 29);
            isWeeklySalesDirtyCheckBox.TabIndex = 1;
            isWeeklySalesDirtyCheckBox.Text = "IsWeeklySalesDirty";
            isWeeklySalesDirtyCheckBox.UseVisualStyleBackColor = true;
            // 
            // isCommentDirtyCheckBox
            // 
            isCommentDirtyCheckBox.AutoSize = true;
            isCommentDirtyCheckBox.Location = new Point(87, 122);
            isCommentDirtyCheckBox.Name = "isCommentDirtyCheckBox";
            isCommentDirtyCheckBox.Size = new Size(177, 29);
            isCommentDirtyCheckBox.TabIndex = 0;
            isCommentDirtyCheckBox.Text = "IsCommentDirty";
            isCommentDirtyCheckBox.UseVisualStyleBackColor = true;
            // 
            // costAnalysisGroupBox
            // 
            costAnalysisGroupBox.Controls.Add(suppliesTextBox);
            costAnalysisGroupBox.Controls.Add(salaryPercentageTextBox);
            costAnalysisGroupBox.Controls.Add(salaryDollarsTextBox);
            costAnalysisGroupBox.Controls.Add(salesPerManHourLabel);
            costAnalysisGroupBox.Controls.Add(salaryPercentageLabel);
            costAnalysisGroupBox.Controls.Add(salesPerManHourTextBox);
            costAnalysisGroupBox.Controls.Add(salaryDollarsLabel);
            costAnalysisGroupBox.Controls.Add(suppliesLabel);
            costAnalysisGroupBox.Dock = DockStyle.Fill;
            costAnalysisGroupBox.Location = new Point(1368, 605);
            costAnalysisGroupBox.Name = "costAnalysisGroupBox";
            costAnalysisGroupBox.Size = new Size(450, 183);
            costAnalysisGroupBox.TabIndex = 6;
            costAnalysisGroupBox.TabStop = false;
            costAnalysisGroupBox.Text = "Cost Analysis";
            // 
            // suppliesTextBox
            // 
            suppliesTextBox.Location = new Point(203, 139);
            suppliesTextBox.Name = "suppliesTextBox";
            suppliesTextBox.Size = new Size(199, 29);
            suppliesTextBox.TabIndex = 25;
            // 
            // salaryPercentageTextBox
            // 
            salaryPercentageTextBox.Location = new Point(203, 69);
            salaryPercentageTextBox.Name = "salaryPercentageTextBox";
            salaryPercentageTextBox.Size = new Size(199, 29);
            salaryPercentageTextBox.TabIndex = 23;
            // 
            // salaryDollarsTextBox
            // 
            salaryDollarsTextBox.Location = new Point(203, 104);
            salaryDollarsTextBox.Name = "salaryDollarsTextBox";
            salaryDollarsTextBox.Size = new Size(199, 29);
            salaryDollarsTextBox.TabIndex = 24;
            // 
            // salesPerManHourLabel
            // 
            salesPerManHourLabel.AutoSize = true;
            salesPerManHourLabel.Location = new Point(3, 34);
            salesPerManHourLabel.Name = "salesPerManHourLabel";
            salesPerManHourLabel.Size = new Size(194, 25);
            salesPerManHourLabel.TabIndex = 0;
            salesPerManHourLabel.Text = "Sales Per Man Hour:";
            // 
            // salaryPercentageLabel
            // 
            salaryPercentageLabel.AutoSize = true;
            salaryPercentageLabel.Location = new Point(18, 69);
            salaryPercentageLabel.Name = "salaryPercentageLabel";
            salaryPercentageLabel.Size = new Size(179, 25);
            salaryPercentageLabel.TabIndex = 1;
            salaryPercentageLabel.Text = "Salary Percentage:";
            // 
            // salesPerManHourTextBox
            // 
            salesPerManHourTextBox.Location = new Point(203, 34);
            salesPerManHourTextBox.Name = "salesPerManHourTextBox";
            salesPerManHourTextBox.Size = new Size(199, 29);
            salesPerManHourTextBox.TabIndex = 22;
            // 
            // salaryDollarsLabel
            // 
            salaryDollarsLabel.AutoSize = true;
            salaryDollarsLabel.Location = new Point(58, 104);
            salaryDollarsLabel.Name = "salaryDollarsLabel";
            salaryDollarsLabel.Size = new Size(139, 25);
            salaryDollarsLabel.TabIndex = 2;
            salaryDollarsLabel.Text = "Salary Dollars:";
            // 
            // suppliesLabel
            // 
            suppliesLabel.AutoSize = true;
            suppliesLabel.Location = new Point(103, 139);
            suppliesLabel.Name = "suppliesLabel";
            suppliesLabel.Size = new Size(94, 25);
            suppliesLabel.TabIndex = 3;
            suppliesLabel.Text = "Supplies:";
            // 
            // tabControl1
            // 
            tabControl1.Controls.Add(weeklySalesTabPage);
            tabControl1.Controls.Add(taxableTabPage);
            tabControl1.Dock = DockStyle.Fill;
            tabControl1.Location = new Point(910, 602);
            tabControl1.Margin = new Padding(0);
            tabControl1.Multiline = true;
            tabControl1.Name = "tabControl1";
            tabControl1.Padding = new Point(0, 0);
            mainLayoutPanel.SetRowSpan(tabControl1, 2);
            tabControl1.SelectedIndex = 0;
            tabControl1.Size = new Size(455, 378);
            tabControl1.TabIndex = 5;
            // 
            // weeklySalesTabPage
            // 
            weeklySalesTabPage.BackColor = SystemColors.ControlLight;
            weeklySalesTabPage.Controls.Add(mondayWeeklySalesTextBox);
            weeklySalesTabPage.Controls.Add(totalWeeklySalesTextBox);
            weeklySalesTabPage.Controls.Add(saturdayWeeklySalesTextBox);
            weeklySalesTabPage.Controls.Add(thursdayWeeklySalesTextBox);
            weeklySalesTabPage.Controls.Add(tuesdayWeeklySalesTextBox);
            weeklySalesTabPage.Controls.Add(mondayWeeklySalesLabel);
            weeklySalesTabPage.Controls.Add(thursdayWeeklySalesLabel);
            weeklySalesTabPage.Controls.Add(saturdayWeeklySalesLabel);
            weeklySalesTabPage.Controls.Add(sundayWeeklySalesTextBox);
            weeklySalesTabPage.Controls.Add(totalWeeklySalesLabel);
            weeklySalesTabPage.Controls.Add(fridayWeeklySalesLabel);
            weeklySalesTabPage.Controls.Add(wednesdayWeeklySalesLabel);
            weeklySalesTabPage.Controls.Add(tuesdayWeeklySalesLabel);
            weeklySalesTabPage.Controls.Add(fridayWeeklySalesTextBox);
            weeklySalesTabPage.Controls.Add(sundayWeeklySalesLabel);
            weeklySalesTabPage.Controls.Add(wednesdayWeeklySalesTextBox);
            weeklySalesTabPage.Location = new Point(4, 33);
            weeklySalesTabPage.Name = "weeklySalesTabPage";
            weeklySalesTabPage.Padding = new Padding(3);
            weeklySalesTabPage.Size = new Size(447, 341);
            weeklySalesTabPage.TabIndex = 0;
            weeklySalesTabPage.Text = "Weekly Sales";
            // 
            // mondayWeeklySalesTextBox
            // 
            mondayWeeklySalesTextBox.Location = new Point(135, 46);
            mondayWeeklySalesTextBox.Name = "mondayWeeklySalesTextBox";
            mondayWeeklySalesTextBox.Size = new Size(274, 29);
            mondayWeeklySalesTextBox.TabIndex = 7;
            // 
            // totalWeeklySalesTextBox
            // 
            totalWeeklySalesTextBox.Location = new Point(134, 299);
            totalWeeklySalesTextBox.Name = "totalWeeklySalesTextBox";
            totalWeeklySalesTextBox.Size = new Size(274, 29);
            totalWeeklySalesTextBox.TabIndex = 13;
            // 
            // saturdayWeeklySalesTextBox
            // 
            saturdayWeeklySalesTextBox.Location = new Point(135, 256);
            saturdayWeeklySalesTextBox.Name = "saturdayWeeklySalesTextBox";
            saturdayWeeklySalesTextBox.Size = new Size(274, 29);
            saturdayWeeklySalesTextBox.TabIndex = 12;
            // 
            // thursdayWeeklySalesTextBox
            // 
            thursdayWeeklySalesTextBox.Location = new Point(135, 172);
            thursdayWeeklySalesTextBox.Name = "thursdayWeeklySalesTextBox";
            thursdayWeeklySalesTextBox.Size = new Size(274, 29);
            thursdayWeeklySalesTextBox.TabIndex = 10;
            // 
            // tuesdayWeeklySalesTextBox
            // 
            tuesdayWeeklySalesTextBox.Location = new Point(135, 88);
            tuesdayWeeklySalesTextBox.Name = "tuesdayWeeklySalesTextBox";
            tuesdayWeeklySalesTextBox.Size = new Size(274, 29);
            tuesdayWeeklySalesTextBox.TabIndex = 8;
            // 
            // mondayWeeklySalesLabel
            // 
            mondayWeeklySalesLabel.AutoSize = true;
            mondayWeeklySalesLabel.Location = new Point(11, 49);
            mondayWeeklySalesLabel.Name = "mondayWeeklySalesLabel";
            mondayWeeklySalesLabel.Size = new Size(89, 25);
            mondayWeeklySalesLabel.TabIndex = 1;
            mondayWeeklySalesLabel.Text = "Monday:";
            // 
            // thursdayWeeklySalesLabel
            // 
            thursdayWeeklySalesLabel.AutoSize = true;
            thursdayWeeklySalesLabel.Location = new Point(11, 175);
            thursdayWeeklySalesLabel.Name = "thursdayWeeklySalesLabel";
            thursdayWeeklySalesLabel.Size = new Size(101, 25);
            thursdayWeeklySalesLabel.TabIndex = 4;
            thursdayWeeklySalesLabel.Text = "Thursday:";
            // 
            // saturdayWeeklySalesLabel
            // 
            saturdayWeeklySalesLabel.AutoSize = true;
            saturdayWeeklySalesLabel.Location = new Point(11, 259);
            saturdayWeeklySalesLabel.Name = "saturdayWeeklySalesLabel";
            saturdayWeeklySalesLabel.Size = new Size(97, 25);
            saturdayWeeklySalesLabel.TabIndex = 6;
            saturdayWeeklySalesLabel.Text = "Saturday:";
            // 
            // sundayWeeklySalesTextBox
            // 
            sundayWeeklySalesTextBox.Location = new Point(135, 4);
            sundayWeeklySalesTextBox.Name = "sundayWeeklySalesTextBox";
            sundayWeeklySalesTextBox.Size = new Size(274, 29);
            sundayWeeklySalesTextBox.TabIndex = 6;
            // 
            // totalWeeklySalesLabel
            // 
            totalWeeklySalesLabel.AutoSize = true;
            totalWeeklySalesLabel.Location = new Point(11, 301);
            totalWeeklySalesLabel.Name = "totalWeeklySalesLabel";
            totalWeeklySalesLabel.Size = new Size(117, 25);
            totalWeeklySalesLabel.TabIndex = 7;
            totalWeeklySalesLabel.Text = "Total Sales:";
            // 
            // fridayWeeklySalesLabel
            // 
            fridayWeeklySalesLabel.AutoSize = true;
            fridayWeeklySalesLabel.Location = new Point(11, 217);
            fridayWeeklySalesLabel.Name = "fridayWeeklySalesLabel";
            fridayWeeklySalesLabel.Size = new Size(72, 25);
            fridayWeeklySalesLabel.TabIndex = 5;
            fridayWeeklySalesLabel.Text = "Friday:";
            // 
            // wednesdayWeeklySalesLabel
            // 
            wednesdayWeeklySalesLabel.AutoSize = true;
            wednesdayWeeklySalesLabel.Location = new Point(11, 133);
            wednesdayWeeklySalesLabel.Name = "wednesdayWeeklySalesLabel";
            wednesdayWeeklySalesLabel.Size = new Size(124, 25);
            wednesdayWeeklySalesLabel.TabIndex = 3;
            wednesdayWeeklySalesLabel.Text = "Wednesday:";
            // 
            // tuesdayWeeklySalesLabel
            // 
            tuesdayWeeklySalesLabel.AutoSize = true;
            tuesdayWeeklySalesLabel.Location = new Point(11, 91);
            tuesdayWeeklySalesLabel.Name = "tuesdayWeeklySalesLabel";
            tuesdayWeeklySalesLabel.Size = new Size(95, 25);
            tuesdayWeeklySalesLabel.TabIndex = 2;
            tuesdayWeeklySalesLabel.Text = "Tuesday:";
            // 
            // fridayWeeklySalesTextBox
            // 
            fridayWeeklySalesTextBox.Location = new Point(135, 214);
            fridayWeeklySalesTextBox.Name = "fridayWeeklySalesTextBox";
            fridayWeeklySalesTextBox.Size = new Size(274, 29);
            fridayWeeklySalesTextBox.TabIndex = 11;
            // 
            // sundayWeeklySalesLabel
            // 
            sundayWeeklySalesLabel.AutoSize = true;
            sundayWeeklySalesLabel.Location = new Point(11, 7);
            sundayWeeklySalesLabel.Name = "sundayWeeklySalesLabel";
            sundayWeeklySalesLabel.Size = new Size(86, 25);
            sundayWeeklySalesLabel.TabIndex = 0;
            sundayWeeklySalesLabel.Text = "Sunday:";
            // 
            // wednesdayWeeklySalesTextBox
            // 
            wednesdayWeeklySalesTextBox.Location = new Point(135, 130);
            wednesdayWeeklySalesTextBox.Name = "wednesdayWeeklySalesTextBox";
            wednesdayWeeklySalesTextBox.Size = new Size(274, 29);
            wednesdayWeeklySalesTextBox.TabIndex = 9;
            // 
            // taxableTabPage
            // 
            taxableTabPage.BackColor = SystemColors.ControlLight;
            taxableTabPage.Controls.Add(totalTaxableTextBox);
            taxableTabPage.Controls.Add(mondayTaxableTextBox);
            taxableTabPage.Controls.Add(thursdayTaxableTextBox);
            taxableTabPage.Controls.Add(tuesdayTaxableTextBox);
            taxableTabPage.Controls.Add(fridayTaxableLabel);
            taxableTabPage.Controls.Add(sundayTaxableLabel);
            taxableTabPage.Controls.Add(thursdayTaxableLabel);
            taxableTabPage.Controls.Add(wednesdayTaxableTextBox);
            taxableTabPage.Controls.Add(fridayTaxableTextBox);
            taxableTabPage.Controls.Add(mondayTaxableLabel);
            taxableTabPage.Controls.Add(wednesdayTaxableLabel);
            taxableTabPage.Controls.Add(totalTaxableLabel);
            taxableTabPage.Controls.Add(saturdayTaxableLabel);
            taxableTabPage.Controls.Add(sundayTaxableTextBox);
            taxableTabPage.Controls.Add(tuesdayTaxableLabel);
            taxableTabPage.Controls.Add(saturdayTaxableTextBox);
            taxableTabPage.Location = new Point(4, 33);
            taxableTabPage.Name = "taxableTabPage";
            taxableTabPage.Padding = new Padding(3);
            taxableTabPage.Size = new Size(447, 341);
            taxableTabPage.TabIndex = 1;
            taxableTabPage.Text = "Taxable";
            // 
            // totalTaxableTextBox
            // 
            totalTaxableTextBox.Location = new Point(145, 299);
            totalTaxableTextBox.Name = "totalTaxableTextBox";
            totalTaxableTextBox.Size = new Size(263, 29);
            totalTaxableTextBox.TabIndex = 21;
            // 
            // mondayTaxableTextBox
            // 
            mondayTaxableTextBox.Location = new Point(145, 47);
            mondayTaxableTextBox.Name = "mondayTaxableTextBox";
            mondayTaxableTextBox.Size = new Size(263, 29);
            mondayTaxableTextBox.TabIndex = 15;
            // 
            // thursdayTaxableTextBox
            // 
            thursdayTaxableTextBox.Location = new Point(145, 173);
            thursdayTaxableTextBox.Name = "thursdayTaxableTextBox";
            thursdayTaxableTextBox.Size = new Size(263, 29);
            thursdayTaxableTextBox.TabIndex = 18;
            // 
            // tuesdayTaxableTextBox
            // 
            tuesdayTaxableTextBox.Location = new Point(145, 90);
            tuesdayTaxableTextBox.Name = "tuesdayTaxableTextBox";
            tuesdayTaxableTextBox.Size = new Size(263, 29);
            tuesdayTaxableTextBox.TabIndex = 16;
            // 
            // fridayTaxableLabel
            // 
            fridayTaxableLabel.AutoSize = true;
            fridayTaxableLabel.Location = new Point(11, 219);
            fridayTaxableLabel.Name = "fridayTaxableLabel";
            fridayTaxableLabel.Size = new Size(72, 25);
            fridayTaxableLabel.TabIndex = 13;
            fridayTaxableLabel.Text = "Friday:";
            // 
            // sundayTaxableLabel
            // 
            sundayTaxableLabel.AutoSize = true;
            sundayTaxableLabel.Location = new Point(11, 9);
            sundayTaxableLabel.Name = "sundayTaxableLabel";
            sundayTaxableLabel.Size = new Size(86, 25);
            sundayTaxableLabel.TabIndex = 8;
            sundayTaxableLabel.Text = "Sunday:";
            // 
            // thursdayTaxableLabel
            // 
            thursdayTaxableLabel.AutoSize = true;
            thursdayTaxableLabel.Location = new Point(11, 177);
            thursdayTaxableLabel.Name = "thursdayTaxableLabel";
            thursdayTaxableLabel.Size = new Size(101, 25);
            thursdayTaxableLabel.TabIndex = 12;
            thursdayTaxableLabel.Text = "Thursday:";
            // 
            // wednesdayTaxableTextBox
            // 
            wednesdayTaxableTextBox.Location = new Point(145, 132);
            wednesdayTaxableTextBox.Name = "wednesdayTaxableTextBox";
            wednesdayTaxableTextBox.Size = new Size(263, 29);
            wednesdayTaxableTextBox.TabIndex = 17;
            // 
            // fridayTaxableTextBox
            // 
            fridayTaxableTextBox.Location = new Point(145, 216);
            fridayTaxableTextBox.Name = "fridayTaxableTextBox";
            fridayTaxableTextBox.Size = new Size(263, 29);
            fridayTaxableTextBox.TabIndex = 19;
            // 
            // mondayTaxableLabel
            // 
            mondayTaxableLabel.AutoSize = true;
            mondayTaxableLabel.Location = new Point(11, 51);
            mondayTaxableLabel.Name = "mondayTaxableLabel";
            mondayTaxableLabel.Size = new Size(89, 25);
            mondayTaxableLabel.TabIndex = 9;
            mondayTaxableLabel.Text = "Monday:";
            // 
            // wednesdayTaxableLabel
            // 
            wednesdayTaxableLabel.AutoSize = true;
            wednesdayTaxableLabel.Location = new Point(11, 135);
            wednesdayTaxableLabel.Name = "wednesdayTaxableLabel";
            wednesdayTaxableLabel.Size = new Size(124, 25);
            wednesdayTaxableLabel.TabIndex = 11;
            wednesdayTaxableLabel.Text = "Wednesday:";
            // 
            // totalTaxableLabel
            // 
            totalTaxableLabel.AutoSize = true;
            totalTaxableLabel.Location = new Point(11, 303);
            totalTaxableLabel.Name = "totalTaxableLabel";
            totalTaxableLabel.Size = new Size(138, 25);
            totalTaxableLabel.TabIndex = 15;
            totalTaxableLabel.Text = "Total Taxable:";
            // 
            // saturdayTaxableLabel
            // 
            saturdayTaxableLabel.AutoSize = true;
            saturdayTaxableLabel.Location = new Point(11, 261);
            saturdayTaxableLabel.Name = "saturdayTaxableLabel";
            saturdayTaxableLabel.Size = new Size(97, 25);
            saturdayTaxableLabel.TabIndex = 14;
            saturdayTaxableLabel.Text = "Saturday:";
            // 
            // sundayTaxableTextBox
            // 
            sundayTaxableTextBox.Location = new Point(145, 5);
            sundayTaxableTextBox.Name = "sundayTaxableTextBox";
            sundayTaxableTextBox.Size = new Size(263, 29);
            sundayTaxableTextBox.TabIndex = 14;
            // 
            // tuesdayTaxableLabel
            // 
            tuesdayTaxableLabel.AutoSize = true;
            tuesdayTaxableLabel.Location = new Point(11, 93);
            tuesdayTaxableLabel.Name = "tuesdayTaxableLabel";
            tuesdayTaxableLabel.Size = new Size(95, 25);
            tuesdayTaxableLabel.TabIndex = 10;
            tuesdayTaxableLabel.Text = "Tuesday:";
            // 
            // saturdayTaxableTextBox
            // 
            saturdayTaxableTextBox.Location = new Point(145, 258);
            saturdayTaxableTextBox.Name = "saturdayTaxableTextBox";
            saturdayTaxableTextBox.Size = new Size(263, 29);
            saturdayTaxableTextBox.TabIndex = 20;
            // 
            // commentsGroupBox
            // 
            commentsGroupBox.BackColor = SystemColors.Control;
            commentsGroupBox.Controls.Add(commentsTextBox);
            commentsGroupBox.Dock = DockStyle.Fill;
            commentsGroupBox.Location = new Point(459, 606);
            commentsGroupBox.Margin = new Padding(4);
            commentsGroupBox.Name = "commentsGroupBox";
            commentsGroupBox.Padding = new Padding(4);
            commentsGroupBox.Size = new Size(447, 181);
            commentsGroupBox.TabIndex = 2;
            commentsGroupBox.TabStop = false;
            commentsGroupBox.Text = "Comments";
            // 
            // commentsTextBox
            // 
            commentsTextBox.Dock = DockStyle.Fill;
            commentsTextBox.Location = new Point(4, 26);
            commentsTextBox.MaxLength = 256;
            commentsTextBox.Multiline = true;
            commentsTextBox.Name = "commentsTextBox";
            commentsTextBox.ScrollBars = ScrollBars.Vertical;
            commentsTextBox.Size = new Size(439, 151);
            commentsTextBox.TabIndex = 4;
            // 
            // dateGroupBox
            // 
            dateGroupBox.Controls.Add(weekEndingCalendar);
            dateGroupBox.Dock = DockStyle.Fill;
            dateGroupBox.Location = new Point(3, 605);
            dateGroupBox.Name = "dateGroupBox";
            mainLayoutPanel.SetRowSpan(dateGroupBox, 2);
            dateGroupBox.Size = new Size(449, 372);
            dateGroupBox.TabIndex = 24;
            dateGroupBox.TabStop = false;
            dateGroupBox.Text = "Week Ending Date";
            // 
            // weekEndingCalendar
            // 
            weekEndingCalendar.BackColor = SystemColors.ControlLight;
            weekEndingCalendar.FirstDayOfWeek = Day.Sunday;
            weekEndingCalendar.Location = new Point(48, 34);
            weekEndingCalendar.MaxSelectionCount = 1;
            weekEndingCalendar.Name = "weekEndingCalendar";
            weekEndingCalendar.ShowTodayCircle = false;
            weekEndingCalendar.TabIndex = 2;
            weekEndingCalendar.TabStop = false;
            // 
            // dateTimeMaskedTextBoxPanel
            // 
            dateTimeMaskedTextBoxPanel.Controls.Add(informationLabel);
            dateTimeMaskedTextBoxPanel.Dock = DockStyle.Fill;
            dateTimeMaskedTextBoxPanel.Location = new Point(458, 794);
            dateTimeMaskedTextBoxPanel.Name = "dateTimeMaskedTextBoxPanel";
            dateTimeMaskedTextBoxPanel.Size = new Size(449, 183);
            dateTimeMaskedTextBoxPanel.TabIndex = 1;
            // 
            // informationLabel
            // 
            informationLabel.AutoSize = true;
            informationLabel.Location = new Point(0, 7);
            informationLabel.Name = "informationLabel";
            informationLabel.Size = new Size(0, 25);
            informationLabel.TabIndex = 27;
            // 
            // informationPanel
            // 
            informationPanel.Controls.Add(insertAdSepecialRowButton);
            informationPanel.Controls.Add(errorLabel);
            informationPanel.Controls.Add(addRecordButton);
            informationPanel.Dock = DockStyle.Fill;
            informationPanel.Location = new Point(1368, 794);
            informationPanel.Name = "informationPanel";
            informationPanel.Size = new Size(450, 183);
            informationPanel.TabIndex = 25;
            // 
            // errorLabel
            // 
            errorLabel.AutoSize = true;
            errorLabel.ForeColor = Color.Maroon;
            errorLabel.Location = new Point(-1, 7);
            errorLabel.Name = "errorLabel";
            errorLabel.Size = new Size(0, 25);
            errorLabel.TabIndex = 28;
            // 
            // addRecordButton
            // 
            addRecordButton.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right);
            addRecordButton.Location = new Point(274, 133);
            addRecordButton.Name = "addRecordButton";
            addRecordButton.Size = new Size(167, 41);
            addRecordButton.TabIndex = 26;
            addRecordButton.Text = "Update Record";
            addRecordButton.UseVisualStyleBackColor = true;
            addRecordButton.Click += SaveRecordOnAddRecordButtonClick;
            // 
            // insertAdSepecialRowButton
            // 
            insertAdSepecialRowButton.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left);
            insertAdSepecialRowButton.Location = new Point(8, 133);
            insertAdSepecialRowButton.Name = "insertAdSepecialRowButton";
            insertAdSepecialRowButton.Size = new Size(167, 41);
            insertAdSepecialRowButton.TabIndex = 29;
            insertAdSepecialRowButton.Text = "Insert Ad Row";
            insertAdSepecialRowButton.UseVisualStyleBackColor = true;
            insertAdSepecialRowButton.Visible = false;
            // 
            // NewModifyRecord
            // 
            AutoScaleDimensions = new SizeF(11F, 24F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1821, 980);
            Controls.Add(mainLayoutPanel);
            Icon = (Icon)resources.GetObject("$this.Icon");
            MinimumSize = new Size(1000, 1000);
            Name = "NewModifyRecord";
            Text = "Modify Record";
            WindowState = FormWindowState.Maximized;
            FormClosing += CheckFormStateOnClosing;
            mainLayoutPanel.ResumeLayout(false);
            mainLayoutPanel.PerformLayout();
            mainMenuStrip.ResumeLayout(false);
            mainMenuStrip.PerformLayout();
            mainTabControl.ResumeLayout(false);
            projectionTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)projectionsDataGridView).EndInit();
            inventoryTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)inventoryDataGridView).EndInit();
            actualSalesTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)actualSalesDataGridView).EndInit();
            invoicesTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)invoicesDataGridView).EndInit();
            debugTabPage.ResumeLayout(false);
            debugPanel.ResumeLayout(false);
            debugPanel.PerformLayout();
            costAnalysisGroupBox.ResumeLayout(false);
            costAnalysisGroupBox.PerformLayout();
            tabControl1.ResumeLayout(false);
            weeklySalesTabPage.ResumeLayout(false);
            weeklySalesTabPage.PerformLayout();
            taxableTabPage.ResumeLayout(false);
            taxableTabPage.PerformLayout();
            commentsGroupBox.ResumeLayout(false);
            commentsGroupBox.PerformLayout();
            dateGroupBox.ResumeLayout(false);
            dateTimeMaskedTextBoxPanel.ResumeLayout(false);
            dateTimeMaskedTextBoxPanel.PerformLayout();
            informationPanel.ResumeLayout(false);
            informationPanel.PerformLayout();
            ResumeLayout(false);
        }
    }
}
