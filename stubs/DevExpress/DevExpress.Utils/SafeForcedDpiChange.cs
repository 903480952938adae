// Stand-in for DevExpress.Utils helpers that 029's drawing code calls: forced-DPI drawing scopes,
// RectangleHelper and the SVG colourization modes.
using System.Drawing;
using DevExpress.Skins;
using DevExpress.Utils.Drawing;

namespace DevExpress.Utils
{
    /// <summary>How an SVG image takes the skin's colours: Full paints every shape in the fore colour.</summary>
    public enum SvgImageColorizationMode { Default, None, CommonPalette, Full }

    public static class RectangleHelper
    {
        /// <summary>A rectangle of the given size centred in bounds (it may stick out when larger).</summary>
        public static Rectangle GetCenterBounds(Rectangle bounds, Size size) =>
            new(bounds.X + (bounds.Width - size.Width) / 2, bounds.Y + (bounds.Height - size.Height) / 2, size.Width, size.Height);
    }
}

namespace DevExpress.Utils.Drawing
{
    /// <summary>Draws the focus frames of a cache at the cache's DPI until disposed, then restores the previous scale.</summary>
    public sealed class SafeForcedXPaintDpiChange : IDisposable
    {
        private readonly DevExpress.Utils.Paint.XPaint _paint;
        private readonly float _previous;

        private SafeForcedXPaintDpiChange(GraphicsCache cache)
        {
            _paint = cache.Paint;
            _previous = _paint.DpiScale;
            _paint.DpiScale = cache.ScaleFactor;
        }

        public static SafeForcedXPaintDpiChange Create(GraphicsCache cache) => new(cache);

        public void Dispose() => _paint.DpiScale = _previous;
    }
}

namespace DevExpress.Skins
{
    /// <summary>Draws a skin element at the given scale until disposed, then restores its previous scale. The
    /// stand-in ships no theme images, so setDefaultImagesForCurrentTheme has nothing to reload.</summary>
    public sealed class SafeForcedSkinElementDpiChange : IDisposable
    {
        private readonly SkinElement _element;
        private readonly float _previous;

        private SafeForcedSkinElementDpiChange(SkinElement element, float scaleFactor)
        {
            _element = element;
            _previous = element?.ScaleFactor ?? 1f;
            if (element != null) element.ScaleFactor = scaleFactor;
        }

        public static SafeForcedSkinElementDpiChange Create(SkinElement element, float scaleFactor, bool setDefaultImagesForCurrentTheme) =>
            new(element, scaleFactor);

        public void Dispose()
        {
            if (_element != null) _element.ScaleFactor = _previous;
        }
    }
}
