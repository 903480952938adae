namespace NorvoFen.RuntimeBusinessLogic.Webbing.Misc;

/// <summary>
/// Values by name that an edit form holds while it is open (not yet stored), e.g. for a
/// preview; forms nest, a child asks its parent for what it does not hold.
/// </summary>
public interface ISimpleLiveNameValueStorage
{
    string GetValueForKey(string key, string fallBack);

    ISimpleLiveNameValueStorage Parent { get; }

    ISimpleLiveNameValueStorage[] Children { get; }
}
