/*
 * Routes the build, preview and publish commands of the main window to the build back end and
 * keeps the integrated preview in step with the results. The class is a singleton that registers
 * itself with the command routing engine. CheckCommandEnabled decides enablement from the loaded
 * project, the idle state of BuildPublishUIController, the tree selection and the web-master flag.
 * ExecuteCommand sends each command to a private static helper. Most helpers call
 * BuildPublishCentralImplementation with a "before" callback that may show an alert and a
 * "finished" callback that shows the success alert and then refreshes the preview for the page
 * DetectPageIntelligent picks.
 */
using NorvoFen.Main.BuildPublish.Central.BackgroundImplementations;
using NorvoFen.Main.BuildPublish.StatusIndicator;
using NorvoFen.Main.BuildPublish.UserInformation;
using NorvoFen.Main.CommandRouting;
using NorvoFen.Main.CommandRouting.Core;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using NorvoFen.Main.ErrorHandling;
using NorvoFen.RuntimeGui.MiscTools;
using NorvoFen.Main.Pages.Selection;
using NorvoFen.Main.Preview.UrlHandling;
using NorvoFen.Main.Shell.MainWindow;
using NorvoFen.Main.Shell.MainWindow.BusinessLogic;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.WebNotifications;
using NorvoFen.RuntimeBusinessLogic.Publishing;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Rendering.Supplemental;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Settings;
using NorvoFen.Main.AppHost;
using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBusinessLogic.Layouts.Tools;
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.Properties;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.BuildPublish.Preview;

namespace NorvoFen.Main.BuildPublish.Central;

/// <summary>
/// Singleton command target; the handlers below only answer routed commands once an instance exists
/// and has registered itself.
/// </summary>
public sealed class BuildPublishCentral : IUICommandRoutingTarget
{
	// ========================================================================
	//                                 attributes
	// ========================================================================

	#region static attribs

	private static readonly Lazy<BuildPublishCentral>
		_instance = new(() => new BuildPublishCentral());

	#endregion

	// ------------------------------------------------------------------------

	// ========================================================================
	//                               constructors
	// ========================================================================

	#region constructors

	/// <summary>
	/// Konstruktor.
	/// </summary>
	public BuildPublishCentral()
	{
		// Registration happens per construction, so the handlers become live when Instance is
		// first read. Initialize exists only so a caller can force that read; every further `new`
		// would register one more target.
		UICommandRoutingEngine.Current.AddTarget(this);
	}

	#endregion

	// ========================================================================
	//                             public properties
	// ========================================================================

	#region public properties

	/// <summary>
	/// Die einzige Instanz.
	/// </summary>
	public static BuildPublishCentral Instance => _instance.Value;

	#endregion

	// ========================================================================
	//                              public methods
	// ========================================================================

	#region public methods

	/// <summary>
	/// Entsprechende Initialisierung anleiern.
	/// </summary>
	public void Initialize()
	{
		// aktuell nix machen, ist nur fürs erzwungene Erstellen der Instanz vorgesehen
	}

	#endregion

	// ========================================================================
	//                         implemented interfaces
	// ========================================================================

	#region IUICommandRoutingTarget implementation

	/// <inheritdoc/>
	bool IUICommandRoutingTarget.IsCommandRoutingActive => true;

