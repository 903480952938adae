using System.Security.Cryptography;
using System.Text;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

// What the shop needs of a project besides its database: an identity for the keys of the picture caches.
public partial class WebProject
{
    /// <summary>
    /// The project's identity as a key of caches that outlive a program run: the same for the
    /// same project folder, another one for a copy in another folder.
    /// </summary>
    public Guid UniqueID
    {
        get
        {
            var path = (BaseFolderPath?.FullName ?? throw new InvalidOperationException("Das Webprojekt ist nicht geladen."))
                .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            using var md5 = MD5.Create();
            return new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(path)));
        }
    }
}
