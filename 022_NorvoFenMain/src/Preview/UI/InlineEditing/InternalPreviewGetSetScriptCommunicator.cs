/*
 * Routes named calls from the preview page's script into the desktop app and returns a string for
 * the script to use. DispatchScriptCall converts the payload to a JObject once and matches the
 * message name against a fixed switch. Each handler then reads or writes data in the project
 * currently held by the MainHost singleton. Names the switch does not match go to the
 * time-planning, page-editing and caching communicators in that order, and the first one that
 * claims the message supplies the answer. Boolean answers are sent as "1" or "0". Most handlers
 * answer null or an empty string when no project is loaded.
 */
#region Using directives

using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

using Blazored.Modal.Services;

using Microsoft.Web.WebView2.WinForms;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using Zeta.VoyagerLibrary.Core.WinForms.Common;

using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.Main.App;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.BuildPublish.Central;
using NorvoFen.Main.BuildPublish.StatusIndicator;
using NorvoFen.Main.ContentOperations.Article.Edit;
using NorvoFen.Main.ContentOperations.Article.MoveUpDown;
using NorvoFen.Main.ContentOperations.Article.Paste;
using NorvoFen.Main.ContentOperations.Container.Edit;
using NorvoFen.Main.ContentOperations.Paragraph.Edit;
using NorvoFen.Main.ContentOperations.ParagraphColumn.Edit;
using NorvoFen.Main.Clipboard;
using NorvoFen.Main.Clipboard.Ipc;
using NorvoFen.Main.Clipboard.Models;
using NorvoFen.Main.CommandRouting;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.Preview.UI.InlineEditing.Caching;
using NorvoFen.Main.Preview.UI.InlineEditing.OnPageEditing;
using NorvoFen.Main.Preview.UI.InlineEditing.TimePlanning;
using NorvoFen.Main.Preview.UI.Operations.Article;
using NorvoFen.Main.Preview.UrlHandling;
using NorvoFen.Main.Program.AutomaticBackgroundUpdating;
using NorvoFen.Main.Shell.MainWindow;
using NorvoFen.RuntimeBase.Caching;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBase.Sys.Json;
using NorvoFen.RuntimeBase.ThreadPooling;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.HtmlForm;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.TimePlan;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Extern;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.InlineEditing;

using ZetaShortPaths;
#endregion

namespace NorvoFen.Main.Preview.UI.InlineEditing
{
	/// <summary>
	/// Keeps only the references set by the constructor and no per-call state, so every call is
	/// answered from the current project and window state.
	/// </summary>
	public class InternalPreviewGetSetScriptCommunicator
	{
		/// <summary>
		/// Supplies the selected tree page ID and the UI refresh after a rebuild, and is passed to
		/// the article reorder controller and to the two fallback communicators that take it.
		/// </summary>
		private MainShellForm _owner;
		/// <summary>
		/// Not used here; passed unchanged to the page-editing communicator only.
		/// </summary>
		private Func<IModalService> _modal;
		/// <summary>
		/// Not read directly; passed to the time-planning and page-editing communicators.
		/// </summary>
		private WebView2 _browser;

		#region Construction

		/// <summary>
		/// Stores the references as given, with no null checks, so a null owner only fails when a
		/// handler uses it.
		/// </summary>
		public InternalPreviewGetSetScriptCommunicator(MainShellForm owner, Func<IModalService> modal, WebView2 browser)
		{
			_owner = owner;
			_modal = modal;
			_browser = browser;
		}

		#endregion
		#region Handling

		/// <summary>
		/// Looked up again on every access, so handlers see the project that is loaded at call
		/// time, not the one loaded at construction.
		/// </summary>
		private static WebProject Project => MainHost.Instance.Project;

		#endregion
		#region Dispatch

