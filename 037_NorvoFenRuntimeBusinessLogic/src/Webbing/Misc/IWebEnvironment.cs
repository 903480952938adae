namespace NorvoFen.RuntimeBusinessLogic.Webbing.Misc;

/// <summary>
/// What a website project asks its host while it works: the expansion of the host's macros in
/// URLs and paths, and where an error goes that must not stop the work.
/// </summary>
public interface IWebEnvironment
{
    string ExpandCommonUrlParameters(string url);

    void NotifyAboutException(Exception x);
}
