// Part of the SQL Server stand-in: SQL types, reading typed RPC parameters and writing TDS tokens.
using System.Buffers.Binary;
using System.Numerics;
using System.Text;

namespace SqlServerStandIn;

public enum SqlKind { Int, BigInt, SmallInt, TinyInt, Bit, Decimal, Float, String, Binary, DateTime, Date, Guid }

public class SqlType
{
    public SqlKind Kind;
    public byte Precision = 18, Scale;

    public SqlType(SqlKind kind, byte precision = 18, byte scale = 0)
    {
        Kind = kind;
        Precision = precision;
        Scale = scale;
    }

    /// <summary>A T-SQL type name such as "decimal(19,2)" or "nvarchar"; null when it is none.</summary>
    public static SqlType Parse(string name)
    {
        if (string.IsNullOrEmpty(name)) return null;
        var baseName = name.Split('(', '_')[0].Trim().Trim('[', ']').ToLowerInvariant();
        switch (baseName)
        {
            case "int": case "integer": return new SqlType(SqlKind.Int);
            case "bigint": return new SqlType(SqlKind.BigInt);
            case "smallint": return new SqlType(SqlKind.SmallInt);
            case "tinyint": return new SqlType(SqlKind.TinyInt);
            case "bit": return new SqlType(SqlKind.Bit);
            case "float": case "real": return new SqlType(SqlKind.Float);
            // money becomes decimal(19,4), so money columns are described to the client as decimal
            // rather than money, and smallmoney is not recognised at all.
            case "money": return new SqlType(SqlKind.Decimal, 19, 4);
            case "decimal": case "numeric":
            {
                // "decimal(19,2)" in T-SQL; "decimal_19_2" as a column type in the SQLite file.
                var arguments = name.Contains('(') ? name.Split('(', ')')[1].Split(',') : name.Split('_').Skip(1).ToArray();
                byte precision = arguments.Length > 0 ? byte.Parse(arguments[0].Trim()) : (byte)18;
                byte scale = arguments.Length > 1 ? byte.Parse(arguments[1].Trim()) : (byte)0;
                return new SqlType(SqlKind.Decimal, precision, scale);
            }
            case "char": case "varchar": case "nchar": case "nvarchar": case "text": case "ntext": case "sysname": case "xml":
                return new SqlType(SqlKind.String);
            case "binary": case "varbinary": case "image": case "rowversion": case "timestamp": case "blob":
                return new SqlType(SqlKind.Binary);
            case "datetime": case "datetime2": case "smalldatetime": case "datetimeoffset":
                return new SqlType(SqlKind.DateTime);
            case "date": return new SqlType(SqlKind.Date);
            case "uniqueidentifier": return new SqlType(SqlKind.Guid);
            default: return null;
        }
    }

    /// <summary>Turns a value read from SQLite into the CLR value of this type.</summary>
    public object Convert(object value)
    {
        if (value == null || value is DBNull) return null;
        switch (Kind)
        {
            case SqlKind.Int: case SqlKind.BigInt: case SqlKind.SmallInt: case SqlKind.TinyInt:
                return value is string s ? long.Parse(s) : System.Convert.ToInt64(value);
            case SqlKind.Bit:
                return value is string b ? b == "1" || b.Equals("true", StringComparison.OrdinalIgnoreCase) : System.Convert.ToInt64(value) != 0;
            case SqlKind.Decimal:
                return Math.Round(System.Convert.ToDecimal(value, System.Globalization.CultureInfo.InvariantCulture), Scale, MidpointRounding.AwayFromZero);
            case SqlKind.Float:
                return System.Convert.ToDouble(value, System.Globalization.CultureInfo.InvariantCulture);
            case SqlKind.String:
                return value is byte[] bytes ? Encoding.UTF8.GetString(bytes) : System.Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
            case SqlKind.Binary:
                return value is byte[] ? value : Encoding.UTF8.GetBytes(value.ToString());
            case SqlKind.DateTime: case SqlKind.Date:
                return value is DateTime ? value : DateTime.Parse(value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
            case SqlKind.Guid:
                return value is byte[] g ? new Guid(g) : Guid.Parse(value.ToString());
        }
        return value;
    }
}

public class TdsValue
{
    public SqlType Type;
    public object Value;

