using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using Zeta.VoyagerLibrary.Core.Common.IO;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.TimePlanning.General;

/// <summary>
/// All time planning entries of a project: the pages and articles with an active period
/// (ActiveBegin/ActiveEnd) and the reminders, ordered by the begin of their period.
/// </summary>
public static class TimePlanningOverviewController
{
    public static TimePlanningGeneralItemModel[] GetAll(WebProject project, Cancelable? cancelable)
    {
        if (project == null) throw new ArgumentNullException(nameof(project));

        var result = new List<TimePlanningGeneralItemModel>();

        foreach (var page in project.PageManager.GetAllPagesFlat())
        {
            cancelable?.CheckThrowCancel();
            if (!hasPeriod(page.ActiveBegin, page.ActiveEnd)) continue;

            result.Add(create(TimePlanningGeneralItemType.Page, page.ID, page.TitleOrName, page.IsActive, page.ActiveBegin, page.ActiveEnd));
        }

        foreach (var article in project.ArticleManager.GetAllArticles())
        {
            cancelable?.CheckThrowCancel();
            if (!hasPeriod(article.ActiveBegin, article.ActiveEnd)) continue;

            result.Add(create(TimePlanningGeneralItemType.Article, article.ID, article.NameIntelligent, article.IsActive, article.ActiveBegin, article.ActiveEnd));
        }

        // Reminders: only their due date counts (also for the notices); overdue once it has passed.
        foreach (var reminder in new Reminders.TimePlanningReminderController(project).GetAllReminders())
        {
            cancelable?.CheckThrowCancel();
            result.Add(new TimePlanningGeneralItemModel
            {
                ID = reminder.Id,
                Type = TimePlanningGeneralItemType.Reminder,
                Title = reminder.Title,
                State = reminder.IsOverdue ? TimePlanningGeneralStateType.Overdue : TimePlanningGeneralStateType.Active,
                ValidFrom = DateTime.MinValue,
                ValidTo = reminder.Due > DateTime.MinValue ? reminder.Due : DateTime.MaxValue
            });
        }

        return result.OrderBy(i => i.ValidFrom).ThenBy(i => i.ValidTo).ToArray();
    }

    private static bool hasPeriod(DateTime begin, DateTime end) => begin > DateTime.MinValue || end > DateTime.MinValue;

    private static TimePlanningGeneralItemModel create(
        TimePlanningGeneralItemType type, int id, string title, bool isActive, DateTime begin, DateTime end)
    {
        var validTo = end > DateTime.MinValue ? end : DateTime.MaxValue;
        var now = DateTime.Now;

        return new TimePlanningGeneralItemModel
        {
            ID = id,
            Type = type,
            Title = title,
            State = isActive && now >= begin && now <= validTo ? TimePlanningGeneralStateType.Active : TimePlanningGeneralStateType.Inactive,
            ValidFrom = begin,
            ValidTo = validTo
        };
    }
}
