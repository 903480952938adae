/*
 * Deletes a project folder by handing it, as a WebPage, to the page delete controller. The same
 * outcomes apply: a null folder yields None, and WantGoto navigates the tree.
 */
using NorvoFen.Main.Main.ContentOperations.Page.Delete;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.Main.Main.LeftPageSection.Operations.Delete
{
    /// <summary>
    /// Enthält die direkten besonderen Logiken hinter dem Delete-Command der Page-Tree-Section.
    /// </summary>
    internal sealed class MainTreeDeleteProjectFolderController
    {
        private MainPageTreeUserControl _owner;


        public MainTreeDeleteProjectFolderController(MainPageTreeUserControl owner)
        {
            _owner = owner;
        }

        /// <summary>
        /// info is passed through unchanged. Null is allowed and is the default.
        /// </summary>
        public PageDeleteResult DeleteProjectFolder(WebProjectFolder pf, PageDeleteInformation info = null)
        {
            return new MainTreeDeletePageController(_owner).DeletePage(pf, info);
        }
    }
}
