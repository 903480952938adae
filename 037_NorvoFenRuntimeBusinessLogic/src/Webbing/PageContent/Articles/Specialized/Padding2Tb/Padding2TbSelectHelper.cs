using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.Padding4;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.Padding2Tb;

/// <summary>Reads the top and bottom padding from text: "a b" (top, bottom) or one length for both.</summary>
public static class Padding2TbSelectHelper
{
    public static Tuple<decimal?, string>? Split(string? value) => Padding4SelectHelper.Split(value);

    /// <summary>The two sides; null for no or invalid text.</summary>
    public static Padding2TbSelectModel? ParseSingle(string? text)
    {
        var parts = Padding4SelectHelper.SplitParts(text);
        if (parts.Length is < 1 or > 2 || parts.Any(p => Split(p)?.Item1 == null)) return null;
        return new Padding2TbSelectModel { PaddingTop = parts[0], PaddingBottom = parts.Length > 1 ? parts[1] : parts[0] };
    }

    /// <summary>"top bottom"; a side that is not set is 0.</summary>
    public static string Build(Padding2TbSelectModel model) =>
        Padding4SelectHelper.orZero(model.PaddingTop) + @" " + Padding4SelectHelper.orZero(model.PaddingBottom);
}