    /// <summary>The value as SQLite stores it: numbers, text dates, 0/1 for bits.</summary>
    public object ToSqlite() => ToSqlite(Value);

    public static object ToSqlite(object value)
    {
        switch (value)
        {
            case null: return DBNull.Value;
            case bool b: return b ? 1L : 0L;
            // Decimals are stored as double, so digits beyond double precision are lost, unlike
            // SQL Server's exact decimal storage.
            case decimal d: return (double)d;
            case DateTime t: return t.ToString("yyyy-MM-dd HH:mm:ss.fff", System.Globalization.CultureInfo.InvariantCulture);
            case Guid g: return g.ToString();
            default: return value;
        }
    }
}

/// <summary>Reads the parts of a client message.</summary>
public class TdsReader
{
    private readonly byte[] data;
    private int position;

    public TdsReader(byte[] data, int position)
    {
        this.data = data;
        this.position = position;
    }

    public bool End => position >= data.Length;

    public byte Byte() => data[position++];

    public ushort UShort()
    {
        var value = BinaryPrimitives.ReadUInt16LittleEndian(data.AsSpan(position));
        position += 2;
        return value;
    }

    public byte[] Bytes(int count)
    {
        var value = data.AsSpan(position, count).ToArray();
        position += count;
        return value;
    }

    public string Unicode(int characters) => Encoding.Unicode.GetString(Bytes(characters * 2));

    public string BVarChar() => Unicode(Byte());

    /// <summary>Reads TYPE_INFO and then the value of one RPC parameter.</summary>
    public TdsValue TypedValue()
    {
        var code = Byte();
        switch (code)
        {
            case 0x30: return Value(SqlKind.TinyInt, Bytes(1));
            case 0x32: return Value(SqlKind.Bit, Bytes(1));
            case 0x34: return Value(SqlKind.SmallInt, Bytes(2));
            case 0x38: return Value(SqlKind.Int, Bytes(4));
            case 0x7F: return Value(SqlKind.BigInt, Bytes(8));
            case 0x3E: return Value(SqlKind.Float, Bytes(8));
            case 0x3B: return Value(SqlKind.Float, Bytes(4));
            case 0x3D: return DateTimeValue(Bytes(8));
            case 0x26: case 0x68: case 0x6D: case 0x6F: case 0x24: case 0x6E:
            {
                Byte();
                var length = Byte();
                if (length == 0) return new TdsValue { Type = new SqlType(KindOf(code)) };
                var bytes = Bytes(length);
                if (code == 0x6F) return DateTimeValue(bytes);
                if (code == 0x6E) return new TdsValue { Type = new SqlType(SqlKind.Decimal, 19, 4), Value = Money(bytes) };
                return Value(code == 0x26 ? (length == 8 ? SqlKind.BigInt : length == 2 ? SqlKind.SmallInt : length == 1 ? SqlKind.TinyInt : SqlKind.Int) : KindOf(code), bytes);
            }
            case 0x6A: case 0x6C:
            {
                Byte();
                var type = new SqlType(SqlKind.Decimal, Byte(), Byte());
                var length = Byte();
                if (length == 0) return new TdsValue { Type = type };
                var sign = Byte();
                var magnitude = new BigInteger(Bytes(length - 1), isUnsigned: true);
                var value = (decimal)magnitude / (decimal)BigInteger.Pow(10, type.Scale);
                return new TdsValue { Type = type, Value = sign == 1 ? value : -value };
            }
            case 0x28:
            {
                var length = Byte();
                return new TdsValue { Type = new SqlType(SqlKind.Date), Value = length == 0 ? null : (object)DateFromDays(Bytes(3)) };
            }
            case 0x29: case 0x2A: case 0x2B:
            {
                var scale = Byte();
                var length = Byte();
                if (length == 0) return new TdsValue { Type = new SqlType(SqlKind.DateTime) };
                var bytes = Bytes(length);
                var timeLength = scale <= 2 ? 3 : scale <= 4 ? 4 : 5;
                var units = 0L;
                for (var i = timeLength - 1; i >= 0; i--) units = units * 256 + bytes[i];
                var ticks = units * (long)Math.Pow(10, 7 - scale);
                var date = code == 0x29 ? DateTime.MinValue : DateFromDays(bytes.AsSpan(timeLength, 3).ToArray());
                // For datetimeoffset the trailing offset bytes are read but never applied, so the
                // value keeps the sent time and loses its offset, where SQL Server keeps both.
                return new TdsValue { Type = new SqlType(SqlKind.DateTime), Value = date.AddTicks(ticks) };
            }
            case 0xA5: case 0xAD:
            {
                var maxLength = UShort();
                var bytes = maxLength == 0xFFFF ? Plp() : Counted();
                return new TdsValue { Type = new SqlType(SqlKind.Binary), Value = bytes };
            }
            case 0xA7: case 0xAF: case 0xE7: case 0xEF:
            {
                var maxLength = UShort();
                // The five collation bytes are skipped and char or varchar text is decoded as
                // Latin-1 whatever code page the collation names, where SQL Server uses the
                // collation's code page.
                Bytes(5);
                var bytes = maxLength == 0xFFFF ? Plp() : Counted();
                var text = bytes == null ? null : code >= 0xE7 ? Encoding.Unicode.GetString(bytes) : Encoding.Latin1.GetString(bytes);
                return new TdsValue { Type = new SqlType(SqlKind.String), Value = text };
            }
            default:
                // Parameter types not listed here, such as sql_variant or table-valued parameters,
                // fail with NotSupportedException, where SQL Server accepts them.
                throw new NotSupportedException("parameter type 0x" + code.ToString("X2"));
        }
    }

