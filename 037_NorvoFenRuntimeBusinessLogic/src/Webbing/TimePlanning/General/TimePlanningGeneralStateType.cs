using System.ComponentModel;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.TimePlanning.General;

/// <summary>The state of a time planning entry now.</summary>
public enum TimePlanningGeneralStateType
{
    /// <summary>Shown now: switched on and inside its active period.</summary>
    [Description("Aktiv")]
    Active,

    /// <summary>Not shown now: switched off, or before or after its active period.</summary>
    [Description("Inaktiv")]
    Inactive,

    /// <summary>A reminder whose time has passed.</summary>
    [Description("Überfällig")]
    Overdue
}
