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

    /// <summary>How the database is reached (as its querier is opened, without the program's buffer settings).</summary>
    public virtual string? ConnectionString => null;

    /// <summary>The database file; null for a database on a server.</summary>
    public virtual FileInfo? DatabaseFilePath => null;


    /// <summary>The path of the database configuration file when it is there, else null (never throws).</summary>
    public string? SafeConfigFilePath
    {
        get
        {
            try
            {
                var path = ConfigurationFileSettings.ConfigFilePath;
                return !string.IsNullOrEmpty(path) && File.Exists(path) ? path : null;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }

    /// <summary>
    /// Makes sure that what was saved lies in the database. The queriers open a connection for each
    /// statement and close it afterwards, which writes the data, so nothing is held back.
    /// </summary>
    public virtual void FlushSavedData()
    {
    }
}
