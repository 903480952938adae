/*
 * Carries the pens, brush, colours and selection flags that a row calculator computes once and
 * then reads while painting a list item. The base class holds what the container and paragraph
 * rows use. The derived class adds a content rectangle, optional SVG images and an optional
 * alternate image colour.
 */
using System.Drawing;
using DevExpress.Utils.Svg;

namespace NorvoFen.Main.PageContent.ColumnView.Implementation.CoreList;

//------------------------------------------------------------------------------------------------------
//------------------------------------------------------------------------------------------------------

internal class CalculatedArticleDrawingValuesCoreSimple
{
    /// <summary>
    /// Read only when the row is selected but not focused; it is nullable.
    /// </summary>
    public Pen? FramePen { get; set; }

    /// <summary>
    /// Draws the one-pixel line on the row's bottom edge; the calculators draw no separator when it
    /// is null.
    /// </summary>
    public Pen? SeparatorLinePen { get; set; }

    public Brush? BackgroundBrush { get; set; }

    /// <summary>
    /// Passed as the background colour behind the drawn header and excerpt text, while
    /// BackgroundBrush fills the whole cell.
    /// </summary>
    public Color BackgroundColor { get; set; }

    public Color TextColor { get; set; }

    /// <summary>
    /// Used for the dash-prefixed excerpt, while TextColor is used for the bold header.
    /// </summary>
    public Color SecondaryTextColor { get; set; }

    /// <summary>
    /// Together with IsSelected, this decides the frame: it is drawn only when IsSelected is true
    /// and IsFocused is false.
    /// </summary>
    public bool IsFocused { get; set; }

    public bool IsSelected { get; set; }

    //---------------------------------------------------------------------------------------------------------------

    //---------------------------------------------------------------------------------------------------------------
}

//------------------------------------------------------------------------------------------------------
//------------------------------------------------------------------------------------------------------

internal sealed class CalculatedArticleDrawingValuesSimple : CalculatedArticleDrawingValuesCoreSimple
{
    public Rectangle ContentRectangle { get; set; }

    //---------------------------------------------------------------------------------------------------------------

    //---------------------------------------------------------------------------------------------------------------

    public SvgImage? RssSvgImage { get; set; }

    public SvgImage? SymlinkSvgImage { get; set; }

    public SvgImage? SymlinkTargetSvgImage { get; set; }

    public SvgImage? ArticleSvgImage { get; set; }

    //---------------------------------------------------------------------------------------------------------------

    //---------------------------------------------------------------------------------------------------------------

    public Color? AltImageColor { get; set; }

    //---------------------------------------------------------------------------------------------------------------

    //---------------------------------------------------------------------------------------------------------------
}
