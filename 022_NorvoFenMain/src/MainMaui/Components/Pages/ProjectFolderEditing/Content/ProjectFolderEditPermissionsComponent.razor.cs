/*
 * Renders the permissions editor for a project folder inside a padded div. It passes
 * ProjectFolderId to PermissionsEditComponent as that component's PageId parameter. Every
 * parameter update re-renders the div with the current id.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.Components.Permissions;
using NorvoFen.Main.MainMaui.MainWindow.Context;

#nullable enable

namespace NorvoFen.Main.MainMaui.Components.Pages.ProjectFolderEditing.Content;

public sealed class ProjectFolderEditPermissionsComponent : RalvenorComponentBase
{
    [Inject]
    private MainFormContext Context { get; set; } = default!;

    [Parameter]
    public int ProjectFolderId { get; set; }

    [Parameter]
    public ProjectFolderEditComponentModel Model { get; set; } = default!;

    private void updateUi()
    {
    }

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

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "pb-3");
        builder.OpenComponent<PermissionsEditComponent>(2);
        // The cast to int? matches the nullable PageId parameter. Because ProjectFolderId is a
        // plain int, the editor always gets a value, and that value is 0 if the parent never set
        // the id.
        builder.AddComponentParameter(3, "PageId", (int?)ProjectFolderId);
        builder.CloseComponent();
        builder.CloseElement();
    }
}
