namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.CssBackgroundImage;

/// <summary>Small helpers for the CSS values of a background.</summary>
public static class CssBackgroundImageHelper
{
    /// <summary>The parts of a CSS value ("50% auto" gives "50%", "auto"); none for an empty value.</summary>
    public static string[] Split(string? value, char separator) =>
        (value ?? string.Empty).Split(new[] { separator }, StringSplitOptions.RemoveEmptyEntries).Select(p => p.Trim()).Where(p => p.Length > 0).ToArray();
}
