// Part of the SQL Server stand-in: one client connection, its TDS packets and, with MARS, the SMP
// sessions that carry them.
using System.Buffers.Binary;
using System.Net.Sockets;
using System.Text;

namespace SqlServerStandIn;

/// <summary>
/// Reads the client's byte stream until it closes, taking a leading 0x53 as an SMP frame whose
/// payload is one TDS packet and anything else as a plain TDS packet. Packets collect in their
/// session until one carries the end-of-message bit. Handle then sends the whole message by type to
/// the prelogin, login, batch, RPC or transaction code, which fills a TokenWriter through the
/// Engine. Replies are cut to the negotiated packet size and, under MARS, queued until the client's
/// window allows them. Socket errors end the loop quietly, and the engine and socket are always
/// released.
/// </summary>
public class TdsConnection
{
    private const byte SmpId = 0x53, SmpSyn = 0x01, SmpAck = 0x02, SmpFin = 0x04, SmpData = 0x08;

    private readonly TcpClient client;
    private readonly NetworkStream stream;
    private readonly Engine engine;
    private readonly Dictionary<ushort, Session> sessions = new Dictionary<ushort, Session>();
    private readonly Session plain = new Session(0) { Mars = false };
    private int packetSize = 4096;
    private bool marsRequested;

    private class Session
    {
        public readonly ushort Id;
        public bool Mars = true;
        public uint SendSeq, ClientWindow = 4, Received;
        public readonly Queue<byte[]> Pending = new Queue<byte[]>();
        public readonly MemoryStream Message = new MemoryStream();
        public byte MessageType, MessageStatus;
        public bool MessageStarted;

        public Session(ushort id)
        {
            Id = id;
        }
    }

    public TdsConnection(TcpClient client, Server server)
    {
        this.client = client;
        stream = client.GetStream();
        engine = new Engine(server);
    }

    public void Run()
    {
        try
        {
            var first = new byte[1];
            while (ReadExactly(first, 1))
            {
                if (first[0] == SmpId) ReadSmp(first[0]);
                else ReadTdsPacket(plain, first[0], null);
            }
        }
        catch (Exception e) when (e is IOException || e is SocketException || e is ObjectDisposedException)
        {
        }
        catch (Exception e)
        {
            Log.Write("connection failed: " + e);
        }
        finally
        {
            engine.Dispose();
            client.Close();
        }
    }

    private bool ReadExactly(byte[] buffer, int count, int offset = 0)
    {
        while (offset < count)
        {
            var read = stream.Read(buffer, offset, count - offset);
            if (read == 0) return false;
            offset += read;
        }
        return true;
    }

    private void ReadSmp(byte first)
    {
        var header = new byte[16];
        header[0] = first;
        if (!ReadExactly(header, 16, 1)) throw new IOException("closed");
        var flags = header[1];
        var sid = BinaryPrimitives.ReadUInt16LittleEndian(header.AsSpan(2));
        var length = BinaryPrimitives.ReadInt32LittleEndian(header.AsSpan(4));
        var window = BinaryPrimitives.ReadUInt32LittleEndian(header.AsSpan(12));
        var payload = new byte[length - 16];
        if (!ReadExactly(payload, payload.Length)) throw new IOException("closed");

        lock (sessions)
        {
            if ((flags & SmpSyn) != 0)
            {
                sessions[sid] = new Session(sid);
            }
            if (!sessions.TryGetValue(sid, out var session)) return;
            if ((flags & SmpFin) != 0)
            {
                sessions.Remove(sid);
                return;
            }
            session.ClientWindow = window;
            if ((flags & SmpData) != 0)
            {
                session.Received++;
                SendSmp(session, SmpAck, Array.Empty<byte>());
                ReadTdsPacket(session, payload[0], payload);
            }
            Flush(session);
        }
    }

    /// <summary>Reads one TDS packet (from the socket, or from an SMP payload) into the session's message.</summary>
    private void ReadTdsPacket(Session session, byte type, byte[] packet)
    {
        if (packet == null)
        {
            var header = new byte[8];
            header[0] = type;
            if (!ReadExactly(header, 8, 1)) throw new IOException("closed");
            var length = BinaryPrimitives.ReadUInt16BigEndian(header.AsSpan(2));
            packet = new byte[length];
            header.CopyTo(packet, 0);
            if (!ReadExactly(packet, length, 8)) throw new IOException("closed");
        }
        var status = packet[1];
        if (type == 6)
        {
            // Attention: drop what is still queued and acknowledge.
            session.Pending.Clear();
            var attention = new TokenWriter();
            attention.Done(TokenWriter.DoneAttention, 0, 0);
            Send(session, attention.ToArray());
            return;
        }
        if (!session.MessageStarted)
        {
            session.MessageStarted = true;
            session.MessageType = type;
            session.MessageStatus = status;
            session.Message.SetLength(0);
        }
        session.Message.Write(packet, 8, packet.Length - 8);
        if ((status & 0x01) == 0) return;
        session.MessageStarted = false;
        var response = Handle(session.MessageType, session.MessageStatus, session.Message.ToArray());
        if (response != null) Send(session, response);
    }