	/// <inheritdoc/>
	UICommandResultInformation IUICommandRoutingTarget.CheckCommandEnabled(
		ref bool isEnabled, UICommand command, UICommandArgs args)
	{
		// ApplicationContext, the main form and its context can each be null, so each step uses
		// null-propagation. Conditions that depend on formContext then evaluate to false instead
		// of throwing.
		var app = MainHost.Instance.ApplicationContext?.MainForm;
		MainFormContext? formContext = app?.Context;
		// Idle state is read once up front and reused by every build and publish branch below. It
		// is not required by the preview branches.
		bool isIdle = BuildPublishUIController.Instance.IsIdle;
		// ReSharper disable once ComplexConditionExpression
		if (command == AppCommandTypes.ShowPageInPreview)
		{
			// Preview of a page needs a loaded project and a tree selection in page mode; a
			// running build does not block it.
			isEnabled = (MainHost.Instance.Project?.IsLoaded ?? false) &&
				(formContext?.PagesAndPreview.TreeSelectionInformation?.SelectionMode == TreeSelectionMode.Page);
			return UICommandResultInformation.WasProcessed;
		}

		// ReSharper disable once ComplexConditionExpression
		if (command == AppCommandTypes.BuildWebsiteCurrentPage)
		{
			// darf auch nur für Seiten verwendet werden
			isEnabled = (MainHost.Instance.Project?.IsLoaded ?? false) && isIdle &&
				(formContext?.PagesAndPreview.TreeSelectionInformation?.SelectionMode == TreeSelectionMode.Page);
			// Unlike ShowPageInPreview, generating the current page also needs the controller to
			// be idle.
			return UICommandResultInformation.WasProcessed;
		}

		// Local preview only needs a loaded project; which page opens is decided later by
		// DetectPageIntelligent.
		if (command == AppCommandTypes.ShowWebsiteLocalPreview)
		{
			isEnabled = MainHost.Instance.Project?.IsLoaded ?? false;
			return UICommandResultInformation.WasProcessed;
		}

		if (command == AppCommandTypes.ShowWebsiteServerPreview)
		{
			// Project is dereferenced without `?.` here, but `&&` short-circuits. When Project is
			// null, the left side is already false and WasEverPublished is never read.
			isEnabled = (MainHost.Instance.Project?.IsLoaded ?? false) &&
				MainHost.Instance.Project.WasEverPublished;
			return UICommandResultInformation.WasProcessed;
		}

		if (command == AppCommandTypes.BuildWebsiteSimple)
		{
			isEnabled = isIdle && (MainHost.Instance.Project?.IsLoaded ?? false);
			return UICommandResultInformation.WasProcessed;
		}

		if (command == AppCommandTypes.BuildWebsiteComplete)
		{
			// Same condition as BuildWebsiteSimple, written with an explicit null test instead of
			// `?.` and `??`.
			isEnabled = isIdle && (MainHost.Instance.Project != null) &&
				MainHost.Instance.Project.IsLoaded;
			return UICommandResultInformation.WasProcessed;
		}

		if (command == AppCommandTypes.BuildWebsiteConfigurable)
		{
			// The configurable build additionally needs the web-master flag of the form's project
			// context. A missing form context counts as false.
			isEnabled = isIdle && (MainHost.Instance.Project?.IsLoaded ??
				false) && (formContext?.Project.IsWebMaster ?? false);
			return UICommandResultInformation.WasProcessed;
		}

		// -----------------

		if (command == AppCommandTypes.BuildAndPublishWebsiteSimple)
		{
			// All three publish variants share one condition. The project must be usable for
			// publishing (loaded and with a data querier), the controller idle, own publishing
			// configured at least once, and the user a web master.
			isEnabled = isIdle && isProjectUsableForPublish() &&
				PublishNotifyBeforeController.DidEverConfigureOwnPublish &&
				(formContext?.Project.IsWebMaster ?? false);
			return UICommandResultInformation.WasProcessed;
		}

		if (command == AppCommandTypes.BuildAndPublishWebsiteComplete)
		{
			isEnabled = isIdle && isProjectUsableForPublish() &&
				PublishNotifyBeforeController.DidEverConfigureOwnPublish &&
				(formContext?.Project.IsWebMaster ?? false);
			return UICommandResultInformation.WasProcessed;
		}

		if (command == AppCommandTypes.BuildAndPublishWebsiteConfigurable)
		{
			isEnabled = isIdle && isProjectUsableForPublish() &&
				PublishNotifyBeforeController.DidEverConfigureOwnPublish &&
				(formContext?.Project.IsWebMaster ?? false);
			return UICommandResultInformation.WasProcessed;
		}

		// Commands not listed above are left to the next routing target; isEnabled is not touched
		// for them.
		return UICommandResultInformation.ContinueRouting;
	}

	/// <inheritdoc/>
	UICommandResultInformation IUICommandRoutingTarget.ExecuteCommand(
		UICommand command, UICommandArgs args)
	{
		// The command argument "page" is cast with `as`, so a missing or differently typed value
		// arrives as null and showPageInPreview returns without doing anything.
		if (command == AppCommandTypes.ShowPageInPreview)
		{
			showPageInPreview(args.Values["page"] as WebPage);
			return UICommandResultInformation.WasProcessed;
		}

		if (command == AppCommandTypes.BuildWebsiteCurrentPage)
		{
			// The whole argument set is handed on, because generatePage reads several named values
			// from it.
			generatePage(args);
			return UICommandResultInformation.WasProcessed;
		}

		if (command == AppCommandTypes.ShowWebsiteLocalPreview)
		{
			showWebsiteLocalPreview();
			return UICommandResultInformation.WasProcessed;
		}

		if (command == AppCommandTypes.ShowWebsiteServerPreview)
		{
			showWebsiteServerPreview();
			return UICommandResultInformation.WasProcessed;
		}

		if (command == AppCommandTypes.BuildWebsiteSimple)
		{
			buildWebsiteSimple();
			return UICommandResultInformation.WasProcessed;
		}

		// CheckCommandEnabled has no branch for this command and returns ContinueRouting, so its
		// enabled state is never set by this class.
		if (command == AppCommandTypes.BuildDirtyShopItems)
		{
			buildDirtyShopItems();
			return UICommandResultInformation.WasProcessed;
		}

		if (command == AppCommandTypes.BuildWebsiteComplete)
		{
			buildWebsiteComplete();
			return UICommandResultInformation.WasProcessed;
		}

		if (command == AppCommandTypes.BuildWebsiteConfigurable)
		{
			buildWebsiteConfigurable();
			return UICommandResultInformation.WasProcessed;
		}

		if (command == AppCommandTypes.BuildAndPublishWebsiteSimple)
		{
			// "did-notify" tells the helper whether the user was already notified about hosting.
			// When true, the CheckNotifyProducerHosting prompt is skipped.
			buildAndPublishWebsiteSimple(
				ConvertHelper.ToBoolean(args.Values["did-notify"]));
			return UICommandResultInformation.WasProcessed;
		}

		if (command == AppCommandTypes.BuildAndPublishWebsiteComplete)
		{
			buildAndPublishWebsiteComplete(
				ConvertHelper.ToBoolean(args.Values["did-notify"]));
			return UICommandResultInformation.WasProcessed;
		}

		if (command == AppCommandTypes.BuildAndPublishWebsiteConfigurable)
		{
			buildAndPublishWebsiteConfigurable(
				ConvertHelper.ToBoolean(args.Values["did-notify"]));
			return UICommandResultInformation.WasProcessed;
		}

		return UICommandResultInformation.ContinueRouting;
	}

