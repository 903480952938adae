using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace NorvoFen.RuntimeBusinessLogic.Shop.Export.Full;

/// <summary>
/// Writes all of the shop's local data into a folder: one file per shop table
/// (<c>&lt;table&gt;.json</c>, its rows as { "ID", "ParentID", "Data" }), as the tables hold them.
/// </summary>
public static class ShopLocalFullDataExportController
{
    public static void Export(ShopLocalFullDataExportInformation information)
    {
        if (information?.Project == null) throw new ArgumentNullException(nameof(information));
        if (information.DestinationFolderPath == null) throw new ArgumentException("Der Zielordner fehlt.", nameof(information));

        var storage = information.Project.CreateShopContext().Storage;
        information.DestinationFolderPath.Create();
        foreach (var table in Controllers.Primary.ShopTables.All)
        {
            information.Cancelable?.CheckThrowCancel();
            var rows = new JArray(storage.ReadRows(table).Select(r => new JObject
            {
                ["ID"] = r.ID,
                ["ParentID"] = r.ParentID,
                ["Data"] = JToken.Parse(r.Data),
            }));
            File.WriteAllText(Path.Combine(information.DestinationFolderPath.FullName, table + ".json"), rows.ToString(Formatting.Indented));
        }
    }
}
