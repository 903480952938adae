/*
 * Collects the new website's name in the wizard. A DevExpress text box is bound two-way through
 * the private websiteName property, which reads and writes Model.NewWebsiteName, trims the value
 * and raises NeedUpdateUi. CheckIsValid rejects blank names and records or clears a message in a
 * validation store. Pressing Enter copies the box's current text into the model, validates it and,
 * when it is valid, raises WantGotoNext. Focus is requested through a JavaScript focusEditor call
 * after the first render and whenever IsVisible turns true.
 */
using System.Linq.Expressions;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;

namespace NorvoFen.Main.Websites.UI.Creation.Content;

public sealed class WebsiteCreateWizardNameComponent : RalvenorComponentBase
{
	/// <summary>
	/// Set during the synchronous part of raising NeedUpdateUi, so a nested updateUi call made
	/// meanwhile returns at once instead of raising again.
	/// </summary>
	private bool _insideUpdateUi;

	private bool _isVisible = true;

	private DxTextBox nameTextBox;

	[Parameter]
	public WebsiteCreateWizardComponentModel Model { get; set; }

	[Parameter]
	public bool IsVisible
	{
		get => this._isVisible;
		set
		{
			// Focus is requested only on a change from hidden to visible; assigning the same value
			// again does nothing.
			if (this._isVisible != value)
			{
				this._isVisible = value;
				if (value)
				{
					this.focusTextBox();
				}
			}
		}
	}

	[Parameter]
	public EventCallback NeedUpdateUi { get; set; }

	[Parameter]
	public EventCallback WantGotoNext { get; set; }

    private void updateUi()
	{
		if (_insideUpdateUi) return;
		
		_insideUpdateUi = true;
		try
		{
			this.NeedUpdateUi.InvokeAsync();
		}
		finally
		{
			_insideUpdateUi = false;
		}
	}

	/// <summary>
	/// Returns false for a null, empty or whitespace-only name. ms may be null, as in
	/// OnNameKeyDown, and then only the result is produced.
	/// </summary>
	public bool CheckIsValid(ValidationMessageStore ms)
	{
		if (string.IsNullOrWhiteSpace(this.websiteName))
		{
			ms?.Add(() => this.websiteName, "Bitte geben Sie einen Namen für die Website an.");
			return false;
		}

		ms?.Clear(() => this.websiteName);

		return true;
	}

	[Inject]
	private MainFormContext Context { get; set; }

	private string websiteName
	{
		// Without a model the text box shows an empty string.
		get => this.Model?.NewWebsiteName ?? string.Empty;
		set
		{
			if (this.Model != null)
			{
				// The trimmed value is stored, so "  Shop  " becomes "Shop". With no model, the
				// input is dropped and no update is raised.
				this.Model.NewWebsiteName = value.Trim();
				this.updateUi();
			}
		}
	}

    public void SaveChanges() { }


	protected override async Task OnAfterRenderAsync(bool firstRender)
	{
		await base.OnAfterRenderAsync(firstRender);
		// Focus is requested only once the reference capture has assigned nameTextBox.
		if (firstRender && this.nameTextBox != null)
		{
			this.focusTextBox();
		}
	}

	private void focusTextBox()
	{
		// The JavaScript call is queued through the component's InvokeAsync and not awaited, so
		// the IsVisible setter returns immediately.
		this.InvokeAsync(async () =>
		{
			await this.JSRuntime.InvokeAsync<string>("focusEditor", Array.Empty<object>());
		});
	}

	private async Task OnNameKeyDown(KeyboardEventArgs e)
	{
		if (e.Key != "Enter")
		{
			return;
		}

		// With OnDelayedInput the latest keystrokes may not have reached the model yet, so the
		// box's Text is copied in before validating.
		var txt = this.nameTextBox?.Text;
		if (txt != null)
		{
			this.websiteName = txt;
		}
		
		if (!CheckIsValid(null))
		{
			return;
		}

		// Without a handler, pressing Enter on a valid name only stores it.
		if (this.WantGotoNext.HasDelegate)
		{
			await this.WantGotoNext.InvokeAsync();
		}
	}

	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "zp-create-website justify-content-center align-items-center");
		// Hidden with display:none rather than omitted, so the text box and its captured reference
		// stay alive while the step is not shown.
		builder.AddAttribute(2, "style", this.IsVisible ? null : "display:none");

		builder.OpenElement(3, "div");
		builder.AddAttribute(4, "class", "zp-form-control");

		builder.OpenComponent<DxTextBox>(5);
		builder.AddComponentParameter(6, "CssClass", "zp-website-name focus-me-on-load");
		builder.AddComponentParameter(7, "BindValueMode", BindValueMode.OnDelayedInput);
		builder.AddComponentParameter(8, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, this.OnNameKeyDown));
		builder.AddComponentParameter(9, "Text", this.websiteName);
		// Typing flows back through the websiteName setter, which trims the text and raises
		// NeedUpdateUi.
		builder.AddComponentParameter(10, "TextChanged", EventCallback.Factory.Create<string>(this, (string value) => { this.websiteName = value; }));
		// Names the bound field, matching the () => this.websiteName key under which CheckIsValid
		// adds and clears messages.
		builder.AddComponentParameter(11, "TextExpression", (Expression<Func<string>>)(() => this.websiteName));
		builder.AddComponentReferenceCapture(12, value => this.nameTextBox = (DxTextBox)value);
		builder.CloseComponent();

		builder.AddMarkupContent(13, "<label>Name Ihrer Website</label>");

		builder.CloseElement();
		builder.CloseElement();
	}
}