		/// <summary>
		/// Returns the string handed back to the script, or null when the message expects no answer
		/// or nothing claims it. The alternative notify delegate is used only by the page-editing
		/// fallback.
		/// </summary>
		public async Task<string> DispatchScriptCall(string message, object data, AlternativeNotifyInlineEditingScriptDelegate alternativeNotifyToJSMethod = null)
		{
			#region Fetching JSON data

			// Converted once up front so every JSON-based handler gets the same object. Handlers
			// that take a plain string use data.ToString() instead, because for them the payload
			// itself is the value, such as a cookie name.
			var json = data.GetJObject();

			#endregion

			// Gives the method an await on every path; only the output-rebuild message awaits real
			// work.
			await Task.CompletedTask;

			#region Handling two-way communication

			// Names are matched exactly and case-sensitively. Handlers that return bool are
			// wrapped so the script always receives "1" or "0".
			switch(message)
			{
				case "getSkinName":
					return handleGetSkinName();

				case "getCurrentPageId":
					return handleGetCurrentPageId();

				case "getCurrentPageProperties":
					return handleGetCurrentPageProperties();

				case "canUI":
					return makeBoolString(handleCanUI(json));

				case "isControlKeyPressed":
					return makeBoolString(handleIsControlKeyPressed());

				case "isWireframeMode":
					return handleIsWireframeMode(json);
				case "getState":
					return handleGetState(json);

				case "domReady":
					handleDomReady();
					return null;
				case "openExternalBrowser":
					handleOpenExternalBrowser(json);
					return null;
				case "openExternalPreview":
					handleOpenExternalPreview();
					return null;
				case "displayLocusEffectAt":
					handleDisplayLocusEffectAt(json);
					return null;

				case "setHtmlFormFieldData":
					handleSetHtmlFormFieldData(json);
					return null;

				case "setParagraphColumnCssClass":
					handleSetParagraphColumnCssClass(json);
					return null;

				case "setParagraphColumnInlineCss":
					handleSetParagraphColumnInlineCss(json);
					return null;
				case "setArticleInlineCss":
					handleSetArticleInlineCss(json);
					return null;

				case "changeArticleOrder":
					return makeBoolString(handleChangeArticleOrder(json));

				case "rebuildCurrentPage":
					handleRebuildCurrentPage(json);
					return null;
				case "rebuildCurrentPageOutputIfNeeded":
					return await handleRebuildCurrentPageOutputIfNeededAsync();

				case "changeLayoutUI":
					handleChangeLayoutUI();
					return null;
				case "resetLayoutUI":
					handleResetLayoutUI();
					return null;
				case "markPageAsDirty":
					handleMarkPageAsDirty(json);
					return null;

				case "getArticleInlineCss":
					return handleGetArticleInlineCss(json);
				case "getParagraphColumnCssClass":
					return handleGetParagraphColumnCssClass(json);
				case "getParagraphColumnInlineCss":
					return handleGetParagraphColumnInlineCss(json);
				case "getHtmlFormFieldData":
					return handleGetHtmlFormFieldData(json);
				case "getClipboardArticleId":
					return handleGetClipboardArticleID();
				// Always answers "0", whatever the window state is.
				case "getMainWindowLeftTabIndex":
					{
						return 0.ToString();
					}

				case "log":
					handleLog(json);
					return null;

				case "getPseudoCookie":
					// The payload here is the cookie name as a raw value, not a JSON object with a
					// name key.
					return handleGetPseudoCookie((data as object)?.ToString());
				case "setPseudoCookie":
					handleSetPseudoCookie(json);
					return null;

				case "getPageNameForPage":
					return handleGetPageNameForPage(json);
				case "getPageInternalPreviewUrlForPage":
					return handleGetPageInternalPreviewUrlForPage(json);

				case "makeValidFileName":
					return handleMakeValidFileName((data as object)?.ToString());

				case "openOnlineCommand":
					handleOpenOnlineCommand((data as object)?.ToString());
					return null;

				case "getImageOidForPath":
					return handleGetImageOidForPath(json);

				case "setGlobalAttribute":
					handleSetGlobalAttribute(json);
					return null;
				case "getGlobalAttribute":
					return handleGetGlobalAttribute((data as object)?.ToString());
			}

			// Each fallback is created fresh for this call. Once one reports it handled the
			// message, its output is returned and the later fallbacks are not asked, so a name
			// known to two of them is answered by the first.
			if(new InternalPreviewTimePlanningScriptCommunicator(_owner, _browser).DispatchScriptCall(message, data, out var ret1))
				return ret1;

			if(new InternalPreviewPageEditingScriptCommunicator(_owner, _modal, _browser).DispatchScriptCall(message, data, out var ret2, alternativeNotifyToJSMethod))
				return ret2;
			if(new InternalPreviewCachingScriptCommunicator().DispatchScriptCall(message, data, out var ret3))
				return ret3;

			// No switch case and no fallback recognised the message.
			return null;

			#endregion
		}

		/// <summary>
		/// The script side expects the digits "1" or "0", not JSON true or false.
		/// </summary>
		private static string makeBoolString(bool b)
		{
			return b ? "1" : "0";
		}

		#endregion

		#region Message handling UI changes

		/// <summary>
		/// Null when no skin is current.
		/// </summary>
		private static string handleGetSkinName()
		{
			return ProducerSkinManager.Instance.CurrentSkin?.InternalNameShort;
		}

		/// <summary>
		/// Null when no page is selected in the tree; otherwise the numeric ID as text, for example
		/// 42 becomes "42".
		/// </summary>
		private string handleGetCurrentPageId()
		{
			var pageId = _owner.Context.PagesAndPreview.TreeCurrentPageId;
			if(pageId == null)
				return null;
			return pageId.Value.ToString();
		}

		/// <summary>
		/// With no selected page, ID 0 is passed on unchanged, and the answer depends on what the
		/// page lookup returns for 0.
		/// </summary>
		private string handleGetCurrentPageProperties()
		{
			var pageId = _owner.Context.PagesAndPreview.TreeCurrentPageId ?? 0;
			return getPageProperties(pageId);
		}

