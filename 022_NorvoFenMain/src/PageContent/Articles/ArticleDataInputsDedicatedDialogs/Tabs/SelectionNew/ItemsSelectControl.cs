/*
 * Declares a selection control that adds nothing to its base, and a tab item type whose display
 * text falls back from title to description.
 */
using NorvoFen.ExtendedControls.Core.Specialized.TabArticle.TopSelection.Frontend;
using NorvoFen.ExtendedControls.Core.Specialized.TabArticle.TopSelection.Configuration;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.Tabs.SelectionNew
{
	public class ItemsSelectControl: CombinedTopSelectionSelectionControl
	{
		public ItemsSelectControl()
		{
		}
	}


	public class TabItemInfo : BaseTabItemInfo
	{
		public string Description { get; set; }
		/// <summary>
		/// A null or empty Title falls back to Description converted from HTML to plain text;
		/// otherwise Title is returned unchanged.
		/// </summary>
		public string TitleOrDescription => string.IsNullOrEmpty(Title) ? RuntimeBase.Html.ProducerHtmlHelper.ConvertHtmlToPlainText(Description) : Title;
	}

}
