/*
 * Edits the project folder of the selected tree page in a modal dialog under an Edit access check.
 * It stores the folder on OK, then refreshes the selected node only when that node itself stands
 * for a project folder.
 */
using System.Windows.Forms;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Pages.ProjectFolder;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using Zeta.VoyagerLibrary.Core.WinForms.ConstructCollections;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;

namespace NorvoFen.Main.Main.LeftPageSection.Operations.Edit
{
    /// <summary>
    /// Enthält die direkten besonderen Logiken hinter dem Edit-Command der Page-Tree-Section.
    /// </summary>
    public sealed class MainTreeEditProjectFolderController
    {
        private MainPageTreeUserControl _owner;

        public MainTreeEditProjectFolderController(MainPageTreeUserControl owner)
        {
            _owner = owner;
        }

        public void EditProjectFolder()
        {
            // Takes the folder of the selected page, so selecting any page in a folder edits that
            // folder. SelectedPage must be non-null at this point.
            var pf = _owner.TreeView.SelectedPage.ProjectFolder;

            using (MainHost.Instance.Project.AccessControlCentral.Check(AccessOperation.Edit, pf))
            {
                using (var form = new ProjectFolderEditForm())
                {
                    form.SetElementToEdit(pf);
                    if (form.ShowDialog(_owner.ParentForm) == DialogResult.OK)
                    {
                        // The folder is stored before the tree refresh, so the change persists
                        // even when the node check below skips the refresh.
                        pf.Store();

                        // The tag is checked with as. A tag of another type, or a node whose
                        // NodeType is not ProjectFolder, leaves the tree as it is.
                        var nodeTag = _owner.TreeView.SelectedNode.Tag as NodeTagWrapper;
                        if (nodeTag != null)
                        {
                            if (nodeTag.NodeType == TreeSelectionMode.ProjectFolder)
                            {
                                _owner.TreeView.UpdateChildPage(_owner.TreeView.SelectedNode, pf);
                            }
                        }
                    }
                }
            }
        }
    }
}
