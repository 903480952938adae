/*
 * Adds an article next to the current selection in an area list, then selects the new entries.
 * CreateAddInformation turns the list's selection into an add request: the target context,
 * direction and owning paragraph, container and column. AddArticle passes that request to the
 * shared add controller and, if articles came back, refills the list and selects their nodes. The
 * paste controller reuses CreateAddInformation, so adding and pasting choose their insertion point
 * the same way.
 */
using System.Linq;
using System.Threading.Tasks;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTreeList.Extended;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTreeList.Normal;
using NorvoFen.Main.Main.ContentOperations.Article.Add;
using NorvoFen.Main.Main.RightAreaSection.Combined;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;

namespace NorvoFen.Main.Main.RightAreaSection.Operations.Article
{
	internal sealed class AreaListAddArticleController
	{
		private AreaArticleListUserControl owner;

		public AreaListAddArticleController(AreaArticleListUserControl owner)
		{
			this.owner = owner;
		}

		public async Task AddArticle()
		{
			ArticleAddInformation info = CreateAddInformation(owner);
			ArticleAddController controller = new ArticleAddController(owner);
			ArticleAddResult addInfo = await controller.AddArticle(info);
			// A null result or an empty article set means nothing was added, so the list is not
			// refilled.
			if(addInfo?.Articles == null || !addInfo.Articles.Any())
			{
				return;
			}
			// Refill hands the tree list to this callback, which collects the nodes of every added
			// article.
			owner.Refill((treeList) =>
			{
				System.Collections.Generic.List<DevExpress.XtraTreeList.Nodes.TreeListNode> nodesToSelect = new System.Collections.Generic.List<DevExpress.XtraTreeList.Nodes.TreeListNode>();
				DevExpress.XtraTreeList.Nodes.TreeListNode? newFoc = null;
				int foundCount = 0;
				treeList.Traverse((NorvoFen.ExtendedControls.Core.Skinning.CustomTreeList.Extended.ExtendedTreeTraverseInfo traverseInfo) =>
				{
					var item = (AreaSingleListItem)traverseInfo.Node.Tag;
					// A node matches only when both the runtime type of its entity and its ID
					// equal those of an added article, so equal IDs on different entity types do
					// not match.
					if (addInfo.Articles.Any(s => s.GetType() == item.Entity.Entity.GetType() && s.ID == item.Entity.ID))
					{
						nodesToSelect.Add(traverseInfo.Node);
						// The first match in traversal order becomes the focused node.
						if (foundCount == 0)
						{
							newFoc = traverseInfo.Node;
						}
						foundCount++;
					}
					// Traversal stops once as many matches as added articles have been counted:
					// with three added articles it stops right after the third matching node,
					// otherwise the whole tree is walked.
					if (foundCount >= addInfo.Articles.Length && newFoc != null)
					{
						traverseInfo.TreeTraversalContinueType = NorvoFen.ExtendedControls.Core.Skinning.CustomTreeList.Extended.ExtendedTreeTraversalContinueType.Stop;
					}
				});
				// The old selection is dropped so that only the added nodes end up selected.
				treeList.Selection.Clear();
				treeList.Selection.Add(nodesToSelect);
				treeList.FocusedNode = newFoc;
				newFoc.EnsureVisible();
			});
		}

		internal static ArticleAddInformation CreateAddInformation(AreaArticleListUserControl list)
		{
			// The target page is read from the main form's page tree, so the application host and
			// its main form must already exist.
			var mainForm = (NorvoFen.Main.Main.MainWindow.Core.MainForm)AppHost.MainHost.Instance.ApplicationContext.MainForm;
			var info = new ArticleAddInformation();
			info.AreaName = list.AreaInfo.Name;
			info.Page = mainForm.PageTreeControl.TreeView.SelectedPage;
			info.IgnoreMarked = false;
			info.RawParameters = new NorvoFen.CommonInterfaces.StringStringDictionary();
			// An empty list adds at area level; otherwise the selected item decides the context.
			if(list.ListViewControl.HasItems)
			{
				// With nothing selected, the first item is selected, which changes the list's
				// selection as a side effect.
				if(list.ListViewControl.SelectedItemCount <= 0)
				{
					list.ListViewControl.SelectFirstItem();
				}

				// Checks run article, container, paragraph, column; the first non-null conversion
				// sets the context, and each of the four places the new article at the bottom.
				WebArticle? art = list.ListViewControl.SelectedItem.AsArticle();
				if(art != null)
				{
					info.Context = ArticleAddContext.Article;
					info.Direction = ArticleAddDirection.Bottom;
					info.ContextID = art.ID;
					info.Paragraph = art.Paragraph;
					info.Container = art.Container;
					info.Column = art.ParagraphColumn;
				}
				else
				{
					WebContainer? con = list.ListViewControl.SelectedItem.AsContainer();
					if(con != null)
					{
						info.Context = ArticleAddContext.Container;
						info.Direction = ArticleAddDirection.Bottom;
						info.ContextID = con.ID;
						info.Container = con;
					}
					else
					{
						WebParagraph? p = list.ListViewControl.SelectedItem.AsParagraph();
						if(p != null)
						{
							info.Context = ArticleAddContext.Paragraph;
							info.Direction = ArticleAddDirection.Bottom;
							info.ContextID = p.ID;
							info.Paragraph = p;
							info.Container = p.Container;
						}
						else
						{
							WebParagraphColumn? col = list.ListViewControl.SelectedItem.AsColumn();
							if(col != null)
							{
								info.Context = ArticleAddContext.Column;
								info.Direction = ArticleAddDirection.Bottom;
								info.ContextID = col.ID;
								info.Paragraph = col.Paragraph;
								info.Container = col.Container;
								info.Column = col;
							}
							else
							{
								// A selected item that converts to none of the four kinds is
								// rejected.
								throw new System.ArgumentOutOfRangeException();
							}
						}
					}
				}
			}
			else
			{
				// Without items there is no reference entry, so the direction is None and
				// ContextID is 0.
				info.Context = ArticleAddContext.Area;
				info.Direction = ArticleAddDirection.None;
				info.ContextID = 0;
			}
			return info;
		}
	}
}
