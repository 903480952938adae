using System;

namespace NorvoFen.Main.Assets.UI.Files.Usage.CheckOrphaned.Content
{
	/// <summary>
	/// Represents a single result item in the "found orphaned file assets" view.
	/// </summary>
	public sealed class CheckOrphanedFileAssetsResultItemViewModel
	{
		/// <summary>
		/// Key used to look the asset up again before opening or deleting it, and the grid's key
		/// field, so it should be unique per row.
		/// </summary>
		public int FileAssetId { get; set; }

		public string VisualPath { get; set; }

		public string Name { get; set; }

		/// <summary>
		/// Display text only; sorting and filtering use FileSize and FileChangeDate through the
		/// column field names.
		/// </summary>
		public string PrintableFileSize { get; set; }

		public string FormattedFileChangeDate { get; set; }

		public long FileSize { get; set; }

		public DateTime FileChangeDate { get; set; }
	}
}
