using System;
using System.Windows.Forms;
using NorvoFen.ImageEditing.Core.Store;
using NorvoFen.ImageEditing.UI;

namespace NorvoFen.ImageEditing.UIFull.Parameters
{
	/// <summary>
	/// Parameters forwarded to the image editing form.
	/// </summary>
	public interface IImageEditingParameters
	{
		/// <summary>
		/// Form that is used as the owner of the IImageEditingForm form.
		/// </summary>
		IWin32Window Owner { get; set; }

		/// <summary>
		/// Is size of the image allowed to be changed?
		/// </summary>
		bool AllowResize { get; set; }

		/// <summary>
		/// Is image allowed to be rotated?
		/// </summary>
		bool AllowRotate { get; set; }

		/// <summary>
		/// Is image allowed to be cropped?
		/// </summary>
		bool AllowCrop { get; set; }

		/// <summary>
		/// Is zoomed cropping allowed?
		/// </summary>
		bool AllowCropZoom { get; set; }

		/// <summary>
		/// Is non-rectangular cropping allowed?
		/// </summary>
		bool AllowNonRectangularCrop { get; set; }

		/// <summary>
		/// Rotate clockwise?
		/// </summary>
		bool Clockwise { get; set; }

		/// <summary>
		/// Name of the original image file to read.
		/// </summary>
		string OriginalImageFilePath { get; set; }

		/// <summary>
		/// Name of the working copy image file to read. This file will be written after the IImageEditingForm was displayed.
		/// </summary>
		string WorkingCopyImageFilePath { get; set; }

		/// <summary>
		/// Use embedded color profile or not?
		/// </summary>
		bool UseEmbeddedColorManagement { get; set; }

		/// <summary>
		/// Forced output size when using cropping with Zoom
		/// </summary>
		System.Drawing.Size ForceCropZoomSize { get; set; }

		/// <summary>
		/// Image operations to restore from
		/// </summary>
		ImageOperationStoreInformation[] StoreInformations { get; set; }

		/// <summary>
		/// Action performed on click on image information text
		/// </summary>
		Action HandleInfoLinkClick { get; set; }

		/// <summary>
		/// Tab page to display first
		/// </summary>
		InitialTabPage InitialTabPage { get; set; }

	}
}
