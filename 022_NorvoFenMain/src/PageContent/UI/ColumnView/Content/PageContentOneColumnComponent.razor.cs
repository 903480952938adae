/*
 * Shows one column of a page's content as a DevExpress tree of articles, containers, paragraphs
 * and paragraph columns, and runs the right-click menus that edit them. The parent passes in the
 * column state (ColumnInfo) and the page state (Model). OnParametersSetAsync fills the tree once.
 * The fill sets NeedExpandTree and NeedSelectModelComplexId, and OnAfterRenderAsync consumes them,
 * because the tree reference exists only after a render. Clicking or right-clicking a node records
 * it in ColumnInfo, and updateUi then recomputes the can* flags that the menu builders read. Most
 * actions hand their work to MainHost.Instance.IdleQueueProcessor, and several queue a follow-up
 * that reloads the tree data, sorts it and re-renders.
 */
using System.Windows.Forms;
using System.Collections;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using Zeta.VoyagerLibrary.Core.Common;
using NorvoFen.Main.App;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Clipboard;
using NorvoFen.Main.ContentOperations.Article.Add;
using NorvoFen.Main.ContentOperations.Article.Cut;
using NorvoFen.Main.ContentOperations.Article.Delete;
using NorvoFen.Main.ContentOperations.Article.Edit;
using NorvoFen.Main.ContentOperations.Article.Copy;
using NorvoFen.Main.ContentOperations.Container.Cut;
using NorvoFen.Main.ContentOperations.Container.Delete;
using NorvoFen.Main.ContentOperations.Container.Edit;
using NorvoFen.Main.ContentOperations.Container.Copy;
using NorvoFen.Main.ContentOperations.Paragraph.Cut;
using NorvoFen.Main.ContentOperations.Paragraph.Delete;
using NorvoFen.Main.ContentOperations.Paragraph.Edit;
using NorvoFen.Main.ContentOperations.Paragraph.Copy;
using NorvoFen.Main.ContentOperations.ParagraphColumn.Cut;
using NorvoFen.Main.ContentOperations.ParagraphColumn.Delete;
using NorvoFen.Main.ContentOperations.ParagraphColumn.Edit;
using NorvoFen.Main.ContentOperations.ParagraphColumn.Copy;
using NorvoFen.Main.ContentOperations.Symlink.Goto;
using NorvoFen.Main.UI;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.MessageBoxes;
using NorvoFen.Main.Project.UI.Deletion;
using NorvoFen.Main.PageContent.UI.ColumnView.Operations.Article;
using NorvoFen.Main.PageContent.UI.ColumnView.Operations.Container;
using NorvoFen.Main.PageContent.UI.ColumnView.Operations.Paragraph;
using NorvoFen.Main.PageContent.UI.ColumnView.Operations.ParagraphColumn;
using NorvoFen.Main.PageContent.UI.ColumnView.Operations.Symlink;
using NorvoFen.RuntimeBusinessLogic.Layouts.Templates.Files;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Symlinks.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Stateless;
using MouseEventArgs = Microsoft.AspNetCore.Components.Web.MouseEventArgs;
using DialogResult = System.Windows.Forms.DialogResult;

namespace NorvoFen.Main.PageContent.UI.ColumnView.Content
{
    /// <summary>
    /// All markup is written by hand in BuildRenderTree and its helpers, using literal sequence
    /// numbers. When adding elements, give each source position its own fixed number so Blazor's
    /// diffing keeps matching frames.
    /// </summary>
    public sealed class PageContentOneColumnComponent : RalvenorComponentBase
    {
        /// <summary>
        /// Column state shared with the parent: the tree data source, the selected node and model,
        /// the area, and the pending expand and select flags. Nearly every action returns early
        /// when it is null.
        /// </summary>
        [Parameter] public PageContentOneColumnComponentModel? ColumnInfo { get; set; }

        /// <summary>
        /// Page-level state, supplying PageId, MainIndex and WasModified. Actions that pass
        /// MainIndex to a controller return early when Model or MainIndex is null.
        /// </summary>
        [Parameter] public PageContentColumnViewComponentModel? Model { get; set; }

        /// <summary>
        /// Raised in two cases. Starting a new article passes false, zero ids and add information;
        /// showing a symlink's original passes true together with the target page id, context id
        /// and symlink context.
        /// </summary>
        [Parameter] public EventCallback<NeedCloseModalEventArgs> NotifyNeedCloseModal { get; set; }
        
        /// <summary>
        /// Raised after a render whenever the column switches between having tree items and having
        /// none. The argument is true when items exist.
        /// </summary>
        [Parameter] public EventCallback<bool> NotifyColumnContentStateChanged { get; set; }

        /// <summary>
        /// Captured through AddComponentReferenceCapture during rendering, so it is null until the
        /// first render has finished; every use therefore goes through a null check.
        /// </summary>
        private ZetaDxTreeView? tree;

        /// <summary>
        /// Two menus are built. OnContextMenu shows the non-empty menu when the tree has items and
        /// the empty menu otherwise.
        /// </summary>
        private DevExpress.Blazor.DxContextMenu? contextMenuNonEmpty;
        private DevExpress.Blazor.DxContextMenu? contextMenuEmpty;

        /// <summary>
        /// Enabled states for the menu items and the empty-column button. Only updateUi writes
        /// them, so they stay at their last values until it runs again after a selection or
        /// right-click.
        /// </summary>
        private bool canProperties;
        private bool canNewArticle;
        private bool canCut;
        private bool canCopy;
        private bool canPaste;
        private bool canDelete;
        private bool canSetActiveInactive;

        private bool canColllapseAll;
        private bool canExpandAll;

        private bool canMoveUp;
        private bool canMoveDown;
        private bool canMore;

        private bool canSymlinks;
        private bool canPasteLink;
        private bool canSymlinkShowOriginal;

        /// <summary>
        /// Visibility states for the same items. updateUi sets every one of them to true; before
        /// its first run they keep the default false, and visibleNewArticle also gates the inline
        /// "Neuer Artikel" button.
        /// </summary>
        private bool visibleProperties;
        private bool visibleNewArticle;
        private bool visibleCut;
        private bool visibleCopy;
        private bool visiblePaste;
        private bool visibleDelete;
        private bool visibleSetActiveInactive;

        private bool visibleCollapseAll;
        private bool visibleExpandAll;

        private bool visibleMoveUp;
        private bool visibleMoveDown;
        private bool visibleMore;

        private bool visibleSymlinks;
        private bool visiblePasteLink;
        private bool visibleSymlinkShowOriginal;

        /// <summary>
        /// Node and model under the most recent right-click. A right-click on the tree background
        /// stores a null model. When the model is set, updateUi prefers it over ColumnInfo's
        /// selection, and OnActionNewArticle clears it after use.
        /// </summary>
        private DevExpress.Blazor.ITreeViewNodeInfo? treeContextMenuCurrentNode;
        private OneColumnSingleTreeItem? treeContextMenuCurrentModel;
        
        /// <summary>
        /// Ensures doFill runs only on the first parameter set. Later parameter updates only
        /// refresh ColumnInfo.Ref and leave the tree data alone.
        /// </summary>
        private bool _didInitiallyFill;

        [Inject]
        private NorvoFen.Main.Shell.MainWindow.Context.MainFormContext Context { get; set; } = null!;

