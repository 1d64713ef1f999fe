using System.Windows.Forms;

namespace TormeTec
{
    /// <summary>
    /// The loading page, shown until an entry plays and whenever a player closes.
    /// </summary>
    public partial class LoadPage : Form
    {
        public LoadPage()
        {
            InitializeComponent();
        }
    }
}
