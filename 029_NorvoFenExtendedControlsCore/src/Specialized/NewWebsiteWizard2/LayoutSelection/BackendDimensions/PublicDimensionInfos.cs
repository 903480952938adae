/*
 * Exposes the DPI-scaled layout image size; each call builds a whole ImageInfosScaled for the
 * control just to read one dimension.
 */
using System.Windows.Forms;

namespace NorvoFen.ExtendedControls.Core.Specialized.NewWebsiteWizard2.LayoutSelection.BackendDimensions
{
	public static class PublicDimensionInfos
	{
		public static int LayoutImageWidth(Control control)
		{
			return ImageInfos.ScaleForDpi(control).LayoutInhaltSize.Width;
		}

		public static int LayoutImageHeight(Control control)
		{
			return ImageInfos.ScaleForDpi(control).LayoutInhaltSize.Height;
		}
	}
}
