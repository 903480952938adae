using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;

namespace NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;

/// <summary>An entry of a shop object that holds its texts or prices for one language (or currency) code.</summary>
public interface IShopLanguageEntry
{
    string LanguageCode { get; set; }
}

internal static class ShopLanguageList
{
    /// <summary>
    /// The entry for the code (case-insensitive); a new one is added when there is none, so that
    /// the caller can fill it.
    /// </summary>
    public static T Get<T>(List<T> languages, string? languageCode) where T : class, IShopLanguageEntry, new()
    {
        var code = (languageCode ?? string.Empty).Trim().ToUpperInvariant();
        var entry = languages.FirstOrDefault(l => string.Equals(l.LanguageCode, code, StringComparison.OrdinalIgnoreCase));
        if (entry != null) return entry;
        entry = new T { LanguageCode = code };
        languages.Add(entry);
        return entry;
    }

    /// <summary>
    /// With <paramref name="useFallback"/>: the entry for the code when there is one, else the
    /// entry of the fallback code, else of the default language, else the first one (nothing is
    /// added; for showing a name). Without: as <see cref="Get{T}"/>.
    /// </summary>
    public static T Get<T>(List<T> languages, string? languageCode, ShopContext context, string? fallbackLanguageCode, bool useFallback)
        where T : class, IShopLanguageEntry, new()
    {
        if (!useFallback) return Get(languages, languageCode);
        T? find(string? code) => languages.FirstOrDefault(l => string.Equals(l.LanguageCode, code?.Trim(), StringComparison.OrdinalIgnoreCase));
        return find(languageCode)
               ?? find(fallbackLanguageCode)
               ?? find(new Controllers.Primary.ShopLegalEntityController(context).DefaultLanguageCode)
               ?? languages.FirstOrDefault()
               ?? new T { LanguageCode = (languageCode ?? string.Empty).Trim().ToUpperInvariant() };
    }
}
