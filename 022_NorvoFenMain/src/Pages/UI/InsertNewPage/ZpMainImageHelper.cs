/*
 * Turns image files into Base64 strings and finds MIME types, either from a file's extension or
 * from the leading bytes of Base64 content; every unknown format ends in NotSupportedException.
 */
namespace NorvoFen.Main.Pages.UI.InsertNewPage;

public static class ZpMainImageHelper
{
	public static string GetImageAsBase64(string imagePath)
	{
		byte[] imageBytes = File.ReadAllBytes(imagePath);
		return Convert.ToBase64String(imageBytes);
	}

	public static string GetImageMimeType(string imagePath)
	{
		// The extension is lowercased first, so "Logo.PNG" maps to image/png; a path without an
		// extension gives an empty string and throws.
		return Path.GetExtension(imagePath).ToLower() switch
		{
			".png" => "image/png",
			".jpg" => "image/jpeg",
			".jpeg" => "image/jpeg",
			".svg" => "image/svg+xml",
			".gif" => "image/gif",
			".bmp" => "image/bmp",
			".ico" => "image/x-icon",
			".webp" => "image/webp",
			_ => throw new NotSupportedException("Unsupported image format"),
		};
	}

	public static string DetectMimeType(string imageFileContentBase64)
	{
		if (string.IsNullOrWhiteSpace(imageFileContentBase64))
		{
			throw new NotSupportedException("Unsupported image format");
		}
		// Malformed Base64 throws FormatException here, before any format check.
		byte[] imageFileContent = Convert.FromBase64String(imageFileContentBase64);
		return DetectMimeType(imageFileContent);
	}

	private static string DetectMimeType(byte[] imageFileContent)
	{
		// Content shorter than four bytes is rejected up front, whatever format it would match.
		if (imageFileContent is null || imageFileContent.Length < 4)
			throw new NotSupportedException("Unsupported image format");

		// JPEG
		if (imageFileContent is not null && imageFileContent.Length >= 3 && imageFileContent[0] == 0xFF && imageFileContent[1] == 0xD8 && imageFileContent[2] == 0xFF)
			return "image/jpeg";

		// PNG
		if (imageFileContent.Length >= 8 && imageFileContent[0] == 0x89 && imageFileContent[1] == 0x50 && imageFileContent[2] == 0x4E && imageFileContent[3] == 0x47)
			return "image/png";

		// GIF87a or GIF89a
		if (imageFileContent is not null && imageFileContent.Length >= 4 && imageFileContent[0] == 0x47 && imageFileContent[1] == 0x49 && imageFileContent[2] == 0x46 && imageFileContent[3] == 0x38)
			return "image/gif";

		// BMP
		if (imageFileContent is not null && imageFileContent.Length >= 2 && imageFileContent[0] == 0x42 && imageFileContent[1] == 0x4D)
			return "image/bmp";

		// TIFF (little-endian)
		if (imageFileContent is not null && imageFileContent.Length >= 4 && imageFileContent[0] == 0x49 && imageFileContent[1] == 0x49 && imageFileContent[2] == 0x2A && imageFileContent[3] == 0x00)
			return "image/tiff";

		// TIFF (big-endian)
		if (imageFileContent is not null && imageFileContent.Length >= 4 && imageFileContent[0] == 0x4D && imageFileContent[1] == 0x4D && imageFileContent[2] == 0x00 && imageFileContent[3] == 0x2A)
			return "image/tiff";

		// Reached when no signature above matched; the checks run in order and the first match
		// wins.
		throw new NotSupportedException("Unsupported image format");
	}
}
