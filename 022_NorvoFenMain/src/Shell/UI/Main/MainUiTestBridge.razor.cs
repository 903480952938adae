/*
 * Blazor component that, only in UI test mode, pushes a state snapshot and a .NET object reference
 * to a JavaScript bridge after each render. The JavaScript side then calls the invokable methods
 * to build, open or read a header/tabs test article, inspect startup connectivity, open the AI
 * test dialog or read project details. Every invokable method first checks test mode, and the
 * article and inspection methods also require a loaded project. Dispose releases the object
 * reference that the first snapshot push creates.
 */
using Blazored.Modal.Services;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using System.Text.Json;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.Main.Program.AiTest;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputsDedicatedDialogs.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Layouts.Templates.Files;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.Main.Shell.UI.Navigation;
using NorvoFen.Main.UI.Base;
using Zeta.VoyagerLibrary.Core.Common;

namespace NorvoFen.Main.Shell.UI.Main
{
  public partial class MainUiTestBridge : RalvenorComponentBase, IDisposable
  {
    /// <summary>
    /// Created once on the first snapshot push and reused afterwards, so JavaScript keeps one
    /// handle to this component; released in Dispose.
    /// </summary>
    private DotNetObjectReference<MainUiTestBridge> dotNetObjectReference;
    [Microsoft.AspNetCore.Components.Inject]
    private NorvoFen.Main.Shell.MainWindow.Context.MainFormContext Context
    {
      get;
      set;
    }
    [Microsoft.AspNetCore.Components.Parameter]
    public bool IsBusy { get; set; }

    [Microsoft.AspNetCore.Components.Parameter]
    public string LoadingText { get; set; }

    /// <summary>
    /// Read from the command line on each access; it gates the snapshot push and every JS-invokable
    /// entry point.
    /// </summary>
    private bool WantRenderBridge
    {
      get
      {
        return NorvoFen.RuntimeBase.App.ProducerCommandLineInfo.Current.WantUiTestMode;
      }
    }

    /// <summary>
    /// Busy when the parent says so or when at least one main-index loading panel is still counted
    /// as shown, e.g. count 1 with IsBusy false still reports busy.
    /// </summary>
    private bool IsBusyEffective
    {
      get
      {
        return IsBusy || Context.Modals.MainIndexLoadingPanelShowCount > 0;
      }
    }

    private static bool IsProjectLoaded
    {
      get
      {
        return NorvoFen.Main.AppHost.MainHost.Instance.Project.IsLoaded;
      }
    }

    private MenuItemKind ActiveNavigationKind
    {
      get
      {
        return Context.LeftNavigation.ActiveItem;
      }
    }

    private string ActiveNavigation
    {
      get
      {
        return ActiveNavigationKind.ToString();
      }
    }

    private string ActiveNavigationTestId
    {
      get
      {
        return GetNavigationTestId(ActiveNavigationKind);
      }
    }

    /// <summary>
    /// Runs after every render, not only the first, so the JavaScript snapshot follows each state
    /// change; outside UI test mode nothing is sent.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
      await base.OnAfterRenderAsync(firstRender);

      if (!WantRenderBridge)
      {
        return;
      }

      try
      {
        // A null LoadingText becomes an empty string, and updatedAt uses the round-trip ISO 8601
        // format, so these fields always reach JavaScript as strings.
        await JSRuntime.InvokeVoidAsync("zpUiTestBridge.setSnapshot", new
        {
          available = true,
          connected = true,
          isBusy = IsBusyEffective,
          loadingText = LoadingText ?? string.Empty,
          isProjectLoaded = IsProjectLoaded,
          activeNavigation = ActiveNavigation,
          activeNavigationTestId = ActiveNavigationTestId,
          updatedAt = DateTimeOffset.UtcNow.ToString("O")
        });

        dotNetObjectReference ??= DotNetObjectReference.Create(this);

        // The same reference is handed over again on every render.
        await JSRuntime.InvokeVoidAsync("zpUiTestBridge.setDotNetObject", dotNetObjectReference);
      }
      catch (Exception ex)
      {
        // Interop failures are logged as warnings and swallowed, so a missing or failing bridge
        // script does not break rendering.
        NorvoFen.CommonInterfaces.LogAndTraceHelper.LogWarn(ex, "UI-Test-Bridge konnte den Snapshot nicht an JavaScript übertragen.");
      }
    }