	/// <inheritdoc/>
	public void DoUpdateUI(UpdateUIInformation information)
	{
	}

	/// <inheritdoc/>
	void IUICommandRoutingTarget.PerformUpdateUI(object userState)
	{
	}

	/// <inheritdoc/>
	Control? IUICommandRoutingTarget.ObservableControl => null;

	#endregion

	// ========================================================================
	//                                 routines
	// ========================================================================

	#region helper routines

	// -----------------------------
	//       Preview-Subssub
	// -----------------------------

	#region preview

	/// <summary>
	/// Berechnet die URL, die in den externen Browser eingegeben werden muss
	/// für eine Seite, sodass sie unter dem lokal definierten Preview-Ordner
	/// angezeigt wird.
	/// </summary>
	/// <param name="previewFileOrHttpUrl">Ergebnis: Entweder Datei oder HTTP-URL für den Einstieg in Preview</param>
	/// <param name="realUrl">Ergebnis: Die auf die Seite bezogene URL (nicht unbedingt identisch mit der absolut berechneten!)</param>
	/// <param name="page">Seite, um die es geht</param>
	public static void MakePageExternalBrowserPreviewUrl(
		out string previewFileOrHttpUrl, out string realUrl, WebPage page)
	{
		// realUrl is the local output URL of the page, expanded with the ExternalBrowserPreview
		// flavor. Without a web project it becomes an empty string.
		realUrl = page.WebProject?.CompletePaths(
			GeneralPreviewHelper.DefaultLocalOutputUrlUnexpanded, page,
			new StoreInformation(OutputFlavor.ExternalBrowserPreview)) ?? string.Empty;

		// The preview root URL is expanded with the same page and flavor, so both URLs refer to
		// the same output.
		var url = page.WebProject?.CompletePaths(
			GeneralPreviewHelper.ExternalPreviewingRootUrlUnexpanded, page,
			new StoreInformation(OutputFlavor.ExternalBrowserPreview)) ?? string.Empty;

		// The page URL is attached to the root URL as the parameter "url". The browser therefore
		// opens the preview entry point, which receives the page to show as a parameter.
		var previewUrl = ProducerUrlHelper.AppendParameter(url, "url", realUrl);

		previewFileOrHttpUrl = previewUrl;
	}

	/// <summary>
	/// Direkt die Vorschau auf eine bestimmte Seite anzeigen.
	/// </summary>
	/// <param name="page">gewünschte Seite</param>
	private static void showPageInPreview(WebPage? page)
	{
		// No anchor is requested, so the preview opens the page at its top.
		coreUpdateIntegratedPreviewMaui(page, null);
	}

