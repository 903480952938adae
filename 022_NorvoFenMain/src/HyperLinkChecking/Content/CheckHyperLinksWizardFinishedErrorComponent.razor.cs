/*
 * Blazor code-behind for the wizard step that shows a finish with an error, bound to the shared
 * wizard model. After the first render it invokes NeedUpdateUi once to signal the parent. A flag
 * makes any nested call made during that invocation return at once. checkFillModel marks the model
 * as seen the first time a non-null Model arrives and does nothing more.
 */
using System.Threading.Tasks;

using Microsoft.AspNetCore.Components;

using NorvoFen.Main.UI.Base;

namespace NorvoFen.Main.HyperLinkChecking.Content;

public sealed partial class CheckHyperLinksWizardFinishedErrorComponent : RalvenorComponentBase
{
    private bool _modelFilled = false;
    private bool _insideUpdateUi = false;

    [Parameter] public CheckHyperLinksWizardComponentModel Model { get; set; }
    [Parameter] public EventCallback NeedUpdateUi { get; set; }

    private void updateUi()
    {
        if (this._insideUpdateUi == true)
        {
            return;
        }

        this._insideUpdateUi = true;
        try
        {
            // InvokeAsync is not awaited, so the flag covers only the synchronous part of the
            // callback.
            this.NeedUpdateUi.InvokeAsync();
        }
        finally
        {
            this._insideUpdateUi = false;
        }
    }

    protected override async Task OnParametersSetAsync()
    {
        await base.OnParametersSetAsync();
        this.checkFillModel();
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        await base.OnAfterRenderAsync(firstRender);
        if (firstRender)
        {
            this.updateUi();
        }
    }

    private void checkFillModel()
    {
        if (this.Model == null)
        {
            return;
        }

        if (this._modelFilled == true)
        {
            return;
        }

        this._modelFilled = true;
    }
}
