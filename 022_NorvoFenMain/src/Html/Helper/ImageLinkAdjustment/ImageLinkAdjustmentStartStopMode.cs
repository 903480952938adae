namespace NorvoFen.Main.Html.Helper.ImageLinkAdjustment;

/// <summary>Whether the image links of an HTML text are turned into their editing form (Start) or back (Stop).</summary>
public enum ImageLinkAdjustmentStartStopMode
{
    Start,
    Stop
}
