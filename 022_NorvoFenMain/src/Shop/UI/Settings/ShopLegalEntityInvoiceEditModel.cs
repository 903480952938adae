namespace NorvoFen.Main.Shop.UI.Settings;

/// <summary>
/// Represents the v17 file and page edit fields for the invoice group.
/// </summary>
public sealed record ShopLegalEntityInvoiceEditModel
{
	/// <summary>
	/// Gets or sets the selected finance e-mail attachment 01 file OID.
	/// </summary>
	public string EMailAttachment01FileOid { get; set; }

	/// <summary>
	/// Gets or sets the selected finance e-mail attachment 02 file OID.
	/// </summary>
	public string EMailAttachment02FileOid { get; set; }

	/// <summary>
	/// Gets or sets the selected term-and-conditions page OID.
	/// </summary>
	public string AgbPageOid { get; set; }

	/// <summary>
	/// Gets or sets the selected revocation page OID.
	/// </summary>
	public string RevocationPageOid { get; set; }

	/// <summary>
	/// Gets or sets the selected shipment-costs page OID.
	/// </summary>
	public string ShipmentCostsPageOid { get; set; }

	/// <summary>
	/// Gets or sets the selected privacy page OID.
	/// </summary>
	public string PrivacyPageOid { get; set; }
}
