// Stand-in for the parts of DevExpress.XtraBars that 022 (the main program) uses:
// the bar manager closing its open menus (and serving as an editor's menu manager), a container item's
// GetItemData before its links show, the item's shortcut display and HTML text switches, a popup menu
// tied to a ribbon, the ribbon's repository items and its toolbar's customize item.
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    public partial class BarManager : DevExpress.Utils.Menu.IDXMenuManager
    {
        private readonly List<ToolStripDropDown> _openMenus = new();

        internal void RegisterOpenMenu(ToolStripDropDown menu)
        {
            if (menu == null || _openMenus.Contains(menu)) return;
            _openMenus.Add(menu);
            menu.Closed += (s, e) => _openMenus.Remove(menu);
        }

        /// <summary>Closes the popup menus and the bars' drop-downs that are open.</summary>
        public void CloseMenus()
        {
            foreach (var menu in _openMenus.ToList()) menu.Close();
            foreach (Bar bar in Bars)
                if (bar.Control != null)
                    foreach (var item in bar.Control.Items.OfType<ToolStripDropDownItem>()) item.HideDropDown();
        }
    }

    public partial class BarItem
    {
        /// <summary>Whether menus show the item's shortcut (False hides it).</summary>
        public DefaultBoolean ShowItemShortcut { get; set; } = DefaultBoolean.Default;
        public DefaultBoolean AllowHtmlText { get; set; } = DefaultBoolean.Default;
    }

    public partial class BarCustomContainerItem
    {
        /// <summary>Raised before the item's links show, so that a handler can fill them.</summary>
        public event EventHandler GetItemData;
    }

    public partial class PopupMenu
    {
        private RibbonControl _ribbon;

        /// <summary>The ribbon whose manager shows the menu.</summary>
        public RibbonControl Ribbon { get => _ribbon; set { _ribbon = value; if (value != null && Manager == null) Manager = value.Manager; } }
    }
}

namespace DevExpress.XtraBars.Ribbon
{
    public partial class RibbonQuickAccessToolbar
    {
        public bool ShowCustomizeItem { get; set; } = true;
    }

    public partial class RibbonControl
    {
        /// <summary>The in-place editors' repository items of the ribbon's edit items.</summary>
        public RepositoryItemCollection RepositoryItems { get; } = new();
    }
}
