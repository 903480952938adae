/*
 * Routes calls from the page-editing script in the preview to host-side handlers and turns each
 * handler's outcome into a JSON string for the caller. DispatchScriptCall accepts only method
 * names with the "onPageEditing_" prefix, converts the payload to a JObject once, and picks a
 * handler by exact name. Each handler deserializes the JObject into its own API model and calls a
 * freshly created OnPageEditingScriptCommunicatonImplementation or
 * OnPageEditingLayoutScriptCommunicatonImplementation. Quick handlers return their result at once.
 * Handlers that open dialogs or edit images queue their work on
 * MainHost.Instance.IdleQueueProcessor and reply right away, then later push the real outcome back
 * through NotifyInlineEditingScript under a name ending in "IntoEditor". The owner form, the modal
 * service getter and the browser are shared by every handler, and the current tree page id is read
 * from the owner's context, falling back to 0 when there is no owner.
 */
#nullable disable

#pragma warning disable BL0005

using System;
using System.Threading.Tasks;
using Microsoft.Web.WebView2.WinForms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Preview.UI.InlineEditing.OnPageEditing.GeneralPurpose;
using NorvoFen.Main.Preview.UI.InlineEditing.OnPageEditing.LayoutEditing;
using NorvoFen.Main.Shell.MainWindow;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBase.Sys.Json;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.Main.Preview.UI.InlineEditing.OnPageEditing;

/// <summary>
/// One instance serves one owner form and browser and holds no per-call state, so calls can be
/// dispatched repeatedly. Every handler builds a new implementation object instead of keeping one.
/// </summary>
internal sealed class InternalPreviewPageEditingScriptCommunicator
{
	private readonly MainShellForm owner;
	/// <summary>
	/// Stored as a function rather than a service instance, so the modal service is fetched anew
	/// each time the modal property is read.
	/// </summary>
	private readonly Func<Blazored.Modal.Services.IModalService> modalServiceGetter;
	private readonly WebView2 browser;

	public InternalPreviewPageEditingScriptCommunicator(MainShellForm owner, Func<Blazored.Modal.Services.IModalService> modalServiceGetter, WebView2 browser)
	{
		this.owner = owner;
		this.modalServiceGetter = modalServiceGetter;
		this.browser = browser;
	}

	/// <summary>
	/// Read through the global host on every access, so the loaded check in DispatchScriptCall
	/// always sees the host's current project.
	/// </summary>
	private static WebProject Project => MainHost.Instance.Project;

	/// <summary>
	/// Calls the getter on each access. Inside queued lambdas it is read when the lambda runs, not
	/// when the work was queued.
	/// </summary>
	private Blazored.Modal.Services.IModalService modal => this.modalServiceGetter();

