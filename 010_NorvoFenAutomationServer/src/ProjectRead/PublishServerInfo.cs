/*
 * Immutable records describe a publish server's settings as JSON, each positional parameter mapped
 * to a snake_case key through JsonPropertyName. PublishServerInfo holds the connection fields and
 * nests one record per settings group, so it serializes as a single object with child objects such
 * as "proxy" and "transfer". Passwords appear only as password_configured flags, since none of
 * these records has a password field.
 */
using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// The "property:" target puts each JsonPropertyName on the generated property rather than on the
/// constructor parameter, so the snake_case key is the one the serializer uses. PassiveMode and
/// UploadBlockStyle are strings, not booleans.
/// </summary>
public sealed record PublishServerInfo(
    [property: JsonPropertyName("id")] int Id,
    [property: JsonPropertyName("display_name")] string DisplayName,
    [property: JsonPropertyName("protocol")] string Protocol,
    [property: JsonPropertyName("server_name")] string ServerName,
    [property: JsonPropertyName("server_folder")] string ServerFolder,
    [property: JsonPropertyName("user_name")] string UserName,
    [property: JsonPropertyName("domain")] string Domain,
    [property: JsonPropertyName("port")] int Port,
    [property: JsonPropertyName("passive_mode")] string PassiveMode,
    [property: JsonPropertyName("upload_block_style")] string UploadBlockStyle,
    [property: JsonPropertyName("requires_server_name")] bool RequiresServerName,
    [property: JsonPropertyName("password_configured")] bool PasswordConfigured,
    [property: JsonPropertyName("proxy")] PublishProxyInfo Proxy,
    [property: JsonPropertyName("transfer")] PublishTransferInfo Transfer,
    [property: JsonPropertyName("advanced")] PublishAdvancedInfo Advanced,
    [property: JsonPropertyName("tls_settings")] PublishFtpTlsSettingsInfo TlsSettings,
    [property: JsonPropertyName("sftp_ssh_settings")] PublishSftpSshSettingsInfo SftpSshSettings,
    [property: JsonPropertyName("producer_hosting_settings")] PublishProducerHostingSettingsInfo ProducerHostingSettings);

/// <summary>
/// Serialized under the "proxy" key, with its own port and user name separate from the server's own
/// fields.
/// </summary>
public sealed record PublishProxyInfo(
    [property: JsonPropertyName("enabled")] bool Enabled,
    [property: JsonPropertyName("type")] string Type,
    [property: JsonPropertyName("host")] string Host,
    [property: JsonPropertyName("port")] int Port,
    [property: JsonPropertyName("user_name")] string UserName,
    [property: JsonPropertyName("password_configured")] bool PasswordConfigured);

/// <summary>
/// Serialized under the "transfer" key. MaxTransferRate becomes a JSON number and each flag becomes
/// JSON true or false.
/// </summary>
public sealed record PublishTransferInfo(
    [property: JsonPropertyName("max_transfer_rate")] int MaxTransferRate,
    [property: JsonPropertyName("use_compression")] bool UseCompression,
    [property: JsonPropertyName("disable_sftp4")] bool DisableSftp4,
    [property: JsonPropertyName("ignore_sftp_close_errors")] bool IgnoreSftpCloseErrors,
    [property: JsonPropertyName("enable_redundant_create_time_workaround")] bool EnableRedundantCreateTimeWorkaround);
