namespace NorvoFen.RuntimeBusinessLogic.Shop.RemoteWebApi;

/// <summary>The orders of the remote shop, as the backend returns them (a JSON array).</summary>
public sealed record ShopBackendOrdersResult(string OrdersJson);

/// <summary>One order of the remote shop with its positions and events (JSON).</summary>
public sealed record ShopBackendOrderResult(string OrderJson, string PositionsJson, string EventsJson);

/// <summary>The customer accounts of the remote shop (a JSON array).</summary>
public sealed record ShopBackendAccountsResult(string AccountsJson);

/// <summary>One customer account of the remote shop (JSON).</summary>
public sealed record ShopBackendAccountResult(string AccountJson);

/// <summary>The remote shop's data as an Excel workbook.</summary>
public sealed record ShopBackendExcelExportResult(byte[]? XlsxContent);
