using Newtonsoft.Json;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;

namespace NorvoFen.RuntimeBusinessLogic.Shop.Models.Texts;

/// <summary>The project's own wordings of a known shop text ([ShopText], one row per key), per language.</summary>
public partial class ShopTextModel : IShopEntity
{
    [JsonIgnore]
    public int? Id { get; set; }

    public string? Key { get; set; }

    public List<ShopTextLanguageModel> Languages { get; set; } = new();

    /// <summary>Links the wordings to the text (their <see cref="ShopTextLanguageModel.Text"/> and ID).</summary>
    public ShopTextModel Initialize(ShopContext context)
    {
        foreach (var language in Languages ??= new())
        {
            language.Text = this;
            language.TextId = Id ?? 0;
        }

        return this;
    }

    /// <summary>The wording for the language (a new, empty one is added when there is none).</summary>
    public ShopTextLanguageModel GetLanguage(string languageCode, ShopContext context)
    {
        var language = ShopLanguageList.Get(Languages ??= new(), languageCode);
        language.Text = this;
        language.TextId = Id ?? 0;
        return language;
    }
}
