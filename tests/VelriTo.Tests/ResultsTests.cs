/*
 * Checks result handling on a fixed list of three products: Globals.FilterData with one filter and
 * with several, WeightConversion with short unit names, and a CSV export read back by
 * Globals.ImportProductCSV. Every call gets a fresh list from Products(), so nothing one call
 * changes can reach another. The filter cases give the expected result as the kept products' ranks
 * joined with spaces, which checks order as well as membership.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using VelriTo.Models.RightClick;
using Xunit;

namespace VelriTo.Tests
{
    public class ResultsTests
    {
        /// <summary>
        /// Product 1's title has a comma and quotes, so the CSV test sees a title that needs
        /// quoting. Product 2 has "not-given" and "not-extracted" where numbers would be, so
        /// filters meet values that don't parse. Products 1 and 3 share the Headphones category.
        /// </summary>
        private static List<Product> Products()
        {
            return new List<Product>
            {
                new Product { Rank = 1, Category = "Headphones", ASIN = "B0TEST0001", MainCategory = "Electronics", Title = "Wireless Headphones, \"Pro\"", MainRank = "#1", SalePrice = "79.99", Rating = 4.6m, Reviews = 1200, Weight = "0.55 Pounds", ShipBy = "Sold and Ship by Amazon.com", Site = "amazon.com", TotalOffer = "12", Dimensions = "7.3 x 6.5 x 3.2 inches", FBASize = "Not-given", Opportunites = "92" },
                new Product { Rank = 2, Category = "Coffee Makers", ASIN = "B0TEST0002", MainCategory = "Home & Kitchen", Title = "Coffee Maker", MainRank = "not-extracted", SalePrice = "not-given", Rating = 3.9m, Reviews = 40, Weight = "not-extracted", ShipBy = "not-extracted", Site = "amazon.com", TotalOffer = "not-extracted", Dimensions = "not-extracted", FBASize = "not-extracted", Opportunites = "not-extracted" },
                new Product { Rank = 3, Category = "Headphones", ASIN = "B0TEST0003", MainCategory = "Electronics", Title = "Kids Headphones", MainRank = "#3", SalePrice = "15.49", Rating = 4.4m, Reviews = 300, Weight = "1.6 Ounces", ShipBy = "not-extracted", Site = "amazon.co.uk", TotalOffer = "5", Dimensions = "6.5 x 5.9 x 2.4 inches", FBASize = "not-extracted", Opportunites = "88" },
            };
        }

        /// <summary>
        /// Sale Price Less Than 20 keeps 3 (15.49) and 2, whose "not-given" price isn't a number,
        /// and Equal To 79.99 keeps 1 and 2 for the same reason. Reviews Less Than 300 drops 3
        /// (exactly 300) and Rating Greater Than 4.4 drops 3 (exactly 4.4), so both bounds are
        /// strict.
        /// </summary>
        [Theory]
        [InlineData("Title", "Contains", "Headphones", "1 3")]
        [InlineData("Title", "Not Contain", "Headphones", "2")]
        [InlineData("Category", "Not Contain", "Coffee", "1 3")]
        // a price that is not a number is kept
        [InlineData("Sale Price", "Less Than", "20", "2 3")]
        [InlineData("Sale Price", "Equal To", "79.99", "1 2")]
        [InlineData("Rating", "Greater Than", "4.4", "1")]
        [InlineData("Reviews", "Less Than", "300", "2")]
        // a condition that the column does not have filters nothing
        [InlineData("Title", "Greater Than", "5", "1 2 3")]
        public void FilterDataKeepsTheProductsThatMeetTheCondition(string column, string condition, string value, string ranks)
        {
            var kept = Globals.FilterData(Products(), new List<Filter> { new Filter { Column = column, Condition = condition, Value = value } });
            // Joining the ranks in the order they come back means FilterData must keep the input
            // order as well as the right products.
            Assert.Equal(ranks, string.Join(" ", kept.Select(x => x.Rank)));
        }

        [Fact]
        public void FilterDataAppliesEveryFilter()
        {
            // Both filters must hold: the Contains filter matches 1 and 3, Reviews above 500
            // matches only 1 (1200), and Single fails if none or more than one is kept.
            var kept = Globals.FilterData(Products(), new List<Filter>
            {
                new Filter { Column = "Category", Condition = "Contains", Value = "Headphones" },
                new Filter { Column = "Reviews", Condition = "Greater Than", Value = "500" },
            });
            Assert.Equal("B0TEST0001", kept.Single().ASIN);
        }

        [Theory]
        [InlineData("0.25 kg", WeightType.Gram, "250")]
        [InlineData("2 lbs", WeightType.Ounce, "32")]
        [InlineData("8 oz", WeightType.Pounds, "0.5")]
        public void WeightConversionReadsShortUnits(string weight, WeightType to, string converted)
        {
            // Worked cases: 0.25 kg is 250 grams, 2 lbs times 16 is 32 ounces, and 8 oz divided by
            // 16 is 0.5 pounds. The "0.##" format with the invariant culture drops trailing zeros
            // and writes a dot on any machine.
            Assert.Equal(converted, new WeightConversion(weight, to).Convert().ToString("0.##", CultureInfo.InvariantCulture));
        }

        [Fact]
        public void ExportCsvThenImportGivesTheSameProducts()
        {
            var file = Path.GetTempFileName();
            Globals.ExportCSV(Products(), file);
            var imported = Globals.ImportProductCSV(file).ToList();
            // Public fields are read by reflection, leaving out NodeName and Region, so every
            // other field, including the decimal Rating and the quoted title, must come back
            // equal, product by product and in the same order.
            var fields = typeof(Product).GetFields().Where(x => x.Name != "NodeName" && x.Name != "Region");
            Assert.Equal(Products().Select(p => fields.Select(f => f.GetValue(p))), imported.Select(p => fields.Select(f => f.GetValue(p))));
        }
    }
}
