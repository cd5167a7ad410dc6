/*
 * Runs a paged keyword product search against a regional shopping site's AJAX results endpoint and
 * streams the matching products lazily. The constructor stores the query and filters in fields.
 * SearchProductAjax builds one URL per page, downloads it through Globals.DownloadPage, splits the
 * reply into JSON chunks, parses the embedded result HTML with AngleSharp and turns each list item
 * into a Product. Each product must pass FilterByPrice and FilterByRating before it is yielded.
 * The page number and the query id taken from replies live in fields, so the search state advances
 * as pages are read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json;
using System.Windows.Forms;
using AngleSharp.Html.Dom;
using AngleSharp.Html.Parser;

namespace VelriTo
{
    public class ProductSearchAdvanced
    {

        /// <summary>
        /// Query id read from trackingInfo.qid in a reply. While it is 0 no qid parameter is sent;
        /// after that every later page URL carries the last value seen.
        /// </summary>
        long _QID = 0;
        string _keyword = string.Empty; 
        /// <summary>
        /// Next page to request. SearchProductAjax increments it after each page and nothing resets
        /// it between enumerations.
        /// </summary>
        int _page = 1;  
        /// <summary>
        /// Category node id. "0" means no node, which keeps the i:aps alias in the fromHash part of
        /// the URL.
        /// </summary>
        string _node = "0";
        Region _region = Region.US;
        SearchMode _mode = SearchMode.Relevance;
        string _nodeName = string.Empty;
        bool _extractMore = false;
        /// <summary>
        /// Checked before every JSON chunk and every result item. Once it is set, enumeration ends,
        /// and nothing clears it.
        /// </summary>
        bool isStop = false;
        /// <summary>
        /// Maximum number of products yielded, counted after filtering.
        /// </summary>
        int _limit = 100;
        bool _useProxy = false;
        /// <summary>
        /// Optional price bounds, held by reference. FilterByPrice rewrites zero bounds on this
        /// object in place.
        /// </summary>
        PriceRange _priceRange ;

        Rating _rating;
        Discount _discount;
      


        /// <summary>
        /// Only stores the arguments; no request is made until SearchProductAjax is enumerated. The
        /// defaults give an unfiltered relevance search that starts at page 1 and stops after 100
        /// products.
        /// </summary>
        public ProductSearchAdvanced(string keyword, int page = 1, string node = "0", Region region = Region.US, SearchMode mode = SearchMode.Relevance,string nodeName="",bool ExtractMore=false,int limit=100, bool useProxy = false, PriceRange priceRange = null,Rating rating = Rating.All,Discount discount = Discount.All)
        {
            this._keyword = keyword;
            this._page = page;
            this._node = node;
            this._region = region;
            this._mode = mode;
            this._nodeName = nodeName;
            this._extractMore = ExtractMore;
            this._limit = limit;
            _useProxy = false;
            this._priceRange = priceRange;
            this._rating = rating;
            this._discount = discount;

        }

        /// <summary>
        /// Sets the flag that SearchProductAjax checks, so a running enumeration ends at its next
        /// check.
        /// </summary>
        private void Stop()
        {
            isStop = true;
        }

        /// <summary>
        /// Downloads pages on demand: each MoveNext runs until the next product that passes both
        /// filters, fetching further pages as needed. It stops when a page has no result items,
        /// when the limit is reached, or when isStop is set.
        /// </summary>
        public IEnumerable<Product> SearchProductAjax()
        {



            // Counts products already yielded across all pages. It also supplies Rank and enforces
            // _limit.
            int index = 0;

            while (true)
            {


                string keyword = _keyword;
                long _qid = _QID;
                int page = _page;
                // Counts every result item on this page, including items skipped later, so a page
                // holding only sponsored or filtered items still lets the loop continue.
                int pageCount = 0;
                
                string RNID = "i:aps";
                // Example: _node "123" gives n:123, while the default "0" keeps i:aps.
                if (_node != "0")
                {
                    RNID = $"n:{_node}";
                }
                string url = string.Empty;
                // Any region other than US or UK leaves url empty.
                switch (_region)
                {
                    case Region.US:
                        url = string.Format(@"https://www.amazon.com/mn/search/ajax/ref=sr_pg_{0}?rh=i:aps,k:{1}&page={2}&keywords={3}&ie=UTF8&fromHash=/ref=sr_pg_3?rh={4},k:{5}&page={6}&keywords={7}&ie=UTF8&section=BTF&fromApp=gp/search&fromPage=results&fromPageConstruction=auisearch&version=2&atfLayout=list", page, keyword, page, keyword, RNID, keyword, page, keyword);
                        break;
                    case Region.UK:
                        url = string.Format(@"https://www.amazon.co.uk/mn/search/ajax/ref=sr_pg_{0}?rh=i:aps,k:{1}&page={2}&keywords={3}&ie=UTF8&fromHash=/ref=sr_pg_3?rh={4},k:{5}&page={6}&keywords={7}&ie=UTF8&section=BTF&fromApp=gp/search&fromPage=results&fromPageConstruction=auisearch&version=2&atfLayout=list", page, keyword, page, keyword, RNID, keyword, page, keyword);
                        break;
                }

               

                // Featured and Relevance map to the same sort value. Any other mode adds no sort
                // parameter.
                if (_mode == SearchMode.Relevance)
                {
                    url = url + "&sort=relevanceblender";
                }
                else if (_mode == SearchMode.Featured)
                {
                    url = url + "&sort=relevanceblender";
                }
                else if (_mode == SearchMode.PriceLowtoHigh)
                {
                    url = url + "&sort=price-asc-rank";
                }
                else if (_mode == SearchMode.PriceHightoLow)
                {
                    url = url + "&sort=price-desc-rank";
                }
                else if (_mode == SearchMode.AvgCustomerReview)
                {
                    url = url + "&sort=review-rank";
                }
                else if (_mode == SearchMode.NewestArrivals)
                {
                    url = url + "&sort=date-desc-rank";
                }

                if (_qid != 0)
                {
                    url = url + "&qid=" + _qid;
                }
                // The default node also appends rnid=0, because only null or empty is skipped.
                if (!string.IsNullOrEmpty(_node ))
                {
                    url = url + "&rnid=" + _node;
                }



                // One request per page. The reply is a sequence of JSON objects separated by
                // "&&&".
                string responseText = Globals.DownloadPage(url, InstaRequestType.Detail, "normal").ToString();

                var rows = responseText.Split(new[] { "&&&" }, StringSplitOptions.RemoveEmptyEntries);

              
                foreach (var row in rows)
                {
                    if (isStop)
                        yield break;



                    // Each chunk is parsed dynamically. Only chunks that carry trackingInfo.qid or
                    // centerBelowPlus.data.value are used; any other chunk falls through both null
                    // checks.
                    dynamic json = Newtonsoft.Json.JsonConvert.DeserializeObject(row);
                    var qid = json?.trackingInfo?.qid?.ToString();
                    if (qid != null)
                    {
                        _QID = Convert.ToInt32(qid);
                    }
                    var resultsHtml = json?.centerBelowPlus?.data?.value?.ToString();

                    if (resultsHtml != null)
                    {
                        var parser = new HtmlParser();

                        IHtmlDocument doc = parser.ParseDocument((string)resultsHtml);

                        // Each li under #btfResults is one candidate product.
                        var items = doc.QuerySelectorAll("#btfResults ul li");
                        pageCount += items.Length;
                        foreach (var item in items)
                        {

                            if (isStop)
                                yield break;

                            Product product = new Product();
                            product.ASIN = item.Attributes["data-asin"]?.Value;

                            // Items without an ASIN or a title are skipped but still count toward
                            // pageCount.
                            if (string.IsNullOrEmpty(product.ASIN)) continue;

                            product.Category = _nodeName;
                            product.NodeName = _nodeName;
                            product.MainRank = "not-extracted";
                            product.MainCategory = "not-extracted";
                          
                            
                            product.Title = item.QuerySelector(".s-access-title")?.TextContent;
                            if (string.IsNullOrEmpty(product.Title)) continue;

                            // Titles tagged as sponsored are dropped.
                            if (product.Title.Contains("[sponsor") || product.Title.Contains("[Sponsor") ) continue;
                           
                            //salePrice                            
                            string salePrice = "";
                            // The price is the text of the first matching element that is
                            // non-empty once the currency sign is removed. If every element is
                            // empty, the value ends as "not-extracted"; if there are no elements,
                            // it stays empty.
                            switch (_region)
                            {
                                case Region.US:
                                    var elements = item.QuerySelectorAll(".a-offscreen");

                                    foreach (var element in elements)
                                    {
                                        salePrice = element?.TextContent.Replace("$", "");
                                        if (salePrice != null && salePrice.Length > 0) break;
                                        salePrice = "not-extracted";
                                    }
                                    product.Region = Region.US;
                                    break;
                                case Region.UK:
                                    var elementsUK = item.QuerySelectorAll(".a-color-price");
                                    foreach (var element in elementsUK)
                                    {
                                        // UK text is also trimmed, which the US path does not do.
                                        salePrice = element.TextContent.Replace("£", "")?.Trim();
                                        if (salePrice != null && salePrice.Length > 0) break;
                                        salePrice = "not-extracted";
                                    }
                                 
                                    product.Region = Region.UK;
                                    break;
                            }
                            
                            product.SalePrice = salePrice;

                            // Rank is set before filtering, but index only advances on yield, so
                            // ranks run 1, 2, 3 over the yielded products only.
                            product.Rank = index + 1;

                            string rating = item.QuerySelector(".a-icon-star .a-icon-alt")?.TextContent;
                            if (!string.IsNullOrEmpty(rating))
                            {
                                // Example: "4.5 out of 5 stars" splits to "4.5 ", which trims to
                                // 4.5. It is parsed with the invariant culture, so the dot is
                                // always the decimal separator.
                                var rating_values = rating.Split(new[] { "out" }, StringSplitOptions.RemoveEmptyEntries).Select(x => x.Trim()).FirstOrDefault();
                                if (!string.IsNullOrEmpty(rating_values))
                                {
                                    product.Rating = Convert.ToDecimal(rating_values, CultureInfo.InvariantCulture);
                                }

                            }
                            //reviews count
                            string reviewsCt = item.QuerySelector($"span[name='{product.ASIN}']")?.NextElementSibling?.TextContent;
                            // The review count is the text of the element that follows the span
                            // named with the ASIN. Commas are removed first, so "1,234" converts
                            // to 1234.
                            if (!string.IsNullOrEmpty(reviewsCt))
                            {
                                reviewsCt = reviewsCt.Replace(",", "");
                                product.Reviews = Convert.ToInt32(reviewsCt);
                            }

                            // Fields that search results do not provide are filled with the
                            // "not-extracted" marker.
                            product.Weight = "not-extracted";
                            product.ShipBy = "not-extracted";



                            if (_region == Region.US)
                            {
                                product.Site = "amazon.com";
                            }
                            else if (_region == Region.UK)
                            {
                                product.Site = "amazon.co.uk";
                            }

                            product.TotalOffer = "not-extracted";
                            product.Dimensions = "not-extracted";
                            product.FBASize = "not-extracted";
                            product.Opportunites = "not-extracted";
                            if (FilterByPrice(product) && FilterByRating(product) )
                            {
                                // The limit check comes before the increment. With _limit 100, the
                                // 100th product is yielded and the next passing item ends the
                                // sequence; a limit of 0 yields nothing, though the first page is
                                // still downloaded.
                                if (index >= _limit)
                                {
                                    yield break;
                                }
                                index += 1;
                                yield return product;
                            }
                        }

                    }


                }

                // A page with no result items marks the end of the results.
                if (pageCount == 0)
                {
                    yield break;
                }

                // Advancing the field rather than the local makes the next loop iteration, and any
                // later call, request the following page.
                _page = _page + 1;
                if (index >= _limit)
                {
                    yield break;
                }

            }

        }

        /// <summary>
        /// Keeps a product whose parsed sale price lies strictly between the bounds after zero
        /// bounds have been widened. Missing or unparseable prices pass.
        /// </summary>
        private bool FilterByPrice(Product product )
        {
            bool OK = true;

            if (_priceRange == null)
            {
                return true;
            }

            //转换limited条件
            if (_priceRange.StartPrice > _priceRange.EndPrice)
            {
                OK = true; 
            }
            else if (_priceRange.StartPrice == 0)
            {
                // A zero start becomes decimal.MinValue only when the start does not exceed the
                // end. The change is written to the shared PriceRange, so it stays in effect for
                // later products.
                _priceRange.StartPrice = decimal.MinValue;
            }
            if (_priceRange.EndPrice == 0)
            {
                // A zero end means no upper bound. Example: range 10..0 becomes 10..MaxValue, so a
                // price of 25.00 passes while exactly 10 fails, because both comparisons are
                // strict.
                _priceRange.EndPrice = decimal.MaxValue;
            }

            //是否满足价格返回
            if (product.SalePrice == null || _priceRange == null || (_priceRange.StartPrice == 0 && _priceRange.EndPrice == 0))
            {
                OK = true;
            }
            else
            {
                //获取Convert计算字符串转数字
                Func<string, decimal, bool> CompareByStartPrice = (string salePrice, decimal StartPrice) => {

                    // Text that does not parse, such as "not-extracted" or an empty price, counts
                    // as within the bound.
                    if (!decimal.TryParse(salePrice, out decimal salePriceValues))
                        return true;

                    return salePriceValues  > StartPrice;

                };
                Func<string, decimal, bool> CompareByEndPrice = (string salePrice, decimal endPrice) => {

                    if (!decimal.TryParse(salePrice, out decimal salePriceValues))
                        return true;

                    return  salePriceValues < endPrice ;

                };



                bool aboveStart = CompareByStartPrice(product.SalePrice, _priceRange.StartPrice);
                bool belowEnd = CompareByEndPrice(product.SalePrice, _priceRange.EndPrice);
                // The product is kept only if both bounds hold.
                OK = aboveStart && belowEnd;

            }



            return OK;
        }

        private bool FilterByRating(Product product)
        {

            // Thresholds are inclusive, so Gt4 keeps a rating of exactly 4. A product with no
            // rating element keeps its unset Rating value, and any enum value not listed is
            // rejected.
            switch (_rating)
            {

                case Rating.All:
                    return true;
                case Rating.Gt1:
                    return product.Rating >= 1;
                case Rating.Gt2:
                    return product.Rating >= 2;
                case Rating.Gt3:
                    return product.Rating >= 3;
                case Rating.Gt4:
                    return product.Rating >= 4;
                default:
                    return false;
            }


        }

        /// <summary>
        /// Accepts every product whatever _discount holds.
        /// </summary>
        private bool FilterByDiscount(Product product)
        {
            //无法获取值
            return true;

        }

    }
}
