/*
 * Wraps network calls in a retry loop that sorts each WebException into one of three outcomes. A
 * first receive failure or protocol violation is retried after a cleanup, an HTTP 407 goes to a
 * configure callback, and anything else is rethrown. ProxyProtect runs the loop for a WCF
 * ClientBase or a WebClient, and ProxyProtect2 runs it with no client; both use
 * WantShowProxyDialog and SleepAndCleanup. SafeEnviornmentHelper builds the environment record
 * sent with Ping calls, including an installation id read from a file beside the assembly or from
 * global settings.
 */
using Newtonsoft.Json;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Net;
using System.ServiceModel;
using System.Windows.Forms;
using NorvoFen.RuntimeBase;
using Zeta.VoyagerLibrary.Core.Logging;
using ZetaShortPaths;

namespace NorvoFen.TaskBarBuddy.WebAccess
{
	/// <summary>
	/// This helper handles the proxy authentication dialog. As we're currently
	/// dependant on WCF services that are configured to use the machine's proxy
	/// settings, we need to handle loss of authentication correctly.
	/// This helper wraps these calls into a higher-order function and implements
	/// the retry mechanism.  
	/// </summary>
	internal static class ProxyProtect
	{
		/// <summary>
		/// Number of failures tolerated before the loop rethrows. The test runs after incrementing,
		/// so the 11th caught WebException ends the loop.
		/// </summary>
		internal const int MaxRetryCount = 10;

		#region Enums

		internal enum WantShowTestResult
		{
			ShowProxyDialog,
			Throw,
			TryAgain
		}

		#endregion

		#region Methods

		/// <summary>
		/// When called from another thread, runs del on the control's thread via a blocking Invoke.
		/// A null control, or one that needs no invoke, runs del directly on the caller's thread.
		/// </summary>
		static void syncInvoke(ISynchronizeInvoke control, MethodInvoker del)
		{
			if (control is { InvokeRequired: true }) control.Invoke(del, null);
			else del();
		}
		
		/// <summary>
		/// Public entry for WCF clients. It forwards to the private retry loop with a configure
		/// callback that runs through syncInvoke on currentForm's thread.
		/// </summary>
		public static void DoProxyProtect<TChannel>(ClientBase<TChannel> client,
			Control currentForm, ProxyMethodToProtectDelegate d1) where TChannel : class
		{
			DoProxyProtect(client, d1, delegate(ClientBase<TChannel> c)
			{
				bool result = false;
				
				syncInvoke(currentForm, delegate
				{
					result = false;
				});

				return result;
			});
		}

		public static void DoProxyProtect(WebClient client,
			Control currentForm, ProxyMethodToProtectDelegate d1)
		{
			DoProxyProtect(client, d1, delegate
			{
				bool result = false;

				syncInvoke(currentForm, delegate
				{
					result = false;
				});

				return result;
			});
		}

		internal static void SleepAndCleanup()
		{
			ZspSimpleFileAccessProtector.DoGarbageCollect(true, true);
		}

		/// <summary>
		/// Order matters: the receive-failure test comes first, so even a 407 that arrives with
		/// such a status is retried once before a dialog is considered. From the second attempt on,
		/// only a 407 response avoids Throw.
		/// </summary>
		internal static WantShowTestResult WantShowProxyDialog(WebException x, int retryCount)
		{
			// http://msdn.microsoft.com/en-us/library/jj638582.aspx
			// http://msdn.microsoft.com/enus/library/system.net.webexceptionstatus.aspx
			// http://msdn.microsoft.com/enus/library/system.net.httpstatuscode.aspx
			if (x.Status == WebExceptionStatus.ReceiveFailure ||
			    x.Status == WebExceptionStatus.ServerProtocolViolation)
			{
				// WebExceptionStatus.ServerProtocolViolation kommt bei Proxy-Authentifizierung von main
				// WebExceptionStatus.ReceiveFailure kommt von beim Proxy-Authentifizierung/Proxy Freischaltung von backup

				// WebExceptionStatus.ReceiveFailure:
				// 
				// An error occurred while receiving the HTTP response to the request.
				// 
				// System.Net.WebException: Unable to connect to the remote server ---> 
				// System.Net.Sockets.SocketException: An existing connection was forcibly
				// closed by the remote host.

				if (retryCount <= 1)
				{
					// First time try again.

					return WantShowTestResult.TryAgain;
				}
			}

			// Response is null when no HTTP reply arrived; the pattern then fails and the result
			// is Throw.
			if (x.Response is HttpWebResponse res)
				if (res.StatusCode == HttpStatusCode.ProxyAuthenticationRequired)
					return WantShowTestResult.ShowProxyDialog;

			return WantShowTestResult.Throw;
		}

