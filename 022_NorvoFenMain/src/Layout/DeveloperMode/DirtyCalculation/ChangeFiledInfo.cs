/*
 * Holds a source and destination file pair as FileInfo objects.
 */
using System.IO;

namespace NorvoFen.Main.Layout.DeveloperMode.DirtyCalculation
{
	internal sealed class ChangeFiledInfo
	{
		public FileInfo SourceFilePath { get; set; }
		public FileInfo DestinationFilePath { get; set; }
	}
}
