/*
 * Checks how the players step through a stored play list: a picture entry moves on after its Time
 * in seconds, and a video moves on when it ends. Stored copies a sample file from the server's
 * uploads under the given name and adds the matching PlayList row. Players creates new player
 * forms for ChangeForm to show. Both tests read Program.activeImage, activeVideo and counter to
 * see which entry is playing.
 */
using System.IO;
using TormeTec;
using Xunit;

[Collection("program")]
public class PlayerTests
{
    static void Stored(int size, string type, string name, int time = 0)
    {
        // Only "image" maps to the images folder and a.jpg. Any other type maps to the videos
        // folder and clip.mp4.
        string folder = type == "image" ? "images" : "videos";
        File.Copy(Harness.ServerFolder + "/uploads/" + (type == "image" ? "a.jpg" : "clip.mp4"), Harness.Base + folder + "/" + name, true);
        // The copy uses '/' and FilePath uses '\\'. On Windows both name the same file.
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
        // The entry count must cover both rows before playing starts.
        Program.con.GetPlayListSize();

        // The picture's timer starts inside ChangeForm, before the form's first (slow) Show.
        var watch = System.Diagnostics.Stopwatch.StartNew();
        Program.ChangeForm("test");
        Assert.Equal("first.jpg", Program.activeImage);
        // The wait's own timeout is the only upper bound: far above 2 s, below the 20 s of a scaled interval.
        Harness.WaitFor(() => Program.activeImage == "second.jpg", 10);
        double first = watch.Elapsed.TotalSeconds;

        // The 2 s Time with 0.2 s of slack is the lower bound.
        Assert.True(first >= 1.8, "first picture shown for " + first + " s");
        Assert.Equal(1, Program.counter);
        watch.Restart();
        Harness.WaitFor(() => Program.activeImage == "first.jpg");
        double second = watch.Elapsed.TotalSeconds;
        // The 1 s entry must be shown for less time than the 2 s entry, a comparison that does not
        // depend on how slow the machine is.
        Assert.True(second < first, "second picture (1 s) shown for " + second + " s, first (2 s) for " + first + " s");
        // After the last of the two entries, counter wraps back to 0.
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
        // While the video plays, no picture is active.
        Assert.Equal("", Program.activeImage);
        Harness.WaitFor(() => Program.activeImage == "after.jpg");

        Assert.Equal(1, Program.counter);
        Program.imagePlayer.Close();
        Program.videoPlayer.Close();
    }
}
