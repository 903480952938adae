namespace NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

/// <summary>Which pages a search (and replace) of the editor looks through.</summary>
public enum SearchAndReplaceScope
{
    Globally = 0,
    CurrentProjectFolder = 1,
    CurrentPage = 2,
    CurrentPageAndChilds = 3,
}

/// <summary>What a search (and replace) of the editor looks at; the callers name two of them under two names.</summary>
public enum SearchAndReplaceTarget
{
    ArticlesAndPages = 0,
    Articles = 1,
    ArticlesOnly = Articles,
    Pages = 2,
    PagesOnly = Pages,
    /// <summary>The scripted templates of the layout.</summary>
    ScriptedTemplates = 3,
}

/// <summary>Whether the editor's search dialog only searches or also replaces.</summary>
public enum SearchAndReplaceComponentMode
{
    Search = 0,
    Replace = 1,
}
