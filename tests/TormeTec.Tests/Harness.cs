using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using TormeTec;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// All test classes share the program's static state and the one stand-in server, stopped at the end.
/// </summary>
[CollectionDefinition("program")]
public class ProgramCollection : ICollectionFixture<ProgramCollection.Server>
{
    public class Server : IDisposable
    {
        public void Dispose() => Harness.Stop();
    }
}

/// <summary>
/// Runs the program's own code from the test output folder (where tormetec.db and the media
/// folders live) against the signage server stand-in, started on a copy of stubs/server.
/// </summary>
static class Harness
{
    public static readonly string Base;
    public static string ServerFolder;
    public static int Port;
    static Process server;

    static Harness()
    {
        // Mono's test host gives the folder without the trailing separator that a started program has.
        if (!AppDomain.CurrentDomain.BaseDirectory.EndsWith("/"))
        {
            var setup = (AppDomainSetup)typeof(AppDomain).GetProperty("SetupInformationNoCopy", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(AppDomain.CurrentDomain);
            setup.ApplicationBase += "/";
        }
        Base = AppDomain.CurrentDomain.BaseDirectory;
        Directory.SetCurrentDirectory(Base);
        new Connection("tormetec.db").InitializeDatabase();
        string root = Base;
        while (!Directory.Exists(Path.Combine(root, "stubs")))
        {
            root = Path.GetDirectoryName(root.TrimEnd('/'));
        }
        ServerFolder = Path.Combine(Path.GetTempPath(), "tormetec-server-" + Guid.NewGuid());
        foreach (string file in Directory.GetFiles(Path.Combine(root, "stubs", "server"), "*", SearchOption.AllDirectories))
        {
            string target = ServerFolder + file.Substring(Path.Combine(root, "stubs", "server").Length);
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            File.Copy(file, target);
        }
        Port = FreePort();
        server = Process.Start(new ProcessStartInfo("python3", $"{Path.Combine(root, "stubs", "signage_server.py")} {Port} {ServerFolder}") { UseShellExecute = false });
        WaitFor(() => { try { new TcpClient("127.0.0.1", Port).Close(); return true; } catch (SocketException) { return false; } });
    }

    public static void Stop()
    {
        server.Kill();
        server.WaitForExit();
        Directory.Delete(ServerFolder, true);
    }

    public static int FreePort()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    /// <summary>
    /// An empty database and media folders, and Program as it stands before its first poll.
    /// </summary>
    public static void Reset(bool firstOpen = false)
    {
        // As on the program's window thread, awaited calls come back to this thread.
        SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
        Sql("DELETE FROM PlayList; DELETE FROM LastConnectInfo; DELETE FROM Newsdb; DELETE FROM NewsImagedb; DELETE FROM NewsWeatherdb; DELETE FROM NewsWeather3Daydb;");
        foreach (string folder in new[] { "images", "videos", "news" })
        {
            if (Directory.Exists(Base + folder)) Directory.Delete(Base + folder, true);
            Directory.CreateDirectory(Base + folder);
        }
        foreach (var list in new[] { Program.checkList, Program.playList, Program.checkNewsList, Program.downloadNewsImageList }) list.Clear();
        Program.checkNewsImageList.Clear();
        ((Dictionary<int, string>)typeof(Program).GetField("downloadList", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
        Program.counter = 0;
        Program.playListSize = 0;
        Program.newsCounter = 0;
        Program.offline = false;
        Program.activeImage = Program.activeVideo = Program.activeNews = "";
        Program.serverUrl = "127.0.0.1:" + Port;
        Program.newsRequest = $"http://127.0.0.1:{Port}/news.json";
        SetField("firstOpen", firstOpen);
        SetField("_timer", new System.Timers.Timer(180000));
        // The news screen's first turn after a start only prepares it.
        foreach (string name in new[] { "playShow", "playShow2" }) typeof(News).GetField(name, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, true);
    }

    public static void Device(string code, params string[] entries)
    {
        File.WriteAllText(Path.Combine(ServerFolder, "devices", code + ".json"), Newtonsoft.Json.JsonConvert.SerializeObject(entries));
        Program.code = code;
    }

    public static object Call(Type type, string method, params object[] args)
    {
        return type.GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Static).Invoke(null, args);
    }

    /// <summary>
    /// One poll of the playlist, as the program's timer runs it.
    /// </summary>
    public static void Poll()
    {
        Call(typeof(Program), "RequestList", null, null);
    }

    public static void SetField(string name, object value)
    {
        typeof(Program).GetField(name, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, value);
    }

    public static object Field(string name)
    {
        return typeof(Program).GetField(name, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
    }

    public static List<string> Rows(string query)
    {
        var rows = new List<string>();
        using (var connection = new SQLiteConnection("Data Source=tormetec.db;Version=3;"))
        {
            connection.Open();
            using (var reader = new SQLiteCommand(query, connection).ExecuteReader())
            {
                while (reader.Read())
                {
                    var cells = new List<string>();
                    for (int i = 0; i < reader.FieldCount; i++) cells.Add(reader[i].ToString());
                    rows.Add(string.Join("|", cells));
                }
            }
        }
        return rows;
    }

    public static void Sql(string query)
    {
        using (var connection = new SQLiteConnection("Data Source=tormetec.db;Version=3;"))
        {
            connection.Open();
            new SQLiteCommand(query, connection).ExecuteNonQuery();
        }
    }

    /// <summary>
    /// Pumps the window messages of this thread until the condition holds; fails after the timeout.
    /// </summary>
    public static void WaitFor(Func<bool> condition, int seconds = 20)
    {
        var watch = Stopwatch.StartNew();
        while (!condition())
        {
            Assert.True(watch.Elapsed.TotalSeconds < seconds, "timed out");
            Application.DoEvents();
            Thread.Sleep(50);
        }
    }
}
