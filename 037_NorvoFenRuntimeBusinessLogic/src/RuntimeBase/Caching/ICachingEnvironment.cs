using NorvoFen.Data.Caching;
using Zeta.VoyagerLibrary.Core.Common.InMemoryCaching;

namespace NorvoFen.RuntimeBase.Caching;

/// <summary>
/// The caches a program's host hands to a website project: the cache of the database queries and
/// the in-memory object cache. (Lies in 037 because it names 032's DataCacheManager, which 034
/// does not reference.)
/// </summary>
public interface ICachingEnvironment
{
    DataCacheManager SqlCacheManager { get; }

    MemCacheManager MemCacheManager { get; }
}
