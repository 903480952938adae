/*
 * Sends a list of key/value infos to a web service and hands the reply's infos to a callback, and
 * builds the default info list from licensing values for a web project. The call is skipped while
 * the host is exiting or runs a nonblocking GUI, and the reply is dropped if exiting began during
 * the request. Web and invalid-operation exceptions are logged and swallowed; any other exception
 * reaches the caller.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NorvoFen.RuntimeBase.Extensions;
using NorvoFen.Main.WebAccess;
using NorvoFen.Main.WebAccess.MiscCommunicationModels;
using NorvoFen.RuntimeBase;
using NorvoFen.Main.Tools.Licensing;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.Shell.FormControl;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.CommonInterfaces;
using System.Linq;
using NorvoFen.Main.AppHost;

namespace NorvoFen.Main.WebNotifications;

internal static class WebNotificationsBuilder
{

	public static void MakeWebServiceCall(InfoValue[] inputValues, AsyncWebServiceResultDelegate resultDelegate)
	{
		if (MainHost.Instance.IsExiting || MainHost.Instance.IsNonblockingGui)
		{
			return;
		}

		try
		{
			MiscUINotificationInformation info = new MiscUINotificationInformation()
			{
				AdditionalInfos = inputValues
			};

			var result = new MiscRestAccess().QueryUINotification(info);

			// The request may take a while, so exiting is checked again; the callback then does
			// not run.
			if (!MainHost.Instance.IsExiting)
			{
				resultDelegate(result.AdditionalInfos);
			}
		}
		catch (System.Net.WebException ex)
		{
			LogAndTraceHelper.LogInfo(ex, "Ignoring web exception during web notification call.");
		}
		catch (InvalidOperationException ex)
		{
			LogAndTraceHelper.LogInfo(ex, "Ignoring invalid operation exception during web notification call.");
		}
	}

	public static IEnumerable<InfoValue> GetDefaultValues(WebProject wp, bool isForPublishing = false)
	{
		// alle Standard-Infos abholen.
		var default_values = LicensingValuesHelper.GetAdditionalValues(false, wp, isForPublishing)
			.Select(x => new InfoValue() { Key = x.Key, Value = x.Value })
			.ToArray();
		return default_values;
	}

}
