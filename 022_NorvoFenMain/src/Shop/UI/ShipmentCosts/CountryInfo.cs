/*
 * Plain data holder for a country's code, display name and sort position.
 */
namespace NorvoFen.Main.Shop.UI.ShipmentCosts;

public sealed class CountryInfo
{
	public string CountryCode { get; set; }

	public string Name { get; set; }

	public int OrderPosition { get; set; }
}
