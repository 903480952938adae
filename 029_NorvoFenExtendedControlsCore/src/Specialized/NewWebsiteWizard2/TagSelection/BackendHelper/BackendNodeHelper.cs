using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.Specialized.NewWebsiteWizard2.TagSelection.BackendDimensions;
using NorvoFen.ExtendedControls.Core.Specialized.NewWebsiteWizard2.TagSelection.BackendInfos;

namespace NorvoFen.ExtendedControls.Core.Specialized.NewWebsiteWizard2.TagSelection.BackendHelper;

internal static class BackendNodeHelper
{
  public static string Dump(this BackendNode? node)
  {
    if (node == null)
      return "(null)";

    return $"'{node.UIName}' ({node.NodeType}), state '{node.State}', {node.Children?.Length} children.";
  }

  /// <summary>
  /// A node is visible only if every ancestor has the Expanded flag. The node's own state is not
  /// checked, so a collapsed node with expanded ancestors is still visible.
  /// </summary>
  public static bool IsVisible(this BackendNode? node)
  {
    if (node == null)
      return false;

    if (node.Parent == null) // It is a root node, so the state doesn't matter.
      return true;

    // As soon as one parent node is collapsed, no matter the state of this node ...
    // It is _NOT_ visible!
    for (var p = node.Parent; p != null; p = p.Parent)
    {
      if (!p.State.HasFlag(ItemState.Expanded))
        return false;
    }

    return true;
  }

  /// <summary>
  /// Both a null array and an empty array count as having no children.
  /// </summary>
  public static bool HasChildren(this BackendNode? node) => node?.Children != null && node.Children.Any();

  /// <summary>
  /// This must be executed _once_ for the entire tree nodes ... and then we're talking.
  /// The give parameter node MUST be a ROOT NODE, for sure.
  /// </summary>
  public static void RefillCache(Control owner, IEnumerable<BackendNode>? rootNodes)
  {
    // Iterate the nodes ... and recurse into them ...
    if (rootNodes == null)
      return;

    // Sizes are rescaled on every refill, so a DPI change takes effect on the next refill.
    var dimensionsScaled = TagSelectionDimensions.ScaleForDpi(owner);

    // These must _NOT_ be made static (the client area and screen size may change!), so we must recreate them every time!
    var y = dimensionsScaled.TextStartOffsetY;
    // Roots are stacked vertically. At 100% the first starts at y=26 and each following root
    // starts 8 pixels below where the previous subtree ended.
    foreach (var rootNode in rootNodes)
    {
      // owner.Width is the full control width. The right margin is subtracted inside the node
      // calculation.
      y = doRefillNodeCache(dimensionsScaled, rootNode, y, owner.Width);
      y += dimensionsScaled.DistanceYBetweenRootNodes;
    }
  }

