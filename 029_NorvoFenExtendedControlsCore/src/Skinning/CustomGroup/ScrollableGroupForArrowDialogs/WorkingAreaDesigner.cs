/*
 * Designer for a scrollable control that removes docking, anchoring, position, size, name, tab
 * order and scroll-state properties from what the designer exposes, so they cannot be edited
 * there.
 */
using System.Collections;
using System.Windows.Forms.Design;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomGroup.ScrollableGroupForArrowDialogs;

public class WorkingAreaDesigner : ScrollableControlDesigner
{
  protected override void PreFilterProperties (IDictionary properties)
  {
    properties.Remove ("Dock");
    properties.Remove ("Left");
    properties.Remove ("Right");
    properties.Remove ("Top");
    properties.Remove ("Bottom");
    properties.Remove ("Anchor");
    properties.Remove ("displayRect");
    properties.Remove ("hscrollVisible");
    properties.Remove ("Location");
    properties.Remove ("Name");
    properties.Remove ("requestedScrollMargin");
    properties.Remove ("scrollMargin");
    properties.Remove ("Size");
    properties.Remove ("TabIndex");
    properties.Remove ("userAutoScrollMinSize");
    properties.Remove ("vscrollVisible");

    // Removals run before the base call, so the base filtering sees the reduced dictionary; a key
    // that is absent is simply skipped.
    base.PreFilterProperties (properties);
  }
}
