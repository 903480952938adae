/*
 * Holds the checked input for the crop modal and builds the modal's results from it. Create checks
 * the source path and copies the image into a fresh temporary subfolder, scaled with the project's
 * MaxOriginalImageWidth limit and JPEG compression. It records the copy's dimensions, which the
 * helper compares with the target size. The cropped and no-image results are built from that copy.
 * CheckDeleteTemporaryFiles deletes the copy and then its folder once the folder is empty.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.IO;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBase.Images;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using ZetaShortPaths;

namespace NorvoFen.Main.Assets.UI.Images.Other.Crop
{
	/// <summary>
	/// Prepared and checked input data
	/// </summary>
	public sealed class ImageCropSelectionComponentPrepared
	{
		/// <summary>
		/// Path to the original source file
		/// </summary>
		public required string OriginalSourceFilePath { get; init; }
		public string SourceFileName => Path.GetFileName(OriginalSourceFilePath);

		/// <summary>
		/// Path to temporary prepared source file. This file will be deleted when the modal is closed.
		/// </summary>
        public required string PreparedSourceFilePath { get; init; }

		public required System.Drawing.Size SourceImageSize { get; init; }

		public required System.Drawing.Size TargetSize { get; init; }

		public bool AllowNoImage { get; init; }

		public static ImageCropSelectionComponentPrepared Create(string sourceFilePath
															   , System.Drawing.Size targetSize
															   , bool allowNoImage)
		{
			// A blank or missing path throws before anything is written to the temporary folder.
			if (string.IsNullOrWhiteSpace(sourceFilePath) ||
				!File.Exists(sourceFilePath))
			{
				throw new ValidationException("Die ausgewählte Bilddatei wurde nicht gefunden.");
			}

			// Prepare new temporary image
			var path = Path.Combine(Path.GetTempPath()
								  , Guid.NewGuid().ToString("N")
								  , Path.GetFileName(sourceFilePath));
			// Each call gets its own subfolder named by a GUID in format N (32 hex digits), so two
			// calls with the same file name never collide; the folder must exist before the copy
			// is written into it.
			var folder = Path.GetDirectoryName(path)!;
			Directory.CreateDirectory(folder);

			WebImageAssetFileHelper.CopyAndScaleImage(
				new FileInfo(sourceFilePath),
				new FileInfo(path),
				maxTargetSize: MainHost.Instance.Project.SettingsImages.MaxOriginalImageWidth,
				MainHost.Instance.Project.SettingsImages.LoadImagesWithColorProfile,
				ImageCompressionType.Jpeg);

			// get source size
			var sz = ProducerImageHelper.GetImageDimensionsIntelli(new FileInfo(path));

			// SourceImageSize is the scaled copy's size, not the original's, because the crop is
			// done on the copy.
			return new()
			{
				OriginalSourceFilePath = sourceFilePath,
				PreparedSourceFilePath = path,
				SourceImageSize = sz,
				TargetSize = targetSize,
				AllowNoImage = allowNoImage,
			};
		}

		public ImageCropSelectionComponentResult CreateCroppedResult(decimal cropZoom
																   , int cropPanX
																   , int cropPanY)
		{
			// The cropped image is named after the prepared copy, which keeps the original file
			// name, made into a valid file name with '-' also allowed.
			string fileName = Path.GetFileNameWithoutExtension(PreparedSourceFilePath);
			var fileName2 = ProducerStringHelper.MakeValidFileName(
				fileName,
				new ValidFileOrFolderNameParameters
				{
					AdditionalValidChars = ['-'],
				});

			var path = ImageCropFileController.CreateTemporaryCroppedImage(
				new FileInfo(PreparedSourceFilePath),
				fileName2,
				TargetSize.Width,
				TargetSize.Height,
				cropZoom,
				panX: cropPanX,
				panY: cropPanY,
				MainHost.Instance.Project.SettingsImages.LoadImagesWithColorProfile,
				true);

			// The import source is the original file, while the prepared copy is recorded so the
			// caller can delete it later; TransformationXml is left null.
			return new()
			{
				SourceImageFilePathToImportFrom = new FileInfo(OriginalSourceFilePath),
				TemporaryImageFilePath = path,
				TransformationXml = null,
				PreparedSourceImageFilePath = new FileInfo(PreparedSourceFilePath),
			};
		}

		/// <summary>
		/// Here both the import source and PreparedSourceImageFilePath point at the prepared copy,
		/// and no cropped file is produced.
		/// </summary>
		public ImageCropSelectionComponentResult CreateNoImageResult()
		{
			return new()
			{
				SourceImageFilePathToImportFrom = new FileInfo(PreparedSourceFilePath),
				TemporaryImageFilePath = null,
				TransformationXml = null,
				PreparedSourceImageFilePath = new FileInfo(PreparedSourceFilePath),
			};
		}

		/// <summary>
		/// The file is deleted first, so the folder is removed only when nothing else is left in
		/// it.
		/// </summary>
		public void CheckDeleteTemporaryFiles()
		{
			var file = new FileInfo(PreparedSourceFilePath);
			var folder = file.Directory;
			ZspSafeFileOperations.SafeDeleteFile(file.FullName);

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
