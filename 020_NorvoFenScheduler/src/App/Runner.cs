/*
 * Prepares the web project named on the command line and then runs the requested command-line
 * commands against it. RunAsync first loads the project, upgrades it, and checks the shared
 * layout, the project layout and the widgets, reopening the project after each step. It then
 * clears and loads the project a second time before wiring SchedulerHost.Current into
 * GuiAbstractor.Current. The commands then run one by one in their given order, each reading
 * settings from ProducerCommandLineInfo.Current and the project from
 * SchedulerHost.Current.Project. The GUI services are unset afterwards, even when a command fails
 * or is cancelled.
 */
namespace NorvoFen.Scheduler.App
{
  using NorvoFen.RuntimeBase.App;
  using NorvoFen.RuntimeBusinessLogic.Gui;
  using NorvoFen.RuntimeBusinessLogic.Webbing.Dependencies;
  using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
  using ZetaShortPaths;
  using NorvoFen.Scheduler.AppHost;
  using NorvoFen.Scheduler.CommandLineTasks;
  using NorvoFen.Scheduler.CommandLineTasks.Base;
  using NorvoFen.Scheduler.Updating;
  using NorvoFen.CommonInterfaces;
  using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Settings;
  using NorvoFen.RuntimeBusinessLogic.Layouts.Core;
  using NorvoFen.RuntimeBusinessLogic.Layouts.Tools;

  internal sealed class Runner
  {
    /// <summary>
    /// Order matters: the project must be in SchedulerHost before any command runs. A throw from
    /// either load step leaves RunAsync before the GUI services are set, so nothing needs resetting
    /// in that case.
    /// </summary>
    public async Task RunAsync(CancellationToken cancellationToken = default)
    {
      loadWebProject();
      fastLoadWebProjectAgain();
      setGuiServices();

      try
      {
        await processCommandLineCommandsAsync(cancellationToken).ConfigureAwait(false);
      }
      finally
      {
        // Runs on success, on an exception and on cancellation, so GuiAbstractor.Current does not
        // keep pointing at the host after the run.
        resetGuiServices();
      }
    }

    private static void setGuiServices()
    {
      GuiAbstractor.Current.Services = SchedulerHost.Current;
      GuiAbstractor.Current.LogTarget = SchedulerHost.Current;
    }

    private static void resetGuiServices()
    {
      GuiAbstractor.Current.Services = null;
      GuiAbstractor.Current.LogTarget = null;
    }

    /// <summary>
    /// Clears the host's project and loads the same normalized path again, skipping the upgrade and
    /// download steps. Unlike loadWebProject, it does not throw on a missing folder or a null
    /// project; both cases silently do nothing.
    /// </summary>
    private static void fastLoadWebProjectAgain()
    {
      ZspFileOrDirectoryInfo fiWebFolder = new ZspFileOrDirectoryInfo(NorvoFen.RuntimeBusinessLogic.Webbing.Projects.WebProjectHelper.NormalizeWebProjectPath(ProducerCommandLineInfo.Current.WebFileOrFolderPath));

      if (fiWebFolder.Exists)
      {
        SchedulerHost.Current.ClearWebProject();

        WebProject webProject = SchedulerHost.Current.Project;
        // The handler marks every open check as successful, so that check does not stop loading.
        webProject?.Events.CheckOpen.Add(delegate (object _, WebProjectCheckOpenEventArgs y) { y.Success = true; });
        webProject?.Load(fiWebFolder);
      }
    }

    /// <summary>
    /// Full load: throws ZpSchedulerException when the normalized path does not exist, and a plain
    /// Exception when the host yields no project.
    /// </summary>
    private static void loadWebProject()
    {
      ZspFileOrDirectoryInfo fiWebFolder = new ZspFileOrDirectoryInfo(NorvoFen.RuntimeBusinessLogic.Webbing.Projects.WebProjectHelper.NormalizeWebProjectPath(ProducerCommandLineInfo.Current.WebFileOrFolderPath));

      if (fiWebFolder.Exists)
      {
        SchedulerHost.Current.ClearWebProject();

        WebProject webProject = SchedulerHost.Current.Project;

        if (webProject is null)
          throw new Exception("Project ist NULL.");

        webProject.Events.CheckOpen.Add(delegate (object _, WebProjectCheckOpenEventArgs y) { y.Success = true; }, true);
        webProject.Load(fiWebFolder);

        WebProjectContext context = webProject.Context;
        System.IO.DirectoryInfo folderPath = webProject.BaseFolderPath;

        LogAndTraceHelper.LogInfo($"Aktualisiere Projekt '{folderPath}'.");

        // The steps below are each followed by ReopenProject, which takes the project by ref and
        // may replace it. The null checks after the reopens, tagged A, B and C, tell which one
        // left no project.
        CmdLineTaskUpgradeProject.DoUpdateProject(webProject, folderPath, context, false, 0);

        LayoutDownloadController.CheckDownloadSharedLayout(webProject, null, null, false);

        CmdLineTaskUpgradeProject.ReopenProject(folderPath, ref webProject, context);
        if (webProject is null)
          throw new Exception("Project ist nach Wiederöffnung NULL. (A)");

        Layout? layout = webProject.GetLayout(throwOnNotExist: true);
        // With no layout returned, the layout download is skipped and the reopen still runs.
        if (layout is not null)
        {
          LayoutDownloadController.CheckDownloadLayout(webProject, layout, null, null, false);
        }

        CmdLineTaskUpgradeProject.ReopenProject(folderPath, ref webProject, context);
        if (webProject is null)
          throw new Exception("Project ist nach Wiederöffnung NULL. (B)");

        WidgetDownloadController.CheckDownloadWidgets(webProject, null);

        CmdLineTaskUpgradeProject.ReopenProject(folderPath, ref webProject, context);
        if (webProject is null)
          throw new Exception("Project ist nach Wiederöffnung NULL. (C)");
      }
      else
      {
        throw new ZpSchedulerException("Web project „" + fiWebFolder.FullName + "“ either not specified or does not exist.");
      }
    }

