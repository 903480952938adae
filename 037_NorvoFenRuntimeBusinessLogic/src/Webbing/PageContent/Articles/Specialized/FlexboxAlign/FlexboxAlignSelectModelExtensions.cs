namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.FlexboxAlign;

public static class FlexboxAlignSelectModelExtensions
{
    /// <summary>The same alignment (compared without case; not set and empty are the same); two nulls are equal.</summary>
    public static bool IsEqualTo(this FlexboxAlignSelectModel? model, FlexboxAlignSelectModel? other) =>
        model == null || other == null
            ? model == null && other == null
            : string.Equals(model.Alignment ?? string.Empty, other.Alignment ?? string.Empty, StringComparison.OrdinalIgnoreCase);
}