	/// <summary>
	/// Returns false when the call is not handled here, and true when it is handled, with result
	/// holding the serialized reply or null. For example, "onPageEditing_getColorPalette" gives
	/// true and the palette as JSON, "openFile" gives false, and "onPageEditing_unknown" also gives
	/// false after its data has been parsed.
	/// </summary>
	public bool DispatchScriptCall(string method, object data, out string result, AlternativeNotifyInlineEditingScriptDelegate alternativeNotifyToJSMethod = null)
	{
		// Names without the prefix are rejected before any parsing, and returning false tells the
		// caller this communicator did not take the call.
		if (!method.StartsWith("onPageEditing_"))
		{
			result = null;
			return false;
		}
		// With no loaded project the call counts as handled but yields a null result, so no
		// handler runs against an empty project.
		if (!NorvoFen.Main.Preview.UI.InlineEditing.OnPageEditing.InternalPreviewPageEditingScriptCommunicator.Project.IsLoaded)
		{
			result = null;
			return true;
		}

		// The payload is converted once here and shared by whichever handler is chosen. Handlers
		// that call json?.ToObject tolerate a null object, while the others call ToObject
		// directly.
		var jObject = NorvoFenJsonHelper.GetJObject(data);

		switch (method)
		{
			// Each case serializes the handler's anonymous object with Newtonsoft, so the property
			// names chosen in the handlers become the JSON keys the script reads.
			case "onPageEditing_showPageOpenGraphProperties":
				result = JsonConvert.SerializeObject(showPageOpenGraphProperties(jObject, alternativeNotifyToJSMethod));
				return true;

			case "onPageEditing_showImageProperties":
				result = JsonConvert.SerializeObject(showImageProperties(jObject, alternativeNotifyToJSMethod));
				return true;

			case "onPageEditing_showPageGoogleProperties":
				result = JsonConvert.SerializeObject(showPageGoogleProperties(jObject, alternativeNotifyToJSMethod));
				return true;

			case "onPageEditing_getArticleById":
				result = JsonConvert.SerializeObject(getArticle(jObject));
				return true;

			case "onPageEditing_getUsedWebFontFamilies":
				result = JsonConvert.SerializeObject(getUsedWebFontFamilies(jObject));
				return true;

			case "onPageEditing_getWebFontsCssUrl":
				result = JsonConvert.SerializeObject(getWebFontsCssUrl(jObject));
				return true;

			case "onPageEditing_prepareWebFontForEditor":
				result = JsonConvert.SerializeObject(prepareWebFontForEditor(jObject));
				return true;

			case "onPageEditing_getColorPalette":
				result = JsonConvert.SerializeObject(getColorPalette(jObject));
				return true;

			case "onPageEditing_getImageForImageOid":
				result = JsonConvert.SerializeObject(getImageForImageOid(jObject));
				return true;

			case "onPageEditing_storeArticle":
				result = JsonConvert.SerializeObject(storeArticle(jObject));
				return true;

			case "onPageEditing_insertImage":
				result = JsonConvert.SerializeObject(insertImage(jObject, alternativeNotifyToJSMethod));
				return true;

			case "onPageEditing_showMessageBox":
				result = JsonConvert.SerializeObject(showMessageBox(jObject));
				return true;

			case "onPageEditing_showImageInImageManagementForm":
				result = JsonConvert.SerializeObject(showImageInImageManagementForm(jObject, alternativeNotifyToJSMethod));
				return true;

			case "onPageEditing_editImage":
				result = JsonConvert.SerializeObject(editImage(jObject, alternativeNotifyToJSMethod));
				return true;

			case "onPageEditing_pickColor":
				result = JsonConvert.SerializeObject(pickColor(jObject));
				return true;

			case "onPageEditing_selectColor":
				result = JsonConvert.SerializeObject(selectColor(jObject));
				return true;

			case "onPageEditing_selectColorSimple":
				result = JsonConvert.SerializeObject(selectColorSimple(jObject));
				return true;

			case "onPageEditing_selectCssBackgroundImage":
				result = JsonConvert.SerializeObject(selectCssBackgroundImage(jObject, alternativeNotifyToJSMethod));
				return true;

			case "onPageEditing_insertLink":
				result = JsonConvert.SerializeObject(insertLink(jObject, alternativeNotifyToJSMethod));
				return true;

			case "onPageEditing_insertMoreFonts":
				result = JsonConvert.SerializeObject(insertMoreFonts(jObject, alternativeNotifyToJSMethod));
				return true;

			case "onPageEditing_setEditingMode":
				result = JsonConvert.SerializeObject(setEditingMode(jObject));
				return true;

			case "onPageEditing_getInsertableWidgets":
				result = JsonConvert.SerializeObject(getInsertableWidgets(jObject));
				return true;

			case "onPageEditing_getInsertableArticleGroups":
				result = JsonConvert.SerializeObject(getInsertableArticleGroups(jObject));
				return true;

			case "onPageEditing_getInsertableImages":
				result = JsonConvert.SerializeObject(getInsertableImages(jObject));
				return true;

			case "onPageEditing_getLayoutUiSettings":
				result = JsonConvert.SerializeObject(handleGetLayoutUiSettings(jObject));
				return true;

			case "onPageEditing_getLayoutValues":
				result = JsonConvert.SerializeObject(handleGetLayoutValues(jObject));
				return true;

			case "onPageEditing_setLayoutValues":
				result = JsonConvert.SerializeObject(handleSetLayoutValues(jObject));
				return true;

			case "onPageEditing_getNewContainerCheckBoxState":
				result = JsonConvert.SerializeObject(handleGetNewContainerCheckBoxState(jObject));
				return true;

			case "onPageEditing_setNewContainerCheckBoxState":
				result = JsonConvert.SerializeObject(handleSetNewContainerCheckBoxState(jObject));
				return true;
		}

		// Reached only for prefixed names that match no case, so these are reported as not
		// handled, just like names without the prefix.
		result = null;
		return false;
	}

