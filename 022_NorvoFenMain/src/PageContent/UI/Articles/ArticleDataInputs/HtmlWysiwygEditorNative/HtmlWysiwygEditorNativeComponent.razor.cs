using System.Net;
using System.Text;
using DevExpress.Blazor;
using DevExpress.Blazor.Office;
using HtmlAgilityPack;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.SyntaxColoringEditor;
using NorvoFen.Main.Preview.UI.InlineEditing.OnPageEditing;
using NorvoFen.Main.Preview.UI.InlineEditing.OnPageEditing.GeneralPurpose;
using NorvoFen.Main.UI.Base;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBase.Sys.Json;
using ZetaShortPaths;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.HtmlWysiwygEditorNative;

/// <summary>
/// Native DevExpress Blazor HTML editor wrapper with critical NorvoFen actions:
/// project image insert and project link insert.
/// </summary>
public sealed class HtmlWysiwygEditorNativeComponent : RalvenorComponentBase, IAsyncDisposable
{
	/// <summary>
	/// Unique per instance, so the JS module can address this editor's DOM even when several
	/// editors share a page; every module call passes it.
	/// </summary>
	private readonly string EditorId = $"dxhtmleditor_{Guid.NewGuid():N}";
	/// <summary>
	/// Maps a request's unique id to the data: URL that ImportInlineImagesAsync is uploading. The
	/// insert-image reply can then swap that source in place instead of inserting a new tag.
	/// </summary>
	private readonly Dictionary<string, string> _pendingInlineImageReplacements = new(StringComparer.Ordinal);
	/// <summary>
	/// Maps a request's unique id to the selected image's source and OID, captured before an edit
	/// or image-management request; handleImageUpdateResultAsync removes the entry when the reply
	/// arrives.
	/// </summary>
	private readonly Dictionary<string, PendingImageActionContext> _pendingImageActions = new(StringComparer.Ordinal);
	/// <summary>
	/// Cancelled in DisposeAsync; its token goes to every module invoke, so JS calls still running
	/// are abandoned once the component is disposed.
	/// </summary>
	private readonly CancellationTokenSource _cts = new();
	/// <summary>
	/// Stays null until the import in OnAfterRenderAsync succeeds; while it is null, every try*
	/// helper returns its failure value and the caller falls back to editing `_markup`.
	/// </summary>
	private IJSObjectReference? _module;
	/// <summary>
	/// Last storage markup raised through ContentChanged. OnParametersSet compares incoming Content
	/// against it, so the parent handing our own value back is not treated as new content.
	/// </summary>
	private string _lastContentSentToHost = string.Empty;
	private bool _isBusy;
	private bool _expandMarkupForDisplayPending;
	private bool _disposed;
	private bool _isSourceEditorModalVisible;
	/// <summary>
	/// Display markup bound to the editor. It may contain temporary image URLs and data-image-oid
	/// attributes, so it is normalized before it ever reaches the host.
	/// </summary>
	private string _markup = string.Empty;
	/// <summary>
	/// Working copy edited in the source popup; it replaces `_markup` only when OK is clicked.
	/// </summary>
	private string _sourceEditorMarkup = string.Empty;

	[Inject] private IJSRuntime JS { get; set; } = null!;

	/// <summary>
	/// Gets or sets the current HTML markup (storage representation).
	/// </summary>
	[Parameter]
	public string? Content { get; set; }

	/// <summary>
	/// Gets or sets the callback invoked when the HTML markup changes.
	/// </summary>
	[Parameter]
	public EventCallback<string> ContentChanged { get; set; }

	/// <summary>
	/// Gets or sets language code; kept for compatibility.
	/// </summary>
	[Parameter]
	public string? Language2 { get; set; }

	/// <summary>
	/// Gets or sets editor type; kept for compatibility with current editor setup.
	/// </summary>
	[Parameter]
	public string? EditorType { get; set; }

	/// <summary>
	/// Gets or sets optional widget name for host-side contextual behavior.
	/// </summary>
	[Parameter]
	public string? WidgetName { get; set; }

	/// <summary>
	/// Gets or sets optional field name for host-side contextual behavior.
	/// </summary>
	[Parameter]
	public string? FieldName { get; set; }

	/// <summary>
	/// Gets or sets optional article id for host-side contextual behavior.
	/// </summary>
	[Parameter]
	public int? ArticleId { get; set; }

	/// <summary>
	/// The "minimal" editor type gets 240px; any other value gets 420px.
	/// </summary>
	private string EditorHeight => EditorType.EqualsNoCase("minimal") ? "240px" : "420px";

	/// <summary>
	/// Render tree built by hand. Sequence numbers must stay constant and unique within each
	/// builder so Blazor's diffing can match frames across renders. The editor comes first, then
	/// the popup, whose visibility follows `_isSourceEditorModalVisible`.
	/// </summary>
	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenComponent<DxHtmlEditor>(0);
		builder.AddComponentParameter(1, "Id", EditorId);
		builder.AddComponentParameter(2, "CssClass", "zp-html-wysiwyg-editor-native");
		builder.AddComponentParameter(3, "Height", EditorHeight);
		// With delayed-input binding, MarkupChanged fires after a 250 ms pause in typing rather
		// than on every keystroke; the live DOM can therefore be ahead of `_markup` for that long.
		builder.AddComponentParameter(4, "BindMarkupMode", HtmlEditorBindMarkupMode.OnDelayedInput);
		builder.AddComponentParameter(5, "InputDelay", 250);
		builder.AddComponentParameter(6, "Markup", _markup);
		builder.AddComponentParameter(7, "MarkupChanged", EventCallback.Factory.Create<string>(this, OnMarkupChanged));
		builder.AddComponentParameter(8, "CustomizeToolbar", EventCallback.Factory.Create<IToolbar>(this, OnCustomizeToolbar));
		builder.CloseComponent();

