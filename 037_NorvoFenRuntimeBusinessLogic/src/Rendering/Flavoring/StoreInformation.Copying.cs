using Zeta.VoyagerLibrary.Core.Common.IO;

namespace NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;

public sealed partial class StoreInformation
{
    /// <summary>Asked between the steps of a long store or delete (a page with its sub-pages); null: not interrupted.</summary>
    public Cancelable? Cancelable { get; set; }

    /// <summary>What a store does about symbolic links to the stored articles (see <see cref="StoreInformationSymlinkRelated"/>).</summary>
    public StoreInformationSymlinkRelated SymlinkRelated { get; private set; } = new();

    /// <summary>The single flavours this information is for (<see cref="OutputFlavorExtensions.AsArray"/>).</summary>
    public OutputFlavor[] OutputFlavorArray => OutputFlavor.AsArray();

    /// <summary>A copy to change (the shared <see cref="All"/> stays as it is); the symlink lists are copied.</summary>
    public StoreInformation Clone() => new(OutputFlavor) { Cancelable = Cancelable, SymlinkRelated = SymlinkRelated.Clone() };

    /// <summary>
    /// For many stores in a row: each linked article is brought up to date once (processed lists kept), and the
    /// dependency checking after each store only when <paramref name="wantTriggerSymlinkDependencyChecking"/>.
    /// </summary>
    public void ConfigureForMassSymlinkOperations(bool wantTriggerSymlinkDependencyChecking)
    {
        SymlinkRelated.WantTriggerSymlinkDependencyChecking = wantTriggerSymlinkDependencyChecking;
        SymlinkRelated.AllowProcessedLists = true;
        SymlinkRelated.ClearProcessedLists();
    }
}

/// <summary>
/// The symbolic-link side of a store: whether the links of a stored article are checked afterwards, and
/// (for mass operations) which articles were brought up to date already, so that each is processed once.
/// </summary>
public sealed class StoreInformationSymlinkRelated
{
    private readonly HashSet<int> _processedArticleIDs = new();

    public bool WantTriggerSymlinkDependencyChecking { get; set; } = true;

    /// <summary>Remember processed articles (else every store processes all links again).</summary>
    public bool AllowProcessedLists { get; set; }

    /// <summary>Marks an article processed; false when it was processed already (only while lists are allowed).</summary>
    public bool TryMarkProcessed(int articleID) => !AllowProcessedLists || _processedArticleIDs.Add(articleID);

    public void ClearProcessedLists() => _processedArticleIDs.Clear();

    public StoreInformationSymlinkRelated Clone()
    {
        var copy = new StoreInformationSymlinkRelated
        {
            WantTriggerSymlinkDependencyChecking = WantTriggerSymlinkDependencyChecking,
            AllowProcessedLists = AllowProcessedLists,
        };
        copy._processedArticleIDs.UnionWith(_processedArticleIDs);
        return copy;
    }
}
