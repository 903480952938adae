namespace NorvoFen.Main.Websites.UI.Importing;

/// <summary>
/// The pages of the dialog that reports a failed website import, in their order.
/// </summary>
public enum ReportImportComponentState
{
	Editing,
	Sending,
	FinishedSuccess,
	FinishedError
}
