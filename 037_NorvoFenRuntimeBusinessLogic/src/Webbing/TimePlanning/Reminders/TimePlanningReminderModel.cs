namespace NorvoFen.RuntimeBusinessLogic.Webbing.TimePlanning.Reminders;

/// <summary>
/// A reminder of the time planning ([TimePlanningReminder]): due at <see cref="Due"/>, belonging to a page, an
/// article (with its page as the secondary association) or the whole website.
/// </summary>
public sealed class TimePlanningReminderModel
{
    /// <summary>0 for a reminder not stored yet.</summary>
    public int Id { get; set; }

    public DateTime CreatedAt { get; set; }

    public DateTime Due { get; set; }

    public string? Title { get; set; }

    public string? Remarks { get; set; }

    public TimePlanningReminderAssociationType AssociationType { get; set; }

    public int AssociationId { get; set; }

    public TimePlanningReminderAssociationType SecondaryAssociationType { get; set; }

    public int SecondaryAssociationId { get; set; }

    /// <summary>True once the due date has passed.</summary>
    public bool IsOverdue => Due > DateTime.MinValue && Due <= DateTime.Now;
}