	/// <summary>
	/// Kernroutine für Vorschau, übersetzt eines in das andere.
	/// </summary>
	/// <param name="page">gewünschte Seite</param>
	/// <param name="anchorName">ggf. gewünschter Link-Anker</param>
	private static void coreUpdateIntegratedPreviewMaui(
		WebPage? page, string? anchorName)
	{
		// Without a main form there is nowhere to show the preview, and without a page nothing to
		// show.
		if (MainHost.Instance.ApplicationContext?.MainForm is null) return;
		if (page is null) return;

		// The build states are saved before Reload so the log line can show how reloading changed
		// them.
		var oldPreviewState = page.PreviewBuildState;
		var oldDelayedPreviewState = page.PreviewDelayedBuildState;
		// Reload runs before the states are tested below, so the decision to rebuild uses the
		// current state, not the state the caller's object held.
		page.Reload();

		var detailUrl =
			PreviewUrlGenerator.MakePagePreviewUrl(page);

		LogAndTraceHelper.LogInfo(
			$"[coreUpdateIntegratedPreview] Beginne Seite '{page.Name}' (ID {page.ID}) mit URL '{detailUrl.PreviewHttpUrl}' anzuzeigen. BuildState vorher/nachher: Preview {oldPreviewState}->{page.PreviewBuildState}, Delayed {oldDelayedPreviewState}->{page.PreviewDelayedBuildState}.");

		var mfHelper = new MainShellFormPreviewHelper(
			MainHost.Instance.ApplicationContext?.MainForm);

		bool didbefore = false;
		// When an earlier output file exists but the page is marked DirtyRebuild in either state,
		// the stale file is shown at once. A rebuild follows below, and didbefore records that
		// something is already visible.
		if (File.Exists(detailUrl.PreviewFilePath))
		{
			if ((page.PreviewBuildState == PageBuildState.DirtyRebuild) ||
				(page.PreviewDelayedBuildState == PageBuildState.DirtyRebuild))
			{
				// zumindest schon mal die aktuell bestehende Version anzeigen
				LogAndTraceHelper.LogInfo(
					$"[coreUpdateIntegratedPreview] Seite '{page.Name}' (ID {page.ID}) mit URL '{detailUrl.PreviewHttpUrl}' muss zwar erstellt werden, Datei ist aber vorhanden, zeige also diese Version vorab schon an.");
				page.Reload();
				mfHelper.ShowFile(detailUrl.PreviewFilePath, detailUrl.PreviewHttpUrl, false, anchorName,
					page.WantPhp(), false);
				didbefore = true;
			}
		}

		// Rebuild when the output file is missing or either build state is DirtyRebuild. The else
		// branch is thus reached only when the file exists and neither state is dirty.
		if (!File.Exists(detailUrl.PreviewFilePath) ||
			(page.PreviewBuildState == PageBuildState.DirtyRebuild) ||
			(page.PreviewDelayedBuildState == PageBuildState.DirtyRebuild))
		{
			LogAndTraceHelper.LogInfo(
				$"[coreUpdateIntegratedPreview] Seite '{page.Name}' (ID {page.ID}) mit URL '{detailUrl.PreviewHttpUrl}' muss erstellt werden.");
			var layout = page.WebProject.GetLayout();
			// Dependencies are built too only if some asset of the project layout carries the
			// UsedInLayoutDependsAtBuilddate flag. A missing layout gives false through the `==
			// true` comparison.
			bool wantDependencies =
				layout?.Configuration.Assets.Any(a => a.Dependencies.
				HasFlag(BundleDependencies.UsedInLayoutDependsAtBuilddate))==true;

			// The flag is passed as the third argument, the slot doGeneratePage fills with its
			// withResources flag. The flavor is EditPreview, so the integrated preview output is
			// produced.
			BuildPublishCentralImplementation.GeneratePage(page, new StoreInformation(OutputFlavor.EditPreview), wantDependencies,
				() =>
				{
					new BuildPublishAlertController().CheckShowAlert(BuildPublishAlertKind.BeforeGeneratePreview);
				},
				(info) =>
				{
					if (info?.Error == null)
					{
						new BuildPublishAlertController().CheckShowAlert(BuildPublishAlertKind.AfterSuccessGeneratePreview);
						// The result is shown only if this is the last queued build (IsLast null
						// or true, or no info at all) or if the page is still the one
						// DetectPageIntelligent picks. For example, with three queued pages
						// finishing in turn, the first two are skipped unless one of them is still
						// selected.
						bool isNew = (info == null ||
							info.IsLast == null || info.IsLast==true) || BuildPublishCentralHelper.DetectPageIntelligent(null, null)?.ID == page.ID;

						if (isNew)
						{
							LogAndTraceHelper.LogInfo(
								$"[coreUpdateIntegratedPreview] Erstellen der Seite '{page.Name}' (ID {page.ID}) mit URL '{detailUrl.PreviewHttpUrl}' beendet, zeige jetzt an.");

							page.Reload();
							mfHelper.ShowFile(detailUrl.PreviewFilePath, detailUrl.PreviewHttpUrl, false, anchorName,
								page.WantPhp(), false);
						}
						else
						{
							LogAndTraceHelper.LogInfo(
								$"[coreUpdateIntegratedPreview] Erstellen der Seite '{page.Name}' (ID {page.ID}) mit URL '{detailUrl.PreviewHttpUrl}' beendet, zeige NICHT an, nicht letzter in Queue und nicht aktuell ausgewählt.");
						}
					}
					else
					{
						// A failed generation replaces the preview with the rendering error for
						// this page.
						mfHelper.ShowRenderingError(page, info.Error);
					}
				});
		}
		else if (!didbefore)
		{
			// Reached when the existing file is current and nothing was shown yet, so the file is
			// shown without building.
			LogAndTraceHelper.LogInfo(
				$"[coreUpdateIntegratedPreview] Seite '{page.Name}' (ID {page.ID}) mit URL '{detailUrl.PreviewHttpUrl}' muss NICHT erstellt werden. Zeige jetzt an.");
			page.Reload();
			mfHelper.ShowFile(detailUrl.PreviewFilePath, detailUrl.PreviewHttpUrl, false, anchorName,
				page.WantPhp(), false);
		}
	}

	/// <summary>
	/// Ganze Seite generieren.
	/// </summary>
	/// <param name="args">Generierungsparameter</param>
	private static void generatePage(UICommandArgs args)
	{
		// withResources and forceHardPreviewReload are read with ConvertHelper.ToBoolean, so
		// missing values are handed to its conversion.
		bool withResources =
			ConvertHelper.ToBoolean(args.Values["withResources"]);
		// The flavor is converted with EditPreview given as the fallback value.
		OutputFlavor outputFlavor = ConvertHelper.ToEnum(
			args.Values["outputFlavor"], OutputFlavor.EditPreview);

		// finishedAction is optional; `as Action` yields null for a missing or differently typed
		// value.
		var finishedAction = args.Values["finishedAction"] as Action;
		bool forceHardPreviewReload =
			ConvertHelper.ToBoolean(args.Values["forceHardPreviewReload"]);

		// A page argument wins. Only without one is the article used, and that article may itself
		// be null.
		if (args.Values["page"] is WebPage page)
		{
			doGeneratePage(page, withResources, outputFlavor, finishedAction, forceHardPreviewReload);
		}
		else
		{
			var article = args.Values["article"] as WebArticle;
			doGeneratePage(article, withResources, outputFlavor, finishedAction, forceHardPreviewReload);
		}
	}

