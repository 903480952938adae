namespace NorvoFen.ExtendedControls.Core.Specialized.NewWebsiteWizard2.LayoutSelection.Configuration;

/// <summary>
/// Badge drawn on a layout tile for the edition it belongs to.
/// </summary>
public enum BadgeKind
{
    None,
    Start,
    Express,
    Business,
    Shop,
    NoBadge
}
