using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using NorvoFen.Data.Abstract;
using NorvoFen.Data.Caching;
using NorvoFen.Data.Common;
using NorvoFen.Data.Helper;
using IDataParameterCollection = NorvoFen.Data.Abstract.IDataParameterCollection;

namespace NorvoFen.Data.Base;

/// <summary>
/// A base class which implements a data querier in a generic and simple way: for each
/// method provided in the <see cref="IDataQuerier"/> interface a
/// generic implementation is provied, so the actual querier class only needs to implement
/// the individual type specific data access function, e.g. to create a data adapter, a command,
/// a connection, or a parameter.
/// </summary>
public abstract class BaseQuerier<TCommand, TConnection, TDataAdapter, TParameter> : IDataQuerier, IDataParameterCreator
    where TCommand : DbCommand, new()
    where TConnection : DbConnection, new()
    where TDataAdapter : DbDataAdapter, new()
    where TParameter : DbParameter, new()
{
    #region Constructors
    /// <summary>
    /// A missing or non-numeric setting leaves CommandTimeoutSeconds at 0. In that case commands
    /// keep the provider's own timeout.
    /// </summary>
    protected BaseQuerier()
    {
        string strCommandTimeoutSeconds = ConfigurationManager.AppSettings["zeta:commandTimeoutSeconds"];

        int commandTimeoutSeconds;
        // A parsed value of zero or below is stored, but it is never applied, because
        // wantSetCommandTimeout requires a value greater than zero.
        if (int.TryParse(strCommandTimeoutSeconds, out commandTimeoutSeconds))
        {
            CommandTimeoutSeconds = commandTimeoutSeconds;
        }
    }
    #endregion

    #region Private read-only properties
    private bool wantSetCommandTimeout
    {
        // Only a positive value is applied. Zero or a negative value leaves commands unchanged.
        get { return CommandTimeoutSeconds > 0; }
    }
    #endregion

    #region Private and protected static properties
    /// <summary>
    /// This is read once per closed generic type, when the type is first used. A missing or
    /// unparsable setting counts as false, so tracing is off unless the value parses to true.
    /// </summary>
    private static bool WantTrace { get; } = (bool.TryParse(ConfigurationManager.AppSettings["zeta:traceSqlEnabled"], out bool b) && b);
    #endregion

    #region ExternalConnectionProvider Property
    public IExternalConnectionProvider ExternalConnectionProvider { get; set; }
    #endregion

    #region IDataQuerier interface
    /// <summary>
    /// Gets or sets the cache manager of the querier.
    /// </summary>
    /// <value>
    /// The cache manager.
    /// </value>
    public DataCacheManager CacheManager { get; set; }

    #region Methods
    /// <summary>
    /// Initializes the querier with the specified connection string and cache file extension.
    /// </summary>
    /// <param name="cacheManager">The cache manager.</param>
    /// <param name="connectionString">The connection string.</param>
    public virtual void Initialize(DataCacheManager cacheManager, SmartConnectionString connectionString)
    {
        CacheManager = cacheManager;
        ConnectionString = connectionString;
    }

    /// <summary>
    /// Deletes all the data in the database.
    /// </summary>
    public void FlushDatabase()
    {
        // A connection from the external provider is used as it is: it is neither opened nor
        // disposed here. Only a connection created locally is opened here and disposed when the
        // work is done. In both paths the work runs while holding the guard on LockObject.
        TConnection connection = ExternalConnectionProvider.IntelligentGetConnection<TConnection>();
        if (connection == null)
        {
            using (new DataLockGuard(LockObject))
            {
                // The connection string is taken from ConnectionString at the time of the call, so
                // Initialize must have run before this.
                using (TConnection conn = new TConnection())
                {
                    // Open Database Connection
                    conn.ConnectionString = ConnectionString?.ConnectionString;
                    conn.Open();

                    // Perform concrete flush
                    DoFlushDatabase(conn);
                }
            }
        }
        else
        {
            using (new DataLockGuard(LockObject))
            {
                DoFlushDatabase(connection);
            }
        }
    }

    /// <summary>
    /// This is called while holding the lock, with a connection that is already open, either the
    /// external one or a local one.
    /// </summary>
    protected abstract void DoFlushDatabase(TConnection conn);

    /// <summary>
    /// Invalidates all single and multi data cache objects based on the cache manager in the cache file.
    /// </summary>
    public void InvalidateData()
    {
        // If there is no cache manager, or it has been disposed, this does nothing.
        if (CacheManager?.IsDisposed == false)
        {
            CacheManager.InvalidateData();
        }
    }

    /// <summary>
    /// Invalidates all single and multi data cache objects based on the cache manager in the cache file.
    /// </summary>
    /// <param name="dataCacheInformation">The data cache information.</param>
    public void InvalidateData(DataCacheInformation dataCacheInformation)
    {
        if (CacheManager?.IsDisposed == false)
        {
            // A null dataCacheInformation passes null related names on to the cache manager.
            CacheManager.InvalidateData(dataCacheInformation?.RelatedObjectNames);
        }
    }

    #region ExecuteTable
    /// <summary>
    /// Executes the specified SQL query.
    /// </summary>
    /// <param name="sql">The SQL query.</param>
    /// <param name="dataCacheInformation">The data cache information.</param>
    /// <returns>
    /// The returned data table.
    /// </returns>
    public DataTable ExecuteTable(string sql, DataCacheInformation dataCacheInformation)
    {
        // The cache is consulted before any connection is obtained or any lock is taken. A hit
        // therefore needs no database access.
        DataTable dataTable = ExecuteTable_CacheOnly(sql, -1, -1, dataCacheInformation);
        if (dataTable != null)
        {
            return dataTable;
        }

        TConnection connection = ExternalConnectionProvider.IntelligentGetConnection<TConnection>();
        if (connection == null)
        {
            using (new DataLockGuard(LockObject))
            {
                using (TConnection conn = new TConnection())
                {
                    // Open Database Connection
                    conn.ConnectionString = ConnectionString?.ConnectionString;
                    conn.Open();
                    return ExecuteTable(conn, sql, -1, -1, dataCacheInformation);
                }
            }
        }
        else
        {
            using (new DataLockGuard(LockObject))
            {
                return ExecuteTable(connection, sql, -1, -1, dataCacheInformation);
            }
        }
    }

    /// <summary>
    /// Executes the specified SQL query.
    /// </summary>
    /// <param name="sql">The SQL query.</param>
    /// <returns>
    /// The returned data table.
    /// </returns>
    public DataTable ExecuteTable(string sql)
    {
        DataTable dataTable = ExecuteTable_CacheOnly(sql, -1, -1, null);
        if (dataTable != null)
        {
            return dataTable;
        }

        TConnection connection = ExternalConnectionProvider.IntelligentGetConnection<TConnection>();
        if (connection == null)
        {
            using (new DataLockGuard(LockObject))
            {
                using (TConnection conn = new TConnection())
                {
                    // Open Database Connection
                    conn.ConnectionString = ConnectionString?.ConnectionString;
                    conn.Open();
                    return ExecuteTable(conn, sql, -1, -1, null);
                }
            }
        }
        else
        {
            using (new DataLockGuard(LockObject))
            {
                return ExecuteTable(connection, sql, -1, -1, null);
            }
        }
    }

    /// <summary>
    /// Executes the specified SQL query.
    /// </summary>
    /// <param name="sql">The SQL query.</param>
    /// <param name="startIndex">Index of the start.</param>
    /// <param name="maxCount">The max count.</param>
    /// <param name="dataCacheInformation">The data cache information.</param>
    /// <returns>
    /// The returned data table.
    /// </returns>
    public DataTable ExecuteTable(string sql, int startIndex, int maxCount, DataCacheInformation dataCacheInformation)
    {
        DataTable dataTable = ExecuteTable_CacheOnly(sql, startIndex, maxCount, dataCacheInformation);
        if (dataTable != null)
        {
            return dataTable;
        }

        TConnection connection = ExternalConnectionProvider.IntelligentGetConnection<TConnection>();
        if (connection == null)
        {
            using (new DataLockGuard(LockObject))
            {
                using (TConnection conn = new TConnection())
                {
                    // Open Database Connection
                    conn.ConnectionString = ConnectionString?.ConnectionString;
                    conn.Open();
                    return ExecuteTable(conn, sql, startIndex, maxCount, dataCacheInformation);
                }
            }
        }
        else
        {
            using (new DataLockGuard(LockObject))
            {
                return ExecuteTable(connection, sql, startIndex, maxCount, dataCacheInformation);
            }
        }
    }

    /// <summary>
    /// Executes the specified SQL query.
    /// </summary>
    /// <param name="sql">The SQL query.</param>
    /// <param name="startIndex">Index of the start.</param>
    /// <param name="maxCount">The max count.</param>
    /// <returns>
    /// The returned data table.
    /// </returns>
    public DataTable ExecuteTable(string sql, int startIndex, int maxCount)
    {
        DataTable dataTable = ExecuteTable_CacheOnly(sql, startIndex, maxCount, null);
        if (dataTable != null)
        {
            return dataTable;
        }

        TConnection connection = ExternalConnectionProvider.IntelligentGetConnection<TConnection>();
        if (connection == null)
        {
            using (new DataLockGuard(LockObject))
            {
                using (TConnection conn = new TConnection())
                {
                    // Open Database Connection
                    conn.ConnectionString = ConnectionString?.ConnectionString;
                    conn.Open();
                    return ExecuteTable(conn, sql, startIndex, maxCount, null);
                }
            }
        }
        else
        {
            using (new DataLockGuard(LockObject))
            {
                return ExecuteTable(connection, sql, startIndex, maxCount, null);
            }
        }
    }

    /// <summary>
    /// Executes the specified SQL query.
    /// </summary>
    /// <param name="sql">The SQL query.</param>
    /// <param name="startIndex">Index of the start.</param>
    /// <param name="dataCacheInformation">The data cache information.</param>
    /// <returns>
    /// The returned data table.
    /// </returns>
    public DataTable ExecuteTable(string sql, int startIndex, DataCacheInformation dataCacheInformation)
    {
        DataTable dataTable = ExecuteTable_CacheOnly(sql, startIndex, -1, dataCacheInformation);
        if (dataTable != null)
        {
            return dataTable;
        }

        TConnection connection = ExternalConnectionProvider.IntelligentGetConnection<TConnection>();
        if (connection == null)
        {
            using (new DataLockGuard(LockObject))
            {
                using (TConnection conn = new TConnection())
                {
                    // Open Database Connection
                    conn.ConnectionString = ConnectionString?.ConnectionString;
                    conn.Open();
                    return ExecuteTable(conn, sql, startIndex, -1, dataCacheInformation);
                }
            }
        }
        else
        {
            using (new DataLockGuard(LockObject))
            {
                return ExecuteTable(connection, sql, startIndex, -1, dataCacheInformation);
            }
        }
    }

    /// <summary>
    /// Executes the specified SQL query.
    /// </summary>
    /// <param name="sql">The SQL query.</param>
    /// <param name="startIndex">Index of the start.</param>
    /// <returns>
    /// The returned data table.
    /// </returns>
    public DataTable ExecuteTable(string sql, int startIndex)
    {
        DataTable dataTable = ExecuteTable_CacheOnly(sql, startIndex, -1, null);
        if (dataTable != null)
        {
            return dataTable;
        }

        TConnection connection = ExternalConnectionProvider.IntelligentGetConnection<TConnection>();
        if (connection == null)
        {
            using (new DataLockGuard(LockObject))
            {
                using (TConnection conn = new TConnection())
                {
                    // Open Database Connection
                    conn.ConnectionString = ConnectionString?.ConnectionString;
                    conn.Open();
                    return ExecuteTable(conn, sql, startIndex, -1, null);
                }
            }
        }
        else
        {
            using (new DataLockGuard(LockObject))
            {
                return ExecuteTable(connection, sql, startIndex, -1, null);
            }
        }
    }

    /// <summary>
    /// Executes the specified SQL query.
    /// </summary>
    /// <param name="sql">The SQL query.</param>
    /// <param name="parameters">The parameters.</param>
    /// <param name="dataCacheInformation">The data cache information.</param>
    /// <returns>
    /// The returned data table.
    /// </returns>
    public DataTable ExecuteTable(string sql, IDataParameterCollection parameters, DataCacheInformation dataCacheInformation)
    {
        DataTable dataTable = ExecuteTable_CacheOnly(sql, parameters, -1, -1, dataCacheInformation);
        if (dataTable != null)
        {
            return dataTable;
        }

        TConnection connection = ExternalConnectionProvider.IntelligentGetConnection<TConnection>();
        if (connection == null)
        {
            using (new DataLockGuard(LockObject))
            {
                using (TConnection conn = new TConnection())
                {
                    // Open Database Connection
                    conn.ConnectionString = ConnectionString?.ConnectionString;
                    conn.Open();
                    return ExecuteTable(conn, sql, parameters, -1, -1, dataCacheInformation);
                }
            }
        }
        else
        {
            using (new DataLockGuard(LockObject))
            {
                return ExecuteTable(connection, sql, parameters, -1, -1, dataCacheInformation);
            }
        }
    }

    /// <summary>
    /// Executes the specified SQL query.
    /// </summary>
    /// <param name="sql">The SQL query.</param>
    /// <param name="parameters">The parameters.</param>
    /// <returns>
    /// The returned data table.
    /// </returns>
    public DataTable ExecuteTable(string sql, IDataParameterCollection parameters)
    {
        DataTable dataTable = ExecuteTable_CacheOnly(sql, parameters, -1, -1, null);
        if (dataTable != null)
        {
            return dataTable;
        }

        TConnection connection = ExternalConnectionProvider.IntelligentGetConnection<TConnection>();
        if (connection == null)
        {
            using (new DataLockGuard(LockObject))
            {
                using (TConnection conn = new TConnection())
                {
                    // Open Database Connection
                    conn.ConnectionString = ConnectionString?.ConnectionString;
                    conn.Open();
                    return ExecuteTable(conn, sql, parameters, -1, -1, null);
                }
            }
        }
        else
        {
            using (new DataLockGuard(LockObject))
            {
                return ExecuteTable(connection, sql, parameters, -1, -1, null);
            }
        }
    }

    /// <summary>
    /// Executes the specified SQL query.
    /// </summary>
    /// <param name="sql">The SQL query.</param>
    /// <param name="parameters">The parameters.</param>
    /// <param name="startIndex">Index of the start.</param>
    /// <param name="maxCount">The max count.</param>
    /// <param name="dataCacheInformation">The data cache information.</param>
    /// <returns>
    /// The returned data table.
    /// </returns>
    public DataTable ExecuteTable(string sql, IDataParameterCollection parameters, int startIndex, int maxCount, DataCacheInformation dataCacheInformation)
    {
        DataTable dataTable = ExecuteTable_CacheOnly(sql, parameters, startIndex, maxCount, dataCacheInformation);
        if (dataTable != null)
        {
            return dataTable;
        }

        TConnection connection = ExternalConnectionProvider.IntelligentGetConnection<TConnection>();
        if (connection == null)
        {
            using (new DataLockGuard(LockObject))
            {
                using (TConnection conn = new TConnection())
                {
                    // Open Database Connection
                    conn.ConnectionString = ConnectionString?.ConnectionString;
                    conn.Open();
                    return ExecuteTable(conn, sql, parameters, startIndex, maxCount, dataCacheInformation);
                }
            }
        }
        else
        {
            using (new DataLockGuard(LockObject))
            {
                return ExecuteTable(connection, sql, parameters, startIndex, maxCount, dataCacheInformation);
            }
        }
    }

    /// <summary>
    /// Executes the specified SQL query.
    /// </summary>
    /// <param name="sql">The SQL query.</param>
    /// <param name="parameters">The parameters.</param>
    /// <param name="startIndex">Index of the start.</param>
    /// <param name="maxCount">The max count.</param>
    /// <returns>
    /// The returned data table.
    /// </returns>
    public DataTable ExecuteTable(string sql, IDataParameterCollection parameters, int startIndex, int maxCount)
    {
        DataTable dataTable = ExecuteTable_CacheOnly(sql, parameters, startIndex, maxCount, null);
        if (dataTable != null)
        {
            return dataTable;
        }

        TConnection connection = ExternalConnectionProvider.IntelligentGetConnection<TConnection>();
        if (connection == null)
        {
            using (new DataLockGuard(LockObject))
            {
                using (TConnection conn = new TConnection())
                {
                    // Open Database Connection
                    conn.ConnectionString = ConnectionString?.ConnectionString;
                    conn.Open();
                    return ExecuteTable(conn, sql, parameters, startIndex, maxCount, null);
                }
            }
        }
        else
        {
            using (new DataLockGuard(LockObject))
            {
                return ExecuteTable(connection, sql, parameters, startIndex, maxCount, null);
            }
        }
    }

    /// <summary>
    /// Executes the specified SQL query.
    /// </summary>
    /// <param name="sql">The SQL query.</param>
    /// <param name="parameters">The parameters.</param>
    /// <param name="startIndex">Index of the start.</param>
    /// <param name="dataCacheInformation">The data cache information.</param>
    /// <returns>
    /// The returned data table.
    /// </returns>
    public DataTable ExecuteTable(string sql, IDataParameterCollection parameters, int startIndex, DataCacheInformation dataCacheInformation)
    {
        DataTable dataTable = ExecuteTable_CacheOnly(sql, parameters, startIndex, -1, dataCacheInformation);
        if (dataTable != null)
        {
            return dataTable;
        }

        TConnection connection = ExternalConnectionProvider.IntelligentGetConnection<TConnection>();
        if (connection == null)
        {
            using (new DataLockGuard(LockObject))
            {
                using (TConnection conn = new TConnection())
                {
                    // Open Database Connection
                    conn.ConnectionString = ConnectionString?.ConnectionString;
                    conn.Open();
                    return ExecuteTable(conn, sql, parameters, startIndex, -1, dataCacheInformation);
                }
            }
        }
        else
        {
            using (new DataLockGuard(LockObject))
            {
                return ExecuteTable(connection, sql, parameters, startIndex, -1, dataCacheInformation);
            }
        }
    }

    /// <summary>
    /// Executes the specified SQL query.
    /// </summary>
    /// <param name="sql">The SQL query.</param>
    /// <param name="parameters">The parameters.</param>
    /// <param name="startIndex">Index of the start.</param>
    /// <returns>
    /// The returned data table.
    /// </returns>
    public DataTable ExecuteTable(string sql, IDataParameterCollection parameters, int startIndex)
    {
        DataTable dataTable = ExecuteTable_CacheOnly(sql, parameters, startIndex, -1, null);
        if (dataTable != null)
        {
            return dataTable;
        }

        TConnection connection = ExternalConnectionProvider.IntelligentGetConnection<TConnection>();
        if (connection == null)
        {
            using (new DataLockGuard(LockObject))
            {
                using (TConnection conn = new TConnection())
                {
                    // Open Database Connection
                    conn.ConnectionString = ConnectionString?.ConnectionString;
                    conn.Open();
                    return ExecuteTable(conn, sql, parameters, startIndex, -1, null);
                }
            }
        }
        else
        {
            using (new DataLockGuard(LockObject))
            {
                return ExecuteTable(connection, sql, parameters, startIndex, -1, null);
            }
        }
    }
    #endregion

    #region ExecuteRow
    /// <summary>
    /// Executes the specified SQL query and returns the first row.
    /// </summary>
    /// <param name="sql">The SQL query.</param>
    /// <param name="dataCacheInformation">The data cache information.</param>
    /// <returns>
    /// The returned data row.
    /// </returns>
    public DataRow ExecuteRow(string sql, DataCacheInformation dataCacheInformation)
    {
        // This uses the key for start 0 and at most 1 row. Its cache entries are therefore
        // separate from full-table results of the same SQL.
        DataTable dataTable = ExecuteTable_CacheOnly(sql, 0, 1, dataCacheInformation);
        if (dataTable != null)
        {
            return prepareResultRow(dataTable);
        }

        TConnection connection = ExternalConnectionProvider.IntelligentGetConnection<TConnection>();
        if (connection == null)
        {
            using (new DataLockGuard(LockObject))
            {
                using (TConnection conn = new TConnection())
                {
                    // Open Database Connection
                    conn.ConnectionString = ConnectionString?.ConnectionString;
                    conn.Open();
                    // The row is taken from the table before the table is disposed. A caller reads
                    // its values through the returned DataRow.
                    using (DataTable dt = ExecuteTable(conn, sql, 0, 1, dataCacheInformation))
                    {
                        return prepareResultRow(dt);
                    }
                }
            }
        }
        else
        {
            using (new DataLockGuard(LockObject))
            {
                using (DataTable dt = ExecuteTable(connection, sql, 0, 1, dataCacheInformation))
                {
                    return prepareResultRow(dt);
                }
            }
        }
    }

    /// <summary>
    /// Executes the specified SQL query and returns the first row.
    /// </summary>
    /// <param name="sql">The SQL query.</param>
    /// <returns>
    /// The returned data row.
    /// </returns>
    public DataRow ExecuteRow(string sql)
    {
        DataTable dataTable = ExecuteTable_CacheOnly(sql, 0, 1, null);
        if (dataTable != null)
        {
            return prepareResultRow(dataTable);
        }

        TConnection connection = ExternalConnectionProvider.IntelligentGetConnection<TConnection>();
        if (connection == null)
        {
            using (new DataLockGuard(LockObject))
            {
                using (TConnection conn = new TConnection())
                {
                    // Open Database Connection
                    conn.ConnectionString = ConnectionString?.ConnectionString;
                    conn.Open();
                    using (DataTable dt = ExecuteTable(conn, sql, 0, 1, null))
                    {
                        return prepareResultRow(dt);
                    }
                }
            }
        }
        else
        {
            using (new DataLockGuard(LockObject))
            {
                using (DataTable dt = ExecuteTable(connection, sql, 0, 1, null))
                {
                    return prepareResultRow(dt);
                }
            }
        }
    }

    /// <summary>
    /// Executes the specified SQL query and returns the first row.
    /// </summary>
    /// <param name="sql">The SQL query.</param>
    /// <param name="parameters">The parameters.</param>
    /// <param name="dataCacheInformation">The data cache information.</param>
    /// <returns>
    /// The returned data row.
    /// </returns>
    public DataRow ExecuteRow(string sql, IDataParameterCollection parameters, DataCacheInformation dataCacheInformation)
    {
        DataTable dataTable = ExecuteTable_CacheOnly(sql, parameters, 0, 1, dataCacheInformation);
        if (dataTable != null)
        {
            return prepareResultRow(dataTable);
        }

        TConnection connection = ExternalConnectionProvider.IntelligentGetConnection<TConnection>();
        if (connection == null)
        {
            using (new DataLockGuard(LockObject))
            {
                using (TConnection conn = new TConnection())
                {
                    // Open Database Connection
                    conn.ConnectionString = ConnectionString?.ConnectionString;
                    conn.Open();
                    using (DataTable dt = ExecuteTable(conn, sql, parameters, 0, 1, dataCacheInformation))
                    {
                        return prepareResultRow(dt);
                    }
                }
            }
        }
        else
        {
            using (new DataLockGuard(LockObject))
            {
                using (DataTable dt = ExecuteTable(connection, sql, parameters, 0, 1, dataCacheInformation))
                {
                    return prepareResultRow(dt);
                }
            }
        }
    }

    /// <summary>
    /// Executes the specified SQL query and returns the first row.
    /// </summary>
    /// <param name="sql">The SQL query.</param>
    /// <param name="parameters">The parameters.</param>
    /// <returns>
    /// The returned data row.
    /// </returns>
    public DataRow ExecuteRow(string sql, IDataParameterCollection parameters)
    {
        // This overload goes straight to the database path. Its cache lookup happens inside the
        // connection-level ExecuteTable.
        TConnection connection = ExternalConnectionProvider.IntelligentGetConnection<TConnection>();
        if (connection == null)
        {
            using (new DataLockGuard(LockObject))
            {
                using (TConnection conn = new TConnection())
                {
                    // Open Database Connection
                    conn.ConnectionString = ConnectionString?.ConnectionString;
                    conn.Open();
                    using (DataTable dt = ExecuteTable(conn, sql, parameters, 0, 1, null))
                    {
                        return prepareResultRow(dt);
                    }
                }
            }
        }
        else
        {
            using (new DataLockGuard(LockObject))
            {
                using (DataTable dt = ExecuteTable(connection, sql, parameters, 0, 1, null))
                {
                    return prepareResultRow(dt);
                }
            }
        }
    }
    #endregion

    #region ExecuteValue
    /// <summary>
    /// Executes the specified SQL query and returns the value of the first column of the first row.
    /// </summary>
    /// <param name="sql">The SQL query.</param>
    /// <param name="dataCacheInformation">The data cache information.</param>
    /// <returns>
    /// The returned value.
    /// </returns>
    public object ExecuteValue(string sql, DataCacheInformation dataCacheInformation)
    {
        // The cache key here uses start 0 and an unlimited count. The database path below goes
        // through ExecuteRow, which uses start 0 and count 1.
        DataTable dataTable = ExecuteTable_CacheOnly(sql, 0, -1, dataCacheInformation);
        if (dataTable != null)
        {
            return prepareResultValue(prepareResultRow(dataTable));
        }

        TConnection connection = ExternalConnectionProvider.IntelligentGetConnection<TConnection>();
        if (connection == null)
        {
            using (new DataLockGuard(LockObject))
            {
                using (TConnection conn = new TConnection())
                {
                    // Open Database Connection
                    conn.ConnectionString = ConnectionString?.ConnectionString;
                    conn.Open();
                    return prepareResultValue(ExecuteRow(conn, sql, dataCacheInformation));
                }
            }
        }
        else
        {
            using (new DataLockGuard(LockObject))
            {
                return prepareResultValue(ExecuteRow(connection, sql, dataCacheInformation));
            }
        }
    }

    /// <summary>
    /// Executes the specified SQL query and returns the value of the first column of the first row.
    /// </summary>
    /// <param name="sql">The SQL query.</param>
    /// <returns>
    /// The returned value.
    /// </returns>
    public object ExecuteValue(string sql)
    {
        DataTable dataTable = ExecuteTable_CacheOnly(sql, 0, -1, null);
        if (dataTable != null)
        {
            return prepareResultValue(prepareResultRow(dataTable));
        }

        TConnection connection = ExternalConnectionProvider.IntelligentGetConnection<TConnection>();
        if (connection == null)
        {
            using (new DataLockGuard(LockObject))
            {
                using (TConnection conn = new TConnection())
                {
                    // Open Database Connection
                    conn.ConnectionString = ConnectionString?.ConnectionString;
                    conn.Open();
                    return prepareResultValue(ExecuteRow(conn, sql, null));
                }
            }
        }
        else
        {
            using (new DataLockGuard(LockObject))
            {
                return prepareResultValue(ExecuteRow(connection, sql, null));
            }
        }
    }

    /// <summary>
    /// Executes the specified SQL query and returns the value of the first column of the first row.
    /// </summary>
    /// <param name="sql">The SQL query.</param>
    /// <param name="parameters">The parameters.</param>
    /// <param name="dataCacheInformation">The data cache information.</param>
    /// <returns>
    /// The returned value.
    /// </returns>
    public object ExecuteValue(string sql, IDataParameterCollection parameters, DataCacheInformation dataCacheInformation)
    {
        DataTable dataTable = ExecuteTable_CacheOnly(sql, parameters, 0, -1, dataCacheInformation);
        if (dataTable != null)
        {
            return prepareResultValue(prepareResultRow(dataTable));
        }

        TConnection connection = ExternalConnectionProvider.IntelligentGetConnection<TConnection>();
        if (connection == null)
        {
            using (new DataLockGuard(LockObject))
            {
                using (TConnection conn = new TConnection())
                {
                    // Open Database Connection
                    conn.ConnectionString = ConnectionString?.ConnectionString;
                    conn.Open();
                    return prepareResultValue(ExecuteRow(conn, sql, parameters, dataCacheInformation));
                }
            }
        }
        else
        {
            using (new DataLockGuard(LockObject))
            {
                return prepareResultValue(ExecuteRow(connection, sql, parameters, dataCacheInformation));
            }
        }
    }

    /// <summary>
    /// Executes the specified SQL query and returns the value of the first column of the first row.
    /// </summary>
    /// <param name="sql">The SQL query.</param>
    /// <param name="parameters">The parameters.</param>
    /// <returns>
    /// The returned value.
    /// </returns>
    public object ExecuteValue(string sql, IDataParameterCollection parameters)
    {
        DataTable dataTable = ExecuteTable_CacheOnly(sql, parameters, 0, -1, null);
        if (dataTable != null)
        {
            return prepareResultValue(prepareResultRow(dataTable));
        }

        TConnection connection = ExternalConnectionProvider.IntelligentGetConnection<TConnection>();
        if (connection == null)
        {
            using (new DataLockGuard(LockObject))
            {
                using (TConnection conn = new TConnection())
                {
                    // Open Database Connection
                    conn.ConnectionString = ConnectionString?.ConnectionString;
                    conn.Open();
                    return prepareResultValue(ExecuteRow(conn, sql, parameters, null));
                }
            }
        }
        else
        {
            using (new DataLockGuard(LockObject))
            {
                return prepareResultValue(ExecuteRow(connection, sql, parameters, null));
            }
        }
    }
    #endregion

    #region ExecuteNonQuery
    /// <summary>
    /// Executes the specified SQL query.
    /// </summary>
    /// <param name="sql">The SQL query.</param>
    /// <param name="dataCacheInformation">The data cache information.</param>
    public void ExecuteNonQuery(string sql, DataCacheInformation dataCacheInformation)
    {
        TConnection connection = ExternalConnectionProvider.IntelligentGetConnection<TConnection>();
        if (connection == null)
        {
            using (new DataLockGuard(LockObject))
            {
                using (TConnection conn = new TConnection())
                {
                    // Open Database Connection
                    conn.ConnectionString = ConnectionString?.ConnectionString;
                    conn.Open();
                    ExecuteNonQuery(conn, sql, dataCacheInformation);
                }
            }
        }
        else
        {
            using (new DataLockGuard(LockObject))
            {
                ExecuteNonQuery(connection, sql, dataCacheInformation);
            }
        }
    }

    /// <summary>
    /// Executes the specified SQL query.
    /// </summary>
    /// <param name="sql">The SQL query.</param>
    public void ExecuteNonQuery(string sql)
    {
        TConnection connection = ExternalConnectionProvider.IntelligentGetConnection<TConnection>();
        if (connection == null)
        {
            using (new DataLockGuard(LockObject))
            {
                using (TConnection conn = new TConnection())
                {
                    // Open Database Connection
                    conn.ConnectionString = ConnectionString?.ConnectionString;
                    conn.Open();
                    ExecuteNonQuery(conn, sql, null);
                }
            }
        }
        else
        {
            using (new DataLockGuard(LockObject))
            {
                ExecuteNonQuery(connection, sql, null);
            }
        }
    }

    /// <summary>
    /// Executes the specified SQL queries in batch.
    /// </summary>
    /// <param name="sqlQueries">The SQL queries.</param>
    public void ExecuteNonQueryBatch(string[] sqlQueries)
    {
        TConnection connection = ExternalConnectionProvider.IntelligentGetConnection<TConnection>();
        if (connection == null)
        {
            using (new DataLockGuard(LockObject))
            {
                using (TConnection conn = new TConnection())
                {
                    // Open Database Connection
                    conn.ConnectionString = ConnectionString?.ConnectionString;
                    conn.Open();
                    ExecuteNonQueryBatch(conn, sqlQueries, null);
                }
            }
        }
        else
        {
            using (new DataLockGuard(LockObject))
            {
                ExecuteNonQueryBatch(connection, sqlQueries, null);
            }
        }
    }

    /// <summary>
    /// Executes the specified SQL queries in batch.
    /// </summary>
    /// <param name="sqlQueries">The SQL queries.</param>
    /// <param name="dataCacheInformation">The data cache information.</param>
    public void ExecuteNonQueryBatch(string[] sqlQueries, DataCacheInformation dataCacheInformation)
    {
        TConnection connection = ExternalConnectionProvider.IntelligentGetConnection<TConnection>();
        if (connection == null)
        {
            using (new DataLockGuard(LockObject))
            {
                using (TConnection conn = new TConnection())
                {
                    // Open Database Connection
                    conn.ConnectionString = ConnectionString?.ConnectionString;
                    conn.Open();
                    ExecuteNonQueryBatch(conn, sqlQueries, dataCacheInformation);
                }
            }
        }
        else
        {
            using (new DataLockGuard(LockObject))
            {
                ExecuteNonQueryBatch(connection, sqlQueries, dataCacheInformation);
            }
        }
    }

    /// <summary>
    /// Executes the specified SQL query.
    /// </summary>
    /// <param name="sql">The SQL query.</param>
    /// <param name="parameters">The parameters.</param>
    /// <param name="dataCacheInformation">The data cache information.</param>
    public void ExecuteNonQuery(string sql, IDataParameterCollection parameters, DataCacheInformation dataCacheInformation)
    {
        TConnection connection = ExternalConnectionProvider.IntelligentGetConnection<TConnection>();
        if (connection == null)
        {
            using (new DataLockGuard(LockObject))
            {
                using (TConnection conn = new TConnection())
                {
                    // Open Database Connection
                    conn.ConnectionString = ConnectionString?.ConnectionString;
                    conn.Open();
                    ExecuteNonQuery(conn, sql, parameters, dataCacheInformation);
                }
            }
        }
        else
        {
            using (new DataLockGuard(LockObject))
            {
                ExecuteNonQuery(connection, sql, parameters, dataCacheInformation);
            }
        }
    }

    /// <summary>
    /// Executes the specified SQL query.
    /// </summary>
    /// <param name="sql">The SQL query.</param>
    /// <param name="parameters">The parameters.</param>
    public void ExecuteNonQuery(string sql, IDataParameterCollection parameters)
    {
        TConnection connection = ExternalConnectionProvider.IntelligentGetConnection<TConnection>();
        if (connection == null)
        {
            using (new DataLockGuard(LockObject))
            {
                using (TConnection conn = new TConnection())
                {
                    // Open Database Connection
                    conn.ConnectionString = ConnectionString?.ConnectionString;
                    conn.Open();
                    ExecuteNonQuery(conn, sql, parameters, null);
                }
            }
        }
        else
        {
            using (new DataLockGuard(LockObject))
            {
                ExecuteNonQuery(connection, sql, parameters, null);
            }
        }
    }
    #endregion

    #region DatabaseDataModified
    /// <summary>
    /// This is raised after a successful statement whose text contains UPDATE, INSERT or DELETE.
    /// </summary>
    public event EventHandler<DataModifiedEventArgs> DatabaseDataModified;
    #endregion

    #region ReplaceQueryPlaceholders
    public string ReplaceQueryPlaceholders(string sql)
    {
        // Null, empty or whitespace-only input is returned as it is, without replacement.
        if (string.IsNullOrWhiteSpace(sql))
        {
            return sql;
        }

        // Replace is ordinal and case-sensitive, so only the exact tokens are replaced. For
        // example, "$(text)(50)" becomes "NVARCHAR(50)", and "$(TRUE)" stays as it is.
        sql = sql.Replace("$(true)", "1");
        sql = sql.Replace("$(false)", "0");
        sql = sql.Replace("$(memo)", "NTEXT");
        sql = sql.Replace("$(text)", "NVARCHAR");

        return sql;
    }
    #endregion
    #endregion

    #region DropConstraint
    /// <summary>
    /// Drops the specified constraint in the database.
    /// </summary>
    /// <param name="tableName">Name of the table.</param>
    /// <param name="constraintName">Name of the constraint.</param>
    public void DropConstraint(string tableName, string constraintName)
    {
        TConnection connection = ExternalConnectionProvider.IntelligentGetConnection<TConnection>();
        if (connection == null)
        {
            using (new DataLockGuard(LockObject))
            {
                using (TConnection conn = new TConnection())
                {
                    // Open Database Connection
                    conn.ConnectionString = ConnectionString?.ConnectionString;
                    conn.Open();
                    DropConstraint(conn, tableName, constraintName);
                }
            }
        }
        else
        {
            using (new DataLockGuard(LockObject))
            {
                DropConstraint(connection, tableName, constraintName);
            }
        }
    }
    /// <summary>
    /// This method drops a constraint if it exists
    /// </summary>
    /// <param name="conn"></param>
    /// <param name="tableName"></param>
    /// <param name="constraintName"></param>
    protected abstract void DropConstraint(TConnection conn, string tableName, string constraintName);
    #endregion

    #region GetTableSchema
    /// <summary>
    /// This method also makes sure, that the passed table name does not contain any quotes for the column retrieval to work.
    /// </summary>
    public DataColumnCollection GetTableSchema(string tableName)
    {
        TConnection connection = ExternalConnectionProvider.IntelligentGetConnection<TConnection>();
        if (connection == null)
        {
            using (new DataLockGuard(LockObject))
            {
                using (TConnection conn = new TConnection())
                {
                    // Open Database Connection
                    conn.ConnectionString = ConnectionString?.ConnectionString;
                    conn.Open();
                    return GetTableSchema(conn, tableName);
                }
            }
        }
        else
        {
            using (new DataLockGuard(LockObject))
            {
                return GetTableSchema(connection, tableName);
            }
        }
    }

    /// <summary>
    /// This method also makes sure, that the passed table name does not contain any quotes for the column retrieval to work.
    /// </summary>
    private DataColumnCollection GetTableSchema(TConnection connection, string tableName)
    {
        // Brackets are stripped first, because coreGetTableSchema adds its own brackets around the
        // name.
        tableName = TrimQuotes(tableName);
        return coreGetTableSchema(tableName, connection);
    }
    #endregion

    #region DropTableColumn
    /// <summary>
    /// Drops the specified Column for a table in the database.
    /// </summary>
    /// <param name="tableName">Name of the table.</param>
    /// <param name="columnName">Name of the constraint.</param>
    public void DropTableColumn(string tableName, string columnName)
    {
        TConnection connection = ExternalConnectionProvider.IntelligentGetConnection<TConnection>();
        if (connection == null)
        {
            using (new DataLockGuard(LockObject))
            {
                using (TConnection conn = new TConnection())
                {
                    // Open Database Connection
                    conn.ConnectionString = ConnectionString?.ConnectionString;
                    conn.Open();
                    DropTableColumn(conn, tableName, columnName);
                }
            }
        }
        else
        {
            using (new DataLockGuard(LockObject))
            {
                DropTableColumn(connection, tableName, columnName);
            }
        }
    }

    /// <summary>
    /// This method drops a table column if it exists
    /// </summary>
    /// <param name="conn"></param>
    /// <param name="tableName"></param>
    /// <param name="columnName"></param>
    protected abstract void DropTableColumn(TConnection conn, string tableName, string columnName);
    #endregion

    #region DropIndex
    /// <summary>
    /// Drops the specified index for a table in the database.
    /// </summary>
    /// <param name="tableName">Name of the table.</param>
    /// <param name="indexName">Name of the index.</param>
    public void DropIndex(string tableName, string indexName)
    {
        TConnection connection = ExternalConnectionProvider.IntelligentGetConnection<TConnection>();
        if (connection == null)
        {
            using (new DataLockGuard(LockObject))
            {
                using (TConnection conn = new TConnection())
                {
                    // Open Database Connection
                    conn.ConnectionString = ConnectionString?.ConnectionString;
                    conn.Open();
                    DropIndex(conn, tableName, indexName);
                }
            }
        }
        else
        {
            using (new DataLockGuard(LockObject))
            {
                DropIndex(connection, tableName, indexName);
            }
        }
    }

    protected abstract void DropIndex(TConnection connection, string tableName, string indexName);
    #endregion

    #region ContainsConstraint
    public bool ContainsConstraint(string tableName, string constraintName)
    {
        TConnection connection = ExternalConnectionProvider.IntelligentGetConnection<TConnection>();
        if (connection == null)
        {
            using (new DataLockGuard(LockObject))
            {
                using (TConnection conn = new TConnection())
                {
                    // Open Database Connection
                    conn.ConnectionString = ConnectionString?.ConnectionString;
                    conn.Open();
                    return ContainsConstraint(conn, tableName, constraintName);
                }
            }
        }
        else
        {
            using (new DataLockGuard(LockObject))
            {
                return ContainsConstraint(connection, tableName, constraintName);
            }
        }
    }

    protected abstract bool ContainsConstraint(TConnection connection, string tableName, string constraintName);
    #endregion

    #region ContainsIndex
    public bool ContainsIndex(string tableName, string indexName)
    {
        TConnection connection = ExternalConnectionProvider.IntelligentGetConnection<TConnection>();
        if (connection == null)
        {
            using (new DataLockGuard(LockObject))
            {
                using (TConnection conn = new TConnection())
                {
                    // Open Database Connection
                    conn.ConnectionString = ConnectionString?.ConnectionString;
                    conn.Open();
                    return ContainsIndex(conn, tableName, indexName);
                }
            }
        }
        else
        {
            using (new DataLockGuard(LockObject))
            {
                return ContainsIndex(connection, tableName, indexName);
            }
        }
    }

    protected abstract bool ContainsIndex(TConnection connection, string tableName, string indexName);
    #endregion

    #region ContainsTableColumn
    public bool ContainsTableColumn(string tableName, string columnName)
    {
        TConnection connection = ExternalConnectionProvider.IntelligentGetConnection<TConnection>();
        if (connection == null)
        {
            using (new DataLockGuard(LockObject))
            {
                using (TConnection conn = new TConnection())
                {
                    // Open Database Connection
                    conn.ConnectionString = ConnectionString?.ConnectionString;
                    conn.Open();
                    return ContainsTableColumn(conn, tableName, columnName);
                }
            }
        }
        else
        {
            using (new DataLockGuard(LockObject))
            {
                return ContainsTableColumn(connection, tableName, columnName);
            }
        }
    }

    /// <summary>
    /// Checks if a table column exists
    /// </summary>
    /// <remarks>Does not support quoted names currently. Table and column names are case insensitive</remarks>
    /// <param name="conn"></param>
    /// <param name="tableName"></param>
    /// <param name="columnName"></param>
    /// <returns></returns>
    protected bool ContainsTableColumn(TConnection conn, string tableName, string columnName)
    {
        // get a list of columns
        if (ContainsTable(conn, tableName))
        {
            // The schema is read only after the table is known to exist, so the SELECT against the
            // table is not run for unknown names.
            DataColumnCollection columns = GetTableSchema(conn, tableName);
            if (columns.Count > 0)
            {
                columnName = TrimQuotes(columnName);
                if (columnName != null)
                {
                    // The lookup in DataColumnCollection ignores case. Brackets around the column
                    // name were stripped just above.
                    return columns.Contains(columnName);
                }
            }
        }

        return false;
    }
    #endregion

    #region ContainsTable
    public bool ContainsTable(string tableName)
    {
        TConnection connection = ExternalConnectionProvider.IntelligentGetConnection<TConnection>();
        if (connection == null)
        {
            using (new DataLockGuard(LockObject))
            {
                using (TConnection conn = new TConnection())
                {
                    // Open Database Connection
                    conn.ConnectionString = ConnectionString?.ConnectionString;
                    conn.Open();
                    return ContainsTable(conn, tableName);
                }
            }
        }
        else
        {
            using (new DataLockGuard(LockObject))
            {
                return ContainsTable(connection, tableName);
            }
        }
    }

    /// <summary>
    /// Checks if a table exists.
    /// </summary>
    /// <remarks>Does not support quoted names currently. Table and column names are case insensitive</remarks>
    /// <param name="conn"></param>
    /// <param name="tableName"></param>
    private bool ContainsTable(TConnection conn, string tableName)
    {
        // Null or empty names are rejected before any database access.
        if (string.IsNullOrEmpty(tableName))
        {
            return false;
        }

        tableName = TrimQuotes(tableName);

        // The table name is compared without its brackets against the plain names reported by the
        // schema.
        string[] names = CoreGetTableNames(conn);
        if (names == null)
        {
            return false;
        }

        // The comparison is ordinal and ignores case, so "users" matches "Users". A name that
        // still has a schema prefix does not match.
        return names.Any(name => string.Compare(name, tableName, StringComparison.OrdinalIgnoreCase) == 0);
    }
    #endregion

    #region GetTableNames
    public string[] GetTableNames()
    {
        TConnection connection = ExternalConnectionProvider.IntelligentGetConnection<TConnection>();
        if (connection == null)
        {
            using (new DataLockGuard(LockObject))
            {
                using (TConnection conn = new TConnection())
                {
                    // Open Database Connection
                    conn.ConnectionString = ConnectionString?.ConnectionString;
                    conn.Open();
                    return CoreGetTableNames(conn);
                }
            }
        }
        else
        {
            using (new DataLockGuard(LockObject))
            {
                return CoreGetTableNames(connection);
            }
        }
    }
    #endregion

    #region GetViewNames
    public string[] GetViewNames()
    {
        TConnection connection = ExternalConnectionProvider.IntelligentGetConnection<TConnection>();
        if (connection == null)
        {
            using (new DataLockGuard(LockObject))
            {
                using (TConnection conn = new TConnection())
                {
                    // Open Database Connection
                    conn.ConnectionString = ConnectionString?.ConnectionString;
                    conn.Open();
                    return coreGetViewNames(conn);
                }
            }
        }
        else
        {
            using (new DataLockGuard(LockObject))
            {
                return coreGetViewNames(connection);
            }
        }
    }

    private static string[] coreGetViewNames(TConnection conn)
    {
        using (var schema = conn.GetSchema("Views"))
        {
            // As with tables, this returns null when there are no views, never an empty array.
            if (schema.Rows.Count <= 0)
            {
                return null;
            }

            List<string> names = schema.Rows.Cast<DataRow>().Select(row => row["TABLE_NAME"].ToString()).ToList();
            return names.Count <= 0 ? null : names.ToArray();
        }
    }
    #endregion
    #endregion

    #region Setting database connections
    /// <summary>
    /// Gets or sets the connection string.
    /// </summary>
    /// <value>
    /// The connection string.
    /// </value>
    public SmartConnectionString ConnectionString { get; private set; }

    /// <summary>
    /// A null command is ignored. This lets the adapter's unset insert, update and delete commands
    /// be passed in without checks.
    /// </summary>
    public void CheckSetCommandTimeout(DbCommand command)
    {
        if (wantSetCommandTimeout)
        {
            if (command != null)
            {
                command.CommandTimeout = CommandTimeoutSeconds;
            }
        }
    }
    #endregion

    #region CommandTimeoutSeconds
    /// <summary>
    /// Gets or sets the timeout (in seconds) of the querier to execute a command.
    /// </summary>
    /// <value>
    /// The timeout in seconds to execute a command.
    /// </value>
    public int CommandTimeoutSeconds { get; set; }
    #endregion

    #region IDataParameterCreator interface
    #region CreateParameter
    /// <summary>
    /// Creates a new parameter.
    /// </summary>
    /// <param name="name">The name of the parameter.</param>
    /// <param name="value">The value of the parameter.</param>
    /// <param name="dataType">The type of the parameter.</param>
    /// <returns>
    /// The newly created parameter.
    /// </returns>
    public DbParameter CreateParameter(string name, object value, DbType dataType)
    {
        // Every overload creates a fresh TParameter, so no two calls share a parameter instance.
        TParameter dataParameter = new TParameter();
        dataParameter.ParameterName = name;
        dataParameter.Value = value;
        dataParameter.DbType = dataType;

        return dataParameter;
    }

    /// <summary>
    /// Creates a new parameter.
    /// </summary>
    /// <param name="name">The name of the parameter.</param>
    /// <param name="value">The value of the parameter.</param>
    /// <param name="dataType">The type of the parameter.</param>
    /// <param name="nullBehaviour">The null behaviour of the parameter.</param>
    /// <returns>
    /// The newly created parameter.
    /// </returns>
    public DbParameter CreateParameter(string name, object value, DbType dataType, NullBehaviour nullBehaviour)
    {
        TParameter dataParameter = new TParameter();
        dataParameter.ParameterName = name;
        // The value goes through the null behaviour first, and the result of that is what gets
        // stored on the parameter.
        dataParameter.Value = BaseParameterCollection<TParameter>.ApplyNullBehaviourToValue(value, nullBehaviour);
        dataParameter.DbType = dataType;

        return dataParameter;
    }

    /// <summary>
    /// Creates a new parameter.
    /// </summary>
    /// <param name="name">The name of the parameter.</param>
    /// <param name="value">The value of the parameter.</param>
    /// <returns>
    /// The newly created parameter.
    /// </returns>
    public DbParameter CreateParameter(string name, object value)
    {
        TParameter dataParameter = new TParameter();
        dataParameter.ParameterName = name;
        dataParameter.Value = value;

        // Only DateTime values get an explicit DbType. For all other values the provider infers
        // the type from the value.
        if (value is DateTime)
        {
            dataParameter.DbType = DbType.DateTime;
        }

        return dataParameter;
    }

    /// <summary>
    /// Creates a new parameter.
    /// </summary>
    /// <param name="name">The name of the parameter.</param>
    /// <param name="value">The value of the parameter.</param>
    /// <param name="nullBehaviour">The null behaviour of the parameter.</param>
    /// <returns>
    /// The newly created parameter.
    /// </returns>
    public DbParameter CreateParameter(string name, object value, NullBehaviour nullBehaviour)
    {
        TParameter dataParameter = new TParameter();
        dataParameter.ParameterName = name;
        dataParameter.Value = BaseParameterCollection<TParameter>.ApplyNullBehaviourToValue(value, nullBehaviour);

        return dataParameter;
    }

    /// <summary>
    /// Creates a new parameter.
    /// </summary>
    /// <param name="name">The name of the parameter.</param>
    /// <param name="value">The value of the parameter.</param>
    /// <param name="dataType">The type of the parameter.</param>
    /// <param name="size">The size of the parameter.</param>
    /// <returns>
    /// The newly created parameter.
    /// </returns>
    public DbParameter CreateParameter(string name, object value, DbType dataType, int size)
    {
        TParameter dataParameter = new TParameter();
        dataParameter.ParameterName = name;
        dataParameter.Value = value;
        dataParameter.DbType = dataType;
        dataParameter.Size = size;

        return dataParameter;
    }

    /// <summary>
    /// Creates a new parameter.
    /// </summary>
    /// <param name="name">The name of the parameter.</param>
    /// <param name="value">The value of the parameter.</param>
    /// <param name="dataType">The type of the parameter.</param>
    /// <param name="size">The size of the parameter.</param>
    /// <param name="nullBehaviour">The null behaviour of the parameter.</param>
    /// <returns>
    /// The newly created parameter.
    /// </returns>
    public DbParameter CreateParameter(string name, object value, DbType dataType, int size, NullBehaviour nullBehaviour)
    {
        TParameter dataParameter = new TParameter();
        dataParameter.ParameterName = name;
        dataParameter.Value = BaseParameterCollection<TParameter>.ApplyNullBehaviourToValue(value, nullBehaviour);
        dataParameter.DbType = dataType;
        dataParameter.Size = size;

        return dataParameter;
    }

    /// <summary>
    /// Creates a new parameter.
    /// </summary>
    /// <param name="name">The name of the parameter.</param>
    /// <param name="value">The value of the parameter.</param>
    /// <param name="size">The size of the parameter.</param>
    /// <returns>
    /// The newly created parameter.
    /// </returns>
    public DbParameter CreateParameter(string name, object value, int size)
    {
        TParameter dataParameter = new TParameter();
        dataParameter.ParameterName = name;
        dataParameter.Value = value;
        dataParameter.Size = size;

        return dataParameter;
    }

    /// <summary>
    /// Creates a new parameter.
    /// </summary>
    /// <param name="name">The name of the parameter.</param>
    /// <param name="value">The value of the parameter.</param>
    /// <param name="size">The size of the parameter.</param>
    /// <param name="nullBehaviour">The null behaviour of the parameter.</param>
    /// <returns>
    /// The newly created parameter.
    /// </returns>
    public DbParameter CreateParameter(string name, object value, int size, NullBehaviour nullBehaviour)
    {
        TParameter dataParameter = new TParameter();
        dataParameter.ParameterName = name;
        dataParameter.Value = BaseParameterCollection<TParameter>.ApplyNullBehaviourToValue(value, nullBehaviour);
        dataParameter.Size = size;

        return dataParameter;
    }

    /// <summary>
    /// Each concrete querier supplies the collection type that matches its engine.
    /// </summary>
    public abstract IDataParameterCollection CreateParameterCollection(params DbParameter[] parameters);
    #endregion

    public abstract string FormatDateAndTime(DateTime dateToFormat);

    public abstract string FormatDateOnly(DateTime dateToFormat);

    public abstract string FormatTimeOnly(DateTime dateToFormat);

    public abstract IDataUpdater CreateUpdater();
    #endregion

    #region ExecuteRow
    public DataRow ExecuteRow(TConnection connection, string sql, DataCacheInformation dataCacheInformation)
    {
        using (DataTable dt = ExecuteTable(connection, sql, 0, 1, dataCacheInformation))
        {
            return prepareResultRow(dt);
        }
    }

    public DataRow ExecuteRow(TConnection connection, string sql, IDataParameterCollection parameters, DataCacheInformation dataCacheInformation)
    {
        using (DataTable dt = ExecuteTable(connection, sql, parameters, 0, 1, dataCacheInformation))
        {
            return prepareResultRow(dt);
        }
    }
    #endregion

    #region coreGetTableSchema (Static)
    /// <summary>
    /// Gets the table schema.
    /// </summary>
    /// <param name="tableName">Name of the table.</param>
    /// <param name="conn">The database connection.</param>
    private static DataColumnCollection coreGetTableSchema(string tableName, TConnection conn)
    {
        using (TCommand cmd = new TCommand())
        {
            // Doubling "]" keeps a name that contains a bracket inside the quoted identifier. TOP
            // 1 keeps the read small, because only the column definitions are wanted.
            cmd.CommandText = $"SELECT TOP 1 * FROM [{tableName?.Replace("]", "]]")}]";
            cmd.Connection = conn;

            using (TDataAdapter da = new TDataAdapter())
            {
                da.SelectCommand = cmd;
                // AddWithKey makes the fill also load key and constraint information for the
                // columns, not just their names and types.
                da.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                using (DataTable dt = new DataTable())
                {
                    da.Fill(dt);
                    return dt.Columns;
                }
            }
        }
    }
    #endregion

    #region coreGetTableNames (Virtual)
    protected virtual string[] CoreGetTableNames(TConnection conn)
    {
        // The fourth restriction is the table type. "TABLE" keeps views and other kinds out of the
        // list, while the null values leave catalog, schema and name unrestricted.
        using (DataTable schema = conn.GetSchema("Tables", new string[] { null, null, null, "TABLE" }))
        {
            // This returns null rather than an empty array when there are no tables. Callers such
            // as ContainsTable treat null as "not found".
            if (schema.Rows.Count <= 0)
            {
                return null;
            }

            List<string> names = schema.Rows.Cast<DataRow>().Select(row => row["TABLE_NAME"].ToString()).ToList();
            return names.Count <= 0 ? null : names.ToArray();
        }
    }
    #endregion

    #region ExecuteTable_CacheOnly (Private)
    /// <summary>
    /// Returns the cached result of the specified query, if there is one.
    /// </summary>
    /// <param name="sql">The SQL query.</param>
    /// <param name="startIndex">Index of the start.</param>
    /// <param name="maxCount">The max count.</param>
    /// <param name="dataCacheInformation">The data cache information.</param>
    /// <returns>
    /// The returned data table.
    /// </returns>
    private DataTable ExecuteTable_CacheOnly(string sql, int startIndex, int maxCount, DataCacheInformation dataCacheInformation)
    {
        if (CacheManager != null && CacheManager?.IsDisposed == false && CacheManager.CheckWantCache(dataCacheInformation))
        {
            string cacheKey = computeKey(sql, startIndex, maxCount);
            DataTable data;
            if (CacheManager.GetDataTable(out data, cacheKey))
            {
                return prepareResultTable(data);
            }
        }

        return null;
    }

    /// <summary>
    /// Returns the cached result of the specified query, if there is one.
    /// </summary>
    /// <param name="sql">The SQL query.</param>
    /// <param name="parameters">The parameters.</param>
    /// <param name="startIndex">Index of the start.</param>
    /// <param name="maxCount">The max count.</param>
    /// <param name="dataCacheInformation">The data cache information.</param>
    /// <returns>
    /// The returned data table.
    /// </returns>
    private DataTable ExecuteTable_CacheOnly(string sql, IDataParameterCollection parameters, int startIndex, int maxCount, DataCacheInformation dataCacheInformation)
    {
        if (CacheManager != null && CacheManager?.IsDisposed == false && CacheManager.CheckWantCache(dataCacheInformation))
        {
            string cacheKey = computeKey(calcUniqueKey(sql, parameters), startIndex, maxCount);
            DataTable data;
            if (CacheManager.GetDataTable(out data, cacheKey))
            {
                return prepareResultTable(data);
            }
        }

        return null;
    }
    #endregion

    #region ExecuteTable
    /// <summary>
    /// Executes the specified SQL query on the given connection, unpaged and without cache information.
    /// </summary>
    protected DataTable ExecuteTable(TConnection connection, string sql)
    {
        return ExecuteTable(connection, sql, -1, -1, null);
    }

    /// <summary>
    /// Executes the specified function if the data is not cached and stores the result in the cache.
    /// </summary>
    private DataTable ExecuteTable(TConnection connection, string sql, int startIndex, int maxCount, DataCacheInformation dataCacheInformation)
    {
        // The cache is checked again here because the public overloads may reach this point on an
        // external connection, and because protected callers come in directly. The key stays null
        // when caching is not wanted.
        string cacheKey = null;
        if (CacheManager != null && CacheManager?.IsDisposed == false && CacheManager.CheckWantCache(dataCacheInformation))
        {
            cacheKey = computeKey(sql, startIndex, maxCount);
            DataTable data;
            if (CacheManager.GetDataTable(out data, cacheKey))
            {
                return prepareResultTable(data);
            }
        }

        DataTable table = new DataTable();

        // Placeholders are replaced after the cache key was computed. So the key is based on the
        // SQL as written, with its $(...) tokens still in it.
        sql = ReplaceQueryPlaceholders(sql);

        using (TCommand cmd = new TCommand())
        {
            cmd.CommandText = sql;
            cmd.Connection = connection;
            using (TDataAdapter da = new TDataAdapter())
            {
                da.SelectCommand = cmd;
                // A freshly created adapter has only the SelectCommand set, which was assigned
                // just above. The other three commands are null, and CheckSetCommandTimeout
                // ignores a null command, so only the select timeout is affected.
                CheckSetCommandTimeout(da.DeleteCommand);
                CheckSetCommandTimeout(da.InsertCommand);
                CheckSetCommandTimeout(da.SelectCommand);
                CheckSetCommandTimeout(da.UpdateCommand);

                TraceSql(sql, true, table);

                table.BeginLoadData();
                try
                {
                    // Only the pair -1, -1 fills the whole result. Any other combination goes
                    // through the paged Fill, which takes a zero-based start record and a maximum
                    // record count.
                    if (startIndex == -1 && maxCount == -1)
                    {
                        da.Fill(table);
                    }
                    else
                    {
                        da.Fill(startIndex, maxCount == -1 ? 0 : maxCount, table);
                    }

                    // A SELECT can still raise DatabaseDataModified here, because the check looks
                    // for the words UPDATE, INSERT or DELETE anywhere in the text.
                    CheckNotifyModifyingQueryExecuted(sql);
                }
                catch (Exception ex)
                {
                    // The error is traced and then rethrown unchanged. The finally block still
                    // ends load mode on the table, and no cache entry is written for a failed
                    // query.
                    TraceSqlError(sql, ex);
                    throw;
                }
                finally
                {
                    table.EndLoadData();
                }

                TraceSql(sql, false, table);
            }
        }

        // Storing happens only after a successful fill, since an exception leaves this method
        // before it gets here. The table stored is the same instance that is returned to the
        // caller.
        if (CacheManager != null && CacheManager?.IsDisposed == false && CacheManager.CheckWantCache(dataCacheInformation))
        {
            CacheManager.SetDataTable(cacheKey, table, dataCacheInformation?.RelatedObjectNames);
        }

        return prepareResultTable(table);
    }

    /// <summary>
    /// Executes the specified function if the data is not cached and stores the result in the cache.
    /// </summary>
    protected DataTable ExecuteTable(TConnection connection, string sql, IDataParameterCollection parameters, int startIndex, int maxCount, DataCacheInformation dataCacheInformation)
    {
        string cacheKey = null;
        if (CacheManager != null && CacheManager?.IsDisposed == false && CacheManager.CheckWantCache(dataCacheInformation))
        {
            cacheKey = computeKey(calcUniqueKey(sql, parameters), startIndex, maxCount);
            DataTable data;
            if (CacheManager.GetDataTable(out data, cacheKey))
            {
                return prepareResultTable(data);
            }
        }

        DataTable table = new DataTable();

        sql = ReplaceQueryPlaceholders(sql);

        using (TCommand cmd = new TCommand())
        {
            cmd.CommandText = sql;
            cmd.Connection = connection;
            // Text that contains none of the keywords matched by RxDetectCommandType is sent as a
            // stored procedure name. For example, "GetUsers" runs as a procedure, and "SELECT *
            // FROM Users" runs as text.
            cmd.CommandType = DetectCommandType(sql);
            CheckSetCommandTimeout(cmd);
            if (parameters != null)
            {
                // Every item in the collection is cast to TParameter, so an item of another
                // parameter type throws InvalidCastException at this point.
                foreach (TParameter par in parameters)
                {
                    cmd.Parameters.Add(par);
                }
            }
            using (TDataAdapter da = new TDataAdapter())
            {
                da.SelectCommand = cmd;
                CheckSetCommandTimeout(da.DeleteCommand);
                CheckSetCommandTimeout(da.InsertCommand);
                CheckSetCommandTimeout(da.SelectCommand);
                CheckSetCommandTimeout(da.UpdateCommand);

                TraceSql(cmd, true, table);

                table.BeginLoadData();
                try
                {
                    if (startIndex == -1 && maxCount == -1)
                    {
                        da.Fill(table);
                    }
                    else
                    {
                        da.Fill(startIndex, maxCount == -1 ? 0 : maxCount, table);
                    }

                    CheckNotifyModifyingQueryExecuted(cmd);
                }
                catch (Exception ex)
                {
                    TraceSqlError(cmd, ex);
                    throw;
                }
                finally
                {
                    table.EndLoadData();
                }

                TraceSql(cmd, false, table);

                // In this overload, storing in the cache happens inside the adapter's using block,
                // before the result is returned.
                if (CacheManager != null && CacheManager?.IsDisposed == false && CacheManager.CheckWantCache(dataCacheInformation))
                {
                    CacheManager.SetDataTable(cacheKey, table, dataCacheInformation?.RelatedObjectNames);
                }

                return prepareResultTable(table);
            }
        }
    }
    #endregion

    #region prepareResult
    /// <summary>
    /// The table is passed through unchanged, and cached results are returned as the same instance
    /// that is held in the cache.
    /// </summary>
    private static DataTable prepareResultTable(DataTable table)
    {
        return table;
    }

    /// <summary>
    /// A null table or a table with no rows gives null, never an exception.
    /// </summary>
    private static DataRow prepareResultRow(DataTable table)
    {
        if (table == null)
        {
            return null;
        }

        return (table.Rows.Count > 0) ? table.Rows[0] : null;
    }

    /// <summary>
    /// Both null and DBNull in the first column come back as null. So a caller cannot tell "no row"
    /// apart from "NULL value".
    /// </summary>
    private static object prepareResultValue(DataRow row)
    {
        return (row != null)
            ? (((row[0] == null) || (row[0] == DBNull.Value))
                ? null
                : row[0])
            : null;
    }
    #endregion

    #region ExecuteNonQuery
    /// <summary>
    /// Executes the given SQL query without cache information.
    /// </summary>
    protected void ExecuteNonQuery(TConnection connection, string sql)
    {
        ExecuteNonQuery(connection, sql, (DataCacheInformation)null);
    }

    /// <summary>
    /// Executes the given SQL query.
    /// </summary>
    protected void ExecuteNonQuery(TConnection connection, string sql, DataCacheInformation dataCacheInformation)
    {
        // Placeholders are replaced before both execution and tracing, so the trace shows the
        // final SQL.
        sql = ReplaceQueryPlaceholders(sql);

        using (TCommand cmd = new TCommand())
        {
            cmd.CommandText = sql;
            cmd.Connection = connection;
            CheckSetCommandTimeout(cmd);
            TraceSql(sql, true, null);
            try
            {
                cmd.ExecuteNonQuery();
                // The event is raised only after the statement succeeded.
                CheckNotifyModifyingQueryExecuted(sql);
            }
            catch (Exception ex)
            {
                TraceSqlError(cmd, ex);
                throw;
            }

            TraceSql(cmd, false, null);

            // Related cache entries are invalidated only when the statement succeeded and caching
            // is wanted for this call.
            if (CacheManager != null && CacheManager?.IsDisposed == false && CacheManager.CheckWantCache(dataCacheInformation))
            {
                CacheManager.InvalidateData(dataCacheInformation?.RelatedObjectNames);
            }
        }
    }

    /// <summary>
    /// Splits the specified raw SQL statements using the GO keyword (line break has to preceed the GO keyword, only trailing whitespaces are allowed).
    /// </summary>
    /// <param name="rawSql">The raw SQL statements.</param>
    public static string[] SplitSqlStatementsOnGO(string rawSql)
    {
        // ReSharper disable StringLiteralTypo
        rawSql = Environment.NewLine + Environment.NewLine + rawSql + Environment.NewLine + Environment.NewLine;
        Regex regex = new Regex(@"(\n\s*GO\s*\n)(?!\s*\*\/)", RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Singleline);
        // ReSharper restore StringLiteralTypo
        return regex.Split(rawSql)
            .Where(s => !regex.IsMatch(s) && !string.IsNullOrEmpty(s))
            .Where(s => s.Trim().Length > 0)
            .Select(s => s.Trim())
            .ToArray();
    }

    /// <summary>
    /// Executes the specified SQL queries in batch.
    /// </summary>
    private void ExecuteNonQueryBatch(TConnection connection, string[] sqlQueries, DataCacheInformation dataCacheInformation)
    {
        // A null or empty array does nothing at all: nothing is traced and nothing is invalidated.
        if (sqlQueries != null && sqlQueries.Length > 0)
        {
            TraceSql($"Start executing {sqlQueries.Length} SQL statements in batch.", true, null);
            try
            {
                // The statements run one after another on the same connection, without a
                // transaction of their own. A failure stops the rest, leaves the earlier
                // statements applied, and skips cache invalidation.
                coreExecuteNonQueryBatch(sqlQueries, connection);

                if (CacheManager != null && CacheManager?.IsDisposed == false && CacheManager.CheckWantCache(dataCacheInformation))
                {
                    CacheManager.InvalidateData(dataCacheInformation?.RelatedObjectNames);
                }
            }
            finally
            {
                // The end marker is traced even after a failure, and it uses the "before" form, so
                // it carries no row count.
                TraceSql($"End executing {sqlQueries.Length} SQL statements in batch.", true, null);
            }
        }
    }

    /// <summary>
    /// Batch statements are used exactly as given. They get no placeholder replacement and no
    /// command type detection, so they run with the command's default type.
    /// </summary>
    private void coreExecuteNonQueryBatch(IEnumerable<string> sqlQueries, TConnection conn)
    {
        foreach (string sql in sqlQueries)
        {
            using (TCommand cmd = new TCommand())
            {
                cmd.CommandText = sql;
                cmd.Connection = conn;

                CheckSetCommandTimeout(cmd);

                TraceSql(sql, true, null);
                try
                {
                    cmd.ExecuteNonQuery();

                    CheckNotifyModifyingQueryExecuted(sql);
                }
                catch (Exception ex)
                {
                    TraceSqlError(sql, ex);
                    throw;
                }

                TraceSql(sql, false, null);
            }
        }
    }

    /// <summary>
    /// Executes the given SQL query.
    /// </summary>
    protected void ExecuteNonQuery(TConnection connection, string sql, IDataParameterCollection parameters, DataCacheInformation dataCacheInformation)
    {
        // This has the same order as the query path: replace placeholders, detect the command
        // type, apply the timeout, then add the parameters.
        sql = ReplaceQueryPlaceholders(sql);

        using (TCommand cmd = new TCommand())
        {
            cmd.CommandText = sql;
            cmd.Connection = connection;
            cmd.CommandType = DetectCommandType(sql);
            CheckSetCommandTimeout(cmd);
            if (parameters != null)
            {
                foreach (TParameter par in parameters)
                {
                    cmd.Parameters.Add(par);
                }
            }

            TraceSql(cmd, true, null);
            try
            {
                cmd.ExecuteNonQuery();

                CheckNotifyModifyingQueryExecuted(cmd);
            }
            catch (Exception ex)
            {
                TraceSqlError(cmd, ex);
                throw;
            }

            TraceSql(cmd, false, null);

            if (CacheManager != null && CacheManager?.IsDisposed == false && CacheManager.CheckWantCache(dataCacheInformation))
            {
                CacheManager.InvalidateData(dataCacheInformation?.RelatedObjectNames);
            }
        }
    }

    /// <summary>
    /// Checks if a data modified event should be raised for the passed SQL statement.
    /// </summary>
    private void CheckNotifyModifyingQueryExecuted(string sql)
    {
        // The subscriber check comes first, so the regular expression runs only when someone is
        // listening.
        if ((DatabaseDataModified != null) && IsModifyingQuery(sql))
        {
            NotifyDatabaseDataModified(new DataModifiedEventArgs(sql));
        }
    }

    /// <summary>
    /// Checks if a data modified event should be raised for the passed command.
    /// </summary>
    private void CheckNotifyModifyingQueryExecuted(TCommand cmd)
    {
        // The command text is checked after execution. The SQL reported is the text with its
        // placeholders already replaced.
        if ((DatabaseDataModified != null) && IsModifyingQuery(cmd?.CommandText))
        {
            NotifyDatabaseDataModified(new DataModifiedEventArgs(cmd?.CommandText));
        }
    }

    /// <summary>
    /// Notifies listeners that a data modified event has to be fired.
    /// </summary>
    protected internal void NotifyDatabaseDataModified(DataModifiedEventArgs eventArgs)
    {
        OnDatabaseDataModified(eventArgs);
    }

    private void OnDatabaseDataModified(DataModifiedEventArgs eventArgs)
    {
        // The null-conditional invoke reads the delegate once, so a handler removed at the same
        // moment does not cause a null call.
        DatabaseDataModified?.Invoke(this, eventArgs);
    }
    #endregion

    #region SQL-Execution Helper Methods (Static)
    public static bool IsModifyingQuery(string sql)
    {
        return ((sql != null) && RxIsModifyingQuery.IsMatch(sql));
    }

    /// <summary>
    /// Detects the command type.
    /// </summary>
    public static CommandType DetectCommandType(string commandText)
    {
        // A null command text is treated as empty. Empty text matches nothing, so it yields
        // StoredProcedure.
        if (RxDetectCommandType.IsMatch(commandText ?? string.Empty))
        {
            return CommandType.Text;
        }

        return CommandType.StoredProcedure;
    }

    /// <summary>
    /// Trims leading and trailing square brackets from identifiers.
    /// </summary>
    protected string TrimQuotes(string name)
    {
        if (string.IsNullOrEmpty(name))
        {
            return name;
        }

        // At most one leading "[" and one trailing "]" are removed, and inner brackets are left
        // alone. For example, "[Users]" becomes "Users", and "[dbo].[Users]" becomes
        // "dbo].[Users". Null or empty input is returned as it is.
        if (name.StartsWith(QuotePrefix))
        {
            name = name.Substring(QuotePrefix.Length);
        }

        if (name.EndsWith(QuoteSuffix))
        {
            name = name.Substring(0, name.Length - QuoteSuffix.Length);
        }

        return name;
    }

    /// <summary>
    /// With Conditional("TRACE"), every call to this method, including the evaluation of its
    /// arguments, is removed when the calling code is built without TRACE.
    /// </summary>
    [Conditional("TRACE")]
    private static void TraceSql(string sql, bool before, DataTable associatedDataTable)
    {
        if (WantTrace)
        {
            if (before)
            {
                TraceSql("Executing query", sql, true, associatedDataTable);
            }
            else
            {
                TraceSql("Finished executing query", sql, false, associatedDataTable);
            }
        }
    }

    [Conditional("TRACE")]
    public static void TraceSql(string additionalText, string sql, bool before, DataTable associatedDataTable)
    {
        if (WantTrace)
        {
            string traceText;
            // The row count is 0 when no table is passed, so non-query calls report zero rows.
            int associatedRowsCount = 0;
            if (associatedDataTable != null)
            {
                associatedRowsCount = associatedDataTable.Rows.Count;
            }
            if (before)
            {
                // The counter is static per closed generic type and is incremented without
                // synchronization. Numbers can repeat when threads trace at the same time.
                traceText = $"[{_traceCounter++}.] SQL: {additionalText} '{sql}'.";
            }
            else
            {
                traceText = $"/SQL: {additionalText} '{sql}' (number of returned rows: {associatedRowsCount}).";
                // The single value is appended only for a one-row, one-column result, which is the
                // shape a scalar query returns.
                if ((associatedRowsCount == 1) && (associatedDataTable != null))
                {
                    DataColumnCollection columnsCollection = associatedDataTable.Columns;
                    if ((columnsCollection != null) && (columnsCollection.Count == 1))
                    {
                        traceText += $" (returned value: {associatedDataTable.Rows[0][0]}).";
                    }
                }
            }
            Trace.TraceInformation(traceText);
        }
    }

    [Conditional("TRACE")]
    public static void TraceSql(IDbCommand cmd, bool before, DataTable associatedDataTable)
    {
        if (WantTrace)
        {
            // The command is written in the calcUniqueKey form, so the trace shows its parameter
            // values next to the SQL.
            string sql = calcUniqueKey(cmd?.CommandText, cmd?.Parameters);
            TraceSql(sql, before, associatedDataTable);
        }
    }

    [Conditional("TRACE")]
    public static void TraceSql(string additionalText, IDbCommand cmd, bool before, DataTable associatedDataTable)
    {
        if (WantTrace)
        {
            string sql = calcUniqueKey(cmd.CommandText, cmd.Parameters);
            TraceSql(additionalText, sql, before, associatedDataTable);
        }
    }

    [Conditional("TRACE")]
    private static void TraceSqlError(string sql, Exception x)
    {
        TraceSqlError("Error executing the SQL query", sql, x);
    }

    [Conditional("TRACE")]
    public static void TraceSqlError(string additionalText, string sql, Exception x)
    {
        // Unlike the trace of successful statements, errors are written without checking
        // WantTrace, whenever TRACE is defined.
        Trace.TraceError($"SQL: {additionalText} '{sql}'. {DumpBuilder.Dump(x, true)}");
    }

    [Conditional("TRACE")]
    public static void TraceSqlError(IDbCommand cmd, Exception x)
    {
        string sql;
        if (cmd == null)
        {
            // A null command still produces an error entry, with "(null)" in place of the SQL.
            sql = "(null)";
        }
        else
        {
            sql = calcUniqueKey(cmd.CommandText, cmd.Parameters);
        }
        TraceSqlError(sql, x);
    }

    [Conditional("TRACE")]
    public static void TraceSqlError(string additionalText, IDbCommand cmd, Exception x)
    {
        string sql;
        if (cmd == null)
        {
            sql = "(null)";
        }
        else
        {
            sql = calcUniqueKey(cmd.CommandText, cmd.Parameters);
        }
        TraceSqlError(additionalText, sql, x);
    }

    /// <summary>
    /// The key is the SHA-256 of "sql-startIndex-maxCount" in UTF-8, written as 64 upper-case hex
    /// characters. For example, "SELECT 1" with 0 and 1 hashes the text "SELECT 1-0-1". A -1 stands
    /// for "not limited", so paged and unpaged runs of the same SQL get different cache entries.
    /// </summary>
    private static string computeKey(string sql, int startIndex, int maxCount)
    {
        StringBuilder sb = new StringBuilder();
        sb.Append(sql);
        sb.Append("-");
        sb.Append(startIndex);
        sb.Append("-");
        sb.Append(maxCount);
        return Convert.ToHexString(System.Security.Cryptography.SHA256.HashData(Encoding.UTF8.GetBytes(sb.ToString())));
    }

    private static string calcUniqueKey(string sql, IEnumerable parameters)
    {
        sql = $"EXECUTE [{(sql ?? "(null)")}]{Environment.NewLine}";
        if (parameters != null)
        {
            foreach (IDbDataParameter par in parameters)
            {
                if (par != null)
                {
                    // Integer-like and boolean types are quoted only when the parameter is a
                    // SqlParameter. Other providers show them unquoted unless they fall under the
                    // string and Guid types listed below.
                    bool wantSingleQuotes = ((par is Microsoft.Data.SqlClient.SqlParameter) &&
                                             (
                                                 (par.DbType == DbType.SByte) ||
                                                 (par.DbType == DbType.Boolean) ||
                                                 (par.DbType == DbType.AnsiStringFixedLength) ||
                                                 (par.DbType == DbType.Int16) ||
                                                 (par.DbType == DbType.Int64) ||
                                                 (par.DbType == DbType.UInt16) ||
                                                 (par.DbType == DbType.Int32)
                                                 )
                                            );
                    bool wantQuotes = wantSingleQuotes ||
                                      (
                                        (par.DbType == DbType.AnsiString) ||
                                        (par.DbType == DbType.Guid) ||
                                        (par.DbType == DbType.String) ||
                                        (par.DbType == DbType.AnsiStringFixedLength) ||
                                        (par.DbType == DbType.StringFixedLength)
                                      );
                    // A quoted value is never null, because it is the formatted string. So a null
                    // value of a quoted type shows as '' rather than (NULL). Only unquoted null or
                    // DBNull values become "(NULL)".
                    object parameterValue;
                    if (wantQuotes)
                    {
                        parameterValue = $"'{par.Value}'";
                    }
                    else
                    {
                        parameterValue = par.Value;
                    }
                    if ((parameterValue == null) || (parameterValue == DBNull.Value))
                    {
                        parameterValue = "(NULL)";
                    }
                    // Every parameter line ends with a comma and a line break. The trims that
                    // follow remove the final line break, then the last comma, then any whitespace
                    // left over.
                    sql += string.Format("    {0} = {1}," + Environment.NewLine, par.ParameterName, parameterValue);
                }
            }
        }
        // Trimming first removes the trailing line break, so that the comma is at the very end
        // when Trim(',') runs.
        sql = sql.Trim();
        sql = sql.Trim(',');
        sql = sql.Trim();
        return sql;
    }
    #endregion

    #region Private constants
    private const string QuotePrefix = "[";
    private const string QuoteSuffix = "]";
    #endregion

    #region Private and protected fields and properties
    #region LockObject Property
    /// <summary>
    /// The lock object is public so that outside code can take the same guard and run its work in
    /// order with this querier.
    /// </summary>
    public object LockObject { get; } = new object();
    #endregion

    #region Private Readonly And Static Properties
    /// <summary>
    /// This matches whole words anywhere in the text, ignoring case. So a string literal or a
    /// column named "delete" also counts as a modifying query.
    /// </summary>
    private static readonly Regex RxIsModifyingQuery = new Regex("(\\bUPDATE\\b)|(\\bINSERT\\b)|(\\bDELETE\\b)", RegexOptions.Compiled | RegexOptions.IgnoreCase);
    /// <summary>
    /// Any one of these words anywhere in the text makes the command plain text. Without any of
    /// them, DetectCommandType treats the text as a stored procedure name.
    /// </summary>
    private static readonly Regex RxDetectCommandType = new Regex("(\\bSELECT\\b)|(\\bEXECUTE\\b)|(\\bUPDATE\\b)|(\\bINSERT\\b)|(\\bDELETE\\b)", RegexOptions.Compiled | RegexOptions.IgnoreCase);
    #endregion

    #region Private Static Fields
    private static int _traceCounter;
    #endregion
    #endregion
}
