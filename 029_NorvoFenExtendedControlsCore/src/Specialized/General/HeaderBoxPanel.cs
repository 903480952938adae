using System.Drawing;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.Specialized.Custom;

namespace NorvoFen.ExtendedControls.Core.Specialized.General
{
	/// <summary>
	/// The caption box at the top of a main window area ("Alben und Bilder", the website name):
	/// skin header font, colour and background, caption centred vertically; enablers such as
	/// MainHeaderBoxPanelEnabler add an icon at its right edge.
	/// </summary>
	public class HeaderBoxPanel : CustomUniColorPanel
	{
		/// <summary>
		/// An icon of this size now shows at the right edge: the caption keeps clear of it (the
		/// icon sits as far from the edge as from the top, so twice its width is kept free).
		/// </summary>
		public void NotifyShowHoverIconVisible(Size iconSize)
		{
			var right = 2 * iconSize.Width;
			if (Padding.Right < right)
			{
				Padding = new Padding(Padding.Left, Padding.Top, right, Padding.Bottom);
				Invalidate();
			}
		}
	}
}
