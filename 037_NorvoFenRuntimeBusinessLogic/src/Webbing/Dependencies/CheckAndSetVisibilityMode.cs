namespace NorvoFen.RuntimeBusinessLogic.Webbing.Dependencies;

/// <summary>Whether the visibility check only reports the pages whose content changed with time, or also marks them.</summary>
public enum CheckAndSetVisibilityMode
{
    CheckAndSet,
    CheckingOnly,
}
