/*
 * Resolves a runnable executable for a named dynamic module. It uses a folder configured in app
 * settings when that folder has files, and otherwise a local cache folder that it keeps in step
 * with the backend. The folder step reports the local version, read from ModuleVersion.dll,
 * through AutomationDynamicModulesRestAccess. It downloads and unpacks the payload when the reply
 * says the copy is stale, and retries once without version data if the folder is still empty. The
 * executable is then chosen by fixed names for the "upgrade" module, then by exeinfo.json, then as
 * the first .exe found.
 */
using System.Configuration;
using ConfigurationManager = System.Configuration.ConfigurationManager;
using System.Globalization;
using System.Net;
using System.Text.Encodings.Web;
using System.Text.Json;
using NorvoFen.BackendRuntime.WebApiAccessor;
using NorvoFen.LicensingV17;
using NorvoFen.RuntimeBase.Files;
using NorvoFen.RuntimeBusinessLogic.DynamicModules;
using NorvoFen.RuntimeBase.Caching;
using Zeta.VoyagerLibrary.Core.Common.IO;
using Zeta.VoyagerLibrary.Core.Common.IO.Compression;
using NorvoFen.RuntimeBase.App;
using ZetaShortPaths;

namespace NorvoFen.AutomationServer.ProjectRead;

internal static class AutomationDynamicModuleDownloadController
{
    /// <summary>
    /// Returns the full path of the chosen exe; preferConsoleVersion only matters for the "upgrade"
    /// module. Throws FileNotFoundException when the folder holds files but none match, and lets
    /// errors from the folder and download step propagate.
    /// </summary>
    public static string CheckAndDownloadModule(string moduleName, CancellationToken cancellationToken, bool preferConsoleVersion = true)
    {
        DirectoryInfo folder = CheckAndDownloadModuleFolder(moduleName, cancellationToken);
        string exePath = FindExe(moduleName, folder, preferConsoleVersion);
        if (string.IsNullOrWhiteSpace(exePath))
        {
            throw new FileNotFoundException($"Im dynamischen Modul „{moduleName}“ wurde keine passende EXE-Datei gefunden. Modulordner: „{folder.FullName}“.");
        }
        return exePath;
    }

    private static DirectoryInfo CheckAndDownloadModuleFolder(string moduleName, CancellationToken cancellationToken)
    {
        // The configured folder wins only if it exists and is not empty; it is never
        // version-checked or downloaded into.
        DirectoryInfo altFolder = GetAltFolderPath(moduleName);
        if (altFolder != null && altFolder.Exists && !altFolder.IsEmpty())
        {
            return altFolder;
        }
        AutomationFolderEnvironment folderEnvironment = new AutomationFolderEnvironment();
        // The storage manager resolves the base folder through the automation environment's
        // packaging and installation folder search, so a null here means neither could be located.
        DirectoryInfo baseFolder = folderEnvironment.FolderStorageManager.DownloadedDynamicCodeBaseFolderPath ?? throw new InvalidOperationException("Der lokale Ordner für dynamische Module konnte nicht ermittelt werden.");
        DirectoryInfo folder = baseFolder.CombineDirectory(moduleName) ?? throw new InvalidOperationException("Der lokale Ordner für dynamisches Modul „" + moduleName + "“ konnte nicht ermittelt werden.");
        DynamicCodeLoaderInformation information = new DynamicCodeLoaderInformation
        {
            EnvironmentInfo = CreateEnvironmentInfo(),
            ModuleName = moduleName
        };
        // HaveVersionNumber and HaveVersionDate stay unset when the folder or ModuleVersion.dll is
        // missing, so the backend receives no local version to compare against.
        if (folder.Exists)
        {
            FileInfo versionFile = folder.CombineFile("ModuleVersion.dll");
            if (versionFile != null && versionFile.Exists)
            {
                information.HaveVersionNumber = FileVersionHelper.GetAssemblyVersion(versionFile.FullName).ToString();
                information.HaveVersionDate = versionFile.LastWriteTime;
            }
        }
        cancellationToken.ThrowIfCancellationRequested();
        // Captured before CheckCreate: an existing but empty folder marks a download that left
        // nothing behind. A folder that did not exist yet is created here without the flag and
        // relies on the backend reply alone.
        bool forceDownload = folder.Exists && folder.IsEmpty();
        folder.CheckCreate();
        if (forceDownload)
        {
            ProducerFileHelper.SafeDeleteDirectoryContents(folder);
        }
        AutomationDynamicModulesRestAccess access = new AutomationDynamicModulesRestAccess();
        DynamicCodeLoaderResult result = access.CheckDownloadModule(information);
        cancellationToken.ThrowIfCancellationRequested();
        // DownloadModule returns early whenever the reply says up to date, so forceDownload by
        // itself does not fetch anything; the empty-folder retry below covers that case.
        if (!result.YourVersionIsUpToDate || forceDownload)
        {
            DownloadModule(folder, result, cancellationToken);
        }
        // Second attempt sends a fresh request with no HaveVersion fields, so the reply is not
        // based on a version the folder no longer holds.
        if (folder.IsEmpty())
        {
            ProducerFileHelper.SafeDeleteDirectoryContents(folder);
            cancellationToken.ThrowIfCancellationRequested();
            result = access.CheckDownloadModule(new DynamicCodeLoaderInformation
            {
                EnvironmentInfo = CreateEnvironmentInfo(),
                ModuleName = moduleName
            });
            cancellationToken.ThrowIfCancellationRequested();
            DownloadModule(folder, result, cancellationToken);
        }
        if (folder.IsEmpty())
        {
            throw new InvalidOperationException($"Ordner „{folder.FullName}“ für Modul „{moduleName}“ ist leer. Vermutlich ist der Download fehlgeschlagen.");
        }
        return folder;
    }

