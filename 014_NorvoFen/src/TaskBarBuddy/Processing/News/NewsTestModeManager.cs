/*
 * Works like the news poller in test mode, but reads the notification definition from a JSON file
 * named on the command line instead of asking the server for news. CheckShowNotifications keeps
 * the same one-at-a-time and interval guards, but uses a 15-second default at once, so polling can
 * start on the first call. doPoll shows a notification only when the file's text differs from the
 * text last read. Closing the last open notification ends the process.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json;
using ServiceReferenceBuddyCommunication;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Logging;
using Zeta.VoyagerLibrary.Core.Tools.Imaging;
using Zeta.VoyagerLibrary.Core.WinForms;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.TaskBarBuddy.AppHost;
using NorvoFen.TaskBarBuddy.DesktopNotifications;
using NorvoFen.TaskBarBuddy.WebAccess;
using ZetaShortPaths;

namespace NorvoFen.TaskBarBuddy.Processing.News;

internal static class NewsTestModeManager
{
	/// <summary>
	/// MinValue means the first call is never held back by the interval check.
	/// </summary>
	private static DateTime _lastPollFinished = DateTime.MinValue;
	/// <summary>
	/// Text of the last file read; a file whose text is unchanged produces no new notification.
	/// </summary>
	private static string _prevJsonFromFile;
	private static bool _started;
	private static int? _pollIntervalSeconds;
	/// <summary>
	/// Seconds between checks of the test file when the server gives no test-mode value.
	/// </summary>
	private const int DefaultPollIntervalSeconds = 15;

	public static void CheckShowNotifications()
	{
		LogCentral.SafeLogInfo("Entering 'NewsPoller.CheckShowNotifications()'.");

		if (_started)
		{
			LogCentral.SafeLogInfo("Already started. Leaving news polling.");
			return;
		}

		if (TaskBarBuddyHost.Current.IsExiting)
		{
			LogCentral.SafeLogInfo("Currently exiting TBB. Leaving news polling.");
			return;
		}

		// Unlike the live poller, a missing interval is replaced by the default at once; the
		// queued fetch may later overwrite it with the server's test-mode value, and the non-null
		// value stops further fetches.
		checkGetPollIntervalFromServer();
		if (_pollIntervalSeconds == null)
		{
			_pollIntervalSeconds = DefaultPollIntervalSeconds;
		}

		if (_lastPollFinished.AddSeconds(_pollIntervalSeconds.Value) > DateTime.Now)
		{
			LogCentral.SafeLogInfo($"Last news polling at „{_lastPollFinished:g}“ too young for poll interval of {_pollIntervalSeconds} seconds. Leaving.");
			return;
		}

		_started = true;

		LogCentral.SafeLogInfo("Enqueuing news polling.");

		ThreadPool.QueueUserWorkItem(c =>
		{
			try
			{
				doPoll();
			}
			catch (TbbWantPauseException) { TaskBarBuddyHost.Current.CheckTerminate(); }
			catch (OperationCanceledException) { TaskBarBuddyHost.Current.CheckTerminate(); }
			catch (Exception ex)
			{
				LogCentral.SafeLogError(ex);
				TaskBarBuddyHost.Current.NotifyAboutException(ex);
			}
			finally
			{
				_lastPollFinished = DateTime.Now;
				_started = false;
			}
		});
	}

	private static void checkGetPollIntervalFromServer()
	{
		if (_pollIntervalSeconds != null)
			return;

		ThreadPool.QueueUserWorkItem(c =>
		{
			try
			{
				var ws = WebServiceManager.Current.BuddyCommunicationWS;
				int pollInterval = ws.CallFunction(new NorvoFenBuddyFunctionCallInput
				{
					Data = [new NorvoFenBuddyPair { Name = "Function", Value = "GetPollInterval" }],
					EnvironmentInfo = SafeEnviornmentHelper.GetSafeApplicationEnvironmentInformation()
				}).Data.GetValue("TestModePollIntervalSeconds").ToInt32(DefaultPollIntervalSeconds);
				if (pollInterval <= 0)
					pollInterval = DefaultPollIntervalSeconds;
				_pollIntervalSeconds = pollInterval;
			}
			catch (TbbWantPauseException) { TaskBarBuddyHost.Current.CheckTerminate(); }
			catch (OperationCanceledException) { TaskBarBuddyHost.Current.CheckTerminate(); }
			catch (Exception ex)
			{
				LogCentral.SafeLogError(ex);
				_pollIntervalSeconds = DefaultPollIntervalSeconds;
				TaskBarBuddyHost.Current.NotifyAboutException(ex);
			}
		});
	}

	private static FileInfo testConfigFilePath
	{
		get
		{
			// Null when the command line has no newstestfile value, in which case doPoll does
			// nothing.
			var testNewsFilesString = ProducerCommandLineInfo.Current.GetValue("newstestfile", (string)null);
			if (String.IsNullOrEmpty(testNewsFilesString))
				return null;
			testNewsFilesString = TaskBarBuddyHost.Current.HighLevelExpandParameters(testNewsFilesString);
			return new FileInfo(testNewsFilesString);
		}
	}

	private static void doPoll()
	{
		var testCfgFile = testConfigFilePath;
		if (testCfgFile == null)
			return;

		LogCentral.SafeLogInfo($"Starte das Prüfen auf Test-News aus Datei '{testCfgFile}'.");

		if (testCfgFile == null
			|| testCfgFile.Exists == false)
		{
			LogCentral.SafeLogInfo("Keine/ungültige Konfigurationsdatei angegeben. Beende das Prüfen auf Test-News aus Datei.");
			return;
		}

		var jsonFromFile = testCfgFile.ReadAllText();
		if (String.IsNullOrEmpty(jsonFromFile) == true
			|| NorvoFenJsonHelper.IsValidJson(jsonFromFile) == false)
		{
			LogCentral.SafeLogInfo("Konfigurationsdatei ist leer oder enthält kein gültiges JSON. Beende prüfen auf Test-News aus Datei.");
			return;
		}
		// Unchanged text is skipped, so each edit of the file shows a notification at most once;
		// the text is stored before parsing, so unchanged content without values is not parsed
		// again.
		if (String.Equals(_prevJsonFromFile, jsonFromFile))
		{
			// NOP there is nothing new
			return;
		}
		_prevJsonFromFile = jsonFromFile;

		var testCfgFromFile = JsonConvert
			.DeserializeObject<NorvoFenBuddyPair[]>(jsonFromFile);
		// A JSON array with no pairs is logged and ignored.
		if (testCfgFromFile != null
			&& testCfgFromFile.None())
		{
			LogCentral.SafeLogInfo("Konfigurationsdatei enthält keine Werte. Beende prüfen auf Test-News aus Datei.");
			return;
		}

		if (TaskBarBuddyHost.Current.IsExiting)
			return;

		if (testCfgFromFile.GetValue("Anything").ToBoolean(true))
		{
			var af = TaskBarBuddyHost.GetIntelligentActiveForm();
			// When no active form is found, the null-conditional call skips the notification
			// without any log entry.
			af?.BeginInvoke(new MethodInvoker(() =>
			{
				if (TaskBarBuddyHost.Current.IsExiting)
					return;
				var nfo = new DesktopNotificationInformation
				{
					ShowCloseButton = true,
					ShowNorvoFenLogoImage = true,
					UniqueID = Guid.NewGuid().ToString(),
					Title = testCfgFromFile.GetValue("Title"),
					Text = testCfgFromFile.GetValue("Text"),
					Footer = testCfgFromFile.GetValue("Footer"),
					Url = testCfgFromFile.GetValue("Url"),
					Timer = testCfgFromFile.GetValue("Timer").ToInt32(),
					CloseAction = (c, e) =>
					{
						// When at most one notification is counted as open, the host is told to
						// terminate and the process exits with the fixed code -1247.
						if (new DesktopNotificationManager().GetOpenNotificationCount() <= 1)
						{
							TaskBarBuddyHost.Current.NotifyWantTerminate();
							Environment.Exit(-1247);
						}
					}
				};

				var imageFileName = testCfgFromFile.GetValue("ImageFilePath");
				if (!String.IsNullOrEmpty(imageFileName))
				{
					// Absolut angegeben? Nein...
					if (!File.Exists(imageFileName) && !ZspPathHelper.IsAbsolutePath(imageFileName))
					{
						// A relative path that does not exist as given is resolved against the
						// folder holding the test file, e.g. logo.png placed next to the JSON
						// file.
						imageFileName = testCfgFile.Directory!.CombineFile(imageFileName)?.FullName;
					}
					// A path that still does not exist leaves the notification without a teaser
					// image.
					if (File.Exists(imageFileName))
					{
						nfo.TeaserImage = ImageHelper.LoadImage(imageFileName, false);
					}
				}

				if (new DesktopNotificationManager().CheckShowNotification(nfo) == false)
				{
					LogCentral.SafeLogInfo("News-Benachrichtigung wird nicht erneut angezeigt, weil sie zurzeit schon angezeigt wird.");
				}
			}));
		}
	}
}
