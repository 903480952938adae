namespace NorvoFen.Main.Websites.UI.Creation;

/// <summary>
/// The pages of the website creation wizard, in their order.
/// </summary>
public enum WebsiteCreateWizardComponentStateMachineState
{
	WelcomePage,
	NamePage,
	Processing,
	FinishedSuccess,
	FinishedError,
	UserCancelled
}
