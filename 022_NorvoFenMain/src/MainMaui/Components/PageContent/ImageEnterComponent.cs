/*
 * Renders the same clickable image field as the path-based variant, but binds an asset object ID
 * through ImageObjectId and ImageObjectIdChanged instead of a file path. The preview URL comes
 * from looking the ID up in the project's asset manager and taking the Large file version. On
 * every render, style, title, class and hint are derived from that URL. Selection and editing run
 * through the host's idle queue. The resulting ID is written back in a second queued action
 * through the setter, which raises the change callback only when the ID differs.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using DevExpress.Blazor;
using NorvoFen.Main.Assets.Images.Other;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.Components.Display.Base;
using NorvoFen.Main.MainMaui.MainWindow.Context;
using NorvoFen.Main.MainMaui.WebServer;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using ZetaShortPaths;

namespace NorvoFen.Main.MainMaui.Components.PageContent;

public sealed class ImageEnterComponent : RalvenorComponentBase
{
    [Parameter(CaptureUnmatchedValues = true)]
    public Dictionary<string, object> AdditionalAttributes { get; set; }

    [Parameter]
    public string? ImageObjectId
    {
        get
        {
            return _imageObjectId;
        }
        set
        {
            // Equal values are ignored, so re-assigning the same ID, for example after editing an
            // asset that keeps its ObjectID, raises no ImageObjectIdChanged.
            if (_imageObjectId != value)
            {
                _imageObjectId = value; 
                ImageObjectIdChanged.InvokeAsync(value);
                updateUi();
            }
        }
    }

    private void updateUi()
    {
    }

    [Parameter]
    public EventCallback<string?> ImageObjectIdChanged { get; set; }

    private string? imageSrc;
    private DxContextMenu? menu;

    // ------

    private string CssClass
    {
        get
        {
            // Same composition as the path-based field: layout classes first, then the caller's
            // class, then the state class.
            return $"form-control form-control-sm w-100 d-flex justify-content-center align-items-center {AdditionalAttributes.SafeGetValue("class")} {additionalClass}".Trim();
        }
    }

    private string InlineCss
    {
        get
        {
            string imageUrl = getImageUrl();

            // A missing ID, an unknown asset and a missing Large file all end here with the
            // checkerboard background.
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
            if (string.IsNullOrEmpty(_imageObjectId))
            {
                return "Kein Bild. Klick zum Auswählen";
            }

            // This branch is reachable: a set ID whose asset or Large file cannot be resolved
            // yields a null URL and the invalid-image hint.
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
            if (string.IsNullOrEmpty(_imageObjectId))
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
            if (string.IsNullOrEmpty(_imageObjectId))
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
        string? value = _imageObjectId;

        if (string.IsNullOrEmpty(value))
        {
            return null;
        }

        // Each step may produce null, either no asset for the ID or no Large file path, and the
        // null-conditional chain carries that through to a null URL.
        WebImageAsset? asset = AppHost.MainHost.Instance.Project.AssetManager.GetImageAssetByObjectIDLazy(value);

        string? value1 = asset?.GetFilePath(ImageFileVersion1.Large);

        FileInfo? fi = value1 == null ? null : new FileInfo(value1);

        string? url = fi == null ? null : MainHost.Instance.PreviewWebServer.MakeGetFileUrl(fi);

        // Backslashes become forward slashes so the path part is usable as a URL.
        url = url?.Replace('\\', '/');

        return url;
    }

    // ------

    private string? getCheckerboardBackgroundImageUrl()
    {
        return ZetaShortPaths.ZspPathHelper.CombineVirtual(MauiProgramAdditions.LocalWebServerUrl, "images/transp-color.png")
            ?? string.Empty;
    }

    // ------

    private async Task SelectElementOrShowMenu(MouseEventArgs e)
    {
        // An empty or whitespace ID opens the import directly; otherwise the captured context menu
        // is shown.
        if (string.IsNullOrWhiteSpace(_imageObjectId))
        {
            SelectImage();
        }
        else
        {
            if (menu != null)
            {
                await menu.ShowAsync(e);
            }
        }
    }

    private void EditImage()
    {
        MainHost.Instance.IdleQueueProcessor.Add("ImageEnterComponent.EditImage", () =>
        {
            // The asset is looked up again from the current ID when the queued action runs; a
            // missing asset throws inside that action.
            WebImageAsset? asset =
                AppHost.MainHost.Instance.Project.AssetManager.GetImageAssetByObjectIDLazy(_imageObjectId);

            if (asset == null)
            {
                throw new Exception("Asset not found.");
            }

            // Only a true result from the editor queues a follow-up action that writes the asset's
            // ObjectID back through the setter.
            if (AssetManagementImagesUIEditingController.EditImage(asset, null))
            {
                MainHost.Instance.IdleQueueProcessor.Add(
                    "ImageEnterComponent.EditImage.OK",
                    () =>
                    {
                        ImageObjectId = asset.ObjectID;
                    }
                );
            }
        });
    }

    private void NoImage()
    {
        // Clears the ID through the setter, so ImageObjectIdChanged fires with null when an ID was
        // set.
        ImageObjectId = null;
    }

    private string? _imageObjectId;

    private void SelectImage()
    {
        MainHost.Instance.IdleQueueProcessor.Add("ImageEnterComponent.SelectImage", () =>
        {
            // The quick import returns the new asset, or null when nothing was imported, in which
            // case the current ID stays untouched.
            WebImageAsset? asset = AssetManagementImagesUIHelper.QuickImportImageNew(true);

            if (asset != null)
            {
                MainHost.Instance.IdleQueueProcessor.Add(
                    "ImageEnterComponent.SelectImage.OK",
                    () =>
                    {
                        ImageObjectId = asset.ObjectID;
                    }
                );
            }
        });
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Same layout as the path-based field: a context menu with edit, replace and clear items,
        // its reference captured into menu, then the nested clickable field.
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
        builder.AddComponentReferenceCapture(14, value => menu = (DxContextMenu)value);
        builder.CloseComponent();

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

        // The hint paragraph appears only for empty or unresolved IDs.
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
