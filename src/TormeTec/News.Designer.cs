namespace TormeTec
{
    partial class News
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(News));
            this.Time = new System.Windows.Forms.Label();
            this.Date = new System.Windows.Forms.Label();
            this.Day_Name = new System.Windows.Forms.Label();
            this.Day_Text = new System.Windows.Forms.Label();
            this.Day = new System.Windows.Forms.Label();
            this.Day_1_Text = new System.Windows.Forms.Label();
            this.Day_1 = new System.Windows.Forms.Label();
            this.Day_2_Text = new System.Windows.Forms.Label();
            this.Day_2 = new System.Windows.Forms.Label();
            this.Day_3_Text = new System.Windows.Forms.Label();
            this.Day_3 = new System.Windows.Forms.Label();
            this.newsTitle = new System.Windows.Forms.Label();
            this.newsText = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.image = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.panel1 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.image)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // Time
            // 
            this.Time.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.Time.BackColor = System.Drawing.Color.Transparent;
            this.Time.Font = new System.Drawing.Font("Broadway", 80F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(50)));
            this.Time.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.Time.Location = new System.Drawing.Point(-10, 0);
            this.Time.Name = "Time";
            this.Time.Size = new System.Drawing.Size(443, 129);
            this.Time.TabIndex = 1;
            this.Time.Text = "13.15";
            this.Time.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Date
            // 
            this.Date.BackColor = System.Drawing.Color.Transparent;
            this.Date.Font = new System.Drawing.Font("Microsoft Sans Serif", 38.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.Date.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.Date.Location = new System.Drawing.Point(0, 142);
            this.Date.Name = "Date";
            this.Date.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Date.Size = new System.Drawing.Size(448, 64);
            this.Date.TabIndex = 2;
            this.Date.Text = "16 HAZİRAN";
            this.Date.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Day_Name
            // 
            this.Day_Name.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.Day_Name.BackColor = System.Drawing.Color.Transparent;
            this.Day_Name.Font = new System.Drawing.Font("Microsoft Sans Serif", 38F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.Day_Name.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.Day_Name.Location = new System.Drawing.Point(3, 206);
            this.Day_Name.Name = "Day_Name";
            this.Day_Name.Size = new System.Drawing.Size(433, 70);
            this.Day_Name.TabIndex = 3;
            this.Day_Name.Text = "Çarşamba";
            this.Day_Name.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Day_Text
            // 
            this.Day_Text.AutoSize = true;
            this.Day_Text.BackColor = System.Drawing.Color.Transparent;
            this.Day_Text.Font = new System.Drawing.Font("Microsoft Sans Serif", 22F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.Day_Text.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.Day_Text.Location = new System.Drawing.Point(269, 479);
            this.Day_Text.Name = "Day_Text";
            this.Day_Text.Size = new System.Drawing.Size(103, 36);
            this.Day_Text.TabIndex = 4;
            this.Day_Text.Text = "Bugün";
            // 
            // Day
            // 
            this.Day.AutoSize = true;
            this.Day.BackColor = System.Drawing.Color.Transparent;
            this.Day.Font = new System.Drawing.Font("Microsoft Sans Serif", 50F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.Day.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.Day.Location = new System.Drawing.Point(260, 515);
            this.Day.Name = "Day";
            this.Day.Size = new System.Drawing.Size(106, 76);
            this.Day.TabIndex = 16;
            this.Day.Text = "28";
            // 
            // Day_1_Text
            // 
            this.Day_1_Text.AutoSize = true;
            this.Day_1_Text.BackColor = System.Drawing.Color.Transparent;
            this.Day_1_Text.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.Day_1_Text.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.Day_1_Text.Location = new System.Drawing.Point(107, 623);
            this.Day_1_Text.Name = "Day_1_Text";
            this.Day_1_Text.Size = new System.Drawing.Size(32, 20);
            this.Day_1_Text.TabIndex = 6;
            this.Day_1_Text.Text = "Pzt";
            // 
            // Day_1
            // 
            this.Day_1.AutoSize = true;
            this.Day_1.BackColor = System.Drawing.Color.Transparent;
            this.Day_1.Font = new System.Drawing.Font("Microsoft Sans Serif", 30F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.Day_1.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.Day_1.Location = new System.Drawing.Point(101, 725);
            this.Day_1.Name = "Day_1";
            this.Day_1.Size = new System.Drawing.Size(64, 46);
            this.Day_1.TabIndex = 7;
            this.Day_1.Text = "28";
            // 
            // Day_2_Text
            // 
            this.Day_2_Text.AutoSize = true;
            this.Day_2_Text.BackColor = System.Drawing.Color.Transparent;
            this.Day_2_Text.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.Day_2_Text.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.Day_2_Text.Location = new System.Drawing.Point(235, 623);
            this.Day_2_Text.Name = "Day_2_Text";
            this.Day_2_Text.Size = new System.Drawing.Size(32, 20);
            this.Day_2_Text.TabIndex = 8;
            this.Day_2_Text.Text = "Sal";
            // 
            // Day_2
            // 
            this.Day_2.AutoSize = true;
            this.Day_2.BackColor = System.Drawing.Color.Transparent;
            this.Day_2.Font = new System.Drawing.Font("Microsoft Sans Serif", 30F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.Day_2.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.Day_2.Location = new System.Drawing.Point(230, 725);
            this.Day_2.Name = "Day_2";
            this.Day_2.Size = new System.Drawing.Size(64, 46);
            this.Day_2.TabIndex = 9;
            this.Day_2.Text = "25";
            // 
            // Day_3_Text
            // 
            this.Day_3_Text.AutoSize = true;
            this.Day_3_Text.BackColor = System.Drawing.Color.Transparent;
            this.Day_3_Text.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.Day_3_Text.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.Day_3_Text.Location = new System.Drawing.Point(361, 623);
            this.Day_3_Text.Name = "Day_3_Text";
            this.Day_3_Text.Size = new System.Drawing.Size(34, 20);
            this.Day_3_Text.TabIndex = 10;
            this.Day_3_Text.Text = "Çar";
            // 
            // Day_3
            // 
            this.Day_3.AutoSize = true;
            this.Day_3.BackColor = System.Drawing.Color.Transparent;
            this.Day_3.Font = new System.Drawing.Font("Microsoft Sans Serif", 30F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.Day_3.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.Day_3.Location = new System.Drawing.Point(356, 725);
            this.Day_3.Name = "Day_3";
            this.Day_3.Size = new System.Drawing.Size(55, 46);
            this.Day_3.TabIndex = 11;
            this.Day_3.Text = "-5";
            // 
            // newsTitle
            // 
            this.newsTitle.AutoSize = true;
            this.newsTitle.BackColor = System.Drawing.Color.Transparent;
            this.newsTitle.Font = new System.Drawing.Font("Microsoft YaHei UI", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.newsTitle.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.newsTitle.Location = new System.Drawing.Point(67, 838);
            this.newsTitle.Name = "newsTitle";
            this.newsTitle.Size = new System.Drawing.Size(966, 42);
            this.newsTitle.TabIndex = 13;
            this.newsTitle.Text = "BAĞCILAR\'DA ÖĞRENCİLER ATIK TOPLAMAK İÇİN YARIŞTI";
            // 
            // newsText
            // 
            this.newsText.AutoSize = true;
            this.newsText.BackColor = System.Drawing.Color.Transparent;
            this.newsText.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.newsText.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.newsText.Location = new System.Drawing.Point(79, 897);
            this.newsText.MaximumSize = new System.Drawing.Size(1780, 0);
            this.newsText.Name = "newsText";
            this.newsText.Size = new System.Drawing.Size(1774, 62);
            this.newsText.TabIndex = 14;
            this.newsText.Text = resources.GetString("newsText.Text");
            this.newsText.UseMnemonic = false;
            this.newsText.UseWaitCursor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.label3.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.label3.Location = new System.Drawing.Point(-245, 767);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(45, 31);
            this.label3.TabIndex = 17;
            this.label3.Text = "°C";
            // 
            // image
            // 
            this.image.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.image.Location = new System.Drawing.Point(521, 54);
            this.image.Name = "image";
            this.image.Size = new System.Drawing.Size(1345, 756);
            this.image.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.image.TabIndex = 12;
            this.image.TabStop = false;
            this.image.WaitOnLoad = true;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Location = new System.Drawing.Point(110, 479);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(144, 121);
            this.pictureBox1.TabIndex = 21;
            this.pictureBox1.TabStop = false;
            // 
            // pictureBox3
            // 
            this.pictureBox3.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox3.Location = new System.Drawing.Point(110, 646);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(100, 76);
            this.pictureBox3.TabIndex = 23;
            this.pictureBox3.TabStop = false;
            // 
            // pictureBox4
            // 
            this.pictureBox4.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox4.Location = new System.Drawing.Point(239, 646);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(100, 76);
            this.pictureBox4.TabIndex = 24;
            this.pictureBox4.TabStop = false;
            // 
            // pictureBox5
            // 
            this.pictureBox5.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox5.Location = new System.Drawing.Point(365, 646);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(100, 76);
            this.pictureBox5.TabIndex = 25;
            this.pictureBox5.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.Day_Name);
            this.panel1.Controls.Add(this.Time);
            this.panel1.Controls.Add(this.Date);
            this.panel1.Location = new System.Drawing.Point(63, 138);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(433, 288);
            this.panel1.TabIndex = 27;
            // 
            // News
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.IndianRed;
            this.BackgroundImage = global::TormeTec.Properties.Resources.loadingscreen;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(1917, 1084);
            this.ControlBox = false;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pictureBox5);
            this.Controls.Add(this.pictureBox4);
            this.Controls.Add(this.pictureBox3);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.Day);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.newsText);
            this.Controls.Add(this.newsTitle);
            this.Controls.Add(this.image);
            this.Controls.Add(this.Day_3);
            this.Controls.Add(this.Day_3_Text);
            this.Controls.Add(this.Day_2);
            this.Controls.Add(this.Day_2_Text);
            this.Controls.Add(this.Day_1);
            this.Controls.Add(this.Day_1_Text);
            this.Controls.Add(this.Day_Text);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 54F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "News";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            ((System.ComponentModel.ISupportInitialize)(this.image)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Label Time;
        private System.Windows.Forms.Label Date;
        private System.Windows.Forms.Label Day_Name;
        private System.Windows.Forms.Label Day_Text;
        private System.Windows.Forms.Label Day;
        private System.Windows.Forms.Label Day_1_Text;
        private System.Windows.Forms.Label Day_1;
        private System.Windows.Forms.Label Day_2_Text;
        private System.Windows.Forms.Label Day_2;
        private System.Windows.Forms.Label Day_3_Text;
        private System.Windows.Forms.Label Day_3;
        private System.Windows.Forms.Label newsTitle;
        public System.Windows.Forms.Label newsText;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.PictureBox pictureBox1;
        /// <summary>
        /// pictureBox3, pictureBox4 and pictureBox5 must keep the same size, because PlayNews draws
        /// all three forecast icons at pictureBox3's size.
        /// </summary>
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.PictureBox pictureBox4;
        /// <summary>
        /// PlayNews and SliderImage redraw every slide at this control's Width and Height, so
        /// resizing it here changes the slide bitmap size too.
        /// </summary>
        private System.Windows.Forms.PictureBox image;
        private System.Windows.Forms.PictureBox pictureBox5;
        private System.Windows.Forms.Panel panel1;
    }
}
