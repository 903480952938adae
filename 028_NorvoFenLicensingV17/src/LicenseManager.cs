namespace NorvoFen.LicensingV17;

using System;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using NorvoFen.LicensingV17.Exceptions;
using NorvoFen.LicensingV17.Properties;

/// <summary>
/// Holds the current keyer, edition, enter date and activation key, keeps them in step with the
/// host's persistent storage, and talks to the licensing web service.
/// </summary>
public sealed class LicenseManager
{
    /// <summary>
    /// Markers that precede an error code in a service fault message; the code runs from just after
    /// the marker up to the first closing bracket, e.g. "ErrorCode:[KeyBlocked]" yields "KeyBlocked".
    /// </summary>
    public static readonly IEnumerable<string> ParseFields = new[] { "Fehlercode: [", "Fehlercode:[", "ErrorCode:[", "ErrorCode: [", "Error code: [" };

    private static readonly Lazy<LicenseManager> Singleton = new Lazy<LicenseManager>(() => new LicenseManager());

    private ILicensingAppHostConnector? _appHostConnector;
    private LicenseKeyer? _currentKeyer;
    private DateTime _currentLicenseEnterDate;
    private string? _currentActivationKey;
    private bool _wantStoreActivationKey;

    /// <summary>
    /// Shared instance; the licensing wizard creates further, temporary ones.
    /// </summary>
    public static LicenseManager Instance => Singleton.Value;

    /// <summary>
    /// Connects the application host (mandatory before restoring or storing).
    /// </summary>
    public void Initialize(ILicensingAppHostConnector appHostConnector)
    {
        _appHostConnector = appHostConnector;
    }

    /// <summary>
    /// True if the edition carries the Manufacturer feature, or the host setting
    /// "isManufacturerInstallation" reads "true" in any letter case.
    /// </summary>
    public bool IsManufacturerInstallation
    {
        get
        {
            if (HasFeature(FeatureTypes.Manufacturer))
            {
                return true;
            }

            var setting = _appHostConnector?.GetSettingValue("isManufacturerInstallation");
            return !string.IsNullOrWhiteSpace(setting) && setting!.ToLowerInvariant() == "true";
        }
    }

    /// <summary>
    /// Returns true if a freeware-version is connected.
    /// </summary>
    public bool IsFreeware => CurrentVersion?.VersionType == VersionTypes.Freeware;

    #region License Management

    /// <summary>
    /// Restores the license key from persistent storage; without a stored key the free edition is
    /// set and stored.
    /// </summary>
    public void RestoreLicenseFromPersistentStorage()
    {
        if (_appHostConnector == null)
        {
            throw new Exception(Resources.LicenseManager_RestoreLicenseFromPersistentStorage_);
        }

        var licenseKey = _appHostConnector.RestoreLicenseValue("LicenseKey") as string;
        var licenseEnterDate = _appHostConnector.RestoreLicenseValue("LicenseEnterDate");
        var licenseActivationCode = _appHostConnector.RestoreLicenseValue("LicenseActivationCode");

        // The date and activation code must be loaded before SetLicenseKey, because it only sets
        // the enter date when it is still MinValue.
        if (licenseEnterDate is DateTime date)
        {
            _currentLicenseEnterDate = date;
        }
        else
        {
            DateTime.TryParse(licenseEnterDate as string, out _currentLicenseEnterDate);
        }

        _currentActivationKey = licenseActivationCode as string;

        if (!string.IsNullOrEmpty(licenseKey))
        {
            SetLicenseKey(licenseKey!);
        }
        else
        {
            CreateSetAndStoreFreewareLicense();
            StoreLicenseToPersistentStorage();
        }
    }

    /// <summary>
    /// Gets the hash for the current license key.
    /// </summary>
    public string LicenseKeyHash => LicenseKeyHashGenerator.GetLicenseKeyHash(_currentKeyer?.GetKey() ?? string.Empty);

