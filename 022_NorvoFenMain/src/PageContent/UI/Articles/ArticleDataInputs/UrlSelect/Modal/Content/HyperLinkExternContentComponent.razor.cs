/*
 * Renders the external-URL tab of the hyperlink modal and validates it. The text box reads and
 * writes Model.ExternUrl through externUrl, whose setter writes only on a real change and then
 * raises NeedUpdateUi so the parent can refresh; with no Model, edits are dropped. The owner calls
 * CheckIsValid with a message store, and an error is added only while this tab is active and the
 * URL is blank or whitespace. With ShowMore set, the extra link settings render below and share
 * the same Model and Results.
 */
using System;
using System.Linq.Expressions;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.UrlSelect.Modal.Content;

public sealed class HyperLinkExternContentComponent : RalvenorComponentBase
{
	[Parameter]
	public SelectInsertUrlHyperLinkComponentModel? Model { get; set; }

	[Parameter]
	public SelectInsertUrlHyperLinkComponentResult? Results { get; set; }

	[Parameter]
	public bool IsActive { get; set; } = false;

	[Parameter]
	public EventCallback NeedUpdateUi { get; set; }

	[Inject]
	private MainFormContext Context { get; set; } = default!;

	public string? externUrl
	{
		get
		{
			return Model?.ExternUrl;
		}
		set
		{
			if (Model is not null && Model.ExternUrl != value)
			{
				Model.ExternUrl = value;
				// The returned task is not awaited, so the setter returns before the parent's
				// handler finishes.
				NeedUpdateUi.InvokeAsync();
			}
		}
	}

	public void CheckIsValid(ValidationMessageStore messageStore)
	{
		if (!IsActive)
			return;

		if (messageStore is null)
			return;

		if (Model is null)
			return;

		if (string.IsNullOrWhiteSpace(Model.ExternUrl))
		{
			messageStore.Add(new FieldIdentifier(Model, nameof(SelectInsertUrlHyperLinkComponentModel.ExternUrl)), "Bitte eine URL eingeben.");
		}
	}

	public void SaveChanges()
	{
	}

	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "zp-css-grid p-4");
		builder.AddAttribute(2, "style", "--zp-grid-rows: 1fr auto;");

		builder.OpenElement(3, "div");
		builder.AddAttribute(4, "class", "zp-form-control");

		builder.OpenComponent<DxTextBox>(5);
		builder.AddComponentParameter(6, nameof(DxTextBox.NullText), string.Empty);
		builder.AddComponentParameter(7, nameof(DxTextBox.CssClass), "focus-me-on-load w-100");
		builder.AddComponentParameter(8, nameof(DxTextBox.Text), externUrl);
		builder.AddComponentParameter(9, nameof(DxTextBox.TextChanged),
			EventCallback.Factory.Create<string>(this, value => externUrl = value));
		// Passes an expression for the bound value, which input components use to identify their
		// field.
		builder.AddComponentParameter(10, nameof(DxTextBox.TextExpression),
			(Expression<Func<string>>)(() => externUrl!));
		builder.CloseComponent();

		builder.AddMarkupContent(11, "<label>URL</label>");
		builder.CloseElement();

		// Sequence numbers are fixed literals so the renderer can match this optional block across
		// renders.
		if (Model?.ShowMore ?? false)
		{
			builder.OpenElement(12, "div");
			builder.AddAttribute(13, "class", "pt-4");
			builder.OpenComponent<HyperLinkMoreSettingsComponent>(14);
			builder.AddComponentParameter(15, nameof(HyperLinkMoreSettingsComponent.Model), Model);
			builder.AddComponentParameter(16, nameof(HyperLinkMoreSettingsComponent.Results), Results);
			builder.CloseComponent();
			builder.CloseElement();
		}

		builder.CloseElement();
	}
}
