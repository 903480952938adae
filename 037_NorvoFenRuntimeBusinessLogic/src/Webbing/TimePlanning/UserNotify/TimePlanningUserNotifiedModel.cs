using NorvoFen.RuntimeBusinessLogic.Webbing.TimePlanning.General;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.TimePlanning.UserNotify;

/// <summary>
/// That the user was told about a time planning entry (<see cref="TimePlanningGeneralItemModel.Type"/>
/// and <see cref="TimePlanningGeneralItemModel.ID"/>), and when.
/// </summary>
public sealed class TimePlanningUserNotifiedModel
{
    public int ForeignId { get; set; }

    public TimePlanningGeneralItemType ForeignType { get; set; }

    /// <summary>Set by <see cref="TimePlanningUserNotifyController.StoreNotified"/>.</summary>
    public DateTime NotifiedDate { get; set; }
}
