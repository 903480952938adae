using System.Drawing;
using NorvoFen.RuntimeBusinessLogic.Layouts.Core;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Variants;

public static partial class LayoutVariantController
{
    /// <summary>
    /// Saves a variant as a new variant named <paramref name="newName"/>: an automatic variant into
    /// <paramref name="automaticVariantFolderPath"/> (the editor's folder of automatic variants), any other
    /// into the layout's <c>variants</c> folder. The folder name is made from the name ("-2" ... when taken);
    /// the copy keeps the values and gets the name, colour (else the source's) and flags. Returns its folder.
    /// </summary>
    public static DirectoryInfo RecordVariant(Layout layout, LayoutVariant variant, string? newName, Color? newColor,
        bool isProtected, bool isAutomatic, DirectoryInfo automaticVariantFolderPath)
    {
        if (layout == null) throw new ArgumentNullException(nameof(layout));
        if (variant == null) throw new ArgumentNullException(nameof(variant));
        if (string.IsNullOrWhiteSpace(newName)) throw new ArgumentException("Der Name der Variante fehlt.", nameof(newName));

        var parent = isAutomatic
            ? automaticVariantFolderPath ?? throw new ArgumentNullException(nameof(automaticVariantFolderPath))
            : new DirectoryInfo(Path.Combine(layout.BaseFolderPath.FullName, Layout.VariantsFolderName));

        var baseName = new string(newName!.Trim().Select(c => Path.GetInvalidFileNameChars().Contains(c) || char.IsWhiteSpace(c) ? '-' : c).ToArray());
        var name = baseName;
        for (var index = 2; Directory.Exists(Path.Combine(parent.FullName, name)); index++)
        {
            name = $"{baseName}-{index}";
        }

        var target = new DirectoryInfo(Path.Combine(parent.FullName, name));
        copyFolder(variant.BaseFolderPath, target);

        var copy = new LayoutVariant(target);
        foreach (var value in variant.Values)
        {
            var copied = copy.GetValue(new LayoutVariantGetValueInfo { ItemUniqueID = value.ItemUniqueID });
            copied.Value = value.Value;
            copied.ManuallyModified = value.ManuallyModified;
        }

        copy.Name = newName.Trim();
        copy.GuiColor = newColor ?? variant.GuiColor;
        copy.IsProtected = isProtected;
        copy.IsAutomatic = isAutomatic;
        copy.LayoutFolderName = layout.FolderNameIntelligent;
        copy.Store();
        return target;
    }
}
