/*
 * Declares Scrapper, whose static Test does nothing, and two plain holders. Filter keeps a column,
 * a condition and a value as strings, and PriceRange keeps start and end prices as decimals.
 */
using AngleSharp.Dom;
using CsvHelper;
using Dapper;
using HtmlAgilityPack;
using VelriTo.Forms;
using VelriTo.Models;
using VelriTo.Models.RightClick;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Net.Http;
using System.Web;
using System.Windows.Forms;

namespace VelriTo
{
    public class Scrapper
    {
        public static void Test()
        {
        }
    }

    public class Filter
    {
        public string Column { get; set; }

        public string Condition { get; set; }

        public string Value { get; set; }
    }

    public class PriceRange
    {
        public decimal StartPrice { get; set; }

        public decimal EndPrice { get; set; }
    }

}
