using System.Drawing;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Variants;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Rendering.Supplemental;

/// <summary>
/// The colours that the project's content uses: the values of the colour fields of all articles,
/// each once, in the order first met. The colour pickers offer them beside the layout's colours.
/// </summary>
public static class ProjectUsedColors
{
    /// <summary>No colours for no project or a project that is not loaded.</summary>
    public static Color[] GetAllColors(WebProject? project)
    {
        if (project == null || !project.IsLoaded) return Array.Empty<Color>();

        var colors = new List<Color>();
        foreach (var article in project.ArticleManager.GetAllArticles())
        {
            var style = article.GetStyle();
            if (style == null) continue;
            foreach (var field in style.GetFieldDefinitionsDeepFlat().Where(f => f.FieldType == StyleFieldType.ColorSelect && !string.IsNullOrEmpty(f.Name)))
            {
                if (LayoutVariant.ParseHtmlColor(article.Values.GetValue(field.Name!) as string) is { } color &&
                    !colors.Any(c => c.ToArgb() == color.ToArgb()))
                {
                    colors.Add(color);
                }
            }
        }

        return colors.ToArray();
    }
}
