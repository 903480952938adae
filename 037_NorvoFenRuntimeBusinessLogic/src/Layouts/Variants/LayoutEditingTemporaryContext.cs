using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.Layouts.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;
using NorvoFen.RuntimeBusinessLogic.Layouts.Templates.Reading;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Variants;

/// <summary>
/// The working state of one layout editing (the layout designer, the logo editor): working copies of
/// the layout and variant being edited, a temporary folder that takes the automatic variants recorded
/// while editing (<see cref="AutomaticVariantTemporaryFolderPath"/>) and a snapshot of the project's
/// own variants (the ones a normal user edits in place, in <c>&lt;project&gt;/layouts</c>).
/// <see cref="CopyBack"/> takes the edits over into the project (the recorded automatic variants move
/// into <c>&lt;project&gt;/layouts</c>), <see cref="CopyBackOnCancel"/> puts the project's variants back
/// as they were at <see cref="Create"/>, <see cref="Destroy"/> removes the temporary folder.
/// </summary>
public sealed class LayoutEditingTemporaryContext : IDisposable
{
    private const string AutomaticVariantsFolderName = @"automatic-variants";
    private const string SnapshotFolderName = @"project-layouts-snapshot";

    private readonly WebProject _webProject;
    private readonly Layout _originalLayout;
    private readonly LayoutVariant? _originalVariant;
    private DirectoryInfo? _temporaryFolderPath;
    private bool _hadProjectLayoutsFolder;

    public LayoutEditingTemporaryContext(WebProject webProject, Layout? layout, LayoutVariant? variant)
    {
        _webProject = webProject ?? throw new ArgumentNullException(nameof(webProject));
        _originalLayout = layout ?? throw new ArgumentNullException(nameof(layout));
        _originalVariant = variant;
    }

    /// <summary>The layout being edited; set to another layout when the user selects one.</summary>
    public Ref<Layout> WorkingCopyOfLayout { get; private set; } = null!;

    /// <summary>The variant being edited; null when the layout has none.</summary>
    public Ref<LayoutVariant?> WorkingCopyOfVariant { get; private set; } = null!;

    /// <summary>Where the automatic variants recorded while editing go until <see cref="CopyBack"/>.</summary>
    public DirectoryInfo AutomaticVariantTemporaryFolderPath { get; private set; } = null!;

    /// <summary>Reads the article styles in the scopes of the project and the working copy of the layout.</summary>
    public ScopedTemplateContentReadController ReadController =>
        new(_webProject.Context.GetFolderScopeSearchContext(_webProject, WorkingCopyOfLayout?.Value ?? _originalLayout),
            _webProject.Context.WidgetDownloader);

    private DirectoryInfo projectLayoutsFolderPath =>
        new(Path.Combine(_webProject.BaseFolderPath!.FullName, FolderScopeSearchHelper.ProjectLayoutsFolderName));

    /// <summary>Makes the temporary folder, the snapshot and the working copies; returns this context.</summary>
    public LayoutEditingTemporaryContext Create()
    {
        if (_temporaryFolderPath != null) return this;

        _temporaryFolderPath = new DirectoryInfo(Path.Combine(Path.GetTempPath(), @"NorvoFen", @"layout-editing", Guid.NewGuid().ToString(@"N")));
        _temporaryFolderPath.Create();
        AutomaticVariantTemporaryFolderPath = new DirectoryInfo(Path.Combine(_temporaryFolderPath.FullName, AutomaticVariantsFolderName));
        AutomaticVariantTemporaryFolderPath.Create();

        var projectLayouts = projectLayoutsFolderPath;
        _hadProjectLayoutsFolder = projectLayouts.Exists;
        if (_hadProjectLayoutsFolder) copyFolder(projectLayouts, snapshotFolderPath);

        WorkingCopyOfLayout = new Ref<Layout>(new Layout(_originalLayout.BaseFolderPath) { Scope = _originalLayout.Scope });
        WorkingCopyOfVariant = new Ref<LayoutVariant?>(_originalVariant == null
            ? null
            : new LayoutVariant(_originalVariant.BaseFolderPath, _originalVariant.Scope));
        return this;
    }

    private DirectoryInfo snapshotFolderPath => new(Path.Combine(_temporaryFolderPath!.FullName, SnapshotFolderName));

    /// <summary>
    /// Takes the edits over: every automatic variant recorded into the temporary folder moves into the
    /// project's <c>layouts</c> folder (under its folder name, which the project's settings select it
    /// by); the working copy of the variant follows when it was one of them.
    /// </summary>
    public void CopyBack()
    {
        checkCreated();
        var target = projectLayoutsFolderPath;

        foreach (var folder in findVariantFolders(AutomaticVariantTemporaryFolderPath))
        {
            var destination = new DirectoryInfo(Path.Combine(target.FullName, folder.Name));
            if (destination.Exists) destination.Delete(true);
            copyFolder(folder, destination);

            var working = WorkingCopyOfVariant.Value;
            if (working != null && isSameFolder(working.BaseFolderPath, folder))
            {
                WorkingCopyOfVariant.Value = new LayoutVariant(destination, FolderScope.Project);
            }

            folder.Delete(true);
        }

        // The project's state now counts as the one to go back to.
        if (snapshotFolderPath.Exists) snapshotFolderPath.Delete(true);
        _hadProjectLayoutsFolder = target.Exists;
        if (_hadProjectLayoutsFolder) copyFolder(target, snapshotFolderPath);
    }

    /// <summary>
    /// Puts the project's own variants back as they were at <see cref="Create"/> (or the last
    /// <see cref="CopyBack"/>) and drops the automatic variants recorded since.
    /// </summary>
    public void CopyBackOnCancel()
    {
        checkCreated();
        var target = projectLayoutsFolderPath;

        if (target.Exists) target.Delete(true);
        if (_hadProjectLayoutsFolder) copyFolder(snapshotFolderPath, target);

        foreach (var folder in AutomaticVariantTemporaryFolderPath.GetDirectories()) folder.Delete(true);
    }

    /// <summary>Removes the temporary folder; edits not taken over by <see cref="CopyBack"/> are lost.</summary>
    public void Destroy()
    {
        var folder = _temporaryFolderPath;
        _temporaryFolderPath = null;
        if (folder == null) return;

        folder.Refresh();
        if (folder.Exists) folder.Delete(true);
    }

    public void Dispose() => Destroy();

    private void checkCreated()
    {
        if (_temporaryFolderPath == null) throw new InvalidOperationException("Der Bearbeitungskontext wurde nicht angelegt (Create).");
    }

    private static IEnumerable<DirectoryInfo> findVariantFolders(DirectoryInfo folder)
    {
        if (!folder.Exists) yield break;

        foreach (var child in folder.GetDirectories())
        {
            if (LayoutVariant.IsVariantFolder(child))
            {
                yield return child;
            }
            else
            {
                foreach (var inner in findVariantFolders(child)) yield return inner;
            }
        }
    }

    private static bool isSameFolder(DirectoryInfo a, DirectoryInfo b) =>
        string.Equals(a.FullName.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar),
            b.FullName.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar), StringComparison.OrdinalIgnoreCase);

    private static void copyFolder(DirectoryInfo source, DirectoryInfo target)
    {
        target.Create();
        foreach (var file in source.GetFiles()) file.CopyTo(Path.Combine(target.FullName, file.Name), true);
        foreach (var folder in source.GetDirectories()) copyFolder(folder, new DirectoryInfo(Path.Combine(target.FullName, folder.Name)));
    }
}
