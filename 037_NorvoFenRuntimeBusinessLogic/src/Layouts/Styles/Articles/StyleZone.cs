namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;

/// <summary>Where an article style is meant to be used (widget.json "zone").</summary>
public enum StyleZone
{
    /// <summary>In the content areas of pages.</summary>
    Contents,

    /// <summary>Once for the whole website (e.g. a cookie notice).</summary>
    Global,

    Shop,
    ShopAvailable,
    ShopData,
}
