/*
 * Code-behind for a text editor of one tabular cell. On the first render only, and only when the
 * parent set WantFocus, it moves keyboard focus into the input control.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Zeta.VoyagerLibrary.Core.Common;
using NorvoFen.Main.Shell.MainWindow.Context;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.TabularData.DataEditing.Fields;

public sealed partial class EditTabularDataTextComponent : TabularDataEditingComponentBase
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
        if (firstRender && WantFocus)
        {
            // A multi-line column uses the memo reference and any other column uses the text box;
            // a null Column falls to the text box branch. References are assigned only once the
            // control has rendered, so each is checked for null before focusing.
            if (Column?.MultiLine == true && componentMemo is not null)
            {
                await componentMemo.FocusAsync();
            }
            else if (componentTextBox is not null)
            {
                await componentTextBox.FocusAsync();
            }
        }
    }

    private DevExpress.Blazor.DxTextBox componentTextBox;
    private DevExpress.Blazor.DxMemo componentMemo;
}
