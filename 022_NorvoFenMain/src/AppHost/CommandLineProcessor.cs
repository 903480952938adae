using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.App;
using NorvoFen.Main.BuildPublish.Central;
using NorvoFen.Main.WebNotifications;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBusinessLogic.Publishing;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Settings;
using Zeta.VoyagerLibrary.Core.WinForms.Common;

#nullable enable

namespace NorvoFen.Main.AppHost
{
    /// <summary>
    /// Performs the commands of the program's command line (<see cref="ProducerCommandLineInfo.CommandsToPerform"/>)
    /// on the project the main window has just opened, in their order there, the way the scheduler does them
    /// without a window: -build, -rebuild, -publish and -republish go into the build/publish queue of the main
    /// window (each one starts after the one before it has finished), -compactdatabase and
    /// -importfromactivedirectory work on the open project. When all are done, <see cref="CommandLineProcessed"/>
    /// is raised (the main window then ends the program if -quit is given).
    /// </summary>
    internal sealed class CommandLineProcessor
    {
        private readonly Action<Action> _invoke;

        /// <summary>
        /// The commands run on the UI thread of the given window.
        /// </summary>
        public CommandLineProcessor(Control owner)
            : this(action => owner.InvokeOnUiThread(InvokeMode.ExceptionBlocking, action))
        {
        }

        /// <summary>
        /// The commands run through the given call (e.g. on the caller's thread: <c>action => action()</c>).
        /// </summary>
        public CommandLineProcessor(Action<Action> invoke)
        {
            _invoke = invoke ?? throw new ArgumentNullException(nameof(invoke));
        }

        /// <summary>
        /// All commands of the command line were performed (also when one of them failed).
        /// </summary>
        public event EventHandler? CommandLineProcessed;

        /// <summary>
        /// Performs all commands of the command line, one after the other.
        /// </summary>
        public void ProcessCommandLine()
        {
            processNext(new Queue<CommandLineCommands>(ProducerCommandLineInfo.Current.CommandsToPerform));
        }

        /// <summary>
        /// Performs one command; a build or publish is queued and runs in the background.
        /// </summary>
        public void ProcessCommand(CommandLineCommands command)
        {
            processCommand(command, null);
        }

        private void processNext(Queue<CommandLineCommands> commands)
        {
            if (commands.Count == 0)
            {
                _invoke(() => CommandLineProcessed?.Invoke(this, EventArgs.Empty));
                return;
            }

            processCommand(commands.Dequeue(), () => processNext(commands));
        }

        /// <summary>
        /// A failing command is logged and the next one still runs, as with the scheduler's unknown commands.
        /// </summary>
        private void processCommand(CommandLineCommands command, Action? continueWith)
        {
            LogAndTraceHelper.LogInfo($"Performing command line command „{command}“...");

            Action<AfterBuiltInformation?> afterBuilt = info =>
            {
                if (info?.Error != null)
                {
                    LogAndTraceHelper.LogError(info.Error, $"Command line command „{command}“ failed.");
                }
                continueWith?.Invoke();
            };

            try
            {
                switch (command)
                {
                    case CommandLineCommands.Build:
                        _invoke(() => BuildPublishCentralImplementation.BuildWebsiteSimple(null, afterBuilt));
                        return;
                    case CommandLineCommands.Rebuild:
                        _invoke(() => BuildPublishCentralImplementation.BuildWebsiteComplete(null, afterBuilt));
                        return;
                    case CommandLineCommands.Publish:
                        _invoke(() =>
                        {
                            checkThrowPublishForbidden();
                            BuildPublishCentralImplementation.BuildAndPublishWebsiteSimple(null, afterBuilt);
                        });
                        return;
                    case CommandLineCommands.Republish:
                        _invoke(() =>
                        {
                            checkThrowPublishForbidden();
                            BuildPublishCentralImplementation.BuildAndPublishWebsiteComplete(null, afterBuilt);
                        });
                        return;
                    case CommandLineCommands.CompactDatabase:
                        _invoke(() => MainHost.Instance.Project?.DatabaseInformation?.CompactDatabase(false));
                        break;
                    case CommandLineCommands.ImportFromActiveDirectory:
                        _invoke(importFromActiveDirectory);
                        break;
                    default:
                        // -command names a task of the scheduler's task list; the main window has none of them.
                        LogAndTraceHelper.LogInfo($"Unknown/not supported command line command „{command}“.");
                        break;
                }
            }
            catch (Exception exception)
            {
                LogAndTraceHelper.LogError(exception, $"Command line command „{command}“ failed.");
            }

            continueWith?.Invoke();
        }

        /// <summary>
        /// The same check as the publish commands of the main window: a project whose publishing the backend
        /// disabled is not published.
        /// </summary>
        private static void checkThrowPublishForbidden()
        {
            new PublishForbiddenController(MainHost.Instance.Project).CheckThrowForbidden(() =>
                WebNotificationsController.Instance.AsyncNotifyEvent("projectPublishing", MainHost.Instance.Project));

            BuildPublishCentralHelper.EnsurePublishSettingsPresent();
        }

        private static void importFromActiveDirectory()
        {
            string configurationName = ProducerCommandLineInfo.Current.ImportUsersAndGroupFromActiveDirectoryConfigurationName;
            ActiveDirectoryImportConfiguration? configuration = MainHost.Instance.Project?.SettingsGeneral.ActiveDirectoryImportConfigurations.GetByName(configurationName);

            if (configuration is null)
                throw new ZpMainException($"Active Directory import configuration „{configurationName}“ not found.");

            MainHost.Instance.Project!.UserManager.ImportFromActiveDirectory(configuration, null, StoreInformation.All);
        }
    }
}