    private static SqlKind KindOf(byte code) => code switch
    {
        0x68 => SqlKind.Bit,
        0x6D => SqlKind.Float,
        0x6F => SqlKind.DateTime,
        0x24 => SqlKind.Guid,
        0x6E => SqlKind.Decimal,
        _ => SqlKind.Int
    };

    private static TdsValue Value(SqlKind kind, byte[] bytes)
    {
        object value = kind switch
        {
            SqlKind.Bit => bytes[0] != 0,
            SqlKind.TinyInt => (long)bytes[0],
            SqlKind.SmallInt => (long)BinaryPrimitives.ReadInt16LittleEndian(bytes),
            SqlKind.Int => (long)BinaryPrimitives.ReadInt32LittleEndian(bytes),
            SqlKind.BigInt => BinaryPrimitives.ReadInt64LittleEndian(bytes),
            SqlKind.Float => bytes.Length == 4 ? BitConverter.ToSingle(bytes) : BitConverter.ToDouble(bytes),
            SqlKind.Guid => new Guid(bytes),
            _ => throw new NotSupportedException(kind.ToString())
        };
        return new TdsValue { Type = new SqlType(kind), Value = value };
    }

    private static TdsValue DateTimeValue(byte[] bytes)
    {
        DateTime value;
        if (bytes.Length == 4)
            value = new DateTime(1900, 1, 1).AddDays(BinaryPrimitives.ReadUInt16LittleEndian(bytes)).AddMinutes(BinaryPrimitives.ReadUInt16LittleEndian(bytes.AsSpan(2)));
        else
            value = new DateTime(1900, 1, 1).AddDays(BinaryPrimitives.ReadInt32LittleEndian(bytes)).AddMilliseconds(BinaryPrimitives.ReadUInt32LittleEndian(bytes.AsSpan(4)) * 10.0 / 3);
        return new TdsValue { Type = new SqlType(SqlKind.DateTime), Value = value };
    }

    private static decimal Money(byte[] bytes)
    {
        var raw = bytes.Length == 4 ? BinaryPrimitives.ReadInt32LittleEndian(bytes)
            : ((long)BinaryPrimitives.ReadInt32LittleEndian(bytes) << 32) | BinaryPrimitives.ReadUInt32LittleEndian(bytes.AsSpan(4));
        return raw / 10000m;
    }

    private static DateTime DateFromDays(byte[] bytes) => DateTime.MinValue.AddDays(bytes[0] | bytes[1] << 8 | bytes[2] << 16);

    private byte[] Counted()
    {
        var length = UShort();
        return length == 0xFFFF ? null : Bytes(length);
    }

