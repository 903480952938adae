using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.ServiceModel;
using System.Text;
using System.Threading;
using System.Xml;
using NorvoFen.LicensingV16.Properties;
using Version = NorvoFen.LicensingV16.Version;

namespace NorvoFen.LicensingV16
{
	/// <summary>
	/// Singleton that holds the current keyer, edition, enter date and activation key, keeps them
	/// in step with the host's persistent storage, and talks to the licensing web service.
	/// </summary>
	public sealed class LicenseManager
	{
		/// <summary>
		/// Markers that precede an error code in a service fault message; the code runs from just
		/// after the marker up to the first closing bracket, e.g. "ErrorCode:[Blocked]" yields
		/// "Blocked".
		/// </summary>
		public static readonly IEnumerable<string> ParseFields = new[] { "Fehlercode: [", "Fehlercode:[", "ErrorCode:[", "ErrorCode: [", "Error code: [" };

		private static readonly Lazy<LicenseManager> Singleton = new Lazy<LicenseManager>(() => new LicenseManager());

		private ILicensingAppHostConnector _appHostConnector;
		private LicenseKeyer _currentKeyer;
		private DateTime _currentLicenseEnterDate;
		private string _currentActivationKey;
		private bool _wantStoreActivationKey;

		/// <summary>
		/// initialize applicationhost-connector (mandatory)
		/// </summary>
		/// <param name="appHostConnector"></param>
		/// <exception cref="Exception">No applicationhost interface connected</exception>
		public void Initialize(ILicensingAppHostConnector appHostConnector)
		{
			// No null check here; members that need the connector either skip their work or throw
			// when it is null.
			_appHostConnector = appHostConnector;
		}

		/// <summary>
		/// Creates static instance (like singleton) of license-manager
		/// </summary>
		public static LicenseManager Instance => Singleton.Value;

		/// <summary>
		/// check if it is a manufacturer-installation
		/// (solely depends on license-type)
		/// </summary>
		public bool IsManufacturerInstallation
		{
			get
			{
				// True if the edition carries the Manufacturer feature, or is of type
				// Manufacturer, or the host setting "isManufacturerInstallation" reads "true" in
				// any letter case; an empty or missing setting gives false.
				if (HasFeature(FeatureTypes.Manufacturer) == false)
				{
					var version = CurrentVersion;
					if (version == null || version.VersionType != VersionTypes.Manufacturer)
					{
						if (!string.IsNullOrWhiteSpace(_appHostConnector?.GetSettingValue("isManufacturerInstallation")))
						{
							return _appHostConnector?.GetSettingValue("isManufacturerInstallation")?.ToLowerInvariant() == "true";
						}
						else
						{
							return false;
						}
					}
				}

				return true;
			}
		}

		/// <summary>
		/// gets the short name of the application for license purposes
		/// </summary>
		public string ApplicationLicenseShortName
		{
			get
			{
				var licenseKey = CurrentKey;
				if (string.IsNullOrEmpty(licenseKey))
					return string.Empty;

				// Prefix before the first '-'; a key with no dash or starting with a dash gives an
				// empty name, e.g. "ZP16B-1234" gives "ZP16B".
				var dividerIndex = licenseKey?.IndexOf('-') ?? -1;
				if (dividerIndex <= 0)
					return string.Empty;

				return licenseKey?.Substring(0, dividerIndex) ?? string.Empty;
			}
		}

		/// <summary>
		/// returns true if a freeware-version is connected
		/// </summary>
		public bool IsFreeware => CurrentVersion is Version version
			? version.VersionType == VersionTypes.Freeware
			: false;

		#region License Manages

