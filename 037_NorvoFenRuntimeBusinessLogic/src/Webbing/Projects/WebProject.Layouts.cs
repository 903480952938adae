using NorvoFen.RuntimeBusinessLogic.Layouts.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.StylesCaching;
using NorvoFen.RuntimeBusinessLogic.Layouts.Templates.Locator;
using NorvoFen.RuntimeBusinessLogic.Layouts.Variants;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Settings;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

/// <summary>The layout and variant of a website project (see CORE.md, "Layouts").</summary>
public partial class WebProject
{
    /// <summary>The article styles of the project (project, widgets, layout), read once per loaded project.</summary>
    public WebStyleManager StyleManager => AreaState(() => new WebStyleManager(this));

    /// <summary>The layout settings (settings/layout.xml), read when first asked for after a load.</summary>
    public WebProjectSettingsLayout SettingsLayout
    {
        get
        {
            if (!IsLoaded) throw notLoaded();
            return AreaState(() =>
            {
                var settings = new WebProjectSettingsLayout(this);
                settings.Load();
                return settings;
            });
        }
    }

    /// <summary>The project's locator of layouts and variants: the context's, else one over the standard scopes.</summary>
    public LayoutAndVariantLocatorBase LayoutAndVariantLocator =>
        Context.LayoutAndVariantLocator ?? new DefaultLayoutAndVariantLocator(this);

    /// <summary>
    /// The layout the project's pages are rendered with (SettingsLayout.LayoutFolderName, looked up
    /// in the project, the global layouts folder and the program's layouts). Null when none is
    /// selected or found, unless <paramref name="throwOnNotExist"/>. With
    /// <paramref name="attemptToCreateIfNotExists"/> a selected layout that is not found gets an
    /// empty (incomplete) folder in the global layouts folder, so that the layout download fetches it.
    /// </summary>
    public Layout? GetLayout(bool throwOnNotExist = false, bool attemptToCreateIfNotExists = false)
    {
        if (!IsLoaded)
        {
            if (throwOnNotExist) throw notLoaded();
            return null;
        }

        var folderName = SettingsLayout.LayoutFolderName?.Trim();
        if (string.IsNullOrEmpty(folderName))
        {
            if (throwOnNotExist) throw new InvalidOperationException($"Für das Webprojekt „{BaseFolderPath?.FullName}“ ist kein Layout ausgewählt.");
            return null;
        }

        var layout = LayoutAndVariantLocator.GetLayoutByFolderName(folderName);
        if (layout == null && attemptToCreateIfNotExists &&
            Context.GlobalFolderEnvironment?.FolderStorageManager.GlobalLayoutsFolder is { } layoutsFolder)
        {
            var folder = new DirectoryInfo(Path.Combine(layoutsFolder.FullName, folderName));
            folder.Create();
            layout = new Layout(folder, FolderScope.GlobalOnly);
        }

        if (layout == null && throwOnNotExist)
        {
            throw new LayoutNotFoundException(folderName, $"Das Layout „{folderName}“ des Webprojekts „{BaseFolderPath?.FullName}“ wurde nicht gefunden.");
        }

        return layout;
    }

    /// <summary>
    /// The variant of the project's layout: the one SettingsLayout.VariantFolderName selects, the
    /// layout's first one when none is selected; null when there is no layout (or variant). A
    /// selected variant that is not found gives null with <paramref name="returnNullIfSelectedNotFound"/>,
    /// else the layout's first variant.
    /// </summary>
    public LayoutVariant? GetVariant(bool returnNullIfSelectedNotFound = true)
    {
        var layout = GetLayout(false);
        if (layout == null) return null;

        var folderName = SettingsLayout.VariantFolderName?.Trim();
        if (!string.IsNullOrEmpty(folderName))
        {
            var selected = LayoutAndVariantLocator.FindVariant(layout, folderName);
            if (selected != null || returnNullIfSelectedNotFound) return selected;
        }

        var folders = new FolderScopeSearchHelper(Context.GetFolderScopeSearchContext(this, layout))
            .GetFolders(FolderKind.LayoutVariants, FolderSortOrder.OfDisplay);
        return LayoutSelectionController.GetAllVariants(folders).FirstOrDefault(v => v.Scope == FolderScope.Layout);
    }
}
