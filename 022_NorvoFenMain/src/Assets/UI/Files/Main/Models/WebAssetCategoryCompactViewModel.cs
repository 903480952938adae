/*
 * A compact category row with an id, a parent id and a display name, as held in the model's
 * TreeDataSource.
 */
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets;

namespace NorvoFen.Main.Assets.UI.Files.Main.Models;

public sealed class WebAssetCategoryCompactViewModel
{
    public int Id { get; set; }
    
    public int ParentId { get; set; }
    
    public string Name { get; set; }
}
