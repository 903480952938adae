/*
 * Renders a clickable image field that holds a physical file path and two-way binds it through
 * ImageFilePath and ImageFilePathChanged. On each render, getImageUrl turns the current path into
 * a preview-server URL, and the style, title, CSS class and hint text are all derived from that
 * path and URL. A click with no path opens the selection dialogs; otherwise it shows the context
 * menu captured during BuildRenderTree, whose items edit, replace or clear the path. Dialog work
 * is queued on the host's idle queue, so results arrive later and must request a re-render through
 * InvokeAsync(StateHasChanged).
 */
using System.Drawing;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using DevExpress.Blazor;
using DevExpress.XtraEditors;
using Zeta.VoyagerLibrary.Core.Tools.Imaging;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Assets.Images.GenericSelection;
using NorvoFen.Main.Assets.Images.Other;
using NorvoFen.Main.Layout.LayoutDesigner.Main.Editors.SingleEditors;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.MainWindow.Context;
using NorvoFen.Main.MainMaui.Components.Display.Base;
using NorvoFen.Main.MainMaui.WebServer;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.ImageSelect;
using ZetaShortPaths;

namespace NorvoFen.Main.MainMaui.Components.PageContent;

public sealed class FaviconsEtAlImageEnterWithPhysicalFileComponent : RalvenorComponentBase
{
    [Parameter(CaptureUnmatchedValues = true)]
    public Dictionary<string, object> AdditionalAttributes { get; set; }

    /// <summary>
    /// Chooses which of the two parameter sets SelectImage passes to the selection form; see the
    /// branches there.
    /// </summary>
    [Parameter]
    public bool Only32x32Pngs { set; get; }

    [Parameter]
    public string? ImageFilePath
    {
        get
        {
            return _imageFilePath;
        }
        set
        {
            // Only a real change assigns and raises ImageFilePathChanged, so a binding parent that
            // passes the same value back on its re-render does not fire the callback again.
            if (_imageFilePath != value)
            {
                _imageFilePath = value; 
                ImageFilePathChanged.InvokeAsync(value);
                updateUi();
            }
        }
    }

    private void updateUi()
    {
    }

    [Parameter]
    public EventCallback<string?> ImageFilePathChanged { get; set; }

    private string? imageSrc;
    private DxContextMenu? menu;

    // ------

    private string CssClass
    {
        get
        {
            // Combines the fixed Bootstrap layout classes, any class the caller passed through the
            // unmatched attributes, and the state class from additionalClass.
            return $"form-control form-control-sm w-100 d-flex justify-content-center align-items-center {AdditionalAttributes.SafeGetValue("class")} {additionalClass}".Trim();
        }
    }

    private string InlineCss
    {
        get
        {
            string imageUrl = getImageUrl();

            // Without a URL the field shows the transparency checkerboard blended over a
            // transparent colour. With one, the image fills the box via cover, centred and not
            // tiled.
            if (imageUrl == null)
            {
                imageUrl = getCheckerboardBackgroundImageUrl();

                return
                    $"cursor: pointer; " +
                    $"background-image: url('{imageUrl}'); " +
                    $"background-color: transparent; " +
                    $"background-blend-mode: overlay; ";
            }

            return
                $"cursor: pointer; " +
                $"background-image: url('{imageUrl}'); " +
                $"background-size: cover; " +
                $"background-position: center; " +
                $"background-repeat: no-repeat; ";
        }
    }

    private string infoText
    {
        get
        {
            // The hint follows the same three states as title and additionalClass: no path, a path
            // with no usable URL, or a valid image, where the empty result suppresses the hint
            // paragraph.
            if (string.IsNullOrEmpty(ImageFilePath))
            {
                return "Kein Bild. Klick zum Auswählen";
            }

            if (string.IsNullOrEmpty(getImageUrl()))
            {
                return "Ungültiges Bild. Klick zum Auswählen";
            }

            return "";
        }
    }

    private string title
    {
        get
        {
            if (string.IsNullOrEmpty(ImageFilePath))
            {
                return "Klick zum Auswählen";
            }

            if (string.IsNullOrEmpty(getImageUrl()))
            {
                return "Klick zum Auswählen";
            }

            return "Klick zum Ändern";
        }
    }