		/// <summary>
		/// Restores the license key from persistent storage like registry or simple file on harddisk
		/// </summary>
		public void RestoreLicenseFromPersistentStorage()
		{
			// The connector is required here, unlike the store and clear methods which silently do
			// nothing without it.
			if (_appHostConnector == null)
				throw new Exception(Resources.LicenseManager_RestoreLicenseFromPersistentStorage_);

			var licenseKey = _appHostConnector.RestoreLicenseValue("LicenseKey") as string;
			var licenseEnterDate = _appHostConnector.RestoreLicenseValue("LicenseEnterDate");
			var licenseActivationCode = _appHostConnector.RestoreLicenseValue("LicenseActivationCode");

			// A missing or unparsable date leaves MinValue, which SetLicenseKey then replaces with
			// now for a valid key.
			DateTime.TryParse((string)licenseEnterDate, out _currentLicenseEnterDate);
			// The date and activation code must be loaded before SetLicenseKey, because it only
			// sets the enter date when it is still MinValue.
			_currentActivationKey = (string)licenseActivationCode;

			if (!string.IsNullOrEmpty(licenseKey))
			{
				SetLicenseKey(licenseKey);
			}
			else
			{
				// No stored key means falling back to the free edition and writing it out at once.
				CreateSetAndStoreFreewareLicense();
				StoreLicenseToPersistentStorage();
			}
		}

		/// <summary>
		/// returns the license key hash-value
		/// </summary>
		/// <param name="key">license key</param>
		/// <returns>license hash</returns>
		public static string GetLicenseKeyHash(string key)
		{
			return getMd5(key);
		}
		/// <summary>
		/// Hashes the UTF-16 bytes of the text and joins each byte as a decimal number with no
		/// separator or padding, so the output varies in length; null or empty input gives an empty
		/// string.
		/// </summary>
		private static string getMd5(string text)
		{
			if (string.IsNullOrEmpty(text))
				return string.Empty;
			using (var md5 = MD5.Create())
			{
				using (var stream = new MemoryStream(Encoding.Unicode.GetBytes(text)))
				{
					var hash = md5.ComputeHash(stream);
					var sb = new StringBuilder();
					foreach (var b in hash)
						sb.Append(b);

					return sb.ToString();
				}
			}
		}

		/// <summary>
		/// gets the hash for the current license key
		/// </summary>
		public string LicenseKeyHash => GetLicenseKeyHash(_currentKeyer?.GetKey());

		/// <summary>
		/// Clears any license-data from the license manager and the persistent storage
		/// </summary>
		private void ClearLicenseFromPersistentStorage()
		{
			// Resets memory first and then overwrites all three stored values with empty strings.
			_currentLicenseEnterDate = DateTime.MinValue;
			_currentKeyer?.SetKey(string.Empty);
			_currentActivationKey = string.Empty;

			_appHostConnector?.StoreLicenseValue("LicenseKey", string.Empty);
			_appHostConnector?.StoreLicenseValue("LicenseEnterDate", string.Empty);
			_appHostConnector?.StoreLicenseValue("LicenseActivationCode", string.Empty);
		}

		/// <summary>
		/// Stores the current license key and activation code to persistent storage (registry, simple file)
		/// </summary>
		public void StoreLicenseToPersistentStorage()
		{
			if (_appHostConnector == null)
				return;

			if (_currentKeyer == null)
				return;

			_appHostConnector.StoreLicenseValue("LicenseKey", _currentKeyer.GetKey());
			_appHostConnector.StoreLicenseValue("LicenseEnterDate", _currentLicenseEnterDate);
			// The activation code is written only when it validates against the current key, or
			// when the free-edition path asked for it so that an empty code replaces an old one.
			if ((!string.IsNullOrEmpty(_currentActivationKey) && _currentKeyer.IsActivated(_currentActivationKey)) || _wantStoreActivationKey)
				_appHostConnector.StoreLicenseValue("LicenseActivationCode", _currentActivationKey);
		}

		/// <summary>
		/// set the current license key from value
		/// </summary>
		/// <param name="licenseKey"></param>
		public void SetLicenseKey(string licenseKey)
		{
			// Always builds a new keyer, so any key set before is dropped rather than changed in
			// place.
			var licenseKeyer = KeyerFactory.CreateAppropriateLicenseKeyer();
			_currentKeyer = licenseKeyer;
			_currentKeyer.SetKey(licenseKey);

			if (_currentKeyer.IsKeyValid(_currentKeyer.GetKey()) && _currentLicenseEnterDate == DateTime.MinValue)
			{
				_currentLicenseEnterDate = DateTime.Now;
			}

			// The edition is rebuilt from the key on every call; an invalid key gives the
			// Unlicensed edition.
			loadCurrentVersionFromLicense();
		}

		/// <summary>
		/// set the activation key from value
		/// </summary>
		/// <param name="activationKey"></param>
		public void SetActivationKey(string activationKey)
		{
			_currentActivationKey = activationKey;
		}

