namespace NorvoFen.Main.Pages.UI.Operations.Page.Import;

/// <summary>
/// The pages of the wizard that imports pages from another project, in their order.
/// </summary>
public enum WebProjectImportWizardComponentState
{
	SourceSelection,
	ImportSettings,
	Processing,
	FinishedSuccess,
	FinishedError
}
