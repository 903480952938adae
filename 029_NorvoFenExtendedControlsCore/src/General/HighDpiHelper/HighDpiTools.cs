/*
 * Corrects sizes measured on a Graphics whose DpiX differs from the owning control's device DPI,
 * scaling them by owner DPI divided by graphics DpiX. All the logic sits in the two SizeF
 * overloads, one for a plain Graphics and one for a DevExpress GraphicsCache. The int, float, Size
 * and Rectangle overloads wrap their value in a SizeF and unwrap the result. Overloads without a
 * Graphics create one from the owner, call through and dispose it. A null owner or graphics
 * returns the input unchanged, and the factory methods hand out HighDpiFontFixerHolder instances
 * that apply the same correction to fonts.
 */
namespace NorvoFen.ExtendedControls.Core.General.HighDpiHelper
{
    public static class HighDpiTools
    {
        public static HighDpiFontFixerHolder CreateFontHighDpiFixerHolder(Font font, Graphics graphics, Control control)
        {
            return new HighDpiFontFixerHolder(font, graphics, control);
        }

        public static HighDpiFontFixerHolder CreateFontHighDpiFixerHolder(Font font, DevExpress.Utils.Drawing.GraphicsCache graphics, Control control)
        {
            return new HighDpiFontFixerHolder(font, graphics, control);
        }

        public static Size CheckAdjustForDpiError(Size calculatedSize, Graphics graphics, Control owner)
        {
            // ToSize truncates, so a width of 10.5 becomes 10.
            return CheckAdjustForDpiError(new SizeF(calculatedSize), graphics, owner).ToSize();
        }

        public static SizeF CheckAdjustForDpiError(SizeF calculatedSize, Control owner)
        {
            if (owner == null)
            {
                return calculatedSize;
            }
            // A Graphics is created for the owner just for this check and is disposed on return.
            using var graphics = owner.CreateGraphics();
            return CheckAdjustForDpiError(calculatedSize, graphics, owner);
        }

        public static int CheckAdjustForDpiError(int calculatedSize, Control owner)
        {
            if (owner == null)
            {
                return calculatedSize;
            }
            using var graphics = owner.CreateGraphics();
            return CheckAdjustForDpiError(calculatedSize, graphics, owner);
        }

        public static int CheckAdjustForDpiError(int calculatedSize, Graphics graphics, Control owner)
        {
            // The value is placed in both dimensions, and only Width is read back, truncated to
            // int.
            return (int)CheckAdjustForDpiError(new SizeF(calculatedSize, calculatedSize), graphics, owner).Width;
        }

        public static float CheckAdjustForDpiError(float calculatedSize, Control owner)
        {
            if (owner == null)
            {
                return calculatedSize;
            }
            using var graphics = owner.CreateGraphics();
            return CheckAdjustForDpiError(calculatedSize, graphics, owner);
        }

        public static float CheckAdjustForDpiError(float calculatedSize, Graphics graphics, Control owner)
        {
            return CheckAdjustForDpiError(new SizeF(calculatedSize, calculatedSize), graphics, owner).Width;
        }

        public static Rectangle CheckAdjustForDpiError(Rectangle calculatedSize, DevExpress.Utils.Drawing.GraphicsCache graphics, Control owner)
        {
            // Only the size is corrected; the location is kept as given.
            return new Rectangle(calculatedSize.Location, CheckAdjustForDpiError(new SizeF(calculatedSize.Size), graphics, owner).ToSize());
        }

        public static Rectangle CheckAdjustForDpiError(Rectangle calculatedSize, Control owner)
        {
            if (owner == null)
            {
                return calculatedSize;
            }
            using var graphics = owner.CreateGraphics();
            return CheckAdjustForDpiError(calculatedSize, graphics, owner);
        }

        public static Rectangle CheckAdjustForDpiError(Rectangle calculatedSize, Graphics graphics, Control owner)
        {
            return new Rectangle(calculatedSize.Location, CheckAdjustForDpiError(new SizeF(calculatedSize.Size), graphics, owner).ToSize());
        }

        public static Size CheckAdjustForDpiError(Size calculatedSize, DevExpress.Utils.Drawing.GraphicsCache graphics, Control owner)
        {
            return CheckAdjustForDpiError(new SizeF(calculatedSize), graphics, owner).ToSize();
        }

        public static SizeF CheckAdjustForDpiError(SizeF calculatedSize, Graphics graphics, Control owner)
        {
            if (graphics == null || owner == null)
            {
                return calculatedSize;
            }
            // Only the horizontal DPI is compared, and the height is scaled by the same factor.
            if (Math.Abs(graphics.DpiX - owner.GetDeviceDpi()) > float.Epsilon)
            {
                // Example: sizes measured on a 96 DPI graphics for a 144 DPI owner get a factor of
                // 1.5, so 20 x 10 becomes 30 x 15. A 144 DPI graphics for a 96 DPI owner gives a
                // factor of 2/3.
                float factor = (float)(owner.GetDeviceDpi() / graphics.DpiX);
                return new SizeF
                {
                    Width = calculatedSize.Width * factor,
                    Height = calculatedSize.Height * factor,
                };
            }

            return calculatedSize;
        }

        public static SizeF CheckAdjustForDpiError(SizeF calculatedSize, DevExpress.Utils.Drawing.GraphicsCache graphics, Control owner)
        {
            // A cache without an underlying Graphics counts as no graphics, and the size is
            // returned unchanged.
            if (graphics?.Graphics == null || owner == null)
            {
                return calculatedSize;
            }
            if (Math.Abs(graphics.Graphics.DpiX - owner.GetDeviceDpi()) > float.Epsilon)
            {
                float factor = (float)(owner.GetDeviceDpi() / graphics.Graphics.DpiX);
                return new SizeF
                {
                    Width = calculatedSize.Width * factor,
                    Height = calculatedSize.Height * factor,
                };
            }

            return calculatedSize;
        }

        public static int CheckAdjustForDpiError(int calculatedSize, DevExpress.Utils.Drawing.GraphicsCache graphics, Control owner)
        {
            return (int)CheckAdjustForDpiError(new SizeF(calculatedSize, calculatedSize), graphics, owner).Width;
        }

        /// <summary>
        /// Uses the same approach as the int overload but keeps the fractional width.
        /// </summary>
        public static float CheckAdjustForDpiError(float calculatedSize, DevExpress.Utils.Drawing.GraphicsCache graphics, Control owner)
        {
            return CheckAdjustForDpiError(new SizeF(calculatedSize, calculatedSize), graphics, owner).Width;
        }
    }
}
