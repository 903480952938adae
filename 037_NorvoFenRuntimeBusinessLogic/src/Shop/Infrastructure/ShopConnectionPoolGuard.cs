using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;

/// <summary>
/// The shop's hold on the database of a loaded project (<see cref="ShopContextExtensions.EnsureShopConnectionPoolGuard"/>):
/// whether its tables were checked, and the rows read (<see cref="ShopContext.InMemCache"/>). <see cref="CloseAll"/> lets go
/// of it in every loaded project before the shop's database is replaced, so that the next access checks and reads anew.
/// </summary>
public sealed class ShopConnectionPoolGuard
{
    private static readonly List<WeakReference<ShopConnectionPoolGuard>> _all = new();
    private readonly WebProject _project;

    internal ShopConnectionPoolGuard(WebProject project)
    {
        _project = project;
        lock (_all)
        {
            _all.RemoveAll(reference => !reference.TryGetTarget(out _));
            _all.Add(new WeakReference<ShopConnectionPoolGuard>(this));
        }
    }

    internal volatile bool Checked;

    /// <summary>Forgets the checked tables and drops the rows read of all loaded projects' shops.</summary>
    public static void CloseAll()
    {
        ShopConnectionPoolGuard[] guards;
        lock (_all) guards = _all.Select(reference => reference.TryGetTarget(out var guard) ? guard : null).OfType<ShopConnectionPoolGuard>().ToArray();

        foreach (var guard in guards)
        {
            lock (guard) guard.Checked = false;
            if (guard._project.IsLoaded) guard._project.CreateShopContext().InMemCache.ClearCache();
        }
    }
}
