/*
 * Shows one page-template area as a tree of containers, then paragraphs, then paragraph columns,
 * then articles, and lets the user select, reorder and drop those entries. Refill rebuilds every
 * node from a WebPage and, unless the caller supplies its own select action, restores the scroll
 * position, the selection and the focus by matching entity IDs. Each node's Tag holds an
 * AreaSingleListItem. A calculator chosen per item decides row height and custom drawing. During
 * drag and drop, the destination item decides whether it accepts the dragged item and then
 * performs the drop itself.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils.Drawing;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using NorvoFen.CommonInterfaces;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTreeList.Extended;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTreeList.Normal;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Templates.Files;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Deletion;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Deletion;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Deletion;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using Zeta.VoyagerLibrary.Core.WinForms.Common;

namespace NorvoFen.Main.PageContent.ColumnView.Implementation.CoreList
	{
	public class CoreAreaArticleListControlNew : MyTreeList, IActualCalculatorOwner
		{
		/// <summary>
		/// Stays null in design mode, so the height and draw handlers check it before use.
		/// </summary>
		private readonly ActualCalculatorChooser _calculator;
		private		IContainer	components;

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IgnoreSelectionChanges { get; set; }

		/// <summary>
		/// In design mode only InitializeComponent runs, so the column, key field, calculator,
		/// colours and drag settings are skipped.
		/// </summary>
		public CoreAreaArticleListControlNew()
			{
			InitializeComponent();

			if (!DesignModeHelper.IsDesignMode)
				{
				new TreeListViewStateByUniqueString(this);
				Columns.Clear();
				// The single column holds the entity ID passed as node data to each CreateNewNode
				// call.
				TreeListColumn title = new TreeListColumn {Caption = "Items", VisibleIndex = 0};
				Columns.Add(title);
				KeyFieldName = "UniqueStringID";

				_calculator = new ActualCalculatorChooser(this);

				WantNormalBackground = true;
				// The skin's tree background is copied to the control, the rows and the empty area
				// so every part of the list shows one colour.
				Color backgroundColor = SkinningConfiguration.ProducerSkinManager.Instance.CurrentSkin.TreeViewAppearanceInfos.BackgroundColor;
				BackColor = backgroundColor;
				Appearance.Row.BackColor = backgroundColor;
				Appearance.Row.BackColor2 = backgroundColor;
				Appearance.Empty.BackColor = backgroundColor;
				Appearance.Empty.BackColor2 = backgroundColor;

				OptionsBehavior.AllowPixelScrolling = DevExpress.Utils.DefaultBoolean.True;
				// Double-click does not expand or collapse nodes; containers are expanded by
				// Refill instead.
				OptionsBehavior.AllowExpandOnDblClick = false;

				configureDragAndDrop();
				}
			}

		public PageTemplateAreaInfo AreaInfo { get; private set; }

		/// <summary>
		/// Assumes the control sits two levels below a CombinedAreaListsUserControl; with no parent
		/// it yields null, and with another grandparent type the cast throws.
		/// </summary>
		public CombinedAreaListsUserControl CombinedAreaListsUserControl => (CombinedAreaListsUserControl)Parent?.Parent;

		public int SelectedItemCount => SelectionCount;

		public AreaSingleListItem SelectedItem => SelectedNode.Tag as AreaSingleListItem;

		/// <summary>
		/// Builds a new list on each call, in SelectedNodes order, so it stays valid after the
		/// nodes are cleared; a Tag that is not an AreaSingleListItem makes the cast throw.
		/// </summary>
		public IEnumerable<AreaSingleListItem> SelectedItems
			{
			get
				{
				List<AreaSingleListItem> result = new List<AreaSingleListItem>();
				foreach (TreeListNode node in SelectedNodes)
					{
					result.Add((AreaSingleListItem)node.Tag);
					}
				return result;
				}
			}

		public bool HasItems => Nodes.Count > 0;

		/// <summary>
		/// Rebuilds the whole tree for the given area, with redraw and command-routing idle work
		/// paused and the node changes wrapped in BeginUpdate/EndUpdate. Nodes are built depth
		/// first, one level per entity kind. When alternativeSelectAction is null, the previous
		/// view state is restored; otherwise that action alone chooses the selection.
		/// </summary>
		public void Refill(PageTemplateAreaInfo areaInfo, WebPage parentPage, Action<MyTreeList> alternativeSelectAction,bool pushPop)
			{
			using (new ControlRedrawPauser(this))
				{
				using (new UICommandRoutingIdlePauser())
					{
					// Scroll position, focused item and selected entities are captured before
					// Nodes.Clear, because clearing discards the nodes they refer to; only the
					// entity wrappers survive for matching later.
					int pixOfTop = TopVisibleNodePixel;
					AreaSingleListItem foc = FocusedNode?.Tag as AreaSingleListItem;
					List<WebEntityWrapper> sel = SelectedItems.Select(i => i.Entity).ToList();
					// Set before any node is built, so AreaInfo already names the new area while
					// the tree is being filled.
					AreaInfo = areaInfo;

					BeginUpdate();

					Nodes.Clear();

					// Containers are looked up by area name on the parent page; an area with no
					// containers leaves the tree empty.
					WebContainerCollection containers = parentPage.GetContainers(areaInfo.Name);

					foreach (WebContainer container in containers)
						{
						AreaSingleListItem containerAsi = new AreaSingleListItem()
						{
							Entity = new WebEntityWrapper()
							{
								Entity = container,
								ID = container.ID
							},
							NodeType = AreaNodeType.Container,
							FirstChildArticle = container.GetFirstArticle()
						};
						// A null parent makes the container a root node; its Tag is the item and
						// its node data is the container ID.
						TreeListNode containerNode = this.CreateNewNode((TreeListNode)null, new object[]
						{
							container.ID
						}, containerAsi);

						// Each item keeps a back-reference to its node so item code can reach the
						// tree position.
						containerAsi.OwningNode = containerNode;

						WebParagraphCollection paragraphs = container.Paragraphs;
						// Only the paragraph collection is null-checked; columns and articles are
						// iterated directly.
						if (paragraphs != null)
							{
							foreach (WebParagraph paragraph in paragraphs)
								{
								AreaSingleListItem paragraphAsi = new AreaSingleListItem()
								{
									Entity = new WebEntityWrapper()
									{
										Entity = paragraph,
										ID = paragraph.ID
									},
									NodeType = AreaNodeType.Paragraph,
									FirstChildArticle = paragraph.GetFirstArticle()
								};

								TreeListNode paragraphNode = this.CreateNewNode(containerNode, new object[]
								{
								paragraph.ID
								}, paragraphAsi);

								paragraphAsi.OwningNode = paragraphNode;

								WebParagraphColumnCollection paragraphColumns = paragraph.Columns;
								foreach (WebParagraphColumn column in paragraphColumns)
									{
									AreaSingleListItem columnAsi = new AreaSingleListItem()
									{
										Entity = new WebEntityWrapper()
										{
											Entity = column,
											ID = column.ID
										},
										NodeType = AreaNodeType.Column,
										FirstChildArticle = column.GetFirstArticle()
									};
									TreeListNode columnNode = this.CreateNewNode(paragraphNode, new object[]
									{
										column.ID
									}, columnAsi);

									columnAsi.OwningNode = columnNode;

									// ArticleActiveMode.All is passed, so the article level lists
									// whatever that mode returns, not a filtered subset.
									List<WebArticle> articles = column.GetArticles(ArticleActiveMode.All);
									foreach (WebArticle article in articles)
										{
										// For article items, FirstChildArticle is the article
										// itself.
										AreaSingleListItem paragraphColumnAsi = new AreaSingleListItem()
										{
											Entity = new WebEntityWrapper()
											{
												Entity = article,
												ID = article.ID
											},
											NodeType = AreaNodeType.Article,
											FirstChildArticle = article,
										};
										TreeListNode paragraphColumnNode = this.CreateNewNode(columnNode, new object[]
										{
											article.ID
										}, paragraphColumnAsi);

										paragraphColumnAsi.OwningNode = paragraphColumnNode;
										}
									}
								}
							}

					// Each container subtree is fully expanded right after it is built.
					containerNode.ExpandAll();
						}

					// The pixel position and the old selection are restored only here; with an
					// alternative action the caller must handle both.
					if (alternativeSelectAction == null)
						{
						TopVisibleNodePixel = pixOfTop; // restore first visible position

						// restore old selections
						if (sel.Any())
						{
						List<TreeListNode> nodesToSelect = new List<TreeListNode>();
							TreeListNode? newFoc = null;
							int foundCount = 0;
							// Walks the new tree looking for nodes whose entity type and ID match
							// a saved selection, and for the node matching the saved focus by
							// wrapper type and ID.
							Traverse((traverseInfo) =>
							{
								AreaSingleListItem item = (AreaSingleListItem)traverseInfo.Node.Tag;
								if (sel.Any(s => s.Entity.GetType() == item.Entity.Entity.GetType()  && s.ID == item.Entity.ID))
								{
									nodesToSelect.Add(traverseInfo.Node);
								foundCount++;
							}
							if (foc != null && item.Entity.GetType() == foc.Entity.GetType() && item.Entity.ID == foc.Entity.ID)
								{
									newFoc = traverseInfo.Node;
								}

							// Stops early once as many matches as saved selections are found and
							// the focus is either not needed or already found. For example, with
							// two saved entries and no focus, it stops at the second match; with a
							// focus not yet found, it keeps walking.
							if (foundCount >= sel.Count)
								{
									if (foc == null || newFoc != null)
									{
									traverseInfo.TreeTraversalContinueType = ExtendedTreeTraversalContinueType.Stop;
								}
							}
							});
						// The old selection is replaced by the matches; if the focused entity no
						// longer exists, newFoc stays null and focus is cleared.
						Selection.Clear();
						Selection.Add(nodesToSelect);
						FocusedNode = newFoc;
						}
						}
					else
						{
						alternativeSelectAction(this); // let calling controller select value here
						}

					EndUpdate();
					}
				}
			}

		/// <summary>
		/// Gathers the entities of all current nodes first and only then runs the deletion passes,
		/// so deletions cannot disturb the traversal. The passes run in a fixed order: the columns
		/// holding articles, then columns, paragraphs and containers. It returns true if any
		/// deletion or hierarchy check reported a change; the nodes themselves are not rebuilt
		/// here.
		/// </summary>
		public bool CheckDeleteEmptyContainersAndParagraphsAndColumns()
			{
			// One clone of StoreInformation.All is shared by every EnsureHierachy call below.
			StoreInformation si = StoreInformation.All.Clone();

			// All Containers, Paragraphs, Columns, Articles
			bool anythingDeleted = false;

			// Collect articles
			List<WebArticle> articles = new List<WebArticle>();

			// Collect para to delete
			List<WebParagraph> paras = new List<WebParagraph>();

			// Collect cols
			List<WebParagraphColumn> cols = new List<WebParagraphColumn>();

			// Collect containers
			List<WebContainer> containers = new List<WebContainer>();

			Traverse(delegate(ExtendedTreeTraverseInfo traverseInfo)
			{
				AreaSingleListItem asi = (AreaSingleListItem)traverseInfo.Node.Tag;
				switch (asi.NodeType)
				{
					case AreaNodeType.Article:
					articles.Add((WebArticle)asi.Entity.Entity);
						break;
					case AreaNodeType.Paragraph:
					paras.Add((WebParagraph)asi.Entity.Entity);
						break;
					case AreaNodeType.Container:
					containers.Add((WebContainer)asi.Entity.Entity);
						break;
					case AreaNodeType.Column:
					cols.Add((WebParagraphColumn)asi.Entity.Entity);
						break;
				}
			});

			// Checks the column that owns each article; a column holding three articles is checked
			// three times.
			articles.ForEach(a =>
			{
				WebParagraphColumn paraCol = a.ParagraphColumn;
				if (ParagraphColumnDeletionController.CheckDeleteEmptyColumn(paraCol))
				{
				anythingDeleted = true;
			}
			});

			// Besides the column itself, the hierarchy of its parent paragraph is checked.
			cols.ForEach(a =>
			{
				WebParagraphColumn col = a;
				WebParagraph para = a.Paragraph;

				// Check delete empty or ensure single empty para
				if (ParagraphColumnDeletionController.CheckDeleteEmptyColumn(col))
				{
					anythingDeleted = true;
				}

				// Check sanity
				if (ParagraphSanityController.EnsureHierachy(si, para))
				{
					anythingDeleted = true;
				}
			});

			paras.ForEach(a =>
			{
				WebParagraph thePara = a;

				// Check delete empty or ensure single empty para
				if (ParagraphDeletionController.CheckDeleteEmptyParagraph(thePara))
				{
					anythingDeleted = true;
				}

				// Check sanity
				if (ParagraphSanityController.EnsureHierachy(si, thePara))
				{
					anythingDeleted = true;
				}
			});

			containers.ForEach(a =>
			{
				WebContainer thec = a;

				// Check delete empty or ensure single empty para
				if (ContainerDeletionController.CheckDeleteEmptyContainer(thec))
				{
					anythingDeleted = true;
				}

				// Check sanity
				if (ParagraphSanityController.EnsureHierachy(si, thec))
				{
					anythingDeleted = true;
				}
			});

			return anythingDeleted;
			}

		/// <summary>
		/// Satisfies IActualCalculatorOwner by handing the calculator this control.
		/// </summary>
		public MyTreeList Tree => this;

		public bool IsRssEnabled { get; set; }

		public void Clear()
			{
			Nodes.Clear();
			}

		/// <summary>
		/// AutoNodeHeight is off, so this handler sets row heights; a RowHeight of zero or less
		/// keeps the tree's default height.
		/// </summary>
		private void CoreAreaArticleListControlNew_CalcNodeHeight(object sender, CalcNodeHeightEventArgs e)
			{
			if (_calculator != null)
				{
				AreaSingleListItem? asi = (AreaSingleListItem?)e.Node.Tag;
				ActualBaseCalculator aac = _calculator.CheckGetCalculator(asi);
				int rowHeight = aac.RowHeight;
				if (rowHeight > 0)
					{
					e.NodeHeight = rowHeight;
					}
				}
			}

		/// <summary>
		/// When the calculator draws the cell and returns true, Handled suppresses the tree's
		/// default drawing.
		/// </summary>
		private void CoreAreaArticleListControlNew_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
			{
			if (_calculator != null)
				{
				AreaSingleListItem? asi = (AreaSingleListItem?)e.Node.Tag;
				ActualBaseCalculator aac = _calculator.CheckGetCalculator(asi);

				if (aac.Draw(e, asi))
					{
					e.Handled = true;
					}
				}
			}

		/// <summary>
		/// Selects and focuses the first root node; in multi-select mode, earlier selections are
		/// not cleared here.
		/// </summary>
		public void SelectFirstItem()
			{
			if (Nodes.Count > 0)
				{
				TreeListNode node = Nodes.First();
				node.EnsureVisible();
				node.Selected = true;
				FocusedNode = node;
				}
			}

		/// <summary>
		/// Finds the first node in traversal order whose node type and entity ID both match, then
		/// selects and focuses it. It returns false and leaves the selection untouched when nothing
		/// matches.
		/// </summary>
		internal bool SelectElementByID(GotoSelectInfo gotoSelectInfo)
			{
			TreeListNode node = null;
			Traverse((traverseInfo) =>
			{
				AreaSingleListItem asi = (AreaSingleListItem)traverseInfo.Node.Tag;

				if (asi.NodeType == gotoSelectInfo.Type && asi.Entity.ID == gotoSelectInfo.ID)
				{
				node = traverseInfo.Node;
					traverseInfo.TreeTraversalContinueType = ExtendedTreeTraversalContinueType.Stop;
				}
				else
				{
					traverseInfo.TreeTraversalContinueType = ExtendedTreeTraversalContinueType.Continue;
				}
			});

			if (node == null)
				{
				return false;
				}

			node.EnsureVisible();
			node.Selected = true;
			FocusedNode = node;
			return true;
			}

		protected override void Dispose(bool disposing)
			{
			if (disposing && this.components != null)
				{
				this.components.Dispose();
				}
			base.Dispose(disposing);
			}

		/// <summary>
		/// Makes the tree read-only and non-editable, with multi-select, right-click selection and
		/// no headers, grid lines or indicator. It also wires the height and draw handlers that the
		/// calculator drives.
		/// </summary>
		private void InitializeComponent()
			{
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// OptionsBehavior
			// 
			this.OptionsBehavior.AutoNodeHeight = false;
			this.OptionsBehavior.Editable = false;
			this.OptionsBehavior.ImmediateEditor = false;
			this.OptionsBehavior.ReadOnly = true;
			// 
			// OptionsClipboard
			// 
			this.OptionsClipboard.AllowCopy = DevExpress.Utils.DefaultBoolean.False;
			// 
			// OptionsSelection
			// 
			this.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.OptionsSelection.MultiSelect = true;
			this.OptionsSelection.SelectNodesOnRightClick = true;
			// 
			// OptionsView
			// 
			this.OptionsView.ShowColumns = false;
			this.OptionsView.ShowHorzLines = false;
			this.OptionsView.ShowIndicator = false;
			this.OptionsView.ShowVertLines = false;
			// 
			// CoreAreaArticleListControlNew
			// 
			this.CalcNodeHeight += new DevExpress.XtraTreeList.CalcNodeHeightEventHandler(this.CoreAreaArticleListControlNew_CalcNodeHeight);
			this.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.CoreAreaArticleListControlNew_CustomDrawNodeCell);
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);

			}

		private void configureDragAndDrop()
			{
			// Multiple mode lets the whole selection be dragged; isDraggableSelection then limits
			// which selections may start a drag.
			OptionsDragAndDrop.DragNodesMode = DragNodesMode.Multiple;
			}

		/// <summary>
		/// An empty selection cannot be dragged, and a single node can be dragged unless it is an
		/// implicit symlink. For larger selections, every later node must share the first node's
		/// parent and Entity type and must not be an implicit symlink. For example, three siblings
		/// of one container with the same wrapper type pass.
		/// </summary>
		private static bool isDraggableSelection(ICollection<TreeListNode> nodes)
			{
			switch (nodes.Count)
				{
				case 0:
					return false;

				case 1:
					AreaSingleListItem asi0 = (AreaSingleListItem)nodes.First().Tag;
					return !asi0.IsImplicitSymlink;
				}

			ICollection<TreeListNode> n = nodes;

			TreeListNode tln0 = n.First();
			AreaSingleListItem asi = (AreaSingleListItem)tln0.Tag;
			Type type0 = asi.Entity.GetType();
			TreeListNode parent = tln0.ParentNode;
			foreach (TreeListNode tln in n.Skip(1))
				{
				if (tln.ParentNode != parent)
					{
					return false;
					}

				AreaSingleListItem asi2 = (AreaSingleListItem)tln.Tag;
				if (asi2.Entity.GetType() != type0)
					{
					return false;
					}

				if (asi2.IsImplicitSymlink)
					{
					return false;
					}
				}

			return true;
			}

		/// <summary>
		/// The base call runs first, and then CanDrag is overwritten with this control's own rule.
		/// </summary>
		protected override void RaiseBeforeDragNode(BeforeDragNodeEventArgs e)
			{
			base.RaiseBeforeDragNode(e);

			// Check drag type
			e.CanDrag = isDraggableSelection(e.Nodes);
			}

		/// <summary>
		/// Accepts only TreeListNode data. For each selected node, the effect becomes None if the
		/// target lies within that node or if the destination refuses it. With no node under the
		/// cursor, destinationAsi is null and the effect is None.
		/// </summary>
		protected override void OnDragEnter(DragEventArgs e)
			{
			DXDragEventArgs dragInfo = this.GetDXDragEventArgs(e);
			base.OnDragEnter(e);

			// If from id lists in general...
			if (e.Data.GetDataPresent(typeof(TreeListNode)))
				{
				// Where are we dragging to..?
				Point pt = PointToClient(new Point(e.X, e.Y));
				TreeListHitInfo info = CalcHitInfo(pt);
				LogAndTraceHelper.LogInfo($"[D&D] - OnDragEnter - Hit type = „{info.HitInfoType}“ ({DateTime.Now.Ticks})");

				// Where would we drop..?
				TreeListNode? tln = info.Node;

				// Dropping onto the node itself..?
				AreaSingleListItem? destinationAsi = (AreaSingleListItem?)tln?.Tag;

				// What are we dragging..?
				MyTreeListNodeList nodes = SelectedNodes;
					foreach (TreeListNode kn in nodes)
					{
					// Where we are dragging to and dragging the same element..?
						if (ExtendedTreeListControl.IsChildNodeOf(tln, kn))
						{
							// No chance
							e.Effect = DragDropEffects.None;
							return;
							}

					// What are we dragging..?
					AreaSingleListItem dragAsi = (AreaSingleListItem)kn.Tag;

					// The drop type depends only on the insert position, so it is the same for
					// every dragged node.
					ExtendedTreeDropOperationType dropType = getDropOperationType(dragInfo.DragInsertPosition);

					// Ask if we can drop..!
						e.Effect = destinationAsi?.CanDropOntoMe(dragAsi, dropType) ?? DragDropEffects.None;
						if (e.Effect == DragDropEffects.None)
						{
							// No chance
							return;
							}
						}

				// Drop possible...
				}
			else
				{
				// Unknown drop
				e.Effect = DragDropEffects.None;
				}
			}

			/// <summary>
			/// Repeats the enter check on every move. With no node under the cursor, the effect is
			/// None at once. Otherwise the destination item is asked about each selected node in
			/// turn, and the walk stops at the first refusal.
			/// </summary>
			protected override void OnDragOver(DragEventArgs e)
			{
			DXDragEventArgs dragInfo = this.GetDXDragEventArgs(e);
			base.OnDragOver(e);

			ExtendedTreeDropOperationType dropType = getDropOperationType(dragInfo.DragInsertPosition);

			// If from id lists in general...
			if (e.Data.GetDataPresent(typeof(TreeListNode)))
				{
				// Where are we dragging to..?
				Point pt = PointToClient(new Point(e.X, e.Y));
				TreeListHitInfo info = CalcHitInfo(pt);
				TreeListNode tln = info.Node;
				if (tln == null)
				{
					LogAndTraceHelper.LogInfo($"[D&D] - OnDragOver - Drop operation type = „{dropType}“, node = NULL ({DateTime.Now.Ticks})");
					e.Effect = DragDropEffects.None;
					return;
				}
				LogAndTraceHelper.LogInfo($"[D&D] - OnDragOver - Drop operation type = „{dropType}“, node = „{tln.GetDisplayText(0)}“ ({DateTime.Now.Ticks})");

				// What are we dragging..?
				MyTreeListNodeList nodes = SelectedNodes;
				foreach (TreeListNode kn in nodes)
					{
					// Where we are dragging to and dragging the same element..?
					if (ExtendedTreeListControl.IsChildNodeOf(tln, kn))
						{
						// No chance
						e.Effect = DragDropEffects.None;
						}
					else
						{
						// Where would we drop..?
						TreeListNode dest0 = info.Node;

						// Dropping onto the node itself..?
						AreaSingleListItem destinationAsi = (AreaSingleListItem)dest0.Tag;

						// What are we dragging..?
						AreaSingleListItem dragAsi = (AreaSingleListItem)kn.Tag;

						// Ask if we can drop..!
						e.Effect = destinationAsi.CanDropOntoMe(dragAsi, dropType);
						if (e.Effect == DragDropEffects.None)
							{
							// No chance
							return;
							}
						}
					}

				// Drop possible
				}
			else
				{
				// Unknown drop
				LogAndTraceHelper.LogInfo($"[D&D] - OnDragOver - Drop operation type = „{dropType}“, NO TREELISTNODE data ({DateTime.Now.Ticks})");
				e.Effect = DragDropEffects.None;
				}
			}

		/// <summary>
		/// Only the first selected node is checked. If the destination accepts it, that item is
		/// passed to HandleDropOntoMe; otherwise null is passed. HandleDropOntoMe is still called,
		/// and the destination then performs the drop.
		/// </summary>
		protected override void OnDragDrop(DragEventArgs e)
			{
			// If from id lists in general...
			if (e.Data.GetDataPresent(typeof(TreeListNode)))
				{
				DXDragEventArgs dragInfo = this.GetDXDragEventArgs(e);

				// Where are we dragging to..?
				Point pt = PointToClient(new Point(e.X, e.Y));
				TreeListHitInfo hitInfo = CalcHitInfo(pt);
				TreeListNode tln = hitInfo.Node;

				// Where would we add new items..? (Check will take place in control for each item if it is valid there to drop
				AreaSingleListItem destinationAsi = (AreaSingleListItem)tln.Tag;

				// Did we drag old data..?
				MyTreeListNodeList nodes = SelectedNodes;

				AreaSingleListItem? foundSymlink = null;
				ExtendedTreeDropOperationType dropType = getDropOperationType(dragInfo.DragInsertPosition);

				// If copy drag or move from other source, check if to-be-pasted id are a symlink...
				if (nodes.Count > 0)
				{
					TreeListNode node = nodes[0]; // Any node...
					AreaSingleListItem dragAsi = (AreaSingleListItem)node.Tag;

					if (!ExtendedTreeListControl.IsChildNodeOf(tln, node) && destinationAsi.CanDropOntoMe(dragAsi, dropType) != DragDropEffects.None)
					{
						foundSymlink = dragAsi;
					}
				}

				// Dropping complete!
				using (new WaitCursor(WaitCursorOption.ShortSleep))
					{
					// Sorting and updates are suspended around the drop, and finally ends both
					// even if the handler throws.
					BeginSort();
					BeginUpdate();
					try
						{
						destinationAsi.HandleDropOntoMe(foundSymlink, dropType);
						}
					finally
						{
						EndUpdate();
						EndSort();
						}
					}
				}

			// Not complete..!
			e.Effect = DragDropEffects.None;
			}

		/// <summary>
		/// Maps the DevExpress insert position to the tree's drop type; None counts as a drop onto
		/// the node as a child, and any other value throws.
		/// </summary>
		private static ExtendedTreeDropOperationType getDropOperationType(DragInsertPosition direction)
			{
			Trace.TraceInformation($"[DRAGINSERTPOSITION] {direction}.");

			switch (direction)
				{
				case DragInsertPosition.None:
				case DragInsertPosition.AsChild:
					return ExtendedTreeDropOperationType.AsChild;

				case DragInsertPosition.Before:
					return ExtendedTreeDropOperationType.Before;

				case DragInsertPosition.After:
					return ExtendedTreeDropOperationType.After;

				default:
					throw new ArgumentOutOfRangeException();
				}
			}
		}
	}
