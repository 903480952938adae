namespace NorvoFen.RuntimeGui.MiscControls;

/// <summary>
/// A control that knows whether the user changed its value since it was filled; the flag can be
/// read and reset.
/// </summary>
public interface IModifyAware
{
	bool IsModified { get; set; }
}