		delegate bool ConfigureProxyDelegate<TChannel>(ClientBase<TChannel> client)
			where TChannel : class;

		public delegate void ProxyMethodToProtectDelegate();

		delegate bool ConfigureProxyDelegate2(WebClient client);

		static void DoProxyProtect<TChannel>(ClientBase<TChannel> client,
			ProxyMethodToProtectDelegate d1, ConfigureProxyDelegate<TChannel> d2)
			where TChannel : class
		{
			// With a null d1, nothing runs and no exception is raised.
			if (d1 != null)
				for (int retryCount = 0; ; )
				{
					// Counting starts at 1 for the first attempt. Trace: ReceiveFailure on attempt
					// 1 gives TryAgain, and the same failure on attempt 2 gives Throw. So plain
					// transport errors get one retry, and only callbacks that report success can
					// drive the count toward the limit.
					retryCount++;
					try
					{
						// Only WebException is caught; any other exception from d1 propagates on
						// the first attempt.
						d1();
					}
					catch (WebException ex)
					{
						LogCentral.SafeLogWarn(
							$"{retryCount}. time caught web exception „{ex.Message}“ (Status {ex.Status}).");

						if (retryCount > MaxRetryCount)
						{
							LogCentral.SafeLogWarn("Caught 407 for the {0}th time. canceling.", retryCount);
							throw;
						}

						WantShowTestResult res = WantShowProxyDialog(ex, retryCount);
						switch (res)
						{
							case WantShowTestResult.ShowProxyDialog:
								LogCentral.SafeLogWarn("HTTP 407 returned. Showing proxy dialog now.");

								// A true result from the callback means the proxy is configured,
								// so the loop tries again. A false result, or no callback,
								// rethrows the 407.
								if (d2 != null && d2(client)) break;

								Trace.TraceInformation("Proxy dialog canceled. Finish.");
								throw;

							case WantShowTestResult.Throw:
								LogCentral.SafeLogInfo("Proxy should not be shown. Throwing.");
								throw;

							case WantShowTestResult.TryAgain:
								LogCentral.SafeLogInfo("Proxy should not be shown. Sleeping and trying again.");
								SleepAndCleanup();
								break;

							default:
								throw new ArgumentOutOfRangeException("res", res, null);
						}

						// The break statements above only leave the switch; this continue starts
						// the next attempt.
						continue;
					}

					// Reached only when d1 returns without an exception, which ends the loop.
					break;
				}
		}

		/// <summary>
		/// Same loop as the ClientBase overload, except that the callback receives the WebClient.
		/// </summary>
		static void DoProxyProtect(WebClient client,
			ProxyMethodToProtectDelegate d1, ConfigureProxyDelegate2 d2)
		{
			if (d1 != null)
				for (int retryCount = 0; ; )
				{
					retryCount++;
					try
					{
						d1();
					}
					catch (WebException ex)
					{
						LogCentral.SafeLogWarn("{0}. time caught web exception {1} (Status {2}).", retryCount, ex.Message, ex.Status);

						if (retryCount > MaxRetryCount)
						{
							LogCentral.SafeLogWarn("Caught 407 for the {0}th time. canceling.", retryCount);
							throw;
						}

						WantShowTestResult res = WantShowProxyDialog(ex, retryCount);
						switch (res)
						{
							case WantShowTestResult.ShowProxyDialog:
								LogCentral.SafeLogWarn("HTTP 407 returned. Showing proxy dialog now.");

								if (d2 != null && d2(client)) break;

								Trace.TraceInformation("Proxy dialog canceled. Finish.");
								throw;

							case WantShowTestResult.Throw:
								LogCentral.SafeLogInfo("Proxy should not be shown. Throwing.");
								throw;

							case WantShowTestResult.TryAgain:
								LogCentral.SafeLogInfo("Proxy should not be shown. Sleeping and trying again.");
								SleepAndCleanup();
								break;

							default:
								throw new ArgumentOutOfRangeException("res", res, null);
						}

						continue;
					}

					break;
				}
		}

		#endregion
	}

	/// <summary>
	/// This helper handles the proxy authentication dialog. As we're currently
	/// dependant on WCF services that are configured to use the machine's proxy
	/// settings, we need to handle loss of authentication correctly.
	/// This helper wraps these calls into a higher-order function and implements
	/// the retry mechanism.  
	/// </summary>
	internal static class ProxyProtect2
	{
		#region Methods

		static void syncInvoke(ISynchronizeInvoke control, MethodInvoker del)
		{
			if (control is { InvokeRequired: true }) control.Invoke(del, null);
			else del();
		}
		
		public static void DoProxyProtect(Form currentForm, ProxyMethodToProtectDelegate d1)
		{
			DoProxyProtect(d1, delegate
			{
				bool result = false;

				syncInvoke(currentForm, delegate
				{
					result = false;
				});

				return result;
			});
		}

