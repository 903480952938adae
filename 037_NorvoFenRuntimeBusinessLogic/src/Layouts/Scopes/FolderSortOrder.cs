namespace NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;

/// <summary>The order of the folders a search returns.</summary>
public enum FolderSortOrder
{
    /// <summary>The scopes in precedence order (project first, then global, then application).</summary>
    OfDisplay,

    /// <summary>Each folder's entries by folder name (the scopes still in precedence order).</summary>
    LeafAlphabetical,

    /// <summary>Like <see cref="OfDisplay"/>, the extra folders handed in first.</summary>
    BoilerplateProjectTemplates,

    /// <summary>By folder name, ignoring case (the same as <see cref="LeafAlphabetical"/>).</summary>
    ByName = LeafAlphabetical,
    NameAscending = LeafAlphabetical,

    /// <summary>By the folder's full path, ignoring case.</summary>
    FullPath,

    /// <summary>The most recently changed folder first.</summary>
    ModificationDate,
    NewestFirst = ModificationDate,
}