    /// <summary>
    /// Clears the folder before writing, so the new payload replaces the old module instead of
    /// merging with it. Bytes come inline in ContentBytes or, when that is null or empty, from
    /// DirectDownloadFromUrl.
    /// </summary>
    private static void DownloadModule(DirectoryInfo folder, DynamicCodeLoaderResult result, CancellationToken cancellationToken)
    {
        if (result.YourVersionIsUpToDate)
        {
            return;
        }
        cancellationToken.ThrowIfCancellationRequested();
        ProducerFileHelper.SafeDeleteDirectoryContents(folder);
        folder.CheckCreate();
        // A missing file name defaults to module.zip, which sends the payload down the unzip
        // branch.
        string fileName = string.IsNullOrWhiteSpace(result.ContentFileName) ? "module.zip" : result.ContentFileName;
        byte[] content = result.ContentBytes;
        if (content is null || content.Length <= 0)
        {
            if (string.IsNullOrWhiteSpace(result.DirectDownloadFromUrl))
            {
                throw new InvalidOperationException("Der Backend-Server hat weder Modul-Bytes noch eine Download-URL geliefert.");
            }
            using WebClient client = new WebClient();
            client.Headers.Add(HttpRequestHeader.UserAgent, "NorvoFen.AutomationServer");
            content = client.DownloadData(result.DirectDownloadFromUrl);
        }
        cancellationToken.ThrowIfCancellationRequested();
        // A .zip name is extracted into the folder. Any other name is written as one file, but
        // only after IsInsideFolder confirms that the resolved target stays within the folder.
        if (fileName.EndsWith(".zip", StringComparison.OrdinalIgnoreCase))
        {
            DecompressionHelper.DecompressFiles(content, folder.FullName);
        }
        else
        {
            FileInfo target = folder.CombineFile(fileName) ?? throw new InvalidOperationException($"Die Moduldatei „{fileName}“ konnte nicht unter „{folder.FullName}“ angelegt werden.");
            if (!IsInsideFolder(folder, target))
            {
                throw new InvalidOperationException($"Die Moduldatei „{fileName}“ konnte nicht unter „{folder.FullName}“ angelegt werden.");
            }
            File.WriteAllBytes(target.FullName, content);
        }
        cancellationToken.ThrowIfCancellationRequested();
    }

