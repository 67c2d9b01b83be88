// Loopback stand-in for SQL Server: listens on 127.0.0.1 (port from standin.json) and serves each client in a Session.
using System.Net;
using System.Net.Sockets;
using System.Text.Json;
using Npgsql;

namespace SqlServerStandIn;

static class Program
{
    /// <summary>
    /// The server name is a fixed value here, whereas SQL Server reports the name of the machine or
    /// instance it runs on.
    /// </summary>
    public const string ServerName = "STANDIN";
    public static string Postgres = "";
    /// <summary>The server's default backup folder (xp_instance_regread BackupDirectory): "backup" beside the build output.</summary>
    public static readonly string BackupDirectory = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "..", "backup"));

    static void Main(string[] args)
    {
        var path = args.Length > 0 ? args[0] : Path.Combine(AppContext.BaseDirectory, "standin.json");
        using var doc = JsonDocument.Parse(File.ReadAllText(path));
        int port = doc.RootElement.TryGetProperty("Port", out var p) ? p.GetInt32() : 1433;
        Postgres = doc.RootElement.GetProperty("Postgres").GetString();
        var listener = new TcpListener(IPAddress.Loopback, port);
        Directory.CreateDirectory(BackupDirectory);
        listener.Start();
        Console.WriteLine($"SQL Server stand-in listening on 127.0.0.1:{port}, PostgreSQL {new NpgsqlConnectionStringBuilder(Postgres).Host}");
        while (true)
        {
            var client = listener.AcceptTcpClient();
            client.NoDelay = true;
            new Thread(() =>
            {
                try { using (client) new Session(client.GetStream()).Run(); }
                catch (Exception e) when (e is IOException or SocketException or ObjectDisposedException) { }
                catch (Exception e) { Console.WriteLine("session failed: " + e); }
            }) { IsBackground = true }.Start();
        }
    }
}