	private object getUsedWebFontFamilies(JObject json) => new OnPageEditingScriptCommunicatonImplementation(this.owner, this.browser, this.modal).GetUsedWebFontFamilies();

	private object getWebFontsCssUrl(JObject json) => new OnPageEditingScriptCommunicatonImplementation(this.owner, this.browser, this.modal).GetWebFontsCssUrl();

	/// <summary>
	/// The whole JObject is bound to the model, so the JSON property names must match that model's
	/// members for the values to arrive.
	/// </summary>
	private object prepareWebFontForEditor(JObject json) => new OnPageEditingScriptCommunicatonImplementation(this.owner, this.browser, this.modal).PrepareWebFontForEditor(json.ToObject<OnPageEditingPrepareWebFontForEditorApiModel>());

	private object getColorPalette(JObject json) => new OnPageEditingScriptCommunicatonImplementation(this.owner, this.browser, this.modal).GetColorPalette();

	/// <summary>
	/// The image is looked up by the "oid" string together with the current page id. The page id is
	/// 0 when there is no owner form.
	/// </summary>
	private object getImageForImageOid(JObject json)
	{
		int treeCurrentPageId = this.owner?.Context.PagesAndPreview.TreeCurrentPageId ?? 0;
		return new OnPageEditingScriptCommunicatonImplementation(this.owner, this.browser, this.modal).GetImageForImageOid(json.GetString("oid"), treeCurrentPageId);
	}

	private object getArticle(JObject json) => new OnPageEditingScriptCommunicatonImplementation(this.owner, this.browser, this.modal).GetArticle(json.ToObject<OnPageEditingReadArticleApiModel>());

	/// <summary>
	/// The reply always reports success true with the stored article. An exception from
	/// StoreArticle is not caught here and passes through DispatchScriptCall to its caller.
	/// </summary>
	private object storeArticle(JObject json)
	{
		var onPageEditingArticleApiModel = new OnPageEditingScriptCommunicatonImplementation(this.owner, this.browser, this.modal).StoreArticle(json.ToObject<OnPageEditingArticleApiModel>());
		return new { success = true, article = onPageEditingArticleApiModel };
	}

	private object insertImage(JObject json, AlternativeNotifyInlineEditingScriptDelegate alternativeNotifyToJSMethod)
	{
		// Null-tolerant deserialization: with no payload the model is null, and both replies then
		// carry a null unique.
		OnPageEditingInsertImageApiModel model = json?.ToObject<OnPageEditingInsertImageApiModel>();
		// The insert is queued to run later, so the script gets the immediate reply below first
		// and the outcome only through the later notification.
		MainHost.Instance.IdleQueueProcessor.AddAsync("insertImage", async () =>
		{
			// The page id is read when the queued work runs, not when the call arrived, so it
			// reflects whichever page is current at that moment.
			int treeCurrentPageId = this.owner?.Context.PagesAndPreview.TreeCurrentPageId ?? 0;
			OnPageEditingInsertImageResultApiModel result = await new OnPageEditingScriptCommunicatonImplementation(this.owner, this.browser, this.modal).InsertImage(model, treeCurrentPageId);

			// The script matches this message to its request by unique. Success means only that
			// the implementation returned a non-null result.
			await NotifyInlineEditingScript("insertImageIntoEditor", JsonConvert.SerializeObject(new { unique = model?.Unique, success = (result != null), results = result }), alternativeNotifyToJSMethod);
		});

		// success true here means only that the work was queued. warteStatusMeldungAuf set to true
		// goes with every queued reply, and results stays null until "insertImageIntoEditor"
		// arrives.
		return new { unique = model?.Unique, success = true, warteStatusMeldungAuf = true, results = default(object) };
	}

