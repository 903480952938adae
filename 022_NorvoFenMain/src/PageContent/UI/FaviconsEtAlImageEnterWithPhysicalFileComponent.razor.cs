/*
 * A Blazor component that shows a clickable box for choosing an image file, using the image at
 * ImageFilePath (served through the preview web server) as its background, or a checkerboard when
 * no path is set. Clicking with no path opens the asset image selection dialog. With a path, the
 * click opens a context menu to edit the image (shown only when editing is allowed), pick another
 * image or clear it. Raster images larger than 512 pixels in either dimension go through a crop
 * dialog before they are assigned. Every change of path goes through the ImageFilePath setter,
 * which raises ImageFilePathChanged for two-way binding.
 */
using System.Drawing;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.Main.Assets.UI.Images.GenericSelection.Main;
using NorvoFen.Main.Assets.UI.Images.GenericSelection.Models;
using NorvoFen.Main.Assets.UI.Images.Main.BusinessLogic;
using NorvoFen.Main.Assets.UI.Images.Other.Crop;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.Layout.LayoutDesigner.Main.Editors.SingleEditors;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.RuntimeBase.Images;
using ZetaShortPaths;
using Zeta.VoyagerLibrary.Core.Tools.Imaging;
using NorvoFen.Main.Display.Base;
using NorvoFen.Main.InternalWebServer;

namespace NorvoFen.Main.PageContent.UI;

public sealed class FaviconsEtAlImageEnterWithPhysicalFileComponent : RalvenorComponentBase
{
	#region Fields

	/// <summary>
	/// Collects attributes from the parent that match no parameter; only the "class" entry is read,
	/// and CssClass appends it.
	/// </summary>
	[Parameter(CaptureUnmatchedValues = true)]
	public Dictionary<string, object>? AdditionalAttributes { get; set; }

	/// <summary>
	/// When true, makeSelectionParameters offers only the computer tab and allows only PNG files of
	/// exactly 32x32, with SVG refused.
	/// </summary>
	[Parameter]
	public bool Only32x32Pngs { get; set; }

	[Parameter]
	public string? ImageFilePath
	{
		get
		{
			return field;
		}
		set
		{
			// Only a real change raises ImageFilePathChanged, so assigning the path already bound
			// fires nothing.
			if (field != value)
			{
				field = value;

				// send StateChanged event asynchronously
				ImageFilePathChanged.InvokeAsync(value);

				// update the ui so that the style class applies
				updateUi();
			}
		}
	}

	/// <summary>
	/// Set by the reference capture in BuildRenderTree and null until the first render; until then,
	/// a click on a set path does nothing.
	/// </summary>
	private DxContextMenu? menu;

	#endregion


	#region Private Properties / Functions

	private void updateUi()
	{
	}

	/// <summary>
	///     Event is used to signal ImageFilePath value has been changed
	/// </summary>
	[Parameter]
	public EventCallback<string?> ImageFilePathChanged { get; set; }

	[Inject]
	private MainFormContext Context { get; set; } = null!;

	/// <summary>
	/// For example, with class "mb-2" passed and an empty path, the result ends in
	/// "align-items-center mb-2 zp-darstellung-image-select-no-image".
	/// </summary>
	private string CssClass => ("form-control form-control-sm w-100 d-flex justify-content-center align-items-center " + $"{AdditionalAttributes.SafeGetValue("class")} {additionalClass}").Trim();

	/// <summary>
	/// Without a URL, a checkerboard is blended over a transparent colour; with one, the image is
	/// scaled to fit, centred and drawn once.
	/// </summary>
	private string InlineCss
	{
		get
		{
			string? imageUrl = getImageUrl();

			// getImageUrl returns null for a null or empty path.
			if (imageUrl == null)
			{
				imageUrl = getCheckerboardBackgroundImageUrl();

				return $"cursor: pointer; " + $"background-image: url('{imageUrl}'); " + $"background-color: transparent; " + $"background-blend-mode: overlay; ";
			}
			return $"cursor: pointer; " + $"background-image: url('{imageUrl}'); " + $"background-size: contain; " + $"background-position: center; " + $"background-repeat: no-repeat; ";
		}
	}

