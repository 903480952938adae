/*
 * Routes calls from the page-editing script running in the WebView2 preview to host-side handlers
 * and returns each handler's answer as a JSON string. DispatchScriptCall claims every method name
 * with the "onPageEditing_" prefix. It answers nothing while no project is loaded, converts the
 * payload to a JObject, then switches on the full name to a private handler. Each handler turns
 * the payload into its own model type and builds a fresh implementation object for that one call,
 * so the only state kept here is the owner form, modal service and browser given to the
 * constructor. Handlers that open dialogs or change images put their work on the host's idle queue
 * and return a placeholder at once. The real result is pushed to the script later through
 * NotifyInlineEditingScript, tagged with the request's unique value.
 */
using System.Threading.Tasks;
using Microsoft.Web.WebView2.WinForms;
using Blazored.Modal.Services;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.MainMaui.MainWindow;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBase.Sys.Json;
using NorvoFen.Main.MainMaui.Components.Preview.InlineEditing.OnPageEditing.GeneralPurpose;
using NorvoFen.Main.MainMaui.Components.Preview.InlineEditing.OnPageEditing.LayoutEditing;

namespace NorvoFen.Main.MainMaui.Components.Preview.InlineEditing.OnPageEditing;

/// <summary>
/// Adapter between the script bridge and the editing implementations; it keeps no per-call state,
/// so the same instance serves every call from the preview.
/// </summary>
internal sealed class MauiInternalPreviewPageEditingScriptCommunicator
{
    /// <summary>
    /// Owner form; handlers read the current tree page id from its Context and send deferred
    /// results through it. Most reads use ?. so a missing form gives page id 0.
    /// </summary>
    private MauiMainForm _parent;
    /// <summary>
    /// Modal service handed only to the Open Graph and Google properties dialogs.
    /// </summary>
    private IModalService _modal;
    /// <summary>
    /// Browser handed to each OnPageEditingScriptCommunicatonImplementation the handlers create.
    /// </summary>
    private WebView2 _browser;

    /// <summary>
    /// Read on every call, so the loaded check in DispatchScriptCall sees whichever project the
    /// host holds at that moment.
    /// </summary>
    private static WebProject Project => MainHost.Instance.Project;

    public MauiInternalPreviewPageEditingScriptCommunicator(MauiMainForm owner, IModalService modal, WebView2 browser)
    {
        _parent = owner;
        _modal = modal;
        _browser = browser;
    }


