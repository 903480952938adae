namespace NorvoFen.RuntimeBusinessLogic.Publishing.Testing;

/// <summary>The address under which the published website is reached (e.g. "https://www.example.com"); null when not known.</summary>
public sealed class SimpleWwwAddressHolder : IWwwAddressHolder
{
    public SimpleWwwAddressHolder()
    {
    }

    public SimpleWwwAddressHolder(string? wwwAddress)
    {
        WwwAddress = wwwAddress;
    }

    public string? WwwAddress { get; set; }
}
