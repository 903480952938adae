using NorvoFen.RuntimeBusinessLogic.BuildPublish.Build;

namespace NorvoFen.Main.Publishing.BuildConfiguration;

/// <summary>
/// Result returned by <see cref="BuildConfigurationComponent"/> after a successful modal finish.
/// </summary>
public sealed class BuildConfigurationComponentResult
{
    /// <summary>Build parameters specified inside the modal.</summary>
    public required BuildParameterInfo BuildParameters { get; init; }
}
