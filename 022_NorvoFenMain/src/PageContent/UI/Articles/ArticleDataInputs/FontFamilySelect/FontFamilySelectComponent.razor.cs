/*
 * Shows a drop-down of font families for the current layout, with a button that opens a web-font
 * picker modal. The list is rebuilt from the project's layout on every parameter set. It holds the
 * preset font names and, if the layout allows web fonts, the families recorded in the project's
 * web-font history, each passed through EnsureQuotes. A font picked in the modal is recorded with
 * its fallbacks in that history, the list is rebuilt, and Value is set, which raises ValueChanged
 * to the parent.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.FontFamilySelect.Modal;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Fonts.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Fonts.Google;
using NorvoFen.RuntimeBusinessLogic.Layouts.Tools;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.FontFamilySelect;

/// <summary>
/// Schriftfamilienauswahl
/// </summary>
public sealed class FontFamilySelectComponent : RalvenorComponentBase
{
	/// <summary>
	/// ValueChanged is raised only when the new string differs by ordinal comparison, so assigning
	/// the same value does not echo back to the parent; the returned task is not awaited.
	/// </summary>
	[Parameter]
	public string Value { get => man; set { if (!EqualityComparer<string>.Default.Equals(man, value)) { man = value; ValueChanged.InvokeAsync(man); } } }
	[Parameter]
	public EventCallback<string> ValueChanged { get; set; }

	private string? man;

	/// <summary>
	/// Runs on every parameter set, so the list picks up changes to the layout or to the web-font
	/// history.
	/// </summary>
	protected override Task OnParametersSetAsync()
	{
		fillFontNames();
		return base.OnParametersSetAsync();
	}

	/// <summary>
	/// Stays null until a layout is found; BuildRenderTree falls back to an empty list in that
	/// case.
	/// </summary>
	private List<string> fontNames = null!;

	private void fillFontNames()
	{
		var project = MainHost.Instance.Project;
		var layout = project.GetLayout();
		// Without a layout, the previous list is kept as it is.
		if (layout != null)
		{
			var presetFontNames = layout.Configuration.PresetFontNames
				.Select(p => p.EnsureQuotes())
				.ToList();

			var canWebFonts = layout.Configuration.CanWebFonts;
			if (canWebFonts)
			{
				var historyController = new WebProjectWebFontsHistoryController(project.SettingsDynamic);
				var webFonts = historyController.GetUsedFontFamilies();
				// Web fonts are appended after the presets, and AddRange does not remove names
				// that appear in both.
				presetFontNames.AddRange(webFonts.Select(w => w.EnsureQuotes()));
			}

			fontNames = presetFontNames;
		}
	}

	private async Task ChooseFont()
	{
		var family = await this.Modal.ShowBlazorWebFontsSelectionComponent(Value);
		// A null result from the modal means nothing was chosen, so Value and the history stay
		// untouched.
		if (family == null)
		{
			return;
		}

		var project = MainHost.Instance.Project;
		var historyController = new WebProjectWebFontsHistoryController(project.SettingsDynamic);
		var familyPlusFallbacks = family.GetFamilyPlusFallbacks(project);
		// The family is stored together with its fallbacks, so the list shows that full string.
		historyController.AddUsedFontFamily(familyPlusFallbacks, 10);
		// The list is rebuilt before Value is set so that the new entry already exists as an
		// option when the select re-renders with it.
		fillFontNames();
		// Quoted the same way as the list entries, so the select can match it to an option.
		Value = familyPlusFallbacks.EnsureQuotes();
	}

	[Inject]
	private MainFormContext Context { get; set; } = null!;

	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "d-flex align-items-center flex-grow-1 gap-1");

		builder.OpenElement(2, "div");
		builder.AddAttribute(3, "class", "flex-grow-1");
		builder.OpenElement(4, "select");
		builder.AddAttribute(5, "class", "form-select form-control");
		builder.AddAttribute(6, "value", BindConverter.FormatValue(Value));
		// Two-way binding: the select shows Value and writes the chosen option back through the
		// Value setter; SetUpdatesAttributeName names the attribute that the change event updates.
		builder.AddAttribute(7, "onchange", EventCallback.Factory.CreateBinder(this, value => Value = value, Value));
		builder.SetUpdatesAttributeName("value");
		foreach (var fontName in fontNames ?? new List<string>())
		{
			// Every option reuses sequence numbers 8 to 10, because they mark the source position,
			// not the loop iteration.
			builder.OpenElement(8, "option");
			builder.AddAttribute(9, "value", fontName);
			builder.AddContent(10, fontName);
			builder.CloseElement();
		}
		builder.CloseElement();
		builder.CloseElement();

		builder.AddMarkupContent(11, "\r\n\t");

		builder.OpenElement(12, "div");
		builder.OpenElement(13, "button");
		builder.AddAttribute(14, "type", "button");
		builder.AddAttribute(15, "class", "btn btn-sm btn-outline-secondary shadow-none");
		builder.AddAttribute(16, "title", "Weitere Schriftarten");
		builder.AddAttribute(17, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ChooseFont));
		builder.AddMarkupContent(18, "<i class=\"zp-btn-only-icon bi bi-plus\"></i>");
		builder.CloseElement();
		builder.CloseElement();

		builder.CloseElement();
	}
}
