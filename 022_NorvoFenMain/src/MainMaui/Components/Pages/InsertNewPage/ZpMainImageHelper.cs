/*
 * Supplies image data for template previews. It reads a file as Base64, maps a file extension to a
 * MIME type, and detects a MIME type from Base64 content by its leading bytes. The two MIME
 * lookups cover different formats, and each throws NotSupportedException for anything it does not
 * recognize.
 */
using System;
using System.IO;

namespace NorvoFen.Main.MainMaui.Components.Pages.InsertNewPage;

public static class ZpMainImageHelper
{
	public static string GetImageAsBase64(string imagePath)
	{
		byte[] imageBytes = File.ReadAllBytes(imagePath);
		return Convert.ToBase64String(imageBytes);
	}

	public static string GetImageMimeType(string imagePath)
	{
		// Ermittelt die Dateierweiterung und setzt den MIME-Typ entsprechend
		string extension = Path.GetExtension(imagePath).ToLower();

		switch(extension)
		{
			case ".png":
				return "image/png";

			case ".jpg":
			case ".jpeg":
				return "image/jpeg";

			case ".svg":
				return "image/svg+xml";

			case ".gif":
				return "image/gif";

			case ".bmp":
				return "image/bmp";

			case ".ico":
				return "image/x-icon";

			case ".webp":
				return "image/webp";

			default:
				throw new NotSupportedException("Unsupported image format");
		}
	}

	public static string DetectMimeType(string imageFileContentBase64)
	{
		if(string.IsNullOrWhiteSpace(imageFileContentBase64))
		{
			throw new NotSupportedException("Unsupported image format");
		}

		// Invalid Base64 throws from Convert.FromBase64String before any format check.
		byte[] rawBytes = Convert.FromBase64String(imageFileContentBase64);

		var imageMimeType = DetectMimeType(rawBytes);
		return imageMimeType;
	}

	private static string DetectMimeType(byte[] imageFileContent)
	{
		// Content shorter than four bytes is rejected, whatever format it starts with.
		if(imageFileContent == null || imageFileContent.Length < 4)
		{
			throw new NotSupportedException("Unsupported image format");
		}

		// JPEG
		if(imageFileContent != null && imageFileContent.Length >= 3 && imageFileContent[0] == 0xFF &&
		   imageFileContent[1] == 0xD8 && imageFileContent[2] == 0xFF)
		{
			return "image/jpeg";
		}

		// PNG
		if(imageFileContent.Length >= 8 && imageFileContent[0] == 0x89 && imageFileContent[1] == 0x50 &&
		   imageFileContent[2] == 0x4E && imageFileContent[3] == 0x47)
		{
			return "image/png";
		}

		// GIF
		if(imageFileContent != null && imageFileContent.Length >= 4 && imageFileContent[0] == 0x47 &&
		   imageFileContent[1] == 0x49 && imageFileContent[2] == 0x46 && imageFileContent[3] == 0x38)
		{
			return "image/gif";
		}

		// BMP
		if(imageFileContent != null && imageFileContent.Length >= 2 && imageFileContent[0] == 0x42 &&
		   imageFileContent[1] == 0x4D)
		{
			return "image/bmp";
		}

		// TIFF (Little Endian)
		if(imageFileContent != null && imageFileContent.Length >= 4 && imageFileContent[0] == 0x49 &&
		   imageFileContent[1] == 0x49 && imageFileContent[2] == 0x2A && imageFileContent[3] == 0x00)
		{
			return "image/tiff";
		}

		// TIFF (Big Endian)
		if(imageFileContent != null && imageFileContent.Length >= 4 && imageFileContent[0] == 0x4D &&
		   imageFileContent[1] == 0x4D && imageFileContent[2] == 0x00 && imageFileContent[3] == 0x2A)
		{
			return "image/tiff";
		}

		// Reached when no listed signature matches. The checks above run in order and the first
		// match wins. TIFF is recognized only here, while SVG, ICO and WebP are recognized only by
		// extension.
		throw new NotSupportedException("Unsupported image format");
	}
}
