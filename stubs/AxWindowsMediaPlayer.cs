// Stand-in for Windows Media Player's ActiveX control (AxWMPLib.AxWindowsMediaPlayer), which has
// no build for Mono. It holds only the members VideoPlayer uses, decodes nothing and, a fixed
// time after URL is set, reports that the media ended (play state 8).
using System;
using System.Windows.Forms;

namespace AxWMPLib
{
    public class _WMPOCXEvents_PlayStateChangeEvent
    {
        public int newState;

        public _WMPOCXEvents_PlayStateChangeEvent(int newState)
        {
            this.newState = newState;
        }
    }

    public delegate void _WMPOCXEvents_PlayStateChangeEventHandler(object sender, _WMPOCXEvents_PlayStateChangeEvent e);

    public class AxWindowsMediaPlayer : Control
    {
        /// <summary>
        /// How long a "played" media lasts before the end is reported.
        /// </summary>
        public const int PlayMilliseconds = 3000;

        private readonly Timer endTimer = new Timer { Interval = PlayMilliseconds };
        private string url = "";

        public event _WMPOCXEvents_PlayStateChangeEventHandler PlayStateChange;

        public AxWindowsMediaPlayer()
        {
            BackColor = System.Drawing.Color.Black;
            endTimer.Tick += (sender, e) =>
            {
                endTimer.Stop();
                PlayStateChange?.Invoke(this, new _WMPOCXEvents_PlayStateChangeEvent(8));
            };
        }

        /// <summary>
        /// Setting a URL starts "playing" it, as the real control does; the end is reported on
        /// this control's thread.
        /// </summary>
        public string URL
        {
            get => url;
            set
            {
                url = value ?? "";
                if (InvokeRequired)
                {
                    BeginInvoke(new Action(RestartTimer));
                }
                else
                {
                    RestartTimer();
                }
            }
        }

        /// <summary>
        /// A closed player reports nothing more.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                endTimer.Dispose();
            }
            base.Dispose(disposing);
        }

        private void RestartTimer()
        {
            endTimer.Stop();
            if (url != "")
            {
                endTimer.Start();
            }
        }
    }
}
