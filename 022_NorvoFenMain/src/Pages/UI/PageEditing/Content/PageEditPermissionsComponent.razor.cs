/*
 * Permissions tab of the page editor; it takes the same PageId and Model parameters and the
 * injected MainFormContext as the page tab. Its lifecycle overrides only call the base methods and
 * updateUi, and CheckIsValid and SaveChanges do nothing, so it leaves the model unchanged.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;

namespace NorvoFen.Main.Pages.UI.PageEditing.Content;

public sealed partial class PageEditPermissionsComponent : RalvenorComponentBase
{
    [Parameter]
    public int PageId { get; set; }


    [Parameter]
    public PageEditComponentModel Model { get; set; }
    [Inject]
    private MainFormContext Context { get; set; }


    ///////////////////////////////////////////////////////////////////////////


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


    ///////////////////////////////////////////////////////////////////////////


    public void CheckIsValid(ValidationMessageStore a)
    {
    }


    public void SaveChanges()
    {
    }
}
