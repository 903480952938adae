/*
 * Callback type for requesting a project load, optionally with a rebuild.
 */
using ZetaShortPaths;

namespace NorvoFen.Main.Backup;

public delegate void NeedLoadProjectDelegate(ZspFileOrDirectoryInfo filePath, bool wantRebuild);
