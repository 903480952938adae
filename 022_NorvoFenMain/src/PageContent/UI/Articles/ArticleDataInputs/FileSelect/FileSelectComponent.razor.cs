/*
 * Lets the user pick one file asset through a read-only text box, whose button or surrounding area
 * opens a context menu with four actions: import, pick existing, clear and open. The selection is
 * held as a bare id in fileObjectId and exposed through FileObjectId as a full web-file object ID,
 * which parents bind two-way through FileObjectIdChanged. Every path that changes the selection
 * goes through the FileObjectId setter. updateUi then recomputes the display text and the two menu
 * visibility flags, and StateHasChanged re-renders. The menu reference is captured during
 * rendering, so ShowMenu does nothing before the first render.
 */
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;
using NorvoFen.Main.App;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Assets.UI;
using NorvoFen.Main.Assets.UI.Files.Other;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.RuntimeBase.Model;
using NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Files;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.FileSelect;

public sealed class FileSelectComponent : RalvenorComponentBase
{
	/// <summary>
	/// Formatted with "N", so 32 hex digits without hyphens; it gives each instance's editor button
	/// its own CSS class through myTextBoxButtonCssClass.
	/// </summary>
	private string instanceId = $"{Guid.NewGuid():N}";

	/// <summary>
	/// Drives the visibility of the "Keine Datei" menu item; set only in updateUi.
	/// </summary>
	private bool canNoFile;

	/// <summary>
	/// Drives the visibility of the "Öffnen" menu item; set only in updateUi.
	/// </summary>
	private bool canOpen;

	private DxContextMenu menu;

	/// <summary>
	/// Holds the id as extracted by WebHelper.DetectObjectType; the getter re-wraps it with
	/// BuildObjectIDString on every read, and null or empty means no file.
	/// </summary>
	private string fileObjectId;

	private string myTextBoxButtonCssClass => "myTextBoxButton-" + instanceId;

	[Parameter]
	public bool EnableNoneButton { get; set; } = true;

	private string fileNameUserReadable { get; set; }

	[Parameter]
	public string FileObjectId
	{
		get
		{
			if (!string.IsNullOrEmpty(fileObjectId))
			{
				return WebHelper.BuildObjectIDString(fileObjectId, ObjectType.webFile);
			}
			return null;
		}
		set
		{
			string id;
			// A value detected as some other object type that still yields an id is rejected with
			// an exception; when no id comes back, the value itself is kept as the id.
			if (WebHelper.DetectObjectType(value, out id) != ObjectType.webFile)
			{
				if (!string.IsNullOrEmpty(id))
				{
					throw new ZpMainException();
				}
				id = value;
			}
			// Comparing the stored id means a parent that echoes the value back through the
			// binding neither raises the callback nor refreshes again.
			if (!EqualityComparer<string>.Default.Equals(fileObjectId, id))
			{
				fileObjectId = id;
				// The callback receives the bare id, not the wrapped string the getter returns.
				FileObjectIdChanged.InvokeAsync(id);
				updateUi();
			}
		}
	}

	/// <summary>
	/// Resolved anew from the project's asset manager on each access, so methods copy it into a
	/// local when they use it more than once.
	/// </summary>
	private WebFileAsset SelectedFile => MainHost.Instance.Project.AssetManager.GetFileAssetByObjectID(FileObjectId);

	[Parameter]
	public EventCallback<string> FileObjectIdChanged { get; set; }

	[Parameter]
	public string AllowedFileTypes { get; set; }

	[Inject]
	private MainFormContext Context { get; set; }

