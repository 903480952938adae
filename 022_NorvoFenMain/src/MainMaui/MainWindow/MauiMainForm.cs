/*
 * Hosts a Blazor web view inside a Windows Forms window and links it to the application host. The
 * constructor creates the shared MainFormContext, binds the handler for messages from Blazor,
 * builds a service container for the web view, picks a light or dark host page from the skin, and
 * mounts MainIndex. Messages from Blazor are queued on the host's idle queue and dispatched by
 * name. Messages toward the inner iframe are sent after the Blazor component has initialized. On
 * closing, the form saves its window state, notifies Blazor and waits up to 30 seconds, and once
 * closed it stops the application.
 */
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Components.WebView;
using Microsoft.AspNetCore.Components.WebView.WindowsForms;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using CurrieTechnologies.Razor.SweetAlert2;
using CurrieTechnologies.Razor.Clipboard;
using Blazored.Toast;
using NorvoFen.CommonInterfaces;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.Main.Html.WebView2;
using NorvoFen.Main.MainMaui.Components.Main;
using NorvoFen.Main.MainMaui.Components.NotifyBars;
using NorvoFen.Main.MainMaui.MainWindow.Context;
using NorvoFen.Main.MainMaui.MainWindow.BusinessLogic;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.MainMaui.MainWindow.Helper;
using NorvoFen.Main.MainMaui.MainWindow.WebView;
using NorvoFen.Main.MainMaui.MainWindow.WebViewScriptCommunication.Models;
using NorvoFen.Main.MainMaui.WebServer;
using NorvoFen.Main.WebAccess;
using NorvoFen.RuntimeBase;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBase.Persistence.Project;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using Zeta.VoyagerLibrary.Core.Tools.Zsp;
using NorvoFen.ExtendedControls.Core.Specialized.MessageBox;
using NorvoFen.Main.MainMaui.Components.About.ShowAbout;
using NorvoFen.Main.WinForms.MainWindow.BusinessLogic;
using NorvoFen.LicensingV17;
using Blazored.Modal;
using NorvoFen.Main.MainMaui.WebView2.CookieAccess;
using NorvoFen.Main.WinForms.Dms.Assignments.DmsAssignmentList.HelperClasses;
using ZetaShortPaths;
using ZetaAsync;
using Zeta.VoyagerLibrary.Core.WinForms.Persistance;

namespace NorvoFen.Main.MainMaui.MainWindow;

