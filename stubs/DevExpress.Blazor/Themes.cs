// Stand-in for the DevExpress Blazor themes: the one plain stylesheet of the stand-in
// (wwwroot/dx-blazor.css), which the host page links.

namespace DevExpress.Blazor.Themes;

public static class Themes
{
    public const string StylesheetPath = "_content/DevExpress.Blazor/dx-blazor.css";
}
