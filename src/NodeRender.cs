/*
 * Searches a region's node table for names containing a keyword and renders the matches as an HTML
 * list of breadcrumb paths. SearchNodes must run first: it fills Nodes with the matches and
 * Parents with the rows their level columns point to. RenderNodes then builds each match's path
 * from those columns, looks up each name in Nodes and then in Parents, and uses a shared id set to
 * skip nodes already shown.
 */
using CsvHelper;
using CsvHelper.Configuration;
using Dapper;
using HtmlAgilityPack;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Data.SqlClient;
using System.Linq;
using System.Runtime.Remoting.Contexts;
using System.Text;
using System.Windows.Forms;

namespace VelriTo
{
    public class NodeRender
    {
        string keyword = "";
        Region region;
        /// <summary>
        /// Ids already shown in some path; it persists across RenderNodes calls on the same
        /// instance.
        /// </summary>
        HashSet<string> alreadyRendered = new HashSet<string>();

        private List<DisplayNode> Parents { get; set; }
        private List<DisplayNode> Nodes { get; set; }

        public NodeRender(string keyword, Region region)
        {
            this.keyword = keyword;
            this.region = region;
        }

        public void SearchNodes()
        {
            var tableName = "";
            switch (region)
            {
                case Region.US:
                    tableName = "nodesUS";
                    break;
                case Region.UK:
                    tableName = "nodesUK";
                    break;
                case Region.FR:
                    tableName = "nodesFR";
                    break;
                // Other regions read the table named "nodes" plus the enum name.
                default:
                    tableName = "nodes" + region;
                    break;
            }
            // Each level = '' test yields 0 for a filled column and 1 for an empty one, so rows
            // with deeper ancestry sort first and claim their ancestors before those ancestors are
            // reached in RenderNodes.
            string sql = "select * from " + tableName + " where " + tableName + ".name like @keyword order by level8 == '', level7 ='', level6 ='', level5 ='',level4 ='', level3 ='',level2 ='',level1 =''";
            using (var conn = new SQLiteConnection(Globals.ConnString))
            {

                Nodes = conn.Query<DisplayNode>(sql, new { keyword = "%" + keyword + "%" }).ToList();
            }
            var levelIds = Nodes.SelectMany(x => new string[] { x.Level1, x.Level2, x.Level3, x.Level4, x.Level5, x.Level6, x.Level7, x.Level8 });
            if (levelIds != null && levelIds.Any())
            {
                // Blank level values are dropped and the rest become the comma-separated IN list.
                var ids = string.Join(",", levelIds.Where(x => x.Trim().Any()));
                sql = "select * from " + tableName + " where " + tableName + ".nodeid in (" + ids + ")";
                using (var conn = new SQLiteConnection(Globals.ConnString))
                {

                    Parents = conn.Query<DisplayNode>(sql, null).ToList();
                }
            }
        }

        public string RenderNodes()
        {
            this.CleanNode();
            StringBuilder builder = new StringBuilder("<ul>");
            foreach (var node in Nodes)
            {
                if (!alreadyRendered.Any(x => x == node.NodeId))
                {
                    // The path runs Level8 down to Level1, then the node; Level2 = 20, Level1 =
                    // 10, NodeId = 30 and the other levels blank renders as 20 >> 10 >> 30, by
                    // name.
                    var levels = new string[] { node.Level8, node.Level7, node.Level6, node.Level5, node.Level4, node.Level3, node.Level2, node.Level1 , node.NodeId}.ToList();

                    var list = levels.Where(x => x.Trim().Length > 0).ToList();
                    if (list != null && list.Count > 0)
                    {
                        // Marking the whole chain keeps a matched ancestor from getting its own
                        // line later.
                        list.ForEach(x => { alreadyRendered.Add(x); });

                        builder.Append("<li>");

                        builder.Append("<input type='checkbox' data-id='" + node.NodeId + "' value=''/>");
                        foreach (var level in list)
                        {
                            var found = Nodes.FirstOrDefault(x => x.NodeId == level);

                            if (found == null)
                            {
                                found = Parents.FirstOrDefault(x => x.NodeId == level);
                            }
                            if (found != null)
                            {
                                var renderNode = "<a data-id='" + found.NodeId + "' href=''>" + found.Name + "</a>";
                                if (level != list.Last())
                                    renderNode += ">>";
                                builder.Append(renderNode);
                            }
                        }
                        builder.Append("</li>");
                    }
                }
            }
            builder.Append("</ul>");
            return builder.ToString();

        }

        private void CleanNode()
        {
        }
    }
}
