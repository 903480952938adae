/*
 * Event arguments that carry one DirectoryInfo, set in the constructor and read-only afterwards.
 */
using System;
using System.IO;

namespace NorvoFen.Main.Snapshots.Restore
{
	public sealed class NeedRestoreSnapshotEventArgs : EventArgs
	{
		public NeedRestoreSnapshotEventArgs(DirectoryInfo folderPath)
		{
			FolderPath = folderPath;
		}

		public DirectoryInfo FolderPath { get; }
	}
}
