using NorvoFen.Data.Abstract;
using NorvoFen.Data.Caching;

namespace NorvoFen.RuntimeBusinessLogic.Database;

/// <summary>Where the database of a website project lies and how a querier reaches it.</summary>
public abstract class ProjectDatabaseInformationBase
{
    public abstract bool Exists { get; }

    public abstract IDataQuerier CreateQuerier(DataCacheManager? cacheManager, bool isReadOnly = false);
}
