using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Recycler.Controllers;

/// <summary>Removes the recycle bin's items that are older than <see cref="MaxAgeDays"/> days.</summary>
public class RecyclerAutoCleanupController
{
    public const int MaxAgeDays = 30;

    public RecyclerAutoCleanupController(WebProject project)
    {
        Project = project ?? throw new ArgumentNullException(nameof(project));
    }

    public WebProject Project { get; }

    /// <summary>Returns how many items were removed.</summary>
    public int CleanupOldEntries()
    {
        if (!Project.IsLoaded || Project.ReadOnlyMode != ReadOnlyMode.Off) return 0;
        var controller = new RecyclerController(Project);
        var limit = DateTime.Now.AddDays(-MaxAgeDays);
        var removed = 0;
        foreach (var item in controller.GetDeletedItems(true).Where(i => i.CreatedAt < limit))
        {
            controller.DeleteDeletedItem(item);
            removed++;
        }

        return removed;
    }
}
