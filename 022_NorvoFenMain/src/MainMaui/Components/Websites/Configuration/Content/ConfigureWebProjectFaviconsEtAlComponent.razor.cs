/*
 * Edits a web project's favicon images inside a Blazor form. On the first parameter pass that has
 * a Model, the component copies the project's current source image paths into it. The two rendered
 * image pickers write the user's choices back into the same Model. StoreModel then imports both
 * paths into the project. It also asks the modal result for a rebuild when favicons had never been
 * set before this component initialized.
 */
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.Components.PageContent;
using NorvoFen.Main.MainMaui.MainWindow.Context;
using NorvoFen.RuntimeBusinessLogic.Rendering.FaviconsEtAl;
using NorvoFen.RuntimeBusinessLogic.Webbing.FaviconsEtAl;

namespace NorvoFen.Main.MainMaui.Components.Websites.Configuration.Content;

[SuppressMessage("ReSharper", "HeuristicUnreachableCode")]
public sealed class ConfigureWebProjectFaviconsEtAlComponent : RalvenorComponentBase
{
	[Parameter]
	public ConfigureWebProjectComponentModel? Model { get; set; }

	[Parameter]
	public ConfigureWebProjectComponentResult? ModalResults { get; set; }

	[Inject]
	private MainFormContext Context { get; set; }

	/// <summary>
	/// Toggled by ShowHideExtendedSettings; it switches the link text and chevron, and the d-none
	/// class on the block holding the 32 × 32 picker.
	/// </summary>
	bool extendedSettingsVisible;

	/// <summary>
	/// Ensures the Model is filled from the project only once, so later parameter passes do not
	/// overwrite paths the user has since picked.
	/// </summary>
	bool _modelFilled;
	/// <summary>
	/// Read once at initialization, so StoreModel's rebuild decision reflects the project's state
	/// before this dialog imported anything.
	/// </summary>
	bool _didEver;

	private void updateUi()
	{
	}

	/// <inheritdoc/>
	protected override async Task OnInitializedAsync()
	{
		var project = MainHost.Instance.Project;
		{
			_didEver = new FaviconsEtAlController(project).DidEverSetNewFavicons;
		}

		updateUi();

		await base.OnInitializedAsync();
	}

	/// <inheritdoc/>
	protected override async Task OnParametersSetAsync()
	{
		await base.OnParametersSetAsync();

		checkFillModel();
	}

	private void checkFillModel()
	{
		// The flag is set only after a non-null Model arrives, so an early pass with a null Model
		// still lets a later pass fill it.
		if (_modelFilled || Model == null)
		{
			return;
		}
		_modelFilled = true;

		var project = MainHost.Instance.Project;
		{
			updateUi();
		}

		if (Model is not null)
		{
			// Each getter builds its own FaviconsEtAlHelper over the same project; the two paths
			// feed the two pickers rendered below.
			Model.FaviconImageFilePath = new FaviconsEtAlHelper(project).GetSourceImageFilePath();
			Model.FaviconAlternative32PixelImageFilePath = new FaviconsEtAlHelper(project).GetAlt32x32SourcePngImageFilePath();
		}
	}

	public void StoreModel()
	{
		var project = MainHost.Instance.Project;
		if (Model is not null)
		{
			// Imports use whatever paths the pickers last wrote into the Model, including values
			// loaded in checkFillModel and left unchanged.
			new FaviconsEtAlHelper(project).ImportSourceImage(Model.FaviconImageFilePath);
			new FaviconsEtAlHelper(project).ImportAlt32x32SourcePngImage(Model.FaviconAlternative32PixelImageFilePath);

			// A rebuild is requested only on the first-ever favicon setup, and only when the
			// caller supplied a results object to receive it.
			if ((!_didEver) &&
				(ModalResults is not null))
			{
				ModalResults.MarkAsNeedsRebuild("Zum ersten Mal die Favicons gesetzt.");
			}
		}
	}

	public void CheckIsValid(ValidationMessageStore notifyContext)
	{
	}

	public void SaveChanges()
	{
	}

	private void ShowHideExtendedSettings()
	{
		extendedSettingsVisible = !extendedSettingsVisible;
		updateUi();
		// The render request is marshalled through InvokeAsync and its task discarded, so the
		// toggle returns without awaiting the re-render.
		_ = InvokeAsync(StateHasChanged);
	}

