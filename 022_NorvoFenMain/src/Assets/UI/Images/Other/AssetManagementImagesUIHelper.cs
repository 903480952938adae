/*
 * Turns a base64 image data URI pasted into the HTML editor into an image asset in the project's
 * auto-import category. It decodes the payload, writes it to a fresh temp folder, measures it, and
 * caps its width at the project's maximum original width. The import itself runs inside a
 * long-progress runner. importQuickImageAsync either returns an existing asset by object ID or
 * hands off to importQuickImageCore, which builds the asset and its import format from the
 * requested size. The temp folder is removed in a finally, whether the import succeeds or throws.
 */
using System.Drawing;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Assets.UI.Images.GenericSelection.Models;
using NorvoFen.Main.Shell.UI.Main.BusinessLogic;
using NorvoFen.RuntimeBase.Images;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using ZetaShortPaths;


namespace NorvoFen.Main.Assets.UI.Images.Other;


internal static class AssetManagementImagesUIHelper
{
	/// <summary>
	/// Height paired with the project's maximum original width whenever a size cap is built, both
	/// in the paste path and in importQuickImageCore.
	/// </summary>
	private const int MaxY = 10000;

	#region Public Functions

	public static async Task<WebImageAsset?> ImportImageFromBase64FromHtmlEditorAsync(string fullBase64WithPrefix)
	{
		// Returns null rather than throwing for empty input, for data URIs that are not images,
		// and for strings lacking the comma that separates header from payload.
		if (string.IsNullOrEmpty(fullBase64WithPrefix) ||
		    !fullBase64WithPrefix.StartsWithNoCase("data:image/") ||
		    !fullBase64WithPrefix.Contains(","))
		{
			return null;
		}

		// Everything after the first comma is the payload, e.g. "data:image/png;base64,XYZ" yields
		// "XYZ".
		string base64 = fullBase64WithPrefix[(fullBase64WithPrefix.IndexOf(',') + 1)..];

		// Convert.FromBase64String throws FormatException on malformed payloads, and nothing here
		// catches it.
		var bytes = Convert.FromBase64String(base64);

		// The extension is the text between "data:image/" and the first ';', lower-cased, so
		// "data:image/PNG;base64,..." gives "png".
		string ext = fullBase64WithPrefix["data:image/".Length..fullBase64WithPrefix.IndexOf(';')].ToLowerInvariant();

		if (ext is "jpeg")
		{
			ext = "jpg";
		}

		// The file name is built from the current short date with '/' and '\' replaced by '-', so
		// date separators cannot create path segments.
		string name = $"Eingefügt am {DateTime.Now.ToString("d").Replace('/', '-').Replace('\\', '-')}.{ext}";

		// Each call writes into its own GUID-named subfolder, so two pastes on the same day with
		// the same date-based name do not collide.
		var folderPath = ZspIOHelper.GetTempDirectory().CombineDirectory(Guid.NewGuid().ToString("N")).CheckCreate();
		try
		{
			var filePath = folderPath.CombineFile(name);

			filePath.WriteAllBytes(bytes);

			var webProject = MainHost.Instance.Project;

			Size dim = getImageDimensions(filePath);

			// Only images wider than the limit get an explicit cap. With a limit of 1920, a
			// 3000×2000 paste gives 1920×10000. An 800×600 paste passes Size.Empty, which
			// importQuickImageCore turns into the same 1920×10000 cap.
			Size newSize = (dim.Width > webProject.SettingsImages.MaxOriginalImageWidth) ?
				new Size(webProject.SettingsImages.MaxOriginalImageWidth, MaxY) :
				Size.Empty;

			var category = webProject.AssetManager.GetImageAssetAutoImportedCategory(StoreInformation.All);

			var imageAsset = await importQuickImageAsync(category, webProject,
				new GenericImageSelectionResultItem
				{
					SelectedFilePath = filePath,
					SuggestedFileName = filePath.Name
				}, newSize);

			return imageAsset;
		}
		finally
		{
			// Runs after the awaited import has returned or thrown, so the file is no longer
			// needed when its folder is deleted.
			folderPath.SafeDelete();
		}
	}

