using NorvoFen.RuntimeBusinessLogic.BuildPublish.Preview;
using NorvoFen.RuntimeBusinessLogic.Rendering.Engine;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Rendering.InputOutputContexts;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

public partial class WebProject
{
    /// <summary>Fills the project's macros (<see cref="GeneralPreviewHelper"/>) in a path or address; the page macro stays empty.</summary>
    public string CompletePaths(string text) => CompletePaths(text, null, StoreInformation.All);

    /// <summary>
    /// Fills the macros of <see cref="GeneralPreviewHelper"/> in <paramref name="text"/>: the project's
    /// folders, the host's preview addresses and the file of <paramref name="page"/> in the output of
    /// <paramref name="storeInformation"/>'s flavour. Text without macros comes back as it is.
    /// </summary>
    public string CompletePaths(string text, WebPage? page, StoreInformation? storeInformation)
    {
        if (string.IsNullOrEmpty(text) || text.IndexOf("$(", StringComparison.Ordinal) < 0) return text ?? string.Empty;
        if (!IsLoaded) throw new InvalidOperationException("Das Webprojekt ist nicht geladen.");

        storeInformation ??= StoreInformation.All;
        var environment = Context.PreviewOutputWebServerEnvironment;
        var result = text;
        result = replace(result, GeneralPreviewHelper.WebPreviewBaseFolderMacro, () => SettingsOutput.GetPreviewBaseFolder().FullName);
        result = replace(result, GeneralPreviewHelper.WebOutputBaseFolderMacro, () => SettingsOutput.GetOutputBaseFolder().FullName);
        result = replace(result, GeneralPreviewHelper.WebBaseFolderMacro,
            () => new NormalRenderingInputOutputContexts(this).GetOutputBaseFolder(storeInformation).FullName);
        result = replace(result, GeneralPreviewHelper.WebProjectFolderMacro, () => BaseFolderPath!.FullName);
        result = replace(result, GeneralPreviewHelper.InternalPreviewBaseUrlMacro, () => trimSlash(environment?.InternalPreviewBaseFullAbsoluteUrl));
        result = replace(result, GeneralPreviewHelper.ExternalPreviewBaseUrlMacro, () => trimSlash(environment?.ExternalPreviewBaseFullAbsoluteUrl));
        result = replace(result, GeneralPreviewHelper.ExternalPreviewRootUrlMacro, () => environment?.ExternalPreviewBaseFullRootAbsoluteUrl ?? string.Empty);
        result = replace(result, GeneralPreviewHelper.PageOutputRelativePathMacro,
            () => page == null ? string.Empty : new SiteOutputMap(this).GetRelativeOutputFilePath(page) ?? string.Empty);
        return result;
    }

    private static string replace(string text, string macro, Func<string> value) =>
        text.IndexOf(macro, StringComparison.OrdinalIgnoreCase) < 0
            ? text
            : System.Text.RegularExpressions.Regex.Replace(text, System.Text.RegularExpressions.Regex.Escape(macro),
                _ => value(), System.Text.RegularExpressions.RegexOptions.IgnoreCase);

    private static string trimSlash(string? url) => (url ?? string.Empty).TrimEnd('/');
}