	private void updateUi()
	{
		WebFileAsset selectedFile = SelectedFile;
		if (EmptyHelper.IsNullOrEmpty(selectedFile))
		{
			// With no id the text stays empty, so the text box shows its NullText; an id that
			// resolves to no asset shows a German "invalid file" message instead.
			fileNameUserReadable = (string.IsNullOrEmpty(FileObjectId) ? string.Empty : "Ungültige Datei ausgewählt");
		}
		else
		{
			// For example, a file named logo.png in a category whose UINameIntelligent is "Bilder"
			// displays as "logo.png (Bilder)".
			fileNameUserReadable = selectedFile?.Name + " (" + selectedFile?.Category?.UINameIntelligent + ")";
		}
		// Clearing is offered only when the parameter allows it and a file is set.
		canNoFile = EnableNoneButton && !string.IsNullOrEmpty(FileObjectId);
		// Opening also needs the resolved asset to report FileExists; a missing asset counts as
		// false.
		canOpen = !string.IsNullOrEmpty(FileObjectId) && (selectedFile?.FileExists ?? false);
	}

	private void ImportNew()
	{
		// The import runs as an item on the host's idle queue rather than inside the menu click,
		// and its result is applied by a second queued item.
		MainHost.Instance.IdleQueueProcessor.Add("FileSelectComponent.ImportNew", delegate
		{
			WebFileAsset asset = AssetManagementFilesComponentUiHelper.QuickImportFile(new ImportFilesParameters
			{
				AllowedFileTypes = AllowedFileTypes
			});
			MainHost.Instance.IdleQueueProcessor.Add("FileSelectComponent.ImportNew.OK", delegate
			{
				// A cancelled import or an empty asset keeps the current selection.
				if (asset != null && !EmptyHelper.IsNullOrEmpty(asset))
				{
					FileObjectId = asset.ObjectID;
				}
				// StateHasChanged is called explicitly because this runs from the idle queue
				// rather than from a component event handler.
				updateUi();
				StateHasChanged();
			});
		});
	}

	/// <summary>
	/// Opens the single-select file dialog preselected with the current file and carrying the same
	/// none-button and file-type settings.
	/// </summary>
	private async Task SelectExisting()
	{
		SelectFilesBlazorResult selectFilesBlazorResult = await AssetManagementFilesComponentUiHelper.SelectFilesIntelli(Modal, new SelectFilesBlazorParameters
		{
			SelectionMode = AssetSelectionMode.SingleSelect,
			SelectedAsset = SelectedFile,
			EnableNoneButton = EnableNoneButton,
			AllowedFileTypes = AllowedFileTypes
		});
		// A null result leaves the selection unchanged; a result whose File is null clears it
		// through the setter.
		if (selectFilesBlazorResult != null)
		{
			WebFileAsset file = selectFilesBlazorResult.File;
			FileObjectId = file?.ObjectID;
			updateUi();
			StateHasChanged();
		}
	}

	private void NoFile()
	{
		FileObjectId = null;
		updateUi();
		StateHasChanged();
	}

	private void Open()
	{
		WebFileAsset selectedFile = SelectedFile;
		if (selectedFile != null)
		{
			// The external edit runs inside the disposable scope returned by the Edit access check
			// for this asset, and that scope is disposed once StartEditingAssetExternally returns.
			using (MainHost.Instance.Project.AccessControlCentral.Check(AccessOperation.Edit, selectedFile))
			{
				AssetManagementFilesComponentUiHelper.StartEditingAssetExternally(selectedFile);
			}
		}
	}

	private async Task ShowMenu(MouseEventArgs args)
	{
		// menu stays null until the reference capture in BuildRenderTree runs on the first render.
		if (menu != null)
		{
			// Opens at the mouse position in client coordinates.
			await menu.ShowAsync(args.ClientX, args.ClientY);
		}
	}

	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		// Passed as TextExpression so the text box can identify the bound field.
		Expression<Func<string>> textExpression = () => fileNameUserReadable;

		builder.OpenElement(0, "div");

