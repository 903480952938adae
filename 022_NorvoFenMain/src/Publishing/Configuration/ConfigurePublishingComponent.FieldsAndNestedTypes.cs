/*
 * Declares the shared state and helper types for a partial Blazor component that edits publishing
 * settings. Form data lives in Model, and proxy fields live in a separate ProxyEditorModel. The
 * remote-folder and details popups keep their own strings and tree list. The dropdown option lists
 * are built once per component instance by field initializers, and the other partial files read
 * and replace this state.
 */
using CurrieTechnologies.Razor.SweetAlert2;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Web;
using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using NorvoFen.RuntimeBase;
using NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings;
using SyvaZa.Runtime.Protocols.Base;
using SyvaZa.Runtime.Protocols.FtpProtocol;
using SyvaZa.Runtime.Protocols.SftpProtocol;
using SyvaZa.Runtime.Proxy;
using NorvoFen.Main.Publishing;
using NorvoFen.Main.Publishing.NetworkDetection;
using NorvoFen.Main.Publishing.Viewmodels;
using NorvoFen.Main.UI.Base;

namespace NorvoFen.Main.Publishing.Configuration
{
    public sealed partial class ConfigurePublishingComponent : RalvenorComponentBase, IAsyncDisposable
    {
        public ConfigurePublishingComponent() { }

        private ConfigurePublishingComponentModel Model { get; } = new();
        /// <summary>
        /// Keys are compared case-insensitively, so strings that differ only in letter case share
        /// one cached bool.
        /// </summary>
        private readonly Dictionary<string, bool> dnsResultCache = new(StringComparer.OrdinalIgnoreCase);
        private ProxyEditorModel proxyEditorModel { get; } = new();
        /// <summary>
        /// IsUnsafe defaults to false, so only entries that pass true explicitly are flagged.
        /// </summary>
        private sealed record ProtocolOption(WebPublishingProtocolType Value, string Name, string Description, bool IsUnsafe = false);
        private string remoteFolderPopupStatus = string.Empty;
        private string remoteFolderPopupErrorMessage = string.Empty;
        private string remoteFolderPopupErrorDetails = string.Empty;
        /// <summary>
        /// The list is not readonly, so it can be swapped for a new list as well as changed in
        /// place.
        /// </summary>
        private List<RemoteFolderTreeItem> remoteFolderTreeItems = new();
        private string detailsPopupTitle = string.Empty;
        private string detailsPopupText = string.Empty;
        /// <summary>
        /// Uses the same case-insensitive comparison as the cache, so keys differing only in case
        /// count as one entry.
        /// </summary>
        private readonly HashSet<string> manuallyChangedServerFolderKeys = new(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Holds five entries, one per listed protocol type, and only the Ftp entry passes true for
        /// IsUnsafe.
        /// </summary>
        private readonly IReadOnlyList<ProtocolOption> protocolOptions = new[]
        {
            new ProtocolOption(WebPublishingProtocolType.Ftp, "FTP", "Klassisches FTP. Nur verwenden, wenn keine sichere Alternative möglich ist.", true),
            new ProtocolOption(WebPublishingProtocolType.Ftps, "FTP mit SSL", "FTP mit TLS-/SSL-Schutz und allen erweiterten FTP-Optionen."),
            new ProtocolOption(WebPublishingProtocolType.Sftp, "SFTP", "SSH-basierter Upload mit Host-Key- und Schlüsseldatei-Unterstützung."),
            new ProtocolOption(WebPublishingProtocolType.LocalFolder, "Lokaler Ordner", "Direkt in ein lokales oder freigegebenes Verzeichnis veröffentlichen."),
            new ProtocolOption(WebPublishingProtocolType.NorvoFenCom, "hosting.example", "TordaLor mit Subdomain-, Proxy- und Bereinigungsfunktionen.")
        };
        /// <summary>
        /// Field initializers run before the constructor body, so these lists are ready before any
        /// rendering code can read them.
        /// </summary>
        private readonly IReadOnlyList<EnumOption<PassiveMode>> passiveModeOptions = createEnumOptions<PassiveMode>();
        private readonly IReadOnlyList<EnumOption<ProxyType>> proxyTypeOptions = createEnumOptions<ProxyType>();
        private readonly IReadOnlyList<EnumOption<FtpSecurity>> ftpSecurityOptions = createEnumOptions<FtpSecurity>();
        private readonly IReadOnlyList<EnumOption<TlsCipherSuite>> tlsCipherSuiteOptions = createEnumOptions<TlsCipherSuite>();
        private readonly IReadOnlyList<EnumOption<DefaultHostKeyAlgorithm>> defaultHostKeyAlgorithmOptions = createEnumOptions<DefaultHostKeyAlgorithm>();
        private readonly IReadOnlyList<TlsVersionOption> tlsVersionOptions = createTlsVersionOptions();

        /// <summary>
        /// The string properties start as empty strings rather than null, while UseProxy starts
        /// false and ProxyPort starts at zero.
        /// </summary>
        private sealed class ProxyEditorModel
        {
            public bool UseProxy { get; set; }
            public ProxyType ProxyType { get; set; }
            public string ProxyName { get; set; } = string.Empty;
            public string ProxyUserName { get; set; } = string.Empty;
            public string ProxyPassword { get; set; } = string.Empty;
            public int ProxyPort { get; set; }
        }

        /// <summary>
        /// The struct, Enum constraint allows only enum value types as TEnum.
        /// </summary>
        private sealed record EnumOption<TEnum>(string Name, TEnum Value) where TEnum : struct, Enum;
        private sealed record TlsVersionOption(string Name, TlsVersion Value);
        /// <summary>
        /// Error is nullable and is kept next to the capability list and success flag, so one
        /// result can carry both outcomes.
        /// </summary>
        private sealed record PublishingTestRunResult(
            IReadOnlyList<ConfigurePublishingCapabilityItem> Capabilities,
            bool CapabilitiesSuccessful,
            Exception? Error);
        /// <summary>
        /// The explicit init properties take the place of the generated positional ones and are set
        /// from the constructor parameters, so with-expressions can still change either value.
        /// </summary>
        private readonly record struct TestPreparationResult(
            WebPublishingServer PublishingServer,
            string WwwAddress)
        {
            public WebPublishingServer PublishingServer { get; init; } = PublishingServer;
            public string WwwAddress { get; init; } = WwwAddress;
        }
        /// <summary>
        /// Positional records are immutable, so changing ChildrenLoaded or CanLoadChildren means
        /// creating a new item, for example with a with-expression.
        /// </summary>
        private sealed record RemoteFolderTreeItem(
            string Id,
            string ParentId,
            string Name,
            string FolderPath,
            bool CanLoadChildren,
            bool ChildrenLoaded);
    }
}
