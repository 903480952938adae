/*
 * Two empty argument types with no data; only their type tells the two change notifications apart.
 */
namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.TabularData.Customizing.Content;

public sealed class StylesComponentContentChangedEventArgs
{
}

public sealed class HtmlAttribsComponentContentChangedEventArgs
{
}
