/*
 * Holds one folder's directory, its relative path, a version and details for each file in it.
 */
using System.IO;

namespace NorvoFen.Main.Updating.GenericFolders
{
    internal sealed class GenericFolderInformation
    {
        public DirectoryInfo FolderPath { get; set; }
        public string RelativeFolderPath { get; set; }
        public System.Version HasVersion { get; set; }
        public GenericSingleFileInfo[] FileInfos { get; set; }
    }
}
