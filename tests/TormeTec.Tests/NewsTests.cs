using System;
using System.IO;
using System.Linq;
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
        Harness.WaitFor(() => request.IsCompleted && Program.downloadNewsImageList.Count == 0);
    }

    static void FetchWeather()
    {
        Environment.SetEnvironmentVariable("MGM_BASE_URL", $"http://127.0.0.1:{Harness.Port}/FTPDATA/analiz/");
        var request = (Task)Harness.Call(typeof(News), "GetWeather");
        Harness.WaitFor(() => request.IsCompleted && Harness.Rows("SELECT Id FROM NewsWeather3Daydb").Count == 1);
    }

    [Fact]
    public void NewsIsStoredWithAtMostFourPicturesEachAndThePicturesAreDownloaded()
    {
        Harness.Reset();

        FetchNews();
        // A later poll finds the same items already stored.
        FetchNews();

        Assert.Equal(new[] { "0|Belediyeden 'yeni' park|4", "1|Hafta sonu konser|2" },
            Harness.Rows("SELECT n.Size, n.Title, COUNT(i.Id) FROM Newsdb n LEFT JOIN NewsImagedb i ON i.NewId = n.Id GROUP BY n.Id ORDER BY n.Size"));
        Assert.Equal(6, Harness.Rows("SELECT Id FROM NewsImagedb").Count);
        Assert.Equal(new[] { "n1.jpg", "n2.jpg", "n3.jpg", "n4.jpg", "n6.jpg", "n7.jpg" }, Directory.GetFiles(Harness.Base + "news").Select(Path.GetFileName).OrderBy(n => n));
        Assert.Equal(File.ReadAllBytes(Harness.ServerFolder + "/newsimages/n7.jpg"), File.ReadAllBytes(Harness.Base + "news/n7.jpg"));
    }

    [Fact]
    public void WeatherIsStoredFromBothForecastsAndReadBackForTheHourOfToday()
    {
        Harness.Reset();

        FetchWeather();

        DateTime today = DateTime.Today;
        Assert.Equal("12,A", Program.con.GetWeather(today.AddHours(14.5)));
        Assert.Equal("22,PB", Program.con.GetWeather(today.AddMinutes(10)));
        Assert.Equal("11,A", Program.con.GetWeather(today.AddHours(1)));
        NewsWeather3Daydb days = Program.con.GetWeather3Day(today);
        Assert.Equal(new object[] { "Y", 12, "PB", 14, "CB", 9 }, new object[] { days.d1, days.d1max, days.d2, days.d2max, days.d3, days.d3max });
        Assert.Null(Program.con.GetWeather(today.AddDays(1).AddHours(14)));
        Assert.Null(Program.con.GetWeather3Day(today.AddDays(-1)));
    }

    [Fact]
    public void TheNewsScreenShowsTheItemWithTodaysWeatherThenTheNextEntryPlays()
    {
        Harness.Reset();
        FetchNews();
        FetchWeather();
        File.Copy(Harness.ServerFolder + "/uploads/a.jpg", Harness.Base + "images/a.jpg", true);
        Program.con.AddList(new PlayList { Type = "news", Size = 0 });
        Program.con.AddList(new PlayList { Type = "image", Size = 1, Name = "a.jpg", Time = 30, FilePath = Harness.Base + "images\\a.jpg", VideoUrl = "/uploads/a.jpg" });
        Program.con.GetPlayListSize();
        Program.news = new News();
        Program.imagePlayer = new ImagePlayer();

        Program.ChangeForm("test");
        Harness.WaitFor(() => Program.activeImage == "a.jpg");

        Assert.Equal("Belediyeden 'yeni' park", Program.activeNews);
        Assert.Equal("Şehir merkezindeki yeni park bu hafta açılıyor.", Program.news.newsText.Text);
        string hour = Program.con.GetWeather(DateTime.Now).Split(',')[0];
        Assert.Equal(hour, Program.news.Controls.Find("Day", true)[0].Text);
        Assert.Equal("12", Program.news.Controls.Find("Day_1", true)[0].Text);
        Assert.NotNull(((PictureBox)Program.news.Controls.Find("pictureBox1", true)[0]).Image);
        Program.imagePlayer.Close();
        Program.news.Close();
    }
}
