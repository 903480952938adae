/*
 * Moves a WinForms control's left edge to a given x, optionally keeping its right edge fixed, and
 * holds unscaled layout spacing constants.
 */
using System.Windows.Forms;

namespace NorvoFen.Main.Shop.ArticleVariants
{
    static class ControlMovementHelper
    {
        public static void MoveRight(Control control, int startX, bool canChangeWidth = true)
        {
            // Example: Left 20, startX 30 gives shift 10, so Left becomes 30 and Width shrinks by
            // 10. A negative shift moves the control left and widens it.
            int shiftX = startX - control.Left;
            control.Left += shiftX;
            if (canChangeWidth)
            {
                control.Width -= shiftX;
            }
        }

        public const int LabelOffsetYUnscaled = 6;
        public const int DeltaXAfterLabelUnscaled = 8;
        public const int DeltaYUnscaled = 8;
    }
}
