using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.Padding4;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.Padding2Lr;

/// <summary>Reads the left and right padding from text: "a b" (left, right) or one length for both.</summary>
public static class Padding2LrSelectHelper
{
    public static Tuple<decimal?, string>? Split(string? value) => Padding4SelectHelper.Split(value);

    /// <summary>The two sides; null for no or invalid text.</summary>
    public static Padding2LrSelectModel? ParseSingle(string? text)
    {
        var parts = Padding4SelectHelper.SplitParts(text);
        if (parts.Length is < 1 or > 2 || parts.Any(p => Split(p)?.Item1 == null)) return null;
        return new Padding2LrSelectModel { PaddingLeft = parts[0], PaddingRight = parts.Length > 1 ? parts[1] : parts[0] };
    }

    /// <summary>"left right"; a side that is not set is 0.</summary>
    public static string Build(Padding2LrSelectModel model) =>
        Padding4SelectHelper.orZero(model.PaddingLeft) + @" " + Padding4SelectHelper.orZero(model.PaddingRight);
}
