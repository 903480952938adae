namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Settings;

public sealed partial class WebProjectSettingsGeneral
{
    /// <summary>
    /// <see cref="WwwAddress"/> with a scheme ("http://" when none is typed, as the connection test of a
    /// publishing server reads it); null when no address is set.
    /// </summary>
    public string? WwwAddressWithProtocol
    {
        get
        {
            var address = WwwAddress?.Trim();
            if (string.IsNullOrEmpty(address)) return null;
            return address!.StartsWith(@"http://", StringComparison.OrdinalIgnoreCase) || address.StartsWith(@"https://", StringComparison.OrdinalIgnoreCase)
                ? address
                : @"http://" + address;
        }
    }
}
