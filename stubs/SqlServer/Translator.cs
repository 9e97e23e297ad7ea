// Part of the SQL Server stand-in: rewrites the tokens of one T-SQL statement or expression into
// SQLite's dialect, and works out the SQL Server types of a query's columns.
using System.Text;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServerStandIn;

public static class Translator
{
    private static readonly HashSet<string> DatePartFunctions = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { "datepart", "dateadd", "datediff", "datename" };

    /// <summary>The SQLite text for the tokens of a fragment.</summary>
    public static string Translate(TSqlFragment fragment) =>
        Translate(fragment.ScriptTokenStream, fragment.FirstTokenIndex, fragment.LastTokenIndex);

    public static string Translate(IList<TSqlParserToken> tokens, int first, int last)
    {
        var output = new StringBuilder();
        var depth = 0;
        // Pending LIMIT clauses from TOP, by the bracket depth of their SELECT.
        var limits = new Stack<(int depth, string limit)>();

        int Next(int index)
        {
            for (var j = index + 1; j <= last; j++)
                if (!IsTrivia(tokens[j])) return j;
            return -1;
        }

        string Text(int index) => index < 0 ? "" : tokens[index].Text;
        bool Is(int index, string text) => index >= 0 && string.Equals(Name(tokens[index]), text, StringComparison.OrdinalIgnoreCase);

        int previous = -1;
        for (var i = first; i <= last; i++)
        {
            var token = tokens[i];
            if (IsTrivia(token))
            {
                if (token.TokenType == TSqlTokenType.WhiteSpace) output.Append(' ');
                continue;
            }
            var next = Next(i);
            var name = Name(token);
            switch (token.TokenType)
            {
                case TSqlTokenType.Semicolon:
                    continue;
                case TSqlTokenType.UnicodeStringLiteral:
                    output.Append(token.Text.Substring(1));
                    break;
                case TSqlTokenType.HexLiteral:
                    output.Append("X'").Append(token.Text.Substring(2)).Append('\'');
                    break;
                case TSqlTokenType.LeftParenthesis:
                    if (Is(next, "max") && tokens[Next(next)].TokenType == TSqlTokenType.RightParenthesis)
                    {
                        i = Next(next);
                        continue;
                    }
                    depth++;
                    output.Append('(');
                    break;
                case TSqlTokenType.RightParenthesis:
                    while (limits.Count > 0 && limits.Peek().depth == depth) output.Append(" LIMIT ").Append(limits.Pop().limit).Append(' ');
                    depth--;
                    output.Append(')');
                    break;
                case TSqlTokenType.Plus:
                    // Concatenation is recognised only when a string literal sits right beside the
                    // plus. SQL Server concatenates whenever either operand has a string type, so
                    // two string columns joined with + stay +, which SQLite treats as numeric
                    // addition.
                    var isText = previous >= 0 && IsString(tokens[previous]) || next >= 0 && IsString(tokens[next]);
                    output.Append(isText ? "||" : "+");
                    break;
                case TSqlTokenType.Top:
                {
                    // TOP (n) or TOP n becomes LIMIT n at the end of this SELECT.
                    string limit;
                    if (tokens[next].TokenType == TSqlTokenType.LeftParenthesis)
                    {
                        var close = next;
                        var level = 0;
                        do
                        {
                            if (tokens[close].TokenType == TSqlTokenType.LeftParenthesis) level++;
                            if (tokens[close].TokenType == TSqlTokenType.RightParenthesis) level--;
                            if (level > 0) close++;
                        } while (level > 0);
                        limit = Translate(tokens, next, close);
                        i = close;
                    }
                    else
                    {
                        limit = Text(next);
                        i = next;
                    }
                    limits.Push((depth, limit));
                    break;
                }
                case TSqlTokenType.Insert:
                    output.Append(tokens[next].TokenType == TSqlTokenType.Into ? "INSERT" : "INSERT INTO");
                    break;
                case TSqlTokenType.Delete:
                    output.Append(tokens[next].TokenType == TSqlTokenType.From ? "DELETE" : "DELETE FROM");
                    break;
                case TSqlTokenType.Variable:
                    // SQLite's changes() counts only rows changed by the last INSERT, UPDATE or
                    // DELETE. SQL Server's @@ROWCOUNT is also set by SELECT and most other
                    // statements, so reading it after a SELECT gives a different result here.
                    output.Append(name.ToUpperInvariant() switch
                    {
                        "@@ROWCOUNT" => "changes()",
                        "@@IDENTITY" => "last_insert_rowid()",
                        "@@TRANCOUNT" => "trancount()",
                        _ => token.Text
                    });
                    break;
                default:
                    if (next >= 0 && tokens[next].TokenType == TSqlTokenType.Dot && (Is(i, "dbo") || Is(i, "sys") || Is(i, "INFORMATION_SCHEMA")))
                    {
                        // dbo.X is X; sys.X and INFORMATION_SCHEMA.X are views of the stand-in.
                        var objectName = Next(next);
                        var objectText = Name(tokens[objectName]);
                        output.Append(Quote(Is(i, "dbo") ? objectText
                            : Is(i, "sys") ? "sys_" + objectText.ToLowerInvariant()
                            : "INFORMATION_SCHEMA_" + objectText.ToUpperInvariant()));
                        i = objectName;
                        previous = objectName;
                        continue;
                    }
                    if (name.StartsWith("#"))
                    {
                        output.Append(Quote(name));
                        break;
                    }
                    if (Is(i, "scope_identity"))
                    {
                        output.Append("last_insert_rowid");
                        break;
                    }
                    if (Is(i, "count_big"))
                    {
                        output.Append("count");
                        break;
                    }
                    if (DatePartFunctions.Contains(name) && next >= 0 && tokens[next].TokenType == TSqlTokenType.LeftParenthesis)
                    {
                        // The date part is a bare word in T-SQL and a string here.
                        var part = Next(next);
                        output.Append(name).Append("('").Append(Name(tokens[part])).Append('\'');
                        depth++;
                        i = part;
                        break;
                    }
                    output.Append(token.Text);
                    break;
            }
            previous = i;
        }
        while (limits.Count > 0) output.Append(" LIMIT ").Append(limits.Pop().limit);
        return output.ToString();
    }

