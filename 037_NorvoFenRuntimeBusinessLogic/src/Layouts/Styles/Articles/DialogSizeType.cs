namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;

/// <summary>How an article style's edit dialog size is given (widget.json "dialogWidthType"/"dialogHeightType").</summary>
public enum DialogSizeType
{
    /// <summary>In pixels.</summary>
    Absolute,
    Pixel = Absolute,
    Pixels = Absolute,

    /// <summary>In percent of the screen.</summary>
    Percentage,

    /// <summary>In percent of the dialog's designed size.</summary>
    Zoom,
}
