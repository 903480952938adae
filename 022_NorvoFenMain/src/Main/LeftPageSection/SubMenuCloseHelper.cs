/*
 * Closes a DevExpress sub menu by itself once the highlight has left it for half a second. Each
 * change of the highlighted link in the menu's bar manager stores the new link and restarts a 500
 * ms timer. When the timer fires, the first link of the menu is closed unless the highlight is
 * still on the menu item, on one of its direct children or on a deeper descendant. The timer then
 * stops until the next highlight change.
 */
using System.Linq;
using System.Windows.Forms;

using DevExpress.XtraBars;
using Timer = System.Windows.Forms.Timer;

namespace NorvoFen.Main.Main.LeftPageSection;

/// <summary>
/// Ist zustaendig fuer das selbstaendige Schliessen von Main-Menue Untermenues.
/// </summary>
public sealed class SubMenuCloseHelper
{
    private readonly Timer _CloseTimer;

    private BarItemLink highlightedLink;

    private readonly BarSubItem _MenuItem;

    public SubMenuCloseHelper(BarSubItem menuItem)
    {
        _MenuItem = menuItem;

        _MenuItem.Manager.HighlightedLinkChanged +=
            BarManager1_HighlightedLinkChanged;
        _CloseTimer = new Timer();
        _CloseTimer.Interval = 500;
        _CloseTimer.Tick += Timer1_Tick;
    }

    private void BarManager1_HighlightedLinkChanged(object sender,
        HighlightedLinkChangedEventArgs e)
    {
        highlightedLink = e.Link;
        RestartCloseTimer();
    }

    private void RestartCloseTimer()
    {
        _CloseTimer.Stop();
        _CloseTimer.Start();
    }

    private void Timer1_Tick(object sender,
        System.EventArgs e)
    {
        // `&&` binds tighter than `||`, so a null highlight (nothing highlighted) always closes
        // the menu, and a non-null one closes it only when all three ownership checks fail.
        if (highlightedLink == null || highlightedLink.Item != _MenuItem &&
            highlightedLink.OwnerItem != _MenuItem &&
            !checkOwnerItem(highlightedLink, _MenuItem))
        {
            BarSubItemLink menuItemLink = _MenuItem.Links[0] as BarSubItemLink;
            if (menuItemLink != null)
            {
                menuItemLink.CloseMenu();
            }
        }

        _CloseTimer.Stop();
    }

    private static bool checkOwnerItem(BarItemLink link,
        BarSubItem rootMenuItem)
    {
        // Walks upward one level per step by following the first link of each owner item. It stops
        // with false when a link or its owner is null.
        for (; link?.OwnerItem != null; link = link.OwnerItem.Links.FirstOrDefault())
        {
            if (link.OwnerItem == rootMenuItem)
            {
                return true;
            }
        }

        return false;
    }
}
