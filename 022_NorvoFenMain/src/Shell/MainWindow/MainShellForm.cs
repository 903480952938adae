/*
 * Hosts the application's main window: a skinned WinForms form filled by one Blazor web view, with
 * the two sides talking through the shared MainFormContext. The constructor builds the context,
 * configures culture, services and the skin-specific host page, then subscribes to project and
 * license events that refresh the title. Messages from Blazor and outgoing iframe posts are run
 * through the host's idle queue rather than inline. In UI test mode the web view gets a remote
 * debugging port, which is also written once per process to a file for the test runner. Closing
 * saves window state, waits for the Blazor side with timeouts, and stops the internal web server.
 */
using System.Windows.Forms;
using System.Text.Json;
using CurrieTechnologies.Razor.Clipboard;
using CurrieTechnologies.Razor.SweetAlert2;
using DevExpress.Blazor.Configuration;
using DevExpress.Utils;
using Microsoft.AspNetCore.Components.WebView;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Web.WebView2.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.LicensingV17;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.Html.WebView2;
using NorvoFen.Main.InternalWebServer;
using NorvoFen.Main.Shell.MainWindow.BusinessLogic;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.Shell.MainWindow.Helper;
using NorvoFen.Main.Shell.MainWindow.WebView;
using NorvoFen.Main.Shell.MainWindow.WebViewScriptCommunication.Models;
using NorvoFen.Main.Shell.UI.Main;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.MessageBoxes;
using NorvoFen.Main.UI.NotifyBars;
using NorvoFen.Main.WebAccess;
using NorvoFen.RuntimeBase.App;
using Zeta.VoyagerLibrary.Core.Common;
using NorvoFen.CommonInterfaces;
using Zeta.VoyagerLibrary.Core.Tools;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using Zeta.VoyagerLibrary.Core.Tools.Storage.Persistence;
using Zeta.VoyagerLibrary.Core.WinForms.Persistance;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.RuntimeBase.Configuration;
using Microsoft.AspNetCore.Components;
using Microsoft.Web.WebView2.WinForms;
using Newtonsoft.Json;
using ZetaShortPaths;
using Blazored.Modal;
using Blazored.Toast;

namespace NorvoFen.Main.Shell.MainWindow
{
	public class MainShellForm : DevExpressXtraFormBase, IUICommandRoutingTarget
	{
		/// <summary>
		/// Windows message sent when the application is activated or deactivated; WndProc forwards
		/// it to the host.
		/// </summary>
		private const int WM_ACTIVATEAPP = 0x001C;

		/// <summary>
		/// Static, so the port file is written at most once per process even if several main forms
		/// are created; guarded by the lock below.
		/// </summary>
		private static bool _didWriteUiTestDebugPortFile;
		private static readonly Lock UiTestDebugPortFileLock = new();
		private bool _didDisposeManagedState;

		private System.ComponentModel.IContainer components = null;
		private ShellBlazorWebView blazorWebView;

