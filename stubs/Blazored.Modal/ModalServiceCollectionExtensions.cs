// Stand-in for Blazored.Modal's service registration.

using Blazored.Modal.Services;
using Microsoft.Extensions.DependencyInjection;

namespace Blazored.Modal;

public static class ServiceCollectionExtensions
{
    public static IServiceCollection AddBlazoredModal(this IServiceCollection services) =>
        services.AddScoped<IModalService, ModalService>();
}
