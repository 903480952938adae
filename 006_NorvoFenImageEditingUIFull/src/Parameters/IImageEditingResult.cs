using NorvoFen.ImageEditing.Core.Store;

namespace NorvoFen.ImageEditing.UIFull.Parameters
{
	/// <summary>
	/// Result of the IImageEditingForm form.
	/// </summary>
	public interface IImageEditingResult
	{
		/// <summary>
		/// Store to create image operations from
		/// </summary>
		ImageOperationStoreInformation[] StoreInformations { get; set; }

		/// <summary>
		/// Name of the working copy image file read.
		/// </summary>
		string WorkingCopyImageFilePath { get; set; }
	}
}
