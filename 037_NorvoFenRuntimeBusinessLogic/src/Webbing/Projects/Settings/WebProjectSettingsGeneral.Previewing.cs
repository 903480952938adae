namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Settings;

public sealed partial class WebProjectSettingsGeneral
{
    public const string DefaultRawWrittenTextFileEncoding = @"utf-8";

    /// <summary><see cref="WwwAddress"/> with a scheme ("https://" when none), without a closing "/"; empty when none is set.</summary>
    public string WwwAddressWithProtocol => BeautifiedWwwAddress?.TrimEnd('/') ?? string.Empty;
}