    /// <summary>
    /// Commands run strictly one after another. Cancellation is checked before each command, and an
    /// exception from any command stops the rest.
    /// </summary>
    private static async Task processCommandLineCommandsAsync(CancellationToken cancellationToken)
    {
      IEnumerable<CommandLineCommands> commandsToPerform = ProducerCommandLineInfo.Current.CommandsToPerform;

      foreach (CommandLineCommands command in commandsToPerform)
      {
        cancellationToken.ThrowIfCancellationRequested();
        await doProcessCommandAsync(command, cancellationToken).ConfigureAwait(false);
      }
    }

    /// <summary>
    /// An unknown command is only logged and skipped, so it does not end the run.
    /// </summary>
    private static async Task doProcessCommandAsync(CommandLineCommands command, CancellationToken cancellationToken)
    {
      LogAndTraceHelper.LogInfo($"Performing command line command „{command}“...");

      switch (command)
      {
        case CommandLineCommands.Build:
          await doForCommandLineBuildAsync(cancellationToken).ConfigureAwait(false);
          break;
        case CommandLineCommands.Rebuild:
          await doForCommandLineRebuildAsync(cancellationToken).ConfigureAwait(false);
          break;
        case CommandLineCommands.Publish:
          await doForCommandLinePublishAsync(cancellationToken).ConfigureAwait(false);
          break;
        case CommandLineCommands.Republish:
          await doForCommandLineRepublishAsync(cancellationToken).ConfigureAwait(false);
          break;
        case CommandLineCommands.CompactDatabase:
          doForCommandLineCompactDatabase();
          break;
        case CommandLineCommands.ExecuteCommand:
          await doForCommandLineExecuteCommandAsync(cancellationToken).ConfigureAwait(false);
          break;
        case CommandLineCommands.ImportFromActiveDirectory:
          doForCommandLineImportFromActiveDirectory();
          break;
        default:
          LogAndTraceHelper.LogInfo($"Unknown/not supported command line command „{command}“.");
          break;
      }
    }

    /// <summary>
    /// Build maps to the simple build and Rebuild to the complete one; Publish and Republish pair
    /// up the same way below. Each call uses a fresh BuildController.
    /// </summary>
    private static async Task doForCommandLineBuildAsync(CancellationToken cancellationToken)
    {
      BuildController buildController = new BuildController();
      await buildController.BuildWebsiteSimpleAsync(cancellationToken).ConfigureAwait(false);
    }

    private static async Task doForCommandLineRebuildAsync(CancellationToken cancellationToken)
    {
      BuildController buildController = new BuildController();
      await buildController.BuildWebsiteCompleteAsync(cancellationToken).ConfigureAwait(false);
    }

    private static async Task doForCommandLinePublishAsync(CancellationToken cancellationToken)
    {
      BuildController buildController = new BuildController();
      await buildController.BuildAndPublishWebsiteSimpleAsync(cancellationToken).ConfigureAwait(false);
    }

    private static async Task doForCommandLineRepublishAsync(CancellationToken cancellationToken)
    {
      BuildController buildController = new BuildController();
      await buildController.BuildAndPublishWebsiteCompleteAsync(cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// Does nothing when there is no project or no database information.
    /// </summary>
    private static void doForCommandLineCompactDatabase()
    {
      SchedulerHost.Current.Project?.DatabaseInformation?.CompactDatabase(false);
    }

    /// <summary>
    /// When the factory returns no task for the given name, the command is skipped without a log
    /// entry. The project is asserted to be non-null when it is passed on.
    /// </summary>
    private static async Task doForCommandLineExecuteCommandAsync(CancellationToken cancellationToken)
    {
      CmdLineTaskBase? command = CmdLineTaskFactory.GetTask(ProducerCommandLineInfo.Current.CommandToExecute);
      if (command is not null)
      {
        await command.PerformAsync(ProducerCommandLineInfo.Current, SchedulerHost.Current.Project!, cancellationToken).ConfigureAwait(false);
      }
    }

    /// <summary>
    /// A missing project also yields a null configuration, so that case throws here instead of
    /// being skipped silently.
    /// </summary>
    private static void doForCommandLineImportFromActiveDirectory()
    {
      string configurationName = ProducerCommandLineInfo.Current.ImportUsersAndGroupFromActiveDirectoryConfigurationName;
      ActiveDirectoryImportConfiguration? configuration = SchedulerHost.Current.Project?.SettingsGeneral.ActiveDirectoryImportConfigurations.GetByName(configurationName);

      if (configuration is null)
        throw new ZpSchedulerException("Configuration is null.");

      SchedulerHost.Current.Project?.UserManager.ImportFromActiveDirectory(configuration, null, NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring.StoreInformation.All);
    }
  }
}
