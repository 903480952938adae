/*
 * Does the reminder work for the preview script. Each call creates a new
 * TimePlanningReminderController for the host's current project and converts the stored models to
 * API models.
 */
namespace NorvoFen.Main.Preview.UI.InlineEditing.TimePlanning;

using System;
using System.Linq;
using RuntimeBusinessLogic.Webbing.Projects;
using RuntimeBusinessLogic.Webbing.TimePlanning.Reminders;

internal sealed class InternalPreviewTimePlanningScriptCommunicationImplementation
{
  private static WebProject Project => AppHost.MainHost.Instance.Project;

  public InternalPreviewTimePlanningReminderApiModel[] GetAllReminders()
  {
    // Stored models that convert to null are dropped, so the array holds no null entries.
    return new TimePlanningReminderController(Project)
             .GetAllReminders()
             .Select(m => m.ToViewModel())
             .Where(m => m != null)
             .Select(m => m!)
             .ToArray();
  }

  /// <summary>
  /// Reminders are found by their secondary page association. ToDbModel writes that association for
  /// every positive PageId.
  /// </summary>
  public InternalPreviewTimePlanningReminderApiModel[] GetTimeRemindersForPage(int pageId)
  {
    return new TimePlanningReminderController(Project)
             .GetRemindersBySecondaryAssociation(pageId, TimePlanningReminderAssociationType.Page)
             .Select(m => m.ToViewModel())
             .Where(m => m != null)
             .Select(m => m!)
             .ToArray();
  }

  public void DeleteReminderById(int id)
  {
    new TimePlanningReminderController(Project).DeleteReminderByID(id);
  }

  /// <summary>
  /// Fills defaults before storing. A null model becomes an empty one, an unset CreatedAt becomes
  /// the current local time, and a missing PageId is taken from the article's PageID, or 0 if the
  /// article is not found. The value returned is the stored result converted back, not the input.
  /// </summary>
  public InternalPreviewTimePlanningReminderApiModel StoreReminder(InternalPreviewTimePlanningReminderApiModel model)
  {
    model ??= new InternalPreviewTimePlanningReminderApiModel();
    if (model.CreatedAt <= DateTime.MinValue)
      model.CreatedAt = DateTime.Now;
    if (model.PageId <= 0)
      model.PageId = Project.ArticleManager.GetArticleByID(model.ArticleId)?.PageID ?? 0;
    var db  = new TimePlanningReminderController(Project).StoreReminder(model.ToDbModel());
    var vm = db.ToViewModel();
    return vm;
  }

  public InternalPreviewTimePlanningReminderApiModel GetReminderById(int id)
  {
    return new TimePlanningReminderController(Project).GetReminderByID(id).ToViewModel();
  }

  public InternalPreviewTimePlanningReminderApiModel GetReminderByArticleId(int articleId)
  {
    return new TimePlanningReminderController(Project)
             .GetRemindersByAssociaton(articleId, TimePlanningReminderAssociationType.Article).ToViewModel();
  }
}
