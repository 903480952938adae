/*
 * Hosts the layout designer in a full-viewport popup inside a Blazored modal and builds its UI in
 * BuildRenderTree. Layout, variant, category and field state lives in a
 * LayoutDesignerWorkspaceSession. Messages to and from the preview iframe pass through an inline
 * JavaScript bridge. After the first render the component registers a DotNetObjectReference with
 * that bridge, then creates and initialises the session, showing a loading panel until this ends.
 * Field edits and variant actions run through ExecuteAsync, which turns exceptions into errorText
 * and keeps a valid category selected. Closing ends in HidePopupOK or HidePopupCancel, which close
 * the modal with a result.
 */
#nullable enable
using System.Collections;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using Blazored.Modal.Services;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.Display.Editors;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.FontFamilySelect.Modal;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.MessageBoxes;
using NorvoFen.Main.UI.Shared;
using NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;
using ZetaShortPaths;
using WebMouseEventArgs = Microsoft.AspNetCore.Components.Web.MouseEventArgs;
using ConvertHelper = Zeta.VoyagerLibrary.Core.Common.ConvertHelper;

namespace NorvoFen.Main.Layout.LayoutDesigner.UI.Workspace;

/// <summary>
/// DisposeAsync is asynchronous so that it can await the cancel path and the JavaScript unregister
/// call when the component leaves the render tree.
/// </summary>
public sealed class LayoutDesignerWorkspaceComponent : RalvenorComponentBase, IAsyncDisposable
{
	/// <summary>
	/// Passed whole to the session constructor; the component itself reads only
	/// HideOpeningFeedbackAsync and InitialCategory from it.
	/// </summary>
	[Parameter] public LayoutDesignerWorkspaceComponentParameters InputParameters { get; set; } = default!;
	
	/// <summary>
	/// The hosting modal; HidePopupOK closes it with ModalResult.Ok and HidePopupCancel with
	/// ModalResult.Cancel, which is how the opener receives the outcome.
	/// </summary>
	[CascadingParameter] private Blazored.Modal.BlazoredModalInstance BlazoredModal { get; set; } = default!;

	/// <summary>
	/// Null until InitializeAsync succeeds, and reset to null when initialisation throws; the
	/// render and event methods check for null or use it with ! only where a workspace was already
	/// shown.
	/// </summary>
	private LayoutDesignerWorkspaceSession? session;

	private bool initialized;
	/// <summary>
	/// Starts as true so that the first render, which happens before OnAfterRenderAsync creates the
	/// session, shows the loading panel and not the "could not open" error block.
	/// </summary>
	private bool isInitializing = true;
	/// <summary>
	/// Set before the lookup in TryApplyInitialCategory, so InitialCategory is tried at most once,
	/// even when no category matches it.
	/// </summary>
	private bool didApplyInitialCategory;
	/// <summary>
	/// Mirrors the filter input and the session's Filter; NotifyPreviewFilterChangedAsync also
	/// sends it to the preview.
	/// </summary>
	private string filterText = string.Empty;
	/// <summary>
	/// Holds the message of the last caught exception; every action clears it first, and
	/// RenderPreview shows it ahead of the session's own PreviewError.
	/// </summary>
	private string? errorText;
	private bool layoutSelectionExpanded;
	/// <summary>
	/// Kept as a name rather than a view-model reference, and compared case-insensitively;
	/// EnsureSelectedCategory keeps it either null, when there are no categories, or naming one
	/// that exists.
	/// </summary>
	private string? selectedCategoryName;
	/// <summary>
	/// The variant popup is rendered only while a mode is set; CloseVariantDialog clears the mode
	/// and so removes the popup.
	/// </summary>
	private bool VariantDialogVisible => variantDialogMode.HasValue;
	/// <summary>
	/// One shared empty list, returned by GetListSelectOptions when there is nothing to offer,
	/// instead of allocating an empty list on each render.
	/// </summary>
	private static readonly IReadOnlyList<ZpSelectOption> EmptySelectOptions = Array.Empty<ZpSelectOption>();
	private VariantDialogMode? variantDialogMode;
	private string variantDialogName = string.Empty;
	private string variantDialogColor = "#ffffff";
	/// <summary>
	/// Guards ConfirmVariantDialog against a second click and disables the dialog's inputs and
	/// buttons while the variant operation runs.
	/// </summary>
	private bool isVariantDialogConfirming;

	/// <summary>
	/// Save-as and Copy need both a current layout and a current variant; Rename and Delete also
	/// require the session's CanEditCurrentVariant.
	/// </summary>
	private bool CanUseVariantActions => session?.CurrentLayout != null && session.CurrentVariant != null;
	private bool CanEditCurrentVariant => session?.CanEditCurrentVariant == true;
	
	/// <summary>
	/// Set once a final modal result has been produced; OnPopupClosing, OnPopupClosed and
	/// DisposeAsync use it to skip their own cancel handling.
	/// </summary>
	private bool didOkOrCancel = false;
	/// <summary>
	/// Set when a close has begun; it blocks re-entry into the close methods and switches the body
	/// to the "closing" loading panel.
	/// </summary>
	private bool _isClosing = false;
	/// <summary>
	/// True while the save/discard/continue question is shown, so a second close request during
	/// that time is cancelled and not asked again.
	/// </summary>
	private bool _isCloseConfirmationOpen = false;
	
	/// <summary>
	/// Falls back to the first category when selectedCategoryName matches none, so the editor pane
	/// shows fields whenever any category exists.
	/// </summary>
	private LayoutDesignerCategoryViewModel? SelectedCategory =>
		session?.Categories.FirstOrDefault(c => c.Name.EqualsNoCase(selectedCategoryName))
		?? session?.Categories.FirstOrDefault();

	/// <summary>
	/// Handed to the JavaScript bridge so that it can call the two JSInvokable methods; it is
	/// disposed in DisposeAsync after the bridge is unregistered.
	/// </summary>
	private DotNetObjectReference<LayoutDesignerWorkspaceComponent>? _objRef;
	/// <summary>
	/// Per-field text typed into number inputs but not yet committed, keyed by the field's
	/// UniqueID.
	/// </summary>
	private readonly Dictionary<string, string?> pendingNumberValues = new(StringComparer.Ordinal);
	/// <summary>
	/// The field's DisplayValue at the time its pending text was last synced; a different current
	/// DisplayValue means the value changed elsewhere, so the pending text is replaced.
	/// </summary>
	private readonly Dictionary<string, string?> pendingNumberValueSourceValues = new(StringComparer.Ordinal);
	/// <summary>
	/// Part of every field wrapper's render key; ExecuteAsync increments it after an error, so
	/// every field editor is rebuilt from the session's values.
	/// </summary>
	private long editorRefreshKey;

	/// <summary>
	/// Attribute added to each element this component renders. The same literal also appears inside
	/// the markup strings and the script tag below, so all occurrences have to be changed together.
	/// </summary>
	private const string CssScope = "b-qclaqqlvu2";

	/// <summary>
	/// Bridge keeping one state object on window (created with ??= so a rerun reuses it). Its
	/// message handler accepts only events from the preview iframe's window. "requestHost..."
	/// messages go to JsRequestReceivedFromLayoutDesignerWorkspace; the result, or null and an
	/// error text, is posted back with the sender's requestId. When no .NET helper is registered,
	/// the reply is null at once. "notifyHost..." messages are stored with a timestamp and
	/// forwarded to JsMessageReceivedFromLayoutDesignerWorkspace. Non-string data is sent as JSON
	/// text. Registering removes an earlier listener first, so only one listener is active.
	/// </summary>
	private const string BridgeScript = """
		<script b-qclaqqlvu2>
			(() => {
				const state = window.norvoFenLayoutDesignerWorkspaceInterop ??= {
					didRegisterMessageEventHandler: false,
					dotNetHelper: null,
					messageEventHandler: null
				};

				window.zpLayoutDesignerWorkspaceLastPreviewMessage = null;

				const getPreviewFrame = function() {
					return document.querySelector("#LayoutDesignerWorkspaceComponent iframe.zp-layout-designer-frame");
				};

				const getPreviewFrameOrigin = function(iframe) {
					try {
						const origin = new URL(iframe.src, window.location.href).origin;
						return origin && origin !== "null" ? origin : "*";
					} catch {
						return "*";
					}
				};

				const getReplyOrigin = function(event) {
					return event.origin && event.origin !== "null" ? event.origin : "*";
				};

				state.messageEventHandler ??= function(event) {
					const previewWindow = getPreviewFrame()?.contentWindow;
					if (!event || !previewWindow || event.source !== previewWindow) {
						return;
					}

					if (event?.data?.action === "requestHostFromLayoutDesignerPreview") {
						const replyOrigin = getReplyOrigin(event);
						const requestId = event.data.requestId || null;
						const message = event.data.message || null;
						const data = typeof event.data.data === "string"
							? event.data.data
							: JSON.stringify(event.data.data);

						const request = state.dotNetHelper?.invokeMethodAsync(
							"JsRequestReceivedFromLayoutDesignerWorkspace",
							message,
							data
						);
						if (!request) {
							event.source?.postMessage(
								{
									action: "responseHostFromLayoutDesignerPreview",
									requestId: requestId,
									data: null
								},
								replyOrigin);
							return;
						}

						request.then(result => {
							event.source?.postMessage(
								{
									action: "responseHostFromLayoutDesignerPreview",
									requestId: requestId,
									data: result || null
								},
								replyOrigin);
						}).catch(error => {
							event.source?.postMessage(
								{
									action: "responseHostFromLayoutDesignerPreview",
									requestId: requestId,
									data: null,
									error: error?.message || String(error || "")
								},
								replyOrigin);
						});

						return;
					}

					if (event?.data?.action === "notifyHostFromLayoutDesignerPreview") {
						const message = event.data.message;
						const data = typeof event.data.data === "string"
							? event.data.data
							: JSON.stringify(event.data.data);

						window.zpLayoutDesignerWorkspaceLastPreviewMessage = {
							message: message || null,
							data: data || null,
							at: Date.now()
						};

						state.dotNetHelper?.invokeMethodAsync(
							"JsMessageReceivedFromLayoutDesignerWorkspace",
							message,
							data
						);
					}
				}

				window.registerLayoutDesignerWorkspaceBridge = function(dotNetHelper) {
					if (state.didRegisterMessageEventHandler) {
						window.removeEventListener("message", state.messageEventHandler);
						state.didRegisterMessageEventHandler = false;
					}

					state.dotNetHelper = dotNetHelper;
					window.addEventListener("message", state.messageEventHandler);
					state.didRegisterMessageEventHandler = true;
				}

				window.unregisterLayoutDesignerWorkspaceBridge = function() {
					if (state.didRegisterMessageEventHandler) {
						window.removeEventListener("message", state.messageEventHandler);
						state.didRegisterMessageEventHandler = false;
					}

					state.dotNetHelper = null;
				}

				window.postMessageToLayoutDesignerPreview = function(message, data) {
					const iframe = getPreviewFrame();
					if (!iframe?.contentWindow) {
						return;
					}

					iframe.contentWindow.postMessage(
						{
							action: "notifyLayoutDesignerPreviewFromHost",
							message: message,
							data: data
						},
						getPreviewFrameOrigin(iframe));
				}
			})();
		</script>

		""";

	/// <summary>
	/// Title for the variant popup; the empty default covers a null mode, when the popup is not
	/// rendered.
	/// </summary>
	private string VariantDialogTitle =>
		variantDialogMode switch
		{
			VariantDialogMode.SaveAs => "Variante speichern",
			VariantDialogMode.Copy => "Variante kopieren",
			VariantDialogMode.Rename => "Variante umbenennen",
			_ => string.Empty
		};

	/// <summary>
	/// Text of the confirm button, chosen by the same mode as the title.
	/// </summary>
	private string VariantDialogConfirmText =>
		variantDialogMode switch
		{
			VariantDialogMode.SaveAs => "Speichern",
			VariantDialogMode.Copy => "Kopieren",
			VariantDialogMode.Rename => "Umbenennen",
			_ => "OK"
		};

	/// <summary>
	/// Picks the session call in ConfirmVariantDialog and the prefilled name in OpenVariantDialog.
	/// </summary>
	private enum VariantDialogMode
	{
		SaveAs,
		Copy,
		Rename,
	}

