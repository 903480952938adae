/*
 * Registers MyOwnLogger with dependency-injection logging, but only if log-file logging is active
 * when this runs. The provider creates a new logger for each category name and owns nothing that
 * needs disposing.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

using NorvoFen.Main.Logging;

namespace NorvoFen.Main.MainMaui.MainWindow.Helper;

public static class MyOwnLoggerProviderExtensions
{
    public static ServiceCollection AddBlazorWebViewLogging(this ServiceCollection services)
    {
        if (LogFileManager.IsLoggingActivated)
        {
            services.AddLogging(logging =>
            {
                logging.AddProvider(new MyOwnLoggerProvider());
                // Lowers the minimum level for the WebView category to Trace so its most detailed
                // messages reach the provider.
                logging.AddFilter("Microsoft.AspNetCore.Components.WebView", LogLevel.Trace);
            });
        }

        return services;
    }
}

public sealed class MyOwnLoggerProvider : ILoggerProvider
{
    public void Dispose()
    {
    }

    public ILogger CreateLogger(string categoryName)
    {
        return new MyOwnLogger(categoryName);
    }
}
