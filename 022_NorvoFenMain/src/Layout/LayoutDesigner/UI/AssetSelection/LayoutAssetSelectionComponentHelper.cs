/*
 * Opens the layout asset selection modal, passing the caller's parameters to the component. It
 * waits for the modal to close and returns the selected value only if the user confirmed. The
 * whole show-and-await sequence runs inside ModalRefCountGuard.GuardCallAsync.
 */
using Blazored.Modal;
using Blazored.Modal.Services;
using Microsoft.AspNetCore.Components;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Modals;

namespace NorvoFen.Main.Layout.LayoutDesigner.UI.AssetSelection
{
    public static class LayoutAssetSelectionComponentHelper
    {
        public static async Task<LayoutAssetSelectionComponentResult?> ShowLayoutAssetSelectionComponent(
            this IModalService modal,
            LayoutAssetSelectionComponentParameters inputParameters
        )
        {
            var modalResult = await ModalRefCountGuard.GuardCallAsync(async () =>
            {
                var options = new ModalOptions
                {
                    UseCustomLayout = true
                };

                ModalParameters parameters = new();
                // Using nameof for the key keeps it matched to the component's parameter property
                // if that property is renamed.
                parameters.Add(
                    nameof(LayoutAssetSelectionComponent.InputParameters),
                    inputParameters
                );

                IModalReference reference = modal.Show<LayoutAssetSelectionComponent>(
                    string.Empty,
                    parameters,
                    options
                );

                // Awaiting the result suspends the call until the modal closes, whether it was
                // confirmed or cancelled.
                ModalResult result = await reference.Result;
                return result;
            });

            // A cancelled modal yields null. A confirmed one returns the data the component closed
            // with, read as the result type.
            return modalResult.Confirmed ? modalResult.GetData<LayoutAssetSelectionComponentResult>() : null;
        }
    }

    /// <summary>
    /// The required members must be set at construction. Item is optional and may be null.
    /// </summary>
    public sealed class LayoutAssetSelectionComponentParameters
    {
        public required NorvoFen.RuntimeBusinessLogic.Layouts.Core.Layout Layout { get; init; }
        public required NorvoFen.RuntimeBusinessLogic.Layouts.Variants.LayoutVariant Variant { get; init; }
        public required LayoutAssetSelectionMode Mode { get; init; }
        public required string CurrentValue { get; init; }
        public NorvoFen.RuntimeBusinessLogic.Layouts.Configuration.LayoutConfigurationItem? Item { get; init; }
    }

    public sealed class LayoutAssetSelectionComponentResult
    {
        public required string Value { get; init; }
    }
}
