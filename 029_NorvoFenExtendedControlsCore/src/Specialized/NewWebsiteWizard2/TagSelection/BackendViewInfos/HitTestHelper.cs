using System.Drawing;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.Specialized.NewWebsiteWizard2.TagSelection.BackendHelper;
using NorvoFen.ExtendedControls.Core.Specialized.NewWebsiteWizard2.TagSelection.BackendInfos;

namespace NorvoFen.ExtendedControls.Core.Specialized.NewWebsiteWizard2.TagSelection.BackendViewInfos;

internal static class HitTestHelper
{
  /// <summary>
  /// Converts the screen point to client coordinates and tests it against the cached rectangles.
  /// Returns null when no visible node contains the point.
  /// </summary>
  public static HitTestInfo? HitTest(Control owner, Point screenPos, BackendNode[] rootNodes)
  {
    // Other than where we normally do transformations nicely in the paint handlers, we _don't_ transform the caches here.
    // They are "pure" in the sense no matter the actual UI-dpi used, the cached representation is always "virtual".
    var pos = owner.PointToClient(screenPos);

    // The search is depth-first, parent before children, and returns the first match. Hidden nodes
    // are skipped because their cache is not refreshed while collapsed and may still hold old
    // rectangles.
    var n = rootNodes.FindNode(n => n.IsVisible() && n.Cache.ClientRectangle.Contains(pos));
    if (n == null)
      return null;

    // The flags are independent. A point inside the client rectangle may be on none of the arrow,
    // text or info-icon rectangles. Empty rectangles never contain a point, so they never set a
    // flag.
    return new HitTestInfo
    {
      HitNode = n,
      IsOnArrow = n.Cache.ArrowRect.Contains(pos),
      IsOnText = n.Cache.TextRect.Contains(pos),
      IsOnInfoIcon = n.Cache.InfoIconRect.Contains(pos)
    };
  }
}

/// <summary>
/// Result of a hit test. HitNode is always set when HitTestHelper returns an instance.
/// </summary>
internal class HitTestInfo
{
  public bool IsOnArrow { get; set; }
  public bool IsOnText { get; set; }
  public bool IsOnInfoIcon { get; set; }
  public BackendNode? HitNode { get; set; }
}
