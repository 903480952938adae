using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NorvoFen.CommonInterfaces;

namespace NorvoFen.Main.Tools
{
	/// <summary>
	/// Decides whether files dragged from the Explorer can be dropped as images, and reads them.
	/// Image files are BMP, TIFF, PNG, GIF and JPEG (SVG when allowed); a single selection takes
	/// exactly one file.
	/// </summary>
	internal static class ImageDragDropHelper
	{
		private static readonly string[] ImageExtensions = { ".bmp", ".tif", ".tiff", ".png", ".gif", ".jpg", ".jpeg", ".jpe" };

		public static bool IsValidForDrop(this DragEventArgs e, bool allowSvg = true, bool multiSelect = false)
		{
			var files = getDroppedFiles(e);
			return files.Length > 0 && (multiSelect || files.Length == 1) && files.All(f => isImageFile(f, allowSvg));
		}

		/// <summary>
		/// The dropped image files (only the first one for a single selection); null when the drop
		/// holds no files or can't be read.
		/// </summary>
		public static string[] SafeGetFiles(this DragEventArgs e, bool allowSvg = true, bool multiSelect = false)
		{
			try
			{
				var files = getDroppedFiles(e).Where(f => isImageFile(f, allowSvg) && File.Exists(f)).ToArray();
				if (files.Length == 0) return null;
				return multiSelect ? files : new[] { files[0] };
			}
			catch (Exception x) when (x is IOException or UnauthorizedAccessException or System.Runtime.InteropServices.ExternalException)
			{
				LogAndTraceHelper.LogWarn(x, "Could not read the dropped files.");
				return null;
			}
		}

		private static string[] getDroppedFiles(DragEventArgs e) =>
			e?.Data != null && e.Data.GetDataPresent(DataFormats.FileDrop) && e.Data.GetData(DataFormats.FileDrop) is string[] files
				? files.Where(f => !string.IsNullOrEmpty(f)).ToArray()
				: Array.Empty<string>();

		private static bool isImageFile(string filePath, bool allowSvg)
		{
			var extension = Path.GetExtension(filePath);
			return ImageExtensions.Contains(extension, StringComparer.OrdinalIgnoreCase) ||
				   allowSvg && string.Equals(extension, ".svg", StringComparison.OrdinalIgnoreCase);
		}
	}
}