		/// <summary>
		/// Builds a JSON envelope with Success and Data. An unknown ID yields only {Success:false}.
		/// Of the two URLs produced, only the second (the external preview URL) is kept.
		/// </summary>
		private static string getPageProperties(int pageId)
		{
			var page = Project.PageManager.GetPageByID(pageId);
			if(page == null)
				return JsonConvert.SerializeObject(new { Success = false });

			BuildPublishCentral.MakePageExternalBrowserPreviewUrl(out _, out var externalPreviewUrl, page);

			// An anonymous type is used so the member names become the JSON keys. The modify date
			// uses the round-trip "O" format with the invariant culture, so it can be parsed on
			// the script side, and it is null when no date is set.
			var portableInformation = new
			{
				page.ID,
				page.Name,
				page.Title,
				page.TitleOrName,
				page.Description,
				page.SeoKeywords,
				ExternalPreviewUrl = externalPreviewUrl,
				PathToRoot = new WebPageController(Project).GetPathToRoot(page),
				ModifyDateIso = page.ModifyDate?.ToString("O", CultureInfo.InvariantCulture),
				page.IsVisible,
				page.IsActive,
			};

			return JsonConvert.SerializeObject(new { Success = true, Data = portableInformation });
		}

		/// <summary>
		/// Ignores its JSON argument and answers "1" only when the preview visibility mode is Text.
		/// </summary>
		private static string handleIsWireframeMode(JObject json)
		{
			var previewMode = new PreviewVisibilityHelper(MainHost.Instance.Project);
			return makeBoolString(previewMode.Mode == MainWindowInlineEditingMode.Text);
		}

		/// <summary>
		/// Answers an empty string, not "0", for a null payload or a missing, unloaded or empty
		/// project. Otherwise only "active" is a known command, and it answers whether the article
		/// is active. An unknown article ID gives "0", and any other command throws.
		/// </summary>
		private static string handleGetState(JObject json)
		{
			if(json == null)
				return string.Empty;

			var project = MainHost.Instance.Project;
			if(project != null && project.IsLoaded && !project.IsEmpty)
			{
				var command = json.GetString("cmd");
				var itemArticleId = json.GetInt32("itemArticleID");

				switch(command)
				{
					case "active":
						{
							var article = project.ArticleManager.GetArticleByID(itemArticleId);
							return makeBoolString(article?.IsActive ?? false);
						}

					default:
						throw new ZpMainException($"Unknown command „{command}“ to check during 'get' JSON call.");
				}
			}

			return string.Empty;
		}

		/// <summary>
		/// Reads the modifier keys when the message is handled, not when the script event fired.
		/// </summary>
		private static bool handleIsControlKeyPressed()
		{
			var modifierKeys = Control.ModifierKeys;
			var isPressed = modifierKeys.HasFlag(Keys.Control);
			return isPressed;
		}

