/*
 * Blazor child component of the configuration dialog for the project's additional global CSS. On
 * the first parameter set with a non-null Model, it loads the "additional_css" global attribute
 * into Model.CssHtml. StoreModel writes the trimmed text back, and MoreInfo queues an online help
 * command.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using System.Threading.Tasks;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.SyntaxColoringEditor;
using NorvoFen.Main.UI.Base;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;

namespace NorvoFen.Main.Websites.UI.Configuration.Content;

public sealed partial class ConfigureWebProjectCssComponent : RalvenorComponentBase
{
    [Parameter]
    public ConfigureWebProjectComponentModel Model { get; set; }

    [Parameter]
    public ConfigureWebProjectComponentResult ModalResults { get; set; }
    
    /// <summary>
    /// Guards checkFillModel so the attribute is loaded only once and later parameter updates do
    /// not overwrite the user's edits.
    /// </summary>
    private bool _modelFilled = false;

    private void updateUi()
    {
        // No UI state as of now.
    }

    protected override async Task OnInitializedAsync()
    {
        updateUi();

        await base.OnInitializedAsync();
    }

    protected override async Task OnParametersSetAsync()
    {
        await base.OnParametersSetAsync();

        checkFillModel();
    }

    private void checkFillModel()
    {
        if (_modelFilled || Model == null)
        {
            return;
        }

        _modelFilled = true;

        var project = MainHost.Instance.Project;

        updateUi();

        if (Model == null)
        {
            return;
        }

        Model.CssHtml = project.AttributeManager.GetGlobalAttribute("additional_css", "", true);
    }

    public void StoreModel()
    {
        var project = MainHost.Instance.Project;

        if (Model != null)
        {
            // The text is trimmed before it is stored, so leading or trailing whitespace never
            // reaches the attribute; a null CssHtml is passed on as null.
            project.AttributeManager.SetGlobalAttributeIfModified("additional_css", Model.CssHtml?.Trim(), Properties.Resources.SR_ConfigureExtraMenuForm_FillControlsToItem_ExtraMenu);
        }
    }

    public void CheckIsValid(ValidationMessageStore messageStore)
    {
        // No checks as of now.
    }

    public void SaveChanges()
    {
    }

    [Inject]
    private Shell.MainWindow.Context.MainFormContext Context { get; set; }

    private void MoreInfo()
    {
        // The command runs later from the idle queue instead of directly inside the UI event
        // handler.
        MainHost.Instance.IdleQueueProcessor.Add("Online-Command 'InfoGlobalCss'.", () =>
        {
            MainHost.Instance.ExecuteOnlineCommand("InfoGlobalCss", null);
        });
    }
}
