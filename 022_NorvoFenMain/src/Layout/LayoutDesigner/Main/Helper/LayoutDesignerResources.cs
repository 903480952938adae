using System.Drawing;

namespace NorvoFen.Main.Layout.LayoutDesigner.Main.Helper;

/// <summary>
/// The overlay images of the layout tiles in the designer (the licence banner, the scope marks).
/// The art is missing: each is a blank, transparent placeholder of its place's size.
/// </summary>
internal static class LayoutDesignerResources
{
    private static Bitmap? _bannerSmall;
    private static Bitmap? _layoutUser;
    private static Bitmap? _layoutProject;

    /// <summary>The "licence needed" banner across a tile's corner.</summary>
    internal static Bitmap Banderole_Klein => _bannerSmall ??= new Bitmap(64, 64);

    /// <summary>The mark of a layout of the user.</summary>
    internal static Bitmap Layout_im_User => _layoutUser ??= new Bitmap(16, 16);

    /// <summary>The mark of a layout in the program's (project) folder.</summary>
    internal static Bitmap Layout_im_Projekt => _layoutProject ??= new Bitmap(16, 16);
}
