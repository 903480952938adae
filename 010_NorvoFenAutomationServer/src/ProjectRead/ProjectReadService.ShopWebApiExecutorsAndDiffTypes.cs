/*
 * Provides two interchangeable shop web API calling executors and small data holders for the
 * project read service. One executor rejects every call, while the other hands each callee a fresh
 * web client that it disposes afterwards. The records pair option value info with its model and
 * carry a maximum and a total. The counter class holds mutable tallies of copy and delete outcomes
 * and scan limits.
 */
using System;

namespace NorvoFen.AutomationServer.ProjectRead;

public sealed partial class ProjectReadService
{
    private sealed class OfflineShopWebApiCallingExecutor :
        NorvoFen.RuntimeBusinessLogic.Shop.RemoteWebApi.IShopWebApiCallingExecutor
    {
        /// <summary>
        /// The private constructor makes this shared instance the only one.
        /// </summary>
        public static readonly OfflineShopWebApiCallingExecutor Instance = new();

        private OfflineShopWebApiCallingExecutor()
        {
        }

        public void DoCallShopWebApi(NorvoFen.RuntimeBusinessLogic.Shop.RemoteWebApi.ShopWebApiCalleeDelegate del)
        {
            // The delegate is never invoked, so no web client is created.
            _ = del;

            // Any shop backend access attempted during this local export fails with this
            // exception.
            throw new InvalidOperationException(
                "Online-Shop-Backenddaten werden vom AutomationServer bei diesem lokalen Export bewusst nicht geladen.");
        }
    }

    private sealed class DirectShopWebApiCallingExecutor :
        NorvoFen.RuntimeBusinessLogic.Shop.RemoteWebApi.IShopWebApiCallingExecutor
    {
        public static readonly DirectShopWebApiCallingExecutor Instance = new();

        private DirectShopWebApiCallingExecutor()
        {
        }

        public void DoCallShopWebApi(NorvoFen.RuntimeBusinessLogic.Shop.RemoteWebApi.ShopWebApiCalleeDelegate del)
        {
            using NorvoFen.RuntimeBase.Http.WebClientEnhanced client = new();
            // The client is disposed when this method returns, so the callee must not keep it.
            del(client);
        }
    }

    private sealed record ShopOptionValueAutomationItem(
        NorvoFen.RuntimeBusinessLogic.Shop.Models.OptionValues.ShopOptionValueInfo Info,
        NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary.ShopOptionValueModel Model);

    private sealed partial record PublishDryRunJobEnvelope
    {
    }

    private sealed record PixelDelta(
        int Max,
        int Total);

    private sealed class FileCopyDestinationDiffCounters
    {
        public int PlannedCopyFileCount { get; set; }

        public int CopyMissingCount { get; set; }

        public int CopyDifferentCount { get; set; }

        public int CopySameCount { get; set; }

        public int CopySourceMissingCount { get; set; }

        public int DeleteTargetExistsCount { get; set; }

        public int DeleteTargetMissingCount { get; set; }

        public int OtherOperationCount { get; set; }

        public int ScannedFileCount { get; set; }

        public bool ScanTruncated { get; set; }

        public bool ItemsTruncated { get; set; }
    }
}
