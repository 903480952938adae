using NorvoFen.RuntimeBusinessLogic.Upgrading.WebProject;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Create;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Settings;

namespace NorvoFen.RuntimeBusinessLogic.ProjectTemplates.Core;

/// <summary>
/// Lays a project template into the folder of a new project: its project files (all but infos/, the
/// output/preview folders and lock files), then the upgrade when the template is of an earlier version.
/// </summary>
public static class ProjectTemplateCreationController
{
    public static void CopyTemplate(WebProjectCreateInformation2 information, DirectoryInfo projectFolder)
    {
        var template = information.ProjectTemplate ?? throw new ArgumentException("Es ist keine Projektvorlage angegeben.", nameof(information));
        if (IncompleteProjectTemplateHelper.IsProjectTemplateIncomplete(template))
        {
            throw new InvalidOperationException(information.IsOnlineChecker?.Invoke() == false
                ? $"Die Projektvorlage „{template.Name}“ ist unvollständig und kann ohne Internetverbindung nicht geladen werden."
                : $"Die Projektvorlage „{template.Name}“ ist unvollständig; sie muss zuerst geladen werden.");
        }

        var source = template.BaseFolderPath.FullName;
        foreach (var file in template.BaseFolderPath.EnumerateFiles(@"*", SearchOption.AllDirectories))
        {
            var relative = file.FullName.Substring(source.Length).TrimStart(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            var top = relative.Split(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar)[0];
            if (relative.IndexOfAny(new[] { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar }) > 0 &&
                (top.Equals(ProjectTemplate.InfosFolderName, StringComparison.OrdinalIgnoreCase) ||
                 top.Equals(WebProjectSettingsOutput.DefaultOutputFolderName, StringComparison.OrdinalIgnoreCase) ||
                 top.Equals(WebProjectSettingsOutput.DefaultPreviewFolderName, StringComparison.OrdinalIgnoreCase)))
            {
                continue;
            }
            // The lock files of a program that had the template open say nothing about its content.
            if (file.Name.Equals(Webbing.Projects.ProjectUsageHelper.UsageFileName, StringComparison.OrdinalIgnoreCase) ||
                file.Name.Equals(Webbing.Projects.ProjectLocking.ProjectLockManager.LockFileName, StringComparison.OrdinalIgnoreCase))
            {
                continue;
            }
            var target = Path.Combine(projectFolder.FullName, relative);
            Directory.CreateDirectory(Path.GetDirectoryName(target)!);
            file.CopyTo(target);
        }

        var check = WebProjectUpgradeController.CheckUpdate(new WebProjectUpgradeCheckInformation
        {
            WebProjectBaseFolderPath = projectFolder.FullName,
            GetOnlineCommandUrl = information.GetOnlineCommandUrl,
        });
        if (check.NeedUpgrade && information.UpgradeWithLinkedDll != null)
        {
            var result = information.UpgradeWithLinkedDll(new UpgradeWithLinkedDllInformation
            {
                WebProjectBaseFolderPath = projectFolder.FullName,
                UpgradeCheckResult = check,
            });
            if (!result.DidSucceed())
            {
                throw new InvalidOperationException($"Die Projektvorlage „{template.Name}“ ließ sich nicht aktualisieren.{Environment.NewLine}{result.MakeFullText()}");
            }
        }
    }
}
