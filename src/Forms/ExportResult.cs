/*
 * Lets the user pick an export format and a file, then writes the results through Export: visible
 * products as CSV, or the grid's html table as text or html. Every format but Text shows a success
 * message and closes this form.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace VelriTo.Forms
{
    public partial class ExportResult : Form
    {
        public ExportResult()
        {
            InitializeComponent();
            // Binding the enum's values makes each item an ExportType, so SelectedItem can be cast
            // straight back in btnExport_Click.
            cmbType.DataSource = Enum.GetValues(typeof(ExportType));
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            var type = (ExportType)cmbType.SelectedItem;
            using (var dialog = new SaveFileDialog { Filter = type == ExportType.Csv ? "CSV files (*.csv)|*.csv" : type == ExportType.Text ? "Text files (*.txt)|*.txt" : "HTML files (*.html)|*.html" })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    Export(type, dialog.FileName);
                }
            }
        }

        public void Export(ExportType type, string fileName)
        {
            switch (type)
            {
                case ExportType.Csv:
                    Globals.ExportCSV(Globals.Main.VisibleProducts, fileName);
                    break;
                case ExportType.Text:
                    // ExportTable tells the user and closes this window itself
                    Globals.ExportTable(Globals.Main.GetTableHtml(), fileName, this);
                    return;
                case ExportType.Html:
                    // The html holds every row, with hidden ones marked display:none, unlike the
                    // CSV branch, which takes only the visible products.
                    File.WriteAllText(fileName, Globals.Main.GetTableHtml());
                    break;
            }
            MessageBox.Show("File is saved successfully.", "Export File", MessageBoxButtons.OK);
            Close();
        }
    }
}
