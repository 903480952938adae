using System.Collections;

namespace NorvoFen.ExtendedControls.Core.General
{
    /// <summary>
    /// A node of a tree of values: its value, its parent and its children.
    /// </summary>
    public interface INode<T>
    {
        T Data { get; }

        /// <summary>The parent node; null for the root of a tree.</summary>
        INode<T> Parent { get; }

        /// <summary>The children of this node, in order.</summary>
        IEnumerableCollectionPair<T> DirectChildren { get; }

        /// <summary>All nodes below this node, depth first (each child before its children).</summary>
        IEnumerableCollectionPair<T> AllChildren { get; }

        /// <summary>Appends a child holding the value and returns it.</summary>
        INode<T> AddChild(T data);

        /// <summary>The child nodes of this node, in order (as the command routing walks the siblings).</summary>
        IEnumerable<INode<T>> Nodes { get; }
    }

    /// <summary>
    /// The root of a tree; it holds no value of its own.
    /// </summary>
    public interface ITree<T> : INode<T>
    {
        /// <summary>The first node below the root (depth first) whose value matches, or null.</summary>
        INode<T> Find(Predicate<T> predicate);

        /// <summary>Removes all nodes below the root.</summary>
        void Clear();
    }

    /// <summary>
    /// Tree of values built from <see cref="NewTree"/> and <see cref="INode{T}.AddChild"/>.
    /// </summary>
    public class NodeTree<T> : ITree<T>
    {
        private readonly List<NodeTree<T>> _children = new();

        protected NodeTree(T data, NodeTree<T> parent)
        {
            Data = data;
            Parent = parent;
        }

        public static ITree<T> NewTree()
        {
            return new NodeTree<T>(default, null);
        }

        public T Data { get; }

        public INode<T> Parent { get; }

        public IEnumerableCollectionPair<T> DirectChildren => new NodeCollectionPair(() => _children);

        public IEnumerableCollectionPair<T> AllChildren => new NodeCollectionPair(allChildren);

        public IEnumerable<INode<T>> Nodes => _children;

        public INode<T> Find(Predicate<T> predicate) => AllChildren.Find(predicate);

        public void Clear() => _children.Clear();

        public INode<T> AddChild(T data)
        {
            var child = new NodeTree<T>(data, this);
            _children.Add(child);
            return child;
        }

        public override string ToString() => Data?.ToString() ?? string.Empty;

        private IEnumerable<NodeTree<T>> allChildren()
        {
            foreach (var child in _children)
            {
                yield return child;
                foreach (var grandChild in child.allChildren())
                {
                    yield return grandChild;
                }
            }
        }

        /// <summary>
        /// A live view of some nodes of the tree, as nodes or as their values.
        /// </summary>
        private sealed class NodeCollectionPair : IEnumerableCollectionPair<T>
        {
            private readonly Func<IEnumerable<NodeTree<T>>> _nodes;

            public NodeCollectionPair(Func<IEnumerable<NodeTree<T>>> nodes)
            {
                _nodes = nodes;
            }

            public IEnumerableCollection<INode<T>> Nodes => new EnumerableCollection<INode<T>>(() => _nodes());

            public IEnumerableCollection<T> Values => new EnumerableCollection<T>(() => _nodes().Select(n => n.Data));

            public INode<T> Find(T item) => _nodes().FirstOrDefault(n => EqualityComparer<T>.Default.Equals(n.Data, item));

            public INode<T> Find(Predicate<T> predicate) => _nodes().FirstOrDefault(n => predicate(n.Data));
        }

        private sealed class EnumerableCollection<TItem> : IEnumerableCollection<TItem>
        {
            private readonly Func<IEnumerable<TItem>> _items;

            public EnumerableCollection(Func<IEnumerable<TItem>> items)
            {
                _items = items;
            }

            public int Count => _items().Count();

            public bool IsSynchronized => false;

            public object SyncRoot => this;

            public bool Contains(TItem item) => _items().Contains(item);

            public void CopyTo(Array array, int index)
            {
                foreach (var item in _items())
                {
                    array.SetValue(item, index++);
                }
            }

            public IEnumerator<TItem> GetEnumerator() => _items().GetEnumerator();

            IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        }
    }
}
