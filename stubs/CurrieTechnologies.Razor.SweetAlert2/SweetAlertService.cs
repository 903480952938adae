// Stand-in for CurrieTechnologies.Razor.SweetAlert2's SweetAlertService: FireAsync shows the
// dialog through the script in wwwroot (_content/CurrieTechnologies.Razor.SweetAlert2/sweetAlert2.min.js,
// which the host page loads) and returns the user's choice.

using Microsoft.Extensions.DependencyInjection;
using Microsoft.JSInterop;

namespace CurrieTechnologies.Razor.SweetAlert2;

public interface IAsyncSweetAlertService
{
    Task<SweetAlertResult> FireAsync(SweetAlertOptions settings);
    Task<SweetAlertResult> FireAsync(string title, string? message = null, SweetAlertIcon? icon = null);
}

public class SweetAlertService : IAsyncSweetAlertService
{
    private readonly IJSRuntime _jsRuntime;
    private readonly SweetAlertServiceOptions _options;

    public SweetAlertService(IJSRuntime jsRuntime, SweetAlertServiceOptions options)
    {
        _jsRuntime = jsRuntime;
        _options = options;
    }

    public Task<SweetAlertResult> FireAsync(string title, string? message = null, SweetAlertIcon? icon = null) =>
        FireAsync(new SweetAlertOptions { Title = title, Text = message, Icon = icon });

    public async Task<SweetAlertResult> FireAsync(SweetAlertOptions settings)
    {
        var options = settings.WithDefaults(_options.DefaultOptions);
        return await _jsRuntime.InvokeAsync<SweetAlertResult>(
            "CurrieTechnologies.Razor.SweetAlert2.fire", options, _options.Theme.ToString());
    }
}

public static class SweetAlertServiceCollectionExtensions
{
    public static IServiceCollection AddSweetAlert2(this IServiceCollection services) =>
        services.AddSweetAlert2(_ => { });

    public static IServiceCollection AddSweetAlert2(this IServiceCollection services,
        Action<SweetAlertServiceOptions> configure)
    {
        var options = new SweetAlertServiceOptions();
        configure(options);
        services.AddSingleton(options);
        return services.AddScoped<SweetAlertService>();
    }
}
