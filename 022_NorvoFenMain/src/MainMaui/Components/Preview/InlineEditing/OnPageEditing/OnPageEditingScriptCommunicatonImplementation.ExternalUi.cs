/*
 * Serves requests from the preview's on-page editing: each public method takes a JSON-bound API
 * model, reads or changes project data such as articles, images, colors, fonts or pages, and
 * returns an API model to the script side. Methods that need a WinForms dialog run it through
 * FormHelper.InvokeBlockingOnUiThread. They capture the outcome in locals or in the result object
 * inside the lambda, and read it after the blocking call returns. Several of them then call
 * ensureMainBrowserFocus so typing goes back into the preview browser. The two page-property
 * methods instead await a modal-service dialog, queue a page-tree refresh on the idle queue and
 * may start a preview rebuild. The state the methods share is the owner form, the browser and the
 * static Project property.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Blazored.Modal.Services;
using DevExpress.XtraEditors;
using MoreLinq;
using Newtonsoft.Json;
using TellaRa.ColorSelectionNewControlsWithAlpha.FullFeaturedColorSelectControl.ColorPicker;
using TellaRa.ColorSelectionNewControlsWithAlpha.Swatches.BackendBase;
using EldaFen;
using NorvoFen.CommonInterfaces;
using NorvoFen.ExtendedControls.Core.Specialized.MessageBox;
using NorvoFen.Main.App.AdditionalClientSettings;
using NorvoFen.Main.Assets.Images.Edit;
using NorvoFen.Main.Assets.Images.Main;
using NorvoFen.Main.Assets.Images.Other;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.ColorSelection;
using NorvoFen.Main.CommandRouting;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.Layout.Fonts.Selection;
using NorvoFen.Main.MainMaui.Components.Pages.PageEditing;
using NorvoFen.Main.MainMaui.Components.Preview.InlineEditing.OnPageEditing.GeneralPurpose;
using NorvoFen.Main.MainMaui.Components.Preview.InlineEditing.OnPageEditing.LayoutEditing;
using NorvoFen.Main.MainMaui.MainWindow;
using NorvoFen.Main.MainMaui.MainWindow.BusinessLogic;
using NorvoFen.Main.MainMaui.MainWindow.Context;
using NorvoFen.Main.MainMaui.MainWindow.WebViewScriptCommunication.Models;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.CssBackgroundImageSelectSimple;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Link;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBase.Model;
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
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.CssBackgroundImageSimple;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using ZetaShortPaths;

namespace NorvoFen.Main.MainMaui.Components.Preview.InlineEditing.OnPageEditing;

/// <summary>
/// Methoden, die vom On-Page-Editing der Vorschau aufgerufen werden. Konvertieren JSON-gebundene API-Models, öffnen bei Bedarf
/// die jeweilige WinForms-Oberfläche auf dem UI-Thread und liefern das Ergebnis als API-Model zurück.
/// </summary>
internal sealed partial class OnPageEditingScriptCommunicatonImplementation
{
    /// <summary>
    /// Selects and focuses the owner form first and the browser last, so that after a dialog closes
    /// the WebView ends up with focus. The browser steps are skipped when _browser is null. It
    /// touches controls, so callers invoke it inside their UI-thread lambdas.
    /// </summary>
    private void ensureMainBrowserFocus()
    {
        var uiControl = _ownerControl;
        var uiBrowser = _browser;

        uiControl.Select();
        uiControl.Focus();

        uiBrowser?.Focus();
        uiBrowser?.Select();
    }

    #region Nachrichtenbearbeitung von WebView2 zu C#

    /// <summary>
    /// Stores the article and returns it converted back, so the script side sees the stored state.
    /// A reload of the page in the preview happens only when the model reports changed fonts and
    /// FontsUsageController reports that the web fonts may have changed.
    /// </summary>
    public OnPageEditingArticleApiModel StoreArticle(OnPageEditingArticleApiModel model)
    {
        var sti = StoreInformation.All;
        var webArticle = model.ToDbModel();

        webArticle.Store(sti);

        bool reload = false;
        if (model.FontsChanged)
        {
            var controller = new FontsUsageController(Project);
            reload = controller.CheckNotifyPossibleWebFontsChanged(false, true);
        }

        if (reload)
        {
            var args = new UICommandArgs().SetValue("page", webArticle.Page);
            // Routed through the command engine, so nothing happens if ShowPageInPreview is
            // currently disabled.
            UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.ShowPageInPreview, args);
        }

        var result = webArticle.ToViewModel();
        return result;
    }

    /// <summary>
    /// Mode picks the shape of the answer: null, empty or "raw" returns the stored data, while
    /// "rendered" also renders the article on its own and passes that output into the view model.
    /// Any other mode throws. The comparison is case-sensitive, so "Raw" throws.
    /// </summary>
    public OnPageEditingArticleApiModel GetArticle(OnPageEditingReadArticleApiModel model)
    {
        var webArticle = Project.ArticleManager.GetArticleByID(model.Id);
        if (string.IsNullOrEmpty(model.Mode) || (model.Mode == "raw"))
        {
            var result = webArticle.ToViewModel();
            return result;
        }
        else if (model.Mode == "rendered")
        {
            var renderResult = SingleArticleRenderController.RenderSingleArticle(webArticle);
            var result = webArticle.ToViewModel(renderResult);
            return result;
        }
        else
        {
            throw new Exception("Unbekannter Artikel-Abfrage-Modus '" + model.Mode + "'.");
        }
    }

    /// <summary>
    /// Merges the fonts the project actually uses with those in temporary use. Union drops
    /// duplicates by the element type's equality before the list is converted.
    /// </summary>
    public OnPageEditingUsedWebFontFamiliesApiModel GetUsedWebFontFamilies()
    {
        var fonts1 = new ActuallyUsedFontsController(Project).GetAllWebFontsThatNeedToBeIncluded(null);
        var fonts2 = new TemporaryUsedFontsController(Project).GetAllWebFontsThatNeedToBeIncluded(null);

        var fonts = fonts1.Union(fonts2);

        return fonts.ToViewModel(this);
    }

    public OnPageEditingColorPaletteApiModel GetColorPalette()
    {
        var colorPalette = new ColorSchemeHolder();
        // Layout colors for the current variant come first. When there is no layout, an empty
        // array is added so that AddRange never receives null. The project's own used colors
        // follow.
        colorPalette.UsedColors.AddRange(Project.GetLayout(false)?.GetColorSchemeOfAllUsedColors(Project.GetVariant(true)) ?? Array.Empty<System.Drawing.Color>());
        colorPalette.UsedColors.AddRange(ProjectUsedColors.GetAllColors(Project));

        // The combined list goes through ColorSwatchesOptimizer, and its output rather than the
        // raw list becomes the palette. Each entry carries both the Color and its HTML string.
        var usedColors = ColorSwatchesOptimizer.OptimizeColorScheme(colorPalette);

        var model = new OnPageEditingColorPaletteApiModel
        {
            Colors = usedColors.Select(c => new OnPageEditingColorPaletteEntryApiModel
            {
                Color = c,
                HtmlColor = ColorConvertingHelper.Instance.ConvertColorToHtmlColor(c),
            }).ToList(),
        };
        return model;
    }

    /// <summary>
    /// Öffnet den Seiten-Bearbeiten-Dialog mit dem OpenGraph-Reiter.
    /// Nach erfolgreichem OK wird der Knoten im Seitenbaum aktualisiert und falls notwendig ein Neu-Render der Seite ausgelöst.
    /// </summary>
    public static async Task<OnPageEditingShowOpenGraphPropertiesResultApiModel> ShowPageOpenGraphProperties(
        OnPageEditingShowOpenGraphPropertiesApiModel model, IModalService modal, MainFormContext context)
    {
        var result = new OnPageEditingShowOpenGraphPropertiesResultApiModel();

        // Awaits the modal-service page editor opened on the OpenGraph tab. If it is not
        // confirmed, both result flags are false.
        var modalResult = await PageEditCentralUiController.EditPage(modal, model.Id, StartAtPage.OpenGraph);
        if (modalResult.Confirmed)
        {
            var page = Project.PageManager.GetPageByID(model.Id);
            // If the page can no longer be found after confirmation, the caller is told it closed
            // with OK and needs a build. No tree refresh or render is started here.
            if (page == null)
            {
                result.ClosedWithOK = true;
                result.NeedBuildPage = true;
            }
            else
            {
                // A missing current tree page becomes 0, which is then compared with page.ID
                // below.
                var curPageId = context.PagesAndPreview.TreeCurrentPageId ?? 0;

                // The tree refresh is queued on the idle queue instead of being awaited, so this
                // method returns without waiting for the message to reach the page tree.
                MainHost.Instance.IdleQueueProcessor.AddAsync(nameof(ShowPageOpenGraphProperties), async () =>
                {
                    await context.Communication.OnMessageFromWinForms.InvokeAsync(new MessageFromWinFormsModel
                    {
                        Message = "PageTreeRefreshNodeData",
                        Payload = new PageTreeRefreshNodeDataModel
                        {
                            PageId = page.ID,
                        },
                    });
                });

                // A render is needed when this page is the current tree page and its preview needs
                // building, or whenever its delayed build state needs building. For example, with
                // tree page 5 and edited page 7 whose PreviewBuildState is BuildRequired but whose
                // delayed state is not, no render starts and NeedBuildPage is false.
                var needsRendering = (curPageId == page.ID && page.PreviewBuildState == PageBuildState.BuildRequired) ||
                    page.PreviewDelayedBuildState == PageBuildState.BuildRequired;
                if (needsRendering)
                {
                    var args = new UICommandArgs().SetValue("page", page);
                    UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.ShowPageInPreview, args);
                }

                result.ClosedWithOK = true;
                result.NeedBuildPage = needsRendering;
            }
        }
        else
        {
            result.ClosedWithOK = false;
            result.NeedBuildPage = false;
        }

        return result;
    }

    /// <summary>
    /// Öffnet den <c>AssetManagementImagesForm</c> für das übergebene Bild-Asset und kehrt zurück in den WebView2-Browser.
    /// </summary>
    public OnPageEditingShowImageInImageManagementFormResultApiModel ShowImageInImageManagementForm(
        OnPageEditingShowImageInImageManagementFormApiModel model, int currentPageId)
    {
        // The asset may be null for an unknown OID. The dialog still opens, and the method returns
        // null afterwards.
        var imageAsset = MainHost.Instance.Project.AssetManager.GetImageAssetByObjectIDLazy(model.ImageOid);

        // Blocks the calling thread until the dialog has been closed on the UI thread.
        FormHelper.InvokeBlockingOnUiThread(_ownerControl, () =>
        {
            using (var form = new AssetManagementImagesForm())
            {
                form.SelectedAsset = imageAsset;
                form.ShowDialog(_ownerControl);

                ensureMainBrowserFocus();
            }
        });

        // The view model is built after the dialog, so it reflects edits made there. DidChange is
        // set to true whenever the asset exists, because the dialog result is not examined.
        var result = imageAsset?.ToViewModel4(Project, currentPageId);
        if (result != null) result.DidChange = true;
        return result;
    }

    /// <summary>
    /// Öffnet den <c>ColorPickerForm</c> und liefert die gewählte Farbe bzw. ein Signal bei Abbruch an die JavaScript-Seite.
    /// </summary>
    public OnPageEditingPickColorResultApiModel PickColor(OnPageEditingPickColorApiModel model)
    {
        // On cancel, Success keeps its default and Color is null.
        var result = new OnPageEditingPickColorResultApiModel();

        FormHelper.InvokeBlockingOnUiThread(_ownerControl, () =>
        {
            using (var form = new ColorPickerForm())
            {
                if (form.ShowDialog(_ownerControl) == DialogResult.OK)
                {
                    result.Color = ColorConvertingHelper.Instance.ConvertColorToHtmlColor(form.SelectedColor);
                    result.Success = true;
                }
                else
                {
                    result.Color = null;
                }

                ensureMainBrowserFocus();
            }
        });

        return result;
    }

    /// <summary>
    /// Öffnet den Farbauswahl-Dialog für das Feld des angegebenen Elements und liefert die gewählte Farbe an die JavaScript-Seite.
    /// Während der Auswahl wird die Live-Aktualisierung des Layout-Editings ausgelöst.
    /// </summary>
    public OnPageEditingSelectColorResultApiModel SelectColor(OnPageEditingSelectColorApiModel model, out string inputModelTransformed)
    {
        var result = new OnPageEditingSelectColorResultApiModel();

        // Receives the field's value from before the dialog. It is assigned to the out parameter
        // only after the blocking invoke has returned.
        string temp = null;

        FormHelper.InvokeBlockingOnUiThread(_ownerControl, () =>
        {
            IArticleLike al;
            SelectionType selectionType;
            WebArticle article = null;
            WebParagraphColumn column = null;
            WebParagraph paragraph = null;
            WebContainer container = null;

            // The scope decides which manager resolves model.ID. Only the matching variable is set
            // and the others stay null, so the selection information names a single primary
            // element.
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

            // A missing element throws, and the model serialized as indented JSON is attached to
            // the exception's Data for diagnosis.
            if (al == null) throw new Exception("Kein Objekt gefunden für Farbauswahl-Eingabe.") { Data = { ["Model"] = JsonConvert.SerializeObject(model, Formatting.Indented) } };

            var cc = ColorConvertingHelper.Instance;
            // The field is read by name and may be absent, giving null before the conversion to a
            // Color.
            var helpValue = al.Values.GetValue(model.FieldName)?.ToString();
            var color = cc.ConvertHtmlColorToColor(helpValue);

            temp = helpValue;

            // Each intermediate color from the dialog is written into the element's field at once,
            // and the WebView is told to update its layout inline editing, so the preview follows
            // the choice while the dialog is open.
            var selectionResult = ColorSelectHelper.DoSelectColorWithDialog(_ownerControl, color, null, null, true, null, color =>
            {
                al.Values[model.FieldName] = cc.ConvertColorToHtmlColor(color);
                var selectionInformation = new InlineEditingSelectionInformation
                {
                    Container = container,
                    Paragraph = paragraph,
                    Column = column,
                    Article = article,
                    Scope = model.ZpLeScope,
                    PrimaryType = selectionType,
                };
                var m = new OnPageEditingNotifyWebView2FromLiveChangesController();
                m.UpdateToLayoutInlineEditing(selectionInformation);
            });

            // Only an OK close that also carries a color counts as success. A null selection
            // result is treated like a cancel.
            if ((selectionResult?.ClosedWithOK ?? false) && (selectionResult.SelectedColor.HasValue))
            {
                result.Color = cc.ConvertColorToHtmlColor(selectionResult.SelectedColor.Value);
                result.Success = true;
            }
            else
            {
                result.Color = null;
                result.Success = false;
            }

            ensureMainBrowserFocus();
        });

        inputModelTransformed = temp;
        return result;
    }

    /// <summary>
    /// Öffnet die vereinfachte Farbauswahl (<c>ColorSelectHelper.DoSelectColorWithDialog</c>, keine Live-Aktualisierung).
    /// Entspricht <see cref="SelectColor"/>, jedoch ohne Element-Zuordnung und ohne InlineEditing-Live-Update.
    /// </summary>
    public OnPageEditingSelectColorSimpleResultApiModel SelectColorSimple(OnPageEditingSelectColorSimpleApiModel model, out string inputModelTransformed)
    {
        var result = new OnPageEditingSelectColorSimpleResultApiModel();

        string temp = null;

        FormHelper.InvokeBlockingOnUiThread(_ownerControl, () =>
        {
            var cc = ColorConvertingHelper.Instance;
            var helpValue = model.CurrentColor;
            var color = cc.ConvertHtmlColorToColor(helpValue);

            // The incoming color string is reported back unchanged through the out parameter.
            temp = helpValue;

            // Same dialog call as SelectColor, but the callback is empty, so no element is changed
            // and no live update is sent.
            var selectionResult = ColorSelectHelper.DoSelectColorWithDialog(_ownerControl, color, null, null, true, null, color =>
            {
            });

            if ((selectionResult?.ClosedWithOK ?? false) && (selectionResult.SelectedColor.HasValue))
            {
                result.Color = cc.ConvertColorToHtmlColor(selectionResult.SelectedColor.Value);
                result.Success = true;
            }
            else
            {
                result.Color = null;
                result.Success = false;
            }

            ensureMainBrowserFocus();
        });

        inputModelTransformed = temp;
        return result;
    }

    /// <summary>
    /// Öffnet den <c>CssBackgroundImageSelectHelper.DoSelectCssBackgroundImageWithDialog</c>-Dialog (Hintergrundbild-Auswahl mit Position/Größe)
    /// und liefert die neuen Wert-Felder als Dictionary an die JavaScript-Seite.
    /// </summary>
    public OnPageEditingSelectCssBackgroundImageResultApiModel SelectCssBackgroundImage(OnPageEditingSelectCssBackgroundImageApiModel model, out StringObjectDictionary inputModelTransformed)
    {
        var result = new OnPageEditingSelectCssBackgroundImageResultApiModel();

        // Filled below with the serialized value from before the dialog. It is returned through
        // the out parameter once the UI call has finished.
        var temp = new StringObjectDictionary();

        FormHelper.InvokeBlockingOnUiThread(_ownerControl, () =>
        {
            SelectionType selectionType;
            WebArticle article = null;
            WebParagraphColumn column = null;
            WebParagraph paragraph = null;
            WebContainer container = null;

            IArticleLike al;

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

            // Reads the current background-image settings stored under FieldName in the element's
            // values.
            var oldValue = CssBackgroundImageSelectSimpleController.GetModel(al?.Values, model.FieldName);

            // PutModel writes the fields for FieldName into the dictionary. It turns image OIDs
            // into preview URLs through getImageUrlForImageOid.
            CssBackgroundImageSelectSimpleController.PutModel(temp, model.FieldName, oldValue, getImageUrlForImageOid);

            // The dialog is positioned at model.Left/Top and receives the element's style. Unlike
            // SelectColor, the callback does not write into the element's values: each
            // intermediate value is serialized into a fresh dictionary and sent along as
            // AdditionalValuesForSerialization for the live preview.
            var value = CssBackgroundImageSelectHelper.DoSelectCssBackgroundImageWithDialog(_ownerControl, model.FieldName, oldValue, al?.Style, false, new System.Drawing.Point(model.Left, model.Top), value =>
            {
                var additionalValues = new StringObjectDictionary();
                CssBackgroundImageSelectSimpleController.PutModel(additionalValues, model.FieldName, value, getImageUrlForImageOid);

                var selectionInformation = new InlineEditingSelectionInformation
                {
                    Container = container,
                    Paragraph = paragraph,
                    Column = column,
                    Article = article,
                    Scope = model.ZpLeScope,
                    PrimaryType = selectionType,
                    AdditionalValuesForSerialization = additionalValues,
                };
                var m = new OnPageEditingNotifyWebView2FromLiveChangesController();
                m.UpdateToLayoutInlineEditing(selectionInformation);
            });

            // A null value from the dialog means it was cancelled.
            if (value == null)
            {
                result.Values = null;
                result.Success = false;
            }
            else
            {
                // The final value gets its own dictionary, and the field name is echoed so the
                // script side knows which field it belongs to.
                var v2 = new StringObjectDictionary();
                CssBackgroundImageSelectSimpleController.PutModel(v2, model.FieldName, value, getImageUrlForImageOid);

                result.FieldName = model.FieldName;
                result.Values = v2;
                result.Success = true;
            }

            ensureMainBrowserFocus();
        });

        inputModelTransformed = temp;
        return result;
    }

    /// <summary>
    /// Returns null or empty input unchanged. Otherwise it looks up the asset, takes the file path
    /// of its original version and turns it into a preview web server URL. It returns null when the
    /// asset or its path is missing. Creating the FileInfo does not check that the file exists.
    /// </summary>
    private static string getImageUrlForImageOid(string imagOid)
    {
        if (string.IsNullOrEmpty(imagOid)) return imagOid;

        var imageAsset = MainHost.Instance.Project.AssetManager.GetImageAssetByObjectIDLazy(imagOid);
        var imageFile = imageAsset?.GetFilePath(ImageFileVersion1.Original);
        var fi = imageFile == null ? null : new FileInfo(imageFile);
        if (fi != null)
        {
            var imageUrl = MainHost.Instance.PreviewWebServer.MakeGetFileUrl(fi);
            return imageUrl;
        }

        return null;
    }

    /// <summary>
    /// Öffnet den <c>AssetManagementImagesUIEditingController.EditImage</c>-Dialog und liefert den (ggfs. aktualisierten) Bild-Stand als API-Model.
    /// </summary>
    public OnPageEditingEditImageResultApiModel EditImage(OnPageEditingEditImageApiModel model, int currentPageId)
    {
        var imageAsset = MainHost.Instance.Project.AssetManager.GetImageAssetByObjectIDLazy(model.ImageOid);

        // Receives the editor's return value, which is reported as DidChange.
        var didOK = false;

        FormHelper.InvokeBlockingOnUiThread(_ownerControl, () =>
        {
            didOK = AssetManagementImagesUIEditingController.EditImage(imageAsset, null);
            ensureMainBrowserFocus();
        });

        // Built after the editor closes, so it shows the possibly changed image. It is null for an
        // unknown OID.
        var result = imageAsset?.ToViewModel3(Project, currentPageId);
        if (result != null) result.DidChange = didOK;
        return result;
    }

    /// <summary>
    /// Maps button type names, compared without regard to case, onto one of the fixed WinForms
    /// button sets. Null or empty input gives OK. Checks run in order, and types not needed by a
    /// matching set are ignored. For example, yes/no/cancel gives YesNoCancel, ok/retry gives OK
    /// because retry without cancel matches nothing earlier, and yes alone throws.
    /// </summary>
    private static MessageBoxButtons toMessageBoxButtons(OnPageEditingShowMessageBoxApiButtonModel[] buttons)
    {
        if (buttons == null || buttons.None()) return MessageBoxButtons.OK;

        var hasOK = buttons.Any(b => b.Type.EqualsNoCase("ok"));
        var hasCancel = buttons.Any(b => b.Type.EqualsNoCase("cancel"));
        var hasYes = buttons.Any(b => b.Type.EqualsNoCase("yes"));
        var hasNo = buttons.Any(b => b.Type.EqualsNoCase("no"));
        var hasAbort = buttons.Any(b => b.Type.EqualsNoCase("abort"));
        var hasRetry = buttons.Any(b => b.Type.EqualsNoCase("retry"));
        var hasIgnore = buttons.Any(b => b.Type.EqualsNoCase("ignore"));

        if (hasAbort && hasRetry && hasIgnore) return MessageBoxButtons.AbortRetryIgnore;
        if (hasRetry && hasCancel) return MessageBoxButtons.RetryCancel;

        if (hasYes)
        {
            if (hasNo && hasCancel) return MessageBoxButtons.YesNoCancel;
            if (hasNo) return MessageBoxButtons.YesNo;
        }

        if (hasOK)
        {
            if (hasCancel) return MessageBoxButtons.OKCancel;
            return MessageBoxButtons.OK;
        }

        throw new Exception("Unzulässige MessageBox-Button-Kombination.");
    }

    /// <summary>
    /// Öffnet eine <see cref="MyMessageBoxInformation"/>-MessageBox mit individuellen Button-Texten.
    /// </summary>
    public OnPageEditingShowMessageBoxResultApiModel ShowMessageBox(OnPageEditingShowMessageBoxApiModel model)
    {
        // Icon is parsed by enum name without regard to case, and an empty value gives
        // Information. DefaultButtonIndex 0 to 2 maps to buttons 1 to 3, and any other index
        // throws.
        var result = new OnPageEditingShowMessageBoxResultApiModel();

        FormHelper.InvokeBlockingOnUiThread(_ownerControl, () =>
        {
            var mbi = new MyMessageBoxInformation
            {
                Owner = _ownerControl,
                Text = model.Text,
                Icon = string.IsNullOrEmpty(model.Icon) ? MessageBoxIcon.Information : (MessageBoxIcon)Enum.Parse(typeof(MessageBoxIcon), model.Icon, true),
                Buttons = toMessageBoxButtons(model.Buttons),
                DefaultButton = model.DefaultButtonIndex switch
                {
                    0 => MessageBoxDefaultButton.Button1,
                    1 => MessageBoxDefaultButton.Button2,
                    2 => MessageBoxDefaultButton.Button3,
                    _ => throw new ArgumentOutOfRangeException(nameof(model.DefaultButtonIndex), model.DefaultButtonIndex, null),
                }
            };

            // Only buttons with a non-blank caption get custom text. Their Type is parsed as a
            // DialogResult name without regard to case, so "yes" becomes DialogResult.Yes.
            if (model.Buttons != null && model.Buttons.Any())
            {
                foreach (var btn in model.Buttons)
                {
                    if (!string.IsNullOrWhiteSpace(btn.Caption))
                    {
                        var dr = (DialogResult)Enum.Parse(typeof(DialogResult), btn.Type, true);
                        mbi.SetButtonText(dr, btn.Caption);
                    }
                }
            }

            var ret = MainHost.Instance.MessageBoxShow(mbi);

            // Returns the enum name of the clicked result, for example "Cancel".
            result.DialogResult = ret.ToString();
        });

        return result;
    }

    /// <summary>
    /// Zeigt den <c>EditImagePropertiesForm</c> für das angegebene Bild-Asset auf dem UI-Thread des aktiven Fensters an
    /// und arbeitet auf einer Kopie des Bild-Assets, die bei OK zurückgeschrieben wird.
    /// </summary>
    public static OnPageEditingShowImagePropertiesResultApiModel ShowImageProperties(OnPageEditingShowImagePropertiesApiModel model)
    {
        var result = new OnPageEditingShowImagePropertiesResultApiModel();

        // For an unknown OID no dialog opens and the result keeps its defaults.
        var originalImageAsset = Project.AssetManager.GetImageAssetByObjectIDLazy(model.ImageOid);

        if (originalImageAsset != null)
        {
            // This method is static, so the dialog owner is the active form found by MainHost
            // rather than _ownerControl.
            var mf = MainHost.GetIntelligentActiveForm();
            // The blocking invoke waits until the dialog has finished, so ClosedWithOK is set
            // before the result is returned.
            FormHelper.InvokeBlockingOnUiThread(mf, () =>
            {
                // The access check is held for the whole edit and released when the using block
                // ends.
                using (MainHost.Instance.Project.AccessControlCentral.Check(AccessOperation.Edit, originalImageAsset))
                {
                    // The dialog edits a copy, so cancelling leaves the stored asset untouched.
                    var imageAsset = new WebImageAsset(MainHost.Instance.Project);
                    imageAsset.CopyFrom(originalImageAsset);

                    using (var form = new EditImagePropertiesForm
                    {
                        ImageAsset = imageAsset,
                    })
                    {
                        if (form.ShowDialog(mf) == DialogResult.OK)
                        {
                            originalImageAsset.CopyFrom(imageAsset);
                            // CommitState is switched to Commit just for this Store call and then
                            // set back to DontCommit.
                            originalImageAsset.CommitState = CommitState.Commit;
                            originalImageAsset.Store();
                            originalImageAsset.CommitState = CommitState.DontCommit;

                            result.ClosedWithOK = true;
                        }
                        else
                        {
                            result.ClosedWithOK = false;
                        }
                    }
                }
            });
        }

        return result;
    }

    /// <summary>
    /// Öffnet den Seiten-Bearbeiten-Dialog mit dem SEO-Reiter für die angegebene Seite.
    /// Nach erfolgreichem OK wird der Knoten im Seitenbaum aktualisiert und ein Neu-Render der Seite bei Bedarf ausgelöst.
    /// </summary>
    public static async Task<OnPageEditingShowPageGooglePropertiesResultApiModel> ShowPageGoogleProperties(OnPageEditingShowPageGooglePropertiesApiModel model, IModalService modal, MainFormContext context)
    {
        var result = new OnPageEditingShowPageGooglePropertiesResultApiModel();

        // Follows the same flow as ShowPageOpenGraphProperties, but the editor opens on the SEO
        // tab.
        var modalResult = await PageEditCentralUiController.EditPage(modal, model.Id, StartAtPage.Seo);
        if (modalResult.Confirmed)
        {
            var page = Project.PageManager.GetPageByID(model.Id);
            if (page == null)
            {
                result.ClosedWithOK = true;
                result.NeedBuildPage = true;
            }
            else
            {
                // A missing current tree page becomes 0 for the comparison below.
                var curPageId = context.PagesAndPreview.TreeCurrentPageId ?? 0;

                // Queued rather than awaited, so the result can return before the page tree has
                // refreshed.
                MainHost.Instance.IdleQueueProcessor.AddAsync(nameof(ShowPageGoogleProperties), async () =>
                {
                    await context.Communication.OnMessageFromWinForms.InvokeAsync(new MessageFromWinFormsModel
                    {
                        Message = "PageTreeRefreshNodeData",
                        Payload = new PageTreeRefreshNodeDataModel
                        {
                            PageId = page.ID,
                        },
                    });
                });

                // Same rule as above: render when the page is current and needs a preview build,
                // or when its delayed build is required.
                var needsRendering = (curPageId == page.ID && page.PreviewBuildState == PageBuildState.BuildRequired) ||
                    page.PreviewDelayedBuildState == PageBuildState.BuildRequired;
                if (needsRendering)
                {
                    var args = new UICommandArgs().SetValue("page", page);
                    UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.ShowPageInPreview, args);
                }

                result.ClosedWithOK = true;
                result.NeedBuildPage = needsRendering;
            }
        }
        else
        {
            result.ClosedWithOK = false;
            result.NeedBuildPage = false;
        }

        return result;
    }

    public OnPageEditingSetEditingModeResultApiModel SetEditingMode(OnPageEditingSetEditingModeApiModel model)
    {
        var result = new OnPageEditingSetEditingModeResultApiModel();

        LogAndTraceHelper.LogInfo($"Setze InlineEditng-OnPageEditing-Editing-Modus auf '{model.Activate}'");

        // Activating editing forbids UI context changes, and deactivating allows them again.
        _owner?.UIContextChangePreventer?.SetChangeAllowed(!model.Activate);

        // The state is read back from the preventer. When owner or preventer is null,
        // ChangeAllowed counts as false and IsActive is true. For example, Activate true leads to
        // SetChangeAllowed(false), which gives IsActive true.
        result.IsActive = !(_owner?.UIContextChangePreventer?.ChangeAllowed ?? false);

        return result;
    }

    public OnPageEditingGetInsertableWidgetsResultApiModel GetInsertableWidgets(OnPageEditingGetInsertableWidgetsApiModel model)
    {
        var result = new OnPageEditingGetInsertableWidgetsResultApiModel();

        var cache = MainHost.Instance.Project.WidgetSelectionCacheManager;
        // Styles come from the widget selection cache and are sorted ascending by OrderPosition.
        // OrderBy is stable, so entries with equal positions keep their cache order.
        result.Widgets = cache.GetAllStyles(false)
            .Select(s => s.ToViewEntryModel())
            .OrderBy(s => s.OrderPosition)
            .ToArray();
        return result;
    }

    public OnPageEditingGetInsertableArticleGroupsResultApiModel GetInsertableArticleGroups(OnPageEditingGetInsertableArticleGroupsApiModel model)
    {
        var result = new OnPageEditingGetInsertableArticleGroupsResultApiModel();

        var cache = MainHost.Instance.Project.WidgetSelectionCacheManager;
        // Article group styles, converted and sorted the same way as the widgets.
        result.ArticleGroups = cache.GetAllArticleGroupStyles()
            .Select(s => s.ToViewEntryModel2())
            .OrderBy(s => s.OrderPosition)
            .ToArray();
        return result;
    }

    public OnPageEditingGetInsertableImagesResultApiModel GetInsertableImages(OnPageEditingGetInsertableImagesApiModel model, int pageID)
    {
        var result = new OnPageEditingGetInsertableImagesResultApiModel();

        var images = new List<OnPageEditingGetInsertableImageEntryModel>();

        var project = MainHost.Instance.Project;
        var am = project.AssetManager;

        // Walks every asset category and adds its image assets, each converted together with its
        // category and the given page ID.
        am.GetAllAssetCategories().ForEach(ac =>
        {
            var i = am.GetImageAssetsByCategoryID(ac.ID);
            images.AddRange(i.Select(a => a.ToViewModel5(ac, project, pageID)));
        });

        result.Images = images.ToArray();
        return result;
    }

    public OnPageEditingImageForImageOidApiModel GetImageForImageOid(string imageOid, int currentPageId)
    {
        var imageAsset = Project.AssetManager.GetImageAssetByObjectIDLazy(imageOid);
        // Returns null for an unknown OID.
        if (imageAsset == null) return null;

        var result = imageAsset.ToViewModel2(Project, currentPageId);
        return result;
    }

    public OnPageEditingInsertImageResultApiModel InsertImage(OnPageEditingInsertImageApiModel model, int currentPageId)
    {
        WebImageAsset imageAsset = null;

        // Pasted base64 data is imported directly without restoring focus. When there is no data,
        // or no model at all, the quick-import UI opens instead and focus goes back to the browser
        // afterwards.
        if (!string.IsNullOrEmpty(model?.ImageData))
        {
            FormHelper.InvokeBlockingOnUiThread(_ownerControl, () =>
            {
                imageAsset = AssetManagementImagesUIHelper.ImportImageFromBase64FromHtmlEditor(model.ImageData);
            });
        }
        else
        {
            FormHelper.InvokeBlockingOnUiThread(_ownerControl, () =>
            {
                imageAsset = AssetManagementImagesUIHelper.QuickImportInlineImageFromWithinHtmlEditor(true);
                ensureMainBrowserFocus();
            });
        }

        // Null when nothing was imported.
        return imageAsset?.ToViewModel(Project, currentPageId);
    }

    /// <summary>
    /// Öffnet den <c>SelectInsertUrlHyperLinkForm</c>-Dialog mit den eingegebenen Eigenschaften (ToEnterInformation) und liefert
    /// den generierten Wert (<c>UrlEnterResult</c>) zurück an die JavaScript-Seite. Bei Abbruch wird <c>null</c> zurückgegeben.
    /// </summary>
    public OnPageEditingInsertLinkResultApiModel InsertLink(OnPageEditingInsertLinkApiModel model)
    {
        UrlEnterResult re = null;

        FormHelper.InvokeBlockingOnUiThread(_ownerControl, () =>
        {
            using (var f = new SelectInsertUrlHyperLinkForm())
            {
                f.Initialize(model.ToEnterInformation());
                // GetResult is read only after OK, so a cancel yields null and the method returns
                // null.
                re = f.ShowDialog(_ownerControl) == DialogResult.OK ? f.GetResult() : null;
                ensureMainBrowserFocus();
            }
        });

        return re?.ToViewModel();
    }

    /// <summary>
    /// Öffnet den <c>WebFontsSelectForm</c> zum Nachladen weiterer Webfonts. Bei Bestätigung wird die ausgewählte Schriftfamilie
    /// (mit Fallback-Familien) ermittelt, in der Projekt-Verlaufshistorie gespeichert und als Ergebnis-API-Model mit Kategorie,
    /// Art, Version, Varianten und Subsets zurückgegeben.
    /// </summary>
    public OnPageEditingInsertMoreFontsResultApiModel InsertMoreFonts(OnPageEditingInsertMoreFontsApiModel model)
    {
        // Stays null when the dialog is cancelled, which makes the method return null.
        string fam = null;

        FormHelper.InvokeBlockingOnUiThread(_ownerControl, () =>
        {
            using (var f = new WebFontsSelectForm())
            {
                f.Initialize(null);
                if (f.ShowDialog(_ownerControl) == DialogResult.OK)
                {
                    var p = MainHost.Instance.Project;
                    // The stored family string includes the fallback families, and the lookup
                    // below compares against that same form.
                    fam = f.SelectedFont.GetFamilyPlusFallbacks(p);

                    var controller = new WebProjectWebFontsHistoryController(p.SettingsDynamic);
                    // The chosen family is recorded in the project's web font history before the
                    // font list is loaded.
                    controller.AddUsedFontFamily(fam, 10);
                }
            }
        });

        if (fam == null)
        {
            return null;
        }

        // The font list is built with this instance as server caller, so loading it may go through
        // CallServer.
        var fonts = new WebFontsBusinessController(new AdditionalClientSettingsEnvironment(), MainHost.Instance, this).AllFonts;
        // The lookup compares the family string with fallbacks against each font's family with
        // fallbacks, without regard to case; if nothing matches, only Family is filled in.
        var font = fonts?.FirstOrDefault(f => f.GetFamilyPlusFallbacks(Project).EqualsNoCase(fam));

        return new OnPageEditingInsertMoreFontsResultApiModel
        {
            Family = font?.Family ?? fam,
            WithFallbacks = font?.GetFamilyPlusFallbacks(Project),
            Category = font?.Category,
            Kind = font?.Kind,
            Version = font?.Version,
            Variants = font?.Variants,
            Subsets = font?.Subsets,
        };
    }

    #endregion
}
