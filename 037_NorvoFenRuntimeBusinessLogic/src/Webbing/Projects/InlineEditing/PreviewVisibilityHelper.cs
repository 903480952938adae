namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects.InlineEditing;

/// <summary>
/// The main window's display mode of a project (<see cref="MainWindowInlineEditingMode"/>), kept in
/// the project's free settings (settings/dynamic.xml), so that it stays when the project is opened
/// again.
/// </summary>
public sealed class PreviewVisibilityHelper
{
    public const string ModeSettingName = @"MainWindowInlineEditingMode";

    private readonly WebProject _project;

    public PreviewVisibilityHelper(WebProject project)
    {
        _project = project ?? throw new ArgumentNullException(nameof(project));
    }

    /// <summary>The stored mode; inline editing when none (or an unknown one) is stored.</summary>
    public MainWindowInlineEditingMode Mode
    {
        get => Enum.TryParse(_project.SettingsDynamic[ModeSettingName] as string, out MainWindowInlineEditingMode mode) &&
               Enum.IsDefined(typeof(MainWindowInlineEditingMode), mode)
            ? mode
            : MainWindowInlineEditingMode.InlineEditing;
        set
        {
            _project.SettingsDynamic[ModeSettingName] = ((int)value).ToString(System.Globalization.CultureInfo.InvariantCulture);
            _project.SettingsDynamic.Flush(true);
        }
    }

    /// <summary>Back to inline editing, the mode a project starts in.</summary>
    public void ResetMode()
    {
        Mode = MainWindowInlineEditingMode.InlineEditing;
    }
}
