namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Settings;

public sealed partial class WebProjectSettingsGeneral
{
    public const string DefaultRawWrittenTextFileEncoding = @"utf-8";

    /// <summary><see cref="WwwAddress"/> with a scheme ("https://" when none), without a closing "/"; empty when none is set.</summary>
    public string WwwAddressWithProtocol => BeautifiedWwwAddress?.TrimEnd('/') ?? string.Empty;

    /// <summary>
    /// The name of the encoding in which the website's text files are written (the build writes UTF-8), kept in
    /// the project's dynamic settings ("RawWrittenTextFileEncoding"); setting it stores it.
    /// </summary>
    public string RawWrittenTextFileEncoding
    {
        get => WebProject.SettingsDynamic[nameof(RawWrittenTextFileEncoding)] as string is { Length: > 0 } name ? name : DefaultRawWrittenTextFileEncoding;
        set => WebProject.SettingsDynamic[nameof(RawWrittenTextFileEncoding)] = string.IsNullOrWhiteSpace(value) ? null : value.Trim();
    }
}
