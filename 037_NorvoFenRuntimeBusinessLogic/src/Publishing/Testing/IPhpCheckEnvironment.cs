namespace NorvoFen.RuntimeBusinessLogic.Publishing.Testing;

/// <summary>The program's host: the addresses of the online commands that a server check calls.</summary>
public interface IPhpCheckEnvironment
{
    string HighLevelExpandParameters(string url);

    string GetOnlineCommandUrl(string command);
}
