/*
 * Extension helpers that turn scraped text and UI labels into the program's own values: region,
 * list mode, sort mode, amounts, integers and a rating-based score. The label converters return a
 * default on unknown text instead of throwing, so callers always get a usable enum. Two helpers
 * produce chart page URLs for a list mode: one rewrites the "Best-Sellers" segment of an existing
 * URL, the other builds the path from a category node's search index and id.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace VelriTo
{
    public static class Extensions
    {
        /// <summary>
        /// A plain substring test: any text containing ".com" is US, and everything else is UK,
        /// including a ".co.uk" address.
        /// </summary>
        public static Region ToRegion(this string text)
        {
            if (text.IndexOf(".com") != -1)
            {
                return Region.US;
            }
            return Region.UK;
        }

        /// <summary>
        /// Takes the first numeric run out of a price-like string, e.g. "£12.50" splits into "" and
        /// "12.50", so amt becomes 12.50. It returns true whenever some numeric part exists, and
        /// false only when none does, leaving amt untouched.
        /// </summary>
        public static bool ParseAmount(this string amount, ref decimal amt)
        {
            // Runs of characters other than digits and dots act as separators; a lone "." or a
            // blank piece is dropped, so stray dots do not count as a number.
            var parts = Regex.Split(amount, @"[^0-9\.]+")
                .Where(c => c != "." && c.Trim() != "");
            if (parts.Any())
            {
                // The return value does not reflect this parse: if TryParse fails, amt is set to 0
                // and true is still returned. Parsing uses the current culture.
                decimal.TryParse(parts.First(), out amt);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Scales a 0–5 rating to a percentage, e.g. "4.5" gives 4.5 / 5 * 100 = 90 and returns
        /// "90". A rating that does not parse, or is zero or negative, yields "not-extracted".
        /// </summary>
        public static string OpportunitiesScore(this Detail detail)
        {
            decimal score = 0m;
            decimal rating = 0m;
            // Invariant culture is used so a dot decimal separator parses the same on any machine
            // locale.
            if (decimal.TryParse(detail.Rating, NumberStyles.Number, CultureInfo.InvariantCulture, out rating) && rating > 0)
            {
                decimal ratingScore = rating / 5 * 100;
                score += ratingScore;
            }
            if (score > 0)
            {
                return score.ToString("N0");
            }
            return "not-extracted";
        }

        /// <summary>
        /// Maps a UI label to a list mode; any unrecognised label, including the labels of the
        /// other list modes, falls back to BestSeller.
        /// </summary>
        public static Modes ToMode(this string text)
        {
            switch (text)
            {
                case "Best Sellers":
                    return Modes.BestSeller;
                case "Hot New Releases":
                    return Modes.NewReleases;
                case "Movers And Shakers":
                    return Modes.MoversnShakers;
                default:
                    return Modes.BestSeller;
            }
        }

        /// <summary>
        /// Maps a sort label to a search mode; unknown labels fall back to Relevance.
        /// </summary>
        public static SearchMode ToSearchMode(this string text)
        {
            switch (text)
            {
                case "Relevance":
                    return SearchMode.Relevance;
                case "Featured":
                    return SearchMode.Featured;
                case "Price Low to High":
                    return SearchMode.PriceLowtoHigh;
                case "Price High to Low":
                    return SearchMode.PriceHightoLow;
                case "Avg. Customer Review":
                    return SearchMode.AvgCustomerReview;
                case "Newest Arrivals":
                    return SearchMode.NewestArrivals;
                default:
                    return SearchMode.Relevance;
            }
        }

        /// <summary>
        /// Returns 0 for null, empty or non-integer text, because TryParse sets the out value to 0
        /// on failure.
        /// </summary>
        public static int SafeInt(this string text)
        {
            int value = 0;
            int.TryParse(text, out value);
            return value;
        }

        /// <summary>
        /// Expects a best-seller URL and swaps its "Best-Sellers" segment, in any letter case, for
        /// the segment of the requested list; BestSeller and any unhandled mode return the URL
        /// unchanged.
        /// </summary>
        public static string ToMode(this string url, Modes mode)
        {
            if (mode == Modes.BestSeller)
            {
                return url;
            }
            if (mode == Modes.NewReleases)
            {
                return Regex.Replace(url, "Best-Sellers", "new-releases", RegexOptions.IgnoreCase);
            }
            if (mode == Modes.MoversnShakers)
            {
                return Regex.Replace(url, "Best-Sellers", "movers-and-shakers", RegexOptions.IgnoreCase);
            }
            if (mode == Modes.MostWishedFor)
            {
                return Regex.Replace(url, "Best-Sellers", "most-wished-for", RegexOptions.IgnoreCase);
            }
            if (mode == Modes.MostGifted)
            {
                return Regex.Replace(url, "Best-Sellers", "most-gifted", RegexOptions.IgnoreCase);
            }
            return url;
        }

        /// <summary>
        /// Builds the chart URL from scratch on the UK site for Region.UK and on the US site for
        /// any other region, with the path "/gp/&lt;list&gt;/&lt;search index in lower
        /// case&gt;/&lt;node id&gt;". A null node or an unhandled mode gives an empty string. The
        /// suffixes after the node id differ per mode and are kept as written.
        /// </summary>
        public static string ToModeURL(this DisplayNode node, Modes mode, Region region)
        {
            if (node == null)
            {
                return string.Empty;
            }
            var searchIndex = node.SearchIndex.ToLower();
            var site = region == Region.UK ? "https://www.amazon.co.uk" : "https://www.amazon.com";
            if (mode == Modes.BestSeller)
            {
                return site + "/gp/bestsellers/" + searchIndex + "/" + node.NodeId + "/";
            }
            if (mode == Modes.NewReleases)
            {
                return site + "/gp/new-releases/" + searchIndex + "/" + node.NodeId + "/ref=zg_bsnr_nav_1_fashion";
            }
            if (mode == Modes.MoversnShakers)
            {
                return site + "/gp/movers-and-shakers/" + searchIndex + "/" + node.NodeId;
            }
            if (mode == Modes.MostWishedFor)
            {
                return site + "/gp/most-wished-for/" + searchIndex + "/" + node.NodeId + "/ref=zg_mw_nav_e_1_e";
            }
            if (mode == Modes.MostGifted)
            {
                return site + "/gp/most-gifted/" + searchIndex + "/" + node.NodeId + "/ref=zg_mg_nav_m_1_m";
            }
            return string.Empty;
        }

        /// <summary>
        /// Only "\n" is removed, so "\r" in Windows line endings stays; null and empty both return
        /// an empty string.
        /// </summary>
        public static string RemoveLines(this string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }
            return text.Replace("\n", string.Empty);
        }
    }
}