    /// <summary>
    /// Returns true when this communicator owns the method, even if result is null, and false so
    /// that another dispatcher can try the name. On true, result holds the handler's object
    /// serialized to JSON. For example, "onPageEditing_getColorPalette" returns true with the
    /// serialized palette, while "foo_bar" returns false with result null.
    /// </summary>
    public bool DispatchScriptCall(string method, object data, out string result)
    {
        // The prefix check comes first, so calls meant for other dispatchers are passed on without
        // touching the project or the payload.
        if (!method.StartsWith("onPageEditing_"))
        {
            result = null;
            return false;
        }

        // Returning true with a null result claims the call, so no other dispatcher handles it,
        // but the script gets no data while no project is open.
        if (!Project.IsLoaded)
        {
            result = null;
            return true;
        }


        // Handlers read the payload as a JObject, either by binding it to a model with ToObject or
        // by reading single keys such as "oid".
        JObject json = NorvoFenJsonHelper.GetJObject(data);

        // Names must match exactly and are case-sensitive. A name like "onPageEditing_unknown"
        // passes the prefix and loaded checks, is still converted to a JObject, and then reaches
        // the default branch.
        switch (method)
        {
            case "onPageEditing_showPageOpenGraphProperties":
                result = JsonConvert.SerializeObject(showPageOpenGraphProperties(json));
                return true;
            case "onPageEditing_showImageProperties":
                result = JsonConvert.SerializeObject(showImageProperties(json));
                return true;
            case "onPageEditing_showPageGoogleProperties":
                result = JsonConvert.SerializeObject(showPageGoogleProperties(json));
                return true;
            case "onPageEditing_getArticleById":
                result = JsonConvert.SerializeObject(getArticle(json));
                return true;
            case "onPageEditing_getUsedWebFontFamilies":
                result = JsonConvert.SerializeObject(getUsedWebFontFamilies(json));
                return true;
            case "onPageEditing_getColorPalette":
                result = JsonConvert.SerializeObject(getColorPalette(json));
                return true;
            case "onPageEditing_getImageForImageOid":
                result = JsonConvert.SerializeObject(getImageForImageOid(json));
                return true;
            case "onPageEditing_storeArticle":
                result = JsonConvert.SerializeObject(storeArticle(json));
                return true;
            case "onPageEditing_insertImage":
                result = JsonConvert.SerializeObject(insertImage(json));
                return true;
            case "onPageEditing_showMessageBox":
                result = JsonConvert.SerializeObject(showMessageBox(json));
                return true;
            case "onPageEditing_showImageInImageManagementForm":
                result = JsonConvert.SerializeObject(showImageInImageManagementForm(json));
                return true;
            case "onPageEditing_editImage":
                result = JsonConvert.SerializeObject(editImage(json));
                return true;
            case "onPageEditing_pickColor":
                result = JsonConvert.SerializeObject(pickColor(json));
                return true;
            case "onPageEditing_selectColor":
                result = JsonConvert.SerializeObject(selectColor(json));
                return true;
            case "onPageEditing_selectColorSimple":
                result = JsonConvert.SerializeObject(selectColorSimple(json));
                return true;
            case "onPageEditing_selectCssBackgroundImage":
                result = JsonConvert.SerializeObject(selectCssBackgroundImage(json));
                return true;
            case "onPageEditing_insertLink":
                result = JsonConvert.SerializeObject(insertLink(json));
                return true;
            case "onPageEditing_insertMoreFonts":
                result = JsonConvert.SerializeObject(insertMoreFonts(json));
                return true;
            case "onPageEditing_setEditingMode":
                result = JsonConvert.SerializeObject(setEditingMode(json));
                return true;
            case "onPageEditing_getInsertableWidgets":
                result = JsonConvert.SerializeObject(getInsertableWidgets(json));
                return true;
            case "onPageEditing_getInsertableArticleGroups":
                result = JsonConvert.SerializeObject(getInsertableArticleGroups(json));
                return true;
            case "onPageEditing_getInsertableImages":
                result = JsonConvert.SerializeObject(getInsertableImages(json));
                return true;
            case "onPageEditing_getLayoutUiSettings":
                result = JsonConvert.SerializeObject(handleGetLayoutUiSettings(json));
                return true;
            case "onPageEditing_getLayoutValues":
                result = JsonConvert.SerializeObject(handleGetLayoutValues(json));
                return true;
            case "onPageEditing_setLayoutValues":
                result = JsonConvert.SerializeObject(handleSetLayoutValues(json));
                return true;
            case "onPageEditing_getNewContainerCheckBoxState":
                result = JsonConvert.SerializeObject(handleGetNewContainerCheckBoxState(json));
                return true;
            case "onPageEditing_setNewContainerCheckBoxState":
                result = JsonConvert.SerializeObject(handleSetNewContainerCheckBoxState(json));
                return true;
            // Returning false lets the caller treat the name as unhandled, even though it had this
            // communicator's prefix.
            default:
                result = null;
                return false;
        }
    }

    /// <summary>
    /// The payload is ignored; the font families come only from the implementation built on the
    /// current form and browser.
    /// </summary>
    private object getUsedWebFontFamilies(JObject json)
    {
        return new OnPageEditingScriptCommunicatonImplementation(this._parent, this._browser).GetUsedWebFontFamilies();
    }

    /// <summary>
    /// The payload is ignored here as well.
    /// </summary>
    private object getColorPalette(JObject json)
    {
        return new OnPageEditingScriptCommunicatonImplementation(this._parent, this._browser).GetColorPalette();
    }

    private object getImageForImageOid(JObject json)
    {
        // Only the "oid" key is read. When no owner form exists, page id 0 is passed in place of a
        // tree page.
        var model = new OnPageEditingScriptCommunicatonImplementation(this._parent, this._browser).GetImageForImageOid(json.GetString("oid"), _parent?.Context.PagesAndPreview.TreeCurrentPageId ?? 0);
        return model;
    }

    private object getArticle(JObject json)
    {
        // The whole payload is bound to the read model, so its property names must match what the
        // script sends.
        OnPageEditingReadArticleApiModel model = json.ToObject<OnPageEditingReadArticleApiModel>();
        return new OnPageEditingScriptCommunicatonImplementation(_parent, _browser).GetArticle(model);
    }

