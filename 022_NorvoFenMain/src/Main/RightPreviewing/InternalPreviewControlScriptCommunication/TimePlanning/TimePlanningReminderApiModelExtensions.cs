/*
 * Converts reminders between the stored model, which has a primary and a secondary association
 * slot, and the flat API model with separate ArticleId and PageId. For example, ArticleId 5 and
 * PageId 3 store as Article 5 plus secondary Page 3 and read back unchanged. ArticleId 0 and
 * PageId 3 store as Page 3 in both slots.
 */
using NorvoFen.RuntimeBusinessLogic.Webbing.TimePlanning.Reminders;

namespace NorvoFen.Main.Main.RightPreviewing.InternalPreviewControlScriptCommunication.TimePlanning;

internal static class TimePlanningReminderApiModelExtensions
{
    public static TimePlanningReminderApiModel ToViewModel(this TimePlanningReminderModel model)
    {
        // A null input returns null rather than throwing.
        if (model == null)
        {
            return null;
        }
        
        return new TimePlanningReminderApiModel
        {
            Id = model.Id,
            CreatedAt = model.CreatedAt,
            Due = model.Due,
            Title = model.Title,
            Remarks = model.Remarks,
            ArticleId = model.AssociationType is TimePlanningReminderAssociationType.Article ? model.AssociationId : 0,
            PageId = model.AssociationType is TimePlanningReminderAssociationType.Page ? model.AssociationId : model.SecondaryAssociationId
        };
    }

    public static TimePlanningReminderModel ToDbModel(this TimePlanningReminderApiModel model)
    {
        if (model == null)
        {
            return null;
        }

        return new TimePlanningReminderModel
        {
            Id = model.Id,
            CreatedAt = model.CreatedAt,
            AssociationId = model.ArticleId > 0 ? model.ArticleId : model.PageId,
            AssociationType = model.ArticleId > 0 ? TimePlanningReminderAssociationType.Article : TimePlanningReminderAssociationType.Page,
            Due = model.Due,
            Title = model.Title,
            Remarks = model.Remarks,
            SecondaryAssociationId = model.PageId > 0 ? model.PageId : 0,
            SecondaryAssociationType = model.PageId > 0 ? TimePlanningReminderAssociationType.Page : TimePlanningReminderAssociationType.None
        };
    }
}
