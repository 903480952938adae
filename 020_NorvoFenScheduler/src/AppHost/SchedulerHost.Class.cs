using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Win32;
using Newtonsoft.Json;
using NorvoFen.BackendRuntime.WebApiAccessor;
using NorvoFen.BackendRuntime.WebApiAccessor.Models;
using NorvoFen.BackendRuntime.WebApiAccessor.Models.Misc;
using NorvoFen.CommonInterfaces;
using NorvoFen.LicensingV17;
using NorvoFen.RuntimeApp.AppHost;
using NorvoFen.RuntimeBase;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBase.App.CommandLineClientSettings;
using NorvoFen.RuntimeBase.Caching;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBase.ThreadPooling;
using NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Backup;
using NorvoFen.RuntimeBusinessLogic.FolderStorages;
using NorvoFen.RuntimeBusinessLogic.Gui;
using NorvoFen.RuntimeBusinessLogic.Layouts.Configuration;
using NorvoFen.RuntimeBusinessLogic.Layouts.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Fonts;
using NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles;
using NorvoFen.RuntimeBusinessLogic.Layouts.Templates.Locator;
using NorvoFen.RuntimeBusinessLogic.Layouts.Tools;
using NorvoFen.RuntimeBusinessLogic.Persistance;
using NorvoFen.RuntimeBusinessLogic.Preview;
using NorvoFen.RuntimeBusinessLogic.Publishing.Testing;
using NorvoFen.RuntimeBusinessLogic.Rendering.Supplemental.FreewareVersionNotices;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeWebServer;
using NorvoFen.Scheduler.Logic;
using NorvoFen.Scheduler.PreviewingWebServer;
using NorvoFen.Scheduler.PreviewingWebServer.ApacheWebServer;
using NorvoFen.Scheduler.PreviewingWebServer.Helper;
using ZetaShortPaths;
using Zeta.VoyagerLibrary.Core.Logging;
using Zeta.VoyagerLibrary.Core.Tools;
using Zeta.VoyagerLibrary.Core.Tools.Storage;

