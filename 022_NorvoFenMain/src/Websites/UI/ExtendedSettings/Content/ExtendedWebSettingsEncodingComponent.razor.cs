/*
 * Renders a settings panel of on/off switches for HTML cleanup and for CSS, JavaScript and HTML
 * compression, plus a combo box for the text file encoding and a BOM switch, all bound two-way to
 * the shared Model parameter. Initialization builds the list of encoding web names. The first
 * parameter set copies the current project's general settings into Model, after a reload of its
 * dynamic settings. StoreModel later writes Model back to the project and, when the values differ,
 * flags the modal result as needing a rebuild; nothing is drawn while Model is null.
 */
using System.Linq.Expressions;
using System.Text;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;

namespace NorvoFen.Main.Websites.UI.ExtendedSettings.Content;

public sealed class ExtendedWebSettingsEncodingComponent : RalvenorComponentBase
{
	/// <summary>
	/// Distinct encoding web names offered by the combo box; fillData replaces the whole list at
	/// once.
	/// </summary>
	private List<string> encodingsData = [];

	/// <summary>
	/// Guards checkFillModel so project values are copied into Model once per component instance,
	/// and later parameter updates keep the user's edits.
	/// </summary>
	private bool _modelFilled;

	[Inject] private MainFormContext Context { get; set; }

	[Parameter] public ExtendedWebSettingsComponentModel? Model { get; set; }

	[Parameter] public ExtendedWebSettingsComponentResult? ModalResults { get; set; }

	/// <summary>
	/// fillData is synchronous and runs before the base call's await, so the encoding list is ready
	/// for the first render.
	/// </summary>
	protected override async Task OnInitializedAsync()
	{
		fillData();

		await base.OnInitializedAsync();
	}

	/// <summary>
	/// The base call runs first so Model already holds the parent's value when checkFillModel reads
	/// it.
	/// </summary>
	protected override async Task OnParametersSetAsync()
	{
		await base.OnParametersSetAsync();

		checkFillModel();
	}

	/// <summary>
	/// Each switch gets its own outer sequence number, which renderSwitch uses as a region, so its
	/// inner numbers 0 to 15 don't clash with the encoding block's 10 to 18 or with the other
	/// switches.
	/// </summary>
	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		if (Model == null)
		{
			return;
		}

		renderSwitch(builder, 0, "CleanupArticleTextsHtml", "HTML-Code optimieren",
			Model.CleanupArticleTextsHtml, v => Model.CleanupArticleTextsHtml = v,
			() => Model.CleanupArticleTextsHtml);
		renderSwitch(builder, 1, "CompressCssFiles", "CSS-Dateien komprimieren",
			Model.CompressCssFiles, v => Model.CompressCssFiles = v,
			() => Model.CompressCssFiles);
		renderSwitch(builder, 2, "CompressJavaScriptFiles", "JavaScript-Dateien komprimieren",
			Model.CompressJavaScriptFiles, v => Model.CompressJavaScriptFiles = v,
			() => Model.CompressJavaScriptFiles);
		renderSwitch(builder, 3, "CompressHtmlFiles", "HTML-Dateien komprimieren",
			Model.CompressHtmlFiles, v => Model.CompressHtmlFiles = v,
			() => Model.CompressHtmlFiles);
		renderSwitch(builder, 4, "CompressCssInline", "Inline-CSS komprimieren",
			Model.CompressCssInline, v => Model.CompressCssInline = v,
			() => Model.CompressCssInline);
		renderSwitch(builder, 5, "CompressJavaScriptInline", "Inline-JavaScript komprimieren",
			Model.CompressJavaScriptInline, v => Model.CompressJavaScriptInline = v,
			() => Model.CompressJavaScriptInline);

