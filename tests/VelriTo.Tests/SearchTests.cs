/*
 * Runs searches against the local site started by the TestSite fixture, whose address is held in
 * Settings.Default["SiteAddress"]. The searches cover best-seller lists by node, keyword and
 * advanced searches, detail pages, a proxy, a comma-decimal culture, an address nothing answers
 * on, and the main window's buttons. Settings.Default is shared by every test and the fixture, so
 * tests that change the address or proxies put them back in finally blocks. Tests run one at a
 * time under the assembly's CollectionBehavior. Best-seller searches need a Main window, made on
 * the UI thread by TestSite.NewMain.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using VelriTo.Properties;
using Xunit;

namespace VelriTo.Tests
{
    /// <summary>
    /// Through IClassFixture, xunit creates one TestSite for all tests of this class and disposes
    /// it after the last one.
    /// </summary>
    public class SearchTests : IClassFixture<TestSite>
    {
        private readonly TestSite site;

        public SearchTests(TestSite site)
        {
            this.site = site;
        }

        /// <summary>
        /// Collects every product raised through Found, in the order raised. The list is returned
        /// as soon as MakeSearch returns, so callers rely on MakeSearch raising all of them before
        /// it returns.
        /// </summary>
        private static List<Product> BestSellers(Region region, Modes mode, params string[] nodes)
        {
            var main = TestSite.NewMain();
            var search = new Search("", region, mode, new HashSet<string>(nodes), main);
            var found = new List<Product>();
            search.Found += (product, s) => found.Add(product);
            search.MakeSearch();
            return found;
        }

        [Fact]
        public void BestSellersOfNodesAcrossPages()
        {
            // Headphones has a bestseller address and two pages; Digital Cameras falls back to /gp/bestsellers/
            var found = BestSellers(Region.US, Modes.BestSeller, "12097479011", "281052");
            // The expected order shows the nodes searched in the order given, with the first
            // node's pages followed before the second node. The last product belongs to the second
            // node.
            Assert.Equal(new[] { "B0US000001", "B0US000002", "B0US000003", "B0US000004", "B0US000005", "B0US000006" }, found.Select(x => x.ASIN));
            var first = found[0];
            // Comparing object arrays checks fields of several types in one assert: Rating as
            // decimal 4.6m, Reviews as int, and MainRank as "1" with no "#".
            Assert.Equal(new object[] { "Wireless Over-Ear Headphones with Noise Cancelling", "79.99", 4.6m, 12840, "Headphones", "Electronics", "1", "amazon.com" },
                new object[] { first.Title, first.SalePrice, first.Rating, first.Reviews, first.Category, first.MainCategory, first.MainRank, first.Site });
            Assert.Equal("Digital Cameras", found[5].Category);
            // so does the UK's Digital Cameras, on amazon.co.uk
            var camera = BestSellers(Region.UK, Modes.BestSeller, "560836").Single();
            Assert.Equal(new[] { "B0UK000006", "Digital Cameras", "amazon.co.uk" }, new[] { camera.ASIN, camera.Category, camera.Site });
        }

        [Theory]
        [InlineData(Modes.NewReleases, "B0US000005")]
        [InlineData(Modes.MoversnShakers, "B0US000002")]
        public void OtherListsReplaceBestSellersInTheAddress(Modes mode, string first)
        {
            // The same node gives a different first product in each mode, so the mode changes
            // which list is read.
            Assert.Equal(first, BestSellers(Region.US, mode, "12097479011").First().ASIN);
        }

        [Fact]
        public void CancelStopsBestSellers()
        {
            var main = TestSite.NewMain();
            var search = new Search("", Region.US, Modes.BestSeller, new HashSet<string> { "12097479011", "289745" }, main);
            var found = new List<Product>();
            search.Found += (product, s) =>
            {
                found.Add(product);
                // Cancelling inside the first Found handler must stop both the rest of that page
                // and the second node, as Assert.Single shows.
                main.CancelSearch();
            };
            search.MakeSearch();
            Assert.Single(found);
        }

        [Fact]
        public void KeywordSearchHonoursTheLimitAndFollowsPages()
        {
            // Only five products exist, so a limit of 10 ends with five across pages. Ranks count
            // from 1 in the order found and carry on across pages.
            var found = new ProductAjaxSearch("HEADPHONES", 1, "0", Region.UK, Modes.BestSeller, "", false, 10).SearchProductAjax().ToList();
            Assert.Equal(5, found.Count);
            Assert.Equal(new[] { "49.99", "29.99", "199.00", "39.99", "14.99" }, found.Select(x => x.SalePrice));
            Assert.Equal(new[] { 1, 2, 3, 4, 5 }, found.Select(x => x.Rank));
            // The same search with a limit of 3 stops after three products, and the keyword
            // differs only in case.
            Assert.Equal(3, new ProductAjaxSearch("headphones", 1, "0", Region.UK, Modes.BestSeller, "", false, 3).SearchProductAjax().Count());
        }

        [Fact]
        public void AdvancedSearchFiltersPriceAndRatingInSortOrder()
        {
            var search = new ProductSearchAdvanced("headphones", 1, "0", Region.US, SearchMode.PriceLowtoHigh, "", false, 10, false,
                new PriceRange { StartPrice = 20, EndPrice = 100 }, Rating.Gt4);
            // 15.49 is under the range, 149.00 over it, and 59.95 is rated 3.9
            Assert.Equal(new[] { "B0US000002", "B0US000001" }, search.SearchProductAjax().Select(x => x.ASIN));
            // no product of the first page costs 100 or more
            var dear = new ProductSearchAdvanced("headphones", 1, "0", Region.US, SearchMode.PriceLowtoHigh, priceRange: new PriceRange { StartPrice = 100 });
            // Only StartPrice is set, and named arguments leave the rest at their defaults. An
            // unset EndPrice does not exclude B0US000004.
            Assert.Equal(new[] { "B0US000004" }, dear.SearchProductAjax().Select(x => x.ASIN));
            var newest = new ProductSearchAdvanced("headphones", 1, "0", Region.US, SearchMode.NewestArrivals, limit: 2);
            // With limit 2, NewestArrivals returns its first two products, in an order different
            // from the price sort.
            Assert.Equal(new[] { "B0US000005", "B0US000002" }, newest.SearchProductAjax().Select(x => x.ASIN));
        }

        [Fact]
        public void ExtractMoreBringsShipByAndMainCategory()
        {
            // The true argument makes the search also read each product's details, which supply
            // ShipBy and MainCategory. MainCategory can carry surrounding spaces, hence Trim.
            var product = new ProductAjaxSearch("coffee", 1, "0", Region.US, Modes.BestSeller, "", true, 1).SearchProductAjax().Single();
            Assert.Equal("Sold and Ship by Amazon.com", product.ShipBy);
            Assert.Equal("Home & Kitchen", product.MainCategory.Trim());
            // 20% off, 14 offers, and a line break after the dimensions' semicolon
            var detail = new ProductDetail("B0UK000003", Region.UK).GetProductDetail();
            // GetProductDetail returns raw strings. Weight keeps a leading space and a trailing
            // line break, and Reviews has no thousands separator.
            Assert.Equal(new[] { "4.7", "3904", "14", "20 x 17 x 9 cm", " 0.25 kg\n", "Sold and Ship by Amazon.co.uk" },
                new[] { detail.Rating, detail.Reviews, detail.TotalOffers, detail.Dimension, detail.Weight, detail.ShipBy });
        }

        [Fact]
        public void RatingsReadTheSameOnACommaDecimalMachine()
        {
            var culture = Thread.CurrentThread.CurrentCulture;
            // In de-DE the comma is the decimal separator, so "4.6" read with the current culture
            // would not give 4.6. The finally block restores the culture because it stays on the
            // thread for later tests.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                Assert.Equal(4.6m, new ProductAjaxSearch("noise cancelling", 1, "0", Region.US).SearchProductAjax().Single().Rating);
                Assert.Equal(4.6m, new ProductSearchAdvanced("noise cancelling", rating: Rating.Gt4).SearchProductAjax().Single().Rating);
                Assert.Equal(4.6m, BestSellers(Region.US, Modes.BestSeller, "12097479011").First().Rating);
                Assert.Equal("92", new ProductDetail("B0US000001", Region.US).GetProductDetail().Opportunites);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void ADownloadThatKeepsFailingEndsTheSearch()
        {
            // FreePort gives a port nothing listens on, so every download fails. The 60-second
            // wait turns endless retrying into a failure, and the search must end with no products
            // rather than throw.
            Settings.Default["SiteAddress"] = "http://127.0.0.1:" + TestSite.FreePort() + "/";
            try
            {
                var search = Task.Run(() => new ProductAjaxSearch("headphones", 1, "0", Region.US).SearchProductAjax().ToList());
                Assert.True(search.Wait(TimeSpan.FromSeconds(60)));
                Assert.Empty(search.Result);
            }
            finally
            {
                Settings.Default["SiteAddress"] = "http://127.0.0.1:" + site.Port + "/";
            }
        }

        [Fact]
        public void PagesArriveThroughAProxy()
        {
            // With SiteAddress empty, the local site is reachable only as the proxy in proxylist,
            // given as host:port followed by a user and password in parentheses split by a bar. A
            // correct rating shows the request went through it.
            Settings.Default["SiteAddress"] = "";
            Settings.Default.UseProxies = true;
            Settings.Default.proxylist = "127.0.0.1:" + site.Port + "(user|secret)";
            try
            {
                Assert.Equal("4.6", new ProductDetail("B0US000001", Region.US).GetProductDetail().Rating);
            }
            finally
            {
                Settings.Default.UseProxies = false;
                Settings.Default["SiteAddress"] = "http://127.0.0.1:" + site.Port + "/";
            }
        }

        [Fact]
        public void SearchesStartedFromTheMainWindowFillTheResults()
        {
            // OnUi runs the window work on the UI thread and rethrows any failure on the test
            // thread.
            TestSite.OnUi(() =>
            {
                var main = TestSite.NewMain();
                var rows = TestSite.Find<DataGridView>(main, "dgvResults").Rows;
                TestSite.Find<TextBox>(main, "txtKeyword").Text = "coffee";
                TestSite.Find<Button>(main, "btnSearch").PerformClick();
                // The rows are read right after PerformClick, so the search must fill the grid
                // before the click returns.
                Assert.Equal(new[] { "B0US000007", "B0US000008" }, rows.Cast<DataGridViewRow>().Select(x => x.Cells["colASIN"].Value));
                TestSite.Find<ComboBox>(main, "cmbSite").SelectedItem = "amazon.co.uk";
                TestSite.Find<NumericUpDown>(main, "numMinPrice").Value = 100;
                TestSite.Find<Button>(main, "btnAdvancedSearch").PerformClick();
                // Row 2 is the advanced search's product after the two keyword rows, so the grid
                // is added to, not cleared.
                Assert.Equal("B0UK000007", rows[2].Cells["colASIN"].Value);
                // WhenOpen is registered before the click that opens the dialog. Its timer then
                // fills the dialog once it is open and closes it with OK.
                TestSite.WhenOpen("Best Seller Categories", form =>
                {
                    // One category is checked in the tree and another is found by keyword and
                    // checked in the list, giving two categories.
                    TestSite.Find<TreeView>(form, "tvNodes").Nodes[0].Nodes[1].Checked = true;
                    TestSite.Find<TextBox>(form, "txtKeyword").Text = "cookware";
                    TestSite.Find<Button>(form, "btnFind").PerformClick();
                    TestSite.Find<CheckedListBox>(form, "clbFound").SetItemChecked(0, true);
                    TestSite.Find<Button>(form, "btnOK").PerformClick();
                });
                TestSite.Find<Button>(main, "btnBestSellers").PerformClick();
                // Skip(3) passes over the earlier searches' rows, and sorting removes any
                // dependence on which category's products arrive first.
                Assert.Equal(new[] { "Cookware", "Digital Cameras" }, rows.Cast<DataGridViewRow>().Skip(3).Select(x => x.Cells["colCategory"].Value).OrderBy(x => x));
            });
        }

        [Fact]
        public void AFailedStatusThrows()
        {
            // Wait wraps the task's failure in an AggregateException, and the address of a missing
            // product must fail with HttpRequestException inside it.
            var error = Assert.Throws<System.AggregateException>(() => new Request().GetWebPageData("https://www.amazon.com/dp/B0NOTFOUND", false, InstaRequestType.Detail).Wait());
            Assert.IsType<HttpRequestException>(error.InnerException);
        }
    }
}
