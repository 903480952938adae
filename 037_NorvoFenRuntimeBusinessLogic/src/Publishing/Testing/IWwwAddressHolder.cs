namespace NorvoFen.RuntimeBusinessLogic.Publishing.Testing;

/// <summary>Holds the address under which the published website is reached (the publishing wizard, or a <see cref="SimpleWwwAddressHolder"/>).</summary>
public interface IWwwAddressHolder
{
    string? WwwAddress { get; set; }
}
