using System;
using System.Diagnostics;
using System.Reflection;

namespace NorvoFen.RuntimeBase.Files
{
    public static class FileVersionHelper
    {
        /// <summary>
        /// The assembly version of a .NET assembly file; for other files their file version
        /// resource; 0.0.0.0 when the file states none.
        /// </summary>
        public static Version GetAssemblyVersion(string filePath)
        {
            try
            {
                return AssemblyName.GetAssemblyName(filePath).Version ?? new Version(0, 0, 0, 0);
            }
            catch (BadImageFormatException)
            {
                var info = FileVersionInfo.GetVersionInfo(filePath);
                return new Version(info.FileMajorPart, info.FileMinorPart, info.FileBuildPart, info.FilePrivatePart);
            }
        }
    }
}