		/// <summary>
		/// Sets and stores a freeware license
		/// </summary>
		public void CreateSetAndStoreFreewareLicense()
		{
			// Clearing first resets the enter date to MinValue; it is then set to now explicitly
			// after the key.
			ClearLicenseFromPersistentStorage();
			_currentActivationKey = string.Empty;
			SetLicenseKey(doCreateFreewareLicenseKey());
			// This flag is never reset, so from here on every store writes the activation code
			// even if it is empty or invalid.
			_wantStoreActivationKey = true;
			_currentLicenseEnterDate = DateTime.Now;
			StoreLicenseToPersistentStorage();
		}

		/// <summary>
		/// Activates the license
		/// </summary>
		/// <param name="callbackHandler"></param>
		public void ActivateLicense(ILicensingCallback callbackHandler)
		{
			doActivateLicense(callbackHandler);
		}

		/// <summary>
		/// DAectivates the license 
		/// </summary>
		/// <param name="callbackHandler"></param>
		public void DeactivateLicense(ILicensingCallback callbackHandler)
		{
			doDeactivateLicense(callbackHandler);
		}
		#endregion

		#region Feature Methods

		/// <summary>
		/// gets the feature value
		/// </summary>
		/// <param name="featureType"></param>
		/// <returns></returns>
		public bool HasFeature(FeatureTypes featureType)
		{
			// No edition loaded means no feature.
			return CurrentVersion?.HasFeature(featureType) ?? false;
		}

		/// <summary>
		/// gets the feature value
		/// </summary>
		/// <param name="featureType"></param>
		/// <returns></returns>
		public int GetFeatureValue(FeatureTypes featureType)
		{
			// -1 when no edition is loaded; features that exist without a limit also return -1.
			return CurrentVersion?.GetFeatureValue(featureType) ?? -1;
		}

		/// <summary>
		/// check the feature limit and returns true if the feature-limit is >= 0 and the feature-count is lower than the license feature-value
		/// when value is <see cref="int.MaxValue" /> the limit-check will return always true
		/// </summary>
		/// <param name="featureType"></param>
		public bool CheckFeatureLimit(FeatureTypes featureType)
		{
			return CheckFeatureLimit(featureType, false);
		}

		/// <summary>
		/// check the feature limit and returns true if the feature-limit is >= 0 and the feature-count is lower than the license feature-value
		/// when value is <see cref="int.MaxValue" /> the limit-check will return always true
		/// </summary>
		/// <param name="featureType"></param>
		/// <param name="throwIfHasNot"></param>
		/// <exception cref="LicensingException"></exception>
		public bool CheckFeatureLimit(FeatureTypes featureType, bool throwIfHasNot)
		{
			// Features set without a number hold -1, so they count as present with limit -1 and
			// the first check throws; a missing edition gives limit 0.
			var hasFeature = CurrentVersion?.HasFeature(featureType) ?? false;
			var licenseFeatureValue = CurrentVersion?.GetFeatureValue(featureType) ?? 0;

			if (hasFeature && licenseFeatureValue < int.MaxValue)
			{
				var currentCount = _appHostConnector?.GetCurrentFeatureValue(featureType) ?? 0;
				// The check is for adding one more item: with a limit of 3 and 3 in use, 3 + 1 > 3
				// throws.
				if (currentCount + 1 > licenseFeatureValue)
				{
					throw new LicensingException(LicensingException.LicensingExceptionTypes.LicenseLimitExceeded, new LicensingExceptionArgs
					{
						FeatureType = featureType,
						CurrentCount = currentCount,
						LicenseLimitCount = licenseFeatureValue
					});
				}
				else
				{
					return true;
				}
			}
			else if (hasFeature && licenseFeatureValue == int.MaxValue)
			{
				return true;
			}
			else
			{
				if (throwIfHasNot)
				{
					throw new LicensingException(LicensingException.LicensingExceptionTypes.LicenseLimitExceeded, new LicensingExceptionArgs
					{
						FeatureType = featureType,
						LicenseLimitCount = licenseFeatureValue
					});
				}
				else
				{
					// A feature that is absent returns false, or throws with CurrentCount left at
					// 0 when asked to.
					return false;
				}
			}
		}
		#endregion

