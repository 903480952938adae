using System.Collections.Generic;
using System.Linq;

namespace NorvoFen.RuntimeBase.Collections
{
    /// <summary>
    /// Inserting next to an element of a list (e.g. a new article before or after the one the user
    /// chose). Without that element in the list (or without one at all), the items go to the
    /// start (before) or the end (after).
    /// </summary>
    public static class ListInsertExtensions
    {
        public static void InsertBefore<T>(this IList<T> list, T marker, T item)
        {
            InsertBefore(list, marker, new[] { item });
        }

        public static void InsertBefore<T>(this IList<T> list, T marker, IEnumerable<T> items)
        {
            if (list == null) return;

            var index = marker == null ? -1 : list.IndexOf(marker);
            insertAt(list, index < 0 ? 0 : index, items);
        }

        public static void InsertAfter<T>(this IList<T> list, T marker, T item)
        {
            InsertAfter(list, marker, new[] { item });
        }

        public static void InsertAfter<T>(this IList<T> list, T marker, IEnumerable<T> items)
        {
            if (list == null) return;

            var index = marker == null ? -1 : list.IndexOf(marker);
            insertAt(list, index < 0 ? list.Count : index + 1, items);
        }

        private static void insertAt<T>(IList<T> list, int index, IEnumerable<T> items)
        {
            foreach (var item in (items ?? Enumerable.Empty<T>()).ToList())
            {
                list.Insert(index++, item);
            }
        }
    }
}
