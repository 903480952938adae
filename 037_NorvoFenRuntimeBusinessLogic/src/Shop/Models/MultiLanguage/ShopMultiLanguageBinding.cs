using System.Globalization;
using System.Reflection;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;

namespace NorvoFen.RuntimeBusinessLogic.Shop.Models.MultiLanguage;

/// <summary>
/// Moves the named values of a shop object's language entries into a <see cref="MultiLanguageTextGroup"/>
/// and back. Text properties are taken as they are, numbers as invariant text; an empty number is 0.
/// </summary>
internal static class ShopMultiLanguageBinding
{
    public static MultiLanguageTextGroup ToGroup<T>(IEnumerable<T>? languages, params string[] propertyNames) where T : class, IShopLanguageEntry
    {
        var texts = propertyNames.Select(name =>
        {
            var property = getProperty(typeof(T), name);
            var text = new MultiLanguageText(name);
            foreach (var language in languages ?? Enumerable.Empty<T>())
            {
                text[language.LanguageCode].Text = toText(property.GetValue(language));
            }

            return text;
        });
        return MultiLanguageTextGroup.Create(texts.ToList());
    }

    /// <summary>
    /// Writes the group's texts into the entries (<paramref name="getLanguage"/> finds or adds the
    /// entry of a code). Texts of properties the entries do not have are left out. With
    /// <paramref name="cascadeDelete"/>, the entries whose texts in the group are all empty are removed.
    /// </summary>
    public static void FromGroup<T>(MultiLanguageTextGroup? group, List<T> languages, Func<string, T> getLanguage, bool cascadeDelete = false)
        where T : class, IShopLanguageEntry
    {
        if (group == null) throw new ArgumentNullException(nameof(group));
        var texts = group.Texts.Where(t => typeof(T).GetProperty(t.PropertyName, BindingFlags.Public | BindingFlags.Instance)?.CanWrite == true).ToList();
        var codes = texts.SelectMany(t => t.Items).Where(i => !string.IsNullOrWhiteSpace(i.Code)).Select(i => i.Code)
            .Distinct(StringComparer.OrdinalIgnoreCase).ToList();

        foreach (var code in codes)
        {
            var items = texts.Select(t => (Text: t, Item: t.Items.FirstOrDefault(i => string.Equals(i.Code, code, StringComparison.OrdinalIgnoreCase)))).ToList();
            var hasAny = items.Any(i => !string.IsNullOrEmpty(i.Item?.Text));
            var existing = languages.FirstOrDefault(l => string.Equals(l.LanguageCode, code, StringComparison.OrdinalIgnoreCase));
            if (!hasAny)
            {
                if (existing != null && cascadeDelete) languages.Remove(existing);
                if (existing == null || cascadeDelete) continue;
            }

            var language = existing ?? getLanguage(code);
            foreach (var (text, item) in items)
            {
                if (item == null) continue;
                var property = getProperty(typeof(T), text.PropertyName);
                property.SetValue(language, fromText(item.Text, property.PropertyType, text.PropertyName));
            }
        }
    }

    private static PropertyInfo getProperty(Type type, string name) =>
        type.GetProperty(name, BindingFlags.Public | BindingFlags.Instance)
        ?? throw new ArgumentOutOfRangeException(nameof(name), name, $"„{type.Name}“ hat keinen Wert „{name}“.");

    private static string? toText(object? value) => value switch
    {
        null => null,
        decimal d => d.ToString(CultureInfo.InvariantCulture),
        IFormattable f => f.ToString(null, CultureInfo.InvariantCulture),
        _ => value.ToString(),
    };

    private static object? fromText(string? text, Type type, string name)
    {
        var target = Nullable.GetUnderlyingType(type) ?? type;
        if (target == typeof(string)) return text;
        if (string.IsNullOrWhiteSpace(text)) return Nullable.GetUnderlyingType(type) != null ? null : Activator.CreateInstance(target);
        if (target == typeof(decimal))
        {
            if (decimal.TryParse(text!.Trim(), NumberStyles.Number, CultureInfo.InvariantCulture, out var value)) return value;
            throw new FormatException($"„{text}“ ist keine gültige Zahl für „{name}“.");
        }

        return Convert.ChangeType(text!.Trim(), target, CultureInfo.InvariantCulture);
    }
}
