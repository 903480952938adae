namespace NorvoFen.Data.Caching
{
  /// <summary>
  /// Lets each call choose the default caching, skip the cache, or use it.
  /// </summary>
  public enum DataCacheUsage
  {
    Default,
    BypassCache,
    UseCache,

    // Other names the main program uses for the ones above.
    Dynamic = Default,
    ForceReload = BypassCache,
    CacheAndUse = UseCache
  }
}