    /// <summary>
    /// Drives the header/tabs test fixture: the theme actions switch the skin, the create actions
    /// build a new article, and open and read act only on an existing fixture article matched by
    /// name and style. The anonymous results are serialized back to JavaScript.
    /// </summary>
    [JSInvokable]
    public async Task<object> Issue921HeaderFixtureFromUiTestBridgeAsync(string action, int articleId)
    {
      if (!WantRenderBridge)
        throw new InvalidOperationException("Nur im UI-Testmodus erlaubt.");
      var project = NorvoFen.Main.AppHost.MainHost.Instance.Project;
      if (!project.IsLoaded)
        throw new InvalidOperationException("Testprojekt fehlt.");
      // The temp root always ends with exactly one separator, so a sibling such as C:\TempX\proj
      // fails the prefix check against C:\Temp\.
      var tempRoot = Path.GetFullPath(Path.GetTempPath()).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
      var projectRoot = Path.GetFullPath(project.BaseFolderPath.FullName);
      if (!projectRoot.StartsWith(tempRoot, StringComparison.OrdinalIgnoreCase))
        throw new InvalidOperationException("Die Fixture benötigt eine temporäre Projektkopie.");
      // Walks from the project root up through its parents while the path is at least as long as
      // the temp root. With temp C:\Temp\ (8 chars) and project C:\Temp\p\a it checks C:\Temp\p\a
      // and C:\Temp\p, then stops at C:\Temp (7 chars); any reparse point on that chain aborts. An
      // empty string ends the loop when no parent exists.
      for (var path = projectRoot; path.Length >= tempRoot.Length; path = Path.GetDirectoryName(path) ?? "")
        if (Directory.Exists(path) && (File.GetAttributes(path) & FileAttributes.ReparsePoint) != 0)
          throw new InvalidOperationException("Keine verknüpften Testpfade erlaubt.");
      // Switches to the requested skin with the flag true, then back to the previously configured
      // skin with false, and reports the short name of whichever skin is current afterwards.
      if (action is "theme-light" or "theme-dark")
      {
        var skin = NorvoFen.ExtendedControls.Core.SkinningConfiguration.ProducerSkinManager.Instance;
        var restoreSkin = skin.WhichSkinUnexpanded();
        skin.SwitchSkin(action == "theme-dark" ? ProducerSkinType.Dark : ProducerSkinType.Light, true);
        skin.SwitchSkin(restoreSkin, false);
        return new { themeName = skin.CurrentSkin?.InternalNameShort };
      }
      if (action is "create" or "create-empty" or "create-tabs")
      {
        // Uses the first active visible folder and the first page found deep inside it; First
        // throws if there is none.
        var folder = project.PageManager.GetAllProjectFolders(PageActiveMode.Active, PageVisibleMode.VisibleOnly).First();
        var page = project.PageManager.GetAllProjectFolderPagesDeep(folder.ID, PageActiveMode.Active, PageDirtyMode.Clean, StoreInformation.All)
          .First(item => item.IsPage);
        // create-tabs uses the zptabs style with two tabs in any allowed area; the other two use
        // singleheader in the Header area, and create-empty leaves the header image blank.
        bool tabs = action == "create-tabs", emptyImage = action == "create-empty";
        var created = createHeaderFixtureArticle(page, tabs ? "UI-Test #921 Tabs" : emptyImage ? "UI-Test #921 Header ohne Bild" : "UI-Test #921 Header", tabs ? "zptabs" : "singleheader", (candidate, _) =>
        {
          if (tabs)
          {
            candidate.Values["tab-count"] = "2";
            for (var index = 1; index <= 2; index++)
            {
              candidate.Values[$"tab-title-{index}"] = $"Tab {index}";
              candidate.Values[$"tab-content-{index}"] = "<p>Beschreibung vor Bearbeitung.</p>";
            }
          }
          else
          {
            candidate.Values["header-count"] = "1";
            // Otherwise the image refers to the first image asset by object ID; First throws when
            // the project has no images.
            candidate.Values["header-image-1"] = emptyImage ? string.Empty : $"oid://image/{project.AssetManager.GetAllImageAssets().First().ObjectID}";
            candidate.Values["header-title-1"] = "Header #921";
            candidate.Values["header-description-1"] = "<p>Beschreibung vor Bearbeitung.</p>";
          }
        }, tabs ? null : "Header");
        // Returns the text a later edit is expected to change: the first tab content for zptabs,
        // else the first header description.
        return new { created.ID, descriptionAfter = created.Values[created.StyleName == "zptabs" ? "tab-content-1" : "header-description-1"] as string, projectRoot = project.BaseFolderPath.FullName };
      }
      var article = project.ArticleManager.GetArticleByID(articleId) ?? throw new InvalidOperationException("Testheader fehlt.");
      // An unknown ID throws, and any article outside the three fixture name/style pairs is
      // rejected, so open and read never touch other content.
      if ((article.Name is not ("UI-Test #921 Header" or "UI-Test #921 Header ohne Bild") || article.StyleName != "singleheader")
        && (article.Name != "UI-Test #921 Tabs" || article.StyleName != "zptabs"))
        throw new InvalidOperationException("Nur die Header-/Tabs-Fixture #921 ist erlaubt.");
      if (action == "open")
      {
        // The disposable returned by the edit access check is kept until the method returns, so it
        // spans the whole dialog.
        using var access = project.AccessControlCentral.Check(NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl.AccessOperation.Edit, article);
        var modalResult = await ArticleEditDedicatedComponentHelper.ShowArticleEditDedicatedComponent(Modal, article, null);
        return new { opened = modalResult.Confirmed };
      }
      if (action != "read")
        throw new ArgumentOutOfRangeException(nameof(action));
      return new { article.ID, descriptionAfter = article.Values[article.StyleName == "zptabs" ? "tab-content-1" : "header-description-1"] as string, projectRoot = project.BaseFolderPath.FullName };
    }
    /// <summary>
    /// Builds the container, paragraph and column chain a new article needs, then the article
    /// itself. Each is stored before the next is created because every part references the IDs of
    /// the ones before it.
    /// </summary>
    private WebArticle createHeaderFixtureArticle(WebPage page, string name, string styleName, Action<WebArticle, object> configure, string preferredArea)
    {
      var project = NorvoFen.Main.AppHost.MainHost.Instance.Project;
      var style = project.StyleManager.GetArticleStyleByName(styleName) ?? throw new InvalidOperationException($"Teststil fehlt: {styleName}");
      var pageInfo = PageTemplateFileManager.GetPageTemplateInfo(page);
      // Picks the first template area that matches preferredArea (any area when null) and either
      // restricts no styles or allows this style, compared case-insensitively. Missing template
      // info or no match throws.
      var area = pageInfo?.AreaInfos?.FirstOrDefault(item =>
          (preferredArea == null || item.Name.Equals(preferredArea, StringComparison.OrdinalIgnoreCase))
          && (!project.PageManager.GetValidArticleStyleNames(page, item.Name, true).Any()
             || project.PageManager.GetValidArticleStyleNames(page, item.Name, true).Contains(style.Name, StringComparer.OrdinalIgnoreCase)))?.Name
        ?? throw new InvalidOperationException($"Testbereich fehlt: {styleName}");
      var container = new WebContainer(project) { AreaName = area, PageID = page.ID };
      container.Store(StoreInformation.All);
      var paragraph = new WebParagraph(project) { AreaName = area, PageID = page.ID, ContainerID = container.ID, OrderPosition = 0 };
      paragraph.Store(StoreInformation.All);
      var column = new WebParagraphColumn(project) { AreaName = area, PageID = page.ID, ContainerID = container.ID, ParagraphID = paragraph.ID, OrderPosition = 0 };
      column.Store(StoreInformation.All);
      // An OrderPosition one above the area's highest places the article last.
      var article = new WebArticle(page)
      {
        PageID = page.ID,
        AreaName = area,
        StyleName = style.Name,
        EditorType = style.EditorType,
        Name = name,
        OrderPosition = project.ArticleManager.GetHighestArticlePosition(page, area) + 1,
        ContainerID = container.ID,
        ParagraphID = paragraph.ID,
        ParagraphColumnID = column.ID
      };
      article.SetDefaultItemTemplate();
      article.FillThingsFromStyle(style);
      WebArticleManager.FillDefaultValuesFromStyle(article, style);
      // Caller values overwrite the defaults filled from the style just above, before the single
      // final store; the style is passed as the second argument.
      configure(article, style);
      article.Store(StoreInformation.All);
      return article;
    }

