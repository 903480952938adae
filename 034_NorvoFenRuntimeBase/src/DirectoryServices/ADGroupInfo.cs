using System;

namespace NorvoFen.RuntimeBase.DirectoryServices
{
    /// <summary>
    /// A group of the directory.
    /// </summary>
    public sealed class ADGroupInfo
    {
        public Guid Guid { get; set; }

        public string Name { get; set; }

        public string SamName { get; set; }

        public string Description { get; set; }

        public string DistinguishedName { get; set; }
    }
}
