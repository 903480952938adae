/*
 * Extension methods on the Blazored modal service that open ConfigureWebProjectComponent with a
 * custom layout and an empty title, either for the full configuration or for a single inline
 * editing area. Each call builds its parameters, shows the modal inside
 * ModalRefCountGuard.GuardCallAsync and returns the ModalResult once the modal closes.
 */
using Blazored.Modal;
using Blazored.Modal.Services;
using System.Threading.Tasks;
using NorvoFen.Main.UI.Modals;

namespace NorvoFen.Main.Websites.UI.Configuration;

public static class ConfigureWebProjectComponentHelper
{
    public static async Task<ModalResult> ShowWebProjectConfigurationComponent(
        this IModalService modal,
        bool jumpDirectlyCssStyles)
    {
        return await ModalRefCountGuard.GuardCallAsync(async () =>
        {
            var options = new ModalOptions
            {
                UseCustomLayout = true,
            };

            var parameters = new ModalParameters();
            // The key must match a [Parameter] property name on ConfigureWebProjectComponent,
            // because Blazored assigns component parameters by name.
            parameters.Add("JumpDirectlyCssStyles", jumpDirectlyCssStyles);

            var reference = modal.Show<ConfigureWebProjectComponent>(string.Empty, parameters, options);
            var result = await reference.Result;
            return result;
        });
    }

    public static async Task<ModalResult> ShowInlineWebProjectConfigurationComponent(
        this IModalService modal,
        ConfigureWebProjectInlineEditingMode inlineEditingMode,
        int contextPageId = 0,
        string logoUniqueId = null)
    {
        return await ModalRefCountGuard.GuardCallAsync(async () =>
        {
            var options = new ModalOptions
            {
                UseCustomLayout = true,
            };

            var parameters = new ModalParameters();
            parameters.Add("InlineEditingMode", inlineEditingMode);
            // The defaults of 0 and null are passed through unchanged, so the component receives
            // these parameters even when the caller omits them.
            parameters.Add("ContextPageId", contextPageId);
            parameters.Add("LogoUniqueId", logoUniqueId);

            var reference = modal.Show<ConfigureWebProjectComponent>(string.Empty, parameters, options);
            var result = await reference.Result;
            return result;
        });
    }

}
