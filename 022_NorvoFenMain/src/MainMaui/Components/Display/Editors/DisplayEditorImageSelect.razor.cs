/*
 * Renders an image picker for a style field: a clickable box with a status text, a context menu
 * and a clear button. The box shows the chosen image as its background, falling back to a
 * checkerboard. The private field holds a bare image object ID; Value's getter wraps it as an
 * image reference with WebHelper.BuildObjectIDString, and its setter unwraps such references
 * before storing. Clicking the box opens the image import when nothing is stored, and otherwise
 * shows the menu to edit, replace or drop the image. Editing and importing run later on the host's
 * idle queue and write the asset's ObjectID back through Value's setter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using DevExpress.Blazor;
using Blazored.Modal;
using Blazored.Modal.Services;
using DevExpress.Data.Filtering;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.Main.App;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.Layouts;
using NorvoFen.Main.MainMaui.CompilerAdditions;
using NorvoFen.Main.MainMaui.Components.Display.Base;
using NorvoFen.Main.MainMaui.Components.Display.Base.Table;
using NorvoFen.Main.MainMaui.Components.Display.DevExpressBlazorInteg;
using NorvoFen.Main.MainMaui.Components.Base.ComponentHelper;
using NorvoFen.Main.MainMaui.Components.Helper;
using NorvoFen.Main.MainMaui.MainWindow.Context;
using Zeta.VoyagerLibrary.Core.Common.Base;
using System.IO;
using NorvoFen.Main.AppHost.Directories;
using NorvoFen.Main.Assets.Images.Other;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;
using ZetaShortPaths;
using NorvoFen.Main.MainMaui.WebServer;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using System.Linq.Expressions;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Structure.Properties;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;
using Newtonsoft.Json.Linq;

namespace NorvoFen.Main.MainMaui.Components.Display.Editors;

public sealed class DisplayEditorImageSelect: MainComponentChildPanelsBase
{
	[Inject]
	private MainFormContext Context { get; set; } = null!;

	[Parameter(CaptureUnmatchedValues=true)]
	public Dictionary<string, object>? AdditionalAttributes { get; set; }

	[Parameter]
	public string? ContextId { get; set; }

	[Parameter]
	public int TabIndex { get; set; }

	[Parameter]
	public string? FieldName { get; set; }

	[Parameter]
	public IArticleLike? Element { get; set; }

	[Parameter]
	public string? Value
	{
		get
		{
			// Wraps the stored ID, or the default when none is stored, as an image object ID
			// string; an empty or null ID gives null.
			var s=currentValue??this._defaultValue;
			if(!string.IsNullOrEmpty(s))
			{
				return WebHelper.BuildObjectIDString(currentValue??this._defaultValue,ObjectType.Image);
			}

			return null;
		}
		set
		{
			// A reference to an object of another type makes the setter throw ZpMainException.
			// When DetectObjectType finds no object ID, the raw value itself is taken as the ID.
			var objectType=WebHelper.DetectObjectType(value,out var objectId);
			if(objectType!=ObjectType.Image)
			{
				if(!string.IsNullOrEmpty(objectId))
				{
					throw new ZpMainException();
				}

				objectId=value;
			}
			// ValueChanged receives the bare ID, not the wrapped form the getter returns.
			if(!EqualityComparer<string?>.Default.Equals(currentValue,objectId))
			{
				currentValue=objectId;
				this.ValueChanged.InvokeAsync(objectId);
			}
		}
	}

	[Parameter]
	public EventCallback<string?> ValueChanged { get; set; }

	private string? CurrentValue
	{
		get => this.Value;
		set => this.Value=value;
	}

	[Parameter]
	public WebStyleFieldDefinitionImageSelect? Definition { get; set; }

	private string CssClass
	{
		get
		{
			var classText=$"{this.AdditionalAttributes.SafeGetValue("class")} {this.additionalClass}";
			return $"form-control form-control-sm w-100 {classText}".Trim();
		}
	}

	private string InlineCss
	{
		get
		{
			// Fallback logic: Use image if it exists, otherwise use the checkerboard
			var finalImageUrl=this.getImageUrl()??this.getCheckerboardBackgroundImageUrl();

			// Overlay blending mixes the image with the transparent background colour, and the
			// pointer cursor marks the box as clickable.
			return
				"cursor: pointer; "
				+$"background-image: url('{finalImageUrl}'); "
				+$"background-color: transparent; "
				+$"background-blend-mode: overlay; ";
		}
	}

	/// <summary>
	/// Reads the stored field only, so a value that comes from the definition's defaults alone
	/// still shows "Kein Bild". "&amp;nbsp;" keeps the text line in place when the image is valid.
	/// </summary>
	private string? infoText
	{
		get
		{
			if(string.IsNullOrEmpty(this.currentValue))
			{
				return "Kein Bild";
			}

			if(string.IsNullOrEmpty(this.getImageUrl()))
			{
				return "Ungültiges Bild";
			}

			return "&nbsp;";
		}
	}

	/// <summary>
	/// Uses the same checks in the same order as infoText, giving one CSS state class for each
	/// case.
	/// </summary>
	private string? additionalClass
	{
		get
		{
			if(string.IsNullOrEmpty(this.currentValue))
			{
				return "zp-darstellung-image-select-no-image";
			}

			if(string.IsNullOrEmpty(this.getImageUrl()))
			{
				return "zp-darstellung-image-select-invalid-image";
			}

			return "zp-darstellung-image-select-valid-image";
		}
	}

	private string? getImageUrl()
	{
		// Follows the chain stored ID, image asset, original file path, preview server URL. Any
		// missing link returns null, which the callers treat as an invalid image.
		var globalAdress=this.currentValue;
		if(string.IsNullOrEmpty(globalAdress))
		{
			return null;
		}

		var assetManager=MainHost.Instance.Project.AssetManager;
		var asset=assetManager.GetImageAssetByObjectIDLazy(globalAdress);
		var filePath=asset?.GetFilePath(ImageFileVersion1.Original);
		var file= filePath==null ? null : new FileInfo(filePath);
		var url=file==null ? null : MainHost.Instance.PreviewWebServer.MakeGetFileUrl(file);
		// Turns backslashes that come from the file path into forward slashes, for use inside CSS
		// url().
		url=url?.Replace('\\','/');
		return url;
	}

	private string getCheckerboardBackgroundImageUrl()
	{
		// Joins the local web server's base URL with a relative image path, giving empty text if
		// the join yields null.
		var s=ZspPathHelper.CombineVirtual(MauiProgramAdditions.LocalWebServerUrl,"images/transp-color.png")??string.Empty;
		return s;
	}

	protected override Task OnParametersSetAsync()
	{
		this._defaultValue=this.Definition?.Defaults.FirstOrDefault()?.Value?.Value<object>()?.ToString();
		return base.OnParametersSetAsync();
	}

	private void Reset()
	{
		this.CurrentValue=null;
	}

	private async Task SelectElementOrShowMenu(MouseEventArgs e)
	{
		// Whitespace-only counts as empty here, so the import opens directly instead of the menu.
		if(string.IsNullOrWhiteSpace(this.currentValue))
		{
			this.SelectImage();
		}
		else
		{
			// menu is set by the reference capture during rendering. Before the first render, a
			// click on a filled box does nothing.
			if(this.menu!=null)
			{
				// Shows the context menu using the click's mouse event.
				await this.menu.ShowAsync(e);
			}
		}
	}

	private void EditImage()
	{
		// Queued on the idle processor rather than run inside the click handler; the first
		// argument labels the queued work.
		MainHost.Instance.IdleQueueProcessor.Add(
			"DisplayEditorImageSelect.EditImage",
			() =>
			{
				var asset=MainHost.Instance.Project.AssetManager
												  .GetImageAssetByObjectIDLazy(this.currentValue);
				if(asset==null)
				{
					// Thrown inside the queued action, not in the click handler.
					throw new Exception("Asset not found.");
				}

				// Writes the ID back only when the edit returns true; Value's setter then notifies
				// the parent only if the ID differs.
				if(AssetManagementImagesUIEditingController.EditImage(asset))
				{
					this.CurrentValue=asset.ObjectID;
				}
			});
	}

	private void NoImage()
	{
		this.CurrentValue=null;
	}

	private void SelectImage()
	{
		MainHost.Instance.IdleQueueProcessor.Add(
			"DisplayEditorImageSelect.SelectImage",
			() =>
			{

				// When no asset is returned, the stored value stays unchanged.
				var asset=AssetManagementImagesUIHelper.QuickImportImageNew(true);
				if(asset!=null)
				{
					this.CurrentValue=asset.ObjectID;
				}
			});
	}

	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenComponent<DxContextMenu>(0);
		// Item order is edit, replace and no image; BeginGroup starts a new group at the replace
		// item.
		builder.AddAttribute(1,"Items",(RenderFragment)(items =>
		{
			items.OpenComponent<DxContextMenuItem>(2);
			items.AddComponentParameter(3,"Text","Bearbeiten");
			items.AddComponentParameter(4,"Click",EventCallback.Factory.Create<ContextMenuItemClickEventArgs>(this,this.EditImage));
			items.CloseComponent();

			items.AddMarkupContent(5,"\n\t\t");

			items.OpenComponent<DxContextMenuItem>(6);
			items.AddComponentParameter(7,"Text","Anderes Bild");
			items.AddComponentParameter(8,"Click",EventCallback.Factory.Create<ContextMenuItemClickEventArgs>(this,this.SelectImage));
			items.AddComponentParameter(9,"BeginGroup",true);
			items.CloseComponent();

			items.AddMarkupContent(10,"\n\t\t");

			items.OpenComponent<DxContextMenuItem>(11);
			items.AddComponentParameter(12,"Text","Kein Bild");
			items.AddComponentParameter(13,"Click",EventCallback.Factory.Create<ContextMenuItemClickEventArgs>(this,this.NoImage));
			items.CloseComponent();
		}));
		// Stores the menu instance that SelectElementOrShowMenu shows.
		builder.AddComponentReferenceCapture(14,reference => this.menu=(DxContextMenu)reference);
		builder.CloseComponent();

		builder.AddMarkupContent(15,"\n\n");

		builder.OpenElement(16,"div");
		builder.AddAttribute(17,"class","d-flex align-items-center");

		builder.OpenElement(18,"div");
		builder.OpenElement(19,"div");
		// The tabindex makes the div focusable, but it reacts only to clicks.
		builder.AddAttribute(20,"tabindex",this.TabIndex);
		builder.AddAttribute(21,"class",this.CssClass);
		builder.AddAttribute(22,"style",this.InlineCss);
		builder.AddAttribute(23,"onclick",EventCallback.Factory.Create<MouseEventArgs>(this,this.SelectElementOrShowMenu));
		// Rendered as raw markup so "&nbsp;" is output as an entity; all three texts are fixed
		// literals.
		builder.AddContent(24,(MarkupString)this.infoText!);
		builder.CloseElement();
		builder.CloseElement();

		builder.AddMarkupContent(25,"\n\t");

		builder.OpenElement(26,"div");
		builder.OpenElement(27,"button");
		builder.AddAttribute(28,"tabindex",this.TabIndex+1);
		builder.AddAttribute(29,"class","btn btn-sm btn-outline-secondary");
		builder.AddAttribute(30,"title","Löschen");
		builder.AddAttribute(31,"onclick",EventCallback.Factory.Create<MouseEventArgs>(this,this.Reset));
		builder.AddMarkupContent(32,"<i class=\"zp-btn-only-icon bi bi-x\"></i>");
		builder.CloseElement();
		builder.CloseElement();

		builder.CloseElement();
	}

	private string? currentValue;

	private string? _defaultValue;

	private DxContextMenu? menu;
}