		/// <summary>
		/// The context exists before InitializeComponent so the Blazor message binding is in place
		/// first; everything inside the design-mode check is skipped in the designer, leaving
		/// UIContextChangePreventer null there.
		/// </summary>
		public MainShellForm()
		{
			Context = new MainFormContext { MainForm = this };
			Context.Communication.CheckBindMessageFromBlazor(this, OnMessageFromBlazor);
			InitializeComponent();

			if (DesignModeHelper.IsDesignMode == false)
			{
				SetTitle();

				UICommandRoutingEngine.Current.AddTarget(this);
				// The build, publish and preview commands are handled by the one BuildPublishCentral, a routing target of its own.
				_ = NorvoFen.Main.BuildPublish.Central.BuildPublishCentral.Instance;
				UIContextChangePreventer = new(this);

				var serviceCollection = new ServiceCollection();

				WebView2Helper.InitializeForBlazorWebView();
				WebView2RuntimeDiagnostics.LogReport(WebView2RuntimeDiagnostics.Inspect(), null);
				applyBlazorCultureDefaults();
				DxLocalizationHelper.Connect();
				// Subscribed before the services, host page and root component are set on the
				// view, so the environment options can still be changed.
				blazorWebView.BlazorWebViewInitializing += blazorWebView_BlazorWebViewInitializing;

				// register services for the Blazor components
				AddBlazorServices(serviceCollection, Context);

				// The host page follows the current skin: the light page only for the Light skin,
				// the dark page for any other skin.
				blazorWebView.HostPage =
					ProducerSkinManager.Instance.WhichSkin() == ProducerSkinType.Light
						? "wwwroot/index.light.html"
						: "wwwroot/index.dark.html";

				blazorWebView.Services = serviceCollection.BuildServiceProvider();
				blazorWebView.Connect(this);

				blazorWebView.RootComponents.Add<MainIndexRoot>("#app");
				Context.Communication.OnProjectLoaded.Add(OnProjectLoaded, true);
				Context.Communication.OnProjectClosed.Add(OnProjectClosed, true);
				Context.Communication.OnLicenseChanged.Add(OnLicenseChanged, true);
			}
		}

		/// <summary>The services of the Blazor components (the main window's web view; the tests render with them).</summary>
		internal static void AddBlazorServices(ServiceCollection serviceCollection, MainFormContext context)
		{
			serviceCollection.AddWindowsFormsBlazorWebView();
			serviceCollection.AddBlazorWebViewDeveloperTools();
			serviceCollection.AddDevExpressBlazor(_ => { });
			serviceCollection.AddSweetAlert2(options =>
			{
				options.Theme = SweetAlertTheme.Default;
				options.DefaultOptions = new SweetAlertOptions
				{
					HeightAuto = false,
					AllowOutsideClick = false,
					KeydownListenerCapture = true
				};
			});
			serviceCollection.AddBlazoredToast();
			serviceCollection.AddClipboard();
			serviceCollection.AddNotifyBar();
			serviceCollection.AddBlazoredModal();

			serviceCollection.AddBlazorWebViewLogging();

			serviceCollection.AddSingleton(context);
			serviceCollection.AddCascadingValue(_ => context);
		}

		/// <summary>
		/// Copies the startup cultures onto the current thread and also into the process-wide
		/// defaults, so threads created later, such as those the web view's work may run on, format
		/// with the same culture.
		/// </summary>
		private static void applyBlazorCultureDefaults()
		{
			var startupCulture = System.Windows.Forms.Application.CurrentCulture;
			var startupUiCulture = System.Globalization.CultureInfo.CurrentUICulture;

			System.Threading.Thread.CurrentThread.CurrentCulture = startupCulture;
			System.Threading.Thread.CurrentThread.CurrentUICulture = startupUiCulture;

			System.Globalization.CultureInfo.DefaultThreadCurrentCulture = startupCulture;
			System.Globalization.CultureInfo.DefaultThreadCurrentUICulture = startupUiCulture;

			LogAndTraceHelper.LogInfo($"BlazorWebView-Kultur konfiguriert: Kultur='{startupCulture.Name}', UI-Kultur='{startupUiCulture.Name}'.");
		}

