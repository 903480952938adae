namespace NorvoFen.RuntimeBusinessLogic.Shop.Models.Texts;

/// <summary>How a shop text is written and compared.</summary>
public enum ShopTextKind
{
    SingleLine,

    MultiLine,

    Html,

    MultiLineHtml,

    HtmlCode,

    MultiLineHtmlSource,

    /// <summary>A text of the shop's scripts (sent to the browser as it is; compared as plain text).</summary>
    ScriptTextsPkgResources,

    MultiLineText = MultiLine,
}

/// <summary>
/// A known text of the shop (a label, message or e-mail text the shop on the website shows) with
/// its wording per language; a project keeps only the wordings it changes (<see cref="ShopTextModel"/>).
/// </summary>
public sealed class ShopTextInfo
{
    public string Key { get; set; } = string.Empty;

    public string? Category { get; set; }

    public string? Description { get; set; }

    public ShopTextKind Kind { get; set; }

    public List<ShopTextDefaultValue> DefaultValues { get; set; } = new();

    /// <summary>The wording for the language; for a language without one, the English, else the first.</summary>
    public string? GetDefaultValue(string? languageCode)
    {
        ShopTextDefaultValue? find(string code) =>
            DefaultValues.FirstOrDefault(v => string.Equals(v.LanguageCode, code, StringComparison.OrdinalIgnoreCase));
        return (find(languageCode?.Trim() ?? string.Empty) ?? find(@"EN") ?? DefaultValues.FirstOrDefault())?.Value;
    }
}

/// <summary>The wording of a known text in one language.</summary>
public sealed class ShopTextDefaultValue
{
    public ShopTextDefaultValue()
    {
    }

    public ShopTextDefaultValue(string languageCode, string value)
    {
        LanguageCode = languageCode;
        Value = value;
    }

    public string LanguageCode { get; set; } = string.Empty;

    public string? Value { get; set; }
}
