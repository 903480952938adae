using System.Collections.Generic;

namespace NorvoFen.RuntimeBase.Collections
{
    /// <summary>
    /// One line of an indented text, with the lines indented below it.
    /// </summary>
    public sealed class IndentTreeNode
    {
        public IndentTreeNode(string text)
        {
            Text = text;
        }

        public string Text { get; }

        public List<IndentTreeNode> Children { get; } = new();
    }
}