		/// <summary>
		/// Reports whether the UI action named by cmd is available for the given item. Cut, copy
		/// and delete need only an article ID above zero, so itemArticleID 0 makes them false.
		/// </summary>
		private static bool handleCanUI(JObject json)
		{
			if(json == null)
				return false;

			var project = MainHost.Instance.Project;
			if(project != null && project.IsLoaded && !project.IsEmpty)
			{
				var command = json.GetString("cmd");
				var itemArticleId = json.GetInt32("itemArticleID");
				var itemPageId = json.GetInt32("itemPageID");

				var hasItemArticle = itemArticleId > 0;

				switch(command)
				{
					// Clipboard
					case "cut":
						return hasItemArticle;

					case "copy":
						return hasItemArticle;

					case "paste":
						{
							// The clipboard is read on the UI thread, and the call blocks until
							// that finishes, so canPaste is set before it is returned. Without an
							// application context the lambda never runs and the answer stays
							// false.
							var canPaste = false;
							var app = MainHost.Instance.ApplicationContext;
							app?.MainForm.InvokeOnUiThread(InvokeMode.Blocking, () =>
							{
								canPaste =
									ProducerClipboard.IsArticleOnClipboard ||
									ProducerClipboard.IsParagraphOnClipboard ||
									ProducerClipboard.IsParagraphColumnOnClipboard ||
									ProducerClipboard.IsContainerOnClipboard ||
									ArticlePasteImageController.CanPasteImageFromClipboard ||
									ArticlePasteTextController.CanPasteTextFromClipboard;
							});
							return canPaste;
						}

					case "paste-as-symlink":
						{
							// Same as paste, except that image and text clipboard contents are not
							// accepted here.
							var canPaste = false;
							var app = MainHost.Instance.ApplicationContext;
							app?.MainForm.InvokeOnUiThread(InvokeMode.Blocking, () =>
							{
								canPaste =
									ProducerClipboard.IsArticleOnClipboard ||
									ProducerClipboard.IsParagraphOnClipboard ||
									ProducerClipboard.IsParagraphColumnOnClipboard ||
									ProducerClipboard.IsContainerOnClipboard;
							});
							return canPaste;
						}
					case "delete":
						return hasItemArticle;

					// In-place editing
					case "edit-page-values":
						{
							// The key includes both IDs because the answer comes from the
							// article's page when an article ID is given and from the page itself
							// otherwise.
							var key = MemCacheHelper.MakeKey(nameof(handleCanUI), command, itemArticleId, itemPageId);

							var cached = project.Context?.CachingEnvironment?.MemCacheManager?.GetData(key);
							// A boxed bool from an earlier call is returned directly; a cached
							// value of any other type is ignored and the answer is recomputed.
							if(cached is bool cachedB)
								return cachedB;

							bool? result;
							if(itemArticleId > 0)
							{
								var article = project.ArticleManager.GetArticleByID(itemArticleId);
								var page = article?.Page;
								result = page?.ArticleStyle != null;
							}
							else if(itemPageId > 0)
							{
								var page = project.PageManager.GetPageByID(itemPageId);
								result = page?.ArticleStyle != null;
							}
							else
								result = false;

							// False answers are cached too, so repeated queries for items without
							// an article style also hit the cache.
							project.Context.CachingEnvironment?.MemCacheManager.SetData(key, result);
							return result ?? false;
						}
					// The four edit cases follow one pattern. They build a key from the command
					// and article ID, return a cached bool if present, and otherwise ask the
					// matching edit controller about the article's part and cache its answer. A
					// missing article passes null to the controller.
					case "edit-article":
						{
							var key = MemCacheHelper.MakeKey(nameof(handleCanUI), command, itemArticleId);

							var cached = project.Context.CachingEnvironment?.MemCacheManager.GetData(key);
							if(cached is bool cachedB)
								return cachedB;

							var article = hasItemArticle ? project.ArticleManager.GetArticleByID(itemArticleId) : null;
							var can = ArticleEditController.CanEditArticle(article, true);
							project.Context.CachingEnvironment?.MemCacheManager.SetData(key, can);

							return can;
						}
					case "edit-container":
						{
							var key = MemCacheHelper.MakeKey(nameof(handleCanUI), command, itemArticleId);

							var cached = project.Context.CachingEnvironment?.MemCacheManager.GetData(key);
							if(cached is bool cachedB)
								return cachedB;

							var article = hasItemArticle ? project.ArticleManager.GetArticleByID(itemArticleId) : null;
							var can = ContainerEditController.CanEditContainer(article?.Container, true);
							project.Context.CachingEnvironment?.MemCacheManager.SetData(key, can);

							return can;
						}
					case "edit-paragraph":
						{
							var key = MemCacheHelper.MakeKey(nameof(handleCanUI), command, itemArticleId);

							var cached = project.Context.CachingEnvironment?.MemCacheManager.GetData(key);
							if(cached is bool cachedB)
								return cachedB;

							var article = hasItemArticle ? project.ArticleManager.GetArticleByID(itemArticleId) : null;
							var can = ParagraphEditController.CanEditParagraph(article?.Paragraph, true);
							project.Context.CachingEnvironment?.MemCacheManager.SetData(key, can);

							return can;
						}
					case "edit-paragraph-column":
						{
							var key = MemCacheHelper.MakeKey(nameof(handleCanUI), command, itemArticleId);

							var cached = project.Context.CachingEnvironment?.MemCacheManager.GetData(key);
							if(cached is bool cachedB)
								return cachedB;

							var article = hasItemArticle ? project.ArticleManager.GetArticleByID(itemArticleId) : null;
							var can = ParagraphColumnEditController.CanEditParagraphColumn(article?.ParagraphColumn, true);
							project.Context.CachingEnvironment?.MemCacheManager.SetData(key, can);

							return can;
						}

					// An unknown command throws instead of answering false, so every new script
					// action needs its own case here.
					default:
						throw new ZpMainException($"Unknown command „{command}“ to check during 'canUI' JSON call.");
				}
			}

			// A null payload, no project, an unloaded project or an empty project all mean the
			// action is unavailable.
			return false;
		}

		#endregion

		#region Message handling project operations

		/// <summary>
		/// This getter and the two inline CSS getters below share a shape: null when no project is
		/// loaded, an empty string when the article or its part is missing, otherwise the stored
		/// value.
		/// </summary>
		private static string handleGetParagraphColumnCssClass(JObject json)
		{
			var project = MainHost.Instance.Project;
			if(project.IsLoaded)
			{
				var articleId = json.GetInt32("articleID");
				var article = project.ArticleManager.GetArticleByID(articleId);
				var paraColumn = article?.ParagraphColumn;
				return paraColumn?.CssClass ?? string.Empty;
			}
			return null;
		}

