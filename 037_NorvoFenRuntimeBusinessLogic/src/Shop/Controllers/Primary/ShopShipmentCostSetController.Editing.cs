using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;

namespace NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;

public partial class ShopShipmentCostSetController
{
    /// <summary>
    /// The country codes that the other sets of the legal entity name already (a country belongs to
    /// one set), leaving out the set being edited.
    /// </summary>
    public List<string> GetAllUsedCountryCodes(ShopLegalEntityModel? legalEntity, int ignoreShipmentCostSetId)
    {
        var legalEntityId = Normalize(legalEntity?.Id);
        return GetAll()
            .Where(s => Normalize(s.LegalEntityId) == legalEntityId && Normalize(s.Id) != Normalize(ignoreShipmentCostSetId))
            .SelectMany(s => s.CountryCodes ?? new List<string>())
            .Where(c => !string.IsNullOrWhiteSpace(c))
            .Select(c => c.Trim().ToUpperInvariant())
            .Distinct().OrderBy(c => c, StringComparer.Ordinal).ToList();
    }
}
