/*
 * Registers NotifyBarService as the scoped INotifyBarService and returns the collection for
 * chaining.
 */
using Microsoft.Extensions.DependencyInjection;

namespace NorvoFen.Main.UI.NotifyBars;

public static class NotifyBarServiceExtensions
{
	public static IServiceCollection AddNotifyBar(this IServiceCollection services)
	{
		services.AddScoped<INotifyBarService, NotifyBarService>();
		return services;
	}
}
