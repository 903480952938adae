/*
 * Moves an article under another paragraph column by copying that column's ID, paragraph, area and
 * page onto the article, then storing it.
 */
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;  using System;
using System.Windows.Forms;
using NorvoFen.RuntimeBase.Model;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeGui.MiscTools;

namespace NorvoFen.Main.Main.ContentOperations.Article.Move
{
	static class ArticleMoveController
	{
		public static void SetAndStoreNewParent(WebArticle item, WebParagraphColumn newParent)
		{
			item.ParagraphColumnID = newParent.ID;
			item.ParagraphID = newParent.ParagraphID;
			item.AreaName = newParent.AreaName;
			item.PageID = newParent.PageID;
			// Storing after all four assignments saves the whole new location at once.
			item.Store();
		}

	}
}
