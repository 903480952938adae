/*
 * Shows the hovered item's tooltip text at the mouse pointer, and hides it when the hover moves to
 * nothing or to an item without text. It keeps the index of the item whose hint is showing, so
 * moving within the same item does not show the hint again.
 */
using System;
using System.Linq;
using NorvoFen.ExtendedControls.Core.Controls.Implementation.XtraScrollableControl;
using NorvoFen.ExtendedControls.Core.DllHandling;
using NorvoFen.ExtendedControls.Core.Forms.Transitions;
using NorvoFen.ExtendedControls.Core.Skinning.CustomToolTip;
using NorvoFen.ExtendedControls.Core.Specialized.ImageEditor.ImageSelectionNew.BackendDimensions;
using NorvoFen.ExtendedControls.Core.Specialized.ImageEditor.ImageSelectionNew.BackendInfos;
using NorvoFen.ExtendedControls.Core.Specialized.ImageEditor.ImageSelectionNew.BackendViewInfos;
using NorvoFen.ExtendedControls.Core.Specialized.ImageEditor.ImageSelectionNew.Frontend;

namespace NorvoFen.ExtendedControls.Core.Specialized.ImageEditor.ImageSelectionNew.BackendBase;

internal sealed class LocalToolTipController
{
    private MyToolTipController _toolTip = new MyToolTipController();
    /// <summary>
    /// -1 means that no hint is showing for any item.
    /// </summary>
    private int _hoverIndex = -1;

    public void NotifyMouseLeave()
    {
        _toolTip?.HideHint();
    }

    private System.Drawing.Point calcToolTipLocation(System.Drawing.Point location)
    {
        // Returns the point unchanged, so the hint appears at the mouse position.
        System.Drawing.Point retval = location;
        return retval;
    }

    public void NotifyHoverChanged(BackendHeaderItemWrapper? currentHoverLayout)
    {
        if (currentHoverLayout?.UnderlyingInfo is { ToolTipText.Length: > 0 })
        {
            if (_hoverIndex != currentHoverLayout.Index)
            {
                _hoverIndex = currentHoverLayout.Index;
                _toolTip?.ShowHint(currentHoverLayout.UnderlyingInfo.ToolTipText, calcToolTipLocation(System.Windows.Forms.Control.MousePosition));
            }
        }
        else
        {
            _hoverIndex = -1;
            _toolTip?.HideHint();
        }
    }

    /// <summary>
    /// Disposes the tooltip controller and replaces it with a new one; the stored hover index is
    /// kept.
    /// </summary>
    public void RecreateAll()
    {
        _toolTip?.Dispose();
        _toolTip = null;
        _toolTip = new MyToolTipController();
    }
}