		// Value, ValueChanged and ValueExpression are wired by hand, the three parts that
		// @bind-Value produces, so a selection writes the web name straight into
		// Model.RawWrittenTextFileEncoding.
		builder.OpenElement(10, "div");
		builder.AddAttribute(11, "class", "pb-3");
		builder.AddMarkupContent(12, "<label>Kodierung</label>\r\n\t\t");
		builder.OpenComponent<DxComboBox<string, string>>(13);
		builder.AddComponentParameter(14, "Data", encodingsData);
		builder.AddComponentParameter(15, "CssClass", "");
		builder.AddComponentParameter(16, "Value", Model.RawWrittenTextFileEncoding);
		builder.AddComponentParameter(17, "ValueChanged",
			EventCallback.Factory.Create<string>(this, v => Model.RawWrittenTextFileEncoding = v));
		builder.AddComponentParameter(18, "ValueExpression",
			(Expression<Func<string>>)(() => Model.RawWrittenTextFileEncoding));
		builder.CloseComponent();
		builder.CloseElement();

		// Sequence 20 keeps this region's number above those used by the encoding block.
		renderSwitch(builder, 20, "WriteTextFilesWithBomIfApplicable", "BOM schreiben",
			Model.WriteTextFilesWithBomIfApplicable, v => Model.WriteTextFilesWithBomIfApplicable = v,
			() => Model.WriteTextFilesWithBomIfApplicable);
	}

	/// <summary>
	/// Emits one form switch: an InputCheckbox inside a label whose for attribute matches the
	/// checkbox id, followed by the caption. OpenRegion gives the inner sequence numbers their own
	/// scope, so each call can reuse 0 to 15. ValueExpression lets the InputCheckbox identify its
	/// bound field in an edit context.
	/// </summary>
	private void renderSwitch(
		RenderTreeBuilder builder,
		int sequence,
		string id,
		string text,
		bool value,
		Action<bool> setValue,
		Expression<Func<bool>> valueExpression)
	{
		builder.OpenRegion(sequence);

		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "pb-2");
		builder.OpenElement(2, "div");
		builder.AddAttribute(3, "class", "form-check form-switch");
		builder.OpenElement(4, "label");
		builder.AddAttribute(5, "class", "form-check-label");
		builder.AddAttribute(6, "for", id);
		builder.OpenComponent<InputCheckbox>(7);
		builder.AddComponentParameter(8, "class", "form-check-input");
		builder.AddComponentParameter(9, "type", "checkbox");
		builder.AddComponentParameter(10, "role", "switch");
		builder.AddComponentParameter(11, "id", id);
		builder.AddComponentParameter(12, "Value", value);
		builder.AddComponentParameter(13, "ValueChanged", EventCallback.Factory.Create(this, setValue));
		builder.AddComponentParameter(14, "ValueExpression", valueExpression);
		builder.CloseComponent();
		// The caption is added as markup rather than escaped text, with a space on each side to
		// separate it from the checkbox.
		builder.AddMarkupContent(15, $" {text} ");
		builder.CloseElement();
		builder.CloseElement();
		builder.CloseElement();

		builder.CloseRegion();
	}

	/// <summary>
	/// Puts UTF-8, UTF-16 (Encoding.Unicode), UTF-32 and Encoding.Default first, then every
	/// encoding that GetEncodings reports. checkAddEncoding skips web names already present, so the
	/// first entries keep their leading positions. For example, utf-8 is added first and skipped
	/// when GetEncodings returns it again.
	/// </summary>
	private void fillData()
	{
		var all = new List<string>();

		checkAddEncoding(all, Encoding.UTF8);
		checkAddEncoding(all, Encoding.Unicode);
		checkAddEncoding(all, Encoding.UTF32);
		checkAddEncoding(all, Encoding.Default);

		foreach (var ei in Encoding.GetEncodings())
		{
			checkAddEncoding(all, ei.GetEncoding());
		}

		encodingsData = all;
	}

	/// <summary>
	/// Contains on the list uses ordinal, case-sensitive string equality on WebName and keeps names
	/// in the order they were first added.
	/// </summary>
	private static void checkAddEncoding(ICollection<string> encodings, Encoding encoding)
	{
		if (!encodings.Contains(encoding.WebName))
		{
			encodings.Add(encoding.WebName);
		}
	}

	/// <summary>
	/// Runs at most once, and the flag is set before Model is checked for null. Reloads the
	/// project's dynamic settings, then copies the eight general settings into Model.
	/// </summary>
	private void checkFillModel()
	{
		if (_modelFilled)
		{
			return;
		}

		_modelFilled = true;

		var project = NorvoFen.Main.AppHost.MainHost.Instance.Project;

		project.SettingsDynamic.Reload();

		if (Model != null)
		{
			Model.CleanupArticleTextsHtml = project.SettingsGeneral.CleanupArticleTextsHtml;
			Model.CompressCssFiles = project.SettingsGeneral.CompressCssFiles;
			Model.CompressJavaScriptFiles = project.SettingsGeneral.CompressJavaScriptFiles;
			Model.CompressJavaScriptInline = project.SettingsGeneral.CompressJavaScriptInline;
			Model.CompressCssInline = project.SettingsGeneral.CompressCssInline;
			Model.CompressHtmlFiles = project.SettingsGeneral.CompressHtmlFiles;
			Model.WriteTextFilesWithBomIfApplicable = project.SettingsGeneral.WriteTextFilesWithBomIfApplicable;
			Model.RawWrittenTextFileEncoding = project.SettingsGeneral.RawWrittenTextFileEncoding;
		}
	}

	/// <summary>
	/// Detects a change by joining the eight settings into a comma-separated string before and
	/// after copying Model back. For example, if only CompressCssFiles goes from False to True, the
	/// second field differs and a rebuild is requested. With a null Model nothing is copied, the
	/// two strings match, and nothing is flagged.
	/// </summary>
	public void StoreModel()
	{
		var project = NorvoFen.Main.AppHost.MainHost.Instance.Project;

		var valuesBefore = string.Join(",",
			project.SettingsGeneral.CleanupArticleTextsHtml.ToString(),
			project.SettingsGeneral.CompressCssFiles.ToString(),
			project.SettingsGeneral.CompressJavaScriptFiles.ToString(),
			project.SettingsGeneral.CompressJavaScriptInline.ToString(),
			project.SettingsGeneral.CompressCssInline.ToString(),
			project.SettingsGeneral.CompressHtmlFiles.ToString(),
			project.SettingsGeneral.WriteTextFilesWithBomIfApplicable.ToString(),
			project.SettingsGeneral.RawWrittenTextFileEncoding
		);

		if (Model != null)
		{
			project.SettingsGeneral.CleanupArticleTextsHtml = Model.CleanupArticleTextsHtml;
			project.SettingsGeneral.CompressCssFiles = Model.CompressCssFiles;
			project.SettingsGeneral.CompressJavaScriptFiles = Model.CompressJavaScriptFiles;
			project.SettingsGeneral.CompressJavaScriptInline = Model.CompressJavaScriptInline;
			project.SettingsGeneral.CompressCssInline = Model.CompressCssInline;
			project.SettingsGeneral.CompressHtmlFiles = Model.CompressHtmlFiles;
			project.SettingsGeneral.WriteTextFilesWithBomIfApplicable = Model.WriteTextFilesWithBomIfApplicable;
			// A null encoding selection is stored as utf-8 rather than null.
			project.SettingsGeneral.RawWrittenTextFileEncoding =
				Model.RawWrittenTextFileEncoding ?? Encoding.UTF8.WebName;
		}

		var valuesAfter = string.Join(",",
			project.SettingsGeneral.CleanupArticleTextsHtml.ToString(),
			project.SettingsGeneral.CompressCssFiles.ToString(),
			project.SettingsGeneral.CompressJavaScriptFiles.ToString(),
			project.SettingsGeneral.CompressJavaScriptInline.ToString(),
			project.SettingsGeneral.CompressCssInline.ToString(),
			project.SettingsGeneral.CompressHtmlFiles.ToString(),
			project.SettingsGeneral.WriteTextFilesWithBomIfApplicable.ToString(),
			project.SettingsGeneral.RawWrittenTextFileEncoding
		);

		// NeedsRebuild is only ever set here, never cleared, so a rebuild requested by other
		// panels stays in effect.
		if (valuesBefore != valuesAfter && ModalResults != null)
		{
			ModalResults.NeedsRebuild = true;
			ModalResults.NeedsRebuildReason = "Kodierungs-Einstellungen wurden geändert.";
		}
	}

	public void CheckIsValid(ValidationMessageStore validationMessages)
	{
	}

	public void SaveChanges()
	{
	}
}
