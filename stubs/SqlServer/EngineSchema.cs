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
        if (Server.IsMaster(name) || !server.Exists(name))
            throw new SqlError(3701, 11, 14, "Cannot drop the database '" + name + "', because it does not exist or you do not have permission.");
        if (string.Equals(name, database, StringComparison.OrdinalIgnoreCase))
            throw new SqlError(3702, 3, 16, "Cannot drop database \"" + name + "\" because it is currently in use.");
        File.Delete(server.PathOf(name));
        server.Changed(name);
        Log.Write("  dropped database " + name);
    }

    private static string DevicePath(IList<DeviceInfo> devices) =>
        ((Literal)devices[0].PhysicalDevice).Value.Replace('\\', '/');

    private void BackupDatabase(BackupDatabaseStatement backup)
    {
        var name = backup.DatabaseName.Value;
        var path = DevicePath(backup.Devices);
        if (!server.Exists(name) || Server.IsMaster(name))
            throw new SqlError(911, 1, 16, "Database '" + name + "' does not exist. Make sure that the name is entered correctly.");
        if (!Directory.Exists(Path.GetDirectoryName(path)))
            throw new SqlError(3201, 1, 16, "Cannot open backup device '" + path + "'. Operating system error 3(The system cannot find the path specified.).");
        File.Delete(path);
        using (var source = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = server.PathOf(name), Mode = SqliteOpenMode.ReadOnly, Pooling = false }.ToString()))
        using (var target = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = path, Pooling = false }.ToString()))
        {
            source.Open();
            target.Open();
            source.BackupDatabase(target);
        }
        Log.Write("  backed up " + name + " to " + path);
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
        var table = create.SchemaObjectName.BaseIdentifier.Value;
        var definitions = new List<string>();
        string identity = null;
        foreach (var column in create.Definition.ColumnDefinitions)
        {
            var name = Translator.Quote(column.ColumnIdentifier.Value);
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
        var temporary = table.StartsWith("#") ? "TEMP " : "";
        Run(create, "CREATE " + temporary + "TABLE " + Translator.Quote(table) + " (" + string.Join(", ", definitions) + ")");
    }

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

    /// <summary>Views of the catalog that the integrity check joins; filled in by DBCC support.</summary>
    private void CreateCatalogViews()
    {
    }

    private void Dbcc(DbccStatement dbcc, string target)
    {
        throw new SqlError(2526, 1, 16, "Incorrect DBCC statement. Check the documentation for the correct DBCC syntax and options.");
    }

    private void InsertExecute(InsertStatement insert, ExecuteInsertSource source)
    {
        throw new SqlError(50000, 1, 16, "INSERT ... EXEC is not supported.");
    }
}
