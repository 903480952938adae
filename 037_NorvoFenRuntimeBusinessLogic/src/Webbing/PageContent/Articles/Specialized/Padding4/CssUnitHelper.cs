namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.Padding4;

/// <summary>The CSS length units that the unit lists of the input fields offer.</summary>
public static class CssUnitHelper
{
    /// <summary>The unit a number without one gets.</summary>
    public const string DefaultUnit = @"px";

    public static readonly IReadOnlyList<string> AllowedCssUnits = new[]
    {
        @"px", @"%", @"em", @"rem", @"vw", @"vh", @"vmin", @"vmax", @"pt", @"ex", @"ch", @"cm", @"mm",
    };
}