		/// <summary>
		/// Field IDs are 64-bit while article IDs are 32-bit. The first form model with a matching
		/// ID supplies the data.
		/// </summary>
		private static string handleGetHtmlFormFieldData(JObject json)
		{
			var project = MainHost.Instance.Project;
			if(project.IsLoaded)
			{
				var articleId = json.GetInt32("articleID");
				var fieldId = json.GetInt64("fieldID");

				var article = project.ArticleManager.GetArticleByID(articleId);
				var elms = article == null ? null : HtmlFormController.GetModelsFromArticle(article.Values);
				var elm = elms?.FirstOrDefault(m => m.ID == fieldId);
				return elm?.Data ?? string.Empty;
			}
			return null;
		}

		private static string handleGetArticleInlineCss(JObject json)
		{
			var project = MainHost.Instance.Project;
			if(project.IsLoaded)
			{
				var articleId = json.GetInt32("articleID");
				var article = project.ArticleManager.GetArticleByID(articleId);
				return article?.InlineCss ?? string.Empty;

			}
			return null;
		}

		private static string handleGetParagraphColumnInlineCss(JObject json)
		{
			var project = MainHost.Instance.Project;
			if(project.IsLoaded)
			{
				var articleId = json.GetInt32("articleID");
				var article = project.ArticleManager.GetArticleByID(articleId);
				var paraColumn = article?.ParagraphColumn;
				return paraColumn?.InlineCss ?? string.Empty;
			}
			return null;
		}

		#endregion
		#region Message handling per url

		private static void handleChangeLayoutUI()
		{
			var project = MainHost.Instance.Project;
			var hasLoadedProject = project.IsLoaded;
		}

		private static void handleResetLayoutUI()
		{
			var project = MainHost.Instance.Project;
			var hasLoadedProject = project.IsLoaded;
		}

		/// <summary>
		/// An article ID above zero takes precedence and marks that article's page dirty; otherwise
		/// pageID must name an existing page. A missing page, or neither ID given, throws, and
		/// nothing here catches it.
		/// </summary>
		private static void handleMarkPageAsDirty(JObject json)
		{
			var project = MainHost.Instance.Project;
			if(project.IsLoaded)
			{
				var articleId = json.GetInt32("articleID");

				if(articleId > 0)
				{
					// explicit article documents? (mark page as dirty)
					var article = project.ArticleManager.GetArticleByID(articleId);
					var page = article?.Page;
					if(page == null)
						throw new ZpMainException($"Seite für Artikel mit ID {articleId} wurde nicht gefunden.");

					// Stores the Dirty build state with all store information.
					project.PageManager.StorePageBuildState(page, PageBuildState.Dirty, StoreInformation.All);
				}
				else
				{
					var pageId = json.GetInt32("pageID");
					if(pageId > 0)
					{
						var page = project.PageManager.GetPageByID(pageId);
						if(page != null)
						{
							project.PageManager.StorePageBuildState(page, PageBuildState.Dirty, StoreInformation.All);
						}
						else
						{
							throw new ZpMainException($"Seite mit ID {pageId} wurde nicht gefunden.");
						}
					}
					else
					{
						throw new ZpMainException("Weder Artikel-ID noch Seiten-ID angegeben.");
					}
				}
			}
		}

		#endregion
		#region Message handling user interface

		/// <summary>
		/// Does nothing when there is no application context or no main form.
		/// </summary>
		private void handleDomReady()
		{
			MainHost.Instance.ApplicationContext?.MainForm?.WebView.NotifyDomReady();
		}

		/// <summary>
		/// Only absolute http or https URLs reach the shell. Relative paths, other schemes and a
		/// missing url are dropped without any answer.
		/// </summary>
		private void handleOpenExternalBrowser(JObject json)
		{
			var url = json.GetString("url");
			if(!Uri.TryCreate(url, UriKind.Absolute, out var uri) ||
				(uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps))
				return;
			MainHost.Instance.ShellExecute(url);
		}

		/// <summary>
		/// Runs the local-preview command only when the router reports it enabled at that moment.
		/// </summary>
		private void handleOpenExternalPreview()
		{
			if(UICommandRoutingEngine.Current.IsCommandEnabled(AppCommandTypes.ShowWebsiteLocalPreview))
				UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.ShowWebsiteLocalPreview);
		}

		private void handleDisplayLocusEffectAt(JObject json)
		{
		}

		#endregion

		#region Message handling: Single commands/setters

		#region Viewmodel setters

		/// <summary>
		/// (JS -> .NET communications) Logic to set HTML form data within an article
		/// </summary>
		private static void handleSetHtmlFormFieldData(JObject json)
		{
			// Logs the start and the end of the update under the interop category.
			using(new StartEndLogger("CEF/JS interop", nameof(handleSetHtmlFormFieldData)))
			{
				var project = MainHost.Instance.Project;
				if(project.IsLoaded)
				{
					var articleId = json.GetInt32("articleID");
					var fieldId = json.GetInt64("fieldID");
					var data = json.GetString("data");

					var article = project.ArticleManager.GetArticleByID(articleId);
					var elms = article == null ? null : HtmlFormController.GetModelsFromArticle(article.Values);
					var elm = elms?.FirstOrDefault(m => m.ID == fieldId);
					// Only an existing field is changed. Its data is replaced, the whole model
					// list is written back into the article values, and the article is stored. An
					// unknown article or field ID writes nothing.
					if(elm != null)
					{
						elm.Data = data;

						HtmlFormController.PutModelsToArticle(article.Values, elms);
						article.Store();
					}
				}
			}
		}