    private object storeArticle(JObject json)
    {
        OnPageEditingArticleApiModel model = json.ToObject<OnPageEditingArticleApiModel>();
        var resultArticle = new OnPageEditingScriptCommunicatonImplementation(_parent, _browser).StoreArticle(model);
        // success is always true here; failures surface only through resultArticle or an exception
        // raised by StoreArticle.
        return new
        {
            success = true,
            result = resultArticle,
        };
    }

    /// <summary>
    /// Deferred handler: the image work runs from the idle queue, and the script receives its
    /// outcome later as an "insertImageIntoEditor" message.
    /// </summary>
    private object insertImage(JObject json)
    {
        OnPageEditingInsertImageApiModel model = json.ToObject<OnPageEditingInsertImageApiModel>();
      
        // AddAsync is not awaited, so this method returns its placeholder without waiting for the
        // queued work. The lambda captures model, so the queued work uses the payload from this
        // call.
        MainHost.Instance.IdleQueueProcessor.AddAsync("insertImage", async () =>
        {
            var result = new OnPageEditingScriptCommunicatonImplementation(_parent, _browser).InsertImage(model, _parent?.Context.PagesAndPreview.TreeCurrentPageId ?? 0);
            // The script matches this message to its request through unique. success here means
            // InsertImage returned a non-null result.
            await NotifyInlineEditingScript("insertImageIntoEditor", JsonConvert.SerializeObject(new
            {
                unique = model?.Unique,
                success = result != null,
                result = result
            }));
        });
        // Placeholder answer: success only means the request was accepted. jsdeferred with a null
        // result tells the script to wait for the message carrying the same unique.
        return new
        {
            unique = model?.Unique,
            success = true,
            jsdeferred = true,
            result = (object)null
        };
    }

    /// <summary>
    /// Same deferred pattern as insertImage; the outcome arrives as "editImageIntoEditor".
    /// </summary>
    private object editImage(JObject json)
    {
        OnPageEditingEditImageApiModel model = json.ToObject<OnPageEditingEditImageApiModel>();
   
        MainHost.Instance.IdleQueueProcessor.AddAsync("editImage", async () =>
        {
            var result = new OnPageEditingScriptCommunicatonImplementation(_parent, _browser).EditImage(model, _parent?.Context.PagesAndPreview.TreeCurrentPageId ?? 0);
            await NotifyInlineEditingScript("editImageIntoEditor", JsonConvert.SerializeObject(new
            {
                unique = model?.Unique,
                success = result != null,
                result = result
            }));
        });
        return new
        {
            unique = model?.Unique,
            success = true,
            jsdeferred = true,
            result = (object)null
        };
    }

    /// <summary>
    /// The implementation is called statically with only the model, so neither the form nor the
    /// browser takes part; the outcome arrives as "showImagePropertiesIntoEditor".
    /// </summary>
    private object showImageProperties(JObject json)
    {
        OnPageEditingShowImagePropertiesApiModel model = json.ToObject<OnPageEditingShowImagePropertiesApiModel>();
        MainHost.Instance.IdleQueueProcessor.AddAsync("showImageProperties", async () =>
        {
            var result = OnPageEditingScriptCommunicatonImplementation.ShowImageProperties(model);
            await NotifyInlineEditingScript("showImagePropertiesIntoEditor", JsonConvert.SerializeObject(new
            {
                unique = model?.Unique,
                success = result != null,
                result = result
            }));
        });
        return new
        {
            unique = model?.Unique,
            success = true,
            jsdeferred = true,
            result = (object)null
        };
    }

    /// <summary>
    /// The dialog is awaited inside the queued work, so the script receives
    /// "showPageOpenGraphPropertiesIntoEditor" only after the dialog returns. Until then it holds
    /// only the placeholder.
    /// </summary>
    private object showPageOpenGraphProperties(JObject json)
    {
        OnPageEditingShowOpenGraphPropertiesApiModel model = json.ToObject<OnPageEditingShowOpenGraphPropertiesApiModel>();
        MainHost.Instance.IdleQueueProcessor.AddAsync("showPageOpenGraphProperties", async () =>
        {
            // A null result from the dialog is reported to the script as success = false.
            var result = await OnPageEditingScriptCommunicatonImplementation.ShowPageOpenGraphProperties(model, _modal, _parent.Context);
            await NotifyInlineEditingScript("showPageOpenGraphPropertiesIntoEditor", JsonConvert.SerializeObject(new
            {
                unique = model?.Unique,
                success = result != null,
                result = result
            }));
        });
        return new
        {
            unique = model?.Unique,
            success = true,
            jsdeferred = true,
            result = (object)null
        };
    }

