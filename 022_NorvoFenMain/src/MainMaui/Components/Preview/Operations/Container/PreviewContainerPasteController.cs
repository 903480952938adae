/*
 * Pastes a container at the place described by a ContainerAddInformation through
 * ContainerPasteController. On success it queues a rebuild of the current page on the idle queue
 * and refreshes the owner's UI at once.
 */
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.CommandRouting;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.MainMaui.ContentOperations.Container.Paste;

namespace NorvoFen.Main.MainMaui.Components.Preview.Operations.Container;

/// <summary>
/// Preview container paste controller.
/// </summary>
internal sealed class PreviewContainerPasteController
{
    #region Fields

    private readonly IUpdateUI owner;

    #endregion


    #region Constructors

    /// <summary>
    /// Initializes a new instance.
    /// </summary>
    /// <param name="owner">The owner.</param>
    public PreviewContainerPasteController(IUpdateUI owner)
    {
        this.owner = owner;
    }

    #endregion


    #region Other

    /// <summary>
    /// Pastes the container.
    /// </summary>
    /// <param name="addInformation">The add information.</param>
    public void PasteContainer(ContainerAddInformation addInformation)
    {
        var containerPasteController = new ContainerPasteController(this.owner);
        // A false return means nothing was pasted, so no rebuild is queued and the UI is not
        // refreshed.
        if (containerPasteController.PasteContainer(addInformation))
        {
            // Deferred to the idle queue; the build command runs only if it is enabled when the
            // queue processes it.
            MainHost.Instance.IdleQueueProcessor.Add("Refresh website after pasting container", () =>
            {
                // Rebuild page / current article...
                UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.BuildWebsiteCurrentPage, UICommandArgs.Empty);
            });

            // Runs right after the rebuild is queued, so the UI state is updated before the page
            // has been rebuilt.
            this.owner.PerformUpdateUI(null);
        }
    }

    #endregion
}