		/// <summary>
		/// Client-free copy of the loop. Its local limit equals ProxyProtect.MaxRetryCount, and it
		/// uses ProxyProtect's classification.
		/// </summary>
		static void DoProxyProtect(ProxyMethodToProtectDelegate d1, ConfigureProxyDelegate d2)
		{
			if (d1 != null)
				for (int retryCount = 0; ; )
				{
					retryCount++;
					try
					{
						d1();
					}
					catch (WebException ex)
					{
						LogCentral.SafeLogWarn("{0}. time caught web exception {1} (Status {2}).", retryCount, ex.Message, ex.Status);

						const int maxRetryCount = 10;
						if (retryCount > maxRetryCount)
						{
							LogCentral.SafeLogWarn("Caught 407 for the {0}th time. canceling.", retryCount);
							throw;
						}

						ProxyProtect.WantShowTestResult res = ProxyProtect.WantShowProxyDialog(ex, retryCount);
						switch (res)
						{
							case ProxyProtect.WantShowTestResult.ShowProxyDialog:
								LogCentral.SafeLogWarn("HTTP 407 returned. Showing proxy dialog now.");

								if (d2 != null && d2()) break;

								Trace.TraceInformation("Proxy dialog canceled. Finish.");
								throw;

							case ProxyProtect.WantShowTestResult.Throw:
								LogCentral.SafeLogInfo("Proxy should not be shown. Throwing.");
								throw;

							case ProxyProtect.WantShowTestResult.TryAgain:
								LogCentral.SafeLogInfo("Proxy should not be shown. Sleeping and trying again.");
								ProxyProtect.SleepAndCleanup();
								break;

							default:
								throw new ArgumentOutOfRangeException("res", res, null);
						}

						continue;
					}

					break;
				}
		}

		delegate bool ConfigureProxyDelegate();

		public delegate void ProxyMethodToProtectDelegate();

		#endregion
	}

	internal static class SafeEnviornmentHelper
	{
		#region Methods

		/// <summary>
		/// Collects license, runtime, culture, OS and installation identifiers that accompany every
		/// Ping call made through the buddy communication client.
		/// </summary>
		public static ServiceReferenceBuddyCommunication.NorvoFenBuddySafeApplicationEnvironmentInformation GetSafeApplicationEnvironmentInformation()
		{
			return new ServiceReferenceBuddyCommunication.NorvoFenBuddySafeApplicationEnvironmentInformation
			       {
				       LicenseKey = LicensingV16.LicenseManager.Instance.CurrentKey,
				       NetVersion = Environment.Version.ToString(),
				       UsedUILanguage2 = "de", // SAFE Environment-Classes können noch nicht CultureInfo.CurrentUICulture.Name verwenden!
				       VersionDate = NorvoFen.RuntimeBase.App.ProducerAssemblyInformation.ApplicationBuildDate,
				       VersionNo = NorvoFen.RuntimeBase.App.ProducerAssemblyInformation.ApplicationBuildVersion.ToString(),
				       CurrentCultureLCID = System.Globalization.CultureInfo.CurrentCulture.LCID,
				       CurrentUICultureLCID = System.Globalization.CultureInfo.CurrentUICulture.LCID,
				       OS = Environment.OSVersion.VersionString,
				       UniqueInstallationID = UniqueInstallationID,
				       PCID = LicensingV16.LicenseManager.Instance.CurrentHardwareID,
				       Is64BitOperatingSystem = Environment.Is64BitOperatingSystem,
				       Is64BitProcess = Environment.Is64BitProcess
			       };
		}
		
		public static string UniqueInstallationID
		{
			get
			{
				// The file is read on each access. A missing, empty or whitespace-only file falls
				// through to the stored global setting.
				if (System.IO.File.Exists(uniqueIDFilePath))
				{
					string uid = System.IO.File.ReadAllText(uniqueIDFilePath);
					if (!string.IsNullOrWhiteSpace(uid)) return uid.Trim();
				}
				
				return Zeta.VoyagerLibrary.Core.Common.ConvertHelper.ToString(
					Zeta.VoyagerLibrary.Core.Tools.Storage.PersistanceHelper.RestoreValue(
						NorvoFen.RuntimeTaskBarBuddy.TbbGlobalSettings.GetGlobal(), "UniqueInstallationID",
						null));
			}
		}
		
		/// <summary>
		/// If the directory name is null, Path.Combine yields a bare relative id.bin, which
		/// resolves against the current working directory.
		/// </summary>
		static string uniqueIDFilePath => System.IO.Path.Combine(System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) ?? string.Empty, "id.bin");

		#endregion
	}
}
