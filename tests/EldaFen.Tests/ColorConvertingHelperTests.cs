using System.Drawing;
using EldaFen;

namespace EldaFen.Tests;

public class ColorConvertingHelperTests
{
    private static ColorConvertingHelper Helper => ColorConvertingHelper.Instance;

    [Theory]
    [InlineData("#FF8000", 255, 255, 128, 0)]
    [InlineData("rgba(255, 0, 0, 0.5)", 128, 255, 0, 0)]
    [InlineData("Red", 255, 255, 0, 0)]
    public void Css_text_is_parsed_to_a_colour(string text, int a, int r, int g, int b)
    {
        Assert.Equal(Color.FromArgb(a, r, g, b).ToArgb(), Helper.ConvertHtmlColorToColor(text)!.Value.ToArgb());
    }

    [Fact]
    public void Colours_are_written_as_names_hex_or_rgba()
    {
        Assert.Equal("red", Helper.GetColorText(Color.Red));
        Assert.Equal("#FF8000", Helper.GetColorText(Color.FromArgb(255, 128, 0)));
        Assert.Equal("rgba(255, 0, 0, 0.5)", Helper.GetColorText(Color.FromArgb(128, 255, 0, 0)));
    }

    [Fact]
    public void Unreadable_or_zero_alpha_text_is_empty_or_transparent()
    {
        Assert.Null(Helper.ConvertHtmlColorToColor("foo"));
        Assert.True(Helper.IsEmptyColor("foo"));
        Assert.True(Helper.IsTransparentColor("rgba(10, 20, 30, 0)"));
    }
}