	/// <summary>
	/// Zum "Intelligenten Erstellen" genutzt..
	/// </summary>
	/// <param name="article">Artikel, dessen Seite erstellt werden soll.</param>
	/// <param name="withResources">Ressourcen mit erstellen?</param>
	/// <param name="outputFlavor">gewünschtes Ergebnis</param>
	/// <param name="finishedAction">optionale Aktion am Ende</param>
	/// <param name="forceHardPreviewReload">der im Zusammenhang mit 'finishedAction' anzuwenden ist</param>
	private static void doGeneratePage(WebArticle? article,
		bool withResources, OutputFlavor outputFlavor, Action? finishedAction = null,
		bool forceHardPreviewReload = false)
	{
		// The page is resolved from the article through DetectPageIntelligent. The anchor made
		// from the same article is passed on so the preview can jump to that article.
		doGeneratePage(BuildPublishCentralHelper.DetectPageIntelligent(null, article), withResources, outputFlavor, finishedAction,
			forceHardPreviewReload, RenderingHelper.MakeAnchor(article));
	}

	/// <summary>
	/// Wird für Editor-Vorschau verwendet.
	/// </summary>
	/// <param name="page">zu erstellende Seite</param>
	/// <param name="withResources">Ressourcen mit erstellen?</param>
	/// <param name="outputFlavor">gewünschtes Ergebnis</param>
	/// <param name="finishedAction">optionale Aktion am Ende</param>
	/// <param name="forceHardPreviewReload">der im Zusammenhang mit 'finishedAction' anzuwenden ist</param>
	/// <param name="anchorName">ggf. erzwungener Link-Anker</param>
	private static void doGeneratePage(WebPage? page,
		bool withResources, OutputFlavor outputFlavor, Action? finishedAction = null,
		bool forceHardPreviewReload = false, string? anchorName = null)
	{
		// Without an application context there is no main form to dispatch on, and the call is
		// dropped.
		var app = MainHost.Instance.ApplicationContext;
		if (app is null) return;

		// Generation is started asynchronously on the UI thread of the main form, so this method
		// returns before generation begins.
		FormHelper.InvokeOnUiThread(app.MainForm, InvokeMode.Asynchronous, () =>
		{
			BuildPublishCentralImplementation.GeneratePage(page,
				new StoreInformation(outputFlavor), withResources, () =>
				{
					// Each generation gives the alert controller a chance to show its "before"
					// alert through this callback.
					new BuildPublishAlertController().CheckShowAlert(BuildPublishAlertKind.BeforeGeneratePage);
				}, (info) =>
				{
					if (info?.Error == null)
					{
						// The success alert is shown only when no error was reported. The steps
						// after this block run on failure as well.
						new BuildPublishAlertController().CheckShowAlert(BuildPublishAlertKind.AfterSuccessGeneratePage);
					}
					
					// The application context is read again here instead of reusing app from the
					// outer scope, and finishedAction is posted asynchronously rather than run
					// inline.
					if (finishedAction != null)
					{
						var currentApp = MainHost.Instance.ApplicationContext;
						if (currentApp != null)
						{
							FormHelper.InvokeOnUiThread(currentApp.MainForm,
								InvokeMode.Asynchronous, finishedAction);
						}
					}

					// Reloading first makes the preview decision below use the page's state after
					// generation.
					page?.Reload();

					var mfHelper = new MainShellFormPreviewHelper(
						MainHost.Instance.ApplicationContext?.MainForm);
					// The hard reload path is taken only if the caller asked for it, a page exists
					// and generation succeeded. Every other case falls back to
					// CheckDoUpdatePreview.
					if (forceHardPreviewReload && (page != null) && (info?.Error == null))
					{
						var detailUrl =
							PreviewUrlGenerator.MakePagePreviewUrl(page);

						// Last write time is formatted as round-trip ("O") for the log, or
						// replaced by "(Datei fehlt)" when the path is empty or the file does not
						// exist.
						var wfLastWriteTime =
							(string.IsNullOrEmpty(detailUrl.PreviewFilePath) ||
							 !File.Exists(detailUrl.PreviewFilePath))
								? "(Datei fehlt)"
								: File.GetLastWriteTime(detailUrl.PreviewFilePath).ToString("O");

						LogAndTraceHelper.LogInfo(
							$"[WF-RELOAD] doGeneratePage: Harter Reload-Pfad. page.ID '{page.ID}', page.Name '{page.Name}', " +
							$"PreviewHttpUrl '{detailUrl.PreviewHttpUrl}', PreviewFilePath '{detailUrl.PreviewFilePath}', " +
							$"LastWriteTime '{wfLastWriteTime}'.");
						// Unlike the other ShowFile calls in this class, which pass false for both
						// flags, this call passes true for the third and last argument.
						mfHelper.ShowFile(detailUrl.PreviewFilePath, detailUrl.PreviewHttpUrl, true, anchorName,
							page.WantPhp(), true);
					}
					else
					{
						LogAndTraceHelper.LogInfo(
							$"[WF-RELOAD] doGeneratePage: Weicher Pfad (CheckDoUpdatePreview). " +
							$"forceHardPreviewReload '{forceHardPreviewReload}', page null '{page == null}', " +
							$"info.Error '{info?.Error?.Message}'.");
						// The soft path hands CheckDoUpdatePreview an empty anchor when none was
						// given, and false for WantPhp when there is no page.
						mfHelper.CheckDoUpdatePreview(anchorName ?? string.Empty, page?.WantPhp() ?? false);
					}
				});
		});
	}

