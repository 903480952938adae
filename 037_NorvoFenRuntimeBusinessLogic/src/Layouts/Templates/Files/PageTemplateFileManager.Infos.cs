using NorvoFen.RuntimeBusinessLogic.Layouts.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Templates.Files;

public static partial class PageTemplateFileManager
{
    /// <summary>The page templates of the project's layout (none without one).</summary>
    public static PageTemplateInfo[] GetPageTemplateInfos(WebProject? project) =>
        project?.GetLayout(false) is { } layout ? GetPageTemplateInfos(project.Context, layout) : Array.Empty<PageTemplateInfo>();

    /// <summary>The layout's page templates: each templates/*.html, page.html (the default) first, then by name.</summary>
    public static PageTemplateInfo[] GetPageTemplateInfos(WebProjectContext? context, Layout? layout)
    {
        if (layout == null) return Array.Empty<PageTemplateInfo>();
        var folder = layout.PageTemplateFilePath.Directory!;
        if (!folder.Exists) return Array.Empty<PageTemplateInfo>();
        return folder.GetFiles(@"*.html")
            .OrderBy(f => f.Name.Equals(Layout.PageTemplateFileName, StringComparison.OrdinalIgnoreCase) ? 0 : 1)
            .ThenBy(f => f.Name, StringComparer.OrdinalIgnoreCase)
            .Select(f => GetPageTemplateInfo(layout, f))
            .ToArray();
    }
}
