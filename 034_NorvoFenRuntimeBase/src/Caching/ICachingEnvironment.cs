using NorvoFen.Data.Caching;
using Zeta.VoyagerLibrary.Core.Common.InMemoryCaching;

namespace NorvoFen.RuntimeBase.Caching
{
    /// <summary>
    /// The caches a program offers to the core: the cache of database query results and the
    /// in-memory cache of computed values. Both are created by the program on first use.
    /// </summary>
    public interface ICachingEnvironment
    {
        DataCacheManager SqlCacheManager { get; }

        MemCacheManager MemCacheManager { get; }
    }
}
