/*
 * Static event that passes refresh requests to subscribers; with no subscribers, raising it does
 * nothing.
 */
namespace NorvoFen.Main.PageContent.UI.Articles.Styles.Overview;

public static class ArticleStylesOverviewRefreshHub
{
	public static event Action? RefreshRequested;

	public static void RefreshIfOpen()
	{
		RefreshRequested?.Invoke();
	}
}
