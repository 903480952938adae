using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.Downloading;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;

public sealed partial class ScopedStylesReadController
{
    /// <summary>With the program's download of single widgets (kept for the callers that fetch an incomplete style again).</summary>
    public ScopedStylesReadController(FolderScopeSearchContext context, ISingleWidgetDownloadProcessImplementer? singleWidgetDownloader)
        : this(context, (IWidgetDownloadProcessImplementer?)null)
    {
        SingleWidgetDownloader = singleWidgetDownloader;
    }

    public ISingleWidgetDownloadProcessImplementer? SingleWidgetDownloader { get; }
}
