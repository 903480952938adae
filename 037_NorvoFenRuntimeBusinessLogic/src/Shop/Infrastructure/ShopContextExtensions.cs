using NorvoFen.Data.Caching;
using NorvoFen.RuntimeBusinessLogic.Database;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;

/// <summary>The shop of a loaded website project.</summary>
public static class ShopContextExtensions
{
    public static ShopContext CreateShopContext(this WebProject project) => new(project);

    /// <summary>
    /// Makes sure the shop's tables are there before the first access to them: a project created
    /// before the shop tables joined the schema gets the missing ones (the shop block of
    /// Schema.sql), once per loaded project.
    /// </summary>
    public static void EnsureShopConnectionPoolGuard(this WebProject project)
    {
        if (project == null) throw new ArgumentNullException(nameof(project));
        var querier = project.DataQuerier ?? throw new InvalidOperationException("Das Webprojekt ist nicht geladen.");
        var guard = project.AreaState(() => new ShopConnectionPoolGuard(project));
        if (guard.Checked) return;

        lock (guard)
        {
            if (guard.Checked) return;
            foreach (var statement in ProjectDatabaseSchema.GetStatements())
            {
                var match = System.Text.RegularExpressions.Regex.Match(statement, @"^CREATE TABLE \[(Shop\w*)\]");
                if (!match.Success) continue;
                var table = match.Groups[1].Value;
                if (tableExists(querier, table)) continue;
                project.CheckThrowCanStoreSettings();
                querier.ExecuteNonQuery(statement, new DataCacheInformation(table));
            }

            guard.Checked = true;
        }
    }

    private static bool tableExists(NorvoFen.Data.Abstract.IDataQuerier querier, string table)
    {
        try
        {
            querier.ExecuteValue($"SELECT COUNT(*) FROM [{table}] WHERE 1 = 0");
            return true;
        }
        catch (Exception)
        {
            return false;
        }
    }
}
