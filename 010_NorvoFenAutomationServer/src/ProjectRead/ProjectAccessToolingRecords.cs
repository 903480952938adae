/*
 * Immutable records carry publish settings as JSON. Each positional parameter is bound, through a
 * property-targeted JsonPropertyName attribute, to a fixed snake_case key. Renaming a C# parameter
 * therefore leaves the wire format unchanged, while editing an attribute string changes it. The
 * records hold only booleans and nullable strings and have no behavior of their own.
 */
using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// All eight fields are non-nullable booleans, so an incoming JSON object that omits one of these
/// keys yields false for it rather than null.
/// </summary>
public sealed record PublishAdvancedInfo(
    [property: JsonPropertyName("enable_improper_data_close_workaround")]
    bool EnableImproperDataCloseWorkaround,
    [property: JsonPropertyName("ignore_passive_mode_address")]
    bool IgnorePassiveModeAddress,
    [property: JsonPropertyName("extended_passive_mode")]
    bool ExtendedPassiveMode,
    [property: JsonPropertyName("connect_passive_later")]
    bool ConnectPassiveLater,
    [property: JsonPropertyName("force_extended_data_channel_command")]
    bool ForceExtendedDataChannelCommand,
    [property: JsonPropertyName("pause_before_upload_close")]
    bool PauseBeforeUploadClose,
    [property: JsonPropertyName("enable_broken_shutdown_workaround")]
    bool EnableBrokenShutdownWorkaround,
    [property: JsonPropertyName("alternative_directory_detection")]
    bool AlternativeDirectoryDetection);

/// <summary>
/// The string fields are nullable and carried as given; nothing here checks them against a set of
/// allowed values.
/// </summary>
public sealed record PublishFtpTlsSettingsInfo(
    [property: JsonPropertyName("security_type")]
    string? SecurityType,
    [property: JsonPropertyName("allowed_cipher_suite")]
    string? AllowedCipherSuite,
    [property: JsonPropertyName("tls_version")]
    string? TlsVersion,
    [property: JsonPropertyName("key_file_path")]
    string? KeyFilePath,
    [property: JsonPropertyName("ignore_certificate_errors")]
    bool IgnoreCertificateErrors,
    [property: JsonPropertyName("allow_deprecated_ssl_versions")]
    bool AllowDeprecatedSslVersions);

/// <summary>
/// Key material is represented by a name string and a boolean flag rather than by a field holding
/// its content.
/// </summary>
public sealed record PublishSftpSshSettingsInfo(
    [property: JsonPropertyName("key_file_path")]
    string? KeyFilePath,
    [property: JsonPropertyName("key_file_content_name")]
    string? KeyFileContentName,
    [property: JsonPropertyName("key_file_content_configured")]
    bool KeyFileContentConfigured,
    [property: JsonPropertyName("default_host_key_algorithm")]
    string? DefaultHostKeyAlgorithm);

/// <summary>
/// Password and web proxy appear only as booleans, so serialized output shows whether each is set
/// without holding its value.
/// </summary>
public sealed record PublishProducerHostingSettingsInfo(
    [property: JsonPropertyName("user_name")]
    string? UserName,
    [property: JsonPropertyName("desired_subdomain")]
    string? DesiredSubdomain,
    [property: JsonPropertyName("expect100_continue")]
    bool Expect100Continue,
    [property: JsonPropertyName("web_proxy_configured")]
    bool WebProxyConfigured,
    [property: JsonPropertyName("password_configured")]
    bool PasswordConfigured);