		/// <summary>
		/// Logic to handle the cssClass setter from preview
		/// </summary>
		private static void handleSetParagraphColumnCssClass(JObject json)
		{
			var project = MainHost.Instance.Project;
			if(project.IsLoaded)
			{
				var articleId = json.GetInt32("articleID");
				// A missing cssClass counts as empty, and the stored value is compared with null
				// treated as empty, so Store runs only on a real change. For example, a stored
				// null and an incoming "" are treated as equal and not stored.
				var paraColumCssClass = json.GetString("cssClass") ?? string.Empty;

				var article = project.ArticleManager.GetArticleByID(articleId);
				var paraColumn = article?.ParagraphColumn;
				if(paraColumn != null)
				{
					if((paraColumn.CssClass ?? string.Empty) != paraColumCssClass)
					{
						paraColumn.CssClass = paraColumCssClass;
						paraColumn.Store();
					}
				}
			}
		}

		/// <summary>
		/// Logic to handle the inlineCss setter from preview
		/// </summary>
		private static void handleSetParagraphColumnInlineCss(JObject json)
		{
			var project = MainHost.Instance.Project;
			if(project.IsLoaded)
			{
				var articleId = json.GetInt32("articleID");
				var paraColumInlineCss = json.GetString("inlineCss") ?? string.Empty;

				var article = project.ArticleManager.GetArticleByID(articleId);
				var paraColumn = article?.ParagraphColumn;
				if(paraColumn != null)
				{
					// Uses the same normalised comparison as the CSS class setter, so an unchanged
					// value is not stored again.
					if((paraColumn.InlineCss ?? string.Empty) != paraColumInlineCss)
					{
						paraColumn.InlineCss = paraColumInlineCss;
						paraColumn.Store();
					}
				}
			}
		}

		/// <summary>
		/// Logic to handle the inlineCss setter from preview
		/// </summary>
		private static void handleSetArticleInlineCss(JObject json)
		{
			var project = MainHost.Instance.Project;
			if(project.IsLoaded)
			{
				var articleId = json.GetInt32("articleID");
				var articleInlineCss = json.GetString("inlineCss") ?? string.Empty;

				var article = project.ArticleManager.GetArticleByID(articleId);
				if(article != null)
				{
					// Uses the same null-as-empty comparison, so the article is stored only when
					// its inline CSS actually changes.
					if((article.InlineCss ?? string.Empty) != articleInlineCss)
					{
						article.InlineCss = articleInlineCss;
						article.Store();
					}
				}
			}
		}

		#endregion
		#region Move up and down

		/// <summary>
		/// Encapsulates the actual reordering
		/// </summary>
		private bool handleChangeArticleOrder(JObject json)
		{
			// Maps the script's move result onto ArticlesReorderInformation. The start keys
			// describe where the moved article came from and the update keys describe where it
			// ended up, each with the full list of article IDs in that area. Answers false when no
			// project is loaded, otherwise whatever the controller reports.
			var project = MainHost.Instance.Project;
			if(project.IsLoaded)
			{
				var controller = new PreviewArticleChangeOrderController(_owner);

				return controller.ReorderArticles(new ArticlesReorderInformation
				{
					StartAreaName = json.GetString("startAreaName"),
					StartArticleIDs = json.GetInt32Array("startArticleIDs"),
					StartParagraphColumnID = json.GetInt32("startColumnID"),
					StartParagraphID = json.GetInt32("startParagraphID"),
					DestinationAreaName = json.GetString("updateAreaName"),
					DestinationArticleIDs = json.GetInt32Array("updateArticleIDs"),
					DestinationParagraphColumnID = json.GetInt32("updateColumnID"),
					DestinationParagraphID = json.GetInt32("updateParagraphID"),
					MovedArticleID = json.GetInt32("itemArticleID"),
				});
			}
			return false;
		}

		#endregion

		#region Build

		private void handleRebuildCurrentPage(JObject json)
		{
			// The command is not run now but queued on the idle processor, so the script call
			// returns at once. The payload is read only when the queued action runs.
			// forceHardPreviewReload switches from a local-server preview build to a shippable
			// build that includes resources.
			UICommand command = AppCommandTypes.BuildWebsiteCurrentPage;

			MainHost.Instance.IdleQueueProcessor.Add("AppCommandTypes.BuildWebsiteCurrentPage", () =>
			{
				var forceHard = json.GetBool("forceHardPreviewReload");
				var args = forceHard
					? new UICommandArgs()
						.SetValue("outputFlavor", OutputFlavor.CalculateShippable)
						.SetValue("withResources", true)
						.SetValue("forceHardPreviewReload", true)
					: new UICommandArgs().SetValue("outputFlavor", OutputFlavor.PreviewLocalServer);

				UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(command, args);
				// Runs inside the same queued action, after the command call has returned.
				_owner.PerformUpdateUI(null);
			});
		}

