using NorvoFen.RuntimeBusinessLogic.Layouts.Fonts.Google;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Fonts.Core;

/// <summary>The web fonts a program offers (the catalogue of <see cref="WebFontsBusinessController"/>).</summary>
public interface IWebFontsProvider
{
    IEnumerable<GoogleFontModel> AllFonts { get; }
}
