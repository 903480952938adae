/*
 * Reports a completed selection change: the old and new items, the new index, the mouse buttons
 * and an optional position. The values are set once in the constructor. Unlike the changing args
 * there is no Cancel flag, and because Pos is nullable, handlers must allow for a missing
 * position.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.Specialized.TabArticle.TopSelection.Configuration;

namespace NorvoFen.ExtendedControls.Core.Specialized.TabArticle.TopSelection.Frontend;

public class SelectedTabItemChangedEventArgs : EventArgs
{
    public SelectedTabItemChangedEventArgs(BaseTabItemInfo previouslySelectedItem, int index, BaseTabItemInfo  selectedItem, MouseButtons buttons, Point? pos)
    {
        PreviouslySelectedItem = previouslySelectedItem;
        Index                  = index;
        SelectedItem           = selectedItem;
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

    public BaseTabItemInfo SelectedItem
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
