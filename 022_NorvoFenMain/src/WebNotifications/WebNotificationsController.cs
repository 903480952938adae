using System;
using NorvoFen.RuntimeBase;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBase.ThreadPooling;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.WebAccess;
using NorvoFen.Main.WebAccess.MiscCommunicationModels;
using NorvoFen.Main.WebNotifications.ResultHandlers;
using NorvoFen.RuntimeBusinessLogic.Webbing.Gallery;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.Tools.Licensing;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Tools.Storage;

namespace NorvoFen.Main.WebNotifications;

/// <summary>
/// Web notification controller class.
/// </summary>
internal sealed class WebNotificationsController
{
	#region Constructors and Destructors

	/// <summary>
	/// Private Constructor.
	/// </summary>
	private WebNotificationsController()
	{
	}

	#endregion Constructors and Destructors
	#region Lazy Singleton

	/// <summary>
	/// Lazy thread-safe Singleton <see cref="Instance"/>.
	/// </summary>
	private static readonly Lazy<WebNotificationsController> PrivateInstance = new(() => new WebNotificationsController());

	/// <summary>
	/// Gets the <see cref="Instance"/>.
	/// </summary>
	public static WebNotificationsController Instance => PrivateInstance.Value;

	#endregion Lazy Singleton

	#region Fields

	/// <summary>
	/// Gets a value indicating whether notifications are allowed.
	/// </summary>
	private static bool allowNotifications
	{
		get
		{
			// Notifications stay on unless the stored setting turns them off; an unreadable value
			// also counts as on.
			return ConvertHelper.ToBoolean(PersistanceHelper.RestoreValue("webNotifications.allow", true), true);
		}
	}

	#endregion Fields

	#region Public Methods

	/// <summary>
	/// Notifies system about an event that has occured.
	/// </summary>
	/// <param name="eventName">name of the event.</param>
	/// <param name="additionalEndAction">additional end action (optional).</param>
	/// <param name="wp">associated <see cref="WebProject"/>.</param>
	/// <param name="additionalValues">values that need to be sent.</param>
	public void AsyncNotifyEvent(string eventName, WebProject wp, Action additionalEndAction = null, params InfoValue[] additionalValues)
	{
		doMakeAsyncNotifyEvent(eventName, wp, additionalEndAction, additionalValues);
	}

	#endregion Public Methods

	#region Non-Public Methods

	/// <summary>
	/// async notify web service about events.
	/// </summary>
	private void doMakeAsyncNotifyEvent(string eventName, WebProject wp, Action additionalEndAction, IEnumerable<InfoValue> additionalValues)
	{
		LogAndTraceHelper.LogInfo("[doMakeAsyncNotifyEvent] Enter „" + eventName + "“.");

		// Checked before queuing so no worker is started when sending is not wanted.
		if (!allowNotifications || MainHost.Instance.IsExiting || MainHost.Instance.IsNonblockingGui)
		{
			LogAndTraceHelper.LogInfo("[doMakeAsyncNotifyEvent] Skipping for „" + eventName + "“.");
			return;
		}

		// log.
		LogAndTraceHelper.LogInfo("[doMakeAsyncNotifyEvent] About to start for „" + eventName + "“.");

		ThreadPoolManager.Instance.QueueWorkItem("Sending notify event „" + eventName + "“.", parameters =>
		{
			try
			{
				// Checked again on the worker, since the setting may have changed after queuing;
				// here additionalEndAction is not invoked.
				if (!allowNotifications || !InternetConnectionChecker.IsZetaWebServerAvailable(false, false))
				{
					return;
				}

				// alle Standard-Infos abholen.
				var default_values = WebNotificationsBuilder.GetDefaultValues(wp, eventName == "projectPublishing");

				List<InfoValue> values = new List<InfoValue>(default_values);
				// Added after the defaults, and "eventName" last; GetValue returns the first
				// match, so a default key wins over a duplicate passed here.
				values.AddRange(additionalValues);
				values.Add(new InfoValue()
				{
					Key = "eventName",
					Value = eventName
				});

				InfoValue[] input = values.ToArray();

				// Aufruf.
				WebNotificationsBuilder.MakeWebServiceCall(input, resultInfos =>
				{
					try
					{
						WebNotificationsResultHandler.HandleResult(input, resultInfos);
						// externe Ende-Aktion rufen?
						additionalEndAction?.Invoke();
					}
					catch (Exception ex)
					{
						LogAndTraceHelper.LogError(ex, "[doMakeAsyncNotifyEvent] Exception for „" + eventName + "“ (A).");
						// Rethrown so the outer catch also runs, which logs again and invokes
						// additionalEndAction a second time.
						throw;
					}
				});
			}
			catch (Exception ex)
			{
				LogAndTraceHelper.LogError(ex, "[doMakeAsyncNotifyEvent] Exception for „" + eventName + "“ (B).");
				// externe Ende-Aktion rufen?
				additionalEndAction?.Invoke();
				// Rethrown to the thread pool after logging and running the end action.
				throw;
			}
			finally
			{
				// log.
				LogAndTraceHelper.LogInfo("[doMakeAsyncNotifyEvent] Finish for „" + eventName + "“.");
			}
		});
	}

	#endregion Non-Public Methods
}