        /// <summary>
        /// Sets Model.WasModified after an action that changed content. Does nothing when Model is
        /// null.
        /// </summary>
        private void markModified()
        {
            if (Model != null)
            {
                Model.WasModified = true;
            }
        }

        /// <summary>
        /// Recomputes every can* and visible* flag from the right-click model, falling back to
        /// ColumnInfo's selection. Example: with no selection and an article on the clipboard, only
        /// new article, paste, paste link and, if the tree has items, expand and collapse are
        /// enabled. With a symlinked paragraph selected, cut, copy and paste are disabled, while
        /// properties, delete and "more" stay enabled.
        /// </summary>
        private void updateUi()
        {
            var sel = treeContextMenuCurrentModel ?? ColumnInfo?.CurrentlySelectedModel;
            // Comparing with true turns a missing selection (null) into false, so an empty
            // selection never blocks cut, copy or paste on symlink grounds.
            var isSymlinkOrTarget = sel?.SymlinkableEntity.IsSymlinkIntelligent()==true;
            var isTarget = sel?.SymlinkableEntity.IsTargetIntelligent()==true;

            // The clipboard counts as holding something if any of the four element kinds is on it;
            // paste and paste link both depend on this.
            var containsClipboardItems =
                ProducerClipboard.IsArticleOnClipboard ||
                ProducerClipboard.IsContainerOnClipboard ||
                ProducerClipboard.IsParagraphOnClipboard ||
                ProducerClipboard.IsParagraphColumnOnClipboard;

            // Every selection-based action needs a model; new article is always allowed because it
            // can also insert into an empty column.
            canProperties = sel != null;
            canNewArticle = true;
            canCut = sel != null;
            canCut &= !isSymlinkOrTarget;
            canCopy = sel != null;
            canCopy &= !isSymlinkOrTarget;
            canPaste = containsClipboardItems;
            canPaste &= !isTarget;
            canPaste &= !isSymlinkOrTarget;
            canDelete = sel != null;
            canSetActiveInactive = sel != null;

            
            // Both flags need at least one tree item. A null ColumnInfo compares as not-true and
            // gives false.
            canColllapseAll = ColumnInfo?.TreeDataSource.Any() == true;
            canExpandAll = ColumnInfo?.TreeDataSource.Any() == true;

            // Moving up needs a parent and a position above index 0 among its siblings, so
            // root-level nodes (no Parent) can never move. Example: among three siblings, index 0
            // gives up false and down true (0 < 2); index 2 gives up true and down false.
            canMoveUp =
                (ColumnInfo?.CurrentlySelectedModel != null) &&
                (ColumnInfo.CurrentlySelectedNode?.Parent != null) &&
                (ColumnInfo.CurrentlySelectedNode.Parent.Children.ToList().IndexOf(ColumnInfo?.CurrentlySelectedNode) > 0);
            // Moving down needs the node's index to be below the last sibling index, which is the
            // child count minus one.
            canMoveDown =
                (ColumnInfo?.CurrentlySelectedModel != null) &&
                (ColumnInfo.CurrentlySelectedNode?.Parent != null) &&
                (ColumnInfo.CurrentlySelectedNode.Parent.Children.ToList().IndexOf(ColumnInfo?.CurrentlySelectedNode) <
                 (ColumnInfo.CurrentlySelectedNode.Parent.Children.Count() - 1));
            canMore = sel != null;

            // The symlink list is offered only for a standalone symlink; with no selection the
            // null-coalescing gives false.
            canSymlinks = sel?.SymlinkableEntity.IsStandaloneSymlink() ?? false;
            // Paste link requires clipboard content and a selection that is neither symlink nor
            // target. Unlike plain paste, it has no separate IsTargetIntelligent check.
            canPasteLink =
                containsClipboardItems &&
                !isSymlinkOrTarget;

            // Uses the tree item's explicit and implicit symlink flags rather than the entity
            // checks used above.
            canSymlinkShowOriginal =
                sel?.IsSymlink == true ||
                sel?.IsImplicitSymlink == true;

            visibleProperties = true;
            visibleNewArticle = true;
            visibleCut = true;
            visibleCopy = true;
            visiblePaste = true;
            visibleDelete = true;
            visibleSetActiveInactive = true;

            visibleCollapseAll = true;
            visibleExpandAll = true;

            visibleMoveUp = true;
            visibleMoveDown = true;
            visibleMore = true;

            visibleSymlinks = true;
            visiblePasteLink = true;
            visibleSymlinkShowOriginal = true;
        }

        /// <summary>
        /// Returns the entity behind each tree item, in data-source order, as a list of objects.
        /// Gives an empty list when ColumnInfo is null.
        /// </summary>
        public IList<object> GetStateJson()
        {
            return (ColumnInfo?.TreeDataSource ?? new List<OneColumnSingleTreeItem>()).Select(item => item.Entity).Cast<object>().ToList();
        }
        
        /// <summary>
        /// Runs on every parameter set, but only the first call fills the tree and computes the
        /// menu flags.
        /// </summary>
        protected override async Task OnParametersSetAsync()
        {
            await base.OnParametersSetAsync();

            if (ColumnInfo != null)
            {
                // Refreshed each time so that ColumnInfo always points back at the live component
                // instance.
                ColumnInfo.Ref = this;
            }
            
            if (_didInitiallyFill)
            {
                return;
            }
            else
            {
                _didInitiallyFill = true;
            }

            // doFill only sets data and flags. Expanding and reselecting happen in
            // OnAfterRenderAsync once the tree component exists; updateUi then computes menu state
            // for the new data.
            doFill();
            updateUi();
        }

        /// <summary>
        /// Applies work that doFill and the actions have queued on ColumnInfo. It needs the
        /// captured tree reference, which does not exist before a render completes.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            await base.OnAfterRenderAsync(firstRender);

            if (ColumnInfo?.NeedExpandTree == true && tree != null)
            {
                // The flag is cleared before expanding so that later renders do not expand again
                // and undo a user's collapse.
                ColumnInfo.NeedExpandTree = false;
                tree.ExpandAll();
            }

            if (ColumnInfo != null)
            {
                if (!string.IsNullOrEmpty(ColumnInfo?.NeedSelectModelComplexId))
                {
                    if (tree != null)
                    {
                        // The id is copied and cleared before selecting, so the selection is
                        // applied once. Matching on ComplexId, the tree's Key mapping, finds the
                        // node even when the item objects were replaced by a rebuild.
                        var sel = ColumnInfo.NeedSelectModelComplexId;
                        ColumnInfo.NeedSelectModelComplexId = null;
                        tree.SelectNode(n => ((OneColumnSingleTreeItem)n.DataItem).ComplexId == sel);
                        tree.ExpandToNode(n => ((OneColumnSingleTreeItem)n.DataItem).ComplexId == sel);
                    }
                }
            }
            
            // _didHaveContent starts as null, so the first render always notifies. Example: an
            // empty first render sends false; adding the first item later sends true; further
            // renders with items send nothing.
            var didHaveContent = ColumnInfo?.TreeDataSource.Any() == true;
            if (_didHaveContent != didHaveContent)
            {
                _didHaveContent = didHaveContent;
                if (NotifyColumnContentStateChanged.HasDelegate)
                {
                    await NotifyColumnContentStateChanged.InvokeAsync(didHaveContent);
                }
            }
        }

