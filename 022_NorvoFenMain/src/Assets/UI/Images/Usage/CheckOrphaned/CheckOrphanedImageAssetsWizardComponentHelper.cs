using Blazored.Modal;
using Blazored.Modal.Services;
using NorvoFen.Main.UI.Modals;

namespace NorvoFen.Main.Assets.UI.Images.Usage.CheckOrphaned;

/// <summary>
/// Provides helper methods for displaying the CheckOrphanedImageAssetsWizardComponent dialog using IModalService.
/// </summary>
public static class CheckOrphanedImageAssetsWizardComponentHelper
{
    /// <summary>
    /// Shows the CheckOrphanedImageAssetsWizardComponent dialog Intelli.
    /// </summary>
    /// <param name="modal">The modal service instance used to display modal dialogs.</param>
    public static async Task ShowCheckOrphanedImageAssetsWizardComponentIntelli(this IModalService modal)
    {
        // Public entry point; it only forwards to the private overload, so callers never touch the
        // modal options or parameters directly.
        await modal.ShowCheckOrphanedImageAssetsWizardComponent();
    }

    /// <summary>
    /// Shows the CheckOrphanedImageAssetsWizardComponent dialog.
    /// </summary>
    /// <param name="modal">The modal service instance used to display modal dialogs.</param>
    private static async Task ShowCheckOrphanedImageAssetsWizardComponent(this IModalService modal)
    {
        // The show call runs inside ModalRefCountGuard.GuardCallAsync, which receives the dialog's
        // result as the lambda's return value.
        await ModalRefCountGuard.GuardCallAsync(async () =>
                                                {
                                                    // UseCustomLayout lets the wizard component draw its
                                                    // own frame instead of the Blazored.Modal default
                                                    // layout.
                                                    var modalOptions = new ModalOptions
                                                                       {
                                                                           UseCustomLayout = true
                                                                       };

                                                    ModalParameters modalParameters =
                                                        new();

                                                    // The title is empty because the custom layout
                                                    // supplies its own heading.
                                                    IModalReference blazoredModalRef =
                                                        modal.Show<CheckOrphanedImageAssetsWizardComponent>(string.Empty, modalParameters, modalOptions);

                                                    // Awaiting Result keeps the guarded call open until
                                                    // the dialog closes; the result is not read
                                                    // afterwards.
                                                    return await blazoredModalRef.Result;
                                                });


        return;
    }
}
