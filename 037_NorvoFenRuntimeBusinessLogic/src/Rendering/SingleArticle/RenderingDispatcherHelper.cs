namespace NorvoFen.RuntimeBusinessLogic.Rendering.SingleArticle;

/// <summary>
/// Whether a field value holds page script code (<c>[$ ... $]</c>, e.g. <c>[$=project.imageDescription(12, 'plain')$]</c>)
/// that only the rendering can resolve, so the preview must show the rendered article rather than the raw value.
/// </summary>
public static class RenderingDispatcherHelper
{
    public static bool DoesContainDispatchableCode(string? value)
    {
        if (string.IsNullOrEmpty(value)) return false;

        var start = value.IndexOf(@"[$", StringComparison.Ordinal);
        return start >= 0 && value.IndexOf(@"$]", start + 2, StringComparison.Ordinal) >= 0;
    }
}
