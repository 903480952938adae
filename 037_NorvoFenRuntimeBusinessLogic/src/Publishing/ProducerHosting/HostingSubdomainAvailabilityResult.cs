namespace NorvoFen.RuntimeBusinessLogic.Publishing.ProducerHosting;

/// <summary>What <see cref="ProducerHostingSubdomainValidationController.ValidateAsync"/> found.</summary>
public sealed class HostingSubdomainAvailabilityResult
{
    public bool IsSuccess { get; init; }

    /// <summary>The sub-domain as it is to be used (trimmed, lower case).</summary>
    public string? DesiredSubdomain { get; init; }

    /// <summary>Usable forms of a sub-domain that is not.</summary>
    public string[]? AlternativeSubdomains { get; init; }

    public string? Message { get; init; }
}
