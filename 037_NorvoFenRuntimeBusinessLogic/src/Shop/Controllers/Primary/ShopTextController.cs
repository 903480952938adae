using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Texts;
using NorvoFen.RuntimeBusinessLogic.Shop.ViewModels;

namespace NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;

/// <summary>The project's own wordings of the shop's known texts (<see cref="KnownShopTextHelper"/>).</summary>
public class ShopTextController : ShopControllerBase<ShopTextModel>
{
    public ShopTextController(ShopContext context) : base(context)
    {
    }

    protected override string TableName => ShopTables.Text;

    protected override ShopTextModel Complete(ShopTextModel item) => item.Initialize(Context);

    /// <summary>The known texts with the project's wordings (a new, empty model for a text without any), in the catalogue's order.</summary>
    public ShopTextViewModel[] GetAllTexts()
    {
        var stored = GetAll();
        var language = new ShopLegalEntityController(Context).DefaultLanguageCode;
        return KnownShopTextHelper.GetAllInfos(Context.Project.Context.GlobalFolderEnvironment)
            .Where(info => !string.IsNullOrWhiteSpace(info.Key))
            .Select(info => new ShopTextViewModel(info,
                stored.FirstOrDefault(t => string.Equals(t.Key, info.Key, StringComparison.OrdinalIgnoreCase)) ?? new ShopTextModel { Key = info.Key },
                language))
            .ToArray();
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
