/*
 * Describes one selectable country for a shipment cost set. Its display name marks countries that
 * are already used, and its search text combines the name with the country code.
 */
namespace NorvoFen.Main.Shop.UI.ShipmentCosts;

public sealed class ShopShipmentCountryOption
{
    public required string CountryCode { get; init; }

    public required string Name { get; init; }

    public bool IsEnabled { get; init; }

    public string DisplayName
    {
        get
        {
            if (IsEnabled == true)
            {
                return Name;
            }

            return Name + " (bereits verwendet)";
        }
    }

    public string SearchText
    {
        get
        {
            return Name + " " + CountryCode;
        }
    }
}