    public static string Quote(string name) => "[" + name.Replace("]", "]]") + "]";

    /// <summary>An identifier's name without its brackets or quotes; other tokens' text.</summary>
    public static string Name(TSqlParserToken token)
    {
        var text = token.Text;
        if (token.TokenType == TSqlTokenType.QuotedIdentifier && text.Length >= 2)
            return text.Substring(1, text.Length - 2).Replace("]]", "]");
        return text;
    }

    private static bool IsTrivia(TSqlParserToken token) =>
        token.TokenType == TSqlTokenType.WhiteSpace || token.TokenType == TSqlTokenType.SingleLineComment || token.TokenType == TSqlTokenType.MultilineComment;

    private static bool IsString(TSqlParserToken token) =>
        token.TokenType == TSqlTokenType.AsciiStringLiteral || token.TokenType == TSqlTokenType.UnicodeStringLiteral;

    /// <summary>
    /// The SQL Server type of each column of a query where its expression shows it (casts,
    /// counts, literals); null where SQLite's declared column type is to be used.
    /// </summary>
    public static List<SqlType> ColumnTypes(QueryExpression query, IDictionary<string, TdsValue> parameters, Func<string, string, SqlType> tableColumn)
    {
        while (query is BinaryQueryExpression binary) query = binary.FirstQueryExpression;
        while (query is QueryParenthesisExpression parenthesis) query = parenthesis.QueryExpression;
        var result = new List<SqlType>();
        if (query is QuerySpecification specification)
        {
            foreach (var element in specification.SelectElements)
                result.Add(element is SelectScalarExpression scalar ? TypeOf(scalar.Expression, specification, parameters, tableColumn) : null);
        }
        return result;
    }

