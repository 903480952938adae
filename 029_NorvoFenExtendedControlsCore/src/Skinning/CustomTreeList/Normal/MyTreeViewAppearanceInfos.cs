/*
 * Holds the init-only skin colors that MyTreeList reads: the hover color for hot-tracked rows, the
 * selected color for focused or selected rows in extended mode, the light color for simple or
 * dialog styling, and the background for non-extended mode. It also holds the event arguments for
 * NeedShowHoverMenu and SingleClick.
 */
using DevExpress.XtraTreeList;

using System.Drawing;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomTreeList.Normal
{
    public sealed class MyTreeViewAppearanceInfos
    {
        public Color GridViewRowHoverItemBackgroundColor { get; init; }

        public Color GridViewRowSelectedItemBackgroundColor { get; init; }

        public Color GridViewRowHoverItemLightBackgroundColor { get; init; }

        /// <summary>
        /// Wenn WantNormalBackground true = Backgroundcolor
        /// </summary>
        public Color BackgroundColor { get; init; }
    }

    public class NeedShowHoverMenuEventArgs : EventArgs
    {
        public NeedShowHoverMenuEventArgs(TreeListNode node, Point screenPosition)
        {
            ScreenPosition = screenPosition;
            Node = node;
        }

        /// <summary>
        /// Already in screen coordinates, converted by PointToScreen in OnMouseClick.
        /// </summary>
        public Point ScreenPosition { get; }
        public TreeListNode Node { get; }
    }

    public class SingleClickEventArgs : EventArgs
    {
        public SingleClickEventArgs(TreeListNode node)
        {
            Node = node;
        }
        public TreeListNode Node { get; }
    }
}
