/*
 * Lets script in the embedded preview browser call into the desktop app through one COM-visible
 * entry point, DispatchScriptCall, which takes a function name plus a string argument (usually a
 * JSON object) and returns a string or null. The name is matched first against this class's own
 * handlers, then offered in turn to the time-planning, on-page-editing and caching communicators,
 * and any name nobody accepts raises an exception. Handlers read and write the project currently
 * held by MainHost.Instance, so most of them first check that it is loaded. Results follow a few
 * shapes: "1"/"0" for booleans, serialized JSON objects, plain text, or null when there is nothing
 * to return. Clipboard checks run on the UI thread, and the canUI edit checks cache their answers
 * in the project's memory cache.
 */
using Microsoft.Web.WebView2.WinForms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.LicensingV16.License;
using NorvoFen.Main.App;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.BuildPublish.Central;
using NorvoFen.Main.BuildPublish.StatusIndicator;
using NorvoFen.Main.Clipboard;
using NorvoFen.Main.Clipboard.Ipc;
using NorvoFen.Main.Clipboard.Models;
using NorvoFen.Main.CommandRouting;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.ContentOperations.Article.Edit;
using NorvoFen.Main.ContentOperations.Article.MoveUpDown;
using NorvoFen.Main.Main.ContentOperations.Article.Paste;
using NorvoFen.Main.Main.ContentOperations.Container.Edit;
using NorvoFen.Main.Main.ContentOperations.Paragraph.Edit;
using NorvoFen.Main.Main.ContentOperations.ParagraphColumn.Edit;
using NorvoFen.Main.Main.MainWindow.Core;
using NorvoFen.Main.Main.RightPreviewing.InternalPreviewControlCefSharp.UrlHandling;
using NorvoFen.Main.Main.RightPreviewing.InternalPreviewControlScriptCommunication;
using NorvoFen.Main.Main.RightPreviewing.InternalPreviewControlScriptCommunication.Caching;
using NorvoFen.Main.Main.RightPreviewing.InternalPreviewControlScriptCommunication.OnPageEditing;
using NorvoFen.Main.Main.RightPreviewing.InternalPreviewControlScriptCommunication.TimePlanning;
using NorvoFen.Main.Main.RightPreviewing.Operations.Article;
using PreviewArticleChangeOrderController = NorvoFen.Main.Preview.UI.Operations.Article.PreviewArticleChangeOrderController;
using NorvoFen.Main.Updating.Cumulated;
using NorvoFen.RuntimeBase.Caching;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBase.Sys.Json;
using NorvoFen.RuntimeBase.ThreadPooling;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.HtmlForm;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using ZetaShortPaths;

