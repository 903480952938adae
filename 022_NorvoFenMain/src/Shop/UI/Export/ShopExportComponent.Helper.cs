/*
 * Runs two user-started shop exports from a Windows Forms owner: an Excel file picked in a save
 * dialog, and a whole local shop written into a picked folder. Each public method restores the
 * last used location from PersistanceHelper, shows its dialog and stores the new location only
 * after OK. It then runs the exporter through runWithLoadingPanelAsync and opens the result via
 * the shell, unless the export was cancelled or its target does not exist.
 */
using System.Windows.Forms;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shop.Export;

namespace NorvoFen.Main.Shop.UI.Export
{
	/// <summary>
	/// Helper methods for shop export actions.
	/// </summary>
	public static class ShopExportComponentHelper
	{
		/// <summary>
		/// Exports the shop data into an Excel file.
		/// </summary>
		public static async Task ExportExcelDataAsync(IWin32Window owner)
		{
			using SaveFileDialog dialog = new SaveFileDialog();
			dialog.Filter                 = "Excel-Dateien|*.xlsx";
			dialog.FilterIndex            = 0;
			// Starts in the directory saved under the same key written after a confirmed dialog,
			// or in the user's documents folder when nothing is stored yet.
			dialog.InitialDirectory       = (string)PersistanceHelper.RestoreValue
													(
													"ExcelDataExporter.Export",
													Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments)
													);
			// The date plus the current tick count makes the suggested name differ on each call,
			// so two exports on one day get distinct default names.
			dialog.FileName               = $"ZP-Shop-Datenexport {DateTime.Now:dd.MM.yyyy} # {DateTime.Now.Ticks}.xlsx";

			// Cancelling leaves the stored directory unchanged and runs no export.
			if (dialog.ShowDialog(owner) != DialogResult.OK)
			{
				return;
			}

			// Only the directory part is stored, so the next dialog opens where this file was
			// saved.
			PersistanceHelper.SaveValue
			(
				"ExcelDataExporter.Export",
				ZetaShortPaths.ZspPathHelper.GetDirectoryPathNameFromFilePath(dialog.FileName)
			);

			FileInfo destinationFilePath = new FileInfo(dialog.FileName);

			ExcelDataExportResult result = await runWithLoadingPanelAsync
													(
													() => ExcelDataExporter.ExportToFile(destinationFilePath)
													);

			if ((result.WasCancelled == false) && (result.DestinationFilePath.Exists))
			{
				MainHost.Instance.ShellExecute(result.DestinationFilePath.FullName);
			}
		} ////	Method

		/// <summary>
		/// Exports a full local shop into a selected folder.
		/// </summary>
		public static async Task ExportFullLocalShopAsync(IWin32Window owner)
		{
			// The 'as string' cast turns a missing or non-string stored value into null, which the
			// dialog setup below replaces with an empty string.
			string lastTargetDirectory = PersistanceHelper.RestoreValue
													(
													"FullLocalShopExporter.Export",
													Environment.GetFolderPath(Environment.SpecialFolder.Desktop)
													) as string;

			using FolderBrowserDialog browser = new FolderBrowserDialog();
			browser.SelectedPath      = lastTargetDirectory ?? string.Empty;
			browser.ShowNewFolderButton = false;
			browser.Description       = NorvoFen.Main.Properties.Resources.SelectFolderToExportTo;

			if (browser.ShowDialog(owner) != DialogResult.OK)
			{
				return;
			}

			PersistanceHelper.SaveValue
			(
				"FullLocalShopExporter.Export",
				browser.SelectedPath
			);

			DirectoryInfo selectedFolderPath = new DirectoryInfo(browser.SelectedPath);

			FullLocalShopExportResult result = await runWithLoadingPanelAsync
													(
													() => FullLocalShopExporter.ExportToFolder(selectedFolderPath)
													);

			if ((result.WasCancelled == false) && (result.DestinationFolderPath.Exists))
			{
				MainHost.Instance.ShellExecute(result.DestinationFolderPath.FullName);
			}
		} ////	Method

		/// <summary>
		/// Runs a shop export operation with the standard loading panel in
		/// background to keep the UI thread responsive.
		/// </summary>
		private static async Task<TResult> runWithLoadingPanelAsync<TResult>(Func<TResult> export)
		{
			// Records whether Hide is still owed. If the export throws after Show succeeded, the
			// finally block hides the panel; after a normal finish the flag is already false, so
			// the panel is never hidden twice.
			bool loadingPanelVisible = false;

			try
			{
				await Shell.UI.Main.BusinessLogic.LoadingPanelShowHideGuard.Show("Exportiere Shop-Daten…");
				loadingPanelVisible = true;

				// Give the loading panel one render cycle before blocking background work.
				await Task.Yield();

				TResult result = await Task.Run
										(
										() =>
											{
											// Called on the pool thread just before the export
											// delegate, so the export runs under the culture the
											// host applies.
											MainHost.Instance.ApplyCulture();
											return export();
											}
										);

				await Shell.UI.Main.BusinessLogic.LoadingPanelShowHideGuard.Hide();
				loadingPanelVisible = false;

				return result;
			}
			finally
			{
				if (loadingPanelVisible)
				{
					await Shell.UI.Main.BusinessLogic.LoadingPanelShowHideGuard.Hide();
				}
			}
		} ////	Method
	} ////	Class
}
