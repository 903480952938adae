/*
 * Inserts an article group into a page. It ensures the group is downloaded, reloads its content
 * for the target page, and lifts the add context to container level. It then imports the group and
 * orders the imported containers among the existing containers of the target area. The
 * TranslateAddInformation overloads rewrite context, context ID and direction in place, and throw
 * on combinations they do not handle. InsertNewArticleGroup needs WebProject, Page and AreaName
 * set, because the reload, the import and the container lookup all use them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorvoFen.Main.App.Boxes;
using NorvoFen.Main.Main.ContentOperations.Article.Add;
using NorvoFen.Main.Updating.ArticleGroup;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Grouping;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Grouping.ExportImport;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;

namespace NorvoFen.Main.Main.ContentOperations.ArticleGroup.Add
{
	internal static class ArticleGroupAddController
	{
		/// <summary>
		/// Returns every article of the imported containers, active or not, together with the
		/// imported images and files.
		/// </summary>
		public static ArticleAddResult InsertNewArticleGroup(ArticleAddInformation addInformation,RuntimeBusinessLogic.Webbing.PageContent.Articles.Grouping.ArticleGroup articleGroupToInsert)
		{
			if(articleGroupToInsert==null)
			{
				throw new App.ZpMainException($"Artikelgruppe „{addInformation.ArticleStyleName}“ wurde nicht gefunden.");
			}

			// Blocks until the asynchronous download check completes, so the reload and the import
			// start only afterwards.
			ZetaAsync.AsyncHelper.RunSync(()=>ArticleGroupDownloadUIController.CheckDownloadArticleGroupAsync(addInformation.WebProject,articleGroupToInsert,null,false));
			articleGroupToInsert.ReloadContent(addInformation.Page);

			// After this call Context is always Container or Area, which is all
			// sortImportedContainers accepts. Left and Right have become Top and Bottom.
			TranslateAddInformation(addInformation,TranslateForType.Container);

			var result=ArticleGroupImporter.Import(new ArticleGroupImportInformation
			{
				ArticleGroup=articleGroupToInsert,
				Page=addInformation.Page,
				Project=addInformation.WebProject,
				AreaName=addInformation.AreaName
			});

			sortImportedContainers(result.ImportedContainers,addInformation);

			return new ArticleAddResult
			{
				Containers=result.ImportedContainers.ToArray(),
				Articles=result.ImportedContainers
					.SelectMany(p => p.GetArticles(RuntimeBusinessLogic.Webbing.PageContent.Articles.Common.ArticleActiveMode.All),(_,article)=>article)
					.ToArray(),
				Images=result.ImportedImages.ToArray(),
				Files=result.ImportedFiles.ToArray()
			};
		}

		/// <summary>
		/// The Area context keeps the import order as it is. Any context other than Container or
		/// Area throws.
		/// </summary>
		private static void sortImportedContainers(WebContainerCollection importedContainers,ArticleAddInformation addInformation)
		{
			switch(addInformation.Context)
			{
				case ArticleAddContext.Container:
					sortIntoContainer(importedContainers,addInformation);
					break;

				case ArticleAddContext.Area:
					break;

				default:
					throw new ArgumentOutOfRangeException(nameof(addInformation.Context),addInformation.Context,null);
			}
		}

		/// <summary>
		/// Builds the full container order of the page area with the imports placed relative to the
		/// context container, then lets the helper assign order positions.
		/// </summary>
		private static void sortIntoContainer(WebContainerCollection importedContainers,ArticleAddInformation addInformation)
		{
			var containers=addInformation.WebProject.ContainerManager.GetContainersForPageAndArea(addInformation.Page.ID,addInformation.AreaName);
			// An area without containers throws, with page, area and context details added to the
			// exception's Data.
			if(containers.Count<=0)
			{
				var zpMainException=new App.ZpMainException($"Keine Container für Seite „{addInformation.Page.TitleOrName}“ und Bereich „{addInformation.AreaName}“ gefunden.")
				{
					Data=
					{
						["Page ID"]=addInformation.Page.ID,
						["Area name"]=addInformation.AreaName,
						["Context article ID"]=addInformation.ContextArticleID,
						["Context ID"]=addInformation.ContextID,
						["Context"]=addInformation.Context,
						["Direction"]=addInformation.Direction
					}
				};
				throw zpMainException;
			}

			// Any imported container already in the fetched list is removed by ID, so it appears
			// only once after being reinserted below.
			containers.RemoveAll(p => importedContainers.Any(i => i.ID==p.ID));

			// ContextID holds the container ID set by the translation. If no remaining container
			// matches, for example ID 0 from a column that was not found, the imports are appended
			// at the end.
			var marked=containers.FirstOrDefault(x => x.ID==addInformation.ContextID);
			if(marked==null)
			{
				containers.AddRange(importedContainers);
			}
			else
			{
				// Top inserts before the marked container and Bottom after it. None passes the
				// translation but throws here.
				switch(addInformation.Direction)
				{
					case ArticleAddDirection.Top:
						containers.InsertBefore(marked,importedContainers);
						break;

					case ArticleAddDirection.Bottom:
						containers.InsertAfter(marked,importedContainers);
						break;

					default:
						throw new App.ZpMainException($"Unexpected add direction „{addInformation.Direction}“ for paragraph addition.");
				}
			}

			// Receives the whole reordered list plus the imported containers.
			WebArticleContainerHelper.EnsureContainersOrderPositionForNewContainers(StoreInformation.All,containers,importedContainers);
		}


		/// <summary>
		/// With target Container, an article, column or paragraph context becomes its container.
		/// With target Paragraph, it becomes its paragraph. Example: Article context with ContextID
		/// 42, whose article has ContainerID 7, becomes Container context with ContextID 7.
		/// </summary>
		internal static void TranslateAddInformation(AddInformationBase addInformation,
			TranslateForType translateFor)
		{
			switch(translateFor)
			{
				case TranslateForType.Container:
					{
						switch(addInformation.Context)
						{
							case ArticleAddContext.Container:
							case ArticleAddContext.Area:
								break;

							case ArticleAddContext.Article:
								{
									var article=addInformation.WebProject.ArticleManager.GetArticleByID(addInformation.ContextID);
									addInformation.Context=ArticleAddContext.Container;
									addInformation.ContextID=article.ContainerID;
								}
								break;

							// A column that cannot be found yields ContextID 0.
							case ArticleAddContext.Column:
								{
									var cp=addInformation.WebProject.ParagraphColumnManager.GetParagraphColumnByID(addInformation.ContextID);
									addInformation.Context=ArticleAddContext.Container;
									addInformation.ContextID=cp?.ContainerID ?? 0;
								}
								break;

							case ArticleAddContext.Paragraph:
								{
									var cp=addInformation.WebProject.ParagraphManager.GetParagraphByID(addInformation.ContextID);
									addInformation.Context=ArticleAddContext.Container;
									addInformation.ContextID=cp?.ContainerID ?? 0;
								}
								break;

							default:
								throw new ArgumentOutOfRangeException();
						}
					}
					break;

				// Container and Area contexts stay as they are. The other contexts become
				// Paragraph.
				case TranslateForType.Paragraph:
					{
						switch(addInformation.Context)
						{
							case ArticleAddContext.Container:
							case ArticleAddContext.Area:
								break;

							case ArticleAddContext.Article:
								{
									var article=addInformation.WebProject.ArticleManager.GetArticleByID(addInformation.ContextID);
									addInformation.Context=ArticleAddContext.Paragraph;
									addInformation.ContextID=article.ParagraphID;
								}
								break;

							case ArticleAddContext.Column:
								{
									var cp=addInformation.WebProject.ParagraphColumnManager.GetParagraphColumnByID(addInformation.ContextID);
									addInformation.Context=ArticleAddContext.Paragraph;
									addInformation.ContextID=cp?.ParagraphID ?? 0;
								}
								break;

							case ArticleAddContext.Paragraph:
								{
									// The ID is taken back from the lookup result, so an unknown
									// paragraph ID becomes 0.
									var cp=addInformation.WebProject.ParagraphManager.GetParagraphByID(addInformation.ContextID);
									addInformation.Context=ArticleAddContext.Paragraph;
									addInformation.ContextID=cp?.ID ?? 0;
								}
								break;

							default:
								throw new ArgumentOutOfRangeException();
						}
					}
					break;

				default:
					throw new ArgumentOutOfRangeException(nameof(translateFor),translateFor,null);
			}

			// Runs for both targets: Left maps to Top and Right to Bottom. None, Top and Bottom
			// pass through, and any other value throws.
			switch(addInformation.Direction)
			{
				case ArticleAddDirection.Left:
					addInformation.Direction=ArticleAddDirection.Top;
					break;

				case ArticleAddDirection.Right:
					addInformation.Direction=ArticleAddDirection.Bottom;
					break;

				default:
					throw new ArgumentOutOfRangeException();

				case ArticleAddDirection.None:
				case ArticleAddDirection.Top:
				case ArticleAddDirection.Bottom:
					break;
			}
		}

		/// <summary>
		/// For paragraph-column adds, an article context becomes the article's column. Column
		/// contexts map vertical directions to horizontal ones. Paragraph and Area contexts map
		/// horizontal to vertical. A Container context throws.
		/// </summary>
		internal static void TranslateAddInformation(ParagraphColumnAddInformation addInformation)
		{
			switch(addInformation.Context)
			{
				case ArticleAddContext.Article:
					{
						var article=addInformation.WebProject.ArticleManager.GetArticleByID(addInformation.ContextID);
						addInformation.Context=ArticleAddContext.Column;
						// Top becomes Left and Bottom becomes Right, the same mapping the Column
						// case uses.
						addInformation.ContextID=article.ParagraphColumnID;

						switch(addInformation.Direction)
						{
							case ArticleAddDirection.Top:
								addInformation.Direction=ArticleAddDirection.Left;
								break;

							case ArticleAddDirection.Bottom:
								addInformation.Direction=ArticleAddDirection.Right;
								break;

							default:
								throw new ArgumentOutOfRangeException();

							case ArticleAddDirection.None:
							case ArticleAddDirection.Left:
							case ArticleAddDirection.Right:
								break;
						}
					}
					break;

				case ArticleAddContext.Column:
					switch(addInformation.Direction)
					{
						case ArticleAddDirection.Top:
							addInformation.Direction=ArticleAddDirection.Left;
							break;

						case ArticleAddDirection.Bottom:
							addInformation.Direction=ArticleAddDirection.Right;
							break;

						default:
							throw new ArgumentOutOfRangeException();

						case ArticleAddDirection.None:
						case ArticleAddDirection.Left:
						case ArticleAddDirection.Right:
							break;
					}
					break;

				case ArticleAddContext.Paragraph:
				case ArticleAddContext.Area:
					switch(addInformation.Direction)
					{
						case ArticleAddDirection.Left:
							addInformation.Direction=ArticleAddDirection.Top;
							break;

						case ArticleAddDirection.Right:
							addInformation.Direction=ArticleAddDirection.Bottom;
							break;

						default:
							throw new ArgumentOutOfRangeException();

						case ArticleAddDirection.None:
						case ArticleAddDirection.Top:
						case ArticleAddDirection.Bottom:
							break;
					}
					break;

				default:
					throw new ArgumentOutOfRangeException(nameof(addInformation.Context),addInformation.Context,null);
			}
		}

		/// <summary>
		/// Chooses the level that the first TranslateAddInformation overload lifts the context to.
		/// </summary>
		public enum TranslateForType
		{
			Container,
			Paragraph
		}
	}
}