        /// <summary>
        /// Called by the tree when the user selects a node. It stores the node info and its data
        /// item on ColumnInfo and recomputes the menu flags; an event without NodeInfo is ignored.
        /// </summary>
        private async Task SelectionChanged(DevExpress.Blazor.TreeViewNodeEventArgs obj)
        {
            if (obj.NodeInfo == null)
            {
                return;
            }

            // The cast assumes every tree data item is a OneColumnSingleTreeItem, which holds as
            // long as TreeDataSource comes from BuildDataSource or AugmentDataSource.
            var model = (OneColumnSingleTreeItem)obj.NodeInfo?.DataItem! ;
            if (ColumnInfo != null)
            {
                ColumnInfo.CurrentlySelectedNode = obj.NodeInfo;
                ColumnInfo.CurrentlySelectedModel = model;
            }

            updateUi();
            await Task.CompletedTask;
        }

        /// <summary>
        /// Asks the tree for its selected node at call time. Returns null while the tree reference
        /// is not yet captured.
        /// </summary>
        private DevExpress.Blazor.ITreeViewNodeInfo? CurrentlySelectedTreeNode
        {
            get
            {
                return tree?.GetSelectedNodeInfo();
            }
        }
        
       
        /// <summary>
        /// Last content state reported through NotifyColumnContentStateChanged. It is null until
        /// the first render has compared against it.
        /// </summary>
        bool? _didHaveContent;

        /// <summary>
        /// Handles right-clicks from nodes, from the article title and from the list icon, each
        /// with its data item, and right-clicks on the tree background with a null model. It
        /// selects the clicked node, records it, recomputes flags and shows the matching menu at
        /// the mouse position.
        /// </summary>
        private async Task OnContextMenu(MouseEventArgs e, OneColumnSingleTreeItem? model)
        {
            // Selecting and expanding to the node first makes the visual selection match the item
            // the menu will act on.
            tree?.SelectNode(n => n.DataItem == model);
            tree?.ExpandToNode(n => n.DataItem == model);

            treeContextMenuCurrentNode = CurrentlySelectedTreeNode;
            treeContextMenuCurrentModel = model;

            // A background right-click (null model) leaves ColumnInfo's earlier selection in
            // place, so updateUi falls back to it and selection-based items stay enabled for that
            // node.
            if (ColumnInfo != null)
            {
                if (model != null)
                {
                    ColumnInfo.CurrentlySelectedNode = treeContextMenuCurrentNode;
                    ColumnInfo.CurrentlySelectedModel = model;
                }
            }

            updateUi();

            // Chooses the menu from the data rather than from the click target: an empty or
            // missing data source gets the reduced menu.
            if ((ColumnInfo?.TreeDataSource == null) || (ColumnInfo.TreeDataSource.Count == 0))
            {
                if (contextMenuEmpty != null)
                {
                    await contextMenuEmpty.ShowAsync(e);
                }
            }
            else
            {
                if (contextMenuNonEmpty != null)
                {
                    await contextMenuNonEmpty.ShowAsync(e);
                }
            }
        }

        /// <summary>
        /// Rebuilds the whole data source for the page and area, using page id 0 when Model is
        /// null. It remembers the selected item's ComplexId so OnAfterRenderAsync can reselect it
        /// after the next render.
        /// </summary>
        private void doFill()
        {
            if (ColumnInfo == null)
            {
                return;
            }

            var selectedModel = ColumnInfo.CurrentlySelectedModel;
            var source = OneColumnSingleTreeItemExtensions.BuildDataSource(Model?.PageId ?? 0, ColumnInfo!.AreaInfo);
            ColumnInfo.TreeDataSource = source;
            ColumnInfo.NeedExpandTree = true;
            ColumnInfo.NeedSelectModelComplexId = selectedModel?.ComplexId;
        }

        /// <summary>
        /// Builds a fresh data source, then passes it together with a snapshot of the current items
        /// to AugmentDataSource and adopts the result. Used after paste, delete, activation toggle
        /// and symlink changes; the selection is restored by ComplexId after the next render.
        /// </summary>
        private void doDeltaFillOrRemove()
        {
            if (ColumnInfo == null)
            {
                return;
            }

            var selectedModel = ColumnInfo.CurrentlySelectedModel;

            var newOnes = OneColumnSingleTreeItemExtensions.BuildDataSource(Model?.PageId ?? 0, ColumnInfo!.AreaInfo);
            var existingOnes = ColumnInfo.TreeDataSource.ToList();

            var final = OneColumnSingleTreeItemExtensions.AugmentDataSource(existingOnes, newOnes);

            ColumnInfo.TreeDataSource = final;
            ColumnInfo.NeedExpandTree = true;
            ColumnInfo.NeedSelectModelComplexId = selectedModel?.ComplexId;
        }

        /// <summary>
        /// Opens the editor that fits the selected entity's runtime type. The edit is queued as a
        /// delegate and not awaited here, so the handler returns straight after queueing it.
        /// </summary>
        private async Task OnActionProperties()
        {
            var item = ColumnInfo?.CurrentlySelectedModel;
            if (item == null)
            {
                return;
            }

            if (ColumnInfo == null)
            {
                return;
            }

            if (Model?.MainIndex == null)
            {
                return;
            }

            var entity = item.Entity;

            MainHost.Instance.IdleQueueProcessor.AddAsync("OnActionProperties", async () =>
            {
                switch (entity)
                {
                    case WebArticle a:
                    {
                        await new ArticleEditController(Model!.MainIndex).EditArticle(a);
                        break;
                    }

                    case WebContainer c:
                    {
                        // A container is edited together with its first paragraph; a container
                        // without paragraphs passes null.
                        var para = c.Paragraphs?.FirstOrDefault();
                        await new ContainerEditController(Model!.MainIndex).EditContainer(c, para);
                        break;
                    }

                    case WebParagraph p:
                    {
                        await new ParagraphEditController(Model!.MainIndex).EditParagraph(p);
                        break;
                    }

                    case WebParagraphColumn c:
                    {
                        await new ParagraphColumnEditController(Model!.MainIndex).EditParagraphColumn(c);
                        break;
                    }

                    default:
                    {
                        // Thrown inside the queued delegate, so the failure surfaces wherever the
                        // idle queue runs it, not in this handler.
                        throw new ZpMainException($"Unbekannter Entitäten-Typ „{entity?.GetType()}“.");
                    }
                }

                // Queued only after the edit controller has returned. It reloads the edited item
                // and its parent from the database into the existing list, marks the item for
                // reselection, sorts and re-renders. InvokeAsync routes StateHasChanged through
                // the component's dispatcher.
                MainHost.Instance.IdleQueueProcessor.AddAsync("OnActionProperties after.", async () =>
                {
                    ColumnInfo.NeedSelectModelComplexId = item.ComplexId;
                    item.FillMyselfAndParentFromDb(ColumnInfo.AreaInfo, ColumnInfo.TreeDataSource);
                    updateUi();
                    ColumnInfo.TreeDataSource.SortIntelli();

                    await InvokeAsync(StateHasChanged);
                });
            });
            await Task.CompletedTask;
        }

