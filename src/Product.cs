/*
 * Holds one product's listing data as public fields: rank, identifiers, category and rank, title,
 * price, rating, reviews, shipping and size details, and its region.
 */
namespace VelriTo
{
    public class Product
    {
        public int Rank;
        public string NodeName;
        public string ASIN;
        public string Category;
        public string MainCategory;
        public string MainRank;
        public string Title;
        public string SalePrice;
        public decimal Rating;
        public int Reviews;
        public string Weight;
        public string ShipBy;
        public string Site;
        public string TotalOffer;
        public string Dimensions;
        public string FBASize;
        public string Opportunites;
        public Region Region;
    }
}