	/// <summary>
	/// Performs one-time setup after the first render, because JavaScript interop calls are only
	/// possible once the component has rendered.
	/// </summary>
	protected override async Task OnAfterRenderAsync(bool firstRender)
	{
		await base.OnAfterRenderAsync(firstRender);

		// The initialized flag stops a second setup if another first-render notification ever
		// arrives for the same instance.
		if (!firstRender || initialized)
		{
			return;
		}

		initialized = true;

		_objRef = DotNetObjectReference.Create(this);
		// Registers this component with the bridge defined by BridgeScript; from this point,
		// preview messages can reach the JSInvokable methods.
		await JSRuntime.InvokeVoidAsync("registerLayoutDesignerWorkspaceBridge", _objRef);

		// Yields control so that queued rendering and other work can run before the opening
		// feedback is hidden.
		await Task.Yield();

		// Optional callback from the opener; it is awaited before the session is created, so its
		// feedback is hidden while the loading panel is still shown.
		if (InputParameters.HideOpeningFeedbackAsync != null)
		{
			await InputParameters.HideOpeningFeedbackAsync();
		}

		await Task.Yield();
		// Session creation comes last, after the bridge is registered, so messages the preview
		// sends once it loads already have a receiver.
		await InitializeWorkspaceAsync();
	}

	/// <summary>
	/// Builds a new session and makes it current only after InitializeAsync succeeds. On failure it
	/// unsubscribes and disposes whichever session exists, leaves session null, and stores the
	/// message for the error block.
	/// </summary>
	private async Task InitializeWorkspaceAsync()
	{
		errorText = null;
		isInitializing = true;

		LayoutDesignerWorkspaceSession? newSession = null;
		try
		{
			newSession = new LayoutDesignerWorkspaceSession(InputParameters);

			// Subscribed before InitializeAsync, so state changes raised during initialisation
			// already re-render the component.
			newSession.StateChanged += OnSessionStateChanged;

			await newSession.InitializeAsync();
			session = newSession;
			// Once the session is stored in the field, the local is cleared, so the catch block
			// does not dispose the session a second time through it.
			newSession = null;

			// Copies the session's starting filter and layout-list expansion into the component's
			// own UI state.
			filterText = session.Filter ?? string.Empty;
			layoutSelectionExpanded = session.InitiallyExpandLayoutSelection;

			// Only a successfully applied InitialCategory is reported to the preview; otherwise
			// the first category is chosen silently.
			if (TryApplyInitialCategory())
			{
				await NotifyPreviewCategorySelectionAsync();
			}
			else
			{
				EnsureSelectedCategory();
			}
		}
		catch (Exception e)
		{
			// This branch is reached when the constructor or InitializeAsync throws; newSession
			// then still holds the half-built session.
			if (newSession != null)
			{
				newSession.StateChanged -= OnSessionStateChanged;
			}

			newSession?.Dispose();

			// Also tears down a session that was already stored, for example when a later step in
			// the try block threw.
			if (session != null)
			{
				session.StateChanged -= OnSessionStateChanged;
			}

			session?.Dispose();
			session = null;
			errorText = e.Message;
			NorvoFen.CommonInterfaces.LogAndTraceHelper.LogError(e);
		}
		finally
		{
			// Runs in every case, so the body switches from the loading panel to either the
			// workspace or the error block.
			isInitializing = false;
			await InvokeAsync(StateHasChanged);
		}
	}

	/// <summary>
	/// Handler for the session's StateChanged event. InvokeAsync runs the update on the component's
	/// dispatcher whichever thread raises the event; the category is re-checked because the
	/// category list may have changed.
	/// </summary>
	private Task OnSessionStateChanged()
	{
		return InvokeAsync(() =>
		{
			EnsureSelectedCategory();
			StateHasChanged();
		});
	}

	/// <summary>
	/// Like the other field and selection handlers below, this routes the session call through
	/// ExecuteAsync, which reports failures in errorText and re-renders afterwards.
	/// </summary>
	private async Task SelectLayout(LayoutDesignerLayoutViewModel layout)
	{
		await ExecuteAsync(async () => await session!.SelectLayoutAsync(layout.FolderName));
	}

	private async Task SelectVariant(LayoutDesignerVariantViewModel variant)
	{
		await ExecuteAsync(async () => await session!.SelectVariantAsync(variant.FolderName));
	}

	private void ToggleLayoutSelection()
	{
		layoutSelectionExpanded = !layoutSelectionExpanded;
	}

	/// <summary>
	/// Switches whether old layouts are listed, then re-renders so the layout list and the button
	/// caption update.
	/// </summary>
	private async Task ToggleOldLayouts()
	{
		session?.ToggleOldLayouts();
		await InvokeAsync(StateHasChanged);
	}

	/// <summary>
	/// Does not use ExecuteAsync; it only changes the selection and tells the preview which element
	/// selector to highlight.
	/// </summary>
	private async Task SelectCategory(LayoutDesignerCategoryViewModel category)
	{
		errorText = null;
		selectedCategoryName = category.Name;
		await NotifyPreviewCategorySelectionAsync();
	}

	/// <summary>
	/// Runs on every keystroke (oninput). The session is refiltered before EnsureSelectedCategory
	/// runs, so a selection that the new filter hides falls back to the first remaining category;
	/// the preview is then told the new filter.
	/// </summary>
	private async Task SetFilter(ChangeEventArgs args)
	{
		errorText = null;
		filterText = ConvertHelper.ToString(args.Value);
		if (session != null)
		{
			session.Filter = filterText;
			session.RefreshCategories();
			EnsureSelectedCategory();
		}

		await NotifyPreviewFilterChangedAsync();
		await InvokeAsync(StateHasChanged);
	}

	/// <summary>
	/// Same sequence as SetFilter with an empty filter, so every category is shown again and the
	/// preview receives an empty filter string.
	/// </summary>
	private async Task ClearFilter()
	{
		errorText = null;
		filterText = string.Empty;
		if (session != null)
		{
			session.Filter = filterText;
			session.RefreshCategories();
			EnsureSelectedCategory();
		}

		await NotifyPreviewFilterChangedAsync();
		await InvokeAsync(StateHasChanged);
	}

	/// <summary>
	/// Used for plain text and asset inputs; it fires on change, meaning when the input loses focus
	/// after an edit, and passes the text to the session as entered.
	/// </summary>
	private async Task SetTextValue(LayoutDesignerFieldViewModel field, ChangeEventArgs args)
	{
		await ExecuteAsync(async () => await session!.SetValueAsync(field, ConvertHelper.ToString(args.Value)));
	}

	/// <summary>
	/// Supplies the number input's value from the pending buffer, syncing it first. For example,
	/// with DisplayValue "10" and nothing typed it returns "10"; after the user types "12" it
	/// returns "12" until that is committed or the field's value changes.
	/// </summary>
	private string GetPendingNumberValue(LayoutDesignerFieldViewModel field)
	{
		EnsurePendingNumberValue(field);
		return pendingNumberValues.GetValueOrDefault(field.UniqueID) ?? string.Empty;
	}

	/// <summary>
	/// Stores the typed text only; nothing reaches the session until blur or Enter calls
	/// CommitPendingNumberValue.
	/// </summary>
	private void SetPendingNumberValue(LayoutDesignerFieldViewModel field, ChangeEventArgs args)
	{
		pendingNumberValues[field.UniqueID] = args.Value?.ToString();
	}

	/// <summary>
	/// Sends the pending text to the session only when it differs from DisplayValue. For example,
	/// pending "12" against DisplayValue "10" calls SetValueAsync with "12", while pending "10"
	/// does nothing.
	/// </summary>
	private async Task CommitPendingNumberValue(LayoutDesignerFieldViewModel field)
	{
		EnsurePendingNumberValue(field);

		var value = pendingNumberValues.GetValueOrDefault(field.UniqueID);
		if (EqualityComparer<string?>.Default.Equals(value, field.DisplayValue))
		{
			return;
		}

		await ExecuteAsync(async () => await session!.SetValueAsync(field, value));

		// Whether or not the call failed, both buffers are reset to DisplayValue as read from the
		// same field object afterwards, so the input then shows the session's value instead of the
		// typed text.
		pendingNumberValueSourceValues[field.UniqueID] = field.DisplayValue;
		pendingNumberValues[field.UniqueID] = field.DisplayValue;
	}

	/// <summary>
	/// Enter commits at once; blur commits through the separate onblur handler, so one edit may
	/// reach CommitPendingNumberValue twice, and the equality check then skips the second call.
	/// </summary>
	private async Task HandlePendingNumberValueKeyDown(
		LayoutDesignerFieldViewModel field,
		KeyboardEventArgs args)
	{
		if (args.Key == "Enter")
		{
			await CommitPendingNumberValue(field);
		}
	}

	/// <summary>
	/// Resets the pending text when the field's DisplayValue differs from the one last recorded.
	/// For example, after a sync at "10", a change elsewhere to "14" replaces any typed text with
	/// "14"; a field seen for the first time starts with its DisplayValue.
	/// </summary>
	private void EnsurePendingNumberValue(LayoutDesignerFieldViewModel field)
	{
		var sourceValue = field.DisplayValue;
		if (pendingNumberValueSourceValues.TryGetValue(field.UniqueID, out var previousSourceValue)
			&& EqualityComparer<string?>.Default.Equals(previousSourceValue, sourceValue))
		{
			return;
		}

		pendingNumberValueSourceValues[field.UniqueID] = sourceValue;
		pendingNumberValues[field.UniqueID] = sourceValue;
	}

	/// <summary>
	/// Accepts a real bool from the checkbox event or parses any other value as text with the
	/// invariant culture; the session always receives the literal "true" or "false".
	/// </summary>
	private async Task SetBooleanValue(LayoutDesignerFieldViewModel field, ChangeEventArgs args)
	{
		var value = args.Value switch
		{
			bool b => b,
			_ => ConvertHelper.ToBoolean(ConvertHelper.ToString(args.Value), CultureInfo.InvariantCulture)
		};

		await ExecuteAsync(async () => await session!.SetValueAsync(field, value ? "true" : "false"));
	}

	private async Task SetListValue(LayoutDesignerFieldViewModel field, string value)
	{
		await ExecuteAsync(async () => await session!.SetValueAsync(field, value));
	}

	/// <summary>
	/// Builds the list options. A current value that is not among the entry names is put first,
	/// unless it is empty and the field may be empty. For example, entries [a, b] with current "c"
	/// give [c, a, b]; current "" on an optional field gives [a, b].
	/// </summary>
	private IReadOnlyList<ZpSelectOption> GetListSelectOptions(
		LayoutDesignerFieldViewModel field,
		string currentListValue)
	{
		var options = new List<ZpSelectOption>();
		// The name comparison ignores case, so a current "A" matches entry "a" and is not added a
		// second time.
		if (field.ListEntryNames.All(name => !name.EqualsNoCase(currentListValue)) &&
			(!string.IsNullOrEmpty(currentListValue) || !field.CanBeEmpty))
		{
			options.Add(new ZpSelectOption(currentListValue!, currentListValue!));
		}

		// Without entry names, the result is either the current value alone or the shared empty
		// list.
		if (field.ListEntryNames.Length == 0)
		{
			return options.Count == 0 ? EmptySelectOptions : options;
		}

		options.AddRange(field.ListEntryNames.Select(name => new ZpSelectOption(name, name)));

		return options;
	}

	private async Task SetColorValue(LayoutDesignerFieldViewModel field, string value)
	{
		await ExecuteAsync(async () => await session!.SetValueAsync(field, value));
	}

	private async Task SetFontFamilyValue(LayoutDesignerFieldViewModel field, string value)
	{
		await ExecuteAsync(async () => await session!.SetValueAsync(field, value));
	}

	/// <summary>
	/// Opens the web-font picker with the current value; a null result means nothing was picked and
	/// leaves the field unchanged. Only the apply step runs inside ExecuteAsync.
	/// </summary>
	private async Task ChooseMoreFonts(LayoutDesignerFieldViewModel field)
	{
		if (session == null)
		{
			return;
		}

		var selectedFont = await BlazorWebFontsSelectionComponentHelper.ShowBlazorWebFontsSelectionComponent(
			Modal,
			field.DisplayValue);

		if (selectedFont == null)
		{
			return;
		}

		await ExecuteAsync(async () => await session.ApplySelectedWebFontAsync(field, selectedFont));
	}

