/*
 * Event data carrying a floating-point size, which is fixed at construction.
 */
using System;
using System.Drawing;

namespace NorvoFen.ImageEditing.UI.HeaderEditControls.Crop
{
	internal class RealSizeChangedEventArgs : EventArgs
	{
		public RealSizeChangedEventArgs(SizeF size)
		{
			this.Size =size;
		}

		public SizeF Size { get; }
	}
}
