using System.Drawing;

namespace NorvoFen.TaskBarBuddy.DesktopNotifications.Impl.OwnerDrawn {
    internal static class CalculationHelper {
        /// <summary>
        /// The height that keeps the aspect ratio of the size at the given width.
        /// </summary>
        public static int CalculateAspectRatioHeight(Size size, int width) =>
            size.Width <= 0 ? 0 : (int)((long)size.Height * width / size.Width);
    }
}
