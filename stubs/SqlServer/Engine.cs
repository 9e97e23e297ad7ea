// Part of the SQL Server stand-in: runs T-SQL batches for one connection. Control flow, variables,
// databases, backups and transactions are carried out here; everything else is rewritten by
// Translator and run on the database's SQLite file.
using System.Collections.Concurrent;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServerStandIn;

public class Server
{
    public readonly string DataFolder;
    private readonly ConcurrentDictionary<string, int> generations = new ConcurrentDictionary<string, int>(StringComparer.OrdinalIgnoreCase);

    public Server(string dataFolder)
    {
        DataFolder = Path.GetFullPath(dataFolder);
        Directory.CreateDirectory(DataFolder);
    }

    public string PathOf(string database) => Path.Combine(DataFolder, database + ".sqlite");

    public bool Exists(string database) => IsMaster(database) || File.Exists(PathOf(database));

    public static bool IsMaster(string database) => string.Equals(database, "master", StringComparison.OrdinalIgnoreCase);

    public List<string> Databases() =>
        new[] { "master" }.Concat(Directory.GetFiles(DataFolder, "*.sqlite").Select(Path.GetFileNameWithoutExtension).OrderBy(n => n)).ToList();

    /// <summary>Counts drops and restores, so open connections know to reopen the file.</summary>
    public int Generation(string database) => generations.GetOrAdd(database, 0);

    public void Changed(string database) => generations.AddOrUpdate(database, 1, (_, g) => g + 1);
}

public class SqlError : Exception
{
    public readonly int Number;
    public readonly byte State, Severity;

    public SqlError(int number, byte state, byte severity, string message) : base(message)
    {
        Number = number;
        State = state;
        Severity = severity;
    }
}

public partial class Engine : IDisposable
{
    private readonly Server server;
    private string database = "master", loginDatabase = "master";
    private SqliteConnection connection;
    private int generation;
    private int transactionCount;
    private long transactionId;
    private Dictionary<string, TdsValue> variables = new Dictionary<string, TdsValue>(StringComparer.OrdinalIgnoreCase);
    private SqlError caught;
    private TokenWriter tokens;
    private bool inProcedure;

    public Engine(Server server)
    {
        this.server = server;
    }

    public void Dispose() => connection?.Dispose();

    public bool Login(string name, TokenWriter writer)
    {
        if (string.IsNullOrEmpty(name)) name = "master";
        if (!server.Exists(name))
        {
            writer.Error(4060, 1, 11, "Cannot open database \"" + name + "\" requested by the login. The login failed.");
            return false;
        }
        loginDatabase = name;
        tokens = writer;
        Use(name);
        writer.EnvChangeBytes(7, TokenWriter.Collation, Array.Empty<byte>());
        return true;
    }

    /// <summary>A pooled connection was taken again: its transaction, variables and temp tables go.</summary>
    public void ResetConnection()
    {
        if (transactionCount > 0) Log.Write("reset: rolling back an open transaction");
        transactionCount = 0;
        database = loginDatabase;
        Open();
    }

    private void Use(string name)
    {
        if (!server.Exists(name))
            throw new SqlError(911, 1, 16, "Database '" + name + "' does not exist. Make sure that the name is entered correctly.");
        var old = database;
        database = server.Databases().FirstOrDefault(d => string.Equals(d, name, StringComparison.OrdinalIgnoreCase)) ?? name;
        Open();
        tokens.EnvChange(1, database, old);
        tokens.Error(5701, 2, 0, "Changed database context to '" + database + "'.");
    }

