/*
 * Applies a partial update to a WebPublishingServer's publishing settings, with one path for
 * FTP-family protocols and one for file-copy publishing. Each setting arrives as a nullable
 * argument, and strings for enum settings go through ParseEnum only when they are non-null. Every
 * assignment is routed through setter helpers that receive a field name, a getter, a setter and
 * the new value, and changedFields collects the names of the fields that were modified. The FTP
 * path applies plain server fields first, then the proxy settings, then the TLS settings, and
 * finally either the SFTP settings or a clear of them, depending on the server's protocol.
 */
using NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings;
using SyvaZa.Runtime.Protocols.Base;
using SyvaZa.Runtime.Protocols.FtpProtocol;
using SyvaZa.Runtime.Protocols.SftpProtocol;
using SyvaZa.Runtime.Proxy;

namespace NorvoFen.AutomationServer.ProjectRead;

public sealed partial class ProjectReadService
{
    /// <summary>
    /// Fields are applied in a fixed order: plain server fields, proxy, TLS, then the
    /// protocol-dependent SFTP block. Only the SFTP block checks the protocol. Passwords and
    /// passphrases pass allowClear: false, while names, folders and paths pass allowClear: true.
    /// Enum settings are parsed inside the argument expression, so parsing runs before the helper
    /// sees the value and after every earlier field has already been applied.
    /// </summary>
    private static void ApplyFtpFamilyPublishingSettings(
        WebPublishingServer server,
        ICollection<string> changedFields,
        string? serverName,
        string? serverFolder,
        string? userName,
        string? password,
        int? port,
        string? passiveMode,
        string? domain,
        bool? useProxy,
        string? proxyType,
        string? proxyName,
        int? proxyPort,
        string? proxyUserName,
        string? proxyPassword,
        int? maxTransferRate,
        bool? useCompression,
        bool? disableSftp4,
        bool? ignoreSftpCloseErrors,
        bool? enableRedundantCreateTimeWorkaround,
        bool? enableImproperDataCloseWorkaround,
        bool? ignorePassiveModeAddress,
        bool? extendedPassiveMode,
        bool? connectPassiveLater,
        bool? forceExtendedDataChannelCommand,
        bool? pauseBeforeUploadClose,
        bool? enableBrokenShutdownWorkaround,
        bool? alternativeDirectoryDetection,
        string? ftpSecurity,
        string? tlsVersion,
        string? tlsCipherSuite,
        bool? ignoreCertificateErrors,
        bool? allowDeprecatedSslVersions,
        string? ftpsKeyFilePath,
        string? ftpsKeyFilePassphrase,
        string? sftpKeyFilePath,
        string? sftpKeyFilePassphrase,
        string? sftpDefaultHostKeyAlgorithm)
    {
        SetStringIfProvided(changedFields, nameof(server.ServerName), () => server.ServerName, value => server.ServerName = value, serverName, allowClear: true);
        SetStringIfProvided(changedFields, nameof(server.ServerFolder), () => server.ServerFolder, value => server.ServerFolder = value, serverFolder, allowClear: true);
        SetStringIfProvided(changedFields, nameof(server.UserName), () => server.UserName, value => server.UserName = value, userName, allowClear: true);
        SetStringIfProvided(changedFields, nameof(server.Password), () => server.Password, value => server.Password = value, password, allowClear: false);
        SetNullableIfProvided(changedFields, nameof(server.Port), () => server.Port, value => server.Port = value, port);
        SetStringIfProvided(changedFields, nameof(server.Domain), () => server.Domain, value => server.Domain = value, domain, allowClear: true);
        // A null passiveMode skips ParseEnum and hands the helper a null PassiveMode. The argument
        // name is passed so the parser can tell which input it was given.
        SetNullableIfProvided(changedFields, nameof(server.PassiveMode), () => server.PassiveMode, value => server.PassiveMode = value, passiveMode is null ? null : ParseEnum<PassiveMode>(passiveMode, nameof(passiveMode)));
        SetNullableIfProvided(changedFields, nameof(server.MaxTransferRate), () => server.MaxTransferRate, value => server.MaxTransferRate = value, maxTransferRate);
        SetNullableIfProvided(changedFields, nameof(server.UseCompression), () => server.UseCompression, value => server.UseCompression = value, useCompression);
        SetNullableIfProvided(changedFields, nameof(server.EnableImproperDataCloseWorkaround), () => server.EnableImproperDataCloseWorkaround, value => server.EnableImproperDataCloseWorkaround = value, enableImproperDataCloseWorkaround);
        SetNullableIfProvided(changedFields, nameof(server.IgnorePassiveModeAddress), () => server.IgnorePassiveModeAddress, value => server.IgnorePassiveModeAddress = value, ignorePassiveModeAddress);
        SetNullableIfProvided(changedFields, nameof(server.ExtendedPassiveMode), () => server.ExtendedPassiveMode, value => server.ExtendedPassiveMode = value, extendedPassiveMode);
        SetNullableIfProvided(changedFields, nameof(server.ConnectPassiveLater), () => server.ConnectPassiveLater, value => server.ConnectPassiveLater = value, connectPassiveLater);
        SetNullableIfProvided(changedFields, nameof(server.ForceExtendedDataChannelCommand), () => server.ForceExtendedDataChannelCommand, value => server.ForceExtendedDataChannelCommand = value, forceExtendedDataChannelCommand);
        SetNullableIfProvided(changedFields, nameof(server.PauseBeforeUploadClose), () => server.PauseBeforeUploadClose, value => server.PauseBeforeUploadClose = value, pauseBeforeUploadClose);
        SetNullableIfProvided(changedFields, nameof(server.EnableBrokenShutdownWorkaround), () => server.EnableBrokenShutdownWorkaround, value => server.EnableBrokenShutdownWorkaround = value, enableBrokenShutdownWorkaround);
        SetNullableIfProvided(changedFields, nameof(server.AlternativeDirectoryDetection), () => server.AlternativeDirectoryDetection, value => server.AlternativeDirectoryDetection = value, alternativeDirectoryDetection);

        // Proxy handling runs in a separate method because whether a proxy is enabled depends on
        // the other proxy arguments as well as on useProxy.
        ApplyProxySettings(server, changedFields, useProxy, proxyType, proxyName, proxyPort, proxyUserName, proxyPassword);

        // TlsSettings is created before the helpers run because their getter and setter lambdas
        // dereference it. Without this, a server that has no TLS object would fail on the first
        // getter. The object is created even when every TLS argument is null.
        server.TlsSettings ??= new FtpTlsSettingsExt();
        // The "TlsSettings." prefix records the nested path in changedFields, because
        // nameof(FtpTlsSettings.SecurityType) yields only "SecurityType".
        SetNullableIfProvided(changedFields, "TlsSettings." + nameof(FtpTlsSettings.SecurityType), () => server.TlsSettings.SecurityType, value => server.TlsSettings.SecurityType = value, ftpSecurity is null ? null : ParseEnum<FtpSecurity>(ftpSecurity, nameof(ftpSecurity)));
        SetNullableIfProvided(changedFields, "TlsSettings." + nameof(FtpTlsSettings.TlsVersion), () => server.TlsSettings.TlsVersion, value => server.TlsSettings.TlsVersion = value, tlsVersion is null ? null : ParseEnum<TlsVersion>(tlsVersion, nameof(tlsVersion)));
        SetNullableIfProvided(changedFields, "TlsSettings." + nameof(FtpTlsSettings.AllowedCipherSuite), () => server.TlsSettings.AllowedCipherSuite, value => server.TlsSettings.AllowedCipherSuite = value, tlsCipherSuite is null ? null : ParseEnum<TlsCipherSuite>(tlsCipherSuite, nameof(tlsCipherSuite)));
        SetNullableIfProvided(changedFields, "TlsSettings." + nameof(FtpTlsSettings.IgnoreCertificateErrors), () => server.TlsSettings.IgnoreCertificateErrors, value => server.TlsSettings.IgnoreCertificateErrors = value, ignoreCertificateErrors);
        SetNullableIfProvided(changedFields, "TlsSettings." + nameof(FtpTlsSettings.AllowDeprecatedSslVersions), () => server.TlsSettings.AllowDeprecatedSslVersions, value => server.TlsSettings.AllowDeprecatedSslVersions = value, allowDeprecatedSslVersions);
        SetStringIfProvided(changedFields, "TlsSettings." + nameof(FtpTlsSettings.KeyFilePath), () => server.TlsSettings.KeyFilePath, value => server.TlsSettings.KeyFilePath = value, ftpsKeyFilePath, allowClear: true);
        SetStringIfProvided(changedFields, "TlsSettings." + nameof(FtpTlsSettings.KeyFilePassphrase), () => server.TlsSettings.KeyFilePassphrase, value => server.TlsSettings.KeyFilePassphrase = value, ftpsKeyFilePassphrase, allowClear: false);

        // Only the SFTP protocol keeps SFTP settings. For any other protocol value, the SFTP
        // arguments are ignored and the existing SFTP settings are cleared.
        if (server.WebPublishingProtocol == WebPublishingProtocolType.SFTP)
        {
            // SftpSshSettings is created here for the same reason as TlsSettings above: the
            // lambdas below dereference it.
            server.SftpSshSettings ??= new SftpSshSettingsExt();
            // These three flags live on the server itself rather than on SftpSshSettings, so their
            // recorded names carry no prefix.
            SetNullableIfProvided(changedFields, nameof(server.DisableSftp4), () => server.DisableSftp4, value => server.DisableSftp4 = value, disableSftp4);
            SetNullableIfProvided(changedFields, nameof(server.IgnoreSftpCloseErrors), () => server.IgnoreSftpCloseErrors, value => server.IgnoreSftpCloseErrors = value, ignoreSftpCloseErrors);
            SetNullableIfProvided(changedFields, nameof(server.EnableRedundantCreateTimeWorkaround), () => server.EnableRedundantCreateTimeWorkaround, value => server.EnableRedundantCreateTimeWorkaround = value, enableRedundantCreateTimeWorkaround);
            SetStringIfProvided(changedFields, "SftpSshSettings." + nameof(SftpSshSettings.KeyFilePath), () => server.SftpSshSettings.KeyFilePath, value => server.SftpSshSettings.KeyFilePath = value, sftpKeyFilePath, allowClear: true);
            SetStringIfProvided(changedFields, "SftpSshSettings." + nameof(SftpSshSettings.KeyFilePassphrase), () => server.SftpSshSettings.KeyFilePassphrase, value => server.SftpSshSettings.KeyFilePassphrase = value, sftpKeyFilePassphrase, allowClear: false);
            SetNullableIfProvided(changedFields, "SftpSshSettings." + nameof(SftpSshSettings.DefaultHostKeyAlgorithm), () => server.SftpSshSettings.DefaultHostKeyAlgorithm, value => server.SftpSshSettings.DefaultHostKeyAlgorithm = value, sftpDefaultHostKeyAlgorithm is null ? null : ParseEnum<DefaultHostKeyAlgorithm>(sftpDefaultHostKeyAlgorithm, nameof(sftpDefaultHostKeyAlgorithm)));

            // Any non-null key file path, including an empty string, resets the stored key content
            // name and drops the embedded key content. This leaves the new path without a
            // previously embedded key beside it.
            if (sftpKeyFilePath is not null)
            {
                // The name is set to string.Empty and recorded only when a name was stored.
                SetStringIfProvided(changedFields, "SftpSshSettings." + nameof(SftpSshSettings.KeyFileContentName), () => server.SftpSshSettings.KeyFileContentName, value => server.SftpSshSettings.KeyFileContentName = value, string.Empty, allowClear: true);
                // Content is cleared and recorded only when it holds data. A null or zero-length
                // value is left as it is, and no entry is added to changedFields.
                var existingKeyContent = server.SftpSshSettings.KeyFileContent;
                if (existingKeyContent is not null && existingKeyContent.Length > 0)
                {
                    server.SftpSshSettings.KeyFileContent = null;
                    // No setter helper is used for this field, so the change is recorded by hand
                    // under its prefixed name.
                    changedFields.Add("SftpSshSettings." + nameof(SftpSshSettings.KeyFileContent));
                }
            }
        }
        else
        {
            // ClearSftpSettings receives changedFields, so whatever it resets can be recorded
            // alongside the other changes.
            ClearSftpSettings(server, changedFields);
        }
    }

