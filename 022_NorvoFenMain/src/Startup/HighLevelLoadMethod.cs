using System.Threading.Tasks;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.Skinning.CustomMisc;
using ZetaShortPaths;

namespace NorvoFen.Main.Startup
{
    /// <summary>
    /// Loads a website project into the main window (handed to the creation and import wizards);
    /// true when it was loaded.
    /// </summary>
    public delegate Task<bool> HighLevelLoadMethod(IWin32Window owner, ZspFileOrDirectoryInfo fileOrFolderPath, MyOverlayFormHolder overlayFormHolder);
}