    private byte[] Plp()
    {
        var total = BinaryPrimitives.ReadUInt64LittleEndian(data.AsSpan(position));
        position += 8;
        if (total == ulong.MaxValue) return null;
        var result = new MemoryStream();
        while (true)
        {
            var chunk = BinaryPrimitives.ReadInt32LittleEndian(data.AsSpan(position));
            position += 4;
            if (chunk == 0) break;
            result.Write(Bytes(chunk));
        }
        return result.ToArray();
    }
}

/// <summary>Builds the token stream of one response.</summary>
public class TokenWriter
{
    public const ushort DoneMore = 0x1, DoneError = 0x2, DoneInTransaction = 0x4, DoneCount = 0x10, DoneAttention = 0x20;
    public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

    private readonly MemoryStream output = new MemoryStream();

    public byte[] ToArray() => output.ToArray();

    private void Byte(int value) => output.WriteByte((byte)value);

    private void UShort(int value)
    {
        Byte(value);
        Byte(value >> 8);
    }

    private void Int(int value)
    {
        Span<byte> bytes = stackalloc byte[4];
        BinaryPrimitives.WriteInt32LittleEndian(bytes, value);
        output.Write(bytes);
    }

    private void Long(long value)
    {
        Span<byte> bytes = stackalloc byte[8];
        BinaryPrimitives.WriteInt64LittleEndian(bytes, value);
        output.Write(bytes);
    }

    private static byte[] BVarChar(string text)
    {
        var bytes = Encoding.Unicode.GetBytes(text ?? "");
        return new[] { (byte)(bytes.Length / 2) }.Concat(bytes).ToArray();
    }

    /// <summary>Writes a token whose body follows a two-byte length.</summary>
    private void Sized(byte token, params byte[][] parts)
    {
        Byte(token);
        UShort(parts.Sum(p => p.Length));
        foreach (var part in parts) output.Write(part);
    }

    public void EnvChange(byte type, string newValue, string oldValue) =>
        Sized(0xE3, new[] { type }, BVarChar(newValue), BVarChar(oldValue));

    public void EnvChangeBytes(byte type, byte[] newValue, byte[] oldValue) =>
        Sized(0xE3, new[] { type, (byte)newValue.Length }, newValue, new[] { (byte)oldValue.Length }, oldValue);

    /// <summary>
    /// The acknowledgement always carries the same fixed TDS and server version bytes, whatever the
    /// client asked for at login, where SQL Server reports its own negotiated version.
    /// </summary>
    public void LoginAck() =>
        Sized(0xAD, new byte[] { 1, 0x74, 0x00, 0x00, 0x04 }, BVarChar("Microsoft SQL Server"), new byte[] { 13, 0, 0x0F, 0xA1 });

    public void Error(int number, byte state, byte severity, string message, int line = 1) =>
        Message(severity > 10 ? (byte)0xAA : (byte)0xAB, number, state, severity, message, line);

    private void Message(byte token, int number, byte state, byte severity, string message, int line)
    {
        var text = Encoding.Unicode.GetBytes(message);
        var head = new byte[6];
        BinaryPrimitives.WriteInt32LittleEndian(head, number);
        head[4] = state;
        head[5] = severity;
        var lineBytes = new byte[4];
        BinaryPrimitives.WriteInt32LittleEndian(lineBytes, line);
        // The server name is always localhost and the procedure name always empty, where SQL
        // Server sends its instance name and the procedure that raised the message.
        Sized(token, head, BitConverter.GetBytes((ushort)(text.Length / 2)), text, BVarChar("localhost"), BVarChar(""), lineBytes);
    }

    public void Done(ushort status, ushort command, long rows, byte token = 0xFD)
    {
        Byte(token);
        UShort(status);
        UShort(command);
        Long(rows);
    }

    public void ReturnStatus(int value)
    {
        Byte(0x79);
        Int(value);
    }

