using System;
using System.Data;
using System.Data.Common;
using NorvoFen.Data.Abstract;
using NorvoFen.Data.Caching;
using NorvoFen.Data.Common;
using IDataParameterCollection = NorvoFen.Data.Abstract.IDataParameterCollection;

namespace NorvoFen.Data.Base;

/// <summary>
/// The generic part of an updater: the derived class opens the query into DataSet through its
/// provider's adapter and command builder; this class holds the connection and the querier's lock
/// until disposal, hands out the rows, and writes the changes back through the adapter.
/// </summary>
public abstract class BaseUpdater<TCommand, TConnection, TDataAdapter, TParameter> : IDataUpdater
    where TCommand : DbCommand, new()
    where TConnection : DbConnection, new()
    where TDataAdapter : DbDataAdapter, new()
    where TParameter : DbParameter, new()
{
    private DataLockGuard? _guard;
    private bool _mustCloseConnection;
    private DataCacheInformation? _cacheInformation;

    protected BaseUpdater(IDataQuerier? associatedQuerier)
    {
        AssociatedQuerier = associatedQuerier;
        ConnectionString = associatedQuerier?.ConnectionString;
    }

    protected IDataQuerier? AssociatedQuerier { get; }

    protected SmartConnectionString? ConnectionString { get; set; }

    protected TConnection? Connection { get; private set; }

    protected TCommand? Command { get; set; }

    protected TDataAdapter? DataAdapter { get; set; }

    protected DbCommandBuilder? CommandBuilder { get; set; }

    protected DataSet? DataSet { get; set; }

    /// <summary>
    /// Set by the derived class's RowUpdated handler for every inserted row.
    /// </summary>
    protected int LastIdentityValue { get; set; }

    public int UpdateBatchSize { get; set; } = 1;

    public DataRowCollection Rows => GetTable(null).Rows;

    public abstract void Open(string query);

    public abstract void Open(string sql, IDataParameterCollection parameters);

    public abstract void Open(DataCacheInformation cacheInformation, string sql, IDataParameterCollection parameters);

    public abstract void Open(DataCacheInformation cacheInformation, string sql);

    public DataRow AddNewRow()
    {
        var table = GetTable(null);
        var row = table.NewRow();
        table.Rows.Add(row);
        return row;
    }

    public DataRow CheckGetOrAddNewRow()
    {
        var rows = Rows;
        return rows.Count > 0 ? rows[0] : AddNewRow();
    }

    /// <summary>
    /// With Get, returns the identity of the last inserted row (0 when none); with DontGet, the
    /// number of rows written.
    /// </summary>
    public int Update(IdentityControl identityControl)
    {
        return update(identityControl, null);
    }

    /// <summary>
    /// An id of 0 asks for the new identity, which is written back to id; any other id (e.g. -1)
    /// leaves it as it is.
    /// </summary>
    public void Update(ref int id, string hintTableName)
    {
        if (id == 0)
        {
            id = update(IdentityControl.Get, hintTableName);
        }
        else
        {
            update(IdentityControl.DontGet, hintTableName);
        }
    }

    private int update(IdentityControl identityControl, string? hintTableName)
    {
        var table = GetTable(hintTableName);
        var adapter = DataAdapter ?? throw new InvalidOperationException("Open must be called before Update.");
        var pendingRows = table.GetChanges()?.Rows.Count ?? 0;

        using var scope = DataTelemetry.TrackUpdate(
            Command?.CommandText,
            null,
            table,
            _cacheInformation?.RelatedObjectNames,
            identityControl,
            Command?.Parameters.Count ?? 0,
            pendingRows);

        try
        {
            OnBeforeUpdate();

            // Identities are read per inserted row, so they need one statement per row.
            adapter.UpdateBatchSize = identityControl == IdentityControl.Get ? 1 : UpdateBatchSize;
            AssociatedQuerier?.CheckSetCommandTimeout(adapter.InsertCommand);
            AssociatedQuerier?.CheckSetCommandTimeout(adapter.UpdateCommand);
            AssociatedQuerier?.CheckSetCommandTimeout(adapter.DeleteCommand);

            LastIdentityValue = 0;
            TraceSql(Command, true, table);
            var affectedRows = adapter.Update(table);
            TraceSql(Command, false, table);
            scope.SetRowsAffected(affectedRows);

            if (affectedRows > 0)
            {
                AssociatedQuerier?.InvalidateData(_cacheInformation);
                (AssociatedQuerier as BaseQuerier<TCommand, TConnection, TDataAdapter, TParameter>)?.NotifyDatabaseDataModified(new DataModifiedEventArgs(Command?.CommandText));
            }

            return identityControl == IdentityControl.Get ? LastIdentityValue : affectedRows;
        }
        catch (Exception ex)
        {
            scope.MarkFailure(ex);
            TraceSqlError(Command, ex);
            throw;
        }
    }

    /// <summary>
    /// Called right before the adapter writes the changes; the SQL Server updater installs its own
    /// insert, update and delete commands here.
    /// </summary>
    protected virtual void OnBeforeUpdate()
    {
    }

    protected void Initialize(DataCacheInformation? cacheInformation)
    {
        _cacheInformation = cacheInformation;
    }

    /// <summary>
    /// Takes over the connection and the lock guard of an Open; a connection opened by the updater
    /// itself (mustCloseConnection) is closed on disposal, an external one stays open.
    /// </summary>
    protected void AssignNewConnection(DataLockGuard guard, DbConnection? connection, bool mustCloseConnection)
    {
        releaseConnection();

        _guard = guard;
        Connection = (TConnection?)connection;
        _mustCloseConnection = mustCloseConnection;
    }

    protected string ReplaceQueryPlaceholders(string sql)
    {
        return AssociatedQuerier?.ReplaceQueryPlaceholders(sql) ?? sql;
    }

    /// <summary>
    /// Bracket quoting as in the querier's SQL, and a WHERE on the key columns only, so that
    /// memo and image columns never have to be compared.
    /// </summary>
    protected void ApplySettingsToCommandBuilder()
    {
        if (CommandBuilder == null)
        {
            return;
        }

        CommandBuilder.QuotePrefix = "[";
        CommandBuilder.QuoteSuffix = "]";
        CommandBuilder.ConflictOption = ConflictOption.OverwriteChanges;
        CommandBuilder.SetAllValues = false;

        AssociatedQuerier?.CheckSetCommandTimeout(Command);
    }

    protected static DataTable? GetTableFromDataSet(DataSet? dataSet)
    {
        return dataSet != null && dataSet.Tables.Count > 0 ? dataSet.Tables[0] : null;
    }

    protected static CommandType DetectCommandType(string commandText)
    {
        return BaseQuerier<TCommand, TConnection, TDataAdapter, TParameter>.DetectCommandType(commandText);
    }

    protected static void TraceSql(IDbCommand? cmd, bool before, DataTable? associatedDataTable)
    {
        BaseQuerier<TCommand, TConnection, TDataAdapter, TParameter>.TraceSql(cmd, before, associatedDataTable);
    }

    protected static void TraceSqlError(IDbCommand? cmd, Exception x)
    {
        BaseQuerier<TCommand, TConnection, TDataAdapter, TParameter>.TraceSqlError(cmd, x);
    }

    private DataTable GetTable(string? hintTableName)
    {
        var dataSet = DataSet ?? throw new InvalidOperationException("Open must be called before the rows are used.");
        if (!string.IsNullOrEmpty(hintTableName) && dataSet.Tables.Contains(hintTableName))
        {
            return dataSet.Tables[hintTableName]!;
        }

        return GetTableFromDataSet(dataSet) ?? throw new InvalidOperationException("The query returned no table.");
    }

    private void releaseConnection()
    {
        if (_mustCloseConnection)
        {
            Connection?.Dispose();
        }

        Connection = null;
        _mustCloseConnection = false;

        _guard?.Dispose();
        _guard = null;
    }

    public void Dispose()
    {
        CommandBuilder?.Dispose();
        CommandBuilder = null;
        DataAdapter?.Dispose();
        DataAdapter = null;
        Command?.Dispose();
        Command = null;
        DataSet?.Dispose();
        DataSet = null;

        releaseConnection();
        GC.SuppressFinalize(this);
    }
}
