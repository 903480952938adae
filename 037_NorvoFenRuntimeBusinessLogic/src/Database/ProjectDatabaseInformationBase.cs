using NorvoFen.Data.Abstract;
using NorvoFen.Data.Caching;
using NorvoFen.RuntimeBusinessLogic.Webbing.ProjectStorage;

namespace NorvoFen.RuntimeBusinessLogic.Database;

/// <summary>Where the database of a website project lies and how a querier reaches it.</summary>
public abstract class ProjectDatabaseInformationBase
{
    public abstract bool Exists { get; }

    public abstract IDataQuerier CreateQuerier(DataCacheManager? cacheManager, bool isReadOnly = false);

    public abstract WebDatabaseType DatabaseType { get; }

    public abstract ProjectDatabaseConfigurationFileSettings ConfigurationFileSettings { get; }

    /// <summary>Compacts the database; a failure is thrown only when <paramref name="throwOnError"/> is set, else logged.</summary>
    public abstract void CompactDatabase(bool throwOnError);
}
