/*
 * Tree traversers that the page tree's Traverse method drives node by node; each visit sets a
 * node's check state and records the matching decision in the owning control's PageDirtyManager,
 * which throws until the control is initialized. CheckStateTreeTraverser marks pages to build or
 * not, for one node or a whole subtree. DirtyStateTreeTraverser marks a subtree dirty or clean.
 * InitializingTreeTraverser copies the manager's build set onto page nodes and clears every other
 * node.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTreeList.Extended;
using NorvoFen.Main.Main.LeftPageSection;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.Main.BuildPublish.Extended
{
   public sealed partial class ExtendedBuildPageTreeUserControl
   {
      private sealed class CheckStateTreeTraverser : IExtendedTreeTraverser
      {
         private readonly ExtendedBuildPageTreeUserControl _parent;
         private readonly CheckState _checkState;
         /// <summary>
         /// When this list is null or empty, every visited node is processed; otherwise only nodes
         /// whose page ID is in the list are processed.
         /// </summary>
         private readonly IntCollection? _compareAgainstPageIDs;
         private readonly bool _onlyOneNode;

         public CheckStateTreeTraverser(
            ExtendedBuildPageTreeUserControl parent,
            CheckState checkState,
            IntCollection? compareAgainsPageIDs,
            bool onlyOneNode)
         {
            _parent = parent;
            _checkState = checkState;
            _compareAgainstPageIDs = compareAgainsPageIDs;
            _onlyOneNode = onlyOneNode;
         }

         [SuppressMessage("ReSharper", "MergeConditionalExpression")]
         [SuppressMessage("ReSharper", "RedundantSuppressNullableWarningExpression")]
         public void TraverseNode(ExtendedTreeTraverseInfo info)
         {
            CorePageTreeControl tree = _parent.pageTreeView;

            var wrapper = (NodeTagWrapper?)info.Node?.Tag;

            // A node that is filtered out keeps both its check mark and its manager state. The
            // traversal still continues below it unless onlyOneNode is set.
            bool process = false;
            if (IntCollection.IsNullOrEmpty(_compareAgainstPageIDs))
            {
               if (info.Node is not null)
               {
                  info.Node.CheckState = _checkState;
               }

               process = true;
            }
            else if (_compareAgainstPageIDs?.Contains(wrapper?.ID ?? 0) ?? false)
            {
               if (info.Node is not null)
               {
                  info.Node.CheckState = _checkState;
               }

               process = true;
            }

            if (process)
            {
               BuildPageDirtyInMemoryManager manager = _parent.PageDirtyManager;
               // Any state other than Unchecked, Indeterminate included, counts as to build.
               if (_checkState == CheckState.Unchecked)
               {
                  manager.MarkPageAsNotToBuild(wrapper?.ID ?? 0);
               }
               else
               {
                  manager.MarkPageAsToBuild(wrapper?.ID ?? 0);
               }
            }

            // Single-node mode never refreshes dynamic children, because it does not descend.
            if (!_onlyOneNode)
            {
               tree.CheckRefreshDynamicChildren(info.Node);
            }



            // SkipChilds stops at the start node, while WalkChilds lets the traversal visit the
            // subtree that was just refreshed.
            info.TreeTraversalContinueType = _onlyOneNode ?
               ExtendedTreeTraversalContinueType.SkipChilds : ExtendedTreeTraversalContinueType.WalkChilds;
         }
      }

      private sealed class DirtyStateTreeTraverser : IExtendedTreeTraverser
      {
         private readonly ExtendedBuildPageTreeUserControl _parent;
         private readonly PageBuildState _buildState;

         public DirtyStateTreeTraverser(
            ExtendedBuildPageTreeUserControl parent,
            PageBuildState buildState)
         {
            _parent = parent;
            _buildState = buildState;
         }

         [SuppressMessage("ReSharper", "RedundantSuppressNullableWarningExpression")]
         public void TraverseNode(ExtendedTreeTraverseInfo info)
         {
            CorePageTreeControl tree = _parent.pageTreeView;
            BuildPageDirtyInMemoryManager manager = _parent.PageDirtyManager;

            var wrapper = (NodeTagWrapper?)info.Node?.Tag;

            // Any build state other than Clean is treated as dirty.
            if (_buildState == PageBuildState.Clean)
            {
               manager.MarkPageAsClean(wrapper?.ID ?? 0);
               if (info.Node is not null)
               {
                  info.Node.CheckState = CheckState.Unchecked;
               }
            }
            else
            {
               manager.MarkPageAsDirty(wrapper?.ID ?? 0);
               if (info.Node is not null)
               {
                  info.Node.CheckState = CheckState.Checked;
               }
            }

            // Resets bold on the node, then refreshes its dynamic children before WalkChilds
            // continues into them.
            updateNodeVisualStyleColor(info.Node);
            tree.CheckRefreshDynamicChildren(info.Node);

            info.TreeTraversalContinueType = ExtendedTreeTraversalContinueType.WalkChilds;
         }
      }

      private sealed class InitializingTreeTraverser : IExtendedTreeTraverser
      {
         private readonly ExtendedBuildPageTreeUserControl _parent;

         public InitializingTreeTraverser(ExtendedBuildPageTreeUserControl parent)
         {
            _parent = parent;
         }

         [SuppressMessage("ReSharper", "MergeConditionalExpression")]
         public void TraverseNode(ExtendedTreeTraverseInfo info)
         {
            var tree = (CorePageTreeControl?)info.Node?.TreeList;
            var wrapper = (NodeTagWrapper?)info.Node?.Tag;

            // Only page nodes take their check mark from the manager. Other node types, and nodes
            // without a wrapper, lose bold and any custom fore color and are unchecked.
            if (wrapper != null && wrapper.NodeType == TreeSelectionMode.Page)
            {
               _parent.updateNodeVisualStyle(info.Node!);
            }
            else
            {
               if (info.Node is not null)
               {
                  tree?.SetNodeBold(info.Node, false);
                  tree?.SetNodeForeColor(info.Node, System.Drawing.Color.Empty);
                  info.Node.CheckState = CheckState.Unchecked;
               }
            }


            info.TreeTraversalContinueType = ExtendedTreeTraversalContinueType.WalkChilds;
         }
      }
   }
}
