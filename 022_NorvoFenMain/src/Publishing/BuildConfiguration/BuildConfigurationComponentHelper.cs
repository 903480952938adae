using System.Threading.Tasks;

using Blazored.Modal;
using Blazored.Modal.Services;

using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Modals;
using NorvoFen.RuntimeBusinessLogic.BuildPublish.Build;

namespace NorvoFen.Main.Publishing.BuildConfiguration;

/// <summary>Helper methods for showing the central build configuration modal.</summary>
public static class BuildConfigurationComponentHelper
{
    /// <summary>
    /// Shows the central build configuration modal.
    /// </summary>
    /// <param name="modal">Blazored modal service.</param>
    /// <param name="buildParameters">Mutable build parameters that are updated by the modal.</param>
    /// <param name="title">Modal title.</param>
    /// <param name="startButtonText">Text of the start button.</param>
    /// <returns>Build configuration result or <see langword="null"/> when cancelled.</returns>
    public static async Task<BuildConfigurationComponentResult?> ShowBuildConfigurationComponent(
        this IModalService modal,
        BuildParameterInfo buildParameters,
        string title = "Ausgewählte Seiten erstellen",
        string startButtonText = "Erstellen")
    {
        // The guard wraps the whole show-and-wait, so the modal stays counted until its result
        // arrives.
        ModalResult modalResult = await ModalRefCountGuard.GuardCallAsync(async () =>
        {
            // The component supplies its own layout, so the default modal frame and title bar are
            // not drawn.
            ModalOptions options = new()
            {
                UseCustomLayout = true
            };

            ModalParameters parameters = new();
            // These keys must match the parameter property names on the component, or
            // Blazored.Modal cannot bind them.
            parameters.Add("BuildParameters", buildParameters);
            parameters.Add("Title", title);
            parameters.Add("StartButtonText", startButtonText);

            // The title is passed as a parameter instead, since the custom layout hides the
            // built-in header.
            IModalReference modalRef = modal.Show<BuildConfigurationComponent>(
                string.Empty,
                parameters,
                options);

            return await modalRef.Result;
        });

        // Cancelling or dismissing the modal leaves it unconfirmed, so null is returned instead of
        // reading data that was never set.
        return modalResult.Confirmed
            ? modalResult.GetData<BuildConfigurationComponentResult>()
            : null;
    }
}
