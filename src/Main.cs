/*
 * Runs product searches on background threads, collects the results in a grid, and filters,
 * exports, copies and converts them. Each search goes through RunSearch, which resets the shared
 * progress counters in Globals, starts a worker and shows a modal Wait. The worker pushes products
 * through AddProduct, which marshals to the UI thread, and closes Wait through EndSearch. Every
 * grid row carries its Product in Tag, and the right-click actions read the grid through
 * GetTableHtml.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using VelriTo.Forms;
using VelriTo.Models.RightClick;

namespace VelriTo
{
    public partial class Main : Form
    {
        public delegate void SearchCancelled();
        /// <summary>
        /// Raised by CancelSearch so subscribers can stop a running search.
        /// </summary>
        public event SearchCancelled Cancel;

        /// <summary>
        /// Every product added, including those whose rows a filter hides; btnFilter_Click filters
        /// this list.
        /// </summary>
        private readonly List<Product> products = new List<Product>();

        public Main()
        {
            InitializeComponent();
            // Index 0 in each combo box keeps its Text non-empty, since the handlers parse Text
            // into region, mode, sort and filter values.
            cmbSite.SelectedIndex = 0;
            cmbList.SelectedIndex = 0;
            cmbSort.SelectedIndex = 0;
            cmbRating.SelectedIndex = 0;
            cmbDiscount.SelectedIndex = 0;
            cmbFilterColumn.SelectedIndex = 0;
            cmbFilterCondition.SelectedIndex = 0;
            numLimit.Value = Globals.TOTAL_ITEM;
        }

        private Region SelectedRegion
        {
            get { return cmbSite.Text.ToRegion(); }
        }

        #region Searches

        private void btnBestSellers_Click(object sender, EventArgs e)
        {
            Globals.Search = new SearchForm(SelectedRegion);
            // Nothing runs if the dialog is cancelled or no category was checked.
            if (Globals.Search.ShowDialog(this) != DialogResult.OK || Globals.Search.SelectedNodes.Count == 0)
            {
                return;
            }
            var search = new Search(txtKeyword.Text, SelectedRegion, cmbList.Text.ToMode(), Globals.Search.SelectedNodes, this);
            search.Found += (product, s) => AddProduct(product);
            // a best-seller list holds 100 products
            RunSearch(Globals.Search.SelectedNodes.Count * 100, wait =>
            {
                // End is hooked on the worker before MakeSearch, and it closes Wait when the
                // search reports that it has finished.
                search.End += s => EndSearch(wait);
                search.MakeSearch();
            });
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            var search = new ProductAjaxSearch(txtKeyword.Text, 1, "0", SelectedRegion, cmbList.Text.ToMode(), "", chkExtractMore.Checked, (int)numLimit.Value);
            RunSearch((int)numLimit.Value, wait => TakeProducts(search.SearchProductAjax(), wait));
        }

        private void btnAdvancedSearch_Click(object sender, EventArgs e)
        {
            var priceRange = new PriceRange { StartPrice = numMinPrice.Value, EndPrice = numMaxPrice.Value };
            var search = new ProductSearchAdvanced(txtKeyword.Text, 1, "0", SelectedRegion, cmbSort.Text.ToSearchMode(), "", chkExtractMore.Checked, (int)numLimit.Value, false, priceRange, (Rating)cmbRating.SelectedIndex, (Discount)cmbDiscount.SelectedIndex);
            RunSearch((int)numLimit.Value, wait => TakeProducts(search.SearchProductAjax(), wait));
        }

        private void TakeProducts(IEnumerable<Product> found, Wait wait)
        {
            // Cancel is checked before each product, so products already added stay in the grid;
            // EndSearch then runs whether the loop finished or broke.
            foreach (var product in found)
            {
                if (wait.Cancelled)
                {
                    break;
                }
                AddProduct(product);
            }
            EndSearch(wait);
        }

        /// <summary>
        /// Runs a search on a worker thread while Wait shows.
        /// </summary>
        private void RunSearch(int expected, Action<Wait> work)
        {
            // Progress is reset here and raised by AddProduct, and Wait's timer shows it against
            // MaxProgress.
            Globals.Progress = 0;
            Globals.MaxProgress = expected;
            var wait = Globals.Wait = new Wait();
            // Making it a background thread means a search still running does not keep the process
            // alive after the main window closes.
            new Thread(() => work(wait)) { IsBackground = true }.Start();
            // ShowDialog blocks this handler but keeps pumping messages, so products that the
            // worker posts through BeginInvoke are still added while Wait is open.
            wait.ShowDialog(this);
        }

        private void EndSearch(Wait wait)
        {
            // Posted to the UI thread because workers call this; the null-conditional skips a null
            // Wait.
            BeginInvoke((Action)(() => wait?.Close()));
        }

        /// <summary>
        /// Wait's Cancel: stops the running search.
        /// </summary>
        public void CancelSearch()
        {
            // Listeners are told first, then Wait is closed without waiting for the worker to
            // stop.
            Cancel?.Invoke();
            EndSearch(Globals.Wait);
        }

        #endregion

        #region Results

        public void AddProduct(Product product)
        {
            // Calls from a worker thread are re-posted to the UI thread, where the grid and list
            // may change, which also keeps Globals.Progress updated from one thread.
            if (InvokeRequired)
            {
                BeginInvoke((Action<Product>)AddProduct, product);
                return;
            }
            products.Add(product);
            Globals.Progress++;
            var index = dgvResults.Rows.Add(product.Rank, product.Category, product.ASIN, product.MainCategory, product.Title, product.MainRank, product.SalePrice, product.Rating, product.Reviews,
                product.Weight, product.ShipBy, product.Site, product.TotalOffer, product.Dimensions, product.FBASize, product.Opportunites);
            // The Tag link is what filtering, VisibleProducts, RowsOf and GetTableHtml read back.
            dgvResults.Rows[index].Tag = product;
        }

        public List<Product> VisibleProducts
        {
            // Rows come in grid order, skipping those hidden by the filter; the CSV export writes
            // this list.
            get { return dgvResults.Rows.Cast<DataGridViewRow>().Where(row => row.Visible).Select(row => (Product)row.Tag).ToList(); }
        }

        private IEnumerable<DataGridViewRow> RowsOf(string asin)
        {
            // An ASIN may sit in several rows, for example from two searches, and all of them are
            // returned.
            return dgvResults.Rows.Cast<DataGridViewRow>().Where(row => ((Product)row.Tag).ASIN == asin);
        }

        public void SetWeight(string asin, string weight)
        {
            foreach (var row in RowsOf(asin))
            {
                // The chained assignment sets the Product's Weight first, then shows the same
                // string in the cell, so the grid and the data stay equal.
                row.Cells[colWeight.Index].Value = ((Product)row.Tag).Weight = weight;
            }
        }

        public void SetDimensions(string asin, string dimensions)
        {
            foreach (var row in RowsOf(asin))
            {
                row.Cells[colDimensions.Index].Value = ((Product)row.Tag).Dimensions = dimensions;
            }
        }

        /// <summary>
        /// The results as the html table that Copy, ExportTable, GetWeight and GetDimension read.
        /// </summary>
        public string GetTableHtml()
        {
            var html = new StringBuilder("<table><thead><tr>");
            foreach (DataGridViewColumn column in dgvResults.Columns)
            {
                html.Append("<th>" + HttpUtility.HtmlEncode(column.HeaderText) + "</th>");
            }
            html.Append("</tr></thead><tbody id='tbprodbody'>");
            foreach (DataGridViewRow row in dgvResults.Rows)
            {
                // For example, a selected, visible row for ASIN B0X gives <tr id='trB0X'
                // class='selected'>, and a hidden one gets style='display:none' instead of a plain
                // closing bracket.
                html.Append("<tr id='tr" + HttpUtility.HtmlAttributeEncode(((Product)row.Tag).ASIN) + "'");
                html.Append(row.Selected ? " class='selected'" : "");
                html.Append(row.Visible ? ">" : " style='display:none'>");
                foreach (DataGridViewCell cell in row.Cells)
                {
                    html.Append(cell.ColumnIndex == 0 ? "<td class='rankid'>" : "<td>");
                    html.Append(HttpUtility.HtmlEncode(Convert.ToString(cell.Value)) + "</td>");
                }
                html.Append("</tr>");
            }
            return html.Append("</tbody></table>").ToString();
        }

        private void btnFilter_Click(object sender, EventArgs e)
        {
            var filter = new Filter { Column = cmbFilterColumn.Text, Condition = cmbFilterCondition.Text, Value = txtFilterValue.Text };
            // Filtering starts from all products each time, so a new filter replaces the last one
            // rather than narrowing it.
            var shown = new HashSet<Product>(Globals.FilterData(products, new List<Filter> { filter }));
            // A DataGridView refuses to hide the row holding the current cell, so the current cell
            // is cleared first.
            dgvResults.CurrentCell = null;
            foreach (DataGridViewRow row in dgvResults.Rows)
            {
                row.Visible = shown.Contains((Product)row.Tag);
            }
        }

        private void btnClearFilter_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in dgvResults.Rows)
            {
                row.Visible = true;
            }
        }

        #endregion

        #region Import, Export and Settings

        private void btnImport_Click(object sender, EventArgs e)
        {
            using (var dialog = new OpenFileDialog { Filter = "CSV files (*.csv)|*.csv" })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    ImportFile(dialog.FileName);
                }
            }
        }

        public void ImportFile(string fileName)
        {
            // Imported products go through AddProduct like search results, so they get a Tag and
            // count toward progress.
            foreach (var product in Globals.ImportProductCSV(fileName))
            {
                AddProduct(product);
            }
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            Globals.ExportResult = new ExportResult();
            Globals.ExportResult.ShowDialog(this);
        }

        private void btnSettings_Click(object sender, EventArgs e)
        {
            Globals.Setting = new Setting();
            Globals.Setting.ShowDialog(this);
        }

        private void Main_FormClosing(object sender, FormClosingEventArgs e)
        {
            Globals.SaveColWidth(dgvResults.Columns.Cast<DataGridViewColumn>().Select(column => column.Width).ToList());
        }

        #endregion

        #region Right-click menu

        private void mnuCopy_Click(object sender, EventArgs e)
        {
            Copy.CopySelectedItem(GetTableHtml());
        }

        private void mnuCopyProductLink_Click(object sender, EventArgs e)
        {
            Copy.CopySelectedProductLink(GetTableHtml(), SelectedRegion);
        }

        private void mnuCopyReviewLink_Click(object sender, EventArgs e)
        {
            Copy.CopySelectedProductReviewLink(GetTableHtml(), SelectedRegion);
        }

        private void mnuCopyASIN_Click(object sender, EventArgs e)
        {
            Copy.CopySelectedASIN(GetTableHtml());
        }

        private void mnuPounds_Click(object sender, EventArgs e)
        {
            WeightConversion.ConvertToPounds(GetTableHtml());
        }

        private void mnuGrams_Click(object sender, EventArgs e)
        {
            WeightConversion.ConvertToGrams(GetTableHtml());
        }

        private void mnuKilograms_Click(object sender, EventArgs e)
        {
            WeightConversion.ConvertToKiloGrams(GetTableHtml());
        }

        private void mnuOunces_Click(object sender, EventArgs e)
        {
            WeightConversion.ConvertToOunce(GetTableHtml());
        }

        private void mnuInches_Click(object sender, EventArgs e)
        {
            ConvertDimensions(DimensionType.Inch);
        }

        private void mnuCentimetres_Click(object sender, EventArgs e)
        {
            ConvertDimensions(DimensionType.Cm);
        }

        private void ConvertDimensions(DimensionType type)
        {
            // Only entries whose value holds a digit are converted; each key is used as the ASIN
            // whose rows get the converted text.
            foreach (var dimension in Globals.GetDimension(GetTableHtml()).Where(x => x.Value.Any(char.IsDigit)))
            {
                SetDimensions(dimension.Key, new DimensionConverter(dimension.Value, type).Convert());
            }
        }

        #endregion
    }
}
