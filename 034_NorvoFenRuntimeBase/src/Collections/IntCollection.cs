using System.Collections.Generic;
using System.Linq;

namespace NorvoFen.RuntimeBase.Collections
{
    /// <summary>
    /// A list of IDs (pages, articles, assets, ...), copied from the collection it is made from.
    /// </summary>
    public class IntCollection : List<int>
    {
        public IntCollection()
        {
        }

        public IntCollection(IEnumerable<int> values)
            : base(values ?? new int[0])
        {
        }

        public static bool IsNullOrEmpty(IntCollection collection)
        {
            return collection == null || collection.Count == 0;
        }
    }

    public static class IntCollectionExtensions
    {
        public static IntCollection ToIntCollection(this IEnumerable<int> values)
        {
            return new IntCollection(values);
        }
    }
}
