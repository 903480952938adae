namespace NorvoFen.Main.Shop.UI.Settings;

/// <summary>
/// Represents the v17 core legal-entity edit fields of the shop settings.
/// </summary>
public sealed record ShopLegalEntityCoreEditModel
{
	/// <summary>
	/// Gets or sets the editable legal entity name.
	/// </summary>
	public string Name { get; set; }

	/// <summary>
	/// Gets or sets the editable finance language code.
	/// </summary>
	public string LanguageCode { get; set; }

	/// <summary>
	/// Gets or sets the editable finance currency code.
	/// </summary>
	public string CurrencyCode { get; set; }

	/// <summary>
	/// Gets or sets the editable decimal separator.
	/// </summary>
	public string DecimalSeparator { get; set; }

	/// <summary>
	/// Gets or sets the editable thousands separator.
	/// </summary>
	public string ThousandsSeparator { get; set; }

	/// <summary>
	/// Gets or sets the VAT factor percent text.
	/// </summary>
	public string VatFactorsPercentText { get; set; }
}
