/*
 * Carries a selection outcome: the tab used, the chosen items and a no-image flag.
 */
namespace NorvoFen.Main.Assets.Images.GenericSelection;

public sealed class GenericImageSelectionResult
{
	public GenericImageSelectionTab SelectedTab
	{
		get;
		set;
	}

	public GenericImageSelectionResultItem[] Results
	{
		get;
		set;
	}

	/// <summary>
	/// Gives the first item, or null when Results is null or empty.
	/// </summary>
	public GenericImageSelectionResultItem Result => Results is { Length: > 0 } ? Results[0] : null;

	public bool NoImage
	{
		get;
		set;
	}
}
