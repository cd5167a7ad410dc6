/*
 * Carries one product row as plain text. Every value, including the price, rating, review count,
 * weight, dimensions and offer count, is a settable string, so no parsing, range check or unit
 * handling happens here and callers convert as needed.
 */
namespace VelriTo.Models
{
    public class SearchResult
    {
        #region Properties

        public string Phrases { get; set; }

        public string MainRank { get; set; }

        public string MainCategory { get; set; }

        public string Category { get; set; }

        public string ProductId { get; set; }

        public string Title { get; set; }

        public string SalePrice { get; set; }

        public string Rating { get; set; }

        public string Reviews { get; set; }

        public string Weight { get; set; }

        public string ShipBy { get; set; }

        public string Site { get; set; }

        public string TotalOffers { get; set; }

        public string Dimensions { get; set; }

        public string FbaSize { get; set; }

        public string Opportunites { get; set; }

        #endregion
    }
}
