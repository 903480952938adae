using System.Text.RegularExpressions;
using Newtonsoft.Json;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Texts;

namespace NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;

/// <summary>The project's wording of a shop text in one language; an empty <see cref="Value"/> means the known default.</summary>
public class ShopTextLanguageModel : IShopLanguageEntry
{
    public string LanguageCode { get; set; } = string.Empty;

    public string? Value { get; set; }

    public int TextId { get; set; }

    [JsonIgnore]
    public ShopTextModel? Text { get; set; }

    /// <summary>
    /// Drops the wording when it is the known default of its text in this language, so that the text
    /// follows the default again; <paramref name="compareAsHtml"/> ignores differences in white space.
    /// </summary>
    public void CheckResetIfDefault(ShopTextModel text, ShopContext context, bool compareAsHtml = false)
    {
        if (string.IsNullOrEmpty(Value)) return;
        var info = KnownShopTextHelper.GetInfo(context?.Project.Context.GlobalFolderEnvironment, text?.Key ?? Text?.Key);
        var defaultValue = info?.GetDefaultValue(LanguageCode);
        if (defaultValue == null) return;
        string normalize(string value) => compareAsHtml ? Regex.Replace(value, @"\s+", " ").Trim() : value;
        if (string.Equals(normalize(Value!), normalize(defaultValue), StringComparison.Ordinal)) Value = null;
    }
}
