using System.Linq;
using NorvoFen.RuntimeBase.Collections;

public class CollectionsTests
{
    [Fact]
    public void IndentedLinesBecomeATreeByTheirIndentation()
    {
        var roots = IndentedTextToTreeParser.Parse(new[]
        {
            "Business",
            "    Shop",
            "\tCrafts",
            "        Pottery",
            "  ",
            "Private",
            "  Family",
        });

        Assert.Equal(new[] { "Business", "Private" }, roots.Select(n => n.Text).ToArray());
        Assert.Equal(new[] { "Shop", "Crafts" }, roots[0].Children.Select(n => n.Text).ToArray());
        Assert.Equal("Pottery", Assert.Single(roots[0].Children[1].Children).Text);
        Assert.Equal("Family", Assert.Single(roots[1].Children).Text);
    }

    [Fact]
    public void ItemsGoNextToTheMarkerOrToTheEndWithoutIt()
    {
        var list = new System.Collections.Generic.List<string> { "a", "c" };

        list.InsertBefore("c", "b");
        list.InsertAfter("c", new[] { "d", "e" });
        list.InsertBefore("missing", "start");
        list.InsertAfter(null, "end");

        Assert.Equal(new[] { "start", "a", "b", "c", "d", "e", "end" }, list);
    }
}
