/*
 * Exercises the news and weather flow. News items and their pictures are fetched into Newsdb,
 * NewsImagedb and the news folder, forecasts are stored, weather is read back by hour and by day,
 * and the News window takes its turn in the play list. The private request methods are started
 * through Harness.Call and awaited with WaitFor. Helpers set up a smaller news feed, a two-entry
 * list of news followed by a picture, and read back stored items or shown controls. In the screen
 * tests, a.jpg becoming active is the sign that the news entry has handed play to the next entry.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using TormeTec;
using Xunit;

[Collection("program")]
public class NewsTests
{
    static void FetchNews()
    {
        var request = (Task)Harness.Call(typeof(Program), "NewsRequest");
        // Waiting for the task alone is not enough. The download queue must also be empty before
        // the stored pictures are checked.
        Harness.WaitFor(() => request.IsCompleted && Program.downloadNewsImageList.Count == 0);
    }

    static void FetchWeather()
    {
        // Points the forecast requests at the local test server.
        Environment.SetEnvironmentVariable("MGM_BASE_URL", $"http://127.0.0.1:{Harness.Port}/FTPDATA/analiz/");
        var request = (Task)Harness.Call(typeof(News), "GetWeather");
        // Waits until exactly one three-day forecast row is stored.
        Harness.WaitFor(() => request.IsCompleted && Harness.Rows("SELECT Id FROM NewsWeather3Daydb").Count == 1);
    }

    /// <summary>
    /// A news list whose first item has no pictures and whose second has one.
    /// </summary>
    static void FewPictures()
    {
        // Two items: the first has an empty GalleryImages array, and the second has one picture
        // URL on the test server.
        File.WriteAllText(Harness.ServerFolder + "/few.json", "[{\"Title\": \"Resimsiz duyuru\", \"ShortDescription\": \"Yalnız metin.\", \"GalleryImages\": []}, {\"Title\": \"Tek resim\", \"ShortDescription\": \"Bir görsel.\", \"GalleryImages\": [\"http://127.0.0.1:" + Harness.Port + "/newsimages/n5.jpg\"]}]");
        // Redirects the news request to this feed.
        Program.newsRequest = $"http://127.0.0.1:{Harness.Port}/few.json";
    }

    /// <summary>
    /// The list: the news entry, then a picture for 30 s.
    /// </summary>
    static void NewsThenPicture()
    {
        File.Copy(Harness.ServerFolder + "/uploads/a.jpg", Harness.Base + "images/a.jpg", true);
        // Size is the list position: the news entry is at 0 and the picture at 1.
        Program.con.AddList(new PlayList { Type = "news", Size = 0 });
        Program.con.AddList(new PlayList { Type = "image", Size = 1, Name = "a.jpg", Time = 30, FilePath = Harness.Base + "images\\a.jpg", VideoUrl = "/uploads/a.jpg" });
        // Refreshes the stored entry count after the rows are added.
        Program.con.GetPlayListSize();
        // New forms are needed because a form that has been closed is disposed and cannot be shown
        // again.
        Program.news = new News();
        Program.imagePlayer = new ImagePlayer();
    }

    /// <summary>
    /// Each stored item: its position, title and number of pictures.
    /// </summary>
    static List<string> Items() => Harness.Rows("SELECT n.Size, n.Title, COUNT(i.Id) FROM Newsdb n LEFT JOIN NewsImagedb i ON i.NewId = n.Id GROUP BY n.Id ORDER BY n.Size");

    static string Shown(string control) => Program.news.Controls.Find(control, true)[0].Text;

    /// <summary>
    /// Image is null when the shown item has no pictures.
    /// </summary>
    static Image Picture() => ((PictureBox)Program.news.Controls.Find("image", true)[0]).Image;

    [Fact]
    public void NewsIsStoredWithAtMostFourPicturesEachAndThePicturesAreDownloaded()
    {
        Harness.Reset();

        // The second fetch must find the same items and add neither rows nor pictures, so the
        // counts below are unchanged after two polls.
        FetchNews();
        // A later poll finds the same items already stored.
        FetchNews();

        // The first item keeps four pictures and the second keeps two.
        Assert.Equal(new[] { "0|Belediyeden 'yeni' park|4", "1|Hafta sonu konser|2" }, Items());
        Assert.Equal(6, Harness.Rows("SELECT Id FROM NewsImagedb").Count);
        // n5.jpg is absent from the folder, so the picture beyond the first item's limit of four
        // is neither stored nor downloaded.
        Assert.Equal(new[] { "n1.jpg", "n2.jpg", "n3.jpg", "n4.jpg", "n6.jpg", "n7.jpg" }, Directory.GetFiles(Harness.Base + "news").Select(Path.GetFileName).OrderBy(n => n));
        // A byte-for-byte match shows the download is complete.
        Assert.Equal(File.ReadAllBytes(Harness.ServerFolder + "/newsimages/n7.jpg"), File.ReadAllBytes(Harness.Base + "news/n7.jpg"));
    }

    [Fact]
    public void WeatherIsStoredFromBothForecastsAndReadBackForTheHourOfToday()
    {
        Harness.Reset();

        FetchWeather();
        // The same rows as stored on the last day of the month before do not hide today's.
        DateTime today = DateTime.Today;
        // Subtracting the day of the month gives the last day of the previous month. For example,
        // the 15th minus 15 days is the last day of the month before.
        DateTime older = today.AddDays(-today.Day);
        foreach (string table in new[] { "NewsWeatherdb", "NewsWeather3Daydb" })
            Harness.Sql($"CREATE TEMP TABLE old AS SELECT * FROM {table}; UPDATE old SET Id = 'old', UpdateDate = '{older:dd/MM/yyyy}', CreatedDate = '{older:yyyy-MM-dd} 12:00:00'; INSERT INTO {table} SELECT * FROM old; DROP TABLE old;");

        // 14:30, 00:10 and 01:00 today each map to a different stored hour, returned as two
        // comma-separated fields.
        Assert.Equal("12,A", Program.con.GetWeather(today.AddHours(14.5)));
        Assert.Equal("22,PB", Program.con.GetWeather(today.AddMinutes(10)));
        Assert.Equal("11,A", Program.con.GetWeather(today.AddHours(1)));
        NewsWeather3Daydb days = Program.con.GetWeather3Day(today);
        Assert.Equal(new object[] { "Y", 12, "PB", 14, "CB", 9 }, new object[] { days.d1, days.d1max, days.d2, days.d2max, days.d3, days.d3max });
        // With no rows for tomorrow or yesterday, both lookups return null.
        Assert.Null(Program.con.GetWeather(today.AddDays(1).AddHours(14)));
        Assert.Null(Program.con.GetWeather3Day(today.AddDays(-1)));
    }

    [Fact]
    public void TheNewsScreenShowsTheItemWithTodaysWeatherThenTheNextEntryPlays()
    {
        Harness.Reset();
        FetchNews();
        FetchWeather();
        NewsThenPicture();

        Program.ChangeForm("test");
        Harness.WaitFor(() => Program.activeImage == "a.jpg");

        Assert.Equal("Belediyeden 'yeni' park", Program.activeNews);
        Assert.Equal("Şehir merkezindeki yeni park bu hafta açılıyor.", Program.news.newsText.Text);
        // The hour shown depends on the clock, so it is compared with the same lookup for now
        // rather than a fixed value.
        string hour = Program.con.GetWeather(DateTime.Now).Split(',')[0];
        Assert.Equal(hour, Program.news.Controls.Find("Day", true)[0].Text);
        Assert.Equal("12", Program.news.Controls.Find("Day_1", true)[0].Text);
        Assert.NotNull(((PictureBox)Program.news.Controls.Find("pictureBox1", true)[0]).Image);
        Program.imagePlayer.Close();
        Program.news.Close();
    }

    [Fact]
    public void AnItemWithoutPicturesIsStoredWithTheRestAndShownWithItsTextAlone()
    {
        Harness.Reset();
        FewPictures();

        FetchNews();

        Assert.Equal(new[] { "0|Resimsiz duyuru|0", "1|Tek resim|1" }, Items());
        Assert.Equal(new[] { "n5.jpg" }, Directory.GetFiles(Harness.Base + "news").Select(Path.GetFileName));
        FetchWeather();
        NewsThenPicture();
        Program.ChangeForm("test");
        Harness.WaitFor(() => Program.activeImage == "a.jpg");
        Assert.Equal("Resimsiz duyuru", Shown("newsTitle"));
        Assert.Null(Picture());
        Program.imagePlayer.Close();
        Program.news.Close();
    }

    [Fact]
    public void AnItemsSlideshowRunsOnTheWindowThreadThenTheNextEntryPlays()
    {
        Harness.Reset();
        FewPictures();
        FetchNews();
        FetchWeather();
        NewsThenPicture();
        // A later turn of the one-picture item: its slideshow runs.
        Program.newsCounter = 1;
        // playShow2 is a private static field of News, so it is set through reflection before the
        // window opens.
        typeof(News).GetField("playShow2", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);

        Program.ChangeForm("test");
        Assert.Equal("Tek resim", Shown("newsTitle"));
        Assert.NotNull(Picture());
        // The slideshow's 5 s tick waits while the window thread is busy.
        Thread.Sleep(6000);
        Assert.Equal("", Program.activeImage);
        Harness.WaitFor(() => Program.activeImage == "a.jpg");

        // After the last of the two items, newsCounter wraps to 0 and play moves to the picture at
        // position 1.
        Assert.Equal(0, Program.newsCounter);
        Assert.Equal(1, Program.counter);
        Program.imagePlayer.Close();
        Program.news.Close();
    }

    [Fact]
    public void APositionWithNoStoredItemPassesToTheNextEntry()
    {
        Harness.Reset();
        FetchNews();
        // A later list stores its new items at positions already taken, so four items hold 0 and 1 only.
        FewPictures();
        FetchNews();
        NewsThenPicture();
        Program.newsCounter = 2;

        // With no item at newsCounter 2, the counter is expected to step to 3 and play to move to
        // the picture entry.
        Program.news.PlayNews();

        Assert.Equal("a.jpg", Program.activeImage);
        Assert.Equal(3, Program.newsCounter);
        Assert.Equal(1, Program.counter);
        Program.imagePlayer.Close();
    }

    [Fact]
    public void AListOfOnlyNewsWhilePicturesDownloadIsPassedOverOnceRoundUntilTheNextPoll()
    {
        Harness.Reset();
        FetchNews();
        FetchWeather();
        Program.con.AddList(new PlayList { Type = "news", Size = 0 });
        Program.con.AddList(new PlayList { Type = "news", Size = 1 });
        Program.con.GetPlayListSize();
        Program.news = new News();
        // A pending entry in the download queue stands for pictures still arriving.
        Program.downloadNewsImageList[0] = $"http://127.0.0.1:{Harness.Port}/newsimages/n5.jpg";

        Program.ChangeForm("test");
        // The first pass over a list holding only news stays at position 0 and leaves firstOpen
        // true.
        Assert.Equal(0, Program.counter);
        Assert.True((bool)Harness.Field("firstOpen"));
        // As when an item's slideshow ends.
        Harness.SetField("firstOpen", false);
        Program.news.PlayNews();
        Assert.Equal(1, Program.counter);
        // A second call moves on by one entry and sets firstOpen back to true.
        Assert.True((bool)Harness.Field("firstOpen"));

        // Emptying the queue keeps its entry out of later waits on its count.
        Program.downloadNewsImageList.Clear();
        Program.news.Close();
    }
}
