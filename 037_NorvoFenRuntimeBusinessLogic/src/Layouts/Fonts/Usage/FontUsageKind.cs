namespace NorvoFen.RuntimeBusinessLogic.Layouts.Fonts.Usage;

/// <summary>Where a font is used.</summary>
public enum FontUsageKind
{
    /// <summary>A font family named in a value (a layout item, an article field).</summary>
    FontFamilyName,

    /// <summary>A web font chosen in the web fonts dialog.</summary>
    Webfont,
    WebFontsUsed = Webfont,
}
