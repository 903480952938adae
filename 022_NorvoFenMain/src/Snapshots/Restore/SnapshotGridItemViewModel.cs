using System;
using System.IO;
using NorvoFen.RuntimeBusinessLogic.Snapshots.Manage;

namespace NorvoFen.Main.Snapshots.Restore
{
	/// <summary>
	/// One snapshot as the snapshots list shows it.
	/// </summary>
	public sealed class SnapshotGridItemViewModel
	{
		public SnapshotGridItemViewModel(SnapshotInfo info)
		{
			FolderPath = info.FolderPath;
			Description = info.Description;
			TakenAt = info.TakenAt;
			PreviewFilePath = info.PreviewFilePath?.FullName;
		}

		public DirectoryInfo FolderPath { get; }

		public string Description { get; }

		public DateTime TakenAt { get; }

		public string PreviewFilePath { get; }

		public string TakenAtFormattedShort => TakenAt.ToString("g");
	}
}