		builder.OpenComponent<DxContextMenu>(1);
		builder.AddAttribute(2, "Items", (RenderFragment)(itemsBuilder =>
		{
			itemsBuilder.OpenComponent<DxContextMenuItem>(3);
			itemsBuilder.AddComponentParameter(4, "Text", "Neue Datei importieren");
			itemsBuilder.AddComponentParameter(5, "Click", EventCallback.Factory.Create<ContextMenuItemClickEventArgs>(this, ImportNew));
			itemsBuilder.CloseComponent();

			itemsBuilder.OpenComponent<DxContextMenuItem>(7);
			itemsBuilder.AddComponentParameter(8, "Text", "Bereits importierte Datei auswählen");
			itemsBuilder.AddComponentParameter(9, "Click", EventCallback.Factory.Create<ContextMenuItemClickEventArgs>(this, SelectExisting));
			itemsBuilder.CloseComponent();

			itemsBuilder.OpenComponent<DxContextMenuItem>(11);
			itemsBuilder.AddComponentParameter(12, "Text", "Keine Datei");
			itemsBuilder.AddComponentParameter(13, "Click", EventCallback.Factory.Create<ContextMenuItemClickEventArgs>(this, NoFile));
			itemsBuilder.AddComponentParameter(14, "BeginGroup", true);
			// canNoFile and canOpen are read at render time, so updateUi must run before
			// StateHasChanged for the menu to reflect a new selection.
			itemsBuilder.AddComponentParameter(15, "Visible", canNoFile);
			itemsBuilder.CloseComponent();

			itemsBuilder.OpenComponent<DxContextMenuItem>(17);
			itemsBuilder.AddComponentParameter(18, "Text", "Öffnen");
			itemsBuilder.AddComponentParameter(19, "Click", EventCallback.Factory.Create<ContextMenuItemClickEventArgs>(this, Open));
			itemsBuilder.AddComponentParameter(20, "BeginGroup", true);
			itemsBuilder.AddComponentParameter(21, "Visible", canOpen);
			itemsBuilder.CloseComponent();
		}));
		// Supplies the instance ShowMenu needs.
		builder.AddComponentReferenceCapture(22, value => menu = (DxContextMenu)value);
		builder.CloseComponent();

		builder.OpenElement(24, "div");
		builder.AddAttribute(25, "class", "w-100");
		// A click anywhere in the wrapper, not only on the editor button, opens the menu.
		builder.AddAttribute(26, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ShowMenu));

		builder.OpenComponent<DxTextBox>(27);
		builder.AddComponentParameter(28, "CssClass", "zp-textbox zp-object-select w-100");
		builder.AddComponentParameter(29, "NullText", "Keine Datei ausgewählt");
		builder.AddComponentParameter(30, "ReadOnly", true);
		builder.AddComponentParameter(31, "Text", fileNameUserReadable);
		// The text box is read-only, so this only mirrors its reported text into
		// fileNameUserReadable; the selection itself is never changed here.
		builder.AddComponentParameter(32, "TextChanged", EventCallback.Factory.Create<string>(this, value => fileNameUserReadable = value));
		builder.AddComponentParameter(33, "TextExpression", textExpression);
		builder.AddAttribute(34, "Buttons", (RenderFragment)(buttonsBuilder =>
		{
			buttonsBuilder.OpenComponent<DxEditorButton>(35);
			buttonsBuilder.AddComponentParameter(36, "IconCssClass", "bi bi-file-earmark");
			buttonsBuilder.AddComponentParameter(37, "Tooltip", "Optionen");
			buttonsBuilder.AddComponentParameter(38, "CssClass", myTextBoxButtonCssClass);
			buttonsBuilder.AddComponentParameter(39, "Enabled", true);
			buttonsBuilder.AddComponentParameter(40, "Position", EditorButtonPosition.Right);
			buttonsBuilder.AddComponentParameter(41, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, ShowMenu));
			buttonsBuilder.CloseComponent();
		}));
		builder.CloseComponent();

		builder.CloseElement();
		builder.CloseElement();
	}
}
