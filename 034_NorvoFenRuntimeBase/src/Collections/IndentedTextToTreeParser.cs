using System.Collections.Generic;
using System.Linq;

namespace NorvoFen.RuntimeBase.Collections
{
    /// <summary>
    /// Reads a tree from lines whose indentation (blanks, a tab counting as four) gives their depth:
    /// a line belongs below the nearest line before it that is indented less.
    /// </summary>
    public static class IndentedTextToTreeParser
    {
        public static List<IndentTreeNode> Parse(IEnumerable<string> lines)
        {
            var roots = new List<IndentTreeNode>();
            var open = new Stack<(int Indent, IndentTreeNode Node)>();

            foreach (var line in lines ?? Enumerable.Empty<string>())
            {
                if (string.IsNullOrWhiteSpace(line)) continue;

                var indent = 0;
                foreach (var c in line.TakeWhile(char.IsWhiteSpace))
                {
                    indent += c == '\t' ? 4 : 1;
                }

                var node = new IndentTreeNode(line.Trim());

                while (open.Count > 0 && open.Peek().Indent >= indent)
                {
                    open.Pop();
                }

                if (open.Count == 0) roots.Add(node);
                else open.Peek().Node.Children.Add(node);

                open.Push((indent, node));
            }

            return roots;
        }
    }
}