    private string additionalClass
    {
        get
        {
            // The three class names let stylesheets tell the empty, invalid and valid states
            // apart.
            if (string.IsNullOrEmpty(ImageFilePath))
            {
                return "zp-darstellung-image-select-no-image";
            }

            if (string.IsNullOrEmpty(getImageUrl()))
            {
                return "zp-darstellung-image-select-invalid-image";
            }

            return "zp-darstellung-image-select-valid-image";
        }
    }

    private string? getImageUrl()
    {
        string? value = ImageFilePath;

        if (string.IsNullOrEmpty(value))
        {
            return null;
        }

        // The path is wrapped in FileInfo and handed to the preview web server, which builds the
        // URL the web view loads the file from.
        FileInfo fi = new FileInfo(value);

        string url = MainHost.Instance.PreviewWebServer.MakeGetFileUrl(fi);

        // Backslashes from Windows paths become forward slashes so the result works as a URL, e.g.
        // a segment "img\logo.png" becomes "img/logo.png".
        url = url.Replace('\\', '/');

        return url;
    }

    // ------

    private string? getCheckerboardBackgroundImageUrl()
    {
        // Joins the local web server base URL with the checkerboard image path; a null result
        // becomes an empty string.
        return ZetaShortPaths.ZspPathHelper.CombineVirtual(MauiProgramAdditions.LocalWebServerUrl, "images/transp-color.png")
            ?? string.Empty;
    }

    // ------

    private async Task SelectElementOrShowMenu(MouseEventArgs e)
    {
        // An empty or whitespace-only path goes straight to selection. The display properties use
        // IsNullOrEmpty, so a whitespace-only path is shown as set but still opens the dialog
        // here.
        if (string.IsNullOrWhiteSpace(ImageFilePath))
        {
            SelectImage();
        }
        else
        {
            // menu is assigned by the reference capture in BuildRenderTree and receives the
            // click's mouse event.
            if (menu != null)
            {
                await menu.ShowAsync(e);
            }
        }
    }

    private void EditImage()
    {
        // Editing runs later from the idle queue rather than inside the Blazor event, so the
        // result has to be pushed back with InvokeAsync(StateHasChanged).
        MainHost.Instance.IdleQueueProcessor.Add("ImageEnterComponent.EditImage", () =>
        {
            string? path = ImageFilePath;

            // The editor gets the path by ref and may replace it. Only a true result writes the
            // possibly new path back through the setter, which raises ImageFilePathChanged.
            if (AssetManagementImagesUIEditingController.EditImage(ref path, null))
            {
                ImageFilePath = path;

                InvokeAsync(StateHasChanged);
            }
        });
    }

    private void NoImage()
    {
        // Runs directly as a menu click callback, so Blazor re-renders afterwards without an
        // explicit StateHasChanged; a previously set path fires ImageFilePathChanged with null.
        ImageFilePath = null;
    }

    private string? _imageFilePath;

    private void SelectImage()
    {
        MainHost.Instance.IdleQueueProcessor.Add("ImageEnterComponent.SelectImage", () =>
        {
            using (GenericImageSelectionForm form = new GenericImageSelectionForm())
            {
                GenericImageSelectionParameters p;

                // Both branches build fresh parameters. The 32x32 branch limits tabs to Computer,
                // disallows SVG, requires PNG and an exact size, while the general branch shows
                // every tab with a 512 by 512 minimum.
                if (!Only32x32Pngs)
                {
                    p = new GenericImageSelectionParameters();
                    p.FirstTab = GenericImageSelectionTab.Computer;
                    p.VisibleTabs = GenericImageSelectionTab.All;
                    p.MultiSelect = false;
                    p.AllowSvg = true;
                    p.MinSize = new Size(512, 512);
                    p.AutoImportAsNewAssets = false;
                }
                else
                {
                    p = new GenericImageSelectionParameters();
                    p.FirstTab = GenericImageSelectionTab.Computer;
                    p.VisibleTabs = GenericImageSelectionTab.Computer;
                    p.MultiSelect = false;
                    p.AllowSvg = false;
                    p.AllowOnlyPng = true;
                    p.ExactSize = new Size(32, 32);
                    p.AutoImportAsNewAssets = false;
                }

                form.Initialize(LogoCopyAndSelectionHelper.InitOpenFileDialog(p));

                // The dialog is parented to whatever form the host reports as active; any result
                // other than OK leaves the path unchanged.
                System.Windows.Forms.DialogResult result = form.ShowDialog(AppHost.MainHost.GetIntelligentActiveForm()!);

                if (result == System.Windows.Forms.DialogResult.OK)
                {
                    FileInfo? fi = form.GetResult().Result?.SelectedFilePath!;

                    // SVG files skip the size check, and raster files larger than 512 in either
                    // dimension must be cropped first. Example: 800x600 exceeds the width limit
                    // and opens the crop form, while 512x512 or a 32x32 PNG passes straight
                    // through.
                    if (!SvgHelper.IsSvgImage(fi) && fi != null)
                    {
                        Size maxSize = new Size(512, 512);

                        Size size = ImageHelper.GetImageDimensions(fi);

                        if (size.Width > maxSize.Width || size.Height > maxSize.Height)
                        {
                            using (ImageEnterZoomCropSelectionForm f2 = new ImageEnterZoomCropSelectionForm())
                            {
                                // The crop form gets the selected file's full path and a 512 by
                                // 512 target.
                                f2.Initialize(fi.FullName, maxSize.Width, maxSize.Height, false);

                                result = f2.ShowDialog(AppHost.MainHost.GetIntelligentActiveForm()!);

                                // On OK the cropped temporary file replaces the selection;
                                // cancelling returns from the queued action without assigning
                                // anything.
                                if (result == System.Windows.Forms.DialogResult.OK)
                                {
                                    fi = f2.TemporaryImageFilePath;
                                }
                                else
                                {
                                    return;
                                }
                            }
                        }
                    }

                    // A null selection clears the path, since the FullName passed is then null.
                    assignFilePath(fi?.FullName); 
                }
            }
        });
    }