	/// <summary>
	/// Follows the same queue-and-notify pattern as insertImage, awaiting EditImageAsync and
	/// answering through "editImageIntoEditor".
	/// </summary>
	private object editImage(JObject json, AlternativeNotifyInlineEditingScriptDelegate alternativeNotifyToJSMethod)
	{
		OnPageEditingEditImageApiModel model = json?.ToObject<OnPageEditingEditImageApiModel>();
		MainHost.Instance.IdleQueueProcessor.AddAsync("editImage", async () =>
		{
			int treeCurrentPageId = this.owner?.Context.PagesAndPreview.TreeCurrentPageId ?? 0;
			OnPageEditingEditImageResultApiModel result = await new OnPageEditingScriptCommunicatonImplementation(this.owner, this.browser, this.modal).EditImageAsync(model, treeCurrentPageId);

			await NotifyInlineEditingScript("editImageIntoEditor", JsonConvert.SerializeObject(new { unique = model?.Unique, success = (result != null), results = result }), alternativeNotifyToJSMethod);
		});

		return new { unique = model?.Unique, success = true, warteStatusMeldungAuf = true, results = default(object) };
	}

	private object showImageProperties(JObject json, AlternativeNotifyInlineEditingScriptDelegate alternativeNotifyToJSMethod)
	{
		// Unlike insertImage, ToObject is called without a null check, so this handler needs a
		// payload object.
		OnPageEditingShowImagePropertiesApiModel model = json.ToObject<OnPageEditingShowImagePropertiesApiModel>();
		MainHost.Instance.IdleQueueProcessor.AddAsync("showImageProperties", async () =>
		{
			// A static implementation method is used here, so it receives only the model and the
			// modal service that is current when the work runs.
			OnPageEditingShowImagePropertiesResultApiModel result = await OnPageEditingScriptCommunicatonImplementation.ShowImageProperties(model, this.modal);

			await NotifyInlineEditingScript("showImagePropertiesIntoEditor", JsonConvert.SerializeObject(new { unique = model?.Unique, success = (result != null), results = result }), alternativeNotifyToJSMethod);
		});

		return new { unique = model?.Unique, success = true, warteStatusMeldungAuf = true, results = default(object) };
	}

	private object showPageOpenGraphProperties(JObject json, AlternativeNotifyInlineEditingScriptDelegate alternativeNotifyToJSMethod)
	{
		OnPageEditingShowOpenGraphPropertiesApiModel model = json.ToObject<OnPageEditingShowOpenGraphPropertiesApiModel>();

		// Queued like the other dialog handlers, and the owner's context is handed to the
		// implementation together with the modal service.
		MainHost.Instance.IdleQueueProcessor.AddAsync("showPageOpenGraphProperties", async () =>
		{
			var result = await OnPageEditingScriptCommunicatonImplementation.ShowPageOpenGraphProperties(model, this.modal, this.owner.Context);

			await NotifyInlineEditingScript("showPageOpenGraphPropertiesIntoEditor", JsonConvert.SerializeObject(new { unique = model?.Unique, success = (result != null), results = result }), alternativeNotifyToJSMethod);
		});

		return new { unique = model?.Unique, success = true, warteStatusMeldungAuf = true, results = default(object) };
	}

	private object showPageGoogleProperties(JObject json, AlternativeNotifyInlineEditingScriptDelegate alternativeNotifyToJSMethod)
	{
		OnPageEditingShowPageGooglePropertiesApiModel model = json.ToObject<OnPageEditingShowPageGooglePropertiesApiModel>();

		// Mirrors showPageOpenGraphProperties and differs only in the implementation method and
		// the notification name.
		MainHost.Instance.IdleQueueProcessor.AddAsync("showPageGoogleProperties", async () =>
		{
			var result = await OnPageEditingScriptCommunicatonImplementation.ShowPageGoogleProperties(model, this.modal, this.owner.Context);
			await NotifyInlineEditingScript("showPageGooglePropertiesIntoEditor", JsonConvert.SerializeObject(new { unique = model?.Unique, success = (result != null), results = result }), alternativeNotifyToJSMethod);
		});

		return new { unique = model?.Unique, success = true, warteStatusMeldungAuf = true, results = default(object) };
	}

