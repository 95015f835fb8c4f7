using System;
using System.Windows.Forms;

namespace TelreDor
{
    /// <summary>
    /// The update window: shows the download of CyvaTor.zip or lang.zip, which
    /// AutoUpdate.DownloadFileCompleted ends by closing it.
    /// </summary>
    public partial class Form6 : Form
    {
        public Form6()
        {
            InitializeComponent();
        }

        private void Form6_Shown(object sender, EventArgs e)
        {
            Program.autoUpdate.Form = this;
            Program.autoUpdate.progressBar = progressBar1;
            Program.autoUpdate.DownloadZIPFile();
        }
    }
}
