namespace NorvoFen.ExtendedControls.Core.Specialized.NewWebsiteWizard2.TagSelection.Frontend;

/// <summary>
/// Kind of entry in the tag selection tree.
/// </summary>
public enum TagNodeType
{
    Tag,
    NewRoot,
    NewTag,
    NewFilter,
    MoreTags,
    NewWebsite,
    Open,
    OpenBrowse,
    Import
}
