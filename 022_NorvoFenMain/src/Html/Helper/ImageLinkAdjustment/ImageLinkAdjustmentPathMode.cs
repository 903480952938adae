namespace NorvoFen.Main.Html.Helper.ImageLinkAdjustment
{
	/// <summary>
	/// The links that <see cref="ImageLinkAdjustmentStartStopMode.Start"/> writes for an image: a
	/// "file://" URL of its working copy, a path relative to the project's content folder, or a URL of
	/// the internal preview web server.
	/// </summary>
	internal enum ImageLinkAdjustmentPathMode
	{
		Absolute,
		Relative,
		InternalServer
	}
}
