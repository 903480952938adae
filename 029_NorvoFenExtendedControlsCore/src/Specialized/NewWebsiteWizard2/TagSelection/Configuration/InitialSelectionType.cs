namespace NorvoFen.ExtendedControls.Core.Specialized.NewWebsiteWizard2.TagSelection.Configuration;

/// <summary>
/// Which entry the tag selection selects first.
/// </summary>
public enum InitialSelectionType
{
    New,
    NewWebsite = New,
    Open,
    Project
}
