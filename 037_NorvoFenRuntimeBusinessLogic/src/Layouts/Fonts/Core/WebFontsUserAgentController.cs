namespace NorvoFen.RuntimeBusinessLogic.Layouts.Fonts.Core;

/// <summary>
/// The user agent that downloads from font and image services send: that of a current desktop
/// browser, for which the services answer with their modern formats (WOFF2, WebP, ...).
/// </summary>
public static class WebFontsUserAgentController
{
    public const string DefaultUserAgent = @"Mozilla/5.0 (Windows NT 10.0; Win64; x64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/124.0.0.0 Safari/537.36 Edg/124.0.0.0";
}
