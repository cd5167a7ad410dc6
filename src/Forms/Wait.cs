/*
 * A modal progress window for a search: its timer polls the shared progress counters, and its
 * Cancel button raises a flag that the worker thread reads.
 */
using System;
using System.Windows.Forms;

namespace VelriTo.Forms
{
    public partial class Wait : Form
    {
        /// <summary>
        /// Volatile because the UI thread writes it and the search thread reads it through
        /// Cancelled.
        /// </summary>
        private volatile bool cancelled;

        public Wait()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Set by Cancel: a running search stops taking products.
        /// </summary>
        public bool Cancelled
        {
            get { return cancelled; }
        }

        private void timerProgress_Tick(object sender, EventArgs e)
        {
            progressBar.Value = Math.Min(100, Globals.GetPercentage(Globals.Progress, Globals.MaxProgress));
            lblStatus.Text = "Found " + Globals.Progress + " of " + Globals.MaxProgress + " products...";
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            cancelled = true;
            Globals.Main.CancelSearch();
        }
    }
}
