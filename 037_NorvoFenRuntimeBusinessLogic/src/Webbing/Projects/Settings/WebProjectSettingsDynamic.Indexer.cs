namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Settings;

public sealed partial class WebProjectSettingsDynamic
{
    /// <summary>A value by its name (null when none is kept); setting one stores it, setting null removes it.</summary>
    public object? this[string name]
    {
        get => RetrieveValue(name, null);
        set
        {
            if (value == null) DeleteValue(name);
            else PersistValue(name, value);
        }
    }
}