		/// <summary>
		/// Each block creates the environment options only if none exist yet and appends its
		/// arguments padded with spaces, so arguments from earlier blocks are kept and do not run
		/// together.
		/// </summary>
		private void blazorWebView_BlazorWebViewInitializing(object? sender, BlazorWebViewInitializingEventArgs e)
		{
			if (PersistanceHelper.RestoreValue("blazorWebView.disableDevToolsSelfXssWarnings").ToBoolean())
			{
				LogAndTraceHelper.LogError($"Disabling DevTools Self-XSS-Warnings for BlazorWebView.");
				e.EnvironmentOptions ??= new CoreWebView2EnvironmentOptions();
				e.EnvironmentOptions.AdditionalBrowserArguments += " --unsafely-disable-devtools-self-xss-warnings ";
			}

			var additionalArguments = PersistanceHelper.RestoreValue("blazorWebView.additionalBrowserArguments")?.ToString();
			if (!string.IsNullOrWhiteSpace(additionalArguments))
			{
				LogAndTraceHelper.LogError($"Adding additional browser arguments for BlazorWebView: '{additionalArguments}'.");
				e.EnvironmentOptions ??= new CoreWebView2EnvironmentOptions();
				e.EnvironmentOptions.AdditionalBrowserArguments += $" {additionalArguments} ";
			}

			if (ProducerCommandLineInfo.Current.WantUiTestMode)
			{
				var debugPort = ResolveUiTestWebView2DebugPort();
				e.EnvironmentOptions ??= new CoreWebView2EnvironmentOptions();
				var additionalBrowserArguments = e.EnvironmentOptions.AdditionalBrowserArguments ?? string.Empty;
				// A debugging port already given, for example through the persisted additional
				// arguments, is kept; the check ignores case.
				if (!additionalBrowserArguments.Contains("--remote-debugging-port=", StringComparison.OrdinalIgnoreCase))
				{
					e.EnvironmentOptions.AdditionalBrowserArguments += $" --remote-debugging-port={debugPort} ";
				}

				LogAndTraceHelper.LogInfo($"UI-Testmodus aktiv. BlazorWebView mit WebView2-Debug-Port '{debugPort}' initialisiert.");
				WriteUiTestDebugPortFile(debugPort);
			}
		}

		/// <summary>
		/// Takes the first non-null of three command-line keys, then the environment variable. A
		/// value such as "70000" or "abc" is logged and replaced by 9222; no value at all gives
		/// 9222 without a warning.
		/// </summary>
		private static int ResolveUiTestWebView2DebugPort()
		{
			var portText = ProducerCommandLineInfo.Current.GetValue("uitest-webview-debug-port")
				?? ProducerCommandLineInfo.Current.GetValue("uitestwebviewdebugport")
				?? ProducerCommandLineInfo.Current.GetValue("uitest-debug-port")
				?? Environment.GetEnvironmentVariable("ZP_UI_TEST_WEBVIEW2_DEBUG_PORT");

			if (int.TryParse(portText, out var parsed) && parsed is >= 1 and <= 65535)
			{
				return parsed;
			}

			if (!string.IsNullOrWhiteSpace(portText))
			{
				LogAndTraceHelper.LogWarn($"Ungültiger UI-Test-WebView2-Debug-Port '{portText}'. Verwende Fallback-Port '9222'.");
			}

			return 9222;
		}

		/// <summary>
		/// An explicit path is trimmed of whitespace and then of surrounding double or single
		/// quotes, so a quoted path from a shell works.
		/// </summary>
		private static string ResolveUiTestDebugPortFilePath()
		{
			var explicitFilePath = ProducerCommandLineInfo.Current.GetValue("uitest-webview-debug-port-file")
				?? ProducerCommandLineInfo.Current.GetValue("uitestwebviewdebugportfile")
				?? ProducerCommandLineInfo.Current.GetValue("uitest-debug-port-file")
				?? Environment.GetEnvironmentVariable("ZP_UI_TEST_WEBVIEW2_DEBUG_PORT_FILE");

			if (!string.IsNullOrWhiteSpace(explicitFilePath))
			{
				return explicitFilePath.Trim().Trim('"', '\'');
			}

			// Process-specific, so only the attached UI test process consumes it.
			return Path.Combine(Path.GetTempPath(), $"norvofen-uitest-webview2-debug-port-{Environment.ProcessId}.txt");
		}

