// Stand-in additions to DevExpress.Utils (DevExpress WinForms, paid, not served) that the bars and ribbon stand-in needs: arrow directions, the cache's scale factor and attribute drawing, skin property lookup.
using System.Drawing.Imaging;

namespace DevExpress.Utils.Drawing
{
    public enum MarkArrowDirection { None, Up, Down, Left, Right }

    public static class GraphicsCacheXtraBarsExtensions
    {
        extension(GraphicsCache cache)
        {
            /// <summary>The DPI scale of the surface drawn on (1 at 96 DPI).</summary>
            public float ScaleFactor => cache.ScaleDPI.ScaleFactorVert;

            public void DrawImage(Image image, Rectangle destRect, Rectangle srcRect, ImageAttributes attributes) =>
                cache.Graphics.DrawImage(image, destRect, srcRect.X, srcRect.Y, srcRect.Width, srcRect.Height, GraphicsUnit.Pixel, attributes);
        }
    }
}

namespace DevExpress.Skins
{
    public static class SkinPropertiesXtraBarsExtensions
    {
        public static bool ContainsProperty(this SkinProperties properties, string name) => properties.ContainsKey(name);
    }
}

namespace DevExpress.Skins
{
    public static class SkinManagerXtraBarsExtensions
    {
        extension(SkinManager)
        {
            /// <summary>Turns form skinning off again (the counterpart of EnableFormSkins).</summary>
            public static void DisableFormSkins() =>
                typeof(SkinManager).GetProperty(nameof(SkinManager.FormSkinsEnabled)).SetValue(null, false);
        }
    }
}
