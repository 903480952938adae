/*
 * Polls a web service for news and shows an item as a desktop notification. CheckPollNews is
 * called repeatedly and needs a poll interval, which checkGetPollIntervalFromServer fetches on a
 * pool thread; the call that starts that fetch normally still finds the interval null and leaves,
 * and a later call goes on. Once a full interval has passed since the last finished poll, doPoll
 * runs on a pool thread and builds the notification on the UI thread through the active form. It
 * decodes any teaser image with doLoadImage and reports user or timeout closes back to the server.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Newtonsoft.Json.Linq;
using ServiceReferenceBuddyCommunication;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Logging;
using Zeta.VoyagerLibrary.Core.Tools.Imaging;
using NorvoFen.RuntimeBase.App;
using NorvoFen.TaskBarBuddy.AppHost;
using NorvoFen.TaskBarBuddy.DesktopNotifications;
using NorvoFen.TaskBarBuddy.WebAccess;

namespace NorvoFen.TaskBarBuddy.Processing.News;

// ReSharper disable once InconsistentNaming
internal static class NewsPoller
{
	/// <summary>
	/// Set while a poll is queued or running and cleared in the worker's finally block, so
	/// overlapping calls to CheckPollNews leave instead of starting a second poll.
	/// </summary>
	private static bool _started;
	/// <summary>
	/// Starts at the type's initialization time, so the first poll happens only after one full
	/// interval; it is reset after every poll, whether that poll succeeded or failed.
	/// </summary>
	private static DateTime _lastPollFinished = DateTime.Now;
	private static int? _pollIntervalSeconds;
	private static readonly ImageConverter _imageConverter = new ImageConverter();
	/// <summary>
	/// 15 × 60 = 900 seconds, used when the server gives a zero or negative interval or the fetch
	/// throws.
	/// </summary>
	private const int DefaultPollIntervalSeconds = 15 * 60;

	public static void CheckPollNews()
	{
		LogCentral.SafeLogInfo("Entering 'NewsPoller.CheckPollNews()'.");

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

		checkGetPollIntervalFromServer();
		if (_pollIntervalSeconds == null)
		{
			LogCentral.SafeLogInfo("No time news poll interval. Leaving.");
			return;
		}

		// Example: a poll that finished at 10:00 with a 900-second interval gives 10:15, so any
		// call before 10:15 leaves here.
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
				// Runs after success, pause, cancellation and errors alike, so a failed poll still
				// waits a full interval before the next try.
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
				}).Data.GetValue("PollIntervalSeconds").ToInt32(DefaultPollIntervalSeconds);
				if (pollInterval <= 0)
					pollInterval = DefaultPollIntervalSeconds;
				_pollIntervalSeconds = pollInterval;
			}
			catch (TbbWantPauseException) { TaskBarBuddyHost.Current.CheckTerminate(); }
			catch (OperationCanceledException) { TaskBarBuddyHost.Current.CheckTerminate(); }
			catch (Exception ex)
			{
				LogCentral.SafeLogError(ex);
				// Storing the default on error keeps the interval from staying null, which would
				// stop every later call at the null check in CheckPollNews.
				_pollIntervalSeconds = DefaultPollIntervalSeconds;
				TaskBarBuddyHost.Current.NotifyAboutException(ex);
			}
		});
	}

	private static void doPoll()
	{
		LogCentral.SafeLogInfo("Starting news polling from server.");

		var ws = WebServiceManager.Current.BuddyCommunicationWS;
		var result = ws.CallFunction(new NorvoFenBuddyFunctionCallInput
		{
			Data = [new NorvoFenBuddyPair { Name = "Function", Value = "GetNews" }],
			EnvironmentInfo = SafeEnviornmentHelper.GetSafeApplicationEnvironmentInformation()
		});
		// The service call can take a while, so exiting is checked again before any UI work is
		// scheduled.
		if (TaskBarBuddyHost.Current.IsExiting)
			return;

		if (result.Data.GetValue("Anything").ToBoolean())
		{
			// BeginInvoke queues this code on the active form's UI thread and returns at once, so
			// the pool thread's finally block can run before the notification appears.
			TaskBarBuddyHost.GetIntelligentActiveForm().BeginInvoke(new MethodInvoker(() =>
			{
				if (TaskBarBuddyHost.Current.IsExiting)
					return;
				var nfo = new DesktopNotificationInformation
				{
					ShowCloseButton = true,
					ShowNorvoFenLogoImage = true,
					UniqueID = result.Data.GetValue("UniqueID"),
					Title = result.Data.GetValue("Title"),
					Text = result.Data.GetValue("Text"),
					Footer = result.Data.GetValue("Footer"),
					Url = result.Data.GetValue("Url"),
					Timer = result.Data.GetValue("Timer").ToInt32(),
					CloseAction = (_, closeReason) =>
					{
						// Only user closes and timeouts are confirmed to the server; any other
						// close reason sends nothing.
						switch (closeReason)
						{
							case DesktopNotificationCloseReason.UserMe:
							case DesktopNotificationCloseReason.UserCloseButton:
							case DesktopNotificationCloseReason.Timeout:
							{
								var nam = ws.CallFunction(new NorvoFenBuddyFunctionCallInput
								{
									Data =
									[
										new NorvoFenBuddyPair { Name = "Function", Value = "ConfirmNews" },
										new NorvoFenBuddyPair { Name = "UniqueId", Value = result.Data.GetValue("UniqueId") },
										new NorvoFenBuddyPair { Name = "ClientUniqueId", Value = result.Data.GetValue("ClientUniqueId") },
										new NorvoFenBuddyPair { Name = "CloseReason", Value = closeReason.ToString() }
									],
									EnvironmentInfo = SafeEnviornmentHelper.GetSafeApplicationEnvironmentInformation()
								});
								break;
							}
						}
					}
				};
				// The image is first read as binary data; if that yields no image, the same key is
				// read as text and decoded as Base64.
				if (!String.IsNullOrEmpty(result.Data.GetValue("ImageFileName")))
				{
					var imageData = result.Data.GetValueBin("ImageFileData");
					if (imageData != null && imageData.Length > 0)
						nfo.TeaserImage = doLoadImage(imageData);
					if (nfo.TeaserImage == null)
					{
						var adhocBase64 = result.Data.GetValue("ImageFileData");
						if (String.IsNullOrEmpty(adhocBase64) == false
							&& adhocBase64.IsBase64())
						{
							var adhocData = Convert.FromBase64String(adhocBase64);
							nfo.TeaserImage = doLoadImage(adhocData);
						}
					}
				}
				if (new DesktopNotificationManager().CheckShowNotification(nfo) == false)
				{
					LogCentral.SafeLogInfo("News-Benachrichtigung wird nicht erneut angezeigt, weil sie zurzeit schon angezeigt wird.");
				}
			}));
		}
	} 

	private static Image doLoadImage(byte[] data)
	{
		var ret = (Bitmap)_imageConverter.ConvertFrom(data);
		if (ret != null)
		{
			// A resolution such as 95.99 DPI is rounded to the nearest whole value, (int)(95.99 +
			// 0.5) = 96; whole values like 96.0 are left unchanged.
			if (Math.Abs(ret.HorizontalResolution - (int)ret.HorizontalResolution) > float.Epsilon ||
				Math.Abs(ret.VerticalResolution - (int)ret.VerticalResolution) > float.Epsilon)
			{
				ret.SetResolution((int)(ret.HorizontalResolution + 0.5f), (int)(ret.VerticalResolution + 0.5f));
			}
		}
		return ret;
	}

	public static bool IsBase64(this string base64String)
	{
		// Cheap checks come first: null or empty, a length not divisible by four, or any space,
		// tab or line break gives false, e.g. a 3-character string fails here without decoding.
		if (string.IsNullOrEmpty(base64String) ||
			base64String.Length % 4 != 0
			|| base64String.Contains(" ") || base64String.Contains("\t") || base64String.Contains("\r") || base64String.Contains("\n"))
			return false;

		try
		{
			Convert.FromBase64String(base64String);
			return true;
		}
		catch (Exception)
		{
		}
		return false;
	}

}
