using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;

namespace NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;

/// <summary>
/// Reading, storing and deleting one kind of shop object in its table. Store is the GUI's way,
/// StoreForAutomation the automation server's; both check the object first (<see cref="Validate"/>).
/// </summary>
public abstract class ShopControllerBase<T> where T : class, IShopEntity
{
    protected ShopControllerBase(ShopContext context)
    {
        Context = context ?? throw new ArgumentNullException(nameof(context));
    }

    public ShopContext Context { get; }

    internal ShopStorage Storage => Context.Storage;

    protected abstract string TableName { get; }

    /// <summary>The object the row belongs to (its [ParentID]); 0 for none.</summary>
    protected virtual int GetParentId(T item) => 0;

    /// <summary>Throws when the object may not be stored as it is.</summary>
    protected virtual void Validate(T item)
    {
    }

    /// <summary>Fills what an object read from its row gets from other tables.</summary>
    protected virtual T Complete(T item) => item;

    /// <summary>Removes the rows that hang on the object before it is deleted.</summary>
    protected virtual void OnDeleting(T item)
    {
    }

    /// <summary>All objects; <paramref name="readCache"/> false reads the table again (null: as true).</summary>
    public T[] GetAll(bool? readCache = true)
    {
        if (readCache == false) Context.InMemCache.TryRemove(TableName, out _);
        return Storage.ReadAll<T>(TableName).Select(Complete).ToArray();
    }

    public T? GetById(int id) => id <= 0 ? null : Storage.Read<T>(TableName, id) is { } item ? Complete(item) : null;

    public void Store(T item)
    {
        if (item == null) throw new ArgumentNullException(nameof(item));
        Validate(item);
        Storage.Store(TableName, item, GetParentId(item));
    }

    public void StoreForAutomation(T item) => Store(item);

    public void Delete(T item) => delete(item);

    /// <summary>Deletes the object; the editors hand over their cancel token, which a single delete does not need.</summary>
    public virtual void Delete(T item, object? cancelable) => delete(item);

    public void DeleteForAutomation(T item) => delete(item);

    private void delete(T item)
    {
        if (item == null) throw new ArgumentNullException(nameof(item));
        if ((item.Id ?? 0) <= 0) return;
        WrapInTransaction(() =>
        {
            OnDeleting(item);
            Storage.Delete(TableName, item.Id!.Value);
        });
    }

    /// <summary>Runs the steps of one change together, so that no other writer comes between them.</summary>
    public void WrapInTransaction(Action action) => Storage.WrapInTransaction(action);

    internal static int Normalize(int? id) => id is > 0 ? id.Value : 0;
}