    /// <summary>
    /// Clears any license-data from the license manager and the persistent storage.
    /// </summary>
    private void clearLicenseFromPersistentStorage()
    {
        _currentLicenseEnterDate = DateTime.MinValue;
        _currentKeyer?.SetKey(string.Empty);
        _currentActivationKey = string.Empty;

        _appHostConnector?.StoreLicenseValue("LicenseKey", string.Empty);
        _appHostConnector?.StoreLicenseValue("LicenseEnterDate", string.Empty);
        _appHostConnector?.StoreLicenseValue("LicenseActivationCode", string.Empty);
    }

    /// <summary>
    /// Stores the current license key and activation code to persistent storage.
    /// </summary>
    public void StoreLicenseToPersistentStorage()
    {
        if (_appHostConnector == null || _currentKeyer == null)
        {
            return;
        }

        _appHostConnector.StoreLicenseValue("LicenseKey", _currentKeyer.GetKey());
        _appHostConnector.StoreLicenseValue("LicenseEnterDate", _currentLicenseEnterDate);
        // The activation code is written only when it validates against the current key, or when
        // the free-edition path asked for it so that an empty code replaces an old one.
        if ((!string.IsNullOrEmpty(_currentActivationKey) && _currentKeyer.IsActivated(_currentActivationKey!)) || _wantStoreActivationKey)
        {
            _appHostConnector.StoreLicenseValue("LicenseActivationCode", _currentActivationKey);
        }
    }

    /// <summary>
    /// Sets the current license key; an invalid key gives the Unlicensed edition.
    /// </summary>
    public void SetLicenseKey(string licenseKey)
    {
        _currentKeyer = KeyerFactory.CreateAppropriateLicenseKeyer();
        _currentKeyer.SetKey(licenseKey);

        if (_currentKeyer.IsKeyValid(_currentKeyer.GetKey()!) && _currentLicenseEnterDate == DateTime.MinValue)
        {
            _currentLicenseEnterDate = DateTime.Now;
        }

        loadCurrentVersionFromLicense();
    }

    /// <summary>
    /// Sets the activation key; IsLicenseKeyActivated tells whether it fits.
    /// </summary>
    public void SetActivationKey(string activationKey)
    {
        _currentActivationKey = activationKey;
    }

    /// <summary>
    /// Sets and stores a freeware license.
    /// </summary>
    public void CreateSetAndStoreFreewareLicense()
    {
        clearLicenseFromPersistentStorage();
        _currentActivationKey = string.Empty;
        SetLicenseKey(GetFreewareLicense());
        _wantStoreActivationKey = true;
        _currentLicenseEnterDate = DateTime.Now;
        StoreLicenseToPersistentStorage();
    }

    /// <summary>
    /// Activates the license at the licensing web service.
    /// </summary>
    public void ActivateLicense(ILicensingCallback callbackHandler)
    {
        doActivateLicense(callbackHandler);
    }

    /// <summary>
    /// Deactivates the license at the licensing web service.
    /// </summary>
    public void DeactivateLicense(ILicensingCallback callbackHandler)
    {
        doDeactivateLicense(callbackHandler);
    }

    #endregion

    #region Feature Methods

    public bool HasFeature(FeatureTypes featureType)
    {
        return CurrentVersion?.HasFeature(featureType) ?? false;
    }

    /// <summary>
    /// -1 when no edition is loaded; features that exist without a limit also return -1.
    /// </summary>
    public int GetFeatureValue(FeatureTypes featureType)
    {
        return CurrentVersion?.GetFeatureValue(featureType) ?? -1;
    }

    public bool CheckFeatureLimit(FeatureTypes featureType)
    {
        return CheckFeatureLimit(featureType, false);
    }

