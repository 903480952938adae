using System.Globalization;
using System.Linq;

namespace NorvoFen.RuntimeBase.Caching
{
    public static class MemCacheHelper
    {
        /// <summary>
        /// A key for the in-memory cache from the parts that make a cached value unique (invariant
        /// culture, "null" for null parts).
        /// </summary>
        public static string MakeKey(params object[] parts)
        {
            return string.Join(@"|", (parts ?? new object[0]).Select(p =>
                p == null ? @"null" : System.Convert.ToString(p, CultureInfo.InvariantCulture)));
        }
    }
}
