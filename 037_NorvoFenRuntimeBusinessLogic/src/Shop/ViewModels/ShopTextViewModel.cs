using NorvoFen.RuntimeBusinessLogic.Shop.Models.Texts;

namespace NorvoFen.RuntimeBusinessLogic.Shop.ViewModels;

/// <summary>A known shop text with the project's wordings, as the text lists show it (in the shop's default language).</summary>
public sealed class ShopTextViewModel
{
    private const int ExcerptLength = 80;
    private readonly string _languageCode;

    public ShopTextViewModel(ShopTextInfo info, ShopTextModel model, string languageCode)
    {
        Info = info ?? throw new ArgumentNullException(nameof(info));
        Model = model ?? throw new ArgumentNullException(nameof(model));
        _languageCode = languageCode;
        var full = ValueFullIntelli ?? string.Empty;
        var line = full.Replace("\r", string.Empty).Split('\n').FirstOrDefault(l => l.Trim().Length > 0)?.Trim() ?? string.Empty;
        ValueExcerpt = line.Length > ExcerptLength ? line.Substring(0, ExcerptLength) + "…" : line;
    }

    public ShopTextInfo Info { get; }

    public ShopTextModel Model { get; }

    public string Name => Info.Description ?? Info.Key;

    public string? Category => Info.Category;

    /// <summary>The project's own wording in the default language (empty: the default holds).</summary>
    public string? ValueFromDB => Model.Languages?.FirstOrDefault(l => string.Equals(l.LanguageCode, _languageCode, StringComparison.OrdinalIgnoreCase))?.Value;

    /// <summary>The wording that holds in the default language: the project's own, else the default.</summary>
    public string? ValueFullIntelli => string.IsNullOrEmpty(ValueFromDB) ? Info.GetDefaultValue(_languageCode) : ValueFromDB;

    public string? ValueExcerpt { get; set; }

    /// <summary>What a search in the list looks at: name, key and wording.</summary>
    public string FilterSearchString => $"{Name} {Info.Key} {ValueExcerpt}";
}
