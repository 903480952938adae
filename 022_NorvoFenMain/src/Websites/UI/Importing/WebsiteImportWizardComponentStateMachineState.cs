namespace NorvoFen.Main.Websites.UI.Importing;

/// <summary>
/// The pages of the website import wizard, in their order.
/// </summary>
public enum WebsiteImportWizardComponentStateMachineState
{
	WelcomePage,
	Processing,
	FinishedSuccess,
	FinishedError,
	UserCancelled
}
