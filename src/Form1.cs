/*
 * Runs an update through one Update object: loading reads the installed version and fetches the
 * XML, the button installs, and label2 shows the message.
 */
using System;
using System.Windows.Forms;

namespace AutoUpdate
{
    public partial class Form1 : Form
    {
        public static Form1 instance;

        Update update = new Update();

        public Form1()
        {
            InitializeComponent();
            // Each new form replaces the shared instance, so it points at the latest one.
            instance = this;
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            update.NowVersion();
            update.DownloadCheckUpdateXml();
            label2.Text = update.messagetext;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            update.DownloadInstall();
            label2.Text = update.messagetext;
        }
    }
}