	/// <summary>
	/// Seite im externen Browser in der Vorschau öffnen.
	/// </summary>
	private static void openCurrentPageInBrowser()
	{
		var app = MainHost.Instance.ApplicationContext;
		if (app is null) return;

		// Dispatched asynchronously to the UI thread, like doGeneratePage.
		FormHelper.InvokeOnUiThread(app.MainForm, InvokeMode.Asynchronous, () =>
		{
			// The page to open is whatever DetectPageIntelligent picks with no hints.
			var page = BuildPublishCentralHelper.DetectPageIntelligent(null, null);
			// An up-to-date output build is opened directly in the external browser, with no
			// generation step.
			if (page.OutputBuildState == PageBuildState.UpToDate)
			{
				MakePageExternalBrowserPreviewUrl(out var fileOrHttpUrl, out var url, page);
				MainHost.Instance.ShellExecute(fileOrHttpUrl);
				return;
			}

			// Otherwise the page is generated for the ExternalBrowserPreview flavor with
			// resources. The browser is opened from the finished callback, so it only sees the new
			// output.
			BuildPublishCentralImplementation.GeneratePage(page,
				new StoreInformation(OutputFlavor.ExternalBrowserPreview), true, () =>
				{
					new BuildPublishAlertController().CheckShowAlert(BuildPublishAlertKind.BeforeGeneratePage);
				},
				(info) =>
				{
					if (info?.Error == null)
					{
						new BuildPublishAlertController().CheckShowAlert(BuildPublishAlertKind.AfterSuccessGeneratePage);
					}

					page.Reload();
					var mfHelper = new MainShellFormPreviewHelper(
						MainHost.Instance.ApplicationContext?.MainForm);
					// The integrated preview is refreshed as well before the external browser is
					// started; this also happens when generation reported an error.
					mfHelper.CheckDoUpdatePreview(string.Empty, page.WantPhp());

					MakePageExternalBrowserPreviewUrl(out var fileOrHttpUrl, out var url, page);
					MainHost.Instance.ShellExecute(fileOrHttpUrl);
				});
		});
	}

	/// <summary>
	/// Seite in der Vorschau in Browser öffnen.
	/// </summary>
	private static void showWebsiteLocalPreview()
	{
		// Local website preview is the external-browser preview of the current page.
		openCurrentPageInBrowser();
	}

	/// <summary>
	/// Ermittelt die zu benutzende HTTP-URL für Browser-Anzeige.
	/// </summary>
	/// <param name="previewFileOrHttpUrl">Fileablage oder Url</param>
	/// <param name="page">Seite, die gezeigt werden soll</param>
	private static void makePageBrowserWebsiteServerPreviewUrl(out string? previewFileOrHttpUrl, WebPage? page)
	{
		// Null when there is no page or no web project. Otherwise the absolute server URL is
		// computed from the project's layout with the ExternalBrowserPreview flavor.
		previewFileOrHttpUrl = (page == null) || (page.WebProject == null) ? null :
			new WebPageController(page.WebProject).GetAbsolutePageUrlOnWebServer(page,
				page.WebProject.GetLayout(),
				new StoreInformation(OutputFlavor.ExternalBrowserPreview));
	}

	/// <summary>
	/// Seite im externen Browser in der Vorschau öffnen.
	/// </summary>
	private static void openCurrentPageInWebsiteServerPreview()
	{
		// The page is chosen the same way as for the local preview, so both previews open the same
		// page.
		makePageBrowserWebsiteServerPreviewUrl(out var previewFileOrHttpUrl,
			BuildPublishCentralHelper.DetectPageIntelligent(null, null));
		MainHost.Instance.ShellExecute(previewFileOrHttpUrl);
	}

	/// <summary>
	/// Vorschau im Webserver per Webserver-Url im externen Browser zeigen.
	/// </summary>
	private static void showWebsiteServerPreview()
	{
		// Project is dereferenced with `!`; the enable check for ShowWebsiteServerPreview requires
		// a loaded project. Without a valid WWW address, a MessageBoxException carrying the
		// NoWwwAddress text, an OK button and an information icon is thrown instead of opening a
		// browser.
		if (WebProjectSettingsGeneral.IsValidWwwAddress(MainHost.Instance.Project!.SettingsGeneral.WwwAddress))
			openCurrentPageInWebsiteServerPreview();
		else
			throw new MessageBoxException(Resources.NoWwwAddress,
				MessageBoxButtons.OK, MessageBoxIcon.Information);
	}

	#endregion

	// -----------------------------
	//    Side creation-Subsub
	// -----------------------------

	#region side creation

	/// <summary>
	/// Baut so dass die aktuelle Seite live aktualisiert wird, soweit nötig neu erstellt wird,
	/// aber der externe Browser bleibt nur compileiert.
	/// </summary>
	private static void buildWebsiteSimple()
	{
		// Runs the simple build with the before/after alerts for that kind. The preview refresh in
		// the finished callback runs whether or not the build failed.
		BuildPublishCentralImplementation.BuildWebsiteSimple(
			() =>
			{
				new BuildPublishAlertController().CheckShowAlert(BuildPublishAlertKind.BeforeBuildWebsiteSimple);
			},
			(error) =>
			{
				// Despite its name, error is the result info; its Error property is null on
				// success.
				if (error?.Error == null)
				{
					new BuildPublishAlertController().CheckShowAlert(BuildPublishAlertKind.AfterSuccessBuildWebsiteSimple);
				}
				
				// The preview is refreshed for the page currently detected, not a fixed one.
				var page = BuildPublishCentralHelper.DetectPageIntelligent(null, null);
				var mfHelper = new MainShellFormPreviewHelper(
					MainHost.Instance.ApplicationContext?.MainForm);
				mfHelper.CheckDoUpdatePreview(null, page.WantPhp());
			});
	}

