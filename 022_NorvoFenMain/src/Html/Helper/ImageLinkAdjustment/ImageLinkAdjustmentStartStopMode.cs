namespace NorvoFen.Main.Html.Helper.ImageLinkAdjustment
{
	/// <summary>
	/// Start: the stored "oid://image/..." links of HTML become links an editor can show;
	/// Stop: those links become "oid://image/..." links again for storing.
	/// </summary>
	internal enum ImageLinkAdjustmentStartStopMode
	{
		Start,
		Stop
	}
}
