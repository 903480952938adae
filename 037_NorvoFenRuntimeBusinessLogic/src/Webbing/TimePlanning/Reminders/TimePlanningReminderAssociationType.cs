namespace NorvoFen.RuntimeBusinessLogic.Webbing.TimePlanning.Reminders;

/// <summary>What a reminder belongs to.</summary>
public enum TimePlanningReminderAssociationType
{
    None = 0,
    /// <summary>The whole website.</summary>
    General = 1,
    Page = 2,
    Article = 3,
}
