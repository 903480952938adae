using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using NorvoFen.Main.Assets.Images.GenericSelection;
using NorvoFen.RuntimeBusinessLogic.Layouts.Stocks;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

#nullable enable
namespace NorvoFen.Main.Layout.LayoutDesigner.Main.Editors.SingleEditors;

/// <summary>
/// Shared by the dialogs that pick an image or file from the computer for a layout (logo, images,
/// favicons): they start in the folder the last import came from (or was copied to), and a stored
/// value (the file name in the variant's images) is found again for display.
/// </summary>
public static class LogoCopyAndSelectionHelper
{
	/// <summary>Where the next import dialog starts; null: the dialog's own default.</summary>
	public static DirectoryInfo? LastImportSourceFolderPath { get; set; }

	/// <summary>Lets the dialog start in <see cref="LastImportSourceFolderPath"/> when that still exists.</summary>
	public static void InitOpenFileDialog(OpenFileDialog dialog)
	{
		if (dialog != null && lastFolderOrNull() is { } folder)
		{
			dialog.InitialDirectory = folder.FullName;
		}
	}

	/// <summary>Lets the image selection start in <see cref="LastImportSourceFolderPath"/> unless another folder is set; returns the parameters.</summary>
	public static GenericImageSelectionParameters InitOpenFileDialog(GenericImageSelectionParameters parameters)
	{
		if (parameters != null && string.IsNullOrEmpty(parameters.InitialFolderPath) && lastFolderOrNull() is { } folder)
		{
			parameters.InitialFolderPath = folder.FullName;
		}

		return parameters!;
	}

	/// <summary>
	/// The file a stored image value names: in the images of the variant the grid edits, else of the
	/// project's selected variant, else in the layout's images; null when there is no value.
	/// </summary>
	public static FileInfo? GetImageFilePath(WebProject? project, string? value, ITypeDescriptorContext? context)
	{
		if (string.IsNullOrWhiteSpace(value))
			return null;

		var variant = UITypeEditorBase.GetVariant(context)?.Value ?? (project is { IsLoaded: true } ? project.GetVariant() : null);
		var image = variant?.GetStockImageByRelativeFilePath(value);
		if (image != null)
			return image.FilePath;

		var layout = UITypeEditorBase.GetLayout(context) ?? (project is { IsLoaded: true } ? project.GetLayout() : null);
		var name = LayoutStockFile.ParseFileNameFromRelativeFilePath(value);
		return layout == null || name == null ? null : new FileInfo(Path.Combine(layout.BaseFolderPath.FullName, RuntimeBusinessLogic.Layouts.Logo.LayoutLogoController.ImagesFolderName, name));
	}

	private static DirectoryInfo? lastFolderOrNull()
	{
		var folder = LastImportSourceFolderPath;
		if (folder == null)
			return null;

		folder.Refresh();
		return folder.Exists ? folder : null;
	}
}
