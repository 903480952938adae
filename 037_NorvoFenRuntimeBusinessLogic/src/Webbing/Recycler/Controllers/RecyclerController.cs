using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Recycler.Models;
using ZetaShortPaths;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Recycler.Controllers;

/// <summary>Lists, reads and removes the items of a project's recycle bin (<see cref="RecyclerStorage"/>).</summary>
public class RecyclerController
{
    public RecyclerController(WebProject project)
    {
        Project = project ?? throw new ArgumentNullException(nameof(project));
    }

    public WebProject Project { get; }

    /// <summary>The items, newest first; without <paramref name="showAllItems"/> only those recorded on their own (not beside the item that holds them).</summary>
    public List<RecyclerDeletedItemModel> GetDeletedItems(bool showAllItems)
    {
        var folder = RecyclerStorage.GetRecyclerFolder(Project);
        if (!folder.Exists) return new List<RecyclerDeletedItemModel>();
        return folder.GetDirectories()
            .Select(RecyclerStorage.TryRead)
            .Where(m => m != null && (showAllItems || m.IsNonRedundant))
            .Select(m => m!)
            .OrderByDescending(m => m.ID)
            .ToList();
    }

    /// <summary>The item of the folder (as <see cref="RecyclerDeletedItemModel.LoadedFromFolder"/> names it); null when it is gone.</summary>
    public RecyclerDeletedItemModel? GetDeletedItem(DirectoryInfo folder) => folder is { Exists: true } ? RecyclerStorage.TryRead(folder) : null;

    public void DeleteDeletedItem(RecyclerDeletedItemModel? model)
    {
        if (model?.LoadedFromFolder is { Exists: true } folder) ZspSafeFileOperations.SafeDeleteDirectory(folder.FullName);
    }

    public void DeleteAllDeletedItem()
    {
        var folder = RecyclerStorage.GetRecyclerFolder(Project);
        if (folder.Exists) ZspSafeFileOperations.SafeDeleteDirectory(folder.FullName);
    }
}
