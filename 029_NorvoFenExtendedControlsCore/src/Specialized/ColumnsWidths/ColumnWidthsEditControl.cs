using System.ComponentModel;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;


namespace NorvoFen.ExtendedControls.Core.Specialized.ColumnsWidths
{
	/// <summary>
	/// A padded panel for editing column widths with zero default margin, painted double buffered
	/// at run time.
	/// </summary>
	[Designer(typeof(MySingleLineInputCustomerDesigner))]
	public class ColumnWidthsEditControl
	: Panel
	{
		public ColumnWidthsEditControl()
		{
			if (!DesignModeHelper.IsDesignMode)
			{

				// Enable high-performance painting
				this.DoubleBuffered = true;

				// Do all painting in WM_PAINT
				SetStyle(ControlStyles.AllPaintingInWmPaint, true);

				// Force Painting Entire Control
				SetStyle(ControlStyles.ResizeRedraw, true);

				// Paint the control itself and enable Optimized Double Buffering
				SetStyle(ControlStyles.UserPaint, true);
				SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

				// Apply changes
				this.UpdateStyles();
			}
		}
		protected override Padding DefaultMargin => new Padding(0, 0, 0, 0);
	}

}