namespace NorvoFen.Scheduler.AppHost
{
	public sealed class SchedulerHost : RuntimeAppBaseHost, IMessageBoxProvider, IGuiServices, ILogTarget, IExceptionHandler,
		ICachingEnvironment, IPersistanceEnvironment, IWebEnvironment, IPreviewOutputWebServerEnvironment, ILicensingAppHostConnector, 
		IBackupEnvironment, IFreewareVersionNoticeFetcher, IPhpCheckEnvironment
	{
		private CommandLineClientSettingsController _commandLineClientSettingsController;

		[AllowNull]
		[MaybeNull]
		private PreviewWebServer _previewWebServer;

		[AllowNull]
		[MaybeNull]
		private ApacheWebServerProcessController _apacheWebServer;

		[AllowNull]
		[MaybeNull]
		private PageUrlLookupController _pageUrlLookup;

		private static bool _insideUhe;

		private const int SuccessExitCode = 0;

		private const int ExceptionExitCode = 1;

		private static int? _myExitCode;

		private static readonly Lock _unhandledExceptionLock = new();

		/// <summary>
		/// Holds the potential singleton <see cref="SchedulerHost"/> instance.
		/// </summary>
		public static SchedulerHost Current { get; private set; }

		/// <summary>
		/// A new context is built on each read from the current Project state, so callers never
		/// hold a stale project. The project is passed only while it is loaded.
		/// </summary>
		public FolderScopeSearchContext FolderScopeSearchContext
		{
			get
			{
				return new FolderScopeSearchContext(this, this, this,
					(Project?.IsLoaded ?? false)
						? Project
						: null,
					Project?.GetLayout(false),
					Project?.GetVariant(true));
			}
		}

		public FolderScopeSearchHelper FolderScopeSearchHelper
		{
			get { return new FolderScopeSearchHelper(FolderScopeSearchContext); }
		}

		/// <summary>
		/// Created lazily on first use and then reused for the rest of the run. The same applies to
		/// ApacheWebServer and PageUrlLookup.
		/// </summary>
		public PreviewWebServer PreviewWebServer
		{
			get
			{
				return
					_previewWebServer ??
					(_previewWebServer = new("Primär"));
			}
		}

		public ApacheWebServerProcessController ApacheWebServer
		{
			get
			{
				return
					_apacheWebServer ??
					(_apacheWebServer = new());
			}
		}

		public PageUrlLookupController PageUrlLookup
		{
			get
			{
				return
					_pageUrlLookup ??
					(_pageUrlLookup = new(ThreadPoolManager.Instance));
			}
		}

		protected override void InitializeThreadPool()
		{
			ThreadPoolManager.Instance.SetEnvironment(this);
			ThreadPoolManager.Instance.Start();
		}

		#region Caching environment

		/// <summary>
		/// Created and initialised on first access only, so a run that never needs the cache never
		/// builds it.
		/// </summary>
		NorvoFen.Data.Caching.DataCacheManager ICachingEnvironment.SqlCacheManager
		{
			get
			{
				// Not initialized yet?
				if (null == _sqlCacheManager)
				{
					// Initialize caching facility to the needs of the producer.
					_sqlCacheManager = new NorvoFen.Data.Caching.DataCacheManager();
					_sqlCacheManager.Initialize(new NorvoFen.Data.Caching.DataCacheManagerConfiguration());
				}

				// Return initialized caching facility.
				return _sqlCacheManager;
			}
		}

		Zeta.VoyagerLibrary.Core.Common.InMemoryCaching.MemCacheManager ICachingEnvironment.MemCacheManager
		{
			get
			{
				// Not initialized yet?
				if (null == _memCacheManager)
				{
					// Initialize caching facility to the needs of the producer.
					_memCacheManager = new Zeta.VoyagerLibrary.Core.Common.InMemoryCaching.MemCacheManager();
					_memCacheManager.Initialize(new Zeta.VoyagerLibrary.Core.Common.InMemoryCaching.MemCacheManagerConfiguration());
				}

				// Return initialized caching facility.
				return _memCacheManager;
			}
		}

		private NorvoFen.Data.Caching.DataCacheManager _sqlCacheManager;

		private Zeta.VoyagerLibrary.Core.Common.InMemoryCaching.MemCacheManager _memCacheManager;

		#endregion

		#region Exceptions

		void IExceptionHandler.ShowException(Exception exception)
		{
			LogAndTraceHelper.LogError(exception, (string)null);
		}

		IExceptionHandler IGuiServices.ExceptionHandler
		{
			get { return this; }
		}

		#endregion

		#region GUI

		/// <summary>
		/// Intentionally empty: there is no user who could ask a job to stop.
		/// </summary>
		void IGuiServices.CheckAsyncStopProcessing()
		{
		}

		#endregion

		#region Logging

		public void Log(string text)
		{
			LogAndTraceHelper.LogInfo(text);
		}

		public void LogWarning(string text)
		{
			LogAndTraceHelper.LogWarn(text);
		}

		public void LogError(string text)
		{
			LogAndTraceHelper.LogError(text);
		}

		#endregion

		#region ILogTarget explicit implementation

		/// <summary>
		/// The level is ignored here; each method always logs at its own fixed severity.
		/// </summary>
		void ILogTarget.Log(LogLevel level, string text)
		{
			LogAndTraceHelper.LogInfo(text);
		}

		void ILogTarget.LogError(LogLevel level, string text)
		{
			LogAndTraceHelper.LogError(text);
		}

		void ILogTarget.LogWarning(LogLevel level, string text)
		{
			LogAndTraceHelper.LogWarn(text);
		}

		/// <summary>
		/// Intentionally empty: LogAndTraceHelper already handles where output goes.
		/// </summary>
		void ILogTarget.WriteLogToFile()
		{
		}

		/// <summary>
		/// No message history is kept, so this always returns null.
		/// </summary>
		string? ILogTarget.GetPrevLogMessage(LogLevel level)
		{
			return null;
		}

		bool ILogTarget.AutoBreak
		{
			set { }
		}

		#endregion

		#region MessageBox

		public DialogResult MessageBoxShow(IWin32Window owner,
			string text, string caption,
			MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			// Without an explicit default button, the first button's answer is returned, such as
			// Yes for YesNo or Retry for RetryCancel.
			return CalculateMessageBoxDialogResult(buttons, MessageBoxDefaultButton.Button1);
		}

		public DialogResult MessageBoxShow(IWin32Window owner,
			string text, string caption,
			MessageBoxButtons buttons, MessageBoxIcon icon,
			MessageBoxDefaultButton defaultButton)
		{
			return CalculateMessageBoxDialogResult(buttons, defaultButton);
		}

		#endregion

		/// <summary>
		/// The main entry point for Scheduler.
		/// </summary>
		[STAThread]
		private static async Task<int> Main()
		{
			doLog("[ZPS] NorvoFen Scheduler application started.");

			try
			{
				AppDomain.CurrentDomain.UnhandledException +=
					(
						_,
						e
					) =>
					{
						// The lock serialises handlers raised on several threads at once.
						// _insideUhe stops a nested unhandled exception thrown while logging from
						// re-entering this block and logging without end.
						using (_unhandledExceptionLock.EnterScope())
						{
							// Don't try to log to log system - it could create a lot of messages again!
							if (!_insideUhe)
							{
								_insideUhe = true;
								try
								{
									// Writes straight to the console and trace only, because the
									// log system may itself be what failed.
									doLog("[ZPS] Unhandled exception caught:");
									doLog("[ZPS] " + ((Exception)e.ExceptionObject).Message);
									doLog($"[ZPS] {(Exception)e.ExceptionObject}");
								}
								finally
								{
									_insideUhe = false;
								}
							}
						}
					};
				
				// Force load of assemblies which most probably will be needed afterwards - this saves time
				// because loading of big assemblies can take a lot.
				new ForceLoad();
                
				// The handler runs later, when logging first looks for its configuration, so the
				// candidate paths are read then and not at registration. If no candidate file
				// exists, the path is null and a fallback console logger is used, so startup does
				// not stop for a missing file.
				LogCentral.FindConfigurationFilePath +=
					(
						_
					) => new()
					{
						LogFileConfigurationPath = LogConfigurationFilePath.FirstOrDefault(f => !String.IsNullOrEmpty(f) && File.Exists(f)),
						FinishSearchingEvenIfConfigurationFileDoesNotExists = true,
						WantFallbackConsoleLogger = true,
					};
				
				// Current has to be set before processAsync, because LogConfigurationFilePath and
				// IBackupEnvironment.FolderStorageManager both read it.
				Current = new();
				return await Current.processAsync().ConfigureAwait(false);
			}
			catch (Exception e)
			{
				doLog(e, "[ZPS] Stopped NorvoFen Scheduler because of exception.");
				// Exit code -1 is returned only for exceptions that escape processAsync. Those
				// caught inside it give ExceptionExitCode (1) or whatever code an earlier handler
				// set.
				return -1;
			}
			finally
			{
				doLog("[ZPS] NorvoFen Scheduler end.");
			}
		}

		private static string[] LogConfigurationFilePath
		{
			get
			{
				var entryAssemblyLocation = new FileInfo(Assembly.GetEntryAssembly()?.Location ?? String.Empty);

				// The misc-settings folder is tried first and the folder next to the executable
				// second. Either entry becomes an empty string when Current or its folder is not
				// available yet, and the caller skips empty entries.
				return [
					ZspPathHelper.Combine(((IGlobalFolderEnvironment?)Current)?.FolderStorageManager.MiscSettingsFolderPath?.FullName,
						$"{ApplicationBaseName}.logging.config") ?? String.Empty,
					ZspPathHelper.Combine(entryAssemblyLocation.Directory.FullName,
						$"{ApplicationBaseName}.logging.config") ?? String.Empty
				];
			}
		}

		private static string ApplicationBaseName
		{
			get => ZspPathHelper.GetFileNameWithoutExtension(ProducerAssemblyInformation.EntryAssemblyLocation) ?? String.Empty;
		}

		/// <summary>
		/// Opening URLs needs a desktop session, which a host without user interaction lacks.
		/// </summary>
		public override void ShellExecute(string url)
		{
			throw new Exception("ShellExecute is unavailable in the Scheduler Host.");
		}
		
		/// <summary>
		/// Apply host-specific macros to URL.
		/// </summary>
		/// <param name="url">
		/// URL containing specific macros.
		/// </param>
		/// <returns>
		/// Expanded URL.
		/// </returns>
		public override string HighLevelExpandParameters(string url)
		{
			// Expand common parameters and return the result.
			return ExpandCommonUrlParameters(url);
		}
		
		/// <summary>
		/// The license is restored from persistent storage right after initialisation, so
		/// previously installed keys keep working without being installed again.
		/// </summary>
		protected override void InitializeLicensing()
		{
			// Initialize licensing.
			LicenseManager.Instance.Initialize(this);

			// License manager has been introduced recently and it would be a bit inconvenient for customers if
			// they have to download and install new license keys once more. That's why GetLicenseFromPersistentStorage
			// is called.	
			LicenseManager.Instance.RestoreLicenseFromPersistentStorage();
		}

		protected override void InitializeInstance()
		{
			// Assigned before base.InitializeInstance so that any lookup made during base
			// initialisation already reaches this host.
			ProducerCommandLineInfo.GetFirstProjectFolderPath = doGetFirstProjectFolderPath;

			base.InitializeInstance();

			// We're definitely in non-blocking activity mode. This prevent local GUI warnings to be displayed.
			IsNonblockingGui = true;
			
			// The controller must exist before the storages get externalValueRetriever, because
			// the retriever reads it first. The null-conditional there covers reads made before
			// this line.
			_commandLineClientSettingsController = new();

			var globalStorage = this.GlobalPersistentStorage;
			if (null != globalStorage)
			{
				globalStorage.ExternalValueRetriever = externalValueRetriever;
			}

			var userStorage = this.UserPersistentStorage;
			if (null != userStorage)
			{
				userStorage.ExternalValueRetriever = externalValueRetriever;
			}
			
			// Initialize layout element types with things available in scheduler.
			// Currently, only the editor type.
			LayoutConfigurationItem.ResolveEditorType += (_, _) =>
			{
				// We don't support editing in scheduler.
			};

			// Make sure caching can perform its scavenge routine.
			((ICachingEnvironment?)this).SqlCacheManager?.StartScavenge();
		}

		/// <summary>
		/// Returns the most recently written folder under the projects folder that is a valid web
		/// project. It returns null when the projects folder is missing or no sub-folder qualifies.
		/// </summary>
		private string? doGetFirstProjectFolderPath()
		{
			var projectsFolderPath = ((IGlobalFolderEnvironment)this).FolderStorageManager?.ProjectsFolder;
			if (null == projectsFolderPath || !projectsFolderPath.Exists)
			{
				return null;
			}

			var helper = new WebProjectHelper();
			return
				projectsFolderPath
					.GetDirectories()
					.OrderByDescending(d => d.LastWriteTime)
					.FirstOrDefault(d => helper.IsValidWebPath(new(d.FullName, ZspFileOrDirectoryInfo.PreferedType.Directory)))?.FullName;
		}
		
		/// <summary>
		/// Do housekeeping (like exiting thread pool, closing databases, ...).
		/// </summary>
		protected override void ExitInstance()
		{
			// Detaches this host from the thread pool before base teardown, the reverse of
			// InitializeThreadPool.
			ThreadPoolManager.Instance.SetEnvironment(null);

			base.ExitInstance();
		}

		private WebProjectContext NewWebProjectContext()
		{
			var context = new WebProjectContext()
			{
				CachingEnvironment = this,
				GlobalFolderEnvironment = this,
				PersistanceEnvironment = this,
				PreviewOutputWebServerEnvironment = this,
				WebEnvironment = this,
				LayoutAndVariantLocator = LayoutAndVariantLocator,
				WebFontsProvider = WebFontsGuiController.Instance,
				WidgetDownloader = null,
			};

			return context;
		}

		internal WebProject NewWebProject(ReadOnlyMode mode = ReadOnlyMode.Off)
		{
			var newProject = new WebProject(NewWebProjectContext(), mode);

			// Initialize context with project to be able to properly resolve locator.
			var newProjectContext = newProject.Context;
			// The locator has to point back at the project it belongs to, or layouts and variants
			// could not be resolved for this project.
			if (null != newProjectContext && null != newProjectContext.LayoutAndVariantLocator)
			{
				newProject.Context.LayoutAndVariantLocator!.Project = newProject;
			}

			return newProject;
		}

		public void ClearWebProject()
		{
			if (null == Project)
			{
				Project = NewWebProject();
				ShopContext = Project.CreateShopContext();
				return;
			}

			// The events are captured before Clear and Dispose because the new project starts with
			// its own events object. Assign copies the old handlers onto it.
			var events = Project.Events;

			Project.Clear();
			((IDisposable)Project).Dispose();
			
			// Project and ShopContext are nulled before the new project is built, so nothing sees
			// the disposed instance in the meantime.
			Project = null;
			ShopContext = null;

			Project = NewWebProject();
			ShopContext = Project.CreateShopContext();
			
			// We must "reassign" events afterwards since as default, we're using AutoAdjustingWebProjectEvents
			// and the definition of not(!) having a project but calling project.Events.XXX is ignored.
			Project.Events.Assign(events);
		}

		public WebProject? Project { get; private set; }

		public ShopContext? ShopContext { get; private set; }


		public LayoutAndVariantLocatorBase LayoutAndVariantLocator
		{
			get
			{
				return new DefaultLayoutAndVariantLocator(Project);
			}
		}

		public override string ExpandCommonUrlParameters(string url)
		{
			return LogCentral.ExpandFilePathMacros(url);
		}

		public override DirectoryInfo? GetAlternativeFolderPath(FolderStorageKind kind)
		{
			return kind switch
			{
				// We want compatibility with earlier NorvoFen versions here (pre-15)!
				FolderStorageKind.Log => null,

				_ => null,
			};
		}

		public override void NotifyAboutException(Exception x)
		{
			doHandleException(x);
		}
		
		private async Task<int> processAsync(CancellationToken cancellationToken = default)
		{
			// These handlers are registered before InitializeInstance so that failures during
			// initialisation also set the exit code and get logged. CatchException sends Windows
			// Forms thread exceptions to applicationThreadException instead of ending the process.
			Application.ThreadException += applicationThreadException;
			Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
			AppDomain.CurrentDomain.UnhandledException += currentDomainUnhandledException;
			
			try
			{
				InitializeInstance();

				// Set up main thread name for debuggers to recognize.
				Thread.CurrentThread.Name = $"{RuntimeBaseConfiguration.ApplicationTitle} scheduler thread";

				// Give some input what we're about to do.
				logCopyright();

				// Run command line.
				var runner = new NorvoFen.Scheduler.App.Runner();

				await runner.RunAsync(cancellationToken).ConfigureAwait(false);

				// ExitInstance runs only on success. On an exception control goes straight to the
				// catch block.
				ExitInstance();
			}
			catch (Exception e)
			{
				// Give some information.
				LogAndTraceHelper.LogInfo(e, "Exception occurred.");

				// Setup exit code.
				_myExitCode ??= ExceptionExitCode;

				// Give some information.
				LogAndTraceHelper.LogInfo($"Exit code: {_myExitCode}");

				// Delegate handling code to function.
				doHandleException(e);
			}

			// Always return exit code zero on success (and possibly some exit code indicating the error if there
			// were some shit).
			return _myExitCode ?? SuccessExitCode;
		}

		/// <summary>
		/// Empty lines from null messages separate the blocks in the output.
		/// </summary>
		private static void logCopyright()
		{
			LogAndTraceHelper.LogInfo((string)null);
			LogAndTraceHelper.LogInfo("NorvoFen Scheduler. www.vendor.example");
			LogAndTraceHelper.LogInfo((string)null);
			LogAndTraceHelper.LogInfo("For parameters, see http://docs.vendor.example/parameters");
			LogAndTraceHelper.LogInfo((string)null);
			LogAndTraceHelper.LogInfo($"Returns {SuccessExitCode} on success, {ExceptionExitCode} on failure.");
			LogAndTraceHelper.LogInfo((string)null);
			LogAndTraceHelper.LogInfo("Use \"producer-scheduler.logging.config\" for configuring logging.");
			LogAndTraceHelper.LogInfo((string)null);
			LogAndTraceHelper.LogInfo((string)null);
			LogAndTraceHelper.LogInfo($"(If you see no more output beyond this line, the logging might not be configured)");
			LogAndTraceHelper.LogInfo((string)null);
		}

		/// <summary>
		/// Handles an exception.
		/// </summary>
		/// <param name="e">
		/// Exception to be handled.
		/// </param>
		private static void doHandleException(Exception e)
		{
			switch (e)
			{
				case LicensingException:
					LogAndTraceHelper.LogInfo(e, "Ignoring licensing exception.");
					break;

				// Cancellation is rethrown so the caller sees it as not handled. Every other
				// exception is only logged and swallowed here.
				case OperationCanceledException:
					// We do nothing here because OperationCancelledException must be caught in caller.
					// We need this routine saying "consequently not handled"!
					//
					// We're here only because no case matched earlier.
					//
					throw e;
					
				case DBConcurrencyException:
					LogAndTraceHelper.LogInfo(e, "DBConcurrencyException occurred.");
					break;

				default:
					LogAndTraceHelper.LogInfo("Exception occurred:");
					LogAndTraceHelper.LogInfo( e?.Message);
					LogAndTraceHelper.LogInfo( e, "Exception occurred during exception handling.");
					break;
			}
		}

		private static void currentDomainUnhandledException(object sender, UnhandledExceptionEventArgs e)
		{
			// An unhandled exception on any thread marks the run as failed, even if the main flow
			// later finishes normally.
			_myExitCode = ExceptionExitCode;

			// Will also show the unhandled exception.
			doHandleException(e.ExceptionObject as Exception);
		}

		private static void applicationThreadException(object sender, ThreadExceptionEventArgs e)
		{
			// Will also show the unhandled exception.
			doHandleException(e.Exception);
		}

		/// <summary>
		/// Maps every dialog to the answer its default button would give, so jobs never block
		/// waiting for a user. Examples: YesNo with Button2 gives No, AbortRetryIgnore with Button3
		/// gives Ignore, OK always gives OK. Out-of-range default buttons fall back to the least
		/// committing answer (No, Cancel or Abort), and unknown button sets give OK.
		/// </summary>
		private static DialogResult CalculateMessageBoxDialogResult(MessageBoxButtons buttons,
			MessageBoxDefaultButton defaultButton)
		{
			return buttons switch
			{
				MessageBoxButtons.YesNo => defaultButton switch
				{
					MessageBoxDefaultButton.Button1 => DialogResult.Yes,
					MessageBoxDefaultButton.Button2 => DialogResult.No,
					MessageBoxDefaultButton.Button3 => DialogResult.No,
					_ => DialogResult.No,
				},
				MessageBoxButtons.OKCancel => defaultButton switch
				{
					MessageBoxDefaultButton.Button1 => DialogResult.OK,
					MessageBoxDefaultButton.Button2 => DialogResult.Cancel,
					MessageBoxDefaultButton.Button3 => DialogResult.Cancel,
					_ => DialogResult.Cancel,
				},
				MessageBoxButtons.OK => DialogResult.OK,
				MessageBoxButtons.RetryCancel => defaultButton switch
				{
					MessageBoxDefaultButton.Button1 => DialogResult.Retry,
					MessageBoxDefaultButton.Button2 => DialogResult.Cancel,
					MessageBoxDefaultButton.Button3 => DialogResult.Cancel,
					_ => DialogResult.Cancel,
				},
				MessageBoxButtons.AbortRetryIgnore => defaultButton switch
				{
					MessageBoxDefaultButton.Button1 => DialogResult.Abort,
					MessageBoxDefaultButton.Button2 => DialogResult.Retry,
					MessageBoxDefaultButton.Button3 => DialogResult.Ignore,
					_ => DialogResult.Abort,
				},
				MessageBoxButtons.YesNoCancel => defaultButton switch
				{
					MessageBoxDefaultButton.Button1 => DialogResult.Yes,
					MessageBoxDefaultButton.Button2 => DialogResult.No,
					MessageBoxDefaultButton.Button3 => DialogResult.Cancel,
					_ => DialogResult.Cancel,
				},
				_ => DialogResult.OK
			};
		}

		#region IBackupEnvironment

		/// <summary>
		/// The getter always returns false and the setter ignores its value, so this host never
		/// reloads the project when folder paths change.
		/// </summary>
		bool IBackupEnvironment.ReloadWebProjectOnFolderPathChange
		{
			get { return false; }
			set { }
		}

		FolderStorageManager IBackupEnvironment.FolderStorageManager
		{
			get { return ((IGlobalFolderEnvironment)Current).FolderStorageManager; }
		}

		#endregion
		#region IPhpCheckEnvironment

		/// <summary>
		/// The upgrade hands this host on for the server checks; the addresses are the application's.
		/// </summary>
		string IPhpCheckEnvironment.GetOnlineCommandUrl(string command)
		{
			return GetOnlineCommandUrl(command);
		}

		#endregion
		#region IPersistanceEnvironment

		ISystemCache IPersistanceEnvironment.SystemCache
		{
			get { return new SystemCache(this); }
		}

		#endregion
		#region ILicensingAppHostConnector

		int ILicensingAppHostConnector.GetCurrentFeatureValue(FeatureTypes featureType)
		{
			// Every feature is reported at its highest value in this host.
			return Int32.MaxValue;
		}

		object? ILicensingAppHostConnector.RestoreLicenseValue(string name)
		{
			// The storage is chosen by name in decideStorage, so reads and writes of the same name
			// always reach the same store.
			return PersistanceHelper.RestoreValue(decideStorage(name), name);
		}

		void ILicensingAppHostConnector.StoreLicenseValue(string name, object? value)
		{
			PersistanceHelper.SaveValue(decideStorage(name), name, value);
		}

		void ILicensingAppHostConnector.TerminateApplicationImmediately()
		{
			// Don't even try to save settings.
			ForcedApplicationExit = true;

			Environment.Exit(-1245);
		}

		string? ILicensingAppHostConnector.GetSettingValue(string name)
		{
			return PersistanceHelper.RestoreValue(name) as string;
		}

		void ILicensingAppHostConnector.SetSettingValue(string name, string? value)
		{
			PersistanceHelper.SaveValue(name, value);
		}

		#endregion

		private IPersistentPairStorage? decideStorage(string name)
		{
			// Special case: Activation information is always stored in user storage.
			return name.ContainsNoCase("activation") ? UserPersistentStorage : GlobalPersistentStorage;
		}

		/// <summary>
		/// Lookup order is command-line client settings first, then the application config. The
		/// first source that has the key wins, and a key present in neither reports false with a
		/// null value.
		/// </summary>
		private bool externalValueRetriever(string? key, out object? value)
		{
			string? stringValue = null;

			// Find commandLineClientSettings value first.
			if (_commandLineClientSettingsController?.GetValue(key, out stringValue) ?? false)
			{
				value = stringValue;
				return true;
			}

			// No commandLineClientSettings value. Try application config next.
			if (appConfigRetrieve(key, out stringValue))
			{
				value = stringValue;
				return true;
			}

			value = null;
			return false;
		}

		#region System.Configuration

		/// Try to find value from application configuration (for example when embedded database
		/// server should load).

		private bool appConfigRetrieve(string? key, out string? value)
		{
			// Sanity checks.
			if (null == key)
			{
				value = null;
				return false;
			}

			// Both hits and misses are cached, so the app settings are scanned at most once per
			// key for the lifetime of this host. Config changes made after the first lookup are
			// therefore not seen.
			if (!_appSettingsCache.TryGetValue(key, out var info))
			{
				info = new();

				// The key name is case sensitive, therefore we must look for key name instead of using key itself.
				var lookupKeys = ConfigurationManager.AppSettings.AllKeys;
				if (lookupKeys.Any(k => k.EqualsNoCase(key)))
				{
					var actualKey = lookupKeys.FirstOrDefault(lk => lk.EqualsNoCase(key));
					if (String.IsNullOrEmpty(actualKey))
					{
						// Value is cached which explictly states that it could not be found
						// in application config!
						info.Value = null;
						info.Has = false;
					}
					else
					{
						info.Value = ConfigurationManager.AppSettings[actualKey];
						info.Has = true;
					}
				}
				else
				{
					// Value is cached which explictly states that it could not be found
					// in application config!
					info.Value = null;
					info.Has = false;
				}

				// Update cache for next request for same key.
				try
				{
					_appSettingsCache[key] = info;
				}
				catch (NullReferenceException)
				{
					// For some weird reason, _appSettingsCache turned out to be null - pretty weird: We saw this exception even though the statement above compiled
					// successfully! Wtf?!?
				}
			}

			// Deliver freshly updated value. Note that _appSettingsCache[key] may be null
			// at this point if we failed to write something to cache for some weird reason.
			value = info.Value;
			return info.Has;
		}

		private readonly Dictionary<string, AppCacheInfo> _appSettingsCache = [ ];

		private sealed class AppCacheInfo
		{
			public string? Value { get; set; }

			public bool Has { get; set; }
		}

		#endregion

		/// <summary>
		/// Returns null when the call fails or yields nothing, so callers must handle a missing
		/// notice. Null anchor-text or link lists stay null and are not turned into empty arrays.
		/// </summary>
		NorvoFen.RuntimeBusinessLogic.Rendering.Supplemental.FreewareVersionNotices.FetchedVersionNotice? IFreewareVersionNoticeFetcher.Fetch()
		{
			MiscFreewareVersionNotifyResponseApiModel? notify = null;
			
			var manager = new MiscRestApiManager(new ServerInformation()
			{
				Proxy = WebServiceManager.Current.WebProxy
			});

			// Errors from the web call are handled by the guard. The failure callback keeps notify
			// null, so no partial response is used.
			WebServiceManager.GuardWebServiceCall(() =>
			{
				notify = manager.GetFreewareVersionNotifySync(new ());


			}, (a) =>
			{
				notify = null; // just to make sure
			}, () =>
			{
			});

			if (null != notify)
			{
				return new ()
				{
					AnchorTemplate = notify.AnchorTemplate,
					
					AnchorTexts = notify.AnchorTexts?.Select(m => new NorvoFen.RuntimeBusinessLogic.Rendering.Supplemental.FreewareVersionNotices.AnchorText()
					{
						Text = m.Text,
						NoFollow = m.NoFollow,
						Count = m.Count
					}).ToArray(),
					
					LinkDestinations = notify.LinkDestinations?.Select(m => new NorvoFen.RuntimeBusinessLogic.Rendering.Supplemental.FreewareVersionNotices.LinkDestination()
					{
						Url = m.Url,
						Count = m.Count
					}).ToArray()
				};
			}
			else
			{
				return null;
			}
		}

		#region Helper Routines

		/// <summary>
		/// Write to console and trace log at once. Also log exception.
		/// </summary> 
		/// <param name="exception">
		/// Exception.
		/// </param>
		/// <param name="msg">
		/// Message.
		/// </param>
		private static void doLog(Exception exception, string msg)
		{
			Console.WriteLine(msg);
			Console.WriteLine(exception.Message);
			Console.WriteLine(exception);

			Trace.TraceError(msg);
			Trace.TraceError(exception.Message);
			Trace.TraceError(exception.ToString());
		}

		/// <summary>
		/// Write an exception to console and trace log at once.
		/// </summary>
		/// <param name="exception">
		/// Exception.
		/// </param>
		private static void doLog(Exception exception)
		{
			Console.WriteLine(exception.Message);
			Console.WriteLine(exception);

			Trace.TraceError(exception.Message);
			Trace.TraceError(exception.ToString());
		}

		/// <summary>
		/// Write a message to console and trace log at once.
		/// </summary>
		/// <param name="msg">
		/// Message.
		/// </param>
		private static void doLog(string msg)
		{
			Console.WriteLine(msg);
			Trace.TraceInformation(msg);
		}

		#endregion
		#region IPreviewOutputWebServerEnvironment

		String IPreviewOutputWebServerEnvironment.InternalPreviewBaseFullAbsoluteUrl
		{
			get { return PreviewWebServer.InternalPreviewBaseFullAbsoluteUrl; }
		}

		String IPreviewOutputWebServerEnvironment.ExternalPreviewBaseFullAbsoluteUrl
		{
			get { return PreviewWebServer.ExternalPreviewBaseFullAbsoluteUrl; }
		}

		String IPreviewOutputWebServerEnvironment.ExternalPreviewBaseFullRootAbsoluteUrl
		{
			get { return PreviewWebServer.ExternalPreviewBaseFullRootAbsoluteUrl; }
		}

		String IPreviewOutputWebServerEnvironment.ApacheInternalPreviewBaseFullAbsoluteUrl
		{
			get { return ApacheWebServer.InternalPreviewBaseFullAbsoluteUrl; }
		}

		String IPreviewOutputWebServerEnvironment.ApacheExternalPreviewBaseFullAbsoluteUrl
		{
			get { return ApacheWebServer.ExternalPreviewBaseFullAbsoluteUrl; }
		}

		String IPreviewOutputWebServerEnvironment.PreviewWebServerGetFileUrl
		{
			get { return PreviewWebServer.GetFileUrl; }
		}
		string IPreviewOutputWebServerEnvironment.PreviewWebServerInlineEditingBaseUrl
		{
			get
			{
				return PreviewWebServer.InlineEditingBaseUrl;
			}
		}

		#endregion
	}
}