    public void Columns(IList<(string name, SqlType type)> columns)
    {
        Byte(0x81);
        UShort(columns.Count);
        foreach (var (name, type) in columns)
        {
            Int(0);
            UShort(0x0009); // nullable, updatable unknown
            // Columns are described by kind only: every string as nvarchar(max), every binary as
            // varbinary(max), every date-time as datetime2(7) and every integer as a nullable int
            // of its size, where SQL Server sends each column's declared type, length and
            // collation.
            switch (type.Kind)
            {
                case SqlKind.Int: Byte(0x26); Byte(4); break;
                case SqlKind.BigInt: Byte(0x26); Byte(8); break;
                case SqlKind.SmallInt: Byte(0x26); Byte(2); break;
                case SqlKind.TinyInt: Byte(0x26); Byte(1); break;
                case SqlKind.Bit: Byte(0x68); Byte(1); break;
                case SqlKind.Decimal: Byte(0x6A); Byte(17); Byte(type.Precision); Byte(type.Scale); break;
                case SqlKind.Float: Byte(0x6D); Byte(8); break;
                case SqlKind.String: Byte(0xE7); UShort(0xFFFF); output.Write(Collation); break;
                case SqlKind.Binary: Byte(0xA5); UShort(0xFFFF); break;
                case SqlKind.DateTime: Byte(0x2A); Byte(7); break;
                case SqlKind.Date: Byte(0x28); break;
                case SqlKind.Guid: Byte(0x24); Byte(16); break;
            }
            output.Write(BVarChar(name));
        }
    }

    public void Row(IList<(string name, SqlType type)> columns, object[] values)
    {
        Byte(0xD1);
        for (var i = 0; i < columns.Count; i++)
        {
            var type = columns[i].type;
            var value = values[i];
            switch (type.Kind)
            {
                case SqlKind.Int: case SqlKind.BigInt: case SqlKind.SmallInt: case SqlKind.TinyInt:
                {
                    var size = type.Kind == SqlKind.Int ? 4 : type.Kind == SqlKind.BigInt ? 8 : type.Kind == SqlKind.SmallInt ? 2 : 1;
                    if (value == null) { Byte(0); break; }
                    Byte(size);
                    var bytes = BitConverter.GetBytes((long)value);
                    output.Write(bytes, 0, size);
                    break;
                }
                case SqlKind.Bit:
                    if (value == null) Byte(0);
                    else { Byte(1); Byte((bool)value ? 1 : 0); }
                    break;
                case SqlKind.Decimal:
                {
                    if (value == null) { Byte(0); break; }
                    var number = (decimal)value;
                    Byte(17);
                    Byte(number >= 0 ? 1 : 0);
                    var magnitude = new BigInteger(Math.Abs(number) * (decimal)Math.Pow(10, type.Scale));
                    var bytes = new byte[16];
                    magnitude.TryWriteBytes(bytes, out _, isUnsigned: true);
                    output.Write(bytes);
                    break;
                }
                case SqlKind.Float:
                    if (value == null) Byte(0);
                    else { Byte(8); output.Write(BitConverter.GetBytes((double)value)); }
                    break;
                case SqlKind.String:
                    Plp(value == null ? null : Encoding.Unicode.GetBytes((string)value));
                    break;
                case SqlKind.Binary:
                    Plp((byte[])value);
                    break;
                case SqlKind.DateTime:
                {
                    if (value == null) { Byte(0); break; }
                    var time = (DateTime)value;
                    Byte(8);
                    var units = time.TimeOfDay.Ticks;
                    for (var b = 0; b < 5; b++) Byte((int)(units >> (8 * b)));
                    Days(time);
                    break;
                }
                case SqlKind.Date:
                    if (value == null) Byte(0);
                    else { Byte(3); Days((DateTime)value); }
                    break;
                case SqlKind.Guid:
                    if (value == null) Byte(0);
                    else { Byte(16); output.Write(((Guid)value).ToByteArray()); }
                    break;
            }
        }
    }

    private void Days(DateTime value)
    {
        var days = (int)(value.Date - DateTime.MinValue).TotalDays;
        Byte(days);
        Byte(days >> 8);
        Byte(days >> 16);
    }

    private void Plp(byte[] bytes)
    {
        if (bytes == null)
        {
            Long(-1);
            return;
        }
        Long(bytes.Length);
        if (bytes.Length > 0)
        {
            Int(bytes.Length);
            output.Write(bytes);
        }
        Int(0);
    }
}
