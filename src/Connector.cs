/*
 * Keeps the program's local SQLite data: playlist entries, news items with their images, hourly
 * and three-day weather, and the last server connection. Writers and readers come in pairs over
 * the same tables. AddList pairs with GetListElement and EditAllList, AddNews and then
 * AddNewsImage pair with GetNews and the image lookups, AddWeather and AddWeather3Day pair with
 * the weather getters, and AddLastConnection pairs with getLastConnect. Program's static fields
 * are the shared state: counter and newsCounter choose which row is read, while playListSize,
 * newsSize, checkList, serverUrl, code and loginProject are filled in here. The playlist, news and
 * image inserts first look for an existing key and write nothing when one is found, while
 * connection and weather rows are appended on every call.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Globalization;
using TormeTec;

/// <summary>
/// Every method opens its own connection to tormetec.db in the working directory and passes values
/// only as command parameters. Results come back as return values or are written into Program's
/// static fields.
/// </summary>
public class Connector
{
    public static Newsdb Newsdb { get; internal set; }

    private MyDbContext _context;

    public Connector(MyDbContext context)
    {
        _context = context;
    }

    /// <summary>
    /// Reports whether a name is still free: true when no PlayList row has this Name, false when at
    /// least one does. Only HasRows is checked, so the row's contents are never read.
    /// </summary>
    public bool GetSource(string name)
    {
        string connectionString = "Data Source=tormetec.db;Version=3;";
        using (var connection = new SQLiteConnection(connectionString))
        {
            connection.Open();
            string query = "SELECT * FROM PlayList WHERE Name = @name";
            // Prints the query text with the @name placeholder in it, not the value bound to it.
            Console.WriteLine(query);
            using (var command = new SQLiteCommand(query, connection))
            {
                command.Parameters.AddWithValue("@name", name);
                using (SQLiteDataReader reader = command.ExecuteReader())
                {
                    if (reader.HasRows)
                    {
                        connection.Close();
                        return false;

                    }
                    else
                    {
                        connection.Close();
                        return true;
                    }
                }
            }
        }
    }
    /// <summary>
    /// Looks up a news item by title and returns its image paths keyed 0..n-1, or null when no news
    /// row has this title.
    /// </summary>
    public Dictionary<int, string> GetNewImages(string title)
    {
        string connectionString = "Data Source=tormetec.db;Version=3;";
        using (var connection = new SQLiteConnection(connectionString))
        {
            connection.Open();
            // Double quotes become single quotes, the form AddNews stores titles in, so a title
            // containing quotes still matches.
            title = title.Replace("\"", "'");
            string query = "SELECT * FROM Newsdb WHERE Title = @title";
            using (var command = new SQLiteCommand(query, connection))
            {
                command.Parameters.AddWithValue("@title", title);
                using (SQLiteDataReader reader = command.ExecuteReader())
                {
                    if (reader.HasRows)
                    {
                        // Several Newsdb rows can share a title. Each one is tried in turn, and
                        // the first one that has image rows decides the result.
                        while (reader.Read())
                        {
                            string newId = reader["Id"].ToString();
                            string query2 = "SELECT * FROM NewsImagedb WHERE NewId = @newId";
                            // The second command runs on the same open connection while the outer
                            // reader is still open.
                            using (var command2 = new SQLiteCommand(query2, connection))
                            {
                                command2.Parameters.AddWithValue("@newId", newId);
                                using (SQLiteDataReader reader2 = command2.ExecuteReader())
                                {
                                    if (reader2.HasRows)
                                    {
                                        Dictionary<int, string> dic = new Dictionary<int, string>();
                                        int count = 0;
                                        while (reader2.Read())
                                        {
                                            string filePath = reader2["FilePath"].ToString();
                                            // Example: a stored path news/a.jpg comes back as
                                            // a.jpg. Every occurrence of news/ in the path is
                                            // removed, not only a leading one.
                                            filePath = filePath.Replace("news/", "");
                                            // Keys are a running index from 0 in reader order, so
                                            // the dictionary acts as an ordered list.
                                            dic.Add(count, filePath);
                                            count++;

                                        }
                                        connection.Close();
                                        return dic;

                                    }

                                }
                        }
                        }
                    }
                    else
                    {
                        connection.Close();
                        return null;
                    }
                }
            }
        }
        // Reached when matching titles exist but none of them has an image row, so the caller gets
        // null in that case too and never an empty dictionary.
        return null;
    }

    /// <summary>
    /// Collects the image paths of every news item, with news/ removed as in GetNewImages, keyed
    /// 0..n-1 in reader order. Returns null when the table is empty.
    /// </summary>
    public Dictionary<int, string> GetNewsImage()
    {
        string connectionString = "Data Source=tormetec.db;Version=3;";
        using (var connection = new SQLiteConnection(connectionString))
        {
            connection.Open();
            string query = "SELECT * FROM NewsImagedb";
            using (var command = new SQLiteCommand(query, connection))
            {
                using (SQLiteDataReader reader = command.ExecuteReader())
                {
                    if (reader.HasRows)
                    {
                        Dictionary<int, string> dic = new Dictionary<int, string>();
                        int count = 0;
                        while (reader.Read())
                        {

                                string filePath = reader["FilePath"].ToString();
                            filePath = filePath.Replace("news/", "");
                            dic.Add(count, filePath);
                            count++;
                          
                        }
                        connection.Close();
                        return dic;
                    }
                    else
                    {
                        connection.Close();
                        return null;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Pages through the playlist one row at a time: Program.counter is the zero-based offset into
    /// the rows sorted by Size. Example: a counter of 2 returns the row with the third-smallest
    /// Size. When the offset is at or past the row count, no row comes back and the result is null.
    /// </summary>
    public PlayList GetListElement()
    {
        string connectionString = "Data Source=tormetec.db;Version=3;";
        using (var connection = new SQLiteConnection(connectionString))
        {
            connection.Open();
            // ORDER BY SIZE makes the offset follow Size order. Rows with equal Size have no fixed
            // order among themselves.
            string query = "SELECT * FROM PlayList ORDER BY SIZE LIMIT 1 OFFSET @offset";
            Console.WriteLine(query);
            using (var command = new SQLiteCommand(query, connection))
            {
                command.Parameters.AddWithValue("@offset", Program.counter);
                using (SQLiteDataReader reader = command.ExecuteReader())
                {
                    if (reader.HasRows)
                    {
                        while (reader.Read())
                        {
                            PlayList playList = new PlayList();
                            playList.Id = reader["Id"].ToString();
                            playList.Name = reader["Name"].ToString();
                            playList.Size = (int)reader["Size"];
                            playList.Type = reader["Type"].ToString();
                            playList.FilePath = reader["FilePath"].ToString();
                            playList.VideoUrl = reader["VideoUrl"].ToString();
                            playList.Time = (int)reader["Time"];
                            playList.field = reader["field"].ToString();
                            connection.Close();
                            return playList;
                        }
                    }
                }
            }
            connection.Close();
            return null;
        }
    }

    /// <summary>
    /// Removes every playlist row. Program.playListSize is not changed here; GetPlayListSize
    /// recomputes it from the table.
    /// </summary>
    public void DeletePlayList()
    {
        string connectionString = "Data Source=tormetec.db;Version=3;";
        using (var connection = new SQLiteConnection(connectionString))
        {
            connection.Open();
            // SQLite table names are case-insensitive, so Playlist names the same table as
            // PlayList.
            string query = "DELETE FROM Playlist";
            using (var command = new SQLiteCommand(query, connection))
            {
                command.ExecuteNonQuery();
            }
            connection.Close();
        }

    }

    /// <summary>
    /// True when at least one playlist entry has Type news, the type that EditAllList turns into
    /// the bare news marker.
    /// </summary>
    public bool PlayListNews()
    {
        string connectionString = "Data Source=tormetec.db;Version=3;";
        using (var connection = new SQLiteConnection(connectionString))
        {
            connection.Open();
            string query = "SELECT * FROM PlayList WHERE Type = 'news'";
            using (var command = new SQLiteCommand(query, connection))
            {
                using (SQLiteDataReader reader = command.ExecuteReader())
                {
                    if (reader.HasRows)
                    {
                        connection.Close();
                        return true;
                    }
                    else
                    {
                        connection.Close();
                        return false;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Counts the rows with COUNT(*) and also stores the count in Program.playListSize. This
    /// overwrites the value that AddList increments, so the shared counter is set back in line with
    /// the table.
    /// </summary>
    public int GetPlayListSize()
    {
        string connectionString = "Data Source=tormetec.db;Version=3;";
        using (var connection = new SQLiteConnection(connectionString))
        {
            connection.Open();
            string query = "SELECT COUNT(*) FROM PlayList";
            using (var command = new SQLiteCommand(query, connection))
            {
                int count = Convert.ToInt32(command.ExecuteScalar());
                Program.playListSize = count;
                connection.Close();
                return count;
            }
        }
    }

    /// <summary>
    /// Title is the duplicate key: when a row with this title exists, nothing is written and the
    /// passed object takes that row's Id. Title and Text must be non-null, because Replace is called
    /// on both.
    /// </summary>
    public void AddNews(Newsdb news)
    {
        string connectionString = "Data Source=tormetec.db;Version=3;";
        using (var connection = new SQLiteConnection(connectionString))
        {
            connection.Open();
            string query = "SELECT * FROM Newsdb WHERE Title = @title";
            using (var command = new SQLiteCommand(query, connection))
            {
                // Compared in the form it is stored in.
                command.Parameters.AddWithValue("@title", news.Title.Replace("\"", "'"));
                using (SQLiteDataReader reader = command.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        // Already stored: AddNewsImage links to the stored row's Id.
                        news.Id = reader["Id"].ToString();
                    }
                    else
                    {
                        // A new row gets a fresh Guid as its Id. The object is updated too, so the
                        // caller can pass it straight on.
                        news.Id = Guid.NewGuid().ToString();
                        // Quotes are replaced on the caller's object as well as in the row, so its
                        // Title and Text have changed after this call.
                        news.Title = news.Title.Replace("\"", "'");
                        news.Text = news.Text.Replace("\"", "'");
                        string query2 = "INSERT INTO Newsdb (Id, Size, Title, Text) VALUES (@id, @size, @title, @text)";
                        using (var command2 = new SQLiteCommand(query2, connection))
                        {
                            command2.Parameters.AddWithValue("@id", news.Id);
                            // Size is the column GetNews selects by, matched against
                            // Program.newsCounter.
                            command2.Parameters.AddWithValue("@size", news.Size);
                            command2.Parameters.AddWithValue("@title", news.Title);
                            command2.Parameters.AddWithValue("@text", news.Text);
                            command2.ExecuteNonQuery();
                        }

                    }
                }
            }
            connection.Close();
        }

    }

    /// <summary>
    /// Appends a row with a new Guid on every call and keeps the earlier rows, so the table grows
    /// with each saved connection.
    /// </summary>
    public void AddLastConnection(string url, string code)
    {
        string connectionString = "Data Source=tormetec.db;Version=3;";
        using (var connection = new SQLiteConnection(connectionString))
        {
            connection.Open();
            string id = Guid.NewGuid().ToString();
            string query = "INSERT INTO LastConnectInfo (Id, serverName, code) VALUES (@id, @serverName, @code)";
            using (var command = new SQLiteCommand(query, connection))
            {
                command.Parameters.AddWithValue("@id", id);
                command.Parameters.AddWithValue("@serverName", url);
                command.Parameters.AddWithValue("@code", code);
                command.ExecuteNonQuery();
            }
            connection.Close();
        }
    }

    /// <summary>
    /// Loads the saved server address and code into Program. Every row is read and each one
    /// overwrites the previous values, so Program ends up with the last row the reader returns;
    /// with no ORDER BY, that is SQLite's scan order. loginProject becomes true only when at least
    /// one row exists; otherwise all three fields stay unchanged.
    /// </summary>
    public void getLastConnect()
    {
        string connectionString = "Data Source=tormetec.db;Version=3;";
        using (var connection = new SQLiteConnection(connectionString))
        {
            connection.Open();
            string query = "SELECT * FROM LastConnectInfo";
            using (var command = new SQLiteCommand(query, connection))
            {
                using (SQLiteDataReader reader = command.ExecuteReader())
                {
                    if (reader.HasRows)
                    {
                        while (reader.Read())
                        {
                            Program.serverUrl = reader["serverName"].ToString();
                            Program.code = reader["code"].ToString();
                            Program.loginProject = true;
                        }
                    }
                }
            }
            connection.Close();
        }
    }

    /// <summary>
    /// Returns the dd/MM/yyyy day text of the newest hourly weather row, chosen by CreatedDate.
    /// Returns an empty string when the table has no rows.
    /// </summary>
    public string GetWeatherUpdateDate()
    {
        string connectionString = "Data Source=tormetec.db;Version=3;";
        using (var connection = new SQLiteConnection(connectionString))
        {
            connection.Open();
            string query = "SELECT UpdateDate FROM NewsWeatherdb  ORDER BY CreatedDate DESC LIMIT 1";
            using (var command = new SQLiteCommand(query, connection))
            {
                using (SQLiteDataReader reader = command.ExecuteReader())
                {
                    if (reader.HasRows)
                    {
                        while (reader.Read())
                        {
                            string updateDate = reader["UpdateDate"].ToString();
                            connection.Close();
                            return updateDate;
                        }
                    }
                    connection.Close();
                    return "";
                }
            }
        }
    }

    /// <summary>
    /// Stores one city's twelve hourly readings in a single row: condition tN goes to tDurumN and
    /// temperature sN goes to sSckTN. UpdateDate holds the day, which GetWeather compares against,
    /// and CreatedDate holds the full timestamp.
    /// </summary>
    public void AddWeather(string city, string t1, int s1, string t2, int s2, string t3, int s3, string t4, int s4, string t5, int s5, string t6, int s6, string t7, int s7, string t8, int s8, string t9, int s9, string t10, int s10, string t11, int s11, string t12, int s12)
    {
        string connectionString = "Data Source=tormetec.db;Version=3;";
        using (var connection = new SQLiteConnection(connectionString))
        {
            connection.Open();
            DateTime currentTime = DateTime.Now;
            // The / in this pattern is the current culture's date separator. GetWeather and
            // GetWeather3Day format with the same pattern, so both sides agree as long as the
            // culture is the same.
            string myDate = currentTime.ToString("dd/MM/yyyy");

            string id = Guid.NewGuid().ToString();
            string query = "INSERT INTO NewsWeatherdb (Id, UpdateDate, City, tDurum1, sSckT1, tDurum2, sSckT2, tDurum3, sSckT3, tDurum4, sSckT4, tDurum5, sSckT5, tDurum6, sSckT6, tDurum7, sSckT7, tDurum8, sSckT8, tDurum9, sSckT9, tDurum10, sSckT10, tDurum11, sSckT11, tDurum12, sSckT12, CreatedDate) VALUES (@id, @updateDate, @city, @t1, @s1, @t2, @s2, @t3, @s3, @t4, @s4, @t5, @s5, " +
                "@t6, @s6, @t7, @s7, @t8, @s8, @t9, @s9, @t10, @s10, @t11, @s11, @t12, @s12, @createdDate)";
            using (var command = new SQLiteCommand(query, connection))
            {
                // Packing the twelve pairs into arrays lets one loop bind @t1..@t12 and @s1..@s12.
                // Both arrays must keep the length and order of the placeholders in the query.
                string[] conditions = { t1, t2, t3, t4, t5, t6, t7, t8, t9, t10, t11, t12 };
                int[] temperatures = { s1, s2, s3, s4, s5, s6, s7, s8, s9, s10, s11, s12 };
                command.Parameters.AddWithValue("@id", id);
                command.Parameters.AddWithValue("@updateDate", myDate);
                command.Parameters.AddWithValue("@city", city);
                for (int i = 0; i < conditions.Length; i++)
                {
                    // Example: i = 0 binds @t1 and @s1 to t1 and s1, and i = 11 binds @t12 and
                    // @s12.
                    command.Parameters.AddWithValue("@t" + (i + 1), conditions[i]);
                    command.Parameters.AddWithValue("@s" + (i + 1), temperatures[i]);
                }
                // CreatedDate is what the readers sort on to find the newest weather row, so it is
                // written in a form whose text order is time order.
                command.Parameters.AddWithValue("@createdDate", currentTime.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture));
                command.ExecuteNonQuery();
            }
            connection.Close();
        }
    }

    /// <summary>
    /// Stores one three-day forecast row per call, with each day's condition, date text and maximum
    /// temperature. It also writes the same UpdateDate and sortable CreatedDate stamps as
    /// AddWeather, which GetWeather3Day uses to pick and check the newest row.
    /// </summary>
    public void AddWeather3Day(string city, string d1, string d1Date, int d1max, string d2, string d2Date, int d2max, string d3, string d3Date, int d3max)
    {
        string connectionString = "Data Source=tormetec.db;Version=3;";
        using (var connection = new SQLiteConnection(connectionString))
        {
            connection.Open();
            DateTime currentTime = DateTime.Now;
            string myDate = currentTime.ToString("dd/MM/yyyy");

            string id = Guid.NewGuid().ToString();
            string query = "INSERT INTO NewsWeather3Daydb (Id, City, UpdateDate,d1, d1Date, d1max, d2, d2Date, d2max, d3, d3Date, d3max, CreatedDate) VALUES (" 
                + "@id, @city, @updateDate, @d1, @d1Date, @d1max, @d2, @d2Date, @d2max, @d3, @d3Date, @d3max" 
                + ", @createdDate)";
            using (var command = new SQLiteCommand(query, connection))
            {
                command.Parameters.AddWithValue("@id", id);
                command.Parameters.AddWithValue("@city", city);
                command.Parameters.AddWithValue("@updateDate", myDate);
                command.Parameters.AddWithValue("@d1", d1);
                command.Parameters.AddWithValue("@d1Date", d1Date);
                command.Parameters.AddWithValue("@d1max", d1max);
                command.Parameters.AddWithValue("@d2", d2);
                command.Parameters.AddWithValue("@d2Date", d2Date);
                command.Parameters.AddWithValue("@d2max", d2max);
                command.Parameters.AddWithValue("@d3", d3);
                command.Parameters.AddWithValue("@d3Date", d3Date);
                command.Parameters.AddWithValue("@d3max", d3max);
                command.Parameters.AddWithValue("@createdDate", currentTime.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture));
                command.ExecuteNonQuery();
            }
            connection.Close();
        }
    }

    /// <summary>
    /// Links an image to a news item through news.Id, so news.Id must already be set, normally by
    /// AddNews. FilePath together with the news Id is the duplicate key: an existing pair writes
    /// nothing and leaves newsImage.Id untouched, while a new pair gets a fresh Guid. The same file
    /// path under a different news item is stored again.
    /// </summary>
    public void AddNewsImage(Newsdb news, NewsImagedb newsImage)
    {
        string connectionString = "Data Source=tormetec.db;Version=3;";
        using (var connection = new SQLiteConnection(connectionString))
        {
            connection.Open();
            string query = "SELECT * FROM NewsImagedb WHERE FilePath = @filePath AND newId = @newId";
            using (var command = new SQLiteCommand(query, connection))
            {
                command.Parameters.AddWithValue("@filePath", newsImage.FilePath);
                command.Parameters.AddWithValue("@newId", news.Id);
                using (SQLiteDataReader reader = command.ExecuteReader())
                {
                    if (!reader.HasRows)
                    {
                        newsImage.Id = Guid.NewGuid().ToString();
                        string query2 = "INSERT INTO NewsImagedb (Id, FilePath, Url, NewId) VALUES (@id, @filePath, @url, @newId)";
                        using (var command2 = new SQLiteCommand(query2, connection))
                        {
                            command2.Parameters.AddWithValue("@id", newsImage.Id);
                            command2.Parameters.AddWithValue("@filePath", newsImage.FilePath);
                            command2.Parameters.AddWithValue("@url", newsImage.Url);
                            command2.Parameters.AddWithValue("@newId", news.Id);
                            command2.ExecuteNonQuery();
                        }

                    }
                }
            }
            connection.Close();
        }
    }

    /// <summary>
    /// Fetches the news item whose Size equals Program.newsCounter, so the counter selects the item
    /// by position. Only the first matching row is returned, and the result is null when none
    /// matches.
    /// </summary>
    public Newsdb GetNews()
    {
        string connectionString = "Data Source=tormetec.db;Version=3;";
        using (var connection = new SQLiteConnection(connectionString))
        {
            connection.Open();
            string query = "SELECT * FROM Newsdb WHERE Size = @size";
            using (var command = new SQLiteCommand(query, connection))
            {
                command.Parameters.AddWithValue("@size", Program.newsCounter.ToString());
                using (SQLiteDataReader reader = command.ExecuteReader())
                {
                    if (reader.HasRows)
                    {
                        while (reader.Read())
                        {
                            Newsdb news = new Newsdb();
                            news.Id = reader["Id"].ToString();
                            news.Title = reader["Title"].ToString();
                            news.Size = (int)reader["Size"];
                            news.Text = reader["Text"].ToString();
                            connection.Close();
                            return news;
                        }
                    }
                    else
                    {
                        connection.Close();
                        return null;
                    }
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Counts the Newsdb rows by reading each one and stores the total in Program.newsSize, which
    /// is 0 for an empty table. Returns nothing.
    /// </summary>
    public void GetNewsSize()
    {
        string connectionString = "Data Source=tormetec.db;Version=3;";
        using (var connection = new SQLiteConnection(connectionString))
        {
            connection.Open();
            string query = "SELECT * FROM Newsdb ";
            using (var command = new SQLiteCommand(query, connection))
            {
                using (SQLiteDataReader reader = command.ExecuteReader())
                {
                    int count = 0;
                    if (reader.HasRows)
                    {
                        while (reader.Read())
                        {
                            count++;
                        }
                    }
                    Program.newsSize = count;


                }
            }
            connection.Close();
        }
    }

    /// <summary>
    /// Returns the image paths of one news item, keyed 0..n-1 in reader order. Unlike GetNewImages
    /// and the overload without a parameter, the paths keep their news/ prefix. Returns null when
    /// the item has no images.
    /// </summary>
    public Dictionary<int,string> GetNewsImage(Newsdb news)
    {
        string connectionString = "Data Source=tormetec.db;Version=3;";
        using (var connection = new SQLiteConnection(connectionString))
        {
            connection.Open();

            string query2 = "SELECT * FROM NewsImagedb WHERE NewId = @newId";
            using (var command2 = new SQLiteCommand(query2, connection))
            {
                command2.Parameters.AddWithValue("@newId", news.Id);
                using (SQLiteDataReader reader2 = command2.ExecuteReader())
                {
                    if (reader2.HasRows)
                    {
                        Dictionary<int, string> dic = new Dictionary<int, string>();
                        int count = 0;
                        while (reader2.Read())
                        {
                            dic.Add(count, reader2["FilePath"].ToString());
                            count++;

                        }
                        connection.Close();
                        return dic;

                    }
                    else
                    {
                        connection.Close();
                        return null;

                    }

                }
            }

        }
    }


    /// <summary>
    /// Returns the current hour's reading as "temperature,condition" from the newest row, but only
    /// when that row's UpdateDate is the same day as date in dd/MM/yyyy. Returns null otherwise,
    /// and also on an empty table or a null UpdateDate.
    /// </summary>
    public string GetWeather(DateTime date)
    {
        string connectionString = "Data Source=tormetec.db;Version=3;";
        using (var connection = new SQLiteConnection(connectionString))
        {
            connection.Open();
            string query = "SELECT * FROM NewsWeatherdb ORDER BY CreatedDate DESC LIMIT 1";
            using (var command = new SQLiteCommand(query, connection))
            {
                using (SQLiteDataReader reader = command.ExecuteReader())
                {
                    if (reader.HasRows)
                    {
                        while (reader.Read())
                        {
                            if (!reader.IsDBNull(reader.GetOrdinal("UpdateDate")))
                            {
                                string updateDateString = reader["UpdateDate"].ToString();
                                string myDate = date.ToString("dd/MM/yyyy");

                                System.Console.WriteLine("Update Date (String): " + updateDateString);
                                if (updateDateString == myDate)
                                {
                                    // The twelve columns follow a 12-hour clock: hours 13 to 23
                                    // map to 1 to 11, hours 0 and 12 both map to 12, and hours 1
                                    // to 11 stay as they are. Example: 15:40 gives hour 15 and
                                    // hourBase 3, so sSckT3 and tDurum3 are read.
                                    int hour = date.Hour;
                                    string hourBase = hour.ToString();
                                    if (hour > 12)
                                    {
                                        hourBase = (hour - 12).ToString();

                                    }
                                    else if (hour == 0)
                                    {
                                        hourBase = "12";
                                    }
                                    // The column names are built from hourBase, so it has to stay
                                    // within 1..12 to name an existing column.
                                    var temp = (int)reader["sSckT" + hourBase];
                                    string tDurum = reader["tDurum" + hourBase].ToString();
                                    connection.Close();
                                    return temp.ToString() + "," + tDurum;
                                }
                            }
                        }
                    }
                    connection.Close();
                    return null;
                }
            }
        }
    }
    /// <summary>
    /// Applies the same newest-row and same-day check as GetWeather, for the three-day table. Only
    /// the conditions and maxima are copied; the day dates are not set on the returned object. The
    /// maxima are read as text and parsed back to int.
    /// </summary>
    public NewsWeather3Daydb GetWeather3Day(DateTime date)
    {
        string connectionString = "Data Source=tormetec.db;Version=3;";
        using (var connection = new SQLiteConnection(connectionString))
        {
            connection.Open();
            string query = "SELECT * FROM NewsWeather3Daydb ORDER BY CreatedDate DESC LIMIT 1";
            using (var command = new SQLiteCommand(query, connection))
            {
                using (SQLiteDataReader reader = command.ExecuteReader())
                {
                    if (reader.HasRows)
                    {
                        while (reader.Read())
                        {
                            if (!reader.IsDBNull(reader.GetOrdinal("UpdateDate")))
                            {
                                string updateDateString = reader["UpdateDate"].ToString();
                                string myDate = date.ToString("dd/MM/yyyy");

                                System.Console.WriteLine("Update Date (String): " + updateDateString);
                                if (updateDateString == myDate)
                                {

                                    string d1 = reader["d1"].ToString();
                                    string d2 = reader["d2"].ToString();
                                    string d3 = reader["d3"].ToString();
                                    string d1max = reader["d1max"].ToString();
                                    string d2max = reader["d2max"].ToString();
                                    string d3max = reader["d3max"].ToString();
                                    NewsWeather3Daydb weather3Day = new NewsWeather3Daydb();
                                    weather3Day.d1 = d1;
                                    weather3Day.d2 = d2;
                                    weather3Day.d3 = d3;
                                    // int.Parse throws a FormatException for any text that is not
                                    // an integer, including the empty string that a null column
                                    // turns into.
                                    weather3Day.d1max = int.Parse(d1max);
                                    weather3Day.d2max = int.Parse(d2max);
                                    weather3Day.d3max = int.Parse(d3max);

                                    connection.Close();
                                    return weather3Day;
                                }
                            }
                        }
                    }
                    connection.Close();
                    return null;
                }
            }
        }
    }

    /// <summary>
    /// Writes every playlist row into Program.checkList at the index given by its Size. checkList
    /// must therefore be large enough for the highest Size, and rows that share a Size overwrite
    /// one another.
    /// </summary>
    public void EditAllList()
    {
        string connectionString = "Data Source=tormetec.db;Version=3;";
        using (var connection = new SQLiteConnection(connectionString))
        {
            connection.Open();
            string query = "SELECT * FROM PlayList";
            using (var command = new SQLiteCommand(query, connection))
            {
                using (SQLiteDataReader reader = command.ExecuteReader())
                {
                    if (reader.HasRows)
                    {
                        while (reader.Read())
                        {
                            // Each row goes back into the form the server sends, which Check reads.
                            string type = reader["Type"].ToString();
                            // Example: an image row with Time 10 and VideoUrl x.jpg becomes "image
                            // - 10 - x.jpg", a news row becomes "news", and any other type becomes
                            // just its VideoUrl.
                            string val = type == "image" ? "image - " + reader["Time"] + " - " + reader["VideoUrl"] : type == "news" ? "news" : reader["VideoUrl"].ToString();
                            Program.checkList[(int)reader["Size"]] = val;

                        }
                    }
                }
            }
            connection.Close();
        }

    }

    /// <summary>
    /// Inserts a playlist entry unless one with the same Name, Size and Type already exists. The
    /// object gets a fresh Guid before the check, so it carries a new Id even when nothing is
    /// inserted. Program.playListSize goes up by one only on an actual insert.
    /// </summary>
    public void AddList(PlayList playList)
    {
        playList.Id = Guid.NewGuid().ToString();
        string connectionString = "Data Source=tormetec.db;Version=3;";
        using (var connection = new SQLiteConnection(connectionString))
        {
            connection.Open();

            string query = "SELECT * FROM PlayList WHERE Name = @name AND Size = @size AND Type = @type";
            using (var command = new SQLiteCommand(query, connection))
            {
                command.Parameters.AddWithValue("@name", playList.Name);
                command.Parameters.AddWithValue("@size", playList.Size);
                command.Parameters.AddWithValue("@type", playList.Type);
                using (SQLiteDataReader reader = command.ExecuteReader())
                {
                    if (!reader.HasRows)
                    {
                        // A null field is stored as an empty string, so GetListElement reads back
                        // "" rather than a null column.
                        if (playList.field == null)
                            playList.field = "";
                        string query2 = "INSERT INTO PlayList (Id, Name, Size, Type, FilePath, VideoUrl, Time, field) VALUES " +
                            "(@id, @name, @size, @type, " +
                            "@filePath, @videoUrl, @time, @field)";
                        using (var command2 = new SQLiteCommand(query2, connection))
                        {
                            command2.Parameters.AddWithValue("@id", playList.Id);
                            command2.Parameters.AddWithValue("@name", playList.Name);
                            command2.Parameters.AddWithValue("@size", playList.Size);
                            command2.Parameters.AddWithValue("@type", playList.Type);
                            command2.Parameters.AddWithValue("@filePath", playList.FilePath);
                            command2.Parameters.AddWithValue("@videoUrl", playList.VideoUrl);
                            command2.Parameters.AddWithValue("@time", playList.Time);
                            command2.Parameters.AddWithValue("@field", playList.field);
                            command2.ExecuteNonQuery(); Program.playListSize++;
                        }
                    }
                }
            }
            connection.Close();
        }
    }

}
