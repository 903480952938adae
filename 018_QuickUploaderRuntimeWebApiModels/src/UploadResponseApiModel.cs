/*
 * Returned for an upload. It carries the identifiers, download links, channel data, content hash,
 * optional expiry and chunk progress. Unlike the other models it is not sealed, and IsFinished is
 * false unless set.
 */
using System;

namespace QuickUploader.RuntimeWebApiModels;

public class UploadResponseApiModel
{
    public string Id { get; set; }

    public string Url { get; set; }

    public string RestDownloadUrl { get; set; }

    public string StableUrl { get; set; }

    public string StableRestDownloadUrl { get; set; }

    public string UploadChannelPublicId { get; set; }

    public string[] UploadChannelAliases { get; set; }

    public long? UploadChannelRevision { get; set; }

    public string ContentSha256 { get; set; }

    public DateTime? ValidUntil { get; set; }

    public int ReceivedChunkIndex { get; set; }

    public bool IsFinished { get; set; }
}
