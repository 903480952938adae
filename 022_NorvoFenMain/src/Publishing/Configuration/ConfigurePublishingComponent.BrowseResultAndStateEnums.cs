/*
 * Declares private helper types nested in the component: a record pairing remote folder items with
 * an exception, and enums for the open proxy popup and the address check state.
 */
using System;
using System.Collections.Generic;
using NorvoFen.RuntimeBusinessLogic.Publishing.FolderBrowsing;
using NorvoFen.Main.UI.Base;

namespace NorvoFen.Main.Publishing.Configuration;

public sealed partial class ConfigurePublishingComponent : RalvenorComponentBase, IAsyncDisposable
{
    private sealed record RemoteFolderBrowseResult(
        IReadOnlyList<FolderBrowseResultItem> Items,
        Exception Error);

    private enum ProxyPopupKind
    {
        None,
        FtpFamily,
        ProducerHosting
    }

    private enum PublishAddressEvaluationState
    {
        Unknown,
        Checking,
        Valid,
        Invalid
    }
}
