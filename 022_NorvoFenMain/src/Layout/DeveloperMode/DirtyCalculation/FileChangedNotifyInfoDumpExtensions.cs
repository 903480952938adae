using Zeta.VoyagerLibrary.Core.Common;

namespace NorvoFen.Main.Layout.DeveloperMode.DirtyCalculation;

/// <summary>
/// Dump helper for <see cref="FileChangedNotifyInfo"/>.
/// </summary>
internal static class FileChangedNotifyInfoDumpExtensions
{
    /// <summary>
    /// Prepares information in string format.
    /// </summary>
    /// <returns>Information in string format.</returns>
    public static string Dump(this FileChangedNotifyInfo fcni)
    {
        // Produces the multi-line text written to the log for each received notification.
        var p = new DumpBuilder();
        p.AddLine("Name", fcni.Name);
        p.AddLine("Change type", fcni.ChangeType);
        p.AddLine("Full path", fcni.FullPath);
        p.AddLine("Folder kind", fcni.FolderKind);
        p.AddLine("Folder scope", fcni.FolderScope);
        return p.ToString();
    }
}
