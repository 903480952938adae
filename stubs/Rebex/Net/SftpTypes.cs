// Stand-in for the SFTP/SSH types of Rebex.Net: settings, states, the exception with its status,
// attributes, the private key and the event arguments of the Sftp client.
using System;
using System.Collections.Generic;
using System.IO;
using Rebex.IO;

namespace Rebex.Net
{
    public enum SftpState
    {
        Disconnected,
        Connected,
        Authenticated,
        Processing,
    }

    public enum SftpExceptionStatus
    {
        Success,
        UnclassifiableError,
        NameResolutionFailure,
        ConnectFailure,
        ConnectionClosed,
        Timeout,
        ProtocolError,
        OperationAborted,
    }

    [Serializable]
    public class SftpException : Exception
    {
        public SftpException(string message, SftpExceptionStatus status, Exception innerException = null)
            : base(message, innerException)
        {
            Status = status;
        }

        public SftpExceptionStatus Status { get; }
    }

    public enum SshHostKeyAlgorithm
    {
        Any,
        RSA,
        DSS,
    }

    public class SshParameters
    {
        /// <summary>Host key algorithm offered first to the server; Any keeps the default order.</summary>
        public SshHostKeyAlgorithm PreferredHostKeyAlgorithm { get; set; }
    }

    public class SftpSettings
    {
        public SshParameters SshParameters { get; } = new SshParameters();

        /// <summary>Stay on SFTP version 3; the stand-in speaks version 3 only anyway.</summary>
        public bool DisableSftp4 { get; set; }

        /// <summary>Errors while closing the connection are swallowed.</summary>
        public bool IgnoreCloseErrors { get; set; }

        public bool EnableMissingCreateTimeWorkaround { get; set; }
    }

    /// <summary>Unix permission bits, e.g. 0x1ED for 755.</summary>
    [Flags]
    public enum SftpPermissions
    {
        None = 0,
    }

    public class SftpAttributes
    {
        public DateTime? Modified { get; set; }

        public SftpPermissions? Permissions { get; set; }
    }

    /// <summary>An SSH private key in OpenSSH, PEM or PuTTY format, with its passphrase.</summary>
    public class SshPrivateKey
    {
        public SshPrivateKey(byte[] keyData, string password)
        {
            KeyData = keyData ?? throw new ArgumentNullException(nameof(keyData));
            Password = password;
        }

        public SshPrivateKey(string path, string password) : this(File.ReadAllBytes(path), password)
        {
        }

        internal byte[] KeyData { get; }

        internal string Password { get; }
    }

    public class SshMessageEventArgs : EventArgs
    {
        internal SshMessageEventArgs(string message) => Message = message;

        public string Message { get; }
    }

    public class SshFingerprintEventArgs : EventArgs
    {
        internal SshFingerprintEventArgs(string fingerprint) => Fingerprint = fingerprint;

        /// <summary>SHA-256 fingerprint of the server's host key.</summary>
        public string Fingerprint { get; }

        public bool Accept { get; set; }
    }

    public class SshAuthenticationRequestItem
    {
        internal SshAuthenticationRequestItem(string prompt, bool isSecret)
        {
            Prompt = prompt;
            IsSecret = isSecret;
        }

        public string Prompt { get; }

        /// <summary>True when the answer is not echoed, as for a password.</summary>
        public bool IsSecret { get; }

        public string Response { get; set; }
    }

    public class SshAuthenticationRequestEventArgs : EventArgs
    {
        internal SshAuthenticationRequestEventArgs(string name, string instructions, IList<SshAuthenticationRequestItem> items)
        {
            Name = name;
            Instructions = instructions;
            Items = items;
        }

        public string Name { get; }

        public string Instructions { get; }

        public IList<SshAuthenticationRequestItem> Items { get; }
    }

    public class SftpCommandSentEventArgs : EventArgs
    {
        internal SftpCommandSentEventArgs(string command) => Command = command;

        public string Command { get; }
    }

    public class SftpResponseReadEventArgs : EventArgs
    {
        internal SftpResponseReadEventArgs(string response) => Response = response;

        public string Response { get; }
    }

    public class SftpListItemReceivedEventArgs : EventArgs
    {
        internal SftpListItemReceivedEventArgs(FileSystemItem item, string rawLine)
        {
            Item = item;
            RawLine = rawLine;
        }

        public FileSystemItem Item { get; }

        public string RawLine { get; }
    }

    public class SftpStateChangedEventArgs : EventArgs
    {
        internal SftpStateChangedEventArgs(SftpState oldState, SftpState newState)
        {
            OldState = oldState;
            NewState = newState;
        }

        public SftpState OldState { get; }

        public SftpState NewState { get; }
    }

    public enum TransferState
    {
        None,
        TransferringFile,
        FileTransferred,
    }

    public class SftpTransferProgressChangedEventArgs : EventArgs
    {
        internal SftpTransferProgressChangedEventArgs(long bytesTransferred, long bytesSinceLastEvent, long bytesTotal, TransferState state)
        {
            BytesTransferred = bytesTransferred;
            BytesSinceLastEvent = bytesSinceLastEvent;
            ProgressPercentage = bytesTotal > 0 ? Math.Min(100d, bytesTransferred * 100d / bytesTotal) : 100d;
            TransferState = state;
        }

        public long BytesTransferred { get; }

        public long BytesSinceLastEvent { get; }

        public double ProgressPercentage { get; }

        public TransferState TransferState { get; }
    }

    public enum TraversingState
    {
        HierarchyRetrieving,
    }

    public class SftpTraversingEventArgs : EventArgs
    {
        internal SftpTraversingEventArgs(FileSystemItem item, long filesTotal)
        {
            Item = item;
            FilesTotal = filesTotal;
        }

        public FileSystemItem Item { get; }

        /// <summary>Files found so far.</summary>
        public long FilesTotal { get; }

        public TraversingState TraversingState => TraversingState.HierarchyRetrieving;
    }

    public class SftpDeleteProgressChangedEventArgs : EventArgs
    {
        internal SftpDeleteProgressChangedEventArgs(long filesDeleted, long filesTotal)
        {
            FilesDeleted = filesDeleted;
            FilesTotal = filesTotal;
        }

        public long FilesDeleted { get; }

        public long FilesProcessed => FilesDeleted;

        public long FilesTotal { get; }
    }

    public class SftpProblemDetectedEventArgs : EventArgs
    {
        internal SftpProblemDetectedEventArgs(TransferAction action, string localPath, string remotePath)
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

        public string NewName => null;

        public object UserState { get; set; }
    }
}
