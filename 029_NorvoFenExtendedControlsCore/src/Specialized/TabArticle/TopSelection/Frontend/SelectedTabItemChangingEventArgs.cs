/*
 * Announces a selection change before it happens: the old and proposed items, the target index,
 * the mouse buttons and an optional position, all fixed at construction. Being cancel event args,
 * it lets a handler set its Cancel flag. Pos is nullable, so handlers must allow for it being
 * null.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.Specialized.TabArticle.TopSelection.Configuration;

namespace NorvoFen.ExtendedControls.Core.Specialized.TabArticle.TopSelection.Frontend;

public class SelectedTabItemChangingEventArgs : CancelEventArgs
{
    public SelectedTabItemChangingEventArgs(BaseTabItemInfo previouslySelectedItem, int index, BaseTabItemInfo newSelectedItem,
        MouseButtons buttons, Point? pos)
    {
        PreviouslySelectedItem = previouslySelectedItem;
        Index                  = index;
        NewSelectedItem        = newSelectedItem;
        Buttons                = buttons;
        Pos                    = pos;
    }

    public BaseTabItemInfo PreviouslySelectedItem
    {
        get;
        private set;
    }

    public int Index
    {
        get;
        private set;
    }

    public BaseTabItemInfo NewSelectedItem
    {
        get;
        private set;
    }

    public MouseButtons Buttons
    {
        get;
        private set;
    }

    public Point? Pos
    {
        get;
        private set;
    }
}