/// <summary>
/// Hauptfenster der Producer Web-Anwendung.
/// Basiert auf einer Windows-Form im Hintergrund und einer Blazor-WebView im Vordergrund.
/// </summary>
public partial class MauiMainForm 
  : DevExpressXtraFormBase
  , IUICommandRoutingTarget
{
  /// <summary>
  /// Konstruktor.
  /// </summary>
  public MauiMainForm()
  {
    Context = new MainFormContext { MainForm = this };
    // Binds OnMessageFromBlazor as the receiver of Blazor messages. This runs before
    // InitializeComponent and the design-mode check, so the binding exists even in the designer.
    Context.Communication.CheckBindMessageFromBlazor(this, OnMessageFromBlazor);
    InitializeComponent();
    // In the designer the constructor stops once the controls are built. No routing target,
    // service container, host page or root component is set up, and UIContextChangePreventer stays
    // null.
    if (DesignModeHelper.IsDesignMode)
    {
      return;
    }

    SetTitle();
    // Registers the form as a command routing target; OnDisposing removes it again.
    UICommandRoutingEngine.Current.AddTarget(this);
    UIContextChangePreventer = new MauiUIContextChangePreventer(Self);

    var services = new Microsoft.Extensions.DependencyInjection.ServiceCollection();

    // The initializing handler is attached before the services are set and Connect is called, so
    // it is in place when the web view creates its browser environment.
    WebView2Helper.InitializeForBlazorWebView();
    blazorWebView.BlazorWebViewInitializing += blazorWebView_BlazorWebViewInitializing;

    services.AddWindowsFormsBlazorWebView();
    services.AddBlazorWebViewDeveloperTools();
    services.AddDevExpressBlazor(configure =>
    {
      configure.BootstrapVersion = DevExpress.Blazor.BootstrapVersion.v5;
    });
    services.AddSweetAlert2(options =>
    {
      options.Theme = CurrieTechnologies.Razor.SweetAlert2.SweetAlertTheme.Default;
      options.DefaultOptions = new CurrieTechnologies.Razor.SweetAlert2.SweetAlertOptions
      {
        HeightAuto     = false,
        AllowOutsideClick = false
      };
    });
    services.AddBlazoredToast();
    services.AddClipboard();
    services.AddNotifyBar();
    services.AddBlazoredModal();
    services.AddBlazorWebViewLogging();
    // The same Context instance is both injected and cascaded, so every component shares the
    // form's state.
    services.AddSingleton(Context);
    services.AddCascadingValue<MainFormContext>(_ => Context);
    
    // Only the Light skin gets index.light.html; every other skin type gets the dark page.
    blazorWebView.HostPage = SkinningConfiguration.ProducerSkinManager.Instance.WhichSkin() == ProducerSkinType.Light
      ? "wwwroot/index.light.html"
      : "wwwroot/index.dark.html";
    // The provider is built here, so services added to the collection after this line never reach
    // the web view.
    blazorWebView.Services = services.BuildServiceProvider();
    blazorWebView.Connect(this);
    // MainIndex renders into the element with id "app" in the chosen host page.
    blazorWebView.RootComponents.Add<MainIndex>("#app");

    Context.Communication.OnLicenseChanged.Add(OnProjectLoaded, true);
    Context.Communication.OnLicenseChanged.Add(OnProjectClosed, true);
    Context.Communication.OnLicenseChanged.Add(OnLicenseChanged, true);
  }

  /// <summary>
  /// Beim Initialisieren der BlazorWebView die konfigurierten zusätzlichen Browser-Argumente setzen.
  /// </summary>
  /// <param name="sender"></param>
  /// <param name="e"></param>
  private void blazorWebView_BlazorWebViewInitializing(object sender, BlazorWebViewInitializingEventArgs e)
  {
    // Each option appends its flag wrapped in spaces, so concatenated flags stay separate. The ??=
    // creates EnvironmentOptions only when it is first needed and keeps any existing instance.
    // With both flags set and no prior arguments, the string becomes " --disable-web-security
    // --unsafely-disable-devtools-self-xss-warnings ".
    if (DevToolsUIController.DisableWebSecurity)
    {
      LogAndTraceHelper.LogError("Disabling web security for BlazorWebView.");
      e.EnvironmentOptions ??= new ();
      e.EnvironmentOptions.AdditionalBrowserArguments += " --disable-web-security ";
    }
    if (PersistanceHelper.RestoreValue("blazorWebView.disableDevToolsSelfXssWarnings").ToBoolean())
    {
      LogAndTraceHelper.LogError("Disabling DevTools Self-XSS-Warnings for BlazorWebView.");
      e.EnvironmentOptions ??= new ();
      e.EnvironmentOptions.AdditionalBrowserArguments += " --unsafely-disable-devtools-self-xss-warnings ";
    }

    // A persisted value that is null, empty or whitespace adds nothing; any other value is
    // appended verbatim.
    var additionalArguments = PersistanceHelper.RestoreValue("blazorWebView.additionalBrowserArguments")?.ToString();
    if (!string.IsNullOrWhiteSpace(additionalArguments))
    {
      LogAndTraceHelper.LogError($"Adding additional browser arguments for BlazorWebView: '{additionalArguments}'.");
      e.EnvironmentOptions ??= new ();
      e.EnvironmentOptions.AdditionalBrowserArguments += $" {additionalArguments} ";
    }
  }

  private void OnProjectLoaded(object sender, EventArgs e)
  {
    SetTitle();
  }

  /// <summary>
  /// Refreshes the title, and restarts only while the host reports a restart in progress.
  /// ForcedApplicationExit is set before Close, so it is already set while the closing handlers
  /// run.
  /// </summary>
  private void OnProjectClosed(object sender, EventArgs e)
  {
    SetTitle();
    if (!MainHost.Instance.IsRestarting)
    {
      return;
    }

    MainHost.Instance.ForcedApplicationExit = true;
    Context.MainForm.Close();
    System.Windows.Forms.Application.Restart();
  }

  private void OnLicenseChanged(object sender, EventArgs e)
  {
    SetTitle();
    // Besides the title, the widget selection cache of the current project is refilled after a
    // license change.
    MainHost.Instance.Project.WidgetSelectionCacheManager.Refill();
  }

  /// <inheritdoc />
  public MauiUIContextChangePreventer UIContextChangePreventer { get; }

  /// <inheritdoc />
  public Form Self => this;

  /// <summary>
  /// stupid Windows-Form-Initializer.
  /// </summary>
  /// <param name="wantLoad">File or Folder to automatically load at startup or null.</param>
  /// <param name="wasImport">true when calls after an import </param>
  public void Initialize(ZspFileOrDirectoryInfo wantLoad, bool wasImport)
  {
    // Only stores the startup target and the import flag in the context; nothing is loaded here.
    Context.Project.FileOrFolderPathToLoadWebProjectFrom = wantLoad;
    Context.Project.WantNotifyImport = wasImport;
  }

  /// <inheritdoc />
  public MauiBlazorWebView WebView => blazorWebView;

  /// <inheritdoc />
  private async Task OnMessageFromBlazor(MessageFromBlazorModel arg)
  {
    // The handler only enqueues the work and returns at once. The switch runs later on the idle
    // queue, so an exception such as the one for an unknown message arises inside the queued item,
    // not in the caller.
    MainHost.Instance.IdleQueueProcessor.AddAsync($"Nachricht '{arg.Message}' von Blazor erhalten.", async () => 
    {
      switch (arg.Message)
      {
        case "ShowMessageBox":
          // The payload is cast directly. The message box is rebuilt with this form as owner and
          // the application title as caption, and hyperlink clicks are opened with ShellExecute.
          var messageBoxInformation = (MyMessageBoxInformation)arg.Payload;
          MainHost.Instance.MessageBoxShow(new MyMessageBoxInformation
          {
            Owner = this,
            Text = messageBoxInformation.Text,
            Caption = RuntimeBaseConfiguration.ApplicationTitle,
            Icon = messageBoxInformation.Icon,
            Buttons = messageBoxInformation.Buttons,
            DefaultButton = messageBoxInformation.DefaultButton,
            HyperlinkClick = (o, args) =>
            {
              MainHost.Instance.ShellExecute(args.Link);
            }
          });
          break;
        case "OpenUrlInBrowser":
          MainHost.Instance.ShellExecute(arg.Payload as string);
          break;
        case "ExecuteCommand":
          var engine = UICommandRoutingEngine.Current;
          var command = (UICommand)arg.Payload;
          // The optional "args" entry in Data is used only if it is a UICommandArgs; otherwise
          // UICommandArgs.Empty is passed.
          var commandArgs = arg.Data.TryGetValue("args", out var dc) && dc is UICommandArgs ud
            ? ud
            : UICommandArgs.Empty;
          engine.ExecuteCommandIfEnabled(command, commandArgs);
          break;
        default:
          throw new ArgumentOutOfRangeException("Message", arg.Message, "Unbekannte Nachricht von Blazor.");
      }

      await Task.CompletedTask;
    });

    await Task.CompletedTask;
  }

  /// <summary>
  /// Nachricht für das innere iframe senden.
  /// </summary>
  /// <param name="message">Der Text der Nachricht</param>
  /// <param name="data">Die Daten der Nachricht.</param>
  /// <param name="viaIdleQueue">true wenn die Nachricht asynchron per Idle-Queue versendet werden soll.</param>
  public async Task PostMessageToInnerIFrame(string message, object data, bool viaIdleQueue = true)
  {
    // Waits until the Blazor component is initialized, then wraps the message and data in a
    // PreviewJsPostMessageToInnerIFrame message for the Blazor side.
    async Task Ccalc()
    {
      await Context.WaitUntilBlazorComponentIsInitialized();
      await Context.Communication.OnMessageFromWinForms.InvokeAsync(new MessageFromWinFormsModel
      {
        Message = "PreviewJsPostMessageToInnerIFrame",
        Payload = new PreviewJsPostMessageToInnerIFrameModel
        {
          Message = message,
          Data    = data
        }
      });
    }
    // With viaIdleQueue true, which is the default, the send is only queued and the method returns
    // before it happens. With false, the caller awaits the whole send.
    if (viaIdleQueue)
    {
      MainHost.Instance.IdleQueueProcessor.AddAsync($"PostMessageToInnerIFrame('{message}'.", Ccalc);
    }
    else
    {
      await Ccalc();
    }
    await Task.CompletedTask;
  }


  /// <inheritdoc />
  protected override void OnDisposing(EventArgs args)
  {
    // Undoes the constructor's routing registration and disposes the context before the base class
    // disposes.
    UICommandRoutingEngine.Current.RemoveTarget(this);
    ((IDisposable)Context).Dispose();
    base.OnDisposing(args);
  }

  /// <summary>
  /// Der Kontext des Main-Forms.
  /// </summary>
  public MainFormContext Context { get; }

  /// <summary>
  /// Initialisiert den Titel des Hauptfensters.
  /// </summary>
  private void SetTitle()
  {
    // The title is the application title after ReplaceApplicationTitle, followed by the license
    // edition name.
    Text = appendEdition(RuntimeBaseConfiguration.ReplaceApplicationTitle(RuntimeBaseConfiguration.ApplicationTitle));
  }

  private static string appendEdition(string title)
  {
    // A null title becomes empty. Trimming removes the stray space: "NorvoFen" with edition "Pro"
    // gives "NorvoFen Pro", a null title gives "Pro", and an empty edition gives "NorvoFen".
    title ??= string.Empty;
    title += " " + LicenseManager.Instance.CurrentVersionName;
    title = title.Trim();
    return title;
  }

  /// <inheritdoc />
  protected override void WndProc(ref Message m)
  {
    // The base class handles the message first; app activation is then forwarded to the host.
    base.WndProc(ref m);
    if (m.Msg == 0x001C) // WM_ACTIVATEAPP
    {
      MainHost.Instance.NotifyActivateApp(m);
    }
  }

  /// <summary>
  /// Beim Laden des Form: Position und Größe des Fensters wiederherstellen.
  /// </summary>
  /// <param name="sender">Der Sender.</param>
  /// <param name="e">Die Ereignisparameter.</param>
  private void MauiMainForm_Load(object sender, EventArgs e)
  {
    // Restores the saved position and size without keeping the window ratio, and suggests 100
    // percent zoom.
    var restoreInformation = new RestoreInformation
    {
      RespectWindowRatio = false,
      SuggestZoomPercent = 100,
    };

    RestoreResult restoreResult = WinFormsPersistanceHelper.RestoreState(this, restoreInformation);

    // auch aus Multimonitor-Gründen nicht immer zentrieren - sonst nervig

    if (!restoreResult.DidMoveForm)
    {
      // Centering happens only when the restore did not move the form. The idle queue is
      // reconnected afterwards in either case.
      CenterToScreen();
    }

    MainHost.Instance.IdleQueueProcessor.Reconnect();
  }
  /// <summary>
  /// Beim Anzeigen des Form.
  /// </summary>
  /// <param name="sender">Der Sender.</param>
  /// <param name="e">Die Ereignisparameter.</param>
  private void MauiMainForm_Shown(object sender, EventArgs e)
  {
    
  }

  /// <summary>
  /// Beim Schließen des Form: Position und Größe des Fensters speichern.
  /// </summary>
  /// <param name="sender">Der Sender.</param>
  /// <param name="e">Die Ereignisparameter.</param>
  private async void MauiMainForm_FormClosing(object sender, FormClosingEventArgs e)
  {
    // Window state is saved before anything else, so it is kept even if the Blazor handshake
    // fails. Exceptions are logged and reported to the host, not rethrown.
    try
    {
      LogAndTraceHelper.LogInfo("MauiMainForm_FormClosing.");
      WinFormsPersistanceHelper.SaveState(Self);
      // When BeginClose returns false, the Blazor notification and the wait are skipped.
      if (Context.ClosingHelper.BeginClose())
      {
        var timeout = TimeSpan.FromSeconds(30);
        using CancellationTokenSource cts = new(timeout);

        var task = Context.Communication.OnMessageFromWinForms.InvokeAsync(new()
        {
          Message = "MainFormClosing"
        });
        // Completes when the Blazor handler finishes or after 30 seconds, whichever comes first. A
        // timeout only logs a warning, and closing continues either way.
        var completedTask = await Task.WhenAny(task, Task.Delay(timeout, cts.Token));
        if (completedTask == task)
        {
          LogAndTraceHelper.LogInfo("Blazor-Komponente hat auf MainFormClosing reagiert.");
        }
        else
        {
          LogAndTraceHelper.LogWarn("Timeout beim Warten auf Blazor-Komponente.");
        }

        // Then waits, with the same 30-second limit, until the closing helper reports that the
        // form may close.
        await Context.ClosingHelper.WaitUntilCanClose(timeout);
      }

      // Removes the license-change subscription that the constructor added for OnLicenseChanged.
      Context.Communication.OnLicenseChanged.Remove(OnLicenseChanged);
    }
    catch (Exception exc)
    {
      LogAndTraceHelper.LogError(exc, "Fehler beim Schließen des Hauptfensters.");
      MainHost.Instance.NotifyAboutException(exc);
    }
  }

  /// <summary>
  /// Wenn das MainForm wirklich schließt, wird der WebServer gestoppt.
  /// </summary>
  /// <param name="sender">Der Sender.</param>
  /// <param name="e">Ereignisparameter.</param>
  private void MauiMainForm_Closed(object sender, EventArgs e)
  {
    LogAndTraceHelper.LogInfo("MauiMainForm_Closed.");
    // Closed fires after closing has completed; at that point the application is stopped through
    // MauiProgramAdditions.
    MauiProgramAdditions.StopApplication();
  }

  /// <inheritdoc />
  bool IUICommandRoutingTarget.IsCommandRoutingActive => true;

  /// <inheritdoc />
  Control IUICommandRoutingTarget.ObservableControl => this;

  /// <inheritdoc />
  UICommandResultInformation IUICommandRoutingTarget.CheckCommandEnabled(ref bool isEnabled, UICommand command, UICommandArgs args)
  {
    // Neither routing member changes isEnabled or runs anything. Both return ContinueRouting, so
    // routing always moves past this form.
    return UICommandResultInformation.ContinueRouting;
  }

  /// <inheritdoc />
  UICommandResultInformation IUICommandRoutingTarget.ExecuteCommand(UICommand command, UICommandArgs args)
  {
    return UICommandResultInformation.ContinueRouting;
  }

  /// <summary>
  /// Ermittelt den Status eines Modifierkeys.
  /// </summary>
  /// <param name="control">Der gewählte Modifierkey.</param>
  /// <returns></returns>
  public bool ModifierKeysHasFlag(Keys control)
  {
    // Returns true if the given key is currently held. For a combined value, every key in it must
    // be held, because HasFlag requires all bits.
    return Control.ModifierKeys.HasFlag(control);
  }

  /// <summary>
  /// Öffnet den WebView2-DevTools-Dialog.
  /// </summary>
  public void ShowDeveloperTools()
  {
    // Opens the developer tools for the inner WebView2 control, not for the wrapper control.
    DevToolsUIController.ShowDeveloperTools(WebView.WebView);
  }

  /// <summary>
  /// Setzt den Wartezeiger für dieses Fenster.
  /// </summary>
  /// <param name="set">WaitCursor wenn true, sonst Default.</param>
  public void SetWaitCursor(bool set)
  {
    // The cursor is set on the form, the wrapper and the inner browser control. DoEvents then
    // processes pending messages so the change shows at once.
    var cursor = set ? Cursors.WaitCursor : Cursors.Default;
    Cursor = cursor;
    WebView.Cursor = cursor;
    WebView.WebView.Cursor = cursor;
    System.Windows.Forms.Application.DoEvents();
  }
}
