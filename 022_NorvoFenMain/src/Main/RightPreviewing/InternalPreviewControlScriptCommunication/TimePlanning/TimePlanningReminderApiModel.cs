/*
 * Plain data carrier for one reminder: when it was created and is due, its text, and the article
 * and page it belongs to.
 */
using System;

namespace NorvoFen.Main.Main.RightPreviewing.InternalPreviewControlScriptCommunication.TimePlanning;

internal sealed class TimePlanningReminderApiModel
{
    public int Id { get; set; }
    public DateTime CreatedAt { get; set; }
    public DateTime Due { get; set; }

    public string Title { get; set; }

    public string Remarks { get; set; }

    public int ArticleId { get; set; }

    public int PageId { get; set; }
}
