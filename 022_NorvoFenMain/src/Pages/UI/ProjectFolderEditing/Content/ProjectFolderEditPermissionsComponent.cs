/*
 * Takes the project folder id and the shared edit model as parameters, and offers the same
 * CheckIsValid and SaveChanges hooks as the other project-folder editor pages. In this code, none
 * of its methods reads or changes any state.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;

namespace NorvoFen.Main.Pages.UI.ProjectFolderEditing.Content;

public sealed partial class ProjectFolderEditPermissionsComponent : RalvenorComponentBase
{
    [Parameter] public required int ProjectFolderId { get; set; }

    [Parameter] public required ProjectFolderEditComponentModel Model { get; set; }

    [Inject] private MainFormContext Context { get; set; } = null!;

    private void updateUi()
    {
    }

    /// <summary>
    /// updateUi runs after the base hook on every parameter set, in the same order the other folder
    /// editor components use.
    /// </summary>
    protected override async Task OnParametersSetAsync()
    {
        await base.OnParametersSetAsync();

        updateUi();
    }

    protected override async Task OnInitializedAsync()
    {
        await base.OnInitializedAsync();
    }

    public void CheckIsValid(ValidationMessageStore validationMessages)
    {
    }

    public void SaveChanges()
    {
    }
}
