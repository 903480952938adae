using System;
using System.IO;
using Zeta.VoyagerLibrary.Core.Common.IO;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shop.Export;
using NorvoFen.RuntimeBase.Product;
using NorvoFen.RuntimeBusinessLogic.Shop.Export.Full;
using ZetaShortPaths;

namespace NorvoFen.Main.Shop.Export {
	/// <summary>
	/// Runs the full local shop export concept against the currently open project.
	/// </summary>
	public static class FullLocalShopExporter {

		#region storage

		internal const string ExportPersistenceKey = "FullLocalShopExporter.Export";

		#endregion

		#region public

		/// <summary>
		/// Exports the currently open project into a timestamped subfolder of the supplied parent folder.
		/// </summary>
		/// <param name="selectedFolderPath">The parent folder selected by the user.</param>
		/// <param name="cancelable">
		/// Optional caller-owned cancellation handle. The export is treated as cancelled when an
		/// <see cref="OperationCanceledException"/> is thrown while it runs.
		/// </param>
		/// <returns>The operation result with the created destination folder and cancellation state.</returns>
		public static FullLocalShopExportResult ExportToFolder(DirectoryInfo selectedFolderPath, Cancelable cancelable = null) {
			MainHost host = MainHost.Instance;
			// Culture is applied before the folder name is formatted, so the date text follows the
			// application's culture.
			host.ApplyCulture();

			// Date alone would collide on a second export the same day; the tick count keeps each
			// folder name unique, e.g. "ZP-Shop-Export 05.03.2025 # 638…".
			string folderName = $"ZP-Shop-Export {DateTime.Now:dd.MM.yyyy} # {DateTime.Now.Ticks}";
			DirectoryInfo destinationFolderPath = selectedFolderPath.CombineDirectory(folderName);
			bool wasCancelled = false;

			try {
				ShopLocalFullDataExportInformation exportInformation = new ShopLocalFullDataExportInformation {
					DestinationFolderPath = destinationFolderPath,
					Project = host.Project,
					Cancelable = cancelable ?? new Cancelable(_ => CancelMode.None),
				};

				ShopLocalFullDataExportController.Export(exportInformation);
			} catch (OperationCanceledException) {
				wasCancelled = true;
			}

			// The destination path is reported even when cancelled, so the folder may exist
			// partially filled.
			return new FullLocalShopExportResult(DestinationFolderPath: destinationFolderPath, WasCancelled: wasCancelled);
		}

		#endregion
	}
}
