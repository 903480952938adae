using System.Net;
using System.Text.RegularExpressions;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

/// <summary>
/// The search keywords of a page (<see cref="WebPage.MetaKeywords"/>): the words that its active
/// articles' texts use most often, most frequent first.
/// </summary>
public static class WebPageKeywordsHelper
{
    private const int MaxKeywords = 10;
    private const int MinWordLength = 4;

    public static void UpdateKeywords(WebPage page)
    {
        if (page == null) throw new ArgumentNullException(nameof(page));

        var counts = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
        foreach (var article in page.WebProject.PageManager.GetArticles(page, PageActiveMode.Active))
        {
            foreach (var value in article.RawFieldValues.Values)
            {
                var text = WebUtility.HtmlDecode(Regex.Replace(value ?? string.Empty, @"<[^>]*>", " "));
                foreach (Match word in Regex.Matches(text, @"\p{L}[\p{L}\p{Nd}-]*"))
                {
                    if (word.Value.Length < MinWordLength) continue;
                    counts[word.Value] = counts.TryGetValue(word.Value, out var n) ? n + 1 : 1;
                }
            }
        }

        var keywords = counts.OrderByDescending(p => p.Value).ThenBy(p => p.Key, StringComparer.OrdinalIgnoreCase)
            .Take(MaxKeywords).Select(p => p.Key).ToArray();
        if ((page.MetaKeywords ?? Array.Empty<string>()).SequenceEqual(keywords)) return;

        page.MetaKeywords = keywords;
        page.Store(StoreInformation.All);
    }
}