        /// <summary>
        /// Does not create the article itself. It builds add information from the tree, the target
        /// node and the area name, then hands it to the parent through NotifyNeedCloseModal.
        /// </summary>
        private async Task OnActionNewArticle()
        {
            if (ColumnInfo == null)
            {
                return;
            }

            if (Model?.MainIndex == null)
            {
                return;
            }

            var pageId = Model.PageId;
            // Throws when the page id from Model does not resolve to a page in the current
            // project.
            var page = MainHost.Instance.Project.PageManager.GetPageByID(pageId);

            if (page == null)
            {
                throw new ZpMainException($"Seite mit ID {Model.PageId} wurde nicht gefunden.");
            }

            // The right-clicked item wins over the selection. Clearing it afterwards keeps a later
            // toolbar or button action from reusing a stale right-click target.
            var currentNode = treeContextMenuCurrentModel ?? ColumnInfo.CurrentlySelectedModel;
            treeContextMenuCurrentModel = null;

            var info = ColumnViewAddArticleController.CreateAddInformation(
                ColumnInfo.TreeDataSource,
                currentNode,
                ColumnInfo.AreaInfo?.Name ?? string.Empty,
                page);

            if (NotifyNeedCloseModal.HasDelegate)
            {
                await NotifyNeedCloseModal.InvokeAsync(
                    new NeedCloseModalEventArgs(false, 0, 0, AreaNodeType.None, info));
            }

            await Task.CompletedTask;
        }

        /// <summary>
        /// Cuts the selected elements to the clipboard in a queued delegate. The selection is taken
        /// in Normal mode before queueing, so a later change of selection does not affect what is
        /// cut.
        /// </summary>
        private async Task OnActionCut()
        {
            var item = ColumnInfo?.CurrentlySelectedModel;
            if (item == null)
            {
                return;
            }

            if (Model?.MainIndex == null)
            {
                return;
            }

            var sel = item.ColumnViewListItemTypedSelection(ColumnViewListItemTypedSelectionMode.Normal);
            MainHost.Instance.IdleQueueProcessor.Add("OnActionCut", () =>
            {
                // Only one element kind is cut, chosen in the order containers, paragraphs,
                // paragraph columns, articles; a selection with none of them throws.
                if (sel.Containers?.Any() == true)
                {
                    new ContainerCutController(Model!.MainIndex).CutContainers(sel.Containers);
                }
                else if (sel.Paragraphs?.Any() == true)
                {
                    new ParagraphCutController(Model!.MainIndex).CutParagraphs(sel.Paragraphs);
                }
                else if (sel.Columns?.Any() == true)
                {
                    new ParagraphColumnCutController(Model!.MainIndex).CutParagraphColumns(sel.Columns);
                }
                else if (sel.Articles?.Any() == true)
                {
                    new ArticleCutController().CutArticles(sel.Articles);
                }
                else
                {
                    throw new ZpMainException("Unbekannter Typ von Elementen zum Ausschneiden.");
                }

                // Cutting changes the page, so it is marked modified before the success toast.
                markModified();
                Toast.ShowSuccess("Erfolgreich in die Zwischenablage ausgeschnitten.");
            });
            await Task.CompletedTask;
        }

        /// <summary>
        /// Copies the selected elements to the clipboard, using the same kind order as cutting.
        /// Unlike cut, it does not require MainIndex and does not mark the page modified.
        /// </summary>
        private async Task OnActionCopy()
        {
            var item = ColumnInfo?.CurrentlySelectedModel;
            if (item == null)
            {
                return;
            }

            var sel = item.ColumnViewListItemTypedSelection(ColumnViewListItemTypedSelectionMode.Normal);
            MainHost.Instance.IdleQueueProcessor.Add("OnActionCopy", () =>
            {
                if (sel.Containers?.Any() == true)
                {
                    new ContainerCopyController().CopyContainers(sel.Containers);
                }
                else if (sel.Paragraphs?.Any() == true)
                {
                    new ParagraphCopyController().CopyParagraphs(sel.Paragraphs);
                }
                else if (sel.Columns?.Any() == true)
                {
                    new ParagraphColumnCopyController(Model?.MainIndex).CopyParagraphColumns(sel.Columns);
                }
                else if (sel.Articles?.Any() == true)
                {
                    new ArticleCopyController().CopyArticles(sel.Articles);
                }
                else
                {
                    throw new ZpMainException("Unbekannter Typ von Elementen zum Kopieren.");
                }

                Toast.ShowSuccess("Erfolgreich in die Zwischenablage kopiert.");
            });
            await Task.CompletedTask;
        }

        /// <summary>
        /// Pastes clipboard content relative to this column. asSymlink is false for "Einfügen" and
        /// true for "Verknüpfung einfügen" in the "Mehr" submenu.
        /// </summary>
        private async Task OnActionPaste(bool asSymlink)
        {
            if (ColumnInfo == null)
            {
                return;
            }

            if (Model?.MainIndex == null)
            {
                return;
            }

            MainHost.Instance.IdleQueueProcessor.Add("OnActionPaste", () =>
            {
                // Paste checks kinds in the order paragraph, container, paragraph column, article,
                // which differs from the cut and copy order. If several clipboard flags are set,
                // the first match wins.
                if (ProducerClipboard.IsParagraphOnClipboard)
                {
                    new ColumnViewPasteParagraphController(ColumnInfo!, Model!, Model!.PageId).PasteParagraphs(
                        asSymlink);
                }
                else if (ProducerClipboard.IsContainerOnClipboard)
                {
                    new ColumnViewPasteContainerController(ColumnInfo!, Model!, Model!.PageId).PasteContainers(
                        asSymlink);
                }
                else if (ProducerClipboard.IsParagraphColumnOnClipboard)
                {
                    new ColumnViewPasteParagraphColumnController(ColumnInfo!, Model!, Model!.PageId)
                        .PasteParagraphColumns(asSymlink);
                }
                else if (ProducerClipboard.IsArticleOnClipboard)
                {
                    new ColumnViewPasteArticleController(ColumnInfo!, Model!, Model!.PageId).PasteArticles(asSymlink);
                }
                else
                {
                    throw new ZpMainException("Unbekannter Clipboard-Typ.");
                }

                // Queued from inside the paste delegate, so it is enqueued only after the paste
                // controller has returned; it merges the new items into the tree, sorts and
                // re-renders.
                MainHost.Instance.IdleQueueProcessor.AddAsync("OnActionPaste after.", async () =>
                {
                    markModified();
                    doDeltaFillOrRemove();
                    ColumnInfo?.TreeDataSource.SortIntelli();

                    await InvokeAsync(StateHasChanged);
                });
            });

            await Task.CompletedTask;
        }
        
