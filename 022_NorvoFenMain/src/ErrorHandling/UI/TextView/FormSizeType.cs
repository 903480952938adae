namespace NorvoFen.Main.ErrorHandling.UI.TextView
{
	/// <summary>
	/// The size of a text window: Middle is the usual one, Large the one of a zoomed text.
	/// </summary>
	public enum FormSizeType
	{
		Small,
		Middle,
		Large
	}
}