		/// <summary>
		/// The flag is set only after a successful write, so a failed write is logged and retried
		/// on the next initialization rather than thrown.
		/// </summary>
		private static void WriteUiTestDebugPortFile(int debugPort)
		{
			lock (UiTestDebugPortFileLock)
			{
				if (_didWriteUiTestDebugPortFile)
				{
					return;
				}

				var filePath = ResolveUiTestDebugPortFilePath();

				try
				{
					var directoryPath = Path.GetDirectoryName(filePath);
					if (!string.IsNullOrWhiteSpace(directoryPath))
					{
						Directory.CreateDirectory(directoryPath);
					}

					File.WriteAllText(filePath, debugPort.ToString());
					_didWriteUiTestDebugPortFile = true;
					LogAndTraceHelper.LogInfo($"UI-Testmodus: WebView2-Debug-Port-Datei geschrieben: '{filePath}' (Port: '{debugPort}').");
				}
				catch (Exception ex)
				{
					LogAndTraceHelper.LogWarn(ex, $"UI-Testmodus: Konnte WebView2-Debug-Port-Datei '{filePath}' nicht schreiben.");
				}
			}
		}

		public ShellUIContextChangePreventer UIContextChangePreventer { get; }

		// IUICommandRoutingTarget

		bool IUICommandRoutingTarget.IsCommandRoutingActive => true;

		/// <summary>
		/// Both routing members leave the arguments untouched and always continue routing, so this
		/// form never enables or executes commands itself; other targets decide.
		/// </summary>
		UICommandResultInformation IUICommandRoutingTarget.CheckCommandEnabled(ref bool isEnabled, UICommand command, UICommandArgs args)
		{
			return UICommandResultInformation.ContinueRouting;
		}

		UICommandResultInformation IUICommandRoutingTarget.ExecuteCommand(UICommand command, UICommandArgs args)
		{
			return UICommandResultInformation.ContinueRouting;
		}

		Control IUICommandRoutingTarget.ObservableControl => this;

		public Form Self => this;

		private void OnProjectLoaded(object? sender, EventArgs e)
		{
			SetTitle();
		}

		/// <summary>
		/// On a restart, ForcedApplicationExit is set before Close so the close can go ahead, then
		/// the process is restarted.
		/// </summary>
		private void OnProjectClosed(object? sender, EventArgs e)
		{
			SetTitle();

			if (MainHost.Instance.IsRestarting)
			{
				MainHost.Instance.ForcedApplicationExit = true;
				Context.MainForm.Close();

				System.Windows.Forms.Application.Restart();
			}
		}

		private void OnLicenseChanged(object? sender, EventArgs e)
		{
			SetTitle();
			MainHost.Instance.Project.WidgetSelectionCacheManager.Refill(true);
		}

		/// <summary>
		/// Only stores what to load and whether it came from an import on the context; the Blazor
		/// side acts on it later.
		/// </summary>
		public void Initialize(ZspFileOrDirectoryInfo? wantLoad, bool wasImport)
		{
			Context.Project.FileOrFolderPathToLoadWebProjectFrom = wantLoad;
			Context.Project.WantNotifyImport = wasImport;
		}

		public ShellBlazorWebView WebView => blazorWebView;

		/// <summary>
		/// The returned task completes as soon as the work is queued, not when it has run. Payload
		/// types are cast per message, so a wrong payload throws inside the queued work, as does an
		/// unknown message name.
		/// </summary>
		private async Task OnMessageFromBlazor(MessageFromBlazorModel arg)
		{
			MainHost.Instance.IdleQueueProcessor.AddAsync($"Nachricht '{arg.Message}' von Blazor erhalten.", async () =>
			{
				switch (arg.Message)
				{
					case "ShowMessageBox":
						{
							var boxInformation = (MessageBoxComponentInformation)arg.Payload!;
							boxInformation.Owner = this;
							if (string.IsNullOrEmpty(boxInformation.Caption))
							{
								boxInformation.Caption = RuntimeBaseConfiguration.ApplicationTitle;
							}

							boxInformation.HyperlinkClick ??= MainHost.Instance.ShellExecute;

							MainHost.Instance.MessageBoxShow(boxInformation);
							break;
						}
					case "OpenUrlInBrowser":
						MainHost.Instance.ShellExecute(arg.Payload as string);
						break;
					case "ExecuteCommand":
						{
							var commandEngine = UICommandRoutingEngine.Current;
							var command = (UICommand)arg.Payload!;
							// Command arguments are optional: anything under "args" that is not
							// UICommandArgs falls back to UICommandArgs.Empty.
							var commandArgs = arg.Data.TryGetValue("args", out var args) && args is UICommandArgs uiCommandArgs ? uiCommandArgs : UICommandArgs.Empty;
							commandEngine.ExecuteCommandIfEnabled(command, commandArgs);
							break;
						}
					default:
						throw new ArgumentOutOfRangeException(nameof(arg.Message), arg.Message, "Unbekannte Nachricht von Blazor.");
				}

				await Task.CompletedTask;
			});

			await Task.CompletedTask;
		}

