namespace NorvoFen.Main.Html.Helper.ImageLinkAdjustment
{
	/// <summary>
	/// The direction of <see cref="ImageLinkHtmlEditingAdjuster.AdjustImageLinks"/>: Start turns the stored
	/// image links (oid://image/...) into links an editor can show; Stop turns them back.
	/// </summary>
	public enum ImageLinkAdjustmentStartStopMode
	{
		Start,
		Stop
	}
}
