/*
 * Steps of the hyperlink check wizard, with separate endings for results, success, error and
 * cancellation.
 */
namespace NorvoFen.Main.HyperLinkChecking {

	public enum CheckHyperLinksWizardComponentStateMachineState {
		WelcomePage,
		Processing,
		FinishedResults,
		FinishedSuccess,
		FinishedError,
		UserCancelled
	}

}