    /// <summary>
    /// Decides whether a proxy is in use and then either applies the supplied proxy details or
    /// resets them. The result depends on both the arguments and the server's state after UseProxy
    /// has been updated.
    /// </summary>
    private static void ApplyProxySettings(
        WebPublishingServer server,
        ICollection<string> changedFields,
        bool? useProxy,
        string? proxyType,
        string? proxyName,
        int? proxyPort,
        string? proxyUserName,
        string? proxyPassword)
    {
        // An explicit useProxy always wins. Otherwise, supplying any proxy detail implies true,
        // and supplying none yields null, so UseProxy is not touched. For example, useProxy null
        // with proxyName "p" gives true. useProxy false with proxyName "p" gives false, and the
        // name is discarded.
        var effectiveUseProxy = useProxy
            ?? (proxyType is null && proxyName is null && proxyPort is null && proxyUserName is null && proxyPassword is null ? null : true);
        SetNullableIfProvided(changedFields, nameof(server.UseProxy), () => server.UseProxy, value => server.UseProxy = value, effectiveUseProxy);

        // The branch reads server.UseProxy after the update, not the argument. A server that
        // already uses a proxy takes this branch even when every proxy argument is null.
        if (server.UseProxy)
        {
            var proxyTypeValue = proxyType is null ? (ProxyType?)null : ParseEnum<ProxyType>(proxyType, nameof(proxyType));
            // When the proxy is enabled but no type is supplied, a stored NoProxy type is replaced
            // with Customproxy, so an enabled proxy never keeps NoProxy. This also happens with no
            // proxy arguments at all, as long as the server already has UseProxy set while its
            // type is NoProxy.
            if (!proxyTypeValue.HasValue && server.ProxyType == ProxyType.NoProxy)
            {
                proxyTypeValue = ProxyType.Customproxy;
            }

            SetNullableIfProvided(changedFields, nameof(server.ProxyType), () => server.ProxyType, value => server.ProxyType = value, proxyTypeValue);
            SetStringIfProvided(changedFields, nameof(server.ProxyName), () => server.ProxyName, value => server.ProxyName = value, proxyName, allowClear: true);
            SetNullableIfProvided(changedFields, nameof(server.ProxyPort), () => server.ProxyPort, value => server.ProxyPort = value, proxyPort);
            SetStringIfProvided(changedFields, nameof(server.ProxyUserName), () => server.ProxyUserName, value => server.ProxyUserName = value, proxyUserName, allowClear: true);
            SetStringIfProvided(changedFields, nameof(server.ProxyPassword), () => server.ProxyPassword, value => server.ProxyPassword = value, proxyPassword, allowClear: false);
        }
        else if (effectiveUseProxy is false)
        {
            // SetIfChanged is given fixed reset values rather than optional ones: type NoProxy,
            // empty strings for name, user and password, and port 0.
            SetIfChanged(changedFields, nameof(server.ProxyType), () => server.ProxyType, value => server.ProxyType = value, ProxyType.NoProxy);
            SetIfChanged(changedFields, nameof(server.ProxyName), () => server.ProxyName, value => server.ProxyName = value, string.Empty);
            SetIfChanged(changedFields, nameof(server.ProxyPort), () => server.ProxyPort, value => server.ProxyPort = value, 0);
            SetIfChanged(changedFields, nameof(server.ProxyUserName), () => server.ProxyUserName, value => server.ProxyUserName = value, string.Empty);
            SetIfChanged(changedFields, nameof(server.ProxyPassword), () => server.ProxyPassword, value => server.ProxyPassword = value, string.Empty);
        }
    }

