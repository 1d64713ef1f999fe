using System.IO;
using TormeTec;
using Xunit;

[Collection("program")]
public class PlayerTests
{
    static void Stored(int size, string type, string name, int time = 0)
    {
        string folder = type == "image" ? "images" : "videos";
        File.Copy(Harness.ServerFolder + "/uploads/" + (type == "image" ? "a.jpg" : "clip.mp4"), Harness.Base + folder + "/" + name, true);
        Program.con.AddList(new PlayList { Type = type, Size = size, Name = name, Time = time, FilePath = Harness.Base + folder + "\\" + name, VideoUrl = "/uploads/" + name });
    }

    static void Players()
    {
        Program.imagePlayer = new ImagePlayer();
        Program.videoPlayer = new VideoPlayer();
        Program.loadPage = new LoadPage();
    }

    [Fact]
    public void APictureEntryMovesToTheNextEntryAfterItsSeconds()
    {
        Harness.Reset();
        Players();
        Stored(0, "image", "first.jpg", 2);
        Stored(1, "image", "second.jpg", 1);
        Program.con.GetPlayListSize();

        Program.ChangeForm("test");
        Assert.Equal("first.jpg", Program.activeImage);
        var watch = System.Diagnostics.Stopwatch.StartNew();
        Harness.WaitFor(() => Program.activeImage == "second.jpg");

        Assert.InRange(watch.Elapsed.TotalSeconds, 1.8, 4);
        Assert.Equal(1, Program.counter);
        Harness.WaitFor(() => Program.activeImage == "first.jpg");
        Assert.Equal(0, Program.counter);
        Program.imagePlayer.Close();
    }

    [Fact]
    public void AVideosEndMovesToTheNextEntry()
    {
        Harness.Reset();
        Players();
        Stored(0, "video", "clip.mp4");
        Stored(1, "image", "after.jpg", 30);
        Program.con.GetPlayListSize();

        Program.ChangeForm("test");
        Assert.Equal("clip.mp4", Program.activeVideo);
        Assert.EndsWith("clip.mp4", VideoPlayer.me.mp.URL);
        Assert.Equal("", Program.activeImage);
        Harness.WaitFor(() => Program.activeImage == "after.jpg");

        Assert.Equal(1, Program.counter);
        Program.imagePlayer.Close();
        Program.videoPlayer.Close();
    }
}
