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
}
