/*
 * Renders a clickable image preview that stores a reference to a project image asset, plus a
 * button that clears it. The component keeps the bare asset ID in currentValue and exposes it
 * through Value as a full image object ID string, falling back to the field definition's first
 * default. When the field is empty, a click opens the image picker. When it holds an image, a
 * click opens a context menu with edit, replace and remove entries. The menu must be rendered
 * first so that its reference is captured before any click handler calls ShowAsync.
 */
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using NorvoFen.Main.App;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Assets.UI.Images.GenericSelection.Main;
using NorvoFen.Main.Assets.UI.Images.Main.BusinessLogic;
using NorvoFen.Main.Display.Base;
using NorvoFen.Main.InternalWebServer;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;
using ZetaShortPaths;

namespace NorvoFen.Main.Display.Editors;

public sealed class DisplayEditorImageSelect : MainComponentChildPanelsBase
{
	/// <summary>
	/// Holds the bare asset ID without the object-type wrapper. The preview, the info text and the
	/// CSS state all read this field alone, so a default value never shows as a preview.
	/// </summary>
	private string? currentValue;
	private string? _defaultValue;

	private DxContextMenu menu;

	[Inject]
	private MainFormContext Context { get; set; }

	[Parameter(CaptureUnmatchedValues = true)]
	public Dictionary<string, object>? AdditionalAttributes { get; set; }

	[Parameter]
	public string? ContextId { get; set; }

	[Parameter]
	public int TabIndex { get; set; }

	[Parameter]
	public string FieldName { get; set; }

	[Parameter]
	public IArticleLike? Element { get; set; }

	/// <summary>
	/// Re-evaluated on every render and decides whether the "Bearbeiten" menu entry is visible.
	/// With no current value the asset is null, and the editing controller decides what that means.
	/// </summary>
	private bool canEditImage => AssetManagementImagesUIEditingController.CanEditImage(getImageAsset());

	[Parameter]
	public string Value
	{
		get
		{
			// The default is used only while currentValue is null. For example, with currentValue
			// null and a default of "abc", the getter returns the image object ID built from
			// "abc", while infoText still reports no image.
			var value = currentValue ?? _defaultValue ?? null;

			if (!string.IsNullOrEmpty(value))
				return WebHelper.BuildObjectIDString(value, ObjectType.Image);

			return null;
		}
		set
		{
			// DetectObjectType splits a wrapped object ID into its type and bare ID. A string
			// wrapped as any other object type is rejected by the throw below. A string that
			// yields no ID is kept as it stands, so both bare IDs and null pass through.
			var objectType = WebHelper.DetectObjectType(value, out var objectId);

			if (objectType != ObjectType.Image)
			{
				if (!string.IsNullOrEmpty(objectId))
					throw new ZpMainException();

				objectId = value;
			}

			// ValueChanged is raised only when the stored ID really changes, so assigning the same
			// asset again sends no notification.
			if (!EqualityComparer<string>.Default.Equals(currentValue, objectId))
			{
				currentValue = objectId;
				ValueChanged.InvokeAsync(objectId);
			}
		}
	}

	[Parameter]
	public EventCallback<string> ValueChanged { get; set; }

	/// <summary>
	/// Routes writes through the Value setter so that normalization and change notification apply
	/// to internal changes as well.
	/// </summary>
	private string? CurrentValue
	{
		get => Value;
		set => Value = value;
	}

	[Parameter]
	public WebStyleFieldDefinitionImageSelect? Definition { get; set; }

	private string CssClass =>
		$"form-control form-control-sm w-100 zp-display-image-editor__value {AdditionalAttributes.SafeGetValue("class")} {additionalClass}".Trim();

	private string InlineCss
	{
		get
		{
			// Without a resolvable preview URL, the background falls back to the checkerboard
			// image.
			var backgroundImage = getImageUrl() ?? getCheckerboardBackgroundImageUrl();

			return
				$"cursor: pointer; " +
				$"background-image: url('{backgroundImage}'); " +
				$"background-color: transparent; " +
				$"background-blend-mode: overlay; ";
		}
	}

