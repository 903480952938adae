/*
 * Serves the script-facing reminder operations. Each call builds a fresh controller over the
 * host's current project and converts its results to API models. StoreReminder fills in missing
 * defaults before converting and saving.
 */
using System.Linq;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.TimePlanning.Reminders;

namespace NorvoFen.Main.Main.RightPreviewing.InternalPreviewControlScriptCommunication.TimePlanning;

internal sealed class TimePlanningScriptCommunicationImplementation
{
    private static WebProject Project => MainHost.Instance.Project;

    public TimePlanningReminderApiModel[] GetAllReminders()
    {
        // Every stored reminder is converted, and a null entry comes back as null in the array.
        return new TimePlanningReminderController(Project).GetAllReminders().Select(m => m.ToViewModel()).ToArray();
    }

    public TimePlanningReminderApiModel[] GetTimeRemindersForPage(int pageId)
    {
        // Matching uses the secondary slot, which ToDbModel fills with the page whenever PageId is
        // positive.
        var reminders = new TimePlanningReminderController(Project).GetRemindersBySecondaryAssociation(pageId, TimePlanningReminderAssociationType.Page);
        return reminders.Select(m => m.ToViewModel()).ToArray();
    }
    
    public void DeleteReminderById(int id)
    {
        new TimePlanningReminderController(Project).DeleteReminderByID(id);
    }

    public TimePlanningReminderApiModel StoreReminder(TimePlanningReminderApiModel model)
    {
        if (model == null)
        {
            // A null request is stored as an empty reminder instead of being rejected.
            model = new TimePlanningReminderApiModel();
        }

        // An unset DateTime is MinValue, so a missing creation time becomes the current local
        // time.
        if (model.CreatedAt <= System.DateTime.MinValue)
        {
            model.CreatedAt = System.DateTime.Now;
        }

        if (model.PageId <= 0)
        {
            // With no page given, the page is taken from the reminder's article; an unknown
            // article leaves it 0.
            model.PageId = Project.ArticleManager.GetArticleByID(model.ArticleId)?.PageID ?? 0;
        }
        
        var dbModel = new TimePlanningReminderController(Project).StoreReminder(model.ToDbModel());
        return dbModel.ToViewModel();
    }

    public TimePlanningReminderApiModel GetReminderById(int id)
    {
        var reminder = new TimePlanningReminderController(Project).GetReminderByID(id);
        // An id whose lookup returns null comes back as null.
        return reminder.ToViewModel();
    }
    
    public TimePlanningReminderApiModel GetReminderByArticleId(int articleId)
    {
        var reminder = new TimePlanningReminderController(Project).GetRemindersByAssociaton(articleId, TimePlanningReminderAssociationType.Article);
        return reminder.ToViewModel();
    }
}