    private byte[] Handle(byte type, byte status, byte[] data)
    {
        // 0x08 resets a pooled connection; 0x10 does so inside a transaction, which it keeps.
        if ((status & 0x08) != 0) engine.ResetConnection();
        var tokens = new TokenWriter();
        switch (type)
        {
            case 18:
                return PreLogin(data);
            case 16:
                Login(data, tokens);
                break;
            case 1:
            {
                var offset = SkipAllHeaders(data);
                var sql = Encoding.Unicode.GetString(data, offset, data.Length - offset);
                engine.ExecuteBatch(sql, null, tokens, false);
                break;
            }
            case 3:
                Rpc(data, tokens);
                break;
            case 14:
                TransactionRequest(data, tokens);
                break;
            // Bulk load data (type 7) and every other message type not listed above end here with
            // error 40000, unlike SQL Server, which accepts bulk load.
            default:
                Log.Write("unsupported message type " + type);
                tokens.Error(40000, 1, 16, "Unsupported TDS message type " + type + ".");
                tokens.Done(TokenWriter.DoneError, 0, 0);
                break;
        }
        return tokens.ToArray();
    }

    private static int SkipAllHeaders(byte[] data)
    {
        if (data.Length < 4) return 0;
        var total = BinaryPrimitives.ReadInt32LittleEndian(data);
        return total >= 4 && total <= data.Length ? total : 0;
    }

    private byte[] PreLogin(byte[] data)
    {
        // Options: token, offset (BE), length (BE); 0xFF ends the list.
        for (var i = 0; data[i] != 0xFF; i += 5)
        {
            var offset = BinaryPrimitives.ReadUInt16BigEndian(data.AsSpan(i + 1));
            var length = BinaryPrimitives.ReadUInt16BigEndian(data.AsSpan(i + 3));
            if (data[i] == 4 && length > 0) marsRequested = data[offset] == 1;
        }
        var options = new List<(byte token, byte[] value)>
        {
            (0, new byte[] { 13, 0, 0x0F, 0xA1, 0, 0 }), // version 13.0.4001
            (1, new byte[] { 2 }), // encryption not supported
            (2, new byte[] { 0 }),
            (3, Array.Empty<byte>()),
            (4, new byte[] { (byte)(marsRequested ? 1 : 0) })
        };
        var body = new MemoryStream();
        var position = options.Count * 5 + 1;
        foreach (var option in options)
        {
            body.WriteByte(option.token);
            body.WriteByte((byte)(position >> 8));
            body.WriteByte((byte)position);
            body.WriteByte((byte)(option.value.Length >> 8));
            body.WriteByte((byte)option.value.Length);
            position += option.value.Length;
        }
        body.WriteByte(0xFF);
        foreach (var option in options) body.Write(option.value);
        return body.ToArray();
    }

    private void Login(byte[] data, TokenWriter tokens)
    {
        string Field(int at)
        {
            var offset = BinaryPrimitives.ReadUInt16LittleEndian(data.AsSpan(at));
            var length = BinaryPrimitives.ReadUInt16LittleEndian(data.AsSpan(at + 2));
            return Encoding.Unicode.GetString(data, offset, length * 2);
        }

        var requestedSize = BinaryPrimitives.ReadInt32LittleEndian(data.AsSpan(8));
        if (requestedSize >= 512 && requestedSize <= 32767) packetSize = requestedSize;
        var user = Field(40);
        var database = Field(68);
        Log.Write("login: user '" + user + "', app '" + Field(48) + "', database '" + database + "', MARS " + marsRequested);
        bool loggedIn;
        try
        {
            // Only the database decides whether login succeeds here: the password is never read,
            // unlike SQL Server, which checks the credentials and answers a wrong password with
            // error 18456.
            loggedIn = engine.Login(database, tokens);
        }
        catch (SqlError error)
        {
            tokens.Error(error.Number, error.State, error.Severity, error.Message);
            loggedIn = false;
        }
        if (!loggedIn)
        {
            tokens.Error(18456, 1, 14, "Login failed for user '" + user + "'.");
            tokens.Done(TokenWriter.DoneError, 0, 0);
            return;
        }
        tokens.EnvChange(4, packetSize.ToString(), "4096");
        tokens.LoginAck();
        tokens.Done(0, 0, 0);
    }