    private static SqlType TypeOf(ScalarExpression expression, QuerySpecification scope, IDictionary<string, TdsValue> parameters, Func<string, string, SqlType> tableColumn)
    {
        switch (expression)
        {
            case CastCall cast:
                return SqlType.Parse(TypeName(cast.DataType));
            case ConvertCall convert:
                return SqlType.Parse(TypeName(convert.DataType));
            case IntegerLiteral _:
                return new SqlType(SqlKind.Int);
            case NumericLiteral _:
                // Every decimal literal is typed decimal(38,10) here. SQL Server sizes a literal
                // from its own digits, so 1.5 is numeric(2,1) there.
                return new SqlType(SqlKind.Decimal, 38, 10);
            case StringLiteral _:
                return new SqlType(SqlKind.String);
            case ParenthesisExpression parenthesis:
                return TypeOf(parenthesis.Expression, scope, parameters, tableColumn);
            case UnaryExpression unary:
                return TypeOf(unary.Expression, scope, parameters, tableColumn);
            case BinaryExpression binary:
                // Here the first operand with a known type decides the result. SQL Server uses
                // data type precedence instead, so an int literal plus a decimal literal is
                // decimal there but int here.
                return TypeOf(binary.FirstExpression, scope, parameters, tableColumn) ?? TypeOf(binary.SecondExpression, scope, parameters, tableColumn);
            case SearchedCaseExpression searched:
                return searched.WhenClauses.Select(w => TypeOf(w.ThenExpression, scope, parameters, tableColumn)).FirstOrDefault(t => t != null)
                       ?? (searched.ElseExpression == null ? null : TypeOf(searched.ElseExpression, scope, parameters, tableColumn));
            case SimpleCaseExpression simple:
                return simple.WhenClauses.Select(w => TypeOf(w.ThenExpression, scope, parameters, tableColumn)).FirstOrDefault(t => t != null)
                       ?? (simple.ElseExpression == null ? null : TypeOf(simple.ElseExpression, scope, parameters, tableColumn));
            case CoalesceExpression coalesce:
                return coalesce.Expressions.Select(e => TypeOf(e, scope, parameters, tableColumn)).FirstOrDefault(t => t != null);
            case ScalarSubquery subquery:
                return ColumnTypes(subquery.QueryExpression, parameters, tableColumn).FirstOrDefault();
            case VariableReference variable:
                return parameters != null && parameters.TryGetValue(variable.Name, out var value) ? value.Type : null;
            case GlobalVariableExpression _:
                // All global variables are typed int here, whereas SQL Server's @@VERSION and
                // @@SERVERNAME, for example, are nvarchar.
                return new SqlType(SqlKind.Int);
            case FunctionCall call:
                switch (call.FunctionName.Value.ToLowerInvariant())
                {
                    // len is always int here, but SQL Server's LEN returns bigint for
                    // varchar(max), nvarchar(max) and varbinary(max) arguments.
                    case "count": case "datepart": case "datediff": case "len": case "charindex": case "year": case "month": case "day":
                        return new SqlType(SqlKind.Int);
                    case "count_big":
                        return new SqlType(SqlKind.BigInt);
                    case "sum": case "min": case "max": case "avg": case "isnull": case "abs":
                        return call.Parameters.Count > 0 ? TypeOf(call.Parameters[0], scope, parameters, tableColumn) : null;
                    case "getdate": case "sysdatetime": case "getutcdate": case "dateadd":
                        return new SqlType(SqlKind.DateTime);
                    default:
                        return null;
                }
            case ColumnReferenceExpression column when column.MultiPartIdentifier != null:
            {
                // [Alias].[Column] takes the type of that column in the table or derived table.
                var parts = column.MultiPartIdentifier.Identifiers;
                var columnName = parts.Last().Value;
                var references = scope?.FromClause?.TableReferences;
                var table = parts.Count > 1 ? FindTable(references, parts[parts.Count - 2].Value) : null;
                if (table == null && parts.Count == 1 && references?.Count == 1) table = references[0];
                if (table is NamedTableReference named)
                    return tableColumn(named.SchemaObject.BaseIdentifier.Value, columnName);
                if (table is QueryDerivedTable derived && derived.QueryExpression is QuerySpecification inner)
                {
                    foreach (var element in inner.SelectElements.OfType<SelectScalarExpression>())
                    {
                        var elementName = element.ColumnName?.Value ?? (element.Expression as ColumnReferenceExpression)?.MultiPartIdentifier?.Identifiers.Last().Value;
                        if (string.Equals(elementName, columnName, StringComparison.OrdinalIgnoreCase))
                            return TypeOf(element.Expression, inner, parameters, tableColumn);
                    }
                }
                return null;
            }
            default:
                return null;
        }
    }

    private static TableReference FindTable(IEnumerable<TableReference> references, string alias)
    {
        if (references == null) return null;
        foreach (var reference in references)
        {
            switch (reference)
            {
                case QueryDerivedTable derived when string.Equals(derived.Alias?.Value, alias, StringComparison.OrdinalIgnoreCase):
                    return derived;
                case NamedTableReference named when string.Equals(named.Alias?.Value ?? named.SchemaObject.BaseIdentifier.Value, alias, StringComparison.OrdinalIgnoreCase):
                    return named;
                case JoinTableReference join:
                    var found = FindTable(new[] { join.FirstTableReference, join.SecondTableReference }, alias);
                    if (found != null) return found;
                    break;
                case JoinParenthesisTableReference parenthesis:
                    found = FindTable(new[] { parenthesis.Join }, alias);
                    if (found != null) return found;
                    break;
            }
        }
        return null;
    }

    /// <summary>A type reference as text, such as "decimal(19,2)" or "nvarchar" for nvarchar(max).</summary>
    public static string TypeName(DataTypeReference type)
    {
        var name = type.Name.BaseIdentifier.Value.ToLowerInvariant();
        if (type is ParameterizedDataTypeReference parameterized && parameterized.Parameters.Count > 0 && !(parameterized.Parameters[0] is MaxLiteral))
            name += "(" + string.Join(",", parameterized.Parameters.Select(p => p.Value)) + ")";
        return name;
    }
}
