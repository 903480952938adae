/*
 * Editable form state for one shipment cost set; record equality compares CountryCodes by list
 * reference, not by contents.
 */
using System.Collections.Generic;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;

namespace NorvoFen.Main.Shop.UI.ShipmentCosts;

public sealed record ShopShipmentCostSetEditModel
{
    public string Name { get; set; }
    public bool IsActive { get; set; }
    public bool IsCatchAllCountries { get; set; }
    public int VatFactorToUse { get; set; }
    public List<string> CountryCodes { get; set; } = [];
}
