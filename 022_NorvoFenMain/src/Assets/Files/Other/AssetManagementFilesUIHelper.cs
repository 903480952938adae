/*
 * Imports user-chosen files from disk into the current project as stored file assets, and opens an
 * asset's source file in its external handler. QuickImportFile imports one file into the first
 * root binary category. ShowFileImportDialogIntelligent passes to doSimpleImport, which lets the
 * user pick several files and imports each one through ImportOneFile inside a progress window.
 * Both import paths read and write the same persisted "QuickImportFile-LastFolderPath" value, so
 * each dialog opens in the folder of the other's last import.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Assets.Images.Other;
using NorvoFen.Main.Properties;
using NorvoFen.Main.Setup;
using NorvoFen.RuntimeBase.UndoSystem;
using NorvoFen.RuntimeBusinessLogic.ExtendableFileManagement;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Core;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Files;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeGui.Progress;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using ZetaShortPaths;


namespace NorvoFen.Main.Assets.Files.Other
{
	internal static class AssetManagementFilesUIHelper
	{
		/// <summary>
		/// Hands the source file to the shell only when it exists; otherwise it does nothing.
		/// </summary>
		public static void StartEditingAssetExternally(WebFileAsset item)
		{
			if (item.SourceFilePath.SafeExists())
				MainHost.Instance.ShellExecute(item.SourceFilePath?.FullName);
		}

		public static WebFileAsset QuickImportFile(ImportFilesParameters parameters = null!)
		{
			// Without parameters, the allowed file types come from a default
			// ImportFilesParameters.
			if (parameters == null!) parameters = new ImportFilesParameters();
			// Falls back to the user's Documents folder when no folder has been saved yet.
			string initialFolderPath = (string)PersistanceHelper.RestoreValue("QuickImportFile-LastFolderPath", Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments));
			// The "label|pattern" form is what OpenFileDialog expects as a filter.
			FileInfo file = BrowseForFile(initialFolderPath, "Dateien|"+FileTypesNormalizationHelper.Normalize(parameters.AllowedFileTypes));
			// Cancelling returns null before anything is created, and the saved folder stays as it
			// was.
			if (file == null) return null;

			var project = MainHost.Instance.Project;
			var element = new WebFileAsset(project);
			// The asset goes into the first root binary category; First throws if the project has
			// none.
			WebFileAssetImportController.PerformFileOperation_Import(element, file, project.AssetManager.GetRootAssetCategories(AssetType.Binary).First());
			element.Store();
			// The folder is saved only after the import and Store have completed.
			PersistanceHelper.SaveValue("QuickImportFile-LastFolderPath", file.DirectoryName);
			return element;
		}

		/// <summary>
		/// Returns null when the dialog is cancelled or yields an empty name. An empty filter falls
		/// back to an all-files filter.
		/// </summary>
		internal static FileInfo BrowseForFile(string initialFolderPath, string filter = null)
		{
			using var fo = new OpenFileDialog();
			fo.Filter = string.IsNullOrWhiteSpace(filter) ? Resources.Str_FilterAllFiles + "|*.*" : filter; // all files | only these files 
			fo.FilterIndex = 0;
			fo.InitialDirectory = initialFolderPath;
			fo.CheckFileExists = true;
			fo.Multiselect = false;

			if (fo.ShowDialog(MainHost.GetIntelligentActiveForm()) != DialogResult.OK) return null;
			return string.IsNullOrEmpty(fo.FileName) ? null : new FileInfo(fo.FileName);
		}

		public static DialogResult ShowFileImportDialogIntelligent(
			WebAssetCategory destinationAssetCategory,
			Control window)
		{
			return doSimpleImport(destinationAssetCategory, window);
		}

		/// <summary>
		/// Returns the chosen files, or null when the dialog is cancelled or no usable names
		/// remain, so callers never receive an empty list.
		/// </summary>
		private static IList<FileInfo> browseForFiles(
			IWin32Window window,
			string initialFolderPath)
		{
			using var fo = new OpenFileDialog();
			fo.Filter = Resources.Str_FilterAllFiles + "|*.*"; // all files | only these files 
			fo.FilterIndex = 0;
			fo.InitialDirectory = initialFolderPath;
			fo.CheckFileExists = true;
			fo.Multiselect = true;

			if (fo.ShowDialog(window) != DialogResult.OK) return null;

			var fis = fo.FileNames.Where(fileInfo => !string.IsNullOrEmpty(fileInfo)).Select(fileInfo => new FileInfo(fileInfo)).ToList();
			// An ordinal sort gives a culture-independent import order, e.g. "B.txt" comes before
			// "a.txt" because uppercase letters have lower code points.
			fis.Sort((x, y) => string.CompareOrdinal(x.FullName, y.FullName));
			return fis.Count > 0 ? fis.ToArray() : null;
		}

		private static DialogResult doSimpleImport(
			WebAssetCategory destinationAssetCategory,
			Control window)
		{
			string initialFolderPath = (string)PersistanceHelper.RestoreValue("QuickImportFile-LastFolderPath", Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments));
			var fis = browseForFiles(window, initialFolderPath);
			// Cancel from the picker is passed straight back to the caller, with nothing imported.
			if (fis == null) return DialogResult.Cancel;

			var parameters = new BackgroundWorkerLongProgressGuiParameters()
			{
				ShowIfWorksLongerThan = BackgroundWorkerLongProgressGuiParameters.DefaultShowDelay,
				Worker = (_, _) =>
				{
					// The host culture is applied inside the worker before any file is imported.
					MainHost.Instance.ApplyCulture();
					foreach (var f in fis)
					{
						ImportOneFile(f, destinationAssetCategory);
					}
					return Task.CompletedTask;
				},
				OwnerForm = window,
				CancellationMode = BackgroundWorkerLongProgressCancellationMode.Cancellable,
				Text = Resources.FileImportIntelligentController_doSimpleImport_Importing_files,
			};

			// The empty using body leaves the import to the progress GUI's construction and
			// disposal. Its window appears only if the work lasts longer than the default delay.
			using (new BackgroundWorkerLongProgressGui(parameters)) { }

			// fis[0] exists because browseForFiles never returns an empty list, and it is the
			// first file in sorted order.
			PersistanceHelper.SaveValue("QuickImportFile-LastFolderPath", fis[0].DirectoryName);
			return DialogResult.OK;
		}

		/// <summary>
		/// Builds the asset for the current project, imports the file into the given category and
		/// stores it.
		/// </summary>
		internal static WebFileAsset ImportOneFile(
			FileInfo sourceFilePath,
			WebAssetCategory destinationAssetCategory)
		{
			var element = new WebFileAsset(MainHost.Instance.Project);
			WebFileAssetImportController.PerformFileOperation_Import(element, sourceFilePath, destinationAssetCategory);
			element.Store();
			return element;
		}
	}
}