    /// <summary>
    /// Opens the AI test dialog without waiting for it to close; outside UI test mode it does
    /// nothing instead of throwing.
    /// </summary>
    [JSInvokable]
    public Task OpenAiTestDialogFromUiTestBridgeAsync()
    {
      if (WantRenderBridge)
        AiTestComponentHelper.ShowAiTestComponentNonBlocking(Modal);
      return Task.CompletedTask;
    }
    private static string BoolAttribute(bool value)
    {
      return value ? "true" : "false";
    }

    /// <summary>
    /// Maps each navigation kind to the fixed test ID sent in the snapshot; unlisted kinds give an
    /// empty string.
    /// </summary>
    private static string GetNavigationTestId(MenuItemKind item)
    {
      return item switch
      {
        MenuItemKind.Websites => "zp-nav-websites",
        MenuItemKind.Pages => "zp-nav-pages",
        MenuItemKind.Settings => "zp-nav-settings",
        MenuItemKind.Recycler => "zp-nav-recycler",
        MenuItemKind.Publish => "zp-nav-publish",
        MenuItemKind.Developer => "zp-nav-developer",
        MenuItemKind.Shop => "zp-nav-shop",
        MenuItemKind.Program => "zp-nav-program",
        MenuItemKind.Help => "zp-nav-help",
        _ => string.Empty
      };
    }
    /// <summary>
    /// Nulling the field lets a later render create a fresh reference.
    /// </summary>
    public void Dispose()
    {
      dotNetObjectReference?.Dispose();
      dotNetObjectReference = null;
    }
    /// <summary>
    /// Startup connectivity hook: reports the startup state, the options or a public HTTP
    /// diagnostic, or starts a probe with a chosen transport mode.
    /// </summary>
    [JSInvokable]
    public async Task<object> StartupConnectivityFixtureFromUiTestBridge(string action, string mode)
    {
      if (!WantRenderBridge)
      {
        throw new InvalidOperationException("Startup fixtures require UI test mode.");
      }

      // startup-state answers before the splash check; every other action first asserts that the
      // splash screen is hidden.
      if (action == "startup-state")
      {
        return NorvoFen.Main.App.StartupNetworkWork.GetUiTestSnapshot();
      }

      NorvoFen.Main.Tools.Splash.SplashScreenController.AssertSplashScreenHidden();
      if (action == "configuration")
      {
        var options = NorvoFen.Main.WebAccess.InternetConnectionChecker.Options;
        return new
        {
          options.PublicHttpCheckEnabled,
          endpoint = NorvoFen.Main.WebAccess.ConnectivityOptions.FormatEndpointForLog(options.PublicHttpCheckUrl),
          options.ProbeTimeoutSeconds,
          options.SuccessCacheSeconds,
          options.FailureCacheSeconds,
          options.VerboseLogging,
          options.RejectedKeys
        };
      }

      if (action == "public-diagnostic")
      {
        // Runs the public HTTP diagnostic directly and returns its failure kind as text together
        // with its phase.
        var result = await NorvoFen.Main.WebAccess.InternetConnectionChecker.CheckPublicHttpDiagnosticAsync(false);
        return new { failure = result.Failure.ToString(), result.Phase };
      }

      if (action == "probe")
      {
        // A null mode falls back to ready. The probe is started without awaiting, so the returned
        // snapshot may show the state while the probe is still running.
        NorvoFen.Main.App.StartupNetworkWork.SetUiTestTransport(mode ?? "ready");
        ObserveUiTestProbeAsync();
      }
      else if (action != "inspect")
      {
        // inspect falls through to the snapshot; any other action is rejected.
        throw new ArgumentOutOfRangeException(nameof(action));
      }

      return NorvoFen.Main.App.StartupNetworkWork.GetUiTestSnapshot();
    }

