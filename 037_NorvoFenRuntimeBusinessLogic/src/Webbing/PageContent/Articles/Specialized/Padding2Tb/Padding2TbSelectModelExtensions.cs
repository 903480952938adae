namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.Padding2Tb;

public static class Padding2TbSelectModelExtensions
{
    /// <summary>The same paddings (CSS values compared without case; not set and empty are the same); two nulls are equal.</summary>
    public static bool IsEqualTo(this Padding2TbSelectModel? model, Padding2TbSelectModel? other) =>
        model == null || other == null
            ? model == null && other == null
            : same(model.PaddingTop, other.PaddingTop) && same(model.PaddingBottom, other.PaddingBottom);

    private static bool same(string? a, string? b) => string.Equals(a ?? string.Empty, b ?? string.Empty, StringComparison.OrdinalIgnoreCase);
}