	private object showMessageBox(JObject json)
	{
		OnPageEditingShowMessageBoxApiModel model = json.ToObject<OnPageEditingShowMessageBoxApiModel>();

		// The message box is queued and nothing is sent back to the script afterwards, so the
		// immediate reply is the only answer.
		MainHost.Instance.IdleQueueProcessor.AddAsync("showMessageBox", async () =>
		{
			await new OnPageEditingScriptCommunicatonImplementation(this.owner, this.browser, this.modal).ShowMessageBoxAsync(model);
		});

		// This reply sets unique to the constant true instead of echoing a request value, and it
		// carries no warteStatusMeldungAuf flag.
		return new { unique = true, success = true, results = default(object) };
	}

	private object showImageInImageManagementForm(JObject json, AlternativeNotifyInlineEditingScriptDelegate alternativeNotifyToJSMethod)
	{
		OnPageEditingShowImageInImageManagementFormApiModel model = json?.ToObject<OnPageEditingShowImageInImageManagementFormApiModel>();

		MainHost.Instance.IdleQueueProcessor.AddAsync("showImageInImageManagementForm", async () =>
		{
			int treeCurrentPageId = this.owner?.Context.PagesAndPreview.TreeCurrentPageId ?? 0;
			// This implementation call is synchronous inside the queued lambda, and only the
			// notification that follows is awaited.
			OnPageEditingShowImageInImageManagementFormResultApiModel result = new OnPageEditingScriptCommunicatonImplementation(this.owner, this.browser, this.modal).ShowImageInImageManagementForm(model, treeCurrentPageId);

			await NotifyInlineEditingScript("showImageInImageManagementFormIntoEditor", JsonConvert.SerializeObject(new { unique = model?.Unique, success = (result != null), results = result }), alternativeNotifyToJSMethod);
		});

		return new { unique = model?.Unique, success = true, warteStatusMeldungAuf = true, results = default(object) };
	}

	/// <summary>
	/// Runs at once with no queueing. success needs both a non-null result and that result's own
	/// Success flag, so a returned result with Success false still reports failure.
	/// </summary>
	private object pickColor(JObject json)
	{
		OnPageEditingPickColorApiModel model = json.ToObject<OnPageEditingPickColorApiModel>();
		OnPageEditingPickColorResultApiModel result = new OnPageEditingScriptCommunicatonImplementation(this.owner, this.browser, this.modal).PickColor(model);
		return new { success = result!=null && result.Success, result };
	}

	private object selectColor(JObject json)
	{
		OnPageEditingSelectColorApiModel model = json.ToObject<OnPageEditingSelectColorApiModel>();
		// The palette comes back through an out parameter and is sent next to the result under
		// "palette". It is included even when success is false.
		var result = new OnPageEditingScriptCommunicatonImplementation(this.owner, this.browser, this.modal).SelectColor(model, out var paletteBase64);
		return new { success = result != null && result.Success, result, palette = paletteBase64 };
	}

	private object selectColorSimple(JObject json)
	{
		OnPageEditingSelectColorSimpleApiModel model = json.ToObject<OnPageEditingSelectColorSimpleApiModel>();
		// Same shape as selectColor but calls the implementation's SelectColorSimple.
		var result = new OnPageEditingScriptCommunicatonImplementation(this.owner, this.browser, this.modal).SelectColorSimple(model, out var paletteBase64);
		return new { success = result != null && result.Success, result, palette = paletteBase64 };
	}

	private object selectCssBackgroundImage(JObject json, AlternativeNotifyInlineEditingScriptDelegate alternativeNotifyToJSMethod)
	{
		OnPageEditingSelectCssBackgroundImageApiModel model = json.ToObject<OnPageEditingSelectCssBackgroundImageApiModel>();

