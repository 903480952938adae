using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Texts;

namespace NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;

/// <summary>The project's own wordings of the shop's known texts (<see cref="KnownShopTextHelper"/>).</summary>
public class ShopTextController : ShopControllerBase<ShopTextModel>
{
    public ShopTextController(ShopContext context) : base(context)
    {
    }

    protected override string TableName => ShopTables.Text;

    protected override ShopTextModel Complete(ShopTextModel item)
    {
        foreach (var language in item.Languages ??= new())
        {
            language.Text = item;
            language.TextId = item.Id ?? 0;
        }

        return item;
    }

    protected override void Validate(ShopTextModel item)
    {
        item.Key = item.Key?.Trim();
        if (string.IsNullOrEmpty(item.Key)) throw new InvalidOperationException("Ein Shop-Text braucht einen Schlüssel.");

        // One row per text: a new model of a stored text takes the stored row's place.
        if ((item.Id ?? 0) <= 0 && GetAll().FirstOrDefault(t => string.Equals(t.Key, item.Key, StringComparison.OrdinalIgnoreCase)) is { } stored)
        {
            item.Id = stored.Id;
        }

        item.Languages = (item.Languages ?? new())
            .Where(l => !string.IsNullOrWhiteSpace(l.LanguageCode))
            .GroupBy(l => l.LanguageCode.Trim().ToUpperInvariant())
            .Select(g =>
            {
                var language = g.Last();
                language.LanguageCode = g.Key;
                return language;
            })
            .ToList();
    }
}
