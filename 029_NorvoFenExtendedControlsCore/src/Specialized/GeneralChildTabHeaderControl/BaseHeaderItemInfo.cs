namespace NorvoFen.ExtendedControls.Core.Specialized.GeneralChildTabHeaderControl;

/// <summary>
/// One tab of a child tab header: its title (shown upper case) and a caller value.
/// </summary>
public class BaseHeaderItemInfo
{
    public string Title { get; set; }

    public object Tag { get; set; }
}