		/// <summary>
		/// gets the license key from the app-settings
		/// </summary>
		/// <param name="appHostConnector"></param>
		/// <returns></returns>
		internal static string GetAppSettingsKey(ILicensingAppHostConnector appHostConnector)
		{
			// Whitespace-only settings count as absent and give null; other values come back
			// trimmed.
			var key = appHostConnector?.GetSettingValue("licenseKey");
			if (!string.IsNullOrWhiteSpace(key))
				return key?.Trim();
			return null;
		}

		#region Public Properties

		/// <summary>
		/// gets the current key
		/// </summary>
		public string CurrentKey => _currentKeyer?.GetKey();

		/// <summary>
		/// gets teh current loaded version
		/// </summary>
		public Version CurrentVersion { get; private set; }

		/// <summary>
		/// gets the version name of the current version
		/// </summary>
		public string CurrentVersionName => CurrentVersion?.Name;

		/// <summary>
		/// gets the current Hardware-ID of the system
		/// </summary>
		public string CurrentHardwareID => _currentKeyer?.GetHardwareID();

		/// <summary>
		/// gets the current installation-ID
		/// </summary>
		public string CurrentInstallationID
		{
			get { return _currentKeyer == null ? string.Empty : _currentKeyer.CoreGetInstallationID(false) ?? string.Empty; }
		}

		/// <summary>
		/// gets a value indicating if the license-key is valid
		/// </summary>
		public bool IsLicenseKeyValid
		{
			get
			{
				if (_currentKeyer == null)
					return false;

				// The validity check runs before the connector check, but the connector is still
				// required for any answer when a keyer exists.
				var result = _currentKeyer.IsKeyValid(_currentKeyer.GetKey());
				if (_appHostConnector == null)
					throw new Exception("No AppHostConnector interface connected.");

				// A keyer with no edition counts as invalid, whatever the keyer says.
				if (CurrentVersion == null)
					return false;

				return result;
			}
		}

		/// <summary>
		/// returns true if the license is activated
		/// </summary>
		public bool IsLicenseKeyActivated => !string.IsNullOrEmpty(_currentActivationKey) && _currentKeyer != null && _currentKeyer.IsActivated(_currentActivationKey);

		/// <summary>
		/// Gets if the licensekey is activation-required
		/// </summary>
		public bool IsActivationRequired => _currentKeyer is LicenseKeyer && _currentKeyer.IsActivationRequired;

		/// <summary>
		/// Gets the enterdate of the licensekey
		/// </summary>
		public DateTime LicenseEnterDate => _currentLicenseEnterDate;

		#endregion

		#region Internal Methods

		/// <summary>
		/// create the license version based on license-key
		/// </summary>
		private void loadCurrentVersionFromLicense()
		{
			var versionFactory = new VersionFactory();
			CurrentVersion = versionFactory.CreateVersionConfiguration(_currentKeyer);
		}

		#region Activation

		private static ServiceReferenceLicensingAndActivationService.LicensingAndActivationServiceClient createClient(ILicensingCallback callbackHandler)
		{
			// One hour is used for every timeout, so a stalled call blocks the calling thread that
			// long.
			var deadValue = TimeSpan.FromSeconds(3600);
			var binding = new BasicHttpBinding
			{
				MaxBufferSize = int.MaxValue,
				ReaderQuotas = XmlDictionaryReaderQuotas.Max,
				MaxReceivedMessageSize = 2147483647,
				AllowCookies = true,
				SendTimeout = deadValue,
				CloseTimeout = deadValue,
				OpenTimeout = deadValue,
				ReceiveTimeout = deadValue,
				Security =
				{
					Mode = BasicHttpSecurityMode.Transport
				}
			};
			var endpoint = "https://backend.example/16.8/WebServices/LicensingAndActivationService.asmx";

			// The host may swap the built-in endpoint; the result must be an absolute URI or the
			// Uri constructor throws.
			endpoint = callbackHandler.ReplaceDefaultBackendUrl(endpoint);

			var uri = new Uri(endpoint);

			var proxy = callbackHandler.GetProxy();
			// With no proxy from the host the system proxy is used; otherwise its address and the
			// local bypass rule are taken for this exact URI.
			if (proxy == null)
			{
				binding.UseDefaultWebProxy = true;
			}
			else
			{
				binding.ProxyAddress = proxy.GetProxy(uri);
				binding.BypassProxyOnLocal = proxy.IsBypassed(uri);
				binding.UseDefaultWebProxy = false;
			}

			var endpointAdress = new EndpointAddress(uri);

			return new ServiceReferenceLicensingAndActivationService.LicensingAndActivationServiceClient(binding, endpointAdress);
		}

