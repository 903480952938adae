/*
 * Loads and saves images, sending paths whose extension is ".webp" (in any letter case) to the
 * Skia-based codec and every other path to ImageHelper. Every load and save path runs inside
 * ZspSimpleFileAccessProtector.Protect with ImplHelper.ProtectorInfo. Overloads without a mode use
 * lossy WebP. WebP quality is 100 when lossless, and otherwise 90 or the given JPEG quality.
 */
using System.Drawing;
using NorvoFen.BaseImaging.Internal;
using NorvoFen.SkiaSharp;
using Zeta.VoyagerLibrary.Core.Tools.Imaging;
using ZetaShortPaths;

namespace NorvoFen.BaseImaging;

public sealed class ZetaImagingLoaderSaver
{
	public Image LoadImage(FileInfo filePath, bool useEmbeddedColorManagement = false, SvgHelperRenderInformation? information = null)
	{
		// The WebP branch hands the codec only the path, so the color-management and SVG render
		// arguments take effect only for non-WebP files.
		return ZspSimpleFileAccessProtector.Protect(() => isWebPFile(filePath) ? RalvenorSkiaImageCodec.LoadWebPImage(filePath) : ImageHelper.LoadImage(filePath, useEmbeddedColorManagement, information), ImplHelper.ProtectorInfo);
	}

	public FileInfo SaveImage(FileInfo filePath, Image image)
	{
		return SaveImage(filePath, image, ZetaImagingWebPCompressionMode.Lossy);
	}

	public FileInfo SaveImage(FileInfo filePath, Image image, ZetaImagingWebPCompressionMode webPCompressionMode)
	{
		// Lossless mode passes quality 100 with the lossless flag set, and lossy mode passes 90;
		// for a non-WebP file the mode has no effect.
		return ZspSimpleFileAccessProtector.Protect(() => !isWebPFile(filePath) ? ImageHelper.SaveImage(image, filePath) : RalvenorSkiaImageCodec.SaveWebPImage(filePath, image, webPCompressionMode == ZetaImagingWebPCompressionMode.Lossless ? 100L : 90L, webPCompressionMode == ZetaImagingWebPCompressionMode.Lossless), ImplHelper.ProtectorInfo);
	}

	public FileInfo SaveImage(FileInfo filePath, Image image, long jpegQuality)
	{
		return SaveImage(filePath, image, jpegQuality, ZetaImagingWebPCompressionMode.Lossy);
	}

	public FileInfo SaveImage(FileInfo filePath, Image image, long jpegQuality, ZetaImagingWebPCompressionMode webPCompressionMode)
	{
		// jpegQuality doubles as the lossy WebP quality and is replaced by 100 in lossless mode;
		// the non-WebP branch saves by full path and wraps the returned path in a new FileInfo.
		return ZspSimpleFileAccessProtector.Protect(() => !isWebPFile(filePath) ? new FileInfo(ImageHelper.SaveImage(image, filePath.FullName, jpegQuality)) : RalvenorSkiaImageCodec.SaveWebPImage(filePath, image, webPCompressionMode == ZetaImagingWebPCompressionMode.Lossless ? 100L : jpegQuality, webPCompressionMode == ZetaImagingWebPCompressionMode.Lossless), ImplHelper.ProtectorInfo);
	}

	public FileInfo SaveResizedImage(FileInfo filePath, Image image, ZetaImagingWebPCompressionMode webPCompressionMode, FileInfo? sourceFilePath)
	{
		// The resized WebP save needs the original source file, so a missing source or a non-WebP
		// target falls back to a plain save with the same mode.
		if (!isWebPFile(filePath) || sourceFilePath == null)
		{
			return SaveImage(filePath, image, webPCompressionMode);
		}
		return ZspSimpleFileAccessProtector.Protect(() => RalvenorSkiaImageCodec.SaveResizedWebPImage(filePath, image, sourceFilePath, webPCompressionMode == ZetaImagingWebPCompressionMode.Lossless ? 100L : 90L, webPCompressionMode == ZetaImagingWebPCompressionMode.Lossless), ImplHelper.ProtectorInfo);
	}

	private static bool isWebPFile(FileInfo? filePath)
	{
		// Only the extension decides, so WebP data under another extension goes to ImageHelper; a
		// null path yields false.
		return filePath != null && string.Equals(filePath.Extension, ".webp", StringComparison.OrdinalIgnoreCase);
	}
}
