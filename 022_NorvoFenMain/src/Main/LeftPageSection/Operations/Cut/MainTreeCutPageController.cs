/*
 * Puts the selected tree page on the producer clipboard as a cut, passing false where the copy
 * controller passes true. This runs under a Delete access check on the selected page and then
 * marks the command routing state dirty.
 */
using NorvoFen.Main.AppHost;
using NorvoFen.Main.App;
using NorvoFen.Main.Clipboard;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl;

namespace NorvoFen.Main.Main.LeftPageSection.Operations.Cut
{
    /// <summary>
    /// Enthält die direkten besonderen Logiken hinter dem Cut-Command der Page-Tree-Section.
    /// </summary>
    internal sealed class MainTreeCutPageController
    {
        /// <summary>
        /// Tree control that supplies the selected page and its ID.
        /// </summary>
        private MainPageTreeUserControl _owner;

        public MainTreeCutPageController(MainPageTreeUserControl owner)
        {
            _owner = owner;
        }

        public void CutPage()
        {
            using (
                MainHost.Instance.Project.AccessControlCentral.Check(AccessOperation.Delete,
                    _owner.TreeView.SelectedPage))
            {
                // Nur, wenn eine Page selektiert ist.
                if (!_owner.TreeView.IsPageSelected)
                {
                    // Thrown inside the access-check using block, so that scope is disposed before
                    // the exception leaves CutPage, and the clipboard is left unchanged.
                    throw new ZpMainException("A page must be selected.");
                }

                // Selektierte Page ausschneiden
                ProducerClipboard.PutPageOnClipboard(_owner.TreeView.SelectedPageID, false);

                // Aktualisieren
                UICommandRoutingEngine.Current.NotifyStateDirty();
            }
        }
    }
}
