/*
 * Application-wide static state and helpers shared by the forms: product constants, references to
 * open forms, progress counters, settings, and paths under the user's application-data folder and
 * the executable folder. It loads category nodes from a JSON file per region, downloads pages with
 * retries, and turns the proxy-list setting into WebProxy objects. Products move through it as
 * CSV: ExportCSV writes sixteen columns in a fixed order and ImportProductCSV reads them back by
 * the same indexes, while FilterData narrows a product list by chaining column filters. The HTML
 * helpers parse table markup to export it as CSV or to pick the weight and dimension cells of
 * selected rows.
 */
using AngleSharp.Dom;
using AngleSharp.Html.Dom;
using AngleSharp.Html.Parser;
using CsvHelper;
using CsvHelper.Configuration;
using VelriTo;
using VelriTo.Forms;
using VelriTo.Properties;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

namespace VelriTo
{
    /// <summary>
    /// Proxy parts as parsed by GetProxyInfo; fields stay null when the input has no such part.
    /// </summary>
    public class ProxyInfo
    {
        public string Address;
        public string Port;
        public string UserID;
        public string Password;
    }
    public class Globals
    {
        public enum SOFTWARE_TYPE
        {
            SINGLE = 1,
            SUITE = 2
        }

        public enum SOFTWARE_VARIANT
        {
            BASIC = 0,
            ELITE = 1,
            PRO = 2,
            ACE = 3
        }

        public const SOFTWARE_TYPE TYPE = SOFTWARE_TYPE.SUITE;
        public const SOFTWARE_VARIANT VARIANT = SOFTWARE_VARIANT.PRO;
        public const string PROD_NAME = "Ixdetro";
        public const int TOTAL_ITEM = 200;
        public static bool UseProxyAllOverApp = false;
        #region Global Form Variables

        public static Forms.Wait Wait;
        public static Main Main;
        public static SearchForm Search;
        public static ExportResult ExportResults;

        #endregion

        #region Directory and Filenames (paths and filenames)
        public const string SCREEN_PATH = @"\Screens\";
        #endregion
        #region constants (hardcoded values)

        public const string COMPANY_NAME = "ValteVia";
        public const string DATA_PATH = @"\data\";
        public const string APP_NAME = "VelriTo";
        public const string APP_UPDATER = "AppUpdater.exe";

        public static int Progress = 0;
        public static int MaxProgress = 0;
        public static Setting Setting;

        public static Forms.ExportResult ExportResult;
        public static Forms.ExportResult EResult;

        /// <summary>
        /// Creates the company and application folders under the roaming application-data directory
        /// first, so callers can write into the returned path at once.
        /// </summary>
        public static string GetAppDataPath()
        {
            CreateAppDataPath();
            return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\" + COMPANY_NAME + "\\" + APP_NAME;
        }

        public static string ConnString
        {
            get
            {
                string dbpath = Path.Combine(GetAppDataPath(), "nodes.db");
                return "Data Source = " + dbpath + "; Version = 3;" +
                    "PRAGMA journal_mode=WAL; " +
                    "PRAGMA cache_size=20000; " +
                    "PRAGMA page_size=32768; " +
                    "PRAGMA synchronous = OFF; ";
            }
        }

        private static void CreateAppDataPath()
        {
            string dataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            // The company folder is created before the application folder nested in it.
            if (!Directory.Exists(dataPath + "\\" + COMPANY_NAME))
            {
                Directory.CreateDirectory(dataPath + "\\" + COMPANY_NAME);
            }
            if (!Directory.Exists(dataPath + "\\" + COMPANY_NAME + "\\" + APP_NAME))
            {
                Directory.CreateDirectory(dataPath + "\\" + COMPANY_NAME + "\\" + APP_NAME);
            }
        }

        /// <summary>
        /// GetDirectoryName returns the folder without a trailing separator, so the leading
        /// backslash of SCREEN_PATH supplies it.
        /// </summary>
        public static string GetFilePath(string filename)
        {
            return Path.GetDirectoryName(Application.ExecutablePath) + SCREEN_PATH + filename;
        }

        #endregion

        public static string SelectSource = "";

        #region export to excell

