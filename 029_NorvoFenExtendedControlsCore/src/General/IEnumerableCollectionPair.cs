using System.Collections;

namespace NorvoFen.ExtendedControls.Core.General;

public interface IEnumerableCollectionPair<T>
{
    IEnumerableCollection<INode<T>> Nodes { get; }
    IEnumerableCollection<T> Values { get; }


    /// <summary>
    /// Both Find overloads return the node for a matching value, found either by item or by
    /// predicate.
    /// </summary>
    INode<T> Find(T item);
    INode<T> Find(Predicate<T> predicate);
}


/// <summary>
/// Adds a typed Contains to generic enumeration plus the non-generic ICollection members.
/// </summary>
public interface IEnumerableCollection<T> : IEnumerable<T>, ICollection
{
    /// <summary>
    ///     Returns true if item is in this IEnumerableCollection, false otherwise.
    /// </summary>
    /// <param name="item"></param>
    /// <returns></returns>
    bool Contains(T item);
}
