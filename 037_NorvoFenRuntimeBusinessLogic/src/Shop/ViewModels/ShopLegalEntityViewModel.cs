using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;

namespace NorvoFen.RuntimeBusinessLogic.Shop.ViewModels;

/// <summary>A legal entity as the lists and the language switches of the editors show it; two are equal when they are the same stored entity.</summary>
public sealed class ShopLegalEntityViewModel
{
    public ShopLegalEntityViewModel(ShopLegalEntityModel model)
    {
        Model = model ?? throw new ArgumentNullException(nameof(model));
    }

    public ShopLegalEntityModel Model { get; }

    public string? Name => Model.Name;

    public string LanguageCode => Model.LanguageCode;

    public string CurrencyCode => Model.CurrencyCode;

    public override bool Equals(object? obj) =>
        obj is ShopLegalEntityViewModel other &&
        (ReferenceEquals(Model, other.Model) || (Model.Id is > 0 && Model.Id == other.Model.Id));

    public override int GetHashCode() => Model.Id is > 0 ? Model.Id.Value : System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(Model);

    public override string ToString() => Model.SelectedLegalEntityText();
}