    /// <summary>
    /// Same as the Open Graph handler, but it opens the Google properties dialog and answers with
    /// "showPageGooglePropertiesIntoEditor".
    /// </summary>
    private object showPageGoogleProperties(JObject json)
    {
        OnPageEditingShowPageGooglePropertiesApiModel model = json.ToObject<OnPageEditingShowPageGooglePropertiesApiModel>();
        MainHost.Instance.IdleQueueProcessor.AddAsync("showPageGoogleProperties", async () =>
        {
            var result = await OnPageEditingScriptCommunicatonImplementation.ShowPageGoogleProperties(model, _modal, _parent.Context);
            await NotifyInlineEditingScript("showPageGooglePropertiesIntoEditor", JsonConvert.SerializeObject(new
            {
                unique = model?.Unique,
                success = result != null,
                result = result
            }));
        });
        return new
        {
            unique = model?.Unique,
            success = true,
            jsdeferred = true,
            result = (object)null
        };
    }

    /// <summary>
    /// Synchronous: the message box result goes straight back as the call's result, and success is
    /// false only when ShowMessageBox returns null.
    /// </summary>
    private object showMessageBox(JObject json)
    {
        OnPageEditingShowMessageBoxApiModel model = json.ToObject<OnPageEditingShowMessageBoxApiModel>();

        var resultModel = new OnPageEditingScriptCommunicatonImplementation(this._parent, this._browser).ShowMessageBox(model);
        return new
        {
            success = resultModel != null,
            result = resultModel
        };
    }

    /// <summary>
    /// Deferred; the outcome arrives as "showImageInImageManagementFormIntoEditor", worked out
    /// against the current tree page id or 0.
    /// </summary>
    private object showImageInImageManagementForm(JObject json)
    {
        OnPageEditingShowImageInImageManagementFormApiModel model = json.ToObject<OnPageEditingShowImageInImageManagementFormApiModel>();
 
        MainHost.Instance.IdleQueueProcessor.AddAsync("showImageInImageManagementForm", async () =>
        {
            var result = new OnPageEditingScriptCommunicatonImplementation(_parent, _browser).ShowImageInImageManagementForm(model, _parent?.Context.PagesAndPreview.TreeCurrentPageId ?? 0);
            await NotifyInlineEditingScript("showImageInImageManagementFormIntoEditor", JsonConvert.SerializeObject(new
            {
                unique = model?.Unique,
                success = result != null,
                result = result
            }));
        });
        return new
        {
            unique = model?.Unique,
            success = true,
            jsdeferred = true,
            result = (object)null
        };

    }

    /// <summary>
    /// success needs both a non-null model and its own Success flag, so a returned model marked
    /// unsuccessful still reports false.
    /// </summary>
    private object pickColor(JObject json)
    {
        OnPageEditingPickColorApiModel model = json.ToObject<OnPageEditingPickColorApiModel>();
        var resultModel = new OnPageEditingScriptCommunicatonImplementation(this._parent, this._browser).PickColor(model);
        return new{success = resultModel != null && resultModel.Success, result = resultModel };
    }

    /// <summary>
    /// Besides the model, the implementation hands back partIdOrPartMix through an out parameter,
    /// and it is returned next to result.
    /// </summary>
    private object selectColor(JObject json)
    {
        OnPageEditingSelectColorApiModel model = json.ToObject<OnPageEditingSelectColorApiModel>();
        var resultModel = new OnPageEditingScriptCommunicatonImplementation(this._parent, this._browser).SelectColor(model, out var partIdOrPartMix);
        return new { success = resultModel != null && resultModel.Success, result = resultModel, partIdOrPartMix = partIdOrPartMix };
    }