	#endregion

	#region Kein Public

	/// <summary>
	/// An existing asset is returned directly when the selection carries an object ID. Null is
	/// returned when there is no category or no file path. Otherwise the core import runs under the
	/// progress runner and the created asset is returned, with name forwarded as the asset name.
	/// </summary>
	private static async Task<WebImageAsset?> importQuickImageAsync(WebAssetCategory? categoryToImportInto, WebProject webProject,
		GenericImageSelectionResultItem fileToImport, Size newSize, string? name = null)
	{
		if (!string.IsNullOrEmpty(fileToImport.SelectedImageAssetObjectID))
		{
			return webProject.AssetManager.GetImageAssetByObjectID(fileToImport.SelectedImageAssetObjectID);
		}

		if (categoryToImportInto is null || fileToImport.SelectedFilePath is null)
		{
			return null;
		}

		WebImageAsset? imageAsset = null;

		// The result is passed out through the captured local because the callback itself only
		// returns a Task.
		await ShellLongProgressRunner.RunAsync(_ =>
		{
			imageAsset = importQuickImageCore(categoryToImportInto, webProject, fileToImport, newSize, name);
			return Task.CompletedTask;
		}, "Importiere Bild…");

		return imageAsset;
	}

	private static WebImageAsset importQuickImageCore(WebAssetCategory categoryToImportInto, WebProject webProject,
		GenericImageSelectionResultItem fileToImport, Size newSize, string? name)
	{
		// The new asset is placed after the category's highest order position and uses the
		// project's default compression.
		var newAsset =
			new WebImageAsset(webProject)
			{
				CategoryID = categoryToImportInto.ID,
				OrderPosition = categoryToImportInto.HighestAssetOrderPosition + 1,
				Compression = webProject.SettingsImages.DefaultCompression
			};

		Size sizeToImportWith = new Size(webProject.SettingsImages.MaxOriginalImageWidth, MaxY);

		// Only int.MaxValue in both dimensions turns the max-width and max-height limits off. Any
		// other size sets both limits, and Size.Empty (0×0) falls back to
		// MaxOriginalImageWidth×MaxY.
		var format = newSize.Width != int.MaxValue || newSize.Height != int.MaxValue
			? new WebImageImportFormat
			{
				DstType = ImageImportDestinationFormat.Inline,
				SetMaxWidth = true,
				SetMaxHeight = true,
				MaxWidth = newSize == Size.Empty ? sizeToImportWith.Width : newSize.Width,
				MaxHeight = newSize == Size.Empty ? sizeToImportWith.Height : newSize.Height,
			}
			: new WebImageImportFormat
			{
				DstType = ImageImportDestinationFormat.Inline,
				SetMaxWidth = false,
				SetMaxHeight = false,
			};

		// SelectedFilePath was null-checked in importQuickImageAsync before this point, which is
		// why the null-forgiving operator is used.
		WebImageAssetImportController.SafeImport(StoreInformation.All,
			newAsset, fileToImport.SelectedFilePath!, getSuggestedFileName(fileToImport), format, true,
			assetName: name);

		return newAsset;
	}

	/// <summary>
	/// Prefers the explicit suggested name, then the selected file's own name, and returns null
	/// when neither is set.
	/// </summary>
	private static string? getSuggestedFileName(GenericImageSelectionResultItem fileToImport)
	{
		if (!string.IsNullOrEmpty(fileToImport.SuggestedFileName))
		{
			return fileToImport.SuggestedFileName;
		}

		return fileToImport.SelectedFilePath?.Name;
	}

	/// <summary>
	/// Tries the WebP-specific probe first and uses the general imaging helper only when that probe
	/// reports failure.
	/// </summary>
	private static Size getImageDimensions(FileInfo imageFilePath)
	{
		if (ProducerImageHelper.TryGetWebPImageDimensions(imageFilePath, out var size))
		{
			return size;
		}

		return Zeta.VoyagerLibrary.Core.Tools.Imaging.ImageHelper.GetImageDimensions(imageFilePath);
	}

	#endregion
}
