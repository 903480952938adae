namespace NorvoFen.Main.PageContent.UI.Articles.Styles.Overview;

/// <summary>The tabs of the widget overview, by their index: the program's widgets and the own ones.</summary>
public enum ArticleStylesOverviewTab
{
	Internal = 0,
	Own = 1,
}
