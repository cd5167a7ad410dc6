using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using VelriTo.Forms;
using Xunit;

namespace VelriTo.Tests
{
    public class MainWindowTests
    {
        /// <summary>
        /// xunit makes a new instance for each test, so every test starts from a new main window
        /// holding the three rows below. NewMain disposes the window of the previous test.
        /// </summary>
        private readonly Main main = TestSite.NewMain();
        private readonly DataGridView grid;

        public MainWindowTests()
        {
            grid = TestSite.Find<DataGridView>(main, "dgvResults");
            // Rows are added on the UI thread, which owns the grid. Rows 0 and 2 are selected and
            // row 1 is not, so each command's output shows which rows it touched.
            TestSite.OnUi(AddProducts);
        }

        private void AddProducts()
        {
            // This title holds a comma and quotes, so mnuCopy must wrap it in quotes and double
            // the inner quotes.
            main.AddProduct(new Product { Rank = 1, Category = "Headphones", ASIN = "B0TEST0001", MainCategory = "Electronics", Title = "Wireless Headphones, \"Pro\"", MainRank = "1", SalePrice = "79.99", Rating = 4.6m, Reviews = 1200, Weight = "0.55 Pounds", ShipBy = "not-extracted", Site = "amazon.com", TotalOffer = "12", Dimensions = "7.3 x 6.5 x 3.2 inches", FBASize = "not-extracted", Opportunites = "92" });
            main.AddProduct(new Product { Rank = 2, Category = "Coffee Makers", ASIN = "B0TEST0002", MainCategory = "Home & Kitchen", Title = "Coffee Maker", MainRank = "2", SalePrice = "49.99", Rating = 4.1m, Reviews = 40, Weight = "250 Grams", ShipBy = "not-extracted", Site = "amazon.com", TotalOffer = "3", Dimensions = "14 x 10 x 8 inches", FBASize = "not-extracted", Opportunites = "82" });
            main.AddProduct(new Product { Rank = 3, Category = "Headphones", ASIN = "B0TEST0003", MainCategory = "Electronics", Title = "Kids Headphones", MainRank = "3", SalePrice = "15.49", Rating = 4.4m, Reviews = 300, Weight = "1.6 Ounces", ShipBy = "not-extracted", Site = "amazon.com", TotalOffer = "not-extracted", Dimensions = "not-extracted", FBASize = "not-extracted", Opportunites = "88" });
            // Selection is cleared first so that only rows 0 and 2 are selected, whatever the grid
            // selected while rows were added.
            grid.ClearSelection();
            grid.Rows[0].Selected = true;
            grid.Rows[2].Selected = true;
        }

        /// <summary>
        /// Looks through top-level items and their direct drop-down items. Single throws if the
        /// name is missing or appears twice.
        /// </summary>
        private void Click(string item)
        {
            // Mono's Items.Find does not look into the sub-menus
            grid.ContextMenuStrip.Items.OfType<ToolStripMenuItem>().SelectMany(x => x.DropDownItems.OfType<ToolStripItem>().Concat(new[] { x })).Single(x => x.Name == item).PerformClick();
        }

        private string Cell(int row, string column)
        {
            // The cast fails for a cell whose value is not a string.
            return (string)grid.Rows[row].Cells[column].Value;
        }

        [Fact]
        public void CopyItemsPutTheSelectedRowsOnTheClipboard()
        {
            TestSite.OnUi(() =>
            {
                Click("mnuCopy");
                // RemoveEmptyEntries drops the empty piece after the trailing line break.
                var lines = Clipboard.GetText().Split(new[] { "\r\n" }, System.StringSplitOptions.RemoveEmptyEntries);
                Assert.Equal(new[] { "1,Headphones,B0TEST0001,Electronics,\"Wireless Headphones, \"\"Pro\"\"\",1,79.99,4.6,1200,0.55 Pounds,not-extracted,amazon.com,12,7.3 x 6.5 x 3.2 inches,not-extracted,92",
                    "3,Headphones,B0TEST0003,Electronics,Kids Headphones,3,15.49,4.4,300,1.6 Ounces,not-extracted,amazon.com,not-extracted,not-extracted,not-extracted,88" }, lines);
                Click("mnuCopyProductLink");
                // Each link ends with a line break, the last one too.
                Assert.Equal("http://www.amazon.com/dp/B0TEST0001\r\nhttp://www.amazon.com/dp/B0TEST0003\r\n", Clipboard.GetText());
                // The rows say amazon.com, but the review links use amazon.co.uk, so the link host
                // comes from the site box and not from the row.
                TestSite.Find<ComboBox>(main, "cmbSite").SelectedItem = "amazon.co.uk";
                Click("mnuCopyReviewLink");
                Assert.Equal("http://www.amazon.co.uk/product-reviews/B0TEST0001\r\nhttp://www.amazon.co.uk/product-reviews/B0TEST0003\r\n", Clipboard.GetText());
                Click("mnuCopyASIN");
                Assert.Equal("B0TEST0001\r\nB0TEST0003\r\n", Clipboard.GetText());
            });
        }

