/*
 * Scrapes one Amazon product page for a given ASIN and region into a Detail record of text fields.
 * GetProductDetail downloads the page and parses it twice: AngleSharp serves the CSS selectors and
 * HtmlAgilityPack serves the XPath queries. It picks the detail rows (Nodes) and rank rows
 * (RankNodes), which the helpers share as fields. It then runs the helpers in a fixed order, each
 * filling Detail fields and swallowing parse failures so a placeholder string remains.
 * SetDimensions must run before ShippingWeight, because ShippingWeight reads the Weight that
 * SetDimensions sets.
 */
using AngleSharp.Html.Dom;
using AngleSharp.Html.Parser;
using HtmlAgilityPack;
using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace VelriTo
{
    public class Detail
    {
        /// <summary>
        /// Values are kept as page text. Fields that could not be read hold placeholders such as
        /// "not-extracted", "Not-given" or "No", while Rating and Reviews stay null when their
        /// element is missing.
        /// </summary>
        public string ASIN, Site, Rank, MainCategory, Rating, Reviews, Weight, ShipBy, TotalOffers, Dimension, FBASize, Opportunites;
    }

    public class ProductDetail
    {
        private string _asin;
        private Region _region;
        private IHtmlDocument _doc;
        private Detail _detail;
        private HtmlDocument document = new HtmlDocument();
        HtmlNodeCollection Nodes, RankNodes;
        public ProductDetail(string asin, Region region)
        {
            _asin = asin;
            _region = region;
        }

        public Detail GetProductDetail()
        {
            // Amazon Product Regions
            string url = string.Empty;
            // Only US and UK get a URL; any other region leaves url as the empty string for
            // DownloadPage.
            switch (_region)
            {
                case Region.US:
                    url = "http://www.amazon.com/dp/" + _asin; break;
                case Region.UK:
                    url = "https://www.amazon.co.uk/gp/product/" + _asin; break;
            }
            _detail = new Detail() { ASIN = _asin };
            var _parser = new HtmlParser();
            var _html = Globals.DownloadPage(url, InstaRequestType.Detail, "extractMore").ToString();
            _doc = _parser.ParseDocument(_html);
            document.LoadHtml(_html);

            // Detail rows come from the bullet-list layout first, and the table layout's rows are
            // used only when that XPath matches nothing; Nodes can still end up null.
            Nodes = document.DocumentNode.SelectNodes(".//div[@class='a-section feature detail-bullets-wrapper bucket']/div[@id='detailBullets_feature_div']/ul/li");
            if (Nodes == null)
            {
                Nodes = document.DocumentNode.SelectNodes(".//table[@class='a-keyvalue prodDetTable']/tr");
            }
            RankNodes = document.DocumentNode.SelectNodes(".//div[@class='a-section feature detail-bullets-wrapper bucket']/ul/li");
            // Rank normally sits in its own bullet list, but if any detail row mentions Best
            // Sellers Rank, the detail rows are searched instead. The catch absorbs a null Nodes.
            try
            {
                foreach (var item in Nodes)
                {
                    if (item.InnerText.Contains("Best Sellers Rank"))
                    {
                        RankNodes = Nodes;
                        break;
                    }
                }
            }
            catch (Exception) { }

            // SetDimensions sets Weight to "No" or a parsed value before ShippingWeight checks its
            // length; in the reverse order, Weight would still be null there.
            ReadRank();
            RatingnReview();
            SetRegion();
            SetOffers();
            SetDimensions();
            ShippingWeight();
            SetFBASize();
            _detail.Opportunites = _detail.OpportunitiesScore();
            return _detail;
        }

        private void ReadRank()
        {
            _detail.MainCategory = "not-extracted";
            _detail.Rank = "not-extracted";
            try
            {
                foreach (var item in RankNodes)
                {
                    if (item.InnerText.Contains("Best Sellers Rank"))
                    {
                        // For "Best Sellers Rank: #1,234 in Toys & Games (See Top 100)", Rank
                        // becomes "#1,234 " and MainCategory " Toys & Games ". Without a "#", Rank
                        // is the text between "Rank" and "in". A missing marker makes Substring
                        // throw, which the catch absorbs, leaving the earlier values.
                        int pos = item.InnerText.IndexOf("#");
                        int pos2 = item.InnerText.IndexOf("Rank");
                        int pos3 = item.InnerText.IndexOf("in");
                        int pos4 = item.InnerText.IndexOf("(");
                        _detail.MainCategory = (item.InnerText.Substring(pos3 + 2, pos4 - pos3 - 2));
                        if (pos != -1)
                        {
                            _detail.Rank = item.InnerText.Substring(pos, pos3 - pos);
                        }
                        else
                        {
                            _detail.Rank = (item.InnerText.Substring(pos2 + 4, pos3 - pos2 - 4));
                        }
                    }
                }
            }
            catch (Exception) { }
        }

        private void RatingnReview()
        {
            // A title of "4.5 out of 5 stars" yields "4.5". Review text "1,234 ratings" yields
            // "1234" after the first word's commas are removed.
            _detail.Rating = _doc.QuerySelector("#acrPopover")?.Attributes?["title"]?.Value?.Split(new[] { "out" }, StringSplitOptions.RemoveEmptyEntries)?[0]?.Trim();
            _detail.Reviews = _doc.QuerySelector("#acrCustomerReviewText")?.TextContent?.Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries)?[0].Replace(",", "")?.Trim();
        }

        private void ShippingWeight()
        {
            // Any Weight longer than two characters came from SetDimensions; "No" has length 2 and
            // falls through to the Item Weight search.
            if (_detail.Weight.Length > 2) return;
            _detail.Weight = "not-extracted";
            try
            {
                foreach (var item in Nodes)
                {
                    if (item.InnerText.Contains("Item Weight"))
                    {
                        // The text after the last semicolon is kept, and with no semicolon pos is
                        // -1 so the whole row text is kept; a later matching row overwrites an
                        // earlier one.
                        int pos = item.InnerText.LastIndexOf(";");
                        _detail.Weight = (item.InnerText.Substring(pos + 1));
                    }
                }
            }
            catch (Exception) { }
        }

        private void SetRegion()
        {
            switch (_region)
            {
                case Region.US:
                    _detail.ShipBy = "Sold and Ship by Amazon.com";
                    _detail.Site = "amazon.com";
                    break;
                case Region.UK:
                    _detail.ShipBy = "Sold and Ship by Amazon.co.uk";
                    _detail.Site = "amazon.co.uk";
                    break;
            }
        }

        private void SetOffers()
        {
            var totalOffers = _doc.QuerySelector("#olp_feature_div > div.a-section.a-spacing-small.a-spacing-top-small > span > a");
            if (totalOffers != null)
            {
                // For "New (12) from $9.99", the part before "from" is "New (12) " and the first
                // digit run gives "12".
                var n = totalOffers.TextContent.Split(new[] { "from" }, StringSplitOptions.RemoveEmptyEntries)[0];
                _detail.TotalOffers = Regex.Match(n, @"\d+").Value;
            }
            if (string.IsNullOrEmpty(_detail.TotalOffers))
            {
                _detail.TotalOffers = "Not-given";
            }
        }

        private void SetDimensions()
        {
            _detail.Dimension = "not-extracted";
            // "No" marks that no dimensions row has supplied a weight yet, which ShippingWeight
            // relies on.
            _detail.Weight = "No";
            try
            {
                foreach (var item in Nodes)
                {
                    if (item.InnerText.Contains("Product Dimensions") || item.InnerText.Contains("Package Dimensions"))
                    {
                        int pos = item.InnerText.LastIndexOf(";");
                        // For "Product Dimensions\n:\n10 x 5 x 2 inches; 1.5 pounds", pos is the
                        // semicolon and pos2 the newline before "10". That gives Weight " 1.5
                        // pounds" and Dimension "10 x 5 x 2 inches".
                        int pos2 = pos != -1 ? item.InnerText.LastIndexOf("\n", pos) : item.InnerText.LastIndexOf("\n");
                        if (item.InnerText.Contains("pounds") || item.InnerText.Contains("Pounds") || item.InnerText.Contains("kg") || item.InnerText.Contains("Ounces") || item.InnerText.Contains("Grams"))
                        {
                            _detail.Weight = item.InnerText.Substring(pos + 1);
                        }
                        if (pos != -1 && _detail.Weight != "No")
                        {
                            _detail.Dimension = item.InnerText.Substring(pos2, pos - pos2).Replace("&lrm;", "").Replace("&rlm;", "").Replace("\n", "");
                        }
                        else if (pos != -1 && _detail.Weight == "No")
                        {
                            _detail.Dimension = item.InnerText.Substring(pos2).Replace("&lrm;", "").Replace("&rlm;", "").Replace("\n", "");
                        }
                        else
                        {
                            _detail.Dimension = item.InnerText.Substring(pos2).Replace("&lrm;", "").Replace("&rlm;", "").Replace("\n", "");
                        }
                    }
                }
            }
            catch (Exception) { }
        }

        private void SetFBASize()
        {
            // Always a fixed placeholder; nothing is read from the page.
            _detail.FBASize = "Not-given";
        }
    }
}
