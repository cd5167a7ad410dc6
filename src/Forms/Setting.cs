/*
 * Loads the proxy settings into the form and, on Save, writes them back to the user settings and
 * closes.
 */
using System;
using System.Windows.Forms;
using VelriTo.Properties;

namespace VelriTo.Forms
{
    public partial class Setting : Form
    {
        public Setting()
        {
            InitializeComponent();
            chkUseProxies.Checked = Settings.Default.UseProxies;
            txtProxies.Text = Settings.Default.proxylist;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            Settings.Default.UseProxies = chkUseProxies.Checked;
            // one proxy a line, as Globals.Proxies reads them
            Settings.Default.proxylist = string.Join(Environment.NewLine, txtProxies.Lines);
            // Without Save the changed values would last only for this run.
            Settings.Default.Save();
            Close();
        }
    }
}
