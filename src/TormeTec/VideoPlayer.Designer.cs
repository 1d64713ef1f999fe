namespace TormeTec
{
    partial class VideoPlayer
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.mp = new AxWMPLib.AxWindowsMediaPlayer();
            this.SuspendLayout();
            // 
            // mp
            // 
            this.mp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mp.Location = new System.Drawing.Point(0, 0);
            this.mp.Name = "mp";
            this.mp.Size = new System.Drawing.Size(1917, 1084);
            this.mp.TabIndex = 0;
            this.mp.PlayStateChange += new AxWMPLib._WMPOCXEvents_PlayStateChangeEventHandler(this.mp_PlayStateChange);
            // 
            // VideoPlayer
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(1917, 1084);
            this.ControlBox = false;
            this.Controls.Add(this.mp);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VideoPlayer";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.ResumeLayout(false);

        }

        #endregion
        public AxWMPLib.AxWindowsMediaPlayer mp;
    }
}
