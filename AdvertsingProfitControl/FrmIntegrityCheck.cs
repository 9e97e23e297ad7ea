/*
 * Runs DBCC CHECKDB on the AdvertisingProfitControl database while the form is being constructed
 * and loads the joined result rows into a DataTable. Each row is sorted by its error number into a
 * per-table record, a summary record, or neither. Every row's repair-level text is merged into a
 * per-object map that keeps the strongest level. The table records fill the system and user list
 * boxes, and those with a level other than None also fill the damaged-tables list, which decides
 * whether the repair button is enabled. The message parsers take words at fixed positions after
 * splitting on spaces, so they depend on the exact CHECKDB wording. The repair handler later reads
 * the same two dictionaries and runs DBCC CHECKTABLE for each damaged table, with the database
 * switched to single-user mode around it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace AdvertsingProfitControl
{
    /// <summary>
    /// The check fills the dictionaries below once, during construction, and the repair handler
    /// reads them afterwards, so repairs act on the results of that one run.
    /// </summary>
    public class FrmIntegrityCheck : Form
    {
        /// <summary>
        /// These are CHECKDB error numbers used to sort result rows. Rows with any other number are
        /// only inspected for a repair recommendation.
        /// </summary>
        public enum DatabaseObjectType
        {
            /// <summary>
            /// A row with this number is parsed for row count, page count and name, and becomes a
            /// DatabaseTable keyed by its ObjectID.
            /// </summary>
            Table = 2593,
            /// <summary>
            /// The query text names this number as the summary message; each such row is parsed
            /// into a DatabaseDbCcResult.
            /// </summary>
            DbCcResult = 8989,
            /// <summary>
            /// A row with this number creates no record; only its repair level, if it has one, is
            /// merged in the step after the branches.
            /// </summary>
            ServiceBrokerMessage = 8997,
            Unkown = 0
        }

        /// <summary>
        /// These controls are created in InitializeComponent. The check writes to the two list
        /// boxes, the list view, dbCcResultLabel and repairButton.
        /// </summary>
        private TableLayoutPanel mainLayoutPanel;
        private GroupBox systemTablesGroupBox;
        private GroupBox userTablesGroupBox;
        private ListBox systemTablesListBox;
        private ListBox userTablesListBox;
        private Panel databaseCheckResultPanel;
        private Label dbCcResultLabel;
        private GroupBox damagedTablesGroupBox;
        private ListView damagedTablesListView;
        private Button verifyIntegrityButton;
        private Button repairButton;
        private Label suggestionLabel;
        private Label informationLabel;

        /// <summary>
        /// Keyed by CHECKDB ObjectID, with one entry per error-2593 row. The repair handler uses it
        /// to look up each table's name and to skip ids that are not tables.
        /// </summary>
        private readonly Dictionary<int, DatabaseTable> _databaseObjectsDictionary = new Dictionary<int, DatabaseTable>();
        /// <summary>
        /// Keyed by ObjectID for every row whose RepairLevel text is not empty, including rows that
        /// are not tables. The value is the strongest level seen so far for that object.
        /// </summary>
        private readonly Dictionary<int, DatabaseTable.RepairLevel> _errorsDictionary = new Dictionary<int, DatabaseTable.RepairLevel>();
        /// <summary>
        /// One entry is appended per error-8989 row, in the order the rows arrive.
        /// </summary>
        private readonly List<DatabaseDbCcResult> _databaseDbCcResults = new List<DatabaseDbCcResult>();

        /// <summary>
        /// Designer component container; Dispose releases it only when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        #region Database Classes

        /// <summary>
        /// A plain record for one table row. ParseDatabaseTableMessage fills the name, counts,
        /// message and type, and RunDbCheck then adds the id, error number and merged repair level.
        /// </summary>
        internal class DatabaseTable
        {
            /// <summary>
            /// The parser sets SystemTable for names with a "sys" prefix and UserTable for all
            /// others, so Unkown stays only as the field's default before parsing.
            /// </summary>
            public enum TableType
            {
                UserTable,
                SystemTable,
                Unkown
            }
            /// <summary>
            /// The member order is relied on when merging recommendations: a lower value means a
            /// stronger repair. Reordering these members changes which level wins.
            /// </summary>
            public enum RepairLevel
            {
                AllowDataLoss,
                Rebuild,
                None
            }

            /// <summary>
            /// Taken from the message text with quotes and the last character removed; the repair
            /// handler places it inside the CHECKTABLE statement.
            /// </summary>
            public string Name;
            public int Id;
            public int Error;
            public int RowCount;
            public int PageCount;
            public string FullMessage;
            public TableType TypeOfTable = TableType.Unkown;
            /// <summary>
            /// Stays None until a level is merged for the same object id, and tables left at None
            /// are kept out of the damaged list.
            /// </summary>
            public RepairLevel RecommendedRepairLevel = RepairLevel.None;
        }
        /// <summary>
        /// A record built from one summary message: the two error counts, the full text, and the
        /// object id parsed from the name, or 0 when the name is the database itself.
        /// </summary>
        internal class DatabaseDbCcResult
        {
            private int _allocationErrorsCount;
            private int _consistencyErrorsCount;
            public string FullMessage;
            public int AffectedTableId;

            /// <summary>
            /// HasErrors is true while either count is not zero.
            /// </summary>
            public int AllocationErrorCount
            {
                get => _allocationErrorsCount;
                set
                {
                    // The flag is computed from the new value and the other stored count before
                    // this field is written, so the counts can be set in either order. For
                    // example, allocation 0 and then consistency 3 leaves HasErrors true.
                    HasErrors = value != 0 || _consistencyErrorsCount != 0;
                    _allocationErrorsCount = value;
                }
            }
            public int ConsistencyErrorCount
            {
                get => _consistencyErrorsCount;
                set
                {
                    // This mirrors the allocation setter. Setting both counts to 0, in any order,
                    // leaves HasErrors false.
                    HasErrors = value != 0 || _allocationErrorsCount != 0;
                    _consistencyErrorsCount = value;
                }
            }
            /// <summary>
            /// Only the two count setters change it, so a result made with the default constructor,
            /// as for an empty message, keeps false.
            /// </summary>
            public bool HasErrors { get; private set; }
        }

        #endregion


        /// <summary>
        /// The check runs synchronously inside the constructor, so the form is not returned until
        /// CHECKDB has finished.
        /// </summary>
        public FrmIntegrityCheck(string connectionString)
        {
            // The controls must exist before RunDbCheck writes to the list boxes, labels and
            // repair button.
            InitializeComponent();

            // A SqlException is handled inside with a message box, so construction still completes
            // after a server error. The lists are then empty, dbCcResultLabel has no text, and
            // repairButton stays disabled as the designer set it.
            RunDbCheck(connectionString);
        }

        /// <summary>
        /// Sends a single batch that rebuilds the temporary table, fills it from CHECKDB WITH
        /// TABLERESULTS, joins it to sys.objects and sys.indexes, returns the rows and drops the
        /// table. The database checked is named in the SQL text, not taken from the connection
        /// string.
        /// </summary>
        private void RunDbCheck(string connectionString)
        {
            // Its columns follow the final SELECT of the batch, which is why the loop below reads
            // them by position.
            DataTable lastDbExecCcDataTable = new DataTable();

            // Define the SQL string with the CheckDB statement.
            // This version of the SQL statement sends results to a temporary table.
            string dbCcSqlString = @"IF NOT OBJECT_ID('tempdb..#CheckDB') IS NULL  
                            DROP TABLE #CheckDB;
                        -- Creating temporary table for CheckDB result. 
                        CREATE TABLE #CheckDB 
                            ([Error] int ,[Level] int ,[State] int 
                            ,[MessageText] varchar(7000) 
                            ,[RepairLevel] varchar(512) 
                            ,[Status] int ,[DbId] int ,[DbFragId] bigint 
                            ,[ObjectID] bigint ,[IndexId] bigint 
                            ,[PartitionId] bigint ,[AllocUnitId] bigint 
                            ,[RidDbId] int ,[RidPruId] int ,[File] int 
                            ,[Page] int ,[Slot] int ,[RefDbID] int 
                            ,[RefPruId] int ,[RefFile] int ,[RefPage] int 
                            ,[RefSlot] int ,[Allocation] int); 
                        -- Execute CheckDB and insert result to temp table 
                        INSERT INTO #CheckDB 
	                        ([Error], [Level], [State], [MessageText], [RepairLevel], 
		                        [Status], [DbId], [DbFragId], [ObjectID], [IndexId], [PartitionId], 
		                        [AllocUnitId], [RidDbId], [RidPruId], [File], [Page], [Slot], [RefDbID], 
		                        [RefPruId], [RefFile], [RefPage], [RefSlot], [Allocation]) 
                        EXEC ('DBCC CHECKDB(''AdvertisingProfitControl'') WITH TABLERESULTS'); 
                        -- Show final summary message first with total count of errors 
                        -- and warnings. Error number 8989 is for the summary messages,
                        -- the messages that begin with 'CHECKDB'. 
                        -- Query the relevant data from the DBCC result set.
                        SELECT OBJ.name AS Name, OBJ.type_desc AS Type, 
	                           IDX.Name AS PrimaryKey,
	                           CDB.RepairLevel, MessageText, CDB.Error, CDB.ObjectID
                        FROM #CheckDB AS CDB 
	                        LEFT JOIN sys.objects AS OBJ
                                ON CDB.ObjectId = OBJ.object_id

                            LEFT JOIN sys.indexes AS IDX
                                ON CDB.ObjectId = IDX.object_id

                                AND CDB.IndexID = IDX.index_id

                            LEFT JOIN sys.allocation_units AS ALU
                                ON CDB.AllocUnitId = ALU.allocation_unit_id
                        ORDER BY Name;
                        --Post cleanup.
                        DROP TABLE #CheckDB;";
            // Only SqlException is handled. Parse failures on unexpected message text propagate to
            // the caller.
            try
            {
                // Open a connection and execute the CheckDB query.
                using (var testConnection = new SqlConnection(connectionString))
                {
                    using (var jobCommand = new SqlCommand(dbCcSqlString, testConnection))
                    {
                        // The connection is opened only after the command is built, and both are
                        // disposed once Load has read every row.
                        testConnection.Open();
                        // Load reads the whole result set before the loop starts, so the loop
                        // works on an in-memory copy after the connection has closed.
                        lastDbExecCcDataTable.Load(jobCommand.ExecuteReader());
                    }
                }
                // Clearing starts the merge of repair levels from an empty map for this run.
                _errorsDictionary.Clear();
                foreach (DataRow row in lastDbExecCcDataTable.Rows)
                {

                    // Column indices follow the SELECT order: 3 RepairLevel, 4 MessageText, 5
                    // Error, 6 ObjectID. ObjectID is bigint, and int.Parse throws on a NULL (empty
                    // string) or on a value outside int range.
                    int objectId = int.Parse(row[6].ToString());
                    int error = int.Parse(row[5].ToString());
                    string recommendedRepair = row[3].ToString();


                    // At most one of these branches runs per row, but the repair-level step after
                    // them runs for every row whatever its error number.
                    if (error == (int)DatabaseObjectType.ServiceBrokerMessage)
                    {

                    }
                    else if (error == (int)DatabaseObjectType.DbCcResult)//result message
                    {
                        // The connection string is passed so that the parser can tell a
                        // database-wide summary from one that names a table.
                        DatabaseDbCcResult databaseObject = ParseDbCcResultMessage(row[4].ToString(), connectionString);
                        _databaseDbCcResults.Add(databaseObject);
                    }
                    else if (error == (int)DatabaseObjectType.Table)
                    {
                        // The parser supplies the name, counts and type; the id and error number
                        // come from the row's own columns.
                        DatabaseTable currentDatabaseObject = ParseDatabaseTableMessage(row[4].ToString());
                        currentDatabaseObject.Id = objectId;
                        currentDatabaseObject.Error = error;

                        // Levels recorded by earlier rows are copied here; later rows update the
                        // table where their level is merged below.
                        if (_errorsDictionary.ContainsKey(objectId))
                        {
                            currentDatabaseObject.RecommendedRepairLevel = _errorsDictionary[objectId];
                        }
                        
                        // Add throws ArgumentException if two table rows share an object id, and
                        // only SqlException is caught around this loop.
                        _databaseObjectsDictionary.Add(currentDatabaseObject.Id, currentDatabaseObject);

                    }

                    // A NULL RepairLevel reads as an empty string and adds nothing. Text other
                    // than the two known options is recorded as None.
                    if (recommendedRepair != string.Empty)
                    {
                        DatabaseTable.RepairLevel repairLevel = DatabaseTable.RepairLevel.None;
                        if (recommendedRepair == "repair_allow_data_loss")
                        {
                            repairLevel = DatabaseTable.RepairLevel.AllowDataLoss;
                        }
                        else if (recommendedRepair == "repair_rebuild")
                        {
                            repairLevel = DatabaseTable.RepairLevel.Rebuild;
                        }

                        // The first row for an object stores its level as it is; later rows go
                        // through the merge.
                        if (!_errorsDictionary.ContainsKey(objectId))
                        {
                            _errorsDictionary.Add(objectId, repairLevel);
                        }
                        else
                        {
                            // Enum values are ordered from most to least severe (AllowDataLoss 0,
                            // Rebuild 1, None 2), so keeping the lower value keeps the strongest
                            // recommendation. For example, rows giving repair_rebuild and then
                            // repair_allow_data_loss leave AllowDataLoss.
                            _errorsDictionary[objectId] = (int)repairLevel < (int)_errorsDictionary[objectId] ? repairLevel : _errorsDictionary[objectId];
                        }
                        // A table listed before its error rows, as the sort by name can give, takes
                        // the merged level too.
                        if (_databaseObjectsDictionary.ContainsKey(objectId))
                            _databaseObjectsDictionary[objectId].RecommendedRepairLevel = _errorsDictionary[objectId];

                    }

                }

                // By this point every row has been merged, so each table carries its final level
                // when it is listed.
                foreach (KeyValuePair<int, DatabaseTable> objectKey in _databaseObjectsDictionary)
                {
                    // Each table goes into exactly one of the two list boxes, based on the "sys"
                    // prefix test in the parser.
                    if (objectKey.Value.TypeOfTable == DatabaseTable.TableType.UserTable)
                    {
                        // The list box shows the raw CHECKDB message, not the parsed name or
                        // counts.
                        userTablesListBox.Items.Add(objectKey.Value.FullMessage);
                    }
                    else
                    {
                        systemTablesListBox.Items.Add(objectKey.Value.FullMessage);
                    }
                    if (objectKey.Value.RecommendedRepairLevel != DatabaseTable.RepairLevel.None)
                    {
                        // The level is printed by its enum name, so a table named Ads with
                        // AllowDataLoss reads "Ads has corruption, recommended repair option:
                        // AllowDataLoss."
                        var newListViewItem = new ListViewItem
                        {
                            Text = $"{objectKey.Value.Name} has corruption, recommended repair option: {objectKey.Value.RecommendedRepairLevel}."
                        };
                        damagedTablesListView.Items.Add(newListViewItem);
                    }
                }

                // The repair button is enabled only when at least one table carries a recommended
                // level other than None.
                if (damagedTablesListView.Items.Count == 0)
                {
                    dbCcResultLabel.Text = "No errors in the database have been detected.";
                    repairButton.Enabled = false;
                }
                else
                {
                    dbCcResultLabel.Text =
                        "One or more errors have been found, refer to the 'Damaged Tables' section for details.";
                    repairButton.Enabled = true;
                }
            }
            catch (SqlException se)
            {
                // Errors can only come from opening or reading, which happen before any control is
                // filled, so the lists stay empty in this case.
                MessageBox.Show(se.Message);
            }
        }
        /// <summary>
        /// Reads word 2 as allocation errors, word 6 as consistency errors and word 11 as the name,
        /// with single quotes stripped and the last character dropped. An empty message gives zero
        /// counts and id 0.
        /// </summary>
        private static DatabaseDbCcResult ParseDbCcResultMessage(string message, string connectionString)
        {
            // The connection is never opened. Only its Database value, taken from the connection
            // string that the check ran on, is compared with the parsed name.
            var connection = new SqlConnection(connectionString);
            if (message == string.Empty)
                return new DatabaseDbCcResult();

            // Positions count from 0 after splitting on single spaces, so an extra space anywhere
            // shifts every later word.
            string[] parts = message.Split(' ');
            int allocErrors = int.Parse(parts[2]);
            int constErrors = int.Parse(parts[6]);
            string tableName = parts[11].Replace("'", "");
            // For example, 'Ads'. loses its quotes to become Ads. and then its last character to
            // become Ads. A word that is empty after the quotes are removed makes Remove throw.
            tableName = tableName.Remove(tableName.Length - 1);

            int id = 0;
            // A name equal to the database name keeps id 0. Any other name must contain an object
            // id in parentheses.
            if (tableName != connection.Database)
            {
                // On this path the name must look like Name(object ID n). The name stripped of its
                // id replaces tableName, but only the id is kept in the result.
                ParseTableObjectIdNumber(tableName, out id, out tableName);
            }

            // The initializer sets AllocationErrorCount before ConsistencyErrorCount, and
            // HasErrors ends up true if either count is non-zero.
            var finalResults = new DatabaseDbCcResult
            {
                AllocationErrorCount = allocErrors,
                ConsistencyErrorCount = constErrors,
                FullMessage = message,
                AffectedTableId = id
            };
            return finalResults;
        }
        /// <summary>
        /// Reads word 2 as the row count, word 5 as the page count and word 9 as the name. Double
        /// quotes are stripped and the trailing character removed, so "Ads". becomes Ads.
        /// </summary>
        private static DatabaseTable ParseDatabaseTableMessage(string message)
        {
            // This uses the same fixed-position scheme as the summary parser, so a message with
            // fewer than ten words throws IndexOutOfRangeException here.
            string[] messageParts = message.Split(' ');
            DatabaseTable table = new DatabaseTable();

            int rowCount = int.Parse(messageParts[2]);
            int pageCount = int.Parse(messageParts[5]);
            string tableName = messageParts[9].Replace("\"", "");
            tableName = tableName.Remove(tableName.Length - 1);

            // The test is case-sensitive and based only on the prefix, so any table whose name
            // starts with "sys" is listed as a system table.
            table.TypeOfTable = tableName.StartsWith("sys") ? DatabaseTable.TableType.SystemTable : DatabaseTable.TableType.UserTable;
            table.RowCount = rowCount;
            table.PageCount = pageCount;
            table.FullMessage = message;
            table.Name = tableName;
            return table;
        }
        /// <summary>
        /// Splits at '(' for the name, takes the third space-separated word after it and drops its
        /// last character. For example, "Tbl(object ID 123)" gives "Tbl" and 123.
        /// </summary>
        private static void ParseTableObjectIdNumber(string text, out int objectId, out string tableName)
        {
            // Splitting on '(' leaves the name in part 0 and the remainder in part 1. Text with no
            // '(' makes messageParts[1] throw.
            string[] messageParts = text.Split('(');
            tableName = messageParts[0];
            // For "object ID 123)" this gives object, ID and 123), so word 2 without its last
            // character is 123.
            messageParts = messageParts[1].Split(' ');
            // Index 0 is reused to hold the trimmed number before it is parsed.
            messageParts[0] = messageParts[2].Remove(messageParts[2].Length - 1);
            objectId = int.Parse(messageParts[0]);
        }
        /// <summary>
        /// Repairs each table with recorded errors; an entry that is not a table, such as the
        /// summary row's object id 0, is skipped. The option comes from the merged level in
        /// errorPair.Value.
        /// </summary>
        private void repairButton_Click(object sender, EventArgs e)
        {
            // Each pass handles one object with a recorded level and sends its own batch on its
            // own connection, so tables are repaired one at a time.
            foreach (KeyValuePair<int, DatabaseTable.RepairLevel> errorPair in _errorsDictionary)
            {
                if (!_databaseObjectsDictionary.TryGetValue(errorPair.Key, out DatabaseTable table)) continue;
                // Only the two known levels map to option text.
                string repairOption = string.Empty;
                if (errorPair.Value == DatabaseTable.RepairLevel.AllowDataLoss)
                {
                    repairOption = "repair_allow_data_loss";
                }
                else if (errorPair.Value == DatabaseTable.RepairLevel.Rebuild)
                {
                    repairOption = "repair_rebuild";
                }
                // Doubling single quotes keeps the name inside the T-SQL string literal.
                string safeTableName = (table.Name ?? string.Empty).Replace("'", "''");
                // DBCC repair options need the database in single-user mode. ROLLBACK IMMEDIATE
                // rolls back other sessions' open transactions so the switch does not wait, and
                // MULTI_USER restores normal access afterwards.
                string sqlString = "USE AdvertisingProfitControl\r\n" +
                                   "ALTER DATABASE AdvertisingProfitControl\r\n" +
                                   "SET SINGLE_USER\r\n" +
                                   "WITH ROLLBACK IMMEDIATE;\r\n" +
                                   "dbcc checktable ('" + safeTableName + "', " + repairOption + ")\r\n" +
                                   "ALTER DATABASE AdvertisingProfitControl\r\nSET MULTI_USER;";
                // This uses the connection string from settings, not the one passed to the
                // constructor.
                // A server error is shown, as the check's own errors are. After a failed
                // statement the batch goes on to its last one, which sets multi-user again.
                try
                {
                    using (var testConnection = new SqlConnection(Properties.Settings.Default.ConnectionString))
                    {
                        using (var jobCommand = new SqlCommand(sqlString, testConnection))
                        {
                            testConnection.Open();
                            // ExecuteNonQuery runs the whole batch, and nothing is shown when it
                            // succeeds.
                            jobCommand.ExecuteNonQuery();
                        }
                    }
                }
                catch (SqlException se)
                {
                    // A failure on one table shows its message, and the loop moves on to the next
                    // table.
                    MessageBox.Show(se.Message);
                }

            }
        }

        /// <summary>
        /// The component container is released only on an explicit dispose; the base Form then
        /// releases its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds a two-column table layout. System, user and damaged tables sit in rows 1 to 3 of
        /// the left column, and the information label, result label and button panel sit beside
        /// them on the right. Row 0 is a fixed 25-pixel strip, and repairButton starts disabled
        /// until the check enables it.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmIntegrityCheck));
            this.mainLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.systemTablesGroupBox = new System.Windows.Forms.GroupBox();
            this.systemTablesListBox = new System.Windows.Forms.ListBox();
            this.userTablesGroupBox = new System.Windows.Forms.GroupBox();
            this.userTablesListBox = new System.Windows.Forms.ListBox();
            this.dbCcResultLabel = new System.Windows.Forms.Label();
            this.databaseCheckResultPanel = new System.Windows.Forms.Panel();
            this.suggestionLabel = new System.Windows.Forms.Label();
            this.verifyIntegrityButton = new System.Windows.Forms.Button();
            this.repairButton = new System.Windows.Forms.Button();
            this.damagedTablesGroupBox = new System.Windows.Forms.GroupBox();
            this.damagedTablesListView = new System.Windows.Forms.ListView();
            this.informationLabel = new System.Windows.Forms.Label();
            this.mainLayoutPanel.SuspendLayout();
            this.systemTablesGroupBox.SuspendLayout();
            this.userTablesGroupBox.SuspendLayout();
            this.databaseCheckResultPanel.SuspendLayout();
            this.damagedTablesGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainLayoutPanel
            // 
            this.mainLayoutPanel.ColumnCount = 2;
            this.mainLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.mainLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.mainLayoutPanel.Controls.Add(this.systemTablesGroupBox, 0, 1);
            this.mainLayoutPanel.Controls.Add(this.userTablesGroupBox, 0, 2);
            this.mainLayoutPanel.Controls.Add(this.dbCcResultLabel, 1, 2);
            this.mainLayoutPanel.Controls.Add(this.databaseCheckResultPanel, 1, 3);
            this.mainLayoutPanel.Controls.Add(this.damagedTablesGroupBox, 0, 3);
            this.mainLayoutPanel.Controls.Add(this.informationLabel, 1, 1);
            this.mainLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.mainLayoutPanel.Margin = new System.Windows.Forms.Padding(2);
            this.mainLayoutPanel.Name = "mainLayoutPanel";
            this.mainLayoutPanel.RowCount = 4;
            this.mainLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.mainLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.mainLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.mainLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.mainLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 17F));
            this.mainLayoutPanel.Size = new System.Drawing.Size(889, 628);
            this.mainLayoutPanel.TabIndex = 0;
            // 
            // systemTablesGroupBox
            // 
            this.systemTablesGroupBox.Controls.Add(this.systemTablesListBox);
            this.systemTablesGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.systemTablesGroupBox.Location = new System.Drawing.Point(2, 27);
            this.systemTablesGroupBox.Margin = new System.Windows.Forms.Padding(2);
            this.systemTablesGroupBox.Name = "systemTablesGroupBox";
            this.systemTablesGroupBox.Padding = new System.Windows.Forms.Padding(2);
            this.systemTablesGroupBox.Size = new System.Drawing.Size(440, 197);
            this.systemTablesGroupBox.TabIndex = 0;
            this.systemTablesGroupBox.TabStop = false;
            this.systemTablesGroupBox.Text = "System Tables";
            // 
            // systemTablesListBox
            // 
            this.systemTablesListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.systemTablesListBox.FormattingEnabled = true;
            this.systemTablesListBox.ItemHeight = 20;
            this.systemTablesListBox.Location = new System.Drawing.Point(2, 21);
            this.systemTablesListBox.Margin = new System.Windows.Forms.Padding(2);
            this.systemTablesListBox.Name = "systemTablesListBox";
            this.systemTablesListBox.Size = new System.Drawing.Size(436, 174);
            this.systemTablesListBox.TabIndex = 0;
            // 
            // userTablesGroupBox
            // 
            this.userTablesGroupBox.Controls.Add(this.userTablesListBox);
            this.userTablesGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.userTablesGroupBox.Location = new System.Drawing.Point(2, 228);
            this.userTablesGroupBox.Margin = new System.Windows.Forms.Padding(2);
            this.userTablesGroupBox.Name = "userTablesGroupBox";
            this.userTablesGroupBox.Padding = new System.Windows.Forms.Padding(2);
            this.userTablesGroupBox.Size = new System.Drawing.Size(440, 197);
            this.userTablesGroupBox.TabIndex = 1;
            this.userTablesGroupBox.TabStop = false;
            this.userTablesGroupBox.Text = "User Tables";
            // 
            // userTablesListBox
            // 
            this.userTablesListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.userTablesListBox.FormattingEnabled = true;
            this.userTablesListBox.ItemHeight = 20;
            this.userTablesListBox.Location = new System.Drawing.Point(2, 21);
            this.userTablesListBox.Margin = new System.Windows.Forms.Padding(2);
            this.userTablesListBox.Name = "userTablesListBox";
            this.userTablesListBox.Size = new System.Drawing.Size(436, 174);
            this.userTablesListBox.TabIndex = 1;
            // 
            // dbCcResultLabel
            // 
            this.dbCcResultLabel.AutoSize = true;
            this.dbCcResultLabel.Location = new System.Drawing.Point(446, 226);
            this.dbCcResultLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.dbCcResultLabel.Name = "dbCcResultLabel";
            this.dbCcResultLabel.Size = new System.Drawing.Size(0, 20);
            this.dbCcResultLabel.TabIndex = 0;
            // 
            // databaseCheckResultPanel
            // 
            this.databaseCheckResultPanel.Controls.Add(this.suggestionLabel);
            this.databaseCheckResultPanel.Controls.Add(this.verifyIntegrityButton);
            this.databaseCheckResultPanel.Controls.Add(this.repairButton);
            this.databaseCheckResultPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.databaseCheckResultPanel.Location = new System.Drawing.Point(446, 429);
            this.databaseCheckResultPanel.Margin = new System.Windows.Forms.Padding(2);
            this.databaseCheckResultPanel.Name = "databaseCheckResultPanel";
            this.databaseCheckResultPanel.Size = new System.Drawing.Size(441, 197);
            this.databaseCheckResultPanel.TabIndex = 2;
            // 
            // suggestionLabel
            // 
            this.suggestionLabel.AutoSize = true;
            this.suggestionLabel.Location = new System.Drawing.Point(8, 7);
            this.suggestionLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.suggestionLabel.Name = "suggestionLabel";
            this.suggestionLabel.Size = new System.Drawing.Size(65, 20);
            this.suggestionLabel.TabIndex = 3;
            this.suggestionLabel.Text = "what do";
            this.suggestionLabel.Visible = false;
            // 
            // verifyIntegrityButton
            // 
            this.verifyIntegrityButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.verifyIntegrityButton.Location = new System.Drawing.Point(289, 146);
            this.verifyIntegrityButton.Margin = new System.Windows.Forms.Padding(2);
            this.verifyIntegrityButton.Name = "verifyIntegrityButton";
            this.verifyIntegrityButton.Size = new System.Drawing.Size(145, 43);
            this.verifyIntegrityButton.TabIndex = 2;
            this.verifyIntegrityButton.Text = "Verify Integrity";
            this.verifyIntegrityButton.UseVisualStyleBackColor = true;
            // 
            // repairButton
            // 
            this.repairButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.repairButton.Enabled = false;
            this.repairButton.Location = new System.Drawing.Point(12, 146);
            this.repairButton.Margin = new System.Windows.Forms.Padding(2);
            this.repairButton.Name = "repairButton";
            this.repairButton.Size = new System.Drawing.Size(145, 43);
            this.repairButton.TabIndex = 1;
            this.repairButton.Text = "Attempt Repairs";
            this.repairButton.UseVisualStyleBackColor = true;
            this.repairButton.Click += new System.EventHandler(this.repairButton_Click);
            // 
            // damagedTablesGroupBox
            // 
            this.damagedTablesGroupBox.Controls.Add(this.damagedTablesListView);
            this.damagedTablesGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.damagedTablesGroupBox.Location = new System.Drawing.Point(2, 429);
            this.damagedTablesGroupBox.Margin = new System.Windows.Forms.Padding(2);
            this.damagedTablesGroupBox.Name = "damagedTablesGroupBox";
            this.damagedTablesGroupBox.Padding = new System.Windows.Forms.Padding(2);
            this.damagedTablesGroupBox.Size = new System.Drawing.Size(440, 197);
            this.damagedTablesGroupBox.TabIndex = 3;
            this.damagedTablesGroupBox.TabStop = false;
            this.damagedTablesGroupBox.Text = "Damaged Tables";
            // 
            // damagedTablesListView
            // 
            this.damagedTablesListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.damagedTablesListView.Location = new System.Drawing.Point(2, 21);
            this.damagedTablesListView.Margin = new System.Windows.Forms.Padding(2);
            this.damagedTablesListView.Name = "damagedTablesListView";
            this.damagedTablesListView.Size = new System.Drawing.Size(436, 174);
            this.damagedTablesListView.TabIndex = 0;
            this.damagedTablesListView.UseCompatibleStateImageBehavior = false;
            this.damagedTablesListView.View = System.Windows.Forms.View.List;
            // 
            // informationLabel
            // 
            this.informationLabel.AutoSize = true;
            this.informationLabel.Location = new System.Drawing.Point(446, 25);
            this.informationLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.informationLabel.Name = "informationLabel";
            this.informationLabel.Size = new System.Drawing.Size(380, 100);
            this.informationLabel.TabIndex = 4;
            this.informationLabel.Text = resources.GetString("informationLabel.Text");
            // 
            // FrmIntegrityCheck
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(889, 628);
            this.Controls.Add(this.mainLayoutPanel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "FrmIntegrityCheck";
            this.Text = "Verify Database Integrity";
            this.mainLayoutPanel.ResumeLayout(false);
            this.mainLayoutPanel.PerformLayout();
            this.systemTablesGroupBox.ResumeLayout(false);
            this.userTablesGroupBox.ResumeLayout(false);
            this.databaseCheckResultPanel.ResumeLayout(false);
            this.databaseCheckResultPanel.PerformLayout();
            this.damagedTablesGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