    private void Rpc(byte[] data, TokenWriter tokens)
    {
        var reader = new TdsReader(data, SkipAllHeaders(data));
        var nameLength = reader.UShort();
        string procedure;
        if (nameLength == 0xFFFF)
        {
            var id = reader.UShort();
            procedure = id == 10 ? "sp_executesql" : "proc#" + id;
        }
        else
        {
            procedure = reader.Unicode(nameLength);
        }
        reader.UShort(); // option flags
        var parameters = new List<(string name, TdsValue value)>();
        while (!reader.End)
        {
            var name = reader.BVarChar();
            reader.Byte(); // status flags
            parameters.Add((name, reader.TypedValue()));
        }
        // Only sp_executesql, by name or by procedure ID 10, is run; any other procedure,
        // including the other ID-coded ones such as sp_prepare and sp_execute, gets error 2812,
        // unlike SQL Server, which runs them.
        if (procedure != "sp_executesql" || parameters.Count == 0)
        {
            Log.Write("unsupported procedure " + procedure);
            tokens.Error(2812, 62, 16, "Could not find stored procedure '" + procedure + "'.");
            tokens.Done(TokenWriter.DoneError, 0, 0);
            return;
        }
        var values = new Dictionary<string, TdsValue>(StringComparer.OrdinalIgnoreCase);
        foreach (var parameter in parameters.Skip(2)) values[parameter.name] = parameter.value;
        engine.ExecuteBatch((string)parameters[0].value.Value, values, tokens, true);
    }

    private void TransactionRequest(byte[] data, TokenWriter tokens)
    {
        var reader = new TdsReader(data, SkipAllHeaders(data));
        var request = reader.UShort();
        Log.Write("transaction request " + (request == 5 ? "begin" : request == 7 ? "commit" : request == 8 ? "rollback" : request.ToString()));
        try
        {
            switch (request)
        {
            case 5:
                engine.BeginTransaction(tokens);
                break;
            case 7:
                engine.CommitTransaction(tokens);
                break;
            case 8:
                engine.RollbackTransaction(tokens);
                break;
            // Save-transaction and distributed-transaction requests land here with error 8525,
            // unlike SQL Server, which honours a save point request.
            default:
                Log.Write("unsupported transaction request " + request);
                tokens.Error(8525, 1, 16, "Distributed transactions are not supported.");
                tokens.Done(TokenWriter.DoneError, 0, 0);
                return;
            }
        }
        catch (SqlError error)
        {
            Log.Write("  error " + error.Number + ": " + error.Message);
            tokens.Error(error.Number, error.State, error.Severity, error.Message);
            tokens.Done(TokenWriter.DoneError, 0, 0);
            return;
        }
        tokens.Done(0, 0, 0);
    }

    /// <summary>Splits a response into TDS packets and sends or queues them.</summary>
    private void Send(Session session, byte[] message)
    {
        var max = packetSize - 8;
        var packetId = (byte)1;
        for (var offset = 0; offset < message.Length || offset == 0; offset += max)
        {
            var length = Math.Min(max, message.Length - offset);
            var packet = new byte[length + 8];
            packet[0] = 4;
            packet[1] = (byte)(offset + length >= message.Length ? 1 : 0);
            BinaryPrimitives.WriteUInt16BigEndian(packet.AsSpan(2), (ushort)packet.Length);
            packet[6] = packetId++;
            Array.Copy(message, offset, packet, 8, length);
            if (session.Mars) session.Pending.Enqueue(packet);
            else stream.Write(packet);
            if (length == 0) break;
        }
        if (session.Mars) Flush(session);
    }

    private void Flush(Session session)
    {
        while (session.Pending.Count > 0 && session.SendSeq < session.ClientWindow)
        {
            session.SendSeq++;
            SendSmp(session, SmpData, session.Pending.Dequeue());
        }
    }

    private void SendSmp(Session session, byte flags, byte[] payload)
    {
        var frame = new byte[16 + payload.Length];
        frame[0] = SmpId;
        frame[1] = flags;
        BinaryPrimitives.WriteUInt16LittleEndian(frame.AsSpan(2), session.Id);
        BinaryPrimitives.WriteInt32LittleEndian(frame.AsSpan(4), frame.Length);
        BinaryPrimitives.WriteUInt32LittleEndian(frame.AsSpan(8), session.SendSeq);
        BinaryPrimitives.WriteUInt32LittleEndian(frame.AsSpan(12), session.Received + 4);
        payload.CopyTo(frame, 16);
        stream.Write(frame);
    }
}
