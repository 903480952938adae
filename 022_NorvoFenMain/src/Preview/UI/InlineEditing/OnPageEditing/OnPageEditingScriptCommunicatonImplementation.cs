/*
 * Serves the calls that the inline-editing page script makes into the host. It resolves articles,
 * columns, paragraphs, containers and image assets in the current project, opens Blazor modal
 * dialogs on the UI thread (or WinForms fallbacks when there is no modal service), and returns API
 * result models. Synchronous entry points wrap the async dialog work in AsyncHelper.RunSync and
 * InvokeBlockingOnUiThread, so the script receives a finished answer; async entry points await the
 * same marshalling. After most dialogs, focus goes back to the shell form and then the WebView2.
 * The web-font part hands the editor a versioned CSS URL on the preview server, and it regenerates
 * the preview font files when stored timestamps show they are out of date.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Blazored.Modal.Services;
using Microsoft.Web.WebView2.WinForms;
using MoreLinq;
using Newtonsoft.Json;
using ZetaAsync;
using TellaRa.ColorSelectionNewControlsWithAlpha.Swatches.BackendBase;
using EldaFen;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.App.AdditionalClientSettings;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Assets.UI.Images.Edit;
using NorvoFen.Main.Assets.UI.Images.GenericSelection.Main;
using NorvoFen.Main.Assets.UI.Images.Main;
using NorvoFen.Main.Assets.UI.Images.Main.BusinessLogic;
using NorvoFen.Main.Assets.UI.Images.Other;
using NorvoFen.Main.ColorSelection;
using NorvoFen.Main.CommandRouting;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.Html.Helper.ImageLinkAdjustment;
using NorvoFen.Main.Pages.UI.PageEditing;
using NorvoFen.Main.Preview.UI.InlineEditing.OnPageEditing.GeneralPurpose;
using NorvoFen.Main.Preview.UI.InlineEditing.OnPageEditing.LayoutEditing;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.ColorSelect.Modal;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.CssBackgroundImageSelectSimple.Modal;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.FontFamilySelect.Modal;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.UrlSelect.Modal;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.UrlSelect.Modal.Content;
using NorvoFen.Main.Shell.MainWindow;
using NorvoFen.Main.Shell.MainWindow.BusinessLogic;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.Shell.MainWindow.WebViewScriptCommunication.Models;
using NorvoFen.Main.Shell.UI.Main;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.MessageBoxes;
using NorvoFen.Main.WebAccess;
using NorvoFen.RuntimeBase.App.AdditionalClientSettings;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBase.Http;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.FolderStorages;
using NorvoFen.RuntimeBusinessLogic.Layouts.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Fonts.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Fonts.Google;
using NorvoFen.RuntimeBusinessLogic.Layouts.Fonts.Usage;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.StylesCaching;
using NorvoFen.RuntimeBusinessLogic.Layouts.Tools;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Rendering.FileOperations;
using NorvoFen.RuntimeBusinessLogic.Rendering.SingleArticle;
using NorvoFen.RuntimeBusinessLogic.Rendering.Supplemental;
using NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.CssBackgroundImageSimple;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using ZetaShortPaths;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Common.IO;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using Zeta.VoyagerLibrary.Core.WinForms.Common;


namespace NorvoFen.Main.Preview.UI.InlineEditing.OnPageEditing
{
	/// <summary>
	/// Reines Backend-Interface für das JavaScript im Inline-Editing-WebView2 – kennt das C#-Projekt, den
	/// Blazor-Modaldienst und die Vorschau-URLs, nicht aber den Froala-Editor. Liefert die
	/// Insert-/Edit-/Properties-Funktionen, die das Froala-JavaScript via Host-Objekt aufruft.
	/// </summary>
	internal sealed class OnPageEditingScriptCommunicatonImplementation : IBackendServerCaller
	{
		/// <summary>
		/// Shell form given to the constructor. Its Context supplies the modal-service getter and
		/// the async action channel used for message boxes and the image manager, and its
		/// UIContextChangePreventer is switched by SetEditingMode.
		/// </summary>
		private MainShellForm? _mainShellForm;
		/// <summary>
		/// Receives focus in ensureMainBrowserFocus after a dialog closes, and is null-checked
		/// there.
		/// </summary>
		private WebView2? _webView;
		/// <summary>
		/// Blazor modal service. When it is null, the color and background-image methods return
		/// unsuccessful results, EditImageAsync returns null, and the image, link and font methods
		/// switch to their WinForms helpers.
		/// </summary>
		private IModalService? _modalService;

		/// <summary>
		/// Same object as _mainShellForm, typed as Control. It is the UI-thread marshalling target
		/// and the message-box owner. PickColor, SelectColor, SelectColorSimple,
		/// SelectCssBackgroundImageAsync, EditImageAsync, ShowMessageBox and ensureMainBrowserFocus
		/// use it without a null check, so they require a non-null shell form at construction.
		/// </summary>
		private readonly Control? _ownerControl;

		public OnPageEditingScriptCommunicatonImplementation(MainShellForm? owner, WebView2 _browser, IModalService? modal)
		{
			this._mainShellForm = owner;
			_webView = _browser;
			_modalService = modal;

			// Assigned only here and readonly, so the marshalling target stays the form that was
			// passed in for the lifetime of the instance.
			_ownerControl = _mainShellForm;
		}

		/// <summary>
		/// Passes this instance to the font controller as its IBackendServerCaller, which gives the
		/// controller access to CallServer and DirectDownloadData below. Only the count of AllFonts
		/// is logged.
		/// </summary>
		public void EnsureWebFonts()
		{
			WebFontsBusinessController controller = new WebFontsBusinessController(new AdditionalClientSettingsEnvironment(), MainHost.Instance, this);

			var allFonts = controller.AllFonts;

			LogAndTraceHelper.LogInfo($"{allFonts.Count()} web fonts found.");
		}


		/// <summary>
		/// Evaluated on every access, so every method works against whichever project the host
		/// holds at that moment.
		/// </summary>
		private static WebProject Project => MainHost.Instance.Project;

		/// <summary>
		/// With allowOffline true, an unreachable web server yields an empty sequence instead of an
		/// error. With false, the helper throws with the German message that an internet connection
		/// is needed to download the web fonts list.
		/// </summary>
		IEnumerable<Tuple<string, object?>> IBackendServerCaller.CallServer(IEnumerable<Tuple<string, object?>> information, bool allowOffline)
		{
			if (allowOffline)
			{
				if (!InternetConnectionChecker.IsZetaWebServerAvailable(false))
				{
					return Array.Empty<Tuple<string, object>>();
				}
			}
			else
			{
				InternetConnectionCheckerHelper.CheckOrThrowZetaWebServerNotAvailable("Für den Download der Webfonts-Liste müssen Sie mit dem Internet verbunden sein.");
			}

			WebFontsRestAccess webFontsRestAccess = new WebFontsRestAccess();

			// The REST call's owner window is the shell form when one exists, otherwise whichever
			// form the host reports as active.
			var r = webFontsRestAccess.CallServer(_ownerControl ?? MainHost.GetIntelligentActiveForm(), information);

			return r;
		}
		byte[] IBackendServerCaller.DirectDownloadData(string url, string userAgent)
		{
			// A fresh web client for each download, disposed by the using block after the bytes
			// are returned.
			using (WebClientEnhanced wc = WebServiceManager.Current.NewWebClient())
			{
				byte[] data = null;

				// The download runs inside ProxyProtect's callback and writes into the captured
				// data variable. If the callback does not assign it, null is returned.
				ProxyProtect.DoProxyProtect(wc, MainHost.GetIntelligentActiveForm(), () =>
				{
					LogAndTraceHelper.LogInfo("Downloading from URL „" + url + "“.");
					wc.Headers.Add("user-agent", userAgent);

					data = wc.DownloadData(url);
				});

				return data;
			}
		}
		/// <summary>
		/// Evaluated on each read, with no caching, so every call repeats the availability check.
		/// </summary>
		bool IBackendServerCaller.IsOnline => InternetConnectionChecker.IsZetaWebServerAvailable(false, true);

		/// <summary>
		/// Zeigt das Bild-Asset mit der angegebenen Object-ID in der Bildverwaltung an.
		/// </summary>
		public OnPageEditingShowImageInImageManagementFormResultApiModel? ShowImageInImageManagementForm(OnPageEditingShowImageInImageManagementFormApiModel model, int currentPageId)
		{
			// Looked up by object ID. If nothing is found, the image manager still opens, with a
			// null asset ID, and the method returns null.
			var imageAsset = MainHost.Instance.Project.AssetManager.GetImageAssetByObjectIDLazy(model.ImageOid);

			// Blocks until the async dialog has finished on the UI thread. The modal service is
			// fetched from the shell form's communication getter at call time rather than taken
			// from _modalService, and it is null when either the form or the getter is missing.
			_ownerControl?.InvokeBlockingOnUiThread((Func<Task>)(async () =>
			{
				await AssetManagementImagesUiDevelopmentHelper.ShowImageAssetManagement(this._mainShellForm?.Context.Communication.OnGetModalService?.Invoke(), MainHost.GetIntelligentActiveForm(), imageAsset?.ID);
				ensureMainBrowserFocus();
			}));

			// Built after the dialog closes, so it reflects the asset's state at that point.
			// DidChange is set to true whenever the asset exists, whatever the user did in the
			// image manager.
			var r = imageAsset?.ToViewModel4(Project, currentPageId);

			if (r != null)
			{
				r.DidChange = true;
			}

			return r;
		}

		/// <summary>
		/// Zeigt die Farbauswahl ohne Ausgangsfarbe an und gibt die gewählte Farbe zurück.
		/// Benötigt den Blazor-Modaldienst; ohne ihn kann keine Farbauswahl gezeigt werden.
		/// </summary>
		public OnPageEditingPickColorResultApiModel PickColor(OnPageEditingPickColorApiModel model)
		{
			// Returned unchanged when there is no modal service, so the script gets an empty
			// result rather than an exception.
			var r = new OnPageEditingPickColorResultApiModel();

			if (_modalService == null)
			{
				LogAndTraceHelper.LogWarn("Farbauswahl wurde ohne Blazor-Modal-Service angefordert.");

				return r;
			}

			// RunSync blocks the calling thread until the UI-thread dialog completes. That is what
			// lets this synchronous method return the chosen color.
			AsyncHelper.RunSync(async () =>
			{
				await _ownerControl.InvokeBlockingOnUiThread((Func<Task>)(async () =>
				{
					// Opens the picker with no start color and no further options.
					ColorSelectionDialogResult dr = await BlazorColorSelectionComponentHelper.ShowBlazorColorSelectionComponent(_modalService, null, null, null, null);

					// Only OK together with a selected color counts. Cancel, or OK with no color,
					// leaves Color null and Success untouched.
					if (dr != null && dr.ClosedWithOK && dr.SelectedColor.HasValue)
					{
						r.Color = EldaFen.ColorConvertingHelper.Instance.ConvertColorToHtmlColor(dr.SelectedColor.Value);
						r.Success = true;
					}
					else
					{
						r.Color = null;
					}

					ensureMainBrowserFocus();
				}));
			});

			return r;
		}

		/// <summary>
		/// Zeigt die Farbauswahl für ein Farbfeld eines Artikels, einer Spalte, eines Absatzes oder eines Containers an.
		/// Während der Auswahl werden Änderungen live in die Vorschau übertragen.
		/// </summary>
		public OnPageEditingSelectColorResultApiModel SelectColor(OnPageEditingSelectColorApiModel model, out string? inputModelTransformed)
		{
			// Two results: the API result and, through the out parameter, the field value as it
			// was before the dialog. C# forbids using an out parameter inside a lambda, so the
			// value goes through temp and is copied out after RunSync returns.
			var r = new OnPageEditingSelectColorResultApiModel();
			string? temp = null;

			AsyncHelper.RunSync(async () =>
			{
				await _ownerControl.InvokeBlockingOnUiThread((Func<Task>)(async () =>
				{
					SelectionType selectionType;

					WebArticle? article = null;
					WebParagraphColumn? column = null;
					WebParagraph? paragraph = null;
					WebContainer? container = null;
					IArticleLike? articleLike;

					// The scope decides which manager resolves model.ID. Only the matching local
					// is set and the other three stay null, so the selection info built later
					// carries exactly that one object. Any other scope value throws.
					switch (model.ZpLeScope)
					{
						case ScopeType.Article:
							selectionType = SelectionType.Article;
							article = Project.ArticleManager.GetArticleByID(model.ID);
							articleLike = article;
							break;

						case ScopeType.Column:
							selectionType = SelectionType.Column;
							column = Project.ParagraphColumnManager.GetParagraphColumnByID(model.ID);
							articleLike = column;
							break;

						case ScopeType.Paragraph:
							selectionType = SelectionType.Paragraph;
							paragraph = Project.ParagraphManager.GetParagraphByID(model.ID);
							articleLike = paragraph;
							break;

						case ScopeType.Container:
							selectionType = SelectionType.Container;
							container = Project.ContainerManager.GetContainerByID(model.ID);
							articleLike = container;
							break;

						default:
							throw new ArgumentOutOfRangeException(nameof(model.ZpLeScope), model.ZpLeScope, null);
					}

					// An unknown ID throws. The model is attached as indented JSON in
					// Exception.Data, so the failing request appears in the diagnostics.
					if (articleLike == null)
					{
						throw new Exception("Kein Objekt gefunden für Farbauswahl-Eingabe.")
						{
							Data = { ["Model"] = JsonConvert.SerializeObject(model, Formatting.Indented) }
						};
					}

					EldaFen.ColorConvertingHelper cc = EldaFen.ColorConvertingHelper.Instance;

					// Reads the field as a string (null when the field is missing) and converts it
					// into the dialog's start color.
					string? input = articleLike.Values.GetValue(model.FieldName, null)?.ToString();
					Color? c = cc.ConvertHtmlColorToColor(input);

					// Captured before the dialog runs, so inputModelTransformed reports the old
					// value even after live changes have overwritten the field.
					temp = input;

					// Checked only after the lookup, so an unknown scope or ID throws even when
					// there is no modal service.
					if (_modalService == null)
					{
						LogAndTraceHelper.LogWarn("Farbauswahl wurde ohne Blazor-Modal-Service angefordert.");

						r.Color = null;
						r.Success = false;

						return;
					}
					else
					{
						// Live callback. Each color change writes the HTML color into the field of
						// the in-memory object and pushes a layout update to the WebView2. Nothing
						// here restores the field on cancel; the value from before the dialog is
						// reported through inputModelTransformed.
						ColorSelectionDialogResult dr = await BlazorColorSelectionComponentHelper.ShowBlazorColorSelectionComponent(_modalService, c, null, null, null, true, (Action<Color>)(color =>
						{
							articleLike.Values[model.FieldName] = cc.ConvertColorToHtmlColor(color);

							// Mirrors the switch above: one resolved object plus its scope and
							// primary type, so the notify controller knows which element to
							// re-render.
							InlineEditingSelectionInformation sd = new InlineEditingSelectionInformation()
							{
								Container = container,
								Paragraph = paragraph,
								Column = column,
								Article = article,
								Scope = model.ZpLeScope,
								PrimaryType = selectionType
							};

							OnPageEditingNotifyWebView2FromLiveChangesController notifyController = new OnPageEditingNotifyWebView2FromLiveChangesController();

							notifyController.UpdateToLayoutInlineEditing(sd);
						}));

						// The dialog's final color, not the last live value, determines the
						// result. The two are reported separately through Color and Success.
						if (dr != null && dr.ClosedWithOK && dr.SelectedColor.HasValue)
						{
							r.Color = cc.ConvertColorToHtmlColor(dr.SelectedColor.Value);

							r.Success = true;
						}
						else
						{
							r.Color = null;

							r.Success = false;
						}
					}

					// Not reached on the no-modal-service path, because of the early return above.
					// Focus is restored only when a dialog was shown.
					ensureMainBrowserFocus();
				}));
			});

			// Safe to read at this point: RunSync has returned, so the UI-thread lambda has
			// already set temp.
			inputModelTransformed = temp;

			return r;
		}

		/// <summary>
		/// Zeigt die einfache Farbauswahl zur übergebenen aktuellen Farbe an und gibt die gewählte Farbe mit Erfolg zurück.
		/// Benötigt den Blazor-Modaldienst; ohne ihn kann keine Farbauswahl gezeigt werden.
		/// </summary>
		public OnPageEditingSelectColorSimpleResultApiModel SelectColorSimple(OnPageEditingSelectColorSimpleApiModel model, out string? inputModelTransformed)
		{
			var r = new OnPageEditingSelectColorSimpleResultApiModel();
			string? temp = null;

			AsyncHelper.RunSync(async () =>
			{
				await _ownerControl.InvokeBlockingOnUiThread((Func<Task>)(async () =>
				{
					ColorConvertingHelper cc = ColorConvertingHelper.Instance;

					// Unlike SelectColor, no project object is looked up; the start color comes
					// directly from the model.
					string? input = model.CurrentColor;
					Color? c = cc.ConvertHtmlColorToColor(input);

					temp = input;

					if (_modalService == null)
					{
						LogAndTraceHelper.LogWarn("Einfache Farbauswahl wurde ohne Blazor-Modal-Service angefordert.");

						r.Color = null;
						r.Success = false;

						return;
					}
					else
					{
						// Passes a label and Color.Empty to the picker, plus a change callback
						// that does nothing. Live changes therefore preview nothing here, unlike
						// SelectColor.
						ColorSelectionDialogResult dr = await BlazorColorSelectionComponentHelper.ShowBlazorColorSelectionComponent(_modalService, c, null, "Vorgabewert", Color.Empty, true, _ => { });

						// Unlike PickColor, OK without a selected color still counts as success
						// and reports an empty color string. Only cancel gives Success false.
						if (dr != null && dr.ClosedWithOK)
						{
							r.Color = dr.SelectedColor.HasValue ? cc.ConvertColorToHtmlColor(dr.SelectedColor.Value) : string.Empty;

							r.Success = true;
						}
						else
						{
							r.Color = null;

							r.Success = false;
						}
					}

					ensureMainBrowserFocus();
				}));
			});

			inputModelTransformed = temp;

			return r;
		}


		/// <summary>
		/// Öffnet die vollständige Blazor-Dialog-Oberfläche für CSS-Hintergrundbilder und liefert das kanonische Ergebnis.
		/// Änderungen der aktuellen Dialogsitzung werden über den Live-Preview-Callback gemeldet.
		/// </summary>
		public async Task<(OnPageEditingSelectCssBackgroundImageResultApiModel Result, StringObjectDictionary? InputModelTransformed)> SelectCssBackgroundImageAsync(OnPageEditingSelectCssBackgroundImageApiModel model, Func<InlineEditingSelectionInformation, Task>? livePreviewChanged)
		{
			// Checked before any lookup. Without a modal service, an unknown scope or ID therefore
			// never throws here, and the transformed input values come back null.
			if (_modalService == null)
			{
				LogAndTraceHelper.LogWarn("CSS-Hintergrundbildauswahl wurde ohne Blazor-Modal-Service angefordert.");

				return (new OnPageEditingSelectCssBackgroundImageResultApiModel { Success = false }, null);
			}

			OnPageEditingSelectCssBackgroundImageResultApiModel r = new OnPageEditingSelectCssBackgroundImageResultApiModel();

			// Receives the field's pre-dialog model, serialized by PutModel. It is returned as
			// InputModelTransformed even when the dialog is cancelled.
			StringObjectDictionary temp = new StringObjectDictionary();

			// Awaited rather than wrapped in RunSync, so the caller must itself await the whole
			// dialog session.
			await _ownerControl.InvokeBlockingOnUiThread(async () =>
			{
				SelectionType selectionType;

				WebArticle? article = null;
				WebParagraphColumn? column = null;
				WebParagraph? paragraph = null;
				WebContainer? container = null;
				IArticleLike? articleLike;

				switch (model.ZpLeScope)
				{
					case ScopeType.Article:
						selectionType = SelectionType.Article;
						article = Project.ArticleManager.GetArticleByID(model.ID);
						articleLike = article;
						break;

					case ScopeType.Column:
						selectionType = SelectionType.Column;
						column = Project.ParagraphColumnManager.GetParagraphColumnByID(model.ID);
						articleLike = column;
						break;

					case ScopeType.Paragraph:
						selectionType = SelectionType.Paragraph;
						paragraph = Project.ParagraphManager.GetParagraphByID(model.ID);
						articleLike = paragraph;
						break;

					case ScopeType.Container:
						selectionType = SelectionType.Container;
						container = Project.ContainerManager.GetContainerByID(model.ID);
						articleLike = container;
						break;

					default:
						throw new ArgumentOutOfRangeException(nameof(model.ZpLeScope), model.ZpLeScope, null);
				}

				// An unresolved ID does not throw here, unlike SelectColor. GetModel then receives
				// null values.
				CssBackgroundImageSelectSimpleModel selectModel = CssBackgroundImageSelectSimpleController.GetModel(articleLike?.Values, model.FieldName);

				// CssBackgroundImagePreviewUrl is passed as the converter that turns an image
				// object ID into a preview-server URL inside the stored values.
				CssBackgroundImageSelectSimpleController.PutModel(temp, model.FieldName, selectModel, CssBackgroundImagePreviewUrl);

				// Each live change is serialized into a new dictionary and sent as
				// AdditionalValuesForSerialization. The object's own Values are not written during
				// the session, so cancelling leaves the project data unchanged.
				CssBackgroundImageSelectSimpleSelectionComponentResult? dr = await CssBackgroundImageSelectSimpleSelectionComponentHelper.ShowCssBackgroundImageSelectSimpleSelectionComponent(_modalService, selectModel, async value =>
				{
					var liveValues = new StringObjectDictionary();

					CssBackgroundImageSelectSimpleController.PutModel(liveValues, model.FieldName, value, CssBackgroundImagePreviewUrl);

					InlineEditingSelectionInformation sd = new InlineEditingSelectionInformation()
					{
						Container = container,
						Paragraph = paragraph,
						Column = column,
						Article = article,
						Scope = model.ZpLeScope,
						PrimaryType = selectionType,
						AdditionalValuesForSerialization = liveValues
					};

					// A caller-supplied preview callback takes precedence. Without one, the
					// WebView2 is updated directly through the notify controller.
					if (livePreviewChanged != null)
					{
						await livePreviewChanged(sd);
					}
					else
					{
						OnPageEditingNotifyWebView2FromLiveChangesController cc = new OnPageEditingNotifyWebView2FromLiveChangesController();

						cc.UpdateToLayoutInlineEditing(sd);
					}
				});

				if (dr != null && dr.ClosedWithOK)
				{
					// The confirmed value goes into a fresh dictionary. FieldName is set only on
					// success; on cancel, Values is null.
					var temp2 = new StringObjectDictionary();

					CssBackgroundImageSelectSimpleController.PutModel(temp2, model.FieldName, dr.Value, CssBackgroundImagePreviewUrl);

					r.FieldName = model.FieldName;
					r.Values = temp2;
					r.Success = true;
				}
				else
				{
					r.Values = null;
					r.Success = false;
				}

				ensureMainBrowserFocus();
			});

			return (r, temp);
		}

		// ============================================================ EditImage

		public async Task<OnPageEditingEditImageResultApiModel> EditImageAsync(OnPageEditingEditImageApiModel model, int currentPageId)
		{
			// The asset is looked up before the modal-service check. Without a modal service the
			// method returns null instead of a result model.
			var imageAsset = MainHost.Instance.Project.AssetManager.GetImageAssetByObjectIDLazy(model.ImageOid);

			if (_modalService == null)
			{
				LogAndTraceHelper.LogWarn("Bildbearbeitung aus Inline-Editing wurde ohne Blazor-Modal-Service angefordert.");
				return null;
			}

			bool didOK = false;

			// didOK is written inside the UI-thread lambda and read only after the await, when the
			// dialog has already closed.
			await _ownerControl.InvokeBlockingOnUiThread(async () =>
			{
				didOK = await AssetManagementImagesUIEditingController.EditImageAsync(_modalService, imageAsset);
				ensureMainBrowserFocus();
			});

			// DidChange reflects whether the edit dialog reported OK. A missing asset gives a null
			// result.
			var r = imageAsset?.ToViewModel3(Project, currentPageId);

			if (r != null)
			{
				r.DidChange = didOK;
			}

			return r;
		}

		// ============================================================ ShowMessageBox

		public OnPageEditingShowMessageBoxResultApiModel ShowMessageBox(OnPageEditingShowMessageBoxApiModel model)
		{
			var result = new OnPageEditingShowMessageBoxResultApiModel();

			// Uses the Action overload, so this synchronous method blocks until the WinForms
			// message box is closed.
			_ownerControl.InvokeBlockingOnUiThread((Action)(() =>
			{
				MessageBoxComponentInformation mbi = createMessageBoxInformation(model);

				DialogResult dr = MainHost.Instance.MessageBoxShow(mbi);

				// The enum name becomes the string the script receives. For example,
				// DialogResult.Yes becomes "Yes".
				result.DialogResult = dr.ToString();
			}));

			return result;
		}

		/// <summary>
		/// Tries three ways of showing the box, in order: the main window's async action channel,
		/// then the Blazor modal service on the UI thread, then the synchronous WinForms path.
		/// </summary>
		public async Task<OnPageEditingShowMessageBoxResultApiModel> ShowMessageBoxAsync(OnPageEditingShowMessageBoxApiModel model)
		{
			var result = new OnPageEditingShowMessageBoxResultApiModel();

			MessageBoxComponentInformation mbi = createMessageBoxInformation(model);

			// Preferred route: the main window runs the action with its own modal and Swal
			// services. result.DialogResult is filled only when that action runs.
			if (this._mainShellForm?.Context.Communication.OnAsyncActionMessageFromWinForms.HasDelegate == true)
			{
				await this._mainShellForm.Context.Communication.OnAsyncActionMessageFromWinForms.InvokeAsync(new AsyncActionMessageFromWinFormsModel
				{
					Description = "Inline-Editing-MessageBox anzeigen.",
					Action = async (main) =>
					{
						var r = await MessageBoxComponentHelper.ShowMessageBox(main.Modal, main.Swal, mbi);
						result.DialogResult = r.Result.ToString();
					}
				});
			}
			else if (_modalService != null && _ownerControl != null)
			{
				// Rückfall: kein OnAsyncActionMessageFromWinForms-Delegate abonniert; die MessageBox wird dann auf dem UI-Thread mit dem Blazor-Modaldienst gezeigt.
				await _ownerControl.InvokeBlockingOnUiThread(async () =>
				{
					var r = await MessageBoxComponentHelper.ShowMessageBox(_modalService, null, mbi);
					result.DialogResult = r.Result.ToString();
				});
			}
			else
			{
				// Letzte Rückfallebene: ohne Modaldienst läuft die Anzeige synchron auf dem UI-Thread über MainHost.MessageBoxShow.
				result = ShowMessageBox(model);
			}

			return result;
		}

		/// <summary>
		/// Icon and button types are parsed case-insensitively by enum name, so "warning" gives
		/// MessageBoxIcon.Warning. An empty icon falls back to Information. An unknown icon name,
		/// an unknown button type, or a DefaultButtonIndex outside 0 to 2 throws.
		/// </summary>
		private MessageBoxComponentInformation createMessageBoxInformation(OnPageEditingShowMessageBoxApiModel model)
		{
			MessageBoxComponentInformation mbi = new MessageBoxComponentInformation()
			{
				Owner = _ownerControl,
				Text = model.Text,
				Icon = string.IsNullOrEmpty(model.Icon) ? MessageBoxIcon.Information : (MessageBoxIcon)Enum.Parse(typeof(MessageBoxIcon), model.Icon, true),
				Buttons = getButtons(model.Buttons),
				DefaultButton = model.DefaultButtonIndex switch
				{
					0 => MessageBoxDefaultButton.Button1,
					1 => MessageBoxDefaultButton.Button2,
					2 => MessageBoxDefaultButton.Button3,
					_ => throw new ArgumentOutOfRangeException(nameof(model.DefaultButtonIndex), model.DefaultButtonIndex, null),
				}
			};

			// Custom captions are matched to buttons by their DialogResult name. A caption that is
			// blank or whitespace keeps the button's default text.
			if (model.Buttons != null && model.Buttons.Any())
			{
				foreach (var b in model.Buttons)
				{
					if (!string.IsNullOrWhiteSpace(b.Caption))
					{
						DialogResult buttonType = (DialogResult)Enum.Parse(typeof(DialogResult), b.Type, true);

						mbi.SetButtonText(buttonType, b.Caption);
					}
				}
			}

			return mbi;
		}

		/// <summary>
		/// Maps the set of requested button types to a MessageBoxButtons value, and the first rule
		/// that matches wins. With no buttons the result is OK. Yes, No and Cancel give
		/// YesNoCancel. Ok, Cancel and Yes without No fall through the Yes branch to OKCancel. A
		/// lone "no" throws.
		/// </summary>
		private static MessageBoxButtons getButtons(OnPageEditingShowMessageBoxApiButtonModel[] buttons)
		{
			if (buttons == null || buttons.None())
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

			// Tested first, so abort, retry and ignore together give AbortRetryIgnore even when a
			// cancel is also present.
			if (hasAbort && hasRetry && hasIgnore)
			{
				return MessageBoxButtons.AbortRetryIgnore;
			}

			if (hasRetry && hasCancel)
			{
				return MessageBoxButtons.RetryCancel;
			}

			// Yes without No does not return here. It falls through to the OK check, and throws if
			// there is no ok either.
			if (hasYes)
			{
				if (hasNo && hasCancel)
				{
					return MessageBoxButtons.YesNoCancel;
				}

				if (hasNo)
				{
					return MessageBoxButtons.YesNo;
				}
			}

			if (hasOk)
			{
				if (hasCancel)
				{
					return MessageBoxButtons.OKCancel;
				}

				return MessageBoxButtons.OK;
			}

			// Reached for sets such as cancel alone, or yes with neither no nor ok.
			throw new Exception("Unzulässige MessageBox-Button-Kombination.");
		}

		// ============================================================ InsertImage

		public async Task<OnPageEditingInsertImageResultApiModel> InsertImage(OnPageEditingInsertImageApiModel model, int currentPageId)
		{
			// The image comes from one of three sources. Pasted base64 data is imported directly
			// and focus is not touched. Otherwise a Blazor quick import is used, or, without a
			// modal service, the WinForms helper. A null model has no ImageData and goes down one
			// of the dialog paths.
			WebImageAsset imageAsset = null;

			if (!string.IsNullOrEmpty(model?.ImageData))
			{
				imageAsset = await AssetManagementImagesUIHelper.ImportImageFromBase64FromHtmlEditorAsync(model.ImageData);
			}
			else if (_modalService != null)
			{
				imageAsset = await GenericSelectionComponentHelper.QuickImportImageNew(_modalService);


				ensureMainBrowserFocus();
			}
			else
			{
				imageAsset = await AssetManagementImagesComponentUiHelper.QuickImportImageNewFromWinFormsIntelli(true, null, "Bild einfügen.");

				ensureMainBrowserFocus();
			}

			// A cancelled or failed import leaves the asset null, and the method returns null.
			return imageAsset?.ToViewModel(Project, currentPageId);
		}

		// ============================================================ GetImageForImageOid

		public OnPageEditingImageForImageOidApiModel? GetImageForImageOid(string imageOid, int currentPageId)
		{
			// Lookup only, with no dialog. An unknown object ID returns null.
			var imageAsset = Project.AssetManager.GetImageAssetByObjectIDLazy(imageOid);

			if (imageAsset == null)
			{
				return null;
			}

			return imageAsset.ToViewModel2(Project, currentPageId);
		}

		// ============================================================ InsertLink
		public async Task<OnPageEditingInsertLinkResultApiModel?> InsertLink(OnPageEditingInsertLinkApiModel model)
		{
			// Without a modal service, the WinForms helper is used and focus is restored on the UI
			// thread. On the Blazor path focus is not restored. A cancel on either path ends in a
			// null result.
			UrlEnterResult? re = null;

			if (_modalService == null)
			{
				re = await SelectInsertUrlHyperLinkComponentHelper.ShowSelectInsertUrlHyperLinkComponentFromWinFormsIntelli(model?.ToEnterInformation(), "URL auswählen.");

				_ownerControl?.InvokeBlockingOnUiThread(ensureMainBrowserFocus);
			}
			else
			{
				ModalResult mr = await SelectInsertUrlHyperLinkComponentHelper.ShowSelectInsertUrlHyperLinkComponent(_modalService, model?.ToEnterInformation());

				// An unconfirmed modal leaves re null. A confirmed one with no result data does
				// too.
				if (mr.Confirmed)
				{
					SelectInsertUrlHyperLinkComponentResult se = mr.GetData<SelectInsertUrlHyperLinkComponentResult>();

					re = se?.Result;
				}
			}

			return re?.ToViewModel();
		}


		// ============================================================ InsertMoreFonts

		public async Task<OnPageEditingInsertMoreFontsResultApiModel?> InsertMoreFonts(OnPageEditingInsertMoreFontsApiModel model)
		{
			GoogleFontModel? selectedFont = null;

			// Without an owner there is no UI thread to marshal to, so the method returns null
			// before showing anything.
			if (_ownerControl == null)
			{
				return null;
			}

			// Auswahl-Dialog auf dem UI-Thread; ohne Modaldienst fällt der Aufruf auf den WinForms-Intelli-Helper zurück.
			await _ownerControl.InvokeBlockingOnUiThread(async () =>
			{
				if (_modalService == null)
				{
					selectedFont = await BlazorWebFontsSelectionComponentHelper.ShowBlazorWebFontsSelectionComponentFromWinFormsIntelli(null, null, "Schriftart auswählen.");
				}
				else
				{
					selectedFont = await BlazorWebFontsSelectionComponentHelper.ShowBlazorWebFontsSelectionComponent(_modalService, null, null);
				}

				ensureMainBrowserFocus();
			});

			if (selectedFont == null)
			{
				return null;
			}

			// The family name with its fallbacks, computed for this project. This exact string is
			// recorded in the font history and returned as WithFallbacks.
			string famPlus = selectedFont.GetFamilyPlusFallbacks(Project);

			// gewählte Schriftfamilie in der Liste der zuletzt genutzten Schriften vormerken.
			WebProjectWebFontsHistoryController whc = new WebProjectWebFontsHistoryController(Project.SettingsDynamic);

			whc.AddUsedFontFamily(famPlus);

			return new OnPageEditingInsertMoreFontsResultApiModel()
			{
				Family = selectedFont.Family,
				WithFallbacks = famPlus,
				Category = selectedFont.Category,
				Kind = selectedFont.Kind,
				Version = selectedFont.Version,
				Variants = selectedFont.Variants?.ToList(),
				Subsets = selectedFont.Subsets?.ToList()
			};
		}
		// ============================================================ SetEditingMode

		public OnPageEditingSetEditingModeResultApiModel SetEditingMode(OnPageEditingSetEditingModeApiModel model)
		{
			// Activating editing forbids UI context changes, and deactivating allows them again.
			// IsActive is read back from the preventer rather than copied from the request.
			// Without a shell form or preventer the read-back is null, which becomes false, so
			// IsActive reports true whatever was requested.
			OnPageEditingSetEditingModeResultApiModel r = new OnPageEditingSetEditingModeResultApiModel();

			LogAndTraceHelper.LogInfo($"Setze InlineEditng-OnPageEditing-Editing-Modus auf '{model.Activate}'");

			if (_mainShellForm?.UIContextChangePreventer is { })
			{
				_mainShellForm.UIContextChangePreventer.SetChangeAllowed(!model.Activate);
			}

			r.IsActive = !(_mainShellForm?.UIContextChangePreventer?.ChangeAllowed ?? false);

			return r;
		}


		// ============================================================ GetInsertableWidgets

		public OnPageEditingGetInsertableWidgetsResultApiModel GetInsertableWidgets(OnPageEditingGetInsertableWidgetsApiModel model)
		{
			OnPageEditingGetInsertableWidgetsResultApiModel r = new OnPageEditingGetInsertableWidgetsResultApiModel();

			WidgetSelectionCacheManager manager = MainHost.Instance.Project.WidgetSelectionCacheManager;

			// Entries are mapped first and then sorted by OrderPosition. OrderBy is stable, so
			// entries with equal positions keep the manager's order.
			r.Widgets = manager.GetAllStyles().Select(s => s.ToViewEntryModel()).OrderBy(s => s.OrderPosition).ToArray();

			return r;
		}
		// ============================================================ GetInsertableArticleGroups

		public OnPageEditingGetInsertableArticleGroupsResultApiModel GetInsertableArticleGroups(OnPageEditingGetInsertableArticleGroupsApiModel model)
		{
			OnPageEditingGetInsertableArticleGroupsResultApiModel r = new OnPageEditingGetInsertableArticleGroupsResultApiModel();

			WidgetSelectionCacheManager manager = MainHost.Instance.Project.WidgetSelectionCacheManager;

			r.ArticleGroups = manager.GetAllArticleGroupStyles().Select(s => s.ToViewEntryModel2()).OrderBy(s => s.OrderPosition).ToArray();

			return r;
		}
		// ============================================================ GetInsertableImages

		public OnPageEditingGetInsertableImagesResultApiModel GetInsertableImages(OnPageEditingGetInsertableImagesApiModel model, int pageID)
		{
			OnPageEditingGetInsertableImagesResultApiModel r = new OnPageEditingGetInsertableImagesResultApiModel();


			List<OnPageEditingGetInsertableImageEntryModel> images = new List<OnPageEditingGetInsertableImageEntryModel>();

			var project = MainHost.Instance.Project;

			var am = project.AssetManager;

			// Only images reached through an asset category are listed, and each entry is built
			// together with its category.
			am.GetAllAssetCategories().ForEach(ac =>
			{
				var icol = am.GetImageAssetsByCategoryID(ac.ID);

				images.AddRange(icol.Select(i => i.ToViewModel5(ac, project, pageID)));
			});

			r.Images = images.ToArray();


			return r;
		}

		/// <summary>
		/// The owner is dereferenced without a null check, so this requires a non-null shell form.
		/// The owner is focused first and the WebView2 last, so the WebView2 ends up holding focus.
		/// </summary>
		private void ensureMainBrowserFocus()
		{
			// nach modalem Dialog den Fokus wieder auf den Haupt-WebView2 setzen
			Control owner = this._ownerControl;
			WebView2 web = this._webView;

			owner.Select();
			owner.Focus();
			web?.Focus();
			web?.Select();
		}
		// ============================================================ StoreArticle

		public OnPageEditingArticleApiModel StoreArticle(OnPageEditingArticleApiModel model)
		{
			// Image links are normalized before ToDbModel, so the stored values already use the
			// inline-editing convention. Store runs before the font check, so the check sees the
			// saved article.
			StoreInformation store = StoreInformation.All;

			normalizeImageLinksForStore(model);

			WebArticle art = model.ToDbModel();

			art.Store(store);

			bool needReLayout = false;

			if (model.FontsChanged)
			{
				FontsUsageController cc = new FontsUsageController(Project);

				// A font check runs only when the script reports changed fonts, and only a
				// positive result from it triggers the preview refresh below.
				needReLayout = cc.CheckNotifyPossibleWebFontsChanged();
			}

			if (needReLayout)
			{
				// Re-shows the stored article's page in the preview, so the page layout picks up
				// the changed web fonts.
				var args = new UICommandArgs().SetValue("page", art.Page);

				UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.ShowPageInPreview, args);
			}

			return art.ToViewModel();
		}

		/// <summary>
		/// Normalisiert Bild-Links in HTML-Artikelwerten auf die bestehende Inline-Editing-Konvention.
		/// </summary>
		/// <param name="model">Zu speichernder Inline-Editing-Artikel.</param>
		private static void normalizeImageLinksForStore(OnPageEditingArticleApiModel? model)
		{
			if (model?.Values == null)
			{
				return;
			}

			// Empty values are skipped. Each remaining value is rewritten in Stop mode. If one
			// value fails, it keeps its text and a warning is logged, so a single bad value does
			// not block the save.
			foreach (OnPageEditingArticleValueApiModel value in model.Values.Where(v => !string.IsNullOrEmpty(v.Value)))
			{
				try
				{
					value.Value = ImageLinkHtmlEditingAdjuster.AdjustImageLinks(value.Value, ImageLinkAdjustmentStartStopMode.Stop);
				}
				catch (Exception e)
				{
					LogAndTraceHelper.LogWarn($"Inline-Editing konnte Bild-Links für Artikelwert '{value.Name}' nicht normalisieren: {e.Message}");
				}
			}
		}


		// ============================================================ GetArticle

		public OnPageEditingArticleApiModel? GetArticle(OnPageEditingReadArticleApiModel model)
		{
			// The mode comparison is exact and case-sensitive. An empty mode or "raw" gives the
			// plain model, "rendered" renders the article first, and anything else, such as "Raw",
			// throws.
			WebArticle? article = Project.ArticleManager.GetArticleByID(model.Id);

			if (string.IsNullOrEmpty(model.Mode) || model.Mode == "raw")
			{
				return article.ToViewModel();
			}

			if (model.Mode == "rendered")
			{
				SingleArticleRenderResult rr = SingleArticleRenderController.RenderSingleArticle(article);

				return article.ToViewModel(rr);
			}

			throw new Exception($"Unbekannter Artikel-Abfrage-Modus '{model.Mode}'.");
		}

		public OnPageEditingUsedWebFontFamiliesApiModel GetUsedWebFontFamilies()
		{
			// Fonts used by the stored content plus those registered temporarily for the editor.
			// Union removes duplicates using FontUsage's default equality.
			IEnumerable<FontUsage> actuallyUsedFonts = new ActuallyUsedFontsController(Project).GetAllWebFontsThatNeedToBeIncluded();
			IEnumerable<FontUsage> temporaryUsedFonts = new TemporaryUsedFontsController(Project).GetAllWebFontsThatNeedToBeIncluded();

			return actuallyUsedFonts.Union(temporaryUsedFonts).ToViewModel(this);
		}

		/// <summary>
		/// Regenerates the files only when they are missing or stale. Any failure becomes a result
		/// with Success false and the exception message, instead of an exception reaching the
		/// script.
		/// </summary>
		public OnPageEditingWebFontsCssApiModel GetWebFontsCssUrl()
		{
			try
			{
				return createWebFontsCssResult(false);
			}
			catch (Exception x)
			{
				LogAndTraceHelper.LogWarn(x, "Froala-Editor-Webfont-CSS konnte nicht ermittelt werden.");
				return createWebFontsCssErrorResult(x);
			}
		}

		/// <summary>
		/// Registers the requested font and then forces regeneration. If that fails, it retries
		/// without generation and marks the result failed with the message. Only if the retry also
		/// fails does it return the bare error result.
		/// </summary>
		public OnPageEditingWebFontsCssApiModel PrepareWebFontForEditor(OnPageEditingPrepareWebFontForEditorApiModel model)
		{
			try
			{
				registerTemporaryEditorFont(model);

				return createWebFontsCssResult(true);
			}
			catch (Exception x)
			{
				LogAndTraceHelper.LogWarn(x, "Froala-Editor-Webfonts konnten nicht vorbereitet werden.");

				try
				{
					OnPageEditingWebFontsCssApiModel result = createWebFontsCssResult(false);
					result.Success = false;
					result.ErrorMessage = x.Message;
					return result;
				}
				catch
				{
					return createWebFontsCssErrorResult(x);
				}
			}
		}

		/// <summary>
		/// No fonts, with empty URL and version, so the script has nothing stale to load.
		/// </summary>
		private static OnPageEditingWebFontsCssApiModel createWebFontsCssErrorResult(Exception x)
		{
			return new OnPageEditingWebFontsCssApiModel
			{
				Success = false,
				HasFonts = false,
				CssUrl = string.Empty,
				Version = string.Empty,
				ErrorMessage = x.Message
			};
		}

		/// <summary>
		/// Tries Family first and then WithFallbacks. If neither yields a web font family, nothing
		/// is registered, although the caller still forces generation afterwards.
		/// </summary>
		private void registerTemporaryEditorFont(OnPageEditingPrepareWebFontForEditorApiModel model)
		{
			string? family = FontsDetector.CheckExtractWebFontFamily(model?.Family);

			if (string.IsNullOrWhiteSpace(family))
			{
				family = FontsDetector.CheckExtractWebFontFamily(model?.WithFallbacks);
			}

			if (string.IsNullOrWhiteSpace(family))
			{
				return;
			}

			TemporaryUsedFontsController temporaryFontsController = new TemporaryUsedFontsController(Project);

			temporaryFontsController.AddFont(new FontUsage
			{
				Family = family,
				Kind = FontUsageKind.FontFamilyName,
				UsingElementID = Math.Max(model?.ArticleId ?? 0, UInt16.MinValue)
			});

			new FontsUsageController(Project).CheckNotifyPossibleWebFontsChanged(true);
		}

		/// <summary>
		/// The version is a hash over the font URL list. With no fonts, nothing is generated and
		/// the CSS URL is empty. ensureGenerated true skips the staleness test and always
		/// regenerates.
		/// </summary>
		private OnPageEditingWebFontsCssApiModel createWebFontsCssResult(bool ensureGenerated)
		{
			WebFontsRenderUrlController controller = new WebFontsRenderUrlController(Project);
			WebFontUrlInformation[] urlList = controller.CreateWebFontsUrlList();
			string version = urlList.GetCssUrlVersionHash();
			bool hasFonts = urlList.Any();

			if (hasFonts)
			{
				if (ensureGenerated || previewWebFontsNeedGeneration())
				{
					generatePreviewWebFonts();
				}
			}

			return new OnPageEditingWebFontsCssApiModel
			{
				Success = true,
				HasFonts = hasFonts,
				Version = version,
				CssUrl = hasFonts ? buildPreviewWebFontsCssUrl(version) : string.Empty
			};
		}

		private static string buildPreviewWebFontsCssUrl(string version)
		{
			// The preview server's base URL combined with the fixed font stylesheet path.
			string url = ZspPathHelper.CombineVirtual(MainHost.Instance.PreviewWebServer.InternalPreviewBaseFullAbsoluteUrl, "media/fonts/zp-webfonts.css");

			if (!string.IsNullOrWhiteSpace(url))
			{
				// Appends the version as a query string, and a null version becomes "0". For
				// example, version "abc" yields ".../media/fonts/zp-webfonts.css?v=abc". The URL
				// changes whenever the font set's hash changes.
				return url + "?v=" + (version ?? "0");
			}

			return string.Empty;
		}

		/// <summary>
		/// Regeneration is needed when the CSS file is missing or the last-built stamp is invalid.
		/// An invalid last-changed stamp means no regeneration. Otherwise regeneration is needed
		/// only when the change came after the build by more than the tolerance. For example, built
		/// at 10:00:00 and changed at 10:00:30 regenerates if 30 exceeds ToleranceSeconds. A change
		/// before the build never does.
		/// </summary>
		private static bool previewWebFontsNeedGeneration()
		{
			FileInfo cssFile = Project.SettingsOutput.GetOutputMediaFolder(new StoreInformation(OutputFlavor.Preview))
				.CombineDirectory("fonts")
				.CombineFile("zp-webfonts.css");

			if (!cssFile.Exists)
			{
				return true;
			}

			DateTime lastBuilt = ConvertHelper.ToDateTime(Project.SettingsDynamic[$"WebFonts.LastBuilt.{OutputFlavor.Preview}"]);

			if (!DateTimeHelper.IsDateValid(lastBuilt))
			{
				return true;
			}

			DateTime lastChanged = ConvertHelper.ToDateTime(Project.SettingsDynamic["WebFonts.LastChanged"]);

			if (!DateTimeHelper.IsDateValid(lastChanged))
			{
				return false;
			}

			TimeSpan diff = lastChanged - lastBuilt;

			return diff.Ticks >= 0 && diff.TotalSeconds > DateTimeHelper.ToleranceSeconds;
		}

		private static void generatePreviewWebFonts()
		{
			// Without a layout nothing is generated and no timestamp is written, so the next check
			// still reports the files as stale.
			RuntimeBusinessLogic.Layouts.Core.Layout layout = Project.GetLayout();

			if (layout == null)
			{
				return;
			}

			StoreInformation store = new StoreInformation(OutputFlavor.Preview);

			WebFontsRenderJobCreationController controller = new WebFontsRenderJobCreationController(Project, store, layout);

			WebFontsRenderJobCreationController.GenerationResult result = controller.GenerateJobsAndFiles();

			copyGeneratedWebFontFiles(result);

			// Stamped only after the files have been copied, and flushed at once, so later checks
			// compare LastChanged against this build time.
			Project.SettingsDynamic[$"WebFonts.LastBuilt.{OutputFlavor.Preview}"] = DateTime.Now;
			Project.SettingsDynamic.Flush();
		}

		/// <summary>
		/// Copies only CopyFile jobs that have both paths set and an existing source. Target
		/// folders are created as needed, and existing files are overwritten.
		/// </summary>
		private static void copyGeneratedWebFontFiles(WebFontsRenderJobCreationController.GenerationResult generationResult)
		{
			foreach (RenderFileOperationJobInfo job in generationResult.JobsToCopy ?? new List<RenderFileOperationJobInfo>())
			{
				if (job.OperationType != RenderFileOperationType.CopyFile || string.IsNullOrWhiteSpace(job.AbsolutePath1) || string.IsNullOrWhiteSpace(job.AbsolutePath2))
				{
					continue;
				}

				FileInfo source = new FileInfo(job.AbsolutePath1);

				if (!source.Exists)
				{
					continue;
				}

				FileInfo target = new FileInfo(job.AbsolutePath2);

				target.Directory?.Create();

				// A job whose source and target are the same file, compared case-insensitively, is
				// skipped, since a file cannot be copied onto itself.
				if (!source.FullName.EqualsNoCase(target.FullName))
				{
					source.CopyTo(target.FullName, true);
				}
			}
		}
		// ============================================================ GetColorPalette

		public OnPageEditingColorPaletteApiModel GetColorPalette()
		{
			// Layout colors are added first and all project colors after them, and the optimizer
			// then reduces the combined list. Without a layout, only the project colors are used.
			ColorSchemeHolder schemeHolder = new ColorSchemeHolder();

			// Die im Layout verwendeten Farben und zusätzlich alle im Projekt vorkommenden Farben anbieten.

			var allColorsColors = ProjectUsedColors.GetAllColors(Project);

			schemeHolder.UsedColors.AddRange(Project.GetLayout()?.GetColorSchemeOfAllUsedColors(Project.GetVariant()) ?? Array.Empty<Color>());

			schemeHolder.UsedColors.AddRange(allColorsColors);

			Color[] optimized = ColorSwatchesOptimizer.OptimizeColorScheme(schemeHolder);

			return new OnPageEditingColorPaletteApiModel
			{
				Colors = optimized.Select(c => new OnPageEditingColorPaletteEntryApiModel
				{
					Color = c,
					HtmlColor = ColorConvertingHelper.Instance.ConvertColorToHtmlColor(c) ?? string.Empty
				}).ToList()
			};
		}

		#region *** WinForms-Dialogaufrufe für die IFrame-Inline-Oberfläche ***

		/// <summary>
		/// Zeigt die PageEdit-Oberfläche im OpenGraph-Reiter an (IFrame-Inline-Aufruf). Nach Schließen: Seitenzeile im Navigationsbaum auffrischen,
		/// Preview-Neubau der aktuellen Seite falls OK und neuberechnungspflichtig.
		/// </summary>
		public static async Task<OnPageEditingShowOpenGraphPropertiesResultApiModel?> ShowPageOpenGraphProperties(OnPageEditingShowOpenGraphPropertiesApiModel model, IModalService? modal, MainFormContext context)
		{
			// A null dialog result means cancel, and both flags stay false. If the page no longer
			// exists after the dialog, the result still reports OK with NeedBuildPage true.
			// Otherwise the tree row is refreshed later and the preview is rebuilt only when it is
			// outdated.
			var result = new OnPageEditingShowOpenGraphPropertiesResultApiModel();

			PageEditComponentResult r = await PageEditCentralUiController.EditPage(modal, model.Id, StartAtPage.OpenGraph);

			if (r != null)
			{
				WebPage? page = Project.PageManager.GetPageByID(model.Id);

				if (page == null)
				{
					result.ClosedWithOK = true;
					result.NeedBuildPage = true;
				}
				else
				{
					int? instanzSeite = context.PagesAndPreview.TreeCurrentPageId;

					// Queued on the idle processor and not awaited, so the tree refresh runs after
					// this method has returned. The captured page supplies the ID.
					MainHost.Instance.IdleQueueProcessor.AddAsync(nameof(ShowPageOpenGraphProperties), async () =>
					{
						await context.Communication.OnMessageFromWinForms.InvokeAsync(new MessageFromWinFormsModel
						{
							Message = "PageTreeRefreshNodeData",
							Payload = new PageTreeRefreshNodeDataModel
							{
								PageId = page.ID
							}
						});
					});

					// For example, if the tree shows page 7 and page 7's PreviewBuildState is
					// OutdatedSinceSettingsMode, the preview is rebuilt. When editing page 9 while
					// the tree shows 7, only page 9's delayed build state counts.
					bool withPreview = (instanzSeite == page.ID && page.PreviewBuildState == PageBuildState.OutdatedSinceSettingsMode) || (page.PreviewDelayedBuildState == PageBuildState.OutdatedSinceSettingsMode);

					if (withPreview)
					{
						var args = new UICommandArgs();

						args.SetValue("page", page);

						UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.ShowPageInPreview, args);
					}

					result.ClosedWithOK = true;
					result.NeedBuildPage = withPreview;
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
		/// Zeigt den Bild-Eigenschaften-Dialog mit dem übergebenen Blazor-Modaldienst an.
		/// </summary>
		public static async Task<OnPageEditingShowImagePropertiesResultApiModel?> ShowImageProperties(OnPageEditingShowImagePropertiesApiModel model, IModalService? modal)
		{
			var result = new OnPageEditingShowImagePropertiesResultApiModel();

			// An unknown object ID skips the dialog, and ClosedWithOK keeps its default.
			WebImageAsset originalImageAsset = Project.AssetManager.GetImageAssetByObjectIDLazy(model.ImageOid);

			if (originalImageAsset != null)
			{
				// The access-check object is held by the using block for the whole dialog and
				// disposed after it closes.
				using (MainHost.Instance.Project.AccessControlCentral.Check(AccessOperation.Edit, originalImageAsset))
				{
					EditImagePropertiesComponentResult r;

					r = await EditImagePropertiesComponentHelper.ShowEditImagePropertiesComponentIntelli(modal, originalImageAsset.ID);

					// Any non-null dialog result counts as OK.
					result.ClosedWithOK = r != null;
				}
			}

			return result;
		}

		/// <summary>
		/// Zeigt den Bild-Eigenschaften-Dialog über den OnAsyncActionMessageFromWinForms-Kanal des Hauptfensters
		/// mit dessen Blazor-Modaldienst an.
		/// </summary>
		public static async Task<OnPageEditingShowImagePropertiesResultApiModel?> ShowImageProperties(OnPageEditingShowImagePropertiesApiModel model)
		{
			// Works without an instance: it takes the modal service from the application's main
			// form through its async action channel. Without a main form it returns the default
			// result, and ClosedWithOK is set only when the action runs.
			var result = new OnPageEditingShowImagePropertiesResultApiModel();

			WebImageAsset originalImageAsset = MainHost.Instance.Project.AssetManager.GetImageAssetByObjectIDLazy(model.ImageOid);

			if (originalImageAsset != null)
			{
				MainShellForm? mainForm = MainHost.Instance.ApplicationContext?.MainForm;

				if (mainForm == null)
				{
					return result;
				}

				await mainForm.Context.Communication.OnAsyncActionMessageFromWinForms.InvokeAsync(new AsyncActionMessageFromWinFormsModel { Description = "Bildeigenschaften anzeigen.", Action = async main =>
				{
					using (MainHost.Instance.Project.AccessControlCentral.Check(AccessOperation.Edit, originalImageAsset))
					{
						EditImagePropertiesComponentResult r;

						r = await EditImagePropertiesComponentHelper.ShowEditImagePropertiesComponentIntelli(main.Modal, originalImageAsset.ID);

						result.ClosedWithOK = r != null;
					}
				}});
			}

			return result;
		}

		/// <summary>
		/// Zeigt die PageEdit-Oberfläche im Google-Reiter an (IFrame-Inline-Aufruf). Siehe ShowPageOpenGraphProperties.
		/// </summary>
		public static async Task<OnPageEditingShowPageGooglePropertiesResultApiModel?> ShowPageGoogleProperties(OnPageEditingShowPageGooglePropertiesApiModel model, IModalService? modal, MainFormContext context)
		{
			// Same flow as ShowPageOpenGraphProperties, except that the edit dialog starts at its
			// SEO page.
			var result = new OnPageEditingShowPageGooglePropertiesResultApiModel();

			PageEditComponentResult r = await PageEditCentralUiController.EditPage(modal, model.Id, StartAtPage.Seo);

			if (r != null)
			{
				WebPage? page = Project.PageManager.GetPageByID(model.Id);

				if (page == null)
				{
					result.ClosedWithOK = true;
					result.NeedBuildPage = true;
				}
				else
				{
					int? instanzSeite = context.PagesAndPreview.TreeCurrentPageId;

					MainHost.Instance.IdleQueueProcessor.AddAsync(nameof(ShowPageGoogleProperties), async () =>
					{
						await context.Communication.OnMessageFromWinForms.InvokeAsync(new MessageFromWinFormsModel
						{
							Message = "PageTreeRefreshNodeData",
							Payload = new PageTreeRefreshNodeDataModel
							{
								PageId = page.ID
							}
						});
					});

					// Same rule as in ShowPageOpenGraphProperties: the current tree page with an
					// outdated build state, or any page with an outdated delayed build state.
					bool withPreview = (instanzSeite == page.ID && page.PreviewBuildState == PageBuildState.OutdatedSinceSettingsMode) || (page.PreviewDelayedBuildState == PageBuildState.OutdatedSinceSettingsMode);

					if (withPreview)
					{
						var args = new UICommandArgs();

						args.SetValue("page", page);

						UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.ShowPageInPreview, args);
					}

					result.ClosedWithOK = true;
					result.NeedBuildPage = withPreview;
				}
			}
			else
			{
				result.ClosedWithOK = false;
				result.NeedBuildPage = false;
			}

			return result;
		}

		#endregion

		#region *** Helfer ***

		/// <summary>
		/// Returns null or empty input unchanged. Otherwise it resolves the asset's Version2 file
		/// and asks the preview server for a URL to it. An unknown asset or a missing path gives
		/// null.
		/// </summary>
		internal static string CssBackgroundImagePreviewUrl(string imagOid)
		{
			if (string.IsNullOrEmpty(imagOid))
			{
				return imagOid;
			}

			var imageAsset = MainHost.Instance.Project.AssetManager.GetImageAssetByObjectIDLazy(imagOid);

			string filePath = imageAsset?.GetFilePath(ImageFileVersion1.Version2);

			var fi = filePath == null ? null : new FileInfo(filePath);

			if (fi != null)
			{
				string selectItemFullWebSrc = MainHost.Instance.PreviewWebServer.MakeGetFileUrl(fi);

				return selectItemFullWebSrc;
			}

			return null;
		}

		#endregion
	}
}
