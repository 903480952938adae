namespace NorvoFen.RuntimeBusinessLogic.Webbing.LinkChecking;

public sealed partial class LinkCheckingController
{
    /// <summary>True when addresses are excluded from the check (<see cref="ExcludeWildcards"/>).</summary>
    public bool HasExcludeWildcardsDefined => ExcludeWildcardsCount > 0;
}
