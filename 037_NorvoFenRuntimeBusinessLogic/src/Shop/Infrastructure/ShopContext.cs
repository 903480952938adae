using System.Collections.Concurrent;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;

/// <summary>
/// The shop of one loaded website project, as the shop's controllers reach it: the project
/// (whose database holds the shop tables) and a cache of the rows read, which each write to a
/// table drops (and callers drop with <c>InMemCache.Clear()</c> after changes made elsewhere).
/// </summary>
public sealed class ShopContext
{
    public ShopContext(WebProject project)
    {
        Project = project ?? throw new ArgumentNullException(nameof(project));
    }

    public WebProject Project { get; }

    /// <summary>The rows read per shop table (key: table name).</summary>
    public ConcurrentDictionary<string, object> InMemCache { get; } = new(StringComparer.OrdinalIgnoreCase);

    internal ShopStorage Storage => new(this);
}
