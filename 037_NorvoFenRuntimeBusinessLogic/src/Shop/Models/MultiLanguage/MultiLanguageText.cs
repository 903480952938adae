namespace NorvoFen.RuntimeBusinessLogic.Shop.Models.MultiLanguage;

/// <summary>
/// One translatable value of a shop object (e.g. an article's "Name" or "Price") with its text per
/// language code, as the editors switch between the legal entities. Numbers are kept as invariant
/// text ("12.5").
/// </summary>
public sealed class MultiLanguageText
{
    public MultiLanguageText(string propertyName)
    {
        PropertyName = propertyName ?? throw new ArgumentNullException(nameof(propertyName));
    }

    /// <summary>The name of the property of the object's language entries that the text is.</summary>
    public string PropertyName { get; }

    public List<MultiLanguageTextItem> Items { get; } = new();

    /// <summary>The text for the code (case-insensitive); an empty one is added when there is none.</summary>
    public MultiLanguageTextItem this[string code]
    {
        get
        {
            var normalized = (code ?? string.Empty).Trim().ToUpperInvariant();
            var item = Items.FirstOrDefault(i => string.Equals(i.Code, normalized, StringComparison.OrdinalIgnoreCase));
            if (item != null) return item;
            item = new MultiLanguageTextItem(normalized);
            Items.Add(item);
            return item;
        }
    }

    public override string ToString() => PropertyName;
}

/// <summary>The text of one translatable value for one language code.</summary>
public sealed class MultiLanguageTextItem
{
    public MultiLanguageTextItem(string code)
    {
        Code = code;
    }

    public string Code { get; }

    public string? Text { get; set; }

    public override string ToString() => $"{Code}: {Text}";
}