		MainHost.Instance.IdleQueueProcessor.AddAsync("selectCssBackgroundImage", async () =>
		{
			// The callback passed in lets the implementation push intermediate layout state. Each
			// time it is invoked, the layout values built from info go to the script as
			// "layoutUIValueChanged", apart from the final reply.
			var (result, layoutValues) = await new OnPageEditingScriptCommunicatonImplementation(this.owner, this.browser, this.modal).SelectCssBackgroundImageAsync(model, async (info) =>
			{
				await this.NotifyInlineEditingScript("layoutUIValueChanged", JsonConvert.SerializeObject(OnPageEditingLayoutScriptCommunicatonImplementation.CoreGetLayoutValuesResult(info)), alternativeNotifyToJSMethod);
			});

			// The final message carries both parts of the returned tuple and, unlike most
			// notifications, takes success from result.Success rather than from the result merely
			// being non-null.
			await NotifyInlineEditingScript("selectCssBackgroundImageIntoEditor", JsonConvert.SerializeObject(new { unique = model?.Unique, success = (result != null && result.Success), result, layoutValues }), alternativeNotifyToJSMethod);
		});

		return new { unique = model?.Unique, success = true, warteStatusMeldungAuf = true, results = default(object) };
	}

	private object insertLink(JObject json, AlternativeNotifyInlineEditingScriptDelegate alternativeNotifyToJSMethod)
	{
		// Null-tolerant like insertImage: without a payload, the InsertLink call receives a null
		// model.
		OnPageEditingInsertLinkApiModel model = json?.ToObject<OnPageEditingInsertLinkApiModel>();
		MainHost.Instance.IdleQueueProcessor.AddAsync("insertLink", async () =>
		{
			OnPageEditingInsertLinkResultApiModel result = await new OnPageEditingScriptCommunicatonImplementation(this.owner, this.browser, this.modal).InsertLink(model);

			await NotifyInlineEditingScript("insertLinkIntoEditor", JsonConvert.SerializeObject(new { unique = model?.Unique, success = (result != null), results = result }), alternativeNotifyToJSMethod);
		});

		return new { unique = model?.Unique, success = true, warteStatusMeldungAuf = true, results = default(object) };
	}

	private object insertMoreFonts(JObject json, AlternativeNotifyInlineEditingScriptDelegate alternativeNotifyToJSMethod)
	{
		// Neither this reply nor its later notification carries a unique value, so the script gets
		// no per-request tag from either message.
		OnPageEditingInsertMoreFontsApiModel model = json.ToObject<OnPageEditingInsertMoreFontsApiModel>();
		MainHost.Instance.IdleQueueProcessor.AddAsync("insertMoreFonts", async () =>
		{
			OnPageEditingInsertMoreFontsResultApiModel result = await new OnPageEditingScriptCommunicatonImplementation(this.owner, this.browser, this.modal).InsertMoreFonts(model);

			await NotifyInlineEditingScript("insertMoreFontsIntoEditor", JsonConvert.SerializeObject(new { success = (result != null), results = result }), alternativeNotifyToJSMethod);
		});

		return new { success = true, warteStatusMeldungAuf = true, results = default(object) };
	}

	/// <summary>
	/// Synchronous, and success only reflects whether SetEditingMode returned a result.
	/// </summary>
	private object setEditingMode(JObject json)
	{
		OnPageEditingSetEditingModeApiModel data = json.ToObject<OnPageEditingSetEditingModeApiModel>();
		OnPageEditingSetEditingModeResultApiModel res = new OnPageEditingScriptCommunicatonImplementation(this.owner, this.browser, this.modal).SetEditingMode(data);
		return new { success = res != null, res };
	}

	private object getInsertableWidgets(JObject json)
	{
		var data = json.ToObject<OnPageEditingGetInsertableWidgetsApiModel>();

		// The insertable lists are built at once, and a null result becomes success false with a
		// null result in the reply.
		var result = new OnPageEditingScriptCommunicatonImplementation(this.owner, this.browser, this.modal).GetInsertableWidgets(data);
		return new { success = result != null, result };
	}

	private object getInsertableArticleGroups(JObject json)
	{
		var data = json.ToObject<OnPageEditingGetInsertableArticleGroupsApiModel>();

		var result = new OnPageEditingScriptCommunicatonImplementation(this.owner, this.browser, this.modal).GetInsertableArticleGroups(data);
		return new { success = result != null, result };
	}

	private object getInsertableImages(JObject json)
	{
		var data = json.ToObject<OnPageEditingGetInsertableImagesApiModel>();