	private string infoText
	{
		get
		{
			if (string.IsNullOrEmpty(currentValue))
				return "Kein Bild";

			if (string.IsNullOrEmpty(getImageUrl()))
				return "Ungültiges Bild";

			// Rendered as a MarkupString, so this produces a non-breaking space instead of literal
			// text.
			return "&nbsp;";
		}
	}

	private string additionalClass
	{
		get
		{
			if (string.IsNullOrEmpty(currentValue))
				return "zp-darstellung-image-select-no-image";

			if (string.IsNullOrEmpty(getImageUrl()))
				return "zp-darstellung-image-select-invalid-image";

			return "zp-darstellung-image-select-valid-image";
		}
	}

	/// <summary>
	/// Resolves the small version of the asset file to a URL on the preview web server and turns
	/// backslashes into forward slashes. Returns null when there is no asset or no file path.
	/// </summary>
	private string? getImageUrl()
	{
		var    asset     = getImageAsset();
		string filePath  = asset?.GetFilePath(ImageFileVersion1.Small);
		var    file      = filePath == null ? null : new FileInfo(filePath);
		string imageUrl  = file == null ? null : MainHost.Instance.PreviewWebServer.MakeGetFileUrl(file);
		imageUrl         = imageUrl?.Replace('\\', '/');
		return imageUrl;
	}

	private WebImageAsset? getImageAsset()
	{
		if (!string.IsNullOrEmpty(currentValue))
			return MainHost.Instance.Project.AssetManager.GetImageAssetByObjectIDLazy(currentValue);
		else
			return null;
	}

	private string? getCheckerboardBackgroundImageUrl()
		=> ZspPathHelper.CombineVirtual(InternalWebServerHost.LocalWebServerUrl, "images/transp-color.png") ?? string.Empty;

	protected override Task OnParametersSetAsync()
	{
		// Runs on every parameter update, so a changed Definition refreshes the default. Only the
		// first default entry is used, and its JSON value is converted to a string.
		var defaultStyle = this.Definition?.Defaults.FirstOrDefault();
		object? defaultValueRaw = defaultStyle?.Value?.Value<object>();
		_defaultValue           = defaultValueRaw?.ToString();

		return base.OnParametersSetAsync();
	}

	private void Reset() => CurrentValue = null;

	private async Task SelectElementOrShowMenu(MouseEventArgs e)
	{
		// An empty field goes straight to the picker. Otherwise the menu opens at the click
		// position, once the reference capture has set it.
		if (string.IsNullOrWhiteSpace(currentValue))
		{
			await SelectImage();
			return;
		}
		if (menu is not null)
		{
			await menu.ShowAsync(e);
		}
	}

	private async Task EditImage()
	{
		// Reached only from the menu, which opens only when currentValue is non-empty. That is why
		// the null-forgiving operator is used here.
		WebImageAsset? asset = MainHost.Instance.Project.AssetManager.GetImageAssetByObjectIDLazy(currentValue!);
		if (asset is null)
		{
			throw new Exception("Asset not found.");
		}

		if (!AssetManagementImagesUIEditingController.CanEditImage(asset)) return;

		bool ok = await AssetManagementImagesUIEditingController.EditImageAsync(Modal, asset);
		if (ok)
		{
			// If the asset keeps the same ID, the setter sends no ValueChanged. The explicit
			// StateHasChanged is then what redraws the edited preview.
			CurrentValue = asset.ObjectID;
			await InvokeAsync(StateHasChanged);
		}
	}

	private void NoImage() => CurrentValue = null;

