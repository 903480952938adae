using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace NorvoFen.RuntimeBase.Collections
{
    public static class EnumerableAsyncExtensions
    {
        /// <summary>
        /// Awaits the selector for each element, one after the other (in order; the elements may be
        /// controls that must be read on their thread), and joins the results into one list.
        /// </summary>
        public static async Task<List<TResult>> SelectManyAsync<TSource, TResult>(this IEnumerable<TSource> source, Func<TSource, Task<IEnumerable<TResult>>> selector)
        {
            if (source == null) throw new ArgumentNullException(nameof(source));
            if (selector == null) throw new ArgumentNullException(nameof(selector));

            var result = new List<TResult>();
            foreach (var item in source)
            {
                result.AddRange(await selector(item).ConfigureAwait(true) ?? Array.Empty<TResult>());
            }

            return result;
        }
    }
}
