using System.Text.RegularExpressions;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Rendering.FileOperations.FileContentProcessing;

/// <summary>
/// Maintenance of the HTML that the articles hold: protected spaces (<c>&amp;nbsp;</c> and the
/// character U+00A0) in their values become normal spaces.
/// </summary>
public class HtmlCleanupController
{
    public HtmlCleanupController(WebProject webProject)
    {
        WebProject = webProject ?? throw new ArgumentNullException(nameof(webProject));
    }

    public WebProject WebProject { get; }

    /// <summary>Returns how many articles were changed. Links are left out: their values are their target's.</summary>
    public int ReplaceNbspInAllArticles()
    {
        var changed = 0;
        foreach (var article in WebProject.ArticleManager.GetAllArticles().Where(a => !a.IsSymlink))
        {
            var values = article.RawFieldValues;
            var any = false;
            foreach (var key in values.Keys.ToList())
            {
                var value = values[key];
                var replaced = ReplaceNbsp(value);
                if (string.Equals(value, replaced, StringComparison.Ordinal)) continue;
                values[key] = replaced;
                any = true;
            }

            if (!any) continue;
            article.Store(StoreInformation.All);
            changed++;
        }

        return changed;
    }

    public static string ReplaceNbsp(string? html) =>
        string.IsNullOrEmpty(html)
            ? html ?? string.Empty
            : Regex.Replace(html, @"&nbsp;|&#160;|&#xa0;", @" ", RegexOptions.IgnoreCase).Replace('\u00A0', ' ');
}
