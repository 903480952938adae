// Stand-in for the FTP-specific types of Rebex.Net: settings, states, replies, the exception with
// its status, the listing item and the event arguments of the Ftp client.
using System;
using System.Collections.Generic;
using Rebex.IO;

namespace Rebex.Net
{
    public enum FtpState
    {
        Disconnected,
        Connecting,
        Ready,
        Processing,
        Disposed,
    }

    [Flags]
    public enum FtpExtensions
    {
        None = 0,
        /// <summary>EPSV instead of PASV for passive data connections.</summary>
        ExtendedPassiveMode = 1,
    }

    public enum FtpTransferMode
    {
        Stream,
        /// <summary>Compressed transfers (MODE Z); the stand-in transfers uncompressed.</summary>
        Zlib,
    }

    public enum FtpListingType
    {
        List,
        MachineProcessingList,
    }

    public enum FtpExceptionStatus
    {
        Success,
        UnclassifiableError,
        NameResolutionFailure,
        ConnectFailure,
        ConnectionClosed,
        ReceiveFailure,
        SendFailure,
        Timeout,
        ProtocolError,
        OperationAborted,
        AsyncError,
        ProxyNameResolutionFailure,
    }

    /// <summary>One server reply: its three-digit code and the raw text.</summary>
    public class FtpResponse
    {
        public FtpResponse(int code, string description)
        {
            Code = code;
            Description = description ?? string.Empty;
        }

        public int Code { get; }

        public string Description { get; }

        /// <summary>The reply as the server sent it, e.g. "552 Disk quota exceeded".</summary>
        public string Raw => $"{Code} {Description}";

        public override string ToString() => Raw;
    }

    [Serializable]
    public class FtpException : Exception
    {
        public FtpException(string message, FtpExceptionStatus status, FtpResponse response = null, Exception innerException = null)
            : base(message, innerException)
        {
            Status = status;
            Response = response;
        }

        public FtpExceptionStatus Status { get; }

        /// <summary>The server reply for protocol errors; null otherwise.</summary>
        public FtpResponse Response { get; }

        public string ProtocolCode => Response?.Code.ToString() ?? string.Empty;

        public string ProtocolMessage => Response?.Description ?? string.Empty;
    }

    /// <summary>Connection and workaround settings of the FTP client.</summary>
    public class FtpSettings
    {
        public bool IgnorePassiveModeAddress { get; set; }

        public bool ConnectPassiveLater { get; set; }

        public bool ForceExtendedDataChannelCommand { get; set; }

        public bool PauseBeforeUploadClose { get; set; }

        public bool EnableBrokenShutdownWorkaround { get; set; }

        public bool DisableInvalidPassiveModeAddressWorkaround { get; set; }

        public bool SslAcceptAllCertificates { get; set; }

        public string SslServerName { get; set; }

        public TlsCipherSuite SslAllowedSuites { get; set; } = TlsCipherSuite.All;

        public TlsVersion SslAllowedVersions { get; set; } = TlsVersion.TLS12 | TlsVersion.TLS13;

        public bool SslAllowDeprecatedVersions { get; set; }

        public CertificateVerifier SslServerCertificateVerifier { get; set; } = CertificateVerifier.Default;

        public CertificateRequestHandler SslClientCertificateRequestHandler { get; set; } = CertificateRequestHandler.StoreSearch;
    }

    public class FtpItem : FileSystemItem
    {
        public FtpItem(string path, string name, bool isDirectory, long length, DateTime? lastWriteTime, string rawLine)
            : base(path, name, isDirectory, length, lastWriteTime)
        {
            RawLine = rawLine;
        }

        public string RawLine { get; }
    }

    public class FtpItemCollection : List<FtpItem>
    {
        /// <summary>The item with the given name, or null.</summary>
        public FtpItem this[string name] => Find(i => string.Equals(i.Name, name, StringComparison.Ordinal));
    }

    public enum TransferProblemType
    {
        FileExists,
    }

    public enum TransferAction
    {
        Uploading,
        Downloading,
    }

    public enum TransferProblemReaction
    {
        Skip,
    }

    public class FtpProblemDetectedEventArgs : EventArgs
    {
        internal FtpProblemDetectedEventArgs(TransferAction action, string localPath, string remotePath)
        {
            Action = action;
            LocalPath = localPath;
            RemotePath = remotePath;
        }

        public TransferAction Action { get; }

        public TransferProblemType ProblemType => TransferProblemType.FileExists;

        public Exception Exception => null;

        public string LocalPath { get; }

        public string RemotePath { get; }

        public string LocalItem => LocalPath;

        public string RemoteItem => RemotePath;

        public ActionOnExistingFiles OverwriteCondition => ActionOnExistingFiles.SkipAll;

        public TransferProblemReaction Reaction => TransferProblemReaction.Skip;
    }

    public class FtpCommandSentEventArgs : EventArgs
    {
        internal FtpCommandSentEventArgs(string command) => Command = command;

        public string Command { get; }
    }

    public class FtpResponseReadEventArgs : EventArgs
    {
        internal FtpResponseReadEventArgs(string response) => Response = response;

        public string Response { get; }
    }

    public class FtpListItemReceivedEventArgs : EventArgs
    {
        internal FtpListItemReceivedEventArgs(FtpItem item, FtpListingType listingType)
        {
            Item = item;
            ListingType = listingType;
        }

        public FtpItem Item { get; }

        public FtpListingType ListingType { get; }

        public string RawLine => Item?.RawLine;
    }

    public class FtpStateChangedEventArgs : EventArgs
    {
        internal FtpStateChangedEventArgs(FtpState oldState, FtpState newState)
        {
            OldState = oldState;
            NewState = newState;
        }

        public FtpState OldState { get; }

        public FtpState NewState { get; }
    }

    public class FtpTransferProgressChangedEventArgs : EventArgs
    {
        internal FtpTransferProgressChangedEventArgs(long bytesTransferred, long bytesSinceLastEvent)
        {
            BytesTransferred = bytesTransferred;
            BytesSinceLastEvent = bytesSinceLastEvent;
        }

        public long BytesTransferred { get; }

        public long BytesSinceLastEvent { get; }
    }
}
