using NorvoFen.Main.PageContent.Articles.Common.DataExchange;

namespace NorvoFen.Main.ColorSelection.ForPropertyGrids;

/// <summary>
/// Value-change arguments that also record where a color change came from.
/// </summary>
public class ColorEditControlValueChangedEventArgs : EditControlValueChangedEventArgs
{
    /// <summary>
    /// Initializes a new instance of the <see cref="ColorEditControlValueChangedEventArgs"/> class
    /// with the specified change origin.
    /// </summary>
    /// <param name="origin">The origin of the change.</param>
    public ColorEditControlValueChangedEventArgs(ColorChangeOrigin origin)
    {
        this.Origin = origin;
    }

    public ColorChangeOrigin Origin { get; }
}
