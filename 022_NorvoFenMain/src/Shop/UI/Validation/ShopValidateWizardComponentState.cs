namespace NorvoFen.Main.Shop.UI.Validation;

/// <summary>
/// The pages of the shop validation wizard, in their order.
/// </summary>
public enum ShopValidateWizardComponentState
{
	Processing,
	FinishedSuccess,
	FinishedResults,
	FinishedError,
	UserCancelled
}
