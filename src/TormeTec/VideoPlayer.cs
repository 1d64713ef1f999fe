using System;
using System.Windows.Forms;

namespace TormeTec
{
    /// <summary>
    /// Plays a video entry in the media player; when the video ends the next entry plays.
    /// </summary>
    public partial class VideoPlayer : Form
    {
        public static VideoPlayer me;

        public VideoPlayer()
        {
            InitializeComponent();
            me = this;
        }

        public void OpenVideos(string path)
        {
            Console.WriteLine(path + " oynatılıyor.");
            mp.URL = path;
        }

        /// <summary>
        /// Play state 8 is "media ended".
        /// </summary>
        private void mp_PlayStateChange(object sender, AxWMPLib._WMPOCXEvents_PlayStateChangeEvent e)
        {
            if (e.newState == 8)
            {
                Program.Counter++;
                if (Program.counter >= Program.playListSize)
                {
                    Program.counter = 0;
                }
                Program.ChangeForm("video");
            }
        }
    }
}
