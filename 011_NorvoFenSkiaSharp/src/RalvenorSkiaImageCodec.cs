/*
 * Converts between WebP files and System.Drawing images by passing pixels through an in-memory PNG
 * in both directions. Loading decodes the file with SkiaSharp, encodes it as PNG, reads that with
 * System.Drawing and copies it into a new Bitmap. Saving writes the image as PNG, decodes it into
 * a Skia bitmap and encodes its pixels as WebP. For a lossy save that strictly downscales a
 * single-frame WebP source, the source file's length becomes a size cap, and quality is lowered
 * step by step to meet it. The destination file is removed or renamed aside before the bytes are
 * written.
 */
using System.Drawing;
using System.Drawing.Imaging;

using SkiaSharp;

namespace NorvoFen.SkiaSharp;


/// <summary>
///     Lädt WebP-Bilder als Bitmaps und speichert Bilder als WebP-Dateien mit Hilfe von SkiaSharp.
/// </summary>
public static class RalvenorSkiaImageCodec
{
	public static Image LoadWebPImage(FileInfo filePath)
	{
		// The result is a Bitmap returned as its base type.
		return LoadWebPBitmap(filePath);
	}

	public static Bitmap LoadWebPBitmap(string filePath)
	{
		if (string.IsNullOrWhiteSpace(filePath))
		{
			throw new ArgumentException("Der Bildpfad darf nicht leer sein.", nameof(filePath));
		}

		return LoadWebPBitmap(new FileInfo(filePath));
	}

	public static Bitmap LoadWebPBitmap(FileInfo filePath)
	{
		ArgumentNullException.ThrowIfNull(filePath);

	#pragma warning disable CS0618
		using SKBitmap? sourceBitmap = SKBitmap.Decode(filePath.FullName);
		// SKBitmap.Decode returns null for unreadable or unsupported data.
		if (sourceBitmap == null)
		{
			throw new InvalidOperationException("WebP-Bild konnte nicht geladen werden: „" + filePath.FullName + "“.");
		}

		using SKImage image = SKImage.FromBitmap(sourceBitmap);
		using SKData encodedData = image.Encode(SKEncodedImageFormat.Png, quality: 100);
		if (encodedData == null)
		{
			throw new InvalidOperationException("WebP-Bild konnte nicht als PNG-Zwischenformat kodiert werden: „" + filePath.FullName + "“.");
		}

		using Stream stream = encodedData.AsStream();
		using Image decodedImage = Image.FromStream(stream);
		// Image.FromStream needs its stream to stay open for the image's lifetime, so the pixels
		// are copied into a separate Bitmap before the stream and the decoded image are disposed.
		Bitmap trustedBitmap = new Bitmap(decodedImage);
	#pragma warning restore CS0618

		return trustedBitmap;
	}

	public static FileInfo SaveWebPImage(FileInfo filePath, Image image, long quality = 90L, bool lossless = false)
	{
		return saveWebPImage(filePath, image, quality, lossless, null);
	}

	public static FileInfo SaveResizedWebPImage(FileInfo filePath, Image image, FileInfo sourceFilePath, long quality = 90L, bool lossless = false)
	{
		ArgumentNullException.ThrowIfNull(sourceFilePath);
		ArgumentNullException.ThrowIfNull(image);

		long? maximumFileSize = null;
		// A size cap is only looked for when encoding is lossy and the source is a .webp file.
		if (!lossless && string.Equals(sourceFilePath.Extension, ".webp", StringComparison.OrdinalIgnoreCase))
		{
		#pragma warning disable CS0618
			using SKCodec sourceCodec = SKCodec.Create(sourceFilePath.FullName);
			// This holds only for a strict downscale: 800x600 to 400x300 sets the cap, while
			// 800x600 to 800x600 or to 900x300 does not.
			if (sourceCodec != null && sourceCodec.FrameCount <= 1 &&
				image.Width <= sourceCodec.Info.Width && image.Height <= sourceCodec.Info.Height &&
				(image.Width < sourceCodec.Info.Width || image.Height < sourceCodec.Info.Height))
			{
				// Refresh makes Length read the current size instead of a cached value.
				sourceFilePath.Refresh();
				maximumFileSize = sourceFilePath.Length;
			}
		#pragma warning restore CS0618
		}

		return saveWebPImage(filePath, image, quality, lossless, maximumFileSize);
	}

