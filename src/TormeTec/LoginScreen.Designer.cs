namespace TormeTec
{
    partial class LoginScreen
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
            this.logo = new System.Windows.Forms.PictureBox();
            this.serverLabel = new System.Windows.Forms.Label();
            this.serverText = new System.Windows.Forms.TextBox();
            this.codeLabel = new System.Windows.Forms.Label();
            this.codeText = new System.Windows.Forms.TextBox();
            this.loginButton = new System.Windows.Forms.Button();
            this.warningLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.logo)).BeginInit();
            this.SuspendLayout();
            // 
            // logo
            // 
            this.logo.BackColor = System.Drawing.Color.Transparent;
            this.logo.Image = global::TormeTec.Properties.Resources.bugibilogo;
            this.logo.Location = new System.Drawing.Point(760, 160);
            this.logo.Name = "logo";
            this.logo.Size = new System.Drawing.Size(400, 200);
            this.logo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.logo.TabIndex = 0;
            this.logo.TabStop = false;
            // 
            // serverLabel
            // 
            this.serverLabel.AutoSize = true;
            this.serverLabel.BackColor = System.Drawing.Color.Transparent;
            this.serverLabel.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.serverLabel.Location = new System.Drawing.Point(760, 400);
            this.serverLabel.Name = "serverLabel";
            this.serverLabel.Size = new System.Drawing.Size(300, 30);
            this.serverLabel.TabIndex = 1;
            this.serverLabel.Text = "Sunucu adresi (sunucu:port)";
            // 
            // serverText
            // 
            this.serverText.Location = new System.Drawing.Point(760, 440);
            this.serverText.Name = "serverText";
            this.serverText.Size = new System.Drawing.Size(400, 35);
            this.serverText.TabIndex = 2;
            // 
            // codeLabel
            // 
            this.codeLabel.AutoSize = true;
            this.codeLabel.BackColor = System.Drawing.Color.Transparent;
            this.codeLabel.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.codeLabel.Location = new System.Drawing.Point(760, 500);
            this.codeLabel.Name = "codeLabel";
            this.codeLabel.Size = new System.Drawing.Size(300, 30);
            this.codeLabel.TabIndex = 3;
            this.codeLabel.Text = "Cihaz kodu";
            // 
            // codeText
            // 
            this.codeText.Location = new System.Drawing.Point(760, 540);
            this.codeText.Name = "codeText";
            this.codeText.Size = new System.Drawing.Size(400, 35);
            this.codeText.TabIndex = 4;
            // 
            // loginButton
            // 
            this.loginButton.Location = new System.Drawing.Point(760, 610);
            this.loginButton.Name = "loginButton";
            this.loginButton.Size = new System.Drawing.Size(400, 50);
            this.loginButton.TabIndex = 5;
            this.loginButton.Text = "Bağlan";
            this.loginButton.UseVisualStyleBackColor = true;
            this.loginButton.Click += new System.EventHandler(this.loginButton_Click);
            // 
            // warningLabel
            // 
            this.warningLabel.AutoSize = true;
            this.warningLabel.BackColor = System.Drawing.Color.Transparent;
            this.warningLabel.ForeColor = System.Drawing.Color.OrangeRed;
            this.warningLabel.Location = new System.Drawing.Point(760, 680);
            this.warningLabel.Name = "warningLabel";
            this.warningLabel.Size = new System.Drawing.Size(0, 30);
            this.warningLabel.TabIndex = 6;
            // 
            // LoginScreen
            // 
            this.AcceptButton = this.loginButton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.IndianRed;
            this.BackgroundImage = global::TormeTec.Properties.Resources.backgroundtheme;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(1917, 1084);
            this.ControlBox = false;
            this.Controls.Add(this.warningLabel);
            this.Controls.Add(this.loginButton);
            this.Controls.Add(this.codeText);
            this.Controls.Add(this.codeLabel);
            this.Controls.Add(this.serverText);
            this.Controls.Add(this.serverLabel);
            this.Controls.Add(this.logo);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LoginScreen";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            ((System.ComponentModel.ISupportInitialize)(this.logo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.PictureBox logo;
        private System.Windows.Forms.Label serverLabel;
        private System.Windows.Forms.TextBox serverText;
        private System.Windows.Forms.Label codeLabel;
        private System.Windows.Forms.TextBox codeText;
        private System.Windows.Forms.Button loginButton;
        private System.Windows.Forms.Label warningLabel;
    }
}
