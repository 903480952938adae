using System.Diagnostics;
using NorvoFen.RuntimeBase.ThreadPooling;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Create;
using NorvoFen.RuntimeTaskBarBuddy;
using ZetaShortPaths;

namespace NorvoFen.TaskBarBuddy.Tests;

public sealed class BuddyIpcTests
{
    private readonly string _root = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "tbb-tests-" + Guid.NewGuid().ToString("N"));

    /// <summary>
    /// The main program runs with the project loaded (the stand-in producer.exe, with its IPC server registered as 022
    /// does it). A click on the buddy's time planning notice finds it beside the buddy, asks it over IPC which project it
    /// has loaded, and, as it is that project, shows its window and hands it the command.
    /// </summary>
    [Fact]
    public void ClickOnANoticeSendsItsCommandToTheRunningMainProgram()
    {
        var project = Path.Combine(_root, "site");
        new WebProjectCreationController(new WebProjectCreateContext { Context = new WebProjectContext() })
            .CreateProject(new WebProjectCreateInformation { WebName = "Testseite", ProjectFolderPath = new DirectoryInfo(project) });
        var webProject = new WebProject(new WebProjectContext(), ReadOnlyMode.Off);
        webProject.Load(new ZspFileOrDirectoryInfo(project));
        var page = webProject.PageManager.GetPageByID(webProject.PageManager.GetAllPageIDsDeep(PageActiveMode.All, PageDirtyMode.All, StoreInformation.All).First())!;
        page.ActiveBegin = DateTime.Now.AddMinutes(-1);
        page.Store();
        webProject.Close(WaitFinishedInfo.None, true);

        // The buddy's folder with the main program beside it. Under Mono a process's module is the runtime, so the buddy
        // and the main program run through copies of it named like their programs; this folder links the buddy's files.
        var folder = Directory.CreateDirectory(Path.Combine(_root, "programs")).FullName;
        var onMono = Type.GetType("Mono.Runtime") != null;
        foreach (var entry in Directory.GetFileSystemEntries(BuddyProcess.OutputFolder).Where(e => Path.GetFileName(e) is not ("producer.exe" or "producer-tbb-1")))
        {
            Process.Start("ln", $"-s \"{entry}\" \"{Path.Combine(folder, Path.GetFileName(entry))}\"")!.WaitForExit();
        }

        var record = Path.Combine(_root, "main-program-requests.txt");
        var mainProgramPath = Path.Combine(folder, "producer.exe");
        if (onMono) File.Copy("/proc/self/exe", mainProgramPath);
        Process.Start("chmod", $"+x \"{mainProgramPath}\"")!.WaitForExit();
        var standIn = Path.Combine(BuddyProcess.OutputFolder, "producer.exe");
        using var mainProgram = Process.Start(new ProcessStartInfo(mainProgramPath, $"{(onMono ? $"\"{standIn}\" " : "")}--serve \"{project}\" \"{record}\"") { UseShellExecute = false })!;

        using var buddy = new BuddyProcess(folder);
        try
        {
            TbbWebProjectHelper.AllProjectsToMonitor = [];
            TbbWebProjectHelper.EnsureProjectMonitored(project);
            buddy.Start("tbb.forceTimePlanningCheck=true");
            Assert.True(buddy.WaitFor(() => buddy.Log.Contains("Zeitplanungs-Checker-Benachrichtigung"), 120), buddy.Log);

            Thread.Sleep(1500);
            XTest.ClickFromLowerRight(150, 60);

            Assert.True(buddy.WaitFor(() => File.Exists(record) && File.ReadAllLines(record).Length >= 3, 30), buddy.Log);
            Assert.Equal(new[] { "GetLoadedProjectBaseFolderPath", "ShowMainWindow", "show-time-planning-dialog" }, File.ReadAllLines(record));
        }
        finally
        {
            if (!mainProgram.HasExited)
            {
                mainProgram.Kill();
                mainProgram.WaitForExit();
            }

            buddy.Dispose();
            Directory.Delete(_root, true);
        }
    }
}
