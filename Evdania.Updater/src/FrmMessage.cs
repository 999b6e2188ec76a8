/*
 * Shows a title and a read-only, borderless text in a tool window whose button closes it; Titel
 * and Message read and replace those texts after construction.
 */
using System;
using System.Windows.Forms;

namespace Evdania.Updater
{
    public partial class FrmMessage : Form
    {
        public FrmMessage ( string strTitel, string strMessage)
        {
            InitializeComponent();
            Text = strTitel;
            txtMessage.Text = strMessage;
        }

        public string Titel
        {
            get { return Text; }
            set { Text = value; }
        }
        public string Message
        {
            get { return txtMessage.Text; }
            set { txtMessage.Text = value; }
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
