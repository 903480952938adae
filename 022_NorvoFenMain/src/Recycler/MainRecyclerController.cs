/*
 * Queues the cleanup of old recycler entries for one web project as a ThreadPoolManager work item
 * with a description, so the cleanup does not run inline in the caller.
 */
using NorvoFen.RuntimeBase.ThreadPooling;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Recycler.Controllers;

namespace NorvoFen.Main.Recycler;

internal static class MainRecyclerController
{
    public static void CleanupOldEntries(WebProject project)
    {
        ThreadPoolManager.Instance.QueueWorkItem("Cleaning old recycler items.",
            parameters =>
            {
                var controller = new RecyclerAutoCleanupController(project);
                controller.CleanupOldEntries();
            });
    }
}
