#nullable disable

namespace NorvoFen.Main.UserManagement.Group
{
    /// <summary>
    /// Presents a WebUserGroup as string properties; each getter reads the wrapped group on every
    /// call, so values are never cached at construction.
    /// </summary>
    sealed class GroupWrapper
    {
        public GroupWrapper(RuntimeBusinessLogic.Webbing.UserManagement.WebUserGroup userGroup)
        {
            Group = userGroup;
        }

        public RuntimeBusinessLogic.Webbing.UserManagement.WebUserGroup Group { get; }

        public string Category
                => Group.CategoryName;

        public string Name
                => Group.Name;

        /// <summary>
        /// The group's Role enum becomes text through StringHelper.GetEnumDescription.
        /// </summary>
        public string Role
                => Zeta.VoyagerLibrary.Core.Tools.Text.StringHelper.GetEnumDescription(Group.Role, true);
    }
}