        /// <summary>
        /// Deletes the selection. When only one non-article kind is selected, that kind's own
        /// controller runs with its own confirmation. Articles only, or a mix of kinds, go through
        /// one combined article-style confirmation, after which the other kinds are deleted without
        /// further prompts.
        /// </summary>
        private async Task OnActionDelete()
        {
            var sel = ColumnInfo?.CurrentlySelectedModel;
            if (sel == null)
            {
                return;
            }

            if (Model?.MainIndex == null)
            {
                return;
            }

            // RemoveExplicitChildren mode produces the set to delete, and an empty result ends the
            // action. The UnwindAll selection below supplies the articles for the combined path.
            var toBeDeleted = ColumnInfo?.CurrentlySelectedModel?.ColumnViewListItemTypedSelection(ColumnViewListItemTypedSelectionMode.RemoveExplicitChildren);
            
            if (toBeDeleted?.IsEmpty() == true)
            {
                return;
            }

            var toBeDeletedContainers = ColumnInfo?.CurrentlySelectedModel?.ColumnViewListItemTypedSelection(ColumnViewListItemTypedSelectionMode.UnwindAll);

            // Single-kind branches each return after queueing a refresh. A single-kind selection
            // with no recognised kind throws, while an articles-only selection falls through to
            // the combined path.
            if (toBeDeleted?.IsOfOneTypeOnly() == true)
            {
                if (toBeDeleted.Containers?.Any() == true)
                {
                    var r = await new ContainerDeleteController().DeleteContainersAsync(
                        toBeDeleted.Containers,
                        new ContainerDeleteInformation()
                        {
                            ConfirmAsync = showMessageBoxAsync
                        });

                    refreshAfterDelete();
                    return;
                }
                else if (toBeDeleted.Paragraphs?.Any() == true)
                {
                    var r = await new ParagraphDeleteController().DeleteParagraphsAsync(
                        toBeDeleted.Paragraphs,
                        new ParagraphDeleteInformation()
                        {
                            ConfirmAsync = showMessageBoxAsync
                        });

                    refreshAfterDelete();
                    return;
                }
                else if (toBeDeleted.Columns?.Any() == true)
                {
                    var r = await new ParagraphColumnDeleteController().DeleteParagraphColumnsAsync(
                        toBeDeleted.Columns,
                        new ParagraphColumnDeleteInformation()
                        {
                            ConfirmAsync = showMessageBoxAsync
                        });

                    refreshAfterDelete();
                    return;
                }
                else if (toBeDeleted.Articles?.Any() != true)
                {
                    throw new ZpMainException();
                }
            }

            // The confirmation text is generic ("Element") because articles may be deleted
            // alongside other kinds. Example: two containers and one paragraph give
            // AdditionalCount 3.
            var info = new ArticleDeleteInformation()
            {
                AllowGoto = false,
                AlternateConfirmMessageSingle = "Möchten Sie das Element wirklich löschen?",
                AlternateConfirmMessageMultiple = "Möchten Sie die Elemente wirklich löschen?",
                AlternateDeleteButtonCaptionSingle = "Element löschen",
                AlternateDeleteButtonCaptionMultiple = "Elemente löschen",
                AdditionalCount =
                    (toBeDeleted?.Containers?.Length ?? 0) +
                    (toBeDeleted?.Paragraphs?.Length ?? 0) +
                    (toBeDeleted?.Columns?.Length ?? 0),
            };

            {
                // Only a None result leads on. In that case the used-element dialog is shown, and
                // it turns a null dialog result into WasCanceled, which stops the rest of the
                // deletion.
                var r = await new ColumnViewDeleteArticleController(ColumnInfo!, Model!).DeleteArticles(
                    toBeDeletedContainers?.Articles ?? [],
                    info);

                if (r == ArticleDeleteResult.None)
                {
                    var r2 = await DeleteUsedElementComponentHelper.ShowDeleteUsedElementComponentIntelli(
                        Modal, Swal,
                        info,
                        null,
                        (toBeDeletedContainers?.Articles ?? []).Where(a => a != null).Select(a => a!).ToList(),
                        null,
                        null,
                        null,
                        info.AdditionalCount,
                        null,
                        null,
                        null);
                    r = r2 == null ? ArticleDeleteResult.WasCanceled : ArticleDeleteResult.None;
                }

                // Containers, paragraphs and columns are deleted one controller after another with
                // confirmation and recycler turned off, since the user already confirmed above;
                // the tree refresh follows once all three have finished.
                if (r == ArticleDeleteResult.None)
                {
                    await new ColumnViewDeleteContainerController(ColumnInfo!, Model!).DeleteContainer(
                        toBeDeleted?.Containers ?? [],
                        new ContainerDeleteInformation()
                        {
                            WantConfirm = false,
                            WantRecycler = false,
                            ConfirmAsync = showMessageBoxAsync
                        });

                    await new ColumnViewDeleteParagraphController(ColumnInfo!, Model!).DeleteParagraphs(
                        toBeDeleted?.Paragraphs ?? [],
                        new ParagraphDeleteInformation()
                        {
                            WantConfirm = false,
                            WantRecycler = false,
                            ConfirmAsync = showMessageBoxAsync
                        });

                    await new ColumnViewDeleteParagraphColumnController().DeleteParagraphColumns(
                        toBeDeleted?.Columns ?? [],
                        new ParagraphColumnDeleteInformation()
                        {
                            WantConfirm = false,
                            WantRecycler = false,
                            ConfirmAsync = showMessageBoxAsync
                        });

                    refreshAfterDelete();
                }
            }
        }

        /// <summary>
        /// Adapter handed to the delete controllers as ConfirmAsync. It shows the message box
        /// through Modal and Swal and returns only the DialogResult.
        /// </summary>
        private async Task<DialogResult> showMessageBoxAsync(MessageBoxComponentInformation information)
        {
            var r = await MessageBoxComponentHelper.ShowMessageBox(Modal, Swal, information);
            return r.Result;
        }

        /// <summary>
        /// Queues the common post-delete step: mark the page modified, merge the rebuilt data
        /// source, sort, and re-render through the dispatcher.
        /// </summary>
        private void refreshAfterDelete()
        {
            MainHost.Instance.IdleQueueProcessor.AddAsync("OnActionDelete after.", async () =>
            {
                markModified();
                doDeltaFillOrRemove();
                ColumnInfo?.TreeDataSource.SortIntelli();

                await InvokeAsync(StateHasChanged);
            });
        }

        /// <summary>
        /// Toggles the active state of the articles the activation controller finds from
        /// ColumnInfo. The toggle runs immediately, not queued; only the tree refresh is queued
        /// afterwards.
        /// </summary>
        private async Task OnSetActiveInactive()
        {
            var item = ColumnInfo?.CurrentlySelectedModel;
            if (item == null)
            {
                return;
            }

            if (ColumnInfo == null)
            {
                return;
            }


            if (Model == null)
            {
                return;
            }

            new ColumnViewActivateArticleController(ColumnInfo, Model).ToggleArticlesActiveState();

            MainHost.Instance.IdleQueueProcessor.AddAsync("OnSetActiveInactive after.", async () =>
            {
                markModified();
                doDeltaFillOrRemove();
                ColumnInfo?.TreeDataSource.SortIntelli();

                await InvokeAsync(StateHasChanged);
            });
            await Task.CompletedTask;
        }

        /// <summary>
        /// Collapses every node; tree expansion state is not stored in ColumnInfo.
        /// </summary>
        private async Task OnActionCollapseAll()
        {
            tree?.CollapseAll();

            await Task.CompletedTask;
        }

        /// <summary>
        /// Expands every node directly on the tree, independent of the NeedExpandTree flag.
        /// </summary>
        private async Task OnActionExpandAll()
        {
            tree?.ExpandAll();
            
            await Task.CompletedTask;
        }

