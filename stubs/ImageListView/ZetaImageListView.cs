// Stand-in for Manina.Windows.Forms.ZetaImageListView, the maker's variant of the ImageListView control
// (written from its callers): the list plus the flag that a hover menu is open.
namespace Manina.Windows.Forms;

public class ZetaImageListView : ImageListView
{
    /// <summary>True while the hover menu of an item is shown; the owner resets it.</summary>
    public bool IsOnHoverMenu { get; set; }
}
