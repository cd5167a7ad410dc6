using System.Linq;
using Xunit;

namespace VelriTo.Tests
{
    public class CategoryTests
    {
        public CategoryTests()
        {
            Program.CreateDatabase();
        }

        private static string Render(string keyword, Region region)
        {
            var render = new NodeRender(keyword, region);
            render.SearchNodes();
            return render.RenderNodes();
        }

        [Fact]
        public void FinderRendersAFoundSubCategoryWithItsParent()
        {
            Assert.Equal("<ul><li><input type='checkbox' data-id='319530011' value=''/><a data-id='318949011' href=''>Sports & Outdoors</a>>><a data-id='319530011' href=''>Camping & Hiking</a></li></ul>",
                Render("camping", Region.UK));
        }

        [Fact]
        public void FinderRendersATopCategoryAloneAndNothingForAnUnknownWord()
        {
            Assert.Equal("<ul><li><input type='checkbox' data-id='172282' value=''/><a data-id='172282' href=''>Electronics</a></li></ul>", Render("electronics", Region.US));
            Assert.Equal("<ul></ul>", Render("no such category", Region.US));
        }

        [Fact]
        public void RegionsWithoutCategoriesFindNone()
        {
            Assert.Equal("<ul></ul>", Render("camping", Region.FR));
            Assert.Equal("<ul></ul>", Render("camping", Region.IN));
            Assert.Null(new Search("", Region.AU, Modes.BestSeller, null, TestSite.NewMain()).GetMainCategory("319530011"));
        }

        [Theory]
        [InlineData(Region.US, "12097479011", "Electronics")]
        [InlineData(Region.UK, "4085731", "Electronics & Photo")]
        public void GetNodesReadsTheSitesCategoryTree(Region region, string headphones, string parent)
        {
            var nodes = Globals.GetNodes(region);
            var node = nodes.Single(x => x.browsenodeid == headphones);
            Assert.Equal("Headphones", node.text);
            var top = nodes.Single(x => x.id == node.parent.ToString());
            Assert.Equal(parent, top.text);
            Assert.Equal(0, top.parent);
        }
    }
}
