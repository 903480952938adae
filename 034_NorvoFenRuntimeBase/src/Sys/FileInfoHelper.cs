using System;
using System.IO;

namespace NorvoFen.RuntimeBase.Sys
{
    public static class FileInfoHelper
    {
        /// <summary>
        /// The file of the path; null for an empty or invalid path instead of an exception.
        /// </summary>
        public static FileInfo Construct(string filePath)
        {
            if (string.IsNullOrWhiteSpace(filePath)) return null;

            try
            {
                return new FileInfo(filePath);
            }
            catch (Exception x) when (x is ArgumentException or NotSupportedException or PathTooLongException or System.Security.SecurityException)
            {
                return null;
            }
        }
    }
}