	/// <summary>
	/// Erstellt die geänderten Shop-Elemente und aktualisiert danach die Vorschau.
	/// </summary>
	private static void buildDirtyShopItems()
	{
		// Only this build passes null as the "before" callback and shows no alerts; the finished
		// callback ignores its result and only refreshes the preview.
		BuildPublishCentralImplementation.BuildDirtyShopItems(
			null,
			(_) =>
			{
				var page = BuildPublishCentralHelper.DetectPageIntelligent(null, null);
				var mfHelper = new MainShellFormPreviewHelper(
					MainHost.Instance.ApplicationContext?.MainForm);
				mfHelper.CheckDoUpdatePreview(null, page.WantPhp());
			});
	}

	/// <summary>
	/// Wird für Konsolen-Hintergrundserver verwendet.
	/// </summary>
	/// <param name="buildParams"></param>
	internal static void BuildWebsiteSimpleDeveloperMode(
		BuildWebsiteSimpleDeveloperModeOperationItem.BuildParams? buildParams)
	{
		// Same alerts and preview refresh as buildWebsiteSimple, with buildParams handed on to the
		// back end.
		BuildPublishCentralImplementation.BuildWebsiteSimpleDeveloperMode(
			() =>
			{
				new BuildPublishAlertController().CheckShowAlert(BuildPublishAlertKind.BeforeBuildWebsiteSimple);
			},
			(info) =>
			{
				if (info?.Error == null)
				{
					new BuildPublishAlertController().CheckShowAlert(BuildPublishAlertKind.AfterSuccessBuildWebsiteSimple);

				}
				
				var page = BuildPublishCentralHelper.DetectPageIntelligent(null, null);
				var mfHelper = new MainShellFormPreviewHelper(
					MainHost.Instance.ApplicationContext?.MainForm);
				mfHelper.CheckDoUpdatePreview(null, page.WantPhp());
				// Called last, after the preview refresh, with the build error or null on success.
				// Both buildParams and its action may be null.
				buildParams?.AdditionalActionAfterFinished?.Invoke(info?.Error);
			}, buildParams);
	}

	/// <summary>
	/// Nimmt den kompletten Ort - auch die Seiten-Dateien mit.
	/// </summary>
	private static void buildWebsiteComplete()
	{
		// Complete build with its own alert kinds; the preview is refreshed afterwards even on
		// failure.
		BuildPublishCentralImplementation.BuildWebsiteComplete(
			() =>
			{
				new BuildPublishAlertController().CheckShowAlert(BuildPublishAlertKind.BeforeBuildWebsiteComplete);
			},
			(info) =>
			{
				if (info?.Error == null)
				{
					new BuildPublishAlertController().CheckShowAlert(BuildPublishAlertKind.AfterSuccessBuildWebsiteComplete);
				}
				
				var page = BuildPublishCentralHelper.DetectPageIntelligent(null, null);
				var mfHelper = new MainShellFormPreviewHelper(
					MainHost.Instance.ApplicationContext?.MainForm);
				mfHelper.CheckDoUpdatePreview(null, page.WantPhp());
			});
	}

	/// <summary>
	/// Config-Dialog erstellen - Ressourcen mit oder ohne erstellen etc.
	/// </summary>
	private static void buildWebsiteConfigurable()
	{
		// Configurable build with its own alert kinds; the preview is refreshed afterwards even on
		// failure.
		BuildPublishCentralImplementation.BuildWebsiteConfigurable(
			() =>
			{
				new BuildPublishAlertController().CheckShowAlert(BuildPublishAlertKind.BeforeBuildWebsiteConfigurable);
			},
			(info) =>
			{
				if (info?.Error == null)
				{
					new BuildPublishAlertController().CheckShowAlert(BuildPublishAlertKind.AfterSuccessBuildWebsiteConfigurable);
				}
				
				var page = BuildPublishCentralHelper.DetectPageIntelligent(null, null);
				var mfHelper = new MainShellFormPreviewHelper(
					MainHost.Instance.ApplicationContext?.MainForm);
				mfHelper.CheckDoUpdatePreview(null, page.WantPhp());
			});
	}

	#endregion

	// -------------------------
	//      Place&Push-Subsub
	// -------------------------

	#region place&push