    /// <summary>
    /// True if one more item fits the licensed limit; throws LicenseLimitExceeded when it does not,
    /// or when the feature is missing and throwIfHasNot is set.
    /// </summary>
    public bool CheckFeatureLimit(FeatureTypes featureType, bool throwIfHasNot)
    {
        var hasFeature = CurrentVersion?.HasFeature(featureType) ?? false;
        var licenseFeatureValue = CurrentVersion?.GetFeatureValue(featureType) ?? 0;

        if (hasFeature && licenseFeatureValue < int.MaxValue)
        {
            var currentCount = _appHostConnector?.GetCurrentFeatureValue(featureType) ?? 0;
            // The check is for adding one more item: with a limit of 3 and 3 in use, 3 + 1 > 3 throws.
            if (currentCount + 1 > licenseFeatureValue)
            {
                throw new LicensingException(LicensingException.LicensingExceptionTypes.LicenseLimitExceeded, new LicensingExceptionArgs
                {
                    FeatureType = featureType,
                    CurrentCount = currentCount,
                    LicenseLimitCount = licenseFeatureValue
                });
            }

            return true;
        }

        if (hasFeature)
        {
            return true;
        }

        if (throwIfHasNot)
        {
            throw new LicensingException(LicensingException.LicensingExceptionTypes.LicenseLimitExceeded, new LicensingExceptionArgs
            {
                FeatureType = featureType,
                LicenseLimitCount = licenseFeatureValue
            });
        }

        return false;
    }

    #endregion

    /// <summary>
    /// Gets the license key from the app-settings; whitespace-only settings count as absent.
    /// </summary>
    internal static string? GetAppSettingsKey(ILicensingAppHostConnector? appHostConnector)
    {
        var key = appHostConnector?.GetSettingValue("licenseKey");
        return string.IsNullOrWhiteSpace(key) ? null : key!.Trim();
    }

    #region Public Properties

    public string? CurrentKey => _currentKeyer?.GetKey();

    public LicenseVersion? CurrentVersion { get; private set; }

    public string? CurrentVersionName => CurrentVersion?.Name;

    public string? CurrentHardwareID => _currentKeyer?.GetHardwareID();

    public string CurrentInstallationID => _currentKeyer?.CoreGetInstallationID(false) ?? string.Empty;

    /// <summary>
    /// The key is valid when the keyer accepts it and an edition was built from it.
    /// </summary>
    public bool IsLicenseKeyValid
    {
        get
        {
            if (_currentKeyer == null)
            {
                return false;
            }

            var result = _currentKeyer.IsKeyValid(_currentKeyer.GetKey()!);
            if (_appHostConnector == null)
            {
                throw new Exception("No AppHostConnector interface connected.");
            }

            return CurrentVersion != null && result;
        }
    }

    public bool IsLicenseKeyActivated => !string.IsNullOrEmpty(_currentActivationKey) && _currentKeyer != null && _currentKeyer.IsActivated(_currentActivationKey!);

    public bool IsActivationRequired => _currentKeyer != null && _currentKeyer.IsActivationRequired;

    public DateTime LicenseEnterDate => _currentLicenseEnterDate;

    #endregion

    #region Internal Methods

    private void loadCurrentVersionFromLicense()
    {
        CurrentVersion = new VersionFactory().CreateVersionConfiguration(_currentKeyer);
    }

    private static LicensingServiceClient createClient(ILicensingCallback callbackHandler)
    {
        // The host may swap the built-in endpoint; the result must be an absolute URI.
        var endpoint = callbackHandler.ReplaceDefaultBackendUrl("https://backend.example/17.0/WebServices/LicensingAndActivationService.asmx");
        return new LicensingServiceClient(new Uri(endpoint), callbackHandler.GetProxy());
    }

