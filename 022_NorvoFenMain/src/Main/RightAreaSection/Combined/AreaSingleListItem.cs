/*
 * Wraps one content entity of a page area (a container, paragraph, column or article) as the item
 * behind a tree list node, and maps tree actions onto that entity. The nesting order container,
 * paragraph, column, article governs both reparenting and the drop checks. For drag and drop, the
 * tree asks CanDropOntoMe for an effect, and HandleDropOntoMe then moves the node through the
 * owning tree control. It then runs the control's cleanup of empty containers, paragraphs and
 * columns, and refills the list if that cleanup reports true. Order position reads and writes go
 * to the wrapped entity, so Entity and OwningNode must be set before most members are used.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;
using ZetaAsync;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTreeList.Extended;
using NorvoFen.Main.Main.ContentOperations.Article.Move;
using NorvoFen.Main.Main.ContentOperations.Paragraph.Move;
using NorvoFen.Main.Main.ContentOperations.ParagraphColumn.Move;
using NorvoFen.Main.Main.RightAreaSection.Combined.CoreList;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Symlinks.Core;

namespace NorvoFen.Main.Main.RightAreaSection.Combined
{
    [System.Diagnostics.DebuggerDisplay("Type {NodeType}, ID {Entity.ID}, order position {Entity.Entity.OrderPosition}")]
    public sealed class AreaSingleListItem : IOrderPosition, IExtendedTreeHierarchy, IUniqueStringID
    {
        #region Properties

        /// <summary>
        /// Null when OwningNode is null or its tree is not a CoreAreaArticleListControlNew;
        /// HandleDropOntoMe dereferences it without a check, so drops need a node placed in that
        /// control.
        /// </summary>
        CoreAreaArticleListControlNew TreeView => OwningNode?.TreeList as CoreAreaArticleListControlNew;

        /// <summary>
        /// Tree node that displays this item; HandleDropOntoMe passes it as the drop target and the
        /// source item's node as the element being moved.
        /// </summary>
        public TreeListNode OwningNode { get; set; }
        /// <summary>
        /// Its inner Entity is cast to WebContainer, WebParagraph, WebParagraphColumn or WebArticle
        /// according to NodeType, so the two must agree or the casts below throw.
        /// </summary>
        public WebEntityWrapper Entity { get; set; }

        /// <summary>
        /// Null when Entity is null or the inner entity does not implement the symlink interface;
        /// the three flags below then all fall back to false.
        /// </summary>
        public NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Symlinks.Core.ISymlinkableEntity SymlinkableEntity =>
            Entity?.Entity as NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Symlinks.Core.ISymlinkableEntity;

        /// <summary>
        /// Prüft, ob das Objekt ein Symlink ist.
        /// </summary>
        public bool IsSymlink => SymlinkableEntity?.IsSymlink ?? false;

        /// <summary>
        /// Prüft, ob das Objekt das Ziel eines (beliebigen) Symlinks ist.
        /// </summary>
        public bool IsTarget => SymlinkableEntity?.IsTarget ?? false;

        /// <summary>
        /// Prüft, ob das Objekt ein impliziter Symlink ist.
        /// </summary>
        public bool IsImplicitSymlink => SymlinkableEntity?.IsImplicitSymlink() ?? false;

        public WebArticle FirstChildArticle { get; set; }

        /// <summary>
        /// Chooses the branch in every switch of this class and the concrete type each cast
        /// assumes; None also stands for "no parent" when reparenting.
        /// </summary>
        public AreaNodeType NodeType { get; set; }

        #endregion Properties

        #region IUniqueStringID

        /// <summary>
        /// Einzigartige String ID. Lässt eine einfache Verarbeitung der Einträge zu.
        /// </summary>
        public string UniqueStringID => $"{Entity?.GetType().Name} - {Entity?.ID}";

        #endregion IUniqueStringID

        #region IExtendedTreeHierarchy

        /// <summary>
        /// Accepts only a parent exactly one level up: a paragraph under a container or at top
        /// level, a column under a paragraph, an article under a column. Every other pairing throws
        /// ArgumentOutOfRangeException, and the store itself is left to the matching move
        /// controller. Example: an article whose new parent is a paragraph gives pType Paragraph in
        /// the Article branch and throws.
        /// </summary>
        void IExtendedTreeHierarchy.SetAndStoreNewParent(IExtendedTreeHierarchy parent)
        {
            // A parent from another IExtendedTreeHierarchy implementation fails this cast with
            // InvalidCastException; a null parent stays null.
            AreaSingleListItem p = (AreaSingleListItem) parent;
            // A null parent maps to None, which means the node sits at the top level of the tree.
            AreaNodeType pType = p?.NodeType ?? AreaNodeType.None;
            switch (NodeType)
            {
                case AreaNodeType.None:
                case AreaNodeType.Container:
                    // Containers, and items without a type, are never reparented through this
                    // path.
                    throw new ArgumentOutOfRangeException();
                case AreaNodeType.Paragraph:
                    switch (pType)
                    {
                        case AreaNodeType.None:
                            // A paragraph at top level is stored with no container.
                            ParagraphMoveController.SetAndStoreNewParent((WebParagraph)Entity.Entity, null);
                            break;
                        case AreaNodeType.Container:
                            // pType is Container only when p is non-null, so the null-conditional
                            // here never yields null.
                            ParagraphMoveController.SetAndStoreNewParent((WebParagraph)Entity.Entity, (WebContainer)p?.Entity.Entity);
                            break;
                        case AreaNodeType.Paragraph:
                        case AreaNodeType.Column:
                        case AreaNodeType.Article:
                            throw new ArgumentOutOfRangeException();
                        default:
                            throw new ArgumentOutOfRangeException();
                    }

                    break;
                case AreaNodeType.Column:
                    switch (pType)
                    {
                        case AreaNodeType.None:
                        case AreaNodeType.Container:
                        case AreaNodeType.Column:
                        case AreaNodeType.Article:
                            throw new ArgumentOutOfRangeException();
                        case AreaNodeType.Paragraph:
                            // Columns can only move between paragraphs; a top-level or container
                            // parent throws.
                            ParagraphColumnMoveController.SetAndStoreNewParent((WebParagraphColumn)Entity.Entity, (WebParagraph)p?.Entity.Entity);
                            break;
                        default:
                            throw new ArgumentOutOfRangeException();
                    }

                    break;
                case AreaNodeType.Article:
                    switch (pType)
                    {
                        case AreaNodeType.None:
                        case AreaNodeType.Container:
                        case AreaNodeType.Paragraph:
                        case AreaNodeType.Article:
                            throw new ArgumentOutOfRangeException();
                        case AreaNodeType.Column:
                            // Articles can only move between columns.
                            ArticleMoveController.SetAndStoreNewParent((WebArticle)Entity.Entity, (WebParagraphColumn)p?.Entity.Entity);
                            break;
                        default:
                            throw new ArgumentOutOfRangeException();
                    }

                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        #endregion IExtendedTreeHierarchy

        #region IOrderPosition

        /// <summary>
        /// The getter answers 0 for None without touching Entity; the setter forwards None as well,
        /// so setting it needs a non-null Entity even for an untyped item.
        /// </summary>
        int IOrderPosition.OrderPosition
        {
            get
            {
                switch (NodeType)
                {
                    case AreaNodeType.None:
                        return 0;
                    case AreaNodeType.Container:
                    case AreaNodeType.Paragraph:
                    case AreaNodeType.Column:
                    case AreaNodeType.Article:
                        // The inner entity must implement IOrderPosition, otherwise this cast
                        // throws InvalidCastException.
                        return ((IOrderPosition)Entity.Entity).OrderPosition;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
            set
            {
                switch (NodeType)
                {
                    case AreaNodeType.None:
                    case AreaNodeType.Container:
                    case AreaNodeType.Paragraph:
                    case AreaNodeType.Column:
                    case AreaNodeType.Article:
                        ((IOrderPosition)Entity.Entity).OrderPosition = value;
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        /// <summary>
        /// Speichert die Ordernummer in die Datenbank
        /// </summary>
        void IOrderPosition.StoreOrderPosition(OrderPositionStoreInformation information)
        {
            ((IOrderPosition)Entity.Entity).StoreOrderPosition(information);
        }

        #endregion IOrderPosition

        #region Drag And Drop

        /// <summary>
        /// Decides, with this item as the drop target, whether sourceTih may land here: Copy allows
        /// it, None refuses. Dropping into a node follows the nesting order one level down, while
        /// dropping before or after a node only reorders siblings of the same type. Example:
        /// dragging a column after an article checks target Article and source Column and returns
        /// None.
        /// </summary>
        public DragDropEffects CanDropOntoMe(AreaSingleListItem sourceTih, ExtendedTreeDropOperationType op)
        {
            // A missing source yields no effect instead of an exception.
            if (sourceTih == null)
            {
                return DragDropEffects.None;
            }
            // Symlinks cannot be dragged
            if (sourceTih.IsSymlink || sourceTih.IsImplicitSymlink)
            {
                // Checked before the operation type, so symlinked items are refused for every drop
                // kind.
                return DragDropEffects.None;
            }
            switch (op)
            {
                // Here the source would become a child of this node.
                case ExtendedTreeDropOperationType.DropPutIntoNode:
                    {
                        // Angewandt auf den Zielknoten - aus welchem wird gedropt
                        switch (NodeType)
                        {
                            // An untyped target accepts nothing.
                            case AreaNodeType.None:
                                return DragDropEffects.None;
                            case AreaNodeType.Container:
                                switch (sourceTih.NodeType)
                                {
                                    // Bereich unter das Wurzelelement droppen
                                    case AreaNodeType.Paragraph:
                                        // Only a paragraph can go directly into a container.
                                        return DragDropEffects.Copy;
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
                                    // Spalte der Gruppe hinzufügen
                                    case AreaNodeType.Column:
                                        return DragDropEffects.Copy;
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
                                    // Artikel in Gruppe aufnehmen
                                    case AreaNodeType.Article:
                                        return DragDropEffects.Copy;
                                    case AreaNodeType.None:
                                    case AreaNodeType.Container:
                                    case AreaNodeType.Paragraph:
                                    case AreaNodeType.Column:
                                        return DragDropEffects.None;
                                    default:
                                        throw new ArgumentOutOfRangeException();
                                }
                            // Articles are leaves; nothing can be put into them.
                            case AreaNodeType.Article:
                                return DragDropEffects.None;
                            default:
                                throw new ArgumentOutOfRangeException();
                        }
                    }
                // Both positions share one rule set: the source must have the same type as this
                // node, so a drop only changes the order among siblings.
                case ExtendedTreeDropOperationType.DropBeforeNode:
                case ExtendedTreeDropOperationType.DropAfterNode:
                    {
                        // Angewandt auf den Zielknoten - beim welchen gedropt wird
                        switch (NodeType)
                        {
                            case AreaNodeType.None:
                                // An untyped target cannot be a sibling anchor either.
                                return DragDropEffects.None;
                            case AreaNodeType.Container:
                                switch (sourceTih.NodeType)
                                {
                                    // Gruppen sortieren
                                    case AreaNodeType.Container:
                                        return DragDropEffects.Copy;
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
                                    // Gruppen sortieren
                                    case AreaNodeType.Paragraph:
                                        return DragDropEffects.Copy;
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
                                    // Spalten sortieren
                                    case AreaNodeType.Column:
                                        return DragDropEffects.Copy;
                                    case AreaNodeType.None:
                                    case AreaNodeType.Container:
                                    case AreaNodeType.Paragraph:
                                    case AreaNodeType.Article:
                                        return DragDropEffects.None;
                                    default:
                                        throw new ArgumentOutOfRangeException();
                                }
                            // Articles can be reordered only against other articles.
                            case AreaNodeType.Article:
                                switch (sourceTih.NodeType)
                                {
                                    // Artikel sortieren
                                    case AreaNodeType.Article:
                                        return DragDropEffects.Copy;
                                    case AreaNodeType.None:
                                    case AreaNodeType.Container:
                                    case AreaNodeType.Paragraph:
                                    case AreaNodeType.Column:
                                        return DragDropEffects.None;
                                    default:
                                        throw new ArgumentOutOfRangeException();
                                }
                            default:
                                throw new ArgumentOutOfRangeException();
                        }
                    }
                default:
                    // Only this throw names the argument; the others in this class carry no
                    // parameter name.
                    throw new ArgumentOutOfRangeException(nameof(op));
            }
        }

        /// <summary>
        /// Erfasst den Drop auf dieses Element mit dem angegebenen Source-Element
        /// </summary>
        public void HandleDropOntoMe(AreaSingleListItem sourceTih, ExtendedTreeDropOperationType op)
        {
            // Performs no permission check of its own, so callers must consult CanDropOntoMe
            // first. StoreInformation.All is handed to the tree control, which moves the source
            // node relative to this node according to op.
            TreeView.DoDropElement(sourceTih.OwningNode, OwningNode, op, StoreInformation.All, false);
            // Removing emptied parents changes the tree structure, so a true result makes the
            // surrounding list rebuild itself; the cast assumes the tree sits two levels inside an
            // AreaArticleListUserControl.
            if (TreeView.CheckDeleteEmptyContainersAndParagraphsAndColumns())
            {
                ((AreaArticleListUserControl)this.TreeView.Parent.Parent).Refill();
            }
        }

        #endregion Drag And Drop
    }
}