		builder.OpenComponent<RalvenorDxPopup>(10);
		builder.AddComponentParameter(11, "AllowResize", true);
		builder.AddComponentParameter(12, "ShowHeader", true);
		builder.AddComponentParameter(13, "ShowFooter", true);
		builder.AddComponentParameter(14, "ShowCloseButton", true);
		builder.AddComponentParameter(15, "MinWidth", "720px");
		builder.AddComponentParameter(16, "MinHeight", "520px");
		builder.AddComponentParameter(17, "MaxWidth", "95vw");
		builder.AddComponentParameter(18, "MaxHeight", "95vh");
		builder.AddComponentParameter(19, "Width", "85vw");
		builder.AddComponentParameter(20, "Height", "78vh");
		builder.AddComponentParameter(21, "AllowDrag", true);
		builder.AddComponentParameter(22, "Scrollable", true);
		builder.AddComponentParameter(23, "CloseOnOutsideClick", false);
		builder.AddComponentParameter(24, "BodyCssClass", "zp-popup-body");
		builder.AddComponentParameter(25, "Closed", EventCallback.Factory.Create<PopupClosedEventArgs>(this, OnSourceEditorModalClosed));
		builder.AddComponentParameter(26, "Visible", _isSourceEditorModalVisible);
		// Two-way visibility binding keeps the flag in step when the popup closes itself, for
		// example through its close button.
		builder.AddComponentParameter(27, "VisibleChanged", EventCallback.Factory.Create<bool>(this, value =>
		{
			_isSourceEditorModalVisible = value;
		}));
		builder.AddComponentParameter(28, "HeaderContentTemplate", (RenderFragment<IPopupElementInfo>)(context => headerBuilder =>
		{
			headerBuilder.AddMarkupContent(29, "HTML-Quelltext");
		}));
		// The body hosts a syntax-coloring editor in htmlmixed mode bound to
		// `_sourceEditorMarkup`, not to `_markup`, so edits there stay local until OK.
		builder.AddComponentParameter(30, "BodyContentTemplate", (RenderFragment<IPopupElementInfo>)(context => bodyBuilder =>
		{
			bodyBuilder.OpenElement(31, "div");
			bodyBuilder.AddAttribute(32, "class", "h-100 p-4");
			bodyBuilder.OpenComponent<SyntaxColoringEditorComponent>(33);
			bodyBuilder.AddComponentParameter(34, "Mode", "htmlmixed");
			bodyBuilder.AddComponentParameter(35, "HeightPx", (int?)520);
			bodyBuilder.AddComponentParameter(36, "Value", _sourceEditorMarkup);
			bodyBuilder.AddComponentParameter(37, "ValueChanged", EventCallback.Factory.Create<string>(this, value =>
			{
				_sourceEditorMarkup = value;
			}));
			bodyBuilder.CloseComponent();
			bodyBuilder.CloseElement();
		}));
		// Both buttons are disabled while `_isBusy` is set, so OK cannot start a second apply
		// while one is running.
		builder.AddComponentParameter(38, "FooterContentTemplate", (RenderFragment<IPopupElementInfo>)(context => footerBuilder =>
		{
			footerBuilder.OpenElement(39, "button");
			footerBuilder.AddAttribute(40, "class", "btn btn-primary");
			footerBuilder.AddAttribute(41, "disabled", _isBusy);
			footerBuilder.AddAttribute(42, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ApplySourceEditorChangesAsync));
			footerBuilder.AddMarkupContent(43, "OK");
			footerBuilder.CloseElement();
			footerBuilder.AddMarkupContent(44, " ");
			footerBuilder.OpenElement(45, "button");
			footerBuilder.AddAttribute(46, "class", "btn btn-secondary");
			footerBuilder.AddAttribute(47, "disabled", _isBusy);
			footerBuilder.AddAttribute(48, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, CancelSourceEditorAsync));
			footerBuilder.AddMarkupContent(49, "Abbrechen");
			footerBuilder.CloseElement();
		}));
		builder.CloseComponent();
	}

	protected override void OnParametersSet()
	{
		base.OnParametersSet();
		string markup = Content ?? string.Empty;
		if (string.Equals(markup, _lastContentSentToHost, StringComparison.Ordinal))
		{
			return; // Ignore host echo of our own ContentChanged callback.
		}

		// Expansion is flagged only on a real change, which avoids one host round trip per image
		// on every parameter set.
		if (!string.Equals(markup, _markup, StringComparison.Ordinal))
		{
			_markup = markup;
			_expandMarkupForDisplayPending = true;
		}
	}

	/// <summary>
	/// Expansion runs after render, not in OnParametersSet, because it awaits host calls and then
	/// re-renders. The first render imports the module and then forces an expansion even if no
	/// change was flagged.
	/// </summary>
	protected override async Task OnAfterRenderAsync(bool firstRender)
	{
		await base.OnAfterRenderAsync(firstRender);
		if (_disposed)
		{
			return;
		}

		if (firstRender)
		{
			try
			{
				_module = await JS.InvokeAsync<IJSObjectReference>("import", _cts.Token, "./js/dx-html-editor-native-interop.js");
				await _module.InvokeVoidAsync("registerEditor", _cts.Token, EditorId);
				// Expand display markup: replace oid:// → TemporaryImageUrl so the
				// editor can render images.
				_expandMarkupForDisplayPending = true;
			}
			catch (OperationCanceledException)
			{
			}
			catch (JSException ex)
			{
				// On failure `_module` stays null, and the component keeps working through its C#
				// fallbacks.
				LogAndTraceHelper.LogWarn(ex, $"[{nameof(HtmlWysiwygEditorNativeComponent)}] Could not initialize JS module for editor '{EditorId}'.");
			}
		}

		// The flag is cleared before awaiting, so a render triggered during expansion does not
		// start a second pass over the same markup.
		if (_expandMarkupForDisplayPending)
		{
			_expandMarkupForDisplayPending = false;
			await expandMarkupForDisplayAsync();
		}
	}

	/// <summary>
	/// Pre-expands markup from storage before passing to DxHtmlEditor:
	/// replaces every <c>oid://image/...</c> src attribute with the latest
	/// <c>TemporaryImageUrl</c> so the editor can render the images.
	/// When an image cannot be resolved, the existing <c>src</c> is kept.
	/// </summary>
	private async Task expandMarkupForDisplayAsync()
	{
		string current = _markup ?? string.Empty;
		if (string.IsNullOrWhiteSpace(current))
		{
			return;
		}

		string expanded = await normalizeMarkupForDisplayAsync(current);
		// Two early exits: expansion changed nothing, or `_markup` changed while the host calls
		// were awaited, for example because the user typed. In the second case the expanded text
		// is stale and is dropped rather than overwriting newer content.
		if (string.Equals(expanded, current, StringComparison.Ordinal) ||
			!string.Equals(_markup, current, StringComparison.Ordinal))
		{
			return;
		}

		_markup = expanded;
		// Trigger a re-render so DxHtmlEditor shows the expanded markup.
		await InvokeAsync(StateHasChanged);
	}

	// ===== Editor -> host =====

	private async Task OnMarkupChanged(string value)
	{
		string incoming = value ?? string.Empty;
		// Skips callbacks that only repeat what we set ourselves, such as after an expansion
		// re-render, so the host is not told about unchanged content.
		if (string.Equals(incoming, _markup, StringComparison.Ordinal))
		{
			return;
		}

		_markup = incoming;
		// The host always receives storage form, never temporary URLs.
		string storageMarkup = normalizeMarkupForStorage(incoming);
		_lastContentSentToHost = storageMarkup;
		await ContentChanged.InvokeAsync(storageMarkup);
	}

	/// <summary>
	/// The toolbar callback may run more than once, so our own group is removed before it is added
	/// again to avoid duplicates.
	/// </summary>
	private void OnCustomizeToolbar(IToolbar toolbar)
	{
		ArgumentNullException.ThrowIfNull(toolbar);
		trimBuiltInToolbar(toolbar);
		tryRemoveToolbarGroup(toolbar, "zpNativeEditorActions");

		IBarGroup actionsGroup = toolbar.Groups.AddCustomGroup();
		actionsGroup.Name = "zpNativeEditorActions";

		IBarDropDown actionsDropDown = actionsGroup.Items.AddCustomDropDown("Aktionen");
		actionsDropDown.Name = "zpNativeEditorActionsDropDown";
		actionsDropDown.Tooltip = "Zusätzliche NorvoFen-Aktionen";
		// GetEnabled is a delegate that reads `_isBusy` each time it is evaluated, so the
		// drop-down reflects the busy state without rebuilding the toolbar.
		actionsDropDown.GetEnabled = () => !_isBusy;

		IBarButton insertImage = actionsDropDown.Items.AddCustomButton("Bild einfügen", InsertProjectImageAsync);
		configureToolbarActionButton(insertImage);
		IBarButton insertLink = actionsDropDown.Items.AddCustomButton("Link einfügen", InsertProjectLinkAsync);
		configureToolbarActionButton(insertLink);
		IBarButton editImage = actionsDropDown.Items.AddCustomButton("Bild bearbeiten", EditSelectedImageAsync);
		configureToolbarActionButton(editImage);
		IBarButton imageManagement = actionsDropDown.Items.AddCustomButton("Bildverwaltung", ShowSelectedImageInManagementAsync);
		configureToolbarActionButton(imageManagement);
		IBarButton importInlineImages = actionsDropDown.Items.AddCustomButton("Inline-Bilder übernehmen", ImportInlineImagesAsync);
		configureToolbarActionButton(importInlineImages);
		IBarButton openSource = actionsDropDown.Items.AddCustomButton("Quelltext bearbeiten", OpenSourceEditorAsync);
		configureToolbarActionButton(openSource);
	}

	private void configureToolbarActionButton(IBarButton button)
	{
		button.GetEnabled = () => !_isBusy;
	}

	/// <summary>
	/// Prefers the live DOM markup from JS, because `_markup` can lag behind the editor by the
	/// input delay; falls back to `_markup` when the module is unavailable or the call fails.
	/// </summary>
	private async Task OpenSourceEditorAsync()
	{
		if (_disposed)
		{
			return;
		}

		string? currentMarkup = await tryGetEditorMarkupAsync();
		_sourceEditorMarkup = currentMarkup ?? _markup ?? string.Empty;
		_isSourceEditorModalVisible = true;
		await InvokeAsync(StateHasChanged);
	}

	/// <summary>
	/// Text from the popup is treated as display markup; the storage form goes to the host. If that
	/// throws, the visibility flag is never cleared and the popup stays open.
	/// </summary>
	private async Task ApplySourceEditorChangesAsync()
	{
		await executeWithBusyAsync(async () =>
		{
			await setMarkupAndNotifyHostAsync(_sourceEditorMarkup ?? string.Empty);
			_isSourceEditorModalVisible = false;
		});
	}

	/// <summary>
	/// Discards `_sourceEditorMarkup` edits simply by not applying them; the next
	/// OpenSourceEditorAsync reloads the working copy.
	/// </summary>
	private Task CancelSourceEditorAsync()
	{
		_isSourceEditorModalVisible = false;
		return InvokeAsync(StateHasChanged);
	}

	/// <summary>
	/// Only syncs the flag after the popup closed itself; it does not request a re-render.
	/// </summary>
	private Task OnSourceEditorModalClosed()
	{
		_isSourceEditorModalVisible = false;
		return Task.CompletedTask;
	}

	/// <summary>
	/// Removes font name, size, strikethrough and underline, the built-in hyperlink and picture
	/// dialogs, and the whole table group. The Aktionen drop-down supplies project-based image and
	/// link insertion in their place.
	/// </summary>
	private static void trimBuiltInToolbar(IToolbar toolbar)
	{
		IBarGroup? fontGroup = tryGetToolbarGroup(toolbar, HtmlEditorToolbarGroupNames.Font);
		if (fontGroup is not null)
		{
			tryRemoveToolbarItem(fontGroup, HtmlEditorToolbarItemNames.FontName);
			tryRemoveToolbarItem(fontGroup, HtmlEditorToolbarItemNames.FontSize);
			tryRemoveToolbarItem(fontGroup, HtmlEditorToolbarItemNames.FontStrikethrough);
			tryRemoveToolbarItem(fontGroup, HtmlEditorToolbarItemNames.FontUnderline);
		}

		IBarGroup? insertElementGroup = tryGetToolbarGroup(toolbar, HtmlEditorToolbarGroupNames.InsertElement);
		if (insertElementGroup is not null)
		{
			tryRemoveToolbarItem(insertElementGroup, HtmlEditorToolbarItemNames.ShowHyperlinkDialog);
			tryRemoveToolbarItem(insertElementGroup, HtmlEditorToolbarItemNames.ShowInsertPictureDialog);
		}

		tryRemoveToolbarGroup(toolbar, HtmlEditorToolbarGroupNames.Table);
	}

	/// <summary>
	/// Linear search by exact, case-sensitive name; it returns null when the group is absent, so
	/// callers tolerate toolbar layouts without that group.
	/// </summary>
	private static IBarGroup? tryGetToolbarGroup(IToolbar toolbar, string groupName)
	{
		for (int i = 0; i < toolbar.Groups.Count; i++)
		{
			IBarGroup group = toolbar.Groups[i];
			if (string.Equals(group.Name, groupName, StringComparison.Ordinal))
			{
				return group;
			}
		}

		return null;
	}

	/// <summary>
	/// Removes by name only after the lookup has found the group.
	/// </summary>
	private static void tryRemoveToolbarGroup(IToolbar toolbar, string groupName)
	{
		if (tryGetToolbarGroup(toolbar, groupName) is not null)
		{
			toolbar.Groups.Remove(groupName);
		}
	}

	/// <summary>
	/// Removes only the first item with that name, by index, and stops right away, since indices
	/// shift after a removal.
	/// </summary>
	private static void tryRemoveToolbarItem(IBarGroup group, string itemName)
	{
		for (int i = 0; i < group.Items.Count; i++)
		{
			IBarItem item = group.Items[i];
			if (string.Equals(item.Name, itemName, StringComparison.Ordinal))
			{
				group.Items.Remove(i);
				return;
			}
		}
	}

	/// <summary>
	/// Each request gets a fresh unique id; an immediate reply is routed under the method name
	/// insertImageIntoEditor, the same name the host uses for a later callback.
	/// </summary>
	private Task InsertProjectImageAsync()
	{
		return executeWithBusyAsync(async () =>
		{
			OnPageEditingInsertImageApiModel model = new()
			{
				Unique = Guid.NewGuid().ToString("N"),
				Source = ImageInsertSource.Blazor
			};

			object? rawResult = await callOnPageEditingAsync("onPageEditing_insertImage", model);
			await handleImmediateResultAsync("insertImageIntoEditor", rawResult);
		});
	}

	/// <summary>
	/// Opens the host link dialog with every option and link source enabled.
	/// </summary>
	private Task InsertProjectLinkAsync()
	{
		return executeWithBusyAsync(async () =>
		{
			OnPageEditingInsertLinkApiModel model = new()
			{
				Unique = Guid.NewGuid().ToString("N"),
				CanEnterExternalUrl = true,
				CanEnterNoFollow = true,
				CanEnterLinkTarget = true,
				CanEnterMoreHtmlAttributes = true,
				CanEnterAdditionalQueryString = true,
				CanSelectPages = true,
				CanSelectArticles = true,
				CanSelectImageAssets = true,
				CanSelectFileAssets = true,
				CanSelectLinkAssets = true
			};

			object? rawResult = await callOnPageEditingAsync("onPageEditing_insertLink", model);
			await handleImmediateResultAsync("insertLinkIntoEditor", rawResult);
		});
	}

	/// <summary>
	/// Returns quietly when nothing is selected or no OID can be determined. The context is stored
	/// under the unique id before the host call, so a reply that arrives later can still find the
	/// selected image.
	/// </summary>
	private Task EditSelectedImageAsync()
	{
		return executeWithBusyAsync(async () =>
		{
			PendingImageActionContext? context = await tryGetSelectedImageContextAsync();
			if (context is null || string.IsNullOrWhiteSpace(context.ImageOid))
			{
				return;
			}

			string unique = Guid.NewGuid().ToString("N");
			_pendingImageActions[unique] = context;

			OnPageEditingEditImageApiModel model = new()
			{
				Unique = unique,
				ImageOid = context.ImageOid
			};

			object? rawResult = await callOnPageEditingAsync("onPageEditing_editImage", model);
			await handleImmediateResultAsync("editImageIntoEditor", rawResult);
		});
	}

	/// <summary>
	/// Same flow as EditSelectedImageAsync with a different host message; both replies end in
	/// handleImageUpdateResultAsync.
	/// </summary>
	private Task ShowSelectedImageInManagementAsync()
	{
		return executeWithBusyAsync(async () =>
		{
			PendingImageActionContext? context = await tryGetSelectedImageContextAsync();
			if (context is null || string.IsNullOrWhiteSpace(context.ImageOid))
			{
				return;
			}

			string unique = Guid.NewGuid().ToString("N");
			_pendingImageActions[unique] = context;

			OnPageEditingShowImageInImageManagementFormApiModel model = new()
			{
				Unique = unique,
				ImageOid = context.ImageOid
			};

			object? rawResult = await callOnPageEditingAsync("onPageEditing_showImageInImageManagementForm", model);
			await handleImmediateResultAsync("showImageInImageManagementFormIntoEditor", rawResult);
		});
	}

	/// <summary>
	/// Scans the display markup for data:image/ sources and uploads each distinct one in sequence,
	/// awaiting each request. Each unique id maps the reply back to its data URL, so the image is
	/// replaced in place.
	/// </summary>
	private Task ImportInlineImagesAsync()
	{
		return executeWithBusyAsync(async () =>
		{
			IReadOnlyList<string> inlineDataUrls = getInlineDataImageUrls(_markup);
			foreach (string dataUrl in inlineDataUrls)
			{
				string unique = Guid.NewGuid().ToString("N");
				_pendingInlineImageReplacements[unique] = dataUrl;

				OnPageEditingInsertImageApiModel model = new()
				{
					Unique = unique,
					ImageData = dataUrl,
					Source = ImageInsertSource.Blazor
				};

				object? rawResult = await callOnPageEditingAsync("onPageEditing_insertImage", model);
				await handleImmediateResultAsync("insertImageIntoEditor", rawResult);
			}
		});
	}

	/// <summary>
	/// Single-flight guard: an action requested while another runs is dropped, not queued.
	/// `_isBusy` is reset in finally even when the action throws, and the exception still reaches
	/// the caller.
	/// </summary>
	private async Task executeWithBusyAsync(Func<Task> action)
	{
		if (_isBusy || _disposed)
		{
			return;
		}

		_isBusy = true;
		try
		{
			await action();
		}
		finally
		{
			_isBusy = false;
		}
	}

	/// <summary>
	/// Looks up the host delegate on every call. When any link in that chain is missing, it logs a
	/// warning and returns null without contacting the host. NotifyNativeEditorFromHostAsync is
	/// passed as the callback the host can use to deliver a result later.
	/// </summary>
	private async Task<object?> callOnPageEditingAsync(string message, object? data)
	{
		var del = MainHost.Instance.ApplicationContext?.MainForm?.Context.Communication.OnNonVisualCommunicationWebApiCall;
		if (del == null)
		{
			string missingMessage = "No MainFormContext.OnNonVisualCommunicationWebApiCall set.";
			LogAndTraceHelper.LogWarn($"[{nameof(HtmlWysiwygEditorNativeComponent)}] {missingMessage}");
			return null;
		}
		return await del(message, normalizePayloadForHostApi(data), NotifyNativeEditorFromHostAsync);
	}

	/// <summary>
	/// Normalizes payloads sent to the host API:
	/// - Strings stay unchanged.
	/// - JObject instances stay unchanged.
	/// - Other JTokens and any other value are serialized to a JSON string.
	/// </summary>
	private static object? normalizePayloadForHostApi(object? data)
	{
		// Case order matters: JObject is itself a JToken, so it has to be matched first to pass
		// through unchanged. Example: the anonymous object { path = "img/a.png" } becomes the
		// string {"path":"img/a.png"}, and a JValue becomes its JSON text.
		switch (data)
		{
			case null:
				return null;
			case string:
			case JObject:
				return data;
			case JToken token:
				return token.ToString(Formatting.None);
			default:
				return JsonConvert.SerializeObject(data, Formatting.None);
		}
	}

	/// <summary>
	/// The host either answers at once with the final result or returns "pending": true and calls
	/// back later. Final results are passed to NotifyNativeEditorFromHostAsync under the expected
	/// method name, so immediate and delayed replies share one handler.
	/// </summary>
	private async Task handleImmediateResultAsync(string expectedMethodName, object? rawResult)
	{
		JObject? json = NorvoFenJsonHelper.GetJObject(rawResult);
		if (json is null)
		{
			return;
		}

		// A missing or null pending field counts as false, so the reply is treated as final.
		bool isPending = json["pending"]?.Value<bool?>() ?? false;
		if (isPending)
		{
			// Final data will be sent asynchronously via NotifyNativeEditorFromHostAsync.
			return;
		}

		await NotifyNativeEditorFromHostAsync(expectedMethodName, json.ToString(Formatting.None));
	}

	/// <summary>
	/// Common entry point for immediate results and for later host callbacks. Unparsable JSON and
	/// unknown method names are ignored; edit and image-management replies share one handler.
	/// </summary>
	private async Task NotifyNativeEditorFromHostAsync(string methodName, string jsonParameter)
	{
		JObject? json = NorvoFenJsonHelper.GetJObject(jsonParameter);
		if (json is null)
		{
			return;
		}

		switch (methodName)
		{
			case "insertImageIntoEditor":
				await handleInsertImageResultAsync(json);
				break;
			case "insertLinkIntoEditor":
				await handleInsertLinkResultAsync(json);
				break;
			case "editImageIntoEditor":
				await handleImageUpdateResultAsync(json);
				break;
			case "showImageInImageManagementFormIntoEditor":
				await handleImageUpdateResultAsync(json);
				break;
		}
	}

	/// <summary>
	/// Acts only when success is explicitly true and a temporary URL is present. A unique id that
	/// matches a pending inline import replaces that data URL; otherwise a new img tag is inserted
	/// at the selection.
	/// </summary>
	private async Task handleInsertImageResultAsync(JObject json)
	{
		if (!(json["success"]?.Value<bool?>() ?? false))
		{
			return;
		}

		string? unique = getUniqueFromResult(json);
		OnPageEditingInsertImageResultApiModel? result = json.GetValueNoCase("object")?.ToObject<OnPageEditingInsertImageResultApiModel>();
		string? temporaryImageUrl = result?.TemporaryImageUrl;
		if (string.IsNullOrWhiteSpace(temporaryImageUrl))
		{
			return;
		}

		// Remove both checks and consumes the mapping, so each pending data URL is replaced at
		// most once.
		if (!string.IsNullOrWhiteSpace(unique) && _pendingInlineImageReplacements.Remove(unique, out string? oldSource))
		{
			await replaceInlineImageSourceAsync(oldSource, temporaryImageUrl);
			return;
		}

		string imageTag = buildImageTag(
			temporaryImageUrl,
			result?.ImageAssetObjectIdFull,
			result?.ImageAlt,
			result?.ImageAltPermanent,
			result?.ImageTitle,
			result?.ImageTitlePermanent);
		await insertHtmlIntoEditorAsync(imageTag);
	}

	/// <summary>
	/// Ignores failed replies and replies with no change and no URL. The pending context is
	/// consumed whatever the outcome. The code first tries to update the existing img in place
	/// through JS. With no context, no URL, or no match in the DOM, it falls back to inserting a
	/// new tag.
	/// </summary>
	private async Task handleImageUpdateResultAsync(JObject json)
	{
		if (!(json["success"]?.Value<bool?>() ?? false))
		{
			return;
		}

		string? unique = getUniqueFromResult(json);
		ImageUpdateResultApiModel? result = json.GetValueNoCase("object")?.ToObject<ImageUpdateResultApiModel>();
		// If DidChange is true but the URL is empty, this check passes, yet every later step needs
		// a URL, so nothing is changed.
		if (result is null || (!result.DidChange && string.IsNullOrWhiteSpace(result.TemporaryImageUrl)))
		{
			return;
		}

		PendingImageActionContext? context = null;
		if (!string.IsNullOrWhiteSpace(unique))
		{
			_pendingImageActions.Remove(unique, out context);
		}

		if (context is not null)
		{
			if (!string.IsNullOrWhiteSpace(result.TemporaryImageUrl))
			{
				bool replaced = await tryUpdateImageByContextAsync(context, result);
				if (replaced)
				{
					await refreshMarkupFromEditorAsync();
					return;
				}
			}
		}

		if (!string.IsNullOrWhiteSpace(result.TemporaryImageUrl))
		{
			string imageTag = buildImageTag(
				result.TemporaryImageUrl,
				result.ImageAssetObjectIdFull,
				result.ImageAlt,
				result.ImageAltPermanent,
				result.ImageTitle,
				result.ImageTitlePermanent);
			await insertHtmlIntoEditorAsync(imageTag);
		}
	}

	/// <summary>
	/// Inserts a link only on success with a non-empty Url, and not when the dialog closed without
	/// one.
	/// </summary>
	private async Task handleInsertLinkResultAsync(JObject json)
	{
		if (!(json["success"]?.Value<bool?>() ?? false))
		{
			return;
		}

		OnPageEditingInsertLinkResultApiModel? result = json.GetValueNoCase("object")?.ToObject<OnPageEditingInsertLinkResultApiModel>();
		if (result is null || result.ClosedWithNoUrl || string.IsNullOrWhiteSpace(result.Url))
		{
			return;
		}

		string linkTag = buildLinkTag(result);
		await insertHtmlIntoEditorAsync(linkTag);
	}

	/// <summary>
	/// Tries the DOM first and then reads the editor's markup back. If JS is unavailable or reports
	/// no replacement, it falls back to an ordinal text Replace of every occurrence in `_markup`,
	/// which covers duplicate copies of the same data URL.
	/// </summary>
	private async Task replaceInlineImageSourceAsync(string oldSource, string newSource)
	{
		if (string.IsNullOrWhiteSpace(oldSource) || string.IsNullOrWhiteSpace(newSource))
		{
			return;
		}

		bool replacedInDom = await tryReplaceImageSourceViaJsAsync(oldSource, newSource);
		if (replacedInDom)
		{
			await refreshMarkupFromEditorAsync();
			return;
		}

		string updatedMarkup = (_markup ?? string.Empty).Replace(oldSource, newSource, StringComparison.Ordinal);
		if (string.Equals(updatedMarkup, _markup, StringComparison.Ordinal))
		{
			return;
		}

		await setMarkupAndNotifyHostAsync(updatedMarkup);
	}

	/// <summary>
	/// Fallback when JS insertion fails: the fragment is appended at the end, after
	/// Environment.NewLine when markup already exists. Example: "&lt;p&gt;a&lt;/p&gt;" becomes
	/// "&lt;p&gt;a&lt;/p&gt;" + newline + the img tag; empty markup becomes just the tag.
	/// </summary>
	private async Task insertHtmlIntoEditorAsync(string htmlFragment)
	{
		if (string.IsNullOrWhiteSpace(htmlFragment))
		{
			return;
		}

		bool inserted = await tryInsertHtmlAtSelectionAsync(htmlFragment);
		if (inserted)
		{
			await refreshMarkupFromEditorAsync();
			return;
		}

		string baseMarkup = _markup ?? string.Empty;
		string separator = string.IsNullOrWhiteSpace(baseMarkup) ? string.Empty : Environment.NewLine;
		string merged = baseMarkup + separator + htmlFragment;
		await setMarkupAndNotifyHostAsync(merged);
	}

	/// <summary>
	/// `_lastContentSentToHost` is set before ContentChanged is invoked, so if the parent passes
	/// the value straight back during the callback, OnParametersSet recognizes it as our own echo.
	/// </summary>
	private async Task setMarkupAndNotifyHostAsync(string displayMarkup)
	{
		_markup = displayMarkup;
		string storageMarkup = normalizeMarkupForStorage(displayMarkup);
		_lastContentSentToHost = storageMarkup;
		await ContentChanged.InvokeAsync(storageMarkup);
		await InvokeAsync(StateHasChanged);
	}

	/// <summary>
	/// After a JS edit the DOM is the source of truth, so it is read back and published the same
	/// way as OnMarkupChanged. A failed read leaves all state unchanged.
	/// </summary>
	private async Task refreshMarkupFromEditorAsync()
	{
		string? domMarkup = await tryGetEditorMarkupAsync();
		if (domMarkup is null)
		{
			return;
		}

		_markup = domMarkup;
		string storageMarkup = normalizeMarkupForStorage(domMarkup);
		_lastContentSentToHost = storageMarkup;
		await ContentChanged.InvokeAsync(storageMarkup);
		await InvokeAsync(StateHasChanged);
	}

	/// <summary>
	/// Every failure, including a missing module or a cancelled or failed JS call, becomes false,
	/// and the caller then takes its C# fallback.
	/// </summary>
	private async Task<bool> tryInsertHtmlAtSelectionAsync(string html)
	{
		if (_module is null)
		{
			return false;
		}

		try
		{
			return await _module.InvokeAsync<bool>("insertHtmlAtSelection", _cts.Token, EditorId, html);
		}
		catch (OperationCanceledException)
		{
			return false;
		}
		catch (JSException)
		{
			return false;
		}
	}

	/// <summary>
	/// Returns the JS result as is; false means no image was updated, and the caller then edits
	/// `_markup` textually.
	/// </summary>
	private async Task<bool> tryReplaceImageSourceViaJsAsync(string oldSource, string newSource)
	{
		if (_module is null)
		{
			return false;
		}

		try
		{
			bool success = await _module.InvokeAsync<bool>("replaceImageSource", _cts.Token, EditorId, oldSource, newSource);
			return success;
		}
		catch (OperationCanceledException)
		{
			return false;
		}
		catch (JSException)
		{
			return false;
		}
	}

	/// <summary>
	/// The OID comes from the reply if it yields one, otherwise from the selection context. Alt and
	/// title start from the macro-unwrapped permanent values and fall back to the plain ones. The
	/// same imageOid is passed both as the first lookup argument and as the last argument.
	/// </summary>
	private async Task<bool> tryUpdateImageByContextAsync(PendingImageActionContext context, ImageUpdateResultApiModel result)
	{
		if (_module is null)
		{
			return false;
		}

		try
		{
			string imageOid = ProducerStringHelper.DefaultIfEmpty(normalizeImageOid(result.ImageAssetObjectIdFull),
				normalizeImageOid(context.ImageOid)) ?? string.Empty;
			string altPreferred = ProducerStringHelper.DefaultIfEmpty(decodeMacroPlaceholder(result.ImageAltPermanent), result.ImageAlt) ?? string.Empty;
			string titlePreferred = ProducerStringHelper.DefaultIfEmpty(decodeMacroPlaceholder(result.ImageTitlePermanent), result.ImageTitle) ?? string.Empty;

			bool success = await _module.InvokeAsync<bool>(
				"updateImageByOidOrSource",
				_cts.Token,
				EditorId,
				imageOid,
				context.SourceUrl ?? string.Empty,
				result.TemporaryImageUrl ?? string.Empty,
				altPreferred,
				titlePreferred,
				imageOid);
			return success;
		}
		catch (OperationCanceledException)
		{
			return false;
		}
		catch (JSException)
		{
			return false;
		}
	}

	/// <summary>
	/// Null signals "no DOM markup available", whether the module is missing or the call failed;
	/// callers then keep using `_markup`.
	/// </summary>
	private async Task<string?> tryGetEditorMarkupAsync()
	{
		if (_module is null)
		{
			return null;
		}

		try
		{
			string? html = await _module.InvokeAsync<string?>("getEditorHtml", _cts.Token, EditorId);
			return html;
		}
		catch (OperationCanceledException)
		{
			return null;
		}
		catch (JSException)
		{
			return null;
		}
	}

	/// <summary>
	/// Needs a src value, or it returns null. The OID is taken from the imageOid entry first; only
	/// when that does not normalize does it try to derive one from src, which may mean a host round
	/// trip.
	/// </summary>
	private async Task<PendingImageActionContext?> tryGetSelectedImageContextAsync()
	{
		if (_module is null)
		{
			return null;
		}

		try
		{
			Dictionary<string, string>? info = await _module.InvokeAsync<Dictionary<string, string>?>("getSelectedImageInformation", _cts.Token, EditorId);
			if (info is null)
			{
				return null;
			}

			string? sourceUrl = getDictionaryValueNoCase(info, "src");
			if (string.IsNullOrWhiteSpace(sourceUrl))
			{
				return null;
			}

			string? imageOid = normalizeImageOid(getDictionaryValueNoCase(info, "imageOid"));
			if (string.IsNullOrWhiteSpace(imageOid))
			{
				imageOid = normalizeImageOid(await tryGetImageOidForImageSourceAsync(sourceUrl));
			}

			return new PendingImageActionContext
			{
				SourceUrl = sourceUrl,
				ImageOid = imageOid
			};
		}
		catch (OperationCanceledException)
		{
			return null;
		}
		catch (JSException)
		{
			return null;
		}
	}

	/// <summary>
	/// Example: "images/a%20b.png?v=3" contains a '/', so it is not an OID, and it becomes the path
	/// "images/a b.png" for getImageOidForPath.
	/// </summary>
	private async Task<string?> tryGetImageOidForImageSourceAsync(string sourceUrl)
	{
		// Fast-path: if the image src is already a normalized NorvoFen image OID
		// (oid://image/...), return it directly without path lookup.
		string? normalizedOid = normalizeImageOid(sourceUrl);
		if (!string.IsNullOrWhiteSpace(normalizedOid))
		{
			return normalizedOid;
		}

		string? path = extractPathFromRoot(sourceUrl);
		if (string.IsNullOrWhiteSpace(path))
		{
			// Without a path the source cannot be resolved to a project image OID.
			return null;
		}

		object? rawResult = await callOnPageEditingAsync("getImageOidForPath", new { path });
		string? oid = Zeta.VoyagerLibrary.Core.Common.ConvertHelper.ToString(rawResult);
		return normalizeImageOid(oid);
	}

	/// <summary>
	/// Converts every image in the stored markup (stored as <c>oid://image/...</c>)
	/// to a displayable URL before the editor shows it. Calls
	/// <c>onPageEditing_getImageForImageOid</c> for each image to obtain the
	/// current <c>TemporaryImageUrl</c>; keeps the existing <c>src</c> when the
	/// image cannot be resolved.
	/// </summary>
	private async Task<string> normalizeMarkupForDisplayAsync(string storageMarkup)
	{
		if (string.IsNullOrWhiteSpace(storageMarkup))
		{
			return storageMarkup;
		}

		HtmlDocument doc = new();
		// Wrapping the fragment in a div with a fixed id gives markup with several top-level nodes
		// one parent, so InnerHtml returns exactly the fragment afterwards.
		doc.LoadHtml("<div id='__zpnativewrapper'>" + storageMarkup + "</div>");
		HtmlNode? wrapper = doc.GetElementbyId("__zpnativewrapper");
		if (wrapper is null)
		{
			return storageMarkup;
		}

		HtmlNodeCollection? images = wrapper.SelectNodes(".//img[@src]");
		if (images is null || images.Count <= 0)
		{
			return storageMarkup;
		}

		// One host call per image, in sequence. Images without an OID, without a usable reply, or
		// without a URL keep their existing attributes.
		foreach (HtmlNode image in images)
		{
			string? currentSource = image.GetAttributeValue("src", string.Empty);
			// getImageOidFromNode takes data-image-oid, then data-stroid, then the src value as
			// the candidate, and normalizes the result.
			string? imageOid = normalizeImageOid(getImageOidFromNode(image, currentSource));
			if (string.IsNullOrWhiteSpace(imageOid))
			{
				continue;
			}

			object? rawResult = await callOnPageEditingAsync(
				"onPageEditing_getImageForImageOid",
				new { ImageOid = imageOid });

			JObject? json = NorvoFenJsonHelper.GetJObject(rawResult);
			if (json is null)
			{
				continue;
			}

			string? temporaryImageUrl = json.GetValueNoCase("TemporaryImageUrl")?.GetString();
			if (!string.IsNullOrWhiteSpace(temporaryImageUrl))
			{
				// Preserve the OID on the element so editor read-back and
				// image-management flows can still resolve the correct image later.
				image.SetAttributeValue("data-image-oid", imageOid);
				image.SetAttributeValue("src", temporaryImageUrl);
			}
		}

		return wrapper.InnerHtml;
	}

	/// <summary>
	/// Reverse operation: takes the editor display markup (with
	/// <c>TemporaryImageUrl</c>) and converts each image tag back to its
	/// <c>oid://image/...</c> representation for storage in the project.
	/// </summary>
	private static string normalizeMarkupForStorage(string displayMarkup)
	{
		if (string.IsNullOrWhiteSpace(displayMarkup))
		{
			return displayMarkup;
		}

		HtmlDocument doc = new();
		doc.LoadHtml("<div id='__zpnativewrapper'>" + displayMarkup + "</div>");

		HtmlNode? wrapper = doc.GetElementbyId("__zpnativewrapper");
		if (wrapper is null)
		{
			return displayMarkup;
		}

		HtmlNodeCollection? images = wrapper.SelectNodes(".//img[@src]");
		if (images is not null)
		{
			foreach (HtmlNode image in images)
			{
				string? src = image.GetAttributeValue("src", string.Empty);
				string? imageOid = normalizeImageOid(getImageOidFromNode(image, src));
				if (string.IsNullOrWhiteSpace(imageOid))
				{
					continue;
				}

				image.SetAttributeValue("src", imageOid);
				// Once src carries the OID, the helper attributes are redundant and are dropped
				// from stored markup.
				image.Attributes.Remove("data-image-oid");
				image.Attributes.Remove("data-stroid");
			}
		}

		return wrapper.InnerHtml;
	}

	/// <summary>
	/// Returns an empty string when the URL is empty, and insertHtmlIntoEditorAsync ignores that.
	/// Each attribute value is HTML-encoded, and loading="lazy" is always added.
	/// </summary>
	private static string buildImageTag(
		string? temporaryImageUrl,
		string? imageOid,
		string? imageAlt,
		string? imageAltPermanent,
		string? imageTitle,
		string? imageTitlePermanent)
	{
		string? encodedUrl = htmlEncode(temporaryImageUrl);
		if (string.IsNullOrWhiteSpace(encodedUrl))
		{
			return string.Empty;
		}

		StringBuilder builder = new();
		builder.Append($"<img src=\"{encodedUrl}\"");

		string? normalizedOid = normalizeImageOid(imageOid);
		if (!string.IsNullOrWhiteSpace(normalizedOid))
		{
			builder.Append($" data-image-oid=\"{htmlEncode(normalizedOid)}\"");
		}

		// The permanent value is macro-unwrapped and takes precedence, with the plain value as the
		// fallback; the title below follows the same rule.
		string? alt = ProducerStringHelper.DefaultIfEmpty(decodeMacroPlaceholder(imageAltPermanent), imageAlt);
		if (!string.IsNullOrWhiteSpace(alt))
		{
			builder.Append($" alt=\"{htmlEncode(alt)}\"");
		}

		string? title = ProducerStringHelper.DefaultIfEmpty(decodeMacroPlaceholder(imageTitlePermanent), imageTitle);
		if (!string.IsNullOrWhiteSpace(title))
		{
			builder.Append($" title=\"{htmlEncode(title)}\"");
		}

		builder.Append(" loading=\"lazy\" />");
		return builder.ToString();
	}

	/// <summary>
	/// The display text is VisualName, or the URL when VisualName is empty. Example: NoFollow with
	/// NewWindow and no Target gives target="_blank" rel="nofollow noopener noreferrer".
	/// </summary>
	private static string buildLinkTag(OnPageEditingInsertLinkResultApiModel result)
	{
		string? url = result.Url;
		if (string.IsNullOrWhiteSpace(url))
		{
			return string.Empty;
		}

		string displayText = ProducerStringHelper.DefaultIfEmpty(result.VisualName, url) ?? url;

		StringBuilder builder = new();
		builder.Append($"<a href=\"{htmlEncode(url)}\"");

		string? target = result.Target;
		// An explicit Target wins over NewWindow; "_blank" is used only when no target was given.
		if (string.IsNullOrWhiteSpace(target) && result.NewWindow)
		{
			target = "_blank";
		}

		if (!string.IsNullOrWhiteSpace(target))
		{
			builder.Append($" target=\"{htmlEncode(target)}\"");
		}

		List<string> rel = new();
		if (result.NoFollow)
		{
			rel.Add("nofollow");
		}
		if (string.Equals(target, "_blank", StringComparison.OrdinalIgnoreCase))
		{
			rel.Add("noopener");
			rel.Add("noreferrer");
		}

		if (rel.Count > 0)
		{
			// Distinct guards against duplicate rel tokens, ignoring case.
			builder.Append($" rel=\"{string.Join(" ", rel.Distinct(StringComparer.OrdinalIgnoreCase))}\"");
		}

		if (!string.IsNullOrWhiteSpace(result.AdditionalHtmlAttributes))
		{
			builder.Append(' ');
			builder.Append(result.AdditionalHtmlAttributes.Trim());
		}

		builder.Append('>');
		builder.Append(htmlEncode(displayText));
		builder.Append("</a>");
		return builder.ToString();
	}

	/// <summary>
	/// Parses the whole markup without a wrapper, since only src values are needed. Only sources
	/// that start with data:image/ (any case) count, and duplicates are removed by ordinal
	/// comparison, so an image embedded twice is uploaded once and both copies are then replaced.
	/// </summary>
	private static IReadOnlyList<string> getInlineDataImageUrls(string? markup)
	{
		if (string.IsNullOrWhiteSpace(markup))
		{
			return Array.Empty<string>();
		}

		HtmlDocument doc = new();
		doc.LoadHtml(markup);
		HtmlNodeCollection? imageNodes = doc.DocumentNode.SelectNodes("//img[@src]");
		if (imageNodes is null || imageNodes.Count <= 0)
		{
			return Array.Empty<string>();
		}

		return imageNodes
			.Select(n => n.GetAttributeValue("src", string.Empty))
			.Where(s => s.StartsWith("data:image/", StringComparison.OrdinalIgnoreCase))
			.Distinct(StringComparer.Ordinal)
			.ToList();
	}

	private static string? getUniqueFromResult(JObject json)
	{
		// The unique field is looked up without regard to case, matching how the reply's object
		// field is read.
		JToken? uniqueToken = json.GetValueNoCase("unique");
		return uniqueToken?.GetString();
	}

	private static string? getImageOidFromNode(HtmlNode imageNode, string? fallbackSource = null)
	{
		string? oidCandidate = ProducerStringHelper.DefaultIfEmpty(
			ProducerStringHelper.DefaultIfEmpty(
				imageNode.GetAttributeValue("data-image-oid", null),
				imageNode.GetAttributeValue("data-stroid", null)),
			fallbackSource);

		return normalizeImageOid(oidCandidate);
	}

	/// <summary>
	/// Normalizes stored OID values so NorvoFen always sees the expected project image
	/// protocol, regardless of whether an older or compatibility format was stored.
	/// </summary>
	private static string? normalizeImageOid(string? value)
	{
		if (string.IsNullOrWhiteSpace(value))
		{
			return null;
		}

		string trimmed = value.Trim();
		// The prefix is matched regardless of case, but the returned value keeps the input's
		// casing.
		if (trimmed.StartsWith("oid://", StringComparison.OrdinalIgnoreCase))
		{
			string idPart = trimmed["oid://".Length..].TrimStart('/');
			if (!idPart.Contains('/'))
			{
				return "oid://image/" + idPart;
			}

			return trimmed;
		}

		if (trimmed.StartsWith("oid:", StringComparison.OrdinalIgnoreCase))
		{
			string idPart = trimmed["oid:".Length..].TrimStart('/');
			if (!idPart.Contains('/'))
			{
				return "oid://image/" + idPart;
			}

			return "oid://" + idPart;
		}

		// Guard against accidentally treating normal links/paths as OIDs.
		if (trimmed.Contains("//", StringComparison.Ordinal) ||
			trimmed.Contains('/') ||
			trimmed.Contains('\\') ||
			trimmed.Contains('?') ||
			trimmed.Contains('#') ||
			trimmed.Contains(':') ||
			trimmed.Contains('='))
		{
			return null;
		}

		return "oid://image/" + trimmed;
	}

	/// <summary>
	/// Derives an image path from an <c>&lt;img src="..."&gt;</c> value.
	/// Returns <see langword="null"/> for data URLs, <c>oid://</c> values
	/// and empty paths.
	/// </summary>
	private static string? extractPathFromRoot(string sourceUrl)
	{
		if (string.IsNullOrWhiteSpace(sourceUrl))
		{
			return null;
		}

		string trimmed = sourceUrl.Trim();
		if (trimmed.StartsWith("data:", StringComparison.OrdinalIgnoreCase) ||
			trimmed.StartsWith("oid://", StringComparison.OrdinalIgnoreCase))
		{
			return null;
		}

		// Absolute URIs keep only their path, which drops scheme, host and query. For anything
		// else the text is cut at the first '?'.
		if (Uri.TryCreate(trimmed, UriKind.Absolute, out Uri? uri))
		{
			trimmed = uri.AbsolutePath;
		}
		else
		{
			int queryIndex = trimmed.IndexOf('?');
			if (queryIndex >= 0)
			{
				trimmed = trimmed[..queryIndex];
			}
		}

		// Example: "images/a%20b.png" decodes to "images/a b.png"; leading slashes are then
		// removed, and an empty result becomes null.
		trimmed = WebUtility.UrlDecode(trimmed)?.Trim() ?? string.Empty;
		trimmed = trimmed.TrimStart('/');
		return string.IsNullOrWhiteSpace(trimmed) ? null : trimmed;
	}

	private static string? decodeMacroPlaceholder(string? value)
	{
		// Example: "[$=Alt text$]" yields "Alt text". "[$=$]" is only 5 characters long, not more
		// than 5, so it comes back trimmed but unchanged; whitespace or null yields null.
		if (string.IsNullOrWhiteSpace(value))
		{
			return null;
		}

		string trimmed = value.Trim();
		const string start = "[$=";
		const string end = "$]";
		if (trimmed.StartsWith(start, StringComparison.Ordinal) &&
			trimmed.EndsWith(end, StringComparison.Ordinal) &&
			trimmed.Length > start.Length + end.Length)
		{
			return trimmed[start.Length..^end.Length];
		}

		return trimmed;
	}

	private static string? getDictionaryValueNoCase(IReadOnlyDictionary<string, string> dictionary, string key)
	{
		// An exact lookup runs first. The case-insensitive scan then covers whatever key casing
		// the JS side returned and takes the first match in enumeration order.
		if (dictionary.TryGetValue(key, out string? value))
		{
			return value;
		}

		KeyValuePair<string, string> pair = dictionary.FirstOrDefault(kvp => kvp.Key.Equals(key, StringComparison.InvariantCultureIgnoreCase));
		// A default KeyValuePair has a null key, which tells "not found" apart from a real match.
		if (pair.Key is not null)
		{
			return pair.Value;
		}

		return null;
	}

	private static string? htmlEncode(string? value)
	{
		// Null becomes an empty string, so callers always get a non-null encoded string.
		return WebUtility.HtmlEncode(value ?? string.Empty);
	}


	/// <summary>
	/// Idempotent. `_disposed` is set first, so executeWithBusyAsync, OpenSourceEditorAsync and
	/// OnAfterRenderAsync return early from then on. The token is cancelled before cleanup, which
	/// is why unregisterEditor is called without it. A disconnected circuit is swallowed. Nulling
	/// `_module` makes the try* helpers return their failure values.
	/// </summary>
	public async ValueTask DisposeAsync()
	{
		if (_disposed)
		{
			return;
		}

		_disposed = true;
		await _cts.CancelAsync();
		try
		{
			if (_module is not null)
			{
				await _module.InvokeVoidAsync("unregisterEditor", EditorId);
				await _module.DisposeAsync();
			}
		}
		catch (JSException)
		{
		}
		catch (JSDisconnectedException)
		{
		}
		finally
		{
			_module = null;
			_cts.Dispose();
		}
	}

	/// <summary>
	/// Snapshot of the selected image taken when the request is sent, used to find the same img
	/// element once the reply arrives.
	/// </summary>
	private sealed class PendingImageActionContext
	{
		public string? SourceUrl { get; init; }

		public string? ImageOid { get; init; }
	}

	/// <summary>
	/// Deserialized from the object field of edit and image-management replies; DidChange and
	/// TemporaryImageUrl decide whether anything is updated or inserted.
	/// </summary>
	private sealed class ImageUpdateResultApiModel
	{
		public bool DidChange { get; set; }

		public string? ImageAssetObjectIdFull { get; set; }

		public string? TemporaryImageUrl { get; set; }

		public string? ImageTitle { get; set; }

		public string? ImageTitlePermanent { get; set; }

		public string? ImageAlt { get; set; }

		public string? ImageAltPermanent { get; set; }
	}
}
