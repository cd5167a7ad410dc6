/*
 * Scrapes ranked product list pages for a set of category node ids and raises an event for each
 * product it reads. MakeSearch walks the selected node ids and resolves each to a page URL through
 * SQLite tables picked by region. It downloads the page and hands the HTML to ParseProducts, which
 * keeps following pagination links until none is found. ParseItem builds one Product per list
 * entry and raises Found for those with an ASIN. The IsStopped flag, set when the Main cancel
 * event fires, is checked between nodes, pages and items.
 */
using AngleSharp.Dom;
using AngleSharp.Html.Dom;
using AngleSharp.Html.Parser;
using Dapper;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Globalization;
using System.Linq;

namespace VelriTo
{
    public class Search
    {
        string keyword;
        HashSet<string> selectedNodes;
        Region region;
        Modes mode;
        /// <summary>
        /// Set only by Main_Cancel here; once true, no further downloads start and Found is no
        /// longer raised.
        /// </summary>
        public bool IsStopped;
        public delegate void ProductFound(Product data, Search search);
        public delegate void ProductEnd(Search search);
        public event ProductFound Found;
        public event ProductEnd End;

        public Search(string keyword, Region region, Modes mode, HashSet<string> nodes, Main main)
        {
            this.keyword = keyword;
            this.selectedNodes = nodes;
            this.region = region;
            this.mode = mode;
            // Every Search built with the same main is stopped by a single cancel.
            main.Cancel += Main_Cancel;
        }

        private void Main_Cancel()
        {
            IsStopped = true;
        }

        /// <summary>
        /// Prefers a URL from the region's bestseller table that contains the id as a path segment,
        /// e.g. id 123 gives the LIKE pattern %/123/%. It falls back to building the URL from the
        /// node table row.
        /// </summary>
        private string GetNodeURL(string nodeid)
        {
            // The table name is concatenated because SQL parameters cannot name tables; it comes
            // only from the region enum.
            string querybest = "select url from " + GetBestsellerTableName() + " where url like @pattern limit 1";
            bool IsFoundFromBest = false;
            string result = string.Empty;
            using (SQLiteConnection conn = new SQLiteConnection(Globals.ConnString))
            {
                result = conn.QueryFirstOrDefault<string>(querybest, new { pattern = "%/" + nodeid + "/%" });
                if (!string.IsNullOrEmpty(result))
                {
                    IsFoundFromBest = true;
                    result = result.ToMode(mode);
                }
            }
            if (!IsFoundFromBest)
            {
                // In SQLite a comparison yields 0 or 1 and 0 sorts first, so rows with a non-empty
                // level8 come first, then level7 and so on: the deepest path for the node wins.
                string query = "select * from " + GetRegionTableName() + " where nodeid = @nodeid order by level8 == '', level7 ='', level6 ='', level5 ='',level4 ='', level3 ='',level2 ='',level1 ='' limit 1";
                using (SQLiteConnection conn = new SQLiteConnection(Globals.ConnString))
                {
                    var node = conn.QueryFirstOrDefault<DisplayNode>(query, new { nodeid });
                    result = node.ToModeURL(mode, region);
                }
            }
            return result;
        }

        /// <summary>
        /// Every branch yields "bestseller" followed by the enum name, e.g. Region.UK gives
        /// bestsellerUK.
        /// </summary>
        private string GetBestsellerTableName()
        {
            string tablename = string.Empty;
            switch (region)
            {
                case Region.US:
                    tablename = "bestsellerUS";
                    break;
                case Region.UK:
                    tablename = "bestsellerUK";
                    break;
                default:
                    tablename = "bestseller" + region;
                    break;
            }
            return tablename;
        }

        private string GetRegionTableName()
        {
            string tablename = string.Empty;
            switch (region)
            {
                case Region.US:
                    tablename = "nodesUS";
                    break;
                case Region.UK:
                    tablename = "nodesUK";
                    break;
                default:
                    tablename = "nodes" + region;
                    break;
            }
            return tablename;
        }

        /// <summary>
        /// Returns the name of the first matching row, or null when the node id is not in the
        /// table.
        /// </summary>
        private string getNodeName(string nodeid)
        {
            string RegionNodeTableName = GetRegionTableName();
            using (SQLiteConnection conn = new SQLiteConnection(Globals.ConnString))
            {
                string query = "select name from " + RegionNodeTableName + " where nodeid= @nodeid";
                return conn.QueryFirstOrDefault<string>(query, new { nodeid });
            }
        }