		private void doActivateLicense(ILicensingCallback callbackHandler)
		{
			var serviceClient = createClient(callbackHandler);

			callbackHandler.LicenseActivationProgress(
				this,
				new LicenseActivationProgressEventArgs
				{
					Status = Resources.LicenseManager_doActivateLicense_Trying_to_activate_your_license___
				});
			// The sleeps only give the progress text time to show; they add half a second to each
			// attempt.
			Thread.Sleep(500);

			string activationKey;
			try
			{
				try
				{
					activationKey = serviceClient.ActivateLicense(
						new ServiceReferenceLicensingAndActivationService.LicenseActivationActivateInformation
						{
							LicenseKey = CurrentKey,
							InstallationID = CurrentInstallationID,
							AdditionalInfos = getAdditionalInfos(callbackHandler.GetAdditionalValues())
						}).ActivationKey;
				}
				catch (WebException)
				{
					// Retry - if user has made proxy-settings then it mostly goes fine at the second try...
					callbackHandler.LicenseActivationProgress(
						this,
						new LicenseActivationProgressEventArgs
						{
							Status = Resources.LicenseManager_doActivateLicense_Connection_error__Please_provide_proxy_server_if_present_
						});

					// Try again...
					activationKey = serviceClient.ActivateLicense(
						new ServiceReferenceLicensingAndActivationService.LicenseActivationActivateInformation
						{
							LicenseKey = CurrentKey,
							InstallationID = CurrentInstallationID,
							AdditionalInfos = getAdditionalInfos(callbackHandler.GetAdditionalValues())
						}).ActivationKey;
				}
			}
			catch (Exception e)
			{
				callbackHandler.LicenseActivationProgress(
					this,
					new LicenseActivationProgressEventArgs
					{
						Status = Resources.LicenseManager_doActivateLicense_Activation_failed_
					});
				Thread.Sleep(500);

				// Only exceptions of exactly the base Exception type are parsed for a code;
				// subclasses such as faults are rethrown unchanged.
				if (e.GetType() == typeof(Exception))
					foreach (var fieldName in ParseFields)
						if (e.Message.Contains(fieldName))
						{
							// extract error code
							var errorPosStart = e.Message.IndexOf(fieldName, StringComparison.Ordinal) + fieldName.Length;
							var errorPosEnd = e.Message.IndexOf("]", StringComparison.Ordinal); // error-code ends with closing square brackets
							// Assumes the first ']' in the message comes after the marker;
							// otherwise the length is negative and Substring throws. Enum.Parse
							// also throws if the code is not a member name.
							var errorCode = e.Message.Substring(errorPosStart, errorPosEnd - e.Message.IndexOf(fieldName, StringComparison.Ordinal) - fieldName.Length);
							throw
								new LicenseActivationFailedException(
								(LicenseActivationFailedException.LicenseActivationFailedErrorCode)Enum.Parse(
									typeof(LicenseActivationFailedException.LicenseActivationFailedErrorCode), errorCode), Resources.LicenseManager_doActivateLicense_License_activation_failed_);
						}

				throw;
			}

			// The returned key is kept only in memory; callers must store it themselves for it to
			// survive a restart.
			if (string.IsNullOrEmpty(activationKey) == false && _currentKeyer != null && _currentKeyer.IsActivated(activationKey))
			{
				_currentActivationKey = activationKey;
			}
			else
			{
				throw
					new LicenseActivationFailedException(
					LicenseActivationFailedException.LicenseActivationFailedErrorCode.Unknown, Resources.LicenseManager_doActivateLicense_Invalid_activation_code_);
			}
		}

