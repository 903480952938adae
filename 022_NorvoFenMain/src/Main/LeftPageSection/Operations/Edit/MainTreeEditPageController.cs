/*
 * Edits either the title or the full properties of a page from the page tree, using modal dialogs
 * under an Edit access check. After a confirmed change, the selected tree node is refreshed. The
 * preview is rebuilt through the ShowPageInPreview command when either of the page's preview build
 * states is Build.
 */
using System.Windows.Forms;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.CommandRouting;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.Pages.Add;
using NorvoFen.Main.Pages.Edit;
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
    internal sealed class MainTreeEditPageController
    {
        private MainPageTreeUserControl _owner;

        public MainTreeEditPageController(MainPageTreeUserControl owner)
        {
            _owner = owner;
        }

        /// <summary>
        /// Editiert den Titel der angegebenen Seite.
        /// </summary>
        /// <param name="buildPage">Wenn true, wird die Preview neu gebaut, sofern der Titel von der Vorschau verwendet wird.</param>
        /// <returns>true = editiert</returns>
        internal bool EditPageTitle(WebPage page, bool buildPage)
        {
            using (MainHost.Instance.Project.AccessControlCentral.Check(AccessOperation.Edit, page))
            {
                // The add-page form is reused for editing. ElementToEdit points it at the given
                // page, and AllowEmpty is switched on for this use.
                using (var form = new AddNewPageForm())
                {
                    form.Text = Properties.Resources.MainPageTreeUserControlNew_EditPageTitle_Title;
                    form.AllowEmpty = true;
                    form.ElementToEdit = page;
                    // Both OK and AnythingChanged are needed. OK without a change returns false
                    // and skips the tree refresh and the preview.
                    if (form.ShowDialog(_owner.ParentForm) == DialogResult.OK && form.AnythingChanged)
                    {
                        // Refreshes the currently selected node with the page's data. The node
                        // comes from the selection and is not looked up from page.
                        _owner.TreeView.UpdateChildPage(_owner.TreeView.SelectedNode, page);

                        if (buildPage)
                        {
                            // For example, with buildPage true, PreviewBuildState not Build and
                            // PreviewDelayedBuildState Build, the preview is rebuilt. If neither
                            // state is Build, the preview is skipped, yet the method still returns
                            // true.
                            if (page.PreviewBuildState == PageBuildState.Build
                                || page.PreviewDelayedBuildState == PageBuildState.Build)
                            {
                                UICommandRoutingEngine.Current.ExecuteCommand(AppCommandTypes.ShowPageInPreview,
                                    new UICommandArgs().SetValue("page", page));
                            }
                        }
                        return true;
                    }

                    return false;
                }
            }
        }

        public void EditPage()
        {
            // A null TreeView or an empty selection leaves page null, and the method then does
            // nothing.
            var page = _owner.TreeView?.SelectedPage;

            if (page != null)
            {
                using (MainHost.Instance.Project.AccessControlCentral.Check(AccessOperation.Edit, page))
                {
                    using (var form = new PageEditForm())
                    {
                        // The dialog edits a full clone, so Cancel leaves the live page untouched.
                        // Only OK copies the values back and stores them.
                        var copyOfPage = (WebPage) page.Clone(StoreInformation.All);
                        form.PageToEdit = copyOfPage;
                        if (form.ShowDialog(_owner.ParentForm) == DialogResult.OK)
                        {
                            // Unlike EditPageTitle, there is no change check here: OK always
                            // copies, stores, refreshes the node and checks the preview.
                            page.CopyFrom(copyOfPage);
                            page.Store();

                            _owner.TreeView?.UpdateChildPage(_owner.TreeView.SelectedNode, page);

                            if (page.PreviewBuildState == PageBuildState.Build
                                || page.PreviewDelayedBuildState == PageBuildState.Build)
                            {
                                UICommandRoutingEngine.Current.ExecuteCommand(AppCommandTypes.ShowPageInPreview,
                                    new UICommandArgs().SetValue("page", page));
                            }
                        }
                    }
                }
            }
        }
    }
}
