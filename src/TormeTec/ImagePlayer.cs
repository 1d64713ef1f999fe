using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace TormeTec
{
    /// <summary>
    /// Shows a picture entry full-screen for its seconds, then plays the next entry.
    /// </summary>
    public partial class ImagePlayer : Form
    {
        public ImagePlayer()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The path comes with backslashes (images\b.jpg), so the picture is read through a stream.
        /// A call from another thread is handed to the window's thread, where the timer runs.
        /// </summary>
        public void OpenImage(string filePath, int time)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(() => OpenImage(filePath, time)));
                return;
            }

            imageTimer.Stop();
            Image old = pictureBox.Image;
            pictureBox.Image = Image.FromStream(new MemoryStream(File.ReadAllBytes(filePath)));
            old?.Dispose();
            Console.WriteLine(Path.GetFileName(filePath) + " " + time + " saniye gösteriliyor.");
            imageTimer.Interval = time * 1000;
            imageTimer.Start();
        }

        private void imageTimer_Tick(object sender, EventArgs e)
        {
            imageTimer.Stop();
            Program.Counter++;
            if (Program.counter >= Program.playListSize)
            {
                Program.counter = 0;
            }
            Program.ChangeForm("image");
        }
    }
}
