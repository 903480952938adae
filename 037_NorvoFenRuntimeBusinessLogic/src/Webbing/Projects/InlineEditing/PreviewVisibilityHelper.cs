namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects.InlineEditing;

/// <summary>
/// The preview mode of a project (<see cref="MainWindowInlineEditingMode"/>), kept in its dynamic settings so
/// that the preview, the main window and the page scripts read the same one.
/// </summary>
public sealed class PreviewVisibilityHelper
{
    public const string SettingName = @"PreviewVisibilityMode";

    private readonly WebProject _project;

    public PreviewVisibilityHelper(WebProject project)
    {
        _project = project ?? throw new ArgumentNullException(nameof(project));
    }

    /// <summary>The stored mode; <see cref="MainWindowInlineEditingMode.InlineEditing"/> when none (or no valid one) is stored.</summary>
    public MainWindowInlineEditingMode Mode
    {
        get => Enum.TryParse(Convert.ToString(_project.SettingsDynamic[SettingName]), out MainWindowInlineEditingMode mode) &&
               Enum.IsDefined(typeof(MainWindowInlineEditingMode), mode)
            ? mode
            : MainWindowInlineEditingMode.InlineEditing;
        set
        {
            _project.SettingsDynamic[SettingName] = ((int)value).ToString(System.Globalization.CultureInfo.InvariantCulture);
            _project.SettingsDynamic.Flush();
        }
    }

    /// <summary>Back to the design view with the inline editor (as a project opens).</summary>
    public void ResetMode()
    {
        if (Mode != MainWindowInlineEditingMode.InlineEditing) Mode = MainWindowInlineEditingMode.InlineEditing;
    }
}