		/// <summary>
		/// Waits until the Blazor component is initialized before sending, so early calls are held
		/// rather than lost. With viaIdleQueue true the returned task finishes once queued; with
		/// false it finishes after the message was delivered.
		/// </summary>
		public async Task PostMessageToInnerIFrame(string message, object? data, bool viaIdleQueue = true)
		{
			async Task doPostMessageToInnerIFrame()
			{
				await Context.WaitUntilBlazorComponentIsInitialized();

				await Context.Communication.OnMessageFromWinForms
					.InvokeAsync(new MessageFromWinFormsModel
					{
						Message = "PreviewJsPostMessageToInnerIFrame",
						Payload = new PreviewJsPostMessageToInnerIFrameModel
						{
							Message = message,
							Data = data,
						}
					});
			}

			if (viaIdleQueue)
			{
				MainHost.Instance.IdleQueueProcessor.AddAsync($"PostMessageToInnerIFrame('{message}'.", async () =>
				{
					await doPostMessageToInnerIFrame();
				});
			}
			else
			{
				await doPostMessageToInnerIFrame();
			}

			await Task.CompletedTask;
		}

		/// <summary>
		/// The flag makes removal from the routing engine and context disposal happen once, while
		/// the base handler still runs on every call.
		/// </summary>
		protected override void OnDisposing(EventArgs args)
		{
			if (_didDisposeManagedState)
			{
				base.OnDisposing(args);
				return;
			}

			_didDisposeManagedState = true;

			UICommandRoutingEngine.Current.RemoveTarget(this);
			(Context as IDisposable)?.Dispose();
			base.OnDisposing(args);
		}

		public MainFormContext Context { get; }

		private void SetTitle()
		{
			Text = appendEdition(RuntimeBaseConfiguration.ReplaceApplicationTitle(RuntimeBaseConfiguration.ApplicationTitle));
		}

		/// <summary>
		/// The edition is appended after a space and the result trimmed, so an empty title yields
		/// just the version name and an empty version name leaves no trailing space.
		/// </summary>
		private static string appendEdition(string title)
		{
			title ??= string.Empty;
			title += " " + LicenseManager.Instance.CurrentVersionName;
			return title.Trim();
		}

		protected override void WndProc(ref Message m)
		{
			// The base handler runs first, so the host is notified after the form has processed
			// the activation.
			base.WndProc(ref m);

			if (m.Msg == WM_ACTIVATEAPP)
			{
				MainHost.Instance.NotifyActivateApp(m);
			}
		}

		/// <summary>
		/// Restores the saved size and position at 100% zoom; if nothing moved the form, for
		/// example on first start, it is centered. The idle queue is reconnected to this form
		/// afterwards.
		/// </summary>
		private void MainShellForm_Load(object sender, EventArgs e)
		{
			RestoreInformation information = new()
			{
				RespectWindowRatio = false,
				SuggestZoomPercent = 100,
			};

			var result = WinFormsPersistanceHelper.RestoreState(this, information);
			if (result.DidMoveForm == false)
			{
				CenterToScreen();
			}

			MainHost.Instance.IdleQueueProcessor.Reconnect();
		}

