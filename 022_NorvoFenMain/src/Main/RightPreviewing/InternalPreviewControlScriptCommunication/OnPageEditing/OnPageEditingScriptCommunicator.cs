/*
 * Routes calls from the on-page editing script running in a WebView2 browser to host-side
 * handlers, and sends answers back. DispatchScriptCall takes a function name and a JSON argument
 * string, claims names that start with "onPageEditing_", parses the argument into a JObject and
 * picks a handler whose return value it serializes to JSON as the reply. Most handlers run at once
 * and reply with Success and Result. The image, link and background-image handlers instead queue
 * their work through IdleQueueWebViewDispatcher and reply with a Dispatched placeholder; they
 * later push the real result into the page through NotifyInlineEditingScript and SafeInvokeScript.
 * Each handler creates a fresh implementation object, so this class keeps no editing state between
 * calls.
 */
using Microsoft.Web.WebView2.WinForms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using Zeta.VoyagerLibrary.Core.Logging;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using ZetaAsync;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.Main.RightPreviewing.Helper;
using NorvoFen.Main.Preview.UI.InlineEditing.OnPageEditing;
using NorvoFen.Main.Preview.UI.InlineEditing.OnPageEditing.GeneralPurpose;
using NorvoFen.Main.Preview.UI.InlineEditing.OnPageEditing.LayoutEditing;
using NorvoFen.Main.Shell.MainWindow;
using NorvoFen.Main.WebAccess;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBase.Sys.Json;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.Main.Main.RightPreviewing.InternalPreviewControlScriptCommunication.OnPageEditing
{
    internal sealed class OnPageEditingScriptCommunicator
    {
        /// <summary>
        /// The main window. It supplies the current page id for image lookups, is handed to every
        /// general-purpose implementation, and is the target used to marshal script calls onto the
        /// UI thread.
        /// </summary>
        private readonly MainShellForm owner;
        /// <summary>
        /// The preview browser. It is handed to the general-purpose implementations and used to run
        /// script functions; when it is null, SafeInvokeScript only logs.
        /// </summary>
        private readonly WebView2 browser;

        /// <summary>
        /// Stores both references without checks. A null owner is tolerated by getImageForImageOid
        /// but is passed on unchanged to the implementations.
        /// </summary>
        public OnPageEditingScriptCommunicator(MainShellForm owner, WebView2 browser)
        {
            this.owner = owner;
            this.browser = browser;
        }

        /// <summary>
        /// Read from the application host on every access, so the loaded check in
        /// DispatchScriptCall sees the project that is current at the time of each call.
        /// </summary>
        private static WebProject Project
        {
            get
            {
                return NorvoFen.Main.AppHost.MainHost.Instance.Project;
            }
        }

        /// <summary>
        /// Returns false when the call is not for this communicator, so a caller can try other
        /// dispatchers. Returns true when it handled the call, with result holding the JSON reply
        /// or null. For example, "onPageEditing_getColorPalette" with key "{}" returns true and the
        /// serialized palette, while "other_x" returns false without parsing key.
        /// </summary>
        public bool DispatchScriptCall(string function, string key, out string result)
        {
            if (!function.StartsWith("onPageEditing_"))
            {
                result = null;
                return false;
            }

            // Calls with the right prefix are claimed even when no project is loaded. Returning
            // true with a null result tells the caller the call was handled but no handler ran.
            if (!Project.IsLoaded)
            {
                result = null;
                return true;
            }

            // Parsing happens before the name is matched. Text that is not a JSON object therefore
            // throws here, even for a prefixed name that the switch would later reject.
            JObject json = JObject.Parse(key);

            // Each case serializes its handler's return value with default settings. Anonymous
            // reply objects therefore reach the script with property names exactly as written,
            // such as Success, Result, Unique and Dispatched.
            switch (function)
            {
                case "onPageEditing_showImageProperties":
                    {
                        result = JsonConvert.SerializeObject(showImageProperties(json));
                        return true;
                    }

                case "onPageEditing_getArticleById":
                    {
                        result = JsonConvert.SerializeObject(getArticle(json));
                        return true;
                    }

                case "onPageEditing_getUsedWebFontFamilies":
                    {
                        result = JsonConvert.SerializeObject(getUsedWebFontFamilies(json));
                        return true;
                    }

                case "onPageEditing_getColorPalette":
                    {
                        result = JsonConvert.SerializeObject(getColorPalette(json));
                        return true;
                    }

                case "onPageEditing_getImageForImageOid":
                    {
                        result = JsonConvert.SerializeObject(getImageForImageOid(json));
                        return true;
                    }

                case "onPageEditing_storeArticle":
                    {
                        result = JsonConvert.SerializeObject(storeArticle(json));
                        return true;
                    }

                case "onPageEditing_insertImage":
                    {
                        result = JsonConvert.SerializeObject(insertImage(json));
                        return true;
                    }

                case "onPageEditing_showMessageBox":
                    {
                        result = JsonConvert.SerializeObject(showMessageBox(json));
                        return true;
                    }

                case "onPageEditing_showImageInImageManagementForm":
                    {
                        result = JsonConvert.SerializeObject(showImageInImageManagementForm(json));
                        return true;
                    }

                case "onPageEditing_editImage":
                    {
                        result = JsonConvert.SerializeObject(editImage(json));
                        return true;
                    }

                case "onPageEditing_pickColor":
                    {
                        result = JsonConvert.SerializeObject(pickColor(json));
                        return true;
                    }

                case "onPageEditing_selectColor":
                    {
                        result = JsonConvert.SerializeObject(selectColor(json));
                        return true;
                    }

                case "onPageEditing_selectColorSimple":
                    {
                        result = JsonConvert.SerializeObject(selectColorSimple(json));
                        return true;
                    }

                case "onPageEditing_selectCssBackgroundImage":
                    {
                        result = JsonConvert.SerializeObject(selectCssBackgroundImage(json));
                        return true;
                    }

                case "onPageEditing_insertLink":
                    {
                        result = JsonConvert.SerializeObject(insertLink(json));
                        return true;
                    }

                case "onPageEditing_insertMoreFonts":
                    {
                        result = JsonConvert.SerializeObject(insertMoreFonts(json));
                        return true;
                    }

                case "onPageEditing_setEditingMode":
                    {
                        result = JsonConvert.SerializeObject(setEditingMode(json));
                        return true;
                    }

                case "onPageEditing_getInsertableWidgets":
                    {
                        result = JsonConvert.SerializeObject(getInsertableWidgets(json));
                        return true;
                    }

                case "onPageEditing_getInsertableArticleGroups":
                    {
                        result = JsonConvert.SerializeObject(getInsertableArticleGroups(json));
                        return true;
                    }

                case "onPageEditing_getInsertableImages":
                    {
                        result = JsonConvert.SerializeObject(getInsertableImages(json));
                        return true;
                    }

                case "onPageEditing_getLayoutUiSettings":
                    {
                        result = JsonConvert.SerializeObject(handleGetLayoutUiSettings(json));
                        return true;
                    }

                case "onPageEditing_getLayoutValues":
                    {
                        result = JsonConvert.SerializeObject(handleGetLayoutValues(json));
                        return true;
                    }

                case "onPageEditing_setLayoutValues":
                    {
                        result = JsonConvert.SerializeObject(handleSetLayoutValues(json));
                        return true;
                    }

                case "onPageEditing_getNewContainerCheckBoxState":
                    {
                        result = JsonConvert.SerializeObject(handleGetNewContainerCheckBoxState(json));
                        return true;
                    }

                case "onPageEditing_setNewContainerCheckBoxState":
                    {
                        result = JsonConvert.SerializeObject(handleSetNewContainerCheckBoxState(json));
                        return true;
                    }

                // A prefixed name with no handler is reported as not handled, the same way as a
                // foreign name.
                default:
                    {
                        result = null;
                        return false;
                    }
            }
        }

        /// <summary>
        /// Returns the implementation's result bare, without a Success wrapper. The JSON argument
        /// is not read.
        /// </summary>
        private object getUsedWebFontFamilies(JObject json)
        {
            var implementation = new OnPageEditingScriptCommunicatonImplementation(owner, browser);

            var result = implementation.GetUsedWebFontFamilies();

            return result;
        }

        /// <summary>
        /// Like getUsedWebFontFamilies, the reply is the bare result and the argument is ignored.
        /// </summary>
        private object getColorPalette(JObject json)
        {
            var implementation = new OnPageEditingScriptCommunicatonImplementation(owner, browser);

            var result = implementation.GetColorPalette();

            return result;
        }

        /// <summary>
        /// Reads the "oid" string from the argument and passes it together with the id of the page
        /// currently selected in the tree. When owner is null, that id falls back to 0.
        /// </summary>
        private object getImageForImageOid(JObject json)
        {
            var jsonOid = json.GetString("oid");
            var imageForImageOid = owner?.Context.PagesAndPreview.TreeCurrentPageId ?? 0;

            var implementation = new OnPageEditingScriptCommunicatonImplementation(owner, browser);

            var result = implementation.GetImageForImageOid(jsonOid, imageForImageOid);

            return result;
        }

        /// <summary>
        /// Returns the bare result of GetArticle with no Success flag. A null result reaches the
        /// script as the JSON text null.
        /// </summary>
        private object getArticle(JObject json)
        {
            var model = json.ToObject<OnPageEditingReadArticleApiModel>();

            var implementation = new OnPageEditingScriptCommunicatonImplementation(owner, browser);

            var result = implementation.GetArticle(model);

            return result;
        }

        /// <summary>
        /// Success is always true once StoreArticle returns. A failed store shows up only in
        /// Result, or as an exception that propagates out of DispatchScriptCall, since nothing here
        /// catches it.
        /// </summary>
        private object storeArticle(JObject json)
        {
            var model = json.ToObject<OnPageEditingArticleApiModel>();

            var implementation = new OnPageEditingScriptCommunicatonImplementation(owner, browser);

            var result = implementation.StoreArticle(model);

            return new
            {
                Success = true,
                Result = result,
            };
        }

        /// <summary>
        /// Queues the insertion through IdleQueueWebViewDispatcher and answers at once with a
        /// placeholder whose Success is always true. The real outcome reaches the page later as
        /// "insertImageIntoEditor" and carries the same Unique, so the two replies can be paired.
        /// In that notification, Success is true when InsertImage returned non-null.
        /// </summary>
        private object insertImage(JObject json)
        {
            var model = json.ToObject<OnPageEditingInsertImageApiModel>();

            // The queued lambda captures model and the owner and browser fields. Work done inside
            // it runs after DispatchScriptCall has already returned the placeholder.
            IdleQueueWebViewDispatcher.DoRunAction(() =>
            {
                var implementation = new OnPageEditingScriptCommunicatonImplementation(owner, browser);

                var result = implementation.InsertImage(model, 0);

                NotifyInlineEditingScript("insertImageIntoEditor",
                    JsonConvert.SerializeObject(new
                    {
                        Unique = model?.Unique,
                        Success = result != null,
                        Result = result,
                    }));
            });

            // DispatchScriptCall serializes this placeholder. Result is cast to object because an
            // anonymous type member cannot be inferred from a bare null.
            return new
            {
                Unique = model?.Unique,
                Dispatched = true,
                Success = true,
                Result = (object)null,
            };
        }

        /// <summary>
        /// Follows the same queued pattern as insertImage; its later notification uses
        /// "editImageIntoEditor".
        /// </summary>
        private object editImage(JObject json)
        {
            var model = json.ToObject<OnPageEditingEditImageApiModel>();

            IdleQueueWebViewDispatcher.DoRunAction(() =>
            {
                var implementation = new OnPageEditingScriptCommunicatonImplementation(owner, browser);

                var result = implementation.EditImage(model, 0);

                NotifyInlineEditingScript("editImageIntoEditor",
                    JsonConvert.SerializeObject(new
                    {
                        Unique = model?.Unique,
                        Success = result != null,
                        Result = result,
                    }));
            });

            return new
            {
                Unique = model?.Unique,
                Dispatched = true,
                Success = true,
                Result = (object)null,
            };
        }

        /// <summary>
        /// Queued like insertImage; its notification name is "showImagePropertiesIntoEditor".
        /// </summary>
        private object showImageProperties(JObject json)
        {
            var model = json.ToObject<OnPageEditingShowImagePropertiesApiModel>();

            IdleQueueWebViewDispatcher.DoRunAction(() =>
            {
                // Like the other handlers, a new implementation instance is created for the call.
                var result = new OnPageEditingScriptCommunicatonImplementation(owner, browser).ShowImageProperties(model);

                NotifyInlineEditingScript("showImagePropertiesIntoEditor",
                    JsonConvert.SerializeObject(new
                    {
                        Unique = model?.Unique,
                        Success = result != null,
                        Result = result,
                    }));
            });

            return new
            {
                Unique = model?.Unique,
                Dispatched = true,
                Success = true,
                Result = (object)null,
            };
        }

        /// <summary>
        /// Runs synchronously, so DispatchScriptCall does not return until ShowMessageBox returns.
        /// Success reflects only whether a result object came back.
        /// </summary>
        private object showMessageBox(JObject json)
        {
            var model = json.ToObject<OnPageEditingShowMessageBoxApiModel>();

            var implementation = new OnPageEditingScriptCommunicatonImplementation(owner, browser);

            var result = implementation.ShowMessageBox(model);

            return new
            {
                Success = result != null,
                Result = result,
            };
        }

        /// <summary>
        /// Queued like insertImage; the later notification is
        /// "showImageInImageManagementFormIntoEditor" and carries the request's Unique.
        /// </summary>
        private object showImageInImageManagementForm(JObject json)
        {
            var model = json.ToObject<OnPageEditingShowImageInImageManagementFormApiModel>();

            IdleQueueWebViewDispatcher.DoRunAction(() =>
            {
                var implementation = new OnPageEditingScriptCommunicatonImplementation(owner, browser);

                var result = implementation.ShowImageInImageManagementForm(model, 0);

                NotifyInlineEditingScript("showImageInImageManagementFormIntoEditor",
                    JsonConvert.SerializeObject(new
                    {
                        Unique = model?.Unique,
                        Success = result != null,
                        Result = result,
                    }));
            });

            return new
            {
                Unique = model?.Unique,
                Dispatched = true,
                Success = true,
                Result = (object)null,
            };
        }

        /// <summary>
        /// Success needs both a non-null result and that result's own Success flag. A returned
        /// result with Success false still yields false at the top level, while the full result is
        /// passed along in Result.
        /// </summary>
        private object pickColor(JObject json)
        {
            var model = json.ToObject<OnPageEditingPickColorApiModel>();

            var implementation = new OnPageEditingScriptCommunicatonImplementation(owner, browser);

            var result = implementation.PickColor(model);

            return new
            {
                Success = result != null && result.Success,
                Result = result,
            };
        }

        /// <summary>
        /// The button id from the out parameter is sent beside the result, so the script receives
        /// it even when Success is false.
        /// </summary>
        private object selectColor(JObject json)
        {
            var model = json.ToObject<OnPageEditingSelectColorApiModel>();

            var implementation = new OnPageEditingScriptCommunicatonImplementation(owner, browser);

            var result = implementation.SelectColor(model, out var selectedButtonId);

            return new
            {
                Success = result != null && result.Success,
                Result = result,
                SelectedButtonId = selectedButtonId,
            };
        }

        /// <summary>
        /// Uses the same reply shape and Success rule as selectColor, built from SelectColorSimple.
        /// </summary>
        private object selectColorSimple(JObject json)
        {
            var model = json.ToObject<OnPageEditingSelectColorSimpleApiModel>();

            var implementation = new OnPageEditingScriptCommunicatonImplementation(owner, browser);

            var result = implementation.SelectColorSimple(model, out var selectedButtonId);

            return new
            {
                Success = result != null && result.Success,
                Result = result,
                SelectedButtonId = selectedButtonId,
            };
        }

        /// <summary>
        /// This is the only queued handler with an out value. SelectCssBackgroundImage runs on the
        /// dispatcher, and its selected button id goes into the later
        /// "selectCssBackgroundImageIntoEditor" notification, not into the immediate placeholder.
        /// Success there requires a non-null result whose own Success is true.
        /// </summary>
        private object selectCssBackgroundImage(JObject json)
        {
            var model = json.ToObject<OnPageEditingSelectCssBackgroundImageApiModel>();

            IdleQueueWebViewDispatcher.DoRunAction(() =>
            {
                var implementation = new OnPageEditingScriptCommunicatonImplementation(owner, browser);

                var result = implementation.SelectCssBackgroundImage(model, out var selectedButtonId);

                NotifyInlineEditingScript("selectCssBackgroundImageIntoEditor",
                    JsonConvert.SerializeObject(new
                    {
                        Unique = model?.Unique,
                        Success = result != null && result.Success,
                        Result = result,
                        SelectedButtonId = selectedButtonId,
                    }));
            });

            return new
            {
                Unique = model?.Unique,
                Dispatched = true,
                Success = true,
                Result = (object)null,
            };
        }

        /// <summary>
        /// Queued like insertImage. InsertLink takes only the model, and the outcome is sent as
        /// "insertLinkIntoEditor".
        /// </summary>
        private object insertLink(JObject json)
        {
            var model = json.ToObject<OnPageEditingInsertLinkApiModel>();

            IdleQueueWebViewDispatcher.DoRunAction(() =>
            {
                var implementation = new OnPageEditingScriptCommunicatonImplementation(owner, browser);

                var result = implementation.InsertLink(model);

                NotifyInlineEditingScript("insertLinkIntoEditor",
                    JsonConvert.SerializeObject(new
                    {
                        Unique = model?.Unique,
                        Success = result != null,
                        Result = result,
                    }));
            });

            return new
            {
                Unique = model?.Unique,
                Dispatched = true,
                Success = true,
                Result = (object)null,
            };
        }

        /// <summary>
        /// Synchronous; Success is true whenever InsertMoreFonts returns any non-null result.
        /// </summary>
        private object insertMoreFonts(JObject json)
        {
            var model = json.ToObject<OnPageEditingInsertMoreFontsApiModel>();

            var implementation = new OnPageEditingScriptCommunicatonImplementation(owner, browser);

            var result = implementation.InsertMoreFonts(model);

            return new
            {
                Success = result != null,
                Result = result,
            };
        }

        /// <summary>
        /// Synchronous; Success means only that SetEditingMode returned a non-null result.
        /// </summary>
        private object setEditingMode(JObject json)
        {
            var model = json.ToObject<OnPageEditingSetEditingModeApiModel>();

            var implementation = new OnPageEditingScriptCommunicatonImplementation(owner, browser);

            var result = implementation.SetEditingMode(model);

            return new
            {
                Success = result != null,
                Result = result,
            };
        }

        /// <summary>
        /// Synchronous; the reply wraps the insertable widgets, and a null result yields Success
        /// false.
        /// </summary>
        private object getInsertableWidgets(JObject json)
        {
            var model = json.ToObject<OnPageEditingGetInsertableWidgetsApiModel>();

            var implementation = new OnPageEditingScriptCommunicatonImplementation(owner, browser);

            var result = implementation.GetInsertableWidgets(model);

            return new
            {
                Success = result != null,
                Result = result,
            };
        }

        /// <summary>
        /// Synchronous, with the same non-null Success rule as getInsertableWidgets.
        /// </summary>
        private object getInsertableArticleGroups(JObject json)
        {
            var model = json.ToObject<OnPageEditingGetInsertableArticleGroupsApiModel>();

            var implementation = new OnPageEditingScriptCommunicatonImplementation(owner, browser);

            var result = implementation.GetInsertableArticleGroups(model);

            return new
            {
                Success = result != null,
                Result = result,
            };
        }

        /// <summary>
        /// Synchronous; GetInsertableImages receives the model and the constant 0, and a null
        /// result yields Success false.
        /// </summary>
        private object getInsertableImages(JObject json)
        {
            var model = json.ToObject<OnPageEditingGetInsertableImagesApiModel>();

            var implementation = new OnPageEditingScriptCommunicatonImplementation(owner, browser);

            var result = implementation.GetInsertableImages(model, 0);

            return new
            {
                Success = result != null,
                Result = result,
            };
        }

        /// <summary>
        /// Logs the method name and the JSON, then calls the page's notifyFromHost function with
        /// the method name and the JSON text as two arguments. The queued handlers use it to
        /// deliver their results; nothing is returned to the caller.
        /// </summary>
        public void NotifyInlineEditingScript(string methodName, string jsonParameter)
        {
            LogAndTraceHelper.LogInfo("-----");
            LogAndTraceHelper.LogInfo("About to notify Chromium with method „" + methodName + "“ and JSON:");
            LogAndTraceHelper.LogInfo(Logger.IndentText(jsonParameter, "    "));
            LogAndTraceHelper.LogInfo("-----");

            SafeInvokeScript("notifyFromHost", methodName, jsonParameter);
        }

        /// <summary>
        /// Logs the call, then runs the named script function in the browser without waiting for
        /// it. When the browser is null, the method ends after logging.
        /// </summary>
        public void SafeInvokeScript(string methodName, params object[] parameters)
        {
            var sb = new System.Text.StringBuilder();
            sb.AppendLine("-----");
            sb.AppendLine($"Safe invoking browser script method '{methodName}' with parameters:");
            // A null parameter array, or one for which None reports true, is logged as "(null)".
            // Otherwise the parameters are logged as indented JSON.
            sb.AppendLine(Logger.IndentText(parameters?.None() ?? true ? "(null)" : (JsonConvert.SerializeObject(parameters, Newtonsoft.Json.Formatting.Indented) ?? ""), "    "));
            sb.AppendLine("-----");
            LogAndTraceHelper.LogInfo(sb.ToString());

            if (browser != null)
            {
                // Only background threads are marshalled onto the owner's UI thread, without
                // blocking. Any other thread, including the UI thread itself, calls the browser
                // directly.
                if (System.Threading.Thread.CurrentThread.IsBackground)
                {
                    FormHelper.InvokeNonBlockingOnUiThread(owner, new Action(() =>
                    {
                        // SafeInvokeScript returns void and keeps no handle to the script task, so
                        // callers learn nothing about the script's completion or outcome.
                        AsyncHelper.RunSyncFireAndForgetSimple(() => browser.ExecuteScriptFunctionAsync(methodName, parameters));
                    }));
                }
                else
                {
                    AsyncHelper.RunSyncFireAndForgetSimple(() => browser.ExecuteScriptFunctionAsync(methodName, parameters));
                }
            }
        }

        /// <summary>
        /// The layout handlers use OnPageEditingLayoutScriptCommunicatonImplementation, built
        /// without owner or browser. This one passes only the constant 0, so its result does not
        /// depend on the JSON argument.
        /// </summary>
        private object handleGetLayoutUiSettings(JObject json)
        {
            var model = json.ToObject<OnPageEditingGetLayoutUiSettingsApiModel>();

            var implementation = new OnPageEditingLayoutScriptCommunicatonImplementation();

            var result = implementation.GetLayoutUiSettings(0);

            return new
            {
                Success = result != null,
                Result = result,
            };
        }

        /// <summary>
        /// Passes both the raw JObject and the typed model built from it, with 0 as the last
        /// argument. Success is true when the result is non-null.
        /// </summary>
        private object handleGetLayoutValues(JObject json)
        {
            var model = json.ToObject<OnPageEditingGetLayoutValuesApiModel>();

            var implementation = new OnPageEditingLayoutScriptCommunicatonImplementation();

            var result = implementation.GetLayoutValues(json, model, 0);

            return new
            {
                Success = result != null,
                Result = result,
            };
        }

        /// <summary>
        /// Mirrors handleGetLayoutValues: the raw JObject, the typed model and 0 go to
        /// SetLayoutValues, and a null result yields Success false.
        /// </summary>
        private object handleSetLayoutValues(JObject json)
        {
            var model = json.ToObject<OnPageEditingSetLayoutValuesApiModel>();

            var implementation = new OnPageEditingLayoutScriptCommunicatonImplementation();

            var result = implementation.SetLayoutValues(json, model, 0);

            return new
            {
                Success = result != null,
                Result = result,
            };
        }

        /// <summary>
        /// Passes the typed model and 0; Success only checks that GetNewContainerCheckBoxState
        /// returned a non-null result.
        /// </summary>
        private object handleGetNewContainerCheckBoxState(JObject json)
        {
            var model = json.ToObject<OnPageEditingGetNewContainerCheckBoxStateApiModel>();

            var implementation = new OnPageEditingLayoutScriptCommunicatonImplementation();

            var result = implementation.GetNewContainerCheckBoxState(model, 0);

            return new
            {
                Success = result != null,
                Result = result,
            };
        }

        /// <summary>
        /// Follows the same shape as the getter: the model and 0 go to
        /// SetNewContainerCheckBoxState, and a null result yields Success false.
        /// </summary>
        private object handleSetNewContainerCheckBoxState(JObject json)
        {
            var model = json.ToObject<OnPageEditingSetNewContainerCheckBoxStateApiModel>();

            var implementation = new OnPageEditingLayoutScriptCommunicatonImplementation();

            var result = implementation.SetNewContainerCheckBoxState(model, 0);

            return new
            {
                Success = result != null,
                Result = result,
            };
        }
    }
}
