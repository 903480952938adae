/*
 * Supplies a font whose point size is corrected for a mismatch between a drawing surface's DPI and
 * the control's device DPI, using HighDpiTools.CheckAdjustForDpiError. A new font is created only
 * when the corrected size differs; otherwise Font returns the caller's font. Use it in a using
 * block, because Dispose releases only the font it created and never the caller's.
 */
namespace NorvoFen.ExtendedControls.Core.General.HighDpiHelper
{
    public sealed class HighDpiFontFixerHolder : IDisposable
    {
        private readonly Font _modifiedFont;
        private readonly Font _originalFont;

        public HighDpiFontFixerHolder(Font font, Graphics graphics, Control control)
        {
            _originalFont = font;
            if (graphics != null && control != null)
            {
                float scaled = HighDpiTools.CheckAdjustForDpiError(_originalFont.Size, graphics, control);
                // Example: a 9 pt font with graphics DpiX 96 and control DPI 192 gives 18 pt, so a
                // new font is built; if the sizes are equal, the original font is kept.
                if (Math.Abs(scaled - _originalFont.Size) > float.Epsilon)
                {
                    _modifiedFont = new Font(_originalFont.FontFamily, scaled, _originalFont.Style);
                }
            }
        }

        public HighDpiFontFixerHolder(Font font, DevExpress.Utils.Drawing.GraphicsCache graphics, Control control)
        {
            _originalFont = font;
            if (graphics != null && control != null)
            {
                float scaled = HighDpiTools.CheckAdjustForDpiError(_originalFont.Size, graphics, control);
                if (Math.Abs(scaled - _originalFont.Size) > float.Epsilon)
                {
                    _modifiedFont = new Font(_originalFont.FontFamily, scaled, _originalFont.Style);
                }
            }
        }

        public Font Font => _modifiedFont ?? _originalFont;

        public void Dispose()
        {
            _modifiedFont?.Dispose();
        }
    }
}
