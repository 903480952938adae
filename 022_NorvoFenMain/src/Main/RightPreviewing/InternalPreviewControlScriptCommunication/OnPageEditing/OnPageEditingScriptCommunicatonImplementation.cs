/*
 * Serves the calls that the preview's on-page editing script makes into the desktop app. Each
 * public method takes an API model, then opens a WinForms dialog, reads project data or stores it,
 * and returns a result model. Dialogs run through FormHelper.InvokeBlockingOnUiThread or
 * FormHelper.InvokeOnUiThread in blocking mode, so the calling thread waits until the dialog
 * closes; results are captured in locals set inside the lambda and read afterwards. After most
 * dialogs ensureMainBrowserFocus hands focus back to the owner control and then to the WebView2.
 * The class also implements IBackendServerCaller, and passes itself to WebFontsBusinessController
 * so that the font controller's server calls and downloads run through the proxy-protected web
 * service here.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Web.WebView2.WinForms;
using MoreLinq;
using Newtonsoft.Json;
using ServiceReferenceMiscHelper;
using TellaRa.ColorSelectionNewControlsWithAlpha.FullFeaturedColorSelectControl.ColorPicker;
using TellaRa.ColorSelectionNewControlsWithAlpha.Swatches.BackendBase;
using EldaFen;
using NorvoFen.CommonInterfaces;
using NorvoFen.ExtendedControls.Core.Specialized.MessageBox;
using NorvoFen.ImageEditing.UIFull;
using NorvoFen.Main.App.AdditionalClientSettings;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Assets.Images.Edit;
using NorvoFen.Main.Assets.Images.Main;
using NorvoFen.Main.Assets.Images.Other;
using NorvoFen.Main.CommandRouting;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.ColorSelection;
using NorvoFen.Main.Layout.Fonts.Selection;
using NorvoFen.Main.Main.LeftLayoutSection;
using NorvoFen.Main.Shell.MainWindow;
using NorvoFen.Main.Preview.UI.InlineEditing.OnPageEditing.GeneralPurpose;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.CssBackgroundImageSelectSimple;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Link;
using NorvoFen.Main.Pages.Edit;
using NorvoFen.Main.WebAccess;
using static NorvoFen.Main.WebAccess.ProxyProtect;
using NorvoFen.RuntimeBase.App.AdditionalClientSettings;
using NorvoFen.RuntimeBase.Http;
using NorvoFen.RuntimeBase.Model;
using NorvoFen.RuntimeBusinessLogic;
using NorvoFen.RuntimeBusinessLogic.FolderStorages;
using NorvoFen.RuntimeBusinessLogic.Layouts.Fonts.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Fonts.Google;
using NorvoFen.RuntimeBusinessLogic.Layouts.Fonts.Usage;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.StylesCaching;
using NorvoFen.RuntimeBusinessLogic.Layouts.Tools;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Rendering.SingleArticle;
using NorvoFen.RuntimeBusinessLogic.Rendering.Supplemental;
using NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.CssBackgroundImageSimple;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using ZetaShortPaths;
using Zeta.VoyagerLibrary.Core.Logging;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using InlineEditingSelectionInformation = NorvoFen.Main.Preview.UI.InlineEditing.OnPageEditing.InlineEditingSelectionInformation;
using SelectionType = NorvoFen.Main.Preview.UI.InlineEditing.OnPageEditing.SelectionType;

namespace NorvoFen.Main.Main.RightPreviewing.InternalPreviewControlScriptCommunication.OnPageEditing
    {
    /// <summary>
    /// Holds only the WebView2 and the owner control given to the constructor; the project and the
    /// main form are read from MainHost on each access, never cached.
    /// </summary>
    internal sealed class OnPageEditingScriptCommunicatonImplementation : IBackendServerCaller
        {
        /// <summary>
        /// Browser that gets focus back after a dialog closes; ensureMainBrowserFocus uses
        /// null-conditional calls, so a null browser is skipped there.
        /// </summary>
        private WebView2 _webView;

        /// <summary>
        /// Owner of every dialog opened through FormHelper.InvokeBlockingOnUiThread, and the
        /// control whose thread those calls marshal onto.
        /// </summary>
        private readonly Control _ownerControl;

        public OnPageEditingScriptCommunicatonImplementation(IWin32Window owner, WebView2 _browser)
            {
            _webView = _browser;
            // The owner must be a Control: any other IWin32Window makes this cast throw
            // InvalidCastException at construction.
            _ownerControl = (Control)owner;
            }



        /// <summary>
        /// Builds a web fonts controller with this instance as its backend caller, enumerates its
        /// AllFonts once through Count() and logs the number found.
        /// </summary>
        public void EnsureWebFonts()
            {
            var ww = new WebFontsBusinessController(new AdditionalClientSettingsEnvironment(), MainHost.Instance, this);
            var fonts = ww.AllFonts;
            LogCentral.SafeLogInfo($"{fonts.Count()} web fonts found.");
            }

        /// <summary>
        /// Read through MainHost on every access, so each call works on whatever project is current
        /// at that moment.
        /// </summary>
        private static WebProject Project => MainHost.Instance.Project;

        /// <summary>
        /// Main shell form, used for the UI context change preventer and for the page tree state
        /// after page dialogs.
        /// </summary>
        private static MainShellForm RealMainForm => MainHost.Instance.ApplicationContext.MainForm;



        /// <summary>
        /// Maps the tuples to ObjectValue pairs, sends them through the misc helper web service and
        /// maps the reply back to key/value tuples.
        /// </summary>
        IEnumerable<Tuple<string, object>> IBackendServerCaller.CallServer(IEnumerable<Tuple<string, object>> information, bool allowOffline)
            {
            CallResult response = null;
            // With allowOffline an unreachable server gives an empty result, and no exception;
            // without it the helper throws with the message shown when the server is unavailable.
            if (allowOffline)
                {
                if (!InternetConnectionChecker.IsZetaWebServerAvailable(false, true))
                    {
                    return Array.Empty<Tuple<string, object>>();
                    }
                }
            else
                {
                InternetConnectionCheckerHelper.CheckOrThrowZetaWebServerNotAvailable(
                    "Für den Download der Webfonts-Liste müssen Sie mit dem Internet verbunden sein.", true, false);
                }
           
            // The web service call runs inside DoProxyProtect and stores its reply in the captured
            // response; a null information sequence sends a CallInformation whose Values is null.
            ProxyProtect.DoProxyProtect(WebServiceManager.Current.MiscHelperWS, MainHost.GetIntelligentActiveForm(), () =>
                {
                var values = information?.Select(i => new ObjectValue { Key = i.Item1, Value = i.Item2 }).ToArray();
                var args = new CallInformation
                  {
                  Values = values
                };
                response = WebServiceManager.Current.MiscHelperWS.Call(args);
                }
            );


            // Konvertieren Sie CallResult in IEnumerable<Tuple<string, object>>
            var convertedResponse = response?.Values?.Select(v => new Tuple<string, object>(v.Key, v.Value))
                   ?? Array.Empty<Tuple<string, object>>();

            // A null response, or a response without Values, becomes an empty array, so callers
            // never get null from this method.
            return convertedResponse;

            }



        /// <summary>
        /// Downloads the raw bytes at url with the given user-agent header inside DoProxyProtect;
        /// if the lambda never assigns data, null is returned.
        /// </summary>
        byte[] IBackendServerCaller.DirectDownloadData(string url, string userAgent)
            {
            byte[] data = null;
            ProxyProtect.DoProxyProtect(WebServiceManager.Current.MiscHelperWS, MainHost.GetIntelligentActiveForm(), () =>
                {
                using var webClient = WebServiceManager.Current.NewWebClient();
                LogCentral.SafeLogInfo("Downloading from URL „" + url + "“.");
                webClient.Headers.Add("user-agent", userAgent);
                data = webClient.DownloadData(url);
                }
            );
            return data;
            }


        /// <summary>
        /// Checked anew on each read, using the same availability check as the offline path of
        /// CallServer.
        /// </summary>
        bool IBackendServerCaller.IsOnline => InternetConnectionChecker.IsZetaWebServerAvailable(false, true);



        /// <summary>
        /// Looks up the image before the dialog, opens the image management form with that image
        /// preselected, and afterwards converts the same asset object into a view model for the
        /// current page. An unknown ImageOid still opens the form with a null selection and makes
        /// the method return null.
        /// </summary>
        public OnPageEditingShowImageInImageManagementFormResultApiModel ShowImageInImageManagementForm(
            OnPageEditingShowImageInImageManagementFormApiModel model, int currentPageId)
            {
            var imageAsset = MainHost.Instance.Project.AssetManager.GetImageAssetByObjectIDLazy(model.ImageOid);
            FormHelper.InvokeBlockingOnUiThread(_ownerControl, () =>
            {
                using (var form = new AssetManagementImagesForm())
                    {
                    form.SelectedAsset = imageAsset;
                    form.ShowDialog(_ownerControl);
                    ensureMainBrowserFocus();
                    }
            });

            // DidChange is set to true whatever the user did in the dialog; only a null asset
            // gives a null result.
            var re = imageAsset?.ToViewModel4(Project, currentPageId);
            if (re != null)
                {
                re.DidChange = true;
                }

            return re;
            }


        /// <summary>
        /// Opens the plain color picker and returns the selected color as an HTML color string.
        /// </summary>
        public OnPageEditingPickColorResultApiModel PickColor(OnPageEditingPickColorApiModel model)
            {
            var re = new OnPageEditingPickColorResultApiModel();
            FormHelper.InvokeBlockingOnUiThread(_ownerControl, () =>
            {
            using var f = new ColorPickerForm();
            if (f.ShowDialog(_ownerControl) == DialogResult.OK)
                {
                re.Color = ColorConvertingHelper.Instance.ConvertColorToHtmlColor(f.SelectedColor);
                re.Success = true;
                }
            else
                {
                // On cancel only Color is cleared; Success keeps the value the new result model
                // starts with.
                re.Color = null;
                }

            ensureMainBrowserFocus();
            }
            );
            return re;
            }


        /// <summary>
        /// Resolves the object named by scope and ID, and opens the color dialog starting from the
        /// current value of model.FieldName. Each color the dialog reports is written into that
        /// object and pushed to the preview, and the result is returned once the dialog closes. The
        /// field's value from before the dialog leaves through inputModelTransformed.
        /// </summary>
        public OnPageEditingSelectColorResultApiModel SelectColor(OnPageEditingSelectColorApiModel model, out string inputModelTransformed)
            {
            var re = new OnPageEditingSelectColorResultApiModel();
            // Out parameters cannot be used inside a lambda, so the pre-dialog value is collected
            // in this local and copied to inputModelTransformed after the blocking call returns.
            string temp = null;
            FormHelper.InvokeBlockingOnUiThread(_ownerControl, () =>
            {
                IArticleLike al;
                SelectionType selectionType;

                // ReSharper disable RedundantAssignment

                WebArticle article = null;
                // All four start null because the callback below reads every one of them, while
                // the switch assigns only the one that matches the scope.
                WebParagraphColumn column = null;
                WebParagraph paragraph = null;
                WebContainer container = null;


                // ReSharper restore RedundantAssignment

                switch (model.ZpLeScope)
                    {
                    // Each scope maps to its SelectionType and to a lookup by ID in the matching
                    // manager; al then refers to the same object through the shared IArticleLike
                    // interface.
                    case ScopeType.Article:
                        selectionType = SelectionType.Article;
                        article = Project.ArticleManager.GetArticleByID(model.ID);
                        al = article;
                        break;
                    case ScopeType.Column:
                        selectionType = SelectionType.Column;
                        column = Project.ParagraphColumnManager.GetParagraphColumnByID(model.ID);
                        al = column;
                        break;
                    case ScopeType.Paragraph:
                        selectionType = SelectionType.Paragraph;
                        paragraph = Project.ParagraphManager.GetParagraphByID(model.ID);
                        al = paragraph;
                        break;
                    case ScopeType.Container:
                        selectionType = SelectionType.Container;
                        container = Project.ContainerManager.GetContainerByID(model.ID);
                        al = container;
                        break;
                    default:
                        // An unknown scope throws here, inside the UI-thread lambda, before any
                        // dialog is shown.
                        throw new ArgumentOutOfRangeException(nameof(model.ZpLeScope), model.ZpLeScope, null);
                    }
                // A lookup that finds nothing throws an exception carrying the model as indented
                // JSON in its Data under the key "Model".
                if (al == null)
                    {
                    throw new Exception("Kein Objekt gefunden für Farbauswahl-Eingabe.") { Data = { ["Model"] = JsonConvert.SerializeObject(model, Newtonsoft.Json.Formatting.Indented) } };
                    }

                var cc = ColorConvertingHelper.Instance;
                // A field with no value yields null, which goes unchanged to the color converter
                // and to inputModelTransformed.
                var htmlColor = al.Values.GetValue(model.FieldName, null)?.ToString();
                var initialValue = cc.ConvertHtmlColorToColor(htmlColor);
                temp = htmlColor;

                // Passes the owner control, the initial color and a callback that receives a
                // color; the remaining arguments are passed as the null and true values shown.
                var ret = ColorSelectHelper.DoSelectColorWithDialog(
                    _ownerControl,
                    initialValue,
                    null,
                    null,
                    true,
                    null,
                    color =>
                    {
                        // Each reported color is stored in the object's field as an HTML color and
                        // then sent to the WebView2 layout through a new notify controller, with
                        // selection information naming the object, its scope and its type.
                        al.Values[model.FieldName] = cc.ConvertColorToHtmlColor(color);

                        var inlineEditingSelectionInformation = new InlineEditingSelectionInformation
                            {
                            Container = container,
                            Paragraph = paragraph,
                            Column = column,
                            Article = article,
                            Scope = model.ZpLeScope,
                            PrimaryType = selectionType
                            };

                        new NorvoFen.Main.Preview.UI.InlineEditing.OnPageEditing.LayoutEditing.OnPageEditingNotifyWebView2FromLiveChangesController().UpdateToLayoutInlineEditing(
                            inlineEditingSelectionInformation
                        );
                    },
                    null,
                    null
                );





                // Success needs both an OK close and a selected color; an OK close without a
                // color, another close, or a null result all give a null Color and Success false.
                if (ret?.ClosedWithOK == true)
                    {
                    if (ret.SelectedColor.HasValue)
                        {
                        re.Color = cc.ConvertColorToHtmlColor(ret.SelectedColor.Value);
                        re.Success = true;
                        }
                    else
                        {
                        re.Color = null;
                        re.Success = false;
                        }
                    }
                else
                    {
                    re.Color = null;
                    re.Success = false;
                    }

                // Runs after the dialog has closed, still on the UI thread, so the browser regains
                // focus before the script gets its answer.
                ensureMainBrowserFocus();
            }
            );
            inputModelTransformed = temp;
            return re;
            }

        /// <summary>
        /// Opens the same color dialog as SelectColor but starts from the color sent by the script.
        /// It looks up no object, and its empty callback means nothing is written or previewed
        /// while the dialog is open. inputModelTransformed returns model.CurrentColor unchanged.
        /// </summary>
        public OnPageEditingSelectColorSimpleResultApiModel SelectColorSimple(OnPageEditingSelectColorSimpleApiModel model, out string inputModelTransformed)
            {
            var re = new OnPageEditingSelectColorSimpleResultApiModel();
            string temp = null;
            FormHelper.InvokeBlockingOnUiThread(_ownerControl, () =>
            {
                var cc = ColorConvertingHelper.Instance;
                var htmlColor =model.CurrentColor;
                var initialValue = cc.ConvertHtmlColorToColor(htmlColor);
                temp = htmlColor;

                var ret = ColorSelectHelper.DoSelectColorWithDialog(
                    _ownerControl,
                    initialValue,
                    null,
                    null,
                    true,
                    null,
                    _ => { },
                    null,
                    null
                );





                // Maps the dialog result exactly as in SelectColor: only an OK close with a
                // selected color gives Success true.
                if (ret?.ClosedWithOK == true)
                    {
                    if (ret.SelectedColor.HasValue)
                        {
                        re.Color = cc.ConvertColorToHtmlColor(ret.SelectedColor.Value);
                        re.Success = true;
                        }
                    else
                        {
                        re.Color = null;
                        re.Success = false;
                        }
                    }
                else
                    {
                    re.Color = null;
                    re.Success = false;
                    }

                ensureMainBrowserFocus();
            }
            );
            inputModelTransformed = temp;
            return re;
            }


        /// <summary>
        /// Resolves the object by scope and ID like SelectColor, reads its current background image
        /// model for model.FieldName and opens the background image dialog. Live changes reach the
        /// preview as serialized extra values. inputModelTransformed holds the state from before
        /// the dialog in the same serialized form as the result.
        /// </summary>
        public OnPageEditingSelectCssBackgroundImageResultApiModel SelectCssBackgroundImage(
            OnPageEditingSelectCssBackgroundImageApiModel model, out StringObjectDictionary inputModelTransformed
        )
            {
            var re = new OnPageEditingSelectCssBackgroundImageResultApiModel();
            // Created here because out parameters cannot be used in the lambda; PutModel fills it
            // inside the lambda.
            StringObjectDictionary temp = new();
            FormHelper.InvokeBlockingOnUiThread(_ownerControl, () =>
            {
                SelectionType selectionType;

                // ReSharper disable RedundantAssignment

                WebArticle article = null;
                WebParagraphColumn column = null;
                WebParagraph paragraph = null;
                WebContainer container = null;


                // ReSharper restore RedundantAssignment

                IArticleLike al;
                // Same scope-to-manager mapping as in SelectColor, but a lookup that finds nothing
                // does not throw here: al?.Values then hands null values to GetModel.
                switch (model.ZpLeScope)
                    {
                    case ScopeType.Article:
                        selectionType = SelectionType.Article;
                        article = Project.ArticleManager.GetArticleByID(model.ID);
                        al = article;
                        break;
                    case ScopeType.Column:
                        selectionType = SelectionType.Column;
                        column = Project.ParagraphColumnManager.GetParagraphColumnByID(model.ID);
                        al = column;
                        break;
                    case ScopeType.Paragraph:
                        selectionType = SelectionType.Paragraph;
                        paragraph = Project.ParagraphManager.GetParagraphByID(model.ID);
                        al = paragraph;
                        break;
                    case ScopeType.Container:
                        selectionType = SelectionType.Container;
                        container = Project.ContainerManager.GetContainerByID(model.ID);
                        al = container;
                        break;
                    default:
                        throw new ArgumentOutOfRangeException(nameof(model.ZpLeScope), model.ZpLeScope, null);
                    }

                var da0 = CssBackgroundImageSelectSimpleController.GetModel(al?.Values, model.FieldName);

                // Serializes the starting model into temp, using makeImagePreviewUrl so that image
                // IDs become preview-server URLs for the script.
                CssBackgroundImageSelectSimpleController.PutModel(
                    temp,
                    model.FieldName,
                    da0,
                    makeImagePreviewUrl
                );



                // The dialog gets the article style only when the object implements
                // IDynamicDialogPartProvider, otherwise null, and gets model.Left and model.Top as
                // a point.
                var ret = CssBackgroundImageSelectHelper.DoSelectCssBackgroundImageWithDialog(
                    _ownerControl,
                    model.FieldName,
                    da0,
                    (al as NorvoFen.RuntimeBusinessLogic.Webbing.Misc.IDynamicDialogPartProvider)?.ArticleStyle,
                    false,
                    new Point(model.Left, model.Top),
                    value =>
                    {
                        // Each reported value is serialized into a fresh dictionary and attached
                        // as AdditionalValuesForSerialization. Unlike the color callback, nothing
                        // is written into the object's values here; the preview sees the value
                        // only through this dictionary.
                        var stash = new StringObjectDictionary();
                        CssBackgroundImageSelectSimpleController.PutModel(
                            stash,
                            model.FieldName,
                            value,
                            makeImagePreviewUrl
                        );


                        var inlineEditingSelectionInformation = new InlineEditingSelectionInformation
                            {
                            Container = container,
                            Paragraph = paragraph,
                            Column = column,
                            Article = article,
                            Scope = model.ZpLeScope,
                            PrimaryType = selectionType,
                            AdditionalValuesForSerialization = stash
                            };

                        new NorvoFen.Main.Preview.UI.InlineEditing.OnPageEditing.LayoutEditing.OnPageEditingNotifyWebView2FromLiveChangesController().UpdateToLayoutInlineEditing(
                            inlineEditingSelectionInformation
                        );
                        }
                );




                var re2 = new StringObjectDictionary();
                // A null dialog result gives Success false and null Values; otherwise the final
                // value is serialized like the starting state, and FieldName is echoed back.
                if (ret == null)
                    {
                    re.Values = null;
                    re.Success = false;
                    }
                else
                    {
                    CssBackgroundImageSelectSimpleController.PutModel(
                        re2,
                        model.FieldName,
                        ret,
                        makeImagePreviewUrl
                    );


                    re.FieldName = model.FieldName;
                    re.Values = re2;
                    re.Success = true;

                    }

                // Focus returns to the browser whichever branch was taken.
                ensureMainBrowserFocus();
            }
            );
            inputModelTransformed = temp;
            return re;
            }


        /// <summary>
        /// Runs the image editor on the asset and reports in DidChange whether the editor returned
        /// true. An unknown ImageOid passes null to the editor and makes the method return null.
        /// </summary>
        public OnPageEditingEditImageResultApiModel EditImage(OnPageEditingEditImageApiModel model, int currentPageId)
            {
            var imageAsset = MainHost.Instance.Project.AssetManager.GetImageAssetByObjectIDLazy(model.ImageOid);
            bool didOK = false;
            FormHelper.InvokeBlockingOnUiThread(_ownerControl, () =>
            {
                didOK = AssetManagementImagesUIEditingController.EditImage(imageAsset, null);
                ensureMainBrowserFocus();
            });

            var re = imageAsset?.ToViewModel3(Project, currentPageId);
            if (re != null)
                {
                re.DidChange = didOK;
                }

            return re;
            }


        /// <summary>
        /// Builds the message box from the script's text, icon name, button set and default button
        /// index, shows it through MainHost and returns the chosen DialogResult as its name.
        /// </summary>
        public OnPageEditingShowMessageBoxResultApiModel ShowMessageBox(OnPageEditingShowMessageBoxApiModel model)
            {
            DialogResult? tem = null;
            var result = new OnPageEditingShowMessageBoxResultApiModel();
            FormHelper.InvokeBlockingOnUiThread(_ownerControl, () =>
            {
            // The icon name is parsed case-insensitively, so "warning" works, and an empty name
            // means Information; a name that is not a MessageBoxIcon member makes Enum.Parse
            // throw.
            var info = new MyMessageBoxInformation
                {
                Owner = _ownerControl,
                Text = model.Text,
                Icon = string.IsNullOrEmpty(model.Icon) ? MessageBoxIcon.Information : (MessageBoxIcon)Enum.Parse(typeof(MessageBoxIcon), model.Icon, true),
                Buttons = getMessageBoxButtons(model.Buttons),
                DefaultButton = model.DefaultButtonIndex switch
                    {
                    0 => MessageBoxDefaultButton.Button1,
                    1 => MessageBoxDefaultButton.Button2,
                    2 => MessageBoxDefaultButton.Button3,
                    _ => throw new ArgumentOutOfRangeException(nameof(model.DefaultButtonIndex), model.DefaultButtonIndex, null)
                    },
                };



            // Each button with a non-blank caption gets custom text; its Type must be a
            // DialogResult name in any case, for example "yes" gives DialogResult.Yes, or
            // Enum.Parse throws.
            if (model.Buttons != null && model.Buttons.Any())
                {
                foreach(var mb in model.Buttons)
                    {
                    if (!string.IsNullOrWhiteSpace(mb.Caption))
                        {
                        var tt = (DialogResult)Enum.Parse(typeof(DialogResult), mb.Type, true);
                        info.SetButtonText(tt, mb.Caption);
                        }
                    }
                }

            // With no MainHost instance the call is skipped and tem stays null.
            tem = MainHost.Instance?.MessageBoxShow(info);



            // A null nullable turns into an empty string here, so the script then gets "" rather
            // than a result name.
            result.DialogResult = tem.ToString();
            }
            );
            return result;
            }


        /// <summary>
        /// With base64 image data from the script, the image is imported directly from that data;
        /// otherwise the quick import dialog is shown and focus is restored after it. Returns null
        /// when no asset results.
        /// </summary>
        public OnPageEditingInsertImageResultApiModel InsertImage(OnPageEditingInsertImageApiModel model, int currentPageId)
            {
            WebImageAsset temp = null;
            if (!string.IsNullOrEmpty(model?.ImageData))
                {
                FormHelper.InvokeBlockingOnUiThread(_ownerControl, () =>
                {
                temp = AssetManagementImagesUIHelper.ImportImageFromBase64FromHtmlEditor(model.ImageData);
                }
                );
                }
            else
                {
                FormHelper.InvokeBlockingOnUiThread(_ownerControl, () =>
                {
                temp = AssetManagementImagesUIHelper.QuickImportInlineImageFromWithinHtmlEditor(true);
                ensureMainBrowserFocus();
                }
                );
                }
            var imageAsset = temp;

            return imageAsset?.ToViewModel(Project, currentPageId);
            }

        /// <summary>
        /// Pure lookup without UI; an unknown imageOid gives null.
        /// </summary>
        public OnPageEditingImageForImageOidApiModel GetImageForImageOid(string imageOid, int currentPageId)
            {
            var imageAsset = Project.AssetManager.GetImageAssetByObjectIDLazy(imageOid);
            return imageAsset?.ToViewModel2(Project, currentPageId);
            }


        public OnPageEditingInsertLinkResultApiModel InsertLink(OnPageEditingInsertLinkApiModel model)
            {
            UrlEnterResult re = null;
            FormHelper.InvokeBlockingOnUiThread(_ownerControl, () =>
            {
            using var f = new SelectInsertUrlHyperLinkForm();
            // ToEnterInformation and ToViewModel take the Blazor link dialog's twins of this dialog's classes (the same
            // properties); the values are carried over by name.
            f.Initialize(JsonConvert.DeserializeObject<UrlEnterInformation>(JsonConvert.SerializeObject(model.ToEnterInformation())));
            // A cancelled dialog leaves re null.
            re = f.ShowDialog(_ownerControl) == DialogResult.OK ? f.GetResult() : null;
            ensureMainBrowserFocus();
            }
            );

            // The result goes through a JSON round trip into the Blazor dialog's result type
            // before conversion; a null re serializes to "null", which deserializes to null, so
            // cancel returns null.
            return JsonConvert.DeserializeObject<global::NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.UrlSelect.Modal.Content.UrlEnterResult>(JsonConvert.SerializeObject(re))?.ToViewModel();
            }


        /// <summary>
        /// Shows the web font selection dialog, records the chosen family-with-fallbacks string in
        /// the project's font history and returns details of the matching font. Returns null when
        /// the dialog is not closed with OK.
        /// </summary>
        public OnPageEditingInsertMoreFontsResultApiModel InsertMoreFonts(OnPageEditingInsertMoreFontsApiModel model)
            {
            string fam = null;
            FormHelper.InvokeBlockingOnUiThread(_ownerControl, () =>
            {
            using var f = new WebFontsSelectForm();
            f.Initialize(null);
            if (f.ShowDialog(_ownerControl) == DialogResult.OK)
                {
                var proj = MainHost.Instance.Project;
                fam = f.SelectedFont.GetFamilyPlusFallbacks(proj);
                // The history is kept in the project's dynamic settings, which are cast to
                // IPersistentPairStorage.
                new WebProjectWebFontsHistoryController((IPersistentPairStorage)proj.SettingsDynamic).AddUsedFontFamily(
                    fam, 10
                );
                }
            }
            );

            if (fam == null)
                {
                return null;
                }

            var wbc = new WebFontsBusinessController(new AdditionalClientSettingsEnvironment(), MainHost.Instance, this);
            // The chosen string is matched case-insensitively against every known font's
            // family-with-fallbacks text. When nothing matches, Family carries the whole chosen
            // string and all other fields are null.
            var font = wbc.AllFonts.FirstOrDefault(f => f.GetFamilyPlusFallbacks(Project).EqualsNoCase(fam));

            return new OnPageEditingInsertMoreFontsResultApiModel
                {
                Family = font?.Family ?? fam,
                WithFallbacks = font?.GetFamilyPlusFallbacks(Project),
                Category = font?.Category,
                Kind = font?.Kind,
                Version = font?.Version,
                Variants = font?.Variants?.ToList(),
                Subsets = font?.Subsets?.ToList(),
                };
            }


        /// <summary>
        /// Activating editing mode forbids UI context changes, and deactivating allows them;
        /// IsActive is read back from the preventer. For example, Activate true calls
        /// SetChangeAllowed(false), ChangeAllowed then reads false and IsActive is true.
        /// </summary>
        public OnPageEditingSetEditingModeResultApiModel SetEditingMode(OnPageEditingSetEditingModeApiModel model)
            {
            var re = new OnPageEditingSetEditingModeResultApiModel();
            LogCentral.SafeLogInfo(
                $"Setze InlineEditng-OnPageEditing-Editing-Modus auf '{model.Activate}'"
            );

            RealMainForm.UIContextChangePreventer.SetChangeAllowed(!model.Activate);
            re.IsActive = !RealMainForm.UIContextChangePreventer.ChangeAllowed;

            return re;
            }

        /// <summary>
        /// Lists the widget styles from the project's selection cache, with false passed to
        /// GetAllStyles, as view entries ordered by OrderPosition; the stable OrderBy keeps the
        /// cache order between equal positions.
        /// </summary>
        public OnPageEditingGetInsertableWidgetsResultApiModel GetInsertableWidgets(
            OnPageEditingGetInsertableWidgetsApiModel model
        )
            {
            var re = new OnPageEditingGetInsertableWidgetsResultApiModel();

            var wsm = MainHost.Instance.Project.WidgetSelectionCacheManager;

            re.Widgets = wsm.GetAllStyles(false).
                Select(
                    s => s.ToViewEntryModel()
                ).
                OrderBy(
                    s => s.OrderPosition
                ).
                ToArray();

            return re;
            }


        /// <summary>
        /// Same as GetInsertableWidgets but for article group styles, mapped with ToViewEntryModel2
        /// and ordered by OrderPosition.
        /// </summary>
        public OnPageEditingGetInsertableArticleGroupsResultApiModel GetInsertableArticleGroups(
            OnPageEditingGetInsertableArticleGroupsApiModel model
        )
            {
            var re = new OnPageEditingGetInsertableArticleGroupsResultApiModel();

            var wsm = MainHost.Instance.Project.WidgetSelectionCacheManager;

            re.ArticleGroups = wsm.GetAllArticleGroupStyles().
                Select(
                    s => s.ToViewEntryModel2()
                ).
                OrderBy(
                    s => s.OrderPosition
                ).
                ToArray();

            return re;
            }



        /// <summary>
        /// Collects the image assets of every asset category, category by category, and gives each
        /// view entry its category and page ID; an asset returned for two categories appears twice.
        /// </summary>
        public OnPageEditingGetInsertableImagesResultApiModel GetInsertableImages(
            OnPageEditingGetInsertableImagesApiModel model, int pageID
        )
            {
            var re = new OnPageEditingGetInsertableImagesResultApiModel();


            var images = new List<OnPageEditingGetInsertableImageEntryModel>();

            var p = MainHost.Instance.Project;
            var am = p.AssetManager;
            var cats = am.GetAllAssetCategories();
            cats.ForEach(
                ac =>
                    {
                    var all = am.GetImageAssetsByCategoryID(ac.ID);
                    images.AddRange(
                        all.
                            Select(
                                i => i.ToViewModel5(ac, p, pageID)
                            )
                    );
                    }
            );



            re.Images = images.ToArray();

            return re;
            }


        /// <summary>
        /// Selects and focuses the owner control first and the WebView2 last, so the browser ends
        /// up holding focus; without a browser only the owner is focused.
        /// </summary>
        private void ensureMainBrowserFocus()
            {
            var fe = _ownerControl;
            var mb = _webView;
            fe.Select();
            fe.Focus();
            mb?.Focus();
            mb?.Select();
            }


        /// <summary>
        /// Converts the script's article into a database model, stores all of it and returns it as
        /// a view model. Only when the script reports font changes and the usage check then reports
        /// changed web fonts is the article's page shown in the preview again.
        /// </summary>
        public OnPageEditingArticleApiModel StoreArticle(OnPageEditingArticleApiModel model)
            {
            StoreInformation storeInformation = StoreInformation.All;
            WebArticle webArticle = model.ToDbModel();
            webArticle.Store(storeInformation);

            bool didChange = false;
            if (model.FontsChanged)
                {
                didChange = new FontsUsageController(Project).CheckNotifyPossibleWebFontsChanged(false, true);
                }

            if (didChange)
                {
                UICommandRoutingEngine.Current
                    .ExecuteCommand(
                        AppCommandTypes.ShowPageInPreview,
                        new UICommandArgs().SetValue("page", webArticle.Page)
                    );
                }


            return webArticle.ToViewModel();
            }

        /// <summary>
        /// Mode null, empty or "raw" returns the stored article; "rendered" adds the single-article
        /// render result. The comparison is case-sensitive, so "Raw" falls through to the
        /// exception.
        /// </summary>
        public OnPageEditingArticleApiModel GetArticle(OnPageEditingReadArticleApiModel model)
            {
            var dbArticle = Project.ArticleManager.GetArticleByID(model.Id);
            if (string.IsNullOrEmpty(model.Mode) || model.Mode == "raw")
                {
                return dbArticle.ToViewModel();
                }
            else if (model.Mode == "rendered")
                {
                SingleArticleRenderResult re = SingleArticleRenderController.RenderSingleArticle(dbArticle);
                return dbArticle.ToViewModel(re);
                }
            else
                {
                throw new($"Unbekannter Artikel-Abfrage-Modus '{model.Mode}'.");
                }
            }


        /// <summary>
        /// Union merges the actually used and the temporarily used web fonts and drops duplicates
        /// by default equality before they are converted with this instance as the backend caller.
        /// </summary>
        public OnPageEditingUsedWebFontFamiliesApiModel GetUsedWebFontFamilies()
            {
            var allUsed =
                    new ActuallyUsedFontsController(Project).GetAllWebFontsThatNeedToBeIncluded(null, false)
                        .Union(
                            new TemporaryUsedFontsController(Project).GetAllWebFontsThatNeedToBeIncluded(null, false)
                        );
            return allUsed.ToViewModel(this);
            }


        /// <summary>
        /// Combines the colors of the current layout's color scheme for the current variant with
        /// the colors used in the project, optimizes that scheme, and returns each color with its
        /// HTML form.
        /// </summary>
        public OnPageEditingColorPaletteApiModel GetColorPalette()
            {
            var ss = new ColorSchemeHolder();


            var tt = WebProjectLayoutAndVariantExtensions.GetLayout(Project, false).GetColorSchemeOfAllUsedColors(WebProjectLayoutAndVariantExtensions.GetVariant(Project, true));
            ss.UsedColors.AddRange(tt);

            var ss2 = ProjectUsedColors.GetAllColors(Project);
            ss.UsedColors.AddRange(ss2);

            var ss3 = ColorSwatchesOptimizer.OptimizeColorScheme(ss);


            var re = new OnPageEditingColorPaletteApiModel
                {
                Colors = ss3.Select(
                    c => new OnPageEditingColorPaletteEntryApiModel
                        {
                        Color = c, HtmlColor = ColorConvertingHelper.Instance.ConvertColorToHtmlColor(c)
                        }
                ).ToList()
                };

            return re;
            }

        /// <summary>
        /// Opens the page edit dialog at its Open Graph section on a clone of the page, so
        /// cancelling leaves the page untouched. An unknown page ID returns a result with no fields
        /// set.
        /// </summary>
        public OnPageEditingShowOpenGraphPropertiesResultApiModel ShowOpenGraphProperties(OnPageEditingShowOpenGraphPropertiesApiModel model)
            {
            var re = new OnPageEditingShowOpenGraphPropertiesResultApiModel();

            var page = Project.PageManager.GetPageByID(model.Id);
            if (page != null)
                {


                FormHelper.InvokeOnUiThread(
                    MainHost.GetIntelligentActiveForm(), InvokeMode.InvokeBlocking, () =>
                    {
                    // The access check result is disposed only at the end of the lambda, so it
                    // stays held while the dialog is open.
                    using var d = Project.AccessControlCentral.Check(AccessOperation.Edit, page);
                    using var f = new PageEditForm
                        {
                        PageToEdit = (WebPage)page.Clone(StoreInformation.All),
                        WantStartAtPage = PageEditForm.StartAtPage.OpenGraph
                        };


                    if (f.ShowDialog(MainHost.GetIntelligentActiveForm()) == DialogResult.OK)
                        {
                        // Needs to be called, so that the project, the WebPage.CommitState and (new for V16.2) a.Component.Page.ObjectState is set accordingly
                        // This has caused a bug that publishing may not have woked for changes inside an existing page
                        page.CopyFrom(f.PageToEdit);
                        page.Store(null);



                        // The selection is read before the tree refresh, which may change the tree,
                        // so the comparison below uses the page that was selected when the dialog
                        // closed.
                        int oldPageId = RealMainForm.Context.PagesAndPreview.TreeCurrentPageId ?? 0;
                        // Queues a tree refresh message for this page on the idle queue; it is
                        // sent later, asynchronously, and not before this method returns.
                        MainHost.Instance.IdleQueueProcessor.AddAsync("PageTreeRefreshNodeData", async () => await RealMainForm.Context.Communication.OnMessageFromWinForms.InvokeAsync(
                            new Shell.MainWindow.WebViewScriptCommunication.Models.MessageFromWinFormsModel { Message = "PageTreeRefreshNodeData", Payload = new Shell.MainWindow.BusinessLogic.PageTreeRefreshNodeDataModel { PageId = page.ID } }));

                        // The page is shown again when it is the selected page and its preview
                        // build failed, or when its delayed preview build failed, whatever is
                        // selected. With no selection, oldPageId is 0 and only the second case
                        // applies.
                        var needToShowPage = (oldPageId == page.ID && page.PreviewBuildState == PageBuildState.Failed) || (page.PreviewDelayedBuildState == PageBuildState.Failed);
                        if (needToShowPage)
                            {
                            UICommandRoutingEngine.Current.ExecuteCommand(
                                AppCommandTypes.ShowPageInPreview, new UICommandArgs().SetValue("page", page)
                            );
                            }


                        re.ClosedWithOK = true;
                        re.NeedBuildPage = needToShowPage;
                        }
                    else
                        {
                        re.ClosedWithOK = false;
                        re.NeedBuildPage = false;
                        }
                    }
                );
                }
            return re;
            }


        /// <summary>
        /// Edits a copy of the image asset in the properties dialog and copies it back only on OK.
        /// An unknown ImageOid returns a result with no fields set.
        /// </summary>
        public OnPageEditingShowImagePropertiesResultApiModel ShowImageProperties(OnPageEditingShowImagePropertiesApiModel model)
            {
            var re = new OnPageEditingShowImagePropertiesResultApiModel();

            var originalImageAsset = Project.AssetManager.GetImageAssetByObjectIDLazy(model.ImageOid);
            if (originalImageAsset != null)
                {
                var mf = MainHost.GetIntelligentActiveForm();

                FormHelper.InvokeOnUiThread(
                    mf, InvokeMode.InvokeBlocking, () =>
                    {
                    using var d = Project.AccessControlCentral.Check(AccessOperation.Edit, originalImageAsset);

                    var modifiedImageAsset = new WebImageAsset(MainHost.Instance.Project);
                    modifiedImageAsset.CopyFrom(originalImageAsset);
                    using var f = new EditImagePropertiesForm
                        {
                        ImageAsset = modifiedImageAsset
                        };

                    if (f.ShowDialog(mf) == DialogResult.OK)
                        {
                        originalImageAsset.CopyFrom(modifiedImageAsset);

                        // Marks the asset Modified for this Store call only, and sets the state
                        // back to Undefined right after.
                        originalImageAsset.CommitState = CommitState.Modified;
                        originalImageAsset.Store(null);
                        originalImageAsset.CommitState = CommitState.Undefined;

                        re.ClosedWithOK = true;
                        }
                    else
                        {
                        re.ClosedWithOK = false;
                        }
                    }
                );
                }
            return re;
            }

        /// <summary>
        /// Same flow as ShowOpenGraphProperties, but the page edit dialog opens at its SEO section.
        /// </summary>
        public OnPageEditingShowPageGooglePropertiesResultApiModel ShowPageGoogleProperties(OnPageEditingShowPageGooglePropertiesApiModel model)
            {
            var re = new OnPageEditingShowPageGooglePropertiesResultApiModel();

            var page = Project.PageManager.GetPageByID(model.Id);
            if (page != null)
                {
                FormHelper.InvokeOnUiThread(
                    MainHost.GetIntelligentActiveForm(), InvokeMode.InvokeBlocking, () =>
                    {
                    using var d = Project.AccessControlCentral.Check(AccessOperation.Edit, page);

                    using var f = new PageEditForm
                        {
                        PageToEdit = (WebPage)page.Clone(StoreInformation.All),
                        WantStartAtPage = PageEditForm.StartAtPage.Seo
                        };


                    if (f.ShowDialog(MainHost.GetIntelligentActiveForm()) == DialogResult.OK)
                        {
                        // Needs to be called, so that the project, the WebPage.CommitState and (new for V16.2) a.Component.Page.ObjectState is set accordingly
                        // This has caused a bug that publishing may not have woked for changes inside an existing page
                        page.CopyFrom(f.PageToEdit);
                        page.Store(null);



                        // Read before the refresh is queued, as in ShowOpenGraphProperties.
                        int oldPageId = RealMainForm.Context.PagesAndPreview.TreeCurrentPageId ?? 0;
                        MainHost.Instance.IdleQueueProcessor.AddAsync("PageTreeRefreshNodeData", async () => await RealMainForm.Context.Communication.OnMessageFromWinForms.InvokeAsync(
                            new Shell.MainWindow.WebViewScriptCommunication.Models.MessageFromWinFormsModel { Message = "PageTreeRefreshNodeData", Payload = new Shell.MainWindow.BusinessLogic.PageTreeRefreshNodeDataModel { PageId = page.ID } }));

                        var needToShowPage = (oldPageId == page.ID && page.PreviewBuildState == PageBuildState.Failed) || (page.PreviewDelayedBuildState == PageBuildState.Failed);
                        if (needToShowPage)
                            {
                            UICommandRoutingEngine.Current.ExecuteCommand(
                                AppCommandTypes.ShowPageInPreview, new UICommandArgs().SetValue("page", page)
                            );
                            }


                        re.ClosedWithOK = true;
                        re.NeedBuildPage = needToShowPage;
                        }
                    else
                        {
                        re.ClosedWithOK = false;
                        re.NeedBuildPage = false;
                        }
                    }
                );
                }
            return re;
            }

        /// <summary>
        /// Turns an image ID into a preview-server URL for the image's small preview file; a null
        /// or empty ID is returned as it is.
        /// </summary>
        internal static string makeImagePreviewUrl(string imagOid)
            {
            if (string.IsNullOrEmpty(imagOid))
                {
                return imagOid;
                }

            var fil = new FileInfo(
                MainHost.Instance.Project.AssetManager.GetImageAssetByObjectIDLazy(imagOid)
                    .GetFilePath(ImageFileVersion1.SmallPreview)
            );
            var url = MainHost.Instance.PreviewWebServer.MakeGetFileUrl(fil);
            return url;
            }

        /// <summary>
        /// Derives the WinForms button set from the button types, compared without regard to case;
        /// null or empty input gives OK. The checks run in the order shown, so yes, no and ok
        /// together give YesNo and ignore ok. Cancel alone, or yes without no, matches no case and
        /// throws.
        /// </summary>
        internal static MessageBoxButtons getMessageBoxButtons(OnPageEditingShowMessageBoxApiButtonModel[] buttons)
            {
            if (buttons == null || !buttons.Any())
                {
                return MessageBoxButtons.OK;
                }

            bool hasOk = buttons.Any(b => b.Type.EqualsNoCase("ok"));
            bool hasCancel = buttons.Any(b => b.Type.EqualsNoCase("cancel"));
            bool hasYes = buttons.Any(b => b.Type.EqualsNoCase("yes"));
            bool hasNo = buttons.Any(b => b.Type.EqualsNoCase("no"));
            bool hasAbort = buttons.Any(b => b.Type.EqualsNoCase("abort"));
            bool hasRetry = buttons.Any(b => b.Type.EqualsNoCase("retry"));
            bool hasIgnore = buttons.Any(b => b.Type.EqualsNoCase("ignore"));

            // Abort, retry and ignore must all be present; retry together with cancel is checked
            // only after this.
            if (hasAbort && hasRetry && hasIgnore)
                {
                return MessageBoxButtons.AbortRetryIgnore;
                }

            if (hasRetry && hasCancel)
                {
                return MessageBoxButtons.RetryCancel;
                }

            if (hasYes && hasNo)
                {
                // Example: types "Yes", "no" and "CANCEL" give YesNoCancel.
                return hasCancel ? MessageBoxButtons.YesNoCancel : MessageBoxButtons.YesNo;
                }

            if (hasOk)
                {
                return hasCancel ? MessageBoxButtons.OKCancel : MessageBoxButtons.OK;
                }

            // Default fallback, if no valid combination is found
            throw new Exception("Unzulässige MessageBox-Button-Kombination.");
            }
        }
    }
