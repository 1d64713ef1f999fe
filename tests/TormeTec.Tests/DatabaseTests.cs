using System;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using Xunit;

[Collection("program")]
public class DatabaseTests
{
    [Fact]
    public void FirstStartCreatesTheSixTablesAndALaterStartKeepsThem()
    {
        string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");
        new Connection(path).InitializeDatabase();
        using (var connection = new SQLiteConnection($"Data Source={path};Version=3;"))
        {
            connection.Open();
            var names = new SQLiteCommand("SELECT name FROM sqlite_master WHERE type = 'table' ORDER BY name", connection).ExecuteReader();
            var tables = new System.Collections.Generic.List<string>();
            while (names.Read()) tables.Add(names.GetString(0));
            names.Close();
            Assert.Equal(new[] { "LastConnectInfo", "NewsImagedb", "NewsWeather3Daydb", "NewsWeatherdb", "Newsdb", "PlayList" }, tables.OrderBy(t => t, StringComparer.Ordinal));
            new SQLiteCommand("INSERT INTO LastConnectInfo (Id, serverName, code) VALUES ('1', 'host:1', 'c')", connection).ExecuteNonQuery();
        }

        new Connection(path).InitializeDatabase();

        using (var connection = new SQLiteConnection($"Data Source={path};Version=3;"))
        {
            connection.Open();
            Assert.Equal(1L, new SQLiteCommand("SELECT COUNT(*) FROM LastConnectInfo", connection).ExecuteScalar());
        }
    }

    [Fact]
    public void NewsImageServiceAddsAPictureThroughEfCoreAndListsItWithAFreshId()
    {
        Harness.Reset();
        var service = new NewsImageService(new MyDbContext());

        service.AddNewsImage(new NewsImagedb { Id = "given", FilePath = "news/a.jpg", Url = "http://host/a.jpg", NewId = "n1" });

        NewsImagedb stored = Assert.Single(new NewsImageService(new MyDbContext()).GetAllNewsImage());
        Assert.Equal("news/a.jpg", stored.FilePath);
        Assert.Equal("n1", stored.NewId);
        Assert.NotEqual("given", stored.Id);
        Assert.True(Guid.TryParse(stored.Id, out _));
        Assert.Single(Harness.Rows("SELECT Id FROM NewsImagedb"));
    }
}
