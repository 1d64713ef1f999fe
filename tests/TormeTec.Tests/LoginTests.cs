/*
 * Drives the login window and the start-up path that reuses a saved connection, and checks what
 * ends up in the LastConnectInfo and PlayList tables. The first test submits the form twice. An
 * empty code must save nothing and show a warning. A valid code must save the server and code
 * together and play the device's list, while a timer closes the players so the blocking click
 * returns. The second test saves a connection directly and expects getLastConnection to load it
 * into Program's static fields.
 */
using System.Linq;
using System.Windows.Forms;
using TormeTec;
using Xunit;

/// <summary>
/// xUnit does not run tests in the same collection in parallel, and these tests share Program's
/// static state.
/// </summary>
[Collection("program")]
public class LoginTests
{
    /// <summary>
    /// Find searches nested controls, and the [0] throws if a name is absent. PerformClick runs the
    /// login handler on this thread, so Fill returns only after login has finished. It raises Click
    /// only when the button can be selected, which is why the screen is shown first.
    /// </summary>
    static void Fill(LoginScreen screen, string server, string code)
    {
        screen.Controls.Find("serverText", true)[0].Text = server;
        screen.Controls.Find("codeText", true)[0].Text = code;
        ((Button)screen.Controls.Find("loginButton", true)[0]).PerformClick();
    }

    [Fact]
    public void LoginSavesTheConnectionAndPlaysTheDeviceListAnEmptyFieldSavesNothing()
    {
        Harness.Reset(firstOpen: true);
        Harness.Device("login", "image - 1 - /uploads/a.jpg");
        // Puts a.jpg in the local images folder before the list is played.
        System.IO.File.Copy(Harness.ServerFolder + "/uploads/a.jpg", Harness.Base + "images/a.jpg", true);
        // Starting from an empty code lets the later check prove that login set it.
        Program.code = "";
        var screen = Program.loginscreen = new LoginScreen();
        screen.Show();

        // The code field is empty here, so nothing may be saved and the warning label must carry
        // the device-code text.
        Fill(screen, "127.0.0.1:" + Harness.Port, "");
        Assert.Empty(Harness.Rows("SELECT * FROM LastConnectInfo"));
        Assert.Contains("Cihaz kodu", screen.Controls.Find("warningLabel", true)[0].Text);

        // Program.LoadProject runs each player with Application.Run; closing them lets it return.
        var closer = new Timer { Interval = 200 };
        // The timer ticks on the window thread while the login click is still inside the players'
        // Application.Run. Once a.jpg is playing, it closes every visible player so the run can
        // end.
        closer.Tick += (s, e) =>
        {
            if (Program.activeImage == "a.jpg")
                foreach (Form form in new Form[] { Program.videoPlayer, Program.news, Program.imagePlayer }.Where(f => f.Visible)) form.Close();
        };
        closer.Start();
        Fill(screen, "127.0.0.1:" + Harness.Port, "login");
        closer.Stop();

        // Harness.Rows joins the columns of each row with '|'.
        Assert.Equal(new[] { "127.0.0.1:" + Harness.Port + "|login" }, Harness.Rows("SELECT serverName, code FROM LastConnectInfo"));
        Assert.Equal("login", Program.code);
        // The single server entry is stored at position 0, with its name taken from the last
        // segment of the URL.
        Assert.Equal(new[] { "0|image|a.jpg" }, Harness.Rows("SELECT Size, Type, Name FROM PlayList"));
        ((System.Timers.Timer)Harness.Field("_timer")).Stop();
    }

    [Fact]
    public void ALaterStartResumesTheSavedConnection()
    {
        Harness.Reset();
        // Clearing the flag first lets the last check show that getLastConnection set it.
        Program.loginProject = false;
        Program.con.AddLastConnection("127.0.0.1:9999", "saved");

        Program.getLastConnection();

        Assert.Equal("127.0.0.1:9999", Program.serverUrl);
        Assert.Equal("saved", Program.code);
        Assert.True(Program.loginProject);
    }
}
