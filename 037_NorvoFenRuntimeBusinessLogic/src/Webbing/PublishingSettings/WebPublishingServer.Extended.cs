using System.Globalization;
using System.Xml;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings;

/// <summary>
/// The upload style, the protocol workarounds, the maker's hosting login, and the server as
/// XML (the dynamic setting "publishingSettings": <c>&lt;settings&gt;&lt;server .../&gt;&lt;/settings&gt;</c>).
/// </summary>
public sealed partial class WebPublishingServer
{
    public WebPublishingServer()
    {
    }

    public WebPublishingServer(WebProject project)
    {
        Project = project;
    }

    /// <summary>The project whose server this is (not stored).</summary>
    [JsonIgnore]
    public WebProject? Project { get; private set; }

    /// <summary>The number of the server in the project; given when the publishing settings are stored.</summary>
    public int ID { get; set; }

    public WebPublishingProtocolUploadBlockStyle UploadBlockStyle { get; set; }

    public ProducerHostingSettingsExt ProducerHostingSettings { get; set; } = new();

    // SFTP workarounds.
    public bool DisableSftp4 { get; set; }

    public bool IgnoreSftpCloseErrors { get; set; } = true;

    public bool EnableRedundantCreateTimeWorkaround { get; set; }

    // FTP workarounds.
    public bool EnableImproperDataCloseWorkaround { get; set; }

    public bool IgnorePassiveModeAddress { get; set; }

    public bool ExtendedPassiveMode { get; set; }

    public bool ConnectPassiveLater { get; set; }

    public bool ForceExtendedDataChannelCommand { get; set; }

    public bool PauseBeforeUploadClose { get; set; }

    public bool EnableBrokenShutdownWorkaround { get; set; }

    public bool AlternativeDirectoryDetection { get; set; }

    /// <summary>A copy of the server that belongs to <paramref name="project"/>.</summary>
    public WebPublishingServer Clone(WebProject project)
    {
        var copy = Clone();
        copy.Project = project;
        return copy;
    }

    /// <summary>
    /// Writes the server into <paramref name="element"/>: each simple value as an attribute, each
    /// group of settings (TLS, SFTP, hosting) as a child element of its name.
    /// </summary>
    public void Store(XmlElement element)
    {
        if (element == null) throw new ArgumentNullException(nameof(element));
        writeXml(element, JObject.FromObject(this));
    }

    /// <summary>Reads a server that <see cref="Store"/> wrote.</summary>
    public static WebPublishingServer Load(XmlElement element, WebProject? project = null)
    {
        if (element == null) throw new ArgumentNullException(nameof(element));
        var server = readXml(element).ToObject<WebPublishingServer>() ?? new WebPublishingServer();
        server.Project = project;
        return server;
    }

    private static void writeXml(XmlElement element, JObject values)
    {
        foreach (var property in values.Properties())
        {
            switch (property.Value)
            {
                case JObject child:
                    var childElement = element.OwnerDocument.CreateElement(property.Name);
                    element.AppendChild(childElement);
                    writeXml(childElement, child);
                    break;
                case JValue { Value: null }:
                    break;
                case JValue value:
                    element.SetAttribute(property.Name, value.Value switch
                    {
                        bool b => b ? "true" : "false",
                        byte[] bytes => Convert.ToBase64String(bytes),
                        var other => Convert.ToString(other, CultureInfo.InvariantCulture),
                    });
                    break;
            }
        }
    }

    private static JObject readXml(XmlElement element)
    {
        var values = new JObject();
        foreach (XmlAttribute attribute in element.Attributes)
        {
            values[attribute.Name] = attribute.Value;
        }

        foreach (var child in element.ChildNodes.OfType<XmlElement>())
        {
            values[child.Name] = readXml(child);
        }

        return values;
    }
}
