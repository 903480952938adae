namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Settings;

public sealed partial class WebProjectSettingsLayout
{
    /// <summary>True when a layout is selected (an empty name means none).</summary>
    public bool IsLayoutDefined => !string.IsNullOrWhiteSpace(LayoutFolderName);
}
