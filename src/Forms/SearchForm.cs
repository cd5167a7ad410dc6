/*
 * Shows the region's category tree and a keyword search over categories; on OK, SelectedNodes
 * gathers the browse node ids of checked tree nodes and checked search hits. The tree is built
 * once in the constructor, while foundIds is rebuilt on each Find and kept index-aligned with the
 * checked list box.
 */
using AngleSharp.Html.Parser;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace VelriTo.Forms
{
    public partial class SearchForm : Form
    {
        private readonly Region region;
        private readonly List<string> foundIds = new List<string>();

        public SearchForm(Region region)
        {
            InitializeComponent();
            this.region = region;
            AddNodes(tvNodes.Nodes, "0", Globals.GetNodes(region));
        }

        /// <summary>
        /// The browse node ids of the checked categories.
        /// </summary>
        public HashSet<string> SelectedNodes { get; } = new HashSet<string>();

        private static void AddNodes(TreeNodeCollection target, string parent, List<Node> nodes)
        {
            // Roots are nodes whose parent is "0", and each call recurses with the node's id as
            // the next parent, turning the flat list into a tree; the Tag holds browsenodeid
            // rather than id.
            foreach (var node in nodes.Where(x => x.parent.ToString() == parent))
            {
                var treeNode = target.Add(node.text);
                treeNode.Tag = node.browsenodeid;
                AddNodes(treeNode.Nodes, node.id, nodes);
            }
        }

        private static IEnumerable<TreeNode> AllNodes(TreeNodeCollection nodes)
        {
            // Flattens the tree depth-first, each node before its children.
            return nodes.Cast<TreeNode>().SelectMany(x => new[] { x }.Concat(AllNodes(x.Nodes)));
        }

        private void btnFind_Click(object sender, EventArgs e)
        {
            var render = new NodeRender(txtKeyword.Text, region);
            render.SearchNodes();
            var document = new HtmlParser().ParseDocument(render.RenderNodes());
            clbFound.Items.Clear();
            foundIds.Clear();
            foreach (var item in document.QuerySelectorAll("li"))
            {
                foundIds.Add(item.QuerySelector("input").GetAttribute("data-id"));
                clbFound.Items.Add(item.TextContent);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            SelectedNodes.Clear();
            SelectedNodes.UnionWith(AllNodes(tvNodes.Nodes).Where(x => x.Checked).Select(x => (string)x.Tag));
            // Checked indices map straight into foundIds because both were filled in the same
            // loop; the set drops an id checked in both places.
            SelectedNodes.UnionWith(clbFound.CheckedIndices.Cast<int>().Select(x => foundIds[x]));
            DialogResult = DialogResult.OK;
        }
    }
}
