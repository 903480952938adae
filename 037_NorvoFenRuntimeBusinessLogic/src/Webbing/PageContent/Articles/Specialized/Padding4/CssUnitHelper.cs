namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.Padding4;

/// <summary>The CSS length units that the paddings and font sizes can be entered in.</summary>
public static class CssUnitHelper
{
    /// <summary>The unit of a number entered without one.</summary>
    public const string DefaultUnit = @"px";

    /// <summary>The units the unit boxes offer.</summary>
    public static readonly string[] AllowedCssUnits = [@"px", @"em", @"rem", @"%", @"vw", @"vh", @"pt"];
}
