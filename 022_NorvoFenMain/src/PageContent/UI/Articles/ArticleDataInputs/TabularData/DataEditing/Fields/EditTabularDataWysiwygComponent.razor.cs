/*
 * Code-behind for a rich-text HTML editor of one tabular cell. On the first render only, when
 * WantFocus is set, it puts focus into the embedded editor component.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Zeta.VoyagerLibrary.Core.Common;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.HtmlWysiwygEditor;
using NorvoFen.Main.Shell.MainWindow.Context;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.TabularData.DataEditing.Fields;

public sealed partial class EditTabularDataWysiwygComponent : TabularDataEditingComponentBase
{
    #region Dependency Injection
    #region Main Context

    [Inject]
    MainFormContext Context { get; set; }


    #endregion
    #endregion

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        await base.OnAfterRenderAsync(firstRender);
        // Focus is tried once, so later re-renders do not pull focus back from other inputs.
        if (firstRender && WantFocus)
        {
            // The reference stays null if the editor did not render, and then nothing is focused.
            if (component is not null)
            {
                await component.FocusAsync();
            }
        }
    }

    private HtmlWysiwygEditorComponent component;
}