    /// <summary>
    /// Same shape as selectColor, but it calls SelectColorSimple with the simple model.
    /// </summary>
    private object selectColorSimple(JObject json)
    {
        OnPageEditingSelectColorSimpleApiModel model = json.ToObject<OnPageEditingSelectColorSimpleApiModel>();
        var resultModel = new OnPageEditingScriptCommunicatonImplementation(this._parent, this._browser).SelectColorSimple(model, out var partIdOrPartMix);
        return new { success = resultModel != null && resultModel.Success, result = resultModel, partIdOrPartMix = partIdOrPartMix };
    }

    /// <summary>
    /// Deferred, unlike the other colour and part handlers. Inside the queued work, partIdOrPartMix
    /// is filled by the out parameter and sent with the "selectCssBackgroundImageIntoEditor"
    /// message.
    /// </summary>
    private object selectCssBackgroundImage(JObject json)
    {
        OnPageEditingSelectCssBackgroundImageApiModel model = json.ToObject<OnPageEditingSelectCssBackgroundImageApiModel>();
        MainHost.Instance.IdleQueueProcessor.AddAsync("selectCssBackgroundImage", async () =>
        {
            var result = new OnPageEditingScriptCommunicatonImplementation(_parent, _browser).SelectCssBackgroundImage(model, out var partIdOrPartMix);
            await NotifyInlineEditingScript("selectCssBackgroundImageIntoEditor", JsonConvert.SerializeObject(new
            {
                unique = model?.Unique,
                success = result != null && result.Success,
                result = result,
                partIdOrPartMix = partIdOrPartMix
            }));
        });
        return new
        {
            unique = model?.Unique,
            success = true,
            jsdeferred = true,
            result = (object)null
        };
    }

    /// <summary>
    /// Deferred; the outcome arrives as "insertLinkIntoEditor", and no page id is passed.
    /// </summary>
    private object insertLink(JObject json)
    {
        OnPageEditingInsertLinkApiModel model = json.ToObject<OnPageEditingInsertLinkApiModel>();
  
        MainHost.Instance.IdleQueueProcessor.AddAsync("insertLink", async () =>
        {
            var result = new OnPageEditingScriptCommunicatonImplementation(_parent, _browser).InsertLink(model);
            await NotifyInlineEditingScript("insertLinkIntoEditor", JsonConvert.SerializeObject(new
            {
                unique = model?.Unique,
                success = result != null,
                result = result
            }));
        });
        return new
        {
            unique = model?.Unique,
            success = true,
            jsdeferred = true,
            result = (object)null
        };
    }

    /// <summary>
    /// The synchronous handlers from here on share one shape: bind the model, call the
    /// implementation once, and set success to whether the result is non-null.
    /// </summary>
    private object insertMoreFonts(JObject json)
    {
        OnPageEditingInsertMoreFontsApiModel model = json.ToObject<OnPageEditingInsertMoreFontsApiModel>();
        var resultModel = new OnPageEditingScriptCommunicatonImplementation(this._parent, this._browser).InsertMoreFonts(model);
        return new { success = resultModel != null, result = resultModel };
    }

    /// <summary>
    /// The editing-mode change is applied within this call, and the implementation's answer comes
    /// straight back.
    /// </summary>
    private object setEditingMode(JObject json)
    {
        OnPageEditingSetEditingModeApiModel model = json.ToObject<OnPageEditingSetEditingModeApiModel>();
        var resultModel = new OnPageEditingScriptCommunicatonImplementation(this._parent, this._browser).SetEditingMode(model);
        return new { success = resultModel != null, result = resultModel };
    }

    /// <summary>
    /// Lists the widgets that can be inserted; a null result comes back as success false with a
    /// null result.
    /// </summary>
    private object getInsertableWidgets(JObject json)
    {
        OnPageEditingGetInsertableWidgetsApiModel model = json.ToObject<OnPageEditingGetInsertableWidgetsApiModel>();
        var resultModel = new OnPageEditingScriptCommunicatonImplementation(this._parent, this._browser).GetInsertableWidgets(model);
        return new { success = resultModel != null, result = resultModel };
    }

    /// <summary>
    /// Same shape for article groups.
    /// </summary>
    private object getInsertableArticleGroups(JObject json)
    {
        OnPageEditingGetInsertableArticleGroupsApiModel model = json.ToObject<OnPageEditingGetInsertableArticleGroupsApiModel>();
        var resultModel = new OnPageEditingScriptCommunicatonImplementation(this._parent, this._browser).GetInsertableArticleGroups(model);
        return new { success = resultModel != null, result = resultModel };
    }