		// Images depend on the current page, so the page id is passed along, and it is 0 without
		// an owner form.
		int treeCurrentPageId = this.owner?.Context.PagesAndPreview.TreeCurrentPageId ?? 0;
		var result = new OnPageEditingScriptCommunicatonImplementation(this.owner, this.browser, this.modal).GetInsertableImages(data, treeCurrentPageId);
		return new { success = result != null, result };
	}

	/// <param name="alternativeNotifyToJSMethod">
	///		If no alternativeNotifyToJSMethod method is supplied (which is the usual case),
	///		the script of our own page preview inside the WebView2 gets notified.
	/// </param>
	private async Task NotifyInlineEditingScript(string methodName, string jsonParameter, AlternativeNotifyInlineEditingScriptDelegate alternativeNotifyToJSMethod)
	{
		// A supplied delegate takes priority. Otherwise the message goes to the owner form's inner
		// iframe, and with neither available nothing is sent and the task just completes.
		if (alternativeNotifyToJSMethod!=null)
			await alternativeNotifyToJSMethod.Invoke(methodName, jsonParameter);
		else
            if (this.owner != null)
				await this.owner.PostMessageToInnerIFrame(methodName, jsonParameter, true);
	}

	private object handleGetLayoutUiSettings(JObject json)
	{
		var data = json.ToObject<OnPageEditingGetLayoutUiSettingsApiModel>();

		int treeCurrentPageId = this.owner?.Context.PagesAndPreview.TreeCurrentPageId ?? 0;
		// The layout implementation is created without the owner, browser or modal service, so
		// layout handlers depend only on the page id and the request data.
		var result = new OnPageEditingLayoutScriptCommunicatonImplementation().GetLayoutUiSettings(treeCurrentPageId);

		return new
		{
			success = result != null,
			result
		};
	}

	private object handleGetLayoutValues(JObject json)
	{
		var data = json.ToObject<OnPageEditingGetLayoutValuesApiModel>();

		int treeCurrentPageId = this.owner?.Context.PagesAndPreview.TreeCurrentPageId ?? 0;
		// Both the raw JObject and its typed model are passed, so the implementation can read
		// fields the model does not declare.
		var result = new OnPageEditingLayoutScriptCommunicatonImplementation().GetLayoutValues(json, data, treeCurrentPageId);

		return new { success = result != null, result };
	}

	private object handleSetLayoutValues(JObject json)
	{
		var data = json.ToObject<OnPageEditingSetLayoutValuesApiModel>();

		int treeCurrentPageId = this.owner?.Context.PagesAndPreview.TreeCurrentPageId ?? 0;
		// Same inputs as handleGetLayoutValues. A non-null result is the only success test, so any
		// failure must surface as a null result to be reported.
		var result = new OnPageEditingLayoutScriptCommunicatonImplementation().SetLayoutValues(json, data, treeCurrentPageId);
		return new { success = result != null, result };
	}

	private object handleGetNewContainerCheckBoxState(JObject json)
	{
		var data = json.ToObject<OnPageEditingGetNewContainerCheckBoxStateApiModel>();

		int treeCurrentPageId = this.owner?.Context.PagesAndPreview.TreeCurrentPageId ?? 0;
		// The page id scopes the checkbox state, so with no owner form the lookup uses page id 0.
		var result = new OnPageEditingLayoutScriptCommunicatonImplementation().GetNewContainerCheckBoxState(data, treeCurrentPageId);
		return new { success = result != null, result };
	}

	private object handleSetNewContainerCheckBoxState(JObject json)
	{
		var data = json.ToObject<OnPageEditingSetNewContainerCheckBoxStateApiModel>();

		int treeCurrentPageId = this.owner?.Context.PagesAndPreview.TreeCurrentPageId ?? 0;
		// Mirrors the getter, passing the typed model and page id and reporting success when a
		// result comes back.
		OnPageEditingSetNewContainerCheckBoxStateResultApiModel result = new OnPageEditingLayoutScriptCommunicatonImplementation().SetNewContainerCheckBoxState(data, treeCurrentPageId);
		return new { success = result != null, result };
	}
}
