using System.Windows.Forms;
using NorvoFen.RuntimeBase;
using NorvoFen.RuntimeBusinessLogic;
using NorvoFen.RuntimeBusinessLogic.Webbing;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Files;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
#nullable enable

namespace NorvoFen.Main.Assets.Files.Other
{
	/// <summary>
	/// Settings passed to SelectFiles. Only Owner, SelectionMode, SelectedAsset, EnableNoneButton
	/// and AllowedFileTypes are handed to the form.
	/// </summary>
	public class SelectFilesParameters
	{
		/// <summary>
		///     the form
		/// </summary>
		public IWin32Window? Owner { get; set; }

		/// <summary>
		///     multiple or single selection?
		/// </summary>
		public Images.Other.AssetSelectionMode SelectionMode { get; set; }

		/// <summary>
		///     The file asset that was selected to begin with.
		/// </summary>
		public WebFileAsset? SelectedAsset { get; set; }

		/// <summary>
		///     True, wenn man die Verknuepfung auch theoretisch entfernen kann.
		/// </summary>
		public bool EnableNoneButton { get; set; }

		/// <summary>
		///     The category that is chosen at start.
		/// </summary>
		public WebAssetCategory? Category { get; set; }

		/// <summary>
		/// Restricts which file types the selection form offers. Null leaves the choice to the
		/// form.
		/// </summary>
		public string? AllowedFileTypes { get; set; }
	}

	public class SelectFilesResult
	{
		public WebFileAsset?[] Files { get; init; } = null!;

		/// <summary>
		/// The first selected asset, for single selection. Returns null when Files is null or
		/// empty.
		/// </summary>
		public WebFileAsset? File
		{
			get
			{
				if (Files != null && Files.Length > 0) return Files[0];
				return null;
			}
		}

		public WebAssetCategory? Category { get; set; }
	}
}