		/// <summary>
		/// gets a value indicating if it is a freeware-license..
		/// </summary>
		/// <param name="licenseKey"></param>
		/// <returns></returns>
		public static bool IsFreewareLicense(string licenseKey)
		{
			if (!string.IsNullOrEmpty(licenseKey))
			{
				// Matches the free-edition prefix ignoring case; null or empty keys are never
				// free.
				if (licenseKey.StartsWith(PrefixTypes.ZP16F.ToString(), StringComparison.InvariantCultureIgnoreCase))
					return true;
				return false;
			}

			return false;
		}

		/// <summary>
		/// gets the freeware-license
		/// </summary>
		/// <returns></returns>
		public static string GetFreewareLicense()
		{
			var keyer = KeyerFactory.CreateAppropriateLicenseKeyer();
			return keyer.CreateKey(KeyerFactory.FreewareKeyConfiguration);
		}

		private static ServiceReferenceLicensingAndActivationService.InfoValue[] getAdditionalInfos(ICollection<KeyValuePair<string, string>> dic)
		{
			// Null or empty input gives an empty array, never null, for the service call.
			if (dic == null || dic.Count <= 0)
				return new ServiceReferenceLicensingAndActivationService.InfoValue[] { };

			return dic.Select(pair => new ServiceReferenceLicensingAndActivationService.InfoValue { Key = pair.Key, Value = pair.Value }).ToArray();
		}

		private void doDeactivateLicense(ILicensingCallback callbackHandler)
		{
			var serviceClient = createClient(callbackHandler);

			// Shows the activation progress text for deactivation too.
			callbackHandler.LicenseActivationProgress(
				this,
				new LicenseActivationProgressEventArgs
				{
					Status = Resources.LicenseManager_doActivateLicense_Trying_to_activate_your_license___
				});
			Thread.Sleep(500);

			try
			{
				try
				{
					serviceClient.DeactivateLicense(
						new ServiceReferenceLicensingAndActivationService.LicenseActivationDeactivateInformation
						{
							LicenseKey = CurrentKey,
							InstallationID = CurrentInstallationID
						});
				}
				catch (WebException)
				{
					// Retry - if user has made proxy-settings then it mostly goes fine at the second try...
					callbackHandler.LicenseActivationProgress(
						this,
						new LicenseActivationProgressEventArgs
						{
							Status = Resources.LicenseManager_doActivateLicense_Connection_error__Please_provide_proxy_server_if_present_
						});

					// Try again...
					serviceClient.DeactivateLicense(
						new ServiceReferenceLicensingAndActivationService.LicenseActivationDeactivateInformation
						{
							LicenseKey = CurrentKey,
							InstallationID = CurrentInstallationID
						});
				}
			}
			catch (Exception e)
			{
				callbackHandler.LicenseActivationProgress(
					this,
					new LicenseActivationProgressEventArgs
					{
						Status = Resources.LicenseManager_doDeactivateLicense_Deactivation_failed_
					});
				Thread.Sleep(500);

				if (e.GetType() == typeof(Exception))
					foreach (var fieldName in ParseFields)
						if (e.Message.Contains(fieldName))
						{
							// extract error code
							var errorPosStart = e.Message.IndexOf(fieldName, StringComparison.Ordinal) + fieldName.Length;
							var errorPosEnd = e.Message.IndexOf("]", StringComparison.Ordinal); // error-code ends with closing square brackets
							var errorCode = e.Message.Substring(errorPosStart, errorPosEnd - e.Message.IndexOf(fieldName, StringComparison.Ordinal) - fieldName.Length);
							throw
								new LicenseActivationFailedException(
								(LicenseActivationFailedException.LicenseActivationFailedErrorCode)Enum.Parse(
									typeof(LicenseActivationFailedException.LicenseActivationFailedErrorCode), errorCode),
								Resources.LicenseManager_doDeactivateLicense_License_deactivation_failed_);
						}

				throw;
			}

			// After a successful deactivation the machine falls back to the free edition; this
			// already stores, so the next store call writes the same data again.
			CreateSetAndStoreFreewareLicense();
			StoreLicenseToPersistentStorage();
		}

		#endregion

		/// <summary>
		/// creates a freeware-license and returns the key
		/// </summary>
		/// <returns></returns>
		private static string doCreateFreewareLicenseKey()
		{
			var keyer = KeyerFactory.CreateAppropriateLicenseKeyer();
			return keyer.CreateKey(KeyerFactory.FreewareKeyConfiguration);
		}
		#endregion

	}
}
