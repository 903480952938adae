namespace NorvoFen.Main.Shop.UI.Filling;

/// <summary>
/// The pages of the wizard that activates and fills the shop, in their order.
/// </summary>
public enum ShopActivateAndFillWizardComponentStateMachineState
{
	WelcomePage,
	Processing,
	FinishedSuccess,
	FinishedError,
	UserCancelled
}