	private void MoreInfo()
	{
		// The online command is queued on the idle processor and runs later, not inside the click
		// handler.
		MainHost.Instance.IdleQueueProcessor.Add("Online-Command 'Favicons'.", () =>
		{
			MainHost.Instance.ExecuteOnlineCommand("Favicons", null);
		});
	}

	/// <inheritdoc/>
	protected override void BuildRenderTree(RenderTreeBuilder __builder)
	{
		// Nothing renders until a Model is available.
		if (Model is not null)
		{
			__builder.OpenElement(0, "div");
			__builder.AddAttribute(1, "class", "pb-3");
			__builder.AddMarkupContent(2, "\n        Konfigurieren Sie das Favicon und andere Symbole. ");
			__builder.OpenElement(3, "i");
			__builder.AddAttribute(4, "class", "ms-1 text-info bi bi-info-circle zp-info-icon");
			__builder.AddAttribute(5, "title", "Weitere Informationen");
			__builder.AddAttribute(6, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, MoreInfo));
			__builder.CloseElement();
			__builder.CloseElement();

			__builder.OpenElement(7, "div");
			__builder.AddAttribute(8, "class", "pb-3");
			__builder.AddMarkupContent(9, "<label>Bild</label>\n\t\t");
			__builder.OpenComponent<FaviconsEtAlImageEnterWithPhysicalFileComponent>(10);
			__builder.AddComponentParameter(11, "ImageFilePath", Model.FaviconImageFilePath);
			__builder.AddComponentParameter(12, "ImageFilePathChanged",
				EventCallback.Factory.Create<string>(this, (string x) => Model.FaviconImageFilePath = x));
			__builder.CloseComponent();
			__builder.CloseElement();
			__builder.AddMarkupContent(13, "<div class=\"pb-3\"><span class=\"text-muted\">Mindestens 512 × 512 Pixel, idealerweise quadratisch</span></div>");

			__builder.OpenElement(14, "div");
			__builder.AddAttribute(15, "class", "pb-3");
			__builder.OpenElement(16, "a");
			__builder.AddAttribute(17, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ShowHideExtendedSettings));
			if (extendedSettingsVisible)
			{
				__builder.AddMarkupContent(18, "Erweiterte Einstellungen ausblenden\n\t\t\t\t<i class=\"bi bi-chevron-up\"></i>");
			}
			else
			{
				__builder.AddMarkupContent(19, "Erweiterte Einstellungen anzeigen\n\t\t\t\t<i class=\"bi bi-chevron-down\"></i>");
			}
			__builder.CloseElement();
			__builder.CloseElement();

			__builder.OpenElement(20, "div");
			// The block is hidden with CSS instead of being left out, so the 32 × 32 picker stays
			// in the render tree while collapsed.
			__builder.AddAttribute(21, "class", extendedSettingsVisible ? "" : "d-none");
			__builder.OpenElement(22, "div");
			__builder.AddAttribute(23, "class", "pb-3");
			__builder.AddMarkupContent(24, "<label>Alternatives Bild 32 × 32 Pixel</label>\n\t\t\t");
			__builder.OpenComponent<FaviconsEtAlImageEnterWithPhysicalFileComponent>(25);
			// Limits this picker to 32 × 32 PNG images, matching ImportAlt32x32SourcePngImage in
			// StoreModel.
			__builder.AddComponentParameter(26, "Only32x32Pngs", true);
			__builder.AddComponentParameter(27, "ImageFilePath", Model.FaviconAlternative32PixelImageFilePath);
			__builder.AddComponentParameter(28, "ImageFilePathChanged",
				EventCallback.Factory.Create<string>(this, (string x) => Model.FaviconAlternative32PixelImageFilePath = x));
			__builder.CloseComponent();
			__builder.CloseElement();
			__builder.AddMarkupContent(29, "\n\n        ");
			__builder.AddMarkupContent(30, "<div class=\"pb-3\"><span class=\"text-muted\">Falls Ihnen das automatisch generierte Bild 32 ×32 zu unscharf ist</span></div>");
			__builder.CloseElement();
		}
	}
}
