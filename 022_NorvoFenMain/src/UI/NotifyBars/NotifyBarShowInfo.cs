namespace NorvoFen.Main.UI.NotifyBars;

/// <summary>
/// Each instance is a mutable bar description; the list keeps the caller's object, so later changes
/// to it show on the next render.
/// </summary>
public sealed class NotifyBarShowInfo
{
	/// <summary> Optional: Any custom object belonging to this instance. Is not used by the notify bar and only transported. </summary>
	public object Tag { get; set; }

	/// <summary> Set this unique ID for getting hide and modify via methods or api. </summary>
	public string UniqueID { get; set; } = Guid.NewGuid().ToString("N");

	/// <summary>
	/// Throws InvalidOperationException when a bar with the same case-insensitive ID is shown.
	/// </summary>
	public bool FailIfAlreadyPresent { get; set; }

	public NotifyBarShowCssInfo CssInfo { get; set; }

	public string Text { get; set; }

	public bool ShowCloseButton { get; set; }

	/// <summary>
	/// Replaces existing bars with this ID instead of ignoring the new one.
	/// </summary>
	public bool HideSimilarBefore { get; set; }

	public string Button1Title { get; set; }

	public Func<Task> Button1Click { get; set; }

	public bool Button1IsPrimary { get; set; } = true;

	public bool Button2IsPrimary { get; set; }

	public string Button2Title { get; set; }

	public Func<Task> Button2Click { get; set; }

	public string RightLinkTitle { get; set; }

	public Func<Task> RightLinkClick { get; set; }

	public bool ButtonRightIsPrimary { get; set; }

	public string RightButtonTitle { get; set; }

	public Func<Task> RightButtonClick { get; set; }

	/// <summary>
	/// Set by the bars, not the caller: true after first render, false once removed.
	/// </summary>
	public bool CurrentlyVisible { get; set; }
}
