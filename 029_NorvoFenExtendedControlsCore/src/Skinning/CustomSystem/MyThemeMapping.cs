namespace NorvoFen.ExtendedControls.Core.Skinning.CustomSystem;

/// <summary>
/// Which value of the current skin (<see cref="ThemeType"/> and <see cref="Key"/>) a control's
/// property (<see cref="ControlName"/>, <see cref="TargetProperty"/>) takes, with a default for
/// skins that do not set it. Forms set it in their designer code; an empty mapping changes nothing.
/// </summary>
public class MyThemeMapping
{
    public bool AllowSkinning { get; set; }

    public string? Category { get; set; }

    public string? ControlName { get; set; }

    public object? Default { get; set; }

    public string? Key { get; set; }

    public string? TargetProperty { get; set; }

    public string? ThemeType { get; set; }
}
