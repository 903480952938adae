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
        return layout == null ? null : GetPageTemplateInfo(layout, GetPageTemplateFilePath(layout, page));
    }

    /// <summary>The template file of the layout that the page chose (<see cref="WebPage.OwnTemplateFile"/>), else the default one.</summary>
    public static FileInfo GetPageTemplateFilePath(Layout layout, WebPage? page)
    {
        var own = page?.OwnTemplateFile;
        if (!string.IsNullOrWhiteSpace(own))
        {
            var name = Path.HasExtension(own) ? Path.GetFileName(own) : Path.GetFileName(own) + ".html";
            var file = new FileInfo(Path.Combine(layout.PageTemplateFilePath.DirectoryName!, name));
            if (file.Exists) return file;
        }

        return layout.PageTemplateFilePath;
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
