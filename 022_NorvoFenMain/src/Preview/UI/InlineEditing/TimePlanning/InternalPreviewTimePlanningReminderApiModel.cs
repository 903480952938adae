/*
 * Carries a reminder to and from the preview script as flat ArticleId and PageId fields. The
 * extensions map these onto the stored model's primary and secondary associations and back. Both
 * conversions return null for null input.
 */
namespace NorvoFen.Main.Preview.UI.InlineEditing.TimePlanning;

using System;
using RuntimeBusinessLogic.Webbing.TimePlanning.Reminders;

internal sealed class InternalPreviewTimePlanningReminderApiModel
{
  public int Id { get; set; }

  public DateTime CreatedAt { get; set; }

  public DateTime Due { get; set; }

  public string Title { get; set; }

  public string Remarks { get; set; }

  public int ArticleId { get; set; }

  public int PageId { get; set; }
}

internal static class InternalPreviewTimePlanningReminderApiModelExtensions
{
  /// <summary>
  /// ArticleId is filled only for article associations. PageId comes from the primary id for page
  /// associations and from the secondary id otherwise.
  /// </summary>
  public static InternalPreviewTimePlanningReminderApiModel ToViewModel(this TimePlanningReminderModel model)
  {
    if (model == null) return null;
    return new InternalPreviewTimePlanningReminderApiModel
    {
      Id        = model.Id,
      CreatedAt = model.CreatedAt,
      Due       = model.Due,
      Title     = model.Title,
      Remarks   = model.Remarks,
      ArticleId = model.AssociationType == TimePlanningReminderAssociationType.Article
                    ? model.AssociationId
                    : 0,
      PageId = model.AssociationType == TimePlanningReminderAssociationType.Page
                 ? model.AssociationId
                 : model.SecondaryAssociationId
    };
  }

  /// <summary>
  /// A positive ArticleId makes the article the primary association, otherwise the page is primary.
  /// A positive PageId is always also written as the secondary page association. For example,
  /// ArticleId 5 and PageId 9 become primary Article 5 and secondary Page 9. Converting that back
  /// gives ArticleId 5 and PageId 9. ArticleId 0 and PageId 9 become primary Page 9 plus secondary
  /// Page 9.
  /// </summary>
  public static TimePlanningReminderModel ToDbModel(this InternalPreviewTimePlanningReminderApiModel model)
  {
    if (model == null) return null;
    return new TimePlanningReminderModel
    {
      Id = model.Id,
      CreatedAt = model.CreatedAt,
      AssociationId = model.ArticleId > 0
                        ? model.ArticleId
                        : model.PageId,
      AssociationType = model.ArticleId > 0
                          ? TimePlanningReminderAssociationType.Article
                          : TimePlanningReminderAssociationType.Page,
      Due             = model.Due,
      Title           = model.Title,
      Remarks         = model.Remarks,
      SecondaryAssociationId = model.PageId > 0
                                 ? model.PageId
                                 : 0,
      SecondaryAssociationType = model.PageId > 0
                                   ? TimePlanningReminderAssociationType.Page
                                   : TimePlanningReminderAssociationType.None
    };
  }
}