  /// <summary>
  /// Lays out one node and its visible subtree starting at startY, and returns the Y just below the
  /// subtree. Hidden nodes keep whatever was cached before.
  /// </summary>
  private static int doRefillNodeCache(TagSelectionDimensionsScaled dimensionsScaled, BackendNode node, int startY, int clientWidth)
  {
    // We only calc the caches of visible nodes, and skip all others.
    if (!node.IsVisible())
      return startY; // ... so the Y is _NOT_ increased at all ...

    var x = dimensionsScaled.TextStartOffsetX + dimensionsScaled.ArrowToTextOffsetX;
    var marginRight = dimensionsScaled.MarginRight;
    // At 100% the base X is 20 + (-13) = 7. Each indent level adds 13, so with clientWidth 300 and
    // level 1, startX = 20 and width = 300 - 20 - 23 = 257.
    var startX = x + node.IndentLevel * dimensionsScaled.IndentPerLevelInX;
    var width = clientWidth - startX - marginRight;
    // A node with an associated control, the filter box, takes that control's actual height. This
    // value is already in device pixels, not a scaled constant.
    var height = node.AssociatedControl?.Height ?? dimensionsScaled.OneItemHeight;

    // The offset is a bit special ...
    if (node.AssociatedControl != null)
      startY += dimensionsScaled.FilterTextBoxMarginTop;

    // These must _NOT_ be made static (the client area and screen size may change!), so we must recreate them every time!
    node.Cache.ClientRectangle = new Rectangle(startX, startY, width, height);

    // Further virtual rects must only be calculated if it is not the dummy root node item,
    // as those represent real tags only _underneath that dummy!_
    if (node.AssociatedControl == null)
    {
      // This is the rect where the glyph height will be calculated.
      var fullTextRect = new Rectangle(node.Cache.ClientRectangle.Left - dimensionsScaled.ArrowToTextOffsetX, node.Cache.ClientRectangle.Top, node.Cache.ClientRectangle.Width + dimensionsScaled.ArrowToTextOffsetX, node.Cache.ClientRectangle.Height);

      // As we created the arrow image, we know it is 12x12 pixels.
      // We position the rect so we catch hits in the text area, too.
      if (node.HasChildren())
      {
        // ArrowToTextOffsetX is negative, so the text rectangle starts 13 pixels to the right of
        // startX, and the arrow lands back at startX. At 100% the arrow is 12x12 and sits 7 pixels
        // below the row top.
        var arrowRect = new Rectangle(fullTextRect.X + dimensionsScaled.ArrowToTextOffsetX, fullTextRect.Y + dimensionsScaled.ArrowToTextOffsetY, dimensionsScaled.ArrowImageSize.Width, dimensionsScaled.ArrowImageSize.Height);
        node.Cache.ArrowRect = arrowRect;
      }
      else
      {
        // Leaf nodes get an empty arrow rectangle, so clicks on them are never reported as arrow
        // hits.
        node.Cache.ArrowRect = Rectangle.Empty;
      }

      node.Cache.TextRect = fullTextRect;
      // The selection offset is a float and is rounded by the scaling helper. Its use happens
      // outside this layout code.
      node.Cache.SelectionOffsetY = dimensionsScaled.NormalNodeSelectionOffsetY;

      if (node.HasInfoIcon())
      {
        // This must be positioned on the top-right corner, which is 16 pixels to the right (info image from Blazor UI!), ... and 5 pixels down.
        var infoIconRect = new Rectangle(node.Cache.ClientRectangle.Width - dimensionsScaled.InfoImageSize.Width - dimensionsScaled.InfoIconRightOffsetX, fullTextRect.Top + dimensionsScaled.InfoIconOffsetY, dimensionsScaled.InfoImageSize.Width, dimensionsScaled.InfoImageSize.Height);
        // The X position is measured from the client rectangle's width, not its right edge. With a
        // 16-pixel icon and an offset of -23, X is width + 7 at 100%.
        node.Cache.InfoIconRect = infoIconRect;
      }
      else
      {
        // Must be reset explicitly. Otherwise a node whose command became empty would keep a stale
        // icon rectangle.
        node.Cache.InfoIconRect = Rectangle.Empty;
      }
    }
    else
    {
      // This is the rect where the glyph height will be calculated.
      var fullTextRect = new Rectangle(node.Cache.ClientRectangle.Left - dimensionsScaled.ArrowToTextOffsetX + dimensionsScaled.FilterTextBoxOffsetLeft,
                                       node.Cache.ClientRectangle.Top,
                                       node.Cache.ClientRectangle.Width + dimensionsScaled.ArrowToTextOffsetX - dimensionsScaled.FilterTextBoxOffsetLeft - dimensionsScaled.FilterTextBoxOffsetRight,
                                       node.Cache.ClientRectangle.Height);

      // The filter row has no arrow. Its text rectangle is narrowed by the filter box left and
      // right offsets.
      node.Cache.ArrowRect = Rectangle.Empty;
      node.Cache.TextRect = fullTextRect;
      node.Cache.SelectionOffsetY = dimensionsScaled.FilterTextBoxSelectionOffsetY;

      // One extra offset after the filter textbox tag ...
      height += dimensionsScaled.FilterTextBoxMarginBottom;
    }

    // Rows are stacked without a gap. The selection offset handles spacing instead.
    startY += height;
    // We no longer want item distances here, because we use _"selection offsets"_!

    // Now work through all child tags ..
    if (node.Children != null)
    {
      // Skips the child spacing when the node has children but all of them are collapsed away.
      if (node.Children.Any(n => n.IsVisible()))
      {
        startY += dimensionsScaled.DistanceYBetweenChildTags;

        var countVisibleChildren = 0;
        foreach (var child in node.Children)
        {
          // Hidden children return startY unchanged, but the spacing below is still added for
          // them. It is 0 at the current settings.
          startY = doRefillNodeCache(dimensionsScaled, child, startY, clientWidth);

          startY += dimensionsScaled.DistanceYBetweenChildTags;

          countVisibleChildren++;
        }

        // Removes the trailing gap after the last child, so the parent's caller controls the
        // spacing that follows.
        if (countVisibleChildren > 0)
          startY -= dimensionsScaled.DistanceYBetweenChildTags;
      }
    }

    return startY;
  }

  internal static string? BuildFullTagPath(BackendNode? nodeName)
  {
    if (nodeName == null)
      return null;

    // We must build a path here, from bottom to top, with / as a path separator!
    var sb = new StringBuilder();

    // The given node is a child node.
    // ... we need all the path above the node as well!
    var p = nodeName.UnderlyingTag;
    // Walks up the tag parents and stops at the first tag whose Data is null or empty. For tags A
    // > B this gives "A/B". A node without a tag gives an empty string, not null.
    for (; !string.IsNullOrEmpty(p?.Data); p = p.Parent)
    {
      if (sb.Length > 0)
        sb.Insert(0, '/');

      sb.Insert(0, p.Data);
    }

    var rc = sb.ToString();

    return rc;
  }

  /// <summary>
  /// Two nulls count as the same. Otherwise this is reference identity only, not a UniqueID
  /// comparison.
  /// </summary>
  public static bool IsSame(BackendNode? node1, BackendNode? node2)
  {
    if (node1 == null && node2 == null)
      return true;

    if (node1 == null || node2 == null)
      return false;

    return ReferenceEquals(node1, node2);
  }
}