    private void Open()
    {
        connection?.Dispose();
        transactionCount = 0;
        connection = Server.IsMaster(database)
            ? new SqliteConnection("Data Source=:memory:")
            : new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = server.PathOf(database), Mode = SqliteOpenMode.ReadWrite, Pooling = false }.ToString());
        try
        {
            connection.Open();
        }
        catch (SqliteException)
        {
            throw new SqlError(4060, 1, 11, "Cannot open database \"" + database + "\" requested by the login. The login failed.");
        }
        generation = server.Generation(database);
        Exec("PRAGMA foreign_keys = ON; PRAGMA busy_timeout = 10000;");
        RegisterFunctions();
        Exec("CREATE TEMP TABLE sys_databases (name TEXT COLLATE NOCASE, database_id INTEGER, state INTEGER, state_desc TEXT, user_access_desc TEXT);" +
             "CREATE TEMP VIEW INFORMATION_SCHEMA_TABLES AS SELECT '" + database.Replace("'", "''") + "' AS TABLE_CATALOG, 'dbo' AS TABLE_SCHEMA, name AS TABLE_NAME, 'BASE TABLE' AS TABLE_TYPE FROM main.sqlite_master WHERE type = 'table' AND name NOT LIKE 'sqlite%';" +
             "CREATE TEMP VIEW sys_objects AS SELECT rowid AS object_id, name, 'U' AS type, 'USER_TABLE' AS type_desc, 0 AS is_ms_shipped FROM main.sqlite_master WHERE type = 'table' AND name NOT LIKE 'sqlite%';" +
             "CREATE TEMP VIEW sys_tables AS SELECT * FROM sys_objects;");
        CreateCatalogViews();
    }

    private void RegisterFunctions()
    {
        connection.CreateFunction("serverproperty", (string property) => property?.ToLowerInvariant() switch
        {
            "engineedition" => (object)3L,
            "productversion" => "13.0.4001.0",
            "edition" => "Developer Edition (64-bit)",
            _ => null
        });
        connection.CreateFunction("error_message", () => caught?.Message);
        connection.CreateFunction("error_number", () => (long?)caught?.Number);
        connection.CreateFunction("error_severity", () => (long?)caught?.Severity);
        connection.CreateFunction("error_state", () => (long?)caught?.State);
        connection.CreateFunction("trancount", () => (long)transactionCount);
        connection.CreateFunction("db_name", () => database);
        connection.CreateFunction("db_id", (string name) =>
        {
            var index = server.Databases().FindIndex(d => string.Equals(d, name, StringComparison.OrdinalIgnoreCase));
            return index < 0 ? null : (long?)index + 1;
        });
        connection.CreateFunction("getdate", () => TdsValue.ToSqlite(DateTime.Now));
        connection.CreateFunction("sysdatetime", () => TdsValue.ToSqlite(DateTime.Now));
        connection.CreateFunction("getutcdate", () => TdsValue.ToSqlite(DateTime.UtcNow));
        connection.CreateFunction("isnull", (object value, object replacement) => value ?? replacement);
        connection.CreateFunction("len", (string text) => text == null ? null : (long?)text.TrimEnd().Length);
        connection.CreateFunction("charindex", (string find, string text) => text == null || find == null ? null : (long?)text.IndexOf(find, StringComparison.OrdinalIgnoreCase) + 1);
        connection.CreateFunction("datepart", (string part, string value) => value == null ? null : (long?)DatePart(part, DateTime.Parse(value, System.Globalization.CultureInfo.InvariantCulture)));
        connection.CreateFunction("dateadd", (string part, long amount, string value) =>
        {
            if (value == null) return null;
            var date = DateTime.Parse(value, System.Globalization.CultureInfo.InvariantCulture);
            date = part.ToLowerInvariant() switch
            {
                "year" or "yy" or "yyyy" => date.AddYears((int)amount),
                "month" or "mm" or "m" => date.AddMonths((int)amount),
                "day" or "dd" or "d" or "dayofyear" => date.AddDays(amount),
                "week" or "wk" => date.AddDays(amount * 7),
                "hour" or "hh" => date.AddHours(amount),
                "minute" or "mi" => date.AddMinutes(amount),
                _ => date.AddSeconds(amount)
            };
            return TdsValue.ToSqlite(date);
        });
    }

    private static int DatePart(string part, DateTime date) => part.ToLowerInvariant() switch
    {
        "year" or "yy" or "yyyy" => date.Year,
        "quarter" or "qq" or "q" => (date.Month - 1) / 3 + 1,
        "month" or "mm" or "m" => date.Month,
        "dayofyear" or "dy" or "y" => date.DayOfYear,
        "day" or "dd" or "d" => date.Day,
        "weekday" or "dw" => (int)date.DayOfWeek + 1,
        "week" or "wk" or "ww" => System.Globalization.CultureInfo.InvariantCulture.Calendar.GetWeekOfYear(date, System.Globalization.CalendarWeekRule.FirstDay, DayOfWeek.Sunday),
        "hour" or "hh" => date.Hour,
        "minute" or "mi" or "n" => date.Minute,
        "second" or "ss" or "s" => date.Second,
        _ => throw new SqlError(155, 1, 15, "'" + part + "' is not a recognized datepart option.")
    };

    private void Exec(string sql)
    {
        using var command = connection.CreateCommand();
        command.CommandText = sql;
        command.ExecuteNonQuery();
    }

    public void ExecuteBatch(string sql, Dictionary<string, TdsValue> parameters, TokenWriter writer, bool procedure)
    {
        tokens = writer;
        inProcedure = procedure;
        variables = parameters ?? new Dictionary<string, TdsValue>(StringComparer.OrdinalIgnoreCase);
        Log.Write((procedure ? "rpc: " : "batch: ") + sql.Trim() + (parameters == null ? "" : "  [" + string.Join(", ", parameters.Select(p => p.Key + "=" + (p.Value.Value ?? "NULL"))) + "]"));
        var failed = false;
        try
        {
            if (generation != server.Generation(database) || connection == null) Open();
            RunBatch(sql);
        }
        catch (SqlError error)
        {
            Log.Write("  error " + error.Number + ": " + error.Message);
            writer.Error(error.Number, error.State, error.Severity, error.Message);
            failed = true;
        }
        if (procedure)
        {
            writer.ReturnStatus(0);
            writer.Done(failed ? TokenWriter.DoneError : (ushort)0, 0xE0, 0, 0xFE);
        }
        else
        {
            writer.Done(failed ? TokenWriter.DoneError : (ushort)0, 0, 0);
        }
    }

    private void RunBatch(string sql)
    {
        var parser = new TSql160Parser(true);
        var script = (TSqlScript)parser.Parse(new StringReader(sql), out var errors);
        if (errors.Count > 0)
            throw new SqlError(102, 1, 15, "Incorrect syntax near line " + errors[0].Line + ": " + errors[0].Message);
        foreach (var batch in script.Batches)
            foreach (var statement in batch.Statements)
                Execute(statement);
    }

    private void Execute(TSqlStatement statement)
    {
        switch (statement)
        {
            case DeclareVariableStatement declare:
                foreach (var element in declare.Declarations)
                {
                    var type = SqlType.Parse(Translator.TypeName(element.DataType)) ?? new SqlType(SqlKind.String);
                    variables[element.VariableName.Value] = new TdsValue { Type = type, Value = element.Value == null ? null : type.Convert(Eval(element.Value)) };
                }
                break;
            case SetVariableStatement set:
                Assign(set.Variable.Name, Eval(set.Expression));
                break;
            case SelectStatement select when select.QueryExpression is QuerySpecification query && query.SelectElements.All(e => e is SelectSetVariable):
                foreach (SelectSetVariable element in query.SelectElements)
                    Assign(element.Variable.Name, Eval(element.Expression));
                break;
            case TryCatchStatement tryCatch:
                try
                {
                    ExecuteAll(tryCatch.TryStatements.Statements);
                }
                catch (SqlError error)
                {
                    Log.Write("  caught " + error.Number + ": " + error.Message);
                    var outer = caught;
                    caught = error;
                    try
                    {
                        ExecuteAll(tryCatch.CatchStatements.Statements);
                    }
                    finally
                    {
                        caught = outer;
                    }
                }
                break;
            case IfStatement ifStatement:
                if (Convert.ToInt64(Scalar("SELECT CASE WHEN " + Translator.Translate(ifStatement.Predicate) + " THEN 1 ELSE 0 END")) != 0)
                    Execute(ifStatement.ThenStatement);
                else if (ifStatement.ElseStatement != null)
                    Execute(ifStatement.ElseStatement);
                break;
            case BeginEndBlockStatement block:
                ExecuteAll(block.StatementList.Statements);
                break;
            case RaiseErrorStatement raise:
            {
                var message = Convert.ToString(Eval(raise.FirstParameter));
                var severity = (byte)Convert.ToInt32(Eval(raise.SecondParameter));
                var state = (byte)Convert.ToInt32(Eval(raise.ThirdParameter));
                if (severity <= 10) tokens.Error(50000, state, severity, message);
                else throw new SqlError(50000, state, severity, message);
                break;
            }
            case PrintStatement print:
                tokens.Error(0, 1, 0, Convert.ToString(Eval(print.Expression)));
                break;
            case UseStatement use:
                Use(use.DatabaseName.Value);
                break;
            case CreateDatabaseStatement create:
                CreateDatabase(create.DatabaseName.Value);
                break;
            case DropDatabaseStatement drop:
                foreach (var name in drop.Databases) DropDatabase(name.Value);
                break;
            case AlterDatabaseStatement alter:
                Log.Write("  nothing to do for ALTER DATABASE " + alter.DatabaseName?.Value);
                break;
            case BackupDatabaseStatement backup:
                BackupDatabase(backup);
                break;
            case RestoreStatement restore:
                RestoreDatabase(restore);
                break;
            case PredicateSetStatement _:
            case SetTransactionIsolationLevelStatement _:
                break;
            case BeginTransactionStatement _:
                BeginTransaction(tokens);
                break;
            case CommitTransactionStatement _:
                CommitTransaction(tokens);
                break;
            case RollbackTransactionStatement _:
                RollbackTransaction(tokens);
                break;
            case ExecuteStatement execute:
                ExecuteProcedure(execute.ExecuteSpecification);
                break;
            case CreateTableStatement createTable:
                CreateTable(createTable);
                break;
            case CreateIndexStatement createIndex:
                CreateIndex(createIndex);
                break;
            case AlterTableAddTableElementStatement alterTable:
                AddConstraints(alterTable);
                break;
            case DbccStatement dbcc:
                DbccResults(dbcc);
                break;
            case InsertStatement insert when insert.InsertSpecification.InsertSource is ExecuteInsertSource source:
                InsertExecute(insert, source);
                break;
            default:
                Run(statement, Translator.Translate(statement));
                break;
        }
    }

    private void ExecuteAll(IEnumerable<TSqlStatement> statements)
    {
        foreach (var statement in statements) Execute(statement);
    }

    private void Assign(string name, object value)
    {
        var type = variables.TryGetValue(name, out var existing) ? existing.Type : new SqlType(SqlKind.String);
        variables[name] = new TdsValue { Type = type, Value = type.Convert(value) };
    }

    private object Eval(ScalarExpression expression) =>
        expression == null ? null : Scalar("SELECT " + Translator.Translate(expression));

    private object Scalar(string sql)
    {
        using var command = Command(sql);
        try
        {
            var value = command.ExecuteScalar();
            return value is DBNull ? null : value;
        }
        catch (SqliteException e)
        {
            throw Map(e, sql);
        }
    }

    private SqliteCommand Command(string sql)
    {
        var command = connection.CreateCommand();
        command.CommandText = sql;
        foreach (Match match in Regex.Matches(sql, @"@\w+"))
        {
            if (variables.TryGetValue(match.Value, out var value) && !command.Parameters.Contains(match.Value))
                command.Parameters.AddWithValue(match.Value, value.ToSqlite());
        }
        return command;
    }

    private void ExecuteProcedure(ExecuteSpecification specification)
    {
        if (specification.ExecutableEntity is ExecutableStringList strings)
        {
            RunBatch(string.Concat(strings.Strings.Select(s => Convert.ToString(Eval(s)))));
            return;
        }
        var procedure = (ExecutableProcedureReference)specification.ExecutableEntity;
        var name = procedure.ProcedureReference.ProcedureReference.Name.BaseIdentifier.Value;
        if (!name.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
            throw new SqlError(2812, 62, 16, "Could not find stored procedure '" + name + "'.");
        RunBatch(Convert.ToString(Eval(procedure.Parameters[0].ParameterValue)));
    }

    /// <summary>Runs one statement on SQLite and sends its rows or its row count.</summary>
    private void Run(TSqlStatement statement, string sql)
    {
        if (sql.Contains("sys_databases")) RefreshDatabases();
        Log.Write("  ran: " + sql.Trim());
        using var command = Command(sql);
        try
        {
            using var reader = command.ExecuteReader();
            var doneToken = inProcedure ? (byte)0xFF : (byte)0xFD;
            if (reader.FieldCount == 0)
            {
                tokens.Done(TokenWriter.DoneMore | TokenWriter.DoneCount, 0xC3, Math.Max(0, reader.RecordsAffected), doneToken);
                return;
            }
            var rows = new List<object[]>();
            var declared = new string[reader.FieldCount];
            while (reader.Read())
            {
                var values = new object[reader.FieldCount];
                reader.GetValues(values);
                if (rows.Count == 0)
                    for (var i = 0; i < declared.Length; i++) declared[i] = reader.GetDataTypeName(i);
                rows.Add(values);
            }
            var inferred = statement is SelectStatement select ? Translator.ColumnTypes(select.QueryExpression, variables, ColumnType) : new List<SqlType>();
            var columns = new List<(string, SqlType)>();
            for (var i = 0; i < reader.FieldCount; i++)
            {
                if (declared[i] == null)
                {
                    try { declared[i] = reader.GetDataTypeName(i); } catch (InvalidOperationException) { }
                }
                var type = (i < inferred.Count ? inferred[i] : null) ?? SqlType.Parse(declared[i]) ?? new SqlType(SqlKind.String);
                columns.Add((reader.GetName(i), type));
            }
            tokens.Columns(columns);
            foreach (var row in rows)
                tokens.Row(columns, row.Select((value, i) => columns[i].Item2.Convert(value)).ToArray());
            tokens.Done(TokenWriter.DoneMore | TokenWriter.DoneCount, 0xC1, rows.Count, doneToken);
        }
        catch (SqliteException e)
        {
            throw Map(e, sql);
        }
    }

    /// <summary>The declared SQL Server type of a table's column.</summary>
    private SqlType ColumnType(string table, string column)
    {
        using var command = connection.CreateCommand();
        command.CommandText = "SELECT type FROM pragma_table_info(@table) WHERE name = @column COLLATE NOCASE";
        command.Parameters.AddWithValue("@table", table);
        command.Parameters.AddWithValue("@column", column);
        return SqlType.Parse(command.ExecuteScalar() as string);
    }

    private void RefreshDatabases()
    {
        Exec("DELETE FROM temp.sys_databases");
        var names = server.Databases();
        for (var i = 0; i < names.Count; i++)
        {
            using var command = connection.CreateCommand();
            command.CommandText = "INSERT INTO temp.sys_databases VALUES (@name, @id, 0, 'ONLINE', 'MULTI_USER')";
            command.Parameters.AddWithValue("@name", names[i]);
            command.Parameters.AddWithValue("@id", i + 1);
            command.ExecuteNonQuery();
        }
    }

    /// <summary>Turns a SQLite failure into the SQL Server error that the client expects.</summary>
    private SqlError Map(SqliteException e, string sql)
    {
        var verb = sql.TrimStart().Split(' ')[0].ToUpperInvariant();
        switch (e.SqliteExtendedErrorCode)
        {
            case 787:
                return verb == "DELETE"
                    ? new SqlError(547, 0, 16, "The DELETE statement conflicted with the REFERENCE constraint. The conflict occurred in database \"" + database + "\".")
                    : new SqlError(547, 0, 16, "The " + verb + " statement conflicted with the FOREIGN KEY constraint. The conflict occurred in database \"" + database + "\".");
            case 1555:
                return new SqlError(2627, 1, 14, "Violation of PRIMARY KEY constraint. Cannot insert duplicate key. (" + e.Message + ")");
            case 2067:
                return new SqlError(2601, 1, 14, "Cannot insert duplicate key row. (" + e.Message + ")");
            case 1299:
                return new SqlError(515, 2, 16, "Cannot insert the value NULL into a column that does not allow nulls. (" + e.Message + ")");
        }
        if (e.Message.Contains("no such table"))
            return new SqlError(208, 1, 16, "Invalid object name '" + e.Message.Split(':').Last().Trim().TrimEnd('\'') + "'.");
        if (e.Message.Contains("no such column"))
            return new SqlError(207, 1, 16, "Invalid column name '" + e.Message.Split(':').Last().Trim().TrimEnd('\'') + "'.");
        Log.Write("  SQLite error for: " + sql);
        return new SqlError(50000, 1, 16, e.Message);
    }

    public void BeginTransaction(TokenWriter writer)
    {
        if (transactionCount++ == 0)
        {
            Exec("BEGIN");
            transactionId++;
            writer.EnvChangeBytes(8, BitConverter.GetBytes(transactionId), Array.Empty<byte>());
        }
    }

    public void CommitTransaction(TokenWriter writer)
    {
        if (transactionCount == 0)
            throw new SqlError(3902, 1, 16, "The COMMIT TRANSACTION request has no corresponding BEGIN TRANSACTION.");
        if (--transactionCount == 0)
        {
            Exec("COMMIT");
            writer.EnvChangeBytes(9, Array.Empty<byte>(), BitConverter.GetBytes(transactionId));
        }
    }

    public void RollbackTransaction(TokenWriter writer)
    {
        if (transactionCount == 0)
            throw new SqlError(3903, 1, 16, "The ROLLBACK TRANSACTION request has no corresponding BEGIN TRANSACTION.");
        transactionCount = 0;
        Exec("ROLLBACK");
        writer.EnvChangeBytes(10, Array.Empty<byte>(), BitConverter.GetBytes(transactionId));
    }
}
