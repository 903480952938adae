using System;

namespace NorvoFen.RuntimeBase.DirectoryServices
{
    /// <summary>
    /// A user account of the directory.
    /// </summary>
    public sealed class ADUserInfo
    {
        public Guid Guid { get; set; }

        public string Name { get; set; }

        public string SamName { get; set; }

        public string EMail { get; set; }

        public string Description { get; set; }

        /// <summary>The distinguished names of the groups the user is a member of.</summary>
        public string[] MemberOf { get; set; } = Array.Empty<string>();
    }
}
