/*
 * Command-line task that reopens the project and, unless its database is already SQL CE, moves it
 * to a SQL CE database. PerformAsync reopens through CmdLineTaskUpgradeProject.ReopenProject and
 * hands the resulting project to doConvertProject. That method builds a move configuration from
 * the current database config file and runs a ProjectMover with it.
 */
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBusinessLogic.Webbing.ProjectStorage;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Moving;
using NorvoFen.Scheduler.CommandLineTasks.Base;

namespace NorvoFen.Scheduler.CommandLineTasks
{
    internal sealed class CmdLineTaskConvertProjectToSqlCe : CmdLineTaskBase
    {
        public override string CmdName => "convert-to-sqlce";

        public override Task PerformAsync(ProducerCommandLineInfo cmdLineInfo, WebProject project, CancellationToken cancellationToken = default)
        {
            cancellationToken.ThrowIfCancellationRequested();

            LogAndTraceHelper.LogInfo($"Prüfe auf Konvertierung von Projekt „{project.SettingsGeneral.Title}“ nach SQL CE.");

            WebProjectContext ctx = project.Context;
            // The project is passed by ref, so the conversion below works on whatever instance
            // ReopenProject leaves in it; the context is read from the instance held before
            // reopening.
            CmdLineTaskUpgradeProject.ReopenProject(new DirectoryInfo(project.BaseFolderPath.FullName), ref project, ctx);

            doConvertProject(project);

            return Task.CompletedTask;
        }

        private static void doConvertProject(WebProject project)
        {
            // A null DatabaseInformation makes this comparison false, so such a project goes on to
            // conversion.
            if (project.DatabaseInformation?.DatabaseType == WebDatabaseType.SqlCe)
            {
                LogAndTraceHelper.LogInfo($"Project „{project.SettingsGeneral.Title}“ muss nicht nach SQL CE konvertiert werden.");
                return;
            }

            // The read-only flag for the configuration comes from the project's read-only mode;
            // the config path is null when there is no database information.
            SqlCeMoveConfiguration cf = new ProjectMoveDatabaseHelper(project.DatabaseInformation?.ConfigurationFileSettings.ConfigFilePath).MakeSqlCeMoveConfiguration(project.ReadOnlyMode == ReadOnlyMode.Enabled);
            ProjectMover mover = new(project, cf);

            LogAndTraceHelper.LogInfo($"Projekt „{project.SettingsGeneral.Title}“ muss nach SQL CE konvertiert werden.");

            mover.Move();

            LogAndTraceHelper.LogInfo($"Projekt „{project.SettingsGeneral.Title}“ erfolgreich nach SQL CE konvertiert.");
        }
    }
}
