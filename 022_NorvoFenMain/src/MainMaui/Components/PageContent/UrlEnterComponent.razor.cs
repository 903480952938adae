/*
 * Shows a read-only DevExpress text box for choosing a URL; clicking it or its link button opens a
 * WinForms selection dialog, and the chosen result becomes the two-way bound Result. On the first
 * parameter set, Result is seeded from Information.Url. checkSetText keeps the displayed urlText
 * in step with Result.Url, and _lastEditUrl records which URL was last shown. The clear button
 * empties the text, the Result URL and _lastEditUrl together.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Blazor;
using DevExpress.XtraEditors;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.Components.Display.Base;
using NorvoFen.Main.MainMaui.MainWindow.Context;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Link;
using NorvoFen.RuntimeBase.Miscellaneous;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;

namespace NorvoFen.Main.MainMaui.Components.PageContent;

public sealed class UrlEnterComponent : RalvenorComponentBase
{
	[Parameter]
	public UrlEnterInformation? Information { get; set; }

	private UrlEnterResult? _result;

	[Parameter]
	public UrlEnterResult? Result
	{
		get => _result;
		set
		{
			// Values are compared as JSON, so assigning an equal object neither replaces _result
			// nor raises ResultChanged.
			if (!NorvoFenJsonHelper.EqualsAsJson(_result, value))
			{
				_result = value;
				ResultChanged.InvokeAsync(value);
			}
		}
	}

	[Parameter]
	public EventCallback<UrlEnterResult?> ResultChanged { get; set; }

	[Inject]
	private MainFormContext? Context { get; set; }

	[Parameter(CaptureUnmatchedValues = true)]
	public Dictionary<string, object?>? AdditionalAttributes { get; set; }

	private DxTextBox? textBox;

	private string? urlText;

	private string? Value => Information?.Url;

	/// <summary>
	/// For a class attribute "mt-2" this gives "w-100 zp-url-enter mt-2"; if the lookup yields
	/// nothing, Trim removes the trailing space.
	/// </summary>
	private string CssClass => ("w-100 zp-url-enter " + AdditionalAttributes.SafeGetValue("class")).Trim();

	private string? ValueAsText
	{
		get
		{
			if (!string.IsNullOrWhiteSpace(Value))
			{
				return Value;
			}

			return "&nbsp;";
		}
	}

	private string? ValueAsStyle
	{
		get
		{
			if (!string.IsNullOrWhiteSpace(Value))
			{
				return "background-color: " + Value + " !important;";
			}

			return null;
		}
	}

	/// <summary>
	/// Result URL whose readable form was last written into urlText.
	/// </summary>
	private string? _lastEditUrl;

	/// <summary>
	/// Ensures Information is copied into Result only once, so later parameter updates do not
	/// overwrite a URL the user picked.
	/// </summary>
	private bool _everSetText;

	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenElement(0, "div");
		builder.OpenComponent<DxTextBox>(1);
		builder.AddComponentParameter(2, "NullText", "Klick zum URL-Auswählen");
		builder.AddComponentParameter(3, "ClearButtonDisplayMode", DataEditorClearButtonDisplayMode.Never);
		builder.AddComponentParameter(4, "onclick", EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, SelectUrl));
		builder.AddComponentParameter(5, "ReadOnly", true);
		builder.AddComponentParameter(6, "InputCssClass", "cursor-pointer");
		builder.AddComponentParameter(7, "CssClass", CssClass);
		builder.AddComponentParameter(8, "Text", urlText);
		builder.AddComponentParameter(9, "TextChanged", EventCallback.Factory.Create<string>(this, value => urlText = value));
		builder.AddComponentParameter(10, "TextExpression", (Expression<Func<string?>>)(() => urlText));
		builder.AddAttribute(11, "Buttons", (RenderFragment)renderButtons);
		builder.AddComponentReferenceCapture(24, value => textBox = (DxTextBox)value);
		builder.CloseComponent();
		builder.CloseElement();
	}

	private void renderButtons(RenderTreeBuilder builder)
	{
		builder.OpenComponent<DxEditorButton>(12);
		builder.AddComponentParameter(13, "IconCssClass", "bi bi-x");
		builder.AddComponentParameter(14, "Tooltip", "Keine URL");
		builder.AddComponentParameter(15, "Position", EditorButtonPosition.Right);
		// The clear button appears only while some text is shown and Information asks for a
		// no-link button.
		builder.AddComponentParameter(16, "Visible", !string.IsNullOrEmpty(urlText) && (Information?.HasNoLinkButton ?? false));
		builder.AddComponentParameter(17, "Click", EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, ClearUrl));
		builder.CloseComponent();

		builder.OpenComponent<DxEditorButton>(19);
		builder.AddComponentParameter(20, "IconCssClass", "bi bi-link");
		builder.AddComponentParameter(21, "Tooltip", "URL auswählen");
		builder.AddComponentParameter(22, "Position", EditorButtonPosition.Right);
		builder.AddComponentParameter(23, "Click", EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, SelectUrl));
		builder.CloseComponent();
	}

	protected override async Task OnParametersSetAsync()
	{
		await base.OnParametersSetAsync();

		if (!_everSetText)
		{
			_everSetText = true;

			Result ??= new UrlEnterResult();

			// Assigned on the object rather than through the Result setter, so this does not raise
			// ResultChanged.
			Result.Url = Information?.Url;

			checkSetText();
		}
	}

	private void SelectUrl()
	{
		// A copy of Information is taken now, before the dialog runs later from the idle queue.
		UrlEnterInformation result = new(Information) { };

		// The modal dialog runs as an idle-queue task rather than inside the Blazor event handler;
		// after it, a second queued task refreshes the text and re-renders through InvokeAsync.
		MainHost.Instance.IdleQueueProcessor.Add(nameof(UrlEnterComponent)+"."+nameof(SelectUrl), () =>
		{
			using var frm = new SelectInsertUrlHyperLinkForm();
			frm.Initialize(new UrlEnterInformation(result) { HasNoLinkButton = false });

			// On cancel, Result and the displayed text stay as they were.
			if (frm.ShowDialog(Context!.MainForm) != DialogResult.OK)
			{
				return;
			}

			Result = frm.GetResult();

			MainHost.Instance.IdleQueueProcessor.Add(nameof(UrlEnterComponent) + "." + nameof(SelectUrl) + ".OK", () =>
			{
				checkSetText();
				InvokeAsync(StateHasChanged);
			});
		});
	}

	private async Task ClearUrl()
	{
		urlText = null;
		_lastEditUrl = null;
		if (Result != null)
		{
			Result.Url = null;
		}
		// Forcing is needed: with _lastEditUrl, Result.Url and urlText all null, the dirty check
		// alone finds no change.
		checkSetText(force: true);

		await InvokeAsync(StateHasChanged);
	}

	private void checkSetText(bool force = false)
	{
		bool dirty = _lastEditUrl != Result?.Url;

		if ((!dirty && string.IsNullOrEmpty(_lastEditUrl)) || string.IsNullOrEmpty(Result?.Url))
		{
			dirty = tryConvertToInternalUrl(urlText) != Result?.Url;
		}

		if (force || dirty)
		{
			_lastEditUrl = Result?.Url;

			string? newUrlText = tryConvertToBeautyUrl(Result?.Url);
			if (urlText != newUrlText)
			{
				urlText = newUrlText;
			}
		}
	}

	private static string? tryConvertToBeautyUrl(string? internalUrl)
	{
		if (string.IsNullOrEmpty(internalUrl))
		{
			return internalUrl;
		}

		if (internalUrl.IndexOf("oid://", StringComparison.Ordinal) == 0)
		{
			return internalUrl.GetUserReadableObjectName(MainHost.Instance.Project);
		}

		return internalUrl;
	}

	private static string? tryConvertToInternalUrl(string? beautyUrl)
	{
		// Returns its input unchanged, so checkSetText compares the displayed text directly with
		// the raw URL.
		return beautyUrl;
	}
}
