/*
 * Static entry points that show or hide the main window's loading panel by raising callbacks on
 * the main form's communication context. When no main form exists yet, both paths return without
 * doing anything.
 */
namespace NorvoFen.Main.Shell.UI.Main.BusinessLogic
{
  using System;
  using NorvoFen.Main.AppHost;

  public static class LoadingPanelShowHideGuard
  {

    public static async Task Show(string? text = null)
    {
      await Show(new LoadingPanelShowRequest { Text = text });
    }

    public static async Task Show(LoadingPanelShowRequest request)
    {
      await coreShow(request);
    }

    public static async Task Hide()
    {
      await coreHide();
    }

    private static async Task coreShow(LoadingPanelShowRequest request)
    {
      NorvoFen.Main.Shell.MainWindow.MainShellForm? mainForm = MainHost.Instance.ApplicationContext?.MainForm;
      if (mainForm is null)
        return;

      // A handler for the full request takes priority; otherwise the text-only callback is raised,
      // and CancelRequested is dropped.
      if (mainForm.Context.Communication.OnShowLoadingPanelRequest.HasDelegate)
        await mainForm.Context.Communication.OnShowLoadingPanelRequest.InvokeAsync(request);
      else
        await mainForm.Context.Communication.OnShowLoadingPanel.InvokeAsync(request.Text);
    }

    private static async Task coreHide()
    {
      NorvoFen.Main.Shell.MainWindow.MainShellForm? mainForm = MainHost.Instance.ApplicationContext?.MainForm;
      if (mainForm is not null)
        await mainForm.Context.Communication.OnHideLoadingPanel.InvokeAsync();
    }


  }
}