    private void doActivateLicense(ILicensingCallback callbackHandler)
    {
        var serviceClient = createClient(callbackHandler);

        progress(callbackHandler, Resources.LicenseManager_doActivateLicense_Trying_to_activate_your_license___);

        string activationKey;
        try
        {
            try
            {
                activationKey = serviceClient.ActivateLicense(CurrentKey, CurrentInstallationID, callbackHandler.GetAdditionalValues() ?? new Dictionary<string, string>());
            }
            catch (WebException)
            {
                // Retry - if user has made proxy-settings then it mostly goes fine at the second try...
                progress(callbackHandler, Resources.LicenseManager_doActivateLicense_Connection_error__Please_provide_proxy_server_if_present_);
                activationKey = serviceClient.ActivateLicense(CurrentKey, CurrentInstallationID, callbackHandler.GetAdditionalValues() ?? new Dictionary<string, string>());
            }
        }
        catch (Exception e)
        {
            progress(callbackHandler, Resources.LicenseManager_doActivateLicense_Activation_failed_);
            throwParsedFault(e, Resources.LicenseManager_doActivateLicense_License_activation_failed_);
            throw;
        }

        // The returned key is kept only in memory; callers must store it themselves.
        if (!string.IsNullOrEmpty(activationKey) && _currentKeyer != null && _currentKeyer.IsActivated(activationKey))
        {
            _currentActivationKey = activationKey;
        }
        else
        {
            throw new LicenseActivationFailedException(LicenseActivationFailedException.LicenseActivationFailedErrorCode.Unknown, Resources.LicenseManager_doActivateLicense_Invalid_activation_code_);
        }
    }

    private void doDeactivateLicense(ILicensingCallback callbackHandler)
    {
        var serviceClient = createClient(callbackHandler);

        progress(callbackHandler, Resources.LicenseManager_doActivateLicense_Trying_to_activate_your_license___);

        try
        {
            try
            {
                serviceClient.DeactivateLicense(CurrentKey, CurrentInstallationID);
            }
            catch (WebException)
            {
                progress(callbackHandler, Resources.LicenseManager_doActivateLicense_Connection_error__Please_provide_proxy_server_if_present_);
                serviceClient.DeactivateLicense(CurrentKey, CurrentInstallationID);
            }
        }
        catch (Exception e)
        {
            progress(callbackHandler, Resources.LicenseManager_doDeactivateLicense_Deactivation_failed_);
            throwParsedFault(e, Resources.LicenseManager_doDeactivateLicense_License_deactivation_failed_);
            throw;
        }

        // After a successful deactivation the machine falls back to the free edition.
        CreateSetAndStoreFreewareLicense();
    }

    /// <summary>
    /// The sleeps give the progress text time to show.
    /// </summary>
    private void progress(ILicensingCallback callbackHandler, string status)
    {
        callbackHandler.LicenseActivationProgress(this, new LicenseActivationProgressEventArgs { Status = status });
        Thread.Sleep(500);
    }

    /// <summary>
    /// Only exceptions of exactly the base Exception type are parsed for a code; a known code
    /// becomes a LicenseActivationFailedException, anything else returns for the caller to rethrow.
    /// </summary>
    private static void throwParsedFault(Exception e, string message)
    {
        if (e.GetType() != typeof(Exception))
        {
            return;
        }

        foreach (var fieldName in ParseFields)
        {
            var start = e.Message.IndexOf(fieldName, StringComparison.Ordinal);
            if (start < 0)
            {
                continue;
            }

            start += fieldName.Length;
            var end = e.Message.IndexOf(']', start);
            if (end > start && Enum.TryParse(e.Message.Substring(start, end - start), out LicenseActivationFailedException.LicenseActivationFailedErrorCode errorCode))
            {
                throw new LicenseActivationFailedException(errorCode, message);
            }
        }
    }

    /// <summary>
    /// Gets a value indicating if it is a freeware-license (prefix ZP17F, any letter case).
    /// </summary>
    public static bool IsFreewareLicense(string licenseKey)
    {
        return !string.IsNullOrEmpty(licenseKey)
               && licenseKey.StartsWith(PrefixTypes.ZP17F.ToString(), StringComparison.InvariantCultureIgnoreCase);
    }

    /// <summary>
    /// Creates a new freeware-license key.
    /// </summary>
    public static string GetFreewareLicense()
    {
        var keyer = KeyerFactory.CreateAppropriateLicenseKeyer();
        return keyer.CreateKey(KeyerFactory.FreewareKeyConfiguration);
    }

    #endregion
}