        /// <summary>
        /// An iterator: the file is opened only when enumeration starts, and closed when
        /// enumeration ends or the enumerator is disposed. Fields are read by position, so the
        /// column order must stay the same as the one ExportCSV writes; Rank, Rating and Reviews
        /// are converted to int, decimal and int.
        /// </summary>
        public static IEnumerable<Product> ImportProductCSV(string filePath)
        {
            using (TextReader sr = File.OpenText(filePath))
            {
                var csv = new CsvReader(sr, new CsvHelper.Configuration.Configuration

                {
                    Delimiter = ",",
                    HasHeaderRecord = true,
                    IgnoreBlankLines = true
                });
                // The first Read plus ReadHeader consume the header row, so the loop below sees
                // only data rows.
                csv.Read();
                csv.ReadHeader();

                while (csv.Read())
                {
                    var data = new Product
                    {
                        Rank = csv.GetField<int>(0),
                        Category = csv.GetField<string>(1),
                        ASIN = csv.GetField<string>(2),
                        MainCategory = csv.GetField<string>(3),
                        Title = csv.GetField<string>(4),
                        MainRank = csv.GetField<string>(5),
                        SalePrice = csv.GetField<string>(6),
                        Rating = csv.GetField<decimal>(7),
                        Reviews = csv.GetField<int>(8),
                        Weight = csv.GetField<string>(9),
                        ShipBy = csv.GetField<string>(10),
                        Site = csv.GetField<string>(11),
                        TotalOffer = csv.GetField<string>(12),
                        Dimensions = csv.GetField<string>(13),
                        FBASize = csv.GetField<string>(14),
                        Opportunites = csv.GetField<string>(15)
                    };
                    yield return data;
                }
            }
        }
        public static string GetAppDir()
        {
            return Path.GetDirectoryName(Application.ExecutablePath);
        }

        /// <summary>
        /// Reads dataUS.js or dataUK.js from the application base directory and deserialises its
        /// whole content as a JSON array of nodes.
        /// </summary>
        public static List<Node> GetNodes(Region region)
        {
            var filepath = AppDomain.CurrentDomain.BaseDirectory;

            switch (region)
            {
                case Region.US:
                    filepath = Path.Combine(filepath, "dataUS.js");
                    break;
                case Region.UK:
                    filepath = Path.Combine(filepath, "dataUK.js");
                    break;
            }
            return JsonConvert.DeserializeObject<List<Node>>(File.ReadAllText(filepath));
        }

