/*
 * Copies rows the user has picked in an HTML product table to the Windows clipboard as CSV text,
 * and converts dimension and weight strings between units. Each copy method parses the whole page
 * HTML with AngleSharp and selects rows marked selected or context-menu-active. It writes fields
 * through CsvHelper into a MemoryStream, rewinds the stream and reads it back as one string. The
 * link variants build each URL from one cell of the row through the private region switches.
 * WeightConversion reads a unit and the first number from a single text, and its static
 * ConvertSelected runs every weight from Globals.GetWeight through that path and back into
 * Globals.Main.SetWeight.
 */
using AngleSharp.Dom;
using AngleSharp.Html.Parser;
using CsvHelper;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace VelriTo.Models.RightClick
{
    /// <summary>
    /// Holds no state: every method takes the full page HTML and parses it again, so nothing about
    /// the selection is kept between calls.
    /// </summary>
    public static class Copy
    {
        /// <summary>
        /// Copies every cell of each chosen row as one CSV record per row, with cells in document
        /// order. Example: a row with cells "1" and " Widget\r\n " becomes the record 1,Widget
        /// followed by a line break.
        /// </summary>
        public static void CopySelectedItem(string html)
        {

            var parser = new HtmlParser();
            var document = parser.ParseDocument(html);
            // Matches rows with class selected or context-menu-active inside the #tbprodbody
            // element of a table. Matches come back in document order, and a row with both classes
            // is listed once.
            var listItems = document.QuerySelectorAll("table #tbprodbody .selected, table #tbprodbody .context-menu-active");
            // When nothing matches, the clipboard is left as it was.
            if (listItems.Length == 0)
            {
                return;
            }
            using (var stream = new MemoryStream())
            {

                // The reader and the writer share one MemoryStream. The writer fills it, and the
                // reader, which has read nothing yet, takes its content after the rewind below.
                using (var reader = new StreamReader(stream))

                using (var writer = new StreamWriter(stream))

                using (var csv = new CsvWriter(writer))

                {

                    foreach (var listItem in listItems)

                    {

                        var items = listItem.QuerySelectorAll("td");
                        foreach (var item in items)
                        {
                            var text = item.TextContent;
                            // Line breaks are removed rather than replaced by spaces, so
                            // "Red\nBox" becomes "RedBox". An empty cell skips the cleanup but
                            // still writes an empty field, so columns stay aligned.
                            if (!string.IsNullOrEmpty(text))
                            {
                                text = text.Replace("\r", string.Empty);
                                text = text.Replace("\n", string.Empty);
                                text = text.Trim();
                            }
                            // CsvHelper quotes a field that holds a comma or a quote, so such cell
                            // text stays in one column.
                            csv.WriteField(text);
                        }

                        csv.NextRecord();

                    }


                    // Without this flush the StreamWriter may still hold text in its buffer, and
                    // the reader would see a short or empty stream.
                    writer.Flush();

                    // The writes left the position at the end, so without the rewind ReadToEnd
                    // would return nothing.
                    stream.Position = 0;

                    string csvText = reader.ReadToEnd();
                    // Clipboard.SetText throws on null or empty text, so an empty result leaves
                    // the clipboard unchanged. The call also needs an STA thread.
                    if (!string.IsNullOrEmpty(csvText))
                    {
                        Clipboard.SetText(csvText);
                    }
                }
            }
        }

        /// <summary>
        /// Appends the cell text unchanged to the product page path. Only Region.UK gets its own
        /// host; US, IN, AU and FR all take the same host.
        /// </summary>
        private static string GetProductLink(string productCode, Region region)
        {
            switch (region)
            {
                case Region.US: { return "http://www.amazon.com/dp/" + productCode; }
                case Region.UK: {return "http://www.amazon.co.uk/dp/" + productCode;}
                default: { return "http://www.amazon.com/dp/" + productCode;}
            }
        }

        /// <summary>
        /// Picks the host the same way as GetProductLink but uses the review path.
        /// </summary>
        private static string GetProductReviewLink(string productCode, Region region)
        {
            switch (region)
            {
                case Region.US: { return "http://www.amazon.com/product-reviews/" + productCode; }
                case Region.UK: { return "http://www.amazon.co.uk/product-reviews/" + productCode; }
                default: { return "http://www.amazon.com/product-reviews/" + productCode; }
            }
        }
        /// <summary>
        /// Writes one link per chosen row, each as its own record, so the clipboard receives one
        /// link per line.
        /// </summary>
        public static void CopySelectedProductLink(string html, Region reg)
        {

            var parser = new HtmlParser();
            var document = parser.ParseDocument(html);
            // td.rankid + td + td is the cell two siblings after the rankid cell. The second
            // alternative takes a context-menu-active row in any table, not only rows under
            // #tbprodbody.
            var listItems = document.QuerySelectorAll("table #tbprodbody .selected td.rankid + td + td, table .context-menu-active td.rankid + td + td");
            if (listItems.Length == 0)
            {
                return;
            }
            using (var stream = new MemoryStream())
            {

                using (var reader = new StreamReader(stream))

                using (var writer = new StreamWriter(stream))

                using (var csv = new CsvWriter(writer))

                {

                    foreach (var listItem in listItems)

                    {
                        var text = listItem.TextContent;
                        string code = GetProductLink(text, reg);
                        csv.WriteField(code);
                        csv.NextRecord();
                    }


                    writer.Flush();

                    stream.Position = 0;

                    string csvText = reader.ReadToEnd();
                    if (!string.IsNullOrEmpty(csvText))
                    {
                        Clipboard.SetText(csvText);
                    }
                }
            }
        }
        /// <summary>
        /// Works like CopySelectedProductLink but builds review links through GetProductReviewLink.
        /// </summary>
        public static void CopySelectedProductReviewLink(string html, Region reg)
        {

            var parser = new HtmlParser();
            var document = parser.ParseDocument(html);
            var listItems = document.QuerySelectorAll("table #tbprodbody .selected td.rankid + td + td, table .context-menu-active td.rankid + td + td");
            if (listItems.Length == 0)
            {
                return;
            }
            using (var stream = new MemoryStream())
            {

                using (var reader = new StreamReader(stream))

                using (var writer = new StreamWriter(stream))

                using (var csv = new CsvWriter(writer))

                {

                    foreach (var listItem in listItems)

                    {
                        var text = listItem.TextContent;
                        string code = GetProductReviewLink(text, reg);
                        csv.WriteField(code);
                        csv.NextRecord();
                    }


                    writer.Flush();

                    stream.Position = 0;

                    string csvText = reader.ReadToEnd();
                    if (!string.IsNullOrEmpty(csvText))
                    {
                        Clipboard.SetText(csvText);
                    }
                }
            }
        }
        
        /// <summary>
        /// Copies the trimmed cell of each chosen row, one per line. There is no early return on
        /// zero matches, so the loop writes nothing and the empty-text check below keeps the
        /// clipboard untouched.
        /// </summary>
        public static void CopySelectedASIN(string html)
        {

            var parser = new HtmlParser();
            var document = parser.ParseDocument(html);
            var listItems = document.QuerySelectorAll("table #tbprodbody .selected td.rankid + td + td, table .context-menu-active td.rankid + td + td");
            using (var stream = new MemoryStream())
            {

                using (var reader = new StreamReader(stream))

                using (var writer = new StreamWriter(stream))

                using (var csv = new CsvWriter(writer))

                {

                    foreach (var listItem in listItems)

                    {
                        var text = listItem.TextContent.Trim();
                        csv.WriteField(text);
                        csv.NextRecord();
                    }

                    writer.Flush();

                    stream.Position = 0;

                    string csvText = reader.ReadToEnd();
                    if (!string.IsNullOrEmpty(csvText))
                    {
                        Clipboard.SetText(csvText);
                    }
                }
            }
        }
    }

    public enum DimensionType
    {
        Inch,
        Cm
    }

    /// <summary>
    /// Holds one dimension string and a target unit. Convert does all the work and changes neither
    /// field.
    /// </summary>
    public class DimensionConverter
    {
        private DimensionType result;
        private string text;

        public DimensionConverter(string text, DimensionType result)
        {
            this.text = text;
            this.result = result;
        }
        public string Convert()
        {
            // Each factor converts a value given in the key's unit: 2.54 turns inches into
            // centimetres, and 0.393701 turns centimetres into inches.
            var d = new Dictionary<string, decimal>()
            {
                { "inches", 2.54m},
                { "cm", 0.393701m}
            };



            // Text that already names the target unit comes back untouched. This test is
            // case-sensitive, unlike the unit search below.
            if ((result == DimensionType.Cm && text.Contains("cm")) ||
                (result == DimensionType.Inch && text.Contains("inches")))
            {
                return text;
            }
            // Splitting on x and both unit names leaves only the number pieces, so "10 x 5 inches"
            // gives "10 " and " 5 ". decimal.TryParse accepts the surrounding spaces, and a piece
            // it can't parse becomes 0.
            var splitext = text.Split(new[] { "x", "inches", "cm" }, StringSplitOptions.RemoveEmptyEntries);
            var r = new List<string>();
            // Each unit name found in the text, ignoring case, converts every piece with its
            // factor. After the early return, text in lowercase can match only the unit other than
            // the target.
            foreach (var unit in d)
            {
                if (text.IndexOf(unit.Key, StringComparison.CurrentCultureIgnoreCase) != -1)
                {
                    foreach (var sp in splitext)
                    {
                        decimal n;
                        decimal.TryParse(sp, out n);
                        decimal converted = n * unit.Value;
                        r.Add(converted.ToString());
                    }
                }
            }
            // Example: "10 x 5 inches" converted to Cm gives 25.40 and 12.70, joined as "25.40 x
            // 12.70 cm", because decimal keeps the two places of 2.54. If neither unit name is
            // found, r stays empty and the result is only a space and the unit name.
            return string.Join(" x ", r) + " " + (result == DimensionType.Inch ? "inches" : "cm");
        }
    }


    public enum WeightType
    {
        KiloGrams,
        Gram,
        Pounds,
        Ounce,
        NotSpecified
    }

    /// <summary>
    /// An instance converts one weight string to the target type. The static methods below apply
    /// that conversion to every weight in a page.
    /// </summary>
    public class WeightConversion
    {
        private WeightType result;
        private string text;

        public WeightConversion(string text, WeightType result)
        {
            this.text = text;
            this.result = result;
        }
        
        /// <summary>
        /// Returns the type of the first key found anywhere in the text, ignoring case and going
        /// through the dictionary in enumeration order. The long names are added before the short
        /// forms. Text with none of the keys gives NotSpecified.
        /// </summary>
        private WeightType GetWT(string text)
        {
            var d = new Dictionary<string, WeightType>();
            d.Add("Pounds", WeightType.Pounds);
            d.Add("Kilogram", WeightType.KiloGrams);
            d.Add("Ounce", WeightType.Ounce);
            d.Add("kg", WeightType.KiloGrams);
            d.Add("lb", WeightType.Pounds);
            d.Add("oz", WeightType.Ounce);
            d.Add("g", WeightType.Gram);
            foreach (var p in d)
            {
                if (text.IndexOf(p.Key, StringComparison.CurrentCultureIgnoreCase) != -1)
                {
                    return p.Value;
                }
            }
            return WeightType.NotSpecified;
        }

        /// <summary>
        /// Example: "2.5 lb" with target Gram matches no long name, but "lb" matches, so the source
        /// is Pounds. The first token parses to 2.5, and 2.5 × 453.592 gives 1133.9800.
        /// </summary>
        public decimal Convert()
        {
            var wt = GetWT(text);
            var weight = GetNumber(text);
            // When no unit is recognised, the parsed number comes back without conversion.
            if (wt == WeightType.NotSpecified)
            {
                return weight;
            }

            switch (wt)
            {
                case WeightType.Pounds: 
                    {
                        switch (result)
                        {
                            case WeightType.Pounds: { return weight; }
                            case WeightType.KiloGrams: { return weight * 0.453592m; }
                            case WeightType.Gram: { return weight * 453.592m; }
                            case WeightType.Ounce: { return weight * 16; }
                        }
                        break;
                    }
                case WeightType.Gram:
                    {
                        switch (result)
                        {
                            case WeightType.KiloGrams: { return weight * 0.001m; }
                            case WeightType.Gram: { return weight; }
                            case WeightType.Ounce: { return weight * 0.035274m; }
                            case WeightType.Pounds: { return weight * 0.00220462m; }
                        }
                        break;
                    }
                case WeightType.KiloGrams:
                    {
                        switch (result)
                        {
                            case WeightType.Pounds: { return weight * 2.20462m; }
                            case WeightType.Gram: { return weight * 1000; }
                            case WeightType.KiloGrams: { return weight; }
                            case WeightType.Ounce: { return weight * 35.274m; }
                        }
                        break;
                    }
                case WeightType.Ounce:
                    {
                        switch (result)
                        {
                            case WeightType.Ounce: { return weight; }
                            case WeightType.Gram: { return weight * 28.3495m; }
                            case WeightType.KiloGrams: { return weight * 0.0283495m; }
                            case WeightType.Pounds: { return weight * 0.0625m; }
                        }
                        break;
                    }
            }
            // A target with no case in the inner switch, such as NotSpecified, breaks out and
            // reaches this return of the unconverted number.
            return weight;
        }

        /// <summary>
        /// Parses only the first space-separated token, using the current culture. Empty text or a
        /// token that fails to parse gives 0, so both "lb 2" and "2.5lb" yield 0.
        /// </summary>
        private static decimal GetNumber(string text)
        {
            decimal n = 0;
            var split = text.Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries);
            if (split.Any())
            {
                decimal.TryParse(split.First(), out n);
            }
            return n;
        }

        /// <summary>
        /// Each wrapper fixes the target type and the label written after the number. The label is
        /// fixed text, not the enum member's name.
        /// </summary>
        public static void ConvertToPounds(string html)
        {
            ConvertSelected(html, WeightType.Pounds, "Pounds");
        }

        public static void ConvertToGrams(string html)
        {
            ConvertSelected(html, WeightType.Gram, "Grams");
        }

        public static void ConvertToKiloGrams(string html)
        {
            ConvertSelected(html, WeightType.KiloGrams, "Kilograms");
        }

        public static void ConvertToOunce(string html)
        {
            ConvertSelected(html, WeightType.Ounce, "Ounces");
        }

        /// <summary>
        /// Entries whose value has no digit are skipped and not overwritten. Each remaining value
        /// is converted and written back under its key, formatted with "0.##" to at most two
        /// decimals, so 1133.9800 becomes "1133.98 Grams" and 2.000 becomes "2 Grams".
        /// </summary>
        private static void ConvertSelected(string html, WeightType type, string unit)
        {
            foreach (var weight in Globals.GetWeight(html).Where(x => x.Value.Any(char.IsDigit)))
            {
                Globals.Main.SetWeight(weight.Key, new WeightConversion(weight.Value, type).Convert().ToString("0.##") + " " + unit);
            }
        }
    }
}
