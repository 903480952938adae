using System.Data;
using NorvoFen.Data.Abstract;
using NorvoFen.Data.Caching;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Base;

/// <summary>
/// An object of a website project that is one row of one table in the project database: read
/// from its row, stored (insert when it has no ID yet, else update) and deleted by ID.
/// </summary>
public abstract class WebObjectBase
{
    public int ID { get; protected set; }

    /// <summary>True as long as the object was never stored.</summary>
    public bool IsNew => ID <= 0;

    /// <summary>The table in the project database that holds the object.</summary>
    protected abstract string TableName { get; }

    protected abstract IDataQuerier Querier { get; }

    /// <summary>Fills the properties from the object's row.</summary>
    protected internal abstract void LoadFrom(DataRow row);

    /// <summary>Writes the properties into the row that is inserted or updated.</summary>
    protected abstract void WriteTo(DataRow row);

    /// <summary>Copies the stored values (not the ID) of another object of the same kind.</summary>
    public abstract void CopyFrom(WebObjectBase other, StoreInformation storeInformation);

    public void CopyFrom(WebObjectBase other) => CopyFrom(other, StoreInformation.All);

    /// <summary>
    /// Checks the values before storing; with <paramref name="throwOnError"/> a broken rule
    /// throws, else the result says whether all rules hold.
    /// </summary>
    public virtual bool Validate(bool throwOnError = true)
    {
        var error = GetValidationError();
        if (error == null) return true;
        if (throwOnError) throw new InvalidOperationException(error);
        return false;
    }

    protected virtual string? GetValidationError() => null;

    /// <summary>Forgets the ID, so that the next Store inserts a new row.</summary>
    public void ResetID() => ID = 0;

    /// <summary>Stores for all output flavours.</summary>
    public void Store() => Store(StoreInformation.All);

    public void Delete() => Delete(StoreInformation.All);

    public virtual void Store(StoreInformation storeInformation)
    {
        Validate(true);
        var cacheInformation = new DataCacheInformation(TableName);
        using (var updater = Querier.CreateUpdater())
        {
            DataRow row;
            if (IsNew)
            {
                updater.Open(cacheInformation, $"SELECT * FROM [{TableName}] WHERE 1 = 0");
                row = updater.AddNewRow();
            }
            else
            {
                updater.Open(cacheInformation, $"SELECT * FROM [{TableName}] WHERE [ID] = @ID",
                    Querier.CreateParameterCollection(Querier.CreateParameter("@ID", ID)));
                if (updater.Rows.Count <= 0)
                {
                    throw new InvalidOperationException($"Das Objekt mit ID {ID} besteht nicht mehr in „{TableName}“.");
                }

                row = updater.Rows[0];
            }

            WriteTo(row);
            var id = ID;
            updater.Update(ref id, TableName);
            ID = id;
        }

        Querier.InvalidateData(cacheInformation);
        OnStored(storeInformation);
    }

    public virtual void Delete(StoreInformation storeInformation)
    {
        if (IsNew) return;
        OnDeleting(storeInformation);
        Querier.ExecuteNonQuery($"DELETE FROM [{TableName}] WHERE [ID] = @ID",
            Querier.CreateParameterCollection(Querier.CreateParameter("@ID", ID)),
            new DataCacheInformation(TableName));
        ID = 0;
    }

    protected virtual void OnStored(StoreInformation storeInformation)
    {
    }

    /// <summary>Runs before the row is deleted: removes the rows that hang on this one.</summary>
    protected virtual void OnDeleting(StoreInformation storeInformation)
    {
    }

    protected static string? GetString(DataRow row, string column) =>
        row.Table.Columns.Contains(column) && row[column] != DBNull.Value ? Convert.ToString(row[column]) : null;

    protected static int GetInt(DataRow row, string column) =>
        row.Table.Columns.Contains(column) && row[column] != DBNull.Value ? Convert.ToInt32(row[column]) : 0;

    protected static bool GetBool(DataRow row, string column) =>
        row.Table.Columns.Contains(column) && row[column] != DBNull.Value && Convert.ToBoolean(row[column]);

    protected static DateTime? GetDate(DataRow row, string column) =>
        row.Table.Columns.Contains(column) && row[column] != DBNull.Value ? Convert.ToDateTime(row[column]) : null;

    protected static object ToDb(object? value) => value ?? DBNull.Value;
}
