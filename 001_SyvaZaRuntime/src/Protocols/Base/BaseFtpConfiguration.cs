using System;
using SyvaZa.Runtime.Proxy;

namespace SyvaZa.Runtime.Protocols.Base;

/// <summary>
/// Options that are relevant to FTP and SFTP.
/// </summary>
public abstract class BaseFtpConfiguration: BasePublishingConfiguration
{
  /// <summary>
  /// Holds null instead of an empty proxy, so the getter only ever returns a proxy that has
  /// settings.
  /// </summary>
  private PublishingProxy? _proxy;

  /// <summary>
  /// Name of the FTP server.
  /// </summary>
  public string ServerName { get; set; }

  /// <summary>
  /// FTP server port, usually 21 or 22
  /// </summary>
  public int Port { get; set; }

  /// <summary>
  /// Are we using passive mode? Values are CurrentProfile, On and Off
  /// </summary>
  public PassiveMode PassiveMode { get; set; }

  /// <summary>
  /// If set, then will use Compression of datastream
  /// </summary>
  public bool UseCompression { get; set; }

  /// <summary>
  /// Outgoing maximum rate limit in bytes per second.
  /// This property provides upload bandwidth control.
  /// Angabe in Bytes/s, 0 = kein Limit
  /// </summary>
  public int MaxUploadSpeed { get; set; }

  /// <summary>
  /// Proxy settings of this session. Can be null if inherited or not defined.
  /// </summary>
  public PublishingProxy? Proxy
  {
    get
    {
      if (_proxy != null && !_proxy.IsEmpty)
        return _proxy;
      return null;
    }
    // Assigning an empty proxy clears the value, so an empty proxy is never stored.
    set { _proxy = value is { IsEmpty: true } ? null : value; }
  }

  public override bool SupportsChmodExecution => throw new NotImplementedException();

  /// <summary>
  /// Raised through NotifyPassiveModeChanged when code inside this assembly switches the passive
  /// mode.
  /// </summary>
  public event EventHandler? PassiveModeChangedInternally;

  internal void NotifyPassiveModeChanged() =>
    PassiveModeChangedInternally?.Invoke(this, EventArgs.Empty);
}
