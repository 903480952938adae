using System.Security;

namespace SyvaZa.Runtime.Protocols.Base;

/// <summary>
/// Base class of all configurations options for different publishing connections (FTP, SFTP, File).
/// </summary>
public abstract class BasePublishingConfiguration
{
  /// <summary>
  /// Display name of the connection kind, for example "SMB file copy" for file copies.
  /// </summary>
  public abstract string Identifier { get; }

  /// <summary>
  /// Does this configuration support executing a command?
  /// ExecuteCommand is usually not supported by FTP and File, but rather by SFTP.
  /// </summary>
  public abstract bool SupportsCommandExecution { get; }

  public abstract bool SupportsChmodExecution { get; }

  public abstract bool SupportsSendFolderExecution { get; }

  public abstract bool SupportsFileRemovalExecution { get; }

  public abstract bool SupportsFolderRemovalExecution { get; }

  public abstract bool SupportsFolderBrowsing { get; }

  public abstract bool SupportsDownloadingFromServer { get; }

  /// <summary>
  /// Login name for the FTP, SFTP or file host.
  /// </summary>
  public string UserName { get; set; }

  /// <summary>
  /// Login password for the FTP, SFTP or file host.
  /// Avoid attaching this to logs. It holds the raw password that the user has provided.
  /// Use <see cref="SecurePassword"/> if you need a matching SecureString representation.
  /// </summary>
  public string Password { get; set; }

  /// <summary>
  /// Optional logon domain, which may be null.
  /// </summary>
  public string? DomainName { get; set; }

  /// <summary>
  /// SecureString representation of <see cref="Password"/> to avoid unintentional copies
  /// in logs or other structures. The property is read-only and derived from <see cref="Password"/>.
  /// </summary>
  public SecureString SecurePassword => makeSecurePassword(Password);

  /// <summary>
  /// Builds a new SecureString on every read of SecurePassword, so each caller gets its own
  /// instance. A null or empty password gives an empty SecureString.
  /// </summary>
  private static SecureString makeSecurePassword(string password)
  {
    if (string.IsNullOrEmpty(password))
    {
      return new SecureString();
    }

    char[] chars = password.ToCharArray();
    SecureString secure = new SecureString();
    foreach (char c in chars)
    {
      secure.AppendChar(c);
    }

    return secure;
  }
}
