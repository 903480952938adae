using System;
using System.Collections.Generic;
using System.Linq;

namespace NorvoFen.RuntimeBase.Collections
{
    public static partial class EnumerableExtensions
    {
        /// <summary>
        /// True when the sequence holds no element; the opposite of Any().
        /// </summary>
        public static bool None<T>(this IEnumerable<T> source)
        {
            return !source.Any();
        }

        /// <summary>
        /// True when no element matches the predicate.
        /// </summary>
        public static bool None<T>(this IEnumerable<T> source, Func<T, bool> predicate)
        {
            return !source.Any(predicate);
        }
    }
}
