/*
 * Shows a SelectFileForm set up from the given parameters. It returns the form's selected assets,
 * or null unless the dialog returns OK and the form reports it was closed with OK.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using NorvoFen.Main.Assets.Images.Other;
#nullable enable

namespace NorvoFen.Main.Assets.Files.Other
{
	internal static class AssetManagementFilesUISelectionController
	{
		public static SelectFilesResult? SelectFiles(SelectFilesParameters parameters)
		{
			using (var form = new SelectFileForm())
			{
				form.SelectedAsset = parameters.SelectedAsset;
				form.SelectionMode = parameters.SelectionMode;
				form.EnableNoneButton = parameters.EnableNoneButton;
				form.AllowedFileTypes = parameters.AllowedFileTypes;
				if (form.ShowDialog(parameters.Owner) == DialogResult.OK)
					if (form.WasClosedWithOK)
						return new SelectFilesResult()
						{
							Files = form.SelectedAssets
						};
			}
			return null;
		}
	}
}
