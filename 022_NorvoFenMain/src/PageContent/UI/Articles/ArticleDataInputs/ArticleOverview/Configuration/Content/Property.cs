namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.ArticleOverview.Configuration.Content;

/// <summary>What an article overview sorts its articles by (stored by name in the field's "SortField" value).</summary>
public enum Property
{
	DateCreated,
	Name,
	Position,
	Creator,
}
