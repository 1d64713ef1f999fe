/*
 * Prepares the SQLite database file for the application. The constructor stores a path and builds
 * a System.Data.SQLite connection string from it. InitializeDatabase creates the file if it is
 * absent, opens one connection and runs a CREATE TABLE IF NOT EXISTS statement for each of six
 * tables. Because every statement is idempotent, InitializeDatabase can run on every start without
 * touching existing rows. It has to run before anything queries these tables.
 */
using System;
using System.Data.SQLite;
using System.IO;

public class Connection
{
    /// <summary>
    /// Set once in the constructor and reused by every connection that InitializeDatabase opens.
    /// </summary>
    private string connectionString;
    private string databasePath;

    /// <summary>
    /// EF Core opens tormetec.db relative to the working directory, so pass that path or its tables
    /// will not be visible there.
    /// </summary>
    public Connection(string databasePath)
    {
        this.databasePath = databasePath;
        // For a path of data.db this yields Data Source=data.db;Version=3;, so a relative path
        // resolves against the process working directory.
        this.connectionString = $"Data Source={databasePath};Version=3;";
    }

    public void InitializeDatabase()
    {
        // Veritabanı dosyasını oluşturma veya bağlantıyı açarak dosyayı oluşturma
        if (!File.Exists(databasePath))
        {
            // CreateFile writes an empty database file. The branch runs only when the file is
            // missing, so an existing database is left as it is and only a new one is reported on
            // the console.
            SQLiteConnection.CreateFile(databasePath);
            Console.WriteLine("Veritabanı oluşturuldu.");
        }

        // SQLite bağlantısını açma
        using (SQLiteConnection conn = new SQLiteConnection(connectionString))
        {
            conn.Open();

            // Eşleşme tablosunun oluşturma veya kontrol etme
            string eslesmeTableCreateCommand = "CREATE TABLE IF NOT EXISTS LastConnectInfo (Id TEXT PRIMARY KEY,serverName TEXT,code TEXT)";
            // Format Data Info
            string playListTableCreateCommand = "CREATE TABLE IF NOT EXISTS PlayList (Id TEXT PRIMARY KEY,Name TEXT,Size Int, Type TEXT, FilePath TEXT, VideoUrl TEXT, Time Int, field TEXT)";
            //Format News Info
            string newsInfoTableCreateCommand = "CREATE TABLE IF NOT EXISTS Newsdb(Id TEXT PRIMARY KEY, Size Int, Title TEXT, Text TEXT)";

            //Format News Image Info
            string newsImageTableCreateCommand = "CREATE TABLE IF NOT EXISTS NewsImagedb(Id TEXT PRIMARY KEY, FilePath TEXT, Url TEXT, NewId TEXT)";
            //Format News Weather Info
            string newsWeatherTableCreateCommand = "CREATE TABLE IF NOT EXISTS NewsWeatherdb(Id TEXT PRIMARY KEY,UpdateDate TEXT, City TEXT,tDurum1 TEXT, sSckT1 Int,tDurum2 TEXT, sSckT2 Int,tDurum3 TEXT, sSckT3 Int,tDurum4 TEXT, sSckT4 Int,tDurum5 TEXT, sSckT5 Int,tDurum6 TEXT, sSckT6 Int,tDurum7 TEXT, sSckT7 Int,tDurum8 TEXT, sSckT8 Int,tDurum9 TEXT, sSckT9 Int,tDurum10 TEXT, sSckT10 Int,tDurum11 TEXT, sSckT11 Int,tDurum12 TEXT, sSckT12 Int,CreatedDate Date)";
            //Format News Weather 3Day Info
            string newsWeather3DayTableCreateCommand = "CREATE TABLE IF NOT EXISTS NewsWeather3Daydb(Id TEXT PRIMARY KEY, City TEXT,UpdateDate TEXT, d1 TEXT, d2 TEXT, d3 TEXT, d1max int, d2max int, d3max int, d1Date TEXT, d2Date TEXT, d3Date TEXT, CreatedDate )";



            // Each statement runs in its own command, and its using block disposes it before the
            // next one starts. An exception from one statement stops the later tables from being
            // created, but the earlier ones stay in place.
            using (SQLiteCommand eslesmeTableCreateCmd = new SQLiteCommand(eslesmeTableCreateCommand, conn))
            {
                eslesmeTableCreateCmd.ExecuteNonQuery();
            }

            using (SQLiteCommand playListTableCreateCmd = new SQLiteCommand(playListTableCreateCommand, conn))
            {
                playListTableCreateCmd.ExecuteNonQuery();
            }

            using (SQLiteCommand newsInfoTableCreateCmd = new SQLiteCommand(newsInfoTableCreateCommand, conn))
            {
                newsInfoTableCreateCmd.ExecuteNonQuery();
            }

            using (SQLiteCommand newsImageTableCreateCmd = new SQLiteCommand(newsImageTableCreateCommand, conn))
            {
                newsImageTableCreateCmd.ExecuteNonQuery();
            }

            // NewsWeatherdb stores twelve numbered pairs in one row per Id, each a text column
            // plus an integer column.
            using (SQLiteCommand newsWeatherTableCreateCmd = new SQLiteCommand(newsWeatherTableCreateCommand, conn))
            {
                newsWeatherTableCreateCmd.ExecuteNonQuery();
            }
            using (SQLiteCommand newsWeather3DayTableCreateCmd = new SQLiteCommand(newsWeather3DayTableCreateCommand, conn))
            {
                newsWeather3DayTableCreateCmd.ExecuteNonQuery();
            }

            // Printed whether the tables were new or already present, since IF NOT EXISTS does not
            // report which case applied.
            Console.WriteLine("Tablolar oluşturuldu veya mevcut.");
        }
    }
}
