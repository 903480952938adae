using System;
namespace NorvoFen.BackendRuntime.WebApiAccessor.Models.CumulatedComponents
{
    /// <summary>
    /// One file the client has in a packaging folder.
    /// </summary>
    public sealed class CumulatedGenericFolderFileInfoApiModel
    {
        public DateTime FileLastModified { get; set; }

        public string FileName { get; set; }

        public long FileSize { get; set; }

        public string RelativeFolderPath { get; set; }
    }
}
