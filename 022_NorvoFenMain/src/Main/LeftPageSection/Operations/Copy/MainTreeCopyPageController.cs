/*
 * Puts the selected tree page on the producer clipboard for copying, or puts a text ID of the
 * selected page on the Windows clipboard. Both operations read the selection from the owning tree
 * control and run inside an Edit access check on the selected page. CopyPage passes true as the
 * clipboard flag, where the cut controller passes false.
 */
using NorvoFen.Main.AppHost;
using NorvoFen.Main.App;
using NorvoFen.Main.Clipboard;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;
using Zeta.VoyagerLibrary.Core.WinForms.Common;

namespace NorvoFen.Main.Main.LeftPageSection.Operations.Copy
{
    /// <summary>
    /// Enthält die direkten besonderen Logiken hinter dem Copy-Command der Page-Tree-Section.
    /// </summary>
    public sealed class MainTreeCopyPageController
    {
        /// <summary>
        /// Tree control whose selection, view and parent form every operation here reads.
        /// </summary>
        private MainPageTreeUserControl _owner;

        public MainTreeCopyPageController(MainPageTreeUserControl owner)
        {
            _owner = owner;
        }

        public void CopyPage()
        {
            using (
                MainHost.Instance.Project.AccessControlCentral.Check(AccessOperation.Edit,
                    _owner.TreeView.SelectedPage))
            {
                // Wait cursor on the owner control, held for the duration of the copy.
                using (new WaitCursor(_owner))
                {
                    // Nur, wenn eine Page selektiert ist.
                    if (!_owner.TreeView.IsPageSelected)
                    {
                        // Thrown inside both using blocks, so the wait cursor and the access-check
                        // scope are disposed on the way out, and nothing reaches the clipboard.
                        throw new ZpMainException("A page must be selected.");
                    }

                    // Selektierte Page kopieren
                    ProducerClipboard.PutPageOnClipboard(_owner.TreeView.SelectedPageID, true);

                    // The clipboard contents changed, so the routing engine's command state is
                    // marked dirty.
                    UICommandRoutingEngine.Current.NotifyStateDirty();
                }
            }
        }

        public void CopyPageUrl()
        {
            using (
                MainHost.Instance.Project.AccessControlCentral.Check(AccessOperation.Edit,
                    _owner.TreeView.SelectedPage))
            {
                // Nothing is copied without a selected node. With a node, a null SelectionInfo
                // makes both mode comparisons false, so only Page or Deleted selections reach the
                // clipboard.
                if (_owner.TreeView.SelectedNode != null)
                {
                    // Only when node is selected.
                    if (_owner.TreeView.SelectionInfo?.SelectionMode == TreeSelectionMode.Page
                        || _owner.TreeView.SelectionInfo?.SelectionMode == TreeSelectionMode.Deleted)
                    {
                        // A null ID string is replaced by string.Empty before it is set as
                        // clipboard text.
                        System.Windows.Forms.Clipboard.SetText(
                            WebHelper.BuildObjectIDString(_owner.TreeView.SelectedPage) ??
                            string.Empty);
                    }
                }
            }
        }
    }
}
