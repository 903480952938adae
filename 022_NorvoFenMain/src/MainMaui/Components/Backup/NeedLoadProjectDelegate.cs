/*
 * Callback asking to load a project from a file path, with a flag for rebuilding it.
 */
using ZetaShortPaths;

namespace NorvoFen.Main.MainMaui.Components.Backup {

	public delegate void NeedLoadProjectDelegate(ZspFileOrDirectoryInfo filePath, bool wantRebuild);

}