        /// <summary>
        /// The inner query takes the level1 id of the node's deepest row, using the same ordering
        /// as GetNodeURL. The outer query returns that top-level node's name, or null if none
        /// matches.
        /// </summary>
        public string GetMainCategory(string nodeid)
        {
            string RegionNodeTableName = GetRegionTableName();
            using (SQLiteConnection conn = new SQLiteConnection(Globals.ConnString))
            {
                string query = "select name from " + RegionNodeTableName + " where " + RegionNodeTableName + ".nodeid"
                    + " in"
                    + " ( select level1 from " + RegionNodeTableName + " where " + RegionNodeTableName + ".nodeid = @nodeid order by level8 == '', level7 = '', level6 = '', level5 = '',level4 = '', level3 = '',level2 = '',level1 = '' limit 1 )";

                return conn.QueryFirstOrDefault<string>(query, new { nodeid });
            }
        }

        /// <summary>
        /// Runs synchronously: each node is downloaded and fully paged through before the next one
        /// starts. A null or empty set returns without raising End.
        /// </summary>
        public void MakeSearch()
        {
            if (selectedNodes == null)
            {
                return;
            }
            if (selectedNodes.Count == 0)
            {
                return;
            }
            foreach (var nodeid in selectedNodes)
            {
                if (IsStopped) break;
                var result = Globals.DownloadPage(GetNodeURL(nodeid), InstaRequestType.Detail, "normal");
                ParseProducts(result.ToString(), nodeid);
            }
            // Raised after the loop even when it was broken by a cancel, so listeners learn the
            // search is over either way.
            Ended();
        }

        /// <summary>
        /// The first page arrives already downloaded; later pages are fetched here with the same
        /// parser.
        /// </summary>
        public void ParseProducts(string response, string nodeid)
        {
            HtmlParser parser = new HtmlParser();
            IHtmlDocument document = parser.ParseDocument(response);
            string nextPageLink = "";
            ParseItem(document, nodeid, out nextPageLink);
            bool IsDone = false;
            // IsDone is never set, so the loop ends only through the break, when stopped or when
            // ParseItem reports no next page.
            do
            {
                if (IsStopped || nextPageLink == "")
                {
                    break;
                }
                response = Globals.DownloadPage(nextPageLink, InstaRequestType.Detail, "normal").ToString();
                IHtmlDocument nextDocument = parser.ParseDocument(response);
                ParseItem(nextDocument, nodeid, out nextPageLink);
            }
            while (!IsDone);
        }

