using System.Data;
using NorvoFen.Data.Abstract;
using NorvoFen.Data.Caching;
using Newtonsoft.Json;

namespace NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;

/// <summary>
/// Reads and writes shop objects in their tables of the project database ([ID], [ParentID],
/// [Data]: the object's values as JSON; see the shop block of Schema.sql). The rows of a table
/// are kept in the context's InMemCache until the table is written.
/// </summary>
internal sealed class ShopStorage
{
    private static readonly JsonSerializerSettings JsonSettings = new()
    {
        NullValueHandling = NullValueHandling.Ignore,
        ObjectCreationHandling = ObjectCreationHandling.Replace,
    };

    private readonly ShopContext _context;

    public ShopStorage(ShopContext context)
    {
        _context = context;
    }

    private IDataQuerier querier
    {
        get
        {
            _context.Project.EnsureShopConnectionPoolGuard();
            return _context.Project.DataQuerier ?? throw new InvalidOperationException("Das Webprojekt ist nicht geladen.");
        }
    }

    internal sealed record Row(int ID, int ParentID, string Data);

    private IReadOnlyList<Row> rows(string table)
    {
        if (_context.InMemCache.TryGetValue(table, out var cached)) return (IReadOnlyList<Row>)cached;

        var result = querier.ExecuteTable($"SELECT [ID], [ParentID], [Data] FROM [{table}] ORDER BY [ID]", new DataCacheInformation(table));
        var list = result.Rows.Cast<DataRow>()
            .Select(r => new Row(Convert.ToInt32(r["ID"]), Convert.ToInt32(r["ParentID"]), r["Data"] == DBNull.Value ? "{}" : Convert.ToString(r["Data"])!))
            .ToList();
        _context.InMemCache[table] = list;
        return list;
    }

    private static T materialize<T>(Row row) where T : class, IShopEntity
    {
        var item = JsonConvert.DeserializeObject<T>(row.Data, JsonSettings)!;
        item.Id = row.ID;
        return item;
    }

    public List<T> ReadAll<T>(string table) where T : class, IShopEntity =>
        rows(table).Select(materialize<T>).ToList();

    public List<T> ReadByParent<T>(string table, int parentId) where T : class, IShopEntity =>
        rows(table).Where(r => r.ParentID == parentId).Select(materialize<T>).ToList();

    public T? Read<T>(string table, int id) where T : class, IShopEntity
    {
        var row = rows(table).FirstOrDefault(r => r.ID == id);
        return row == null ? null : materialize<T>(row);
    }

    public IReadOnlyList<Row> ReadRows(string table) => rows(table);

    public int Count(string table) => rows(table).Count;

    public bool Exists(string table, int id) => rows(table).Any(r => r.ID == id);

    /// <summary>Inserts the object when it has no ID yet, else updates its row; sets its ID.</summary>
    public void Store<T>(string table, T item, int parentId) where T : class, IShopEntity
    {
        _context.Project.CheckThrowCanStoreContent();
        var q = querier;
        var data = JsonConvert.SerializeObject(item, JsonSettings);
        var cacheInformation = new DataCacheInformation(table);
        using (var updater = q.CreateUpdater())
        {
            DataRow row;
            if ((item.Id ?? 0) <= 0)
            {
                updater.Open(cacheInformation, $"SELECT * FROM [{table}] WHERE 1 = 0");
                row = updater.AddNewRow();
            }
            else
            {
                updater.Open(cacheInformation, $"SELECT * FROM [{table}] WHERE [ID] = @ID",
                    q.CreateParameterCollection(q.CreateParameter("@ID", item.Id!.Value)));
                if (updater.Rows.Count <= 0)
                {
                    throw new InvalidOperationException($"Das Shop-Objekt mit ID {item.Id} besteht nicht mehr in „{table}“.");
                }

                row = updater.Rows[0];
            }

            row["ParentID"] = parentId;
            row["Data"] = data;
            var id = item.Id ?? 0;
            updater.Update(ref id, table);
            item.Id = id;
        }

        q.InvalidateData(cacheInformation);
        _context.InMemCache.TryRemove(table, out _);
    }

    public void Delete(string table, int id)
    {
        _context.Project.CheckThrowCanStoreContent();
        var q = querier;
        q.ExecuteNonQuery($"DELETE FROM [{table}] WHERE [ID] = @ID",
            q.CreateParameterCollection(q.CreateParameter("@ID", id)), new DataCacheInformation(table));
        _context.InMemCache.TryRemove(table, out _);
    }

    public void DeleteByParent(string table, int parentId)
    {
        _context.Project.CheckThrowCanStoreContent();
        var q = querier;
        q.ExecuteNonQuery($"DELETE FROM [{table}] WHERE [ParentID] = @ParentID",
            q.CreateParameterCollection(q.CreateParameter("@ParentID", parentId)), new DataCacheInformation(table));
        _context.InMemCache.TryRemove(table, out _);
    }

    /// <summary>Runs the steps under the database's lock, so no other writer comes between them.</summary>
    public void WrapInTransaction(Action action)
    {
        lock (querier.LockObject) action();
    }
}
