/*
 * Holds one tree entry: a string id, a parent given as a long, display text and further string
 * fields, all settable with no checks.
 */
using AngleSharp.Dom;
using CsvHelper;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Windows.Forms;

namespace VelriTo
{
    public class Node
    {
        public string id { get; set; }
        public string browsenodeid { get; set; }
        public long parent { get; set; }
        public string text { get; set; }
        public string fetch { get; set; }
        public string shortcode  { get; set; }
    }
}
