// Stand-in for amazon.com and amazon.co.uk, which can't be reached here. Not Amazon's site and not its
// markup: a small HttpListener site that serves the products of its own catalog (catalog.tsv) as the
// pages that VelriTo's parsers read, built from their selectors. The site (US or UK) is the request's
// Host header. Start: mono AmazonSite.exe PORT, then point VelriTo's SiteAddress at http://127.0.0.1:PORT/.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;

namespace AmazonSite
{
    public class Product
    {
        public string ASIN, Site, Category, Title, Dimensions, Weight;
        public string[] Nodes;
        public decimal Price, Rating;
        public int Reviews, SalesRank, RankChange, Offers, Saving;
        public DateTime Released;
    }

    public class Site
    {
        public const int PAGE_SIZE = 4;
        private readonly HttpListener listener = new HttpListener();
        private readonly List<Product> catalog;

        public Site(int port)
        {
            listener.Prefixes.Add("http://*:" + port + "/");
            catalog = File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "catalog.tsv")).Skip(1)
                .Select(line => line.Split('\t'))
                .Select(f => new Product
                {
                    ASIN = f[0], Site = f[1], Nodes = f[2].Split(' '), Category = f[3], Title = f[4],
                    Price = decimal.Parse(f[5], CultureInfo.InvariantCulture), Rating = decimal.Parse(f[6], CultureInfo.InvariantCulture),
                    Reviews = int.Parse(f[7]), SalesRank = int.Parse(f[8]), Released = DateTime.Parse(f[9], CultureInfo.InvariantCulture),
                    RankChange = int.Parse(f[10]), Dimensions = f[11], Weight = f[12], Offers = int.Parse(f[13]), Saving = int.Parse(f[14])
                }).ToList();
        }

        public static void Main(string[] args)
        {
            var site = new Site(int.Parse(args[0]));
            site.Start();
            Console.WriteLine("AmazonSite stand-in listening on port " + args[0]);
            Thread.Sleep(Timeout.Infinite);
        }

        public void Start()
        {
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    try
                    {
                        var context = listener.GetContext();
                        ThreadPool.QueueUserWorkItem(_ => Answer(context));
                    }
                    catch (Exception)
                    {
                    }
                }
            }) { IsBackground = true }.Start();
        }

        private void Answer(HttpListenerContext context)
        {
            var host = context.Request.Headers["Host"] ?? "";
            var site = host.Contains("amazon.co.uk") ? "UK" : "US";
            var path = context.Request.Url.AbsolutePath;
            var query = HttpUtility.ParseQueryString(context.Request.Url.Query);
            var products = catalog.Where(x => x.Site == site);
            string page = null;
            Match match;
            if ((match = Regex.Match(path, @"^/(?:dp|gp/product)/(\w{10})")).Success)
            {
                var product = products.FirstOrDefault(x => x.ASIN == match.Groups[1].Value);
                page = product == null ? null : DetailPage(product, site);
            }
            else if (path.StartsWith("/mn/search/ajax/"))
            {
                page = SearchResults(products, query, site);
            }
            else if ((match = Regex.Match(path, @"^/(?:(best-sellers|new-releases|movers-and-shakers)[^/]*/zgbs|gp/(bestsellers|new-releases|movers-and-shakers))/[^/]+/(\d+)", RegexOptions.IgnoreCase)).Success)
            {
                var list = (match.Groups[1].Value + match.Groups[2].Value).ToLower();
                page = BestSellers(products.Where(x => x.Nodes.Contains(match.Groups[3].Value)), list, "https://" + host + path, First(query, "pg", 1), site);
            }
            var body = Encoding.UTF8.GetBytes(page ?? "<html><body>Page not found</body></html>");
            context.Response.StatusCode = page == null ? 404 : 200;
            context.Response.ContentType = "text/html; charset=utf-8";
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }

        private static int First(System.Collections.Specialized.NameValueCollection query, string name, int otherwise)
        {
            // the search address names page and keywords twice
            var values = query.GetValues(name);
            int value;
            return values != null && int.TryParse(values[0], out value) ? value : otherwise;
        }

        private static string Price(Product product, string site)
        {
            return (site == "UK" ? "£" : "$") + product.Price.ToString("0.00", CultureInfo.InvariantCulture);
        }

        private static string Stars(Product product)
        {
            return product.Rating.ToString("0.0", CultureInfo.InvariantCulture) + " out of 5 stars";
        }

        private static string Encode(string text)
        {
            return HttpUtility.HtmlEncode(text);
        }

        private static string BestSellers(IEnumerable<Product> products, string list, string address, int pg, string site)
        {
            var ordered = list == "new-releases" ? products.OrderByDescending(x => x.Released)
                : list == "movers-and-shakers" ? products.OrderByDescending(x => x.RankChange)
                : products.OrderBy(x => x.SalesRank);
            var all = ordered.ToList();
            var html = new StringBuilder("<html><body><h1>Amazon " + list + "</h1><ol id=\"zg-ordered-list\">");
            var rank = (pg - 1) * PAGE_SIZE;
            foreach (var product in all.Skip(rank).Take(PAGE_SIZE))
            {
                html.Append("<li class=\"zg-item-immersion\"><span class=\"zg-badge-text\">#" + ++rank + "</span>")
                    .Append("<a class=\"a-link-normal\" href=\"/" + Regex.Replace(product.Title, @"\W+", "-") + "/dp/" + product.ASIN + "/ref=zg_bs_" + rank + "\"><div aria-hidden=\"true\">" + Encode(product.Title) + "</div></a>")
                    .Append("<a class=\"a-link-normal\" href=\"/product-reviews/" + product.ASIN + "\"><i class=\"a-icon-star\"><span class=\"a-icon-alt\">" + Stars(product) + "</span></i></a>")
                    .Append("<a class=\"a-size-small a-link-normal\" href=\"/product-reviews/" + product.ASIN + "\">" + product.Reviews.ToString("N0", CultureInfo.InvariantCulture) + "</a>")
                    .Append("<span class=\"a-color-price\">" + Price(product, site) + "</span></li>");
            }
            html.Append("</ol><div class=\"a-text-center\"><ul class=\"a-pagination\">");
            var pages = Math.Max(1, (all.Count + PAGE_SIZE - 1) / PAGE_SIZE);
            for (var number = 1; number <= pages; number++)
            {
                html.Append(number == pg ? "<li class=\"a-selected\"><a>" + number + "</a></li>"
                    : "<li class=\"a-normal\"><a href=\"" + address + "?pg=" + number + "\">" + number + "</a></li>");
            }
            return html.Append("</ul></div></body></html>").ToString();
        }

        private static string SearchResults(IEnumerable<Product> products, System.Collections.Specialized.NameValueCollection query, string site)
        {
            var words = (query.GetValues("keywords")?[0] ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            var node = query.GetValues("rnid")?[0] ?? "0";
            var found = products.Where(x => words.All(w => x.Title.IndexOf(w, StringComparison.OrdinalIgnoreCase) != -1)
                && (node == "0" || node == "" || x.Nodes.Contains(node)));
            switch (query.GetValues("sort")?[0])
            {
                case "price-asc-rank": found = found.OrderBy(x => x.Price); break;
                case "price-desc-rank": found = found.OrderByDescending(x => x.Price); break;
                case "review-rank": found = found.OrderByDescending(x => x.Rating); break;
                case "date-desc-rank": found = found.OrderByDescending(x => x.Released); break;
                default: found = found.OrderBy(x => x.SalesRank); break;
            }
            var html = new StringBuilder("<div id=\"btfResults\"><ul>");
            foreach (var product in found.Skip((First(query, "page", 1) - 1) * PAGE_SIZE).Take(PAGE_SIZE))
            {
                html.Append("<li data-asin=\"" + product.ASIN + "\"><a href=\"/dp/" + product.ASIN + "\"><h2 class=\"s-access-title\">" + Encode(product.Title) + "</h2></a>")
                    .Append(site == "UK" ? "<span class=\"a-color-price\">" + Price(product, site) + "</span>" : "<span class=\"a-offscreen\">" + Price(product, site) + "</span>")
                    .Append("<i class=\"a-icon-star\"><span class=\"a-icon-alt\">" + Stars(product) + "</span></i>")
                    .Append("<span name=\"" + product.ASIN + "\"></span><a href=\"/product-reviews/" + product.ASIN + "\">" + product.Reviews.ToString("N0", CultureInfo.InvariantCulture) + "</a></li>");
            }
            html.Append("</ul></div>");
            var qid = (DateTime.UtcNow - new DateTime(2020, 1, 1)).TotalSeconds.ToString("0");
            return "{\"trackingInfo\":{\"qid\":\"" + qid + "\"}}\n&&&\n{\"centerBelowPlus\":{\"data\":{\"value\":"
                + HttpUtility.JavaScriptStringEncode(html.ToString(), true) + "}}}\n&&&\n";
        }

        private static string DetailPage(Product product, string site)
        {
            return "<html><body><h1 id=\"title\">" + Encode(product.Title) + "</h1>"
                + "<span id=\"acrPopover\" title=\"" + Stars(product) + "\"></span>"
                + "<span id=\"acrCustomerReviewText\">" + product.Reviews.ToString("N0", CultureInfo.InvariantCulture) + " ratings</span>"
                + (product.Saving == 0 ? "" : "<div id=\"corePriceDisplay_desktop_feature_div\"><span><span class=\"a-size-small a-color-price savingPriceColorOverride savingsPercentage a-text-bold\">-"
                + product.Saving + "%</span></span></div>")
                + "<div id=\"olp_feature_div\"><div class=\"a-section a-spacing-small a-spacing-top-small\"><span><a href=\"/gp/offer-listing/" + product.ASIN + "\">New ("
                + product.Offers + ") from <span class=\"a-color-price\">" + Price(product, site) + "</span></a></span></div></div>"
                + "<div class=\"a-section feature detail-bullets-wrapper bucket\"><div id=\"detailBullets_feature_div\"><ul>"
                + "<li><span>Product Dimensions\n:\n</span><span>" + product.Dimensions + "; " + product.Weight + "</span>\n</li>"
                + "<li><span>ASIN : " + product.ASIN + "</span></li>"
                + "<li><span>Best Sellers Rank: #" + product.SalesRank + " in " + product.Category + " (See Top 100 in " + product.Category + ")</span></li>"
                + "</ul></div></div></body></html>";
        }
    }
}
