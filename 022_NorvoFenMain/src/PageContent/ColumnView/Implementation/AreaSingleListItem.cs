/*
 * Wraps one page-content entity (a container, paragraph, column or article) as the record behind a
 * tree list node, and answers the tree's questions about reparenting, ordering and drag and drop
 * for it. CanDropOntoMe decides from the source and target node types whether a drop is allowed.
 * HandleDropOntoMe hands the actual move to the owning tree list control, then refills the
 * surrounding user control if empty items were removed. When the tree gives a node a new parent,
 * SetAndStoreNewParent picks the matching move controller from the pair of node types, and order
 * positions are read and written straight through to the wrapped entity.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;

using ZetaAsync;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTreeList.Extended;
using NorvoFen.Main.MainMaui.ContentOperations.Article.Move;
using NorvoFen.Main.MainMaui.ContentOperations.Paragraph.Move;
using NorvoFen.Main.MainMaui.ContentOperations.ParagraphColumn.Move;
using NorvoFen.Main.PageContent.ColumnView.Implementation.CoreList;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Symlinks.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;

#nullable enable

namespace NorvoFen.Main.PageContent.ColumnView.Implementation
{
    /// <summary>
    /// The debugger text reaches into the wrapped entity for its order position, so it shows an
    /// error rather than a value while Entity or its inner entity is null.
    /// </summary>
    [DebuggerDisplay("Type {" + nameof(NodeType) + "}, ID {" + nameof(Entity) + ".ID}, order position {" + nameof(Entity) + "." + nameof(Entity.Entity) + "." + nameof(Entity.Entity.OrderPosition) + "}")]
    public sealed class AreaSingleListItem : IOrderPosition, IExtendedTreeHierarchy, IUniqueStringID
    {
        /// <summary>
        /// Null both when there is no owning node and when the node's tree list is some other
        /// control type; HandleDropOntoMe depends on it being set.
        /// </summary>
        CoreAreaArticleListControlNew? TreeView => OwningNode?.TreeList as CoreAreaArticleListControlNew;

        public TreeListNode? OwningNode { get; set; }

        public WebEntityWrapper? Entity { get; set; }

        /// <summary>
        /// Null when the inner entity does not implement ISymlinkableEntity, in which case the
        /// three symlink flags below all read false.
        /// </summary>
        public ISymlinkableEntity? SymlinkableEntity => Entity?.Entity as ISymlinkableEntity;

        public bool IsSymlink => SymlinkableEntity?.IsSymlink ?? false;

        public bool IsTarget => SymlinkableEntity?.IsTarget ?? false;

        public bool IsImplicitSymlink => SymlinkableEntity?.IsImplicitSymlink() ?? false;

        public WebArticle? FirstChildArticle { get; set; }

        public AreaNodeType NodeType { get; set; }

        /// <summary>
        /// Uses the runtime type name of the wrapper itself, not of the inner entity, joined to the
        /// wrapper's ID with " - ", so two wrappers of the same type share a string whenever their
        /// IDs are equal.
        /// </summary>
        public string? UniqueStringID => $"{Entity?.GetType().Name} - {Entity?.ID}";

        /// <summary>
        /// Only three parent links are accepted: a paragraph under a container or under no parent,
        /// a column under a paragraph, and an article under a column; every other pair of types
        /// throws ArgumentOutOfRangeException before anything is stored. Passing any
        /// IExtendedTreeHierarchy that is not an AreaSingleListItem fails at the cast.
        /// </summary>
        void IExtendedTreeHierarchy.SetAndStoreNewParent(IExtendedTreeHierarchy parent)
        {
            AreaSingleListItem? parentRecord = (AreaSingleListItem?)parent;
            // A null parent becomes None, which is the only way a paragraph can be stored without
            // a parent.
            AreaNodeType parentNodeType = parentRecord?.NodeType ?? AreaNodeType.None;

            switch (NodeType)
            {
                case AreaNodeType.None:
                    throw new ArgumentOutOfRangeException();

                // Containers are never reparented through this path, whatever the parent type is.
                case AreaNodeType.Container:
                    throw new ArgumentOutOfRangeException();

                case AreaNodeType.Paragraph:
                    switch (parentNodeType)
                    {
                        case AreaNodeType.None:
                            // Do not give a parent when there is none.
                            ParagraphMoveController.SetAndStoreNewParent((WebParagraph)Entity!.Entity!, null);
                            break;
                        case AreaNodeType.Container:
                            // The parent's type was read as Container, so parentRecord is non-null
                            // here and its inner entity is cast to WebContainer.
                            ParagraphMoveController.SetAndStoreNewParent((WebParagraph)Entity!.Entity!, (WebContainer?)parentRecord?.Entity!.Entity);
                            break;
                        case AreaNodeType.Paragraph:
                            throw new ArgumentOutOfRangeException();
                        case AreaNodeType.Column:
                            throw new ArgumentOutOfRangeException();
                        case AreaNodeType.Article:
                            throw new ArgumentOutOfRangeException();
                        default:
                            throw new ArgumentOutOfRangeException();
                    }

                    break;
                case AreaNodeType.Column:
                    switch (parentNodeType)
                    {
                        case AreaNodeType.None:
                            throw new ArgumentOutOfRangeException();
                        case AreaNodeType.Container:
                            throw new ArgumentOutOfRangeException();
                        case AreaNodeType.Paragraph:
                            // Here the parent paragraph's inner entity is passed, so the cast
                            // throws if a node tagged Paragraph wraps something other than a
                            // WebParagraph.
                            ParagraphColumnMoveController.SetAndStoreNewParent((WebParagraphColumn)Entity!.Entity!, (WebParagraph?)parentRecord?.Entity!.Entity);
                            break;
                        case AreaNodeType.Column:
                            throw new ArgumentOutOfRangeException();
                        case AreaNodeType.Article:
                            throw new ArgumentOutOfRangeException();
                        default:
                            throw new ArgumentOutOfRangeException();
                    }

                    break;
                case AreaNodeType.Article:
                    switch (parentNodeType)
                    {
                        case AreaNodeType.None:
                            throw new ArgumentOutOfRangeException();
                        case AreaNodeType.Container:
                            throw new ArgumentOutOfRangeException();
                        case AreaNodeType.Paragraph:
                            throw new ArgumentOutOfRangeException();
                        case AreaNodeType.Column:
                            ArticleMoveController.SetAndStoreNewParent((WebArticle)Entity!.Entity!, (WebParagraphColumn?)parentRecord?.Entity!.Entity);
                            break;
                        case AreaNodeType.Article:
                            throw new ArgumentOutOfRangeException();
                        default:
                            throw new ArgumentOutOfRangeException();
                    }

                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        int IOrderPosition.OrderPosition
        {
            get
            {
                // For None the getter returns 0 without touching Entity; the other four types cast
                // the inner entity to IOrderPosition, which throws if it does not implement it.
                switch (NodeType)
                {
                    case AreaNodeType.None:
                        return 0;

                    case AreaNodeType.Container:
                    case AreaNodeType.Paragraph:
                    case AreaNodeType.Column:
                    case AreaNodeType.Article:
                        IOrderPosition wrapper = (IOrderPosition)Entity!.Entity!;

                        return wrapper.OrderPosition;

                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }

            set
            {
                // Unlike the getter, None also writes through to the inner entity, so a None item
                // still needs a real entity that implements IOrderPosition.
                switch (NodeType)
                {
                    case AreaNodeType.None:
                    case AreaNodeType.Container:
                    case AreaNodeType.Paragraph:
                    case AreaNodeType.Column:
                    case AreaNodeType.Article:
                        IOrderPosition wrapper = (IOrderPosition)Entity!.Entity!;

                        wrapper.OrderPosition = value;

                        break;

                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        /// <summary>
        /// Hands persistence to the wrapped entity whatever the NodeType is, so Entity and its
        /// inner entity must be set even for None.
        /// </summary>
        void IOrderPosition.StoreOrderPosition(OrderPositionStoreInformation information)
        {
            IOrderPosition wrapper = (IOrderPosition)Entity!.Entity!;

            wrapper.StoreOrderPosition(information);
        }

        // This method is called during drag and drop, when the user is still dragging the item around.
        // It can also be called just once, if one puts the cursor over the item and presses Ctrl+V (paste after).
        // During drag and drop, sourceItem is the source object, for example dragged from another place,
        // and "this" is the pointed object, essentially the target. For example, the drop target.
        public DragDropEffects CanDropOntoMe(AreaSingleListItem? sourceTih, ExtendedTreeDropOperationType op)
        {
            // With no source there is nothing to drop, so the result is None rather than an
            // exception.
            if (sourceTih == null)
                return DragDropEffects.None;

            // Do not let at all symlinks to harm the poor users' brain.
            if (sourceTih.IsSymlink || sourceTih.IsImplicitSymlink)
                return DragDropEffects.None;

            // From here on, "this" is only used as the drop target, and sourceTih is the item
            // being dropped onto it.
            AreaSingleListItem dropTarget = this;

            switch (op)
            {
                // A plain Move makes the source a child of the target, so it allows only the
                // parent links SetAndStoreNewParent accepts: paragraph into container, column into
                // paragraph, article into column.
                case ExtendedTreeDropOperationType.Move:
                    switch (dropTarget.NodeType)
                    {
                        // A None target is never a valid parent, so a paragraph can be given no
                        // parent through reparenting but not by dropping it onto a node.
                        case AreaNodeType.None:
                            return DragDropEffects.None;
                        case AreaNodeType.Container:
                            switch (sourceTih.NodeType)
                            {
                                case AreaNodeType.Paragraph:
                                    return DragDropEffects.Move;
                                case AreaNodeType.None:
                                case AreaNodeType.Container:
                                case AreaNodeType.Column:
                                case AreaNodeType.Article:
                                    return DragDropEffects.None;
                                default:
                                    throw new ArgumentOutOfRangeException();
                            }
                        case AreaNodeType.Paragraph:
                            switch (sourceTih.NodeType)
                            {
                                case AreaNodeType.Column:
                                    return DragDropEffects.Move;
                                case AreaNodeType.None:
                                case AreaNodeType.Container:
                                case AreaNodeType.Paragraph:
                                case AreaNodeType.Article:
                                    return DragDropEffects.None;
                                default:
                                    throw new ArgumentOutOfRangeException();
                            }
                        case AreaNodeType.Column:
                            switch (sourceTih.NodeType)
                            {
                                case AreaNodeType.None:
                                case AreaNodeType.Container:
                                case AreaNodeType.Paragraph:
                                    return DragDropEffects.None;
                                // A column cannot be dropped into another column; only articles
                                // are children of columns.
                                case AreaNodeType.Column:
                                    return DragDropEffects.None;
                                case AreaNodeType.Article:
                                    return DragDropEffects.Move;
                                default:
                                    throw new ArgumentOutOfRangeException();
                            }
                        // Articles have no children, so nothing can be moved into one.
                        case AreaNodeType.Article:
                            return DragDropEffects.None;
                        default:
                            throw new ArgumentOutOfRangeException();
                    }

                // These two operations accept only a source of the same type as the target, for
                // example an article onto an article gives Move while an article onto a column
                // gives None. Any type combination that is not matched yields None.
                case ExtendedTreeDropOperationType.MoveFlattened:
                case ExtendedTreeDropOperationType.MoveIntoPath:
                    switch (dropTarget.NodeType)
                    {
                        case AreaNodeType.None:
                            return DragDropEffects.None;
                        case AreaNodeType.Container:
                            switch (sourceTih.NodeType)
                            {
                                case AreaNodeType.Container:
                                    return DragDropEffects.Move;
                                case AreaNodeType.None:
                                case AreaNodeType.Paragraph:
                                case AreaNodeType.Column:
                                case AreaNodeType.Article:
                                    return DragDropEffects.None;
                                default:
                                    throw new ArgumentOutOfRangeException();
                            }
                        case AreaNodeType.Paragraph:
                            switch (sourceTih.NodeType)
                            {
                                case AreaNodeType.Paragraph:
                                    return DragDropEffects.Move;
                                case AreaNodeType.None:
                                case AreaNodeType.Container:
                                case AreaNodeType.Column:
                                case AreaNodeType.Article:
                                    return DragDropEffects.None;
                                default:
                                    throw new ArgumentOutOfRangeException();
                            }
                        case AreaNodeType.Column:
                            switch (sourceTih.NodeType)
                            {
                                case AreaNodeType.Column:
                                    return DragDropEffects.Move;
                                case AreaNodeType.None:
                                case AreaNodeType.Container:
                                case AreaNodeType.Paragraph:
                                case AreaNodeType.Article:
                                    return DragDropEffects.None;
                                default:
                                    throw new ArgumentOutOfRangeException();
                            }
                        case AreaNodeType.Article:
                            switch (sourceTih.NodeType)
                            {
                                case AreaNodeType.None:
                                case AreaNodeType.Container:
                                case AreaNodeType.Paragraph:
                                case AreaNodeType.Column:
                                    return DragDropEffects.None;
                                case AreaNodeType.Article:
                                    return DragDropEffects.Move;
                                default:
                                    throw new ArgumentOutOfRangeException();
                            }
                        default:
                            throw new ArgumentOutOfRangeException();
                    }

                default:
                    // Any other operation value throws, naming op as the bad argument.
                    throw new ArgumentOutOfRangeException(nameof(op));
            }
        }

        /// <summary>
        /// Expects a drop that CanDropOntoMe has allowed: sourceTih must be non-null and this node
        /// must belong to a CoreAreaArticleListControlNew, because both are dereferenced without
        /// checks.
        /// </summary>
        public void HandleDropOntoMe(AreaSingleListItem? sourceTih, ExtendedTreeDropOperationType op)
        {
            // The null-forgiving operator does not stop a null here; a missing tree view only
            // fails at the DoDropElement call.
            CoreAreaArticleListControlNew? x = TreeView!;

            ((ExtendedTreeListControl)x!).DoDropElement(sourceTih!.OwningNode, OwningNode, op, StoreInformation.All, false);

            // After the move the tree control looks for containers, paragraphs and columns left
            // empty; when it reports true, the user control two parents up is refilled. The cast
            // assumes the tree is nested exactly two levels inside an AreaArticleListUserControl,
            // and throws otherwise.
            if (x.CheckDeleteEmptyContainersAndParagraphsAndColumns())
            {
                ((AreaArticleListUserControl)x.Parent.Parent).Refill(null, true);
            }
        }
    }
}
