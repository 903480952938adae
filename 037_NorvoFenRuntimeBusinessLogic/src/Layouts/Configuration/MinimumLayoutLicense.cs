namespace NorvoFen.RuntimeBusinessLogic.Layouts.Configuration;

/// <summary>The licence a layout or project template needs at least (Free: none; the program checks it).</summary>
public enum MinimumLayoutLicense
{
    Free = 0,
    V1,
    V2,
    V3,
    Start,
    Shop,

    // The names the main program uses: no requirement ...
    None = Free,
    Unknown = Free,
    StandardEdition = V1,

    // ... the middle and the highest level.
    Professional = V2,
    RequiresBasicLicense = V2,
    LimitedWebpagesOnly = V2,
    PortalOnly = V2,
    Ultimate = V3,
    RequiresProLicense = V3,
    UnlimitedWebpages = V3,
    ConciegeOnly = V3,
}
