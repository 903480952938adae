using System;
using System.Collections.Generic;
using NorvoFen.ExtendedControls.Core.Specialized.NewWebsiteWizard2.TagSelection.BackendInfos;

namespace NorvoFen.ExtendedControls.Core.Specialized.NewWebsiteWizard2.TagSelection.BackendHelper;

internal static class BackendNodeIteratorHelper
{
  /// <summary>
  /// Tries to find a node by recursing into all nodes from the given node(s) Children tree.
  /// </summary>
  /// <param name="nodes">Node enumeration.</param>
  /// <param name="visitor">Comparer.</param>
  /// <returns>Node after found or null.</returns>
  public static BackendNode? FindNode(this IEnumerable<BackendNode>? nodes, Predicate<BackendNode> visitor)
  {
    if (nodes == null)
      return null;

    foreach (var node in nodes)
    {
      // Is current the one?
      if (visitor(node))
        return node;

      // Recurse into children ...
      if (node.Children != null)
      {
        var foundNode = FindNode(node.Children, visitor);
        if (foundNode != null)
          return foundNode;
      }
      // Continue with next node ...
    }

    // Nothing was found ...
    return null;
  }


  /// <summary>
  /// Pre-order walk. The whole walk stops as soon as the visitor returns false, including from deep
  /// inside a subtree.
  /// </summary>
  public static void IterateNodes(this IEnumerable<BackendNode>? nodes, Predicate<BackendNode> visitor) => doIterateNodes(nodes, visitor);

  private static bool doIterateNodes(this IEnumerable<BackendNode>? nodes, Predicate<BackendNode> visitor)
  {
    if (nodes == null)
      return true;

    foreach (var node in nodes)
    {
      if (!visitor(node))
        return false;

      if (node.Children != null && !doIterateNodes(node.Children, visitor))
        return false;
    }

    return true;
  }

  /// <summary>
  /// Visits every node in pre-order, with no way to stop early.
  /// </summary>
  public static void IterateNodes(this IEnumerable<BackendNode>? nodes, Action<BackendNode> visitor)
  {
    if (nodes == null)
      return;

    foreach (var node in nodes)
    {
      visitor(node);

      if (node.Children != null)
        IterateNodes(node.Children, visitor);
    }
  }
}
