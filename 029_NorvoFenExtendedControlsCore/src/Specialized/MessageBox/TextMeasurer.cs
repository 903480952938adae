/*
 * Measures how large a string will draw, in two ways. MeasureDisplayStringWidth is a Graphics
 * extension that returns the right edge of one measured character range. MeasureText strips markup
 * tags and measures the remaining plain text with a DPI-adjusted font within a maximum size.
 * prepareText and isHtml serve only MeasureText: they decide whether tags are present and remove
 * them before measuring.
 */
using System;
using System.Drawing;

using DevExpress.Utils.Text;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace NorvoFen.ExtendedControls.Core.Specialized.MessageBox
{
    internal static class TextMeasurer
    {
        public static int MeasureDisplayStringWidth(this Graphics graphics, string text, Font font, StringFormat format)
        {
            // One range covers the whole text, and its bounds inside a 1000 by 1000 layout box
            // give the width; a right edge of 57.8 is returned as 57. The caller's StringFormat
            // keeps the ranges set here.
            RectangleF rect = new RectangleF(0, 0, 1000, 1000);
            CharacterRange[] ranges = { new CharacterRange(0, text.Length) };
            format.SetMeasurableCharacterRanges(ranges);

            Region[] regions = graphics.MeasureCharacterRanges(text, font, rect, format);
            rect = regions[0].GetBounds(graphics);
            return (int)rect.Right;
        }

        public static Size MeasureText(Control owner, string text, Size maxSize, Font font = null)
        {
            // Tags are removed first so they do not count toward the measured size.
            text = prepareText(text);

            using (Graphics g = owner.CreateGraphics())
            {
                StringFormat format = new StringFormat();
                format.FormatFlags = StringFormatFlags.NoClip;

                // Falls back to the skin's dialog font when no font is given. The holder is
                // disposed once measuring is done.
                using (var fontHig = HighDpiTools.CreateFontHighDpiFixerHolder(font ?? ProducerSkinManager.Instance.Common.DialogNormalControlFont, g, owner))
                {
                    Size s = TextUtils.GetStringSize(g, text, fontHig.Font, format, maxSize.Width, maxSize.Height);
                    s = HighDpiTools.CheckAdjustForDpiError(s, g, owner);
                    return new Size(s.Width, s.Height);
                }
            }
        }

        /// <summary>
        /// Stripping runs only when isHtml finds a tag, and plain text comes back untouched and
        /// untrimmed. Replacements are case-sensitive, and opening tags with attributes are removed
        /// by a lazy match up to the next '&gt;'. For example,
        /// '&lt;color=red&gt;Hi&lt;/color&gt;&lt;br&gt;x' becomes 'Hi', a newline and 'x'.
        /// </summary>
        private static string prepareText(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }

            if (!isHtml(text))
            {
                return text;
            }

            text = text.Trim();

            text = text.Replace("<br>", Environment.NewLine);

            text = text.Replace("</color>", string.Empty);
            text = text.Replace("</backcolor>", string.Empty);
            text = text.Replace("</size>", string.Empty);
            text = text.Replace("</b>", string.Empty);
            text = text.Replace("</i>", string.Empty);
            text = text.Replace("</u>", string.Empty);
            text = text.Replace("</href>", string.Empty);

            text = Regex.Replace(text, @"<href.*?>", string.Empty);
            text = Regex.Replace(text, @"<color.*?>", string.Empty);
            text = Regex.Replace(text, @"<backcolor.*?>", string.Empty);
            text = Regex.Replace(text, @"<size.*?>", string.Empty);
            text = Regex.Replace(text, @"<image.*?>", string.Empty);

            text = text.Replace("<b>", string.Empty);
            text = text.Replace("<i>", string.Empty);
            text = text.Replace("<u>", string.Empty);

            return text;
        }

        /// <summary>
        /// True when some '&lt;' comes before the first '&gt;'. 'x&lt;b&gt;y' qualifies; 'a &gt; b
        /// &lt; c' does not (first '&gt;' at 2, '&lt;' at 6), and neither does 'a&lt;b' (no
        /// '&gt;').
        /// </summary>
        private static bool isHtml(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return false;
            }

            int openIndex = text.IndexOf('<');
            int closeIndex = text.IndexOf('>');
            if (openIndex < 0 || closeIndex <= openIndex)
            {
                return false;
            }
            return true;
        }
    }
}
