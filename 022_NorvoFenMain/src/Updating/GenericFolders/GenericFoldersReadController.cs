/*
 * Builds a snapshot of storage folders for updating. It starts from a fixed list of environment
 * folders, adds each packaging subfolder not already listed, and then removes five excluded
 * folders. Each remaining folder that exists becomes a GenericFolderInformation with its version,
 * its path relative to the packaging folder and a recursive file list. A null environment leaves
 * only nulls, so the result is empty.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text;
using Newtonsoft.Json.Linq;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBusinessLogic.FolderStorages;
using ZetaShortPaths;

namespace NorvoFen.Main.Updating.GenericFolders;

internal static class GenericFoldersReadController {
    public static IEnumerable<GenericFolderInformation> ReadAllFolderInformations(IGlobalFolderEnvironment? environment) {
        var excludeFiles = new List<DirectoryInfo?> {
            environment?.FolderStorageManager.BoilerplateFolder,
            environment?.FolderStorageManager.InlineEditingFolder,
            environment?.FolderStorageManager.ShopFilesFolder,
            environment?.FolderStorageManager.ServerBackendFilesFolder,
            environment?.FolderStorageManager.PhpInterpreterFolder,
            environment?.FolderStorageManager.ApacheWebServerFolder,
            environment?.FolderStorageManager.ImageCompressionFolder,
            environment?.FolderStorageManager.LayoutEditingFolder
        };

        // With a null environment, the collection expression falls back to an empty list of
        // candidate subfolders.
        List<DirectoryInfo> coreFolderPaths = new List<DirectoryInfo>(environment?.FolderStorageManager.PackagingFolder.SafeGetDirectories() ?? []);
        List<DirectoryInfo> folderPaths = excludeFiles.ToList();
        foreach (var coreFolderPath in coreFolderPaths) {
            // A subdirectory is added only when no listed folder matches it under EqualsNoCase, so
            // a packaging subfolder that is also a named storage folder appears once.
            if (folderPaths.None(o => o.EqualsNoCase(coreFolderPath))) {
                folderPaths.Add(coreFolderPath);
            }
        }

        DirectoryInfo?[] excludes = [
            environment?.FolderStorageManager.WidgetsFolder,
            environment?.FolderStorageManager.GlobalLayoutsFolder,
            environment?.FolderStorageManager.GlobalBranchesFolder,
            environment?.FolderStorageManager.ArticleGroupsFolder,
            environment?.FolderStorageManager.GlobalProjectTemplatesFolder
        ];

        // Exclusion runs after the merge, so an excluded folder is dropped whether it came from
        // the fixed list or from the packaging folder.
        var geo = folderPaths
            .Where(f => excludes.None(e => e.EqualsNoCase(f)))
            .ToList();
        // The pattern test drops null entries and folders missing on disk, and ToArray scans every
        // folder now rather than on enumeration.
        return geo
            .Where(a => a is { Exists: true })
            .Select(a => processFolder(environment, a))
            .ToArray();
    }

    [SuppressMessage("ReSharper", "ArgumentsStyleStringLiteral")]
    private static GenericFolderInformation processFolder(IGlobalFolderEnvironment? environment, DirectoryInfo folder) => new GenericFolderInformation {
        FolderPath = folder,
        HasVersion = tryReadVersionFromFolder(folder),
        RelativeFolderPath = folder.MakeRelativeTo(environment?.FolderStorageManager.PackagingFolder) ?? string.Empty,
        FileInfos = getFileInfos(folder).ToArray(),
    };
    
    private static IEnumerable<GenericSingleFileInfo> getFileInfos(DirectoryInfo folder) {
        var files = folder.SafeGetFiles(SearchOption.AllDirectories);
        return files.Select(file => new GenericSingleFileInfo {
            FileLastModified = file.LastWriteTime,
            FileSize = file.Length,
            RelativeFolderPath = file.Directory.MakeRelativeTo(folder) ?? string.Empty,
            FileName = file.Name,
        });
    }

    private static Version? tryReadVersionFromFolder(DirectoryInfo? folderPath) {
        var vf = folderPath.CombineFile("version.json");

        if (vf is { Exists: true }) {
            var s = vf.ReadAllText(Encoding.UTF8);
            if (!string.IsNullOrEmpty(s)) {
                var ss = JObject.Parse(s);
                // For {"settings":{"version":"2.1.0"}} this yields "2.1.0", which parses to
                // Version 2.1.0. Malformed JSON makes JObject.Parse throw instead of falling back.
                var v = ss.SelectToken("$.settings.version")?.Value<string>();
                if (!string.IsNullOrEmpty(v)) {
                    if (Version.TryParse(v, out var vv)) {
                        return vv;
                    }
                }
            }
        }

        // A missing or empty file, an absent token or an unparseable version string all end here
        // with the application's build version.
        return ProducerAssemblyInformation.ApplicationBuildVersion;
    }
}
