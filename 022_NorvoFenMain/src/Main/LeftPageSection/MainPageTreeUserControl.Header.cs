using System.Drawing;

namespace NorvoFen.Main.Main.LeftPageSection
{
    public partial class MainPageTreeUserControl
    {
        /// <summary>
        /// Shows the context menu of the header above the tree at the screen location: the menu for
        /// a website with one project folder, or the one for several.
        /// </summary>
        public void ShowMenuForHeaderPanel(Point screenLocation)
        {
            var menu = treeView.RootMode == TreeRootMode.SimplifiedMultipleProjectFolders
                ? headerWith2OrMoreProjectFolderPopupMenu
                : headerWith1ProjectFolderPopupMenu;

            // The menu's items are brought up to date for this menu before it opens (BeforePopup).
            _contextPopupMenuToShow = menu;
            menu.ShowPopup(screenLocation);
        }
    }
}
