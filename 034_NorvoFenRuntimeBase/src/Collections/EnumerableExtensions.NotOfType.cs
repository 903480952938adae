using System.Collections.Generic;
using System.Linq;

namespace NorvoFen.RuntimeBase.Collections
{
    public static partial class EnumerableExtensions
    {
        /// <summary>The elements that are not of type <typeparamref name="TExclude"/>; the opposite of OfType().</summary>
        public static IEnumerable<TSource> NotOfType<TSource, TExclude>(this IEnumerable<TSource> source)
        {
            return source.Where(item => item is not TExclude);
        }
    }
}
