/*
 * Pages through a store's AJAX search results for a keyword and lazily yields parsed Product
 * records. SearchProductAjax builds a request URL from the region, category node, sort mode, page
 * number and the query id carried over from the previous response. It downloads that URL through
 * Globals.DownloadPage, splits the body on "&&&" and deserializes each chunk as JSON. HTML found
 * in a chunk's centerBelowPlus data is parsed with AngleSharp, and each list item that has an
 * identifier and a non-sponsored title becomes a Product, optionally enriched through
 * ProductDetail. The loop advances _page after each download and ends on the limit, on a page
 * without results HTML, on an empty item list, or once isStop is set.
 */
using AngleSharp;
using AngleSharp.Html.Dom;
using AngleSharp.Html.Parser;
using HtmlAgilityPack;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace VelriTo
{
    public class ProductAjaxSearch
    {
        #region Fields

        /// <summary>
        /// Query id from the latest response's trackingInfo; while it is zero, no qid parameter is
        /// sent.
        /// </summary>
        long _QID;
        string _keyword;
        /// <summary>
        /// Next page to request. It is incremented on the instance, so a later enumeration of the
        /// same object resumes from the page after the last one downloaded.
        /// </summary>
        int _page;
        /// <summary>
        /// "0" means no category: the fromHash rh then uses "i:aps", otherwise "n:" plus this
        /// value.
        /// </summary>
        string _node;        
        Region _region;
        Modes _mode;
        /// <summary>
        /// Copied into both Category and NodeName of every yielded product.
        /// </summary>
        string _nodeName;
        /// <summary>
        /// When true, each accepted product costs one extra ProductDetail request.
        /// </summary>
        bool _extractMore;
        /// <summary>
        /// Checked before every chunk and every item, and never reset, so once set it also ends
        /// later enumerations of this instance.
        /// </summary>
        bool isStop = false;
        /// <summary>
        /// Upper bound on the number of products yielded across all pages of one enumeration.
        /// </summary>
        int _limit;
        bool _useProxy;

        #endregion

        #region Constructor
        /// <summary>
        /// Only stores settings; no request is made until SearchProductAjax is enumerated.
        /// </summary>
        public ProductAjaxSearch(string keyword, int page = 1, string node = "0", Region region = Region.US, Modes mode = Modes.BestSeller, string nodeName = "", bool ExtractMore = false, int limit = 100, bool useProxy = false)
        {
            _keyword = keyword;
            _page = page;
            _node = node;
            _region = region;
            _mode = mode;
            _nodeName = nodeName;
            _extractMore = ExtractMore;
            _limit = limit;
            _useProxy = false;
        }
        #endregion

        #region Private Methods

        void Stop()
        {
            isStop = true;
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Iterator method, so each download happens lazily as the caller pulls items; Count tracks
        /// products yielded so far across pages.
        /// </summary>
        public IEnumerable<Product> SearchProductAjax()
        {
            int Count = 0;
            while (true)
            {
                #region URL

                string keyword = _keyword;
                long QID = _QID;
                int page = _page;
                string requestUrl = string.Empty;
                // For example, _node "1234" turns this into "n:1234" inside the fromHash part; the
                // main rh always stays "i:aps" plus the keyword.
                string node = "i:aps";
                if (_node != "0")
                {
                    node = "n:" + _node;
                }
                // The four region templates differ only in domain; the keyword is inserted
                // unescaped, and any other region leaves requestUrl empty.
                switch (_region)
                {
                    case Region.US:
                        requestUrl = string.Format("https://www.amazon.com/mn/search/ajax/ref=sr_pg_{0}?rh=i:aps,k:{1}&page={2}&keywords={3}&ie=UTF8&fromHash=/ref=sr_pg_3?rh={4},k:{5}&page={6}&keywords={7}&ie=UTF8&section=BTF&fromApp=gp/search&fromPage=results&fromPageConstruction=auisearch&version=2&atfLayout=list", page, keyword, page, keyword, node, keyword, page, keyword);
                        break;
                    case Region.UK:
                        requestUrl = string.Format("https://www.amazon.co.uk/mn/search/ajax/ref=sr_pg_{0}?rh=i:aps,k:{1}&page={2}&keywords={3}&ie=UTF8&fromHash=/ref=sr_pg_3?rh={4},k:{5}&page={6}&keywords={7}&ie=UTF8&section=BTF&fromApp=gp/search&fromPage=results&fromPageConstruction=auisearch&version=2&atfLayout=list", page, keyword, page, keyword, node, keyword, page, keyword);
                        break;
                    case Region.IN:
                        requestUrl = string.Format("https://www.amazon.in/mn/search/ajax/ref=sr_pg_{0}?rh=i:aps,k:{1}&page={2}&keywords={3}&ie=UTF8&fromHash=/ref=sr_pg_3?rh={4},k:{5}&page={6}&keywords={7}&ie=UTF8&section=BTF&fromApp=gp/search&fromPage=results&fromPageConstruction=auisearch&version=2&atfLayout=list", page, keyword, page, keyword, node, keyword, page, keyword);
                        break;
                    case Region.AU:
                        requestUrl = string.Format("https://www.amazon.com.au/mn/search/ajax/ref=sr_pg_{0}?rh=i:aps,k:{1}&page={2}&keywords={3}&ie=UTF8&fromHash=/ref=sr_pg_3?rh={4},k:{5}&page={6}&keywords={7}&ie=UTF8&section=BTF&fromApp=gp/search&fromPage=results&fromPageConstruction=auisearch&version=2&atfLayout=list", page, keyword, page, keyword, node, keyword, page, keyword);
                        break;
                    default:
                        break;
                }

                // Each mode maps to one sort key; other modes add no sort parameter.
                switch (_mode)
                {
                    case Modes.BestSeller:
                        requestUrl +="&sort=relevanceblender";
                        break;
                    case Modes.NewReleases:
                        requestUrl+="&sort=date-desc-rank";                            
                        break;
                    case Modes.MoversnShakers:
                        requestUrl+="&sort=review-rank";                            
                        break;
                    default:
                        break;
                }
                // After the first response supplies a qid, every following page request carries
                // it.
                if (QID != 0)
                {
                    requestUrl += "&qid=" + QID;
                }
                // Added whenever _node is non-empty, so the default "0" still sends rnid=0.
                if (!string.IsNullOrEmpty(_node))
                {
                    requestUrl += "&rnid=" + _node;
                }
                #endregion

                StringBuilder b = Globals.DownloadPage(requestUrl, InstaRequestType.Search, "normal");

                // The response body holds several JSON objects separated by "&&&"; empty pieces
                // are dropped before parsing.
                string[] aSplitReq = b.ToString().Split(new string[] { "&&&" }, StringSplitOptions.RemoveEmptyEntries);
                // Set when any chunk on this page carries results HTML; a page with none ends the
                // search.
                bool hasResults = false;

                foreach (string strReqResponse in aSplitReq)
                {

                    if (isStop)
                    {
                        yield break;
                    }

                    // Parsed as dynamic, so missing members become null through the ?. chain
                    // instead of throwing.
                    dynamic jsonResponce = JsonConvert.DeserializeObject(strReqResponse);

                    var qid = jsonResponce?.trackingInfo?.qid?.ToString();
                    if (qid != null)
                    {
                        // Saved on the instance so the next loop iteration appends it to the URL.
                        _QID = Convert.ToInt32(qid);
                    }

                    var resultsHtml = jsonResponce?.centerBelowPlus?.data?.value?.ToString();
                    if (resultsHtml != null)
                    {
                        hasResults = true;
                        HtmlParser parser = new HtmlParser();

                        IHtmlDocument document = parser.ParseDocument((string)resultsHtml);

                        // Product entries are the li elements under #btfResults; an empty list
                        // sets isStop and ends the search.
                        var products = document.QuerySelectorAll("#btfResults ul li");

                        if (products.Length == 0)
                        {
                            isStop = true;
                            yield break;
                        }
                        
                        foreach (var item  in products)
                        {
                            if (isStop)
                            {
                                yield break;
                            }
                            Product objProduct = new Product();
                            // Items without data-asin are skipped and do not count toward the
                            // limit or rank.
                            objProduct.ASIN = item.Attributes["data-asin"]?.Value;

                            if (string.IsNullOrEmpty(objProduct.ASIN))
                            {
                                continue;
                            }

                            objProduct.Category = _nodeName;
                            objProduct.NodeName = _nodeName;
                            // Fields this search cannot fill are marked "not-extracted";
                            // MainCategory may later be replaced by the detail lookup.
                            objProduct.MainRank = "not-extracted";
                            objProduct.MainCategory = "not-extracted";

                            objProduct.Title = item.QuerySelector(".s-access-title")?.TextContent;

                            if (string.IsNullOrEmpty(objProduct.Title))
                            {
                                continue;
                            }

                            // Titles containing "[sponsor" or "[Sponsor" are treated as ads and
                            // skipped.
                            if (objProduct.Title.Contains("[sponsor") || objProduct.Title.Contains("[Sponsor"))
                            {
                                continue;
                            }

                            string salePrice = "";
                            string rating;
                            string reviews;

                            // US takes the first .a-offscreen text that is non-empty after
                            // removing "$", e.g. "$19.99" gives "19.99"; UK does the same with
                            // .a-color-price, removing "£" and trimming. If elements exist but all
                            // are empty the price is "not-extracted"; if none exist, or the region
                            // is neither US nor UK, it stays "".
                            switch (_region)
                            {
                                case Region.US:
                                    foreach (var x in item.QuerySelectorAll(".a-offscreen"))
                                    {                                            
                                        salePrice = x?.TextContent.Replace("$", "");
                                        if (salePrice != null && salePrice.Length > 0)
                                        {
                                            break;
                                        }
                                        else
                                        {
                                            salePrice = "not-extracted";
                                        }
                                    }
                                    objProduct.Region = Region.US;
                                    break;                                    
                                case Region.UK:
                                    foreach (var x in item.QuerySelectorAll(".a-color-price"))
                                    {
                                        salePrice = x.TextContent.Replace("£", "")?.Trim();
                                        if (salePrice != null && salePrice.Length>0)
                                        {
                                            break;
                                        }
                                        else
                                        {
                                            salePrice= "not-extracted";
                                        }
                                    }
                                    objProduct.Region = Region.UK;
                                    break;                                    
                                default:                                    
                                    break;
                            }

                            objProduct.SalePrice = salePrice;

                            // Position among yielded products across pages, e.g. the third product
                            // yielded gets 3, unless the detail lookup replaces it.
                            objProduct.Rank = Count + 1;

                            // Text such as "4.5 out of 5 stars" is split on "out" and the trimmed
                            // first piece "4.5" is parsed with the invariant culture.
                            rating = item.QuerySelector(".a-icon-star .a-icon-alt")?.TextContent;

                            if (!string.IsNullOrEmpty(rating))
                            {
                                var rArray = rating.Split(new string[] { "out" }, StringSplitOptions.RemoveEmptyEntries);
                                rating = rArray.Select(x => x.Trim()).FirstOrDefault();
                                if (!string.IsNullOrEmpty(rating))
                                {
                                    objProduct.Rating = Convert.ToDecimal(rating, CultureInfo.InvariantCulture);
                                }
                            }

                            // The review count is read from the element after the span named with
                            // the ASIN; commas are stripped, so "1,234" becomes 1234.
                            reviews = item.QuerySelector("span[name='" + objProduct.ASIN + "']")?.NextElementSibling?.TextContent;                               

                            if (!string.IsNullOrEmpty(reviews))
                            {
                                reviews = reviews.Replace(",","");
                                objProduct.Reviews = Convert.ToInt32(reviews);
                            }
                    
                            objProduct.Weight = "not-extracted";
                            objProduct.ShipBy = "not-extracted";

                            // Site is set only for US and UK; other regions leave it unset.
                            switch (_region)
                            {
                                case Region.US:
                                    objProduct.Site = "amazon.com";
                                    break;
                                
                                case Region.UK:
                                    objProduct.Site = "amazon.co.uk";
                                    break;                                    
                                default:
                                    break;
                            }
                            objProduct.TotalOffer = "not-extracted";
                            objProduct.Dimensions = "not-extracted";
                            objProduct.FBASize = "not-extracted";
                            objProduct.Opportunites = "not-extracted";
                            // The detail rank replaces the positional rank only when it parses as
                            // an int; MainCategory is overwritten even when the detail value is
                            // null.
                            if (_extractMore)
                            {
                                var detail = new ProductDetail(objProduct.ASIN, _region).GetProductDetail();
                                if (detail.ShipBy != null)
                                {
                                    objProduct.ShipBy = detail.ShipBy;
                                }
                                if (detail.Rank != null)
                                {
                                    int rank = 0;
                                    if (int.TryParse(detail.Rank, out rank))
                                    {
                                        objProduct.Rank = rank;
                                    }
                                }
                                if (!string.IsNullOrEmpty(detail.ShipBy))
                                {
                                    objProduct.ShipBy = detail.ShipBy;
                                }
                                objProduct.MainCategory = detail.MainCategory;
                            }                           


                            // Checked after the product is built but before yielding, so with a
                            // limit of 100 exactly 100 products are returned and the 101st is
                            // discarded.
                            if (Count >=_limit)
                            {
                               yield break;
                            }
                            Count++;
                            yield return objProduct;
                        }
                    }
                }
                // Advanced only after every chunk of this page has been processed.
                _page++;

                // Without a limit hit or an empty page the loop requests the next page with the
                // updated page number and qid.
                if (Count >= _limit || !hasResults)
                {
                    yield break;
                }
            }
        }

        #endregion
    }
}
