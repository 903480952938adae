/*
 * Extension methods that scale logical sizes, points and paddings from 96 DPI to a control's
 * device DPI. Every overload funnels into the float CalculateDpiAwareSizeF. That method multiplies
 * by DpiScaleFactor, and when the factor exceeds 1 it first adds an extra amount meant only for
 * high-DPI screens. Overloads that return integers truncate the scaled value, and a null control
 * scales by 1.
 */
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;

namespace NorvoFen.ExtendedControls.Core.General.HighDpiHelper
{
    public static class HighDpiFormCalculationHelper
    {
        /// <summary>
        /// Returns the device DPI divided by the 96 DPI baseline, so 144 gives 1.5; a null control
        /// counts as 1.
        /// </summary>
        public static float DpiScaleFactor(this Control control)
        {
            if (control == null)
            {
                return 1f;
            }
            return control.GetDeviceDpi() / 96f;
        }

        private static Lazy<float> GetDpiScale(Control control)
        {
            return new Lazy<float>(() =>
            {
                using var g = control.CreateGraphics();
                return g.DpiX / 96f;
            });
        }

        /// <summary>
        /// Truncates toward zero: 7 at a factor of 1.5 gives 10.5, which is returned as 10.
        /// </summary>
        public static int CalculateDpiAwareSize(this Control control, float size, float addForHighDpiOnly = 0)
            => (int)CalculateDpiAwareSizeF(control, size, addForHighDpiOnly);

        public static Size CalculateDpiAwareSize(this Control control, Size size, Size? addForHighDpiOnly = null)
            => new(
                (int)CalculateDpiAwareSizeF(control, size.Width, addForHighDpiOnly?.Width ?? 0),
                (int)CalculateDpiAwareSizeF(control, size.Height, addForHighDpiOnly?.Height ?? 0)
            );

        public static Point CalculateDpiAwareSize(this Control control, Point size, Point? addForHighDpiOnly = null)
            => new(
                (int)CalculateDpiAwareSizeF(control, size.X, addForHighDpiOnly?.X ?? 0),
                (int)CalculateDpiAwareSizeF(control, size.Y, addForHighDpiOnly?.Y ?? 0)
            );

        /// <summary>
        /// Each side is scaled on its own with its matching extra amount, and a missing extra
        /// counts as 0.
        /// </summary>
        public static Padding CalculateDpiAwareSize(this Control control, Padding size, Padding? addForHighDpiOnly = null)
            => new(
                (int)CalculateDpiAwareSizeF(control, size.Left, addForHighDpiOnly?.Left ?? 0),
                (int)CalculateDpiAwareSizeF(control, size.Top, addForHighDpiOnly?.Top ?? 0),
                (int)CalculateDpiAwareSizeF(control, size.Right, addForHighDpiOnly?.Right ?? 0),
                (int)CalculateDpiAwareSizeF(control, size.Bottom, addForHighDpiOnly?.Bottom ?? 0)
            );

        /// <summary>
        /// The double is narrowed to float before scaling, and the result is truncated to int
        /// despite the F suffix.
        /// </summary>
        public static int CalculateDpiAwareSizeF(this Control control, double size, float addForHighDpiOnly = 0)
            => (int)CalculateDpiAwareSizeF(control, (float)size, addForHighDpiOnly);

        /// <summary>
        /// One logical pixel at the control's DPI (e.g. a thin line width).
        /// </summary>
        public static float CalculateDpiAwareSizeF(this Control control)
            => CalculateDpiAwareSizeF(control, 1f);

        public static SizeF CalculateDpiAwareSizeF(this Control control, SizeF size, SizeF? addForHighDpiOnly = null)
            => new(
                CalculateDpiAwareSizeF(control, size.Width, addForHighDpiOnly?.Width ?? 0),
                CalculateDpiAwareSizeF(control, size.Height, addForHighDpiOnly?.Height ?? 0)
            );

        public static float CalculateDpiAwareSizeF(this Control control, float size, float addForHighDpiOnly = 0)
        {
            float scaleFactor = control != null ? control.DpiScaleFactor() : 1f;
            // The extra amount applies only above 100 %. Size 10 with extra 2 at 144 DPI gives (10
            // + 2) * 1.5 = 18, while at 96 DPI the result stays 10; below 96 DPI the size shrinks
            // and no extra is added.
            if (scaleFactor > 1f)
            {
                size += addForHighDpiOnly;
            }

            return size * scaleFactor;
        }
    }
}