    /// <summary>
    /// Appends a separator to the base path so a sibling folder cannot match by prefix. Example:
    /// base "C:\m" becomes "C:\m\"; "C:\m2\a.exe" fails and "C:\m\a.exe" passes. The length check
    /// rejects the folder itself, and the comparison ignores case.
    /// </summary>
    private static bool IsInsideFolder(DirectoryInfo folder, FileInfo file)
    {
        string basePath = Path.GetFullPath(folder.FullName);
        if (!basePath.EndsWith(Path.DirectorySeparatorChar))
        {
            basePath += Path.DirectorySeparatorChar;
        }
        string filePath = Path.GetFullPath(file.FullName);
        return filePath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase) && filePath.Length > basePath.Length;
    }

    private static string FindExe(string moduleName, DirectoryInfo folder, bool preferConsoleVersion)
    {
        if (moduleName.Equals("upgrade", StringComparison.OrdinalIgnoreCase))
        {
            // Tries both upgrader names in the preferred order and falls through to the general
            // rules if neither exists.
            string[] preferredExeNames = preferConsoleVersion
                ? new[] { "zpupgrader-console.exe", "zpupgrader.exe" }
                : new[] { "zpupgrader.exe", "zpupgrader-console.exe" };
            foreach (string preferredExeName in preferredExeNames)
            {
                FileInfo preferred = FindExe(folder, preferredExeName);
                if (preferred != null && preferred.Exists)
                {
                    return preferred.FullName;
                }
            }
        }
        FileInfo infoExe = FindExeFromInfoFile(folder);
        if (infoExe != null && infoExe.Exists)
        {
            return infoExe.FullName;
        }
        // Last resort is the first .exe that SafeGetFiles returns, skipping .vshost.exe files; the
        // result is null when there is none, and the caller turns that into an exception.
        return FindExe(folder, "*.exe")?.FullName;
    }

    /// <summary>
    /// Returns null when exeinfo.json is missing, is malformed JSON, or has no
    /// ExeFilterIncludeName. Read errors other than JsonException propagate.
    /// </summary>
    private static FileInfo FindExeFromInfoFile(DirectoryInfo folder)
    {
        FileInfo infoFile = folder.CombineFile("exeinfo.json");
        if (infoFile is null || !infoFile.Exists)
        {
            return null;
        }
        try
        {
            DxnamicModuleExecutableInfo info = JsonSerializer.Deserialize<DxnamicModuleExecutableInfo>(infoFile.ReadAllText());
            // ExeFilterIncludeName is used as a file search pattern, so it may contain wildcards.
            return string.IsNullOrWhiteSpace(info?.ExeFilterIncludeName) ? null : FindExe(folder, info.ExeFilterIncludeName);
        }
        catch (JsonException)
        {
            return null;
        }
    }

    private static FileInfo FindExe(DirectoryInfo folder, string searchPattern)
    {
        return folder.SafeGetFiles(searchPattern).FirstOrDefault((FileInfo file) => !file.Name.EndsWith(".vshost.exe", StringComparison.OrdinalIgnoreCase));
    }

    /// <summary>
    /// Reads the app setting "dynModulePath.&lt;moduleName&gt;" and expands environment variables,
    /// e.g. "%ProgramData%\Mods" becomes the full path.
    /// </summary>
    private static DirectoryInfo GetAltFolderPath(string moduleName)
    {
        string value = ConfigurationManager.AppSettings["dynModulePath." + moduleName];
        if (!string.IsNullOrWhiteSpace(value))
        {
            return new DirectoryInfo(Environment.ExpandEnvironmentVariables(value));
        }
        return null;
    }

    /// <summary>
    /// Builds a fresh snapshot of licence key, build, culture and platform data, which is attached
    /// to every backend request.
    /// </summary>
    private static SafeApplicationEnvironmentInformation CreateEnvironmentInfo()
    {
        return new SafeApplicationEnvironmentInformation
        {
            LicenseKey = LicenseManager.Instance.CurrentKey,
            NetVersion = Environment.Version.ToString(),
            UsedUILanguage3 = CultureInfo.CurrentCulture.TwoLetterISOLanguageName,
            VersionDate = ProducerAssemblyInformation.ApplicationBuildDate,
            VersionNo = ProducerAssemblyInformation.ApplicationBuildVersion.ToString(),
            CurrentCultureLCID = CultureInfo.CurrentCulture.LCID,
            CurrentUICultureLCID = CultureInfo.CurrentUICulture.LCID,
            OS = Environment.OSVersion.VersionString,
            Is64BitOperatingSystem = Environment.Is64BitOperatingSystem,
            Is64BitProcess = Environment.Is64BitProcess
        };
    }
}
