using Blazored.Modal;
using Blazored.Modal.Services;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.CssGradientSelect;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Modals;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.CssGradient;
using System.Threading.Tasks;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.CssGradientSelect.Modal;

/// <summary>
/// Information which must be passed into the modal when opening the CSS-Gradient selector.
/// </summary>
public sealed class CssGradientSelectionComponentInformation
{
    /// <summary>
    /// Gets or sets the initial value for the gradient which should be opened in the selector.
    /// </summary>
    required public CssGradientModel InitialValue { get; init; }
}

/// <summary>
/// Result returned from the CSS-Gradient-Modal selection component.
/// </summary>
public sealed class CssGradientSelectionComponentResult
{
    /// <summary>
    /// Gets a value indicating whether the modal was closed with "OK" (true) or canceled (false).
    /// </summary>
    required public bool ClosedWithOK { get; init; }

    /// <summary>
    /// Gets the selected gradient when the modal was accepted with OK.
    /// </summary>
    public CssGradientModel Value { get; init; } = default!;
}

/// <summary>
/// Helper extensions for the <see cref="IModalService"/> to show the CSS-gradient
/// selection modal.
/// </summary>
internal static class CssGradientSelectionComponentHelper
{
    /// <summary>Shows the CSS-Gradient-Modal and provides the result.</summary>
    /// <param name="modal">Current instance of the IModalService.</param>
    /// <param name="initialValue">The CSS-gradient which should be opened.</param>
    /// <returns>The result returned from the modal. Check <see cref="CssGradientSelectionComponentResult.ClosedWithOK"/> to
    /// see if the modal was closed with OK; only then <see cref="CssGradientSelectionComponentResult.Value"/> carries a valid value.</returns>
    public static async Task<CssGradientSelectionComponentResult> ShowCssGradientSelectionComponent(this IModalService modal, CssGradientModel initialValue)
    {
        // The whole show-and-await sequence runs inside the guard, so it covers the time the modal
        // stays open.
        return await ModalRefCountGuard.GuardCallAsync(async () =>
        {
            var options = new ModalOptions { UseCustomLayout = true };
            // The modal edits a clone, so changes made before a cancel never reach the caller's
            // model; the chosen gradient comes back only through the result.
            ModalParameters parameter = new ModalParameters { { "Information", new CssGradientSelectionComponentInformation { InitialValue = CssGradientController.CloneModel(initialValue) } } };

            // The empty title works together with UseCustomLayout, where the component draws its
            // own frame.
            var reference = modal.Show<CssGradientSelectionComponent>(string.Empty, parameter, options);
            var result = await reference.Result;

            if (result.Cancelled)
                return new CssGradientSelectionComponentResult { ClosedWithOK = false };

            // A confirmed close that carries no result object is treated as a cancel, so callers
            // never receive null and only need to check ClosedWithOK.
            return result.GetData<CssGradientSelectionComponentResult>() ?? new CssGradientSelectionComponentResult { ClosedWithOK = false };
        });
    }

    /// <summary>
    /// Shows the CSS-Gradient-Modal in the main ui and provides the result.
    /// </summary>
    /// <param name="initialValue">The CSS-gradient which should be opened.</param>
    /// <param name="description">Optional description of the request which should be shown in the async action message box from WinForms.</param>
    /// <returns>The result returned from the modal.</returns>
    public static async Task<CssGradientSelectionComponentResult> ShowCssGradientSelectionComponentFromWinFormsIntelli(CssGradientModel initialValue, string description = "CSS-Verlauf auswählen.")
    {
        var mainForm = MainHost.Instance.ApplicationContext?.MainForm;

        // Without a main form there is no UI to host the modal, so this reports a cancel instead
        // of failing.
        if (mainForm is null)
            return new CssGradientSelectionComponentResult { ClosedWithOK = false };

        // Starts as a cancel so that a run where the callback never sets it still reports "not
        // confirmed".
        CssGradientSelectionComponentResult result = new() { ClosedWithOK = false };

        await mainForm.Context.Communication.OnAsyncActionMessageFromWinForms.InvokeAsync(new()
        {
            Description = description,
            Action = async (main) =>
            {
                // The result is assigned inside the callback, so the value returned below depends
                // on the callback having run before InvokeAsync completes; otherwise the default
                // cancel result is returned.
                result = await ShowCssGradientSelectionComponent(main.Modal, initialValue);
            }
        });

        return result;
    }
}
