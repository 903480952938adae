using System.Drawing;

namespace NorvoFen.ExtendedControls.Core.Specialized.WidgetSelection.BackendDimensions;

/// <summary>
/// Schrift- und farbmäßige Erscheinung der Widget-Auswahl.
/// </summary>
public sealed class MyWidgetSelectionAppearanceInfos
{
    /// <summary>
    /// Default-Schrift des Widget-Objekts.
    /// </summary>
    public Font Font { get; init; }
    /// <summary>
    /// Kleine Default-Schrift des Widget-Objekts.
    /// </summary>
    public Font FontSmall { get; init; }
    /// <summary>
    /// Kleine fette Schrift des Widget-Objekts.
    /// </summary>
    public Font FontSmallBold { get; set; }
    /// <summary>
    /// Text-Farben standardmäßig, wenn Bitmap oder Svg.
    /// </summary>
    public Color NormalTextColor { get; init; }
    /// <summary>
    /// Text-Farbe in deaktiviertem Zustand.
    /// </summary>
    public Color DisabledTextColor { get; init; }
    /// <summary>
    /// Text-Farbe in selektiertem Zustand wenn Bitmap oder Svg.
    /// </summary>
    public Color SelectedTextColor { get; init; }
    /// <summary>
    /// Text-Farbe in Hover-Zustand wenn Bitmap oder Svg.
    /// </summary>
    public Color HoverTextColor { get; init; }
    /// <summary>
    /// Nur für Svg: Farbe in nicht selektiertem Zustand, nicht gehoverten Zustand.
    /// </summary>
    public Color SvgNormalImageColor { get; init; }
    /// <summary>
    /// Nur für Svg: Mit dieser Farbe ist das Bild disabled.
    /// </summary>
    public Color SvgDisabledImageColor { get; set; }
    /// <summary>
    /// Nur für Svg: Farbe in selektiertem Zustand.
    /// </summary>
    public Color SvgSelectedImageColor { get; init; }
    /// <summary>
    /// Nur für Svg: Farbe in gehoverten Zustand.
    /// </summary>
    public Color SvgHoverImageColor { get; init; }
    
    /// <summary>
    /// Nur für Svg.
    /// </summary>
    public Color SvgSelectedBorderColor { get; init; }
    /// <summary>
    /// Nur für Svg.
    /// </summary>
    public Color SvgHoverBorderColor { get; init; }
    /// <summary>
    /// Nur für Svg.
    /// </summary>
    public Color SvgSelectedBackgroundColor { get; init; }
    /// <summary>
    /// Nur für Svg.
    /// </summary>
    public Color SvgHoverBackgroundColor { get; init; }
    
    /// <summary>
    /// Nur für Bitmap.
    /// </summary>
    public Color BitmapNormalBorderColor { get; set; }
    /// <summary>
    /// Nur für Bitmap: Rahmen im selektierten Zustand.
    /// </summary>
    public Color BitmapSelectedBorderColor { get; init; }
    /// <summary>
    /// Nur für Bitmap: Rahmen im gehoverten Zustand.
    /// </summary>
    public Color BitmapHoverBorderColor { get; init; }
    /// <summary>
    /// Nur für Bitmap.
    /// </summary>
    public Color BitmapSelectedOverlayBackgroundColor { get; set; }
    /// <summary>
    /// Nur für Bitmap: Hintergrund im selektierten Zustand.
    /// </summary>
    public Color BitmapSelectedBackgroundColor { get; init; }
    /// <summary>
    /// Nur für Bitmap: Hintergrund im gehoverten Zustand.
    /// </summary>
    public Color BitmapHoverBackgroundColor { get; init; }
    /// <summary>
    /// Nur für Bitmap: Rahmen, der immer um das Bild gezeichnet wird.
    /// </summary>
    public Color BitmapThinBorderAlways { get; init; }
    /// <summary>
    /// Nur für Bitmap.
    /// </summary>
    public Color TooSmallImageBackgroundColor { get; set; }
    /// <summary>
    /// Nur für Bitmap.
    /// </summary>
    public Color BitmapHoverOverlayBackgroundColor { get; set; }
    
    /// <summary>
    /// Hintergrundfarbe der Zeichenfläche.
    /// </summary>
    public Color CanvasBackgroundColor { get; init; }

    /// <summary>
    /// Höhe der Default-Schrift im Widget.
    /// </summary>
    public int FontHeight => Font?.Height ?? 0;
}
