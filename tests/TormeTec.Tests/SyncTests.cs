/*
 * Covers the list sync against the test server. It checks that entries are stored in server order,
 * that the three-minute poll timer waits for the window thread, that a missing file is downloaded
 * and a path leaving the folders is refused, that files no longer listed are deleted, that the
 * stored list survives offline starts, and that EditAllList rebuilds checkList. Harness.Device
 * sets entries in the server's string forms: an image as "image - seconds - url", a video as its
 * bare URL, and "news". Present places local copies, then Harness.Poll runs a sync, and the tests
 * wait for the rows they expect.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using TormeTec;
using Xunit;

[Collection("program")]
public class SyncTests
{
    static void Present(string folder, string name, string source)
    {
        // Copies an upload under any name, which is how unlisted or playing files are made.
        File.Copy(Harness.ServerFolder + "/uploads/" + source, Harness.Base + folder + "/" + name, true);
    }

    [Fact]
    public void SyncStoresTheListInServerOrder()
    {
        Harness.Reset();
        Harness.Device("sync", "image - 5 - /uploads/a.jpg", "/uploads/clip.mp4", "news", "image - 9 - /uploads/b.jpg");
        Present("images", "a.jpg", "a.jpg");
        Present("images", "b.jpg", "b.jpg");
        Present("videos", "clip.mp4", "clip.mp4");

        Harness.Poll();
        Harness.WaitFor(() => Harness.Rows("SELECT Id FROM PlayList").Count == 4);

        // Each entry's position is its index in the server list, and its name comes from its URL.
        // The news entry has no name and a Time of 0, as does the video.
        Assert.Equal(new[] { "0|image|a.jpg|5", "1|video|clip.mp4|0", "2|news||0", "3|image|b.jpg|9" },
            Harness.Rows("SELECT Size, Type, Name, Time FROM PlayList ORDER BY Size"));
        Assert.Equal(4, Program.playListSize);
    }

    [Fact]
    public void ThePollEveryThreeMinutesRunsOnTheWindowThread()
    {
        Harness.Reset();
        Harness.Device("timer", "image - 5 - /uploads/a.jpg");
        Present("images", "a.jpg", "a.jpg");
        // Starts the thread that creates the private _timer read next.
        Harness.Call(typeof(Program), "RequestListThread");
        var timer = (System.Timers.Timer)Harness.Field("_timer");

        // One tick at once instead of after 3 minutes; it waits while the window thread is busy.
        timer.AutoReset = false;
        timer.Interval = 100;
        // Sleeping blocks the window thread, so the tick's work must not have stored anything yet.
        Thread.Sleep(1500);
        Assert.Empty(Harness.Rows("SELECT Id FROM PlayList"));
        Harness.WaitFor(() => Harness.Rows("SELECT Id FROM PlayList").Count == 1);
    }

    [Fact]
    public void AMissingFileIsDownloadedAndRegisteredAtItsPositionAndAPathOutsideTheFoldersIsRefused()
    {
        Harness.Reset();
        // x.mp4 sits at the server root, outside uploads.
        File.WriteAllText(Harness.ServerFolder + "/x.mp4", "outside");
        // Entries 2 and 3 try to climb out of the folders, one with '\\' and one with '/'
        // separators.
        Harness.Device("download", "image - 5 - /uploads/a.jpg", "image - 6 - /uploads/b.jpg", "/uploads/..\\..\\x.mp4", "/uploads/../../x.mp4", "/uploads/clip.mp4");
        Present("images", "a.jpg", "a.jpg");
        Present("images", "b.jpg", "b.jpg");

        Harness.Poll();
        Harness.WaitFor(() => Harness.Rows("SELECT Id FROM PlayList WHERE Type = 'video'").Count == 1);

        Assert.Equal(File.ReadAllBytes(Harness.ServerFolder + "/uploads/clip.mp4"), File.ReadAllBytes(Harness.Base + "videos/clip.mp4"));
        // The refused entries leave positions 2 and 3 empty, and clip.mp4 keeps its server index
        // 4.
        Assert.Equal(new[] { "0|a.jpg", "1|b.jpg", "4|clip.mp4" }, Harness.Rows("SELECT Size, Name FROM PlayList ORDER BY Size"));
        Assert.Equal(new[] { 0, 1, 4 }, Program.playList.Keys.OrderBy(k => k));
        var order = new List<string>();
        // counter selects the nth stored entry rather than a key, so counter 2 reaches the entry
        // at position 4.
        for (Program.counter = 0; Program.counter < 3; Program.counter++) order.Add(Program.con.GetListElement().Name);
        Assert.Equal(new[] { "a.jpg", "b.jpg", "clip.mp4" }, order);
        // Neither traversal may write x.mp4 above or inside the base folder.
        Assert.False(File.Exists(Harness.Base + "../x.mp4"));
        Assert.False(File.Exists(Harness.Base + "x.mp4"));
    }

    [Fact]
    public void CleanupDeletesWhatIsNoLongerListedAndKeepsWhatIsOnScreen()
    {
        Harness.Reset();
        Harness.Device("cleanup", "image - 5 - /uploads/a.jpg", "/uploads/clip.mp4");
        Present("images", "a.jpg", "a.jpg");
        Present("images", "old.jpg", "b.jpg");
        Present("images", "shown.jpg", "b.jpg");
        Present("videos", "clip.mp4", "clip.mp4");
        Present("videos", "gone.mp4", "clip.mp4");
        Present("videos", "playing.mp4", "clip.mp4");
        // Unlisted files that are on screen or playing must survive the cleanup.
        Program.activeImage = "shown.jpg";
        Program.activeVideo = "playing.mp4";

        Harness.Poll();
        // Waits until the two unlisted files that are not in use are gone.
        Harness.WaitFor(() => !File.Exists(Harness.Base + "videos/gone.mp4") && !File.Exists(Harness.Base + "images/old.jpg"));

        Assert.Equal(new[] { "a.jpg", "shown.jpg" }, Names("images"));
        Assert.Equal(new[] { "clip.mp4", "playing.mp4" }, Names("videos"));
    }

    static string[] Names(string folder)
    {
        string[] names = Directory.GetFiles(Harness.Base + folder);
        for (int i = 0; i < names.Length; i++) names[i] = Path.GetFileName(names[i]);
        // An ordinal sort makes the order independent of the current culture.
        System.Array.Sort(names, System.StringComparer.Ordinal);
        return names;
    }

    [Fact]
    public void OfflineTheStoredListKeepsPlayingAndNothingStoredIsDeleted()
    {
        Harness.Reset();
        Harness.Device("offline", "image - 5 - /uploads/a.jpg", "/uploads/clip.mp4", "news");
        Present("images", "a.jpg", "a.jpg");
        Present("videos", "clip.mp4", "clip.mp4");
        Harness.Poll();
        Harness.WaitFor(() => Harness.Rows("SELECT Id FROM PlayList").Count == 3);
        var stored = Harness.Rows("SELECT Size, Type, Name, FilePath, VideoUrl, Time FROM PlayList ORDER BY Size");

        // A new start with the server gone, then a poll while still offline.
        Program.serverUrl = "127.0.0.1:" + Harness.FreePort();
        // Clearing checkList and setting firstOpen makes this poll behave like a fresh start.
        Program.checkList.Clear();
        Harness.SetField("firstOpen", true);
        Program.imagePlayer = new ImagePlayer();
        Program.videoPlayer = new VideoPlayer();
        Harness.Poll();
        Harness.WaitFor(() => Program.offline && Program.activeImage == "a.jpg");
        // A second offline poll is expected to move play on to the video entry.
        Harness.Poll();
        Harness.WaitFor(() => Program.activeVideo == "clip.mp4");

        // Every stored column must be unchanged after the offline polls.
        Assert.Equal(stored, Harness.Rows("SELECT Size, Type, Name, FilePath, VideoUrl, Time FROM PlayList ORDER BY Size"));
        Assert.True(File.Exists(Harness.Base + "images/a.jpg"));
        Assert.True(File.Exists(Harness.Base + "videos/clip.mp4"));
        Program.imagePlayer.Close();
        Program.videoPlayer.Close();
    }

    [Fact]
    public void EditAllListGivesBackEntriesInTheServersForms()
    {
        Harness.Reset();
        Program.con.AddList(new PlayList { Type = "image", Size = 0, Name = "a.jpg", Time = 5, FilePath = Harness.Base + "images\\a.jpg", VideoUrl = "/uploads/a.jpg" });
        Program.con.AddList(new PlayList { Type = "news", Size = 1 });
        Program.con.AddList(new PlayList { Type = "video", Size = 2, Name = "clip.mp4", FilePath = Harness.Base + "videos\\clip.mp4", VideoUrl = "/uploads/clip.mp4" });
        // The existing entry at position 0 must be replaced, not kept.
        Program.checkList[0] = "image - 1 - /uploads/previous.jpg";

        Program.con.EditAllList();

        // An image comes back with its Time, news comes back bare, and a video comes back as its
        // URL.
        Assert.Equal(new Dictionary<int, string> { { 0, "image - 5 - /uploads/a.jpg" }, { 1, "news" }, { 2, "/uploads/clip.mp4" } }, Program.checkList);
    }
}
