using Blazored.Modal;
using Blazored.Modal.Services;
using System;
using System.Threading.Tasks;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Modals;
using NorvoFen.RuntimeBusinessLogic.Layouts.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Variants;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.Main.Layout.LayoutDesigner.UI.Workspace;

public static class LayoutDesignerWorkspaceComponentHelper
{
    /// <summary>
    /// Awaits the dialog's closing.
    /// </summary>
    public static async Task<LayoutDesignerWorkspaceComponentResult?> ShowLayoutDesignerWorkspaceComponent(
        this IModalService modal,
        LayoutDesignerWorkspaceComponentParameters inputParameters)
    {
        // The whole show-and-await runs inside the guard, so the guarded region stays open until
        // the dialog closes, not just while it opens.
        ModalResult result = await ModalRefCountGuard.GuardCallAsync(async () =>
        {
            ModalOptions modalOptions = new()
            {
                UseCustomLayout = true
            };

            ModalParameters modalParams = new()
            {
                { "InputParameters", inputParameters },
            };

            // The empty title relies on the custom layout, which draws its own frame.
            IModalReference modalReference = modal.Show<LayoutDesignerWorkspaceComponent>(string.Empty, modalParams, modalOptions);
            // Awaiting here holds the guard until the user closes the dialog.
            return await modalReference.Result;
        });

        // Only a confirmed close yields a result; a cancelled or dismissed dialog returns null, so
        // callers cannot tell cancel apart from an absent result.
        return result.Confirmed ? result.GetData<LayoutDesignerWorkspaceComponentResult>() : null;
    }
}

public sealed class LayoutDesignerWorkspaceComponentParameters
{
    public required WebProject WebProject { get; init; }
    public NorvoFen.RuntimeBusinessLogic.Layouts.Core.Layout? Layout { get; init; }
    public LayoutVariant? Variant { get; init; }
    public bool InitiallyExpandLayoutSelection { get; init; }

    /// <summary>When set, the category list pre-selects this category.</summary>
    public string? InitialCategory { get; init; }

    /// <summary>
    /// Optional; the workspace calls it to hide the caller's loading indicator.
    /// </summary>
    public Func<Task>? HideOpeningFeedbackAsync { get; init; }
}

public sealed class LayoutDesignerWorkspaceComponentResult
{
    public bool WasSaved { get; init; }

    /// <summary>Folder name of the layout to select after the workspace closes (null when nothing was saved).</summary>
    public string? LayoutFolderName { get; init; }

    /// <summary>Folder name of the variant to select after the workspace closes (null when no variant was produced by this save). Set on "save variant" commits.</summary>
    public string? VariantFolderName { get; init; }
}
