using System.Drawing;
using NorvoFen.ExtendedControls.Core.Specialized.General;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Main.MainWindow.Operations.EditProject;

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

        /// <summary>Shows the open project's website name in the header above the tree.</summary>
        public void SetHeader(HeaderBoxPanel header)
        {
            header.Text = MainHost.Instance.Project.SettingsGeneral.Title;
        }

        /// <summary>The header's default action (a double-click on it): edits the website name.</summary>
        public void DoDefaultActionForHeaderPanel()
        {
            new EditProjectController(this).EditWebProjectTitle();
        }

        /// <summary>Adds a new page on the top level, as the project folder's menu item does.</summary>
        public void AddNewPageToRoot()
        {
            this.insertNewPageToProjectFolderToolStripMenuItem.PerformClick();
        }
    }
}
