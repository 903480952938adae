using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using Zeta.VoyagerLibrary.Core.Common.IO;

namespace NorvoFen.RuntimeBusinessLogic.Shop.RemoteWebApi;

/// <summary>Where the shop's backend web API is reached.</summary>
public enum ShopBackendWebApiCallerFetchSource
{
    /// <summary>The published website.</summary>
    LiveWebServer,

    InternalPreviewWebServer,

    ExternalPreviewWebServer,

    /// <summary>The address in <see cref="ShopBackendWebApiCallerInformation.CustomUrlToFetchFrom"/>.</summary>
    CustomUrl,
}

/// <summary>What a <see cref="ShopBackendWebApiCaller"/> works with.</summary>
public sealed class ShopBackendWebApiCallerInformation
{
    public Cancelable? Cancelable { get; init; }

    /// <summary>The shop whose backend is called (its API key is the shop's server API key).</summary>
    public ShopContext Project { get; init; } = null!;

    public IShopWebApiCallingExecutor ShopWebApiCallingExecutor { get; init; } = null!;

    /// <summary>The program's preview web server, for the preview sources.</summary>
    public object? LocalWebServerEnvironment { get; init; }

    public ShopBackendWebApiCallerFetchSource FetchFrom { get; init; }

    /// <summary>The base address of the website whose shop is called, for <see cref="ShopBackendWebApiCallerFetchSource.CustomUrl"/>.</summary>
    public string? CustomUrlToFetchFrom { get; init; }
}
