namespace NorvoFen.RuntimeBusinessLogic.Upgrading.WebProject;

/// <summary>
/// What the programs show of an upgrade: whether there is anything to tell, whether it is only
/// information, and the error that stopped it.
/// </summary>
public sealed partial class WebProjectUpgradePerformResult
{
    /// <summary>Messages, exceptions, ignored validation problems or notes for the user.</summary>
    public bool AnythingToShowToEndUser =>
        ErrorsAndWarnings.Count > 0 || Exceptions.Count > 0 || IgnoredValidationExceptions.Count > 0 ||
        !string.IsNullOrWhiteSpace(EndUserInfos);

    /// <summary>An exception or an error message.</summary>
    public bool HasErrors =>
        Exceptions.Count > 0 || ErrorsAndWarnings.Any(m => m.Type == WebProjectUpgradeErrorWarningType.Error);

    /// <summary>The validation found problems that the upgrade went past.</summary>
    public bool HasValidationErrors() => IgnoredValidationExceptions.Count > 0;

    /// <summary>There is something to show, and all of it is information (no warning, error or validation problem).</summary>
    public bool HasEndUserInfosOnly() =>
        AnythingToShowToEndUser && Exceptions.Count == 0 && IgnoredValidationExceptions.Count == 0 &&
        ErrorsAndWarnings.All(m => m.Type == WebProjectUpgradeErrorWarningType.Information);

    /// <summary>The first exception, else the exception of the first error message; null without one.</summary>
    public Exception? GetException() =>
        Exceptions.FirstOrDefault() ??
        ErrorsAndWarnings.FirstOrDefault(m => m.Type == WebProjectUpgradeErrorWarningType.Error && m.Error != null)?.Error;
}

public static class WebProjectUpgradePerformResultEndUserExtensions
{
    /// <summary>Succeeded (see the other DidSucceed) and the program's own run of it threw nothing.</summary>
    public static bool DidSucceed(this WebProjectUpgradePerformResult? result, Exception? processingException) =>
        processingException == null && result.DidSucceed();
}
