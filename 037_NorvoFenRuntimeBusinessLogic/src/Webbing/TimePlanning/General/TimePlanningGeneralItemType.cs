using System.ComponentModel;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.TimePlanning.General;

/// <summary>What a time planning entry stands for; its ID is the ID of that object.</summary>
public enum TimePlanningGeneralItemType
{
    [Description("Seite")]
    Page,

    [Description("Artikel")]
    Article,

    [Description("Erinnerung")]
    Reminder
}
