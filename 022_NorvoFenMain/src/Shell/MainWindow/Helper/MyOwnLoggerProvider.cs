/*
 * Hands out a new MyOwnLogger for each category. The provider is added to the service collection
 * only when file logging is active at registration time, and then with a Trace-level filter for
 * the WebView components category.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using NorvoFen.Main.Logging;

namespace NorvoFen.Main.Shell.MainWindow.Helper
{
	public sealed class MyOwnLoggerProvider : ILoggerProvider
	{
		public void Dispose()
		{
		}

		public ILogger CreateLogger( String categoryName )
		{
			return new MyOwnLogger( categoryName );
		}
	}

	public static class MyOwnLoggerProviderExtensions
	{
		public static ServiceCollection AddBlazorWebViewLogging( this ServiceCollection services )
		{
			if( LogFileManager.IsLoggingActivated )
			{
				services.AddLogging( logging =>
				{
					logging.AddProvider( new MyOwnLoggerProvider() );

					logging.AddFilter( "Microsoft.AspNetCore.Components.WebView", LogLevel.Trace );
				} );
			}

			return services;
		}
	}
}
