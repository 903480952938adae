/*
 * Wraps a page-tree node with a page ID and node type, and forwards every hierarchy and
 * order-position member to the web page looked up by that ID through the global project's page
 * manager on each access. No page reference is cached, so each call sees the page manager's
 * current state. Setting OrderPosition only buffers the value; a later StoreOrderPosition call
 * copies it onto the page and asks the page to persist it. CanDropOntoMe decides from the target
 * and source node types whether a drag is a move or refused, and HandleDropOntoMe hands the
 * accepted drop to the owning tree list.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using ZetaAsync;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTreeList.Extended;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTreeList.Normal;
using NorvoFen.RuntimeBusinessLogic.Hierarchy;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.Main.Main.LeftPageSection
{
    internal class NodeTagWrapper : IOrderPosition, IHierarchy, IExtendedTreeHierarchy
    {
        /// <summary>
        /// Buffer written by the IOrderPosition setter; it reaches the page only when
        /// StoreOrderPosition runs.
        /// </summary>
        private int _orderPosition;

        /// <summary>
        /// Page ID that checkGetPage resolves on every hierarchy or order-position access.
        /// </summary>
        public int ID { get; set; }

        public TreeSelectionMode NodeType { get; set; }

        public object? Tag { get; set; }

        /// <summary>
        /// Null while no node is connected, so HandleDropOntoMe needs ConnectedNode set first.
        /// </summary>
        private MyTreeList? TreeView => (MyTreeList?)ConnectedNode?.TreeList;

        public TreeListNode? ConnectedNode { get; set; }

        /// <summary>
        /// The parent is cast to IHierarchy, so any parent passed here must also implement that
        /// interface or the cast throws.
        /// </summary>
        void IExtendedTreeHierarchy.SetAndStoreNewParent(IExtendedTreeHierarchy parent)
        {
            ((IHierarchy)this).SetAndStoreNewParent((IHierarchy)parent);
        }

        /// <summary>
        /// Each IHierarchy member re-fetches the page by ID and delegates to it; nothing is stored
        /// on the wrapper.
        /// </summary>
        int IHierarchy.HierarchyItemID => ((IHierarchy)checkGetPage())!.HierarchyItemID;

        string IHierarchy.HierarchyItemTypeName => ((IHierarchy)checkGetPage())!.HierarchyItemTypeName;

        IHierarchy? IHierarchy.ParentHierarchyItem => ((IHierarchy)checkGetPage())!.ParentHierarchyItem;

        IHierarchy[]? IHierarchy.ChildHierarchyItems => ((IHierarchy)checkGetPage())!.ChildHierarchyItems;

        string? IHierarchy.ParentHierarchyIDs => ((IHierarchy)checkGetPage())!.ParentHierarchyIDs;

        int IHierarchy.ParentHierarchyItemID => ((IHierarchy)checkGetPage())!.ParentHierarchyItemID;

        void IHierarchy.RecalculateParentHierarchyIDs()
        {
            ((IHierarchy)checkGetPage()).RecalculateParentHierarchyIDs();
        }

        void IHierarchy.SetAndStoreNewParent(IHierarchy? parent)
        {
            ((IHierarchy)checkGetPage()!).SetAndStoreNewParent(parent);
        }

        int IOrderPosition.OrderPosition
        {
            get
            {
                // None answers 0 without a lookup; folders and pages read the live page value, not
                // the buffered field, so a set value is not seen here until stored.
                return NodeType switch
                {
                    TreeSelectionMode.None => 0,
                    TreeSelectionMode.ProjectFolder or TreeSelectionMode.Page => checkGetPage()!.OrderPosition,
                    _ => throw new ArgumentOutOfRangeException(),
                };
            }
            set
            {
                // Every accepted node type keeps the value unchanged; the switch only rejects
                // unknown node types.
                _orderPosition = NodeType switch
                {
                    TreeSelectionMode.None => value,
                    TreeSelectionMode.ProjectFolder or TreeSelectionMode.Page => value,
                    _ => throw new ArgumentOutOfRangeException(),
                };
            }
        }

        void IOrderPosition.StoreOrderPosition(OrderPositionStoreInformation information)
        {
            IWebPage? webPage = checkGetPage();
            // With no page for this ID the buffered position is simply not stored.
            if (webPage == null)
            {
                return;
            }
            // The buffered value is copied first so the page's own store writes the new position.
            webPage.OrderPosition = _orderPosition;
            ((IOrderPosition)webPage).StoreOrderPosition(information);
        }

        public DragDropEffects CanDropOntoMe(NodeTagWrapper? sourceTih, ExtendedTreeDropOperationType op)
        {
            // A drag without a source wrapper is refused.
            if (sourceTih == null)
            {
                return DragDropEffects.None;
            }
            switch (op)
            {
                // Only pages can be dropped into a folder or a page; for example a page onto a
                // folder gives Move, a folder onto a page gives None, and a None target accepts
                // nothing.
                case ExtendedTreeDropOperationType.Into:
                    {
                        TreeSelectionMode nodeType = NodeType;
                        return nodeType switch
                        {
                            TreeSelectionMode.None => DragDropEffects.None,
                            TreeSelectionMode.ProjectFolder => sourceTih.NodeType switch
                            {
                                TreeSelectionMode.None or TreeSelectionMode.ProjectFolder => DragDropEffects.None,
                                TreeSelectionMode.Page => DragDropEffects.Move,
                                _ => throw new ArgumentOutOfRangeException(),
                            },
                            TreeSelectionMode.Page => sourceTih.NodeType switch
                            {
                                TreeSelectionMode.None or TreeSelectionMode.ProjectFolder => DragDropEffects.None,
                                TreeSelectionMode.Page => DragDropEffects.Move,
                                _ => throw new ArgumentOutOfRangeException(),
                            },
                            _ => throw new ArgumentOutOfRangeException(),
                        };
                    }
                // Placing before or after is allowed only for a page next to another page, so
                // folders cannot be reordered by dragging.
                case ExtendedTreeDropOperationType.After:
                case ExtendedTreeDropOperationType.Before:
                    {
                        TreeSelectionMode nodeType = NodeType;
                        return nodeType switch
                        {
                            TreeSelectionMode.None or TreeSelectionMode.ProjectFolder => DragDropEffects.None,
                            TreeSelectionMode.Page => sourceTih.NodeType switch
                            {
                                TreeSelectionMode.None or TreeSelectionMode.ProjectFolder => DragDropEffects.None,
                                TreeSelectionMode.Page => DragDropEffects.Move,
                                _ => throw new ArgumentOutOfRangeException(),
                            },
                            _ => throw new ArgumentOutOfRangeException(),
                        };
                    }
                default:
                    throw new ArgumentOutOfRangeException("op");
            }
        }

        public void HandleDropOntoMe(NodeTagWrapper sourceTih, ExtendedTreeDropOperationType op)
        {
            // The move itself, including storing it with StoreInformation.All, is done by the tree
            // list using the source and target tree nodes.
            TreeView.DoDropElement(sourceTih.ConnectedNode, ConnectedNode, op, StoreInformation.All, false);
        }

        /// <summary>
        /// Returns null when the page manager knows no page with this ID.
        /// </summary>
        private IWebPage? checkGetPage()
        {
            int iD = ID;
            return AppHost.MainHost.Instance.Project.PageManager.GetVisualPageInfoByID(iD);
        }
    }
}
