// Stand-in for SQL Server (which these machines cannot have): a small TDS 7.4 server on loopback.
// Each database is a SQLite file in the data folder; the T-SQL that the program and Entity
// Framework 6 send is parsed with ScriptDom and run there. Every statement received and what ran
// for it is logged to standard output.
//
//   dotnet SqlServer.dll [--port 1433] [--data <folder>]
using System.Net;
using System.Net.Sockets;

namespace SqlServerStandIn;

public static class Program
{
    public static void Main(string[] args)
    {
        var port = 1433;
        var dataFolder = Path.Combine(Directory.GetCurrentDirectory(), "data");
        for (var i = 0; i + 1 < args.Length; i += 2)
        {
            if (args[i] == "--port") port = int.Parse(args[i + 1]);
            else if (args[i] == "--data") dataFolder = args[i + 1];
        }

        var server = new Server(dataFolder);
        var listeners = new List<TcpListener> { new TcpListener(IPAddress.Loopback, port) };
        if (Socket.OSSupportsIPv6) listeners.Add(new TcpListener(IPAddress.IPv6Loopback, port));
        foreach (var listener in listeners)
        {
            try
            {
                listener.Start();
            }
            catch (SocketException) when (listener.LocalEndpoint.AddressFamily == AddressFamily.InterNetworkV6)
            {
                continue;
            }
            Log.Write("listening on " + listener.LocalEndpoint + ", data in " + dataFolder);
            new Thread(() => Accept(listener, server)) { IsBackground = true }.Start();
        }
        Thread.Sleep(Timeout.Infinite);
    }

    private static void Accept(TcpListener listener, Server server)
    {
        while (true)
        {
            var client = listener.AcceptTcpClient();
            client.NoDelay = true;
            new Thread(() => new TdsConnection(client, server).Run()) { IsBackground = true }.Start();
        }
    }
}

public static class Log
{
    private static readonly object Gate = new object();

    public static void Write(string message)
    {
        if (message.Length > 2000) message = message.Substring(0, 2000) + "… (" + (message.Length - 2000) + " more characters)";
        lock (Gate)
        {
            Console.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff ") + message);
        }
    }
}
