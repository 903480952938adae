namespace NorvoFen.Main.Shop.UI.Filling
{
	/// <summary>
	/// Model for the shop activate and fill wizard.
	/// </summary>
	public sealed class ShopActivateAndFillWizardComponentModel
	{
		/// <summary>
		/// Current state of the UI wizard.
		/// </summary>
		public ShopActivateAndFillWizardComponentStateMachineState CurrentState
														{ get; set; }

		/// <summary>
		/// Whether showing the error page.
		/// </summary>
		public bool ProcessingError
														{ get; set; }

		/// <summary>
		/// Title text for the error page.
		/// </summary>
		public string ProcessingErrorTitle
														{ get; set; }

		/// <summary>
		/// Main text for the error page.
		/// </summary>
		public string ProcessingErrorText
														{ get; set; }

		/// <summary>
		/// Technical details for the error page.
		/// </summary>
		public string ProcessingErrorDetails
														{ get; set; }

		/// <summary>
		/// Planned for internal use.
		/// </summary>
		public Exception ProcessingErrorException
														{ get; set; }

		/// <summary>
		/// Result of the blocking shop filling step.
		/// </summary>
		public Shop.Filling.ShopFillingResult FillingResult
														{ get; set; }

		/// <summary>
		/// Result returned to the dialog host.
		/// </summary>
		public ShopActivateAndFillWizardComponentResult Result
														{ get; } = new ();

		/// <summary>
		/// Entered or prefilled technical mail address.
		/// </summary>
		public string EMailAddress
														{ get; set; } = string.Empty;
		/// <summary>
		/// Success hint text.
		/// </summary>
		public string SuccessMessage
														{ get; set; } = "Shop erfolgreich eingerichtet";
	} ////	Class
}
