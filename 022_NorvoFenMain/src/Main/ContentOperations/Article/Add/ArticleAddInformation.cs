/*
 * Carries the parameters of an article add on top of AddInformationBase. Its helpers resolve the
 * container, paragraph and column from the context ID, compare their page with the target page,
 * and tell group inserts from single-article inserts.
 */
using System;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.Main.ContentOperations.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.Main.Main.ContentOperations.Article.Add
{
	internal sealed class ArticleAddInformation : AddInformationBase
	{
		public WebContainer Container { get; set; }
		public WebParagraph Paragraph { get; set; }
		public WebParagraphColumn Column { get; set; }

		public string ArticleStyleName { get; set; }
		public string ArticleGroupName { get; set; }

		public string ColumnInlineCss { get; set; }
		public string ColumnCssClass { get; set; }
		public bool IgnoreMarked { get; set; }
		public int ContextArticleID { get; set; }

		public bool NoGui { get; set; }

		public StringStringDictionary FieldValues { get; set; }
	}

	internal static class ArticleAddInformationExtensions
	{
		public static bool IsOnSamePage(this ArticleAddInformation information)
		{
			// Takes the first non-null page, in the order container, paragraph, column.
			WebPage p1=information.Container?.Page ?? information.Paragraph?.Page ?? information.Column?.Page ;
			int? p1id=p1?.ID;

			int? p2id=information.Page?.ID;

			// Two nulls count as equal. With no container, paragraph, column or Page, the result
			// is true. A container on page 5 against Page ID 5 gives true, and against a null Page
			// gives false.
			bool result=(p1id==p2id);

			return result;
		}

		public static bool IsArticleGroup(this ArticleAddInformation information)
		{
			return !string.IsNullOrEmpty(information.ArticleGroupName);
		}

		/// <summary>
		/// ContextID is read according to Context. Only the fields reachable from that entity are
		/// set and the others keep their old values; for example, a Container context leaves
		/// Paragraph and Column untouched. A null project or a failed lookup sets the fields to
		/// null.
		/// </summary>
		public static void FillObjects(this ArticleAddInformation information)
		{
			var project=information.WebProject;
			var context=information.Context;

			switch(context)
			{
				case ArticleAddContext.Article:
					{
						var article=project?.ArticleManager.GetArticleByID(information.ContextID);
						information.Column=article?.ParagraphColumn;
						information.Paragraph=article?.Paragraph;
						information.Container=article?.Container;
					}
					break;
				case ArticleAddContext.Container:
					{
						var container=project?.ContainerManager.GetContainerByID(information.ContextID);
						information.Container=container;
					}
					break;
				case ArticleAddContext.Paragraph:
					{
						var paragraph=project?.ParagraphManager.GetParagraphByID(information.ContextID);
						information.Paragraph=paragraph;
						information.Container=paragraph?.Container;
					}
					break;
				case ArticleAddContext.Column:
					{
						var paragraphColumn=project?.ParagraphColumnManager.GetParagraphColumnByID(information.ContextID);
						information.Column=paragraphColumn;
						information.Paragraph=paragraphColumn?.Paragraph;
						information.Container=paragraphColumn?.Container;
					}
					break;
				// An area has no entity to resolve, so nothing is filled.
				case ArticleAddContext.Area:
					break;
				default:
					throw new ArgumentOutOfRangeException();
			}
		}
	}
}