        [Fact]
        public void ConversionsChangeTheSelectedRowsOnly()
        {
            TestSite.OnUi(() =>
            {
                Click("mnuGrams");
                // 0.55 lb × 453.592 = 249.48 g, and 1.6 oz × 28.3495 = 45.36 g. The unselected row
                // keeps "250 Grams".
                Assert.Equal(new[] { "249.48 Grams", "250 Grams", "45.36 Grams" }, Enumerable.Range(0, 3).Select(x => Cell(x, "colWeight")));
                Click("mnuPounds");
                // 249.48 g / 453.592 = 0.55 lb, so the round trip gives back the original text.
                Assert.Equal("0.55 Pounds", Cell(0, "colWeight"));
                Click("mnuCentimetres");
                // 7.3 × 2.54 = 18.542 and 3.2 × 2.54 = 8.128, written with three decimals.
                // "not-extracted" on a selected row is left as it is.
                Assert.Equal(new[] { "18.542 x 16.510 x 8.128 cm", "14 x 10 x 8 inches", "not-extracted" }, Enumerable.Range(0, 3).Select(x => Cell(x, "colDimensions")));
                Click("mnuInches");
                // Only the start and the unit are checked, so the number of decimals after the
                // round trip is left open.
                Assert.StartsWith("7.3", Cell(0, "colDimensions"));
                Assert.EndsWith(" inches", Cell(0, "colDimensions"));
            });
        }

        private void Filter(string column, string condition, string value)
        {
            TestSite.Find<ComboBox>(main, "cmbFilterColumn").SelectedItem = column;
            TestSite.Find<ComboBox>(main, "cmbFilterCondition").SelectedItem = condition;
            TestSite.Find<TextBox>(main, "txtFilterValue").Text = value;
            TestSite.Find<Button>(main, "btnFilter").PerformClick();
        }

        [Fact]
        public void FilterHidesRowsAndExportAsTextLeavesThemOut()
        {
            TestSite.OnUi(() =>
            {
                Filter("Title", "Contains", "Headphones");
                // Row 1 has no "Headphones" in its title, so it is hidden but stays in the grid.
                Assert.Equal(new[] { true, false, true }, grid.Rows.Cast<DataGridViewRow>().Select(x => x.Visible));
                var file = Path.GetTempFileName();
                // The handler is set before Export finds the "Export File" window open. Each
                // export needs a new one, because WhenOpen's timer stops after it fires once.
                TestSite.WhenOpen("Export File", form => form.Close());
                new ExportResult().Export(ExportType.Text, file);
                var lines = File.ReadAllLines(file);
                // A header and the two visible rows: text export leaves hidden rows out.
                Assert.Equal(3, lines.Length);
                Assert.StartsWith("#,Category,ASIN,Main Category,Title", lines[0]);
                Assert.DoesNotContain(lines, x => x.Contains("B0TEST0002"));
                TestSite.WhenOpen("Export File", form => form.Close());
                new ExportResult().Export(ExportType.Html, file);
                // HTML export keeps the hidden row but marks it display:none.
                Assert.Contains("<tr id='trB0TEST0002' style='display:none'><td class='rankid'>2</td><td>Coffee Makers</td>", File.ReadAllText(file));
                TestSite.Find<Button>(main, "btnClearFilter").PerformClick();
                Assert.All(grid.Rows.Cast<DataGridViewRow>(), x => Assert.True(x.Visible));
            });
        }

        [Fact]
        public void ExportAsCsvThenImportGivesTheRowsBack()
        {
            TestSite.OnUi(() =>
            {
                // Rating > 4.2 keeps 4.6 and 4.4 and hides 4.1.
                Filter("Rating", "Greater Than", "4.2");
                var file = Path.GetTempFileName();
                TestSite.WhenOpen("Export File", form => form.Close());
                new ExportResult().Export(ExportType.Csv, file);
                // Expected values are read before NewMain disposes this window. They are the
                // visible rows 0 and 2, so the import must give back exactly those rows, in order.
                var expected = new[] { 0, 2 }.Select(x => grid.Rows[x].Cells.Cast<DataGridViewCell>().Select(c => c.Value.ToString()).ToList()).ToList();
                var imported = TestSite.NewMain();
                imported.ImportFile(file);
                var rows = TestSite.Find<DataGridView>(imported, "dgvResults").Rows.Cast<DataGridViewRow>();
                Assert.Equal(expected, rows.Select(x => x.Cells.Cast<DataGridViewCell>().Select(c => c.Value.ToString()).ToList()).ToList());
            });
        }


        /// <summary>
        /// The finally block switches proxies off again so that later downloads do not go through
        /// these addresses.
        /// </summary>
        [Fact]
        public void SettingsSaveTheProxiesThatDownloadsUse()
        {
            TestSite.OnUi(() =>
            {
                var setting = new Setting();
                setting.Show();
                TestSite.Find<CheckBox>(setting, "chkUseProxies").Checked = true;
                TestSite.Find<TextBox>(setting, "txtProxies").Lines = new[] { "127.0.0.1:8080", "127.0.0.2:3128(user|secret)", "127.0.0.3:3128(user)", "http://127.0.0.4:8000" };
                TestSite.Find<Button>(setting, "btnSave").PerformClick();
                try
                {
                    Assert.True(Properties.Settings.Default.UseProxies);
                    var proxies = Globals.Proxies;
                    Assert.Equal(new[] { "http://127.0.0.1:8080/", "http://127.0.0.2:3128/", "http://127.0.0.3:3128/", "http://127.0.0.4:8000/" }, proxies.Select(x => x.Address.ToString()));
                    // "(user|secret)" is split at the bar into user name and password.
                    Assert.Equal("secret", ((System.Net.NetworkCredential)proxies[1].Credentials).Password);
                    var info = Globals.GetProxyInfo("http://127.0.0.4:8000");
                    // An entry with a scheme is split into host and port strings.
                    Assert.Equal(new[] { "127.0.0.4", "8000" }, new[] { info.Address, info.Port });
                }
                finally
                {
                    Properties.Settings.Default.UseProxies = false;
                    Properties.Settings.Default.proxylist = "";
                }
            });
        }
    }
}
