// Stand-in for the DevExpress Blazor service registration (AddDevExpressBlazor) and its options.

using DevExpress.Blazor.Configuration;

namespace DevExpress.Blazor.Configuration
{
    /// <summary>Options of all components; the stand-in's components read none of them.</summary>
    public class GlobalOptions
    {
    }
}

namespace Microsoft.Extensions.DependencyInjection
{
    public static class DevExpressBlazorServiceCollectionExtensions
    {
        public static IServiceCollection AddDevExpressBlazor(this IServiceCollection services, Action<GlobalOptions>? configure = null)
        {
            var options = new GlobalOptions();
            configure?.Invoke(options);
            return services.AddSingleton(options);
        }
    }
}
