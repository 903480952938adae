/*
 * Bundles what a hit test needs: the pointer location in control coordinates, the tiles in index
 * order, and the client width that sets the column count.
 */
using System.Drawing;
using NorvoFen.ExtendedControls.Core.Specialized.NewWebsiteWizard2.LayoutSelection.BackendInfos;

namespace NorvoFen.ExtendedControls.Core.Specialized.NewWebsiteWizard2.LayoutSelection.BackendViewInfos;

internal struct HitTestInput
{
    public Point Location { get; init; }
    public BackendLayoutWrapper[] Infos { get; init; }
    public int ClientWidth { get; init; }
}
