/*
 * Supplies fixed value-and-label pairs for the GARAN guarantee dropdowns, with one static array
 * per setting.
 */
using DevExpress.Blazor;

namespace NorvoFen.Main.Shop.UI.Common;

internal sealed record ShopGuaranteeChoice(int Value, string Name)
{
	public static readonly ShopGuaranteeChoice[] Placements =
	{
		new(0, "Warenkorbseite"),
		new(1, "Produktdetailseiten"),
		new(2, "Warenkorb- und Produktdetailseiten"),
	};

	public static readonly ShopGuaranteeChoice[] DisplayModes =
	{
		new(0, "Nach Klick anzeigen"),
		new(1, "Immer anzeigen"),
	};

	public static readonly ShopGuaranteeChoice[] ArticleModes =
	{
		new(0, "Automatisch"),
		new(1, "Anzeigen"),
		new(2, "Nicht anzeigen"),
	};

	public static readonly ShopGuaranteeChoice[] VariantModes =
	{
		new(0, "Vom Artikel übernehmen"),
		new(1, "Eigene Unterlagen"),
		new(2, "Kein GARAN-Label"),
	};

	/// <summary>
	/// The values are listed as 3 then 2, so the no-label option comes first, and value 1 is not
	/// offered here.
	/// </summary>
	public static readonly ShopGuaranteeChoice[] LocalizedArticleModes =
	{
		new(3, "Kein GARAN-Label"),
		new(2, "Eigene Unterlagen"),
	};

	/// <summary>
	/// These carry the same labels as VariantModes but are numbered 1 to 3 instead of 0 to 2, so
	/// values from the two arrays cannot be swapped.
	/// </summary>
	public static readonly ShopGuaranteeChoice[] LocalizedVariantModes =
	{
		new(1, "Vom Artikel übernehmen"),
		new(2, "Eigene Unterlagen"),
		new(3, "Kein GARAN-Label"),
	};
}