	/// <summary>
	/// Nimmt den kompletten Ort einfach mit - ohne die Seiten-Dateien.
	/// </summary>
	private static void buildAndPublishWebsiteSimple(bool didNotifyBefore)
	{
		// The check from the enable logic is repeated because ExecuteCommand runs without
		// re-checking enablement. NotifyStateDirty makes the routing engine re-evaluate enabled
		// states before the method gives up.
		if (!isProjectUsableForPublish())
		{
			UICommandRoutingEngine.Current.NotifyStateDirty();
			return;
		}

		// The forbidden check receives a callback that sends the "projectPublishing" web
		// notification. If the check throws, none of the steps below run.
		new PublishForbiddenController(MainHost.Instance.Project).CheckThrowForbidden(() =>
			WebNotificationsController.Instance.AsyncNotifyEvent("projectPublishing",
				MainHost.Instance.Project));

		// Publish settings are ensured before the hosting prompt and the build, so the back end
		// finds them present.
		BuildPublishCentralHelper.EnsurePublishSettingsPresent();

		// The hosting prompt is shown only if the caller did not already notify. A false answer
		// from it ends the command without publishing.
		if (!didNotifyBefore &&
			!PublishNotifyBeforeController.CheckNotifyProducerHosting("simple"))
		{
			return;
		}

		// Only now are the build and the upload started; the "before" alert comes from the back
		// end through the callback.
		BuildPublishCentralImplementation.BuildAndPublishWebsiteSimple(
			() =>
			{
				new BuildPublishAlertController().CheckShowAlert(BuildPublishAlertKind.BeforeBuildAndPublishWebsiteSimple);
			},
			(info) =>
			{
				if (info?.Error == null)
				{
					new BuildPublishAlertController().CheckShowAlert(BuildPublishAlertKind.AfterSuccessBuildAndPublishWebsiteSimple);
				}
				
				var page = BuildPublishCentralHelper.DetectPageIntelligent(null, null);
				var mfHelper = new MainShellFormPreviewHelper(
					MainHost.Instance.ApplicationContext?.MainForm);
				mfHelper.CheckDoUpdatePreview(null, page.WantPhp());
			});
	}

	/// <summary>
	/// Nimmt den kompletten Ort einfach mit - ohne die Seiten-Dateien.
	/// </summary>
	private static void buildAndPublishWebsiteComplete(bool didNotifyBefore)
	{
		// Same guard sequence as buildAndPublishWebsiteSimple: usable project, forbidden check,
		// settings, then optional hosting prompt.
		if (!isProjectUsableForPublish())
		{
			UICommandRoutingEngine.Current.NotifyStateDirty();
			return;
		}

		new PublishForbiddenController(MainHost.Instance.Project).CheckThrowForbidden(() =>
			WebNotificationsController.Instance.AsyncNotifyEvent("projectPublishing",
				MainHost.Instance.Project));
		
		BuildPublishCentralHelper.EnsurePublishSettingsPresent();

		// "complete" tells the hosting prompt which publish variant is being started.
		if (!didNotifyBefore &&
			!PublishNotifyBeforeController.CheckNotifyProducerHosting("complete"))
		{
			return;
		}

		// The finished callback shows the success alert for the complete variant and refreshes the
		// preview even on failure.
		BuildPublishCentralImplementation.BuildAndPublishWebsiteComplete(
			() =>
			{
				new BuildPublishAlertController().CheckShowAlert(BuildPublishAlertKind.BeforeBuildAndPublishWebsiteComplete);
			},
			(info) =>
			{
				if (info?.Error == null)
				{
					new BuildPublishAlertController().CheckShowAlert(BuildPublishAlertKind.AfterSuccessBuildAndPublishWebsiteComplete);
				}
				
				var page = BuildPublishCentralHelper.DetectPageIntelligent(null, null);
				var mfHelper = new MainShellFormPreviewHelper(
					MainHost.Instance.ApplicationContext?.MainForm);
				mfHelper.CheckDoUpdatePreview(null, page.WantPhp());
			});
	}

	/// <summary>
	/// Nimmt den kompletten Ort einfach mit - ohne die Seiten-Dateien,
	/// aber jetzt per wählbarem Dialog.
	/// </summary>
	private static void buildAndPublishWebsiteConfigurable(bool didNotifyBefore)
	{
		// Same guard sequence as the other two publish variants.
		if (!isProjectUsableForPublish())
		{
			UICommandRoutingEngine.Current.NotifyStateDirty();
			return;
		}

		new PublishForbiddenController(MainHost.Instance.Project).CheckThrowForbidden(() =>
			WebNotificationsController.Instance.AsyncNotifyEvent("projectPublishing",
				MainHost.Instance.Project));

		BuildPublishCentralHelper.EnsurePublishSettingsPresent();

		// "configurable" tells the hosting prompt which publish variant is being started.
		if (!didNotifyBefore &&
			!PublishNotifyBeforeController.CheckNotifyProducerHosting("configurable"))
		{
			return;
		}

		// The finished callback shows the success alert for the configurable variant and refreshes
		// the preview even on failure.
		BuildPublishCentralImplementation.BuildAndPublishWebsiteConfigurable(
			() =>
			{
				new BuildPublishAlertController().CheckShowAlert(BuildPublishAlertKind.BeforeBuildAndPublishWebsiteConfigurable);
			},
			(info) =>
			{
				if (info?.Error == null)
				{
					new BuildPublishAlertController().CheckShowAlert(BuildPublishAlertKind.AfterSuccessBuildAndPublishWebsiteConfigurable);
				}
				
				var page = BuildPublishCentralHelper.DetectPageIntelligent(null, null);
				var mfHelper = new MainShellFormPreviewHelper(
					MainHost.Instance.ApplicationContext?.MainForm);
				mfHelper.CheckDoUpdatePreview(null, page.WantPhp());
			});
	}

	/// <summary>
	/// Wie die Bezeichnung besagt.
	/// </summary>
	/// <returns></returns>
	private static bool isProjectUsableForPublish()
	{
		// Read once so the three checks below test the same project object.
		var project = MainHost.Instance.Project;

		// True only for a non-null, loaded project that has a data querier. This single rule is
		// shared by the enable checks and by the execution guards of all three publish variants.
		return (project != null) && project.IsLoaded && project.HasDataQuerier;
	}

	#endregion

	#endregion
}
