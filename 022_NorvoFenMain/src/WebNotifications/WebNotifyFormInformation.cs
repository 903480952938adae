namespace NorvoFen.Main.WebNotifications;

/// <summary>
/// Information about the web notification form.
/// </summary>
public sealed class WebNotifyFormInformation
{
	#region Properties

	/// <summary>
	/// Gets or sets the url to open.
	/// </summary>
	public string Url
	{
		// The address opened in the notification form.
		get;
		set;
	}

	/// <summary>
	/// Gets or sets the value indicating whether to show footer buttons.
	/// </summary>
	public bool ShowFooterButtons
	{
		get;
		set;
	}

	/// <summary>
	/// Gets or sets the width.
	/// </summary>
	public int Width
	{
		get;
		set;
	}

	/// <summary>
	/// Gets or sets the height.
	/// </summary>
	public int Height
	{
		get;
		set;
	}

	/// <summary>
	/// Gets or sets value indicating whether to interpret sizes in percentage.
	/// </summary>
	public bool SizeInPercentage
	{
		// When true, Width and Height are read as percentages instead of absolute sizes.
		get;
		set;
	}

	#endregion Properties
}
