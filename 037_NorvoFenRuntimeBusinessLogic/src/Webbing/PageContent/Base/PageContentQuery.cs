using System.Data;
using NorvoFen.Data.Caching;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Base;

/// <summary>Reads rows of one content or asset table into objects, with parameters.</summary>
internal static class PageContentQuery
{
    public static List<T> Read<T>(WebProject project, string tableName, string? where, Func<T> factory, params (string name, object value)[] parameters)
        where T : WebObjectBase
    {
        var querier = project.DataQuerier ?? throw new InvalidOperationException("Das Webprojekt ist nicht geladen.");
        var sql = $"SELECT * FROM [{tableName}]" + (string.IsNullOrEmpty(where) ? string.Empty : " WHERE " + where) +
                  " ORDER BY [OrderPosition], [ID]";
        var cache = new DataCacheInformation(tableName);
        var table = parameters.Length == 0
            ? querier.ExecuteTable(sql, cache)
            : querier.ExecuteTable(sql, querier.CreateParameterCollection(parameters.Select(p => querier.CreateParameter(p.name, p.value)).ToArray()), cache);

        var result = new List<T>(table.Rows.Count);
        foreach (DataRow row in table.Rows)
        {
            var item = factory();
            item.LoadFrom(row);
            result.Add(item);
        }

        return result;
    }

    public static T? ReadByID<T>(WebProject project, string tableName, int id, Func<T> factory) where T : WebObjectBase =>
        id <= 0 ? null : Read(project, tableName, "[ID] = @ID", factory, ("@ID", id)).FirstOrDefault();

    public static int Count(WebProject project, string tableName, string where, params (string name, object value)[] parameters)
    {
        var querier = project.DataQuerier ?? throw new InvalidOperationException("Das Webprojekt ist nicht geladen.");
        return Convert.ToInt32(querier.ExecuteValue($"SELECT COUNT(*) FROM [{tableName}] WHERE {where}",
            querier.CreateParameterCollection(parameters.Select(p => querier.CreateParameter(p.name, p.value)).ToArray()),
            new DataCacheInformation(tableName)));
    }
}
