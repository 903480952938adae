namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.StyleCompatibilityAdapters;

/// <summary>How the style reading treats styles that exist only in memory (none are kept so far: all read from disk).</summary>
public enum LegacyInMemoryAdapterBehavior
{
    None,
    UseAll,
    CacheOnly,
    Skip,
    IncludeLegacy,
    NeutralForCompatibilityChecks,
    EnsureLoadedStyleAdaptedToFolderStore,
}
