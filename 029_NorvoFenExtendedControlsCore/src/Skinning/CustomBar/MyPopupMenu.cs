/*
 * Popup menu that, before it first pops up, appends four blanks to the caption of every sub-menu
 * item, walking into nested sub-menus. The _everAdded flag makes this a one-time change per menu,
 * so captions do not grow with each popup.
 */
using DevExpress.XtraBars;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomBar
{
    public class MyPopupMenu : PopupMenu
    {
        private bool _everAdded;
        private const int BlankCount = 4;

        public MyPopupMenu()
        {
            initialize();
        }

        public MyPopupMenu(BarManager barManager)
            : base(barManager)
        {
            initialize();
        }

        public MyPopupMenu(System.ComponentModel.IContainer container)
            : base(container)
        {
            initialize();
        }

        private void initialize()
        {
            _ = DesignModeHelper.IsDesignMode;
        }

        protected override void OnBeforePopup(System.ComponentModel.CancelEventArgs e)
        {
            base.OnBeforePopup(e);
            addBlanksToSubMenus();
        }

        private void addBlanksToSubMenus()
        {
            if (_everAdded)
            {
                return;
            }

            _everAdded = true;
            // The top level walks all item links, while deeper levels walk only visible links, so
            // hidden nested sub-menus keep their captions.
            foreach (BarItemLink link in ItemLinks)
            {
                if (link is BarSubItemLink subItemLink)
                {
                    doAddBlanksToSubMenus(subItemLink);
                }
            }
        }

        private static void doAddBlanksToSubMenus(BarCustomContainerItemLink link)
        {
            BarCustomContainerItem item = link.Item;
            // An item reached through several links gets the blanks once per link.
            item.Caption += new string(' ', BlankCount);
            foreach (BarItemLink visibleLink in link.VisibleLinks)
            {
                if (visibleLink is BarSubItemLink subItemLink2)
                {
                    doAddBlanksToSubMenus(subItemLink2);
                }
            }
        }
    }
}
