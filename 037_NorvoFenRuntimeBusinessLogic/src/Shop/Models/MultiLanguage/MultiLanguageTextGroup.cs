namespace NorvoFen.RuntimeBusinessLogic.Shop.Models.MultiLanguage;

/// <summary>The translatable values of a shop object (<see cref="MultiLanguageText"/>), by property name.</summary>
public sealed class MultiLanguageTextGroup
{
    private MultiLanguageTextGroup(IEnumerable<MultiLanguageText> texts)
    {
        Texts = texts.Where(t => t != null).ToList();
    }

    public static MultiLanguageTextGroup Create(IEnumerable<MultiLanguageText>? texts) => new(texts ?? Enumerable.Empty<MultiLanguageText>());

    public List<MultiLanguageText> Texts { get; }

    /// <summary>The value of that name; an empty one is added when the group has none.</summary>
    public MultiLanguageText this[string propertyName]
    {
        get
        {
            var text = Texts.LastOrDefault(t => string.Equals(t.PropertyName, propertyName, StringComparison.Ordinal));
            if (text != null) return text;
            text = new MultiLanguageText(propertyName);
            Texts.Add(text);
            return text;
        }
    }
}