        /// <summary>
        /// Fetches a page synchronously by blocking on the request task. In "normal" mode it uses
        /// GetWebPageData, and in any other mode GetWebPageDataMore; both get the UseProxies
        /// setting. Any exception waits 1.5 seconds and calls again with one retry fewer, so the
        /// default of 3 allows up to four attempts in all. When the retries run out, it returns an
        /// empty builder instead of throwing.
        /// </summary>
        public static StringBuilder DownloadPage(string url, InstaRequestType type, string mode = "normal", int retries = 3)
        {
            try
            {
                string webPage;
                var request = new Request();
                if (mode == "normal")
                {
                    webPage = request.GetWebPageData(url, Properties.Settings.Default.UseProxies, type).Result;
                }
                else
                {
                    webPage = request.GetWebPageDataMore(url, Properties.Settings.Default.UseProxies, type).Result;
                }
                return new StringBuilder(webPage);
            }
            catch (Exception)
            {
                if (retries == 0)
                {
                    return new StringBuilder();
                }
                Thread.Sleep(1500);
                return DownloadPage(url, type, mode, retries - 1);
            }
        }
        /// <summary>
        /// The decimal cast avoids integer division: current 1 of total 3 gives 33.33…, which the
        /// int cast truncates to 33. A zero total counts as done and returns 100.
        /// </summary>
        public static int GetPercentage(int current, int total)
        {
            if (total == 0)
            {
                return 100;
            }
            return (int)((decimal)current / total * 100);
        }
        public static List<WebProxy> Proxies
        {
            get
            {
                var lines = Properties.Settings.Default.proxylist.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
                List<WebProxy> proxies = new List<WebProxy>();
                foreach (var item in lines)
                {
                    var proxy = item;
                    string password = "";
                    string userID = "";

                    // Credentials are parsed only when the line both contains "(" and ends with
                    // ")". The text between them is split on '|': the first piece is the user and
                    // the second, if present, the password.
                    if (proxy != "" && proxy.Contains("(") && proxy.EndsWith(")"))
                    {
                        var pass = proxy.Substring(proxy.IndexOf("(") + 1);
                        pass = pass.Substring(0, pass.Length - 1);
                        var credentials = pass.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                        password = credentials.Length > 1 ? credentials[1] : "";
                        userID = credentials[0];
                        proxy = proxy.Substring(0, proxy.IndexOf("("));
                    }

                    // The scheme prefix is stripped before splitting on ':', so "host:8080" gives
                    // a host and a port, while a bare "host" uses the single-string WebProxy
                    // constructor.
                    var ip = Regex.Replace(proxy, @"^\w+://", "").Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
                    WebProxy prox;
                    if (ip.Count() == 1)
                    {
                        prox = new WebProxy(ip[0]);
                    }
                    else
                    {
                        prox = new WebProxy(ip[0], Convert.ToInt32(ip[1]));
                    }

                    // Credentials are attached only when a user name was found; a password with no
                    // user is ignored.
                    if (!string.IsNullOrEmpty(userID))
                    {
                        var networkCredential = new NetworkCredential(userID, password);
                        prox.Credentials = networkCredential;
                    }
                    proxies.Add(prox);
                }
                return proxies;
            }
        }
        /// <summary>
        /// Builds the product page URL for an ASIN on the US or UK site; any other region gives an
        /// empty string.
        /// </summary>
        public static string GetURL(string asin, Region region)
        {
            switch (region)
            {
                case Region.US:
                    return "https://www.amazon.com/dp/" + asin;
                case Region.UK:
                    return "https://www.amazon.co.uk/dp/" + asin;
                default:
                    return string.Empty;
            }
        }
        /// <summary>
        /// Splits a proxy string into address, port, user and password. Unlike the Proxies
        /// property, the bracketed credentials here are separated by ':' as "(user:password)", and
        /// a single value with no colon is taken as the password alone.
        /// </summary>
        public static ProxyInfo GetProxyInfo(string prox)
        {
            ProxyInfo proxyInfo = new ProxyInfo();
            prox = prox.Trim();
            if (prox.EndsWith(")"))
            {
                var start = prox.IndexOf("(");
                var pass = prox.Substring(start).Replace("(", "").Replace(")", "");
                if (pass.Contains(":"))
                {
                    var components = pass.Split(':');
                    proxyInfo.UserID = components[0].Trim();
                    proxyInfo.Password = components[1].Trim();
                }
                else
                {
                    proxyInfo.Password = pass.Trim();
                }
                prox = prox.Substring(0, start);
            }
            prox = Regex.Replace(prox, @"^\w+://", "");
            // A port is split off only when a colon appears after the first character; otherwise
            // the whole trimmed text is the address.
            if (prox.IndexOf(":") > 0)
            {
                var components = prox.Split(':');
                proxyInfo.Address = components[0].Trim();
                proxyInfo.Port = components[1].Trim();
            }
            else
            {
                proxyInfo.Address = prox.Trim();
            }
            return proxyInfo;
        }

        public static void SaveColWidth(List<int> colsizes)
        {
            Settings.Default.Save();
        }
        private static bool GetVariantUserGroupAllowed()
        {
            return true;
        }
        /// <summary>
        /// Does nothing for a null or empty product list or an empty file name. StreamWriter
        /// overwrites any existing file. The header and field order here must match the indexes
        /// ImportProductCSV reads.
        /// </summary>
        public static void ExportCSV(List<Product> _products, string fileName)
        {
            if (_products == null || !_products.Any())
            {
                return;
            }
            if (!string.IsNullOrEmpty(fileName))
            {
                var _writer = new StreamWriter(fileName);
                CsvWriter csv = new CsvWriter(_writer);

                csv.WriteField("#");
                csv.WriteField("Category");
                csv.WriteField("ASIN");
                csv.WriteField("Main Category");
                csv.WriteField("Title");
                csv.WriteField("Main Rank");
                csv.WriteField("Sale Price");
                csv.WriteField("Rating");
                csv.WriteField("Reviews");
                csv.WriteField("Weight");
                csv.WriteField("Ship By");
                csv.WriteField("Site");
                csv.WriteField("Total Offers");
                csv.WriteField("Dimensions");
                csv.WriteField("FBA Size");
                csv.WriteField("Opportunites");
                csv.NextRecord();

                foreach (var _product in _products)
                {
                    csv.WriteField<int>(_product.Rank);
                    csv.WriteField(_product.Category);
                    csv.WriteField(_product.ASIN);
                    csv.WriteField(_product.MainCategory);
                    csv.WriteField(_product.Title);
                    csv.WriteField(_product.MainRank);
                    csv.WriteField(_product.SalePrice);
                    csv.WriteField<decimal>(_product.Rating);
                    csv.WriteField<int>(_product.Reviews);
                    csv.WriteField(_product.Weight);
                    csv.WriteField(_product.ShipBy);
                    csv.WriteField(_product.Site);
                    csv.WriteField(_product.TotalOffer);
                    csv.WriteField(_product.Dimensions);
                    csv.WriteField(_product.FBASize);
                    csv.WriteField(_product.Opportunites);
                    csv.NextRecord();
                }
                // The CSV writer is disposed before the underlying stream writer is closed.
                csv.Dispose();
                _writer.Close();
            }
        }



