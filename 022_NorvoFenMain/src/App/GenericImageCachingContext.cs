/*
 * Keeps scaled images as files in an image-cache folder below the downloaded dynamic code base
 * folder. The caller's key is the file name, and a cached image is served only while it is not
 * notably older than its source image.
 */
using System.Drawing;
using Zeta.VoyagerLibrary.Core.Tools.Imaging;
using ZetaShortPaths;
using NorvoFen.Main.AppHost;
using NorvoFen.BaseImaging;
using NorvoFen.RuntimeBase.Imaging;
using NorvoFen.RuntimeBusinessLogic.Common;

namespace NorvoFen.Main.App;

public sealed class GenericImageCachingContext : IGenericImageCachingContext
{
	#region Private properties

	/// <summary>
	/// Recomputed and passed through CheckCreate on every access, so each cache call resolves the
	/// folder anew.
	/// </summary>
	private static DirectoryInfo? cacheBaseFolderPath => MainHost.Instance.FolderStorageManager.DownloadedDynamicCodeBaseFolderPath.CombineDirectory("image-cache").CheckCreate();

	#endregion Private properties

	#region IGenericImageCachingContext interface

	Image? IGenericImageCachingContext.GetScaledImageFromCache(string key, string? originatingImageFilePath, bool loadImagesWithColorProfile)
	{
		var fullKey = makeFullKey(key);
		var cacheFile = cacheBaseFolderPath?.CombineFile(fullKey);
		// The cache is used only if both the cache file and the originating image file exist;
		// otherwise null is returned.
		if ((cacheFile != null) && cacheFile.Exists && (originatingImageFilePath != null)
			&& new FileInfo(originatingImageFilePath).Exists)
		{
			var cacheFileTimeStampUtc = cacheFile.LastWriteTime;
			var originatingImageFileTimeStampUtc = new FileInfo(originatingImageFilePath).LastWriteTime;
			// The result is positive when the cache file was written after the source. Example: a
			// cache file written 10 seconds before the source gives -10, which is below -5, so
			// null is returned; up to 5 seconds older is tolerated.
			var deltaSeconds = (cacheFileTimeStampUtc - originatingImageFileTimeStampUtc).TotalSeconds;
			if (deltaSeconds < -5)
				return null;

			var result = new ZetaImagingLoaderSaver().LoadImage(cacheFile, loadImagesWithColorProfile, information: null);
			return result;
		}

		return null;
	}

	void IGenericImageCachingContext.PutScaledImageToCache(string key, Image? image)
	{
		var fullKey = makeFullKey(key);
		var cacheFile = cacheBaseFolderPath?.CombineFile(fullKey);
		// A null image removes the entry for the key instead of storing one.
		if (image == null)
		{
			cacheFile.SafeDelete();
			return;
		}

		if (cacheFile != null)
		{
			new ZetaImagingLoaderSaver().SaveImage(cacheFile, image);
		}
	}

	/// <summary>
	/// Returns the key unchanged, so the caller's key becomes the cache file name as is.
	/// </summary>
	private static string makeFullKey(string key)
	{
		return key;
	}

	#endregion IGenericImageCachingContext interface
}
