/*
 * Opens the build/publish log modal for a model through an IModalService extension, or only marks
 * the model visible again when its modal is already open. The modal is shown inside
 * ModalRefCountGuard. The model is flagged open before the modal is shown and flagged closed once
 * the modal's result completes or throws.
 */
using Blazored.Modal;
using Blazored.Modal.Services;
using NorvoFen.Main.UI.Modals;

namespace NorvoFen.Main.BuildPublish.UI.StatusIndicator;

public static class BuildPublishLogWindowComponentHelper
{
    public static async Task ShowBuildPublishLogWindowComponent(this IModalService modal, BuildPublishLogWindowModel model)
    {
        if (model.IsModalOpen)
        {
            model.Show();
            return;
        }

        var options = new ModalOptions { UseCustomLayout = true };
        var parameters = new ModalParameters
        {
            { nameof(BuildPublishLogWindowComponent.Model), model }
        };

        await ModalRefCountGuard.GuardCallAsync(async () =>
        {
            model.NotifyModalOpened();

            try
            {
                var modalReference = modal.Show<BuildPublishLogWindowComponent>(string.Empty, parameters, options);
                await modalReference.Result;
            }
            finally
            {
                // The check keeps a close that was already reported from raising Changed a second
                // time.
                if (model.IsModalOpen)
                    model.NotifyModalClosed();
            }

            return true;
        });
    }
}
