using System;
using System.Windows.Forms;

namespace TormeTec
{
    public partial class LoginScreen : Form
    {
        public LoginScreen()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Saves the server address (host:port) and the device code, then starts the playlist.
        /// With a field left empty nothing is saved and the screen says which one is missing.
        /// </summary>
        private void loginButton_Click(object sender, EventArgs e)
        {
            string url = serverText.Text.Trim();
            string code = codeText.Text.Trim();
            if (url == "" || code == "")
            {
                string missing = url == "" && code == "" ? "Sunucu adresi ve cihaz kodu" : url == "" ? "Sunucu adresi" : "Cihaz kodu";
                warningLabel.Text = missing + " girilmedi.";
                Console.WriteLine(warningLabel.Text);
                return;
            }

            warningLabel.Text = "";
            Program.serverUrl = url;
            Program.code = code;
            Program.con.AddLastConnection(url, code);
            Console.WriteLine("Bağlantı bilgileri kaydedildi.");
            Program.LoadProjectStart();
        }
    }
}
