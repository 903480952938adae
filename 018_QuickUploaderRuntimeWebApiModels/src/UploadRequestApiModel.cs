/*
 * Describes an upload: the file name, e-mail notification settings, password options, and channel
 * and release metadata. The MaxLength limits on those fields are checked by data-annotation
 * validation. Trailing fields support sending the file in chunks.
 */
using System.ComponentModel.DataAnnotations;

namespace QuickUploader.RuntimeWebApiModels;

public sealed class UploadRequestApiModel
{
    public string Id { get; set; }

    public string FileName { get; set; }

    public string EMailSubject { get; set; }

    public string EMailRemarks { get; set; }

    public string[] EMailReceiverAddresses { get; set; }

    public bool SuppressNotificationEMail { get; set; }

    public string LanguageCode { get; set; }

    public bool UsePasswordProtection { get; set; }

    public string Password { get; set; }

    /// <summary>
    /// Nullable, so an unset mode is null rather than IncludeInInfoMail, which is the enum's zero
    /// value.
    /// </summary>
    public UploadPasswordMode? PasswordMode { get; set; }

    public bool AllowBrowse { get; set; }

    public bool? AllowShowUploadRemarksOnDownloadPage { get; set; }

    public int? ValidDurationDays { get; set; }

    /// <summary>
    /// MaxLength limits apply only when data-annotation validation runs, and UploadChannelAliases
    /// has no limit.
    /// </summary>
    [MaxLength(100)]
    public string UploadChannelName { get; set; }

    public string[] UploadChannelAliases { get; set; }

    [MaxLength(200)]
    public string UploadChannelTitle { get; set; }

    [MaxLength(2000)]
    public string UploadChannelDescription { get; set; }

    /// <summary>
    /// Non-nullable, so an unset value is Automatic (0); EMailRemarksMode below likewise falls back
    /// to Default (0).
    /// </summary>
    public UploadNotificationLinkMode NotificationLinkMode { get; set; }

    [MaxLength(100)]
    public string VersionLabel { get; set; }

    [MaxLength(10000)]
    public string ReleaseNotes { get; set; }

    [MaxLength(100)]
    public string SourceCommitSha { get; set; }

    public string ReplyToEMailAddress { get; set; }

    public UploadEMailAdditionalRemarksMode EMailRemarksMode { get; set; }

    // ---------- Chunked push ----------

    /// <summary>
    /// Whether this request PHYSICALLY carries a file or only the manifest/meta information.
    /// </summary>
    public bool IsNoFile { get; set; }

    /// <summary>
    /// FileSize is a long, so sizes above int.MaxValue bytes fit, while ChunkIndex is an int.
    /// </summary>
    public long FileSize { get; set; }

    public int ChunkIndex { get; set; }

    public string ChunkData { get; set; }
}
