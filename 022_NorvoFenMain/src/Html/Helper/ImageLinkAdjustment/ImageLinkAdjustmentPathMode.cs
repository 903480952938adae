namespace NorvoFen.Main.Html.Helper.ImageLinkAdjustment
{
	/// <summary>
	/// How an image link points at the image file while editing: through the program's internal web server
	/// (the default), as an absolute file URL, or relative to the output's page.
	/// </summary>
	public enum ImageLinkAdjustmentPathMode
	{
		InternalServer,
		Absolute,
		Relative
	}
}
