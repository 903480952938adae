using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace NorvoFen.ExtendedControls.Core.General
{
    /// <summary>
    /// Reads and sets the formatting rectangle of a text box (the area the text is laid out in),
    /// through EM_GETRECT and EM_SETRECT.
    /// </summary>
    internal static class RichTextBoxExtensions
    {
        private const int EMGetrect = 0xB2;
        private const int EMSetrect = 0xB3;

        [StructLayout(LayoutKind.Sequential)]
        private struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }

        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern IntPtr SendMessageRect(IntPtr hWnd, int msg, IntPtr wParam, ref RECT rect);

        public static Rectangle GetFormattingRect(TextBoxBase textBox)
        {
            var rect = new RECT();
            SendMessageRect(textBox.Handle, EMGetrect, IntPtr.Zero, ref rect);
            return Rectangle.FromLTRB(rect.Left, rect.Top, rect.Right, rect.Bottom);
        }

        public static void SetFormattingRect(TextBoxBase textBox, Rectangle rectangle)
        {
            var rect = new RECT { Left = rectangle.Left, Top = rectangle.Top, Right = rectangle.Right, Bottom = rectangle.Bottom };
            SendMessageRect(textBox.Handle, EMSetrect, IntPtr.Zero, ref rect);
        }

        /// <summary>
        /// Shrinks the current formatting rectangle by the margins on each side.
        /// </summary>
        public static void SetInnerMargins(TextBoxBase textBox, int left, int top, int right, int bottom)
        {
            var rect = GetFormattingRect(textBox);
            SetFormattingRect(textBox, new Rectangle(left, top, rect.Width - left - right, rect.Height - top - bottom));
        }
    }
}
