using System.Collections.Concurrent;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;

/// <summary>
/// The shop of one loaded website project, as the shop's controllers reach it: the project
/// (whose database holds the shop tables) and the cache of the rows read, which each write to a
/// table drops (and callers drop with <c>InMemCache.Clear()</c> after changes made elsewhere).
/// </summary>
public sealed partial class ShopContext
{
    public ShopContext(WebProject project)
    {
        Project = project ?? throw new ArgumentNullException(nameof(project));
    }

    public WebProject Project { get; }

    /// <summary>
    /// The rows read per shop table (key: table name), shared by all shop contexts of the loaded
    /// project, so that a write through one is seen by the others.
    /// </summary>
    public ShopRowCache InMemCache => Project.AreaState(() => new ShopRowCache());

    internal ShopStorage Storage => new(this);
}

/// <summary>The shop rows read per table of a loaded project; dropped with the project's in-memory cache.</summary>
public sealed class ShopRowCache : ConcurrentDictionary<string, object>, IWebProjectAreaCache
{
    public ShopRowCache() : base(StringComparer.OrdinalIgnoreCase)
    {
    }

    public void ClearCache() => Clear();
}