	private async Task SelectImage()
	{
		// A cancelled selection returns null and leaves the value unchanged.
		WebImageAsset? imageAsset = await GenericSelectionComponentHelper.QuickImportImageNew(Modal, true);
		if (imageAsset is not null)
		{
			CurrentValue = imageAsset.ObjectID;
		}
	}

	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		// The numbers passed to the builder are fixed sequence numbers that Blazor uses to diff
		// renders. They must stay unique and in the same order when elements are added.
		builder.OpenComponent<DxContextMenu>(0);
		builder.AddAttribute(1, "Items", (RenderFragment)(items =>
		{
			items.OpenComponent<DxContextMenuItem>(2);
			items.AddComponentParameter(3, "Text", "Bearbeiten");
			items.AddComponentParameter(4, "Click", EventCallback.Factory.Create<ContextMenuItemClickEventArgs>(this, EditImage));
			items.AddComponentParameter(5, "Visible", canEditImage);
			items.CloseComponent();
			items.AddMarkupContent(6, "\r\n\t\t");
			items.OpenComponent<DxContextMenuItem>(7);
			items.AddComponentParameter(8, "Text", "Anderes Bild");
			items.AddComponentParameter(9, "Click", EventCallback.Factory.Create<ContextMenuItemClickEventArgs>(this, SelectImage));
			items.AddComponentParameter(10, "BeginGroup", true);
			items.CloseComponent();
			items.AddMarkupContent(11, "\r\n\t\t");
			items.OpenComponent<DxContextMenuItem>(12);
			items.AddComponentParameter(13, "Text", "Kein Bild");
			items.AddComponentParameter(14, "Click", EventCallback.Factory.Create<ContextMenuItemClickEventArgs>(this, NoImage));
			items.CloseComponent();
		}));
		builder.AddComponentReferenceCapture(15, value => menu = (DxContextMenu)value);
		builder.CloseComponent();
		builder.AddMarkupContent(16, "\r\n\r\n");

		builder.OpenElement(17, "div");
		builder.AddAttribute(18, "class", "d-flex align-items-center flex-grow-1 gap-2 zp-display-image-editor");
		builder.AddAttribute(19, "b-ujm4q4lpa2");

		builder.OpenElement(20, "div");
		builder.AddAttribute(21, "class", "flex-grow-1 zp-display-image-editor__value-wrap");
		builder.AddAttribute(22, "b-ujm4q4lpa2");
		builder.OpenElement(23, "div");
		builder.AddAttribute(24, "tabindex", TabIndex);
		builder.AddAttribute(25, "class", CssClass);
		builder.AddAttribute(26, "style", InlineCss);
		builder.AddAttribute(27, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, SelectElementOrShowMenu));
		builder.AddAttribute(28, "b-ujm4q4lpa2");
		builder.AddContent(29, (MarkupString)infoText);
		builder.CloseElement();
		builder.CloseElement();
		builder.AddMarkupContent(30, "\r\n\t");

		builder.OpenElement(31, "div");
		builder.AddAttribute(32, "class", "flex-shrink-0");
		builder.AddAttribute(33, "b-ujm4q4lpa2");
		builder.OpenElement(34, "button");
		builder.AddAttribute(35, "tabindex", TabIndex + 1);
		builder.AddAttribute(36, "class", "btn btn-sm btn-outline-secondary");
		builder.AddAttribute(37, "title", "Löschen");
		builder.AddAttribute(38, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Reset));
		// Stopping click propagation keeps the clear action from also reaching handlers on
		// enclosing elements. Preventing the default on mousedown stops the button from taking
		// focus.
		builder.AddEventStopPropagationAttribute(39, "onclick", true);
		builder.AddEventPreventDefaultAttribute(40, "onmousedown", true);
		builder.AddEventStopPropagationAttribute(41, "onmousedown", true);
		builder.AddAttribute(42, "b-ujm4q4lpa2");
		builder.AddMarkupContent(43, "<i class=\"zp-btn-only-icon bi bi-x\" b-ujm4q4lpa2></i>");
		builder.CloseElement();
		builder.CloseElement();

		builder.CloseElement();
	}
}
