namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.Padding4;

public static class Padding4SelectModelExtensions
{
    /// <summary>The same paddings (CSS values compared without case; not set and empty are the same); two nulls are equal.</summary>
    public static bool IsEqualTo(this Padding4SelectModel? model, Padding4SelectModel? other) =>
        model == null || other == null
            ? model == null && other == null
            : same(model.PaddingTop, other.PaddingTop) && same(model.PaddingRight, other.PaddingRight) &&
              same(model.PaddingBottom, other.PaddingBottom) && same(model.PaddingLeft, other.PaddingLeft);

    private static bool same(string? a, string? b) => string.Equals(a ?? string.Empty, b ?? string.Empty, StringComparison.OrdinalIgnoreCase);
}
