using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using Zeta.VoyagerLibrary.Core.Logging;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Misc;

/// <summary>
/// The web environment of a project opened without a program's host (automation, tools):
/// environment variables are expanded, errors are logged.
/// </summary>
public sealed class SimpleWebEnvironment : IWebEnvironment
{
    public SimpleWebEnvironment(WebProject project)
    {
        Project = project;
    }

    public WebProject Project { get; }

    public string ExpandCommonUrlParameters(string url) =>
        string.IsNullOrEmpty(url) ? url : Environment.ExpandEnvironmentVariables(url);

    public void NotifyAboutException(Exception x) => LogCentral.SafeLogError(x);
}
