/*
 * Empty result type for the advanced article settings editor.
 */
namespace NorvoFen.Main.PageContent.UI.Articles.Core.AdvancedArticleSettingsEditing;

public sealed class AdvancedArticleSettingsEditComponentResult
{
	public AdvancedArticleSettingsEditComponentResult()
	{
	}
}
