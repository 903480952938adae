using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.Layouts.Configuration;
using NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Settings;
using Zeta.VoyagerLibrary.Core.Common.IO;
using Layout = NorvoFen.RuntimeBusinessLogic.Layouts.Core.Layout;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Create;

/// <summary>
/// Makes a new layout for a developer: a copy of the layout the program ships as its default
/// (<see cref="WebProjectSettingsLayout.DefaultLayoutFolderName"/>) in the folder of the chosen scope, in a folder
/// named after the layout (made a valid, free folder name: "-2", "-3" ... added), its layout.json given the new name
/// and the folder's name as its ID.
/// </summary>
public static class LayoutCreationController
{
    public static LayoutCreationResult CreateLayout(LayoutCreationInformation information)
    {
        if (information == null) throw new ArgumentNullException(nameof(information));
        var name = information.LayoutName?.Trim();
        if (string.IsNullOrEmpty(name)) throw new ArgumentException("Der Name des Layouts fehlt.", nameof(information));

        var source = new DirectoryInfo(Path.Combine(FolderScopeSearchHelper.ApplicationLayoutsFolder.FullName, WebProjectSettingsLayout.DefaultLayoutFolderName));
        if (!Layout.IsLayoutFolder(source))
            throw new InvalidOperationException($"Das Grund-Layout „{source.FullName}“ fehlt; daraus wird ein neues Layout gemacht.");

        var parent = GetParentFolder(information.Scope, information.Project, information.GlobalFolderEnvironment);
        var folder = CopyLayoutFolder(source, parent, name!, information.Cancelable);
        return new LayoutCreationResult(new Layout(folder, information.Scope), name!);
    }

    /// <summary>The folder that takes the layouts of a scope: the project's <c>layouts</c> or the user's global layouts.</summary>
    internal static DirectoryInfo GetParentFolder(FolderScope scope, Webbing.Projects.WebProject? project, FolderStorages.IGlobalFolderEnvironment? environment)
    {
        switch (scope)
        {
            case FolderScope.Project:
            case FolderScope.StateStorageRoot:
                if (project is not { IsLoaded: true }) throw new InvalidOperationException("Für ein Layout im Projekt muss ein Webprojekt geladen sein.");
                return new DirectoryInfo(Path.Combine(project.BaseFolderPath!.FullName, FolderScopeSearchHelper.ProjectLayoutsFolderName));
            case FolderScope.User:
            case FolderScope.GlobalOnly:
            case FolderScope.GlobalStorageRoot:
                return (environment ?? project?.Context.GlobalFolderEnvironment)?.FolderStorageManager.GlobalLayoutsFolder
                       ?? throw new InvalidOperationException("Der globale Layout-Ordner ist nicht bekannt.");
            default:
                throw new ArgumentOutOfRangeException(nameof(scope), scope, "In diesem Bereich kann kein Layout angelegt werden.");
        }
    }

    /// <summary>
    /// Copies a layout folder into <paramref name="parentFolder"/> under a free folder name made from <paramref name="name"/>
    /// and gives the copy's layout.json that name and the folder name as its ID; returns the copy's folder.
    /// </summary>
    internal static DirectoryInfo CopyLayoutFolder(DirectoryInfo source, DirectoryInfo parentFolder, string name, Cancelable? cancelable)
    {
        var baseName = ProducerStringHelper.MakeValidFolderName(name, @"layout");
        var folderName = baseName;
        for (var index = 2; Directory.Exists(Path.Combine(parentFolder.FullName, folderName)); index++)
        {
            folderName = $"{baseName}-{index}";
        }

        var target = new DirectoryInfo(Path.Combine(parentFolder.FullName, folderName));
        copyFolder(source, target, cancelable);

        var configurationFile = new FileInfo(Path.Combine(target.FullName, LayoutConfiguration.FileName));
        var json = configurationFile.Exists ? JObject.Parse(File.ReadAllText(configurationFile.FullName)) : new JObject();
        json["id"] = folderName;
        json["name"] = name;
        File.WriteAllText(configurationFile.FullName, json.ToString(Formatting.Indented));
        target.Refresh();
        return target;
    }

    private static void copyFolder(DirectoryInfo source, DirectoryInfo target, Cancelable? cancelable)
    {
        target.Create();
        foreach (var file in source.GetFiles())
        {
            cancelable?.CheckThrowCancel(file.FullName);
            file.CopyTo(Path.Combine(target.FullName, file.Name), true);
        }

        foreach (var folder in source.GetDirectories())
        {
            copyFolder(folder, new DirectoryInfo(Path.Combine(target.FullName, folder.Name)), cancelable);
        }
    }
}
