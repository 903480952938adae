namespace NorvoFen.RuntimeBusinessLogic.Webbing.Dependencies;

/// <summary>What <see cref="WebDependencyManager.SetAllPagesDirty"/> marks and when.</summary>
[Flags]
public enum PageSetDirtyMode
{
    /// <summary>The pages' build states (of both flavours).</summary>
    NormalMode = 0,
    All = NormalMode,

    /// <summary>Also the articles that are put on many pages (symbolic links): their pages are among all pages anyway.</summary>
    PagesAndDistributableArticles = 1,

    /// <summary>The marks are stored at once (not only when the manager is active again).</summary>
    SetDirtyInvokeImmediately = 2,
}
