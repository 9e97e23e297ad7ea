// Part of the SQL Server stand-in: databases, backups, tables, indexes and constraints.
using Microsoft.Data.Sqlite;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServerStandIn;

public partial class Engine
{
    private void CreateDatabase(string name)
    {
        if (server.Exists(name))
            throw new SqlError(1801, 3, 16, "Database '" + name + "' already exists. Choose a different database name.");
        // The database is one SQLite file at server.PathOf(name), where SQL Server creates
        // separate data and log files for it.
        using (var created = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = server.PathOf(name), Pooling = false }.ToString()))
        {
            created.Open();
            using var command = created.CreateCommand();
            command.CommandText = "PRAGMA user_version = 1";
            command.ExecuteNonQuery();
        }
        server.Changed(name);
        Log.Write("  created database " + name + " at " + server.PathOf(name));
    }

    private void DropDatabase(string name)
    {
        // Dropping master gives error 3701 here, where SQL Server refuses it as a system database
        // with a different error.
        if (Server.IsMaster(name) || !server.Exists(name))
            throw new SqlError(3701, 11, 14, "Cannot drop the database '" + name + "', because it does not exist or you do not have permission.");
        // Only this session's own database counts as in use, where SQL Server also refuses with
        // 3702 while other sessions are connected to it.
        if (string.Equals(name, database, StringComparison.OrdinalIgnoreCase))
            throw new SqlError(3702, 3, 16, "Cannot drop database \"" + name + "\" because it is currently in use.");
        File.Delete(server.PathOf(name));
        server.Changed(name);
        Log.Write("  dropped database " + name);
    }

    /// <summary>
    /// Only the first device is used, so a backup that SQL Server would stripe over several devices
    /// goes to a single file here.
    /// </summary>
    private static string DevicePath(IList<DeviceInfo> devices) =>
        ((Literal)devices[0].PhysicalDevice).Value.Replace('\\', '/');

    private void BackupDatabase(BackupDatabaseStatement backup)
    {
        var name = backup.DatabaseName.Value;
        var path = DevicePath(backup.Devices);
        // Backing up master fails here with 911, while SQL Server allows backups of master.
        if (!server.Exists(name) || Server.IsMaster(name))
            throw new SqlError(911, 1, 16, "Database '" + name + "' does not exist. Make sure that the name is entered correctly.");
        if (!Directory.Exists(Path.GetDirectoryName(path)))
            throw new SqlError(3201, 1, 16, "Cannot open backup device '" + path + "'. Operating system error 3(The system cannot find the path specified.).");
        // The backup file is always overwritten and holds one backup set, where SQL Server appends
        // a new set to existing media by default.
        File.Delete(path);
        using (var source = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = server.PathOf(name), Mode = SqliteOpenMode.ReadOnly, Pooling = false }.ToString()))
        using (var target = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = path, Pooling = false }.ToString()))
        {
            source.Open();
            target.Open();
            source.BackupDatabase(target);
        }
        Log.Write("  backed up " + name + " to " + path);
        // Only message 3014 is sent, with a shorter text than SQL Server's, which gives pages,
        // seconds and speed and follows per-file messages on processed pages.
        tokens.Error(3014, 1, 0, "BACKUP DATABASE successfully processed.");
    }

    private void RestoreDatabase(RestoreStatement restore)
    {
        var path = DevicePath(restore.Devices);
        if (!File.Exists(path))
            throw new SqlError(3201, 2, 16, "Cannot open backup device '" + path + "'. Operating system error 2(The system cannot find the file specified.).");
        using (var source = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = path, Mode = SqliteOpenMode.ReadOnly, Pooling = false }.ToString()))
        {
            source.Open();
            try
            {
                using var check = source.CreateCommand();
                check.CommandText = "PRAGMA integrity_check";
                var result = check.ExecuteScalar() as string;
                if (result != "ok") throw new SqliteException(result, 11);
            }
            catch (SqliteException e)
            {
                Log.Write("  " + path + " is not a sound backup: " + e.Message);
                throw new SqlError(3013, 1, 16, (restore.Kind == RestoreStatementKind.VerifyOnly ? "VERIFY DATABASE" : "RESTORE DATABASE") + " is terminating abnormally.");
            }
            if (restore.Kind == RestoreStatementKind.VerifyOnly)
            {
                tokens.Error(3262, 1, 0, "The backup set on file 1 is valid.");
                return;
            }
            var name = ((IdentifierOrValueExpression)restore.DatabaseName).Value;
            if (string.Equals(name, database, StringComparison.OrdinalIgnoreCase))
                throw new SqlError(3102, 1, 16, "RESTORE cannot process database '" + name + "' because it is in use by this session.");
            // An existing database is overwritten without WITH REPLACE, and other sessions using
            // it do not block the restore, where SQL Server checks both.
            using (var target = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = server.PathOf(name), Pooling = false }.ToString()))
            {
                target.Open();
                source.BackupDatabase(target);
            }
            server.Changed(name);
            Log.Write("  restored " + name + " from " + path);
            tokens.Error(3014, 1, 0, "RESTORE DATABASE successfully processed.");
        }
    }

    /// <summary>The column type kept in the SQLite file: the T-SQL name, decimal as decimal_p_s.</summary>
    private static string StoreType(DataTypeReference type)
    {
        var name = type.Name.BaseIdentifier.Value.ToLowerInvariant();
        if ((name == "decimal" || name == "numeric") && type is ParameterizedDataTypeReference parameterized && parameterized.Parameters.Count > 0)
            return name + "_" + string.Join("_", parameterized.Parameters.Select(p => p.Value));
        return name;
    }

    private void CreateTable(CreateTableStatement create)
    {
        // The schema part of the name is dropped, so tables of the same name in different schemas
        // are one table here.
        var table = create.SchemaObjectName.BaseIdentifier.Value;
        var definitions = new List<string>();
        string identity = null;
        foreach (var column in create.Definition.ColumnDefinitions)
        {
            var name = Translator.Quote(column.ColumnIdentifier.Value);
            // An identity column becomes the table's integer primary key and its seed and
            // increment are ignored, where in SQL Server IDENTITY neither makes a key nor limits
            // the column to integers.
            if (column.IdentityOptions != null)
            {
                identity = column.ColumnIdentifier.Value;
                definitions.Add(name + " INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL");
                continue;
            }
            var type = StoreType(column.DataType);
            var definition = name + " " + type;
            foreach (var constraint in column.Constraints)
            {
                if (constraint is NullableConstraintDefinition nullable && !nullable.Nullable) definition += " NOT NULL";
                if (constraint is UniqueConstraintDefinition unique) definition += unique.IsPrimaryKey ? " PRIMARY KEY" : " UNIQUE";
            }
            if (column.DefaultConstraint != null) definition += " DEFAULT (" + Translator.Translate(column.DefaultConstraint.Expression) + ")";
            if (SqlType.Parse(type)?.Kind == SqlKind.String) definition += " COLLATE NOCASE";
            definitions.Add(definition);
        }
        foreach (var constraint in create.Definition.TableConstraints)
        {
            if (constraint is UniqueConstraintDefinition unique)
            {
                var columns = unique.Columns.Select(c => c.Column.MultiPartIdentifier.Identifiers.Last().Value).ToList();
                if (unique.IsPrimaryKey && columns.Count == 1 && columns[0] == identity) continue;
                definitions.Add((unique.IsPrimaryKey ? "PRIMARY KEY (" : "UNIQUE (") + string.Join(", ", columns.Select(Translator.Quote)) + ")");
            }
            else if (constraint is ForeignKeyConstraintDefinition foreignKey)
            {
                definitions.Add(ForeignKey(foreignKey));
            }
        }
        // Both #local and ##global names become a TEMP table of this connection, so a ## table is
        // not shared with other sessions as it is in SQL Server.
        var temporary = table.StartsWith("#") ? "TEMP " : "";
        Run(create, "CREATE " + temporary + "TABLE " + Translator.Quote(table) + " (" + string.Join(", ", definitions) + ")");
    }

    /// <summary>
    /// Only ON DELETE CASCADE is carried over, so SET NULL, SET DEFAULT and every ON UPDATE action
    /// are dropped.
    /// </summary>
    private static string ForeignKey(ForeignKeyConstraintDefinition foreignKey) =>
        "CONSTRAINT " + Translator.Quote(foreignKey.ConstraintIdentifier?.Value ?? "FK") +
        " FOREIGN KEY (" + string.Join(", ", foreignKey.Columns.Select(c => Translator.Quote(c.Value))) + ")" +
        " REFERENCES " + Translator.Quote(foreignKey.ReferenceTableName.BaseIdentifier.Value) +
        " (" + string.Join(", ", foreignKey.ReferencedTableColumns.Select(c => Translator.Quote(c.Value))) + ")" +
        (foreignKey.DeleteAction == DeleteUpdateAction.Cascade ? " ON DELETE CASCADE" : "");

    /// <summary>Index names are per table in SQL Server and per database in SQLite.</summary>
    private void CreateIndex(CreateIndexStatement create)
    {
        var table = create.OnName.BaseIdentifier.Value;
        // Clustered or nonclustered kind, INCLUDE columns, a WHERE filter and WITH options are not
        // carried over.
        var columns = create.Columns.Select(c => Translator.Quote(c.Column.MultiPartIdentifier.Identifiers.Last().Value) + (c.SortOrder == SortOrder.Descending ? " DESC" : ""));
        Run(create, "CREATE " + (create.Unique ? "UNIQUE " : "") + "INDEX " + Translator.Quote(table + "." + create.Name.Value) +
                    " ON " + Translator.Quote(table) + " (" + string.Join(", ", columns) + ")");
    }

    /// <summary>
    /// SQLite cannot add a constraint to a table, so the table is made again with it and its rows
    /// and indexes copied over.
    /// </summary>
    private void AddConstraints(AlterTableAddTableElementStatement alter)
    {
        var table = alter.SchemaObjectName.BaseIdentifier.Value;
        var added = alter.Definition.TableConstraints.OfType<ForeignKeyConstraintDefinition>().Select(ForeignKey).ToList();
        // A PRIMARY KEY added this way becomes a plain UNIQUE constraint, and CHECK and DEFAULT
        // constraints are left out.
        foreach (var unique in alter.Definition.TableConstraints.OfType<UniqueConstraintDefinition>())
            added.Add("UNIQUE (" + string.Join(", ", unique.Columns.Select(c => Translator.Quote(c.Column.MultiPartIdentifier.Identifiers.Last().Value))) + ")");
        var create = Scalar("SELECT sql FROM main.sqlite_master WHERE type = 'table' AND name = '" + table.Replace("'", "''") + "' COLLATE NOCASE") as string;
        if (create == null) throw new SqlError(4902, 1, 16, "Cannot find the object \"" + table + "\" because it does not exist or you do not have permissions.");
        var indexes = new List<string>();
        using (var command = connection.CreateCommand())
        {
            command.CommandText = "SELECT sql FROM main.sqlite_master WHERE type = 'index' AND tbl_name = @table COLLATE NOCASE AND sql IS NOT NULL";
            command.Parameters.AddWithValue("@table", table);
            using var reader = command.ExecuteReader();
            while (reader.Read()) indexes.Add(reader.GetString(0));
        }
        var rebuilt = Translator.Quote(table + "__rebuilt");
        var body = create.Substring(create.IndexOf('('));
        body = body.Substring(0, body.LastIndexOf(')')) + ", " + string.Join(", ", added) + ")";
        var sql = "CREATE TABLE " + rebuilt + " " + body + "; INSERT INTO " + rebuilt + " SELECT * FROM " + Translator.Quote(table) +
                  "; DROP TABLE " + Translator.Quote(table) + "; ALTER TABLE " + rebuilt + " RENAME TO " + Translator.Quote(table) + "; " +
                  string.Join("; ", indexes);
        Log.Write("  ran: " + sql);
        try
        {
            Exec(sql);
        }
        catch (SqliteException e)
        {
            throw Map(e, "ALTER");
        }
        tokens.Done(TokenWriter.DoneMore, 0xAF, 0, inProcedure ? (byte)0xFF : (byte)0xFD);
    }

    /// <summary>The catalog views that the integrity check joins, over SQLite's own schema table.</summary>
    private void CreateCatalogViews()
    {
        // Each table gets exactly one clustered index row named PK_dbo.<table> and one allocation
        // unit, whatever indexes it really has, unlike SQL Server's sys.indexes and
        // sys.allocation_units.
        Exec("CREATE TEMP VIEW sys_indexes AS SELECT rowid AS object_id, 1 AS index_id, 'PK_dbo.' || name AS name, 'CLUSTERED' AS type_desc FROM main.sqlite_master WHERE type = 'table' AND name NOT LIKE 'sqlite%';" +
             "CREATE TEMP VIEW sys_allocation_units AS SELECT rowid AS allocation_unit_id, 1 AS type, 'IN_ROW_DATA' AS type_desc, rowid AS container_id FROM main.sqlite_master WHERE type = 'table' AND name NOT LIKE 'sqlite%';");
        connection.CreateFunction("object_id", (string name) => ObjectId(name));
    }

    private long? ObjectId(string name)
    {
        if (name == null) return null;
        var parts = name.Split('.');
        var objectName = parts.Last().Trim('[', ']');
        var schema = objectName.StartsWith("#") ? "temp" : "main";
        using var command = connection.CreateCommand();
        // Only tables and views are found, where SQL Server's OBJECT_ID also finds procedures,
        // functions, constraints and other objects.
        command.CommandText = "SELECT rowid FROM " + schema + ".sqlite_master WHERE name = @name COLLATE NOCASE AND type IN ('table', 'view')";
        command.Parameters.AddWithValue("@name", objectName);
        return command.ExecuteScalar() as long?;
    }

    private static readonly string[] CheckColumns =
    {
        "Error", "Level", "State", "MessageText", "RepairLevel", "Status", "DbId", "DbFragId", "ObjectID", "IndexId", "PartitionId",
        "AllocUnitId", "RidDbId", "RidPruId", "File", "Page", "Slot", "RefDbID", "RefPruId", "RefFile", "RefPage", "RefSlot", "Allocation"
    };

    /// <summary>
    /// DBCC CHECKDB gives a row per table (error 2593, with its row and page counts), a row per
    /// problem that SQLite's integrity check finds (with the repair it needs), and the summary
    /// (error 8989). DBCC CHECKTABLE with a repair option rebuilds the table's indexes.
    /// </summary>
    private List<Dictionary<string, object>> Dbcc(DbccStatement dbcc)
    {
        var target = dbcc.Literals.Count > 0 ? Convert.ToString(Eval(dbcc.Literals[0].Value)) : database;
        Log.Write("  DBCC " + dbcc.Command + " (" + target + ")");
        if (dbcc.Command == DbccCommand.CheckTable)
        {
            // DBCC CHECKTABLE always rebuilds the table's indexes and sends only message 2536,
            // with or without a repair option, where SQL Server changes nothing unless a repair
            // option is named.
            Exec("REINDEX " + Translator.Quote(target));
            tokens.Error(2536, 1, 0, "DBCC results for '" + target + "'.");
            return null;
        }
        if (dbcc.Command != DbccCommand.CheckDB)
            throw new SqlError(2526, 1, 16, "Incorrect DBCC statement. Check the documentation for the correct DBCC syntax and options.");
        // Only the current database can be checked, while SQL Server's CHECKDB accepts any
        // database by name or id.
        if (!string.Equals(target, database, StringComparison.OrdinalIgnoreCase))
            throw new SqlError(2520, 1, 16, "Could not find database '" + target + "'. The database either does not exist, or was dropped before a statement tried to use it.");

        var tables = new List<(long id, string name)>();
        var indexes = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        using (var command = connection.CreateCommand())
        {
            command.CommandText = "SELECT rowid, name, type, tbl_name FROM main.sqlite_master WHERE type IN ('table', 'index') AND name NOT LIKE 'sqlite%' ORDER BY rowid";
            using var reader = command.ExecuteReader();
            while (reader.Read())
            {
                if (reader.GetString(2) == "table") tables.Add((reader.GetInt64(0), reader.GetString(1)));
                else indexes[reader.GetString(1)] = reader.GetString(3);
            }
        }
        var rows = new List<Dictionary<string, object>>();
        Dictionary<string, object> Row(int error, string message, string repair, long objectId)
        {
            var row = CheckColumns.ToDictionary(c => c, c => (object)0L, StringComparer.OrdinalIgnoreCase);
            row["Error"] = (long)error;
            row["Level"] = 10L;
            row["State"] = 1L;
            row["MessageText"] = message;
            row["RepairLevel"] = repair;
            row["DbId"] = (long)(server.Databases().FindIndex(d => string.Equals(d, database, StringComparison.OrdinalIgnoreCase)) + 1);
            row["ObjectID"] = objectId;
            row["IndexId"] = 1L;
            row["AllocUnitId"] = objectId;
            return row;
        }

        int allocationErrors = 0, consistencyErrors = 0;
        using (var command = connection.CreateCommand())
        {
            command.CommandText = "PRAGMA main.integrity_check";
            using var reader = command.ExecuteReader();
            while (reader.Read())
            {
                var problem = reader.GetString(0);
                if (problem == "ok") break;
                var index = indexes.Keys.FirstOrDefault(i => problem.Contains(i));
                var table = index != null ? indexes[index] : tables.Select(t => t.name).FirstOrDefault(t => problem.Contains(t));
                var objectId = tables.FirstOrDefault(t => t.name == table).id;
                if (table == null) allocationErrors++;
                else consistencyErrors++;
                rows.Add(Row(index != null ? 8952 : 8951, problem, index != null ? "repair_rebuild" : "repair_allow_data_loss", objectId));
            }
        }
        long pageSize = Convert.ToInt64(Scalar("PRAGMA page_size"));
        foreach (var (id, name) in tables)
        {
            var count = Convert.ToInt64(Scalar("SELECT COUNT(*) FROM main." + Translator.Quote(name)));
            long pages;
            try
            {
                pages = Convert.ToInt64(Scalar("SELECT COUNT(*) FROM dbstat WHERE name = '" + name.Replace("'", "''") + "'"));
            }
            catch (SqlError)
            {
                pages = Math.Max(1, count * 64 / pageSize);
            }
            rows.Add(Row(2593, "There are " + count + " rows in " + pages + " pages for object \"" + name + "\".", null, id));
        }
        rows.Add(Row(8989, "CHECKDB found " + allocationErrors + " allocation errors and " + consistencyErrors + " consistency errors in database '" + database + "'.", null, 0));
        return rows;
    }

    private void DbccResults(DbccStatement dbcc)
    {
        var rows = Dbcc(dbcc);
        if (rows == null)
        {
            tokens.Done(TokenWriter.DoneMore, 0, 0, inProcedure ? (byte)0xFF : (byte)0xFD);
            return;
        }
        // The check rows always go out as a result set, which SQL Server does only WITH
        // TABLERESULTS and otherwise sends as informational messages.
        var columns = CheckColumns.Select(c => (c, c == "MessageText" || c == "RepairLevel" ? new SqlType(SqlKind.String) : new SqlType(SqlKind.BigInt))).ToList();
        tokens.Columns(columns);
        foreach (var row in rows) tokens.Row(columns, CheckColumns.Select(c => row[c]).ToArray());
        tokens.Done(TokenWriter.DoneMore | TokenWriter.DoneCount, 0, rows.Count, inProcedure ? (byte)0xFF : (byte)0xFD);
    }

    /// <summary>INSERT INTO table (columns) EXEC ('DBCC ...'): the DBCC rows go into the table.</summary>
    private void InsertExecute(InsertStatement insert, ExecuteInsertSource source)
    {
        if (!(source.Execute.ExecutableEntity is ExecutableStringList strings))
            throw new SqlError(50000, 1, 16, "INSERT ... EXEC of a procedure is not supported.");
        var text = string.Concat(strings.Strings.Select(s => Convert.ToString(Eval(s))));
        var script = (TSqlScript)new TSql160Parser(true).Parse(new StringReader(text), out var errors);
        // Only the first DBCC statement of the string is run and any other statement in it is
        // skipped, where SQL Server runs the whole string.
        var dbcc = errors.Count == 0 ? script.Batches.SelectMany(b => b.Statements).OfType<DbccStatement>().FirstOrDefault() : null;
        if (dbcc == null) throw new SqlError(50000, 1, 16, "INSERT ... EXEC supports DBCC only.");
        var rows = Dbcc(dbcc) ?? new List<Dictionary<string, object>>();
        var table = Translator.Translate(insert.InsertSpecification.Target);
        var columns = insert.InsertSpecification.Columns.Select(c => c.MultiPartIdentifier.Identifiers.Last().Value).ToList();
        foreach (var row in rows)
        {
            using var command = connection.CreateCommand();
            command.CommandText = "INSERT INTO " + table + " (" + string.Join(", ", columns.Select(Translator.Quote)) + ") VALUES (" +
                                  string.Join(", ", columns.Select((c, i) => "@v" + i)) + ")";
            for (var i = 0; i < columns.Count; i++)
                command.Parameters.AddWithValue("@v" + i, row.TryGetValue(columns[i], out var value) && value != null ? value : DBNull.Value);
            command.ExecuteNonQuery();
        }
        Log.Write("  inserted " + rows.Count + " DBCC rows into " + table);
        tokens.Done(TokenWriter.DoneMore | TokenWriter.DoneCount, 0xC3, rows.Count, inProcedure ? (byte)0xFF : (byte)0xFD);
    }
}