	private async Task SetFontSizeValue(LayoutDesignerFieldViewModel field, string value)
	{
		await ExecuteAsync(async () => await session!.SetValueAsync(field, value));
	}

	private async Task SetOpacityValue(LayoutDesignerFieldViewModel field, string value)
	{
		await ExecuteAsync(async () => await session!.SetValueAsync(field, value));
	}

	/// <summary>
	/// The modal service is passed on, so the session opens its own picker dialog; the image, logo
	/// and file handlers below do the same.
	/// </summary>
	private async Task SelectImage(LayoutDesignerFieldViewModel field)
	{
		await ExecuteAsync(async () => await session!.SelectLayoutImageAsync(field, Modal));
	}

	private async Task SelectLogo(LayoutDesignerFieldViewModel field)
	{
		await ExecuteAsync(async () => await session!.SelectLayoutLogoAsync(field, Modal));
	}

	private async Task SelectFile(LayoutDesignerFieldViewModel field)
	{
		await ExecuteAsync(async () => await session!.SelectLayoutFileAsync(field, Modal));
	}

	/// <summary>
	/// Sends null, not an empty string, to the session; it is used by the clear buttons of list and
	/// asset editors.
	/// </summary>
	private async Task ClearValue(LayoutDesignerFieldViewModel field)
	{
		await ExecuteAsync(async () => await session!.SetValueAsync(field, null));
	}

	/// <summary>
	/// Prepares the dialog state before it is shown: the color starts as the current variant's HTML
	/// color, and the name is a session suggestion built from "angepasst" or "Kopie", or the
	/// current name for Rename.
	/// </summary>
	private void OpenVariantDialog(VariantDialogMode mode)
	{
		if (session == null)
		{
			return;
		}

		variantDialogMode = mode;
		variantDialogColor = session.CurrentVariantColorHtml();
		variantDialogName = mode switch
		{
			VariantDialogMode.SaveAs => session.SuggestedVariantName("angepasst"),
			VariantDialogMode.Copy => session.SuggestedVariantName("Kopie"),
			VariantDialogMode.Rename => session.CurrentVariant?.Name ?? string.Empty,
			_ => string.Empty
		};
	}

	private void CloseVariantDialog()
	{
		variantDialogMode = null;
	}

	/// <summary>
	/// A blank color from the picker becomes white, so the dialog always holds a color value to
	/// pass on.
	/// </summary>
	private void SetVariantDialogColor(string value)
	{
		variantDialogColor = string.IsNullOrWhiteSpace(value) ? "#ffffff" : value;
	}

	/// <summary>
	/// Runs the chosen variant operation with the values entered. The dialog is closed and the
	/// component re-rendered before the session is called, so the popup is gone while the operation
	/// runs.
	/// </summary>
	private async Task ConfirmVariantDialog()
	{
		if (session == null || variantDialogMode == null)
		{
			return;
		}

		// Drops a second confirm while one is still running; the flag is cleared in the finally
		// block, even when the operation throws.
		if (isVariantDialogConfirming)
		{
			return;
		}

		isVariantDialogConfirming = true;

		// Mode, name and color are copied into locals first because CloseVariantDialog clears the
		// mode before the session call needs it.
		var mode = variantDialogMode.Value;
		var name = variantDialogName;
		var color = variantDialogColor;

		CloseVariantDialog();

		await InvokeAsync(StateHasChanged);
		await Task.Yield();

		try
		{
			// ExecuteAsync catches any failure, including the default case below, and shows it as
			// errorText, so this try/finally only resets the flag.
			await ExecuteAsync(async () =>
			{
				switch (mode)
				{
					case VariantDialogMode.SaveAs:
						await session.SaveVariantAsAsync(name, color);
						break;
					case VariantDialogMode.Copy:
						await session.CopyVariantAsync(name, color);
						break;
					case VariantDialogMode.Rename:
						await session.RenameCurrentVariantAsync(name, color);
						break;
					default:
						throw new ArgumentOutOfRangeException();
				}
			});
		}
		finally
		{
			isVariantDialogConfirming = false;
		}
	}

	/// <summary>
	/// Blocks a second delete confirmation while one is open.
	/// </summary>
	private bool isDeleteVariantConfirmationOpen;

	/// <summary>
	/// Asks for confirmation in a message box whose default button is "Abbrechen" and deletes the
	/// current variant only when the answer is "Löschen".
	/// </summary>
	private async Task OpenDeleteVariantConfirmation()
	{
		if (session == null || isDeleteVariantConfirmationOpen)
		{
			return;
		}

		isDeleteVariantConfirmationOpen = true;

		try
		{
			var result = await MessageBoxComponentHelper.ShowMessageBox(
				Modal,
				Swal,
				new MessageBoxComponentInformation
				{
					Caption = "Variante löschen",
					Text = "Möchten Sie die aktuelle Variante wirklich löschen?",
					Buttons = MessageBoxButtons.YesNo,
					Icon = MessageBoxIcon.Question,
					DefaultButton = MessageBoxDefaultButton.Button2,
					Presentation = MessageBoxPresentation.SweetAlert,
					SweetAlertTarget = ".zp-layout-designer-popup"
				}
				.SetButtonText(DialogResult.Yes, "Löschen")
				.SetButtonText(DialogResult.No, "Abbrechen"));

			// The session is checked again here because it is read after the await on the message
			// box.
			if (result.Result != DialogResult.Yes || session == null)
			{
				return;
			}

			await ExecuteAsync(async () => await session.DeleteCurrentVariantAsync());
		}
		finally
		{
			isDeleteVariantConfirmationOpen = false;
		}
	}

	/// <summary>
	/// Intercepts every closing attempt of the main popup that has not already been decided. The
	/// close is cancelled and sent through RequestCloseAsync, so unsaved changes are asked about
	/// first.
	/// </summary>
	private async Task OnPopupClosing(PopupClosingEventArgs args)
	{
		if (didOkOrCancel || _isClosing)
		{
			return;
		}

		// Cancelled before the confirmation check, so a second close attempt while the question is
		// open is simply ignored.
		args.Cancel = true;

		if (_isCloseConfirmationOpen)
		{
			return;
		}

		await RequestCloseAsync();
	}

	/// <summary>
	/// With unsaved changes, asks whether to save, discard or keep editing; without a session or
	/// without changes it cancels directly. The finally block clears the flag whatever the outcome.
	/// </summary>
	private async Task RequestCloseAsync()
	{
		if (_isClosing || _isCloseConfirmationOpen)
		{
			return;
		}

		// The comparison with true also treats a null session as having nothing to save.
		if (session?.HasUnsavedChanges != true)
		{
			await HidePopupCancel();
			return;
		}

		_isCloseConfirmationOpen = true;

		try
		{
			var result = await MessageBoxComponentHelper.ShowMessageBox(
				Modal,
				Swal,
				new MessageBoxComponentInformation
				{
					Text = "Möchten Sie die Änderungen speichern?",
					Buttons = MessageBoxButtons.YesNoCancel,
					Icon = MessageBoxIcon.Question,
					DefaultButton = MessageBoxDefaultButton.Button3,
					Presentation = MessageBoxPresentation.SweetAlert,
					SweetAlertTarget = ".zp-layout-designer-popup"
				}
				.SetButtonText(DialogResult.Yes, "Änderungen speichern")
				.SetButtonText(DialogResult.No, "Änderungen verwerfen")
				.SetButtonText(DialogResult.Cancel, "Layout weiter bearbeiten"));

			// Yes saves and closes, No discards and closes, and Cancel leaves the designer open;
			// the default button is the third one, "Layout weiter bearbeiten".
			switch (result.Result)
			{
				case DialogResult.Yes:
					await HidePopupOK();
					break;

				case DialogResult.No:
					await HidePopupCancel();
					break;

				case DialogResult.Cancel:
					break;

				default:
					// Any result other than these three throws after the flag has been reset in
					// the finally block.
					throw new ArgumentOutOfRangeException(nameof(result.Result), result.Result, null);
			}
		}
		finally
		{
			_isCloseConfirmationOpen = false;
		}
	}

	/// <summary>
	/// Saves and then closes the modal with the save result. The whole sequence runs in
	/// ExecuteAsync, so a failed save leaves the designer open and shows the error.
	/// </summary>
	private async Task HidePopupOK()
	{
		if (_isClosing || session == null)
		{
			return;
		}

		await ExecuteAsync(async () =>
		{
			// The session is prepared and the component re-rendered, then there is a 150 ms pause
			// before SaveAsync runs.
			session.PrepareForClose();
			await InvokeAsync(StateHasChanged);
			await Task.Delay(150);

			var result = await session.SaveAsync();

			// The closing flags are set only after SaveAsync returns, so a save that throws does
			// not leave the component marked as closed.
			_isClosing = true;
			didOkOrCancel = true;
			await BlazoredModal.CloseAsync(ModalResult.Ok(result));
		});
	}

	/// <summary>
	/// Discards the session's changes and closes the modal with a Cancel result carrying the
	/// current layout and variant folder names; the flag set first makes a second call return
	/// immediately.
	/// </summary>
	private async Task HidePopupCancel()
	{
		if (_isClosing)
		{
			return;
		}

		// Set before any await, so the body renders the "closing" panel and OnPopupClosing lets
		// the popup close.
		_isClosing = true;

		if (session != null)
		{
			session.PrepareForClose();
			await InvokeAsync(StateHasChanged);
			await Task.Delay(150);
			await session.CancelAsync();
		}

		didOkOrCancel = true;

		// WasSaved is false, and the folder names are read after CancelAsync, so they describe the
		// layout and variant current at that moment.
		var modalResult = ModalResult.Cancel(new LayoutDesignerWorkspaceComponentResult
		{
			WasSaved = false,
			LayoutFolderName = session?.CurrentLayout?.FolderNameIntelligent,
			VariantFolderName = session?.CurrentVariant?.FolderNameIntelligent
		});

		try
		{
			await BlazoredModal.CloseAsync(modalResult);
		}
		catch (ObjectDisposedException e)
		{
			LogAndTraceHelper.LogWarn(e, $"Ignoriere Fehler beim Schließen des Layout-Designer-Modals: {e.Message}");
		}
	}

	/// <summary>
	/// Covers a popup that closed without going through the OK or cancel path by running the cancel
	/// path.
	/// </summary>
	private async Task OnPopupClosed()
	{
		if (!didOkOrCancel)
		{
			await HidePopupCancel();
		}
	}

	/// <summary>
	/// Entry point for "notify" messages posted by the preview iframe and forwarded by the bridge.
	/// Only "changeLayoutUI" changes state; the other message types are logged.
	/// </summary>
	[JSInvokable(nameof(JsMessageReceivedFromLayoutDesignerWorkspace))]
	public async Task JsMessageReceivedFromLayoutDesignerWorkspace(string message, string data)
	{
		switch (message)
		{
			// A click in the preview selects the matching properties by setting a filter.
			case "changeLayoutUI":
				await ApplyPreviewSelectionAsync(data);
				break;

			case "layoutUIValueSelectedHandled":
				LogAndTraceHelper.LogInfo($"[{nameof(LayoutDesignerWorkspaceComponent)}] [PreviewHighlight] {data}");
				break;

			case "log":
				LogAndTraceHelper.LogInfo($"[{nameof(LayoutDesignerWorkspaceComponent)}] [Preview] {data}");
				break;

			default:
				LogAndTraceHelper.LogWarn($"[{nameof(LayoutDesignerWorkspaceComponent)}] Unbekannte Vorschau-Nachricht '{message}' mit Daten '{data}'.");
				break;
		}
	}

