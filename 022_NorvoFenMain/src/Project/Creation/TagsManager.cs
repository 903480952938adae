/*
 * Reads an indented tag list from the injected layout folder into tree nodes, and copies such
 * nodes into a string tree. The root of that string tree holds the top-level entries, and their
 * children are attached recursively.
 */
using System.Collections.Generic;
using System.Linq;
using NorvoFen.ExtendedControls.Core.General;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBusinessLogic.FolderStorages;
using ZetaShortPaths;

namespace NorvoFen.Main.Project.Creation;

internal sealed class TagsManager
{
    private readonly FolderStorageManager efl;

    public TagsManager(FolderStorageManager fsm)
    {
        this.efl = fsm;
    }
    public IEnumerable<IndentTreeNode> GetTags()
    {
        var layoutTagFile = efl.InjectedLayoutFolder.CombineFile("layout-tags.txt");

        // Only trailing whitespace is trimmed, so leading whitespace reaches the parser unchanged.
        // Blank or whitespace-only lines are dropped first.
        var lines = layoutTagFile.ReadAllLines()
                                 .Select(l => l.TrimEnd())
                                 .Where(l => !string.IsNullOrWhiteSpace(l));

        var tagsTree = IndentedTextToTreeParser.Parse(lines);

        return tagsTree;
    }

    /// <summary>
    /// Each top-level source node becomes a direct child of the new tree's root. Its descendants
    /// are copied depth-first by doTranslateTags, in their source order.
    /// </summary>
    public static ITree<string> TranslateTags(IEnumerable<IndentTreeNode> sourceTree)
    {
        ITree<string> tree = NodeTree<string>.NewTree();

        foreach (var node in sourceTree)
        {
            var parentNode = tree.AddChild(node.Text);

            foreach (var child in node.Children)
            {
                doTranslateTags(child, parentNode);
            }
        }

        return tree;
    }

    private static void doTranslateTags(IndentTreeNode sourceNode, INode<string> parentDestinationNode)
    {
        // A null parent skips this node and its whole subtree.
        if (parentDestinationNode != null)
        {
            var currentNode = parentDestinationNode.AddChild(sourceNode.Text);

            foreach (var child in sourceNode.Children)
                doTranslateTags(child, currentNode);
        }
    }
}
