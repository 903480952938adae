using System;

namespace NorvoFen.ImageEditing.UI.Special.ZoomPanControl
{
    /// <summary>
    /// Clamps the zoom factors and pan offsets of the canvas to their limits. The two limits may
    /// come in either order (the pan limits of an image larger than the crop are stored as 0 and a
    /// negative maximum), so the value is kept between the smaller and the larger one.
    /// </summary>
    internal static class LimitsExtensions
    {
        public static float EnsureInsideLimits(this float value, float limit1, float limit2)
        {
            return Math.Max(Math.Min(limit1, limit2), Math.Min(Math.Max(limit1, limit2), value));
        }

        public static int EnsureInsideLimits(this int value, int limit1, int limit2)
        {
            return Math.Max(Math.Min(limit1, limit2), Math.Min(Math.Max(limit1, limit2), value));
        }
    }
}
