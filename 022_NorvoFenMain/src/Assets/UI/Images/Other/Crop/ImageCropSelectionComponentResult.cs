using System.IO;
using ZetaShortPaths;

namespace NorvoFen.Main.Assets.UI.Images.Other.Crop
{
	/// <summary>
	/// Returned by the crop dialog. When ExactDimensions is false, the caller must call
	/// CheckDeleteTemporaryFiles once it has finished using the files.
	/// </summary>
	public sealed class ImageCropSelectionComponentResult
	{
		/// <summary>
		/// General property: Whether the image has exact the desired dimensions and no cropping/panning was needed or has been done. In this case properties <c>TemporaryImageFilePath</c> and <c>TransformationXml</c> are unused.
		/// </summary>
		public bool ExactDimensions { get; init; }

		/// <summary>
		/// Only available when <c>ExactDimensions</c> is <c>false</c>: Original source image file. Transformation commands from <c>TransformationXml</c> can be applied while processing this file.
		/// </summary>
		public FileInfo? SourceImageFilePathToImportFrom { get; init; }

		/// <summary>
		/// Only available when <c>ExactDimensions</c> is <c>false</c>: Temporary file path of the new image version, which has been cropped/panned during the <c>ImageCropSelectionComponent</c> editing process.
		/// </summary>
		public FileInfo? TemporaryImageFilePath { get; init; }

		/// <summary>
		/// Only available when <c>ExactDimensions</c> is <c>false</c>: The applied cropping/panning configurations.
		/// </summary>
		public string? TransformationXml { get; init; }

		/// <summary>
		/// Internal so only this assembly sees the prepared copy. It is tracked here only so
		/// cleanup can remove it.
		/// </summary>
		internal FileInfo? PreparedSourceImageFilePath { get; init; }

		public static ImageCropSelectionComponentResult CreateExactDimensions()
		{
			return new()
			{
				ExactDimensions = true,
			};
		}

		public void CheckDeleteTemporaryFiles()
		{
			// Both files may sit in separate temp folders. Each is removed on its own, and a null
			// entry, as in exact-dimension or no-image results, is skipped.
			deleteFileAndEmptyFolder(TemporaryImageFilePath);
			deleteFileAndEmptyFolder(PreparedSourceImageFilePath);
		}

		private static void deleteFileAndEmptyFolder(FileInfo? filePath)
		{
			if (filePath == null)
			{
				return;
			}

			// Taken before deletion. A folder is removed only when empty, so a shared folder that
			// still holds the other file survives.
			var folder = filePath.Directory;
			ZspSafeFileOperations.SafeDeleteFile(filePath.FullName);

			// Also delete folder if empty
			if (folder != null)
			{
				if (folder.Exists && DirectoryInfoExtensions.IsEmpty(folder))
				{
					folder.Delete();
				}
			}
		}
	}
}
