namespace NorvoFen.Main.Developer.ExportArticleGroup;

/// <summary>
/// The pages of the article group export wizard, in their order.
/// </summary>
public enum ExportArticleGroupComponentState
{
	ArticleSelection,
	Attributes,
	Save,
	Processing,
	FinishedSuccess,
	FinishedError,
	UserCancelled
}
