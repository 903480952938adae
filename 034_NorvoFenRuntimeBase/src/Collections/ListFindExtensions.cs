using System;
using System.Collections.Generic;

namespace NorvoFen.RuntimeBase.Collections
{
    /// <summary>
    /// List&lt;T&gt;.FindIndex for any list (e.g. the menu items WebView2 hands out).
    /// </summary>
    public static class ListFindExtensions
    {
        /// <summary>
        /// The index of the first item that matches; -1 when none does.
        /// </summary>
        public static int FindIndex<T>(this IList<T> list, Predicate<T> match)
        {
            if (list == null) throw new ArgumentNullException(nameof(list));
            if (match == null) throw new ArgumentNullException(nameof(match));

            for (var i = 0; i < list.Count; i++)
            {
                if (match(list[i])) return i;
            }

            return -1;
        }
    }
}
