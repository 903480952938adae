using System.Text.RegularExpressions;
using NorvoFen.RuntimeBusinessLogic.Layouts.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Templates.Files;

/// <summary>The page templates of the layouts and their article areas.</summary>
public static partial class PageTemplateFileManager
{
    private static readonly Regex AreaPlaceholder = new(@"\{\{area:([^}\s]+)\}\}", RegexOptions.Compiled);

    /// <summary>The page template a page is rendered with (its project's layout); null without a layout.</summary>
    public static PageTemplateInfo? GetPageTemplateInfo(WebPage? page)
    {
        var layout = page?.WebProject.GetLayout(false);
        return layout == null ? null : GetPageTemplateInfo(layout);
    }

    /// <summary>
    /// The layout's page template: the areas layout.json declares, in the order the template
    /// places them, then the template's other {{area:…}} places as plain areas (name only).
    /// </summary>
    public static PageTemplateInfo GetPageTemplateInfo(Layout layout) =>
        GetPageTemplateInfo(layout, (layout ?? throw new ArgumentNullException(nameof(layout))).PageTemplateFilePath);

    /// <summary>The same for one of the layout's template files (templates/*.html).</summary>
    public static PageTemplateInfo GetPageTemplateInfo(Layout layout, FileInfo file)
    {
        var placed = file.Exists
            ? AreaPlaceholder.Matches(File.ReadAllText(file.FullName)).Cast<Match>().Select(m => m.Groups[1].Value)
                .Distinct(StringComparer.OrdinalIgnoreCase).ToList()
            : new List<string>();
        var declared = layout.Configuration.Areas;

        var areas = placed
            .Select(name => declared.FirstOrDefault(a => string.Equals(a.Name, name, StringComparison.OrdinalIgnoreCase)) ??
                            new PageTemplateAreaInfo { Name = name })
            .ToList();
        return new PageTemplateInfo(file, areas);
    }
}