		private Task<string> handleRebuildCurrentPageOutputIfNeededAsync()
		{
			// Uses the selected tree page, or 0 when none is selected, and waits on the calling
			// thread rather than on the thread pool.
			var pageId = _owner.Context.PagesAndPreview.TreeCurrentPageId ?? 0;
			return doRebuildCurrentPageOutputIfNeeded(pageId, false);
		}

		/// <summary>
		/// Public entry for callers that name a page directly; the generation runs on the thread
		/// pool.
		/// </summary>
		public static Task<string> RebuildPageOutputIfNeededAsync(int pageId)
		{
			return doRebuildCurrentPageOutputIfNeeded(pageId, true);
		}

		/// <summary>
		/// Answers JSON with Success and Message. An unknown page gives failure, and output that is
		/// already Prepared gives success at once. Otherwise the result comes from GeneratePage's
		/// completion callback. That callback may run after GeneratePage returns, so it passes its
		/// result back through captured locals and signals isFinished.
		/// </summary>
		private static async Task<string> doRebuildCurrentPageOutputIfNeeded(int pageId, bool viaThreadPool)
		{
			var currentPageId = pageId;
			var page = Project.PageManager.GetPageByID(currentPageId);
			if(page == null)
				return JsonConvert.SerializeObject(new { Success = false, Message = $"Seite mit ID {currentPageId} nicht gefunden." });

			if(page.OutputBuildState == PageBuildState.Prepared)
				return JsonConvert.SerializeObject(new { Success = true, Message = "Seite war bereits erstellt." });

			string message = null;
			var success = false;
			var isFinished = new ManualResetEventSlim();

			var method = new Action(() =>
			{
				BuildPublishCentralImplementation.GeneratePage(page, new StoreInformation(OutputFlavor.RunTimePerRequest), true, () =>
				{
					new BuildPublishAlertController().CheckShowAlert(BuildPublishAlertKind.BeforeGeneratePage);
				}, info =>
				{
					// Message is the error text, or the success text when there is no error or its
					// message is empty. Success is true whenever the error is null, so a null info
					// also counts as success.
					message = (info?.Error?.Message).IfNullOrEmpty($"Seite mit ID {currentPageId} erfolgreich erstellt.");
					success = info?.Error == null;

					// Eigenartig aussehender Code, aber nicht ganz
					isFinished.Set();
				});
			});

			// The thread-pool path polls every half second and gives up after about ten seconds;
			// the direct path waits up to five seconds. If the wait runs out, the locals keep
			// their initial values, which gives Success false and a null Message.
			if(viaThreadPool)
				await Task.Run(() =>
				{
					method();

					// Durch die Verwendung von Threadpool ist die erste Anfrage nach dem Generieren aber so schnell, dass der Thread
					// eventuell noch nicht fertig ist.
					var start = DateTime.Now;
					// For example, if the callback signals after 1.2 seconds, the loop checks at
					// about 0.5, 1.0 and 1.5 seconds and exits after the third check.
					while(!isFinished.IsSignaled())
					{
						Thread.Sleep(500);
						Thread.Sleep(0);

						if(DateTime.Now.Subtract(start).TotalMilliseconds > 10 * 1000) // Abbruch nach 10 Sekunden
							break;
					}
				});
			else
			{
				method();
				// Skips the wait when the callback already ran during GeneratePage.
				if(!isFinished.IsSignaled())
					isFinished.SafeWaitOne(5 * 1000);
			}

			return JsonConvert.SerializeObject(new { Success = success, Message = message });
		}

		#endregion

		#endregion

		#region External handling

		/// <summary>
		/// Null for an empty name or when no project is loaded; otherwise the stored attribute,
		/// with an empty string passed as the default.
		/// </summary>
		private static string handleGetGlobalAttribute(string name)
		{
			if(!string.IsNullOrEmpty(name) && MainHost.Instance.Project.IsLoaded)
			{
				return MainHost.Instance.Project.AttributeManager.GetGlobalAttribute(name, "");
			}
			return null;
		}

		/// <summary>
		/// Reads the clipboard on the UI thread and blocks until that finishes. Returns the first
		/// element's ID only when the clipboard holds articles that are not from the recycler and
		/// belong to the same project; every other clipboard state gives null. Without an
		/// application context the lambda never runs and an empty string is returned.
		/// </summary>
		private static string handleGetClipboardArticleID()
		{
			var result = string.Empty;
			var app = MainHost.Instance.ApplicationContext;
			app?.MainForm.InvokeOnUiThread(InvokeMode.Blocking, () =>
			{
				var clipObj = ProducerClipboard.GetArticlesFromClipboard();
				if(clipObj != null && clipObj.HasElements() && !clipObj.IsFromRecycler)
				{
					result = ProducerClipboardIpcController.IsSameProject(clipObj) ? clipObj.FirstElementID().ToString() : null;
				}
				else
				{
					result = null;
				}
			});

			return result;
		}

