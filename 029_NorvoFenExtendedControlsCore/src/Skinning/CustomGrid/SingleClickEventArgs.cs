/*
 * Event data for MyGridView.SingleClick; it carries no values.
 */
using System;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomGrid;

public class SingleClickEventArgs : EventArgs
{
    public SingleClickEventArgs() { }
}
