using NorvoFen.RuntimeBusinessLogic.Webbing.Assets;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;

namespace NorvoFen.Main.Assets.UI.Images.Other.ImageSelect
{
	/// <summary>
	/// Handed back through ModalResult.Ok only. A cancelled dialog gives no instance to the caller.
	/// </summary>
	public sealed class SelectImageComponentResult
	{
		/// <summary>
		/// when the user clicked Esc, or closed the browser layer using the close button,
		/// we don't really want to do anything with the dialog (Esc for cancel is invited behavior
		/// almost everywhere), but it's a good idea to remember that OnDetailPopupClosed
		/// happened for some reason.
		///
		/// This one is set when the user decided to go ok.
		/// </summary>
		public bool WasClosedWithOK { get; set; }

		/// <summary>
		/// when == true, the user chose no image, otherwise (normal image choice) there was no choice
		/// Results can have len(Images)==0 and NoImage==false, when the user choose no images
		/// </summary>
		public bool NoImage { get; set; }

		/// <summary>
		/// single or multiple results
		/// </summary>
		public WebImageAsset[] Images { get; set; }

		/// <summary>
		/// The album of the first image in Images. Null when Images is empty.
		/// </summary>
		public WebAssetCategory Category { get; set; }
	}
}