		/// <summary>
		/// Appends a timestamped line to a file in the temp folder. Only the last segment of the
		/// path produced by the project is kept, so "sub/debug.txt" ends up as debug.txt directly
		/// in the temp directory. Nothing is written when no project is loaded.
		/// </summary>
		private static void handleLog(JObject json)
		{
			if(MainHost.Instance.Project.IsLoaded)
			{
				var text = json.GetString("text");
				var filename = json.GetString("file");

				filename = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetFileName(MainHost.Instance.Project.CompletePaths(filename)));
				// Appends when the file already exists and creates it otherwise; the writer is
				// disposed when the method ends.
				using var sw = System.IO.File.Exists(filename) ? System.IO.File.AppendText(filename) : System.IO.File.CreateText(filename);
				sw.WriteLine($"[{DateTime.Now}] {text}");
			}
		}

		#region Pseudo Cookies

		/// <summary>
		/// Reads the per-user dynamic settings. A stored value that is not a string yields null.
		/// </summary>
		private static string handleGetPseudoCookie(string name)
		{
			if(!string.IsNullOrEmpty(name) && MainHost.Instance.Project.IsLoaded)
			{
				return MainHost.Instance.Project.SettingsDynamicUser[name] as string;
			}
			return null;
		}

		#endregion

		#region Pages

		/// <summary>
		/// pageId arrives as an object ID string, not the numeric ID, and is resolved lazily. An
		/// unknown ID gives an empty name.
		/// </summary>
		private static string handleGetPageNameForPage(JObject json)
		{
			if(MainHost.Instance.Project.IsLoaded)
			{
				var idAsStr = json.GetString("pageId");

				var page = MainHost.Instance.Project.PageManager.GetPageByObjectIDLazy(idAsStr);
				return page?.Name ?? string.Empty;
			}
			return string.Empty;
		}

		/// <summary>
		/// An unknown object ID becomes page ID 0 before the URL is generated, and a null URL is
		/// answered as an empty string.
		/// </summary>
		private static string handleGetPageInternalPreviewUrlForPage(JObject json)
		{
			if(MainHost.Instance.Project.IsLoaded)
			{
				var idAsStr = json.GetString("pageId");

				var page = MainHost.Instance.Project.PageManager.GetPageByObjectIDLazy(idAsStr);
				return PreviewUrlGenerator.MakeFullPreviewUrlHighLevel(page?.ID ?? 0) ?? string.Empty;
			}
			return string.Empty;
		}

		#endregion

		#region Valid string

		/// <summary>
		/// A null from the helper becomes an empty string, so the script always receives a string.
		/// </summary>
		private static string handleMakeValidFileName(string key)
		{
			return ProducerStringHelper.MakeValidFileName(key) ?? string.Empty;
		}

		#endregion

		#region Assets

		/// <summary>
		/// The raw payload string is passed straight through as the command key.
		/// </summary>
		private static void handleOpenOnlineCommand(string key)
		{
			MainHost.Instance.ExecuteOnlineCommand(key);
		}

		/// <summary>
		/// The path from the root is resolved back to an image. A missing image and an unloaded
		/// project both give an empty string.
		/// </summary>
		private static string handleGetImageOidForPath(JObject json)
		{
			if(MainHost.Instance.Project.IsLoaded)
			{
				var path = json.GetString("pathFromRoot");
				var image = new ImageReverseCalculationHelper(Project).GetImageOidFromPath(path);
				if(image != null)
					return image.ObjectID;
				return string.Empty;
			}
			return string.Empty;
		}

		#endregion

		#region Global Attribute

		/// <summary>
		/// Writes the name and value the payload carries with no checks here. Does nothing when no
		/// project is loaded.
		/// </summary>
		private static void handleSetGlobalAttribute(JObject json)
		{
			if(MainHost.Instance.Project.IsLoaded)
			{
				var name = json.GetString("name");
				var value = json.GetString("value");

				MainHost.Instance.Project.AttributeManager.SetGlobalAttribute(name, value);
			}
		}

		#endregion
		#region Pseudo Cookiese

		/// <summary>
		/// Counterpart to getPseudoCookie, except that here the name comes from the JSON while the
		/// getter takes the raw payload as the name. Values are stored as strings, which is what
		/// the getter's string cast expects.
		/// </summary>
		private static void handleSetPseudoCookie(JObject json)
		{
			if(MainHost.Instance.Project.IsLoaded)
			{
				var name = json.GetString("name");
				var value = json.GetString("value");

				MainHost.Instance.Project.SettingsDynamicUser[name] = value;
			}
		}

		#endregion

		#endregion
	}
}