		private void MainShellForm_Shown(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Window state is saved before the Blazor side is asked to close. Each of the two waits is
		/// bounded by the timeout, so closing can take up to about twice that. Disposing the token
		/// source cancels the pending delay once the handler leaves its scope. Errors are logged
		/// and reported, never rethrown, so none escapes this async void handler.
		/// </summary>
		private async void MainShellForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			try
			{
				LogAndTraceHelper.LogInfo("MainShellForm_FormClosing.");

				WinFormsPersistanceHelper.SaveState(this);

				if (Context.ClosingHelper.BeginClose())
				{
					// 30 Sekunden max. warten, auch wenn alles irgendwie hängt
					var timeout = TimeSpan.FromSeconds(30);

					using var cts = new CancellationTokenSource(timeout);

					var blazorTask = Context.Communication.OnMessageFromWinForms.InvokeAsync(new MessageFromWinFormsModel { Message = "MainFormClosing", Payload = null });
					var completedTask = await Task.WhenAny(blazorTask, Task.Delay(timeout, cts.Token));

					if (completedTask == blazorTask)
					{
						LogAndTraceHelper.LogInfo($"Blazor-Komponente hat auf MainFormClosing reagiert.");
					}
					else
					{
						LogAndTraceHelper.LogWarn($"Timeout beim Warten auf Blazor-Komponente.");
					}

					// danach noch auf das Close-Event der Blazor-Komponente warten (mit Timeout)
					await Context.ClosingHelper.WaitUntilCanClose(timeout);
				}

				Context.Communication.OnLicenseChanged.Remove(OnLicenseChanged);
			}
			catch (Exception ex)
			{
				LogAndTraceHelper.LogError(ex, $"Fehler beim Schließen des Hauptfensters.");
				MainHost.Instance.NotifyAboutException(ex);
			}
		}

		/// <summary>
		/// Stopping the internal web server here ties its lifetime to the main window.
		/// </summary>
		private void MainShellForm_Closed(object sender, EventArgs e)
		{
			LogAndTraceHelper.LogInfo("MainShellForm_Closed.");
			InternalWebServerHost.StopApplication();
		}

		public bool ModifierKeysHasFlag(Keys control)
		{
			return ModifierKeys.HasFlag(control);
		}

		public void ShowDeveloperTools()
		{
			DevToolsUIController.ShowDeveloperTools(WebView.WebView);
		}

		/// <summary>
		/// Sets the cursor on the form, the wrapper control and the inner web view, then pumps
		/// pending messages so the change appears before long synchronous work continues.
		/// </summary>
		public void SetWaitCursor(bool set)
		{
			var cursor = set ? Cursors.WaitCursor : Cursors.Default;
			this.Cursor = cursor;
			WebView.Cursor = cursor;
			WebView.WebView.Cursor = cursor;
			System.Windows.Forms.Application.DoEvents();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Docks the web view over the whole client area and wires the load, shown, closing and
		/// closed handlers used above.
		/// </summary>
		private void InitializeComponent()
		{
			var resources = new System.ComponentModel.ComponentResourceManager(typeof(MainShellForm));
			blazorWebView = new ShellBlazorWebView();
			SuspendLayout();
			// 
			// blazorWebView
			// 
			blazorWebView.Dock = DockStyle.Fill;
			blazorWebView.Location = new System.Drawing.Point(0, 0);
			blazorWebView.Margin = new Padding(0);
			blazorWebView.Name = "blazorWebView";
			blazorWebView.Size = new System.Drawing.Size(680, 620);
			blazorWebView.StartPath = "/";
			blazorWebView.TabIndex = 0;
			// 
			// MainShellForm
			// 
			Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
			Appearance.Options.UseFont = true;
			Appearance.Options.UseForeColor = true;
			AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new System.Drawing.Size(680, 620);
			Controls.Add(blazorWebView);
			IconOptions.Icon = (System.Drawing.Icon)resources.GetObject("MainShellForm.IconOptions.Icon");
			Name = "MainShellForm";
			StartPosition = FormStartPosition.CenterScreen;
			Text = "NorvoFen";
			FormClosing += MainShellForm_FormClosing;
			Load += MainShellForm_Load;
			Shown += MainShellForm_Shown;
			Closed += MainShellForm_Closed;
			ResumeLayout(false);
		}
	}
}