        /// <summary>
        /// Moves the selected item among its siblings: the menu passes -1 for up and 1 for down.
        /// The controller is chosen by the entity's runtime type, and unknown types throw inside
        /// the queued delegate.
        /// </summary>
        private async Task OnActionMoveItem(int by)
        {
            var item = ColumnInfo?.CurrentlySelectedModel;
            if (item == null)
            {
                return;
            }

            if (ColumnInfo == null)
            {
                return;
            }

            if (Model == null)
            {
                return;
            }

            var entity = item.Entity;

            MainHost.Instance.IdleQueueProcessor.AddAsync("OnActionMoveItem", async () =>
            {
                switch (entity)
                {
                    case WebArticle _:
                    {
                        new ColumnViewMoveArticleUpDownController(ColumnInfo!, Model).MoveSelectedItemBy(by);
                        break;
                    }

                    case WebContainer _:
                    {
                        new ColumnViewMoveContainerUpDownController(ColumnInfo!, Model).MoveSelectedItemBy(by);
                        break;
                    }

                    case WebParagraph _:
                    {
                        new ColumnViewMoveParagraphUpDownController(ColumnInfo!, Model).MoveSelectedItemBy(by);
                        break;
                    }

                    case WebParagraphColumn _:
                    {
                        new ColumnViewMoveParagraphColumnUpDownController(ColumnInfo!, Model).MoveSelectedItemBy(by);
                        break;
                    }

                    default:
                    {
                        throw new ZpMainException($"Unbekannter Entitäten-Typ „{entity?.GetType()}“.");
                    }
                }

                // After the move, the item and its siblings are reloaded from the database into
                // the existing list. The current selection's ComplexId is marked for reselection,
                // so the moved node stays selected after sorting and re-rendering.
                MainHost.Instance.IdleQueueProcessor.AddAsync("OnActionMoveItem after.", async () =>
                {
                    markModified();
                    ColumnInfo.NeedSelectModelComplexId = ColumnInfo.CurrentlySelectedModel?.ComplexId;
                    item.FillMyselfAndSiblingsFromDb(ColumnInfo.AreaInfo, ColumnInfo.TreeDataSource);
                    updateUi();
                    ColumnInfo.TreeDataSource.SortIntelli();

                    await InvokeAsync(StateHasChanged);
                });

                await Task.CompletedTask;
            });
            await Task.CompletedTask;
        }

        /// <summary>
        /// Opens the symlink list for the selection through ColumnViewSymlinkShowController. The
        /// lambda passed in queues a refresh that marks the page modified, keeps the selection's
        /// ComplexId, merges rebuilt data, sorts and re-renders.
        /// </summary>
        private async Task OnActionSymlinks()
        {
            var sel = ColumnInfo?.CurrentlySelectedModel;
            if (sel == null)
            {
                return;
            }

            if (ColumnInfo == null)
            {
                return;
            }

            new ColumnViewSymlinkShowController().ShowSymlinks(
                ColumnViewSymlinkShowController.CreateSymlinkShowInformation(
                    ColumnInfo),
                () =>
                {
                    MainHost.Instance.IdleQueueProcessor.AddAsync("OnActionSymlinks after.", async () =>
                    {
                        markModified();
                        ColumnInfo.NeedSelectModelComplexId = ColumnInfo.CurrentlySelectedModel?.ComplexId;
                        doDeltaFillOrRemove();
                        ColumnInfo.TreeDataSource.SortIntelli();

                        await InvokeAsync(StateHasChanged);
                    });
                });

            await Task.CompletedTask;
        }

        /// <summary>
        /// Asks the parent to jump to the original of the selected symlink. It builds goto
        /// information from ColumnInfo and passes true with its page id, target context id and
        /// symlink context through NotifyNeedCloseModal.
        /// </summary>
        private async Task OnActionSymlinkShowOriginal()
        {
            var sel = ColumnInfo?.CurrentlySelectedModel;
            if (sel == null)
            {
                return;
            }

            var info = ColumnViewSymlinkGotoController.CreateSymlinkGotoInformation(ColumnInfo!);

            await NotifyNeedCloseModal.InvokeAsync(
                new NeedCloseModalEventArgs(true, info.GetPageID(), info.TargetContextID, info.SymlinkContext, null));
        }