	/// <summary>
	/// Entry point for preview requests; the bridge posts the returned string back to the iframe
	/// with the caller's requestId. Only "getUniqueZpLeEl" is answered; it returns null without a
	/// session, as for any other message.
	/// </summary>
	[JSInvokable(nameof(JsRequestReceivedFromLayoutDesignerWorkspace))]
	public Task<string?> JsRequestReceivedFromLayoutDesignerWorkspace(string message, string data)
	{
		if (message == "getUniqueZpLeEl")
		{
			return Task.FromResult(session?.GetUniqueZpLeElJson());
		}

		LogAndTraceHelper.LogWarn($"[{nameof(LayoutDesignerWorkspaceComponent)}] Unbekannte Vorschau-Anfrage '{message}' mit Daten '{data}'.");
		return Task.FromResult<string?>(null);
	}

	/// <summary>
	/// Turns a preview selection into a filter. For example, {"zpLeEl":"Header","areaName":"Top"}
	/// becomes "zple:Header#top", because the area name is lower-cased but the element name is not.
	/// Data that is blank or lacks zpLeEl changes nothing.
	/// </summary>
	private async Task ApplyPreviewSelectionAsync(string data)
	{
		if (session == null)
		{
			return;
		}

		var j = string.IsNullOrWhiteSpace(data)
			? null
			: JObject.Parse(data);

		var zpLeEl = j?["zpLeEl"]?.Value<string>();
		var areaName = j?["areaName"]?.Value<string>()?.ToLowerInvariant();

		if (string.IsNullOrWhiteSpace(zpLeEl))
		{
			return;
		}

		var filter = $"zple:{zpLeEl}";
		if (!string.IsNullOrWhiteSpace(filter)
			&& !string.IsNullOrWhiteSpace(areaName))
		{
			filter = $"{filter}#{areaName}";
		}

		filterText = filter;
		session.Filter = filter;
		// The old selection is cleared so that EnsureSelectedCategory picks the first category
		// left by the new filter. Unlike SetFilter, no filter message is posted back to the
		// preview.
		selectedCategoryName = null;
		session.RefreshCategories();
		EnsureSelectedCategory();

		await InvokeAsync(StateHasChanged);
	}

	/// <summary>
	/// Sends the selected category's highlight selector, or an empty string when no category is
	/// selected.
	/// </summary>
	private async Task NotifyPreviewCategorySelectionAsync()
	{
		await PostMessageToPreviewAsync("layoutUIValueSelected", new
		{
			zpLeEl = SelectedCategory?.LayoutEditorHighlightSelector ?? string.Empty
		});
	}

	/// <summary>
	/// Sends the current filter text, which is empty after ClearFilter.
	/// </summary>
	private async Task NotifyPreviewFilterChangedAsync()
	{
		await PostMessageToPreviewAsync("layoutUIFilterChanged", new
		{
			filter = filterText
		});
	}

	/// <summary>
	/// Sends a JSON payload to the preview iframe through the bridge. Nothing is sent without a
	/// preview URL, the same condition under which RenderPreview omits the iframe.
	/// </summary>
	private async Task PostMessageToPreviewAsync(string message, object payload)
	{
		if (session == null || string.IsNullOrWhiteSpace(session.PreviewUrl))
		{
			return;
		}

		try
		{
			// The payload is serialised to a JSON string here, so the iframe receives the data as
			// text.
			var json = JsonConvert.SerializeObject(payload);
			await JSRuntime.InvokeVoidAsync("postMessageToLayoutDesignerPreview", message, json);
		}
		catch (JSDisconnectedException)
		{
			// Das Popup kann bereits geschlossen sein.
		}
	}

	/// <summary>
	/// Common wrapper for user actions. The action's exception is not passed on: its message
	/// becomes errorText, editorRefreshKey is incremented and the error is logged. In every case
	/// the category selection is re-checked and the component re-rendered, because the action may
	/// have changed the category list.
	/// </summary>
	private async Task ExecuteAsync(Func<Task> action)
	{
		errorText = null;
		try
		{
			await action();
		}
		catch (Exception e)
		{
			errorText = e.Message;
			// Changing the key rebuilds all field editors, so an input that kept rejected text
			// shows the session's value again.
			editorRefreshKey++;
			NorvoFen.CommonInterfaces.LogAndTraceHelper.LogError(e);
		}
		finally
		{
			EnsureSelectedCategory();
			await InvokeAsync(StateHasChanged);
		}
	}

	/// <summary>
	/// Keeps selectedCategoryName valid. For example, with categories [Logo, Suche] and the name
	/// "Footer", it becomes "Logo"; with no categories it becomes null.
	/// </summary>
	private void EnsureSelectedCategory()
	{
		if (session == null || session.Categories.Count == 0)
		{
			selectedCategoryName = null;
			return;
		}

		if (selectedCategoryName == null || session.Categories.All(c => !c.Name.EqualsNoCase(selectedCategoryName)))
		{
			selectedCategoryName = session.Categories[0].Name;
		}
	}

	/// <summary>
	/// For example, field "x" is keyed "x:0" until the first error, then "x:1", which makes Blazor
	/// discard and recreate its editor.
	/// </summary>
	private string GetFieldEditorKey(LayoutDesignerFieldViewModel field)
	{
		return $"{field.UniqueID}:{editorRefreshKey}";
	}
	
	/// <summary>
	/// Selects the category named by InputParameters.InitialCategory and returns true only when one
	/// was found; the caller then tells the preview about the selection.
	/// </summary>
	private bool TryApplyInitialCategory()
	{
		if (didApplyInitialCategory || session == null || string.IsNullOrWhiteSpace(InputParameters.InitialCategory))
		{
			return false;
		}

		didApplyInitialCategory = true;

		var initialCategory = FindInitialCategory(InputParameters.InitialCategory);
		if (initialCategory == null)
		{
			return false;
		}

		selectedCategoryName = initialCategory.Name;
		return true;
	}

	/// <summary>
	/// Searches in three stages that stop at the first hit: an exact case-insensitive name, then
	/// equal normalised names, then the highest positive match score. Equal scores are ordered by
	/// category name.
	/// </summary>
	private LayoutDesignerCategoryViewModel? FindInitialCategory(string initialCategory)
	{
		if (session == null)
		{
			return null;
		}

		var directMatch = session.Categories.FirstOrDefault(c => c.Name.EqualsNoCase(initialCategory));
		if (directMatch != null)
		{
			return directMatch;
		}

		// Normalising lets, for example, "Fußzeile" and "fusszeile" or "Zusatz-Menü" and
		// "zusatzmenue" match in the second stage.
		var normalizedInitialCategory = normalizeCategoryName(initialCategory);

		var normalizedMatch = session.Categories.FirstOrDefault(c =>
			normalizeCategoryName(c.Name) == normalizedInitialCategory);
		if (normalizedMatch != null)
		{
			return normalizedMatch;
		}

		// Categories scoring 0 are left out, so the result is null when no rule applies to any
		// category.
		return session.Categories
			.Select(category => new
			{
				Category = category,
				Score = getInitialCategoryMatchScore(
					normalizedInitialCategory,
					normalizeCategoryName(category.Name))
			})
			.Where(x => x.Score > 0)
			.OrderByDescending(x => x.Score)
			.ThenBy(x => x.Category.Name)
			.Select(x => x.Category)
			.FirstOrDefault();
	}

	/// <summary>
	/// Scores one category for the requested name. 100 means the category is one of the request's
	/// aliases, 80 means it contains an alias, and lower values come from the fallback rules. For
	/// example, "footer" scores 100 against "fusszeile" and 80 against "footerbanner".
	/// </summary>
	private static int getInitialCategoryMatchScore(
		string normalizedInitialCategory,
		string normalizedCategoryName)
	{
		if (string.IsNullOrWhiteSpace(normalizedInitialCategory) ||
			string.IsNullOrWhiteSpace(normalizedCategoryName))
		{
			return 0;
		}

		var aliases = getInitialCategoryAliases(normalizedInitialCategory);

		// Both arguments are already normalised, so an ordinal comparison is enough.
		if (aliases.Contains(normalizedCategoryName, StringComparer.Ordinal))
		{
			return 100;
		}

		// For example, the alias "logohauptmenu" is contained in "logohauptmenuleiste", which
		// therefore scores 80.
		if (aliases.Any(alias => normalizedCategoryName.Contains(alias, StringComparison.Ordinal)))
		{
			return 80;
		}

		// Reached only when no alias matches; for names outside the alias table the alias set
		// holds only the input itself.
		return getInitialCategoryFallbackScore(normalizedInitialCategory, normalizedCategoryName);
	}

	/// <summary>
	/// Maps a normalised request to a set of normalised category names treated as equivalent; every
	/// name in a group gets the same set, for example "search" and "suchfeld" both yield {suche,
	/// search, suchfeld}.
	/// </summary>
	private static IReadOnlySet<string> getInitialCategoryAliases(string normalizedInitialCategory)
	{
		// Deckt fachliche Benennungen aus den Handler-Defaults bzw. Übersetzungsschlüsseln
		// gegen mögliche Layoutordner-Bezeichnungen ab.
		switch (normalizedInitialCategory)
		{
			case "logo":
			case "logografik":
			case "websitename":
			case "websitetitel":
			case "titel":
				return new HashSet<string>(StringComparer.Ordinal)
				{
					"logo",
					"logobereich",
					"logohauptmenu",
					"logowebsitename",
					"websitename"
				};

			case "suche":
			case "search":
			case "suchfeld":
				return new HashSet<string>(StringComparer.Ordinal)
				{
					"suche",
					"search",
					"suchfeld"
				};

			case "breadcrumb":
			case "breadcrumbs":
			case "navigationspfad":
			case "breadcrumbnavigation":
				return new HashSet<string>(StringComparer.Ordinal)
				{
					"navigationspfad",
					"breadcrumb",
					"breadcrumbs",
					"breadcrumbnavigation",
					"navigation"
				};

			case "extramenue":
			case "zusatzlink":
			case "zusatzmenu":
			case "zusatzlinks":
			case "zusatzmenue":
			case "xmenu":
			case "extramenu":
				return new HashSet<string>(StringComparer.Ordinal)
				{
					"extramenu",
					"extramenue",
					"xmenu",
					"zusatzlinks",
					"zusatzlink",
					"zusatzmenu",
					"zusatzmenue"
				};

			case "footer":
			case "freeware":
			case "fusszeile":
			case "fuszzeile":
				return new HashSet<string>(StringComparer.Ordinal)
				{
					"fusszeile",
					"footer",
					"freeware"
				};

			// For other names, exact normalised equality was already checked in
			// FindInitialCategory, so only containment or the fallback rules can still match.
			default:
				return new HashSet<string>(StringComparer.Ordinal)
				{
					normalizedInitialCategory
				};
		}
	}

	/// <summary>
	/// Keyword rules tried in order, where the first rule that applies decides the score; both
	/// strings are normalised, and 0 means no match.
	/// </summary>
	private static int getInitialCategoryFallbackScore(
		string normalizedInitialCategory,
		string normalizedCategoryName)
	{
		// For example, "extramenuelinks" against "extramenu" scores 70.
		if (normalizedInitialCategory.Contains("extra", StringComparison.Ordinal) &&
			normalizedCategoryName.Contains("extra", StringComparison.Ordinal) &&
			normalizedCategoryName.Contains("menu", StringComparison.Ordinal))
		{
			return 70;
		}

		// For example, "fusszeilenlinks" scores 70 against "fusszeile2" but only 45 against
		// "footerbanner".
		if ((normalizedInitialCategory.Contains("fuss", StringComparison.Ordinal) ||
		     normalizedInitialCategory.Contains("footer", StringComparison.Ordinal)) &&
		    (normalizedCategoryName.Contains("fuss", StringComparison.Ordinal) ||
		     normalizedCategoryName.Contains("footer", StringComparison.Ordinal)))
		{
			// "Footer/Freeware" nicht in die allgemeine Banner-Kategorie fallen lassen.
			return normalizedCategoryName.Contains("banner", StringComparison.Ordinal) ? 45 : 70;
		}

		if ((normalizedInitialCategory.Contains("breadcrumb", StringComparison.Ordinal) ||
		     normalizedInitialCategory.Contains("navigation", StringComparison.Ordinal) ||
		     normalizedInitialCategory.Contains("navigationspfad", StringComparison.Ordinal)) &&
		    (normalizedCategoryName.Contains("breadcrumb", StringComparison.Ordinal) ||
		     normalizedCategoryName.Contains("navigation", StringComparison.Ordinal) ||
		     normalizedCategoryName.Contains("navigationspfad", StringComparison.Ordinal)))
		{
			return 70;
		}

		if ((normalizedInitialCategory.Contains("such", StringComparison.Ordinal) ||
		     normalizedInitialCategory.Contains("search", StringComparison.Ordinal)) &&
		    (normalizedCategoryName.Contains("such", StringComparison.Ordinal) ||
		     normalizedCategoryName.Contains("search", StringComparison.Ordinal)))
		{
			return 70;
		}

		// For example, "logoalt" scores 70 against "logo" and 60 against "logobereich", so the
		// plain category wins.
		if (normalizedInitialCategory.Contains("logo", StringComparison.Ordinal) &&
			normalizedCategoryName.Contains("logo", StringComparison.Ordinal))
		{
			// Keine zu grobe Continuation, sonst wird "Logobereich" vor "Logo" gewählt.
			return normalizedCategoryName == "logo" ? 70 : 60;
		}

		return 0;
	}

