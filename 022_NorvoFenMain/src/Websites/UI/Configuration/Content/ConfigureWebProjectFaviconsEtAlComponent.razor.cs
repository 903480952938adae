/*
 * Lets the user pick a main favicon source image and an optional 32 × 32 PNG replacement for the
 * current web project. On the first parameter set that supplies a model, both model paths are
 * filled from the project. The two child pickers write their paths back into the model through
 * change callbacks. StoreModel then imports both paths into the project. Initialization records
 * whether favicons were ever set, so that the first import can flag a rebuild.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.UI;
using NorvoFen.Main.UI.Base;
using NorvoFen.RuntimeBusinessLogic.Rendering.FaviconsEtAl;
using NorvoFen.RuntimeBusinessLogic.Webbing.FaviconsEtAl;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.Main.Websites.UI.Configuration.Content;

public sealed class ConfigureWebProjectFaviconsEtAlComponent : RalvenorComponentBase
{
    /// <summary>
    /// Toggled by ShowHideExtendedSettings. When false, the 32 × 32 section is still rendered but
    /// gets the d-none class, so its picker stays in the tree while hidden.
    /// </summary>
    private bool extendedSettingsVisible = false;

    /// <summary>
    /// Makes the model load from the project only once. OnParametersSetAsync runs on every
    /// parameter change, and a second fill would overwrite the user's unsaved edits.
    /// </summary>
    private bool _modelFilled = false;
    /// <summary>
    /// Read once at initialization, before any import, so StoreModel can tell whether this save is
    /// the first time favicons are set.
    /// </summary>
    private bool _didEver = false;

    [Inject]
    private NorvoFen.Main.Shell.MainWindow.Context.MainFormContext Context { get; set; }

    [Parameter]
    public ConfigureWebProjectComponentModel Model { get; set; }

    [Parameter]
    public ConfigureWebProjectComponentResult ModalResults { get; set; }

    private void updateUi()
    {
    }

    protected override async Task OnInitializedAsync()
    {
        WebProject Project = MainHost.Instance.Project;

        _didEver = new FaviconsEtAlController(Project).DidEverSetNewFavicons;
        updateUi();
        await base.OnInitializedAsync();
    }

    protected override async Task OnParametersSetAsync()
    {
        await base.OnParametersSetAsync();

        checkFillModel();
    }

    /// <summary>
    /// Returns early while Model is null, so the fill happens on the first parameter set that
    /// actually provides a model.
    /// </summary>
    private void checkFillModel()
    {
        if (_modelFilled || Model == null)
            return;
        _modelFilled = true;

        WebProject Project = MainHost.Instance.Project;
        updateUi();

        if (Model != null)
        {
            Model.FaviconImageFilePath = new FaviconsEtAlHelper(Project).GetSourceImageFilePath();
            Model.FaviconAlternative32PixelImageFilePath = new FaviconsEtAlHelper(Project).GetAlt32x32SourcePngImageFilePath();
        }
    }

    /// <summary>
    /// Imports both model paths through separate FaviconsEtAlHelper instances. It marks a rebuild
    /// only when favicons had never been set at initialization and a result object was passed in.
    /// </summary>
    public void StoreModel()
    {
        WebProject Project = MainHost.Instance.Project;

        if (Model != null)
        {
            new FaviconsEtAlHelper(Project).ImportSourceImage(Model.FaviconImageFilePath);
            new FaviconsEtAlHelper(Project).ImportAlt32x32SourcePngImage(Model.FaviconAlternative32PixelImageFilePath);

            if (!_didEver && ModalResults != null)
                ModalResults.MarkAsNeedsRebuild("Zum ersten Mal die Favicons gesetzt.");
        }
    }

    public void CheckIsValid(ValidationMessageStore messageStore)
    {
    }

    public void SaveChanges()
    {
    }

    private void ShowHideExtendedSettings()
    {
        extendedSettingsVisible = !extendedSettingsVisible;
        updateUi();
        // Requests a re-render so the link text, the chevron icon and the section's d-none class
        // follow the new flag value.
        InvokeAsync(StateHasChanged);
    }

    private void MoreInfo()
    {
        // Queues the online help command on the idle queue instead of running it inside the click
        // handler. The first argument is the label of the queued job.
        MainHost.Instance.IdleQueueProcessor.Add("Online-Command 'Favicons'.", () =>
        {
            MainHost.Instance.ExecuteOnlineCommand("Favicons", null);
        });
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Renders nothing until a model is supplied, the same condition checkFillModel waits for.
        if (Model == null)
            return;

        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "pb-3");
        builder.AddMarkupContent(2, "\r\n        Konfigurieren Sie das Favicon und andere Symbole. ");
        builder.OpenElement(3, "i");
        builder.AddAttribute(4, "class", "ms-1 text-info bi bi-info-circle zp-info-icon");
        builder.AddAttribute(5, "title", "Weitere Informationen");
        builder.AddAttribute(6, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, MoreInfo));
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(7, "div");
        builder.AddAttribute(8, "class", "pb-3");
        builder.AddMarkupContent(9, "<label>Bild</label>\r\n\t\t");
        builder.OpenComponent<FaviconsEtAlImageEnterWithPhysicalFileComponent>(10);
        builder.AddComponentParameter(11, "ImageFilePath", Model.FaviconImageFilePath);
        // Hand-written two-way binding: the child reports a new path and this callback stores it
        // in the model, which StoreModel imports later.
        builder.AddComponentParameter(12, "ImageFilePathChanged",
            EventCallback.Factory.Create<string>(this, value => Model.FaviconImageFilePath = value));
        builder.CloseComponent();
        builder.CloseElement();

        builder.AddMarkupContent(13, "<div class=\"pb-3\"><span class=\"text-muted\">Mindestens 512 × 512 Pixel, idealerweise quadratisch</span></div>");

        builder.OpenElement(14, "div");
        builder.AddAttribute(15, "class", "pb-3");
        builder.OpenElement(16, "a");
        builder.AddAttribute(17, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ShowHideExtendedSettings));
        // Both branches use distinct sequence numbers, so the renderer treats the show and hide
        // texts as different frames when the flag flips.
        if (extendedSettingsVisible)
            builder.AddMarkupContent(18, "Erweiterte Einstellungen ausblenden\r\n\t\t\t\t<i class=\"bi bi-chevron-up\"></i>");
        else
            builder.AddMarkupContent(19, "Erweiterte Einstellungen anzeigen\r\n\t\t\t\t<i class=\"bi bi-chevron-down\"></i>");
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(20, "div");
        builder.AddAttribute(21, "class", extendedSettingsVisible ? "" : "d-none");
        builder.OpenElement(22, "div");
        builder.AddAttribute(23, "class", "pb-3");
        builder.AddMarkupContent(24, "<label>Alternatives Bild 32 × 32 Pixel</label>\r\n\t\t\t");
        builder.OpenComponent<FaviconsEtAlImageEnterWithPhysicalFileComponent>(25);
        // Only this picker gets Only32x32Pngs, while the main picker above leaves it unset.
        builder.AddComponentParameter(26, "Only32x32Pngs", true);
        builder.AddComponentParameter(27, "ImageFilePath", Model.FaviconAlternative32PixelImageFilePath);
        builder.AddComponentParameter(28, "ImageFilePathChanged",
            EventCallback.Factory.Create<string>(this, value => Model.FaviconAlternative32PixelImageFilePath = value));
        builder.CloseComponent();
        builder.CloseElement();
        builder.AddMarkupContent(29, "\r\n\r\n        ");
        builder.AddMarkupContent(30, "<div class=\"pb-3\"><span class=\"text-muted\">Falls Ihnen das automatisch generierte Bild 32 ×32 zu unscharf ist</span></div>");
        builder.CloseElement();
    }
}
