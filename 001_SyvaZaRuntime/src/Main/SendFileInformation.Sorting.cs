using System;

namespace SyvaZa.Runtime.Main
{
    public sealed partial class SendFileInformation
    {
        /// <summary>
        /// Orders forward-slash paths folder by folder: files of a folder come together, and a
        /// folder's own files before those of its subfolders ("a/x.txt" before "a/b/y.txt").
        /// Case is ignored; null sorts first.
        /// </summary>
        public static int CompareForSorting(string x, string y)
        {
            if (ReferenceEquals(x, y)) return 0;
            if (x == null) return -1;
            if (y == null) return 1;

            var xSlash = x.LastIndexOf('/');
            var ySlash = y.LastIndexOf('/');
            var xFolder = xSlash < 0 ? string.Empty : x.Substring(0, xSlash);
            var yFolder = ySlash < 0 ? string.Empty : y.Substring(0, ySlash);

            var result = string.Compare(xFolder, yFolder, StringComparison.OrdinalIgnoreCase);
            if (result != 0) return result;

            return string.Compare(x.Substring(xSlash + 1), y.Substring(ySlash + 1), StringComparison.OrdinalIgnoreCase);
        }
    }
}
