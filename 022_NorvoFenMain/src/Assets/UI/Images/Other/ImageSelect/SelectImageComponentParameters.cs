using NorvoFen.RuntimeBusinessLogic.Webbing.Assets;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;

namespace NorvoFen.Main.Assets.UI.Images.Other.ImageSelect
{
	/// <summary>
	/// Input the caller provides to the image picker.
	/// </summary>
	public class SelectImageComponentParameters
	{
		/// <summary>
		/// Single or multiple
		/// </summary>
		public AssetSelectionMode SelectionMode { get; set; }

		/// <summary>
		/// If an image was currently selected, this is it
		/// </summary>
		public WebImageAsset SelectedAsset { get; set; }

		/// <summary>
		/// when true, the user can select "no image" (for example when unchecking a logo image)
		/// </summary>
		public bool EnableNoneButton { get; set; }

		/// <summary>
		/// from here, we choose images
		/// </summary>
		public WebAssetCategory Category { get; set; }
	}
}
