/*
 * Requires, until it first succeeds, that the internet, the backend web server and a
 * proxy-protected Ping call all pass. _ensured is set only after the Ping returns, so a failure or
 * an early false return leaves the next call to check again.
 */
using System;
using System.ServiceModel;
using System.Windows.Forms;
using NorvoFen.TaskBarBuddy.AppHost;
using NorvoFen.TaskBarBuddy.WebAccess.ServiceReferenceBuddyCommunication;
using Zeta.VoyagerLibrary.Core.Logging;

namespace NorvoFen.TaskBarBuddy.WebAccess;

internal static class ProxyEnsurer
{
	#region Members
	
	static bool _ensured;
	
	#endregion
	
	#region Methods

	public static void EnsureProxyConnected(string reason, bool throwIfNoInternetConnection = true)
	{
		if (_ensured) return;

		// With throwIfNoInternetConnection false, a failed check just returns. Otherwise the
		// helper throws MustHaveInternetConnectionException carrying the reason.
		if (!InternetConnectionCheckerHelper.CheckOrThrowIfNotConnected(
			reason, throwIfNoInternetConnection)) return;

		if (!InternetConnectionCheckerHelper.CheckOrThrowZetaWebServerNotAvailable(
			reason, throwIfNoInternetConnection)) return;

		try
		{
			NorvoFenBuddyCommunicationClient
				ws = WebServiceManager.Current.BuddyCommunicationWS;

			// dummy call to test
#pragma warning disable 618
			ProxyProtect.DoProxyProtect(ws, TaskBarBuddyHost.GetIntelligentActiveForm(),
				delegate
				{
					ws.CallFunction(new NorvoFenBuddyFunctionCallInput
					                {
						                Data = new[]
						                       {
							                       new NorvoFenBuddyPair
							                       {
								                       Name = "Function",
								                       Value = "Ping"
							                       }
						                       },
						                EnvironmentInfo = SafeEnviornmentHelper.GetSafeApplicationEnvironmentInformation()
					                });
				});
#pragma warning restore 618

			_ensured = true;
		}
		catch (Exception ex)
		{
			LogCentral.SafeLogInfo(ex, "Fehler beim PING auf Zeta-Webserver.");

			// When not throwing, the error is only logged and _ensured stays false.
			if (throwIfNoInternetConnection) throw;
		}
	}
	
	#endregion
}
