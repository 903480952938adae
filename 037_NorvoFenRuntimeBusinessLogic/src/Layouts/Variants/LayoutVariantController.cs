using NorvoFen.RuntimeBusinessLogic.Layouts.Core;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Variants;

/// <summary>Operations on the variants of a layout.</summary>
public static partial class LayoutVariantController
{
    /// <summary>
    /// Copies a variant the user may not change into a new automatic variant in the given folder
    /// (the project's "layouts" folder) and returns the copy's folder. Load the variant from there
    /// and point the project's settings at it.
    /// </summary>
    public static DirectoryInfo RecordAutomaticVariant(Layout layout, LayoutVariant variant, DirectoryInfo parentFolderPath)
    {
        if (layout == null) throw new ArgumentNullException(nameof(layout));
        if (variant == null) throw new ArgumentNullException(nameof(variant));
        if (parentFolderPath == null) throw new ArgumentNullException(nameof(parentFolderPath));

        var target = new DirectoryInfo(Path.Combine(parentFolderPath.FullName, GetAutomaticVariantName(layout, variant, parentFolderPath)));

        copyFolder(variant.BaseFolderPath, target);

        var copy = new LayoutVariant(target);
        foreach (var value in variant.Values)
        {
            var copied = copy.GetValue(new LayoutVariantGetValueInfo { ItemUniqueID = value.ItemUniqueID });
            copied.Value = value.Value;
            copied.ManuallyModified = value.ManuallyModified;
        }

        copy.IsAutomatic = true;
        copy.IsProtected = false;
        copy.LayoutFolderName = layout.FolderNameIntelligent;
        copy.Store();
        return target;
    }

    /// <summary>The folder name <see cref="RecordAutomaticVariant"/> gives the copy: "&lt;layout&gt;-&lt;variant&gt;-auto", "-2" ... when taken.</summary>
    public static string GetAutomaticVariantName(Layout layout, LayoutVariant variant, DirectoryInfo parentFolderPath)
    {
        var baseName = $"{layout.FolderNameIntelligent}-{variant.FolderNameIntelligent}-auto";
        var name = baseName;
        for (var index = 2; Directory.Exists(Path.Combine(parentFolderPath.FullName, name)); index++)
        {
            name = $"{baseName}-{index}";
        }

        return name;
    }

    private static void copyFolder(DirectoryInfo source, DirectoryInfo target)
    {
        target.Create();
        if (!source.Exists) return;
        foreach (var file in source.GetFiles()) file.CopyTo(Path.Combine(target.FullName, file.Name), true);
        foreach (var folder in source.GetDirectories()) copyFolder(folder, new DirectoryInfo(Path.Combine(target.FullName, folder.Name)));
    }
}