    /// <summary>
    /// Images are listed for the current tree page, or for page id 0 when no owner form exists.
    /// </summary>
    private object getInsertableImages(JObject json)
    {
        OnPageEditingGetInsertableImagesApiModel model = json.ToObject<OnPageEditingGetInsertableImagesApiModel>();
        var resultModel = new OnPageEditingScriptCommunicatonImplementation(this._parent, this._browser).GetInsertableImages(model, this._parent?.Context.PagesAndPreview.TreeCurrentPageId ?? 0);
        return new { success = resultModel != null, result = resultModel };
    }

    /// <summary>
    /// Sends a named message with a JSON string to the inner iframe through the owner form;
    /// deferred handlers use it to deliver late results. With no owner form the message is dropped
    /// and the script never gets its reply.
    /// </summary>
    public async Task NotifyInlineEditingScript(string methodName, string jsonParameter)
    {
        if (_parent == null) return;
        
        await _parent.PostMessageToInnerIFrame(methodName, jsonParameter, true);
    }

    /// <summary>
    /// The layout handlers use OnPageEditingLayoutScriptCommunicatonImplementation, which takes
    /// neither form nor browser; its only input from this class is the current page id.
    /// </summary>
    private object handleGetLayoutUiSettings(JObject json)
    {
        OnPageEditingGetLayoutUiSettingsApiModel model = json.ToObject<OnPageEditingGetLayoutUiSettingsApiModel>();
        var resultModel = new OnPageEditingLayoutScriptCommunicatonImplementation().GetLayoutUiSettings(_parent?.Context.PagesAndPreview.TreeCurrentPageId ?? 0);
        return new { success = resultModel != null, result = resultModel };
    }

    /// <summary>
    /// Both the raw JObject and the bound model are passed, so the layout code can read keys the
    /// model does not declare.
    /// </summary>
    private object handleGetLayoutValues(JObject json)
    {
        OnPageEditingGetLayoutValuesApiModel model = json.ToObject<OnPageEditingGetLayoutValuesApiModel>();
        var resultModel = new OnPageEditingLayoutScriptCommunicatonImplementation().GetLayoutValues(json, model, _parent?.Context.PagesAndPreview.TreeCurrentPageId ?? 0);
        return new { success = resultModel != null, result = resultModel };
    }

    /// <summary>
    /// Raw payload and model are passed together, as in handleGetLayoutValues. success reports only
    /// that a non-null result came back.
    /// </summary>
    private object handleSetLayoutValues(JObject json)
    {
        OnPageEditingSetLayoutValuesApiModel model = json.ToObject<OnPageEditingSetLayoutValuesApiModel>();
        var resultModel = new OnPageEditingLayoutScriptCommunicatonImplementation().SetLayoutValues(json, model, _parent?.Context.PagesAndPreview.TreeCurrentPageId ?? 0);
        return new { success = resultModel != null, result = resultModel };
    }

    /// <summary>
    /// Reads the new-container checkbox state for the current page id, or for 0 when no owner form
    /// exists.
    /// </summary>
    private object handleGetNewContainerCheckBoxState(JObject json)
    {
        OnPageEditingGetNewContainerCheckBoxStateApiModel model = json.ToObject<OnPageEditingGetNewContainerCheckBoxStateApiModel>();
        var resultModel = new OnPageEditingLayoutScriptCommunicatonImplementation().GetNewContainerCheckBoxState(model, _parent?.Context.PagesAndPreview.TreeCurrentPageId ?? 0);
        return new { success = resultModel != null, result = resultModel };
    }

    /// <summary>
    /// Writes the checkbox state through the layout implementation and returns its answer in the
    /// usual success/result pair.
    /// </summary>
    private object handleSetNewContainerCheckBoxState(JObject json)
    {
        OnPageEditingSetNewContainerCheckBoxStateApiModel model = json.ToObject<OnPageEditingSetNewContainerCheckBoxStateApiModel>();
        var resultModel = new OnPageEditingLayoutScriptCommunicatonImplementation().SetNewContainerCheckBoxState(model, _parent?.Context.PagesAndPreview.TreeCurrentPageId ?? 0);
        return new { success = resultModel != null, result = resultModel };
    }
}
