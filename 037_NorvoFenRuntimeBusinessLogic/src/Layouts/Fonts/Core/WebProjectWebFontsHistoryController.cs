using Zeta.VoyagerLibrary.Core.Tools.Storage;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Fonts.Core;

/// <summary>
/// The font families chosen last (newest first), offered first in the font selections; kept in a name/value
/// storage (the project's dynamic settings) under <see cref="StorageKey"/>, one per line.
/// </summary>
public sealed class WebProjectWebFontsHistoryController
{
    public const string StorageKey = @"WebFonts.History";

    private readonly IPersistentPairStorage _storage;

    public WebProjectWebFontsHistoryController(IPersistentPairStorage storage)
    {
        _storage = storage ?? throw new ArgumentNullException(nameof(storage));
    }

    public string[] GetUsedFontFamilies() =>
        (_storage.RetrieveValue(StorageKey) as string ?? string.Empty)
        .Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries)
        .Select(f => f.Trim())
        .Where(f => f.Length > 0)
        .ToArray();

    /// <summary>Puts the family first (once), keeping at most <paramref name="maxCount"/>.</summary>
    public void AddUsedFontFamily(string? fontFamily, int maxCount = 10)
    {
        var family = WebFontsQuotationHelper.EnsureQuotes(fontFamily);
        if (family.Length == 0) return;
        var list = new[] { family }
            .Concat(GetUsedFontFamilies().Where(f => !string.Equals(f, family, StringComparison.OrdinalIgnoreCase)))
            .Take(Math.Max(1, maxCount));
        _storage.PersistValue(StorageKey, string.Join("\n", list));
        _storage.Flush();
    }
}
