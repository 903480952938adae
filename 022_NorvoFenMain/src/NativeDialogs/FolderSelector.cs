/*
 * Wraps a folder browser dialog that opens at a given folder, hides the new-folder button and
 * shows a fixed prompt. After ShowDialog, FolderPath returns the folder in the dialog.
 */
using System;
using System.IO;
using System.Windows.Forms;
using NorvoFen.RuntimeBase.Sys;

namespace NorvoFen.Main.NativeDialogs
{
	public sealed class FolderSelector
	{
		public FolderSelector(Form parent, String initialFolderPath)
		{
			_parent = parent;

			this._dialog = new FolderBrowserDialog();
			// Null becomes empty. FolderPath throws if SelectedPath is still empty, because
			// DirectoryInfo rejects an empty path.
			this._initialFolderPath = initialFolderPath ?? String.Empty;
		}

		public DialogResult ShowDialog()
		{
			this._dialog.SelectedPath = this._initialFolderPath;
			this._dialog.ShowNewFolderButton = false;
			this._dialog.Description = FolderSelector._text;

			var result = this._dialog.ShowDialog(this._parent);

			return result;
		}

		public DirectoryInfo FolderPath
		{
			get
			{
				return new DirectoryInfo(this._dialog.SelectedPath);
			}
		}

		private Form _parent;

		private readonly FolderBrowserDialog _dialog;
		private readonly String _initialFolderPath;

		private const String _text = "Bitte wählen Sie einen Ordner aus.";
	}
}
