using System.Windows.Forms;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomForm.Traversing;

public class ControlTraverseInfo
{
    public ControlTraverseInfo(Control control)
    {
        TreeTraversalContinueType = ControlTraversalContinueType.Continue;
        Control = control;
    }

    public ControlTraverseInfo(Control control, object tag)
    {
        TreeTraversalContinueType = ControlTraversalContinueType.Continue;
        Control = control;
        Tag = tag;
    }

    public Control Control { get; private set; }

    public ControlTraversalContinueType TreeTraversalContinueType { get; set; }

    public object Tag { get; private set; }
}

/// <summary>
/// Extension methods for ControlTraverser delegate
/// </summary>
public static class ControlTraverserExtensions
{
    /// <summary>
    /// Extension method for control for traversing whole tree of child controls
    /// </summary>
    /// <param name="control">Traversed control</param>
    /// <param name="traverser">Control traverser delegate</param>
    /// <param name="tag">Initial tag</param>
    public static void Traverse(this Control control, ControlTraverser traverser, object tag = null)
    {
        // Each visited control gets a fresh info, so Tag is the same initial tag at every level
        // and is not passed from parent to child.
        var info = new ControlTraverseInfo(control, tag);
        traverser(info);
        // Any value other than Continue skips this control's children, while siblings are still
        // visited.
        if (info.TreeTraversalContinueType == ControlTraversalContinueType.Continue)
        {
            foreach (Control subControl in control.Controls)
            {
                subControl.Traverse(traverser, tag);
            }
        }
    }
}
