namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Settings;

/// <summary>Which groups (or users) of the directory an import takes.</summary>
public enum ActiveDirectoryImportMode
{
    /// <summary>All of them.</summary>
    All = 0,
    AllUsers = All,

    /// <summary>Only the selected ones.</summary>
    Include = 1,
    IncludedUsers = Include,
    IncludeSelected = Include,

    /// <summary>All but the selected ones.</summary>
    Exclude = 2,
    ExcludedUsers = Exclude,
    ExcludeSelected = Exclude,
}