	private string infoText
	{
		get
		{
			if (string.IsNullOrEmpty(ImageFilePath))
			{
				return "Kein Bild. Klick zum Auswählen";
			}

			// For a non-empty path, the URL comes from MakeGetFileUrl, so this case is reached
			// only when that call yields an empty string.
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

	/// <summary>
	/// Decides whether the "Bearbeiten" menu item is visible.
	/// </summary>
	private bool canEditImage => AssetManagementImagesUIEditingController.CanEditImage(ImageFilePath);

	private string additionalClass
	{
		get
		{
			if (string.IsNullOrEmpty(ImageFilePath))
			{
				return "zp-darstellung-image-select-no-image";
			}

			return string.IsNullOrEmpty(getImageUrl()) ? "zp-darstellung-image-select-invalid-image" : "zp-darstellung-image-select-valid-image";
		}
	}

	/// <summary>
	/// The URL is built from a FileInfo without checking that the file exists, and backslashes
	/// become forward slashes, so a segment "a\b.png" becomes "a/b.png".
	/// </summary>
	private string? getImageUrl()
	{
		string? filePath = ImageFilePath;

		if (string.IsNullOrEmpty(filePath))
		{
			return null;
		}

		FileInfo fileInfo = new(filePath);
		string url = MainHost.Instance.PreviewWebServer.MakeGetFileUrl(fileInfo);
		url = url.Replace('\\', '/');
		return url;
	}

	private string getCheckerboardBackgroundImageUrl()
	{
		// Falls back to an empty string when CombineVirtual returns null.
		return ZspPathHelper.CombineVirtual(InternalWebServerHost.LocalWebServerUrl, "images/transp-color.png") ?? string.Empty;
	}

	private async Task SelectElementOrShowMenu(MouseEventArgs e)
	{
		// A whitespace-only path counts as absent here, although the display properties test only
		// for null or empty and would treat it as set.
		if (string.IsNullOrWhiteSpace(ImageFilePath))
		{
			await SelectImage();
		}
		else
		{
			if (menu != null)
			{
				await menu.ShowAsync(e);
			}
		}
	}

	private async Task EditImage()
	{
		var result = await AssetManagementImagesUIEditingController.EditImageAsync(Modal, ImageFilePath);

		// Only when Item1 is true is Item2 taken as the new path; otherwise the path stays as it
		// was.
		if (result.Item1)
		{
			ImageFilePath = result.Item2;

			await InvokeAsync(StateHasChanged);
		}
	}

	private void NoImage()
	{
		// Goes through the setter, so ImageFilePathChanged is raised with null.
		ImageFilePath = null;
	}

	private async Task SelectImage()
	{
		var result = await GenericSelectionComponentHelper.ShowAssetManagementImagesGenericSelectionComponentComponentIntelli(Modal, makeSelectionParameters());

		var file = result?.Result.Result?.SelectedFilePath;

		// A cancelled dialog or an empty selection leaves the current path untouched.
		if (file == null)
		{
			return;
		}

		// Remembering the folder lets makeSelectionParameters open the dialog there next time.
		if (file.Directory != null)
		{
			LogoCopyAndSelectionHelper.LastImportSourceFolderPath = file.Directory;
		}

		// SVG and WebP files skip the size check and the crop.
		if (!(SvgHelper.IsSvgImage(file) || ProducerImageHelper.IsWebPImageFilePath(file.FullName)))
		{
			Size size = new(512, 512);

			Size s = ImageHelper.GetImageDimensions(file);

			// For example, a 600x400 image exceeds the width of 512 and opens the crop dialog,
			// while a 512x512 image is taken as is.
			if ((s.Width > size.Width) || (s.Height > size.Height))
			{
				ImageCropSelectionComponentResult? cropResult = await ImageCropSelectionComponentHelper.ShowImageCropSelectionComponentIntelli(Modal, file.FullName, size);

				// Cancelling the crop abandons the whole selection.
				if (cropResult == null)
				{
					return;
				}

				// With ExactDimensions set, the original file is kept; otherwise the temporary
				// cropped file replaces it.
				if (!cropResult.ExactDimensions)
				{
					file = cropResult.TemporaryImageFilePath;
				}
			}
		}

		assignFilePath(file.FullName);
	}

	private GenericImageSelectionParameters makeSelectionParameters()
	{
		// Empty when no folder has been remembered yet.
		string path = LogoCopyAndSelectionHelper.LastImportSourceFolderPath?.ToString() ?? string.Empty;

		if (!Only32x32Pngs)
		{
			return new GenericImageSelectionParameters
			{
				InitialFolderPath = path, FirstTab = GenericImageSelectionTab.Computer, VisibleTabs = GenericImageSelectionTab.All, MultiSelect = false, AllowSvg = true, MinSize = new Size(512, 512), AutoImportAsNewAssets = false,
			};
		}

		return new GenericImageSelectionParameters
		{
			InitialFolderPath = path, FirstTab = GenericImageSelectionTab.Computer, VisibleTabs = GenericImageSelectionTab.Computer, MultiSelect = false, AllowSvg = false, AllowOnlyPng = true, ExactSize = new Size(32, 32), AutoImportAsNewAssets = false
		};
	}

	private void assignFilePath(string imageFilePath)
	{
		ImageFilePath = imageFilePath;

		// Asks for a re-render on the renderer's context without awaiting it.
		InvokeAsync(StateHasChanged);
	}

	#endregion


	#region Base Overloads

	/// <summary>
	/// The context menu is built ahead of the clickable box, and its reference is captured so that
	/// SelectElementOrShowMenu can open it at the mouse event.
	/// </summary>
	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenComponent<DxContextMenu>(0);
		builder.AddAttribute(1, "Items", (RenderFragment)(itemsBuilder =>
		{
			itemsBuilder.OpenComponent<DxContextMenuItem>(2);
			itemsBuilder.AddComponentParameter(3, "Text", "Bearbeiten");
			itemsBuilder.AddComponentParameter(4, "Click", EventCallback.Factory.Create<ContextMenuItemClickEventArgs>(this, EditImage));
			itemsBuilder.AddComponentParameter(5, "Visible", canEditImage);
			itemsBuilder.CloseComponent();

			itemsBuilder.OpenComponent<DxContextMenuItem>(7);
			itemsBuilder.AddComponentParameter(8, "Text", "Anderes Bild");
			itemsBuilder.AddComponentParameter(9, "Click", EventCallback.Factory.Create<ContextMenuItemClickEventArgs>(this, SelectImage));
			itemsBuilder.AddComponentParameter(10, "BeginGroup", true);
			itemsBuilder.CloseComponent();

			itemsBuilder.OpenComponent<DxContextMenuItem>(12);
			itemsBuilder.AddComponentParameter(13, "Text", "Kein Bild");
			itemsBuilder.AddComponentParameter(14, "Click", EventCallback.Factory.Create<ContextMenuItemClickEventArgs>(this, NoImage));
			itemsBuilder.CloseComponent();
		}));
		builder.AddComponentReferenceCapture(15, value => menu = (DxContextMenu)value);
		builder.CloseComponent();

		builder.OpenElement(17, "div");
		builder.OpenElement(18, "div");
		builder.AddAttribute(19, "class", "d-flex");
		builder.OpenElement(20, "div");
		builder.AddAttribute(21, "class", "flex-grow-1");
		builder.OpenElement(22, "div");
		builder.AddAttribute(23, "class", CssClass);
		builder.AddAttribute(24, "style", InlineCss);
		builder.AddAttribute(25, "title", title);
		builder.AddAttribute(26, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, SelectElementOrShowMenu));

		// The paragraph appears only in the no-image and invalid-image states, because infoText is
		// empty otherwise.
		if (!string.IsNullOrEmpty(infoText))
		{
			builder.OpenElement(27, "p");
			builder.AddAttribute(28, "class", "zp-local-image-text");
			builder.AddContent(29, (MarkupString)infoText);
			builder.CloseElement();
		}

		builder.CloseElement();
		builder.CloseElement();
		builder.CloseElement();
		builder.CloseElement();
	}

	#endregion
}
