/*
 * Opens the layout configuration dialog on a named settings category. Each public shortcut passes
 * a fixed category string to doEditCategory. That method queues the work on the host's idle queue
 * and waits for any running build/publish to finish. It then asks the main form for a modal
 * service and hands the category to LayoutEditingUIController inside a
 * LayoutConfigurationInformation.
 */
using Blazored.Modal.Services;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.BuildPublish.Helper;

namespace NorvoFen.Main.Layout.LayoutDesigner.Main.Form;

internal static class LayoutEditingQuickHelper
{
    public static void EditLogoSettings()
    {
        doEditCategory("logo");
    }

    public static void EditSearchSettings()
    {
        doEditCategory("search");
    }

    public static void EditBreadCrumbSettings()
    {
        doEditCategory("breadcrumb");
    }

    public static void EditExtraMenuSettings()
    {
        doEditCategory("extramenu");
    }

    public static void EditFreewareSettings()
    {
        doEditCategory("footer");
    }

    public static void EditTitleSettings()
    {
        doEditCategory("logo");
    }

    /// <summary>
    /// Only queues the work and returns at once, so the dialog opens later on the idle queue and
    /// never inside the caller's call.
    /// </summary>
    private static void doEditCategory(string category)
    {
        MainHost.Instance.IdleQueueProcessor.AddAsync("Layout.", async () =>
        {
            await BuildPublishWaitHelper.WaitUntilBuildPublishFinishedAsync(default);

            var ownerForm = MainHost.Instance.ApplicationContext?.MainForm;
            var modalService = ownerForm?.Context.Communication.OnGetModalService?.Invoke();
            // Without a main form or modal service provider the request is dropped silently.
            if (modalService == null)
            {
                return;
            }

            await LayoutEditingUIController.ConfigureLayoutHybrid(modalService, MainHost.Instance.Project, new LayoutConfigurationInformation { InitialCategory = category }, ownerForm);
        });
    }
}
