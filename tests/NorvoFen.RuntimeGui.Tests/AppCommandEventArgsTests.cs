using NorvoFen.RuntimeGui.ExtendedCefWebBrowser;

namespace NorvoFen.RuntimeGui.Tests;

/// <summary>A page's "app:" link read as the command the program runs.</summary>
public class AppCommandEventArgsTests
{
    [Fact]
    public void PathAndQueryParametersOfAnAppLinkAreRead()
    {
        var goTo = new AppCommandEventArgs(new Uri("app:GotoPage/54"));
        var cut = new AppCommandEventArgs(new Uri("app:InlineEditing?Cmd=CutArticle&ID=12"));

        Assert.Equal("GotoPage", goTo.CommandName);
        Assert.Equal("54", goTo.CommandParameters["0"]);
        Assert.Single(goTo.CommandParameters);
        Assert.Equal("InlineEditing", cut.CommandName);
        Assert.Equal("CutArticle", cut.CommandParameters["Cmd"]);
        Assert.Equal("12", cut.CommandParameters["ID"]);
        Assert.Null(cut.CommandParameters["0"]);
    }
}