        /// <summary>
        /// Layout: a full-height card with the area's UI name as header, then a body holding both
        /// context menus, the inline new-article button when the column is empty, and the tree in a
        /// scroll container.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "card h-100");

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "card-header");
            builder.AddContent(4, ColumnInfo?.AreaInfo?.GetUiNameIntelli());
            builder.CloseElement();

            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "p-3 h-100");

            builder.OpenComponent<DevExpress.Blazor.DxContextMenu>(7);
            // Menu items are render fragments, so they are rebuilt on each render from the current
            // can* and visible* flags.
            builder.AddComponentParameter(8, "Items", new RenderFragment(buildContextMenuNonEmptyItems));
            builder.AddComponentReferenceCapture(9, value => contextMenuNonEmpty = (DevExpress.Blazor.DxContextMenu)value);
            builder.CloseComponent();

            builder.OpenComponent<DevExpress.Blazor.DxContextMenu>(10);
            builder.AddComponentParameter(11, "Items", new RenderFragment(buildContextMenuEmptyItems));
            builder.AddComponentReferenceCapture(12, value => contextMenuEmpty = (DevExpress.Blazor.DxContextMenu)value);
            builder.CloseComponent();

            // The button appears only when the column has no items (or no ColumnInfo). Its id
            // carries the area name so each column's button gets its own id.
            if (visibleNewArticle && (ColumnInfo == null || !ColumnInfo.TreeDataSource.Any()))
            {
                builder.OpenElement(13, "div");
                builder.AddAttribute(14, "class", "d-flex justify-content-end mb-2");
                builder.OpenElement(15, "button");
                builder.AddAttribute(16, "id", "ColumnViewEmptyNewArticleButton_" + ColumnInfo?.AreaInfo?.Name);
                builder.AddAttribute(17, "type", "button");
                builder.AddAttribute(18, "class", "btn btn-sm btn-outline-primary");
                builder.AddAttribute(19, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnActionNewArticle));
                builder.AddAttribute(20, "disabled", !canNewArticle);
                builder.AddContent(21, "Neuer Artikel");
                builder.CloseElement();
                builder.CloseElement();
            }

            builder.OpenElement(22, "div");
            builder.AddAttribute(23, "class", "zp-scrollbar-gutter-auto");

            builder.OpenComponent<ZetaDxTreeView>(24);
            // Right-clicks on the tree surface pass a null model, which OnContextMenu treats as a
            // background click.
            builder.AddComponentParameter(25, "oncontextmenu", EventCallback.Factory.Create<MouseEventArgs>(this, e => OnContextMenu(e, null)));
            builder.AddComponentParameter(26, "Data", (IEnumerable?)ColumnInfo?.TreeDataSource);
            builder.AddComponentParameter(27, "CssClass", "h-100 w-100");
            builder.AddComponentParameter(28, "ExpandButtonIconCssClass", "bi bi-chevron-right");
            builder.AddComponentParameter(29, "CollapseButtonIconCssClass", "bi bi-chevron-down");
            // Expansion responds only to the expand button; the custom node template below
            // supplies its own chevron that toggles the node.
            builder.AddComponentParameter(30, "NodeExpandCollapseAction", DevExpress.Blazor.TreeViewNodeExpandCollapseAction.ButtonClick);
            builder.AddComponentParameter(31, "AllowSelectNodes", true);
            builder.AddComponentParameter(32, "SelectionChanged", EventCallback.Factory.Create<DevExpress.Blazor.TreeViewNodeEventArgs>(this, SelectionChanged));
            // The mappings turn the flat data list into a hierarchy by linking ComplexParentId to
            // ComplexId.
            builder.AddComponentParameter(33, "DataMappings", new RenderFragment(buildTreeDataMappings));
            builder.AddComponentParameter(34, "NodeTemplate",
                new RenderFragment<DevExpress.Blazor.ITreeViewNodeInfo>(context => nodeBuilder => buildTreeNode(nodeBuilder, context)));
            builder.AddComponentReferenceCapture(35, value => tree = (ZetaDxTreeView)value);
            builder.CloseComponent();

            builder.CloseElement();

            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Adds one DevExpress context-menu item. Click is wired only when a handler is given,
        /// which lets "Mehr" act as a submenu parent; beginGroup draws a separator before the item,
        /// and items supplies the nested entries.
        /// </summary>
        private void addContextMenuItem(
            RenderTreeBuilder builder,
            string text,
            string iconCssClass,
            bool enabled,
            bool visible,
            Func<Task>? click,
            bool beginGroup = false,
            RenderFragment? items = null)
        {
            builder.OpenComponent<DevExpress.Blazor.DxContextMenuItem>(0);
            builder.AddComponentParameter(1, "Enabled", enabled);
            builder.AddComponentParameter(2, "Text", text);
            builder.AddComponentParameter(3, "IconCssClass", iconCssClass);
            if (click != null)
            {
                builder.AddComponentParameter(4, "Click",
                    EventCallback.Factory.Create<DevExpress.Blazor.ContextMenuItemClickEventArgs>(this, click));
            }
            builder.AddComponentParameter(5, "Visible", visible);
            if (beginGroup)
            {
                builder.AddComponentParameter(6, "BeginGroup", true);
            }
            if (items != null)
            {
                builder.AddComponentParameter(7, "Items", items);
            }
            builder.CloseComponent();
        }

        /// <summary>
        /// Full menu for a column with content: edit, new article, clipboard actions, delete,
        /// activation toggle, expand and collapse, moving, and the "Mehr" submenu including
        /// "Original anzeigen".
        /// </summary>
        private void buildContextMenuNonEmptyItems(RenderTreeBuilder builder)
        {
            addContextMenuItem(builder, "Bearbeiten", "bi bi-pencil", canProperties, visibleProperties, OnActionProperties);
            addContextMenuItem(builder, "Neuer Artikel", "bi bi-plus", canNewArticle, visibleNewArticle, OnActionNewArticle);
            addContextMenuItem(builder, "Ausschneiden", string.Empty, canCut, visibleCut, OnActionCut, true);
            addContextMenuItem(builder, "Kopieren", string.Empty, canCopy, visibleCopy, OnActionCopy);
            addContextMenuItem(builder, "Einfügen", string.Empty, canPaste, visiblePaste, () => OnActionPaste(false));
            addContextMenuItem(builder, "Löschen", string.Empty, canDelete, visibleDelete, OnActionDelete);
            addContextMenuItem(builder, "Ein-/ausblenden", "bi bi-eye", canSetActiveInactive, visibleSetActiveInactive, OnSetActiveInactive, true);
            addContextMenuItem(builder, "Alles zuklappen", string.Empty, canColllapseAll, visibleCollapseAll, OnActionCollapseAll, true);
            addContextMenuItem(builder, "Alles aufklappen", string.Empty, canExpandAll, visibleExpandAll, OnActionExpandAll);
            addContextMenuItem(builder, "Eins nach oben", string.Empty, canMoveUp, visibleMoveUp, () => OnActionMoveItem(-1), true);
            addContextMenuItem(builder, "Eins nach unten", string.Empty, canMoveDown, visibleMoveDown, () => OnActionMoveItem(1));
            addContextMenuItem(builder, "Mehr", string.Empty, canMore, visibleMore, null, true,
                moreBuilder => buildContextMenuMoreItems(moreBuilder, true));
        }

        /// <summary>
        /// Reduced menu for an empty column: new article, paste, expand and collapse, and "Mehr"
        /// without the show-original entry.
        /// </summary>
        private void buildContextMenuEmptyItems(RenderTreeBuilder builder)
        {
            addContextMenuItem(builder, "Neuer Artikel", "bi bi-plus", canNewArticle, visibleNewArticle, OnActionNewArticle);
            addContextMenuItem(builder, "Einfügen", string.Empty, canPaste, visiblePaste, () => OnActionPaste(false), true);
            addContextMenuItem(builder, "Alles zuklappen", string.Empty, canColllapseAll, visibleCollapseAll, OnActionCollapseAll, true);
            addContextMenuItem(builder, "Alles aufklappen", string.Empty, canExpandAll, visibleExpandAll, OnActionExpandAll);
            addContextMenuItem(builder, "Mehr", string.Empty, canMore, visibleMore, null, true,
                moreBuilder => buildContextMenuMoreItems(moreBuilder, false));
        }

        /// <summary>
        /// Symlink entries shared by both menus. Only the non-empty menu asks for the show-original
        /// entry, since that needs a selected symlink.
        /// </summary>
        private void buildContextMenuMoreItems(RenderTreeBuilder builder, bool withShowOriginal)
        {
            addContextMenuItem(builder, "Verknüpfungen", string.Empty, canSymlinks, visibleSymlinks, OnActionSymlinks);
            addContextMenuItem(builder, "Verknüpfung einfügen", string.Empty, canPasteLink, visiblePasteLink, () => OnActionPaste(true));

            if (withShowOriginal)
            {
                addContextMenuItem(builder, "Original anzeigen", string.Empty, canSymlinkShowOriginal, visibleSymlinkShowOriginal, OnActionSymlinkShowOriginal);
            }
        }

        /// <summary>
        /// Binds tree text to Name, node identity to ComplexId and parent to ComplexParentId, with
        /// the same folder icon for every node. ComplexId is also the key that reselection in
        /// OnAfterRenderAsync matches on.
        /// </summary>
        private void buildTreeDataMappings(RenderTreeBuilder builder)
        {
            builder.OpenComponent<DevExpress.Blazor.DxTreeViewDataMapping>(0);
            builder.AddComponentParameter(1, "Text", "Name");
            builder.AddComponentParameter(2, "Key", "ComplexId");
            builder.AddComponentParameter(3, "IconCssClass", "bi bi-folder");
            builder.AddComponentParameter(4, "ParentKey", "ComplexParentId");
            builder.CloseComponent();
        }

        /// <summary>
        /// Renders one node as a row: expand chevron, an article image column, the content column,
        /// and a list icon that opens the menu. Hidden articles (ArticleIsVisible false) use the
        /// danger color; the selected node is compared by reference with the tree's selected node
        /// info and gets a tinted background.
        /// </summary>
        private void buildTreeNode(RenderTreeBuilder builder, DevExpress.Blazor.ITreeViewNodeInfo context)
        {
            var dataItem = (OneColumnSingleTreeItem)context.DataItem;
            var isSelected = context == tree?.GetSelectedNodeInfo();
            var color = dataItem.ArticleIsVisible ? "var(--bs-body-color)" : "var(--bs-danger)";
            var backgroundColor = isSelected ? "rgba(var(--bs-primary-rgb), 0.1);" : "var(--bs-body-bg)";
            var style = $"background-color: {backgroundColor}; color: {color};";
            // A symlink gets a link icon, a target a bullseye, and anything else no icon. When an
            // icon is present the image column gets a wider right margin.
            var symlinkIcon = dataItem.IsSymlink ? "bi bi-link-45deg" : dataItem.IsTarget ? "bi bi-bullseye" : null;
            var iconColumnClass = string.IsNullOrEmpty(symlinkIcon) ? "me-2 text-center" : "me-3 text-center";

            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "d-flex w-100");
            builder.AddAttribute(2, "style", style);
            builder.AddAttribute(3, "oncontextmenu", EventCallback.Factory.Create<MouseEventArgs>(this, e => OnContextMenu(e, dataItem)));
            // Prevents the browser's own context menu so the DevExpress menu can show instead.
            builder.AddEventPreventDefaultAttribute(4, "oncontextmenu", true);

            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "me-2");
            // Leaves get an invisible chevron so their content lines up with expandable siblings;
            // other nodes get a clickable chevron that flips their expanded state.
            if (context.IsLeaf)
            {
                builder.AddMarkupContent(7, "<i class=\"opacity-0 bi bi-chevron-right\"></i>");
            }
            else
            {
                builder.OpenElement(8, "span");
                builder.AddAttribute(9, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () =>
                {
                    tree?.SetNodeExpanded(node => node == context, !context.Expanded);
                }));
                builder.OpenElement(10, "i");
                builder.AddAttribute(11, "class", context.Expanded ? "bi bi-chevron-down" : "bi bi-chevron-right");
                builder.CloseElement();
                builder.CloseElement();
            }
            builder.CloseElement();

            // Only articles get the left column with a fixed 32-pixel image, an RSS icon when
            // ArticleHasRss is set, and the symlink icon.
            if (dataItem.Entity is WebArticle)
            {
                builder.OpenElement(12, "div");
                builder.AddAttribute(13, "class", iconColumnClass);

                builder.OpenElement(14, "div");
                builder.OpenElement(15, "img");
                builder.AddAttribute(16, "style", "max-width: 32px; min-width: 32px; width: 32px; height: auto");
                builder.AddAttribute(17, "src", dataItem.ArticleImageUrl);
                builder.AddAttribute(18, "alt", dataItem.Name);
                builder.CloseElement();
                builder.CloseElement();

                if (dataItem.ArticleHasRss)
                {
                    builder.AddMarkupContent(19, "<div><i title=\"Artikel ist im RSS-Feed enthalten\" class=\"opacity-75 bi bi-rss\"></i></div>");
                }

                if (!string.IsNullOrEmpty(symlinkIcon))
                {
                    builder.OpenElement(20, "div");
                    builder.OpenElement(21, "i");
                    builder.AddAttribute(22, "title", dataItem.SymlinkToolTip);
                    builder.AddAttribute(23, "class", "opacity-75 " + symlinkIcon);
                    builder.CloseElement();
                    builder.CloseElement();
                }

                builder.CloseElement();
            }

            builder.OpenElement(24, "div");
            builder.AddAttribute(25, "class", "flex-grow-1 zp-column-view-node-content");

            // Containers, paragraphs and paragraph columns show a bold name, then the symlink
            // icon, then a dash followed by the excerpt of their children.
            if (dataItem.Entity is WebContainer or WebParagraph or WebParagraphColumn)
            {
                builder.OpenElement(26, "span");
                builder.AddAttribute(27, "class", "fw-bold");
                builder.AddContent(28, dataItem.Name);
                builder.CloseElement();

                if (!string.IsNullOrEmpty(symlinkIcon))
                {
                    builder.OpenElement(29, "i");
                    builder.AddAttribute(30, "title", dataItem.SymlinkToolTip);
                    builder.AddAttribute(31, "class", "opacity-75 ms-1 " + symlinkIcon);
                    builder.CloseElement();
                }

                builder.AddMarkupContent(32, "<span class=\"opacity-75\"> &mdash; </span>");
                builder.OpenElement(33, "span");
                builder.AddAttribute(34, "class", "opacity-75");
                builder.AddContent(35, dataItem.ChildExcerpt);
                builder.CloseElement();
            }
            else if (dataItem.Entity is WebArticle)
            {
                // Articles show their name, which has its own context-menu handler, then the
                // excerpt; the excerpt's top margin is dropped when no name is shown.
                if (!string.IsNullOrEmpty(dataItem.Name))
                {
                    builder.OpenElement(36, "div");
                    builder.OpenElement(37, "span");
                    builder.AddAttribute(38, "class", "fw-bold");
                    builder.AddAttribute(39, "oncontextmenu", EventCallback.Factory.Create<MouseEventArgs>(this, e => OnContextMenu(e, dataItem)));
                    builder.AddEventPreventDefaultAttribute(40, "oncontextmenu", true);
                    builder.AddContent(41, dataItem.Name);
                    builder.CloseElement();
                    builder.CloseElement();
                }

                if (!string.IsNullOrEmpty(dataItem.ArticleExcerpt))
                {
                    builder.OpenElement(42, "div");
                    builder.AddAttribute(43, "class", string.IsNullOrEmpty(dataItem.Name) ? string.Empty : "mt-2");
                    builder.AddContent(44, dataItem.ArticleExcerpt);
                    builder.CloseElement();
                }

                // With a validity period, the footer info goes below it with a small gap; without
                // one, the footer alone takes the larger top margin.
                if (!string.IsNullOrEmpty(dataItem.ArticleValidFromToFormatted))
                {
                    builder.OpenElement(45, "div");
                    builder.AddAttribute(46, "class", "mt-3 opacity-75");
                    builder.AddContent(47, dataItem.ArticleValidFromToFormatted);
                    builder.CloseElement();

                    builder.OpenElement(48, "div");
                    builder.AddAttribute(49, "class", "mt-1 opacity-75");
                    builder.AddContent(50, dataItem.ArticleFooterInfos);
                    builder.CloseElement();
                }
                else
                {
                    builder.OpenElement(51, "div");
                    builder.AddAttribute(52, "class", "mt-3 opacity-75");
                    builder.AddContent(53, dataItem.ArticleFooterInfos);
                    builder.CloseElement();
                }
            }
            else
            {
                // Any other entity type stops rendering with an exception naming the type.
                throw new InvalidOperationException("Unknown entity type: " + dataItem.Entity?.GetType().FullName);
            }

            builder.CloseElement();

            // Clicking the list icon opens the same context menu as a right-click, positioned from
            // the click's mouse event.
            builder.OpenElement(54, "div");
            builder.AddAttribute(55, "class", "ms-2");
            builder.OpenElement(56, "span");
            builder.AddAttribute(57, "class", "fw-bold");
            builder.OpenElement(58, "span");
            builder.AddAttribute(59, "class", "bi bi-list");
            builder.AddAttribute(60, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, e => OnContextMenu(e, dataItem)));
            builder.OpenElement(61, "a");
            builder.AddAttribute(62, "href", dataItem.ComplexId);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();
        }
    }
}
