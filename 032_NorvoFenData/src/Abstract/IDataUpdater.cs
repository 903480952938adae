#nullable enable
using System;
using System.Data;
using NorvoFen.Data.Caching;
using NorvoFen.Data.Common;

namespace NorvoFen.Data.Abstract
{
  /// <summary>
  /// Disposable, so dispose every updater IDataQuerier.CreateUpdater returns. Open fills Rows,
  /// AddNewRow or CheckGetOrAddNewRow add rows, and Update writes the changes back.
  /// </summary>
  public interface IDataUpdater : IDisposable
  {
    /// <summary>
    /// Specifies the maximum size of the DataAdapters Update Batch size.
    /// This speeds up performance significantly; for a large number of
    /// database changes.
    /// </summary>
    Int32 UpdateBatchSize { get; set; }

    /// <summary>
    /// Returns the internal DataRowCollection that contains all the
    /// updatable rows. You can browse this collection, but you can't
    /// change it because the DataUpdater's internal management logic
    /// relies on exact matches of this collection against the DataTable's
    /// current status (DataTable.GetChanges(), etc...)
    /// </summary>
    DataRowCollection Rows { get; }

    /// <summary>
    /// Retrieves the current data set using the query specified. This method will overwite any existing tables with the same name. 
    /// </summary>
    /// <param name="query"></param>
    void Open(string query);

    /// <summary>
    /// Retrieves the current data set using the query specified. This method will overwite any existing tables with the same name.
    /// Allows passing in parameters. 
    /// </summary>
    /// <param name="sql"></param>
    /// <param name="parameters"></param>
    void Open(string sql, IDataParameterCollection parameters);

    /// <summary>
    /// Retrieves the current data set using the query specified. This method will overwite any existing tables with the same name.
    /// Allows passing in parameters and also has the option of checking the internal memory cache before having to fetch data from the database. There is a lower level static cache that is checked if the memory manager check has to be skipped.
    /// </summary>
    /// <param name="cacheInformation"></param>
    /// <param name="sql"></param>
    /// <param name="parameters"></param>
    void Open(DataCacheInformation cacheInformation, string sql, IDataParameterCollection parameters);

    /// <summary>
    /// Retrieves the current data set using the query specified. This method will overwite any existing tables with the same name.
    /// Allows passing in parameters and also has the option of checking the internal memory cache before having to fetch data from the database. There is a lower level static cache that is checked if the memory manager check has to be skipped.
    /// </summary>
    /// <param name="cacheInformation"></param>
    /// <param name="sql"></param>
    void Open(DataCacheInformation cacheInformation, string sql);

    /// <summary>
    /// Creates a new DataRow to be added to the database.
    /// </summary>
    /// <returns></returns>
    DataRow AddNewRow();

    /// <summary>
    /// Goes through the rows collection and gets the first row. If there are no rows, it creates a new row, adds it and returns it. 
    /// </summary>
    /// <returns></returns>
    DataRow CheckGetOrAddNewRow();

    /// <summary>
    /// Updates the database.
    /// </summary>
    /// <param name="identityControl"></param>
    /// <returns></returns>
    int Update(IdentityControl identityControl);

    /// <summary>
    /// Updates the database.
    /// This can optionally return the newly inserted id.
    /// Pass in an ID = 0 to get the new ID returned. Pass in -1 and no ID is returned
    /// </summary>
    /// <param name="id"></param>
    /// <param name="hintTableName"></param>
    void Update(ref int id, string hintTableName);
  }
}
