using System.Drawing;
using System.Globalization;
using Newtonsoft.Json.Linq;
using NorvoFen.RuntimeBusinessLogic.Layouts.Configuration;
using NorvoFen.RuntimeBusinessLogic.Layouts.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Logo;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Variants;

/// <summary>
/// What the layout editor needs of a variant: its colour in the lists ("guiColor", "#rrggbb"), the folder name
/// it is to be saved under ("alternativeFolderName"), its files' folder (images/), its preview picture
/// (preview-large.png) and the notice that values changed.
/// </summary>
public sealed partial class LayoutVariant
{
    public const string PreviewLargeImageFileName = @"preview-large.png";

    /// <summary>Raised by <see cref="NotifyValueChanged"/> with the items whose values changed.</summary>
    public event EventHandler<IReadOnlyList<LayoutConfigurationItem>>? ValuesChanged;

    public Color GuiColor { get; set; } = Color.White;

    public string? AlternativeFolderName { get; set; }

    /// <summary>Where the variant's own files (images, logo) lie.</summary>
    public DirectoryInfo AssetsFolderPath => new(Path.Combine(BaseFolderPath.FullName, LayoutLogoController.ImagesFolderName));

    public FileInfo GetPreviewLargeImageFilePath() => new(Path.Combine(BaseFolderPath.FullName, PreviewLargeImageFileName));

    /// <summary>The variant now lies in another folder (after it was moved or renamed there).</summary>
    public void ChangeBaseFolderPath(DirectoryInfo folderPath) =>
        BaseFolderPath = folderPath ?? throw new ArgumentNullException(nameof(folderPath));

    public void NotifyValueChanged(IReadOnlyList<LayoutConfigurationItem> items) => ValuesChanged?.Invoke(this, items);

    /// <summary>The colours of the variant's colour items ("#rrggbb" or "#rgb" values), each once, in item order.</summary>
    public Color[] GetUsedColors(Layout? layout) =>
        (layout?.Configuration.Items ?? Array.Empty<LayoutConfigurationItem>())
        .Where(i => i.EditorTypeName.Equals(@"zeta.colorselection", StringComparison.OrdinalIgnoreCase))
        .Select(i => ParseHtmlColor(GetValue(new LayoutVariantGetValueInfo { ItemUniqueID = i.UniqueID, Layout = layout }).Value))
        .Where(c => c != null)
        .Select(c => c!.Value)
        .Distinct()
        .ToArray();

    /// <summary>"#rrggbb", "#rgb" or "#aarrggbb"; null for anything else.</summary>
    public static Color? ParseHtmlColor(string? text)
    {
        var hex = text?.Trim().TrimStart('#');
        if (hex == null || !int.TryParse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var v)) return null;
        return hex.Length switch
        {
            3 => Color.FromArgb(17 * ((v >> 8) & 0xF), 17 * ((v >> 4) & 0xF), 17 * (v & 0xF)),
            6 => Color.FromArgb(255, Color.FromArgb(v)),
            8 => Color.FromArgb(v),
            _ => null,
        };
    }

    private void loadEditing(JObject json)
    {
        GuiColor = ParseHtmlColor((string?)json["guiColor"]) ?? Color.White;
        AlternativeFolderName = (string?)json["alternativeFolderName"];
    }

    private void storeEditing(JObject json)
    {
        json["guiColor"] = $"#{GuiColor.R:x2}{GuiColor.G:x2}{GuiColor.B:x2}";
        json["alternativeFolderName"] = AlternativeFolderName;
    }
}

public sealed partial class LayoutVariant
{
    /// <summary>The variant's image an item's value names; null when the variant doesn't have it.</summary>
    public Stocks.LayoutStockImage? GetStockImageByRelativeFilePath(string? relativeFilePath) =>
        Stocks.LayoutStockImage.FromFolder(AssetsFolderPath, relativeFilePath);
}