    /// <summary>
    /// Runs the startup check for a started probe. Since no caller awaits this task, cancellation
    /// is ignored and other errors are logged here rather than lost.
    /// </summary>
    private static async Task ObserveUiTestProbeAsync()
    {
      try
      {
        await NorvoFen.Main.App.StartupNetworkWork.CheckAsync(false, true);
      }
      catch (OperationCanceledException)
      {
      }
      catch (Exception ex)
      {
        NorvoFen.CommonInterfaces.LogAndTraceHelper.LogError(ex, "UI-Test-Verbindungsprüfung fehlgeschlagen.");
      }
    }

    /// <summary>
    /// Returns the loaded project's path, the build/publish idle state, and the database and
    /// program versions read from dynamic settings.
    /// </summary>
    [JSInvokable]
    public object GetCurrentProjectInspectionFromUiTestBridgeAsync(string[] projectFolderNames = null)
    {
      if (!WantRenderBridge)
        throw new InvalidOperationException("Nur im UI-Testmodus erlaubt.");
      var project = NorvoFen.Main.AppHost.MainHost.Instance.Project;
      if (!project.IsLoaded)
        throw new InvalidOperationException("Kein Projekt geladen.");
      return new
      {
        projectPath = project.BaseFolderPath.FullName,
        isIdle = NorvoFen.Main.BuildPublish.StatusIndicator.BuildPublishUIController.Instance.IsIdle,
        databaseVersion = ConvertHelper.ToInt32(project.SettingsDynamic["DatabaseVersion"]),
        programVersion = ConvertHelper.ToString(project.SettingsDynamic["ProgramVersion"])
      };
    }
  }
}