namespace NorvoFen.Main.Main.RightPreviewing.InternalPreviewControlScriptCommunication
{
	/// <summary>
	/// AutoDual makes COM generate a dual class interface exposing the public members, which is how
	/// the browser host's script reaches DispatchScriptCall by name.
	/// </summary>
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class PreviewGetSetScriptCommunicator
	{
		/// <summary>
		/// Used by the reorder controller and to refresh command state after a page rebuild.
		/// </summary>
		private readonly IUpdateUI updateUIProvider;
		/// <summary>
		/// Only used to pick the owner form for the on-page editing communicator, and only when it
		/// is a MainShellForm.
		/// </summary>
		private readonly IWin32Window win32Owner;
		/// <summary>
		/// Handed to each on-page editing communicator created during dispatch.
		/// </summary>
		private readonly WebView2 browser;

		public PreviewGetSetScriptCommunicator(IUpdateUI owner, IWin32Window win32Owner, WebView2 browser)
		{
			this.updateUIProvider = owner;
			this.win32Owner = win32Owner;
			this.browser = browser;
		}

		/// <summary>
		/// Read through MainHost on every access, so handlers always see the project loaded at call
		/// time, not one captured at construction.
		/// </summary>
		private static WebProject Project => MainHost.Instance.Project;

		/// <summary>
		/// Null when the host or its application context is missing; the cast throws if the main
		/// form is not a MainForm.
		/// </summary>
		private static MainForm? RealMainForm => (MainForm?)(Form?)MainHost.Instance?.ApplicationContext?.MainForm;

		[System.Runtime.InteropServices.ComVisible(true)]
		public string? DispatchScriptCall(string function, string key)
		{
			#region Core functions
			// Every case returns, so a matched name never reaches the later switches or
			// communicators.
			switch (function)
			{
				case "canUI":
					return makeBoolString(handleCanUI(key));
				case "getSkinName":
					return handleGetSkinName();
				case "isControlKeyPressed":
					return makeBoolString(handleIsControlKeyPressed());
				case "getCurrentPageId":
					return handleGetCurrentPageId();
				case "getCurrentPageProperties":
					return handleGetCurrentPageProperties();
				case "log":
					handleLog(key);
					return null;
				case "getClipboardArticleId":
					return handleGetClipboardArticleID();
				case "changeLayoutUI":
					handleChangeLayoutUI();
					return null;
				case "resetLayoutUI":
					handleResetLayoutUI();
					return null;
				case "getMainWindowLeftTabIndex":
					{
						int i = 0;

						return i.ToString();
					}
				case "getState":
					return handleGetState(key);
				case "domReady":
					handleDomReady();
					return null;
				case "markPageAsDirty":
					handleMarkPageAsDirty(key);
					return null;
				case "getArticleInlineCss":
					return handleGetArticleInlineCss(key);
				case "setArticleInlineCss":
					handleSetArticleInlineCss(key);
					return null;
				case "getParagraphColumnCssClass":
					return handleGetParagraphColumnCssClass(key);
				case "setParagraphColumnCssClass":
					handleSetParagraphColumnCssClass(key);
					return null;
				case "getParagraphColumnInlineCss":
					return handleGetParagraphColumnInlineCss(key);
				case "setParagraphColumnInlineCss":
					handleSetParagraphColumnInlineCss(key);
					return null;
				case "getHtmlFormFieldData":
					return handleGetHtmlFormFieldData(key);
				case "setHtmlFormFieldData":
					handleSetHtmlFormFieldData(key);
					return null;
				case "displayLocusEffectAt":
					handleDisplayLocusEffectAt(key);
					return null;
				case "getPseudoCookie":
					return handleGetPseudoCookie(key);
				case "setPseudoCookie":
					handleSetPseudoCookie(key);
					return null;
			}
			#endregion Core functions

			#region C# only functions
			// Reached only when the first switch did not match, so a name listed in both would
			// always be taken by the first.
			switch (function)
			{
				case "openExternalBrowser":
					handleOpenExternalBrowser(key);
					return null;
				case "openExternalPreview":
					handleOpenExternalPreview();
					return null;
				case "rebuildCurrentPage":
					handleRebuildCurrentPage();
					return null;
				case "getPageNameForPage":
					return handleGetPageNameForPage(key);
				case "getPageInternalPreviewUrlForPage":
					return handleGetPageInternalPreviewUrlForPage(key);
				case "rebuildCurrentPageOutputIfNeeded":
					return handleRebuildCurrentPageOutputIfNeeded();
				case "makeValidFileName":
					return handleMakeValidFileName(key);
				case "openOnlineCommand":
					handleOpenOnlineCommand(key);
					return null;
				case "getImageOidForPath":
					return handleGetImageOidForPath(key);
				case "setGlobalAttribute":
					handleSetGlobalAttribute(key);
					return null;
				case "getGlobalAttribute":
					return handleGetGlobalAttribute(key);
				case "changeArticleOrder":
					return makeBoolString(handleChangeArticleOrder(key));
			}
			#endregion C# only functions

			#region Three axes functions
			// A fresh communicator is built for each call; each returns true when it owns the
			// name, and the order here decides which one wins if names overlap.
			if (new TimePlanningScriptCommunicator().DispatchScriptCall(function, key, out string? result2))
			{
				return result2;
			}

			// The owner falls back to the application's main form when win32Owner is not a
			// MainShellForm.
			if (new OnPageEditingScriptCommunicator(win32Owner as NorvoFen.Main.Shell.MainWindow.MainShellForm ?? MainHost.Instance?.ApplicationContext?.MainForm, browser).DispatchScriptCall(function, key, out string? result))
			{
				return result;
			}

			if (new CachingScriptCommunicator().DispatchScriptCall(function, key, out string? result3))
			{
				return result3;
			}
			#endregion Three axes functions

			// Reached only when neither switch nor any of the three communicators accepted the
			// name.
			throw new UnhandledHostApiCallException(function);
		}

		/// <summary>
		/// Script receives booleans as strings, e.g. true becomes "1".
		/// </summary>
		private static string makeBoolString(bool b) => b ? "1" : "0";

		/// <summary>
		/// Null when no skin is active.
		/// </summary>
		private static string? handleGetSkinName()
		{
			string? ret = ProducerSkinManager.Instance.CurrentSkin?.InternalNameShort;
			return ret;
		}

		/// <summary>
		/// Null when there is no main form; a selected page 42 yields "42".
		/// </summary>
		private static string? handleGetCurrentPageId()
		{
			int? pageId = RealMainForm?.PageTreeControl.TreeView.SelectedPageID;

			return pageId == null ? null : pageId.ToString();
		}

		/// <summary>
		/// Uses page 0 when there is no main form, and getPageProperties answers with the failure
		/// object whenever the lookup finds no page.
		/// </summary>
		private static string handleGetCurrentPageProperties()
		{
			int pageId = RealMainForm?.PageTreeControl.TreeView.SelectedPageID ?? 0;
			return getPageProperties(pageId);
		}

		/// <summary>
		/// Returns {"success":false} when the page is missing, otherwise
		/// {"success":true,"result":{...}} with the page fields below.
		/// </summary>
		private static string getPageProperties(int pageId)
		{
			WebPage? page = Project.PageManager.GetPageByID(pageId);
			if (page == null)
				return JsonConvert.SerializeObject(new { success = false });

			// Only the path output is used, as the page's url; the other output is discarded.
			BuildPublishCentral.MakePageExternalBrowserPreviewUrl(out string? t2, out string? curPath, page);

			// lastModified uses the round-trip "O" format with the invariant culture, so script
			// gets an ISO 8601 timestamp, or null when the page has no modify date.
			var obj = new
			{
				id = page.ID,
				pageName = page.Name,
				pageTitle = page.Title,
				pageTitleOrName = page.TitleOrName,
				description = page.Description,
				keywords = page.SeoKeywords,
				url = curPath,
				pathToRoot = new WebPageController(Project).GetPathToRoot(page),
				lastModified = page.ModifyDate?.ToString("O", System.Globalization.CultureInfo.InvariantCulture),
				isVisible = page.IsVisible,
				isActive = page.IsActive,
			};

			var ret = new { success = true, result = obj };
			string jsonStr = JsonConvert.SerializeObject(ret);

			return jsonStr;
		}

		/// <summary>
		/// Expects {"cmd":"active","itemArticleID":n}; answers "1" only when that article exists
		/// and is active, and an empty string when no non-empty project is loaded.
		/// </summary>
		private static string? handleGetState(string key)
		{
			WebProject project = MainHost.Instance.Project;
			if (project != null && project.IsLoaded == true && project.IsEmpty == false)
			{
				JObject input = JObject.Parse(key);
				string cmd = input.GetString("cmd");
				int itemArticleID = input.GetInt32("itemArticleID");

				if (cmd == "active")
				{
					bool isActive = project.ArticleManager.GetArticleByID(itemArticleID)?.IsActive == true;
					return makeBoolString(isActive);
				}
				else
				{
					// Any cmd other than "active" is rejected by throwing instead of returning a
					// value.
					throw new ZpMainException("Unknown command „" + cmd + "“ to check during 'get' JSON call.");
				}
			}
			else
			{
				return string.Empty;
			}
		}

		private static bool handleIsControlKeyPressed() => Control.ModifierKeys.HasFlag(Keys.Control);

		/// <summary>
		/// Expects JSON with cmd, itemArticleID and itemPageID; returns false without parsing when
		/// no non-empty project is loaded.
		/// </summary>
		private static bool handleCanUI(string? checkKey)
		{
			WebProject project = MainHost.Instance.Project;
			if (project != null && project.IsLoaded == true && project.IsEmpty == false)
			{
				JObject input = JObject.Parse(checkKey);
				string command = input.GetString("cmd");
				int itemArticleID = input.GetInt32("itemArticleID");
				int itemPageID = input.GetInt32("itemPageID");

				// Article IDs of zero or below count as "no article", which disables cut, copy and
				// delete.
				bool hasItemArticleId = itemArticleID > 0;

				switch (command)
				{
					case "cut":
					case "copy":
						return hasItemArticleId;
					// Paste is possible when any supported element kind, an image or text is on
					// the clipboard; r is set inside the UI-thread delegate and read afterwards,
					// so the answer depends on that delegate having run by then.
					case "paste":
						{
							var r = false;
							MainApplicationContext? c = MainHost.Instance.ApplicationContext;
							if (c == null)
							{ // This can happen while app is shutting down.
								return r;
							}

							FormHelper.InvokeOnUiThread(c.MainForm, () =>
							{
								r =
									ProducerClipboard.IsArticleOnClipboard ||
									ProducerClipboard.IsParagraphOnClipboard ||
									ProducerClipboard.IsParagraphColumnOnClipboard ||
									ProducerClipboard.IsContainerOnClipboard ||
									ArticlePasteImageController.CanPasteImageFromClipboard ||
									ArticlePasteTextController.CanPasteTextFromClipboard;
							}
							);
							return r;
						}
					// Same check as paste but without the image and text cases, so only element
					// kinds count.
					case "paste-as-symlink":
						{
							var r = false;
							MainApplicationContext? c = MainHost.Instance.ApplicationContext;
							if (c == null)
							{ // This can happen while app is shutting down.
								return r;
							}

							FormHelper.InvokeOnUiThread(c.MainForm, () =>
							{ // Sadly without test of clipboard containing a real image in memory.
								r =
									ProducerClipboard.IsArticleOnClipboard ||
									ProducerClipboard.IsParagraphOnClipboard ||
									ProducerClipboard.IsParagraphColumnOnClipboard ||
									ProducerClipboard.IsContainerOnClipboard;
							}
							);
							return r;
						}
					case "delete":
						return hasItemArticleId;
					// Cached per command, article ID and page ID; a positive article ID decides
					// via the article's page, otherwise a positive page ID decides via that page,
					// and with neither the answer is false. Example: itemArticleID 0, itemPageID 7
					// checks whether page 7 has an ArticleStyle.
					case "edit-page-values":
						{
							string editPageValuesKey = MemCacheHelper.MakeKey(nameof(handleCanUI), command, itemArticleID, itemPageID);
							// With no caching environment the lookup yields null, so the value is
							// computed on every call and nothing is stored.
							object? cachedEditPageValues = project.Context.CachingEnvironment?.MemCacheManager.GetData(editPageValuesKey);
							if (cachedEditPageValues is bool)
							{
								return (bool)cachedEditPageValues;
							}

							bool? canEditPage =
								itemArticleID > 0 ?
								project.ArticleManager.GetArticleByID(itemArticleID)?.Page?.ArticleStyle != null :
								itemPageID > 0 ?
								project.PageManager.GetPageByID(itemPageID)?.ArticleStyle != null :
								false;
							project.Context.CachingEnvironment?.MemCacheManager.SetData(editPageValuesKey, canEditPage);
							return canEditPage ?? false;
						}
					// The cache key omits the page ID, so the answer is shared for all calls about
					// the same article; a non-positive ID passes null to the edit check.
					case "edit-article":
						{
							string editArticleKey = MemCacheHelper.MakeKey(nameof(handleCanUI), command, itemArticleID);
							object? cachedEditArticle = project.Context.CachingEnvironment?.MemCacheManager.GetData(editArticleKey);
							if (cachedEditArticle is bool)
							{
								return (bool)cachedEditArticle;
							}

							bool result = ArticleEditController.CanEditArticle(hasItemArticleId ? project.ArticleManager.GetArticleByID(itemArticleID) : null, true);
							project.Context.CachingEnvironment?.MemCacheManager.SetData(editArticleKey, result);
							return result;
						}
					// Checks the container of the given article; null is passed when the ID is not
					// positive or the article has no container.
					case "edit-container":
						{
							string editContainerKey = MemCacheHelper.MakeKey(nameof(handleCanUI), command, itemArticleID);
							object? cachedEditContainer = project.Context.CachingEnvironment?.MemCacheManager.GetData(editContainerKey);
							if (cachedEditContainer is bool)
							{
								return (bool)cachedEditContainer;
							}

							bool result = ContainerEditController.CanEditContainer(hasItemArticleId ? project.ArticleManager.GetArticleByID(itemArticleID)?.Container : null, true);
							project.Context.CachingEnvironment?.MemCacheManager.SetData(editContainerKey, result);
							return result;
						}
					// Same pattern as the container check, applied to the article's paragraph.
					case "edit-paragraph":
						{
							string editParagraphKey = MemCacheHelper.MakeKey(nameof(handleCanUI), command, itemArticleID);
							object? cachedEditParagraph = project.Context.CachingEnvironment?.MemCacheManager.GetData(editParagraphKey);
							if (cachedEditParagraph is bool)
							{
								return (bool)cachedEditParagraph;
							}

							bool result = ParagraphEditController.CanEditParagraph(hasItemArticleId ? project.ArticleManager.GetArticleByID(itemArticleID)?.Paragraph : null, true);
							project.Context.CachingEnvironment?.MemCacheManager.SetData(editParagraphKey, result);
							return result;
						}
					// Same pattern again, applied to the article's paragraph column.
					case "edit-paragraph-column":
						{
							string editParagraphColumnKey = MemCacheHelper.MakeKey(nameof(handleCanUI), command, itemArticleID);
							object? cachedEditParagraphColumn = project.Context.CachingEnvironment?.MemCacheManager.GetData(editParagraphColumnKey);
							if (cachedEditParagraphColumn is bool)
							{
								return (bool)cachedEditParagraphColumn;
							}

							bool result = ParagraphColumnEditController.CanEditParagraphColumn(hasItemArticleId ? project.ArticleManager.GetArticleByID(itemArticleID)?.ParagraphColumn : null, true);
							project.Context.CachingEnvironment?.MemCacheManager.SetData(editParagraphColumnKey, result);
							return result;
						}
					// Unknown commands throw rather than answer false, so script sees an error for
					// names it misspelled.
					default: throw new ZpMainException("Unknown command „" + command + "“ to check during 'canUI' JSON call.");
				}
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Returns null when no project is loaded and an empty string when the article or its
		/// paragraph column is missing, so script can tell the two apart.
		/// </summary>
		private static string? handleGetParagraphColumnCssClass(string? key)
		{
			WebProject project = MainHost.Instance.Project;
			if (project.IsLoaded == true)
			{
				JObject input = JObject.Parse(key);
				int articleID = input.GetInt32("articleID");

				string? cssClass = project.ArticleManager.GetArticleByID(articleID)?.ParagraphColumn?.CssClass ?? string.Empty;
				return cssClass;
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Looks up the form element whose ID matches the 64-bit fieldID among the models stored in
		/// the article's values; a missing article or field yields an empty string.
		/// </summary>
		private static string? handleGetHtmlFormFieldData(string? key)
		{
			WebProject project = MainHost.Instance.Project;
			if (project.IsLoaded == true)
			{
				JObject input = JObject.Parse(key);
				int articleID = input.GetInt32("articleID");
				long fieldID = input.GetInt64("fieldID");

				WebArticle? article = project.ArticleManager.GetArticleByID(articleID);

				HtmlFormElementModel[]? models = article == null ? null : HtmlFormController.GetModelsFromArticle(article.Values);
				HtmlFormElementModel? model = models?.FirstOrDefault(m => m.ID == fieldID);
				string? data = model?.Data ?? string.Empty;
				return data;
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Empty string when the article is missing or has no inline CSS; null only when no project
		/// is loaded.
		/// </summary>
		private static string? handleGetArticleInlineCss(string? key)
		{
			WebProject project = MainHost.Instance.Project;
			if (project.IsLoaded == true)
			{
				JObject input = JObject.Parse(key);
				int articleID = input.GetInt32("articleID");

				string? inlineCss = project.ArticleManager.GetArticleByID(articleID)?.InlineCss ?? string.Empty;
				return inlineCss;
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Like the article variant, but reads the inline CSS of the article's paragraph column.
		/// </summary>
		private static string? handleGetParagraphColumnInlineCss(string? key)
		{
			WebProject project = MainHost.Instance.Project;
			if (project.IsLoaded == true)
			{
				JObject input = JObject.Parse(key);
				int articleID = input.GetInt32("articleID");

				string? inlineCss = project.ArticleManager.GetArticleByID(articleID)?.ParagraphColumn?.InlineCss ?? string.Empty;
				return inlineCss;
			}
			else
			{
				return null;
			}
		}

		private static void handleChangeLayoutUI()
		{
			bool loaded = MainHost.Instance.Project.IsLoaded;
		}

		private static void handleResetLayoutUI()
		{
			bool loaded = MainHost.Instance.Project.IsLoaded;
		}

		/// <summary>
		/// Marks a page unbuilt so it is regenerated later; a positive articleID takes precedence
		/// and uses that article's page, otherwise a positive pageID is used, and having neither
		/// throws. Calls while no project is loaded are ignored.
		/// </summary>
		private static void handleMarkPageAsDirty(string? key)
		{
			WebProject project = MainHost.Instance.Project;
			if (project.IsLoaded == true)
			{
				JObject input = JObject.Parse(key);
				int articleID = input.GetInt32("articleID");
				if (articleID > 0)
				{
					WebPage? page = project.ArticleManager.GetArticleByID(articleID)?.Page;
					if (page == null)
						throw new ZpMainException($"Seite für Artikel mit ID {articleID} wurde nicht gefunden.");

					project.PageManager.StorePageBuildState(page, PageBuildState.Unbuilt, StoreInformation.All);
					return;
				}

				int pageID = input.GetInt32("pageID");
				if (pageID > 0)
				{
					WebPage? page = project.PageManager.GetPageByID(pageID);
					if (page != null)
					{
						project.PageManager.StorePageBuildState(page, PageBuildState.Unbuilt, StoreInformation.All);
						return;
					}
					else
					{
						throw new ZpMainException($"Seite mit ID {pageID} wurde nicht gefunden.");
					}
				}
				else
				{
					throw new ZpMainException("Weder Artikel-ID noch Seiten-ID angegeben.");
				}
			}
			else
			{
				return;
			}
		}

		/// <summary>
		/// Each step is null-conditional, so without a main form, preview control or actions
		/// controller the call does nothing.
		/// </summary>
		private void handleDomReady() => ((MainForm?)(Form?)MainHost.Instance?.ApplicationContext?.MainForm)?.AreaTabControl.PreviewControl?.ActionsController?.NotifyDomReady();

		/// <summary>
		/// Only absolute http or https URLs reach ShellExecute; relative paths or other schemes
		/// such as file or mailto are dropped without error.
		/// </summary>
		private void handleOpenExternalBrowser(string key)
		{
			JObject input = JObject.Parse(key);
			string url = input.GetString("url");
			if (!Uri.TryCreate(url, UriKind.Absolute, out var uri) ||
				(uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps))
				return;

			MainHost.Instance?.ShellExecute(url);
		}

		/// <summary>
		/// Runs the local-preview command only when command routing reports it enabled, so a
		/// disabled command is a silent no-op.
		/// </summary>
		private void handleOpenExternalPreview()
		{
			if (UICommandRoutingEngine.Current.IsCommandEnabled(AppCommandTypes.ShowWebsiteLocalPreview))
			{
				UICommandRoutingEngine.Current.ExecuteCommand(AppCommandTypes.ShowWebsiteLocalPreview);
			}
		}

		private void handleDisplayLocusEffectAt(string key)
		{
		}

		/// <summary>
		/// The logger wraps the whole method through the using declaration, logging its start and
		/// end.
		/// </summary>
		private static void handleSetHtmlFormFieldData(string? key)
		{
			using StartEndLogger logger = new("CEF/JS interop", nameof(handleSetHtmlFormFieldData));

			WebProject project = MainHost.Instance.Project;
			if (project.IsLoaded == true)
			{
				JObject input = JObject.Parse(key);
				int articleID = input.GetInt32("articleID");
				long fieldID = input.GetInt64("fieldID");
				string data = input.GetString("data");

				WebArticle? article = project.ArticleManager.GetArticleByID(articleID);

				HtmlFormElementModel[]? models = article == null ? null : HtmlFormController.GetModelsFromArticle(article.Values);
				HtmlFormElementModel? model = models?.FirstOrDefault(m => m.ID == fieldID);
				// A non-null model implies the article was found, which is what the null-forgiving
				// operators rely on; the whole model array is written back before the article is
				// stored.
				if (model != null)
				{
					model.Data = data;
					HtmlFormController.PutModelsToArticle(article!.Values, models!);
					article.Store();
				}
			}
		}

		/// <summary>
		/// Null stored CSS is compared as an empty string, so storing null and receiving "" does
		/// not trigger a write; Store runs only on a real change.
		/// </summary>
		private static void handleSetParagraphColumnCssClass(string? key)
		{
			WebProject project = MainHost.Instance.Project;
			if (project.IsLoaded == true)
			{
				JObject input = JObject.Parse(key);
				int articleID = input.GetInt32("articleID");
				string cssClass = input.GetString("cssClass") ?? string.Empty;

				WebParagraphColumn? paragraphColumn = project.ArticleManager.GetArticleByID(articleID)?.ParagraphColumn;
				if (paragraphColumn != null)
				{
					if ((paragraphColumn.CssClass ?? string.Empty) != cssClass)
					{
						paragraphColumn.CssClass = cssClass;
						paragraphColumn.Store();
					}
				}
			}
		}

		/// <summary>
		/// Same change-only write as the CSS class handler, applied to the column's inline CSS.
		/// </summary>
		private static void handleSetParagraphColumnInlineCss(string? key)
		{
			WebProject project = MainHost.Instance.Project;
			if (project.IsLoaded == true)
			{
				JObject input = JObject.Parse(key);
				int articleID = input.GetInt32("articleID");
				string inlineCss = input.GetString("inlineCss") ?? string.Empty;

				WebParagraphColumn? paragraphColumn = project.ArticleManager.GetArticleByID(articleID)?.ParagraphColumn;
				if (paragraphColumn != null)
				{
					if ((paragraphColumn.InlineCss ?? string.Empty) != inlineCss)
					{
						paragraphColumn.InlineCss = inlineCss;
						paragraphColumn.Store();
					}
				}
			}
		}

		/// <summary>
		/// Same change-only write, applied to the article's own inline CSS; a missing article is
		/// ignored.
		/// </summary>
		private static void handleSetArticleInlineCss(string? key)
		{
			WebProject project = MainHost.Instance.Project;
			if (project.IsLoaded == true)
			{
				JObject input = JObject.Parse(key);
				int articleID = input.GetInt32("articleID");
				string inlineCss = input.GetString("inlineCss") ?? string.Empty;

				WebArticle? article = project.ArticleManager.GetArticleByID(articleID);
				if (article != null)
				{
					if ((article.InlineCss ?? string.Empty) != inlineCss)
					{
						article.InlineCss = inlineCss;
						article.Store();
					}
				}
			}
		}

		/// <summary>
		/// Maps the script's start* fields to the Start values and its update* fields to the
		/// Destination values, with itemArticleID as the moved article; returns false when no
		/// project is loaded.
		/// </summary>
		private bool handleChangeArticleOrder(string key)
		{
			if (MainHost.Instance.Project.IsLoaded == true)
			{
				JObject input = JObject.Parse(key);
				PreviewArticleChangeOrderController controller = new(updateUIProvider);
				return controller.ReorderArticles(new ArticlesReorderInformation()
				{
					StartAreaName = input.GetString("startAreaName")!,
					StartArticleIDs = input.GetInt32Array("startArticleIDs"),
					StartParagraphColumnID = input.GetInt32("startColumnID"),
					StartParagraphID = input.GetInt32("startParagraphID"),
					DestinationAreaName = input.GetString("updateAreaName")!,
					DestinationArticleIDs = input.GetInt32Array("updateArticleIDs"),
					DestinationParagraphColumnID = input.GetInt32("updateColumnID"),
					DestinationParagraphID = input.GetInt32("updateParagraphID"),
					MovedArticleID = input.GetInt32("itemArticleID")
				});
			}
			return false;
		}

		/// <summary>
		/// Builds the selected page through command routing, then refreshes command and UI state so
		/// enabled states reflect the new build.
		/// </summary>
		private void handleRebuildCurrentPage()
		{
			UICommandRoutingEngine.Current.ExecuteCommand(AppCommandTypes.BuildWebsiteCurrentPage);
			updateUIProvider.PerformUpdateUI(null);
		}

		/// <summary>
		/// Requires a main form; returns JSON {success, message}, skipping generation when the
		/// selected page is already built and reporting failure when the page is missing.
		/// </summary>
		private string? handleRebuildCurrentPageOutputIfNeeded()
		{
			int currentPageId = RealMainForm!.PageTreeControl.TreeView.SelectedPageID;

			WebPage? page = Project.PageManager.GetPageByID(currentPageId);
			if (page == null)
			{
				var notFoundResult = new { success = false, message = $"Seite mit ID {currentPageId} nicht gefunden." };
				return JsonConvert.SerializeObject(notFoundResult);
			}

			if (page.OutputBuildState == PageBuildState.Built)
			{
				var alreadyBuildResult = new { success = true, message = $"Seite war bereits erstellt." };
				return JsonConvert.SerializeObject(alreadyBuildResult);
			}

			MainForm? mainForm = (MainForm?)(Form?)MainHost.Instance.ApplicationContext.MainForm;

			// The completion callback fills success and message and sets this event, which the
			// caller waits on below.
			var isFinished = new ManualResetEventSlim(false);
			bool success = false!;
			string? message = null!;
			// Generates rendering-only output for the page; the first delegate shows the
			// pre-generation alert, the second receives the build result.
			BuildPublishCentralImplementation.GeneratePage(page, new StoreInformation(OutputFlavor.RenderingOnly), true,
				delegate ()
				{
					new BuildPublishAlertController().CheckShowAlert(BuildPublishAlertKind.BeforeGeneratePage);
				},
				delegate (AfterBuiltInformation info)
				{
					// An empty or missing error message falls back to the success text; success is
					// true only when the build reported no error.
					message = (info.Error?.Message).IfNullOrEmpty($"Seite mit ID {currentPageId} erfolgreich erstellt.");
					success = info.Error == null;
					isFinished.Set();
				}
			);
			// Waits at most 5000 ms; if the build has not finished by then, the JSON keeps success
			// false and message null.
			if (!isFinished.IsSignaled())
			{
				ThreadingHelper.SafeWaitOne(isFinished, 5000);
			}

			var result = new { success, message };
			return JsonConvert.SerializeObject(result);
		}
		/// <summary>
		/// Takes the raw attribute name, not JSON; returns null for an empty name or an unloaded
		/// project.
		/// </summary>
		private static string? handleGetGlobalAttribute(string name)
		{
			if (!string.IsNullOrEmpty(name) && MainHost.Instance.Project.IsLoaded == true)
			{
				string? value = MainHost.Instance.Project.AttributeManager.GetGlobalAttribute(name, string.Empty, true, true);
				return value;
			}
			return null;
		}

		/// <summary>
		/// Returns the first clipboard article's ID only when the clipboard holds articles that did
		/// not come from the recycler and belong to this project; otherwise null.
		/// </summary>
		private static string? handleGetClipboardArticleID()
		{
			string? result = string.Empty;
			MainApplicationContext? c = MainHost.Instance.ApplicationContext;
			if (c == null)
			{ // This can happen while app is shutting down.
				return null;
			}

			// Clipboard access runs on the UI thread; the initial empty string is what gets
			// returned only if the delegate has not run.
			FormHelper.InvokeOnUiThread(c.MainForm, () =>
			{
				ModelProducerArticlesClipboard? clip = ProducerClipboard.GetArticlesFromClipboard();
				if (clip != null && clip.HasElements() == true && clip.IsFromRecycler == false)
				{
					result = ProducerClipboardIpcController.IsSameProject(clip) ? clip.FirstElementID().ToString() : null;
				}
				else
				{
					result = null;
				}
			}
			);

			return result;
		}

		/// <summary>
		/// Expects {"text":...,"file":...}; does nothing for an empty argument or an unloaded
		/// project.
		/// </summary>
		private static void handleLog(string rawJson)
		{
			if (!string.IsNullOrEmpty(rawJson) && MainHost.Instance.Project.IsLoaded == true)
			{
				JObject input = JObject.Parse(rawJson);
				string text = input.GetString("text");
				string file = input.GetString("file");

				// Only the bare file name survives, placed in the temp directory, so a file value
				// of "logs/preview.txt" writes to preview.txt under the temp path.
				file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetFileName(MainHost.Instance.Project.CompletePaths(file)));

				// Create a file to write to.
				using (System.IO.StreamWriter w = System.IO.File.Exists(file) ? System.IO.File.AppendText(file) : System.IO.File.CreateText(file))
				{
					// Appends one line per call, prefixed with the local time, creating the file
					// on first use.
					w.WriteLine($"[{DateTime.Now}] {text}");
				}
			}
		}

		/// <summary>
		/// Takes the raw name, not JSON; a stored value that is not a string comes back as null.
		/// </summary>
		private static string? handleGetPseudoCookie(string? name)
		{
			if (!string.IsNullOrEmpty(name) && MainHost.Instance.Project.IsLoaded == true)
			{
				string? ret = MainHost.Instance.Project.SettingsDynamicUser[name] as string;
				return ret;
			}
			return null;
		}

		/// <summary>
		/// Expects {"pageId":...} holding a page object ID; an unknown page gives an empty string,
		/// never null.
		/// </summary>
		private static string? handleGetPageNameForPage(string? key)
		{
			if (!string.IsNullOrEmpty(key) && MainHost.Instance.Project.IsLoaded == true)
			{
				JObject input = JObject.Parse(key);
				string pageId = input.GetString("pageId");

				string? ret = MainHost.Instance.Project.PageManager.GetPageByObjectIDLazy(pageId)?.Name;
				return ret ?? string.Empty;
			}
			return string.Empty;
		}

		/// <summary>
		/// An unknown page falls back to ID 0 when the preview URL is built; a null URL is returned
		/// as an empty string.
		/// </summary>
		private static string? handleGetPageInternalPreviewUrlForPage(string? key)
		{
			if (!string.IsNullOrEmpty(key) && MainHost.Instance.Project.IsLoaded == true)
			{
				JObject input = JObject.Parse(key);
				string pageId = input.GetString("pageId");

				string? ret = PreviewUrlGenerator.MakeFullPreviewUrlHighLevel(MainHost.Instance.Project.PageManager.GetPageByObjectIDLazy(pageId)?.ID ?? 0);
				return ret ?? string.Empty;
			}
			return string.Empty;
		}

		/// <summary>
		/// The raw argument is the text to convert, not JSON.
		/// </summary>
		private static string handleMakeValidFileName(string key) => ProducerStringHelper.MakeValidFileName(key, null);

		/// <summary>
		/// The raw argument is handed on unchanged as the command.
		/// </summary>
		private static void handleOpenOnlineCommand(string key) => MainHost.Instance.ExecuteOnlineCommand(key, null);

		/// <summary>
		/// Expects {"pathFromRoot":...} and returns the matching image's object ID, or an empty
		/// string when no image matches or no project is loaded.
		/// </summary>
		private static string handleGetImageOidForPath(string key)
		{
			if (!string.IsNullOrEmpty(key) && MainHost.Instance.Project.IsLoaded == true)
			{
				JObject input = JObject.Parse(key);
				string pathFromRoot = input.GetString("pathFromRoot");

				WebImageAsset? img = new ImageReverseCalculationHelper(Project).GetImageOidFromPath(pathFromRoot);
				if (img != null)
					return img.ObjectID;

				return string.Empty;
			}
			return string.Empty;
		}

		/// <summary>
		/// Expects {"name":...,"value":...}; ignored for an empty argument or an unloaded project.
		/// </summary>
		private static void handleSetGlobalAttribute(string key)
		{
			if (!string.IsNullOrEmpty(key) && MainHost.Instance.Project.IsLoaded == true)
			{
				JObject input = JObject.Parse(key);
				string name = input.GetString("name");
				string value = input.GetString("value");

				MainHost.Instance.Project.AttributeManager.SetGlobalAttribute(name, value);
			}
		}

		/// <summary>
		/// Stores the value as a string, which is the only type the pseudo-cookie getter returns.
		/// </summary>
		private static void handleSetPseudoCookie(string? key)
		{
			if (!string.IsNullOrEmpty(key) && MainHost.Instance.Project.IsLoaded == true)
			{
				JObject input = JObject.Parse(key!);
				string name = input.GetString("name");
				string value = input.GetString("value");

				MainHost.Instance.Project.SettingsDynamicUser[name] = value;
			}
		}
	}
}
