using NorvoFen.RuntimeBusinessLogic.Layouts.Logo;
using NorvoFen.RuntimeBusinessLogic.Layouts.Tools;
using NorvoFen.RuntimeBusinessLogic.Layouts.Variants;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Core;

/// <summary>
/// Changes of a project's layout values in one step: the variant (the given one, else the
/// project's) is copied into an automatic variant of the project first when it is protected (the
/// project then uses the copy), the values are set and the variant is stored.
/// </summary>
public static partial class LayoutController
{
    /// <summary>Stores a display size in the two items that hold it (an empty ID or a size of 0 leaves that one).</summary>
    public static LayoutFileOperationResult HighLevelSetImageDimensionToAdditionalPropertyFile(
        WebProject project, LayoutVariant? variant, Layout layout,
        string? widthUniqueID, string? heightUniqueID, int width, int height) =>
        change(project, variant, layout, "Die Bildgröße konnte nicht gesetzt werden.", (l, v) =>
        {
            var writer = new LayoutItemReadWriterHelperController(l, v);
            var changed = width > 0 && writer.SetItemToLayout(widthUniqueID, width, false);
            changed |= height > 0 && writer.SetItemToLayout(heightUniqueID, height, false);
            return changed;
        });

    /// <summary>Copies an image into the variant and makes it the logo (ID "logo" when none is given).</summary>
    public static LayoutFileOperationResult HighLevelImportLogo(
        WebProject project, LayoutVariant? variant, Layout layout, FileInfo sourceFile, string? logoUniqueID) =>
        change(project, variant, layout, "Das Logo konnte nicht importiert werden.", (l, v) =>
        {
            if (!sourceFile.Exists) throw new FileNotFoundException("Die Logo-Datei wurde nicht gefunden.", sourceFile.FullName);
            var id = string.IsNullOrWhiteSpace(logoUniqueID) ? "logo" : logoUniqueID!.Trim();
            var fileName = LayoutLogoController.DoCopyImage(l, v, sourceFile.FullName, Path.GetFileNameWithoutExtension(sourceFile.Name));
            return new LayoutItemReadWriterHelperController(l, v).SetItemToLayout(id, fileName, false);
        });

    /// <summary>Shows or hides the logo ("true"/"false" in the item the logo item's "visibleUniqueID" names).</summary>
    public static LayoutFileOperationResult HighLevelSetShowLogo(WebProject project, LayoutVariant? variant, Layout layout, bool show) =>
        change(project, variant, layout, "Die Logo-Sichtbarkeit konnte nicht gesetzt werden.", (l, v) =>
            new LayoutItemReadWriterHelperController(l, v).SetItemToLayout(
                LayoutReadWriteImageHelper.DetectItem(l, "logo", true)!.GetAdditionalPropertyByName("visibleUniqueID"),
                show ? "true" : "false", false));

    private static LayoutFileOperationResult change(
        WebProject project, LayoutVariant? variant, Layout layout, string failureText, Func<Layout, LayoutVariant, bool> apply)
    {
        try
        {
            if (project == null) throw new ArgumentNullException(nameof(project));
            if (layout == null) throw new ArgumentNullException(nameof(layout));
            project.CheckThrowCanStoreSettings();

            variant ??= project.GetVariant(false) ?? throw new InvalidOperationException($"Das Layout „{layout.Name}“ hat keine Variante.");
            var switched = false;
            if (!variant.CanNormalUserEdit(layout))
            {
                variant = new LayoutVariant(LayoutVariantController.RecordAutomaticVariant(layout, variant,
                    new DirectoryInfo(Path.Combine(project.BaseFolderPath!.FullName, Scopes.FolderScopeSearchHelper.ProjectLayoutsFolderName))));
                switched = true;
            }

            var changed = apply(layout, variant);
            if (changed) variant.Store();
            if (switched && changed)
            {
                project.SettingsLayout.VariantFolderName = variant.FolderNameIntelligent;
                project.SettingsLayout.Store();
            }
            else if (switched)
            {
                Directory.Delete(variant.BaseFolderPath.FullName, true);
            }

            return LayoutFileOperationResult.Of(changed);
        }
        catch (Exception x) when (x is IOException or InvalidOperationException or UnauthorizedAccessException or ArgumentException)
        {
            return LayoutFileOperationResult.Failure(x, failureText);
        }
    }
}
