/*
 * Binds a string value for an article-overview field through the base class's core value storage
 * and lets the user open a configuration modal; a confirmed modal triggers a re-render so the
 * dialog's changes appear.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.Base;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.ArticleOverview.Configuration;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;
using Blazored.Modal.Services;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.ArticleOverview;

public sealed partial class ArticleOverviewDataInputComponent : DataInputComponentBase
{
    /// <summary>
    /// A reference cast passes null through when Info is null, but it throws InvalidCastException
    /// if the definition is of another type.
    /// </summary>
    private WebStyleFieldDefinitionWebArticleOverview RealFieldDefinition =>
        (WebStyleFieldDefinitionWebArticleOverview)Info?.FieldDefinition!;


    [Inject]
    MainFormContext Context { get; set; }

    [Parameter]
    public String Value
    {
        get => GetCoreValue<string>();
        set => SetCoreValue(value, ValueChanged);
    }

    [Parameter]
    public EventCallback<String> ValueChanged { get; set; }

    private async Task ShowConfiguration()
    {
        var resultAsStyle =
            await ArticleOverviewConfigurationComponentHelper.ShowArticleOverviewConfigurationComponent(
                Modal, Model, Info);

        // Only a confirmed result re-renders; a cancelled dialog leaves the display untouched.
        if (resultAsStyle.Confirmed)
        {
            // InvokeAsync runs StateHasChanged on the renderer's dispatcher once the awaited modal
            // has closed.
            await InvokeAsync(StateHasChanged);
        }
    }
}
