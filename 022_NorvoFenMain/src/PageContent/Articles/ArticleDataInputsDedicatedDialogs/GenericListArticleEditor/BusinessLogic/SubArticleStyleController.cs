/*
 * Creates a copy of an article style whose field definitions are replaced by the local fields from
 * the style's configuration, changing the clone rather than the style passed in.
 */
#nullable enable
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.GenericListArticleEditor.BusinessLogic;

internal static class SubArticleStyleController
{
	public static WebArticleStyle CreateSubStyle(WebArticleStyle articleStyle)
	{
		var cfg = ConfigurationSettingsController.Read(articleStyle);

		var subStyle = articleStyle.Clone();

		subStyle.ChangeFieldDefinitions(cfg?.LocalFields);

		return subStyle;
	}
}