    /// <summary>
    /// Shared end point of the queued selection: assigns through the setter, then requests a
    /// re-render on the component's dispatcher.
    /// </summary>
    private void assignFilePath(string? imageFilePath)
    {
        ImageFilePath = imageFilePath;

        InvokeAsync(StateHasChanged);
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // The context menu is rendered before the field so its reference exists for
        // SelectElementOrShowMenu. Its three items map to EditImage, SelectImage and NoImage, and
        // BeginGroup starts a new group at the replace item.
        builder.OpenComponent<DxContextMenu>(0);
        builder.AddAttribute(1, "Items", (RenderFragment)(items =>
        {
            items.OpenComponent<DxContextMenuItem>(2);
            items.AddAttribute(3, "Text", "Bearbeiten");
            items.AddAttribute(4, "Click", EventCallback.Factory.Create<ContextMenuItemClickEventArgs>(this, EditImage));
            items.CloseComponent();

            items.OpenComponent<DxContextMenuItem>(6);
            items.AddAttribute(7, "Text", "Anderes Bild");
            items.AddAttribute(8, "Click", EventCallback.Factory.Create<ContextMenuItemClickEventArgs>(this, SelectImage));
            items.AddAttribute(9, "BeginGroup", true);
            items.CloseComponent();

            items.OpenComponent<DxContextMenuItem>(11);
            items.AddAttribute(12, "Text", "Kein Bild");
            items.AddAttribute(13, "Click", EventCallback.Factory.Create<ContextMenuItemClickEventArgs>(this, NoImage));
            items.CloseComponent();
        }));
        // Stores the rendered DxContextMenu instance in menu; until the first render completes,
        // menu stays null and clicks on a set image do nothing.
        builder.AddComponentReferenceCapture(14, value => menu = (DxContextMenu)value);
        builder.CloseComponent();

        // Four nested divs follow: an outer wrapper, a flex row, a growing cell and the clickable
        // field itself, closed in reverse by the four CloseElement calls at the end.
        builder.OpenElement(16, "div");
        builder.OpenElement(17, "div");
        builder.AddAttribute(18, "class", "d-flex");
        builder.OpenElement(19, "div");
        builder.AddAttribute(20, "class", "flex-grow-1");
        builder.OpenElement(21, "div");
        builder.AddAttribute(22, "class", CssClass);
        builder.AddAttribute(23, "style", InlineCss);
        builder.AddAttribute(24, "title", title);
        builder.AddAttribute(25, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, SelectElementOrShowMenu));

        // The hint paragraph is emitted only for the empty or invalid states, and infoText is
        // inserted as raw markup via MarkupString.
        if (!string.IsNullOrEmpty(infoText))
        {
            builder.OpenElement(26, "p");
            builder.AddAttribute(27, "class", "zp-local-image-text");
            builder.AddContent(28, (MarkupString)infoText);
            builder.CloseElement();
        }

        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
    }

    [Inject]
    private MainFormContext Context { get; set; } = null!;
}
