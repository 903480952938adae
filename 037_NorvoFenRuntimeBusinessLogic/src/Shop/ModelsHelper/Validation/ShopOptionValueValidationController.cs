using Zeta.VoyagerLibrary.Core.Common.IO;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.ViewModels;

namespace NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper.Validation;

/// <summary>Checks the shop's option values as a whole: each value fits its option, and the options that must have a value have one.</summary>
public sealed class ShopOptionValueValidationController
{
    private readonly ShopContext _context;

    public ShopOptionValueValidationController(ShopContext context)
    {
        _context = context ?? throw new ArgumentNullException(nameof(context));
    }

    public ShopOptionValueValidationResult Validate(ShopOptionValueValidationInformation information) =>
        Validate(information, new ShopOptionValueController(_context).GetAllOptionValues());

    /// <summary>Checks the given (possibly not yet stored) values instead of the stored ones.</summary>
    public ShopOptionValueValidationResult Validate(ShopOptionValueValidationInformation information, IEnumerable<ShopOptionValueViewModel> allValues)
    {
        var result = new ShopOptionValueValidationResult();
        var values = allValues.ToArray();
        string? effective(string key) => values.FirstOrDefault(v => string.Equals(v.Info.Key, key, StringComparison.OrdinalIgnoreCase)) is { } v
            ? string.IsNullOrEmpty(v.Model.Value) ? v.Info.DefaultValue : v.Model.Value
            : null;

        foreach (var value in values.Where(v => string.IsNullOrEmpty(information?.CategoryId) || string.Equals(v.Info.Category?.Id, information!.CategoryId, StringComparison.OrdinalIgnoreCase)))
        {
            information?.Cancelable?.CheckThrowCancel();
            var info = value.Info;
            if (info.GetValueError(value.Model.Value) is { } error)
            {
                result.ValidationErrors.Add(error);
                continue;
            }

            if (!string.IsNullOrWhiteSpace(effective(info.Key))) continue;
            if (info.Validation?.Required == true)
            {
                result.ValidationErrors.Add($"Bitte geben Sie einen Wert für „{info.Description ?? info.Key}“ an.");
            }
            else if (info.Validation?.RequiredIfField is { } condition &&
                     string.Equals(effective(condition.Key), condition.Value, StringComparison.OrdinalIgnoreCase))
            {
                var other = values.FirstOrDefault(v => string.Equals(v.Info.Key, condition.Key, StringComparison.OrdinalIgnoreCase))?.Info;
                result.ValidationErrors.Add($"Bitte geben Sie einen Wert für „{info.Description ?? info.Key}“ an, da „{other?.Description ?? condition.Key}“ gesetzt ist.");
            }
        }

        return result;
    }
}

/// <summary>What to check: all options, or those of one category.</summary>
public sealed class ShopOptionValueValidationInformation
{
    /// <summary>The category (e.g. "email") whose options are checked; empty: all.</summary>
    public string? CategoryId { get; set; }

    public Cancelable? Cancelable { get; set; }
}

public sealed class ShopOptionValueValidationResult
{
    public List<string> ValidationErrors { get; } = new();

    public bool HasErrors() => ValidationErrors.Count > 0;

    public string GetCumulatedErrorMessage() => string.Join(Environment.NewLine, ValidationErrors);
}
