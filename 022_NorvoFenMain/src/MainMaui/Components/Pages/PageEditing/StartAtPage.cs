/*
 * Names the page-editing section to open first; Default has value zero, so it is the default.
 */
namespace NorvoFen.Main.Pages.UI.PageEditing;

public enum StartAtPage
{
    Default,
    Seo,
    OpenGraph,
    Attributes
}