	private static FileInfo saveWebPImage(
		FileInfo filePath,
		Image image,
		long quality,
		bool lossless,
		long? maximumFileSize)
	{
		ArgumentNullException.ThrowIfNull(filePath);
		ArgumentNullException.ThrowIfNull(image);

		// A zero or negative quality becomes 90, and anything above 100 becomes 100; 150 gives
		// 100.
		float boundedQuality = (float)Math.Clamp(
			quality <= 0L ? 90L : quality,
			0L,
			100L);

		using MemoryStream pngStream = new MemoryStream();
		image.Save(pngStream, ImageFormat.Png);
		// The stream is rewound so that Skia decodes from the first byte.
		pngStream.Position = 0L;

	#pragma warning disable CS0618
		using SKBitmap? sourceBitmap = SKBitmap.Decode(pngStream);
		if (sourceBitmap == null)
		{
			throw new InvalidOperationException("Bild konnte nicht als WebP gespeichert werden: „" + filePath.FullName + "“.");
		}

		using SKPixmap pixmap = sourceBitmap.PeekPixels();
		if (pixmap == null)
		{
			throw new InvalidOperationException("Bild konnte nicht für WebP-Encoding vorbereitet werden: „" + filePath.FullName + "“.");
		}
	#pragma warning restore CS0618

		using SKData encodedData = encodeWebP(pixmap, boundedQuality, lossless, maximumFileSize);

		filePath.Directory?.Create();
		// FileMode.CreateNew throws if the file exists, so the old file must be gone first.
		prepareDestinationFile(filePath);
		using FileStream outputStream = new FileStream(filePath.FullName, FileMode.CreateNew, FileAccess.Write);
		encodedData.SaveTo(outputStream);
		outputStream.Flush();
		filePath.Refresh();

		return filePath;
	}

	private static SKData encodeWebP(SKPixmap pixmap, float quality, bool lossless, long? maximumFileSize)
	{
		SKData encode(float candidateQuality)
		{
			return pixmap.Encode(new SKWebpEncoderOptions(
				lossless ? SKWebpEncoderCompression.Lossless : SKWebpEncoderCompression.Lossy,
				candidateQuality)) ?? throw new InvalidOperationException("WebP-Bild konnte nicht kodiert werden.");
		}

		SKData encodedData = encode(quality);
		try
		{
			// The floor is 60 or the requested quality if lower; from 90 the loop tries 85, 80 and
			// so on down to 60, while from 50 it never runs.
			float minimumQuality = Math.Min(quality, 60f);
			// With a null cap both comparisons are false, so no retries happen.
			while (!lossless && maximumFileSize > 0L && encodedData.Size > maximumFileSize
				&& quality > minimumQuality)
			{
				quality = Math.Max(minimumQuality, quality - 5f);
				SKData sizeEfficientData = encode(quality);
				// A candidate replaces the current data if it meets the cap or is at least
				// smaller; otherwise it is dropped and the next lower quality is tried.
				if (sizeEfficientData.Size <= maximumFileSize || sizeEfficientData.Size < encodedData.Size)
				{
					encodedData.Dispose();
					encodedData = sizeEfficientData;
				}
				else
				{
					sizeEfficientData.Dispose();
				}
			}

			return encodedData;
		}
		catch
		{
			// The data held at the moment of failure is disposed before the exception is rethrown.
			encodedData.Dispose();
			throw;
		}
	}

	private static void prepareDestinationFile(FileInfo filePath)
	{
		if (!File.Exists(filePath.FullName))
		{
			return;
		}

		try
		{
			File.Delete(filePath.FullName);
		}
		catch (Exception exception) when (exception is IOException or UnauthorizedAccessException)
		{
			// If deleting fails, the file is moved to a unique name, which frees the path; the
			// moved file is left in place.
			string tombstonePath = filePath.FullName + Guid.NewGuid().ToString() + ".deleted";
			try
			{
				File.Move(filePath.FullName, tombstonePath);
			}
			catch (Exception moveException) when (moveException is IOException or UnauthorizedAccessException)
			{
				throw new IOException("Zielbilddatei konnte nicht für WebP-Ausgabe vorbereitet werden: „" + filePath.FullName + "“.", moveException);
			}
		}
	}
}
