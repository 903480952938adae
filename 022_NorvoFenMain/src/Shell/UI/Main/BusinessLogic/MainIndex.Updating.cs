/*
 * Checks whether the current project's layout is incomplete. If it is, the method first ensures an
 * internet connection and then downloads the layout right away. It logs before and after the
 * download, or logs that no download is needed.
 */
using NorvoFen.Main.Shell.MainWindow;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.Updating.Layout;
using NorvoFen.Main.WebAccess;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBusinessLogic.Layouts.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.CommonInterfaces;

namespace NorvoFen.Main.Shell.UI.Main.BusinessLogic;

public class MainIndexUpdatingHandler
{
    public MainIndexUpdatingHandler(
        MainIndex owner,
        MainFormContext context)
    {
    }

    /// <summary>
    /// High-Level Check and download layout.
    /// </summary>
    public void HighLevelCheckDownloadLayout()
    {
        // The project comes from the MainHost singleton, not from the constructor arguments.
        WebProject webProject = MainHost.Instance.Project;

        if (IncompleteLayoutHelper.IsLayoutIncomplete(webProject))
        {
            LogAndTraceHelper.LogInfo(
                $"Unvollständiges Layout '{webProject.SettingsLayout.LayoutFolderName}' " +
                $"für Projekt '{webProject.BaseFolderPath}', wird sofort downgeloaded.");

            // The connection is ensured before CheckDownloadLayout so that the download can reach
            // the network. The string is the message tied to that requirement.
            ProxyEnsurer.EnsureProxyConnected(
                "Für den Layout-Download müssen Sie mit dem Internet verbunden sein.",
                true);

            LayoutDownloadUIController.CheckDownloadLayout(webProject, null, true);

            // This success entry is written only if both calls above return without throwing.
            LogAndTraceHelper.LogInfo(
                $"Erfolg: Unvollständiges Layout '{webProject.SettingsLayout.LayoutFolderName}' " +
                $"für Projekt '{webProject.BaseFolderPath}', wurde downgeloadet.");
        }
        else
        {
            LogAndTraceHelper.LogInfo(
                $"Vollständiges Layout '{webProject.SettingsLayout.LayoutFolderName}' " +
                $"für Projekt '{webProject.BaseFolderPath}', muss nicht downgeloaded werden.");
        }
    }
}
