/*
 * Decides whether the machine can reach the network at four levels: general connectivity, a public
 * HTTP page, the backend site, and a Ping call to the buddy communication service. Each level
 * first calls the one below it and passes forceCheck and allowProxyProtect down, except that the
 * public HTTP level calls IsConnectedToInternet without forcing. All four levels share one lock,
 * and each keeps its own timestamp and last result for a 120-second cache window. Probes go
 * through WebServiceManager clients, optionally wrapped by ProxyProtect so proxy-related
 * WebExceptions can be retried, and any exception that reaches a level turns into a false result
 * there.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using NorvoFen.RuntimeBase.Http;
using NorvoFen.TaskBarBuddy.AppHost;
using NorvoFen.TaskBarBuddy.WebAccess.ServiceReferenceBuddyCommunication;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Logging;

namespace NorvoFen.TaskBarBuddy.WebAccess
{
	public static class InternetConnectionChecker
	{
		#region Initialization

		/// <summary>
		/// Guards every timestamp and result field. The public methods call each other while
		/// holding it, which works because a C# lock is reentrant for the same thread.
		/// </summary>
		static readonly object TypeLock = new object();

		/// <summary>
		/// Cache window: a level probed at time t returns its stored result until t + 120 s. For
		/// example, a probe at 0 s is reused at 119 s and repeated at 120 s.
		/// </summary>
		const int CheckEverySeconds = 120; // alle 2 Minuten

		#endregion

		#region Members

		/// <summary>
		/// MinValue makes the first call of each level probe, because MinValue plus 120 s always
		/// lies in the past.
		/// </summary>
		static DateTime _lastInternetConnectionCheck = DateTime.MinValue;
		static DateTime _lastZetaServerConnectionCheck = DateTime.MinValue;
		static DateTime _lastWwwGoogleDeServerConnectionCheck = DateTime.MinValue;
		static DateTime _lastWwwNorvoFenComServerConnectionCheck = DateTime.MinValue;

		/// <summary>
		/// Last outcome per level, returned while that level's timestamp is inside the window. Each
		/// is false until its first probe.
		/// </summary>
		static bool _lastInternetConnectionCheckResult;
		static bool _lastZetaServerConnectionCheckResult;
		static bool _lastWwwGoogleDeServerConnectionCheckResult;
		static bool _lastWwwNorvoFenComServerConnectionCheckResult;

		const string GoogleUrl = "http://www.google.de";
		const string ZetaUrl = "https://backend.vendor-portal.example";

		#endregion

		#region Methods

		/// <summary>
		/// Win32 connectivity query; the returned description flags are received but not used.
		/// </summary>
		[DllImport("wininet.dll")]
		static extern bool InternetGetConnectedState(out int description, int reservedValue);

		/// <summary>
		/// Resets only the general connectivity timestamp; the other three levels keep their cached
		/// results until their own windows expire.
		/// </summary>
		public static void EnsureNextCheckForced()
		{
			_lastInternetConnectionCheck = DateTime.MinValue;
		}

		/// <summary>
		/// When true, IsConnectedToInternet returns false before any cache test or probe. The
		/// higher levels only see this when they re-probe.
		/// </summary>
		static bool simulateOffline
		{
			get { return  ConvertHelper.ToBoolean(System.Configuration.ConfigurationManager.AppSettings["simulateOffline"]); }
		}

		/// <summary>
		/// Returns true when the Win32 query reports a connection. Otherwise it falls back to
		/// opening a web page, so a false API answer can still give true if that request succeeds.
		/// </summary>
		public static bool IsConnectedToInternet(bool forceCheck = false)
		{
			lock (TypeLock)
			{
				if (simulateOffline)
				{
					LogCentral.SafeLogInfo($"IsConnectedToInternet: {false}.");
					return false;
				}

				if (forceCheck || (_lastInternetConnectionCheck.AddSeconds(CheckEverySeconds) <= DateTime.Now))
				{
					// The timestamp is set before probing, so a failed probe also blocks
					// re-probing for the full window.
					_lastInternetConnectionCheck = DateTime.Now;

					int desc;
					if (InternetGetConnectedState(out desc, 0))
					{
						_lastInternetConnectionCheckResult = true;
					}
					else
					{
						try
						{
							// check for real weblink
							using (WebClientEnhanced wc = WebServiceManager.Current.NewWebClient())
							{
								// Opening and immediately disposing the stream is enough: OpenRead
								// finishing without an exception counts as connectivity.
								using (wc.OpenRead("http://www.vendor-portal.example")) { }

								_lastInternetConnectionCheckResult = true;
							}
						}
						catch (Exception ex)
						{
							LogCentral.SafeLogInfo(ex, "Ignoriere Exception beim Prüfen auf Internet-Verbindung.");

							_lastInternetConnectionCheckResult = false;
						}
					}
				}

				LogCentral.SafeLogInfo($"IsConnectedToInternet: {_lastInternetConnectionCheckResult}.");

				return _lastInternetConnectionCheckResult;
			}
		}

		public static bool IsAnyPublicHttpAvailable(bool forceCheck = false, bool allowProxyProtect = true)
		{
			lock (TypeLock)
			{
				LogCentral.SafeLogInfo("[IsAnyPublicHttpAvailable] Enter.");

				if (forceCheck || _lastWwwGoogleDeServerConnectionCheck.AddSeconds(CheckEverySeconds) <= DateTime.Now)
				{
					LogCentral.SafeLogInfo("[IsAnyPublicHttpAvailable] About to check.");

					_lastWwwGoogleDeServerConnectionCheck = DateTime.Now;

					// Not forced: even when forceCheck is true, the general connectivity answer
					// may come from its cache.
					if (IsConnectedToInternet())
					{
						try
						{
							if (allowProxyProtect)
							{
								LogCentral.SafeLogInfo("[IsAnyPublicHttpAvailable] Proxy protect.");

								using (WebClientEnhanced client = WebServiceManager.Current.NewWebClient())
								{
#pragma warning disable 618
									ProxyProtect.DoProxyProtect(client, TaskBarBuddyHost.GetIntelligentActiveForm(), delegate
									{
										LogCentral.SafeLogInfo("[IsAnyPublicHttpAvailable] Protected call.");

										// check for real weblink
										using (client.OpenRead(GoogleUrl)) { }

										// A successful public probe also stores true as the
										// general connectivity result, without updating that
										// level's timestamp.
										_lastInternetConnectionCheckResult = true;
									});
#pragma warning restore 618
								}

								// Reached only when DoProxyProtect returns normally. A rethrown
								// WebException, or any other exception, lands in the catch below
								// and stores false.
								_lastWwwGoogleDeServerConnectionCheckResult = true;
							}
							else
							{
								LogCentral.SafeLogInfo("[IsAnyPublicHttpAvailable] Direct call.");

								using (WebClientEnhanced client = WebServiceManager.Current.NewWebClient())
								{
									// check for real weblink
									using (client.OpenRead(GoogleUrl)) { }

									_lastInternetConnectionCheckResult = true;
								}

								_lastWwwGoogleDeServerConnectionCheckResult = true;
							}
						}
						catch (Exception ex)
						{
							LogCentral.SafeLogInfo(ex, "[IsAnyPublicHttpAvailable] Ignoriere Exception beim Prüfen auf http://www.google.de-Webserver-Verbindung.");

							_lastWwwGoogleDeServerConnectionCheckResult = false;
						}
					}
					else
					{
						LogCentral.SafeLogInfo("[IsAnyPublicHttpAvailable] Nicht online verbunden.");

						_lastWwwGoogleDeServerConnectionCheckResult = false;
					}
				}
				else
				{
					// Cache hit: only logs why no probe ran, then the stored result is returned.
					LogCentral.SafeLogInfo("[IsAnyPublicHttpAvailable] Not checking force check: " +
					                       $"„{forceCheck}“, " +
					                       $"_lastWwwGoogleDeServerConnectionCheck.AddSeconds(CheckEverySeconds) <= DateTime.Now = „{(_lastWwwGoogleDeServerConnectionCheck.AddSeconds(CheckEverySeconds) <= DateTime.Now)}“.");
				}

				LogCentral.SafeLogInfo($"IsAnyPublicHttpAvailable: {_lastWwwGoogleDeServerConnectionCheckResult}.");

				return _lastWwwGoogleDeServerConnectionCheckResult;
			}
		}

		public static bool IsAnyPublicHttpZetaAvailable(bool forceCheck = false, bool allowProxyProtect = true)
		{
			lock (TypeLock)
			{
				LogCentral.SafeLogInfo("[IsAnyPublicHttpZetaAvailable] Enter.");

				if (forceCheck || _lastWwwNorvoFenComServerConnectionCheck.AddSeconds(CheckEverySeconds) <= DateTime.Now)
				{
					LogCentral.SafeLogInfo("[IsAnyPublicHttpZetaAvailable] About to check.");

					_lastWwwNorvoFenComServerConnectionCheck = DateTime.Now;

					// Forwards forceCheck, so a forced call re-probes the public HTTP level too.
					// If that level fails, the backend is not contacted.
					if (IsAnyPublicHttpAvailable(forceCheck, allowProxyProtect))
					{
						try
						{
							if (allowProxyProtect)
							{
								LogCentral.SafeLogInfo("[IsAnyPublicHttpZetaAvailable] Proxy protect.");

								using (WebClientEnhanced client = WebServiceManager.Current.NewWebClient())
								{
#pragma warning disable 618
									ProxyProtect.DoProxyProtect(client, TaskBarBuddyHost.GetIntelligentActiveForm(), delegate
									{
										LogCentral.SafeLogInfo("[IsAnyPublicHttpZetaAvailable] Protected call.");

										// check for real weblink
										using (client.OpenRead(ZetaUrl)) { }

										_lastInternetConnectionCheckResult = true;
									});
#pragma warning restore 618
								}

								_lastWwwNorvoFenComServerConnectionCheckResult = true;
							}
							else
							{
								LogCentral.SafeLogInfo("[IsAnyPublicHttpZetaAvailable] Direct call.");

								using (WebClientEnhanced client = WebServiceManager.Current.NewWebClient())
								{
									// check for real weblink
									using (client.OpenRead(ZetaUrl)) { }

									_lastInternetConnectionCheckResult = true;
								}

								_lastWwwNorvoFenComServerConnectionCheckResult = true;
							}
						}
						catch (Exception ex)
						{
							LogCentral.SafeLogInfo(ex, "[IsAnyPublicHttpZetaAvailable] Ignoriere Exception beim Prüfen auf https://backend.vendor-portal.example-Webserver-Verbindung.");

							_lastWwwNorvoFenComServerConnectionCheckResult = false;
						}
					}
					else
					{
						LogCentral.SafeLogInfo("[IsAnyPublicHttpZetaAvailable] Nicht online verbunden.");

						_lastWwwNorvoFenComServerConnectionCheckResult = false;
					}
				}
				else
				{
					LogCentral.SafeLogInfo("[IsAnyPublicHttpZetaAvailable] Not checking force check: " +
					                       $"„{forceCheck}“, " +
					                       $"_lastWwwNorvoFenComServerConnectionCheck.AddSeconds(CheckEverySeconds) <= DateTime.Now = „{(_lastWwwNorvoFenComServerConnectionCheck.AddSeconds(CheckEverySeconds) <= DateTime.Now)}“.");
				}

				LogCentral.SafeLogInfo($"IsAnyPublicHttpZetaAvailable: {_lastWwwNorvoFenComServerConnectionCheckResult}.");

				return _lastWwwNorvoFenComServerConnectionCheckResult;
			}
		}

		/// <summary>
		/// Top level: true only if the chain below passes and the service's CallFunction with
		/// Function=Ping completes without an exception. The reply itself is not inspected.
		/// </summary>
		public static bool IsZetaWebServerAvailable(bool forceCheck = false, bool allowProxyProtect = true)
		{
			lock (TypeLock)
			{
				LogCentral.SafeLogInfo("[IsZetaWebServerAvailable] Enter.");

				if (forceCheck || _lastZetaServerConnectionCheck.AddSeconds(CheckEverySeconds) <= DateTime.Now)
				{
					LogCentral.SafeLogInfo("[IsZetaWebServerAvailable] About to check.");

					_lastZetaServerConnectionCheck = DateTime.Now;

					if (IsAnyPublicHttpZetaAvailable(forceCheck, allowProxyProtect))
					{
						// This client instance is both passed to DoProxyProtect and used inside
						// the protected delegate, so retries repeat the call on the same client.
						NorvoFenBuddyCommunicationClient ws = WebServiceManager.Current.BuddyCommunicationWS;
						try
						{
#pragma warning disable 618
							// dummy call to test
							if (allowProxyProtect)
							{
								LogCentral.SafeLogInfo("[IsZetaWebServerAvailable] Proxy protect.");

								ProxyProtect.DoProxyProtect(ws, TaskBarBuddyHost.GetIntelligentActiveForm(), delegate
								{
									LogCentral.SafeLogInfo("[IsZetaWebServerAvailable] Protected call.");

									ws.CallFunction(new NorvoFenBuddyFunctionCallInput
									                {
										                Data = new[] { new NorvoFenBuddyPair { Name = "Function", Value = "Ping" } },
										                EnvironmentInfo = SafeEnviornmentHelper.GetSafeApplicationEnvironmentInformation()
									                });
								});

								_lastZetaServerConnectionCheckResult = true;
							}
							else
							{
								LogCentral.SafeLogInfo("[IsZetaWebServerAvailable] Direct call.");

								ws.CallFunction(new NorvoFenBuddyFunctionCallInput
								                {
									                Data = new[] { new NorvoFenBuddyPair { Name = "Function", Value = "Ping" } },
									                EnvironmentInfo = SafeEnviornmentHelper.GetSafeApplicationEnvironmentInformation()
								                });

								_lastZetaServerConnectionCheckResult = true;
							}
#pragma warning restore 618
						}
						catch (Exception ex)
						{
							LogCentral.SafeLogInfo(ex, "[IsZetaWebServerAvailable] Ignoriere Exception beim Prüfen auf Zeta-Webserver-Verbindung.");

							_lastZetaServerConnectionCheckResult = false;
						}
					}
					else
					{
						LogCentral.SafeLogInfo("[IsZetaWebServerAvailable] Nicht online verbunden.");

						_lastZetaServerConnectionCheckResult = false;
					}
				}
				else
				{
					LogCentral.SafeLogInfo($"[IsZetaWebServerAvailable] Not checking force check: „{forceCheck}“, _lastZetaServerConnectionCheck.AddSeconds(CheckEverySeconds) <= DateTime.Now = „{(_lastZetaServerConnectionCheck.AddSeconds(CheckEverySeconds) <= DateTime.Now)}“.");
				}

				LogCentral.SafeLogInfo($"IsZetaWebServerAvailable: {_lastZetaServerConnectionCheckResult}.");

				return _lastZetaServerConnectionCheckResult;
			}
		}

		#endregion
	}
}
