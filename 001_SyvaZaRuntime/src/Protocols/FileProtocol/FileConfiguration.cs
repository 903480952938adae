/*
 * Settings for publishing by copying files to a file-system or network target, with fixed
 * capability flags reported to callers.
 */
using System;
using SyvaZa.Runtime.Protocols.Base;

namespace SyvaZa.Runtime.Protocols.FileProtocol
{
  public class FileConfiguration: BasePublishingConfiguration
  {
    public string RemoteName { get; set; } = string.Empty;
    /// <summary>
    /// Alternative root folder on target like \htdocs or /htdocs
    /// </summary>
    public string ServerFolder { get; set; } = string.Empty;
    /// <summary>
    /// When this is set, FileEngine passes RemoteName with the inherited UserName and Password to
    /// its network connection on open and restores that connection on close.
    /// </summary>
    public bool UseImpersonation { get; set; }

    public override string Identifier => "SMB file copy";

    public override bool SupportsCommandExecution => false;

    public override bool SupportsChmodExecution => throw new NotImplementedException();

    public override bool SupportsSendFolderExecution => false;

    public override bool SupportsFileRemovalExecution => true;

    public override bool SupportsFolderRemovalExecution => true;

    public override bool SupportsFolderBrowsing => false;

    public override bool SupportsDownloadingFromServer => false;
  }
}