    /// <summary>
    /// File-copy publishing keeps only the folder and credentials from the arguments. It forces
    /// port 0, turns the proxy off with type NoProxy, clears the SFTP settings and derives the
    /// server name from the folder. The proxy name, port, user and password are not reset here.
    /// </summary>
    private static void ApplyFileCopyPublishingSettings(
        WebPublishingServer server,
        ICollection<string> changedFields,
        string? serverFolder,
        string? userName,
        string? password,
        string? uploadBlockStyle)
    {
        // The folder must be applied before the next line, because the server name is derived from
        // the stored folder after this update. When serverFolder is null, the name is derived from
        // the folder that was already stored.
        SetStringIfProvided(changedFields, nameof(server.ServerFolder), () => server.ServerFolder, value => server.ServerFolder = value, serverFolder, allowClear: true);
        // GetDriveOrShareOrEmpty takes its input from server.ServerFolder, not from the argument,
        // so the two fields stay consistent with each other.
        SetIfChanged(changedFields, nameof(server.ServerName), () => server.ServerName, value => server.ServerName = value, GetDriveOrShareOrEmpty(server.ServerFolder));
        SetStringIfProvided(changedFields, nameof(server.UserName), () => server.UserName, value => server.UserName = value, userName, allowClear: true);
        SetStringIfProvided(changedFields, nameof(server.Password), () => server.Password, value => server.Password = value, password, allowClear: false);
        SetIfChanged(changedFields, nameof(server.Port), () => server.Port, value => server.Port = value, 0);
        SetIfChanged(changedFields, nameof(server.UseProxy), () => server.UseProxy, value => server.UseProxy = value, false);
        SetIfChanged(changedFields, nameof(server.ProxyType), () => server.ProxyType, value => server.ProxyType = value, ProxyType.NoProxy);
        // SFTP settings are cleared unconditionally here, regardless of the server's protocol.
        ClearSftpSettings(server, changedFields);
        // When no upload block style is supplied, the style is set to Overwriting, and the change
        // is recorded only if the stored style differed.
        if (uploadBlockStyle is null)
        {
            SetIfChanged(changedFields, nameof(server.UploadBlockStyle), () => server.UploadBlockStyle, value => server.UploadBlockStyle = value, WebPublishingProtocolUploadBlockStyle.Overwriting);
        }
    }
}
