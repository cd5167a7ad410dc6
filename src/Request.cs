/*
 * Declares option enums: a request kind nested in the partial Request class, plus regions, sort
 * modes, discount and rating steps, and list modes. None sets explicit values, so members count
 * from 0 in declared order.
 */
using AngleSharp.Dom;
using CsvHelper;
using Dapper;
using HtmlAgilityPack;
using VelriTo.Forms;
using VelriTo;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Drawing;
using System.Net.Http;
using System.Web;
using System.Windows.Forms;

namespace VelriTo
{
    public partial class Request
    {
        public enum RequestType
        {
            Normal,
            HEAD
        }
    }

    public enum InstaRequestType
    {
        Search,
        Detail
    }

    /// <summary>
    /// Copy's link builders treat only UK differently; US and every other member take their default
    /// branch.
    /// </summary>
    public enum Region
    {
        US,
        UK,
        IN,
        AU,
        FR
    }

    public enum SearchMode
    {
        Relevance,
        Featured,
        PriceLowtoHigh,
        PriceHightoLow,
        AvgCustomerReview,
        NewestArrivals
    }

    public enum Discount
    {
        All,
        D10,
        D25,
        D50,
        D70,
        D80,
        D90,
    }

    public enum Rating
    {
        All,
        Gt1,
        Gt2,
        Gt3,
        Gt4
    }



    public enum Modes
    {
        BestSeller,
        NewReleases,
        MoversnShakers,
        MostWishedFor,
        MostGifted,
    }
}
