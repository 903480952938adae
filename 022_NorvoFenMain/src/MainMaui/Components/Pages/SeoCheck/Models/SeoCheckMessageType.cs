/*
 * Severity of an SEO check message: error, warning or success.
 */
namespace NorvoFen.Main.Pages.UI.SeoCheck.Models;

public enum SeoCheckMessageType
{
    Error,
    Warning,
    Success
}
