/*
 * Builds a SymlinkShowInformation for one element, given its ID and its AreaNodeType, by loading
 * it through the current project's managers. Each case loads the element and copies the ancestors
 * it exposes into the result. It then records the "original" element and page: for a symlink, the
 * target's ID and the target's page; otherwise the element's own. IDs that are not found leave
 * nulls and zero IDs rather than failing, while an unhandled context type throws.
 */
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Main.RightAreaSection.Combined;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Symlinks.Core;

namespace NorvoFen.Main.Main.ContentOperations.Symlink.Show
{
	internal static class ShowContextInfoHelper
	{
		public static SymlinkShowInformation ExpandContextInfo(int symlinkContextID, AreaNodeType symlinkContext)
		{
			// The project comes from the global host, and every lookup below goes through its
			// managers, so the IDs must belong to the currently open project.
			var project = MainHost.Instance.Project;
			var result = new SymlinkShowInformation()
			{
				Project = project,
				ContextID = symlinkContextID,
				Context = symlinkContext,
			};

			// Deeper element types fill more ancestors: a container only gets Page, while an
			// article also fills Column, Paragraph, Container and Page from its own properties.
			switch (symlinkContext)
			{
				case AreaNodeType.Container:
				{
					result.Container = project.ContainerManager.GetContainerByID(symlinkContextID);
					result.Page = result.Container?.Page;
					result.ContextID = symlinkContextID;
					result.OriginalElementType = SymlinkElementType.Container;
					result.Entity = result.Container;

					// A container that was not found counts as "not a symlink" through ?? false,
					// so the else branch runs and both original IDs end up 0.
					if (result.Container?.IsSymlink ?? false)
					{
						// For a symlink the original is the target. Example: container 7 links to
						// container 3 on page 12, giving OriginalElementID 3 and OriginalPageID
						// 12. If container 3 is missing, the element ID stays 3 but the page ID
						// becomes 0.
						result.OriginalElementID = result.Container.TargetContainerID;

						// The original container
						var src = project.ContainerManager.GetContainerByID(result.Container.TargetContainerID);
						result.OriginalPageID = src?.PageID ?? 0;
					}
					else
					{
						// The original container
						result.OriginalElementID = result.Container?.ID ?? 0;
						result.OriginalPageID = result.Container?.PageID ?? 0;
					}
					break;
				}
				case AreaNodeType.Paragraph:
				{
					result.Paragraph = project.ParagraphManager.GetParagraphByID( symlinkContextID );
					result.Container = result.Paragraph?.Container;
					result.Page = result.Paragraph?.Page;
					result.ContextID = symlinkContextID;
					result.OriginalElementType = SymlinkElementType.Paragraph;
					result.Entity = result.Paragraph;

					// Same rule as for containers: a missing paragraph leaves both original IDs at
					// 0, and a missing target paragraph leaves only OriginalPageID at 0.
					if (result.Paragraph?.IsSymlink ?? false)
					{
						result.OriginalElementID = result.Paragraph.TargetParagraphID;

						// The original paragraph
						var src = project.ParagraphManager.GetParagraphByID(result.Paragraph.TargetParagraphID);
						result.OriginalPageID = src?.PageID ?? 0;
					}
					else
					{
						// The original paragraph
						result.OriginalElementID = result.Paragraph?.ID ?? 0;
						result.OriginalPageID = result.Paragraph?.PageID ?? 0;
					}
					break;
				}

				case AreaNodeType.Column:
				{
					result.Column = project.ParagraphColumnManager.GetParagraphColumnByID(symlinkContextID);
					result.Paragraph = result.Column?.Paragraph;
					result.Container = result.Column?.Container;
					result.Page = result.Column?.Page;
					result.ContextID = symlinkContextID;
					result.OriginalElementType = SymlinkElementType.Column;
					result.Entity = result.Column;

					// A column symlink resolves through TargetParagraphColumnID and reloads that
					// column only to read its PageID.
					if (result.Column?.IsSymlink ?? false)
					{
						result.OriginalElementID = result.Column.TargetParagraphColumnID;

						// The original column
						var src = project.ParagraphColumnManager.GetParagraphColumnByID( result.Column.TargetParagraphColumnID );
						result.OriginalPageID = src?.PageID ?? 0;
					}
					else
					{
						// The original column
						result.OriginalElementID = result.Column?.ID ?? 0;
						result.OriginalPageID = result.Column?.PageID ?? 0;
					}
					break;
				}

				case AreaNodeType.Article:
				{
					result.Article = project.ArticleManager.GetArticleByID( symlinkContextID );
					result.Column = result.Article?.ParagraphColumn;
					result.Paragraph = result.Article?.Paragraph;
					result.Container = result.Article?.Container;
					result.Page = result.Article?.Page;
					result.ContextID = symlinkContextID;
					result.OriginalElementType = SymlinkElementType.Article;
					result.Entity = result.Article;

					// An article symlink resolves through TargetArticleID, and the target article
					// supplies OriginalPageID, or 0 when it cannot be loaded.
					if (result.Article?.IsSymlink ?? false)
					{
						result.OriginalElementID = result.Article.TargetArticleID;

						// The original article
						var src = project.ArticleManager.GetArticleByID(result.Article.TargetArticleID);
						result.OriginalPageID = src?.PageID ?? 0;
					}
					else
					{
						// The original article
						result.OriginalElementID = result.Article?.ID ?? 0;
						result.OriginalPageID = result.Article?.PageID ?? 0;
					}
					break;
				}

				// Any AreaNodeType other than the four handled values throws, reporting the
				// parameter name and the offending value.
				default:
					throw new System.ArgumentOutOfRangeException(nameof(symlinkContext), symlinkContext, null);
			}


			return result;
		}
	}
}
