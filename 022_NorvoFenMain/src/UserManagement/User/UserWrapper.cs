#nullable disable

namespace NorvoFen.Main.UserManagement.User
{
    /// <summary>
    /// Read-only view over one WebUser for the user grids (columns Category, Name, LoginName, EMail);
    /// each property reads the user live, so later changes to the user show through.
    /// </summary>
    sealed class UserWrapper
    {
        public UserWrapper(RuntimeBusinessLogic.Webbing.UserManagement.WebUser user)
        {
            User = user;
        }

        public RuntimeBusinessLogic.Webbing.UserManagement.WebUser User { get; }

        public string Category
                => User.CategoryName;

        public string Name
                => User.NameIntelli;

        public string LoginName
                => User.SamName;

        public string EMail
                => User.EMail;
    }
}
