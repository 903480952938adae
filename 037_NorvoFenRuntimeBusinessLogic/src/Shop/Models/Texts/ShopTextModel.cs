using Newtonsoft.Json;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;

namespace NorvoFen.RuntimeBusinessLogic.Shop.Models.Texts;

/// <summary>The project's own wordings of a known shop text ([ShopText], one row per key), per language.</summary>
public class ShopTextModel : IShopEntity
{
    [JsonIgnore]
    public int? Id { get; set; }

    public string? Key { get; set; }

    public List<ShopTextLanguageModel> Languages { get; set; } = new();
}
