using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.OptionValues;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.ViewModels;

namespace NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;

/// <summary>The project's values of the known shop options (<see cref="ShopOptionValueInfo.GetAll"/>).</summary>
public class ShopOptionValueController : ShopControllerBase<ShopOptionValueModel>
{
    public ShopOptionValueController(ShopContext context) : base(context)
    {
    }

    protected override string TableName => ShopTables.OptionValue;

    /// <summary>The known options with the project's values (a new, empty model for an option without one), in the catalogue's order.</summary>
    public ShopOptionValueViewModel[] GetAllOptionValues(string? categoryId = null)
    {
        var stored = GetAll();
        return ShopOptionValueInfo.GetAll()
            .Where(info => string.IsNullOrEmpty(categoryId) || string.Equals(info.Category?.Id, categoryId, StringComparison.OrdinalIgnoreCase))
            .Select(info => new ShopOptionValueViewModel(info,
                stored.FirstOrDefault(m => string.Equals(m.Key, info.Key, StringComparison.OrdinalIgnoreCase)) ?? new ShopOptionValueModel { Key = info.Key }))
            .ToArray();
    }

    /// <summary>The project's value of the known option (a new, empty model when it has none); null for an unknown key.</summary>
    public ShopOptionValueModel? GetByKey(string key)
    {
        var info = ShopOptionValueInfo.GetByKey(key);
        if (info == null) return null;
        return GetAll().FirstOrDefault(m => string.Equals(m.Key, info.Key, StringComparison.OrdinalIgnoreCase)) ?? new ShopOptionValueModel { Key = info.Key };
    }

    /// <summary>Removes the project's own value, so that the option has its default again.</summary>
    public void ResetToDefault(ShopOptionValueModel model)
    {
        if (model == null) throw new ArgumentNullException(nameof(model));
        model.Value = null;
        Delete(model);
    }

    protected override void Validate(ShopOptionValueModel item)
    {
        var info = ShopOptionValueInfo.GetByKey(item.Key) ?? throw new InvalidOperationException($"Der Shop-Optionswert „{item.Key}“ ist unbekannt.");
        item.Key = info.Key;
        if (info.GetValueError(item.Value) is { } error) throw new InvalidOperationException(error);

        // One row per option: a new model of a stored option takes the stored row's place.
        if ((item.Id ?? 0) <= 0 && GetAll().FirstOrDefault(m => string.Equals(m.Key, info.Key, StringComparison.OrdinalIgnoreCase)) is { } stored)
        {
            item.Id = stored.Id;
        }
    }
}