        #endregion

        #region filtering results

        /// <summary>
        /// Applies the filters in list order, each narrowing the result of the one before, so
        /// together they act as a logical AND. A filter on any other column is skipped, and an
        /// empty filter list returns the input unchanged.
        /// </summary>
        public static List<Product> FilterData(List<Product> _products, List<Filter> filters)
        {
            foreach (var filter in filters)
            {
                switch (filter.Column)
                {
                    case "Title":
                        FilterTitle(ref _products, filter);
                        break;
                    case "Category":
                        FilterCategory(ref _products, filter);
                        break;
                    case "Sale Price":
                        FilterSalesPrice(ref _products, filter);
                        break;
                    case "Rating":
                        FilterRating(ref _products, filter);
                        break;
                    case "Reviews":
                        FilterReview(ref _products, filter);
                        break;
                }
            }
            return _products;
        }

        /// <summary>
        /// Contains uses ordinal, case-sensitive matching; any condition other than "Contains" or
        /// "Not Contain" leaves the list as it is.
        /// </summary>
        private static void FilterTitle(ref List<Product> _products, Filter filter)
        {
            switch (filter.Condition)
            {
                case "Contains":
                    _products = _products
                        .Where(x => x.Title.Contains(filter.Value)).ToList();
                    break;
                case "Not Contain":
                    _products = _products
                        .Where(x => !x.Title.Contains(filter.Value)).ToList();
                    break;
                default:
                    break;
            }
        }
        private static void FilterCategory(ref List<Product> _products, Filter filter)
        {
            switch (filter.Condition)
            {
                case "Contains":
                    _products = _products
                        .Where(x => x.Category.Contains(filter.Value)).ToList();
                    break;
                case "Not Contain":
                    _products = _products
                        .Where(x => !x.Category.Contains(filter.Value)).ToList();
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// The filter value becomes 0 when it does not parse. Products whose SalePrice does not
        /// parse with the current culture are always kept. For example, "Less Than" with "20" keeps
        /// "15.99" and "N/A" and drops "25".
        /// </summary>
        private static void FilterSalesPrice(ref List<Product> _products, Filter filter)
        {
            decimal dval = 0m;
            decimal.TryParse(filter.Value, out dval);
            decimal price;
            switch (filter.Condition)
            {
                case "Less Than":
                    _products = _products
                       .Where(x => decimal.TryParse(x.SalePrice, out price) == false || price < dval).ToList();
                    break;
                case "Greater Than":
                    _products = _products
                       .Where(x => decimal.TryParse(x.SalePrice, out price) == false || price > dval).ToList();
                    break;
                case "Equal To":
                    _products = _products
                       .Where(x => decimal.TryParse(x.SalePrice, out price) == false || price == dval).ToList();
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Compares the stored decimal rating with the parsed filter value, or with 0 if that value
        /// does not parse.
        /// </summary>
        private static void FilterRating(ref List<Product> _products, Filter filter)
        {
            decimal dval = 0m;
            decimal.TryParse(filter.Value, out dval);
            switch (filter.Condition)
            {
                case "Less Than":
                    _products = _products
                        .Where(x => x.Rating < dval).ToList();
                    break;
                case "Greater Than":
                    _products = _products
                        .Where(x => x.Rating > dval).ToList();
                    break;
                case "Equal To":
                    _products = _products
                        .Where(x => x.Rating == dval).ToList();
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// The integer review count is widened to decimal for the comparison, so a filter value
        /// such as "10.5" still compares correctly.
        /// </summary>
        private static void FilterReview(ref List<Product> _products, Filter filter)
        {
            decimal dval = 0m;
            decimal.TryParse(filter.Value, out dval);
            switch (filter.Condition)
            {
                case "Less Than":
                    _products = _products
                        .Where(x => x.Reviews < dval).ToList();
                    break;
                case "Greater Than":
                    _products = _products
                        .Where(x => x.Reviews > dval).ToList();
                    break;
                case "Equal To":
                    _products = _products
                        .Where(x => x.Reviews == dval).ToList();
                    break;
                default:
                    break;
            }


        }
        #endregion

        #region export to csv
        /// <summary>
        /// Writes every table row of the HTML document as a CSV record, with th and td cells in
        /// document order. Rows whose style attribute contains "none" anywhere, such as hidden
        /// rows, are skipped. On success it shows a confirmation and closes the given form; any
        /// exception, including one from parsing, shows the locked-file message and leaves the form
        /// open.
        /// </summary>
        public static void ExportTable(string html, string fileName, Form form)
        {
            try
            {
                using (StreamWriter _writer = new StreamWriter(fileName))
                {
                    CsvWriter csv = new CsvWriter(_writer);
                    using (IHtmlDocument document = new HtmlParser().ParseDocument(html))
                    {
                        var rows = document.QuerySelectorAll("table tr");
                        foreach (var row in rows)
                        {
                            if (row.HasAttribute("style") && row.Attributes["style"].Value.Contains("none"))
                            {
                                continue;
                            }
                            else
                            {
                                var tds = row.QuerySelectorAll("td,th");
                                foreach (var column in tds)
                                {
                                    // Newlines inside a cell are stripped so each table row stays
                                    // on one CSV record.
                                    csv.WriteField(column.TextContent.RemoveLines());
                                }
                                csv.NextRecord();
                            }
                        }
                    }
                    _writer.Close();
                    MessageBox.Show("File is saved successfully.", "Export File", MessageBoxButtons.OK);
                    form.Close();
                }
            }
            catch (Exception)
            {
                MessageBox.Show("You have selected a locked file. Please close and try again.", "File Locked", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            }

        }
        /// <summary>
        /// Concatenates every digit run in order, e.g. "1,234 ratings" gives "1234"; text with no
        /// digits gives an empty string.
        /// </summary>
        public static string GetNumberFromString(string text)
        {
            string digits = "";
            foreach (Match match in Regex.Matches(text, @"\d+"))
            {
                digits += match?.ToString();
            }
            return digits;
        }
        /// <summary>
        /// Collects the text of the tenth cell (index 9) of each selected or context-menu-active
        /// body row, keyed by the row id without its first two characters. In the export column
        /// order, index 9 is Weight. Each matched row must have an id of at least two characters
        /// and at least ten cells, and a repeated key keeps the last row's value.
        /// </summary>
        public static Dictionary<string, string> GetWeight(string html)
        {
            var body = new HtmlParser().ParseDocument(html);
            var rows = body.QuerySelectorAll("table tbody tr.selected,table tbody tr.context-menu-active");
            var nodeValues = new Dictionary<string, string>();
            foreach (var row in rows)
            {
                var tds = row.QuerySelectorAll("td");
                var key = row.Id.Substring(2);
                var value = tds.ElementAt(9).TextContent;
                nodeValues[key] = value;
            }
            return nodeValues;
        }
        /// <summary>
        /// Same row selection and keying as GetWeight, but reads the fourteenth cell (index 13),
        /// which is Dimensions in the export column order, so matched rows need at least fourteen
        /// cells.
        /// </summary>
        public static Dictionary<string, string> GetDimension(string html)
        {
            var body = new HtmlParser().ParseDocument(html);
            var rows = body.QuerySelectorAll("table tbody tr.selected,table tbody tr.context-menu-active");
            var nodeValues = new Dictionary<string, string>();
            foreach (var row in rows)
            {
                var tds = row.QuerySelectorAll("td");
                var key = row.Id.Substring(2);
                var value = tds.ElementAt(13).TextContent;
                nodeValues[key] = value;
            }
            return nodeValues;
        }

        #endregion
    }
}
