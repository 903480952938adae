/*
 * Razor component that edits the project's additional CSS in a CodeMirror editor. When parameters
 * are first set, it copies the "additional_css" global attribute into Model.CssHtml once, and
 * StoreModel writes the trimmed text back. After the first render it gives JavaScript a .NET
 * reference, so the editor can call OnCodeMirrorFocus and OnCodeMirrorBlur. DisposeAsync removes
 * the keyboard allowance, tears down the editor and releases the reference.
 */
using NorvoFen.Main.AppHost;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.MainWindow;
using NorvoFen.Main.MainMaui.MainWindow.Context;
using NorvoFen.Main.MainMaui.MainWindow.WebView.ShortcutManagement;
using NorvoFen.Main.Properties;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using System.Windows.Forms;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.JSInterop;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;

namespace NorvoFen.Main.MainMaui.Components.Websites.Configuration.Content;

public sealed partial class ConfigureWebProjectCssComponent : RalvenorComponentBase, IAsyncDisposable
{
    [Parameter]
    public ConfigureWebProjectComponentModel Model { get; set; }

    [Parameter]
    public ConfigureWebProjectComponentResult ModalResults { get; set; }

    [Inject]
    private MainFormContext Context { get; set; }

    private void updateUi()
    {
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

    [JSInvokable]
    public void OnCodeMirrorFocus()
    {
	    // While the editor has focus, Ctrl+F is let through. Blur takes this back.
	    WebView2KeyboardHelper.AddTemporaryAllowance(Keys.F, System.Windows.Forms.Keys.Control);
    }

    [JSInvokable]
    public void OnCodeMirrorBlur()
    {
	    WebView2KeyboardHelper.RemoveTemporaryAllowance(Keys.F, System.Windows.Forms.Keys.Control);
    }
    
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
	    await base.OnAfterRenderAsync(firstRender);

	    // The editor is set up only once, after the first render, because its page elements do not
	    // exist before then.
	    if (firstRender)
	    {
		    _dotNetRef = DotNetObjectReference.Create(this);
		    await JSRuntime.InvokeVoidAsync("window.initCodeMirror", _dotNetRef);
	    }
    }

    private DotNetObjectReference<ConfigureWebProjectCssComponent> _dotNetRef;
    
    private bool _modelFilled;

    private void checkFillModel()
    {
	    // Filling only once keeps later parameter updates from overwriting text the user has
	    // already typed with the stored value.
	    if (_modelFilled)
	    {
		    return;
	    }

	    _modelFilled = true;
	    
	    WebProject project = AppHost.MainHost.Instance.Project;
	    
	    updateUi();

	    if (Model != null)
	    {
		    Model.CssHtml = project.AttributeManager.GetGlobalAttribute("additional_css", string.Empty, true, true);
	    }
    }

    public void StoreModel()
    {
	    WebProject project = AppHost.MainHost.Instance.Project;

	    if (Model != null)
	    {
		   // A null CssHtml passes through as null, and whitespace around the text is removed
		   // before comparing and storing.
		   project.AttributeManager.SetGlobalAttributeIfModified("additional_css", Model.CssHtml?.Trim(), Resources.SR_ConfigureExtraMenuForm_FillControlsToItem_ExtraMenu, (StoreInformation)null);
	    }
    }

    public void CheckIsValid(ValidationMessageStore messageStore)
    {
    }

    public void SaveChanges()
    {
    }

    private void MoreInfo()
    {
	    // The online command is put on the idle queue instead of being run directly from the
	    // click.
	    AppHost.MainHost.Instance.IdleQueueProcessor.Add("Online-Command 'InfoGlobalCss'.", () =>
	    {
		    AppHost.MainHost.Instance.ExecuteOnlineCommand("InfoGlobalCss");
	    });
    }

    public async ValueTask DisposeAsync()
    {
	    // The allowance is removed here as well, in case the editor never fired a blur before the
	    // component goes away.
	    OnCodeMirrorBlur();
	    await JSRuntime.InvokeVoidAsync("disposeCodeMirror");
	    // The reference is released only after the JavaScript side has been told to dispose, so
	    // JavaScript no longer holds it in use.
	    _dotNetRef?.Dispose();
	    _dotNetRef = null;
    }
}
