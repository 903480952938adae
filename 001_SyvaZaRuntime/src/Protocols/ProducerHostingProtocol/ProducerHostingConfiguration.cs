using System.Net;

namespace SyvaZa.Runtime.Protocols.ProducerHostingProtocol
{

/// <summary>
/// Settings for publishing through the hosting web service; copied into a client configuration when
/// the engine opens.
/// </summary>
public class ProducerHostingConfiguration : Base.BasePublishingConfiguration
{
	/// <summary>
	/// Der für den Zugriff auf den Webservice verwendete API-Key.
	/// </summary>
	public string ApiKey { get; set; } = string.Empty;

	/// <summary>
	/// Die EMail Adresse des Producer-Benutzers.
	/// </summary>
	public string ProducerUserEMailAddress { get; set; } = string.Empty;

	/// <summary>
	/// Kennwort des Producer-Benutzers.
	/// </summary>
	public string ProducerUserPassword { get; set; } = string.Empty;

	/// <summary>
	/// Lizenzschlüssel in der Form 111-222-333.
	/// </summary>
	public string ClientLicenseKey { get; set; } = string.Empty;

	/// <summary>
	/// Client-Identifikationsname für den Aufruf.
	/// </summary>
	public string ClientMachineName { get; set; } = string.Empty;

	/// <summary>
	/// Webservice-URI.
	/// </summary>
	public string ServerWebServiceUri { get; set; } = string.Empty;

	public ProducerHostingConfiguration()
	{
		// Expect100Continue is on unless the caller turns it off.
		Expect100Continue = true;
	}

	public bool Expect100Continue { get; set; }

	public IWebProxy? Proxy { get; set; }

	public override string Identifier { get => "Producer Hosting"; }

	public override bool SupportsCommandExecution { get => true; }

	public override bool SupportsChmodExecution { get => true; }

	public override bool SupportsSendFolderExecution { get => false; }

	public override bool SupportsFileRemovalExecution { get => true; }

	public override bool SupportsFolderRemovalExecution { get => true; }

	/// <summary>
	/// Folder browsing and folder sending are not offered by this protocol; the engine throws
	/// NotSupportedException for browsing.
	/// </summary>
	public override bool SupportsFolderBrowsing { get => false; }

	public override bool SupportsDownloadingFromServer { get => true; }
}

}
