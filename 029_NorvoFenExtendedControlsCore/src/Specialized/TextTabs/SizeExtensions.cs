/*
 * Shrinks a rectangle inward by a padding: for example (0,0,100,50) padded 5 on every side gives
 * (5,5,90,40).
 */
using System.Drawing;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
namespace NorvoFen.ExtendedControls.Core.Specialized.TextTabs
{
	internal static class SizeExtensions
	{
		#region Public Extensions

		public static Rectangle Pad(this Rectangle rect, Padding pad)
		{
			return new Rectangle(
				rect.X + pad.Left,
				rect.Y + pad.Top,
				rect.Width - (pad.Left + pad.Right),
				rect.Height - (pad.Top + pad.Bottom));
		}
		#endregion
	}
}
