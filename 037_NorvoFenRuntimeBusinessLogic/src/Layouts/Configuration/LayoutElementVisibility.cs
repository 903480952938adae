namespace NorvoFen.RuntimeBusinessLogic.Layouts.Configuration;

/// <summary>How a configuration item shows in the layout editor (an item's "visibility" property); combinable to filter.</summary>
[Flags]
public enum LayoutElementVisibility
{
    None = 0,
    Enabled = 1,

    /// <summary>Shown, but not changeable.</summary>
    Disabled = 2,
    Hidden = 4,
    All = Enabled | Disabled | Hidden,

    /// <summary>Everything, as the full (advanced) editor shows it.</summary>
    Advanced = All,
}
