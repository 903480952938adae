using System;
using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using ZetaShortPaths;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBase.Files;
using System.IO;

namespace NorvoFen.Main.Layout.LayoutDesigner.FileHelpers
{
    /// <summary>
    /// Creates a clone of a folder.
    /// When popped, the original contents is copied back.
    /// </summary>
    public sealed class FolderAway
    {
        /// <summary>
        /// Gets or sets the original folder.
        /// </summary>
        /// <value>
        /// The original folder.
        /// </value>
        public DirectoryInfo OriginalFolder { get; set; }

        /// <summary>
        /// Gets or sets the temporary clone folder.
        /// </summary>
        /// <value>
        /// The temporary folder.
        /// </value>
        public DirectoryInfo TempFolder { get; set; }
    }

    /// <summary>
    /// PushAway copies the folder, and Pop later copies the clone back over it; the caller must
    /// call Pop or Clear, since nothing removes the clone automatically.
    /// </summary>
    public static class FolderAwayExtensions
    {
        /// <summary>
        /// Pushes the folder away, and returns a record what to do with it when ready.
        /// </summary>
        /// <param name="folder">The folder.</param>
        /// <returns>Descriptor to take to <see cref="Pop"/> later.
        /// <br />
        /// Mind: this does not implement IDisposable!</returns>
        public static FolderAway PushAway(this DirectoryInfo folder)
        {
            // The clone goes into the project's "temp" folder when a web project is loaded and its
            // base folder exists; otherwise it goes into the system temp directory.
            var mainProject = MainHost.Instance.Project;

            // First, calculate a new folder name
            var pushAwayParentFolder =
                mainProject is WebProject && mainProject.IsLoaded && mainProject.BaseFolderPath.SafeExists()
                    ? mainProject.BaseFolderPath.CombineDirectory("temp")
                    : ZspIOHelper.GetTempDirectory();

            // The GUID keeps repeated pushes of the same folder name apart, e.g.
            // "ZP-folder-away-<32 hex digits>-Images".
            var away = new FolderAway
            {
                // Use correct (short, if any) paths!
                TempFolder = pushAwayParentFolder.CombineDirectory($"ZP-folder-away-{Guid.NewGuid():N}-{folder.Name}").CheckCreate(),
                OriginalFolder = folder
            };

            LogAndTraceHelper.LogInfo("Pushing-away folder „" + away.OriginalFolder + "“ to „" + away.TempFolder + "“.");

            // Any copy failure is rethrown with both paths in Data, so the log shows which folders
            // were involved; the clone folder created above stays on disk.
            try
            {
                // Make the copy:
                away.OriginalFolder.CopyFolderTreeErrorTolerant(away.TempFolder);
            }
            catch (System.Exception e)
            {
                var exception = new Exception(e.Message, e)
                {
                    Data =
                {
                    {"Source folder path", away.OriginalFolder.FullName},
                    {"Destination folder path", away.TempFolder.FullName},
                }
                };
                throw exception;
            }
            return away;
        }

        /// <summary>
        /// Pops away the folder, restoring the original content, and removes the clone.
        /// </summary>
        /// <param name="away">The descriptor created by <see cref="PushAway(DirectoryInfo)"/>.</param>
        public static void Pop(this FolderAway away)
        {
            LogAndTraceHelper.LogInfo("Popping-back folder „" + away.TempFolder + "“ back to „" + away.OriginalFolder + "“.");
            // The clone is removed only after the copy back succeeds; if the copy throws, the
            // clone is kept and the error carries both paths.
            try
            {
                // Copy everything back
                away.TempFolder.CopyFolderTreeErrorTolerant(away.OriginalFolder);

                // Copying back does not remove files added to the original after the push; only
                // the clone is deleted here.
                Clear(away);
            }
            catch (System.Exception e)
            {
                var exception = new Exception(e.Message, e)
                {
                    Data =
                {
                    { "Source folder path", away.TempFolder?.FullName },
                    { "Destination folder path", away.OriginalFolder?.FullName },
                }
                };
                throw exception;
            }
        }

        /// <summary>
        /// Removes the clone without restoring the original content.
        /// </summary>
        /// <param name="away">The descriptor created by <see cref="PushAway(DirectoryInfo)"/>.</param>
        public static void Clear(this FolderAway away)
        {
            // And clean up the clone
            LogAndTraceHelper.LogInfo("Clearing pushed-away folder " + "„" + away.TempFolder + "“" + ".");
            // Deletes the clone without copying back, so changes made in the original since the
            // push are kept.
            away.TempFolder.SafeDelete();
        }
    }
}
