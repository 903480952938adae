using System.Runtime.CompilerServices;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Editing;

/// <summary>
/// The state of an existing article from before it was opened in an editor (<see cref="EditingMode.Editing"/>), in
/// memory only, so that cancelling the editor puts it back.
/// </summary>
public static class EditingModeHelper
{
    private static readonly ConditionalWeakTable<WebArticle, Dictionary<string, string>> previousSelves = new();

    /// <summary>Keeps the article's field values as they are now and marks it as being edited.</summary>
    public static void SerializePreviousSelf(WebArticle article)
    {
        if (article == null) throw new ArgumentNullException(nameof(article));
        previousSelves.Remove(article);
        previousSelves.Add(article, new Dictionary<string, string>(article.RawFieldValues, StringComparer.OrdinalIgnoreCase));
        article.EditingMode = EditingMode.Editing;
    }

    /// <summary>Puts the field values kept by <see cref="SerializePreviousSelf"/> back (the caller stores the article); nothing without them.</summary>
    public static void DeserializePreviousSelf(WebArticle? article)
    {
        if (article == null || !previousSelves.TryGetValue(article, out var values)) return;
        var current = article.RawFieldValues;
        foreach (var name in current.Keys.Where(k => !values.ContainsKey(k)).ToList()) current.Remove(name);
        foreach (var pair in values) current[pair.Key] = pair.Value;
        previousSelves.Remove(article);
        article.EditingMode = EditingMode.None;
    }
}
