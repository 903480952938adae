/*
 * Declares the contract for running SQL against one database. It inherits the parameter factory
 * and adds execution, cache invalidation, schema inspection and date formatting. Most query
 * methods come in overload families. These vary on an optional parameter collection, an optional
 * paging start and count, and an optional DataCacheInformation. CreateUpdater returns an
 * IDataUpdater, whose Open and Update work on rows of a DataTable.
 */
#nullable enable
using System;
using System.Data;
using System.Data.Common;
using NorvoFen.Data.Base;
using NorvoFen.Data.Caching;

namespace NorvoFen.Data.Abstract
{
  public interface IDataQuerier : IDataParameterCreator
  {
    /// <summary>
    /// Nullable and settable, so an instance can have no cache manager.
    /// </summary>
    DataCacheManager? CacheManager { get; set; }

    SmartConnectionString ConnectionString { get; }

    int CommandTimeoutSeconds { get; set; }

    Object LockObject { get; }

    void Initialize(DataCacheManager cacheManager, SmartConnectionString connectionString);

    IDataUpdater CreateUpdater();

    void FlushDatabase();

    /// <summary>
    /// Nullable and settable. IntelligentGetConnection in ExternalConnectionProviderExtensions
    /// opens a connection from such a provider when it is closed.
    /// </summary>
    IExternalConnectionProvider? ExternalConnectionProvider { get; set; }

    /// <summary>
    /// Handlers receive DataModifiedEventArgs, whose only content is a SQL string.
    /// </summary>
    event EventHandler<DataModifiedEventArgs>? DatabaseDataModified;

    string ReplaceQueryPlaceholders(String sql);

    void InvalidateData();

    void InvalidateData(DataCacheInformation dataCacheInformation);

    DataTable ExecuteTable(string sql, DataCacheInformation dataCacheInformation);

    DataTable ExecuteTable(string sql);

    /// <summary>
    /// Paging overloads take startIndex and, optionally, maxCount. The same pattern repeats for the
    /// parameterized forms below.
    /// </summary>
    DataTable ExecuteTable(string sql, int startIndex, int maxCount, DataCacheInformation dataCacheInformation);

    DataTable ExecuteTable(string sql, int startIndex, int maxCount);

    DataTable ExecuteTable(string sql, int startIndex, DataCacheInformation dataCacheInformation);

    DataTable ExecuteTable(string sql, int startIndex);

    DataTable ExecuteTable(string sql, IDataParameterCollection parameters, DataCacheInformation dataCacheInformation);

    DataTable ExecuteTable(string sql, IDataParameterCollection parameters);

    DataTable ExecuteTable(string sql, IDataParameterCollection parameters, int startIndex, int maxCount, DataCacheInformation dataCacheInformation);

    DataTable ExecuteTable(string sql, IDataParameterCollection parameters, int startIndex, int maxCount);

    DataTable ExecuteTable(string sql, IDataParameterCollection parameters, int startIndex, DataCacheInformation dataCacheInformation);

    DataTable ExecuteTable(string sql, IDataParameterCollection parameters, int startIndex);

    /// <summary>
    /// Returns a single DataRow rather than a table, while ExecuteValue below returns one object.
    /// </summary>
    DataRow ExecuteRow(string sql, DataCacheInformation dataCacheInformation);

    DataRow ExecuteRow(string sql);

    DataRow ExecuteRow(string sql, IDataParameterCollection parameters, DataCacheInformation dataCacheInformation);

    DataRow ExecuteRow(string sql, IDataParameterCollection parameters);

    object ExecuteValue(string sql, DataCacheInformation dataCacheInformation);

    object ExecuteValue(string sql);

    object ExecuteValue(string sql, IDataParameterCollection parameters, DataCacheInformation dataCacheInformation);

    object ExecuteValue(string sql, IDataParameterCollection parameters);

    void ExecuteNonQuery(string sql, DataCacheInformation dataCacheInformation);

    void ExecuteNonQuery(string sql);

    void ExecuteNonQuery(string sql, IDataParameterCollection parameters, DataCacheInformation dataCacheInformation);

    void ExecuteNonQuery(string sql, IDataParameterCollection parameters);

    /// <summary>
    /// Takes an array of statements; only the non-query family has a batch form.
    /// </summary>
    void ExecuteNonQueryBatch(String[] sqlQueries);

    void ExecuteNonQueryBatch(String[] sqlQueries, DataCacheInformation dataCacheInformation);

    /// <summary>
    /// The schema helpers take names as plain strings. The Contains methods return bools and the
    /// Drop methods return nothing.
    /// </summary>
    DataColumnCollection GetTableSchema(string tableName);

    bool ContainsTableColumn(string tableName, string columnName);

    void DropTableColumn(string tableName, string columnName);

    void DropIndex(string tableName, string indexName);

    void DropConstraint(string tableName, string constraintName);

    bool ContainsTable(string tableName);

    bool ContainsConstraint(string tableName, string constraintName);

    bool ContainsIndex(string tableName, string indexName);

    string[] GetTableNames();

    string[] GetViewNames();

    void CheckSetCommandTimeout(DbCommand command);

    /// <summary>
    /// Being a params array, it accepts any number of DbParameters, including none.
    /// </summary>
    IDataParameterCollection CreateParameterCollection(params DbParameter[] parameters);

    /// <summary>
    /// Three formatters turn a DateTime into a string: date and time, date only, or time only.
    /// </summary>
    string FormatDateAndTime(DateTime dateToFormat);

    string FormatDateOnly(DateTime dateToFormat);

    string FormatTimeOnly(DateTime dateToFormat);
  }
}
