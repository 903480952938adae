using System;
using NorvoFen.RuntimeBusinessLogic.Shop.RemoteWebApiModels;

namespace NorvoFen.Main.Shop.UI.Dashboard;

/// <summary>
/// Describes the outcome of the interactive Shop authentication flow.
/// </summary>
public sealed record ShopDashboardAuthenticationResult(
	ShopRemoteWebApiAuthenticationModel? Token,
	Exception? Exception,
	bool WasCancelled)
{
}
