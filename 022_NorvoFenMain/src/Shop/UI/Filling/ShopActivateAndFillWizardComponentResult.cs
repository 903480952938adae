namespace NorvoFen.Main.Shop.UI.Filling
{
	/// <summary>
	/// Data returned by the shop activate and fill wizard.
	/// </summary>
	public sealed class ShopActivateAndFillWizardComponentResult
	{
		/// <summary>
		/// True when shop activation and filling finished successfully.
		/// </summary>
		public bool Activated
														{ get; set; }
	} ////	Class
}