        /// <summary>
        /// A page with no list entries returns with an empty link, which ends paging in
        /// ParseProducts.
        /// </summary>
        private void ParseItem(IHtmlDocument doc, string nodeid, out string nextPageLink)
        {
            nextPageLink = "";
            var items = doc.QuerySelectorAll("#zg-ordered-list .zg-item-immersion");
            if (items == null || items.Length == 0)
            {
                return;
            }
            foreach (IElement item in items)
            {
                // Returning here skips GetPaginationLink, so the empty link also stops paging.
                if (IsStopped)
                {
                    return;
                }
                Product product = new Product();
                // Fields this page cannot provide get the marker "not-extracted"; Site is set only
                // for US and UK.
                product.Weight = "not-extracted";
                product.ShipBy = "not-extracted";
                if (region == Region.US)
                {
                    product.Site = "amazon.com";
                }
                else if (region == Region.UK)
                {
                    product.Site = "amazon.co.uk";
                }
                product.TotalOffer = "not-extracted";
                product.Dimensions = "not-extracted";
                product.FBASize = "not-extracted";
                product.Opportunites = "not-extracted";
                product.Category = "not-extracted";
                product.MainCategory = "not-extracted";
                product.MainRank = "not-extracted";

                // Matches anchors whose href contains "dp" anywhere, and the first match is used
                // as the product link.
                IEnumerable<IElement> ProductTag = item.QuerySelectorAll("a").Where(x => { if (x == null || x.Attributes["href"] == null) { return false; } if (x.Attributes["href"].Value.IndexOf("dp") != -1) { return true; } return false; });
                product.ASIN = "";
                if (ProductTag != null && ProductTag.Any())
                {
                    string URL = ProductTag.FirstOrDefault().Attributes["href"].Value;
                    int index = URL.IndexOf("/dp/");
                    if (index != -1)
                    {
                        // E.g. "/Name/dp/X1/ref=zg" gives the substring "X1/ref=zg", and its first
                        // segment "X1" becomes the ASIN.
                        URL = URL.Substring(index + 4).Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries)[0];
                        product.ASIN = URL;
                    }
                    string title = ProductTag.First().QuerySelector("[aria-hidden='true']")?.TextContent?.Trim();
                    if (!string.IsNullOrEmpty(title))
                    {
                        product.Title = title;
                    }
                    // Both lookups depend only on nodeid, so every product on the node's pages
                    // gets the same two values.
                    product.Category = getNodeName(nodeid);
                    product.MainCategory = GetMainCategory(nodeid);
                }
                // A badge such as "#12" becomes "12".
                var nodeTag = item.QuerySelector(".zg-badge-text")?.TextContent?.Replace("#", string.Empty);
                if (!string.IsNullOrEmpty(nodeTag))
                {
                    nodeTag = nodeTag.Replace("#", "");
                    product.MainRank = nodeTag;
                }
                // Pound and dollar signs are stripped, and a range such as "5.99 - 9.99" keeps its
                // lower end "5.99".
                var priceTag = item.QuerySelector(".a-color-price")?.TextContent?.Replace("£", string.Empty)?.Replace("$", string.Empty);

                if (!string.IsNullOrEmpty(priceTag))
                {
                    if (priceTag.Contains("-"))
                    {
                        priceTag = priceTag.Split('-')?.FirstOrDefault()?.Trim();
                    }
                    decimal price = 0.0m;
                    // Parsed with the current culture. Unparsable or zero text leaves SalePrice
                    // unset, while missing price text gives "not-given".
                    decimal.TryParse(priceTag, out price);
                    if (price != 0m)
                    {
                        product.SalePrice = price.ToString();
                    }
                }
                else
                {
                    product.SalePrice = "not-given";
                }

                var rating = item.QuerySelector(".a-icon-star")?.TextContent;
                if (rating != null)
                {
                    // E.g. "4.5 out of 5 stars" splits to "4.5 ", which parses invariantly to 4.5.
                    // A failed parse leaves Rating at 0.
                    var splited = rating.Split(new string[] { "out of" }, StringSplitOptions.RemoveEmptyEntries);
                    if (splited.Any())
                    {
                        decimal.TryParse(splited[0].Trim(), NumberStyles.Number, CultureInfo.InvariantCulture, out product.Rating);
                    }
                }
                product.Reviews = 0;
                var reviews = item.QuerySelectorAll("a").Where(x => { if (x == null || x.Attributes["href"] == null) { return false; } if (x.Attributes["href"].Value.IndexOf("product-reviews") != -1) { return true; } return false; });

                if (reviews != null && reviews.Any())
                {
                    // Review links that contain a star icon are skipped. For the others, text like
                    // "1,234" becomes "1234"; each such link overwrites Reviews, so the last one
                    // wins.
                    foreach (var Review in reviews)
                    {
                        var RevStars = Review.QuerySelectorAll(".a-icon-star");
                        if (RevStars.Length <= 0)
                        {
                            var ReviewsText = Review.TextContent;
                            if (!string.IsNullOrEmpty(ReviewsText))
                            {
                                ReviewsText = ReviewsText.Replace(",", "").Replace(" ", "");
                            }
                            int.TryParse(ReviewsText, out product.Reviews);
                        }
                    }
                }

                // NodeName is not filled here, so it stays "not-extracted" unless Product already
                // set it.
                if (product.NodeName == null)
                {
                    product.NodeName = "not-extracted";
                }
                // Entries without an ASIN are dropped silently.
                if (!string.IsNullOrEmpty(product.ASIN))
                {
                    ItemAdded(product);
                }
            }
            GetPaginationLink(doc, out nextPageLink);
        }

        /// <summary>
        /// Looks just after the list for the selected pagination item and takes the link of its
        /// next sibling. If that sibling is missing or lacks the a-normal class, the link stays
        /// empty and paging ends.
        /// </summary>
        private void GetPaginationLink(IHtmlDocument doc, out string nextPageLink)
        {
            nextPageLink = "";
            var ListTag = doc.QuerySelector("#zg-ordered-list")?.NextElementSibling;
            var CurrentTag = ListTag?.QuerySelector(".a-pagination li.a-selected");
            var next = CurrentTag?.NextElementSibling;
            if (next != null && next.ClassName.IndexOf("a-normal") != -1)
            {
                var link = next.QuerySelector("a")?.Attributes["href"]?.Value;
                if (!string.IsNullOrEmpty(link))
                {
                    nextPageLink = link;
                }
            }
        }

        private void ItemAdded(Product data)
        {
            // Suppressed once stopped, so no product reaches listeners after a cancel.
            if (Found != null && !IsStopped)
            {
                Found(data, this);
            }
        }
        /// <summary>
        /// Unlike Found, this is raised whether or not the search was stopped.
        /// </summary>
        public void Ended()
        {
            if (End != null)
            {
                End(this);
            }
        }
    }
}