	/// <summary>
	/// Produces the form used for all name comparisons: trimmed, German special letters spelled
	/// out, accents removed, and only lower-case letters and digits kept. For example, "
	/// Footer/Freeware " becomes "footerfreeware" and "Menü" becomes "menue".
	/// </summary>
	private static string normalizeCategoryName(string? value)
	{
		if (string.IsNullOrWhiteSpace(value))
		{
			return string.Empty;
		}

		// nur eindeutige, sinnvolle Sonderfälle umrechnen
		value = value
			.Trim()
			.Replace("ß", "ss", StringComparison.OrdinalIgnoreCase)
			.Replace("ä", "ae", StringComparison.OrdinalIgnoreCase)
			.Replace("ö", "oe", StringComparison.OrdinalIgnoreCase)
			.Replace("ü", "ue", StringComparison.OrdinalIgnoreCase);

		// Decomposition splits an accented letter such as "é" into "e" plus a combining mark, and
		// the loop then drops the mark. Umlauts were already replaced, so "ü" becomes "ue" and not
		// "u".
		var normalized = value.Normalize(NormalizationForm.FormD);
		var sb = new StringBuilder(normalized.Length);

		foreach (var ch in normalized)
		{
			var unicodeCategory = CharUnicodeInfo.GetUnicodeCategory(ch);

			if (unicodeCategory == UnicodeCategory.NonSpacingMark)
			{
				continue;
			}

			// Spaces, hyphens, slashes and other punctuation are dropped here.
			if (char.IsLetterOrDigit(ch))
			{
				sb.Append(char.ToLowerInvariant(ch));
			}
		}

		return sb.ToString();
	}

	/// <summary>
	/// An empty label for None makes RenderLayoutSelection skip the scope line; values outside the
	/// listed cases show their enum name.
	/// </summary>
	private static string GetLayoutScopeLabel(FolderScope scope)
	{
		return scope switch
		{
			FolderScope.None => string.Empty,
			FolderScope.User => "Eigenes Layout",
			FolderScope.Project => "Projektlayout",
			FolderScope.Global => "Layoutordner",
			_ => scope.ToString()
		};
	}

	/// <summary>
	/// Renders the bridge script, the main popup, and, while a variant mode is set, the variant
	/// popup. The main popup fills the viewport from position 0,0, and its body and footer come
	/// from the render methods below.
	/// </summary>
	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		// Emitted with the same static content on every render, so the diff leaves the script
		// element unchanged after the first render.
		builder.AddMarkupContent(0, BridgeScript);

		builder.OpenComponent<RalvenorDxPopup>(1);
		builder.AddComponentParameter(2, "AllowResize", true);
		builder.AddComponentParameter(3, "Visible", true);
		builder.AddComponentParameter(4, "ShowHeader", true);
		builder.AddComponentParameter(5, "ShowFooter", true);
		builder.AddComponentParameter(6, "ShowCloseButton", true);
		builder.AddComponentParameter(7, "MinWidth", "var(--zp-popup-min-width)");
		builder.AddComponentParameter(8, "MinHeight", "var(--zp-popup-min-height)");
		builder.AddComponentParameter(9, "MaxWidth", "100vw");
		builder.AddComponentParameter(10, "MaxHeight", "100vh");
		builder.AddComponentParameter(11, "Width", "100vw");
		builder.AddComponentParameter(12, "Height", "100vh");
		builder.AddComponentParameter(13, "PositionX", (int?)0);
		builder.AddComponentParameter(14, "PositionY", (int?)0);
		builder.AddComponentParameter(15, "AllowDrag", true);
		builder.AddComponentParameter(16, "Scrollable", false);
		builder.AddComponentParameter(17, "CloseOnOutsideClick", false);
		builder.AddComponentParameter(18, "CssClass", "zp-layout-designer-popup");
		builder.AddComponentParameter(19, "BodyCssClass", "zp-popup-body zp-layout-designer-body");
		// Closing routes user-initiated closes through the unsaved-changes question; Closed runs
		// the cancel path when that has not happened.
		builder.AddComponentParameter(20, "Closing", EventCallback.Factory.Create<PopupClosingEventArgs>(this, OnPopupClosing));
		builder.AddComponentParameter(21, "Closed", EventCallback.Factory.Create<PopupClosedEventArgs>(this, OnPopupClosed));
		builder.AddComponentParameter(22, "HeaderContentTemplate",
			(RenderFragment<IPopupElementInfo>)(_ => header => header.AddContent(0, "Layout-Designer")));
		builder.AddComponentParameter(23, "BodyContentTemplate",
			(RenderFragment<IPopupElementInfo>)(_ => RenderWorkspaceBody));
		builder.AddComponentParameter(24, "FooterContentTemplate",
			(RenderFragment<IPopupElementInfo>)(_ => RenderWorkspaceFooter));
		builder.CloseComponent();

