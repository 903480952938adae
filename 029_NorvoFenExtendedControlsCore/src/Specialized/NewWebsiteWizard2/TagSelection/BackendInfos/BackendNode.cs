/*
 * Models one row of the tag tree: a BackendNode links to its parent and its child array, holds its
 * expand state and indent, and owns a BackendNodeCache that the layout pass fills with rectangles,
 * which hit testing later reads. HasInfoIcon checks InfoIconCommand.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.General;
using NorvoFen.ExtendedControls.Core.Specialized.NewWebsiteWizard2.TagSelection.Frontend;

namespace NorvoFen.ExtendedControls.Core.Specialized.NewWebsiteWizard2.TagSelection.BackendInfos;

[DebuggerDisplay("{DebugDump}")]
internal sealed class BackendNode
{
  /// <summary>
  /// Each instance gets a new GUID, but IsSame compares nodes by reference.
  /// </summary>
  public Guid UniqueID { get; } = Guid.NewGuid();

  public TagNodeType NodeType { get; init; }

  public string? UIName { get; init; }

  public int IndentLevel { get; set; }
  public int Index { get; set; }
  public ItemState State { get; set; }
  public INode<string>? UnderlyingTag { get; init; }

  /// <summary>
  /// A non-null value marks a filter box row: the layout uses the control's height, adds extra
  /// margins and gives the row no arrow.
  /// </summary>
  public Control? AssociatedControl { get; init; }

  public BackendNodeCache Cache { get; private set; } = new();

  public BackendNode? Parent { get; set; }
  public BackendNode[]? Children { get; set; }

  private string DebugDump => $"{UIName} ({NodeType}): {Children?.Length} children";

  public string? InfoIconCommand { get; init; }

  //
  // Methods.
  //

  public void RecreateAll()
  {
  }
}

internal sealed class BackendNodeCache
{
  public Rectangle ClientRectangle { get; set; }
  public Rectangle ArrowRect { get; set; }
  public Rectangle TextRect { get; set; }
  public Rectangle InfoIconRect { get; set; }
  public float SelectionOffsetY { get; set; } = 0;
}

internal static class BackendNodeExtensions
{
  public static bool HasInfoIcon(this BackendNode? node) => !string.IsNullOrEmpty(node?.InfoIconCommand);
}
