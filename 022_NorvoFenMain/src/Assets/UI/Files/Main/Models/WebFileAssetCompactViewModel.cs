/*
 * A compact file row for display: ids, category, name, and raw size and change time, each of the
 * last two paired with a preformatted string.
 */
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Files;
using NorvoFen.Main.Properties;
using ZetaShortPaths;

namespace NorvoFen.Main.Assets.UI.Files.Main.Models;

public sealed class WebFileAssetCompactViewModel
{
    public int Id { get; set; }
    
    public string ObjectId { get; set; }
    
    public int CategoryId { get; set; }
    
    public string Name { get; set; }
    
    public long Size { get; set; }
    
    public string SizeFormatted { get; set; }
    
    public DateTime Modified { get; set; }
    
    public string ModifiedFormatted { get; set; }
}