		// This popup exists only in the render tree while a mode is set; closing it in any way
		// clears the mode again through CloseVariantDialog.
		if (VariantDialogVisible)
		{
			builder.OpenComponent<RalvenorDxPopup>(25);
			builder.AddComponentParameter(26, "Visible", true);
			builder.AddComponentParameter(27, "ShowHeader", true);
			builder.AddComponentParameter(28, "ShowFooter", true);
			builder.AddComponentParameter(29, "ShowCloseButton", true);
			builder.AddComponentParameter(30, "Width", "420px");
			builder.AddComponentParameter(31, "MinWidth", "360px");
			builder.AddComponentParameter(32, "CloseOnOutsideClick", false);
			builder.AddComponentParameter(33, "BodyCssClass", "zp-popup-body zp-layout-designer-variant-dialog p-4");
			builder.AddComponentParameter(34, "Closed", EventCallback.Factory.Create<PopupClosedEventArgs>(this, CloseVariantDialog));
			builder.AddComponentParameter(35, "HeaderContentTemplate",
				(RenderFragment<IPopupElementInfo>)(_ => header => header.AddContent(0, VariantDialogTitle)));
			builder.AddComponentParameter(36, "BodyContentTemplate",
				(RenderFragment<IPopupElementInfo>)(_ => RenderVariantDialogBody));
			builder.AddComponentParameter(37, "FooterContentTemplate",
				(RenderFragment<IPopupElementInfo>)(_ => RenderVariantDialogFooter));
			builder.CloseComponent();
		}
	}

	/// <summary>
	/// Static helper shared by the "closing" and "preparing" states; the caller wraps it in a
	/// region so its sequence numbers start at 0.
	/// </summary>
	private static void RenderLoadingPanel(RenderTreeBuilder builder, string text)
	{
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "zp-layout-designer-loading");
		builder.AddAttribute(2, CssScope);
		builder.OpenComponent<LoadingSpinner>(3);
		builder.AddComponentParameter(4, "AlternativeText", text);
		builder.CloseComponent();
		builder.CloseElement();
	}

	/// <summary>
	/// Chooses the body by priority: closing panel, then loading panel, then error block when there
	/// is no session, then the full workspace. Regions give each helper its own sequence numbering.
	/// </summary>
	private void RenderWorkspaceBody(RenderTreeBuilder builder)
	{
		// The marker div comes before every early return, so it is present in all four states.
		builder.AddMarkupContent(0, "<div id=\"LayoutDesignerWorkspaceComponentMarker\" aria-hidden=\"true\" style=\"position: fixed; left: -1000px; top: -1000px; width: 1px; height: 1px; opacity: 0.01; pointer-events: none;\" b-qclaqqlvu2></div>");

		if (_isClosing)
		{
			builder.OpenRegion(1);
			RenderLoadingPanel(builder, "Layout-Designer wird geschlossen…");
			builder.CloseRegion();
			return;
		}

		if (isInitializing)
		{
			builder.OpenRegion(2);
			RenderLoadingPanel(builder, "Layout-Designer wird vorbereitet…");
			builder.CloseRegion();
			return;
		}

		// After initialisation, a null session means InitializeWorkspaceAsync failed; errorText
		// then holds its message.
		if (session == null)
		{
			builder.OpenElement(3, "div");
			builder.AddAttribute(4, "class", "zp-layout-designer-loading");
			builder.AddAttribute(5, CssScope);
			builder.OpenElement(6, "div");
			builder.AddAttribute(7, "class", "alert alert-danger mb-0");
			builder.AddAttribute(8, "role", "alert");
			builder.AddAttribute(9, CssScope);
			builder.AddMarkupContent(10, "<strong b-qclaqqlvu2>Der Layout-Designer konnte nicht geöffnet werden.</strong>");
			if (!string.IsNullOrWhiteSpace(errorText))
			{
				builder.OpenElement(11, "div");
				builder.AddAttribute(12, CssScope);
				builder.AddContent(13, errorText);
				builder.CloseElement();
			}
			builder.CloseElement();
			builder.CloseElement();
			return;
		}

		builder.OpenElement(14, "div");
		// The bridge's iframe lookup searches inside the element with this id, so renaming it
		// breaks both the message source check and sending messages to the preview.
		builder.AddAttribute(15, "id", "LayoutDesignerWorkspaceComponent");
		builder.AddAttribute(16, "class", "zp-layout-designer-workspace");
		builder.AddAttribute(17, CssScope);

		builder.OpenRegion(18);
		RenderHeader(builder, session);
		builder.CloseRegion();

		if (layoutSelectionExpanded)
		{
			builder.OpenRegion(19);
			RenderLayoutSelection(builder, session);
			builder.CloseRegion();
		}

		builder.OpenElement(20, "div");
		builder.AddAttribute(21, "class", "zp-layout-designer-main");
		builder.AddAttribute(22, CssScope);

		builder.OpenRegion(23);
		RenderEditorPane(builder, session);
		builder.CloseRegion();

		builder.OpenRegion(24);
		RenderPreview(builder, session);
		builder.CloseRegion();

		builder.CloseElement();

		// The overlay covers the workspace while the session reports it is busy; the action
		// buttons are disabled by the same flag.
		if (session.IsBusy)
		{
			builder.OpenElement(25, "div");
			builder.AddAttribute(26, "class", "zp-layout-designer-busy-overlay");
			builder.AddAttribute(27, CssScope);
			builder.OpenComponent<LoadingSpinner>(28);
			builder.AddComponentParameter(29, "AlternativeText", "Layout-Designer verarbeitet…");
			builder.CloseComponent();
			builder.CloseElement();
		}

		builder.CloseElement();
	}

	/// <summary>
	/// Header showing busy or ready status, the current layout and variant names, an
	/// "Ungespeichert" mark when changes are pending, and the toggles for the layout list.
	/// </summary>
	private void RenderHeader(RenderTreeBuilder builder, LayoutDesignerWorkspaceSession currentSession)
	{
		builder.OpenElement(0, "header");
		builder.AddAttribute(1, "class", "zp-layout-designer-header");
		builder.AddAttribute(2, CssScope);

		builder.OpenElement(3, "div");
		builder.AddAttribute(4, "class", "zp-layout-designer-status");
		builder.AddAttribute(5, "role", "status");
		builder.AddAttribute(6, "aria-live", "polite");
		builder.AddAttribute(7, CssScope);
		if (currentSession.IsBusy)
		{
			builder.AddMarkupContent(8, "<span class=\"spinner-border spinner-border-sm\" aria-hidden=\"true\" b-qclaqqlvu2></span>\n");
			builder.AddMarkupContent(9, "<span b-qclaqqlvu2>Layout-Designer wird aktualisiert</span>");
		}
		else
		{
			builder.AddMarkupContent(10, "<i class=\"bi bi-check-circle-fill\" aria-hidden=\"true\" b-qclaqqlvu2></i>\n");
			builder.AddMarkupContent(11, "<span b-qclaqqlvu2>Layout-Designer bereit</span>");
		}
		builder.CloseElement();

		builder.OpenElement(12, "div");
		builder.AddAttribute(13, "class", "zp-layout-designer-context");
		builder.AddAttribute(14, CssScope);
		builder.AddMarkupContent(15, "<span b-qclaqqlvu2>Aktuelles Layout</span>\n");
		builder.OpenElement(16, "strong");
		builder.AddAttribute(17, CssScope);
		builder.AddContent(18, currentSession.CurrentLayout?.Name);
		builder.CloseElement();
		if (currentSession.CurrentVariant != null)
		{
			builder.OpenElement(19, "small");
			builder.AddAttribute(20, CssScope);
			builder.AddContent(21, currentSession.CurrentVariant.Name);
			builder.CloseElement();
		}
		if (currentSession.HasUnsavedChanges)
		{
			builder.AddMarkupContent(22, "<em b-qclaqqlvu2>Ungespeichert</em>");
		}
		builder.CloseElement();

		builder.OpenElement(23, "div");
		builder.AddAttribute(24, "class", "zp-layout-designer-header-actions");
		builder.AddAttribute(25, CssScope);

		builder.OpenElement(26, "button");
		builder.AddAttribute(27, "type", "button");
		builder.AddAttribute(28, "class", "btn btn-link btn-sm zp-layout-designer-toggle");
		builder.AddAttribute(29, "onclick", EventCallback.Factory.Create<WebMouseEventArgs>(this, ToggleLayoutSelection));
		builder.AddAttribute(30, CssScope);
		builder.AddContent(31, layoutSelectionExpanded ? "Layouts ausblenden" : "Layouts und Varianten einblenden");
		builder.CloseElement();

		// The toggle for old layouts is offered only while the layout list is shown.
		if (layoutSelectionExpanded)
		{
			builder.OpenElement(32, "button");
			builder.AddAttribute(33, "type", "button");
			builder.AddAttribute(34, "class", "btn btn-link btn-sm zp-layout-designer-toggle");
			builder.AddAttribute(35, "onclick", EventCallback.Factory.Create<WebMouseEventArgs>(this, ToggleOldLayouts));
			builder.AddAttribute(36, CssScope);
			builder.AddContent(37, currentSession.ShowOldLayouts ? "Alte Layouts ausblenden" : "Alte Layouts anzeigen");
			builder.CloseElement();
		}

		builder.CloseElement();
		builder.CloseElement();
	}

	/// <summary>
	/// Renders the layout list, the variant swatches, and the four variant action buttons whose
	/// enabled state follows CanUseVariantActions, CanEditCurrentVariant and the session's busy
	/// flag.
	/// </summary>
	private void RenderLayoutSelection(RenderTreeBuilder builder, LayoutDesignerWorkspaceSession currentSession)
	{
		builder.OpenElement(0, "section");
		builder.AddAttribute(1, "class", "zp-layout-designer-layout-panel");
		builder.AddAttribute(2, "aria-label", "Layouts");
		builder.AddAttribute(3, CssScope);
		builder.OpenElement(4, "div");
		builder.AddAttribute(5, "class", "zp-layout-designer-layouts zp-scrollbar");
		builder.AddAttribute(6, CssScope);

		foreach (var layoutItem in currentSession.Layouts)
		{
			var scopeLabel = GetLayoutScopeLabel(layoutItem.Scope);

			builder.OpenElement(7, "button");
			builder.AddAttribute(8, "type", "button");
			builder.AddAttribute(9, "class", "zp-layout-designer-layout-choice " + (layoutItem.IsCurrent ? "active" : null));
			// A layout can be chosen only when it is marked selectable and the session is not
			// busy.
			builder.AddAttribute(10, "disabled", !layoutItem.IsSelectable || currentSession.IsBusy);
			builder.AddAttribute(11, "title", layoutItem.FolderName);
			// A foreach loop variable is new in each iteration, so every button's lambda selects
			// its own layout.
			builder.AddAttribute(12, "onclick", EventCallback.Factory.Create<WebMouseEventArgs>(this, () => SelectLayout(layoutItem)));
			builder.AddAttribute(13, CssScope);

			if (!string.IsNullOrWhiteSpace(layoutItem.PreviewImageDataUrl))
			{
				builder.OpenElement(14, "img");
				builder.AddAttribute(15, "src", layoutItem.PreviewImageDataUrl);
				builder.AddAttribute(16, "alt");
				builder.AddAttribute(17, CssScope);
				builder.CloseElement();
			}
			else
			{
				builder.AddMarkupContent(18, "<span class=\"zp-layout-designer-layout-placeholder\" b-qclaqqlvu2>Layout</span>");
			}

			builder.OpenElement(19, "span");
			builder.AddAttribute(20, "class", "zp-layout-designer-layout-meta");
			builder.AddAttribute(21, CssScope);
			builder.OpenElement(22, "span");
			builder.AddAttribute(23, CssScope);
			builder.AddContent(24, layoutItem.Name);
			builder.CloseElement();
			if (!string.IsNullOrWhiteSpace(scopeLabel))
			{
				builder.OpenElement(25, "small");
				builder.AddAttribute(26, CssScope);
				builder.AddContent(27, scopeLabel);
				builder.CloseElement();
			}
			builder.CloseElement();

			builder.CloseElement();
		}

		builder.CloseElement();
		builder.CloseElement();

		builder.OpenElement(28, "section");
		builder.AddAttribute(29, "class", "zp-layout-designer-variant-panel");
		builder.AddAttribute(30, "aria-label", "Varianten");
		builder.AddAttribute(31, CssScope);

		// An empty variant list shows a note instead of swatches, but the action buttons are still
		// rendered, disabled by their conditions.
		if (currentSession.Variants.Count == 0)
		{
			builder.AddMarkupContent(32, "<p class=\"text-muted mb-0\" b-qclaqqlvu2>Dieses Layout hat keine Varianten.</p>");
		}
		else
		{
			builder.OpenElement(33, "div");
			builder.AddAttribute(34, "class", "zp-layout-designer-variants zp-scrollbar");
			builder.AddAttribute(35, CssScope);

			foreach (var variantItem in currentSession.Variants)
			{
				builder.OpenElement(36, "button");
				builder.AddAttribute(37, "type", "button");
				builder.AddAttribute(38, "class", "zp-layout-designer-variant-choice " + (variantItem.IsCurrent ? "active" : null));
				builder.AddAttribute(39, "disabled", currentSession.IsBusy);
				builder.AddAttribute(40, "title", variantItem.Name);
				builder.AddAttribute(41, "aria-label", variantItem.Name);
				builder.AddAttribute(42, "onclick", EventCallback.Factory.Create<WebMouseEventArgs>(this, () => SelectVariant(variantItem)));
				builder.AddAttribute(43, CssScope);
				builder.OpenElement(44, "i");
				// Each variant appears as a swatch filled with the variant's color; the name is
				// available only as title and aria-label.
				builder.AddAttribute(45, "style", "background-color: " + variantItem.Color);
				builder.AddAttribute(46, CssScope);
				builder.CloseElement();
				builder.CloseElement();
			}

			builder.CloseElement();
		}

		builder.OpenElement(47, "div");
		builder.AddAttribute(48, "class", "zp-layout-designer-variant-actions");
		builder.AddAttribute(49, CssScope);

		builder.OpenElement(50, "button");
		builder.AddAttribute(51, "type", "button");
		builder.AddAttribute(52, "class", "btn btn-outline-secondary btn-sm");
		// Save-as and Copy use CanUseVariantActions; Rename and Delete below use the stricter
		// CanEditCurrentVariant.
		builder.AddAttribute(53, "disabled", !CanUseVariantActions || currentSession.IsBusy);
		builder.AddAttribute(54, "onclick", EventCallback.Factory.Create<WebMouseEventArgs>(this, () => OpenVariantDialog(VariantDialogMode.SaveAs)));
		builder.AddAttribute(55, CssScope);
		builder.AddContent(56, "Speichern als");
		builder.CloseElement();

		builder.OpenElement(57, "button");
		builder.AddAttribute(58, "type", "button");
		builder.AddAttribute(59, "class", "btn btn-outline-secondary btn-sm");
		builder.AddAttribute(60, "disabled", !CanUseVariantActions || currentSession.IsBusy);
		builder.AddAttribute(61, "onclick", EventCallback.Factory.Create<WebMouseEventArgs>(this, () => OpenVariantDialog(VariantDialogMode.Copy)));
		builder.AddAttribute(62, CssScope);
		builder.AddContent(63, "Kopieren");
		builder.CloseElement();

		builder.OpenElement(64, "button");
		builder.AddAttribute(65, "type", "button");
		builder.AddAttribute(66, "class", "btn btn-outline-secondary btn-sm");
		builder.AddAttribute(67, "disabled", !CanEditCurrentVariant || currentSession.IsBusy);
		builder.AddAttribute(68, "onclick", EventCallback.Factory.Create<WebMouseEventArgs>(this, () => OpenVariantDialog(VariantDialogMode.Rename)));
		builder.AddAttribute(69, CssScope);
		builder.AddContent(70, "Umbenennen");
		builder.CloseElement();

		builder.OpenElement(71, "button");
		builder.AddAttribute(72, "type", "button");
		builder.AddAttribute(73, "class", "btn btn-outline-danger btn-sm");
		builder.AddAttribute(74, "disabled", !CanEditCurrentVariant || currentSession.IsBusy);
		builder.AddAttribute(75, "onclick", EventCallback.Factory.Create<WebMouseEventArgs>(this, OpenDeleteVariantConfirmation));
		builder.AddAttribute(76, CssScope);
		builder.AddContent(77, "Löschen");
		builder.CloseElement();

		builder.CloseElement();
		builder.CloseElement();
	}

	/// <summary>
	/// Renders the filter box, the category list, and the fields of the selected category, grouped
	/// under headings.
	/// </summary>
	private void RenderEditorPane(RenderTreeBuilder builder, LayoutDesignerWorkspaceSession currentSession)
	{
		var selectedCategory = SelectedCategory;

		builder.OpenElement(0, "aside");
		builder.AddAttribute(1, "class", "zp-layout-designer-editor-pane");
		builder.AddAttribute(2, CssScope);

		builder.OpenElement(3, "section");
		builder.AddAttribute(4, "class", "zp-layout-designer-filter-panel");
		builder.AddAttribute(5, "aria-label", "Eigenschaften filtern");
		builder.AddAttribute(6, CssScope);
		builder.OpenElement(7, "div");
		builder.AddAttribute(8, "class", "input-group input-group-sm");
		builder.AddAttribute(9, CssScope);
		builder.OpenElement(10, "input");
		builder.AddAttribute(11, "class", "form-control");
		builder.AddAttribute(12, "value", filterText);
		builder.AddAttribute(13, "placeholder", "Filter");
		// oninput filters on every keystroke, unlike the text field editors, which commit on
		// change.
		builder.AddAttribute(14, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, SetFilter));
		builder.AddAttribute(15, CssScope);
		builder.CloseElement();
		builder.OpenElement(16, "button");
		builder.AddAttribute(17, "type", "button");
		builder.AddAttribute(18, "class", "btn btn-outline-secondary zp-layout-designer-filter-clear-button");
		builder.AddAttribute(19, "disabled", string.IsNullOrWhiteSpace(filterText));
		builder.AddAttribute(20, "title", "Filter löschen");
		builder.AddAttribute(21, "aria-label", "Filter löschen");
		builder.AddAttribute(22, "onclick", EventCallback.Factory.Create<WebMouseEventArgs>(this, ClearFilter));
		builder.AddAttribute(23, CssScope);
		builder.AddMarkupContent(24, "<i class=\"zp-btn-only-icon bi bi-x\" b-qclaqqlvu2></i>");
		builder.CloseElement();
		builder.CloseElement();
		builder.CloseElement();

		builder.OpenElement(25, "section");
		builder.AddAttribute(26, "class", "zp-layout-designer-categories-panel border");
		builder.AddAttribute(27, "aria-label", "Eigenschaftskategorien");
		builder.AddAttribute(28, CssScope);
		builder.OpenElement(29, "div");
		builder.AddAttribute(30, "class", "zp-layout-designer-categories zp-scrollbar");
		builder.AddAttribute(31, CssScope);

		if (currentSession.Categories.Count == 0)
		{
			builder.AddMarkupContent(32, "<p class=\"text-muted mb-0\" b-qclaqqlvu2>Keine passenden Eigenschaften.</p>");
		}
		else
		{
			foreach (var categoryItem in currentSession.Categories)
			{
				builder.OpenElement(33, "button");
				builder.AddAttribute(34, "type", "button");
				// Reference equality is used because SelectedCategory returns an instance taken
				// from the same Categories list.
				builder.AddAttribute(35, "class", "zp-layout-designer-category-choice " + (ReferenceEquals(categoryItem, selectedCategory) ? "active" : null));
				builder.AddAttribute(36, "data-highlight-selector", categoryItem.LayoutEditorHighlightSelector);
				builder.AddAttribute(37, "onclick", EventCallback.Factory.Create<WebMouseEventArgs>(this, () => SelectCategory(categoryItem)));
				builder.AddAttribute(38, CssScope);
				builder.OpenElement(39, "span");
				builder.AddAttribute(40, "class", "zp-layout-designer-category-name");
				builder.AddAttribute(41, CssScope);
				builder.OpenElement(42, "span");
				builder.AddAttribute(43, CssScope);
				builder.AddContent(44, categoryItem.Name);
				builder.CloseElement();
				builder.CloseElement();
				builder.CloseElement();
			}
		}

		builder.CloseElement();
		builder.CloseElement();

		builder.OpenElement(45, "section");
		builder.AddAttribute(46, "class", "zp-layout-designer-property-panel");
		builder.AddAttribute(47, "aria-label", "Eigenschaften");
		builder.AddAttribute(48, CssScope);
		builder.OpenElement(49, "div");
		builder.AddAttribute(50, "class", "zp-layout-designer-property-grid");
		builder.AddAttribute(51, CssScope);

		if (selectedCategory == null)
		{
			builder.AddMarkupContent(52, "<p class=\"text-muted mb-0\" b-qclaqqlvu2>Keine passende Kategorie.</p>");
		}
		else
		{
			// Fields without a group name are collected under "Allgemein"; GroupBy keeps groups,
			// and the fields within them, in order of first appearance.
			var groups = selectedCategory.Fields
				.GroupBy(f => string.IsNullOrWhiteSpace(f.GroupName) ? "Allgemein" : f.GroupName)
				.ToArray();

			foreach (var group in groups)
			{
				builder.OpenElement(53, "section");
				builder.AddAttribute(54, "class", "zp-layout-designer-field-group");
				builder.AddAttribute(55, "data-field-group", group.Key);
				builder.AddAttribute(56, CssScope);
				builder.OpenElement(57, "h5");
				builder.AddAttribute(58, CssScope);
				builder.OpenElement(59, "span");
				builder.AddAttribute(60, CssScope);
				builder.AddContent(61, group.Key);
				builder.CloseElement();
				builder.CloseElement();

				foreach (var fieldItem in group)
				{
					builder.OpenElement(62, "div");
					builder.AddAttribute(63, "class", "zp-layout-designer-field");
					builder.AddAttribute(64, "data-editor-type", fieldItem.EditorTypeName.ToLowerInvariant());
					builder.AddAttribute(65, "data-field-id", fieldItem.UniqueID);
					builder.AddAttribute(66, CssScope);
					// The key combines the field id with editorRefreshKey, so editors stay in
					// place across renders but are recreated after an error.
					builder.SetKey(GetFieldEditorKey(fieldItem));
					builder.OpenElement(67, "label");
					builder.AddAttribute(68, "title", fieldItem.Name);
					builder.AddAttribute(69, CssScope);
					builder.OpenElement(70, "span");
					builder.AddAttribute(71, CssScope);
					builder.AddContent(72, fieldItem.Name);
					builder.CloseElement();
					builder.CloseElement();

					builder.OpenRegion(73);
					RenderFieldEditor(builder, fieldItem);
					builder.CloseRegion();

					builder.CloseElement();
				}

				builder.CloseElement();
			}
		}

		builder.CloseElement();
		builder.CloseElement();

		builder.CloseElement();
	}

	/// <summary>
	/// Picks one editor per field by testing flags in a fixed order: boolean, list, font family,
	/// font size, opacity, color, asset, number, then plain text; the first flag that is set
	/// decides. Read-only fields get disabled controls, and most editors send values through the
	/// matching Set…Value handler.
	/// </summary>
	private void RenderFieldEditor(RenderTreeBuilder builder, LayoutDesignerFieldViewModel field)
	{
		if (field.IsBoolean)
		{
			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "class", "form-check form-switch");
			builder.AddAttribute(2, CssScope);
			builder.OpenElement(3, "input");
			builder.AddAttribute(4, "class", "form-check-input");
			builder.AddAttribute(5, "type", "checkbox");
			builder.AddAttribute(6, "checked", field.BooleanValue);
			builder.AddAttribute(7, "disabled", field.IsReadOnly);
			builder.AddAttribute(8, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, args => SetBooleanValue(field, args)));
			builder.AddAttribute(9, CssScope);
			builder.CloseElement();
			builder.AddMarkupContent(10, "<span class=\"form-check-label\" b-qclaqqlvu2>Aktiv</span>");
			builder.CloseElement();
		}
		else if (field.IsList)
		{
			// A null display value is treated as empty, both for choosing options and as the
			// select's value.
			var currentListValue = field.DisplayValue ?? string.Empty;

			builder.OpenElement(11, "div");
			builder.AddAttribute(12, "class", "zp-layout-designer-inline-editor");
			builder.AddAttribute(13, CssScope);
			builder.OpenComponent<ZpSelect>(14);
			builder.AddComponentParameter(15, "SelectClass", "form-select form-select-sm form-control form-control-sm w-100");
			// Options can include the current value even when it is not a list entry, so the
			// select can show it.
			builder.AddComponentParameter(16, "Options", (IEnumerable<ZpSelectOption>)GetListSelectOptions(field, currentListValue));
			builder.AddComponentParameter(17, "IncludeEmptyOption", field.CanBeEmpty);
			builder.AddComponentParameter(18, "Disabled", field.IsReadOnly);
			builder.AddComponentParameter(19, "Value", currentListValue);
			builder.AddComponentParameter(20, "ValueChanged", EventCallback.Factory.Create<string>(this, value => SetListValue(field, value)));
			builder.CloseComponent();
			if (field.CanBeEmpty)
			{
				builder.OpenElement(21, "button");
				builder.AddAttribute(22, "type", "button");
				builder.AddAttribute(23, "class", "btn btn-outline-secondary btn-sm zp-layout-designer-clear-button");
				builder.AddAttribute(24, "disabled", field.IsReadOnly);
				builder.AddAttribute(25, "title", "Löschen");
				builder.AddAttribute(26, "onclick", EventCallback.Factory.Create<WebMouseEventArgs>(this, () => ClearValue(field)));
				builder.AddAttribute(27, CssScope);
				builder.AddMarkupContent(28, "<i class=\"zp-btn-only-icon bi bi-x\" b-qclaqqlvu2></i>");
				builder.CloseElement();
			}
			builder.CloseElement();
		}
		else if (field.IsFontFamily)
		{
			// Read-only font family, font size and color fields show a plain disabled input
			// instead of their editor component.
			if (field.IsReadOnly)
			{
				builder.OpenElement(29, "input");
				builder.AddAttribute(30, "class", "form-control form-control-sm");
				builder.AddAttribute(31, "value", field.DisplayValue);
				builder.AddAttribute(32, "disabled");
				builder.AddAttribute(33, CssScope);
				builder.CloseElement();
			}
			else
			{
				builder.OpenComponent<LayoutDesignerFontFamilyEditor>(34);
				builder.AddComponentParameter(35, "FontFamilyNames", field.FontFamilyNames);
				builder.AddComponentParameter(36, "Value", field.DisplayValue);
				builder.AddComponentParameter(37, "ValueChanged", EventCallback.Factory.Create<string>(this, value => SetFontFamilyValue(field, value)));
				builder.AddComponentParameter(38, "ChooseMoreFonts", EventCallback.Factory.Create(this, () => ChooseMoreFonts(field)));
				builder.AddComponentParameter(39, "AllowUserInput", field.FontFamilyAllowsText);
				builder.AddComponentParameter(40, "CanSelectMoreFonts", field.CanSelectMoreFonts);
				builder.AddComponentParameter(41, "CanClear", field.CanBeEmpty);
				builder.AddComponentParameter(42, "IsReadOnly", field.IsReadOnly);
				builder.CloseComponent();
			}
		}
		else if (field.IsFontSize)
		{
			if (field.IsReadOnly)
			{
				builder.OpenElement(43, "input");
				builder.AddAttribute(44, "class", "form-control form-control-sm");
				builder.AddAttribute(45, "value", field.DisplayValue);
				builder.AddAttribute(46, "disabled");
				builder.AddAttribute(47, CssScope);
				builder.CloseElement();
			}
			else
			{
				builder.OpenComponent<DisplayEditorFontSize>(48);
				builder.AddComponentParameter(49, "ContextId", "layout-designer-" + field.UniqueID);
				builder.AddComponentParameter(50, "FieldName", field.UniqueID);
				builder.AddComponentParameter(51, "TabIndex", 0);
				builder.AddComponentParameter(52, "Value", field.DisplayValue);
				builder.AddComponentParameter(53, "CanClear", field.CanBeEmpty);
				builder.AddComponentParameter(54, "UpdateOnInput", false);
				builder.AddComponentParameter(55, "ValueChanged", EventCallback.Factory.Create<string>(this, value => SetFontSizeValue(field, value)));
				builder.CloseComponent();
			}
		}
		else if (field.IsOpacity)
		{
			// The opacity editor has no read-only branch; it receives IsReadOnly and its range
			// from the field.
			builder.OpenComponent<LayoutDesignerOpacityEditor>(56);
			builder.AddComponentParameter(57, "Value", field.DisplayValue);
			builder.AddComponentParameter(58, "ValueChanged", EventCallback.Factory.Create<string>(this, value => SetOpacityValue(field, value)));
			builder.AddComponentParameter(59, "MinValue", field.OpacityMinValue);
			builder.AddComponentParameter(60, "MaxValue", field.OpacityMaxValue);
			builder.AddComponentParameter(61, "CanClear", field.CanBeEmpty);
			builder.AddComponentParameter(62, "IsReadOnly", field.IsReadOnly);
			builder.CloseComponent();
		}
		else if (field.IsColor)
		{
			if (field.IsReadOnly)
			{
				builder.OpenElement(63, "input");
				builder.AddAttribute(64, "class", "form-control form-control-sm");
				builder.AddAttribute(65, "value", field.DisplayValue);
				builder.AddAttribute(66, "disabled");
				builder.AddAttribute(67, CssScope);
				builder.CloseElement();
			}
			else
			{
				builder.OpenComponent<DisplayEditorColorSelect>(68);
				builder.AddComponentParameter(69, "ContextId", "layout-designer-" + field.UniqueID);
				builder.AddComponentParameter(70, "FieldName", field.UniqueID);
				builder.AddComponentParameter(71, "TabIndex", 0);
				builder.AddComponentParameter(72, "Value", field.DisplayValue);
				builder.AddComponentParameter(73, "CanClear", field.CanBeEmpty);
				builder.AddComponentParameter(74, "ValueChanged", EventCallback.Factory.Create<string>(this, value => SetColorValue(field, value)));
				builder.CloseComponent();
			}
		}
		else if (field.IsAsset)
		{
			builder.OpenElement(75, "div");
			builder.AddAttribute(76, "class", "input-group input-group-sm");
			builder.AddAttribute(77, CssScope);
			builder.OpenElement(78, "input");
			// Asset inputs show and edit RawValue rather than DisplayValue; typed text is
			// committed like a plain text field.
			builder.AddAttribute(79, "class", "form-control");
			builder.AddAttribute(80, "value", field.RawValue);
			builder.AddAttribute(81, "disabled", field.IsReadOnly);
			builder.AddAttribute(82, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, args => SetTextValue(field, args)));
			builder.AddAttribute(83, CssScope);
			builder.CloseElement();

			if (field.IsFile)
			{
				builder.OpenElement(84, "button");
				builder.AddAttribute(85, "type", "button");
				builder.AddAttribute(86, "class", "btn btn-outline-secondary zp-layout-designer-icon-button");
				builder.AddAttribute(87, "disabled", field.IsReadOnly);
				builder.AddAttribute(88, "title", "Datei auswählen");
				builder.AddAttribute(89, "aria-label", "Datei auswählen");
				builder.AddAttribute(90, "onclick", EventCallback.Factory.Create<WebMouseEventArgs>(this, () => SelectFile(field)));
				builder.AddAttribute(91, CssScope);
				builder.AddMarkupContent(92, "<i class=\"zp-btn-only-icon bi bi-file-earmark\" b-qclaqqlvu2></i>");
				builder.CloseElement();
			}
			else if (field.IsLogo)
			{
				builder.OpenElement(93, "button");
				builder.AddAttribute(94, "type", "button");
				builder.AddAttribute(95, "class", "btn btn-outline-secondary zp-layout-designer-icon-button");
				builder.AddAttribute(96, "disabled", field.IsReadOnly);
				builder.AddAttribute(97, "title", "Logo auswählen");
				builder.AddAttribute(98, "aria-label", "Logo auswählen");
				builder.AddAttribute(99, "onclick", EventCallback.Factory.Create<WebMouseEventArgs>(this, () => SelectLogo(field)));
				builder.AddAttribute(100, CssScope);
				builder.AddMarkupContent(101, "<i class=\"zp-btn-only-icon bi bi-image\" b-qclaqqlvu2></i>");
				builder.CloseElement();
			}
			else
			{
				builder.OpenElement(102, "button");
				builder.AddAttribute(103, "type", "button");
				builder.AddAttribute(104, "class", "btn btn-outline-secondary zp-layout-designer-icon-button");
				builder.AddAttribute(105, "disabled", field.IsReadOnly);
				builder.AddAttribute(106, "title", "Bild auswählen");
				builder.AddAttribute(107, "aria-label", "Bild auswählen");
				builder.AddAttribute(108, "onclick", EventCallback.Factory.Create<WebMouseEventArgs>(this, () => SelectImage(field)));
				builder.AddAttribute(109, CssScope);
				builder.AddMarkupContent(110, "<i class=\"zp-btn-only-icon bi bi-image\" b-qclaqqlvu2></i>");
				builder.CloseElement();
			}

			if (field.CanBeEmpty)
			{
				builder.OpenElement(111, "button");
				builder.AddAttribute(112, "type", "button");
				builder.AddAttribute(113, "class", "btn btn-outline-secondary zp-layout-designer-icon-button");
				builder.AddAttribute(114, "disabled", field.IsReadOnly);
				builder.AddAttribute(115, "title", "Leeren");
				builder.AddAttribute(116, "aria-label", "Wert leeren");
				builder.AddAttribute(117, "onclick", EventCallback.Factory.Create<WebMouseEventArgs>(this, () => ClearValue(field)));
				builder.AddAttribute(118, CssScope);
				builder.AddMarkupContent(119, "<i class=\"zp-btn-only-icon bi bi-x\" b-qclaqqlvu2></i>");
				builder.CloseElement();
			}

			builder.CloseElement();
		}
		else if (field.IsInteger || field.IsDouble)
		{
			builder.OpenElement(120, "input");
			builder.AddAttribute(121, "class", "form-control form-control-sm");
			builder.AddAttribute(122, "type", "number");
			builder.AddAttribute(123, "value", GetPendingNumberValue(field));
			builder.AddAttribute(124, "disabled", field.IsReadOnly);
			// Typing only updates the pending buffer; blur or Enter commits the value, so partial
			// numbers are not sent to the session on each keystroke.
			builder.AddAttribute(125, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, args => SetPendingNumberValue(field, args)));
			builder.AddAttribute(126, "onblur", EventCallback.Factory.Create<FocusEventArgs>(this, () => CommitPendingNumberValue(field)));
			builder.AddAttribute(127, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, args => HandlePendingNumberValueKeyDown(field, args)));
			builder.AddAttribute(128, CssScope);
			builder.CloseElement();
		}
		else
		{
			// Fallback for any other field type: free text committed on change.
			builder.OpenElement(129, "input");
			builder.AddAttribute(130, "class", "form-control form-control-sm");
			builder.AddAttribute(131, "type", "text");
			builder.AddAttribute(132, "value", field.DisplayValue);
			builder.AddAttribute(133, "disabled", field.IsReadOnly);
			builder.AddAttribute(134, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, args => SetTextValue(field, args)));
			builder.AddAttribute(135, CssScope);
			builder.CloseElement();
		}
	}

	/// <summary>
	/// Shows errors above the preview, with this component's errorText taking precedence over the
	/// session's PreviewError. Below that comes the iframe when a preview URL exists, otherwise a
	/// placeholder saying whether a preview is being built.
	/// </summary>
	private void RenderPreview(RenderTreeBuilder builder, LayoutDesignerWorkspaceSession currentSession)
	{
		builder.OpenElement(0, "main");
		builder.AddAttribute(1, "class", "zp-layout-designer-preview");
		builder.AddAttribute(2, CssScope);

		if (!string.IsNullOrWhiteSpace(errorText))
		{
			builder.OpenElement(3, "div");
			builder.AddAttribute(4, "class", "alert alert-danger m-3");
			builder.AddAttribute(5, CssScope);
			builder.AddContent(6, errorText);
			builder.CloseElement();
		}
		else if (!string.IsNullOrWhiteSpace(currentSession.PreviewError))
		{
			builder.OpenElement(7, "div");
			builder.AddAttribute(8, "class", "alert alert-warning m-3");
			builder.AddAttribute(9, CssScope);
			builder.AddContent(10, currentSession.PreviewError);
			builder.CloseElement();
		}

		// The iframe's class is what the bridge script looks for, so it must stay in line with the
		// selector there.
		if (!string.IsNullOrWhiteSpace(currentSession.PreviewUrl))
		{
			builder.OpenElement(11, "iframe");
			builder.AddAttribute(12, "id", "zp-layout-designer-frame");
			builder.AddAttribute(13, "class", "zp-layout-designer-frame");
			builder.AddAttribute(14, "title", "Layout-Vorschau");
			builder.AddAttribute(15, "src", currentSession.PreviewUrl);
			builder.AddAttribute(16, CssScope);
			builder.CloseElement();
		}
		else
		{
			builder.OpenElement(17, "div");
			builder.AddAttribute(18, "class", "zp-layout-designer-placeholder");
			builder.AddAttribute(19, CssScope);
			if (currentSession.IsPreviewBusy)
			{
				builder.AddMarkupContent(20, "<span b-qclaqqlvu2>Vorschau wird erstellt…</span>");
			}
			else
			{
				builder.AddMarkupContent(21, "<span b-qclaqqlvu2>Keine Vorschau verfügbar.</span>");
			}
			builder.CloseElement();
		}

		builder.CloseElement();
	}

	/// <summary>
	/// Save is disabled without a session or while busy; Cancel goes through RequestCloseAsync, so
	/// unsaved changes are still asked about.
	/// </summary>
	private void RenderWorkspaceFooter(RenderTreeBuilder builder)
	{
		builder.OpenElement(0, "button");
		builder.AddAttribute(1, "class", "btn btn-primary");
		builder.AddAttribute(2, "disabled", session == null || session.IsBusy);
		builder.AddAttribute(3, "onclick", EventCallback.Factory.Create<WebMouseEventArgs>(this, HidePopupOK));
		builder.AddAttribute(4, CssScope);
		builder.AddContent(5, "Speichern");
		builder.CloseElement();

		builder.OpenElement(6, "button");
		builder.AddAttribute(7, "class", "btn btn-secondary");
		builder.AddAttribute(8, "onclick", EventCallback.Factory.Create<WebMouseEventArgs>(this, RequestCloseAsync));
		builder.AddAttribute(9, CssScope);
		builder.AddContent(10, "Abbrechen");
		builder.CloseElement();
	}

	/// <summary>
	/// The name is taken on change, meaning when the input loses focus; the color goes through
	/// SetVariantDialogColor, which replaces a blank value with white.
	/// </summary>
	private void RenderVariantDialogBody(RenderTreeBuilder builder)
	{
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "mb-3");
		builder.AddAttribute(2, CssScope);
		builder.AddMarkupContent(3, "<label class=\"form-label\" b-qclaqqlvu2>Name</label>\n");
		builder.OpenElement(4, "input");
		builder.AddAttribute(5, "class", "form-control");
		builder.AddAttribute(6, "value", variantDialogName);
		builder.AddAttribute(7, "disabled", isVariantDialogConfirming);
		builder.AddAttribute(8, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, args => { variantDialogName = ConvertHelper.ToString(args.Value); }));
		builder.AddAttribute(9, CssScope);
		builder.CloseElement();
		builder.CloseElement();

		builder.OpenElement(10, "div");
		builder.AddAttribute(11, CssScope);
		builder.AddMarkupContent(12, "<label class=\"form-label\" b-qclaqqlvu2>Farbe</label>\n");
		builder.OpenComponent<DisplayEditorColorSelect>(13);
		builder.AddComponentParameter(14, "ContextId", "layout-designer-variant-dialog");
		builder.AddComponentParameter(15, "FieldName", "variant-color");
		builder.AddComponentParameter(16, "TabIndex", 0);
		builder.AddComponentParameter(17, "Value", variantDialogColor);
		builder.AddComponentParameter(18, "ValueChanged", EventCallback.Factory.Create<string>(this, SetVariantDialogColor));
		builder.CloseComponent();
		builder.CloseElement();
	}

	/// <summary>
	/// Both buttons are disabled while a confirm is running; Cancel only clears the mode.
	/// </summary>
	private void RenderVariantDialogFooter(RenderTreeBuilder builder)
	{
		builder.OpenElement(0, "button");
		builder.AddAttribute(1, "class", "btn btn-primary");
		builder.AddAttribute(2, "disabled", isVariantDialogConfirming);
		builder.AddAttribute(3, "onclick", EventCallback.Factory.Create<WebMouseEventArgs>(this, ConfirmVariantDialog));
		builder.AddAttribute(4, CssScope);
		builder.AddContent(5, VariantDialogConfirmText);
		builder.CloseElement();

		builder.OpenElement(6, "button");
		builder.AddAttribute(7, "class", "btn btn-secondary");
		builder.AddAttribute(8, "disabled", isVariantDialogConfirming);
		builder.AddAttribute(9, "onclick", EventCallback.Factory.Create<WebMouseEventArgs>(this, CloseVariantDialog));
		builder.AddAttribute(10, CssScope);
		builder.AddContent(11, "Abbrechen");
		builder.CloseElement();
	}

	/// <summary>
	/// Cleans up when the component leaves the render tree: runs the cancel path if no result was
	/// produced, unregisters the bridge, releases the .NET reference, and disposes the session.
	/// </summary>
	public async ValueTask DisposeAsync()
	{
		if (!didOkOrCancel)
		{
			await HidePopupCancel();
		}

		try
		{
			// Any error from the unregister call is ignored, so the remaining cleanup still runs.
			await JSRuntime.InvokeVoidAsync("unregisterLayoutDesignerWorkspaceBridge");
		}
		catch
		{
		}

		_objRef?.Dispose();
		_objRef = null;

		// The handler is removed before disposal, so the disposed session holds no reference back
		// to this component.
		if (session != null)
		{
			session.StateChanged -= OnSessionStateChanged;
		}

		session?.Dispose();
	}
}
