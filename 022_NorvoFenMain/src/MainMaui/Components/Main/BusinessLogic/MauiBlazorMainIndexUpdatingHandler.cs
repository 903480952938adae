/*
 * Brings the current project's layout up to date when it is incomplete, by checking the layout and
 * downloading it if needed. It reads the project from MainHost rather than from its constructor
 * arguments, which it does not keep. Before a download it ensures the proxy connection, then asks
 * LayoutDownloadUIController to fetch the layout, logging before and after. Complete layouts are
 * only logged.
 */
using NorvoFen.CommonInterfaces;
using NorvoFen.ExtendedControls.Core.Specialized.MessageBox;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.MainMaui.MainWindow.Context;
using NorvoFen.Main.Updating.Layout;
using NorvoFen.Main.WebAccess;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBase.Resources;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.Layouts.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeGui.Common;

namespace NorvoFen.Main.MainMaui.Components.Main.BusinessLogic;

/// <summary>
/// Alle Funktionen die mit Updaten zu tun haben.
/// </summary>
public class MauiBlazorMainIndexUpdatingHandler
{
    public MauiBlazorMainIndexUpdatingHandler(MainIndex owner, MainFormContext context)
    {
    }

    #region HighLevelCheckDownloadLayout ---------

    /// <summary>
    /// The flag is passed straight to the download controller and chooses which progress UI is
    /// shown during the download.
    /// </summary>
    public void HighLevelCheckDownloadLayout(bool useWinFormsProgressUI = true)
    {
        var project = MainHost.Instance.Project;

        if (IncompleteLayoutHelper.IsLayoutIncomplete(project))
        {
            LogAndTraceHelper.LogInfo(
                $"Unvollständiges Layout '{project.SettingsLayout.LayoutFolderName}' " +
                $"für Projekt '{project.BaseFolderPath}', wird sofort downgeloaded.");

            //
            // Wir müssen vor dem Download sicherstellen: Proxy verbunden. 
            // Für diesen Fall wird der Proxy verbunden ohne nachzufragen.
            //
            ProxyEnsurer.EnsureProxyConnected("Für den Layout-Download müssen Sie mit dem Internet verbunden sein.", true);

            // The success log below is reached only if this call returns without throwing; an
            // exception leaves the start log as the last entry.
            LayoutDownloadUIController.CheckDownloadLayout(project, null, true, useWinFormsProgressUI);

            LogAndTraceHelper.LogInfo(
                $"Erfolg: Unvollständiges Layout '{project.SettingsLayout.LayoutFolderName}' " +
                $"für Projekt '{project.BaseFolderPath}', wurde downgeloadet.");
        }
        else
        {
            LogAndTraceHelper.LogInfo(
                $"Vollständiges Layout '{project.SettingsLayout.LayoutFolderName}' " +
                $"für Projekt '{project.BaseFolderPath}', muss nicht downgeloaded werden.");
        }
    }

    #endregion
}
