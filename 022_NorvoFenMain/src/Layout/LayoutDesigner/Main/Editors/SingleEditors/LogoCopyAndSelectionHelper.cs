using System.IO;
using System.Windows.Forms;
using NorvoFen.Main.Assets.Images.GenericSelection;

namespace NorvoFen.Main.Layout.LayoutDesigner.Main.Editors.SingleEditors
{
	/// <summary>
	/// Remembers the folder that the user last imported a logo or image from, so that the next file
	/// dialog or image selection opens there.
	/// </summary>
	internal static class LogoCopyAndSelectionHelper
	{
		/// <summary>The folder of the last imported file; null before the first import.</summary>
		public static DirectoryInfo LastImportSourceFolderPath { get; set; }

		/// <summary>Lets the file dialog open in the last import folder, when it still exists.</summary>
		public static void InitOpenFileDialog(OpenFileDialog dialog)
		{
			if (dialog != null && LastImportSourceFolderPath is { Exists: true } folder)
			{
				dialog.InitialDirectory = folder.FullName;
			}
		}

		/// <summary>Lets the image selection open in the last import folder, when it still exists; the parameters handed in.</summary>
		public static GenericImageSelectionParameters InitOpenFileDialog(GenericImageSelectionParameters parameters)
		{
			if (parameters != null && LastImportSourceFolderPath is { Exists: true } folder)
			{
				parameters.InitialFolderPath = folder.FullName;
			}

			return parameters;
		}
	}
}
