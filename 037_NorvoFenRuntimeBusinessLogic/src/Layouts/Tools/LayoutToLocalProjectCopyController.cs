using NorvoFen.RuntimeBusinessLogic.Layouts.Create;
using NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;
using NorvoFen.RuntimeBusinessLogic.Layouts.Variants;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using Zeta.VoyagerLibrary.Core.Common.IO;
using Layout = NorvoFen.RuntimeBusinessLogic.Layouts.Core.Layout;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Tools;

/// <summary>
/// Copies a layout into the project's own <c>layouts</c> folder (so a developer can change it for this project
/// alone) under a new name; a variant that lies outside the layout (e.g. an automatic variant of the project) is
/// copied into the new layout's variants with it.
/// </summary>
public static class LayoutToLocalProjectCopyController
{
    public static Layout Copy(WebProject webProject, Layout layout, LayoutVariant? variant, string newName, Cancelable? cancelable)
    {
        if (webProject == null) throw new ArgumentNullException(nameof(webProject));
        if (layout == null) throw new ArgumentNullException(nameof(layout));
        if (string.IsNullOrWhiteSpace(newName)) throw new ArgumentException("Der Name des Layouts fehlt.", nameof(newName));

        var parent = LayoutCreationController.GetParentFolder(FolderScope.Project, webProject, null);
        var folder = LayoutCreationController.CopyLayoutFolder(layout.BaseFolderPath, parent, newName.Trim(), cancelable);
        var copy = new Layout(folder, FolderScope.Project);

        if (variant != null && variant.BaseFolderPath.Exists && !isInside(variant.BaseFolderPath, layout.BaseFolderPath))
        {
            var target = new DirectoryInfo(Path.Combine(copy.VariantsFolderPath.FullName, variant.FolderNameIntelligent));
            copyFolder(variant.BaseFolderPath, target, cancelable);
            var copiedVariant = new LayoutVariant(target) { LayoutFolderName = copy.FolderNameIntelligent };
            copiedVariant.Store();
        }

        return copy;
    }

    private static bool isInside(DirectoryInfo folder, DirectoryInfo parent) =>
        (folder.FullName.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar)
        .StartsWith(parent.FullName.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase);

    private static void copyFolder(DirectoryInfo source, DirectoryInfo target, Cancelable? cancelable)
    {
        target.Create();
        foreach (var file in source.GetFiles())
        {
            cancelable?.CheckThrowCancel(file.FullName);
            file.CopyTo(Path.Combine(target.FullName, file.Name), true);
        }

        foreach (var folder in source.GetDirectories()) copyFolder(folder, new DirectoryInfo(Path.Combine(target.FullName, folder.Name)), cancelable);
    }
}
