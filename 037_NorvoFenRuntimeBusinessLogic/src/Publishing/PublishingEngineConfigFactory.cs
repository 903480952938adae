using NorvoFen.RuntimeBusinessLogic.Publishing.Testing;
using NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings;
using SyvaZa.Runtime.Main;
using SyvaZa.Runtime.Protocols.Base;

namespace NorvoFen.RuntimeBusinessLogic.Publishing;

/// <summary>The configured engine of a publishing target (see <see cref="PublishingEngineFactory"/>), not yet opened.</summary>
public sealed class PublishingEngineConfigFactory
{
    private readonly WebPublishingServer _server;
    private readonly IPublishingEventSink? _eventSink;

    public PublishingEngineConfigFactory(WebPublishingServer server, IWwwAddressHolder? wwwAddressHolder, IPublishingEventSink? eventSink = null)
    {
        _server = server ?? throw new ArgumentNullException(nameof(server));
        WwwAddressHolder = wwwAddressHolder;
        _eventSink = eventSink;
    }

    public IWwwAddressHolder? WwwAddressHolder { get; }

    public BasePublishingEngine GetConfiguredPublishingEngine() => PublishingEngineFactory.Create(_server, _eventSink);
}
